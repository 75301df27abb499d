/*
 * Drives the main form's Support and Debug ribbon tabs, the right-click popup menu, the taskbar
 * thumbnail buttons, the broadcast dialog and a set of server-selection buttons. The
 * update*Commands methods set visibility and enabled state from whether a project is loaded and
 * what its starter allows. The popup menu, taskbar and ribbon handlers all funnel into the same
 * start, stop, restart and supervise actions. Server buttons are built from a list file named in
 * the registry; clicking one saves the registry server settings once, then connects to the chosen
 * server. restoreSelectedServer writes those saved settings back.
 */
#region

using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using IGSS.Properties;
using Microsoft.WindowsAPICodePack.Taskbar;

#endregion

namespace IGSS
{
  public partial class MainForm
  {
    #region Support Tab

    /// <summary>
    /// Only refreshes buttons while the Support tab is checked. Update and license buttons show
    /// only when no project is loaded or the project is in design mode.
    /// </summary>
    private void updateSupportRibbonCommands()
    {
      if (ribbonSupportTab.Checked)
      {
        RibbonUtils.makeButtonVisible(ribbonSupportUpdateButton, Master.noProjectLoaded() || Master.isDesignMode());

        bool isLicenseAccessable = Master.noProjectLoaded() || Master.isDesignMode();
        RibbonUtils.makeButtonVisible(ribbonSupportLicenseViewButton, isLicenseAccessable);
        RibbonUtils.makeButtonVisible(ribbonSupportLicenseBrowseButton, isLicenseAccessable);
        RibbonUtils.makeButtonVisible(ribbonSupportLicenseDemoButton, isLicenseAccessable);
        RibbonUtils.makeButtonVisible(ribbonSupportLicenseFree50Button, isLicenseAccessable);
      }
    }

    private void ribbonSupportUpdateButton_Click(object sender, EventArgs e)
    {
      // The maintenance access check applies only when a project is loaded; with no project the
      // update goes straight to the confirmation prompt.
      if (Master.anyProjectLoaded() && !Master.currentProject.promptUserAccess(this, AccCtrl.ACCRIGHT.ACCRIGHT_MAINTENANCE, true))
        return;

      if (MessageBoxUtils.showQuery(this, MessageBoxButtons.YesNo, Resources.IDS_MASTER_TITLE, Resources.IDS_QUERY_RUN_UPDATE) != DialogResult.Yes)
        return;
      
      // The update starter is looked up in the work folder, and the form closes right after
      // launching it.
      string fnam = Path.Combine(optCB.getIGSSWORK(), "updatestarter.exe");
      Process.Start(fnam);
      Close();
    }

    private void ribbonSupportLicenseButton_Click(object sender, EventArgs e)
    {
			openLicenseViewerTab();
    }

    private void ribbonSupportLicenseBrowseButton_Click(object sender, EventArgs e)
    {
      // Shares the license install path with the demo and free-50 handlers below; those pass a
      // fixed options file path instead of asking the user.
      doQueryAndInstallLicense(true, true, true);
    }

    private void ribbonSupportLicenseViewButton_Click(object sender, EventArgs e)
    {
      openLicenseViewerTab();
    }

    private void ribbonSupportLicenseDemoButton_Click(object sender, EventArgs e)
    {
      doInstallLicense(true, Master.licenseManager.getDemoOptionsPath(), true, true);
    }

    private void ribbonSupportLicenseFree50Button_Click(object sender, EventArgs e)
    {
      doInstallLicense(true, Master.licenseManager.getFree50OptionsPath(), true, true);
    }

    private void ribbonSupportFAQButton_Click(object sender, EventArgs e)
    {
      InternetUtils.openWebBrowser("http://www.vendor-support.example/support/faq.aspx");
    }

    private void ribbonSupportHASPButton_Click(object sender, EventArgs e)
    {
      InternetUtils.openWebBrowser("http://localhost:1947");
    }

    private void ribbonSupportWebButton_Click(object sender, EventArgs e)
    {
      InternetUtils.openWebBrowser("http://www.vendor-support.example");
    }

