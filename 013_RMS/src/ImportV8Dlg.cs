using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using IGSS;

namespace RMS
{
    /// <summary>
    /// Imports a report workbook from a file (one of an earlier version, too): a copy named as the
    /// report gets this version's customization and is stored on the data server.
    /// </summary>
    public class ImportV8Dlg : Form
    {
        private RMSconfig m_conf;
        private dbglog m_dbg;
        private TextBox textFile;
        private TextBox textName;

        public ImportV8Dlg(RMSconfig conf, dbglog dbg)
        {
            m_conf = conf;
            m_dbg = dbg;
            Text = Properties.Resources.IDS_ARG_RMSIMPORT;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(400, 130);
            Label lFile = new Label { Text = "File:", Location = new Point(12, 15), AutoSize = true };
            textFile = new TextBox { Name = "textFile", Location = new Point(70, 12), Size = new Size(260, 20) };
            Button browse = new Button { Text = "...", Location = new Point(336, 10), Size = new Size(52, 23) };
            Label lName = new Label { Text = "Name:", Location = new Point(12, 49), AutoSize = true };
            textName = new TextBox { Name = "textName", Location = new Point(70, 46), Size = new Size(260, 20) };
            Button ok = new Button { Name = "butOK", Text = "OK", Location = new Point(232, 95), Size = new Size(75, 25) };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(313, 95), Size = new Size(75, 25) };
            browse.Click += butBrowse_Click;
            ok.Click += butOK_Click;
            textFile.TextChanged += delegate { textName.Text = Path.GetFileNameWithoutExtension(textFile.Text); };
            Controls.AddRange(new Control[] { lFile, textFile, browse, lName, textName, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }

        private void butBrowse_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Filter = "Excel (*.xlsx;*.xlsm;*.xls)|*.xlsx;*.xlsm;*.xls";
                if (dlg.ShowDialog(this) == DialogResult.OK)
                    textFile.Text = dlg.FileName;
            }
        }

        private void butOK_Click(object sender, EventArgs e)
        {
            string file = textFile.Text;
            string ext = Path.GetExtension(file).ToLower();
            if (!File.Exists(file))
            {
                MessageBox.Show(string.Format(Properties.Resources.IDS_ERR_IMPFILEMISS, file), Properties.Resources.IDS_CAPTION_RMS, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (ext != ".xlsx" && ext != ".xlsm" && ext != ".xls")
            {
                MessageBox.Show(Properties.Resources.IDS_ERR_IMPFILEEXT, Properties.Resources.IDS_CAPTION_RMS, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            string name = textName.Text.Trim();
            if (!CreateNewRMSreportDlg.checkNewName(m_conf, name))
                return;
            string copy = Path.Combine(Utilities.getRMStempPath(), name + ext);
            try
            {
                File.Copy(file, copy, true);
                Utilities.addRMSDLLreference(copy, m_dbg);
                using (CGetRmsData rd = m_conf[0].getRmsDataSource())
                {
                    rd.insertRMSreport(copy, false);
                }
                DialogResult = DialogResult.OK;
            }
            catch (dataClientExeption ce)
            {
                Utilities.reportConDataServerExeption(string.Format(Properties.Resources.IDS_ERR_IMPFILEFAIL, file), ce, m_dbg);
            }
        }
    }
}
