/*
 * Holds the settings of one foreign data source (connection string, query, type codes, period and
 * a test time window) and moves them to and from a single 14-column worksheet row through Excel
 * interop. readFromSheet and writeToSheet use the same fixed column order, so a row written by one
 * reads back with the other. ODBCconStr turns the stored connection string into an ODBC one, and
 * two static helpers convert between a configuration index and an id such as "<SRC000000042>".
 */
namespace RMS
{
    using IGSS;
    using Microsoft.Office.Interop.Excel;
    using System;
    using System.Data.Odbc;
    using System.Windows.Forms;

    public class ForeignDataSource
    {
        private dbglog m_dbg;
        public string srcID;
        public string name;
        public string comment;
        public string conStr;
        public string query;
        public FOREIGNDATATYPE dataType;
        public bool isUTC;
        public bool noTimeStamp;
        public ETYPE fieldType;
        public DATASOURCE dataSource;
        public int period;
        public int maxDigState;
        public IGSSTIME testStartTime;
        public IGSSTIME testEndTime;
        /// <summary>
        /// Worksheet row this source was last read from or written to; it is set even when the read
        /// or write fails.
        /// </summary>
        public int loadedFromRow;

        /// <summary>
        /// The defaults describe an analog historical source with period 1. The test window ends at
        /// IGSSTIME.ltime() and starts at that value passed through addIGSSTimeHour(-2).
        /// </summary>
        public ForeignDataSource(dbglog dbg)
        {
            this.m_dbg = dbg;
            this.dataType = FOREIGNDATATYPE.HISTORICAL;
            this.dataSource = DATASOURCE.FOREIGN;
            this.fieldType = ETYPE.ANALOG;
            this.period = 1;
            this.maxDigState = 1;
            this.isUTC = true;
            this.testEndTime = IGSSTIME.ltime();
            this.testStartTime = this.testEndTime.addIGSSTimeHour(-2);
            this.isUTC = true;
        }

        /// <summary>
        /// Reverses idFromConfIndex by skipping the four characters "&lt;SRC" and parsing the next
        /// nine digits, so "&lt;SRC000000042&gt;" gives 42. An id that is too short or not numeric
        /// there throws.
        /// </summary>
        public static int confIndexFromID(string id)
        {
            return int.Parse(id.Substring(4, 9));
        }

        /// <summary>
        /// Copies the configuration fields from source; this instance keeps its own debug log and
        /// loadedFromRow.
        /// </summary>
        public void copy(ForeignDataSource source)
        {
            this.srcID = source.srcID;
            this.name = source.name;
            this.comment = source.comment;
            this.conStr = source.conStr;
            this.query = source.query;
            this.dataType = source.dataType;
            this.isUTC = source.isUTC;
            this.fieldType = source.fieldType;
            this.dataSource = source.dataSource;
            this.period = source.period;
            this.maxDigState = source.maxDigState;
            this.testStartTime = source.testStartTime;
            this.testEndTime = source.testEndTime;
        }

        /// <summary>
        /// Zero-pads the index to nine digits, so 42 becomes "&lt;SRC000000042&gt;".
        /// </summary>
        public static string idFromConfIndex(int index)
        {
            return string.Format("<{0}{1,9:d9}>", "SRC", index);
        }

        /// <summary>
        /// Case-insensitive test for the MSDASQL provider anywhere in the stored connection string.
        /// </summary>
        public bool isMSDASQL()
        {
            return (this.conStr.ToUpper().IndexOf("MSDASQL") > -1);
        }

        /// <summary>
        /// Lowercases the stored string, drops everything up to the first ';' and splits off any
        /// extended properties="..." section. Each key=value pair inside that section goes into the
        /// builder first. From the rest, data source becomes the DSN, and user id and password are
        /// added, replacing keys of the same name; other keys are dropped. Example
        /// "Provider=MSDASQL;Data Source=Hist;Extended Properties=\"UID=x\"" yields uid=x and
        /// dsn=hist.
        /// </summary>
        public string ODBCconStr()
        {
            char[] separator = new char[] { ';' };
            string source = this.conStr.ToLower();
            string str2 = source.Substring(source.IndexOf(';') + 1);
            string str3 = "extended properties=\"";
            int index = str2.IndexOf(str3);
            string str4 = (index >= 0) ? str2.Substring(0, index) : str2;
            string str5 = (index >= 0) ? str2.Substring(index + str3.Length).TrimEnd(new char[] { '"' }) : "";
            OdbcConnectionStringBuilder bob = new OdbcConnectionStringBuilder();
            if (str5.Length > 0)
            {
                char[] chArray2 = new char[] { '=' };
                foreach (string str6 in str5.Split(separator))
                {
                    string[] strArray2 = str6.Split(chArray2);
                    bob.Add(strArray2[0], strArray2[1]);
                }
            }
            char[] chArray3 = new char[] { '=' };
            foreach (string str7 in str4.Split(separator))
            {
                string[] strArray3 = str7.Split(chArray3);
                if (strArray3[0] == "data source")
                {
                    bob.Dsn = strArray3[1];
                }
                else if (strArray3[0] == "password")
                {
                    if (bob.ContainsKey(strArray3[0]))
                    {
                        bob.Remove(strArray3[0]);
                    }
                    bob.Add(strArray3[0], strArray3[1]);
                }
                else if (strArray3[0] == "user id")
                {
                    if (bob.ContainsKey(strArray3[0]))
                    {
                        bob.Remove(strArray3[0]);
                    }
                    bob.Add(strArray3[0], strArray3[1]);
                }
            }
            return bob.ConnectionString;
        }

