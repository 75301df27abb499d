namespace IGSS
{
    using DevComponents.DotNetBar;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.Windows.Forms;

    public partial class MainForm : Office2007RibbonForm, IMessageFilter
    {
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MainForm));
            this.statusBar = new Bar();
            this.buttonDummy = new ButtonItem();
            this.pgrsStatus = new ProgressBarItem();
            this.butCancel = new ButtonItem();
            this.labelStatus = new LabelItem();
            this.labelPeriod = new LabelItem();
            this.ribbonControl = new RibbonControl();
            this.ribbonConfigurationPanel = new RibbonPanel();
            this.ribbonConfigDashboard = new RibbonBar();
            this.itemContainer3 = new ItemContainer();
            this.comboDashDesign_DontTranslate = new ComboBoxItem();
            this.butSave = new ButtonItem();
            this.itemContainer6 = new ItemContainer();
            this.checkDefault = new CheckBoxItem();
            this.itemContainer8 = new ItemContainer();
            this.buttonAddDash = new ButtonItem();
            this.itemContainer4 = new ItemContainer();
            this.butRenameDash = new ButtonItem();
            this.itemContainer7 = new ItemContainer();
            this.butDelDash = new ButtonItem();
            this.ribbonConfigInsertWidget = new RibbonBar();
            this.itemContainer5 = new ItemContainer();
            this.butOnlineWidget = new ButtonItem();
            this.butMemoWidget = new ButtonItem();
            this.itemContainer12 = new ItemContainer();
            this.butGraphWidget = new ButtonItem();
            this.butWebBrowserWidget = new ButtonItem();
            this.itemContainer23 = new ItemContainer();
            this.butLogWidget = new ButtonItem();
            this.butRedDataWidget = new ButtonItem();
            this.itemContainer53 = new ItemContainer();
            this.butAuditTrailWidget = new ButtonItem();
            this.butAlarmTrendWidget = new ButtonItem();
            this.ribbonConfigWidget = new RibbonBar();
            this.butDelete = new ButtonItem();
            this.ribbonConfigOptions = new RibbonBar();
            this.itemContainer89 = new ItemContainer();
            this.checkUTC = new CheckBoxItem();
            this.checkBoxItem1 = new CheckBoxItem();
            this.checkManualServerSelection = new CheckBoxItem();
            this.checkBoxItem3 = new CheckBoxItem();
            this.ribbonViewPanel = new RibbonPanel();
            this.ribbonViewEndTime = new RibbonBar();
            this.dtpEndDate = new DateTimePicker();
            this.dtpEndTime = new DateTimePicker();
            this.itemContainer14 = new ItemContainer();
            this.controlContainerItem4 = new ControlContainerItem();
            this.controlContainerItem6 = new ControlContainerItem();
            this.checkNow = new CheckBoxItem();
            this.ribbonViewPeriod = new RibbonBar();
            this.itemContainer43 = new ItemContainer();
            this.itemContainer44 = new ItemContainer();
            this.comboDashPeriod_DontTranslate = new ComboBoxItem();
            this.ribbonViewDashboard = new RibbonBar();
            this.itemContainer15 = new ItemContainer();
            this.itemContainer1 = new ItemContainer();
            this.labelItemServer = new LabelItem();
            this.comboServerView_DontTranslate = new ComboBoxItem();
            this.buttonEditServer = new ButtonItem();
            this.comboDashView_DontTranslate = new ComboBoxItem();
            this.checkFreeze = new CheckBoxItem();
            this.butRefresh = new ButtonItem();
            this.ribbonViewTimeSpan = new RibbonBar();
            this.timeSpanPicker_DontTranslate = new TimeSpanPicker();
            this.itemContainer16 = new ItemContainer();
            this.controlContainerItem7 = new ControlContainerItem();
            this.butResetTimeSpan = new ButtonItem();
            this.ribbonViewStartTime = new RibbonBar();
            this.dtpStartDate = new DateTimePicker();
            this.dtpStartTime = new DateTimePicker();
            this.itemContainer13 = new ItemContainer();
            this.controlContainerItem1 = new ControlContainerItem();
            this.controlContainerItem3 = new ControlContainerItem();
            this.ribbonPanel1 = new RibbonPanel();
            this.ribbonBar6 = new RibbonBar();
            this.numTrendFilterAbove = new NumericUpDown();
            this.numTrendFilterBelow = new NumericUpDown();
            this.timeTrendFilterBefore = new DateTimePicker();
            this.timeTrendFilterAfter = new DateTimePicker();
            this.itemContainer81 = new ItemContainer();
            this.labelItem15 = new LabelItem();
            this.itemContainer83 = new ItemContainer();
            this.itemContainer87 = new ItemContainer();
            this.checkTrendFilterAbove = new CheckBoxItem();
            this.controlContainerItem19 = new ControlContainerItem();
            this.itemContainer82 = new ItemContainer();
            this.itemContainer84 = new ItemContainer();
            this.checkTrendFilterBelow = new CheckBoxItem();
            this.controlContainerItem20 = new ControlContainerItem();
            this.itemContainer85 = new ItemContainer();
            this.labelItem14 = new LabelItem();
            this.itemContainer86 = new ItemContainer();
            this.labelItem13 = new LabelItem();
            this.controlContainerItem17 = new ControlContainerItem();
            this.itemContainer88 = new ItemContainer();
            this.labelItem12 = new LabelItem();
            this.controlContainerItem18 = new ControlContainerItem();
            this.ribbonBar5 = new RibbonBar();
            this.timeSpanTrend_DontTranslate = new TimeSpanPicker();
            this.timeSpanTrendOffset_DontTranslate = new TimeSpanPicker();
            this.itemContainer79 = new ItemContainer();
            this.labelItem9 = new LabelItem();
            this.radioTrendBeforeTimeStart = new CheckBoxItem();
            this.radioTrendBeforeEndTime = new CheckBoxItem();
            this.itemContainer80 = new ItemContainer();
            this.controlContainerItem21 = new ControlContainerItem();
            this.radioTrendBeforeTimeOffset = new CheckBoxItem();
            this.controlContainerItem16 = new ControlContainerItem();
            this.ribbonBar3 = new RibbonBar();
            this.itemContainer76 = new ItemContainer();
            this.labelBlank2 = new LabelItem();
            this.checkTrendBlinkAlarm = new CheckBoxItem();
            this.colorPickerTrendPieBack = new ColorPickerDropDown();
            this.itemContainer77 = new ItemContainer();
            this.labelItem10 = new LabelItem();
            this.radioTrendPieSizeByCount = new CheckBoxItem();
            this.radioTrendPieSizeByDuration = new CheckBoxItem();
            this.itemContainer78 = new ItemContainer();
            this.labelItem11 = new LabelItem();
            this.radioTrendPieColorByCount = new CheckBoxItem();
            this.radioTrendPieColorByDuration = new CheckBoxItem();
            this.ribbonBar2 = new RibbonBar();
            this.itemContainer70 = new ItemContainer();
            this.checkTrendLockView = new CheckBoxItem();
            this.itemContainer71 = new ItemContainer();
            this.labelItem7 = new LabelItem();
            this.labelTrendView = new LabelItem();
            this.itemContainer72 = new ItemContainer();
            this.labelBlank = new LabelItem();
            this.itemContainer73 = new ItemContainer();
            this.comboTrendInitialView_DontTranslate = new ComboBoxItem();
            this.cbItemTrendViewOver = new DevComponents.Editors.ComboItem();
            this.cbItemTrendViewArea = new DevComponents.Editors.ComboItem();
            this.cbItemTrendViewDiagram = new DevComponents.Editors.ComboItem();
            this.cbItemTrendViewObject = new DevComponents.Editors.ComboItem();
            this.cbItemTrendViewAlarm = new DevComponents.Editors.ComboItem();
            this.itemContainer74 = new ItemContainer();
            this.textTrendInitialView_DontTranslate = new TextBoxItem();
            this.itemContainer75 = new ItemContainer();
            this.checkTrendHideList = new CheckBoxItem();
            this.checkTrendHideStats = new CheckBoxItem();
            this.checkTrendExcludeAreas = new CheckBoxItem();
            this.ribbonWidgetPanel = new RibbonPanel();
            this.ribbonWidgetCommonProperties = new RibbonBar();
            this.itemContainer2 = new ItemContainer();
            this.checkCaption = new CheckBoxItem();
            this.textCaption_DontTranslate = new TextBoxItem();
            this.checkMaximizable = new CheckBoxItem();
            this.ribbonGraphPanel = new RibbonPanel();
            this.ribbonBar4 = new RibbonBar();
            this.numericMinY = new NumericUpDown();
            this.numericMaxY = new NumericUpDown();
            this.itemContainer41 = new ItemContainer();
            this.itemContainer49 = new ItemContainer();
            this.checkAutoAdjustY = new CheckBoxItem();
            this.itemContainer51 = new ItemContainer();
            this.labelItem1 = new LabelItem();
            this.controlContainerItem10 = new ControlContainerItem();
            this.itemContainer52 = new ItemContainer();
            this.labelItem2 = new LabelItem();
            this.controlContainerItem12 = new ControlContainerItem();
            this.ribbonBar13 = new RibbonBar();
            this.timeSpanGraph_DontTranslate = new TimeSpanPicker();
            this.itemContainer18 = new ItemContainer();
            this.colorPickerGraph = new ColorPickerDropDown();
            this.itemContainer40 = new ItemContainer();
            this.labelItem4 = new LabelItem();
            this.controlContainerItem9 = new ControlContainerItem();
            this.checkViewLegend = new CheckBoxItem();
            this.ribbonBarLegend = new RibbonBar();
            this.numCurveWidth = new NumericUpDown();
            this.timeSpanCurve_DontTranslate = new TimeSpanPicker();
            this.numericValOffset = new NumericUpDown();
            this.itemContainer32 = new ItemContainer();
            this.colorGraphLine = new ColorPickerDropDown();
            this.itemContainer42 = new ItemContainer();
            this.labelWidth = new LabelItem();
            this.controlContainerItem15 = new ControlContainerItem();
            this.btnCurveStyleSelected = new ButtonItem();
            this.galleryLineStyles = new GalleryContainer();
            this.btnCurveSolid = new ButtonItem();
            this.btnCurveDash = new ButtonItem();
            this.btnCurveDot = new ButtonItem();
            this.btnCurveDashDot = new ButtonItem();
            this.btnCurveDashDotDot = new ButtonItem();
            this.itemContainer50 = new ItemContainer();
            this.itemContainer33 = new ItemContainer();
            this.itemContainer21 = new ItemContainer();
            this.labelItem6 = new LabelItem();
            this.controlContainerItem13 = new ControlContainerItem();
            this.itemContainer22 = new ItemContainer();
            this.labelItem5 = new LabelItem();
            this.controlContainerItem11 = new ControlContainerItem();
            this.checkOwnAxis = new CheckBoxItem();
            this.ribbonBar1 = new RibbonBar();
            this.itemContainer31 = new ItemContainer();
            this.comboGraphObj_DontTranslate = new ComboBoxItem();
            this.butAddGraphObj = new ButtonItem();
            this.butDelGraphObj = new ButtonItem();
            this.ribbonDataListPanel = new RibbonPanel();
            this.ribbonDataListTimeOffset = new RibbonBar();
            this.timeSpanOfs_DontTranslate = new TimeSpanPicker();
            this.itemContainer19 = new ItemContainer();
            this.controlContainerItem8 = new ControlContainerItem();
            this.ribbonDataListObjects = new RibbonBar();
            this.itemContainer17 = new ItemContainer();
            this.comboObj_DontTranslate = new ComboBoxItem();
            this.ButAddObj = new ButtonItem();
            this.butDelObj = new ButtonItem();
            this.ribbonDataListColumns = new RibbonBar();
            this.itemContainerCol0 = new ItemContainer();
            this.checkCol1_DontTranslate = new CheckBoxItem();
            this.checkCol2_DontTranslate = new CheckBoxItem();
            this.checkCol3_DontTranslate = new CheckBoxItem();
            this.itemContainerCol1 = new ItemContainer();
            this.checkCol4_DontTranslate = new CheckBoxItem();
            this.checkCol5_DontTranslate = new CheckBoxItem();
            this.checkCol6_DontTranslate = new CheckBoxItem();
            this.itemContainerCol2 = new ItemContainer();
            this.checkCol7_DontTranslate = new CheckBoxItem();
            this.checkCol8_DontTranslate = new CheckBoxItem();
            this.checkCol9_DontTranslate = new CheckBoxItem();
            this.itemContainerCol3 = new ItemContainer();
            this.checkCol10_DontTranslate = new CheckBoxItem();
            this.checkCol11_DontTranslate = new CheckBoxItem();
            this.checkCol12_DontTranslate = new CheckBoxItem();
            this.itemContainer11 = new ItemContainer();
            this.labelItem3 = new LabelItem();
            this.textBoxHeader = new TextBoxItem();
            this.ribbonMemoPanel = new RibbonPanel();
            this.ribbonMemoMemo = new RibbonBar();
            this.itemContainer10 = new ItemContainer();
            this.itemContainer20 = new ItemContainer();
            this.labelMemoFile = new LabelItem();
            this.textMemoFile_DontTranslate = new TextBoxItem();
            this.checkMemoLock = new CheckBoxItem();
            this.checkMemoWordWrap = new CheckBoxItem();
            this.ribbonWebPanel = new RibbonPanel();
            this.ribbonBarWebBrowserAlternateSettings = new RibbonBar();
            this.itemContainer45 = new ItemContainer();
            this.itemContainer46 = new ItemContainer();
            this.labelWebBrowserURL2 = new LabelItem();
            this.textWebBrowserURL2_DontTranslate = new TextBoxItem();
            this.itemContainer47 = new ItemContainer();
            this.itemContainer48 = new ItemContainer();
            this.labelWebBrowserRefresh2a = new LabelItem();
            this.comboWebBrowserRefresh2 = new ComboBoxItem();
            this.labelWebBrowserRefresh2b = new LabelItem();
            this.checkWebBrowserNoScroll2 = new CheckBoxItem();
            this.ribbonWebBrowserSettings = new RibbonBar();
            this.itemContainer34 = new ItemContainer();
            this.itemContainer35 = new ItemContainer();
            this.labelWebBrowserURL1 = new LabelItem();
            this.textWebBrowserURL1_DontTranslate = new TextBoxItem();
            this.itemContainer36 = new ItemContainer();
            this.itemContainer37 = new ItemContainer();
            this.labelWebBrowserRefresh1a = new LabelItem();
            this.comboWebBrowserRefresh1 = new ComboBoxItem();
            this.labelWebBrowserRefresh1b = new LabelItem();
            this.itemContainer38 = new ItemContainer();
            this.itemContainer39 = new ItemContainer();
            this.checkWebBrowserNoScroll1 = new CheckBoxItem();
            this.checkWebBrowserAlternate = new CheckBoxItem();
            this.ribbonAuditTrailPanel = new RibbonPanel();
            this.ribbonBarAuditTrailColumnsMaximized = new RibbonBar();
            this.itemContainer62 = new ItemContainer();
            this.checkAuditMaximizedDate = new CheckBoxItem();
            this.checkAuditMaximizedType = new CheckBoxItem();
            this.checkAuditMaximizedSubtype = new CheckBoxItem();
            this.itemContainer63 = new ItemContainer();
            this.checkAuditMaximizedStation = new CheckBoxItem();
            this.checkAuditMaximizedUser = new CheckBoxItem();
            this.checkAuditMaximizedArea = new CheckBoxItem();
            this.itemContainer64 = new ItemContainer();
            this.checkAuditMaximizedObject = new CheckBoxItem();
            this.checkAuditMaximizedAtom = new CheckBoxItem();
            this.checkAuditMaximizedValue = new CheckBoxItem();
            this.itemContainer65 = new ItemContainer();
            this.checkAuditMaximizedString = new CheckBoxItem();
            this.checkAuditMaximizedNote = new CheckBoxItem();
            this.checkAuditMaximizedComments = new CheckBoxItem();
            this.itemContainer66 = new ItemContainer();
            this.checkAuditMaximizedApprovedBy = new CheckBoxItem();
            this.ribbonBarAuditTrailColumnsMinimized = new RibbonBar();
            this.itemContainer57 = new ItemContainer();
            this.checkAuditMinimizedDate = new CheckBoxItem();
            this.checkAuditMinimizedType = new CheckBoxItem();
            this.checkAuditMinimizedSubtype = new CheckBoxItem();
            this.itemContainer58 = new ItemContainer();
            this.checkAuditMinimizedStation = new CheckBoxItem();
            this.checkAuditMinimizedUser = new CheckBoxItem();
            this.checkAuditMinimizedArea = new CheckBoxItem();
            this.itemContainer59 = new ItemContainer();
            this.checkAuditMinimizedObject = new CheckBoxItem();
            this.checkAuditMinimizedAtom = new CheckBoxItem();
            this.checkAuditMinimizedValue = new CheckBoxItem();
            this.itemContainer60 = new ItemContainer();
            this.checkAuditMinimizedString = new CheckBoxItem();
            this.checkAuditMinimizedNote = new CheckBoxItem();
            this.checkAuditMinimizedComments = new CheckBoxItem();
            this.itemContainer61 = new ItemContainer();
            this.checkAuditMinimizedApprovedBy = new CheckBoxItem();
            this.ribbonBarAuditTrailUserOptions = new RibbonBar();
            this.itemContainer56 = new ItemContainer();
            this.checkAuditUserAddNote = new CheckBoxItem();
            this.checkAuditUserChangeView = new CheckBoxItem();
            this.checkAuditUserOnlyMaximized = new CheckBoxItem();
            this.ribbonBarAuditTrailView = new RibbonBar();
            this.itemContainer54 = new ItemContainer();
            this.itemContainer55 = new ItemContainer();
            this.labelAuditInitialView = new LabelItem();
            this.comboAuditInitialView_DontTranslate = new ComboBoxItem();
            this.checkAuditViewAlign = new CheckBoxItem();
            this.ribbonSnapshotPanel = new RibbonPanel();
            this.ribbonSnapshotAlarm = new RibbonBar();
            this.itemContainer67 = new ItemContainer();
            this.checkOnlAlarmEname = new CheckBoxItem();
            this.checkOnlAlarmArea = new CheckBoxItem();
            this.checkOnlAlarmDesc = new CheckBoxItem();
            this.itemContainer68 = new ItemContainer();
            this.checkOnlAlarmAtom = new CheckBoxItem();
            this.checkOnlAlarmUnit = new CheckBoxItem();
            this.checkOnlAlarmQual = new CheckBoxItem();
            this.itemContainer69 = new ItemContainer();
            this.checkOnlAlarmTime = new CheckBoxItem();
            this.ribbonSnapshotValueFonr = new RibbonBar();
            this.itemContainer30 = new ItemContainer();
            this.colorOnlFontValue = new ColorPickerDropDown();
            this.butOnlValueFontPlus = new ButtonItem();
            this.butOnlValueFontMinus = new ButtonItem();
            this.ribbonSnapshotInformationFont = new RibbonBar();
            this.itemContainer29 = new ItemContainer();
            this.colorOnlInfo = new ColorPickerDropDown();
            this.butOnlItemFontPlus = new ButtonItem();
            this.butOnlItemFontMinus = new ButtonItem();
            this.ribbonSnapshotObject = new RibbonBar();
            this.itemContainer28 = new ItemContainer();
            this.textOnlObj_DontTranslate = new TextBoxItem();
            this.comboOnlAtom_DontTranslate = new ComboBoxItem();
            this.itemContainer27 = new ItemContainer();
            this.butOnlSelObj = new ButtonItem();
            this.ribbonSnapshotDisplay = new RibbonBar();
            this.itemContainer24 = new ItemContainer();
            this.checkOnlEname = new CheckBoxItem();
            this.checkOnlArea = new CheckBoxItem();
            this.checkOnlDesc = new CheckBoxItem();
            this.itemContainer25 = new ItemContainer();
            this.checkOnlAtom = new CheckBoxItem();
            this.checkOnlUnit = new CheckBoxItem();
            this.checkOnlQual = new CheckBoxItem();
            this.itemContainer26 = new ItemContainer();
            this.checkOnlTime = new CheckBoxItem();
            this.buttonFile = new Office2007StartButton();
            this.menuFileContainer = new ItemContainer();
            this.menuFileTwoColumnContainer = new ItemContainer();
            this.menuFileItems = new ItemContainer();
            this.butMenuNew = new ButtonItem();
            this.buttonFileOpen = new ButtonItem();
            this.buttonFileSave = new ButtonItem();
            this.buttonFileSaveAs = new ButtonItem();
            this.butPageSetup = new ButtonItem();
            this.buttonItem24 = new ButtonItem();
            this.butPrintImage = new ButtonItem();
            this.butPrintSelWidget = new ButtonItem();
            this.butPrintAllWidgets = new ButtonItem();
            this.buttonItem1 = new ButtonItem();
            this.butPreviewScreen = new ButtonItem();
            this.butPreviewSelWidget = new ButtonItem();
            this.butPreviewAllWidgets = new ButtonItem();
            this.buttonViewMode = new ButtonItem();
            this.buttonConfigMode = new ButtonItem();
            this.butClose = new ButtonItem();
            this.menuFileMRU = new ItemContainer();
            this.labelItem8 = new LabelItem();
            this.butMRU1 = new ButtonItem();
            this.butMRU2 = new ButtonItem();
            this.butMRU3 = new ButtonItem();
            this.butMRU4 = new ButtonItem();
            this.butMRU5 = new ButtonItem();
            this.butMRU6 = new ButtonItem();
            this.menuFileBottomContainer = new ItemContainer();
            this.butExit = new ButtonItem();
            this.ribbonTabConfig = new RibbonTabItem();
            this.ribbonTabView = new RibbonTabItem();
            this.ribbonTabWidget = new RibbonTabItem();
            this.ribbonTabMemo = new RibbonTabItem();
            this.ribbonTabDataList = new RibbonTabItem();
            this.ribbonTabSnapShot = new RibbonTabItem();
            this.ribbonTabGraph = new RibbonTabItem();
            this.ribbonTabWebBrowser = new RibbonTabItem();
            this.ribbonTabAuditTrail = new RibbonTabItem();
            this.ribbonTabAlarmTrend = new RibbonTabItem();
            this.buttonHelp = new ButtonItem();
            this.qatCustomizeItem1 = new QatCustomizeItem();
            this.buttonNew = new ButtonItem();
            this.buttonItem47 = new ButtonItem();
            this.buttonItem48 = new ButtonItem();
            this.buttonItem49 = new ButtonItem();
            this.comboItem1 = new DevComponents.Editors.ComboItem();
            this.comboItem2 = new DevComponents.Editors.ComboItem();
            this.comboItem3 = new DevComponents.Editors.ComboItem();
            this.comboItem4 = new DevComponents.Editors.ComboItem();
            this.comboItem5 = new DevComponents.Editors.ComboItem();
            this.comboItem6 = new DevComponents.Editors.ComboItem();
            this.comboItem7 = new DevComponents.Editors.ComboItem();
            this.comboItem8 = new DevComponents.Editors.ComboItem();
            this.comboItem9 = new DevComponents.Editors.ComboItem();
            this.superTooltip = new SuperTooltip();
            this.labelPosition = new LabelItem();
            this.itemContainer9 = new ItemContainer();
            this.buttonItem13 = new ButtonItem();
            this.buttonItem14 = new ButtonItem();
            this.buttonItem16 = new ButtonItem();
            this.buttonItem17 = new ButtonItem();
            this.buttonItem15 = new ButtonItem();
            this.controlContainerItem2 = new ControlContainerItem();
            this.controlContainerItem5 = new ControlContainerItem();
            this.printPreviewDialog = new PrintPreviewDialog();
            this.clientPanel = new Panel();
            this.printDocument = new PrintDocument();
            this.pageSetupDialog = new PageSetupDialog();
            this.printDialog = new PrintDialog();
            this.styleManager = new StyleManager(this.components);
            this.cultureManager = new CultureManager(this.components);
            this.onlineOneShot = new Timer(this.components);
            this.checkTrendHidePie = new CheckBoxItem();
            this.itemContainer90 = new ItemContainer();
            ((ISupportInitialize)this.statusBar).BeginInit();
            this.ribbonControl.SuspendLayout();
            this.ribbonConfigurationPanel.SuspendLayout();
            this.ribbonViewPanel.SuspendLayout();
            this.ribbonViewEndTime.SuspendLayout();
            this.ribbonViewTimeSpan.SuspendLayout();
            this.ribbonViewStartTime.SuspendLayout();
            this.ribbonPanel1.SuspendLayout();
            this.ribbonBar6.SuspendLayout();
            this.numTrendFilterAbove.BeginInit();
            this.numTrendFilterBelow.BeginInit();
            this.ribbonBar5.SuspendLayout();
            this.ribbonWidgetPanel.SuspendLayout();
            this.ribbonGraphPanel.SuspendLayout();
            this.ribbonBar4.SuspendLayout();
            this.numericMinY.BeginInit();
            this.numericMaxY.BeginInit();
            this.ribbonBar13.SuspendLayout();
            this.ribbonBarLegend.SuspendLayout();
            this.numCurveWidth.BeginInit();
            this.numericValOffset.BeginInit();
            this.ribbonDataListPanel.SuspendLayout();
            this.ribbonDataListTimeOffset.SuspendLayout();
            this.ribbonMemoPanel.SuspendLayout();
            this.ribbonWebPanel.SuspendLayout();
            this.ribbonAuditTrailPanel.SuspendLayout();
            this.ribbonSnapshotPanel.SuspendLayout();
            this.SuspendLayout();
            //
            // statusBar
            //
            resources.ApplyResources(this.statusBar, "statusBar");
            this.statusBar.AccessibleRole = AccessibleRole.StatusBar;
            this.statusBar.BarType = eBarType.StatusBar;
            this.statusBar.GrabHandleStyle = eGrabHandleStyle.ResizeHandle;
            this.statusBar.Items.AddRange(new BaseItem[] { this.buttonDummy, this.pgrsStatus, this.butCancel, this.labelStatus, this.labelPeriod });
            this.statusBar.ItemSpacing = 2;
            this.statusBar.MinimumSize = new Size(0, 0x1c);
            this.statusBar.Name = "statusBar";
            this.statusBar.PaddingTop = 4;
            this.statusBar.Stretch = true;
            this.statusBar.Style = eDotNetBarStyle.Office2010;
            this.statusBar.TabStop = false;
            //
            // buttonDummy
            //
            this.buttonDummy.Name = "buttonDummy";
            resources.ApplyResources(this.buttonDummy, "buttonDummy");
            //
            // pgrsStatus
            //
            this.pgrsStatus.BackStyle.Class = "";
            this.pgrsStatus.BackStyle.CornerType = eCornerType.Square;
            this.pgrsStatus.ChunkGradientAngle = 0f;
            this.pgrsStatus.MenuVisibility = eMenuVisibility.VisibleAlways;
            this.pgrsStatus.Name = "pgrsStatus";
            this.pgrsStatus.RecentlyUsed = false;
            this.pgrsStatus.Visible = false;
            //
            // butCancel
            //
            this.butCancel.Name = "butCancel";
            resources.ApplyResources(this.butCancel, "butCancel");
            this.butCancel.Visible = false;
            this.butCancel.Click += new EventHandler(this.butCancel_Click);
            //
            // labelStatus
            //
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.PaddingLeft = 2;
            this.labelStatus.PaddingRight = 2;
            this.labelStatus.SingleLineColor = Color.FromArgb(0x3b, 0x61, 0x9c);
            this.labelStatus.Stretch = true;
            //
            // labelPeriod
            //
            this.labelPeriod.Name = "labelPeriod";
            this.labelPeriod.Visible = false;
            //
            // ribbonControl
            //
            this.ribbonControl.AutoExpand = false;
            this.ribbonControl.BackgroundStyle.Class = "";
            this.ribbonControl.BackgroundStyle.CornerType = eCornerType.Square;
            this.ribbonControl.CaptionVisible = true;
            this.ribbonControl.Controls.Add(this.ribbonPanel1);
            this.ribbonControl.Controls.Add(this.ribbonAuditTrailPanel);
            this.ribbonControl.Controls.Add(this.ribbonConfigurationPanel);
            this.ribbonControl.Controls.Add(this.ribbonViewPanel);
            this.ribbonControl.Controls.Add(this.ribbonWidgetPanel);
            this.ribbonControl.Controls.Add(this.ribbonGraphPanel);
            this.ribbonControl.Controls.Add(this.ribbonDataListPanel);
            this.ribbonControl.Controls.Add(this.ribbonMemoPanel);
            this.ribbonControl.Controls.Add(this.ribbonWebPanel);
            this.ribbonControl.Controls.Add(this.ribbonSnapshotPanel);
            resources.ApplyResources(this.ribbonControl, "ribbonControl");
            this.ribbonControl.Items.AddRange(new BaseItem[] { this.buttonFile, this.ribbonTabConfig, this.ribbonTabView, this.ribbonTabWidget, this.ribbonTabMemo, this.ribbonTabDataList, this.ribbonTabSnapShot, this.ribbonTabGraph, this.ribbonTabWebBrowser, this.ribbonTabAuditTrail, this.ribbonTabAlarmTrend, this.buttonHelp });
            this.ribbonControl.KeyTipsFont = new Font("Microsoft Sans Serif", 6.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.ribbonControl.MdiSystemItemVisible = false;
            this.ribbonControl.Name = "ribbonControl";
            this.ribbonControl.Style = eDotNetBarStyle.StyleManagerControlled;
            this.ribbonControl.TabGroupHeight = 14;
            this.ribbonControl.TabGroupsVisible = true;
            this.ribbonControl.SelectedRibbonTabChanged += new EventHandler(this.ribbonControl_SelectedRibbonTabChanged);
            this.ribbonControl.Click += new EventHandler(this.ribbonControl_Click);
            //
            // ribbonConfigurationPanel
            //
            this.ribbonConfigurationPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.ribbonConfigurationPanel.Controls.Add(this.ribbonConfigDashboard);
            this.ribbonConfigurationPanel.Controls.Add(this.ribbonConfigInsertWidget);
            this.ribbonConfigurationPanel.Controls.Add(this.ribbonConfigWidget);
            this.ribbonConfigurationPanel.Controls.Add(this.ribbonConfigOptions);
            resources.ApplyResources(this.ribbonConfigurationPanel, "ribbonConfigurationPanel");
            this.ribbonConfigurationPanel.Name = "ribbonConfigurationPanel";
            this.ribbonConfigurationPanel.Style.Class = "";
            this.ribbonConfigurationPanel.Style.CornerType = eCornerType.Square;
            this.ribbonConfigurationPanel.StyleMouseDown.Class = "";
            this.ribbonConfigurationPanel.StyleMouseDown.CornerType = eCornerType.Square;
            this.ribbonConfigurationPanel.StyleMouseOver.Class = "";
            this.ribbonConfigurationPanel.StyleMouseOver.CornerType = eCornerType.Square;
            //
            // ribbonConfigDashboard
            //
            this.ribbonConfigDashboard.AutoOverflowEnabled = false;
            this.ribbonConfigDashboard.BackgroundMouseOverStyle.Class = "";
            this.ribbonConfigDashboard.BackgroundMouseOverStyle.CornerType = eCornerType.Square;
            this.ribbonConfigDashboard.BackgroundStyle.Class = "";
            this.ribbonConfigDashboard.BackgroundStyle.CornerType = eCornerType.Square;
            this.ribbonConfigDashboard.ContainerControlProcessDialogKey = true;
            this.ribbonConfigDashboard.Items.AddRange(new BaseItem[] { this.itemContainer3, this.itemContainer8 });
            this.ribbonConfigDashboard.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            resources.ApplyResources(this.ribbonConfigDashboard, "ribbonConfigDashboard");
            this.ribbonConfigDashboard.Name = "ribbonConfigDashboard";
            this.ribbonConfigDashboard.Style = eDotNetBarStyle.StyleManagerControlled;
            this.ribbonConfigDashboard.TitleStyle.Class = "";
            this.ribbonConfigDashboard.TitleStyle.CornerType = eCornerType.Square;
            this.ribbonConfigDashboard.TitleStyleMouseOver.Class = "";
            this.ribbonConfigDashboard.TitleStyleMouseOver.CornerType = eCornerType.Square;
            //
            // itemContainer3
            //
            this.itemContainer3.BackgroundStyle.Class = "";
            this.itemContainer3.BackgroundStyle.CornerType = eCornerType.Square;
            this.itemContainer3.LayoutOrientation = eOrientation.Vertical;
            this.itemContainer3.Name = "itemContainer3";
            this.itemContainer3.SubItems.AddRange(new BaseItem[] { this.comboDashDesign_DontTranslate, this.butSave, this.itemContainer6 });
            //
            // comboDashDesign_DontTranslate
            //
            this.comboDashDesign_DontTranslate.ComboWidth = 200;
            this.comboDashDesign_DontTranslate.DropDownHeight = 0x6a;
            this.comboDashDesign_DontTranslate.ItemHeight = 14;
            this.comboDashDesign_DontTranslate.Name = "comboDashDesign_DontTranslate";
            this.comboDashDesign_DontTranslate.Click += new EventHandler(this.comboDashDesign_Click);
            //
            // butSave
            //
            this.butSave.ButtonStyle = eButtonStyle.ImageAndText;
            this.butSave.Image = Properties.Resources.MENU_SAVE_16x16;
            this.butSave.Name = "butSave";
            resources.ApplyResources(this.butSave, "butSave");
            this.butSave.Click += new EventHandler(this.butSave_Click);
            //
            // itemContainer6
            //
            this.itemContainer6.BackgroundStyle.Class = "";
            this.itemContainer6.BackgroundStyle.CornerType = eCornerType.Square;
            this.itemContainer6.Name = "itemContainer6";
            this.itemContainer6.SubItems.AddRange(new BaseItem[] { this.checkDefault });
            //
            // checkDefault
            //
            this.checkDefault.Name = "checkDefault";
            resources.ApplyResources(this.checkDefault, "checkDefault");
            this.checkDefault.Click += new EventHandler(this.checkDefault_Click);
            //
            // itemContainer8
            //
            this.itemContainer8.BackgroundStyle.Class = "";
            this.itemContainer8.BackgroundStyle.CornerType = eCornerType.Square;
            this.itemContainer8.LayoutOrientation = eOrientation.Vertical;
            this.itemContainer8.Name = "itemContainer8";
            this.itemContainer8.SubItems.AddRange(new BaseItem[] { this.buttonAddDash, this.itemContainer4, this.itemContainer7 });
            //
            // buttonAddDash
            //
            this.buttonAddDash.ButtonStyle = eButtonStyle.ImageAndText;
            this.buttonAddDash.Image = Properties.Resources.MENU_NEW_16x16;
            this.buttonAddDash.Name = "buttonAddDash";
            resources.ApplyResources(this.buttonAddDash, "buttonAddDash");
            this.buttonAddDash.Click += new EventHandler(this.buttonAddDash_Click);
            //
            // itemContainer4
            //
            this.itemContainer4.BackgroundStyle.Class = "";
            this.itemContainer4.BackgroundStyle.CornerType = eCornerType.Square;
            this.itemContainer4.LayoutOrientation = eOrientation.Vertical;
            this.itemContainer4.Name = "itemContainer4";
            this.itemContainer4.SubItems.AddRange(new BaseItem[] { this.butRenameDash });
            //
            // butRenameDash
            //
            this.butRenameDash.ButtonStyle = eButtonStyle.ImageAndText;
            this.butRenameDash.Image = Properties.Resources.MENU_RENAME_16x16;
            this.butRenameDash.Name = "butRenameDash";
            resources.ApplyResources(this.butRenameDash, "butRenameDash");
            this.butRenameDash.Click += new EventHandler(this.butRenameDash_Click);
            //
            // itemContainer7
            //
            this.itemContainer7.BackgroundStyle.Class = "";
            this.itemContainer7.BackgroundStyle.CornerType = eCornerType.Square;
            this.itemContainer7.Name = "itemContainer7";
            this.itemContainer7.SubItems.AddRange(new BaseItem[] { this.butDelDash });
            //
            // butDelDash
            //
            this.butDelDash.ButtonStyle = eButtonStyle.ImageAndText;
            this.butDelDash.Image = Properties.Resources.MENU_DELETE_16x16;
            this.butDelDash.Name = "butDelDash";
            resources.ApplyResources(this.butDelDash, "butDelDash");
            this.butDelDash.Click += new EventHandler(this.butDelDash_Click);
            //
            // ribbonConfigInsertWidget
            //
            this.ribbonConfigInsertWidget.AutoOverflowEnabled = false;
            this.ribbonConfigInsertWidget.BackgroundMouseOverStyle.Class = "";
            this.ribbonConfigInsertWidget.BackgroundMouseOverStyle.CornerType = eCornerType.Square;
            this.ribbonConfigInsertWidget.BackgroundStyle.Class = "";
            this.ribbonConfigInsertWidget.BackgroundStyle.CornerType = eCornerType.Square;
            this.ribbonConfigInsertWidget.ContainerControlProcessDialogKey = true;
            this.ribbonConfigInsertWidget.Items.AddRange(new BaseItem[] { this.itemContainer5, this.itemContainer12, this.itemContainer23, this.itemContainer53 });
            this.ribbonConfigInsertWidget.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            resources.ApplyResources(this.ribbonConfigInsertWidget, "ribbonConfigInsertWidget");
            this.ribbonConfigInsertWidget.Name = "ribbonConfigInsertWidget";
            this.ribbonConfigInsertWidget.Style = eDotNetBarStyle.StyleManagerControlled;
            this.ribbonConfigInsertWidget.TitleStyle.Class = "";
            this.ribbonConfigInsertWidget.TitleStyle.CornerType = eCornerType.Square;
            this.ribbonConfigInsertWidget.TitleStyleMouseOver.Class = "";
            this.ribbonConfigInsertWidget.TitleStyleMouseOver.CornerType = eCornerType.Square;
            //
            // itemContainer5
            //
            this.itemContainer5.BackgroundStyle.Class = "";
            this.itemContainer5.BackgroundStyle.CornerType = eCornerType.Square;
            this.itemContainer5.LayoutOrientation = eOrientation.Vertical;
            this.itemContainer5.Name = "itemContainer5";
            this.itemContainer5.SubItems.AddRange(new BaseItem[] { this.butOnlineWidget, this.butMemoWidget });
            //
            // butOnlineWidget
            //
            this.butOnlineWidget.ButtonStyle = eButtonStyle.ImageAndText;
            this.butOnlineWidget.Image = Properties.Resources.MENU_WIDGET_SNAPSHOT_24x24;
            this.butOnlineWidget.Name = "butOnlineWidget";
            resources.ApplyResources(this.butOnlineWidget, "butOnlineWidget");
            //
            // butMemoWidget
            //
            this.butMemoWidget.ButtonStyle = eButtonStyle.ImageAndText;
            this.butMemoWidget.Image = Properties.Resources.MENU_WIDGET_NOTE_24x24;
            this.butMemoWidget.Name = "butMemoWidget";
            resources.ApplyResources(this.butMemoWidget, "butMemoWidget");
            //
            // itemContainer12
            //
            this.itemContainer12.BackgroundStyle.Class = "";
            this.itemContainer12.BackgroundStyle.CornerType = eCornerType.Square;
            this.itemContainer12.LayoutOrientation = eOrientation.Vertical;
            this.itemContainer12.Name = "itemContainer12";
            this.itemContainer12.SubItems.AddRange(new BaseItem[] { this.butGraphWidget, this.butWebBrowserWidget });
            //
            // butGraphWidget
            //
            this.butGraphWidget.ButtonStyle = eButtonStyle.ImageAndText;
            this.butGraphWidget.Image = Properties.Resources.MENU_WIDGET_GRAPH_24x24;
            this.butGraphWidget.Name = "butGraphWidget";
            resources.ApplyResources(this.butGraphWidget, "butGraphWidget");
            //
            // butWebBrowserWidget
            //
            this.butWebBrowserWidget.ButtonStyle = eButtonStyle.ImageAndText;
            this.butWebBrowserWidget.Image = Properties.Resources.MENU_WIDGET_WEBBROWSER_24x24;
            this.butWebBrowserWidget.Name = "butWebBrowserWidget";
            resources.ApplyResources(this.butWebBrowserWidget, "butWebBrowserWidget");
            //
            // itemContainer23
            //
            this.itemContainer23.BackgroundStyle.Class = "";
            this.itemContainer23.BackgroundStyle.CornerType = eCornerType.Square;
            this.itemContainer23.LayoutOrientation = eOrientation.Vertical;
            this.itemContainer23.Name = "itemContainer23";
            this.itemContainer23.SubItems.AddRange(new BaseItem[] { this.butLogWidget, this.butRedDataWidget });
            //
            // butLogWidget
            //
            this.butLogWidget.ButtonStyle = eButtonStyle.ImageAndText;
            this.butLogWidget.Image = Properties.Resources.MENU_WIDGET_LOGDATA_24x24;
            this.butLogWidget.Name = "butLogWidget";
            resources.ApplyResources(this.butLogWidget, "butLogWidget");
            //
            // butRedDataWidget
            //
            this.butRedDataWidget.ButtonStyle = eButtonStyle.ImageAndText;
            this.butRedDataWidget.Image = Properties.Resources.MENU_WIDGET_REDUCEDDATA_24x24;
            this.butRedDataWidget.Name = "butRedDataWidget";
            resources.ApplyResources(this.butRedDataWidget, "butRedDataWidget");
            //
            // itemContainer53
            //
            this.itemContainer53.BackgroundStyle.Class = "";
            this.itemContainer53.BackgroundStyle.CornerType = eCornerType.Square;
            this.itemContainer53.LayoutOrientation = eOrientation.Vertical;
            this.itemContainer53.Name = "itemContainer53";
            this.itemContainer53.SubItems.AddRange(new BaseItem[] { this.butAuditTrailWidget, this.butAlarmTrendWidget });
            //
            // butAuditTrailWidget
            //
            this.butAuditTrailWidget.ButtonStyle = eButtonStyle.ImageAndText;
            this.butAuditTrailWidget.Image = Properties.Resources.MENU_WIDGET_AUDITTRAIL_24x24;
            this.butAuditTrailWidget.Name = "butAuditTrailWidget";
            resources.ApplyResources(this.butAuditTrailWidget, "butAuditTrailWidget");
            //
            // butAlarmTrendWidget
            //
            this.butAlarmTrendWidget.ButtonStyle = eButtonStyle.ImageAndText;
            this.butAlarmTrendWidget.Image = Properties.Resources.MENU_WIDGET_ALARMTRENDS;
            this.butAlarmTrendWidget.Name = "butAlarmTrendWidget";
            resources.ApplyResources(this.butAlarmTrendWidget, "butAlarmTrendWidget");
            //
            // ribbonConfigWidget
            //
            this.ribbonConfigWidget.AutoOverflowEnabled = false;
            this.ribbonConfigWidget.BackgroundMouseOverStyle.Class = "";
            this.ribbonConfigWidget.BackgroundMouseOverStyle.CornerType = eCornerType.Square;
            this.ribbonConfigWidget.BackgroundStyle.Class = "";
            this.ribbonConfigWidget.BackgroundStyle.CornerType = eCornerType.Square;
            this.ribbonConfigWidget.ContainerControlProcessDialogKey = true;
            this.ribbonConfigWidget.Items.AddRange(new BaseItem[] { this.butDelete });
            this.ribbonConfigWidget.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            resources.ApplyResources(this.ribbonConfigWidget, "ribbonConfigWidget");
            this.ribbonConfigWidget.MinimumSize = new Size(70, 0);
            this.ribbonConfigWidget.Name = "ribbonConfigWidget";
            this.ribbonConfigWidget.Style = eDotNetBarStyle.StyleManagerControlled;
            this.ribbonConfigWidget.TitleStyle.Class = "";
            this.ribbonConfigWidget.TitleStyle.CornerType = eCornerType.Square;
            this.ribbonConfigWidget.TitleStyleMouseOver.Class = "";
            this.ribbonConfigWidget.TitleStyleMouseOver.CornerType = eCornerType.Square;
            //
            // butDelete
            //
            this.butDelete.ButtonStyle = eButtonStyle.ImageAndText;
            this.butDelete.Image = Properties.Resources.MENU_WIDGET_DELETE_16x16;
            this.butDelete.Name = "butDelete";
            this.butDelete.Stretch = true;
            resources.ApplyResources(this.butDelete, "butDelete");
            //
            // ribbonConfigOptions
            //
            this.ribbonConfigOptions.AutoOverflowEnabled = false;
            this.ribbonConfigOptions.BackgroundMouseOverStyle.Class = "";
            this.ribbonConfigOptions.BackgroundMouseOverStyle.CornerType = eCornerType.Square;
            this.ribbonConfigOptions.BackgroundStyle.Class = "";
            this.ribbonConfigOptions.BackgroundStyle.CornerType = eCornerType.Square;
            this.ribbonConfigOptions.ContainerControlProcessDialogKey = true;
            this.ribbonConfigOptions.Items.AddRange(new BaseItem[] { this.itemContainer89 });
            this.ribbonConfigOptions.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            resources.ApplyResources(this.ribbonConfigOptions, "ribbonConfigOptions");
            this.ribbonConfigOptions.Name = "ribbonConfigOptions";
            this.ribbonConfigOptions.Style = eDotNetBarStyle.StyleManagerControlled;
            this.ribbonConfigOptions.TitleStyle.Class = "";
            this.ribbonConfigOptions.TitleStyle.CornerType = eCornerType.Square;
            this.ribbonConfigOptions.TitleStyleMouseOver.Class = "";
            this.ribbonConfigOptions.TitleStyleMouseOver.CornerType = eCornerType.Square;
            //
            // itemContainer89
            //
            this.itemContainer89.BackgroundStyle.Class = "";
            this.itemContainer89.BackgroundStyle.CornerType = eCornerType.Square;
            this.itemContainer89.LayoutOrientation = eOrientation.Vertical;
            this.itemContainer89.Name = "itemContainer89";
            this.itemContainer89.SubItems.AddRange(new BaseItem[] { this.checkUTC, this.checkManualServerSelection });
            //
            // checkUTC
            //
            this.checkUTC.Name = "checkUTC";
            this.checkUTC.SubItems.AddRange(new BaseItem[] { this.checkBoxItem1 });
            resources.ApplyResources(this.checkUTC, "checkUTC");
            //
            // checkBoxItem1
            //
            this.checkBoxItem1.Name = "checkBoxItem1";
            resources.ApplyResources(this.checkBoxItem1, "checkBoxItem1");
            //
            // checkManualServerSelection
            //
            this.checkManualServerSelection.Name = "checkManualServerSelection";
            this.checkManualServerSelection.SubItems.AddRange(new BaseItem[] { this.checkBoxItem3 });
            resources.ApplyResources(this.checkManualServerSelection, "checkManualServerSelection");
            this.checkManualServerSelection.CheckedChanged += new CheckBoxChangeEventHandler(this.checkManualServerSelection_CheckedChanged);
            //
            // checkBoxItem3
            //
            this.checkBoxItem3.Name = "checkBoxItem3";
            resources.ApplyResources(this.checkBoxItem3, "checkBoxItem3");
            //
            // ribbonViewPanel
            //
            this.ribbonViewPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.ribbonViewPanel.Controls.Add(this.ribbonViewEndTime);
            this.ribbonViewPanel.Controls.Add(this.ribbonViewPeriod);
            this.ribbonViewPanel.Controls.Add(this.ribbonViewDashboard);
            this.ribbonViewPanel.Controls.Add(this.ribbonViewTimeSpan);
            this.ribbonViewPanel.Controls.Add(this.ribbonViewStartTime);
            resources.ApplyResources(this.ribbonViewPanel, "ribbonViewPanel");
            this.ribbonViewPanel.Name = "ribbonViewPanel";
            this.ribbonViewPanel.Style.Class = "";
            this.ribbonViewPanel.Style.CornerType = eCornerType.Square;
            this.ribbonViewPanel.StyleMouseDown.Class = "";
            this.ribbonViewPanel.StyleMouseDown.CornerType = eCornerType.Square;
            this.InitializeComponentPart2();
            this.InitializeComponentPart3();
            this.InitializeComponentPart4();
            this.InitializeComponentPart5();
        }
    }
}
