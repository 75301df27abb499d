/*
 * Edits an online data report tag that is bound to a worksheet cell, and lets the user preview or
 * write its current data. The constructor stores the Excel application, config, logger, tag list
 * and target cell. For a new tag it seeds the layout from the last tag accepted with OK, and it
 * builds a 100×100 preview grid. Preview queries DR.TODAY online data for a copy of the tag,
 * caches it in m_redData and renders it into the grid. To Sheet reuses that cache, so it does
 * nothing until Preview has found data. OK validates the range name and row, then writes the
 * controls into the caller's tag and into the target cell, which the caller reads back through
 * targetCell.
 */
using System;
using System.Windows.Forms;
using Microsoft.Office.Interop.Excel;
using RMS.Properties;
using IGSS;

namespace RMS
{
    /// <summary>
    /// A worksheet position plus an optional Excel range name. rangeName stays null unless the
    /// four-argument constructor or a caller sets it.
    /// </summary>
    public struct TARGETCELL
    {
        public int row;
        public int col;
        public Worksheet sheet;
        public string rangeName;
        public TARGETCELL(int row, int col, Worksheet sheet)
        {
            this.row = row;
            this.col = col;
            this.sheet = sheet;
            // A struct constructor must assign every field, so rangeName is set to null explicitly
            // here.
            this.rangeName = null;
        }
        public TARGETCELL(int row, int col, Worksheet sheet, string rangeName)
        {
            this.row = row;
            this.col = col;
            this.sheet = sheet;
            this.rangeName = rangeName;
        }
    }

    class AddDataReportTagOnline : Form
    {
        Microsoft.Office.Interop.Excel.Application m_xlApp;
        reportTag m_tag;
        /// <summary>
        /// A struct, so this is the form's own copy. readTag updates it, and the caller sees the
        /// result only through the targetCell property.
        /// </summary>
        TARGETCELL m_targetCell;
        RMSconfig m_conf;
        dbglog m_dbg;
        bool m_utc;
        defSheet_repTag m_tags;
        comCB com;
        RMSdataSet m_redData;
        /// <summary>
        /// Static, so it is shared by every instance of this dialog. It references the last tag
        /// accepted with OK, which means later edits to that tag also change what new tags are
        /// seeded with.
        /// </summary>
        static reportTag m_prevTag = null;

        public AddDataReportTagOnline(Microsoft.Office.Interop.Excel.Application xlApp, RMSconfig conf, dbglog dbg, defSheet_repTag tags,
                                            reportTag tag, TARGETCELL targetCell, bool newTag, comCB com)
        {
            InitializeComponent();
            m_xlApp = xlApp;
            m_conf = conf;
            m_dbg = dbg;
            m_tags = tags;
            m_tag = tag;
            m_targetCell = targetCell;
            m_utc = Globals.ThisWorkbook.reportOptions.reportLocation.utc;
            this.com = com;
            m_redData = null;

            // Only new tags are seeded. qual_grp is not among the copied settings, so a new tag
            // keeps its own value.
            if (newTag && m_prevTag != null)
            {
                m_tag.layout.direction = m_prevTag.layout.direction;
                m_tag.layout.limitOutput = m_prevTag.layout.limitOutput;
                m_tag.layout.cellCount = m_prevTag.layout.cellCount;
                m_tag.layout.skipCell = m_prevTag.layout.skipCell;
                m_tag.layout.text = m_prevTag.layout.text;
                m_tag.layout.timeStamps = m_prevTag.layout.timeStamps;
            }

            // Builds the preview grid. Columns are named with getColStrBycolNo(1..100), and each
            // row header at index i-1 shows i, so headers match the row numbers the user types.
            for (int i = 1; i <= 100; i++)
            {
                dataGridView1.Columns.Add(Utilities.getColStrBycolNo(i), Utilities.getColStrBycolNo(i));
            }

            dataGridView1.Rows.Add(100);

            for (int i = 1; i <= 100; i++)
            {
                dataGridView1.Rows[i - 1].HeaderCell.Value = i.ToString();
            }
            dataGridView1.RowHeadersWidth = 60;
        }

        /// <summary>
        /// Returns a copy. Preview also changes this value, because readTag writes m_targetCell no
        /// matter which tag it is given.
        /// </summary>
        public TARGETCELL targetCell
        {
            get
            {
                return m_targetCell;
            }
        }

