/*
 * Shows a dashboard widget with a virtual-mode ListView of rows for a set of chosen configuration
 * elements. Derived classes supply the row data, row count, sorting and drop handling through
 * overridable members. Column definitions live in m_listFormat, and m_activeColumns maps each
 * ListView column position to an index in that list; saving, ribbon checkboxes, header editing,
 * sorting and printing all go through this mapping. Chosen elements are kept in m_curElms and
 * mirrored in the main form's object combo box. Adding or removing elements, or changing the time
 * offset, resets the displayed range so that refreshNow calls getData and resizes the virtual
 * list, while RetrieveVirtualItem reads cell text through getColText under the same lock.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Runtime.Serialization;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using IGSS;

namespace DashBoard
{
    /// <summary>
    /// Saved through GetObjectData and read back by the matching protected constructor, which store
    /// a revision number, the time offset, the columns and the chosen elements under indexed keys.
    /// </summary>
    [Serializable]
    public class WidgetListBase : WidgetBase
    {
        /// <summary>
        /// Browse pane passed to the object browser dialog and used to build combo texts when
        /// adding and removing elements; this class never assigns it.
        /// </summary>
        protected BROWSEPANE  m_browserType;
        /// <summary>
        /// Re-entrancy guard for refreshNow: it is set while a query runs so that a nested call
        /// returns at once, and a finally block clears it.
        /// </summary>
        protected bool        m_inRequest = false;
        /// <summary>
        /// A counter rather than a flag, so that each handler that writes the header text box can
        /// raise and lower it; while it is above zero, textBoxHeader_InputTextChanged ignores the
        /// change.
        /// </summary>
        int                   m_ignoreTextBoxHeaderEvents = 0;
        protected ListView    listView;
        private CultureManager cultureManager;
        private IContainer    components;
        /// <summary>
        /// ListView column position, not an m_listFormat index, whose header the ribbon text box
        /// edits; -1 means none, and header text changes are then ignored.
        /// </summary>
        protected int         m_editColumn = -1;
        /// <summary>
        /// All column definitions, active or not, in stored order; only the first twelve get ribbon
        /// checkboxes.
        /// </summary>
        protected List<LISTCOLUMN> m_listFormat = new List<LISTCOLUMN>();
        /// <summary>
        /// Maps each ListView column position to its m_listFormat index. For example, if only
        /// definitions 1 and 3 are active after setupColumns, this holds [1, 3], so ListView column
        /// 1 is m_listFormat[3].
        /// </summary>
        protected List<int>   m_activeColumns = new List<int>();
        /// <summary>
        /// Keyed by object number, so an element can be in the list only once; both add paths check
        /// ContainsKey before adding.
        /// </summary>
        protected Dictionary<IGSSOBJOAN, ELMSELITEM> m_curElms = new Dictionary<IGSSOBJOAN, ELMSELITEM>();
        /// <summary>
        /// Range last passed to getData; zero ticks means nothing has been fetched, which forces
        /// the next refreshNow to query.
        /// </summary>
        protected DateTime    m_dtDisplayStart = new DateTime(0);
        protected DateTime    m_dtDisplayEnd = new DateTime(0);
        /// <summary>
        /// Time of the last refreshNow attempt; zero means never, which refreshNowIfNeeded treats
        /// as a forced refresh.
        /// </summary>
        protected DateTime    m_lastRequest = new DateTime(0);
        /// <summary>
        /// Keeps getData and the virtual-list size update in refreshNow from running at the same
        /// time as cell reads in listView1_RetrieveVirtualItem.
        /// </summary>
        protected object      m_lock = new object();

        public override bool timeOffsetSupported { get { return true; } }

        public WidgetListBase()
        {
            InitializeComponent ();
        }

        /// <summary>
        /// Rebuilds columns and elements from the keys GetObjectData writes. Any exception is
        /// logged and swallowed, so a stream that is only partly readable yields a widget with
        /// whatever columns and elements were read before the failure.
        /// </summary>
        protected WidgetListBase(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            InitializeComponent();
            try
            {
                // Only revision 0 is understood; any other value is logged, and the column and
                // element lists stay empty.
                int revision = info.GetInt32("Revision_listBase");
                switch (revision)
                {
                    case 0:
                        m_timeOfs = new System.TimeSpan(info.GetInt64("TimeOffset"));
                        // The configuration comes from the running application because element
                        // names below are resolved against its Felms table.
                        m_conf = MainForm.app.m_conf;
                        {
                            // Columns come back in the order serializeColumns wrote them,
                            // displayed ones in screen order first and then hidden ones, so this
                            // becomes the new m_listFormat order; the key spelling must match the
                            // writer.
                            int colCount = info.GetInt32("ColoumnCount");
                            for (int colNo = 0; colNo < colCount; colNo++)
                            {
                                string nam = string.Format("Coloumn_{0}_", colNo);
                                LISTCOL colType    = (LISTCOL)info.GetInt32(nam+"Type");
                                int     sortSeq    = info.GetInt32(nam+"SortOrder");
                                int     width      = info.GetInt32(nam+"Width");
                                string  headText   = info.GetString(nam+"Name");
                                HorizontalAlignment align = (HorizontalAlignment)info.GetInt32(nam+"Align");
                                bool    active     = info.GetBoolean(nam+"Active");
                                m_listFormat.Add(new LISTCOLUMN(colType, sortSeq, width, headText, align, active));
                            }
                        }
                        {
                            int elemCnt = info.GetInt32("ElemCount");
                            for (int no = 0; no < elemCnt; no++)
                            {
                                string elName = info.GetString(string.Format("Elem_{0}", no));
                                int tabIx     = info.GetInt32(string.Format("tabIx_{0}", no));
                                DR red        = (DR)info.GetInt32(string.Format("red_{0}", no));
                                DATASOURCE dataSrc = (DATASOURCE)info.GetInt32(string.Format("source_{0}", no));
                                // Each element is stored as "name@areaName"; an entry that does
                                // not split into exactly two parts is skipped.
                                string[] el = elName.Split('@');
                                if (el.Length == 2)
                                {
                                    // Linear search for an element whose own name matches and
                                    // whose area element, found through aix, has the stored area
                                    // name. For example, "Pump1@Hall" matches an element named
                                    // Pump1 whose Felms[aix] is named Hall. Entries with no match
                                    // in the current configuration are dropped. If two entries
                                    // resolve to the same object number, Add throws and the outer
                                    // catch stops reading the rest.
                                    foreach (Element e in m_conf.Felms.Values)
                                    {
                                        if (e.name == el[0] && m_conf.Felms[e.aix].name == el[1])
                                        {
                                            ELMSELITEM es = new ELMSELITEM(e, tabIx, red, dataSrc);
                                            m_curElms.Add(e.oan, es);
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                     break;
                     default:
                         m_dbg.logEvent(SEVERITY.NORMAL, 0, "WidgetListBase: Unexpected revision {0}", revision);
                         break;
                }
            }
            catch (Exception ex)
            {
                m_dbg.logException(0, ex, "Failed to deserialise WidgetListBase");
            }
        }


        /// <summary>
        /// Detaches the culture manager from this control before the base teardown runs.
        /// </summary>
        public override void terminate()
        {
            cultureManager.ManagedControl = null;
            base.terminate();
        }
        /// <summary>
        /// Writes the keys the protected constructor reads, after the base class data; the revision
        /// key lets that constructor recognise this layout.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("Revision_listBase", 0);
            info.AddValue("TimeOffset", m_timeOfs.Ticks);
            serializeColumns(info);
            serializeElems(info);
        }
        /// <summary>
        /// Writes each chosen element under a running index, in dictionary enumeration order.
        /// Elements are stored by name and area name instead of object number, so on load they are
        /// resolved against the configuration by name.
        /// </summary>
        void serializeElems(SerializationInfo info)
        {
            int colNo = 0;
            info.AddValue("ElemCount", m_curElms.Count);
            foreach (ELMSELITEM e in m_curElms.Values)
            {
                info.AddValue(string.Format("Elem_{0}", colNo), string.Format("{0}@{1}", e.e.name, m_conf.Felms[e.e.aix].name));
                info.AddValue(string.Format("tabIx_{0}", colNo), e.tabIx);
                info.AddValue(string.Format("red_{0}", colNo), (int)e.red);
                info.AddValue(string.Format("source_{0}", colNo), (int)e.src);
                colNo++;
            }
        }

        /// <summary>
        /// Writes the columns of m_listFormat with running indexes: first the ListView's columns in
        /// on-screen order, then the remaining ones, which are marked inactive. Because the
        /// constructor reads the columns back in index order, a column order the user set by
        /// dragging becomes the stored order.
        /// </summary>
        void serializeColumns(SerializationInfo info)
        {
            int currCol = 0;
            // stored in display order
            bool[] serialised = new bool[m_listFormat.Count];

            info.AddValue("ColoumnCount", m_listFormat.Count);
            // initialise serialised
            for (int cix = 0; cix < m_listFormat.Count; cix++)
                serialised[cix] = false;
            // first serialise the displayed columns
            for (int colIx = 0; colIx < listView.Columns.Count; colIx++)
            {

                // the [colIx] in listView is colIx's position in the data list, since we don't reorder the data list
                // we can refer to the original list item
                for (int displayIndex = 0; displayIndex < listView.Columns.Count; displayIndex++)
                {
                    // Finds the ListView column whose DisplayIndex equals screen position colIx;
                    // its position in Columns also indexes m_activeColumns. For example, if the
                    // user dragged the third column to the front, colIx 0 matches Columns[2], so
                    // m_listFormat[m_activeColumns[2]] is written as Coloumn_0_.
                    if (colIx == listView.Columns[displayIndex].DisplayIndex)
                    {
                        serializeColumn(info, m_listFormat[m_activeColumns[displayIndex]], currCol++, listView.Columns[displayIndex]);
                        serialised[m_activeColumns[displayIndex]] = true;
                        break;
                    }
                }
            }
            // Any definition not reached through a displayed header is written after the displayed
            // ones, with its stored width.
            for (int cix = 0; cix < m_listFormat.Count; cix++)
            {
                if (!serialised[cix])
                {
                    // they are not visible - however they may be if we restore from an older version - so mark them as such
                    m_listFormat[cix].active = false;
                    serializeColumn(info, m_listFormat[cix], currCol++, null);
                }
            }
        }

        /// <summary>
        /// Writes one column under the prefix Coloumn_{colNo}_. The width comes from the live
        /// header when there is one, so widths the user dragged are saved; otherwise it comes from
        /// the stored definition.
        /// </summary>
        void serializeColumn(SerializationInfo info, LISTCOLUMN lc, int colNo, ColumnHeader head)
        {
            string nam   = string.Format("Coloumn_{0}_", colNo);
            info.AddValue(nam+"Name",       lc.headText);
            info.AddValue(nam+"Type",       (int)lc.colType);
            info.AddValue(nam+"SortOrder",  lc.sortSeq);
            info.AddValue(nam+"Width",      head!=null ? head.Width : lc.width);
            info.AddValue(nam+"Align",      (int)lc.align);
            info.AddValue(nam+"Active",     lc.active);
        }

        /// <summary>
        /// Builds the ListView columns from m_listFormat once the control loads; reordering is
        /// allowed because serializeColumns reads the screen order back from DisplayIndex.
        /// </summary>
        void WidgetListBase_Load(object sender, System.EventArgs e)
        {
            listView.AllowColumnReorder = true;
            setupColumns();
        }
        public override void setup(WidgetContainer container)
        {
            base.setup(container);
        }
        /// <summary>
        /// Only repaints, because the cells are fetched again through getColText when the virtual
        /// list redraws.
        /// </summary>
        public override void setupTimeZone(bool utc)
        {
            base.setupTimeZone(utc);
            // update the listView to reflect the changed format in time fields
            listView.Invalidate();
        }
        /// <summary>
        /// In edit mode, shows the data-list ribbon tab and refills the main form's object combo
        /// box with this widget's elements. It is cleared first so that only these elements are
        /// listed. Each Add also sets SelectedIndex, so the last element ends up selected.
        /// </summary>
        public override void select(bool sel)
        {
            base.select(sel);
            if (m_editMode)
            {
                if (MainForm.app.ribbonTabDataList != null)
                    MainForm.app.ribbonTabDataList.Visible = sel;

                // also setup the listboxes
                MainForm.app.comboObj_DontTranslate.Items.Clear();
                foreach (ELMSELITEM es in m_curElms.Values)
                {
                    TextAndValueComboItem it = new IGSS.TextAndValueComboItem(formatObjItem(es, CtrlObjectBrowser.dataSource2BrowsePane(es.src), m_conf), es);
                    int ix = MainForm.app.comboObj_DontTranslate.Items.Add(it);
                    MainForm.app.comboObj_DontTranslate.SelectedIndex = ix;
                }
            }
        }


        /// <summary>
        /// The data-list tab is offered only in edit mode, and ahead of the base class tabs.
        /// </summary>
        internal override void getWidgetRibbons(List<RibbonTabItem> ribbonList)
        {
            if (m_editMode)
                ribbonList.Add(MainForm.app.ribbonTabDataList);
            base.getWidgetRibbons(ribbonList);
        }

        /// <summary>
        /// On selection, loads the offset into the ribbon and attaches the handlers; on
        /// deselection, detaches them. Removing works with a fresh delegate because delegates
        /// compare equal by target and method. The offset value is set before ValueChanged is
        /// attached, so loading it does not call timeSpanOfs_ValueChanged.
        /// </summary>
        internal override void setupRibbon(bool selected)
        {
            base.setupRibbon(selected);
            mapColoumsToRibbon(MainForm.app, selected);
            if (selected)
            {
                MainForm.app.timeSpanOfs_DontTranslate.Value = m_timeOfs;
                MainForm.app.butDelObj.Click += new System.EventHandler(butDelObj_Click);
                MainForm.app.comboObj_DontTranslate.Click += new System.EventHandler(comboObj_Click);
                MainForm.app.ButAddObj.Click += new System.EventHandler(ButAddObj_Click);
                MainForm.app.timeSpanOfs_DontTranslate.ValueChanged += new System.EventHandler(timeSpanOfs_ValueChanged);
                MainForm.app.textBoxHeader.InputTextChanged += new DevComponents.DotNetBar.TextBoxItem.TextChangedEventHandler(textBoxHeader_InputTextChanged);
            }
            else
            {
                MainForm.app.butDelObj.Click -= new System.EventHandler(butDelObj_Click);
                MainForm.app.comboObj_DontTranslate.Click -= new System.EventHandler(comboObj_Click);
                MainForm.app.ButAddObj.Click -= new System.EventHandler(ButAddObj_Click);
                MainForm.app.timeSpanOfs_DontTranslate.ValueChanged -= new System.EventHandler(timeSpanOfs_ValueChanged);
                MainForm.app.textBoxHeader.InputTextChanged -= new DevComponents.DotNetBar.TextBoxItem.TextChangedEventHandler(textBoxHeader_InputTextChanged);
            }
        }

        /// <summary>
        /// Writes the typed text into both the column definition, found through m_activeColumns,
        /// and the live header. Changes are ignored while the counter is raised by code that sets
        /// the box itself, or when no column is chosen.
        /// </summary>
        void textBoxHeader_InputTextChanged(object sender)
        {
            if (m_ignoreTextBoxHeaderEvents == 0)
            {
                if (m_editColumn == -1)
                    return;

                m_listFormat[m_activeColumns[m_editColumn]].headText =
                    listView.Columns[m_editColumn].Text = MainForm.app.textBoxHeader.Text;

                setDirty();
            }
        }

        /// <summary>
        /// Repaints and requeries only when the offset actually changed, but marks the widget dirty
        /// in every case.
        /// </summary>
        void timeSpanOfs_ValueChanged(object sender, System.EventArgs e)
        {
            TimeSpan prevOfs = m_timeOfs;
            m_timeOfs = (System.TimeSpan)MainForm.app.timeSpanOfs_DontTranslate.Value;
            if (prevOfs != m_timeOfs)
            {
                this.Invalidate();
                if (m_autoUpdate)
                    reQueryAll();
            }
            setDirty();
        }
        /// <summary>
        /// Adds the element picked in the browser dialog unless it is already present, using the
        /// atom as tab index and the dialog's reduction and data source. The combo text is built
        /// with m_browserType, the same pane removeElm uses when it matches a combo item to an
        /// element.
        /// </summary>
        void ButAddObj_Click(object sender, System.EventArgs e)
        {
            ObjBrowseDlg objBrowseDlg = new ObjBrowseDlg(m_conf, m_dbg, m_browserType, "Dashboard");
            if (DialogResult.OK == objBrowseDlg.ShowDialog())
            {
                Element se = m_conf.Felms[objBrowseDlg.selection.oan];
                if (!m_curElms.ContainsKey(se.oan))
                {
                    ELMSELITEM sel = new ELMSELITEM(se, (int)objBrowseDlg.selection.atom, objBrowseDlg.selection.dr, objBrowseDlg.dataSource);
                    TextAndValueComboItem it = new IGSS.TextAndValueComboItem(formatObjItem(sel, m_browserType, m_conf), sel);

                    m_curElms.Add(se.oan, sel);
                    int ix = MainForm.app.comboObj_DontTranslate.Items.Add(it);
                    MainForm.app.comboObj_DontTranslate.SelectedIndex = ix;
                    setDirty();
                    enableControls();
                    reQueryAll();
                }
            }
        }

        /// <summary>
        /// Removes the element named by the selected combo item and then selects the first
        /// remaining item. setDirty and enableControls run even when no element matched.
        /// </summary>
        void butDelObj_Click(object sender, System.EventArgs e)
        {
            if (MainForm.app.comboObj_DontTranslate.SelectedItem != null)
            {
                if (removeElm(MainForm.app.comboObj_DontTranslate.SelectedItem.ToString ()))
                {
                    MainForm.app.comboObj_DontTranslate.Items.Remove(MainForm.app.comboObj_DontTranslate.SelectedItem);
                    if (MainForm.app.comboObj_DontTranslate.Items.Count > 0)
                        MainForm.app.comboObj_DontTranslate.SelectedIndex = 0;
                }
                setDirty();
                enableControls();
            }
        }

        void comboObj_Click(object sender, System.EventArgs e)
        {
            enableControls();
        }

        /// <summary>
        /// The delete button is enabled only while the combo has a selection.
        /// </summary>
        void enableControls()
        {
            MainForm.app.butDelObj.Enabled = (MainForm.app.comboObj_DontTranslate.SelectedIndex >= 0);
        }

        /// <summary>
        /// Finds the element whose formatted text equals name, removes it and requeries. It returns
        /// false, with m_curElms unchanged, for null or no match; object number 0 serves as "not
        /// found". VirtualListSize is zeroed first so the ListView asks for no rows until the next
        /// refresh sets the count again.
        /// </summary>
        bool removeElm(string name)
        {
            if (name != null)
            {
                IGSSOBJOAN oan = 0;
                listView.VirtualListSize = 0;
                foreach (ELMSELITEM el in m_curElms.Values)
                {
                    if (formatObjItem(el, m_browserType, m_conf) == name)
                    {
                        oan = el.e.oan;
                        break;
                    }
                }
                if (0 != oan)
                {
                    m_curElms.Remove(oan);
                    reQueryAll();
                    return true;
                }
            }
            return false;
        }


        /// <summary>
        /// The ribbon has twelve fixed checkboxes in four containers of three. slot/3 picks the
        /// container and slot+1 names the box; for example, slot 4 is checkCol5_DontTranslate in
        /// itemContainerCol1. Boxes past the last column are hidden. Checked is set before the
        /// handler is attached, so syncing does not toggle columns. On deselection only the
        /// handlers are detached.
        /// </summary>
        void mapColoumsToRibbon(MainForm main, bool selected)
        {
            for (int slot = 0; slot < 12; slot++)
            {
                string   icName   = string.Format("itemContainerCol{0}", slot / 3);
                ItemContainer ic  = (main.ribbonDataListColumns.Items[icName]) as ItemContainer;
                string   chkBoxNm = string.Format("checkCol{0}_DontTranslate", slot + 1);
                CheckBoxItem chk = (ic.SubItems[chkBoxNm]) as CheckBoxItem;
                if (slot < m_listFormat.Count)
                {
                    if (selected)
                    {
                        LISTCOLUMN lc = m_listFormat[slot];
                        chk.Text = lc.headText;
                        chk.Checked = lc.active;
                        chk.Visible = true;
                        chk.CheckedChanged += new DevComponents.DotNetBar.CheckBoxChangeEventHandler(chkBox_CheckedChanged);
                    }
                    else
                        chk.CheckedChanged -= new DevComponents.DotNetBar.CheckBoxChangeEventHandler(chkBox_CheckedChanged);
                }
                else
                {
                    chk.Visible = false;
                }
            }
            main.ribbonDataListColumns.RecalcLayout();
            main.ribbonControl.RecalcLayout();
        }

        void chkBox_CheckedChanged(object sender, CheckBoxChangeEventArgs e)
        {
            CheckBoxItem chk = sender as CheckBoxItem;
            if (chk != null)
            {
                // Recovers the slot from the box name: for "checkCol5_DontTranslate", IndexOf('_')
                // is 9, Substring(8, 1) is "5", and subtracting 1 gives definition index 4.
                int idx = Convert.ToInt32(chk.Name.Substring(8, chk.Name.IndexOf('_') - 8)) - 1;
                LISTCOLUMN lc = m_listFormat[idx];
                if (lc.active != chk.Checked)
                {
                    // need to add or remove this column from listView
                    lc.active = chk.Checked;
                    // A newly activated column is appended to both the ListView and
                    // m_activeColumns, so positions in the two stay aligned.
                    if (lc.active)
                    {
                        // add it to list and lstview
                        m_activeColumns.Add(idx);
                        ColumnHeader colhead = listView.Columns.Add(lc.headText, lc.width, lc.align);
                        colhead.Tag = lc.colType;
                    }
                    else
                    {
                        // remove from list and lstview
                        for (int cix = 0; cix < m_activeColumns.Count; cix++)
                        {
                            // The matching entry and the header at the same position are removed
                            // together to keep the mapping aligned.
                            if (m_activeColumns[cix] == idx)
                            {
                                m_activeColumns.RemoveAt(cix);
                                listView.Columns.Remove(listView.Columns[cix]);
                            }
                        }
                    }
                }
            }
            // Marks the widget dirty even when the checkbox state already matched the definition.
            setDirty();
        }

        // To be overridden
        protected virtual string getColText(int row, int coloumn) { return null; }
        /// <summary>
        /// Sizes the virtual list and the printed page count; getColText receives a ListView column
        /// position, not an m_listFormat index.
        /// </summary>
        protected virtual int  getRowCount () { return 0; }
        protected virtual void sortItems() { }

        /// <summary>
        /// Zeroing the displayed range makes refreshNow see a change even when the time range is
        /// the same, so getData always runs. Without auto update, nothing is fetched here.
        /// </summary>
        protected void reQueryAll()
        {
            m_dtDisplayStart = new DateTime(0);
            m_dtDisplayEnd   = new DateTime(0);
            if (m_autoUpdate)
                refreshNow();
        }

        // To be overridden
        protected virtual void getData(DateTime currentStart, DateTime currentEnd, DateTime newStart, DateTime newEnd)
        { }

        /// <summary>
        /// Shifts both the stored and the requested range by the time offset and calls getData only
        /// when they differ. It passes the old range, or zeros when none, together with the new
        /// one, so a subclass can fetch only the difference. For example, with a displayed range of
        /// 10:00–11:00, a new range of 10:00–11:30 and a one-hour offset, getData gets 11:00–12:00
        /// and 11:00–12:30.
        /// </summary>
        void refreshNow()
        {
            // remember startTime for calculating timeout
            m_lastRequest = DateTime.Now;
            // don't step on our own feet...
            if (m_inRequest)
                return;
            // The flag stops nested calls on the same thread, which the reentrant lock below would
            // let through.
            m_inRequest = true;
            try
            {
                lock (m_lock)
                {
                    DateTime dtChangedFrom = new DateTime(0);
                    // A reset range stays at zero instead of being shifted, so it compares unequal
                    // to a requested range.
                    if (m_dtDisplayStart.Ticks > 0)
                        dtChangedFrom = m_dtDisplayStart + m_timeOfs;
                    DateTime dtChangedTo = new DateTime(0);
                    if (m_dtDisplayEnd.Ticks > 0)
                        dtChangedTo = m_dtDisplayEnd + m_timeOfs;
                    DateTime dtFrom = m_dtStart + m_timeOfs;
                    DateTime dtTo = m_dtEnd + m_timeOfs;

                    // changed ?
                    if (dtFrom != dtChangedFrom || dtTo != dtChangedTo)
                    {
                        m_dtDisplayStart = m_dtStart;
                        m_dtDisplayEnd   = m_dtEnd;
                        getData(dtChangedFrom, dtChangedTo, dtFrom, dtTo);
                        // The row count is read only after getData has rebuilt the data.
                        listView.VirtualListSize = getRowCount();
                    }
                }
            }
            finally
            {
                m_inRequest = false;
            }
        }

        /// <summary>
        /// Refreshes when forced or on the first call; otherwise only after 60 seconds since the
        /// last attempt. For example, a call 40 seconds after the last attempt does nothing.
        /// </summary>
        public void refreshNowIfNeeded(bool forceUpdate)
        {
            if (forceUpdate || m_lastRequest.Ticks == 0)
                // then always refresh
                refreshNow();
            else
            {
                TimeSpan ts = DateTime.Now - m_lastRequest;
                if (ts.TotalSeconds >= 60.0)
                    refreshNow();
            }
        }

        /// <summary>
        /// Lets the base class handle the new times first, then refreshes if forced or due.
        /// </summary>
        public override void refreshTime(IGSSTIME itStart, IGSSTIME itEnd, bool forceUpdate)
        {
            base.refreshTime(itStart, itEnd, forceUpdate);
            refreshNowIfNeeded(forceUpdate);
        }

        /// <summary>
        /// Each nonzero sortSeq gives a sort priority, with the sign as direction. The method
        /// returns the type of the column whose |sortSeq| equals i, and whether the value is
        /// negative. For example, with sortSeq [2, -1, 0], i = 1 returns column 1's type
        /// descending, and i = 2 returns column 0's type ascending. When no column matches, it
        /// returns DATE ascending.
        /// </summary>
        protected LISTCOL getSortColNo(int i, out bool descending)
        {
            LISTCOL col = LISTCOL.DATE;
            descending = false;
            // locate column requested for sort
            for (int lc = 0; lc < m_listFormat.Count; lc++)
                if (Math.Abs(m_listFormat[lc].sortSeq) == i)
                {
                    col = m_listFormat[lc].colType;
                    descending = m_listFormat[lc].sortSeq < 0;
                    break;
                }

            return col;
        }

        /// <summary>
        /// Rebuilds the ListView columns and m_activeColumns together from the active definitions,
        /// in m_listFormat order; each header's Tag holds the column type.
        /// </summary>
        void setupColumns()
        {
            listView.Columns.Clear();
            m_activeColumns.Clear();
            for (int lc = 0; lc < m_listFormat.Count; lc++)
            {
                LISTCOLUMN l = m_listFormat[lc];
                if (l.active)
                {
                    m_activeColumns.Add(lc);
                    ColumnHeader colhead = listView.Columns.Add(l.headText, l.width, l.align);
                    colhead.Tag = l.colType;
                }
            }
        }

        #region PRINTSUPPORT
        public override bool supportsPrint { get { return true; } }

        /// <summary>
        /// Measures the widget header, column header and row height without drawing, then computes
        /// rows for the first page and for later pages, keeping one line spare on each. For
        /// example, with a margin height of 1000, page header and footer of 50 each, a widget
        /// header of 60, a column header of 20 and a row height of 16, the first page holds 820/16
        /// - 1 = 50 rows and later pages (1000-50-20)/16 - 1 = 57. For 200 rows this gives 1 +
        /// ceil(150/57) = 4 pages.
        /// </summary>
        public override int pagesNeeded(PrintPageEventArgs args, float headerHeight, float footerHeight)
        {
            // do a dummy print
            float startY = printWidgetHeader(args.Graphics, 0, args.MarginBounds.Left, args.MarginBounds.Width, true);
            float colHeadY = printColumnHeader(args.Graphics, 0, args.MarginBounds.Left, args.MarginBounds.Width, true);
            float colHeight = printColumn(args.Graphics, 0, 0, args.MarginBounds.Left, args.MarginBounds.Width, true);
            int pageLineCntFirstPage = (int)((args.MarginBounds.Height - headerHeight - footerHeight - startY - colHeadY) / colHeight) - 1;
            int pageLineCnt = (int)((args.MarginBounds.Height - footerHeight - colHeadY) / colHeight) - 1;
            int itemsToPrint = getRowCount() - pageLineCntFirstPage;
            return 1 + (int)Math.Ceiling((double)((float)itemsToPrint / (float)pageLineCnt));
        }
        /// <summary>
        /// Repeats the measurements from pagesNeeded so both agree on page breaks. startCol and
        /// endCol bound row indexes: page 1 prints the widget header and rows 0 to first-1, and
        /// page n prints from first + (n-2)*perPage. With the numbers above, page 3 prints rows 107
        /// to 163. The method returns true while rows remain after this page.
        /// </summary>
        public override bool print(int page, PrintPageEventArgs args, float headerHeight, float footerHeight)
        {
            // do a dummy print
            float startY = printWidgetHeader(args.Graphics, 0, args.MarginBounds.Left, args.MarginBounds.Width, true);
            float colHeadY = printColumnHeader(args.Graphics, 0, args.MarginBounds.Left, args.MarginBounds.Width, true);
            float colHeight = printColumn(args.Graphics, 0, 0, args.MarginBounds.Left, args.MarginBounds.Width, true);
            int pageLineCntFirstPage = (int)((args.MarginBounds.Height - headerHeight - footerHeight - startY - colHeadY) / colHeight) - 1;
            int pageLineCnt = (int)((args.MarginBounds.Height - footerHeight - colHeadY) / colHeight) - 1;
            startY = args.MarginBounds.Top;
            int startCol, endCol;

            if (page == 1)
            {
                startY += headerHeight;
                startY = printWidgetHeader(args.Graphics, startY, args.MarginBounds.Left, args.MarginBounds.Width, false);
                startCol = 0;
                endCol = pageLineCntFirstPage;
            }
            else
            {
                startCol = (pageLineCntFirstPage + ((page - 2) * pageLineCnt));
                endCol = startCol + pageLineCnt;
            }
            startY = printColumnHeader(args.Graphics, startY, args.MarginBounds.Left, args.MarginBounds.Width, false);
            int col;
            for (col = startCol; col < getRowCount() && col < endCol ; col++)
                startY = printColumn(args.Graphics, col, startY, args.MarginBounds.Left, args.MarginBounds.Width, false);
            return col<getRowCount();
        }

        /// <summary>
        /// Draws the caption, the start–end date line and an underline as wide as the wider of the
        /// two, then returns the y position below plus 5. With measureOnly it returns the same y
        /// without drawing, which pagination relies on. The dates are printed without the time
        /// offset.
        /// </summary>
        protected override float printWidgetHeader(Graphics gr, float startY, float marginLeft, float width, bool measureOnly)
        {
            Font headFont      = new Font("Verdana", (float)15);
            Font subHeadFont   = new Font("Verdana", (float)10);
            Brush headBrush    = new SolidBrush(Color.Black);
            Pen   pen          = new Pen(headBrush, 2);
            string   titleLine = m_caption;
            string   dateLine  = string.Format("{0} {1} - {2} {3}",
                                            m_dtStart.ToShortDateString(), m_dtStart.ToLongTimeString(),
                                            m_dtEnd.ToShortDateString(), m_dtEnd.ToLongTimeString());

            SizeF titleSize = gr.MeasureString(titleLine, headFont);
            SizeF dateSize  = gr.MeasureString(dateLine,  subHeadFont);

            if (!measureOnly)
                gr.DrawString(titleLine, headFont, headBrush, new PointF(marginLeft,startY));
            startY += titleSize.Height+2;

            if (!measureOnly)
                gr.DrawString(dateLine, subHeadFont, headBrush, new PointF(marginLeft,startY));

            startY += dateSize.Height;
            if (!measureOnly)
                gr.DrawLine(pen, new PointF(marginLeft, startY), new PointF(marginLeft + Math.Max(titleSize.Width, dateSize.Width), startY));

            startY += 5;
            return startY;
        }

        /// <summary>
        /// Scales the stored widths so the active columns fill the print width: with widths 100,
        /// 200 and 100 and a print width of 600, unit is 1.5, giving 150, 300 and 150. Columns are
        /// laid out in ListView position order. The height comes from measuring "gW", which covers
        /// both ascenders and descenders.
        /// </summary>
        float printColumnHeader(Graphics gr, float startY, float marginLeft, float width, bool measureOnly)
        {
            Font headFont      = new Font("Verdana", 9, FontStyle.Bold);
            Brush headBrush    = new SolidBrush(Color.Black);
            Pen   pen          = new Pen(headBrush, 2);
            SizeF sampleSize   = gr.MeasureString("gW", headFont);

            if (!measureOnly)
            {
                // total up the active columns
                int totalWidth = 0;
                foreach (LISTCOLUMN lc in m_listFormat)
                    if (lc.active)
                        totalWidth += lc.width;

                // Calculate the length of each text unit (coloumn)
                float unit    = width / totalWidth;
                float currPos = marginLeft;

                for (int column = 0; column < m_activeColumns.Count; column++)
                {
                    LISTCOLUMN lc = m_listFormat[m_activeColumns[column]];
                    float width1 = lc.width * unit;
                    RectangleF rect = new RectangleF(currPos, startY, width1, sampleSize.Height);
                    // Maps the ListView alignment of each column to the GDI+ string alignment
                    // inside its cell rectangle.
                    StringFormat stringFormat = new StringFormat();
                    switch (lc.align)
                    {
                        case HorizontalAlignment.Center:
                            stringFormat.Alignment = StringAlignment.Center; break;
                        case HorizontalAlignment.Left:
                            stringFormat.Alignment = StringAlignment.Near; break;
                        case HorizontalAlignment.Right:
                            stringFormat.Alignment = StringAlignment.Far; break;
                    }
                    gr.DrawString(lc.headText, headFont, headBrush, rect, stringFormat);                    
                    currPos += width1;
                }
            }
            startY += sampleSize.Height;
            if (!measureOnly)
                gr.DrawLine(pen, new PointF(marginLeft, startY), new PointF(marginLeft + width, startY));
            startY += 2;
            return startY;
        }

        /// <summary>
        /// Prints one data row with the same width scaling as the column header, taking each cell
        /// from getColText with the ListView column position. The row advances by the sample height
        /// plus 1, and measureOnly returns that height without drawing.
        /// </summary>
        float printColumn(Graphics gr, int row, float startY, float marginLeft, float width, bool measureOnly)
        {
            Font  bodyFont      = new Font("Verdana", 9);
            Brush bodyBrush     = new SolidBrush(Color.Black);
            Pen   pen           = new Pen(bodyBrush, 2);
            SizeF sampleSize    = gr.MeasureString("gW", bodyFont);
            if (!measureOnly)
            {
                // total up the active columns
                int totalWidth = 0;
                foreach (LISTCOLUMN lc in m_listFormat)
                    if (lc.active)
                        totalWidth += lc.width;

                // Calculate the length of each text unit (coloumn)
                float unit    = width / totalWidth;
                float currPos = marginLeft;

                for (int column = 0; column < m_activeColumns.Count; column++)
                {
                    LISTCOLUMN lc       = m_listFormat[m_activeColumns[column]];
                    float      colWidth = lc.width*unit;
                    RectangleF rect     = new RectangleF(currPos, startY, colWidth, sampleSize.Height);
                    StringFormat stringFormat = new StringFormat();
                    switch (lc.align)
                    {
                        case HorizontalAlignment.Center:
                            stringFormat.Alignment = StringAlignment.Center; break;
                        case HorizontalAlignment.Left:
                            stringFormat.Alignment = StringAlignment.Near; break;
                        case HorizontalAlignment.Right:
                            stringFormat.Alignment = StringAlignment.Far; break;
                    }
                    string txt = getColText(row, column);
                    gr.DrawString(txt, bodyFont, bodyBrush, rect, stringFormat);
                    currPos += colWidth;
                }
            }
            startY += sampleSize.Height+1;
            return startY;
        }

        #endregion
        /// <summary>
        /// column is an m_listFormat index. For sortSeq [1, -2, 0], toggling the unsorted column 2
        /// shifts all sorted ones, giving [2, -3, 1]. Toggling column 1 (-2) shifts only column 0,
        /// giving [2, 1, 0]. Toggling column 0 (1) shifts nothing and sets it to -1. So an
        /// ascending primary flips to descending, and anything else becomes the ascending primary.
        /// </summary>
        internal void toggleSortOrder(int column)
        {
            int currSortOrder = m_listFormat[column].sortSeq;

            // make room for the toggled column - (+/-) 1,2,3 must now be (+/-) 2,3. An unsorted
            // column stays 0; toggling one puts every sorted column one place later.
            for (int i = 0; i < m_listFormat.Count; i++)
                if (m_listFormat[i].sortSeq != 0 && (currSortOrder == 0 || Math.Abs(m_listFormat[i].sortSeq) < Math.Abs(currSortOrder)))
                    m_listFormat[i].sortSeq += m_listFormat[i].sortSeq > 0 ? 1 : -1;

            // toggle the specified column
            m_listFormat[column].sortSeq = (currSortOrder <= 0 ? 1 : -1);

            // now sort the thing
            sortItems();
        }

        /// <summary>
        /// Fixed-point text with the given number of decimals in the current culture; for example,
        /// 3.14159 with 2 gives "3.14".
        /// </summary>
        protected string fmtVal(double val, int decimals)
        {
            string fmtString = string.Format("f{0}", decimals);
            return val.ToString(fmtString);
        }

        /// <summary>
        /// Builds the item for a requested row: column 0 becomes the item text and every further
        /// ListView column a subitem. It waits on m_lock while refreshNow is rebuilding data. If
        /// anything throws, a blank row with the same number of subitems is returned, since a
        /// virtual ListView needs an item for every index it asks for.
        /// </summary>
        void listView1_RetrieveVirtualItem(object sender, RetrieveVirtualItemEventArgs e)
        {
            lock (m_lock)
            {
                try
                {
                    int column;
                    ListViewItem mainLvItem = new ListViewItem();
                    mainLvItem.Text = getColText(e.ItemIndex, 0);
                    for (column = 1; column < listView.Columns.Count; column++)
                    {
                        ListViewItem.ListViewSubItem subLvItem = new ListViewItem.ListViewSubItem();
                        subLvItem.Text = getColText(e.ItemIndex, column);
                        mainLvItem.SubItems.Add(subLvItem);
                    }
                    e.Item = mainLvItem;
                }
                catch
                {
                    e.Item = new ListViewItem();
                    for (int col = 1; col < listView.Columns.Count; col++)
                        e.Item.SubItems.Add("");
                }
            }
        }

        private void listView1_ColumnWidthChanging(object sender, ColumnWidthChangingEventArgs e)
        {
        }

        /// <summary>
        /// Only marks the widget dirty; the new width is read from the header when the widget is
        /// saved.
        /// </summary>
        private void listView1_ColumnWidthChanged(object sender, ColumnWidthChangedEventArgs e)
        {
            setDirty();
        }

        /// <summary>
        /// e.Column is a ListView position, mapped through m_activeColumns to the definition being
        /// sorted. The counter is raised while the header text box is filled so the fill is not
        /// taken as a rename; finally lowers it even if sorting throws.
        /// </summary>
        private void listView1_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            try
            {
                m_ignoreTextBoxHeaderEvents++;
                // identify the target column, if one again is clicked on - just sort that column
                toggleSortOrder(m_activeColumns[e.Column]);

                // store the current configuration
                m_editColumn = e.Column;
                MainForm.app.textBoxHeader.Text = listView.Columns[m_editColumn].Text;
                setDirty();
                // do a refreh
                listView.Refresh();
            }
            finally
            {
                m_ignoreTextBoxHeaderEvents--;
            }
        }

        /// <summary>
        /// Drops are accepted, as a copy, only in edit mode and only in the object-browser
        /// clipboard format.
        /// </summary>
        private void WidgetListBase_DragOver(object sender, DragEventArgs e)
        {
            if (m_editMode && ClipFmt_ObjBrowse.isFmtSupported(e))
                e.Effect = DragDropEffects.Copy;
            else
                e.Effect = DragDropEffects.None;
        }

        /// <summary>
        /// For each dragged element not already present, the data source is historical when
        /// reduction is enabled and live otherwise. The acceptDrop hook runs before the element is
        /// added to m_curElms and the combo, and the data is requeried once per added element. The
        /// widget is marked dirty even if nothing was added.
        /// </summary>
        private void WidgetListBase_DragDrop(object sender, DragEventArgs e)
        {
            if (m_editMode)
            {
                OBJBROWSE_DRAGHEAD head = ClipFmt_ObjBrowse.getData(e);
                if (head != null)
                {
                    foreach (OBJBROWSE_DRAGITEM it in head.items)
                    {
                        if (m_curElms.ContainsKey(it.oan))
                            continue;
                        Element se = m_conf.Felms[it.oan];
                        ELMSELITEM sel = new ELMSELITEM(se, it.itableIx, (DR)it.reduction, it.redEnabled ? DATASOURCE.HIST : DATASOURCE.LIVE );
                        acceptDrop(sel);
                        TextAndValueComboItem itt = new IGSS.TextAndValueComboItem(formatObjItem(sel, sel.src == DATASOURCE.HIST ? BROWSEPANE.HIST : BROWSEPANE.LIVE, m_conf), sel);
                        m_curElms.Add(it.oan, sel);
                        int ix = MainForm.app.comboObj_DontTranslate.Items.Add(itt);
                        MainForm.app.comboObj_DontTranslate.SelectedIndex = ix;
                        reQueryAll();
                    }
                }
                setDirty();
            }
        }


        /// <summary>
        /// Hook for derived classes, called with each dropped element before it is stored; it does
        /// nothing by default.
        /// </summary>
        virtual protected void acceptDrop(ELMSELITEM es) {}

        /// <summary>
        /// Like the other object comparers, this looks both numbers up in m_curElms, so they must
        /// be chosen elements; it orders by the name of each element's area element.
        /// </summary>
        protected int compareArea(IGSSOBJOAN oan1, IGSSOBJOAN oan2)  
        { return string.Compare(m_conf.Felms[m_curElms[oan1].e.aix].name, m_conf.Felms[m_curElms[oan2].e.aix].name); }
        protected int compareName(IGSSOBJOAN oan1, IGSSOBJOAN oan2)  
        { return string.Compare(m_curElms[oan1].e.name, m_curElms[oan2].e.name); }
        /// <summary>
        /// Cluster elements get their index appended so that entries of one cluster sort apart. The
        /// comparison is textual, so "Tank[12]" sorts before "Tank[3]".
        /// </summary>
        protected int compareNameTab(IGSSOBJOAN oan1, int idx1, IGSSOBJOAN oan2, int idx2)
        {
            Element e1 = m_curElms[oan1].e;
            Element e2 = m_curElms[oan2].e;
            string n1 = e1.name+(e1.type == IGSS_Element_Type.igssFLEMcluster ? string.Format("[{0}]", idx1) : "");
            string n2 = e2.name+(e2.type == IGSS_Element_Type.igssFLEMcluster ? string.Format("[{0}]", idx2) : "");
            return string.Compare(n1,n2);
        }
        protected int compareDescr(IGSSOBJOAN oan1, IGSSOBJOAN oan2) 
        { return string.Compare(m_curElms[oan1].e.description, m_curElms[oan2].e.description); }
        
        protected int compareAtom(IGSSOBJOAN oan1, IGSS_ATOMIX at1, IGSSOBJOAN oan2, IGSS_ATOMIX at2)
        { return string.Compare(EnumTexts.atomText(m_curElms[oan1].e.type, at1),EnumTexts.atomText(m_curElms[oan2].e.type, at2)); }
        
        protected int compareDR(DR dr1, DR dr2)
        { return string.Compare(EnumTexts.reductionText(dr1), EnumTexts.reductionText(dr2)); }

        /// <summary>
        /// Reduces the millisecond difference to -1, 0 or +1, which keeps a long difference within
        /// the int result.
        /// </summary>
        protected int compareTime(IGSSTIME t1, IGSSTIME t2)
        {
            long val = IGSSTIME.diffIGSSTimeMSec(t1, t2);
            return val == 0 ? 0 : (val < 0 ? -1 : +1);
        }

        /// <summary>
        /// Two elements of analog, bit or digital type compare numerically. Otherwise each side
        /// becomes text, with numeric types formatted to their own decimals, and the texts are
        /// compared; for example, 9.5 with 2 decimals becomes "9.50" and is compared with a text
        /// value such as "ON".
        /// </summary>
        protected int compareValue(IGSSOBJOAN oan1, double val1, string sval1, IGSSOBJOAN oan2, double val2, string sval2)
        {
            int compareRes = 0;
            double diff = 0.0;

            Element e1 = m_curElms[oan1].e;
            Element e2 = m_curElms[oan2].e;
            if (((int)e1.type & (int)(IGSS_Element_Type.igssFLEManalog | 
                                     IGSS_Element_Type.igssFLEMbit | 
                                     IGSS_Element_Type.igssFLEMdigital)) != 0 &&
                ((int)e2.type & (int)(IGSS_Element_Type.igssFLEManalog | 
                                     IGSS_Element_Type.igssFLEMbit | 
                                     IGSS_Element_Type.igssFLEMdigital)) != 0)
            {
                diff = val1 - val2;
                compareRes = (diff > 0.0 ? +1 : (diff < 0.0 ? -1 : 0));
            }
            else
            {
                string s1;
                if (((int)e1.type & (int)(IGSS_Element_Type.igssFLEManalog |
                                     IGSS_Element_Type.igssFLEMbit |
                                     IGSS_Element_Type.igssFLEMdigital)) != 0)
                    s1 = fmtVal(val1, e1.decimals);
                else
                    s1 = sval1;

                string s2;
                if (((int)e2.type & (int)(IGSS_Element_Type.igssFLEManalog |
                                     IGSS_Element_Type.igssFLEMbit |
                                     IGSS_Element_Type.igssFLEMdigital)) != 0)
                    s2 = fmtVal(val2, e2.decimals);
                else
                    s2 = sval2;
                compareRes = string.Compare(s1, s2);
            }
            return compareRes;
        }

        /// <summary>
        /// Orders qualities by their enum name text, not by numeric value.
        /// </summary>
        protected int compareQual(IGSSQUALITY q1, IGSSQUALITY q2)
        { return string.Compare(q1.ToString(), q2.ToString()); }

        /// <summary>
        /// Orders false before true.
        /// </summary>
        protected int compareBool(bool b1, bool b2)
        { 
            int diff = Convert.ToInt32(b1) - Convert.ToInt32(b2);
            return (diff == 0 ? 0 : (diff < 0 ? -1 : +1));
        }
        /// <summary>
        /// User numbers not in the configuration compare as an empty name, so they sort before
        /// named users.
        /// </summary>
        protected int compareUser(IGSSUSER u1, IGSSUSER u2)
        {
            string u1nam = string.Empty;
            string u2nam = string.Empty;
            if (m_conf.users.ContainsKey(u1))
                u1nam = m_conf.users[u1].userName;
            if (m_conf.users.ContainsKey(u2))
                u2nam = m_conf.users[u2].userName;

            return string.Compare(u1nam, u2nam);
        }
        /// <summary>
        /// Orders data sources by their display strings.
        /// </summary>
        protected int compareSrc(DATASOURCE s1, DATASOURCE s2)
        {
            return string.Compare(CtrlObjectBrowser.getDataSrcString(s1), CtrlObjectBrowser.getDataSrcString(s2));
        }


        /// <summary>
        /// Returns the ListView column position of the subitem under p, found by matching subitem
        /// bounds with the hit subitem; it returns -1 when the point is not on a row.
        /// </summary>
        int getClickedColumn(System.Drawing.Point p)
        {
            int column = -1; // not found

            // determine lvItem and subItems of clicked spot
            ListViewHitTestInfo info = listView.HitTest(p);
            if (info.Item != null)
                for (int i = 0; i < info.Item.SubItems.Count; i++)
                {
                    // determine whether subitem is at the same location as 
                    // the subitem that has been clicked on
                    if (info.Item.SubItems[i].Bounds == info.SubItem.Bounds)
                    {
                        column = i;
                        break;
                    }
                }
            return column;
        }

        /// <summary>
        /// m_editColumn is updated even to -1, so header text edits are ignored until a column is
        /// clicked again. The counter stops the text box fill from being taken as a rename.
        /// </summary>
        void listView1_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                m_ignoreTextBoxHeaderEvents++;
                m_editColumn = getClickedColumn(e.Location);
                if (m_editColumn >= 0)
                    MainForm.app.textBoxHeader.Text = listView.Columns[m_editColumn].Text;
            }
            finally
            {
                m_ignoreTextBoxHeaderEvents--;
            }
        }

        /// <summary>
        /// Only marks the widget dirty; the new order is read from DisplayIndex when the widget is
        /// saved.
        /// </summary>
        void listView1_ColumnReordered(object sender, ColumnReorderedEventArgs e)
        {
            setDirty();
        }

        /// <summary>
        /// Sets up the ListView in details and virtual mode, so rows exist only through
        /// VirtualListSize and the RetrieveVirtualItem handler wired here. The culture manager is
        /// attached to this control, and the load and drag handlers are connected.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WidgetListBase));
            this.listView = new System.Windows.Forms.ListView();
            this.cultureManager = new IGSS.CultureManager(this.components);
            this.SuspendLayout();
            // 
            // listView
            // 
            resources.ApplyResources(this.listView, "listView");
            this.listView.FullRowSelect = true;
            this.listView.Name = "listView";
            this.listView.UseCompatibleStateImageBehavior = false;
            this.listView.View = System.Windows.Forms.View.Details;
            this.listView.VirtualMode = true;
            this.listView.MouseClick += new System.Windows.Forms.MouseEventHandler(this.listView1_MouseClick);
            this.listView.ColumnWidthChanged += new System.Windows.Forms.ColumnWidthChangedEventHandler(this.listView1_ColumnWidthChanged);
            this.listView.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listView1_ColumnClick);
            this.listView.RetrieveVirtualItem += new System.Windows.Forms.RetrieveVirtualItemEventHandler(this.listView1_RetrieveVirtualItem);
            this.listView.ColumnReordered += new System.Windows.Forms.ColumnReorderedEventHandler(this.listView1_ColumnReordered);
            this.listView.ColumnWidthChanging += new System.Windows.Forms.ColumnWidthChangingEventHandler(this.listView1_ColumnWidthChanging);
            // 
            // cultureManager
            // 
            this.cultureManager.ManagedControl = this;
            // 
            // WidgetListBase
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.listView);
            this.Name = "WidgetListBase";
            this.Load += new System.EventHandler(this.WidgetListBase_Load);
            this.DragOver += new System.Windows.Forms.DragEventHandler(this.WidgetListBase_DragOver);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.WidgetListBase_DragDrop);
            this.Controls.SetChildIndex(this.listView, 0);
            this.ResumeLayout(false);
        }
    }
}
