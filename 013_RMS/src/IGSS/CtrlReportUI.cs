/*
 * Shows the standard report formats and RMS reports from the configuration as items in a list
 * view, and runs, adds, modifies, renames, deletes or imports them through modal dialogs.
 * Context-menu clicks, double-click and the host all go through executeMenuCommand, which either
 * changes view or sort (persisted by saveSetup) or calls one of the job methods, each of which
 * refreshes the list through populateList. The constructor attaches shared memory; init or
 * configChanged must then build m_conf and fill the list, and timer1 re-runs populateList every 10
 * seconds until a load succeeds, then every 60 seconds. Each item's Tag holds the ReportFormat or
 * RMSreport it stands for, and the exact type of that Tag decides which commands apply to it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Printing;


namespace IGSS
{
	/// <summary>
	/// User Control handling the Report sub UI
	/// </summary>
	public partial class CtrlReportUI : UserControl
	{
		/// <summary>
		/// Commands accepted by executeMenuCommand; numbering starts at 1, so the default value 0
		/// matches no member and falls to the switch's default case, doing nothing.
		/// </summary>
		public enum MENUCMD
		{
			VIEW_TILE = 1
			, VIEW_LIST
			, VIEW_LARGE
			, VIEW_SMALL
			, SORT_NONE
			, SORT_ASC
			, SORT_DESC
			, EXECUTE
			, ADD
			, MODIFY
			, RENAME
			, DELETE
			, IMPORT
		}

		/// <summary>
		/// Snapshot of view, sort order and which commands apply to the current selection, built
		/// fresh on every read of menuState and handed to onReportSelectionChanged listeners.
		/// </summary>
		public struct SELECTIONINFO
		{
			public View currentView;
			public SortOrder currentSorting;
			public bool enableMenuExecute;
			public bool enableMenuAdd;
			public bool enableMenuModify;
			public bool enableMenuRename;
			public bool enableMenuDelete;
			public bool enableMenuImport;
		}

		/// <summary>
		/// Signature of the callback raised after every view or sort change and on every selection
		/// change, so a host can update its own menus or toolbar.
		/// </summary>
		public delegate void REPORTSELECTIONCHANGED(SELECTIONINFO selInfo);

		/// <summary>
		/// Guards timer1_Tick against entering populateList while an earlier tick is still inside
		/// it; it is reset in a finally block so an exception cannot leave it set.
		/// </summary>
		private bool m_inTimer;
		/// <summary>
		/// These three are filled by attachSharedMemory in the constructor and handed to the
		/// dialogs; destroy detaches m_com and m_sc again.
		/// </summary>
		private comCB m_com;
		private SysCon m_sc;
		private dbglog m_dbg;
		/// <summary>
		/// Built by configChanged and set to null by stop; populateList reads entry 0 for both data
		/// sources, and timer1_Tick skips its work while this is null.
		/// </summary>
		private RMS.RMSconfig m_conf;
		/// <summary>
		/// Set by init; when false, destroy also terminates access control, when true the host
		/// keeps that responsibility.
		/// </summary>
		private bool m_callerMaintainsAuthenticateAPI;
		/// <summary>
		/// Taken once in the constructor; when false, RMS reports are drawn greyed out, Add and
		/// Import are disabled, and running or modifying an RMS report shows an error message
		/// instead.
		/// </summary>
		private bool m_preReqInst;
		/// <summary>
		/// Folder and file name from m_sc, recomputed by configChanged and passed to every
		/// access-rights prompt.
		/// </summary>
		private string m_elmPath;

		/// <summary>
		/// Optional callback; both callers check it for null before invoking it with a fresh
		/// menuState.
		/// </summary>
		public REPORTSELECTIONCHANGED onReportSelectionChanged;

		public CtrlReportUI()
		{
			InitializeComponent();

			// Attaches without initialising the shared memory; if that fails the control cannot
			// work, so construction throws.
			if (!sharedMem.attachSharedMemory(FACILITY.ANALOG_ALARM,(ushort)IGSS.Ver.Revision, /* init= */ false, 
				out m_com, out m_sc, out m_dbg)) {
				throw new Exception("CtrlReportUI() failed to attachSharedMemory");
			}
			// Once the control is disposed the finalizer is suppressed and destroy runs here;
			// without disposal the finalizer calls destroy instead.
			Disposed += (s, e) => { GC.SuppressFinalize(this); destroy(); };

			m_preReqInst = RMS.Utilities.checkPrerequisites();
			m_inTimer = false;
			// Only the first interval; timer1 is started by configChanged, not here.
			timer1.Interval = 10000;
		}

		~CtrlReportUI()
		{
			destroy();
		}

		/// <summary>
		/// Suppresses finalization and hands over to the base Dispose, which raises Disposed and so
		/// reaches destroy through the handler set in the constructor.
		/// </summary>
		public void Dispose()
		{
 			GC.SuppressFinalize(this);
			base.Dispose();
		}

		//////////////////////////////////////////////////////////////////
		//                Menu Commands                                 //
		//////////////////////////////////////////////////////////////////

		public SELECTIONINFO menuState
		{
			get
			{
				// Edit commands need exactly one selected item whose Tag is an RMSreport, while
				// Execute needs any single item; Add and Import depend only on prerequisites.
				// Example: a selected ReportFormat gives Execute enabled and Modify, Rename and
				// Delete disabled.
				bool isSingleSelection = listViewReport.SelectedItems.Count == 1;
				bool isReport = isSingleSelection && typeof(RMSreport) == listViewReport.SelectedItems[0].Tag.GetType();

				return new
					SELECTIONINFO()
				{
					currentView = listViewReport.View
					, currentSorting = listViewReport.Sorting
					, enableMenuAdd = m_preReqInst
					, enableMenuImport = m_preReqInst
					, enableMenuDelete = isSingleSelection ? isReport : false
					, enableMenuRename = isSingleSelection ? isReport : false
					, enableMenuModify = isSingleSelection ? isReport : false
					, enableMenuExecute = isSingleSelection
				};
			}
		}

		/// <summary>
		/// View and sort cases apply the change at once and then call saveSetup, which stores it
		/// and notifies the host; job cases run their own dialogs and refresh the list themselves.
		/// </summary>
		public void executeMenuCommand(MENUCMD cmd)
		{
			switch (cmd)
			{
				case MENUCMD.VIEW_TILE:
					listViewReport.View = View.Tile;
					saveSetup();
					break;
				case MENUCMD.VIEW_LIST:
					listViewReport.View = View.List;
					saveSetup();
					break;
				case MENUCMD.VIEW_LARGE:
					listViewReport.View = View.LargeIcon;
					saveSetup();
					break;
				case MENUCMD.VIEW_SMALL:
					listViewReport.View = View.SmallIcon;
					saveSetup();
					break;
				case MENUCMD.SORT_NONE:
					listViewReport.Sorting = SortOrder.None;
					saveSetup();
					break;
				case MENUCMD.SORT_ASC:
					listViewReport.Sorting = SortOrder.Ascending;
					saveSetup();
					break;
				case MENUCMD.SORT_DESC:
					listViewReport.Sorting = SortOrder.Descending;
					saveSetup();
					break;
				case MENUCMD.EXECUTE:
					executeJob();
					break;
				case MENUCMD.ADD:
					addJob();
					break;
				case MENUCMD.MODIFY:
					modifyJob();
					break;
				case MENUCMD.RENAME:
					renameJob();
					break;
				case MENUCMD.DELETE:
					deleteJob();
					break;
				case MENUCMD.IMPORT:
					importJob();
					break;
				default:
					break;
			}
			return;
		}


		//////////////////////////////////////////////////////////////////
		//                Public Methods                                //
		//////////////////////////////////////////////////////////////////

		///////////////////////////////////////////////////////////////////////
		// Destroy
		private void destroy()
		{
			// detach from shared memory
			if (!m_callerMaintainsAuthenticateAPI) {
				// Terminated here only when init was told the host does not maintain the
				// access-control API.
				AccCtrl.terminateAccCtrl();
			}

			sharedMem.detachSharedMemory(ref m_com, ref m_sc);
		}


		private void ReportUIctrl_Load(object sender, EventArgs e)
		{
			// Restores the last view and sort from the machine profile, defaulting to Tile and no
			// sorting; the stored ints are the same enum casts that saveSetup writes.
			listViewReport.View = (View)reg.myGetPrivateProfileInt("Report", "Nav_RePortView", (int)View.Tile, reg.REGDEST.MACH);
			listViewReport.Sorting = (SortOrder)reg.myGetPrivateProfileInt("Report", "Nav_RePortSort", (int)SortOrder.None, reg.REGDEST.MACH);
			// Both image lists get the same five keys, which populateList uses as ImageKey; an
			// item whose key was not added here shows no image.
			listViewReport.LargeImageList.Images.Add("IDI_STDREP_PER", RMS.Properties.Resources.IDI_STDREP_PER);
			listViewReport.LargeImageList.Images.Add("IDI_STDREP_ACT", RMS.Properties.Resources.IDI_STDREP_ACT);
			listViewReport.LargeImageList.Images.Add("IDI_STDREP_ALM", RMS.Properties.Resources.IDI_STDREP_ALM);
			listViewReport.LargeImageList.Images.Add("IDI_RMSREP", RMS.Properties.Resources.IDI_RMSREP);
			listViewReport.LargeImageList.Images.Add("IDI_RMSREPNOEXCEL", RMS.Properties.Resources.IDI_RMSREPNOEXCEL);
			listViewReport.SmallImageList.Images.Add("IDI_STDREP_PER", RMS.Properties.Resources.IDI_STDREP_PER);
			listViewReport.SmallImageList.Images.Add("IDI_STDREP_ACT", RMS.Properties.Resources.IDI_STDREP_ACT);
			listViewReport.SmallImageList.Images.Add("IDI_STDREP_ALM", RMS.Properties.Resources.IDI_STDREP_ALM);
			listViewReport.SmallImageList.Images.Add("IDI_RMSREP", RMS.Properties.Resources.IDI_RMSREP);
			listViewReport.SmallImageList.Images.Add("IDI_RMSREPNOEXCEL", RMS.Properties.Resources.IDI_RMSREPNOEXCEL);
			
		}


		public void init(bool callerMaintainsAuthenticateAPI)
		{
			m_callerMaintainsAuthenticateAPI = callerMaintainsAuthenticateAPI;
			configChanged();
		}


		/// <summary>
		/// Halts polling and empties the list; with m_conf null, timer ticks do nothing until
		/// configChanged builds a new configuration.
		/// </summary>
		public void stop()
		{
			timer1.Stop();
			listViewReport.Clear();
			m_conf = null;
		}


		public void configChanged()
		{
			// The timer is stopped first so no tick runs against a half-built configuration;
			// polling restarts at the 10-second rate only after the list has been filled.
			timer1.Stop();
			timer1.Interval = 10000;
			listViewReport.Clear();

			m_elmPath = System.IO.Path.Combine(m_sc.elm_cat, m_sc.elm_fname);

			// new RMS configuration
			m_conf = new RMS.RMSconfig(m_com, m_dbg);

			// load local elm file
			m_conf.addLocalConfig(false);
			populateList();
			timer1.Start();
		}

		private void saveSetup()
		{
			// Key names must match those read in ReportUIctrl_Load, or the chosen view and sort
			// are not restored next time.
			reg.myWritePrivateProfileInt("Report", "Nav_RePortView", (int)listViewReport.View, reg.REGDEST.MACH);
			reg.myWritePrivateProfileInt("Report", "Nav_RePortSort", (int)listViewReport.Sorting, reg.REGDEST.MACH);

			if (onReportSelectionChanged != null)
			{
				onReportSelectionChanged(menuState);
			}
		}


		//////////////////////////////////////////////////////////////////
		//                Private Methods                               //
		//////////////////////////////////////////////////////////////////
		private ListViewItem fmtPanelItemReportButton(string text, object tag, string imageName)
		{
			// Name is the text plus the tag's ToString, giving populateList a key to compare old
			// and new item sets; Text is what the user sees.
			ListViewItem item = new ListViewItem();
			item.Tag = tag;
			item.Name = text + tag.ToString();			// in ListView Name=key, Text=display name
			item.Text = text;
			item.ImageKey = imageName;			//Unique name of Report button in Imagelist
			return item;
		}

		//////////////////////////////////////////////////////////////////
		//                Job Methods                                   //
		//////////////////////////////////////////////////////////////////
		private void addJob()
		{
			// check if user is Allowed to add jobs
			if (ConfigDBLoader.promptUserAccess(m_elmPath, this.ParentForm, AccCtrl.ACCRIGHT.DISPLAY_DESIGN_ACCESS, true))
			{
				// The run dialog opens on tab 1 only when the create dialog returns OK, and the
				// list is refreshed whatever the run dialog returns.
				RMS.CreateNewRMSreportDlg addDlg = new RMS.CreateNewRMSreportDlg(m_conf, m_dbg);
				if (DialogResult.OK == addDlg.ShowDialog())
				{
					RMS.RMSreportRunDlg runDlg = new RMS.RMSreportRunDlg(m_conf, m_dbg, m_sc, m_com, addDlg.newReport);
					runDlg.setStartTab(1);
					runDlg.ShowDialog();

					populateList();
				}
			}
		}

		private void modifyJob()
		{
			// Only RMSreport items can be modified; a ReportFormat selection returns silently, as
			// in deleteJob and renameJob.
			if (typeof(RMSreport) != listViewReport.SelectedItems[0].Tag.GetType())
			{
				return;
			}

			// pre-requisites not installed? Warn about modify job
			if (!m_preReqInst)
			{
				System.Windows.Forms.MessageBox.Show(RMS.Properties.Resources.IDS_NOEXCEL, RMS.Properties.Resources.IDS_RMS, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			// check if user is Allowed to modify jobs
			if (ConfigDBLoader.promptUserAccess(m_elmPath, this.ParentForm, AccCtrl.ACCRIGHT.DISPLAY_DESIGN_ACCESS, true))
			{ 	
				RMSreport job = (RMSreport)listViewReport.SelectedItems[0].Tag;
				RMS.RMSreportRunDlg runDlg = new RMS.RMSreportRunDlg(m_conf, m_dbg, m_sc, m_com, job);
				runDlg.setStartTab(1);
				runDlg.ShowDialog();

				populateList();
			}
		}

		private void deleteJob()
		{
			if (typeof(RMSreport) != listViewReport.SelectedItems[0].Tag.GetType())
			{
				return;
			}

			// check if user is Allowed to delete jobs
			if (ConfigDBLoader.promptUserAccess(m_elmPath, this.ParentForm, AccCtrl.ACCRIGHT.DISPLAY_DESIGN_ACCESS, true))
			{
				RMSreport job = (RMSreport)listViewReport.SelectedItems[0].Tag;

				// Deletion runs only on an explicit Yes; using disposes the data source even if
				// deleteRMSreport throws, and a dataClientExeption is logged with id and name
				// while the list is left unrefreshed.
				if (DialogResult.Yes == MessageBox.Show(String.Format(RMS.Properties.Resources.IDS_DELRMS, job.name), RMS.Properties.Resources.IDS_RMS, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
				{
					try
					{
						using (CGetRmsData rmsDb = m_conf[0].getRmsDataSource())
						{
							rmsDb.deleteRMSreport(job.id);
						}
						populateList();
					}
					catch (dataClientExeption e)
					{
						m_dbg.logException(0, e, "delete RMS job failed ID={0}, name={1}", job.id, job.name);
					}
				}
			}
		}

		private void renameJob()
		{
			if (typeof(RMSreport) != listViewReport.SelectedItems[0].Tag.GetType())
			{
				return;
			}

			// check if user is Allowed to rename jobs
			if (ConfigDBLoader.promptUserAccess(m_elmPath, this.ParentForm, AccCtrl.ACCRIGHT.DISPLAY_DESIGN_ACCESS, true))
			{
				RMSreport job = (RMSreport)listViewReport.SelectedItems[0].Tag;
				RMS.RenameRMSreportDlg renameDlg = new RMS.RenameRMSreportDlg(job, m_conf, m_dbg);

				// The list is refreshed only when the rename dialog returns OK.
				if (DialogResult.OK == renameDlg.ShowDialog())
				{
					populateList();
				}
			}
		}

		private void executeJob()
		{
			// The Tag's exact type chooses the dialog: a ReportFormat opens the standard run
			// dialog with no prerequisite check, an RMSreport needs prerequisites, and any other
			// type does nothing.
			if (listViewReport.SelectedItems.Count == 1)
			{
				Type tp = listViewReport.SelectedItems[0].Tag.GetType();
				if (tp == typeof(ReportFormat))
				{
					RMS.StdReportRunDlg form = new RMS.StdReportRunDlg(m_conf, m_dbg, m_sc, m_com, (ReportFormat)listViewReport.SelectedItems[0].Tag);
					form.ShowDialog();

					populateList();
				}
				else if (tp == typeof(RMSreport))
				{
					// pre-requisites not installed? Warn about run job
					if (!m_preReqInst)
					{
						System.Windows.Forms.MessageBox.Show(RMS.Properties.Resources.IDS_NOEXCEL, RMS.Properties.Resources.IDS_RMS, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
						return;
					}

					RMS.RMSreportRunDlg form = new RMS.RMSreportRunDlg(m_conf, m_dbg, m_sc, m_com, (RMSreport)listViewReport.SelectedItems[0].Tag);
					form.ShowDialog();

					populateList();
				}
			}
		}

		private void importJob()
		{
			// check if user is Allowed to modify jobs
			if (ConfigDBLoader.promptUserAccess(m_elmPath, this.ParentForm, AccCtrl.ACCRIGHT.DISPLAY_DESIGN_ACCESS, true))
			{
				// The list is refreshed after the import dialog closes, whatever it returns.
				RMS.ImportV8Dlg dlg = new RMS.ImportV8Dlg(m_conf, m_dbg);
				dlg.ShowDialog();

				populateList();
			}
		}

		//////////////////////////////////////////////////////////////////
		//                UI Slots                                   //
		//////////////////////////////////////////////////////////////////
		private void menuModify_Click(object sender, EventArgs e)
		{
			executeMenuCommand(MENUCMD.MODIFY);
		}

		private void menuAdd_Click(object sender, EventArgs e)
		{
			executeMenuCommand(MENUCMD.ADD);
		}

		private void menuRename_Click(object sender, EventArgs e)
		{
			executeMenuCommand(MENUCMD.RENAME);
		}

		private void menuDelete_Click(object sender, EventArgs e)
		{
			executeMenuCommand(MENUCMD.DELETE);
		}

		private void menuImport_Click(object sender, EventArgs e)
		{
			executeMenuCommand(MENUCMD.IMPORT);
		}

		private void menuExecute_Click(object sender, EventArgs e)
		{
			executeMenuCommand(MENUCMD.EXECUTE);
		}
        private void listViewReportContextPopup(ListView sender, System.Windows.Forms.MouseEventArgs e)
        {
			bool isSingleSelection = sender.SelectedItems.Count == 1;
            bool isReport = isSingleSelection && typeof(RMSreport) == listViewReport.SelectedItems[0].Tag.GetType();

            // Only the right button opens the menu; enabled states come from menuState and check
            // marks mirror the current view and sort, so the menu shows the state at the moment it
            // opens.
            if (e.Button == MouseButtons.Right)
            {
                // Context Menu
                menuAdd.Enabled = menuState.enableMenuAdd;
                menuModify.Enabled = menuState.enableMenuModify;
                menuRename.Enabled = menuState.enableMenuRename;
                menuDelete.Enabled = menuState.enableMenuDelete;
                menuImport.Enabled = menuState.enableMenuImport;
                menuExecute.Enabled = menuState.enableMenuExecute;
                menuViewLarge.Checked = sender.View == View.LargeIcon;
                menuViewSmall.Checked = sender.View == View.SmallIcon;
                menuViewTile.Checked = sender.View == View.Tile;
                menuViewList.Checked = sender.View == View.List;
                menuSortAsc.Checked = sender.Sorting == SortOrder.Ascending;
                menuSortDesc.Checked = sender.Sorting == SortOrder.Descending;
                menuSortNone.Checked = sender.Sorting == SortOrder.None;
                // Coordinates are relative to the list view, so the menu appears at the mouse
                // pointer.
                contextMenuStripList.Show((Control)sender, new System.Drawing.Point(e.X, e.Y));
            }
        }

        private void listViewReport_DoubleClick(object sender, EventArgs e)
        {
            executeMenuCommand(MENUCMD.EXECUTE);
        }

        private void listViewReport_MouseUp(object sender, MouseEventArgs e)
        {
            listViewReportContextPopup((ListView)sender, e);
        }

        private void listViewReport_KeyDown(object sender, KeyEventArgs e)
		{
			// F5 inside the list view refreshes at once instead of waiting for the next timer
			// tick.
			if (e.KeyCode == Keys.F5)
			{
				populateList();
			}
		}

        private void menuViewTile_Click(object sender, EventArgs e)
        {
            executeMenuCommand(MENUCMD.VIEW_TILE);
        }

        private void menuViewList_Click(object sender, EventArgs e)
        {
            executeMenuCommand(MENUCMD.VIEW_LIST);
        }

        private void menuViewSmall_Click(object sender, EventArgs e)
        {
            executeMenuCommand(MENUCMD.VIEW_SMALL);
        }

        private void menuViewBig_Click(object sender, EventArgs e)
        {
            executeMenuCommand(MENUCMD.VIEW_LARGE);
        }

        private void menuSortAsc_Click(object sender, EventArgs e)
        {
            executeMenuCommand(MENUCMD.SORT_ASC);
        }

        private void menuSortDesc_Click(object sender, EventArgs e)
        {
            executeMenuCommand(MENUCMD.SORT_DESC);
        }

        private void menuSortNone_Click(object sender, EventArgs e)
        {
            executeMenuCommand(MENUCMD.SORT_NONE);
        }

		//////////////////////////////////////////////////////////////////
		//                ImageList Methods                             //
		//////////////////////////////////////////////////////////////////

		// Update Report Buttons on Panel
		// The new buttons are collected in a temporary list called items.
		// In the end the existing buttons are compared with the new buttons and if they differ the
		// existing buttons are removed and the new buttons are added.
		//
		private bool populateList()
		{
			// Items are collected first and compared afterwards, so the visible list is rebuilt
			// only when the set of item names differs.
			List<ListViewItem> items = new List<ListViewItem>();
			bool hasChanged = false;
			bool success = false;

			try
			{
				// create formats with special datasource
				foreach (KeyValuePair<int, ReportFormat> element in m_conf[0].getStdRepDataSource().listStdRepFormats())
				{
					ListViewItem item = null;
					ReportFormat format = element.Value;
					// Formats of any other type get no item and are left out of the list.
					switch (format.formatType)
					{
						case REPFMTTYPE.PER_INT:
							item = fmtPanelItemReportButton(format.formatName, format, "IDI_STDREP_PER");
							break;
						case REPFMTTYPE.ACT_INT:
							item = fmtPanelItemReportButton(format.formatName, format, "IDI_STDREP_ACT");
							break;
						case REPFMTTYPE.ALM_INT:
							item = fmtPanelItemReportButton(format.formatName, format, "IDI_STDREP_ALM");
							break;
					}

					if (item != null)
					{
						items.Add(item);
					}
				}

				using (CGetRmsData rmsDb = m_conf[0].getRmsDataSource())
				{
					foreach (RMSreport element in rmsDb.listRMSreports())
					{
						// Hidden RMS reports are never listed.
						if (!element.hidden)
						{
							ListViewItem item = fmtPanelItemReportButton(element.name, element, "IDI_RMSREP");
							if (!m_preReqInst)
							{
								item.ImageKey = "IDI_RMSREPNOEXCEL";
								item.ForeColor = SystemColors.GrayText;
							}

							items.Add(item);
						}
					}
				}

				// Reached only if both sources were read without an exception; otherwise items
				// holds whatever was gathered before it.
				success = true;
			}
			catch (dataClientExeption e)
			{
				m_dbg.logException(0, e, "CtrlReportUI.populateList: dataClientException");
			}
			catch (System.Exception e)
			{
				m_dbg.logException(0, e, "CtrlReportUI.populateList: General");
			}

			// Equal counts plus each current Name found among the new items count as unchanged;
			// order is ignored. Example: current {A,B}, new {B,A} is unchanged; new {A,C} lacks B
			// and forces a rebuild. A change only in ImageKey or colour under the same Name does
			// not count.
			if (listViewReport.Items.Count != items.Count)
			{
				hasChanged = true;
			}
			else
			{// compare items & do not sort them.
				foreach (ListViewItem item1 in listViewReport.Items)
				{
					bool exists = false;
					foreach (ListViewItem item2 in items)
					{
						if (item1.Name == item2.Name)
						{
							exists = true;
							break;
						}
					}
					if (!exists)
					{
						hasChanged = true;
						break;
					}
				}
			}

			if (hasChanged)
			{
				// try to find selected items before clearing
				int selectedIndex = -1, ensureVisibleIndex = -1;
				ListViewItem ensureVisibleItem;

				int wd = listViewReport.Width;

				ensureVisibleItem = null;
				if (listViewReport.SelectedIndices.Count > 0)
				{
					selectedIndex = listViewReport.SelectedIndices[0];
				}
				// Probes points in 6-pixel steps from near the bottom-right corner up each column,
				// then one column left, until an item is hit. Example: in a 300x200 view it tries
				// (294,194), (294,188) and on up before moving to x=288.
				while ((wd > 0) && (ensureVisibleItem == null))
				{
					wd -= 6;
					int ht = listViewReport.Height;
					while ((ht > 0) && (ensureVisibleItem == null))
					{
						ht -= 6;
						ensureVisibleItem = listViewReport.GetItemAt(wd, ht);
					}
				}

				if (ensureVisibleItem != null)
				{
					ensureVisibleIndex = ensureVisibleItem.Index;
				}


				// clear items 
				listViewReport.SuspendLayout();
				listViewReport.Clear();
				foreach (ListViewItem item in items)
				{
					listViewReport.Items.Add(item);
				}
				// Selection and scroll position are restored by index, not by item, so the same
				// position may now hold a different report; indexes past the new count are
				// dropped.
				if (selectedIndex != -1 && selectedIndex < listViewReport.Items.Count)
				{
					listViewReport.Items[selectedIndex].Selected = true;
				}
				if (ensureVisibleIndex != -1 && ensureVisibleIndex < listViewReport.Items.Count)
				{
					listViewReport.EnsureVisible(ensureVisibleIndex);
				}
				listViewReport.ResumeLayout();
			}
			// Enabled follows the result of every load. After a failed load, the list
			// holds whatever was collected before the exception and stays disabled until a
			// later load succeeds.
			listViewReport.Enabled = success;
			// After a successful load with no Felms on entry 0, the local configuration is
			// reloaded; any failure there is swallowed and does not change the result.
			if (success && (m_conf[0].Felms == null))
			{
				// reload Felms
				try
				{
					m_conf.loadLocalConfig();
				}
				catch (System.Exception)
				{
					// no action, not a central problem
				}
			}
			return success;
		}

		private void timer1_Tick(object sender, EventArgs e)
		{
			if (m_conf != null)
			{
				if (!m_inTimer)
				{
					try
					{
						m_inTimer = true;
						// A failed load retries after 10 seconds; once loading succeeds the
						// interval drops back to 60 seconds.
						if (populateList())
						{
							timer1.Interval = 60000;
						}
						else
						{
							timer1.Interval = 10000;
						}
					}
					finally
					{
						m_inTimer = false;
					}
				}
			}
		}

		private void listViewReport_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (onReportSelectionChanged != null)
			{
				// Raised on every selection change so the host can enable or disable its own
				// commands to match.
				onReportSelectionChanged(menuState);
			}
		}

        private void CtrlReportUI_KeyDown(object sender, KeyEventArgs e)
        {
			// F5 without modifiers at control level refreshes the list and is marked handled so it
			// goes no further.
			if (e.KeyCode == Keys.F5 && e.Modifiers == Keys.None)
			{
				populateList();
				e.Handled = true;
			}
        }
	}
}
