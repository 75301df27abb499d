using System;
using System.Windows.Forms;

namespace RMS
{
    partial class AddDataReportTag
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            System.Windows.Forms.TabPage Data;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddDataReportTag));
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.butHelp = new System.Windows.Forms.Button();
            this.comboIvl = new System.Windows.Forms.ComboBox();
            this.numIvl = new System.Windows.Forms.NumericUpDown();
            this.label8 = new System.Windows.Forms.Label();
            this.comboReduction1 = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.comboCondition = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.comboReduction2 = new System.Windows.Forms.ComboBox();
            this.groupRawData = new System.Windows.Forms.GroupBox();
            this.panelHistData = new System.Windows.Forms.Panel();
            this.panelExpression = new System.Windows.Forms.Panel();
            this.textExpression = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.textDataSource = new System.Windows.Forms.TextBox();
            this.Object = new System.Windows.Forms.Label();
            this.comboAtomReduction = new System.Windows.Forms.ComboBox();
            this.txtObjAndArea = new System.Windows.Forms.TextBox();
            this.lblAtomReduction = new System.Windows.Forms.Label();
            this.comboEventNumber = new System.Windows.Forms.ComboBox();
            this.comboEventName = new System.Windows.Forms.ComboBox();
            this.lblEventNo = new System.Windows.Forms.Label();
            this.lblEventName = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.dataPreviewerReduced = new RMS.CtrldataPreviewer();
            this.butCalc = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.lblUTC = new System.Windows.Forms.Label();
            this.dataPreviewerRaw = new RMS.CtrldataPreviewer();
            this.butFetchRaw = new System.Windows.Forms.Button();
            this.timeStart = new System.Windows.Forms.DateTimePicker();
            this.dateStart = new System.Windows.Forms.DateTimePicker();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.Preview = new System.Windows.Forms.TabPage();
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
            this.editReportObjText1 = new RMS.CtrlEditReportTagText();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.butToSheet = new System.Windows.Forms.Button();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.butPreview = new System.Windows.Forms.Button();
            this.butOK = new System.Windows.Forms.Button();
            this.butCancel = new System.Windows.Forms.Button();
            Data = new System.Windows.Forms.TabPage();
            Data.SuspendLayout();
            this.groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numIvl)).BeginInit();
            this.groupRawData.SuspendLayout();
            this.panelHistData.SuspendLayout();
            this.panelExpression.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.Preview.SuspendLayout();
            this.groupBox9.SuspendLayout();
            this.groupBox10.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numCellCount)).BeginInit();
            this.groupBox8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // Data
            // 
            Data.Controls.Add(this.groupBox5);
            Data.Controls.Add(this.groupRawData);
            Data.Controls.Add(this.groupBox1);
            resources.ApplyResources(Data, "Data");
            Data.Name = "Data";
            Data.UseVisualStyleBackColor = true;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.butHelp);
            this.groupBox5.Controls.Add(this.comboIvl);
            this.groupBox5.Controls.Add(this.numIvl);
            this.groupBox5.Controls.Add(this.label8);
            this.groupBox5.Controls.Add(this.comboReduction1);
            this.groupBox5.Controls.Add(this.label9);
            this.groupBox5.Controls.Add(this.label6);
            this.groupBox5.Controls.Add(this.comboCondition);
            this.groupBox5.Controls.Add(this.label7);
            this.groupBox5.Controls.Add(this.comboReduction2);
            resources.ApplyResources(this.groupBox5, "groupBox5");
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.TabStop = false;
            // 
            // butHelp
            // 
            this.butHelp.BackColor = System.Drawing.Color.Transparent;
            this.butHelp.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.butHelp, "butHelp");
            this.butHelp.Image = global::RMS.Properties.Resources.help_icon;
            this.butHelp.Name = "butHelp";
            this.butHelp.UseVisualStyleBackColor = false;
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
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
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
            // 
            // groupRawData
            // 
            this.groupRawData.Controls.Add(this.panelExpression);
            this.groupRawData.Controls.Add(this.panelHistData);
            this.groupRawData.Controls.Add(this.comboEventNumber);
            this.groupRawData.Controls.Add(this.comboEventName);
            this.groupRawData.Controls.Add(this.lblEventNo);
            this.groupRawData.Controls.Add(this.lblEventName);
            resources.ApplyResources(this.groupRawData, "groupRawData");
            this.groupRawData.Name = "groupRawData";
            this.groupRawData.TabStop = false;
            // 
            // panelHistData
            // 
            this.panelHistData.Controls.Add(this.label11);
            this.panelHistData.Controls.Add(this.textDataSource);
            this.panelHistData.Controls.Add(this.Object);
            this.panelHistData.Controls.Add(this.comboAtomReduction);
            this.panelHistData.Controls.Add(this.txtObjAndArea);
            this.panelHistData.Controls.Add(this.lblAtomReduction);
            resources.ApplyResources(this.panelHistData, "panelHistData");
            this.panelHistData.Name = "panelHistData";
            // 
            // panelExpression
            // 
            this.panelExpression.Controls.Add(this.textExpression);
            this.panelExpression.Controls.Add(this.label4);
            resources.ApplyResources(this.panelExpression, "panelExpression");
            this.panelExpression.Name = "panelExpression";
            // 
            // textExpression
            // 
            resources.ApplyResources(this.textExpression, "textExpression");
            this.textExpression.Name = "textExpression";
            this.textExpression.ReadOnly = true;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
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
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.groupBox3);
            this.groupBox1.Controls.Add(this.groupBox2);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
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
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.lblUTC);
            this.groupBox2.Controls.Add(this.dataPreviewerRaw);
            this.groupBox2.Controls.Add(this.butFetchRaw);
            this.groupBox2.Controls.Add(this.timeStart);
            this.groupBox2.Controls.Add(this.dateStart);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // lblUTC
            // 
            resources.ApplyResources(this.lblUTC, "lblUTC");
            this.lblUTC.Name = "lblUTC";
            // 
            // dataPreviewerRaw
            // 
            resources.ApplyResources(this.dataPreviewerRaw, "dataPreviewerRaw");
            this.dataPreviewerRaw.Name = "dataPreviewerRaw";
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
            // tabControl1
            // 
            this.tabControl1.Controls.Add(Data);
            this.tabControl1.Controls.Add(this.Preview);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            // 
            // Preview
            // 
            this.Preview.Controls.Add(this.groupBox9);
            this.Preview.Controls.Add(this.groupBox8);
            resources.ApplyResources(this.Preview, "Preview");
            this.Preview.Name = "Preview";
            this.Preview.UseVisualStyleBackColor = true;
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
            // AddDataReportTag
            // 
            this.AcceptButton = this.butOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.butCancel;
            this.Controls.Add(this.butCancel);
            this.Controls.Add(this.butOK);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddDataReportTag";
            this.Load += new System.EventHandler(this.AddDataReportTag_Load);
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.AddDataReportTag_HelpButtonClicked);
            Data.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numIvl)).EndInit();
            this.groupRawData.ResumeLayout(false);
            this.groupRawData.PerformLayout();
            this.panelHistData.ResumeLayout(false);
            this.panelHistData.PerformLayout();
            this.panelExpression.ResumeLayout(false);
            this.panelExpression.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.Preview.ResumeLayout(false);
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

        #endregion

        private TabControl tabControl1;
        private TabPage Preview;
        private Button butOK;
        private Button butCancel;
        public Label lblEventName;
        public ComboBox comboEventName;
        public ComboBox comboEventNumber;
        public Label lblEventNo;
        public ComboBox comboCondition;
        private Label label7;
        private Label label8;
        private Label label9;
        private Label label6;
        public ComboBox comboReduction2;
        public ComboBox comboReduction1;
        public DateTimePicker dateStart;
        private DateTimePicker timeStart;
        private GroupBox groupBox1;
        private Button butFetchRaw;
        private GroupBox groupBox3;
        private Button butCalc;
        private GroupBox groupBox2;
        private GroupBox groupBox5;
        private GroupBox groupRawData;
        public CtrlEditReportTagText editReportObjText1;
        private Button butPreview;
        public TextBox textGridCol;
        public TextBox textGridRow;
        private GroupBox groupBox6;
        public RadioButton radioSkipCell;
        public RadioButton radioFillCell;
        private GroupBox groupBox7;
        public CheckBox checkTimeStamps;
        public CheckBox checkLimitOutput;
        private GroupBox groupBox8;
        private GroupBox groupBox9;
        private GroupBox groupBox10;
        private DataGridView dataGridView1;
        private NumericUpDown numCellCount;
        private CtrldataPreviewer dataPreviewerReduced;
        private CtrldataPreviewer dataPreviewerRaw;
        private ComboBox comboIvl;
        private NumericUpDown numIvl;
        private RadioButton radioLeftRight;
        private RadioButton radioTopDown;
        private Label lblUTC;
        private TextBox textRangeName;
        private Label label3;
        private Label label2;
        private Label label1;
        private Button butToSheet;
        public CheckBox checkQuality;
        private Button butHelp;
        private Panel panelHistData;
        public Label label11;
        public TextBox textDataSource;
        private Label Object;
        public ComboBox comboAtomReduction;
        private TextBox txtObjAndArea;
        private Label lblAtomReduction;
        private Panel panelExpression;
        private TextBox textExpression;
        private Label label4;
    }
}
