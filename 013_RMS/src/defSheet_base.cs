/*
 * Keeps data in a named Excel worksheet with a small header: the maximum row count in row 1 and a
 * running ID in row 2, both in column 2. Data rows start at row 6 and hold their ID in column 1.
 * The constructor binds to an existing sheet of that name or creates one when asked.
 * findFirstFreeRow and getID let callers place new rows and give them unique IDs, and checkobject
 * reconciles a row's object and area names with the current configuration.
 */
using System;
using System.Collections.Generic;
using IGSS;
using Excel = Microsoft.Office.Interop.Excel;


namespace RMS {
    public class defSheet_base {
        protected const int ROW_MAXROWS = 1;
        protected const int ROW_NEXTID = 2;
        protected const int ROW_HEADER = 4;
        protected const int ROW_DATA = 6;
        protected const int ROW_TEST = 1;

        protected const int COL_HEADTXT = 1;
        protected const int COL_HEADVAL = 2;
        protected const int COL_ID = 1;
        protected const int COL_TEST = 10;

        protected string m_sheetName;
        protected Excel.Application m_xlApp;
        protected Excel.Worksheet m_sheet;
        protected dbglog m_dbg;
        protected RMSconfig m_conf;
        protected List<string> m_errlist;
        protected Excel.Workbook m_book;
        protected bool m_autoInsertMode;
        protected optCB opt;
        string m_IDprefix;
        int m_maxDataRows;

