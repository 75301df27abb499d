/*
 * Edits one ForeignDataSource through a dialog whose controls are all built in the constructor and
 * filled from the source. The test button copies only the typed connection string into a separate
 * source and tries to open a connection with it. The OK button checks the name and only then
 * copies every control back into the source. Because nothing is written before that, cancelling
 * leaves the source as it was.
 */
using System;
using System.Data.Common;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;
using IGSS;

namespace RMS
{
    /// <summary>
    /// Edits a foreign SQL source in place: name, comment, connection string, query, historical or
    /// online data, value type, UTC and time-stamp flags. Test opens the connection as DB_foreign
    /// does (ODBC for MSDASQL strings, else OleDb).
    /// </summary>
    public class ForeignDataSourceEdit : Form
    {
        /// <summary>
        /// The source being edited; only butOK_Click writes to it.
        /// </summary>
        private ForeignDataSource m_ds;
        /// <summary>
        /// Passed to the test's probe source and used to log a failed test.
        /// </summary>
        private dbglog m_dbg;
        private TextBox textName, textComment, textConStr, textQuery;
        private ComboBox comboDataType, comboFieldType;
        private CheckBox checkUTC, checkNoTimeStamp;

        public ForeignDataSourceEdit(ForeignDataSource ds, dbglog dbg, RMSconfig conf)
        {
            m_ds = ds;
            m_dbg = dbg;
            Text = Properties.Resources.IDS_DATASRC_FOREIGN;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(460, 290);
            // Null text fields of the source show as empty boxes.
            textName = new TextBox { Name = "textName", Location = new Point(110, 10), Size = new Size(338, 20), Text = ds.name ?? "" };
            textComment = new TextBox { Name = "textComment", Location = new Point(110, 38), Size = new Size(338, 20), Text = ds.comment ?? "" };
            textConStr = new TextBox { Name = "textConStr", Location = new Point(110, 66), Size = new Size(338, 20), Text = ds.conStr ?? "" };
            textQuery = new TextBox { Name = "textQuery", Location = new Point(110, 94), Size = new Size(338, 60), Multiline = true, Text = ds.query ?? "" };
            comboDataType = new ComboBox { Name = "comboDataType", Location = new Point(110, 162), Size = new Size(150, 21), DropDownStyle = ComboBoxStyle.DropDownList };
            comboDataType.Items.AddRange(new object[] { FOREIGNDATATYPE.HISTORICAL, FOREIGNDATATYPE.ONLINE });
            // Any data type other than ONLINE shows as HISTORICAL, so a source saved from this
            // dialog holds one of these two.
            comboDataType.SelectedItem = ds.dataType == FOREIGNDATATYPE.ONLINE ? FOREIGNDATATYPE.ONLINE : FOREIGNDATATYPE.HISTORICAL;
            comboFieldType = new ComboBox { Name = "comboFieldType", Location = new Point(110, 190), Size = new Size(150, 21), DropDownStyle = ComboBoxStyle.DropDownList };
            comboFieldType.Items.AddRange(new object[] { ETYPE.ANALOG, ETYPE.DIGITAL, ETYPE.STRING });
            comboFieldType.SelectedItem = ds.fieldType;
            checkUTC = new CheckBox { Name = "checkUTC", Text = "UTC", Location = new Point(280, 162), AutoSize = true, Checked = ds.isUTC };
            checkNoTimeStamp = new CheckBox { Name = "checkNoTimeStamp", Text = "No time stamp", Location = new Point(280, 190), AutoSize = true, Checked = ds.noTimeStamp };
            // Has no DialogResult, so testing never closes the dialog.
            Button test = new Button { Name = "butTest", Text = Properties.Resources.IDS_MSG_TESTCON_HEAD, Location = new Point(12, 255), Size = new Size(120, 25) };
            // Has no DialogResult either: the form stays open until butOK_Click accepts the name
            // and sets the result itself.
            Button ok = new Button { Name = "butOK", Text = "OK", Location = new Point(292, 255), Size = new Size(75, 25) };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(373, 255), Size = new Size(75, 25) };
            Controls.AddRange(new Control[] {
                new Label { Text = "Name:", Location = new Point(12, 13), AutoSize = true }, textName,
                new Label { Text = "Comment:", Location = new Point(12, 41), AutoSize = true }, textComment,
                new Label { Text = "Connection:", Location = new Point(12, 69), AutoSize = true }, textConStr,
                new Label { Text = "Query:", Location = new Point(12, 97), AutoSize = true }, textQuery,
                new Label { Text = "Data:", Location = new Point(12, 165), AutoSize = true }, comboDataType,
                new Label { Text = "Type:", Location = new Point(12, 193), AutoSize = true }, comboFieldType,
                checkUTC, checkNoTimeStamp, test, ok, cancel });
            // Escape presses cancel, which closes the dialog without touching the source.
            CancelButton = cancel;
            test.Click += butTest_Click;
            ok.Click += butOK_Click;
        }

        private void butTest_Click(object sender, EventArgs e)
        {
            // A separate source carrying only the text now in the box, so an unsaved connection
            // string can be tested without changing m_ds.
            ForeignDataSource probe = new ForeignDataSource(m_dbg);
            probe.conStr = textConStr.Text;
            try
            {
                // The probe decides between ODBC and OleDb from the string. The using block closes
                // the connection at once, so a success means only that it opened; the query is not
                // run.
                using (DbConnection con = probe.isMSDASQL() ? (DbConnection)new OdbcConnection(probe.ODBCconStr()) : new OleDbConnection(probe.conStr))
                {
                    con.Open();
                }
                MessageBox.Show(string.Format(Properties.Resources.IDS_MSG_TESTCON_OK, textName.Text), Properties.Resources.IDS_MSG_TESTCON_HEAD);
            }
            catch (Exception ex)
            {
                // The failure is logged with the source's name, and the message box adds the
                // exception text below the localized failure line.
                m_dbg.logException(0, ex, "ForeignDataSourceEdit test {0}", textName.Text);
                MessageBox.Show(string.Format(Properties.Resources.IDS_MSG_TESTCON_FAIL, textName.Text) + "\n" + ex.Message,
                                Properties.Resources.IDS_MSG_TESTCON_HEAD, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void butOK_Click(object sender, EventArgs e)
        {
            // A blank or whitespace-only name is refused. Returning before DialogResult is set
            // keeps the dialog open for correction.
            if (textName.Text.Trim().Length == 0)
            {
                MessageBox.Show(Properties.Resources.IDS_ERR_FOREIGNNAME, Properties.Resources.IDS_CAPTION_RMS, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Only the name is stored trimmed; the comment, connection string and query are stored
            // as typed.
            m_ds.name = textName.Text.Trim();
            m_ds.comment = textComment.Text;
            m_ds.conStr = textConStr.Text;
            m_ds.query = textQuery.Text;
            // The casts take the selected items of the two combo boxes as they stand.
            m_ds.dataType = (FOREIGNDATATYPE)comboDataType.SelectedItem;
            m_ds.fieldType = (ETYPE)comboFieldType.SelectedItem;
            m_ds.isUTC = checkUTC.Checked;
            m_ds.noTimeStamp = checkNoTimeStamp.Checked;
            // Setting the result closes the dialog when it is shown modally and reports OK to the
            // caller.
            DialogResult = DialogResult.OK;
        }
    }
}
