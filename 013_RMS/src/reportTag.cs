/*
 * Holds the settings of one report tag and stores them in one Excel worksheet row of 40 cells, so
 * writeToSheet and readFromSheet must keep exactly the same column order. Both methods record the
 * row in loadedFromRow. getTagComment builds a multi-line description whose layout depends on
 * tagType, using resource strings, the report's event and expression lists and the alarm texts in
 * the RMS configuration. addReportTagToSQLquery passes the tag's data source and object or alarm
 * number to a DB_manager, and may reset atom to 0 first. TAGLAYOUT groups the per-tag layout
 * options that fill the last eleven cells of the row.
 */
using System;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;
using IGSS;


namespace RMS
{    
    /// <summary>
    /// Class containing a single report tag info
    /// </summary>
    public class reportTag
    {
        /// <summary>
        /// Logger that writeToSheet and readFromSheet use to record exceptions.
        /// </summary>
        private IGSS.dbglog m_dbg;
        /// <summary>
        /// Configuration indexed by alarm server ID; getTagComment reads the alarm text title from
        /// it for ALARMNO tags.
        /// </summary>
        private RMSconfig m_conf;
        

        //--------------
        // Report tag info (remember to update the copy method if adding new stuff here)
        public string     reportID;

        /// <summary>
        /// Chooses which branch getTagComment takes; it is stored as its integer value in the
        /// second cell of the tag row.
        /// </summary>
        public TAGTYPE    tagType;

        /// <summary>
        /// Server type, server ID and object number, starting from RMSOBJOAN.GetEmpty() so a new
        /// tag has a defined value. It is saved as three integer cells.
        /// </summary>
        public RMSOBJOAN  oan = RMSOBJOAN.GetEmpty();
        public string     objName;
        public string     areaName;
        /// <summary>
        /// For analog objects the comments show this index one-based, so atom 0 appears as "[1]".
        /// addReportTagToSQLquery may set it to 0.
        /// </summary>
        public IGSS_ATOMIX atom;
        public ETYPE      eType;

        /// <summary>
        /// Shown in the IGSSDATA comment in place of the atom text when the data source is not LOG.
        /// </summary>
        public DR         inputReduction;

        /// <summary>
        /// Key into the report events list. For IGSSDATA and EXPRESSION tags the event is shown
        /// only when this is non-empty, but the EVENTINFO tags look it up without that check.
        /// </summary>
        public string     eventID;
        public int        eventNumber;
        
        /// <summary>
        /// Also decides in addReportTagToSQLquery whether the alarm-number path or the object path
        /// is used.
        /// </summary>
        public DATASOURCE dataSource;
        public int        ivlVal;
        public IVLUNIT  ivlUnit;
        public REDUCTION1 reduction1;
        /// <summary>
        /// Raw stored form, where a leading '=' has been replaced by '¤'. writeToSheet,
        /// readFromSheet, the clone constructor and getTagComment all use this form, not the
        /// property.
        /// </summary>
        public string     _condition;
        /// <summary>
        /// Gives the condition with the substitution undone: setting "=5" stores "¤5", and reading
        /// returns "=5" again. The getter turns every '¤' back into '=', not only the first one,
        /// and null passes through unchanged.
        /// </summary>
        public string     condition
        {
            get
            {
                return (_condition != null ? _condition.Replace('¤', '=') : null);
            }

            set
            {
                // Only a value whose trimmed text begins with '=' is rewritten, so the text
                // writeToSheet puts into the cell does not start with '='. Any other value is
                // stored as given.
                _condition = value != null && value.Trim().StartsWith("=") ? ("¤" + value.Substring(1)) : value;
            }
        }
        
        public REDUCTION2 reduction2;
        
        /// <summary>
        /// Key into the report expressions list, used by getTagComment for EXPRESSION tags.
        /// </summary>
        public string     expressionID;

        public ALMREDUCTION1 almReduc1;
        public ALMREDUCTION2 almReduc2;
        public ALMREDGROUP   almGrouping;