        /// <summary>
        /// Reads 14 cells from column c of row r in one range call. An empty first cell returns
        /// false with no message. An empty or non-numeric cell in a numeric column throws; that
        /// error is logged and shown, and the method also returns false.
        /// </summary>
        public bool readFromSheet(Worksheet sheet, int r, int c)
        {
            bool flag = false;
            this.loadedFromRow = r;
            try
            {
                Microsoft.Office.Interop.Excel.Range range = sheet.get_Range(sheet.Cells[r, c], sheet.Cells[r, c + 13]);
                object[,] objArray = (object[,])range.Value2;
                // Value2 gives a 1-based array, so c is reused as the index within it, and the
                // error message reports this index rather than the sheet column.
                c = 1;
                this.srcID = (string)objArray[1, c++];
                if ((this.srcID != null) && (this.srcID.Length > 0))
                {
                    this.name = (string)objArray[1, c++];
                    this.comment = (string)objArray[1, c++];
                    this.conStr = (string)objArray[1, c++];
                    this.query = (string)objArray[1, c++];
                    // Excel returns numeric cells as double, so enums and integers are unboxed as
                    // double and then truncated to int; a flag is true for any nonzero value.
                    this.dataType = (FOREIGNDATATYPE)((int)((double)objArray[1, c++]));
                    this.isUTC = (int)((double)objArray[1, c++]) != 0;
                    this.fieldType = (ETYPE)((int)((double)objArray[1, c++]));
                    this.dataSource = (DATASOURCE)((int)((double)objArray[1, c++]));
                    this.period = (int)((double)objArray[1, c++]);
                    this.maxDigState = (int)((double)objArray[1, c++]);
                    // Dates are stored as OLE Automation date numbers and are converted through
                    // DateTime before the explicit cast to IGSSTIME.
                    this.testStartTime = (IGSSTIME)DateTime.FromOADate((double)objArray[1, c++]);
                    this.testEndTime = (IGSSTIME)DateTime.FromOADate((double)objArray[1, c++]);
                    this.noTimeStamp = (int)((double)objArray[1, c++]) != 0;
                    flag = true;
                }
            }
            catch (Exception exception)
            {
                this.m_dbg.logException(0, exception, "ForeignDataSource.readFromSheet", new object[0]);
                MessageBox.Show(string.Format(RMS.Properties.Resources.IDS_ERR_READCELL, r, c, sheet.Name), RMS.Properties.Resources.IDS_CAPTION_RMS, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            return flag;
        }

        /// <summary>
        /// Writes the fields as one 1x14 block in the column order that readFromSheet expects:
        /// enums as integers and bools as 1 or 0. On failure it logs the row and the number of
        /// values filled so far, shows no message and returns false.
        /// </summary>
        public bool writeToSheet(Worksheet sheet, int r, int c)
        {
            bool flag = false;
            int dataIndex = 0;
            try
            {
                object[,] objArray = new object[1, 14];
                Microsoft.Office.Interop.Excel.Range range;
                this.loadedFromRow = r;
                objArray[0, dataIndex++] = this.srcID;
                objArray[0, dataIndex++] = this.name;
                objArray[0, dataIndex++] = this.comment;
                objArray[0, dataIndex++] = this.conStr;
                objArray[0, dataIndex++] = this.query;
                objArray[0, dataIndex++] = (int)this.dataType;
                objArray[0, dataIndex++] = this.isUTC ? 1 : 0;
                objArray[0, dataIndex++] = (int)this.fieldType;
                objArray[0, dataIndex++] = (int)this.dataSource;
                objArray[0, dataIndex++] = this.period;
                objArray[0, dataIndex++] = this.maxDigState;
                objArray[0, dataIndex++] = (DateTime)this.testStartTime;
                objArray[0, dataIndex++] = (DateTime)this.testEndTime;
                objArray[0, dataIndex++] = this.noTimeStamp ? 1 : 0;
                // dataIndex is 14 here, so the range spans c to c+13, matching the array width.
                range = sheet.get_Range(sheet.Cells[r, c], sheet.Cells[r, c + dataIndex - 1]);
                range.Value2 = objArray;
                flag = true;
            }
            catch (Exception exception)
            {
                // Only the log records a failed write, so callers must check the return value.
                this.m_dbg.logException(0, exception, "foreignDataSource.writeToSheet row {0} col {1}", new object[] { r, dataIndex });
            }
            return flag;
        }
    }
}
