using System;
using System.ComponentModel;
using System.Windows.Forms;

using IGSS;
using AuditTrailLib.Properties;


namespace AuditTrailLib
{
    /// <summary>
    /// A user control that displays audit entries, with the means to filter, sort, and add comments
    /// </summary>
    public partial class AuditDataGrid : UserControl
    {
        /// <summary>
        /// Gives the index of each column that is displayed, and any conditions on their visibility
        /// </summary>
        public enum COLUMNINDEX { ID_HIDDEN, FIRST, DATE=FIRST, TYPE, SUBTYPE_HIDDEN, SUBTYPE, STATION, USER, AREA, OBJECT, ATOM, DVALUE, SVALUE, NOTE, COMMENTS, APPROVEDBY, LAST=APPROVEDBY};
        #region Members

        // The Mark and the Date of the last field in the database. Used to see if the database has changed.
        private Guid                    m_lastMark;
        /// <summary>
        /// Set only by fillUsingFilter. A failed read leaves the previous values in place.
        /// </summary>
        private DateTime                m_lastDate;

        // The filter that was last set
        private AuditTrailFilter        m_activeFilter;

        #endregion
        #region Constructor

        /// <summary>
        /// Default constructor
        /// </summary>
        public AuditDataGrid()
        {
            // Prepare the control.
            InitializeComponent();
        }

        #endregion
        #region Methods

        /// <summary>
        /// Connect to the database to read and write audit entries
        /// </summary>
        /// <param name="connectString">The string of information used to create the connection</param>
        /// <returns>true if the connection was modified, false otherwise</returns>
        public bool connectToDB(string connectString)
        {
            string   server="";
            string   database="";
            string   integratedSecurity="";
            string   userID="";
            string   password="";

            // Get the individual fields we need
            string[] mainParts = connectString.Split(';');
            foreach (string mainPart in mainParts)
            {
                string[] subParts = mainPart.Split('=');
                if (subParts.Length >= 2)
                {
                    if (String.Compare(subParts[0], "Data Source", true) == 0)
                    {
                        server = subParts[1];
                    }
                    if (String.Compare(subParts[0], "Initial Catalog", true) == 0)
                    {
                        database = subParts[1];
                    }
                    if (String.Compare(subParts[0], "Integrated Security", true) == 0)
                    {
                        integratedSecurity = subParts[1];
                    }
                    if (String.Compare(subParts[0], "User ID", true) == 0)
                    {
                        userID = subParts[1];
                    }
                    if (String.Compare(subParts[0], "Password", true) == 0)
                    {
                        password = subParts[1];
                    }
                }
            }

            // Create the connection strings if the fields needed are there
            if ((server != "") && (database != ""))
            {
                connectString = "Data Source=" + server + ";" + "Initial Catalog=" + database + ";";
                // The values SSPI and true, in any case, select Windows authentication. Any other value,
                // including an empty one, builds a User ID and Password login from the parsed
                // fields.
                if ((String.Compare(integratedSecurity, "SSPI", true) == 0) || (String.Compare(integratedSecurity, "true", true) == 0))
                {
                    connectString += "Integrated Security=True;";
                }
                else
                {
                    connectString += "Integrated Security=False;Persist Security Info=True;" + "User ID=" + userID + ";Password=" + password + ";";
                }
            }
            else
            {
                // An empty connection string disables every other database method; each one
                // returns false without trying. Keys other than the five parsed here are dropped.
                connectString = "";
            }

            // Use the connection strings
            auditTrailTableAdapter.Connection.ConnectionString = connectString;
            // Both adapters must share the same string. The methods check the connection string on
            // different adapters to decide whether to run.
            auditInformationTableAdapter.Connection.ConnectionString = connectString;

            // This returns true even when the connection string was cleared.
            return true;
        }