    private void ribbonSupportTeamViewerButton_Click(object sender, EventArgs e)
    {
      // Startup TeamViewer QuickSupport:
      if (!TeamViewerUtils.startTeamViewerQuickSupport(optCB.getIGSSWORK()))
      {
        if (TeamViewerUtils.isTeamViewerInstalled())
          TeamViewerUtils.startTeamViewerApplication();
        else
          TeamViewerUtils.startTeamViewerHomePageInBrowser();
      }
    }

    private void ribbonSupportAboutButton_Click(object sender, EventArgs e)
    {
      AccCtrl.about_ctr(Handle);
    }

    private void ribbonHelpButton_Click(object sender, EventArgs e)
    {
      IgssHelp.ShowMainHelp(this, helpFile);
    }

    #endregion

    #region Debug Tab

    private void updateDebugRibbonCommands()
    {
      // The Debug tab is only visible when debugParameterFound is set. Every handler below also
      // checks the flag, so a click does nothing without it.
      RibbonUtils.makeTabVisible(ribbonDebugTab, debugParameterFound);
    }

    private void ribbonDebugExceptionButton_Click(object sender, EventArgs e)
    {
      if (debugParameterFound)
      {
        // Calling a method on a null string throws a NullReferenceException out of this handler.
        string s = null;
        s.Contains("boom");
      }
    }

    private void ribbonDebugMiniNormalButton_Click(object sender, EventArgs e)
    {
      if (debugParameterFound)
      {
        string dumpFileName;
        // Uses the current project's debug helper, so a project must be loaded. The dump file name
        // comes back through the out parameter and is not used here.
        Master.currentProject.dbg.createMiniDumpDefaults(MINIDUMP_DETAILS.MINIDUMP_NORMAL, out dumpFileName);
      }
    }

    private void ribbonDebugMiniFull_Click(object sender, EventArgs e)
    {
      if (debugParameterFound)
      {
        string dumpFileName;
        Master.currentProject.dbg.createMiniDumpDefaults(MINIDUMP_DETAILS.MINIDUMP_FULL, out dumpFileName);
      }
    }

    private void ribbonDebugGC_Click(object sender, EventArgs e)
    {
      if (debugParameterFound)
      {
        GC.Collect();
      }
    }

    private void ribbonDebugTest_Click(object sender, EventArgs e)
    {
      if (debugParameterFound)
      {
        Master.eventStack.addEvent(EventType.MASTER_OPERATOR, "Dette er en test");
        // Raises every warning item from FIRST through LAST inclusive, one after another.
        for (MasterWarningStack.WarningItem c = MasterWarningStack.WarningItem.FIRST; c <= MasterWarningStack.WarningItem.LAST; c++)
        {
          Master.warningStack.raiseWarning(c);
        }
      }
    }

    #endregion

    #region Popup Menu

    private void updatePopupMenuCommands()
    {
      // Start, stop and restart are visible whenever a project is loaded and enabled only when the
      // starter allows that action. The taskbar buttons follow the same rules.
      RibbonUtils.makeButtonVisible(popupMenuStartButton, Master.anyProjectLoaded());
      RibbonUtils.makeButtonVisible(popupMenuStopButton, Master.anyProjectLoaded());
      RibbonUtils.makeButtonVisible(popupMenuRestartButton, Master.anyProjectLoaded());

      RibbonUtils.makeButtonEnabled(popupMenuStartButton, Master.anyProjectLoaded() && Master.currentProject.starter.canStart());
      RibbonUtils.makeButtonEnabled(popupMenuStopButton, Master.anyProjectLoaded() && Master.currentProject.starter.canStop());
      RibbonUtils.makeButtonEnabled(popupMenuRestartButton, Master.anyProjectLoaded() && Master.currentProject.starter.canRestart());

      // Supervise uses separate checks for visibility and enablement, so it can show but stay
      // disabled.
      RibbonUtils.makeButtonVisible(popupMenuSuperviseButton, Master.anyProjectLoaded() && isProjectAppAvailableToUser(IGSSAPPID.SUPERVISE, Starter.LAUNCHMODE.RUNTIME));
      RibbonUtils.makeButtonEnabled(popupMenuSuperviseButton, Master.anyProjectLoaded() && userCanStartProjectApp(IGSSAPPID.SUPERVISE, Starter.LAUNCHMODE.RUNTIME));
    }

