/*
 * Shows the dashboard files known to the configuration in a list view and launches an external
 * Dashboard.exe to run, design, create or rename them. init attaches shared memory and calls
 * configChanged, which opens the access-control handle unless the caller owns it, builds a Config,
 * fills the list and starts a timer. The timer polls the file list again every 10 seconds after a
 * failed listing and every 60 seconds after a successful one. View and sort choices are read
 * through reg on Load and written back by executeMenuCommand, which also raises
 * onDashboardSelectionChanged. stop and destroy undo the setup; destroy runs from Dispose or from
 * the finalizer.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using System.Drawing;

namespace IGSS
{
    public partial class CtrlDashboardUI : UserControl, IDisposable
    {
        /// <summary>
        /// Set for the length of one tick, so a tick that starts while another is still running
        /// does nothing.
        /// </summary>
        private bool m_inTimer = false;
        /// <summary>
        /// True once configChanged holds an access-control handle, or once the caller has taken
        /// charge of it; configChanged and destroy use it to decide whether to close that handle.
        /// </summary>
        private bool m_actrlLoaded = false;
        private comCB m_com = null;
        private SysCon m_sc = null;
        private dbglog m_dbg = null;
        private Config m_conf = null;
        /// <summary>
        /// Names without extension that were shown after the last rebuild; each new listing is
        /// compared against it so an unchanged list is not rebuilt. It is null until configChanged
        /// runs, and populateList needs it non-null.
        /// </summary>
        private List<String> m_files = null;
        /// <summary>
        /// When true, this control never opens, closes or terminates AccCtrl itself.
        /// </summary>
        private bool m_callerMaintainsAuthenticateAPI = false;

		/// <summary>
		/// Raised with a fresh SELECTIONINFO so a host can keep its own menus or toolbar in step
		/// with this control.
		/// </summary>
		public delegate void DASHBOARDSELECTIONCHANGED(SELECTIONINFO selInfo);
		public DASHBOARDSELECTIONCHANGED onDashboardSelectionChanged = null;

        /// <summary>
        /// Commands accepted by executeMenuCommand; the context menu, the double click and outside
        /// callers all go through it.
        /// </summary>
        public enum MENUCMD
        {
            VIEW_TILE = 1,
            VIEW_LIST = 2,
            VIEW_LARGE = 3,
            VIEW_SMALL = 4,

            SORT_NONE = 5,
            SORT_ASC = 6,
            SORT_DESC = 7,

            EXECUTE = 8,
            ADD = 9,
            MODIFY = 10,
            RENAME = 11,
            DELETE = 12
        }

		/// <summary>
		/// Snapshot built by menuState: the current view and sort order plus which item commands
		/// apply to the current selection.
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
        }

        public CtrlDashboardUI()
		{
			InitializeComponent();
        }

        /// <summary>
        /// Runs destroy only when Dispose was never called, because Dispose suppresses
        /// finalization.
        /// </summary>
        ~CtrlDashboardUI()
        {
            destroy();
        }

        /// <summary>
        /// Stored values are cast straight to the enums, with Tile and None as defaults. The icon
        /// key added here is the one addPanelItemDashboardButton gives every item, so it has to
        /// exist before the first fill.
        /// </summary>
        private void DashboardUIctrl_Load(object sender, EventArgs e)
        {
            listViewDashboards.View = (View)reg.myGetPrivateProfileInt("Dashboard", "Nav_DashboardView", (int)View.Tile, reg.REGDEST.REG_MACHINE);
            listViewDashboards.Sorting = (SortOrder)reg.myGetPrivateProfileInt("Dashboard", "Nav_DashboardSort", (int)SortOrder.None, reg.REGDEST.REG_MACHINE);
            
            // Add some base images we will be using
            listViewDashboards.LargeImageList.Images.Add("IDI_DASHBOARD_ICON", Properties.Resources.IDI_DASHBOARD_ICON);
            listViewDashboards.SmallImageList.Images.Add("IDI_DASHBOARD_ICON", Properties.Resources.IDI_DASHBOARD_ICON);
        }

		/// <summary>
		/// Must run before anything that reads m_conf, m_sc or m_dbg. If attaching fails it throws,
		/// and the timer stays stopped.
		/// </summary>
		public void init(bool callerMaintainsAuthenticateAPI)
		{
			m_callerMaintainsAuthenticateAPI = callerMaintainsAuthenticateAPI;

			// Open shared memory
			if (sharedMem.attachSharedMemory(FACILITY.CONTROLBUILDER, 16060, false, out m_com, out m_sc, out m_dbg) == false)
			{
				throw new Exception("CtrlDashboardUI.init failed to attachSharedMemory");
			}

			// Need to get accCtrl after config changed
			m_actrlLoaded = false;
			m_inTimer = false;
			updateTimer.Interval = 10000;
			configChanged();
		}

		/// <summary>
		/// Closes and terminates AccCtrl only when this control owns it and it is loaded. Shared
		/// memory is detached on every call.
		/// </summary>
		private void destroy()
        {
			// Close global database handle
			if (m_callerMaintainsAuthenticateAPI == false)
			{
				if (m_actrlLoaded == true)
				{
					AccCtrl.closeAccCtrl();
					AccCtrl.terminateAccCtrl();
				}
			}
			sharedMem.detachSharedMemory(ref m_com, ref m_sc);
			m_actrlLoaded = false;
        }

		/// <summary>
		/// Clearing m_conf makes any later tick skip its work until configChanged builds a new
		/// Config.
		/// </summary>
		public void stop()
		{
			// Turn off everything
			updateTimer.Stop();
			listViewDashboards.Clear();

			// Close global database handle
			if (m_callerMaintainsAuthenticateAPI == false)
			{
				AccCtrl.closeAccCtrl();
			}
			m_actrlLoaded = false;
			m_conf = null;
		}

		/// <summary>
		/// Tears down the timer, the list and the handle, then builds them again. If this control
		/// owns the handle and initAccCtrlFromManaged returns false, the list stays empty and the
		/// timer stays stopped.
		/// </summary>
		public void configChanged()
        {
            // Turn off everything
            updateTimer.Stop();
            updateTimer.Interval = 10000;
            listViewDashboards.Clear();
			if (m_actrlLoaded == true)
			{
				if (m_callerMaintainsAuthenticateAPI == false)
				{
					AccCtrl.closeAccCtrl();
				}
				m_actrlLoaded = false;
			}

			// Open global database handle
			if ( (m_callerMaintainsAuthenticateAPI == true) ||
				 (AccCtrl.initAccCtrlFromManaged(Path.Combine(m_sc.elm_cat, m_sc.elm_fname)) == true) )
			{
				m_actrlLoaded = true;

				// Config is built before populateList, which reads it. m_files is reset to empty
				// so that any non-empty listing differs in count and forces a full rebuild.
				m_conf = new Config(m_com);

                // Force refresh of list
                m_files = new List<String>();

				// Populate the dashboard list
				populateList();

				// Start timer again
				updateTimer.Start();
			}
        }

        /// <summary>
        /// The image key must already be in both image lists, or the item shows no icon.
        /// </summary>
        private void addPanelItemDashboardButton(String text, String imageName)
        {
            // Dashboard Button
            ListViewItem newItem = new ListViewItem();
            newItem.Text = text;
            newItem.ImageKey = imageName;
            listViewDashboards.Items.Add(newItem);
        }

        /// <summary>
        /// Returns true when the file listing was read, even if nothing changed, and false when an
        /// exception was caught. The list view is enabled only on true.
        /// </summary>
        public bool populateList()
        {
			int savedIndex = -1;
			bool ok = false;
            bool needsRefresh = false;

			// attempt to populate dashboards
			try
			{
                List<string> files = new List<string>();

                using (CGetGenFileData getGenFileDataSource = m_conf.getGenFileDataSource())
                {
                    foreach (string filename in getGenFileDataSource.requestGenFileList("DASH"))
                    {
                        files.Add(Path.GetFileNameWithoutExtension(filename));
                    }
                }

                // A different count means a rebuild. With equal counts, both lists are sorted and
                // each new name is looked up in the old list; for example old {A,B} and new {A,C}
                // have the same count, but C is missing, so the list is rebuilt.
                if (m_files.Count != files.Count)
                {
                    needsRefresh = true;
                }
                else
                {
                    // Sort both lists to get a consistent comparison
                    files.Sort();
                    m_files.Sort();

                    foreach (string filename in files)
                    {
                        if (!m_files.Contains(filename))
                        {
                            needsRefresh = true;
                            break;
                        }
                    }
                }

				// Set once the listing has been read, so the result reflects the listing and not
				// the rebuild below.
				ok = true;

				if (needsRefresh)
				{
                    // The selection is restored by position, not by name: if the third item was
                    // selected and the new list has only two, nothing is selected afterwards.
                    m_files = files;

					// Save selected index (prior to clear)
					savedIndex = ListViewUtils.getSelectedAndFocusedIndex(listViewDashboards);

					// No flicker
					listViewDashboards.SuspendLayout();

					// Clear the list
					listViewDashboards.Clear();

					// add dashboards
					foreach (String file in m_files)
					{
						addPanelItemDashboardButton(file, "IDI_DASHBOARD_ICON");
					}

					// Resume flicker
					listViewDashboards.ResumeLayout();

					// Restore saved selection
					if ((savedIndex >= 0) && (savedIndex < listViewDashboards.Items.Count))
					{
						listViewDashboards.Items[savedIndex].Selected = true;
					}
				}
			}
			catch(dataClientExeption dce)
			{
				m_dbg.logException(dbglog.DESTINATION.TO_FILE, dce, "CtrlDashboardUI.populateList: dataClientException");
			}
			catch(Exception e)
			{
				m_dbg.logException(dbglog.DESTINATION.TO_FILE, e, "CtrlDashboardUI.populateList: General");
			}

			// Must disable control as we could recieve mouse/key events 
			// from a device that wasn't here before it started.
			listViewDashboards.Enabled = ok;

			return (ok);
        }

        /// <summary>
        /// A failed listing retries after 10 seconds and a successful one waits 60 seconds. Nothing
        /// happens between stop and the next configChanged, because m_conf is null then.
        /// </summary>
        void updateTimer_Tick(object sender, EventArgs e)
        {
			if ((m_conf != null) && (m_inTimer == false))
			{
				try
				{
					m_inTimer = true;
					if (populateList() == false)
                    {
                        updateTimer.Interval = 10000;
                    }
                    else
                    {
                        updateTimer.Interval = 60000;
                    }
    			}
				finally
				{
					m_inTimer = false;
				}
			}
        }

		/// <summary>
		/// Persists the view and sort order, then notifies the host so it can show the new state.
		/// </summary>
		private void saveSetup()
        {
            reg.myWritePrivateProfileInt("Dashboard", "Nav_DashboardView", (int)listViewDashboards.View, reg.REGDEST.REG_MACHINE);
            reg.myWritePrivateProfileInt("Dashboard", "Nav_DashboardSort", (int)listViewDashboards.Sorting, reg.REGDEST.REG_MACHINE);

            if (onDashboardSelectionChanged != null)
            {
				onDashboardSelectionChanged(menuState);
            }
        }

        /// <summary>
        /// Starts Dashboard.exe from the IGSSWORK folder, which is also its working directory.
        /// Returns true only when a process object comes back. Errors are logged and shown to the
        /// user, and false is returned; the shown callers ignore the result.
        /// </summary>
        private bool startDashboard(String paramStr)
        {
            bool ret = false;
            string path = Path.Combine(optCB.getIGSSWORK(), "Dashboard.exe");

            try
            {
                Process p = ProcessUtils.startProcess(
                    path,
                    paramStr,
                    optCB.getIGSSWORK(),
                    ProcessWindowStyle.Normal,
                    false
                );

                ret = (p != null);
            }
            catch (Exception ex )
            {
                m_dbg.logException(dbglog.DESTINATION.TO_FILE, ex, "Unable to start Dashboard application");
                MessageBoxUtils.showError(Properties.Resources.IDS_DASHBOARD_TITLE, string.Format(Properties.Resources.IDS_DASHBOARD_UNABLE_TO_START, path) + "\n\n" + ex.Message);
                ret = false;
            }

            return ret;
        }

        private void listViewDashboards_MouseUp(object sender, MouseEventArgs e)
        {
            listViewDashboardsContextPopup((ListView)sender, e);
        }

        private void listViewDashboards_KeyDown(object sender, KeyEventArgs e)
        {
            // Only a plain F5 refreshes. With Shift, Ctrl or Alt held the key is left unhandled.
            if ((e.KeyCode == Keys.F5) && (e.Modifiers == Keys.None))
            {
                populateList();
                e.Handled = true;
            }
        }

        private void listViewDashboards_DoubleClick(object sender, EventArgs e)
        {
            executeMenuCommand(MENUCMD.EXECUTE);
        }

        private void listViewDashboards_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (onDashboardSelectionChanged != null)
            {
				onDashboardSelectionChanged(menuState);
            }
        }

        /// <summary>
        /// Add is always enabled; Execute, Modify, Rename and Delete need exactly one selected
        /// item. MultiSelect is off, so the count is 0 or 1.
        /// </summary>
        public SELECTIONINFO menuState
        {
            get
            {
                bool selectionActiveAndsingle = listViewDashboards.SelectedItems.Count == 1 ? true : false;

                SELECTIONINFO info = new SELECTIONINFO()
                {
                    currentView = listViewDashboards.View,
                    currentSorting = listViewDashboards.Sorting,
                    enableMenuAdd = true,
                    enableMenuDelete = selectionActiveAndsingle,
                    enableMenuRename = selectionActiveAndsingle,
                    enableMenuModify = selectionActiveAndsingle,
                    enableMenuExecute = selectionActiveAndsingle,
                };

                return (info);
            }
        }

        /// <summary>
        /// Only a right-button release opens the menu. The item states and check marks are set from
        /// the current view, sort order and selection just before it is shown at the mouse
        /// position.
        /// </summary>
        private void listViewDashboardsContextPopup(ListView sender, MouseEventArgs e)
        {
            int selectionCount = sender.SelectedItems.Count;

            if (e.Button == MouseButtons.Right)
            {
                SELECTIONINFO info = menuState;

                menuAdd.Enabled = info.enableMenuAdd;
                menuModify.Enabled = info.enableMenuModify;
                menuRename.Enabled = info.enableMenuRename;
                menuDelete.Enabled = info.enableMenuDelete;
                menuExecute.Enabled = info.enableMenuExecute;

                menuViewLarge.Checked = sender.View == View.LargeIcon;
                menuViewSmall.Checked = sender.View == View.SmallIcon;
                menuViewTile.Checked = sender.View == View.Tile;
                menuViewList.Checked = sender.View == View.List;
                
                menuSortAsc.Checked = sender.Sorting == SortOrder.Ascending;
                menuSortDesc.Checked = sender.Sorting == SortOrder.Descending;
                menuSortNone.Checked = sender.Sorting == SortOrder.None;

                contextMenuStripList.Show(sender, new Point(e.X, e.Y));
            }
        }

        /// <summary>
        /// View and sort commands change the list and then call saveSetup. Job commands act on the
        /// selected item, or start a new dashboard for ADD. Values outside the enum are ignored.
        /// </summary>
        public void executeMenuCommand(MENUCMD cmd)
        {
            switch (cmd)
            {
                case MENUCMD.VIEW_TILE:
                    listViewDashboards.View = View.Tile;
                    saveSetup();
                    break;

                case MENUCMD.VIEW_LIST:
                    listViewDashboards.View = View.List;
                    saveSetup();
                    break;

                case MENUCMD.VIEW_LARGE:
                    listViewDashboards.View = View.LargeIcon;
                    saveSetup();
                    break;

                case MENUCMD.VIEW_SMALL:
                    listViewDashboards.View = View.SmallIcon;
                    saveSetup();
                    break;

                case MENUCMD.SORT_NONE:
                    listViewDashboards.Sorting = SortOrder.None;
                    saveSetup();
                    break;

                case MENUCMD.SORT_ASC:
                    listViewDashboards.Sorting = SortOrder.Ascending;
                    saveSetup();
                    break;

                case MENUCMD.SORT_DESC:
                    listViewDashboards.Sorting = SortOrder.Descending;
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

        private void menuExecute_Click(object sender, EventArgs e)
        {
            executeMenuCommand(MENUCMD.EXECUTE);
        }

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

        /// <summary>
        /// The index check makes sure one item is selected before SelectedItems[0] is read. For an
        /// item named Plant the arguments become "Plant.DASH" (quoted) -master -runtime.
        /// </summary>
        private void executeJob()
        {
            int indexFocused = ListViewUtils.getSelectedAndFocusedIndex(listViewDashboards);

            if (indexFocused >= 0)
            {
                String param = "\"" + listViewDashboards.SelectedItems[0].Text + ".DASH" + "\"";
                startDashboard(param + " -master -runtime");
            }
        }

        /// <summary>
        /// Needs no selection; the external program creates the new dashboard.
        /// </summary>
        private void addJob()
        {
            startDashboard("-master -new");
        }

        private void modifyJob()
        {
            int indexFocused = ListViewUtils.getSelectedAndFocusedIndex(listViewDashboards);

            if (indexFocused >= 0)
            {
                String param = "\"" + listViewDashboards.SelectedItems[0].Text + ".DASH" + "\"";
                startDashboard(param + " -master -design");
            }
        }

        /// <summary>
        /// Deletes only after the user answers Yes. The file is removed through the configuration's
        /// generic file source, then the list is refreshed. On failure the error is logged and
        /// shown, and the list is left as it was.
        /// </summary>
        private void deleteJob()
        {
            int indexFocused = ListViewUtils.getSelectedAndFocusedIndex(listViewDashboards);

            if (indexFocused >= 0)
            {
                String name = listViewDashboards.SelectedItems[0].Text;

                if (MessageBoxUtils.showQuery(MessageBoxButtons.YesNo, Properties.Resources.IDS_DASHBOARD_TITLE, Properties.Resources.IDS_DASHBOARD_DELETE_QUERY, name) == DialogResult.Yes)
                {
                    try
                    {
                        using (CGetGenFileData dds = m_conf.getGenFileDataSource())
                        {
                            dds.deleteGenFile(name + ".DASH");
                        }

                        populateList();
                    }
                    catch (Exception x)
                    {
                        m_dbg.logException(dbglog.DESTINATION.TO_FILE, x, "Failed to delete dashboard '{0}'", name);
                        MessageBoxUtils.showError(Properties.Resources.IDS_DASHBOARD_TITLE, string.Format(Properties.Resources.IDS_DASHBOARD_DELETE_FAILED, name) + "\n\n" + x.Message);
                    }
                }
            }
        }

        /// <summary>
        /// The rename is done by the external program, so this list only shows the new name after a
        /// later tick or F5.
        /// </summary>
        private void renameJob()
        {
            int indexFocused = ListViewUtils.getSelectedAndFocusedIndex(listViewDashboards);

            if (indexFocused >= 0)
            {
                String param = "\"" + listViewDashboards.SelectedItems[0].Text + ".DASH" + "\"";
                startDashboard(param + " -master -rename");
            }
        }
    }
}
