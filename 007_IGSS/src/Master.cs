/*
 * Keeps the master program's application-wide state in static fields: the loaded project, the
 * current design/runtime mode, the license manager, the MRU list, the event and warning stacks and
 * the progress manager. The static constructor builds all of these once, together with a hidden
 * notification window. Project lifecycle runs through loadDefaultProject, switchToProject,
 * reloadProject and unloadProject. Between them they check and convert the project file, attach
 * it, resolve a station, update the MRU list and registry, set masterMode, and raise the
 * loading/loaded, unloading/unloaded and reloading/reloaded events in a fixed order. Startup and
 * mode preferences persist as enum names under the "IGSS" section through reg. Window messages
 * from the data collector reach notificationWndProc and go to the starter, the main form or
 * SystemCommandFromDC, but only while a project is loaded.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using IGSS.Properties;

namespace IGSS
{
    // the heart and soul of master - this
    public static class Master
    {
        /// <summary>
        /// Only guessDefaultMasterMode reads this; when it is null, or holds neither a design nor a
        /// runtime parameter, the registry startup mode decides the mode instead.
        /// </summary>
        public static Arguments appArguments = null;
        /// <summary>
        /// Starts as NO_PROJECT and becomes RUNTIME or DESIGN only after a project has been
        /// attached and a station resolved; anyProjectLoaded needs both this and a non-null
        /// currentProject.
        /// </summary>
        public static MASTERMODE masterMode = MASTERMODE.NO_PROJECT;
        /// <summary>
        /// Null when nothing is held; switchToProject replaces it with a fresh object, while
        /// unloadProject(false) keeps the detached object so loadDefaultProject can reuse it during
        /// a reload.
        /// </summary>
        public static Project currentProject = null;
        public static LicenseManager licenseManager = null;
        public static MRUList MRUProjects = null;
        public static EventStack eventStack = null;
        public static MasterWarningStack warningStack = null;
        public static ProgressManager progressManager = null;

        /// <summary>
        /// All six project events are raised through fireEventHandler with a null sender and an
        /// empty EventArgs, so handlers learn only which event fired and must read the state from
        /// Master itself.
        /// </summary>
        public static event EventHandler<EventArgs> ProjectLoadingEvent;
        public static event EventHandler<EventArgs> ProjectLoadedEvent;
        public static event EventHandler<EventArgs> ProjectUnloadingEvent;
        public static event EventHandler<EventArgs> ProjectUnloadedEvent;
        public static event EventHandler<EventArgs> ProjectReloadingEvent;
        public static event EventHandler<EventArgs> ProjectReloadedEvent;

        /// <summary>
        /// Raised from notificationWndProc for system command wParam 0, 1 or 2, and only after the
        /// starter state check for that command passes.
        /// </summary>
        public static event EventHandler<SystemCommandEventArgs> SystemCommandFromDC;

        /// <summary>
        /// Runs once, before the first use of any member, so the stacks, license manager and
        /// notification window all exist as soon as Master is touched.
        /// </summary>
        static Master()
        {
            licenseManager = new LicenseManager();
            MRUProjects = new MRUList("IGSS", 8, reg.REGDEST.LOCALMACHINE);
            eventStack = new EventStack();
            warningStack = new MasterWarningStack();
            progressManager = new ProgressManager();

            // The delegate is kept in a static field so it stays reachable while native code may
            // call it; a delegate referenced only from unmanaged code can be garbage collected.
            notificationsCallback = new Win32.WndProc(notificationWndProc);
            // Creates a window of class "IX32_V9_IgssMasterClass" whose messages are dispatched to
            // notificationWndProc for the life of the process.
            notificationsWindow = new CustomClassWindow("IX32_V9_IgssMasterClass", notificationsCallback);
        }

        /// <summary>
        /// Returns true only when no window of the starter class exists and no shared memory
        /// exists. Each failing check shows its own error before returning false, and the window
        /// check runs first.
        /// </summary>
        public static bool performPreFlightChecks()
        {
            // this would indicate that starter was started from command prompt
            IntPtr starterNotifications = Win32.FindWindow("IX32_V9_IgssStarterClass", null);
            if(starterNotifications != IntPtr.Zero)
            {
                MessageBoxUtils.showError(
                    Resources.IDS_MASTER_TITLE,
                    Resources.IDS_ERROR_OLD_STARTER_RUNNING);
                return false;
            }

            // if this test fails it tells user to close any open starters
            if(sharedMem.doesSharedMemoryExist())
            {
                MessageBoxUtils.showError(
                    Resources.IDS_MASTER_TITLE,
                    Resources.IDS_ERROR_APPS_ALREADY_RUNNING);
                return false;
            }
            
            return true;
        }

        /// <summary>
        /// The event's delegate value arrives as a parameter, so the null test and the call use the
        /// same snapshot even if a handler unsubscribes in between.
        /// </summary>
        static void fireEventHandler(EventHandler<EventArgs> theEvent)
        {
            if(theEvent != null)
            {
                theEvent(null, new EventArgs());
            }
        }

        /// <summary>
        /// Returns true when the file exists, can be read, and has a major version v1 of at least
        /// 9, either already or after conversion. Example: a file with v1 = 8, the user answers
        /// Yes, CnvTo9.exe succeeds and the re-read gives v1 = 9, so the result is true. If the
        /// user answers No, the result is false and no error is shown.
        /// </summary>
        public static bool checkAndConvertProjectIfRequired(Form ownerForm, string elmFilePath)
        {
            if(!File.Exists(elmFilePath))
            {
                MessageBoxUtils.showError(
                   ownerForm,
                   Resources.IDS_MASTER_TITLE,
                   Resources.IDS_ERROR_PROJECT_FILE_DOES_NOT_EXIST,
                   elmFilePath);
                return false;
            }

            ELM_VERSION elmVersion = new ELM_VERSION();
            // bOK only matters inside the conversion branch, where it carries the converter result
            // and then the re-read result.
            bool bOK = true;
            // A failed version read and a negative element count are both treated as an unreadable
            // project.
            if(!IGSSeut.getElmVersion(elmFilePath, ref elmVersion) || IGSSeut.getElmCount(elmFilePath) < 0)
            {
                MessageBoxUtils.showError(
                   ownerForm,
                   Resources.IDS_MASTER_TITLE,
                   Resources.IDS_ERROR_UNABLE_TO_OPEN_PROJECT,
                   elmFilePath);
                return false;
            }

            // check for outdated elm file version - convert if told to do so
            if(elmVersion.v1 < 9)
            {
                if(MessageBoxUtils.showQuery(
                        ownerForm,
                        MessageBoxButtons.YesNo,
                        Resources.IDS_MASTER_TITLE,
                        Resources.IDS_QUERY_CONVERT_PROJECT,
                        elmFilePath, elmVersion.v1, elmVersion.v2, elmVersion.v3, elmVersion.v4) != DialogResult.Yes)
                {
                    return false;
                }

                // The converter path is built from the directory that optCB.getIGSSWORK returns,
                // and that path is also what the error message names if the start fails.
                string CnvExe = Path.Combine(optCB.getIGSSWORK(), "CnvTo9.exe");
                try
                {
                    // Wrapping the progress in using ends it even when starting the converter
                    // throws and control jumps to the catch.
                    using(new ProgressHelper(progressManager))
                    {
                        (ownerForm as MainForm).setProgressText(Resources.IDS_STATUS_CONVERTING_PROJECT);
                        // The project path is quoted so a path with spaces reaches the converter
                        // as a single argument, followed by the master and centering parameters
                        // from Project.
                        string args = "\"" + elmFilePath + "\" " + Project.masterParam() + " " + Project.centerParam(ownerForm);
                        // startProcessAndWait blocks until the converter ends, and its boolean
                        // result decides whether the version is read again.
                        bOK = ProcessUtils.startProcessAndWait(ownerForm, CnvExe, args, Project.getIGSSProgramPath(), ProcessWindowStyle.Normal, false, -1, true, false);
                    }
                }
                catch(Exception ex)
                {
                    // Exceptions are written to a debug log attached for FACILITY.MASTER, the same
                    // target logEvent falls back to when no project log exists.
                    dbglog dbg = sharedMem.attachDbgLog(FACILITY.MASTER, 16060);
                    dbg.logException(0, ex, "Unable to start application");
                    MessageBoxUtils.showError(
                        ownerForm,
                        Resources.IDS_MASTER_TITLE,
                        Resources.IDS_ERROR_UNABLE_TO_START_APPLICATION,
                        CnvExe);
                    bOK = false;
                }

                // if project converted ok then re-read new version etc
                if(bOK)
                {
                    // The version is read into a fresh struct after conversion; a file that still
                    // reports v1 below 9 returns false so the caller does not attach it.
                    elmVersion = new ELM_VERSION();
                    bOK = IGSSeut.getElmVersion(elmFilePath, ref elmVersion);
                    if(!bOK || elmVersion.v1 < 9)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Resets the mode to NO_PROJECT before trying, so any early exit leaves the mode showing
        /// no project. Returns true only when the mode ended as RUNTIME or DESIGN. If the file
        /// check fails, no events fire and currentProject stays as it was.
        /// </summary>
        public static bool loadDefaultProject(Form ownerForm, STARTMODE startMode, string preselectedStation)
        {
            masterMode = MASTERMODE.NO_PROJECT;
            using(new WaitCursor(true))
            {
                // default project is last project if any
                string elmFile = Project.getDefaultProjectFilePath();

                // are we loading a project?
                if(checkAndConvertProjectIfRequired(ownerForm, elmFile))
                {
                    // load it if ok
                    fireEventHandler(ProjectLoadingEvent);
                    // An existing object is reused here, for example the one unloadProject(false)
                    // kept during reloadProject, rather than building a new Project.
                    if(currentProject == null)
                    {
                        currentProject = new Project(ownerForm);
                    }

                    // what stations exist therein?
                    if(!currentProject.attachProject(null, startMode))
                    {
                        // On attach failure the object is disposed and cleared, so
                        // anyProjectLoaded becomes false; ProjectLoadingEvent has fired but
                        // ProjectLoadedEvent will not.
                        currentProject.Dispose();
                        currentProject = null;
                        return false;
                    }

                    // The list drives station resolution. A caller-supplied name wins over the
                    // shared memory station name, but only if the project contains it.
                    AccCtrl.StationDataList stationList = currentProject.getStationList();

                    // if this is windows login start or Kiosk then we have a pre-selected station
                    string thisStation = preselectedStation != null ? preselectedStation : sharedMem.getStationName();

                    // if we are the only station show it in a query, if there is only one, then use that
                    if(thisStation == null || stationList.findStationByName(thisStation) == null)
                    {
                        // A single station is taken silently. Otherwise the user picks one, and a
                        // cancelled query (null) disposes the project and returns false.
                        if(stationList.Count == 1)
                        {
                            thisStation = stationList[0].Name;
                        }
                        else
                        {
                            thisStation = QueryThisStationForm.showStationQueryForm(ownerForm, stationList, thisStation);
                            if(thisStation == null)
                            {
                                currentProject.Dispose();
                                currentProject = null;
                                return false;
                            }
                        }
                        // makeProjectCurrent runs only when the station had to be resolved here; a
                        // preselected or shared memory station already present in the list is used
                        // without this call.
                        currentProject.makeProjectCurrent(thisStation);
                    }

                    // cache client information in registry if client
                    currentProject.copyProjectDatabaseToRegistry();

                    // our project will load in a specific mode
                    masterMode = guessDefaultMasterMode();

                    // store runtime or design as last known mode
                    writeLastMasterMode(masterMode);

                    // make sure to keep mru list updated
                    MRUProjects.addItem(elmFile, thisStation);
                    // addItem changes the list and writeList persists it. The project path and the
                    // chosen station are stored together so guessDefaultStationForProject can find
                    // the station later.
                    MRUProjects.writeList();

                    fireEventHandler(ProjectLoadedEvent);
                }
            }
            // For example, after a failed file check the mode is still the NO_PROJECT set at the
            // top, so false is returned.
            return (masterMode == MASTERMODE.RUNTIME) || (masterMode == MASTERMODE.DESIGN);
        }

        /// <summary>
        /// This is not the negation of anyProjectLoaded. A kept object with mode NO_PROJECT, as
        /// left by unloadProject(false), makes both methods return false.
        /// </summary>
        public static bool noProjectLoaded()
        {
            return (currentProject == null && masterMode == MASTERMODE.NO_PROJECT);
        }

        /// <summary>
        /// Both conditions are required, so a detached project object kept for a reload does not
        /// count as loaded.
        /// </summary>
        public static bool anyProjectLoaded()
        {
            return (currentProject != null && (masterMode == MASTERMODE.RUNTIME || masterMode == MASTERMODE.DESIGN));
        }

        /// <summary>
        /// Does nothing unless a project is loaded. The steps run in order: stop the starter, fire
        /// Unloading, set the mode to NO_PROJECT, detach, dispose if nullProject is true, then fire
        /// Unloaded. With nullProject false the detached object stays in currentProject.
        /// </summary>
        public static void unloadProject(bool nullProject)
        {
            if(anyProjectLoaded())
            {
                using(new WaitCursor(true))
                {
                    // shut down GSSDC and GSSDDCore/GSSDDDDE if running
                    if(currentProject.starter != null && !currentProject.starter.isStopped())
                    {
                        // The starter is stopped before ProjectUnloadingEvent, so handlers run
                        // against a stopped system.
                        currentProject.starter.stopIGSS(true);
                    }

                    // don't fire project unloaded event until sure project is actually stopped
                    fireEventHandler(ProjectUnloadingEvent);

                    // project might not be loaded
                    masterMode = MASTERMODE.NO_PROJECT;

                    // keep current project object around in case subsequent project load fails
                    currentProject.detachProject();
                    if(nullProject)
                    {
                        currentProject.Dispose();
                        currentProject = null;
                    }
                    fireEventHandler(ProjectUnloadedEvent);
                }
            }
        }

        /// <summary>
        /// Always unloads and disposes any loaded project first, then attaches a new Project,
        /// resolves the station, updates the registry and MRU list, and sets the mode. An explicit
        /// DESIGN or RUNTIME in switchTo wins over guessDefaultMasterMode. Returns whether a
        /// project object is current afterwards.
        /// </summary>
        public static bool switchToProject(Form ownerForm, string elmFilePath, string thisStation, MASTERMODE switchTo, string optionsFile, STARTMODE startMode, string alternativeServerAddress)
        {
            using(new WaitCursor(true))
            {
                // about to switch to new project - close current one if any
                logEvent(SEVERITY.INFORMATIONAL, LOGLEVEL.DBG_1, "Switching project to {0}", elmFilePath);
                // Disposing here means a failed switch leaves no project loaded;
                // createConnectToServerProject relies on a second switch call to return to the
                // previous project.
                unloadProject(true);

                // check that close worked
                if(sharedMem.doesSharedMemoryExist())
                {
                    MessageBoxUtils.showError(
                        ownerForm,
                        Resources.IDS_MASTER_TITLE,
                        Resources.IDS_ERROR_UNABLE_TO_LOAD_PROJECT + Environment.NewLine + Environment.NewLine + Resources.IDS_ERROR_SHMEM_LOCKED);
                    // After unloadProject(true) of a loaded project currentProject is null, so
                    // this normally returns false. It returns true only if an object was kept
                    // while the mode was NO_PROJECT.
                    return currentProject != null;
                }

                // options file might refer to a new license to be installed, e.g. demo upgrade - check it here
                if(optionsFile != null && File.Exists(optionsFile) && !licenseManager.isThisLicenseCurrentlyInstalled(optionsFile, true))
                {
                    DialogResult queryResult = MessageBoxUtils.showQuery(
                        ownerForm, 
                        MessageBoxButtons.YesNo, 
                        Resources.IDS_MASTER_TITLE, 
                        Resources.IDS_QUERY_INSTALL_PROJECT_LICENSE);

                    if(queryResult != DialogResult.Yes)
                    {
                        // Declining clears optionsFile so the install below is skipped; the
                        // project switch still continues with the current license.
                        optionsFile = null;
                    }

                    // if we havent set this option to null then 
                    if(optionsFile != null)
                    {
                        licenseManager.installThisLicense(optionsFile);
                    }
                }

                // A new Project is built on every switch, unlike loadDefaultProject, which reuses
                // an existing object.
                currentProject = new Project(ownerForm);
                if(!currentProject.attachProject(elmFilePath, startMode))
                {
                    // project not switched (might have been cancelled)
                    masterMode = MASTERMODE.NO_PROJECT;
                    currentProject.Dispose();
                    currentProject = null;
                }
                else
                {
                    // what stations exist therein?
                    AccCtrl.StationDataList stationList = currentProject.getStationList();
                                     
                    // if this is windows login start or Kiosk then we have a pre-selected station
                    // still need to check if thisStation is valid
                    if(thisStation == null || stationList.findStationByName(thisStation) == null)
                    {
                        if(stationList.Count == 1) // if only one station simply select it
                        {
                            thisStation = stationList[0].Name;
                        }
                        else
                        {
                            // A null result here means the user cancelled; the check below then
                            // disposes the new project and leaves the mode at NO_PROJECT.
                            thisStation = QueryThisStationForm.showStationQueryForm(ownerForm, stationList, thisStation);
                        }
                    }

                    if(thisStation != null)
                    {
                        currentProject.makeProjectCurrent(thisStation);

                        // cache client information in registry if client
                        currentProject.copyProjectDatabaseToRegistry();

                        // alternative server might have been selected - load it into shared configuration
                        if(startMode == STARTMODE.SERVERSELBUT && alternativeServerAddress != null)
                        {
                            // Written only for the server-select start mode with a non-null
                            // address, to the same ENVIRONMENT/IGSSSERVER key in current-user
                            // scope that createConnectToServerProject writes.
                            reg.myWritePrivateProfileString("ENVIRONMENT", "IGSSSERVER", alternativeServerAddress, reg.REGDEST.CURRENTUSER);
                        }

                        // only update this db if its not the default connect to server
                        if(!Project.isDefaultConnectProject(elmFilePath))
                        {
                            // make sure to keep mru list updated
                            MRUProjects.addItem(elmFilePath, thisStation);
                            // The default connect-to-server project is kept out of the MRU list,
                            // so the temporary project never appears among recent projects.
                            MRUProjects.writeList();
                        }

                        // our project will load in a specific mode
                        if(switchTo == MASTERMODE.DESIGN || switchTo == MASTERMODE.RUNTIME)
                        {
                            // Example: switchTo = DESIGN sets DESIGN directly, while switchTo =
                            // NO_PROJECT or UNDEFINED falls through to the command line and
                            // registry rules in guessDefaultMasterMode.
                            masterMode = switchTo;
                        }
                        else
                        {
                            masterMode = guessDefaultMasterMode();
                        }

                        // store runtime or design (NOT server or client) as last known mode
                        if(masterMode == MASTERMODE.DESIGN || masterMode == MASTERMODE.RUNTIME)
                        {
                            // guessDefaultMasterMode can return the stored last mode unchanged, so
                            // this guard keeps any value other than DESIGN or RUNTIME out of
                            // MasterLastMode.
                            writeLastMasterMode(masterMode);
                        }

                        // notify we have switched to a new project
                        fireEventHandler(ProjectLoadedEvent);
                    }
                    else
                    {
                        // project not switched (might have been cancelled)
                        masterMode = MASTERMODE.NO_PROJECT;
                        currentProject.Dispose();
                        currentProject = null;
                    }
                }
            }
            // True exactly when attach succeeded and a station was resolved; every failure path
            // above has already cleared currentProject.
            return currentProject != null;
        }

        /// <summary>
        /// Does nothing and returns true when no project is loaded. Otherwise it saves the mode and
        /// the starter's state, unloads without disposing, loads the default project again, and
        /// puts the saved mode back. It restarts the starter if it was not STOPPED before.
        /// </summary>
        public static bool reloadProject(Form ownerForm, STARTMODE startMode)
        {
            if(anyProjectLoaded())
            {
                using(new WaitCursor(true))
                {
                    // about to remove current project
                    logEvent(SEVERITY.INFORMATIONAL, LOGLEVEL.DBG_1, "Reloading project {0}", currentProject.getElmFilePath());
                    fireEventHandler(ProjectReloadingEvent);

                    // remember mode project was running in last time (design or runtime)
                    MASTERMODE masterModeSaved = masterMode;

                    // remember starter state to prevent project load to stop starter
                    bool wasInSingleUserBackup = currentProject.starter.inBasicMode();

                    // remember also if starter was running in case it has to be re-started
                    Starter.STARTERSTATE starterState = currentProject.starter.starterState();

                    // close the project
                    unloadProject(false);

                    // check that close worked
                    if(sharedMem.doesSharedMemoryExist())
                    {
                        MessageBoxUtils.showError(
                            ownerForm,
                            Resources.IDS_MASTER_TITLE,
                            Resources.IDS_ERROR_UNABLE_TO_LOAD_PROJECT + Environment.NewLine + Environment.NewLine + Resources.IDS_ERROR_SHMEM_LOCKED);
                        // ProjectReloadedEvent still fires on this failure, so listeners that
                        // reacted to ProjectReloadingEvent see a matching end.
                        fireEventHandler(ProjectReloadedEvent);
                        return false;
                    }

                    // re-load the current project and put back mode
                    if(!loadDefaultProject(ownerForm, startMode, null))
                    {
                        return false;
                    }

                    // The saved mode overrides the one loadDefaultProject guessed, so a project
                    // running in DESIGN comes back in DESIGN whatever the startup setting says.
                    masterMode = masterModeSaved;
                    fireEventHandler(ProjectReloadedEvent);

                    // restart if starter was running before - using runtime if it was running previously
                    if(starterState != Starter.STARTERSTATE.STOPPED)
                    {
                        // The restart uses the reloaded project's starter and passes the saved
                        // basic-mode flag, so a system that was running as single user backup
                        // restarts the same way.
                        currentProject.starter.startIGSS(wasInSingleUserBackup, false, true);
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Rebuilds the connect-to-server project directory from the source directory, then
        /// switches to it while keeping the current masterMode. On failure it tries to switch back
        /// to the previous project file. Only after a successful switch is the server IP address
        /// written to ENVIRONMENT/IGSSSERVER.
        /// </summary>
        public static bool createConnectToServerProject(Form ownerForm, string ipAddress, bool showMessages)
        {
            using(new WaitCursor(true))
            {
                // about to switch to new project - close current one if any
                logEvent(SEVERITY.INFORMATIONAL, LOGLEVEL.DBG_1, "Connecting to IGSS server on IP address {0}", ipAddress);
                // The previous project path is captured before switchToProject disposes
                // currentProject; it is null when no project object exists.
                string elmFile = currentProject != null ? currentProject.getElmFilePath() : null;

                // create directory if one doesnt exist - or cleanse if one does
                string conProject = Project.getDefaultConnectProjectPath(false);
                string conReport = Project.getDefaultConnectReportPath();
                string sourceOn = Project.getDefaultConnectSourcePath(false);
                try
                {
                    if(Directory.Exists(conProject))
                    {
                        // A recursive delete removes files left by an earlier connection before
                        // the fresh copy is made.
                        Directory.Delete(conProject, true);
                    }
                    Directory.CreateDirectory(conProject);

                    if(Directory.Exists(conProject))
                    {
                        Directory.CreateDirectory(conProject);

                        // copy elements to new project directory
                        string[] source = Directory.GetFiles(sourceOn);
                        foreach(string file in source)
                        {
                            string rFile = Path.GetFileName(file);
                            string dFile = Path.Combine(conProject, rFile);
                            // Overwrite is true, so a file that is already present in the target
                            // directory does not stop the copy.
                            File.Copy(file, dFile, true);
                        }

                        Directory.CreateDirectory(conReport);
                    }
                }
                catch(Exception ex)
                {
                    if(showMessages)
                    {
                        MessageBoxUtils.showException(
                            ownerForm,
                            Resources.IDS_MASTER_TITLE,
                            ex,
                            Resources.IDS_ERROR_UNABLE_TO_COPY_PROJECT,
                            sourceOn, conProject);
                    }
                    // Any file system failure returns false before any switch, so the currently
                    // loaded project is left untouched.
                    return false;
                }

                // and finally open the new database as the master
                string conElmFile = Project.getDefaultConnectProjectPath(true);
                if(!switchToProject(ownerForm, conElmFile, null, masterMode, null, STARTMODE.NORMALSTART, null))
                {
                    // this means that switching to project failed - so switch back to old one to restore prev state
                    switchToProject(ownerForm, elmFile, null, masterMode, null, STARTMODE.NORMALSTART, null);
                    return false;
                }

                // also modify shared memory database to use the IP Address
                reg.myWritePrivateProfileString("ENVIRONMENT",
                    "IGSSSERVER",
                    ipAddress, reg.REGDEST.CURRENTUSER);
            }
            return true;
        }

        /// <summary>
        /// Deletes the connect project directory recursively and swallows any error, so callers
        /// never see a failure from cleanup.
        /// </summary>
        public static void removeConnectToServerProject()
        {
            // make sure there is a directory containing only files
            string dir = Project.getDefaultConnectProjectPath(false);
            try
            {
                if(Directory.Exists(dir))
                {
                    Directory.Delete(dir, true);
                }
            }
            catch
            {
                // ignore errors - does not really matter if files are left over
            }
        }

        public static bool isDesignMode()
        {
            return (masterMode == MASTERMODE.DESIGN);
        }

        /// <summary>
        /// Persisting straight away means a MOSTRECENT startup setting picks DESIGN on the next
        /// load.
        /// </summary>
        public static void setDesignMode()
        {
            masterMode = MASTERMODE.DESIGN;
            writeLastMasterMode(masterMode);
        }

        public static bool isRuntimeMode()
        {
            return (masterMode == MASTERMODE.RUNTIME);
        }

        /// <summary>
        /// Like setDesignMode, it writes MasterLastMode immediately so a MOSTRECENT startup setting
        /// restores RUNTIME.
        /// </summary>
        public static void setRuntimeMode()
        {
            masterMode = MASTERMODE.RUNTIME;
            writeLastMasterMode(masterMode);
        }

        public static string guessDefaultStationForProject(string elmFile)
        {
            // if the path and file already exist in the MRU list take station info from there else if
            // there is a current project loaded, then use the same station as for the current project,
            // or if there is no project loaded either return null, which means that we dont know and
            // that the program is loading the app for the first time. In right circumstances the 
            // QueryThisStationForm will complain that there are too many stations and advice the user
            // to select one.
            string stationName = MRUProjects.getTagFromFile(elmFile, true);
            // The shared memory station name is used only while a project is loaded; with nothing
            // loaded and no MRU tag, null tells the station query to ask the user.
            if(stationName == null && anyProjectLoaded())
            {
                stationName = sharedMem.getStationName();
            }
            return stationName;
        }

        public static MASTERSTARTUPMODE readStartupMode()
        {
            // When the key is absent the read returns "", which does not name a member, so the
            // RUNTIME default passed to ToEnumeratedDef applies.
            string mode = reg.myGetPrivateProfileString("IGSS", "MasterStartupMode", "", reg.REGDEST.LOCALMACHINE);
            MASTERSTARTUPMODE startupMode = (MASTERSTARTUPMODE)StringUtils.ToEnumeratedDef(mode, typeof(MASTERSTARTUPMODE), MASTERSTARTUPMODE.RUNTIME);
            return startupMode;
        }

        public static void writeStartupMode(MASTERSTARTUPMODE startupMode)
        {
            // The enum name, not its number, is stored, matching the name-based parse in
            // readStartupMode.
            string name = Enum.GetName(typeof(MASTERSTARTUPMODE), startupMode);
            reg.myWritePrivateProfileString("IGSS", "MasterStartupMode", name, reg.REGDEST.LOCALMACHINE);
        }

        public static MASTERMODE readLastMasterMode()
        {
            string mode = reg.myGetPrivateProfileString("IGSS", "MasterLastMode", "", reg.REGDEST.LOCALMACHINE);
            // Same pattern as readStartupMode: a missing or unknown MasterLastMode value gives
            // RUNTIME.
            MASTERMODE lastMode = (MASTERMODE)StringUtils.ToEnumeratedDef(mode, typeof(MASTERMODE), MASTERMODE.RUNTIME);
            return lastMode;
        }

        public static void writeLastMasterMode(MASTERMODE masterMode)
        {
            string name = Enum.GetName(typeof(MASTERMODE), masterMode);
            reg.myWritePrivateProfileString("IGSS", "MasterLastMode", name, reg.REGDEST.LOCALMACHINE);
        }

        public static MASTERSTARTUPWINDOW readStartupWindow()
        {
            string mode = reg.myGetPrivateProfileString("IGSS", "MasterStartupWindow", "", reg.REGDEST.LOCALMACHINE);
            // Here the fallback for a missing or unknown value is MOSTRECENT rather than RUNTIME.
            MASTERSTARTUPWINDOW startupWindow = (MASTERSTARTUPWINDOW)StringUtils.ToEnumeratedDef(mode, typeof(MASTERSTARTUPWINDOW), MASTERSTARTUPWINDOW.MOSTRECENT);
            return startupWindow;
        }

        public static void writeStartupWindow(MASTERSTARTUPWINDOW startupWindow)
        {
            string name = Enum.GetName(typeof(MASTERSTARTUPWINDOW), startupWindow);
            reg.myWritePrivateProfileString("IGSS", "MasterStartupWindow", name, reg.REGDEST.LOCALMACHINE);
        }

        public static bool readSaveWindowSizeAndPos()
        {
            // Window placement saving defaults to true when the key has never been written.
            bool saveSizePos = reg.myGetPrivateProfileBoolean("IGSS", "SaveWindowPlacement", true, reg.REGDEST.LOCALMACHINE);
            return saveSizePos;
        }

        public static void writeSaveWindowSizeAndPos(bool saveWindowSizeAndPos)
        {
            reg.myWritePrivateProfileBoolean("IGSS", "SaveWindowPlacement", saveWindowSizeAndPos, reg.REGDEST.LOCALMACHINE);
        }

        /// <summary>
        /// Priority order: no project gives NO_PROJECT, then a command-line design parameter, then
        /// a runtime parameter, then the registry startup mode. Example: no flags,
        /// MasterStartupMode = MOSTRECENT and MasterLastMode = DESIGN gives DESIGN. The design flag
        /// is checked first, so it wins when both flags are present.
        /// </summary>
        public static MASTERMODE guessDefaultMasterMode()
        {
            // UNDEFINED is only a starting value; every branch below assigns a result before the
            // return.
            MASTERMODE defaultMasterMode = MASTERMODE.UNDEFINED;

            if(currentProject == null)
            {
                defaultMasterMode = MASTERMODE.NO_PROJECT;
            }
            else
            {
                // check for command line instruction
                if(appArguments != null && appArguments.designParameterFound())
                {
                    defaultMasterMode = MASTERMODE.DESIGN;
                }
                else if(appArguments != null && appArguments.runtimeParameterFound())
                {
                    defaultMasterMode = MASTERMODE.RUNTIME;
                }
                else
                {
                    // then check disk database for settings
                    MASTERSTARTUPMODE startupMode = readStartupMode();
                    switch(startupMode)
                    {
                        case MASTERSTARTUPMODE.RUNTIME:
                            defaultMasterMode = MASTERMODE.RUNTIME;
                            break;
                        case MASTERSTARTUPMODE.DESIGN:
                            defaultMasterMode = MASTERMODE.DESIGN;
                            break;
                        case MASTERSTARTUPMODE.MOSTRECENT:
                            // MOSTRECENT takes whatever readLastMasterMode parses, which itself
                            // falls back to RUNTIME for a missing key.
                            defaultMasterMode = readLastMasterMode();
                            break;
                        default:
                            // Reached only by a value that is none of the three listed members.
                            defaultMasterMode = MASTERMODE.RUNTIME;
                            break;
                    }
                }
            }
            return defaultMasterMode;
        }

        /// <summary>
        /// Prefers the current project's log; without a project or its log, a master-facility log
        /// is attached on each call.
        /// </summary>
        public static void logEvent(SEVERITY severity, LOGLEVEL level, string fmt, params object[] args)
        {
            if(currentProject != null && currentProject.dbg != null)
            {
                currentProject.dbg.logEvent(severity, level, fmt, args);
            }
            else
            {
                dbglog dbg = sharedMem.attachDbgLog(FACILITY.MASTER, 16060);
                dbg.logEvent(severity, level, fmt, args);
            }
        }

        /// <summary>
        /// With a project loaded, optCB answers; otherwise the license manager is asked about the
        /// installed license.
        /// </summary>
        public static bool isDemoLicense()
        {
            bool bIsDemo;
            if(anyProjectLoaded())
            {
                bIsDemo = optCB.isDemo();
            }
            else
            {
                bIsDemo = licenseManager.isDemoLicenseCurrentlyInstalled(false);
            }
            return bIsDemo;
        }

        /// <summary>
        /// Same selection as isDemoLicense, for the free license type.
        /// </summary>
        public static bool isFree50License()
        {
            bool bIsFree50;
            if(anyProjectLoaded())
            {
                bIsFree50 = optCB.isFree50();
            }
            else
            {
                bIsFree50 = licenseManager.isFree50LicenseCurrentlyInstalled(false);
            }
            return bIsFree50;
        }

        /// <summary>
        /// Returns false if the confirmation form is declined or the install fails, and the failure
        /// shows an error. A reload happens only when both reloadOnSuccess and queryConfirmation
        /// are true and the user answers Yes. With queryConfirmation false the license is installed
        /// and true is returned without a reload.
        /// </summary>
        public static bool installLicense(Form ownerForm, string optionsPath, bool queryConfirmation, bool reloadOnSuccess, STARTMODE startMode)
        {
            if(queryConfirmation && !QueryInstallLicenseForm.showInstallLicenseQueryForm(ownerForm, optionsPath))
            {
                return false;
            }

            if(!licenseManager.installThisLicense(optionsPath))
            {
                MessageBoxUtils.showError(
                    ownerForm,
                    Resources.IDS_MASTER_TITLE,
                    Resources.IDS_ERROR_LICENSE_NOT_INSTALLED,
                    optionsPath);
                return false;
            }
            logEvent(SEVERITY.INFORMATIONAL, LOGLEVEL.DBG_1, "New license installed {0}", optionsPath);

            // update UI and ask for restart if needed
            if(reloadOnSuccess)
            {
                if(queryConfirmation)
                {
                    DialogResult restartResult = MessageBoxUtils.showQuery(
                        ownerForm,
                        MessageBoxButtons.YesNo,
                        Resources.IDS_MASTER_TITLE,
                        Resources.IDS_QUERY_LICENSE_INSTAL_RESTART);
                    if(restartResult == DialogResult.Yes)
                    {
                        reloadProject(ownerForm, startMode);
                    }
                    else
                    {
                        // The caller gets false when the license is already installed but the user
                        // declined the reload.
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Returns false when the file dialog is cancelled; otherwise the result of installLicense
        /// for the chosen file.
        /// </summary>
        public static bool queryAndInstallLicense(Form ownerForm, bool queryConfirmation, bool reloadOnSuccess, STARTMODE startMode)
        {
            // ask for options.txt file and install
            OpenFileDialog licFile = new OpenFileDialog();
            licFile.Reset();
            licFile.DefaultExt = "txt";
            licFile.Title = Resources.IDS_QUERY_OPEN_LICENSE_TITLE;
            // OpenFileDialog.Filter throws ArgumentException for a malformed filter string, so a
            // badly formed resource text falls back to the built-in filter.
            try
            {
                licFile.Filter = Resources.IDS_QUERY_OPEN_LICENSE_FILTER;
            }
            catch
            {
                licFile.Filter = "IGSS License files|OPTIONS.TXT|All files|*.*";
            }
            licFile.InitialDirectory = "";

            if(licFile.ShowDialog(ownerForm) != DialogResult.OK)
            {
                return false;
            }

            // and install it
            bool bModifiedLicense = installLicense(ownerForm, licFile.FileName, queryConfirmation, reloadOnSuccess, startMode);
            return bModifiedLicense;
        }

        /// <summary>
        /// Controls are told to re-read their text even when Lang.changeLanguage reports no change;
        /// only the return value reflects that.
        /// </summary>
        public static bool changeLanguage(string changeTo)
        {
            // change language in resource
            bool langChanged = Lang.changeLanguage(changeTo);

            // re-read all text from resource
            AccCtrl.notifyLangChanged(false);

            return langChanged;
        }

        /// <summary>
        /// Recomputes every warning flag from the current project and starter state on each call,
        /// and clears them all when no project is loaded. The four configuration and data warnings
        /// are only raised when worthyOfRedAlert is true, so transitional starter states do not
        /// show them.
        /// </summary>
        public static void updateWarnings()
        {
            if(anyProjectLoaded())
            {
                warningStack.setWarning(MasterWarningStack.WarningItem.FIRST, !currentProject.isOperator() && !currentProject.isReportFolderAvailable());
                warningStack.setWarning(MasterWarningStack.WarningItem.CONNECT_TO_SERVER_TIMEOUT, currentProject.isOperator() && currentProject.starter.isStarted() && currentProject.starter.operatorConnectTimeout());
                warningStack.setWarning(MasterWarningStack.WarningItem.DATA_COLLECTION_SIMULATED, !currentProject.isOperator() && currentProject.isDataCollectionSimulated());
                warningStack.setWarning(MasterWarningStack.WarningItem.CALCULATIONS_DISABLED, !currentProject.isOperator() && !currentProject.areCalculationsEnabled());
                warningStack.setWarning(MasterWarningStack.WarningItem.IN_SINGLE_USER_BACKUP, currentProject.starter.isStarted() && currentProject.starter.runningAsSingleUserBackup());
                warningStack.setWarning(MasterWarningStack.WarningItem.PROJECT_NOT_INSTALLED, currentProject.isChelmRequired());
                bool defaultConnect = currentProject.isDefaultConnectProject();
                bool worthyOfRedAlert = false;
                // worthyOfRedAlert ends true only when the starter is started and idle and either
                // the station is not an operator or an operator is in the CONNECTING state.
                if(currentProject.starter.isStartedAndIdle()) // if not idle this may be caused by project loading or transactions
                {
                    if(currentProject.isOperator())
                    {
                        switch(currentProject.starter.netState())
                        {
                            case Defines.NET_STATES.DISCONNECTED:
                            case Defines.NET_STATES.DISCONNECTED_RUNNING:
                                worthyOfRedAlert = false; // don't flag if the problem is server being down
                                break;
                            case Defines.NET_STATES.SINGLE_USER:
                            case Defines.NET_STATES.SINGLE_USER_RUNNING:
                                worthyOfRedAlert = false; // don'y flag if situation is known single user backup
                                break;
                            case Defines.NET_STATES.CONNECTING:
                                worthyOfRedAlert = true;
                                break;
                            case Defines.NET_STATES.CONNECTING_RUNNING:
                                worthyOfRedAlert = false;
                                break;
                            default:
                                break;
                        }
                    }
                    else
                    {
                        worthyOfRedAlert = true;
                    }
                }

                // Each following warning requires the previous condition to be false, for example
                // DATA_LOGGING_DISABLED needs configuration loaded and collection active. With
                // consistent answers from the project, at most one of these four is set at a time.
                warningStack.setWarning(MasterWarningStack.WarningItem.CONFIGURATION_NOT_LOADED, !defaultConnect && worthyOfRedAlert && !currentProject.isConfigurationLoaded());
                warningStack.setWarning(MasterWarningStack.WarningItem.DATA_COLLECTION_DISABLED, !defaultConnect && worthyOfRedAlert && currentProject.isConfigurationLoaded() && !currentProject.isOperator() && !currentProject.isDataCollectionActive());
                warningStack.setWarning(MasterWarningStack.WarningItem.DATA_LOGGING_DISABLED, !defaultConnect && worthyOfRedAlert && currentProject.isConfigurationLoaded() && !currentProject.isOperator() && currentProject.isDataCollectionActive() && !currentProject.isDataLoggingActive());
                warningStack.setWarning(MasterWarningStack.WarningItem.EXTENDED_LOGGING_ENABLED, !defaultConnect && worthyOfRedAlert && currentProject.isConfigurationLoaded() && !currentProject.isOperator() && currentProject.isDataCollectionActive() && currentProject.isDataLoggingActive() && currentProject.isExtendedLoggingActive());
            }
            else
            {
                warningStack.deleteAll();
            }
        }

        /// <summary>
        /// The result is the larger integer value of the two types, so a higher EventType number
        /// counts as worse.
        /// </summary>
        public static EventType getWorstEventOrWarning()
        {
            EventType worstEvent = eventStack.getWorstEventType();
            EventType worstWarning = warningStack.getWorstEventType();
            EventType worst = (EventType)Math.Max((int)worstEvent, (int)worstWarning);
            return worst;
        }
        #region Notification Window Class

        /// <summary>
        /// Both fields are set by the static constructor and hold the window and its callback for
        /// the life of the process.
        /// </summary>
        static CustomClassWindow notificationsWindow = null;
        static Win32.WndProc notificationsCallback = null;
        /// <summary>
        /// Carries the wParam of a system command message, cast to the command enum, to
        /// SystemCommandFromDC subscribers.
        /// </summary>
        public class SystemCommandEventArgs : EventArgs
        {
            public Defines.GSSDCTOSTARTERMSGCOMMAND dcCommand { get; set; }
        }

        /// <summary>
        /// Before a project is loaded every message goes straight to DefWindowProcW. Handled
        /// messages are also passed on afterwards, and any exception in a handler is swallowed so
        /// none propagates into the native caller.
        /// </summary>
        static IntPtr notificationWndProc(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam)
        {
            try
            {
                // just ignore unknown notifications until a project is actually loaded
                if(anyProjectLoaded())
                {
                    switch(msg)
                    {
                        #region WM_COPYDATA
                        // COPYDATASTRUCT in WM_COPYDATA from GSSDC informing master how much is transfered and how much is left
                        case Win32.WM_COPYDATA:
                            {
                                // Only wParam 4660 is forwarded; the structure is copied out of
                                // lParam with Marshal.PtrToStructure before the starter sees it.
                                if(4660 == (int)wParam)
                                {
                                    Win32.COPYDATASTRUCT cp = (Win32.COPYDATASTRUCT)Marshal.PtrToStructure(lParam, typeof(Win32.COPYDATASTRUCT));
                                    currentProject.starter.fileTransferMessage(cp);
                                }
                            }
                            break;
                        #endregion
                        #region GSSDC_MES_CONFACK
                        // GSSDC_MES_CONFACK
                        case 1327:
                            {
                                // wParam is cast to the configuration-change reason enum without a
                                // range check, then handed to the main form.
                                Defines.GSSDCOPCONFCHANGEDWPARAM reason = (Defines.GSSDCOPCONFCHANGEDWPARAM)(int)wParam;
                                Program.mainForm.configurationChangedFromDC(reason);
                            }
                            break;
                        #endregion
                        #region GSSDC_MES_SETSTATEACK
                        // message from DC to inform us of new net state
                        case 1365:
                            {
                                // wParam carries the new net state, which the starter records;
                                // updateWarnings later reads it through netState.
                                Defines.NET_STATES newState = (Defines.NET_STATES)(int)wParam;
                                currentProject.starter.changeNetState(newState);
                            }
                            break;
                        #endregion
                        #region System command from DC
                        // system command like stop GSSDC can be sent from DC via master to starter
                        case 1350:
                            // wParam 0 to 2 raise SystemCommandFromDC only after a state check, 3
                            // and 4 are only logged, and anything else is ignored. Example: wParam
                            // 1 while the starter is stopped logs a warning and raises no event.
                            switch((int)wParam)
                            {
                                case 0:
                                    if(currentProject.starter.isStoppedAndIdleOrStopping())
                                    {
                                        logEvent(SEVERITY.WARNING, LOGLEVEL.DBG_0, "STOP_SYSTEM command recieved from DC, but system is already stopped or stopping so command is ignored");
                                    }
                                    else
                                    {
                                        logEvent(SEVERITY.INFORMATIONAL, LOGLEVEL.DBG_0, "STOP_SYSTEM command recieved from DC");
                                        // Null when nobody has subscribed, in which case the
                                        // command is only logged.
                                        if(SystemCommandFromDC != null)
                                        {
                                            SystemCommandFromDC(
                                                null,
                                                new SystemCommandEventArgs()
                                                {
                                                    dcCommand = (Defines.GSSDCTOSTARTERMSGCOMMAND)(int)wParam
                                                });
                                        }
                                    }
                                    break;
                                case 1:
                                    if(!currentProject.starter.isStartedAndIdleOrStarting())
                                    {
                                        logEvent(SEVERITY.WARNING, LOGLEVEL.DBG_0, "START_AS_SINGLE_USER_BACKUP command recieved from DC, but system is not started or starting so command is ignored");
                                    }
                                    else
                                    {
                                        logEvent(SEVERITY.INFORMATIONAL, LOGLEVEL.DBG_0, "START_AS_SINGLE_USER_BACKUP command recieved from DC");
                                        if(SystemCommandFromDC != null)
                                        {
                                            SystemCommandFromDC(
                                                null,
                                                new SystemCommandEventArgs()
                                                {
                                                    dcCommand = (Defines.GSSDCTOSTARTERMSGCOMMAND)(int)wParam
                                                });
                                        }
                                    }
                                    break;
                                case 2:
                                    if(!currentProject.starter.isStartedAndIdleOrStarting())
                                    {
                                        logEvent(SEVERITY.WARNING, LOGLEVEL.DBG_0, "RESTART_SERVER command recieved from DC, but system is not started or starting so command is ignored");
                                    }
                                    else
                                    {
                                        logEvent(SEVERITY.INFORMATIONAL, LOGLEVEL.DBG_0, "RESTART_SERVER command recieved from DC");
                                        if(SystemCommandFromDC != null)
                                        {
                                            SystemCommandFromDC(
                                                null,
                                                new SystemCommandEventArgs()
                                                {
                                                    dcCommand = (Defines.GSSDCTOSTARTERMSGCOMMAND)(int)wParam
                                                });
                                        }
                                    }
                                    break;
                                case 3:
                                    logEvent(SEVERITY.INFORMATIONAL, LOGLEVEL.DBG_4, "OPRATOR_LOGIN notification recieved from DC - ignored");
                                    break;
                                case 4:
                                    logEvent(SEVERITY.INFORMATIONAL, LOGLEVEL.DBG_4, "OPRATOR_LOGOUT notification recieved from DC - ignored");
                                    break;
                                default:
                                    break;
                            }
                            break;
                        #endregion
                        default:
                            break;
                    }
                }
            }
            catch
            {
            }

            // all other messages
            return Win32.DefWindowProcW(hWnd, msg, wParam, lParam);
        }
        #endregion
    }
}