    private void popupMenuStartButton_Click(object sender, EventArgs e)
    {
      ribbonHomeStartButton_Click(sender, e);
    }

    private void popupMenuStopButton_Click(object sender, EventArgs e)
    {
      ribbonHomeStopButton_Click(sender, e);
    }

    private void popupMenuRestartButton_Click(object sender, EventArgs e)
    {
      // Restart goes directly to doRestart in manual mode with normal backup, and does not pass
      // through a ribbon handler like Start and Stop do.
      doRestart(MainManualMode.MANUAL, MainBackupMode.NORMAL, 0);
    }

    private void popupMenuSupervise_Click(object sender, EventArgs e)
    {
      doStartProjectApp(IGSSAPPID.SUPERVISE, Starter.LAUNCHMODE.RUNTIME);
    }

    /// <summary>
    /// Top puts the menu's top-left corner at the cursor so it opens downward. Bottom puts its
    /// bottom edge at the cursor so it opens upward. Example: cursor (100, 1050) with a 200x300
    /// menu and Bottom gives rc = (100, 750, 200, 300).
    /// </summary>
    private void showPopupMenuAtMousePosition(PopupMenuAlignment menuAlignment)
    {
      Rectangle rc = new Rectangle();
      Point curpos = Control.MousePosition;
      ButtonItem button = popupMenuRootButton;
      Size menuSize = button.PopupSize;

      switch (menuAlignment)
      {
        case PopupMenuAlignment.Top:
          rc = new Rectangle(curpos.X, curpos.Y, menuSize.Width, menuSize.Height);
          break;

        case PopupMenuAlignment.Bottom:
          rc = new Rectangle(curpos.X, curpos.Y - menuSize.Height, menuSize.Width, menuSize.Height);
          break;
      }

      // The working area of the screen under the cursor is shrunk by 8 pixels on each side before
      // the rectangle is passed to MoveToInside.
      Rectangle screenArea = Screen.GetWorkingArea(curpos);
      screenArea.Inflate(-8, -8);

      rc = RectangleUtils.MoveToInside(rc, screenArea);

      // The form is activated first, then the menu pops up at the adjusted top-left corner.
      Activate();
      button.Popup(rc.Left, rc.Top);
    }

    private void notifyIcon_MouseUp(object sender, MouseEventArgs e)
    {
      if (e.Button == MouseButtons.Right)
      {
        // The tray icon opens the menu upward (Bottom); the status control below opens it downward
        // (Top).
        showPopupMenuAtMousePosition(PopupMenuAlignment.Bottom);
      }
    }

    private void notifyIcon_MouseDoubleClick(object sender, MouseEventArgs e)
    {
      FormUtils.makeFormVisibleAndTopmost(this);
    }

    private void notifyIcon_BalloonTipClicked(object sender, EventArgs e)
    {
      FormUtils.makeFormVisibleAndTopmost(this);
    }

    private void masterStatusControl_ChildMouseUp(object sender, MouseEventArgs e)
    {
      if (e.Button == MouseButtons.Right)
      {
        showPopupMenuAtMousePosition(PopupMenuAlignment.Top);
      }
    }

    #endregion

    #region MS Windows 7 Taskbar

