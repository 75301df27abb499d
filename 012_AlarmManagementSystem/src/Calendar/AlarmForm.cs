/*
 * Builds a read-only dialog that lists one alarm record's fields, one "label: value" line each,
 * and uses the alarm number and object name as the title.
 */
using System.Drawing;
using System.Windows.Forms;
using Calendar;
using DevComponents.DotNetBar;

namespace AlarmManagementSystem
{
    /// <summary>Shows the details of one alarm of the alarm list.</summary>
    public class AlarmForm : Office2007Form
    {
        /// <summary>
        /// index must be a valid position in alarms. The record is read only here, so the text is
        /// fixed when the form opens and later changes to the record do not show.
        /// </summary>
        public AlarmForm(int index, AlarmList<ALREC_AMS> alarms)
        {
            ALREC_AMS a = alarms[index];
            Text = a.alno + " - " + a.objectname;
            ClientSize = new Size(380, 300);
            StartPosition = FormStartPosition.CenterParent;
            string[] lines = {
                "Station: " + a.stationname, "Alarm number: " + a.alno, "Object: " + a.objectname, "Area: " + a.areaname,
                "Text: " + a.alarmtext, "Description: " + a.description, "State: " + a.state, "Priority: " + a.priority,
                "Value: " + a.valuetext, "Worst: " + a.worsttext, "Started: " + a.beg_time, "Acknowledged: " + a.ack_time,
                "Ended: " + a.end_time, "User: " + a.username, "Acknowledged by: " + a.AckByOperator, "Message: " + a.MessageState };
            // The read-only multiline box fills the form and scrolls vertically, so the lines can
            // be copied but not edited.
            Controls.Add(new TextBox { Multiline = true, ReadOnly = true, Dock = DockStyle.Fill, ScrollBars = ScrollBars.Vertical, Lines = lines });
        }
    }
}
