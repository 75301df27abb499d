namespace RMS
{
    partial class StdReportRunDlg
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StdReportRunDlg));
            this.label1 = new System.Windows.Forms.Label();
            this.comboFmt = new System.Windows.Forms.ComboBox();
            this.groupType = new System.Windows.Forms.GroupBox();
            this.comboWeekDay = new System.Windows.Forms.ComboBox();
            this.lblWeekDay = new System.Windows.Forms.Label();
            this.radioYear = new System.Windows.Forms.RadioButton();
            this.radioQuarter = new System.Windows.Forms.RadioButton();
            this.radioMonth = new System.Windows.Forms.RadioButton();
            this.radioWeek = new System.Windows.Forms.RadioButton();
            this.radioDay = new System.Windows.Forms.RadioButton();
            this.label3 = new System.Windows.Forms.Label();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.groupDate = new System.Windows.Forms.GroupBox();
            this.radioDetail = new System.Windows.Forms.RadioButton();
            this.radioOverview = new System.Windows.Forms.RadioButton();
            this.groupOutput = new System.Windows.Forms.GroupBox();
            this.radioPortrait = new System.Windows.Forms.RadioButton();
            this.radioLandscape = new System.Windows.Forms.RadioButton();
            this.label4 = new System.Windows.Forms.Label();
            this.checkSuppress = new System.Windows.Forms.CheckBox();
            this.numTo = new System.Windows.Forms.NumericUpDown();
            this.numFrom = new System.Windows.Forms.NumericUpDown();
            this.textMailAddr = new System.Windows.Forms.TextBox();
            this.checkPrintPages = new System.Windows.Forms.CheckBox();
            this.checkMailTo = new System.Windows.Forms.CheckBox();
            this.checkToExcel = new System.Windows.Forms.CheckBox();
            this.checkPrint = new System.Windows.Forms.CheckBox();
            this.checkPreview = new System.Windows.Forms.CheckBox();
            this.butGenerate = new System.Windows.Forms.Button();
            this.butCancel = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabGenerate = new System.Windows.Forms.TabPage();
            this.tabDesign = new System.Windows.Forms.TabPage();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.butOpen = new System.Windows.Forms.Button();
            this.butExpBrowse = new System.Windows.Forms.Button();
            this.textExpPath = new System.Windows.Forms.TextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.butCheckIn = new System.Windows.Forms.Button();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.butCheckOutEdit = new System.Windows.Forms.Button();
            this.butCheckOut = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label5 = new System.Windows.Forms.Label();
            this.butGenRMS = new System.Windows.Forms.Button();
            this.textRMSdest = new System.Windows.Forms.TextBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.butReset = new System.Windows.Forms.Button();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.groupType.SuspendLayout();
            this.groupDate.SuspendLayout();
            this.groupOutput.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numTo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numFrom)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabGenerate.SuspendLayout();
            this.tabDesign.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // comboFmt
            // 
            this.comboFmt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboFmt.FormattingEnabled = true;
            resources.ApplyResources(this.comboFmt, "comboFmt");
            this.comboFmt.Name = "comboFmt";
            // 
            // groupType
            // 
            this.groupType.Controls.Add(this.comboWeekDay);
            this.groupType.Controls.Add(this.lblWeekDay);
            this.groupType.Controls.Add(this.radioYear);
            this.groupType.Controls.Add(this.radioQuarter);
            this.groupType.Controls.Add(this.radioMonth);
            this.groupType.Controls.Add(this.radioWeek);
            this.groupType.Controls.Add(this.radioDay);
            resources.ApplyResources(this.groupType, "groupType");
            this.groupType.Name = "groupType";
            this.groupType.TabStop = false;
            // 
            // comboWeekDay
            // 
            this.comboWeekDay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboWeekDay.FormattingEnabled = true;
            this.comboWeekDay.Items.AddRange(new object[] {
            resources.GetString("comboWeekDay.Items"),
            resources.GetString("comboWeekDay.Items1"),
            resources.GetString("comboWeekDay.Items2"),
            resources.GetString("comboWeekDay.Items3"),
            resources.GetString("comboWeekDay.Items4"),
            resources.GetString("comboWeekDay.Items5"),
            resources.GetString("comboWeekDay.Items6")});
            resources.ApplyResources(this.comboWeekDay, "comboWeekDay");
            this.comboWeekDay.Name = "comboWeekDay";
            // 
            // lblWeekDay
            // 
            resources.ApplyResources(this.lblWeekDay, "lblWeekDay");
            this.lblWeekDay.Name = "lblWeekDay";
            // 
            // radioYear
            // 
            resources.ApplyResources(this.radioYear, "radioYear");
            this.radioYear.Name = "radioYear";
            this.radioYear.TabStop = true;
            this.radioYear.UseVisualStyleBackColor = true;
            this.radioYear.CheckedChanged += new System.EventHandler(this.radioYear_CheckedChanged);
            // 
            // radioQuarter
            // 
            resources.ApplyResources(this.radioQuarter, "radioQuarter");
            this.radioQuarter.Name = "radioQuarter";
            this.radioQuarter.TabStop = true;
            this.radioQuarter.UseVisualStyleBackColor = true;
            this.radioQuarter.CheckedChanged += new System.EventHandler(this.radioQuarter_CheckedChanged);
            // 
            // radioMonth
            // 
            resources.ApplyResources(this.radioMonth, "radioMonth");
            this.radioMonth.Name = "radioMonth";
            this.radioMonth.TabStop = true;
            this.radioMonth.UseVisualStyleBackColor = true;
            this.radioMonth.CheckedChanged += new System.EventHandler(this.radioMonth_CheckedChanged);
            // 
            // radioWeek
            // 
            resources.ApplyResources(this.radioWeek, "radioWeek");
            this.radioWeek.Name = "radioWeek";
            this.radioWeek.TabStop = true;
            this.radioWeek.UseVisualStyleBackColor = true;
            this.radioWeek.CheckedChanged += new System.EventHandler(this.radioWeek_CheckedChanged);
            // 
            // radioDay
            // 
            resources.ApplyResources(this.radioDay, "radioDay");
            this.radioDay.Name = "radioDay";
            this.radioDay.TabStop = true;
            this.radioDay.UseVisualStyleBackColor = true;
            this.radioDay.CheckedChanged += new System.EventHandler(this.radioDay_CheckedChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // dateTimePicker1
            // 
            this.dateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            resources.ApplyResources(this.dateTimePicker1, "dateTimePicker1");
            this.dateTimePicker1.Name = "dateTimePicker1";
            // 
            // groupDate
            // 
            this.groupDate.Controls.Add(this.radioDetail);
            this.groupDate.Controls.Add(this.radioOverview);
            this.groupDate.Controls.Add(this.dateTimePicker1);
            this.groupDate.Controls.Add(this.label3);
            resources.ApplyResources(this.groupDate, "groupDate");
            this.groupDate.Name = "groupDate";
            this.groupDate.TabStop = false;
            // 
            // radioDetail
            // 
            resources.ApplyResources(this.radioDetail, "radioDetail");
            this.radioDetail.Name = "radioDetail";
            this.radioDetail.TabStop = true;
            this.radioDetail.UseVisualStyleBackColor = true;
            // 
            // radioOverview
            // 
            resources.ApplyResources(this.radioOverview, "radioOverview");
            this.radioOverview.Name = "radioOverview";
            this.radioOverview.TabStop = true;
            this.radioOverview.UseVisualStyleBackColor = true;
            // 
            // groupOutput
            // 
            this.groupOutput.Controls.Add(this.radioPortrait);
            this.groupOutput.Controls.Add(this.radioLandscape);
            this.groupOutput.Controls.Add(this.label4);
            this.groupOutput.Controls.Add(this.checkSuppress);
            this.groupOutput.Controls.Add(this.numTo);
            this.groupOutput.Controls.Add(this.numFrom);
            this.groupOutput.Controls.Add(this.textMailAddr);
            this.groupOutput.Controls.Add(this.checkPrintPages);
            this.groupOutput.Controls.Add(this.checkMailTo);
            this.groupOutput.Controls.Add(this.checkToExcel);
            this.groupOutput.Controls.Add(this.checkPrint);
            this.groupOutput.Controls.Add(this.checkPreview);
            resources.ApplyResources(this.groupOutput, "groupOutput");
            this.groupOutput.Name = "groupOutput";
            this.groupOutput.TabStop = false;
            // 
            // radioPortrait
            // 
            resources.ApplyResources(this.radioPortrait, "radioPortrait");
            this.radioPortrait.Checked = true;
            this.radioPortrait.Name = "radioPortrait";
            this.radioPortrait.TabStop = true;
            this.radioPortrait.UseVisualStyleBackColor = true;
            // 
            // radioLandscape
            // 
            resources.ApplyResources(this.radioLandscape, "radioLandscape");
            this.radioLandscape.Name = "radioLandscape";
            this.radioLandscape.TabStop = true;
            this.radioLandscape.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // checkSuppress
            // 
            resources.ApplyResources(this.checkSuppress, "checkSuppress");
            this.checkSuppress.Name = "checkSuppress";
            this.checkSuppress.UseVisualStyleBackColor = true;
            // 
            // numTo
            // 
            resources.ApplyResources(this.numTo, "numTo");
            this.numTo.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.numTo.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numTo.Name = "numTo";
            this.numTo.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // numFrom
            // 
            resources.ApplyResources(this.numFrom, "numFrom");
            this.numFrom.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.numFrom.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numFrom.Name = "numFrom";
            this.numFrom.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // textMailAddr
            // 
            resources.ApplyResources(this.textMailAddr, "textMailAddr");
            this.textMailAddr.Name = "textMailAddr";
            // 
            // checkPrintPages
            // 
            resources.ApplyResources(this.checkPrintPages, "checkPrintPages");
            this.checkPrintPages.Name = "checkPrintPages";
            this.checkPrintPages.UseVisualStyleBackColor = true;
            this.checkPrintPages.CheckedChanged += new System.EventHandler(this.checkPrintPages_CheckedChanged);
            // 
            // checkMailTo
            // 
            resources.ApplyResources(this.checkMailTo, "checkMailTo");
            this.checkMailTo.Name = "checkMailTo";
            this.checkMailTo.UseVisualStyleBackColor = true;
            this.checkMailTo.CheckedChanged += new System.EventHandler(this.checkMailTo_CheckedChanged);
            // 
            // checkToExcel
            // 
            resources.ApplyResources(this.checkToExcel, "checkToExcel");
            this.checkToExcel.Name = "checkToExcel";
            this.checkToExcel.UseVisualStyleBackColor = true;
            this.checkToExcel.CheckedChanged += new System.EventHandler(this.checkToExcel_CheckedChanged);
            // 
            // checkPrint
            // 
            resources.ApplyResources(this.checkPrint, "checkPrint");
            this.checkPrint.Name = "checkPrint";
            this.checkPrint.UseVisualStyleBackColor = true;
            this.checkPrint.CheckedChanged += new System.EventHandler(this.checkPrint_CheckedChanged);
            // 
            // checkPreview
            // 
            resources.ApplyResources(this.checkPreview, "checkPreview");
            this.checkPreview.Name = "checkPreview";
            this.checkPreview.UseVisualStyleBackColor = true;
            // 
            // butGenerate
            // 
            resources.ApplyResources(this.butGenerate, "butGenerate");
            this.butGenerate.Name = "butGenerate";
            this.butGenerate.UseVisualStyleBackColor = true;
            this.butGenerate.Click += new System.EventHandler(this.butGenerate_Click);
            // 
            // butCancel
            // 
            this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.butCancel, "butCancel");
            this.butCancel.Name = "butCancel";
            this.butCancel.UseVisualStyleBackColor = true;
            this.butCancel.Click += new System.EventHandler(this.butCancel_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabGenerate);
            this.tabControl1.Controls.Add(this.tabDesign);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            // 
            // tabGenerate
            // 
            this.tabGenerate.Controls.Add(this.butGenerate);
            this.tabGenerate.Controls.Add(this.groupOutput);
            this.tabGenerate.Controls.Add(this.groupType);
            this.tabGenerate.Controls.Add(this.groupDate);
            resources.ApplyResources(this.tabGenerate, "tabGenerate");
            this.tabGenerate.Name = "tabGenerate";
            this.tabGenerate.UseVisualStyleBackColor = true;
            // 
            // tabDesign
            // 
            this.tabDesign.Controls.Add(this.groupBox8);
            this.tabDesign.Controls.Add(this.groupBox1);
            this.tabDesign.Controls.Add(this.groupBox4);
            resources.ApplyResources(this.tabDesign, "tabDesign");
            this.tabDesign.Name = "tabDesign";
            this.tabDesign.UseVisualStyleBackColor = true;
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.groupBox7);
            this.groupBox8.Controls.Add(this.groupBox2);
            resources.ApplyResources(this.groupBox8, "groupBox8");
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.TabStop = false;
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.butOpen);
            this.groupBox7.Controls.Add(this.butExpBrowse);
            this.groupBox7.Controls.Add(this.textExpPath);
            resources.ApplyResources(this.groupBox7, "groupBox7");
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.TabStop = false;
            // 
            // butOpen
            // 
            resources.ApplyResources(this.butOpen, "butOpen");
            this.butOpen.Name = "butOpen";
            this.butOpen.UseVisualStyleBackColor = true;
            this.butOpen.Click += new System.EventHandler(this.butOpen_Click);
            // 
            // butExpBrowse
            // 
            resources.ApplyResources(this.butExpBrowse, "butExpBrowse");
            this.butExpBrowse.Name = "butExpBrowse";
            this.butExpBrowse.UseVisualStyleBackColor = true;
            this.butExpBrowse.Click += new System.EventHandler(this.butExpBrowse_Click);
            // 
            // textExpPath
            // 
            resources.ApplyResources(this.textExpPath, "textExpPath");
            this.textExpPath.Name = "textExpPath";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.groupBox3);
            this.groupBox2.Controls.Add(this.groupBox6);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.butCheckIn);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // butCheckIn
            // 
            resources.ApplyResources(this.butCheckIn, "butCheckIn");
            this.butCheckIn.Name = "butCheckIn";
            this.butCheckIn.UseVisualStyleBackColor = true;
            this.butCheckIn.Click += new System.EventHandler(this.butCheckIn_Click);
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.butCheckOutEdit);
            this.groupBox6.Controls.Add(this.butCheckOut);
            resources.ApplyResources(this.groupBox6, "groupBox6");
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.TabStop = false;
            // 
            // butCheckOutEdit
            // 
            resources.ApplyResources(this.butCheckOutEdit, "butCheckOutEdit");
            this.butCheckOutEdit.Name = "butCheckOutEdit";
            this.butCheckOutEdit.UseVisualStyleBackColor = true;
            this.butCheckOutEdit.Click += new System.EventHandler(this.butCheckOutEdit_Click);
            // 
            // butCheckOut
            // 
            resources.ApplyResources(this.butCheckOut, "butCheckOut");
            this.butCheckOut.Name = "butCheckOut";
            this.butCheckOut.UseVisualStyleBackColor = true;
            this.butCheckOut.Click += new System.EventHandler(this.butCheckOut_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.butGenRMS);
            this.groupBox1.Controls.Add(this.textRMSdest);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // butGenRMS
            // 
            resources.ApplyResources(this.butGenRMS, "butGenRMS");
            this.butGenRMS.Name = "butGenRMS";
            this.butGenRMS.UseVisualStyleBackColor = true;
            this.butGenRMS.Click += new System.EventHandler(this.butGenRMS_Click);
            // 
            // textRMSdest
            // 
            resources.ApplyResources(this.textRMSdest, "textRMSdest");
            this.textRMSdest.Name = "textRMSdest";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.label2);
            this.groupBox4.Controls.Add(this.butReset);
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // butReset
            // 
            resources.ApplyResources(this.butReset, "butReset");
            this.butReset.Name = "butReset";
            this.butReset.UseVisualStyleBackColor = true;
            this.butReset.Click += new System.EventHandler(this.butReset_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // StdReportRunDlg
            // 
            this.AcceptButton = this.butCancel;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.butCancel;
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.butCancel);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.comboFmt);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "StdReportRunDlg";
            this.Load += new System.EventHandler(this.StdReportRunDlg_Load);
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.StdReportRunDlg_HelpButtonClicked);
            this.groupType.ResumeLayout(false);
            this.groupType.PerformLayout();
            this.groupDate.ResumeLayout(false);
            this.groupDate.PerformLayout();
            this.groupOutput.ResumeLayout(false);
            this.groupOutput.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numTo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numFrom)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabGenerate.ResumeLayout(false);
            this.tabDesign.ResumeLayout(false);
            this.groupBox8.ResumeLayout(false);
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox6.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox comboFmt;
        private System.Windows.Forms.GroupBox groupType;
        private System.Windows.Forms.RadioButton radioYear;
        private System.Windows.Forms.RadioButton radioQuarter;
        private System.Windows.Forms.RadioButton radioMonth;
        private System.Windows.Forms.RadioButton radioWeek;
        private System.Windows.Forms.RadioButton radioDay;
        private System.Windows.Forms.ComboBox comboWeekDay;
        private System.Windows.Forms.Label lblWeekDay;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.DateTimePicker dateTimePicker1;
        private System.Windows.Forms.GroupBox groupDate;
        private System.Windows.Forms.RadioButton radioDetail;
        private System.Windows.Forms.RadioButton radioOverview;
        private System.Windows.Forms.GroupBox groupOutput;
        private System.Windows.Forms.CheckBox checkPrint;
        private System.Windows.Forms.CheckBox checkPreview;
        private System.Windows.Forms.NumericUpDown numTo;
        private System.Windows.Forms.NumericUpDown numFrom;
        private System.Windows.Forms.TextBox textMailAddr;
        private System.Windows.Forms.CheckBox checkPrintPages;
        private System.Windows.Forms.CheckBox checkMailTo;
        private System.Windows.Forms.CheckBox checkToExcel;
        private System.Windows.Forms.Button butGenerate;
        private System.Windows.Forms.Button butCancel;
        private System.Windows.Forms.CheckBox checkSuppress;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabGenerate;
        private System.Windows.Forms.TabPage tabDesign;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Button butReset;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox textRMSdest;
        private System.Windows.Forms.Button butGenRMS;
        private System.Windows.Forms.RadioButton radioPortrait;
        private System.Windows.Forms.RadioButton radioLandscape;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.Button butOpen;
        private System.Windows.Forms.Button butExpBrowse;
        private System.Windows.Forms.TextBox textExpPath;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button butCheckIn;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.Button butCheckOutEdit;
        private System.Windows.Forms.Button butCheckOut;
    }
}
