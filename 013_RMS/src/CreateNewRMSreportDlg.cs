/*
 * Creates a new spreadsheet report from a name the user types. The OK handler trims the name and
 * checks it with checkNewName. It then has Excel save an empty workbook as name.xlsx in the report
 * temp path, releases Excel, attaches the report customization to that file and inserts the file
 * into the data server through the first configuration's data source. The returned id becomes
 * newReport. The dialog closes with OK only when every step succeeds; any failure shows an error
 * and leaves the dialog open for another try.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using IGSS;
using Excel = Microsoft.Office.Interop.Excel;

namespace RMS
{
    /// <summary>
    /// Creates a new, empty spreadsheet report under a name that no stored report has: an empty
    /// workbook with the report customization attached, stored on the data server. newReport is
    /// the stored report after OK.
    /// </summary>
    public class CreateNewRMSreportDlg : Form
    {
        private RMSconfig m_conf;
        private dbglog m_dbg;
        private TextBox textName;
        public RMSreport newReport;

        public CreateNewRMSreportDlg(RMSconfig conf, dbglog dbg)
        {
            m_conf = conf;
            m_dbg = dbg;
            Text = Properties.Resources.IDS_CAPTION_RMS;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(320, 90);
            Label label = new Label { Text = "Name of the new report:", Location = new Point(12, 12), AutoSize = true };
            textName = new TextBox { Name = "textName", Location = new Point(12, 32), Size = new Size(296, 20) };
            // The OK button has no DialogResult of its own, so a rejected name or a failed step
            // keeps the dialog open.
            Button ok = new Button { Name = "butOK", Text = "OK", Location = new Point(152, 58), Size = new Size(75, 25) };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(233, 58), Size = new Size(75, 25) };
            ok.Click += butOK_Click;
            Controls.AddRange(new Control[] { label, textName, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }

        private void butOK_Click(object sender, EventArgs e)
        {
            string name = textName.Text.Trim();
            if (!checkNewName(m_conf, name))
                return;
            // A name of "Daily" gives "Daily.xlsx" inside the report temp path. checkNewName has
            // already ruled out characters that are illegal in file names.
            string path = Path.Combine(Utilities.getRMStempPath(), name + ".xlsx");
            Excel.Application app = null;
            try
            {
                app = new Excel.ApplicationClass();
                Excel.Workbook book = app.Workbooks.Add();
                book.SaveAs(path);
                book.Close(false);
                // Excel is released after the workbook is closed and before the customization
                // reference is added to the saved file. The finally block calls releaseXL again
                // with the same variable.
                Utilities.releaseXL(ref app);
                Utilities.addRMSDLLreference(path, m_dbg);
                using (CGetRmsData rd = m_conf[0].getRmsDataSource())
                {
                    newReport = new RMSreport();
                    // The id comes from the data server's insert. newReport is filled only after
                    // that insert has returned.
                    newReport.id = rd.insertRMSreport(path, false);
                    newReport.name = name;
                    newReport.ext = "xlsx";
                    DialogResult = DialogResult.OK;
                }
            }
            catch (dataClientExeption ce)
            {
                // Data-server failures are reported through the shared helper; every other failure
                // is logged with the file path and shown as a plain error box.
                Utilities.reportConDataServerExeption(Properties.Resources.IDS_ERR_RMSCREATEFAIL, ce, m_dbg);
            }
            catch (Exception ex)
            {
                m_dbg.logException(0, ex, "CreateNewRMSreportDlg: {0}", path);
                MessageBox.Show(Properties.Resources.IDS_ERR_RMSCREATEFAIL, Properties.Resources.IDS_CAPTION_RMS, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Utilities.releaseXL(ref app);
            }
        }

        /// <summary>
        /// The rules of RenameRMSreportDlg: not empty, no report of that name (in any case), a
        /// legal file name. Shows the error and gives false otherwise.
        /// </summary>
        internal static bool checkNewName(RMSconfig conf, string name)
        {
            string err = null;
            // The checks run in order: empty, then illegal file-name characters, and only then the
            // server query for existing reports. A bad name therefore never contacts the server.
            if (name.Length == 0)
                err = Properties.Resources.IDS_MSG_RMSNAMEEMPTY;
            else if (name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
                err = String.Format(Properties.Resources.IDS_ERR_INVALID_FMTNAME, name);
            else
                using (CGetRmsData conDs = conf[0].getRmsDataSource())
                {
                    // Names are compared in upper case, so "daily" clashes with a stored "Daily".
                    // Further matches only set the same message again.
                    foreach (RMSreport f in conDs.listRMSreports())
                        if (f.name.ToUpper() == name.ToUpper())
                            err = String.Format(Properties.Resources.IDS_MSG_RMSNAMEDUP, name);
                }
            if (err != null)
                MessageBox.Show(err, Properties.Resources.IDS_CAPTION_RMS, MessageBoxButtons.OK, MessageBoxIcon.Error);
            // The message box has already been shown when false is returned, so callers only need
            // to stop.
            return err == null;
        }
    }
}
