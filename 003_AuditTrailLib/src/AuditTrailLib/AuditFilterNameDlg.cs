using System;
using System.Windows.Forms;

namespace AuditTrailLib
{
    /// <summary>
    /// Asks the user for the name under which to save a filter view, and whether it is the default.
    /// </summary>
    public partial class AuditFilterNameDlg : Form
    {
        /// <summary>
        /// The help file shown on F1
        /// </summary>
        public string m_helpFile = "";
        /// <summary>
        /// The name, shown when the dialog opens and read back after OK
        /// </summary>
        public string m_filterName = "";
        /// <summary>
        /// True if the view becomes the default one
        /// </summary>
        public bool m_defaultFilter = false;

        public AuditFilterNameDlg()
        {
            InitializeComponent();
        }

        private void AuditFilterNameDlg_Load(object sender, EventArgs e)
        {
            nameTextBox.Text = m_filterName;
            defaultCheckBox.Checked = m_defaultFilter;
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            m_filterName = nameTextBox.Text.Trim();
            m_defaultFilter = defaultCheckBox.Checked;
            // a view needs a name: the dialog stays open until it has one
            if (m_filterName.Length > 0)
                DialogResult = DialogResult.OK;
            else
                nameTextBox.Focus();
        }

        private void AuditFilterNameDlg_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            if (!String.IsNullOrEmpty(m_helpFile))
            {
                Help.ShowHelp(this, m_helpFile);
                hlpevent.Handled = true;
            }
        }
    }
}
