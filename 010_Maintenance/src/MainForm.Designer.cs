namespace Maintenance
{
    partial class MainForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.ribbonControl1 = new DevComponents.DotNetBar.RibbonControl();
            this.ribbonPanel3 = new DevComponents.DotNetBar.RibbonPanel();
            this.ribbonBar7 = new DevComponents.DotNetBar.RibbonBar();
            this.buttonFindInSupervise = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonBarJobDocuments = new DevComponents.DotNetBar.RibbonBar();
            this.buttonPrintNote = new DevComponents.DotNetBar.ButtonItem();
            this.buttonViewNotes = new DevComponents.DotNetBar.ButtonItem();
            this.buttonViewDescription = new DevComponents.DotNetBar.ButtonItem();
            this.buttonViewDocument = new DevComponents.DotNetBar.ButtonItem();
            this.buttonViewJobHelp = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonBar5 = new DevComponents.DotNetBar.RibbonBar();
            this.buttonRefreshJobList = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonBar4 = new DevComponents.DotNetBar.RibbonBar();
            this.buttonAcknowledge = new DevComponents.DotNetBar.ButtonItem();
            this.buttonCompleteJob = new DevComponents.DotNetBar.ButtonItem();
            this.buttonRestartJob = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonPanel1 = new DevComponents.DotNetBar.RibbonPanel();
            this.ribbonBar8 = new DevComponents.DotNetBar.RibbonBar();
            this.buttonColumnsFormat = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonBar3 = new DevComponents.DotNetBar.RibbonBar();
            this.buttonNewFilter = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainer5 = new DevComponents.DotNetBar.ItemContainer();
            this.checkDefaultFilter = new DevComponents.DotNetBar.CheckBoxItem();
            this.buttonEditFilter = new DevComponents.DotNetBar.ButtonItem();
            this.buttonDeleteFilter = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonBar1 = new DevComponents.DotNetBar.RibbonBar();
            this.buttonNewJob = new DevComponents.DotNetBar.ButtonItem();
            this.btnAddPeriodicalJob = new DevComponents.DotNetBar.ButtonItem();
            this.btnAddUsedTimeJob = new DevComponents.DotNetBar.ButtonItem();
            this.btnAddChangesJob = new DevComponents.DotNetBar.ButtonItem();
            this.btnAddCounterJob = new DevComponents.DotNetBar.ButtonItem();
            this.buttonEditJob = new DevComponents.DotNetBar.ButtonItem();
            this.buttonEditJobNote = new DevComponents.DotNetBar.ButtonItem();
            this.office2007StartButton1 = new DevComponents.DotNetBar.Office2007StartButton();
            this.itemContainer1 = new DevComponents.DotNetBar.ItemContainer();
            this.itemContainer2 = new DevComponents.DotNetBar.ItemContainer();
            this.itemContainer3 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonNewJobMenu = new DevComponents.DotNetBar.ButtonItem();
            this.buttonPageSetup = new DevComponents.DotNetBar.ButtonItem();
            this.buttonPrintPreview = new DevComponents.DotNetBar.ButtonItem();
            this.buttonPrintMenu = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainer4 = new DevComponents.DotNetBar.ItemContainer();
            this.buttonOptionsMenu = new DevComponents.DotNetBar.ButtonItem();
            this.buttonExitMenu = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonTabJob = new DevComponents.DotNetBar.RibbonTabItem();
            this.ribbonTabConfiguration = new DevComponents.DotNetBar.RibbonTabItem();
            this.buttonHelp = new DevComponents.DotNetBar.ButtonItem();
            this.styleManager1 = new DevComponents.DotNetBar.StyleManager(this.components);
            this.statusBar = new DevComponents.DotNetBar.Bar();
            this.statusLabelTimes = new DevComponents.DotNetBar.LabelX();
            this.statusTextLabel = new DevComponents.DotNetBar.LabelX();
            this.statusCancelButton = new DevComponents.DotNetBar.ButtonX();
            this.statusProgressBar = new DevComponents.DotNetBar.Controls.ProgressBarX();
            this.buttonItem1 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem2 = new DevComponents.DotNetBar.ButtonItem();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.filterTree = new Maintenance.FilterTree();
            this.jobGrid = new Maintenance.JobGrid();
            this.printDialog1 = new System.Windows.Forms.PrintDialog();
            this.printDocument1 = new System.Drawing.Printing.PrintDocument();
            this.printPreviewDialog1 = new System.Windows.Forms.PrintPreviewDialog();
            this.pageSetupDialog1 = new System.Windows.Forms.PageSetupDialog();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.tabControlNotes = new DevComponents.DotNetBar.TabControl();
            this.tabControlPanel1 = new DevComponents.DotNetBar.TabControlPanel();
            this.textBoxNote = new System.Windows.Forms.TextBox();
            this.tabItemNote = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanel2 = new DevComponents.DotNetBar.TabControlPanel();
            this.textBoxDescription = new System.Windows.Forms.TextBox();
            this.tabItemDescription = new DevComponents.DotNetBar.TabItem(this.components);
            this.timerSaveNote = new System.Windows.Forms.Timer(this.components);
            this.timerRefreshJobs = new System.Windows.Forms.Timer(this.components);
            this.timerClearStatusBar = new System.Windows.Forms.Timer(this.components);
            this.cultureManager = new IGSS.CultureManager(this.components);
            this.ribbonControl1.SuspendLayout();
            this.ribbonPanel3.SuspendLayout();
            this.ribbonPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.statusBar)).BeginInit();
            this.statusBar.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.panelEx1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControlNotes)).BeginInit();
            this.tabControlNotes.SuspendLayout();
            this.tabControlPanel1.SuspendLayout();
            this.tabControlPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // ribbonControl1
            // 
            this.ribbonControl1.BackgroundStyle.Class = "";
            this.ribbonControl1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonControl1.CaptionVisible = true;
            // 
            // ribbonControl1.ContainerControl
            // 
            resources.ApplyResources(this.ribbonControl1, "ribbonControl1");
            this.ribbonControl1.Controls.Add(this.ribbonPanel3);
            this.ribbonControl1.Controls.Add(this.ribbonPanel1);
            this.ribbonControl1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.office2007StartButton1,
            this.ribbonTabJob,
            this.ribbonTabConfiguration,
            this.buttonHelp});
            this.ribbonControl1.KeyTipsFont = new System.Drawing.Font("Tahoma", 7F);
            this.ribbonControl1.Name = "ribbonControl1";
            this.ribbonControl1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ribbonControl1.TabGroupHeight = 14;
            this.ribbonControl1.SelectedRibbonTabChanged += new System.EventHandler(this.ribbonControl1_SelectedRibbonTabChanged);
            // 
            // ribbonPanel3
            // 
            this.ribbonPanel3.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ribbonPanel3.Controls.Add(this.ribbonBar7);
            this.ribbonPanel3.Controls.Add(this.ribbonBarJobDocuments);
            this.ribbonPanel3.Controls.Add(this.ribbonBar5);
            this.ribbonPanel3.Controls.Add(this.ribbonBar4);
            resources.ApplyResources(this.ribbonPanel3, "ribbonPanel3");
            this.ribbonPanel3.Name = "ribbonPanel3";
            // 
            // 
            // 
            this.ribbonPanel3.Style.Class = "";
            this.ribbonPanel3.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanel3.StyleMouseDown.Class = "";
            this.ribbonPanel3.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanel3.StyleMouseOver.Class = "";
            this.ribbonPanel3.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // ribbonBar7
            // 
            this.ribbonBar7.AutoOverflowEnabled = true;
            // 
            // 
            // 
            this.ribbonBar7.BackgroundMouseOverStyle.Class = "";
            this.ribbonBar7.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.ribbonBar7.BackgroundStyle.Class = "";
            this.ribbonBar7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar7.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.ribbonBar7, "ribbonBar7");
            this.ribbonBar7.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonFindInSupervise});
            this.ribbonBar7.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.ribbonBar7.Name = "ribbonBar7";
            this.ribbonBar7.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // 
            // 
            this.ribbonBar7.TitleStyle.Class = "";
            this.ribbonBar7.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.ribbonBar7.TitleStyleMouseOver.Class = "";
            this.ribbonBar7.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // buttonFindInSupervise
            // 
            this.buttonFindInSupervise.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonFindInSupervise.Enabled = false;
            this.buttonFindInSupervise.Image = global::Maintenance.Properties.Resources.find32;
            this.buttonFindInSupervise.ImagePaddingHorizontal = 30;
            this.buttonFindInSupervise.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonFindInSupervise.Name = "buttonFindInSupervise";
            this.buttonFindInSupervise.SubItemsExpandWidth = 14;
            resources.ApplyResources(this.buttonFindInSupervise, "buttonFindInSupervise");
            this.buttonFindInSupervise.Click += new System.EventHandler(this.buttonFindInSupervise_Click);
            // 
            // ribbonBarJobDocuments
            // 
            this.ribbonBarJobDocuments.AutoOverflowEnabled = true;
            // 
            // 
            // 
            this.ribbonBarJobDocuments.BackgroundMouseOverStyle.Class = "";
            this.ribbonBarJobDocuments.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.ribbonBarJobDocuments.BackgroundStyle.Class = "";
            this.ribbonBarJobDocuments.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBarJobDocuments.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.ribbonBarJobDocuments, "ribbonBarJobDocuments");
            this.ribbonBarJobDocuments.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonPrintNote,
            this.buttonViewNotes,
            this.buttonViewDescription,
            this.buttonViewDocument,
            this.buttonViewJobHelp});
            this.ribbonBarJobDocuments.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.ribbonBarJobDocuments.Name = "ribbonBarJobDocuments";
            this.ribbonBarJobDocuments.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // 
            // 
            this.ribbonBarJobDocuments.TitleStyle.Class = "";
            this.ribbonBarJobDocuments.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.ribbonBarJobDocuments.TitleStyleMouseOver.Class = "";
            this.ribbonBarJobDocuments.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // buttonPrintNote
            // 
            this.buttonPrintNote.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonPrintNote.Enabled = false;
            this.buttonPrintNote.Image = ((System.Drawing.Image)(resources.GetObject("buttonPrintNote.Image")));
            this.buttonPrintNote.ImagePaddingHorizontal = 20;
            this.buttonPrintNote.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonPrintNote.Name = "buttonPrintNote";
            this.buttonPrintNote.SubItemsExpandWidth = 14;
            resources.ApplyResources(this.buttonPrintNote, "buttonPrintNote");
            this.buttonPrintNote.Click += new System.EventHandler(this.buttonPrintNote_Click);
            // 
            // buttonViewNotes
            // 
            this.buttonViewNotes.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonViewNotes.Enabled = false;
            this.buttonViewNotes.Image = global::Maintenance.Properties.Resources.note32;
            this.buttonViewNotes.ImagePaddingHorizontal = 20;
            this.buttonViewNotes.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonViewNotes.Name = "buttonViewNotes";
            this.buttonViewNotes.SubItemsExpandWidth = 14;
            resources.ApplyResources(this.buttonViewNotes, "buttonViewNotes");
            this.buttonViewNotes.Click += new System.EventHandler(this.buttonViewNotes_Click_1);
            // 
            // buttonViewDescription
            // 
            this.buttonViewDescription.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonViewDescription.Image = global::Maintenance.Properties.Resources.description32;
            this.buttonViewDescription.ImagePaddingHorizontal = 20;
            this.buttonViewDescription.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonViewDescription.Name = "buttonViewDescription";
            this.buttonViewDescription.SubItemsExpandWidth = 14;
            resources.ApplyResources(this.buttonViewDescription, "buttonViewDescription");
            this.buttonViewDescription.Visible = false;
            this.buttonViewDescription.Click += new System.EventHandler(this.buttonViewDescription_Click);
            // 
            // buttonViewDocument
            // 
            this.buttonViewDocument.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonViewDocument.Image = global::Maintenance.Properties.Resources.document32;
            this.buttonViewDocument.ImagePaddingHorizontal = 20;
            this.buttonViewDocument.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonViewDocument.Name = "buttonViewDocument";
            this.buttonViewDocument.SubItemsExpandWidth = 14;
            resources.ApplyResources(this.buttonViewDocument, "buttonViewDocument");
            this.buttonViewDocument.Visible = false;
            this.buttonViewDocument.Click += new System.EventHandler(this.buttonViewDocument_Click);
            // 
            // buttonViewJobHelp
            // 
            this.buttonViewJobHelp.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonViewJobHelp.Image = global::Maintenance.Properties.Resources.help32;
            this.buttonViewJobHelp.ImagePaddingHorizontal = 20;
            this.buttonViewJobHelp.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonViewJobHelp.Name = "buttonViewJobHelp";
            this.buttonViewJobHelp.SubItemsExpandWidth = 14;
            resources.ApplyResources(this.buttonViewJobHelp, "buttonViewJobHelp");
            this.buttonViewJobHelp.Visible = false;
            this.buttonViewJobHelp.Click += new System.EventHandler(this.buttonViewJobHelp_Click);
            // 
            // ribbonBar5
            // 
            this.ribbonBar5.AutoOverflowEnabled = true;
            // 
            // 
            // 
            this.ribbonBar5.BackgroundMouseOverStyle.Class = "";
            this.ribbonBar5.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.ribbonBar5.BackgroundStyle.Class = "";
            this.ribbonBar5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar5.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.ribbonBar5, "ribbonBar5");
            this.ribbonBar5.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonRefreshJobList});
            this.ribbonBar5.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.ribbonBar5.Name = "ribbonBar5";
            this.ribbonBar5.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // 
            // 
            this.ribbonBar5.TitleStyle.Class = "";
            this.ribbonBar5.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.ribbonBar5.TitleStyleMouseOver.Class = "";
            this.ribbonBar5.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // buttonRefreshJobList
            // 
            this.buttonRefreshJobList.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonRefreshJobList.Image = global::Maintenance.Properties.Resources.refresh32;
            this.buttonRefreshJobList.ImagePaddingHorizontal = 26;
            this.buttonRefreshJobList.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonRefreshJobList.Name = "buttonRefreshJobList";
            this.buttonRefreshJobList.SubItemsExpandWidth = 14;
            resources.ApplyResources(this.buttonRefreshJobList, "buttonRefreshJobList");
            this.buttonRefreshJobList.Click += new System.EventHandler(this.buttonRefreshJobList_Click);
            // 
            // ribbonBar4
            // 
            this.ribbonBar4.AutoOverflowEnabled = true;
            // 
            // 
            // 
            this.ribbonBar4.BackgroundMouseOverStyle.Class = "";
            this.ribbonBar4.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.ribbonBar4.BackgroundStyle.Class = "";
            this.ribbonBar4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar4.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.ribbonBar4, "ribbonBar4");
            this.ribbonBar4.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonAcknowledge,
            this.buttonCompleteJob,
            this.buttonRestartJob});
            this.ribbonBar4.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.ribbonBar4.Name = "ribbonBar4";
            this.ribbonBar4.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // 
            // 
            this.ribbonBar4.TitleStyle.Class = "";
            this.ribbonBar4.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.ribbonBar4.TitleStyleMouseOver.Class = "";
            this.ribbonBar4.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // buttonAcknowledge
            // 
            this.buttonAcknowledge.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonAcknowledge.Enabled = false;
            this.buttonAcknowledge.Image = global::Maintenance.Properties.Resources.ackalarm32;
            this.buttonAcknowledge.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonAcknowledge.Name = "buttonAcknowledge";
            this.buttonAcknowledge.SubItemsExpandWidth = 14;
            resources.ApplyResources(this.buttonAcknowledge, "buttonAcknowledge");
            this.buttonAcknowledge.Click += new System.EventHandler(this.buttonAcknowledge_Click);
            // 
            // buttonCompleteJob
            // 
            this.buttonCompleteJob.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonCompleteJob.Enabled = false;
            this.buttonCompleteJob.Image = global::Maintenance.Properties.Resources.complete32;
            this.buttonCompleteJob.ImagePaddingHorizontal = 20;
            this.buttonCompleteJob.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonCompleteJob.Name = "buttonCompleteJob";
            this.buttonCompleteJob.SubItemsExpandWidth = 14;
            resources.ApplyResources(this.buttonCompleteJob, "buttonCompleteJob");
            this.buttonCompleteJob.Click += new System.EventHandler(this.buttonCompleteJob_Click);
            // 
            // buttonRestartJob
            // 
            this.buttonRestartJob.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonRestartJob.Enabled = false;
            this.buttonRestartJob.Image = global::Maintenance.Properties.Resources.restart32;
            this.buttonRestartJob.ImagePaddingHorizontal = 20;
            this.buttonRestartJob.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonRestartJob.Name = "buttonRestartJob";
            this.buttonRestartJob.SubItemsExpandWidth = 14;
            resources.ApplyResources(this.buttonRestartJob, "buttonRestartJob");
            this.buttonRestartJob.Click += new System.EventHandler(this.buttonRestartJob_Click);
            // 
            // ribbonPanel1
            // 
            this.ribbonPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ribbonPanel1.Controls.Add(this.ribbonBar8);
            this.ribbonPanel1.Controls.Add(this.ribbonBar3);
            this.ribbonPanel1.Controls.Add(this.ribbonBar1);
            resources.ApplyResources(this.ribbonPanel1, "ribbonPanel1");
            this.ribbonPanel1.Name = "ribbonPanel1";
            // 
            // 
            // 
            this.ribbonPanel1.Style.Class = "";
            this.ribbonPanel1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanel1.StyleMouseDown.Class = "";
            this.ribbonPanel1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanel1.StyleMouseOver.Class = "";
            this.ribbonPanel1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // ribbonBar8
            // 
            this.ribbonBar8.AutoOverflowEnabled = true;
            // 
            // 
            // 
            this.ribbonBar8.BackgroundMouseOverStyle.Class = "";
            this.ribbonBar8.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.ribbonBar8.BackgroundStyle.Class = "";
            this.ribbonBar8.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar8.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.ribbonBar8, "ribbonBar8");
            this.ribbonBar8.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonColumnsFormat});
            this.ribbonBar8.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.ribbonBar8.Name = "ribbonBar8";
            this.ribbonBar8.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // 
            // 
            this.ribbonBar8.TitleStyle.Class = "";
            this.ribbonBar8.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.ribbonBar8.TitleStyleMouseOver.Class = "";
            this.ribbonBar8.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // buttonColumnsFormat
            // 
            this.buttonColumnsFormat.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonColumnsFormat.Image = global::Maintenance.Properties.Resources.grid32;
            this.buttonColumnsFormat.ImagePaddingHorizontal = 35;
            this.buttonColumnsFormat.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonColumnsFormat.Name = "buttonColumnsFormat";
            this.buttonColumnsFormat.SubItemsExpandWidth = 14;
            resources.ApplyResources(this.buttonColumnsFormat, "buttonColumnsFormat");
            this.buttonColumnsFormat.Click += new System.EventHandler(this.buttonColumnsFormat_Click);
            // 
            // ribbonBar3
            // 
            this.ribbonBar3.AutoOverflowEnabled = true;
            // 
            // 
            // 
            this.ribbonBar3.BackgroundMouseOverStyle.Class = "";
            this.ribbonBar3.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.ribbonBar3.BackgroundStyle.Class = "";
            this.ribbonBar3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar3.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.ribbonBar3, "ribbonBar3");
            this.ribbonBar3.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonNewFilter,
            this.itemContainer5});
            this.ribbonBar3.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.ribbonBar3.Name = "ribbonBar3";
            this.ribbonBar3.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // 
            // 
            this.ribbonBar3.TitleStyle.Class = "";
            this.ribbonBar3.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.ribbonBar3.TitleStyleMouseOver.Class = "";
            this.ribbonBar3.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // buttonNewFilter
            // 
            this.buttonNewFilter.BeginGroup = true;
            this.buttonNewFilter.Enabled = false;
            this.buttonNewFilter.Image = global::Maintenance.Properties.Resources.filter32;
            this.buttonNewFilter.ImagePaddingHorizontal = 35;
            this.buttonNewFilter.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonNewFilter.KeyTips = "F";
            this.buttonNewFilter.Name = "buttonNewFilter";
            resources.ApplyResources(this.buttonNewFilter, "buttonNewFilter");
            this.buttonNewFilter.Click += new System.EventHandler(this.buttonNewFilter_Click);
            // 
            // itemContainer5
            // 
            // 
            // 
            // 
            this.itemContainer5.BackgroundStyle.Class = "";
            this.itemContainer5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer5.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer5.Name = "itemContainer5";
            this.itemContainer5.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.checkDefaultFilter,
            this.buttonEditFilter,
            this.buttonDeleteFilter});
            // 
            // checkDefaultFilter
            // 
            this.checkDefaultFilter.Enabled = false;
            this.checkDefaultFilter.Name = "checkDefaultFilter";
            resources.ApplyResources(this.checkDefaultFilter, "checkDefaultFilter");
            this.checkDefaultFilter.Click += new System.EventHandler(this.checkDefaultFilter_Click);
            // 
            // buttonEditFilter
            // 
            this.buttonEditFilter.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonEditFilter.Enabled = false;
            this.buttonEditFilter.Icon = ((System.Drawing.Icon)(resources.GetObject("buttonEditFilter.Icon")));
            this.buttonEditFilter.KeyTips = "G";
            this.buttonEditFilter.Name = "buttonEditFilter";
            resources.ApplyResources(this.buttonEditFilter, "buttonEditFilter");
            this.buttonEditFilter.Click += new System.EventHandler(this.buttonEditFilter_Click);
            // 
            // buttonDeleteFilter
            // 
            this.buttonDeleteFilter.AutoExpandOnClick = true;
            this.buttonDeleteFilter.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonDeleteFilter.Enabled = false;
            this.buttonDeleteFilter.Icon = ((System.Drawing.Icon)(resources.GetObject("buttonDeleteFilter.Icon")));
            this.buttonDeleteFilter.KeyTips = "D";
            this.buttonDeleteFilter.Name = "buttonDeleteFilter";
            resources.ApplyResources(this.buttonDeleteFilter, "buttonDeleteFilter");
            this.buttonDeleteFilter.Click += new System.EventHandler(this.buttonDeleteFilter_Click);
            // 
            // ribbonBar1
            // 
            this.ribbonBar1.AutoOverflowEnabled = true;
            // 
            // 
            // 
            this.ribbonBar1.BackgroundMouseOverStyle.Class = "";
            this.ribbonBar1.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.ribbonBar1.BackgroundStyle.Class = "";
            this.ribbonBar1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar1.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.ribbonBar1, "ribbonBar1");
            this.ribbonBar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonNewJob,
            this.buttonEditJob,
            this.buttonEditJobNote});
            this.ribbonBar1.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.ribbonBar1.Name = "ribbonBar1";
            this.ribbonBar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // 
            // 
            this.ribbonBar1.TitleStyle.Class = "";
            this.ribbonBar1.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.ribbonBar1.TitleStyleMouseOver.Class = "";
            this.ribbonBar1.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // buttonNewJob
            // 
            this.buttonNewJob.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonNewJob.Image = global::Maintenance.Properties.Resources.utilities32;
            this.buttonNewJob.ImagePaddingHorizontal = 35;
            this.buttonNewJob.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonNewJob.Name = "buttonNewJob";
            this.buttonNewJob.Stretch = true;
            this.buttonNewJob.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnAddPeriodicalJob,
            this.btnAddUsedTimeJob,
            this.btnAddChangesJob,
            this.btnAddCounterJob});
            this.buttonNewJob.SubItemsExpandWidth = 14;
            resources.ApplyResources(this.buttonNewJob, "buttonNewJob");
            this.buttonNewJob.Click += new System.EventHandler(this.buttonNewJob_Click);
            // 
            // btnAddPeriodicalJob
            // 
            this.btnAddPeriodicalJob.Name = "btnAddPeriodicalJob";
            resources.ApplyResources(this.btnAddPeriodicalJob, "btnAddPeriodicalJob");
            this.btnAddPeriodicalJob.Click += new System.EventHandler(this.buttonNewJob_Click);
            // 
            // btnAddUsedTimeJob
            // 
            this.btnAddUsedTimeJob.Name = "btnAddUsedTimeJob";
            resources.ApplyResources(this.btnAddUsedTimeJob, "btnAddUsedTimeJob");
            this.btnAddUsedTimeJob.Click += new System.EventHandler(this.buttonNewJob_Click);
            // 
            // btnAddChangesJob
            // 
            this.btnAddChangesJob.Name = "btnAddChangesJob";
            resources.ApplyResources(this.btnAddChangesJob, "btnAddChangesJob");
            this.btnAddChangesJob.Click += new System.EventHandler(this.buttonNewJob_Click);
            // 
            // btnAddCounterJob
            // 
            this.btnAddCounterJob.Name = "btnAddCounterJob";
            resources.ApplyResources(this.btnAddCounterJob, "btnAddCounterJob");
            this.btnAddCounterJob.Click += new System.EventHandler(this.buttonNewJob_Click);
            // 
            // buttonEditJob
            // 
            this.buttonEditJob.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonEditJob.Enabled = false;
            this.buttonEditJob.Image = global::Maintenance.Properties.Resources.editjob32;
            this.buttonEditJob.ImagePaddingHorizontal = 35;
            this.buttonEditJob.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonEditJob.Name = "buttonEditJob";
            this.buttonEditJob.SubItemsExpandWidth = 14;
            resources.ApplyResources(this.buttonEditJob, "buttonEditJob");
            this.buttonEditJob.Click += new System.EventHandler(this.buttonEditJob_Click);
            // 
            // buttonEditJobNote
            // 
            this.buttonEditJobNote.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonEditJobNote.Enabled = false;
            this.buttonEditJobNote.Image = global::Maintenance.Properties.Resources.info32;
            this.buttonEditJobNote.ImagePaddingHorizontal = 35;
            this.buttonEditJobNote.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonEditJobNote.Name = "buttonEditJobNote";
            this.buttonEditJobNote.SubItemsExpandWidth = 14;
            resources.ApplyResources(this.buttonEditJobNote, "buttonEditJobNote");
            this.buttonEditJobNote.Click += new System.EventHandler(this.buttonEditJobNote_Click);
            // 
            // office2007StartButton1
            // 
            this.office2007StartButton1.AutoExpandOnClick = true;
            this.office2007StartButton1.CanCustomize = false;
            this.office2007StartButton1.HotTrackingStyle = DevComponents.DotNetBar.eHotTrackingStyle.Image;
            this.office2007StartButton1.Image = global::Maintenance.Properties.Resources.igssbird16;
            this.office2007StartButton1.ImageFixedSize = new System.Drawing.Size(16, 16);
            this.office2007StartButton1.ImagePaddingHorizontal = 0;
            this.office2007StartButton1.ImagePaddingVertical = 0;
            this.office2007StartButton1.Name = "office2007StartButton1";
            this.office2007StartButton1.ShowSubItems = false;
            this.office2007StartButton1.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer1});
            resources.ApplyResources(this.office2007StartButton1, "office2007StartButton1");
            // 
            // itemContainer1
            // 
            // 
            // 
            // 
            this.itemContainer1.BackgroundStyle.Class = "RibbonFileMenuContainer";
            this.itemContainer1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer1.Name = "itemContainer1";
            this.itemContainer1.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer2,
            this.itemContainer4});
            this.itemContainer1.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            // 
            // itemContainer2
            // 
            this.itemContainer2.BackgroundStyle.Class = "RibbonFileMenuTwoColumnContainer";
            this.itemContainer2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer2.ItemSpacing = 0;
            this.itemContainer2.Name = "itemContainer2";
            this.itemContainer2.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer3});
            // 
            // itemContainer3
            // 
            this.itemContainer3.BackgroundStyle.Class = "RibbonFileMenuColumnOneContainer";
            this.itemContainer3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer3.MinimumSize = new System.Drawing.Size(120, 0);
            this.itemContainer3.Name = "itemContainer3";
            this.itemContainer3.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonNewJobMenu,
            this.buttonPageSetup,
            this.buttonPrintPreview,
            this.buttonPrintMenu});
            this.itemContainer3.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            // 
            // buttonNewJobMenu
            // 
            this.buttonNewJobMenu.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonNewJobMenu.Image = global::Maintenance.Properties.Resources.utilities32;
            this.buttonNewJobMenu.Name = "buttonNewJobMenu";
            this.buttonNewJobMenu.SubItemsExpandWidth = 24;
            resources.ApplyResources(this.buttonNewJobMenu, "buttonNewJobMenu");
            this.buttonNewJobMenu.Click += new System.EventHandler(this.buttonNewJob_Click);
            // 
            // buttonPageSetup
            // 
            this.buttonPageSetup.BeginGroup = true;
            this.buttonPageSetup.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonPageSetup.Image = global::Maintenance.Properties.Resources.MENU_PAGE_SETUP_32x32;
            this.buttonPageSetup.Name = "buttonPageSetup";
            this.buttonPageSetup.SubItemsExpandWidth = 24;
            resources.ApplyResources(this.buttonPageSetup, "buttonPageSetup");
            this.buttonPageSetup.Click += new System.EventHandler(this.buttonPageSetup_Click);
            // 
            // buttonPrintPreview
            // 
            this.buttonPrintPreview.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonPrintPreview.Image = global::Maintenance.Properties.Resources.printpreview32;
            this.buttonPrintPreview.Name = "buttonPrintPreview";
            this.buttonPrintPreview.SubItemsExpandWidth = 24;
            resources.ApplyResources(this.buttonPrintPreview, "buttonPrintPreview");
            this.buttonPrintPreview.Click += new System.EventHandler(this.buttonPrintPreview_Click);
            // 
            // buttonPrintMenu
            // 
            this.buttonPrintMenu.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonPrintMenu.Image = global::Maintenance.Properties.Resources.MENU_PRINT_32x32;
            this.buttonPrintMenu.Name = "buttonPrintMenu";
            this.buttonPrintMenu.SubItemsExpandWidth = 24;
            resources.ApplyResources(this.buttonPrintMenu, "buttonPrintMenu");
            this.buttonPrintMenu.Click += new System.EventHandler(this.buttonPrintMenu_Click);
            // 
            // itemContainer4
            // 
            // 
            // 
            // 
            this.itemContainer4.BackgroundStyle.Class = "RibbonFileMenuBottomContainer";
            this.itemContainer4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer4.Name = "itemContainer4";
            this.itemContainer4.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonOptionsMenu,
            this.buttonExitMenu});
            this.itemContainer4.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Right;
            // 
            // buttonOptionsMenu
            // 
            this.buttonOptionsMenu.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonOptionsMenu.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonOptionsMenu.Image = ((System.Drawing.Image)(resources.GetObject("buttonOptionsMenu.Image")));
            this.buttonOptionsMenu.Name = "buttonOptionsMenu";
            this.buttonOptionsMenu.SubItemsExpandWidth = 24;
            resources.ApplyResources(this.buttonOptionsMenu, "buttonOptionsMenu");
            this.buttonOptionsMenu.Visible = false;
            this.buttonOptionsMenu.Click += new System.EventHandler(this.buttonOptionsMenu_Click);
            // 
            // buttonExitMenu
            // 
            this.buttonExitMenu.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonExitMenu.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonExitMenu.Image = global::Maintenance.Properties.Resources.Close_16x16;
            this.buttonExitMenu.Name = "buttonExitMenu";
            this.buttonExitMenu.SubItemsExpandWidth = 24;
            resources.ApplyResources(this.buttonExitMenu, "buttonExitMenu");
            this.buttonExitMenu.Click += new System.EventHandler(this.buttonExitMenu_Click);
            // 
            // ribbonTabJob
            // 
            this.ribbonTabJob.Checked = true;
            this.ribbonTabJob.Name = "ribbonTabJob";
            this.ribbonTabJob.Panel = this.ribbonPanel3;
            resources.ApplyResources(this.ribbonTabJob, "ribbonTabJob");
            this.ribbonTabJob.Click += new System.EventHandler(this.ribbonTabJob_Click);
            // 
            // ribbonTabConfiguration
            // 
            this.ribbonTabConfiguration.Name = "ribbonTabConfiguration";
            this.ribbonTabConfiguration.Panel = this.ribbonPanel1;
            resources.ApplyResources(this.ribbonTabConfiguration, "ribbonTabConfiguration");
            this.ribbonTabConfiguration.Click += new System.EventHandler(this.ribbonTabConfiguration_Click);
            // 
            // buttonHelp
            // 
            this.buttonHelp.Icon = ((System.Drawing.Icon)(resources.GetObject("buttonHelp.Icon")));
            this.buttonHelp.ImagePosition = DevComponents.DotNetBar.eImagePosition.Right;
            this.buttonHelp.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.buttonHelp.Name = "buttonHelp";
            resources.ApplyResources(this.buttonHelp, "buttonHelp");
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            // 
            // styleManager1
            // 
            this.styleManager1.ManagerStyle = DevComponents.DotNetBar.eStyle.Office2010Blue;
            // 
            // statusBar
            // 
            resources.ApplyResources(this.statusBar, "statusBar");
            this.statusBar.AccessibleRole = System.Windows.Forms.AccessibleRole.StatusBar;
            this.statusBar.BarType = DevComponents.DotNetBar.eBarType.StatusBar;
            this.statusBar.Controls.Add(this.statusLabelTimes);
            this.statusBar.Controls.Add(this.statusTextLabel);
            this.statusBar.Controls.Add(this.statusCancelButton);
            this.statusBar.Controls.Add(this.statusProgressBar);
            this.statusBar.GrabHandleStyle = DevComponents.DotNetBar.eGrabHandleStyle.ResizeHandle;
            this.statusBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem1,
            this.buttonItem2});
            this.statusBar.Name = "statusBar";
            this.statusBar.Stretch = true;
            this.statusBar.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.statusBar.TabStop = false;
            this.statusBar.SizeChanged += new System.EventHandler(this.statusBar_SizeChanged);
            // 
            // statusLabelTimes
            // 
            this.statusLabelTimes.BackColor = System.Drawing.Color.Transparent;
            this.statusLabelTimes.BackgroundStyle.Class = "";
            this.statusLabelTimes.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.statusLabelTimes.BackgroundStyle.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Far;
            resources.ApplyResources(this.statusLabelTimes, "statusLabelTimes");
            this.statusLabelTimes.Name = "statusLabelTimes";
            this.statusLabelTimes.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.statusLabelTimes.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // statusTextLabel
            // 
            this.statusTextLabel.BackColor = System.Drawing.Color.Transparent;
            this.statusTextLabel.BackgroundStyle.Class = "";
            this.statusTextLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.statusTextLabel, "statusTextLabel");
            this.statusTextLabel.Name = "statusTextLabel";
            this.statusTextLabel.PaddingLeft = 10;
            this.statusTextLabel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // statusCancelButton
            // 
            this.statusCancelButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.statusCancelButton.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.statusCancelButton, "statusCancelButton");
            this.statusCancelButton.Name = "statusCancelButton";
            this.statusCancelButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // statusProgressBar
            // 
            // 
            // 
            // 
            this.statusProgressBar.BackgroundStyle.Class = "";
            this.statusProgressBar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.statusProgressBar, "statusProgressBar");
            this.statusProgressBar.Name = "statusProgressBar";
            this.statusProgressBar.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // buttonItem1
            // 
            this.buttonItem1.Name = "buttonItem1";
            resources.ApplyResources(this.buttonItem1, "buttonItem1");
            this.buttonItem1.Visible = false;
            // 
            // buttonItem2
            // 
            this.buttonItem2.Name = "buttonItem2";
            resources.ApplyResources(this.buttonItem2, "buttonItem2");
            this.buttonItem2.Visible = false;
            // 
            // splitContainer1
            // 
            this.splitContainer1.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.filterTree);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.jobGrid);
            // 
            // filterTree
            // 
            this.filterTree.BackColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.filterTree, "filterTree");
            this.filterTree.ForeColor = System.Drawing.Color.White;
            this.filterTree.Name = "filterTree";
            this.filterTree.OnSelectAllJobs += new System.EventHandler<System.EventArgs>(this.filterTree_OnSelectAllJobs);
            this.filterTree.OnDefaultSelected += new System.EventHandler<System.EventArgs>(this.filterTree_OnDefaultSelected);
            this.filterTree.OnEditFilter += new System.EventHandler<System.EventArgs>(this.filterTree_OnEditFilter);
            this.filterTree.OnSelectFilter += new System.EventHandler<System.EventArgs>(this.filterTree_OnSelectFilter);
            this.filterTree.OnSelectActiveJobs += new System.EventHandler<System.EventArgs>(this.filterTree_OnSelectActiveJobs);
            this.filterTree.OnDeleteFilter += new System.EventHandler<System.EventArgs>(this.filterTree_OnDeleteFilter);
            this.filterTree.OnNewFilter += new System.EventHandler<System.EventArgs>(this.filterTree_OnNewFilter);
            // 
            // jobGrid
            // 
            this.jobGrid.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.jobGrid, "jobGrid");
            this.jobGrid.Name = "jobGrid";
            this.jobGrid.OnJobSelected += new System.EventHandler<System.EventArgs>(this.jobGrid_OnJobSelected);
            this.jobGrid.OnShowJobNote += new System.EventHandler<System.EventArgs>(this.jobGrid_OnShowJobNote);
            this.jobGrid.OnShowJobFile += new System.EventHandler<System.EventArgs>(this.jobGrid_OnShowJobFile);
            this.jobGrid.OnNewJob += new System.EventHandler<System.EventArgs>(this.jobGrid_OnNewJob);
            this.jobGrid.OnDeleteJob += new System.EventHandler<System.EventArgs>(this.jobGrid_OnDeleteJob);
            this.jobGrid.OnCompleteJob += new System.EventHandler<System.EventArgs>(this.jobGrid_OnCompleteJob);
            this.jobGrid.OnRestartJob += new System.EventHandler<System.EventArgs>(this.jobGrid_OnRestartJob);
            this.jobGrid.OnAcknowledeJob += new System.EventHandler<System.EventArgs>(this.jobGrid_OnAcknowledeJob);
            this.jobGrid.OnJobDoubleClick += new System.EventHandler<System.EventArgs>(this.jobGrid_OnJobDoubleClick);
            this.jobGrid.OnEditJob += new System.EventHandler<System.EventArgs>(this.jobGrid_OnEditJob);
            this.jobGrid.OnJobUnSelected += new System.EventHandler<System.EventArgs>(this.jobGrid_OnJobUnSelected);
            // 
            // printDialog1
            // 
            this.printDialog1.Document = this.printDocument1;
            this.printDialog1.UseEXDialog = true;
            // 
            // printDocument1
            // 
            this.printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument1_PrintPage);
            // 
            // printPreviewDialog1
            // 
            resources.ApplyResources(this.printPreviewDialog1, "printPreviewDialog1");
            this.printPreviewDialog1.Document = this.printDocument1;
            this.printPreviewDialog1.Name = "printPreviewDialog1";
            // 
            // pageSetupDialog1
            // 
            this.pageSetupDialog1.Document = this.printDocument1;
            // 
            // splitContainer2
            // 
            this.splitContainer2.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            resources.ApplyResources(this.splitContainer2, "splitContainer2");
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.splitContainer1);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.panelEx1);
            this.splitContainer2.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitContainer2_SplitterMoved);
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.tabControlNotes);
            resources.ApplyResources(this.panelEx1, "panelEx1");
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemBackground;
            this.panelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemBackground2;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.panelEx1.Style.GradientAngle = 90;
            // 
            // tabControlNotes
            // 
            this.tabControlNotes.BackColor = System.Drawing.Color.Transparent;
            this.tabControlNotes.CanReorderTabs = false;
            this.tabControlNotes.CloseButtonVisible = true;
            this.tabControlNotes.Controls.Add(this.tabControlPanel1);
            this.tabControlNotes.Controls.Add(this.tabControlPanel2);
            resources.ApplyResources(this.tabControlNotes, "tabControlNotes");
            this.tabControlNotes.Name = "tabControlNotes";
            this.tabControlNotes.SelectedTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.tabControlNotes.SelectedTabIndex = 0;
            this.tabControlNotes.Style = DevComponents.DotNetBar.eTabStripStyle.Office2007;
            this.tabControlNotes.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.tabControlNotes.Tabs.Add(this.tabItemNote);
            this.tabControlNotes.Tabs.Add(this.tabItemDescription);
            this.tabControlNotes.TabItemClose += new DevComponents.DotNetBar.TabStrip.UserActionEventHandler(this.tabControlNotes_TabItemClose);
            // 
            // tabControlPanel1
            // 
            this.tabControlPanel1.Controls.Add(this.textBoxNote);
            resources.ApplyResources(this.tabControlPanel1, "tabControlPanel1");
            this.tabControlPanel1.Name = "tabControlPanel1";
            this.tabControlPanel1.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(251)))), ((int)(((byte)(255)))));
            this.tabControlPanel1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel1.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(146)))), ((int)(((byte)(165)))), ((int)(((byte)(199)))));
            this.tabControlPanel1.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabControlPanel1.Style.GradientAngle = 90;
            this.tabControlPanel1.TabItem = this.tabItemNote;
            // 
            // textBoxNote
            // 
            resources.ApplyResources(this.textBoxNote, "textBoxNote");
            this.textBoxNote.Name = "textBoxNote";
            this.textBoxNote.TextChanged += new System.EventHandler(this.textBoxNote_TextChanged);
            // 
            // tabItemNote
            // 
            this.tabItemNote.AttachedControl = this.tabControlPanel1;
            this.tabItemNote.Name = "tabItemNote";
            resources.ApplyResources(this.tabItemNote, "tabItemNote");
            // 
            // tabControlPanel2
            // 
            this.tabControlPanel2.Controls.Add(this.textBoxDescription);
            resources.ApplyResources(this.tabControlPanel2, "tabControlPanel2");
            this.tabControlPanel2.Name = "tabControlPanel2";
            this.tabControlPanel2.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(251)))), ((int)(((byte)(255)))));
            this.tabControlPanel2.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel2.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(146)))), ((int)(((byte)(165)))), ((int)(((byte)(199)))));
            this.tabControlPanel2.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabControlPanel2.Style.GradientAngle = 90;
            this.tabControlPanel2.TabItem = this.tabItemDescription;
            // 
            // textBoxDescription
            // 
            this.textBoxDescription.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.textBoxDescription.Cursor = System.Windows.Forms.Cursors.Arrow;
            resources.ApplyResources(this.textBoxDescription, "textBoxDescription");
            this.textBoxDescription.Name = "textBoxDescription";
            this.textBoxDescription.ReadOnly = true;
            // 
            // tabItemDescription
            // 
            this.tabItemDescription.AttachedControl = this.tabControlPanel2;
            this.tabItemDescription.Name = "tabItemDescription";
            resources.ApplyResources(this.tabItemDescription, "tabItemDescription");
            // 
            // timerSaveNote
            // 
            this.timerSaveNote.Interval = 5000;
            this.timerSaveNote.Tick += new System.EventHandler(this.timerSaveNote_Tick);
            // 
            // timerRefreshJobs
            // 
            this.timerRefreshJobs.Enabled = true;
            this.timerRefreshJobs.Interval = 30000;
            this.timerRefreshJobs.Tick += new System.EventHandler(this.timerRefreshJobs_Tick);
            // 
            // timerClearStatusBar
            // 
            this.timerClearStatusBar.Interval = 30000;
            this.timerClearStatusBar.Tick += new System.EventHandler(this.timerClearStatusBar_Tick);
            // 
            // cultureManager
            // 
            this.cultureManager.ManagedControl = this;
            this.cultureManager.UICultureChanged += new IGSS.CultureManager.CultureChangedHandler(this.cultureManager_UICultureChanged);
            // 
            // MainForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer2);
            this.Controls.Add(this.statusBar);
            this.Controls.Add(this.ribbonControl1);
            this.Name = "MainForm";
            this.Deactivate += new System.EventHandler(this.MainForm_Deactivate);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.Shown += new System.EventHandler(this.MainForm_Shown);

            this.Activated += new System.EventHandler(this.MainForm_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.ribbonControl1.ResumeLayout(false);
            this.ribbonControl1.PerformLayout();
            this.ribbonPanel3.ResumeLayout(false);
            this.ribbonPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.statusBar)).EndInit();
            this.statusBar.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.panelEx1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControlNotes)).EndInit();
            this.tabControlNotes.ResumeLayout(false);
            this.tabControlPanel1.ResumeLayout(false);
            this.tabControlPanel1.PerformLayout();
            this.tabControlPanel2.ResumeLayout(false);
            this.tabControlPanel2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private DevComponents.DotNetBar.RibbonControl ribbonControl1;
        private DevComponents.DotNetBar.RibbonPanel ribbonPanel1;
        private DevComponents.DotNetBar.RibbonBar ribbonBar1;
        private DevComponents.DotNetBar.Office2007StartButton office2007StartButton1;
        private DevComponents.DotNetBar.ItemContainer itemContainer1;
        private DevComponents.DotNetBar.ItemContainer itemContainer2;
        private DevComponents.DotNetBar.ItemContainer itemContainer3;
        private DevComponents.DotNetBar.ButtonItem buttonNewJobMenu;
        private DevComponents.DotNetBar.ButtonItem buttonPageSetup;
        private DevComponents.DotNetBar.ButtonItem buttonPrintMenu;
        private DevComponents.DotNetBar.ItemContainer itemContainer4;
        private DevComponents.DotNetBar.ButtonItem buttonOptionsMenu;
        private DevComponents.DotNetBar.ButtonItem buttonExitMenu;
        private DevComponents.DotNetBar.RibbonTabItem ribbonTabConfiguration;
        private DevComponents.DotNetBar.StyleManager styleManager1;
        private DevComponents.DotNetBar.Bar statusBar;
        private DevComponents.DotNetBar.ButtonItem buttonHelp;
        private JobGrid jobGrid;
        private DevComponents.DotNetBar.ButtonItem buttonNewJob;
        private DevComponents.DotNetBar.ButtonItem buttonEditJob;
        private DevComponents.DotNetBar.RibbonPanel ribbonPanel3;
        private DevComponents.DotNetBar.RibbonTabItem ribbonTabJob;
        private DevComponents.DotNetBar.RibbonBar ribbonBar4;
        private DevComponents.DotNetBar.ButtonItem buttonAcknowledge;
        private DevComponents.DotNetBar.ButtonItem buttonCompleteJob;
        private DevComponents.DotNetBar.ButtonItem buttonRestartJob;
        private DevComponents.DotNetBar.RibbonBar ribbonBar3;
        private DevComponents.DotNetBar.ButtonItem buttonNewFilter;
        private DevComponents.DotNetBar.CheckBoxItem checkDefaultFilter;
        private FilterTree filterTree;
        private DevComponents.DotNetBar.ItemContainer itemContainer5;
        private DevComponents.DotNetBar.ButtonItem buttonEditFilter;
        private DevComponents.DotNetBar.ButtonItem buttonDeleteFilter;
        private DevComponents.DotNetBar.Controls.ProgressBarX statusProgressBar;
        private DevComponents.DotNetBar.LabelX statusTextLabel;
        private DevComponents.DotNetBar.ButtonX statusCancelButton;
        private DevComponents.DotNetBar.ButtonItem buttonItem1;
        private DevComponents.DotNetBar.ButtonItem buttonItem2;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private DevComponents.DotNetBar.ButtonItem buttonPrintPreview;
        private System.Windows.Forms.PrintDialog printDialog1;
        private System.Windows.Forms.PrintPreviewDialog printPreviewDialog1;
        private System.Drawing.Printing.PrintDocument printDocument1;
        private System.Windows.Forms.PageSetupDialog pageSetupDialog1;
        private DevComponents.DotNetBar.RibbonBar ribbonBar8;
        private DevComponents.DotNetBar.ButtonItem buttonColumnsFormat;
        private DevComponents.DotNetBar.RibbonBar ribbonBarJobDocuments;
        private DevComponents.DotNetBar.ButtonItem buttonViewNotes;
        private DevComponents.DotNetBar.ButtonItem buttonPrintNote;
        private DevComponents.DotNetBar.RibbonBar ribbonBar5;
        private DevComponents.DotNetBar.ButtonItem buttonRefreshJobList;
        private DevComponents.DotNetBar.ButtonItem buttonViewDescription;
        private DevComponents.DotNetBar.ButtonItem buttonViewDocument;
        private DevComponents.DotNetBar.ButtonItem buttonViewJobHelp;
        private DevComponents.DotNetBar.RibbonBar ribbonBar7;
        private DevComponents.DotNetBar.ButtonItem buttonFindInSupervise;
        private DevComponents.DotNetBar.ButtonItem btnAddPeriodicalJob;
        private DevComponents.DotNetBar.ButtonItem btnAddUsedTimeJob;
        private DevComponents.DotNetBar.ButtonItem btnAddChangesJob;
        private DevComponents.DotNetBar.ButtonItem btnAddCounterJob;
        private DevComponents.DotNetBar.ButtonItem buttonEditJobNote;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private DevComponents.DotNetBar.PanelEx panelEx1;
        private System.Windows.Forms.TextBox textBoxNote;
        private DevComponents.DotNetBar.TabControl tabControlNotes;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel1;
        private DevComponents.DotNetBar.TabItem tabItemNote;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel2;
        private System.Windows.Forms.TextBox textBoxDescription;
        private DevComponents.DotNetBar.TabItem tabItemDescription;
        private System.Windows.Forms.Timer timerSaveNote;
        private System.Windows.Forms.Timer timerRefreshJobs;
        private System.Windows.Forms.Timer timerClearStatusBar;
        private DevComponents.DotNetBar.LabelX statusLabelTimes;
        private IGSS.CultureManager cultureManager;
    }
}
