/*
 * Reacts to window, culture, DC, starter, event-stack, progress and tab notifications by updating
 * the main form's ribbon commands, navigation panels, status bar, caption and tray or taskbar
 * icons. Handlers that can be raised off the UI thread use Invoke to run their worker method on
 * the UI thread. DC stop and restart commands are not run inside their event:
 * masterSystemCommandFromDC queues them in systemCommandStack and posts systemCommandMessage, and
 * WndProc takes them off the queue one per message. If modal loops are still active,
 * systemCommandTimer re-posts the message later. Report and dashboard controls are created lazily
 * and disposed when the starter stops, so code that uses them checks for null first.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Globalization;
using System.Resources;
using System.Drawing;
using DevComponents.DotNetBar;
using DevComponents.AdvTree;

namespace IGSS
{
public partial class MainForm : DevComponents.DotNetBar.Office2007RibbonForm
{
    /// <summary>
    /// Stores the placement string under "IGSS"/"WindowPlacement" in the user store, but only when
    /// saving window size and position is turned on.
    /// </summary>
    private void formPlacementPlacementChangedEvent(object sender, EventArgs e)
    {
        if (Master.readSaveWindowSizeAndPos())
        {
            string s = formPlacement.getPlacementString();
            reg.myWritePrivateProfileString("IGSS", "WindowPlacement", s, reg.REGDEST.USER);
        }
    }

    /// <summary>
    /// Writes are skipped while mainFormLoaded is false, so size changes made during initial layout
    /// do not overwrite the stored width.
    /// </summary>
    private void clientLeftPanel_SizeChanged(object sender, EventArgs e)
    {
        if (mainFormLoaded && Master.readSaveWindowSizeAndPos())
        {
            reg.myWritePrivateProfileString("IGSS", "LeftPanelWidth", clientLeftPanel.Width.ToString(), reg.REGDEST.USER);
        }
    }

    /// <summary>
    /// Shows the image of the language sub-button whose Tag matches the current three-letter code
    /// on the parent language button. The loop does not break, so the last match wins. If nothing
    /// matches, the previous image stays.
    /// </summary>
    public void updateCurrentLanguage()
    {
        string currentLang = Lang.GetCurrentLanguage3LetterCode();
        foreach (BaseItem item in ribbonHomeChangeLanguageButton.SubItems)
        {
            ButtonItem subButton = item as ButtonItem;
            if ((string)subButton.Tag == currentLang)
            {
                ribbonHomeChangeLanguageButton.Image = subButton.Image;
            }
        }
    }

    /// <summary>
    /// After a UI culture switch, refreshes the language image and the selected ribbon tab, then
    /// rescales and relays out the left navigation. It then re-applies resources only to the report
    /// and dashboard controls that exist, because both are created lazily.
    /// </summary>
    private void cultureManager_UICultureChanged(System.Globalization.CultureInfo newCulture)
    {
        updateCurrentLanguage();
        RibbonUtils.recalcVisibleTab(ribbonControl);

        clientLeftNavigation.PerformAutoScale();
        clientLeftNavigation.PerformLayout();
        clientLeftNavigation.ShowFewerButtons();
        clientLeftNavigation.ShowMoreButtons();
        updateProjectDisplay();
        if (reportUICtrl != null)
        {
            cultureManager.ApplyResources(typeof(CtrlReportUI), reportUICtrl, cultureManager.UICulture);
        }
        if (dashboardUICtrl != null)
        {
            cultureManager.ApplyResources(typeof(CtrlDashboardUI), dashboardUICtrl, cultureManager.UICulture);
        }
    }

    /// <summary>
    /// Only stop, restart and single-user-backup commands are queued; any other DC command is
    /// ignored here. Popups are closed and modal loops ended so the UI thread gets back to the main
    /// message loop, where the posted systemCommandMessage is handled by WndProc.
    /// </summary>
    private void masterSystemCommandFromDC(object sender, Master.SystemCommandEventArgs e)
    {
        switch (e.dcCommand)
        {
            case Defines.GSSDCTOSTARTERMSGCOMMAND.GSSDCISM_STOP_SYSTEM:
            case Defines.GSSDCTOSTARTERMSGCOMMAND.GSSDCISM_START_AS_SINGLE_USER_BACKUP:
            case Defines.GSSDCTOSTARTERMSGCOMMAND.GSSDCISM_RESTART_SERVER:

                Master.logEvent(SEVERITY.DEB, LOGLEVEL.GSS, "Pushing DC system command to stack and terminating any modal message loops");
                systemCommandStack.Add(e);
                
                // A count of 1 means the queue was empty before this command, so the stopwatch is
                // restarted only for the oldest pending command and keeps running while later ones
                // queue up.
                if(systemCommandStack.Count == 1)
                {
                    systemCommandStopwatch.Reset();
                    systemCommandStopwatch.Start();
                }

                FormUtils.closeAllPopupWindows(this);
                
                if (ModalMessageLoop.safeActiveLoops > 0)
                {
                    ModalMessageLoop.terminateAllLoops();
                }
                // Each queued command also posts a message, so more messages than commands can
                // arrive; extra ones find the queue empty in WndProc and fall through.
                Win32.PostMessage(this.Handle, systemCommandMessage, IntPtr.Zero, IntPtr.Zero);
                
                break;
        }
    }

    /// <summary>
    /// Only a change of element areas is acted on. Registry settings are reloaded only if the ELM
    /// file loads, and the using block disposes the loader either way. All commands are then
    /// refreshed with the first visible ribbon tab reselected.
    /// </summary>
    public void configurationChangedFromDC(Defines.GSSDCOPCONFCHANGEDWPARAM param)
    {
        if (param == Defines.GSSDCOPCONFCHANGEDWPARAM.GSSDCJRCC_ELEMENT_AREAS)
        {
            using (ConfigDBLoader loader = new ConfigDBLoader(Master.currentProject.getElmFilePath()))
            {
                if (loader.isLoaded)
                {
                    Master.currentProject.loadRegistrySettings();
                }
            }

            updateAllCommands(true);
            updateProjectDisplay();
            updateCurrentUser();
            updateCurrentLanguage();
        }
    }

    /// <summary>
    /// A one-shot retry: the timer stops itself and re-posts the command message. This gives the
    /// modal loops that WndProc asked to terminate time to unwind.
    /// </summary>
    private void systemCommandTimer_Tick(object sender, EventArgs e)
    {
        systemCommandTimer.Stop();
        Win32.PostMessage(this.Handle, systemCommandMessage, IntPtr.Zero, IntPtr.Zero);
    }

    /// <summary>
    /// Checks custom messages in a fixed order: file-list broadcast, queued DC command, command
    /// line sent or posted by another instance, then application message filters. Each matched case
    /// returns without calling base.WndProc.
    /// </summary>
    protected override void WndProc(ref System.Windows.Forms.Message m)
    {
        int broadcastMessageID = (int)broadcastMessage;
        int systemCommandMessageID = (int)systemCommandMessage;
        // The broadcast only counts when wParam is IAM_FILE_LISTS_MODIFIED. lParam then carries
        // the DATASERVERFILE value passed on to dataServerFilesChanged.
        if (m.Msg == broadcastMessageID && m.WParam.ToInt32() == (int)Defines.GSSINTERNALAPPMESSAGE.IAM_FILE_LISTS_MODIFIED)
        {
            int parm = m.LParam.ToInt32();
            dataServerFilesChanged((Defines.DATASERVERFILE)parm);
            return;
        }

        // When the queue is empty, the command message is not consumed here and continues through
        // the checks below.
        if (m.Msg == systemCommandMessageID && systemCommandStack.Count > 0)
        {
            // A stop or restart cannot run while a modal loop is active. The command stays at the
            // head of the queue, the loops are told to end, and the timer re-posts the message.
            if (ModalMessageLoop.safeActiveLoops > 0)
            {
                ModalMessageLoop.terminateAllLoops();
                systemCommandTimer.Start();
                return;
            }

            // The queue is first in, first out: the oldest command is taken from index 0 and
            // removed before it runs.
            Master.SystemCommandEventArgs args = systemCommandStack[0];
            systemCommandStack.RemoveAt(0);

            switch (args.dcCommand)
            {
                case Defines.GSSDCTOSTARTERMSGCOMMAND.GSSDCISM_STOP_SYSTEM:
                    Master.logEvent(SEVERITY.DEB, LOGLEVEL.MIN, "Processing STOP_SYSTEM command from DC");
                    // The flag is true only for the duration of the doStop or doRestart call,
                    // marking that the action came from a DC command.
                    systemCommandBeingProcessed = true;
                    doStop(MainManualMode.AUTO, IGSSUSER.UNKNOWN, false);
                    systemCommandBeingProcessed = false;
                    break;
                case Defines.GSSDCTOSTARTERMSGCOMMAND.GSSDCISM_RESTART_SERVER:
                    Master.logEvent(SEVERITY.DEB, LOGLEVEL.MIN, "Processing RESTART_SERVER command from DC");
                    systemCommandBeingProcessed = true;
                    doRestart(MainManualMode.AUTO,
                                MainBackupMode.NORMAL, IGSSUSER.UNKNOWN);
                    systemCommandBeingProcessed = false;
                    break;
                case Defines.GSSDCTOSTARTERMSGCOMMAND.GSSDCISM_START_AS_SINGLE_USER_BACKUP:
                    Master.logEvent(SEVERITY.DEB, LOGLEVEL.MIN, "Processing START_AS_SINGLE_USER_BACKUP command from DC");
                    systemCommandBeingProcessed = true;
                    doRestart(MainManualMode.AUTO,
                                MainBackupMode.SINGLE_USER_BACKUP, IGSSUSER.UNKNOWN);
                    systemCommandBeingProcessed = false;
                    break;

                default:
                    // Only reachable if an unqueued command type gets into the stack; it is logged
                    // and dropped.
                    Master.logEvent(SEVERITY.ERR, LOGLEVEL.MIN, "Unsupported system command {0} recieved in MainForm.WndProc", args.dcCommand);
                    break;
            }

            // One command is run per message. If more remain, the same message is re-posted, so
            // each command starts from a fresh dispatch. Example: stop then restart queued gives
            // stop on this message and restart on the re-posted one.
            if (systemCommandStack.Count > 0)
            {
                Win32.PostMessage(m.HWnd, (uint)m.Msg, m.WParam, m.LParam);
                return;
            }
        }

        // A command line sent by another instance is always consumed. It is stored only when a
        // project with a communication object is loaded; otherwise it is discarded.
        if (comCB.isSentCommandLineFromOtherInstance(ref m))
        {
            // this mean some attempted to start this progam with a filename passed in command line. 
            if (Master.anyProjectLoaded() &&
                Master.currentProject.com != null)
            {
                Master.currentProject.com.storeSentCommandLineFromOtherInstance(ref m);
            }
            return;
        }

        // A posted command line is handled only with a loaded project that has a communication
        // object. Its strings replace Master.appArguments and are processed as not at program
        // start. Without such a project the message falls through to the filters and the base
        // handler.
        if (comCB.isPostedCommandLineFromOtherInstance(ref m) &&
            Master.anyProjectLoaded() &&
            Master.currentProject.com != null)
        {
            string[] postedCommandStrings = Master.currentProject.com.getPostedCommandStringsFromOtherInstance(ref m);
            Arguments postedArgs = new Arguments(postedCommandStrings);
            Master.appArguments = postedArgs;
            processArguments(false);
            return;
        }

        // Gives registered application message filters a chance; a filter that reports the message
        // as handled stops it from reaching the base handler.
        bool handled = Application.FilterMessage(ref m);
        if (handled)
        {
            return;
        }

        base.WndProc(ref m);
    }

    /// <summary>
    /// Only a bare F12 with no Shift, Control or Alt opens the start page. Marking it handled keeps
    /// the key from further processing.
    /// </summary>
    private void MainForm_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.F12 &&
            !e.Shift && !e.Control && !e.Alt)
        {
            openIGSSHomePage();
            e.Handled = true;
        }
    }

    /// <summary>
    /// When called for another instance (programStarting false), the form is brought to the front
    /// first. The .elm file parameter, if present and non-empty, is opened.
    /// </summary>
    private void processArguments(bool programStarting)
    {
        if (!programStarting)
        {
            FormUtils.makeFormVisibleAndTopmost(this);
        }

        string openProjectFile = Master.appArguments.getFileParameter(".elm");
        if (openProjectFile != null && !StringUtils.IsEmpty(openProjectFile))
        {
            // A password is asked for only outside program start and when "-noquery" is absent.
            // Example: another instance passing "plant.elm -noquery" opens it without a query, and
            // at startup there is never a query.
            bool queryPassword = !programStarting && !Master.appArguments.parameterFound("-noquery");
            doOpenProject(true, openProjectFile, null, Master.masterMode, null, queryPassword, AUTOCHELMMODE.ASK_USER);
        }
    }

    private void MRUProjectsListChangedEvent(object sender, EventArgs e)
    {
        populateMRUMenu();
    }

    /// <summary>
    /// Shows one MRU button per list entry, with the file as text and the list index as Tag, and
    /// hides the remaining buttons up to index 7. Example: three entries show buttons 0 to 2 and
    /// hide 3 to 7.
    /// </summary>
    private void populateMRUMenu()
    {
        for (int i = 0; i < Master.MRUProjects.itemList.Count; i++)
        {
            mruButtons[i].Text = Master.MRUProjects.itemList[i].File;
            mruButtons[i].Tag = i;
            mruButtons[i].Visible = true;
        }

        for (int i = Master.MRUProjects.itemList.Count; i < 8; i++)
        {
            mruButtons[i].Visible = false;
        }
    }

    /// <summary>
    /// The timer disables itself on its first tick, so the auto start is attempted once. With no
    /// project loaded nothing starts and autoStartAsBasic is left as it was.
    /// </summary>
    private void autoStartTimer_Tick(object sender, EventArgs e)
    {
        autoStartTimer.Enabled = false;
        
        if (Master.anyProjectLoaded())
        {
            doStart(MainManualMode.AUTO, MainBackupMode.NORMAL, autoStartAsBasic ? MainBasicMode.BASIC : MainBasicMode.AUTO, IGSSUSER.UNKNOWN);

            // The basic-mode request is cleared after it is used, so a later auto start runs in
            // AUTO basic mode unless the flag is set again.
            autoStartAsBasic = false;
        }
    }

    /// <summary>
    /// Refreshes every command group, then the start page, popup and taskbar commands.
    /// selectFirstVisible is true after configuration or COM-load changes and false after user or
    /// starter-state changes, which keeps the current ribbon tab.
    /// </summary>
    private void updateAllCommands(bool selectFirstVisible)
    {
        updateDonutCommands();
        updateHomeRibbonCommands();
        updateRuntimeRibbonCommands();
        updateSetupRibbonCommands();
        updateSupportRibbonCommands();
        updateDebugRibbonCommands();
        
        if (selectFirstVisible)
        {
            ribbonControl.SelectFirstVisibleRibbonTab();
        }
        if (startPage != null)
        {
            startPage.updateCommands();
        }
        updatePopupMenuCommands();
        updateTaskBarCommands();
    }

    private void currentProjectUserChangedEvent(object sender, Project.UserChangeEventArgs e)
    {
        // The event may be raised on another thread. Invoke runs the worker synchronously on the
        // UI thread, and the same pattern is used by the other handlers ending in Event.
        if (this.InvokeRequired)
        {
            this.Invoke(new Project.invokeUserChanged(currentProjectUserChanged), sender, e);
        }
        else
            currentProjectUserChanged(sender, e);
    }

    private void currentProjectUserChanged(object sender, Project.UserChangeEventArgs e)
    {
        updateCurrentUser();
        updateAllCommands(false);
    }

    /// <summary>
    /// The user label is hidden when no project is loaded or login is disabled. Otherwise it is
    /// enabled only while a user is logged in, and then shows that user's name, or the no-user
    /// resource text when nobody is logged in. Invalidate repaints the status bar immediately.
    /// </summary>
    private void updateCurrentUser()
    {
        if (!Master.anyProjectLoaded() || !Master.currentProject.isLoginEnabled())
        {
            statusUserLabel.Visible = false;
            // update the status bar at once
            statusBar.Invalidate();
        }
        else
        {
            statusUserLabel.Enabled = Master.currentProject.anyUserLoggedIn();
            if (statusUserLabel.Enabled)
            {
                statusUserLabel.Text = Master.currentProject.getUserNameFromUserID(Master.currentProject.getUserLoggedInID());
            }
            else
            {
                statusUserLabel.Text = Properties.Resources.IDS_NO_USER_LOGGED_ON;
            }
            statusUserLabel.Visible = true;

            // update the status bar at once
            statusBar.Invalidate();
        }
    }

    /// <summary>
    /// Recomputes warnings and status first, then sets navigation buttons, status text and caption
    /// from the current project. It finishes with the license warning.
    /// </summary>
    private void updateProjectDisplay()
    {
        Master.updateWarnings();
        masterStatusControl.updateStarterStatus();
        masterStatusControl.updateWarningStatus();

        if (Master.anyProjectLoaded())
        {
            if (Master.currentProject.areReportsAvailableToUser())
            {
                clientNavigationReportsButton.Visible = true;
            }
            else
            {
                clientNavigationReportsButton.Visible = false;
            }

            if (Master.currentProject.isAppAvailableToUser(IGSSAPPID.RUNTIME, Starter.LAUNCHMODE.DESIGN))
            {
                clientNavigationDashboardsButton.Visible = true;
            }
            else
            {
                clientNavigationDashboardsButton.Visible = false;
            }

            // Calls ShowMoreButtons a fixed ten times so the navigation bar shows as many buttons
            // as it will take. The loop is bounded rather than checking a count.
            const int maxTryOutMoreButtons = 10;
            for (int i = 0; i < maxTryOutMoreButtons; i++)
            {
                clientLeftNavigation.ShowMoreButtons();
            }
            
            // Status text priority: the connect-to-server text for the default connect project,
            // else the ELM path in design mode, else empty.
            if (Master.currentProject.isDefaultConnectProject())
            {
                setStatusText(Properties.Resources.IDS_CONNECT_TO_SERVER_STATUS);
            }
            else if (Master.isDesignMode())
            {
                setStatusText(Master.currentProject.getElmFilePath());
            }
            else
            {
                setStatusText("");
            }

            string caption = defaultCaption;
            string shortProjectName = Master.currentProject.getShortProjectName();
            string stationName = Master.currentProject.getStationName();

            // The caption is built as defaultCaption, then short project name, then station name,
            // joined with " - " delimiters in that order.
            caption = StringUtils.AppendWithDelimiter(caption, " - ", shortProjectName);
            caption = StringUtils.AppendWithDelimiter(caption, " - ", stationName);

            this.Text = caption;
        }
        else
        {
            setStatusText("");
            
            this.Text = defaultCaption;

            // With no project loaded, Help becomes the selected navigation entry and the
            // server-dependent buttons are hidden.
            clientNavigationHelpButton.Checked = true;
            clientNavigationReportsButton.Visible = false;
            clientNavigationDashboardsButton.Visible = false;
        }

        // The demo text takes precedence when both licenses are reported. With neither, the label
        // keeps its old text but is hidden.
        bool demoLicense = Master.isDemoLicense();
        bool free50License = Master.isFree50License();
        if(demoLicense)
        {
            statusDemoWarning.Text = Properties.Resources.IDS_STATUS_DEMO_LICENSE_INSTALLED;
        }
        else if(free50License)
        {
            statusDemoWarning.Text = Properties.Resources.IDS_STATUS_FREE50_LICENSE_INSTALLED;
        }
        statusDemoWarning.Visible = ( demoLicense || free50License );
        

        // update the status bar at once
        statusBar.Invalidate();
    }

    private void setEventText(EventType eventType, string errorText, string detailsText)
    { Master.eventStack.addEvent(eventType, errorText, detailsText); }

    private void eventControlDetailsClickedEvent(object sender, EventArgs e)
    {
        openEventLogTab(true);
    }

    private void eventStackEventAddedEvent(object sender, EventAddedArgs e)
    {
        if (this.InvokeRequired)
        {
            this.Invoke(new EventStack.invokeEventAdded(eventStackEventAdded), sender, e);
        }
        else
        {
            eventStackEventAdded(sender, e);
        }
    }

    /// <summary>
    /// Refreshes the icons for every added event. A tray balloon is shown only for errors and
    /// warnings while minimized and not in environment mode. It uses the event's local time as
    /// title and joins up to its first two texts with a newline, with a 30000 ms timeout.
    /// </summary>
    private void eventStackEventAdded(object sender, EventAddedArgs e)
    {
        updateApplicationIcons();

        // balloon events and warnings when in System tray
        if (!masterAsEnviroment &&
            this.WindowState == FormWindowState.Minimized)
        {
            if (e.eventItem.eventType == EventType.ERROR ||
                e.eventItem.eventType == EventType.WARNING)
            {
                ToolTipIcon iconType = e.eventItem.getToolTipIcon();
                string title = e.eventItem.getLocalTimeString();
                string text = "";
                if (e.eventItem.eventTexts.Length >= 1)
                {
                    text = e.eventItem.eventTexts[0];
                }
                if (e.eventItem.eventTexts.Length >= 2)
                {
                    text += "\n" + e.eventItem.eventTexts[1];
                }

                notifyIcon.ShowBalloonTip(30000, title, text, iconType);
            }
        }
    }

    private void eventStackEventDeletedEvent(object sender, EventDeletedArgs e)
    {
        if (this.InvokeRequired)
        {
            this.Invoke(new EventStack.invokeEventDeleted(eventStackEventDeleted), sender, e);
        }
        else
        {
            eventStackEventDeleted(sender, e);
        }
    }

    private void eventStackEventDeleted(object sender, EventDeletedArgs e)
    {
        updateApplicationIcons();
    }

    private void warningStackEventAddedEvent(object sender, EventAddedArgs e)
    {
        if (this.InvokeRequired)
        {
            this.Invoke(new EventStack.invokeEventAdded(warningStackEventAdded), sender, e);
        }
        else
        {
            warningStackEventAdded(sender, e);
        }
    }

    private void warningStackEventAdded(object sender, EventAddedArgs e)
    {
        updateApplicationIcons();
    }

    private void warningStackEventDeletedEvent(object sender, EventDeletedArgs e)
    {
        if (this.InvokeRequired)
        {
            this.Invoke(new EventStack.invokeEventDeleted(warningStackEventDeleted), sender, e);
        }
        else
        {
            warningStackEventDeleted(sender, e);
        }
    }

    private void warningStackEventDeleted(object sender, EventDeletedArgs e)
    {
        updateApplicationIcons();
    }

    /// <summary>
    /// The last applied severity is cached as an int in notifyIcon.Tag. Icons change only when the
    /// worst event or warning differs from it, and a null Tag forces the first update. Example: two
    /// WARNING updates in a row change the icons once.
    /// </summary>
    private void updateApplicationIcons()
    {
        if (!masterAsEnviroment)
        {
            EventType worstEventOrWarning = Master.getWorstEventOrWarning();
            if (notifyIcon.Tag == null ||
                Convert.ToInt32(notifyIcon.Tag) != (int)worstEventOrWarning)
            {
                Icon normalIcon;
                Icon overlayIcon;
                switch (worstEventOrWarning)
                {
                    case EventType.NOTIFICATION:
                        normalIcon = Properties.Resources.MASTER_NOTIFICATION_ICON;
                        overlayIcon = Properties.Resources.MASTER_NOTIFICATION_OVERLAY;
                        break;
                    case EventType.WARNING:
                        normalIcon = Properties.Resources.MASTER_WARNING_ICON;
                        overlayIcon = Properties.Resources.MASTER_WARNING_OVERLAY;
                        break;
                    case EventType.ERROR:
                        normalIcon = Properties.Resources.MASTER_ERROR_ICON;
                        overlayIcon = Properties.Resources.MASTER_ERROR_OVERLAY;
                        break;
                    // Any type not listed falls into the UNKNOWN case: normal icon and a null
                    // overlay, which clears a previous taskbar overlay.
                    default:
                    case EventType.UNKNOWN:
                        normalIcon = Properties.Resources.MASTER_NORMAL_ICON;
                        overlayIcon = null;
                        break;
                }

                notifyIcon.Icon = normalIcon;
                notifyIcon.Tag = (int)worstEventOrWarning;

                // Where the taskbar API is supported, severity is shown as an overlay and the form
                // icon is left alone. Otherwise the form icon itself is replaced and the border
                // redrawn to show it.
                if (Microsoft.WindowsAPICodePack.Taskbar.TaskbarManager.IsPlatformSupported)
                {
                    Microsoft.WindowsAPICodePack.Taskbar.TaskbarManager.Instance.SetOverlayIcon(this.Handle, overlayIcon, null);
                }
                else
                {
                    Icon = normalIcon;
                    RedrawBorder();
                }
            }
        }
    }

    /// <summary>
    /// Passes the current master mode to the help control, and to the start page only if it has
    /// been created.
    /// </summary>
    private void updateToMasterMode()
    {
        masterHelpControl.makeHelpAvailableForMasterMode(Master.masterMode);
        if (startPage != null)
        {
            startPage.updateFromMasterMode(Master.masterMode);
        }
    }

    /// <summary>
    /// Creates the report and dashboard controls only when their navigation button is visible and
    /// no control exists yet, and hides the placeholder labels. Repeated calls do not create
    /// duplicates. disableServerDependentPanels undoes this.
    /// </summary>
    private void enableServerDependentPanels()
    {
        if (clientNavigationReportsButton.Visible &&
            reportUICtrl == null)
        {
            reportUICtrl = new CtrlReportUI();
            reportUICtrl.init(true);
            clientNavigationReportsPanel.Controls.Add(reportUICtrl);
            reportUICtrl.Dock = DockStyle.Fill;
            clientNavigationReportsLabel.Visible = false;
        }
        if (clientNavigationDashboardsButton.Visible &&
            dashboardUICtrl == null)
        {
            dashboardUICtrl = new CtrlDashboardUI();
            dashboardUICtrl.init(true);
            clientNavigationDashboardsPanel.Controls.Add(dashboardUICtrl);
            dashboardUICtrl.Dock = DockStyle.Fill;
            clientNavigationDashboardsLabel.Visible = false;
        }

        // if we were just started and help was selected, switch to the
        // reporting panel or to the dashbrdgs panel
        if (clientNavigationHelpButton.Checked)
        {
            if (clientNavigationReportsButton.Visible)
            {
                clientNavigationReportsButton.Checked = true;
            }
            else if (clientNavigationDashboardsButton.Visible)
            {
                clientNavigationDashboardsButton.Checked = true;
            }
        }
    }

    /// <summary>
    /// Disposes the server-dependent controls and sets them to null so the next enable recreates
    /// them. Their placeholder labels are shown again.
    /// </summary>
    private void disableServerDependentPanels()
    {
        // remove reporting panel if it is existing
        if (reportUICtrl != null)
        {
            clientNavigationReportsLabel.Visible = true;
            reportUICtrl.Dispose();
            reportUICtrl = null;
        }
        if (dashboardUICtrl != null)
        {
            clientNavigationDashboardsLabel.Visible = true;
            dashboardUICtrl.Dispose();
            dashboardUICtrl = null;
        }
    }

    /// <summary>
    /// fileAction is not inspected: any file-list change repopulates the dashboard list, if the
    /// dashboard control exists.
    /// </summary>
    private void dataServerFilesChanged(Defines.DATASERVERFILE fileAction)
    {
        if (dashboardUICtrl != null)
        {
            dashboardUICtrl.populateList();
        }
    }

    private void starterStartedEvent(object sender, EventArgs e)
    {
        if (this.InvokeRequired)
        {
            this.Invoke(new Starter.invokeStarted(starterStarted), sender, e);
        }
        else
        {
            starterStarted(sender, e);
        }
    }

    private void starterStarted(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// The packet manager is stopped on the thread that raised the event, before the UI work is
    /// marshalled. The communications tab slot is null when that tab was never opened or has been
    /// closed.
    /// </summary>
    private void starterStoppingEvent(object sender, EventArgs e)
    {
        // stop COM
        if(tabControls[(int)TABTYPES.COMMUNICATIONS] != null)
        {
            ClientCommunicationsControl comControl = (ClientCommunicationsControl)tabControls[(int)TABTYPES.COMMUNICATIONS];
            if(comControl.isPacketMgrStarted())
            {
                comControl.StopPacketMgr();
            }
        }

        if (this.InvokeRequired)
        {
            this.Invoke(new Starter.invokeStopping(starterStopping), sender, e);
        }
        else
        {
            starterStopping(sender, e);
        }
    }

    private void starterStopping(object sender, EventArgs e)
    {
        disableServerDependentPanels();
    }

    private void starterActionChangedEvent(object sender, Starter.ActionChangeEventArgs e)
    {
        if (this.InvokeRequired)
        {
            this.Invoke(new Starter.invokeActionChanged(starterActionChanged), sender, e);
        }
        else
        {
            starterActionChanged(sender, e);
        }
    }

    private void starterActionChanged(object sender, Starter.ActionChangeEventArgs e)
    {
        Master.updateWarnings();
    }
    
    private void starterStateChangedEvent(object sender, Starter.StateChangeEventArgs e)
    {
        if (this.InvokeRequired)
        {
            this.Invoke(new Starter.invokeStateChanged(starterStateChanged), sender, e);
        }
        else
        {
            starterStateChanged(sender, e);
        }
    }

    /// <summary>
    /// Non-operator projects enable the report and dashboard panels once the core has started.
    /// Operator projects wait for net activation in starterNetStateChanging.
    /// </summary>
    private void starterStateChanged(object sender, Starter.StateChangeEventArgs e)
    {
        if (e.newState == Starter.STARTERSTATE.STARTED_CORE &&
            !Master.currentProject.isOperator())
        {
            enableServerDependentPanels();
        }
        Master.updateWarnings();
        updateAllCommands(false);
    }

    private void starterNetStateChangingEvent(object sender, Starter.NetStateChangeEventArgs e)
    {
        if (this.InvokeRequired)
        {
            this.Invoke(new Starter.invokeNetStateChanging(starterNetStateChanging), sender, e);
        }
        else
        {
            starterNetStateChanging(sender, e);
        }
    }

    private void starterNetStateChanging(object sender, Starter.NetStateChangeEventArgs e)
    {
        if (e.newState == Defines.NET_STATES.NET_STATE_ACTIVATED &&
            Master.currentProject.isOperator())
        {
            enableServerDependentPanels();
        }
        Master.updateWarnings();
        updateAllCommands(false);
    }

    private void starterNotificationEvent(object sender, Starter.NotificationEventArgs e)
    {
        if (this.InvokeRequired)
        {
            this.Invoke(new Starter.invokeNotification(starterNotification), sender, e);
        }
        else
        {
            starterNotification(sender, e);
        }
    }

    /// <summary>
    /// Progress-type notifications replace the status progress text. Start, terminate and general
    /// errors are recorded as WARNING events with the notification text and error details. Other
    /// types are ignored.
    /// </summary>
    private void starterNotification(object sender, Starter.NotificationEventArgs e)
    {
        switch (e.notificationType)
        {
            default:
                break;
            case Starter.NOTIFICATIONTYPE.STARTING_APP:
            case Starter.NOTIFICATIONTYPE.APP_STARTED:
            case Starter.NOTIFICATIONTYPE.TERMINATING_APP:
            case Starter.NOTIFICATIONTYPE.APP_TERMINATED:
            case Starter.NOTIFICATIONTYPE.NOTIFICATION:
                Starter.NotificationEventArgs ee = (Starter.NotificationEventArgs)e;
                setProgressText(ee.notificationText);
                break;
            case Starter.NOTIFICATIONTYPE.START_FAILED:
            case Starter.NOTIFICATIONTYPE.TERMINATE_FAILED:
            case Starter.NOTIFICATIONTYPE.ERROR:
                Starter.ErrorEventArgs ne = e as Starter.ErrorEventArgs;
                setEventText(EventType.WARNING, ne.notificationText, ne.errorText);
                break;
        }
    }

    private void starterFileTransferEvent(object sender, Starter.FileTransferEventArgs e)
    {
        if (this.InvokeRequired)
        {
            this.Invoke(new Starter.invokeFileTransfer(starterFileTransfer), sender, e);
        }
        else
        {
            starterFileTransfer(sender, e);
        }
    }

    /// <summary>
    /// The transfer display is updated for every state. For the default connect project only,
    /// DETACHED ends the connect as successful and DOWNLOAD_FAILED ends it as failed.
    /// </summary>
    private void starterFileTransfer(object sender, Starter.FileTransferEventArgs e)
    {
        masterStatusControl.updateTransferStatusNow(e);
        switch (e.transferState)
        {
            case Defines.FT_STATE.DETACHED:
                if (Master.anyProjectLoaded() && Master.currentProject.isDefaultConnectProject())
                {
                    doConnectToServerEnd(true);
                }
                break;
            case Defines.FT_STATE.DOWNLOAD_FAILED:
                if (Master.anyProjectLoaded() && Master.currentProject.isDefaultConnectProject())
                {
                    doConnectToServerEnd(false);
                }
                break;
            default:
                break;
        }
    }

    private void starterComStateChangedEvent(object sender, Starter.ComStateChangedEventArgs e)
    {
        if (this.InvokeRequired)
        {
            this.Invoke(new Starter.invokeComStateChange(starterComStateChanged), sender, e);
        }
        else
        {
            starterComStateChanged(sender, e);
        }
    }

    private void starterComStateChanged(object sender, Starter.ComStateChangedEventArgs e)
    {
        // Masks both states to the COM_LOADED bit, so only loading or unloading COM reselects the
        // ribbon tab. Example: old 0 and new COM_LOADED refreshes commands; old COM_LOADED and new
        // COM_LOADED plus other flags does not.
        if( (e.newState & Defines.START_COM_RESULT.COM_LOADED) != (e.oldState & Defines.START_COM_RESULT.COM_LOADED) )
        {
            updateAllCommands(true);
        }
        Master.updateWarnings();
    }

    private void setStatusText(string statusText)
    {
        // access status bar panel to set text
        statusTextLabel.Text = statusText;

        // update the status bar at once
        statusBar.Invalidate();
    }

    private void progressManagerProgressBeginEvent(object sender, EventArgs e)
    {
        if (this.InvokeRequired)
        {
            this.Invoke(new ProgressManager.invokeProgressBegin(progressManagerProgressBegin), sender, e);
        }
        else
        {
            progressManagerProgressBegin(sender, e);
        }
    }

    /// <summary>
    /// Replaces the status text with a marquee bar and progress label. RecalcLayout reflows the
    /// status bar for the new items, and outside environment mode the taskbar shows indeterminate
    /// progress. progressManagerProgressEnd reverses each step.
    /// </summary>
    private void progressManagerProgressBegin(object sender, EventArgs e)
    {
        statusTextLabel.Visible = false;
        statusProgressBar.ProgressType = eProgressItemType.Marquee;
        statusProgressBar.Visible = true;
        statusProgressLabel.Visible = true;

        statusBar.RecalcLayout();

        if (!masterAsEnviroment)
        {
            if (Microsoft.WindowsAPICodePack.Taskbar.TaskbarManager.IsPlatformSupported)
            {
                Microsoft.WindowsAPICodePack.Taskbar.TaskbarManager.Instance.SetProgressState(Microsoft.WindowsAPICodePack.Taskbar.TaskbarProgressBarState.Indeterminate);
            }
        }
    }

    private void progressManagerProgressEndEvent(object sender, EventArgs e)
    {
        if (this.InvokeRequired)
        {
            this.Invoke(new ProgressManager.invokeProgressEnd(progressManagerProgressEnd), sender, e);
        }
        else
        {
            progressManagerProgressEnd(sender, e);
        }
    }

    private void progressManagerProgressEnd(object sender, EventArgs e)
    {
        statusProgressLabel.Visible = false;
        statusProgressBar.Visible = false;
        statusTextLabel.Visible = true;

        statusBar.RecalcLayout();

        if (!masterAsEnviroment)
        {
            if (Microsoft.WindowsAPICodePack.Taskbar.TaskbarManager.IsPlatformSupported)
            {
                Microsoft.WindowsAPICodePack.Taskbar.TaskbarManager.Instance.SetProgressState(Microsoft.WindowsAPICodePack.Taskbar.TaskbarProgressBarState.NoProgress);
            }
        }
    }

    public void setProgressText(string progressText)
    {
        // access status bar panel to set text
        statusProgressLabel.Text = progressText;

        // update the status bar at once
        statusBar.Invalidate();
    }

    /// <summary>
    /// Clears the slot holding the closing control so code checking tabControls for null creates a
    /// new control next time. Only the first matching slot is cleared.
    /// </summary>
    private void clientTabClosingEvent(object sender, ClientTabControl.TabClosingEventArgs e)
    {
        for (int i = 0; i < tabControls.Length; i++)
        {
            if (tabControls[i] == e.clientControl)
            {
                tabControls[i] = null;
                break;
            }
        }
    }

    /// <summary>
    /// Reuses the INFO tab if it is open. Otherwise it creates the start page, registers it in the
    /// INFO slot and subscribes its project, open and create events, which happens once per created
    /// page.
    /// </summary>
    private void openIGSSHomePage()
    {
        if (tabControls[(int)TABTYPES.INFO] != null)
        {
            clientTabControl.selectTabControl(tabControls[(int)TABTYPES.INFO]);
        }
        else
        {
            startPage = new ClientStartPageControl();

            clientTabControl.addTabControl(startPage, false);
            tabControls[(int)TABTYPES.INFO] = startPage;

            startPage.ProjectClickedEvent += new EventHandler<ClientStartPageControl.ProjectEventArgs>(
                    startPageProjectClickedEvent);
            startPage.OpenProjectClickedEvent += new EventHandler<EventArgs>(
                    startPageOpenProjectClickedEvent);
            startPage.CreateProjectClickedEvent += new EventHandler<EventArgs>(
                    startPageCreateProjectClickedEvent);
        }
    }

    private void startPageCreateProjectClickedEvent(object sender, EventArgs e)
    {
        doRunProjectWizard(true);
    }

    void startPageOpenProjectClickedEvent(object sender, EventArgs e)
    {
        doQueryAndOpenProject(true);
    }

    /// <summary>
    /// Opens the clicked project's ELM file in the current master mode with a password query and
    /// asks the user about the ELM mode.
    /// </summary>
    void startPageProjectClickedEvent(object sender, ClientStartPageControl.ProjectEventArgs e)
    {
        doOpenProject(true, e.elmFile, null, Master.masterMode, null, true, AUTOCHELMMODE.ASK_USER);
    }
}
}
