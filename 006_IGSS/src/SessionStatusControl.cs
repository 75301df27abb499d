/*
 * Shows one row per occupied network session slot in a virtual-mode list view, and keeps the rows
 * current while a timer runs. initializeControl stores the comCB object and fills the list. Every
 * refresh goes through updateNow, which rebuilds the row text from com.dbgNetStatus through
 * populateItems. It then either resizes the list or redraws only the rows whose text changed. The
 * list view asks for row text on demand through listView_RetrieveVirtualItem, which reads the
 * shared virtualItems list, and enableAutoUpdate and disableAutoUpdate start and stop the 500 ms
 * timer whose ticks call updateNow and blink a marker in the first column header.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace IGSS
{
#region SessionStatusControl class / UserControl
/// <summary>
/// Call initializeControl before enableAutoUpdate or showAllApplications, because updateNow reads
/// com and throws while com is still null. terminateControl only stops the timer.
/// </summary>
public class SessionStatusControl : UserControl
{
    #region Types

    #endregion Types

    #region Members - Constants

    private const int CATEGORY = -1;
    #endregion Members - Constants

    #region Members - Variables

    // Communication object:
    comCB com;

    bool showAll = false;
    #endregion Members - Variables
        
    //***************************************************************************
    #region Members - UI Components

    // Required designer variable.
    private IContainer components = null;

    /// <summary>
    /// Cached text for one list row: the session slot index it came from, plus one string per
    /// column indexed by the COLUMN_ constants. Those constants follow the order in which
    /// InitializeComponent adds the columns.
    /// </summary>
    private class ItemStrings
    {
        //must match columns in listview
        public const int COLUMN_STATION_NAME = 0;
        public const int COLUMN_STATION_TYPE = 1;
        public const int COLUMN_STATION_IP = 2;
        public const int COLUMN_STATION_STATUS = 3;
        public const int COLUMN_DATA_PACKETS_RECV = 4;
        public const int COLUMN_DATA_PACKETS_SEND = 5;
        public const int COLUMN_DATA_BYTES_RECV = 6;
        public const int COLUMN_DATA_BYTES_SEND = 7;

        public int sessionID;
        public string[] subItemStrings;

        internal ItemStrings(int id)
        {
            sessionID = id;
            subItemStrings = new string[10];
        }

        internal ItemStrings(int id, string Name)
            : this(id)
        {
            subItemStrings[COLUMN_STATION_NAME] = Name;
        }

        /// <summary>
        /// Two rows are equal only when both the slot index and every column string match; a null
        /// argument returns false.
        /// </summary>
        public bool isEqualTo(ItemStrings obj)
        {
            //check inherited:
            if (obj == null)
            {
                return false;
            }

            //Cast to this class type
            ItemStrings p = (ItemStrings)obj;

            if (p.sessionID != sessionID)
            {
                return false;
            }
            if (!StringUtils.StringArraysEqual(p.subItemStrings, subItemStrings))
            {
                return false;
            }

            //All is the same
            return true;
        }

        /// <summary>
        /// Cloning the array keeps this item from sharing the source's string array, so later
        /// writes into one item's columns do not appear in the other.
        /// </summary>
        public void copyFrom(ItemStrings obj)
        {
            ItemStrings p = (ItemStrings)obj;
            sessionID = p.sessionID;

            subItemStrings = (string[])p.subItemStrings.Clone();
        }
    }
    /// <summary>
    /// The rows currently shown. updateNow keeps listView.VirtualListSize equal to its Count, and
    /// listView_RetrieveVirtualItem indexes into it by row number.
    /// </summary>
    private List<ItemStrings> virtualItems = new List<ItemStrings>();

    private ListViewNoFlicker listView;
    private ColumnHeader columnHeaderStationName;
    private ColumnHeader columnHeaderDataPacketsSend;
    private ColumnHeader columnHeaderStationType;
    private System.Windows.Forms.Timer autoTimer;
    private CultureManager cultureManager;
    private ColumnHeader columnHeaderDataPacketsRecv;
    private ColumnHeader columnHeaderStationStatus;
    private ColumnHeader columnHeaderBytesRecv;
    private ColumnHeader columnHeaderBytesSend;
    private ColumnHeader columnHeaderStationIP;
    #endregion Members - UI Components

    //***************************************************************************
    #region Constructors
    public SessionStatusControl()
    {
        showAll = false;

        InitializeComponent();
    }
    #endregion Constructors

    //***************************************************************************
    #region Overriden Methods
    #endregion Overriden Methods

    //***************************************************************************
    #region Public functions

    public void initializeControl(comCB com)
    {
        // com must be stored before updateNow reads com.dbgNetStatus. Because virtualItems starts
        // empty, this first call also sizes the list.
        this.com = com;
        updateNow();
    }

    public void terminateControl()
    {
        disableAutoUpdate();
    }

    public void enableAutoUpdate()
    {
        // The Windows Forms timer interval is in milliseconds, so 500 gives two ticks per second.
        // Ticks run on the UI thread, so updateNow can touch the list view directly.
        autoTimer.Interval = 500;       //2 times/sec. same as comCB.This is required for smooth updates. Dont Change
        autoTimer.Start();
    }
    public void disableAutoUpdate()
    {
        autoTimer.Stop();
    }
    #endregion Public functions

    //***************************************************************************
    #region Private functions

    private void autoTimer_Tick(object sender, EventArgs e)
    {
        // Any exception from updateNow or from the header update is swallowed here, so a tick that
        // comes before initializeControl, while com is null, changes nothing visible.
        try
        {
            //Update listebox
            updateNow();
            // Blinks a marker on each tick. A header "Name" becomes "Name •", and on the next tick
            // the two trailing characters are removed again, which shows that updates are running.
            if (StringUtils.LastChar(columnHeaderStationName.Text) != '•')
            {
                columnHeaderStationName.Text += " •";
            }
            else
            {
                columnHeaderStationName.Text = StringUtils.RemoveRight(columnHeaderStationName.Text, 2);
            }
        }
        catch
        {
        }
    }

    #region show all
    public void showAllApplications(bool doAll)
    {
        showAll = doAll;

        //Update listebox
        updateNow();
    }
    #endregion Show all / not

    public void updateNow()
    {
        List<ItemStrings> allItems;
        allItems = populateItems();

        // A change in row count means rows may have shifted, so the whole list is replaced and
        // VirtualListSize is reset. Going from 3 to 4 active sessions takes this path, while 4 to
        // 4 falls through to the per-row comparison; BeginUpdate and EndUpdate keep the view from
        // repainting midway.
        if (allItems.Count != virtualItems.Count)
        {
            listView.BeginUpdate();
            virtualItems = allItems;
            listView.VirtualListSize = virtualItems.Count;
            listView.Refresh();
            listView.EndUpdate();
            return;
        }

        //Just update what is needed.
        for (int i=0; i < virtualItems.Count; i++)
        {
            // Rows are compared by position, and only rows whose slot or text differ from the
            // fresh list are swapped in and redrawn, so unchanged rows are not repainted twice a
            // second.
            if (!virtualItems[i].isEqualTo(allItems[i]))
            {
                virtualItems[i] = allItems[i];
                listView.RedrawItems(i,i,true);
            }
        }        
    }

    //***************************************************************************

    // Update session values
    private void updateItemForRing(ItemStrings oneItem)
    {
        // Every column is read from the same com.dbgNetStatus entry, selected by the row's session
        // slot index. Name and IP are copied as they are, and the counters further down are turned
        // into text with ToString.
        oneItem.subItemStrings[ItemStrings.COLUMN_STATION_NAME] = com.dbgNetStatus[oneItem.sessionID].NodeName;

        oneItem.subItemStrings[ItemStrings.COLUMN_STATION_IP] = com.dbgNetStatus[oneItem.sessionID].NodeIp;

        // OperatorType values 0, 1 and 2 map to localized station-type labels; any other value
        // shows the unknown label.
        switch (com.dbgNetStatus[oneItem.sessionID].OperatorType)
        {
            case 0:
                oneItem.subItemStrings[ItemStrings.COLUMN_STATION_TYPE] = IGSS.Properties.Resources.IDS_STATION_TYPE_IGSS_STATION;
                break;
                              
            case 1:
                oneItem.subItemStrings[ItemStrings.COLUMN_STATION_TYPE] = IGSS.Properties.Resources.IDS_STATION_TYPE_OPC_SERVER;
                break;
              
            case 2:
                oneItem.subItemStrings[ItemStrings.COLUMN_STATION_TYPE] = IGSS.Properties.Resources.IDS_STATION_TYPE_SYNC_SERVER;
                break;

            default:
                oneItem.subItemStrings[ItemStrings.COLUMN_STATION_TYPE] = IGSS.Properties.Resources.IDS_STATION_TYPE_UNKNOWN;
                break;
        }

        // Status 2 shows active, 0 shows free and 4 shows logged in; 1, 3 and any other value all
        // show the logout label. populateItems skips slots whose status is 0, so rows built there
        // never show the free label.
        switch (com.dbgNetStatus[oneItem.sessionID].SessionStatus)
        {
            case 2:
                oneItem.subItemStrings[ItemStrings.COLUMN_STATION_STATUS] = IGSS.Properties.Resources.IDS_SESSION_STATE_ACTIVE;
                break;

            case 0:
                oneItem.subItemStrings[ItemStrings.COLUMN_STATION_STATUS] = IGSS.Properties.Resources.IDS_SESSION_STATE_FREE;
                break;

            case 4:
                oneItem.subItemStrings[ItemStrings.COLUMN_STATION_STATUS] = IGSS.Properties.Resources.IDS_SESSION_STATE_LOGGED_IN;
                break;

            case 3:
                oneItem.subItemStrings[ItemStrings.COLUMN_STATION_STATUS] = IGSS.Properties.Resources.IDS_SESSION_STATE_LOGOUT;
                break;

            case 1:
                oneItem.subItemStrings[ItemStrings.COLUMN_STATION_STATUS] = IGSS.Properties.Resources.IDS_SESSION_STATE_LOGOUT;
                break;

            default:
                oneItem.subItemStrings[ItemStrings.COLUMN_STATION_STATUS] = IGSS.Properties.Resources.IDS_SESSION_STATE_LOGOUT;
                break;

        }
   
        //Packets:recieved:
        oneItem.subItemStrings[ItemStrings.COLUMN_DATA_PACKETS_RECV] = com.dbgNetStatus[oneItem.sessionID].AtomRecv.ToString();
        oneItem.subItemStrings[ItemStrings.COLUMN_DATA_PACKETS_SEND] = com.dbgNetStatus[oneItem.sessionID].AtomSend.ToString();
        oneItem.subItemStrings[ItemStrings.COLUMN_DATA_BYTES_RECV] = com.dbgNetStatus[oneItem.sessionID].DataRecv.ToString();
        oneItem.subItemStrings[ItemStrings.COLUMN_DATA_BYTES_SEND] = com.dbgNetStatus[oneItem.sessionID].DataSend.ToString();
    }

    private ItemStrings createItemForSession(int sessionID)
    {
        ItemStrings newItem = new ItemStrings(sessionID);

        updateItemForRing(newItem);
        return (newItem);
    }

    /// <summary>
    /// Scans session slots 0 through 49 in order, so row order follows slot order. A slot whose
    /// SessionStatus is 0 gets no row, and when no slot is in use the result is an empty list and
    /// an empty view.
    /// </summary>
    private List<ItemStrings> populateItems()
    {
        ItemStrings newItem;
        List<ItemStrings> allItems = new List<ItemStrings>();

        //Look for active sessions
        for (int i=0; i<50; i++)
        {
            if (com.dbgNetStatus[i].SessionStatus != 0u)
            {
                newItem = createItemForSession(i);
                allItems.Add(newItem);
            }
        }
        return (allItems);
    }
    #endregion Private functions

    private void listView_RetrieveVirtualItem(object sender, RetrieveVirtualItemEventArgs e)
    {
        //This if for every line of listview...

        ListViewItem lvi;
        try
        {
            // The virtual list view asks for each visible row by index. The row's strings become
            // the item's text and subitems, in column order.
            ItemStrings oneLine = virtualItems[e.ItemIndex];
            lvi = new ListViewItem(oneLine.subItemStrings);

            Color rowColor;
            // Even rows use the system window color and odd rows a fixed tint, so index 3 is
            // tinted and index 4 is not.
            if (e.ItemIndex % 2 == 0)
            {
                rowColor = System.Drawing.SystemColors.Window;
            }
            else
            {
                rowColor = Color.FromArgb(243, 249, 255);
            }
            lvi.BackColor = rowColor;
        }
        catch
        {
            // If the index falls outside virtualItems or building the item throws, a row of "?"
            // strings, one per column, is returned instead, because in virtual mode the list view
            // needs e.Item to be set.
            String[] nas = new String[listView.Columns.Count];
            for (int i = 0; i < nas.Length; i++)
            {
                nas[i] = "?";
            }
            lvi = new ListViewItem(nas);
        }
        e.Item = lvi;
    }   //end of listView_RetrieveVirtualItem

    #region Cleanup

    protected override void Dispose(bool disposing)
    {
        // components owns the timer and the culture manager, so disposing it releases both.
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
    #endregion Cleanup

    #region UI designer
    /// <summary>
    /// Designer-generated setup. The column order here must match the COLUMN_ constants in
    /// ItemStrings, VirtualMode needs the RetrieveVirtualItem handler hooked up, and the timer
    /// stays stopped until enableAutoUpdate starts it.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SessionStatusControl));
        this.autoTimer = new System.Windows.Forms.Timer(this.components);
        this.listView = new IGSS.ListViewNoFlicker();
        this.columnHeaderStationName = new System.Windows.Forms.ColumnHeader();
        this.columnHeaderStationType = new System.Windows.Forms.ColumnHeader();
        this.columnHeaderStationIP = new System.Windows.Forms.ColumnHeader();
        this.columnHeaderStationStatus = new System.Windows.Forms.ColumnHeader();
        this.columnHeaderDataPacketsRecv = new System.Windows.Forms.ColumnHeader();
        this.columnHeaderDataPacketsSend = new System.Windows.Forms.ColumnHeader();
        this.columnHeaderBytesRecv = new System.Windows.Forms.ColumnHeader();
        this.columnHeaderBytesSend = new System.Windows.Forms.ColumnHeader();
        this.cultureManager = new IGSS.CultureManager(this.components);
        this.SuspendLayout();
        // 
        // autoTimer
        // 
        this.autoTimer.Tick += new System.EventHandler(this.autoTimer_Tick);
        // 
        // listView
        // 
        this.listView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderStationName,
            this.columnHeaderStationType,
            this.columnHeaderStationIP,
            this.columnHeaderStationStatus,
            this.columnHeaderDataPacketsRecv,
            this.columnHeaderDataPacketsSend,
            this.columnHeaderBytesRecv,
            this.columnHeaderBytesSend});
        resources.ApplyResources(this.listView, "listView");
        this.listView.FullRowSelect = true;
        this.listView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
        this.listView.HideSelection = false;
        this.listView.MultiSelect = false;
        this.listView.Name = "listView";
        this.listView.ShowItemToolTips = true;
        this.listView.UseCompatibleStateImageBehavior = false;
        this.listView.View = System.Windows.Forms.View.Details;
        this.listView.VirtualMode = true;
        this.listView.RetrieveVirtualItem += new System.Windows.Forms.RetrieveVirtualItemEventHandler(this.listView_RetrieveVirtualItem);
        // 
        // columnHeaderStationName
        // 
        resources.ApplyResources(this.columnHeaderStationName, "columnHeaderStationName");
        // 
        // columnHeaderStationType
        // 
        resources.ApplyResources(this.columnHeaderStationType, "columnHeaderStationType");
        // 
        // columnHeaderStationIP
        // 
        resources.ApplyResources(this.columnHeaderStationIP, "columnHeaderStationIP");
        // 
        // columnHeaderStationStatus
        // 
        resources.ApplyResources(this.columnHeaderStationStatus, "columnHeaderStationStatus");
        // 
        // columnHeaderDataPacketsRecv
        // 
        resources.ApplyResources(this.columnHeaderDataPacketsRecv, "columnHeaderDataPacketsRecv");
        // 
        // columnHeaderDataPacketsSend
        // 
        resources.ApplyResources(this.columnHeaderDataPacketsSend, "columnHeaderDataPacketsSend");
        // 
        // columnHeaderBytesRecv
        // 
        resources.ApplyResources(this.columnHeaderBytesRecv, "columnHeaderBytesRecv");
        // 
        // columnHeaderBytesSend
        // 
        resources.ApplyResources(this.columnHeaderBytesSend, "columnHeaderBytesSend");
        // 
        // cultureManager
        // 
        this.cultureManager.ManagedControl = this;
        // 
        // $this
        // 
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.listView);
        this.Name = "SessionStatusControl";
        this.ResumeLayout(false);
    }
    #endregion UI designer

}
#endregion SessionStatusControl class / UserControl
}