        /// <summary>
        /// Alarm server ID and alarm number, starting from RMSALMNO.GetEmpty(). They are used for
        /// ALNO_ALARM queries and for ALARMNO comments.
        /// </summary>
        public RMSALMNO   almno = RMSALMNO.GetEmpty();
        
        public float      picW;
        public float      picH;

        /// <summary>
        /// Argument number shown in the comment of RUNTIME_CMDARG tags.
        /// </summary>
        public int        cmdArg;


        /// <summary>
        /// Struct holding the layout options, which take up the last eleven cells of the tag row.
        /// </summary>
        public TAGLAYOUT  layout;

        /// <summary>
        /// Shown in every comment that includes a range; a null value is printed as an empty
        /// string.
        /// </summary>
        public string     rangeName;

        // Temporary -------------------------
        public int loadedFromRow;

        public Excel.Range refFrom;
        // -----------------------------------


        /// <summary>
        /// Class constructor based on IGSS, RMS configurations
        /// </summary>
        /// <param name="dbg"></param>
        /// <param name="conf"></param>
        public reportTag(IGSS.dbglog dbg, RMSconfig conf)
        {
            m_dbg = dbg;
            m_conf = conf;
            // New tags default to an interval of 1 minute. The other fields keep their zero or
            // null defaults, apart from oan and almno, which get their empty values.
            ivlUnit = IVLUNIT.MIN;
            ivlVal = 1;
        }


        /// <summary>
        /// Clone constructor
        /// </summary>
        /// <param name="clone"></param>
        public reportTag(reportTag clone)
        {
            // Copies every field that is saved to the sheet. loadedFromRow and refFrom are not
            // copied, so the copy starts with 0 and null there.
            m_dbg = clone.m_dbg;
            m_conf = clone.m_conf;
            reportID = clone.reportID;
            tagType = clone.tagType;
            oan = clone.oan;
            objName = clone.objName;
            areaName = clone.areaName ;
            atom = clone.atom;
            eType = clone.eType;
            inputReduction = clone.inputReduction;
            eventID = clone.eventID;
            eventNumber = clone.eventNumber;
            dataSource = clone.dataSource;
            ivlVal = clone.ivlVal;
            ivlUnit = clone.ivlUnit;
            reduction1 = clone.reduction1;
            // Copies the raw stored condition, so the '¤' substitution is not applied a second
            // time.
            _condition = clone._condition;
            reduction2 = clone.reduction2;
            expressionID = clone.expressionID;
            almReduc1 = clone.almReduc1;
            almReduc2 = clone.almReduc2;
            almGrouping = clone.almGrouping;
            almno = clone.almno;
            picW = clone.picW;
            picH = clone.picH;
            cmdArg = clone.cmdArg;
            // Gives the copy its own layout through the TAGLAYOUT clone constructor, which
            // rebuilds the text part with the REPORTOBJTEXT constructor.
            layout = new TAGLAYOUT(clone.layout);
            rangeName = clone.rangeName;
        }
        
