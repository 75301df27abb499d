/*
 * Builds a report from an Excel template workbook. generate opens the template, reads its
 * definition sheets (events, expressions, report tags, general settings and foreign sources) and
 * works out the report period. It then gathers every cell whose comment holds a tag ID and
 * registers all needed data in one DB_manager, which it queries once. Each tagged cell is filled
 * from that query, and print sheets bound to an event are copied once per extra event interval. A
 * user macro runs next, the design sheets are deleted, and the result is previewed, printed, saved
 * as a workbook or saved as web pages, with optional mailing. The private helpers rely on fields
 * that generate sets in a fixed order: m_outBook, the period times, m_utc, m_taskList, m_dbManager
 * and m_replicatedSheets.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using IGSS;
using System.Runtime.InteropServices;
using Microsoft.Office.Interop.Excel;

namespace RMS
{
    /// <summary>
    /// An instance keeps the state of a generation run in its fields. The constructor only stores
    /// the collaborators; generate fills everything else.
    /// </summary>
    public class RMSreportGen
    {
        /// <summary>
        /// One output cell found by scanning comments. It holds the ID parsed from the comment, the
        /// sheet that holds the cell, and the cell itself.
        /// </summary>
        private struct TASK
        {
            public string taskID;
            public Worksheet destSheet;
            public Range destCell;

            /// <summary>
            /// Copy constructor. calculateAndOutput uses it to point a task at a replicated sheet
            /// while keeping the same ID and cell address.
            /// </summary>
            public TASK(TASK t)
            {
                taskID = t.taskID;
                destSheet = t.destSheet;
                destCell = t.destCell;
            }
        }
        private Microsoft.Office.Interop.Excel.Application m_xlApp;
        private RMSconfig m_conf;
        /// <summary>
        /// Workbook opened from the template by generate and used by every output helper. The
        /// finally block in generate saves and closes it, then sets it back to null.
        /// </summary>
        private Workbook m_outBook;
        /// <summary>
        /// Rebuilt by buildOutputTagList, one entry per tagged cell, in workbook sheet order and
        /// then search order within each sheet. buildSQLqueries reads it to register queries and
        /// calculateAndOutput reads it to write results.
        /// </summary>
        private List<RMSreportGen.TASK> m_taskList;
        /// <summary>
        /// Created in buildSQLqueries and executed once in generate. After that, every calc method
        /// and every event-interval evaluation only reads data from it.
        /// </summary>
        private DB_manager m_dbManager;
        private defSheet_Events m_events;
        private defSheet_expressions m_expressions;
        private defSheet_repTag m_dataTags;
        private defSheet_various m_various;
        /// <summary>
        /// Report period start. After generate it has been shifted with AddUtcOffset(false) when
        /// m_utc is false, and checkForEventControl may have replaced it. getLocation undoes the
        /// shift with AddUtcOffset(true) for file names.
        /// </summary>
        private IGSSTIME m_startTime;
        private IGSSTIME m_endTime;
        private dbglog m_dbg;
        /// <summary>
        /// Set from the zone argument of generate, or from the report location setting when the
        /// zone is UNKNOW. It is passed to every query, reduce and output call.
        /// </summary>
        private bool m_utc;
        /// <summary>
        /// Sheet list from the general settings sheet. Only entries whose check flag is set count
        /// as part of the report (see isSheetInReport).
        /// </summary>
        private List<SHEET> m_printSheets;
        /// <summary>
        /// Output settings such as folders, file names, printer, mail and web format, read by every
        /// output method. generate may overwrite its mailSubject.
        /// </summary>
        private REPORTLOCATION m_location;
        private SysCon sc;
        /// <summary>
        /// Local time taken at the start of generate; RUNTIME_EXETIME tags write it.
        /// </summary>
        private IGSSTIME m_exeTime;
        private comCB com;
        /// <summary>
        /// Dialog supplied through the progressDlg setter. When it is null, generate reads the
        /// getter to get a new dialog.
        /// </summary>
        private ProgressDialog m_pgrsDlg;

        /// <summary>
        /// A copy of a print sheet made for an additional event interval, paired with the SHEET
        /// definition it was copied from.
        /// </summary>
        private struct REPSHEET
        {
            public Worksheet ws;
            public SHEET origin;

            public REPSHEET(Worksheet ws, SHEET origin)
            {
                this.ws = ws;
                this.origin = origin;
            }
        }

         /// <summary>
         /// Maps an original print sheet name to its copies, in order: the copy for interval 2
         /// comes first, then interval 3, and so on. The hide, select and output steps use it to
         /// treat copies like their origin.
         /// </summary>
         private Dictionary<string, List<REPSHEET>> m_replicatedSheets;
        /// <summary>
        /// Static, so it is shared by all instances; each generate call replaces it.
        /// </summary>
        public static defSheet_sources foreignSources;

        /// <summary>
        /// Only stores the collaborators and creates the empty replication map. No workbook is
        /// touched until generate runs.
        /// </summary>
        public RMSreportGen(Microsoft.Office.Interop.Excel.Application app, RMSconfig conf, dbglog dbg, SysCon sc, comCB com)
        {
            m_xlApp = app;
            m_conf = conf;
            m_dbg = dbg;
            m_replicatedSheets = new Dictionary<string, List<REPSHEET>>();
            this.sc = sc;
            this.com = com;
            m_pgrsDlg = null;
        }

        /// <summary>
        /// Looks up a report by name in the list from the first configuration's RMS data source and
        /// fetches the first match into the temp folder. Returns the file path on success. On a
        /// failed fetch it shows a message and returns null, and it also returns null when no
        /// report has that name. The data source is disposed by the using block.
        /// </summary>
        public string getTmpFromDB(string repFmtName)
        {
            string res = null;

            using (CGetRmsData intf = m_conf[0].getRmsDataSource())
            {
                List<RMSreport> repList = intf.listRMSreports();
                RMSreport rep;
                foreach (RMSreport re in repList)
                {
                    rep = re;
                    if (rep.name == repFmtName)
                    {
                        // res starts as the temp folder and is passed by ref, so the returned path
                        // is whatever getRMSreportFile leaves in it.
                        res = Utilities.getRMStempPath();

                        if (intf.getRMSreportFile(rep.id, ref res))
                        {
                            Utilities.addRMSDLLreference(res, m_dbg);
                            // Stops at the first matching name, so later reports with the same
                            // name are never considered.
                            break;
                        }
                        else
                        {
                            MessageBox.Show(String.Format(Properties.Resources.IDS_ERR_TMPXLSLOCKED, res),
                                            Properties.Resources.IDS_CAPTION_RMS,
                                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                            res = null;
                            break;
                        }
                    }
                }
            }

            return res;
        }

        /// <summary>
        /// Same as the name overload, but fetches directly by report ID with no list lookup. It
        /// returns null after showing the error message when the fetch fails.
        /// </summary>
        public string getTmpFromDB(Guid RMSid)
        {
            string res = Utilities.getRMStempPath();

            using (CGetRmsData intf = m_conf[0].getRmsDataSource())
            {
                if (intf.getRMSreportFile(RMSid, ref res))
                {
                    Utilities.addRMSDLLreference(res, m_dbg);
                }
                else
                {
                    MessageBox.Show(String.Format(Properties.Resources.IDS_ERR_TMPXLSLOCKED, res),
                                    Properties.Resources.IDS_CAPTION_RMS,
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                    res = null;
                }
            }
            return res;
        }
        /// <summary>
        /// The getter builds a new dialog with a total count of 11 on each read; it does not return
        /// the dialog stored by the setter. generate uses the stored dialog when one was set and
        /// the getter otherwise.
        /// </summary>
        public ProgressDialog progressDlg
        {
            get
            {
                ProgressDialog dlg = new ProgressDialog(Properties.Resources.IDS_PGRS_HEAD_GEN);
                dlg.totalCount = 11;
                return dlg;
            }
            set
            {
                m_pgrsDlg = value;
            }
        }

        /// <summary>
        /// Runs the whole generation. evtNoOverride picks which control-event interval to report,
        /// counted back from the latest. zone decides UTC versus local time. preview, print, xls
        /// and html select the outputs, which run in that order. Returns true only when every step
        /// finished. A progressAbortException from the dialog ends the run with false, while other
        /// exceptions still pass through the finally block and propagate.
        /// </summary>
        public bool generate(string outputXLS, string name, IGSSTIME startTime, IGSSTIME endTime, int evtNoOverride, TIMEZONE zone,
                                  bool preview, bool print, bool xls, bool html, bool mail, string mailSubject,
                                  bool readOnly, List<string> args, string exportPath)
        {
            bool rc = false;

            m_exeTime = IGSSTIME.ltime();
            m_outBook = null;

            // Blocks sheet-change handling in the host workbook while the report is built; the
            // finally block unblocks it.
            if (Globals.ThisWorkbook != null)
            {
                Globals.ThisWorkbook.blockSheetChangeEvt(true);
            }

            ProgressDialog pgrsDlg = m_pgrsDlg == null ? progressDlg : m_pgrsDlg;

            try
            {
                if (!pgrsDlg.Visible)
                {
                    // Shown owned by the Excel main window so it stays on top of it.
                    pgrsDlg.Show(new WindowWrapper((IntPtr)m_xlApp.Hwnd));
                }
                pgrsDlg.stepTotal(Properties.Resources.IDS_PGRS_INITXLS, 0);

                // Suppresses Excel prompts during open, save and sheet deletion. The finally block
                // sets it to true, not to its earlier value.
                m_xlApp.DisplayAlerts = false;

                Utilities.removeRMSDLLreference(outputXLS, m_dbg);

                // Opened writable because the finally block saves this workbook before closing it.
                m_outBook = m_xlApp.Workbooks.Open(outputXLS, 3, false,
                                                   Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                                                   Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                // Recalculation stays off while thousands of cells may be written. It is turned
                // back on just before CalculateFull.
                Utilities.enableCalculations(m_outBook, false);

                pgrsDlg.stepTotal(Properties.Resources.IDS_PGRS_LOAD, 7);

                m_events = new defSheet_Events(m_xlApp, m_conf, m_dbg);
                pgrsDlg.stepTask();
                m_expressions = new defSheet_expressions(m_xlApp, m_conf, m_dbg);
                pgrsDlg.stepTask();

                // The report tag sheet is given the events and expressions, so those two must be
                // loaded before it.
                m_dataTags = new defSheet_repTag(m_xlApp, m_conf, m_dbg, m_events, m_expressions);
                pgrsDlg.stepTask();

                m_various = new defSheet_various(m_xlApp, m_conf, m_dbg);
                m_printSheets = m_various.getSheets();
                m_location = m_various.reportLocation;

                foreignSources = new defSheet_sources(m_xlApp, m_conf, m_dbg);
                pgrsDlg.stepTask();

                // A non-empty subject argument overrides the configured mail subject; an empty one
                // keeps the configured subject.
                if (mailSubject.Length > 0)
                {
                    m_location.mailSubject = mailSubject;
                }

                // With no print sheets there is nothing to output. The method returns false, and
                // the finally block still saves and closes the workbook and restores Excel.
                if (m_printSheets.Count == 0)
                {
                    MessageBox.Show(Properties.Resources.IDS_ERR_NOPRINTSHEETS,
                                    Properties.Resources.IDS_CAPTION_RMS,
                                    MessageBoxButtons.OK, MessageBoxIcon.Error
                                                   );

                    return false;
                }

                switch (zone)
                {
                    // UNKNOW defers to the report location's own UTC setting.
                    case TIMEZONE.UNKNOW:
                        m_utc = m_location.utc;
                        break;

                    case TIMEZONE.LOCAL:
                        m_utc = false;
                        break;

                    case TIMEZONE.UTC:
                        m_utc = true;
                        break;
                }

                m_startTime = startTime;
                // A zero end time means the end is derived from the start plus the configured
                // report period (repPerVal in repPerUnit).
                if (IGSSTIME.isZeroIGSSTime(endTime))
                {
                    m_endTime = (IGSSTIME)Utilities.offSetDateReportPeriode((DateTime)m_startTime,
                                                                            m_location.repPerVal,
                                                                            m_location.repPerUnit);
                }
                else
                {
                    m_endTime = endTime;
                }

                // For local reports both ends are shifted with AddUtcOffset(false) before any
                // query. getLocation reverses this with AddUtcOffset(true) when it builds file
                // names.
                if (!m_utc)
                {
                    IGSSTIME.AddUtcOffset(ref m_startTime, false);
                    IGSSTIME.AddUtcOffset(ref m_endTime, false);
                }

                // A negative override is treated as 0, which selects the most recent control-event
                // interval.
                if (evtNoOverride < 0)
                {
                    evtNoOverride = 0;
                }

                pgrsDlg.stepTask();
                // Runs after the time shift and may replace both period ends with an interval of
                // the control event, or with zero times.
                checkForEventControl(evtNoOverride, pgrsDlg);
                pgrsDlg.stepTotal(Properties.Resources.IDS_PGRS_PREPAREQUERY, 2);

                // Order matters here. The task list must exist before queries can be built from
                // it, and the single execute must finish before calculateAndOutput reads any data.
                buildOutputTagList();
                pgrsDlg.stepTask();
                buildSQLqueries();
                pgrsDlg.stepTotal(Properties.Resources.IDS_PGRS_QUERY, 0);

                // One execute fetches everything registered for the whole period; all later calc
                // methods only read from m_dbManager.
                m_dbManager.execute(m_startTime, m_endTime, pgrsDlg);  /* Do the query */
                // The calculation stage gets one step per task, matching the stepTask call per
                // task in calculateAndOutput.
                pgrsDlg.stepTotal(Properties.Resources.IDS_PGRS_CALC, m_taskList.Count);

                calculateAndOutput(pgrsDlg, args);  /* Calculate everything */
                pgrsDlg.stepTotal(Properties.Resources.IDS_PGRS_FINALISE, 0);
                // The user macro sees every written cell and still has the design sheets
                // available, because they are deleted only afterwards.
                callUserFinalize();  /* Inform the user about the completion of the RMS report */
                pgrsDlg.stepTotal(Properties.Resources.IDS_PGRS_SAVE, 3);
                removeDesignSheets();
                pgrsDlg.stepTask();
                Utilities.enableCalculations(m_outBook, true);
                // A full recalculation after re-enabling calculation lets template formulas pick
                // up the written values before anything is previewed, printed or saved.
                m_xlApp.CalculateFull();
                pgrsDlg.stepTask();

                // The outputs are independent flags, so a single call can preview, print, save the
                // workbook and save HTML one after another.
                if (preview)
                {
                    doPreview(pgrsDlg);
                }

                if (print)
                {
                    doPrint(pgrsDlg, name,mail,exportPath);
                }

                if (xls)
                {
                    doSaveXL(pgrsDlg, name, mail, readOnly,exportPath);
                }

                if (html)
                {
                    doSaveHTML(pgrsDlg, name, mail,exportPath);
                }
                
                // Reached only when no step threw; an aborted run leaves rc false.
                rc = true;
            }
            catch (progressAbortException)
            {
            }
            finally
            {
                // Runs after success, abort, the no-print-sheets return or an exception. The
                // workbook is saved under its current name and closed without a second save.
                if (m_outBook != null)
                {
                    m_outBook.Save();
                    m_outBook.Close(false, false, Type.Missing);
                }
                m_outBook = null;
                if (pgrsDlg != null)
                {
                    pgrsDlg.Hide();
                }

                if (Globals.ThisWorkbook != null)
                {
                    Globals.ThisWorkbook.blockSheetChangeEvt(false);
                }
                m_xlApp.DisplayAlerts = true;
            }


            return rc;
        }

        /// <summary>
        /// When the report location names a control event that exists, the report period is
        /// replaced by one of that event's intervals. A separate DB_manager queries windows that
        /// reach further back from the current local time in 3-day steps. The search stops once
        /// more than evtNoOverride intervals are found or after 10 queries, so the widest window
        /// covers the last 30 days.
        /// </summary>
        private void checkForEventControl(int evtNoOverride, ProgressDialog dlg)
        {
            if (m_location.ctrlEvent != null && m_location.ctrlEvent.Length > 0)
            {
                Event evtCtrl = m_events.getEvent(m_location.ctrlEvent);

                if (evtCtrl != null)
                {
                    List<EVENTINTERVAL> lastEnteredInterval;

                    dlg.stepTotal(Properties.Resources.IDS_PGRS_GETSTART, 4);

                    // A private DB_manager holds only the control event, so this search does not
                    // mix with the report queries built later.
                    DB_manager db = new DB_manager(m_conf, m_dbg, m_utc);
                    evtCtrl.addEventToSQLquery(db);

                    IGSSTIME eT = IGSSTIME.ltime();
                    // The window always ends at the current local time, not at the passed start
                    // time. The first query covers the last 3 days.
                    IGSSTIME sT = eT.addIGSSTimeDay(-3);

                    int loopCnt = 0;
                    // Each pass re-queries the whole widened window and moves the start 3 more
                    // days back. After pass n the window start is 3×(n+1) days before now.
                    do
                    {
                        db.execute(sT, eT, dlg);  /* Do the query */
                        lastEnteredInterval = evtCtrl.evaluateIntervals(db, sT, eT);
                        dlg.stepTask();
                        sT = sT.addIGSSTimeDay(-3);
                        loopCnt++;
                        dlg.stepTask();
                    } while (lastEnteredInterval.Count <= evtNoOverride && loopCnt < 10);

                    // Counts back from the newest interval. With 5 intervals, an override of 0
                    // picks index 4 (the latest) and an override of 1 picks index 3.
                    if (lastEnteredInterval.Count > evtNoOverride)
                    {
                        m_startTime = lastEnteredInterval[lastEnteredInterval.Count - 1 - evtNoOverride].startTime;
                        // The period end is set one millisecond past the interval's end time.
                        m_endTime = lastEnteredInterval[lastEnteredInterval.Count - 1 - evtNoOverride].endTime.addIGSSTimeMSec(1);
                    }
                    else
                    {
                        // Too few intervals even after 10 passes leave both period ends at zero
                        // time.
                        m_startTime = IGSSTIME.zeroIGSSTime();
                        m_endTime = IGSSTIME.zeroIGSSTime();
                    }
                }
            }
        }


        /// <summary>
        /// Selects the report sheets, hides the progress dialog and makes Excel visible before
        /// showing the print preview of the selection.
        /// </summary>
        private void doPreview(ProgressDialog dlg)
        {
            selectPrintSheets();

            dlg.Hide();
            m_xlApp.Visible = true;
            m_xlApp.Windows[m_outBook.Name].SelectedSheets.PrintPreview();
            dlg.stepTask();
        }

        /// <summary>
        /// Prints the selected report sheets. When printing to file is configured or mailing is
        /// requested, it prints to a file first, and mails it if asked. When that path is not taken
        /// or fails before printing, it prints to a printer using the settings of a PrintDialog
        /// that is never shown.
        /// </summary>
        private void doPrint(ProgressDialog dlg, string name, bool mail,string exportPath)
        {
            REPORTLOCATION lc = m_location;

            PrintDialog pd = new PrintDialog();
            System.Drawing.Printing.PrintDocument pg = new System.Drawing.Printing.PrintDocument();
            bool printed = false;

            pd.Document = pg;

            // An invalid printer name is only logged, together with the list of installed
            // printers, to help pick a valid name.
            if (lc.printerName != null && lc.printerName.Length > 0)
            {
                pg.PrinterSettings.PrinterName = lc.printerName;
            }

            if (!pd.PrinterSettings.IsValid)
            {
                m_dbg.logEvent(SEVERITY.WARNING, 0, "Selected printer \"{0}\" does not exist. Resume default", pd.PrinterSettings.PrinterName);
                m_dbg.logEvent(SEVERITY.INFO, 0, "Available printers:");
                for (Int32 i = 0; i < System.Drawing.Printing.PrinterSettings.InstalledPrinters.Count; i++)
                {
                    m_dbg.logEvent(SEVERITY.INFO, 0, "  - \"{0}\"", System.Drawing.Printing.PrinterSettings.InstalledPrinters[i]);
                }
            }

            selectPrintSheets();

            if (lc.printToFile || mail)
            {
                string toFile = "";

                try
                {
                    // Mailing without configured print-to-file sends a temporary file named after
                    // the report, for example name "Daily" with workbook "tpl.xlsx" gives
                    // "<temp>\Daily.xlsx", which is deleted after mailing. With print-to-file
                    // configured, the file goes to the export location and is mailed from there if
                    // requested.
                    bool doMail = mail && !lc.printToFile;

                    if (doMail)  /* Override mailing */
                    {
                        string xls = Path.Combine(m_outBook.Path + "\\", m_outBook.Name);
                        toFile = Path.Combine(Utilities.getRMStempPath(), name) + Path.GetExtension(xls);
                    }
                    else
                    {
                        // A non-empty exportPath argument takes precedence over the configured
                        // export folder.
                        string tmpExportFolder = exportPath != null && exportPath.Length > 0 ? exportPath : lc.exportFolder;
                        toFile = getLocation(tmpExportFolder, lc.createYearFolder, lc.createMonthFolder, lc.createDayFolder,
                                             lc.useUserPrintName ? lc.printFileName : name, lc.printAddDate, m_startTime);
                    }

                    m_dbg.logEvent(SEVERITY.INFO, 1, "doPrint. PrintToFile. from: {0} to: {1} printer: \"{2}\" dest: \"{3}\"",
                                   (Int32)lc.printFrom, (Int32)lc.printTo,
                                   pd.PrinterSettings.PrinterName, toFile);

                    // A printFrom or printTo of 0 is passed as Missing, meaning no page limit on
                    // that side. Copies and collate are left out in this call, while print-to-file
                    // and the file name are set.
                    m_xlApp.Windows[m_outBook.Name].SelectedSheets.
                           PrintOut(lc.printFrom != 0 ? (Object)lc.printFrom : Type.Missing,
                                    lc.printTo != 0 ? (Object)lc.printTo : Type.Missing,
                                    Type.Missing, Type.Missing, pd.PrinterSettings.PrinterName,
                                    true, false, toFile);

                    // Set only after PrintOut returned. Errors after this point, such as a failed
                    // delete, do not lead to a second print.
                    printed = true;

                    if (mail)
                    {
                        doMailFile(toFile);
                    }

                    if (doMail)
                    {
                        File.Delete(toFile);
                    }
                }
                catch (Exception ex)
                {
                    m_dbg.logException(0, ex, "RMSreportGen.doPrint:{0}", toFile);
                    MessageBox.Show(String.Format(Properties.Resources.IDS_ERR_SAVEFAILED, toFile),
                                    Properties.Resources.IDS_CAPTION_RMS,
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            // Used when no file print happened or the file print threw before finishing; the
            // sheets then go to the printer with the dialog object's copy, collate and to-file
            // settings.
            if (!printed)
            {
                m_dbg.logEvent(SEVERITY.INFO, 1, "doPrint. print from: {0} to: {1} copies: {2} collate: {3} toFile: {4} printer: \"{5}\"",
                               (Int32)lc.printFrom, (Int32)lc.printTo,
                               pd.PrinterSettings.Copies, pd.PrinterSettings.Collate, pd.PrinterSettings.PrintToFile,
                               pd.PrinterSettings.PrinterName);
                
                m_xlApp.Windows[m_outBook.Name].SelectedSheets.
                       PrintOut(lc.printFrom != 0 ? (Object)lc.printFrom : Type.Missing,
                                lc.printTo != 0 ? (Object)lc.printTo : Type.Missing,
                                pd.PrinterSettings.Copies, Type.Missing, pd.PrinterSettings.PrinterName,
                                pd.PrinterSettings.PrintToFile, pd.PrinterSettings.Collate,
                                Type.Missing);
            }

            dlg.stepTask();
        }

        /// <summary>
        /// Saves the report as a workbook file. Excel's SaveAs writes the workbook under its own
        /// name into the target folder; the workbook is then saved back under the template path so
        /// later steps and the final Save in generate use that path. The saved file is then moved
        /// to the computed report name.
        /// </summary>
        private void doSaveXL(ProgressDialog dlg, string name, bool mail, bool readOnly,string exportPath)
        {
            
            REPORTLOCATION lc = m_location;
            string repFile;             // final file name
            // The mail override depends only on the configured export folder; a non-empty
            // exportPath argument does not prevent it.
            bool mailOverride = mail && (lc.exportFolder == null || lc.exportFolder.Length == 0);

            if (mailOverride)  /* Override mailing */
            {
                /* get file name with path and extension */

                string xls = Path.Combine(m_outBook.Path + "\\", m_outBook.Name);
                // With name "Daily" and workbook "tpl.xlsx" this gives "<temp>\_Daily.xlsx".
                repFile = Path.Combine(Utilities.getRMStempPath(), "_" + name) + Path.GetExtension(xls);
                // if file name starts with an underscore there will be no confusion
                // between saving one file with or without underscore.
            }
            else
            {
                string tmpExportFolder = exportPath != null && exportPath.Length > 0 ? exportPath : lc.exportFolder;
                repFile = getLocation(tmpExportFolder,
                                      lc.createYearFolder, lc.createMonthFolder, lc.createDayFolder,
                                      lc.useUserFileName ? lc.fileName : name,
                                      lc.addStartTime, m_startTime);
            }

            if (repFile != null)
            {
                string origFile = m_outBook.FullName; /* Original workbook name (template) */
                #region saving of the file
                // The first SaveAs goes to the target folder under the workbook's own name. For
                // example, repFile "D:\Out\Daily" and workbook "tpl.xlsx" give "D:\Out\tpl.xlsx",
                // which later moves to "D:\Out\Daily.xlsx".
                string newFile = Path.GetDirectoryName(repFile);
                newFile = Path.Combine(newFile, (mailOverride ? "_" : "") + m_outBook.Name);
                
                // Sheets outside the report are hidden so the saved file shows only report sheets
                // and their replicas.
                hideSheetsNotInReport();
                try 
                {
                    m_outBook.SaveAs(newFile, Type.Missing, Type.Missing, Type.Missing,
                                            Type.Missing, Type.Missing,
                                            XlSaveAsAccessMode.xlNoChange, Type.Missing,
                                            Type.Missing, Type.Missing, Type.Missing,
                                            Type.Missing);

                    // Keeps Excel from asking to overwrite the template file in the second SaveAs.
                    m_xlApp.DisplayAlerts = false;
                    // Gives the workbook back its template path, so the file saved above is no
                    // longer the open workbook and can be moved.
                    m_outBook.SaveAs(origFile, Type.Missing, Type.Missing, Type.Missing,
                                            Type.Missing, Type.Missing,
                                            XlSaveAsAccessMode.xlNoChange, Type.Missing,
                                            Type.Missing, Type.Missing, Type.Missing,
                                            Type.Missing);
                    
                    // A target without an extension takes the template's extension, so "Daily"
                    // becomes "Daily.xlsx" for an .xlsx template.
                    if (!Path.HasExtension(repFile))
                        repFile += Path.GetExtension(origFile);
                    
                    // The comparison ignores case. When the names match, the file is already in
                    // place and no move is needed.
                    if (repFile.ToUpper() != newFile.ToUpper())
                    {
                        // rename file just saved if saved under alternate name

                        if (File.Exists(repFile))
                        {
                            // A read-only file from an earlier run would block File.Delete, so its
                            // attributes are reset first.
                            if (readOnly)
                                File.SetAttributes(repFile, FileAttributes.Normal);
                            File.Delete(repFile);
                        }
                              
                        File.Move(newFile, repFile);
                        // Only a kept report file is made read-only; the temporary mail copy is
                        // deleted below.
                        if (readOnly && !mailOverride)
                        {
                            File.SetAttributes(repFile, FileAttributes.ReadOnly);
                        }

                    }

                    if (mail)
                    {
                        doMailFile(repFile);
                    }

                    // The temporary copy in the temp folder is removed once it has been mailed.
                    if (mailOverride)  // always remove temporary files
                    {
                        File.Delete(repFile);
                    }


                }
                catch (Exception ex)
                {
                    // On any failure the error is logged and shown, and the intermediate file is
                    // deleted on a best-effort basis, ignoring errors from the delete.
                    m_dbg.logException(0, ex, "RMSreportGen.doSaveXL:\n{0}\n{1}", newFile, repFile);
                    MessageBox.Show(String.Format(Properties.Resources.IDS_ERR_SAVEFAILED, repFile),
                                     Properties.Resources.IDS_CAPTION_RMS,
                                     MessageBoxButtons.OK, MessageBoxIcon.Error);

                    /* something wrong with saving temporary file => remove it */
                    
                    try { File.Delete(newFile); }
                    catch 
                    {
                    
                    }
                    
                }
                
                #endregion
            }

            dlg.stepTask();
        }

        /// <summary>
        /// Mails one file as an attachment to the configured address. It returns silently when the
        /// address is missing or has no '@'. errLoc records how far setup got, so the error message
        /// can blame the recipients (0), the sender or message (1), or the SMTP setup or send (2
        /// and 3). Failures are logged and shown, never rethrown.
        /// </summary>
        private void doMailFile(string mailFile)
        {
            REPORTLOCATION lc = m_location;
            System.Net.Mail.MailMessage mail = new System.Net.Mail.MailMessage();
            int errLoc = 0;

            if (lc.mailAddr == null || !lc.mailAddr.Contains("@"))  /* only wrong format addresses are checked for */
            {
                return;
            }

            try
            {
                System.Net.Mail.MailAddressCollection adresser = new System.Net.Mail.MailAddressCollection();

                // MailAddressCollection.Add accepts a comma-separated list, so the configured
                // address text can name several recipients.
                adresser.Add(lc.mailAddr);
                foreach (System.Net.Mail.MailAddress adr in adresser)
                {
                    mail.To.Add(adr);
                }
                
                errLoc = 1;

                // The sender comes from the ENVIRONMENT/MailSender setting. An empty or malformed
                // value makes the MailAddress constructor throw, and that is reported as a sender
                // error.
                mail.From = new System.Net.Mail.MailAddress(IGSS.reg.myGetPrivateProfileString("ENVIRONMENT", "MailSender",
                                                                             "",
                                                                             reg.REGDEST.WINDOWS));
                // With no subject configured or passed to generate, the subject is built from the
                // file name and the first configuration's name.
                if (lc.mailSubject.Length == 0)
                {
                    mail.Subject = String.Format(Properties.Resources.IDS_MAIL_SUBJECT, Path.GetFileName(mailFile), m_conf[0].name);
                }
                else
                {
                    mail.Subject = lc.mailSubject;
                }
 
                mail.Body = "";
                // The attachment is disposed with the message in the finally block, so callers can
                // delete the file after this method returns.
                mail.Attachments.Add(new System.Net.Mail.Attachment(mailFile));

                errLoc = 2;
                
                // The server setting is "host" or "host:port". For example, "mail.local:587" sets
                // host mail.local and port 587, while a bare host keeps the client's default port.
                // A non-numeric port makes Int32.Parse throw, which is reported as an SMTP error.
                String[] server = IGSS.reg.myGetPrivateProfileString("ENVIRONMENT", "SMTPserver",
                                                            "",
                                                            reg.REGDEST.WINDOWS).Split(':');
 
                String user = IGSS.reg.myGetPrivateProfileString("ENVIRONMENT", "SMTPuserName",
                                                            "",
                                                            reg.REGDEST.WINDOWS);
 
                String pwd = IGSS.reg.myGetPrivateProfileString("ENVIRONMENT", "SMTPpwd",
                                                            "",
                                                            reg.REGDEST.WINDOWS);
 
                bool ssl = 0 != IGSS.reg.myGetPrivateProfileInt("ENVIRONMENT", "SMTPssl", 0,
                                                            reg.REGDEST.WINDOWS);

                System.Net.Mail.SmtpClient smtp = new System.Net.Mail.SmtpClient(server[0]);
                if (server.GetLength(0) > 1)
                    smtp.Port = Int32.Parse(server[1]);
                
                // Credentials are set only when both user name and password are non-empty;
                // otherwise the client's defaults apply.
                if (user.Length > 0 && pwd.Length > 0)
                    smtp.Credentials = new System.Net.NetworkCredential(user, pwd);

                smtp.EnableSsl = ssl;

                errLoc = 3;
                smtp.Send(mail);

            }
            catch (Exception ex)
            {
                m_dbg.logException(0, ex, "RMSreport.mailFile {0} addr {1}", mailFile, lc.mailAddr);
                
                String errMsg = String.Format(Properties.Resources.IDS_ERR_FAILEDMAIL, mailFile, lc.mailAddr);
                // Values 2 and 3 both fall to the default branch, which reports an SMTP problem.
                switch (errLoc)
                {
                    case 0:
                        errMsg += "\n" + Properties.Resources.IDS_ERR_FAILEDMAIL_DESTADDR;
                        break;

                    case 1:
                        errMsg += "\n" + Properties.Resources.IDS_ERR_FAILEDMAIL_SENDER;
                        break;

                    default:
                        errMsg += "\n" + Properties.Resources.IDS_ERR_FAILEDMAIL_SMTP;
                        break;
                }
                
                errMsg += "\n\n" + Properties.Resources.IDS_ERR_FAILEDMAIL_DETAILS + "\n" + ex.Message;

                MessageBox.Show(errMsg, Properties.Resources.IDS_CAPTION_RMS,
                                 MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                if (mail != null)
                {
                    mail.Dispose();
                }
            }
        }

        /// <summary>
        /// Saves the report as web pages, either one file per report sheet or one file for the
        /// whole workbook, in HTML or MHTML. File names come from getLocation with ".htm" or ".mht"
        /// appended. Only the whole-workbook MHTML form is mailed.
        /// </summary>
        private void doSaveHTML(ProgressDialog dlg, string name, bool mail,string exportPath)
        {
            List<Worksheet> oldVis = null;
            REPORTLOCATION lc = m_location;

            string tmpExportFolder = exportPath != null && exportPath.Length>0 ? exportPath : lc.exportFolder;
            string repFile = getLocation(tmpExportFolder, lc.createYearFolder, lc.createMonthFolder, lc.createDayFolder,
                                        lc.useUserHTMLname ? lc.htmlName : name,
                                        lc.addHTMLstartTime, m_startTime);

            if (repFile != null)
            {
                // Holds the report sheets and their replicas after hiding everything else; the
                // per-sheet mode exports exactly these sheets.
                oldVis = hideSheetsNotInReport();
                string html = "";
                try
                {
                    switch (lc.webPageType)
                    {
                        case PAGETYPE.SHEET:
                            // For each report sheet, all report sheets are shown first and then
                            // every sheet except the current one is hidden. Showing the current
                            // sheet before hiding the rest means the workbook is never left with
                            // no visible sheet, which Excel does not allow. With repFile
                            // "D:\Out\Daily" and sheet "Summary" the HTML file is
                            // "D:\Out\Daily_Summary.htm".
                            foreach (Worksheet ws in oldVis)
                            {
                                foreach (Worksheet ws1 in oldVis)
                                {
                                    ws1.Visible = XlSheetVisibility.xlSheetVisible;
                                }

                                for (int j = 1; j <= m_outBook.Worksheets.Count; j++)
                                {
                                    Worksheet ws1 = (Worksheet)(m_outBook.Worksheets[j]);
                                    if (ws.Name == ws1.Name)
                                    {
                                        ws1.Visible = XlSheetVisibility.xlSheetVisible;
                                    }
                                    else
                                    {
                                        ws1.Visible = XlSheetVisibility.xlSheetHidden;
                                    }
                                }

                                switch (lc.htmfFmt)
                                {
                                    case HTMLFMT.HTML:
                                        html = String.Format("{0}_{1}.htm", repFile, ws.Name);
                                        ws.SaveAs(html, XlFileFormat.xlHtml, Type.Missing,
                                                        Type.Missing, Type.Missing,
                                                        Type.Missing, Type.Missing, Type.Missing,
                                                        Type.Missing, Type.Missing);
                                        break;

                                    case HTMLFMT.MHTML:
                                        html = String.Format("{0}_{1}.mht", repFile, ws.Name);
                                        ws.SaveAs(html, XlFileFormat.xlWebArchive, Type.Missing,
                                                        Type.Missing, Type.Missing,
                                                        Type.Missing, Type.Missing, Type.Missing,
                                                        Type.Missing, Type.Missing);
                                        break;
                                }
                            }
                            break;

                        case PAGETYPE.BOOK:
                            switch (lc.htmfFmt)
                            {
                                case HTMLFMT.HTML:
                                    // The whole workbook goes to a single "<repFile>.htm".
                                    html = String.Format("{0}.htm", repFile);
                                    m_outBook.SaveAs(html, XlFileFormat.xlHtml, Type.Missing,
                                                    Type.Missing, Type.Missing,
                                                    Type.Missing, XlSaveAsAccessMode.xlNoChange, Type.Missing,
                                                    Type.Missing, Type.Missing, Type.Missing,
                                                    Type.Missing);
                                    break;

                                case HTMLFMT.MHTML:
                                    // Remembers the workbook's path before the web archive save,
                                    // so that when mailing, the workbook is saved back under it
                                    // before the .mht file is mailed.
                                    string spreadSheet = m_outBook.FullName;
                                    html = String.Format("{0}.mht", repFile);
                                    m_outBook.SaveAs(html, XlFileFormat.xlWebArchive, Type.Missing,
                                                    Type.Missing, Type.Missing,
                                                    Type.Missing, XlSaveAsAccessMode.xlNoChange, Type.Missing,
                                                    Type.Missing, Type.Missing, Type.Missing,
                                                    Type.Missing);
                                    if (mail)  /* Now attache the mail to the "mht" file, then set the bookname back to xlsx */
                                    {
                                        m_outBook.SaveAs(spreadSheet, Type.Missing, Type.Missing, Type.Missing,
                                                        Type.Missing, Type.Missing, XlSaveAsAccessMode.xlNoChange, Type.Missing,
                                                        Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                                        doMailFile(html);
                                    }

                                    break;
                            }
                            break;
                    }
                }
                catch (Exception ex)
                {
                    m_dbg.logException(0, ex, "RMSreport.doSaveHTML {0}", html);
                    MessageBox.Show(String.Format(Properties.Resources.IDS_ERR_SAVEFAILED, html),
                                     Properties.Resources.IDS_CAPTION_RMS,
                                     MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            dlg.stepTask();
        }

        /// <summary>
        /// Shows report sheets and hides all others, then returns what is visible: originals in
        /// workbook order, then replicas. Replicas are named like "Shift_2" and are not listed in
        /// m_printSheets, so the first pass hides them. The second pass shows them again under
        /// their checked origin. On an error it logs and shows a message and returns the sheets
        /// collected so far.
        /// </summary>
        private List<Worksheet> hideSheetsNotInReport()
        {
            Worksheet ws;
            List<Worksheet> oldVis = new List<Worksheet>();

            try
            {
                for (int i = 1; i <= m_outBook.Worksheets.Count; i++)
                {
                    ws = (Worksheet)(m_outBook.Worksheets[i]);

                    if (isSheetInReport(ws))
                    {
                        ws.Visible = XlSheetVisibility.xlSheetVisible;
                        oldVis.Add(ws);
                    }
                    else
                    {
                        ws.Visible = XlSheetVisibility.xlSheetHidden;
                    }
                }

                for (int i = 1; i <= m_outBook.Worksheets.Count; i++)
                {
                    ws = (Worksheet)(m_outBook.Worksheets[i]);
                    List<REPSHEET> replicatedSheetList;

                    if (isSheetInReport(ws) && m_replicatedSheets.TryGetValue(ws.Name, out replicatedSheetList))
                    {
                        foreach (REPSHEET repSH in replicatedSheetList)
                        {
                            repSH.ws.Visible = XlSheetVisibility.xlSheetVisible;
                            oldVis.Add(repSH.ws);
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                m_dbg.logException(0, ex, "RMSreport.hideSheetsNotInReport");
                MessageBox.Show(String.Format(Properties.Resources.IDS_ERR_HIDEFAILED),
                                 Properties.Resources.IDS_CAPTION_RMS,
                                 MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return oldVis;
        }

        /// <summary>
        /// True when any m_printSheets entry has this sheet's name and its check flag set. Unlisted
        /// sheets and listed but unchecked sheets give false.
        /// </summary>
        private bool isSheetInReport(Worksheet sheet)
        {
            foreach (SHEET sh in m_printSheets)
            {
                if (sh.name == sheet.Name && sh.check)
                {
                    return true;
                }
            }
            return false;
        }

        /*
         * Select all sheets in the print set (m_printSheets) that
         * are visible. This is needed for printing / exporting etc.
         * to work correctly.
         */
        private void selectPrintSheets()
        {
            // The first matching sheet replaces the current selection (Select(true)); every later
            // match, and each replica after its origin, extends it (Select(false)).
            bool first = true;
            
            for (int i = 1; i <= m_outBook.Worksheets.Count; i++)
            {
                Worksheet ws = (Worksheet)(m_outBook.Worksheets[i]);

                if (!Utilities.isDesignSheet(ws) &&
                    isSheetInReport(ws) &&
                    ws.Visible == XlSheetVisibility.xlSheetVisible)
                {
                    ((Worksheet)m_outBook.Sheets[i]).Select(first);
                    first = false;

                    List<REPSHEET> replicatedSheetList;

                    if (m_replicatedSheets.TryGetValue(ws.Name, out replicatedSheetList))
                    {
                        foreach (REPSHEET repSH in replicatedSheetList)
                        {
                            repSH.ws.Select(false);
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Builds the full output path or returns null. It returns null, after a message, when the
        /// name is empty or the folder cannot be created. An empty folder falls back to the default
        /// output path. The start time is turned back into local time for local reports, may be
        /// appended to the name, and may add year, month and day subfolders. The folder is created
        /// when missing.
        /// </summary>
        private string getLocation(string repFolder, bool dirYear, bool dirMonth, bool dirDay, string name, bool appendTime, IGSSTIME startTime)
        {
            if (name == null || name.Length == 0)
            {
                MessageBox.Show(Properties.Resources.IDS_ERR_DESTNAMEMISS,
                                 Properties.Resources.IDS_CAPTION_RMS,
                                 MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }

            if (repFolder == null || repFolder.Length == 0)
            {
                repFolder = Utilities.getRMSdefaultOutputPath();
            }

            DateTime tm = (DateTime)startTime;
            if (!m_utc)
            {
                tm = (DateTime)startTime.AddUtcOffset(true);
            }

            // The time goes between the base name and the extension, for example "Daily.xlsx"
            // becomes "Daily_<time>.xlsx".
            if (appendTime)
            {
                string namePart = Path.GetFileNameWithoutExtension(name);
                string extPart = Path.GetExtension(name);

                // An optional .NET date format read from Report/FileNameDateFormat in the INI
                // file; an empty value uses the fixed layout below.
                string fmt = IGSS.reg.myGetPrivateProfileString("Report", "FileNameDateFormat",
                                               "",
                                               reg.REGDEST.INIFILE);

                bool appliedFmt = false;
                try
                {
                    if (fmt != "")
                    {
                        name = String.Format("{0}_{1}{2}", namePart, tm.ToString(fmt), extPart);
                        appliedFmt = true;
                    }
                }
                catch (Exception ex)
                {
                    // An invalid format string makes ToString throw; this is logged and the
                    // finally block applies the fixed layout instead.
                    m_dbg.logException(0, ex, "Failed to format filename. Datefmt=>{0}<", fmt);
                }
                finally
                {
                    if (!appliedFmt)
                    {
                        // Fixed layout yyyyMMdd_HHmmss; a time of 9:05:03 contributes "_090503"
                        // after the date digits.
                        name = String.Format("{0}_{1:d4}{2:d2}{3:d2}_{4:d2}{5:d2}{6:d2}{7}",
                            namePart, tm.Year, tm.Month, tm.Day, tm.Hour, tm.Minute, tm.Second, extPart);
                    }
                }
            }

            // Each level is added only when its flag is set, so month without year gives
            // "<root>\MM" directly.
            if (dirYear) repFolder = Path.Combine(repFolder, tm.Year.ToString("d4"));
            if (dirMonth) repFolder = Path.Combine(repFolder, tm.Month.ToString("d2"));
            if (dirDay) repFolder = Path.Combine(repFolder, tm.Day.ToString("d2"));

            try
            {
                if (!Directory.Exists(repFolder))
                {
                    Directory.CreateDirectory(repFolder);
                }
            }
            catch (Exception ex)
            {
                m_dbg.logException(0, ex, "getLocation");
                MessageBox.Show(String.Format(Properties.Resources.IDS_ERR_CREATEFOLDER, repFolder),
                                     Properties.Resources.IDS_CAPTION_RMS,
                                     MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }

            // The name is used as given, with or without an extension; doSaveXL and doSaveHTML add
            // extensions themselves.
            return Path.Combine(repFolder, name);
        }

        /// <summary>
        /// Runs the template's FinalizeRMSreport macro after all cells are written. The COM error
        /// code marked in the catch is ignored, so a template without the macro is silently
        /// accepted. Any other failure is logged and shown, and generation continues in every case.
        /// </summary>
        private void callUserFinalize()
        {
            try
            {
                m_xlApp.Run("FinalizeRMSreport");
            }
            catch (COMException ex)
            {
                if (ex.ErrorCode != -2146827284)  /* Macro not found */
                {
                    m_dbg.logException(0, ex, "CtrlGenerate.butGenerate_Click try to run FinaliseRMSreport rc = {0}", ex.ErrorCode);
                    MessageBox.Show(Properties.Resources.IDS_ERR_FINALISEFAIL1 +
                                     "\n" + Properties.Resources.IDS_ERR_FINALISEFAIL2,
                                     Properties.Resources.IDS_CAPTION_RMS,
                                     MessageBoxButtons.OK, MessageBoxIcon.Error
                                     );
                }
            }
            catch (Exception ex)
            {
                m_dbg.logException(0, ex, "CtrlGenerate.butGenerate_Click try to run FinaliseRMSreport");
                MessageBox.Show(Properties.Resources.IDS_ERR_FINALISEFAIL1 +
                                 "\n" + Properties.Resources.IDS_ERR_FINALISEFAIL2,
                                 Properties.Resources.IDS_CAPTION_RMS,
                                 MessageBoxButtons.OK, MessageBoxIcon.Error
                                 );
            }
        }

        /// <summary>
        /// Deletes design sheets from the last index down, because each Delete shifts the later
        /// indexes down; a forward loop would skip the sheet after each deleted one. Alerts are off
        /// so Delete does not ask for confirmation, then the previous setting is restored.
        /// </summary>
        private void removeDesignSheets()
        {
            bool da = m_xlApp.DisplayAlerts;
            m_xlApp.DisplayAlerts = false;
            for (int i = m_outBook.Worksheets.Count; i >= 1; i--)
            {
                Worksheet ws = (Worksheet)(m_outBook.Worksheets[i]);

                if (Utilities.isDesignSheet(ws))
                {
                    ws.Delete();
                }
            }
            m_xlApp.DisplayAlerts = da;
        }


        /// <summary>
        /// Rebuilds m_taskList by searching the comments of each non-design sheet for "&gt;" and
        /// adding a task for every comment that parseID accepts. Comments that do not parse are
        /// skipped. An exception is logged with the last sheet, comment and ID, and the remaining
        /// sheets are skipped, keeping the tasks found so far.
        /// </summary>
        private void buildOutputTagList()
        {
            string wsName = "";
            string comment = "";
            string id = "";

            try
            {
                m_taskList = new List<RMSreportGen.TASK>();

                for (int w = 1; w <= m_outBook.Worksheets.Count; w++)
                {
                    Worksheet ws = (Worksheet)(m_outBook.Worksheets[w]);
                    wsName = ws.Name;

                    if (!Utilities.isDesignSheet(ws))
                    {
                        // Find starts searching after this cell, so A1 itself is checked last,
                        // when the search wraps around.
                        Range r1 = ws.get_Range("a1", "a1");

                        /* First search for anotation marker first */

                        Range rs = (Range)(ws.Cells.Find(">", r1, XlFindLookIn.xlComments,
                                                         XlLookAt.xlPart, XlSearchOrder.xlByColumns,
                                                         XlSearchDirection.xlNext, true,
                                                         Type.Missing, Type.Missing));

                        if (rs != null)
                        {
                            Range ff = rs; // first found

                            do
                            {

                                // Reads the whole comment text; passing empty text with Overwrite
                                // false changes nothing.
                                comment = ff.Comment.Text("", 1, false);

                                if (Utilities.parseID(comment, out id))
                                {
                                    TASK t = new TASK();
                                    t.taskID = id;
                                    t.destSheet = ws;
                                    t.destCell = ff;

                                    m_taskList.Add(t);
                                }

                                // FindNext wraps around the sheet, so the loop ends when it
                                // returns to the first found cell or finds nothing.
                                ff = ws.Cells.FindNext(ff);
                            } while ((ff != null) &&
                                     ((ff.Row != rs.Row) || (ff.Column != rs.Column)));
                        }
                    }
                }
            }
            catch (Exception x)
            {
                m_dbg.logException(0, x, "RMSreport.buildOutputTagList sheet '{0}' comment '{1}' ID '{2}'", wsName, comment, id);
            }
        }

        /// <summary>
        /// Creates the report DB_manager and registers the report tag of every task, every defined
        /// event and every defined expression. Tasks whose ID has no report tag add nothing here;
        /// calculateAndOutputTask later writes an error text for them.
        /// </summary>
        private void buildSQLqueries()
        {
            reportTag ot;
            m_dbManager = new DB_manager(m_conf, m_dbg, m_utc);

            foreach (RMSreportGen.TASK t in m_taskList)
            {
                ot = m_dataTags.getReportObject(t.taskID);

                if (ot != null)
                {
                    ot.addReportTagToSQLquery(m_dbManager);
                }
            }

            // All events are registered, not only those used by tags, so any event can be
            // evaluated from the single query.
            foreach (System.Collections.Generic.KeyValuePair<string, Event> kv in m_events.evtList)
            {
                kv.Value.addEventToSQLquery(m_dbManager);
            }

            foreach (System.Collections.Generic.KeyValuePair<string, Expression> kv in m_expressions.expList)
            {
                kv.Value.addExpressionToSQLquery(m_dbManager);
            }

        }


        /// <summary>
        /// Writes by row and column on the task's sheet rather than through destCell. destCell
        /// belongs to the original sheet, so this lets a replicated task write the same address on
        /// its copy.
        /// </summary>
        private void textToCell(string text, RMSreportGen.TASK t)
        {
            ((Range)t.destSheet.Cells[t.destCell.Row, t.destCell.Column]).Value2 = text;
        }

        private void textToCell(string text, TARGETCELL tc)
        {
            ((Range)tc.sheet.Cells[tc.row, tc.col]).Value2 = text;
        }

        /// <summary>
        /// First copies each event-bound print sheet once per extra event interval, then writes
        /// every task to its own cell and to the same cell on each copy of its sheet.
        /// </summary>
        private void calculateAndOutput(ProgressDialog dlg, List<string> args)  /* Calc table plus sheet replication */
        {
            #region sheet replication
            foreach (SHEET s in m_printSheets)
            {
                if (s.evtID != null && s.evtID.Length > 0)
                {
                    // find print sheet

                    int pi;
                    // Finds the 1-based index of the print sheet with this name.
                    for (pi = 1; pi <= m_outBook.Worksheets.Count; pi++)
                    {
                        if (((Worksheet)(m_outBook.Worksheets[pi])).Name == s.name)
                        {
                            break;
                        }
                    }

                    // check number of events

                    Event evt = m_events.getEvent(s.evtID);
                    // Intervals are evaluated over the final report period from the already
                    // executed query; an unknown event counts as zero intervals.
                    int evtIvlCnt = evt != null ? evt.evaluateIntervals(m_dbManager, m_startTime, m_endTime).Count : 0;

                    // With 0 or 1 intervals only the original sheet is used; n intervals give n−1
                    // copies.
                    if (evtIvlCnt > 1)
                    {
                        List<REPSHEET> replicateList = new List<REPSHEET>();

                        // The copy for interval i+1 goes right after the previous one. With the
                        // original "Shift" at index 4 and 3 intervals, "Shift_2" lands at 5 and
                        // "Shift_3" at 6. pi stays the original's index because copies are
                        // inserted after it.
                        for (int i = 1; i < evtIvlCnt; i++)
                        {
                            Worksheet pSh = (Worksheet)(m_outBook.Worksheets[pi]);

                            // copy print sheet and then rename
                            pSh.Copy(Type.Missing, (Worksheet)m_outBook.Worksheets[pi + i - 1]);
                            Worksheet nSh = (Worksheet)m_outBook.Worksheets[pi + i];
                            nSh.Name = String.Format("{0}_{1}", s.name, i + 1);
                            replicateList.Add(new REPSHEET(nSh, s));
                        }

                        m_replicatedSheets.Add(s.name, replicateList);
                    }
                }
            }
            #endregion

            #region user data
            reportTag ot;

            List<REPSHEET> replicatedSheetList;

            foreach (RMSreportGen.TASK t in m_taskList)
            {
                ot = m_dataTags.getReportObject(t.taskID);

                /* Count progress */

                if (dlg != null)
                {
                    // One progress step per task, matching the count given to the CALC stage.
                    dlg.stepTask();
                }
                
                // The original sheet is filled first, with the tag's own event number.
                calculateAndOutputTask(t, ot, args);

                /* replicate tag expression to additional repeated sheets */

                if (m_replicatedSheets.TryGetValue(t.destSheet.Name, out replicatedSheetList))
                {
                    // Copy index rep maps to interval rep+2, since the original shows interval 1.
                    // Only tags bound to the sheet's event and set to interval 1 are moved; other
                    // tags repeat the same result on each copy. The shared tag's eventNumber is
                    // restored after each call, so later copies and tasks see the configured
                    // value.
                    for (int rep = 0; rep < replicatedSheetList.Count; rep++)
                    {
                        REPSHEET repSheet = replicatedSheetList[rep];
                        int origEvtNum = ot != null ? ot.eventNumber : 0;
                        TASK tmpTask = new TASK(t);
                        tmpTask.destSheet = repSheet.ws;

                        if (ot != null && ot.eventID == repSheet.origin.evtID && ot.eventNumber == 1)
                        {
                            ot.eventNumber = rep + 2;
                        }

                        calculateAndOutputTask(tmpTask, ot, args);

                        if (ot != null)
                        {
                            ot.eventNumber = origEvtNum;
                        }
                    }
                }

            }

            #endregion
        }


        /// <summary>
        /// Writes one task's result according to its tag type, then deletes the marker comment from
        /// the target cell. A missing tag writes the error text resource and returns early, so its
        /// comment stays on the cell.
        /// </summary>
        private void calculateAndOutputTask(TASK t, reportTag rt, List<string> args)
        {
            string res;

            if (rt == null)
            {
                res = Properties.Resources.IDS_ERR_TAGERR;
                textToCell(res, t);
                return;
            }

            RMSdataSet ds;

            switch (rt.tagType)
            {
                case TAGTYPE.RUNTIME_STARTTIME:

                    // Start and stop times are formatted with the report's UTC choice and then
                    // passed through the tag's layout formatting.
                    res = Utilities.fmtDate(m_startTime, DATASOURCE.UNKNOWN, m_utc);
                    res = Utilities.fmtValue(res, rt.layout);
                    textToCell(res, t);

                    break;

                case TAGTYPE.RUNTIME_STOPTIME:

                    res = Utilities.fmtDate(m_endTime, DATASOURCE.UNKNOWN, m_utc);
                    res = Utilities.fmtValue(res, rt.layout);
                    textToCell(res, t);
 
                    break;

                case TAGTYPE.RUNTIME_TITLE1:

                    // Title texts come from the DEFAULT.TXT section with built-in defaults; Title
                    // 0 defaults to empty.
                    res = reg.myGetPrivateProfileString("DEFAULT.TXT", "Title 1",
                                                     "dalroRa A/S",
                                                     reg.REGDEST.WINDOWS);
                    res = Utilities.fmtValue(res, rt.layout);
                    textToCell(res, t);
 
                    break;

                case TAGTYPE.RUNTIME_TITLE2:

                    res = reg.myGetPrivateProfileString("DEFAULT.TXT", "Title 2",
                                                     "IGSS.NET V9.0",
                                                     reg.REGDEST.WINDOWS);
                    res = Utilities.fmtValue(res, rt.layout);
                    textToCell(res, t);
 
                    break;

                case TAGTYPE.RUNTIME_TIT0_PATH:

                    res = reg.myGetPrivateProfileString("DEFAULT.TXT", "Title 0",
                                                     "",
                                                     reg.REGDEST.WINDOWS);
                    res = Utilities.fmtValue(res, rt.layout);
                    textToCell(res, t);
 
                    break;

                // Title 0 is treated as an image path. An existing file is embedded, not linked,
                // at the cell's top-left corner with the tag's width and height. The cell text is
                // cleared whether or not the image exists.
                case TAGTYPE.RUNTIME_TIT0_PIC:

                    res = reg.myGetPrivateProfileString("DEFAULT.TXT", "Title 0",
                                                     "",
                                                     reg.REGDEST.WINDOWS);
                    if (File.Exists(res))
                    {
                        /* Add the image to the worksheet */
                        
                        t.destSheet.Shapes.AddPicture(res, Microsoft.Office.Core.MsoTriState.msoFalse,
                                                         Microsoft.Office.Core.MsoTriState.msoTrue,
                                                         (float)(double)t.destCell.Left, (float)(double)t.destCell.Top, rt.picW, rt.picH);
                    }

                    textToCell("", t);
                    break;

                case TAGTYPE.RUNTIME_CMDARG:

                    // cmdArg is 1-based: with args ["A","B"], cmdArg 2 gives "B". Null args, 0,
                    // negative or too large values give "???".
                    if (args != null && (rt.cmdArg - 1) < args.Count && rt.cmdArg > 0)
                    {
                        res = args[rt.cmdArg - 1];
                    }
                    else
                    {
                        res = "???";
                    }

                    res = Utilities.fmtValue(res, rt.layout);
                    textToCell(res, t);
                    break;
                
                case TAGTYPE.RUNTIME_EXETIME:

                    res = Utilities.fmtDate(m_exeTime, DATASOURCE.UNKNOWN, m_utc);
                    res = Utilities.fmtValue(res, rt.layout);
                    textToCell(res, t);

                    break;

                case TAGTYPE.IGSSDATA:

                    calcIGSSdata(t, rt);

                    break;

                case TAGTYPE.IGSSONLINE:

                    // Online values are fetched without input reduction and written as-is, with no
                    // condition or event filtering.
                    ds = m_dbManager.getData(rt.dataSource, rt.oan, rt.atom, DR.DR_NONE);
                    ds.outPutToSheet(rt.layout, new TARGETCELL(t.destCell.Row, t.destCell.Column, t.destSheet, rt.rangeName), m_utc);

                    break;

                case TAGTYPE.ALARM:
                case TAGTYPE.ALARMNO:

                    calcIGSSalarm(t, rt);

                    break;

                case TAGTYPE.EXPRESSION:

                    calcExpression(t, rt);

                    break;

                // All four event info kinds share calcEventInfo and differ only in fmtEventInfo.
                case TAGTYPE.EVENTINFO_XOFY:

                case TAGTYPE.EVENTINFO_START:

                case TAGTYPE.EVENTINFO_END:

                case TAGTYPE.EVENTINFO_DUR:

                    calcEventInfo(t, rt);

                    break;
            }

            // Removes the marker comment from the written cell; for a replicated task this is the
            // comment copied onto the replica.
            Range r = (Range)t.destSheet.Cells[t.destCell.Row, t.destCell.Column];
            if (r.Comment != null)
            {
                r.Comment.Delete();
            }
        }


        /// <summary>
        /// Writes alarm results for an ALARM or ALARMNO tag. An invalid condition writes nothing.
        /// With an event bound, event number 0 writes every interval separately, a positive number
        /// picks that 1-based interval, and −2 picks the last one. Any other number writes an empty
        /// set. Without an event, the whole period is reduced.
        /// </summary>
        private void calcIGSSalarm(TASK t, reportTag rt)
        {
            RMSalarmSet ds = rt.tagType==TAGTYPE.ALARM?m_dbManager.getData(DATASOURCE.ELM_ALARM, rt.oan, rt.almno)
                                                      : rt.tagType==TAGTYPE.ALARMNO?m_dbManager.getData(DATASOURCE.ALNO_ALARM, rt.oan, rt.almno)
                                                                                   : null;

            Filter cnd = new Filter(rt.condition);
            if (cnd.checkSyntax())
            {
                Event evt = m_events.getEvent(rt.eventID);

                if (evt != null)
                {
                    List<EVENTINTERVAL> eivl = evt.evaluateIntervals(m_dbManager, m_startTime, m_endTime);

                    // Event number 0 writes one result per interval. Each
                    // result is offset by two cells when time stamps take a row, so with time
                    // stamps interval 3 goes 4 cells from the target.
                    if (rt.eventNumber == 0 && eivl.Count > 0)  /* Special case - want individually calculated intervals */
                    {
                        int rowOffset = rt.layout.timeStamps ? 2 : 1;
                        int row, col;

                        for (int i = 0; i < eivl.Count; i++)
                        {
                            RMSalarmSet ivlSet = ds.reduce(rt.almReduc1, rt.almReduc2, rt.almGrouping, cnd, rt.ivlVal, rt.ivlUnit,
                                          eivl[i].startTime, eivl[i].endTime, m_utc, true);

                            // Top-to-bottom layouts step down rows; every other direction steps
                            // across columns.
                            row = t.destCell.Row + (rt.layout.direction == DIRECTION.TOP2BOTTOM ? rowOffset * i : 0);
                            col = t.destCell.Column + (rt.layout.direction == DIRECTION.TOP2BOTTOM ? 0 : rowOffset * i);

                            ivlSet.outPutToSheet(rt.layout, new TARGETCELL(row,col,
                                                   t.destSheet, rt.rangeName), m_utc, rt.almGrouping, getIGSSconf(rt));
                        }
                        return;
                    }

                    if (rt.eventNumber > 0 && rt.eventNumber <= eivl.Count)
                    {
                        ds = ds.reduce(rt.almReduc1, rt.almReduc2, rt.almGrouping, cnd, rt.ivlVal, rt.ivlUnit,
                                       eivl[rt.eventNumber - 1].startTime, eivl[rt.eventNumber - 1].endTime, m_utc, true);
                    }
                    else if (rt.eventNumber == -2 && eivl.Count > 0)
                    {
                        ds = ds.reduce(rt.almReduc1, rt.almReduc2, rt.almGrouping, cnd, rt.ivlVal, rt.ivlUnit,
                                       eivl[eivl.Count - 1].startTime, eivl[eivl.Count - 1].endTime, m_utc, true);
                    }
                    else
                    {
                        // An event number outside the intervals writes an empty result instead of
                        // unfiltered data.
                        ds = new RMSalarmSet(DATASOURCE.UNKNOWN, m_conf, 0, m_dbg);
                    }

                }
                else
                {
                    // Without an event, the reduce covers the whole report period and its last
                    // argument is false, unlike the interval cases above.
                    ds = ds.reduce(rt.almReduc1, rt.almReduc2, rt.almGrouping, cnd, rt.ivlVal, rt.ivlUnit,
                                   m_startTime, m_endTime, m_utc, false);
                }

                // getIGSSconf supplies the configuration of the server named by the tag's alarm
                // reference.
                ds.outPutToSheet(rt.layout, new TARGETCELL(t.destCell.Row, t.destCell.Column,
                                   t.destSheet, rt.rangeName), m_utc, rt.almGrouping, getIGSSconf(rt));
            }
        }

        /// <summary>
        /// Fetches the tag's raw data with its input reduction, then shares condition and event
        /// handling with expressions.
        /// </summary>
        private void calcIGSSdata(TASK t, reportTag rt)
        {
            /* Get data */
            RMSdataSet ds = m_dbManager.getData(rt.dataSource, rt.oan, rt.atom, rt.inputReduction);

            calcIGSSdatExp(t,rt,ds);
        }

        /// <summary>
        /// Reduces a data set by condition and event interval and writes it. It follows the same
        /// event number rules as calcIGSSalarm, with no alarm grouping, and an invalid condition
        /// writes nothing.
        /// </summary>
        private void calcIGSSdatExp(TASK t, reportTag rt, RMSdataSet ds)
        {
            Filter cnd = new Filter(rt.condition);
            if (cnd.checkSyntax())
            {
                Event evt = m_events.getEvent(rt.eventID);
                if (evt != null)
                {
                    List<EVENTINTERVAL> eivl = evt.evaluateIntervals(m_dbManager, m_startTime, m_endTime);

                    // Unlike alarms and event info, this uses a step of one cell per interval.
                    if (rt.eventNumber == 0 && eivl.Count > 0)
                    {
                        for (int i = 0; i < eivl.Count; i++)
                        {
                            RMSdataSet ivlSet = ds.reduce(rt.reduction1, rt.reduction2, cnd, rt.ivlVal, rt.ivlUnit,
                                           eivl[i].startTime, eivl[i].endTime, m_utc, true);

                            // Interval 2 of a top-to-bottom layout lands two rows below the target
                            // cell.
                            int row = t.destCell.Row + (rt.layout.direction == DIRECTION.TOP2BOTTOM ? i : 0);
                            int col = t.destCell.Column + (rt.layout.direction == DIRECTION.TOP2BOTTOM ? 0 : i);
                            ivlSet.outPutToSheet(rt.layout, new TARGETCELL(row, col, t.destSheet, rt.rangeName), m_utc);
                        }
                        return;
                    }

                    if (rt.eventNumber > 0 && rt.eventNumber <= eivl.Count)
                    {
                        ds = ds.reduce(rt.reduction1, rt.reduction2, cnd, rt.ivlVal, rt.ivlUnit,
                                       eivl[rt.eventNumber - 1].startTime, eivl[rt.eventNumber - 1].endTime, m_utc, true);
                    }
                    else if (rt.eventNumber == -2 && eivl.Count > 0)
                    {
                        ds = ds.reduce(rt.reduction1, rt.reduction2, cnd, rt.ivlVal, rt.ivlUnit,
                                       eivl[eivl.Count - 1].startTime, eivl[eivl.Count - 1].endTime, m_utc, true);
                    }
                    else
                    {
                        ds = new RMSdataSet(DATASOURCE.UNKNOWN, m_dbg);
                    }
                }
                else
                {
                    ds = ds.reduce(rt.reduction1, rt.reduction2, cnd, rt.ivlVal, rt.ivlUnit,
                                          m_startTime, m_endTime, m_utc, false);
                }

                ds.outPutToSheet(rt.layout, new TARGETCELL(t.destCell.Row, t.destCell.Column,
                                                           t.destSheet, rt.rangeName), m_utc);
            }
        }

        /// <summary>
        /// Evaluates the expression from the already fetched data at the report start, then filters
        /// and writes it like plain data. An unknown expression ID writes nothing.
        /// </summary>
        private void calcExpression(TASK t, reportTag rt)
        {
            Expression exp = m_expressions.getExpression(rt.expressionID);

            if (exp != null)
            {
                RMSdataSet ds = exp.evaluate(m_dbManager, m_startTime);

                calcIGSSdatExp(t, rt, ds);
            }
        }

        /// <summary>
        /// Writes event details using the same event number rules as the data path. An unknown
        /// event or an out-of-range number writes nothing, leaving the cell text from the template.
        /// </summary>
        private void calcEventInfo(TASK t, reportTag rt)
        {
            Event evt = m_events.getEvent(rt.eventID);

            if (evt != null)
            {
                List<EVENTINTERVAL> eivl = evt.evaluateIntervals(m_dbManager, m_startTime, m_endTime);

                if (rt.eventNumber == 0 && eivl.Count > 0)  /* Special case - want alle intervals */
                {
                    int rowOffset = rt.layout.timeStamps ? 2 : 1;
                    
                    for (int i = 0; i < eivl.Count; i++)
                    {
                        int row = t.destCell.Row + (rt.layout.direction == DIRECTION.TOP2BOTTOM ? rowOffset * i : 0);
                        int col = t.destCell.Column + (rt.layout.direction == DIRECTION.TOP2BOTTOM ? 0 : rowOffset * i);
                        // fmtEventInfo expects a 1-based interval number, hence i + 1.
                        fmtEventInfo(rt, i + 1, evt, eivl, new TARGETCELL(row, col, t.destSheet, rt.rangeName));
                    }
                    return;
                }

                if (rt.eventNumber > 0 && rt.eventNumber <= eivl.Count)
                {
                    fmtEventInfo(rt, rt.eventNumber, evt, eivl, new TARGETCELL(t.destCell.Row, t.destCell.Column, t.destSheet, rt.rangeName));
                }
                else if (rt.eventNumber == -2 && eivl.Count > 0)
                {
                    fmtEventInfo(rt, eivl.Count, evt, eivl, new TARGETCELL(t.destCell.Row, t.destCell.Column, t.destSheet, rt.rangeName));
                }

            }
            return;
        }

        /// <summary>
        /// evtNum is 1-based and must be within eivl. XOFY gives text like "2/5". Start and end are
        /// formatted with the event's own data sources. Duration is the total milliseconds as text,
        /// so a 1 h 30 min interval gives "5400000". The result then passes through the tag's
        /// layout formatting.
        /// </summary>
        private void fmtEventInfo(reportTag rt, int evtNum, Event evt, List<EVENTINTERVAL> eivl, TARGETCELL tc)
        {
            string tmp = "";

            switch (rt.tagType)
            {
                case TAGTYPE.EVENTINFO_XOFY:
                    tmp = String.Format("{0}/{1}", evtNum, eivl.Count);
                    break;

                case TAGTYPE.EVENTINFO_END:

                    tmp = Utilities.fmtDate(eivl[evtNum-1].endTime, evt.endDataSrc, m_utc);
                    break;

                case TAGTYPE.EVENTINFO_START:

                    tmp = Utilities.fmtDate(eivl[evtNum - 1].startTime, evt.startDataSrc, m_utc);
                    break;

                case TAGTYPE.EVENTINFO_DUR:

                    TimeSpan ts;
                    IGSSTIME tmpEndTime = eivl[evtNum - 1].endTime;
                    ts = tmpEndTime.Subtract(eivl[evtNum-1].startTime);
                    tmp = ts.TotalMilliseconds.ToString();
                    break;
            }

            tmp = Utilities.fmtValue(tmp, rt.layout);
            textToCell(tmp, tc);
        }

        /// <summary>
        /// Picks the server configuration by the server ID in the tag's object reference (ALARM) or
        /// alarm reference (ALARMNO); any other tag type gets null.
        /// </summary>
        private Config getIGSSconf(reportTag tag)
        {
            switch (tag.tagType)
            {
                case TAGTYPE.ALARM: return m_conf[tag.oan.serverID];
                case TAGTYPE.ALARMNO: return m_conf[tag.almno.serverID];
                default: return null;
            }
        }
    }
}
