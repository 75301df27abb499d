/*
 * Hosts the dashboard window: it attaches to shared memory, loads the dashboard configuration from
 * the local setup or a manually chosen server, and keeps one current WidgetContainer docked in
 * clientPanel. Command-line arguments, read at start-up or posted later by another instance
 * through WndProc, decide whether the form runs in view or design mode and which dashboard file is
 * opened, created or renamed. Each path that replaces the dashboard runs checkDirtyAndQuerySave
 * and saves on Yes, then goes through changeWidgetContainer, which takes down the old container
 * and hooks up the new one. enableControls is rerun after each change to bring the ribbon buttons
 * in line with m_editMode and the current container. checkConfState drops or rebuilds the
 * configuration as the COM_MCLIENT state flag changes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DashBoard;
using Resources = IGSS.Properties.Resources;

namespace IGSS
{
    public partial class MainForm : Office2007RibbonForm, IMessageFilter
    {
        private PageSettings m_pageSettings = new PageSettings();
        private PrinterSettings m_printSettings = new PrinterSettings();

        /// <summary>
        /// Stores the form in the shared app reference and parses the start-up arguments. It then
        /// attaches to shared memory, which fills m_com, m_sc and m_dbg. The later handlers use
        /// these three fields, so construction must finish before Load runs.
        /// </summary>
        public MainForm()
        {
            InitializeComponent();
            app = this;

            m_appArguments = new Arguments(Program.argumentStrings);

            // The designer caption is kept so updateCaption can rebuild the title as "name -
            // caption" without names piling up on each other.
            m_caption = Text;
            m_cancel = false;
            m_widgetContainer = null;

            // The offset and graph spans accept the full TimeSpan range, negatives included, while
            // the picker is floored at zero so it cannot hold a negative duration.
            timeSpanOfs_DontTranslate.MinValue = new TimeSpan(TimeSpan.MinValue.Ticks);
            timeSpanOfs_DontTranslate.MaxValue = new TimeSpan(TimeSpan.MaxValue.Ticks);
            timeSpanGraph_DontTranslate.MinValue = new TimeSpan(TimeSpan.MinValue.Ticks);
            timeSpanGraph_DontTranslate.MaxValue = new TimeSpan(TimeSpan.MaxValue.Ticks);
            timeSpanPicker_DontTranslate.MinValue = new TimeSpan(0, 0, 0, 0);
            timeSpanPicker_DontTranslate.MaxValue = new TimeSpan(TimeSpan.MaxValue.Ticks);
            
            // Attaching fills m_com, m_sc and m_dbg through out parameters, and the dashboard app
            // is then reported as loaded but still starting.
            sharedMem.attachSharedMemory(FACILITY.COM, 16060, false, out m_com, out m_sc, out m_dbg);
            comCB.SetAppStatusLoaded(IGSSAPPID.IAT_APP_DASHBOARD, 0, APPSTATE.aStarting);

            // Placement tracking is created here but stays passive until MainForm_Load applies the
            // saved string and calls activateEvents.
            m_formPlacement = new FormPlacementState(this, true);
        }

        private bool loadConfig()
        {
            // Guards against re-entry, for example checkConfState calling in while a load is still
            // running. The flag is cleared on both the success path and the catch path.
            if (m_loadingConfig)
            { return false; }

            string manualLocalName = string.Empty;
            m_manualServerSel = false;
            m_loadingConfig = true;
            try {
                m_manualServerSel = DashFiles.useOtherServer(out manualLocalName);
                if (m_manualServerSel &&
                    manualLocalName != "localhost" && manualLocalName != "127.0.0.1" && manualLocalName != Environment.MachineName)
                { m_conf = new DashConfig(m_dbg, manualLocalName); }
                else
                { m_conf = new DashConfig(m_com, m_dbg); }
                
                // The handler is removed from the previous DashFiles before it is replaced, so the
                // old instance can no longer raise change notifications into this form.
                if (m_dashFiles != null)
                { m_dashFiles.dashFilesChanged -=new EventHandler<EventArgs>(dashFiles_dashFilesChanged); }
                m_dashFiles = new DashFiles(m_conf);
                m_dashFiles.populateFileCombo(comboDashDesign_DontTranslate);
                m_dashFiles.populateFileCombo(comboDashView_DontTranslate);
                // The server list is filled only on the first load; later reloads keep the server
                // combo contents as they are.
                if (comboServerView_DontTranslate.Items.Count == 0)
                { m_dashFiles.populateServerCombo(comboServerView_DontTranslate); }
                m_dashFiles.dashFilesChanged += new EventHandler<EventArgs>(dashFiles_dashFilesChanged);

                // Loading runs after the change handler is attached, so any change event raised
                // during loading reaches dashFiles_dashFilesChanged.
                m_conf.loadEx(true);
                if (m_manualServerSel)
                {
                    // With a manual server, onlineOneShot_Tick does not stop the timer, so it
                    // keeps ticking every 5 seconds. The default dashboard is opened straight
                    // away.
                    onlineOneShot.Interval = 5000;
                    onlineOneShot.Start();
                    doOpenDefaultDashboardFile();
                }
                else
                {
                    // In local mode the timer fires once, 50 ms after refreshOnline starts it,
                    // because the tick handler stops it.
                    onlineOneShot.Interval = 50;
                    onlineOneShot.Stop();
                }
                // The ribbon is re-enabled here because checkConfState disables it when it drops
                // the config.
                ribbonControl.Enabled = true;

                m_loadingConfig = false;
            }
            catch (Exception e)
            {
                m_loadingConfig = false;
                // A failure with a manual server returns quietly and leaves the form open. Only a
                // local configuration failure is logged, shown to the user, and closes the form.
                if (m_manualServerSel)
                { return false; }

                m_dbg.logException(LOGLEVEL.LOG_NONE, e, "Conf.Load failed");
                MessageBoxUtils.showError(this, Text, string.Format("{0}\n{1}", Resources.IDS_ERR_FAILEDCONF1, Resources.IDS_ERR_FAILEDCONF2));
                Close();
                return false;
            }
            return true;
        }
        
        /// <summary>
        /// Order matters here. The config must load before ribbon settings and arguments are
        /// handled. Placement events are subscribed and activated only after the saved placement
        /// has been applied, so applying it does not write it straight back.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            initPrinter();

            // After a failed load only the button states are refreshed. The ribbon settings, the
            // message filter, argument processing and placement restore are all skipped.
            if (!loadConfig())
            {
                enableControls();
                return;
            }

            // Settings are read with helpfile as the profile name and HKLM as the destination, and
            // default to false (0) when the setting is absent.
            ribbonControl.AutoExpand = reg.myGetPrivateProfileBoolean(helpfile, "AutoExpandRibbon", 0, reg.REGDEST.HKLM);
            ribbonTabView.Select();
            ribbonControl.RecalcLayout();
            
            Application.AddMessageFilter(this);
            comCB.SetAppStatusInitialised(IGSSAPPID.IAT_APP_DASHBOARD, 0, Handle, APPSTATE.aStarting);
            // Arguments are processed here only when the COM_MCLIENT bit is set in the shared COM
            // state. Otherwise nothing is opened from the command line at this point.
            if ((m_com.state & COM_STATE.COM_MCLIENT) != 0)
            { processArguments(true); }
            enableControls();

            string line = reg.myGetPrivateProfileString(helpfile, "WindowPlacement", string.Empty, reg.REGDEST.HKLM);
            m_formPlacement.setPlacementString(line);
            m_formPlacement.PlacementChangedEvent += new EventHandler<EventArgs>(formPlacementPlacementChangedEvent);
            m_formPlacement.activateEvents();

            // Without manual server selection, checkConfState brings the config in line with the
            // current COM state right away.
            if (!reg.myGetPrivateProfileBoolean(helpfile, "ManualServerSelection", 0, reg.REGDEST.HKLM))
            { checkConfState(); }
        }

        /// <summary>
        /// Marks the app active and restores the manual-server check box from the saved setting. It
        /// then resyncs the buttons, because buttonEditServer's visibility depends on that box.
        /// </summary>
        private void MainForm_Shown(object sender, EventArgs e)
        {
            comCB.SetAppStatusActive(IGSSAPPID.IAT_APP_DASHBOARD, 0, APPSTATE.aStarting);
            checkManualServerSelection.Checked = reg.myGetPrivateProfileBoolean(helpfile, "ManualServerSelection", 0, reg.REGDEST.HKLM);
            enableControls();
            // Just to make sure the tab gets visible
            ribbonControl.Invalidate(true);
        }
        
        /// <summary>
        /// A close requested by the master through WndProc skips the save query. Otherwise, Yes
        /// saves and cancels the close if the save fails. Cancel keeps the form open. No, which is
        /// also returned when there is nothing to save, lets the form close.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (m_closeFromMaster)
            { e.Cancel = false; return; }

            switch (checkDirtyAndQuerySave())
            {
                case DialogResult.Yes:
                    if (!m_dashFiles.save(m_widgetContainer, m_widgetContainer.Name, false))
                    {
                        e.Cancel = true;
                        break;
                    }
                    break;
                case DialogResult.Cancel:
                    e.Cancel = true;
                    break;
                case DialogResult.No:
                    break;
            }
        }

        /// <summary>
        /// Reports the app as closed in all three status slots and then detaches shared memory.
        /// m_com and m_sc are passed by ref so the detach call can update them.
        /// </summary>
        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Deactivate events that don't have a matching control - just want to be safe..
            if (m_formPlacement != null)
            {
                m_formPlacement.PlacementChangedEvent -= new EventHandler<EventArgs>(formPlacementPlacementChangedEvent);
                m_formPlacement.deactivateEvents();
            }

            comCB.SetAppStatusLoaded(IGSSAPPID.IAT_APP_DASHBOARD, 0, APPSTATE.aClosed);
            comCB.SetAppStatusInitialised(IGSSAPPID.IAT_APP_DASHBOARD, 0, (IntPtr)0, APPSTATE.aClosed);       // empty handle signals stop
            comCB.SetAppStatusActive(IGSSAPPID.IAT_APP_DASHBOARD, 0, APPSTATE.aClosed);
            sharedMem.detachSharedMemory(ref m_com, ref m_sc);
        }

        private void cultureManager_UICultureChanged(CultureInfo newCulture)
        {
            // Relayout current tab content since localized strings may be longer/shorter..
            RibbonUtils.recalcVisibleTab(ribbonControl);
        }

        public void invalidateCurrentRibbon()
        {
            ribbonControl.RecalcLayout();
        }

        /// <summary>
        /// Each tab change relays out the newly visible tab.
        /// </summary>
        private void ribbonControl_SelectedRibbonTabChanged(object sender, EventArgs e)
        {
            RibbonUtils.recalcVisibleTab(ribbonControl);
        }
        
        /// <summary>
        /// Handles three custom cases before default processing. Message 1364 closes the form
        /// without a save query. A command line sent by another instance is stored. A command line
        /// posted by another instance replaces m_appArguments and is processed with programStarting
        /// false.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == 1364)
            {
                m_dbg.logEvent(SEVERITY.SEV_INFO, LOGLEVEL.LOG_FATAL, "Closing application on request from Master");
                // Popups and any running modal loops are ended first, so no dialog is left open
                // when Close runs.
                FormUtils.closeAllPopupWindows(this);
                if (ModalMessageLoop.safeActiveLoops > 0)
                {
                    ModalMessageLoop.terminateAllLoops();
                }
                // Set before Close so that MainForm_FormClosing skips the save query.
                m_closeFromMaster = true;
                Close();
                return;
            }
            else if (comCB.isSentCommandLineFromOtherInstance(ref m))
            {
                // A sent command line is only stored here; it is not processed.
                m_com.storeSentCommandLineFromOtherInstance(ref m);
                return;
            }
            else if (comCB.isPostedCommandLineFromOtherInstance(ref m))
            {
                string[] args = m_com.getPostedCommandStringsFromOtherInstance(ref m);
                
                m_appArguments = new Arguments(args);
                processArguments(false);

                return;
            }

            base.WndProc(ref m);
        }

        /// <summary>
        /// Brings the config in line with the COM_MCLIENT bit and does nothing if it already
        /// matches. When the bit is set and no config exists, it reloads the config and reopens the
        /// dashboard that was open when the config was dropped, or else the default one. When the
        /// bit is clear and manual selection is off, it remembers the open dashboard, closes it,
        /// disables the ribbon and drops m_conf and m_dashFiles.
        /// </summary>
        public void checkConfState()
        {
            if ((m_com.state & COM_STATE.COM_MCLIENT) != 0)
            {
                if (m_conf == null)
                {
                    if (!loadConfig())
                    { return; }
                    WidgetContainer container = null;
                    // m_prevDashFile is null when no dashboard was open at the time of the drop.
                    // In that case, or when the load fails, the default file is tried instead.
                    if (m_prevDashFile != null)
                    { container = m_dashFiles.load(m_prevDashFile, true); }

                    if (container != null)
                    {
                        changeWidgetContainer(container);
                        comboDashDesign_DontTranslate.SelectedItem = m_prevDashFile;
                        comboDashView_DontTranslate.SelectedItem = m_prevDashFile;
                    }
                    else
                    { doOpenDefaultDashboardFile(); }

                    enableControls();
                }
            }
            else
            {
                // With manual server selection the config belongs to the chosen server, so a
                // cleared local COM bit does not tear it down.
                if (reg.myGetPrivateProfileBoolean(helpfile, "ManualServerSelection", 0, reg.REGDEST.HKLM))
                { return; }

                if (m_conf != null)
                {
                    if (m_widgetContainer != null)
                    {
                        // The name is kept so the same dashboard can be reopened when the COM bit
                        // comes back.
                        m_prevDashFile = m_widgetContainer.Name;
                        changeWidgetContainer(null);
                        enableControls();
                    }
                    else
                    { m_prevDashFile = null; }

                    // After this m_dashFiles is null, so processArguments returns early until
                    // loadConfig runs again.
                    ribbonControl.Enabled = false;
                    m_conf = null;
                    m_dashFiles = null;
                }
            }
        }

        /// <summary>
        /// Each placement change is written straight to the WindowPlacement setting that
        /// MainForm_Load restores.
        /// </summary>
        void formPlacementPlacementChangedEvent(object sender, EventArgs e)
        {
            string str = m_formPlacement.getPlacementString();
            reg.myWritePrivateProfileString(helpfile, "WindowPlacement", str, reg.REGDEST.HKLM);
        }

        // ==============================================
        // Arg handling
        private void processArguments(bool programStarting)
        {
            // Only a command line from another instance pulls the window to the front; at start-up
            // the form is just being shown.
            if (!programStarting)
            { FormUtils.makeFormVisibleAndTopmost(this); }

            // Without a loaded config there are no dashboard files to act on.
            if (m_dashFiles == null)
            { return; }

            // Selection of file to open/rename (or new file) have precedence over "auto" or "default" selection
            string fileToOpen = m_appArguments.getFileParameter(".DASH");
            // The argument is turned into a dashboard name by nameFromFile, so it matches the
            // names that doOpenDashboardFile and the combos use.
            if (fileToOpen != null)
            { fileToOpen = m_dashFiles.nameFromFile(fileToOpen); }

            // The auto flag acts only at start-up, where it opens the default dashboard in view
            // mode and stops. From another instance it falls through to the normal handling below.
            if (m_appArguments.autoParameterFound())
            {
                if (programStarting)
                {
                    switchToViewMode();
                    if (!doOpenDefaultDashboardFile())
                    { labelStatus.Text = Resources.IDS_DEFAULT_AUTOCONF_NOTLOADED; }
                    return; // Default loaded or error printed - do nothing more..
                }
            }

            if (m_appArguments.runtimeParameterFound())
            { switchToViewMode(); }
            else if (m_appArguments.designParameterFound())
            { switchToDesignMode(false); }

            // The create, open and fallback steps exclude each other, and the new flag takes
            // precedence over a file argument.
            if (m_appArguments.newParameterFound())
            {
                switchToDesignMode(false);
                doCreateNewDashboardFile();
            }
            else if (fileToOpen != null)
            {
                if (m_appArguments.renameParameterFound())
                {
                    switchToDesignMode(false);
                    // Rename is only attempted when the open step returned true and a dashboard is open.
                    if (doOpenDashboardFile(fileToOpen, true) && m_widgetContainer != null)
                    { doRenameDashboardFile(); }
                }
                else
                { doOpenDashboardFile(fileToOpen, true); }
            }
            else if (m_dashFiles.m_files.Count == 0)
            {
                // With no dashboard files at all, a new one is created in design mode instead of
                // opening anything.
                switchToDesignMode(false);
                doCreateNewDashboardFile();
            }
            else if (programStarting && !doOpenDefaultDashboardFile())
            { doQueryAndOpenDashboardFile(); }
        }

        // ==============================================
        // Progress status etc
        public void hidePeriod()
        {
            labelPeriod.Visible = false;
        }

        public void showPeriod(DateTime dtStart, DateTime dtEnd)
        {
            // The G format gives the current culture's short date with long time, so both ends of
            // the period show seconds.
            labelPeriod.Text = string.Format("{0:G} -> {1:G}", dtStart, dtEnd);
            labelPeriod.Visible = true;
        }

        /// <summary>
        /// Has the same signature as showProgress, so the call can be marshalled to the UI thread
        /// through Invoke.
        /// </summary>
        public delegate void invokeShowProgress(int maxValue, int thisValue, string toShow, bool inError, bool allowCancel);
        /// <summary>
        /// Can be called from worker threads. When the caller allows cancelling and the cancel flag
        /// is set, the flag is reset and cancelExeption is thrown back into the caller, which
        /// interrupts long work at its next progress report.
        /// </summary>
        public void showProgress(int maxValue, int thisValue, string toShow, bool inError, bool allowCancel)
        {
            if (allowCancel && m_cancel == true)
            {
                m_cancel = false;
                throw new cancelExeption();
            }

            // Update GUI from a non-GUI thread's context
            if (InvokeRequired)
            {
                // Invoke blocks the worker until the UI thread has run doShowProgress.
                Invoke(new invokeShowProgress(doShowProgress), maxValue, thisValue, toShow, inError, allowCancel);
            }
            else
            {
                doShowProgress(maxValue, thisValue, toShow, inError, allowCancel);
            }
        }

        /// <summary>
        /// A maxValue of zero or less hides the bar. If thisValue overshoots, the maximum grows by
        /// thisValue plus a third of the old maximum: a maximum of 90 and a value of 120 give 90 +
        /// 120 + 30 = 240, so the bar shows half full.
        /// </summary>
        private void doShowProgress(int maxValue, int thisValue, string toShow, bool inError, bool allowCancel)
        {
            if (maxValue <= 0)
            {
                pgrsStatus.Visible = false;
            }
            else
            {
                if (thisValue > maxValue)
                {
                    maxValue += thisValue + maxValue / 3;
                }

                // Maximum is assigned before Value so that the new value lies within the bar's
                // range.
                if (pgrsStatus.Maximum != maxValue)
                {
                    pgrsStatus.Maximum = maxValue;
                }
                pgrsStatus.Value = thisValue;
                pgrsStatus.Visible = true;
            }

            butCancel.Visible = allowCancel;
            labelStatus.Text = toShow;
            labelStatus.ForeColor = inError ? System.Drawing.Color.Red : System.Drawing.SystemColors.ControlText;
            // DoEvents lets the status bar repaint while the UI thread is busy with the work that
            // reports progress.
            Application.DoEvents(); 

            // lopp hide
            if (maxValue > 0 && maxValue == thisValue)
            {
                // The bar is hidden only on an exact match with the maximum. After the overshoot
                // growth above, the adjusted maximum is larger than the value, so the bar stays
                // visible.
                pgrsStatus.Visible = false;
                Application.DoEvents(); 
            }
        }

        // ==============================================    
        private void dashFiles_dashFilesChanged(object sender, EventArgs e)
        {
            // The work is marshalled to the UI thread with Invoke before the combos are touched.
            Invoke(new dashFileChanged(mydashFiles_dashFilesChanged));
        }
        private delegate void dashFileChanged();
        /// <summary>
        /// Refills both combos and reselects the open dashboard. If the open dashboard's name is no
        /// longer listed, the name is added back to both combos and the container is saved under
        /// it.
        /// </summary>
        private void mydashFiles_dashFilesChanged()
        {
            string currConf = m_widgetContainer != null ? m_widgetContainer.Name : null;

            m_dashFiles.populateFileCombo(comboDashDesign_DontTranslate);
            m_dashFiles.populateFileCombo(comboDashView_DontTranslate);

            if (currConf != null)
            {
                if (comboDashView_DontTranslate.Items.IndexOf(currConf) == -1)
                {
                    comboDashDesign_DontTranslate.Items.Add(currConf);
                    comboDashView_DontTranslate.Items.Add(currConf);
                    comboDashView_DontTranslate.SelectedItem = currConf;
                    comboDashDesign_DontTranslate.SelectedItem = currConf;

                    m_dashFiles.save(m_widgetContainer, currConf, true);
                }
                else
                {
                    comboDashView_DontTranslate.SelectedItem = currConf;
                    comboDashDesign_DontTranslate.SelectedItem = currConf;
                }
            }
        }

        // ==============================================
        // WidgetContainerCtrl events

        private void widgetContainer_selectionChanged(object sender, selChgEventArg e)
        {
            // When nothing is selected, the ribbon returns to the config tab in edit mode, unless
            // the view tab is checked; in every other case it returns to the view tab.
            if (!e.anySelected)
            {
                if (m_editMode && !ribbonTabView.Checked)
                { ribbonTabConfig.Select(); }
                else
                { ribbonTabView.Select(); }
            }
            enableControls();
            ribbonDataListColumns.RecalcLayout();
            ribbonControl.RecalcLayout();
        }

        private void widgetContainer_dirtyChanged(object sender, EventArgs e)
        { enableControls(); }

        // ==============================================
        // Key handling
        #region IMessageFilter Members
        public bool PreFilterMessage(ref Message m)
        {
            // Runs for every message in the application queue once MainForm_Load has added the
            // form as a filter. Returning true swallows the message.
            switch (m.Msg)
            {
                case 0x001F: // WM_CANCELMODE
                    // Cancel mouse actions if any
                    if (m_widgetContainer != null)
                    {
                        // WM_CANCELMODE is swallowed whenever a container exists, whatever
                        // cancelMode returns.
                        m_widgetContainer.cancelMode();
                        return true;
                    }
                    break;

                case NativeMethods.WM_KEYDOWN:
                    // Escape is swallowed only when cancelMode reports that it cancelled
                    // something. Otherwise Escape goes on to the focused control.
                    if (m.WParam.ToInt32() == NativeMethods.VK_ESCAPE && m_widgetContainer != null)
                    {
                        if (m_widgetContainer.cancelMode())
                        { return true; }
                    }
                    break;
            }

            return false;
        }
        #endregion
        
        /// <summary>
        /// A plain Delete, with no modifier keys, deletes the selected widget only in edit mode and
        /// only when that widget has focus. Delete typed into other controls is left alone.
        /// </summary>
        public void previewKey(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete && !e.Shift && !e.Control && !e.Alt)
            {
                // Delete selected widget
                if (m_widgetContainer != null && m_widgetContainer.editMode && m_widgetContainer.doesSelectedWidgetHaveFocus())
                {
                    m_widgetContainer.deleteSelectedWidget();
                    e.Handled = true;
                }
            }
        }

        private void MainForm_KeyDown(object sender, KeyEventArgs e)
        {
            // Check if any child with focus has KeyPreview as part of implementation - no, I am doing it from here in a preview way instead..
            previewKey(e);
        }

        // ==============================================
        // Handling of modes/actions changing

        DialogResult checkDirtyAndQuerySave()
        {
            // No means there is nothing to save: no container, a container that is not dirty, or
            // view mode. Callers treat No as "go ahead without saving".
            if (m_widgetContainer == null || m_widgetContainer.dirty == false || m_editMode == false)
            {
                return DialogResult.No;
            }

            DialogResult result = MessageBoxUtils.showQuery(this, MessageBoxButtons.YesNoCancel, Text, 
            string.Format("{0}\n{1}", Resources.IDS_WARN_SAVECLOSE1, Resources.IDS_WARN_SAVECLOSE2));
            return result;
        }

        /// <summary>
        /// Deselects the old container's widgets, removes its ribbon parts, takes it off
        /// clientPanel and terminates it. The new container then gets the current edit mode and
        /// both event handlers, and fills clientPanel. Passing null just closes the current
        /// dashboard.
        /// </summary>
        private void changeWidgetContainer(WidgetContainer newContainer)
        {
            if (m_widgetContainer != null)
            {
                foreach (Control c in m_widgetContainer.Controls)
                {
                    WidgetBase widget = c as WidgetBase;
                    if (widget != null)
                    {
                        widget.select(false);
                    }
                }
                m_widgetContainer.setupRibbon(false);
                clientPanel.Controls.Remove(m_widgetContainer);
                m_widgetContainer.terminate();
            }
            m_widgetContainer = newContainer;
            if (m_widgetContainer != null)
            {
                m_widgetContainer.setupRibbon(true);
                m_widgetContainer.editMode = m_editMode;
                m_widgetContainer.selectionChanged += new EventHandler<selChgEventArg>(widgetContainer_selectionChanged);
                m_widgetContainer.dirtyChanged += new EventHandler<EventArgs>(widgetContainer_dirtyChanged);

                clientPanel.Controls.Add(m_widgetContainer);
                m_widgetContainer.Dock = DockStyle.Fill;
            }

            updateCaption();
            enableControls();
        }

        /// <summary>
        /// Starts the online timer only for a container with auto update on. In local mode this
        /// gives one refresh after 50 ms.
        /// </summary>
        public void refreshOnline()
        {
            if (m_widgetContainer != null && m_widgetContainer.autoUpdate)
            { onlineOneShot.Start(); }
        }

	    private void onlineOneShot_Tick(object sender, EventArgs e)
        {
            // In local mode each tick stops the timer, which makes it a one-shot; in manual-server
            // mode it keeps running.
            if (!m_manualServerSel)
            { onlineOneShot.Stop(); }

            if (m_widgetContainer != null)
            { m_widgetContainer.refreshOnline(); }
        }

        /// <summary>
        /// Example: a container named Line1 under the caption Dash gives "Line1 - Dash". With auto
        /// update off, a space and the frozen caption text are appended.
        /// </summary>
        public void updateCaption()
        {
            if (m_widgetContainer == null)
            {
                Text = m_caption;
            }
            else
            {
                string txt = m_widgetContainer.Name + " - " + m_caption;
                if (!m_widgetContainer.autoUpdate)
                {
                    txt = txt + " " + Resources.IDS_FROZEN_CAPTION;
                }
                Text = txt;
            }
        }

        /// <summary>
        /// Recomputes the ribbon controls' visibility and enabled state from m_editMode, the
        /// current container, and the container's dirty flag and widget lists. It holds no state of
        /// its own, so callers simply rerun it after any change.
        /// </summary>
        public void enableControls()
        {
            // With no dashboard open, the file-open, mode, page setup, screen print and
            // add-dashboard actions stay usable. Save, widget, time and period controls are
            // disabled, and the period list is cleared.
            if (m_widgetContainer == null)
            {
                butMenuNew.Visible = m_editMode;
                butMenuNew.Enabled = m_editMode;

                buttonFileOpen.Enabled = true;
                buttonFileSave.Visible = false;
                buttonFileSave.Enabled = false;
                buttonFileSaveAs.Visible = false;
                buttonFileSaveAs.Enabled = false;

                butPageSetup.Enabled = true;
                butPrintImage.Enabled = true;
                butPrintSelWidget.Enabled = false;
                butPrintAllWidgets.Enabled = false;
                butPreviewScreen.Enabled = true;
                butPreviewSelWidget.Enabled = false;
                butPreviewAllWidgets.Enabled = false;

                buttonViewMode.Visible = m_editMode;
                buttonViewMode.Enabled = true;
                buttonConfigMode.Visible = !m_editMode;
                buttonConfigMode.Enabled = true;
                
                butClose.Enabled = true;
                comboDashDesign_DontTranslate.Enabled = true;

                butSave.Enabled = false;
                checkDefault.Enabled = false;
                buttonAddDash.Enabled = true;
                butRenameDash.Enabled = false;
                butDelDash.Enabled = false;

                ribbonConfigInsertWidget.Enabled = false;
                ribbonConfigWidget.Enabled = false;

                checkUTC.Enabled = false;
                checkFreeze.Enabled = false;
                butRefresh.Enabled = false;
                ribbonViewPeriod.Enabled = false;

                // The period list is cleared only when its inner ComboBoxEx exists.
                if (comboDashPeriod_DontTranslate != null && comboDashPeriod_DontTranslate.ComboBoxEx != null)
                { comboDashPeriod_DontTranslate.Items.Clear(); }
                ribbonViewStartTime.Enabled = false;
                ribbonViewTimeSpan.Enabled = false;
                ribbonViewEndTime.Enabled = false;

                buttonEditServer.Visible = m_editMode && checkManualServerSelection.Checked;

                // The config tab's visibility follows edit mode. The ribbon is laid out again only
                // when that visibility actually changes.
                if (ribbonTabConfig.Visible != m_editMode)
                {
                    ribbonTabConfig.Visible = m_editMode;
                    ribbonControl.RecalcLayout();
                    ribbonControl.Invalidate();
                }
            }
            else
            {
                butMenuNew.Visible = m_editMode;
                butMenuNew.Enabled = m_editMode;
                buttonFileOpen.Enabled = true;
                buttonFileSave.Visible = m_editMode;
                buttonFileSave.Enabled = (m_editMode && m_widgetContainer.dirty);
                buttonFileSaveAs.Enabled = true;
                buttonFileSaveAs.Visible = m_editMode;

                butPageSetup.Enabled = true;
                butPrintImage.Enabled = true;
                // The print buttons for selected and for all widgets are enabled only when the
                // matching listWidgets call returns at least one widget. The preview buttons copy
                // the print buttons' state.
                butPrintSelWidget.Enabled = m_widgetContainer.listWidgets(true, true).Count > 0;
                butPrintAllWidgets.Enabled = m_widgetContainer.listWidgets(false, true).Count > 0;
                butPreviewScreen.Enabled = true;
                butPreviewSelWidget.Enabled = butPrintSelWidget.Enabled;
                butPreviewAllWidgets.Enabled = butPrintAllWidgets.Enabled;

                buttonViewMode.Visible = m_editMode;    // Visible for Edit, invisisble for View mode
                buttonViewMode.Enabled = true;
                buttonConfigMode.Visible = !m_editMode; // Invisible for Edit, Visible for View mode
                buttonConfigMode.Enabled = true;				

                butClose.Enabled = true;
                comboDashDesign_DontTranslate.Enabled = true;

                butSave.Enabled = m_editMode && m_widgetContainer.dirty;
                checkDefault.Enabled = true;
                // The default check box shows whether the open dashboard's name equals
                // DashFiles.defaultFile.
                checkDefault.Checked = m_widgetContainer.Name == m_dashFiles.defaultFile;
                buttonAddDash.Enabled = true;
                butRenameDash.Enabled = true;
                butDelDash.Enabled = true;

                ribbonConfigInsertWidget.Enabled = true;
                ribbonConfigWidget.Enabled = true;

                checkUTC.Enabled = true;
                butDelete.Enabled = m_widgetContainer.listWidgets(true, false).Count > 0;
                checkFreeze.Enabled = true;
                // The freeze box is the inverse of autoUpdate.
                checkFreeze.Checked = !m_widgetContainer.autoUpdate;
                butRefresh.Enabled = true;
                ribbonViewPeriod.Enabled = true;

                buttonEditServer.Visible = m_editMode && checkManualServerSelection.Checked;

                if (ribbonTabConfig.Visible != m_editMode)
                { ribbonTabConfig.Visible = m_editMode; ribbonControl.RecalcLayout(); }
            }
        }

        /// <summary>
        /// Asks whether to save pending edits first. A failed save or Cancel leaves the mode
        /// unchanged and returns false. Otherwise the selection is cleared and both the form and
        /// the container switch to view mode.
        /// </summary>
        private bool switchToViewMode()
        {
            Focus(); // Make sure that animation of pending LB/TB edit is finished..
         
            if (m_widgetContainer != null)
            {
                DialogResult result = checkDirtyAndQuerySave();
                switch (result)
                {
                    case DialogResult.Yes:
                        if (!m_dashFiles.save(m_widgetContainer, m_widgetContainer.Name, false))
                        { return false; }
                        break;
                    case DialogResult.No:
                        break;
                    case DialogResult.Cancel:
                        return false;
                }

                m_widgetContainer.changeSelection(null, false, null);
                m_widgetContainer.editMode = false;
            }
            m_editMode = false;
            if (m_widgetContainer != null)
            { m_widgetContainer.editMode = m_editMode; }

            enableControls();
            ribbonTabView.Select();
            return true;
        }

        /// <summary>
        /// With checkUser true, the user must be granted read-write access on m_sc.elm_path;
        /// otherwise nothing changes and false is returned. processArguments passes false and skips
        /// that check. No save query is needed when entering design mode.
        /// </summary>
        private bool switchToDesignMode(bool checkUser)
        {
            if (checkUser == true)
            {
                if (ConfigDBLoader.promptUserAccess(m_sc.elm_path, this, AccCtrl.ACCRIGHT.ACC_READ_WRITE, true) == false)
                { return false; }
            }

            m_editMode = true;
            if (m_widgetContainer != null)
            {
                m_widgetContainer.changeSelection(null, false, null);
                m_widgetContainer.editMode = m_editMode;
            }

            enableControls();
            ribbonTabConfig.Select();
            return true;
        }

        /// <summary>
        /// After the save query, the FileName dialog supplies a name and an optional dashboard to
        /// copy from. The container is either added fresh or loaded from that source, then renamed
        /// and shown.
        /// </summary>
        private bool doCreateNewDashboardFile()
        {
            DialogResult result = checkDirtyAndQuerySave();
            switch (result)
            {
                case DialogResult.Yes:
                    if (!m_dashFiles.save(m_widgetContainer, m_widgetContainer.Name, false)) 
                    { return false; }
                    break;
                case DialogResult.Cancel:
                    return false;
                case DialogResult.No:
                    break;
            }
            
            FileName newFile = new FileName(false, m_dashFiles, true);
            if (DialogResult.OK != newFile.ShowDialog())
            { return false; }

            WidgetContainer container;
            if (newFile.copyFrom == null)
            { container = m_dashFiles.addNew(newFile.fileName, m_conf, false); }
            else
            { container = m_dashFiles.load(newFile.copyFrom, false); }

            if (container == null)
            { return false; }

            container.Name = newFile.fileName;            
            container.editMode = m_editMode;
            changeWidgetContainer(container);
            // setDirty runs after changeWidgetContainer, so the dirtyChanged handler hooked up
            // there sees the change and refreshes the save buttons.
            container.setDirty(true);

            // Calling Remove before Add keeps a single combo entry when the name was already
            // listed.
            comboDashDesign_DontTranslate.Items.Remove(newFile.fileName);
            comboDashDesign_DontTranslate.Items.Add(newFile.fileName);
            comboDashView_DontTranslate.Items.Remove(newFile.fileName);
            comboDashView_DontTranslate.Items.Add(newFile.fileName);
            comboDashDesign_DontTranslate.SelectedItem = newFile.fileName;
            comboDashView_DontTranslate.SelectedItem = newFile.fileName;
            enableControls();
            ribbonTabConfig.Select();  // So we can set focus to fullbasename edit
            return true;
        }

        /// <summary>
        /// A null or empty name does nothing and returns true. With querySave the save query runs
        /// here; with false the caller has already asked. A failed load still passes null to
        /// changeWidgetContainer, which closes the current dashboard, and leaves the combo
        /// selections unchanged.
        /// </summary>
        private bool doOpenDashboardFile(string name, bool querySave)
        {
            if (name != null && name.Length > 0)
            {
                if (querySave)
                {
                    DialogResult result = checkDirtyAndQuerySave();
                    switch (result)
                    {
                        case DialogResult.No:
                            break;
                        case DialogResult.Yes:
                            if (!m_dashFiles.save(m_widgetContainer, m_widgetContainer.Name, false)) 
                            { return false; }
                            break;
                        case DialogResult.Cancel:
                            return false;
                    }
                }

                WidgetContainer container = m_dashFiles.load(name, false);
                if (container != null)
                { container.Name = name; }
   
                changeWidgetContainer(container);
                
                if (container != null)
                {
                   comboDashDesign_DontTranslate.SelectedItem = name;
                }
                if (container != null)
                {
                    comboDashView_DontTranslate.SelectedItem = name;
                }
                enableControls();

                if (m_editMode == true)
                { ribbonTabConfig.Select(); } // So we can set focus to first treeview item
                else
                { ribbonTabView.Select(); }  
            }

            return true;
        }

        private bool doOpenDefaultDashboardFile()
        {
            // If we don't have a default name or we can't find it, nothing is opened
            if (m_dashFiles.defaultFile == null || comboDashView_DontTranslate.Items.IndexOf(m_dashFiles.defaultFile) < 0)
            { return false; } 

            // Returns false only when no default exists, the default is not listed, or the save
            // query in the open step is cancelled or its save fails.
            bool res = doOpenDashboardFile(m_dashFiles.defaultFile, true);
            return res;
        }

        /// <summary>
        /// Runs the save query itself and passes querySave false to doOpenDashboardFile, so the
        /// user is not asked twice.
        /// </summary>
        private bool doQueryAndOpenDashboardFile()
        {
            DialogResult result = checkDirtyAndQuerySave();
            switch (result)
            {
                case DialogResult.Yes:
                    if (!m_dashFiles.save(m_widgetContainer, m_widgetContainer.Name, false)) 
                    { return false; }
                    break;
                case DialogResult.Cancel:
                    return false;
                case DialogResult.No:
                    break;
            }

            FileOpen newFile = new FileOpen(m_dashFiles);
            if (DialogResult.OK != newFile.ShowDialog())
            { return false; }

            // Returns true once the dialog is confirmed, whatever the outcome of the load.
            doOpenDashboardFile(newFile.fileName, false);
            return true;
        }

        /// <summary>
        /// Asks for a new name, starting from the current one. An existing file with that name is
        /// deleted first, and the method returns false if that delete fails. If the rename itself
        /// fails, the container gets its old name back and the method still returns true.
        /// </summary>
        private bool doRenameDashboardFile()
        {
            FileName newFile = new FileName(true, m_dashFiles, false);
            newFile.fileName = m_widgetContainer.Name;
            if (DialogResult.OK != newFile.ShowDialog())
            { return false; }
            
            // If a container with the new name already exists - remove it
            if (m_dashFiles.nameExist(newFile.fileName))
            {
                if (!m_dashFiles.delete(newFile.fileName, false))
                { return false; }
            }

            string oldName = m_widgetContainer.Name;

            // Then setup the renamed container
            m_widgetContainer.Name = newFile.fileName;
            
            if (!m_dashFiles.rename(oldName, newFile.fileName, false))
            { m_widgetContainer.Name = oldName; }

            // The caption is rebuilt here directly, without the frozen suffix that updateCaption
            // adds.
            Text = m_widgetContainer.Name + " - " + m_caption;
            // Marked dirty so the save buttons and the close query treat the renamed dashboard as
            // unsaved.
            m_widgetContainer.setDirty(true);

            return true;
        }
    }
}