        /// <summary>
        /// Write the report tag data to an excel worksheet
        /// </summary>
        /// <param name="sheet">The sheet in which to insert the data</param>
        /// <param name="r">The row where we start inserting</param>
        /// <param name="c">The column where we start inserting (NOTE: use the define 'xxxCOL' from RMS defines to get the correct column number)</param>
        /// <returns>True or false</returns>
        public bool writeToSheet(Excel.Worksheet sheet, int r, int c)
        {
            bool rc = false;
            int i = 0;

            try
            {
                // One row of 40 cells. Only 39 values are filled below, so the last element stays
                // null and the 40th cell of the range is cleared.
                object[,] vArr = new object[1, 40];

                // Recorded before any value is written, so it holds r even if the write fails.
                loadedFromRow = r;

                // This order must match readFromSheet exactly. Enums are saved as their integer
                // values and booleans as 1 or 0, so the row holds only numbers and strings.
                vArr[0, i++] = this.reportID;
                vArr[0, i++] = (int)this.tagType;
                vArr[0, i++] = (int)this.oan.serverType;
                vArr[0, i++] = (int)this.oan.serverID;
                vArr[0, i++] = (int)this.oan.oan;
                vArr[0, i++] = this.objName;
                vArr[0, i++] = this.areaName;
                vArr[0, i++] = (int)this.atom;
                vArr[0, i++] = (int)this.eType;
                vArr[0, i++] = (int)this.inputReduction;
                vArr[0, i++] = this.eventID;
                vArr[0, i++] = this.eventNumber;
                vArr[0, i++] = (int)this.dataSource;
                vArr[0, i++] = this.ivlVal;
                vArr[0, i++] = (int)this.ivlUnit;
                vArr[0, i++] = (int)this.reduction1;
                // Saves the raw condition, so a leading '=' is kept as '¤' in the cell.
                vArr[0, i++] = this._condition;
                vArr[0, i++] = (int)this.reduction2;
                vArr[0, i++] = this.expressionID;
                vArr[0, i++] = (int)this.almReduc1;
                vArr[0, i++] = (int)this.almReduc2;
                vArr[0, i++] = (int)this.almGrouping;
                vArr[0, i++] = this.almno.serverID;
                vArr[0, i++] = (int)this.almno.almno;
                vArr[0, i++] = this.picW;
                vArr[0, i++] = this.picH;
                vArr[0, i++] = this.cmdArg;
                vArr[0, i++] = this.rangeName;
                // Layout flags are written as 1 or 0, and readFromSheet treats any nonzero value
                // as true.
                vArr[0, i++] = this.layout.timeStamps ? 1 : 0;
                vArr[0, i++] = this.layout.qual_grp ? 1 : 0;
                vArr[0, i++] = this.layout.limitOutput ? 1 : 0;
                vArr[0, i++] = this.layout.skipCell ? 1 : 0;
                vArr[0, i++] = this.layout.sheetName;
                vArr[0, i++] = (int)this.layout.direction;
                vArr[0, i++] = this.layout.cellCount;
                vArr[0, i++] = this.layout.text.textInserted ? 1 : 0;
                vArr[0, i++] = this.layout.text.dFound ? 1 : 0;
                vArr[0, i++] = this.layout.text.afterData ? 1 : 0;
                vArr[0, i++] = this.layout.text.text;

                // After 39 increments i is 39, so the range runs from column c to c+39, 40 cells,
                // which matches the array width. The whole row is written in a single assignment.
                // Example: with c = 5, columns 5 through 44 are written.
                sheet.get_Range(sheet.Cells[r, c], sheet.Cells[r, c + i]).Value2 = vArr;
                rc = true;
            }
            catch (Exception exc)
            {
                // Here i is the number of values placed before the exception, and the method
                // returns false.
                m_dbg.logException(0, exc, "reportTag.writeToSheet row {0} col {1}", r, i);
            }

            return rc;
        }

