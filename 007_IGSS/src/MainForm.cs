/*
 * Runs the main ribbon window. It ties the form to shared state on the static Master class: system
 * commands, progress, the event and warning stacks, the recent-projects list and the project
 * lifecycle. It also restores the window layout from stored profile settings, loads a default
 * project, may arm auto-start, and adds Windows taskbar thumbnail buttons. Setup is split across
 * the constructor (non-project subscriptions), Load (project lifecycle subscriptions and
 * placement), and Shown (project loading and taskbar buttons). The project-loaded and
 * project-unloading handlers attach and detach per-project starter handlers. Closing undoes the
 * Load work and Dispose undoes the constructor work, so each pair must be changed together.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using System.Diagnostics;
using Microsoft.WindowsAPICodePack.Taskbar;
using Microsoft.WindowsAPICodePack.Shell;
using IGSS.Properties;

namespace IGSS
{
	public partial class MainForm : Office2007RibbonForm
	{
		#region Controls
		private CtrlReportUI reportUICtrl;
		private CtrlDashboardUI dashboardUICtrl;
		/// <summary>
		/// Holds the caption the designer gave the form, captured in Load before anything can
		/// change Text.
		/// </summary>
		private String defaultCaption;
		/// <summary>
		/// The four taskbar buttons are created only in Shown, when environment mode is off and the
		/// platform supports the taskbar API; otherwise they stay null.
		/// </summary>
		private ThumbnailToolbarButton taskbarStartButton;
		private ThumbnailToolbarButton taskbarStopButton;
		private ThumbnailToolbarButton taskbarRestartButton;
		private ThumbnailToolbarButton taskbarSuperviseButton;
		/// <summary>
		/// Set once in Load from the application arguments.
		/// </summary>
		private bool debugParameterFound;
		/// <summary>
		/// Created in the constructor, given its saved placement in Load, and listened to only
		/// after that restore; FormClosing stops listening.
		/// </summary>
		private FormPlacementState formPlacement;
		private ClientStartPageControl startPage;
		private bool systemCommandBeingProcessed;
		/// <summary>
		/// Becomes true only as the last step of Load, after placement and panel width have been
		/// restored.
		/// </summary>
		private bool mainFormLoaded;
		/// <summary>
		/// A registered window message id, obtained in the constructor from a fixed string.
		/// </summary>
		private uint broadcastMessage;
		private String wantTobeStation;
		/// <summary>
		/// Passed to Master.loadDefaultProject in Shown, and set to NORMALSTART just before the
		/// auto-start timer is enabled.
		/// </summary>
		private STARTMODE startMode;
		private String configuredServer;
		private String configuredDualServer;
		private String configuredStation;
		private String configuredConfig;
		private String configuredConfigPath;
		private String alternativeServer;
		private String alternativeStation;
		private bool autoStartAsBasic;
		/// <summary>
		/// Read once in the constructor; when true, the tray icon is hidden and no taskbar
		/// thumbnail buttons are created.
		/// </summary>
		private bool masterAsEnviroment;

		private System.ComponentModel.IContainer components;
		private RibbonControl ribbonControl;
		private RibbonPanel ribbonDesignPanel;
		private RibbonPanel ribbonRuntimePanel;
		private RibbonPanel ribbonHomePanel;
		private RibbonBar ribbonHomeDataCollection;
		private ButtonItem ribbonHomeStopButton;
		private RibbonTabItem ribbonHomeTab;
		private RibbonTabItem ribbonRuntimeTab;
		private RibbonTabItem ribbonDesignTab;
		private Office2007StartButton ribbonDonutButton;
		private ItemContainer ribbonDonutContainer;
		private ItemContainer ribbonDonutTopContainer;
		private ItemContainer ribbonDonutLeftContainer;
		private ButtonItem donutNewProjectButton;
		private ButtonItem donutOpenProjectButton;
		private GalleryContainer ribbonDonutMRUContainer;
		private LabelItem ribbonDonutMRULabel;
		private ItemContainer ribbonDonutBottomContainer;
		private ButtonItem ribbonDonutExitButton;
		private StyleManager styleManager;
		private RibbonPanel ribbonSupportPanel;
		private RibbonTabItem ribbonSupportTab;
		private RibbonBar ribbonHomeAccessControl;
		private RibbonBar ribbonHomeApplications;
		private ButtonItem ribbonHomeLoginButton;
		private ButtonItem ribbonHomeLogoutButton;
		private RibbonBar ribbonDesignConfigure;
		private ButtonItem ribbonHomeDashboardButton;
		private ButtonItem ribbonHomeAuditTrailButton;
		private RibbonBar ribbonRuntimeDiagnostics;
		private ButtonItem ribbonDesignDefinitionButton;
		private ButtonItem ribbonDesignSystemConfigurationButton;
		private ButtonItem ribbonDesignJobSchedulerButton;
		private ButtonItem ribbonHomeJobSchedulerButton;
		private ButtonItem ribbonHomeMaintenanceButton;
		private ButtonItem ribbonRuntimeEventLogButton;
		private ButtonItem ribbonRuntimeDriverLogButton;
		private ButtonItem ribbonRuntimeDetailedStatusButton;
		private ButtonItem ribbonRuntimeCommunicationsButton;
		private RibbonBar ribbonSupportUpdate;
		private ButtonItem ribbonSupportUpdateButton;
		private RibbonBar ribbonSupportInformation;
		private ButtonItem ribbonDesignUserAdministrationButton;
		private ButtonItem ribbonDesignDashboardButton;
		private RibbonBar ribbonDesignProject;
		private ButtonItem ribbonDesignProjectWizardButton;
		private Bar statusBar;
		private System.Windows.Forms.Panel clientPanel;
		private NavigationPane clientLeftNavigation;
		private NavigationPanePanel clientNavigationDashboardsPanel;
		private ButtonItem clientNavigationDashboardsButton;
		private NavigationPanePanel clientNavigationReportsPanel;
		private ButtonItem clientNavigationReportsButton;
		private ButtonItem ribbonSupportFAQButton;
		private ButtonItem ribbonSupportWebButton;
		private ButtonItem ribbonSupportAboutButton;
		private ButtonItem ribbonHomeNotifierButton;
		private ButtonItem ribbonHomeSuperviseButton;
		private ButtonItem ribbonDesignMaintenanceButton;
		private ButtonItem ribbonDesignAuditTrailButton;
		private ButtonItem ribbonDesignNotifierButton;
		private ButtonItem ribbonHomeAlarmButton;
		private ButtonItem donutDesignModeButton;
		private ButtonItem donutRuntimeModeButton;
		private RibbonBar ribbonRuntimeFolders;
		private ButtonItem ribbonRuntimeReportFolderButton;
		private ButtonItem ribbonRuntimeLogFolderButton;
		private ButtonItem ribbonDesignOpenProjectButton;
		private RibbonPanel ribbonDebugPanel;
		private RibbonBar ribbonDebugOptions;
		private ButtonItem ribbonDebugExceptionButton;
		private RibbonTabItem ribbonDebugTab;
		private ButtonItem ribbonDebugMiniNormalButton;
		private ButtonItem ribbonHomeWinPagerButton;
		private ButtonItem ribbonDesignWinPagerButton;
		private System.Windows.Forms.Timer autoStartTimer;
		private ClientTabControl clientTabControl;
		private LabelItem statusUserLabel;
		private LabelItem statusTextLabel;
		private ButtonItem ribbonDebugMiniFull;
		private ButtonItem ribbonRuntimeLoggingLevelsButton;
		private ContextMenuBar popupMenuBar;
		private NotifyIcon notifyIcon;
		private ButtonItem popupMenuRootButton;
		private ButtonItem popupMenuStartButton;
		private ButtonItem popupMenuStopButton;
		private ButtonItem popupMenuSuperviseButton;
		private ButtonItem ribbonDebugTest;
		private ButtonItem ribbonHomeRestartButton;
		private OpenFileDialog openFileDialog;
		private ButtonItem ribbonDesignOpenDemoProjectButton;
		private ButtonItem ribbonDesignOpenFree50ProjectButton;
		private ButtonItem ribbonRuntimeWindowsEventsButton;
		private ButtonItem popupMenuRestartButton;
		private ButtonItem ribbonDonutMRUButton1;
		private ButtonItem ribbonDonutMRUButton2;
		private ButtonItem ribbonDonutMRUButton3;
		private ButtonItem ribbonDonutMRUButton4;
		private ButtonItem ribbonDonutMRUButton5;
		private ButtonItem ribbonDonutMRUButton6;
		private ButtonItem ribbonDonutMRUButton7;
		private ButtonItem ribbonDonutMRUButton8;
		private ButtonItem ribbonSupportLicenseButton;
		private ButtonItem ribbonSupportLicenseDemoButton;
		private ButtonItem ribbonSupportLicenseFree50Button;
		private ButtonItem ribbonDesignOpenBrowseProjectButton;
		private ButtonItem ribbonSupportLicenseBrowseButton;
		private ButtonItem ribbonSupportLicenseViewButton;
		private RibbonBar ribbonDesignDeploy;
		private ButtonItem ribbonDesignCheckAndInstallButton;
		private ButtonItem ribbonDebugGC;
		private RibbonBar ribbonRuntimeSimulation;
		private ButtonItem ribbonRuntimePLCSimulatorButton;
		private ButtonItem ribbonDesignConnectToServerButton;
		private LabelItem statusDemoWarning;
		private System.Windows.Forms.Panel clientLeftNavigationPanel;
		private EventControl eventControl;
		private ProgressBarItem statusProgressBar;
		private MasterStatusControl masterStatusControl;
		private LabelItem statusProgressLabel;
		private ButtonItem ribbonHomeStartBasicButton;
		private ButtonItem ribbonHomeStartFullButton;
		private ButtonItem ribbonHelpButton;
		private System.Windows.Forms.Timer systemCommandTimer;
		private ButtonItem ribbonHomeStartBackupButton;
		private ButtonItem ribbonHomeRestartNormalButton;
		private ButtonItem ribbonHomeRestartBackupButton;
		private NavigationPanePanel clientNavigationHelpPanel;
		private ButtonItem clientNavigationHelpButton;
		private MasterHelpControl masterHelpControl;
		private ButtonItem ribbonHomeManualReportEditorButton;
		private RibbonBar ribbonHomeLanguage;
		private ButtonItem ribbonHomeChangeLanguageButton;
		private ButtonItem ribbonHomeLanguageEnglishButton;
		private ButtonItem ribbonHomeLanguageGermanButton;
		private ButtonItem ribbonHomeLanguageFrenchButton;
		private ButtonItem ribbonHomeLanguageSpanishButton;
		private ButtonItem ribbonHomeLanguageDanishButton;
		private ButtonItem ribbonHomeLanguageNorwegianButton;
		private ButtonItem ribbonHomeLanguageSwedishButton;
		private ButtonItem ribbonHomeLanguageIcelandicButton;
		private ButtonItem ribbonHomeLanguagePolishButton;
		private ButtonItem ribbonHomeLanguageCzechButton;
		private ButtonItem ribbonHomeLanguageRussianButton;
		private CultureManager cultureManager;
		private System.Windows.Forms.Panel clientBodyPanel;
		private System.Windows.Forms.Panel clientLeftPanel;
		private System.Windows.Forms.Splitter clientSplitter;
		private SuperTooltip superTooltip;
		private ButtonItem ribbonDesignODBCButton;
		private ButtonItem ribbonDonutOptionsButton;
		private ButtonItem ribbonSupportTeamViewerButton;
		public ButtonItem ribbonHomeStartButton;
		private LabelX clientNavigationReportsLabel;
		private LabelX clientNavigationDashboardsLabel;
		private ButtonItem ribbonRuntimeSystemMonitorButton;
		private ButtonItem ribbonSupportHASPButton;
		private ButtonItem ribbonDesignSYNCButton;
		private ButtonItem ribbonDesignOPCButton;
		private ButtonItem ribbonHomeBroadcastMessageButton;

		/// <summary>
		/// Seven fixed slots for tab content controls; a null slot means no control and is skipped
		/// by the project load and unload loops.
		/// </summary>
		private ClientBaseControl[] tabControls = new ClientBaseControl[7];

		/// <summary>
		/// Eight slots, filled in the constructor in order from MRU buttons 1 to 8, so index 0 is
		/// the first recent-project entry.
		/// </summary>
		private ButtonItem[] mruButtons = new ButtonItem[8];

		private System.Diagnostics.Stopwatch systemCommandStopwatch = new System.Diagnostics.Stopwatch();
		private List<Master.SystemCommandEventArgs> systemCommandStack = new List<Master.SystemCommandEventArgs>();
		/// <summary>
		/// Field initializers run before the constructor body, so this message id is registered as
		/// soon as the form instance is created.
		/// </summary>
		private uint systemCommandMessage = Win32.RegisterWindowMessage("IX32_V9MASTER_SYSTEM_COMMAND");
		private List<ButtonItem> stationButtons = new List<ButtonItem>();

		public MainForm()
		{
			// RegisterWindowMessage gives the same id to every window that registers the same
			// string, which lets separate processes agree on this message.
			broadcastMessage = Win32.RegisterWindowMessage("IX32_V9_GssBroardCastMsg");

			// Read before InitializeComponent because the tray-icon handling right after depends
			// on it; the default is false and the setting comes from the local-machine scope.
			masterAsEnviroment = reg.myGetPrivateProfileBoolean("IGSS", "UseMasterAsEnviroment", false, reg.REGDEST.LOCAL);

			// Creates every designer control, so notifyIcon, eventControl and clientTabControl can
			// only be touched after this call.
			InitializeComponent();

			notifyIcon.Tag = null;
			// In environment mode the tray icon is hidden for the lifetime of the form.
			if (masterAsEnviroment)
			{
				notifyIcon.Visible = false;
			}

			// These are events on shared Master objects, which keep a reference to this form until
			// Dispose removes the same handlers.
			Master.SystemCommandFromDC += new EventHandler<Master.SystemCommandEventArgs>(masterSystemCommandFromDC);

			Master.progressManager.ProgressBeginEvent += new EventHandler<EventArgs>(progressManagerProgressBeginEvent);
			Master.progressManager.ProgressEndEvent += new EventHandler<EventArgs>(progressManagerProgressEndEvent);

			// The event control is bound to the event stack before this form subscribes to that
			// stack's add and delete events.
			eventControl.Initialize(Master.eventStack);

			Master.eventStack.EventAddedEvent += new EventHandler<EventAddedArgs>(eventStackEventAddedEvent);
			Master.eventStack.EventDeletedEvent += new EventHandler<EventDeletedArgs>(eventStackEventDeletedEvent);
			Master.warningStack.EventAddedEvent += new EventHandler<EventAddedArgs>(warningStackEventAddedEvent);
			Master.warningStack.EventDeletedEvent += new EventHandler<EventDeletedArgs>(warningStackEventDeletedEvent);

			// Arrange MRU menu handling
			mruButtons[0] = ribbonDonutMRUButton1;
			mruButtons[1] = ribbonDonutMRUButton2;
			mruButtons[2] = ribbonDonutMRUButton3;
			mruButtons[3] = ribbonDonutMRUButton4;
			mruButtons[4] = ribbonDonutMRUButton5;
			mruButtons[5] = ribbonDonutMRUButton6;
			mruButtons[6] = ribbonDonutMRUButton7;
			mruButtons[7] = ribbonDonutMRUButton8;

			clientTabControl.TabClosingEvent += new EventHandler<ClientTabControl.TabClosingEventArgs>(clientTabClosingEvent);

			// Only constructs the placement helper; the saved placement is applied later in Load,
			// once the window exists.
			formPlacement = new FormPlacementState(this, true);
		}
		/// <summary>
		/// Detaches exactly the subscriptions made in the constructor. Removing a newly created
		/// delegate works because delegate equality compares the target and method, not the
		/// instance. Project and MRU subscriptions are removed in FormClosing, not here.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				Master.SystemCommandFromDC -= new EventHandler<Master.SystemCommandEventArgs>(masterSystemCommandFromDC);

				Master.progressManager.ProgressBeginEvent -= new EventHandler<EventArgs>(progressManagerProgressBeginEvent);
				Master.progressManager.ProgressEndEvent -= new EventHandler<EventArgs>(progressManagerProgressEndEvent);

				Master.eventStack.EventAddedEvent -= new EventHandler<EventAddedArgs>(eventStackEventAddedEvent);
				Master.eventStack.EventDeletedEvent -= new EventHandler<EventDeletedArgs>(eventStackEventDeletedEvent);
				Master.warningStack.EventAddedEvent -= new EventHandler<EventAddedArgs>(warningStackEventAddedEvent);
				Master.warningStack.EventDeletedEvent -= new EventHandler<EventDeletedArgs>(warningStackEventDeletedEvent);

				clientTabControl.TabClosingEvent -= new EventHandler<ClientTabControl.TabClosingEventArgs>(clientTabClosingEvent);

				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		private void MainForm_Load(object sender, System.EventArgs e)
		{
			// Reading Handle makes sure the native window handle exists before the rest of Load
			// runs.
			IntPtr me = this.Handle;

			defaultCaption = this.Text;

			debugParameterFound = Master.appArguments.debugParameterFound();

			// Subscribes first and then fills the menu, so the menu shows the current list and
			// follows later changes.
			Master.MRUProjects.ListChangedEvent += new EventHandler<EventArgs>(MRUProjectsListChangedEvent);
			this.populateMRUMenu();

			// Project lifecycle subscriptions made here are removed again in FormClosing.
			Master.ProjectLoadingEvent += new EventHandler<EventArgs>(masterProjectLoadingEvent);
			Master.ProjectLoadedEvent += new EventHandler<EventArgs>(masterProjectLoadedEvent);
			Master.ProjectUnloadingEvent += new EventHandler<EventArgs>(masterProjectUnloadingEvent);
			Master.ProjectUnloadedEvent += new EventHandler<EventArgs>(masterProjectUnloadedEvent);
			Master.ProjectReloadingEvent += new EventHandler<EventArgs>(masterProjectReloadingEvent);
			Master.ProjectReloadedEvent += new EventHandler<EventArgs>(masterProjectReloadedEvent);

			// This refresh sequence (commands, mode, project display, user) is repeated in Shown
			// and after a reload, so all three places stay in step.
			this.updateAllCommands(true);

			this.updateToMasterMode();

			this.updateProjectDisplay();

			this.updateCurrentUser();

			this.updateCurrentLanguage();

			openIGSSHomePage();

			this.processArguments(true);

			// restore the Left Panel width
			String leftPanelSize = reg.myGetPrivateProfileString("IGSS", "LeftPanelWidth", "", reg.REGDEST.USER);
			// An empty or non-numeric setting gives -1 and leaves the designer width. For example,
			// "250" sets the left panel to 250 pixels, while "" or "0" is ignored because only
			// positive widths are applied.
			Int32 leftPanelWidth = StringUtils.ToInt32Def(leftPanelSize, -1);
			if (leftPanelWidth > 0)
			{
				this.clientLeftPanel.Width = leftPanelWidth;
			}

			// Restore window placement logic is complicated because setting the
			// window placement properties directly (such as WindowState)
			// may temporarily create an undocked toolbar, which we do not want.

			MASTERSTARTUPWINDOW windowState = Master.readStartupWindow();

			// MOSTRECENT and any unrecognised value both fall through to restoring the saved
			// placement string from the user profile.
			switch (windowState)
			{
				case MASTERSTARTUPWINDOW.MINIMIZED:
					{
						this.WindowState = FormWindowState.Minimized;
						break;
					}
				case MASTERSTARTUPWINDOW.MAXIMIZED:
					{
						this.WindowState = FormWindowState.Maximized;
						break;
					}
				case MASTERSTARTUPWINDOW.MOSTRECENT:
				default:
					{
						String placementString = reg.myGetPrivateProfileString("IGSS", "WindowPlacement", "", reg.REGDEST.USER);
						formPlacement.setPlacementString(placementString);
						break;
					}
			}
			// The listener is attached and activated only after the placement above has been
			// applied, so the restore itself happens before listening begins.
			formPlacement.PlacementChangedEvent += new EventHandler<EventArgs>(formPlacementPlacementChangedEvent);
			formPlacement.activateEvents();

			mainFormLoaded = true;
		}

		/// <summary>
		/// Runs after Load. It starts status collection, loads a default project if none is loaded,
		/// refreshes the UI, may arm auto-start and builds the taskbar buttons.
		/// </summary>
		private void MainForm_Shown(object sender, EventArgs e)
		{
			// Start server status timer data collection after first Shown event when all UI resources are loaded.
			// It may take some time to query names of all available databases
			masterStatusControl.initialize();

			// A default project is considered only when nothing is loaded. A connect-to-server
			// default is removed instead of loaded; any other default is loaded with the current
			// startMode and the station read from the local ENVIRONMENT/IGSSSTATION setting.
			if (!Master.anyProjectLoaded())
			{
				String defaultProjectPath = Project.getDefaultProjectFilePath();
				if (Project.isDefaultConnectProject(defaultProjectPath))
				{
					Master.removeConnectToServerProject();
				}
				else
				{
					Master.loadDefaultProject(this, this.startMode, reg.myGetPrivateProfileString("ENVIRONMENT", "IGSSSTATION", "", reg.REGDEST.LOCAL));
				}
			}

			// Refreshes the UI again, because the block above may have just loaded a project.
			this.updateAllCommands(true);
			this.updateToMasterMode();
			this.updateProjectDisplay();
			this.updateCurrentUser();

			if (Master.anyProjectLoaded())
			{
				// The previous LastRun value is read before it is overwritten with the current UTC
				// time. Here only whether it was empty matters: empty means this user profile has
				// never run before.
				String lastRunDateTime = reg.myGetPrivateProfileString("IGSS", "LastRun", "", reg.REGDEST.USER);
				reg.myWritePrivateProfileString("IGSS", "LastRun", DateTime.UtcNow.ToString("yyyy/MM/dd hh:mm:ss"), reg.REGDEST.USER);
				// Auto-start needs runtime mode and a project flagged to auto-start. On the very
				// first run it is skipped with an information message, so the first start is
				// always manual.
				if (Master.isRuntimeMode() && Master.currentProject.shouldAutoStart())
				{
					if (StringUtils.IsEmpty(lastRunDateTime))
					{
						MessageBoxUtils.showInfo(this, Resources.IDS_MASTER_TITLE, Resources.IDS_WARNING_FIRST_RUN_NO_AUTO_START);
					}
					else
					{
						// startMode is set before the timer is enabled; the project is not started
						// directly from Shown.
						this.startMode = STARTMODE.NORMALSTART;

						Master.logEvent(SEVERITY.INFORMATION, LOGLEVEL.DEBUG, "Project set to auto-start - starting auto-start timer");

						autoStartTimer.Enabled = true;
					}
				}

				Master.currentProject.showLogoPopupIfRequired();
			}

			// Setup taskbar buttons in W7
			if (!masterAsEnviroment && TaskbarManager.IsPlatformSupported)
			{
				taskbarStartButton = new ThumbnailToolbarButton(Resources.TASKBAR_START_BUTTON, Resources.IDS_TASKBAR_START_BUTTON);
				taskbarStartButton.Click += new EventHandler<ThumbnailButtonClickedEventArgs>(taskbarStartButton_Click);
				taskbarStopButton = new ThumbnailToolbarButton(Resources.TASKBAR_STOP_BUTTON, Resources.IDS_TASKBAR_STOP_BUTTON);
				taskbarStopButton.Click += new EventHandler<ThumbnailButtonClickedEventArgs>(taskbarStopButton_Click);
				taskbarRestartButton = new ThumbnailToolbarButton(Resources.TASKBAR_RESTART_BUTTON, Resources.IDS_TASKBAR_RESTART_BUTTON);
				taskbarRestartButton.Click += new EventHandler<ThumbnailButtonClickedEventArgs>(taskbarRestartButton_Click);
				taskbarSuperviseButton = new ThumbnailToolbarButton(Resources.TASKBAR_SUPERVISE_BUTTON, Resources.IDS_TASKBAR_SUPERVISE_BUTTON);
				taskbarSuperviseButton.Click += new EventHandler<ThumbnailButtonClickedEventArgs>(taskbarSuperviseButton_Click);

				// Add Buttons to the toolbars
				TaskbarManager.Instance.ThumbnailToolbars.AddButtons(this.Handle, taskbarStartButton, taskbarStopButton, taskbarRestartButton, taskbarSuperviseButton);
				updateTaskBarCommands();
			}
		}
		/// <summary>
		/// Can cancel the close at three points: a failed access prompt, a declined confirmation
		/// while the project is running, or a failed stop. Only after the stop succeeds does it
		/// unload the project and undo the Load subscriptions.
		/// </summary>
		private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			// The access and confirmation checks apply only to closes started by the user with a
			// project loaded; system shutdowns and other reasons go straight to the stop step.
			if (e.CloseReason == CloseReason.UserClosing && Master.anyProjectLoaded())
			{
				IGSSUSER dummy;
				// The close is blocked when access is refused, unless access control is in
				// restricted mode.
				if (Master.currentProject.promptUserAccess(this, AccCtrl.ACCRIGHT.MODIFY, true, out dummy) == false && !AccCtrl.isRestricted())
				{
					e.Cancel = true;
					return;
				}
				//Check if we me are connected to an active project
				if (Master.currentProject.starter != null && Master.currentProject.starter.isStartedAndIdleOrStarting() && MessageBoxUtils.showQuery(this, MessageBoxButtons.YesNo, Resources.IDS_MASTER_TITLE, Resources.IDS_QUERY_TERMINATE_MASTER) != DialogResult.Yes)
				{
					e.Cancel = true;
					return;
				}
			}

			// asking for shutdown when restricted does not make sense since we might need to shutdown when mipimized or logged out already
			MainManualMode mode = (e.CloseReason == CloseReason.UserClosing && !AccCtrl.isRestricted()) ? MainManualMode.DOCLOSE : MainManualMode.DOSTOP;
			bool stopOK = doStop(mode, IGSSUSER.USER_NONE, false);
			if (stopOK == false)
			{
				e.Cancel = true;
				return;
			}

			// The project is unloaded only after a successful stop, and this unload raises the
			// unloading and unloaded handlers while they are still subscribed.
			if (Master.anyProjectLoaded())
			{
				Master.unloadProject(true);
			}

			// Reverses the Load setup: placement listening ends, then the MRU and project
			// lifecycle handlers are removed.
			formPlacement.PlacementChangedEvent -= new EventHandler<EventArgs>(formPlacementPlacementChangedEvent);
			formPlacement.deactivateEvents();

			restoreSelectedServer();

			Master.MRUProjects.ListChangedEvent -= new EventHandler<EventArgs>(MRUProjectsListChangedEvent);

			Master.ProjectLoadingEvent -= new EventHandler<EventArgs>(masterProjectLoadingEvent);
			Master.ProjectLoadedEvent -= new EventHandler<EventArgs>(masterProjectLoadedEvent);
			Master.ProjectUnloadingEvent -= new EventHandler<EventArgs>(masterProjectUnloadingEvent);
			Master.ProjectUnloadedEvent -= new EventHandler<EventArgs>(masterProjectUnloadedEvent);
			Master.ProjectReloadingEvent -= new EventHandler<EventArgs>(masterProjectReloadingEvent);
			Master.ProjectReloadedEvent -= new EventHandler<EventArgs>(masterProjectReloadedEvent);

			// Pairs with masterStatusControl.initialize in Shown.
			masterStatusControl.terminate();
		}
		private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
		{
		}
		/// <summary>
		/// Recomputes command states without a forced refresh whenever the user switches ribbon
		/// tabs.
		/// </summary>
		private void ribbonControl_SelectedRibbonTabChanged(object sender, EventArgs e)
		{
			this.updateAllCommands(false);
			RibbonUtils.recalcVisibleTab(this.ribbonControl);
		}
		#endregion Controls

		#region Notifications
		private void masterProjectLoadingEvent(object sender, EventArgs e)
		{
		}
		/// <summary>
		/// The starter handlers are attached only when a starter exists, and the unloading handler
		/// checks the same condition, so attach and detach stay balanced. The user-change handler
		/// is always attached.
		/// </summary>
		private void masterProjectLoadedEvent(object sender, EventArgs e)
		{
			// It's possible that the starter is not loaded in WinSing with agents installed
			if (Master.currentProject.starter != null)
			{
				Master.currentProject.starter.StartedEvent += new EventHandler<EventArgs>(starterStartedEvent);
				Master.currentProject.starter.StoppingEvent += new EventHandler<EventArgs>(starterStoppingEvent);
				Master.currentProject.starter.ActionChangedEvent += new EventHandler<Starter.ActionChangeEventArgs>(starterActionChangedEvent);
				Master.currentProject.starter.StateChangedEvent += new EventHandler<Starter.StateChangeEventArgs>(starterStateChangedEvent);
				Master.currentProject.starter.NetStateChangingEvent += new EventHandler<Starter.NetStateChangeEventArgs>(starterNetStateChangingEvent);
				Master.currentProject.starter.NotificationEvent += new EventHandler<Starter.NotificationEventArgs>(starterNotificationEvent);
				Master.currentProject.starter.FileTransferEvent += new EventHandler<Starter.FileTransferEventArgs>(starterFileTransferEvent);
				Master.currentProject.starter.ComStateChangedEvent += new EventHandler<Starter.ComStateChangedEventArgs>(starterComStateChangedEvent);
			}

			Master.currentProject.UserChangedEvent += new EventHandler<Project.UserChangeEventArgs>(currentProjectUserChangedEvent);

			// Every occupied tab slot is told about the new project; empty slots are skipped.
			foreach (ClientBaseControl control in tabControls)
			{
				if (control != null)
				{
					control.OnProjectLoad();
				}
			}

			// Server selection buttons are built last here and removed first when unloading,
			// mirroring the order.
			loadServerSelectionButtons();
		}

		/// <summary>
		/// Runs while currentProject still refers to the outgoing project, so handlers are removed
		/// from the same starter they were added to.
		/// </summary>
		private void masterProjectUnloadingEvent(object sender, EventArgs e)
		{
			unloadServerSelectionButtons();

			if (Master.currentProject.starter != null)
			{
				Master.currentProject.starter.StartedEvent -= new EventHandler<EventArgs>(starterStartedEvent);
				Master.currentProject.starter.StoppingEvent -= new EventHandler<EventArgs>(starterStoppingEvent);
				Master.currentProject.starter.ActionChangedEvent -= new EventHandler<Starter.ActionChangeEventArgs>(starterActionChangedEvent);
				Master.currentProject.starter.StateChangedEvent -= new EventHandler<Starter.StateChangeEventArgs>(starterStateChangedEvent);
				Master.currentProject.starter.NetStateChangingEvent -= new EventHandler<Starter.NetStateChangeEventArgs>(starterNetStateChangingEvent);
				Master.currentProject.starter.NotificationEvent -= new EventHandler<Starter.NotificationEventArgs>(starterNotificationEvent);
				Master.currentProject.starter.FileTransferEvent -= new EventHandler<Starter.FileTransferEventArgs>(starterFileTransferEvent);
				Master.currentProject.starter.ComStateChangedEvent -= new EventHandler<Starter.ComStateChangedEventArgs>(starterComStateChangedEvent);
			}

			Master.currentProject.UserChangedEvent -= new EventHandler<Project.UserChangeEventArgs>(currentProjectUserChangedEvent);
		}

		/// <summary>
		/// Works in two passes: every occupied slot is notified first, and only then are tabs
		/// closed.
		/// </summary>
		private void masterProjectUnloadedEvent(object sender, EventArgs e)
		{
			foreach (ClientBaseControl control in tabControls)
			{
				if (control != null)
				{
					control.OnProjectUnload();
				}
			}

			// Close the tabs of controls that need to be closed when the project closes
			for (int i = tabControls.Length - 1; i >= 0; i--)
			{
				if (tabControls[i] != null && tabControls[i].closeWhenProjectCloses())
				{
					clientTabControl.closeTabControl(tabControls[i]);
					tabControls[i] = null;
				}
			}


		}
		private void masterProjectReloadingEvent(object sender, EventArgs e)
		{

		}
		/// <summary>
		/// Repeats the same four refresh calls as Load and Shown. The starter and user
		/// subscriptions made on load are not touched here.
		/// </summary>
		private void masterProjectReloadedEvent(object sender, EventArgs e)
		{
			this.updateAllCommands(true);
			this.updateToMasterMode();
			this.updateProjectDisplay();
			this.updateCurrentUser();
		}
		#endregion Notifications
	}
}
