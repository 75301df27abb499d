/*
 * Lists the configuration elements held in Config.Felms as BrowseItem rows in a virtual ListView,
 * narrowed by the selected data-source tab, the job-type radio buttons and two
 * criterion/value/negate filter rows. initialize builds the tabs and criterion combos and runs the
 * first pass of evalFilter. evalFilter rebuilds m_items, sorts it with bi_cmp by the keys in
 * m_sortOrder and sets VirtualListSize; RetrieveVirtualItem then draws each row from m_items on
 * demand. Tab, filter, checkbox and radio events rerun the pass, column clicks reorder the sort
 * keys, and selections leave through the three delegates or a drag of the object name. A 100 ms
 * timer clears the type-ahead search text.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using IGSS;
using System.Text.RegularExpressions;

namespace Maintenance
    {
    public partial class CtrlObjectBrowser : UserControl 
        {
        /// <summary>
        /// Set by initialize; evalFilter returns early while this or its Felms list is null.
        /// </summary>
        Config              m_conf;
        /// <summary>
        /// True from construction until initialize finishes, so the tab rebuild in initialize does
        /// not trigger tabControl1_SelectedIndexChanged work half way through.
        /// </summary>
        bool                m_init;
        /// <summary>
        /// Five sort keys, most significant first. Each key is a BROWSEFIELD number that bi_cmp
        /// compares against, and a negative key means descending order for that field. It starts as
        /// {1,2,3,4,5}.
        /// </summary>
        int[]               m_sortOrder;
        /// <summary>
        /// Together with m_PrevMouseLoc, lets MouseMove tell a drag from a plain click: the point
        /// is the press position and the flag is held between MouseDown and MouseUp.
        /// </summary>
        bool                m_mouseDown;
        Point               m_PrevMouseLoc;
        /// <summary>
        /// Filtered and sorted rows; a ListView index is a position in this list, so selection
        /// indices, the virtual item lookup and the type-ahead search all depend on its current
        /// order.
        /// </summary>
        List<BrowseItem>    m_items;
        dbglog              m_dbg;
        /// <summary>
        /// Type-ahead text; every key press appends to it, and timer1_Tick empties it once
        /// m_keyTimeout counts down to zero.
        /// </summary>
        String              m_keySearch;
        /// <summary>
        /// Counts 100 ms timer ticks left before m_keySearch is cleared; a key press sets it to 15,
        /// about 1.5 seconds.
        /// </summary>
        int                 m_keyTimeout;
        /// <summary>
        /// Backing field for SelectedJobType; it is also set directly by
        /// radioJobType_CheckedChanged and is read by evalFilter to pre-filter element types.
        /// </summary>
        JobTypes            selectedJobType;
        //
        //     delegates
        //
        public ITEMSELECTED     onItemSelected;
        /// <summary>
        /// Receives the first selected index, a position in the sorted m_items, or -1 when nothing
        /// is selected.
        /// </summary>
        public SELECTINCHANGED  onSelectionChanged;
        /// <summary>
        /// Raised after a job-type radio button changes and before the list is refiltered.
        /// </summary>
        public CHECKCHANGED     onCheckChanged;
        //
        //  property JobType
        //
        public JobTypes SelectedJobType
            {
            // Reads the field; it reflects the radio buttons because radioJobType_CheckedChanged
            // keeps it in step.
            get 
                {
                return selectedJobType; 
                }
            set 
                {
                // Setting the field first lets checkJobType tick the matching radio button. That
                // button's CheckedChanged event then raises onCheckChanged and refilters; if the
                // button was already ticked, no event fires and the list is not rebuilt.
                selectedJobType = value;
                checkJobType();
                }
            }
        //
        //=================================================
        //  constructor CtrlObjectBrowser
        //=================================================
        //
        public CtrlObjectBrowser()
            {
            // InitializeComponent must run first so timer1 exists before it is started below.
            InitializeComponent();
            m_init = true;
            m_items = new List<BrowseItem>();
            m_mouseDown = false;
            m_keySearch = "";
            m_keyTimeout = 0;
            // 100 ms per tick is the unit m_keyTimeout counts in.
            timer1.Interval = 100;
            timer1.Start();
            // Default sort: key 1 first, then 2 to 5, all ascending.
            m_sortOrder = new int[5];
            for (int i = 0; i < 5; i++)
                {
                m_sortOrder[i] = i + 1;
                }
            }
        //
        //=================================================
        //  initialize
        //=================================================
        //
        public void initialize(Config conf, dbglog dbg, BROWSEPANE panes)
            {
            // Stores the configuration and the debug log; these are needed before any filter pass
            // can list elements.
            m_conf = conf;
            m_dbg = dbg;
            // Clearing and adding pages raises SelectedIndexChanged, which is ignored while m_init
            // is still true.
            tabControl1.TabPages.Clear();
            // Tabs are added in this fixed order whatever order the flags have, and each page's
            // Tag carries its DATASOURCE for the dataSource property.
            if ((panes & BROWSEPANE.LOG) != 0)
                {
                addTabPage(Properties.Resources.IDS_DATASRC_LOG, DATASOURCE.LOG);
                }
            if ((panes & BROWSEPANE.BCL) != 0)
                {
                addTabPage(Properties.Resources.IDS_DATASRC_BCL, DATASOURCE.BCL);
                }
            if ((panes & BROWSEPANE.HOUR) != 0)
                {
                addTabPage(Properties.Resources.IDS_DATASRC_HOUR, DATASOURCE.HDM_HOUR);
                }
            if ((panes & BROWSEPANE.DAY) != 0)
                {
                addTabPage(Properties.Resources.IDS_DATASRC_DAY, DATASOURCE.HDM_DAY);
                }
            if ((panes & BROWSEPANE.MONTH) != 0)
                {
                addTabPage(Properties.Resources.IDS_DATASRC_MONTH, DATASOURCE.HDM_MONTH);
                }
            if ((panes & BROWSEPANE.ONLINE) != 0)
                {
                addTabPage(Properties.Resources.IDS_DATASRC_ONLINE, DATASOURCE.ONLINE);
                }
            if ((panes & BROWSEPANE.OBJECTS) != 0)
                {
                // The objects pane lists elements from the LOG source, and it hides the per-atom
                // checkbox, which then stays hidden.
                addTabPage(Properties.Resources.IDS_DATASRC_OBJECTS, DATASOURCE.LOG);
                checkSelAtom.Visible = false;
                }
            // dataSource reads the selected tab, so the later filter pass relies on at least one
            // pane flag being set.
            tabControl1.SelectedIndex = 0;
            // Each call selects index 0 (no limit), which raises comboCrit_SelectedIndexChanged
            // and clears and disables the matching value combo.
            fillCritTypeCombo(comboCrit1);
            fillCritTypeCombo(comboCrit2);
            checkSelAtom.Checked = false;
            setListColumns();
            evalFilter();
            // Only from here on do tab changes rebuild the columns and the list.
            m_init = false;
            }
        //
        //  selectedItem
        //
        public BrowseItem selectedItem()
            {
            // MultiSelect is off, so this is the single selected row, looked up by position in the
            // sorted m_items.
            if (listView1.SelectedIndices.Count == 1)
                {
                return m_items[listView1.SelectedIndices[0]];
                }
            return null;
            }
        //
        //  selected data source
        //
        public DATASOURCE dataSource
            {
            // The Tag was stored by addTabPage; a tab not made by addTabPage, or no tab at all,
            // breaks this cast.
            get { return (DATASOURCE)tabControl1.SelectedTab.Tag; }
            }
        //
        //=================================================
        //  setListColumns 
        //=================================================
        //

        void setListColumns()
            {
            // The column layout here must match the sub-item order in
            // listView1_RetrieveVirtualItem and the column-to-key mapping in
            // listView1_ColumnClick: object, description, an optional third column, area, type.
            listView1.Columns.Clear();
            listView1.Columns.Add(Properties.Resources.IDS_BRHEAD_OBJECT, 120);
            listView1.Columns.Add(Properties.Resources.IDS_BRHEAD_DESCR, 160);
            // The third column appears only when per-atom rows are on; it is headed as atom for
            // LOG and ONLINE and as reduction for the other sources, and both show
            // BrowseItem.atomRed.
            if (checkSelAtom.Checked)
                {
                if ((dataSource == DATASOURCE.LOG) || (dataSource == DATASOURCE.ONLINE))
                    {
                    listView1.Columns.Add(Properties.Resources.IDS_BRHEAD_ATOM, 80);
                    }
                else
                    {
                    listView1.Columns.Add(Properties.Resources.IDS_BRHEAD_RED, 80);
                    }
                }
            listView1.Columns.Add(Properties.Resources.IDS_BRHEAD_AREA, 70);
            listView1.Columns.Add(Properties.Resources.IDS_BRHEAD_TYPE, 70);
            }

        void setListColumnsAutoWidth()
            {
            // Only the object column is resized to fit its content; the others keep their fixed
            // widths.
            listView1.Columns[0].AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
            }
        //
        //=================================================
        //  fillCritTypeCombo
        //=================================================
        //

        void fillCritTypeCombo(ComboBox cb)
            {
            // The order here fixes each criterion's index; the BROWSEFIELD value stored in each
            // comboItem is what matchFilter and fillCritValueCombo switch on.
            cb.Items.Add(new comboItem(Properties.Resources.IDS_BRFILT_UNLIM, BROWSEFIELD.NONE));
            cb.Items.Add(new comboItem(Properties.Resources.IDS_BRHEAD_OBJECT + Properties.Resources.IDS_BRFILT_IS, BROWSEFIELD.OBJECT));
            cb.Items.Add(new comboItem(Properties.Resources.IDS_BRHEAD_DESCR + Properties.Resources.IDS_BRFILT_IS, BROWSEFIELD.DESCR));
            cb.Items.Add(new comboItem(Properties.Resources.IDS_BRHEAD_AREA + Properties.Resources.IDS_BRFILT_IS, BROWSEFIELD.AREA));
            cb.Items.Add(new comboItem(Properties.Resources.IDS_BRHEAD_TYPE + Properties.Resources.IDS_BRFILT_IS, BROWSEFIELD.TYPE));
            cb.Items.Add(new comboItem(Properties.Resources.IDS_BRHEAD_RED + Properties.Resources.IDS_BRFILT_IS, BROWSEFIELD.REDUCTION));
            cb.SelectedIndex = 0;
            }

        void fillCritValueCombo(ComboBox cbCrit, ComboBox cbValue)
            {
            // Clearing the text raises the value combo's TextChanged when it held text, which
            // rebuilds that filter's regex and refilters the list.
            cbValue.Text = "";
            cbValue.Items.Clear();
            switch ((BROWSEFIELD)((comboItem)cbCrit.SelectedItem).Value)
                {
                case BROWSEFIELD.NONE:
                    // With no limit the value box is disabled; its old regex stays in Tag but
                    // matchFilter ignores it for NONE.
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
                case BROWSEFIELD.OBJECT:
                // Object and description take free text only, so the value box is left with no
                // items.
                case BROWSEFIELD.DESCR:
                    cbValue.Enabled = true;
                    break;
                }
            }

        //
        //=================================================
        //  fillTypeCombo
        //=================================================
        //

        void fillTypeCombo(ComboBox cb)
            {
            // Picking one of these sets the combo's text, which becomes an anchored pattern
            // matched against BrowseItem.type.
            cb.Items.Add(Properties.Resources.IDS_ETYPE_ANA);
            cb.Items.Add(Properties.Resources.IDS_ETYPE_CNT);
            cb.Items.Add(Properties.Resources.IDS_ETYPE_DIG);
            cb.Items.Add(Properties.Resources.IDS_ETYPE_STR);
            cb.Items.Add(Properties.Resources.IDS_ETYPE_TAB);
            }

        //
        //=================================================
        //  fillReductionCombo
        //=================================================
        //

        void fillReductionCombo(ComboBox cb)
            {
            }
        //
        //=================================================
        //  fillAreaCombo
        //=================================================
        //

        void fillAreaCombo(ComboBox cb)
            {
            // Only elements of type AREA are offered; the value combo is Sorted, so names show
            // alphabetically.
            foreach(Element e in m_conf.Felms)
                {
                if (e.type == ETYPE.AREA)
                    {
                    cb.Items.Add(e.name);
                    }
                }
            }

        //
        //  addTabPage
        //

        void addTabPage( string txt, DATASOURCE ds)
            {
            System.Windows.Forms.TabPage tp = new System.Windows.Forms.TabPage(txt);
            // dataSource and evalFilter later read this Tag to decide which rows each element
            // yields.
            tp.Tag = ds;
            tabControl1.TabPages.Add(tp);
            }
        //
        //=================================================
        //  evalFilter
        //=================================================
        //

        void evalFilter()
            {
            listView1.SuspendLayout();
            // The list is rebuilt from scratch on every change; nothing is kept from the previous
            // pass.
            m_items.Clear();
            if (m_conf == null || m_conf.Felms == null)
                {
                return;
                }
            foreach(IGSS.Element e in m_conf.Felms)
                {
                // Job-type pre-filter: UsedTime and Changes keep only digital elements, Counter
                // keeps only counters and counter tables, and Periodical keeps all of them here.
                if ((this.selectedJobType == JobTypes.UsedTime || this.selectedJobType == JobTypes.Changes)
                    && e.type != IGSS.ETYPE.DIGITAL)
                    {
                    continue;
                    }
                if (this.selectedJobType == JobTypes.Counter
                    && e.type != IGSS.ETYPE.COUNTER && e.type != IGSS.ETYPE.COUNTTAB)
                    {
                    continue;
                    }
                // Only counter, digital and counter-table elements produce rows; every other
                // element type falls through the switch and is skipped.
                switch(e.type)
                    {
                    case ETYPE.COUNTER:
                    case ETYPE.DIGITAL:
                    case ETYPE.COUNTTAB:
                        {
                        switch(dataSource)
                            {
                            case DATASOURCE.ONLINE:
                                {
                                // Online gives at most one row per element, for the first atom
                                // with a defined atomaccess.
                                for (int i = 0; i < e.Atoms.Count; i++)
                                    {
                                    var a = e.Atoms[i];
                                    if (a.atomaccess.defined)
                                        {
                                        addCheckFilter(new BrowseItem(m_conf, e, a.atix));
                                        break;
                                        }
                                    }
                                }
                                break;
                            case DATASOURCE.LOG:
                                // Elements with inlogm equal to zero get no LOG rows.
                                if (e.elmstate.inlogm == 0)
                                    {
                                    break;
                                    }
                                // With per-atom rows on, each atom with a defined atomaccess gets
                                // its own row; otherwise a single row is made with atom index -1.
                                if (checkSelAtom.Checked)
                                    {
                                    for (int i = 0; i < e.Atoms.Count; i++)
                                        {
                                        var a = e.Atoms[i];
                                        if (a.atomaccess.defined)
                                            {
                                            addCheckFilter(new BrowseItem(m_conf, e, a.atix));
                                            }
                                        }
                                    }
                                else
                                    {
                                    addCheckFilter(new BrowseItem(m_conf, e, (IGSS_ATOMIX)(-1)));
                                    }
                                break;
                            case DATASOURCE.BCL:
                                {
                                // A counter table gives one pass per table entry (len), any other
                                // element one pass with index 0.
                                for (int i = 0; i < ((e.type == ETYPE.COUNTTAB) ? ((IGSS.Table)e).len : 1); i++)
                                    {
                                    // Per-atom mode adds one row for each enabled reduction; for
                                    // example a counter table of length 3 with Act and Max enabled
                                    // yields 6 rows, and 3 rows with the box cleared.
                                    if (checkSelAtom.Checked)
                                        {
                                        if (e.elmdrm.Drm_Act)
                                            {
                                            addCheckFilter(new BrowseItem(m_conf, e, (IGSS_ATOMIX)i, DR.ACT));
                                            }
                                        if (e.elmdrm.Drm_Avg)
                                            {
                                            addCheckFilter(new BrowseItem(m_conf, e, (IGSS_ATOMIX)i, DR.AVG));
                                            }
                                        if (e.elmdrm.Drm_Chg)
                                            {
                                            addCheckFilter(new BrowseItem(m_conf, e, (IGSS_ATOMIX)i, DR.CHG));
                                            }
                                        if (e.elmdrm.Drm_Dif)
                                            {
                                            addCheckFilter(new BrowseItem(m_conf, e, (IGSS_ATOMIX)i, DR.DIF));
                                            }
                                        if (e.elmdrm.Drm_Max)
                                            {
                                            addCheckFilter(new BrowseItem(m_conf, e, (IGSS_ATOMIX)i, DR.MAX));
                                            }
                                        if (e.elmdrm.Drm_Min)
                                            {
                                            addCheckFilter(new BrowseItem(m_conf, e, (IGSS_ATOMIX)i, DR.MIN));
                                            }
                                        if (e.elmdrm.Drm_Sum)
                                            {
                                            addCheckFilter(new BrowseItem(m_conf, e, (IGSS_ATOMIX)i, DR.SUM));
                                            }
                                        }
                                    else
                                        {
                                        // Without per-atom rows, one row per index with DR.UNKNOWN
                                        // is added if any reduction is enabled.
                                        if (    e.elmdrm.Drm_Act
                                            ||  e.elmdrm.Drm_Avg
                                            ||  e.elmdrm.Drm_Chg
                                            ||  e.elmdrm.Drm_Dif
                                            ||  e.elmdrm.Drm_Max
                                            ||  e.elmdrm.Drm_Min
                                            ||  e.elmdrm.Drm_Sum)
                                            {
                                            addCheckFilter(new BrowseItem(m_conf, e, (IGSS_ATOMIX)i, DR.UNKNOWN));
                                            }
                                        }
                                    }
                                }
                                break;
                            case DATASOURCE.HDM_HOUR:
                            case DATASOURCE.HDM_DAY:
                            case DATASOURCE.HDM_MONTH:
                                {
                                for (int i = 0; i < ((e.type == ETYPE.COUNTTAB) ? ((IGSS.Table)e).len : 1); i++)
                                    {
                                    if (checkSelAtom.Checked)
                                        {
                                        // Unlike BCL, each reduction must also have its Drtr value
                                        // below 3; the uint cast makes any negative value fail the
                                        // test too, so only 0, 1 and 2 pass.
                                        if (e.elmdrm.Drm_Act && ((uint)e.elmdrm.Drtr_Act < 3))
                                            {
                                            addCheckFilter(new BrowseItem(m_conf, e, (IGSS_ATOMIX)i, DR.ACT));
                                            }
                                        if (e.elmdrm.Drm_Avg && ((uint)e.elmdrm.Drtr_Avg < 3))
                                            {
                                            addCheckFilter(new BrowseItem(m_conf, e, (IGSS_ATOMIX)i, DR.AVG));
                                            }
                                        if (e.elmdrm.Drm_Chg && ((uint)e.elmdrm.Drtr_Chg < 3))
                                            {
                                            addCheckFilter(new BrowseItem(m_conf, e, (IGSS_ATOMIX)i, DR.CHG));
                                            }
                                        if (e.elmdrm.Drm_Dif && ((uint)e.elmdrm.Drtr_Dif < 3))
                                            {
                                            addCheckFilter(new BrowseItem(m_conf, e, (IGSS_ATOMIX)i, DR.DIF));
                                            }
                                        if (e.elmdrm.Drm_Max && ((uint)e.elmdrm.Drtr_Max < 3))
                                            {
                                            addCheckFilter(new BrowseItem(m_conf, e, (IGSS_ATOMIX)i, DR.MAX));
                                            }
                                        if (e.elmdrm.Drm_Min && ((uint)e.elmdrm.Drtr_Min < 3))
                                            {
                                            addCheckFilter(new BrowseItem(m_conf, e, (IGSS_ATOMIX)i, DR.MIN));
                                            }
                                        if (e.elmdrm.Drm_Sum && ((uint)e.elmdrm.Drtr_Sum < 3))
                                            {
                                            addCheckFilter(new BrowseItem(m_conf, e, (IGSS_ATOMIX)i, DR.SUM));
                                            }
                                        }
                                    else
                                        {
                                        // Same test as above, collapsed to one DR.UNKNOWN row per
                                        // index when any reduction qualifies.
                                        if (    (e.elmdrm.Drm_Act && ((uint)e.elmdrm.Drtr_Act < 3))
                                            ||  (e.elmdrm.Drm_Avg && ((uint)e.elmdrm.Drtr_Avg < 3))
                                            ||  (e.elmdrm.Drm_Chg && ((uint)e.elmdrm.Drtr_Chg < 3))
                                            ||  (e.elmdrm.Drm_Dif && ((uint)e.elmdrm.Drtr_Dif < 3))
                                            ||  (e.elmdrm.Drm_Max && ((uint)e.elmdrm.Drtr_Max < 3))
                                            ||  (e.elmdrm.Drm_Min && ((uint)e.elmdrm.Drtr_Min < 3))
                                            ||  (e.elmdrm.Drm_Sum && ((uint)e.elmdrm.Drtr_Sum < 3)) )
                                            {
                                            addCheckFilter(new BrowseItem(m_conf, e, (IGSS_ATOMIX)i, DR.UNKNOWN));
                                            }
                                        }
                                    }
                                }
                                break;
                            }
                        }
                        break;
                    }
                }
            // Sorting before setting the size keeps row indices in step with what
            // RetrieveVirtualItem and the selection handlers read.
            m_items.Sort(bi_cmp);
            // Setting the size makes the ListView ask for rows again through RetrieveVirtualItem.
            listView1.VirtualListSize = m_items.Count;
            listView1.ResumeLayout();
            }

        void addCheckFilter(BrowseItem bi)
            {
            // Both filter rows must pass, so the two criteria combine with AND.
            if (matchFilter(bi, comboCrit1, comboText1, checkNot1))
                {
                if (matchFilter(bi, comboCrit2, comboText2, checkNot2))
                    {
                    m_items.Add(bi);
                    }
                }
            }


        bool matchFilter(BrowseItem bi, ComboBox cbCrit, ComboBox cbVal, CheckBox cbNot)
            {
            bool m = false;
            // Tag holds the regex last built by buildRegEx; null means no pattern yet, which
            // counts as a match.
            Regex re = (Regex)cbVal.Tag;
            switch ((BROWSEFIELD)((comboItem)cbCrit.SelectedItem).Value)
                {
                // No limit always matches, so with the negate box ticked on such a row every item
                // is excluded.
                case BROWSEFIELD.NONE:
                    m = true;
                    break;
                case BROWSEFIELD.AREA:
                    if (re != null)
                        {
                        m = re.Match(bi.areaName).Success;
                        }
                    else
                        {
                        m = true;
                        }
                    break;
                case BROWSEFIELD.DESCR:
                    if (re != null)
                        {
                        m = re.Match(bi.descr).Success;
                        }
                    else
                        {
                        m = true;
                        }
                    break;
                case BROWSEFIELD.OBJECT:
                    if (re != null)
                        {
                        m = re.Match(bi.objName).Success;
                        }
                    else
                        {
                        m = true;
                        }
                    break;
                case BROWSEFIELD.REDUCTION:
                    if (re != null)
                        {
                        // Both the atom and the reduction text live in atomRed, so this criterion
                        // matches whichever the row carries.
                        m = re.Match(bi.atomRed).Success;
                        }
                    else
                        {
                        m = true;
                        }
                    break;
                case BROWSEFIELD.TYPE:
                    if (re != null)
                        {
                        m = re.Match(bi.type).Success;
                        }
                    else
                        {
                        m = true;
                        }
                    break;
                }
            // The negate box inverts the final result, including the null-pattern case.
            return cbNot.Checked ? !m : m;
            }

        //
        //=================================================
        //  tabControl1_SelectedIndexChanged
        //=================================================
        //
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
            {
            // Skipped during initialize, which builds the columns and the list itself once the
            // tabs are in place.
            if (!m_init)
                {
                // Columns are rebuilt first because the third column's header depends on the new
                // source.
                setListColumns();
                evalFilter();
                }
            }
        //
        //=================================================
        //  comboCrit1_SelectedIndexChanged
        //=================================================
        //
        private void comboCrit1_SelectedIndexChanged(object sender, EventArgs e)
            {
            // Refilling the value box may clear its text and so refilter the list through
            // comboText1_TextChanged.
            fillCritValueCombo(comboCrit1, comboText1);
            }
        //
        //=================================================
        //  comboCrit2_SelectedIndexChanged
        //=================================================
        //
        private void comboCrit2_SelectedIndexChanged(object sender, EventArgs e)
            {
            fillCritValueCombo(comboCrit2, comboText2);
            }
        //
        //=================================================
        //  buildRegex
        //=================================================
        //

        Regex buildRegEx(ComboBox cb)
            {
            // Turns the wildcard text into a regex: '?' becomes any one character and '*' any run.
            // Other regex characters pass through unchanged.
            string exp = cb.Text;
            // Text that does not start with a wildcard is anchored at the start; for example "AB*"
            // becomes "^AB.*" and "?X" becomes ".X", which matches anywhere. Empty text becomes
            // "^", which matches every row.
            if (!exp.StartsWith("*") && !exp.StartsWith("?"))
                {
                exp = "^" + exp;
                }
            exp = exp.Replace('?', '.');
            exp = exp.Replace("*", ".*");
            try
                {
                return new Regex(exp);
                }
            catch (ArgumentException)
                {
                // An incomplete pattern keeps the last valid one.
                return (Regex)cb.Tag;
                }
            }
        //
        //=================================================
        //  comboText1_TextChanged
        //=================================================
        //
        private void comboText1_TextChanged(object sender, EventArgs e)
            {
            // The compiled pattern is kept in the combo's Tag, where matchFilter reads it during
            // evalFilter.
            comboText1.Tag = buildRegEx(comboText1);
            evalFilter();
            }
        //
        //=================================================
        //  comboText2_TextChanged
        //=================================================
        //
        private void comboText2_TextChanged(object sender, EventArgs e)
            {
            comboText2.Tag = buildRegEx(comboText2);
            evalFilter();
            }
        //
        //=================================================
        //  checkNot2_CheckedChanged
        //=================================================
        //
        private void checkNot2_CheckedChanged(object sender, EventArgs e)
            {
            // The negate flag is read only during evalFilter, so the list is rebuilt to apply it.
            evalFilter();
            }
        //
        //=================================================
        //  checkNot1_CheckedChanged
        //=================================================
        //
        private void checkNot1_CheckedChanged(object sender, EventArgs e)
            {
            evalFilter();
            }
        //
        //=================================================
        //  listView1_RetrieveVirtualItem
        //=================================================
        //
        private void listView1_RetrieveVirtualItem(object sender, RetrieveVirtualItemEventArgs e)
            {
            // Virtual mode asks for rows one at a time; each row is built fresh from m_items at
            // the requested index.
            ListViewItem lvi = new ListViewItem();
            lvi.Selected = false;
            try
                {
                ListViewItem.ListViewSubItem sui;
                BrowseItem bi = m_items[e.ItemIndex];
                lvi.Text = bi.objName;
                sui = new ListViewItem.ListViewSubItem();
                sui.Text = bi.descr;
                lvi.SubItems.Add(sui);
                // The cells are added in the column order set up by setListColumns, with the
                // reduction or atom cell only when that column exists.
                if (checkSelAtom.Checked)
                    {
                    sui = new ListViewItem.ListViewSubItem();
                    sui.Text = bi.atomRed;
                    lvi.SubItems.Add(sui);
                    }
                sui = new ListViewItem.ListViewSubItem();
                sui.Text = bi.areaName;
                lvi.SubItems.Add(sui);
                sui = new ListViewItem.ListViewSubItem();
                sui.Text = bi.type;
                lvi.SubItems.Add(sui);
                e.Item = lvi;
                }
            catch
                {
                // If the lookup fails, for instance on an index beyond m_items, a blank row is
                // built with the same cell count as the columns: four, or five with per-atom rows.
                lvi.Text = "";
                lvi.SubItems.Add(new ListViewItem.ListViewSubItem(lvi, ""));
                lvi.SubItems.Add(new ListViewItem.ListViewSubItem(lvi, ""));
                lvi.SubItems.Add(new ListViewItem.ListViewSubItem(lvi, ""));
                if (checkSelAtom.Checked)
                    {
                    lvi.SubItems.Add(new ListViewItem.ListViewSubItem(lvi, ""));
                    }
                }
            }

        //
        //=================================================
        //  listView1_ColumnClick
        //=================================================
        //
        private void listView1_ColumnClick(object sender, ColumnClickEventArgs e)
            {
            // Turns the clicked column into a sort key by counting columns as if the optional
            // third column were always there. The key, column plus one, is then compared with
            // BROWSEFIELD numbers in bi_cmp, so this mapping relies on that enum's numbering.
            int compareColumn = e.Column;
            if (!checkSelAtom.Checked && (e.Column >= 2))
                {
                compareColumn++;
                }
            // Clicking the column that is already the primary key only flips its direction.
            if ((compareColumn + 1) == Math.Abs(m_sortOrder[0]))
                {
                m_sortOrder[0] = -m_sortOrder[0];
                }
            else
                {
                // Otherwise the clicked key moves to the front and the others keep their relative
                // order; for example {1,2,3,4,5} with key 5 clicked becomes {5,1,2,3,4}, and a
                // second click gives {-5,1,2,3,4}.
                int j = 0;
                int[] so = new int[5];
                so[j++] = compareColumn + 1;
                for (int i = 0; i < 5; i++)
                    {
                    if (Math.Abs(m_sortOrder[i]) != (compareColumn + 1))
                        {
                        so[j++] = m_sortOrder[i];
                        }
                    }
                m_sortOrder = so;
                }
            //
            //  sort the items and force a redraw
            //
            m_items.Sort(bi_cmp);
            // In virtual mode, a redraw is enough to show the new order because rows are pulled
            // again from the re-sorted m_items.
            listView1.Refresh();
            }
            

        //
        //=================================================
        //  bi_cmp
        //=================================================
        //
        
        internal int bi_cmp(BrowseItem b1, BrowseItem b2)
            {
            int r = 0;
            // Comparing with a null item returns 0, so nulls are treated as equal to anything.
            if (b1 != null && b2 != null)
                {
                // Keys are tried in m_sortOrder order until one tells the two items apart.
                for (int i = 0; i < 5 && (r == 0); i++)
                    {
                    switch(Math.Abs(m_sortOrder[i]))
                        {
                        case (int)BROWSEFIELD.AREA:
                            r = b1.areaName.CompareTo(b2.areaName);
                            break;
                        case (int)BROWSEFIELD.DESCR:
                            r = b1.descr.CompareTo(b2.descr);
                            break;
                        case (int)BROWSEFIELD.OBJECT:
                            r = b1.objName.CompareTo(b2.objName);
                            break;
                        case (int)BROWSEFIELD.REDUCTION:
                            r = b1.atomRed.CompareTo(b2.atomRed);
                            break;
                        case (int)BROWSEFIELD.TYPE:
                            r = b1.type.CompareTo(b2.type);
                            break;
                        }
                    // A negative key reverses that level's result, giving descending order for
                    // that field.
                    if (m_sortOrder[i] < 0)
                        {
                        r = -r;
                        }
                    }
                }
            return r;
            }
        //
        //=================================================
        //  listView1_MouseDown
        //=================================================
        //

        private void listView1_MouseDown(object sender, MouseEventArgs e)
            {
            // The press position is kept as the fixed point that MouseMove measures the drag
            // distance from.
            m_PrevMouseLoc = e.Location;
            m_mouseDown = true;
            }
        //
        //=================================================
        //  listView1_MouseUp
        //=================================================
        //

        private void listView1_MouseUp(object sender, MouseEventArgs e)
            {
            m_PrevMouseLoc = e.Location;
            // Releasing the button ends any drag detection.
            m_mouseDown = false;
            }
        //
        //=================================================
        //  listView1_MouseMove
        //=================================================
        //

        private void listView1_MouseMove(object sender, MouseEventArgs e)
            {
            if (m_mouseDown && listView1.SelectedIndices.Count == 1)
                {
                // More than 2 pixels from the press point on either axis counts as a drag.
                if (Math.Abs(e.X - m_PrevMouseLoc.X) > 2 || Math.Abs(e.Y - m_PrevMouseLoc.Y) > 2)
                    {
                    //
                    //  drag and drop if there is no delegate defined
                    //
                    if (onItemSelected == null)
                        {
                        // A host that set onItemSelected gets double-click selection only, and no
                        // drag.
                        dropObject(true);
                        }
                    }
                }
            }

        void dropObject(bool dragDrop)
            {
            // Expects exactly one selected row; callers check this before calling.
            BrowseItem bi = m_items[listView1.SelectedIndices[0]];
            if (dragDrop)
                {
                // Only the object name string is dragged, offered as a copy.
                listView1.DoDragDrop(bi.objName, DragDropEffects.Copy);
                }
            }
        //
        //=================================================
        //  checkSelAtom_CheckedChanged
        //=================================================
        //

        private void checkSelAtom_CheckedChanged(object sender, EventArgs e)
            {
            // Toggling per-atom rows changes both the column set and the rows each element yields,
            // so both are rebuilt.
            setListColumns();
            evalFilter();
            }
        //
        //=================================================
        //  listView1_DoubleClick
        //=================================================
        //

        private void listView1_DoubleClick(object sender, EventArgs e)
            {
            if (onItemSelected != null)
                {
                if (listView1.SelectedIndices.Count == 1)
                    {
                    // Passes the selected BrowseItem itself, taken from the sorted m_items.
                    onItemSelected(m_items[listView1.SelectedIndices[0]]);
                    }
                }
            else
                {
                dropObject(false);
                }
            }
        //
        //  listView1_SelectedIndexChanged
        //

        private void listView1_SelectedIndexChanged(object sender, EventArgs e)
            {
            // Fires on every selection change, including the deselect step that passes -1.
            if (onSelectionChanged != null)
                {
                if (listView1.SelectedIndices.Count > 0)
                    {
                    onSelectionChanged(listView1.SelectedIndices[0]);
                    }
                else
                    {
                    onSelectionChanged(-1);
                    }
                }
            }

        //
        //  listView1_KeyPress
        //
        private void listView1_KeyPress(object sender, KeyPressEventArgs e)
            {
            // Keys typed within about 1.5 seconds of each other build a longer prefix; timer1_Tick
            // resets it.
            m_keySearch += e.KeyChar;
            m_keyTimeout = 15;
            // The search runs in the current sort order and is case-sensitive, and the first
            // object name starting with the prefix is selected, focused and scrolled into view; if
            // nothing matches, the selection stays as it was.
            for (int i = 0; i < m_items.Count; i++)
                {
                if (m_items[i].objName.StartsWith(m_keySearch))
                    {
                    listView1.Items[i].Selected = true;
                    listView1.Items[i].Focused = true;
                    listView1.EnsureVisible(i);
                    break;
                    }
                }
            }

        //
        //  timer1_Tick
        //
        private void timer1_Tick(object sender, EventArgs e)
            {
            // Counts down the type-ahead window set by listView1_KeyPress, once per 100 ms tick.
            if (m_keyTimeout > 0)
                {
                m_keyTimeout--;
                if (m_keyTimeout == 0)
                    {
                    m_keySearch = "";
                    }
                }
            }

        /// <summary>
        /// All four radio buttons route here, so a switch raises it for both the cleared and the
        /// newly checked button. The job type is therefore read from all four buttons rather than
        /// from the sender.
        /// </summary>
        private void radioJobType_CheckedChanged(object sender, EventArgs e)
            {
            if (this.radioPeriodical.Checked)
                {
                this.selectedJobType = JobTypes.Periodical;
                }
            else if (this.radioUsed.Checked)
                {
                this.selectedJobType = JobTypes.UsedTime;
                }
            else if (this.radioChanges.Checked)
                {
                this.selectedJobType = JobTypes.Changes;
                }
            else if (this.radioCounter.Checked)
                {
                this.selectedJobType = JobTypes.Counter;
                }
            // The host is told before the list is rebuilt for the new job type.
            if (this.onCheckChanged != null)
                {
                onCheckChanged();
                }
            this.evalFilter();
            }

        //  Check the radio button of the selected job type
        private void checkJobType()
            {
            // Ticking a button raises radioJobType_CheckedChanged, which notifies the host and
            // refilters; a value that matches no button leaves the buttons unchanged.
            if (this.selectedJobType == JobTypes.Changes)
                {
                this.radioChanges.Checked = true;
                }
            else if (this.selectedJobType == JobTypes.Counter)
                {
                this.radioCounter.Checked = true;
                }
            else if (this.selectedJobType == JobTypes.UsedTime)
                {
                this.radioUsed.Checked = true;
                }
            else if (this.selectedJobType == JobTypes.Periodical)
                {
                this.radioPeriodical.Checked = true;
                }
            }
        }
    }
