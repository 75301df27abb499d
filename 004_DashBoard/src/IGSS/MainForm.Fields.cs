/*
 * Declares the state of the main ribbon form: a constant that the reg calls and the help call take
 * as their first argument, the open dashboard and its file handler, paging state for printing,
 * communication objects and the designer-built ribbon controls. The dashboard commands read and
 * replace m_widgetContainer and send all file work through m_dashFiles, so a null container means
 * no dashboard is open. The paging fields carry one print job across successive PrintPage calls.
 * BeginPrint resets the page counter, page 1 builds the widget list and total page count, and each
 * later page moves on through that list. Most of the remaining fields are controls whose click and
 * change handlers call the do... command methods.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters.Soap;
using Iocomp.Instrumentation.WF.Plot;
using Iocomp.Instrumentation.WF;

using DevComponents.DotNetBar;


namespace IGSS
{
	public partial class MainForm : Office2007RibbonForm, System.Windows.Forms.IMessageFilter
	{
		/// <summary>
		/// A const value is copied into every assembly that reads it when that assembly is
		/// compiled, so changing it only takes effect in assemblies that are rebuilt.
		/// </summary>
		public const string helpfile = "Dashboard";

		/// <summary>
		/// Container for the designer's non-visual components. Disposing it disposes the components
		/// that were added to it.
		/// </summary>
		private System.ComponentModel.IContainer components;


		/// <summary>
		/// doDeleteDashboardFile writes this back to the form's Text after clearing the container,
		/// so the title no longer names the deleted dashboard.
		/// </summary>
		private string				m_caption;								// caption of the application (without 'modified')
		private bool				m_editMode;
		private bool				m_closeFromMaster;						// true if master in applications closes us
		/// <summary>
		/// While this is true, the server combo's SelectedIndexChanged handler returns at once,
		/// instead of closing the dashboard, storing DefaultServer and calling loadConfig.
		/// </summary>
		private bool				m_loadingConfig;

		/// <summary>
		/// Null whenever no dashboard is open. changeWidgetContainer(null) clears it after a close
		/// or delete, and doCloseDashboardFile returns true straight away when it is null. Its Name
		/// is used as the file name for save and delete, as the default-file setting and as the
		/// printed page title. The two dashboard combos compare their selection against it to
		/// decide whether to open anything.
		/// </summary>
		public DashBoard.WidgetContainer	m_widgetContainer;					// widget container that will contain all widgets
		/// <summary>
		/// All dashboard file work goes through this object. save returns false on failure so
		/// callers stop, and populateFileCombo refills the combos after a save-as. nameFromMRU(1)
		/// to (6) feed the six MRU buttons, and the defaultFile setting and the server list live on
		/// it too.
		/// </summary>
		private DashFiles			m_dashFiles;							// our actions on dashboard files

		/// <summary>
		/// Null until a dashboard file has been opened or saved.
		/// </summary>
		private string				m_prevDashFile;							// last opened/saved dash file
		/// <summary>
		/// A Bitmap holds an unmanaged GDI+ image. Whoever replaces or clears this field must
		/// Dispose the previous bitmap, or the previous image stays allocated until finalization.
		/// </summary>
		private Bitmap				m_screenDump;							// for screenshot preview and printing

		// Paging variables.
		private int					m_curPage;								// the currently displayed page
		/// <summary>
		/// Page number within the current widget, passed to that widget's print. When print returns
		/// false, the index moves to the next widget and this is set to 0, so the increment that
		/// always follows makes it 1. Example: if a widget's print call for page 2 returns false,
		/// the next sheet prints the following widget at page 1.
		/// </summary>
		private int					m_curWidgetPage;						// used when printing widget scroller
		/// <summary>
		/// Total number of sheets for the job, shown in each footer as page m_curPage of m_maxPage.
		/// For the widget modes it is the sum of pagesNeeded over the widget list, computed on page
		/// 1 before that page's footer is drawn. printScreenDump forces it to 1. After each page
		/// HasMorePages is m_curPage &lt;= m_maxPage. Widgets needing 2 and 1 pages give 3, and
		/// after the third sheet m_curPage becomes 4 and the job ends.
		/// </summary>
		private int					m_maxPage;
		/// <summary>
		/// With no initializer this starts as PRINT_NONE, the zero value of the enum.
		/// </summary>
		private PRINTMODE			m_printMode;
		/// <summary>
		/// There is no initializer, so this is null until a list is assigned. Code reading it
		/// outside a print job has to allow for null.
		/// </summary>
		private List<DashBoard.WidgetBase>	m_curPrintWidgets;				// list of widgets for printing
		/// <summary>
		/// Starts at 0, like the other int paging fields, until a print job sets it.
		/// </summary>
		private int					m_curPrintIdx;

		private Arguments			m_appArguments;							// command line arguments
		private FormPlacementState	m_formPlacement;						// used when restoring window placement

		// public variables so that other processes can use them
		public SysCon				m_sc;									// communication
		public comCB				m_com;									// communication
		public	DashConfig			m_conf;									// configurator
		public dbglog				m_dbg;

		/// <summary>
		/// butCancel_Click sets this to true. Because it is public, other code can read it or set
		/// it back.
		/// </summary>
		public bool					m_cancel;								// used for modification status in server dialog
		public bool					m_manualServerSel;

		/// <summary>
		/// Static field shared by every MainForm instance. It is null until assigned, and only the
		/// most recently assigned form is reachable through it.
		/// </summary>
		public static MainForm app;

        private Bar statusBar;
        private LabelItem labelStatus;
        /// <summary>
        /// doPrintScreenDump and doPreviewScreenDump select this tab and call Application.DoEvents
        /// before getFormImage, so the bitmap is taken after the form has repainted with this tab
        /// showing.
        /// </summary>
        private RibbonTabItem ribbonTabView;
        private RibbonPanel ribbonViewPanel;
        private RibbonBar ribbonViewDashboard;
        private ButtonItem buttonNew;
        private DevComponents.Editors.ComboItem comboItem1;
        private DevComponents.Editors.ComboItem comboItem2;
        private DevComponents.Editors.ComboItem comboItem3;
        private DevComponents.Editors.ComboItem comboItem4;
        private DevComponents.Editors.ComboItem comboItem5;
        private DevComponents.Editors.ComboItem comboItem6;
        private DevComponents.Editors.ComboItem comboItem7;
        private DevComponents.Editors.ComboItem comboItem8;
        private DevComponents.Editors.ComboItem comboItem9;
        private RibbonPanel ribbonWidgetPanel;
        private RibbonBar ribbonWidgetCommonProperties;
        private SuperTooltip superTooltip;
        /// <summary>
        /// butMenuNew and buttonAddDash both call doCreateNewDashboardFile, so both buttons create
        /// a dashboard the same way.
        /// </summary>
        private ButtonItem butMenuNew;
        /// <summary>
        /// Opens through doQueryAndOpenDashboardFile, unlike the MRU buttons and the dashboard
        /// combos, which pass a known name to doOpenDashboardFile.
        /// </summary>
        private ButtonItem buttonFileOpen;
        private ButtonItem buttonItem24;
        /// <summary>
        /// Calls doCloseDashboardFile and ignores its result. If the user cancels the save prompt
        /// or the save fails, the dashboard simply stays open.
        /// </summary>
        private ButtonItem butClose;
        private LabelItem labelItem8;
        /// <summary>
        /// Save-as saves under the chosen name, refills both dashboard combos, then reopens the
        /// dashboard under that name. A cancelled dialog or a failed save stops before the combos
        /// are touched.
        /// </summary>
        private ButtonItem buttonFileSaveAs;
        private ItemContainer menuFileTwoColumnContainer;
        private ItemContainer menuFileItems;
        private ItemContainer menuFileBottomContainer;
        /// <summary>
        /// Calls Close on the form rather than doCloseDashboardFile.
        /// </summary>
        private ButtonItem butExit;
        private QatCustomizeItem qatCustomizeItem1;
        private ButtonItem buttonItem47;
        private ButtonItem buttonItem48;
        private ButtonItem buttonItem49;
        private Office2007StartButton buttonFile;
        internal LabelItem labelPosition;
        private ItemContainer itemContainer9;
        private ButtonItem buttonItem13;
        private ButtonItem buttonItem14;
        private ButtonItem buttonItem16;
        private ButtonItem buttonItem17;
        private ButtonItem buttonItem15;
        private RibbonPanel ribbonConfigurationPanel;
        private RibbonTabItem ribbonTabConfig;
        private RibbonBar ribbonConfigDashboard;
        private ItemContainer itemContainer3;
        /// <summary>
        /// Choosing a name here opens that dashboard when it differs from the open one. If
        /// doOpenDashboardFile fails while a dashboard is still open, the selection is set back to
        /// that dashboard's name. With nothing open, the selection is left as chosen.
        /// </summary>
        private ComboBoxItem comboDashDesign_DontTranslate;
        private ItemContainer itemContainer4;
        private ButtonItem butRenameDash;
        /// <summary>
        /// butDelDash asks for Yes/No confirmation first and does nothing when no dashboard is
        /// open. It then clears the container and resets the caption, and only then deletes the
        /// file by the name it captured beforehand, finally refreshing the control states with
        /// enableControls.
        /// </summary>
        private ButtonItem butDelDash;
        private ButtonItem buttonAddDash;
        private RibbonBar ribbonConfigInsertWidget;
        private ItemContainer itemContainer5;
        /// <summary>
        /// Works like comboDashDesign_DontTranslate and is refilled from m_dashFiles together with
        /// it after a save-as, so both list the same names.
        /// </summary>
        private ComboBoxItem comboDashView_DontTranslate;
        private ItemContainer itemContainer7;
        private ItemContainer itemContainer6;
        private ItemContainer itemContainer8;
        /// <summary>
        /// butSave and buttonFileSave both call doSaveDashboardFile, which saves under the
        /// container's current Name without asking for one.
        /// </summary>
        private ButtonItem butSave;
        /// <summary>
        /// Opens the main help, passing the same helpfile constant that the reg calls use.
        /// </summary>
        private ButtonItem buttonHelp;
        private ItemContainer itemContainer2;
        public RibbonTabItem ribbonTabWidget;
        public TextBoxItem textCaption_DontTranslate;
        public CheckBoxItem checkCaption;
        private ControlContainerItem controlContainerItem2;
        public CheckBoxItem checkMaximizable;
        private ProgressBarItem pgrsStatus;
        private ItemContainer itemContainer13;
        private ControlContainerItem controlContainerItem3;
        private ItemContainer itemContainer14;
        private ControlContainerItem controlContainerItem4;
        private ControlContainerItem controlContainerItem6;
        private ControlContainerItem controlContainerItem1;
        private ControlContainerItem controlContainerItem5;
        private ItemContainer itemContainer15;
        private ItemContainer itemContainer1;
        private ItemContainer itemContainer16;
        private ControlContainerItem controlContainerItem7;
        private RibbonPanel ribbonMemoPanel;
        public RibbonTabItem ribbonTabMemo;
        private RibbonBar ribbonMemoMemo;
        private ItemContainer itemContainer10;
        public CheckBoxItem checkMemoLock;
        private RibbonPanel ribbonDataListPanel;
        public RibbonTabItem ribbonTabDataList;
        public RibbonBar ribbonDataListObjects;
        private ItemContainer itemContainer17;
        public ComboBoxItem comboObj_DontTranslate;
        public ButtonItem butDelObj;
        public RibbonBar ribbonDataListColumns;
        private ItemContainer itemContainerCol0;
        public CheckBoxItem checkCol1_DontTranslate;
        public CheckBoxItem checkCol2_DontTranslate;
        public CheckBoxItem checkCol3_DontTranslate;
        private ItemContainer itemContainerCol1;
        public CheckBoxItem checkCol4_DontTranslate;
        public CheckBoxItem checkCol5_DontTranslate;
        public CheckBoxItem checkCol6_DontTranslate;
        private ItemContainer itemContainerCol2;
        public CheckBoxItem checkCol7_DontTranslate;
        public CheckBoxItem checkCol8_DontTranslate;
        public CheckBoxItem checkCol9_DontTranslate;
        /// <summary>
        /// Its click only sets the public m_cancel flag to true.
        /// </summary>
        private ButtonItem butCancel;
        private RibbonBar ribbonDataListTimeOffset;
        private ItemContainer itemContainer19;
        private ControlContainerItem controlContainerItem8;
        private ItemContainer itemContainerCol3;
        private RibbonBar ribbonConfigOptions;
        public CheckBoxItem checkUTC;
        public RibbonBar ribbonViewStartTime;
        /// <summary>
        /// DateTimePicker.Value must lie between MinDate and MaxDate, or setting it throws
        /// ArgumentOutOfRangeException. Date and time of day are held in separate pickers, so a
        /// full timestamp takes the date part of one and the time part of the other.
        /// </summary>
        public System.Windows.Forms.DateTimePicker dtpStartTime;
        public System.Windows.Forms.DateTimePicker dtpStartDate;
        public RibbonBar ribbonViewEndTime;
        public CheckBoxItem checkNow;
        public System.Windows.Forms.DateTimePicker dtpEndTime;
        public System.Windows.Forms.DateTimePicker dtpEndDate;
        public RibbonBar ribbonViewTimeSpan;
        public TimeSpanPicker timeSpanPicker_DontTranslate;
        public ButtonItem butRefresh;
        public ButtonItem butMemoWidget;
        public ButtonItem butLogWidget;
        public ButtonItem ButAddObj;
        /// <summary>
        /// Checking stores the open dashboard's Name as m_dashFiles.defaultFile. Unchecking stores
        /// an empty string, which clears the default.
        /// </summary>
        private CheckBoxItem checkDefault;
        private ButtonItem buttonFileSave;
        /// <summary>
        /// The three print buttons differ only in print mode. A screen dump captures the form into
        /// m_screenDump first, while the widget modes set m_screenDump to null and let PrintPage
        /// build the widget list.
        /// </summary>
        private ButtonItem butPrintImage;
        /// <summary>
        /// MRU buttons 1 to 6 each pass m_dashFiles.nameFromMRU with their own number to
        /// doOpenDashboardFile, with true as the second argument, the same flag the dashboard
        /// combos pass.
        /// </summary>
        public ButtonItem butMRU1;
        public ButtonItem butMRU2;
        public ButtonItem butMRU3;
        public ButtonItem butMRU4;
        public ButtonItem butMRU5;
        public ButtonItem butMRU6;
        public ItemContainer menuFileMRU;
        public ItemContainer menuFileContainer;
        /// <summary>
        /// Sets PRINTMODE.CURWIDGET, so on page 1 PrintPage calls listWidgets with true as its
        /// first argument.
        /// </summary>
        private ButtonItem butPrintSelWidget;
        /// <summary>
        /// Sets PRINTMODE.ALLWIDGETS, which makes the first listWidgets argument false, and every
        /// listed widget adds its pagesNeeded to the total.
        /// </summary>
        private ButtonItem butPrintAllWidgets;
        /// <summary>
        /// The document raises PrintPage once per page for as long as the handler sets
        /// HasMorePages. The paging and print-mode fields above carry state from one page call to
        /// the next.
        /// </summary>
        private System.Drawing.Printing.PrintDocument printDocument;
        private ButtonItem buttonItem1;
        /// <summary>
        /// The preview buttons set the same modes as the print buttons but call printPreview. That
        /// shows the document maximised at zoom 1.0 with anti-aliasing instead of opening the print
        /// dialog.
        /// </summary>
        private ButtonItem butPreviewScreen;
        private ButtonItem butPreviewSelWidget;
        private ButtonItem butPreviewAllWidgets;
        /// <summary>
        /// Runs doPageSetup, which saves the margins, DEVMODE and DEVNAMES to the profile only when
        /// the dialog returns OK.
        /// </summary>
        private ButtonItem butPageSetup;
        /// <summary>
        /// It is handed m_printSettings and m_pageSettings before it opens, so changes made in it
        /// land in the settings objects that print and printPreview later assign to printDocument.
        /// </summary>
        private PageSetupDialog pageSetupDialog;
        /// <summary>
        /// It is given printDocument before it is shown, and Print runs only when it returns OK.
        /// Before that, each print replaces the document's PrintController with a new
        /// StandardPrintController.
        /// </summary>
        private PrintDialog printDialog;
        /// <summary>
        /// Shown modally with printDocument, which raises BeginPrint and PrintPage for the preview
        /// just as for a real print, so the paging fields are reset at the start of each preview.
        /// </summary>
        private PrintPreviewDialog printPreviewDialog;
        private RibbonPanel ribbonSnapshotPanel;
        private ItemContainer itemContainer12;
        public ButtonItem butOnlineWidget;
        public RibbonTabItem ribbonTabSnapShot;
        private RibbonBar ribbonSnapshotDisplay;
        private ItemContainer itemContainer24;
        private ItemContainer itemContainer25;
        private ItemContainer itemContainer26;
        public CheckBoxItem checkOnlEname;
        public CheckBoxItem checkOnlArea;
        public CheckBoxItem checkOnlDesc;
        public CheckBoxItem checkOnlAtom;
        public CheckBoxItem checkOnlUnit;
        public CheckBoxItem checkOnlQual;
        public CheckBoxItem checkOnlTime;
        private RibbonBar ribbonSnapshotObject;
        private ItemContainer itemContainer28;
        private ItemContainer itemContainer27;
        public ButtonItem butOnlSelObj;
        public TextBoxItem textOnlObj_DontTranslate;
        public ComboBoxItem comboOnlAtom_DontTranslate;
        private RibbonBar ribbonSnapshotInformationFont;
        private ItemContainer itemContainer29;
        public ColorPickerDropDown colorOnlInfo;
        public ButtonItem butOnlItemFontPlus;
        public ButtonItem butOnlItemFontMinus;
        private RibbonBar ribbonSnapshotValueFonr;
        private ItemContainer itemContainer30;
        public ColorPickerDropDown colorOnlFontValue;
        public ButtonItem butOnlValueFontPlus;
        public ButtonItem butOnlValueFontMinus;
        private RibbonBar ribbonConfigWidget;
        public ButtonItem butDelete;
        public ButtonItem butRedDataWidget;
        public RibbonControl ribbonControl;
        private ItemContainer itemContainer11;
        private LabelItem labelItem3;
        public TextBoxItem textBoxHeader;
        public CheckBoxItem checkCol10_DontTranslate;
        public CheckBoxItem checkCol11_DontTranslate;
        public CheckBoxItem checkCol12_DontTranslate;
        public ButtonItem butGraphWidget;
        private RibbonPanel ribbonGraphPanel;
        public RibbonBar ribbonBar1;
        private ItemContainer itemContainer31;
        public ComboBoxItem comboGraphObj_DontTranslate;
        public ButtonItem butAddGraphObj;
        public ButtonItem butDelGraphObj;
        private RibbonBar ribbonBarLegend;
        private ItemContainer itemContainer33;
        public RibbonTabItem ribbonTabGraph;
        private RibbonBar ribbonBar13;
        private ItemContainer itemContainer18;
        private RibbonPanel ribbonWebPanel;
        private RibbonBar ribbonWebBrowserSettings;
        private ItemContainer itemContainer34;
        private ItemContainer itemContainer35;
        private LabelItem labelWebBrowserURL1;
        private ItemContainer itemContainer36;
        private ItemContainer itemContainer37;
        private ItemContainer itemContainer38;
        private ItemContainer itemContainer39;
        public ButtonItem butWebBrowserWidget;
        public TextBoxItem textWebBrowserURL1_DontTranslate;
        public ComboBoxItem comboWebBrowserRefresh1;
        public CheckBoxItem checkWebBrowserNoScroll1;
        public RibbonTabItem ribbonTabWebBrowser;
        public ColorPickerDropDown colorGraphLine;
        public ColorPickerDropDown colorPickerGraph;
        private ItemContainer itemContainer40;
        private LabelItem labelItem4;
        public TimeSpanPicker timeSpanGraph_DontTranslate;
        private ControlContainerItem controlContainerItem9;
        private RibbonBar ribbonBar4;
        private ItemContainer itemContainer41;
        public TimeSpanPicker timeSpanCurve_DontTranslate;
        public CheckBoxItem checkViewLegend;
        public CheckBoxItem checkMemoWordWrap;
        private ItemContainer itemContainer43;
        private ItemContainer itemContainer44;
        public ComboBoxItem comboDashPeriod_DontTranslate;
        public RibbonBar ribbonViewPeriod;
        public ButtonItem butResetTimeSpan;
        private ItemContainer itemContainer45;
        private ItemContainer itemContainer46;
        public TextBoxItem textWebBrowserURL2_DontTranslate;
        private ItemContainer itemContainer47;
        private ItemContainer itemContainer48;
        public ComboBoxItem comboWebBrowserRefresh2;
        public CheckBoxItem checkWebBrowserNoScroll2;
        public RibbonBar ribbonBarWebBrowserAlternateSettings;
        public CheckBoxItem checkWebBrowserAlternate;
        public LabelItem labelWebBrowserRefresh1a;
        public LabelItem labelWebBrowserRefresh1b;
        public LabelItem labelWebBrowserURL2;
        public LabelItem labelWebBrowserRefresh2a;
        public LabelItem labelWebBrowserRefresh2b;
        public LabelItem labelPeriod;
        public ButtonItem buttonDummy;
        public CheckBoxItem checkFreeze;
        /// <summary>
        /// buttonViewMode calls switchToViewMode, and buttonConfigMode calls switchToDesignMode
        /// with true.
        /// </summary>
        public ButtonItem buttonViewMode;
        public ButtonItem buttonConfigMode;
        private System.Windows.Forms.Panel clientPanel;
        private ItemContainer itemContainer20;
        public LabelItem labelMemoFile;
        public TextBoxItem textMemoFile_DontTranslate;
        private ItemContainer itemContainer23;
        private ItemContainer itemContainer21;
        private ControlContainerItem controlContainerItem13;
        private ItemContainer itemContainer22;
        private ItemContainer itemContainer32;
        private ItemContainer itemContainer42;
        private DevComponents.DotNetBar.GalleryContainer galleryLineStyles;
        private ControlContainerItem controlContainerItem15;
        private LabelItem labelWidth;
        public ButtonItem btnCurveDash;
        public ButtonItem btnCurveSolid;
        public ButtonItem btnCurveDot;
        public ButtonItem btnCurveDashDot;
        public ButtonItem btnCurveDashDotDot;
        private ItemContainer itemContainer50;
        /// <summary>
        /// NumericUpDown.Value is a decimal and must stay between Minimum and Maximum. Setting it
        /// outside that range throws ArgumentOutOfRangeException, so a width read from a file has
        /// to be clamped before it is assigned.
        /// </summary>
        public System.Windows.Forms.NumericUpDown numCurveWidth;
        public ButtonItem btnCurveStyleSelected;
        private ItemContainer itemContainer51;
        private LabelItem labelItem1;
        private ItemContainer itemContainer52;
        private LabelItem labelItem2;
        /// <summary>
        /// Same range rule as the other NumericUpDown controls. Assigning a limit outside
        /// Minimum..Maximum throws, and the decimal Value needs converting before it is used as a
        /// plot coordinate.
        /// </summary>
        public System.Windows.Forms.NumericUpDown numericMaxY;
        public System.Windows.Forms.NumericUpDown numericMinY;
        private ControlContainerItem controlContainerItem10;
        private LabelItem labelItem5;
        /// <summary>
        /// Value is a decimal kept within Minimum..Maximum. An out-of-range assignment throws
        /// rather than clamping.
        /// </summary>
        public System.Windows.Forms.NumericUpDown numericValOffset;
        private LabelItem labelItem6;
        private ControlContainerItem controlContainerItem11;
        public ItemContainer itemContainer49;
        public CheckBoxItem checkAutoAdjustY;
        private ControlContainerItem controlContainerItem12;
        private ItemContainer itemContainer53;
        public ButtonItem butAuditTrailWidget;
        private RibbonPanel ribbonAuditTrailPanel;
        public RibbonTabItem ribbonTabAuditTrail;
        private ItemContainer itemContainer54;
        private ItemContainer itemContainer55;
        private ItemContainer itemContainer57;
        private ItemContainer itemContainer58;
        private ItemContainer itemContainer59;
        private ItemContainer itemContainer60;
        private ItemContainer itemContainer61;
        private ItemContainer itemContainer62;
        private ItemContainer itemContainer63;
        private ItemContainer itemContainer64;
        private ItemContainer itemContainer65;
        private ItemContainer itemContainer66;
        public RibbonBar ribbonBarAuditTrailUserOptions;
        public LabelItem labelAuditInitialView;
        public ComboBoxItem comboAuditInitialView_DontTranslate;
        public CheckBoxItem checkAuditViewAlign;
        public ItemContainer itemContainer56;
        public CheckBoxItem checkAuditUserChangeView;
        public CheckBoxItem checkAuditMinimizedDate;
        public CheckBoxItem checkAuditMinimizedType;
        public CheckBoxItem checkAuditMinimizedSubtype;
        public CheckBoxItem checkAuditMinimizedStation;
        public CheckBoxItem checkAuditMinimizedUser;
        public CheckBoxItem checkAuditMinimizedArea;
        public CheckBoxItem checkAuditMinimizedObject;
        public CheckBoxItem checkAuditMinimizedAtom;
        public CheckBoxItem checkAuditMinimizedValue;
        public CheckBoxItem checkAuditMinimizedString;
        public CheckBoxItem checkAuditMinimizedNote;
        public CheckBoxItem checkAuditMinimizedComments;
        public CheckBoxItem checkAuditMinimizedApprovedBy;
        public CheckBoxItem checkAuditMaximizedDate;
        public CheckBoxItem checkAuditMaximizedType;
        public CheckBoxItem checkAuditMaximizedSubtype;
        public CheckBoxItem checkAuditMaximizedStation;
        public CheckBoxItem checkAuditMaximizedUser;
        public CheckBoxItem checkAuditMaximizedArea;
        public CheckBoxItem checkAuditMaximizedObject;
        public CheckBoxItem checkAuditMaximizedAtom;
        public CheckBoxItem checkAuditMaximizedValue;
        public CheckBoxItem checkAuditMaximizedString;
        public CheckBoxItem checkAuditMaximizedNote;
        public CheckBoxItem checkAuditMaximizedComments;
        public CheckBoxItem checkAuditMaximizedApprovedBy;
        public RibbonBar ribbonBarAuditTrailView;
        public RibbonBar ribbonBarAuditTrailColumnsMinimized;
        public RibbonBar ribbonBarAuditTrailColumnsMaximized;
        public CheckBoxItem checkAuditUserAddNote;
        public CheckBoxItem checkAuditUserOnlyMaximized;
        private StyleManager styleManager;
        private CultureManager cultureManager;
        private RibbonBar ribbonSnapshotAlarm;
        private ItemContainer itemContainer67;
        public CheckBoxItem checkOnlAlarmEname;
        public CheckBoxItem checkOnlAlarmArea;
        public CheckBoxItem checkOnlAlarmDesc;
        private ItemContainer itemContainer68;
        public CheckBoxItem checkOnlAlarmAtom;
        public CheckBoxItem checkOnlAlarmUnit;
        public CheckBoxItem checkOnlAlarmQual;
        private ItemContainer itemContainer69;
        public CheckBoxItem checkOnlAlarmTime;
        /// <summary>
        /// A System.Windows.Forms.Timer raises Tick on the UI thread and keeps firing every
        /// Interval until it is stopped or disabled, so it fires only once if its Tick handler
        /// stops it.
        /// </summary>
        private System.Windows.Forms.Timer onlineOneShot;
        private RibbonPanel ribbonPanel1;
        private RibbonBar ribbonBar3;
        private ItemContainer itemContainer76;
        private LabelItem labelBlank2;
        public CheckBoxItem checkTrendBlinkAlarm;
        public ColorPickerDropDown colorPickerTrendPieBack;
        private ItemContainer itemContainer77;
        private LabelItem labelItem10;
        public CheckBoxItem radioTrendPieSizeByCount;
        public CheckBoxItem radioTrendPieSizeByDuration;
        private ItemContainer itemContainer78;
        private LabelItem labelItem11;
        public CheckBoxItem radioTrendPieColorByCount;
        public CheckBoxItem radioTrendPieColorByDuration;
        private RibbonBar ribbonBar2;
        private ItemContainer itemContainer70;
        public CheckBoxItem checkTrendLockView;
        private ItemContainer itemContainer71;
        private LabelItem labelItem7;
        public LabelItem labelTrendView;
        private ItemContainer itemContainer72;
        private LabelItem labelBlank;
        private ItemContainer itemContainer73;
        public ComboBoxItem comboTrendInitialView_DontTranslate;
        private ItemContainer itemContainer74;
        public TextBoxItem textTrendInitialView_DontTranslate;
        private ItemContainer itemContainer75;
        public CheckBoxItem checkTrendHideList;
        public CheckBoxItem checkTrendHideStats;
        public CheckBoxItem checkTrendExcludeAreas;
        public CheckBoxItem checkOwnAxis;
        private RibbonBar ribbonBar6;
        /// <summary>
        /// Both filter thresholds are decimal NumericUpDown values and follow the same
        /// Minimum..Maximum range rule when set from code.
        /// </summary>
        public System.Windows.Forms.NumericUpDown numTrendFilterAbove;
        public System.Windows.Forms.NumericUpDown numTrendFilterBelow;
        /// <summary>
        /// These pickers follow the same MinDate..MaxDate rule when they are set from code.
        /// </summary>
        public System.Windows.Forms.DateTimePicker timeTrendFilterBefore;
        public System.Windows.Forms.DateTimePicker timeTrendFilterAfter;
        private ItemContainer itemContainer81;
        private LabelItem labelItem15;
        private ItemContainer itemContainer83;
        private ItemContainer itemContainer87;
        public CheckBoxItem checkTrendFilterAbove;
        private ControlContainerItem controlContainerItem19;
        private ItemContainer itemContainer82;
        private ItemContainer itemContainer84;
        public CheckBoxItem checkTrendFilterBelow;
        private ControlContainerItem controlContainerItem20;
        private ItemContainer itemContainer85;
        private LabelItem labelItem14;
        private ItemContainer itemContainer86;
        private LabelItem labelItem13;
        private ControlContainerItem controlContainerItem17;
        private ItemContainer itemContainer88;
        private LabelItem labelItem12;
        private ControlContainerItem controlContainerItem18;
        private RibbonBar ribbonBar5;
        private ItemContainer itemContainer79;
        private LabelItem labelItem9;
        public CheckBoxItem radioTrendBeforeTimeStart;
        public CheckBoxItem radioTrendBeforeEndTime;
        private ItemContainer itemContainer80;
        public CheckBoxItem radioTrendBeforeTimeOffset;
        public RibbonTabItem ribbonTabAlarmTrend;
        public TimeSpanPicker timeSpanTrendOffset_DontTranslate;
        public TimeSpanPicker timeSpanTrend_DontTranslate;
        private ControlContainerItem controlContainerItem21;
        private ControlContainerItem controlContainerItem16;
        public ButtonItem butAlarmTrendWidget;
        private DevComponents.Editors.ComboItem cbItemTrendViewOver;
        private DevComponents.Editors.ComboItem cbItemTrendViewArea;
        private DevComponents.Editors.ComboItem cbItemTrendViewDiagram;
        private DevComponents.Editors.ComboItem cbItemTrendViewObject;
        private DevComponents.Editors.ComboItem cbItemTrendViewAlarm;
        public TimeSpanPicker timeSpanOfs_DontTranslate;
        /// <summary>
        /// labelItemServer, buttonEditServer and comboServerView_DontTranslate are shown or hidden
        /// together, following the checked state of checkManualServerSelection.
        /// </summary>
        private LabelItem labelItemServer;
        public ButtonItem buttonEditServer;
        private ItemContainer itemContainer89;
        public CheckBoxItem checkBoxItem1;
        public CheckBoxItem checkBoxItem3;
        /// <summary>
        /// Each change writes ManualServerSelection to the profile and shows or hides the three
        /// server controls. Unchecking also calls the server combo's change handler with null
        /// arguments, which closes the dashboard and, if that succeeds, reloads the configuration.
        /// </summary>
        private CheckBoxItem checkManualServerSelection;
        /// <summary>
        /// Items are ServerListItem objects. A new selection first closes the open dashboard and
        /// stops if that is cancelled or fails. It then stores the item's Server as DefaultServer,
        /// skipped when nothing is selected, and calls loadConfig. While m_loadingConfig is set,
        /// none of this runs.
        /// </summary>
        public ComboBoxItem comboServerView_DontTranslate;
        private ItemContainer itemContainer90;
        public CheckBoxItem checkTrendHidePie;
    }
}
