/*
 * Shows reduction records in a list widget and keeps them in step with a changing time window.
 * getData fills m_recs from two fetch calls on m_conf (getBclData and getHdmData) for the selected
 * objects in m_curElms. It reloads everything when there is no earlier window, and otherwise drops
 * records outside the new window and fetches only the newly covered edges. The list is then sorted
 * with hist_cmp, which walks the active sort columns through compareHistField. getColText reads
 * cells by row straight from m_recs, so the list row order is the order of m_recs after the last
 * sort.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using IGSS;

using System.Runtime.Serialization;

namespace DashBoard
{
    /// <summary>
    /// The class is serializable through the base class; the private constructor taking
    /// SerializationInfo is the one used when a saved widget is restored.
    /// </summary>
    [Serializable()]
    public class WidgetRedData : WidgetListBase
    {
        /// <summary>
        /// Designer container for non-visual components such as cultureManager; Dispose releases
        /// it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private CultureManager cultureManager;
        /// <summary>
        /// Records shown in the list; row N of the list is m_recs[N], and getRowCount reports its
        /// size.
        /// </summary>
        private List<REDVAL> m_recs = new List<REDVAL>();

        public WidgetRedData()
        {
            InitializeComponent();

            m_caption = IGSS.Properties.Resources.IDS_CAP_RED_DATA;
            m_showCaption = true ;
            m_browserType = BROWSEPANE.BROWSE_REDUCTIONS;
            // Columns are appended in display order, but getColText and compareHistField switch on
            // colType rather than on position, so reordering these lines does not change what a
            // column shows.
            m_listFormat.Add(new LISTCOLUMN(LISTCOL.AREA, 3, 70, IGSS.Properties.Resources.IDS_HEAD_AREA, HorizontalAlignment.Left, true));
            m_listFormat.Add(new LISTCOLUMN(LISTCOL.ENAME, 4, 120, IGSS.Properties.Resources.IDS_HEAD_NAME, HorizontalAlignment.Left, true));
            m_listFormat.Add(new LISTCOLUMN(LISTCOL.RED, 5, 80, IGSS.Properties.Resources.IDS_HEAD_RED, HorizontalAlignment.Left, true));
            m_listFormat.Add(new LISTCOLUMN(LISTCOL.DATE, 1, 80, IGSS.Properties.Resources.IDS_HEAD_DATE, HorizontalAlignment.Left, true));
            m_listFormat.Add(new LISTCOLUMN(LISTCOL.TIME, 2, 80, IGSS.Properties.Resources.IDS_HEAD_TIME, HorizontalAlignment.Left, true));
            m_listFormat.Add(new LISTCOLUMN(LISTCOL.VALUE, 6, 70, IGSS.Properties.Resources.IDS_HEAD_VALUE, HorizontalAlignment.Right, true));
            m_listFormat.Add(new LISTCOLUMN(LISTCOL.QUALITY, 7, 50, IGSS.Properties.Resources.IDS_HEAD_QUAL, HorizontalAlignment.Left, true));
            m_listFormat.Add(new LISTCOLUMN(LISTCOL.DESCR, 8, 160, IGSS.Properties.Resources.IDS_HEAD_DESCR, HorizontalAlignment.Left, true));
            m_listFormat.Add(new LISTCOLUMN(LISTCOL.SOURCE, 9, 50, IGSS.Properties.Resources.IDS_HEAD_SOURCE, HorizontalAlignment.Left, true));
        }

        /// <summary>
        /// Caption, list format and other saved state come from the base constructor; only the
        /// designer layout and the browser type are set again here.
        /// </summary>
        private WidgetRedData(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            InitializeComponent();
            m_browserType = BROWSEPANE.BROWSE_REDUCTIONS;
        }

        /// <summary>
        /// The current pair is the window the records were loaded for, and the new pair is the
        /// window wanted now. With no selected objects the list is emptied and no fetch happens.
        /// </summary>
        protected override void getData(DateTime currentStart, DateTime currentEnd, DateTime newStart, DateTime newEnd)
        {

            if (m_curElms.Count > 0)
            {
                // A zero tick count means no window has been loaded yet, so both sources are
                // fetched for the whole new range after clearing.
                if (currentStart.Ticks == 0 || currentEnd.Ticks == 0)
                {
                    m_recs.Clear ();
                    m_recs.AddRange(m_conf.getBclData(m_conf.Felms, m_curElms, (IGSSTIME)newStart, (IGSSTIME)newEnd, m_caption));
                    m_recs.AddRange(m_conf.getHdmData(m_conf.Felms, m_curElms, (IGSSTIME)newStart, (IGSSTIME)newEnd, m_caption));
                }
                else
                {
                    // Indexes of records that fall outside the new window; collected first so
                    // removal does not shift positions during the scans.
                    List<int> del = new List<int>();
                    List<REDVAL> nbcl = null;
                    List<REDVAL> nhdm = null;
                    List<REDVAL> ebcl = null;
                    List<REDVAL> ehdm = null;
                    if (newStart > currentStart)
                    {
                        // The indexes are sorted ascending before removal, so removing them from the
                        // last one backwards keeps the remaining indexes valid. The two scans
                        // cannot both select the same record, because a time cannot be both below
                        // newStart and above newEnd when newStart <= newEnd.
                        for (int i = 0; i < m_recs.Count; i++)
                        {
                            if ((DateTime)m_recs[i].time < newStart)
                                del.Add(i);
                        }
                    }
                    if (newEnd < currentEnd)
                    {
                        for (int i = 0; i < m_recs.Count; i++)
                        {
                            if ((DateTime)m_recs[i].time > newEnd)
                                del.Add(i);
                        }
                    }
                    // Delete from the end.
                    del.Sort();
                    // Example: window 08:00–12:00 moved to 10:00–14:00 removes records before
                    // 10:00, skips the prepend and then fetches 12:00–14:00 as the append range.
                    for (int i = del.Count - 1; i >= 0; i--)
                        m_recs.RemoveAt(del[i]);


                    // Prepend data
                    if (newStart < currentStart)
                    {
                        // The prepend range ends at currentStart (or newEnd, if earlier) and the
                        // append range starts at currentEnd (or newStart, if later). Whether a
                        // record lying exactly on a boundary can come back twice depends on how
                        // the fetch functions treat their range ends.
                        IGSSTIME prependEnd = (IGSSTIME)(newEnd < currentStart ? newEnd : currentStart);
                        nbcl = m_conf.getBclData(m_conf.Felms, m_curElms, (IGSSTIME)newStart, prependEnd, m_caption);
                        nhdm = m_conf.getHdmData(m_conf.Felms, m_curElms, (IGSSTIME)newStart, prependEnd, m_caption);
                    }

                    // Append data.
                    if (newEnd > currentEnd)
                    {
                        // If the new window starts after the old one ends, the whole old range was
                        // dropped by the first scan, and the fetch covers only the new window. For
                        // example, 08:00–12:00 moved to 13:00–15:00 fetches 13:00–15:00.
                        IGSSTIME appendStart = (IGSSTIME)(newStart > currentEnd ? newStart : currentEnd);
                        ebcl = m_conf.getBclData(m_conf.Felms, m_curElms, appendStart, (IGSSTIME)newEnd, m_caption);
                        ehdm = m_conf.getHdmData(m_conf.Felms, m_curElms, appendStart, (IGSSTIME)newEnd, m_caption);
                    }
                  

                    // Merge data
                    if (nbcl != null)
                        m_recs.AddRange(nbcl);
                    // The order of these appends does not matter, because the whole list is sorted
                    // right after the merge.
                    if (nhdm != null)
                        m_recs.AddRange(nhdm);

                    if (ebcl != null)
                        m_recs.AddRange(ebcl);
                    if (ehdm != null)
                        m_recs.AddRange(ehdm);
                }

                // Sorting runs only when at least one object is selected. With no objects the
                // records of an earlier selection are cleared.
                m_recs.Sort(new Comparison<REDVAL>(hist_cmp));
            }
            else
                m_recs.Clear();
        }
        /// <summary>
        /// Re-sorts the records already loaded, without fetching again, for example after the sort
        /// columns change.
        /// </summary>
        protected override void sortItems()
        {
            m_recs.Sort(new Comparison<REDVAL>(hist_cmp));
        }

        /// <summary>
        /// The column index is mapped through m_activeColumns to a LISTCOLUMN, and the record's oan
        /// is the key used to find its element in m_curElms. If that element is null, the cell is
        /// empty.
        /// </summary>
        protected override String getColText(int row, int coloumn)
        {
            String res = "";
            LISTCOLUMN lc = m_listFormat[m_activeColumns[coloumn]];
            REDVAL rd = m_recs[row];
            Element e = m_curElms[rd.oan].e;

            if (e != null)
            {
                switch (lc.colType)
                {
                    case LISTCOL.AREA:
                        res = m_conf.Felms[e.aix].name;
                        break;
                    case LISTCOL.ENAME:
                        // Elements of type LTAB also show the atom as an index, so element "T1"
                        // with atom 3 reads "T1[3]".
                        res = e.name + ((e.type == ELMT.LTAB) ? String.Format("[{0}]", (int)rd.atom) : "");
                        break;
                    case LISTCOL.RED:
                        res = EnumTexts.reductionText(rd.drm);
                        break;
                    case LISTCOL.DATE:
                        res = IGSSTIME.vFormatDate(rd.time);
                        break;
                    case LISTCOL.TIME:
                        res = IGSSTIME.vFormatTime(rd.time);
                        break;
                    case LISTCOL.VALUE:
                        res = fmtVal(rd.value, e.decimals);
                        break;
                    case LISTCOL.QUALITY:
                        res = rd.quality.ToString();
                        break;
                    case LISTCOL.DESCR:
                        res = e.description;
                        break;
                    case LISTCOL.SOURCE:
                        // The record's period field holds the data source, which is cast to
                        // DATASOURCE for display and for compareSrc.
                        res = CtrlObjectBrowser.getDataSrcString((DATASOURCE)rd.period);
                        break;
                }
            }
            return res;
        }


        /// <summary>
        /// Compares one column of two records. DATE and TIME both compare the full timestamp, so
        /// sorting by either gives the same order, and any other column value returns 0.
        /// </summary>
        private int compareHistField(LISTCOL field, REDVAL l1, REDVAL l2)
        {
            int val = 0;

            switch (field)
            {
                case LISTCOL.AREA: // Area sort
                    val = compareArea(l1.oan, l2.oan);
                    break;
                case LISTCOL.ENAME: // Name and tabindex sort
                    val = compareNameTab(l1.oan, (int)l1.atom, l2.oan, (int)l2.atom);
                    break;
                case LISTCOL.RED: // Reduction sort
                    val = compareDR(l1.drm, l2.drm);
                    break;
                case LISTCOL.DATE:
                case LISTCOL.TIME:
                    val = compareTime(l1.time, l2.time);
                    break;
                case LISTCOL.VALUE: // Value sort
                    val = compareValue(l1.oan, l1.value, null, l2.oan, l2.value, null);
                    break;
                case LISTCOL.QUALITY: // Quality sort
                    val = compareQual(l1.quality, l2.quality);
                    break;
                case LISTCOL.DESCR: // Description sort
                    val = compareDescr(l1.oan, l2.oan);
                    break;
                case LISTCOL.SOURCE: // Source sort
                    val = compareSrc((DATASOURCE)l1.period, (DATASOURCE)l2.period);
                    break;
            }
            return val;
        }
        /// <summary>
        /// Comparison delegate for List.Sort. It tries sort priorities from 1 upward and stops at
        /// the first column that separates the records, negating the result for reversed columns.
        /// Two null records or a thrown exception give 0, so Sort treats the pair as equal, and the
        /// exception is logged.
        /// </summary>
        internal int hist_cmp(REDVAL l1, REDVAL l2)
        {
            int val = 0;
            LISTCOL field = LISTCOL.DATE;
            try
            {

                if (l1 != null && l2 != null)
                {
                    for (int i = 1; i < m_listFormat.Count && val == 0; i++)
                    {
                        bool reverse;
                        field = getSortColNo(i, out reverse);
                        // A zero field means no column is assigned to this sort priority, so it is
                        // skipped.
                        if (field != 0)
                        {
                            val = compareHistField(field, l1, l2);
                            if (reverse)
                                val = -val;
                        }
                    }
                }
            }
            catch (Exception x)
            {
                m_dbg.logException(0, x,
                    "bcl_cmp failed: compare field: {0} l1: {1} l2: {2}", field,
                    ((l1 != null) ? (int)l1.oan : -1),
                    ((l2 != null) ? (int)l2.oan : -1));
            }
            return val;
}

        protected override int getRowCount()
        {
            return m_recs.Count;
        }

        /// <summary>
        /// Items dropped from the BCL or ONLINE sources are changed to HDM, because this list shows
        /// reductions. The reduction is the first one enabled on the element in the fixed order
        /// ACT, AVG, CHG, DIF, MAX, MIN, SUM. If none is enabled, es.red keeps its value. Items
        /// from other sources are left unchanged.
        /// </summary>
        protected override void acceptDrop(ELMSELITEM es)
        {
            switch (es.src)
            {
                case DATASOURCE.BCL:
                case DATASOURCE.ONLINE:
                    es.src = DATASOURCE.HDM;
                    if (es.e.elmdrm.Drm_Act)
                    {
                        es.red = DR.ACT;
                    }
                    else if (es.e.elmdrm.Drm_Avg)
                    {
                        es.red = DR.AVG;
                    }
                    else if (es.e.elmdrm.Drm_Chg)
                    {
                        es.red = DR.CHG;
                    }
                    else if (es.e.elmdrm.Drm_Dif)
                    {
                        es.red = DR.DIF;
                    }
                    else if (es.e.elmdrm.Drm_Max)
                    {
                        es.red = DR.MAX;
                    }
                    else if (es.e.elmdrm.Drm_Min)
                    {
                        es.red = DR.MIN;
                    }
                    else if (es.e.elmdrm.Drm_Sum)
                    {
                        es.red = DR.SUM;
                    }
                    break;
            }
        }

        /// <summary>
        /// Releases the designer components before the base class disposes the control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: it applies the localized resources to the list view and to the widget
        /// and lets cultureManager manage this control.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WidgetRedData));
            this.cultureManager = new IGSS.CultureManager(this.components);
            this.SuspendLayout();
            // 
            // listView
            // 
            this.listView.AllowColumnReorder = true;
            resources.ApplyResources(this.listView, "listView");
            // 
            // cultureManager
            // 
            this.cultureManager.ManagedControl = this;
            // 
            // WidgetRedData
            // 
            resources.ApplyResources(this, "$this");
            this.Name = "WidgetRedData";
            this.ResumeLayout(false);
        }

    }
}