    private void updateTaskBarCommands()
    {
      // Only taskbarStartButton is checked for null; the other thumbnail buttons are used without
      // a check.
      if (!masterAsEnviroment && TaskbarManager.IsPlatformSupported && taskbarStartButton != null)
      {
        taskbarStartButton.Visible = Master.anyProjectLoaded();
        taskbarStopButton.Visible = Master.anyProjectLoaded();
        taskbarRestartButton.Visible = Master.anyProjectLoaded();

        taskbarStartButton.Enabled = Master.anyProjectLoaded() && Master.currentProject.starter.canStart();
        taskbarStopButton.Enabled = Master.anyProjectLoaded() && Master.currentProject.starter.canStop();
        taskbarRestartButton.Enabled = Master.anyProjectLoaded() && Master.currentProject.starter.canRestart();

        taskbarSuperviseButton.Visible = Master.anyProjectLoaded() && isProjectAppAvailableToUser(IGSSAPPID.SUPERVISE, Starter.LAUNCHMODE.RUNTIME);
        taskbarSuperviseButton.Enabled = Master.anyProjectLoaded() && userCanStartProjectApp(IGSSAPPID.SUPERVISE, Starter.LAUNCHMODE.RUNTIME);
      }
    }

    private void taskbarStartButton_Click(object sender, ThumbnailButtonClickedEventArgs e)
    {
      ribbonHomeStartButton_Click(sender, e);
    }

    private void taskbarStopButton_Click(object sender, ThumbnailButtonClickedEventArgs e)
    {
      ribbonHomeStopButton_Click(sender, e);
    }

    private void taskbarRestartButton_Click(object sender, ThumbnailButtonClickedEventArgs e)
    {
      doRestart(MainManualMode.MANUAL, MainBackupMode.NORMAL, 0);
    }

    private void taskbarSuperviseButton_Click(object sender, ThumbnailButtonClickedEventArgs e)
    {
      doStartProjectApp(IGSSAPPID.SUPERVISE, Starter.LAUNCHMODE.RUNTIME);
    }

    #endregion
    
    #region Broadcasts
    private void ribbonHomeBroadcastMessageButton_Click(object sender, EventArgs e)
    {
      // The access-control layer is initialised from the current project's file, the broadcast
      // dialog runs against the window handle, and then the layer is closed. This order is
      // required for each call.
      string fileName = Master.currentProject.getElmFilePath();
      AccCtrl.initAccCtrlFromManaged(fileName);
      AccCtrl.broadcast_ctr(Handle);
      AccCtrl.closeAccCtrl();
    }

    #endregion

    #region Server Selection Buttons

    /// <summary>
    /// An empty registry value means no list file, and then no buttons are added.
    /// </summary>
    private void loadServerSelectionButtons()
    {
      string listFile = reg.myGetPrivateProfileString("IGSS", "ServerListFile", "", reg.REGDEST.HKLM);
      if (listFile.Length > 0)
      {
        try
        {
          string[] lines = File.ReadAllLines(listFile);
          int buttonIndex = 0;
          foreach (string line in lines)
          {
            // Each valid line has exactly one colon. The left part is stored as the Tag ("server
            // station") and the trimmed right part becomes the button text. Example: "srv1
            // st2:Plant A" gives the text "Plant A" and the Tag "srv1 st2". Lines with no colon or
            // with several colons are logged and skipped.
            string[] items = line.Split(':');
            if (items.Length == 2)
            {
              ButtonItem sb = new ButtonItem(String.Format("ServerSelectButton{0}", buttonIndex), items[1].Trim());
              sb.Tag = items[0];
              stationButtons.Add(sb);
              ++buttonIndex;
            }
            else
            {
              Master.logEvent(SEVERITY.ERROR, 0, "Syntax error in list file >{0}< line {1}", listFile, buttonIndex + 1);
            }
          }
          // Click handlers are wired and items are added to the Start button's sub-items only
          // after the whole file has been parsed. A read failure is caught below, so no button
          // from that file is added.
          foreach (ButtonItem anItem in stationButtons)
          {
            anItem.Click += new System.EventHandler(serverSelectionBut_Click);
            ribbonHomeStartButton.SubItems.Add(anItem);
          }
        }

        catch (Exception e)
        {
          Master.logEvent(SEVERITY.ERROR, 0, "Failed to open server list file >{0}< reason {1}", listFile, e.Message);
        }
      }
    }


