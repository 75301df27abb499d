/*
 * Shows alarm records from a dataset in a virtual-mode ListView, in either a full six-column
 * layout or a reduced three-column layout. show stores the dataset, data source, alarm group,
 * configuration, UTC flag and view mode in fields, rebuilds the columns and sets VirtualListSize;
 * the ListView then asks listView1_RetrieveVirtualItem for each row it draws, and that handler
 * formats cells from those fields. Rows are only requested once show has set a non-zero list size,
 * so the handler can rely on show's fields. An empty dataset yields one placeholder row filled
 * with the not-a-number text.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RMS
{
    /// <summary>
    /// This control displays the content of RMSalarmSet
    /// </summary>
    class CtrlAlarmPreviewer : UserControl
    {
        /// <summary>
        /// Alarm dataset
        /// </summary>
        RMSalarmSet m_dset;
        /// <summary>
        /// Data source passed to Utilities.fmtDate whenever a time cell is formatted.
        /// </summary>
        DATASOURCE m_ds;
        /// <summary>
        /// Is time in UTC?
        /// </summary>
        bool m_utc;
        /// <summary>
        /// Shows for not-a-number.
        /// </summary>
        string m_nan;
        /// <summary>
        /// Are there no alarm records?
        /// </summary>
        bool m_noData;
        /// <summary>
        /// Configuration passed to Utilities.getAlmGroupString for the group column of the reduced
        /// view.
        /// </summary>
        IGSS.Config m_conf;
        /// <summary>
        /// Which view mode is active?
        /// </summary>
        bool m_reducedView;
        /// <summary>
        /// The query alarm group
        /// </summary>
        ALMREDGROUP m_grp;
        public CtrlAlarmPreviewer()
        {
            InitializeComponent();
            m_nan = RMS.Properties.Resources.IDS_NAN;
            // Starts false so the handler formats real records until show meets an empty dataset.
            m_noData = false;
        }
        /// <summary>
        /// Add the columns to the list view
        /// </summary>
        /// <param name="redLayout">
        /// Add red layout, if true.</param>
        void setupColumns(bool redLayout)
        {
            // Clearing first lets show call this on every refresh without columns from the
            // previous layout piling up.
            listView1.Columns.Clear();
            if (redLayout)
            {
                // Reduced layout has time, value and group columns.
                for(int i=0;i<3;i++) listView1.Columns.Add(
                    new ColumnHeader());

                listView1.Columns[0].Text = RMS.Properties.Resources.IDS_ALMPREVHEAD_TIME;
                listView1.Columns[1].Text = RMS.Properties.Resources.IDS_ALMPREVHEAD_RED;
                listView1.Columns[2].Text = RMS.Properties.Resources.IDS_ALMPREVHEAD_GRP;

                // Widths come from the REPORT section under keys AlmPrevColRed_0 to _2, falling
                // back to 140, 70 and 70 when no value is stored.
                listView1.Columns[0].Width = IGSS.reg.myGetPrivateProfileInt(
                    "REPORT", "AlmPrevColRed_0", 140, IGSS.reg.REGDEST.LOCAL);
                listView1.Columns[1].Width = IGSS.reg.myGetPrivateProfileInt(
                    "REPORT", "AlmPrevColRed_1", 70, IGSS.reg.REGDEST.LOCAL);
                listView1.Columns[2].Width = IGSS.reg.myGetPrivateProfileInt(
                    "REPORT", "AlmPrevColRed_2", 70, IGSS.reg.REGDEST.LOCAL);
            }
            else
            {
                // Full layout has alarm number, priority, start, acknowledge, end and text
                // columns.
                for (int i = 0; i < 6; i++) listView1.Columns.Add(
                    new ColumnHeader());

                listView1.Columns[0].Text = RMS.Properties.Resources.IDS_ALMPREVHEAD_ALMNO;
                listView1.Columns[1].Text = RMS.Properties.Resources.IDS_ALMPREVHEAD_PRIO;
                listView1.Columns[2].Text = RMS.Properties.Resources.IDS_ALMPREVHEAD_START;
                listView1.Columns[3].Text = RMS.Properties.Resources.IDS_ALMPREVHEAD_ACK;
                listView1.Columns[4].Text = RMS.Properties.Resources.IDS_ALMPREVHEAD_END;
                listView1.Columns[5].Text = RMS.Properties.Resources.IDS_ALMPREVHEAD_TEXT;

                // Widths come from keys AlmPrevColFull_0 to _5, with defaults 30, 30, 140, 140,
                // 140 and 150.
                listView1.Columns[0].Width = IGSS.reg.myGetPrivateProfileInt(
                    "REPORT", "AlmPrevColFull_0", 30, IGSS.reg.REGDEST.LOCAL);
                listView1.Columns[1].Width = IGSS.reg.myGetPrivateProfileInt(
                    "REPORT", "AlmPrevColFull_1", 30, IGSS.reg.REGDEST.LOCAL);
                listView1.Columns[2].Width = IGSS.reg.myGetPrivateProfileInt(
                    "REPORT", "AlmPrevColFull_2", 140, IGSS.reg.REGDEST.LOCAL);
                listView1.Columns[3].Width = IGSS.reg.myGetPrivateProfileInt(
                    "REPORT", "AlmPrevColFull_3", 140, IGSS.reg.REGDEST.LOCAL);
                listView1.Columns[4].Width = IGSS.reg.myGetPrivateProfileInt(
                    "REPORT", "AlmPrevColFull_4", 140, IGSS.reg.REGDEST.LOCAL);
                listView1.Columns[5].Width = IGSS.reg.myGetPrivateProfileInt(
                    "REPORT", "AlmPrevColFull_5", 150, IGSS.reg.REGDEST.LOCAL);
            }
        }
        /// <summary>
        /// Display a new dataset in the list view
        /// </summary>
        /// <param name="dset">New dataset</param>
        /// <param name="utc">Active UTC mode?</param>
        public void show(RMSalarmSet dset,DATASOURCE ds,
            ALMREDGROUP grp,IGSS.Config conf,bool utc, bool reducedView)
        {
            listView1.SuspendLayout();
            m_noData = false;
            m_utc = utc;
            m_conf = conf;
            m_reducedView = reducedView;
            m_grp = grp;
            // Dropping the row count before the columns change removes the previous dataset's
            // rows.
            listView1.VirtualListSize = 0;
            setupColumns(reducedView);
            // With a null dataset, m_dset and m_ds keep their old values but the list size stays
            // zero, so no rows are requested.
            if(dset != null)
            {
                m_dset = dset;
                m_ds = ds;
                if (m_dset.data.Count == 0)
                {
                    // An empty dataset still gives one row: with Count 0 the size is 1, and the
                    // handler fills that row with m_nan whatever e.ItemIndex is.
                    m_noData = true;
                    listView1.VirtualListSize = 1;
                }
                else
                {
                    this.listView1.VirtualListSize = m_dset.data.Count;
                }

                   
            }
            else
            {
                listView1.VirtualListSize = 0;
            }
            // Layout is resumed only after both columns and list size are set, then Refresh
            // repaints with the new contents.
            listView1.ResumeLayout();
            listView1.Refresh();
        }
        /// <summary>
        /// Handler to provide the item at given index
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void listView1_RetrieveVirtualItem(object sender, RetrieveVirtualItemEventArgs e)
        {
            ListViewItem lvi = new ListViewItem();
            // The array always has five slots, but only two are used in reduced view; the item's
            // own Text is the first column, so a row has 1+2 = 3 cells in reduced view and 1+5 = 6
            // in full view, matching setupColumns.
            ListViewItem.ListViewSubItem[] sub = new ListViewItem.ListViewSubItem[5];
            lvi.Selected = false;
            for(int i=0;i<(m_reducedView?2:5);i++) 
                sub[i]=new ListViewItem.ListViewSubItem();
            if (m_noData)
            {
                lvi.Text = m_nan;
                for(int i=0;i<(m_reducedView?2:5);i++)
                sub[i].Text = m_nan;
            }
            else if (m_reducedView)
            {
                RMSalarmRecord.RED_ALREC alrec = m_dset.data[e.ItemIndex].redAlrec;
                // A zero IGSS time is shown as an empty cell instead of a formatted date.
                lvi.Text = IGSS.IGSSTIME.isZeroIGSSTime(alrec.time) ? "" :
                    Utilities.fmtDate(alrec.time, m_ds,m_utc);
                // The string value wins when present; otherwise the numeric val is shown through
                // ToString.
                sub[0].Text = (alrec.sval == null) 
                    ? alrec.val.ToString() : alrec.sval;

                sub[1].Text = Utilities.getAlmGroupString(
                    m_grp,alrec.groupVal,m_conf);

            }
            else
            {
                // e.ItemIndex indexes m_dset.data directly, which holds because show set
                // VirtualListSize to data.Count.
                RMSALREC alrec = m_dset.data[e.ItemIndex].alrec;
                lvi.Text = alrec.alno.ToString();
                sub[0].Text = alrec.prio.ToString();
                // Start, acknowledge and end times each turn into an empty cell when zero, so an
                // alarm not yet acknowledged or ended shows blanks there.
                sub[1].Text = IGSS.IGSSTIME.isZeroIGSSTime(alrec.beg_time) 
                    ? "" : Utilities.fmtDate(alrec.beg_time, m_ds,m_utc);
                sub[2].Text = IGSS.IGSSTIME.isZeroIGSSTime(alrec.ack_time) 
                    ? "" : Utilities.fmtDate(alrec.ack_time, m_ds,m_utc);
                sub[3].Text = IGSS.IGSSTIME.isZeroIGSSTime(alrec.end_time)
                    ? "" : Utilities.fmtDate(alrec.end_time,m_ds,m_utc) ;
                sub[4].Text = alrec.title;
            }
            // The same count as at creation is added, so the unused slots of reduced view are
            // never touched.
            for(int i=0;i<(m_reducedView ? 2 : 5);i++) 
                lvi.SubItems.Add(sub[i]);
            e.Item = lvi;
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer's component container is released here; the base class handles the
            // child ListView.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtrlAlarmPreviewer));
			this.listView1 = new System.Windows.Forms.ListView();
			this.SuspendLayout();
			// 
			// listView1
			// 
			resources.ApplyResources(this.listView1, "listView1");
			this.listView1.FullRowSelect = true;
			this.listView1.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.listView1.Name = "listView1";
			this.listView1.UseCompatibleStateImageBehavior = false;
			this.listView1.View = System.Windows.Forms.View.Details;
			this.listView1.VirtualMode = true;
			this.listView1.RetrieveVirtualItem += new System.Windows.Forms.RetrieveVirtualItemEventHandler(this.listView1_RetrieveVirtualItem);
			// 
			// CtrlAlarmPreviewer
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.listView1);
			this.Name = "CtrlAlarmPreviewer";
			this.ResumeLayout(false);

        }
        #endregion
        /// <summary>
        /// Virtual-mode list whose rows are supplied by listView1_RetrieveVirtualItem rather than
        /// stored in Items.
        /// </summary>
        private ListView listView1;
    }
}
