/*
 * Converts a legacy definition worksheet, whose cell comments hold XML, into entries in the
 * report-object, event, expression and option sheets passed to the constructor. convert drives the
 * run. It can ask for confirmation, then opens a progress dialog, puts the four target sheets into
 * auto-insert mode and turns off workbook calculation. It then converts events, expressions,
 * report objects and options in that order, before copying expression settings onto
 * expression-type tags. Each loader reads XML from fixed cells or from marker cells, maps the old
 * strings to the newer enums through the small *FromV7String helpers and inserts the result. A
 * failure is logged and counted without stopping the run. At the end the failure counts are shown,
 * and the source sheet is deleted only when the run finished and the user accepts any failures.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;

using Excel = Microsoft.Office.Interop.Excel;
using System.Runtime.Remoting.Channels;
using Microsoft.Win32;

using System.Xml;

namespace RMS
{
    /// <summary>
    /// Holds no lists of its own. Every converted item is written into the four sheet objects
    /// handed to the constructor, and m_pgrs plus the failure counters are shared state that only
    /// exists for the length of one convert call.
    /// </summary>
    class defSheet_Xml : defSheet_base
    {
        /// <summary>
        /// Identifier prefix handed to the base constructor together with the sheet name "xml".
        /// </summary>
        public const string	IDprefix = "XML";

        private defSheet_repTag         m_repObj = null;              // GenRepObj Sheet
        private defSheet_Events         m_events = null;              // Events Sheet
        private defSheet_expressions    m_expressions = null;         // Expressions sheet
        private defSheet_various        m_options = null;             // Options Sheet
        /// <summary>
        /// Created anew by each convert call. The private loaders call stepTask on it without a
        /// null check, so they may only run from inside convert.
        /// </summary>
        private ProgressDialog          m_pgrs = null;                // generic progress dialog
        /// <summary>
        /// The four failure counters are reset at the start of convert and raised by the catch
        /// blocks of the loaders. Any non-zero count makes convert show a summary and ask before
        /// the source sheet is deleted.
        /// </summary>
        int                             m_failedTags;
        int                             m_failedOptions;
        int                             m_failedEvents;
        int                             m_failedExpr;

        //
        // Constructor
        public defSheet_Xml(Excel.Application app, defSheet_repTag repObj, defSheet_Events events, 
                            defSheet_expressions expressions, defSheet_various options, RMSconfig conf, IGSS.dbglog dbg) :
                            base("xml", app, conf, dbg, false, IDprefix)
        {
                    
            // The four target sheets receive the converted data. convert switches their
            // autoInsertMode on for the run and off again afterwards.
            m_repObj = repObj;
            m_events = events;
            m_expressions = expressions;
            m_options = options;

            // Protection is removed only when the base constructor has left m_sheet set. This lets
            // the conversion later clear marker cells and delete the sheet.
            if (m_sheet != null)
            { 
                m_sheet.Unprotect("kom7");
            }
        }

        // returns true if there is something to convert
        public bool convertionNeeded()
        {
            // Only the presence of the sheet is tested, not its contents, so a sheet with no XML
            // comments still reports that conversion is needed.
            return m_sheet != null;
        }

        // starts the conversion from V7 sheets to V8 repObj,expressions and Events lists
        public bool convert(bool noWarn)
        {
            // Stays false when there is no sheet, when the user declines, when an abort occurs, or
            // when the user refuses to accept failures. The caller gets true only after a
            // completed run whose sheet was deleted.
            bool ret = false;

            if(m_sheet != null)
            {
                // Passing noWarn as true skips the confirmation prompt. Answering No returns
                // before any counter, dialog or sheet mode has been touched.
                if (!noWarn)
                {
                    if (DialogResult.No == MessageBox.Show(String.Format("{0}\n{1}\n{2}",
                         Properties.Resources.IDS_MSG_WARNCONVERT1,
                         Properties.Resources.IDS_MSG_WARNCONVERT2,
                         Properties.Resources.IDS_MSG_WARNCONVERT3),
                         Properties.Resources.IDS_CAPTION_RMS,
                         MessageBoxButtons.YesNo,
                         MessageBoxIcon.Warning))
                    {
                        return false;
                    }
                }

                // Counters are cleared here so that the summary at the end reflects only this run.
                m_failedTags = 0;
                m_failedOptions = 0;
                m_failedExpr = 0;
                m_failedEvents = 0;

                // progress marks      - Task steps
                //  500   init conversion
                //  10    events
                //  100   exp
                // now  -  tags
                //  10    options
                m_pgrs = new ProgressDialog(Properties.Resources.IDS_PGRS_HEAD_CONVERT);
                // Five matches the five stepTotal calls below. The second argument of each
                // stepTotal sets how many stepTask calls the loaders make in that phase, for
                // example numberOfObj for the tag phase.
                m_pgrs.totalCount = 5;
                m_pgrs.Show(new WindowWrapper(new IntPtr(m_xlApp.Hwnd)));

                // The four sheets are put into auto-insert mode for the whole run, and workbook
                // calculation is switched off while cells and comments are rewritten. Both are
                // restored after the try block.
                m_repObj.autoInsertMode = true;
                m_events.autoInsertMode = true;
                m_expressions.autoInsertMode = true;
                m_options.autoInsertMode = true;
                Utilities.enableCalculations(m_book, false);

                try 
	            {
                    // init, check number of Report Objects
                    m_pgrs.stepTotal(Properties.Resources.IDS_PGRS_INITCONV, 500);
                    // The count only sizes the progress bar for the tag phase. It uses a partial
                    // match, so cells marked "Non-IGSS-xml" are counted as well, because that text
                    // contains "IGSS-xml".
                    int numberOfObj = countRepObj();                    // count to be used by subBar 

                    m_pgrs.stepTotal(Properties.Resources.IDS_PGRS_EVENTS, 10);
                    // Events and expressions are converted before report objects because the tag
                    // loaders turn event and expression names into IDs through eventIDbyName and
                    // expresisonIDbyName on these sheets.
                    convertEvents();

                    m_pgrs.stepTotal(Properties.Resources.IDS_PGRS_EXPRESSIONS, 100);
                    convertExpressions();

                    m_pgrs.stepTotal(Properties.Resources.IDS_PGRS_TAGS, numberOfObj);
                    convertRepObjects();

                    m_pgrs.stepTotal(Properties.Resources.IDS_PGRS_VARIOUS, 10);
                    convertOptions();

                    // copy settings into report objects of type Expression
                    reportTag ro;
                    Expression exp;
                    // Runs after both lists are filled. A tag of type EXPRESSION takes its
                    // interval unit, interval value and both reductions from the expression whose
                    // ID it carries. A tag whose expressionID is not in expList keeps its own
                    // values.
                    foreach(KeyValuePair<string, reportTag> pair in m_repObj.tagList)
                    {
                        ro = (reportTag)pair.Value;
                        if (ro.tagType == TAGTYPE.EXPRESSION)
                        {
                            if (m_expressions.expList.TryGetValue(ro.expressionID, out exp))
                            {
                                ro.ivlUnit = exp.ivlUnit;
                                ro.ivlVal = exp.ivlVal;
                                ro.reduction1 = exp.reduction1;
                                ro.reduction2 = exp.reduction2;
                            }
                        }
                    }
                    ret = true;
	            }
                catch (progressAbortException )
                {
                    MessageBox.Show(Properties.Resources.IDS_MSG_ABORTCONVERT, Properties.Resources.IDS_CAPTION_RMS, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    ret = false;
                }
                  
                // Reached on both the success path and the abort path, so the target sheets leave
                // auto-insert mode, the dialog closes and calculation is switched back on.
                m_repObj.autoInsertMode = false;
                m_events.autoInsertMode = false;
                m_expressions.autoInsertMode = false;
                m_options.autoInsertMode = false;
                m_pgrs.Hide();
                Utilities.enableCalculations(m_book, true);

                #region delete conversion sheet
                if (ret)
                {
                    // check if all is well
                    if (m_failedTags != 0 || m_failedOptions != 0 || m_failedExpr != 0 ||
                        m_failedEvents != 0)
                    {
                        string s = String.Format ("{0}\n{1}\n\n{2}\n{3}\n{4}\n{5}\n\n{6}",
                                  Properties.Resources.IDS_MSG_ERRCONVERT1,
                                  Properties.Resources.IDS_MSG_ERRCONVERT2,
                                  String.Format (Properties.Resources.IDS_MSG_ERRCONVERT3, m_failedEvents),
                                  String.Format (Properties.Resources.IDS_MSG_ERRCONVERT4, m_failedExpr),
                                  String.Format (Properties.Resources.IDS_MSG_ERRCONVERT5, m_failedTags),
                                  String.Format (Properties.Resources.IDS_MSG_ERRCONVERT6, m_failedOptions),
                                  String.Format (Properties.Resources.IDS_MSG_ERRCONVERT7));

                        // The user's answer replaces ret. Choosing No keeps the source sheet and
                        // makes convert return false, even though the converted items are already
                        // inserted.
                        ret = DialogResult.Yes == MessageBox.Show(s, Properties.Resources.IDS_CAPTION_RMS, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    }

                    // delete conversion sheet
                    if (ret)
                    {
                        // The sheet is looked up again by m_sheetName and deleted, so a later
                        // convertionNeeded call on a new instance would find nothing to do.
                        Excel.Worksheet ws = (Excel.Worksheet)m_book.Worksheets[m_sheetName];
                        ws.Delete();
                    }
                }
                #endregion
            }
            return ret;
        }

        //
        // XML loading functions
        private void convertRepObjects()
        {
            // Two full passes over the sheet, first for IGSS objects and then for the others. Each
            // pass searches for its own exact marker text.
            convertRepObjectType("IGSS-xml");
            convertRepObjectType("Non-IGSS-xml");
        }
        /// <summary>
        /// Reads the list of event references from the comment on cell C1. For each entry it
        /// follows a column number into row 2, where the comment of that cell holds the event's own
        /// XML.
        /// </summary>
        private void convertEvents()
        {
            Excel.Worksheet     ws;

            ws = (Excel.Worksheet)m_book.Worksheets[m_sheetName];
            if (((Excel.Range)ws.Cells[1, 3]).Comment != null)
            {
                // Comment.Text with an empty string, start 1 and overwrite false reads the whole
                // comment text without changing it.
                string xml = ((Excel.Range)ws.Cells[1, 3]).Comment.Text("", 1, false);
                if (xml != "")
                {
                    #region go through multile events
                    XmlDataDocument xDoc = new XmlDataDocument();
                    xDoc.XmlResolver = null;
                    xDoc.LoadXml(xml);
                    XmlElement root = xDoc.DocumentElement;
                    XmlNode rootNode = root.ParentNode;
                    XmlNode curNode = root.FirstChild;
                    XmlNode curSubPar = null;
                    // Each child of the root element is one event reference. Its last child's text
                    // names the row-2 column that holds the details.
                    while (curNode != null)         // currently 1 child node: else no change
                    {
                        // Reset for every entry, so the log line shows c=0 when a failure occurs
                        // before the column number is parsed.
                        int tryColumn = 0;

                        try
                        {
                            curSubPar = curNode.FirstChild;
                            curSubPar.InnerText.Trim();
                            curSubPar = curNode.LastChild;
                            string xResult = curSubPar.InnerText.Trim();
                            // start : <extension func="GeteventOffset(cellcurrevent)">
                            int idx1 = xResult.IndexOf(",") + 1;
                            int idx2 = xResult.IndexOf(")");
                            string cellColumn = xResult.Substring(idx1, idx2 - idx1);
                            // A non-numeric column is skipped silently and is not counted as a
                            // failure. Text with no ')' makes Substring throw, which the catch
                            // counts as a failed event.
                            if (int.TryParse(cellColumn, out tryColumn))
                            {
                                if (((Excel.Range)ws.Cells[2, tryColumn]).Comment != null)
                                {
                                    string eventXML = ((Excel.Range)ws.Cells[2, tryColumn]).Comment.Text("", 1, false);
                                    Event ev = loadEventFromXML(eventXML);
                                    // A row-2 cell without a comment is skipped without counting a
                                    // failure. Otherwise the parsed Event is handed to the events
                                    // sheet.
                                    m_events.insertEvent(ev);
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            // catch all
                            m_dbg.logException(0, e,
                                       "Failed to convert Event at r=2, c={0} in sheet xml", tryColumn);
                            m_failedEvents++;
                        }
                        // goto next event
                        curNode = curNode.NextSibling;
                        // Outside the try block, so an abort raised through the progress dialog is
                        // not swallowed by the catch-all and reaches convert.
                        m_pgrs.stepTask();
                    } // while  
                    #endregion
                }
            }
        }
        /// <summary>
        /// Scans row 1 from column 10 to column 100 inclusive, 91 cells in all. Every cell that has
        /// a comment holds one expression definition.
        /// </summary>
        private void convertExpressions()
        {
            Excel.Worksheet     wsCopy;

            wsCopy = (Excel.Worksheet)m_book.Worksheets[m_sheetName];
            for (int c = 10; c <= 100; c++)
            {
                if (((Excel.Range)wsCopy.Cells[1, c]).Comment != null)
                {
                    try
                    {
                        string xml = ((Excel.Range)wsCopy.Cells[1, c]).Comment.Text("", 1, false);
                        // A comment with empty text still steps the progress bar but inserts
                        // nothing and counts no failure.
                        if (xml != "")
                        {
                            Expression exp = loadExpressionFromXML(xml);
                            m_expressions.insertExpression(exp);
                        }
                    }
                    catch (Exception e)
                    {
                        // catch all
                        m_dbg.logException(0, e,
                                   "Failed to convert Expression at r=1, c={0} in sheet xml", c);
                        // A bad expression is logged with its column and counted. The scan goes on
                        // with the next column, so one broken comment does not stop the rest.
                        m_failedExpr++;
                    }
                    m_pgrs.stepTask();
                }
            }
        }
        /// <summary>
        /// Counts the marker cells so that the tag phase of the progress bar can be sized. The
        /// search is case-sensitive, goes column by column and starts after A3.
        /// </summary>
        private int countRepObj()
        {
            int     numberOfObj = 0;
            try
            {
                Excel.Worksheet ws = (Excel.Worksheet)m_book.Worksheets[m_sheetName];

                // skip 1st 2 lines, col A header, 2nd line reserved for transfer to V7
                Excel.Range lastCell = ws.get_Range("a3", "a3");
                Excel.Range firstFind = ws.Cells.Find("IGSS-xml", lastCell, Excel.XlFindLookIn.xlValues,
                                                      Microsoft.Office.Interop.Excel.XlLookAt.xlPart,                      Microsoft.Office.Interop.Excel.XlSearchOrder.xlByColumns,
                                                      Microsoft.Office.Interop.Excel.XlSearchDirection.xlNext, true, Type.Missing, Type.Missing);

                if (firstFind != null)
                {
                    Excel.Range foundCell = firstFind;
                    // FindNext wraps around the sheet, so the loop stops when it returns to the
                    // first hit. With three matches A, B and C: A to B gives 1, B to C gives 2, C
                    // to A gives 3, and the loop ends with a count of 3.
                    do
                    {
                        foundCell = ws.Cells.FindNext(foundCell);
                        numberOfObj++;
                        m_pgrs.stepTask();

                    } while (foundCell != null && (foundCell.Row != firstFind.Row || foundCell.Column != firstFind.Column));
                }
            }
            catch (Exception e)
            {
                // A failure here is only logged and returns the partial count. It counts no failed
                // tag, because only the progress display depends on this value.
                m_dbg.logException(0, e, "Failed countRepObj");
            }
            return numberOfObj;
        }
        /// <summary>
        /// Converts every cell whose whole value equals type. Each such cell carries the object's
        /// XML in its comment, and its value is cleared once the cell is handled.
        /// </summary>
        private void convertRepObjectType(string type)
        {
            Excel.Worksheet ws = (Excel.Worksheet)m_book.Worksheets[m_sheetName];

            // skip 1st 2 lines, col A header, 2nd line reserved for transfer to V7
            Excel.Range lastCell = ws.get_Range("a3", "a3");
            // An exact, case-sensitive match, so "IGSS-xml" does not hit "Non-IGSS-xml" cells. The
            // search starts after A3 and proceeds by columns.
            Excel.Range firstFind = ws.Cells.Find(type, lastCell, Excel.XlFindLookIn.xlValues,
                                                  Microsoft.Office.Interop.Excel.XlLookAt.xlWhole,
                                                  Microsoft.Office.Interop.Excel.XlSearchOrder.xlByColumns,
                                                  Microsoft.Office.Interop.Excel.XlSearchDirection.xlNext, true, Type.Missing, Type.Missing);
            if (firstFind != null)
            {
                Excel.Range foundCell = firstFind;
                Excel.Range firstFailed = null;
                do
                {
                    string cellRef;
                    string xml = foundCell.Comment.Text("", 1, false);
                    try
                    {
                        reportTag ro;
                        // The IGSS loader reads OBJPARAMETER and ADDITIONALOBJPAR sections, while
                        // the other loader reads ADDOTHEROBJECT. Both return the destination cell
                        // reference through cellRef.
                        if ("IGSS-xml" == type)
                        {
                            ro = loadReportObjectFromXML_IGSS(xml, out cellRef);
                        }
                        else
                        {
                            ro = loadReportObjectFromXML_NonIGSS(xml, out cellRef);
                        }
                        // The loaders return null only for empty comment text. Such a cell is
                        // cleared without inserting anything.
                        if (ro != null)
                        {
                            // The object is inserted first and then its destination comment is
                            // rewritten. When the destination cannot be found or updated, the
                            // object is deleted again so that no tag without a destination cell
                            // remains.
                            m_repObj.insertReportObject(ro, foundCell, false);
                            bool ret = convertDestCellCommment(ro, cellRef);
                            if (ret == false)
                                m_repObj.deleteReportObject(ro.reportID, foundCell);
                        }
                        // Clear cell text as it's no longer needed
                        foundCell.Value2 = "";

                    }
                    catch (Exception e)
                    {
                        // catch all
                        m_dbg.logException(0, e,
                                   "Failed to convert {0} object at r={1}, c={2} in sheet xml",
                                   type, foundCell.Row, foundCell.Column);
                        // A failed cell keeps its marker text, so a later Find can wrap around to
                        // it. The first failed cell is remembered so that it can serve as a stop
                        // point.
                        m_failedTags++;
                        if (firstFailed == null)
                            firstFailed = foundCell;
                    }

                    m_pgrs.stepTask();

                    // goto next ext_function
                    foundCell = ws.Cells.Find(type, foundCell, Excel.XlFindLookIn.xlValues,
                                              Microsoft.Office.Interop.Excel.XlLookAt.xlWhole,
                                              Microsoft.Office.Interop.Excel.XlSearchOrder.xlByColumns,
                                              Microsoft.Office.Interop.Excel.XlSearchDirection.xlNext, true, Type.Missing, Type.Missing);

                } while (foundCell != null && (foundCell.Row != firstFind.Row || foundCell.Column != firstFind.Column) &&
                         (firstFailed == null || foundCell.Row != firstFailed.Row || foundCell.Column != firstFailed.Column));
            } // if firstfind 
        }
        /// <summary>
        /// Converts two option blocks. The included-sheets list comes from the comment on G1 and
        /// the report location from the comment on F1.
        /// </summary>
        private void convertOptions()
        {
            try
            {
                Excel.Worksheet ws = (Excel.Worksheet)m_book.Worksheets[m_sheetName];

                // included sheets
                if (((Excel.Range)ws.Cells[1, 7]).Comment != null)
                {
                    string xml = ((Excel.Range)ws.Cells[1, 7]).Comment.Text("", 1, false);
                    if (xml != "")
                    {
                        // The XML lists sheet names. Below, every worksheet that is neither a
                        // design sheet nor named in this list is added to the options with check
                        // set to true and no event ID.
                        List<string> RMSsheets = LoadSheetsFromXML(xml);

                        int count = m_book.Worksheets.Count;
                        // Walks the worksheets by 1-based index, using the count from m_book and
                        // reading the sheets through the application's active workbook.
                        for (int i = 1; i <= count; i++)
                        {
                            Excel.Worksheet sheet = (Excel.Worksheet)m_xlApp.ActiveWorkbook.Worksheets[i];

                            if (Utilities.isDesignSheet(sheet) == false &&
                                RMSsheets.Contains(sheet.Name) == false)
                            {
                                SHEET rmsSheet = new SHEET();

                                rmsSheet.name = sheet.Name;
                                rmsSheet.check = true;
                                rmsSheet.evtID = "";

                                m_options.insertSheet(rmsSheet);
                                m_pgrs.stepTask();
                            }
                        }
                    }
                }

                // report location
                if (((Excel.Range)ws.Cells[1, 6]).Comment != null)
                {
                    string xml = ((Excel.Range)ws.Cells[1, 6]).Comment.Text("", 1, false);
                    if (xml != "")
                    {
                        // The location parsed from XML, with the fixed period, UTC and format
                        // defaults already applied by LoadLocationFromXML, replaces the options'
                        // current reportLocation.
                        REPORTLOCATION location = LoadLocationFromXML(xml);
                        m_options.reportLocation = location;
                        m_pgrs.stepTask();
                    }
                }
            }
            catch (progressAbortException e)
            {
                throw e;
            }
            catch (Exception e)
            {
                // catch all
                m_dbg.logException(0, e,
                           "Failed to convert included sheets or location in sheet xml");
                m_failedOptions++;
            }
        }
        //Loads values from XML into a reportTag object
        public reportTag loadReportObjectFromXML_IGSS(string xml, out string cellRef)
        {
            reportTag ro = null;
            // The default of 1 makes a table object without an INDEX element end up with atom 0
            // after the subtraction below.
            int atomIdx = 1;          // V7 internal Atom is always index based
            int atomVal = 0;
            XmlDataDocument xDoc = new XmlDataDocument();
            xDoc.XmlResolver = null;
            cellRef = null;    // CellRef is used to locate the cell

            // Empty text returns null with cellRef left null. Any non-empty text must be
            // well-formed XML, otherwise LoadXml throws into the caller's catch.
            if (xml != "")
            {
                ro = new reportTag(m_dbg, m_conf);
                // Every object from this loader is an IGSS data tag, whatever the XML says.
                ro.tagType = TAGTYPE.IGSSDATA;      // convert only IGSS Data 
                xDoc.LoadXml(xml);

                XmlElement root = xDoc.DocumentElement;
                XmlNode rootNode = root.ParentNode;
                XmlNode curNode = root.FirstChild;              
                XmlNode curSubPar = null;
                int curSubParCount;

                #region load ObjParameters and AdditionalObjParameters
                // Only the root's children named OBJPARAMETER or ADDITIONALOBJPAR, compared
                // without regard to case, are read. Other children are skipped.
                while (curNode != null)
                {
                    string tag = curNode.Name;
                    curSubParCount = 0;

                    string cVal;
                    int temp;
                    String temp2;

                    if (tag.ToUpper() == "OBJPARAMETER")
                    {
                        curSubPar = curNode.FirstChild;
                        curSubParCount = 1;
                        while (curSubPar != null)
                        {
                            curSubParCount++;
                            cVal = curSubPar.InnerText.Trim();
                            switch (curSubPar.Name.ToUpper())
                            {
                                // ********** OBJECT PARAMETER
                                case "OBJECT":
                                    ro.objName = cVal;
                                    break;
                                case "AREA":
                                    ro.areaName = cVal;
                                    break;
                                case "CELLREF":
                                    cellRef = cVal;
                                    break;
                                case "OBJTYPE":
                                    // An unknown type string yields the default ETYPE value, which
                                    // then selects the non-table branch of the atom processing.
                                    ro.eType = etypeFromV7String( cVal );
                                    break;						
                                case "REDUCTION":    // not used
                                case "DESCRIPTION":  // not used
                                case "UNIT":         // not used
                                default:
                                    break;
                            } // switch
                            curSubPar = curSubPar.NextSibling;
                        } // while      objParameter
                    }
                    else if (tag.ToUpper() == "ADDITIONALOBJPAR")
                    {
                        curSubPar = curNode.FirstChild;
                        curSubParCount = 8;
                        while (curSubPar != null)
                        {
                            curSubParCount++;
                            temp2 = curSubPar.InnerText.Trim();
                            switch (curSubPar.Name.ToUpper())
                            {
                                // ********** ADDITIONAL OBJ
                                case "EVENTNAME":
                                    // The lookup relies on the events already inserted by
                                    // convertEvents, which is why convert runs that phase before
                                    // the tags.
                                    ro.eventID = m_events.eventIDbyName(temp2);
                                    break;
                                case "EVENTNUMBER":
                                    // TryParse stores 0 when parsing fails, so both a missing
                                    // number and an explicit 0 become event 1. The non-IGSS loader
                                    // has no such fallback.
                                    int.TryParse(temp2, out ro.eventNumber);
                                    if (ro.eventNumber == 0) ro.eventNumber = 1;
                                    break;
                                // ********** GENREPOBJ PARAMETER
                                case "DATASOURCE":
                                    // The current data source is passed in so that a bare "GenHDM
                                    // Data" keeps whatever the tag already has. Any unknown text
                                    // sets UNKNOWN.
                                    ro.dataSource = dataSourceFromV7String(temp2, ro.dataSource);
                                    break;
                                case "GENHDM":
                                    // XML information for hour, day and month is differentiated by GENHDM
                                    break;
                                case "INTERVALS":
                                    break;                 // not used
                                case "REDUCTION1":
                                    ro.reduction1 = reduction1FromV7String(temp2);
                                    break;
                                case "CONDITION":
                                    ro.condition = temp2;
                                    break;
                                case "ADDITIONALRED":
                                    ro.reduction2 = reduction2FromV7String(temp2);
                                    break;
                                case "TIMESTAMPS":
                                    bool.TryParse(temp2, out ro.layout.timeStamps);
                                    break;
                                case "LIMITOUTPUT":
                                    bool.TryParse(temp2, out ro.layout.limitOutput);
                                    break;
                                case "TEXTINSERTED":
                                    bool.TryParse(temp2, out ro.layout.text.textInserted);
                                    break;
                                case "DFOUND":
                                    bool.TryParse(temp2, out ro.layout.text.dFound);
                                    break;
                                case "EVENTFOUND":
                                    break;                 // not used
                                case "AFTERDATA":
                                    bool.TryParse(temp2, out ro.layout.text.afterData);
                                    break;
                                case "TEXT":
                                    ro.layout.text.text = temp2;
                                    break;
                                case "SKIPCELL":
                                    bool.TryParse(temp2, out ro.layout.skipCell);
                                    break;
                                case "LEAVECELL":
                                    break;                 // not used
                                case "SHEETNAME":
                                    ro.layout.sheetName = temp2;
                                    break;
                                case "DIRECTION":
                                    ro.layout.direction = directionFromV7String(temp2);
                                    break;
                                case "VALUESDIR":
                                    break;             // not used
                                case "VALUECOUNT":
                                    break;              // not used
                                case "CELLCOUNT":
                                    int.TryParse(temp2, out ro.layout.cellCount);
                                    break;
                                case "AREANAME":
                                    ro.areaName = temp2;
                                    break;
                                case "INDEX":
                                    int.TryParse(temp2, out atomIdx);
                                    break;
                                case "ATOM":
                                    int.TryParse(temp2, out atomVal);
                                    break;
                                case "INPUTREDUCTION":
                                    // Applied only when the text is numeric. The integer is cast
                                    // straight to IGSS.DR without a range check.
                                    if (int.TryParse(temp2, out temp))
                                        ro.inputReduction = (IGSS.DR)temp;
                                    break;
                                case "INTERVALVALUE":
                                    // "Month" maps directly to one month. Numeric text is taken as
                                    // seconds and converted by convertInterval. Any other text
                                    // leaves the interval unchanged.
                                    if (temp2.ToUpper() == "MONTH")
                                    {
                                        ro.ivlUnit = IVLUNIT.MONTH;
                                        ro.ivlVal = 1;
                                    }
                                    else if (int.TryParse(temp2, out temp))
                                    {
                                        convertInterval(temp, out ro.ivlVal, out ro.ivlUnit);
                                    }
                                    break;

                            } // switch
                            curSubPar = curSubPar.NextSibling;
                        } // while    additionalObjParameter
                    }// if
                    curNode = curNode.NextSibling;
                }
                #endregion
            } // xml
            if (ro == null)
                return ro;
            #region atom processing           
            // Table objects use the 1-based INDEX shifted down by one, so INDEX 3 gives atom 2.
            // All other types use the ATOM value as it stands.
            if(ro.eType == IGSS.ETYPE.TABLE)
            {
                ro.atom = (IGSS.IGSS_ATOMIX)(atomIdx - 1);        // no Alarm in V8 table
            }
            else
            {
                ro.atom = (IGSS.IGSS_ATOMIX)atomVal;      // In V8 1st is a value
            }
            #endregion
            #region reduction processing
            // conversion Values in a period
            if (ro.reduction1 == REDUCTION1.CHG && ro.ivlUnit == IVLUNIT.ALL)
            {
                ro.reduction1 = REDUCTION1.VALUES;
            }
            else if (ro.reduction1 == REDUCTION1.VALUES && ro.ivlUnit != IVLUNIT.ALL)
            {
                ro.reduction1 = REDUCTION1.FIRST;
            }
            #endregion
            return ro;

        }
        /// <summary>
        /// Converts seconds to the largest fitting unit. 0 gives ALL with value 0, 7200 gives HOUR
        /// 2, 90 gives SEC 90 and 259200 gives DAY 3. Above 30 days integer division truncates, so
        /// 40 days gives MONTH 1, exactly 365 days gives MONTH 12 and 400 days gives YEAR 1.
        /// </summary>
        private void convertInterval(int ivlSec, out int ivlVal, out IVLUNIT ivlUnit)
        {
            if(ivlSec == 0)
            {
                ivlVal = 0;
                ivlUnit = IVLUNIT.ALL;
            }
            else if(ivlSec > 365*86400)
            {
                ivlUnit = IVLUNIT.YEAR;
                ivlVal = ivlSec / (365*86400);
            }
            else if (ivlSec > 30 * 86400)
            {
                ivlUnit = IVLUNIT.MONTH;
                ivlVal = ivlSec / (30 * 86400);
            }
            else if (ivlSec % 86400 == 0)
            {
                ivlUnit = IVLUNIT.DAY;
                ivlVal = ivlSec / (86400);
            }
            else if (ivlSec % 3600 == 0)
            {
                ivlUnit = IVLUNIT.HOUR;
                ivlVal = ivlSec / (3600);
            }
            else if (ivlSec % 60 == 0)
            {
                ivlUnit = IVLUNIT.MIN;
                ivlVal = ivlSec / (60);
            }
            else 
            {
                ivlUnit = IVLUNIT.SEC;
                ivlVal = ivlSec;
            }
        }

        //Loads values from XML into a reportTag object
        private reportTag loadReportObjectFromXML_NonIGSS(string xml, out string cellRef)
        {
            reportTag ro = null;
            XmlDataDocument xDoc = new XmlDataDocument();
            xDoc.XmlResolver = null;
            cellRef = null;

            if (xml != "")
            {
                ro = new reportTag(m_dbg, m_conf);
                xDoc.LoadXml(xml);

                XmlElement root = xDoc.DocumentElement;
                XmlNode rootNode = root.ParentNode;
                XmlNode curNode = root.FirstChild;
                XmlNode curSubPar = null;
                int curSubParCount;

                #region load addOtherObject
                while (curNode != null)
                {
                    string tag = curNode.Name;
                    curSubParCount = 0;

                    if (tag.ToUpper() == "ADDOTHEROBJECT")
                    {
                        curSubPar = curNode.FirstChild;
                        curSubParCount = 8;
                        while (curSubPar != null)
                        {
                            curSubParCount++;
                            string temp2 = curSubPar.InnerText.Trim();
                            switch (curSubPar.Name.ToUpper())
                            {
                                // ********** OTHER OBJ PAR PARAMETER
                                case "CELLREFERENCE":
                                    cellRef = temp2;    // CellRef is used to locate the cell
                                    break;
                                case "EVENTNAME":
                                    ro.eventID = m_events.eventIDbyName( temp2);
                                    break;
                                case "EVENTNUMBER":
                                    // Unlike the IGSS loader, a missing or zero event number stays
                                    // 0 here.
                                    int.TryParse(temp2, out ro.eventNumber);
                                    break;
                                case "ADDOTHERTYPE":
                                    ro.tagType = convertOtherType(temp2);
                                    break;
                                case "EXPRESSIONNAME":
                                    // Resolved against the expressions inserted earlier in the
                                    // run. The expression text element is ignored, so only the
                                    // name links the tag to its expression.
                                    ro.expressionID = m_expressions.expresisonIDbyName(temp2);
                                    break;
                                case "EXPRESSIONTXT":       // V7 has the expression
                                    break;
                                case "TEXTINSERTED":
                                    bool.TryParse(temp2, out ro.layout.text.textInserted);
                                    break;
                                case "DFOUND":
                                    bool.TryParse(temp2, out ro.layout.text.dFound);
                                    break;
                                case "EVENTFOUND":
                                    break;                 // not used
                                case "AFTERDATA":
                                    bool.TryParse(temp2, out ro.layout.text.afterData);
                                    break;
                                case "TEXT":
                                    ro.layout.text.text = temp2;
                                    break;
                                case "SHEETNAME":
                                    ro.layout.sheetName = temp2;
                                    break;

                            } // switch
                            curSubPar = curSubPar.NextSibling;
                        } // while                        
                    }
                    curNode = curNode.NextSibling;
                #endregion
                }
            }
            return ro;
        }
        // converts the Non-IGSS-XML types to internal types
        private TAGTYPE convertOtherType(string other)
        {
            switch (other.ToUpper())
            {
                case "EVENT XX OF YY":
                    return TAGTYPE.EVENTINFO_XOFY;
                case "EVENT START TIME":
                    return TAGTYPE.EVENTINFO_START;
                case "EVENT END TIME":
                    return TAGTYPE.EVENTINFO_END;
                case "EVENT DURATION":
                    return TAGTYPE.EVENTINFO_DUR;
                case "REPORT START TIME":
                    return TAGTYPE.RUNTIME_STARTTIME;
                case "REPORT STOP TIME":
                    return TAGTYPE.RUNTIME_STOPTIME;
                case "EXPRESSION":
                    return TAGTYPE.EXPRESSION;
                default:
                    return TAGTYPE.UNKNOWN;
            }
        }
        // convert comments into cells
        private bool convertDestCellCommment(reportTag ro, string cellRef)
        {
            bool ret = false;
            try
            {
                Excel.Worksheet ws = (Excel.Worksheet)m_book.Worksheets[ro.layout.sheetName];
                if (ws != null)
                {
                    Excel.Range lastCell = ws.get_Range("a1", "a1");
                    // The search looks in comments, needs a whole, case-sensitive match, goes row
                    // by row and starts after A1, so A1 itself is examined last.
                    Excel.Range firstFind = ws.Cells.Find(cellRef, lastCell, Excel.XlFindLookIn.xlComments,
                                                          Excel.XlLookAt.xlWhole,
                                                          Excel.XlSearchOrder.xlByRows,
                                                          Excel.XlSearchDirection.xlNext, true, Type.Missing, Type.Missing);
                    // When no cell matches, the method returns false without counting a failure,
                    // and the caller silently deletes the tag.
                    if (firstFind != null)
                    {
                        // The old comment is deleted first because the new one is then added to
                        // the same cell. The size reported by getTagComment is applied to the
                        // comment's shape.
                        firstFind.Comment.Delete();
                        int width, height;
                        firstFind.AddComment(ro.getTagComment(out width, out height, m_events, m_expressions));
                        firstFind.Comment.Shape.Width = width;
                        firstFind.Comment.Shape.Height = height;
                        ret = true;
                    }
                }
            }
            catch (Exception e)
            {
                // catch all
                m_dbg.logException(0, e,
                           "Failed to convert Dest Cell Comment. sheet {0} object {1}@{2}. Tag deleted",
                           ro.layout.sheetName, ro.objName, ro.areaName);
                // Counted here because the caller sees only false and deletes the tag. An unknown
                // sheet name in the layout also ends up in this catch.
                m_failedTags++;
            }
            return ret;
        }

        // convert V7 Strings to V8 enums
        private IGSS.ETYPE etypeFromV7String( string strEtype)
        {
            // V7 ETYPE
            // DIGITAL
            // ANALOGUE
            // COUNTER
            // TABLE
            // STRING

            switch (strEtype.ToUpper())
            {
                case "DIGITAL":
                    return IGSS.ETYPE.DIGITAL;
                case "ANALOGUE":
                    return IGSS.ETYPE.ANALOGUE;
                case "COUNTER":
                    return IGSS.ETYPE.COUNTER;
                case "TABLE":
                    return IGSS.ETYPE.TABLE;
                case "STRING":
                    return IGSS.ETYPE.STRING;

                default:
                    return default(IGSS.ETYPE);
            }
        }
        /// <summary>
        /// Maps the old data-source labels. A bare "GenHDM Data" returns cur unchanged because the
        /// hour, day or month choice comes from elsewhere. Anything else gives UNKNOWN.
        /// </summary>
        private DATASOURCE dataSourceFromV7String(string strSource, DATASOURCE cur)
        {
            // V7 reduction    V8 reduction
            // Log Data        LOG
            // BCL Data        BCL
            // GenHDM Data/Hour    HDM_HOUR
            // GenHDM Data/Day     HDM_DAY
            // GenHDM Data/Month   HDM_MONTH
            switch (strSource.ToUpper())
            {
                case "LOG DATA":
                    return DATASOURCE.LOG;
                case "BCL DATA":
                    return DATASOURCE.BCL;
                case "GENHDM DATA/HOUR":
                    return DATASOURCE.HDM_HOUR;
                case "GENHDM DATA/DAY":
                    return DATASOURCE.HDM_DAY;
                case "GENHDM DATA/MONTH":
                    return DATASOURCE.HDM_MONTH;
                // post Release 630
                case "GENHDM DATA":
                    return cur;         // do not change data source HOUR,DAY,MONTH
                default:
                    return DATASOURCE.UNKNOWN;
            }
        }
        /// <summary>
        /// The whole label, converted to upper case, must match, including the parentheses in
        /// "Value(s)" and "Actual(Last value)". Any other text gives UNKNOWN.
        /// </summary>
        private REDUCTION1 reduction1FromV7String(string strRed)
        {
            // V7 reduction                 V8 Reduction
            // Average                      AVG
            // Minimum                      MIN
            // Maximum                      MAX
            // Sum                          SUM
            // Count                        COUNT
            // StDev                        STDEV
            // VAR                          VAR
            // Difference                   DIFF
            // Actual(Last value)           ACT
            // First Value                  FIRST
            // Floating average             WGTAVG
            // Changes                      CHG
            // Value(s)                     VALUES
            // Period(s)                    PERIOD
            // Text string                  STRING
            // Previous Value               PREVVAL
            switch (strRed.ToUpper())
            {
                case "AVERAGE":
                    return REDUCTION1.AVG;
                case "MINIMUM":
                    return REDUCTION1.MIN;
                case "MAXIMUM":
                    return REDUCTION1.MAX;
                case "SUM":
                    return REDUCTION1.SUM;
                case "COUNT":
                    return REDUCTION1.COUNT;
                case "STDEV":
                    return REDUCTION1.STDEV;
                case "VAR":
                    return REDUCTION1.VAR;
                case "DIFFERENCE":
                    return REDUCTION1.DIFF;
                case "ACTUAL(LAST VALUE)":
                    return REDUCTION1.ACT;
                case "FIRST VALUE":
                    return REDUCTION1.FIRST;
                case "FLOATING AVERAGE":
                    return REDUCTION1.WGTAVG;
                case "CHANGES":
                    return REDUCTION1.CHG;
                case "VALUE(S)":
                    return REDUCTION1.VALUES;
                case "PERIOD(S)":
                    return REDUCTION1.PERIOD;
                case "TEXT STRING":
                    return REDUCTION1.STRING;
                case "PREVIOUS VALUE":
                    return REDUCTION1.PREVVAL;
                default:
                    return REDUCTION1.UNKNOWN;
            }
        }
        /// <summary>
        /// Same matching rule as reduction1FromV7String, with its own set of labels. Labels shared
        /// by both tables, such as "Average", map to the REDUCTION2 member of the same name.
        /// </summary>
        private REDUCTION2 reduction2FromV7String(string strRed)
        {
            // V7 reduction        V8 Additional Reduction
            // Average              AVG
            // Minimum              MIN
            // Maximum              MAX
            // Sum                  SUM
            // Count                COUNT
            // StDev                STDEV
            // Var                  VAR
            // Difference           DIFF
            // Value Time           VALUETIME
            // Start Time           STARTTIME
            // Stop Time            STOPTIME
            // Value at Start Time  VALATSTART
            // Value at Stop Time   VALATSTOP
            // Duration(Period)     DURATIONPER
            // Duration(Sum Period) DURATIONSUM
            switch (strRed.ToUpper())
            {
                case "AVERAGE":
                    return REDUCTION2.AVG;
                case "MINIMUM":
                    return REDUCTION2.MIN;
                case "MAXIMUM":
                    return REDUCTION2.MAX;
                case "SUM":
                    return REDUCTION2.SUM;
                case "COUNT":
                    return REDUCTION2.COUNT;
                case "STDEV":
                    return REDUCTION2.STDEV;
                case "VAR":
                    return REDUCTION2.VAR;
                case "DIFFERENCE":
                    return REDUCTION2.DIFF;
                case "VALUE TIME":
                    return REDUCTION2.VALUETIME;
                case "START TIME":
                    return REDUCTION2.STARTTIME;
                case "STOP TIME":
                    return REDUCTION2.STOPTIME;
                case "VALUE AT START TIME":
                    return REDUCTION2.VALATSTART;
                case "VALUE AT STOP TIME":
                    return REDUCTION2.VALATSTOP;
                case "DURATION(PERIOD)":
                    return REDUCTION2.DURATIONPER;
                case "DURATION(SUM PERIOD)":
                    return REDUCTION2.DURATIONSUM;
                default:
                    return REDUCTION2.UNKNOWN;
            }
        }
        /// <summary>
        /// Only the two labels shown are recognised, without regard to case. Anything else gives
        /// UNKNOWN.
        /// </summary>
        private DIRECTION directionFromV7String( string strDir)
        {
            // V7 Direction
            // Top to bottom
            // Left to right
            switch (strDir.ToUpper())
            {
                case "TOP TO BOTTOM":
                    return DIRECTION.TOP2BOTTOM;
                case "LEFT TO RIGHT":
                    return DIRECTION.LEFT2RIGHT;
                default:
                    return DIRECTION.UNKNOWN;
            }
        }
        //Loads values from XML into a Event object
        public Event loadEventFromXML(string xml)
        {
            Event ev = new Event(m_dbg);
            XmlDataDocument xDoc = new XmlDataDocument();
            xDoc.XmlResolver = null;

            if (xml != "")
            {
                xDoc.LoadXml(xml);

                XmlElement root = xDoc.DocumentElement;
                XmlNode rootNode = root.ParentNode;
                XmlNode curNode = root.FirstChild;
                XmlNode curSubPar = null;

                if (curNode != null)
                {
                    string tag = curNode.Name;
                    int curSubParCount = 0;

                    if (tag.ToUpper() == "EVENTLIST")
                    {
                        curSubPar = curNode.FirstChild;
                        curSubParCount = 1;

                        while (curSubPar != null)
                        {
                            curSubParCount++;
                            string cVal = curSubPar.InnerText.Trim();
                            int tryInt;
                            switch (curSubPar.Name.ToUpper())
                            {
                                // ********** EVENT PARAMETER
                                case "EVENTNAME":
                                    ev.name = cVal;
                                    break;
                                case "EVENTSTARTOBJ":
                                    ev.startObj = cVal;
                                    break;
                                case "EVENTSTARTOBJAREA":
                                    ev.startArea = cVal;
                                    break;
                                case "EVENTENDOBJ":
                                    ev.endObj = cVal;
                                    break;
                                case "EVENTENDOBJAREA":
                                    ev.endArea = cVal;
                                    break;
                                case "EVENTSTDATASRC":
                                    ev.startDataSrc = dataSourceFromV7String(cVal, DATASOURCE.UNKNOWN);
                                    break;
                                case "EVENTSPDATASRC":
                                    ev.endDataSrc = dataSourceFromV7String(cVal, DATASOURCE.UNKNOWN);
                                    break;
                                case "USESTARTCONT":
                                    // Only the text "true", in any case, sets the flag. Any other
                                    // value, including "1", leaves it false.
                                    ev.useStartCond = cVal.ToUpper() == "TRUE";
                                    break;
                                case "USEENDCONT":
                                    ev.useEndCond = cVal.ToUpper() == "TRUE";
                                    break;

                                case "EVENTDURATION":
                                    // Failed parses store 0 in the target field, so a missing or
                                    // malformed duration, condition or exclude value becomes 0.
                                    int.TryParse(cVal, out ev.duration);
                                    break;
                                case "EVENTSTARTCONT":
                                    int.TryParse(cVal, out ev.startCond);
                                    break;
                                case "EVENTENDCONT":
                                    int.TryParse(cVal, out ev.endCond);
                                    break;
                                case "FIRSTEVENTEXCLUDE":
                                    int.TryParse(cVal, out ev.excludeT1);
                                    break;
                                case "SECONDEVENTEXCLUDE":
                                    int.TryParse(cVal, out ev.excludeT2);
                                    break;
                                case "EVENTSTARTOBJATOM":
                                    // Depends on element order. The start data source must appear
                                    // earlier in the XML. With LOG the number is taken as an atom,
                                    // otherwise as a reduction, so an atom element that comes
                                    // before its data source is read as a reduction.
                                    if (int.TryParse(cVal, out tryInt))
                                    {
                                        if (ev.startDataSrc == DATASOURCE.LOG)
                                            ev.startAtom = (IGSS.IGSS_ATOMIX)tryInt;
                                        else
                                            ev.startReduction = (IGSS.DR)tryInt;
                                    }
                                    break;

                                case "EVENTSTOPOBJATOM":
                                    if (int.TryParse(cVal, out tryInt))
                                    {
                                        if (ev.endDataSrc == DATASOURCE.LOG)
                                            ev.endAtom = (IGSS.IGSS_ATOMIX)tryInt;
                                        else
                                            ev.endReduction = (IGSS.DR)tryInt;
                                    }
                                    break;

                            } // switch
                            curSubPar = curSubPar.NextSibling;
                        } // while
                    }
                }
            }
            return ev;
        }
        /// <summary>
        /// Parses one expression from the root's first child, which must be named EXPRESSION. It
        /// sets name, text, reductions and interval, then rewrites each bracketed tag reference in
        /// the text so that it carries the data source.
        /// </summary>
        public Expression loadExpressionFromXML(string xml)
        {
            Expression exp = new Expression(m_conf, m_dbg);
            XmlDataDocument xDoc = new XmlDataDocument();
            xDoc.XmlResolver = null;

            if (xml != "")
            {
                xDoc.LoadXml(xml);

                XmlElement root = xDoc.DocumentElement;
                XmlNode rootNode = root.ParentNode;
                XmlNode curNode = root.FirstChild;
                XmlNode curSubPar = null;

                if (curNode != null)
                {
                    string tag = curNode.Name;
                    int curSubParCount = 0;

                    if (tag.ToUpper() == "EXPRESSION")
                    {
                        // The source is kept locally and never stored on the expression. It only
                        // supplies the number appended to each tag reference below.
                        DATASOURCE source = DATASOURCE.UNKNOWN;
                        curSubPar = curNode.FirstChild;
                        curSubParCount = 1;

                        while (curSubPar != null)
                        {
                            string cVal = curSubPar.InnerText.Trim();
                            int tryInt;
                            switch (curSubPar.Name.ToUpper())
                            {
                                // ********** EXPRESSION PARAMETER
                                case "EXPID":
                                    exp.name = cVal;
                                    break;
                                case "EXPTEXT":
                                    exp.expText = cVal;
                                    break;
                                case "EXPINTERVAL":
                                    break;
                                case "DATASOURCE":
                                    source = dataSourceFromV7String(cVal, source);
                                    break;
                                case "REDUCTION":
                                    exp.reduction1 = reduction1FromV7String(cVal);
                                    break;
                                case "ADDITIONALRED":
                                    exp.reduction2 = reduction2FromV7String(cVal);
                                    break;
                                case "EXPINTERVALVAL":
                                    if (int.TryParse(cVal, out tryInt))
                                    { convertInterval(tryInt, out exp.ivlVal, out exp.ivlUnit); }
                                    break;
                                case "GENHDM":
                                    // Only non-empty text is mapped, because an empty label would
                                    // turn an earlier DATASOURCE value into UNKNOWN.
                                    if (cVal.Trim().Length > 0)
                                        source = dataSourceFromV7String(cVal, source);
                                    break;
                            } // switch
                            curSubPar = curSubPar.NextSibling;
                        } // while

                        // replace tag names with new apendice
                        int tagIdx = exp.expText.IndexOf('[');
                        string newExp = "";
                        string appendice = "";
                        while (tagIdx >= 0)
                        {
                            // The replace runs on the remaining text in every pass, so colons
                            // after the first '[' are all turned into '!', while text without any
                            // '[' keeps its colons.
                            exp.expText = exp.expText.Replace(':', '!');

                            int endIdx = exp.expText.IndexOf(']', tagIdx);
                            newExp += exp.expText.Substring(0, endIdx);
                            appendice = String.Format("!{0}]", (int)source);
                            newExp += appendice;
                            exp.expText = exp.expText.Substring(endIdx + 1);

                            tagIdx = exp.expText.IndexOf('[');
                        }
                        exp.expText = newExp + exp.expText;
                    }
                }
            }
            return exp;
        }


        //Loads values from XML  - sheets
        private List<string> LoadSheetsFromXML(string xml)
        {
            List<string> sheets = new List<string>();

            if (xml != "")
            {
                XmlDataDocument xDoc = new XmlDataDocument();
                xDoc.XmlResolver = null;
                xDoc.LoadXml(xml);
                XmlElement root = xDoc.DocumentElement;
                XmlNode rootNode = root.ParentNode;
                XmlNode curNode = root.FirstChild;
                string itemName = "";
                string itemValue = "";

                while (curNode != null)
                {
                    string tag = curNode.Name.ToUpper();

                    if (tag == "RMSSHEETS")
                    {
                        XmlNode subNode = curNode.FirstChild;

                        while (subNode != null)
                        {
                            itemName = subNode.Name;

                            if (itemName != null)
                            {
                                itemValue = subNode.InnerText.Trim();
                                sheets.Add(itemValue);
                            }

                            subNode = subNode.NextSibling;
                        } // while

                        itemValue = "";
                    } // if - sheetlist
                    curNode = curNode.NextSibling;
                } // while - root
            }

            return sheets;
        }

        //Loads values from XML  - location
        private REPORTLOCATION LoadLocationFromXML(string xml)
        {
            REPORTLOCATION repLoc = new REPORTLOCATION();
            XmlDataDocument xDoc = new XmlDataDocument();
            xDoc.XmlResolver = null;

            if (xml != "")
            {
                xDoc.LoadXml(xml);

                XmlElement root = xDoc.DocumentElement;
                XmlNode rootNode = root.ParentNode;
                XmlNode curNode = root.FirstChild;
                XmlNode curSubPar = null;

                if (curNode != null)
                {
                    string tag = curNode.Name;
                    int curSubParCount = 0;

                    if (tag.ToUpper() == "FILELOCATION")
                    {
                        curSubPar = curNode.FirstChild;
                        curSubParCount = 1;

                        while (curSubPar != null)
                        {
                            curSubParCount++;
                            string cVal = curSubPar.InnerText.Trim();
                            switch (curSubPar.Name.ToUpper())
                            {
                                // ********** LOCATION PARAMETER

                                case "REPORTTEMP":
                                    repLoc.useTemplateAsName = cVal.ToUpper() == "TRUE";
                                    break;
                                case "FILENAMECHK":
                                    repLoc.useUserFileName = cVal.ToUpper() == "TRUE";
                                    break;
                                case "FILENAME":
                                    repLoc.fileName = cVal;
                                    break;
                                case "REPORTSTDATE":
                                    repLoc.addStartTime = cVal.ToUpper() == "TRUE";
                                    break;
                                case "HTMLREPTEMP":
                                    repLoc.useTemplateAsHTMLname = cVal.ToUpper() == "TRUE";
                                    break;
                                case "HTMLFILENAME":
                                    repLoc.useUserHTMLname = cVal.ToUpper() == "TRUE";
                                    break;
                                case "HTMLFILEPATH":
                                    repLoc.htmlName = cVal;
                                    break;
                                case "MULTIPAGEHTML":
                                    // A multi-page flag of true selects one web page per sheet,
                                    // and any other value selects a single page for the whole
                                    // book.
                                    repLoc.webPageType = (cVal.ToUpper() == "TRUE"?PAGETYPE.SHEET:PAGETYPE.BOOK);
                                    break;
                                case "HTMLDATE":
                                    repLoc.addHTMLstartTime = cVal.ToUpper() == "TRUE";
                                    break;
                                case "EXPORTFOLDER":
                                    repLoc.exportFolder = cVal;
                                    break;
                                case "DAY":
                                    repLoc.createDayFolder = cVal.ToUpper() == "TRUE";
                                    break;
                                case "MONTH":
                                    repLoc.createMonthFolder = cVal.ToUpper() == "TRUE";
                                    break;
                                case "YEAR":
                                    repLoc.createYearFolder = cVal.ToUpper() == "TRUE";
                                    break;
                            } // switch
                            curSubPar = curSubPar.NextSibling;
                        } // while
                    }
                }
            }
            // use the defaults from the samples
            repLoc.repPerVal = 1;
            repLoc.repPerUnit = IVLUNIT.HOUR;
            repLoc.utc = false;
            repLoc.htmfFmt = HTMLFMT.HTML;

            return repLoc;
        }

    }
}