    /// <summary>
    /// Detaches each handler and sub-item and then empties stationButtons. Load only appends, so
    /// this must run before loading again or the buttons would be duplicated.
    /// </summary>
    private void unloadServerSelectionButtons()
    {
      foreach (ButtonItem anItem in stationButtons)
      {
        anItem.Click -= new System.EventHandler(serverSelectionBut_Click);
        ribbonHomeStartButton.SubItems.Remove(anItem);
      }
      stationButtons.Clear();
    }

    private void serverSelectionBut_Click(object sender, EventArgs e)
    { 
      // Matches by Name against the stored list; the names are ServerSelectButton0,
      // ServerSelectButton1, ... in load order.
      ButtonItem thisButton = (ButtonItem)sender;

      foreach (ButtonItem anItem in stationButtons)
      {
        if (anItem.Name == thisButton.Name)
        {
          // The Tag is split at its first space. iPos must be above 0, so a Tag with no space or
          // one starting with a space is logged as a syntax error.
          int iPos = ((string)anItem.Tag).IndexOf(" ");
          if (iPos > 0)
          {
            // The original registry settings are captured only while startMode is NORMAL.
            // startMode then becomes SERVERSELBUT, so later server clicks do not overwrite the
            // saved originals.
            if (startMode == STARTMODE.NORMAL)
            {
              // only configure once during startup:
              configuredServer = reg.myGetPrivateProfileString("ENVIRONMENT", "IGSSSERVER", "", reg.REGDEST.HKLM);
              configuredDualServer = reg.myGetPrivateProfileString("ENVIRONMENT", "IGSSSERVERDUAL", "", reg.REGDEST.HKLM);
              configuredStation = reg.myGetPrivateProfileString("ENVIRONMENT", "IGSSSTATION", "", reg.REGDEST.HKLM);
              configuredConfig = reg.myGetPrivateProfileString("DEFAULT.TXT", "Config File", "", reg.REGDEST.HKLM);
              configuredConfigPath = reg.myGetPrivateProfileString("DEFAULT.TXT", "Config Directory", "", reg.REGDEST.HKLM);
            }
            startMode = STARTMODE.SERVERSELBUT;

            // Example: Tag "srv1 st2" gives alternativeServer "srv1" and alternativeStation "st2";
            // anything after the first space, spaces included, becomes the station.
            alternativeServer = ((string)anItem.Tag).Substring(0, iPos).Trim();
            alternativeStation = ((string)anItem.Tag).Substring(iPos + 1).Trim();

            // make all changed dependent operations except the opening of the selected project
            doConnectToServerBegin(true, alternativeServer, alternativeStation);

            break;
          }
          else
          {
            // list file line illegal
            Master.logEvent(SEVERITY.ERROR, 0, "Syntax error in server list file {0}", (string)anItem.Tag);
            break;
          }
        }
      }
    }

    /// <summary>
    /// Writes back only when both the saved server and station are non-empty. This means nothing is
    /// written unless a server button was used from NORMAL mode, since that is the only place these
    /// fields are set.
    /// </summary>
    private void restoreSelectedServer()
    {
      if (configuredServer != null && configuredServer.Length > 0 &&
          configuredStation != null && configuredStation.Length > 0)
      {
        reg.myWritePrivateProfileString("ENVIRONMENT", "IGSSSERVER", configuredServer, reg.REGDEST.HKLM);
        reg.myWritePrivateProfileString("ENVIRONMENT", "IGSSSERVERDUAL", configuredDualServer, reg.REGDEST.HKLM);
        reg.myWritePrivateProfileString("ENVIRONMENT", "IGSSSTATION", configuredStation, reg.REGDEST.HKLM);
        reg.myWritePrivateProfileString("DEFAULT.TXT", "Config File", configuredConfig, reg.REGDEST.HKLM);
        reg.myWritePrivateProfileString("DEFAULT.TXT", "Config Directory", configuredConfigPath, reg.REGDEST.HKLM);
      }
    }

    #endregion
  }


}
