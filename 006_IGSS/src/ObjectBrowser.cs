/*
 * Lists configuration elements as browse items, one tab per data source, filtered by two criteria
 * and shown in a virtual list view. initialize builds the tabs from pane flags and fills the
 * criterion combos. It then sets the columns and calls evalFilter, which walks m_conf.Felms, turns
 * each candidate element into one or more BrowseItems for the selected source, keeps those passing
 * both criteria, sorts them with bi_cmp and sizes the virtual list. RetrieveVirtualItem then
 * builds rows on demand by indexing m_items, so that list and the list view's row indices must
 * stay in step. Double-click and drag hand the selected item to the host; typed keys do a prefix
 * search that the timer resets.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;


namespace IGSS
{
    public partial class CtrlObjectBrowser : UserControl
    {
        /// <summary>
        /// Configuration whose Felms list supplies elements and area names; set only by initialize,
        /// so filtering and the area combo need initialize to have run first.
        /// </summary>
        Config m_conf;
        /// <summary>
        /// True from construction until the end of initialize, so the tab handler ignores selection
        /// changes while tabs are being added and the criterion combos are still empty.
        /// </summary>
        bool m_init;
        /// <summary>
        /// Five signed sort keys in priority order, read by bi_cmp; the absolute value picks the
        /// field, a negative sign sorts that field descending.
        /// </summary>
        int[] m_sortOrder;
        /// <summary>
        /// Set by MouseDown and cleared by MouseUp; MouseMove starts a drag only while this is
        /// true.
        /// </summary>
        bool m_mouseDown;
        /// <summary>
        /// Position of the last press, the origin for the drag threshold in MouseMove.
        /// </summary>
        Point m_PrevMouseLoc;
        /// <summary>
        /// Current filtered and sorted items; row i of the virtual list view is m_items[i].
        /// </summary>
        List<BrowseItem> m_items;
        dbglog m_dbg;
        /// <summary>
        /// Prefix typed so far for keyboard search; cleared when m_keyTimeout runs out.
        /// </summary>
        string m_keySearch;
        /// <summary>
        /// Remaining timer ticks before m_keySearch is cleared; KeyPress sets it to 15, which at
        /// 100 ms per tick is about 1.5 seconds.
        /// </summary>
        int m_keyTimeout;
        /// <summary>
        /// When set, double-click passes the item here and mouse dragging is not started.
        /// </summary>
        public ITEMSELECTED onItemSelected;
        /// <summary>
        /// Receives the first selected row index, or -1 when nothing is selected.
        /// </summary>
        public SELECTINCHANGED onSelectionChanged;

        // constructor
        // ===========
        public CtrlObjectBrowser()
        {
            // Must come first, since every following step uses controls it creates.
            InitializeComponent();
            m_init = true;
            m_items = new List<BrowseItem>();
            m_mouseDown = false;
            m_keySearch = "";
            m_keyTimeout = 0;
            // The timer runs for the control's whole lifetime; its only job is to age the keyboard
            // search prefix.
            timer1.Interval = 100;
            timer1.Start();

            // Default order is keys 1 to 5, all ascending, matching the five-column layout from
            // left to right.
            m_sortOrder = new int[5];
            for (int i = 0; i < 5; i++)
            {
                m_sortOrder[i] = i + 1;
            }
        }

        // initialize
        // ==========
        public void initialize(Config conf, dbglog dbg, BROWSEPANE panes)
        {
            m_conf = conf;
            m_dbg = dbg;

            // create the browser pages
            tabControl1.TabPages.Clear();
            // Tabs are added in a fixed order regardless of how the flags were combined; for
            // example LOG|ONLINE gives two tabs, log first and online second.
            if ((panes & BROWSEPANE.LOG) != 0)
                addTabPage(Properties.Resources.IDS_DATASRC_LOG, DATASOURCE.LOG);
            if ((panes & BROWSEPANE.BCL) != 0)
                addTabPage(Properties.Resources.IDS_DATASRC_BCL, DATASOURCE.BCL);
            if ((panes & BROWSEPANE.HOUR) != 0)
                addTabPage(Properties.Resources.IDS_DATASRC_HOUR, DATASOURCE.HDM_HOUR);
            if ((panes & BROWSEPANE.DAY) != 0)
                addTabPage(Properties.Resources.IDS_DATASRC_DAY, DATASOURCE.HDM_DAY);
            if ((panes & BROWSEPANE.MONTH) != 0)
                addTabPage(Properties.Resources.IDS_DATASRC_MONTH, DATASOURCE.HDM_MONTH);
            if ((panes & BROWSEPANE.ONLINE) != 0)
                addTabPage(Properties.Resources.IDS_DATASRC_ONLINE, DATASOURCE.ONLINE);
            // The tab handler does nothing here because m_init is still true.
            tabControl1.SelectedIndex = 0;

            // define the combo boxes
            fillCritTypeCombo(comboCrit1);
            // Both combos get the same six criteria and start on the unlimited entry.
            fillCritTypeCombo(comboCrit2);

            // show atom selection first
            checkSelAtom.Checked = true;

            // view the list
            setListColumns();
            // Builds m_items for the first tab now that the source, criteria and columns are set.
            evalFilter();

            // From here on, tab changes rebuild the list.
            m_init = false;
        }

        // getDataSrcString
        // ================
        static public string getDataSrcString(DATASOURCE ds)
        {
            // Maps a source to its localized tab label; BCL and any value not listed share the BCL
            // label, and UNKNOWN gives "???".
            switch (ds)
            {
                case DATASOURCE.LOG: return Properties.Resources.IDS_DATASRC_LOG;
                case DATASOURCE.HDM_HOUR: return Properties.Resources.IDS_DATASRC_HOUR;
                case DATASOURCE.HDM_DAY: return Properties.Resources.IDS_DATASRC_DAY;
                case DATASOURCE.HDM_MONTH: return Properties.Resources.IDS_DATASRC_MONTH;
                case DATASOURCE.ONLINE: return Properties.Resources.IDS_DATASRC_ONLINE;
                case DATASOURCE.UNKNOWN: return "???";
                default: return Properties.Resources.IDS_DATASRC_BCL;
            }
        }

        // dataSource2BrowsePane
        // =====================
        static public BROWSEPANE dataSource2BrowsePane(DATASOURCE ds)
        {
            // Inverse of the tab mapping in initialize; a source with no pane yields 0, which
            // matches no pane flag.
            switch (ds)
            {
                case DATASOURCE.ONLINE: return BROWSEPANE.ONLINE;
                case DATASOURCE.LOG: return BROWSEPANE.LOG;
                case DATASOURCE.BCL: return BROWSEPANE.BCL;
                case DATASOURCE.HDM_HOUR: return BROWSEPANE.HOUR;
                case DATASOURCE.HDM_DAY: return BROWSEPANE.DAY;
                case DATASOURCE.HDM_MONTH: return BROWSEPANE.MONTH;
                default: return 0;
            }
        }

        // selectedItem
        // ============
        public BrowseItem selectedItem()
        {
            // Returns null unless exactly one row is selected; the index is valid because the
            // virtual list size equals m_items.Count.
            if (listView1.SelectedIndices.Count == 1)
                return m_items[listView1.SelectedIndices[0]];
            return null;
        }

        // dataSource
        // ==========
        public DATASOURCE dataSource
        {
            // Reads the DATASOURCE that addTabPage stored in the selected tab's Tag.
            get { return (DATASOURCE)tabControl1.SelectedTab.Tag; }
        }

        // setListColumns
        // ==============
        void setListColumns()
        {
            // Column order must match the sub-item order built in listView1_RetrieveVirtualItem.
            listView1.Columns.Clear();

            listView1.Columns.Add(Properties.Resources.IDS_BRHEAD_OBJECT, 120);
            listView1.Columns.Add(Properties.Resources.IDS_BRHEAD_DESCR, 160);
            // The third column appears only when atoms are shown; log and online items carry atom
            // text in atomRed, the other sources carry reduction text, so the header changes to
            // match.
            if (checkSelAtom.Checked)
            {
                if (dataSource == DATASOURCE.LOG || dataSource == DATASOURCE.ONLINE)
                    listView1.Columns.Add(Properties.Resources.IDS_BRHEAD_ATOM, 80);
                else
                    listView1.Columns.Add(Properties.Resources.IDS_BRHEAD_RED, 80);
            }
            listView1.Columns.Add(Properties.Resources.IDS_BRHEAD_AREA, 70);
            listView1.Columns.Add(Properties.Resources.IDS_BRHEAD_TYPE, 70);
        }

        // fillCritTypeCombo
        // =================
        void fillCritTypeCombo(ComboBox cb)
        {
            // Each entry pairs a label with the BROWSEFIELD that fillCritValueCombo and
            // matchFilter switch on.
            cb.Items.Add(new TextAndValueComboItem(Properties.Resources.IDS_BRFILT_UNLIM, BROWSEFIELD.NONE));
            cb.Items.Add(new TextAndValueComboItem(Properties.Resources.IDS_BRHEAD_OBJECT + Properties.Resources.IDS_BRFILT_IS, BROWSEFIELD.OBJECT));
            cb.Items.Add(new TextAndValueComboItem(Properties.Resources.IDS_BRHEAD_DESCR + Properties.Resources.IDS_BRFILT_IS, BROWSEFIELD.DESCR));
            cb.Items.Add(new TextAndValueComboItem(Properties.Resources.IDS_BRHEAD_AREA + Properties.Resources.IDS_BRFILT_IS, BROWSEFIELD.AREA));
            cb.Items.Add(new TextAndValueComboItem(Properties.Resources.IDS_BRHEAD_TYPE + Properties.Resources.IDS_BRFILT_IS, BROWSEFIELD.TYPE));
            cb.Items.Add(new TextAndValueComboItem(Properties.Resources.IDS_BRHEAD_RED + Properties.Resources.IDS_BRFILT_IS, BROWSEFIELD.REDUCTION));
            // Setting the index raises SelectedIndexChanged, which runs fillCritValueCombo for
            // this combo.
            cb.SelectedIndex = 0;
        }

        // fillCritValueCombo
        // ==================
        void fillCritValueCombo(ComboBox cbCrit, ComboBox cbValue)
        {
            // The old value is cleared so text meant for the previous criterion is not matched
            // against the new field.
            cbValue.Text = "";
            cbValue.Items.Clear();
            // Items in the criterion combos are always TextAndValueComboItem with a BROWSEFIELD
            // value, as added by fillCritTypeCombo.
            switch ((BROWSEFIELD)((TextAndValueComboItem)cbCrit.SelectedItem).Value)
            {
                case BROWSEFIELD.NONE: 
                    // With no criterion the value box is disabled and matchFilter ignores its
                    // text.
                    cbValue.Enabled = false;
                    break;
                case BROWSEFIELD.AREA: 
                    fillAreaCombo(cbValue); 
                    cbValue.Enabled = true;
                    break;
                case BROWSEFIELD.REDUCTION: 
                    fillReductionCombo(cbValue);
                    cbValue.Enabled = true;
                    break;
                case BROWSEFIELD.TYPE:
                    fillTypeCombo(cbValue);
                    cbValue.Enabled = true;
                    break;
                // Object and description have no predefined values; the user types a pattern.
                case BROWSEFIELD.OBJECT: 
                case BROWSEFIELD.DESCR:
                    cbValue.Enabled = true;
                    break;
            }
        }

        // fillTypeCombo
        // =============
        void fillTypeCombo(ComboBox cb)
        {
            // The same five element types that evalFilter accepts as candidates.
            cb.Items.Add(EnumTexts.etypeText(ETYPE.EET_IDIG));
            cb.Items.Add(EnumTexts.etypeText(ETYPE.EET_AMES));
            cb.Items.Add(EnumTexts.etypeText(ETYPE.EET_ALM));
            cb.Items.Add(EnumTexts.etypeText(ETYPE.EET_TEXT));
            cb.Items.Add(EnumTexts.etypeText(ETYPE.EET_TABLE));
        }
        
        // fillReductionCombo
        // ==================
        void fillReductionCombo(ComboBox cb)
        {
        }

        // fillAreaCombo
        // =============
        void fillAreaCombo(ComboBox cb)
        {
            // Areas are elements of type EET_AREA in the same Felms list; the value combo is
            // sorted, so insertion order does not matter.
            foreach (Element e in m_conf.Felms)
                if (e.type == ETYPE.EET_AREA)
                    cb.Items.Add(e.name);
        }

        /// <summary>
        /// The Tag carries the DATASOURCE later read by the dataSource property.
        /// </summary>
        void addTabPage(string txt, DATASOURCE ds)
        {
            TabPage p = new TabPage(txt);
            p.Tag = ds;
            tabControl1.TabPages.Add(p);
        }

        // evalFilter
        // ==========
        void evalFilter()
        {
            // The whole list is rebuilt from scratch on every criterion, tab or atom-mode change.
            listView1.SuspendLayout();
            m_items.Clear();

            int i;
            DATASOURCE ds;
            IgssAtom atom;
            // Only the five element types listed below produce items; all others fall through the
            // switch untouched.
            foreach (Element e in m_conf.Felms)
            {
                switch (e.type)
                {
                    case ETYPE.EET_IDIG:
                    case ETYPE.EET_AMES:
                    case ETYPE.EET_ALM:
                    case ETYPE.EET_TABLE:
                    case ETYPE.EET_TEXT:
                        // we've got a candidate
                        ds = dataSource;
                        switch (ds)
                        {
                            // Online ignores the atom checkbox: a table yields one item per index
                            // from 0 to len-1, any other element one item per defined atom.
                            case DATASOURCE.ONLINE:
                                if (e.type == ETYPE.EET_TABLE)
                                {
                                    // get all table elements
                                    for (i = 0; i < ((Table)e).len; i++)
                                        addCheckFilter(new BrowseItem(m_conf, e, (IGSS_ATOMIX)i));
                                }
                                else
                                {
                                    // run through all atoms (we don't care about lin/smooth/eslin
                                    // here)
                                    for (i = 0; i < e.Atoms.Count; i++)
                                    {
                                        atom = e.Atoms[i];
                                        if (atom.atomaccess.defined)
                                            addCheckFilter(new BrowseItem(m_conf, e, atom.atix));
                                    }
                                }
                                break;

                            // Elements whose inlogm is zero produce no log items at all.
                            case DATASOURCE.LOG:
                                // check if the element is log'd at all
                                if (e.elmstate.inlogm != (INLOGM)0)
                                {
                                    // With atoms shown, expansion is the same as for online;
                                    // otherwise each logged element yields a single item with the
                                    // EC atom.
                                    if (checkSelAtom.Checked)
                                    {
                                        // should we show each atom or each element (i.e.tankname instead of
                                        // tankname or setpoint)?
                                        if (e.type == ETYPE.EET_TABLE)
                                        {
                                            // get all table elements
                                            for (i = 0; i < ((Table)e).len; i++)
                                                addCheckFilter(new BrowseItem(m_conf, e, (IGSS_ATOMIX)i));
                                        }
                                        else
                                        {
                                            // run through all atoms
                                            for (i = 0; i < e.Atoms.Count; i++)
                                            {
                                                atom = e.Atoms[i];
                                                if (atom.atomaccess.defined)
                                                {
                                                    // add the real atom
                                                    addCheckFilter(new BrowseItem(m_conf, e, atom.atix));
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // not showing atom - just add a empty one
                                        addCheckFilter(new BrowseItem(m_conf, e, IGSS_ATOMIX.EC));
                                    }
                                }
                                break;

                            // Tables loop over indices 0 to len-1, other elements run once with
                            // index 0. With atoms shown, each enabled reduction adds an item; for
                            // example a table of length 3 with Avg and Max enabled gives 6 items,
                            // or 3 items when atoms are hidden.
                            case DATASOURCE.BCL:
                                // check for number of atoms (not for log though)
                                i = 0;
                                // The bound is re-evaluated each pass but depends only on the
                                // element, so it stays fixed.
                                while (i < ((e.type == ETYPE.EET_TABLE) ? ((Table)e).len : 1))
                                {
                                    if (checkSelAtom.Checked)
                                    {
                                        // add an atom for each reduction method selected in the config
                                        if (e.elmdrm.Drm_Act)
                                            addCheckFilter(new BrowseItem(m_conf, e, (IGSS_ATOMIX)i, DR.REAL));
                                        if (e.elmdrm.Drm_Avg)
                                            addCheckFilter(new BrowseItem(m_conf, e, (IGSS_ATOMIX)i, DR.AVG));
                                        if (e.elmdrm.Drm_Chg)
                                            addCheckFilter(new BrowseItem(m_conf, e, (IGSS_ATOMIX)i, DR.DDT));
                                        if (e.elmdrm.Drm_Dif)
                                            addCheckFilter(new BrowseItem(m_conf, e, (IGSS_ATOMIX)i, DR.DIF));
                                        if (e.elmdrm.Drm_Max)
                                            addCheckFilter(new BrowseItem(m_conf, e, (IGSS_ATOMIX)i, DR.MAXV));
                                        if (e.elmdrm.Drm_Min)
                                            addCheckFilter(new BrowseItem(m_conf, e, (IGSS_ATOMIX)i, DR.MINV));
                                        if (e.elmdrm.Drm_Sum)
                                            addCheckFilter(new BrowseItem(m_conf, e, (IGSS_ATOMIX)i, DR.SUM));
                                    }
                                    else
                                    {
                                        // check if there is anything in the BCL at all
                                        if (e.elmdrm.Drm_Act || e.elmdrm.Drm_Avg || e.elmdrm.Drm_Chg ||
                                            e.elmdrm.Drm_Dif || e.elmdrm.Drm_Max || e.elmdrm.Drm_Min || e.elmdrm.Drm_Sum)
                                        {
                                            //  no atom - add an empty one
                                            addCheckFilter(new BrowseItem(m_conf, e, (IGSS_ATOMIX)i, DR.EC));
                                        }
                                    }
                                    i++;
                                }
                                break;

                            // Same expansion as BCL, except a reduction counts only if its
                            // treatment value is at or below DT.ALL in enum order.
                            case DATASOURCE.HDM_HOUR:
                            case DATASOURCE.HDM_DAY:
                            case DATASOURCE.HDM_MONTH:
                                // check for number of atoms
                                i = 0;
                                while (i < ((e.type == ETYPE.EET_TABLE) ? ((Table)e).len : 1))
                                {
                                    if (checkSelAtom.Checked)
                                    {
                                        // add an atom for each reduction method (and treatment other than off)
                                        // selected in the config
                                        if (e.elmdrm.Drm_Act && e.elmdrm.Drtr_Act <= DT.ALL)
                                            addCheckFilter(new BrowseItem(m_conf, e, (IGSS_ATOMIX)i, DR.REAL));
                                        if (e.elmdrm.Drm_Avg && e.elmdrm.Drtr_Avg <= DT.ALL)
                                            addCheckFilter(new BrowseItem(m_conf, e, (IGSS_ATOMIX)i, DR.AVG));
                                        if (e.elmdrm.Drm_Chg && e.elmdrm.Drtr_Chg <= DT.ALL)
                                            addCheckFilter(new BrowseItem(m_conf, e, (IGSS_ATOMIX)i, DR.DDT));
                                        if (e.elmdrm.Drm_Dif && e.elmdrm.Drtr_Dif <= DT.ALL)
                                            addCheckFilter(new BrowseItem(m_conf, e, (IGSS_ATOMIX)i, DR.DIF));
                                        if (e.elmdrm.Drm_Max && e.elmdrm.Drtr_Max <= DT.ALL)
                                            addCheckFilter(new BrowseItem(m_conf, e, (IGSS_ATOMIX)i, DR.MAXV));
                                        if (e.elmdrm.Drm_Min && e.elmdrm.Drtr_Min <= DT.ALL)
                                            addCheckFilter(new BrowseItem(m_conf, e, (IGSS_ATOMIX)i, DR.MINV));
                                        if (e.elmdrm.Drm_Sum && e.elmdrm.Drtr_Sum <= DT.ALL)
                                            addCheckFilter(new BrowseItem(m_conf, e, (IGSS_ATOMIX)i, DR.SUM));
                                    }
                                    else
                                    {
                                        // check if there is anything in the hdm at all
                                        if (e.elmdrm.Drm_Act && e.elmdrm.Drtr_Act <= DT.ALL ||
                                            e.elmdrm.Drm_Avg && e.elmdrm.Drtr_Avg <= DT.ALL ||
                                            e.elmdrm.Drm_Chg && e.elmdrm.Drtr_Chg <= DT.ALL ||
                                            e.elmdrm.Drm_Dif && e.elmdrm.Drtr_Dif <= DT.ALL ||
                                            e.elmdrm.Drm_Max && e.elmdrm.Drtr_Max <= DT.ALL ||
                                            e.elmdrm.Drm_Min && e.elmdrm.Drtr_Min <= DT.ALL ||
                                            e.elmdrm.Drm_Sum && e.elmdrm.Drtr_Sum <= DT.ALL)
                                        {
                                            //  no atom - add an empty one
                                            addCheckFilter(new BrowseItem(m_conf, e, (IGSS_ATOMIX)i, DR.EC));
                                        }
                                    }
                                    i++;
                                }
                                break;
                        }
                        // Ends the candidate case; non-candidate types never reach the source
                        // switch.
                        break;
                }
            }

            // sort the list
            m_items.Sort(new Comparison<BrowseItem>(bi_cmp));
            // Must equal m_items.Count, because RetrieveVirtualItem indexes m_items directly with
            // the row number.
            listView1.VirtualListSize = m_items.Count;

            listView1.ResumeLayout();
        }

        // addCheckFilter
        // ==============
        void addCheckFilter(BrowseItem bi)
        {
            // check the search criteria
            if (matchFilter(bi, comboCrit1, comboText1, checkNot1) &&
                matchFilter(bi, comboCrit2, comboText2, checkNot2))
                m_items.Add(bi);
        }

        // matchFilter
        // ===========
        bool matchFilter(BrowseItem bi, ComboBox cbCrit, ComboBox cbVal, CheckBox cbNot)
        {
            // addCheckFilter keeps an item only if this returns true for both criterion rows, so
            // the two criteria combine with AND.
            bool ret = false;
            switch ((BROWSEFIELD)((TextAndValueComboItem)cbCrit.SelectedItem).Value)
            {
                // An unlimited criterion matches everything; with its Not box ticked it matches
                // nothing and the list empties.
                case BROWSEFIELD.NONE: ret = true; break;
                // The value box text is passed as the pattern to ut.wildStrCmp, the item's field
                // as the string tested.
                case BROWSEFIELD.AREA: ret = ut.wildStrCmp(cbVal.Text, bi.areaName); break;
                case BROWSEFIELD.DESCR: ret = ut.wildStrCmp(cbVal.Text, bi.descr); break;
                case BROWSEFIELD.OBJECT: ret = ut.wildStrCmp(cbVal.Text, bi.objName); break;
                case BROWSEFIELD.REDUCTION: ret = ut.wildStrCmp(cbVal.Text, bi.atomRed); break;
                case BROWSEFIELD.TYPE: ret = ut.wildStrCmp(cbVal.Text, bi.type); break;
            }
            // Not inverts the result after matching, including for the unlimited criterion.
            if (cbNot.Checked)
                ret = !ret;
            return ret;
        }

        /// <summary>
        /// A new source can change the third column's header and how items are generated, so both
        /// are rebuilt.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_init)
            {
                setListColumns();
                evalFilter();
            }
        }

        /// <summary>
        /// Only refills and resets the value box for the new criterion.
        /// </summary>
        private void comboCrit1_SelectedIndexChanged(object sender, EventArgs e)
        {
            fillCritValueCombo(comboCrit1, comboText1);
        }

        private void comboCrit2_SelectedIndexChanged(object sender, EventArgs e)
        {
            fillCritValueCombo(comboCrit2, comboText2);
        }

        /// <summary>
        /// Runs on every keystroke in the value box, rebuilding the whole list each time.
        /// </summary>
        private void comboText1_TextChanged(object sender, EventArgs e)
        {
            evalFilter();
        }

        private void comboText2_TextChanged(object sender, EventArgs e)
        {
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

        // listView1_RetrieveVirtualItem
        // =============================
        private void listView1_RetrieveVirtualItem(object sender, RetrieveVirtualItemEventArgs e)
        {
            // Called by the list view for each row it needs to draw; sub-item order must match
            // setListColumns.
            ListViewItem item = new ListViewItem();
            item.Selected = false;
            try
            {
                ListViewItem.ListViewSubItem subItem;
                // Row index maps directly into m_items.
                BrowseItem bi = m_items[e.ItemIndex];

                // set texts
                item.Text = bi.objName;

                // description
                subItem = new ListViewItem.ListViewSubItem();
                subItem.Text = bi.descr;
                item.SubItems.Add(subItem);

                // add atom/reduction text if selected
                if (checkSelAtom.Checked)
                {
                    subItem = new ListViewItem.ListViewSubItem();
                    subItem.Text = bi.atomRed;
                    item.SubItems.Add(subItem);
                }
                subItem = new ListViewItem.ListViewSubItem();
                subItem.Text = bi.areaName;
                item.SubItems.Add(subItem);
                subItem = new ListViewItem.ListViewSubItem();
                subItem.Text = bi.type;
                item.SubItems.Add(subItem);

                e.Item = item;
            }
            // if the config has changed and the filter matches an old element,
            // catch the default_by_ref exception here
            catch
            {
               // add empty items
                item.Text = "";
                // Three blank sub-items plus one more when the atom column is shown match the
                // normal row's column count.
                item.SubItems.Add(new ListViewItem.ListViewSubItem(item, ""));
                item.SubItems.Add(new ListViewItem.ListViewSubItem(item, ""));
                item.SubItems.Add(new ListViewItem.ListViewSubItem(item, ""));
                if (checkSelAtom.Checked)
                    item.SubItems.Add(new ListViewItem.ListViewSubItem(item, ""));
            }
        }

        private void listView1_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // Sort keys are the column index plus one in the five-column layout, read as BROWSEFIELD
            // values, and the sign gives the direction. Keys start at 1 because zero cannot be
            // negated. Clicking the column that already holds the top key only flips its sign.
            int key = e.Column + 1;
            // Without the atom/reduction column, area and type sit one column further left.
            if (!checkSelAtom.Checked && key >= 3)
                key++;
            // Worked example with atoms shown and order [1,2,3,4,5]: clicking the area column
            // (index 3) gives key 4 and the new order [4,1,2,3,5]; clicking it again turns the 4
            // into -4, sorting area descending. With atoms hidden the area column is index 2, so
            // key 3 is bumped to 4.
            if (key == Math.Abs(m_sortOrder[0]))
                // toggle sorting order in the top position
                m_sortOrder[0] = -m_sortOrder[0];
            else
            {
                // rearrange sorting order to new key in first row
                int i = 0;
                // Builds the new order with the clicked key first, then the old keys in their old
                // order and with their old signs, skipping the clicked one.
                int[] s = new int[5];
                s[i++] = key;
                for (int n = 0; n < 5; n++)
                    if (Math.Abs(m_sortOrder[n]) != key)
                        s[i++] = m_sortOrder[n];
                m_sortOrder = s;
            }

            // sort the list
            m_items.Sort(new Comparison<BrowseItem>(bi_cmp));
            // Redraws so the virtual rows are fetched again in the new order.
            listView1.Refresh();
        }

        // bi_cmp
        // ======
        internal int bi_cmp(BrowseItem b1, BrowseItem b2)
        {
            // Compares key by key in m_sortOrder priority and stops at the first field that
            // differs; a negative key reverses that field's result. String CompareTo is
            // culture-sensitive.
            int r = 0;

            // If either item is null the two items compare as equal.
            if ((b1 != null) && (b2 != null))
            {
                for (int i = 0; (i < 5) && (r == 0); i++)
                {
                    switch ((BROWSEFIELD)Math.Abs(m_sortOrder[i]))
                    {
                        case BROWSEFIELD.AREA: r = b1.areaName.CompareTo(b2.areaName); break;
                        case BROWSEFIELD.DESCR: r = b1.descr.CompareTo(b2.descr); break;
                        case BROWSEFIELD.OBJECT: r = b1.objName.CompareTo(b2.objName); break;
                        case BROWSEFIELD.REDUCTION: r = b1.atomRed.CompareTo(b2.atomRed); break;
                        case BROWSEFIELD.TYPE: r = b1.type.CompareTo(b2.type); break;
                    }
                    // Negation is applied per key, so keys of mixed direction are allowed.
                    if (m_sortOrder[i] < 0)
                        r = -r;
                }
            }
            return r;
        }

        private void listView1_MouseDown(object sender, MouseEventArgs e)
        {
            // Records where the press happened so MouseMove can measure how far the mouse has
            // travelled since.
            m_PrevMouseLoc = e.Location;
            m_mouseDown = true;
        }

        private void listView1_MouseUp(object sender, MouseEventArgs e)
        {
            // Releasing the button ends any pending drag.
            m_PrevMouseLoc = e.Location;
            m_mouseDown = false;
        }

        // listView1_MouseMove
        // ===================
        private void listView1_MouseMove(object sender, MouseEventArgs e)
        {
            // turn of hardcoded drag and drop if the onItemSelected delegate exists
            if (m_mouseDown && listView1.SelectedIndices.Count == 1)
            {
                // just a few pixels to avoid normal mouse down/up
                if ((Math.Abs(e.X - m_PrevMouseLoc.X) > 2) ||
                    (Math.Abs(e.Y - m_PrevMouseLoc.Y) > 2))
                {
                    // A move of more than 2 pixels on either axis while the button is held counts
                    // as a drag, for example 3 pixels to the right; hosts that set onItemSelected
                    // get no drag.
                    if (onItemSelected == null)
                        dropObject(true);
                }
            }
        }

        // dropObject
        // ==========
        void dropObject(bool dragDrop)
        {
            // item to be dragged
            BrowseItem bi = m_items[listView1.SelectedIndices[0]];
            // Only true starts a drag; with false the selected item is read and nothing else
            // happens.
            if (dragDrop)
            {
                // Drags the object name as text with Copy effect; DoDragDrop returns when the drop
                // completes or is cancelled.
                listView1.DoDragDrop(bi.objName, DragDropEffects.Copy);
            }
        }

        /// <summary>
        /// Showing or hiding atoms changes both the column set and how elements expand into items,
        /// so both are rebuilt.
        /// </summary>
        private void checkSelAtom_CheckedChanged(object sender, EventArgs e)
        {
            setListColumns();
            evalFilter();
        }

        private void listView1_DoubleClick(object sender, EventArgs e)
        {
            // A host delegate takes precedence over the built-in dropObject behaviour.
            if (onItemSelected != null)
            {
                if (listView1.SelectedIndices.Count == 1)
                    onItemSelected(m_items[listView1.SelectedIndices[0]]);
            }
            else
                dropObject(false);
        }

        private void listView1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (onSelectionChanged != null)
            {
                // With MultiSelect off, index 0 is the only selected row.
                if (listView1.SelectedIndices.Count > 0)
                    onSelectionChanged(listView1.SelectedIndices[0]);
                else
                    onSelectionChanged(-1);
            }
        }

        private void listView1_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Characters typed within about 1.5 seconds of each other build one prefix, for
            // example "T" then "a" searches for "Ta".
            m_keySearch += e.KeyChar;
            m_keyTimeout = 15;
            // Searches in the current sort order and selects the first object name that starts
            // with the prefix; StartsWith here is case- and culture-sensitive.
            for (int i = 0; i < m_items.Count; i++)
            {
                if (m_items[i].objName.StartsWith(m_keySearch))
                {
                    // In virtual mode Items[i] is produced through RetrieveVirtualItem, so i
                    // indexes the same m_items entry.
                    listView1.Items[i].Selected = true;
                    listView1.Items[i].Focused = true;
                    listView1.EnsureVisible(i);
                    break;
                }
            }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Counts down one tick per 100 ms and clears the prefix when the count reaches zero.
            if (m_keyTimeout > 0)
            {
                m_keyTimeout--;
                if (m_keyTimeout == 0)
                    m_keySearch = "";
            }
        }
    }

    // class    : BrowseItem
    // ===========
    public class BrowseItem
    {
        /// <summary>
        /// Display strings shown in the columns and tested by the filters.
        /// </summary>
        public string objName;
        public string areaName;
        public string descr;
        public string type;
        public string atomRed;
        /// <summary>
        /// Identity of the element, atom and reduction, for whoever consumes the item.
        /// </summary>
        public IGSSOBJOAN oan;
        public ETYPE etype;
        public IGSS_ATOMIX atom;
        public DR dr;

        // constructors
        // ============
        public BrowseItem(Config conf, Element e, IGSS_ATOMIX a)
        {
            // Atom constructor used for log and online items: atomRed holds atom text and dr keeps
            // its default value.
            objName = e.name;
            // aix indexes the same Felms list, giving the name of the element's area.
            areaName = conf.Felms[e.aix].name;
            descr = e.description;
            type = EnumTexts.etypeText(e.type);
            atomRed = EnumTexts.atomText(e.type, a);
            oan = e.oan;
            etype = e.type;
            atom = a;
        }
        /// <summary>
        /// Reduction constructor used for BCL and HDM items: atomRed holds reduction text and a is
        /// the table index.
        /// </summary>
        public BrowseItem(Config conf, Element e, IGSS_ATOMIX a, DR drm)
        {
            areaName = conf.Felms[e.aix].name;
            descr = e.description;
            type = EnumTexts.etypeText(e.type);
            atomRed = EnumTexts.reductionText(drm);
            // Table items carry their index in the name, for example index 2 of "Tank" gives
            // "Tank[2]"; other elements keep their plain name.
            if (e.type == ETYPE.EET_TABLE)
                objName = String.Format("{0}[{1}]", e.name, ((int)a).ToString());
            else
                objName = e.name;

            oan = e.oan;
            etype = e.type;
            atom = a;
            dr = drm;
        }
    }
}