        /// <summary>
        /// Read the database mark information.
        /// </summary>
        /// <param name="showExceptions">If true, then display a message dialog if an exception is thrown</param>
        /// <param name="theMark">The returned Mark from the database</param>
        /// <param name="theDate">The returned Date from the database</param>
        /// <returns>If successful, true. False otherwise, such as with an SQL exception</returns>
        public bool readDatabaseMark(bool showExceptions, ref Guid theMark, ref DateTime theDate)
        {
            // First ensure that the control is in a state that permits an attempt
            if (auditInformationTableAdapter.Connection.ConnectionString == "")
            {
                return false;
            }

            // Query the database, and handle any exceptions
            AuditDataSet.AuditInformationRow row=null;

            try
            {
                auditInformationTableAdapter.Fill(auditDataSet.AuditInformation);
                // Only the first row is used. If the table is empty, Rows[0] throws, and the catch
                // returns false. The caller's ref values are only changed on success.
                row = (AuditDataSet.AuditInformationRow)auditDataSet.AuditInformation.Rows[0];
                theMark = row.Mark;
                theDate = row.LastDate;
            }
            catch (Exception ex)
            {
                if (showExceptions)
                {
                    MessageBox.Show(Resources.IDS_SQL_QUERY_ERROR + "\r\n\r\n" + ex.Message.ToString());
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Write the database mark information.
        /// </summary>
        /// <param name="showExceptions">If true, then display a message dialog if an exception is thrown</param>
        /// <param name="theMark">The Mark to write to the database</param>
        /// <param name="theDate">The Date to write to the database</param>
        /// <returns>If successful, true. False otherwise, such as with an SQL exception</returns>
        public bool writeDatabaseMark(bool showExceptions, Guid theMark, DateTime theDate)
        {
            // First ensure that the control is in a state that permits an attempt
            if (auditInformationTableAdapter.Connection.ConnectionString == "")
            {
                return false;
            }

            // Query the database, and handle any exceptions
            AuditDataSet.AuditInformationRow row=null;

            try
            {
                auditInformationTableAdapter.Fill(auditDataSet.AuditInformation);
                // The row is filled first so that it is an existing row. Update then writes the
                // new values over it instead of inserting a new one.
                row = (AuditDataSet.AuditInformationRow)auditDataSet.AuditInformation.Rows[0];
                row.Mark = theMark;
                row.LastDate = theDate;
                auditInformationTableAdapter.Update(row);
            }
            catch (Exception ex)
            {
                if (showExceptions)
                {
                    MessageBox.Show(Resources.IDS_SQL_QUERY_ERROR + "\r\n\r\n" + ex.Message.ToString());
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Checks to see if database's mark is the same as the one this object last set.
        /// </summary>
        /// <returns>If changed, then true. False if unchanged, or if the database could not be read</returns>
        public bool hasDatabaseChanged()
        {
            // fillUsingFilter stores the mark before it fills the grid. If a write lands between
            // those two steps, the check here sees a different mark and triggers one more refresh,
            // so the change is never missed.
            Guid        newMark;
            DateTime    newDate;
            newMark = new Guid();
            newDate = new DateTime();
            if (!readDatabaseMark(false, ref newMark, ref newDate))
            {
                // A failed read reports no change, so an unreachable database does not cause
                // repeated refreshes. The mark and the date must both match to count as unchanged.
                return false;
            }
            if (newMark != m_lastMark || newDate != m_lastDate)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Add a user note to the audit table, not related to an event or requiring test points.
        /// </summary>
        /// <param name="showExceptions">True if exceptions should be displayed</param>
        /// <param name="stationName">The name of the station creating the note</param>
        /// <param name="userName">The user creating the note</param>
        /// <param name="theNote">The very brief description of the note, for list views</param>
        /// <param name="theComments">The full comments</param>
        /// <param name="newID">Receives the ID value added to the database, if successful</param>
        /// <returns>true if successful, false otherwise (such as SQL error)</returns>
        public bool addUserNote(bool showExceptions, string stationName, string userName, string theNote, string theComments, ref Guid newID)
        {
            // First ensure that the control is in a state that permits an attempt
            if (auditTrailTableAdapter.Connection.ConnectionString == "")
            {
                return false;
            }

            // Create a new record
            AuditDataSet.AuditTrailRow  newRow = (AuditDataSet.AuditTrailRow)auditDataSet.AuditTrail.NewRow();
            newRow.ID = Guid.NewGuid();
            // Event dates are stored as UTC. The filter bounds are UTC, and the date column
            // converts to local time only for display.
            newRow.EventDate = DateTime.UtcNow;
            newRow.EventType = 4;
            newRow.SubType = 5;
            newRow.StationName = stationName;
            newRow.UserName = userName;
            newRow.Note = theNote;
            newRow.Comments = theComments;

            // Write the mark first, so that the data grid is not changed if a write to the audit info fails
            try
            {
                // Write the mark
                if (!writeDatabaseMark(showExceptions, Guid.NewGuid(), DateTime.UtcNow))
                {
                    return false;
                }

                // Write the entry
                auditDataSet.AuditTrail.Rows.Add(newRow);
                // The mark was already changed before this write. If this step throws, other
                // viewers still see a new mark and refresh. newID is only set once both writes
                // succeed.
                auditTrailTableAdapter.Update(auditDataSet.AuditTrail);
            }
            catch (Exception ex)
            {
                if (showExceptions)
                {
                    MessageBox.Show(Resources.IDS_SQL_QUERY_ERROR + "\r\n\r\n" + ex.Message.ToString());
                }
                return false;
            }

            // Return the ID of the new record
            newID = newRow.ID;
            return true;
        }

        /// <summary>
        /// Query the user for a note to be added to the audit trail.
        /// </summary>
        /// <param name="helpFile">The help file to display with the dialog</param>
        /// <param name="stationName">The name of the station this application instance is on</param>
        /// <param name="userName">The user adding the note</param>
        /// <param name="theNote">The very brief description of the note, for list views</param>
        /// <returns>True if a note was added, false otherwise</returns>
        public bool queryAndAddUserNote(string helpFile, string stationName, string userName, string theNote)
        {
            // Display the image dialog to ask for comments if any
            Guid newID = Guid.Empty;
            bool status = false;
            AuditNoteDlg dlg = new AuditNoteDlg();
            dlg.m_helpFile = helpFile;
            dlg.m_noteText = "";
            if (DialogResult.OK == dlg.ShowDialog())
            {
                // Add the note
                status = addUserNote(true, stationName, userName, theNote, dlg.m_noteText, ref newID);
                if (status)
                {
                    // Reset the time period
                    m_activeFilter.m_auditPeriod.calculatePeriod();

                    // Fill the datagrid, showing the new note in the selection
                    status = fillUsingFilter(m_activeFilter, true, newID.ToString(), true);
                }
            }
            // This requires an earlier fillUsingFilter call, because m_activeFilter is only set
            // there.
            return status;
        }

        /// <summary>
        /// Convert an Access string to SQL string.
        /// Wildcards in Access are ? * #; for SQL, they are _ % [#]
        /// </summary>
        /// <param name="strAccess">The string to convert</param>
        /// <returns>The SQL string</returns>
        private string convertWildcardsToSQL(string strAccess)
        {
            string strSQL = "";

            char c;
            foreach (char ch in strAccess)
            {
                // Get each character
                c = ch;

                // Convert wildcards. Note that # does not consider digits to be the same as # in SQL does.
                switch (c)
                {
                    case '%':
                    case '_':
                    case '[':
                        // The characters %, _ and [ are wildcards to LIKE. Wrapping them in
                        // brackets makes them match literally. For example, "A*_1?" becomes
                        // "A%[_]1_", and # passes through unchanged.
                        strSQL += "[" + System.Convert.ToString(c) + "]";
                        break;
                    case '*':
                        strSQL += "%";
                        break;
                    case '?':
                        strSQL += "_";
                        break;
                    default:
                        strSQL += System.Convert.ToString(c);
                        break;
                }
            }

            if (strSQL == "")
            {
                // An empty or all-blank filter field becomes "%", which matches every value, so
                // that field places no restriction on the query.
                strSQL = "%";
            }

            return strSQL;
        }

        /// <summary>
        /// Select the row whose ID is as given, if any.
        /// </summary>
        /// <param name="theID">The ID to look for</param>
        /// <returns>true if found, false otherwise</returns>
        private bool selectRowByID(string theID)
        {
            for (int n = 0; n < dataGridView.Rows.Count; n++)
            {
                // Cell 0 holds the ID. Its value is compared in Guid string form, which matches
                // newID.ToString() from queryAndAddUserNote.
                if (dataGridView.Rows[n].Cells[0].Value.ToString() == theID)
                {
                    // Select this row
                    dataGridView.CurrentCell = dataGridView.Rows[n].Cells[1];
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Use the given filter to fill the datagrid, maintaining the current selected row if possible.
        /// </summary>
        /// <param name="theFilter">The filter to use</param>
        /// <param name="keepSelection">If true, then remember the currently selected row, provided it exists in the new filter</param>
        /// <param name="selectID">ID of any record to select in the datagrid, after the select and keepSelection conditions (already) apply</param>
        /// <param name="showExceptions">If true, then display a message window for any exceptions (such as SQL errors)</param>
        /// <returns>True if successful, false otherwise</returns>
        public bool fillUsingFilter(AuditTrailFilter theFilter, bool keepSelection, string selectID, bool showExceptions)
        {
            // First ensure that the control is in a state that permits an attempt
            if (auditTrailTableAdapter.Connection.ConnectionString == "")
            {
                return false;
            }

            // Save the mark and date, as we read them at about the same time
            readDatabaseMark(false, ref m_lastMark, ref m_lastDate);

            // If the current selection needs to be kept, remember it
            string  prevSelectID = "";
            bool    prevIsTop = false;
            bool    prevIsBottom = false;
            if ((keepSelection) && (dataGridView.CurrentRow != null))
            {
                // If sorting is on the date, and we are at the first or last, then stay near the top or bottom
                if (eventDateDataGridViewTextBoxColumn.HeaderCell.SortGlyphDirection == SortOrder.Ascending && dataGridView.CurrentRow.Index == (dataGridView.Rows.Count-1))
                {
                    // With an ascending date sort, being on the last row means following the
                    // newest entry. After the fill the selection moves to the new last row, not
                    // back to the old ID.
                    prevIsBottom = true;
                }
                else if (eventDateDataGridViewTextBoxColumn.HeaderCell.SortGlyphDirection == SortOrder.Descending && dataGridView.CurrentRow.Index == 0)
                {
                    prevIsTop = true;
                }
                else
                {
                    // This point is reached only when the grid is not sorted by date, or the
                    // current row is not at the newest end. In that case the selection is restored
                    // by ID after the fill.
                    prevSelectID = dataGridView.CurrentRow.Cells[(int)COLUMNINDEX.ID_HIDDEN].Value.ToString();
                }
            }

            // Query the database, and handle any exceptions
            try
            {
                // Turn the filter into individual items
                DateTime                startDateUTC = theFilter.m_auditPeriod.periodStartUTC;
                DateTime                endDateUTC   = theFilter.m_auditPeriod.periodEndUTC;
                AuditTrailDefns.AUDITTRAILTYPE eventType = theFilter.m_auditType;
                string                  areaOrTagName = convertWildcardsToSQL(theFilter.m_areaName.Trim());
                string                  objectID     = convertWildcardsToSQL(theFilter.m_objectID.Trim());
                string                  stationName  = convertWildcardsToSQL(theFilter.m_stationName.Trim());
                string                  userName     = convertWildcardsToSQL(theFilter.m_userName.Trim());
                string                  approvedBy   = convertWildcardsToSQL(theFilter.m_approvedBy.Trim());

                // Create a copy of the active filter so we can keep track of the period used
                m_activeFilter = new AuditTrailFilter(theFilter);

                // Fill the database
                auditTrailTableAdapter.FillByFilter(auditDataSet.AuditTrail, 
                                                    startDateUTC, endDateUTC, (int)eventType, 
                                                    areaOrTagName, objectID, stationName, userName, approvedBy);
            }
            catch (Exception ex)
            {
                if (showExceptions)
                {
                    MessageBox.Show(Resources.IDS_SQL_QUERY_ERROR + "\r\n\r\n" + ex.Message.ToString());
                }
                return false;
            }

            // If we are looking for a specific row, find it but prevent further selection changes
            if (selectID != "" && selectRowByID(selectID))
            {
                // Once the requested row is found, the earlier selection is not restored over it.
                // If the row is not in the new results, the keepSelection rules still apply.
                keepSelection = false;
            }

            // If we are following either the top or bottom
            if (keepSelection)
            {
                if (prevIsTop)
                {
                    if (dataGridView.Rows.Count > 0)
                    {
                        // A descending date sort puts the newest entry first, so following the top
                        // keeps the newest row selected. An empty result leaves no selection.
                        dataGridView.CurrentCell = dataGridView.Rows[0].Cells[(int)COLUMNINDEX.DATE];
                    }
                }
                else if (prevIsBottom)
                {
                    if (dataGridView.Rows.Count > 0)
                    {
                        dataGridView.CurrentCell = dataGridView.Rows[dataGridView.Rows.Count - 1].Cells[(int)COLUMNINDEX.DATE];
                    }
                }
                else if (prevSelectID != "")
                {
                    selectRowByID(prevSelectID);
                }
            }

            return true;
        }

        /// <summary>
        /// Sorts the list identified by the SortColumn, least to greatest (Ascending) or
        /// greatest to least (Descending).
        /// </summary>
        /// <param name="sortColumn">The column to use as the sort key</param>
        /// <param name="sortDir">The direction to sort, Ascending or Descending</param>
        public void sortByColumn(COLUMNINDEX sortColumn, SortOrder sortDir)
        {
            ListSortDirection ListDir;
            // Any value other than Ascending, including None, sorts descending.
            if (sortDir == SortOrder.Ascending)
            {
                ListDir = ListSortDirection.Ascending;
            }
            else
            {
                ListDir = ListSortDirection.Descending;
            }

            // Sort the specified column. Do NOT use a bit-masked sort identification on this one.
            dataGridView.Sort(dataGridView.Columns[(int)sortColumn], ListDir);

            // Draw the sort glyph.
            dataGridView.Columns[(int)sortColumn].HeaderCell.SortGlyphDirection = sortDir;
        }

        /// <summary>
        /// Sort by the date. Used to hide knowledge of the location of a display element.
        /// </summary>
        /// <param name="sortDir">The direction to sort, Ascending or Descending</param>
        public void sortByDate(SortOrder sortDir)
        {
            sortByColumn(COLUMNINDEX.DATE, sortDir);
        }

        /// <summary>
        /// Sort by the first visible column. Used to hide knowledge of the internal columns when external
        /// sort buttons are created.
        /// </summary>
        /// <param name="sortDir">The direction to sort, Ascending or Descending</param>
        public void sortByFirstVisibleColumn(SortOrder sortDir)
        {
            // Find the first visible one
            for (COLUMNINDEX n = COLUMNINDEX.FIRST; n <= COLUMNINDEX.LAST; n++)
            {
                // The search starts at FIRST to skip the ID column. If no column is visible,
                // nothing is sorted.
                if (dataGridView.Columns[(int)n].Visible)
                {
                    // Sort by it
                    sortByColumn(n, sortDir);
                    return;
                }
            }
        }

        #endregion
        #region Form Event Handlers

        /// <summary>
        /// The cells do not properly display the enumerated and bit masked values, so they must be translated.
        /// </summary>
        /// <param name="sender">Not used</param>
        /// <param name="e">The cell that formatting has been requested on</param>
        private void dataGridView_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            DataGridView    theDataGrid = (DataGridView)sender;

            // It is possible to get negative column indexes, 
            // ignore those, or any null values as well, by just setting what we have (nothing).
            if (e.ColumnIndex < 0 || e.Value == DBNull.Value)
            {
                // The DBNull test comes before the casts below, which would throw on a null
                // database value. Returning here also skips the padding.
                e.Value = "";
                return;
            }

            // We handle all cases where we want to translate things
            switch ((COLUMNINDEX)e.ColumnIndex)
            {
                      // Date does not remain as UTC when it is displayed
                      case COLUMNINDEX.FIRST:

                          // Convert to displayed for the UI
                          try
                          {
                              DateTime theDateTime = (DateTime)(e.Value);
                              // m_activeFilter is null before the first fill. The cast or the
                              // property access then throws, and the catch shows an empty cell.
                              if (!m_activeFilter.m_auditPeriod.showUTC)
                              {
                                  theDateTime = theDateTime.ToLocalTime();
                              }
                              e.Value = theDateTime.ToString("G");
                          }
                          catch
                          {
                              e.Value = "";
                          }
                          break;

                      // These two are enumerations, so we have to translate
                      case COLUMNINDEX.TYPE:
                          e.Value = AuditTrailDefns.GetTypeText((AuditTrailDefns.AUDITTRAILTYPE)(e.Value));
                          break;
                      case COLUMNINDEX.SUBTYPE:
                          {
                              // The value packs a type and a sub-type as type * 256 + sub-type.
                              // For example, 515 gives type 2 (515 / 256) and sub-type 3 (515 &
                              // 255). This case is column 4, which is bound to TypesExpr; the raw
                              // SubType column is index 3.
                              AuditTrailDefns.AUDITTRAILTYPE theType = (AuditTrailDefns.AUDITTRAILTYPE)((int)e.Value / 256);
                              int                 theFullSubTypeValue = (int)e.Value & 255;
                              e.Value = AuditTrailDefns.GetSubTypeText(theType, theFullSubTypeValue);
                          }
                          break;

                // This one is multiple lines but needs to be pruned to just the first line only, 
                // as the full text goes into the tool tip at that point
                case COLUMNINDEX.COMMENTS:
                    {
                        string    theFullText = (string)(e.Value);
                        int       theEOL = theFullText.IndexOf("\r\n");
                        if (theEOL >= 0)
                        {
                            string[] firstLine = theFullText.Split(new string[] { "\r\n" }, StringSplitOptions.None);
                            if (firstLine.Length > 0)
                            {
                                // Only the first line is shown, with "..." appended to mark the
                                // truncation. The cell's stored value keeps the full text for the
                                // tooltip.
                                e.Value = firstLine[0] + "...";
                            }
                        }
                    }
                    break;

                // This one is displayed as it is
                case COLUMNINDEX.APPROVEDBY:
                    break;
            }

            // Pad the left, unless we are doing multi-lined text, which gets padded in the tooltip
            if (((e.Value != null) && (e.ColumnIndex != (int)COLUMNINDEX.COMMENTS)))
            {
                // The padding is applied to every formatted column except comments. That includes
                // the ID and any columns that were not translated above.
                e.Value = " " + e.Value.ToString() + " ";
            }
        }
        /// <summary>
        /// Some columns may have tooltips that need to be displayed to give complete info
        /// </summary>
        /// <param name="sender">Not used</param>
        /// <param name="e">The cell that formatting has been requested on</param>
        private void dataGridView_CellToolTipTextNeeded(object sender, DataGridViewCellToolTipTextNeededEventArgs e)
        {
            DataGridView    theDataGrid = (DataGridView)sender;

            // Tool tips for comments
            if ((e.ColumnIndex == (int)COLUMNINDEX.COMMENTS) && (e.RowIndex >= 0))
            {
                // Cell.Value is the stored value, not the formatted one, so the tooltip shows the
                // whole comment. Single-line comments are already shown in full and get no
                // tooltip.
                string content = theDataGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value as string;
                if (content != null && content.IndexOf("\r\n") >= 0)
                {
                    e.ToolTipText = content;
                }
            }
        }
        #endregion
    }
}
