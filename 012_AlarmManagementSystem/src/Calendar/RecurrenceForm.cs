/*
 * Loads a duty's existing recurrence into the controls. Only when OK is pressed does it write the
 * edited values straight back into that same Recurrence object and flag the configuration as
 * changed. Remove and Cancel close without touching the recurrence; the caller acts on
 * DialogResult.No.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Calendar;
using DevComponents.DotNetBar;
using AlarmManagementSystem.Properties;

namespace AlarmManagementSystem
{
    /// <summary>
    /// Edits the recurrence of a duty: every how many days, weekdays only, and the range of dates.
    /// OK keeps it, "Remove" answers No (the caller removes the recurrence), Cancel leaves it.
    /// </summary>
    public class RecurrenceForm : Office2007Form
    {
        private readonly Appointment app;
        private readonly NumericUpDown every = new NumericUpDown { Minimum = 1, Maximum = 365, Location = new Point(120, 12), Width = 60 };
        private readonly CheckBox weekdays = new CheckBox { Text = "Weekdays only", Location = new Point(12, 44), AutoSize = true };
        private readonly DateTimePicker start = new DateTimePicker { Format = DateTimePickerFormat.Short, Location = new Point(120, 76), Width = 120 };
        private readonly DateTimePicker end = new DateTimePicker { Format = DateTimePickerFormat.Short, Location = new Point(120, 108), Width = 120 };

        public RecurrenceForm(ref Appointment appointment)
        {
            app = appointment;
            Text = "Recurrence - " + app.Title;
            ClientSize = new Size(330, 190);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            // The duty must already have a recurrence, which is read here and later edited in
            // place.
            Recurrence r = app.m_Recurrence;
            // Clamped to the spinner's range, so a stored 0 shows as 1 and 400 as 365.
            every.Value = Math.Max(1, Math.Min(365, r.DayEvery));
            weekdays.Checked = r.DayOption;
            // A range date at or before the picker's minimum counts as unset. The start then falls
            // back to the duty's start day, and the end falls back to the start.
            start.Value = r.RangeStartDate > start.MinDate ? r.RangeStartDate : app.StartDate.Date;
            end.Value = r.RangeEndDate > end.MinDate ? r.RangeEndDate : start.Value;
            Controls.AddRange(new Control[] {
                new Label { Text = Resources.Every_ + " (days)", Location = new Point(12, 15), AutoSize = true }, every, weekdays,
                new Label { Text = "Start", Location = new Point(12, 80), AutoSize = true }, start,
                new Label { Text = "End by", Location = new Point(12, 112), AutoSize = true }, end });
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(12, 150) };
            Button remove = new Button { Text = "Remove", DialogResult = DialogResult.No, Location = new Point(122, 150) };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(232, 150), Width = 86 };
            Controls.AddRange(new Control[] { ok, remove, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
            ok.Click += delegate
            {
                r.DayEvery = (int)every.Value;
                r.DayOption = weekdays.Checked;
                r.RangeStartDate = start.Value.Date;
                // An end before the start is raised to it. A start on day 10 and an end on day 5
                // store day 10 for both.
                r.RangeEndDate = end.Value.Date < start.Value.Date ? start.Value.Date : end.Value.Date;
                Configuration.IsDirty = true;
            };
        }
    }
}