        private void AddDataReportTagOnline_Load(object sender, EventArgs e)
        {
            textDataSource.Text = Utilities.getDataSrcString(m_tag.dataSource);

            // FOREIGN_ONLINE tags show only the object name, and their atom combo is left unfilled
            // and hidden (see the end of this method).
            if (m_tag.dataSource == DATASOURCE.FOREIGN_ONLINE)
            {
                txtObjAndArea.Text = String.Format("{0}", m_tag.objName);
            }
            else
            {
                txtObjAndArea.Text = String.Format("{0}@{1}", m_tag.objName, m_tag.areaName);
                // The atom combo's items come from the config entry indexed by the tag's oan, and
                // the tag's current atom is passed in.
                Utilities.fillAtomCombo(comboAtomReduction, m_conf.Felms[m_tag.oan], m_tag.atom, false);
            }

            textGridCol.Text = Utilities.getColStrBycolNo(m_targetCell.col);
            textGridRow.Text = m_targetCell.row.ToString();
            editReportObjText1.text = m_tag.layout.text;
            checkTimeStamps.Checked = m_tag.layout.timeStamps;
            checkQuality.Checked = m_tag.layout.qual_grp;
            radioLeftRight.Checked = m_tag.layout.direction == DIRECTION.LEFT2RIGHT;
            radioTopDown.Checked = m_tag.layout.direction == DIRECTION.TOP2BOTTOM;
            textRangeName.Text = m_tag.rangeName;

            lblAtomReduction.Visible = comboAtomReduction.Visible = 
                       (m_tag.dataSource != DATASOURCE.FOREIGN_ONLINE);
        }

