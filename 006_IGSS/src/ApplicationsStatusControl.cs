/*
 * Shows the status of drivers and applications as rows in a virtual list view, built from the
 * `com.appStatus` table and grouped under bold category header rows. `updateNow` rebuilds the rows
 * through `populateItems`, then swaps or redraws rows in `virtualItems`.
 * `listView_RetrieveVirtualItem` reads that list by row index whenever the list view paints.
 * `initializeControl` must supply `com` before any update runs, and the timer repeats the update
 * once a second. `ApplicationChangedEvent` tells listeners that the rows or the selection changed,
 * and the getters turn the selected row back into an application id or process id.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using IGSS;
using IGSS.Properties;
using System.Xml.Serialization;



namespace IGSS
{
    public partial class ApplicationsStatusControl : UserControl
    {
#region Inner class

        /// <summary>
        /// One list row: the `appID`/`drvID` pair that identifies it, eight display strings indexed
        /// by the `COLUMN_` constants, and a CPU usage sampler. Category header rows use `appID` 0
        /// and fill only the name column.
        /// </summary>
        private class ItemStrings
        {
            // 0-based index into sub items
            public const int COLUMN_APPLICATION_NAME = 0;
            public const int COLUMN_AUTO_START = 1;
            public const int COLUMN_HIDDEN = 2;
            public const int COLUMN_PROCESS_ID = 3;
            public const int COLUMN_CPU_TIME = 4;
            public const int COLUMN_MEMORY = 5;
            public const int COLUMN_STATE = 6;
            /// <summary>
            /// These indexes must follow the order the columns are added in `InitializeComponent`,
            /// and each must stay below the array length of 8 set in the constructor.
            /// </summary>
            public const int COLUMN_DESCRIPTION = 7;

            // every value with a positive number as subitem index is an application
            public IGSSAPPID appID;
            /// <summary>
            /// Only driver rows carry a real driver id; core, application, user and header rows get
            /// 0.
            /// </summary>
            public DRVID drvID;

            /// <summary>
            /// Entries that no update sets stay null and show as empty cells, for example the AUTO
            /// column of an application whose `bShouldRun` is not ON.
            /// </summary>
            public string[] subItemStrings;

            /// <summary>
            /// Not part of `isEqualTo` and not copied by `copyFrom`; `updateItemForApplication`
            /// carries its state across refreshes separately.
            /// </summary>
            public CpuUsage cpuUsage;

            internal ItemStrings(IGSSAPPID app, DRVID drv)
            {
                appID = app;
                drvID = drv;
                subItemStrings = new string[8];
                cpuUsage = new CpuUsage(0);
            }
            /// <summary>
            /// Used for category header rows, where only the name column gets text.
            /// </summary>
            internal ItemStrings(IGSSAPPID app, DRVID drv, string strApplication)
                : this(app, drv)
            {
                subItemStrings[COLUMN_APPLICATION_NAME] = strApplication;
            }
            /// <summary>
            /// Two rows are equal when ids and every display string match, so `updateNow` redraws a
            /// row only when visible text differs; a change inside the CPU sampler alone does not
            /// count.
            /// </summary>
            public bool isEqualTo(ItemStrings obj)
            {
                if (obj == null)
                    return false;
                ItemStrings p = (ItemStrings)obj;
                if (p.appID != this.appID)
                    return false;
                if (p.drvID != this.drvID)
                    return false;
                if (!StringUtils.StringArraysEqual(p.subItemStrings, this.subItemStrings))
                    return false;
                return true;
            }
            /// <summary>
            /// The string array is cloned, so later edits to one row's strings do not show up in
            /// the other.
            /// </summary>
            public void copyFrom(ItemStrings obj)
            {
                appID = obj.appID;
                drvID = obj.drvID;
                subItemStrings = (obj.subItemStrings != null) ? (string[])obj.subItemStrings.Clone() : null;
            }
        }
#endregion


        /// <summary>
        /// Raised by `updateNow` when rows were added, removed or changed, and on every selection
        /// change.
        /// </summary>
        public event EventHandler<EventArgs> ApplicationChangedEvent;

        /// <summary>
        /// Element i is row i of the virtual list view; it is kept in category order because
        /// selection, painting and CPU carry-over all read it by position or id.
        /// </summary>
        private List<ItemStrings> virtualItems = new List<ItemStrings>();
        // must keep the virtualItems properly sorted as they keep the state for so many things
        private comCB com;
        /// <summary>
        /// When true, every slot in the core, application and user ranges is listed; driver slots
        /// still need a nonzero `drvId`.
        /// </summary>
        private bool showAll;
        /// <summary>
        /// Created lazily on the first header row and then reused for every header row.
        /// </summary>
        private Font boldTextFont = null;


        public ApplicationsStatusControl()
        {
            showAll = false;
            InitializeComponent();
        }


        /// <summary>
        /// Stores the status source and fills the list at once; `populateItems` dereferences `com`,
        /// so this must run before `updateNow` or `enableAutoUpdate`.
        /// </summary>
        public void initializeControl(comCB com)
        {
            this.com = com;
            this.updateNow();
        }

        public void terminateControl()
        {
            disableAutoUpdate();
        }

        public void enableAutoUpdate()
        {
            // One tick per 1000 ms, so the list and the header marker change once per second.
            autoTimer.Interval = 1000;
            autoTimer.Start();
        }

        public void disableAutoUpdate()
        {
            autoTimer.Stop();
        }

        /// <summary>
        /// Any exception from the update is swallowed here, so it never reaches the message loop
        /// and the timer keeps ticking.
        /// </summary>
        private void autoTimer_Tick(object sender, System.EventArgs e)
        {
            try
            {
                // After the refresh the first column header toggles a trailing " •": "Application"
                // becomes "Application •" on one tick and loses the last two characters on the
                // next, showing that auto update is running.
                updateNow();

                // update the indication of AUTO activity
                if (StringUtils.LastChar(columnHeaderApplication.Text) != 0x2022)
                    columnHeaderApplication.Text = columnHeaderApplication.Text + " \u2022";
                else
                    columnHeaderApplication.Text = StringUtils.RemoveRight(columnHeaderApplication.Text, 2);

            }
            catch
            {
            }
        }

        /// <summary>
        /// Changes the filter used by `populateItems` and rebuilds at once instead of waiting for
        /// the next tick.
        /// </summary>
        public void showAllApplications(bool doAll)
        {
            showAll = doAll;
            this.updateNow();
        }

        private void fireApplicationChanged()
        {
            if (ApplicationChangedEvent != null)
                ApplicationChangedEvent(this, new EventArgs());
        }

        private void listView_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            fireApplicationChanged();
        }

        /// <summary>
        /// Rebuilds all rows, then does the least work needed. If the row count changed, it swaps
        /// the whole list and resizes the view. If the count is the same, it compares row i with
        /// row i and redraws only rows that differ. In either case the event fires at most once per
        /// call, and only when something changed.
        /// </summary>
        public void updateNow()
        {
            List<ItemStrings> newVirtualItems = populateItems();

            if (newVirtualItems.Count != virtualItems.Count)
            {
                // some time has passed and the structure has changed...
                listView.BeginUpdate();
                // The list is swapped before `VirtualListSize` changes, so any row the view
                // requests during the resize is read from a list of matching length.
                virtualItems = newVirtualItems;
                listView.VirtualListSize = virtualItems.Count;
                listView.Refresh();
                listView.EndUpdate();
                fireApplicationChanged();
            }
            else
            {
                // test for any changes
                bool bChanged = false;

                for (int i = 0; i < virtualItems.Count; i++)
                {
                    if (!virtualItems[i].isEqualTo(newVirtualItems[i]))
                    {
                        bChanged = true;
                        // Replacing the element also brings in the new row's CPU sampler, which
                        // already holds the state carried over from the old row.
                        virtualItems[i] = newVirtualItems[i];
                        listView.RedrawItems(i, i, true);
                    }
                }

                if (bChanged)
                {
                    fireApplicationChanged();
                }
            }
        }

        /// <summary>
        /// Fills every column of one row from its `appStatus` entry. Each column has its own try
        /// block, so a failure shows "?" in that column only and the rest of the row is still
        /// filled.
        /// </summary>
        private void updateItemForApplication(ItemStrings oneItem)
        {
            APPSTATUS app = com.appStatus[(int)oneItem.appID];

            // column 0: application name
            try
            {
                // Driver slots are named through the driver id, because several slots in the
                // driver range can hold different drivers; other slots are named by application
                // id.
                if ((int)IGSSAPPID.APPLICATION_FIRST_DRIVER <= (int)oneItem.appID && (int)oneItem.appID <= (int)IGSSAPPID.APPLICATION_LAST_DRIVER)
                    oneItem.subItemStrings[ItemStrings.COLUMN_APPLICATION_NAME] = sharedMem.getDriverLongName(oneItem.drvID);
                else
                    oneItem.subItemStrings[ItemStrings.COLUMN_APPLICATION_NAME] = sharedMem.getApplicationLongName(oneItem.appID);
            }
            catch
            {
                oneItem.subItemStrings[ItemStrings.COLUMN_APPLICATION_NAME] = "?";
            }

            // column 1: AUTO
            try
            {
                // Only set when the application is marked to run; otherwise the cell stays null
                // and shows empty.
                if (app.bShouldRun == APPSTATE.APPLICATION_STATE_ON)
                    oneItem.subItemStrings[ItemStrings.COLUMN_AUTO_START] = Resources.IDS_DETAILED_STATUS_AUTO;
            }
            catch
            {
                oneItem.subItemStrings[ItemStrings.COLUMN_AUTO_START] = "?";
            }

            // column 2: Hidden
            try
            {
                // Marked hidden only when the window handle is valid and the window is not
                // visible; no window means no mark.
                if (FormUtils.isValidWindowHandle(app.hWnd) && !FormUtils.isWindowVisible(app.hWnd))
                    oneItem.subItemStrings[ItemStrings.COLUMN_HIDDEN] = Resources.IDS_DETAILED_STATUS_HIDDEN;
            }
            catch
            {
                oneItem.subItemStrings[ItemStrings.COLUMN_HIDDEN] = "?";
            }

            // column 4: CPU time
            try
            {
                // get old CpuUsage object
                // note that we cannot use oneItem as we create a new ItemStrings every time populateItems is called
                if (virtualItems != null)
                {
                    // Takes the sampler state from the first previous row with the same
                    // application id; without this each one-second refresh would start a fresh
                    // sampler.
                    foreach (ItemStrings obj in virtualItems)
                    {
                        if (obj.appID == oneItem.appID)
                        {
                            oneItem.cpuUsage.copyFrom(obj.cpuUsage);
                            break;
                        }
                    }
                }
            }
            catch
            {
                // If carrying over fails, the sampler is reset so it does not mix stale and new
                // data.
                try
                {
                    oneItem.cpuUsage.resetAll();
                }
                catch
                {
                }
            }

            {
                Process pr;
                // A pid of 0 means no process; the sampler is pointed at 0 and the pid, CPU and
                // memory cells show "-".
                if (app.pid != 0)
                {
                    // pid
                    try
                    {
                        oneItem.subItemStrings[ItemStrings.COLUMN_PROCESS_ID] = Convert.ToString(app.pid);
                    }
                    catch
                    {
                        oneItem.subItemStrings[ItemStrings.COLUMN_PROCESS_ID] = "?";
                    }

                    try
                    {
                        // `GetProcessById` throws when no process with that id is running; that
                        // case ends up as `pr == null` and shows "-".
                        pr = Process.GetProcessById(app.pid);
                    }
                    catch
                    {
                        pr = null;
                    }

                    if (pr == null)
                    {
                        oneItem.subItemStrings[ItemStrings.COLUMN_CPU_TIME] = "-";
                        oneItem.subItemStrings[ItemStrings.COLUMN_MEMORY] = "-";
                    }
                    else
                    {
                        try
                        {
                            oneItem.cpuUsage.setProcessID(app.pid);
                            // Formatted to at least two digits, so a usage of 7 shows as "07".
                            oneItem.subItemStrings[ItemStrings.COLUMN_CPU_TIME] = oneItem.cpuUsage.getUsage().ToString("00");
                        }
                        catch
                        {
                            oneItem.subItemStrings[ItemStrings.COLUMN_CPU_TIME] = "-";
                        }

                        try
                        {
                            // Private bytes become kilobytes with group separators: 5,242,880
                            // bytes gives 5120, shown as "5,120 KB" in a culture that uses a
                            // comma. The "#,#" format writes nothing for a result of 0.
                            oneItem.subItemStrings[ItemStrings.COLUMN_MEMORY] = (pr.PrivateMemorySize64 / 1024L).ToString("#,#") + " KB";
                        }
                        catch
                        {
                            oneItem.subItemStrings[ItemStrings.COLUMN_MEMORY] = "-";
                        }
                    }
                }
                else
                {
                    oneItem.cpuUsage.setProcessID(0);
                    oneItem.subItemStrings[ItemStrings.COLUMN_PROCESS_ID] = "-";
                    oneItem.subItemStrings[ItemStrings.COLUMN_CPU_TIME] = "-";
                    oneItem.subItemStrings[ItemStrings.COLUMN_MEMORY] = "-";
                }

                // infotext
                try
                {
                    // The state column uses the entry's `getInfoText()`, and the description
                    // column uses its `statusText` field.
                    oneItem.subItemStrings[ItemStrings.COLUMN_STATE] = app.getInfoText();
                }
                catch
                {
                    oneItem.subItemStrings[ItemStrings.COLUMN_STATE] = "?";
                }

                // statustext
                try
                {
                    oneItem.subItemStrings[ItemStrings.COLUMN_DESCRIPTION] = app.statusText;
                }
                catch
                {
                    oneItem.subItemStrings[ItemStrings.COLUMN_DESCRIPTION] = "?";
                }
            }

        }

        /// <summary>
        /// Builds a fresh row for one slot. If the update throws past its own per-column guards,
        /// every column shows "?" so the row still has a full set of cells.
        /// </summary>
        private ItemStrings createItemForApplication(IGSSAPPID appID, DRVID drvID)
        {
            ItemStrings oneItem = new ItemStrings(appID, drvID);

            try
            {
                updateItemForApplication(oneItem);
            }
            catch
            {
                oneItem.subItemStrings[ItemStrings.COLUMN_APPLICATION_NAME] = "?";
                oneItem.subItemStrings[ItemStrings.COLUMN_AUTO_START] = "?";
                oneItem.subItemStrings[ItemStrings.COLUMN_HIDDEN] = "?";
                oneItem.subItemStrings[ItemStrings.COLUMN_PROCESS_ID] = "?";
                oneItem.subItemStrings[ItemStrings.COLUMN_CPU_TIME] = "?";
                oneItem.subItemStrings[ItemStrings.COLUMN_MEMORY] = "?";
                oneItem.subItemStrings[ItemStrings.COLUMN_STATE] = "?";
                oneItem.subItemStrings[ItemStrings.COLUMN_DESCRIPTION] = "?";
            }
            return oneItem;
        }

        /// <summary>
        /// Header rows use id 0, which `listView_RetrieveVirtualItem` takes as the sign to draw
        /// them bold; the name is framed by dashes.
        /// </summary>
        private ItemStrings createItemForCategory(string categoryString)
        {
            ItemStrings oneItem = new ItemStrings((IGSSAPPID)0, (DRVID)0, "—— " + categoryString + " ——");
            return oneItem;
        }

        /// <summary>
        /// Returns true only when no simulation is active and either the station is not an operator
        /// station or `getStationTypeName` reports `OPERATOR`. An operator station of any other
        /// type returns false, and so does every simulation case.
        /// </summary>
        public bool shouldLoadDrivers()
        {
            if (sharedMem.bIsOperator())
            {
                string stationName;

                {
                    STATION_TYPES type = sharedMem.getStationTypeName(out stationName);

                    if (type == STATION_TYPES.OPERATOR) // opManager case is handled by sharedMem.bIsOperator()
                    {
                        if (!sharedMem.bIsSim())//if sim driver on a operator station we don't want to load drivers
                            return true;
                    }
                }
            }
            else
            {
                if (!sharedMem.bIsSim())//if sim driver on a opManager station we also don't want to load drivers
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Walks four slot ranges in a fixed order: drivers, core, applications, user. A header row
        /// goes in before the first listed slot of each range, so a range with nothing to list gets
        /// no header. The resulting order is what `updateNow` compares position by position.
        /// </summary>
        private List<ItemStrings> populateItems()
        {
            ItemStrings oneItem;
            List<ItemStrings> newItems = new List<ItemStrings>();

            // flags telling whether the category header has already been inserted
            bool firstDriverItems = false;
            bool firstCore = false;
            bool firstApp = false;
            bool firstUser = false;

            // insert drivers

            for (int i = (int)IGSSAPPID.APPLICATION_FIRST_DRIVER; i <= (int)IGSSAPPID.APPLICATION_LAST_DRIVER; ++i)
            {
                // A driver slot with `drvId` 0 is empty and is skipped even when `showAll` is set.
                if (com.appStatus[i].drvId != 0)
                {
                    // Unlike the other ranges, drivers are not listed just because their process
                    // is running; they need `showAll` or the run flag.
                    if (showAll || com.appStatus[i].bShouldRun == APPSTATE.APPLICATION_STATE_ON)
                        {
                            if (!firstDriverItems)
                            {
                                oneItem = createItemForCategory(Resources.IDS_DETAILED_CATEGORY_DRIVERS);
                                newItems.Add(oneItem);
                                firstDriverItems = true;
                            }


                            oneItem = createItemForApplication((IGSSAPPID)i, (DRVID)com.appStatus[i].drvId);
                                newItems.Add(oneItem);
                        }
                }

            }



            // insert core infrastructure
            for (int i = (int)IGSSAPPID.APPLICATION_FIRST_CORE; i <= (int)IGSSAPPID.APPLICATION_LAST_CORE; ++i)
            {
                // Core slots are also listed while a process is running (pid ≠ 0), even when the
                // slot is not marked to run.
                if (showAll || com.appStatus[i].bShouldRun == APPSTATE.APPLICATION_STATE_ON ||
                    com.appStatus[i].pid != 0 /* ordinary application treatment, see ticket #2081*/)
                {
                    if(!firstCore){
                        oneItem = createItemForCategory(Resources.IDS_DETAILED_CATEGORY_CORE);
                        newItems.Add(oneItem);
                        firstCore = true;
                    }

                    oneItem = createItemForApplication((IGSSAPPID)i, 0);
                        newItems.Add(oneItem);
                }
            }


            // regular applications
            for (int i = (int)IGSSAPPID.APPLICATION_FIRST_APPLICATION; i <= (int)IGSSAPPID.APPLICATION_LAST_APPLICATION; ++i)
            {
                // Same rule as the core range: listed when `showAll` is set, the slot is marked to
                // run, or a process is running.
                if (showAll || com.appStatus[i].bShouldRun == APPSTATE.APPLICATION_STATE_ON || com.appStatus[i].pid != 0)
                    {
                        if (!firstApp)
                        {
                            oneItem = createItemForCategory(Resources.IDS_DETAILED_CATEGORY_APPS);
                            newItems.Add(oneItem);
                            firstApp = true;
                        }

                        oneItem = createItemForApplication((IGSSAPPID)i, 0);
                            newItems.Add(oneItem);
                }
            }


            // now the user applications
            for (int i = (int)IGSSAPPID.APPLICATION_FIRST_USER; i <= (int)IGSSAPPID.APPLICATION_LAST_USER; ++i)
            {
                // Same rule as the core range: listed when `showAll` is set, the slot is marked to
                // run, or a process is running.
                if (showAll || com.appStatus[i].bShouldRun == APPSTATE.APPLICATION_STATE_ON || com.appStatus[i].pid != 0)
                    {
                        if (!firstUser)
                        {
                            oneItem = createItemForCategory(Resources.IDS_DETAILED_CATEGORY_USER);
                            newItems.Add(oneItem);
                            firstUser = true;
                        }

                        oneItem = createItemForApplication((IGSSAPPID)i, 0);
                            newItems.Add(oneItem);
                }

            }

            return newItems;
        }

        /// <summary>
        /// Builds the row the view asks for from its stored strings. Even rows get the window color
        /// and odd rows a light blue, which gives the striped look. Header rows get the bold font.
        /// </summary>
        private void listView_RetrieveVirtualItem(object sender, RetrieveVirtualItemEventArgs e)
        {
            try
            {
                ItemStrings oneItem = virtualItems[e.ItemIndex];
                e.Item = new ListViewItem(oneItem.subItemStrings);
                e.Item.BackColor = (e.ItemIndex % 2 == 0) ? SystemColors.Window : Color.FromArgb(243, 249, 255);

                if (oneItem.appID == 0)
                {
                    if (boldTextFont == null)
                        boldTextFont = new Font(listView.Font, FontStyle.Bold);
                    e.Item.Font = boldTextFont;
                }
            }
            catch //when we are getting killed,when there are listeners about retriving the items yet items are invalid or do not exists anymore
            {
                // A placeholder row of "?" cells, one per column, so the view always gets an item
                // even when the index no longer matches `virtualItems`.
                String[] items = new string[listView.Columns.Count];
                for (int i = 0; i < items.Length; i++)
                    items[i] = "?";
                e.Item = new ListViewItem(items);
            }
        }

        /// <summary>
        /// Returns null when nothing is selected or the selected index falls outside the current
        /// list, for example right after the list shrank.
        /// </summary>
        private ItemStrings getSelectedItem()
        {
            ItemStrings oneItem = null;
            int index = ListViewUtils.getFirstSelectedIndex(listView);
            if (0 <= index && index < virtualItems.Count)
                oneItem = virtualItems[index];
            return oneItem;
        }

        /// <summary>
        /// Returns 0 both when nothing is selected and when a category header row is selected.
        /// </summary>
        public IGSSAPPID getSelectedApplicationID()
        {
            IGSSAPPID retVal = 0;
            ItemStrings oneItem = getSelectedItem();
            if (oneItem != null)
                retVal = oneItem.appID;
            return retVal;
        }

        /// <summary>
        /// Reads the live pid from `com.appStatus` rather than the displayed text; with a header
        /// row selected it reads slot 0, and with no selection it returns 0.
        /// </summary>
        public int getSelectedProcessID()
        {
            int retVal = 0;
            ItemStrings oneItem = getSelectedItem();
            if (oneItem != null)
            {
                APPSTATUS app = com.appStatus[(int)oneItem.appID];
                retVal = app.pid;
            }
            return retVal;
        }
    }
}
