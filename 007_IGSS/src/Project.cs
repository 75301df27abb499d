/*
 * Runs one attached project session: it connects to shared memory, loads access-control data,
 * starts and closes companion applications, and reports runtime state to the host form.
 * attachProject must come first, because it fills com, syscon and dbg from shared memory, creates
 * the Starter, and starts a background thread that polls the logged-in user every 100 ms and
 * raises UserChangedEvent. detachProject undoes these steps in reverse order, and DisposeNow calls
 * it when a Starter exists. Most other members read registry settings through reg, read state bits
 * from com, or use the elmFilePath stored at attach. Application launches go through
 * userCanStartApp, then doStartApp, then makeAppVisibleOrStartNew or startNewApp, which build
 * their command lines from the static parameter helpers.
 */
namespace IGSS
{
    using IGSS.Properties;
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Threading;
    using System.Windows.Forms;

    /// <summary>
    /// The owner form passed to the constructor is the parent for every dialog and message box. Its
    /// Handle is also published as this application's window in the shared status table, so nearly
    /// every member needs a non-null owner.
    /// </summary>
    public class Project : DisposableBase
    {
        /// <summary>
        /// Station number that loadRegistrySettings looks up from stationName. It stays 0 until
        /// then, and the two station-description getters pass it to sharedMem.
        /// </summary>
        private int stationNo;
        public comCB com;
        public SysCon syscon;
        public dbglog dbg;
        public Starter starter;
        public string stationName;
        /// <summary>
        /// A value of -1 means the type is not yet known. attachProject resets it to -1, and only
        /// loadRegistrySettings sets the real type, which isSingleUserBackup compares.
        /// </summary>
        public STATION_TYPES stationType = (STATION_TYPES) (-1);
        /// <summary>
        /// attachProject starts this thread after the attached handlers have run. detachProject
        /// aborts it and sets it to null before it stops the Starter.
        /// </summary>
        private Thread userMonitorThread;
        /// <summary>
        /// Holds the path from the last successful attach and is null after detachProject. The path
        /// helpers, v20PathParam and every ConfigDBLoader call read this field.
        /// </summary>
        private string elmFilePath;
        private Form ownerForm;
        /// <summary>
        /// Filled only by loadRegistrySettings, so isLoginEnabled returns false until settings have
        /// been loaded at least once.
        /// </summary>
        private bool loginEnabledCache;
        /// <summary>
        /// attachProject reads this from the access-control database just before it closes that
        /// database, so getStationList can answer without reopening it. It stays null before the
        /// first attach and is not cleared by detach.
        /// </summary>
        private AccCtrl.StationDataList stationListCache;
        /// <summary>
        /// Backing delegates for the five events. Each raise site checks for null first, so an
        /// event with no subscribers is skipped.
        /// </summary>
        private EventHandler<EventArgs> projectAttaching;
        private EventHandler<EventArgs> projectAttached;
        private EventHandler<EventArgs> projectDetaching;
        private EventHandler<EventArgs> projectDetached;
        private EventHandler<UserChangeEventArgs> userChanged;
        /// <summary>
        /// The Synchronized accessors lock on the instance, so handlers can be added or removed
        /// from any thread. attachProject raises this event before it resets any state or touches
        /// shared memory.
        /// </summary>
        public event EventHandler<EventArgs> ProjectAttachingEvent
        {
            [MethodImpl(MethodImplOptions.Synchronized)] add
            {
                this.projectAttaching += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)] remove
            {
                this.projectAttaching -= value;
            }
        }