        /// <summary>
        /// Read the report tag data from an excel worksheet
        /// </summary>
        /// <param name="sheet">The sheet in which to read the data</param>
        /// <param name="r">The row where we start reading</param>
        /// <param name="c">The column where we start reading (NOTE: use the define 'xxxCOL' from RMS defines to get the correct column number)</param>
        /// <returns>True or false</returns>
        public bool readFromSheet(Excel.Worksheet sheet, int r, int c)
        {
            bool rc = false;

            // Set before the try block, so the row is recorded even when the read fails or the ID
            // cell is empty.
            loadedFromRow = r;

            //
            // NOTE: when changing columns, remeber to update 'reportTag.writeToSheet'
            //
            try
            {
                // Reads the same 40-cell span that writeToSheet writes.
                Excel.Range range = sheet.get_Range(sheet.Cells[r, c], sheet.Cells[r, c + 39]);
                // Value2 of a multi-cell range returns a 1-based object array, and Excel returns
                // numeric cells as double. That is why each number below is unboxed as double
                // before it is cast to int or to an enum.
                object[,] vArr = (object[,])range.Value2;

                // From here on c is the 1-based index into vArr, not the sheet column, so the
                // error message below reports this index.
                c = 1;
                this.reportID = (string)vArr[1, c++];
                // An empty ID cell reads as null. The method then returns false and leaves every
                // other field unchanged.
                if (this.reportID != null && this.reportID.Length > 0)
                {
                    // An empty numeric cell reads as null and fails to unbox, and a text cell
                    // where a number belongs fails the cast. Both cases end in the catch block
                    // below.
                    this.tagType = (TAGTYPE)(int)(double)vArr[1, c++];
                    // Arguments are evaluated left to right, so the three c++ reads take server
                    // type, server ID and object number in column order.
                    this.oan = new RMSOBJOAN((RMSSERVERTYPE)(int)(double)vArr[1, c++], 
                                             (int)(double)vArr[1, c++],
                                             (IGSSOBJOAN)(int)(double)vArr[1, c++]);

                    // The name and area cells go through ToString, so a name that Excel holds as a
                    // number still reads as text.
                    this.objName = (vArr[1, c] != null ? vArr[1, c].ToString() : null); c++;
                    this.areaName = (vArr[1, c] != null ? vArr[1, c].ToString() : null); c++;
                    this.atom = (IGSS_ATOMIX)(int)(double)vArr[1, c++];
                    this.eType = (ETYPE)(int)(double)vArr[1, c++];
                    this.inputReduction = (DR)(int)(double)vArr[1, c++];
                    this.eventID = (string)vArr[1, c++];
                    this.eventNumber = (int)(double)vArr[1, c++];
                    this.dataSource = (DATASOURCE)(int)(double)vArr[1, c++];
                    this.ivlVal = (int)(double)vArr[1, c++];
                    this.ivlUnit = (IVLUNIT)(int)(double)vArr[1, c++];
                    this.reduction1 = (REDUCTION1)(int)(double)vArr[1, c++];
                    // Reads the raw condition and keeps any '¤'; the condition property turns it
                    // back into '='.
                    this._condition = (string)vArr[1, c++];
                    this.reduction2 = (REDUCTION2)(int)(double)vArr[1, c++];
                    this.expressionID = (string)vArr[1, c++];
                    this.almReduc1 = (ALMREDUCTION1)(int)(double)vArr[1, c++];
                    this.almReduc2 = (ALMREDUCTION2)(int)(double)vArr[1, c++];
                    this.almGrouping = (ALMREDGROUP)(int)(double)vArr[1, c++];
                    this.almno = new RMSALMNO((int)(double)vArr[1, c++],
                                              (IGSSALMNO)(int)(double)vArr[1, c++]);
                    this.picW = (float)(double)vArr[1, c++];
                    this.picH = (float)(double)vArr[1, c++];
                    this.cmdArg = (int)(double)vArr[1, c++];
                    this.rangeName = (string)vArr[1, c++];
                    this.layout.timeStamps = (0 != (int)(double)vArr[1, c++]);
                    this.layout.qual_grp = (0 != (int)(double)vArr[1, c++]);
                    this.layout.limitOutput = (0 != (int)(double)vArr[1, c++]);
                    this.layout.skipCell = (0 != (int)(double)vArr[1, c++]);
                    this.layout.sheetName = (string)vArr[1, c++];
                    this.layout.direction = (DIRECTION)(int)(double)vArr[1, c++];
                    this.layout.cellCount = (int)(double)vArr[1, c++];
                    this.layout.text.textInserted = (0 != (int)(double)vArr[1, c++]);
                    this.layout.text.dFound = (0 != (int)(double)vArr[1, c++]);
                    this.layout.text.afterData = (0 != (int)(double)vArr[1, c++]);
                    // Last of the 39 values. The 40th cell is read into vArr but not used.
                    this.layout.text.text = (string)vArr[1, c++];

                    rc = true;
                }
            }
            catch (Exception exc)
            {
                // Logs the error and then shows the row, the array index c and the sheet name
                // before returning false.
                m_dbg.logException(0, exc, "reportTag.readFromSheet");
                MessageBox.Show(String.Format(Properties.Resources.IDS_ERR_READCELL, r, c, sheet.Name),
                                Properties.Resources.IDS_CAPTION_RMS, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return rc;
        }

        /// <summary>
        /// Get a comment for the report tag
        /// </summary>
        /// <param name="suggestedWidth">The suggested width of an sheet object for this report tag</param>
        /// <param name="suggestedHeight">The suggested height of an sheet object for this report tag</param>
        /// <param name="reportEvents">The report events</param>
        /// <param name="reportExpressions">The expression (for printing info)</param>
        /// <returns>The comment</returns>
        public string getTagComment(out int suggestedWidth, 
                                    out int suggestedHeight,
                                    defSheet_Events reportEvents,
                                    defSheet_expressions reportExpressions)
        {
            // Holds the event text for IGSSDATA and EXPRESSION tags, and stays empty when no event
            // ID is set.
            string s = "";
            // The suggested size is 220 by 170 for every tag type.
            suggestedWidth = 220;
            suggestedHeight = 170;

            switch (this.tagType)
            {
                case TAGTYPE.IGSSDATA:
                    
                    // The event is shown as its name followed by the event number text in
                    // brackets.
                    if (this.eventID != null && this.eventID.Length > 0)
                    {
                        s = string.Format("{0}[{1}]", 
                                          reportEvents.evtList[this.eventID].name, 
                                          Utilities.evtNoText(this.eventNumber));
                    }

                    // The object line shows the name, a one-based atom for analog objects and
                    // "@area" when an area is set. Non-analog tags with a LOG source then get the
                    // atom text, analog tags with a LOG source get nothing, and any other source
                    // shows the input reduction text. Example: analog "T1", atom 2, area "A" and
                    // source LOG gives "T1[3]@A ".
                    return string.Format("{0}\n\n{1}  {2}\n{3}  {4}{5} {6}\n{7}  {8} {9}\n{10} {11}\n{12} {13}\n{14} {15}\n{16} {17}\n{18} {19}\n{20} {21}\n\n{22} {23}",

                                                                   //0           // 1                       // 2
                                         Properties.Resources.IDS_TAGCOMMENT_HISTHEAD, Properties.Resources.IDS_TAGCOMMENT_SERVER, DataServer.nameFromOAN(this.oan),
                                                                   //3           // 4                       // 5   // 6
                                         Properties.Resources.IDS_TAGCOMMENT_OBJECT, this.objName + (this.eType == ETYPE.ETYPE_ANALOG ? ("[" + ((int)this.atom+1).ToString() + "]") : ""), (this.areaName != null ? "@" + this.areaName : ""), (this.dataSource == DATASOURCE.LOG ? (this.eType != ETYPE.ETYPE_ANALOG ? Utilities.atomText(this.eType, this.atom) : "") : Utilities.reductionText(this.inputReduction)),
                                                                   //7           // 8                      // 9
                                         Properties.Resources.IDS_TAGCOMMENT_PERIODE, this.ivlVal, Utilities.getIvlUnitText(this.ivlUnit),
                                                                   //10          // 11                     // 12
                                         Properties.Resources.IDS_TAGCOMMENT_RED, Utilities.getReduction1String(this.reduction1), Properties.Resources.IDS_TAGCOMMENT_RED2, 
                                                                   //13          // 14                     // 15
                                         Utilities.getReduction2String(this.reduction2), Properties.Resources.IDS_TAGCOMMENT_FILTER, this._condition, 
                                                                   //16          // 17                     // 18
                                         Properties.Resources.IDS_TAGCOMMENT_DATSOURCE, Utilities.getDataSrcString(this.dataSource), Properties.Resources.IDS_TAGCOMMENT_EVENT, 
                                                                   //19          
                                         s, 
                                                                   //20          // 21
                                         Properties.Resources.IDS_TAGCOMMENT_RANGE, (this.rangeName != null ? this.rangeName : ""), 
                                                                   //22          // 23
                                         Properties.Resources.IDS_TAGCOMMENT_ID, this.reportID);

                // Uses the same object line as IGSSDATA but never shows a reduction; analog
                // objects show only the bracketed index.
                case TAGTYPE.IGSSONLINE:
                    
                    return string.Format("{0}\n\n{1}  {2}\n{3}  {4}{5} {6}\n{7}  {8}\n{9}  {10}\n\n{11}  {12}",
                                                                     //0             // 1                          // 2
                                         Properties.Resources.IDS_TAGCOMMENT_ONLHEAD, Properties.Resources.IDS_TAGCOMMENT_SERVER, DataServer.nameFromOAN(this.oan), 
                                                                     //3             // 4                          // 5   // 6
                                         Properties.Resources.IDS_TAGCOMMENT_OBJECT, this.objName + (this.eType == ETYPE.ETYPE_ANALOG ? ("[" + ((int)this.atom+1).ToString() +"]") : ""), (this.areaName != null ? "@" + this.areaName : ""), (this.eType != ETYPE.ETYPE_ANALOG ? Utilities.atomText(this.eType, this.atom) : ""),
                                                                     //7             // 8
                                         Properties.Resources.IDS_TAGCOMMENT_DATSOURCE, Utilities.getDataSrcString(this.dataSource),
                                                                     //9             // 10
                                         Properties.Resources.IDS_TAGCOMMENT_RANGE, (this.rangeName != null ? this.rangeName : ""), 
                                                                     //11            // 12
                                         Properties.Resources.IDS_TAGCOMMENT_ID, this.reportID);

                case TAGTYPE.EVENTINFO_XOFY:
                case TAGTYPE.EVENTINFO_START:
                case TAGTYPE.EVENTINFO_END:
                case TAGTYPE.EVENTINFO_DUR:
                    // The four event-info types share one layout and differ only in the tag type
                    // text.
                    return formatEventTagComment(Utilities.getTagTypeText(this.tagType), reportEvents);

                case TAGTYPE.EXPRESSION:
                    
                    if (this.eventID != null && this.eventID.Length > 0)
                    {
                        s = string.Format("{0}[{1}]", reportEvents.evtList[this.eventID].name, Utilities.evtNoText(this.eventNumber));
                    }

                    // The expression name comes from expressionID, followed by the period, both
                    // reductions, the raw filter and the optional event text.
                    return string.Format("{0}\n\n{1}   {2}\n\n{3}  {4} {5}\n{6}  {7}\n{8}  {9}\n{10}  {11}\n{12}  {13}\n{14}  {15}\n\n{16}  {17}",
                                                                    //0              // 1                // 2
                                         Properties.Resources.IDS_TAGCOMMENT_EXPHEAD, Properties.Resources.IDS_TAGCOMMENT_EXP, reportExpressions.expList[this.expressionID].name,
                                                                    //3              // 4                //5
                                         Properties.Resources.IDS_TAGCOMMENT_PERIODE, this.ivlVal, Utilities.getIvlUnitText(this.ivlUnit), 
                                                                    //6            // 7                // 8
                                         Properties.Resources.IDS_TAGCOMMENT_RED, Utilities.getReduction1String(this.reduction1), Properties.Resources.IDS_TAGCOMMENT_RED2,
                                                                    //9                      //10          // 11
                                         Utilities.getReduction2String(this.reduction2), Properties.Resources.IDS_TAGCOMMENT_FILTER, this._condition, 
                                                                    //12          // 13
                                         Properties.Resources.IDS_TAGCOMMENT_EVENT, s, 
                                                                    //14               // 15
                                         Properties.Resources.IDS_TAGCOMMENT_RANGE,  (this.rangeName != null ? this.rangeName : ""), 
                                                                    //16              // 17
                                         Properties.Resources.IDS_TAGCOMMENT_ID, this.reportID);

                case TAGTYPE.RUNTIME_STARTTIME:
                case TAGTYPE.RUNTIME_STOPTIME:
                case TAGTYPE.RUNTIME_TITLE1:
                case TAGTYPE.RUNTIME_TITLE2:
                case TAGTYPE.RUNTIME_TIT0_PATH:
                case TAGTYPE.RUNTIME_TIT0_PIC:
                case TAGTYPE.RUNTIME_EXETIME:
                    // Runtime information tags show only a header, the tag type text and the ID.
                    return formatRuntimeInfoTagComment(Utilities.getTagTypeText(this.tagType));

                case TAGTYPE.RUNTIME_CMDARG:
                    // Same as the other runtime tags, plus the command argument number.
                    return formatRuntimeInfoTagCommentArg(Utilities.getTagTypeText(this.tagType), this.cmdArg);
                    
                case TAGTYPE.ALARM:
                    //          0             // 1                    // 2                        // 3 // 4               // 5 // 6
                    return string.Format("{0}\n\n{1}\n\n{2}  {3}\n{4}  {5}{6}\n{7}  {8}\n{9}  {10}\n{11}  {12}\n\n{13}  {14}",

                                         Properties.Resources.IDS_TAGCOMMENT_ALARMHEAD, Properties.Resources.IDS_TAGCOMMENT_OBJALARMS, Properties.Resources.IDS_TAGCOMMENT_SERVER, DataServer.nameFromOAN(this.oan), Properties.Resources.IDS_TAGCOMMENT_OBJECT, this.objName, (this.areaName != null ? "@" + this.areaName : ""),
                                                                  // 7             // 8                     // 9                            // 10
                                         Properties.Resources.IDS_TAGCOMMENT_PARM, Utilities.getAlmReduction1String(this.almReduc1), Properties.Resources.IDS_TAGCOMMENT_RED, Utilities.getAlmReduction2String(this.almReduc2),
                                                                                   // 11            // 12
                                                                                   Properties.Resources.IDS_TAGCOMMENT_RANGE,  (this.rangeName != null ? this.rangeName : ""), 

                                                                                   //13              // 14
                                                                                   Properties.Resources.IDS_TAGCOMMENT_ID, this.reportID);

                case TAGTYPE.ALARMNO:
                    //          0             // 1                    // 2                        // 3 // 4                       // 5 // 6
                    return string.Format("{0}\n\n{1}\n\n{2}  {3}\n{4}  {5}: {6}\n{7}  {8}\n{9}  {10}\n{11}  {12}\n\n{13}  {14}",

                                         Properties.Resources.IDS_TAGCOMMENT_ALARMHEAD, Properties.Resources.IDS_TAGCOMMENT_ALMNOALARMS, Properties.Resources.IDS_TAGCOMMENT_SERVER, DataServer.nameFromALMNO(this.almno), Properties.Resources.IDS_TAGCOMMENT_ALARMNO, this.almno.almno, m_conf[this.almno.serverID].atexts[this.almno.almno].title,
                                                                  // 7             // 8                    // 9                  // 10
                                         Properties.Resources.IDS_TAGCOMMENT_PARM, Utilities.getAlmReduction1String(this.almReduc1), Properties.Resources.IDS_TAGCOMMENT_RED, Utilities.getAlmReduction2String(this.almReduc2),
                                                                                   // 11            // 12
                                                                                   Properties.Resources.IDS_TAGCOMMENT_RANGE, (this.rangeName != null ? this.rangeName : ""),
                                                                                   //13              // 14
                                                                                   Properties.Resources.IDS_TAGCOMMENT_ID, this.reportID);

                default:
                    // Any tag type not listed above gets this placeholder text.
                    return "???";
            }
        }

        /// <summary>
        /// Add report tag to the SQL query
        /// </summary>
        /// <param name="dbm">SQL manager instance</param>
        public void addReportTagToSQLquery(DB_manager dbm)
        {
            // For ALNO_ALARM only the alarm number is passed, and the object fields are not used.
            if (DATASOURCE.ALNO_ALARM == this.dataSource)
            {
                dbm.addAlmnoToQuery(this.dataSource, this.almno);
            }
            else
            {
                // We may skip these fields
                if ((this.dataSource != DATASOURCE.LOG) && (this.dataSource != DATASOURCE.ONLINE) && (this.eType != ETYPE.ETYPE_ANALOG))
                    this.atom = (IGSS_ATOMIX)0;
                // Together with the previous test, atom is forced to 0 for ELM_ALARM and for any
                // non-analog tag whose source is neither LOG nor ONLINE. This changes the tag
                // itself, so a later writeToSheet saves the 0. Example: a digital tag with source
                // ELM_ALARM and atom 2 is queried, and afterwards stored, with atom 0.
                if (this.dataSource == DATASOURCE.ELM_ALARM) 
                    this.atom = (IGSS_ATOMIX)0;

                // Passes the object, the possibly reset atom, the input reduction and the first
                // reduction for the chosen source.
                dbm.addObjectToQuery(this.dataSource, this.oan, this.atom, this.inputReduction, this.reduction1);
            }
        }

        /// <summary>
        /// Looks up the event name by eventID without checking it for emptiness, then adds the
        /// event number text and the tag ID.
        /// </summary>
        private string formatEventTagComment(string eventText, defSheet_Events reportEvents)
        {
            //                      0                      //1   2              //3              4                         //5                      6
            return string.Format("{0}\n\n{1}\n\n{2}{3}  {4}\n\n{5}  {6}", Properties.Resources.IDS_TAGCOMMENT_EVTHEAD,
                                                                           eventText,
                                                                           reportEvents.evtList[this.eventID].name,
                                                                           Properties.Resources.IDS_TAGCOMMENT_EVTNO,
                                                                           Utilities.evtNoText(this.eventNumber),
                                                                           Properties.Resources.IDS_TAGCOMMENT_ID, 
                                                                           this.reportID);
        }

        /// <summary>
        /// Shared by the runtime information tags: header, type text and ID.
        /// </summary>
        private string formatRuntimeInfoTagComment(string infoText)
        {
            //                      0                     //1   //2              //3
            return string.Format("{0}\n\n{1}\n\n{2}  {3}", Properties.Resources.IDS_TAGCOMMENT_INFOHEAD,
                                                           infoText,
                                                           Properties.Resources.IDS_TAGCOMMENT_ID,
                                                           this.reportID);
        }

        /// <summary>
        /// Like formatRuntimeInfoTagComment, with the argument number between the type text and the
        /// ID.
        /// </summary>
        private string formatRuntimeInfoTagCommentArg(string infoText, int argNo)
        {
            //                      0                        //1   2              //3                                           //4   5                   
            return string.Format("{0}\n\n{1}\n\n{2}   {3}\n\n{4}  {5}", Properties.Resources.IDS_TAGCOMMENT_INFOHEAD,
                                                                        infoText,
                                                                        Properties.Resources.IDS_TAGCOMMENT_ARG,
                                                                        argNo,
                                                                        Properties.Resources.IDS_TAGCOMMENT_ID,
                                                                        this.reportID);
        }
    }


    /// <summary>
    /// Struct for defining report tag layout
    /// </summary>
    public struct TAGLAYOUT
    {
        /// <summary>
        /// Saved as 1 or 0 in the tag row and read back as nonzero equals true.
        /// </summary>
        public bool timeStamps;
        public bool qual_grp;
        public bool limitOutput;
        public bool skipCell;
        public string sheetName;
        /// <summary>
        /// Saved as its integer value.
        /// </summary>
        public DIRECTION direction;
        public int cellCount;
        public REPORTOBJTEXT text;

        /// <summary>
        /// Clone constructor
        /// </summary>
        /// <param name="clone"></param>
        public TAGLAYOUT(TAGLAYOUT clone)
        {
            // Copies each value field directly; the text part is built through the REPORTOBJTEXT
            // constructor.
            this.timeStamps = clone.timeStamps;
            this.qual_grp = clone.qual_grp;
            this.limitOutput = clone.limitOutput;
            this.skipCell = clone.skipCell;
            this.sheetName = clone.sheetName;
            this.direction = clone.direction;
            this.cellCount = clone.cellCount;
            this.text = new REPORTOBJTEXT(clone.text);
        }
    }
}
