using System.Drawing;
using System.Windows.Forms;

namespace RMS
{
    /// <summary>
    /// Properties of one sheet of the report, edited in place: whether it is in the report, and
    /// the event for which it is copied once per occurrence (none: the sheet is output once).
    /// </summary>
    public class sheetPropDlg : Form
    {
        private SHEET m_sh;
        private CheckBox checkInReport;
        private ComboBox comboEvent;

        public sheetPropDlg(SHEET sh)
        {
            m_sh = sh;
            Text = sh.name;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(300, 110);
            checkInReport = new CheckBox { Name = "checkInReport", Text = "In report", Location = new Point(12, 12), AutoSize = true, Checked = sh.check };
            comboEvent = new ComboBox { Name = "comboEvent", Location = new Point(110, 40), Size = new Size(178, 21), DropDownStyle = ComboBoxStyle.DropDownList };
            comboEvent.Items.Add(new comboItem("", null));
            comboEvent.SelectedIndex = 0;
            foreach (Event evt in Globals.ThisWorkbook.reportEvents.evtList.Values)
            {
                int i = comboEvent.Items.Add(new comboItem(evt.name, evt.eventID));
                if (evt.eventID == sh.evtID)
                    comboEvent.SelectedIndex = i;
            }
            Button ok = new Button { Name = "butOK", Text = "OK", Location = new Point(132, 76), Size = new Size(75, 25) };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(213, 76), Size = new Size(75, 25) };
            ok.Click += delegate
            {
                m_sh.check = checkInReport.Checked;
                m_sh.evtID = (string)((comboItem)comboEvent.SelectedItem).Value;
                DialogResult = DialogResult.OK;
            };
            Controls.AddRange(new Control[] { checkInReport,
                new Label { Text = Properties.Resources.IDS_SHEETLIST_EVT + ":", Location = new Point(12, 43), AutoSize = true }, comboEvent, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }
    }
}
