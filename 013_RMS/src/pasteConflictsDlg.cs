using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using IGSS;

namespace RMS
{
    /// <summary>
    /// Shown after a paste brought in tag cells that clash: a copy of a tag whose original is still
    /// in place, or a tag that this workbook does not define. OK gives each copy a tag of its own
    /// (a clone of the original) and turns the unknown ones into plain cells; Cancel leaves the
    /// cells as they are.
    /// </summary>
    public class pasteConflictsDlg : Form
    {
        private List<dataCell> m_conflicts;
        private defSheet_repTag m_repTags;

        public pasteConflictsDlg(List<dataCell> conflicts, defSheet_repTag repTags, RMSconfig conf, dbglog dbg, comCB com)
        {
            m_conflicts = conflicts;
            m_repTags = repTags;
            Text = Properties.Resources.IDS_ERR_TAGERR;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(400, 250);
            ListBox list = new ListBox { Name = "listConflicts", Location = new Point(12, 12), Size = new Size(376, 190) };
            foreach (dataCell dc in conflicts)
                list.Items.Add(string.Format("{0}{1}: {2}", Utilities.getColStrBycolNo(dc.col), dc.row, dc.tagID));
            Button ok = new Button { Name = "butOK", Text = "OK", Location = new Point(232, 215), Size = new Size(75, 25) };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(313, 215), Size = new Size(75, 25) };
            ok.Click += delegate { resolve(); DialogResult = DialogResult.OK; };
            Controls.AddRange(new Control[] { list, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }

        public bool isPromptNeeded()
        {
            return m_conflicts.Count > 0;
        }

        /// <summary>Resolves every conflict as OK does.</summary>
        public void resolve()
        {
            foreach (dataCell dc in m_conflicts)
            {
                reportTag org = m_repTags.getReportObject(dc.tagID);
                if (dc.cell.Comment != null)
                    dc.cell.Comment.Delete();
                if (org != null)
                    m_repTags.insertReportObject(new reportTag(org), dc.cell);
            }
        }
    }
}
