/*
 * Draws a multi-day schedule grid in half-hour rows and lets the user pick times and duties with
 * the mouse and keyboard. Each paint raises ResolveAppointments for the shown date range and
 * shades slots for the selection, special days and working hours. It also lays each day's
 * overlapping duties side by side and records every duty's rectangle in drawn. The mouse handlers
 * hit-test against drawn and snap points to half hours with GetTimeAt. They keep the selection,
 * SelectedAppointment and the drag flags in step from press to release. The owner learns of
 * changes through SelectionChanged, AppoinmentMove and NewAppointment.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Calendar
{
    public delegate void NewAppointmentEventHandler(object sender, NewAppointmentEventArgs args);
    public delegate void ResolveAppointmentsEventHandler(object sender, ResolveAppointmentsEventArgs args);
    public delegate void AppointmentEventHandler(object sender, AppointmentEventArgs e);

    public class NewAppointmentEventArgs : EventArgs
    {
        public NewAppointmentEventArgs(string title, DateTime start, DateTime end) { Title = title; StartDate = start; EndDate = end; }
        public string Title { get; private set; }
        public DateTime StartDate { get; private set; }
        public DateTime EndDate { get; private set; }
    }

    /// <summary>Asks the owner for the duties and special days between StartDate and EndDate.</summary>
    public class ResolveAppointmentsEventArgs : EventArgs
    {
        public ResolveAppointmentsEventArgs(DateTime start, DateTime end) { StartDate = start; EndDate = end; }
        public DateTime StartDate { get; private set; }
        public DateTime EndDate { get; private set; }
        public List<Appointment> Appointments = new List<Appointment>();
        public List<DateTime> SpecialDates = new List<DateTime>();
    }

    public class AppointmentEventArgs : EventArgs
    {
        public AppointmentEventArgs(Appointment appointment) { Appointment = appointment; }
        public Appointment Appointment { get; private set; }
    }

    /// <summary>
    /// Shows DaysToShow days from StartDate in half-hour rows from StartHour, with the working
    /// hours, the special days and the duties that ResolveAppointments hands back. A click selects
    /// a duty or starts a time selection; dragging moves a movable duty; typing on a selection
    /// asks for a new duty.
    /// </summary>
    public class DayView : Control
    {
        private const int HourWidth = 50, HeaderHeight = 20;
        /// <summary>
        /// With LargeChange 1, a Maximum of 23 lets the scroll bar reach every start hour from 0 to
        /// 23.
        /// </summary>
        private readonly VScrollBar scrollBar = new VScrollBar { Dock = DockStyle.Right, Minimum = 0, Maximum = 23, LargeChange = 1 };
        /// <summary>
        /// Holds the duty rectangles from the latest Draw, in drawing order, for hit testing.
        /// </summary>
        private readonly List<KeyValuePair<Rectangle, Appointment>> drawn = new List<KeyValuePair<Rectangle, Appointment>>();
        private DateTime startDate = DateTime.Today;
        private int daysToShow = 7, startHour = 8, halfHourHeight = 18;
        /// <summary>
        /// selecting, dragging and moved last from a mouse press to its release. black picks the
        /// dark colour set.
        /// </summary>
        private bool black, selecting, dragging, moved;
        /// <summary>
        /// Holds the half-hour slot of the press or of the last drag step. It is the anchor for
        /// both selecting and moving.
        /// </summary>
        private DateTime dragTime;

        public event NewAppointmentEventHandler NewAppointment;
        public event ResolveAppointmentsEventHandler ResolveAppointments;
        public event EventHandler SelectionChanged;
        public event AppointmentEventHandler AppoinmentMove;

        public int WorkingHourStart = 8, WorkingMinuteStart, WorkingHourEnd = 18, WorkingMinuteEnd;
        public bool AllowNew = true;
        public Appointment SelectedAppointment;
        public DateTime SelectionStart, SelectionEnd;

        public DayView()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
            scrollBar.Value = startHour;
            scrollBar.ValueChanged += delegate { StartHour = scrollBar.Value; };
            Controls.Add(scrollBar);
        }

        /// <summary>
        /// Only the date part is kept, so every column day starts at midnight and compares equal to
        /// date-only special days and to StartDate.Date in Draw.
        /// </summary>
        public DateTime StartDate { get { return startDate; } set { startDate = value.Date; Invalidate(); } }
        public int DaysToShow { get { return daysToShow; } set { daysToShow = Math.Max(1, value); Invalidate(); } }
        public int HalfHourHeight { get { return halfHourHeight; } set { halfHourHeight = Math.Max(4, value); Invalidate(); } }

        public int StartHour
        {
            get { return startHour; }
            // Setting the scroll bar value raises ValueChanged, which sets StartHour again with
            // the same value. The scroll bar raises no event for an unchanged value, so the loop
            // ends there.
            set { startHour = Math.Max(0, Math.Min(23, value)); scrollBar.Value = startHour; Invalidate(); }
        }

        /// <summary>Scrolls one hour up from the hour (false) or so that the hour after it is the last one shown (true).</summary>
        public void SetScrollBarAtHour(int hour, bool atBottom)
        {
            // Example: Height 380 and HalfHourHeight 18 give (380-20)/36 = 10 hours shown. With
            // atBottom and hour 17, StartHour becomes 17+2-10 = 9, so 18:00 is the last hour
            // shown. Without atBottom, hour 17 gives 16. StartHour clamps the result to 0..23.
            int hoursShown = Math.Max(1, (Height - HeaderHeight) / (2 * halfHourHeight));
            StartHour = atBottom ? hour + 2 - hoursShown : hour - 1;
        }

        public void SetColorThemeBlack(bool on) { black = on; Invalidate(); }

        /// <summary>
        /// Matches the column width Draw computes in OnPaint, whose bounds exclude the scroll bar;
        /// hit testing relies on the two agreeing.
        /// </summary>
        private int ColumnWidth { get { return Math.Max(1, (Width - HourWidth - scrollBar.Width) / daysToShow); } }

        /// <summary>The start of the half hour at this point.</summary>
        public DateTime GetTimeAt(int x, int y)
        {
            // Points left of the first column or right of the last clamp to those days. Example:
            // HourWidth 50, column width 100, startHour 8, HalfHourHeight 18 and point (265, 60)
            // give day 215/100 = 2 and half hours 16 + 40/18 = 18, so the result is day 2 at 9:00.
            int day = Math.Max(0, Math.Min(daysToShow - 1, (x - HourWidth) / ColumnWidth));
            int halfHours = startHour * 2 + Math.Max(0, y - HeaderHeight) / halfHourHeight;
            // The cap of 47 half hours keeps the result at or before 23:30 of that day.
            return startDate.AddDays(day).AddMinutes(30 * Math.Min(47, halfHours));
        }

        public Appointment GetAppointmentAt(int x, int y)
        {
            // The search runs from the end, so where rectangles overlap, the one drawn last (on
            // top) wins.
            for (int i = drawn.Count - 1; i >= 0; i--)
                if (drawn[i].Key.Contains(x, y)) return drawn[i].Value;
            return null;
        }

        /// <summary>Draws the view into the given bounds of a printer page (through a bitmap, so text and lines keep one scale on any printer).</summary>
        public void Print(PaintEventArgs e)
        {
            Rectangle r = e.ClipRectangle;
            // Math.Max keeps the bitmap at least 1x1, because a bitmap cannot be created with a
            // zero size.
            using (Bitmap page = new Bitmap(Math.Max(1, r.Width), Math.Max(1, r.Height)))
            {
                using (Graphics g = Graphics.FromImage(page))
                    Draw(g, new Rectangle(0, 0, page.Width, page.Height));
                e.Graphics.DrawImage(page, r);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Draw(e.Graphics, new Rectangle(0, 0, Width - scrollBar.Width, Height));
            base.OnPaint(e);
        }

        private bool IsSelected(Appointment a)
        {
            // A duty counts as selected when it, or any duty up its AppointmentDaddy chain, is the
            // selected one, so they all get the thick border together.
            for (; a != null; a = a.AppointmentDaddy)
                if (a == SelectedAppointment) return true;
            return false;
        }

        private void Draw(Graphics g, Rectangle bounds)
        {
            // The owner fills args on every paint. Without a handler the view shows no duties and
            // no special days.
            ResolveAppointmentsEventArgs args = new ResolveAppointmentsEventArgs(startDate, startDate.AddDays(daysToShow));
            if (ResolveAppointments != null) ResolveAppointments(this, args);
            drawn.Clear();
            Color back = black ? Color.FromArgb(40, 40, 40) : Color.FromArgb(230, 237, 247);
            Color work = black ? Color.FromArgb(70, 70, 70) : Color.White;
            Color special = black ? Color.FromArgb(90, 60, 60) : Color.FromArgb(255, 228, 225);
            Color fore = black ? Color.White : Color.Black;
            int colWidth = Math.Max(1, (bounds.Width - HourWidth) / daysToShow);
            g.FillRectangle(new SolidBrush(back), bounds);
            using (Pen line = new Pen(Color.FromArgb(160, 170, 190)))
            using (Brush text = new SolidBrush(fore))
            using (Brush selection = new SolidBrush(Color.FromArgb(140, 170, 220)))
            {
                // Working hours are minutes from midnight, compared with each slot's start. With
                // 8:00 to 18:00, the slots from 8:00 through 17:30 are shaded, on Monday to Friday
                // only.
                int workStart = WorkingHourStart * 60 + WorkingMinuteStart, workEnd = WorkingHourEnd * 60 + WorkingMinuteEnd;
                for (int d = 0; d < daysToShow; d++)
                {
                    DateTime day = startDate.AddDays(d);
                    int x = bounds.X + HourWidth + d * colWidth;
                    // Contains compares whole DateTime values, so a special day counts only when
                    // given at midnight.
                    bool isSpecial = args.SpecialDates.Contains(day);
                    for (int h = startHour * 2; h < 48; h++)
                    {
                        int y = bounds.Y + HeaderHeight + (h - startHour * 2) * halfHourHeight;
                        if (y > bounds.Bottom) break;
                        Rectangle slot = new Rectangle(x, y, colWidth, halfHourHeight);
                        DateTime t = day.AddMinutes(30 * h);
                        // The selection colour comes first, and only while no duty is selected;
                        // then special days, then working hours. Other slots keep the background.
                        if (SelectedAppointment == null && t >= SelectionStart && t < SelectionEnd) g.FillRectangle(selection, slot);
                        else if (isSpecial) g.FillRectangle(new SolidBrush(special), slot);
                        else if (h * 30 >= workStart && h * 30 < workEnd && day.DayOfWeek != DayOfWeek.Saturday && day.DayOfWeek != DayOfWeek.Sunday)
                            g.FillRectangle(new SolidBrush(work), slot);
                        g.DrawRectangle(line, slot);
                        // Hour labels go in the left gutter, once per full hour, and are drawn
                        // while painting the first day.
                        if (d == 0 && h % 2 == 0) g.DrawString((h / 2).ToString("00") + ":00", Font, text, bounds.X + 4, y + 2);
                    }
                    g.DrawRectangle(line, x, bounds.Y, colWidth, HeaderHeight);
                    g.DrawString(day.ToString("ddd d. MMM"), Font, text, new RectangleF(x + 2, bounds.Y + 3, colWidth - 4, HeaderHeight - 4));
                    // A duty appears only in the column of the day it starts; DrawDay cuts it off
                    // at midnight.
                    DrawDay(g, args.Appointments.FindAll(a => a.StartDate.Date == day), x, bounds, colWidth);
                }
            }
        }

        private void DrawDay(Graphics g, List<Appointment> apps, int x, Rectangle bounds, int colWidth)
        {
            apps.Sort((a, b) => a.StartDate.CompareTo(b.StartDate));
            List<DateTime> laneEnds = new List<DateTime>();
            int[] lane = new int[apps.Count];
            for (int i = 0; i < apps.Count; i++)
            {
                // Duties sorted by start are packed greedily into lanes: each takes the first lane
                // that is free by its start, or opens a new one. Example: 8-10, 9-11 and 10-12 get
                // lanes 0, 1 and 0, so the column splits in two.
                int l = laneEnds.FindIndex(end => end <= apps[i].StartDate);
                if (l < 0) { l = laneEnds.Count; laneEnds.Add(apps[i].EndDate); } else laneEnds[l] = apps[i].EndDate;
                lane[i] = l;
            }
            // Every duty of the day gets this lane width, even one that overlaps nothing.
            int laneWidth = Math.Max(1, (colWidth - 8) / Math.Max(1, laneEnds.Count));
            for (int i = 0; i < apps.Count; i++)
            {
                Appointment a = apps[i];
                // Measured in pixels from the first shown hour. A duty starting before StartHour
                // gets a negative top, which is clamped to 0 below. Example: StartHour 8,
                // HalfHourHeight 18 and a 9:00 to 10:30 duty give top 36 and bottom 90.
                double top = (a.StartDate.TimeOfDay.TotalMinutes - startHour * 60) / 30.0 * halfHourHeight;
                // The end is counted from the start day's midnight and capped at 1440 minutes, so
                // a duty running past midnight stops at the bottom of its day.
                double bottom = (Math.Min((a.EndDate - a.StartDate.Date).TotalMinutes, 1440) - startHour * 60) / 30.0 * halfHourHeight;
                // A duty that ends at or before the first shown hour is neither drawn nor
                // hit-testable.
                if (bottom <= 0) continue;
                Rectangle r = new Rectangle(x + 4 + lane[i] * laneWidth, bounds.Y + HeaderHeight + (int)Math.Max(0, top), laneWidth - 2, (int)(bottom - Math.Max(0, top)));
                if (r.Height < 4) r.Height = 4;
                g.FillRectangle(a.Paused ? Brushes.LightGray : Brushes.LightYellow, r);
                using (Pen border = new Pen(a.BorderColor, IsSelected(a) ? 3 : 1))
                    g.DrawRectangle(border, r);
                string text = (a.Locked ? "[L] " : "") + a.Title;
                foreach (Operator op in a.Operators) text += "\n" + op.Name;
                g.DrawString(text, Font, Brushes.Black, new RectangleF(r.X + 3, r.Y + 2, r.Width - 4, r.Height - 2));
                drawn.Add(new KeyValuePair<Rectangle, Appointment>(r, a));
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            Focus();
            Appointment hit = GetAppointmentAt(e.X, e.Y);
            DateTime t = GetTimeAt(e.X, e.Y);
            // A hit selects the duty and leaves the time selection as it was.
            if (hit != null)
                SelectedAppointment = hit;
            else if (e.Button != MouseButtons.Right || SelectedAppointment != null || t < SelectionStart || t >= SelectionEnd)
            {
                // Reached for a left press on empty space, or a right press outside the current
                // time selection or while a duty is selected. A right press inside the selection
                // keeps it. The new selection is the single half hour pressed.
                SelectedAppointment = null;
                SelectionStart = t;
                SelectionEnd = t.AddMinutes(30);
                selecting = e.Button == MouseButtons.Left;
                if (SelectionChanged != null) SelectionChanged(this, EventArgs.Empty);
            }
            // The MouseDown event is raised only after the selection has changed, so its handlers
            // see the new state.
            base.OnMouseDown(e);
            // Dragging can only start on a press that hit a duty, because every other path leaves
            // SelectedAppointment null.
            dragging = e.Button == MouseButtons.Left && SelectedAppointment != null && SelectedAppointment.MoveAble && !SelectedAppointment.Locked;
            dragTime = t;
            moved = false;
            Invalidate();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (e.Button != MouseButtons.Left) return;
            DateTime t = GetTimeAt(e.X, e.Y);
            // GetTimeAt snaps to half hours, so a duty moves in half-hour steps and can change
            // day. Example: pressed at 9:00 and now at 10:30, both ends shift by 90 minutes.
            // dragTime then follows, so each step adds only the new difference.
            if (dragging && t != dragTime)
            {
                SelectedAppointment.StartDate += t - dragTime;
                SelectedAppointment.EndDate += t - dragTime;
                dragTime = t;
                moved = true;
                Invalidate();
            }
            else if (selecting)
            {
                // from the slot pressed (dragTime) to the current one, whichever comes first
                DateTime first = t < dragTime ? t : dragTime;
                // Adding one half hour includes the slot under the pointer.
                DateTime last = (t > dragTime ? t : dragTime).AddMinutes(30);
                if (first != SelectionStart || last != SelectionEnd)
                {
                    SelectionStart = first;
                    SelectionEnd = last;
                    if (SelectionChanged != null) SelectionChanged(this, EventArgs.Empty);
                    Invalidate();
                }
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // AppoinmentMove fires once per drag, on release, and only if the duty actually moved.
            if (moved && AppoinmentMove != null) AppoinmentMove(this, new AppointmentEventArgs(SelectedAppointment));
            selecting = dragging = moved = false;
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            // Moves one hour per wheel event whatever the Delta; wheel up shows earlier hours.
            // StartHour clamps at 0 and 23.
            StartHour -= Math.Sign(e.Delta);
        }

        /// <summary>The arrow keys move and resize the selected duty, so they stay in the view.</summary>
        protected override bool IsInputKey(Keys keyData)
        {
            Keys k = keyData & Keys.KeyCode;
            // Reporting the arrow keys as input keys stops Windows Forms from using them to move
            // focus, so they reach this control's key events.
            return k == Keys.Up || k == Keys.Down || k == Keys.Left || k == Keys.Right || base.IsInputKey(keyData);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            // A printable character typed over a non-empty time selection, with no duty selected,
            // asks for a new duty titled with that character. Control characters such as Enter or
            // Backspace do nothing.
            if (AllowNew && SelectedAppointment == null && SelectionEnd > SelectionStart && !char.IsControl(e.KeyChar) && NewAppointment != null)
            {
                NewAppointment(this, new NewAppointmentEventArgs(e.KeyChar.ToString(), SelectionStart, SelectionEnd));
                Invalidate();
            }
        }
    }
}
