// Stand-in members that 012 (Notifier) uses: the date input's drop-down calendar and styles,
// the combo box with images and the text box with a border.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace DevComponents.Editors.DateTimeAdv {
    public partial class DateTimeInput : System.ComponentModel.ISupportInitialize {
        public void BeginInit() { }
        public void EndInit() { }
        public MonthCalendarAdv MonthCalendar { get; } = new MonthCalendarAdv();
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public eDotNetBarStyle Style { get; set; }
        public ButtonItem ButtonDropDown { get; } = new ButtonItem();
        /// <summary>
        /// Only stored: the WinForms picker always holds a date, unlike the library's input, which
        /// can show an empty value when this is set.
        /// </summary>
        public bool AllowEmptyState { get; set; }
        public new eDateTimePickerFormat Format {
            get { return base.Format == DateTimePickerFormat.Time ? eDateTimePickerFormat.Time : eDateTimePickerFormat.Long; }
            set { base.Format = value == eDateTimePickerFormat.Time ? DateTimePickerFormat.Time : DateTimePickerFormat.Long; ShowUpDown = value == eDateTimePickerFormat.Time; }
        }
    }

    public class MonthCalendarAdv {
        public DateTime[] AnnuallyMarkedDates { get; set; }
        /// <summary>
        /// None of these marked dates or days are drawn, whereas the library's calendar shows them
        /// as marked.
        /// </summary>
        public DateTime[] MarkedDates { get; set; }
        public DateTime[] MonthlyMarkedDates { get; set; }
        public DayOfWeek[] WeeklyMarkedDays { get; set; }
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public ElementStyle CommandsBackgroundStyle { get; } = new ElementStyle();
        public ElementStyle NavigationBackgroundStyle { get; } = new ElementStyle();
        public bool ClearButtonVisible { get; set; }
        public bool TodayButtonVisible { get; set; }
        public DateTime DisplayMonth { get; set; }
        public DayOfWeek FirstDayOfWeek { get; set; }
    }
}

namespace DevComponents.DotNetBar.Controls {
    public class ComboBoxEx : ComboBox {
        public ImageList Images { get; set; }
        /// <summary>Owner-drawn, it draws each entry's image (a ComboItem's ImageIndex in Images) and text itself.</summary>
        protected override void OnDrawItem(DrawItemEventArgs e) {
            e.DrawBackground();
            if (e.Index >= 0 && e.Index < Items.Count) {
                object item = Items[e.Index];
                Rectangle r = e.Bounds;
                int image = (item as DevComponents.Editors.ComboItem)?.ImageIndex ?? -1;
                if (Images != null && image >= 0 && image < Images.Images.Count) {
                    Images.Draw(e.Graphics, r.X, r.Y + (r.Height - Images.ImageSize.Height) / 2, image);
                    r = new Rectangle(r.X + Images.ImageSize.Width + 2, r.Y, Math.Max(0, r.Width - Images.ImageSize.Width - 2), r.Height);
                }
                TextRenderer.DrawText(e.Graphics, GetItemText(item), e.Font ?? Font, r, e.ForeColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPrefix);
            }
            e.DrawFocusRectangle();
            base.OnDrawItem(e);
        }
    }

    public class TextBoxX : TextBox {
        public ElementStyle Border { get; } = new ElementStyle();
    }
}
