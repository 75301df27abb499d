/*
 * Draws a ring-shaped pie chart of alarm groups around a clickable center disc, and defines Slice,
 * which carries each group's figures. Callers add slices and set spans and modes. OnPaint gives
 * each slice a sweep from its share of the total count or duration, colors it by comparing its
 * rate with its baseline rate, and saves the drawn outline in the slice. The mouse handlers
 * hit-test against those saved outlines and the center path to set hover and selection flags,
 * raise the events and invalidate, so nothing can be hit until one paint has run. One timer drives
 * alarm blinking and another a delayed tooltip panel; layout rectangles are cached until a resize
 * clears them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using IGSS.Properties;

namespace DashBoard
{
    /// <summary>
    /// One group in the chart. Its current figures are compared with its standard figures to pick
    /// the color, and its mutable fields carry paint and mouse state between OnPaint and the
    /// handlers.
    /// </summary>
    public class Slice
    {
        public string text;
        public string area;
        /// <summary>
        /// Sweep weight when sizing by count; getColor also turns it into a rate.
        /// </summary>
        public int count;
        public TimeSpan duration;
        /// <summary>
        /// Set by PieChart_MouseDown. A selected slice is drawn out to OuterRect instead of
        /// InnerRect, so it sticks out 6 pixels.
        /// </summary>
        public bool selected;
        /// <summary>
        /// Refilled by each OnPaint with the slice's outline, then used by PieChart_MouseMove for
        /// hit-testing.
        /// </summary>
        public GraphicsPath path;
        /// <summary>
        /// True while the pointer is over this slice. The slice is then drawn lighter with a
        /// 2-pixel border.
        /// </summary>
        public bool hover;
        /// <summary>
        /// Last color computed by OnPaint; a click copies it into the center color.
        /// </summary>
        public Color sliceColor;
        /// <summary>
        /// Baseline count over CompareSpan. getColor measures the current rate against it.
        /// </summary>
        public int standardCount;
        public TimeSpan standardDuration;

        /// <summary>
        /// When blinking is on, a slice with this flag is drawn lighter on every other blink tick.
        /// </summary>
        public bool AlarmActive;

        // This is the constructor of the Slice.
        public Slice(string Txt, int Count, TimeSpan Duration, int StandardCount, TimeSpan StandardDuration,
                     bool InAlarm, string Area)
        {
            text = Txt;
            area = Area;
            count = Count;
            duration = Duration;
            standardCount = StandardCount;
            standardDuration = StandardDuration;
            selected = false;
            path = new GraphicsPath();
            sliceColor = Color.Black;
            AlarmActive = InAlarm;
        }

        // This is the constructor of the Slice.
        public Slice(string Txt, int Count, TimeSpan Duration, int StandardCount, TimeSpan StandardDuration,
                     bool InAlarm)
        {
            text = Txt;
            // This overload leaves the area empty; otherwise it matches the other constructor.
            area = string.Empty;
            count = Count;
            duration = Duration;
            standardCount = StandardCount;
            standardDuration = StandardDuration;
            selected = false;
            path = new GraphicsPath();
            sliceColor = Color.Black;
            AlarmActive = InAlarm;
        }
    }

    /// <summary>
    ///  This is a pie chart component. It draws the piechart.
    /// </summary>
    /// 

    public partial class PieChart : UserControl
    {

        #region Ivars

        /// <summary>
        /// Outline of the center disc, rebuilt on every paint and hit-tested by the mouse handlers.
        /// </summary>
        private GraphicsPath innerCircle = new GraphicsPath();
        private bool centerHover = false;
        /// <summary>
        /// Overwritten each time Center, AboveCenter or BelowCenter is read.
        /// </summary>
        private PointF center;
        private PieViewModes view;
        private string centerText;
        private string noAlarmsText;
        private StringFormat format;
        /// <summary>
        /// Last pointer position. Used for the movement threshold and to place the tooltip.
        /// </summary>
        private Point mousePoint;
        private Color centerColor;
        private List<Slice> slices;
        private Font alarmFont;
        private Font textFont;
        private Font alarmFontSml;
        private Font textFontSml;
        private Font textFontSmlr;
        private Font textFontSmlst;
        private Slice centerSlice;
        /// <summary>
        /// Slice under the pointer, or null; only a non-null value lets the tooltip timer show the
        /// panel.
        /// </summary>
        private Slice hooverSlice;
        /// <summary>
        /// Window for the slice counts. getColor divides by its minutes plus one.
        /// </summary>
        private TimeSpan currentSpan;
        /// <summary>
        /// Window for the standard counts, used the same way as currentSpan.
        /// </summary>
        private TimeSpan compareSpan;
        private bool colorByDuration;
        private bool sizeByDuration;
        private bool blinkAlarms;
        private bool blinkOn;
        /// <summary>
        /// Own storage behind the BackColor override; OnPaint fills the background with it.
        /// </summary>
        private Color backColor;
        /// <summary>
        /// The four layout rectangles are computed on first read and reset to Empty on resize.
        /// </summary>
        private Rectangle innerRect;
        private Rectangle outerRect;
        private Rectangle innerCircleRect;
        private Rectangle outerCircleRect;
        /// <summary>
        /// When true, a slice click also makes that slice the center slice.
        /// </summary>
        private bool navigatePie = true;
        /// <summary>
        /// Time the pointer has stayed still, added up by the tooltip timer and reset by
        /// HideTipPanel.
        /// </summary>
        private TimeSpan MouseNotMovedIn = new TimeSpan(0);

        #endregion

        #region LifeCycle

        /// <summary>
        /// Constructor. Initialize the pie chart object.
        /// </summary>
        public PieChart()
        {
            InitializeComponent();
            view = PieViewModes.OverView;
            innerRect = Rectangle.Empty;
            outerRect = Rectangle.Empty;
            innerCircleRect = Rectangle.Empty;
            outerCircleRect = Rectangle.Empty;
            slices = new List<Slice>();

            format = new StringFormat();
            format.Alignment = StringAlignment.Center;
            format.LineAlignment = StringAlignment.Center;
            // Shown in the center until a caller sets CenterText.
            centerText = Resources.IDS_LOADING;// "Loading...";
            textFont = new Font("Verdana", 10, System.Drawing.FontStyle.Bold);
            alarmFont = new Font("Verdana", 12, System.Drawing.FontStyle.Bold);
            textFontSmlst = new Font("Verdana", 6, System.Drawing.FontStyle.Regular);
            textFontSmlr = new Font("Verdana", 8, System.Drawing.FontStyle.Regular);
            textFontSml = new Font("Verdana", 9, System.Drawing.FontStyle.Regular);
            alarmFontSml = new Font("Verdana", 11, System.Drawing.FontStyle.Regular);
            centerColor = Color.GreenYellow;
            centerSlice = null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Properties

        public bool NavigatePie
        {
            set { navigatePie = value; }
        }


        public Slice CenterSlice
        {
            // Also recolors the center with getColor. Set CurrentSpan, CompareSpan and
            // ColorByDuration first, because getColor reads them.
            set
            {
                centerSlice = value;
                if (value != null)
                {
                    centerColor = getColor(value);
                }
            }
            get { return centerSlice; }
        }

        public TimeSpan CurrentSpan
        {
            set { currentSpan = value; }
        }

        public TimeSpan CompareSpan
        {
            set { compareSpan = value; }
        }

        public bool ColorByDuration
        {
            set
            {
                colorByDuration = value;
                Invalidate();
            }
        }

        public bool SizeByDuration
        {
            set
            {
                sizeByDuration = value;
                Invalidate();
            }
        }

        public bool BlinkAlarms
        {
            set
            {
                blinkAlarms = value;
                // Starts or stops the one-second blink timer; OnPaint also checks blinkAlarms
                // before lightening.
                timerBlink.Enabled = blinkAlarms;
            }
        }

        #endregion

        #region Utility Functions

        /// <summary>
        /// Angle is in degrees. With y growing downward, positive angles turn clockwise on screen,
        /// as GDI+ arc angles do. Example: from (150,150) at 225° for 98 the result is about (80.7,
        /// 80.7), up and to the left.
        /// </summary>
        private PointF movePointInDirection(PointF point, double angle, double distance)
        {
            PointF returnVal = new PointF(
                point.X + (float) (distance*Math.Cos(angle*Math.PI/180)),
                point.Y + (float) (distance*Math.Sin(angle*Math.PI/180))
                );
            return returnVal;
        }

        /// <summary>
        /// Amount is clamped to 0–255. Whatever a channel can't lose is added to the amount taken
        /// from every channel. Example: (230,20,24) by 30 falls 10 short on green and 6 on blue, so
        /// the amount becomes 46 and the result is (184,0,0).
        /// </summary>
        private Color Darken(Color color, int amount)
        {
            int overFlow = 0;
            int newRed = 0;
            int newGreen = 0;
            int newBlue = 0;
            int alpha = color.A;
            if (amount < 0) amount = 0;
            if (amount > 255) amount = 255;

            if (color.R - amount < 0) overFlow += amount - color.R;
            if (color.G - amount < 0) overFlow += amount - color.G;
            if (color.B - amount < 0) overFlow += amount - color.B;

            amount += overFlow;

            if (color.R > amount) newRed = color.R - amount;
            if (color.G > amount) newGreen = color.G - amount;
            if (color.B > amount) newBlue = color.B - amount;

            return Color.FromArgb(alpha, newRed, newGreen, newBlue);
        }

        /// <summary>
        /// Mirror of Darken upward, with no clamp on the amount. Example: (15,240,15) by 40 goes 25
        /// over on green, so 65 is added and the result is (80,255,80).
        /// </summary>
        private Color Ligthen(Color color, int amount)
        {
            int overFlow = 0;
            int newRed = 255;
            int newGreen = 255;
            int newBlue = 255;
            int alpha = color.A;
            if (color.R + amount > 255) overFlow += color.R - 255 + amount;
            if (color.G + amount > 255) overFlow += color.G - 255 + amount;
            if (color.B + amount > 255) overFlow += color.B - 255 + amount;

            amount += overFlow;

            if (color.R + amount < 255) newRed = color.R + amount;
            if (color.G + amount < 255) newGreen = color.G + amount;
            if (color.B + amount < 255) newBlue = color.B + amount;

            return Color.FromArgb(alpha, newRed, newGreen, newBlue);
        }

        #endregion

        #region Public methods

        // This is the text displayed inside the Pie.
        public string CenterText
        {
            set { centerText = value; }
            get { return centerText; }
        }

        public override Color BackColor
        {
            set
            {
                backColor = value;
                Invalidate();
            }
            get { return backColor; }
        }

        public string NoAlarmsText
        {
            set { noAlarmsText = value; }
        }

        // The color of the Pie wheel.
        public Color CenterColor
        {
            set { centerColor = value; }
            get { return centerColor; }
        }

        public void addSlice(Slice slice)
        {
            slices.Add(slice);
        }

        public void clearSlices()
        {
            slices.Clear();
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Sum of all durations; OnPaint divides each slice's duration by it when sizing by
        /// duration.
        /// </summary>
        private TimeSpan getTotalDuration()
        {
            TimeSpan total = new TimeSpan(0);
            foreach (Slice slice in slices)
            {
                total = total.Add(slice.duration);
            }
            return total;
        }

        /// <summary>
        /// Sum of all counts; OnPaint divides each slice's count by it when sizing by count.
        /// </summary>
        private int getTotalAlarms()
        {
            int total = 0;
            foreach (Slice slice in slices)
            {
                total += slice.count;
            }
            return total;
        }


        public PieViewModes View
        {
            get { return view; }
            set { view = value; }
        }

        // Return the center point.
        public PointF Center
        {
            get
            {
                int widthHeight = getWidthHeight();
                // Integer halving of the smaller side, so with side 301 the center is (150,150).
                // The chart keeps to a square in the top-left corner.
                center = new PointF(widthHeight/2, widthHeight/2);
                return center;
            }
        }

// Return the center point, above center.
        public PointF AboveCenter
        {
            get
            {
                int widthHeight = getWidthHeight();
                // 14 pixels above the center.
                center = new PointF(widthHeight/2, widthHeight/2 - 14);
                return center;
            }
        }

// Return the center point, below center.
        public PointF BelowCenter
        {
            get
            {
                int widthHeight = getWidthHeight();
                // 14 pixels below the center; OnPaint draws the mode label here, under the center
                // text.
                center = new PointF(widthHeight/2, widthHeight/2 + 14);
                return center;
            }
        }

        public string PieModeString
        {
            get
            {
                // The iO view and any unlisted view give an empty label.
                switch (view)
                {
                    case PieViewModes.iO:
                        return "";
                    case PieViewModes.AreaView:
                        return Resources.IDS_BRHEAD_AREA;
                    case PieViewModes.DiagramView:
                        return Resources.IDS_DIAGRAM;
                    case PieViewModes.AlarmView:
                        return Resources.IDS_ALARM;
                    case PieViewModes.ObjectView:
                        return Resources.IDS_BRHEAD_OBJECT;
                }
                return "";
            }
        }

        /// <summary>
        /// Side of the square drawing area: the smaller of width and height.
        /// </summary>
        public int getWidthHeight()
        {
            if (Width > Height) return Height;
            return Width;
        }

        // Inner circle coordinates.
        public Rectangle InnerRect
        {
            get
            {
                if (innerRect == Rectangle.Empty)
                {
                    // Outer edge of the ring of unselected slices, 8 pixels in from the square.
                    int extra = 8;
                    int widthHeight = getWidthHeight();
                    innerRect = new Rectangle(0, 0, widthHeight, widthHeight);
                    if (widthHeight > (extra*2))
                    {
                        innerRect.Inflate(-extra, -extra);
                    }
                }
                return innerRect;
            }
        }

        // Outer circle coordinates.
        public Rectangle OuterRect
        {
            get
            {
                if (outerRect == Rectangle.Empty)
                {
                    // Outer edge of a selected slice, 2 pixels in from the square.
                    int extra = 2;
                    int widthHeight = getWidthHeight();
                    outerRect = new Rectangle(0, 0, widthHeight, widthHeight);
                    if (widthHeight > (extra*2))
                    {
                        outerRect.Inflate(-extra, -extra);
                    }
                }
                return outerRect;
            }
        }

        // Center inner circle coordinates.
        public Rectangle InnerCircleRect
        {
            get
            {
                if (innerCircleRect == Rectangle.Empty)
                {
                    int widthHeight = getWidthHeight();
                    innerCircleRect = new Rectangle(0, 0, widthHeight, widthHeight);
                    // Edge of the filled center disc, 3 pixels inside OuterCircleRect. Example:
                    // side 270 gives an inset of 103 and a 64-pixel disc.
                    int extra = (int) ((((float) widthHeight/2.7) + 3)); // 3 is the border adjust
                    if (widthHeight > (extra*2))
                    {
                        innerCircleRect.Inflate(-extra, -extra);
                    }
                }
                return innerCircleRect;
            }
        }

        // Center outer circle coordinates.
        public Rectangle OuterCircleRect
        {
            get
            {
                if (outerCircleRect == Rectangle.Empty)
                {
                    int widthHeight = getWidthHeight();
                    outerCircleRect = new Rectangle(0, 0, widthHeight, widthHeight);
                    // Inner edge of the slice ring. Example: side 270 gives an inset of 100 and a
                    // 70-pixel circle at (100,100).
                    int extra = (int) ((float) widthHeight/2.7);
                    if (widthHeight > (extra*2))
                    {
                        outerCircleRect.Inflate(-extra, -extra);
                    }
                }
                return outerCircleRect;
            }
        }

        /// <summary>
        /// Called on resize so that each rectangle is worked out again from the new size on its
        /// next read.
        /// </summary>
        private void resetRects()
        {
            innerRect = Rectangle.Empty;
            outerRect = Rectangle.Empty;
            innerCircleRect = Rectangle.Empty;
            outerCircleRect = Rectangle.Empty;
        }

        /// <summary>
        /// Compares a current rate with a baseline: alarms per minute by default, or minutes per
        /// alarm when colorByDuration is set. More than 5% above the baseline gives red, more than
        /// 5% below gives green, otherwise plain yellow. Red and green are darkened by ten times
        /// baseline/current, capped at 50. Example: 30 alarms in a 59-minute span against 20 gives
        /// 0.5 against 0.333, a +50% trend, and red darkened by 6 to (224,14,18).
        /// </summary>
        private Color getColor(Slice slice)
        {
            double countPerMin = ((double) slice.count)/(currentSpan.TotalMinutes + 1);
            double standardCountPerMin = slice.standardCount/(compareSpan.TotalMinutes + 1);
            if (colorByDuration)
            {
                countPerMin = slice.duration.TotalMinutes/(slice.count + 1);
                standardCountPerMin = slice.standardDuration.TotalMinutes/(slice.standardCount + 1);
            }

            double trend = (100.0*(countPerMin - standardCountPerMin))/standardCountPerMin;

            double lightenAmount = 10.0*(standardCountPerMin/countPerMin);
            if (lightenAmount > 50) lightenAmount = 50;
            int lightenInt = (int) lightenAmount;

            if (trend > 5)
            {
                return Darken(Color.FromArgb(230, 20, 24), lightenInt);
            }
            else if (trend < -5)
            {
                return Darken(Color.FromArgb(15, 240, 15), lightenInt);
            }
            else
            {
                return Color.FromArgb(230, 230, 15);
            }
        }

        #endregion

        #region Events

        // Raised when a slice is selected.
        public event EventHandler<EventArgs> sliceSelected;

        // This is the event handler for the center part of the pie chart.
        public event EventHandler<EventArgs> centerSelected;

        // This is the event handler for the right click.
        public event EventHandler<EventArgs> rightClick;

        #endregion

        #region Overrides

        /// <summary>
        /// Order matters: background, center disc, slice wedges, center texts, then slice labels,
        /// so labels sit on top of the wedges. Saving each wedge into slice.path here is what makes
        /// mouse hit-testing work.
        /// </summary>
        protected override void OnPaint(PaintEventArgs pe)
        {
            Graphics g = pe.Graphics;

            // Set the quality of the component.
            g.SmoothingMode = SmoothingMode.HighQuality;
            GraphicsPath path = new GraphicsPath();


            // Clear everything to backgound.
            using (SolidBrush brushBackground = new SolidBrush(backColor))
            {
                g.FillRectangle(brushBackground, pe.ClipRectangle);
            }

            using (Pen pen = new Pen(backColor))
            {
                g.DrawRectangle(pen, pe.ClipRectangle);
            }

            // Circle in the middle of PieChart.
            innerCircle.Reset();
            // Rebuilt every paint so that the hit-test path follows the current size.
            innerCircle.AddEllipse(InnerCircleRect);
            if (!centerHover)
            {
                Color color = centerColor;
                // With no slices the disc is drawn in translucent grey instead of centerColor.
                if (slices.Count == 0)
                    color = Color.FromArgb(130, 130, 130, 130);
                using (SolidBrush brush = new SolidBrush(color))
                {
                    g.FillPath(brush, innerCircle);
                }
                using (Pen pen = new Pen(Darken(color, 70)))
                {
                    g.DrawPath(pen, innerCircle);
                }
            }
            else
            {
                Color color = Ligthen(centerColor, 40);
                if (slices.Count == 0)
                    color = Color.FromArgb(130, 160, 160, 160);
                using (SolidBrush brush = new SolidBrush(color))
                {
                    g.FillPath(brush, innerCircle);
                }
                using (Pen pen = new Pen(Darken(color, 70)))
                {
                    g.DrawPath(pen, innerCircle);
                }
            }

            // Get shared values for pie slices.
            int totalCount = getTotalAlarms();
            TimeSpan totalDuration = getTotalDuration();
            float running = 0; // Running angle
            float angle = 0; // Angle for current slice.
            PointF textPoint = new PointF();

            foreach (Slice slice in slices)
            {
                path.Reset();
                // Draw slice path.
                running += angle;

                if (sizeByDuration)
                    angle = ((float) slice.duration.Ticks/(float) totalDuration.Ticks)*360f;
                else
                    angle = ((float) slice.count/(float) totalCount)*360f;

                if (!slice.selected)
                {
                    // An arc out along the disc edge, then back along the outer edge in reverse,
                    // closed into a ring segment.
                    path.AddArc(OuterCircleRect, running, angle);
                    path.AddArc(InnerRect, running + angle, -angle);
                }
                else
                {
                    path.AddArc(OuterCircleRect, running, angle);
                    path.AddArc(OuterRect, running + angle, -angle);
                }
                path.CloseFigure();
                slice.path.Reset();
                slice.path.AddPath(path, false);// Save the path for later use.

                // Draw the path.
                if (!slice.hover)
                {
                    // Stored so that a later click can copy it into the center color.
                    Color sliceColor = getColor(slice);
                    slice.sliceColor = sliceColor;
                    // blinkOn flips on each blink tick, so active alarms alternate between normal
                    // and lightened.
                    if (blinkOn && blinkAlarms && slice.AlarmActive)
                        sliceColor = Ligthen(sliceColor, 40);

                    using (SolidBrush brush = new SolidBrush(sliceColor))
                    {
                        g.FillPath(brush, path);
                    }

                    using (Pen pen = new Pen(Darken(sliceColor, 60)))
                    {
                        g.DrawPath(pen, path);
                    }
                }
                else
                {
                    Color sliceColor = Ligthen(getColor(slice), 40);

                    using (SolidBrush brush = new SolidBrush(sliceColor))
                    {
                        g.FillPath(brush, path);
                    }

                    using (Pen pen = new Pen(Darken(sliceColor, 60), 2))
                    {
                        g.DrawPath(pen, path);
                    }
                }
            }

            // With nothing to show, the whole ring is filled grey and noAlarmsText is placed up
            // and to the left of center.
            if (slices.Count == 0)
            {
                path.Reset();
                // Draw slice path.

                angle = 360;

                path.AddArc(OuterCircleRect, 0, angle);
                path.AddArc(OuterRect, 360, -360);

                using (SolidBrush brush = new SolidBrush(Color.FromArgb(150, 150, 150, 150)))
                {
                    g.FillPath(brush, path);
                }

                using (Pen pen = new Pen(Darken(Color.FromArgb(150, 150, 150), 30)))
                {
                    g.DrawPath(pen, path);
                }

                textPoint = movePointInDirection(Center, 225, OuterRect.Width / 3);

                // The small fonts are used when either side is under 300 pixels.
                if (Width < 300 || Height < 300)
                {
                    using (SolidBrush brush = new SolidBrush(Color.White))
                    {
                        g.DrawString(noAlarmsText, textFontSml, brush, textPoint.X, textPoint.Y, format);
                    }
                }
                else
                {
                    using (SolidBrush brush = new SolidBrush(Color.White))
                    {
                        g.DrawString(noAlarmsText, textFont, brush, textPoint.X, textPoint.Y, format);
                    }
                }
            }

            if (Width < 300 || Height < 300)
            {
                using (SolidBrush brush = new SolidBrush(Color.White))
                {
                    g.DrawString(PieModeString, textFontSmlst, brush, BelowCenter, format);
                }
                using (SolidBrush brush = new SolidBrush(Color.White))
                {
                    g.DrawString(centerText, textFontSml, brush, Center, format);
                }
            }
            else
            {
                using (SolidBrush brush = new SolidBrush(Color.White))
                {
                    g.DrawString(PieModeString, textFontSmlr, brush, BelowCenter, format);
                }
                using (SolidBrush brush = new SolidBrush(Color.White))
                {
                    g.DrawString(centerText, textFont, brush, Center, format);
                }
            }

            // Second pass over the slices, so that labels are drawn after every wedge. It repeats
            // the same sweep arithmetic.
            running = 0;
            float textAngle = 0;

            foreach (Slice slice in slices)
            {
                if (sizeByDuration)
                    angle = ((float) slice.duration.Ticks/(float) totalDuration.Ticks)*360f;
                else
                    angle = ((float) slice.count/(float) totalCount)*360f;

                textAngle = running + angle/2;
                // Labels sit at the middle angle of the slice, a third of OuterRect's width from
                // the center. Example: side 300 gives 296/3 = 98, between the disc radius 39 and
                // the ring edge 142.
                textPoint = movePointInDirection(Center, textAngle, OuterRect.Width / 3);

                // Narrow slices get their label turned along the radius. A label between 90° and
                // 270° is turned a further 180° so it does not read upside down.
                if (angle < 25 || (angle < 35 && slice.text.Length > 8))
                {
                    if (textAngle > 90 && textAngle < 270)
                        textAngle += 180;

                    g.ResetTransform();
                    // Translate to the origin, rotate, then translate back: together these rotate
                    // about textPoint.
                    g.TranslateTransform(-textPoint.X, -textPoint.Y, MatrixOrder.Prepend);
                    g.RotateTransform(textAngle, MatrixOrder.Append);
                    g.TranslateTransform(textPoint.X, textPoint.Y, MatrixOrder.Append);
                }
                // Unlike the center text, this font choice looks at width only.
                if (Width < 300)
                {
                    using (SolidBrush brush = new SolidBrush(Color.White))
                    {
                        g.DrawString(slice.text, textFontSml, brush, textPoint.X, textPoint.Y, format);
                    }
                }
                else
                {
                    using (SolidBrush brush = new SolidBrush(Color.White))
                    {
                        g.DrawString(slice.text, textFont, brush, textPoint.X, textPoint.Y, format);
                    }
                }
                // Undone after every label so that the next one starts unrotated.
                g.ResetTransform();
                running += angle;
            }
            base.OnPaint(pe);
        }

        #endregion

        #region Event handlers

        private void PieChart_Resize(object sender, EventArgs e)
        {
            resetRects();
            Invalidate();
        }

        /// <summary>
        /// Pointer movement of more than 2 pixels (x plus y) hides the tooltip and restarts its
        /// idle count. Hover flags for the disc and the slices are then updated, with a repaint
        /// only when one of them changes.
        /// </summary>
        private void PieChart_MouseMove(object sender, MouseEventArgs e)
        {
            bool repaint = false;
            bool objectsUnderCursor = false;
            Point currentMousePoint = e.Location;

            if ((Math.Abs(currentMousePoint.X - mousePoint.X) + Math.Abs(e.Location.Y - mousePoint.Y)) > 2)
            {
                HideTipPanel();
            }
            mousePoint = e.Location;

            // Take care of center repaint
            // If count is zero, then we want the pie to hover too.
            repaint = false;
            // Hit-tests the disc path from the last paint.
            if (innerCircle.IsVisible(e.Location))
            {
                objectsUnderCursor = true;
                if (!centerHover)
                {
                    repaint = true;
                    HideTipPanel();
                    hooverSlice = null;
                    centerHover = true;
                }
            }
            else
            {
                if (centerHover)
                {
                    centerHover = false;
                    repaint = true;
                }
            }

            foreach (Slice slice in slices)
            {
                // When slices overlap the pointer, hooverSlice ends up as the last one hit.
                if (slice.path.IsVisible(mousePoint))
                {
                    objectsUnderCursor = true;
                    hooverSlice = slice;
                    if (!slice.hover)
                    {
                        slice.hover = true;
                        repaint = true;
                    }
                }
                else
                {
                    if (slice.hover)
                    {
                        slice.hover = false;
                        repaint = true;
                    }
                }
            }
            if (objectsUnderCursor)
            {
                Cursor.Current = Cursors.Hand;
            }
            else
            {
                Cursor.Current = Cursors.Default;
                hooverSlice = null;
                HideTipPanel();
            }
            if (repaint)
                Invalidate();
        }

        /// <summary>
        /// A right or XButton1 press raises rightClick and stops, but only when it has a
        /// subscriber; otherwise the press falls through to the left-click handling. A center click
        /// needs a centerSelected subscriber.
        /// </summary>
        private void PieChart_MouseDown(object sender, MouseEventArgs e)
        {
            bool repaint = false;
            Slice targetSlice = null;

            if ((e.Button == MouseButtons.Right) || (e.Button == MouseButtons.XButton1))
            {
                if (rightClick != null)
                {
                    rightClick(sender, EventArgs.Empty);
                    return;
                }
            }

            if (centerHover && centerSelected != null)
            {
                // The center slice is passed as the sender.
                centerSelected(centerSlice, EventArgs.Empty);
                foreach (Slice slice in slices)
                {
                    if (!slice.hover) slice.selected = false;
                }
                Invalidate();
                return;
            }

            HideTipPanel();
            foreach (Slice slice in slices)
            {
                if (slice.hover)
                {
                    slice.selected = true;
                    targetSlice = slice;
                    repaint = true;
                    // Uses the color saved at the last paint, so the center matches the clicked
                    // slice.
                    centerColor = slice.sliceColor;
                }
            }
            if (repaint)
            {
                foreach (Slice slice in slices)
                {
                    // Clears every other selection, so at most the hovered slices stay selected.
                    if (!slice.hover) slice.selected = false;
                }
                Invalidate();
                // Invoke event.
                if (sliceSelected != null)
                {
                    if (navigatePie)
                        centerSlice = targetSlice;
                    sliceSelected(targetSlice, null);
                }
            }
        }

        private void timerBlink_Tick(object sender, EventArgs e)
        {
            Invalidate();
            // Flipped after invalidating; the paint runs later and sees the new value.
            blinkOn = !blinkOn;
        }

        #endregion

        /// <summary>
        /// Leaving clears every hover flag so that no slice stays highlighted.
        /// </summary>
        private void PieChart_MouseLeave(object sender, EventArgs e)
        {
            foreach (Slice slice in slices)
            {
                slice.hover = false;
            }
            HideTipPanel();
            hooverSlice = null;
            Invalidate();
        }

        private void timerTooltip_Tick(object sender, EventArgs e)
        {
            // Adds one timer interval per tick. After more than 500 ms still over a slice, the
            // panel is shown, and it is refreshed on each later tick.
            MouseNotMovedIn = MouseNotMovedIn.Add(TimeSpan.FromMilliseconds(timerTooltip.Interval));
            if (hooverSlice != null && MouseNotMovedIn > TimeSpan.FromMilliseconds(500))
            {
                ShowTipPanel();
            }
        }

        private void ShowTipPanel()
        {
            if (hooverSlice == null)
            {
                return;
            }

            // Panel markup: the name in bold, then count and duration on separate lines.
            pieToolTipPanel.Text = "<b>" + hooverSlice.text + "</b><br/>Alarms: " +
                                   hooverSlice.count + "<br/>Dur.:" + hooverSlice.duration.ToString();
            pieToolTipPanel.Visible = true;

            Point pt = new Point(mousePoint.X, mousePoint.Y);
            int width = Width/2;
            int height = Height/2;

            // The panel is offset 5 pixels from the pointer toward the middle of the control.
            // Example: in a 400×400 control, a pointer at (300,100) puts the panel's top-left at
            // 300 − 5 − panel width, 105.
            if (mousePoint.Y < height)
            {
                if (mousePoint.X < width)
                {
                    pt.Offset(5, 5);
                }
                else
                {
                    pt.Offset(-(5 + pieToolTipPanel.Width), 5);
                }
            }
            else
            {
                if (mousePoint.X < width)
                {
                    pt.Offset(5, -(pieToolTipPanel.Height + 5));
                }
                else
                {
                    pt.Offset(-(5 + pieToolTipPanel.Width), -(5 + pieToolTipPanel.Height));
                }
            }

            pieToolTipPanel.Location = pt;
        }

        private void HideTipPanel()
        {
            // Also restarts the idle count, so the panel reappears only after another 500 ms
            // still.
            MouseNotMovedIn = new TimeSpan(0);
            pieToolTipPanel.Visible = false;
        }
    }
}
