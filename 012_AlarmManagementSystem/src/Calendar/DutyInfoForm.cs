/*
 * Builds a read-only, scrollable text summary of one duty and shows it as the window's only
 * control. Nothing on the form writes back to the duty.
 */
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Calendar;
using DevComponents.DotNetBar;

namespace AlarmManagementSystem
{
    /// <summary>Shows a duty's times, calendar, operators with their roles, filters and recurrence.</summary>
    public class DutyInfoForm : Office2007Form
    {
        public DutyInfoForm(Appointment duty)
        {
            Text = duty.Title;
            ClientSize = new Size(360, 260);
            StartPosition = FormStartPosition.CenterParent;
            StringBuilder s = new StringBuilder();
            s.AppendLine(duty.Title);
            s.AppendLine(duty.StartDate.ToString("g") + " - " + duty.EndDate.ToString("g"));
            if (duty.InCalendar != null) s.AppendLine("Calendar: " + duty.InCalendar.Name);
            // Operator types pair with names by index, so an operator with no type at its position
            // is listed without one.
            for (int i = 0; i < duty.OperatorNames.Count; i++)
                s.AppendLine("Operator: " + duty.OperatorNames[i] + (i < duty.OperatorTypes.Count ? " (" + duty.OperatorTypes[i] + ")" : ""));
            foreach (string f in duty.FilterNames) s.AppendLine("Filter: " + f);
            if (duty.FilterGroupName.Length > 0) s.AppendLine("Filter group: " + duty.FilterGroupName);
            // An occurrence without its own recurrence shows its parent's. For example, a parent
            // with DayEvery 2 and DayOption set reads "Every 2 day(s), weekdays: " followed by its
            // range.
            Recurrence r = duty.m_Recurrence ?? (duty.AppointmentDaddy != null ? duty.AppointmentDaddy.m_Recurrence : null);
            if (r != null)
                s.AppendLine("Every " + r.DayEvery + " day(s)" + (r.DayOption ? ", weekdays" : "") + ": " + r.RangeStartDate.ToShortDateString() + " - " + r.RangeEndDate.ToShortDateString());
            if (duty.Locked) s.AppendLine("Locked");
            if (duty.Paused) s.AppendLine("Paused");
            Controls.Add(new TextBox { Multiline = true, ReadOnly = true, Dock = DockStyle.Fill, ScrollBars = ScrollBars.Vertical, Text = s.ToString() });
        }
    }
}
