using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Office.Tools.Excel;
using Excel = Microsoft.Office.Interop.Excel;

namespace RMS {
    // A sheet on the disk might have changed while RMS add-in could not react to this change because
    // the workbook was not open. This class is supposed to detect all changes and recreate correct
    // cache, so report build can continue correctly.

    class sheetHandler {
        private Dictionary<string, dataSheet> m_dataSheets;
        private List<string> m_markedForDeletion;   // List of tagIDs for tags to Delete
        private IGSS.dbglog m_dbg;
        private defSheet_repTag m_repTags;
        private Excel.Application m_xlApp;
        private RMSconfig m_conf;

        // If fast copy-paste (without confirmation for overwrite) is used to paste stuff into a sheet,
        // and that completed without OK user action, we miss a sheet update. By remembering the sheet here,
        // we can do the missing update later, when sheet becomes active.
        private Excel.Worksheet m_missingUpdateForSheet;
        
        private IGSS.comCB com;

        public List<dataCell> pasteConflicts;

        public sheetHandler(Excel.Application xlApp, IGSS.dbglog dbg, defSheet_repTag repTags, RMSconfig conf, IGSS.comCB com) {
            m_xlApp = xlApp;
            m_dbg = dbg;
            m_repTags = repTags;
            m_dataSheets = new Dictionary<string, dataSheet>();
            m_markedForDeletion = new List<string>();
            m_conf = conf;
            pasteConflicts = new List<dataCell>();
            m_missingUpdateForSheet = null;
            this.com = com;
            // Start-up analysis. We got no idea which sheets were valid and which were not.
            for (int i=1; i <= m_xlApp.ActiveWorkbook.Worksheets.Count; i++)
            {
                Excel.Worksheet tmpSheet = (Excel.Worksheet)m_xlApp.ActiveWorkbook.Worksheets[i];
                if (!Utilities.isDesignSheet(tmpSheet)) {
                    sheetActivate(tmpSheet);
                }
            }
        }

        public void sheetActivate(Excel.Worksheet sh) {
            if (!Utilities.isDesignSheet(sh)) {
                // Excel's culture is set around Range access and restored afterwards; listTags
                // catches its own exceptions, so the restore is reached.
                var ci = Utilities.SetXLculture();
                dataSheet ds;
                if (m_dataSheets.TryGetValue(sh.Name, out ds)) {
                    m_dataSheets.Remove(sh.Name);
                }
                // The whole sheet is rescanned rather than trusting a cached entry, because the
                // sheet may have changed while the workbook was closed.
                ds = listTags(sh, sh.Cells);
                m_dataSheets.Add(sh.Name, ds);
                Utilities.SetCulture(ci);
            }
        }

        // If following conditions are met we need to listTags:
        //  1. Cell(s) containing a report tag got deleted or moved.
        //  2. Cell(s) containing a comment got inserted. Comment may or may not contain a report tag.
        private Boolean analyseInsert(dataSheet dsOld, Excel.Worksheet sheet, Excel.Range target) {
            dataSheet dsNew = listTags(sheet, target);
            Boolean dirty = false;
            if (dsNew.tags.Count > 0) {
                m_markedForDeletion.Sort();
                foreach (KeyValuePair<string, dataCell> kvp in dsNew.tags) {
                    dataCell dcNew = kvp.Value;
                    int i = m_markedForDeletion.BinarySearch(dcNew.tagID);
                    // m_markedForDeletion was sorted just above, so BinarySearch is valid; a tag
                    // found here was deleted elsewhere and is now pasted back, so it is kept
                    // instead of deleted.
                    if (i >= 0) {
                        m_markedForDeletion.RemoveAt(i);
                    }
                    else {
                        reportTag rptag = m_repTags.getReportObject(dcNew.tagID);
                        // A pasted tag ID with no definition in m_repTags is a conflict the user
                        // must resolve.
                        if (rptag == null) {
                            pasteConflicts.Add(dcNew);
                        }
                        else {
                            dataCell dcOld;
                            if (dsOld.tags.TryGetValue(dcNew.tagID, out dcOld)) {
                                // Same ID at a new position while the old cell still carries that
                                // ID means the tag was copied, not moved, so two cells now hold
                                // one ID.
                                if (dcNew.col != dcOld.col || dcNew.row != dcOld.row) {
                                    Excel.Range cell = sheet.Range[sheet.Cells[dcOld.row, dcOld.col], sheet.Cells[dcOld.row, dcOld.col]];
                                    string origComment = cell.Comment != null ? cell.Comment.Text("", 1, false) : "";
                                    string origID;
                                    if (Utilities.parseID(origComment, out origID) && dcOld.tagID == origID)
                                    {
                                        pasteConflicts.Add(dcNew);
                                    }
                                }
                            }
                        }

                    }
                    }
                // Any tag in the target marks the sheet dirty, even when every tag was only taken
                // off the deletion list.
                dirty = true;
            }
            return dirty;
        }

