/*
 * Edits a DataServer's name and two addresses in place. The fields are copied in on Load and
 * written back to the same object only when OK passes the blank-name check, so Cancel leaves the
 * object unchanged. Each address has a test button, enabled only while that address is non-empty,
 * which runs a data query against it and reports success or failure.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Office.Interop.Excel;

namespace RMS
{
    internal partial class DataServerEdit : Form
    {
        DataServer m_srv;
        IGSS.dbglog m_dbg;

        public DataServerEdit(DataServer srv, IGSS.dbglog dbg)
        {
            InitializeComponent();
            m_srv = srv;
            m_dbg = dbg;
        }

        private void DataServerEdit_Load(object sender, EventArgs e)
        {
            editName.Text = m_srv.name;
            EditAddr1.Text = m_srv.addr1;
            EditAddr2.Text = m_srv.addr2;

            enableControls();
        }

        void enableControls()
        {
            butTest1.Enabled = EditAddr1.Text.Length > 0;
            butTest2.Enabled = EditAddr2.Text.Length > 0;
        }

        private void DataServerEdit_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            IGSS.IgssHelp.ShowFormHelp(this, this.Name, "REPORT");
            // Setting Cancel stops the form's default context-help handling after the help page is
            // shown.
            e.Cancel = true;
        }

        private void EditAddr1_TextChanged(object sender, EventArgs e)
        {
            enableControls();
        }

        private void EditAddr2_TextChanged(object sender, EventArgs e)
        {
            enableControls();
        }

        private void butOK_Click(object sender, EventArgs e)
        {
            //check for empty name
            if (editName.Text.Trim().Length == 0)
            {
                // A name of only spaces, such as "   ", trims to length 0, so the warning shows
                // and the dialog stays open with focus on the name.
                MessageBox.Show(Properties.Resources.IDS_ERR_SERVERNAME_CANNOT_BLANK, Properties.Resources.IDS_CAPTION_RMS, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                editName.Focus();
                return;
            }

            // The check trims, but the name is stored exactly as typed, including any surrounding
            // spaces.
            m_srv.name = editName.Text;
            m_srv.addr1 = EditAddr1.Text;
            m_srv.addr2 = EditAddr2.Text;
            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }

        private void butCancel_Click(object sender, EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
            Close();
        }

        void testCon(string addr)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // The using block disposes the client whether the query succeeds or throws. Only
                // dataClientExeption is caught, and it is reported with the address in the
                // message.
                using (IGSS.CGetElmData g = new IGSS.CGetElmData(addr, true))
                {
                    g.queryData();
                    MessageBox.Show(string.Format(Properties.Resources.IDS_MSG_TESTCON_OK, addr), Properties.Resources.IDS_MSG_TESTCON_HEAD);
                }
            }
            catch (IGSS.dataClientExeption ex)
            {
                Utilities.reportConDataServerExeption(string.Format(Properties.Resources.IDS_MSG_TESTCON_FAIL, addr), ex, m_dbg);
            }
            // The wait cursor is restored after both a success and a caught failure.
            Cursor.Current = Cursors.Default;
        }

        private void butTest1_Click(object sender, EventArgs e)
        {
            testCon(EditAddr1.Text);
        }

        private void butTest2_Click(object sender, EventArgs e)
        {
            testCon(EditAddr2.Text);
        }
    }
}
