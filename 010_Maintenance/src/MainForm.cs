/*
 * Runs the main window of the maintenance client. It connects to the configuration, access control
 * and maintenance database, keeps the static Jobs list and the job grid in step with database
 * records, and lets the user create, edit, acknowledge, complete, restart and delete jobs, manage
 * filters, edit notes and print job sheets. Startup runs through the constructor (filters, loaded
 * status), then MainForm_Load and StartAndLoad (configuration, native layers, refresh timer).
 * After that, timerRefreshJobs drives update, which re-enumerates records only when forced or when
 * Mnt32 reports it is time. Most handlers that change a record end with onEndDatabaseChanges. The
 * updatingJobList flag mutes ribbon, note-tab and splitter work while the grid is rebuilt.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using IGSS;
using DevComponents.DotNetBar;

namespace Maintenance
{
    /// <summary>
    /// Main dialog for Maintenance
    /// </summary>
    public partial class MainForm : Office2007RibbonForm
    {

        #region class private vars
        /// <summary>
        /// Passed to IgssHelp.ShowMainHelp by buttonHelp_Click; programName is the caption of
        /// several message boxes below.
        /// </summary>
        public const string helpfile = "Maintenance";
        public const string programName = "Maintenance";

        // flag for updating the status of a maintenance record
        private const uint MNTFLAGS_OP_UPDATEDSTATUS = 4;

        // variables for printing
        private APPTHEME m_theme;

        public string[] Args;               // Command line args
        /// <summary>
        /// Cancellation request read by showProgress, but only when that call allows cancelling;
        /// showProgress clears it and throws cancelExeption.
        /// </summary>
        private bool m_cancel;
        /// <summary>
        /// Position of the next selected job for printDocument1_PrintPage. Once a sheet is started
        /// it holds that job's index plus one, and the continuation modes step it back by one so
        /// the same job is found again. Reset to 0 whenever the document ends.
        /// </summary>
        private int printJobPageNumber;     // printing
        /// <summary>
        /// What the next PrintPage call draws. NextSheet starts a new job sheet, Description or
        /// Note continue overflowing text, and ContinueOnNextPage starts the notes of the same job
        /// on a fresh page.
        /// </summary>
        private PrintMode printMode;        // printing

        /// <summary>
        /// Set to run when the database was running and StartAndLoad succeeded, or paused when it
        /// was not. Only run mode lets timerRefreshJobs_Tick and update enumerate records.
        /// </summary>
        public ProgramMode programMode;

        public static object enumDelegate = null;
        public static object pollDelegate = null;

        public static int ctr = 0;
        /// <summary>
        /// Shared by the static lookups and the refresh path. The grid holds each job's GUID in its
        /// first cell, so a grid selection resolves to a Job only while that job is still in this
        /// list.
        /// </summary>
        public static List<Job> Jobs = new List<Job>();         // List of running jobs in Maintenance
        /// <summary>
        /// Cache for getDigitalStates; StartAndLoad hands it the loaded configuration through
        /// m_confRef.
        /// </summary>
        public static DigtalStatesList digitalStateList = new DigtalStatesList();

        /// <summary>
        /// Window edges stored under section Mnt32. loadFormSettings reads them and
        /// MainForm_FormClosing writes them; they store the edges, not a size.
        /// </summary>
        public static string REG_WINDOW_TOP = "Window top";
        public static string REG_WINDOW_BOTTOM = "Window bottom";
        public static string REG_WINDOW_LEFT = "Window left";
        public static string REG_WINDOW_RIGHT = "Window right";
        /// <summary>
        /// The UTC display flag sits in its own section, DefRun32, unlike the window entries.
        /// loadFormSettings passes it to IGSSTIME.bSetShowUTCTime, and only a stored 1 turns it on.
        /// </summary>
        public static string REG_SHOWUTCTIME_SEC = "DefRun32";
        public static string REG_SHOWUTCTIME_ITEM = "Show UTC Date/Time";
        public static int REG_SHOWUTCTIME_DEFVAL = 0;
        /// <summary>
        /// Read from the global profile in jobGrid_OnJobDoubleClick: 1 makes a double-click edit
        /// the job, and any other value acknowledges it.
        /// </summary>
        public static string REG_DBLISEDIT_SEC = "Mnt32";
        public static string REG_DBLISEDIT_ITEM = "DblClickIsEdit";
        public static int REG_DBLISEDIT_DEFVAL = 0;
        /// <summary>
        /// Splitter distance of the filter panel. MainForm_Shown restores it and
        /// MainForm_FormClosing saves it; 96 is used when nothing is stored.
        /// </summary>
        public static string REG_FLTPANELHEIGHT_ITEM = "FilterPanelHeight";
        public static int REG_FLTPANELHEIGHT_DEFVAL = 96;

        /// <summary>
        /// Set to the instance in the constructor so the form can be reached without passing a
        /// reference.
        /// </summary>
        public static MainForm app = null;
        /// <summary>
        /// Read once in the constructor. When true, editing a job or its note first demands the
        /// DB_EDIT right with scope 0.
        /// </summary>
        public static bool m_reqEditPwd = false;

        /// <summary>
        /// Cached report folder; empty until the first read through reportPath.
        /// </summary>
        private static string ReportPath = string.Empty;
        public static string reportPath
        {
            get
            {
                // sharedMem is asked only while the cache is empty, so an empty answer is not kept
                // and is requested again on the next access.
                if (string.IsNullOrEmpty(ReportPath))
                    ReportPath = sharedMem.getReportPath();
                return ReportPath;
            }
        }

        /// <summary>
        /// Description or note text still to be drawn. Each PrintPage call cuts off what fit on its
        /// page and leaves the rest here.
        /// </summary>
        private string moreTextToPrint = "";

        /// <summary>
        /// Mirror of the filters shown in filterTree; each handler below that changes it then calls
        /// Filter.saveFilters.
        /// </summary>
        public List<Filter> Filters = new List<Filter>();           // Available filters
        /// <summary>
        /// Rebuilt by initIGSS from the configuration's alarm texts. JobForm gets it as its alarm
        /// list, and AddJob uses it to turn a job's alarm number into a title and colours.
        /// </summary>
        public List<ALARMINFO> AlarmTexts = new List<ALARMINFO>();  // Available alarm texts

        /// <summary>
        /// True while update rebuilds the grid. UpdateRibbonTools, initNoteTabs and
        /// splitContainer2_SplitterMoved return at once while it is set, so they never read a
        /// half-filled grid.
        /// </summary>
        public bool updatingJobList;
        /// <summary>
        /// Re-entry guard for timerRefreshJobs_Tick.
        /// </summary>
        public bool timerTicking;

        // helper variables
        public SysCon m_sc;
        /// <summary>
        /// Taken from Program in the constructor and again in StartAndLoad.
        /// </summary>
        public comCB m_com;
        /// <summary>
        /// Assigned only in StartAndLoad. Code reading Felms, atexts or users needs a successful
        /// StartAndLoad first.
        /// </summary>
        public Config m_conf;
        public dbglog m_dbg;
        #endregion

        /// <summary>
        /// Same shape as ProcessParameters, so that method can be wrapped in it.
        /// </summary>
        public delegate void ProcessParametersDelegate(object sender, string[] args);

        /// <summary>
        /// One visible grid column as a job sheet lists it: shortened header text, the grid column
        /// index to read the cell from, and the display position used for sorting.
        /// </summary>
        private class PrintColumn
        {
            public string ColName;
            public int ColIndex;
            public int DisplayIndex;
        }

        /// <summary>
        /// Builds the controls, publishes the instance through app, and reads ReqEditPwd from the
        /// global profile, where any non-zero value turns it on. It then loads the filters into the
        /// tree and reports the loaded state. If Filter.loadFilters fails, the error is logged and
        /// Filters stays the empty list it started as, so the tree shows no user filters.
        /// </summary>
        public MainForm()
        {
            InitializeComponent();
            app = this;
            MainForm.m_reqEditPwd = (reg.myGetPrivateProfileInt("Mnt32", "ReqEditPwd", 0, reg.REGDEST.REG_GLOBAL) != 0);

            // check for null vars
            m_sc = Program.sc;
            m_com = Program.cb;
            m_dbg = Program.log;

            // load filters
            try
            {
                Filters = Filter.loadFilters();
            }
            catch (Exception ex)
            {
                m_dbg.logException(2, ex, "");
            }
            // The filters must be in the tree before selectDefaultFilter can pick the one marked
            // as default.
            this.filterTree.LoadFilters(Filters);
            this.filterTree.selectDefaultFilter();

            // Only RS_LOADED is reported here. StartAndLoad reports the initialised state once the
            // database side is ready, and MainForm_FormClosed resets both to RS_NONE.
            comCB.SetAppStatusLoaded(IGSSAPPID.IGSSAPPID_MAINTENANCE, (DRVID)0, APPSTATE.RS_LOADED);
        }

        #region event handlers

        /// <summary>
        /// Connects only when the CBS_DB_RUN bit is set in m_com.state; otherwise the form stays
        /// paused and refreshes enumerate nothing. The order matters: StartAndLoad creates m_conf
        /// before anything reads it. The notes pane is collapsed before the saved layout is
        /// applied. The grid gets its form reference before ProcessParameters may raise the window
        /// for a command-line argument. If StartAndLoad fails, the form is already closing and
        /// programMode is left unchanged.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            if ((this.m_com.state & (uint)CB_STATE.CBS_DB_RUN) != 0)
            {
                if (StartAndLoad())
                    programMode = ProgramMode.run;
            }
            else
                programMode = ProgramMode.paused;   // DB not running, are we connected to a remote server?

            // initialise
            Mnt32.initCallbacks();

            // hide notes area (resize splitter)
            this.splitContainer2.Panel2Collapsed = true;

            // load settings
            loadFormSettings();

            // set application style
            setupTheme();

            // Update ribbon tools
            UpdateRibbonTools();

            // setup job grid
            this.jobGrid.SetMainForm(this);

            ProcessParameters(this, Program.argumentStrings);
        }

        /// <summary>
        /// Brings up three native layers in order: access control from the configuration path, the
        /// maintenance session database as an MMI client, then the managed element API. The first
        /// failure stops the chain and returns false, and the two later ones also tell the user
        /// why. On success it rebuilds AlarmTexts from m_conf.atexts, so the configuration must
        /// already be loaded.
        /// </summary>
        private bool initIGSS()
        {
            // init AccCtrl
            string sConfPath_noExt = Mnt32.getConfigPath_noExt();
            if (!AccCtrl.initAccCtrlFromManaged(sConfPath_noExt))
                return false;

            // session database
            if (!Mnt32.initMNTdb(tagMNTCLIENTTYPE.MNTCLIENTTYPE_MMI))
            {
                MessageBox.Show(Maintenance.Properties.Resources.NoDbAccess);
                return false;
            }

            // API
            if (!Mnt32.initAccCtrlFelmsManaged())
            {
                MessageBox.Show(Maintenance.Properties.Resources.DcNotRunning + "\n\n" + Maintenance.Properties.Resources.MakeSureIgssRuns);
                return false;
            }

            // Get Alarm texts
            AlarmTexts.Clear();
            ALARMINFO alarmText;
            foreach (ALTEXT alText in m_conf.atexts.Values)
            {
                alarmText = new ALARMINFO();
                // Entries with alno ALMNO_NON or lower are blank slots and are skipped. Each kept
                // entry copies its number, unacknowledged and acknowledged colours, and title.
                if (alText.alno > IGSSALMNO.ALMNO_NON)  // Not blank
                {
                    alarmText.alno = (int)alText.alno;
                    alarmText.color = alText.unAckColor;
                    alarmText.colorAck = alText.ackColor;
                    alarmText.text = alText.title;
                    AlarmTexts.Add(alarmText);
                }
            } // end foreach

            return true;
        }

        /// <summary>
        /// Process parameters from command line / internal setup
        /// </summary>
        /// <param name="sender">object sender</param>
        /// <param name="args">command line arguments</param>
        public void ProcessParameters(object sender, string[] args)
        {
            if (args == null)
                return;
            if (args.Length == 0)
                return;

            try
            {
                // Only args[0] is read. The literal SHOW just raises the window; any other value
                // is treated as an oan.
                if(args[0] == "SHOW")
                {
                    this.Show();
                    this.BringToFront();
                }
                else
                {
                    // The argument must parse as a base-10 integer and exist in m_conf.Felms
                    // before the window is raised. For example "42" looks up oan 42, while "abc"
                    // makes Convert.ToInt32 throw.
                    Int32 oan = Convert.ToInt32(args[0], 10);
                    Element e = m_conf.Felms[(IGSSOBJOAN)oan];
                    this.Show();
                    this.BringToFront();
                }
            }
            catch
            {
                // Any exception from parsing or the lookup is swallowed, so a bad argument leaves
                // the window as it was.
                return;
            }
        }

        protected override void WndProc(ref Message m)
        {
            const int WM_USER = 0x400;
            // WM_CLOSE_REQ is WM_USER plus 340, that is 0x400 + 340 = 1364.
            const int WM_CLOSE_REQ = WM_USER + 340;

            switch (m.Msg)
            {
                // WM_CLOSE_REQ is sent from Master if this client
                // application does not respondor is considered
                // as unresponsive
                case WM_CLOSE_REQ:
                    this.m_dbg.logEvent(SEVERITY.INFO, LOGLEVEL.LOGOPER, "Closing application on request from Master");
                    // Popups are closed and any running modal loops ended before Close, so the
                    // close is not held up behind an open dialog.
                    FormUtils.closeAllPopupWindows(this);
                    if (ModalMessageLoop.safeActiveLoops > 0)
                        ModalMessageLoop.terminateAllLoops();
                    this.Close();
                    break;

                default:
                    // A second start hands its command line on to this instance.
                    if (comCB.isSentCommandLineFromOtherInstance(ref m))
                        m_com.storeSentCommandLineFromOtherInstance(ref m);
                    else if (comCB.isPostedCommandLineFromOtherInstance(ref m))
                        ProcessParameters(this, m_com.getPostedCommandStringsFromOtherInstance(ref m));
                    else
                        base.WndProc(ref m);
                    break;
            }

            return;
        }

        /// <summary>
        /// May be called from a worker thread. The cancel check runs on the calling thread before
        /// marshalling, so the exception unwinds the caller's work rather than the UI thread.
        /// Invoke is synchronous, so the caller waits until the status bar has been updated.
        /// </summary>
        public void showProgress(int maxValue, int thisValue, string toShow, bool inError, bool allowCancel)
        {
            if (allowCancel && m_cancel)
            {
                m_cancel = false;
                throw new cancelExeption();
            }
            if (this.InvokeRequired)
                this.Invoke(new invokeShowProgress(doShowProgress), new object[] { maxValue, thisValue, toShow, inError, allowCancel });
            else
                doShowProgress(maxValue, thisValue, toShow, inError, allowCancel);
        }

        private delegate void invokeShowProgress(int maxValue, int thisValue, string toShow, bool inError, bool allowCancel);

        private void doShowProgress(int maxValue, int thisValue, string toShow, bool inError, bool allowCancel)
        {
            if (maxValue > 0)
            {
                // A maxValue of 0 or less hides the bar and shows only the text. When thisValue
                // already exceeds maxValue, the maximum is grown so the bar cannot overflow: for
                // maxValue 90 and thisValue 120 it becomes 90 + 120 + 30 = 240, and the bar shows
                // 120 of 240.
                if (thisValue > maxValue)
                    maxValue += thisValue + (maxValue / 3);
                if (this.statusProgressBar.Maximum != maxValue)
                    this.statusProgressBar.Maximum = maxValue;
                this.statusProgressBar.Value = thisValue;
                this.statusProgressBar.Visible = true;
            }
            else
                this.statusProgressBar.Visible = false;

            // The cancel button is shown only for calls that allow cancelling, and is hidden again
            // by the next call that does not.
            this.statusCancelButton.Visible = allowCancel;

            setStatusLabel(toShow, null);
            if (inError)
                this.statusTextLabel.ForeColor = Color.Red;
            else
                this.statusTextLabel.ForeColor = System.Drawing.SystemColors.ControlText;

            // DoEvents lets the label and bar repaint while the caller still holds the UI thread;
            // it also pumps other waiting messages, such as timer ticks.
            Application.DoEvents();

            // The bar hides itself when the value reaches the maximum exactly. After the maximum
            // has been grown above, 120 of 240 is not equal, so the bar stays visible.
            if (maxValue > 0 && maxValue == thisValue)
            {
                this.statusProgressBar.Visible = false;
                Application.DoEvents();
            }
        }

        #endregion

        /// <summary>
        /// Set the color scheme on the application
        /// </summary>
        private void setupTheme()
        {
            // m_theme is set just before the switch, so only the Windows7Blue case runs and the
            // style is always Office2010Blue. The other cases map the remaining APPTHEME values.
            m_theme = APPTHEME.Windows7Blue;

            // Setup the buttons
            switch (m_theme)
            {
                case APPTHEME.Black:
                    this.styleManager1.ManagerStyle = eStyle.Office2007Black;
                    break;
                case APPTHEME.Blue:
                    this.styleManager1.ManagerStyle = eStyle.Office2007Blue;
                    break;
                case APPTHEME.Silver:
                    this.styleManager1.ManagerStyle = eStyle.Office2007Silver;
                    break;
                case APPTHEME.VistaGlass:
                    this.styleManager1.ManagerStyle = eStyle.Office2007VistaGlass;
                    break;
                case APPTHEME.White:
                    this.styleManager1.ManagerStyle = eStyle.Office2010Silver;
                    break;
                case APPTHEME.Windows7Blue:
                    this.styleManager1.ManagerStyle = eStyle.Office2010Blue;
                    break;
            } // end switch

        } // end setupTheme

        private void buttonOptionsMenu_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// New maintenance job
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonNewJob_Click(object sender, EventArgs e)
        {
            // check if user has database editing right
            if (AccCtrl.hasAccRight(AccCtrl.ACCRIGHT.DB_EDIT, true))
            {
                // let user select a PER/Changes/Used Time type element from OPC browse form
                ObjBrowseDlg form = new ObjBrowseDlg(m_conf, m_dbg, BROWSEPANE.ONLINE);

                // Job type was selected from MenuButton
                if (sender != null)
                {
                    // This handler serves the ribbon button, its four submenu entries and the
                    // file-menu entry. Only the changes, counter and used-time entries preset the
                    // browse dialog's job type; the periodical entry and the plain buttons keep
                    // the dialog's own default. A null sender, as from jobGrid_OnNewJob, skips
                    // this block.
                    if (sender.Equals(this.btnAddChangesJob))
                        form.setJobType(JobTypes.Changes);
                    else if (sender.Equals(this.btnAddCounterJob))
                        form.setJobType(JobTypes.Counter);
                    else if (sender.Equals(this.btnAddUsedTimeJob))
                        form.setJobType(JobTypes.UsedTime);
                }

                if (DialogResult.OK == form.ShowDialog())
                {
                    // Selection and job type are read before Dispose, since the browse form is not
                    // used afterwards.
                    BrowseItem bItem = form.selection;
                    JobTypes jType = form.getJobType();
                    form.Dispose();

                    // create a new job form based on selected type
                    JobForm jobf = new JobForm();
                    Job job = new Job();
                    job.areaname = bItem.areaName;
                    job.elementname = bItem.objName;
                    job.elementdesc = bItem.descr;
                    job.oan = bItem.oan;
                    job.eix = -1;
                    // The cast relies on JobTypes and tagMNTTYPE sharing numeric values.
                    job.mtype = (tagMNTTYPE)jType;

                    // check if eix is defined, otherwise show error message
                    job.eix = Mnt32.getObject(job.areaname, job.elementname);
                    // Mnt32.getObject resolves the area and element names to an eix. Zero or less
                    // means it could not be resolved, and the job is dropped before the job form
                    // opens.
                    if (job.eix <= 0)
                    {
                        MessageBox.Show(Maintenance.Properties.Resources.PleaseMakeSureDcRunning, programName);
                        return;
                    }

                    jobf.AlmList = AlarmTexts;
                    jobf.JobType = jType;
                    jobf.JobItem = bItem;
                    jobf.Job = job;
                    // A new job is always editable here, whereas jobGrid_OnEditJob derives the
                    // right from OPER_TGL.
                    jobf.EditAccessAllowed = true;

                    Element el = m_conf.Felms[bItem.oan];
                    if (jobf.ShowDialog() == DialogResult.OK)
                    {
                        // let database become aware of this maintenance job
                        Mnt32.insertMaintenanceRec(job, job.pDigStates, job.StatesCount);   // insert to database
                        // Insert, then commit and notify, then force an update, so the new record
                        // appears in the grid at once rather than on the next timer tick.
                        onEndDatabaseChanges();
                        update(true);
                    }
                } // end if
            }
            else
                setStatusLabel(Maintenance.Properties.Resources.NoAccess, null);
        }  // end buttonNewJob_Click

        /// <summary>
        /// Create a new filter
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonNewFilter_Click(object sender, EventArgs e)
        {
            // A cancelled dialog leaves Filters and the tree untouched. On OK the filter is
            // appended and added to the tree, whose returned branch is stored in Parent, and then
            // the whole list is saved.
            FilterForm fForm = new FilterForm();
            Filter tFilter = new Filter();
            fForm.TheFilter = tFilter;

            if (DialogResult.OK == fForm.ShowDialog())
            {
                // create a new filter based 
                Filters.Add(tFilter);

                // add to filter to treeview
                tFilter.Parent = filterTree.addFilter(tFilter);

                Filter.saveFilters(Filters);
            } // end if
        }


        /// <summary>
        /// Let user edit a filter
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonEditFilter_Click(object sender, EventArgs e)
        {
            Filter f = filterTree.getSelectedFilter();
            if (f != null)
            {
                // Protected filters need the DB_DELETE right; unprotected ones can be edited by
                // any user. The form edits a clone, so cancelling leaves the original as it was.
                if (f.Protect == false || AccCtrl.hasAccRight(AccCtrl.ACCRIGHT.DB_DELETE, true))
                {
                    // work on a copy
                    Filter clone = (Filter)f.Clone();

                    // edit filter
                    FilterForm fForm = new FilterForm();
                    fForm.TheFilter = clone;
                    if (DialogResult.OK == fForm.ShowDialog())
                    {
                    // replaced edited filter
                    Filters.Remove(f);
                    // On OK the clone takes the original's place in Filters (at the end of the
                    // list), in the tree and in the grid.
                    f = clone;
                    Filters.Add(f);
                    filterTree.updateSelectedFilter(f);
                    filterTree.updateDefault();
                    // The edited filter is applied with GridJobs.Active whichever tree branch it
                    // sits under.
                    jobGrid.applyGridFilter(f, JobGrid.GridJobs.Active);

                        // save changes
                        Filter.saveFilters(Filters);
                    }
                }
                else
                    setStatusLabel(Maintenance.Properties.Resources.NoAccess, null);
            } // end if
        } // end buttonEditFilter_Click

        /// <summary>
        /// Toggles the selected filter's default mark and clears it on every other filter, so at
        /// most one filter is default. With A as default and A selected, a click leaves none
        /// default; with B selected, B becomes default and A is cleared. Nothing happens when no
        /// filter is selected.
        /// </summary>
        private void checkDefaultFilter_Click(object sender, EventArgs e)
        {
            Filter filter = filterTree.getSelectedFilter();
            if (filter != null)
            {
                foreach (Filter f in Filters)
                {
                    if (f == filter)
                        f.IsDefault = !f.IsDefault;
                    else
                        f.IsDefault = false;
                }
                filterTree.updateDefault();
                Filter.saveFilters(Filters);
            }
        }

        private void buttonDeleteFilter_Click(object sender, EventArgs e)
        {
            // getSelectedFilter is used without a null check, so this button relies on being
            // enabled only while a filter is selected; UpdateRibbonTools and
            // filterTree_OnSelectFilter keep it that way.
            if (filterTree.getSelectedFilter().Protect == false ||
                AccCtrl.hasAccRight(AccCtrl.ACCRIGHT.DB_DELETE, true))
            {
                // Only the tree node is removed here. filterTree_OnDeleteFilter removes the filter
                // from Filters and saves when the tree raises OnDeleteFilter.
                filterTree.removeSelectedFilter();
            }
            else
                setStatusLabel(Maintenance.Properties.Resources.NoAccess, null);
        }

        /// <summary>
        /// Marks exactly the given filter as default and clears the rest, then saves. Unlike the
        /// toggle handlers it never unmarks the given filter, and a filter not in the list leaves
        /// none marked.
        /// </summary>
        private void setDefaultFilter(Filter defaultFilter)
        {
            foreach (Filter f in Filters)
            {
                if (f == defaultFilter)
                    f.IsDefault = true;
                else
                    f.IsDefault = false;
            }
            Filter.saveFilters(Filters);
        }

        #region FilterEvents

        private void filterTree_OnDefaultSelected(object sender, EventArgs e)
        {
            // The sender must be exactly of type Filter; anything else is ignored. It applies the
            // same toggle rule as checkDefaultFilter_Click, with the filter coming from the tree
            // instead of the current selection.
            if (sender.GetType() == typeof(Filter))
            {
                foreach (Filter f in Filters)
                {
                    if (f == (Filter)sender)
                        f.IsDefault = !f.IsDefault;
                    else
                        f.IsDefault = false;
                }
                filterTree.updateDefault();
                Filter.saveFilters(Filters);
            }
        }

        private void filterTree_OnDeleteFilter(object sender, EventArgs e)
        {
            // The tree passes the removed filter as sender. After removal the view falls back to
            // the view-all filter and the list is saved.
            Filter f = (Filter)sender;
            Filters.Remove(f);
            filterTree.setViewAllFilter();
            Filter.saveFilters(Filters);
        }

        private void filterTree_OnEditFilter(object sender, EventArgs e)
        {
            // The ribbon handler never reads its arguments, so passing nulls is enough; 1731
            // relies on the same fact.
            buttonEditFilter_Click(null, null);
        } // end filterTree_OnEditFilter

        private void filterTree_OnNewFilter(object sender, EventArgs e)
        {
            buttonNewFilter_Click(null, null);
        } // end filterTree_OnNewFilter

        /// <summary>
        /// Filter was selected in tree view
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void filterTree_OnSelectFilter(object sender, EventArgs e)
        {
            // The tree passes the selected filter as sender, possibly null, and the grid is
            // filtered with GridJobs.All in either case. Edit, delete and default controls follow
            // whether a filter exists. The caption names the branch: a filter under Active reads
            // as jobs due, and any other as all jobs.
            Filter filter = (Filter)sender;
            jobGrid.applyGridFilter(filter, JobGrid.GridJobs.All);
            buttonNewFilter.Enabled = true;
            if (filter != null)
            {
                this.buttonEditFilter.Enabled = true;
                this.buttonDeleteFilter.Enabled = true;
                this.checkDefaultFilter.Enabled = true;
                if (filter.IsDefault)
                    checkDefaultFilter.Checked = true;
                else
                    checkDefaultFilter.Checked = false;
            }
            else
            {
                this.buttonEditFilter.Enabled = false;
                this.buttonDeleteFilter.Enabled = false;
                this.checkDefaultFilter.Enabled = false;
            }

            if (filter != null)
            {
                if (filter.Parent == FilterTreeParent.Active)
                {
                    this.Text = "Maintenance - " + Maintenance.Properties.Resources.JobsDue + " (" + filter.Name + ")";
                }
                else
                {
                    this.Text = "Maintenance - " + Maintenance.Properties.Resources.AllJobs + " (" + filter.Name + ")";
                }
            }
        }

        private void filterTree_OnSelectActiveJobs(object sender, EventArgs e)
        {
            // The built-in views carry no filter, so filter editing is disabled while creating a
            // new filter stays possible.
            jobGrid.applyGridFilter(null, JobGrid.GridJobs.Active);
            buttonNewFilter.Enabled = true;
            this.buttonEditFilter.Enabled = false;
            this.buttonDeleteFilter.Enabled = false;
            this.checkDefaultFilter.Enabled = false;
            this.Text = "Maintenance - " + Maintenance.Properties.Resources.JobsDue;
        }

        private void filterTree_OnSelectAllJobs(object sender, EventArgs e)
        {
            jobGrid.applyGridFilter(null, JobGrid.GridJobs.All);
            buttonNewFilter.Enabled = true;
            this.buttonEditFilter.Enabled = false;
            this.buttonDeleteFilter.Enabled = false;
            this.checkDefaultFilter.Enabled = false;
            this.Text = "Maintenance - " + Maintenance.Properties.Resources.AllJobs;
        }

        #endregion

        #region JobEvents

        private void jobGrid_OnJobSelected(object sender, EventArgs e)
        {
            // Ribbon state is refreshed first. The note tabs are reloaded only if the notes pane
            // is open, which also saves pending edits of the job shown before.
            UpdateRibbonTools();

            bool show = !splitContainer2.Panel2Collapsed;
            initNoteTabs(show, NOTETABMODE.Auto);
        }

        /// <summary>
        /// No job was selected in the grid
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void jobGrid_OnJobUnSelected(object sender, EventArgs e)
        {
            UpdateRibbonTools();
        }

        private void jobGrid_OnAcknowledeJob(object sender, EventArgs e)
        {
            // Grid context-menu actions reuse the ribbon handlers, so both paths apply the same
            // access checks and prompts.
            buttonAcknowledge_Click(sender, e);
        }

        private void jobGrid_OnCompleteJob(object sender, EventArgs e)
        {
            buttonCompleteJob_Click(sender, e);
        }

        private void jobGrid_OnDeleteJob(object sender, EventArgs e)
        {
            // The grid passes the job's GUID as sender. The job must be in Jobs, since its eix is
            // read for the access check.
            Guid guid = (Guid)sender;
            Job job = getJobByGUID(guid);

            // Check for edit acccess to delete
            IGSSUSER user;
            string userName = string.Empty;
            string auditComments = string.Empty;
            bool giveWarning = true;

            // DB_EDIT is checked for this job's eix, and the user who passed the check is the one
            // named in the audit entry.
            if (AccCtrl.hasAccRight(job.eix, AccCtrl.ACCRIGHT.DB_EDIT, true, out user))
            {
                // The && stops at a cancelled confirmation, so deleteMntRec runs only after OK.
                // The grid, audit trail and status label are touched only when the database delete
                // succeeds.
                if (MessageBox.Show(Maintenance.Properties.Resources.ConfirmDeletingJob + ": " +
                    job.jobTitle, Maintenance.Properties.Resources.ConfirmDeletingJob + ": " + job.jobTitle,
                    MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK &&
                    Mnt32.deleteMntRec(job.recid))
                {
                    // find user info
                    USERINFO uInfo;
                    if (m_conf.users.TryGetValue(user, out uInfo))
                        userName = uInfo.userName;

                    // audit trail, save event
                    if (AuditTrailDefns.ShouldStoreAuditTrail(AuditTrailDefns.AUDITTRAILTYPE.MAINTENANCE,
                        (int)AuditTrailDefns.AUDITTRAILSUBTYPE_NOTE.AUDITTRAILSUBTYPE_JOB_DELETED))
                    {
                        // ask for audit comments?
                        if (AuditTrailDefns.AreAuditTrailCommentsRequired(AuditTrailDefns.AUDITTRAILTYPE.MAINTENANCE,
                            (int)AuditTrailDefns.AUDITTRAILSUBTYPE_NOTE.AUDITTRAILSUBTYPE_JOB_DELETED))
                        {
                            // A false answer from the comment prompt suppresses the audit entry
                            // but not the deletion, which has already happened.
                            giveWarning = AuditTrailDefns.AskForAuditTrailCommentsCtr(this, AuditTrailDefns.AUDITTRAILTYPE.MAINTENANCE,
                                (int)AuditTrailDefns.AUDITTRAILSUBTYPE_NOTE.AUDITTRAILSUBTYPE_JOB_DELETED, true, out auditComments);
                        }

                        if (giveWarning)
                            AuditTrailDefns.AddAuditTrailNoteExt(AuditTrailDefns.AUDITTRAILSUBTYPE_NOTE.AUDITTRAILSUBTYPE_JOB_DELETED,
                                userName, job.elementname, job.areaname, Maintenance.Properties.Resources.JobDeleted + ": " + job.jobTitle, auditComments);
                    }

                    // After the grid's removeJob, commitMntDB is called directly, without the
                    // notify and timer change of onEndDatabaseChanges.
                    jobGrid.removeJob(job);
                    setStatusLabel(Maintenance.Properties.Resources.JobDeleted, null);
                    Mnt32.commitMntDB();
                }
            }
            else
                setStatusLabel(Maintenance.Properties.Resources.NoAccess, null);
        } // end


        private void jobGrid_OnEditJob(object sender, EventArgs e)
        {
            // check if accessRight PASSWORD EDIT is granted (scope=0, user doesnt matter)
            IGSSUSER user;
            // With ReqEditPwd set, a user without DB_EDIT at scope 0 cannot even open the form;
            // otherwise anyone can view it.
            if (m_reqEditPwd && !AccCtrl.hasAccRight(0, AccCtrl.ACCRIGHT.DB_EDIT, true, out user))
                return;

            Guid guid = (Guid)sender;
            Job j = getJobByGUID(guid);

            // edit properties for job
            JobForm jobForm = new JobForm();

            // The form edits a clone, so cancelling leaves the listed job untouched.
            Job tempJ = (Job)j.Clone();

            jobForm.AlmList = AlarmTexts;
            jobForm.Job = (Job)tempJ;

            // set job type from Job class
            jobForm.JobType = (JobTypes)tempJ.mtype;
            // OPER_TGL on the job's eix decides whether OK saves anything; without it, OK changes
            // nothing.
            jobForm.EditAccessAllowed = AccCtrl.hasAccRight(j.eix, AccCtrl.ACCRIGHT.OPER_TGL, true, out user);

            if (jobForm.ShowDialog() == DialogResult.OK)
            {
                if (jobForm.EditAccessAllowed)
                {
                    bool inList = false;
                    // When the original is no longer in Jobs, the edited limits, texts, alarm and
                    // states are copied onto the job now listed under the same recid. Its runtime
                    // data (acknowledge, activation, completion and start times, count and
                    // accumulations) is copied back into the clone, so the record written below
                    // keeps the live values.
                    inList = Jobs.Remove(j);
                    if (!inList) //Perhaps this Job was not yet published...
                    {
                        Job job = getJobByRecID(tempJ.recid); //use the saved real Job, not the tempY!
                        if (job != null)
                        {
                            job.limitChanges = tempJ.limitChanges;
                            job.limitCounter = tempJ.limitCounter;
                            job.limitUsedTime = tempJ.limitUsedTime;
                            job.jobTitle = tempJ.jobTitle;
                            job.jobDesc = tempJ.jobDesc;
                            job.alarmNo = tempJ.alarmNo;
                            job.alarmTitle = tempJ.alarmTitle;
                            job.addToLimitChanges = tempJ.addToLimitChanges;
                            job.addToLimitCounter = tempJ.addToLimitCounter;
                            job.addToLimitUsedTime = tempJ.addToLimitUsedTime;
                            job.pDigStates = tempJ.pDigStates;  // should always be kept

                            // take over original info that is not copied to temp object
                            tempJ.acknowledged = job.acknowledged;
                            tempJ.activated = job.activated;
                            tempJ.completed = job.completed;
                            tempJ.compstart = job.compstart;
                            tempJ.count = job.count;
                            tempJ.accumulatedChanges = job.accumulatedChanges;
                            tempJ.accumulatedUsedTime = job.accumulatedUsedTime;
                        }
                    }

                    // The clone becomes the listed job and is shown in the grid before the record
                    // is written.
                    j = tempJ;

                    Jobs.Add(j);
                    jobGrid.updateJob(j);

                    // convert data to mnt32
                    IntPtr ptrMem = Marshal.AllocHGlobal(2000);
                    // Each of the four job types has its own native struct. The matching
                    // ToMnt32…Job method builds it, and StructureToPtr copies it into the
                    // 2000-byte block allocated above.
                    if (j.mtype == tagMNTTYPE.MNTTYPE_PERIODICAL)
                    {
                        mntobjper job = j.ToMnt32PerJob();
                        Marshal.StructureToPtr(job, ptrMem, true);
                    }
                    else if (j.mtype == tagMNTTYPE.MNTTYPE_USEDTIME)
                    {
                        mntobjutm job = j.ToMnt32UtmJob();
                        Marshal.StructureToPtr(job, ptrMem, true);
                    }
                    else if (j.mtype == tagMNTTYPE.MNTTYPE_CHANGES)
                    {
                        mntobjchg job = j.ToMnt32ChgJob();
                        Marshal.StructureToPtr(job, ptrMem, true);
                    }
                    else if (j.mtype == tagMNTTYPE.MNTTYPE_COUNT)
                    {
                        mntobjcnt job = j.ToMnt32CntJob();
                        Marshal.StructureToPtr(job, ptrMem, true);
                    }

                    // save updated to database
                    if (j.mtype == tagMNTTYPE.MNTTYPE_CHANGES || j.mtype == tagMNTTYPE.MNTTYPE_USEDTIME)
                    {
                        // save also states
                        IntPtr pMntStateReg = Marshal.AllocHGlobal(1024);
                        // Changes and used-time jobs also carry their digital states: 256 elements
                        // of pDigStates are copied into a 1024-byte block and passed with
                        // StatesCount. The other types pass a null pointer and 0.
                        Marshal.Copy(j.pDigStates, 0, pMntStateReg, 256);
                        // MNTFLAGS_OP_UPDATEDFIELDS marks a field update, unlike
                        // MNTFLAGS_OP_UPDATEDSTATUS, which acknowledge and complete use.
                        Mnt32.updateMntRec(ptrMem, MantenanceManager.MNTFLAGS_OP_UPDATEDFIELDS, pMntStateReg, j.StatesCount);
                        Marshal.FreeHGlobal(pMntStateReg);
                    }
                    else
                    {
                        Mnt32.updateMntRec(ptrMem, MantenanceManager.MNTFLAGS_OP_UPDATEDFIELDS, IntPtr.Zero, 0);
                    }

                    jobGrid.Invalidate();

                    // The current filter is reapplied so an edit that moves a job into or out of
                    // it shows at once; the selected tree branch picks Active or All.
                    Filter theFilter = null;
                    if (FilterTreeParent.Active == filterTree.getSelectedFilter(ref theFilter))
                        jobGrid.applyGridFilter(theFilter, JobGrid.GridJobs.Active);
                    else
                        jobGrid.applyGridFilter(theFilter, JobGrid.GridJobs.All);

                    onEndDatabaseChanges();
                    Marshal.FreeHGlobal(ptrMem);

                } // end if EditAccessAllowed
            }  // end showdialog
        } // end jobGrid_OnEditJob()

        private void jobGrid_OnNewJob(object sender, EventArgs e)
        {
            // A null sender opens the browse dialog with its default job type.
            buttonNewJob_Click(null, null);
        } // end

        private void jobGrid_OnRestartJob(object sender, EventArgs e)
        {
            buttonRestartJob_Click(sender, e);
        }

        private void jobGrid_OnShowJobNote(object sender, EventArgs e)
        {
            buttonViewNotes_Click_1(sender, e);
        }

        private void jobGrid_OnShowJobFile(object sender, EventArgs e)
        {
            buttonViewDocument_Click(sender, e);
        }

        #endregion

        #region Static helpers

        /// <summary>
        /// Linear search of the static Jobs list. It returns null for an unknown GUID, and
        /// GetSelectedJobs passes that null on.
        /// </summary>
        public static Job getJobByGUID(Guid guid)
        {
            foreach (Job j in Jobs)
            {
                if (j.GUID == guid)
                    return j;
            }
            return null;
        }

        /// <summary>
        /// The same search keyed by database recid, returning the first match or null.
        /// </summary>
        public static Job getJobByRecID(int RecId)
        {
            foreach (Job j in Jobs)
            {
                if (j.recid == RecId)
                    return j;
            }
            return null;
        }

        /// <summary>
        /// Get all possible digital states for selected element
        /// </summary>
        /// <param name="oan"></param>
        /// <returns>List of digital states</returns>
        public static States getDigitalStates(IGSSOBJOAN oan)
        {
            // The cache is checked first. On a miss initState builds the states for oan, and only
            // a non-empty result is cached, so an element without digital states is looked up
            // again on every call.
            States digitalStates = digitalStateList.getState(oan);
            if (digitalStates == null)
            {
                digitalStates = digitalStateList.initState(oan);
                if (digitalStates != null && digitalStates.states.Count > 0)
                    digitalStateList.Add(digitalStates);
            }

            return digitalStates;
        }

        #endregion

        private void buttonEditJob_Click(object sender, EventArgs e)
        {
            // Guid.Empty means no selection. Otherwise the GUID is passed as sender, the form
            // jobGrid_OnEditJob expects.
            Guid selected = jobGrid.getSelectedJob();
            if (selected != Guid.Empty)
            {
                jobGrid_OnEditJob(selected, null);
            }
        }

        private void buttonColumnsFormat_Click(object sender, EventArgs e)
        {
            // Column visibility and order chosen there also decide what a printed job sheet lists,
            // since printDocument1_PrintPage reads Visible and DisplayIndex from the grid.
            jobGrid.showColumnsForm();
        }

        private void buttonEditJobNote_Click(object sender, EventArgs e)
        {
            // check if accessRight PASSWORD EDIT is granted (scope=0, user doesnt matter)
            IGSSUSER user;
            if (m_reqEditPwd && !AccCtrl.hasAccRight(0, AccCtrl.ACCRIGHT.DB_EDIT, true, out user))
                return;

            // NoteForm edits the selected job object itself, not a clone.
            Job j = GetSelectedJob();
            if (j != null)
            {
                NoteForm nf = new NoteForm();
                nf.Mode = NoteFormMode.editnote;
                nf.Job = j;

                if (nf.ShowDialog() == DialogResult.OK)
                {
                    // The edited file names, help index, description and note are copied to the
                    // job listed under the same recid, or stay on the selected job if none is
                    // listed. The record is then written as in jobGrid_OnEditJob.
                    Job job = getJobByRecID(j.recid);
                    if (job == null)
                        job = j;

                    job.videoFile = j.videoFile;
                    job.hlpFile = j.hlpFile;
                    job.hlpIndex = j.hlpIndex;
                    job.jobDesc = j.jobDesc;
                    job.jobNote = j.jobNote;
                    jobGrid.updateJob(job);


                    // convert data to mnt32
                    IntPtr ptrMem = Marshal.AllocHGlobal(2000);
                    if (job.mtype == tagMNTTYPE.MNTTYPE_PERIODICAL)
                    {
                        mntobjper perjob = job.ToMnt32PerJob();
                        Marshal.StructureToPtr(perjob, ptrMem, true);
                    }
                    else if (job.mtype == tagMNTTYPE.MNTTYPE_USEDTIME)
                    {
                        mntobjutm utmjob = job.ToMnt32UtmJob();
                        Marshal.StructureToPtr(utmjob, ptrMem, true);
                    }
                    else if (job.mtype == tagMNTTYPE.MNTTYPE_CHANGES)
                    {
                        mntobjchg chgjob = job.ToMnt32ChgJob();
                        Marshal.StructureToPtr(chgjob, ptrMem, true);
                    }
                    else if (job.mtype == tagMNTTYPE.MNTTYPE_COUNT)
                    {
                        mntobjcnt cntjob = job.ToMnt32CntJob();
                        Marshal.StructureToPtr(cntjob, ptrMem, true);
                    }

                    // save updated to database
                    if (job.mtype == tagMNTTYPE.MNTTYPE_CHANGES || job.mtype == tagMNTTYPE.MNTTYPE_USEDTIME)
                    {
                        // save also states
                        IntPtr pMntStateReg = Marshal.AllocHGlobal(1024);
                        Marshal.Copy(job.pDigStates, 0, pMntStateReg, 256);
                        Mnt32.updateMntRec(ptrMem, MantenanceManager.MNTFLAGS_OP_UPDATEDFIELDS, pMntStateReg, job.StatesCount);
                        Marshal.FreeHGlobal(pMntStateReg);
                    }
                    else
                        Mnt32.updateMntRec(ptrMem, MantenanceManager.MNTFLAGS_OP_UPDATEDFIELDS, IntPtr.Zero, 0);

                    jobGrid.Invalidate();
                    onEndDatabaseChanges();
                    Marshal.FreeHGlobal(ptrMem);
                }

                // The filter is reapplied whether or not the dialog was confirmed.
                reApplySelectedFilter();
            } // end if

            // always show notes after this event (if notes visible)
            if (!splitContainer2.Panel2Collapsed)
                initNoteTabs(true, NOTETABMODE.Auto);

        }  // end buttonEditJobNote_Click

        /// <summary>
        /// Check if we should enable the ribbon menu tools
        /// </summary>
        private void UpdateRibbonTools()
        {
            // Skipped while update rebuilds the grid; update calls it again once the flag is
            // cleared.
            if (updatingJobList)
                return;

            List<Job> selectedJobs = GetSelectedJobs();
            bool item_Selected = false;
            bool jobs_to_complete = false;
            bool jobs_to_ack = false;

            if (selectedJobs.Count > 0)
                item_Selected = true;

            // Document buttons apply to a single job only. Each appears when the job has a
            // description, video file or help file name, and the grid's job-file menu entry
            // follows the document button.
            if (selectedJobs.Count == 1)
            {
                // check for description
                buttonViewDescription.Visible = (selectedJobs[0].jobDesc.Length > 0);

                // check for associated file
                buttonViewDocument.Visible = (selectedJobs[0].videoFile.Length > 0);
                this.buttonViewJobHelp.Visible = (selectedJobs[0].hlpFile.Length > 0);
                jobGrid.contextMenuJobGrid.Items["jobFileToolStripMenuItem"].Enabled = buttonViewDocument.Visible;
            }
            else
            {
                buttonViewDescription.Visible = false;
                buttonViewDocument.Visible = false;
                ToolStripItem ts = jobGrid.contextMenuJobGrid.Items["jobFileToolStripMenuItem"];
                if (ts != null)
                    ts.Enabled = buttonViewDocument.Visible;

                this.buttonViewJobHelp.Visible = false;
            }

            // Complete is offered when any selected job is acknowledged and not flagged
            // acknowledgePending, which buttonAcknowledge_Click sets. Acknowledge is offered when
            // any selected job is not yet acknowledged. With one acknowledged job and one active
            // job selected, both are enabled.
            foreach (Job job in selectedJobs)
            {
                if (job.status == tagMNTSTATUS.MNTSTATUS_ACKNOWLEDGED && job.acknowledgePending == false)
                {
                    jobs_to_complete = true;
                    break;
                }
            }

            foreach (Job job in selectedJobs)
            {
                if (job.status != tagMNTSTATUS.MNTSTATUS_ACKNOWLEDGED)
                {
                    jobs_to_ack = true;
                    break;
                }
            }

            buttonCompleteJob.Enabled = jobs_to_complete;
            buttonAcknowledge.Enabled = jobs_to_ack;
            // Restart, notes, edit, note edit, print and find only need some selection.
            buttonRestartJob.Enabled = item_Selected;
            buttonViewNotes.Enabled = item_Selected;
            buttonEditJob.Enabled = item_Selected;
            buttonEditJobNote.Enabled = item_Selected;
            buttonPrintNote.Enabled = item_Selected;
            buttonFindInSupervise.Enabled = item_Selected;
            ribbonBarJobDocuments.RecalcLayout();
            this.ribbonPanel3.PerformLayout();

            // Context-menu entries are looked up by name and skipped when missing.
            ToolStripItem tx = jobGrid.contextMenuJobGrid.Items["acknowledgeToolStripMenuItem"];
            if (tx != null)
                tx.Enabled = jobs_to_ack;
            tx = jobGrid.contextMenuJobGrid.Items["completeToolStripMenuItem"];
            if (tx != null)
                tx.Enabled = jobs_to_complete;

            //Update filters
            {
                // Filter controls follow the tree selection, not the job selection, and this block
                // only ever enables buttonNewFilter.
                Filter filter = filterTree.getSelectedFilter();
                if (filter == null)
                {
                    item_Selected = false;
                }
                else
                {
                    item_Selected = true;
                    this.buttonNewFilter.Enabled = true;
                }
                this.buttonDeleteFilter.Enabled = item_Selected;
                this.buttonEditFilter.Enabled = item_Selected;
                this.checkDefaultFilter.Enabled = item_Selected;
                if (item_Selected)
                {
                    checkDefaultFilter.Checked = filter.IsDefault;
                }
            }
        } // end UpdateRibbonTools()

        /// <summary>
        /// Get selected job (guid) for grid
        /// </summary>
        /// <returns></returns>
        private Job GetSelectedJob()
        {
            // Returns null when nothing is selected or the GUID is not in Jobs.
            Guid sel = jobGrid.getSelectedJob();
            return getJobByGUID(sel);
        }

        /// <summary>
        /// Get selected jobs (guid) for grid
        /// </summary>
        /// <returns></returns>
        private List<Job> GetSelectedJobs()
        {
            // Keeps the grid's order. A GUID without a job in Jobs adds a null entry, which is why
            // the acknowledge and complete loops test each entry for null.
            List<Job> jobs = new List<Job>();
            List<Guid> sel = jobGrid.getSelectedJobs();
            foreach (Guid g in sel)
                jobs.Add(getJobByGUID(g));

            return jobs;
        }

        /// <summary>
        /// Same as GetSelectedJobs but for every job listed in the grid; printing falls back to it
        /// when nothing is selected.
        /// </summary>
        private List<Job> GetAllListJobs()
        {
            List<Job> jobs = new List<Job>();
            List<Guid> sel = jobGrid.getAllListJobs();
            foreach (Guid g in sel)
                jobs.Add(getJobByGUID(g));

            return jobs;
        }


        /// <summary>
        /// Find selection in supervise
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonFindInSupervise_Click(object sender, EventArgs e)
        {
            // A top-level window is found by class name, and WM_FINDELEM (0x400 + 310 = 1334) is
            // posted to it with the job's eix as wParam before that window is brought to the
            // front. PostMessage does not wait for the other program. A zero handle means the
            // window is not open, and the user is asked to start it.
            Job theJob = GetSelectedJob();
            if (theJob != null)
            {
                // find handle to Supervise .NET window
                int windowHandle = (int)Win32.FindWindow("IX32_V9_RUNWClass", null);

                // restore it
                if (windowHandle != 0)
                {
                    const int WM_USER = 0x400;          // all messages <0x400 are resereved for system
                    const int WM_FINDELEM = WM_USER + 310;        // Internal NativeWindow only

                    // find element wparam=eix
                    Win32.PostMessage((IntPtr)windowHandle, WM_FINDELEM, (IntPtr)theJob.eix, (IntPtr)0);

                    // These calls only keep the two references reachable up to this point.
                    GC.KeepAlive(windowHandle);
                    GC.KeepAlive(theJob);
                    Win32.SetForegroundWindow((IntPtr)windowHandle);
                }
                else
                    setStatusLabel(Maintenance.Properties.Resources.PleaseStartSupervise, null);
            }
        }

        /// <summary>
        /// Show page setup dialog for printing
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonPageSetup_Click(object sender, EventArgs e)
        {
            pageSetupDialog1.ShowDialog();
        }


        /// <summary>
        /// Print preview before printing
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonPrintPreview_Click(object sender, EventArgs e)
        {
            try
            {
                // State is reset before the preview because the preview runs PrintPage over the
                // whole document. It is reset again before Print, so the printed copy starts at
                // the first selected job however the preview ended. StandardPrintController prints
                // without the status window.
                printJobPageNumber = 0;
                printMode = PrintMode.NextSheet;
                moreTextToPrint = "";
                printDocument1.PrintController = new StandardPrintController();
                if (this.printPreviewDialog1.ShowDialog() == DialogResult.OK)
                {
                    printJobPageNumber = 0;
                    printMode = PrintMode.NextSheet;
                    moreTextToPrint = "";
                    printDocument1.Print();
                }
            }
            catch (Exception ex)
            {
                // On any printing error the preview is closed and the message shown.
                printPreviewDialog1.Close();
                System.Windows.Forms.MessageBox.Show("Printer error: " + ex.Message.ToString());
            }
        }  // end buttonPrintPreview_Click


        /// <summary>
        /// Print with optional (handle print spool thread)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonPrintNote_Click(object sender, EventArgs e)
        {
            // The ribbon's print-note button goes through the same options and printing path as
            // the menu entry.
            buttonPrintMenu_Click(sender, e);
        }

        /// <summary>
        /// Show print options and print the job sheets
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonPrintMenu_Click(object sender, EventArgs e)
        {
            PrintOptionsForm popForm = new PrintOptionsForm();

            List<Job> jobs = GetSelectedJobs();
            // JobCount is taken before the fallback, so the options form sees 0 when nothing is
            // selected, while the grid's full list then only decides whether the dialog opens.
            popForm.JobCount = jobs.Count;

            if(jobs.Count == 0)
                jobs = GetAllListJobs();

            if (jobs.Count > 0)
            {
                if (popForm.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        // A ToPage of 0 means no range was ever set. FromPage is set to 1 in any
                        // case.
                        if (printDialog1.Document.PrinterSettings.ToPage == 0)
                        {
                            printDialog1.Document.PrinterSettings.FromPage = 1;
                            printDialog1.Document.PrinterSettings.ToPage = 5;
                        }
                        printDialog1.Document.PrinterSettings.FromPage = 1;

                        const int NO_OF_ROWS_REAL = 8;
                        const int TOPMARGIN = 4; // rows of spacing between header and first row
                        int PRINTHEIGHT = printDialog1.Document.PrinterSettings.DefaultPageSettings.PaperSize.Height -
                            (printDialog1.Document.DefaultPageSettings.Margins.Top +
                            printDialog1.Document.DefaultPageSettings.Margins.Bottom);
                        // Estimates the page range offered in the print dialog. Printable height
                        // is paper height minus top and bottom margins; dividing by 8 + 4 = 12
                        // gives rows per page, and 77 items over that, plus just under 0.5 before
                        // Math.Round, rounds up. Letter paper 1100 high with margins of 100 gives
                        // 900 / 12 = 75, and 77 / 75 + 0.4999 ≈ 1.53 rounds to 2 pages.
                        int p_NO_OF_COLS = PRINTHEIGHT / (NO_OF_ROWS_REAL + TOPMARGIN);
                        int items_per_page = 77;
                        double MaxPagesToPrint = ((float)items_per_page / (float)p_NO_OF_COLS) + .499999999;
                        int maxpages = (int)Math.Round(MaxPagesToPrint);

                        if (maxpages >= printDialog1.Document.PrinterSettings.FromPage)
                            printDialog1.Document.PrinterSettings.ToPage = maxpages;

                        // Print state is reset before the dialog and again before Print, so
                        // printing always begins at the first selected job.
                        printJobPageNumber = 0;
                        printMode = PrintMode.NextSheet;
                        moreTextToPrint = "";
                        // Mono's print dialog and preview wrap the document's controller and leave theirs on it
                        printDocument1.PrintController = new StandardPrintController();
                        if (printDialog1.ShowDialog() == DialogResult.OK)
                        {
                            printJobPageNumber = 0;
                            printMode = PrintMode.NextSheet;
                            moreTextToPrint = "";
                            printDocument1.Print();
                        }
                    }
                    catch (Exception ex)
                    {

                        System.Windows.Forms.MessageBox.Show("Printer error: " + ex.Message.ToString());
                    }
                }
            }
            else
            {
                MessageBox.Show(Maintenance.Properties.Resources.NoJobsToPrint, programName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Draw the print page
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void printDocument1_PrintPage(object sender, PrintPageEventArgs e)
        {
            PrintDocument pdInfo = (PrintDocument)sender;
            Graphics g = e.Graphics;
            const string REGSECTION = "Mnt32";
            reg.REGDEST REGDEST = reg.REGDEST.REG_AUTO;

            // Options are read from section Mnt32 on every page. List and description default to
            // on, notes to off.
            bool prtList = reg.myGetPrivateProfileInt(REGSECTION, PrintOptionsForm.REG_PRT_LIST, 1, REGDEST) == 1;
            bool prtDescr = reg.myGetPrivateProfileInt(REGSECTION, PrintOptionsForm.REG_PRT_DESCR, 1, REGDEST) == 1;
            bool prtNotes = reg.myGetPrivateProfileInt(REGSECTION, PrintOptionsForm.REG_PRT_NOTES, 0, REGDEST) == 1;

            // Layout units: each list row is 20 high and the job header band 50.
            const int ROW_HEIGHT = 20;
            const int HEADER_HEIGHT = 50;
            int HEADER_SECTION_HEIGHT = 0;
            int PRINTED_ON_SHEET = 0;
            int jobIndex = 0;
            int NO_OF_COLS = 0;
            List<PrintColumn> columnNames = new List<PrintColumn>();

            // Only selected jobs are printed. Job n gets its own sheet, followed by any
            // continuation pages it needs.
            List<Job> jobs = GetSelectedJobs();
            Font fnt2 = new Font("Arial", 13);
            Font fnt = new Font("Arial", 9);
            Font fnt3 = new Font("Arial", 7);
            Font fnt_bold = new Font(fnt, FontStyle.Bold);
            string clNext = " : ";
            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Far;
            StringFormat sf2 = new StringFormat();
            sf2.Alignment = StringAlignment.Center;
            StringFormat sf3 = new StringFormat();
            sf3.Alignment = StringAlignment.Near;

            Rectangle pageBounds = e.MarginBounds;
            // Horizontal centre of the margins, where the right half of the list starts and titles
            // are centred. Left 100 and right 750 give 650 / 2 + 100 = 425.
            float midLeft = (pageBounds.Right - e.MarginBounds.Left) / 2f + e.MarginBounds.Left;
            DataGridView dgv = jobGrid.getDataGrid();

            #region prepare list of columns 
            // Columns 0 to 2 are skipped; column 0 holds the job's GUID, which is used below to
            // find the row. A header of 15 or more characters is cut to 14 plus a dot, so
            // "Accumulated time" (16) becomes "Accumulated ti.".
            for (int y = 3; y < dgv.Columns.Count; ++y)
            {
                if (dgv.Columns[y].Visible)
                {
                    PrintColumn tcn = new PrintColumn();
                    tcn.ColIndex = y;
                    tcn.DisplayIndex = dgv.Columns[y].DisplayIndex;
                    tcn.ColName = dgv.Columns[y].HeaderText;
                    if (tcn.ColName.Length >= 15)
                        tcn.ColName = tcn.ColName.Substring(0, 14) + ".";
                    columnNames.Add(tcn);
                }
            }

            // sort by DisplayIndex
            columnNames.Sort(delegate(PrintColumn p1, PrintColumn p2)
            {
                // Sorting by DisplayIndex makes the sheet follow the on-screen column order the
                // user set, not the grid's column index.
                if (p1.DisplayIndex != p2.DisplayIndex)
                    return p1.DisplayIndex > p2.DisplayIndex ? 1 : -1;
                else
                    return 0;
            });
            #endregion

            // In a continuation mode the previous call already moved printJobPageNumber past this
            // job, so it is stepped back to reach the same job again.
            if (printMode == PrintMode.Description ||
                printMode == PrintMode.Note ||
                printMode == PrintMode.ContinueOnNextPage)
            {
                printJobPageNumber--;
            }

            // find the right element in selection list
            Job theJob = null;
            // Picks the job at position printJobPageNumber and moves the counter past it.
            // HasMorePages is true unless this is the last selected job. With three jobs, the
            // first call prints jobs[0] and sets the counter to 1, and the call for jobs[2] sets
            // it to 3 and clears HasMorePages. Overflowing text below can set it again.
            foreach (Job j in jobs)
            {
                if (jobIndex == printJobPageNumber)
                {
                    theJob = j;
                    e.HasMorePages = true;
                    printJobPageNumber = jobIndex + 1;
                    if (jobs.Count != printJobPageNumber)
                        break;
                    else
                    {
                        e.HasMorePages = false;
                        break;
                    }
                }
                jobIndex += 1;
            } // end foreach


            // found?
            if (theJob == null)
            {
                // No job at that position, for example after the selection shrank, ends the
                // document with all print state reset.
                printJobPageNumber = 0;
                printMode = PrintMode.NextSheet;
                moreTextToPrint = "";
                return;
            }


            // if not list or description, skip right to note
            if (printMode == PrintMode.NextSheet)
            {
                // get associated row (by Guid)
                DataGridViewRow thisRow = null;
                // Only a fresh sheet draws the header and list; continuation pages go straight to
                // their text. The row is found by matching the GUID in cell 0.
                foreach (DataGridViewRow r in dgv.Rows)
                {
                    if ((Guid)r.Cells[0].Value == theJob.GUID)
                    {
                        thisRow = r;
                        break;
                    }
                }

                // draw icon
                g.DrawImage(Maintenance.Properties.Resources.job48, e.MarginBounds.Left, e.MarginBounds.Top, 32, 32);

                // draw row from top of page
                g.DrawLine(Pens.Black, e.MarginBounds.Left, e.MarginBounds.Top + 34, e.MarginBounds.Right, e.MarginBounds.Top + 34);

                // The title is centred on midLeft, and the print date and time are right-aligned
                // at the right margin.
                g.DrawString(Maintenance.Properties.Resources.JobSheet + clNext + theJob.jobTitle, fnt2, Brushes.Black, midLeft, e.MarginBounds.Top, sf2);
                g.DrawString(DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString(), fnt, Brushes.Black, e.MarginBounds.Right, e.MarginBounds.Top, sf);

                // print summary of job
                if (prtList)
                {
                    // Visible columns are split into two halves, with the left half taking the odd
                    // one: 7 columns give 3 + 1 = 4 on the left and 3 on the right. Row i sits at
                    // top + 50 + 20 × i, with the name at the left margin, the separator at 15% of
                    // the width and the value at 20%.
                    NO_OF_COLS = (columnNames.Count / 2) + (columnNames.Count % 2);

                    // Print columns from left
                    for (int i = 0; i < NO_OF_COLS; i++)
                    {
                        g.DrawString(columnNames[i].ColName, fnt_bold, Brushes.Black, e.MarginBounds.Left,
                            e.MarginBounds.Top + HEADER_HEIGHT + (ROW_HEIGHT * i), sf3);
                        g.DrawString(clNext, fnt_bold, Brushes.Black, e.MarginBounds.Left + e.MarginBounds.Width * 0.15f,
                            e.MarginBounds.Top + HEADER_HEIGHT + (ROW_HEIGHT * i), sf3);

                        // Grid column 11 prints as a percentage. A value whose text is longer than
                        // 4 characters is unboxed as double and formatted with one decimal, so
                        // 87.456 prints as 87.5%, while 50 prints as 50%.
                        if (11 == columnNames[i].ColIndex)
                        {
                            if (thisRow.Cells[columnNames[i].ColIndex].Value.ToString().Length > 4)
                                g.DrawString(((double)thisRow.Cells[columnNames[i].ColIndex].Value).ToString("#.#") + "%", fnt,
                                    Brushes.Black, e.MarginBounds.Left + e.MarginBounds.Width * 0.2f, e.MarginBounds.Top + HEADER_HEIGHT +
                                    (ROW_HEIGHT * i), sf3);
                            else
                                g.DrawString(thisRow.Cells[columnNames[i].ColIndex].Value.ToString() + "%", fnt,
                                    Brushes.Black, e.MarginBounds.Left + e.MarginBounds.Width * 0.2f, e.MarginBounds.Top + HEADER_HEIGHT +
                                    (ROW_HEIGHT * i), sf3);
                        }
                        else
                        {
                            // get data from grid (of correct type)
                            string thisStr = thisRow.Cells[columnNames[i].ColIndex].EditedFormattedValue.ToString(); //Popup Column in Scan Mode alternates between datagridviewcolumns with same data-content?!
                            
                            // measure with normal font
                            SizeF sz = g.MeasureString(thisStr, fnt, (int)(e.MarginBounds.Width * 0.3f), sf3);
                            // Other cells use the grid's formatted text. When that text, measured
                            // at 9 points in a box 30% of the width wide, needs more height than
                            // one row, it is drawn at 7 points in a rectangle that starts 3.5
                            // above the row and is ROW_HEIGHT + 2 high.
                            if (sz.Height > ROW_HEIGHT)
                            {
                                // adjust to small font
                                g.MeasureString(thisStr, fnt3, (int)(e.MarginBounds.Width * 0.3f), sf3);
                                if (sz.Height > ROW_HEIGHT)
                                {
                                    RectangleF r = new RectangleF(e.MarginBounds.Left + e.MarginBounds.Width * 0.2f,
                                    e.MarginBounds.Top + HEADER_HEIGHT + (ROW_HEIGHT * i) - 3.5f, e.MarginBounds.Width * 0.3f, ROW_HEIGHT + 2);
                                    g.DrawString(thisStr, fnt3, Brushes.Black, r, sf3);
                                }
                                else
                                {
                                    g.DrawString(thisStr, fnt3, Brushes.Black, e.MarginBounds.Left +
                                        e.MarginBounds.Width * 0.2f, e.MarginBounds.Top + HEADER_HEIGHT + (ROW_HEIGHT * i), sf3);
                                }
                            }
                            else
                            {
                                g.DrawString(thisStr, fnt, Brushes.Black, e.MarginBounds.Left +
                                        e.MarginBounds.Width * 0.2f, e.MarginBounds.Top + HEADER_HEIGHT + (ROW_HEIGHT * i), sf3);
                            }
                        }


                    }
                    // The right half repeats the layout from midLeft, with rows counted from 0
                    // again: with 4 left columns, list entry 4 prints on row 0.
                    for (int i = NO_OF_COLS; i < columnNames.Count; i++)
                    {
                        g.DrawString(columnNames[i].ColName, fnt_bold, Brushes.Black, midLeft,
                            e.MarginBounds.Top + HEADER_HEIGHT + (ROW_HEIGHT * (i - NO_OF_COLS)), sf3);
                        g.DrawString(clNext, fnt_bold, Brushes.Black, midLeft + e.MarginBounds.Width * 0.15f,
                            e.MarginBounds.Top + HEADER_HEIGHT + (ROW_HEIGHT * (i - NO_OF_COLS)), sf3);

                        if (11 == columnNames[i].ColIndex)
                        {
                            if (thisRow.Cells[columnNames[i].ColIndex].Value.ToString().Length > 4)
                                g.DrawString(((double)thisRow.Cells[columnNames[i].ColIndex].Value).ToString("#.#") + "%", fnt,
                                    Brushes.Black, midLeft + e.MarginBounds.Width * 0.2f, e.MarginBounds.Top + HEADER_HEIGHT +
                                    (ROW_HEIGHT * (i - NO_OF_COLS)), sf3);
                            else
                                g.DrawString(thisRow.Cells[columnNames[i].ColIndex].Value.ToString() + "%", fnt,
                                    Brushes.Black, midLeft + e.MarginBounds.Width * 0.2f, e.MarginBounds.Top + HEADER_HEIGHT +
                                    (ROW_HEIGHT * (i - NO_OF_COLS)), sf3);
                        }
                        else
                        {
                            string thisStr = thisRow.Cells[columnNames[i].ColIndex].EditedFormattedValue.ToString();
                            SizeF sz = g.MeasureString(thisStr, fnt, (int)(e.MarginBounds.Width * 0.3f), sf3);
                            if (sz.Height > ROW_HEIGHT)
                            {
                                g.MeasureString(thisStr, fnt3, (int)(e.MarginBounds.Width * 0.3f), sf3);
                                if (sz.Height > ROW_HEIGHT)
                                {
                                    RectangleF r = new RectangleF(midLeft + e.MarginBounds.Width * 0.2f,
                                    e.MarginBounds.Top + HEADER_HEIGHT + (ROW_HEIGHT * (i - NO_OF_COLS)) - 3.5f, e.MarginBounds.Width * 0.3f, ROW_HEIGHT + 2);
                                    g.DrawString(thisStr, fnt3, Brushes.Black, r, sf3);
                                }
                                else
                                    g.DrawString(thisStr, fnt3, Brushes.Black, midLeft + e.MarginBounds.Width * 0.2f,
                                        e.MarginBounds.Top + HEADER_HEIGHT + (ROW_HEIGHT * (i - NO_OF_COLS)), sf3);
                            }
                            else
                            {
                                g.DrawString(thisStr, fnt, Brushes.Black, midLeft + e.MarginBounds.Width * 0.2f,
                                        e.MarginBounds.Top + HEADER_HEIGHT + (ROW_HEIGHT * (i - NO_OF_COLS)), sf3);
                            }
                        }
                    }
                }
            }

            // set header section height
            pageBounds = e.MarginBounds;
            // The header section ends 2 below the last list row. With top 100 and 4 rows that is
            // 100 + 50 + 80 + 2 = 232. Without a list, or on a continuation page, NO_OF_COLS is 0
            // and the line sits at top + 52.
            HEADER_SECTION_HEIGHT = pageBounds.Top + HEADER_HEIGHT + ROW_HEIGHT * NO_OF_COLS + 2;

            // draw line under header section
            g.DrawLine(Pens.Black, e.MarginBounds.Left, HEADER_SECTION_HEIGHT, pageBounds.Right, HEADER_SECTION_HEIGHT);

            // decide what to print
            // start with description

            float remainingPageSpace = -HEADER_HEIGHT;

            // set continue as default
            if (printMode == PrintMode.ContinueOnNextPage)
            {
                // Notes pushed to a fresh page return to NextSheet. PRINTED_ON_SHEET 2 then moves
                // the note heading and text up, since no header or list was drawn on this page.
                printMode = PrintMode.NextSheet;
                PRINTED_ON_SHEET = 2;

            }
            else if (prtDescr && theJob.jobDesc.Length > 0 && printMode != PrintMode.Note)
            {
                // On the first description page the heading goes one row below the list and the
                // description file is loaded into moreTextToPrint; later pages continue the
                // remainder.
                if (printMode != PrintMode.Description)
                {
                    g.DrawString(Maintenance.Properties.Resources.PRINTHEAD_JOB_DESCR + " (" + theJob.jobDesc + ")", fnt2,
                        Brushes.Black, midLeft, e.MarginBounds.Top + HEADER_HEIGHT + ((NO_OF_COLS + 1) * ROW_HEIGHT), sf2);
                    moreTextToPrint = LoadText(theJob.jobDesc);
                }
                SizeF dSize = g.MeasureString(moreTextToPrint, fnt, e.MarginBounds.Right - e.MarginBounds.Left);
                // remainingPageSpace becomes the full height the description needs; the note block
                // uses it to place the notes below.
                remainingPageSpace = dSize.Height;
                // Space for the text on a sheet is the margin height minus two header bands and
                // the list rows plus one. For height 900 and 4 rows that is 900 − (100 + 100) =
                // 700, so the text box starts 200 below the top margin. A continuation page uses
                // the whole margin height.
                int textHeight = e.MarginBounds.Height - (2 * HEADER_HEIGHT + ((NO_OF_COLS + 1) * ROW_HEIGHT));
                if (printMode == PrintMode.Description)
                    textHeight = e.MarginBounds.Height;
                Rectangle rectDraw = new Rectangle(e.MarginBounds.Left, e.MarginBounds.Top + e.MarginBounds.Height - textHeight, e.MarginBounds.Width, textHeight);
                int charactersOnPage;
                int linesPerPage;
                // With the box size given, MeasureString reports how many characters fit. That
                // many are cut off after drawing, and the rest waits for the next page.
                e.Graphics.MeasureString(moreTextToPrint, fnt, rectDraw.Size, StringFormat.GenericTypographic,
                    out charactersOnPage, out linesPerPage);
                e.Graphics.DrawString(moreTextToPrint, fnt, Brushes.Black, rectDraw, StringFormat.GenericTypographic);
                string tmptext = moreTextToPrint;
                moreTextToPrint = moreTextToPrint.Substring(charactersOnPage);
                // When a continued description ends on this page, remainingPageSpace is set to the
                // height of this last part and PRINTED_ON_SHEET to 3, so a note that follows
                // starts just below it.
                if (printMode == PrintMode.Description && moreTextToPrint.Length == 0)
                {
                    SizeF zSize = g.MeasureString(tmptext, fnt, e.MarginBounds.Right - e.MarginBounds.Left);
                    remainingPageSpace = zSize.Height;
                    PRINTED_ON_SHEET = 3;
                }
                if (moreTextToPrint.Length > 0)
                {
                    printMode = PrintMode.Description;
                    e.HasMorePages = true;
                }
                else
                {
                    printMode = PrintMode.NextSheet;
                    // If the description leaves less than 120 free and there are notes to print,
                    // the notes start on a new page through ContinueOnNextPage.
                    if (textHeight - remainingPageSpace < 120)// 1/3 of paper not filled ~120px (according to 36 lines per 1000 px (which is 100px less than paper height) )?
                    {
                        if (prtNotes && theJob.jobNote.Length > 0)
                        {
                            printMode = PrintMode.ContinueOnNextPage;
                            e.HasMorePages = true;
                        }
                    }
                }
            }

            // do notes?
            if (prtNotes && theJob.jobNote.Length > 0 && printMode != PrintMode.Description && printMode != PrintMode.ContinueOnNextPage)
            {
                // The note heading is placed from the layout so far: top + (3 − PRINTED_ON_SHEET)
                // × 50 + (rows + 1) × 20 + remainingPageSpace − 13. Without a description
                // remainingPageSpace stays −50, so with 4 rows the heading sits at top + 150 + 100
                // − 50 − 13 = top + 187.
                if (printMode != PrintMode.Note)
                {
                    g.DrawString(Maintenance.Properties.Resources.PRINTHEAD_JOB_NOTES + " (" + theJob.jobNote + ")", fnt2, Brushes.Black,
                            midLeft, e.MarginBounds.Top + ((3 - PRINTED_ON_SHEET) * HEADER_HEIGHT) + ((NO_OF_COLS + 1) * ROW_HEIGHT) + remainingPageSpace - 13, sf2);
                    moreTextToPrint = LoadText(theJob.jobNote);
                }

                // The text box starts 50 below the heading. In the case above it starts at top +
                // 200 + 100 − 50 − 13 = top + 237, leaving 663 of a 900 height. On a
                // ContinueOnNextPage sheet (PRINTED_ON_SHEET 2, no rows) it starts at top + 100 +
                // 20 − 50 − 13 = top + 57, and a further note page uses the whole height.
                int textHeight = e.MarginBounds.Height - ((4 - PRINTED_ON_SHEET) * HEADER_HEIGHT + ((NO_OF_COLS + 1) * ROW_HEIGHT) + (int)remainingPageSpace - 13);
                // PRINTED_ON_SHEET affects only this page, so it is cleared once used.
                PRINTED_ON_SHEET = 0;
                if (printMode == PrintMode.Note)
                    textHeight = e.MarginBounds.Height;
                Rectangle rectDraw = new Rectangle(e.MarginBounds.Left, e.MarginBounds.Top + e.MarginBounds.Height - textHeight, e.MarginBounds.Width, textHeight);
                int charactersOnPage;
                int linesPerPage;
                e.Graphics.MeasureString(moreTextToPrint, fnt, rectDraw.Size, StringFormat.GenericTypographic,
                    out charactersOnPage, out linesPerPage);
                e.Graphics.DrawString(moreTextToPrint, fnt, Brushes.Black, rectDraw, StringFormat.GenericTypographic);
                moreTextToPrint = moreTextToPrint.Substring(charactersOnPage);
                if (moreTextToPrint.Length > 0)
                {
                    printMode = PrintMode.Note;
                    e.HasMorePages = true;
                }
                else
                    printMode = PrintMode.NextSheet;
            }

            // Once the document is complete, all print state is reset so the next print or preview
            // starts at the first job.
            if (!e.HasMorePages)
            {
                printJobPageNumber = 0;
                printMode = PrintMode.NextSheet;
                moreTextToPrint = "";
            }
        }

        /// <summary>
        /// Loads a text file from the report folder and returns its contents.
        /// </summary>
        /// <param name="fileName">name of the file to load</param>
        private string LoadText(string fileName)
        {
            string htmlText = string.Empty;
            // Returns an empty string when the file is missing or any error occurs. DetectEncoding
            // reads the file once to choose the encoding, and that text is discarded before the
            // second read.
            try
            {
                // get full path
                string fPath = Path.Combine(reportPath, fileName);

                // verify the file exists
                if (File.Exists(fPath))
                {
                    string oFileTextUnused;
                    Encoding encoding = DetectEncoding(fPath, out oFileTextUnused);

                    // read the text
                    StreamReader sr = new StreamReader(fPath, encoding);
                    htmlText = sr.ReadToEnd();
                    sr.Close();
                }
            }
            catch
            {
            }

            return htmlText;
        }

        /// <summary>
        /// Tab choice for initNoteTabs. Note selects the note tab, and Description selects the
        /// description tab if it is visible. Auto keeps the current tab unless the description tab
        /// is hidden, and None leaves the selection alone.
        /// </summary>
        private enum NOTETABMODE
        {
            None,
            Note,
            Description,
            Auto
        }

        /// <summary>
        /// Initialise note tabs 
        /// </summary>
        /// <param name="show">True=show, fals=hide</param>
        private void initNoteTabs(bool show, NOTETABMODE selectNoteTab)
        {
            // Hiding only collapses the pane; notes are loaded, and the previous job's edits
            // saved, only when showing. The TextChanged handler is detached while the boxes are
            // refilled, otherwise loading a note would start the save timer as if the user had
            // typed.
            if (updatingJobList)
                return;

            textBoxNote.TextChanged -= textBoxNote_TextChanged;

            if (show)
            {
                // load notes
                Job job = GetSelectedJob();

                // save before loading next..
                if (this.tabControlNotes.Tag != null)
                {
                    // Tag holds the job whose note is on screen, and its pending edits are saved
                    // before another job, or null, takes its place.
                    saveNoteChanges();
                }

                // always save updated state..                    
                this.tabControlNotes.Tag = job;

                // clear old items
                this.textBoxDescription.Text = "";
                this.textBoxNote.Text = "";

                if (job != null)
                {
                    // check if description exists (*.pro)
                    if (job.jobDesc.Length > 0)
                    {
                        // The description tab is visible only for jobs with a description file
                        // name; a missing file leaves the tab empty.
                        tabItemDescription.Visible = true;
                        string descPath = Path.Combine(reportPath, job.jobDesc);
                        if (File.Exists(descPath))
                        {
                            string debugPrint;
                            Encoding encoding = DetectEncoding(descPath, out debugPrint);
                            StreamReader reader = new StreamReader(descPath, encoding);
                            string text = reader.ReadToEnd();
                            reader.Close();
                            textBoxDescription.Text = text;
                        }

                        // adjust size of tab (defualt 75px)
                        string MyTabText = Maintenance.Properties.Resources.Description + ": " + job.jobTitle;
                        // Tab captions are shortened using rough character widths: 5.5 per
                        // character plus 25 for the label, and 5.6 per character when cutting. For
                        // a 300-wide control and a 60-character caption, 60 × 5.5 + 25 = 355, and
                        // since 365 > 255 the caption is cut to (300 − 80) / 5.6 − 2 ≈ 37
                        // characters plus "...".
                        int labelSize = (int)(MyTabText.Length * 5.5) + 25;
                        if (labelSize + 10 > this.tabControlNotes.Size.Width - 45) //Inside for both, VScroll?15:30 and CloseBtn?0:10
                        {
                            int lettersInTab = (int)(((this.tabControlNotes.Size.Width - 35 - 45) / 5.6) - 2); //Added tabSize of 35 beside stringsize =>25+35=60 -> 75-60 => max 15 for Closebutton and 30 for Vscroll
                            if (lettersInTab > 0)
                                tabItemDescription.Text = MyTabText.Substring(0, lettersInTab) + "...";
                        }
                        else
                            tabItemDescription.Text = MyTabText;
                    }
                    else
                        tabItemDescription.Visible = false;

                    // check if notes exists (*.txt)
                    if (job.jobNote.Length > 0)
                    {
                        string notePath = Path.Combine(reportPath, job.jobNote);
                        if (File.Exists(notePath))
                        {
                            string debugPrint;
                            Encoding encoding = DetectEncoding(notePath, out debugPrint);
                            StreamReader reader = new StreamReader(notePath, encoding);
                            string text = reader.ReadToEnd();
                            reader.Close();
                            textBoxNote.Text = text;
                        }
                    }

                    string MyTabText2 = Maintenance.Properties.Resources.Note + ": " + job.jobTitle;
                    int labelSize2 = (int)(MyTabText2.Length * 5.5) + 25;
                    if (labelSize2 + 10 > this.tabControlNotes.Size.Width - 45) //Inside for both, VScroll?15:30 and CloseBtn?0:10
                    {
                        int lettersInTab = (int)(((this.tabControlNotes.Size.Width - 35 - 45) / 5.6) - 2); //Added tabSize of 35 beside stringsize =>25+35=60 -> 75-60 => max 15 for Closebutton and 30 for Vscroll
                        if (lettersInTab > 0)
                            tabItemNote.Text = MyTabText2.Substring(0, lettersInTab) + "...";
                    }
                    else
                        tabItemNote.Text = MyTabText2;
                }

                // select note.description or keep current selection
                if (selectNoteTab == NOTETABMODE.Note)
                    this.tabControlNotes.SelectedTabIndex = 0;
                else if (tabItemDescription.Visible && selectNoteTab == NOTETABMODE.Description)
                    this.tabControlNotes.SelectedTabIndex = 1;

                if (selectNoteTab == NOTETABMODE.Auto && !tabItemDescription.Visible)
                    this.tabControlNotes.SelectedTabIndex = 0;
            }

            // show/hide note area
            this.splitContainer2.Panel2Collapsed = !show;
            textBoxNote.TextChanged += textBoxNote_TextChanged;
        }

        /// <summary>
        /// Re-render titles on splitter move
        /// </summary>
        private void splitContainer2_SplitterMoved(object sender, SplitterEventArgs e)
        {
            // Recomputes both tab captions with the width rule of initNoteTabs, since the notes
            // control's width follows the splitter. Nothing is done while the pane is collapsed or
            // the grid is being rebuilt.
            if (updatingJobList)
                return;

            if (splitContainer2.Panel2Collapsed)
                return;

            Job job = GetSelectedJob();
            if (job != null)
            {
                if (job.jobDesc.Length > 0)
                {
                    string MyTabText = Maintenance.Properties.Resources.Description + ": " + job.jobTitle;
                    int labelSize = (int)(MyTabText.Length * 5.5) + 25;
                    if (labelSize + 10 > this.tabControlNotes.Size.Width - 45) //Inside for both, VScroll?15:30 and CloseBtn?0:10
                    {
                        int lettersInTab = (int)(((this.tabControlNotes.Size.Width - 35 - 45) / 5.6) - 2); //Added tabSize of 35 beside stringsize =>25+35=60 -> 75-60 => max 15 for Closebutton and 30 for Vscroll
                        if (lettersInTab > 0)
                            tabItemDescription.Text = MyTabText.Substring(0, lettersInTab) + "...";
                    }
                    else
                        tabItemDescription.Text = MyTabText;
                }

                string MyTabText2 = Maintenance.Properties.Resources.Note + ": " + job.jobTitle;
                int labelSize2 = (int)(MyTabText2.Length * 5.5) + 25;
                if (labelSize2 + 10 > this.tabControlNotes.Size.Width - 45) //Inside for both, VScroll?15:30 and CloseBtn?0:10
                {
                    int lettersInTab = (int)(((this.tabControlNotes.Size.Width - 35 - 45) / 5.6) - 2); //Added tabSize of 35 beside stringsize =>25+35=60 -> 75-60 => max 15 for Closebutton and 30 for Vscroll
                    if (lettersInTab > 0)
                        tabItemNote.Text = MyTabText2.Substring(0, lettersInTab) + "...";
                }
                else
                    tabItemNote.Text = MyTabText2;
            }
        }

        /// <summary>
        /// See notes (and keep the best one selected)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonViewNotes_Click_1(object sender, EventArgs e)
        {
            // show 
            initNoteTabs(true, NOTETABMODE.Note);
        }

        private void buttonViewDescription_Click(object sender, EventArgs e)
        {
            initNoteTabs(true, NOTETABMODE.Description);
        }

        /// <summary>
        /// Opens a document or folder with its program. Mono's shell execute refuses a document
        /// ("Access denied") instead of handing it on, so there it goes to the desktop's opener.
        /// </summary>
        internal static void openDocument(string file)
        {
            // The path is wrapped in quotes so a name with spaces reaches xdg-open as one
            // argument.
            if (Environment.OSVersion.Platform == PlatformID.Unix)
                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("xdg-open", "\"" + file + "\"") { UseShellExecute = false });
            else
                System.Diagnostics.Process.Start(file);
        }

        private void buttonViewDocument_Click(object sender, EventArgs e)
        {
            // The stored name may be a file or a folder, and both open the same way. A path that
            // is neither is ignored without a message, and errors from starting the program are
            // shown to the user.
            Job job = GetSelectedJob();
            if (job != null)
            {
                if (job.videoFile.Length > 0)
                {
                    string file = job.videoFile;

                    // file or folder?
                    if (File.Exists(file))
                    {
                        try
                        {
                            openDocument(file);
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message);
                        }
                    }
                    else if (Directory.Exists(file))
                    {
                        try
                        {
                            openDocument(file);
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message);
                        }
                    }
                }
            } // end if
        } //end buttonViewDocument_Click

        private void buttonViewJobHelp_Click(object sender, EventArgs e)
        {
            // A compiled help file (.chm) opens with Help.ShowHelp. An .hlp file also gets
            // hlpIndex as its keyword when that is non-zero. Any other existing file opens with
            // its program, and a missing file does nothing.
            Job job = GetSelectedJob();

            if (job != null)
            {
                if (job.hlpFile.Length > 0)
                {
                    string file = job.hlpFile;

                    // file or folder?
                    if (File.Exists(file))
                    {
                        if (file.EndsWith(".chm", StringComparison.OrdinalIgnoreCase))
                        {
                            Help.ShowHelp(this, file);
                        }
                        else if (file.EndsWith(".hlp", StringComparison.OrdinalIgnoreCase))
                        {
                            if (job.hlpIndex != 0)
                                Help.ShowHelp(this, file, job.hlpIndex.ToString());
                            else
                                Help.ShowHelp(this, file);
                        }
                        else
                        {
                            try
                            {
                                openDocument(file);
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.Message);
                            }
                        }
                    }
                }
            }
        }

        private void buttonAcknowledge_Click(object sender, EventArgs e)
        {
            int nJobsAcked = 0;
            // More than one job needs confirmation; a single job or an empty selection goes
            // straight on.
            List<Job> selectedJobs = GetSelectedJobs();

            // prompt user if more than one job is available for ack (is this required?)
            if (selectedJobs.Count > 1)
            {
                if (MessageBox.Show(Maintenance.Properties.Resources.ConfirmAcknowledge + " " + selectedJobs.Count +
                    " " + Maintenance.Properties.Resources.ConfirmSelectedJobs + ".", Maintenance.Properties.Resources.ConfirmAcknowledging,
                    MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                    return;
            } // end if

            // Check for user with toggle access to acknowledge
            IGSSUSER user;
            USERINFO uInfo;
            string userName = string.Empty;
            string auditComments = string.Empty;
            bool giveWarning = true;
            // askComments lets the comment prompt appear at most once per click, and later jobs
            // reuse its auditComments.
            bool askComments = true;

            foreach (Job job in selectedJobs)
            {
                if (job != null)
                {
                    userName = String.Empty;
                    giveWarning = true;

                    // Jobs the user lacks OPER_TGL for are skipped without a message and not
                    // counted.
                    if (AccCtrl.hasAccRight(job.eix, AccCtrl.ACCRIGHT.OPER_TGL, true, out user))
                    {
                        // find user info
                        if (m_conf.users.TryGetValue(user, out uInfo))
                            userName = uInfo.userName;

                        // audit trail, save event
                        if (AuditTrailDefns.ShouldStoreAuditTrail(AuditTrailDefns.AUDITTRAILTYPE.MAINTENANCE,
                            (int)AuditTrailDefns.AUDITTRAILSUBTYPE_NOTE.AUDITTRAILSUBTYPE_JOB_ACK))
                        {
                            // ask for audit comments (once for all selected jobs)
                            if (askComments && AuditTrailDefns.AreAuditTrailCommentsRequired(AuditTrailDefns.AUDITTRAILTYPE.MAINTENANCE,
                                (int)AuditTrailDefns.AUDITTRAILSUBTYPE_NOTE.AUDITTRAILSUBTYPE_JOB_ACK))
                            {
                                giveWarning = AuditTrailDefns.AskForAuditTrailCommentsCtr(this, AuditTrailDefns.AUDITTRAILTYPE.MAINTENANCE,
                                    (int)AuditTrailDefns.AUDITTRAILSUBTYPE_NOTE.AUDITTRAILSUBTYPE_JOB_ACK, true, out auditComments);
                                askComments = false;
                            }

                            if (giveWarning)
                                AuditTrailDefns.AddAuditTrailNoteExt(AuditTrailDefns.AUDITTRAILSUBTYPE_NOTE.AUDITTRAILSUBTYPE_JOB_ACK,
                                    userName, job.elementname, job.areaname, Maintenance.Properties.Resources.JobAcknowledged + ": " + job.jobTitle, auditComments);
                        }

                        // get the updated job (from the database or updated from defns)
                        object rec = Mnt32.getMaintenanceRec(job);
                        // The stored record is fetched fresh and only its status is changed, so
                        // fields this client has not reloaded are written back as stored. A null
                        // record skips the job.
                        if (rec != null)
                        {
                            IntPtr ptrMem = Marshal.AllocHGlobal(2000);
                            if (job.mtype == tagMNTTYPE.MNTTYPE_PERIODICAL)
                            {
                                mntobjper per = (mntobjper)rec;
                                per.status = tagMNTSTATUS.MNTSTATUS_ACKNOWLEDGED;
                                Marshal.StructureToPtr(per, ptrMem, true);
                            }
                            else if (job.mtype == tagMNTTYPE.MNTTYPE_USEDTIME)
                            {
                                mntobjutm utm = (mntobjutm)rec;
                                utm.status = tagMNTSTATUS.MNTSTATUS_ACKNOWLEDGED;
                                Marshal.StructureToPtr(utm, ptrMem, true);
                            }
                            else if (job.mtype == tagMNTTYPE.MNTTYPE_CHANGES)
                            {
                                mntobjchg chg = (mntobjchg)rec;
                                chg.status = tagMNTSTATUS.MNTSTATUS_ACKNOWLEDGED;
                                Marshal.StructureToPtr(chg, ptrMem, true);
                            }
                            else if (job.mtype == tagMNTTYPE.MNTTYPE_COUNT)
                            {
                                mntobjcnt cnt = (mntobjcnt)rec;
                                cnt.status = tagMNTSTATUS.MNTSTATUS_ACKNOWLEDGED;
                                Marshal.StructureToPtr(cnt, ptrMem, true);
                            }

                            // Passes MNTFLAGS_OP_UPDATEDSTATUS (4) with no state block, instead of
                            // the field-update flag the edit paths use.
                            Mnt32.updateMntRec(ptrMem, MNTFLAGS_OP_UPDATEDSTATUS, IntPtr.Zero, 0);
                            Marshal.FreeHGlobal(ptrMem);

                            // The local copy is updated at once so the grid shows it. While
                            // acknowledgePending is set, UpdateRibbonTools does not offer Complete
                            // for this job and buttonCompleteJob_Click skips it.
                            job.status = tagMNTSTATUS.MNTSTATUS_ACKNOWLEDGED;
                            job.acknowledged = DateTime.UtcNow;
                            job.acknowledgePending = true;
                            nJobsAcked++;
                        } // end if
                    } // end IsManager
                } // end if
            } // end foreach

            if (nJobsAcked > 0)
            {
                // When exactly one job was acknowledged, the message names the first selected job.
                if (nJobsAcked == 1)
                    setStatusLabel(Maintenance.Properties.Resources.JobAcknowledged + ": " + selectedJobs[0].jobTitle, null);
                else
                    setStatusLabel(nJobsAcked + " " + Maintenance.Properties.Resources.JobsAcknowledged, null);
                UpdateRibbonTools();
                this.jobGrid.Refresh();
                onEndDatabaseChanges();
            }
            else
                setStatusLabel(Maintenance.Properties.Resources.NoJobsToAck, null);

        } // end buttonAcknowledge_Click()


        private void buttonCompleteJob_Click(object sender, EventArgs e)
        {
            List<Job> selectedJobs = GetSelectedJobs();
            int nJobsCompleted = 0;

            // prompt user if more than one job is available for complete (is this required?)
            if (selectedJobs.Count > 1)
            {
                if (MessageBox.Show(Maintenance.Properties.Resources.ConfirmComplete + " " + selectedJobs.Count +
                    " " + Maintenance.Properties.Resources.ConfirmSelectedJobs + ".", Maintenance.Properties.Resources.ConfirmCompleting,
                    MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                    return;
            }

            // Check for user with toggle access to complete
            IGSSUSER user;
            USERINFO uInfo;
            string userName = string.Empty;
            string auditComments = string.Empty;
            bool giveWarning = true;
            bool askComments = true;

            foreach (Job job in selectedJobs)
            {
                // Jobs acknowledged through this form and still flagged acknowledgePending are
                // skipped.
                if (job != null && !job.acknowledgePending)
                {
                    userName = String.Empty;
                    giveWarning = true;

                    if (AccCtrl.hasAccRight(job.eix, AccCtrl.ACCRIGHT.OPER_TGL, true, out user))
                    {
                        // find user info
                        if (m_conf.users.TryGetValue(user, out uInfo))
                            userName = uInfo.userName;

                        // audit trail, save event
                        if (AuditTrailDefns.ShouldStoreAuditTrail(AuditTrailDefns.AUDITTRAILTYPE.MAINTENANCE,
                            (int)AuditTrailDefns.AUDITTRAILSUBTYPE_NOTE.AUDITTRAILSUBTYPE_JOB_COMPLETED))
                        {
                            // ask for audit comments (once for all selected jobs)
                            if (askComments && AuditTrailDefns.AreAuditTrailCommentsRequired(AuditTrailDefns.AUDITTRAILTYPE.MAINTENANCE,
                                (int)AuditTrailDefns.AUDITTRAILSUBTYPE_NOTE.AUDITTRAILSUBTYPE_JOB_COMPLETED))
                            {
                                giveWarning = AuditTrailDefns.AskForAuditTrailCommentsCtr(this, AuditTrailDefns.AUDITTRAILTYPE.MAINTENANCE,
                                    (int)AuditTrailDefns.AUDITTRAILSUBTYPE_NOTE.AUDITTRAILSUBTYPE_JOB_COMPLETED, true, out auditComments);
                                askComments = false;
                            }

                            if (giveWarning)
                                AuditTrailDefns.AddAuditTrailNoteExt(AuditTrailDefns.AUDITTRAILSUBTYPE_NOTE.AUDITTRAILSUBTYPE_JOB_COMPLETED,
                                    userName, job.elementname, job.areaname, Maintenance.Properties.Resources.JobCompleted + ": " + job.jobTitle, auditComments);
                        }

                        object rec = Mnt32.getMaintenanceRec(job);
                        if (rec != null)
                        {
                            IntPtr ptrMem = Marshal.AllocHGlobal(2000);
                            if (job.mtype == tagMNTTYPE.MNTTYPE_PERIODICAL)
                            {
                                mntobjper per = (mntobjper)rec;
                                // Only a record whose stored status is acknowledged moves to
                                // ended. Any other record is written back unchanged, and its job
                                // is not counted.
                                if (per.status == tagMNTSTATUS.MNTSTATUS_ACKNOWLEDGED)
                                {
                                    per.status = tagMNTSTATUS.MNTSTATUS_ENDED;
                                    job.status = tagMNTSTATUS.MNTSTATUS_ENDED;
                                    job.completed = DateTime.UtcNow;
                                    nJobsCompleted += 1;
                                }
                                Marshal.StructureToPtr(per, ptrMem, true);
                            }

                            else if (job.mtype == tagMNTTYPE.MNTTYPE_USEDTIME)
                            {
                                mntobjutm utm = (mntobjutm)rec;

                                if (utm.status == tagMNTSTATUS.MNTSTATUS_ACKNOWLEDGED)
                                {
                                    utm.status = tagMNTSTATUS.MNTSTATUS_ENDED;
                                    job.status = tagMNTSTATUS.MNTSTATUS_ENDED;
                                    job.completed = DateTime.UtcNow;
                                    nJobsCompleted += 1;
                                }
                                Marshal.StructureToPtr(utm, ptrMem, true);
                            }
                            else if (job.mtype == tagMNTTYPE.MNTTYPE_CHANGES)
                            {
                                mntobjchg chg = (mntobjchg)rec;
                                if (chg.status == tagMNTSTATUS.MNTSTATUS_ACKNOWLEDGED)
                                {
                                    chg.status = tagMNTSTATUS.MNTSTATUS_ENDED;
                                    job.status = tagMNTSTATUS.MNTSTATUS_ENDED;
                                    job.completed = DateTime.UtcNow;
                                    nJobsCompleted += 1;
                                }
                                Marshal.StructureToPtr(chg, ptrMem, true);
                            }
                            else if (job.mtype == tagMNTTYPE.MNTTYPE_COUNT)
                            {
                                mntobjcnt cnt = (mntobjcnt)rec;
                                if (cnt.status == tagMNTSTATUS.MNTSTATUS_ACKNOWLEDGED)
                                {
                                    cnt.status = tagMNTSTATUS.MNTSTATUS_ENDED;
                                    job.status = tagMNTSTATUS.MNTSTATUS_ENDED;
                                    job.completed = DateTime.UtcNow;
                                    nJobsCompleted += 1;
                                }
                                Marshal.StructureToPtr(cnt, ptrMem, true);
                            }
                            Mnt32.updateMntRec(ptrMem, MNTFLAGS_OP_UPDATEDSTATUS, IntPtr.Zero, 0);
                            Marshal.FreeHGlobal(ptrMem);

                            // completePending marks jobs this form has ended.
                            if (job.status == tagMNTSTATUS.MNTSTATUS_ENDED)
                            {
                                job.completePending = true;
                            }
                        } // end if
                    } // end if IsManager
                }
            } // end foreach


            if (nJobsCompleted > 0)
            {
                onEndDatabaseChanges();

                this.jobGrid.Refresh();
                setStatusLabel(nJobsCompleted + " " + Maintenance.Properties.Resources.JobsCompleted, null);

                UpdateRibbonTools();
            }
            else
                setStatusLabel(Maintenance.Properties.Resources.NoJobsToComplete, null);

            // If some selected jobs were not completed, the count message is replaced at once by
            // the hint to acknowledge first. With 3 selected and 2 completed, the user sees only
            // that hint.
            if ((nJobsCompleted != selectedJobs.Count) && selectedJobs.Count > 0)
            {
                setStatusLabel(Maintenance.Properties.Resources.NoJobsToCompleteAckFirst, null);
            }
        }

        private void buttonRestartJob_Click(object sender, EventArgs e)
        {
            List<Job> selectedJobs = GetSelectedJobs();
            bool userAccept = false;
            int nJobsRestarted = 0;
            bool askComments = true;
            string restartedTitle = "";
            string restartedArea = "";

            // restart of just one job?
            if (selectedJobs.Count > 0)
            {
                // specialised message for one job only
                if (selectedJobs.Count == 1)
                {
                    // One job gets a confirmation naming it, several get a count. An empty
                    // selection is never asked about and ends with the no-jobs message.
                    if (MessageBox.Show(Maintenance.Properties.Resources.ConfirmRestartJob + ": " +
                    selectedJobs[0].jobTitle, Maintenance.Properties.Resources.ConfirmRestartingJob + ": " +
                    selectedJobs[0].jobTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                        userAccept = true;
                }
                else
                {
                    if (MessageBox.Show(Maintenance.Properties.Resources.ConfirmRestart + " " + selectedJobs.Count +
                        " " + Maintenance.Properties.Resources.ConfirmSelectedJobs + ".", Maintenance.Properties.Resources.ConfirmRestarting,
                        MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                        userAccept = true;
                }
            } // end count

            if (userAccept)
            {
                // Check for user with toggle access to restart
                IGSSUSER user;
                string auditComments = string.Empty;
                USERINFO uInfo;
                string userName = string.Empty;
                bool giveWarning = true;

                foreach (Job job in selectedJobs)
                {
                    userName = string.Empty;
                    giveWarning = true;

                    // Each job needs OPER_TGL on its eix; jobs without it are skipped and not
                    // counted.
                    if (AccCtrl.hasAccRight(job.eix, AccCtrl.ACCRIGHT.OPER_TGL, true, out user))
                    {
                        // find user info
                        if (m_conf.users.TryGetValue(user, out uInfo))
                            userName = uInfo.userName;

                        // audit trail, save event
                        if (AuditTrailDefns.ShouldStoreAuditTrail(AuditTrailDefns.AUDITTRAILTYPE.MAINTENANCE,
                            (int)AuditTrailDefns.AUDITTRAILSUBTYPE_NOTE.AUDITTRAILSUBTYPE_JOB_RESTART))
                        {
                            // ask for audit comments (once for all selected jobs)
                            if (askComments && AuditTrailDefns.AreAuditTrailCommentsRequired(AuditTrailDefns.AUDITTRAILTYPE.MAINTENANCE,
                                (int)AuditTrailDefns.AUDITTRAILSUBTYPE_NOTE.AUDITTRAILSUBTYPE_JOB_RESTART))
                            {
                                giveWarning = AuditTrailDefns.AskForAuditTrailCommentsCtr(this, AuditTrailDefns.AUDITTRAILTYPE.MAINTENANCE,
                                    (int)AuditTrailDefns.AUDITTRAILSUBTYPE_NOTE.AUDITTRAILSUBTYPE_JOB_RESTART, true, out auditComments);
                                askComments = false;
                            }

                            if (giveWarning)
                                AuditTrailDefns.AddAuditTrailNoteExt(AuditTrailDefns.AUDITTRAILSUBTYPE_NOTE.AUDITTRAILSUBTYPE_JOB_RESTART,
                                    userName, job.elementname, job.areaname, Maintenance.Properties.Resources.JobRestarted + ": " + job.jobTitle, auditComments);
                        }

                        // Must save states before they disappear..
                        if (job.mtype == tagMNTTYPE.MNTTYPE_CHANGES || job.mtype == tagMNTTYPE.MNTTYPE_USEDTIME)
                        {
                            // This will save what states the mnt job is interested in.
                            Mnt32.getJobStates(job);
                        }

                        // remove from database
                        Mnt32.deleteMntRec(job.recid);

                        // remove old item from both grid and global list
                        Jobs.Remove(job);
                        // Restart is delete plus re-insert: the old record goes and the job leaves
                        // Jobs and the grid. resetJob then clears its progress, and the job is
                        // inserted as a new record, with its digital states if it has any.
                        jobGrid.removeJob(job);

                        // restart job (and remember updated states)
                        job.resetJob();

                        if (job.StatesCount > 0)
                            Mnt32.insertMaintenanceRec(job, job.pDigStates, job.StatesCount);   // insert to databse
                        else
                            Mnt32.insertMaintenanceRec(job, null, 0);   // insert to databse

                        // remember restarted job for reselection
                        restartedArea = job.areaname;
                        // Only the last restarted job is remembered, and it is reselected only
                        // when exactly one job was restarted.
                        restartedTitle = job.jobTitle;
                        nJobsRestarted += 1;

                    } // end isManager
                } // end foreach
            }

            if (nJobsRestarted > 0)
            {
                onEndDatabaseChanges();

                // Waits 100 ms after commit and notify, then forces a full update and reselects
                // the restarted job by title and area rather than by its old record.
                System.Threading.Thread.Sleep(100);
                // now update job list
                update(true);

                if (nJobsRestarted == 1)
                {
                    setStatusLabel(Maintenance.Properties.Resources.JobRestarted, null);
                    jobGrid.tryToSelectRestartedJob(restartedTitle, restartedArea);
                }
                else
                    setStatusLabel(nJobsRestarted + " " + Maintenance.Properties.Resources.JobsRestarted, null);
            }
            else
                setStatusLabel(Maintenance.Properties.Resources.NoJobsToRestart, null);

        } // end buttonRestartJob_Click

        private void onEndDatabaseChanges()
        {
            // make so all clients can see that we have commited db changes
            Mnt32.commitMntDB();
            // Other clients are notified only after the commit.
            Mnt32.sendMntNotifyReq();

            timerRefreshJobs.Stop();
            timerRefreshJobs.Interval = 15000;
            // The timer is restarted, not just given a new interval, so the next refresh comes 15
            // s from now; timerRefreshJobs_Tick later sets 30 s or 120 s again.
            timerRefreshJobs.Start();
        }

        private void tabControlNotes_TabItemClose(object sender, DevComponents.DotNetBar.TabStripActionEventArgs e)
        {
            // Closing a tab collapses the whole notes pane.
            splitContainer2.Panel2Collapsed = true;
        }

        private void textBoxNote_TextChanged(object sender, EventArgs e)
        {
            // kick of save timer
            timerSaveNote.Enabled = true;
            // Each change restarts the 5 s timer, so the note is saved 5 s after the last
            // keystroke, not after each one.
            timerSaveNote.Stop();
            timerSaveNote.Interval = 5000;
            timerSaveNote.Start();
        }

        private void timerSaveNote_Tick(object sender, EventArgs e)
        {
            saveNoteChanges();
        }

        /// <summary>
        /// Save note changes for current tab
        /// </summary>
        private void saveNoteChanges()
        {
            // The timer is stopped first, so an explicit save from initNoteTabs also cancels a
            // pending timed one.
            timerSaveNote.Stop();
            timerSaveNote.Enabled = false;

            if (this.tabControlNotes.Tag != null)
            {
                Job job = (Job)tabControlNotes.Tag;

                // no note for this job yet - setup a default one..
                if (job.jobNote.Length == 0 && textBoxNote.Text.Trim().Length > 0)
                {
                    // setup default note name
                    job.jobNote = job.elementname + "_" + job.areaname + "_note.txt";

                    // if default note exists
                    string s = Path.Combine(reportPath, job.jobNote);
                    // A job without a note file gets one only when the text is not blank. The name
                    // is element_area_note.txt, and if that exists the suffix counts up from 2:
                    // for element P1 in area Hall, an existing P1_Hall_note.txt leads to
                    // P1_Hall_note2.txt.
                    int ctr = 1;
                    while (File.Exists(s))
                    {
                        ctr++;
                        job.jobNote = job.elementname + "_" + job.areaname + "_note" + ctr + ".txt";
                        s = Path.Combine(reportPath, job.jobNote);
                    }

                    // convert data to mnt32
                    IntPtr ptrMem = Marshal.AllocHGlobal(2000);
                    // The new note name is stored in the database record as in jobGrid_OnEditJob,
                    // but without commit or notify.
                    if (job.mtype == tagMNTTYPE.MNTTYPE_PERIODICAL)
                    {
                        mntobjper perjob = job.ToMnt32PerJob();
                        Marshal.StructureToPtr(perjob, ptrMem, true);
                    }
                    else if (job.mtype == tagMNTTYPE.MNTTYPE_USEDTIME)
                    {
                        mntobjutm utmjob = job.ToMnt32UtmJob();
                        Marshal.StructureToPtr(utmjob, ptrMem, true);
                    }
                    else if (job.mtype == tagMNTTYPE.MNTTYPE_CHANGES)
                    {
                        mntobjchg chgjob = job.ToMnt32ChgJob();
                        Marshal.StructureToPtr(chgjob, ptrMem, true);
                    }
                    else if (job.mtype == tagMNTTYPE.MNTTYPE_COUNT)
                    {
                        mntobjcnt cntjob = job.ToMnt32CntJob();
                        Marshal.StructureToPtr(cntjob, ptrMem, true);
                    }

                    // save updated to database
                    if (job.mtype == tagMNTTYPE.MNTTYPE_CHANGES || job.mtype == tagMNTTYPE.MNTTYPE_USEDTIME)
                    {
                        // save also states
                        IntPtr pMntStateReg = Marshal.AllocHGlobal(1024);
                        Marshal.Copy(job.pDigStates, 0, pMntStateReg, 256);
                        Mnt32.updateMntRec(ptrMem, MantenanceManager.MNTFLAGS_OP_UPDATEDFIELDS, pMntStateReg, job.StatesCount);
                        Marshal.FreeHGlobal(pMntStateReg);
                    }
                    else
                    {
                        Mnt32.updateMntRec(ptrMem, MantenanceManager.MNTFLAGS_OP_UPDATEDFIELDS, IntPtr.Zero, 0);
                    }

                    jobGrid.Invalidate();
                    Marshal.FreeHGlobal(ptrMem);
                } // end if

                // save changes to note (text area)
                string notePath = Path.Combine(reportPath, job.jobNote);
                // The whole text box is written out on every save; write errors are swallowed
                // without a message.
                try
                {
                    StreamWriter writer = new StreamWriter(notePath);
                    writer.Write(textBoxNote.Text);
                    writer.Close();
                }
                catch
                {
                }
            } // end if
        } // end saveNoteChanges

        /// <summary>
        /// Refresh after x seconds
        /// </summary>
        private void MainForm_Shown(object sender, EventArgs e)
        {
            // setup
            timerRefreshJobs.Stop();
            // The first refresh comes one second after the form appears, so the grid fills
            // quickly.
            timerRefreshJobs.Interval = 1000;
            timerRefreshJobs.Start();
            try
            {
                // Setting SplitterDistance throws when the stored value does not fit the current
                // size; that is ignored and the current distance kept.
                this.splitContainer1.SplitterDistance = reg.myGetPrivateProfileInt("Mnt32", REG_FLTPANELHEIGHT_ITEM,
                    REG_FLTPANELHEIGHT_DEFVAL, reg.REGDEST.REG_AUTO);  //Filter Panel-Height
            }

            catch
            {
            }
        }

        /// <summary>
        /// Refreshing is stopped before the settings are saved, so no tick runs during shutdown.
        /// The outer edges are stored, and loadFormSettings treats a saved top of −8 as a maximized
        /// window.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // stop refresh
            timerRefreshJobs.Enabled = false;

            // save settings
            jobGrid.SaveRegSettings();

            // save to ini file or registry
            const string sKey = "Mnt32";
            reg.REGDEST regDest = reg.REGDEST.REG_AUTO;
            int top = this.Top;
            int bottom = this.Bottom;
            int left = this.Left;
            int right = this.Right;
            reg.myWritePrivateProfileInt(sKey, REG_WINDOW_TOP, top, regDest);
            reg.myWritePrivateProfileInt(sKey, REG_WINDOW_BOTTOM, bottom, regDest);
            reg.myWritePrivateProfileInt(sKey, REG_WINDOW_LEFT, left, regDest);
            reg.myWritePrivateProfileInt(sKey, REG_WINDOW_RIGHT, right, regDest);
            reg.myWritePrivateProfileInt(sKey, REG_FLTPANELHEIGHT_ITEM, splitContainer1.SplitterDistance, regDest);
        }

        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // tell that we terminated
            comCB.SetAppStatusLoaded(IGSSAPPID.IGSSAPPID_MAINTENANCE, (DRVID)0, APPSTATE.RS_NONE);
            comCB.SetAppStatusInitialised(IGSSAPPID.IGSSAPPID_MAINTENANCE, (DRVID)0, IntPtr.Zero, APPSTATE.RS_NONE);
        }

        /// <summary>
        /// Exit main form
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonExitMenu_Click(object sender, EventArgs e)
        {
            this.Close();
        } // end buttonExitMenu_Click

        /// <summary>
        /// Load global program settings (sizes/enum lines/...)
        /// </summary>
        private void loadFormSettings()
        {
            // load/save to ini file or registry
            const string sKey = "Mnt32";
            reg.REGDEST regDest = reg.REGDEST.REG_AUTO;
            int top = this.Top;
            int bottom = this.Bottom;
            int left = this.Left;
            int right = this.Right;
            // The current bounds serve as defaults, so with nothing stored the window keeps its
            // present size and place.
            top = reg.myGetPrivateProfileInt(sKey, REG_WINDOW_TOP, top, regDest);
            bottom = reg.myGetPrivateProfileInt(sKey, REG_WINDOW_BOTTOM, bottom, regDest);
            left = reg.myGetPrivateProfileInt(sKey, REG_WINDOW_LEFT, left, regDest);
            right = reg.myGetPrivateProfileInt(sKey, REG_WINDOW_RIGHT, right, regDest);

            if (top == -8) // special case: windows was maximized since it was last closed, maximize it again
                this.WindowState = FormWindowState.Maximized;
            else if (top <= -1000 || (bottom - top) <= 0 || (right - left) <= 0)
                this.WindowState = FormWindowState.Minimized;
            else
            {
                // The stored edges are applied and then pulled into the working area of the screen
                // holding a point 12 below the top-left corner. With a working area of 0 to 1920
                // by 0 to 1040, a window saved from 1500 to 2100 keeps its left and shrinks to 420
                // wide. A top above the area moves down to it, and a top of −1000 or less or a
                // non-positive size starts minimized.
                this.Location = new Point(left, top);
                this.Width = right - left;
                this.Height = bottom - top;


                // get working area
                Rectangle workingArea = Screen.GetWorkingArea(new Point(left, top + 12));

                // make sure the window is within visible desktop
                if (top < workingArea.Top && left < workingArea.Left)
                    this.Location = new Point(workingArea.Left, workingArea.Top);
                else if (top < workingArea.Top)
                    this.Location = new Point(left, workingArea.Top);
                else if (left < workingArea.Left)
                    this.Location = new Point(workingArea.Left, top);

                if (right > workingArea.Right)
                    this.Width = workingArea.Right - left;

                if (bottom > workingArea.Bottom)
                    this.Height = workingArea.Bottom - top;
            }

            // Show UTC date/time on all date/time strings
            IGSSTIME.bSetShowUTCTime(reg.myGetPrivateProfileInt(REG_SHOWUTCTIME_SEC, REG_SHOWUTCTIME_ITEM,
                REG_SHOWUTCTIME_DEFVAL, regDest) == 1);

        } // end loadFormSettings

        /// <summary>
        /// Timer - used to refresh the job list
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timerRefreshJobs_Tick(object sender, EventArgs e)
        {
            if (timerTicking)
                return;

            // If message pumping during a refresh delivers another tick, that tick returns at
            // once.
            timerTicking = true;

            if (programMode == ProgramMode.run)
                refreshJobList(false);

            // The interval is reset after every tick: 30 s normally and 120 s while minimized.
            // This also ends the 1 s, 1.6 s or 15 s intervals set elsewhere.
            timerRefreshJobs.Stop();

            if (this.WindowState != FormWindowState.Minimized)
                timerRefreshJobs.Interval = 30000;
            else
                timerRefreshJobs.Interval = 120000;

            timerRefreshJobs.Start();

            timerTicking = false;
        }  // end timerRefreshJobs_Tick

        /// <summary>
        /// refreshed joblist from db if necesarry
        /// </summary>
        public void refreshJobList(bool ForceUpdate)
        {
            update(ForceUpdate);
            // buttonRefreshJobList_Click disables the button after its forced refresh, and the
            // next timer refresh enables it again, which allows one manual refresh per timer
            // period.
            this.buttonRefreshJobList.Enabled = true;
        }

        /// <summary>
        /// Add a new job to the GridView and to the global job list
        /// if same job record is already there; replace it
        /// </summary>
        /// <param name="job"></param>
        public void AddJob(Job job)
        {
            // Any listed job with the same recid is replaced, in Jobs and in the grid.
            Job currJob = null;
            foreach (Job j in Jobs)
            {
                if (j.recid == job.recid)
                {
                    currJob = j;
                    break;
                }
            }

            if (currJob != null)
            {
                Jobs.Remove(currJob);
                jobGrid.removeJob(currJob);
            }

            // The element is looked up as "element@area". When it is unknown, the job is dropped
            // and the message goes straight to the label, bypassing the clear timer of
            // setStatusLabel.
            Element e = m_conf.Felms[job.elementname + "@" + job.areaname];
            if (e == null)
            {
                this.statusTextLabel.Text = job.elementname + "@" + job.areaname + " " + Maintenance.Properties.Resources.NotFoundInIGSSConf + " " + job.jobTitle;
                return;
            }

            // Area name, oan and element description come from the configuration. A positive alarm
            // number takes its title and colours from the first matching AlarmTexts entry.
            job.areaname = this.m_conf.Felms[e.aix].name;
            job.oan = e.oan;
            job.elementdesc = e.description;

            if (job.alarmNo > 0)
            {
                foreach (ALARMINFO al in AlarmTexts)
                {
                    if (al.alno == job.alarmNo)
                    {
                        job.alarmTitle = al.text;
                        job.alarmActiveColor = al.color;
                        job.alarmAcknowColor = al.colorAck;
                        break;
                    }
                } // end foreach
            }

            Jobs.Add(job);
            jobGrid.AddJob(job);
        }

        private void buttonRefreshJobList_Click(object sender, EventArgs e)
        {
            refreshJobList(true);
            this.buttonRefreshJobList.Enabled = false;
            onEndDatabaseChanges();
        }

        public Element getElementFromName(string eName, string areaName)
        {
            // Linear scan returning the first element in Felms.Values whose name equals eName, or
            // null.
            Element e = null;
            foreach (Element el in m_conf.Felms.Values)
            {
                if (el.name == eName)
                {
                    e = el;
                    break;
                }
            }

            return e;
        }

        public void setStatusLabel(object labelText, EventArgs e)
        {
            // The signature matches EventHandler so the method can BeginInvoke itself from another
            // thread without waiting. On the UI thread the clear timer is restarted, so each
            // message stays for the timer's full 30 s. labelText must be a string or null.
            if (this.InvokeRequired)
            {
                // this is called from another thread..
                this.BeginInvoke(new EventHandler(setStatusLabel), new object[] { labelText, e });
            }
            else
            {
                timerClearStatusBar.Stop();
                timerClearStatusBar.Enabled = false;

                this.statusTextLabel.Text = (string)labelText;
                timerClearStatusBar.Enabled = true;
                timerClearStatusBar.Start();
            }
        }

        private void timerClearStatusBar_Tick(object sender, EventArgs e)
        {
            this.statusTextLabel.Text = "";
        }

        /// <summary>
        /// Update job list  (if forced update=true an enumeration= of all items will be done)
        /// </summary>
        /// <param name="ForceUpdate"></param>
        private void update(bool ForceUpdate)
        {
            // Selection (by recid), layout and scroll position are saved first and restored
            // afterwards, so a refresh does not move the user. The grid is cleared and
            // re-enumerated only in run mode and only when forced or when PollIfTimeToUpdate says
            // so, but the filter is reapplied in every case.
            List<int> sel = this.jobGrid.getSelectedRecs();
            updatingJobList = true;
            jobGrid.SuspendLayout();
            jobGrid.scrollSave();

            if (programMode == ProgramMode.run)
                if (ForceUpdate || Mnt32.PollIfTimeToUpdate())
                {
                    jobGrid.clearJobList();
                    Mnt32.enumMnt(new Mnt32.EnumMntCallback(Mnt32.EnumCallbackHandler));
                }

            reApplySelectedFilter();
            jobGrid.setSelectedRecs(sel);
            jobGrid.ResumeLayout(true);
            jobGrid.scrollRestore();
            updatingJobList = false;

            // UpdateRibbonTools runs after the flag is cleared, so it sees the finished grid.
            UpdateRibbonTools();

            // Update last measured info in status bar
            updateStatusTimes();
        }

        private void reApplySelectedFilter()
        {
            Filter theFilter = null;
            if (FilterTreeParent.Active == filterTree.getSelectedFilter(ref theFilter))
                jobGrid.applyGridFilter(theFilter, JobGrid.GridJobs.Active);
            else
                jobGrid.applyGridFilter(theFilter, JobGrid.GridJobs.All);
        }

        public bool isActiveFilterSelected()
        {
            // True when the tree's selection lies under the Active branch, whether or not a filter
            // is selected there.
            Filter theFilter = null;
            if (FilterTreeParent.Active == filterTree.getSelectedFilter(ref theFilter))
                return true;
            else
                return false;
        }

        /// <summary>
        /// Update statusbar latest meausured date/time
        /// </summary>
        public void updateStatusTimes()
        {
            // Shows the latest measured time among all jobs in local time; with no jobs the label
            // is cleared.
            if (Jobs.Count > 0)
            {
                DateTime latest = Jobs[0].measured;
                foreach (Job j in Jobs)
                {
                    if (latest < j.measured)
                        latest = j.measured;
                }

                this.statusLabelTimes.Text = "<b>" + latest.ToLocalTime().ToLongTimeString() + "</b>: " + Maintenance.Properties.Resources.Measured;
                this.statusLabelTimes.TextAlignment = StringAlignment.Far;
            }
            else
                this.statusLabelTimes.Text = "";
        }

        private void buttonHelp_Click(object sender, EventArgs e)
        {
            IgssHelp.ShowMainHelp(this, MainForm.helpfile);
        }

        private void MainForm_Activated(object sender, EventArgs e)
        {
            if (this.WindowState != FormWindowState.Minimized)
            {
                // Any interval other than 30 s or 15 s, such as the 120 s used while minimized,
                // becomes 30 s; a pending 15 s refresh after a recent change is kept.
                if (timerRefreshJobs.Interval != 30000 && timerRefreshJobs.Interval != 15000)
                    timerRefreshJobs.Interval = 30000;
            }
        }

        private void MainForm_Deactivate(object sender, EventArgs e)
        {
            // While minimized the refresh slows to 120 s.
            if (this.WindowState == FormWindowState.Minimized)
            {
                if (timerRefreshJobs.Interval != 120000)
                    timerRefreshJobs.Interval = 120000;
            }
        }

        /// <summary>
        /// Show job that was selected in Supervise
        /// </summary>
        /// <param name="eix"></param>
        public void ShowJob(int eix)
        {
            // Every job on the given eix is selected. Titles are joined with ", " and the trailing
            // separator cut, so "Oil, Belt, " becomes "Oil, Belt". If a filter is active and hides
            // some of those jobs, the tree switches to the view-all filter. With no match, an
            // empty list goes to setSelectedRecs and nothing is announced.
            List<int> recIds = new List<int>();
            string theJobs = "";
            foreach (Job j in Jobs)
            {
                if (j.eix == eix)
                {
                    recIds.Add(j.recid);
                    theJobs = theJobs + j.jobTitle + ", ";
                }
            }

            // format message
            if (theJobs.Length > 0)
            {
                theJobs = theJobs.Substring(0, theJobs.Length - 2);
                setStatusLabel(theJobs + " " + Maintenance.Properties.Resources.SelectedFromSupervise, null);
                this.Focus();
                this.BringToFront();
            }

            jobGrid.setSelectedRecs(recIds);
            Filter filter = null;
            filterTree.getSelectedFilter(ref filter);
            if (filter != null) //Only if a Filter is running 
                if (jobGrid.countSelectedRecsVisible() != recIds.Count)
                    filterTree.setViewAllFilter();
            jobGrid.Invalidate();
        }

        /// <summary>
        /// Stop refreshing and unload drivers
        /// </summary>
        public void StopAndUnload()
        {
            // Disable all buttons
            buttonNewJob.Enabled = false;
            // Input is disabled and the grid and Jobs emptied. The element API is freed and access
            // control closed in the reverse order of their set-up in initIGSS, and the initialised
            // state is reported as RS_NONE.
            jobGrid.Enabled = false;
            filterTree.Enabled = false;
            this.buttonNewJobMenu.Enabled = false;

            // clean-up
            jobGrid.clearJobList();
            Jobs.Clear();
            Mnt32.freeAccCtrlFelmsManaged();
            AccCtrl.closeAccCtrl();
            
            // signal that we are not in charge anymore
            comCB.SetAppStatusInitialised(IGSSAPPID.IGSSAPPID_MAINTENANCE, (DRVID)0, this.Handle, APPSTATE.RS_NONE);
        }

        /// <summary>
        /// Start refreshing and loading drivers
        /// </summary>
        public bool StartAndLoad()
        {
            // Refreshes the helper references, loads the configuration, then runs initIGSS. On
            // either failure the form closes and false is returned. digitalStateList gets the new
            // configuration right after loading, and the first refresh is scheduled 1.6 s after a
            // successful start.
            m_sc = Program.sc;
            m_com = Program.cb;
            m_dbg = Program.log;

            // load ig conf
            m_conf = new Config(m_com);
            try
            {
                m_conf.loadEx(false);
            }
            catch (Exception e)
            {
                m_dbg.logException(2, e, "");
                MessageBox.Show(string.Format("{0}\n{1}", Maintenance.Properties.Resources.IDS_ERR_FAILEDCONF1, Maintenance.Properties.Resources.IDS_ERR_FAILEDCONF3),
                    this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                Close();
                return false;
            }
            MainForm.digitalStateList.m_confRef = this.m_conf;

            if (!this.initIGSS())
            {
                this.Close();
                return false;
            }

            // Enable buttons
            buttonNewJob.Enabled = true;
            jobGrid.Enabled = true;
            filterTree.Enabled = true;
            this.buttonNewJobMenu.Enabled = true;

            // start timer
            timerRefreshJobs.Stop();
            timerRefreshJobs.Interval = 1600;
            timerRefreshJobs.Start();

            // signal that we are initialised
            comCB.SetAppStatusInitialised(IGSSAPPID.IGSSAPPID_MAINTENANCE, (DRVID)0, this.Handle, APPSTATE.RS_LOADED);

            return true;
        } // end StartAndLoad()

        /// <summary>
        /// Resize status bar time / body width to correct position
        /// </summary>
        private void statusBar_SizeChanged(object sender, EventArgs e)
        {
            // Keeps the times label right-aligned 20 in from the bar's right edge: a bar 800 wide
            // and a label 200 wide give x = 580. A bar narrower than the label plus 20 leaves the
            // label where it is.
            int statusPos = this.statusBar.Width - this.statusLabelTimes.Width - 20;
            if (statusPos > 0)
                this.statusLabelTimes.Location = new Point(statusPos, 0);
        }

        /// <summary>
        /// After a language change the ribbon tab is made visible again and the times text rebuilt,
        /// since it holds a translated word.
        /// </summary>
        private void cultureManager_UICultureChanged(CultureInfo newCulture)
        {
            // make sure ribbon tab is actually visible (default not visible)
            RibbonUtils.recalcVisibleTab(this.ribbonControl1);

            // Update last measured info in status bar
            updateStatusTimes();
        }

        private void ribbonControl1_SelectedRibbonTabChanged(object sender, EventArgs e)
        {
            // make sure ribbon tab is actually visible (default not visible)
            RibbonUtils.recalcVisibleTab(this.ribbonControl1);
        }

        private void jobGrid_OnJobDoubleClick(object sender, EventArgs e)
        {
            reg.REGDEST REGDEST = reg.REGDEST.REG_GLOBAL;

            // Read from the global profile on every double-click, so a change applies without a
            // restart.
            bool dblIsEdit = reg.myGetPrivateProfileInt(REG_DBLISEDIT_SEC, REG_DBLISEDIT_ITEM, REG_DBLISEDIT_DEFVAL, REGDEST) == 1;

            if (dblIsEdit)
            {
                // edit selected
                buttonEditJob_Click(null, null);
            }
            else
            {
                // Acknowledge
                buttonAcknowledge_Click(null, null);
            }
        }

        private void ribbonTabJob_Click(object sender, EventArgs e)
        {

        }

        private void ribbonTabConfiguration_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Reads the whole file with the system's default code page and returns that text in
        /// contents. If it contains "Ã", the file is taken to be UTF-8, since UTF-8 stores the
        /// letters À to ÿ (ä, é, ø and so on) as two bytes whose first byte reads as "Ã" in a
        /// Western single-byte code page. Otherwise the default code page is kept.
        /// </summary>
        public System.Text.Encoding DetectEncoding(string fileName, out string contents)
        {
            using (StreamReader sr = new StreamReader(fileName, System.Text.Encoding.Default))
            {
                contents = sr.ReadToEnd();
                if (contents.Contains("Ã"))
                    return System.Text.Encoding.UTF8;
                else
                    return System.Text.Encoding.Default;
            }
        }
    }
}
