/*
 * Shows a dataset's records as time, value and quality in a virtual-mode list. show stores the
 * dataset and its display settings and sets the row count. RetrieveVirtualItem then builds each
 * visible row on demand from the stored dataset. An empty dataset shows one row filled with the
 * not-a-number text, and a null dataset shows no rows.
 */
using System.Windows.Forms;

namespace RMS
{
    /// <summary>
    /// Displays the content of an RMSdataSet (time, value, quality), as CtrlAlarmPreviewer does
    /// for alarm sets.
    /// </summary>
    public class CtrldataPreviewer : UserControl
    {
        private ListView listView1;
        private RMSdataSet m_dset;
        private DATASOURCE m_ds;
        private bool m_utc;
        private bool m_noData;

        public CtrldataPreviewer()
        {
            listView1 = new ListView();
            listView1.Dock = DockStyle.Fill;
            listView1.FullRowSelect = true;
            listView1.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            listView1.View = View.Details;
            // In virtual mode no items are stored; rows exist only while the list asks for them.
            listView1.VirtualMode = true;
            listView1.Columns.Add(Properties.Resources.IDS_STD_COLHEADTIME, 140);
            listView1.Columns.Add(Properties.Resources.IDS_STD_COLHEADVALUE, 90);
            listView1.Columns.Add(Properties.Resources.IDS_STD_COLHEADQUAL, 70);
            listView1.RetrieveVirtualItem += listView1_RetrieveVirtualItem;
            Controls.Add(listView1);
        }

        /// <summary>
        /// Shows a new dataset; null clears the list. An empty dataset shows one placeholder row.
        /// </summary>
        public void show(RMSdataSet dset, DATASOURCE ds, bool utc)
        {
            m_dset = dset;
            m_ds = ds;
            m_utc = utc;
            // Only a non-null dataset with no records counts as empty; null is a separate case.
            m_noData = dset != null && dset.data.Count == 0;
            // A null dataset gives 0 rows, an empty one gives 1 placeholder row and 25 records
            // give 25 rows.
            listView1.VirtualListSize = dset == null ? 0 : (m_noData ? 1 : dset.data.Count);
            listView1.Refresh();
        }

        private void listView1_RetrieveVirtualItem(object sender, RetrieveVirtualItemEventArgs e)
        {
            ListViewItem lvi;
            if (m_noData)
            {
                string nan = Properties.Resources.IDS_NAN;
                lvi = new ListViewItem(new string[] { nan, nan, nan });
            }
            else
            {
                // The row index maps directly to the record index, which stays in range because
                // the row count was taken from the same dataset.
                RMSdataRecord dr = m_dset.data[e.ItemIndex];
                lvi = new ListViewItem(new string[] {
                    IGSS.IGSSTIME.isZeroIGSSTime(dr.time) ? "" : Utilities.fmtDate(dr.time, m_ds, m_utc),
                    dr.sval ?? dr.val.ToString(),
                    dr.quality.ToString() });
            }
            e.Item = lvi;
        }
    }
}
