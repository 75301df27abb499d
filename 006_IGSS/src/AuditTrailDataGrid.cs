/*
 * Shows audit-trail rows from a SQL database in a read-only grid and writes user notes back to it.
 * connectToDB must run first: it rebuilds one connection string for both table adapters, and while
 * that string is empty every database method returns false. fillUsingFilter reloads the grid from
 * a filter. It also reads the mark row (a GUID and a date) into m_lastMark and m_lastDate, so
 * hasDatabaseChanged can later compare the stored mark with those values. addUserNote writes a new
 * mark before it inserts its row. The cell formatting and tooltip handlers turn type codes into
 * text, pad the values and shorten multi-line comments.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using SortOrder = System.Windows.Forms.SortOrder;

namespace IGSS
{
    public partial class AuditTrailDataGrid : UserControl
    {
        /// <summary>
        /// Mark and date read at the latest fill; hasDatabaseChanged compares the current database
        /// values against these two.
        /// </summary>
        private Guid m_lastMark;
        private DateTime m_lastDate;
        /// <summary>
        /// Copy of the filter, set in fillUsingFilter just before its query runs. It stays null
        /// until the first fill, so until then date cells format as empty and queryAndAddUserNote
        /// cannot refresh.
        /// </summary>
        private AuditTrailFilter m_activeFilter;

        public AuditTrailDataGrid()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Splits the string on ';' and then on '=', and keeps only five keys, matched without
        /// regard to case but without trimming. The value is tokens[1], so a value that itself
        /// holds '=' is cut at its first '='. Example: "Data Source=srv;Initial
        /// Catalog=db;Integrated Security=SSPI" becomes "Data Source=srv;Initial
        /// Catalog=db;Integrated Security=True;". It returns true whatever the input.
        /// </summary>
        public bool connectToDB(string connectString)
        {
            string dataSource = "";
            string catalogue = "";
            string intSecurity = "";
            string userID = "";
            string password = "";

            string[] conSettings = connectString.Split(new string[] { ";" }, StringSplitOptions.None);
            foreach (String part in conSettings)
            {
                string[] tokens = part.Split(new string[] { "=" }, StringSplitOptions.None);
                // Parts with no '=', such as the empty piece after a trailing ';', are skipped.
                if (tokens.Length >= 2)
                {
                    if (String.Compare(tokens[0], "Data Source", true) == 0)
                    {
                        dataSource = tokens[1];
                    }
                    if (String.Compare(tokens[0], "Initial Catalog", true) == 0)
                    {
                        catalogue = tokens[1];
                    }
                    if (String.Compare(tokens[0], "Integrated Security", true) == 0)
                    {
                        intSecurity = tokens[1];
                    }
                    if (String.Compare(tokens[0], "User ID", true) == 0)
                    {
                        userID = tokens[1];
                    }
                    if (String.Compare(tokens[0], "Password", true) == 0)
                    {
                        password = tokens[1];
                    }
                }
            }

            // Both server and catalog are required; without either, the string becomes empty,
            // which turns off every database method of this control.
            if ((dataSource != "") && (catalogue != ""))
            {
                connectString = "Data Source=" + dataSource + ";Initial Catalog=" + catalogue + ";";

                // The value SSPI or True, in any case, selects Windows authentication. Any other value,
                // including none, builds SQL login settings.
                if ((String.Compare(intSecurity, "SSPI", true) == 0) || (String.Compare(intSecurity, "True", true) == 0))
                {
                    connectString += "Integrated Security=True;";
                }
                else
                {
                    connectString = connectString + "Integrated Security=False;Persist Security Info=True;User ID=" + userID + ";Password=" + password + ";";
                }
            }
            else
            {
                connectString = "";
            }

            // Both adapters share one string, so the empty checks elsewhere may test either
            // adapter.
            auditTrailTableAdapter.Connection.ConnectionString = connectString;
            auditInformationTableAdapter.Connection.ConnectionString = connectString;

            return true;
        }

        /// <summary>
        /// Refills AuditInformation and takes its first row. An empty table makes Rows[0] throw,
        /// which is caught and returned as false. On failure the ref arguments may keep their old
        /// values.
        /// </summary>
        public bool readDatabaseMark(bool showExceptions, ref Guid theMark, ref DateTime theDate)
        {
            if (auditInformationTableAdapter.Connection.ConnectionString == "")
            {
                return false;
            }

            AuditTrailLib.AuditDataSet.AuditInformationRow infoRow = null;
            try
            {
                // ClearBeforeFill is set in the designer, so this replaces the table's rows
                // instead of appending to them.
                auditInformationTableAdapter.Fill(auditDataSet.AuditInformation);
                infoRow = (AuditTrailLib.AuditDataSet.AuditInformationRow)auditDataSet.AuditInformation.Rows[0];

                theMark = infoRow.Mark;
                theDate = infoRow.LastDate;
            }
            catch (Exception ex)
            {
                if (showExceptions)
                {
                    MessageBox.Show(Properties.Resources.IDS_SQL_QUERY_ERROR + "\r\n\r\n" + ex.Message.ToString());
                }
                return false;
            }

            return true;
        }

        /// <summary>
        /// Refills first, so the update is applied to the row as it is now, then overwrites both
        /// fields and saves only that row.
        /// </summary>
        public bool writeDatabaseMark(bool showExceptions, Guid theMark, DateTime theDate)
        {
            if (auditInformationTableAdapter.Connection.ConnectionString == "")
            {
                return false;
            }

            AuditTrailLib.AuditDataSet.AuditInformationRow infoRow = null;
            try
            {
                auditInformationTableAdapter.Fill(auditDataSet.AuditInformation);
                infoRow = (AuditTrailLib.AuditDataSet.AuditInformationRow)auditDataSet.AuditInformation.Rows[0];

                infoRow.Mark = theMark;
                infoRow.LastDate = theDate;

                auditInformationTableAdapter.Update(infoRow);
               
            }
            catch (Exception ex)
            {
                if (showExceptions)
                {
                    MessageBox.Show(Properties.Resources.IDS_SQL_QUERY_ERROR + "\r\n\r\n" + ex.Message.ToString());
                }
                return false;
            }

            return true;
        }

        /// <summary>
        /// A failed read returns false, so an unreachable database looks unchanged. The result is
        /// true when either the mark or the date differs from what the latest fill saw.
        /// </summary>
        public bool hasDatabaseChanged()
        {
            Guid theMark = new Guid();
            DateTime theDate = new DateTime();

            if (!readDatabaseMark(false, ref theMark, ref theDate))
            {
                return false;
            }

            if ((theMark == m_lastMark) && (theDate == m_lastDate))
            {
                return false;
            }

            return true;

        }

        /// <summary>
        /// Builds a note row with a new GUID and the current UTC time. newID is set only when the
        /// method returns true.
        /// </summary>
        public bool addUserNote(bool showExceptions, String stationName, String userName, String theNote, String theComments, ref Guid newID)
        {
            if (auditTrailTableAdapter.Connection.ConnectionString == "")
            {
                return false;
            }

            AuditTrailLib.AuditDataSet.AuditTrailRow dlogRow = (AuditTrailLib.AuditDataSet.AuditTrailRow)auditDataSet.AuditTrail.NewRow();
            dlogRow.ID = Guid.NewGuid();
            dlogRow.EventDate = DateTime.UtcNow;
            dlogRow.EventType = (int)AuditTrailDefns.AUDITTRAILTYPE.ATT_NOTE;
            dlogRow.SubType = (int)AuditTrailDefns.AUDITTRAIL_NOTESUBTYPE.ATST_USER_NOTE;
            dlogRow.StationName = stationName;
            dlogRow.UserName = userName;
            dlogRow.Note = theNote;
            dlogRow.Comments = theComments;

            try
            {
                // A new mark is written before the row is saved, so hasDatabaseChanged reports the
                // note to other viewers. If the insert below then throws, the method returns false
                // although the mark has already changed.
                if (!writeDatabaseMark(showExceptions, Guid.NewGuid(), DateTime.UtcNow))
                {
                    return false;
                }
                // The row joins the table only here, right before Update, so Update sends it as an
                // insert.
                auditDataSet.AuditTrail.Rows.Add(dlogRow);
                auditTrailTableAdapter.Update(auditDataSet.AuditTrail);
            }
            catch (Exception ex)
            {
                if (showExceptions)
                {
                    MessageBox.Show(Properties.Resources.IDS_SQL_QUERY_ERROR + "\r\n\r\n" + ex.Message.ToString());
                }
                return false;
            }

            newID = dlogRow.ID;
            return true;
        }

        /// <summary>
        /// theNote goes into the Note column and the dialog's text into Comments. After a
        /// successful insert, the active filter's period is recalculated and the grid is refilled
        /// with the new note's ID as selectID, so the new note is selected if it falls within the
        /// filter.
        /// </summary>
        public bool queryAndAddUserNote(String helpFile, String stationName, String userName, String theNote, ref string exceptionText)
        {
            Guid newID = Guid.Empty;
            bool isOK = false;

            AuditTrailLib.AuditNoteDlg dlg = new AuditTrailLib.AuditNoteDlg();
            dlg.m_helpFile = helpFile;
            dlg.m_noteText = "";

            if (DialogResult.OK == dlg.ShowDialog())
            {
                isOK = addUserNote(true, stationName, userName, theNote, dlg.m_noteText, ref newID);
                if (isOK)
                {
                    m_activeFilter.m_auditPeriod.calculatePeriod();
                    isOK = fillUsingFilter(m_activeFilter, true, newID.ToString(), false, ref exceptionText);
                }
            }

            return isOK;
        }


        /// <summary>
        /// The user must pass the access prompt for AR_VIEWAUDITTRAIL. A refusal returns false
        /// without showing the note dialog. ConfigDBLoader stays open only while the user is
        /// prompted and looked up, and is disposed before the note dialog opens.
        /// </summary>
        public bool promptUserLoginQueryAndAddUserNote(Form ownerForm, comCB com, SysCon sc, String helpFile, ref string exceptionText)
        {
            IGSSUSER theUser;
            String userName = "";
            String stationName = com.igssstation;

            using (var configDB = new ConfigDBLoader(sc.elm_path))
            {
                if (!AccCtrl.promptUserAccess(ownerForm, AccCtrl.ACCRIGHT.AR_VIEWAUDITTRAIL, true, out theUser))
                {
                    return false;
                }
                userName = AccCtrl.getUserByID(theUser);
            }

            return queryAndAddUserNote(helpFile, stationName, userName, Properties.Resources.IDS_USER_NOTE, ref exceptionText);
        }

        /// <summary>
        /// Turns Access-style wildcards into SQL LIKE syntax: '?' becomes '_' and '*' becomes '%'.
        /// Literal '[', '%' and '_' are bracketed so they match only themselves. Example:
        /// "Tank?_1*" becomes "Tank_[_]1%". Empty input becomes "%", which matches any value.
        /// </summary>
        private string convertWildcardsToSQL(string strAccess)
        {
            string strSQL = "";
            char theChar;

            foreach (char c in strAccess)
            {
                theChar = c;
                if ((theChar == '?') || (theChar == '*') || (theChar == '[') || (theChar == '%') || (theChar == '_'))
                {
                    if ((theChar == '?') || (theChar == '*'))
                    {
                        if (theChar == '?')
                        {
                            strSQL = strSQL + "_";
                        }
                        else
                        {
                            strSQL = strSQL + "%";
                        }
                    }
                    else
                    {
                        strSQL = strSQL + "[" + System.Convert.ToString(theChar) + "]";
                    }
                }
                else
                {
                    strSQL = strSQL + System.Convert.ToString(theChar);
                }
            }
            if (strSQL == "")
            {
                strSQL = "%";
            }
            return strSQL;
        }

        public DataGridView getDataGridView()
        {
            return dataGridView;
        }

        /// <summary>
        /// Compares the hidden ID column's text with theID row by row. Setting CurrentCell on the
        /// first visible data column also selects the whole row, since the grid uses full-row
        /// selection.
        /// </summary>
        private bool selectRowByID(String theID)
        {
            for (int i = 0; i < dataGridView.Rows.Count; i++)
            {
                if (dataGridView.Rows[i].Cells[(int)COLUMNINDEX.ID_HIDDEN].Value.ToString() == theID)
                {
                    dataGridView.CurrentCell = dataGridView.Rows[i].Cells[(int)COLUMNINDEX.FIRST];
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns false when no connection is set or the query fails, and sets exceptionText only
        /// in the second case. An explicit selectID is tried first. Otherwise, with keepSelection,
        /// the earlier selection is restored after the reload.
        /// </summary>
        public bool fillUsingFilter(AuditTrailFilter theFilter, bool keepSelection, String selectID, bool showExceptions, ref string exceptionText)
        {
            if (auditTrailTableAdapter.Connection.ConnectionString == "")
            {
                return false;
            }

            String theSelectID = "";

            bool isEnd = false;
            bool isStart = false;

            // Update the Date of Last Update
            readDatabaseMark(false, ref m_lastMark, ref m_lastDate);

            // Scan for selection
            if ((keepSelection) && (dataGridView.CurrentRow != null))
            {
                // The position is judged by the date column's sort glyph. If the newest row was
                // selected (last row when sorted ascending, first row when sorted descending), the
                // selection follows the edge after the reload, so new rows are picked up. In any
                // other case the row's ID is kept.
                if ((eventDateDataGridViewTextBoxColumn.HeaderCell.SortGlyphDirection == SortOrder.Ascending) &&
                    (dataGridView.CurrentRow.Index == (dataGridView.Rows.Count - 1)))
                {
                    isEnd = true;
                }
                else if ((eventDateDataGridViewTextBoxColumn.HeaderCell.SortGlyphDirection == SortOrder.Descending) &&
                    (dataGridView.CurrentRow.Index == 0))
                {
                    isStart = true;
                }
                else
                {
                    theSelectID = dataGridView.CurrentRow.Cells[(int)COLUMNINDEX.ID_HIDDEN].Value.ToString();
                }
            }

            // Ready to show
            try
            {
                // The period bounds are passed in UTC.
                DateTime dateStart = theFilter.m_auditPeriod.periodStartUTC;
                DateTime dateEnd = theFilter.m_auditPeriod.periodEndUTC;
                AuditTrailDefns.AUDITTRAILTYPE theType = theFilter.m_auditType;
                // Each text filter is trimmed and turned into a LIKE pattern; an empty field
                // becomes "%" and so does not narrow the results.
                String areaName = convertWildcardsToSQL(theFilter.m_areaName.Trim());
                String objectID = convertWildcardsToSQL(theFilter.m_objectID.Trim());
                String stationName = convertWildcardsToSQL(theFilter.m_stationName.Trim());
                String userName = convertWildcardsToSQL(theFilter.m_userName.Trim());
                String approvedBy = convertWildcardsToSQL(theFilter.m_approvedBy.Trim());

                m_activeFilter = new AuditTrailFilter(theFilter);

                // The table's rows are replaced and the bound grid reloads with them, which is why
                // the selection was captured beforehand.
                auditTrailTableAdapter.FillByFilter(auditDataSet.AuditTrail, dateStart, dateEnd, (int)theType, areaName, objectID, stationName, userName, approvedBy);

            }
            catch (Exception ex)
            {
                if (showExceptions)
                {
                    MessageBox.Show(Properties.Resources.IDS_SQL_QUERY_ERROR + "\r\n\r\n" + ex.Message.ToString());
                }
                exceptionText = Properties.Resources.IDS_SQL_QUERY_ERROR + "\r\n\r\n" + ex.Message.ToString();
                return false;
            }

            // When the requested row is found, keepSelection is cleared so that the restore below
            // does not move the selection off it.
            if (selectID != "")
            {
                if (selectRowByID(selectID))
                {
                    keepSelection = false;
                }

            }

            if (keepSelection)
            {
                if (isStart)
                {
                    if (dataGridView.Rows.Count > 0)
                    {
                        dataGridView.CurrentCell = dataGridView.Rows[0].Cells[(int)COLUMNINDEX.FIRST];
                    }
                }
                else if (isEnd)
                {
                    if (dataGridView.Rows.Count > 0)
                    {
                        dataGridView.CurrentCell = dataGridView.Rows[dataGridView.Rows.Count - 1].Cells[(int)COLUMNINDEX.FIRST];
                    }
                }
                else if (theSelectID != "")
                {
                    // Restore the current selection
                    selectRowByID(theSelectID);
                }
            }
            return true;
        }


        /// <summary>
        /// Any sortDir other than Ascending, None included, sorts descending. The glyph is set
        /// after sorting because fillUsingFilter reads the date column's glyph to work out where
        /// the selection was.
        /// </summary>
        public void sortByColumn (COLUMNINDEX sortColumn, SortOrder sortDir)
        {
            System.ComponentModel.ListSortDirection theDirection;

            if (sortDir == SortOrder.Ascending)
            {
                theDirection = System.ComponentModel.ListSortDirection.Ascending;
            }
            else
            {
                theDirection = System.ComponentModel.ListSortDirection.Descending;
            }

            dataGridView.Sort(dataGridView.Columns[(int)sortColumn], theDirection);
            dataGridView.Columns[(int)sortColumn].HeaderCell.SortGlyphDirection = sortDir;
        }

        /// <summary>
        /// FIRST and DATE are both 1, so this sorts by event date.
        /// </summary>
        public void sortByDate (SortOrder sortDir)
        {
            sortByColumn(COLUMNINDEX.FIRST, sortDir);
        }

        /// <summary>
        /// Starts at FIRST, so the hidden ID column at 0 is never chosen. If no column from FIRST
        /// to LAST is visible, nothing is sorted.
        /// </summary>
        public void sortByFirstVisibleColumn(SortOrder sortDir)
        {
            for (COLUMNINDEX i = COLUMNINDEX.FIRST; i <= COLUMNINDEX.LAST; i++)
            {
                if (dataGridView.Columns[(int)i].Visible)
                {
                    sortByColumn(i, sortDir);
                    return;
                }
            }
        }

        /// <summary>
        /// Indexes follow the designer's AddRange order: 3 is the raw SubType column and 4 is the
        /// TypesExpr column. FIRST aliases DATE and LAST aliases APPROVEDBY. If the columns are
        /// reordered in the designer, these values must change with them.
        /// </summary>
        public enum COLUMNINDEX
        {
            ID_HIDDEN               = 0,
            FIRST                   = 1,
            DATE                    = 1,
            TYPE                    = 2,
            SUBTYPE_HIDDEN          = 3,
            SUBTYPE                 = 4,
            STATION                 = 5,
            USER                    = 6,
            AREA                    = 7,
            OBJECT                  = 8,
            ATOM                    = 9,
            DVALUE                  = 10,
            SVALUE                  = 11,
            NOTE                    = 12,
            COMMENTS                = 13,
            APPROVEDBY              = 14,
            LAST                    = 14,
        }

        /// <summary>
        /// Each value is converted to display text. DBNull and negative column indexes become empty
        /// text and skip the padding at the end.
        /// </summary>
        private void dataGridView_CellFormatting(System.Object sender, System.Windows.Forms.DataGridViewCellFormattingEventArgs e)
        {
            DataGridView theDataView = (DataGridView)sender;

            // Ignore when it is bound to an empty row
            if ((e.ColumnIndex < 0) || (e.Value == DBNull.Value))
            {
                e.Value = "";
                return;
            }

            switch (e.ColumnIndex)
            {
                case (int)COLUMNINDEX.FIRST:
                    {
                        try
                        {
                            // A cast failure, or a null active filter, lands in the catch and
                            // shows an empty cell. When showUTC is off, the stored time is
                            // converted to local time, then written with the current culture's
                            // general "G" pattern.
                            DateTime theDate = (DateTime)e.Value;
                            if (!m_activeFilter.m_auditPeriod.showUTC)
                            {
                                theDate = theDate.ToLocalTime();
                            }
                            e.Value = theDate.ToString("G");
                        }
                        catch
                        {
                            e.Value = "";
                        }
                    }
                    break;

                case (int)COLUMNINDEX.TYPE:
                    {
                        e.Value = AuditTrailDefns.GetTypeText((AuditTrailDefns.AUDITTRAILTYPE)e.Value);
                    }
                    break;

                case (int)COLUMNINDEX.SUBTYPE:
                    {
                        // The value holds the main type times 256 plus the subtype in its low
                        // byte. For example, 515 (0x0203) gives main type 2 and subtype 3.
                        AuditTrailDefns.AUDITTRAILTYPE mainType = (AuditTrailDefns.AUDITTRAILTYPE)(((int)e.Value) / 256);
                        int subType = (int)e.Value & 0xFF;
                        e.Value = AuditTrailDefns.GetSubTypeText(mainType, subType);
                    }
                    break;

                case (int)COLUMNINDEX.COMMENTS:
                    {
                        String comments = (String)e.Value;
                        // Only the first line is shown, followed by "..."; the tooltip handler
                        // supplies the full text.
                        if (comments.IndexOf("\r\n") >= 0)
                        {
                            String[] subLines = comments.Split(new string[] { "\r\n" }, StringSplitOptions.None);
                            if (subLines.Length > 0)
                            {
                                e.Value = (subLines[0] + "...");
                            }
                        }
                    }
                    break;

                case (int)COLUMNINDEX.APPROVEDBY:
                    break;
            }

            // Every other value gets one space on each side as visual padding. Comments are left
            // unpadded.
            if ((e.Value != null) && (e.ColumnIndex != (int)COLUMNINDEX.COMMENTS))
            {
                e.Value = " " + e.Value.ToString() + " ";
            }
        }

        /// <summary>
        /// Sets tooltip text only for comment cells in data rows (RowIndex of 0 or more) whose text
        /// spans several lines, so the comment cut short in the grid can be read in full.
        /// </summary>
        private void dataGridView_CellToolTipTextNeeded(object sender, DataGridViewCellToolTipTextNeededEventArgs e)
        {
            DataGridView theDataView = (DataGridView)sender;

            if (e.ColumnIndex == (int)COLUMNINDEX.COMMENTS)
            {
                if (e.RowIndex >= 0)
                {
                    String comments = theDataView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value as String;
                    if ((comments != null) && (comments.IndexOf("\r\n") >= 0))
                    {
                        e.ToolTipText = comments;
                    }
                }
            }
        }
  
    }
}
