/*
 * Shows a fixed set of ten system counters in a virtual-mode list view, one row per counter with
 * its total, current-period and average-period values, and refreshes them while a timer runs.
 * initializeControl stores the comCB object and fills the list. updateNow rebuilds every row from
 * com.getDbgInfoCnt through populateItems, then redraws only the rows whose text changed.
 * listView_RetrieveVirtualItem hands the shared virtualItems rows to the list view on demand, and
 * enableAutoUpdate and disableAutoUpdate start and stop the 500 ms timer that drives updateNow.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace IGSS
{
#region SystemStatusControl class / UserControl
/// <summary>
/// Call initializeControl before showAllApplications or before any direct call to updateNow,
/// because populateItems calls com and com starts out null.
/// </summary>
public class SystemStatusControl : UserControl
{
    #region Types

    #endregion Types

    #region Members - Constants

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
    /// Row text for one counter: the base counter number plus the name and three values, indexed by
    /// the COLUMN_ constants in the order InitializeComponent adds the columns.
    /// </summary>
    private class ItemStrings
    {
        //must match columns in listview
        public const int COLUMN_COUNTER_ITEM = 0;
        public const int COLUMN_COUNTER_TOTAL = 1;
        public const int COLUMN_COUNTER_PR_PERIOD = 2;
        public const int COLUMN_COUNTER_AVG_PERIOD = 3;

        public int counterID;
        public string[] subItemStrings;

        internal ItemStrings(int id)
        {
            counterID = id;
            subItemStrings = new string[4];
        }

        internal ItemStrings(int id, string counterName)
            : this(id)
        {
            subItemStrings[COLUMN_COUNTER_ITEM] = counterName;
        }

        /// <summary>
        /// Rows are equal only when the base number and all four strings match; a null argument
        /// returns false.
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

            if (p.counterID != counterID)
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
        /// The cloned array means this item never shares its column strings array with the source.
        /// </summary>
        public void copyFrom(ItemStrings obj)
        {
            ItemStrings p = (ItemStrings)obj;
            counterID = p.counterID;

            subItemStrings = (string[])p.subItemStrings.Clone();
        }
    }
    /// <summary>
    /// The rows currently shown, indexed by row number in listView_RetrieveVirtualItem; updateNow
    /// keeps VirtualListSize equal to its Count.
    /// </summary>
    private List<ItemStrings> virtualItems = new List<ItemStrings>();

    private ListViewNoFlicker listView;
    private ColumnHeader columnHeaderCounterName;
    private ColumnHeader columnHeaderAvgPrPeriod;
    private ColumnHeader columnHeaderCounterTotal;
    private System.Windows.Forms.Timer autoTimer;
    private CultureManager cultureManager;
    private ColumnHeader columnHeaderCurrentPrPeriod;
    #endregion Members - UI Components

    //***************************************************************************
    #region Constructors
    public SystemStatusControl()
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
        // virtualItems starts empty and populateItems always returns ten rows, so this first call
        // takes updateNow's resize branch (0 to 10). Later calls only redraw rows that changed.
        this.com = com;
        updateNow();
    }

    public void terminateControl()
    {
        disableAutoUpdate();
    }

    public void enableAutoUpdate()
    {
        // 500 ms gives two ticks per second, and the ticks run on the UI thread.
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
        // Exceptions from a tick are swallowed, so a tick before initializeControl does nothing
        // visible.
        try
        {
            //Update listebox
            updateNow();
            // Appends " •" to the first header, or strips those two characters when they are
            // already there, so the marker blinks with each update.
            if (StringUtils.LastChar(columnHeaderCounterName.Text) != '•')
            {
                columnHeaderCounterName.Text += " •";
            }
            else
            {
                columnHeaderCounterName.Text = StringUtils.RemoveRight(columnHeaderCounterName.Text, 2);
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

        // With a fixed set of ten counters the count only differs on the first update; every later
        // update uses the per-row loop.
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
            // Only a row whose values changed since the last tick is replaced and redrawn.
            if (!virtualItems[i].isEqualTo(allItems[i]))
            {
                virtualItems[i] = allItems[i];
                listView.RedrawItems(i,i,true);
            }
        }        
    }

    //***************************************************************************

    // Update counter values
    private void updateItemForCounter(ItemStrings oneItem)
    {
        // Each counter uses a block of indexes after its base number: base+3 gives the total,
        // base+1 the per-period value and base+2 the average. For base 40 that reads indexes 43,
        // 41 and 42.
        oneItem.subItemStrings[ItemStrings.COLUMN_COUNTER_TOTAL] = com.getDbgInfoCnt(oneItem.counterID + 3).ToString();

        oneItem.subItemStrings[ItemStrings.COLUMN_COUNTER_PR_PERIOD] = com.getDbgInfoCnt(oneItem.counterID + 1).ToString();
        oneItem.subItemStrings[ItemStrings.COLUMN_COUNTER_AVG_PERIOD] = com.getDbgInfoCnt(oneItem.counterID + 2).ToString();
    }

    //---------------------------------------------------------------------------
    private ItemStrings createItemForCounter(int counterID, string counterName)
    {
        ItemStrings newItem = new ItemStrings(counterID, counterName);

        updateItemForCounter(newItem);
        return (newItem);
    }

    /// <summary>
    /// Bases 8 through 40 step by 4, so their +1 to +3 reads never overlap. Row order is the order
    /// of the calls below, not the order of the bases.
    /// </summary>
    private List<ItemStrings> populateItems()
    {
        ItemStrings newItem;
        List<ItemStrings> allItems = new List<ItemStrings>();

        //Look for interresting counters
        newItem = createItemForCounter(40, IGSS.Properties.Resources.IDS_SYSTEM_COUNTER_LOOP);
        allItems.Add(newItem);

        newItem = createItemForCounter(20, IGSS.Properties.Resources.IDS_SYSTEM_COUNTER_OBJ);
        allItems.Add(newItem);

        newItem = createItemForCounter(24, IGSS.Properties.Resources.IDS_SYSTEM_COUNTER_ALM);
        allItems.Add(newItem);

        newItem = createItemForCounter(8, IGSS.Properties.Resources.IDS_SYSTEM_COUNTER_LOG);
        allItems.Add(newItem);

        newItem = createItemForCounter(12, IGSS.Properties.Resources.IDS_SYSTEM_COUNTER_SQL);
        allItems.Add(newItem);

        newItem = createItemForCounter(16, IGSS.Properties.Resources.IDS_SYSTEM_COUNTER_CALC);
        allItems.Add(newItem);

        newItem = createItemForCounter(90, IGSS.Properties.Resources.IDS_SYSTEM_COUNTER_ERR_PKTS);
        allItems.Add(newItem);

        newItem = createItemForCounter(28, IGSS.Properties.Resources.IDS_SYSTEM_COUNTER_COM_READ);
        allItems.Add(newItem);

        newItem = createItemForCounter(32, IGSS.Properties.Resources.IDS_SYSTEM_COUNTER_COM_WRITE);
        allItems.Add(newItem);

        newItem = createItemForCounter(36, IGSS.Properties.Resources.IDS_SYSTEM_COUNTER_COM_HANDLES);
        allItems.Add(newItem);

        return (allItems);
    }
    #endregion Private functions

    private void listView_RetrieveVirtualItem(object sender, RetrieveVirtualItemEventArgs e)
    {
        //This if for every line of listview...

        ListViewItem lvi;
        try
        {
            // The list view asks for each visible row by index, and the row's four strings become
            // the item's text and subitems.
            ItemStrings oneLine = virtualItems[e.ItemIndex];
            lvi = new ListViewItem(oneLine.subItemStrings);

            Color rowColor;
            // Even rows keep the system window color and odd rows get a fixed tint, so index 1 is
            // tinted and index 2 is not.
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
            // A failed lookup still returns a row, with one "?" per column, because virtual mode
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
        // Disposing components also releases the timer and the culture manager it owns.
        if (disposing && (components != null))
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }
    #endregion Cleanup

    #region UI designer
    /// <summary>
    /// Designer-generated setup. The column order must match the COLUMN_ constants, VirtualMode
    /// relies on the RetrieveVirtualItem handler, and the timer stays stopped until
    /// enableAutoUpdate starts it.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SystemStatusControl));
        this.autoTimer = new System.Windows.Forms.Timer(this.components);
        this.listView = new IGSS.ListViewNoFlicker();
        this.columnHeaderCounterName = new System.Windows.Forms.ColumnHeader();
        this.columnHeaderCounterTotal = new System.Windows.Forms.ColumnHeader();
        this.columnHeaderCurrentPrPeriod = new System.Windows.Forms.ColumnHeader();
        this.columnHeaderAvgPrPeriod = new System.Windows.Forms.ColumnHeader();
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
            this.columnHeaderCounterName,
            this.columnHeaderCounterTotal,
            this.columnHeaderCurrentPrPeriod,
            this.columnHeaderAvgPrPeriod});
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
        // columnHeaderCounterName
        // 
        resources.ApplyResources(this.columnHeaderCounterName, "columnHeaderCounterName");
        // 
        // columnHeaderCounterTotal
        // 
        resources.ApplyResources(this.columnHeaderCounterTotal, "columnHeaderCounterTotal");
        // 
        // columnHeaderCurrentPrPeriod
        // 
        resources.ApplyResources(this.columnHeaderCurrentPrPeriod, "columnHeaderCurrentPrPeriod");
        // 
        // columnHeaderAvgPrPeriod
        // 
        resources.ApplyResources(this.columnHeaderAvgPrPeriod, "columnHeaderAvgPrPeriod");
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
        this.Name = "SystemStatusControl";
        this.ResumeLayout(false);
    }
    #endregion UI designer

}
#endregion SystemStatusControl class / UserControl
}
