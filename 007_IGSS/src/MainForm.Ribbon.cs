/*
 * Drives the main form's ribbon: three update methods set which Home, Runtime and Design tab
 * buttons are visible and enabled, and click handlers carry out each command. The update methods
 * read whether a project is loaded, whether design mode is on, the project starter's state and the
 * current user's rights; each only touches a tab's buttons while that tab is checked. Most click
 * handlers pass straight on to shared form methods such as doStart, doStop, doRestart and
 * doStartProjectApp. The start buttons share startMode, autoStartAsBasic and the configured server
 * and station with the server-connect flow. The application buttons present on both the Home and
 * Design tabs forward to each other according to the selected tab, which decides between the
 * RUNTIME and DESIGN launch modes.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;

using DevComponents.DotNetBar;
using IGSS.Properties;
using static IGSS.AccCtrl;

namespace IGSS
{
    public partial class MainForm : Office2007RibbonForm
    {
        // ------------------------------------------

        private void ribbonDonutOptionsButton_Click(object sender, EventArgs e)
        {
            // The view-configuration access check applies only when a project is loaded; with no
            // project the options dialog opens without any check.
            if (Master.anyProjectLoaded())
            {
                // If the user is refused that right, nothing more happens.
                if (!Master.currentProject.promptUserAccess(this, ACCRIGHT.ACC_VIEWCONFIG, true))
                {
                    return;
                }
            }

            // The using block disposes the dialog once the modal ShowDialog call has returned.
            using (OptionsForm dlg = new OptionsForm())
            {
                dlg.ShowDialog(this);
            }
        }

        private void ribbonDonutExitButton_Click(object sender, EventArgs e)
        {
            // Close goes through the form's normal closing sequence rather than ending the process
            // directly.
            Close();
        }

        private void ribbonDonutMRUButton_Click(object sender, EventArgs e)
        {
            // Any exception is swallowed, so the click then has no visible effect: sender not
            // being a ButtonItem, a Tag that does not convert to an integer, an index outside
            // itemList, or a failure inside doOpenProject.
            try
            {
                // The clicked MRU button's Tag holds its position in MRUProjects.itemList; a Tag
                // of "2", for example, selects itemList[2].
                int index = Convert.ToInt32((sender as ButtonItem).Tag);
                string file = Master.MRUProjects.itemList[index].File;
                // The entry's Tag field holds the server that is passed along with the file, so
                // the project reopens against the server it was used with.
                string server = Master.MRUProjects.itemList[index].Tag;
                doOpenProject(true, file, server, Master.masterMode, null, true, AUTOCHELMMODE.ASK_USER);
            }
            catch
            {
            }
        }

        // ------------------------------------------

        private void updateHomeRibbonCommands()
        {
            // With no project loaded the whole Home tab is hidden and none of its buttons are
            // updated.
            if (!Master.anyProjectLoaded())
            {
                RibbonUtils.makeTabVisible(ribbonHomeTab, false);
                return;
            }

            RibbonUtils.makeTabVisible(ribbonHomeTab, true);

            // Buttons are refreshed only while the Home tab is checked, so buttons on a tab that
            // is not shown keep their old state until a later call made while that tab is checked.
            if (ribbonHomeTab.Checked)
            {
                // The full-start and basic-start choices are shown only in design mode.
                RibbonUtils.makeButtonVisible(ribbonHomeStartFullButton, Master.isDesignMode());
                // The backup start and the two restart variants are shown only for a project set
                // up as a single-user backup.
                RibbonUtils.makeButtonVisible(ribbonHomeStartBackupButton, Master.currentProject.isSingleUserBackup());
                RibbonUtils.makeButtonVisible(ribbonHomeStartBasicButton, Master.isDesignMode());
                RibbonUtils.makeButtonVisible(ribbonHomeRestartNormalButton, Master.currentProject.isSingleUserBackup());
                RibbonUtils.makeButtonVisible(ribbonHomeRestartBackupButton, Master.currentProject.isSingleUserBackup());

                // Visibility above decides whether a button appears at all; enabled state here
                // follows what the starter reports as currently possible, such as Stop being
                // enabled only when canStop is true.
                RibbonUtils.makeButtonEnabled(ribbonHomeStartButton, Master.currentProject.starter.canStart());
                RibbonUtils.makeButtonEnabled(ribbonHomeStartFullButton, Master.currentProject.starter.canStart());
                RibbonUtils.makeButtonEnabled(ribbonHomeStartBackupButton, Master.currentProject.starter.canStartAsSingleUserBackup());
                RibbonUtils.makeButtonEnabled(ribbonHomeStartBasicButton, Master.currentProject.starter.canStartBasic());
                RibbonUtils.makeButtonEnabled(ribbonHomeStopButton, Master.currentProject.starter.canStop());
                RibbonUtils.makeButtonEnabled(ribbonHomeRestartButton, Master.currentProject.starter.canRestart());
                // Both restart variants are enabled by the same canRestartAsSingleUserBackup test;
                // only the backup mode passed in their click handlers differs.
                RibbonUtils.makeButtonEnabled(ribbonHomeRestartNormalButton, Master.currentProject.starter.canRestartAsSingleUserBackup());
                RibbonUtils.makeButtonEnabled(ribbonHomeRestartBackupButton, Master.currentProject.starter.canRestartAsSingleUserBackup());

                // Login and Logout appear only when the project allows permanent login and has
                // login enabled; when either is false both are hidden.
                RibbonUtils.makeButtonVisible(ribbonHomeLoginButton, Master.currentProject.isPermanentLoginAllowed() && Master.currentProject.isLoginEnabled());
                RibbonUtils.makeButtonVisible(ribbonHomeLogoutButton, Master.currentProject.isPermanentLoginAllowed() && Master.currentProject.isLoginEnabled());
                // Exactly one of the pair is enabled at a time: with a user logged in, Login is
                // disabled and Logout enabled, and with nobody logged in the reverse holds.
                RibbonUtils.makeButtonEnabled(ribbonHomeLoginButton, !Master.currentProject.anyUserLoggedIn());
                RibbonUtils.makeButtonEnabled(ribbonHomeLogoutButton, Master.currentProject.anyUserLoggedIn());

                // Each runtime application button is shown when the app is available to the user
                // in RUNTIME mode and enabled only when the user can actually start it, so a
                // button can be visible but greyed out.
                RibbonUtils.makeButtonVisible(ribbonHomeSuperviseButton, isProjectAppAvailableToUser(IGSSAPPID.AP_SUPERVISE, Starter.LAUNCHMODE.RUNTIME));
                RibbonUtils.makeButtonEnabled(ribbonHomeSuperviseButton, userCanStartProjectApp(IGSSAPPID.AP_SUPERVISE, Starter.LAUNCHMODE.RUNTIME));
                RibbonUtils.makeButtonVisible(ribbonHomeAlarmButton, isProjectAppAvailableToUser(IGSSAPPID.AP_ALARM, Starter.LAUNCHMODE.RUNTIME));
                RibbonUtils.makeButtonEnabled(ribbonHomeAlarmButton, userCanStartProjectApp(IGSSAPPID.AP_ALARM, Starter.LAUNCHMODE.RUNTIME));
                RibbonUtils.makeButtonVisible(ribbonHomeDashboardButton, isProjectAppAvailableToUser(IGSSAPPID.AP_DASHBOARD, Starter.LAUNCHMODE.RUNTIME));
                RibbonUtils.makeButtonEnabled(ribbonHomeDashboardButton, userCanStartProjectApp(IGSSAPPID.AP_DASHBOARD, Starter.LAUNCHMODE.RUNTIME));
                RibbonUtils.makeButtonVisible(ribbonHomeAuditTrailButton, isProjectAppAvailableToUser(IGSSAPPID.AP_AUDITTRAIL, Starter.LAUNCHMODE.RUNTIME));
                RibbonUtils.makeButtonEnabled(ribbonHomeAuditTrailButton, userCanStartProjectApp(IGSSAPPID.AP_AUDITTRAIL, Starter.LAUNCHMODE.RUNTIME));
                RibbonUtils.makeButtonVisible(ribbonHomeJobSchedulerButton, isProjectAppAvailableToUser(IGSSAPPID.AP_JOBSCHEDULER, Starter.LAUNCHMODE.RUNTIME));
                RibbonUtils.makeButtonEnabled(ribbonHomeJobSchedulerButton, userCanStartProjectApp(IGSSAPPID.AP_JOBSCHEDULER, Starter.LAUNCHMODE.RUNTIME));
                RibbonUtils.makeButtonVisible(ribbonHomeMaintenanceButton, isProjectAppAvailableToUser(IGSSAPPID.AP_MAINTENANCE, Starter.LAUNCHMODE.RUNTIME));
                RibbonUtils.makeButtonEnabled(ribbonHomeMaintenanceButton, userCanStartProjectApp(IGSSAPPID.AP_MAINTENANCE, Starter.LAUNCHMODE.RUNTIME));
                RibbonUtils.makeButtonVisible(ribbonHomeManualReportEditorButton, isProjectAppAvailableToUser(IGSSAPPID.AP_REPORTEDITOR, Starter.LAUNCHMODE.RUNTIME));
                RibbonUtils.makeButtonEnabled(ribbonHomeManualReportEditorButton, userCanStartProjectApp(IGSSAPPID.AP_REPORTEDITOR, Starter.LAUNCHMODE.RUNTIME));
                RibbonUtils.makeButtonVisible(ribbonHomeNotifierButton, isProjectAppAvailableToUser(IGSSAPPID.AP_NOTIFY, Starter.LAUNCHMODE.RUNTIME));
                RibbonUtils.makeButtonEnabled(ribbonHomeNotifierButton, userCanStartProjectApp(IGSSAPPID.AP_NOTIFY, Starter.LAUNCHMODE.RUNTIME));
                RibbonUtils.makeButtonVisible(ribbonHomeWinPagerButton, isProjectAppAvailableToUser(IGSSAPPID.AP_WINPAGER, Starter.LAUNCHMODE.RUNTIME));
                RibbonUtils.makeButtonEnabled(ribbonHomeWinPagerButton, userCanStartProjectApp(IGSSAPPID.AP_WINPAGER, Starter.LAUNCHMODE.RUNTIME));
                RibbonUtils.makeButtonVisible(ribbonHomeBroadcastMessageButton, isProjectAppAvailableToUser(IGSSAPPID.AP_BROADCAST, Starter.LAUNCHMODE.RUNTIME));
                RibbonUtils.makeButtonEnabled(ribbonHomeBroadcastMessageButton, userCanStartProjectApp(IGSSAPPID.AP_BROADCAST, Starter.LAUNCHMODE.RUNTIME));
            }
        }

        private void ribbonHomeStartButton_Click(object sender, EventArgs e)
        {
            // In SERVERSELBUT mode the first start click connects to the configured server and
            // station instead of starting directly, and startMode then switches to NORMALSTART so
            // the next click goes to doStart.
            if (startMode == STARTMODE.SERVERSELBUT)
            {
                restoreSelectedServer();
                // Holding Shift while clicking marks the start that follows the connection to run
                // in basic mode; without Shift the flag is cleared.
                autoStartAsBasic = (Form.ModifierKeys == Keys.Shift);
                doConnectToServerBegin(true, configuredServer, configuredStation);
                startMode = STARTMODE.NORMALSTART;
            }
            else
            {
                // BASIC_MODE_ON_SHIFT leaves the choice of basic mode to doStart, to be based on
                // the Shift key.
                doStart(MainManualMode.MANUAL, MainBackupMode.NORMAL, MainBasicMode.BASIC_MODE_ON_SHIFT, IGSSUSER.IGSS_USER_NONE);
            }
        }

        private void ribbonHomeStartFullButton_Click(object sender, EventArgs e)
        {
            if (startMode == STARTMODE.SERVERSELBUT)
            {
                // Unlike the plain start button, this path leaves autoStartAsBasic at its current
                // value.
                restoreSelectedServer();
                doConnectToServerBegin(true, configuredServer, configuredStation);
                startMode = STARTMODE.NORMALSTART;
            }
            else
            {
                // BASIC_MODE_NEVER asks for a full start whatever keys are held.
                doStart(MainManualMode.MANUAL, MainBackupMode.NORMAL, MainBasicMode.BASIC_MODE_NEVER, IGSSUSER.IGSS_USER_NONE);
            }
        }

        private void ribbonHomeStartBackupButton_Click(object sender, EventArgs e)
        {
            // The backup start never goes through the server-connect path: it restores the
            // selected server, resets startMode and then starts as a single-user backup.
            restoreSelectedServer();
            startMode = STARTMODE.NORMALSTART;

            doStart(MainManualMode.MANUAL, MainBackupMode.SINGLE_USER_BACKUP, MainBasicMode.BASIC_MODE_NEVER, IGSSUSER.IGSS_USER_NONE);
        }

        private void ribbonHomeStartBasicButton_Click(object sender, EventArgs e)
        {
            if (startMode == STARTMODE.SERVERSELBUT)
            {
                restoreSelectedServer();
                // The basic-start button always sets autoStartAsBasic, so the start after
                // connecting runs in basic mode with or without Shift.
                autoStartAsBasic = true;
                doConnectToServerBegin(true, configuredServer, configuredStation);
                startMode = STARTMODE.NORMALSTART;
            }
            else
            {
                // BASIC_MODE_ALWAYS asks for a basic start even without Shift.
                doStart(MainManualMode.MANUAL, MainBackupMode.NORMAL, MainBasicMode.BASIC_MODE_ALWAYS, IGSSUSER.IGSS_USER_NONE);
            }
        }

        private void ribbonHomeStopButton_Click(object sender, EventArgs e)
        {
            // The selected server is restored before stopping, as in the start paths, so the stop
            // is made against that server.
            restoreSelectedServer();
            doStop(MainManualMode.MANUAL, IGSSUSER.IGSS_USER_NONE, true);
        }

        private void ribbonHomeRestartButton_Click(object sender, EventArgs e)
        {
            // The plain restart and the restart-normal button make the same call, a restart in
            // NORMAL backup mode.
            doRestart(MainManualMode.MANUAL, MainBackupMode.NORMAL, IGSSUSER.IGSS_USER_NONE);
        }

        private void ribbonHomeRestartNormalButton_Click(object sender, EventArgs e)
        {
            doRestart(MainManualMode.MANUAL, MainBackupMode.NORMAL, IGSSUSER.IGSS_USER_NONE);
        }

        private void ribbonHomeRestartBackupButton_Click(object sender, EventArgs e)
        {
            // Restarts as a single-user backup; this button is shown only for projects where
            // isSingleUserBackup is true.
            doRestart(MainManualMode.MANUAL, MainBackupMode.SINGLE_USER_BACKUP, IGSSUSER.IGSS_USER_NONE);
        }

        private void ribbonHomeSuperviseButton_Click(object sender, EventArgs e)
        {
            // The Home Supervise button launches in RUNTIME mode and, having no Design-tab
            // counterpart, never forwards.
            doStartProjectApp(IGSSAPPID.AP_SUPERVISE, Starter.LAUNCHMODE.RUNTIME);
        }

        private void ribbonHomeLoginButton_Click(object sender, EventArgs e)
        {
            // The login prompt is shown only when a project is loaded and permits permanent login.
            if (Master.anyProjectLoaded() && Master.currentProject.isPermanentLoginAllowed())
            {
                Master.currentProject.promptForcedLogon(this, "");
                // After the login prompt the displayed user and every command's state are
                // refreshed, since button enabling depends on who is logged in.
                updateCurrentUser();
                updateAllCommands(false);
            }
        }

        private void ribbonHomeLogoutButton_Click(object sender, EventArgs e)
        {
            // Logout runs only when someone is logged in, matching the Logout button's enabled
            // rule.
            if (Master.anyProjectLoaded() && Master.currentProject.anyUserLoggedIn())
            {
                Master.currentProject.forcedLogout("");
                updateCurrentUser();
                updateAllCommands(false);
            }
        }

        private void ribbonHomeAlarmButton_Click(object sender, EventArgs e)
        {
            doStartProjectApp(IGSSAPPID.AP_ALARM, Starter.LAUNCHMODE.RUNTIME);
        }

        private void ribbonHomeDashboardButton_Click(object sender, EventArgs e)
        {
            // This button is also reached from the Design tab; when the Design tab is selected the
            // Design handler runs and launches in DESIGN mode. The Design handler forwards back
            // only while the Home tab is selected, so the two cannot call each other in a loop.
            if (ribbonControl.SelectedRibbonTabItem == ribbonDesignTab)
            {
                ribbonDesignDashboardButton_Click(sender, e);
                return;
            }

            doStartProjectApp(IGSSAPPID.AP_DASHBOARD, Starter.LAUNCHMODE.RUNTIME);
        }

        private void ribbonHomeAuditTrailButton_Click(object sender, EventArgs e)
        {
            if (ribbonControl.SelectedRibbonTabItem == ribbonDesignTab)
            {
                ribbonDesignAuditTrailButton_Click(sender, e);
                return;
            }

            doStartProjectApp(IGSSAPPID.AP_AUDITTRAIL, Starter.LAUNCHMODE.RUNTIME);
        }

        private void ribbonHomeJobSchedulerButton_Click(object sender, EventArgs e)
        {
            if (ribbonControl.SelectedRibbonTabItem == ribbonDesignTab)
            {
                ribbonDesignJobSchedulerButton_Click(sender, e);
                return;
            }

            doStartProjectApp(IGSSAPPID.AP_JOBSCHEDULER, Starter.LAUNCHMODE.RUNTIME);
        }

        private void ribbonHomeMaintenanceButton_Click(object sender, EventArgs e)
        {
            if (ribbonControl.SelectedRibbonTabItem == ribbonDesignTab)
            {
                ribbonDesignMaintenanceButton_Click(sender, e);
                return;
            }

            doStartProjectApp(IGSSAPPID.AP_MAINTENANCE, Starter.LAUNCHMODE.RUNTIME);
        }

        private void ribbonHomeManualReportEditorButton_Click(object sender, EventArgs e)
        {
            // The report editor has no Design-tab counterpart, so it always launches in RUNTIME
            // mode.
            doStartProjectApp(IGSSAPPID.AP_REPORTEDITOR, Starter.LAUNCHMODE.RUNTIME);
        }

        private void ribbonHomeNotifierButton_Click(object sender, EventArgs e)
        {
            if (ribbonControl.SelectedRibbonTabItem == ribbonDesignTab)
            {
                ribbonDesignNotifierButton_Click(sender, e);
                return;
            }

            doStartProjectApp(IGSSAPPID.AP_NOTIFY, Starter.LAUNCHMODE.RUNTIME);
        }

        private void ribbonHomeWinPagerButton_Click(object sender, EventArgs e)
        {
            if (ribbonControl.SelectedRibbonTabItem == ribbonDesignTab)
            {
                ribbonDesignWinPagerButton_Click(sender, e);
                return;
            }

            doStartProjectApp(IGSSAPPID.AP_WINPAGER, Starter.LAUNCHMODE.RUNTIME);
        }

        private void ribbonHomeLanguageButton_Click(object sender, EventArgs e)
        {
            // Changing language needs a loaded project and the language access right; otherwise
            // nothing happens.
            if (Master.anyProjectLoaded() && Master.currentProject.promptUserAccess(this, ACCRIGHT.ACC_LANGUAGE, true))
            {
                ButtonItem button = sender as ButtonItem;
                // The clicked button's Tag carries the language code; a Tag that is not a string
                // yields null here.
                string iso = button.Tag as string;
                Master.changeLanguage(iso);
            }
        }

        // ------------------------------------------

        private void updateRuntimeRibbonCommands()
        {
            // As on the Home tab, with no project loaded the Runtime tab is hidden and its buttons
            // are not updated.
            if (!Master.anyProjectLoaded())
            {
                RibbonUtils.makeTabVisible(ribbonRuntimeTab, false);
                return;
            }

            RibbonUtils.makeTabVisible(ribbonRuntimeTab, true);

            if (ribbonRuntimeTab.Checked)
            {
                // The PLC simulator button appears only in design mode.
                RibbonUtils.makeButtonVisible(ribbonRuntimePLCSimulatorButton, Master.isDesignMode());
            }
        }

        private void ribbonRuntimeLogFolderButton_Click(object sender, EventArgs e)
        {
            doBrowseLogFolder();
        }

        private void ribbonRuntimeReportFolderButton_Click(object sender, EventArgs e)
        {
            doBrowseReportFolder();
        }

        private void ribbonRuntimeDetailedStatusButton_Click(object sender, EventArgs e)
        {
            openDetailedStatusTab();
        }

        private void ribbonRuntimeSystemMonitorButton_Click(object sender, EventArgs e)
        {
            openSystemMonitorTab();
        }

        private void ribbonRuntimeEventLogButton_Click(object sender, EventArgs e)
        {
            // The true argument is passed through to openEventLogTab unchanged; the driver log
            // button below passes the same value.
            openEventLogTab(true);
        }

        private void ribbonRuntimeDriverLogButton_Click(object sender, EventArgs e)
        {
            openDriverLogTab(true);
        }

        private void ribbonRuntimeLoggingLevelsButton_Click(object sender, EventArgs e)
        {
            // Logging levels are set directly, without opening a tab.
            setLoggingLevels();
        }

        private void ribbonRuntimeCommunicationsButton_Click(object sender, EventArgs e)
        {
            openCommunicationTab();
        }

        private void ribbonRuntimeWindowsEventsButton_Click(object sender, EventArgs e)
        {
            // The Windows event viewer is located in the system folder from
            // Environment.SpecialFolder.System rather than through the search path.
            string eventPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.System), "eventvwr.exe");
            try
            {
                Process.Start(eventPath);
            }
            catch
            {
                // Any failure to start the process shows an error that includes the full path that
                // was tried.
                MessageBoxUtils.showError(this, Resources.IDS_MASTER_TITLE, Resources.IDS_ERROR_UNABLE_TO_START_EVENT_VIEWER, eventPath);
            }
        }

        private void ribbonRuntimePLCSimulatorButton_Click(object sender, EventArgs e)
        {
            // The simulator executable is looked up in the folder returned by optCB.getIGSSWORK;
            // if starting it fails, the error shows that path.
            string dummyServerPath = Path.Combine(optCB.getIGSSWORK(), "7ttcpmon.exe");
            try
            {
                Process.Start(dummyServerPath);
            }
            catch
            {
                MessageBoxUtils.showError(this, Resources.IDS_MASTER_TITLE, Resources.IDS_ERROR_UNABLE_TO_START_PLC_SIMULATOR, dummyServerPath);
            }
        }

        // ------------------------------------------

        private void updateSetupRibbonCommands()
        {
            if (!Master.anyProjectLoaded())
            {
                // With no project loaded the Design tab is always shown, so a project can still be
                // created, opened or reached through a server.
                RibbonUtils.makeTabVisible(ribbonDesignTab, true);

                if (ribbonDesignTab.Checked)
                {
                    // These three entry points are both visible and enabled while no project is
                    // loaded.
                    RibbonUtils.makeButtonVisible(ribbonDesignProjectWizardButton, true);
                    RibbonUtils.makeButtonEnabled(ribbonDesignProjectWizardButton, true);
                    RibbonUtils.makeButtonVisible(ribbonDesignOpenProjectButton, true);
                    RibbonUtils.makeButtonEnabled(ribbonDesignOpenProjectButton, true);
                    RibbonUtils.makeButtonVisible(ribbonDesignConnectToServerButton, true);
                    RibbonUtils.makeButtonEnabled(ribbonDesignConnectToServerButton, true);

                    // The Deploy and Configure groups are hidden until a project is loaded.
                    ribbonDesignDeploy.Visible = false;
                    ribbonDesignConfigure.Visible = false;
                }
            }
            else
            {
                // Once a project is loaded the Design tab exists only in design mode.
                RibbonUtils.makeTabVisible(ribbonDesignTab, Master.isDesignMode());

                if (ribbonDesignTab.Checked)
                {
                    ribbonDesignDeploy.Visible = true;
                    ribbonDesignConfigure.Visible = true;

                    RibbonUtils.makeButtonVisible(ribbonDesignProjectWizardButton, Master.isDesignMode());
                    // Creating, opening or connecting is enabled only while the current project's
                    // starter reports it stopped, so a running project cannot be swapped out from
                    // here.
                    RibbonUtils.makeButtonEnabled(ribbonDesignProjectWizardButton, Master.isDesignMode() && Master.currentProject.starter.isStopped());
                    RibbonUtils.makeButtonVisible(ribbonDesignOpenProjectButton, Master.isDesignMode());
                    RibbonUtils.makeButtonEnabled(ribbonDesignOpenProjectButton, Master.isDesignMode() && Master.currentProject.starter.isStopped());
                    RibbonUtils.makeButtonVisible(ribbonDesignConnectToServerButton, Master.isDesignMode());
                    RibbonUtils.makeButtonEnabled(ribbonDesignConnectToServerButton, Master.isDesignMode() && Master.currentProject.starter.isStopped());

                    RibbonUtils.makeButtonVisible(ribbonDesignCheckAndInstallButton, Master.isDesignMode());
                    RibbonUtils.makeButtonEnabled(ribbonDesignCheckAndInstallButton, Master.isDesignMode());
                    // The Design tab's application buttons follow the Home tab's pattern, tested
                    // against DESIGN launch mode.
                    RibbonUtils.makeButtonVisible(ribbonDesignSystemConfigurationButton, isProjectAppAvailableToUser(IGSSAPPID.AP_CONFIGURATION, Starter.LAUNCHMODE.DESIGN));
                    RibbonUtils.makeButtonEnabled(ribbonDesignSystemConfigurationButton, userCanStartProjectApp(IGSSAPPID.AP_CONFIGURATION, Starter.LAUNCHMODE.DESIGN));
                    RibbonUtils.makeButtonVisible(ribbonDesignDefinitionButton, isProjectAppAvailableToUser(IGSSAPPID.AP_CSE, Starter.LAUNCHMODE.DESIGN));
                    RibbonUtils.makeButtonEnabled(ribbonDesignDefinitionButton, userCanStartProjectApp(IGSSAPPID.AP_CSE, Starter.LAUNCHMODE.DESIGN));
                    RibbonUtils.makeButtonVisible(ribbonDesignUserAdministrationButton, isProjectAppAvailableToUser(IGSSAPPID.AP_ACCESS, Starter.LAUNCHMODE.DESIGN));
                    RibbonUtils.makeButtonEnabled(ribbonDesignUserAdministrationButton, userCanStartProjectApp(IGSSAPPID.AP_ACCESS, Starter.LAUNCHMODE.DESIGN));
                    RibbonUtils.makeButtonVisible(ribbonDesignODBCButton, isProjectAppAvailableToUser(IGSSAPPID.AP_ODBCCFG, Starter.LAUNCHMODE.DESIGN));
                    RibbonUtils.makeButtonEnabled(ribbonDesignODBCButton, userCanStartProjectApp(IGSSAPPID.AP_ODBCCFG, Starter.LAUNCHMODE.DESIGN));
                    RibbonUtils.makeButtonVisible(ribbonDesignDashboardButton, isProjectAppAvailableToUser(IGSSAPPID.AP_DASHBOARD, Starter.LAUNCHMODE.DESIGN));
                    RibbonUtils.makeButtonEnabled(ribbonDesignDashboardButton, userCanStartProjectApp(IGSSAPPID.AP_DASHBOARD, Starter.LAUNCHMODE.DESIGN));
                    RibbonUtils.makeButtonVisible(ribbonDesignAuditTrailButton, isProjectAppAvailableToUser(IGSSAPPID.AP_AUDITTRAIL, Starter.LAUNCHMODE.DESIGN));
                    RibbonUtils.makeButtonEnabled(ribbonDesignAuditTrailButton, userCanStartProjectApp(IGSSAPPID.AP_AUDITTRAIL, Starter.LAUNCHMODE.DESIGN));
                    RibbonUtils.makeButtonVisible(ribbonDesignJobSchedulerButton, isProjectAppAvailableToUser(IGSSAPPID.AP_JOBSCHEDULER, Starter.LAUNCHMODE.DESIGN));
                    RibbonUtils.makeButtonEnabled(ribbonDesignJobSchedulerButton, userCanStartProjectApp(IGSSAPPID.AP_JOBSCHEDULER, Starter.LAUNCHMODE.DESIGN));
                    RibbonUtils.makeButtonVisible(ribbonDesignMaintenanceButton, isProjectAppAvailableToUser(IGSSAPPID.AP_MAINTENANCE, Starter.LAUNCHMODE.DESIGN));
                    RibbonUtils.makeButtonEnabled(ribbonDesignMaintenanceButton, userCanStartProjectApp(IGSSAPPID.AP_MAINTENANCE, Starter.LAUNCHMODE.DESIGN));
                    RibbonUtils.makeButtonVisible(ribbonDesignNotifierButton, isProjectAppAvailableToUser(IGSSAPPID.AP_NOTIFY, Starter.LAUNCHMODE.DESIGN));
                    RibbonUtils.makeButtonEnabled(ribbonDesignNotifierButton, userCanStartProjectApp(IGSSAPPID.AP_NOTIFY, Starter.LAUNCHMODE.DESIGN));
                    RibbonUtils.makeButtonVisible(ribbonDesignWinPagerButton, isProjectAppAvailableToUser(IGSSAPPID.AP_WINPAGER, Starter.LAUNCHMODE.DESIGN));
                    RibbonUtils.makeButtonEnabled(ribbonDesignWinPagerButton, userCanStartProjectApp(IGSSAPPID.AP_WINPAGER, Starter.LAUNCHMODE.DESIGN));
                }
            }
        }

        private void ribbonDesignProjectWizardButton_Click(object sender, EventArgs e)
        {
            doRunProjectWizard(true);
        }

        private void ribbonDesignOpenProjectButton_Click(object sender, EventArgs e)
        {
            doQueryAndOpenProject(true);
        }

        private void ribbonDesignOpenBrowseProjectButton_Click(object sender, EventArgs e)
        {
            doQueryAndOpenProject(true);
        }

        private void ribbonDesignOpenDemoProjectButton_Click(object sender, EventArgs e)
        {
            doOpenDemoProject(true);
        }

        private void ribbonDesignOpenFree50ProjectButton_Click(object sender, EventArgs e)
        {
            doOpenFree50Project(true);
        }

        private void ribbonDesignConnectToServerButton_Click(object sender, EventArgs e)
        {
            doConnectToServerBegin(true, null, null);
        }

        private void ribbonDesignCheckAndInstallButton_Click(object sender, EventArgs e)
        {
            doChelm(true, false);
        }

        private void ribbonDesignSystemConfigurationButton_Click(object sender, EventArgs e)
        {
            bool readOnly = false;
            // If the definition app (AP_CSE) is already running, the configuration app may only
            // start read-only, and only after the user agrees; answering No cancels the launch.
            if (Master.currentProject.starter.isAppRunning(IGSSAPPID.AP_CSE))
            {
                if (DialogResult.Yes != MessageBoxUtils.showQuery(this, MessageBoxButtons.YesNo, Resources.IDS_MASTER_TITLE, Resources.IDS_QUERY_START_IN_READONLY_MODE))
                {
                    return;
                }
                readOnly = true;
            }

            // The ConfigSaved flag is cleared before launch, so a true value read afterwards came
            // from a write made after that point.
            reg.myWritePrivateProfileBoolean("IGSS", "ConfigSaved", false, reg.REGDEST.PROG);
            doStartProjectApp(IGSSAPPID.AP_CONFIGURATION, readOnly ? Starter.LAUNCHMODE.DESIGN_READONLY : Starter.LAUNCHMODE.DESIGN);
            // The flag is read right after doStartProjectApp returns and then cleared again, so it
            // does not carry over to the next launch.
            bool projectChanged = reg.myGetPrivateProfileBoolean("IGSS", "ConfigSaved", false, reg.REGDEST.PROG);
            reg.myWritePrivateProfileBoolean("IGSS", "ConfigSaved", false, reg.REGDEST.PROG);

            // A reload is offered only when a save was flagged and the app was not read-only; for
            // example, a read-only session that reports a save still triggers no prompt.
            if (projectChanged && (!readOnly))
            {
                if (DialogResult.Yes != MessageBoxUtils.showQuery(this, MessageBoxButtons.YesNo, Resources.IDS_MASTER_TITLE, Resources.IDS_QUERY_PROJECT_CHANGE_RESTART))
                {
                    return;
                }

                // The project reloads with the current startMode; answering No keeps the project
                // as it is.
                Master.reloadProject(this, startMode);
            }
        }

        private void ribbonDesignDefinitionButton_Click(object sender, EventArgs e)
        {
            doStartProjectApp(IGSSAPPID.AP_CSE, Starter.LAUNCHMODE.DESIGN);
        }

        private void ribbonDesignUserAdministrationButton_Click(object sender, EventArgs e)
        {
            // The user administration app is started first; everything after it decides whether
            // the running project must pick up the changes.
            doStartProjectApp(IGSSAPPID.AP_ACCESS, Starter.LAUNCHMODE.DESIGN);

            // The station type read from shared memory decides whether a follow-up prompt is
            // needed at all.
            STATION_TYPES myStationType = sharedMem.getStationType();

            // A placeholder station can start the user administration app in Read-Only mode and we will not prompt.
            if (myStationType == STATION_TYPES.PLACEHOLDER)
            {
                return;
            }

            // A single-user backup station can start the user administration app in Read-Only mode and we will not prompt.
            if ((myStationType == STATION_TYPES.PRIMARY || myStationType == STATION_TYPES.BACKUP) && Master.currentProject.com.bStartAsSingleUserBackup)
            {
                return;
            }

            // For an operator station a running project is updated online; otherwise a running
            // project is reloaded. In both cases the user confirms first, and nothing happens when
            // the project is not started.
            if (sharedMem.bIsOperatorEx(false))
            {
                if (Master.currentProject.starter.isStarted())
                {
                    DialogResult dlgRes = MessageBoxUtils.showQuery(this, MessageBoxButtons.YesNo, Resources.IDS_MASTER_TITLE, Resources.IDS_QUERY_PROJECT_CHANGE_RESTART);
                    if (dlgRes != DialogResult.Yes)
                    {
                        return;
                    }

                    Master.currentProject.performOnlineUpdate();
                }
            }
            else
            {
                // Only relevant if we are running in normal mode
                if (Master.currentProject.starter.isStarted())
                {
                    DialogResult dlgRes = MessageBoxUtils.showQuery(this, MessageBoxButtons.YesNo, Resources.IDS_MASTER_TITLE, Resources.IDS_QUERY_PROJECT_CHANGE_RESTART);
                    if (dlgRes != DialogResult.Yes)
                    {
                        return;
                    }
                    Master.reloadProject(this, startMode);
                }
            }
        }

        private void ribbonDesignODBCButton_Click(object sender, EventArgs e)
        {
            doStartProjectApp(IGSSAPPID.AP_ODBCCFG, Starter.LAUNCHMODE.DESIGN);
        }

        private void ribbonDesignSYNCButton_Click(object sender, EventArgs e)
        {
            // The sync server configuration tool is started from the optCB.getIGSSWORK folder,
            // with an error naming the path if that fails.
            string syncPath = Path.Combine(optCB.getIGSSWORK(), "SyncSrvCfg.exe");
            try
            {
                Process.Start(syncPath);
            }
            catch
            {
                MessageBoxUtils.showError(this, Resources.IDS_MASTER_TITLE, Resources.IDS_ERROR_UNABLE_TO_START_SYNC_SERVER_CFG, syncPath);
            }
        }

        private void ribbonDesignOPCButton_Click(object sender, EventArgs e)
        {
            // The OPC server configuration tool is launched the same way from the same folder.
            string opcPath = Path.Combine(optCB.getIGSSWORK(), "IGSSOPCCfg.exe");
            try
            {
                Process.Start(opcPath);
            }
            catch
            {
                MessageBoxUtils.showError(this, Resources.IDS_MASTER_TITLE, Resources.IDS_ERROR_UNABLE_TO_START_OPC_SERVER_CFG, opcPath);
            }
        }

        private void ribbonDesignDashboardButton_Click(object sender, EventArgs e)
        {
            // The mirror of the Home tab's forwarding: while the Home tab is selected, the Home
            // handler runs in RUNTIME mode, and otherwise the app starts in DESIGN mode.
            if (ribbonControl.SelectedRibbonTabItem == ribbonHomeTab)
            {
                ribbonHomeDashboardButton_Click(sender, e);
                return;
            }

            doStartProjectApp(IGSSAPPID.AP_DASHBOARD, Starter.LAUNCHMODE.DESIGN);
        }

        private void ribbonDesignAuditTrailButton_Click(object sender, EventArgs e)
        {
            if (ribbonControl.SelectedRibbonTabItem == ribbonHomeTab)
            {
                ribbonHomeAuditTrailButton_Click(sender, e);
                return;
            }

            doStartProjectApp(IGSSAPPID.AP_AUDITTRAIL, Starter.LAUNCHMODE.DESIGN);
        }

        private void ribbonDesignJobSchedulerButton_Click(object sender, EventArgs e)
        {
            if (ribbonControl.SelectedRibbonTabItem == ribbonHomeTab)
            {
                ribbonHomeJobSchedulerButton_Click(sender, e);
                return;
            }

            doStartProjectApp(IGSSAPPID.AP_JOBSCHEDULER, Starter.LAUNCHMODE.DESIGN);
        }

        private void ribbonDesignMaintenanceButton_Click(object sender, EventArgs e)
        {
            if (ribbonControl.SelectedRibbonTabItem == ribbonHomeTab)
            {
                ribbonHomeMaintenanceButton_Click(sender, e);
                return;
            }

            doStartProjectApp(IGSSAPPID.AP_MAINTENANCE, Starter.LAUNCHMODE.DESIGN);
        }

        private void ribbonDesignNotifierButton_Click(object sender, EventArgs e)
        {
            if (ribbonControl.SelectedRibbonTabItem == ribbonHomeTab)
            {
                ribbonHomeNotifierButton_Click(sender, e);
                return;
            }

            doStartProjectApp(IGSSAPPID.AP_NOTIFY, Starter.LAUNCHMODE.DESIGN);
        }

        private void ribbonDesignWinPagerButton_Click(object sender, EventArgs e)
        {
            if (ribbonControl.SelectedRibbonTabItem == ribbonHomeTab)
            {
                ribbonHomeWinPagerButton_Click(sender, e);
                return;
            }

            // Like the other shared buttons, WinPager starts in DESIGN mode only when the Home tab
            // is not the selected one.
            doStartProjectApp(IGSSAPPID.AP_WINPAGER, Starter.LAUNCHMODE.DESIGN);
        }

        // ------------------------------------------

    }

}
