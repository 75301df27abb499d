using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace IGSS
{
    public partial class MainForm
    {
        #region Private Methods

        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.clientLeftNavigationPanel = new System.Windows.Forms.Panel();
            this.clientLeftNavigation = new DevComponents.DotNetBar.NavigationPane();
            this.clientNavigationDashboardsPanel = new DevComponents.DotNetBar.NavigationPanePanel();
            this.clientNavigationDashboardsLabel = new DevComponents.DotNetBar.LabelX();
            this.clientNavigationDashboardsButton = new DevComponents.DotNetBar.ButtonItem();
            this.clientNavigationHelpPanel = new DevComponents.DotNetBar.NavigationPanePanel();
            this.masterHelpControl = new IGSS.MasterHelpControl();
            this.clientNavigationHelpButton = new DevComponents.DotNetBar.ButtonItem();
            this.clientNavigationReportsPanel = new DevComponents.DotNetBar.NavigationPanePanel();
            this.clientNavigationReportsLabel = new DevComponents.DotNetBar.LabelX();
            this.clientNavigationReportsButton = new DevComponents.DotNetBar.ButtonItem();
            this.masterStatusControl = new IGSS.MasterStatusControl();
            this.popupMenuBar = new DevComponents.DotNetBar.ContextMenuBar();
            this.popupMenuRootButton = new DevComponents.DotNetBar.ButtonItem();
            this.popupMenuStartButton = new DevComponents.DotNetBar.ButtonItem();
            this.popupMenuStopButton = new DevComponents.DotNetBar.ButtonItem();
            this.popupMenuRestartButton = new DevComponents.DotNetBar.ButtonItem();
            this.popupMenuSuperviseButton = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonControl = new DevComponents.DotNetBar.RibbonControl();
            this.ribbonHomePanel = new DevComponents.DotNetBar.RibbonPanel();
            this.ribbonHomeLanguage = new DevComponents.DotNetBar.RibbonBar();
            this.ribbonHomeChangeLanguageButton = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonHomeLanguageEnglishButton = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonHomeLanguageGermanButton = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonHomeLanguageFrenchButton = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonHomeLanguageSpanishButton = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonHomeLanguageDanishButton = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonHomeLanguageNorwegianButton = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonHomeLanguageSwedishButton = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonHomeLanguageIcelandicButton = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonHomeLanguagePolishButton = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonHomeLanguageCzechButton = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonHomeLanguageRussianButton = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonHomeApplications = new DevComponents.DotNetBar.RibbonBar();
            this.ribbonHomeAlarmButton = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonHomeDashboardButton = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonHomeAuditTrailButton = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonHomeJobSchedulerButton = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonHomeMaintenanceButton = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonHomeManualReportEditorButton = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonHomeNotifierButton = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonHomeWinPagerButton = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonHomeBroadcastMessageButton = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonHomeAccessControl = new DevComponents.DotNetBar.RibbonBar();
            this.ribbonHomeLoginButton = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonHomeLogoutButton = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonHomeDataCollection = new DevComponents.DotNetBar.RibbonBar();
            this.ribbonHomeStartButton = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonHomeStartFullButton = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonHomeStartBackupButton = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonHomeStartBasicButton = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonHomeStopButton = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonHomeRestartButton = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonHomeRestartNormalButton = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonHomeRestartBackupButton = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonHomeSuperviseButton = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonDesignPanel = new DevComponents.DotNetBar.RibbonPanel();
            this.ribbonDesignConfigure = new DevComponents.DotNetBar.RibbonBar();
            this.ribbonDesignSystemConfigurationButton = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonDesignDefinitionButton = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonDesignUserAdministrationButton = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonDesignODBCButton = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonDesignOPCButton = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonDesignSYNCButton = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonDesignDashboardButton = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonDesignAuditTrailButton = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonDesignJobSchedulerButton = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonDesignMaintenanceButton = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonDesignNotifierButton = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonDesignWinPagerButton = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonDesignDeploy = new DevComponents.DotNetBar.RibbonBar();
            this.ribbonDesignCheckAndInstallButton = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonDesignProject = new DevComponents.DotNetBar.RibbonBar();
            this.ribbonDesignProjectWizardButton = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonDesignOpenProjectButton = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonDesignOpenBrowseProjectButton = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonDesignOpenDemoProjectButton = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonDesignOpenFree50ProjectButton = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonDesignConnectToServerButton = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonSupportPanel = new DevComponents.DotNetBar.RibbonPanel();
            this.ribbonSupportInformation = new DevComponents.DotNetBar.RibbonBar();
            this.ribbonSupportLicenseButton = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonSupportLicenseViewButton = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonSupportLicenseBrowseButton = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonSupportLicenseDemoButton = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonSupportLicenseFree50Button = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonSupportHASPButton = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonSupportFAQButton = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonSupportWebButton = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonSupportTeamViewerButton = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonSupportAboutButton = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonSupportUpdate = new DevComponents.DotNetBar.RibbonBar();
            this.ribbonSupportUpdateButton = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonRuntimePanel = new DevComponents.DotNetBar.RibbonPanel();
            this.ribbonRuntimeSimulation = new DevComponents.DotNetBar.RibbonBar();
            this.ribbonRuntimePLCSimulatorButton = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonRuntimeDiagnostics = new DevComponents.DotNetBar.RibbonBar();
            this.ribbonRuntimeDetailedStatusButton = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonRuntimeSystemMonitorButton = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonRuntimeEventLogButton = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonRuntimeDriverLogButton = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonRuntimeLoggingLevelsButton = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonRuntimeCommunicationsButton = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonRuntimeWindowsEventsButton = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonRuntimeFolders = new DevComponents.DotNetBar.RibbonBar();
            this.ribbonRuntimeLogFolderButton = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonRuntimeReportFolderButton = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonDebugPanel = new DevComponents.DotNetBar.RibbonPanel();
            this.ribbonDebugOptions = new DevComponents.DotNetBar.RibbonBar();
            this.ribbonDebugExceptionButton = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonDebugMiniNormalButton = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonDebugMiniFull = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonDebugGC = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonDebugTest = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonDonutButton = new DevComponents.DotNetBar.Office2007StartButton();
            this.ribbonDonutContainer = new DevComponents.DotNetBar.ItemContainer();
            this.ribbonDonutTopContainer = new DevComponents.DotNetBar.ItemContainer();
            this.ribbonDonutLeftContainer = new DevComponents.DotNetBar.ItemContainer();
            this.donutNewProjectButton = new DevComponents.DotNetBar.ButtonItem();
            this.donutOpenProjectButton = new DevComponents.DotNetBar.ButtonItem();
            this.donutDesignModeButton = new DevComponents.DotNetBar.ButtonItem();
            this.donutRuntimeModeButton = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonDonutMRUContainer = new DevComponents.DotNetBar.GalleryContainer();
            this.ribbonDonutMRULabel = new DevComponents.DotNetBar.LabelItem();
            this.ribbonDonutMRUButton1 = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonDonutMRUButton2 = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonDonutMRUButton3 = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonDonutMRUButton4 = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonDonutMRUButton5 = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonDonutMRUButton6 = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonDonutMRUButton7 = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonDonutMRUButton8 = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonDonutBottomContainer = new DevComponents.DotNetBar.ItemContainer();
            this.ribbonDonutOptionsButton = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonDonutExitButton = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonHomeTab = new DevComponents.DotNetBar.RibbonTabItem();
            this.ribbonDesignTab = new DevComponents.DotNetBar.RibbonTabItem();
            this.ribbonRuntimeTab = new DevComponents.DotNetBar.RibbonTabItem();
            this.ribbonSupportTab = new DevComponents.DotNetBar.RibbonTabItem();
            this.ribbonDebugTab = new DevComponents.DotNetBar.RibbonTabItem();
            this.ribbonHelpButton = new DevComponents.DotNetBar.ButtonItem();
            this.styleManager = new DevComponents.DotNetBar.StyleManager(this.components);
            this.statusBar = new DevComponents.DotNetBar.Bar();
            this.statusProgressBar = new DevComponents.DotNetBar.ProgressBarItem();
            this.statusProgressLabel = new DevComponents.DotNetBar.LabelItem();
            this.statusTextLabel = new DevComponents.DotNetBar.LabelItem();
            this.statusUserLabel = new DevComponents.DotNetBar.LabelItem();
            this.statusDemoWarning = new DevComponents.DotNetBar.LabelItem();
            this.clientPanel = new System.Windows.Forms.Panel();
            this.clientBodyPanel = new System.Windows.Forms.Panel();
            this.clientTabControl = new IGSS.ClientTabControl();
            this.clientSplitter = new System.Windows.Forms.Splitter();
            this.clientLeftPanel = new System.Windows.Forms.Panel();
            this.eventControl = new IGSS.EventControl();
            this.autoStartTimer = new System.Windows.Forms.Timer(this.components);
            this.notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.systemCommandTimer = new System.Windows.Forms.Timer(this.components);
            this.superTooltip = new DevComponents.DotNetBar.SuperTooltip();
            this.cultureManager = new CultureManager(this.components);
            this.clientLeftNavigationPanel.SuspendLayout();
            this.clientLeftNavigation.SuspendLayout();
            this.clientNavigationDashboardsPanel.SuspendLayout();
            this.clientNavigationHelpPanel.SuspendLayout();
            this.clientNavigationReportsPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuBar)).BeginInit();
            this.ribbonControl.SuspendLayout();
            this.ribbonHomePanel.SuspendLayout();
            this.ribbonDesignPanel.SuspendLayout();
            this.ribbonSupportPanel.SuspendLayout();
            this.ribbonRuntimePanel.SuspendLayout();
            this.ribbonDebugPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.statusBar)).BeginInit();
            this.clientPanel.SuspendLayout();
            this.clientBodyPanel.SuspendLayout();
            this.clientLeftPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // clientLeftNavigationPanel
            // 
            this.clientLeftNavigationPanel.Controls.Add(this.clientLeftNavigation);
            this.clientLeftNavigationPanel.Controls.Add(this.masterStatusControl);
            resources.ApplyResources(this.clientLeftNavigationPanel, "clientLeftNavigationPanel");
            this.clientLeftNavigationPanel.Name = "clientLeftNavigationPanel";
            // 
            // clientLeftNavigation
            // 
            this.clientLeftNavigation.ConfigureAddRemoveVisible = false;
            this.clientLeftNavigation.ConfigureItemVisible = false;
            this.clientLeftNavigation.ConfigureNavOptionsVisible = false;
            this.clientLeftNavigation.ConfigureShowHideVisible = false;
            this.clientLeftNavigation.Controls.Add(this.clientNavigationDashboardsPanel);
            this.clientLeftNavigation.Controls.Add(this.clientNavigationHelpPanel);
            this.clientLeftNavigation.Controls.Add(this.clientNavigationReportsPanel);
            resources.ApplyResources(this.clientLeftNavigation, "clientLeftNavigation");
            this.clientLeftNavigation.ItemPaddingBottom = 2;
            this.clientLeftNavigation.ItemPaddingTop = 2;
            this.clientLeftNavigation.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.clientNavigationHelpButton,
            this.clientNavigationReportsButton,
            this.clientNavigationDashboardsButton});
            this.clientLeftNavigation.Name = "clientLeftNavigation";
            this.clientLeftNavigation.NavigationBarHeight = 137;
            this.clientLeftNavigation.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.clientLeftNavigation.TitlePanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.clientLeftNavigation.TitlePanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("clientLeftNavigation.TitlePanel.Dock")));
            this.clientLeftNavigation.TitlePanel.Font = ((System.Drawing.Font)(resources.GetObject("clientLeftNavigation.TitlePanel.Font")));
            this.clientLeftNavigation.TitlePanel.Location = ((System.Drawing.Point)(resources.GetObject("clientLeftNavigation.TitlePanel.Location")));
            this.clientLeftNavigation.TitlePanel.Name = "panelTitle";
            this.clientLeftNavigation.TitlePanel.Size = ((System.Drawing.Size)(resources.GetObject("clientLeftNavigation.TitlePanel.Size")));
            this.clientLeftNavigation.TitlePanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.clientLeftNavigation.TitlePanel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.clientLeftNavigation.TitlePanel.Style.Border = DevComponents.DotNetBar.eBorderType.RaisedInner;
            this.clientLeftNavigation.TitlePanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.clientLeftNavigation.TitlePanel.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.clientLeftNavigation.TitlePanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.clientLeftNavigation.TitlePanel.Style.GradientAngle = 90;
            this.clientLeftNavigation.TitlePanel.Style.MarginLeft = 4;
            this.clientLeftNavigation.TitlePanel.TabIndex = ((int)(resources.GetObject("clientLeftNavigation.TitlePanel.TabIndex")));
            this.clientLeftNavigation.TitlePanel.Text = resources.GetString("clientLeftNavigation.TitlePanel.Text");
            // 
            // clientNavigationDashboardsPanel
            // 
            this.clientNavigationDashboardsPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.clientNavigationDashboardsPanel.Controls.Add(this.clientNavigationDashboardsLabel);
            resources.ApplyResources(this.clientNavigationDashboardsPanel, "clientNavigationDashboardsPanel");
            this.clientNavigationDashboardsPanel.Name = "clientNavigationDashboardsPanel";
            this.clientNavigationDashboardsPanel.ParentItem = this.clientNavigationDashboardsButton;
            this.clientNavigationDashboardsPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.clientNavigationDashboardsPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.clientNavigationDashboardsPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.clientNavigationDashboardsPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.clientNavigationDashboardsPanel.Style.GradientAngle = 90;
            // 
            // clientNavigationDashboardsLabel
            // 
            this.clientNavigationDashboardsLabel.BackgroundStyle.Class = "";
            this.clientNavigationDashboardsLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.clientNavigationDashboardsLabel, "clientNavigationDashboardsLabel");
            this.clientNavigationDashboardsLabel.Name = "clientNavigationDashboardsLabel";
            this.clientNavigationDashboardsLabel.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.clientNavigationDashboardsLabel.TextAlignment = System.Drawing.StringAlignment.Center;
            this.clientNavigationDashboardsLabel.WordWrap = true;
            // 
            // clientNavigationDashboardsButton
            // 
            this.clientNavigationDashboardsButton.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.clientNavigationDashboardsButton.Checked = true;
            this.clientNavigationDashboardsButton.Image = ((System.Drawing.Image)(resources.GetObject("clientNavigationDashboardsButton.Image")));
            this.clientNavigationDashboardsButton.Name = "clientNavigationDashboardsButton";
            this.clientNavigationDashboardsButton.OptionGroup = "navBar";
            resources.ApplyResources(this.clientNavigationDashboardsButton, "clientNavigationDashboardsButton");
            this.clientNavigationDashboardsButton.Visible = false;
            // 
            // clientNavigationHelpPanel
            // 
            this.clientNavigationHelpPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.clientNavigationHelpPanel.Controls.Add(this.masterHelpControl);
            resources.ApplyResources(this.clientNavigationHelpPanel, "clientNavigationHelpPanel");
            this.clientNavigationHelpPanel.Name = "clientNavigationHelpPanel";
            this.clientNavigationHelpPanel.ParentItem = this.clientNavigationHelpButton;
            this.clientNavigationHelpPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.clientNavigationHelpPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.clientNavigationHelpPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.clientNavigationHelpPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.clientNavigationHelpPanel.Style.GradientAngle = 90;
            // 
            // masterHelpControl
            // 
            resources.ApplyResources(this.masterHelpControl, "masterHelpControl");
            this.masterHelpControl.Name = "masterHelpControl";
            // 
            // clientNavigationHelpButton
            // 
            this.clientNavigationHelpButton.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.clientNavigationHelpButton.Image = ((System.Drawing.Image)(resources.GetObject("clientNavigationHelpButton.Image")));
            this.clientNavigationHelpButton.Name = "clientNavigationHelpButton";
            this.clientNavigationHelpButton.OptionGroup = "navBar";
            resources.ApplyResources(this.clientNavigationHelpButton, "clientNavigationHelpButton");
            // 
            // clientNavigationReportsPanel
            // 
            this.clientNavigationReportsPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.clientNavigationReportsPanel.Controls.Add(this.clientNavigationReportsLabel);
            resources.ApplyResources(this.clientNavigationReportsPanel, "clientNavigationReportsPanel");
            this.clientNavigationReportsPanel.Name = "clientNavigationReportsPanel";
            this.clientNavigationReportsPanel.ParentItem = this.clientNavigationReportsButton;
            this.clientNavigationReportsPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.clientNavigationReportsPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.clientNavigationReportsPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.clientNavigationReportsPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.clientNavigationReportsPanel.Style.GradientAngle = 90;
            // 
            // clientNavigationReportsLabel
            // 
            this.clientNavigationReportsLabel.BackgroundStyle.Class = "";
            this.clientNavigationReportsLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.clientNavigationReportsLabel, "clientNavigationReportsLabel");
            this.clientNavigationReportsLabel.Name = "clientNavigationReportsLabel";
            this.clientNavigationReportsLabel.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.clientNavigationReportsLabel.TextAlignment = System.Drawing.StringAlignment.Center;
            this.clientNavigationReportsLabel.WordWrap = true;
            // 
            // clientNavigationReportsButton
            // 
            this.clientNavigationReportsButton.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.clientNavigationReportsButton.Image = ((System.Drawing.Image)(resources.GetObject("clientNavigationReportsButton.Image")));
            this.clientNavigationReportsButton.Name = "clientNavigationReportsButton";
            this.clientNavigationReportsButton.OptionGroup = "navBar";
            resources.ApplyResources(this.clientNavigationReportsButton, "clientNavigationReportsButton");
            this.clientNavigationReportsButton.Visible = false;
            // 
            // masterStatusControl
            // 
            resources.ApplyResources(this.masterStatusControl, "masterStatusControl");
            this.masterStatusControl.Name = "masterStatusControl";
            this.masterStatusControl.ChildMouseUp += new IGSS.MasterStatusControl.ChildMouseMoveEvent(this.masterStatusControl_ChildMouseUp);
            // 
            // popupMenuBar
            // 
            this.popupMenuBar.DockSide = DevComponents.DotNetBar.eDockSide.Document;
            resources.ApplyResources(this.popupMenuBar, "popupMenuBar");
            this.popupMenuBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.popupMenuRootButton});
            this.popupMenuBar.Name = "popupMenuBar";
            this.popupMenuBar.Stretch = true;
            this.popupMenuBar.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.popupMenuBar.TabStop = false;
            // 
            // popupMenuRootButton
            // 
            this.popupMenuRootButton.AutoExpandOnClick = true;
            this.popupMenuRootButton.Name = "popupMenuRootButton";
            this.popupMenuRootButton.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.popupMenuStartButton,
            this.popupMenuStopButton,
            this.popupMenuRestartButton,
            this.popupMenuSuperviseButton});
            resources.ApplyResources(this.popupMenuRootButton, "popupMenuRootButton");
            // 
            // popupMenuStartButton
            // 
            this.popupMenuStartButton.Image = ((System.Drawing.Image)(resources.GetObject("popupMenuStartButton.Image")));
            this.popupMenuStartButton.Name = "popupMenuStartButton";
            resources.ApplyResources(this.popupMenuStartButton, "popupMenuStartButton");
            this.popupMenuStartButton.Click += new System.EventHandler(this.popupMenuStartButton_Click);
            // 
            // popupMenuStopButton
            // 
            this.popupMenuStopButton.Image = ((System.Drawing.Image)(resources.GetObject("popupMenuStopButton.Image")));
            this.popupMenuStopButton.Name = "popupMenuStopButton";
            resources.ApplyResources(this.popupMenuStopButton, "popupMenuStopButton");
            this.popupMenuStopButton.Click += new System.EventHandler(this.popupMenuStopButton_Click);
            // 
            // popupMenuRestartButton
            // 
            this.popupMenuRestartButton.Image = ((System.Drawing.Image)(resources.GetObject("popupMenuRestartButton.Image")));
            this.popupMenuRestartButton.Name = "popupMenuRestartButton";
            resources.ApplyResources(this.popupMenuRestartButton, "popupMenuRestartButton");
            this.popupMenuRestartButton.Click += new System.EventHandler(this.popupMenuRestartButton_Click);
            // 
            // popupMenuSuperviseButton
            // 
            this.popupMenuSuperviseButton.Image = ((System.Drawing.Image)(resources.GetObject("popupMenuSuperviseButton.Image")));
            this.popupMenuSuperviseButton.Name = "popupMenuSuperviseButton";
            resources.ApplyResources(this.popupMenuSuperviseButton, "popupMenuSuperviseButton");
            this.popupMenuSuperviseButton.Click += new System.EventHandler(this.popupMenuSupervise_Click);
            // 
            // ribbonControl
            // 
            this.ribbonControl.AutoExpand = false;
            this.ribbonControl.BackgroundStyle.Class = "";
            this.ribbonControl.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonControl.CanCustomize = false;
            this.ribbonControl.CaptionVisible = true;
            this.ribbonControl.Controls.Add(this.ribbonHomePanel);
            this.ribbonControl.Controls.Add(this.ribbonDesignPanel);
            this.ribbonControl.Controls.Add(this.ribbonRuntimePanel);
            this.ribbonControl.Controls.Add(this.ribbonSupportPanel);
            this.ribbonControl.Controls.Add(this.ribbonDebugPanel);
            resources.ApplyResources(this.ribbonControl, "ribbonControl");
            this.ribbonControl.EnableQatPlacement = false;
            this.ribbonControl.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.ribbonDonutButton,
            this.ribbonHomeTab,
            this.ribbonDesignTab,
            this.ribbonRuntimeTab,
            this.ribbonSupportTab,
            this.ribbonDebugTab,
            this.ribbonHelpButton});
            this.ribbonControl.KeyTipsEnabled = false;
            this.ribbonControl.KeyTipsFont = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            this.ribbonControl.Name = "ribbonControl";
            this.ribbonControl.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.ribbonControl.TabGroupHeight = 14;
            this.ribbonControl.UseCustomizeDialog = false;
            this.ribbonControl.SelectedRibbonTabChanged += new System.EventHandler(this.ribbonControl_SelectedRibbonTabChanged);
            // 
            // ribbonHomePanel
            // 
            this.ribbonHomePanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.ribbonHomePanel.Controls.Add(this.ribbonHomeLanguage);
            this.ribbonHomePanel.Controls.Add(this.ribbonHomeApplications);
            this.ribbonHomePanel.Controls.Add(this.ribbonHomeAccessControl);
            this.ribbonHomePanel.Controls.Add(this.ribbonHomeDataCollection);
            resources.ApplyResources(this.ribbonHomePanel, "ribbonHomePanel");
            this.ribbonHomePanel.Name = "ribbonHomePanel";
            this.ribbonHomePanel.Style.Class = "";
            this.ribbonHomePanel.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonHomePanel.StyleMouseDown.Class = "";
            this.ribbonHomePanel.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonHomePanel.StyleMouseOver.Class = "";
            this.ribbonHomePanel.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // ribbonHomeLanguage
            // 
            this.ribbonHomeLanguage.AutoOverflowEnabled = false;
            this.ribbonHomeLanguage.BackgroundMouseOverStyle.Class = "";
            this.ribbonHomeLanguage.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonHomeLanguage.BackgroundStyle.Class = "";
            this.ribbonHomeLanguage.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonHomeLanguage.ContainerControlProcessDialogKey = true;
            this.ribbonHomeLanguage.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.ribbonHomeChangeLanguageButton});
            this.ribbonHomeLanguage.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            resources.ApplyResources(this.ribbonHomeLanguage, "ribbonHomeLanguage");
            this.ribbonHomeLanguage.Name = "ribbonHomeLanguage";
            this.ribbonHomeLanguage.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.ribbonHomeLanguage.TitleStyle.Class = "";
            this.ribbonHomeLanguage.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonHomeLanguage.TitleStyleMouseOver.Class = "";
            this.ribbonHomeLanguage.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // ribbonHomeChangeLanguageButton
            // 
            this.ribbonHomeChangeLanguageButton.AutoExpandOnClick = true;
            this.ribbonHomeChangeLanguageButton.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.ribbonHomeChangeLanguageButton.EnableMarkup = false;
            this.ribbonHomeChangeLanguageButton.Image = ((System.Drawing.Image)(resources.GetObject("ribbonHomeChangeLanguageButton.Image")));
            this.ribbonHomeChangeLanguageButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.ribbonHomeChangeLanguageButton.Name = "ribbonHomeChangeLanguageButton";
            this.ribbonHomeChangeLanguageButton.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.ribbonHomeLanguageEnglishButton,
            this.ribbonHomeLanguageGermanButton,
            this.ribbonHomeLanguageFrenchButton,
            this.ribbonHomeLanguageSpanishButton,
            this.ribbonHomeLanguageDanishButton,
            this.ribbonHomeLanguageNorwegianButton,
            this.ribbonHomeLanguageSwedishButton,
            this.ribbonHomeLanguageIcelandicButton,
            this.ribbonHomeLanguagePolishButton,
            this.ribbonHomeLanguageCzechButton,
            this.ribbonHomeLanguageRussianButton});
            this.superTooltip.SetSuperTooltip(this.ribbonHomeChangeLanguageButton, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("ribbonHomeChangeLanguageButton.SuperTooltip"), resources.GetString("ribbonHomeChangeLanguageButton.SuperTooltip1"), resources.GetString("ribbonHomeChangeLanguageButton.SuperTooltip2"), null, null, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("ribbonHomeChangeLanguageButton.SuperTooltip3")))));
            resources.ApplyResources(this.ribbonHomeChangeLanguageButton, "ribbonHomeChangeLanguageButton");
            // 
            // ribbonHomeLanguageEnglishButton
            // 
            this.ribbonHomeLanguageEnglishButton.Image = ((System.Drawing.Image)(resources.GetObject("ribbonHomeLanguageEnglishButton.Image")));
            this.ribbonHomeLanguageEnglishButton.Name = "ribbonHomeLanguageEnglishButton";
            resources.ApplyResources(this.ribbonHomeLanguageEnglishButton, "ribbonHomeLanguageEnglishButton");
            this.ribbonHomeLanguageEnglishButton.Click += new System.EventHandler(this.ribbonHomeLanguageButton_Click);
            // 
            // ribbonHomeLanguageGermanButton
            // 
            this.ribbonHomeLanguageGermanButton.Image = ((System.Drawing.Image)(resources.GetObject("ribbonHomeLanguageGermanButton.Image")));
            this.ribbonHomeLanguageGermanButton.Name = "ribbonHomeLanguageGermanButton";
            resources.ApplyResources(this.ribbonHomeLanguageGermanButton, "ribbonHomeLanguageGermanButton");
            this.ribbonHomeLanguageGermanButton.Click += new System.EventHandler(this.ribbonHomeLanguageButton_Click);
            // 
            // ribbonHomeLanguageFrenchButton
            // 
            this.ribbonHomeLanguageFrenchButton.Image = ((System.Drawing.Image)(resources.GetObject("ribbonHomeLanguageFrenchButton.Image")));
            this.ribbonHomeLanguageFrenchButton.Name = "ribbonHomeLanguageFrenchButton";
            resources.ApplyResources(this.ribbonHomeLanguageFrenchButton, "ribbonHomeLanguageFrenchButton");
            this.ribbonHomeLanguageFrenchButton.Click += new System.EventHandler(this.ribbonHomeLanguageButton_Click);
            // 
            // ribbonHomeLanguageSpanishButton
            // 
            this.ribbonHomeLanguageSpanishButton.Image = ((System.Drawing.Image)(resources.GetObject("ribbonHomeLanguageSpanishButton.Image")));
            this.ribbonHomeLanguageSpanishButton.Name = "ribbonHomeLanguageSpanishButton";
            resources.ApplyResources(this.ribbonHomeLanguageSpanishButton, "ribbonHomeLanguageSpanishButton");
            this.ribbonHomeLanguageSpanishButton.Click += new System.EventHandler(this.ribbonHomeLanguageButton_Click);
            // 
            // ribbonHomeLanguageDanishButton
            // 
            this.ribbonHomeLanguageDanishButton.Image = ((System.Drawing.Image)(resources.GetObject("ribbonHomeLanguageDanishButton.Image")));
            this.ribbonHomeLanguageDanishButton.Name = "ribbonHomeLanguageDanishButton";
            resources.ApplyResources(this.ribbonHomeLanguageDanishButton, "ribbonHomeLanguageDanishButton");
            this.ribbonHomeLanguageDanishButton.Click += new System.EventHandler(this.ribbonHomeLanguageButton_Click);
            // 
            // ribbonHomeLanguageNorwegianButton
            // 
            this.ribbonHomeLanguageNorwegianButton.Image = ((System.Drawing.Image)(resources.GetObject("ribbonHomeLanguageNorwegianButton.Image")));
            this.ribbonHomeLanguageNorwegianButton.Name = "ribbonHomeLanguageNorwegianButton";
            resources.ApplyResources(this.ribbonHomeLanguageNorwegianButton, "ribbonHomeLanguageNorwegianButton");
            this.ribbonHomeLanguageNorwegianButton.Click += new System.EventHandler(this.ribbonHomeLanguageButton_Click);
            // 
            // ribbonHomeLanguageSwedishButton
            // 
            this.ribbonHomeLanguageSwedishButton.Image = ((System.Drawing.Image)(resources.GetObject("ribbonHomeLanguageSwedishButton.Image")));
            this.ribbonHomeLanguageSwedishButton.Name = "ribbonHomeLanguageSwedishButton";
            resources.ApplyResources(this.ribbonHomeLanguageSwedishButton, "ribbonHomeLanguageSwedishButton");
            this.ribbonHomeLanguageSwedishButton.Click += new System.EventHandler(this.ribbonHomeLanguageButton_Click);
            // 
            // ribbonHomeLanguageIcelandicButton
            // 
            this.ribbonHomeLanguageIcelandicButton.Image = ((System.Drawing.Image)(resources.GetObject("ribbonHomeLanguageIcelandicButton.Image")));
            this.ribbonHomeLanguageIcelandicButton.Name = "ribbonHomeLanguageIcelandicButton";
            resources.ApplyResources(this.ribbonHomeLanguageIcelandicButton, "ribbonHomeLanguageIcelandicButton");
            this.ribbonHomeLanguageIcelandicButton.Click += new System.EventHandler(this.ribbonHomeLanguageButton_Click);
            // 
            // ribbonHomeLanguagePolishButton
            // 
            this.ribbonHomeLanguagePolishButton.Image = ((System.Drawing.Image)(resources.GetObject("ribbonHomeLanguagePolishButton.Image")));
            this.ribbonHomeLanguagePolishButton.Name = "ribbonHomeLanguagePolishButton";
            resources.ApplyResources(this.ribbonHomeLanguagePolishButton, "ribbonHomeLanguagePolishButton");
            this.ribbonHomeLanguagePolishButton.Click += new System.EventHandler(this.ribbonHomeLanguageButton_Click);
            // 
            // ribbonHomeLanguageCzechButton
            // 
            this.ribbonHomeLanguageCzechButton.Image = ((System.Drawing.Image)(resources.GetObject("ribbonHomeLanguageCzechButton.Image")));
            this.ribbonHomeLanguageCzechButton.Name = "ribbonHomeLanguageCzechButton";
            resources.ApplyResources(this.ribbonHomeLanguageCzechButton, "ribbonHomeLanguageCzechButton");
            this.ribbonHomeLanguageCzechButton.Click += new System.EventHandler(this.ribbonHomeLanguageButton_Click);
            // 
            // ribbonHomeLanguageRussianButton
            // 
            this.ribbonHomeLanguageRussianButton.Image = ((System.Drawing.Image)(resources.GetObject("ribbonHomeLanguageRussianButton.Image")));
            this.ribbonHomeLanguageRussianButton.Name = "ribbonHomeLanguageRussianButton";
            resources.ApplyResources(this.ribbonHomeLanguageRussianButton, "ribbonHomeLanguageRussianButton");
            this.ribbonHomeLanguageRussianButton.Click += new System.EventHandler(this.ribbonHomeLanguageButton_Click);
            // 
            // ribbonHomeApplications
            // 
            this.ribbonHomeApplications.AutoOverflowEnabled = false;
            this.ribbonHomeApplications.BackgroundMouseOverStyle.Class = "";
            this.ribbonHomeApplications.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonHomeApplications.BackgroundStyle.Class = "";
            this.ribbonHomeApplications.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonHomeApplications.ContainerControlProcessDialogKey = true;
            this.ribbonHomeApplications.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.ribbonHomeAlarmButton,
            this.ribbonHomeDashboardButton,
            this.ribbonHomeAuditTrailButton,
            this.ribbonHomeJobSchedulerButton,
            this.ribbonHomeMaintenanceButton,
            this.ribbonHomeManualReportEditorButton,
            this.ribbonHomeNotifierButton,
            this.ribbonHomeWinPagerButton,
            this.ribbonHomeBroadcastMessageButton});
            this.ribbonHomeApplications.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            resources.ApplyResources(this.ribbonHomeApplications, "ribbonHomeApplications");
            this.ribbonHomeApplications.Name = "ribbonHomeApplications";
            this.ribbonHomeApplications.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.ribbonHomeApplications.TitleStyle.Class = "";
            this.ribbonHomeApplications.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonHomeApplications.TitleStyleMouseOver.Class = "";
            this.ribbonHomeApplications.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // ribbonHomeAlarmButton
            // 
            this.ribbonHomeAlarmButton.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.ribbonHomeAlarmButton.EnableMarkup = false;
            this.ribbonHomeAlarmButton.Image = ((System.Drawing.Image)(resources.GetObject("ribbonHomeAlarmButton.Image")));
            this.ribbonHomeAlarmButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.ribbonHomeAlarmButton.Name = "ribbonHomeAlarmButton";
            this.ribbonHomeAlarmButton.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlL);
            this.superTooltip.SetSuperTooltip(this.ribbonHomeAlarmButton, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("ribbonHomeAlarmButton.SuperTooltip"), resources.GetString("ribbonHomeAlarmButton.SuperTooltip1"), resources.GetString("ribbonHomeAlarmButton.SuperTooltip2"), null, null, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("ribbonHomeAlarmButton.SuperTooltip3")))));
            resources.ApplyResources(this.ribbonHomeAlarmButton, "ribbonHomeAlarmButton");
            this.ribbonHomeAlarmButton.Click += new System.EventHandler(this.ribbonHomeAlarmButton_Click);
            // 
            // ribbonHomeDashboardButton
            // 
            this.ribbonHomeDashboardButton.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.ribbonHomeDashboardButton.EnableMarkup = false;
            this.ribbonHomeDashboardButton.Image = ((System.Drawing.Image)(resources.GetObject("ribbonHomeDashboardButton.Image")));
            this.ribbonHomeDashboardButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.ribbonHomeDashboardButton.Name = "ribbonHomeDashboardButton";
            this.ribbonHomeDashboardButton.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlH);
            this.superTooltip.SetSuperTooltip(this.ribbonHomeDashboardButton, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("ribbonHomeDashboardButton.SuperTooltip"), resources.GetString("ribbonHomeDashboardButton.SuperTooltip1"), resources.GetString("ribbonHomeDashboardButton.SuperTooltip2"), null, null, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("ribbonHomeDashboardButton.SuperTooltip3")))));
            resources.ApplyResources(this.ribbonHomeDashboardButton, "ribbonHomeDashboardButton");
            this.ribbonHomeDashboardButton.Click += new System.EventHandler(this.ribbonHomeDashboardButton_Click);
            // 
            // ribbonHomeAuditTrailButton
            // 
            this.ribbonHomeAuditTrailButton.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.ribbonHomeAuditTrailButton.EnableMarkup = false;
            this.ribbonHomeAuditTrailButton.Image = ((System.Drawing.Image)(resources.GetObject("ribbonHomeAuditTrailButton.Image")));
            this.ribbonHomeAuditTrailButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.ribbonHomeAuditTrailButton.Name = "ribbonHomeAuditTrailButton";
            this.ribbonHomeAuditTrailButton.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlT);
            this.superTooltip.SetSuperTooltip(this.ribbonHomeAuditTrailButton, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("ribbonHomeAuditTrailButton.SuperTooltip"), resources.GetString("ribbonHomeAuditTrailButton.SuperTooltip1"), resources.GetString("ribbonHomeAuditTrailButton.SuperTooltip2"), null, null, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("ribbonHomeAuditTrailButton.SuperTooltip3")))));
            resources.ApplyResources(this.ribbonHomeAuditTrailButton, "ribbonHomeAuditTrailButton");
            this.ribbonHomeAuditTrailButton.Click += new System.EventHandler(this.ribbonHomeAuditTrailButton_Click);
            // 
            // ribbonHomeJobSchedulerButton
            // 
            this.ribbonHomeJobSchedulerButton.EnableMarkup = false;
            this.ribbonHomeJobSchedulerButton.Image = ((System.Drawing.Image)(resources.GetObject("ribbonHomeJobSchedulerButton.Image")));
            this.ribbonHomeJobSchedulerButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.ribbonHomeJobSchedulerButton.Name = "ribbonHomeJobSchedulerButton";
            this.ribbonHomeJobSchedulerButton.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlJ);
            this.superTooltip.SetSuperTooltip(this.ribbonHomeJobSchedulerButton, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("ribbonHomeJobSchedulerButton.SuperTooltip"), resources.GetString("ribbonHomeJobSchedulerButton.SuperTooltip1"), resources.GetString("ribbonHomeJobSchedulerButton.SuperTooltip2"), null, null, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("ribbonHomeJobSchedulerButton.SuperTooltip3")))));
            resources.ApplyResources(this.ribbonHomeJobSchedulerButton, "ribbonHomeJobSchedulerButton");
            this.ribbonHomeJobSchedulerButton.Click += new System.EventHandler(this.ribbonHomeJobSchedulerButton_Click);
            // 
            // ribbonHomeMaintenanceButton
            // 
            this.ribbonHomeMaintenanceButton.EnableMarkup = false;
            this.ribbonHomeMaintenanceButton.Image = ((System.Drawing.Image)(resources.GetObject("ribbonHomeMaintenanceButton.Image")));
            this.ribbonHomeMaintenanceButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.ribbonHomeMaintenanceButton.Name = "ribbonHomeMaintenanceButton";
            this.ribbonHomeMaintenanceButton.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlM);
            this.superTooltip.SetSuperTooltip(this.ribbonHomeMaintenanceButton, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("ribbonHomeMaintenanceButton.SuperTooltip"), resources.GetString("ribbonHomeMaintenanceButton.SuperTooltip1"), resources.GetString("ribbonHomeMaintenanceButton.SuperTooltip2"), null, null, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("ribbonHomeMaintenanceButton.SuperTooltip3")))));
            resources.ApplyResources(this.ribbonHomeMaintenanceButton, "ribbonHomeMaintenanceButton");
            this.ribbonHomeMaintenanceButton.Click += new System.EventHandler(this.ribbonHomeMaintenanceButton_Click);
            // 
            // ribbonHomeManualReportEditorButton
            // 
            this.ribbonHomeManualReportEditorButton.EnableMarkup = false;
            this.ribbonHomeManualReportEditorButton.Image = ((System.Drawing.Image)(resources.GetObject("ribbonHomeManualReportEditorButton.Image")));
            this.ribbonHomeManualReportEditorButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.ribbonHomeManualReportEditorButton.Name = "ribbonHomeManualReportEditorButton";
            this.ribbonHomeManualReportEditorButton.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlE);
            this.superTooltip.SetSuperTooltip(this.ribbonHomeManualReportEditorButton, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("ribbonHomeManualReportEditorButton.SuperTooltip"), resources.GetString("ribbonHomeManualReportEditorButton.SuperTooltip1"), resources.GetString("ribbonHomeManualReportEditorButton.SuperTooltip2"), null, null, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("ribbonHomeManualReportEditorButton.SuperTooltip3")))));
            resources.ApplyResources(this.ribbonHomeManualReportEditorButton, "ribbonHomeManualReportEditorButton");
            this.ribbonHomeManualReportEditorButton.Click += new System.EventHandler(this.ribbonHomeManualReportEditorButton_Click);
            // 
            // ribbonHomeNotifierButton
            // 
            this.ribbonHomeNotifierButton.EnableMarkup = false;
            this.ribbonHomeNotifierButton.Image = ((System.Drawing.Image)(resources.GetObject("ribbonHomeNotifierButton.Image")));
            this.ribbonHomeNotifierButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.ribbonHomeNotifierButton.Name = "ribbonHomeNotifierButton";
            this.ribbonHomeNotifierButton.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlF);
            this.superTooltip.SetSuperTooltip(this.ribbonHomeNotifierButton, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("ribbonHomeNotifierButton.SuperTooltip"), resources.GetString("ribbonHomeNotifierButton.SuperTooltip1"), resources.GetString("ribbonHomeNotifierButton.SuperTooltip2"), null, null, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("ribbonHomeNotifierButton.SuperTooltip3")))));
            resources.ApplyResources(this.ribbonHomeNotifierButton, "ribbonHomeNotifierButton");
            this.ribbonHomeNotifierButton.Click += new System.EventHandler(this.ribbonHomeNotifierButton_Click);
            // 
            // ribbonHomeWinPagerButton
            // 
            this.ribbonHomeWinPagerButton.EnableMarkup = false;
            this.ribbonHomeWinPagerButton.Image = ((System.Drawing.Image)(resources.GetObject("ribbonHomeWinPagerButton.Image")));
            this.ribbonHomeWinPagerButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.ribbonHomeWinPagerButton.Name = "ribbonHomeWinPagerButton";
            this.ribbonHomeWinPagerButton.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlW);
            this.superTooltip.SetSuperTooltip(this.ribbonHomeWinPagerButton, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("ribbonHomeWinPagerButton.SuperTooltip"), resources.GetString("ribbonHomeWinPagerButton.SuperTooltip1"), resources.GetString("ribbonHomeWinPagerButton.SuperTooltip2"), null, null, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("ribbonHomeWinPagerButton.SuperTooltip3")))));
            resources.ApplyResources(this.ribbonHomeWinPagerButton, "ribbonHomeWinPagerButton");
            this.ribbonHomeWinPagerButton.Click += new System.EventHandler(this.ribbonHomeWinPagerButton_Click);
            // 
            // ribbonHomeBroadcastMessageButton
            // 
            this.ribbonHomeBroadcastMessageButton.Image = ((System.Drawing.Image)(resources.GetObject("ribbonHomeBroadcastMessageButton.Image")));
            this.ribbonHomeBroadcastMessageButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.ribbonHomeBroadcastMessageButton.Name = "ribbonHomeBroadcastMessageButton";
            this.ribbonHomeBroadcastMessageButton.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlB);
            this.ribbonHomeBroadcastMessageButton.SubItemsExpandWidth = 14;
            this.superTooltip.SetSuperTooltip(this.ribbonHomeBroadcastMessageButton, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("ribbonHomeBroadcastMessageButton.SuperTooltip"), resources.GetString("ribbonHomeBroadcastMessageButton.SuperTooltip1"), resources.GetString("ribbonHomeBroadcastMessageButton.SuperTooltip2"), null, null, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("ribbonHomeBroadcastMessageButton.SuperTooltip3")))));
            resources.ApplyResources(this.ribbonHomeBroadcastMessageButton, "ribbonHomeBroadcastMessageButton");
            this.ribbonHomeBroadcastMessageButton.Click += new System.EventHandler(this.ribbonHomeBroadcastMessageButton_Click);
            // 
            // ribbonHomeAccessControl
            // 
            this.ribbonHomeAccessControl.AutoOverflowEnabled = false;
            this.ribbonHomeAccessControl.BackgroundMouseOverStyle.Class = "";
            this.ribbonHomeAccessControl.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonHomeAccessControl.BackgroundStyle.Class = "";
            this.ribbonHomeAccessControl.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonHomeAccessControl.ContainerControlProcessDialogKey = true;
            this.ribbonHomeAccessControl.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.ribbonHomeLoginButton,
            this.ribbonHomeLogoutButton});
            this.ribbonHomeAccessControl.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            resources.ApplyResources(this.ribbonHomeAccessControl, "ribbonHomeAccessControl");
            this.ribbonHomeAccessControl.Name = "ribbonHomeAccessControl";
            this.ribbonHomeAccessControl.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.ribbonHomeAccessControl.TitleStyle.Class = "";
            this.ribbonHomeAccessControl.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonHomeAccessControl.TitleStyleMouseOver.Class = "";
            this.ribbonHomeAccessControl.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // ribbonHomeLoginButton
            // 
            this.ribbonHomeLoginButton.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.ribbonHomeLoginButton.EnableMarkup = false;
            this.ribbonHomeLoginButton.Image = ((System.Drawing.Image)(resources.GetObject("ribbonHomeLoginButton.Image")));
            this.ribbonHomeLoginButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.ribbonHomeLoginButton.Name = "ribbonHomeLoginButton";
            this.ribbonHomeLoginButton.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.F7);
            this.superTooltip.SetSuperTooltip(this.ribbonHomeLoginButton, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("ribbonHomeLoginButton.SuperTooltip"), resources.GetString("ribbonHomeLoginButton.SuperTooltip1"), resources.GetString("ribbonHomeLoginButton.SuperTooltip2"), null, null, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("ribbonHomeLoginButton.SuperTooltip3")))));
            resources.ApplyResources(this.ribbonHomeLoginButton, "ribbonHomeLoginButton");
            this.ribbonHomeLoginButton.Click += new System.EventHandler(this.ribbonHomeLoginButton_Click);
            // 
            // ribbonHomeLogoutButton
            // 
            this.ribbonHomeLogoutButton.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.ribbonHomeLogoutButton.EnableMarkup = false;
            this.ribbonHomeLogoutButton.Image = ((System.Drawing.Image)(resources.GetObject("ribbonHomeLogoutButton.Image")));
            this.ribbonHomeLogoutButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.ribbonHomeLogoutButton.Name = "ribbonHomeLogoutButton";
            this.ribbonHomeLogoutButton.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.F8);
            this.superTooltip.SetSuperTooltip(this.ribbonHomeLogoutButton, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("ribbonHomeLogoutButton.SuperTooltip"), resources.GetString("ribbonHomeLogoutButton.SuperTooltip1"), resources.GetString("ribbonHomeLogoutButton.SuperTooltip2"), null, null, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("ribbonHomeLogoutButton.SuperTooltip3")))));
            resources.ApplyResources(this.ribbonHomeLogoutButton, "ribbonHomeLogoutButton");
            this.ribbonHomeLogoutButton.Click += new System.EventHandler(this.ribbonHomeLogoutButton_Click);
            // 
            // ribbonHomeDataCollection
            // 
            this.ribbonHomeDataCollection.AutoOverflowEnabled = false;
            this.ribbonHomeDataCollection.BackgroundMouseOverStyle.Class = "";
            this.ribbonHomeDataCollection.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonHomeDataCollection.BackgroundStyle.Class = "";
            this.ribbonHomeDataCollection.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonHomeDataCollection.ContainerControlProcessDialogKey = true;
            this.ribbonHomeDataCollection.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.ribbonHomeStartButton,
            this.ribbonHomeStopButton,
            this.ribbonHomeRestartButton,
            this.ribbonHomeSuperviseButton});
            this.ribbonHomeDataCollection.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            resources.ApplyResources(this.ribbonHomeDataCollection, "ribbonHomeDataCollection");
            this.ribbonHomeDataCollection.Name = "ribbonHomeDataCollection";
            this.ribbonHomeDataCollection.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.ribbonHomeDataCollection.TitleStyle.Class = "";
            this.ribbonHomeDataCollection.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonHomeDataCollection.TitleStyleMouseOver.Class = "";
            this.ribbonHomeDataCollection.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // ribbonHomeStartButton
            // 
            this.ribbonHomeStartButton.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.ribbonHomeStartButton.EnableMarkup = false;
            this.ribbonHomeStartButton.Image = ((System.Drawing.Image)(resources.GetObject("ribbonHomeStartButton.Image")));
            this.ribbonHomeStartButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.ribbonHomeStartButton.Name = "ribbonHomeStartButton";
            this.ribbonHomeStartButton.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlS);
            this.ribbonHomeStartButton.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.ribbonHomeStartFullButton,
            this.ribbonHomeStartBackupButton,
            this.ribbonHomeStartBasicButton});
            this.superTooltip.SetSuperTooltip(this.ribbonHomeStartButton, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("ribbonHomeStartButton.SuperTooltip"), resources.GetString("ribbonHomeStartButton.SuperTooltip1"), resources.GetString("ribbonHomeStartButton.SuperTooltip2"), null, null, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("ribbonHomeStartButton.SuperTooltip3")))));
            resources.ApplyResources(this.ribbonHomeStartButton, "ribbonHomeStartButton");
            this.ribbonHomeStartButton.Click += new System.EventHandler(this.ribbonHomeStartButton_Click);
            // 
            // ribbonHomeStartFullButton
            // 
            this.ribbonHomeStartFullButton.Name = "ribbonHomeStartFullButton";
            this.superTooltip.SetSuperTooltip(this.ribbonHomeStartFullButton, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("ribbonHomeStartFullButton.SuperTooltip"), resources.GetString("ribbonHomeStartFullButton.SuperTooltip1"), resources.GetString("ribbonHomeStartFullButton.SuperTooltip2"), null, null, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("ribbonHomeStartFullButton.SuperTooltip3")))));
            resources.ApplyResources(this.ribbonHomeStartFullButton, "ribbonHomeStartFullButton");
            this.ribbonHomeStartFullButton.Click += new System.EventHandler(this.ribbonHomeStartFullButton_Click);
            // 
            // ribbonHomeStartBackupButton
            // 
            this.ribbonHomeStartBackupButton.Name = "ribbonHomeStartBackupButton";
            this.superTooltip.SetSuperTooltip(this.ribbonHomeStartBackupButton, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("ribbonHomeStartBackupButton.SuperTooltip"), resources.GetString("ribbonHomeStartBackupButton.SuperTooltip1"), resources.GetString("ribbonHomeStartBackupButton.SuperTooltip2"), null, null, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("ribbonHomeStartBackupButton.SuperTooltip3")))));
            resources.ApplyResources(this.ribbonHomeStartBackupButton, "ribbonHomeStartBackupButton");
            this.ribbonHomeStartBackupButton.Click += new System.EventHandler(this.ribbonHomeStartBackupButton_Click);
            // 
            // ribbonHomeStartBasicButton
            // 
            this.ribbonHomeStartBasicButton.Name = "ribbonHomeStartBasicButton";
            this.ribbonHomeStartBasicButton.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlShiftS);
            this.superTooltip.SetSuperTooltip(this.ribbonHomeStartBasicButton, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("ribbonHomeStartBasicButton.SuperTooltip"), resources.GetString("ribbonHomeStartBasicButton.SuperTooltip1"), resources.GetString("ribbonHomeStartBasicButton.SuperTooltip2"), null, null, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("ribbonHomeStartBasicButton.SuperTooltip3")))));
            resources.ApplyResources(this.ribbonHomeStartBasicButton, "ribbonHomeStartBasicButton");
            this.ribbonHomeStartBasicButton.Click += new System.EventHandler(this.ribbonHomeStartBasicButton_Click);
            // 
            // ribbonHomeStopButton
            // 
            this.ribbonHomeStopButton.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.ribbonHomeStopButton.EnableMarkup = false;
            this.ribbonHomeStopButton.Image = ((System.Drawing.Image)(resources.GetObject("ribbonHomeStopButton.Image")));
            this.ribbonHomeStopButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.ribbonHomeStopButton.Name = "ribbonHomeStopButton";
            this.ribbonHomeStopButton.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlQ);
            this.superTooltip.SetSuperTooltip(this.ribbonHomeStopButton, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("ribbonHomeStopButton.SuperTooltip"), resources.GetString("ribbonHomeStopButton.SuperTooltip1"), resources.GetString("ribbonHomeStopButton.SuperTooltip2"), null, null, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("ribbonHomeStopButton.SuperTooltip3")))));
            resources.ApplyResources(this.ribbonHomeStopButton, "ribbonHomeStopButton");
            this.ribbonHomeStopButton.Click += new System.EventHandler(this.ribbonHomeStopButton_Click);
            // 
            // ribbonHomeRestartButton
            // 
            this.ribbonHomeRestartButton.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.ribbonHomeRestartButton.EnableMarkup = false;
            this.ribbonHomeRestartButton.Image = ((System.Drawing.Image)(resources.GetObject("ribbonHomeRestartButton.Image")));
            this.ribbonHomeRestartButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.ribbonHomeRestartButton.Name = "ribbonHomeRestartButton";
            this.ribbonHomeRestartButton.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.ribbonHomeRestartNormalButton,
            this.ribbonHomeRestartBackupButton});
            this.superTooltip.SetSuperTooltip(this.ribbonHomeRestartButton, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("ribbonHomeRestartButton.SuperTooltip"), resources.GetString("ribbonHomeRestartButton.SuperTooltip1"), resources.GetString("ribbonHomeRestartButton.SuperTooltip2"), null, null, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("ribbonHomeRestartButton.SuperTooltip3")))));
            resources.ApplyResources(this.ribbonHomeRestartButton, "ribbonHomeRestartButton");
            this.ribbonHomeRestartButton.Click += new System.EventHandler(this.ribbonHomeRestartButton_Click);
            // 
            // ribbonHomeRestartNormalButton
            // 
            this.ribbonHomeRestartNormalButton.Name = "ribbonHomeRestartNormalButton";
            this.superTooltip.SetSuperTooltip(this.ribbonHomeRestartNormalButton, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("ribbonHomeRestartNormalButton.SuperTooltip"), resources.GetString("ribbonHomeRestartNormalButton.SuperTooltip1"), resources.GetString("ribbonHomeRestartNormalButton.SuperTooltip2"), null, null, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("ribbonHomeRestartNormalButton.SuperTooltip3")))));
            resources.ApplyResources(this.ribbonHomeRestartNormalButton, "ribbonHomeRestartNormalButton");
            this.ribbonHomeRestartNormalButton.Click += new System.EventHandler(this.ribbonHomeRestartNormalButton_Click);
            // 
            // ribbonHomeRestartBackupButton
            // 
            this.ribbonHomeRestartBackupButton.Name = "ribbonHomeRestartBackupButton";
            this.superTooltip.SetSuperTooltip(this.ribbonHomeRestartBackupButton, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("ribbonHomeRestartBackupButton.SuperTooltip"), resources.GetString("ribbonHomeRestartBackupButton.SuperTooltip1"), resources.GetString("ribbonHomeRestartBackupButton.SuperTooltip2"), null, null, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("ribbonHomeRestartBackupButton.SuperTooltip3")))));
            resources.ApplyResources(this.ribbonHomeRestartBackupButton, "ribbonHomeRestartBackupButton");
            this.ribbonHomeRestartBackupButton.Click += new System.EventHandler(this.ribbonHomeRestartBackupButton_Click);
            // 
            // ribbonHomeSuperviseButton
            // 
            this.ribbonHomeSuperviseButton.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.ribbonHomeSuperviseButton.EnableMarkup = false;
            this.ribbonHomeSuperviseButton.Image = ((System.Drawing.Image)(resources.GetObject("ribbonHomeSuperviseButton.Image")));
            this.ribbonHomeSuperviseButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.ribbonHomeSuperviseButton.Name = "ribbonHomeSuperviseButton";
            this.ribbonHomeSuperviseButton.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlU);
            this.superTooltip.SetSuperTooltip(this.ribbonHomeSuperviseButton, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("ribbonHomeSuperviseButton.SuperTooltip"), resources.GetString("ribbonHomeSuperviseButton.SuperTooltip1"), resources.GetString("ribbonHomeSuperviseButton.SuperTooltip2"), null, null, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("ribbonHomeSuperviseButton.SuperTooltip3")))));
            resources.ApplyResources(this.ribbonHomeSuperviseButton, "ribbonHomeSuperviseButton");
            this.ribbonHomeSuperviseButton.Click += new System.EventHandler(this.ribbonHomeSuperviseButton_Click);
            // 
            // ribbonDesignPanel
            // 
            this.ribbonDesignPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.ribbonDesignPanel.Controls.Add(this.ribbonDesignConfigure);
            this.ribbonDesignPanel.Controls.Add(this.ribbonDesignDeploy);
            this.ribbonDesignPanel.Controls.Add(this.ribbonDesignProject);
            resources.ApplyResources(this.ribbonDesignPanel, "ribbonDesignPanel");
            this.ribbonDesignPanel.Name = "ribbonDesignPanel";
            this.ribbonDesignPanel.Style.Class = "";
            this.ribbonDesignPanel.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonDesignPanel.StyleMouseDown.Class = "";
            this.ribbonDesignPanel.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonDesignPanel.StyleMouseOver.Class = "";
            this.ribbonDesignPanel.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // ribbonDesignConfigure
            // 
            this.ribbonDesignConfigure.AutoOverflowEnabled = false;
            this.ribbonDesignConfigure.BackgroundMouseOverStyle.Class = "";
            this.ribbonDesignConfigure.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonDesignConfigure.BackgroundStyle.Class = "";
            this.ribbonDesignConfigure.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonDesignConfigure.ContainerControlProcessDialogKey = true;
            this.ribbonDesignConfigure.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.ribbonDesignSystemConfigurationButton,
            this.ribbonDesignDefinitionButton,
            this.ribbonDesignUserAdministrationButton,
            this.ribbonDesignODBCButton,
            this.ribbonDesignOPCButton,
            this.ribbonDesignSYNCButton,
            this.ribbonDesignDashboardButton,
            this.ribbonDesignAuditTrailButton,
            this.ribbonDesignJobSchedulerButton,
            this.ribbonDesignMaintenanceButton,
            this.ribbonDesignNotifierButton,
            this.ribbonDesignWinPagerButton});
            this.ribbonDesignConfigure.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            resources.ApplyResources(this.ribbonDesignConfigure, "ribbonDesignConfigure");
            this.ribbonDesignConfigure.Name = "ribbonDesignConfigure";
            this.ribbonDesignConfigure.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.ribbonDesignConfigure.TitleStyle.Class = "";
            this.ribbonDesignConfigure.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonDesignConfigure.TitleStyleMouseOver.Class = "";
            this.ribbonDesignConfigure.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // ribbonDesignSystemConfigurationButton
            // 
            this.ribbonDesignSystemConfigurationButton.EnableMarkup = false;
            this.ribbonDesignSystemConfigurationButton.Image = ((System.Drawing.Image)(resources.GetObject("ribbonDesignSystemConfigurationButton.Image")));
            this.ribbonDesignSystemConfigurationButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.ribbonDesignSystemConfigurationButton.Name = "ribbonDesignSystemConfigurationButton";
            this.ribbonDesignSystemConfigurationButton.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlY);
            this.superTooltip.SetSuperTooltip(this.ribbonDesignSystemConfigurationButton, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("ribbonDesignSystemConfigurationButton.SuperTooltip"), resources.GetString("ribbonDesignSystemConfigurationButton.SuperTooltip1"), resources.GetString("ribbonDesignSystemConfigurationButton.SuperTooltip2"), null, null, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("ribbonDesignSystemConfigurationButton.SuperTooltip3")))));
            resources.ApplyResources(this.ribbonDesignSystemConfigurationButton, "ribbonDesignSystemConfigurationButton");
            this.ribbonDesignSystemConfigurationButton.Click += new System.EventHandler(this.ribbonDesignSystemConfigurationButton_Click);
            // 
            // ribbonDesignDefinitionButton
            // 
            this.ribbonDesignDefinitionButton.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.ribbonDesignDefinitionButton.EnableMarkup = false;
            this.ribbonDesignDefinitionButton.Image = ((System.Drawing.Image)(resources.GetObject("ribbonDesignDefinitionButton.Image")));
            this.ribbonDesignDefinitionButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.ribbonDesignDefinitionButton.Name = "ribbonDesignDefinitionButton";
            this.ribbonDesignDefinitionButton.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlG);
            this.superTooltip.SetSuperTooltip(this.ribbonDesignDefinitionButton, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("ribbonDesignDefinitionButton.SuperTooltip"), resources.GetString("ribbonDesignDefinitionButton.SuperTooltip1"), resources.GetString("ribbonDesignDefinitionButton.SuperTooltip2"), null, null, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("ribbonDesignDefinitionButton.SuperTooltip3")))));
            resources.ApplyResources(this.ribbonDesignDefinitionButton, "ribbonDesignDefinitionButton");
            this.ribbonDesignDefinitionButton.Click += new System.EventHandler(this.ribbonDesignDefinitionButton_Click);
            // 
            // ribbonDesignUserAdministrationButton
            // 
            this.ribbonDesignUserAdministrationButton.EnableMarkup = false;
            this.ribbonDesignUserAdministrationButton.Image = ((System.Drawing.Image)(resources.GetObject("ribbonDesignUserAdministrationButton.Image")));
            this.ribbonDesignUserAdministrationButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.ribbonDesignUserAdministrationButton.Name = "ribbonDesignUserAdministrationButton";
            this.ribbonDesignUserAdministrationButton.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlP);
            this.superTooltip.SetSuperTooltip(this.ribbonDesignUserAdministrationButton, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("ribbonDesignUserAdministrationButton.SuperTooltip"), resources.GetString("ribbonDesignUserAdministrationButton.SuperTooltip1"), resources.GetString("ribbonDesignUserAdministrationButton.SuperTooltip2"), null, null, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("ribbonDesignUserAdministrationButton.SuperTooltip3")))));
            resources.ApplyResources(this.ribbonDesignUserAdministrationButton, "ribbonDesignUserAdministrationButton");
            this.ribbonDesignUserAdministrationButton.Click += new System.EventHandler(this.ribbonDesignUserAdministrationButton_Click);
            // 
            // ribbonDesignODBCButton
            // 
            this.ribbonDesignODBCButton.EnableMarkup = false;
            this.ribbonDesignODBCButton.Image = ((System.Drawing.Image)(resources.GetObject("ribbonDesignODBCButton.Image")));
            this.ribbonDesignODBCButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.ribbonDesignODBCButton.Name = "ribbonDesignODBCButton";
            this.ribbonDesignODBCButton.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlShiftB);
            this.superTooltip.SetSuperTooltip(this.ribbonDesignODBCButton, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("ribbonDesignODBCButton.SuperTooltip"), resources.GetString("ribbonDesignODBCButton.SuperTooltip1"), resources.GetString("ribbonDesignODBCButton.SuperTooltip2"), null, null, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("ribbonDesignODBCButton.SuperTooltip3")))));
            resources.ApplyResources(this.ribbonDesignODBCButton, "ribbonDesignODBCButton");
            this.ribbonDesignODBCButton.Click += new System.EventHandler(this.ribbonDesignODBCButton_Click);
            // 
            // ribbonDesignOPCButton
            // 
            this.ribbonDesignOPCButton.EnableMarkup = false;
            this.ribbonDesignOPCButton.Image = ((System.Drawing.Image)(resources.GetObject("ribbonDesignOPCButton.Image")));
            this.ribbonDesignOPCButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.ribbonDesignOPCButton.Name = "ribbonDesignOPCButton";
            this.ribbonDesignOPCButton.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlShiftO);
            this.superTooltip.SetSuperTooltip(this.ribbonDesignOPCButton, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("ribbonDesignOPCButton.SuperTooltip"), resources.GetString("ribbonDesignOPCButton.SuperTooltip1"), resources.GetString("ribbonDesignOPCButton.SuperTooltip2"), null, null, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("ribbonDesignOPCButton.SuperTooltip3")))));
            resources.ApplyResources(this.ribbonDesignOPCButton, "ribbonDesignOPCButton");
            this.ribbonDesignOPCButton.Click += new System.EventHandler(this.ribbonDesignOPCButton_Click);
            // 
            // ribbonDesignSYNCButton
            // 
            this.ribbonDesignSYNCButton.Image = ((System.Drawing.Image)(resources.GetObject("ribbonDesignSYNCButton.Image")));
            this.ribbonDesignSYNCButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.ribbonDesignSYNCButton.Name = "ribbonDesignSYNCButton";
            this.ribbonDesignSYNCButton.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlShiftS);
            this.ribbonDesignSYNCButton.SubItemsExpandWidth = 14;
            this.superTooltip.SetSuperTooltip(this.ribbonDesignSYNCButton, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("ribbonDesignSYNCButton.SuperTooltip"), resources.GetString("ribbonDesignSYNCButton.SuperTooltip1"), resources.GetString("ribbonDesignSYNCButton.SuperTooltip2"), null, null, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("ribbonDesignSYNCButton.SuperTooltip3")))));
            resources.ApplyResources(this.ribbonDesignSYNCButton, "ribbonDesignSYNCButton");
            this.ribbonDesignSYNCButton.Click += new System.EventHandler(this.ribbonDesignSYNCButton_Click);
            // 
            // ribbonDesignDashboardButton
            // 
            this.ribbonDesignDashboardButton.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.ribbonDesignDashboardButton.EnableMarkup = false;
            this.ribbonDesignDashboardButton.Image = ((System.Drawing.Image)(resources.GetObject("ribbonDesignDashboardButton.Image")));
            this.ribbonDesignDashboardButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.ribbonDesignDashboardButton.Name = "ribbonDesignDashboardButton";
            this.ribbonDesignDashboardButton.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlH);
            this.superTooltip.SetSuperTooltip(this.ribbonDesignDashboardButton, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("ribbonDesignDashboardButton.SuperTooltip"), resources.GetString("ribbonDesignDashboardButton.SuperTooltip1"), resources.GetString("ribbonDesignDashboardButton.SuperTooltip2"), null, null, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("ribbonDesignDashboardButton.SuperTooltip3")))));
            resources.ApplyResources(this.ribbonDesignDashboardButton, "ribbonDesignDashboardButton");
            this.ribbonDesignDashboardButton.Click += new System.EventHandler(this.ribbonDesignDashboardButton_Click);
            // 
            // ribbonDesignAuditTrailButton
            // 
            this.ribbonDesignAuditTrailButton.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.ribbonDesignAuditTrailButton.EnableMarkup = false;
            this.ribbonDesignAuditTrailButton.Image = ((System.Drawing.Image)(resources.GetObject("ribbonDesignAuditTrailButton.Image")));
            this.ribbonDesignAuditTrailButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.ribbonDesignAuditTrailButton.Name = "ribbonDesignAuditTrailButton";
            this.ribbonDesignAuditTrailButton.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlT);
            this.superTooltip.SetSuperTooltip(this.ribbonDesignAuditTrailButton, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("ribbonDesignAuditTrailButton.SuperTooltip"), resources.GetString("ribbonDesignAuditTrailButton.SuperTooltip1"), resources.GetString("ribbonDesignAuditTrailButton.SuperTooltip2"), null, null, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("ribbonDesignAuditTrailButton.SuperTooltip3")))));
            resources.ApplyResources(this.ribbonDesignAuditTrailButton, "ribbonDesignAuditTrailButton");
            this.ribbonDesignAuditTrailButton.Click += new System.EventHandler(this.ribbonDesignAuditTrailButton_Click);
            // 
            // ribbonDesignJobSchedulerButton
            // 
            this.ribbonDesignJobSchedulerButton.EnableMarkup = false;
            this.ribbonDesignJobSchedulerButton.Image = ((System.Drawing.Image)(resources.GetObject("ribbonDesignJobSchedulerButton.Image")));
            this.ribbonDesignJobSchedulerButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.ribbonDesignJobSchedulerButton.Name = "ribbonDesignJobSchedulerButton";
            this.ribbonDesignJobSchedulerButton.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlJ);
            this.superTooltip.SetSuperTooltip(this.ribbonDesignJobSchedulerButton, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("ribbonDesignJobSchedulerButton.SuperTooltip"), resources.GetString("ribbonDesignJobSchedulerButton.SuperTooltip1"), resources.GetString("ribbonDesignJobSchedulerButton.SuperTooltip2"), null, null, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("ribbonDesignJobSchedulerButton.SuperTooltip3")))));
            resources.ApplyResources(this.ribbonDesignJobSchedulerButton, "ribbonDesignJobSchedulerButton");
            this.ribbonDesignJobSchedulerButton.Click += new System.EventHandler(this.ribbonDesignJobSchedulerButton_Click);
            // 
            // ribbonDesignMaintenanceButton
            // 
            this.ribbonDesignMaintenanceButton.EnableMarkup = false;
            this.ribbonDesignMaintenanceButton.Image = ((System.Drawing.Image)(resources.GetObject("ribbonDesignMaintenanceButton.Image")));
            this.ribbonDesignMaintenanceButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.ribbonDesignMaintenanceButton.Name = "ribbonDesignMaintenanceButton";
            this.ribbonDesignMaintenanceButton.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlM);
            this.superTooltip.SetSuperTooltip(this.ribbonDesignMaintenanceButton, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("ribbonDesignMaintenanceButton.SuperTooltip"), resources.GetString("ribbonDesignMaintenanceButton.SuperTooltip1"), resources.GetString("ribbonDesignMaintenanceButton.SuperTooltip2"), null, null, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("ribbonDesignMaintenanceButton.SuperTooltip3")))));
            resources.ApplyResources(this.ribbonDesignMaintenanceButton, "ribbonDesignMaintenanceButton");
            this.ribbonDesignMaintenanceButton.Click += new System.EventHandler(this.ribbonDesignMaintenanceButton_Click);
            // 
            // ribbonDesignNotifierButton
            // 
            this.ribbonDesignNotifierButton.EnableMarkup = false;
            this.ribbonDesignNotifierButton.Image = ((System.Drawing.Image)(resources.GetObject("ribbonDesignNotifierButton.Image")));
            this.ribbonDesignNotifierButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.ribbonDesignNotifierButton.Name = "ribbonDesignNotifierButton";
            this.ribbonDesignNotifierButton.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlF);
            this.superTooltip.SetSuperTooltip(this.ribbonDesignNotifierButton, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("ribbonDesignNotifierButton.SuperTooltip"), resources.GetString("ribbonDesignNotifierButton.SuperTooltip1"), resources.GetString("ribbonDesignNotifierButton.SuperTooltip2"), null, null, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("ribbonDesignNotifierButton.SuperTooltip3")))));
            resources.ApplyResources(this.ribbonDesignNotifierButton, "ribbonDesignNotifierButton");
            this.ribbonDesignNotifierButton.Click += new System.EventHandler(this.ribbonDesignNotifierButton_Click);
            // 
            // ribbonDesignWinPagerButton
            // 
            this.ribbonDesignWinPagerButton.Image = ((System.Drawing.Image)(resources.GetObject("ribbonDesignWinPagerButton.Image")));
            this.ribbonDesignWinPagerButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.ribbonDesignWinPagerButton.Name = "ribbonDesignWinPagerButton";
            this.ribbonDesignWinPagerButton.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlW);
            this.superTooltip.SetSuperTooltip(this.ribbonDesignWinPagerButton, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("ribbonDesignWinPagerButton.SuperTooltip"), resources.GetString("ribbonDesignWinPagerButton.SuperTooltip1"), resources.GetString("ribbonDesignWinPagerButton.SuperTooltip2"), null, null, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("ribbonDesignWinPagerButton.SuperTooltip3")))));
            resources.ApplyResources(this.ribbonDesignWinPagerButton, "ribbonDesignWinPagerButton");
            this.ribbonDesignWinPagerButton.Click += new System.EventHandler(this.ribbonDesignWinPagerButton_Click);
            // 
            // ribbonDesignDeploy
            // 
            this.ribbonDesignDeploy.AutoOverflowEnabled = false;
            this.ribbonDesignDeploy.BackgroundMouseOverStyle.Class = "";
            this.ribbonDesignDeploy.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonDesignDeploy.BackgroundStyle.Class = "";
            this.ribbonDesignDeploy.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonDesignDeploy.ContainerControlProcessDialogKey = true;
            this.ribbonDesignDeploy.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.ribbonDesignCheckAndInstallButton});
            this.ribbonDesignDeploy.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            resources.ApplyResources(this.ribbonDesignDeploy, "ribbonDesignDeploy");
            this.ribbonDesignDeploy.Name = "ribbonDesignDeploy";
            this.ribbonDesignDeploy.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.ribbonDesignDeploy.TitleStyle.Class = "";
            this.ribbonDesignDeploy.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonDesignDeploy.TitleStyleMouseOver.Class = "";
            this.ribbonDesignDeploy.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // ribbonDesignCheckAndInstallButton
            // 
            this.ribbonDesignCheckAndInstallButton.EnableMarkup = false;
            this.ribbonDesignCheckAndInstallButton.Image = ((System.Drawing.Image)(resources.GetObject("ribbonDesignCheckAndInstallButton.Image")));
            this.ribbonDesignCheckAndInstallButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.ribbonDesignCheckAndInstallButton.Name = "ribbonDesignCheckAndInstallButton";
            this.ribbonDesignCheckAndInstallButton.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlI);
            this.superTooltip.SetSuperTooltip(this.ribbonDesignCheckAndInstallButton, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("ribbonDesignCheckAndInstallButton.SuperTooltip"), resources.GetString("ribbonDesignCheckAndInstallButton.SuperTooltip1"), resources.GetString("ribbonDesignCheckAndInstallButton.SuperTooltip2"), null, null, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("ribbonDesignCheckAndInstallButton.SuperTooltip3")))));
            resources.ApplyResources(this.ribbonDesignCheckAndInstallButton, "ribbonDesignCheckAndInstallButton");
            this.ribbonDesignCheckAndInstallButton.Click += new System.EventHandler(this.ribbonDesignCheckAndInstallButton_Click);
            // 
            // ribbonDesignProject
            // 
            this.ribbonDesignProject.AutoOverflowEnabled = false;
            this.ribbonDesignProject.BackgroundMouseOverStyle.Class = "";
            this.ribbonDesignProject.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonDesignProject.BackgroundStyle.Class = "";
            this.ribbonDesignProject.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonDesignProject.ContainerControlProcessDialogKey = true;
            this.ribbonDesignProject.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.ribbonDesignProjectWizardButton,
            this.ribbonDesignOpenProjectButton,
            this.ribbonDesignConnectToServerButton});
            this.ribbonDesignProject.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            resources.ApplyResources(this.ribbonDesignProject, "ribbonDesignProject");
            this.ribbonDesignProject.Name = "ribbonDesignProject";
            this.ribbonDesignProject.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.ribbonDesignProject.TitleStyle.Class = "";
            this.ribbonDesignProject.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonDesignProject.TitleStyleMouseOver.Class = "";
            this.ribbonDesignProject.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // ribbonDesignProjectWizardButton
            // 
            this.ribbonDesignProjectWizardButton.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.ribbonDesignProjectWizardButton.EnableMarkup = false;
            this.ribbonDesignProjectWizardButton.Image = ((System.Drawing.Image)(resources.GetObject("ribbonDesignProjectWizardButton.Image")));
            this.ribbonDesignProjectWizardButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.ribbonDesignProjectWizardButton.Name = "ribbonDesignProjectWizardButton";
            this.ribbonDesignProjectWizardButton.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlN);
            this.superTooltip.SetSuperTooltip(this.ribbonDesignProjectWizardButton, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("ribbonDesignProjectWizardButton.SuperTooltip"), resources.GetString("ribbonDesignProjectWizardButton.SuperTooltip1"), resources.GetString("ribbonDesignProjectWizardButton.SuperTooltip2"), null, null, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("ribbonDesignProjectWizardButton.SuperTooltip3")))));
            resources.ApplyResources(this.ribbonDesignProjectWizardButton, "ribbonDesignProjectWizardButton");
            this.ribbonDesignProjectWizardButton.Click += new System.EventHandler(this.ribbonDesignProjectWizardButton_Click);
            // 
            // ribbonDesignOpenProjectButton
            // 
            this.ribbonDesignOpenProjectButton.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.ribbonDesignOpenProjectButton.EnableMarkup = false;
            this.ribbonDesignOpenProjectButton.Image = ((System.Drawing.Image)(resources.GetObject("ribbonDesignOpenProjectButton.Image")));
            this.ribbonDesignOpenProjectButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.ribbonDesignOpenProjectButton.Name = "ribbonDesignOpenProjectButton";
            this.ribbonDesignOpenProjectButton.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlO);
            this.ribbonDesignOpenProjectButton.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.ribbonDesignOpenBrowseProjectButton,
            this.ribbonDesignOpenDemoProjectButton,
            this.ribbonDesignOpenFree50ProjectButton});
            this.superTooltip.SetSuperTooltip(this.ribbonDesignOpenProjectButton, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("ribbonDesignOpenProjectButton.SuperTooltip"), resources.GetString("ribbonDesignOpenProjectButton.SuperTooltip1"), resources.GetString("ribbonDesignOpenProjectButton.SuperTooltip2"), null, null, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("ribbonDesignOpenProjectButton.SuperTooltip3")))));
            resources.ApplyResources(this.ribbonDesignOpenProjectButton, "ribbonDesignOpenProjectButton");
            this.ribbonDesignOpenProjectButton.Click += new System.EventHandler(this.ribbonDesignOpenProjectButton_Click);
            // 
            // ribbonDesignOpenBrowseProjectButton
            // 
            this.ribbonDesignOpenBrowseProjectButton.Name = "ribbonDesignOpenBrowseProjectButton";
            this.superTooltip.SetSuperTooltip(this.ribbonDesignOpenBrowseProjectButton, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("ribbonDesignOpenBrowseProjectButton.SuperTooltip"), resources.GetString("ribbonDesignOpenBrowseProjectButton.SuperTooltip1"), resources.GetString("ribbonDesignOpenBrowseProjectButton.SuperTooltip2"), null, null, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("ribbonDesignOpenBrowseProjectButton.SuperTooltip3")))));
            resources.ApplyResources(this.ribbonDesignOpenBrowseProjectButton, "ribbonDesignOpenBrowseProjectButton");
            this.ribbonDesignOpenBrowseProjectButton.Click += new System.EventHandler(this.ribbonDesignOpenBrowseProjectButton_Click);
            // 
            // ribbonDesignOpenDemoProjectButton
            // 
            this.ribbonDesignOpenDemoProjectButton.Name = "ribbonDesignOpenDemoProjectButton";
            this.superTooltip.SetSuperTooltip(this.ribbonDesignOpenDemoProjectButton, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("ribbonDesignOpenDemoProjectButton.SuperTooltip"), resources.GetString("ribbonDesignOpenDemoProjectButton.SuperTooltip1"), resources.GetString("ribbonDesignOpenDemoProjectButton.SuperTooltip2"), null, null, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("ribbonDesignOpenDemoProjectButton.SuperTooltip3")))));
            resources.ApplyResources(this.ribbonDesignOpenDemoProjectButton, "ribbonDesignOpenDemoProjectButton");
            this.ribbonDesignOpenDemoProjectButton.Click += new System.EventHandler(this.ribbonDesignOpenDemoProjectButton_Click);
            // 
            // ribbonDesignOpenFree50ProjectButton
            // 
            this.ribbonDesignOpenFree50ProjectButton.Name = "ribbonDesignOpenFree50ProjectButton";
            this.superTooltip.SetSuperTooltip(this.ribbonDesignOpenFree50ProjectButton, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("ribbonDesignOpenFree50ProjectButton.SuperTooltip"), resources.GetString("ribbonDesignOpenFree50ProjectButton.SuperTooltip1"), resources.GetString("ribbonDesignOpenFree50ProjectButton.SuperTooltip2"), null, null, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("ribbonDesignOpenFree50ProjectButton.SuperTooltip3")))));
            resources.ApplyResources(this.ribbonDesignOpenFree50ProjectButton, "ribbonDesignOpenFree50ProjectButton");
            this.ribbonDesignOpenFree50ProjectButton.Click += new System.EventHandler(this.ribbonDesignOpenFree50ProjectButton_Click);
            // 
            // ribbonDesignConnectToServerButton
            // 
            this.ribbonDesignConnectToServerButton.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.ribbonDesignConnectToServerButton.EnableMarkup = false;
            this.ribbonDesignConnectToServerButton.Image = ((System.Drawing.Image)(resources.GetObject("ribbonDesignConnectToServerButton.Image")));
            this.ribbonDesignConnectToServerButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.ribbonDesignConnectToServerButton.Name = "ribbonDesignConnectToServerButton";
            this.superTooltip.SetSuperTooltip(this.ribbonDesignConnectToServerButton, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("ribbonDesignConnectToServerButton.SuperTooltip"), resources.GetString("ribbonDesignConnectToServerButton.SuperTooltip1"), resources.GetString("ribbonDesignConnectToServerButton.SuperTooltip2"), null, null, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("ribbonDesignConnectToServerButton.SuperTooltip3")))));
            resources.ApplyResources(this.ribbonDesignConnectToServerButton, "ribbonDesignConnectToServerButton");
            this.ribbonDesignConnectToServerButton.Click += new System.EventHandler(this.ribbonDesignConnectToServerButton_Click);
            // 
            // ribbonSupportPanel
            // 
            this.ribbonSupportPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.ribbonSupportPanel.Controls.Add(this.ribbonSupportInformation);
            this.ribbonSupportPanel.Controls.Add(this.ribbonSupportUpdate);
            resources.ApplyResources(this.ribbonSupportPanel, "ribbonSupportPanel");
            this.ribbonSupportPanel.Name = "ribbonSupportPanel";
            this.ribbonSupportPanel.Style.Class = "";
            this.ribbonSupportPanel.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonSupportPanel.StyleMouseDown.Class = "";
            this.ribbonSupportPanel.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonSupportPanel.StyleMouseOver.Class = "";
            this.ribbonSupportPanel.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // ribbonSupportInformation
            // 
            this.ribbonSupportInformation.AutoOverflowEnabled = false;
            this.ribbonSupportInformation.BackgroundMouseOverStyle.Class = "";
            this.ribbonSupportInformation.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonSupportInformation.BackgroundStyle.Class = "";
            this.ribbonSupportInformation.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonSupportInformation.ContainerControlProcessDialogKey = true;
            this.ribbonSupportInformation.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.ribbonSupportLicenseButton,
            this.ribbonSupportHASPButton,
            this.ribbonSupportFAQButton,
            this.ribbonSupportWebButton,
            this.ribbonSupportTeamViewerButton,
            this.ribbonSupportAboutButton});
            this.ribbonSupportInformation.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            resources.ApplyResources(this.ribbonSupportInformation, "ribbonSupportInformation");
            this.ribbonSupportInformation.Name = "ribbonSupportInformation";
            this.ribbonSupportInformation.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.ribbonSupportInformation.TitleStyle.Class = "";
            this.ribbonSupportInformation.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonSupportInformation.TitleStyleMouseOver.Class = "";
            this.ribbonSupportInformation.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // ribbonSupportLicenseButton
            // 
            this.ribbonSupportLicenseButton.EnableMarkup = false;
            this.ribbonSupportLicenseButton.Image = ((System.Drawing.Image)(resources.GetObject("ribbonSupportLicenseButton.Image")));
            this.ribbonSupportLicenseButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.ribbonSupportLicenseButton.Name = "ribbonSupportLicenseButton";
            this.ribbonSupportLicenseButton.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.ribbonSupportLicenseViewButton,
            this.ribbonSupportLicenseBrowseButton,
            this.ribbonSupportLicenseDemoButton,
            this.ribbonSupportLicenseFree50Button});
            this.superTooltip.SetSuperTooltip(this.ribbonSupportLicenseButton, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("ribbonSupportLicenseButton.SuperTooltip"), resources.GetString("ribbonSupportLicenseButton.SuperTooltip1"), resources.GetString("ribbonSupportLicenseButton.SuperTooltip2"), null, null, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("ribbonSupportLicenseButton.SuperTooltip3")))));
            resources.ApplyResources(this.ribbonSupportLicenseButton, "ribbonSupportLicenseButton");
            this.ribbonSupportLicenseButton.Click += new System.EventHandler(this.ribbonSupportLicenseButton_Click);
            // 
            // ribbonSupportLicenseViewButton
            // 
            this.ribbonSupportLicenseViewButton.Name = "ribbonSupportLicenseViewButton";
            this.superTooltip.SetSuperTooltip(this.ribbonSupportLicenseViewButton, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("ribbonSupportLicenseViewButton.SuperTooltip"), resources.GetString("ribbonSupportLicenseViewButton.SuperTooltip1"), resources.GetString("ribbonSupportLicenseViewButton.SuperTooltip2"), null, null, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("ribbonSupportLicenseViewButton.SuperTooltip3")))));
            resources.ApplyResources(this.ribbonSupportLicenseViewButton, "ribbonSupportLicenseViewButton");
            this.ribbonSupportLicenseViewButton.Click += new System.EventHandler(this.ribbonSupportLicenseViewButton_Click);
            // 
            // ribbonSupportLicenseBrowseButton
            // 
            this.ribbonSupportLicenseBrowseButton.Name = "ribbonSupportLicenseBrowseButton";
            this.superTooltip.SetSuperTooltip(this.ribbonSupportLicenseBrowseButton, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("ribbonSupportLicenseBrowseButton.SuperTooltip"), resources.GetString("ribbonSupportLicenseBrowseButton.SuperTooltip1"), resources.GetString("ribbonSupportLicenseBrowseButton.SuperTooltip2"), null, null, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("ribbonSupportLicenseBrowseButton.SuperTooltip3")))));
            resources.ApplyResources(this.ribbonSupportLicenseBrowseButton, "ribbonSupportLicenseBrowseButton");
            this.ribbonSupportLicenseBrowseButton.Click += new System.EventHandler(this.ribbonSupportLicenseBrowseButton_Click);
            // 
            // ribbonSupportLicenseDemoButton
            // 
            this.ribbonSupportLicenseDemoButton.Name = "ribbonSupportLicenseDemoButton";
            this.superTooltip.SetSuperTooltip(this.ribbonSupportLicenseDemoButton, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("ribbonSupportLicenseDemoButton.SuperTooltip"), resources.GetString("ribbonSupportLicenseDemoButton.SuperTooltip1"), resources.GetString("ribbonSupportLicenseDemoButton.SuperTooltip2"), null, null, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("ribbonSupportLicenseDemoButton.SuperTooltip3")))));
            resources.ApplyResources(this.ribbonSupportLicenseDemoButton, "ribbonSupportLicenseDemoButton");
            this.ribbonSupportLicenseDemoButton.Click += new System.EventHandler(this.ribbonSupportLicenseDemoButton_Click);
            // 
            // ribbonSupportLicenseFree50Button
            // 
            this.ribbonSupportLicenseFree50Button.Name = "ribbonSupportLicenseFree50Button";
            this.superTooltip.SetSuperTooltip(this.ribbonSupportLicenseFree50Button, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("ribbonSupportLicenseFree50Button.SuperTooltip"), resources.GetString("ribbonSupportLicenseFree50Button.SuperTooltip1"), resources.GetString("ribbonSupportLicenseFree50Button.SuperTooltip2"), null, null, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("ribbonSupportLicenseFree50Button.SuperTooltip3")))));
            resources.ApplyResources(this.ribbonSupportLicenseFree50Button, "ribbonSupportLicenseFree50Button");
            this.ribbonSupportLicenseFree50Button.Click += new System.EventHandler(this.ribbonSupportLicenseFree50Button_Click);
            // 
            // ribbonSupportHASPButton
            // 
            this.ribbonSupportHASPButton.EnableMarkup = false;
            this.ribbonSupportHASPButton.Image = ((System.Drawing.Image)(resources.GetObject("ribbonSupportHASPButton.Image")));
            this.ribbonSupportHASPButton.ImagePaddingHorizontal = 20;
            this.ribbonSupportHASPButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.ribbonSupportHASPButton.Name = "ribbonSupportHASPButton";
            this.ribbonSupportHASPButton.SubItemsExpandWidth = 14;
            this.superTooltip.SetSuperTooltip(this.ribbonSupportHASPButton, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("ribbonSupportHASPButton.SuperTooltip"), resources.GetString("ribbonSupportHASPButton.SuperTooltip1"), resources.GetString("ribbonSupportHASPButton.SuperTooltip2"), null, null, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("ribbonSupportHASPButton.SuperTooltip3")))));
            resources.ApplyResources(this.ribbonSupportHASPButton, "ribbonSupportHASPButton");
            this.ribbonSupportHASPButton.Click += new System.EventHandler(this.ribbonSupportHASPButton_Click);
            // 
            // ribbonSupportFAQButton
            // 
            this.ribbonSupportFAQButton.EnableMarkup = false;
            this.ribbonSupportFAQButton.Image = ((System.Drawing.Image)(resources.GetObject("ribbonSupportFAQButton.Image")));
            this.ribbonSupportFAQButton.ImagePaddingHorizontal = 20;
            this.ribbonSupportFAQButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.ribbonSupportFAQButton.Name = "ribbonSupportFAQButton";
            this.ribbonSupportFAQButton.SubItemsExpandWidth = 14;
            this.superTooltip.SetSuperTooltip(this.ribbonSupportFAQButton, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("ribbonSupportFAQButton.SuperTooltip"), resources.GetString("ribbonSupportFAQButton.SuperTooltip1"), resources.GetString("ribbonSupportFAQButton.SuperTooltip2"), null, null, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("ribbonSupportFAQButton.SuperTooltip3")))));
            resources.ApplyResources(this.ribbonSupportFAQButton, "ribbonSupportFAQButton");
            this.ribbonSupportFAQButton.Click += new System.EventHandler(this.ribbonSupportFAQButton_Click);
            // 
            // ribbonSupportWebButton
            // 
            this.ribbonSupportWebButton.EnableMarkup = false;
            this.ribbonSupportWebButton.Image = ((System.Drawing.Image)(resources.GetObject("ribbonSupportWebButton.Image")));
            this.ribbonSupportWebButton.ImagePaddingHorizontal = 20;
            this.ribbonSupportWebButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.ribbonSupportWebButton.Name = "ribbonSupportWebButton";
            this.ribbonSupportWebButton.SubItemsExpandWidth = 14;
            this.superTooltip.SetSuperTooltip(this.ribbonSupportWebButton, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("ribbonSupportWebButton.SuperTooltip"), resources.GetString("ribbonSupportWebButton.SuperTooltip1"), resources.GetString("ribbonSupportWebButton.SuperTooltip2"), null, null, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("ribbonSupportWebButton.SuperTooltip3")))));
            resources.ApplyResources(this.ribbonSupportWebButton, "ribbonSupportWebButton");
            this.ribbonSupportWebButton.Click += new System.EventHandler(this.ribbonSupportWebButton_Click);
            // 
            // ribbonSupportTeamViewerButton
            // 
            this.ribbonSupportTeamViewerButton.EnableMarkup = false;
            this.ribbonSupportTeamViewerButton.Image = ((System.Drawing.Image)(resources.GetObject("ribbonSupportTeamViewerButton.Image")));
            this.ribbonSupportTeamViewerButton.ImagePaddingHorizontal = 20;
            this.ribbonSupportTeamViewerButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.ribbonSupportTeamViewerButton.Name = "ribbonSupportTeamViewerButton";
            this.ribbonSupportTeamViewerButton.SubItemsExpandWidth = 14;
            this.superTooltip.SetSuperTooltip(this.ribbonSupportTeamViewerButton, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("ribbonSupportTeamViewerButton.SuperTooltip"), resources.GetString("ribbonSupportTeamViewerButton.SuperTooltip1"), resources.GetString("ribbonSupportTeamViewerButton.SuperTooltip2"), null, null, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("ribbonSupportTeamViewerButton.SuperTooltip3")))));
            resources.ApplyResources(this.ribbonSupportTeamViewerButton, "ribbonSupportTeamViewerButton");
            this.ribbonSupportTeamViewerButton.Click += new System.EventHandler(this.ribbonSupportTeamViewerButton_Click);
            // 
            // ribbonSupportAboutButton
            // 
            this.ribbonSupportAboutButton.EnableMarkup = false;
            this.ribbonSupportAboutButton.Image = ((System.Drawing.Image)(resources.GetObject("ribbonSupportAboutButton.Image")));
            this.ribbonSupportAboutButton.ImagePaddingHorizontal = 20;
            this.ribbonSupportAboutButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.ribbonSupportAboutButton.Name = "ribbonSupportAboutButton";
            this.ribbonSupportAboutButton.SubItemsExpandWidth = 14;
            this.superTooltip.SetSuperTooltip(this.ribbonSupportAboutButton, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("ribbonSupportAboutButton.SuperTooltip"), resources.GetString("ribbonSupportAboutButton.SuperTooltip1"), resources.GetString("ribbonSupportAboutButton.SuperTooltip2"), null, null, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("ribbonSupportAboutButton.SuperTooltip3")))));
            resources.ApplyResources(this.ribbonSupportAboutButton, "ribbonSupportAboutButton");
            this.ribbonSupportAboutButton.Click += new System.EventHandler(this.ribbonSupportAboutButton_Click);
            // 
            // ribbonSupportUpdate
            // 
            this.ribbonSupportUpdate.AutoOverflowEnabled = false;
            this.ribbonSupportUpdate.BackgroundMouseOverStyle.Class = "";
            this.ribbonSupportUpdate.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonSupportUpdate.BackgroundStyle.Class = "";
            this.ribbonSupportUpdate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonSupportUpdate.ContainerControlProcessDialogKey = true;
            this.ribbonSupportUpdate.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.ribbonSupportUpdateButton});
            this.ribbonSupportUpdate.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            resources.ApplyResources(this.ribbonSupportUpdate, "ribbonSupportUpdate");
            this.ribbonSupportUpdate.Name = "ribbonSupportUpdate";
            this.ribbonSupportUpdate.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.ribbonSupportUpdate.TitleStyle.Class = "";
            this.ribbonSupportUpdate.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonSupportUpdate.TitleStyleMouseOver.Class = "";
            this.ribbonSupportUpdate.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // ribbonSupportUpdateButton
            // 
            this.ribbonSupportUpdateButton.EnableMarkup = false;
            this.ribbonSupportUpdateButton.Image = ((System.Drawing.Image)(resources.GetObject("ribbonSupportUpdateButton.Image")));
            this.ribbonSupportUpdateButton.ImagePaddingHorizontal = 20;
            this.ribbonSupportUpdateButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.ribbonSupportUpdateButton.Name = "ribbonSupportUpdateButton";
            this.ribbonSupportUpdateButton.SubItemsExpandWidth = 14;
            this.superTooltip.SetSuperTooltip(this.ribbonSupportUpdateButton, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("ribbonSupportUpdateButton.SuperTooltip"), resources.GetString("ribbonSupportUpdateButton.SuperTooltip1"), resources.GetString("ribbonSupportUpdateButton.SuperTooltip2"), null, null, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("ribbonSupportUpdateButton.SuperTooltip3")))));
            resources.ApplyResources(this.ribbonSupportUpdateButton, "ribbonSupportUpdateButton");
            this.ribbonSupportUpdateButton.Click += new System.EventHandler(this.ribbonSupportUpdateButton_Click);
            // 
            // ribbonRuntimePanel
            // 
            this.ribbonRuntimePanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.ribbonRuntimePanel.Controls.Add(this.ribbonRuntimeSimulation);
            this.ribbonRuntimePanel.Controls.Add(this.ribbonRuntimeDiagnostics);
            this.ribbonRuntimePanel.Controls.Add(this.ribbonRuntimeFolders);
            resources.ApplyResources(this.ribbonRuntimePanel, "ribbonRuntimePanel");
            this.ribbonRuntimePanel.Name = "ribbonRuntimePanel";
            this.ribbonRuntimePanel.Style.Class = "";
            this.ribbonRuntimePanel.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonRuntimePanel.StyleMouseDown.Class = "";
            this.ribbonRuntimePanel.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonRuntimePanel.StyleMouseOver.Class = "";
            this.ribbonRuntimePanel.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // ribbonRuntimeSimulation
            // 
            this.ribbonRuntimeSimulation.AutoOverflowEnabled = false;
            this.ribbonRuntimeSimulation.BackgroundMouseOverStyle.Class = "";
            this.ribbonRuntimeSimulation.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonRuntimeSimulation.BackgroundStyle.Class = "";
            this.ribbonRuntimeSimulation.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonRuntimeSimulation.ContainerControlProcessDialogKey = true;
            this.ribbonRuntimeSimulation.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.ribbonRuntimePLCSimulatorButton});
            this.ribbonRuntimeSimulation.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            resources.ApplyResources(this.ribbonRuntimeSimulation, "ribbonRuntimeSimulation");
            this.ribbonRuntimeSimulation.Name = "ribbonRuntimeSimulation";
            this.ribbonRuntimeSimulation.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.ribbonRuntimeSimulation.TitleStyle.Class = "";
            this.ribbonRuntimeSimulation.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonRuntimeSimulation.TitleStyleMouseOver.Class = "";
            this.ribbonRuntimeSimulation.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // ribbonRuntimePLCSimulatorButton
            // 
            this.ribbonRuntimePLCSimulatorButton.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.ribbonRuntimePLCSimulatorButton.EnableMarkup = false;
            this.ribbonRuntimePLCSimulatorButton.Image = ((System.Drawing.Image)(resources.GetObject("ribbonRuntimePLCSimulatorButton.Image")));
            this.ribbonRuntimePLCSimulatorButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.ribbonRuntimePLCSimulatorButton.Name = "ribbonRuntimePLCSimulatorButton";
            this.superTooltip.SetSuperTooltip(this.ribbonRuntimePLCSimulatorButton, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("ribbonRuntimePLCSimulatorButton.SuperTooltip"), resources.GetString("ribbonRuntimePLCSimulatorButton.SuperTooltip1"), resources.GetString("ribbonRuntimePLCSimulatorButton.SuperTooltip2"), null, null, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("ribbonRuntimePLCSimulatorButton.SuperTooltip3")))));
            resources.ApplyResources(this.ribbonRuntimePLCSimulatorButton, "ribbonRuntimePLCSimulatorButton");
            this.ribbonRuntimePLCSimulatorButton.Click += new System.EventHandler(this.ribbonRuntimePLCSimulatorButton_Click);
            // 
            // ribbonRuntimeDiagnostics
            // 
            this.ribbonRuntimeDiagnostics.AutoOverflowEnabled = false;
            this.ribbonRuntimeDiagnostics.BackgroundMouseOverStyle.Class = "";
            this.ribbonRuntimeDiagnostics.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonRuntimeDiagnostics.BackgroundStyle.Class = "";
            this.ribbonRuntimeDiagnostics.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonRuntimeDiagnostics.ContainerControlProcessDialogKey = true;
            this.ribbonRuntimeDiagnostics.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.ribbonRuntimeDetailedStatusButton,
            this.ribbonRuntimeSystemMonitorButton,
            this.ribbonRuntimeEventLogButton,
            this.ribbonRuntimeDriverLogButton,
            this.ribbonRuntimeLoggingLevelsButton,
            this.ribbonRuntimeCommunicationsButton,
            this.ribbonRuntimeWindowsEventsButton});
            this.ribbonRuntimeDiagnostics.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            resources.ApplyResources(this.ribbonRuntimeDiagnostics, "ribbonRuntimeDiagnostics");
            this.ribbonRuntimeDiagnostics.Name = "ribbonRuntimeDiagnostics";
            this.ribbonRuntimeDiagnostics.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.ribbonRuntimeDiagnostics.TitleStyle.Class = "";
            this.ribbonRuntimeDiagnostics.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonRuntimeDiagnostics.TitleStyleMouseOver.Class = "";
            this.ribbonRuntimeDiagnostics.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // ribbonRuntimeDetailedStatusButton
            // 
            this.ribbonRuntimeDetailedStatusButton.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.ribbonRuntimeDetailedStatusButton.EnableMarkup = false;
            this.ribbonRuntimeDetailedStatusButton.Image = ((System.Drawing.Image)(resources.GetObject("ribbonRuntimeDetailedStatusButton.Image")));
            this.ribbonRuntimeDetailedStatusButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.ribbonRuntimeDetailedStatusButton.Name = "ribbonRuntimeDetailedStatusButton";
            this.ribbonRuntimeDetailedStatusButton.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlShiftD);
            this.superTooltip.SetSuperTooltip(this.ribbonRuntimeDetailedStatusButton, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("ribbonRuntimeDetailedStatusButton.SuperTooltip"), resources.GetString("ribbonRuntimeDetailedStatusButton.SuperTooltip1"), resources.GetString("ribbonRuntimeDetailedStatusButton.SuperTooltip2"), null, null, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("ribbonRuntimeDetailedStatusButton.SuperTooltip3")))));
            resources.ApplyResources(this.ribbonRuntimeDetailedStatusButton, "ribbonRuntimeDetailedStatusButton");
            this.ribbonRuntimeDetailedStatusButton.Click += new System.EventHandler(this.ribbonRuntimeDetailedStatusButton_Click);
            // 
            // ribbonRuntimeSystemMonitorButton
            // 
            this.ribbonRuntimeSystemMonitorButton.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.ribbonRuntimeSystemMonitorButton.EnableMarkup = false;
            this.ribbonRuntimeSystemMonitorButton.Image = ((System.Drawing.Image)(resources.GetObject("ribbonRuntimeSystemMonitorButton.Image")));
            this.ribbonRuntimeSystemMonitorButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.ribbonRuntimeSystemMonitorButton.Name = "ribbonRuntimeSystemMonitorButton";
            this.ribbonRuntimeSystemMonitorButton.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlShiftM);
            this.superTooltip.SetSuperTooltip(this.ribbonRuntimeSystemMonitorButton, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("ribbonRuntimeSystemMonitorButton.SuperTooltip"), resources.GetString("ribbonRuntimeSystemMonitorButton.SuperTooltip1"), resources.GetString("ribbonRuntimeSystemMonitorButton.SuperTooltip2"), null, null, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("ribbonRuntimeSystemMonitorButton.SuperTooltip3")))));
            resources.ApplyResources(this.ribbonRuntimeSystemMonitorButton, "ribbonRuntimeSystemMonitorButton");
            this.ribbonRuntimeSystemMonitorButton.Click += new System.EventHandler(this.ribbonRuntimeSystemMonitorButton_Click);
            // 
            // ribbonRuntimeEventLogButton
            // 
            this.ribbonRuntimeEventLogButton.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.ribbonRuntimeEventLogButton.EnableMarkup = false;
            this.ribbonRuntimeEventLogButton.Image = ((System.Drawing.Image)(resources.GetObject("ribbonRuntimeEventLogButton.Image")));
            this.ribbonRuntimeEventLogButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.ribbonRuntimeEventLogButton.Name = "ribbonRuntimeEventLogButton";
            this.ribbonRuntimeEventLogButton.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlShiftE);
            this.superTooltip.SetSuperTooltip(this.ribbonRuntimeEventLogButton, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("ribbonRuntimeEventLogButton.SuperTooltip"), resources.GetString("ribbonRuntimeEventLogButton.SuperTooltip1"), resources.GetString("ribbonRuntimeEventLogButton.SuperTooltip2"), null, null, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("ribbonRuntimeEventLogButton.SuperTooltip3")))));
            resources.ApplyResources(this.ribbonRuntimeEventLogButton, "ribbonRuntimeEventLogButton");
            this.ribbonRuntimeEventLogButton.Click += new System.EventHandler(this.ribbonRuntimeEventLogButton_Click);
            // 
            // ribbonRuntimeDriverLogButton
            // 
            this.ribbonRuntimeDriverLogButton.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.ribbonRuntimeDriverLogButton.EnableMarkup = false;
            this.ribbonRuntimeDriverLogButton.Image = ((System.Drawing.Image)(resources.GetObject("ribbonRuntimeDriverLogButton.Image")));
            this.ribbonRuntimeDriverLogButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.ribbonRuntimeDriverLogButton.Name = "ribbonRuntimeDriverLogButton";
            this.ribbonRuntimeDriverLogButton.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlShiftR);
            this.superTooltip.SetSuperTooltip(this.ribbonRuntimeDriverLogButton, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("ribbonRuntimeDriverLogButton.SuperTooltip"), resources.GetString("ribbonRuntimeDriverLogButton.SuperTooltip1"), resources.GetString("ribbonRuntimeDriverLogButton.SuperTooltip2"), null, null, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("ribbonRuntimeDriverLogButton.SuperTooltip3")))));
            resources.ApplyResources(this.ribbonRuntimeDriverLogButton, "ribbonRuntimeDriverLogButton");
            this.ribbonRuntimeDriverLogButton.Click += new System.EventHandler(this.ribbonRuntimeDriverLogButton_Click);
            // 
            // ribbonRuntimeLoggingLevelsButton
            // 
            this.ribbonRuntimeLoggingLevelsButton.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.ribbonRuntimeLoggingLevelsButton.EnableMarkup = false;
            this.ribbonRuntimeLoggingLevelsButton.Image = ((System.Drawing.Image)(resources.GetObject("ribbonRuntimeLoggingLevelsButton.Image")));
            this.ribbonRuntimeLoggingLevelsButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.ribbonRuntimeLoggingLevelsButton.Name = "ribbonRuntimeLoggingLevelsButton";
            this.superTooltip.SetSuperTooltip(this.ribbonRuntimeLoggingLevelsButton, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("ribbonRuntimeLoggingLevelsButton.SuperTooltip"), resources.GetString("ribbonRuntimeLoggingLevelsButton.SuperTooltip1"), resources.GetString("ribbonRuntimeLoggingLevelsButton.SuperTooltip2"), null, null, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("ribbonRuntimeLoggingLevelsButton.SuperTooltip3")))));
            resources.ApplyResources(this.ribbonRuntimeLoggingLevelsButton, "ribbonRuntimeLoggingLevelsButton");
            this.ribbonRuntimeLoggingLevelsButton.Click += new System.EventHandler(this.ribbonRuntimeLoggingLevelsButton_Click);
            // 
            // ribbonRuntimeCommunicationsButton
            // 
            this.ribbonRuntimeCommunicationsButton.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.ribbonRuntimeCommunicationsButton.EnableMarkup = false;
            this.ribbonRuntimeCommunicationsButton.Image = ((System.Drawing.Image)(resources.GetObject("ribbonRuntimeCommunicationsButton.Image")));
            this.ribbonRuntimeCommunicationsButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.ribbonRuntimeCommunicationsButton.Name = "ribbonRuntimeCommunicationsButton";
            this.ribbonRuntimeCommunicationsButton.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlShiftO);
            this.superTooltip.SetSuperTooltip(this.ribbonRuntimeCommunicationsButton, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("ribbonRuntimeCommunicationsButton.SuperTooltip"), resources.GetString("ribbonRuntimeCommunicationsButton.SuperTooltip1"), resources.GetString("ribbonRuntimeCommunicationsButton.SuperTooltip2"), null, null, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("ribbonRuntimeCommunicationsButton.SuperTooltip3")))));
            resources.ApplyResources(this.ribbonRuntimeCommunicationsButton, "ribbonRuntimeCommunicationsButton");
            this.ribbonRuntimeCommunicationsButton.Click += new System.EventHandler(this.ribbonRuntimeCommunicationsButton_Click);
            // 
            // ribbonRuntimeWindowsEventsButton
            // 
            this.ribbonRuntimeWindowsEventsButton.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.ribbonRuntimeWindowsEventsButton.EnableMarkup = false;
            this.ribbonRuntimeWindowsEventsButton.Image = ((System.Drawing.Image)(resources.GetObject("ribbonRuntimeWindowsEventsButton.Image")));
            this.ribbonRuntimeWindowsEventsButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.ribbonRuntimeWindowsEventsButton.Name = "ribbonRuntimeWindowsEventsButton";
            this.superTooltip.SetSuperTooltip(this.ribbonRuntimeWindowsEventsButton, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("ribbonRuntimeWindowsEventsButton.SuperTooltip"), resources.GetString("ribbonRuntimeWindowsEventsButton.SuperTooltip1"), resources.GetString("ribbonRuntimeWindowsEventsButton.SuperTooltip2"), null, null, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("ribbonRuntimeWindowsEventsButton.SuperTooltip3")))));
            resources.ApplyResources(this.ribbonRuntimeWindowsEventsButton, "ribbonRuntimeWindowsEventsButton");
            this.ribbonRuntimeWindowsEventsButton.Click += new System.EventHandler(this.ribbonRuntimeWindowsEventsButton_Click);
            // 
            // ribbonRuntimeFolders
            // 
            this.ribbonRuntimeFolders.AutoOverflowEnabled = false;
            this.ribbonRuntimeFolders.BackgroundMouseOverStyle.Class = "";
            this.ribbonRuntimeFolders.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonRuntimeFolders.BackgroundStyle.Class = "";
            this.ribbonRuntimeFolders.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonRuntimeFolders.ContainerControlProcessDialogKey = true;
            this.ribbonRuntimeFolders.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.ribbonRuntimeLogFolderButton,
            this.ribbonRuntimeReportFolderButton});
            this.ribbonRuntimeFolders.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            resources.ApplyResources(this.ribbonRuntimeFolders, "ribbonRuntimeFolders");
            this.ribbonRuntimeFolders.Name = "ribbonRuntimeFolders";
            this.ribbonRuntimeFolders.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.ribbonRuntimeFolders.TitleStyle.Class = "";
            this.ribbonRuntimeFolders.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonRuntimeFolders.TitleStyleMouseOver.Class = "";
            this.ribbonRuntimeFolders.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // ribbonRuntimeLogFolderButton
            // 
            this.ribbonRuntimeLogFolderButton.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.ribbonRuntimeLogFolderButton.EnableMarkup = false;
            this.ribbonRuntimeLogFolderButton.Image = ((System.Drawing.Image)(resources.GetObject("ribbonRuntimeLogFolderButton.Image")));
            this.ribbonRuntimeLogFolderButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.ribbonRuntimeLogFolderButton.Name = "ribbonRuntimeLogFolderButton";
            this.superTooltip.SetSuperTooltip(this.ribbonRuntimeLogFolderButton, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("ribbonRuntimeLogFolderButton.SuperTooltip"), resources.GetString("ribbonRuntimeLogFolderButton.SuperTooltip1"), resources.GetString("ribbonRuntimeLogFolderButton.SuperTooltip2"), null, null, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("ribbonRuntimeLogFolderButton.SuperTooltip3")))));
            resources.ApplyResources(this.ribbonRuntimeLogFolderButton, "ribbonRuntimeLogFolderButton");
            this.ribbonRuntimeLogFolderButton.Click += new System.EventHandler(this.ribbonRuntimeLogFolderButton_Click);
            // 
            // ribbonRuntimeReportFolderButton
            // 
            this.ribbonRuntimeReportFolderButton.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.ribbonRuntimeReportFolderButton.EnableMarkup = false;
            this.ribbonRuntimeReportFolderButton.Image = ((System.Drawing.Image)(resources.GetObject("ribbonRuntimeReportFolderButton.Image")));
            this.ribbonRuntimeReportFolderButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.ribbonRuntimeReportFolderButton.Name = "ribbonRuntimeReportFolderButton";
            this.superTooltip.SetSuperTooltip(this.ribbonRuntimeReportFolderButton, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("ribbonRuntimeReportFolderButton.SuperTooltip"), resources.GetString("ribbonRuntimeReportFolderButton.SuperTooltip1"), resources.GetString("ribbonRuntimeReportFolderButton.SuperTooltip2"), null, null, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("ribbonRuntimeReportFolderButton.SuperTooltip3")))));
            resources.ApplyResources(this.ribbonRuntimeReportFolderButton, "ribbonRuntimeReportFolderButton");
            this.ribbonRuntimeReportFolderButton.Click += new System.EventHandler(this.ribbonRuntimeReportFolderButton_Click);
            // 
            // ribbonDebugPanel
            // 
            this.ribbonDebugPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.ribbonDebugPanel.Controls.Add(this.ribbonDebugOptions);
            resources.ApplyResources(this.ribbonDebugPanel, "ribbonDebugPanel");
            this.ribbonDebugPanel.Name = "ribbonDebugPanel";
            this.ribbonDebugPanel.Style.Class = "";
            this.ribbonDebugPanel.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonDebugPanel.StyleMouseDown.Class = "";
            this.ribbonDebugPanel.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonDebugPanel.StyleMouseOver.Class = "";
            this.ribbonDebugPanel.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // ribbonDebugOptions
            // 
            this.ribbonDebugOptions.AutoOverflowEnabled = false;
            this.ribbonDebugOptions.BackgroundMouseOverStyle.Class = "";
            this.ribbonDebugOptions.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonDebugOptions.BackgroundStyle.Class = "";
            this.ribbonDebugOptions.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonDebugOptions.ContainerControlProcessDialogKey = true;
            this.ribbonDebugOptions.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.ribbonDebugExceptionButton,
            this.ribbonDebugMiniNormalButton,
            this.ribbonDebugMiniFull,
            this.ribbonDebugGC,
            this.ribbonDebugTest});
            this.ribbonDebugOptions.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            resources.ApplyResources(this.ribbonDebugOptions, "ribbonDebugOptions");
            this.ribbonDebugOptions.Name = "ribbonDebugOptions";
            this.ribbonDebugOptions.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.ribbonDebugOptions.TitleStyle.Class = "";
            this.ribbonDebugOptions.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonDebugOptions.TitleStyleMouseOver.Class = "";
            this.ribbonDebugOptions.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // ribbonDebugExceptionButton
            // 
            this.ribbonDebugExceptionButton.EnableMarkup = false;
            this.ribbonDebugExceptionButton.Image = ((System.Drawing.Image)(resources.GetObject("ribbonDebugExceptionButton.Image")));
            this.ribbonDebugExceptionButton.ImagePaddingHorizontal = 20;
            this.ribbonDebugExceptionButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.ribbonDebugExceptionButton.Name = "ribbonDebugExceptionButton";
            this.ribbonDebugExceptionButton.SubItemsExpandWidth = 14;
            resources.ApplyResources(this.ribbonDebugExceptionButton, "ribbonDebugExceptionButton");
            this.ribbonDebugExceptionButton.Click += new System.EventHandler(this.ribbonDebugExceptionButton_Click);
            // 
            // ribbonDebugMiniNormalButton
            // 
            this.ribbonDebugMiniNormalButton.EnableMarkup = false;
            this.ribbonDebugMiniNormalButton.Image = ((System.Drawing.Image)(resources.GetObject("ribbonDebugMiniNormalButton.Image")));
            this.ribbonDebugMiniNormalButton.ImagePaddingHorizontal = 20;
            this.ribbonDebugMiniNormalButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.ribbonDebugMiniNormalButton.Name = "ribbonDebugMiniNormalButton";
            this.ribbonDebugMiniNormalButton.SubItemsExpandWidth = 14;
            resources.ApplyResources(this.ribbonDebugMiniNormalButton, "ribbonDebugMiniNormalButton");
            this.ribbonDebugMiniNormalButton.Click += new System.EventHandler(this.ribbonDebugMiniNormalButton_Click);
            // 
            // ribbonDebugMiniFull
            // 
            this.ribbonDebugMiniFull.EnableMarkup = false;
            this.ribbonDebugMiniFull.Image = ((System.Drawing.Image)(resources.GetObject("ribbonDebugMiniFull.Image")));
            this.ribbonDebugMiniFull.ImagePaddingHorizontal = 20;
            this.ribbonDebugMiniFull.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.ribbonDebugMiniFull.Name = "ribbonDebugMiniFull";
            this.ribbonDebugMiniFull.SubItemsExpandWidth = 14;
            resources.ApplyResources(this.ribbonDebugMiniFull, "ribbonDebugMiniFull");
            this.ribbonDebugMiniFull.Click += new System.EventHandler(this.ribbonDebugMiniFull_Click);
            // 
            // ribbonDebugGC
            // 
            this.ribbonDebugGC.EnableMarkup = false;
            this.ribbonDebugGC.Image = ((System.Drawing.Image)(resources.GetObject("ribbonDebugGC.Image")));
            this.ribbonDebugGC.ImagePaddingHorizontal = 20;
            this.ribbonDebugGC.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.ribbonDebugGC.Name = "ribbonDebugGC";
            this.ribbonDebugGC.SubItemsExpandWidth = 14;
            resources.ApplyResources(this.ribbonDebugGC, "ribbonDebugGC");
            this.ribbonDebugGC.Click += new System.EventHandler(this.ribbonDebugGC_Click);
            // 
            // ribbonDebugTest
            // 
            this.ribbonDebugTest.EnableMarkup = false;
            this.ribbonDebugTest.Image = ((System.Drawing.Image)(resources.GetObject("ribbonDebugTest.Image")));
            this.ribbonDebugTest.ImagePaddingHorizontal = 20;
            this.ribbonDebugTest.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.ribbonDebugTest.Name = "ribbonDebugTest";
            this.ribbonDebugTest.SubItemsExpandWidth = 14;
            resources.ApplyResources(this.ribbonDebugTest, "ribbonDebugTest");
            this.ribbonDebugTest.Click += new System.EventHandler(this.ribbonDebugTest_Click);
            // 
            // ribbonDonutButton
            // 
            this.ribbonDonutButton.AutoExpandOnClick = true;
            this.ribbonDonutButton.CanCustomize = false;
            this.ribbonDonutButton.HotTrackingStyle = DevComponents.DotNetBar.eHotTrackingStyle.Image;
            this.ribbonDonutButton.Image = ((System.Drawing.Image)(resources.GetObject("ribbonDonutButton.Image")));
            this.ribbonDonutButton.ImageFixedSize = new System.Drawing.Size(16, 16);
            this.ribbonDonutButton.ImagePaddingHorizontal = 0;
            this.ribbonDonutButton.ImagePaddingVertical = 0;
            this.ribbonDonutButton.Name = "ribbonDonutButton";
            this.ribbonDonutButton.ShowSubItems = false;
            this.ribbonDonutButton.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.ribbonDonutContainer});
            resources.ApplyResources(this.ribbonDonutButton, "ribbonDonutButton");
            // 
            // ribbonDonutContainer
            // 
            this.ribbonDonutContainer.BackgroundStyle.Class = "RibbonFileMenuContainer";
            this.ribbonDonutContainer.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonDonutContainer.CanCustomize = false;
            this.ribbonDonutContainer.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.ribbonDonutContainer.Name = "ribbonDonutContainer";
            this.ribbonDonutContainer.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.ribbonDonutTopContainer,
            this.ribbonDonutBottomContainer});
            // 
            // ribbonDonutTopContainer
            // 
            this.ribbonDonutTopContainer.BackgroundStyle.Class = "RibbonFileMenuTwoColumnContainer";
            this.ribbonDonutTopContainer.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonDonutTopContainer.CanCustomize = false;
            this.ribbonDonutTopContainer.ItemSpacing = 0;
            this.ribbonDonutTopContainer.Name = "ribbonDonutTopContainer";
            this.ribbonDonutTopContainer.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.ribbonDonutLeftContainer,
            this.ribbonDonutMRUContainer});
            // 
            // ribbonDonutLeftContainer
            // 
            this.ribbonDonutLeftContainer.BackgroundStyle.Class = "RibbonFileMenuColumnOneContainer";
            this.ribbonDonutLeftContainer.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonDonutLeftContainer.CanCustomize = false;
            this.ribbonDonutLeftContainer.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.ribbonDonutLeftContainer.MinimumSize = new System.Drawing.Size(120, 0);
            this.ribbonDonutLeftContainer.Name = "ribbonDonutLeftContainer";
            this.ribbonDonutLeftContainer.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.donutNewProjectButton,
            this.donutOpenProjectButton,
            this.donutDesignModeButton,
            this.donutRuntimeModeButton});
            // 
            // donutNewProjectButton
            // 
            this.donutNewProjectButton.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.donutNewProjectButton.CanCustomize = false;
            this.donutNewProjectButton.Image = ((System.Drawing.Image)(resources.GetObject("donutNewProjectButton.Image")));
            this.donutNewProjectButton.Name = "donutNewProjectButton";
            this.donutNewProjectButton.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlN);
            this.donutNewProjectButton.SubItemsExpandWidth = 24;
            this.superTooltip.SetSuperTooltip(this.donutNewProjectButton, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("donutNewProjectButton.SuperTooltip"), resources.GetString("donutNewProjectButton.SuperTooltip1"), resources.GetString("donutNewProjectButton.SuperTooltip2"), null, null, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("donutNewProjectButton.SuperTooltip3")))));
            resources.ApplyResources(this.donutNewProjectButton, "donutNewProjectButton");
            this.donutNewProjectButton.Click += new System.EventHandler(this.donutNewProjectButton_Click);
            // 
            // donutOpenProjectButton
            // 
            this.donutOpenProjectButton.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.donutOpenProjectButton.CanCustomize = false;
            this.donutOpenProjectButton.Image = ((System.Drawing.Image)(resources.GetObject("donutOpenProjectButton.Image")));
            this.donutOpenProjectButton.Name = "donutOpenProjectButton";
            this.donutOpenProjectButton.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlO);
            this.donutOpenProjectButton.SubItemsExpandWidth = 24;
            this.superTooltip.SetSuperTooltip(this.donutOpenProjectButton, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("donutOpenProjectButton.SuperTooltip"), resources.GetString("donutOpenProjectButton.SuperTooltip1"), resources.GetString("donutOpenProjectButton.SuperTooltip2"), null, null, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("donutOpenProjectButton.SuperTooltip3")))));
            resources.ApplyResources(this.donutOpenProjectButton, "donutOpenProjectButton");
            this.donutOpenProjectButton.Click += new System.EventHandler(this.donutOpenProjectButton_Click);
            // 
            // donutDesignModeButton
            // 
            this.donutDesignModeButton.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.donutDesignModeButton.CanCustomize = false;
            this.donutDesignModeButton.Image = ((System.Drawing.Image)(resources.GetObject("donutDesignModeButton.Image")));
            this.donutDesignModeButton.Name = "donutDesignModeButton";
            this.donutDesignModeButton.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlD);
            this.donutDesignModeButton.SubItemsExpandWidth = 24;
            this.superTooltip.SetSuperTooltip(this.donutDesignModeButton, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("donutDesignModeButton.SuperTooltip"), resources.GetString("donutDesignModeButton.SuperTooltip1"), resources.GetString("donutDesignModeButton.SuperTooltip2"), null, null, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("donutDesignModeButton.SuperTooltip3")))));
            resources.ApplyResources(this.donutDesignModeButton, "donutDesignModeButton");
            this.donutDesignModeButton.Click += new System.EventHandler(this.donutDesignModeButton_Click);
            // 
            // donutRuntimeModeButton
            // 
            this.donutRuntimeModeButton.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.donutRuntimeModeButton.CanCustomize = false;
            this.donutRuntimeModeButton.Image = ((System.Drawing.Image)(resources.GetObject("donutRuntimeModeButton.Image")));
            this.donutRuntimeModeButton.Name = "donutRuntimeModeButton";
            this.donutRuntimeModeButton.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlR);
            this.donutRuntimeModeButton.SubItemsExpandWidth = 24;
            this.superTooltip.SetSuperTooltip(this.donutRuntimeModeButton, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("donutRuntimeModeButton.SuperTooltip"), resources.GetString("donutRuntimeModeButton.SuperTooltip1"), resources.GetString("donutRuntimeModeButton.SuperTooltip2"), null, null, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("donutRuntimeModeButton.SuperTooltip3")))));
            resources.ApplyResources(this.donutRuntimeModeButton, "donutRuntimeModeButton");
            this.donutRuntimeModeButton.Click += new System.EventHandler(this.donutRuntimeModeButton_Click);
            // 
            // ribbonDonutMRUContainer
            // 
            this.ribbonDonutMRUContainer.BackgroundStyle.Class = "RibbonFileMenuColumnTwoContainer";
            this.ribbonDonutMRUContainer.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonDonutMRUContainer.CanCustomize = false;
            this.ribbonDonutMRUContainer.DefaultSize = new System.Drawing.Size(200, 58);
            this.ribbonDonutMRUContainer.EnableGalleryPopup = false;
            this.ribbonDonutMRUContainer.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.ribbonDonutMRUContainer.MinimumSize = new System.Drawing.Size(320, 240);
            this.ribbonDonutMRUContainer.MultiLine = false;
            this.ribbonDonutMRUContainer.Name = "ribbonDonutMRUContainer";
            this.ribbonDonutMRUContainer.PopupUsesStandardScrollbars = false;
            this.ribbonDonutMRUContainer.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.ribbonDonutMRULabel,
            this.ribbonDonutMRUButton1,
            this.ribbonDonutMRUButton2,
            this.ribbonDonutMRUButton3,
            this.ribbonDonutMRUButton4,
            this.ribbonDonutMRUButton5,
            this.ribbonDonutMRUButton6,
            this.ribbonDonutMRUButton7,
            this.ribbonDonutMRUButton8});
            // 
            // ribbonDonutMRULabel
            // 
            this.ribbonDonutMRULabel.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.ribbonDonutMRULabel.BorderType = DevComponents.DotNetBar.eBorderType.Etched;
            this.ribbonDonutMRULabel.CanCustomize = false;
            this.ribbonDonutMRULabel.Name = "ribbonDonutMRULabel";
            this.ribbonDonutMRULabel.PaddingBottom = 2;
            this.ribbonDonutMRULabel.PaddingTop = 2;
            this.ribbonDonutMRULabel.Stretch = true;
            resources.ApplyResources(this.ribbonDonutMRULabel, "ribbonDonutMRULabel");
            // 
            // ribbonDonutMRUButton1
            // 
            this.ribbonDonutMRUButton1.CanCustomize = false;
            this.ribbonDonutMRUButton1.Name = "ribbonDonutMRUButton1";
            resources.ApplyResources(this.ribbonDonutMRUButton1, "ribbonDonutMRUButton1");
            this.ribbonDonutMRUButton1.Click += new System.EventHandler(this.ribbonDonutMRUButton_Click);
            // 
            // ribbonDonutMRUButton2
            // 
            this.ribbonDonutMRUButton2.CanCustomize = false;
            this.ribbonDonutMRUButton2.Name = "ribbonDonutMRUButton2";
            resources.ApplyResources(this.ribbonDonutMRUButton2, "ribbonDonutMRUButton2");
            this.ribbonDonutMRUButton2.Click += new System.EventHandler(this.ribbonDonutMRUButton_Click);
            // 
            // ribbonDonutMRUButton3
            // 
            this.ribbonDonutMRUButton3.CanCustomize = false;
            this.ribbonDonutMRUButton3.Name = "ribbonDonutMRUButton3";
            resources.ApplyResources(this.ribbonDonutMRUButton3, "ribbonDonutMRUButton3");
            this.ribbonDonutMRUButton3.Click += new System.EventHandler(this.ribbonDonutMRUButton_Click);
            // 
            // ribbonDonutMRUButton4
            // 
            this.ribbonDonutMRUButton4.CanCustomize = false;
            this.ribbonDonutMRUButton4.Name = "ribbonDonutMRUButton4";
            resources.ApplyResources(this.ribbonDonutMRUButton4, "ribbonDonutMRUButton4");
            this.ribbonDonutMRUButton4.Click += new System.EventHandler(this.ribbonDonutMRUButton_Click);
            // 
            // ribbonDonutMRUButton5
            // 
            this.ribbonDonutMRUButton5.CanCustomize = false;
            this.ribbonDonutMRUButton5.Name = "ribbonDonutMRUButton5";
            resources.ApplyResources(this.ribbonDonutMRUButton5, "ribbonDonutMRUButton5");
            this.ribbonDonutMRUButton5.Click += new System.EventHandler(this.ribbonDonutMRUButton_Click);
            // 
            // ribbonDonutMRUButton6
            // 
            this.ribbonDonutMRUButton6.CanCustomize = false;
            this.ribbonDonutMRUButton6.Name = "ribbonDonutMRUButton6";
            resources.ApplyResources(this.ribbonDonutMRUButton6, "ribbonDonutMRUButton6");
            this.ribbonDonutMRUButton6.Click += new System.EventHandler(this.ribbonDonutMRUButton_Click);
            // 
            // ribbonDonutMRUButton7
            // 
            this.ribbonDonutMRUButton7.CanCustomize = false;
            this.ribbonDonutMRUButton7.Name = "ribbonDonutMRUButton7";
            resources.ApplyResources(this.ribbonDonutMRUButton7, "ribbonDonutMRUButton7");
            this.ribbonDonutMRUButton7.Click += new System.EventHandler(this.ribbonDonutMRUButton_Click);
            // 
            // ribbonDonutMRUButton8
            // 
            this.ribbonDonutMRUButton8.CanCustomize = false;
            this.ribbonDonutMRUButton8.Name = "ribbonDonutMRUButton8";
            resources.ApplyResources(this.ribbonDonutMRUButton8, "ribbonDonutMRUButton8");
            this.ribbonDonutMRUButton8.Click += new System.EventHandler(this.ribbonDonutMRUButton_Click);
            // 
            // ribbonDonutBottomContainer
            // 
            this.ribbonDonutBottomContainer.BackgroundStyle.Class = "RibbonFileMenuBottomContainer";
            this.ribbonDonutBottomContainer.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonDonutBottomContainer.CanCustomize = false;
            this.ribbonDonutBottomContainer.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Right;
            this.ribbonDonutBottomContainer.Name = "ribbonDonutBottomContainer";
            this.ribbonDonutBottomContainer.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.ribbonDonutOptionsButton,
            this.ribbonDonutExitButton});
            // 
            // ribbonDonutOptionsButton
            // 
            this.ribbonDonutOptionsButton.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.ribbonDonutOptionsButton.CanCustomize = false;
            this.ribbonDonutOptionsButton.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.ribbonDonutOptionsButton.Image = ((System.Drawing.Image)(resources.GetObject("ribbonDonutOptionsButton.Image")));
            this.ribbonDonutOptionsButton.Name = "ribbonDonutOptionsButton";
            this.ribbonDonutOptionsButton.SubItemsExpandWidth = 24;
            resources.ApplyResources(this.ribbonDonutOptionsButton, "ribbonDonutOptionsButton");
            this.ribbonDonutOptionsButton.Click += new System.EventHandler(this.ribbonDonutOptionsButton_Click);
            // 
            // ribbonDonutExitButton
            // 
            this.ribbonDonutExitButton.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.ribbonDonutExitButton.CanCustomize = false;
            this.ribbonDonutExitButton.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.ribbonDonutExitButton.Image = ((System.Drawing.Image)(resources.GetObject("ribbonDonutExitButton.Image")));
            this.ribbonDonutExitButton.Name = "ribbonDonutExitButton";
            this.ribbonDonutExitButton.SubItemsExpandWidth = 24;
            this.superTooltip.SetSuperTooltip(this.ribbonDonutExitButton, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("ribbonDonutExitButton.SuperTooltip"), resources.GetString("ribbonDonutExitButton.SuperTooltip1"), resources.GetString("ribbonDonutExitButton.SuperTooltip2"), null, null, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("ribbonDonutExitButton.SuperTooltip3")))));
            resources.ApplyResources(this.ribbonDonutExitButton, "ribbonDonutExitButton");
            this.ribbonDonutExitButton.Click += new System.EventHandler(this.ribbonDonutExitButton_Click);
            // 
            // ribbonHomeTab
            // 
            this.ribbonHomeTab.Checked = true;
            this.ribbonHomeTab.EnableMarkup = false;
            this.ribbonHomeTab.Name = "ribbonHomeTab";
            this.ribbonHomeTab.Panel = this.ribbonHomePanel;
            resources.ApplyResources(this.ribbonHomeTab, "ribbonHomeTab");
            // 
            // ribbonDesignTab
            // 
            this.ribbonDesignTab.EnableMarkup = false;
            this.ribbonDesignTab.Name = "ribbonDesignTab";
            this.ribbonDesignTab.Panel = this.ribbonDesignPanel;
            resources.ApplyResources(this.ribbonDesignTab, "ribbonDesignTab");
            // 
            // ribbonRuntimeTab
            // 
            this.ribbonRuntimeTab.EnableMarkup = false;
            this.ribbonRuntimeTab.Name = "ribbonRuntimeTab";
            this.ribbonRuntimeTab.Panel = this.ribbonRuntimePanel;
            resources.ApplyResources(this.ribbonRuntimeTab, "ribbonRuntimeTab");
            // 
            // ribbonSupportTab
            // 
            this.ribbonSupportTab.EnableMarkup = false;
            this.ribbonSupportTab.Name = "ribbonSupportTab";
            this.ribbonSupportTab.Panel = this.ribbonSupportPanel;
            resources.ApplyResources(this.ribbonSupportTab, "ribbonSupportTab");
            // 
            // ribbonDebugTab
            // 
            this.ribbonDebugTab.EnableMarkup = false;
            this.ribbonDebugTab.Name = "ribbonDebugTab";
            this.ribbonDebugTab.Panel = this.ribbonDebugPanel;
            resources.ApplyResources(this.ribbonDebugTab, "ribbonDebugTab");
            this.ribbonDebugTab.Visible = false;
            // 
            // ribbonHelpButton
            // 
            this.ribbonHelpButton.Image = ((System.Drawing.Image)(resources.GetObject("ribbonHelpButton.Image")));
            this.ribbonHelpButton.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.ribbonHelpButton.Name = "ribbonHelpButton";
            this.ribbonHelpButton.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.F1);
            this.superTooltip.SetSuperTooltip(this.ribbonHelpButton, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("ribbonHelpButton.SuperTooltip"), resources.GetString("ribbonHelpButton.SuperTooltip1"), resources.GetString("ribbonHelpButton.SuperTooltip2"), null, null, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("ribbonHelpButton.SuperTooltip3")))));
            resources.ApplyResources(this.ribbonHelpButton, "ribbonHelpButton");
            this.ribbonHelpButton.Click += new System.EventHandler(this.ribbonHelpButton_Click);
            // 
            // styleManager
            // 
            this.styleManager.ManagerStyle = DevComponents.DotNetBar.eStyle.VisualStudio2010Blue;
            // 
            // statusBar
            // 
            resources.ApplyResources(this.statusBar, "statusBar");
            this.statusBar.AccessibleRole = System.Windows.Forms.AccessibleRole.StatusBar;
            this.statusBar.BarType = DevComponents.DotNetBar.eBarType.StatusBar;
            this.statusBar.GrabHandleStyle = DevComponents.DotNetBar.eGrabHandleStyle.ResizeHandle;
            this.statusBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.statusProgressBar,
            this.statusProgressLabel,
            this.statusTextLabel,
            this.statusUserLabel,
            this.statusDemoWarning});
            this.statusBar.ItemSpacing = 2;
            this.statusBar.MinimumSize = new System.Drawing.Size(0, 28);
            this.statusBar.Name = "statusBar";
            this.statusBar.PaddingLeft = 2;
            this.statusBar.PaddingRight = 2;
            this.statusBar.PaddingTop = 4;
            this.statusBar.Stretch = true;
            this.statusBar.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.statusBar.TabStop = false;
            // 
            // statusProgressBar
            // 
            this.statusProgressBar.BackStyle.Class = "";
            this.statusProgressBar.BackStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.statusProgressBar.ChunkGradientAngle = 0F;
            this.statusProgressBar.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
            this.statusProgressBar.Name = "statusProgressBar";
            this.statusProgressBar.ProgressType = DevComponents.DotNetBar.eProgressItemType.Marquee;
            this.statusProgressBar.RecentlyUsed = false;
            this.statusProgressBar.Visible = false;
            this.statusProgressBar.Width = 200;
            // 
            // statusProgressLabel
            // 
            this.statusProgressLabel.Name = "statusProgressLabel";
            this.statusProgressLabel.PaddingLeft = 8;
            this.statusProgressLabel.PaddingTop = 2;
            this.statusProgressLabel.Visible = false;
            // 
            // statusTextLabel
            // 
            this.statusTextLabel.Name = "statusTextLabel";
            this.statusTextLabel.PaddingLeft = 8;
            this.statusTextLabel.PaddingTop = 2;
            // 
            // statusUserLabel
            // 
            this.statusUserLabel.Image = ((System.Drawing.Image)(resources.GetObject("statusUserLabel.Image")));
            this.statusUserLabel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.statusUserLabel.Name = "statusUserLabel";
            resources.ApplyResources(this.statusUserLabel, "statusUserLabel");
            this.statusUserLabel.Visible = false;
            // 
            // statusDemoWarning
            // 
            this.statusDemoWarning.Image = ((System.Drawing.Image)(resources.GetObject("statusDemoWarning.Image")));
            this.statusDemoWarning.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.statusDemoWarning.Name = "statusDemoWarning";
            resources.ApplyResources(this.statusDemoWarning, "statusDemoWarning");
            this.statusDemoWarning.Visible = false;
            // 
            // clientPanel
            // 
            this.clientPanel.Controls.Add(this.popupMenuBar);
            this.clientPanel.Controls.Add(this.clientBodyPanel);
            this.clientPanel.Controls.Add(this.clientSplitter);
            this.clientPanel.Controls.Add(this.clientLeftPanel);
            this.clientPanel.Controls.Add(this.eventControl);
            resources.ApplyResources(this.clientPanel, "clientPanel");
            this.clientPanel.Name = "clientPanel";
            // 
            // clientBodyPanel
            // 
            this.clientBodyPanel.Controls.Add(this.clientTabControl);
            resources.ApplyResources(this.clientBodyPanel, "clientBodyPanel");
            this.clientBodyPanel.Name = "clientBodyPanel";
            // 
            // clientTabControl
            // 
            this.clientTabControl.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.clientTabControl, "clientTabControl");
            this.clientTabControl.Name = "clientTabControl";
            // 
            // clientSplitter
            // 
            this.clientSplitter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(233)))), ((int)(((byte)(245)))));
            resources.ApplyResources(this.clientSplitter, "clientSplitter");
            this.clientSplitter.Name = "clientSplitter";
            this.clientSplitter.TabStop = false;
            // 
            // clientLeftPanel
            // 
            this.clientLeftPanel.Controls.Add(this.clientLeftNavigationPanel);
            resources.ApplyResources(this.clientLeftPanel, "clientLeftPanel");
            this.clientLeftPanel.Name = "clientLeftPanel";
            this.clientLeftPanel.SizeChanged += new System.EventHandler(this.clientLeftPanel_SizeChanged);
            // 
            // eventControl
            // 
            this.eventControl.DetailsButtonText = "Event Log...";
            this.eventControl.DetailsButtonVisible = true;
            resources.ApplyResources(this.eventControl, "eventControl");
            this.eventControl.Name = "eventControl";
            this.eventControl.DetailsClickedEvent += new System.EventHandler<System.EventArgs>(this.eventControlDetailsClickedEvent);
            // 
            // autoStartTimer
            // 
            this.autoStartTimer.Tick += new System.EventHandler(this.autoStartTimer_Tick);
            // 
            // notifyIcon
            // 
            resources.ApplyResources(this.notifyIcon, "notifyIcon");
            this.notifyIcon.Tag = "";
            this.notifyIcon.BalloonTipClicked += new System.EventHandler(this.notifyIcon_BalloonTipClicked);
            this.notifyIcon.MouseUp += new System.Windows.Forms.MouseEventHandler(this.notifyIcon_MouseUp);
            this.notifyIcon.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon_MouseDoubleClick);
            // 
            // openFileDialog
            // 
            this.openFileDialog.DefaultExt = "elm";
            resources.ApplyResources(this.openFileDialog, "openFileDialog");
            // 
            // systemCommandTimer
            // 
            this.systemCommandTimer.Tick += new System.EventHandler(this.systemCommandTimer_Tick);
            // 
            // superTooltip
            // 
            this.superTooltip.DefaultFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.superTooltip.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.superTooltip.MinimumTooltipSize = new System.Drawing.Size(150, 50);
            // 
            // cultureManager
            // 
            this.cultureManager.ManagedControl = this;
            this.cultureManager.UICultureChanged += new CultureManager.CultureChangedHandler(this.cultureManager_UICultureChanged);
            // 
            // MainForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.clientPanel);
            this.Controls.Add(this.statusBar);
            this.Controls.Add(this.ribbonControl);
            this.KeyPreview = true;
            this.Name = "MainForm";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.Shown += new System.EventHandler(this.MainForm_Shown);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MainForm_KeyDown);
            this.clientLeftNavigationPanel.ResumeLayout(false);
            this.clientLeftNavigation.ResumeLayout(false);
            this.clientNavigationDashboardsPanel.ResumeLayout(false);
            this.clientNavigationHelpPanel.ResumeLayout(false);
            this.clientNavigationReportsPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuBar)).EndInit();
            this.ribbonControl.ResumeLayout(false);
            this.ribbonControl.PerformLayout();
            this.ribbonHomePanel.ResumeLayout(false);
            this.ribbonDesignPanel.ResumeLayout(false);
            this.ribbonSupportPanel.ResumeLayout(false);
            this.ribbonRuntimePanel.ResumeLayout(false);
            this.ribbonDebugPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.statusBar)).EndInit();
            this.clientPanel.ResumeLayout(false);
            this.clientBodyPanel.ResumeLayout(false);
            this.clientLeftPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
