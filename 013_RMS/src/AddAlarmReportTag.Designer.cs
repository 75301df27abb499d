namespace RMS
{
    partial class AddAlarmReportTag
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddAlarmReportTag));
            this.butOK = new System.Windows.Forms.Button();
            this.butCancel = new System.Windows.Forms.Button();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.comboEventNumber = new System.Windows.Forms.ComboBox();
            this.comboEventName = new System.Windows.Forms.ComboBox();
            this.lblEventNo = new System.Windows.Forms.Label();
            this.lblEventName = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.textDataSource = new System.Windows.Forms.TextBox();
            this.lblObject = new System.Windows.Forms.Label();
            this.txtObjAndArea = new System.Windows.Forms.TextBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.dataPreviewerReduced = new CtrlAlarmPreviewer();
            this.butCalc = new System.Windows.Forms.Button();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.almPreviewerRaw = new CtrlAlarmPreviewer();
            this.lblUTC = new System.Windows.Forms.Label();
            this.butFetchRaw = new System.Windows.Forms.Button();
            this.timeStart = new System.Windows.Forms.DateTimePicker();
            this.dateStart = new System.Windows.Forms.DateTimePicker();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label6 = new System.Windows.Forms.Label();
            this.comboCondition = new System.Windows.Forms.ComboBox();
            this.comboGrouping = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.comboReduction2 = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.comboReduction1 = new System.Windows.Forms.ComboBox();
            this.comboIvl = new System.Windows.Forms.ComboBox();
            this.numIvl = new System.Windows.Forms.NumericUpDown();
            this.label9 = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.textRangeName = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.radioLeftRight = new System.Windows.Forms.RadioButton();
            this.radioTopDown = new System.Windows.Forms.RadioButton();
            this.textGridCol = new System.Windows.Forms.TextBox();
            this.textGridRow = new System.Windows.Forms.TextBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.radioSkipCell = new System.Windows.Forms.RadioButton();
            this.radioFillCell = new System.Windows.Forms.RadioButton();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.checkQuality = new System.Windows.Forms.CheckBox();
            this.numCellCount = new System.Windows.Forms.NumericUpDown();
            this.checkTimeStamps = new System.Windows.Forms.CheckBox();
            this.checkLimitOutput = new System.Windows.Forms.CheckBox();
            this.editReportObjText1 = new CtrlEditReportTagText();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.butToSheet = new System.Windows.Forms.Button();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.butPreview = new System.Windows.Forms.Button();
            this.groupBox4.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numIvl)).BeginInit();
            this.tabPage2.SuspendLayout();
            this.groupBox9.SuspendLayout();
            this.groupBox10.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numCellCount)).BeginInit();
            this.groupBox8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // butOK
            // 
            resources.ApplyResources(this.butOK, "butOK");
            this.butOK.Name = "butOK";
            this.butOK.UseVisualStyleBackColor = true;
            this.butOK.Click += new System.EventHandler(this.butOK_Click);
            // 
            // butCancel
            // 
            resources.ApplyResources(this.butCancel, "butCancel");
            this.butCancel.Name = "butCancel";
            this.butCancel.UseVisualStyleBackColor = true;
            this.butCancel.Click += new System.EventHandler(this.butCancel_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.comboEventNumber);
            this.groupBox4.Controls.Add(this.comboEventName);
            this.groupBox4.Controls.Add(this.lblEventNo);
            this.groupBox4.Controls.Add(this.lblEventName);
            this.groupBox4.Controls.Add(this.label11);
            this.groupBox4.Controls.Add(this.textDataSource);
            this.groupBox4.Controls.Add(this.lblObject);
            this.groupBox4.Controls.Add(this.txtObjAndArea);
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // comboEventNumber
            // 
            this.comboEventNumber.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboEventNumber, "comboEventNumber");
            this.comboEventNumber.FormattingEnabled = true;
            this.comboEventNumber.Name = "comboEventNumber";
            // 
            // comboEventName
            // 
            this.comboEventName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboEventName, "comboEventName");
            this.comboEventName.FormattingEnabled = true;
            this.comboEventName.Name = "comboEventName";
            this.comboEventName.Sorted = true;
            this.comboEventName.SelectedIndexChanged += new System.EventHandler(this.comboEventName_SelectedIndexChanged);
            // 
            // lblEventNo
            // 
            resources.ApplyResources(this.lblEventNo, "lblEventNo");
            this.lblEventNo.BackColor = System.Drawing.Color.Transparent;
            this.lblEventNo.Name = "lblEventNo";
            // 
            // lblEventName
            // 
            resources.ApplyResources(this.lblEventName, "lblEventName");
            this.lblEventName.Name = "lblEventName";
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
            // lblObject
            // 
            resources.ApplyResources(this.lblObject, "lblObject");
            this.lblObject.BackColor = System.Drawing.Color.Transparent;
            this.lblObject.Name = "lblObject";
            // 
            // txtObjAndArea
            // 
            resources.ApplyResources(this.txtObjAndArea, "txtObjAndArea");
            this.txtObjAndArea.Name = "txtObjAndArea";
            this.txtObjAndArea.ReadOnly = true;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.groupBox2);
            this.tabPage1.Controls.Add(this.groupBox1);
            this.tabPage1.Controls.Add(this.groupBox4);
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.groupBox3);
            this.groupBox2.Controls.Add(this.groupBox5);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.dataPreviewerReduced);
            this.groupBox3.Controls.Add(this.butCalc);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // dataPreviewerReduced
            // 
            resources.ApplyResources(this.dataPreviewerReduced, "dataPreviewerReduced");
            this.dataPreviewerReduced.Name = "dataPreviewerReduced";
            // 
            // butCalc
            // 
            resources.ApplyResources(this.butCalc, "butCalc");
            this.butCalc.Name = "butCalc";
            this.butCalc.UseVisualStyleBackColor = true;
            this.butCalc.Click += new System.EventHandler(this.butCalc_Click);
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.almPreviewerRaw);
            this.groupBox5.Controls.Add(this.lblUTC);
            this.groupBox5.Controls.Add(this.butFetchRaw);
            this.groupBox5.Controls.Add(this.timeStart);
            this.groupBox5.Controls.Add(this.dateStart);
            resources.ApplyResources(this.groupBox5, "groupBox5");
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.TabStop = false;
            // 
            // almPreviewerRaw
            // 
            resources.ApplyResources(this.almPreviewerRaw, "almPreviewerRaw");
            this.almPreviewerRaw.Name = "almPreviewerRaw";
            // 
            // lblUTC
            // 
            resources.ApplyResources(this.lblUTC, "lblUTC");
            this.lblUTC.Name = "lblUTC";
            // 
            // butFetchRaw
            // 
            resources.ApplyResources(this.butFetchRaw, "butFetchRaw");
            this.butFetchRaw.Name = "butFetchRaw";
            this.butFetchRaw.UseVisualStyleBackColor = true;
            this.butFetchRaw.Click += new System.EventHandler(this.butFetchRaw_Click);
            // 
            // timeStart
            // 
            this.timeStart.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            resources.ApplyResources(this.timeStart, "timeStart");
            this.timeStart.Name = "timeStart";
            this.timeStart.ShowUpDown = true;
            this.timeStart.ValueChanged += new System.EventHandler(this.timeStart_ValueChanged);
            // 
            // dateStart
            // 
            this.dateStart.Checked = false;
            this.dateStart.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            resources.ApplyResources(this.dateStart, "dateStart");
            this.dateStart.Name = "dateStart";
            this.dateStart.ValueChanged += new System.EventHandler(this.dateStart_ValueChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.comboCondition);
            this.groupBox1.Controls.Add(this.comboGrouping);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.comboReduction2);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.comboReduction1);
            this.groupBox1.Controls.Add(this.comboIvl);
            this.groupBox1.Controls.Add(this.numIvl);
            this.groupBox1.Controls.Add(this.label9);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // comboCondition
            // 
            resources.ApplyResources(this.comboCondition, "comboCondition");
            this.comboCondition.FormattingEnabled = true;
            this.comboCondition.Name = "comboCondition";
            // 
            // comboGrouping
            // 
            this.comboGrouping.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboGrouping, "comboGrouping");
            this.comboGrouping.FormattingEnabled = true;
            this.comboGrouping.Name = "comboGrouping";
            this.comboGrouping.Sorted = true;
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // comboReduction2
            // 
            this.comboReduction2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboReduction2, "comboReduction2");
            this.comboReduction2.FormattingEnabled = true;
            this.comboReduction2.Name = "comboReduction2";
            this.comboReduction2.Sorted = true;
            this.comboReduction2.SelectedIndexChanged += new System.EventHandler(this.comboReduction2_SelectedIndexChanged);
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // comboReduction1
            // 
            this.comboReduction1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboReduction1, "comboReduction1");
            this.comboReduction1.FormattingEnabled = true;
            this.comboReduction1.Name = "comboReduction1";
            this.comboReduction1.Sorted = true;
            this.comboReduction1.SelectedIndexChanged += new System.EventHandler(this.comboReduction1_SelectedIndexChanged);
            // 
            // comboIvl
            // 
            this.comboIvl.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboIvl.FormattingEnabled = true;
            resources.ApplyResources(this.comboIvl, "comboIvl");
            this.comboIvl.Name = "comboIvl";
            this.comboIvl.SelectedIndexChanged += new System.EventHandler(this.comboIvl_SelectedIndexChanged);
            // 
            // numIvl
            // 
            resources.ApplyResources(this.numIvl, "numIvl");
            this.numIvl.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.numIvl.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numIvl.Name = "numIvl";
            this.numIvl.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.groupBox9);
            this.tabPage2.Controls.Add(this.groupBox8);
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.groupBox10);
            this.groupBox9.Controls.Add(this.groupBox6);
            this.groupBox9.Controls.Add(this.groupBox7);
            this.groupBox9.Controls.Add(this.editReportObjText1);
            resources.ApplyResources(this.groupBox9, "groupBox9");
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.TabStop = false;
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
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.radioSkipCell);
            this.groupBox6.Controls.Add(this.radioFillCell);
            resources.ApplyResources(this.groupBox6, "groupBox6");
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.TabStop = false;
            // 
            // radioSkipCell
            // 
            resources.ApplyResources(this.radioSkipCell, "radioSkipCell");
            this.radioSkipCell.Name = "radioSkipCell";
            this.radioSkipCell.TabStop = true;
            this.radioSkipCell.UseVisualStyleBackColor = true;
            // 
            // radioFillCell
            // 
            resources.ApplyResources(this.radioFillCell, "radioFillCell");
            this.radioFillCell.Name = "radioFillCell";
            this.radioFillCell.TabStop = true;
            this.radioFillCell.UseVisualStyleBackColor = true;
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.checkQuality);
            this.groupBox7.Controls.Add(this.numCellCount);
            this.groupBox7.Controls.Add(this.checkTimeStamps);
            this.groupBox7.Controls.Add(this.checkLimitOutput);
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
            // numCellCount
            // 
            resources.ApplyResources(this.numCellCount, "numCellCount");
            this.numCellCount.Maximum = new decimal(new int[] {
            65000,
            0,
            0,
            0});
            this.numCellCount.Name = "numCellCount";
            // 
            // checkTimeStamps
            // 
            resources.ApplyResources(this.checkTimeStamps, "checkTimeStamps");
            this.checkTimeStamps.Name = "checkTimeStamps";
            this.checkTimeStamps.UseVisualStyleBackColor = true;
            // 
            // checkLimitOutput
            // 
            resources.ApplyResources(this.checkLimitOutput, "checkLimitOutput");
            this.checkLimitOutput.Name = "checkLimitOutput";
            this.checkLimitOutput.UseVisualStyleBackColor = true;
            this.checkLimitOutput.CheckedChanged += new System.EventHandler(this.checkLimitOutput_CheckedChanged);
            // 
            // editReportObjText1
            // 
            resources.ApplyResources(this.editReportObjText1, "editReportObjText1");
            this.editReportObjText1.Name = "editReportObjText1";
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
            // AddAlarmReportTag
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.butCancel);
            this.Controls.Add(this.butOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddAlarmReportTag";
            this.Load += new System.EventHandler(this.AddAlarmReportTag_Load);
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.AddAlarmReportTag_HelpButtonClicked);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numIvl)).EndInit();
            this.tabPage2.ResumeLayout(false);
            this.groupBox9.ResumeLayout(false);
            this.groupBox10.ResumeLayout(false);
            this.groupBox10.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numCellCount)).EndInit();
            this.groupBox8.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button butOK;
        private System.Windows.Forms.Button butCancel;
        private System.Windows.Forms.GroupBox groupBox4;
        public System.Windows.Forms.Label label11;
        public System.Windows.Forms.TextBox textDataSource;
        private System.Windows.Forms.Label lblObject;
        private System.Windows.Forms.TextBox txtObjAndArea;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        public System.Windows.Forms.ComboBox comboEventNumber;
        public System.Windows.Forms.ComboBox comboEventName;
        public System.Windows.Forms.Label lblEventNo;
        public System.Windows.Forms.Label lblEventName;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ComboBox comboIvl;
        private System.Windows.Forms.NumericUpDown numIvl;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button butCalc;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Label lblUTC;
        private System.Windows.Forms.Button butFetchRaw;
        private System.Windows.Forms.DateTimePicker timeStart;
        public System.Windows.Forms.DateTimePicker dateStart;
        private System.Windows.Forms.Label label8;
        public System.Windows.Forms.ComboBox comboReduction1;
        private CtrlAlarmPreviewer almPreviewerRaw;
        private CtrlAlarmPreviewer dataPreviewerReduced;
        private System.Windows.Forms.Label label7;
        public System.Windows.Forms.ComboBox comboReduction2;
        public System.Windows.Forms.ComboBox comboGrouping;
        private System.Windows.Forms.Label label6;
        public System.Windows.Forms.ComboBox comboCondition;
        private System.Windows.Forms.GroupBox groupBox9;
        private System.Windows.Forms.GroupBox groupBox10;
        private System.Windows.Forms.TextBox textRangeName;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton radioLeftRight;
        private System.Windows.Forms.RadioButton radioTopDown;
        public System.Windows.Forms.TextBox textGridCol;
        public System.Windows.Forms.TextBox textGridRow;
        private System.Windows.Forms.GroupBox groupBox6;
        public System.Windows.Forms.RadioButton radioSkipCell;
        public System.Windows.Forms.RadioButton radioFillCell;
        private System.Windows.Forms.GroupBox groupBox7;
        public System.Windows.Forms.CheckBox checkQuality;
        private System.Windows.Forms.NumericUpDown numCellCount;
        public System.Windows.Forms.CheckBox checkTimeStamps;
        public System.Windows.Forms.CheckBox checkLimitOutput;
        internal CtrlEditReportTagText editReportObjText1;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.Button butToSheet;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Button butPreview;
    }
}
