/*
 * Shows the status of stations and of IGSS applications, and turns the state of the selected
 * application into enabled buttons and context-menu items for launch, kill, show/hide and
 * minidump. The constructor binds both sub-controls to Master.currentProject, so a current project
 * must exist before this control is built. Selection changes, the show-all checkbox and the
 * show/hide toggle all lead to updateControls, which asks the project's starter whether the
 * selected application is running, has a window and is visible. Each context-menu item calls the
 * matching button handler, so the access prompt, audit and confirmation steps are written only
 * once.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace IGSS
{

    /// <summary>
    /// displays information about currently running IGSS applications on the local computer
    /// </summary>
    public class ClientDetailedStatusControl : ClientBaseControl
    {
        /// <summary>
        /// Owns the context menu and the culture manager, which are created with it in
        /// InitializeComponent and disposed with it in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private StationStatusControl stationStatus;
        private System.Windows.Forms.GroupBox applicationsGroup;
        private System.Windows.Forms.Panel applicationsPanel;
        private ApplicationsStatusControl applicationStatus;
        private System.Windows.Forms.Panel buttonPanel;
        private System.Windows.Forms.Button launchButton;
        private System.Windows.Forms.CheckBox showAllCheck;
        private System.Windows.Forms.Button dumpButton;
        private System.Windows.Forms.Button killButton;
        /// <summary>
        /// Attached to the application list in InitializeComponent; its items mirror the buttons,
        /// and updateControls copies their enabled state.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip contextMenu;
        private System.Windows.Forms.ToolStripMenuItem launchMenuItem;
        private System.Windows.Forms.ToolStripMenuItem killMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator;
        private System.Windows.Forms.ToolStripMenuItem dumpMenuItem;
        private System.Windows.Forms.Button showOrHideButton;
        /// <summary>
        /// updateControls makes at most one of the show and hide items visible at a time, so the
        /// menu offers only the action that applies.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem showMenuItem;
        private System.Windows.Forms.ToolStripMenuItem hideMenuItem;
        /// <summary>
        /// Raises UICultureChanged when the UI language changes, which re-reads the tab title and
        /// refreshes the control.
        /// </summary>
        private CultureManager cultureManager;

        /// <summary>
        /// construct the control
        /// </summary>
        public ClientDetailedStatusControl()
        {
            // required by Forms designer support
            InitializeComponent();

            // set the tab control title
            tabText = Properties.Resources.IDS_TAB_TEXT_DETAILED_STATUS;
            // initialize controls

            // tell first version of control to listen to stations only
            stationStatus.initializeControl(Master.currentProject.com, Master.currentProject.syscon);
            // Both sub-controls must be initialized before the updateNow call below, because that
            // call refreshes them and reads the selected application from the list.
            applicationStatus.initializeControl(Master.currentProject.com);
            // update the control contents
            updateNow();
        }


        /// <summary>
        /// activates auto updating in sub-controls
        /// </summary>
        /// <remarks>
        /// inherits doc
        /// </remarks>
        public override void enableAutoUpdate()
        {
            // Forwards to the sub-controls only; the buttons on this control are refreshed only
            // when updateControls runs.
            stationStatus.enableAutoUpdate();
            applicationStatus.enableAutoUpdate();
        }


        /// <summary>
        /// deativates auto updating in sub-controls
        /// </summary>
        /// <remarks>
        /// inherits doc
        /// </remarks>
        public override void disableAutoUpdate()
        {
            stationStatus.disableAutoUpdate();
            applicationStatus.disableAutoUpdate();
        }


        /// <summary>
        /// updates the contents of the control
        /// </summary>
        /// <remarks>
        /// inherits doc
        /// </remarks>
        public override void updateNow()
        {
            // Any exception ends the whole refresh: if station status throws, the application list
            // and the buttons are not refreshed this time, and the buttons keep their previous
            // state.
            try
            {
                stationStatus.updateNow();
                applicationStatus.updateNow();
                updateControls();
            }
            catch (Exception) { } // just return in case of errors
        }


        /// <summary>
        /// update controls according to selected application
        /// </summary>
        private void updateControls()
        {
            // update controls according to selected application
            IGSSAPPID appId = applicationStatus.getSelectedApplicationID();
            // The logging applications form one range of IDs, from IGSSLoggingID through
            // IGSSIndividualLog24ID. For these the launch button stays disabled, but kill,
            // show/hide and dump are not restricted. An ID of zero disables every action.
            bool isLogServer = (IGSSAPPID.IGSSLoggingID <= appId) && (appId <= IGSSAPPID.IGSSIndividualLog24ID);
            // enable or disable launch button
            launchButton.Enabled = (!isLogServer) && (appId != 0) && !(Master.currentProject.starter.isAppRunning(appId));
            // enable or disable kill button
            killButton.Enabled = (appId != 0) && Master.currentProject.starter.isAppRunning(appId);
            // enable or disable show/hide button
            showOrHideButton.Enabled = (appId != 0) && Master.currentProject.starter.hasAppWindow(appId);
            // enable or disable minidump button
            dumpButton.Enabled = (appId != 0) && Master.currentProject.starter.isAppRunning(appId);
            // enable or disable context menu launch
            launchMenuItem.Enabled = launchButton.Enabled;
            // enable or disable context menu kill
            killMenuItem.Enabled = killButton.Enabled;
            // enable or disable context menu minidump
            dumpMenuItem.Enabled = dumpButton.Enabled;
            // hide or show show menu item
            if ((appId != 0) && Master.currentProject.starter.hasAppWindow(appId) && Master.currentProject.starter.isAppVisible(appId))
            {   // application is visible, change button to hide
                // Visible application: the button offers Hide, and only the hide menu item is
                // shown.
                showOrHideButton.Text = Properties.Resources.IDS_DETAILED_STATUS_HIDE_BUTTON;
                showMenuItem.Visible = false;
                hideMenuItem.Visible = true;
            }
            else
            {   // application is hidden, change button to show
                showOrHideButton.Text = Properties.Resources.IDS_DETAILED_STATUS_SHOW_BUTTON;
                // The show item is offered only when the application has a window that can be
                // shown; without one, both items are hidden.
                showMenuItem.Visible = Master.currentProject.starter.hasAppWindow(appId);
                hideMenuItem.Visible = false;
            }

        }


        // handlers for buttons and menu items

        /// <summary>
        /// handle user press on launch button
        /// </summary>
        /// <param name="sender">the sender</param>
        /// <param name="e">even data</param>
        private void launchButton_Click(object sender, EventArgs e)
        {
            // State is checked again at click time, because the application may have started or
            // stopped since the buttons were last refreshed, and the menu item calls this handler
            // directly.
            IGSSAPPID appId = applicationStatus.getSelectedApplicationID();
            if ((appId != 0) && !Master.currentProject.starter.isAppRunning(appId))
            {
                // promt for user

                string userName = "";   // user logged in
                // The && short-circuits, so the audit step runs only after access is granted; if
                // either step returns false, nothing is launched and no message is shown.
                if (Master.currentProject.promptUserAccess(Program.mainForm, AccCtrl.ACCRIGHT.ACC_MODIFY, true, out userName) &&
                    Master.currentProject.askForAuditTrailAndStore(userName, AuditTrailDefns.AUDITTRAILSUBTYPE_SYSTEM.AUDIT_SYSTEM_EVENT_APPLICATION_LAUNCH,
                        true, Properties.Resources.IDS_AUDIT_SYSTEM_LAUNCH_APP))
                {
                    // launch app
                    bool success = false;
                    // Inside a using block, so the progress indication ends even if the launch
                    // throws.
                    using (new ProgressHelper(Master.progressManager))
                    {
                        success = Master.currentProject.starter.launchOneApp(appId); // launch the one application and wait for it to start
                    }
                    // On failure, the error message names the application by its long name.
                    if (!success)
                    {
                        // report error
                        MessageBoxUtils.showError(Program.mainForm, Properties.Resources.IDS_MASTER_TITLE, Properties.Resources.IDS_ERROR_UNABLE_TO_START_APPLICATION,
                            sharedMem.getApplicationLongName(appId));
                    }
                }
            }
        }


        /// <summary>
        /// handle user press on kill button
        /// </summary>
        /// <param name="sender">the sender</param>
        /// <param name="e">the event data</param>
        private void killButton_Click(object sender, EventArgs e)
        {
            // Only a running application can be killed; otherwise the click does nothing.
            IGSSAPPID appId = applicationStatus.getSelectedApplicationID();
            if ((appId != 0) && Master.currentProject.starter.isAppRunning(appId))
            {
                // promt for user
                string userName = "";   // user logged in
                // Same access and audit steps as launch. Here they run before the Yes/No
                // confirmation below, so the audit step has already run if the user then answers
                // No.
                if (Master.currentProject.promptUserAccess(Program.mainForm, AccCtrl.ACCRIGHT.ACC_MODIFY, true, out userName) &&
                    Master.currentProject.askForAuditTrailAndStore(userName, 
                                                                   AuditTrailDefns.AUDITTRAILSUBTYPE_SYSTEM.AUDIT_SYSTEM_EVENT_APPLICATION_KILL,
                                                                   true, 
                                                                   Properties.Resources.IDS_AUDIT_SYSTEM_KILL_APP))
                {
                    // prompt user for action
                    if (MessageBoxUtils.showQuery(this, MessageBoxButtons.YesNo, Properties.Resources.IDS_MASTER_TITLE, Properties.Resources.IDS_QUERY_KILL_APP,
                                                  Starter.getApplicationLongName(Master.currentProject.com,appId)) == DialogResult.Yes)
                    {
                        // kill app
                        bool success = false;
                        // Inside a using block, so the progress indication ends even if the kill
                        // throws.
                        using (new ProgressHelper(Master.progressManager))
                        {
                            success = Master.currentProject.starter.killOneApp(appId);
                        }
                        if (!success)
                        {
                            // report error
                            MessageBoxUtils.showError(Program.mainForm, Properties.Resources.IDS_MASTER_TITLE, Properties.Resources.IDS_ERROR_UNABLE_TO_STOP_APPLICATION,
                                sharedMem.getApplicationLongName(appId));
                        }
                    }
                }
            }
        }


        /// <summary>
        /// handle user press on show or hide button
        /// </summary>
        /// <param name="sender">the sender</param>
        /// <param name="e">the event data</param>
        private void showOrHideButton_Click(object sender, EventArgs e)
        {
            // Unlike launch and kill, show/hide needs no access prompt and no audit entry.
            IGSSAPPID appId = applicationStatus.getSelectedApplicationID();
            if ((appId != 0) && Master.currentProject.starter.isAppRunning(appId))
            {
                // The action depends on the application's current visibility and not on which menu
                // item was clicked, so the show and hide items can both call this handler.
                if (Master.currentProject.starter.isAppVisible(appId))
                {
                    Master.currentProject.starter.makeAppHidden(appId);
                }
                else
                {
                    Master.currentProject.starter.makeAppVisible(appId);
                }
                // Refreshes the button text and swaps the show and hide menu items to match the
                // new visibility.
                updateControls();
            }
        }


        /// <summary>
        /// handle user press on dump button
        /// </summary>
        /// <param name="sender">the sender</param>
        /// <param name="e">the event data</param>
        private void dumpButton_Click(object sender, EventArgs e)
        {
            // promt for user
            if (Master.currentProject.promptUserAccess(Program.mainForm, AccCtrl.ACCRIGHT.ACC_MODIFY,true))
            {
                // The selection is read after the access prompt. No audit entry is made and no
                // user name is collected for a minidump.
                IGSSAPPID appId = applicationStatus.getSelectedApplicationID();
                if (appId != 0)
                {
                    string fileCreated;
                    bool success;
                    // Shows a wait cursor rather than the progress manager while the dump is
                    // written; the cursor is restored when the using block ends.
                    using (WaitCursor wait = new WaitCursor())
                    {
                        // create the minidump
                        success = Master.currentProject.starter.createMiniDumpForApplication(appId,out fileCreated);
                    }
                    if (!success)
                    {
                        MessageBoxUtils.showError(Program.mainForm, Properties.Resources.IDS_MASTER_TITLE, Properties.Resources.IDS_ERROR_UNABLE_TO_CREATE_MINIDUMP);
                    }
                    else
                    {
                        // Only on success is the name of the created file shown to the user.
                        MessageBoxUtils.showInfo(Program.mainForm, Properties.Resources.IDS_MASTER_TITLE, Properties.Resources.IDS_MINIDUMP_CREATED,
                            fileCreated);
                    }
                }
            }
        }


        /// <summary>
        /// Handle press on show all check box. updates list view and buttons
        /// </summary>
        private void showAllCheck_CheckedChanged(object sender, EventArgs e)
        {
            // Changing the filter can change which application is selected, so the buttons are
            // refreshed straight after.
            applicationStatus.showAllApplications(showAllCheck.Checked);
            updateControls();
        }


        /// <summary>
        /// handles change of selected application in list view. updates buttons
        /// </summary>
        /// <param name="sender">sender of event</param>
        /// <param name="e">event data (none)</param>
        private void applicationStatus_ApplicationChangedEvent(object sender, EventArgs e)
        {
            updateControls();
        }


        // handlers for context menu

        /// <summary>
        /// handle click on context menu item
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void launchMenuItem_Click(object sender, EventArgs e)
        {
            // The sender becomes this control; the button handlers ignore both arguments.
            launchButton_Click(this, new EventArgs());
        }


        /// <summary>
        /// handle click on context menu item
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void killMenuItem_Click(object sender, EventArgs e)
        {
            killButton_Click(this, new EventArgs());
        }


        /// <summary>
        /// handle click on context menu item
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void showMenuItem_Click(object sender, EventArgs e)
        {
            // Show and hide both call the same toggle, which picks its action from the
            // application's current visibility.
            showOrHideButton_Click(this, new EventArgs());
        }


        /// <summary>
        /// handle click on context menu item
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void hideMenuItem_Click(object sender, EventArgs e)
        {
            showOrHideButton_Click(this, new EventArgs());
        }


        /// <summary>
        /// handle click on context menu item
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dumpMenuItem_Click(object sender, EventArgs e)
        {
            dumpButton_Click(this, new EventArgs());
        }


        /// <summary>
        /// handles culture changes
        /// </summary>
        /// <param name="newCulture"></param>
        private void cultureManager_UICultureChanged(System.Globalization.CultureInfo newCulture)
        {
            // Reading the resource again picks up the string for the new UI culture. ownerTabItem
            // is null while the control is not hosted in a tab item, so the tab text is stored and
            // applied later.
            tabText = Properties.Resources.IDS_TAB_TEXT_DETAILED_STATUS;
            if (ownerTabItem != null)
            {
                ownerTabItem.Text = tabText;
            }
            // Also refreshes the Show/Hide button text, which comes from resources.
            updateNow();
        }


        /// <summary>
        /// returns true if control if dependant on current project
        /// </summary>
        public override bool isProjectDependant()
        {
            // The control reads Master.currentProject in its constructor and in every handler.
            return true;
        }


        /// <summary>
        /// clean up any resources being used
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the container only for an explicit dispose, not during finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// required method for designer support
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ClientDetailedStatusControl));
            this.stationStatus = new StationStatusControl();
            this.applicationsGroup = new System.Windows.Forms.GroupBox();
            this.applicationsPanel = new System.Windows.Forms.Panel();
            this.applicationStatus = new ApplicationsStatusControl();
            this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.launchMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.killMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hideMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.dumpMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.buttonPanel = new System.Windows.Forms.Panel();
            this.showOrHideButton = new System.Windows.Forms.Button();
            this.showAllCheck = new System.Windows.Forms.CheckBox();
            this.dumpButton = new System.Windows.Forms.Button();
            this.killButton = new System.Windows.Forms.Button();
            this.launchButton = new System.Windows.Forms.Button();
            this.cultureManager = new CultureManager(this.components);
            this.applicationsGroup.SuspendLayout();
            this.applicationsPanel.SuspendLayout();
            this.contextMenu.SuspendLayout();
            this.buttonPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // stationStatus
            // 
            resources.ApplyResources(this.stationStatus, "stationStatus");
            this.stationStatus.Name = "stationStatus";
            // 
            // applicationsGroup
            // 
            this.applicationsGroup.Controls.Add(this.applicationsPanel);
            this.applicationsGroup.Controls.Add(this.buttonPanel);
            resources.ApplyResources(this.applicationsGroup, "applicationsGroup");
            this.applicationsGroup.Name = "applicationsGroup";
            this.applicationsGroup.TabStop = false;
            // 
            // applicationsPanel
            // 
            this.applicationsPanel.Controls.Add(this.applicationStatus);
            resources.ApplyResources(this.applicationsPanel, "applicationsPanel");
            this.applicationsPanel.Name = "applicationsPanel";
            // 
            // applicationStatus
            // 
            this.applicationStatus.ContextMenuStrip = this.contextMenu;
            resources.ApplyResources(this.applicationStatus, "applicationStatus");
            this.applicationStatus.Name = "applicationStatus";
            this.applicationStatus.ApplicationChangedEvent += new System.EventHandler<System.EventArgs>(this.applicationStatus_ApplicationChangedEvent);
            // 
            // contextMenu
            // 
            this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.launchMenuItem,
            this.killMenuItem,
            this.showMenuItem,
            this.hideMenuItem,
            this.toolStripSeparator,
            this.dumpMenuItem});
            this.contextMenu.Name = "contextMenu";
            resources.ApplyResources(this.contextMenu, "contextMenu");
            // 
            // launchMenuItem
            // 
            this.launchMenuItem.Name = "launchMenuItem";
            resources.ApplyResources(this.launchMenuItem, "launchMenuItem");
            this.launchMenuItem.Click += new System.EventHandler(this.launchMenuItem_Click);
            // 
            // killMenuItem
            // 
            this.killMenuItem.Name = "killMenuItem";
            resources.ApplyResources(this.killMenuItem, "killMenuItem");
            this.killMenuItem.Click += new System.EventHandler(this.killMenuItem_Click);
            // 
            // showMenuItem
            // 
            this.showMenuItem.Name = "showMenuItem";
            resources.ApplyResources(this.showMenuItem, "showMenuItem");
            this.showMenuItem.Click += new System.EventHandler(this.showMenuItem_Click);
            // 
            // hideMenuItem
            // 
            this.hideMenuItem.Name = "hideMenuItem";
            resources.ApplyResources(this.hideMenuItem, "hideMenuItem");
            this.hideMenuItem.Click += new System.EventHandler(this.hideMenuItem_Click);
            // 
            // toolStripSeparator
            // 
            this.toolStripSeparator.Name = "toolStripSeparator";
            resources.ApplyResources(this.toolStripSeparator, "toolStripSeparator");
            // 
            // dumpMenuItem
            // 
            this.dumpMenuItem.Name = "dumpMenuItem";
            resources.ApplyResources(this.dumpMenuItem, "dumpMenuItem");
            this.dumpMenuItem.Click += new System.EventHandler(this.dumpMenuItem_Click);
            // 
            // buttonPanel
            // 
            this.buttonPanel.Controls.Add(this.showOrHideButton);
            this.buttonPanel.Controls.Add(this.showAllCheck);
            this.buttonPanel.Controls.Add(this.dumpButton);
            this.buttonPanel.Controls.Add(this.killButton);
            this.buttonPanel.Controls.Add(this.launchButton);
            resources.ApplyResources(this.buttonPanel, "buttonPanel");
            this.buttonPanel.Name = "buttonPanel";
            // 
            // showOrHideButton
            // 
            resources.ApplyResources(this.showOrHideButton, "showOrHideButton");
            this.showOrHideButton.Name = "showOrHideButton";
            this.showOrHideButton.UseVisualStyleBackColor = true;
            this.showOrHideButton.Click += new System.EventHandler(this.showOrHideButton_Click);
            // 
            // showAllCheck
            // 
            resources.ApplyResources(this.showAllCheck, "showAllCheck");
            this.showAllCheck.Name = "showAllCheck";
            this.showAllCheck.UseVisualStyleBackColor = true;
            this.showAllCheck.CheckedChanged += new System.EventHandler(this.showAllCheck_CheckedChanged);
            // 
            // dumpButton
            // 
            resources.ApplyResources(this.dumpButton, "dumpButton");
            this.dumpButton.Name = "dumpButton";
            this.dumpButton.UseVisualStyleBackColor = true;
            this.dumpButton.Click += new System.EventHandler(this.dumpButton_Click);
            // 
            // killButton
            // 
            resources.ApplyResources(this.killButton, "killButton");
            this.killButton.Name = "killButton";
            this.killButton.UseVisualStyleBackColor = true;
            this.killButton.Click += new System.EventHandler(this.killButton_Click);
            // 
            // launchButton
            // 
            resources.ApplyResources(this.launchButton, "launchButton");
            this.launchButton.Name = "launchButton";
            this.launchButton.UseVisualStyleBackColor = true;
            this.launchButton.Click += new System.EventHandler(this.launchButton_Click);
            // 
            // cultureManager
            // 
            this.cultureManager.ManagedControl = this;
            this.cultureManager.UICultureChanged += new CultureManager.CultureChangedHandler(this.cultureManager_UICultureChanged);
            // 
            // ClientDetailedStatusControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.applicationsGroup);
            this.Controls.Add(this.stationStatus);
            this.Name = "ClientDetailedStatusControl";
            this.applicationsGroup.ResumeLayout(false);
            this.applicationsPanel.ResumeLayout(false);
            this.contextMenu.ResumeLayout(false);
            this.buttonPanel.ResumeLayout(false);
            this.buttonPanel.PerformLayout();
            this.ResumeLayout(false);
        }

    }   // class ClientDetailedStatusControl

}   // namespace
