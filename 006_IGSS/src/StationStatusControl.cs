/*
 * Shows this station's type and name, the server name and network state (on operator stations
 * only), and the project and report folders. initializeControl stores the comCB and SysCon sources
 * and refreshes once. enableAutoUpdate then reruns updateNow once a second from a timer, until
 * disableAutoUpdate or disposal stops it. Each refresh reads sharedMem, com and sc again and
 * writes a text box only when its value differs. The control's height follows whichever panels are
 * visible.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace IGSS
{
    public class StationStatusControl : UserControl
    {
        /// <summary>
        /// Set by initializeControl; updateNow reads both, so it must not run before that call.
        /// </summary>
        comCB com;
        SysCon sc;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel pathPanel;
        private System.Windows.Forms.TextBox reportFolderText;
        private System.Windows.Forms.Label reportFolderLabel;
        private System.Windows.Forms.TextBox projectPathText;
        private System.Windows.Forms.Label projectPathLabel;
        private System.Windows.Forms.Panel serverPanel;
        private System.Windows.Forms.TextBox networkStateText;
        private System.Windows.Forms.Label networkStateLabel;
        private System.Windows.Forms.TextBox serverNameText;
        private System.Windows.Forms.Label serverNameLabel;
        private System.Windows.Forms.Panel thisStationPanel;
        private System.Windows.Forms.TextBox stationNameText;
        private System.Windows.Forms.Label stationNameLabel;
        private System.Windows.Forms.TextBox stationTypeText;
        private System.Windows.Forms.Label stationTypeLabel;
        private System.Windows.Forms.Timer autoTimer;
        private CultureManager cultureManager;

        public StationStatusControl()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            // Stops the timer before the child controls are disposed, so a later tick cannot
            // refresh them.
            terminateControl();

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        public void initializeControl(comCB com, SysCon sc)
        {
            this.com = com;
            this.sc = sc;


            updateNow();
        }
        public void terminateControl()
        {
            disableAutoUpdate();
        }
        public void enableAutoUpdate()
        {
            autoTimer.Interval = 1000;
            autoTimer.Start();
        }
        public void disableAutoUpdate()
        {
            autoTimer.Stop();
        }

        /// <summary>
        /// Any exception from a timed refresh is discarded, so the timer keeps ticking and the next
        /// tick tries again; direct callers of updateNow still see exceptions.
        /// </summary>
        private void autoTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                updateNow();
            }
            catch
            {
            }
        }
        public void updateNow()
        {
            string newStationTypeText = sharedMem.getShortStationTypeAsText(com.bStartAsSingleUserBackup);
            // Comparing first means an unchanged value does not reassign Text on every tick.
            if (newStationTypeText != stationTypeText.Text)
            {
                stationTypeText.Text = newStationTypeText;
            }
            string newStationName = sharedMem.getStationName();
            if (newStationName != stationNameText.Text)
            {
                stationNameText.Text = newStationName;
            }

            // The height is the sum of the visible panels' heights, so hiding the server panel
            // also removes its space.
            if (sharedMem.bIsOperator())
            {
                string newServerName = com.igsscell;
                if (serverNameText.Text != newServerName)
                {
                    serverNameText.Text = newServerName;
                }
                // snifState is cast to Defines.NET_STATES before it is turned into text.
                string newNetworkState = sharedMem.getNetworkStateAsText((Defines.NET_STATES)(com.snifState));
                if (networkStateText.Text != newNetworkState)
                {
                    networkStateText.Text = newNetworkState;
                }
                serverPanel.Visible = true;
                this.Height = thisStationPanel.Height + serverPanel.Height + pathPanel.Height;
            }
            else
            {
                serverPanel.Visible = false;
                this.Height = thisStationPanel.Height + pathPanel.Height;
            }
            string newProjectPath = sc.elm_cat;
            if (projectPathText.Text != newProjectPath)
            {
                projectPathText.Text = newProjectPath;
            }
            string newReportFolderPath = sc.rpt_cat;
            if (reportFolderText.Text != newReportFolderPath)
            {
                reportFolderText.Text = newReportFolderPath;
            }
        }

        /// <summary>
        /// Sizes, positions and texts come from the localized resources; the timer joins
        /// components, so Dispose releases it.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StationStatusControl));
            this.pathPanel = new System.Windows.Forms.Panel();
            this.reportFolderText = new System.Windows.Forms.TextBox();
            this.reportFolderLabel = new System.Windows.Forms.Label();
            this.projectPathText = new System.Windows.Forms.TextBox();
            this.projectPathLabel = new System.Windows.Forms.Label();
            this.serverPanel = new System.Windows.Forms.Panel();
            this.networkStateText = new System.Windows.Forms.TextBox();
            this.networkStateLabel = new System.Windows.Forms.Label();
            this.serverNameText = new System.Windows.Forms.TextBox();
            this.serverNameLabel = new System.Windows.Forms.Label();
            this.thisStationPanel = new System.Windows.Forms.Panel();
            this.stationNameText = new System.Windows.Forms.TextBox();
            this.stationNameLabel = new System.Windows.Forms.Label();
            this.stationTypeText = new System.Windows.Forms.TextBox();
            this.stationTypeLabel = new System.Windows.Forms.Label();
            this.autoTimer = new System.Windows.Forms.Timer(this.components);
            this.cultureManager = new CultureManager(this.components);
            this.pathPanel.SuspendLayout();
            this.serverPanel.SuspendLayout();
            this.thisStationPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // pathPanel
            // 
            this.pathPanel.Controls.Add(this.reportFolderText);
            this.pathPanel.Controls.Add(this.reportFolderLabel);
            this.pathPanel.Controls.Add(this.projectPathText);
            this.pathPanel.Controls.Add(this.projectPathLabel);
            resources.ApplyResources(this.pathPanel, "pathPanel");
            this.pathPanel.Name = "pathPanel";
            // 
            // reportFolderText
            // 
            resources.ApplyResources(this.reportFolderText, "reportFolderText");
            this.reportFolderText.BackColor = System.Drawing.SystemColors.Window;
            this.reportFolderText.MinimumSize = new System.Drawing.Size(178, 4);
            this.reportFolderText.Name = "reportFolderText";
            this.reportFolderText.ReadOnly = true;
            // 
            // reportFolderLabel
            // 
            resources.ApplyResources(this.reportFolderLabel, "reportFolderLabel");
            this.reportFolderLabel.Name = "reportFolderLabel";
            // 
            // projectPathText
            // 
            resources.ApplyResources(this.projectPathText, "projectPathText");
            this.projectPathText.BackColor = System.Drawing.SystemColors.Window;
            this.projectPathText.MinimumSize = new System.Drawing.Size(178, 4);
            this.projectPathText.Name = "projectPathText";
            this.projectPathText.ReadOnly = true;
            // 
            // projectPathLabel
            // 
            resources.ApplyResources(this.projectPathLabel, "projectPathLabel");
            this.projectPathLabel.Name = "projectPathLabel";
            // 
            // serverPanel
            // 
            this.serverPanel.Controls.Add(this.networkStateText);
            this.serverPanel.Controls.Add(this.networkStateLabel);
            this.serverPanel.Controls.Add(this.serverNameText);
            this.serverPanel.Controls.Add(this.serverNameLabel);
            resources.ApplyResources(this.serverPanel, "serverPanel");
            this.serverPanel.Name = "serverPanel";
            // 
            // networkStateText
            // 
            this.networkStateText.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.networkStateText, "networkStateText");
            this.networkStateText.Name = "networkStateText";
            this.networkStateText.ReadOnly = true;
            // 
            // networkStateLabel
            // 
            resources.ApplyResources(this.networkStateLabel, "networkStateLabel");
            this.networkStateLabel.Name = "networkStateLabel";
            // 
            // serverNameText
            // 
            this.serverNameText.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.serverNameText, "serverNameText");
            this.serverNameText.Name = "serverNameText";
            this.serverNameText.ReadOnly = true;
            // 
            // serverNameLabel
            // 
            resources.ApplyResources(this.serverNameLabel, "serverNameLabel");
            this.serverNameLabel.Name = "serverNameLabel";
            // 
            // thisStationPanel
            // 
            this.thisStationPanel.Controls.Add(this.stationNameText);
            this.thisStationPanel.Controls.Add(this.stationNameLabel);
            this.thisStationPanel.Controls.Add(this.stationTypeText);
            this.thisStationPanel.Controls.Add(this.stationTypeLabel);
            resources.ApplyResources(this.thisStationPanel, "thisStationPanel");
            this.thisStationPanel.Name = "thisStationPanel";
            // 
            // stationNameText
            // 
            this.stationNameText.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.stationNameText, "stationNameText");
            this.stationNameText.Name = "stationNameText";
            this.stationNameText.ReadOnly = true;
            // 
            // stationNameLabel
            // 
            resources.ApplyResources(this.stationNameLabel, "stationNameLabel");
            this.stationNameLabel.Name = "stationNameLabel";
            // 
            // stationTypeText
            // 
            this.stationTypeText.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.stationTypeText, "stationTypeText");
            this.stationTypeText.Name = "stationTypeText";
            this.stationTypeText.ReadOnly = true;
            // 
            // stationTypeLabel
            // 
            resources.ApplyResources(this.stationTypeLabel, "stationTypeLabel");
            this.stationTypeLabel.Name = "stationTypeLabel";
            // 
            // autoTimer
            // 
            this.autoTimer.Interval = 1000;
            this.autoTimer.Tick += new System.EventHandler(this.autoTimer_Tick);
            // 
            // cultureManager
            // 
            this.cultureManager.ManagedControl = this;
            // 
            // StationStatusControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pathPanel);
            this.Controls.Add(this.serverPanel);
            this.Controls.Add(this.thisStationPanel);
            this.Name = "StationStatusControl";
            this.pathPanel.ResumeLayout(false);
            this.pathPanel.PerformLayout();
            this.serverPanel.ResumeLayout(false);
            this.serverPanel.PerformLayout();
            this.thisStationPanel.ResumeLayout(false);
            this.thisStationPanel.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
