/*
 * Main window that shows audit records in a grid and filters them by period, type, area, object,
 * station, user and approver; it also keeps named filter views in a file shared through the data
 * server, adds notes, exports CSV and prints. The constructor attaches shared memory, and Load
 * restores printer settings, loads the configuration when the configured bit is set, and starts
 * refreshTimer. refreshTimer first ticks after 200 ms and then every 10 s; each tick checks the
 * configuration state, rechecks the filter file on every fourth tick and refreshes the grid. The
 * filter state centers on m_activeFilter: handlers read the controls into it, applyFilter fills
 * the grid from it, and setControlsFromFilter writes it back to the controls. m_ignoreFilterEvents
 * is raised around each programmatic control update so the change handlers don't feed those
 * updates back into the filter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace IGSS
{
	public class MainForm : Office2007RibbonForm
	{
		#region private stuff

		/// <summary>
		/// Thrown from showProgress when the user has pressed the status bar cancel button, so the
		/// code that reports progress is unwound out of its loop.
		/// </summary>
		private class cancelExeption : Exception
		{
			public cancelExeption()
			{
			}
		}

		/// <summary>
		/// Has the same signature as doShowProgress, so showProgress can marshal that call to the
		/// UI thread through Invoke.
		/// </summary>
		private delegate void invokeShowProgress(int maxValue, int thisValue, string toShow, bool inError, bool allowCancel);

		/// <summary>
		/// True until the first refresh tick completes; that tick forces a full grid fill and sorts
		/// it newest first.
		/// </summary>
		private bool m_firstUpdate = true;
		/// <summary>
		/// Set by the cancel button and read and reset by showProgress, but only on calls that pass
		/// allowCancel.
		/// </summary>
		private bool m_cancel = false;
		/// <summary>
		/// Mirrors the freeze check box; while true the refresh timer is stopped, filter edits are
		/// stored but not applied to the grid, and the caption gets a suffix.
		/// </summary>
		private bool m_frozen = false;
		/// <summary>
		/// The caption from InitializeComponent, kept so updateCaption can add or drop the frozen
		/// suffix without stacking it.
		/// </summary>
		private string m_caption;
		/// <summary>
		/// The filter that the grid and the filter controls both reflect; applyFilter copies into
		/// it rather than replacing it, except in filterClearButton_Click.
		/// </summary>
		private AuditTrailFilter m_activeFilter = null;
		private AuditTrailFilterFile m_filterFile = null;
		/// <summary>
		/// Name of the active filter saved by checkConfState when the configuration goes away, so
		/// loadConfig can select the same view when it comes back.
		/// </summary>
		private string m_prevFilterName = "";
		/// <summary>
		/// Local path of the filter file, combined in MainForm_Load from the temp folder given by
		/// AuditTrailFilterFile; the refresh tick compares its write time with the server copy.
		/// </summary>
		private string m_fileName = null;
		/// <summary>
		/// Nesting counter rather than a flag, so guarded blocks can call each other; each handler
		/// acts only when it is zero and each increment is paired with a decrement.
		/// </summary>
		private int m_ignoreFilterEvents = 0;
		/// <summary>
		/// Counts refresh ticks; the server filter file is checked when it passes 3, then the count
		/// goes back to 0.
		/// </summary>
		private int m_refreshTicks = 0;
		private PageSettings m_pageSettings = new PageSettings();
		private PrinterSettings m_printSettings = new PrinterSettings();
		/// <summary>
		/// Created on the first printed page and kept in this field, so later pages continue from
		/// its position.
		/// </summary>
		DataGridViewPrinter m_gridPrinter = null;

		private Arguments m_appArguments = null;
		private FormPlacementState m_formPlacement;

		#endregion

		#region public stuff

		public const string helpfile = "AuditTrail";

		/// <summary>
		/// Set to the last constructed instance so other code can reach the form without a
		/// reference.
		/// </summary>
		static public MainForm app = null;
		public Config m_conf;
		public dbglog m_dbg;
		public comCB m_com;
		public SysCon m_sc;
		#endregion

		#region Designer fields

		private System.ComponentModel.IContainer components = null;
		private RibbonPanel ribbonPanel;
		private RibbonTabItem ribbonTabHome;
		private ButtonItem buttonHelp;
		private Office2007StartButton fileButton;
		public ItemContainer fileMenuContainer;
		private ItemContainer fileMenuTwoColumnContainer;
		private ItemContainer fileMenuItemsContainer;
		private ButtonItem filePageSetupButton;
		private ButtonItem filePrintButton;
		private ButtonItem filePrintPreviewButton;
		private ItemContainer fileMenuBottomContainer;
		private ButtonItem fileExitButton;
		private Bar statusBar;
		public ButtonItem statusDummyButton;
		private RibbonBar viewsRibbonBar;
		private ItemContainer viewsLeftContainer;
		private ButtonItem viewsSaveAsButton;
		private ButtonItem viewsUpdateButton;
		private ButtonItem viewsDeleteButton;
		private ButtonItem viewsMakeDefaultButton;
		private ItemContainer viewsRightContainer;
		private ComboBoxItem viewsSavedCombo;
		private RibbonBar noteRibbonBar;
		private ButtonItem noteAddButton;
		private RibbonBar periodRibbonBar;
		private ItemContainer periodPredefinedContainer;
		private ItemContainer periodPredefinedTopContainer;
		public ComboBoxItem periodPredefinedCombo;
		private ItemContainer periodSettingsContainer;
		private ItemContainer periodSettingsStartContainer;
		public DateTimePicker periodStartTime;
		public DateTimePicker periodStartDate;
		private LabelItem periodStartLabel;
		private ControlContainerItem periodStartDateControlContainer;
		private ControlContainerItem periodStartTimeControlContainer;
		private ItemContainer periodSettingsEndContainer;
		public DateTimePicker periodEndTime;
		public DateTimePicker periodEndDate;
		private LabelItem periodEndLabel;
		private ControlContainerItem periodEndDateControlContainer;
		private ControlContainerItem periodEndTimeControlContainer;
		public TimeSpanPicker periodSpan;
		private ItemContainer periodSettingsSpanContainer;
		private LabelItem periodSpanLabel;
		private ControlContainerItem periodSpanControlContainerItem;
		public ButtonItem periodSpanResetButton;
		public CheckBoxItem periodEndNowCheck;
		public CheckBoxItem checkBoxItem1;
		private RibbonBar filterRibbonBar;
		private ItemContainer filterLeftContainer;
		private ItemContainer filterTypeContainer;
		private LabelItem filterTypeLabel;
		private ComboBoxItem filterTypeCombo;
		private ComboBoxItem comboBoxItem2;
		private ItemContainer filterAreaContainer;
		private LabelItem filterAreaLabel;
		private ComboBoxItem filterAreaCombo;
		private ItemContainer filterObjectContainer;
		private LabelItem filterObjectLabel;
		private ComboBoxItem filterObjectCombo;
		private ItemContainer filterRightContainer;
		private ItemContainer filterStationContainer;
		private LabelItem filterStationLabel;
		private ComboBoxItem filterStationCombo;
		private ItemContainer filterUserContainer;
		private LabelItem filterUserLabel;
		private ComboBoxItem filterUserCombo;
		private ItemContainer filterApprovedContainer;
		private LabelItem filterApprovedLabel;
		private ComboBoxItem filterApprovedCombo;
		private ProgressBarItem statusProgressBar;
		private ButtonItem statusCancelButton;
		private LabelItem statusTextLabel;
		private System.Windows.Forms.Panel clientPanel;
		private System.Windows.Forms.Panel auditTrailPanel;
		private RibbonBar contentsRibbonBar;
		private ItemContainer contentsContainer;
		private ButtonItem contentsRefreshButton;
		private CheckBoxItem contentsFreezeCheck;
		private System.Windows.Forms.Timer refreshTimer;
		private ItemContainer periodPredefinedCenterContainer;
		private ItemContainer periodPredefinedBottomContainer;
		private CheckBoxItem periodUTCCheck;
		private AuditTrailDataGrid auditDataGrid;
		private System.Windows.Forms.Timer updateGUIFromFilterTimer;
		private ButtonItem filterObjectBrowse;
		private PageSetupDialog pageSetupDialog;
		private PrintDialog printDialog;
		private PrintDocument printDocument;
		private PrintPreviewDialog printPreviewDialog;
		private SuperTooltip superTooltip;
		private StyleManager styleManager;
		private RibbonControl ribbonControl;
		private CultureManager cultureManager;
		private ButtonItem filterClearButton;
		private ButtonItem fileSaveAsCSVButton;
		private SaveFileDialog saveFileDialog;
		private System.Windows.Forms.TextBox textException;

		#endregion

		#region Constructors & Destructors

		/// <summary>
		/// The order matters: InitializeComponent must run before m_caption reads Text, and
		/// attachSharedMemory sets m_com, m_sc and m_dbg, which every later step and MainForm_Load
		/// rely on.
		/// </summary>
		public MainForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			app = this;

			// The command line is parsed once here; WndProc later replaces m_appArguments with the
			// arguments sent by another instance.
			m_appArguments = new Arguments(Program.argumentStrings);
			m_caption = this.Text;

			// Fills m_com, m_sc and m_dbg through out parameters.
			IGSS.sharedMem.attachSharedMemory(FACILITY.IGSS, 16060, false, out m_com, out m_sc, out m_dbg);

			// This marks the loaded stage; MainForm_Load reports the initialised stage and
			// MainForm_Shown the active one.
			IGSS.comCB.SetAppStatusLoaded(IGSSAPPID.AUDIT_TRAIL, 0, APPSTATE.RUNNING);

			// The placement state is created here, but its string is restored and its events
			// switched on only at the end of MainForm_Load.
			m_formPlacement = new FormPlacementState(this, true);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Private methods

		/// <summary>
		/// Connects the grid to the audit database, syncs the filter file with the data server,
		/// selects the previous or default view and fills every filter control. It leaves m_conf
		/// null when it throws, so checkConfState calls it again on a later tick. Both error
		/// returns close the form.
		/// </summary>
		private void loadConfig()
		{
			try
			{
				m_conf = new Config(m_com);
				m_conf.load();
				string auditDBStr = m_sc.audit_dsn;
				// An empty data source name from shared memory means there is no database to
				// query, so the form shows an error and closes.
				if (auditDBStr == "")
				{
					MessageBoxUtils.showError(this, this.Text, Properties.Resources.IDS_ERR_SQL_NOT_SET);
					this.Close();
					return;
				}

				auditDataGrid.connectToDB(auditDBStr);
				int fileResult;

				if (m_filterFile.getFilterFileFromDataServer(m_conf, m_dbg, out fileResult))
					filterFileChanged();

				// A true result loads the server copy into m_filterFile. When fileResult is 2, an
				// empty local file is written and sent to the server instead. Any other failure
				// closes the form.
				if (m_filterFile.getFilterFileFromDataServer(m_conf, m_dbg, out fileResult))
				{
					m_filterFile.loadFromFile();
					m_activeFilter = new AuditTrailFilter();
				}
				else if (fileResult == 2)
				{
					m_activeFilter = new AuditTrailFilter();
					m_filterFile.saveToFile();
					m_filterFile.sendFilterFileToDataServer(m_conf, m_dbg);
				}
				else
				{
					MessageBoxUtils.showError(this, this.Text, Properties.Resources.IDS_ERR_DATASERVER_FILE);
					this.Close();
					return;
				}

				// Falls back to the file's default view when no name was saved or the name no
				// longer exists; with neither found, the empty filter made above stays in use.
				AuditTrailFilter previousFilter = m_filterFile.getFilterByName(m_prevFilterName);
				if (previousFilter == null)
					previousFilter = m_filterFile.getDefaultFilter();

				if (previousFilter != null)
					m_activeFilter.copyFrom(previousFilter);

				// The grid is filled before initializeControls, so a database error shows in
				// textException even though the controls are still being set up.
				applyFilter(m_activeFilter);

				initializeControls();
				// Guards the saved-view combo while it is filled, so its SelectedIndexChanged
				// handler doesn't apply a view on top of the restored one.
				m_ignoreFilterEvents++;
				m_filterFile.populateToCombobox(viewsSavedCombo, m_activeFilter, true);
				updateControls();
				m_ignoreFilterEvents--;
				setControlsFromFilter(m_activeFilter);
				auditDataGrid.Enabled = true;
				ribbonControl.Enabled = true;

				clearError();
			}
			catch (Exception e)
			{
				// Any step that throws lands here, including the grid connection and the filter
				// file transfer; m_conf is cleared so the configuration is loaded again on a later
				// tick.
				m_dbg.logException(0, e, "Config.load failed");
				reportError(
					Properties.Resources.IDS_ERR_FAILEDCONF1 + "\n" +
					Properties.Resources.IDS_ERR_FAILEDCONF2);
				m_conf = null;
			}
		}

		/// <summary>
		/// Performs startup that needs the window to exist. The configuration is loaded only when
		/// the CONFIGURED bit is set in m_com.state; otherwise the grid and ribbon stay disabled
		/// until checkConfState sees the bit.
		/// </summary>
		private void MainForm_Load(object sender, EventArgs e)
		{
			initPrinter();

			// The grid and ribbon must not be used before this point, because m_filterFile is
			// created here and loadConfig dereferences it.
			m_fileName = Path.Combine(
				AuditTrailFilterFile.getFilterTempPath(),
				"AuditTrail.FILTERS");
			m_filterFile = new AuditTrailFilterFile(m_fileName);

			if ((m_com.state & (int)IGSS_STATUS.CONFIGURED) != 0)
				loadConfig();
			else
			{
				auditDataGrid.Enabled = false;
				ribbonControl.Enabled = false;
			}
			ribbonControl.RecalcLayout();
			noteRibbonBar.Enabled = true;
			contentsRibbonBar.Enabled = true;
			periodRibbonBar.Enabled = true;
			filterRibbonBar.Enabled = true;
			viewsRibbonBar.Enabled = true;

			// Runs after the configuration load because an OAN argument can only be resolved
			// through m_conf; passing true keeps the window from being forced to the front at
			// startup.
			processArguments(true);

			// The short first interval gives an early first refresh; refreshTimer_Tick sets the 10
			// s interval afterward.
			refreshTimer.Interval = 200;
			refreshTimer.Start();
			IGSS.comCB.SetAppStatusInitialised(IGSSAPPID.AUDIT_TRAIL, 0, this.Handle, APPSTATE.RUNNING);

			// Restores the saved window position, then subscribes so each later move or resize is
			// written back under the same key.
			string sreg = reg.myGetPrivateProfileString(
				helpfile, "WindowPlacement", "",
				reg.REGDEST.USER);
			m_formPlacement.setPlacementString(sreg);
			m_formPlacement.PlacementChangedEvent += new EventHandler<EventArgs>(formPlacementPlacementChangedEvent);
			m_formPlacement.activateEvents();
		}

		private void MainForm_Shown(object sender, EventArgs e)
		{
			IGSS.comCB.SetAppStatusActive(IGSSAPPID.AUDIT_TRAIL, 0, APPSTATE.RUNNING);
		}

		/// <summary>
		/// Unsubscribes from placement changes before the window goes away, reports shutdown for
		/// all three status stages, then detaches shared memory, which the other members read
		/// through m_com and m_sc.
		/// </summary>
		private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
		{
			if (m_formPlacement != null)
			{
				m_formPlacement.PlacementChangedEvent -= new EventHandler<EventArgs>(formPlacementPlacementChangedEvent);
				m_formPlacement.deactivateEvents();
			}
			IGSS.comCB.SetAppStatusLoaded(IGSSAPPID.AUDIT_TRAIL, 0, APPSTATE.SHUTDOWN);
			IGSS.comCB.SetAppStatusInitialised(IGSSAPPID.AUDIT_TRAIL, 0, System.IntPtr.Zero, APPSTATE.SHUTDOWN);
			IGSS.comCB.SetAppStatusActive(IGSSAPPID.AUDIT_TRAIL, 0, APPSTATE.SHUTDOWN);
			sharedMem.detachSharedMemory(ref m_com, ref m_sc);
		}

		/// <summary>
		/// Called on each refresh tick to follow the configured bit in shared memory. When the bit
		/// is set and nothing is loaded, it loads; when the bit is cleared while loaded, it
		/// remembers the view name, points the grid at a fixed one-day period and disconnects it,
		/// disables the grid and ribbon, and clears m_conf.
		/// </summary>
		public void checkConfState()
		{
			if ((m_com.state & (int)IGSS_STATUS.CONFIGURED) != 0)
			{
				if (m_conf == null)
					loadConfig();
			}
			else if (m_conf != null)
			{
				m_prevFilterName = m_activeFilter.m_filterName;

				AuditTrailFilter resetFilter = new AuditTrailFilter();
				// beginUpdate and endUpdate bracket the changes so the period's setters are
				// applied as one change before the filter is applied.
				resetFilter.m_auditPeriod.beginUpdate();
				resetFilter.m_auditPeriod.periodType = AuditTrailPeriod.PERIODTYPE.THIS_DAY;
				resetFilter.m_auditPeriod.setPeriodStartWithUTCAdjust(new DateTime(1800, 1, 1));
				resetFilter.m_auditPeriod.setPeriodEndWithUTCAdjust(new DateTime(1800, 1, 2));
				resetFilter.m_auditPeriod.endUpdate();
				applyFilter(resetFilter);

				// The grid is disconnected after applyFilter has filled it with the reset filter;
				// connectToDB with an empty string is how this form drops the database.
				auditDataGrid.connectToDB("");
				auditDataGrid.Enabled = false;
				ribbonControl.Enabled = false;
				
				m_conf = null;
			}
		}

		private void cultureManager_UICultureChanged(System.Globalization.CultureInfo newCulture)
		{
			RibbonUtils.recalcVisibleTab(ribbonControl);
			initializeControls();
			setControlsFromFilter(m_activeFilter);
		}

		private void ribbonControl_SelectedRibbonTabChanged(object sender, EventArgs e)
		{
			RibbonUtils.recalcVisibleTab(ribbonControl);
		}

		/// <summary>
		/// Handles the close request sent by the master process and the command lines forwarded by
		/// another instance of the program; every other message goes to the base window procedure.
		/// </summary>
		protected override void WndProc(ref Message m)
		{
			switch (m.Msg)
			{
				case 1364:
					m_dbg.logEvent(SEVERITY.MSEV_INFORM, LOGLEVEL.MCLINE_ALWAYS, "Closing application on request from Master");
					// Popups and running modal loops are closed first so Close is not blocked by a
					// dialog still waiting for input.
					FormUtils.closeAllPopupWindows(this);
					if (ModalMessageLoop.safeActiveLoops > 0)
						ModalMessageLoop.terminateAllLoops();
					this.Close();
					break;

				default:
					// A sent command line is only stored here. A posted one carries the argument
					// list, which replaces m_appArguments and is processed like a new start, which
					// also brings the window to the front.
					if (comCB.isSentCommandLineFromOtherInstance(ref m))
					{
						m_com.storeSentCommandLineFromOtherInstance(ref m);
					}
					else
						if (comCB.isPostedCommandLineFromOtherInstance(ref m))
						{
							// Another instance was requested - process the arguments
							string[] argList = m_com.getPostedCommandStringsFromOtherInstance(ref m);
							m_appArguments = new Arguments(argList);
							processArguments(false);
						}
						else
							base.WndProc(ref m);
					break;
			}
		}

		/// <summary>
		/// Writes the current placement string to the user profile on every placement change, so
		/// the next start can restore it in MainForm_Load.
		/// </summary>
		private void formPlacementPlacementChangedEvent(object sender, EventArgs e)
		{
			string sput = m_formPlacement.getPlacementString();
			IGSS.reg.myWritePrivateProfileString(
				helpfile, "WindowPlacement", sput,
				IGSS.reg.REGDEST.USER);
		}

		/// <summary>
		/// Opens the audit trail on one object. An OAN argument that parses to a number other than
		/// -1 and resolves to an element replaces the filter with one that matches all periods and
		/// that element's name. A non-numeric OAN gives -1 and is ignored.
		/// </summary>
		private void processArguments(bool programStarting)
		{
			string oanStr = m_appArguments["OAN"];
			// Without a loaded configuration there is no object to look up and no filter to set.
			if (oanStr != null && m_conf != null)
			{
				int oan = StringUtils.ToInt32Def(oanStr, -1);
				if (oan != -1)
				{
					Element selectedEl = m_conf.Felms[(IGSSOBJOAN)oan];
					if (selectedEl != null)
					{
						AuditTrailFilter newFilter = new AuditTrailFilter();
						newFilter.m_auditPeriod.periodType = AuditTrailPeriod.PERIODTYPE.ALL;
						newFilter.m_objectID = selectedEl.name;

						applyFilter(newFilter);
					}
				}
			}

			// At startup the window is already about to show; for a forwarded command line it has
			// to be raised explicitly.
			if (!programStarting)
				FormUtils.makeFormVisibleAndTopmost(this);
		}

		private void updateCaption()
		{
			if (!m_frozen)
				Text = m_caption;
			else
				Text = m_caption + " - " + IGSS.Properties.Resources.IDS_FROZEN_CAPTION;
		}

		/// <summary>
		/// May be called from a worker thread. The cancel check comes first and runs on the calling
		/// thread, so the exception unwinds the worker's own stack. Invoke blocks until the UI
		/// thread has drawn the update.
		/// </summary>
		public void showProgress(int maxValue, int thisValue, string toShow, bool inError, bool allowCancel)
		{
			if (allowCancel && m_cancel)
			{
				m_cancel = false;
				throw new cancelExeption();
			}

			if (InvokeRequired)
			{
				Invoke(new invokeShowProgress(doShowProgress),
					maxValue, thisValue, toShow, inError, allowCancel);
				return;
			}

			doShowProgress(maxValue, thisValue, toShow, inError, allowCancel);
		}

		/// <summary>
		/// A maxValue of zero or less hides the bar but still updates the text. When the value
		/// reaches the maximum the bar is hidden after the last draw.
		/// </summary>
		private void doShowProgress(int maxValue, int thisValue, string toShow, bool inError, bool allowCancel)
		{
			if (maxValue <= 0)
			{
				statusProgressBar.Visible = false;
			}
			else
			{
				// Grows the range when the value overshoots. With maxValue 30 and thisValue 45,
				// the new maximum is 30 + 45 + 10 = 85, so the bar shows about half full rather
				// than throwing on a value above the maximum.
				if (thisValue > maxValue)
					maxValue += thisValue + maxValue / 3;

				if (statusProgressBar.Maximum != maxValue)
					statusProgressBar.Maximum = maxValue;
				statusProgressBar.Value = thisValue;
				statusProgressBar.Visible = true;
			}

			statusCancelButton.Visible = allowCancel;
			statusTextLabel.Text = toShow;
			statusTextLabel.ForeColor = inError ? Color.Red : SystemColors.ControlText;
			// Lets the window repaint and handle a click on the cancel button while the calling
			// work still holds the UI thread.
			Application.DoEvents();

			// This check uses the adjusted maxValue, so a value that overshot never equals it and
			// the bar stays visible.
			if (maxValue > 0 && maxValue == thisValue)
			{
				statusProgressBar.Visible = false;
				Application.DoEvents();
			}
		}

		private void doSaveAsCSV(string fileName)
		{
			// Writes what the grid view currently holds, so the file follows the active filter and
			// the current sort order.
			DataGridViewUtils.saveAllCellsToFileAsCSV(auditDataGrid.getDataGridView(), fileName, true);
		}

		/// <summary>
		/// Restores printer choices saved by doPageSetup from the user profile. Each binary blob is
		/// copied into a global memory handle, handed to the settings objects, then unlocked and
		/// freed, because SetHdevmode and SetHdevnames take their own copy. Missing margins default
		/// to 38, in the hundredths of an inch used by Margins.
		/// </summary>
		private void initPrinter()
		{
			int devModeSize = reg.myGetPrivateProfileBinarySize(
				helpfile, "PRINTDEVMODE", reg.REGDEST.USER);
			if (devModeSize > 0)
			{
				byte[] devModeBytes =
					reg.myGetPrivateProfileBinary(
					helpfile, "PRINTDEVMODE", reg.REGDEST.USER);
				if (devModeBytes != null)
				{
					IntPtr hDevMode = Printer.GetHdevIntPtr(devModeBytes);
					m_printSettings.SetHdevmode(hDevMode);
					// The same DEVMODE goes into both objects so the page settings and the printer
					// settings agree on paper and orientation.
					m_pageSettings.SetHdevmode(hDevMode);
					Printer.GlobalUnlock(hDevMode);
					Printer.GlobalFree(hDevMode);
				}
			}
			int printNamesSize = reg.myGetPrivateProfileBinarySize(
				helpfile, "PRINTDEVNAMES", reg.REGDEST.USER);
			if (printNamesSize > 0)
			{
				byte[] printNameBytes =
					reg.myGetPrivateProfileBinary(
					helpfile, "PRINTDEVNAMES", reg.REGDEST.USER);
				if (printNameBytes != null)
				{
					IntPtr hDevNames = Printer.GetHdevIntPtr(printNameBytes);
					m_printSettings.SetHdevnames(hDevNames);
					Printer.GlobalUnlock(hDevNames);
					Printer.GlobalFree(hDevNames);
				}
			}
			m_pageSettings.Margins.Top = reg.myGetPrivateProfileInt(
				helpfile, "PRMARGTOP", 38, reg.REGDEST.USER);
			m_pageSettings.Margins.Bottom = reg.myGetPrivateProfileInt(
				helpfile, "PRMARGBOT", 38, reg.REGDEST.USER);
			m_pageSettings.Margins.Left = reg.myGetPrivateProfileInt(
				helpfile, "PRMARGLEFT", 38, reg.REGDEST.USER);
			m_pageSettings.Margins.Right = reg.myGetPrivateProfileInt(
				helpfile, "PRMARGRIGHT", 38, reg.REGDEST.USER);
		}

		/// <summary>
		/// Shows the page setup dialog on the shared settings objects. Only on OK does it store the
		/// margins, the DEVMODE bytes and the printer name, under the same keys initPrinter reads.
		/// </summary>
		private void doPageSetup()
		{
			pageSetupDialog.PrinterSettings = m_printSettings;
			pageSetupDialog.PageSettings = m_pageSettings;

			if (DialogResult.OK == pageSetupDialog.ShowDialog())
			{
				reg.myWritePrivateProfileInt(helpfile, "PRMARGTOP", m_pageSettings.Margins.Top,
					reg.REGDEST.USER);
				reg.myWritePrivateProfileInt(helpfile, "PRMARGBOT", m_pageSettings.Margins.Bottom,
					reg.REGDEST.USER);
				reg.myWritePrivateProfileInt(helpfile, "PRMARGLEFT", m_pageSettings.Margins.Left,
					reg.REGDEST.USER);
				reg.myWritePrivateProfileInt(helpfile, "PRMARGRIGHT", m_pageSettings.Margins.Right,
					reg.REGDEST.USER);
				// GetHdevmode gives a new handle holding the printer's DEVMODE; CopyToHdevmode
				// then writes the chosen page settings into it before the bytes are stored.
				IntPtr newDevMode = m_printSettings.GetHdevmode();
				pageSetupDialog.PageSettings.CopyToHdevmode(newDevMode);
				reg.myWritePrivateProfileBinary(
					helpfile, "PRINTDEVMODE", Printer.GetHdevByteArray(newDevMode),
					reg.REGDEST.USER);
				reg.myWritePrivateProfileString(helpfile, "PRINTERNAME", m_printSettings.PrinterName,
					reg.REGDEST.USER);
			}
		}

		private void doPrint()
		{
			// The shared settings are assigned before the dialog opens, so it starts from the
			// stored printer and margins.
			printDocument.PrinterSettings = m_printSettings;
			printDocument.DefaultPageSettings = m_pageSettings;
			// Mono's print dialog and preview wrap the document's controller and leave theirs on it
			printDocument.PrintController = new StandardPrintController();
			if (printDialog.ShowDialog() == DialogResult.OK)
				printDocument.Print();
		}

		private void doPrintPreview()
		{
			printDocument.PrinterSettings = m_printSettings;
			printDocument.DefaultPageSettings = m_pageSettings;
			// Reset for the same reason as in doPrint, so the preview renders through a fresh
			// standard controller.
			printDocument.PrintController = new StandardPrintController();
			printPreviewDialog.Document = printDocument;
			printPreviewDialog.PrintPreviewControl.Zoom = 1;
			printPreviewDialog.UseAntiAlias = true;

			printPreviewDialog.WindowState = FormWindowState.Maximized;
			printPreviewDialog.ShowDialog();
		}

		/// <summary>
		/// Runs once per page; DrawDataGridView continues from where the previous page stopped and
		/// reports whether rows remain. An error is shown to the user and HasMorePages stays false,
		/// which ends the job.
		/// </summary>
		private void printDocument_PrintPage(object sender, PrintPageEventArgs e)
		{
			try
			{
				PrintDocument doc = (PrintDocument)sender;
				if (m_gridPrinter == null)
					m_gridPrinter = new DataGridViewPrinter(auditDataGrid.dataGridView, doc, false, false, "", this.Font, Color.Red, true);
				// The document is assigned again on every page, because the printer object is kept
				// across calls.
				m_gridPrinter.ThePrintDocument1 = doc;
				e.HasMorePages = m_gridPrinter.DrawDataGridView(e.Graphics);
			}
			catch (Exception ex)
			{
				MessageBoxUtils.showError(this, this.Text, ex.Message.ToString());
			}
		}

		/// <summary>
		/// Rebuilds the lists of every filter combo from the configuration, the registry and the
		/// resource strings. Each list starts with the All entry at index 0; the type list then
		/// relies on combo index N matching the type enum value N, which setControlsFromFilter and
		/// getFilterFromControls both assume.
		/// </summary>
		private void initializeControls()
		{
			AuditTrailPeriod.fillComboboxWithDisplayItems(periodPredefinedCombo);

			// Caps the span at 365 × 100 × 24 = 876000 hours.
			periodSpan.MaxValue = new TimeSpan(365 * 100 * 24, 0, 0);
			periodSpan.MinValue = new TimeSpan(0, 0, 0);

			filterTypeCombo.Items.Clear();
			filterTypeCombo.Items.Add(Properties.Resources.IDS_FILTER_ALL);
			for (AuditTrailDefns.AUDITTRAILTYPE type = AuditTrailDefns.AUDITTRAILTYPE.ASYSTEM;
				type <= AuditTrailDefns.AUDITTRAILTYPE.HALARMLOG; type++)
			{
				filterTypeCombo.Items.Add(AuditTrailDefns.GetTypeText(type));
			}

			List<string> elementNames = new List<string>();
			// Gathers the name of the element found at each element's aix, keeping one copy of
			// each name and sorting them, so the area list has no repeats.
			foreach (Element element in m_conf.Felms)
			{
				string name = m_conf.Felms[element.aix].name;
				if(!elementNames.Contains(name))
					elementNames.Add(name);
			}
			elementNames.Sort();

			filterAreaCombo.Items.Clear();
			filterAreaCombo.Items.Add(Properties.Resources.IDS_FILTER_ALL);
			foreach (string name in elementNames)
				filterAreaCombo.Items.Add(name);

			filterObjectCombo.Items.Clear();
			filterObjectCombo.Items.Add(Properties.Resources.IDS_FILTER_ALL);

			filterStationCombo.Items.Clear();
			filterStationCombo.Items.Add(Properties.Resources.IDS_FILTER_ALL);
			AccCtrl.StationDataList stationList = AccCtrl.getStationListFromRegistry();
			foreach (AccCtrl.STATIONDATA station in stationList)
				filterStationCombo.Items.Add(station.Name);


			filterUserCombo.Items.Clear();
			filterUserCombo.Items.Add(Properties.Resources.IDS_FILTER_ALL);

			filterApprovedCombo.Items.Clear();
			filterApprovedCombo.Items.Add(Properties.Resources.IDS_FILTER_ALL);
			// The same user names fill both the user and the approved-by combos.
			foreach (USERINFO user in m_conf.users.Values)
			{
				filterUserCombo.Items.Add(user.userName);
				filterApprovedCombo.Items.Add(user.userName);
			}
		}

		/// <summary>
		/// The update, delete and make-default commands act on the saved view, so they are enabled
		/// only while the combo's selected name equals the active filter's name.
		/// </summary>
		private void updateControls()
		{
			bool sameName = ((string)viewsSavedCombo.SelectedItem == m_activeFilter.m_filterName);
			viewsUpdateButton.Enabled = sameName;
			viewsDeleteButton.Enabled = sameName;
			viewsMakeDefaultButton.Enabled = sameName;
		}

		/// <summary>
		/// Writes a period into the controls and enables each control only where the period type
		/// uses it. Both date pickers of a pair get the same DateTime; the date picker shows its
		/// date part and the time picker its time part.
		/// </summary>
		private void setPeriodControls(AuditTrailPeriod thePeriod)
		{
			AuditTrailPeriod.selectDisplayItemInCombobox(periodPredefinedCombo, thePeriod.periodType);

			DateTime periodStart = thePeriod.getPeriodStartWithUTCAdjust();
			DateTime periodEnd = thePeriod.getPeriodEndWithUTCAdjust();

			periodStartLabel.Enabled = thePeriod.shouldPeriodStartBeEnabled();
			periodStartDate.Value = periodStart;
			periodStartDate.Enabled = thePeriod.shouldPeriodStartBeEnabled();
			periodStartTime.Value = periodStart;
			periodStartTime.Enabled = thePeriod.shouldPeriodStartBeEnabled();

			periodSpanLabel.Enabled = thePeriod.shouldPeriodTimeSpanBeEnabled();
			periodSpan.Value = thePeriod.periodTimeSpan;
			periodSpan.Enabled = thePeriod.shouldPeriodTimeSpanBeEnabled();
			periodSpanResetButton.Enabled = thePeriod.shouldPeriodTimeSpanBeEnabled();

			periodEndLabel.Enabled = (thePeriod.shouldPeriodEndBeEnabled() || thePeriod.shouldPeriodEndNowBeEnabled());
			periodEndDate.Value = periodEnd;
			periodEndDate.Enabled = thePeriod.shouldPeriodEndBeEnabled();
			periodEndTime.Value = periodEnd;
			periodEndTime.Enabled = thePeriod.shouldPeriodEndBeEnabled();
			periodEndNowCheck.Checked = thePeriod.doesPeriodEndNow();
			periodEndNowCheck.Enabled = thePeriod.shouldPeriodEndNowBeEnabled();

			periodUTCCheck.Checked = thePeriod.showUTC;
		}

		/// <summary>
		/// The inverse of setPeriodControls. Only the fields the current period type enables are
		/// read back, so values in disabled controls never overwrite the period.
		/// </summary>
		private void getPeriodFromControls(AuditTrailPeriod thePeriod)
		{
			thePeriod.beginUpdate();

			AuditTrailPeriod.TypeDisplayItem typeItem =
				periodPredefinedCombo.SelectedItem as AuditTrailPeriod.TypeDisplayItem;
			if (typeItem != null)
				thePeriod.periodType = typeItem.periodType;

			thePeriod.showUTC = periodUTCCheck.Checked;

			if (thePeriod.shouldPeriodStartBeEnabled())
			{
				// Joins the date part of one picker with the time of day of the other: a start
				// date with 14:30:00 in the time picker yields that date at 14:30:00.
				DateTime dt = periodStartDate.Value.Date +
					(periodStartTime.Value - periodStartTime.Value.Date);
				thePeriod.setPeriodStartWithUTCAdjust(dt);
			}

			if (thePeriod.shouldPeriodTimeSpanBeEnabled())
			{
				thePeriod.periodTimeSpan = periodSpan.Value;
			}

			if (thePeriod.shouldPeriodEndNowBeEnabled())
			{
				thePeriod.periodEndNow = periodEndNowCheck.Checked;
			}

			if (thePeriod.shouldPeriodEndBeEnabled())
			{
				DateTime dt = periodEndDate.Value.Date +
					(periodEndTime.Value - periodEndTime.Value.Date);
				thePeriod.setPeriodEndWithUTCAdjust(dt);
			}

			thePeriod.endUpdate();
		}

		/// <summary>
		/// Writes every filter field into the controls. The counter stays raised for the whole
		/// call, so the change events that these writes fire don't read the controls back
		/// mid-update.
		/// </summary>
		private void setControlsFromFilter(AuditTrailFilter theFilter)
		{
			m_ignoreFilterEvents++;

			setPeriodControls(theFilter.m_auditPeriod);

			// Index -1 leaves the combo empty instead of selecting the All entry;
			// getFilterFromControls treats empty text as any type.
			if (theFilter.m_auditType == AuditTrailDefns.AUDITTRAILTYPE.ANY)
				filterTypeCombo.SelectedIndex = -1;
			else
				filterTypeCombo.SelectedIndex = (int)theFilter.m_auditType;

			filterAreaCombo.Text = theFilter.m_areaName;

			filterObjectCombo.Text = theFilter.m_objectID;

			filterStationCombo.Text = theFilter.m_stationName;

			filterUserCombo.Text = theFilter.m_userName;

			filterApprovedCombo.Text = theFilter.m_approvedBy;

			m_ignoreFilterEvents--;
		}

		/// <summary>
		/// Reads the controls into the filter and reports whether anything changed by comparing
		/// with a copy taken first. Empty text, "*" and the All entry all become an empty string,
		/// which means no restriction.
		/// </summary>
		private bool getFilterFromControls(AuditTrailFilter theFilter)
		{
			AuditTrailFilter oldFilter = new AuditTrailFilter(theFilter);
			getPeriodFromControls(theFilter.m_auditPeriod);

			if (filterTypeCombo.Text == "" || filterTypeCombo.Text == Properties.Resources.IDS_FILTER_ALL)
				theFilter.m_auditType = AuditTrailDefns.AUDITTRAILTYPE.ANY;
			else
				theFilter.m_auditType = (AuditTrailDefns.AUDITTRAILTYPE)filterTypeCombo.SelectedIndex;

			theFilter.m_areaName = filterAreaCombo.Text.Trim();
			if (theFilter.m_areaName == "*" || theFilter.m_areaName == Properties.Resources.IDS_FILTER_ALL)
				theFilter.m_areaName = "";

			theFilter.m_objectID = filterObjectCombo.Text.Trim();
			if (theFilter.m_objectID == "*" || theFilter.m_objectID == Properties.Resources.IDS_FILTER_ALL)
				theFilter.m_objectID = "";

			theFilter.m_stationName = filterStationCombo.Text.Trim();
			if (theFilter.m_stationName == "*" || theFilter.m_stationName == Properties.Resources.IDS_FILTER_ALL)
				theFilter.m_stationName = "";

			theFilter.m_userName = filterUserCombo.Text.Trim();
			if (theFilter.m_userName == "*" || theFilter.m_userName == Properties.Resources.IDS_FILTER_ALL)
				theFilter.m_userName = "";

			theFilter.m_approvedBy = filterApprovedCombo.Text.Trim();
			if (theFilter.m_approvedBy == "*" || theFilter.m_approvedBy == Properties.Resources.IDS_FILTER_ALL)
				theFilter.m_approvedBy = "";

			bool filterHasChanged = !theFilter.isEqual(oldFilter);

			return filterHasChanged;
		}

		/// <summary>
		/// The exception text box and the grid share one panel; hiding the grid makes the message
		/// take its place.
		/// </summary>
		private void reportError(string exceptionText)
		{
			auditDataGrid.Visible = false;
			textException.Text = exceptionText;
		}

		private void clearError()
		{
			auditDataGrid.Visible = true;
			textException.Text = "";
		}

		/// <summary>
		/// Fills the grid from the filter, then copies the filter into m_activeFilter even when the
		/// fill failed, so the controls and later refreshes keep the requested settings.
		/// </summary>
		private void applyFilter(AuditTrailFilter theFilter)
		{
			string errorText = "";
			if (!auditDataGrid.fillUsingFilter(theFilter, true, "", false, ref errorText))
				reportError(errorText);
			else
				clearError();

			m_activeFilter.copyFrom(theFilter);
		}

		/// <summary>
		/// Applies only when a field changed or forceUpdate is set, and never while frozen; the
		/// return value still reports the change. The controls are always rewritten from the filter
		/// so they show its normalised values.
		/// </summary>
		private bool getFilterFromControlsAndApply(AuditTrailFilter theFilter, bool forceUpdate)
		{
			bool changed = false;
			if (getFilterFromControls(theFilter) || forceUpdate)
			{
				if (!m_frozen)
					applyFilter(theFilter);
				changed = true;
			}
			setControlsFromFilter(theFilter);
			return changed;
		}

		private bool getActiveFilterFromControlsAndApply(bool forceUpdate)
		{
			return getFilterFromControlsAndApply(m_activeFilter, forceUpdate);
		}

		#endregion

		#region event handlers

		/// <summary>
		/// The timer is stopped for the whole tick so a slow database or server call can't start
		/// another tick on top of it. Any exception ends the tick early, and the timer is restarted
		/// either way with the 10 s interval.
		/// </summary>
		private void refreshTimer_Tick(object sender, EventArgs e)
		{
			refreshTimer.Stop();
			try
			{
				checkConfState();

				// Only check for changes to filter file on every fourth tick
				m_refreshTicks++;
				if (m_refreshTicks > 3)
				{
					CGetGenFileData.FILEINFO serverInfo = null;
					using (CGetGenFileData fileSource = m_conf.getGenFileDataSource())
					{
						serverInfo = fileSource.getGenFileInfo("AuditTrail.FILTERS");
					}

					if (serverInfo != null)
					{
						// The server copy is fetched only when it is newer than the last write
						// time of the local file; with the 10 s interval this check runs roughly
						// every 40 s.
						DateTime serverFileTime = File.GetLastWriteTimeUtc(m_fileName);
						if (serverInfo.latestWriteTime > serverFileTime)
						{
							int fileResult;
							if (m_filterFile.getFilterFileFromDataServer(m_conf, m_dbg, out fileResult))
								filterFileChanged();
						}
					}
					m_refreshTicks = 0;
				}

				// The first call forces a fill; later calls refill only when the grid reports a
				// changed database.
				refreshList(m_firstUpdate);
				if (m_firstUpdate)
					auditDataGrid.sortByDate(SortOrder.Descending);
				m_firstUpdate = false;
				updateControls();
			}
			catch
			{
			}
			refreshTimer.Interval = 10000;
			refreshTimer.Start();
		}

		/// <summary>
		/// updateFilter runs before the check so time-relative periods are recalculated before the
		/// grid is filled.
		/// </summary>
		private void refreshList(bool forceUpdate)
		{
			m_activeFilter.updateFilter();
			if (forceUpdate || auditDataGrid.hasDatabaseChanged())
				applyFilter(m_activeFilter);
			setControlsFromFilter(m_activeFilter);
		}

		/// <summary>
		/// Refreshes at once and restarts the timer, so the next automatic refresh comes a full
		/// interval later; a frozen list refreshes here but the timer stays off.
		/// </summary>
		private void contentsRefreshButton_Click(object sender, EventArgs e)
		{
			refreshList(true);
			refreshTimer.Stop();
			if (!m_frozen)
				refreshTimer.Start();
		}

		/// <summary>
		/// Freezing stops automatic refreshes; unfreezing forces one full refresh, and a failure in
		/// it still lets the timer restart.
		/// </summary>
		private void contentsFreezeCheck_Click(object sender, EventArgs e)
		{
			try
			{
				m_frozen = contentsFreezeCheck.Checked;
				updateCaption();
				if (m_frozen)
				{
					refreshTimer.Stop();
				}
				else
				{
					try { refreshList(true); }
					catch { }
					refreshTimer.Start();
				}
			}
			catch { }
		}

		private void fileSaveAsCSVButton_Click(object sender, EventArgs e)
		{
			if (saveFileDialog.ShowDialog(this) == DialogResult.OK)
				doSaveAsCSV(saveFileDialog.FileName);
		}

		private void filePageSetupButton_Click(object sender, EventArgs e)
		{
			doPageSetup();
		}

		private void filePrintButton_Click(object sender, EventArgs e)
		{
			doPrint();
		}

		private void filePrintPreviewButton_Click(object sender, EventArgs e)
		{
			doPrintPreview();
		}

		/// <summary>
		/// Only sets the flag; the running work stops at its next showProgress call that allows
		/// cancelling.
		/// </summary>
		private void statusCancelButton_Click(object sender, EventArgs e)
		{
			m_cancel = true;
		}

		private void fileExitButton_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Asks the grid to log a user in and add a note; a failure replaces the grid with the
		/// error text, and success restores the grid.
		/// </summary>
		private void noteAddButton_Click(object sender, EventArgs e)
		{
			string errorText = "";
			if (!auditDataGrid.promptUserLoginQueryAndAddUserNote(this, m_com, m_sc, helpfile, ref errorText))
				reportError(errorText);
			else
				clearError();
		}

		/// <summary>
		/// SPECIFIED can't be picked directly, so the combo reverts to the current type. For
		/// THIS_DAY and SINCE the end-now box is cleared before the controls are read.
		/// </summary>
		private void periodPredefinedCombo_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (m_ignoreFilterEvents == 0)
			{
				AuditTrailPeriod.TypeDisplayItem typeItem =
					periodPredefinedCombo.SelectedItem as AuditTrailPeriod.TypeDisplayItem;
				if (typeItem != null && m_activeFilter.m_auditPeriod.periodType != typeItem.periodType)
				{
					if (typeItem.periodType == AuditTrailPeriod.PERIODTYPE.SPECIFIED)
					{
						AuditTrailPeriod.selectDisplayItemInCombobox(
							periodPredefinedCombo, m_activeFilter.m_auditPeriod.periodType);
						return;
					}
					if (typeItem.periodType == AuditTrailPeriod.PERIODTYPE.THIS_DAY ||
						typeItem.periodType == AuditTrailPeriod.PERIODTYPE.SINCE)
						periodEndNowCheck.Checked = false;
					// Forced, because the period type changed even if the read filter compares as
					// equal; the deferred timer then resyncs the controls after this event
					// returns.
					getActiveFilterFromControlsAndApply(true);
					updateGUIFromFilterTimer.Start();
				}
			}
		}

		private void periodUTCCheck_Click(object sender, EventArgs e)
		{
			if (m_ignoreFilterEvents == 0)
			{
				getActiveFilterFromControlsAndApply(true);
				updateGUIFromFilterTimer.Start();
			}
		}

		/// <summary>
		/// Not forced, so the filter is applied only when getFilterFromControls finds a real
		/// change.
		/// </summary>
		private void periodStartDate_ValueChanged(object sender, EventArgs e)
		{
			if (m_ignoreFilterEvents == 0)
			{
				getActiveFilterFromControlsAndApply(false);
			}
		}

		private void periodStartTime_ValueChanged(object sender, EventArgs e)
		{
			if (m_ignoreFilterEvents == 0)
			{
				getActiveFilterFromControlsAndApply(false);
			}
		}

		private void periodSpan_ValueChanged(object sender, EventArgs e)
		{
			if (m_ignoreFilterEvents == 0)
			{
				getActiveFilterFromControlsAndApply(false);
			}
		}

		/// <summary>
		/// Zeroes the span and reapplies, but only when the current period type uses a span.
		/// </summary>
		private void periodSpanResetButton_Click(object sender, EventArgs e)
		{
			if (m_activeFilter.m_auditPeriod.shouldPeriodTimeSpanBeEnabled())
			{
				periodSpan.Value = new TimeSpan(0L);
				getActiveFilterFromControlsAndApply(false);
			}
		}

		private void periodEndDate_ValueChanged(object sender, EventArgs e)
		{
			if (m_ignoreFilterEvents == 0)
			{
				getActiveFilterFromControlsAndApply(false);
			}
		}

		private void periodEndTime_ValueChanged(object sender, EventArgs e)
		{
			if (m_ignoreFilterEvents == 0)
			{
				getActiveFilterFromControlsAndApply(false);
			}
		}

		/// <summary>
		/// The timer resync rewrites the end date and time, whose enabled state depends on the
		/// end-now box.
		/// </summary>
		private void periodEndNowCheck_Click(object sender, EventArgs e)
		{
			if (m_ignoreFilterEvents == 0)
			{
				getActiveFilterFromControlsAndApply(false);
				updateGUIFromFilterTimer.Start();
			}
		}

		/// <summary>
		/// Choosing the All entry at index 0 clears the selection to -1 under the guard. The filter
		/// is reapplied only when the resulting type differs from the active one.
		/// </summary>
		private void filterTypeCombo_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (m_ignoreFilterEvents == 0)
			{
				m_ignoreFilterEvents++;
				AuditTrailDefns.AUDITTRAILTYPE selectedType = 0;
				if (filterTypeCombo.SelectedIndex <= 0)
					filterTypeCombo.SelectedIndex = -1;
				else
					selectedType = (AuditTrailDefns.AUDITTRAILTYPE)filterTypeCombo.SelectedIndex;
				m_ignoreFilterEvents--;

				if (selectedType != m_activeFilter.m_auditType)
					getActiveFilterFromControlsAndApply(false);
				updateGUIFromFilterTimer.Start();
			}
		}

		/// <summary>
		/// Compares the trimmed text, with the All entry counted as empty, to the active value, so
		/// the grid isn't refilled when the text differs only by spaces or by naming All. The same
		/// pattern is used for object, station, user and approved-by.
		/// </summary>
		private void filterAreaCombo_ComboBoxTextChanged(object sender, EventArgs e)
		{
			if (m_ignoreFilterEvents == 0)
			{
				string selectedText = filterAreaCombo.Text.Trim();
				if (selectedText == Properties.Resources.IDS_FILTER_ALL)
					selectedText = "";
				if (selectedText != m_activeFilter.m_areaName)
					getActiveFilterFromControlsAndApply(false);
				updateGUIFromFilterTimer.Start();
			}
		}

		private void filterObjectCombo_ComboBoxTextChanged(object sender, EventArgs e)
		{
			if (m_ignoreFilterEvents == 0)
			{
				string selectedText = filterObjectCombo.Text.Trim();
				if (selectedText == Properties.Resources.IDS_FILTER_ALL)
					selectedText = "";
				if (selectedText != m_activeFilter.m_objectID)
					getActiveFilterFromControlsAndApply(false);
				updateGUIFromFilterTimer.Start();
			}
		}

		private void filterObjectBrowse_Click(object sender, EventArgs e)
		{
			// The refresh timer is paused while the browse dialog is open and restarted after it
			// closes, unless the list is frozen.
			refreshTimer.Stop();
			ObjBrowseDlg objBrowseDlg = new ObjBrowseDlg(m_conf, m_dbg,
				BROWSEPANE.DETAILS, helpfile);
			// A selection with the same name as the current object leaves the combo as it is. A
			// new name is added to the list first so it can be shown as an item.
			if (DialogResult.OK == objBrowseDlg.ShowDialog())
			{
				Element sel = m_conf.Felms[objBrowseDlg.selection.oan];
				if (sel.name != m_activeFilter.m_objectID)
				{
					if (filterObjectCombo.Items.IndexOf(sel.name) < 0)
						filterObjectCombo.Items.Add(sel.name);

					filterObjectCombo.Text = sel.name;
				}
			}
			if (!m_frozen)
				refreshTimer.Start();
		}

		private void filterStationCombo_ComboBoxTextChanged(object sender, EventArgs e)
		{
			if (m_ignoreFilterEvents == 0)
			{
				string selectedText = filterStationCombo.Text.Trim();
				if (selectedText == Properties.Resources.IDS_FILTER_ALL)
					selectedText = "";
				if (selectedText != m_activeFilter.m_stationName)
					getActiveFilterFromControlsAndApply(false);
				updateGUIFromFilterTimer.Start();
			}
		}

		private void filterUserCombo_ComboBoxTextChanged(object sender, EventArgs e)
		{
			if (m_ignoreFilterEvents == 0)
			{
				string selectedText = filterUserCombo.Text.Trim();
				if (selectedText == Properties.Resources.IDS_FILTER_ALL)
					selectedText = "";
				if (selectedText != m_activeFilter.m_userName)
					getActiveFilterFromControlsAndApply(false);
				updateGUIFromFilterTimer.Start();
			}
		}

		private void filterApprovedCombo_ComboBoxTextChanged(object sender, EventArgs e)
		{
			if (m_ignoreFilterEvents == 0)
			{
				string selectedText = filterApprovedCombo.Text.Trim();
				if (selectedText == Properties.Resources.IDS_FILTER_ALL)
					selectedText = "";
				if (selectedText != m_activeFilter.m_approvedBy)
					getActiveFilterFromControlsAndApply(false);
				updateGUIFromFilterTimer.Start();
			}
		}

		/// <summary>
		/// Replaces the active filter with a new empty one instead of copying into it, so saved
		/// views and earlier copies stay unchanged; the controls are reset under the guard, and the
		/// grid is filled afterward.
		/// </summary>
		private void filterClearButton_Click(object sender, EventArgs e)
		{
			m_activeFilter = new AuditTrailFilter();
			m_ignoreFilterEvents++;
			setControlsFromFilter(m_activeFilter);
			m_ignoreFilterEvents--;
			applyFilter(m_activeFilter);
		}

		/// <summary>
		/// One-shot resync, started by change handlers so the controls are rewritten on a later
		/// timer message, after the control that fired the event has finished its own processing.
		/// </summary>
		private void updateGUIFromFilterTimer_Tick(object sender, EventArgs e)
		{
			updateGUIFromFilterTimer.Stop();
			m_ignoreFilterEvents++;
			setControlsFromFilter(m_activeFilter);
			m_ignoreFilterEvents--;
		}

		/// <summary>
		/// After a name is given, the file is written locally, then sent to the data server, and
		/// the combo is refilled under the guard so selecting the new entry doesn't apply a view.
		/// </summary>
		private void viewsSaveAsButton_Click(object sender, EventArgs e)
		{
			if (m_filterFile.queryNameAndSaveAsNewFilter(this, helpfile, m_activeFilter))
			{
				m_ignoreFilterEvents++;
				m_filterFile.saveToFile();
				if (!m_filterFile.sendFilterFileToDataServer(m_conf, m_dbg))
					MessageBoxUtils.showError(this, this.Text, Properties.Resources.IDS_ERR_DATASERVER_FILE);
				m_filterFile.populateToCombobox(viewsSavedCombo, m_activeFilter, true);
				m_ignoreFilterEvents--;
			}
		}

		/// <summary>
		/// Acts only when the selected view is the active one; the local file is written before
		/// being sent, and a failed send is reported but the local copy keeps the change.
		/// </summary>
		private void viewsUpdateButton_Click(object sender, EventArgs e)
		{
			if ((string)viewsSavedCombo.SelectedItem == m_activeFilter.m_filterName &&
				m_filterFile.updateFilter(m_activeFilter))
			{
				m_filterFile.saveToFile();
				if (!m_filterFile.sendFilterFileToDataServer(m_conf, m_dbg))
					MessageBoxUtils.showError(this, this.Text, Properties.Resources.IDS_ERR_DATASERVER_FILE);
			}
		}

		/// <summary>
		/// Needs the view to be the active one, the user's Yes and a successful delete, in that
		/// order, before the file is saved, sent and the combo refilled.
		/// </summary>
		private void viewsDeleteButton_Click(object sender, EventArgs e)
		{
			if ((string)viewsSavedCombo.SelectedItem == m_activeFilter.m_filterName &&
				MessageBoxUtils.showQuery(this, MessageBoxButtons.YesNo,
					this.Text,
					String.Format(Properties.Resources.IDS_FILTER_DELETE_QUERY, m_activeFilter.m_filterName)) == DialogResult.Yes &&
				m_filterFile.deleteFilter(m_activeFilter))
			{
				m_ignoreFilterEvents++;
				m_filterFile.saveToFile();
				if (!m_filterFile.sendFilterFileToDataServer(m_conf, m_dbg))
					MessageBoxUtils.showError(this, this.Text, Properties.Resources.IDS_ERR_DATASERVER_FILE);
				m_filterFile.populateToCombobox(viewsSavedCombo, m_activeFilter, true);
				m_ignoreFilterEvents--;
			}
		}

		private void viewsMakeDefaultButton_Click(object sender, EventArgs e)
		{
			if ((string)viewsSavedCombo.SelectedItem == m_activeFilter.m_filterName &&
				m_filterFile.setDefaultFilter(m_activeFilter))
			{
				m_filterFile.saveToFile();
				if (!m_filterFile.sendFilterFileToDataServer(m_conf, m_dbg))
					MessageBoxUtils.showError(this, this.Text, Properties.Resources.IDS_ERR_DATASERVER_FILE);
			}
		}

		/// <summary>
		/// Applies the chosen saved view by copying it into m_activeFilter, then fills the controls
		/// from that copy. A name with no matching view only updates the buttons.
		/// </summary>
		private void viewsSavedCombo_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (m_ignoreFilterEvents == 0)
			{
				string selectedText = viewsSavedCombo.SelectedItem as string;
				AuditTrailFilter theFilter = m_filterFile.getFilterByName(selectedText);
				if (theFilter != null)
				{
					applyFilter(theFilter);
					setControlsFromFilter(m_activeFilter);
				}
				updateControls();
			}
		}

		/// <summary>
		/// Loads the local file into a new object and switches to it only when its content differs,
		/// so an unchanged download doesn't refill the combo. Invoke is used when this runs off the
		/// UI thread, because the combo must be filled there.
		/// </summary>
		private void filterFileChanged()
		{
			AuditTrailFilterFile newFilterFile = new AuditTrailFilterFile(m_fileName);
			if (newFilterFile.loadFromFile())
			{
				if (!newFilterFile.isEqual(m_filterFile))
				{
					m_ignoreFilterEvents++;
					m_filterFile = newFilterFile;
					if (InvokeRequired)
					{
						this.Invoke(new AuditTrailFilterFile.invokePopulateToCombobox(m_filterFile.populateToCombobox),
							viewsSavedCombo, m_activeFilter, true);
					}
					else
						m_filterFile.populateToCombobox(viewsSavedCombo, m_activeFilter, true);
					m_ignoreFilterEvents--;
				}
			}
		}

		private void buttonHelp_Click(object sender, EventArgs e)
		{
			IGSS.IgssHelp.ShowMainHelp(this, helpfile);
		}

		#endregion

		#region Windows Form Designer generated code

		/// <summary>
		/// Builds the ribbon, the status bar, the grid panel and the print objects, and wires every
		/// event handler used above; the update timer gets an interval of 1 so its resync runs as
		/// soon as the current message is done.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			this.ribbonControl = new RibbonControl();
			this.ribbonPanel = new RibbonPanel();
			this.noteRibbonBar = new RibbonBar();
			this.noteAddButton = new ButtonItem();
			this.contentsRibbonBar = new RibbonBar();
			this.contentsContainer = new ItemContainer();
			this.contentsRefreshButton = new ButtonItem();
			this.contentsFreezeCheck = new CheckBoxItem();
			this.periodRibbonBar = new RibbonBar();
			this.periodStartDate = new DateTimePicker();
			this.periodStartTime = new DateTimePicker();
			this.periodSpan = new TimeSpanPicker();
			this.periodEndDate = new DateTimePicker();
			this.periodEndTime = new DateTimePicker();
			this.periodPredefinedContainer = new ItemContainer();
			this.periodPredefinedTopContainer = new ItemContainer();
			this.periodPredefinedCombo = new ComboBoxItem();
			this.periodPredefinedCenterContainer = new ItemContainer();
			this.periodUTCCheck = new CheckBoxItem();
			this.periodPredefinedBottomContainer = new ItemContainer();
			this.periodSettingsContainer = new ItemContainer();
			this.periodSettingsStartContainer = new ItemContainer();
			this.periodStartLabel = new LabelItem();
			this.periodStartDateControlContainer = new ControlContainerItem();
			this.periodStartTimeControlContainer = new ControlContainerItem();
			this.periodSettingsSpanContainer = new ItemContainer();
			this.periodSpanLabel = new LabelItem();
			this.periodSpanControlContainerItem = new ControlContainerItem();
			this.periodSpanResetButton = new ButtonItem();
			this.periodSettingsEndContainer = new ItemContainer();
			this.periodEndLabel = new LabelItem();
			this.periodEndDateControlContainer = new ControlContainerItem();
			this.periodEndTimeControlContainer = new ControlContainerItem();
			this.periodEndNowCheck = new CheckBoxItem();
			this.filterRibbonBar = new RibbonBar();
			this.filterLeftContainer = new ItemContainer();
			this.filterTypeContainer = new ItemContainer();
			this.filterTypeLabel = new LabelItem();
			this.filterTypeCombo = new ComboBoxItem();
			this.filterAreaContainer = new ItemContainer();
			this.filterAreaLabel = new LabelItem();
			this.filterAreaCombo = new ComboBoxItem();
			this.filterObjectContainer = new ItemContainer();
			this.filterObjectLabel = new LabelItem();
			this.filterObjectCombo = new ComboBoxItem();
			this.filterObjectBrowse = new ButtonItem();
			this.filterRightContainer = new ItemContainer();
			this.filterStationContainer = new ItemContainer();
			this.filterStationLabel = new LabelItem();
			this.filterStationCombo = new ComboBoxItem();
			this.filterUserContainer = new ItemContainer();
			this.filterUserLabel = new LabelItem();
			this.filterUserCombo = new ComboBoxItem();
			this.filterApprovedContainer = new ItemContainer();
			this.filterApprovedLabel = new LabelItem();
			this.filterApprovedCombo = new ComboBoxItem();
			this.filterClearButton = new ButtonItem();
			this.viewsRibbonBar = new RibbonBar();
			this.viewsLeftContainer = new ItemContainer();
			this.viewsSaveAsButton = new ButtonItem();
			this.viewsUpdateButton = new ButtonItem();
			this.viewsDeleteButton = new ButtonItem();
			this.viewsMakeDefaultButton = new ButtonItem();
			this.viewsRightContainer = new ItemContainer();
			this.viewsSavedCombo = new ComboBoxItem();
			this.fileButton = new Office2007StartButton();
			this.fileMenuContainer = new ItemContainer();
			this.fileMenuTwoColumnContainer = new ItemContainer();
			this.fileMenuItemsContainer = new ItemContainer();
			this.fileSaveAsCSVButton = new ButtonItem();
			this.filePageSetupButton = new ButtonItem();
			this.filePrintButton = new ButtonItem();
			this.filePrintPreviewButton = new ButtonItem();
			this.fileMenuBottomContainer = new ItemContainer();
			this.fileExitButton = new ButtonItem();
			this.ribbonTabHome = new RibbonTabItem();
			this.buttonHelp = new ButtonItem();
			this.statusBar = new Bar();
			this.statusDummyButton = new ButtonItem();
			this.statusProgressBar = new ProgressBarItem();
			this.statusCancelButton = new ButtonItem();
			this.statusTextLabel = new LabelItem();
			this.checkBoxItem1 = new CheckBoxItem();
			this.comboBoxItem2 = new ComboBoxItem();
			this.clientPanel = new System.Windows.Forms.Panel();
			this.auditTrailPanel = new System.Windows.Forms.Panel();
			this.auditDataGrid = new AuditTrailDataGrid();
			this.refreshTimer = new System.Windows.Forms.Timer(this.components);
			this.updateGUIFromFilterTimer = new System.Windows.Forms.Timer(this.components);
			this.pageSetupDialog = new PageSetupDialog();
			this.printDocument = new PrintDocument();
			this.printDialog = new PrintDialog();
			this.printPreviewDialog = new PrintPreviewDialog();
			this.superTooltip = new SuperTooltip();
			this.styleManager = new StyleManager(this.components);
			this.saveFileDialog = new SaveFileDialog();
			this.cultureManager = new CultureManager(this.components);
			this.textException = new System.Windows.Forms.TextBox();
			this.ribbonControl.SuspendLayout();
			this.ribbonPanel.SuspendLayout();
			this.periodRibbonBar.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.statusBar)).BeginInit();
			this.clientPanel.SuspendLayout();
			this.auditTrailPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// ribbonControl
			// 
			this.ribbonControl.AutoExpand = false;
			this.ribbonControl.BackgroundStyle.Class = "";
			this.ribbonControl.BackgroundStyle.CornerType = eCornerType.Square;
			this.ribbonControl.CanCustomize = false;
			this.ribbonControl.CaptionVisible = true;
			this.ribbonControl.Controls.Add(this.ribbonPanel);
			resources.ApplyResources(this.ribbonControl, "ribbonControl");
			this.ribbonControl.Items.AddRange(new BaseItem[] {
				this.fileButton,
				this.ribbonTabHome,
				this.buttonHelp});
			this.ribbonControl.KeyTipsEnabled = false;
			this.ribbonControl.KeyTipsFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.ribbonControl.Name = "ribbonControl";
			this.ribbonControl.Style = eDotNetBarStyle.StyleManagerControlled;
			this.ribbonControl.TabGroupHeight = 14;
			this.ribbonControl.SelectedRibbonTabChanged += new EventHandler(this.ribbonControl_SelectedRibbonTabChanged);
			// 
			// ribbonPanel
			// 
			this.ribbonPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			this.ribbonPanel.Controls.Add(this.noteRibbonBar);
			this.ribbonPanel.Controls.Add(this.contentsRibbonBar);
			this.ribbonPanel.Controls.Add(this.periodRibbonBar);
			this.ribbonPanel.Controls.Add(this.filterRibbonBar);
			this.ribbonPanel.Controls.Add(this.viewsRibbonBar);
			resources.ApplyResources(this.ribbonPanel, "ribbonPanel");
			this.ribbonPanel.Name = "ribbonPanel";
			this.ribbonPanel.Style.Class = "";
			this.ribbonPanel.Style.CornerType = eCornerType.Square;
			this.ribbonPanel.StyleMouseDown.Class = "";
			this.ribbonPanel.StyleMouseDown.CornerType = eCornerType.Square;
			this.ribbonPanel.StyleMouseOver.Class = "";
			this.ribbonPanel.StyleMouseOver.CornerType = eCornerType.Square;
			// 
			// noteRibbonBar
			// 
			this.noteRibbonBar.AutoOverflowEnabled = false;
			this.noteRibbonBar.BackgroundMouseOverStyle.Class = "";
			this.noteRibbonBar.BackgroundMouseOverStyle.CornerType = eCornerType.Square;
			this.noteRibbonBar.BackgroundStyle.Class = "";
			this.noteRibbonBar.BackgroundStyle.CornerType = eCornerType.Square;
			this.noteRibbonBar.ContainerControlProcessDialogKey = true;
			resources.ApplyResources(this.noteRibbonBar, "noteRibbonBar");
			this.noteRibbonBar.Items.AddRange(new BaseItem[] {
				this.noteAddButton});
			this.noteRibbonBar.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
			this.noteRibbonBar.Name = "noteRibbonBar";
			this.noteRibbonBar.Style = eDotNetBarStyle.StyleManagerControlled;
			this.noteRibbonBar.TitleStyle.Class = "";
			this.noteRibbonBar.TitleStyle.CornerType = eCornerType.Square;
			this.noteRibbonBar.TitleStyleMouseOver.Class = "";
			this.noteRibbonBar.TitleStyleMouseOver.CornerType = eCornerType.Square;
			// 
			// noteAddButton
			// 
			this.noteAddButton.ButtonStyle = eButtonStyle.ImageAndText;
			this.noteAddButton.Image = Properties.Resources.MENU_ADD_NOTE_32x32;
			this.noteAddButton.ImagePaddingVertical = 9;
			this.noteAddButton.ImagePosition = eImagePosition.Top;
			this.noteAddButton.Name = "noteAddButton";
			this.noteAddButton.Shortcuts.Add(eShortcut.CtrlN);
			this.superTooltip.SetSuperTooltip(this.noteAddButton, new SuperTooltipInfo(resources.GetString("noteAddButton.SuperTooltip"), resources.GetString("noteAddButton.SuperTooltip1"), resources.GetString("noteAddButton.SuperTooltip2"), null, null, ((eTooltipColor)(resources.GetObject("noteAddButton.SuperTooltip3")))));
			resources.ApplyResources(this.noteAddButton, "noteAddButton");
			this.noteAddButton.Click += new EventHandler(this.noteAddButton_Click);
			// 
			// contentsRibbonBar
			// 
			this.contentsRibbonBar.AutoOverflowEnabled = false;
			this.contentsRibbonBar.BackgroundMouseOverStyle.Class = "";
			this.contentsRibbonBar.BackgroundMouseOverStyle.CornerType = eCornerType.Square;
			this.contentsRibbonBar.BackgroundStyle.Class = "";
			this.contentsRibbonBar.BackgroundStyle.CornerType = eCornerType.Square;
			this.contentsRibbonBar.ContainerControlProcessDialogKey = true;
			resources.ApplyResources(this.contentsRibbonBar, "contentsRibbonBar");
			this.contentsRibbonBar.Items.AddRange(new BaseItem[] {
				this.contentsContainer});
			this.contentsRibbonBar.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
			this.contentsRibbonBar.Name = "contentsRibbonBar";
			this.contentsRibbonBar.Style = eDotNetBarStyle.StyleManagerControlled;
			this.contentsRibbonBar.TitleStyle.Class = "";
			this.contentsRibbonBar.TitleStyle.CornerType = eCornerType.Square;
			this.contentsRibbonBar.TitleStyleMouseOver.Class = "";
			this.contentsRibbonBar.TitleStyleMouseOver.CornerType = eCornerType.Square;
			// 
			// contentsContainer
			// 
			this.contentsContainer.BackgroundStyle.Class = "";
			this.contentsContainer.BackgroundStyle.CornerType = eCornerType.Square;
			this.contentsContainer.LayoutOrientation = eOrientation.Vertical;
			this.contentsContainer.Name = "contentsContainer";
			this.contentsContainer.SubItems.AddRange(new BaseItem[] {
				this.contentsRefreshButton,
				this.contentsFreezeCheck});
			// 
			// contentsRefreshButton
			// 
			this.contentsRefreshButton.ButtonStyle = eButtonStyle.ImageAndText;
			this.contentsRefreshButton.Image = Properties.Resources.MENU_REFRESH_32x32;
			this.contentsRefreshButton.ImageFixedSize = new Size(32, 32);
			this.contentsRefreshButton.Name = "contentsRefreshButton";
			this.contentsRefreshButton.Shortcuts.Add(eShortcut.F5);
			this.superTooltip.SetSuperTooltip(this.contentsRefreshButton, new SuperTooltipInfo(resources.GetString("contentsRefreshButton.SuperTooltip"), resources.GetString("contentsRefreshButton.SuperTooltip1"), resources.GetString("contentsRefreshButton.SuperTooltip2"), null, null, ((eTooltipColor)(resources.GetObject("contentsRefreshButton.SuperTooltip3")))));
			resources.ApplyResources(this.contentsRefreshButton, "contentsRefreshButton");
			this.contentsRefreshButton.Click += new EventHandler(this.contentsRefreshButton_Click);
			// 
			// contentsFreezeCheck
			// 
			this.contentsFreezeCheck.Name = "contentsFreezeCheck";
			this.contentsFreezeCheck.Shortcuts.Add(eShortcut.CtrlF);
			this.superTooltip.SetSuperTooltip(this.contentsFreezeCheck, new SuperTooltipInfo(resources.GetString("contentsFreezeCheck.SuperTooltip"), resources.GetString("contentsFreezeCheck.SuperTooltip1"), resources.GetString("contentsFreezeCheck.SuperTooltip2"), null, null, ((eTooltipColor)(resources.GetObject("contentsFreezeCheck.SuperTooltip3")))));
			resources.ApplyResources(this.contentsFreezeCheck, "contentsFreezeCheck");
			this.contentsFreezeCheck.Click += new EventHandler(this.contentsFreezeCheck_Click);
			// 
			// periodRibbonBar
			// 
			this.periodRibbonBar.AutoOverflowEnabled = false;
			this.periodRibbonBar.BackgroundMouseOverStyle.Class = "";
			this.periodRibbonBar.BackgroundMouseOverStyle.CornerType = eCornerType.Square;
			this.periodRibbonBar.BackgroundStyle.Class = "";
			this.periodRibbonBar.BackgroundStyle.CornerType = eCornerType.Square;
			this.periodRibbonBar.ContainerControlProcessDialogKey = true;
			this.periodRibbonBar.Controls.Add(this.periodStartDate);
			this.periodRibbonBar.Controls.Add(this.periodStartTime);
			this.periodRibbonBar.Controls.Add(this.periodSpan);
			this.periodRibbonBar.Controls.Add(this.periodEndDate);
			this.periodRibbonBar.Controls.Add(this.periodEndTime);
			resources.ApplyResources(this.periodRibbonBar, "periodRibbonBar");
			this.periodRibbonBar.Items.AddRange(new BaseItem[] {
				this.periodPredefinedContainer,
				this.periodSettingsContainer});
			this.periodRibbonBar.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
			this.periodRibbonBar.Name = "periodRibbonBar";
			this.periodRibbonBar.Style = eDotNetBarStyle.StyleManagerControlled;
			this.periodRibbonBar.TitleStyle.Class = "";
			this.periodRibbonBar.TitleStyle.CornerType = eCornerType.Square;
			this.periodRibbonBar.TitleStyleMouseOver.Class = "";
			this.periodRibbonBar.TitleStyleMouseOver.CornerType = eCornerType.Square;
			// 
			// periodStartDate
			// 
			this.periodStartDate.Format = DateTimePickerFormat.Short;
			resources.ApplyResources(this.periodStartDate, "periodStartDate");
			this.periodStartDate.Name = "periodStartDate";
			this.superTooltip.SetSuperTooltip(this.periodStartDate, new SuperTooltipInfo(resources.GetString("periodStartDate.SuperTooltip"), resources.GetString("periodStartDate.SuperTooltip1"), resources.GetString("periodStartDate.SuperTooltip2"), null, null, ((eTooltipColor)(resources.GetObject("periodStartDate.SuperTooltip3")))));
			this.periodStartDate.ValueChanged += new EventHandler(this.periodStartDate_ValueChanged);
			// 
			// periodStartTime
			// 
			this.periodStartTime.Format = DateTimePickerFormat.Time;
			resources.ApplyResources(this.periodStartTime, "periodStartTime");
			this.periodStartTime.Name = "periodStartTime";
			this.periodStartTime.ShowUpDown = true;
			this.superTooltip.SetSuperTooltip(this.periodStartTime, new SuperTooltipInfo(resources.GetString("periodStartTime.SuperTooltip"), resources.GetString("periodStartTime.SuperTooltip1"), resources.GetString("periodStartTime.SuperTooltip2"), null, null, ((eTooltipColor)(resources.GetObject("periodStartTime.SuperTooltip3")))));
			this.periodStartTime.ValueChanged += new EventHandler(this.periodStartTime_ValueChanged);
			// 
			// periodSpan
			// 
			resources.ApplyResources(this.periodSpan, "periodSpan");
			this.periodSpan.Name = "periodSpan";
			this.superTooltip.SetSuperTooltip(this.periodSpan, new SuperTooltipInfo(resources.GetString("periodSpan.SuperTooltip"), resources.GetString("periodSpan.SuperTooltip1"), resources.GetString("periodSpan.SuperTooltip2"), null, null, ((eTooltipColor)(resources.GetObject("periodSpan.SuperTooltip3")))));
			this.periodSpan.Value = TimeSpan.Parse("00:00:00");
			this.periodSpan.ValueChanged += new EventHandler(this.periodSpan_ValueChanged);
			// 
			// periodEndDate
			// 
			this.periodEndDate.Format = DateTimePickerFormat.Short;
			resources.ApplyResources(this.periodEndDate, "periodEndDate");
			this.periodEndDate.Name = "periodEndDate";
			this.superTooltip.SetSuperTooltip(this.periodEndDate, new SuperTooltipInfo(resources.GetString("periodEndDate.SuperTooltip"), resources.GetString("periodEndDate.SuperTooltip1"), resources.GetString("periodEndDate.SuperTooltip2"), null, null, ((eTooltipColor)(resources.GetObject("periodEndDate.SuperTooltip3")))));
			this.periodEndDate.ValueChanged += new EventHandler(this.periodEndDate_ValueChanged);
			// 
			// periodEndTime
			// 
			this.periodEndTime.Format = DateTimePickerFormat.Time;
			resources.ApplyResources(this.periodEndTime, "periodEndTime");
			this.periodEndTime.Name = "periodEndTime";
			this.periodEndTime.ShowUpDown = true;
			this.superTooltip.SetSuperTooltip(this.periodEndTime, new SuperTooltipInfo(resources.GetString("periodEndTime.SuperTooltip"), resources.GetString("periodEndTime.SuperTooltip1"), resources.GetString("periodEndTime.SuperTooltip2"), null, null, ((eTooltipColor)(resources.GetObject("periodEndTime.SuperTooltip3")))));
			this.periodEndTime.ValueChanged += new EventHandler(this.periodEndTime_ValueChanged);
			// 
			// periodPredefinedContainer
			// 
			this.periodPredefinedContainer.BackgroundStyle.Class = "";
			this.periodPredefinedContainer.BackgroundStyle.CornerType = eCornerType.Square;
			this.periodPredefinedContainer.LayoutOrientation = eOrientation.Vertical;
			this.periodPredefinedContainer.Name = "periodPredefinedContainer";
			this.periodPredefinedContainer.SubItems.AddRange(new BaseItem[] {
				this.periodPredefinedTopContainer,
				this.periodPredefinedCenterContainer,
				this.periodUTCCheck,
				this.periodPredefinedBottomContainer});
			// 
			// periodPredefinedTopContainer
			// 
			this.periodPredefinedTopContainer.BackgroundStyle.Class = "";
			this.periodPredefinedTopContainer.BackgroundStyle.CornerType = eCornerType.Square;
			this.periodPredefinedTopContainer.Name = "periodPredefinedTopContainer";
			this.periodPredefinedTopContainer.SubItems.AddRange(new BaseItem[] {
				this.periodPredefinedCombo});
			// 
			// periodPredefinedCombo
			// 
			this.periodPredefinedCombo.ComboWidth = 160;
			this.periodPredefinedCombo.DropDownHeight = 300;
			this.periodPredefinedCombo.ItemHeight = 14;
			this.periodPredefinedCombo.Name = "periodPredefinedCombo";
			this.superTooltip.SetSuperTooltip(this.periodPredefinedCombo, new SuperTooltipInfo(resources.GetString("periodPredefinedCombo.SuperTooltip"), resources.GetString("periodPredefinedCombo.SuperTooltip1"), resources.GetString("periodPredefinedCombo.SuperTooltip2"), null, null, ((eTooltipColor)(resources.GetObject("periodPredefinedCombo.SuperTooltip3")))));
			this.periodPredefinedCombo.SelectedIndexChanged += new EventHandler(this.periodPredefinedCombo_SelectedIndexChanged);
			// 
			// periodPredefinedCenterContainer
			// 
			this.periodPredefinedCenterContainer.BackgroundStyle.Class = "";
			this.periodPredefinedCenterContainer.BackgroundStyle.CornerType = eCornerType.Square;
			this.periodPredefinedCenterContainer.Name = "periodPredefinedCenterContainer";
			// 
			// periodUTCCheck
			// 
			this.periodUTCCheck.Name = "periodUTCCheck";
			this.periodUTCCheck.Shortcuts.Add(eShortcut.CtrlF);
			this.superTooltip.SetSuperTooltip(this.periodUTCCheck, new SuperTooltipInfo(resources.GetString("periodUTCCheck.SuperTooltip"), resources.GetString("periodUTCCheck.SuperTooltip1"), resources.GetString("periodUTCCheck.SuperTooltip2"), null, null, ((eTooltipColor)(resources.GetObject("periodUTCCheck.SuperTooltip3")))));
			resources.ApplyResources(this.periodUTCCheck, "periodUTCCheck");
			this.periodUTCCheck.Click += new EventHandler(this.periodUTCCheck_Click);
			// 
			// periodPredefinedBottomContainer
			// 
			this.periodPredefinedBottomContainer.BackgroundStyle.Class = "";
			this.periodPredefinedBottomContainer.BackgroundStyle.CornerType = eCornerType.Square;
			this.periodPredefinedBottomContainer.Name = "periodPredefinedBottomContainer";
			// 
			// periodSettingsContainer
			// 
			this.periodSettingsContainer.BackgroundStyle.Class = "";
			this.periodSettingsContainer.BackgroundStyle.CornerType = eCornerType.Square;
			this.periodSettingsContainer.LayoutOrientation = eOrientation.Vertical;
			this.periodSettingsContainer.Name = "periodSettingsContainer";
			this.periodSettingsContainer.SubItems.AddRange(new BaseItem[] {
				this.periodSettingsStartContainer,
				this.periodSettingsSpanContainer,
				this.periodSettingsEndContainer});
			// 
			// periodSettingsStartContainer
			// 
			this.periodSettingsStartContainer.BackgroundStyle.Class = "";
			this.periodSettingsStartContainer.BackgroundStyle.CornerType = eCornerType.Square;
			this.periodSettingsStartContainer.Name = "periodSettingsStartContainer";
			this.periodSettingsStartContainer.SubItems.AddRange(new BaseItem[] {
				this.periodStartLabel,
				this.periodStartDateControlContainer,
				this.periodStartTimeControlContainer});
			// 
			// periodStartLabel
			// 
			this.periodStartLabel.Name = "periodStartLabel";
			resources.ApplyResources(this.periodStartLabel, "periodStartLabel");
			this.periodStartLabel.TextAlignment = StringAlignment.Far;
			this.periodStartLabel.Width = 50;
			// 
			// periodStartDateControlContainer
			// 
			this.periodStartDateControlContainer.AllowItemResize = false;
			this.periodStartDateControlContainer.Control = this.periodStartDate;
			this.periodStartDateControlContainer.MenuVisibility = eMenuVisibility.VisibleAlways;
			this.periodStartDateControlContainer.Name = "periodStartDateControlContainer";
			// 
			// periodStartTimeControlContainer
			// 
			this.periodStartTimeControlContainer.AllowItemResize = false;
			this.periodStartTimeControlContainer.Control = this.periodStartTime;
			this.periodStartTimeControlContainer.MenuVisibility = eMenuVisibility.VisibleAlways;
			this.periodStartTimeControlContainer.Name = "periodStartTimeControlContainer";
			// 
			// periodSettingsSpanContainer
			// 
			this.periodSettingsSpanContainer.BackgroundStyle.Class = "";
			this.periodSettingsSpanContainer.BackgroundStyle.CornerType = eCornerType.Square;
			this.periodSettingsSpanContainer.Name = "periodSettingsSpanContainer";
			this.periodSettingsSpanContainer.SubItems.AddRange(new BaseItem[] {
				this.periodSpanLabel,
				this.periodSpanControlContainerItem,
				this.periodSpanResetButton});
			// 
			// periodSpanLabel
			// 
			this.periodSpanLabel.Name = "periodSpanLabel";
			resources.ApplyResources(this.periodSpanLabel, "periodSpanLabel");
			this.periodSpanLabel.TextAlignment = StringAlignment.Far;
			this.periodSpanLabel.Width = 50;
			// 
			// periodSpanControlContainerItem
			// 
			this.periodSpanControlContainerItem.AllowItemResize = false;
			this.periodSpanControlContainerItem.Control = this.periodSpan;
			this.periodSpanControlContainerItem.MenuVisibility = eMenuVisibility.VisibleAlways;
			this.periodSpanControlContainerItem.Name = "periodSpanControlContainerItem";
			// 
			// periodSpanResetButton
			// 
			this.periodSpanResetButton.ButtonStyle = eButtonStyle.ImageAndText;
			this.periodSpanResetButton.Name = "periodSpanResetButton";
			this.superTooltip.SetSuperTooltip(this.periodSpanResetButton, new SuperTooltipInfo(resources.GetString("periodSpanResetButton.SuperTooltip"), resources.GetString("periodSpanResetButton.SuperTooltip1"), resources.GetString("periodSpanResetButton.SuperTooltip2"), null, null, ((eTooltipColor)(resources.GetObject("periodSpanResetButton.SuperTooltip3")))));
			resources.ApplyResources(this.periodSpanResetButton, "periodSpanResetButton");
			this.periodSpanResetButton.Click += new EventHandler(this.periodSpanResetButton_Click);
			// 
			// periodSettingsEndContainer
			// 
			this.periodSettingsEndContainer.BackgroundStyle.Class = "";
			this.periodSettingsEndContainer.BackgroundStyle.CornerType = eCornerType.Square;
			this.periodSettingsEndContainer.Name = "periodSettingsEndContainer";
			this.periodSettingsEndContainer.SubItems.AddRange(new BaseItem[] {
				this.periodEndLabel,
				this.periodEndDateControlContainer,
				this.periodEndTimeControlContainer,
				this.periodEndNowCheck});
			// 
			// periodEndLabel
			// 
			this.periodEndLabel.Name = "periodEndLabel";
			resources.ApplyResources(this.periodEndLabel, "periodEndLabel");
			this.periodEndLabel.TextAlignment = StringAlignment.Far;
			this.periodEndLabel.Width = 50;
			// 
			// periodEndDateControlContainer
			// 
			this.periodEndDateControlContainer.AllowItemResize = false;
			this.periodEndDateControlContainer.Control = this.periodEndDate;
			this.periodEndDateControlContainer.MenuVisibility = eMenuVisibility.VisibleAlways;
			this.periodEndDateControlContainer.Name = "periodEndDateControlContainer";
			// 
			// periodEndTimeControlContainer
			// 
			this.periodEndTimeControlContainer.AllowItemResize = false;
			this.periodEndTimeControlContainer.Control = this.periodEndTime;
			this.periodEndTimeControlContainer.MenuVisibility = eMenuVisibility.VisibleAlways;
			this.periodEndTimeControlContainer.Name = "periodEndTimeControlContainer";
			// 
			// periodEndNowCheck
			// 
			this.periodEndNowCheck.Name = "periodEndNowCheck";
			this.superTooltip.SetSuperTooltip(this.periodEndNowCheck, new SuperTooltipInfo(resources.GetString("periodEndNowCheck.SuperTooltip"), resources.GetString("periodEndNowCheck.SuperTooltip1"), resources.GetString("periodEndNowCheck.SuperTooltip2"), null, null, ((eTooltipColor)(resources.GetObject("periodEndNowCheck.SuperTooltip3")))));
			resources.ApplyResources(this.periodEndNowCheck, "periodEndNowCheck");
			this.periodEndNowCheck.Click += new EventHandler(this.periodEndNowCheck_Click);
			// 
			// filterRibbonBar
			// 
			this.filterRibbonBar.AutoOverflowEnabled = false;
			this.filterRibbonBar.BackgroundMouseOverStyle.Class = "";
			this.filterRibbonBar.BackgroundMouseOverStyle.CornerType = eCornerType.Square;
			this.filterRibbonBar.BackgroundStyle.Class = "";
			this.filterRibbonBar.BackgroundStyle.CornerType = eCornerType.Square;
			this.filterRibbonBar.ContainerControlProcessDialogKey = true;
			resources.ApplyResources(this.filterRibbonBar, "filterRibbonBar");
			this.filterRibbonBar.Items.AddRange(new BaseItem[] {
				this.filterLeftContainer,
				this.filterRightContainer,
				this.filterClearButton});
			this.filterRibbonBar.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
			this.filterRibbonBar.Name = "filterRibbonBar";
			this.filterRibbonBar.Style = eDotNetBarStyle.StyleManagerControlled;
			this.filterRibbonBar.TitleStyle.Class = "";
			this.filterRibbonBar.TitleStyle.CornerType = eCornerType.Square;
			this.filterRibbonBar.TitleStyleMouseOver.Class = "";
			this.filterRibbonBar.TitleStyleMouseOver.CornerType = eCornerType.Square;
			// 
			// filterLeftContainer
			// 
			this.filterLeftContainer.BackgroundStyle.Class = "";
			this.filterLeftContainer.BackgroundStyle.CornerType = eCornerType.Square;
			this.filterLeftContainer.LayoutOrientation = eOrientation.Vertical;
			this.filterLeftContainer.Name = "filterLeftContainer";
			this.filterLeftContainer.SubItems.AddRange(new BaseItem[] {
				this.filterTypeContainer,
				this.filterAreaContainer,
				this.filterObjectContainer});
			// 
			// filterTypeContainer
			// 
			this.filterTypeContainer.BackgroundStyle.Class = "";
			this.filterTypeContainer.BackgroundStyle.CornerType = eCornerType.Square;
			this.filterTypeContainer.Name = "filterTypeContainer";
			this.filterTypeContainer.SubItems.AddRange(new BaseItem[] {
				this.filterTypeLabel,
				this.filterTypeCombo});
			// 
			// filterTypeLabel
			// 
			this.filterTypeLabel.Name = "filterTypeLabel";
			resources.ApplyResources(this.filterTypeLabel, "filterTypeLabel");
			this.filterTypeLabel.TextAlignment = StringAlignment.Far;
			this.filterTypeLabel.Width = 40;
			// 
			// filterTypeCombo
			// 
			this.filterTypeCombo.ComboWidth = 100;
			this.filterTypeCombo.DropDownHeight = 106;
			this.filterTypeCombo.ItemHeight = 14;
			this.filterTypeCombo.Name = "filterTypeCombo";
			this.superTooltip.SetSuperTooltip(this.filterTypeCombo, new SuperTooltipInfo(resources.GetString("filterTypeCombo.SuperTooltip"), resources.GetString("filterTypeCombo.SuperTooltip1"), resources.GetString("filterTypeCombo.SuperTooltip2"), null, null, ((eTooltipColor)(resources.GetObject("filterTypeCombo.SuperTooltip3")))));
			this.filterTypeCombo.SelectedIndexChanged += new EventHandler(this.filterTypeCombo_SelectedIndexChanged);
			// 
			// filterAreaContainer
			// 
			this.filterAreaContainer.BackgroundStyle.Class = "";
			this.filterAreaContainer.BackgroundStyle.CornerType = eCornerType.Square;
			this.filterAreaContainer.Name = "filterAreaContainer";
			this.filterAreaContainer.SubItems.AddRange(new BaseItem[] {
				this.filterAreaLabel,
				this.filterAreaCombo});
			// 
			// filterAreaLabel
			// 
			this.filterAreaLabel.Name = "filterAreaLabel";
			resources.ApplyResources(this.filterAreaLabel, "filterAreaLabel");
			this.filterAreaLabel.TextAlignment = StringAlignment.Far;
			this.filterAreaLabel.Width = 40;
			// 
			// filterAreaCombo
			// 
			this.filterAreaCombo.ComboWidth = 100;
			this.filterAreaCombo.DropDownHeight = 106;
			this.filterAreaCombo.DropDownStyle = ComboBoxStyle.DropDown;
			this.filterAreaCombo.ItemHeight = 14;
			this.filterAreaCombo.Name = "filterAreaCombo";
			this.superTooltip.SetSuperTooltip(this.filterAreaCombo, new SuperTooltipInfo(resources.GetString("filterAreaCombo.SuperTooltip"), resources.GetString("filterAreaCombo.SuperTooltip1"), resources.GetString("filterAreaCombo.SuperTooltip2"), null, null, ((eTooltipColor)(resources.GetObject("filterAreaCombo.SuperTooltip3")))));
			this.filterAreaCombo.ComboBoxTextChanged += new EventHandler(this.filterAreaCombo_ComboBoxTextChanged);
			// 
			// filterObjectContainer
			// 
			this.filterObjectContainer.BackgroundStyle.Class = "";
			this.filterObjectContainer.BackgroundStyle.CornerType = eCornerType.Square;
			this.filterObjectContainer.Name = "filterObjectContainer";
			this.filterObjectContainer.SubItems.AddRange(new BaseItem[] {
				this.filterObjectLabel,
				this.filterObjectCombo,
				this.filterObjectBrowse});
			// 
			// filterObjectLabel
			// 
			this.filterObjectLabel.Name = "filterObjectLabel";
			resources.ApplyResources(this.filterObjectLabel, "filterObjectLabel");
			this.filterObjectLabel.TextAlignment = StringAlignment.Far;
			this.filterObjectLabel.Width = 40;
			// 
			// filterObjectCombo
			// 
			this.filterObjectCombo.ComboWidth = 80;
			this.filterObjectCombo.DropDownHeight = 106;
			this.filterObjectCombo.DropDownStyle = ComboBoxStyle.DropDown;
			this.filterObjectCombo.ItemHeight = 14;
			this.filterObjectCombo.Name = "filterObjectCombo";
			this.superTooltip.SetSuperTooltip(this.filterObjectCombo, new SuperTooltipInfo(resources.GetString("filterObjectCombo.SuperTooltip"), resources.GetString("filterObjectCombo.SuperTooltip1"), resources.GetString("filterObjectCombo.SuperTooltip2"), null, null, ((eTooltipColor)(resources.GetObject("filterObjectCombo.SuperTooltip3")))));
			this.filterObjectCombo.ComboBoxTextChanged += new EventHandler(this.filterObjectCombo_ComboBoxTextChanged);
			// 
			// filterObjectBrowse
			// 
			this.filterObjectBrowse.Name = "filterObjectBrowse";
			resources.ApplyResources(this.filterObjectBrowse, "filterObjectBrowse");
			this.filterObjectBrowse.Click += new EventHandler(this.filterObjectBrowse_Click);
			// 
			// filterRightContainer
			// 
			this.filterRightContainer.BackgroundStyle.Class = "";
			this.filterRightContainer.BackgroundStyle.CornerType = eCornerType.Square;
			this.filterRightContainer.LayoutOrientation = eOrientation.Vertical;
			this.filterRightContainer.Name = "filterRightContainer";
			this.filterRightContainer.SubItems.AddRange(new BaseItem[] {
				this.filterStationContainer,
				this.filterUserContainer,
				this.filterApprovedContainer});
			// 
			// filterStationContainer
			// 
			this.filterStationContainer.BackgroundStyle.Class = "";
			this.filterStationContainer.BackgroundStyle.CornerType = eCornerType.Square;
			this.filterStationContainer.Name = "filterStationContainer";
			this.filterStationContainer.SubItems.AddRange(new BaseItem[] {
				this.filterStationLabel,
				this.filterStationCombo});
			// 
			// filterStationLabel
			// 
			this.filterStationLabel.Name = "filterStationLabel";
			resources.ApplyResources(this.filterStationLabel, "filterStationLabel");
			this.filterStationLabel.TextAlignment = StringAlignment.Far;
			this.filterStationLabel.Width = 70;
			// 
			// filterStationCombo
			// 
			this.filterStationCombo.ComboWidth = 100;
			this.filterStationCombo.DropDownHeight = 106;
			this.filterStationCombo.DropDownStyle = ComboBoxStyle.DropDown;
			this.filterStationCombo.ItemHeight = 14;
			this.filterStationCombo.Name = "filterStationCombo";
			this.superTooltip.SetSuperTooltip(this.filterStationCombo, new SuperTooltipInfo(resources.GetString("filterStationCombo.SuperTooltip"), resources.GetString("filterStationCombo.SuperTooltip1"), resources.GetString("filterStationCombo.SuperTooltip2"), null, null, ((eTooltipColor)(resources.GetObject("filterStationCombo.SuperTooltip3")))));
			this.filterStationCombo.ComboBoxTextChanged += new EventHandler(this.filterStationCombo_ComboBoxTextChanged);
			// 
			// filterUserContainer
			// 
			this.filterUserContainer.BackgroundStyle.Class = "";
			this.filterUserContainer.BackgroundStyle.CornerType = eCornerType.Square;
			this.filterUserContainer.Name = "filterUserContainer";
			this.filterUserContainer.SubItems.AddRange(new BaseItem[] {
				this.filterUserLabel,
				this.filterUserCombo});
			// 
			// filterUserLabel
			// 
			this.filterUserLabel.Name = "filterUserLabel";
			resources.ApplyResources(this.filterUserLabel, "filterUserLabel");
			this.filterUserLabel.TextAlignment = StringAlignment.Far;
			this.filterUserLabel.Width = 70;
			// 
			// filterUserCombo
			// 
			this.filterUserCombo.ComboWidth = 100;
			this.filterUserCombo.DropDownHeight = 106;
			this.filterUserCombo.DropDownStyle = ComboBoxStyle.DropDown;
			this.filterUserCombo.ItemHeight = 14;
			this.filterUserCombo.Name = "filterUserCombo";
			this.superTooltip.SetSuperTooltip(this.filterUserCombo, new SuperTooltipInfo(resources.GetString("filterUserCombo.SuperTooltip"), resources.GetString("filterUserCombo.SuperTooltip1"), resources.GetString("filterUserCombo.SuperTooltip2"), null, null, ((eTooltipColor)(resources.GetObject("filterUserCombo.SuperTooltip3")))));
			this.filterUserCombo.ComboBoxTextChanged += new EventHandler(this.filterUserCombo_ComboBoxTextChanged);
			// 
			// filterApprovedContainer
			// 
			this.filterApprovedContainer.BackgroundStyle.Class = "";
			this.filterApprovedContainer.BackgroundStyle.CornerType = eCornerType.Square;
			this.filterApprovedContainer.Name = "filterApprovedContainer";
			this.filterApprovedContainer.SubItems.AddRange(new BaseItem[] {
				this.filterApprovedLabel,
				this.filterApprovedCombo});
			// 
			// filterApprovedLabel
			// 
			this.filterApprovedLabel.Name = "filterApprovedLabel";
			resources.ApplyResources(this.filterApprovedLabel, "filterApprovedLabel");
			this.filterApprovedLabel.TextAlignment = StringAlignment.Far;
			this.filterApprovedLabel.Width = 70;
			// 
			// filterApprovedCombo
			// 
			this.filterApprovedCombo.ComboWidth = 100;
			this.filterApprovedCombo.DropDownHeight = 106;
			this.filterApprovedCombo.DropDownStyle = ComboBoxStyle.DropDown;
			this.filterApprovedCombo.ItemHeight = 14;
			this.filterApprovedCombo.Name = "filterApprovedCombo";
			this.superTooltip.SetSuperTooltip(this.filterApprovedCombo, new SuperTooltipInfo(resources.GetString("filterApprovedCombo.SuperTooltip"), resources.GetString("filterApprovedCombo.SuperTooltip1"), resources.GetString("filterApprovedCombo.SuperTooltip2"), null, null, ((eTooltipColor)(resources.GetObject("filterApprovedCombo.SuperTooltip3")))));
			this.filterApprovedCombo.ComboBoxTextChanged += new EventHandler(this.filterApprovedCombo_ComboBoxTextChanged);
			// 
			// filterClearButton
			// 
			this.filterClearButton.ButtonStyle = eButtonStyle.ImageAndText;
			this.filterClearButton.Image = Properties.Resources.MENU_SHOW_ALL_32x32;
			this.filterClearButton.ImagePosition = eImagePosition.Top;
			this.filterClearButton.Name = "filterClearButton";
			this.filterClearButton.SubItemsExpandWidth = 14;
			this.superTooltip.SetSuperTooltip(this.filterClearButton, new SuperTooltipInfo(resources.GetString("filterClearButton.SuperTooltip"), resources.GetString("filterClearButton.SuperTooltip1"), resources.GetString("filterClearButton.SuperTooltip2"), null, null, ((eTooltipColor)(resources.GetObject("filterClearButton.SuperTooltip3")))));
			resources.ApplyResources(this.filterClearButton, "filterClearButton");
			this.filterClearButton.Click += new EventHandler(this.filterClearButton_Click);
			// 
			// viewsRibbonBar
			// 
			this.viewsRibbonBar.AutoOverflowEnabled = false;
			this.viewsRibbonBar.BackgroundMouseOverStyle.Class = "";
			this.viewsRibbonBar.BackgroundMouseOverStyle.CornerType = eCornerType.Square;
			this.viewsRibbonBar.BackgroundStyle.Class = "";
			this.viewsRibbonBar.BackgroundStyle.CornerType = eCornerType.Square;
			this.viewsRibbonBar.ContainerControlProcessDialogKey = true;
			resources.ApplyResources(this.viewsRibbonBar, "viewsRibbonBar");
			this.viewsRibbonBar.Items.AddRange(new BaseItem[] {
				this.viewsLeftContainer,
				this.viewsRightContainer});
			this.viewsRibbonBar.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
			this.viewsRibbonBar.Name = "viewsRibbonBar";
			this.viewsRibbonBar.Style = eDotNetBarStyle.StyleManagerControlled;
			this.viewsRibbonBar.TitleStyle.Class = "";
			this.viewsRibbonBar.TitleStyle.CornerType = eCornerType.Square;
			this.viewsRibbonBar.TitleStyleMouseOver.Class = "";
			this.viewsRibbonBar.TitleStyleMouseOver.CornerType = eCornerType.Square;
			// 
			// viewsLeftContainer
			// 
			this.viewsLeftContainer.BackgroundStyle.Class = "";
			this.viewsLeftContainer.BackgroundStyle.CornerType = eCornerType.Square;
			this.viewsLeftContainer.LayoutOrientation = eOrientation.Vertical;
			this.viewsLeftContainer.Name = "viewsLeftContainer";
			this.viewsLeftContainer.SubItems.AddRange(new BaseItem[] {
				this.viewsSaveAsButton});
			// 
			// viewsSaveAsButton
			// 
			this.viewsSaveAsButton.ButtonStyle = eButtonStyle.ImageAndText;
			this.viewsSaveAsButton.Image = Properties.Resources.MENU_VIEWS_32x32;
			this.viewsSaveAsButton.ImagePaddingVertical = 9;
			this.viewsSaveAsButton.ImagePosition = eImagePosition.Top;
			this.viewsSaveAsButton.Name = "viewsSaveAsButton";
			this.viewsSaveAsButton.Shortcuts.Add(eShortcut.CtrlS);
			this.viewsSaveAsButton.SubItems.AddRange(new BaseItem[] {
				this.viewsUpdateButton,
				this.viewsDeleteButton,
				this.viewsMakeDefaultButton});
			this.superTooltip.SetSuperTooltip(this.viewsSaveAsButton, new SuperTooltipInfo(resources.GetString("viewsSaveAsButton.SuperTooltip"), resources.GetString("viewsSaveAsButton.SuperTooltip1"), resources.GetString("viewsSaveAsButton.SuperTooltip2"), null, null, ((eTooltipColor)(resources.GetObject("viewsSaveAsButton.SuperTooltip3")))));
			resources.ApplyResources(this.viewsSaveAsButton, "viewsSaveAsButton");
			this.viewsSaveAsButton.Click += new EventHandler(this.viewsSaveAsButton_Click);
			// 
			// viewsUpdateButton
			// 
			this.viewsUpdateButton.Name = "viewsUpdateButton";
			this.viewsUpdateButton.Shortcuts.Add(eShortcut.CtrlU);
			this.superTooltip.SetSuperTooltip(this.viewsUpdateButton, new SuperTooltipInfo(resources.GetString("viewsUpdateButton.SuperTooltip"), resources.GetString("viewsUpdateButton.SuperTooltip1"), resources.GetString("viewsUpdateButton.SuperTooltip2"), null, null, ((eTooltipColor)(resources.GetObject("viewsUpdateButton.SuperTooltip3")))));
			resources.ApplyResources(this.viewsUpdateButton, "viewsUpdateButton");
			this.viewsUpdateButton.Click += new EventHandler(this.viewsUpdateButton_Click);
			// 
			// viewsDeleteButton
			// 
			this.viewsDeleteButton.Image = Properties.Resources.MENU_DELETE_16x16;
			this.viewsDeleteButton.Name = "viewsDeleteButton";
			this.viewsDeleteButton.Shortcuts.Add(eShortcut.CtrlD);
			this.superTooltip.SetSuperTooltip(this.viewsDeleteButton, new SuperTooltipInfo(resources.GetString("viewsDeleteButton.SuperTooltip"), resources.GetString("viewsDeleteButton.SuperTooltip1"), resources.GetString("viewsDeleteButton.SuperTooltip2"), null, null, ((eTooltipColor)(resources.GetObject("viewsDeleteButton.SuperTooltip3")))));
			resources.ApplyResources(this.viewsDeleteButton, "viewsDeleteButton");
			this.viewsDeleteButton.Click += new EventHandler(this.viewsDeleteButton_Click);
			// 
			// viewsMakeDefaultButton
			// 
			this.viewsMakeDefaultButton.Name = "viewsMakeDefaultButton";
			this.superTooltip.SetSuperTooltip(this.viewsMakeDefaultButton, new SuperTooltipInfo(resources.GetString("viewsMakeDefaultButton.SuperTooltip"), resources.GetString("viewsMakeDefaultButton.SuperTooltip1"), resources.GetString("viewsMakeDefaultButton.SuperTooltip2"), null, null, ((eTooltipColor)(resources.GetObject("viewsMakeDefaultButton.SuperTooltip3")))));
			resources.ApplyResources(this.viewsMakeDefaultButton, "viewsMakeDefaultButton");
			this.viewsMakeDefaultButton.Click += new EventHandler(this.viewsMakeDefaultButton_Click);
			// 
			// viewsRightContainer
			// 
			this.viewsRightContainer.BackgroundStyle.Class = "";
			this.viewsRightContainer.BackgroundStyle.CornerType = eCornerType.Square;
			this.viewsRightContainer.LayoutOrientation = eOrientation.Vertical;
			this.viewsRightContainer.Name = "viewsRightContainer";
			this.viewsRightContainer.SubItems.AddRange(new BaseItem[] {
				this.viewsSavedCombo});
			// 
			// viewsSavedCombo
			// 
			this.viewsSavedCombo.ComboWidth = 140;
			this.viewsSavedCombo.DropDownHeight = 120;
			this.viewsSavedCombo.ItemHeight = 14;
			this.viewsSavedCombo.KeyTips = "CF";
			this.viewsSavedCombo.Name = "viewsSavedCombo";
			this.superTooltip.SetSuperTooltip(this.viewsSavedCombo, new SuperTooltipInfo(resources.GetString("viewsSavedCombo.SuperTooltip"), resources.GetString("viewsSavedCombo.SuperTooltip1"), resources.GetString("viewsSavedCombo.SuperTooltip2"), null, null, ((eTooltipColor)(resources.GetObject("viewsSavedCombo.SuperTooltip3")))));
			this.viewsSavedCombo.SelectedIndexChanged += new EventHandler(this.viewsSavedCombo_SelectedIndexChanged);
			// 
			// fileButton
			// 
			this.fileButton.AutoExpandOnClick = true;
			this.fileButton.CanCustomize = false;
			this.fileButton.HotTrackingStyle = eHotTrackingStyle.Image;
			this.fileButton.Image = ((System.Drawing.Image)(resources.GetObject("fileButton.Image")));
			this.fileButton.ImageFixedSize = new Size(16, 16);
			this.fileButton.ImagePaddingHorizontal = 0;
			this.fileButton.ImagePaddingVertical = 0;
			this.fileButton.Name = "fileButton";
			this.fileButton.ShowSubItems = false;
			this.fileButton.SubItems.AddRange(new BaseItem[] {
				this.fileMenuContainer});
			resources.ApplyResources(this.fileButton, "fileButton");
			// 
			// fileMenuContainer
			// 
			this.fileMenuContainer.BackgroundStyle.Class = "RibbonFileMenuContainer";
			this.fileMenuContainer.BackgroundStyle.CornerType = eCornerType.Square;
			this.fileMenuContainer.LayoutOrientation = eOrientation.Vertical;
			this.fileMenuContainer.Name = "fileMenuContainer";
			this.fileMenuContainer.SubItems.AddRange(new BaseItem[] {
				this.fileMenuTwoColumnContainer,
				this.fileMenuBottomContainer});
			// 
			// fileMenuTwoColumnContainer
			// 
			this.fileMenuTwoColumnContainer.BackgroundStyle.Class = "RibbonFileMenuTwoColumnContainer";
			this.fileMenuTwoColumnContainer.BackgroundStyle.CornerType = eCornerType.Square;
			this.fileMenuTwoColumnContainer.BackgroundStyle.PaddingBottom = 2;
			this.fileMenuTwoColumnContainer.BackgroundStyle.PaddingLeft = 2;
			this.fileMenuTwoColumnContainer.BackgroundStyle.PaddingRight = 2;
			this.fileMenuTwoColumnContainer.BackgroundStyle.PaddingTop = 2;
			this.fileMenuTwoColumnContainer.ItemSpacing = 0;
			this.fileMenuTwoColumnContainer.Name = "fileMenuTwoColumnContainer";
			this.fileMenuTwoColumnContainer.SubItems.AddRange(new BaseItem[] {
				this.fileMenuItemsContainer});
			// 
			// fileMenuItemsContainer
			// 
			this.fileMenuItemsContainer.BackgroundStyle.Class = "RibbonFileMenuColumnOneContainer";
			this.fileMenuItemsContainer.BackgroundStyle.CornerType = eCornerType.Square;
			this.fileMenuItemsContainer.ItemSpacing = 5;
			this.fileMenuItemsContainer.LayoutOrientation = eOrientation.Vertical;
			this.fileMenuItemsContainer.MinimumSize = new Size(120, 0);
			this.fileMenuItemsContainer.Name = "fileMenuItemsContainer";
			this.fileMenuItemsContainer.SubItems.AddRange(new BaseItem[] {
				this.fileSaveAsCSVButton,
				this.filePageSetupButton,
				this.filePrintButton,
				this.filePrintPreviewButton});
			// 
			// fileSaveAsCSVButton
			// 
			this.fileSaveAsCSVButton.ButtonStyle = eButtonStyle.ImageAndText;
			this.fileSaveAsCSVButton.Image = Properties.Resources.MENU_SAVE_32x32;
			this.fileSaveAsCSVButton.Name = "fileSaveAsCSVButton";
			this.fileSaveAsCSVButton.Shortcuts.Add(eShortcut.CtrlShiftS);
			this.fileSaveAsCSVButton.SubItemsExpandWidth = 24;
			this.superTooltip.SetSuperTooltip(this.fileSaveAsCSVButton, new SuperTooltipInfo(resources.GetString("fileSaveAsCSVButton.SuperTooltip"), resources.GetString("fileSaveAsCSVButton.SuperTooltip1"), resources.GetString("fileSaveAsCSVButton.SuperTooltip2"), null, null, ((eTooltipColor)(resources.GetObject("fileSaveAsCSVButton.SuperTooltip3")))));
			resources.ApplyResources(this.fileSaveAsCSVButton, "fileSaveAsCSVButton");
			this.fileSaveAsCSVButton.Click += new EventHandler(this.fileSaveAsCSVButton_Click);
			// 
			// filePageSetupButton
			// 
			this.filePageSetupButton.ButtonStyle = eButtonStyle.ImageAndText;
			this.filePageSetupButton.Image = Properties.Resources.MENU_PAGE_SETUP_32x32;
			this.filePageSetupButton.Name = "filePageSetupButton";
			this.superTooltip.SetSuperTooltip(this.filePageSetupButton, new SuperTooltipInfo(resources.GetString("filePageSetupButton.SuperTooltip"), resources.GetString("filePageSetupButton.SuperTooltip1"), resources.GetString("filePageSetupButton.SuperTooltip2"), null, null, ((eTooltipColor)(resources.GetObject("filePageSetupButton.SuperTooltip3")))));
			resources.ApplyResources(this.filePageSetupButton, "filePageSetupButton");
			this.filePageSetupButton.Click += new EventHandler(this.filePageSetupButton_Click);
			// 
			// filePrintButton
			// 
			this.filePrintButton.ButtonStyle = eButtonStyle.ImageAndText;
			this.filePrintButton.Image = Properties.Resources.MENU_PRINT_32x32;
			this.filePrintButton.Name = "filePrintButton";
			this.filePrintButton.SubItemsExpandWidth = 24;
			this.superTooltip.SetSuperTooltip(this.filePrintButton, new SuperTooltipInfo(resources.GetString("filePrintButton.SuperTooltip"), resources.GetString("filePrintButton.SuperTooltip1"), resources.GetString("filePrintButton.SuperTooltip2"), null, null, ((eTooltipColor)(resources.GetObject("filePrintButton.SuperTooltip3")))));
			resources.ApplyResources(this.filePrintButton, "filePrintButton");
			this.filePrintButton.Click += new EventHandler(this.filePrintButton_Click);
			// 
			// filePrintPreviewButton
			// 
			this.filePrintPreviewButton.ButtonStyle = eButtonStyle.ImageAndText;
			this.filePrintPreviewButton.Image = Properties.Resources.MENU_PRINT_PREVIEW_32x32;
			this.filePrintPreviewButton.Name = "filePrintPreviewButton";
			this.filePrintPreviewButton.SubItemsExpandWidth = 24;
			this.superTooltip.SetSuperTooltip(this.filePrintPreviewButton, new SuperTooltipInfo(resources.GetString("filePrintPreviewButton.SuperTooltip"), resources.GetString("filePrintPreviewButton.SuperTooltip1"), resources.GetString("filePrintPreviewButton.SuperTooltip2"), null, null, ((eTooltipColor)(resources.GetObject("filePrintPreviewButton.SuperTooltip3")))));
			resources.ApplyResources(this.filePrintPreviewButton, "filePrintPreviewButton");
			this.filePrintPreviewButton.Click += new EventHandler(this.filePrintPreviewButton_Click);
			// 
			// fileMenuBottomContainer
			// 
			this.fileMenuBottomContainer.BackgroundStyle.Class = "RibbonFileMenuBottomContainer";
			this.fileMenuBottomContainer.BackgroundStyle.CornerType = eCornerType.Square;
			this.fileMenuBottomContainer.HorizontalItemAlignment = eHorizontalItemsAlignment.Right;
			this.fileMenuBottomContainer.Name = "fileMenuBottomContainer";
			this.fileMenuBottomContainer.SubItems.AddRange(new BaseItem[] {
				this.fileExitButton});
			// 
			// fileExitButton
			// 
			this.fileExitButton.ButtonStyle = eButtonStyle.ImageAndText;
			this.fileExitButton.ColorTable = eButtonColor.OrangeWithBackground;
			this.fileExitButton.Image = ((System.Drawing.Image)(resources.GetObject("fileExitButton.Image")));
			this.fileExitButton.Name = "fileExitButton";
			this.fileExitButton.SubItemsExpandWidth = 24;
			resources.ApplyResources(this.fileExitButton, "fileExitButton");
			this.fileExitButton.Click += new EventHandler(this.fileExitButton_Click);
			// 
			// ribbonTabHome
			// 
			this.ribbonTabHome.Checked = true;
			this.ribbonTabHome.Name = "ribbonTabHome";
			this.ribbonTabHome.Panel = this.ribbonPanel;
			resources.ApplyResources(this.ribbonTabHome, "ribbonTabHome");
			// 
			// buttonHelp
			// 
			this.buttonHelp.Icon = ((System.Drawing.Icon)(resources.GetObject("buttonHelp.Icon")));
			this.buttonHelp.ImagePosition = eImagePosition.Right;
			this.buttonHelp.ItemAlignment = eItemAlignment.Far;
			this.buttonHelp.Name = "buttonHelp";
			resources.ApplyResources(this.buttonHelp, "buttonHelp");
			this.buttonHelp.Click += new EventHandler(this.buttonHelp_Click);
			// 
			// statusBar
			// 
			resources.ApplyResources(this.statusBar, "statusBar");
			this.statusBar.AccessibleRole = AccessibleRole.StatusBar;
			this.statusBar.BarType = eBarType.StatusBar;
			this.statusBar.GrabHandleStyle = eGrabHandleStyle.ResizeHandle;
			this.statusBar.Items.AddRange(new BaseItem[] {
				this.statusDummyButton,
				this.statusProgressBar,
				this.statusCancelButton,
				this.statusTextLabel});
			this.statusBar.ItemSpacing = 2;
			this.statusBar.MinimumSize = new Size(0, 28);
			this.statusBar.Name = "statusBar";
			this.statusBar.PaddingTop = 4;
			this.statusBar.Stretch = true;
			this.statusBar.Style = eDotNetBarStyle.Office2010;
			this.statusBar.TabStop = false;
			// 
			// statusDummyButton
			// 
			this.statusDummyButton.Name = "statusDummyButton";
			resources.ApplyResources(this.statusDummyButton, "statusDummyButton");
			// 
			// statusProgressBar
			// 
			this.statusProgressBar.BackStyle.Class = "";
			this.statusProgressBar.BackStyle.CornerType = eCornerType.Square;
			this.statusProgressBar.ChunkGradientAngle = 0F;
			this.statusProgressBar.MenuVisibility = eMenuVisibility.VisibleAlways;
			this.statusProgressBar.Name = "statusProgressBar";
			this.statusProgressBar.RecentlyUsed = false;
			this.statusProgressBar.Visible = false;
			// 
			// statusCancelButton
			// 
			this.statusCancelButton.Name = "statusCancelButton";
			resources.ApplyResources(this.statusCancelButton, "statusCancelButton");
			this.statusCancelButton.Visible = false;
			this.statusCancelButton.Click += new EventHandler(this.statusCancelButton_Click);
			// 
			// statusTextLabel
			// 
			this.statusTextLabel.Name = "statusTextLabel";
			this.statusTextLabel.Stretch = true;
			this.statusTextLabel.Visible = false;
			// 
			// checkBoxItem1
			// 
			this.checkBoxItem1.Name = "checkBoxItem1";
			resources.ApplyResources(this.checkBoxItem1, "checkBoxItem1");
			// 
			// comboBoxItem2
			// 
			this.comboBoxItem2.ComboWidth = 100;
			this.comboBoxItem2.DropDownHeight = 106;
			this.comboBoxItem2.ItemHeight = 13;
			this.comboBoxItem2.Name = "comboBoxItem2";
			// 
			// clientPanel
			// 
			this.clientPanel.Controls.Add(this.auditTrailPanel);
			resources.ApplyResources(this.clientPanel, "clientPanel");
			this.clientPanel.Name = "clientPanel";
			// 
			// auditTrailPanel
			// 
			this.auditTrailPanel.Controls.Add(this.auditDataGrid);
			this.auditTrailPanel.Controls.Add(this.textException);
			resources.ApplyResources(this.auditTrailPanel, "auditTrailPanel");
			this.auditTrailPanel.Name = "auditTrailPanel";
			// 
			// auditDataGrid
			// 
			this.auditDataGrid.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.auditDataGrid, "auditDataGrid");
			this.auditDataGrid.Name = "auditDataGrid";
			// 
			// refreshTimer
			// 
			this.refreshTimer.Tick += new EventHandler(this.refreshTimer_Tick);
			// 
			// updateGUIFromFilterTimer
			// 
			this.updateGUIFromFilterTimer.Interval = 1;
			this.updateGUIFromFilterTimer.Tick += new EventHandler(this.updateGUIFromFilterTimer_Tick);
			// 
			// pageSetupDialog
			// 
			this.pageSetupDialog.Document = this.printDocument;
			this.pageSetupDialog.EnableMetric = true;
			// 
			// printDocument
			// 
			this.printDocument.PrintPage += new PrintPageEventHandler(this.printDocument_PrintPage);
			// 
			// printDialog
			// 
			this.printDialog.Document = this.printDocument;
			this.printDialog.UseEXDialog = true;
			// 
			// printPreviewDialog
			// 
			resources.ApplyResources(this.printPreviewDialog, "printPreviewDialog");
			this.printPreviewDialog.Document = this.printDocument;
			this.printPreviewDialog.Name = "PrintPreviewDialog";
			this.printPreviewDialog.UseAntiAlias = true;
			// 
			// superTooltip
			// 
			this.superTooltip.DefaultFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.superTooltip.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
			this.superTooltip.MinimumTooltipSize = new Size(150, 50);
			// 
			// styleManager
			// 
			this.styleManager.ManagerStyle = eStyle.Office2010Blue;
			// 
			// saveFileDialog
			// 
			this.saveFileDialog.DefaultExt = "csv";
			resources.ApplyResources(this.saveFileDialog, "saveFileDialog");
			// 
			// cultureManager
			// 
			this.cultureManager.ManagedControl = this;
			this.cultureManager.UICultureChanged += new CultureManager.CultureChangedHandler(this.cultureManager_UICultureChanged);
			// 
			// textException
			// 
			resources.ApplyResources(this.textException, "textException");
			this.textException.Name = "textException";
			this.textException.ReadOnly = true;
			// 
			// MainForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.clientPanel);
			this.Controls.Add(this.statusBar);
			this.Controls.Add(this.ribbonControl);
			this.Name = "MainForm";
			this.Load += new EventHandler(this.MainForm_Load);
			this.Shown += new EventHandler(this.MainForm_Shown);
			this.FormClosed += new FormClosedEventHandler(this.MainForm_FormClosed);
			this.ribbonControl.ResumeLayout(false);
			this.ribbonControl.PerformLayout();
			this.ribbonPanel.ResumeLayout(false);
			this.periodRibbonBar.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.statusBar)).EndInit();
			this.clientPanel.ResumeLayout(false);
			this.auditTrailPanel.ResumeLayout(false);
			this.auditTrailPanel.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion
	}
}