        // As a result of this function m_markedForDeletion has all report tags which are no longer in use. They 
        // can be permanently deleted in commitMarkedForDeletion.
        private Boolean analyseDelete(dataSheet dsOld, Excel.Worksheet sheet, Excel.Range target) {
            Boolean dirty = false;
            // A single-cell edit only checks whether the cached tag at that cell lost or changed
            // its ID; larger ranges need a full sheet rescan.
            if (target.Cells.Count == 1) {
                string newID = null;
                if (target.Comment != null) {
                    string s = target.Comment.Text("", 1, false);
                    Utilities.parseID(s, out newID);
                }
                foreach (KeyValuePair<string, dataCell> kvp in dsOld.tags) {
                    dataCell dcOld = kvp.Value;
                    // newID stays null when the cell has no comment or parseID fails, so any
                    // cached tag at this cell counts as removed.
                    if (dcOld.row == target.Row && dcOld.col == target.Column && newID != kvp.Key) {
                        // A tag is deleted or moved.
                        m_markedForDeletion.Add(kvp.Key);
                        dirty = true;
                        // Tag IDs are unique keys in the cache, so at most one cached tag can sit
                        // at this cell.
                        break;
                    }
                }
            }
            else  {
                dataSheet dsNew = listTags(sheet, sheet.Cells);
                foreach (KeyValuePair<string, dataCell> kvp in dsOld.tags) {
                    // refCnt is reused as a scratch counter; it must be reset before counting how
                    // often each old tag still appears.
                    kvp.Value.refCnt = 0;
                }
                foreach (KeyValuePair<string, dataCell> kvp in dsNew.tags) {
                    dataCell dcNew = kvp.Value;
                    dataCell dcOld;
                    if (dsOld.tags.TryGetValue(dcNew.tagID, out dcOld)) {
                        dcOld.refCnt++;
                    }
                }
                foreach (KeyValuePair<string, dataCell> kvp in dsOld.tags) {
                    dataCell dcOld = kvp.Value;
                    // An old tag not found anywhere in the rescanned sheet was deleted or cut
                    // away.
                    if (dcOld.refCnt == 0) {
                        m_markedForDeletion.Add(dcOld.tagID);
                        dirty = true;
                    }
                }
            }
            return dirty;
        }

        // Just return list of tags in a range
        private dataSheet listTags(Excel.Worksheet sheet, Excel.Range range) {
            dataSheet ds = new dataSheet();
            ds.sheet = sheet;
            ds.tags = new Dictionary<string, dataCell>();
            try {
                if (!Utilities.isDesignSheet(sheet)) {
                    Excel.Range first = null;
                    // Find over a single cell searches the whole sheet in Excel, so a single cell
                    // is checked directly instead.
                    if (range.CountLarge == 1) {
                        if (range.Comment != null && range.Comment.Text("", 1, false).Contains(">")) {
                            // Just a single cell. Some times ">" is part of a multiline comment for a single cell.
                            // This is not enough to qualify cell as containing report tag, but comment can still be examined.
                            first = range;
                        }
                    }
                    else 
                        first = range.Find(">", Type.Missing, Excel.XlFindLookIn.xlComments, Excel.XlLookAt.xlPart,
                            Excel.XlSearchOrder.xlByColumns, Excel.XlSearchDirection.xlNext, true);
                    if (first != null) {
                        Excel.Range next = first;
                        do {
                            string comment = next.Comment.Text("", 1, false);
                            string tagID;
                            if (Utilities.parseID(comment, out tagID)) {
                                // Only the first cell seen with a given ID is kept; duplicates
                                // later in the search order are ignored.
                                if (!ds.tags.ContainsKey(tagID))
                                    ds.tags.Add(tagID, new dataCell(tagID, next));
                            }
                            // FindNext wraps around to the first hit, so the loop ends on
                            // returning to first; null covers a search that finds nothing more.
                            next = range.FindNext(next);
                        } while (next != null && (next.Row != first.Row || next.Column != first.Column));
                    }
                }
            }
            catch (Exception ex) {
                // On any failure the tags collected so far are returned, possibly an empty set,
                // rather than throwing into Excel's event handler.
                m_dbg.logException(0, ex, "sheetHandler.listTags");
            }
            return ds;
        }

