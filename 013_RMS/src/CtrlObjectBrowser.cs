/*
 * Lists the objects, alarm texts or foreign sources of the selected server in a virtual ListView
 * and turns a chosen row into a report tag on the active Excel sheet. initialize builds one tab
 * per requested data source, fills the criteria and server combos and calls evalFilter, which
 * rebuilds m_items from the selected tab, server, atom checkbox and the two text criteria, then
 * sorts it with bi_cmp. RetrieveVirtualItem reads rows from m_items by index, so m_items, the
 * column set and VirtualListSize must be rebuilt together. Dragging a row or double-clicking it
 * without an onItemSelected callback opens a dialog that inserts the tag; with a callback,
 * double-click hands the item to the host instead.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Printing;
using System.Windows.Forms;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using XExcel = Microsoft.Office.Interop.Excel;
using IGSS;

namespace RMS
{
    partial class CtrlObjectBrowser : UserControl
    {
        /// <summary>
        /// Length of m_sortOrder; bi_cmp and listView1_ColumnClick walk all of its entries.
        /// </summary>
        const int MAXCOLS = 7;
        /// <summary>
        /// Configuration indexed by server index (m_conf[m_srvIdx]) for elements and alarm texts;
        /// fillAreaCombo reads its Felms directly.
        /// </summary>
        RMSconfig m_conf;
        /// <summary>
        /// True while the control is being set up, so that the SelectedIndexChanged events raised
        /// by filling the tabs and criteria combos do not rebuild the list before initialize is
        /// done.
        /// </summary>
        bool m_init;
        /// <summary>
        /// Sort keys by priority: each entry is a BROWSEFIELD code as stored in the column Tags,
        /// and a negative entry sorts that field in reverse.
        /// </summary>
        int[] m_sortOrder;
        /// <summary>
        /// Set by MouseDown and cleared by MouseUp; listView1_MouseMove only starts a drag while it
        /// is set.
        /// </summary>
        bool m_mouseDown;
        System.Drawing.Point m_PrevMouseLoc;
        XExcel.Application m_xlApp;
        /// <summary>
        /// Rows shown in the virtual list, in display order; the list index of a row is its index
        /// here.
        /// </summary>
        List<BrowseItem> m_items;
        /// <summary>
        /// Selection mode; BROWSESELECTION.DIGSTATEONLY limits the rows to digital objects (and,
        /// for config elements, to those whose atom 1 is defined).
        /// </summary>
        BROWSESELECTION m_filt;
        dbglog m_dbg;
        IGSS.comCB com;
        /// <summary>
        /// Characters typed into the list since the last pause; listView1_KeyPress matches rows
        /// against it and timer1_Tick clears it.
        /// </summary>
        string m_keySearch;
        /// <summary>
        /// m_keyTimeout counts timer ticks of 100 ms left before m_keySearch is cleared; m_srvIdx
        /// is the value of the selected comboServer item, 0 for the local server, and indexes
        /// m_conf.
        /// </summary>
        int m_keyTimeout, m_srvIdx;
        /// <summary>
        /// Pane flags passed to initialize; besides choosing the tabs, the ONLINE flag decides
        /// which kind of foreign sources the FOREIGN tab shows.
        /// </summary>
        BROWSEPANE m_panes;
        /// <summary>
        /// When set, a double-click passes the selected BrowseItem here and dragging is turned off.
        /// </summary>
        public ITEMSELECTED onItemSelected;
        /// <summary>
        /// When set, receives the index of the first selected row, or -1 when none is selected.
        /// </summary>
        public SELECTINCHANGED onSelectionChanged;

        public CtrlObjectBrowser()
        {
            InitializeComponent();
            // Stays true until initialize finishes, so events fired before that do not trigger a
            // list rebuild.
            m_init = true;
            m_items = new List<BrowseItem>();
            m_mouseDown = false;
            m_keySearch = "";
            m_keyTimeout = 0;
            m_srvIdx = 0;

            // Ticks every 100 ms to time out the type-ahead search; 15 ticks give the 1.5 second
            // pause set in listView1_KeyPress.
            timer1.Interval = 100;
            timer1.Start();

            // Default order sorts by field codes 1, 2, 3 and so on, all ascending.
            m_sortOrder = new int[MAXCOLS];
            for(int a=0; a<MAXCOLS; a++)
            {
                m_sortOrder[a] = (a + 1);
            }
         }

        /// <summary>
        /// Must be called before the control is used, since the constructor sets no configuration
        /// or tabs. At least one pane flag is needed, because dataSource reads the selected tab.
        /// The steps are ordered: tabs first so dataSource works, then both criteria combos so
        /// matchFilter finds a selected item, then the server combo and the atom checkbox, whose
        /// change events can already rebuild the list.
        /// </summary>
        public void initialize(XExcel.Application xlApp, RMSconfig conf, dbglog dbg, BROWSEPANE panes, BROWSESELECTION filt, IGSS.comCB com, bool showHelp)
        {
            m_init = true;
            m_xlApp = xlApp;
            m_conf = conf;
            m_filt = filt;
            m_dbg = dbg;
            this.com = com;
            this.butHelp.Visible = showHelp;
            m_panes = panes;

            // Tabs follow the fixed order below, whatever order the flags were combined in; each
            // tab's Tag carries its DATASOURCE.
            tabControl1.TabPages.Clear();
            if ((panes & BROWSEPANE.LOG) != 0) addTabPage(RMS.Properties.Resources.IDS_DATASRC_LOG, DATASOURCE.LOG);
            if ((panes & BROWSEPANE.BCL) != 0) addTabPage(RMS.Properties.Resources.IDS_DATASRC_BCL, DATASOURCE.BCL);
            if ((panes & BROWSEPANE.HOUR) != 0) addTabPage(RMS.Properties.Resources.IDS_DATASRC_HOUR, DATASOURCE.HDM_HOUR);
            if ((panes & BROWSEPANE.DAY) != 0) addTabPage(RMS.Properties.Resources.IDS_DATASRC_DAY, DATASOURCE.HDM_DAY);
            if ((panes & BROWSEPANE.MONTH) != 0) addTabPage(RMS.Properties.Resources.IDS_DATASRC_MONTH, DATASOURCE.HDM_MONTH);
            if ((panes & BROWSEPANE.ONLINE) != 0) addTabPage(RMS.Properties.Resources.IDS_DATASRC_ONLINE, DATASOURCE.ONLINE);
            if ((panes & BROWSEPANE.FOREIGN) != 0) addTabPage(RMS.Properties.Resources.IDS_DATASRC_FOREIGN, DATASOURCE.FOREIGN);
            if ((panes & BROWSEPANE.ELM_ALM) != 0) addTabPage(RMS.Properties.Resources.IDS_DATASRC_ELMALARM, DATASOURCE.ELM_ALARM);
            if ((panes & BROWSEPANE.ALNO_ALM) != 0) addTabPage(RMS.Properties.Resources.IDS_DATASRC_ALNOALARM, DATASOURCE.ALNO_ALARM);

            tabControl1.SelectedIndex = 0;
            fillCritTypeCombo(comboCrit1);
            fillCritTypeCombo(comboCrit2);
            fillServerCombo();
            // Per-atom or per-reduction rows are shown by default; this can raise
            // checkSelAtom_CheckedChanged, which is not guarded by m_init.
            checkSelAtom.Checked = true;
            setListColumns();
            evalFilter();
            m_init = false;
        }

        /// <summary>
        /// Returns the item under the single selected row, or null when nothing is selected; the
        /// list allows only one selection.
        /// </summary>
        public BrowseItem selectedItem()
        {
            if (listView1.SelectedIndices.Count == 1)
            {
                return m_items[listView1.SelectedIndices[0]];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Reads the DATASOURCE stored by addTabPage in the Tag of the selected tab; needs at least
        /// one tab.
        /// </summary>
        public DATASOURCE dataSource
        {
            get
            {
                return (DATASOURCE)(int)(tabControl1.SelectedTab.Tag);
            }
        }

        /// <summary>
        /// Rebuilds the header to match the sub-item order built in listView1_RetrieveVirtualItem,
        /// so both must change together. Each column Tag holds its BROWSEFIELD code for
        /// listView1_ColumnClick. Example: LOG tab with atoms checked gives Object, Description,
        /// Atom, Area, Type; FOREIGN gives Object, Description, Type.
        /// </summary>
        private void setListColumns()
        {
            int col = 0;
            listView1.Columns.Clear();

            // Alarm-number tab shows only the alarm number and its title text.
            if (dataSource == DATASOURCE.ALNO_ALARM)
            {
                listView1.Columns.Add(RMS.Properties.Resources.IDS_BRHEAD_ALNO);
                listView1.Columns[col].Width = 50;
                listView1.Columns[col++].Tag = (int)BROWSEFIELD.ALNO;

                listView1.Columns.Add(RMS.Properties.Resources.IDS_BRHEAD_ALTEXT);
                listView1.Columns[col].Width = 250;
                listView1.Columns[col++].Tag = (int)BROWSEFIELD.ALTEXT;
            }
            else
            {
                listView1.Columns.Add(RMS.Properties.Resources.IDS_BRHEAD_OBJECT);
                listView1.Columns[col].Width = 100;
                listView1.Columns[col++].Tag = (int)BROWSEFIELD.OBJECT;

                listView1.Columns.Add(RMS.Properties.Resources.IDS_BRHEAD_DESCR );
                listView1.Columns[col++].Tag = (int)BROWSEFIELD.DESCR;

                if(dataSource != DATASOURCE.FOREIGN)
                {
                    // The extra column appears only when rows are split per atom or per reduction,
                    // and never on the element alarm tab.
                    if ( checkSelAtom.Checked && (dataSource != DATASOURCE.ELM_ALARM) )
                    {
                        // LOG and ONLINE rows are split by atom, history tabs by reduction; both
                        // headers carry the REDUCTION tag and show atomRed.
                        if(dataSource == DATASOURCE.LOG || dataSource == DATASOURCE.ONLINE)
                            listView1.Columns.Add(RMS.Properties.Resources.IDS_BRHEAD_ATOM);
                        else listView1.Columns.Add(RMS.Properties.Resources.IDS_BRHEAD_RED);
                        listView1.Columns[col++].Tag = (int)BROWSEFIELD.REDUCTION;
                    }

                    listView1.Columns.Add(RMS.Properties.Resources.IDS_BRHEAD_AREA);
                    listView1.Columns[col++].Tag = (int)BROWSEFIELD.AREA;
                }
                listView1.Columns.Add(RMS.Properties.Resources.IDS_BRHEAD_TYPE);
                listView1.Columns[col++].Tag = (int)BROWSEFIELD.TYPE;
            }
        }

        /// <summary>
        /// Fills a criteria combo with the field choices and selects the first, "unlimited" (NONE),
        /// which matchFilter always accepts. The selection raises SelectedIndexChanged, which is
        /// ignored while m_init is set.
        /// </summary>
        private void fillCritTypeCombo(ComboBox cb)
        {
            cb.Items.Clear();
            cb.Items.Add(new comboItem(RMS.Properties.Resources.IDS_BRFILT_UNLIM, BROWSEFIELD.NONE));
            cb.Items.Add(new comboItem(RMS.Properties.Resources.IDS_BRHEAD_OBJECT + RMS.Properties.Resources.IDS_BRFILT_IS, BROWSEFIELD.OBJECT));
            cb.Items.Add(new comboItem(RMS.Properties.Resources.IDS_BRHEAD_DESCR + RMS.Properties.Resources.IDS_BRFILT_IS, BROWSEFIELD.DESCR));
            cb.Items.Add(new comboItem(RMS.Properties.Resources.IDS_BRHEAD_AREA + RMS.Properties.Resources.IDS_BRFILT_IS, BROWSEFIELD.AREA));
            cb.Items.Add(new comboItem(RMS.Properties.Resources.IDS_BRHEAD_TYPE + RMS.Properties.Resources.IDS_BRFILT_IS, BROWSEFIELD.TYPE));
            cb.Items.Add(new comboItem(RMS.Properties.Resources.IDS_BRHEAD_RED + RMS.Properties.Resources.IDS_BRFILT_IS, BROWSEFIELD.REDUCTION));
            cb.SelectedIndex = 0;
        }

        /// <summary>
        /// Clears the value combo and enables or fills it according to the field selected in
        /// comboCrit1; NONE disables it, free-text fields only enable it.
        /// </summary>
        private void fillCritValueCombo(ComboBox cbCrit, ComboBox cbValue)
        { 
            cbValue.Text = "";
            cbValue.Items.Clear();
            switch((BROWSEFIELD)(int)((comboItem)comboCrit1.SelectedItem).Value)
            {
                case BROWSEFIELD.AREA: fillAreaCombo(cbValue); cbValue.Enabled = true; break;
                case BROWSEFIELD.REDUCTION: fillReductionCombo(cbValue); cbValue.Enabled = true; break;
                case BROWSEFIELD.TYPE: fillCritTypeCombo(cbValue); cbValue.Enabled = true; break;
                case BROWSEFIELD.NONE: cbValue.Enabled = false; break;
                case BROWSEFIELD.DESCR:
                case BROWSEFIELD.OBJECT: cbValue.Enabled = true; break;
            }
        }

        private void fillTypeCombo(ComboBox cb)
        {
            cb.Items.Clear();
            cb.Items.Add(RMS.Properties.Resources.IDS_ETYPE_ANA);
            cb.Items.Add(RMS.Properties.Resources.IDS_ETYPE_CNT);
            cb.Items.Add(RMS.Properties.Resources.IDS_ETYPE_DIG);
            cb.Items.Add(RMS.Properties.Resources.IDS_ETYPE_STR);
            cb.Items.Add(RMS.Properties.Resources.IDS_ETYPE_TAB);
        }
        
        private void fillReductionCombo(ComboBox cb)
        {
        }

        /// <summary>
        /// Lists the names of all GROUP elements of m_conf.Felms as area choices.
        /// </summary>
        private void fillAreaCombo(ComboBox cb)
        {
            cb.Items.Clear();

            foreach (Element item in m_conf.Felms)
            {
                if (item.type == ETYPE.GROUP)
                {
                    cb.Items.Add(item.name);
                }
            }
        }

        /// <summary>
        /// Rebuilds the server list with the local server (value 0) first, then each report server
        /// with its confIndex as value. The previous selection is restored by matching m_srvIdx; if
        /// no item matches, the local server is selected. Setting the selection raises
        /// comboServer_SelectedIndexChanged, which updates m_srvIdx and rebuilds the list.
        /// </summary>
        private void fillServerCombo()
        {
            comboItem item, curr;
            comboServer.Items.Clear();
            item = new comboItem(RMS.Properties.Resources.IDS_LOCAL_SERVER, 0);
            comboServer.Items.Add(item);
            foreach (KeyValuePair<string, DataServer> ds in Globals.ThisWorkbook.reportServers.srvList)
            {
                comboServer.Items.Add(new comboItem(ds.Value.name, ds.Value.confIndex));
            }
            curr = null;
            foreach(object it in comboServer.Items)
            {
                item = (comboItem)it;
                if(m_srvIdx == (int)item.Value)
                {
                    curr = item;
                    break;
                }
            }
            if(curr == null)
            {
                comboServer.SelectedIndex = 0;
            }
            else comboServer.SelectedItem = curr;
        }

        /// <summary>
        /// The Tag stores the data source so dataSource can recover it from the selected tab.
        /// </summary>
        private void addTabPage(string txt, DATASOURCE ds)
        {
            TabPage tabPage = new TabPage(txt);
            tabPage.Tag = ds;
            tabControl1.TabPages.Add(tabPage);
        }


        // fill item list with each object accepted by filter:
        private void evalFilter()
        {
            // Rebuilds m_items from scratch; the list is only told the new count at the end, so no
            // row is requested from a half-built list.
            listView1.SuspendLayout();
            m_items.Clear();

            switch(dataSource)
            {
                // Foreign sources come from the workbook, not from the server configuration, so
                // m_srvIdx does not matter here.
                case DATASOURCE.FOREIGN:
                    foreach(KeyValuePair<string,ForeignDataSource> fs in Globals.ThisWorkbook.reportSources.srcList)
                    {
                        // With DIGSTATEONLY, sources whose field type is not digital are skipped.
                        if (m_filt == BROWSESELECTION.DIGSTATEONLY && fs.Value.fieldType != IELMTYPE._DIGITAL)
                        {
                        }
                        else
                        {
                            // Without the ONLINE pane, online-type sources are skipped; with it,
                            // the next test skips every source that is not online-type. So each
                            // browser shows only one kind of foreign source.
                            if (((m_panes & BROWSEPANE.ONLINE) == 0) && fs.Value.dataType == FOREIGNDATATYPE.ONLINE)
                            {
                            }
                            else
                            {
                                BrowseItem bi;
                                if (((m_panes & BROWSEPANE.ONLINE) != 0) && fs.Value.dataType != FOREIGNDATATYPE.ONLINE)
                                {
                                }
                                else
                                {
                                    bi = new BrowseItem(fs.Value);
                                    bi.etype = fs.Value.fieldType;
                                    addCheckFilter(bi);
                                }
                            }
                        }
                    }
                    break;
                // Every alarm text of the selected server is added without addCheckFilter; the
                // criteria controls are disabled on this tab.
                case DATASOURCE.ALNO_ALARM:
                    foreach(KeyValuePair<IGSSALMNO, ALTEXT> at in m_conf[m_srvIdx].atexts)
                    {
                        BrowseItem bi = new BrowseItem(m_srvIdx, at.Key, at.Value.title);
                        m_items.Add(bi);
                    }
                    break;
                default:
                    foreach (Element elm in m_conf[m_srvIdx].Felms)
                    {
                        // Digital-state selection keeps only digital elements whose atom 1 is
                        // defined.
                        if ((m_filt == BROWSESELECTION.DIGSTATEONLY) && ((elm.type != ETYPE.DIGITAL) || !elm.Atoms[1].atomaccess.defined))
                            continue;
                        // Only these element types produce rows; any other type, such as GROUP, is
                        // skipped.
                        switch (elm.type)
                        {
                            case ETYPE.ANALOG:
                            case ETYPE.DIGITAL:
                            case ETYPE.STRING:
                            case ETYPE.TABLE:
                            case ETYPE.CONTROL:
                                switch (dataSource)
                                {
                                    // One row per element with atom index 0.
                                    case DATASOURCE.ELM_ALARM:
                                        // alarm():
                                        addCheckFilter(new BrowseItem(m_conf, m_srvIdx, elm, (IGSS_ATOMIX)0));
                                        break;
                                    // With atoms checked, tables get one row per entry up to their
                                    // length without an atom-access check, and other elements one
                                    // row per defined atom. Unchecked, each element gets one row
                                    // with atom index -1.
                                    case DATASOURCE.ONLINE:
                                        // data():
                                        if (checkSelAtom.Checked)
                                        {
                                            if (elm.type == ETYPE.TABLE)
                                            {
                                                for (int a = 0; a < ((IGSS.Table)elm).len; a++)
                                                {
                                                    IGSS.IgssAtom at = elm.Atoms[a];
                                                    // disable check for table atom access:
                                                    addCheckFilter(new BrowseItem(m_conf, m_srvIdx, elm, (IGSS.IGSS_ATOMIX)a));
                                                }
                                            }
                                            else
                                            {
                                                for (int a = 0; a < elm.Atoms.Count; a++)
                                                {
                                                    IGSS.IgssAtom at = elm.Atoms[a];
                                                    if (at.atomaccess.defined)
                                                    {
                                                        addCheckFilter(new BrowseItem(m_conf, m_srvIdx, elm, at.atix));
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            addCheckFilter(new BrowseItem(m_conf, m_srvIdx, elm, (IGSS_ATOMIX)(-1)));
                                        }
                                        break;
                                    // Only elements with a nonzero inlogm value appear on the log
                                    // tab.
                                    case DATASOURCE.LOG:
                                        // log():
                                        if (elm.elmstate.inlogm != 0)
                                        {
                                            if (checkSelAtom.Checked)
                                            {
                                                // In digital-state mode the row is atom 1 only,
                                                // added just when that atom is defined.
                                                if (m_filt == BROWSESELECTION.DIGSTATEONLY)
                                                {
                                                    // atix = AP_STATE: log(), ignore as.state for non digital objects
                                                    if (elm.Atoms[1].atomaccess.defined)
                                                        addCheckFilter(new BrowseItem(m_conf, m_srvIdx, elm, (IGSS_ATOMIX)1));
                                                }
                                                else
                                                {
                                                    // atix = AP_VALUE/STRING/TABLE: log()
                                                    if (elm.type == ETYPE.TABLE)
                                                    {
                                                        // disable atom table check:
                                                        for (int a = 0; a < ((IGSS.Table)elm).len; a++)
                                                        {
                                                            addCheckFilter(new BrowseItem(m_conf, m_srvIdx, elm, (IGSS_ATOMIX)a));
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // Walks maxAtoms entries here, where the ONLINE
                                                        // branch walks Atoms.Count.
                                                        for (int a = 0; a < elm.maxAtoms; a++)
                                                        {
                                                            IGSS.IgssAtom at = elm.Atoms[a];
                                                            if (at.atomaccess.defined)
                                                            {
                                                                addCheckFilter(new BrowseItem(m_conf, m_srvIdx, elm, at.atix));
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                addCheckFilter(new BrowseItem(m_conf, m_srvIdx, elm, (IGSS_ATOMIX)(-1)));
                                            }
                                        }
                                        break;
                                    // One pass per table entry, or a single pass for other
                                    // elements. Atom rows give one row per enabled reduction flag;
                                    // otherwise a single DR.UNKOWN row if any flag is on. Example:
                                    // a plain element with Drm_Avg and Drm_Max gives rows AVG and
                                    // MAX, or one row when unchecked; a table of length 3 gives 6
                                    // or 3.
                                    case DATASOURCE.BCL:
                                        // history data on BCL sheet:
                                        int max = 1;
                                        if (elm.type == ETYPE.TABLE) max = ((IGSS.Table)elm).len;
                                        for (int a = 0; a < max; a++)
                                        {
                                            if (checkSelAtom.Checked)
                                            {
                                                if (elm.elmdrm.Drm_Act) addCheckFilter(new BrowseItem(m_conf, m_srvIdx, elm, (IGSS_ATOMIX)a, DR.ACTUAL));
                                                if (elm.elmdrm.Drm_Avg) addCheckFilter(new BrowseItem(m_conf, m_srvIdx, elm, (IGSS_ATOMIX)a, DR.AVG));
                                                if (elm.elmdrm.Drm_Chg) addCheckFilter(new BrowseItem(m_conf, m_srvIdx, elm, (IGSS_ATOMIX)a, DR.CHANGE));
                                                if (elm.elmdrm.Drm_Dif) addCheckFilter(new BrowseItem(m_conf, m_srvIdx, elm, (IGSS_ATOMIX)a, DR.DIFFERENCE));
                                                if (elm.elmdrm.Drm_Max) addCheckFilter(new BrowseItem(m_conf, m_srvIdx, elm, (IGSS_ATOMIX)a, DR.MAX));
                                                if (elm.elmdrm.Drm_Min) addCheckFilter(new BrowseItem(m_conf, m_srvIdx, elm, (IGSS_ATOMIX)a, DR.MIN));
                                                if (elm.elmdrm.Drm_Sum) addCheckFilter(new BrowseItem(m_conf, m_srvIdx, elm, (IGSS_ATOMIX)a, DR.SUM));
                                            }
                                            else
                                            {
                                                if (elm.elmdrm.Drm_Act || elm.elmdrm.Drm_Avg || elm.elmdrm.Drm_Chg || elm.elmdrm.Drm_Dif
                                                 || elm.elmdrm.Drm_Max || elm.elmdrm.Drm_Min || elm.elmdrm.Drm_Sum)
                                                    addCheckFilter(new BrowseItem(m_conf, m_srvIdx, elm, (IGSS_ATOMIX)a, DR.UNKOWN));
                                            }
                                        }
                                        break;
                                    // Same scheme as BCL, but a reduction counts only when its
                                    // Drtr_ value is below DRTR_.DRTM as well as being enabled.
                                    case DATASOURCE.HDM_HOUR:
                                    case DATASOURCE.HDM_DAY:
                                    case DATASOURCE.HDM_MONTH:
                                        // history data on HDM sheets:
                                        max = 1;
                                        if (elm.type == ETYPE.TABLE) max = ((IGSS.Table)elm).len;
                                        for (int a = 0; a < max; a++)
                                        {
                                            if (checkSelAtom.Checked)
                                            {
                                                if (elm.elmdrm.Drm_Act && elm.elmdrm.Drtr_Act < DRTR_.DRTM) addCheckFilter(new BrowseItem(m_conf, m_srvIdx, elm, (IGSS_ATOMIX)a, DR.ACTUAL));
                                                if (elm.elmdrm.Drm_Avg && elm.elmdrm.Drtr_Avg < DRTR_.DRTM) addCheckFilter(new BrowseItem(m_conf, m_srvIdx, elm, (IGSS_ATOMIX)a, DR.AVG));
                                                if (elm.elmdrm.Drm_Chg && elm.elmdrm.Drtr_Chg < DRTR_.DRTM) addCheckFilter(new BrowseItem(m_conf, m_srvIdx, elm, (IGSS_ATOMIX)a, DR.CHANGE));
                                                if (elm.elmdrm.Drm_Dif && elm.elmdrm.Drtr_Dif < DRTR_.DRTM) addCheckFilter(new BrowseItem(m_conf, m_srvIdx, elm, (IGSS_ATOMIX)a, DR.DIFFERENCE));
                                                if (elm.elmdrm.Drm_Max && elm.elmdrm.Drtr_Max < DRTR_.DRTM) addCheckFilter(new BrowseItem(m_conf, m_srvIdx, elm, (IGSS_ATOMIX)a, DR.MAX));
                                                if (elm.elmdrm.Drm_Min && elm.elmdrm.Drtr_Min < DRTR_.DRTM) addCheckFilter(new BrowseItem(m_conf, m_srvIdx, elm, (IGSS_ATOMIX)a, DR.MIN));
                                                if (elm.elmdrm.Drm_Sum && elm.elmdrm.Drtr_Sum < DRTR_.DRTM) addCheckFilter(new BrowseItem(m_conf, m_srvIdx, elm, (IGSS_ATOMIX)a, DR.SUM));
                                            }
                                            else
                                            {
                                                if ((elm.elmdrm.Drm_Act && elm.elmdrm.Drtr_Act < DRTR_.DRTM) || (elm.elmdrm.Drm_Avg && elm.elmdrm.Drtr_Avg < DRTR_.DRTM) || (elm.elmdrm.Drm_Chg && elm.elmdrm.Drtr_Chg < DRTR_.DRTM) ||
                                                    (elm.elmdrm.Drm_Dif && elm.elmdrm.Drtr_Dif < DRTR_.DRTM) || (elm.elmdrm.Drm_Max && elm.elmdrm.Drtr_Max < DRTR_.DRTM) || (elm.elmdrm.Drm_Min && elm.elmdrm.Drtr_Min < DRTR_.DRTM) ||
                                                    (elm.elmdrm.Drm_Min && elm.elmdrm.Drtr_Min < DRTR_.DRTM) || (elm.elmdrm.Drm_Sum && elm.elmdrm.Drtr_Sum < DRTR_.DRTM))
                                                {
                                                    addCheckFilter(new BrowseItem(m_conf, m_srvIdx, elm, (IGSS_ATOMIX)a, DR.UNKOWN));
                                                }
                                            }
                                        }
                                        break;
                                    default: break;
                                }
                                break;

                            default:
                                break;
                        }
                    }
                    break;
            }
            // Sorting uses the current m_sortOrder so a rebuilt list keeps the order the user
            // picked by column clicks.
            m_items.Sort(bi_cmp);
            // VirtualListSize must equal m_items.Count so RetrieveVirtualItem only asks for
            // indexes that exist.
            listView1.VirtualListSize = m_items.Count;
            listView1.ResumeLayout();
        }

        /// <summary>
        /// Both criteria must accept the item (logical AND) before it is added.
        /// </summary>
        private void addCheckFilter(BrowseItem bi)
        {
            if (matchFilter(bi, comboCrit1, EditText1, checkNot1)
             && matchFilter(bi, comboCrit2, EditText2, checkNot2))
            {
                m_items.Add(bi);
            }
        }

        /// <summary>
        /// Matches one criterion: the field chosen in cbCrit picks which text of the item is tested
        /// against the Regex that the text box's TextChanged handler stored in its Tag. NONE and a
        /// text box never edited (Tag null) accept. The Not box inverts the result, so Not with
        /// NONE rejects every item. Example: OBJECT with "P*" gives "^P.*", which accepts "Pump1"
        /// and rejects "Valve".
        /// </summary>
        private bool matchFilter(BrowseItem bi, ComboBox cbCrit, TextBox tbVal, CheckBox cbNot)
        {
           bool res = false;
           Regex r = (Regex)tbVal.Tag;

            switch ((BROWSEFIELD)(int)((comboItem)cbCrit.SelectedItem).Value)
            {
                case BROWSEFIELD.NONE:
                    res = true;
                    break;
                case BROWSEFIELD.AREA:
                    if (r != null)
                    {
                        // returns false for empty area names - that is not needed:
                        res = r.Match(bi.areaName).Success;
                    }
                    else res = true;
                    break;
                case BROWSEFIELD.DESCR:
                    if (r != null)
                    {
                        res = r.Match(bi.descr).Success;
                    }
                    else res = true;
                    break;
                case BROWSEFIELD.OBJECT:
                    if (r != null)
                    {
                        res = r.Match(bi.showName).Success;
                    }
                    else res = true;
                    break;
                case BROWSEFIELD.REDUCTION:
                    if (r != null)
                    {
                        res = r.Match(bi.atomRed).Success;
                    }
                    else res = true;
                    break;
                case BROWSEFIELD.TYPE:
                    if (r != null)
                    {
                        res = r.Match(bi.type).Success;
                    }
                    else res = true;
                    break;
            }
            if (cbNot.Checked) res = !res;
            return res;
        }

        /// <summary>
        /// Skipped during initialize, which rebuilds itself. The atom checkbox is enabled only for
        /// tabs whose rows can be split per atom or reduction, and the criteria are disabled on the
        /// alarm-number tab since evalFilter ignores them there.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if(!m_init)
            {
                checkSelAtom.Enabled = (DATASOURCE)tabControl1.SelectedTab.Tag != DATASOURCE.FOREIGN && (DATASOURCE)tabControl1.SelectedTab.Tag != DATASOURCE.ALNO_ALARM && (DATASOURCE)tabControl1.SelectedTab.Tag != DATASOURCE.ELM_ALARM;
                comboCrit1.Enabled = comboCrit2.Enabled = EditText1.Enabled = EditText2.Enabled = checkNot1.Enabled = checkNot2.Enabled = ((DATASOURCE)tabControl1.SelectedTab.Tag != DATASOURCE.ALNO_ALARM);
                setListColumns();
                evalFilter();
            }
        }

        /// <summary>
        /// Turns a wildcard pattern into a Regex. Escaping first makes '*' and '?' appear as "\*"
        /// and "\?", which are then replaced. Example: "Pump*" escapes to "Pump\*", is anchored to
        /// "^Pump\*" and becomes "^Pump.*"; "?ump" is left unanchored and becomes ".ump". Empty
        /// text gives "^", which matches everything.
        /// </summary>
        private Regex buildRegEx(TextBox tb)
        {
            string expr = Regex.Escape(tb.Text);
            if (!tb.Text.StartsWith("*") && !tb.Text.StartsWith("?")) expr = "^" + expr;    // implicit search from beginning of the string
            expr = expr.Replace("\\?", ".");                                        // convert wildcard chars:
            expr = expr.Replace("\\*", ".*");                                       // - '*' -> any number of chars
                                                                                    // - '?' -> single char

            return new Regex(expr);
        }

        /// <summary>
        /// Stores the compiled pattern for matchFilter before rebuilding; this handler has no
        /// m_init guard.
        /// </summary>
        private void EditText1_TextChanged(object sender, EventArgs e)
        {
            EditText1.Tag = buildRegEx(EditText1);
            evalFilter();
        }

        private void EditText2_TextChanged(object sender, EventArgs e)
        {
            EditText2.Tag = buildRegEx(EditText2);
            evalFilter();
        }

        /// <summary>
        /// Guarded so that fillCritTypeCombo setting the first item during initialize does not
        /// rebuild early.
        /// </summary>
        private void comboCrit1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_init)
                evalFilter();
        }

        private void comboCrit2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_init)
                evalFilter();
        }

        private void checkNot2_CheckedChanged(object sender, EventArgs e)
        {
            evalFilter();
        }

        private void checkNot1_CheckedChanged(object sender, EventArgs e)
        {
            evalFilter();
        }

        /// <summary>
        /// Virtual-mode callback: builds the row for e.ItemIndex from m_items. The sub-items must
        /// follow the column order of setListColumns: object, description, then atom or reduction
        /// and area when those columns exist, and type last.
        /// </summary>
        private void listView1_RetrieveVirtualItem(object sender, RetrieveVirtualItemEventArgs e)
        {
            ListViewItem lvi = new ListViewItem();
            lvi.Selected = false;    
            try
            {
                ListViewItem.ListViewSubItem lvs;
                BrowseItem bi = m_items[e.ItemIndex];
                if(dataSource == DATASOURCE.ALNO_ALARM)
                {
                    lvi.Text = bi.almno.almno.ToString();
                    lvs = new ListViewItem.ListViewSubItem();
                    lvs.Text = bi.almTitle;
                    lvi.SubItems.Add(lvs);
                }
                else
                {
                    lvi.Text = bi.showName;
                    lvs = new ListViewItem.ListViewSubItem();
                    lvs.Text = bi.descr;
                    lvi.SubItems.Add(lvs);

                    if (dataSource != DATASOURCE.FOREIGN)
                    {
                        if (checkSelAtom.Checked && (dataSource != DATASOURCE.ELM_ALARM))
                        {
                            lvs = new ListViewItem.ListViewSubItem();
                            lvs.Text = bi.atomRed;
                            lvi.SubItems.Add(lvs);
                        }
                        lvs = new ListViewItem.ListViewSubItem();
                        lvs.Text = bi.areaName;
                        lvi.SubItems.Add(lvs);
                    }

                    lvs = new ListViewItem.ListViewSubItem();
                    lvs.Text = bi.type;
                    lvi.SubItems.Add(lvs);
                }
                e.Item = lvi;
            }
            catch
            {
                lvi.Text = "";
                lvi.SubItems.Add(new ListViewItem.ListViewSubItem(lvi, ""));
                lvi.SubItems.Add(new ListViewItem.ListViewSubItem(lvi, ""));
                lvi.SubItems.Add(new ListViewItem.ListViewSubItem(lvi, ""));
                if(checkSelAtom.Checked)
                {
                    lvi.SubItems.Add(new ListViewItem.ListViewSubItem(lvi, ""));
                }
            }
        }

        /// <summary>
        /// Clicking the column that is already the first key flips its direction. Clicking another
        /// column moves its field to the front and keeps the rest in their old order. Example:
        /// order 1,2,3,4,5,6,7, click the column tagged 3 gives 3,1,2,4,5,6,7; a second click gives
        /// -3,1,2,4,5,6,7. The list is then re-sorted and repainted, since virtual rows are read
        /// from m_items.
        /// </summary>
        private void listView1_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // swap first record:
            if((int)listView1.Columns[e.Column].Tag == Math.Abs(m_sortOrder[0]))
            {
                m_sortOrder[0] = -m_sortOrder[0];
            }
            else
            {
                int j = 0;
                int[] arr = new int[MAXCOLS];
                // shift order
                arr[j++] = (int)listView1.Columns[e.Column].Tag;
                for(int i=0; i<MAXCOLS; i++)
                {
                    // The clicked field's old entry, with either sign, is dropped so each field
                    // appears once.
                    if (Math.Abs(m_sortOrder[i]) != (int)listView1.Columns[e.Column].Tag)
                        arr[j++] = m_sortOrder[i];
                }
                m_sortOrder = arr;
            }
            m_items.Sort(bi_cmp);
            listView1.Refresh();
        }

        /// <summary>
        /// Compares two items field by field in m_sortOrder priority, stopping at the first field
        /// that differs; a negative entry reverses that field's result. Codes matching no case
        /// leave the result 0. Returns 0 when either item is null.
        /// </summary>
        internal int bi_cmp(BrowseItem b1, BrowseItem b2)
        {
            int res = 0;
            if(b1 != null && b2 != null)
            {
               for(int i=0; i<MAXCOLS && res == 0; i++)
                {
                    switch((BROWSEFIELD)Math.Abs(m_sortOrder[i]))
                    {
                        case BROWSEFIELD.AREA: 
                        {
                            res = b1.areaName.CompareTo(b2.areaName);
                            break;
                        }
                        case BROWSEFIELD.DESCR:
                        {
                            res = b1.descr.CompareTo(b2.descr);
                            break;
                        }
                        case BROWSEFIELD.OBJECT: 
                        {
                            res = b1.showName.CompareTo(b2.showName);
                            break;
                        }
                        case BROWSEFIELD.REDUCTION:
                        {
                            res = b1.atomRed.CompareTo(b2.atomRed);
                            break;
                        }
                        case BROWSEFIELD.TYPE:
                        {
                            res = b1.type.CompareTo(b2.type);
                            break;
                        }
                        case BROWSEFIELD.ALTEXT:
                        {
                            res = b1.almTitle.CompareTo(b2.almTitle);
                            break;
                        }
                        case BROWSEFIELD.ALNO:
                        {
                            res = ((int)b1.almno.almno).CompareTo((int)b2.almno.almno);
                            break;
                        }
                    }
                    if (m_sortOrder[i] < 0) res = -res;
                }
            }
            return res;
        }

        /// <summary>
        /// Remembers where the press started so MouseMove can tell a drag from a click.
        /// </summary>
        private void listView1_MouseDown(object sender, MouseEventArgs e)
        {
            m_PrevMouseLoc = e.Location;
            m_mouseDown = true;
        }

        private void listView1_MouseUp(object sender, MouseEventArgs e)
        {
            m_PrevMouseLoc = e.Location;
            m_mouseDown = false;
        }

        /// <summary>
        /// A drag starts only after the pointer moves more than 2 pixels in X or Y while the button
        /// is held on a single selected row.
        /// </summary>
        private void listView1_MouseMove(object sender, MouseEventArgs e)
        {
            if (m_mouseDown && (listView1.SelectedIndices.Count == 1))
            {
                if (Math.Abs(e.X - m_PrevMouseLoc.X) > 2 || Math.Abs(e.Y - m_PrevMouseLoc.Y) > 2)
                {
                    // start drag&drop if no callback set, or start item callback:
                    if (onItemSelected == null)
                        dropObject(true);
                }
            }
        }
        
        /// <summary>
        /// Creates a report tag for the selected row at the active Excel cell. For a drag, it first
        /// copies "&lt;name&gt;" as text and, after DoDragDrop returns, checks whether the active
        /// cell now holds that text; only then does it clear the cell and open the dialog. A
        /// double-click (dragDrop false) uses the active cell directly. Excel's culture is set for
        /// the work and restored at the end.
        /// </summary>
        private void dropObject(bool dragDrop)
        {
            CultureInfo SaveCulture = Utilities.SetXLculture();

            BrowseItem bi = m_items[listView1.SelectedIndices[0]];

            if (dragDrop)
            {
                listView1.DoDragDrop("<"+  bi.showName + ">", DragDropEffects.Copy);
            }

            XExcel.Range targetCell = (XExcel.Range)m_xlApp.ActiveCell;

            if(targetCell.Text.ToString() == "<" + m_items[listView1.SelectedIndices[0]].showName+">" || !dragDrop)
            {
                if (dragDrop) targetCell.Clear();     // remove <object.Alarm> text if was dropped
                string txt = targetCell.Text.ToString();

                // Create report item and call create report tag to update that with user defined settings:
                reportTag ret = new reportTag(m_dbg, m_conf);

                TARGETCELL tc;
                tc = new TARGETCELL();

                // Copies the item's identity into the tag; the remaining settings are defaults the
                // dialog may change.
                ret.oan = bi.oan;
                ret.objName = bi.objName;
                ret.areaName = bi.areaName;
                ret.eType = bi.etype;
                ret.dataSource = dataSource;
                ret.inputReduction = bi.dr;
                ret.atom = bi.atom;
                ret.almno = bi.almno;
                ret.eventNumber = 1;
                ret.layout.direction = DIRECTION.TOP2BOTTOM;
                ret.reduction1 = REDUCTION1.UNKNOWN;
                ret.reduction2 = REDUCTION2.NOTUSED;

                tc.col = targetCell.Column;
                tc.row = targetCell.Row;
                tc.sheet = targetCell.Worksheet;

                // call function will update ret. report tag as user changes and returns updated result
                switch (ret.dataSource)
                {
                    case DATASOURCE.ONLINE:
                        ret.tagType = TAGTYPE.IGSSONLINE;
                        AddDataReportTagOnline addTagOl = new AddDataReportTagOnline(m_xlApp, m_conf, m_dbg, Globals.ThisWorkbook.reportObjects, ret, tc, true, com);
                        if (System.Windows.Forms.DialogResult.OK == addTagOl.ShowDialog())
                        {
                            // The dialog may move the target, so the tag is inserted at the cell
                            // it reports, not the original one.
                            targetCell = (XExcel.Range)targetCell.Worksheet.Cells[addTagOl.targetCell.row, addTagOl.targetCell.col];
                            Globals.ThisWorkbook.reportObjects.insertReportObject(ret, targetCell);
                        }
                        break;

                    case DATASOURCE.ALNO_ALARM:
                    case DATASOURCE.ELM_ALARM:
                        // Alarm tags start by alarm number over all intervals with no grouping;
                        // the tag type depends on which alarm tab the item came from.
                        ret.almReduc1 = ALMREDUCTION1.ALNO;
                        ret.almReduc2 = ALMREDUCTION2.NONE;
                        ret.ivlUnit = IVLUNIT.ALL;
                        ret.almGrouping = ALMREDGROUP.NONE;
                        ret.tagType = (ret.dataSource == DATASOURCE.ELM_ALARM) ? TAGTYPE.IGSS_ELMALMSTATE : TAGTYPE.IGSS_ALMNOSTATE;

                        AddAlarmReportTag alarmDr = new AddAlarmReportTag(
                            m_xlApp, m_conf, m_dbg, Globals.ThisWorkbook.reportObjects, Globals.ThisWorkbook.reportExpressions,
                            Globals.ThisWorkbook.reportOptions, ret, tc, true);
                        if (System.Windows.Forms.DialogResult.OK == alarmDr.ShowDialog())
                        {
                            targetCell = (XExcel.Range)targetCell.Worksheet.Cells[alarmDr.targetCell.row, alarmDr.targetCell.col];
                            Globals.ThisWorkbook.reportObjects.insertReportObject(ret, targetCell);
                        }
                        break;
                    default:
                        ret.tagType = TAGTYPE.IGSSDATA;
                        AddDataReportTag addTag = new AddDataReportTag(
                            m_xlApp, m_conf, m_dbg, Globals.ThisWorkbook.reportObjects, Globals.ThisWorkbook.reportExpressions,
                            Globals.ThisWorkbook.reportOptions, ret, tc, true);
                        if (System.Windows.Forms.DialogResult.OK == addTag.ShowDialog())
                        {
                            targetCell = (XExcel.Range)targetCell.Worksheet.Cells[addTag.targetCell.row, addTag.targetCell.col];
                            Globals.ThisWorkbook.reportObjects.insertReportObject(ret, targetCell);
                        }
                        break;
                }
            }

            Utilities.SetCulture(SaveCulture);
        }

        /// <summary>
        /// The atom column and the row split both depend on this box, so columns and items are
        /// rebuilt together.
        /// </summary>
        private void checkSelAtom_CheckedChanged(object sender, EventArgs e)
        {
            setListColumns();
            evalFilter();
        }

        /// <summary>
        /// With a callback the host gets the item; otherwise the tag dialog opens at the active
        /// cell without a drag.
        /// </summary>
        private void listView1_DoubleClick(object sender, EventArgs e)
        {
            if (onItemSelected != null)
            {
                if (listView1.SelectedIndices.Count == 1)
                {
                    onItemSelected(m_items[listView1.SelectedIndices[0]]);
                }
            }
            else dropObject(false);
        }

        /// <summary>
        /// Passes the index into m_items, which is also the display index, or -1 when the selection
        /// is cleared.
        /// </summary>
        private void listView1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (onSelectionChanged != null)
            {
                if (listView1.SelectedIndices.Count > 0)
                {
                    onSelectionChanged(listView1.SelectedIndices[0]);
                }
                else onSelectionChanged(-1);
            }
        }

        private void butHelp_Click(object sender, EventArgs e)
        {
            IgssHelp.ShowFormHelp(this, this.Name, "REPORT");
        }

        /// <summary>
        /// Type-ahead search: each key is appended to the buffer and the 1.5 second timeout
        /// restarts. The first row whose display name, or alarm number text, starts with the buffer
        /// is selected, focused and scrolled into view. Example: typing "P" then "u" quickly
        /// searches "Pu".
        /// </summary>
        private void listView1_KeyPress(object sender, KeyPressEventArgs e)
        {
            m_keySearch += e.KeyChar;
            m_keyTimeout = 15;      // 1.5 sec
            for(int i=0; i<m_items.Count; i++)
            {
                if(m_items[i].showName.StartsWith(m_keySearch) || m_items[i].almno.almno.ToString().StartsWith(m_keySearch))
                {
                    listView1.Items[i].Selected = true;
                    listView1.Items[i].Focused = true;
                    listView1.EnsureVisible(i);
                    break;
                }
            }
        }

        /// <summary>
        /// Counts down the type-ahead timeout and clears the buffer when it reaches zero.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if(m_keyTimeout > 0)
            {
                if (--m_keyTimeout == 0)
                    m_keySearch = "";
            }
        }

        /// <summary>
        /// The selected item's value is the server index used for m_conf, so the list is rebuilt
        /// for the new server.
        /// </summary>
        private void comboServer_SelectedIndexChanged(object sender, EventArgs e)
        {
            m_srvIdx = (int)((comboItem)comboServer.SelectedItem).Value;
            evalFilter();
        }
    }
}
