/*
 * Carries the main form's command handlers. These open or reselect one tab per TABTYPES slot, load
 * a project from the wizard, a file dialog, the demo or Free50 path or a server connection, run
 * chelm, and start, stop or restart the loaded project. Others install licenses and refresh the
 * donut buttons. Most handlers first test Master.anyProjectLoaded and, when asked, gate on
 * promptUserAccess before touching Master.currentProject. Shared form state includes tabControls,
 * startMode, wantTobeStation and the alternative server and station fields. A server connect is
 * split in two: doConnectToServerBegin records the wanted station and starts the connect project,
 * and doConnectToServerEnd acts on the download result.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.IO;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;
using DevComponents.Tree;
using Microsoft.WindowsAPICodePack.Shell;
using IGSS.Properties;

namespace IGSS
{
    /* ----------------------------------------------
     * MainForm class
     * ---------------------------------------------- */
    public partial class MainForm : Office2007RibbonForm
    {
        /* ----------------------------------------------
         * MainForm.openDetailedStatusTab - open or select the status tab
         * ---------------------------------------------- */
        private void openDetailedStatusTab()
        {
            // Each tab type is kept in its own tabControls slot, so a second request reselects the
            // stored control instead of adding a duplicate tab.
            if (tabControls[(int)TABTYPES.STATUS] == null)
            {
                // Without a loaded project the call has no effect and the slot stays null, so a
                // later call after a project loads can still create the tab.
                if (Master.anyProjectLoaded())
                {
                    ClientDetailedStatusControl statusControl = new ClientDetailedStatusControl();
                    clientTabControl.addTabControl(statusControl, true);                
                    // Filling the slot is what sends the next call down the reselect branch; the
                    // same instance is then selected.
                    this.tabControls[(int)TABTYPES.STATUS] = statusControl;
                    clientTabControl.selectTabControl(statusControl);
                }
            }
            else
            {
                clientTabControl.selectTabControl(tabControls[(int)TABTYPES.STATUS]);
            }
        }

        /* ----------------------------------------------
         * MainForm.openSystemMonitorTab - open or select the system monitor tab
         * ---------------------------------------------- */
        private void openSystemMonitorTab()
        {
            // Same create-once, reselect-later pattern as openDetailedStatusTab, keyed on the
            // MONITOR slot and also skipped when no project is loaded.
            if (tabControls[(int)TABTYPES.MONITOR] == null)
            {
                if (Master.anyProjectLoaded())
                {
                    ClientSystemMonitorControl clientSystemMonitorControl = new ClientSystemMonitorControl();
                    clientTabControl.addTabControl(clientSystemMonitorControl, true);
                    this.tabControls[(int)TABTYPES.MONITOR] = clientSystemMonitorControl;
                    clientTabControl.selectTabControl(clientSystemMonitorControl);                    
                }
            }
            else
            {
                clientTabControl.selectTabControl(tabControls[(int)TABTYPES.MONITOR]);
            }
        }

        /* ----------------------------------------------
         * MainForm.openDriverLogTab - open or select the driver log tab
         * ---------------------------------------------- */
        private void openDriverLogTab(bool gotoEnd)
        {
            // Same pattern keyed on the DRIVERLOG slot; gotoEnd is applied afterwards whichever
            // branch ran.
            if (this.tabControls[(int)TABTYPES.DRIVERLOG] == null)
            {
                if (Master.anyProjectLoaded())
                {
                    ClientDriverLogControl clientDriverLogControl = new ClientDriverLogControl();
                    clientTabControl.addTabControl(clientDriverLogControl, true);         
                    this.tabControls[(int)TABTYPES.DRIVERLOG] = clientDriverLogControl;
                    clientTabControl.selectTabControl(clientDriverLogControl);
                }
            }
            else
            {
                clientTabControl.selectTabControl(tabControls[(int)TABTYPES.DRIVERLOG]);
            }

            // go to end of log
            if (gotoEnd)
            {
                // The control is read back from the slot so the jump to the end works for a new
                // tab and a reselected one alike; the as cast expects the slot to be filled with a
                // ClientDriverLogControl by this point.
                ClientDriverLogControl clientDriverLogControl = this.tabControls[(int)TABTYPES.DRIVERLOG] as ClientDriverLogControl;
                clientDriverLogControl.driverLogControl.gotoEnd();
            }
        }

        /* ----------------------------------------------
         * MainForm.openEventLogTab - open or select the event log tab
         * ---------------------------------------------- */
        private void openEventLogTab(bool gotoEnd)
        {
            // Same pattern as openDriverLogTab, keyed on the EVENTLOG slot.
            if (this.tabControls[(int)TABTYPES.EVENTLOG] == null)
            {
                if (Master.anyProjectLoaded())
                {
                    ClientEventLogControl clientEventLogControl = new ClientEventLogControl();
                    clientTabControl.addTabControl(clientEventLogControl, true);
                    this.tabControls[(int)TABTYPES.EVENTLOG] = clientEventLogControl;
                    clientTabControl.selectTabControl(clientEventLogControl);
                }
            }
            else
            {
                clientTabControl.selectTabControl(tabControls[(int)TABTYPES.EVENTLOG]);
            }

            // go to end of log
            if (gotoEnd)
            {
                // As for the driver log, the control is taken from the EVENTLOG slot, which is
                // expected to hold a ClientEventLogControl.
                ClientEventLogControl clientEventLogControl = this.tabControls[(int)TABTYPES.EVENTLOG] as ClientEventLogControl;
                clientEventLogControl.eventLogControl.gotoEnd();
            }
        }

        /* ----------------------------------------------
         * MainForm.openCommunicationTab - open or select the communication tab
         * ---------------------------------------------- */
        private void openCommunicationTab()
        {
            // Same create-once, reselect-later pattern keyed on the COMMUNICATIONS slot, again
            // only with a project loaded.
            if (this.tabControls[(int)TABTYPES.COMMUNICATIONS] == null)
            {
                if (Master.anyProjectLoaded())
                {
                    ClientCommunicationsControl clientCommunicationsControl = new ClientCommunicationsControl();
                    clientTabControl.addTabControl(clientCommunicationsControl, true);
                    this.tabControls[(int)TABTYPES.COMMUNICATIONS] = clientCommunicationsControl;
                    clientTabControl.selectTabControl(clientCommunicationsControl);
                }
            }
            else
            {
                clientTabControl.selectTabControl(tabControls[(int)TABTYPES.COMMUNICATIONS]);
            }
        }

        /* ----------------------------------------------
         * MainForm.openLicenseViewerTab - open or select the license viewer tab
         * ---------------------------------------------- */
        private void openLicenseViewerTab()
        {
            // Unlike the other tabs, the license viewer is created without a project check; its
            // only input is the options path from Master.licenseManager.getOptionsTxtPath.
            if (this.tabControls[(int)TABTYPES.LICENSEVIEWER] == null)
            {
                ClientLicenseViewerControl clientLicenseViewerControl = new ClientLicenseViewerControl(Master.licenseManager.getOptionsTxtPath());
                clientTabControl.addTabControl(clientLicenseViewerControl, true);
                this.tabControls[(int)TABTYPES.LICENSEVIEWER] = clientLicenseViewerControl;
                clientTabControl.selectTabControl(clientLicenseViewerControl);
            }
            else
            {
                clientTabControl.selectTabControl(tabControls[(int)TABTYPES.LICENSEVIEWER]);
            }
        }

        /* ----------------------------------------------
           * MainForm.doRunProjectWizard
           * ---------------------------------------------- */
        private Boolean doRunProjectWizard(Boolean checkUser)
        {
            // check if user has write access first
            if (checkUser)
            {
                // When checkUser is set and a project is loaded, the user must pass a write-access
                // prompt; with no project loaded the wizard runs without any prompt.
                if (Master.anyProjectLoaded() && !Master.currentProject.promptUserAccess(this, (AccCtrl.ACCRIGHT)(CONSTANTS.ACC_W), true))
                {
                    return false;
                }
            }
            if (Master.anyProjectLoaded())
            {
                String elmFilePath = Master.currentProject.getElmFilePath();
            }

            if (Master.anyProjectLoaded())
            {
                String elmFilePath = Master.currentProject.stationName;
            }

            Boolean success = false;
            // SysConfig.exe is taken from the folder returned by optCB.getIGSSWORK, while the
            // working directory passed to the launcher below is Project.getIGSSProgramPath.
            String programPath = Path.Combine(optCB.getIGSSWORK(), "SysConfig.exe");
            // The command line combines the master, center-on-this-form and wizard parameters
            // produced by Project.
            String commandLineArgs = Project.addParams(
                Project.masterParam(),
                Project.centerParam(this),
                Project.wizardParam());

            try
            {
                // wait for this process to terminate, but clear ConfigSaved key first
                reg.myWritePrivateProfileBoolean("IGSS", "ConfigSaved", false, reg.REGDEST.PROG);
                success = ProcessUtils.startProcessAndWait(this, programPath, commandLineArgs, Project.getIGSSProgramPath(), ProcessWindowStyle.Normal, false, -1, true, false);
                // Success needs both a completed process run and ConfigSaved set to true by the
                // wizard; the flag is reset to false afterwards so the next run again starts from
                // false.
                success = success && reg.myGetPrivateProfileBoolean("IGSS", "ConfigSaved", false, reg.REGDEST.PROG);
                reg.myWritePrivateProfileBoolean("IGSS", "ConfigSaved", false, reg.REGDEST.PROG);
            }
            catch (Exception ex)
            {
                // Any exception while launching is logged through a debug log attached for the
                // MASTER facility, reported to the user with the program path, and treated as a
                // failed run.
                dbglog dbg = sharedMem.attachDbgLog(FACILITY.MASTER, 16060);
                dbg.logException((int)DBGFLAGS.NONE, ex, "Unable to start wizard");
                MessageBoxUtils.showError(this, Resources.IDS_MASTER_TITLE, Resources.IDS_ERROR_UNABLE_TO_START_APPLICATION, programPath);
                success = false;
            }

            if (success)
            {
                // After a saved wizard run, the project at the default project path is opened with
                // the station name held in shared memory, without a second access check and with
                // chelm offered only if required.
                String elmFilePath = Project.getDefaultProjectFilePath();
                String stationName = sharedMem.getStationName();

                success = doOpenProject(false, elmFilePath, stationName, Master.masterMode, null, false, AUTOCHELMMODE.ASK_USER);
            }
           
            return success;
        }

        /// <summary>
        /// Loads elmFilePath as the current project. It returns false as soon as a check, prompt or
        /// step refuses, otherwise the result of Master.switchToProject, unless the chelm run
        /// fails. Null thisStation or optionsFile values are filled in below.
        /// </summary>
        private Boolean doOpenProject(Boolean checkUser, String elmFilePath, String thisStation, MASTERMODE switchTo, String optionsFile, Boolean askUser, AUTOCHELMMODE chelmMode)
        {
            // check if user has write access first
            if (checkUser)
            {
                if (Master.anyProjectLoaded() && !Master.currentProject.promptUserAccess(this, (AccCtrl.ACCRIGHT)(CONSTANTS.ACC_W), true))
                {
                    return false;
                }
            }

            // alreadyLoaded is true only when a project is loaded and its elm path differs from
            // elmFilePath by StringUtils.IsEqualTo, so the test below matches the case where
            // elmFilePath is the project loaded now.
            Boolean alreadyLoaded = Master.anyProjectLoaded() && !StringUtils.IsEqualTo(elmFilePath, Master.currentProject.getElmFilePath(), true);
            // Asking to open the project that is already loaded returns false; the info message
            // appears only when askUser is set.
            if (Master.anyProjectLoaded() && !alreadyLoaded)
            {
                if (askUser)
                {
                    MessageBoxUtils.showInfo(this, Resources.IDS_MASTER_TITLE, Resources.IDS_WARNING_PROJECT_ALREADY_LOADED);
                }
                return false;
            }

            if (askUser)
            {
                // When askUser is set the path must be confirmed with Yes; any other answer aborts
                // before anything is stopped or closed.
                if (MessageBoxUtils.showQuery(
                    this,
                    MessageBoxButtons.YesNo,
                    Resources.IDS_MASTER_TITLE,
                    Resources.IDS_QUERY_CONFIRM_PROJECT,
                    elmFilePath) != System.Windows.Forms.DialogResult.Yes)
                {
                    return false;
                }
            }

            // Order matters: a running project is stopped and its design applications closed
            // before conversion and switching, and a refusal at either step aborts the open.
            if (Master.anyProjectLoaded())
            {
                //  Stop any projects running

                if (!Master.currentProject.starter.isStoppedAndIdle())
                {
                    // AUTO mode with USER_NONE means doStop neither prompts for access nor records
                    // a user name in its audit entry.
                    if (!doStop(MainManualMode.AUTO, IGSSUSER.USER_NONE, false))
                    {
                        return false;
                    }
                }

                //  Close any design applications running

                if (!Master.currentProject.closeDesignAppsIfRunning())
                {
                    return false;
                }
            }

            // The file is checked and converted if needed before the switch; a false here aborts
            // before switchToProject is called.
            if (!Master.checkAndConvertProjectIfRequired(this, elmFilePath))
            {
                return false;
            }

            if (thisStation == null)
            {
                // A null station is replaced by the station Master.guessDefaultStationForProject
                // picks for this file.
                thisStation = Master.guessDefaultStationForProject(elmFilePath);
            }
            if (optionsFile == null)
            {
                // With no options file given, options.txt beside the elm file is used only if it
                // exists, otherwise null is passed on; for example C:\P\a.elm looks for
                // C:\P\options.txt.
                optionsFile = Path.Combine(Path.GetDirectoryName(elmFilePath), "options.txt");
                if (!File.Exists(optionsFile))
                {
                    optionsFile = null;
                }
            }

            // startMode is the form's field, so the form's current start mode is passed to the
            // switch; no alternative server is given here.
            Boolean success = Master.switchToProject(this, elmFilePath, thisStation, switchTo, optionsFile, startMode, null);

            // The display is refreshed even when the switch returned false, so the form shows
            // whatever project state Master now holds.
            updateAllCommands(true);
            updateToMasterMode();
            updateProjectDisplay();
            updateCurrentUser();

            Boolean doChelmNow = false;

            // chelmMode decides whether chelm runs: NEVER_CHELM and ALWAYS_CHELM are fixed,
            // CHELM_IF_REQUIRED follows isChelmRequired, and ASK_USER queries only when it is
            // required, leaving doChelmNow false otherwise.
            switch (chelmMode)
            {
                case AUTOCHELMMODE.NEVER_CHELM:
                    doChelmNow = false;
                    break;
                case AUTOCHELMMODE.ALWAYS_CHELM:
                    doChelmNow = true;
                    break;
                case AUTOCHELMMODE.CHELM_IF_REQUIRED:
                    doChelmNow = Master.currentProject.isChelmRequired();
                    break;
                case AUTOCHELMMODE.ASK_USER:
                    if (Master.currentProject.isChelmRequired())
                    {
                        DialogResult result = MessageBoxUtils.showQuery(
                            MessageBoxButtons.YesNo,
                            Resources.IDS_MASTER_TITLE,
                            Resources.IDS_QUERY_INSTALL_PROJECT);
                        doChelmNow = (result == System.Windows.Forms.DialogResult.Yes);
                    }
                    break;
            }

            if (doChelmNow)
            {
                // A failed chelm run makes the whole open return false even when switchToProject
                // succeeded.
                if (!Master.currentProject.runChelmForProject(this, false, true))
                {
                    return false;
                }
            }

            return success;
        }

        private void doOpenDemoProject(Boolean checkUser)
        {
            // Opens the demo project with its own options file, asking the user to confirm; a
            // missing file shows an error naming the path instead.
            String elmFilePath = Project.getDefaultDemoPath(true);
            if (File.Exists(elmFilePath))
            {
                if (doOpenProject(checkUser, elmFilePath, null, Master.masterMode, Master.licenseManager.getDemoOptionsPath(), true, AUTOCHELMMODE.ASK_USER))
                {
                    // On success the global DEFAULT.TXT report directory is set to Demo.R under
                    // the project folder; the literal keeps its trailing backslash.
                    String reportDir = Path.Combine(Path.GetDirectoryName(elmFilePath), "Demo.R\\");

                    reg.myWritePrivateProfileString("DEFAULT.TXT", "Report directory", reportDir, reg.REGDEST.GLOBAL);
                }
            }
            else
            {
                MessageBoxUtils.showError(this, Resources.IDS_MASTER_TITLE, Resources.IDS_ERROR_DEMO_PROJECT_NOT_FOUND, elmFilePath);
            }
        }

        private void doOpenFree50Project(Boolean checkUser)
        {
            // Same flow as doOpenDemoProject, but with the Free50 path and options file and a
            // Demo50.R report folder.
            String elmFilePath = Project.getDefaultFree50Path(true);
            if (File.Exists(elmFilePath))
            {
                if (doOpenProject(checkUser, elmFilePath, null, Master.masterMode, Master.licenseManager.getFree50OptionsPath(), true, AUTOCHELMMODE.ASK_USER))
                {
                    String reportDir = Path.Combine(Path.GetDirectoryName(elmFilePath), "Demo50.R\\");

                    reg.myWritePrivateProfileString("DEFAULT.TXT", "Report directory", reportDir, reg.REGDEST.GLOBAL);
                }
            }
            else
            {
                MessageBoxUtils.showError(this, Resources.IDS_MASTER_TITLE, Resources.IDS_ERROR_FREE50_PROJECT_NOT_FOUND, elmFilePath);
            }
        }

        private Boolean doQueryAndOpenProject(Boolean checkUser)
        {
            // check if user has write access first
            if (checkUser)
            {
                if (Master.anyProjectLoaded() && !Master.currentProject.promptUserAccess(this, (AccCtrl.ACCRIGHT)(CONSTANTS.ACC_W), true))
                {
                    return false;
                }
            }

            // Reset clears settings left from earlier use of the shared openFileDialog before this
            // call's values are set.
            openFileDialog.Reset();
            openFileDialog.DefaultExt = "elm";
            openFileDialog.Title = Resources.IDS_QUERY_OPEN_PROJECT_TITLE;
            try
            {
                // Either reading the resource or assigning it can throw, since the Filter setter
                // rejects a badly formed filter string; the fixed fallback keeps the dialog
                // usable.
                openFileDialog.Filter = Resources.IDS_QUERY_OPEN_PROJECT_FILTER;
            }
            catch
            {
                openFileDialog.Filter = "IGSS Project files|*.elm|All files|*.*";
            }
            if (Master.anyProjectLoaded())
            {
                // Only with a project loaded does the dialog start in that project's projects root
                // folder; otherwise the reset default applies.
                String projectsRootFolder = Master.currentProject.getProjectsRootFolder();
                openFileDialog.InitialDirectory = projectsRootFolder;
            }
            if (openFileDialog.ShowDialog(this) != System.Windows.Forms.DialogResult.OK)
            {
                return false;
            }

            // checkUser is false because the access check already ran above, and askUser is false
            // so the file just picked is opened without a confirmation prompt or an already-loaded
            // message.
            Boolean result = doOpenProject(false, openFileDialog.FileName, null, Master.masterMode, null, false, AUTOCHELMMODE.ASK_USER);

            return result;
        }

        private Boolean doConnectToServerBegin(Boolean checkUser, String serverAddress, String stationName)
        {
            // wantTobeStation is set before any check, so it is overwritten even when the connect
            // aborts; doConnectToServerEnd reads it to choose the station and whether to
            // auto-start.
            wantTobeStation = stationName;
            // check if user has write access first
            if (checkUser)
            {
                if (Master.anyProjectLoaded() && !Master.currentProject.promptUserAccess(this, (AccCtrl.ACCRIGHT)(CONSTANTS.ACC_W), true))
                {
                    return false;
                }
            }

            // ask for address of server
            String address = "";
            // A given serverAddress skips the dialog; with null the user enters an address and
            // cancelling returns false.
            if (serverAddress != null)
            {
                address = serverAddress;
            }
            else
            {
                if (!ConnectToServerForm.showConnectToServerForm(this, ref address))
                {
                    return false;
                }
            }

            // A false from Master.createConnectToServerProject aborts before any display refresh
            // or start.
            if (!Master.createConnectToServerProject(this, address, true))
            {
                return false;
            }

            // The display is refreshed once for the newly created connect project and again after
            // it has been started.
            updateAllCommands(true);
            updateToMasterMode();
            updateProjectDisplay();
            updateCurrentUser();

            using (ProgressHelper helper = new ProgressHelper(Master.progressManager))
            {
                // The first startIGSS argument, the slot doStart fills with its basic-mode flag,
                // is fixed to true here; the using block disposes the ProgressHelper even if
                // startIGSS throws.
                Master.currentProject.starter.startIGSS(true, false, true);
            }
            
            updateAllCommands(true);
            updateToMasterMode();
            updateProjectDisplay();
            updateCurrentUser();

            return true;
        }

        /// <summary>
        /// Finishes a connect begun by doConnectToServerBegin: on success the downloaded project is
        /// reopened in design mode, on failure it is unloaded, and in both cases the connect
        /// project is removed.
        /// </summary>
        private void doConnectToServerEnd(Boolean downloadSuccess)
        {
            if (downloadSuccess)
            {
                // The success message is shown only when no station was requested.
                if (wantTobeStation == null)
                {
                    MessageBoxUtils.showInfo(this, Resources.IDS_MASTER_TITLE, Resources.IDS_CONNECT_TO_SERVER_SUCCESS);
                }
                String elmFilePath = Master.currentProject.syscon.elm_path;
                // The path from syscon.elm_path is forced to an .elm extension; for example
                // X\proj.abc becomes X\proj.elm.
                elmFilePath = Path.ChangeExtension(elmFilePath, "elm");

                // The connect project is stopped in MANUAL mode with USER_NONE, so doStop prompts
                // for write access if there is something to stop.
                doStop(MainManualMode.MANUAL, IGSSUSER.USER_NONE, false);
                // The downloaded project is opened in design mode for the requested station with
                // alternativeServer passed along; if the switch fails the project is unloaded.
                if (!Master.switchToProject(this, elmFilePath, wantTobeStation, MASTERMODE.DESIGN, null, startMode, alternativeServer))
                {
                    Master.unloadProject(true);
                }
                Master.removeConnectToServerProject();
            }
            else
            {
                MessageBoxUtils.showError(this, Resources.IDS_MASTER_TITLE, Resources.IDS_CONNECT_TO_SERVER_ERROR);
                // After a failed download the connect project is stopped, unloaded and removed,
                // leaving no project loaded.
                doStop(MainManualMode.MANUAL, IGSSUSER.USER_NONE, false);
                // no longer need the project information
                Master.unloadProject(true);
                Master.removeConnectToServerProject();
            }

            // Auto-start is armed only for a connect with a requested station; a failed connect
            // has unloaded the project, so a loaded project is required here.
            if (wantTobeStation!=null && Master.anyProjectLoaded() && (Master.currentProject.shouldAutoStart() || startMode==STARTMODE.SERVERSELBUT))
            {
                // Enabling autoStartTimer arms the start rather than starting now; the
                // SERVERSELBUT start mode arms it even when the project does not ask for
                // auto-start.
                autoStartTimer.Enabled = true;
            }

            updateAllCommands(true);
            updateToMasterMode();
            updateProjectDisplay();
            updateCurrentUser();
        }

        /// <summary>
        /// Runs chelm for the current project. Offline, a started project must first be stopped
        /// with the user's consent; online, the project must already be started.
        /// </summary>
        private Boolean doChelm(Boolean checkUser, Boolean online)
        {
            // userID filled by the access prompt is handed to doStop, so a manual-style prompt is
            // not repeated there.
            IGSSUSER userID = IGSSUSER.USER_NONE;
            // check if user has write access first
            if (checkUser)
            {
                if (Master.anyProjectLoaded() && !Master.currentProject.promptUserAccess(this, (AccCtrl.ACCRIGHT)(CONSTANTS.ACC_W), true, out userID))
                {
                    return false;
                }
            }

            if (!online)
            {
                if (Master.currentProject.starter.isStarted())
                {
                    if (MessageBoxUtils.showQuery(this, MessageBoxButtons.YesNo, Resources.IDS_MASTER_TITLE, Resources.IDS_QUERY_STOP_BEFORE_CHELM) != System.Windows.Forms.DialogResult.Yes)
                    {
                        return false;
                    }
                    // The stop uses AUTO mode with the prompted userID; in AUTO mode doStop
                    // neither prompts nor sets a user name for its audit entry.
                    if (!doStop(MainManualMode.AUTO, userID, false))
                    {
                        return false;
                    }
                }
            }

            // An online update needs a running project; a stopped one is refused with an error
            // message.
            if (online && !Master.currentProject.starter.isStarted())
            {
                MessageBoxUtils.showError(this, Resources.IDS_MASTER_TITLE, Resources.IDS_ERROR_UNABLE_TO_UPDATE_STOPPED);
                return false;
            }

            // runChelmForProject receives the online flag; a false result skips the display
            // refresh.
            if (!Master.currentProject.runChelmForProject(this, online, true))
            {
                return false;
            }

            // false is passed here; the handlers that change which project is loaded, such as the
            // open and connect paths, pass true instead.
            updateAllCommands(false);
            updateProjectDisplay();

            return true;
        }

        /// <summary>
        /// Starts the loaded project after access, object-count, report-folder and chelm checks and
        /// an audit entry; it returns false at the first refusal and true after startIGSS returns.
        /// </summary>
        private Boolean doStart(MainManualMode manualMode, MainBackupMode backupMode, MainBasicMode basicMode, IGSSUSER userID)
        {
            if (!Master.anyProjectLoaded() || !Master.currentProject.starter.canStart())
            {
                return false;
            }

            // basicMode is a flag set: BASIC_MODE_ALWAYS forces basic mode, and
            // BASIC_MODE_ON_SHIFT adds it only in design mode while exactly Shift is held, since
            // ModifierKeys must equal Keys.Shift and Ctrl+Shift does not match.
            Boolean starterBasicMode = (basicMode & MainBasicMode.BASIC_MODE_ALWAYS) != 0;
            if (Master.isDesignMode() && (basicMode & MainBasicMode.BASIC_MODE_ON_SHIFT) != 0 && Control.ModifierKeys == Keys.Shift)
            {
                starterBasicMode = true;
            }

            String auditString = "";
            String userName = "";

            switch(manualMode)
            {
                case MainManualMode.MANUAL :
                    // A caller that has already identified the user passes its userID and skips
                    // the prompt; with USER_NONE the user is prompted and userID is filled in for
                    // the audit user name.
                    if (userID == IGSSUSER.USER_NONE &&  !Master.currentProject.promptUserAccess(this, (AccCtrl.ACCRIGHT)(CONSTANTS.ACC_W), true, out userID))
                    {
                        return false;
                    }
                    userName = Master.currentProject.getUserNameFromUserID(userID);
                    auditString = Resources.IDS_AUDIT_SYSTEM_START_MANUAL;
                    Master.logEvent(SEVERITY.DBG_INFO, LOGLEVEL.DBGLEVEL_1, "User started project");
                    break;
                // AUTO leaves userName empty, so the audit entry carries no user.
                case MainManualMode.AUTO : 
                    auditString = Resources.IDS_AUDIT_SYSTEM_START_AUTO;
                    Master.logEvent(SEVERITY.DBG_INFO, LOGLEVEL.DBGLEVEL_1, "Auto-starting project");
                    break;
            }

            // Single-user backup replaces the audit text chosen above, whatever the manual mode
            // was.
            if (backupMode == MainBackupMode.SINGLE_USER_BACKUP)
            {
                auditString = Resources.IDS_AUDIT_SYSTEM_START_SINGLE_USER_BACKUP;
                Master.logEvent(SEVERITY.DBG_INFO, LOGLEVEL.DBGLEVEL_1, "Starting project as single user backup");
            }

            int numObjects = IGSSeut.getElmCount(Master.currentProject.getElmFilePath());
            int maxObjects = optCB.getOptMaxElm();
            // The element count of the elm file must not exceed the option limit; for example 120
            // objects against a limit of 100 is refused with both numbers shown and logged, while
            // exactly 100 is allowed.
            if (numObjects > maxObjects)
            {
                MessageBoxUtils.showError(this, Resources.IDS_MASTER_TITLE, Resources.IDS_ERROR_NOT_ENOUGH_LICENSE, maxObjects, numObjects);
                Master.logEvent(SEVERITY.DBG_ERROR, LOGLEVEL.ALWAYS, "Cannot start project - options.txt too small. Objects: {0}, Limit: {1}", numObjects, maxObjects);
                return false;
            }

            // Operator stations skip the report-folder check; on other stations an unavailable
            // report folder blocks the start and is logged with its path.
            if ((!Master.currentProject.isOperator() && !Master.currentProject.isReportFolderAvailable()))
            {
                String reportPath = Master.currentProject.getReportPath();
                Master.logEvent(SEVERITY.DBG_ERROR, LOGLEVEL.ALWAYS, "Cannot start project - report folder {0} is invalid", reportPath);

                // A manual start reports the bad folder in a popup; an automatic start writes an
                // error event to the form instead of opening a dialog.
                if (manualMode == MainManualMode.MANUAL)
                {
                    String msg = String.Format(Resources.IDS_ERROR_INVALID_REPORT_FOLDER_POPUP, reportPath);
                    MessageBoxUtils.showError(this, Resources.IDS_MASTER_TITLE, msg);
                }
                else
                {                    
                    String heading = Resources.IDS_ERROR_UNABLE_TO_START_PROJECT; 
                    String description = String.Format(Resources.IDS_ERROR_INVALID_REPORT_FOLDER_EVENT, reportPath);
                    this.setEventText(EventType.ERR, heading, description);
                }
                return false;
            }


            // A pending chelm must be accepted and run before the start; declining or a failed run
            // aborts it.
            if (Master.currentProject.isChelmRequired())
            {
                DialogResult result = MessageBoxUtils.showQuery(
                    MessageBoxButtons.YesNo,
                    Resources.IDS_MASTER_TITLE,
                    Resources.IDS_QUERY_INSTALL_PROJECT);
                if (result != System.Windows.Forms.DialogResult.Yes)
                {
                    return false;
                }
                if (!Master.currentProject.runChelmForProject(this, false, true))
                {
                    return false;
                }
            }


            // The audit entry is stored only after every check has passed, so a refused start
            // stores no START record; a false from the audit step still aborts.
            if (!Master.currentProject.askForAuditTrailAndStore(userName, AuditTrailDefns.AUDITTRAILSUBTYPE_SYSTEM.START, manualMode == MainManualMode.MANUAL, auditString))
            {
                return false;
            }     

            using (ProgressHelper helper = new ProgressHelper(Master.progressManager))
            {
                // The start runs inside a ProgressHelper, with the basic-mode flag from above and
                // single-user backup derived from backupMode.
                Master.currentProject.starter.startIGSS(starterBasicMode, backupMode == MainBackupMode.SINGLE_USER_BACKUP, true);
            }
                
            updateAllCommands(false);

            return true;
        }

        /* ----------------------------------------------
         * MainForm.doStop - stop IGSS
         * ---------------------------------------------- */
        private Boolean doStop(MainManualMode manualMode, IGSSUSER userID, Boolean userAskedToStop)
        {
            // Returns true when nothing can be stopped, so callers such as doOpenProject and
            // doChelm treat an idle project as a successful stop; false comes only from the access
            // prompt or audit step.
            if (!Master.anyProjectLoaded() || !Master.currentProject.starter.canStop())
            {
                return true;
            }

            String auditString = "";
            String userName = "";
            switch(manualMode)
            {
                case MainManualMode.MANUAL:
                    // As in doStart, a supplied userID skips the prompt and USER_NONE triggers it.
                    if (userID == IGSSUSER.USER_NONE && !Master.currentProject.promptUserAccess(this, (AccCtrl.ACCRIGHT)(CONSTANTS.ACC_W), true, out userID))
                    {
                        return false;
                    }
                    userName = Master.currentProject.getUserNameFromUserID(userID);
                    auditString = Resources.IDS_AUDIT_SYSTEM_STOP_MANUAL;
                    Master.logEvent(SEVERITY.DBG_INFO, LOGLEVEL.DBGLEVEL_1, "User stopped project");
                    break;
                case MainManualMode.AUTO:
                    auditString = Resources.IDS_AUDIT_SYSTEM_STOP_AUTO;
                    Master.logEvent(SEVERITY.DBG_INFO, LOGLEVEL.DBGLEVEL_1, "Auto-stopping project");
                    break;
            }
                                                              
            // The SHUTDOWN audit entry is stored before the stop; refusing it leaves the project
            // running.
            if (!Master.currentProject.askForAuditTrailAndStore(userName, AuditTrailDefns.AUDITTRAILSUBTYPE_SYSTEM.SHUTDOWN, manualMode == MainManualMode.MANUAL, auditString))
            {
                return false;
            }
         

            using (ProgressHelper helper = new ProgressHelper(Master.progressManager))
            {
                Master.currentProject.starter.stopIGSS(true);
            }

            // After stopping the default connect project, that project is unloaded and removed and
            // the display fully refreshed; any other project stays loaded with only the commands
            // updated.
            if (Master.currentProject.isDefaultConnectProject())
            {
                // no longer need the project information
                Master.unloadProject(true);
                Master.removeConnectToServerProject();
                // In SERVERSELBUT start mode a stop the user asked for switches startMode to
                // NORMALSTART and loads the default project for configuredStation; other stops
                // leave no project loaded.
                if (startMode == STARTMODE.SERVERSELBUT)
                {
                    if (userAskedToStop)
                    {
                        startMode = STARTMODE.NORMALSTART;
                        Master.loadDefaultProject(this, startMode, configuredStation);                
                    }
                }
                updateAllCommands(true);
                updateToMasterMode();
                updateProjectDisplay();
                updateCurrentUser();
            }
            else
            {
                updateAllCommands(false);
            } 
           
            return true;
        }

        /* ----------------------------------------------
         * Called from main thread when project is restarted
         * after a change to configuration
         * ---------------------------------------------- */
        private Boolean doRestart(MainManualMode manualMode, MainBackupMode backupMode, IGSSUSER userID)
        {
            // Unlike doStop, an unloaded or non-restartable project returns false here.
            if (!Master.anyProjectLoaded() || !Master.currentProject.starter.canRestart())
            {
                return false;
            }

            String auditString = "";
            String userName = "";
            // eventSubType starts as UNKNOWN, each manual mode sets RESTART, and single-user
            // backup then overrides it with RESTART_ONLINE_UPDATE.
            AuditTrailDefns.AUDITTRAILSUBTYPE_SYSTEM eventSubType = AuditTrailDefns.AUDITTRAILSUBTYPE_SYSTEM.UNKNOWN;

            switch(manualMode)
            {
                case MainManualMode.MANUAL : 
                    if (userID == IGSSUSER.USER_NONE && !Master.currentProject.promptUserAccess(this, (AccCtrl.ACCRIGHT)(CONSTANTS.ACC_W), true, out userID))
                    {
                        return false;
                    }
                    userName = Master.currentProject.getUserNameFromUserID(userID);
                    eventSubType = AuditTrailDefns.AUDITTRAILSUBTYPE_SYSTEM.RESTART;
                    auditString = Resources.IDS_AUDIT_SYSTEM_RESTART_MANUAL;
                    Master.logEvent(SEVERITY.DBG_INFO, LOGLEVEL.DBGLEVEL_1, "User restarted project");
                    break;
                case MainManualMode.AUTO : 
                    eventSubType = AuditTrailDefns.AUDITTRAILSUBTYPE_SYSTEM.RESTART;
                    auditString = Resources.IDS_AUDIT_SYSTEM_RESTART_AUTO;
                    Master.logEvent(SEVERITY.DBG_INFO, LOGLEVEL.DBGLEVEL_1, "Auto-restarting project");
                    break;
            }

            if (backupMode == MainBackupMode.SINGLE_USER_BACKUP)
            {
                eventSubType = AuditTrailDefns.AUDITTRAILSUBTYPE_SYSTEM.RESTART_ONLINE_UPDATE;
                auditString = Resources.IDS_AUDIT_SYSTEM_RESTART_SINGLE_USER_BACKUP;
                Master.logEvent(SEVERITY.DBG_INFO, LOGLEVEL.DBGLEVEL_1, "Restarting project as single user backup");
            }

            if (!Master.currentProject.askForAuditTrailAndStore(userName, eventSubType, manualMode == MainManualMode.MANUAL, auditString))
            {
                return false;
            }            

            using (ProgressHelper helper = new ProgressHelper(Master.progressManager))
            {
                // Only a normal restart in SERVERSELBUT mode writes alternativeServer and
                // alternativeStation to the global ENVIRONMENT settings before restarting; a
                // backup restart leaves them as they are.
                if (startMode == STARTMODE.SERVERSELBUT && backupMode == MainBackupMode.NORMAL)
                {
                    reg.myWritePrivateProfileString("ENVIRONMENT", "IGSSSERVER", alternativeServer, reg.REGDEST.GLOBAL);
                    reg.myWritePrivateProfileString("ENVIRONMENT", "IGSSSTATION", alternativeStation, reg.REGDEST.GLOBAL);
                }
                Master.currentProject.starter.restartIGSS(backupMode == MainBackupMode.SINGLE_USER_BACKUP, true);
            }
                
            updateAllCommands(false);

            return true;
        }

        /* ----------------------------------------------
         * MainForm.doBrowseLogFolder - browse Log folder
         * ---------------------------------------------- */
        private Boolean doBrowseLogFolder()
        {
            // Returns false with no project loaded, otherwise the project's own browse result.
            if (!Master.anyProjectLoaded())
            {
                return false;
            }

            return Master.currentProject.browseLogFolder();
        }

        /* ----------------------------------------------
         * MainForm.doBrowseReportFolder - browse Report folder
         * ---------------------------------------------- */
        private Boolean doBrowseReportFolder()
        {
            // Same guard as doBrowseLogFolder, for the report folder.
            if (!Master.anyProjectLoaded())
            {
                return false;
            }

            return Master.currentProject.browseReportFolder();
        }

        private void doStartProjectApp(IGSSAPPID appID, Starter.LAUNCHMODE launchMode)
        {
            if (!Master.anyProjectLoaded())
            {
                return;
            }                

            IGSSUSER userID = IGSSUSER.USER_NONE;
            // Passing true makes userCanStartApp show its own error; the userID it returns is
            // reused below so starting the core does not prompt again.
            if (!Master.currentProject.userCanStartApp(appID, launchMode, true, out userID))
            {
                // error message already shown
                return;
            }

            // may need to start core project first
            if (Master.currentProject.doesAppRequireCore(appID, launchMode) && !Master.currentProject.starter.isStarted())
            {
                // When the app needs the core and the project is not started, the core is started
                // manually in basic mode with that userID; a refused start skips the app.
                if (!doStart(MainManualMode.MANUAL, MainBackupMode.NORMAL, MainBasicMode.BASIC_MODE_ALWAYS, userID))
                {
                    return;
                }
            }
            // The app is started and the commands refreshed so their enabled states follow the new
            // state.
            Master.currentProject.doStartApp(appID, launchMode);
            updateAllCommands(false);
        }

        /* ----------------------------------------------
         * MainForm.doInstallLicense - install license from path
         * ---------------------------------------------- */
        private Boolean doInstallLicense(Boolean checkUser, String optionsPath, Boolean queryConfirmation, Boolean reloadOnSuccess)
        {
            // check if user has access first
            if (checkUser)
            {
                // License installation asks for the ACC_A right rather than the ACC_W used
                // elsewhere, and only when a project is loaded.
                if (Master.anyProjectLoaded() && !Master.currentProject.promptUserAccess(this, (AccCtrl.ACCRIGHT)(CONSTANTS.ACC_A), true))
                {
                    return false;
                }
            }

            // The install result is returned after the command and start-page refresh, which run
            // whether or not it succeeded.
            Boolean success = Master.installLicense(this, optionsPath, queryConfirmation, reloadOnSuccess, startMode);

            updateAllCommands(false);

            // startPage may be null; when present its web page is refreshed after the install
            // attempt.
            if (startPage != null)
            {
                startPage.updateWebPageNow();
            }

            return success;
        }

        /* ----------------------------------------------
         * MainForm.doQueryAndInstallLicense
         * ---------------------------------------------- */
        private Boolean doQueryAndInstallLicense(Boolean checkUser, Boolean queryConfirmation, Boolean reloadOnSuccess)
        {
            // check if user has write access first
            if (checkUser)
            {
                // Unlike doInstallLicense, this path checks ACC_W before letting the user pick a
                // license.
                if (Master.anyProjectLoaded() && !Master.currentProject.promptUserAccess(this, (AccCtrl.ACCRIGHT)(CONSTANTS.ACC_W), true))
                {
                    return false;
                }
            }

            Boolean result= Master.queryAndInstallLicense(this, queryConfirmation, reloadOnSuccess, startMode);

            updateAllCommands(false);

            if (startPage != null)
            {
                startPage.updateWebPageNow();
            }

            return result;
        }

        /* ----------------------------------------------
         * MainForm.isProjectAppAvailableToUser
         * ---------------------------------------------- */
        private Boolean isProjectAppAvailableToUser(IGSSAPPID appID, Starter.LAUNCHMODE launchMode)
        {
            // With no project loaded no app counts as available.
            if (!Master.anyProjectLoaded())
            {
                return false;
            }

            return Master.currentProject.isAppAvailableToUser(appID, launchMode);
        }
        
        /* ----------------------------------------------
         * MainForm.userCanStartProjectApp
         * ---------------------------------------------- */
        private Boolean userCanStartProjectApp(IGSSAPPID appID, Starter.LAUNCHMODE launchMode)
        {
            if (!Master.anyProjectLoaded())
            {
                return false;
            }

            // IGSSSYS has extra rules: a loaded configuration is required, and client or operator
            // station types read from shared memory are excluded.
            if (appID == IGSSAPPID.IGSSSYS)
            {
                if (!Master.currentProject.isConfigurationLoaded())
                {
                    return false;
                }
                // The station type name is not used; only the returned type is compared.
                String dummy;
                STATION_TYPES stationType = sharedMem.getStationTypeName(out dummy);
                if (stationType == STATION_TYPES.CLIENT || stationType==STATION_TYPES.OPERATORSTATION)
                {
                    return false;
                }
            }

            IGSSUSER userID;
            // Passes false where doStartProjectApp passes true, and the out userID is discarded.
            return Master.currentProject.userCanStartApp(appID, launchMode, false, out userID);
        }
        
        /* ----------------------------------------------
         * MainForm.setLoggingLevels
         * ---------------------------------------------- */
        private void setLoggingLevels()
        {
            // Requires a loaded project and a passed write-access prompt; the using block disposes
            // the LogLevelForm after editLogLevels returns.
            if (Master.anyProjectLoaded() && Master.currentProject.promptUserAccess(this, (AccCtrl.ACCRIGHT)(CONSTANTS.ACC_W), true))
            {
                using (LogLevelForm helper = new LogLevelForm(Master.currentProject.com, Master.currentProject.dbg, helpFile))
                {
                    helper.editLogLevels(true, true, true, true, (FACILITY)0);
                }
            }
        }
        
        /* ----------------------------------------------
         * MainForm.updateDonutCommands - update buttons visible and enable states
         * ---------------------------------------------- */
        private void updateDonutCommands()
        {
            // With no project loaded, New and Open are always shown, both mode buttons hidden and
            // the MRU list visible; enabled states are left as they were.
            if (!Master.anyProjectLoaded())
            {
                RibbonUtils.makeButtonVisible(donutNewProjectButton, true);
                RibbonUtils.makeButtonVisible(donutOpenProjectButton, true);
                RibbonUtils.makeButtonVisible(donutDesignModeButton, false);
                RibbonUtils.makeButtonVisible(donutRuntimeModeButton, false);

                ribbonDonutMRUContainer.Visible = true;
                return;
            }
                   
            // Design mode shows New, Open and the MRU list, but they are usable only while the
            // project is stopped; runtime mode hides them.
            RibbonUtils.makeButtonVisible(donutNewProjectButton, Master.isDesignMode());
            RibbonUtils.makeButtonEnabled(donutNewProjectButton, Master.isDesignMode() && Master.currentProject.starter.isStopped());

            RibbonUtils.makeButtonVisible(donutOpenProjectButton, Master.isDesignMode());
            RibbonUtils.makeButtonEnabled(donutOpenProjectButton, Master.isDesignMode() && Master.currentProject.starter.isStopped());

            ribbonDonutMRUContainer.Visible = Master.isDesignMode() && Master.currentProject.starter.isStopped();            

            // The mode buttons are mutually exclusive: runtime mode shows Design, design mode
            // shows Runtime, each enabled whenever visible.
            RibbonUtils.makeButtonVisible(donutDesignModeButton, Master.isRuntimeMode());
            RibbonUtils.makeButtonEnabled(donutDesignModeButton, Master.isRuntimeMode());

            RibbonUtils.makeButtonVisible(donutRuntimeModeButton, Master.isDesignMode());
            RibbonUtils.makeButtonEnabled(donutRuntimeModeButton, Master.isDesignMode());
        }

        private void donutNewProjectButton_Click(object sender, EventArgs e)
        {
            // checkUser true means a loaded project's write access is required before the wizard
            // starts.
            doRunProjectWizard(true);
        }

        private void donutOpenProjectButton_Click(object sender, EventArgs e)
        {
            // checkUser true means a loaded project's write access is required before the file
            // dialog opens.
            doQueryAndOpenProject(true);            
        }

        private void donutDesignModeButton_Click(object sender, EventArgs e)
        {
            String userName;
            // The conditions are evaluated in order; a failed access prompt or refused DESIGN
            // audit entry leaves the form in runtime mode. The user name from the prompt is
            // recorded in that entry.
            if (Master.anyProjectLoaded() && Master.isRuntimeMode() && Master.currentProject.promptUserAccess(this, (AccCtrl.ACCRIGHT)(CONSTANTS.ACC_W), true, out userName)
                && Master.currentProject.askForAuditTrailAndStore(userName, AuditTrailDefns.AUDITTRAILSUBTYPE_SYSTEM.DESIGN, true, Resources.IDS_AUDIT_SYSTEM_DESIGN_MODE))
            {
                Master.setDesignMode();
                updateAllCommands(false);
                updateToMasterMode();

                // Commands and mode are updated before the Design ribbon tab is selected.
                ribbonDesignTab.Select();
            }
        }

        private void donutRuntimeModeButton_Click(object sender, EventArgs e)
        {
            if (Master.anyProjectLoaded() && Master.isDesignMode())
            {
                // A project started in basic mode is restarted through startIGSS with basic mode
                // false before the switch; a stopped or fully started project is left alone.
                if (Master.currentProject.starter.isStarted() && Master.currentProject.starter.inBasicMode())
                {
                    using (ProgressHelper helper = new ProgressHelper(Master.progressManager))
                    {
                        Master.currentProject.starter.startIGSS(false, false, true);
                    }

                    updateAllCommands(false);
                }

                // Switching to runtime needs no access prompt or audit entry, unlike the switch to
                // design mode; the Home ribbon tab is selected afterwards.
                Master.setRuntimeMode();
                updateAllCommands(false);
                updateToMasterMode();

                ribbonHomeTab.Select();
            }
        }
    }
}
