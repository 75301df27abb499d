/*
 * Shows a per-driver status table in a virtual-mode list view, filled from the `dbgDrvStatus` and
 * `appStatus` arrays of a `comCB` object. populateItems scans 24 driver slots and builds one
 * ItemStrings row for each occupied slot, adding a single category header row before the first
 * occupied slot above index 8. updateNow compares the rebuilt rows with virtualItems and redraws
 * only the rows that changed, or resets the whole list when the row count differs.
 * listView_RetrieveVirtualItem then serves rows from virtualItems on demand. initializeControl
 * must supply `com` before any update runs, and enableAutoUpdate makes a timer repeat updateNow
 * every 500 ms.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace IGSS
{
    public partial class DriverStatusControl : UserControl
    {
        /// <summary>
        /// One display row: the text for each column, plus the driver slot index it was read from.
        /// An id of -1 marks a category header row.
        /// </summary>
        private class ItemStrings
        {
            public const int COLUMN_DRIVER_NAME = 0;
            public const int COLUMN_DRIVER_STATION = 1;
            public const int COLUMN_DRIVER_STATUS = 2;
            public const int COLUMN_TOTAL_PACKETS_IN = 3;
            public const int COLUMN_TOTAL_PACKETS_OUT = 4;
            public const int COLUMN_TOTAL_BYTES_IN = 5;
            public const int COLUMN_TOTAL_BYTES_OUT = 6;
            public const int COLUMN_BUFFER_USAGE_IN = 7;
            public const int COLUMN_BUFFER_USAGE_OUT = 8;
            public const int COLUMN_LAST_ERROR = 9;

            public int id;
            public string[] subItemStrings;


            internal ItemStrings(int id)
            {
                this.id = id;
                // The length is COLUMN_LAST_ERROR + 1 = 10, one cell per column constant, so a new
                // column must become the highest constant or this array will be too short.
                subItemStrings = new string[ItemStrings.COLUMN_LAST_ERROR + 1];
            }

            internal ItemStrings(int id, string category)
                : this(id)
            {
                // A header row fills only the first column; the other cells stay null.
                subItemStrings[0] = category;
            }


            public bool isEqualTo(ItemStrings obj)
            {
                if (obj == null)
                {
                    return false;
                }
                ItemStrings objToCompare = (ItemStrings)obj;
                if (objToCompare.id != id)
                {
                    return false;
                }
                // Rows count as equal only when the id and every cell text match. updateNow relies
                // on this to decide which rows need a redraw.
                if (!StringUtils.StringArraysEqual(objToCompare.subItemStrings, subItemStrings))
                {
                    return false;
                }
                return true;
            }


            public void copyFrom(ItemStrings obj)
            {
                id = obj.id;
                // The array is cloned, so later edits to either row do not show up in the other.
                subItemStrings = (string[])obj.subItemStrings.Clone();

            }
        }

        #region MEMBERS

        comCB com;
        bool showAll;

        /// <summary>
        /// The rows currently shown. listView.VirtualListSize is kept equal to its Count, and
        /// RetrieveVirtualItem indexes into it.
        /// </summary>
        private List<ItemStrings> virtualItems = new List<ItemStrings>();

        #endregion // MEMBERS

        #region PUBLIC METHODS

        public DriverStatusControl()
        {
            showAll = false;
            InitializeComponent();
        }

        public void initializeControl(comCB com)
        {
            this.com = com;
            // Fills the list once straight away, so data appears before the timer is ever started.
            updateNow();
        }

        public void terminateControl()
        {
            disableAutoUpdate();
        }

        public void enableAutoUpdate()
        {
            // The timer is not started by the constructor, so the display stays static until this
            // is called.
            autoTimer.Interval = 500;
            autoTimer.Start();
        }

        public void disableAutoUpdate()
        {
            autoTimer.Stop();
        }

        #endregion  // PUBLIC METHODS


        #region EVENT HANDLERS

        private void autoTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                updateNow();
                // Heartbeat: one tick appends " •" to the header and the next tick strips those
                // two characters, so the header blinks while refreshes are running. If updateNow
                // throws, the toggle is skipped for that tick, and the empty catch keeps the
                // exception from escaping the timer handler.
                if (StringUtils.LastChar(columnHeaderDriverName.Text) != '•')
                {
                    columnHeaderDriverName.Text += " •";
                }
                else
                {
                    columnHeaderDriverName.Text = StringUtils.RemoveRight(columnHeaderDriverName.Text, 2);
                }
            }
            catch
            {
                //  Do nothing.
            }
        }


        public void showAllApplications(bool doAll)
        {
            showAll = doAll;
            updateNow();
        }


        public void updateNow()
        {
            //  This gets the new state and compares it with the current state. This only redisplays the ones that have changed.
            List<ItemStrings> newItems = populateItems();
            // Equal counts go through a row-by-row diff. A row whose slot changes position still
            // gets redrawn, because its id no longer matches.
            if (newItems.Count != virtualItems.Count)
            {
                //  If the lists are different sizes, we have no choice but to refresh everything.
                listView.BeginUpdate();
                virtualItems = newItems;
                // The size is set before Refresh, so the list view never asks for an index past
                // the end of the new list.
                listView.VirtualListSize = virtualItems.Count;
                listView.Refresh();
                listView.EndUpdate();
            }
            else
            {
                //  Go through both lists. If there are any differences, update the current list and refresh that particular element.
                for (int i = 0; i < virtualItems.Count; i++)
                {
                    if (!virtualItems[i].isEqualTo(newItems[i]))
                    {
                        // newItems is built fresh on every call and then discarded, so its rows
                        // can be adopted without copying.
                        virtualItems[i] = newItems[i];
                        listView.RedrawItems(i, i, true);
                    }
                }
            }
        }


        private void updateItemForApplication(ItemStrings oneItem)
        {
            // A DriverID of 65535 marks a remote node entry. Its name and station come from the
            // node name and IP, and its status comes from StatusText, with a spooling percentage
            // added when StatusEx2 > 0.
            if (65535u == com.dbgDrvStatus[oneItem.id].DriverID)
            {
                oneItem.subItemStrings[ItemStrings.COLUMN_DRIVER_NAME] = com.dbgDrvStatus[oneItem.id].NodeName;
                oneItem.subItemStrings[ItemStrings.COLUMN_DRIVER_STATION] = com.dbgDrvStatus[oneItem.id].NodeIp;
                oneItem.subItemStrings[ItemStrings.COLUMN_DRIVER_STATUS] = com.dbgDrvStatus[oneItem.id].StatusText();
                if (com.dbgDrvStatus[oneItem.id].StatusEx2 > 0)
                {
                    // StatusEx2 is read as hundredths of a percent: 1234 becomes 12.34, which is
                    // shown as "12.3%".
                    double pct = com.dbgDrvStatus[oneItem.id].StatusEx2 / 100.0;
                    oneItem.subItemStrings[ItemStrings.COLUMN_DRIVER_STATUS] = com.dbgDrvStatus[oneItem.id].StatusText() + " Spooling (" + pct.ToString("0.0") + "%)";
                }
                else
                {
                    oneItem.subItemStrings[ItemStrings.COLUMN_DRIVER_STATUS] = com.dbgDrvStatus[oneItem.id].StatusText();
                }

            }
            else
            {
                // For local drivers, the status comes from appStatus at an offset of 3, so slot 0
                // reads appStatus[3] and slot 5 reads appStatus[8].
                oneItem.subItemStrings[ItemStrings.COLUMN_DRIVER_NAME] = sharedMem.getDriverShortName((DRVID)com.dbgDrvStatus[oneItem.id].DriverID);
                oneItem.subItemStrings[ItemStrings.COLUMN_DRIVER_STATION] = IGSS.Properties.Resources.IDS_LOCAL_STATION;
                oneItem.subItemStrings[ItemStrings.COLUMN_DRIVER_STATUS] = com.appStatus[3 + oneItem.id].getInfoText();
            }

            // The counter columns are filled the same way for both remote and local entries.
            oneItem.subItemStrings[ItemStrings.COLUMN_TOTAL_PACKETS_IN] = com.dbgDrvStatus[oneItem.id].PktRecv.ToString();
            oneItem.subItemStrings[ItemStrings.COLUMN_TOTAL_PACKETS_OUT] = com.dbgDrvStatus[oneItem.id].PktSend.ToString();

            oneItem.subItemStrings[ItemStrings.COLUMN_TOTAL_BYTES_IN] = com.dbgDrvStatus[oneItem.id].DataRecv.ToString();
            oneItem.subItemStrings[ItemStrings.COLUMN_TOTAL_BYTES_OUT] = com.dbgDrvStatus[oneItem.id].DataSend.ToString();

            oneItem.subItemStrings[ItemStrings.COLUMN_BUFFER_USAGE_IN] = com.dbgDrvStatus[oneItem.id].BufUsageRecv.ToString();
            oneItem.subItemStrings[ItemStrings.COLUMN_BUFFER_USAGE_OUT] = com.dbgDrvStatus[oneItem.id].BufUsageSend.ToString();

            oneItem.subItemStrings[ItemStrings.COLUMN_TOTAL_PACKETS_OUT] = com.dbgDrvStatus[oneItem.id].PktSend.ToString();
            oneItem.subItemStrings[ItemStrings.COLUMN_LAST_ERROR] = com.dbgDrvStatus[oneItem.id].LastError.ToString();
        }


        private ItemStrings createItemForApplication(int index)
        {
            ItemStrings tmp = new ItemStrings(index);
            updateItemForApplication(tmp);

            return tmp;
        }


        private ItemStrings createItemForCategory(string categoryString)
        {
            // A header row gets id -1 and is never passed to updateItemForApplication, which would
            // otherwise index dbgDrvStatus[-1].
            ItemStrings tmp = new ItemStrings(-1, "—— " + categoryString + " ——");
            return tmp;
        }


        private List<ItemStrings> populateItems()
        {
            ItemStrings tmp;
            bool remoteDrvHeaderCreated = false;
            List<ItemStrings> items = new List<ItemStrings>();

            // A DriverID of 0 marks an empty slot, which is skipped. For example, occupied slots
            // 2, 10 and 15 give these rows: slot 2, the header, slot 10, slot 15. If no slot above
            // 8 is occupied, no header is added.
            for (int index = 0; index < 24; index++)
            {
                if (com.dbgDrvStatus[index].DriverID != 0u)
                {
                    if (!remoteDrvHeaderCreated && index > 8)
                    {
                        tmp = createItemForCategory(IGSS.Properties.Resources.IDS_DATA_FROM_REMOTE_DRIVERS);
                        items.Add(tmp);
                        remoteDrvHeaderCreated = true;
                    }
                    tmp = createItemForApplication(index);
                    items.Add(tmp);
                }
            }

            return items;
        }

        #endregion  // EVENT HANDLERS

        private void listView_RetrieveVirtualItem(object sender, RetrieveVirtualItemEventArgs e)
        {
            try
            {
                ItemStrings item = virtualItems[e.ItemIndex];
                e.Item = new ListViewItem(item.subItemStrings);
                Color backgroundColor;
                // Shading depends on the display position, not on the slot: even rows use the
                // system window colour and odd rows use a light blue tint.
                if ((e.ItemIndex % 2) == 0)
                    backgroundColor = SystemColors.Window;
                else
                    backgroundColor = Color.FromArgb(243,249,255);
                e.Item.BackColor = backgroundColor;
            }
            catch
            {
                // On any failure, such as an index that is out of range while the list is
                // resizing, the handler still supplies an item: one "?" per column.
                string[] strs = new string[((ListView)listView).Columns.Count];
                for (int i = 0; i < strs.Length; i++)
                    strs[i] = "?";
                e.Item = new ListViewItem(strs);
            }
        }

    }
}
