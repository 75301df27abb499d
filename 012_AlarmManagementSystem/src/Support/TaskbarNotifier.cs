/*
 * Shows a borderless, top-most form in the bottom-right corner of the primary screen's working
 * area. It draws a title, a content text and an optional close bitmap over its background image,
 * and turns a mouse release into one of three click events, depending on which region was hit.
 * Show stores the texts and starts one timer that hides the form once the three given durations
 * have passed in total. Callers set the fonts, colours and rectangles first, because OnPaint and
 * OnMouseUp read them as they are.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AlarmManagementSystem
{
    /// <summary>The small pop-up over the task bar that tells of new alarms; it hides itself after a while.</summary>
    public class TaskbarNotifier : Form
    {
        public event EventHandler CloseClick, ContentClick, TitleClick;
        public Rectangle ContentRectangle, TitleRectangle;
        public Color HoverContentColor, NormalTitleColor;
        public Font HoverContentFont, HoverTitleFont, NormalContentFont, NormalTitleFont;
        private string title = "", content = "";
        private Rectangle closeRect;
        private Bitmap closeBitmap;
        private readonly Timer hideTimer = new Timer();

        public TaskbarNotifier()
        {
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            TopMost = true;
            StartPosition = FormStartPosition.Manual;
            // The timer stops itself, so it fires once per Show; a later Show restarts it with a
            // new interval.
            hideTimer.Tick += delegate { hideTimer.Stop(); Hide(); };
        }

        public void SetBackgroundBitmap(Image image, Color transparent)
        {
            BackgroundImage = image;
            // An image 1 pixel wide or less gives a 220 x 110 form instead of the image's size.
            // Show positions the form by this size, so it must be set before Show.
            Size = image.Width > 1 ? image.Size : new Size(220, 110);
        }

        public void SetCloseBitmap(Image image, Color transparent, Point position)
        {
            closeBitmap = new Bitmap(image);
            // The hit area is at least 12 x 12 pixels; an 8 x 8 image still gets a 12 x 12
            // clickable square at the given position.
            closeRect = new Rectangle(position, new Size(Math.Max(image.Width, 12), Math.Max(image.Height, 12)));
        }

        public void Show(string title, string content, int showMs, int stayMs, int hideMs)
        {
            this.title = title;
            this.content = content;
            Rectangle wa = Screen.PrimaryScreen.WorkingArea;
            // Puts the form's bottom-right corner on the working area's bottom-right corner. With
            // a 1920 x 1040 working area and a 220 x 110 form, the form lands at (1700, 930).
            Location = new Point(wa.Right - Width, wa.Bottom - Height);
            Invalidate();
            base.Show();
            // The durations are only summed: 500 + 3000 + 500 gives one hide after 4000 ms.
            hideTimer.Interval = showMs + stayMs + hideMs;
            hideTimer.Start();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // A font left null falls back to the form's own Font. The content is always drawn in
            // HoverContentColor.
            e.Graphics.DrawString(title, NormalTitleFont ?? Font, new SolidBrush(NormalTitleColor), TitleRectangle);
            e.Graphics.DrawString(content, NormalContentFont ?? Font, new SolidBrush(HoverContentColor), ContentRectangle);
            if (closeBitmap != null) e.Graphics.DrawImage(closeBitmap, closeRect.Location);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // The regions are tested in the order close, title, content, so the close box wins
            // where they overlap. A release outside all three raises nothing, as does a region
            // with no handler.
            EventHandler h = closeRect.Contains(e.Location) ? CloseClick
                : TitleRectangle.Contains(e.Location) ? TitleClick
                : ContentRectangle.Contains(e.Location) ? ContentClick : null;
            if (h != null) h(this, EventArgs.Empty);
        }
    }
}