        public event EventHandler<EventArgs> ProjectAttachedEvent
        {
            [MethodImpl(MethodImplOptions.Synchronized)] add
            {
                this.projectAttached += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)] remove
            {
                this.projectAttached -= value;
            }
        }

        public event EventHandler<EventArgs> ProjectDetachingEvent
        {
            [MethodImpl(MethodImplOptions.Synchronized)] add
            {
                this.projectDetaching += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)] remove
            {
                this.projectDetaching -= value;
            }
        }

        public event EventHandler<EventArgs> ProjectDetachedEvent
        {
            [MethodImpl(MethodImplOptions.Synchronized)] add
            {
                this.projectDetached += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)] remove
            {
                this.projectDetached -= value;
            }
        }

        /// <summary>
        /// Raised from userMonitorThreadHandler on the background thread, not the UI thread, so
        /// handlers that touch controls must marshal the call themselves.
        /// </summary>
        public event EventHandler<UserChangeEventArgs> UserChangedEvent
        {
            [MethodImpl(MethodImplOptions.Synchronized)] add
            {
                this.userChanged += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)] remove
            {
                this.userChanged -= value;
            }
        }

        /// <summary>
        /// Private, so that no instance can exist without an owner form: attachProject reads
        /// ownerForm.Handle, and the dialogs use the form as their parent.
        /// </summary>
        private Project()
        {
        }

        public Project(Form ownerForm)
        {
            this.ownerForm = ownerForm;
        }

        public bool anyUserLoggedIn()
        {
            return AccCtrl.anyUserLoggedIn();
        }

        /// <summary>
        /// Returns true when the DC CalcOn setting is missing, because the default passed to the
        /// reader is true.
        /// </summary>
        public bool areCalculationsEnabled()
        {
            return reg.myGetPrivateProfileBoolean("DC", "CalcOn", true, reg.REGDEST.DEFAULT);
        }

        public bool areReportsAvailableToUser()
        {
            // Reports stay available unless DisableReports holds a nonzero value; when the key is
            // absent the default 0 makes them available.
            return reg.myGetPrivateProfileInt("DEFAULT.TXT", "DisableReports", 0, reg.REGDEST.DEFAULT) == 0;
        }

        /// <summary>
        /// Returns false only in one case: runtime mode, the subtype is configured to be stored,
        /// doQuery is true, comments are required, and the user cancels the comment dialog. Every
        /// other path returns true. That includes design mode and subtypes that are not stored,
        /// where nothing is written. With doQuery false and comments required, the entry is still
        /// stored, with an empty comment.
        /// </summary>
        public bool askForAuditTrailAndStore(string userName, AuditTrailDefns.AUDITTRAILSUBTYPE_SYSTEM subType, bool doQuery, string autoNote)
        {
            if (Master.isRuntimeMode())
            {
                AuditTrailDefns.AUDITTRAILTYPE system = AuditTrailDefns.AUDITTRAILTYPE.SYSTEM;
                if (AuditTrailDefns.ShouldStoreAuditTrail(system, (int) subType))
                {
                    string comment = "";
                    // The && chain short-circuits, so the comment dialog opens only when the
                    // caller allows querying and the subtype requires comments. A successful
                    // dialog fills comment through the out parameter.
                    if (doQuery && (AuditTrailDefns.AreAuditTrailCommentsRequired(system, (int) subType) && !AuditTrailDefns.AskForAuditTrailCommentsCtr(this.ownerForm, system, (int) subType, true, out comment)))
                    {
                        return false;
                    }
                    AuditTrailDefns.AddAuditTrailSystemEx(subType, userName, autoNote, comment);
                }
            }
            return true;
        }

        /// <summary>
        /// The order matters. Shared memory must be attached before the start flag is written and
        /// before the Starter is built, and access control must be initialised before the station
        /// list can be read. Each failure calls detachProject and returns false, and in that case
        /// projectAttached is never raised.
        /// </summary>
        public bool attachProject(string elmFilePath, STARTMODE startMode)
        {
            if (this.projectAttaching != null)
            {
                this.projectAttaching(this, new EventArgs());
            }
            // Clears any station type left from an earlier project, so isSingleUserBackup answers
            // false until loadRegistrySettings runs for this one.
            this.stationType = (STATION_TYPES) (-1);
            if (elmFilePath == null)
            {
                // A null path falls back to the project that the registry names as current, for
                // example the Config Directory and Config File entries written by
                // makeProjectCurrent.
                elmFilePath = getDefaultProjectFilePath();
            }
            this.elmFilePath = elmFilePath;
            // On success this fills com, syscon and dbg through out parameters. detachProject acts
            // only when com is non-null, so how much the cleanup does after a failure depends on
            // what this call has left in com.
            if (!sharedMem.attachSharedMemory(FACILITY.IGSSGLOBAL, 0x3eb4, false, out this.com, out this.syscon, out this.dbg))
            {
                this.detachProject();
                return false;
            }
            // Only the INI_ISTART bit of the shared initialised flags changes: it is cleared for
            // NOSTART and set for every other start mode, and the other bits keep their values.
            if (startMode == STARTMODE.NOSTART)
            {
                Master.currentProject.com.initialised &= ~INITIALISED.INI_ISTART;
            }
            else
            {
                Master.currentProject.com.initialised |= INITIALISED.INI_ISTART;
            }
            // Access control is opened on this project's file. If that fails, the shared memory
            // attached just above is released through detachProject.
            if (!AccCtrl.initAccCtrlFromManaged(elmFilePath))
            {
                this.detachProject();
                return false;
            }
            // Publishes this application as loaded, then initialised with the owner form's handle,
            // then active. detachProject later writes these three states back as STOPPED, in the
            // same order.
            comCB.SetAppStatusLoaded(IGSSAPPID.MASTER, DRVID.DEFAULT, APPSTATE.RUNNING);
            comCB.SetAppStatusInitialised(IGSSAPPID.MASTER, DRVID.DEFAULT, this.ownerForm.Handle, APPSTATE.RUNNING);
            comCB.SetAppStatusActive(IGSSAPPID.MASTER, DRVID.DEFAULT, APPSTATE.RUNNING);
            // The station list is read here because closeAccCtrl on the next line closes the
            // access-control database.
            this.stationListCache = AccCtrl.getStationListFromMDB();
            AccCtrl.closeAccCtrl();
            // The Starter receives the freshly attached com, syscon and dbg, so it must be created
            // after shared memory and replaced on every attach.
            this.starter = new Starter(this.com, this.syscon, this.dbg);
            if (this.projectAttached != null)
            {
                this.projectAttached(this, new EventArgs());
            }
            // The user monitor starts last, so its first UserChanged event cannot reach
            // subscribers before they have seen projectAttached.
            this.userMonitorThread = new Thread(new ThreadStart(this.userMonitorThreadHandler));
            this.userMonitorThread.Start();
            return true;
        }

        /// <summary>
        /// Does nothing when com is null, as before any attach. Otherwise it raises detaching,
        /// stops the monitor thread and the Starter, marks this application as STOPPED, releases
        /// access control and then shared memory, clears the path, and raises detached.
        /// </summary>
        public void detachProject()
        {
            if (this.com != null)
            {
                if (this.projectDetaching != null)
                {
                    this.projectDetaching(this, new EventArgs());
                }
                if (this.userMonitorThread != null)
                {
                    this.userMonitorThread.Abort();
                    this.userMonitorThread = null;
                }
                // The Starter is stopped and disposed only if it is still running. A Starter that
                // is already stopped is left assigned.
                if ((this.starter != null) && !this.starter.isStopped())
                {
                    this.starter.stopIGSS(true);
                    this.starter.Dispose();
                    this.starter = null;
                }
                comCB.SetAppStatusLoaded(IGSSAPPID.MASTER, DRVID.DEFAULT, APPSTATE.STOPPED);
                comCB.SetAppStatusInitialised(IGSSAPPID.MASTER, DRVID.DEFAULT, IntPtr.Zero, APPSTATE.STOPPED);
                comCB.SetAppStatusActive(IGSSAPPID.MASTER, DRVID.DEFAULT, APPSTATE.STOPPED);
                AccCtrl.detachAccCtrl();
                // Access control is detached before shared memory is released. The path is then
                // cleared, so getElmFilePath returns null once the detached handlers run.
                sharedMem.detachSharedMemory(ref this.com, ref this.syscon);
                this.elmFilePath = null;
                if (this.projectDetached != null)
                {
                    this.projectDetached(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// Opens the log folder through the shell. Any exception shows an error naming the folder
        /// and makes the method return false.
        /// </summary>
        public bool browseLogFolder()
        {
            bool opened = false;
            string igSSLogPath = sharedMem.getIGSSLogPath();
            try
            {
                Process.Start(igSSLogPath);
                opened = true;
            }
            catch
            {
                MessageBoxUtils.showError(this.ownerForm, Resources.IDS_MASTER_TITLE, Resources.IDS_ERROR_UNABLE_TO_BROWSE_FOLDER, new object[] { igSSLogPath });
            }
            return opened;
        }

        public bool browseReportFolder()
        {
            bool opened = false;
            // The empty default means an unset report directory reaches Process.Start as an empty
            // name, which throws, so the user sees the same error as for a folder that is missing.
            string reportFolder = reg.myGetPrivateProfileString("DEFAULT.TXT", "Report directory", "", reg.REGDEST.DEFAULT);
            try
            {
                Process.Start(reportFolder);
                opened = true;
            }
            catch
            {
                MessageBoxUtils.showError(this.ownerForm, Resources.IDS_MASTER_TITLE, Resources.IDS_ERROR_UNABLE_TO_BROWSE_FOLDER, new object[] { reportFolder });
            }
            return opened;
        }

        /// <summary>
        /// Returns true when no window is found or the window has closed, and false only when the
        /// modal loop reports that it should stop. The handle comes from the shared status table
        /// first, then from a lookup by window class. A null windowClass skips the class lookup.
        /// </summary>
        public bool closeAppIfRunning(IGSSAPPID appID, string windowClass, bool extendedClose)
        {
            IntPtr hWnd = this.com.appStatus[(int) appID].hWnd;
            if (!FormUtils.isValidWindowHandle(hWnd) && (windowClass != null))
            {
                hWnd = FormUtils.getExistingWindowSafeHandle(IntPtr.Zero, windowClass);
            }
            if (!FormUtils.isValidWindowHandle(hWnd))
            {
                return true;
            }
            using (ProgressHelper helper = new ProgressHelper(Master.progressManager))
            {
                string applicationLongName = sharedMem.getApplicationLongName(appID);
                string progressText = string.Format(Resources.IDS_STATUS_CLOSING_APPLICATION, applicationLongName);
                (this.ownerForm as MainForm).setProgressText(progressText);
                FormUtils.makeExistingWindowVisibleAndTopmost(hWnd);
                if (extendedClose)
                {
                    // extendedClose selects which message is posted. The message goes through
                    // PostMessage, so this method does not wait here; the loop below waits.
                    Win32.PostMessage(hWnd, 0x557, IntPtr.Zero, IntPtr.Zero);
                }
                else
                {
                    Win32.PostMessage(hWnd, 0x10, IntPtr.Zero, IntPtr.Zero);
                }
                using (ModalMessageLoop loop = new ModalMessageLoop(true))
                {
                    // The handle is re-read from the status table on every pass, so the loop ends
                    // once the application clears its status slot or its window is destroyed.
                    while (FormUtils.isValidWindowHandle(hWnd))
                    {
                        if (!loop.processMessages(true, false))
                        {
                            return false;
                        }
                        hWnd = this.com.appStatus[(int) appID].hWnd;
                    }
                    // After the web editor closes, this waits up to 100 polls of 100 ms, about 10
                    // seconds, for the web server to stop. The wait also ends early if the modal
                    // loop reports that it should stop, and a server that is still running after
                    // the wait is killed.
                    if ((appID == IGSSAPPID.WEBDEF) && this.starter.isAppRunning(IGSSAPPID.WEBSERVER))
                    {
                        for (int i = 0; i < 100; i++)
                        {
                            if (!this.starter.isAppRunning(IGSSAPPID.WEBSERVER) || !loop.processMessages(false, false))
                            {
                                break;
                            }
                            Thread.Sleep(100);
                        }
                        if (this.starter.isAppRunning(IGSSAPPID.WEBSERVER))
                        {
                            this.starter.killOneApp(IGSSAPPID.WEBSERVER);
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Closes the three design applications in a fixed order and stops at the first one that
        /// the user interrupts. The ODBC server has no window class, so it is found only through
        /// the status table.
        /// </summary>
        public bool closeDesignAppsIfRunning()
        {
            if (!this.closeAppIfRunning(IGSSAPPID.WEBDEF, "IX32_V9_DEFWClass", true))
            {
                return false;
            }
            if (!this.closeAppIfRunning(IGSSAPPID.WEBSYM_EDIT, "IX32_V9_7TIgssSymEditMainClass", false))
            {
                return false;
            }
            if (!this.closeAppIfRunning(IGSSAPPID.ODBC_SERVER, null, false))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Every runtime launch needs the core. In design mode only the six listed applications
        /// need it, and read-only mode and any other launch mode need it for none.
        /// </summary>
        public bool doesAppRequireCore(IGSSAPPID appID, Starter.LAUNCHMODE launchMode)
        {
            if (launchMode == Starter.LAUNCHMODE.RUNTIME)
            {
                return true;
            }
            if (launchMode == Starter.LAUNCHMODE.DESIGN)
            {
                switch (appID)
                {
                    case IGSSAPPID.DASHBOARD:
                    case IGSSAPPID.AUDITTRAIL:
                    case IGSSAPPID.JOB_SCHEDULE:
                    case IGSSAPPID.MAINTENANCE:
                    case IGSSAPPID.NOTIFIER:
                    case IGSSAPPID.WINPAGERX:
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Permission is checked without prompting. Runtime launches also need a started Starter,
        /// and return silently if it has not started. Most applications are brought forward if they
        /// already run and are started otherwise; SysConfig, Def, SymEdit and UserAdm are always
        /// started as new processes.
        /// </summary>
        public void doStartApp(IGSSAPPID appID, Starter.LAUNCHMODE launchMode)
        {
            IGSSUSER userID;
            if (this.userCanStartApp(appID, launchMode, false, out userID))
            {
                if (launchMode == Starter.LAUNCHMODE.RUNTIME)
                {
                    if (!this.starter.isStarted())
                    {
                        return;
                    }
                    switch (appID)
                    {
                        case IGSSAPPID.MIMIC:
                            // For example, the mimic runtime receives "-r -master", and the
                            // applications in the runtime branch other than the mimic, alarm and
                            // mimic-viewer cases add "-runtime".
                            this.makeAppVisibleOrStartNew(appID, "IX32_V9_RUNWClass", "Def.exe", addParams(new string[] { "-r", masterParam() }));
                            break;

                        case IGSSAPPID.ALARM:
                            this.makeAppVisibleOrStartNew(appID, "IX32_V9_7TAlarmMainClass", "Alm.exe", addParams(new string[] { masterParam() }));
                            break;

                        case IGSSAPPID.DASHBOARD:
                            this.makeAppVisibleOrStartNew(appID, null, "Dashboard.exe", addParams(new string[] { masterParam(), runtimeParam() }));
                            break;

                        case IGSSAPPID.AUDITTRAIL:
                            this.makeAppVisibleOrStartNew(appID, null, "Audittrail.exe", addParams(new string[] { masterParam(), runtimeParam() }));
                            break;

                        case IGSSAPPID.JOB_SCHEDULE:
                            this.makeAppVisibleOrStartNew(appID, "IX32_V9_7TIJobSchedule32MainClass", "Jobsch.exe", addParams(new string[] { masterParam(), runtimeParam() }));
                            break;

                        case IGSSAPPID.MAINTENANCE:
                            this.makeAppVisibleOrStartNew(appID, "IX32_V9_7TMntMainWC", "Maintenance.exe", addParams(new string[] { masterParam(), runtimeParam() }));
                            break;

                        case IGSSAPPID.MIMIC_VIEWER:
                            this.makeAppVisibleOrStartNew(appID, "IX32_V9_MreClass_7T", "MRE.exe", addParams(new string[] { masterParam() }));
                            break;

                        case IGSSAPPID.NOTIFIER:
                            this.makeAppVisibleOrStartNew(appID, null, "Notifier.exe", addParams(new string[] { masterParam(), runtimeParam() }));
                            break;

                        case IGSSAPPID.WINPAGERX:
                            this.makeAppVisibleOrStartNew(appID, "IX32_V9_7TWinpagerMainClass", "WinPager.exe", addParams(new string[] { masterParam(), runtimeParam() }));
                            break;
                    }
                }
                if (launchMode == Starter.LAUNCHMODE.DESIGN)
                {
                    switch (appID)
                    {
                        case IGSSAPPID.SYSCON:
                            // SysConfig and UserAdm are started with waitForComplete set, so this
                            // call blocks in ProcessUtils until the program exits. The centre
                            // parameter places their window over the owner form.
                            this.startNewApp(appID, "SysConfig.exe", addParams(new string[] { masterParam(), centerParam(this.ownerForm) }), true);
                            return;

                        case IGSSAPPID.WEBDEF:
                            this.startNewApp(appID, "Def.exe", addParams(new string[] { masterParam() }), false);
                            return;

                        case IGSSAPPID.WEBSYM_EDIT:
                            // The project's V20 path is passed first and in quotes, so a path
                            // containing spaces stays a single argument.
                            this.startNewApp(appID, "SymEdit.exe", addParams(new string[] { this.v20PathParam(), masterParam() }), false);
                            return;

                        case IGSSAPPID.USER_ADMIN:
                            this.startNewApp(appID, "UserAdm.exe", addParams(new string[] { masterParam(), centerParam(this.ownerForm) }), true);
                            return;

                        case IGSSAPPID.ODBC_SERVER:
                            // The ODBC server is first reused or started. The following
                            // makeAppVisible sends the parameters again and brings the window
                            // forward if the server's window can already be found.
                            this.makeAppVisibleOrStartNew(appID, null, "odbcixv9se.exe", addParams(new string[] { masterParam() }));
                            this.makeAppVisible(appID, null, addParams(new string[] { masterParam() }));
                            return;

                        case IGSSAPPID.DASHBOARD:
                            this.makeAppVisibleOrStartNew(appID, null, "Dashboard.exe", addParams(new string[] { masterParam(), designParam() }));
                            return;

                        case IGSSAPPID.AUDITTRAIL:
                            this.makeAppVisibleOrStartNew(appID, null, "Audittrail.exe", addParams(new string[] { masterParam(), designParam() }));
                            return;

                        case IGSSAPPID.JOB_SCHEDULE:
                            this.makeAppVisibleOrStartNew(appID, "IX32_V9_7TIJobSchedule32MainClass", "Jobsch.exe", addParams(new string[] { masterParam(), designParam() }));
                            return;

                        case IGSSAPPID.MAINTENANCE:
                            this.makeAppVisibleOrStartNew(appID, null, "Maintenance.exe", addParams(new string[] { masterParam(), designParam() }));
                            return;

                        case IGSSAPPID.NOTIFIER:
                            this.makeAppVisibleOrStartNew(appID, null, "Notifier.exe", addParams(new string[] { masterParam(), designParam() }));
                            return;

                        case IGSSAPPID.WINPAGERX:
                            this.makeAppVisibleOrStartNew(appID, "IX32_V9_7TWinpagerMainClass", "WinPager.exe", addParams(new string[] { masterParam(), designParam() }));
                            return;
                    }
                }
                // In read-only mode only SysConfig can be launched; it gets "-readonly" and blocks
                // until it exits.
                if ((launchMode == Starter.LAUNCHMODE.READONLY) && (appID == IGSSAPPID.SYSCON))
                {
                    this.startNewApp(appID, "SysConfig.exe", addParams(new string[] { masterParam(), centerParam(this.ownerForm), readonlyParam() }), true);
                }
            }
        }

        /// <summary>
        /// Builds the GSSConnect folder under the log path. With includeElmFile it adds the fixed
        /// file name, which isDefaultConnectProject compares against.
        /// </summary>
        public static string getDefaultConnectProjectPath(bool includeElmFile)
        {
            string path = Path.Combine(sharedMem.getIGSSLogPath(), "GSSConnect");
            if (includeElmFile)
            {
                path = Path.Combine(path, "Connect to New IGSS Server.elm");
            }
            return path;
        }

        public static string getDefaultConnectReportPath()
        {
            return Path.Combine(getDefaultConnectProjectPath(false), "Connect to New IGSS Server.R");
        }

        /// <summary>
        /// Same layout as getDefaultConnectProjectPath, but rooted at the work folder that optCB
        /// reports instead of the log path.
        /// </summary>
        public static string getDefaultConnectSourcePath(bool includeElmFile)
        {
            string path = Path.Combine(optCB.getIGSSWORK(), "GSSConnect");
            if (includeElmFile)
            {
                path = Path.Combine(path, "Connect to New IGSS Server.elm");
            }
            return path;
        }

        public static string getDefaultDemoPath(bool includeElmFile)
        {
            return sharedMem.getDefaultDemoPath(includeElmFile);
        }

        public static string getDefaultFree50Path(bool includeElmFile)
        {
            return sharedMem.getDefaultFree50Path(includeElmFile);
        }

        /// <summary>
        /// Example: Config Directory "C:\P\Plant" and Config File "plant" give
        /// "C:\P\Plant\plant.elm". ChangeExtension appends "elm" when the name has no extension and
        /// replaces any extension it has.
        /// </summary>
        public static string getDefaultProjectFilePath()
        {
            string configDirectory = reg.myGetPrivateProfileString("DEFAULT.TXT", "Config Directory", "", reg.REGDEST.DEFAULT);
            string configFile = reg.myGetPrivateProfileString("DEFAULT.TXT", "Config File", "", reg.REGDEST.DEFAULT);
            string path = Path.Combine(configDirectory, configFile);
            return Path.ChangeExtension(path, "elm");
        }

        /// <summary>
        /// Returns the list cached at the last attach; this call does not refresh it.
        /// </summary>
        public AccCtrl.StationDataList getStationList()
        {
            return this.stationListCache;
        }

        public IGSSUSER getUserLoggedInID()
        {
            return AccCtrl.getCurrentUserID();
        }

        /// <summary>
        /// Polls every 100 ms until the thread is aborted. lastUser starts at the default value, so
        /// the first poll that sees a logged-in user raises the event with oldUser set to that
        /// default. The event is raised before lastUser is updated.
        /// </summary>
        private void userMonitorThreadHandler()
        {
            IGSSUSER lastUser = default(IGSSUSER);
            while (true)
            {
                IGSSUSER currentUser = this.getUserLoggedInID();
                if (lastUser != currentUser)
                {
                    if (this.userChanged != null)
                    {
                        UserChangeEventArgs args = new UserChangeEventArgs();
                        args.oldUser = lastUser;
                        args.newUser = currentUser;
                        this.userChanged(this, args);
                    }
                    lastUser = currentUser;
                }
                Thread.Sleep(100);
            }
        }

        /// <summary>
        /// Autostart applies when the syscon autostart value is positive, unless left Shift, left
        /// Ctrl and left Windows are all held down at the moment of the check.
        /// </summary>
        public bool shouldAutoStart()
        {
            if (this.syscon.autostart > 0)
            {
                Keys[] overrideKeys = new Keys[] { Keys.LShiftKey, Keys.LControlKey, Keys.LWin };
                if (KeyboardUtils.areAllKeysPressed(overrideKeys))
                {
                    return false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Joins the arguments with single spaces and adds no quotes; an empty array gives "".
        /// Example: ("-r", "-master") gives "-r -master".
        /// </summary>
        public static string addParams(params string[] args)
        {
            string joined = "";
            for (int i = 0; i < args.Length; i++)
            {
                if (i > 0)
                {
                    joined = joined + " ";
                }
                joined = joined + args[i];
            }
            return joined;
        }

        /// <summary>
        /// Uses integer division. Example: Left 100, Width 401, Top 50 and Height 300 give
        /// "-center:300;200".
        /// </summary>
        public static string centerParam(Form ownerForm)
        {
            return string.Format("-center:{0};{1}", ownerForm.Left + (ownerForm.Width / 2), ownerForm.Top + (ownerForm.Height / 2));
        }

        /// <summary>
        /// Runs only while the project database loads. It copies the driver settings into the
        /// registry, then reloads the cached settings from it, which requires a Starter, as after a
        /// successful attach.
        /// </summary>
        public void copyProjectDatabaseToRegistry()
        {
            using (ConfigDBLoader loader = new ConfigDBLoader(this.elmFilePath))
            {
                if (loader.isLoaded)
                {
                    AccCtrl.copyDriverSettingsToRegistry();
                    this.loadRegistrySettings();
                }
            }
        }

        /// <summary>
        /// Stores the folder and the file name without its extension. getDefaultProjectFilePath
        /// adds "elm" back, so a later attach with a null path reopens this project.
        /// </summary>
        public void makeProjectCurrent(string thisStation)
        {
            string directoryName = Path.GetDirectoryName(this.elmFilePath);
            string fileName = Path.GetFileNameWithoutExtension(this.elmFilePath);
            reg.myWritePrivateProfileString("DEFAULT.TXT", "Config Directory", directoryName, reg.REGDEST.DEFAULT);
            reg.myWritePrivateProfileString("DEFAULT.TXT", "Config File", fileName, reg.REGDEST.DEFAULT);
            reg.myWritePrivateProfileString("ENVIRONMENT", "IGSSSTATION", thisStation, reg.REGDEST.DEFAULT);
        }

        /// <summary>
        /// Detaches only when a Starter exists, then drops the form reference so the project no
        /// longer holds the form.
        /// </summary>
        protected override void DisposeNow()
        {
            if (this.starter != null)
            {
                this.detachProject();
            }
            this.ownerForm = null;
        }

        public void forcedLogout(string auditComment)
        {
            ConfigDBLoader.forcedLogout(this.getElmFilePath(), auditComment);
        }

        public static string getIGSSProgramPath()
        {
            return reg.myGetPrivateProfileString("ENVIRONMENT", "IGSSWORK", "", reg.REGDEST.DEFAULT);
        }

        public string getElmFilePath()
        {
            return this.elmFilePath;
        }

        /// <summary>
        /// Returns false when the target window is not found. Otherwise it posts the message with
        /// wParam 0, pumps messages until the INITED state bit clears, whatever the loop returns,
        /// then posts it again with wParam 1. The result is whether that second post succeeded.
        /// </summary>
        public bool performOnlineUpdate()
        {
            bool posted = false;
            IntPtr hWnd = Win32.FindWindow("IX32_V9_DCmainWinClass", null);
            if (hWnd != IntPtr.Zero)
            {
                Win32.PostMessage(hWnd, 0x54a, (IntPtr) 0L, IntPtr.Zero);
                using (ModalMessageLoop loop = new ModalMessageLoop(true))
                {
                    while ((this.com.state & STATEFLAG.INITED) == STATEFLAG.INITED)
                    {
                        loop.processMessages(true, true);
                    }
                }
                posted = Win32.PostMessage(hWnd, 0x54a, (IntPtr) 1L, IntPtr.Zero);
            }
            return posted;
        }

        public bool promptForcedLogon(Form centerIn, string auditComment)
        {
            return ConfigDBLoader.promptForcedLogon(this.getElmFilePath(), centerIn, auditComment);
        }

        public bool promptUserAccess(Form centerIn, AccCtrl.ACCRIGHT right, bool allowTempLogin)
        {
            return ConfigDBLoader.promptUserAccess(this.getElmFilePath(), centerIn, right, allowTempLogin);
        }

        /// <summary>
        /// The out value is set before the call so it has a defined value whatever the loader does
        /// with it.
        /// </summary>
        public bool promptUserAccess(Form centerIn, AccCtrl.ACCRIGHT right, bool allowTempLogin, out IGSSUSER userID)
        {
            userID = default(IGSSUSER);
            return ConfigDBLoader.promptUserAccess(this.getElmFilePath(), centerIn, right, allowTempLogin, out userID);
        }

        public bool promptUserAccess(Form centerIn, AccCtrl.ACCRIGHT right, bool allowTempLogin, out string userName)
        {
            userName = "";
            return ConfigDBLoader.promptUserAccess(this.getElmFilePath(), centerIn, right, allowTempLogin, out userName);
        }

        /// <summary>
        /// Example: online gives "chelm * -o", which splits into the command "chelm" and the
        /// parameters "* -o". With includePath, a command that has no folder is placed in the work
        /// folder.
        /// </summary>
        public void getChelmCommandLine(bool online, bool includePath, out string chelmCommand, out string chelmParams)
        {
            string commandLine = online ? "chelm * -o" : "chelm *";
            chelmCommand = StringUtils.SubStringToSpace(commandLine, 0);
            chelmParams = commandLine.Substring(chelmCommand.Length + 1).Trim();
            if (includePath && StringUtils.IsEmpty(Path.GetDirectoryName(chelmCommand)))
            {
                chelmCommand = Path.Combine(optCB.getIGSSWORK(), chelmCommand);
            }
        }

        /// <summary>
        /// The centre parameter "-c:x;y" is added only for a visible form that is not minimised.
        /// After chelm exits, the method returns false if the project still needs chelm. For an
        /// online run it also needs the online update to post successfully.
        /// </summary>
        public bool runChelmForProject(Form centerIn, bool online, bool waitForCompletion)
        {
            string chelmCommand;
            string chelmParams;
            this.getChelmCommandLine(online, true, out chelmCommand, out chelmParams);
            if ((centerIn != null) && centerIn.Visible && (centerIn.WindowState != FormWindowState.Minimized))
            {
                chelmParams = chelmParams + " " + string.Format("-c:{0};{1}", centerIn.Location.X + (centerIn.Size.Width / 2), centerIn.Location.Y + (centerIn.Size.Height / 2));
            }
            if (!ProcessUtils.startProcessAndWait(null, chelmCommand, chelmParams, getIGSSProgramPath(), ProcessWindowStyle.Normal, false, -1, true, false))
            {
                return false;
            }
            if (this.isChelmRequired())
            {
                return false;
            }
            if (online && !this.performOnlineUpdate())
            {
                return false;
            }
            return true;
        }

        public string getProjectsRootFolder()
        {
            string projectsRootFolder = getProjectsRootFolder(this.elmFilePath);
            return projectsRootFolder;
        }

        /// <summary>
        /// Returns the parent of the folder that holds the project file. Example:
        /// "C:\P\Plant\plant.elm" gives "C:\P".
        /// </summary>
        public static string getProjectsRootFolder(string elmFilePath)
        {
            string directoryName = Path.GetDirectoryName(elmFilePath);
            string fullPath = Path.GetFullPath(Path.Combine(directoryName, ".."));
            return fullPath;
        }

        public string getReportPath()
        {
            return this.syscon.rpt_cat;
        }

        /// <summary>
        /// Upper-cases only the first character, for example "plant" becomes "Plant". Null or empty
        /// names are returned unchanged.
        /// </summary>
        public string getShortProjectName()
        {
            string name = Path.GetFileNameWithoutExtension(this.elmFilePath);
            if (StringUtils.NotEmpty(name))
            {
                name = Convert.ToString(char.ToUpper(name[0])) + name.Substring(1);
            }
            return name;
        }

        public string getStationDescriptionSingleLine()
        {
            return sharedMem.getStationDescriptionSingleLine(this.stationNo);
        }

        public string[] getStationDescription()
        {
            return sharedMem.getStationDescription(this.stationNo);
        }

        public string getStationName()
        {
            return sharedMem.getStationName();
        }

        /// <summary>
        /// Returns "?" when the project database cannot be loaded. Otherwise the lookup runs while
        /// the loader is open, inside the using block.
        /// </summary>
        public string getUserNameFromUserID(IGSSUSER userID)
        {
            string userName = "?";
            using (ConfigDBLoader loader = new ConfigDBLoader(this.getElmFilePath()))
            {
                if (loader.isLoaded)
                {
                    userName = AccCtrl.getUserByID(userID);
                }
            }
            return userName;
        }

        /// <summary>
        /// Each application has its own disable key, and a value of 0 means available. The WinPager
        /// default is 1, so it is off unless the key is set to 0. Notifier, WinPager and the web
        /// editor also need their option module, and the audit trail needs auditing enabled. The
        /// ODBC server is always available, and unlisted applications are not.
        /// </summary>
        public bool isAppAvailableToUser(IGSSAPPID appID, Starter.LAUNCHMODE launchMode)
        {
            bool flag = false;
            switch (appID)
            {
                case IGSSAPPID.MIMIC:
                    flag = reg.myGetPrivateProfileInt("IGSS", "Disable_Supervise", 0, reg.REGDEST.DEFAULT) == 0;
                    break;

                case IGSSAPPID.ALARM:
                    flag = reg.myGetPrivateProfileInt("IGSS", "Disable_Alarm", 0, reg.REGDEST.DEFAULT) == 0;
                    break;

                case IGSSAPPID.DASHBOARD:
                    flag = reg.myGetPrivateProfileInt("IGSS", "Disable_Dashboard", 0, reg.REGDEST.DEFAULT) == 0;
                    break;

                case IGSSAPPID.AUDITTRAIL:
                    flag = AuditTrailDefns.ShouldUseAuditTrail() && (reg.myGetPrivateProfileInt("IGSS", "Disable_AuditTrail", 0, reg.REGDEST.DEFAULT) == 0);
                    break;

                case IGSSAPPID.JOB_SCHEDULE:
                    flag = reg.myGetPrivateProfileInt("IGSS", "Disable_JobSch", 0, reg.REGDEST.DEFAULT) == 0;
                    break;

                case IGSSAPPID.MAINTENANCE:
                    flag = reg.myGetPrivateProfileInt("DEFAULT.TXT", "DisableMNT", 0, reg.REGDEST.DEFAULT) == 0;
                    break;

                case IGSSAPPID.MIMIC_VIEWER:
                    flag = reg.myGetPrivateProfileInt("IGSS", "Disable_MRE", 0, reg.REGDEST.DEFAULT) == 0;
                    break;

                case IGSSAPPID.NOTIFIER:
                    flag = reg.myGetPrivateProfileInt("IGSS", "Disable_Notifier", 0, reg.REGDEST.DEFAULT) == 0;
                    if (flag)
                    {
                        flag = optCB.isOptProg(O_MOD.MNOTIFIER);
                    }
                    break;

                case IGSSAPPID.WINPAGERX:
                    flag = reg.myGetPrivateProfileInt("IGSS", "Disable_WinPager", 1, reg.REGDEST.DEFAULT) == 0;
                    if (flag)
                    {
                        flag = optCB.isOptProg(O_MOD.MNOTIFIER);
                    }
                    break;

                case IGSSAPPID.WEBDEF:
                    flag = reg.myGetPrivateProfileInt("DEFAULT.TXT", "DisableDEF", 0, reg.REGDEST.DEFAULT) == 0;
                    if (flag)
                    {
                        flag = optCB.isOptProg(O_MOD.MWEBDEF);
                    }
                    break;

                case IGSSAPPID.WEBSYM_EDIT:
                    flag = reg.myGetPrivateProfileInt("IGSS", "Disable_SymEdit", 0, reg.REGDEST.DEFAULT) == 0;
                    break;

                case IGSSAPPID.SYSCON:
                    flag = reg.myGetPrivateProfileInt("IGSS", "Disable_SysConfig", 0, reg.REGDEST.DEFAULT) == 0;
                    break;

                case IGSSAPPID.USER_ADMIN:
                    flag = reg.myGetPrivateProfileInt("IGSS", "Disable_UserAdmin", 0, reg.REGDEST.DEFAULT) == 0;
                    break;

                case IGSSAPPID.ODBC_SERVER:
                    flag = true;
                    break;

                case IGSSAPPID.BROADCAST:
                    flag = reg.myGetPrivateProfileInt("IGSS", "Disable_Broadcast", 0, reg.REGDEST.DEFAULT) == 0;
                    break;
            }
            return flag;
        }

        public bool isChelmRequired()
        {
            return IGSSeut.isConfigChelmRequired(this.getElmFilePath());
        }


        /// <summary>
        /// The state getters test single bits of the shared state word, so their values change when
        /// other processes update shared memory.
        /// </summary>
        public bool isConfigurationLoaded()
        {
            return ((this.com.state & STATEFLAG.INITED) == STATEFLAG.INITED);
        }

        public bool isDataCollectionActive()
        {
            return ((this.com.state & STATEFLAG.DATACOLLECTION) == STATEFLAG.DATACOLLECTION);
        }

        public bool isDataCollectionSimulated()
        {
            return reg.myGetPrivateProfileBoolean("DC", "RunSimulated", false, reg.REGDEST.DEFAULT);
        }

        public bool isDataLoggingActive()
        {
            return ((this.com.state & STATEFLAG.LOGGING) == STATEFLAG.LOGGING);
        }

        public bool isDefaultConnectProject()
        {
            return isDefaultConnectProject(this.elmFilePath);
        }

        public static bool isDefaultConnectProject(string elmFilePath)
        {
            return StringUtils.IsEqualTo(elmFilePath, getDefaultConnectProjectPath(true), true);
        }

        public bool isExtendedLoggingActive()
        {
            return ((this.com.state & STATEFLAG.EXTLOGGING) == STATEFLAG.EXTLOGGING);
        }

        public bool isLoginEnabled()
        {
            return this.loginEnabledCache;
        }

        public bool isOperator()
        {
            return sharedMem.bIsOperator();
        }

        public bool isPermanentLoginAllowed()
        {
            return AccCtrl.isPermanentLoginAllowed();
        }

        /// <summary>
        /// Any exception while reading the path or checking the folder is reported as no folder.
        /// </summary>
        public bool isReportFolderAvailable()
        {
            try
            {
                string reportPath = this.getReportPath();
                return Directory.Exists(reportPath);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// True only for the two operator station types, and only when the option data reports
        /// standby. The type is read by loadRegistrySettings.
        /// </summary>
        public bool isSingleUserBackup()
        {
            return ((this.stationType == STATION_TYPES.OpStandAlone) || (this.stationType == STATION_TYPES.Operator)) && optCB.isStandby();
        }

        /// <summary>
        /// The order matters: the station number is looked up from the name that the line before it
        /// produces. The Starter must exist, because it reloads its settings last.
        /// </summary>
        public void loadRegistrySettings()
        {
            AccCtrl.loadRegistrySettings();
            sharedMem.bIsOperatorEx(true);
            sharedMem.bIsSimEx(true);
            this.stationType = sharedMem.getStationTypeName(out this.stationName);
            this.stationNo = sharedMem.lookupStationNoFromStationName(this.stationName);
            sharedMem.read_defaults();
            this.loginEnabledCache = AccCtrl.isLoginEnabled();
            this.starter.loadRegistrySettings();
        }

        /// <summary>
        /// The new parameters are sent to the running instance before its window is raised. A
        /// missing window or any exception returns false, and the caller then starts a new process.
        /// </summary>
        public bool makeAppVisible(IGSSAPPID appID, string windowClass, string paramStr)
        {
            try
            {
                IntPtr hWnd = this.com.appStatus[(int) appID].hWnd;
                if (!FormUtils.isValidWindowHandle(hWnd) && (windowClass != null))
                {
                    hWnd = FormUtils.getExistingWindowSafeHandle(IntPtr.Zero, windowClass);
                }
                if (FormUtils.isValidWindowHandle(hWnd))
                {
                    this.com.sendCommandLineToPreviousInstance(appID, paramStr);
                    return FormUtils.makeExistingWindowVisibleAndTopmost(hWnd);
                }
                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Tries to reuse a running instance, and starts a new process only when none is found. A
        /// new process is started without waiting for it to exit.
        /// </summary>
        public bool makeAppVisibleOrStartNew(IGSSAPPID appID, string windowClass, string commandLine, string paramStr)
        {
            if (this.makeAppVisible(appID, windowClass, paramStr))
            {
                return true;
            }
            if (this.startNewApp(appID, commandLine, paramStr, false))
            {
                return true;
            }
            return false;
        }

        public static string masterParam()
        {
            return "-master";
        }

        public static string runtimeParam()
        {
            return "-runtime";
        }

        public static string designParam()
        {
            return "-design";
        }

        public static string wizardParam()
        {
            return "-wizard";
        }

        public static string readonlyParam()
        {
            return "-readonly";
        }

        public void showLogoPopupIfRequired()
        {
            if ((sharedMem.isServiceLock() || sharedMem.isDemo()) || sharedMem.isStandby())
            {
                AccCtrl.startLogo_ctr(this.ownerForm.Handle);
            }
        }

        /// <summary>
        /// A command line without a folder is placed in the work folder, for example "Alm.exe"
        /// becomes that folder plus "\Alm.exe". The process runs with the registry program path as
        /// its working folder. An exception is logged, shown to the user, and returned as false.
        /// </summary>
        public bool startNewApp(IGSSAPPID appID, string commandLine, string paramStr, bool waitForComplete)
        {
            bool started = false;
            if (StringUtils.IsEmpty(Path.GetDirectoryName(commandLine)))
            {
                commandLine = Path.Combine(optCB.getIGSSWORK(), commandLine);
            }
            try
            {
                if (waitForComplete)
                {
                    started = ProcessUtils.startProcessAndWait(this.ownerForm, commandLine, paramStr, getIGSSProgramPath(), ProcessWindowStyle.Normal, false, -1, true, false);
                }
                else
                {
                    Process process = ProcessUtils.startProcess(commandLine, paramStr, getIGSSProgramPath(), ProcessWindowStyle.Normal, false);
                    started = process != null;
                }
            }
            catch (Exception exception)
            {
                this.dbg.logException(dbglog.LOG_FLAGS.INFO, exception, "Unable to start application", new object[0]);
                MessageBoxUtils.showError(this.ownerForm, Resources.IDS_MASTER_TITLE, Resources.IDS_ERROR_UNABLE_TO_START_APPLICATION, new object[] { commandLine });
                started = false;
            }
            return started;
        }

        /// <summary>
        /// Swaps the project file's extension for V20 and wraps the result in double quotes.
        /// </summary>
        public string v20PathParam()
        {
            return "\"" + Path.ChangeExtension(this.elmFilePath, "V20") + "\"";
        }

        /// <summary>
        /// Runtime launches need a started Starter and are limited to the listed applications. In
        /// design mode only SysConfig, the web editor and SymEdit need the CONFIGDEF right, and
        /// user administration needs CONFIGUSERS, and only when doPrompt is set. In read-only mode
        /// only SysConfig can be launched.
        /// </summary>
        public bool userCanStartApp(IGSSAPPID appID, Starter.LAUNCHMODE launchMode, bool doPrompt, out IGSSUSER userID)
        {
            bool allowed = false;
            userID = default(IGSSUSER);
            if (launchMode == Starter.LAUNCHMODE.RUNTIME)
            {
                if (!this.starter.isStarted())
                {
                    return false;
                }
                switch (appID)
                {
                    case IGSSAPPID.MIMIC:
                    case IGSSAPPID.ALARM:
                    case IGSSAPPID.DASHBOARD:
                    case IGSSAPPID.AUDITTRAIL:
                    case IGSSAPPID.JOB_SCHEDULE:
                    case IGSSAPPID.MAINTENANCE:
                    case IGSSAPPID.MIMIC_VIEWER:
                    case IGSSAPPID.NOTIFIER:
                    case IGSSAPPID.WINPAGERX:
                    // BROADCAST is allowed here, but doStartApp has no runtime case for it, so
                    // requesting it through doStartApp starts nothing.
                    case IGSSAPPID.BROADCAST:
                        allowed = true;
                        break;
                }
            }
            if (launchMode == Starter.LAUNCHMODE.DESIGN)
            {
                switch (appID)
                {
                    case IGSSAPPID.SYSCON:
                        if (!doPrompt)
                        {
                            allowed = true;
                        }
                        else
                        {
                            allowed = this.promptUserAccess(this.ownerForm, AccCtrl.ACCRIGHT.CONFIGDEF, true, out userID);
                        }
                        break;

                    case IGSSAPPID.WEBDEF:
                        if (!doPrompt)
                        {
                            allowed = true;
                        }
                        else
                        {
                            allowed = this.promptUserAccess(this.ownerForm, AccCtrl.ACCRIGHT.CONFIGDEF, true, out userID);
                        }
                        break;

                    case IGSSAPPID.WEBSYM_EDIT:
                        if (!doPrompt)
                        {
                            allowed = true;
                        }
                        else
                        {
                            allowed = this.promptUserAccess(this.ownerForm, AccCtrl.ACCRIGHT.CONFIGDEF, true, out userID);
                        }
                        break;

                    case IGSSAPPID.USER_ADMIN:
                        if (!doPrompt)
                        {
                            allowed = true;
                        }
                        else
                        {
                            allowed = this.promptUserAccess(this.ownerForm, AccCtrl.ACCRIGHT.CONFIGUSERS, true, out userID);
                        }
                        break;

                    case IGSSAPPID.ODBC_SERVER:
                        allowed = true;
                        break;

                    case IGSSAPPID.DASHBOARD:
                    case IGSSAPPID.AUDITTRAIL:
                    case IGSSAPPID.JOB_SCHEDULE:
                    case IGSSAPPID.MAINTENANCE:
                    case IGSSAPPID.NOTIFIER:
                        allowed = true;
                        break;

                    case IGSSAPPID.WINPAGERX:
                        allowed = true;
                        break;
                }
            }
            // In read-only mode, applications other than SysConfig return allowed, which is still
            // false, because only the runtime and design branches set it.
            if (launchMode == Starter.LAUNCHMODE.READONLY)
            {
                if (appID != IGSSAPPID.SYSCON)
                {
                    return allowed;
                }
                if (!doPrompt)
                {
                    return true;
                }
                return this.promptUserAccess(this.ownerForm, AccCtrl.ACCRIGHT.CONFIGDEF, true, out userID);
            }
            return allowed;
        }

        /// <summary>
        /// Carries the user from the previous poll and the user now logged in. Both come from
        /// getUserLoggedInID on the monitor thread.
        /// </summary>
        public class UserChangeEventArgs : EventArgs
        {
            public IGSSUSER oldUser { get; set; }

            public IGSSUSER newUser { get; set; }
        }

        public delegate void invokeProjectAttached(object sender, EventArgs e);

        public delegate void invokeProjectAttaching(object sender, EventArgs e);

        public delegate void invokeProjectDetached(object sender, EventArgs e);

        public delegate void invokeProjectDetaching(object sender, EventArgs e);

        public delegate void invokeUserChanged(object sender, UserChangeEventArgs e);
    }
}
