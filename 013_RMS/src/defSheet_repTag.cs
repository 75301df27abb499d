/*
 * Mirrors the rows of the DefineReportTags definition sheet in tagList, keyed by report ID, and
 * keeps each tag's design-sheet cell marked with a comment and an optional range name. The
 * constructor sets up the sheet through the base class and then loads every row that reads back as
 * a tag. Insert and update write the sheet row first and touch tagList only if that write
 * succeeds. The listInvolvedTags_ methods report which tags a change to an event, server or
 * foreign source would affect. The matching cleanUpTags_ methods apply that change: they clear
 * event links on data tags and delete event-info tags, or delete data tags bound to the removed
 * server or source.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Office.Interop.Excel;
using System.Windows.Forms;
using System.Globalization;

namespace RMS
{
    public class defSheet_repTag : defSheet_base
    {
        public const String IDprefix = "DAT";
        /// <summary>
        /// Tags loaded from or written to the sheet, keyed by reportID. The key must equal the
        /// tag's own reportID, because updates remove and re-add entries by that field.
        /// </summary>
        public Dictionary<String, reportTag> tagList;

        /// <summary>
        /// Event and expression definitions handed to getTagComment when a tag's cell comment is
        /// built.
        /// </summary>
        private defSheet_Events m_reportEvents;
        private defSheet_expressions m_reportExpressions;

        /// <summary>
        /// prepareSheet runs before loadTag so that the rows read come from the prepared m_sheet.
        /// </summary>
        public defSheet_repTag(Microsoft.Office.Interop.Excel.Application app, RMSconfig conf, IGSS.dbglog dbg, defSheet_Events reportEvents, defSheet_expressions reportExpressions)
            : base("DefineReportTags", app, conf, dbg, true, IDprefix)
        {
            m_reportEvents = reportEvents;
            m_reportExpressions = reportExpressions;

            prepareSheet();
            loadTag();
        }

        public void loadTag()
        {
            // Data rows start at sheet row 6, below the headers written in row 4. With maxDataRows
            // of 100, the loop reads rows 6 through 105.
            int rd = maxDataRows;
            tagList = new Dictionary<string, reportTag>();
            // Reset on every load so that the dialog below lists only entries gathered during this
            // pass.
            m_errlist = new List<string>();

            for (int i = 6; i < rd + 6; i++)
            {
                reportTag ro = new reportTag(m_dbg,m_conf);
                // Rows that readFromSheet rejects are skipped and never enter tagList.
                if (ro.readFromSheet(m_sheet, i, 1))
                {
                    if (ro.tagType == TAGTYPE.IGSSDATA)
                    {
                        // For IGSS data tags, checkobject may update the address, object name and
                        // area name through its ref arguments. When it returns true, the row is
                        // rewritten so the sheet holds the refreshed values.
                        if (checkobject(ro.reportID, ref ro.oan, ref ro.objName, ref ro.areaName))
                        {
                            ro.writeToSheet(m_sheet, i, 1);
                        }
                    }
                    // Dictionary.Add throws on a repeated key, so two rows with the same reportID
                    // stop the load at the second one.
                    tagList.Add(ro.reportID, ro);
                }
            }  
            if (m_errlist.Count > 0)
            {
                // Shown modally once, after every row has been read, so all collected entries
                // appear in a single dialog rather than one per row.
                TagsMissing missingTagDlg = new TagsMissing(m_errlist, Properties.Resources.IDS_ERRCALLLER_REPTAG);
                missingTagDlg.ShowDialog();
            }
        }

        /// <summary>
        /// Lays out the header row after the base sheet setup. Thirty-nine column names go across
        /// row 4 starting at column 1, and c advances after each write, so each label's column
        /// follows from its place in this list.
        /// </summary>
        protected override void createWorkSheet()
        {
            base.createWorkSheet();
            int c = 1;
            int r = 4;
            m_sheet.Cells[r, c++].Value2 = "reportID";
            m_sheet.Cells[r, c++].Value2 = "tagType";
            m_sheet.Cells[r, c++].Value2 = "oan - ServerType";
            m_sheet.Cells[r, c++].Value2 = "oan - ServerID";
            m_sheet.Cells[r, c++].Value2 = "oan - oan";
            m_sheet.Cells[r, c++].Value2 = "objName";
            m_sheet.Cells[r, c++].Value2 = "areaName";
            m_sheet.Cells[r, c++].Value2 = "atom";
            m_sheet.Cells[r, c++].Value2 = "type";
            m_sheet.Cells[r, c++].Value2 = "inputReduction";
            m_sheet.Cells[r, c++].Value2 = "eventName";
            m_sheet.Cells[r, c++].Value2 = "eventNumber";

            m_sheet.Cells[r, c++].Value2 = "dataSource";
            m_sheet.Cells[r, c++].Value2 = "ivlVal";
            m_sheet.Cells[r, c++].Value2 = "ivlUnit";
            m_sheet.Cells[r, c++].Value2 = "reduction1";
            m_sheet.Cells[r, c++].Value2 = "condition";
            m_sheet.Cells[r, c++].Value2 = "additionalRed";
            m_sheet.Cells[r, c++].Value2 = "expressionID";

            m_sheet.Cells[r, c++].Value2 = "almreduc1";
            m_sheet.Cells[r, c++].Value2 = "almreduc2";
            m_sheet.Cells[r, c++].Value2 = "almGrouping";
            m_sheet.Cells[r, c++].Value2 = "almNo - ServerID";
            m_sheet.Cells[r, c++].Value2 = "almNo - almno";

            m_sheet.Cells[r, c++].Value2 = "picW";
            m_sheet.Cells[r, c++].Value2 = "picH";

            m_sheet.Cells[r, c++].Value2 = "cmdArg";
            m_sheet.Cells[r, c++].Value2 = "rangeName";

            m_sheet.Cells[r, c++].Value2 = "layout.timeStamps";
            m_sheet.Cells[r, c++].Value2 = "layout.qual_grp";
            m_sheet.Cells[r, c++].Value2 = "layout.limitOutput";
            m_sheet.Cells[r, c++].Value2 = "layout.skipCell";
            m_sheet.Cells[r, c++].Value2 = "layout.sheetName";
            m_sheet.Cells[r, c++].Value2 = "layout.direction";
            m_sheet.Cells[r, c++].Value2 = "layout.cellCount";

            m_sheet.Cells[r, c++].Value2 = "layout.text.textInserted";
            m_sheet.Cells[r, c++].Value2 = "layout.text.dFound";
            m_sheet.Cells[r, c++].Value2 = "layout.text.afterData";
            m_sheet.Cells[r, c++].Value2 = "layout.text.text";
        }

        /// <summary>
        /// Brings the tag's design-sheet cell (ro.refFrom) in line with the tag: it optionally
        /// rebuilds the cell comment, then attaches the range name. Any Excel error is logged with
        /// the tag ID and swallowed, so callers carry on even if the cell was not marked.
        /// </summary>
        private void markSelectedCellOnDesignSheet(reportTag ro, bool setComment)
        {
            try
            {
                Microsoft.Office.Interop.Excel.Range refCell = ro.refFrom;
                
                if (setComment)
                {
                    int w, h;
                    // getTagComment returns the comment text and, through the out parameters, the
                    // width and height for the comment box.
                    string t = ro.getTagComment(out w,out h,m_reportEvents, m_reportExpressions);
                    // An existing comment is removed first, because Excel's AddComment fails on a
                    // cell that already has one.
                    if (refCell.Comment != null)
                    {
                        refCell.Comment.Delete();
                    }
                    refCell.AddComment(t);
                    refCell.Comment.Shape.Width = (float)w;
                    refCell.Comment.Shape.Height = (float)h;

                    // An empty cell receives "0" so the marked cell holds a value; cells that
                    // already have content keep it.
                    if (refCell.Value2 == null || refCell.Value2.ToString().Length == 0)
                        refCell.Value2 = "0";
                }

                // The name is set only when it is non-empty and Utilities.doesNameExist reports it
                // absent, so a name already defined in the workbook is not reassigned to this
                // cell.
                if (ro.rangeName != null && ro.rangeName.Length > 0 && !Utilities.doesNameExist(m_xlApp, ro.rangeName))
                {
                    refCell.Name = ro.rangeName;
                }
            }
            catch (Exception e)
            {
                m_dbg.logException(0, e, "defSheet_repTag.markSelectedCellOnDesignSheet. ID {0}", ro.reportID);
            }
        }

        /// <summary>
        /// Convenience overload that always rebuilds the cell comment.
        /// </summary>
        public void insertReportObject(reportTag ro, Microsoft.Office.Interop.Excel.Range refCell)
        {
            insertReportObject(ro, refCell, true);
        }
        /// <summary>
        /// Places a new tag in the first free sheet row under a freshly issued ID. loadedFromRow,
        /// refFrom and the tagList entry are set only when writeToSheet succeeds; on failure ro
        /// still carries the new ID but is not tracked.
        /// </summary>
        public void insertReportObject(reportTag ro, Microsoft.Office.Interop.Excel.Range refCell, bool setComment)
        {
            int y;
            y = findFirstFreeRow();
            ro.reportID = getID();
            if (ro.writeToSheet(m_sheet, y, 1))
            {
                ro.loadedFromRow = y;
                ro.refFrom = refCell;
                tagList.Add(ro.reportID, ro);
                markSelectedCellOnDesignSheet(ro, setComment);
            }


        }

        /// <summary>
        /// Rewrites the tag at the row it was loaded or inserted from, refreshes its design cell
        /// with a comment, and replaces the tagList entry. Remove followed by Add works whether or
        /// not the ID is present, whereas Add alone would throw on an existing key.
        /// </summary>
        public void updateReportObject(reportTag ro)
        {
            if (ro.writeToSheet(m_sheet, ro.loadedFromRow, 1))
            {
                markSelectedCellOnDesignSheet(ro, true);
                tagList.Remove(ro.reportID);
                tagList.Add(ro.reportID, ro);
            } 
        }

        /// <summary>
        /// Moves the tag when the target row or column differs: the old cell loses its comment and
        /// value, and refFrom becomes the cell at the new position on the same worksheet. The
        /// update that follows then places the comment on the new cell.
        /// </summary>
        public void updateReportObject(reportTag ro, TARGETCELL newTarget)
        {
            if (ro.refFrom.Row != newTarget.row || ro.refFrom.Column != newTarget.col)
            {
                if (ro.refFrom.Comment != null)
                {
                    ro.refFrom.Comment.Delete();
                }
                ro.refFrom.Value2 = null;
                ro.refFrom = ro.refFrom.Worksheet.Cells[newTarget.row, newTarget.col];
            }
            updateReportObject(ro);
        }

        /// <summary>
        /// Returns null for an unknown ID instead of throwing.
        /// </summary>
        public reportTag getReportObject(String id)
        {
            reportTag o;
            if (tagList.TryGetValue(id, out o))
                return o;
            return null;
        }

        /// <summary>
        /// Blanks columns 1 through 27 of the tag's row and drops the tag from tagList; when
        /// refCell is given, that design cell also loses its comment and content. An unknown ID
        /// does nothing. Errors are logged, with the cell's row and column when refCell is known,
        /// and are not rethrown.
        /// </summary>
        public void deleteReportObject(String id, Microsoft.Office.Interop.Excel.Range refCell)
        {
            try
            {
                reportTag ro;

                if (tagList.TryGetValue(id, out ro))
                {
                    for (int i = 1; i < 28; i++)
                    {
                        m_sheet.Cells[ro.loadedFromRow, i].Value2 = "";
                    }
                    tagList.Remove(id);
                    if (refCell != null)
                    {
                        if (refCell.Comment != null)
                        {
                            refCell.Comment.Delete();
                        }
                        refCell.Value2 = "";
                    }
                }
            }
            catch (Exception e)
            {
                if (refCell != null)
                {
                    m_dbg.logException(0, e, "defSheet_repTag.deleteReportObject: ID {0} r {1} c{2}", id, refCell.Row, refCell.Column);
                }
                else
                {
                    m_dbg.logException(0, e, "defSheet_repTag.deleteReportObject: ID {0} ", id);
                }
            }
         }
        /// <summary>
        /// Builds one line per tag that a removal of eventID would affect, in the form "reportID:
        /// sheet!column row : message". The column text comes from Utilities.getColStrBycolNo, and
        /// the message depends on whether the tag would be changed or deleted.
        /// </summary>
        public List<String> listInvolvedTags_Event(String eventID)
        {
            List<String> misses = new List<String>();
            // Excel's culture is set for the interop calls below, and the previous culture is
            // restored before returning.
            CultureInfo previousCi = Utilities.SetXLculture();

            //objects using the Event
            foreach (KeyValuePair<String, reportTag> pair in tagList)
            {
                reportTag ro = pair.Value;
                Microsoft.Office.Interop.Excel.Range r = Utilities.findReferencingCell(m_xlApp.ActiveWorkbook, ro.reportID, m_dbg);
                // Tags with no referencing cell in the active workbook are left out of the list.
                if (r != null)
                {
                    switch (ro.tagType)
                    {
                        // Data tags only lose their event link (see cleanUpTags_Event), so they
                        // are reported with the change response.
                        case TAGTYPE.IGSSDATA:
                            if (ro.eventID == eventID)
                            {
                                misses.Add(String.Format("{0}: {1}!{2}{3} : {4}", ro.reportID, r.Worksheet.Name, Utilities.getColStrBycolNo(r.Column), r.Row, Properties.Resources.IDS_RESP_CHANGE));
                            }
                            break;
                        // Event-info tags are deleted together with their event, so they get the
                        // delete response.
                        case TAGTYPE.EVENTINFO_XOFY:
                        case TAGTYPE.EVENTINFO_START:
                        case TAGTYPE.EVENTINFO_END:
                        case TAGTYPE.EVENTINFO_DUR:
                            if (ro.eventID == eventID)
                            {
                                misses.Add(String.Format("{0}: {1}!{2}{3} : {4}", ro.reportID, r.Worksheet.Name, Utilities.getColStrBycolNo(r.Column), r.Row, Properties.Resources.IDS_RESP_DELETE));
                            }
                            break;
                    }
                }
            }
            Utilities.SetCulture(previousCi);
            return misses;
        }

        /// <summary>
        /// Gathers lines for a server in two steps: first those for every event that
        /// listInvolvedEvents_server links to it, through the workbook's reportObjects instance,
        /// then the data tags addressed to the server itself.
        /// </summary>
        public List<String> listInvolvedTags_Server(String srvID)
        {
            List<String> misses = new List<String>();
            CultureInfo previousCi = Utilities.SetXLculture();
            foreach (String eventID in Globals.ThisWorkbook.reportEvents.listInvolvedEvents_server(srvID))
            {
                misses.AddRange(Globals.ThisWorkbook.reportObjects.listInvolvedTags_Event(eventID));
            }

            foreach (KeyValuePair<String, reportTag> pair in tagList)
            {
                reportTag ro = pair.Value;
                Microsoft.Office.Interop.Excel.Range r = Utilities.findReferencingCell(m_xlApp.ActiveWorkbook, ro.reportID, m_dbg);
                if (r != null)
                {
                    switch (ro.tagType)
                    {
                        case TAGTYPE.IGSSDATA:
                            // A data tag belongs to the server when its address type is
                            // IGSS_FOREIGN and its serverID equals the config index derived from
                            // srvID. This is the same index under which loadServers registers the
                            // server's addresses.
                            if (ro.oan.serverType == RMSSERVERTYPE.IGSS_FOREIGN && ro.oan.serverID == DataServer.confIndexFromID(srvID))
                            {
                                String s = String.Format("{0}: {1}!{2}{3} : {4}", ro.reportID, r.Worksheet.Name, Utilities.getColStrBycolNo(r.Column), r.Row, Properties.Resources.IDS_RESP_CHANGE);
                                // Skips a line already present, for example a data tag that was
                                // already listed through one of the server's events with the same
                                // change message.
                                if (!misses.Contains(s))
                                {
                                    misses.Add(s);
                                }
                            }
                            break;
                    }
                }
            }
            Utilities.SetCulture(previousCi);
            return misses;
        }

        /// <summary>
        /// Same two-step gathering as listInvolvedTags_Server, but for a foreign data source: lines
        /// for events linked to the source first, then data tags bound to it.
        /// </summary>
        public List<String> listInvolvedTags_ForeignSrc(String srcID)
        {
            List<String> misses = new List<String>();
            CultureInfo previousCi = Utilities.SetXLculture();
            foreach (String eventID in Globals.ThisWorkbook.reportEvents.listInvolvedEvents_ForeignSrc(srcID))
            {
                misses.AddRange(Globals.ThisWorkbook.reportObjects.listInvolvedTags_Event(eventID));
            }

            foreach (KeyValuePair<String, reportTag> pair in tagList)
            {
                reportTag ro = pair.Value;
                Microsoft.Office.Interop.Excel.Range r = Utilities.findReferencingCell(m_xlApp.ActiveWorkbook, ro.reportID, m_dbg);
                if (r != null)
                {
                    switch (ro.tagType)
                    {
                        case TAGTYPE.IGSSDATA:
                            // Here a tag matches when its address is SQL_FOREIGN and its oan field
                            // holds the source's config index, cast to IGSSOBJOAN for the
                            // comparison.
                            if (ro.oan.serverType == RMSSERVERTYPE.SQL_FOREIGN && ro.oan.oan == (IGSS.IGSSOBJOAN)ForeignDataSource.confIndexFromID(srcID))
                            {
                                String s = String.Format("{0}: {1}!{2}{3} : {4}", ro.reportID, r.Worksheet.Name, Utilities.getColStrBycolNo(r.Column), r.Row, Properties.Resources.IDS_RESP_CHANGE);
                                if (!misses.Contains(s))
                                {
                                    misses.Add(s);
                                }
                            }
                            break;
                    }
                }
            }
            Utilities.SetCulture(previousCi);
            return misses;
        }

        /// <summary>
        /// Applies the removal of eventID. Data tags that use it keep their row but lose the event
        /// (empty ID, number 0) and are rewritten. Event-info tags for it are deleted along with
        /// their design cell. Finally, the report options drop the event.
        /// </summary>
        public void cleanUpTags_Event(String eventID)
        {
            List<String> eventInfoTagstoDelete = new List<string>();
            List<reportTag> igssTagsToCleanup = new List<reportTag>();

            // The loop only collects tags, because updateReportObject and deleteReportObject both
            // change tagList, and changing a Dictionary while enumerating it throws
            // InvalidOperationException.
            foreach (KeyValuePair<String, reportTag> pair in tagList)
            {
                reportTag ro = pair.Value;
                switch (ro.tagType)
                {
                    case TAGTYPE.IGSSDATA:
                        if (ro.eventID == eventID)
                        {
                            ro.eventID = "";
                            ro.eventNumber = 0;
                            igssTagsToCleanup.Add(ro);
                        }
                        break;
                    case TAGTYPE.EVENTINFO_XOFY:
                    case TAGTYPE.EVENTINFO_START:
                    case TAGTYPE.EVENTINFO_END:
                    case TAGTYPE.EVENTINFO_DUR:
                        if (ro.eventID == eventID)
                        {
                            eventInfoTagstoDelete.Add(ro.reportID);
                        }
                        break;
                }
            }

            foreach (reportTag ro in igssTagsToCleanup)
            {
                updateReportObject(ro);
            }
            Microsoft.Office.Interop.Excel.Range refCell;
            foreach (String deletingTagID in eventInfoTagstoDelete)
            {
                // The design cell is looked up by ID. When none is found, deleteReportObject
                // receives null and only clears the sheet row.
                refCell = Utilities.findReferencingCell(m_xlApp.ActiveWorkbook, deletingTagID, m_dbg);
                deleteReportObject(deletingTagID, refCell);
            }
            Globals.ThisWorkbook.reportOptions.cleanupReportOptions_event(eventID);
        }

        /// <summary>
        /// First clears every event linked to the server, then deletes the data tags addressed to
        /// it that still have a referencing cell; tags without such a cell stay in place.
        /// </summary>
        public void cleanUpTags_Server(String srvID)
        {
            foreach (String eventID in Globals.ThisWorkbook.reportEvents.listInvolvedEvents_server(srvID))
            {
                cleanUpTags_Event(eventID);
            }

            {
                // IDs are collected before deleting for the same enumeration reason as in
                // cleanUpTags_Event.
                List<String> igssTagsToCleanup = new List<string>();
                foreach (KeyValuePair<String, reportTag> pair in tagList)
                {
                    reportTag ro = pair.Value;
                    Microsoft.Office.Interop.Excel.Range r = Utilities.findReferencingCell(m_xlApp.ActiveWorkbook, ro.reportID, m_dbg);
                    if (r != null)
                    {
                        switch (ro.tagType)
                        {
                            case TAGTYPE.IGSSDATA:
                                if (ro.oan.serverType == RMSSERVERTYPE.IGSS_FOREIGN && ro.oan.serverID == DataServer.confIndexFromID(srvID))
                                {
                                    igssTagsToCleanup.Add(ro.reportID);
                                }
                                break;
                        }
                    }
                }

                Microsoft.Office.Interop.Excel.Range refCell;
                foreach (String deleteID in igssTagsToCleanup)
                {
                    refCell = Utilities.findReferencingCell(m_xlApp.ActiveWorkbook, deleteID, m_dbg);
                    deleteReportObject(deleteID, refCell);
                }
            }
        }

        /// <summary>
        /// Counterpart of cleanUpTags_Server for a foreign data source, matching SQL_FOREIGN
        /// addresses against the source's config index.
        /// </summary>
        public void cleanUpTags_ForeignSrc(String srcID)
        {
            foreach (String eventID in Globals.ThisWorkbook.reportEvents.listInvolvedEvents_ForeignSrc(srcID))
            {
                cleanUpTags_Event(eventID);
            }

            {
                List<String> igssTagsToCleanup = new List<string>();
                foreach (KeyValuePair<String, reportTag> pair in tagList)
                {
                    reportTag ro = pair.Value;
                    Microsoft.Office.Interop.Excel.Range r = Utilities.findReferencingCell(m_xlApp.ActiveWorkbook, ro.reportID, m_dbg);
                    if (r != null)
                    {
                        switch (ro.tagType)
                        {
                            case TAGTYPE.IGSSDATA:
                                if (ro.oan.serverType == RMSSERVERTYPE.SQL_FOREIGN && ro.oan.oan == (IGSS.IGSSOBJOAN)ForeignDataSource.confIndexFromID(srcID))
                                {
                                    igssTagsToCleanup.Add(ro.reportID);
                                }
                                break;
                        }
                    }
                }

                Microsoft.Office.Interop.Excel.Range refCell;
                foreach (String deleteID in igssTagsToCleanup)
                {
                    refCell = Utilities.findReferencingCell(m_xlApp.ActiveWorkbook, deleteID, m_dbg);
                    deleteReportObject(deleteID, refCell);
                }
            }
        }
    }
}
