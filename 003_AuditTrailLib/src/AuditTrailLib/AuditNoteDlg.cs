using System;
using System.Windows.Forms;

namespace AuditTrailLib
{
    /// <summary>
    /// Asks the user for the comments of a note to add to the audit trail.
    /// </summary>
    public partial class AuditNoteDlg : Form
    {
        /// <summary>
        /// The help file shown on F1
        /// </summary>
        public string m_helpFile = "";
        /// <summary>
        /// The comments, shown when the dialog opens and read back after OK
        /// </summary>
        public string m_noteText = "";

        public AuditNoteDlg()
        {
            InitializeComponent();
        }

        private void AuditNoteDlg_Load(object sender, EventArgs e)
        {
            noteTextBox.Text = m_noteText;
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            m_noteText = noteTextBox.Text;
        }

        private void AuditNoteDlg_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            if (!String.IsNullOrEmpty(m_helpFile))
            {
                Help.ShowHelp(this, m_helpFile);
                hlpevent.Handled = true;
            }
        }
    }
}