        /// <summary>
        /// Checks that the range name is unique among other tags, ignoring case, for example an
        /// existing "Total" against typed "TOTAL" is rejected. An empty name always passes. The tag
        /// with the same reportID and tags with no name are skipped. On a clash it shows an error,
        /// focuses the box and returns false.
        /// </summary>
        bool checkRangeName()
        {
            if (textRangeName.Text.Length > 0)
            {
                foreach (var pair in m_tags.tagList)
                {
                    var v = pair.Value;

                    // if the same tag or the tag has no rangename, skip the check

                    if (v.reportID == m_tag.reportID || v.rangeName == null)
                    {
                    }
                    else
                    {
                        if (v.rangeName.ToUpper() == textRangeName.Text.ToUpper())
                        {
                            MessageBox.Show(Resources.IDS_ERR_RANGENAMEUNIQUE, Resources.IDS_CAPTION_RMS,
                                                                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                            textRangeName.Focus();
                            return false;
                        }
                    }
                }
            }

            return true;
        }

        private void butOK_Click(object sender, EventArgs e)
        {
            if (!checkRangeName())
            {
                DialogResult = DialogResult.None;
                return;
            }

            // The row is parsed here only to validate it, so the int.Parse in readTag cannot fail
            // afterwards. The column text is not validated.
            int row;
            if (!int.TryParse(textGridRow.Text, out row))
            {
                DialogResult = DialogResult.None;
                textGridRow.Focus();
                return;
            }

            // readTag does not touch rangeName, so the comparison below still sees the tag's old
            // name.
            readTag(m_tag);

            // The comparison is ordinal, so a case-only change also deletes and replaces the Excel
            // name. A null old name compared with empty text also counts as a change.
            if (m_tag.rangeName != textRangeName.Text)
            {
                Utilities.deleteName(m_xlApp, m_tag.rangeName);
                m_tag.rangeName = textRangeName.Text;
            }

            // Remembered so that the next new tag copies this layout in the constructor.
            m_prevTag = m_tag;
        }

        void readTag(reportTag tag)
        {
            // SQL_FOREIGN servers always get atom 0. Every other server type needs an item
            // selected in the atom combo, or the cast below fails.
            if (tag.oan.serverType == RMSSERVERTYPE.SQL_FOREIGN)
            {
                tag.atom = 0;
            }
            else
            {
                tag.atom = (IGSS_ATOMIX)(int)((comboItem)comboAtomReduction.SelectedItem).Value;
            }

            // Written into the form's target cell whichever tag is being read, including the copy
            // that Preview uses.
            m_targetCell.col = Utilities.getColNoBycolStr(textGridCol.Text);
            m_targetCell.row = int.Parse(textGridRow.Text);
            tag.layout = readLayout();
        }

        /// <summary>
        /// Builds a fresh layout; limit-output, cell-count and skip-cell settings are kept from the
        /// tag. Anything but top-down counts as left-to-right.
        /// </summary>
        TAGLAYOUT readLayout()
        {
            TAGLAYOUT tagLayout = new TAGLAYOUT();

            // These three are taken from m_tag rather than from the controls, so the tag's
            // existing limit and skip settings survive an edit.
            tagLayout.limitOutput = m_tag.layout.limitOutput;
            tagLayout.skipCell = m_tag.layout.skipCell;
            tagLayout.cellCount = m_tag.layout.cellCount;

            tagLayout.text = editReportObjText1.text;
            tagLayout.timeStamps = checkTimeStamps.Checked;
            tagLayout.qual_grp = checkQuality.Checked;
            tagLayout.direction = radioTopDown.Checked ? DIRECTION.TOP2BOTTOM : DIRECTION.LEFT2RIGHT;

            return tagLayout;
        }

        private void butCancel_Click(object sender, EventArgs e)
        {
            // The button also carries DialogResult.Cancel, so the tag and the static m_prevTag are
            // both left unchanged.
            Close();
        }

        /// <summary>
        /// Works on a copy of the tag so that m_tag itself is not changed. An unparseable row
        /// returns silently with no message.
        /// </summary>
        private void butPreview_Click(object sender, EventArgs e)
        {
            int row;
            if (!int.TryParse(textGridRow.Text, out row))
            {
                return;
            }
            reportTag tag = new reportTag(m_tag);
            DB_manager dbManager = new DB_manager(m_conf, m_dbg, m_utc);

            readTag(tag);
            // The query is always registered as DATASOURCE.ONLINE with DR.TODAY, whatever the
            // tag's own dataSource is.
            dbManager.addObjectToQuery(DATASOURCE.ONLINE, tag.oan, tag.atom, DR.TODAY, REDUCTION1.UNKNOWN);

            // do the query
            dbManager.execute(IGSSTIME.zeroIGSSTime(), IGSSTIME.zeroIGSSTime(), null);

            // fill local structures with queryed data
            m_redData = dbManager.getData(DATASOURCE.ONLINE, tag.oan, tag.atom, DR.TODAY);

            // if we found data for the tag, than do the export
            if (m_redData != null)
            {
                // Output goes to the grid, so tcell needs no sheet. The layout comes from the
                // current controls.
                TAGLAYOUT tagLayout = readLayout();
                TARGETCELL tcell = new TARGETCELL();
                tcell.col = Utilities.getColNoBycolStr(textGridCol.Text);
                tcell.row = row;

                m_redData.outPutToGrid(dataGridView1, tagLayout, tcell, m_utc);
            }
        }

        /// <summary>
        /// Needs a valid range name and cached Preview data; otherwise it does nothing. It uses the
        /// current layout controls, which may differ from those used when previewing, and it writes
        /// to the sheet without changing m_tag.
        /// </summary>
        private void butToSheet_Click(object sender, EventArgs e)
        {
            if (checkRangeName())
            {
                int row;
                if (m_redData != null && int.TryParse(textGridRow.Text, out row))
                {
                    TAGLAYOUT tagLayout = readLayout();
                    TARGETCELL tcell = new TARGETCELL();
                    tcell.col = Utilities.getColNoBycolStr(textGridCol.Text);
                    tcell.row = row;
                    tcell.sheet = m_targetCell.sheet;

                    // Taken from the text box as typed, even if empty.
                    tcell.rangeName = textRangeName.Text;

                    m_redData.outPutToSheet(tagLayout, tcell, m_utc);
                }
            }
        }

        private void AddDataReportTagOnline_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
        {
            IgssHelp.ShowFormHelp(this, this.Name, "REPORT");
            e.Cancel = true;  // prevents a 'double' invocation of the helpfile, due to the message loop in IgssHelp.
        }



        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddDataReportTagOnline));
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.label11 = new System.Windows.Forms.Label();
            this.textDataSource = new System.Windows.Forms.TextBox();
            this.Object = new System.Windows.Forms.Label();
            this.comboAtomReduction = new System.Windows.Forms.ComboBox();
            this.txtObjAndArea = new System.Windows.Forms.TextBox();
            this.lblAtomReduction = new System.Windows.Forms.Label();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.textRangeName = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.radioLeftRight = new System.Windows.Forms.RadioButton();
            this.radioTopDown = new System.Windows.Forms.RadioButton();
            this.textGridCol = new System.Windows.Forms.TextBox();
            this.textGridRow = new System.Windows.Forms.TextBox();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.checkQuality = new System.Windows.Forms.CheckBox();
            this.checkTimeStamps = new System.Windows.Forms.CheckBox();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.butToSheet = new System.Windows.Forms.Button();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.butPreview = new System.Windows.Forms.Button();
            this.butOK = new System.Windows.Forms.Button();
            this.butCancel = new System.Windows.Forms.Button();
            this.editReportObjText1 = new RMS.CtrlEditReportTagText();
            this.groupBox4.SuspendLayout();
            this.groupBox10.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.groupBox8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.label11);
            this.groupBox4.Controls.Add(this.textDataSource);
            this.groupBox4.Controls.Add(this.Object);
            this.groupBox4.Controls.Add(this.comboAtomReduction);
            this.groupBox4.Controls.Add(this.txtObjAndArea);
            this.groupBox4.Controls.Add(this.lblAtomReduction);
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.BackColor = System.Drawing.Color.Transparent;
            this.label11.Name = "label11";
            // 
            // textDataSource
            // 
            resources.ApplyResources(this.textDataSource, "textDataSource");
            this.textDataSource.HideSelection = false;
            this.textDataSource.Name = "textDataSource";
            this.textDataSource.ReadOnly = true;
            // 
            // Object
            // 
            resources.ApplyResources(this.Object, "Object");
            this.Object.BackColor = System.Drawing.Color.Transparent;
            this.Object.Name = "Object";
            // 
            // comboAtomReduction
            // 
            this.comboAtomReduction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboAtomReduction, "comboAtomReduction");
            this.comboAtomReduction.FormattingEnabled = true;
            this.comboAtomReduction.Name = "comboAtomReduction";
            // 
            // txtObjAndArea
            // 
            resources.ApplyResources(this.txtObjAndArea, "txtObjAndArea");
            this.txtObjAndArea.Name = "txtObjAndArea";
            this.txtObjAndArea.ReadOnly = true;
            // 
            // lblAtomReduction
            // 
            resources.ApplyResources(this.lblAtomReduction, "lblAtomReduction");
            this.lblAtomReduction.Name = "lblAtomReduction";
            // 
            // groupBox10
            // 
            this.groupBox10.Controls.Add(this.textRangeName);
            this.groupBox10.Controls.Add(this.label3);
            this.groupBox10.Controls.Add(this.label2);
            this.groupBox10.Controls.Add(this.label1);
            this.groupBox10.Controls.Add(this.radioLeftRight);
            this.groupBox10.Controls.Add(this.radioTopDown);
            this.groupBox10.Controls.Add(this.textGridCol);
            this.groupBox10.Controls.Add(this.textGridRow);
            resources.ApplyResources(this.groupBox10, "groupBox10");
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.TabStop = false;
            // 
            // textRangeName
            // 
            resources.ApplyResources(this.textRangeName, "textRangeName");
            this.textRangeName.Name = "textRangeName";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // radioLeftRight
            // 
            resources.ApplyResources(this.radioLeftRight, "radioLeftRight");
            this.radioLeftRight.Name = "radioLeftRight";
            this.radioLeftRight.TabStop = true;
            this.radioLeftRight.UseVisualStyleBackColor = true;
            // 
            // radioTopDown
            // 
            resources.ApplyResources(this.radioTopDown, "radioTopDown");
            this.radioTopDown.Name = "radioTopDown";
            this.radioTopDown.TabStop = true;
            this.radioTopDown.UseVisualStyleBackColor = true;
            // 
            // textGridCol
            // 
            resources.ApplyResources(this.textGridCol, "textGridCol");
            this.textGridCol.Name = "textGridCol";
            // 
            // textGridRow
            // 
            resources.ApplyResources(this.textGridRow, "textGridRow");
            this.textGridRow.Name = "textGridRow";
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.checkQuality);
            this.groupBox7.Controls.Add(this.checkTimeStamps);
            resources.ApplyResources(this.groupBox7, "groupBox7");
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.TabStop = false;
            // 
            // checkQuality
            // 
            resources.ApplyResources(this.checkQuality, "checkQuality");
            this.checkQuality.Name = "checkQuality";
            this.checkQuality.UseVisualStyleBackColor = true;
            // 
            // checkTimeStamps
            // 
            resources.ApplyResources(this.checkTimeStamps, "checkTimeStamps");
            this.checkTimeStamps.Name = "checkTimeStamps";
            this.checkTimeStamps.UseVisualStyleBackColor = true;
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.butToSheet);
            this.groupBox8.Controls.Add(this.dataGridView1);
            this.groupBox8.Controls.Add(this.butPreview);
            resources.ApplyResources(this.groupBox8, "groupBox8");
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.TabStop = false;
            // 
            // butToSheet
            // 
            resources.ApplyResources(this.butToSheet, "butToSheet");
            this.butToSheet.Name = "butToSheet";
            this.butToSheet.UseVisualStyleBackColor = true;
            this.butToSheet.Click += new System.EventHandler(this.butToSheet_Click);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            resources.ApplyResources(this.dataGridView1, "dataGridView1");
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            // 
            // butPreview
            // 
            resources.ApplyResources(this.butPreview, "butPreview");
            this.butPreview.Name = "butPreview";
            this.butPreview.UseVisualStyleBackColor = true;
            this.butPreview.Click += new System.EventHandler(this.butPreview_Click);
            // 
            // butOK
            // 
            this.butOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.butOK, "butOK");
            this.butOK.Name = "butOK";
            this.butOK.UseVisualStyleBackColor = true;
            this.butOK.Click += new System.EventHandler(this.butOK_Click);
            // 
            // butCancel
            // 
            this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.butCancel, "butCancel");
            this.butCancel.Name = "butCancel";
            this.butCancel.UseVisualStyleBackColor = true;
            this.butCancel.Click += new System.EventHandler(this.butCancel_Click);
            // 
            // editReportObjText1
            // 
            resources.ApplyResources(this.editReportObjText1, "editReportObjText1");
            this.editReportObjText1.Name = "editReportObjText1";
            // 
            // AddDataReportTagOnline
            // 
            this.AcceptButton = this.butOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.butCancel;
            this.Controls.Add(this.groupBox8);
            this.Controls.Add(this.groupBox7);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox10);
            this.Controls.Add(this.editReportObjText1);
            this.Controls.Add(this.butCancel);
            this.Controls.Add(this.butOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddDataReportTagOnline";
            this.Load += new System.EventHandler(this.AddDataReportTagOnline_Load);
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.AddDataReportTagOnline_HelpButtonClicked);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox10.ResumeLayout(false);
            this.groupBox10.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.groupBox8.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button butOK;
        private System.Windows.Forms.Button butCancel;
        private System.Windows.Forms.TextBox txtObjAndArea;
        private System.Windows.Forms.Label lblAtomReduction;
        /// <summary>
        /// Public, as are several controls below, so code outside the form can reach them directly.
        /// </summary>
        public System.Windows.Forms.ComboBox comboAtomReduction;
        public System.Windows.Forms.TextBox textDataSource;
        public System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label Object;
        private System.Windows.Forms.GroupBox groupBox4;
        public CtrlEditReportTagText editReportObjText1;
        private System.Windows.Forms.Button butPreview;
        public System.Windows.Forms.TextBox textGridCol;
        public System.Windows.Forms.TextBox textGridRow;
        private System.Windows.Forms.GroupBox groupBox7;
        public System.Windows.Forms.CheckBox checkTimeStamps;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.GroupBox groupBox10;
        private System.Windows.Forms.RadioButton radioLeftRight;
        private System.Windows.Forms.RadioButton radioTopDown;
        private System.Windows.Forms.TextBox textRangeName;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button butToSheet;
        public System.Windows.Forms.CheckBox checkQuality;
        /// <summary>
        /// Read-only preview grid. Its 100 columns and rows are created in the constructor, not by
        /// the designer.
        /// </summary>
        private System.Windows.Forms.DataGridView dataGridView1;
    }
}