        /// <summary>
        /// When no sheet with this name exists and bCreate is false, m_sheet stays null. protect
        /// and prepareSheet check for that, but the row and ID members do not.
        /// </summary>
        public defSheet_base(string sheetName, Excel.Application app, RMSconfig conf, dbglog dbg, bool bCreate, string IDprefix) {
            m_sheetName = sheetName;
            m_xlApp = app;
            m_IDprefix = IDprefix;
            m_dbg = dbg;
            m_conf = conf;
            m_book = m_xlApp.ActiveWorkbook;
            m_autoInsertMode = false;
            if (!findExisting()) {
                if (bCreate) {
                    createWorkSheet();
                }
            }
        }
        /// <summary>
        /// Switching on copies the sheet's row count into m_maxDataRows, and switching off writes
        /// it back, so rows added in between are counted. Setting the current value again does
        /// nothing.
        /// </summary>
        public bool autoInsertMode {
            get {
                return m_autoInsertMode;
            }
            set {
                if (value && !m_autoInsertMode) {
                    m_maxDataRows = maxDataRows;
                    m_autoInsertMode = true;
                } else if (!value && m_autoInsertMode) {
                    m_autoInsertMode = false;
                    maxDataRows = m_maxDataRows;
                }
            }
        }
        public void protect() {
            if (m_sheet != null) {
                m_sheet.Protect("igss", false, true, true, true, false, false, false, false, false, false, false, false, false, false, false);
            }
        }
        /// <summary>
        /// Unprotects and hides the sheet, and on each call flips the test cell between
        /// "TestValue1" and empty.
        /// </summary>
        protected void prepareSheet() {
            if (m_sheet != null) {
                m_sheet.Unprotect("igss");
                Excel.Worksheet sht = m_book.Worksheets[m_sheetName];
                sht.Visible = Excel.XlSheetVisibility.xlSheetHidden;
                string testVal = m_sheet.Cells[ROW_TEST, COL_TEST].Value2;
                if (testVal == null || testVal.Length == 0) {
                    m_sheet.Cells[ROW_TEST, COL_TEST].Value2 = "TestValue1";
                } else {
                    m_sheet.Cells[ROW_TEST, COL_TEST].Value2 = "";
                }
            }
        }
        /// <summary>
        /// Returns true when the caller should rewrite the row, and foreign SQL objects always
        /// return true. An unknown or zero OAN is looked up by object and area name, and oan is
        /// replaced on a match. Without a match the row is added to m_errlist, which must be
        /// assigned first. A known OAN whose names differ gets the current names.
        /// </summary>
        protected bool checkobject(string id, ref RMSOBJOAN oan, ref string objName, ref string areaName) {
            Config cnf = m_conf[oan];
            Element elm = (oan.oan != IGSSOBJOAN.ZERO_OAN) ? cnf.Felms[oan.oan] : null;
            bool bStatChanged = false;
            if (oan.serverType == RMSSERVERTYPE.SQL_FOREIGN) {
                bStatChanged = true;
            } else if (elm == null) {
                foreach (Element el in cnf.Felms) {
                    if (el.name == objName && cnf.Felms[el.aix].name == areaName) {
                        oan = new RMSOBJOAN(oan.serverType, oan.serverID, el.oan);
                        bStatChanged = true;
                        break;
                    }
                }
                if (!bStatChanged) {
                    m_errlist.Add(String.Format("{0}:   {1}@{2}", id, objName, areaName));
                }
            } else if (elm.name != objName || cnf.Felms[elm.aix].name != areaName) {
                objName = elm.name;
                areaName = cnf.Felms[elm.aix].name;
                bStatChanged = true;
            }
            return bStatChanged;
        }
        protected bool findExisting() {
            bool bFound = false;
            int numWs = m_xlApp.Worksheets.Count;
            for (int i = 1; i <= numWs; i++) {
                Excel.Worksheet cs = (Excel.Worksheet)m_xlApp.Worksheets[i];
                if (cs.Name == m_sheetName) {
                    bFound = true;
                    m_sheet = cs;
                    break;
                }
            }
            return bFound;
        }
        /// <summary>
        /// Inserts the sheet before the last one, selects the first sheet again, and starts the
        /// header with zero rows and running ID 1.
        /// </summary>
        protected virtual void createWorkSheet() {
            Excel.Worksheet newS;
            Excel.Worksheet lastS = (Excel.Worksheet)m_xlApp.Worksheets[m_xlApp.Worksheets.Count];
            m_xlApp.Worksheets.Add(Before: lastS);
            newS = (Excel.Worksheet)m_xlApp.ActiveSheet;
            newS.Name = m_sheetName;
            ((Excel.Worksheet)m_xlApp.Worksheets[1]).Select();
            m_sheet = newS;
            m_sheet.Cells[ROW_MAXROWS, 1].Value2 = "Max Rows";
            m_sheet.Cells[ROW_MAXROWS, 2].Value2 = 0;
            m_sheet.Cells[ROW_NEXTID, 1].Value2 = "Running ID";
            m_sheet.Cells[ROW_NEXTID, 2].Value2 = 1;
        }
        protected int maxDataRows {
            get {
                if (m_autoInsertMode) {
                    return m_maxDataRows;
                } else {
                    var q = m_sheet.Cells[ROW_MAXROWS, 2].Value2;
                    return (int)q;
                }
            } set {
                if (m_autoInsertMode) {
                    m_maxDataRows = value;
                } else {
                    m_sheet.Cells[ROW_MAXROWS, 2].Value2 = value;
                }
            }
        }
        protected int nextID {
            get {
                return (int)m_sheet.Cells[ROW_NEXTID, 2].Value2;
            }
            set {
                m_sheet.Cells[ROW_NEXTID, 2].Value2 = value;
            }
        }
        /// <summary>
        /// Returns the first row with a blank ID among the counted rows. In auto insert mode, or
        /// when all counted rows are used, the count grows by one and the next row is returned. For
        /// example, with 3 rows all used (rows 6 to 8), the count becomes 4 and row 9 is returned.
        /// </summary>
        protected int findFirstFreeRow() {
            if (!autoInsertMode) {
                for (int i = ROW_DATA; i < ROW_DATA + maxDataRows; i++) {
                    string idStr = m_sheet.Cells[i, COL_ID].Text;
                    if (idStr.Trim() == "") {
                        // found free row
                        return i;
                    }
                }
            }
            // no free row - use next row after existing data
            maxDataRows++;
            return ROW_DATA + maxDataRows - 1;
        }
        /// <summary>
        /// Formats the current running ID as nine zero-padded digits after the prefix, inside angle
        /// brackets, and stores the incremented ID back in the sheet. For example, ID 42 gives
        /// "&lt;" + prefix + "000000042&gt;".
        /// </summary>
        protected string getID() {
            return String.Format("<{0}{1,9:d9}>", m_IDprefix, nextID++);
        }
    }
}
