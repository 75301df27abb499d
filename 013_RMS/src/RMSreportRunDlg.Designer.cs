namespace RMS
{
    partial class RMSreportRunDlg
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
            System.Windows.Forms.TabPage Generate;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RMSreportRunDlg));
            this.ctrlGenerate1 = new CtrlGenerate();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.Design = new System.Windows.Forms.TabPage();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.butCheckIn = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.butEdit = new System.Windows.Forms.Button();
            this.butCheckOutEdit = new System.Windows.Forms.Button();
            this.butCheckOut = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.butOpen = new System.Windows.Forms.Button();
            this.butExpBrowse = new System.Windows.Forms.Button();
            this.textExpPath = new System.Windows.Forms.TextBox();
            this.butClose = new System.Windows.Forms.Button();
            this.comboFmt = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            Generate = new System.Windows.Forms.TabPage();
            Generate.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.Design.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // Generate
            // 
            Generate.Controls.Add(this.ctrlGenerate1);
            resources.ApplyResources(Generate, "Generate");
            Generate.Name = "Generate";
            Generate.UseVisualStyleBackColor = true;
            // 
            // ctrlGenerate1
            // 
            resources.ApplyResources(this.ctrlGenerate1, "ctrlGenerate1");
            this.ctrlGenerate1.hideXLafterGen = false;
            this.ctrlGenerate1.Name = "ctrlGenerate1";
            this.ctrlGenerate1.Load += new System.EventHandler(this.ctrlGenerate1_Load);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(Generate);
            this.tabControl1.Controls.Add(this.Design);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            // 
            // Design
            // 
            this.Design.Controls.Add(this.groupBox2);
            this.Design.Controls.Add(this.groupBox1);
            resources.ApplyResources(this.Design, "Design");
            this.Design.Name = "Design";
            this.Design.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.groupBox4);
            this.groupBox2.Controls.Add(this.groupBox3);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.butCheckIn);
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // butCheckIn
            // 
            resources.ApplyResources(this.butCheckIn, "butCheckIn");
            this.butCheckIn.Name = "butCheckIn";
            this.butCheckIn.UseVisualStyleBackColor = true;
            this.butCheckIn.Click += new System.EventHandler(this.butCheckIn_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.butEdit);
            this.groupBox3.Controls.Add(this.butCheckOutEdit);
            this.groupBox3.Controls.Add(this.butCheckOut);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // butEdit
            // 
            resources.ApplyResources(this.butEdit, "butEdit");
            this.butEdit.Name = "butEdit";
            this.butEdit.UseVisualStyleBackColor = true;
            this.butEdit.Click += new System.EventHandler(this.butEdit_Click);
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
            this.groupBox1.Controls.Add(this.butOpen);
            this.groupBox1.Controls.Add(this.butExpBrowse);
            this.groupBox1.Controls.Add(this.textExpPath);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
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
            this.textExpPath.TextChanged += new System.EventHandler(this.textExpPath_TextChanged);
            // 
            // butClose
            // 
            this.butClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.butClose, "butClose");
            this.butClose.Name = "butClose";
            this.butClose.UseVisualStyleBackColor = true;
            // 
            // comboFmt
            // 
            this.comboFmt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboFmt.FormattingEnabled = true;
            resources.ApplyResources(this.comboFmt, "comboFmt");
            this.comboFmt.Name = "comboFmt";
            this.comboFmt.SelectedIndexChanged += new System.EventHandler(this.comboFmt_SelectedIndexChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            resources.ApplyResources(this.openFileDialog1, "openFileDialog1");
            // 
            // RMSreportRunDlg
            // 
            this.AcceptButton = this.butClose;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.butClose;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.comboFmt);
            this.Controls.Add(this.butClose);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RMSreportRunDlg";
            this.Load += new System.EventHandler(this.RMSreportRunDlg_Load);
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.RMSreportRunDlg_HelpButtonClicked);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.RMSreportRunDlg_FormClosing);
            Generate.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.Design.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage Design;
        private System.Windows.Forms.Button butClose;
        private CtrlGenerate ctrlGenerate1;
        private System.Windows.Forms.ComboBox comboFmt;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button butCheckOutEdit;
        private System.Windows.Forms.Button butCheckOut;
        private System.Windows.Forms.Button butExpBrowse;
        private System.Windows.Forms.TextBox textExpPath;
        private System.Windows.Forms.Button butCheckIn;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.Button butOpen;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Button butEdit;
    }
}