        public void sheetChanged(Excel.Worksheet sheet, Excel.Range target) {
            dataSheet dsOld;
            string workbookName = ((Excel.Workbook)sheet.Parent).Name;
            string docWorkbookName = Globals.ThisWorkbook.Name;

            // Changes in other open workbooks are ignored; only this document's sheets are
            // tracked.
            if (workbookName != docWorkbookName)
            {
                return;
            }
            
            if (m_dataSheets.TryGetValue(sheet.Name, out dsOld)) {
                var ci = Utilities.SetXLculture();
                pasteConflicts.Clear();
                // Insert analysis runs only when nothing was deleted; a delete leads straight to a
                // cache rebuild.
                if (!analyseDelete(dsOld, sheet, target)) {
                    analyseInsert(dsOld, sheet, target);
                    if (pasteConflicts.Count > 0) {
                        pasteConflictsDlg dlg = new pasteConflictsDlg(pasteConflicts, m_repTags, m_conf, m_dbg, com);
                        // Conflicts are cleared unless the user cancels; with no prompt needed
                        // they are left as they are.
                        if (dlg.isPromptNeeded() && (System.Windows.Forms.DialogResult.Cancel != dlg.ShowDialog())) {
                            pasteConflicts.Clear();
                        }
                        // The cache is not rebuilt here; the rebuild is deferred until
                        // updateCache(null) is called, so the old cache stays in place until then.
                        m_missingUpdateForSheet = sheet;
                    }
                    else {
                        updateCache(sheet);
                    }
                }
                else {
                    updateCache(sheet);
                }
                
                Utilities.SetCulture(ci);
            }
        }

        public void updateCache(Excel.Worksheet sheet) {
            if (sheet == null) {
                // A null sheet means the deferred update from a paste conflict; if none is pending
                // this does nothing.
                sheet = m_missingUpdateForSheet;
            }
            if (sheet != null) {
                // Remove is needed because Add throws on an existing key; removing a missing key
                // is harmless.
                m_dataSheets.Remove(sheet.Name);
                // Start with initial state of a sheet.
                dataSheet dsAdd = listTags(sheet, sheet.Cells);
                m_dataSheets.Add(sheet.Name, dsAdd);
            }
            m_missingUpdateForSheet = null;
        }

        public void commitMarkedForDeletion() {
            // Deletion happens only here, so tags pasted back before this call are rescued by
            // analyseInsert.
            foreach (string tagId in m_markedForDeletion) {
                m_repTags.deleteReportObject(tagId, null);
            }
            m_markedForDeletion.Clear();
        }
    }

    public class dataCell {
        public string tagID;
        public Excel.Range cell;
        public int row;
        public int col;
        /// <summary>
        /// Used only as a temporary counter during a multi-cell delete analysis.
        /// </summary>
        public int refCnt;
        public reportTag modTag;
        public dataCell(string tagID, Excel.Range cell) {
            this.tagID = tagID;
            this.cell = cell;
            row = cell.Row;
            col = cell.Column;
            refCnt = 0;
            modTag = null;
        }
    }

    public class dataSheet {
        public Excel.Worksheet sheet;
        public Dictionary<string, dataCell> tags;
        public int usedRows;
        public int usedCols;
    }
}
