namespace Analyzer
{
    partial class AnalyzeDlg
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AnalyzeDlg));
            this.butPeriod = new System.Windows.Forms.Button();
            this.butOnOff = new System.Windows.Forms.Button();
            this.imagesOnOff = new System.Windows.Forms.ImageList(this.components);
            this.butStepBack = new System.Windows.Forms.Button();
            this.butFwd = new System.Windows.Forms.Button();
            this.butStepFwd = new System.Windows.Forms.Button();
            this.butFastFwd = new System.Windows.Forms.Button();
            this.butBack = new System.Windows.Forms.Button();
            this.butFastBack = new System.Windows.Forms.Button();
            this.trackBar1 = new System.Windows.Forms.TrackBar();
            this.lblCurTime = new System.Windows.Forms.Label();
            this.lblAxis0top = new System.Windows.Forms.Label();
            this.lblAxis0 = new System.Windows.Forms.Label();
            this.lblAxis5 = new System.Windows.Forms.Label();
            this.lblAxis5top = new System.Windows.Forms.Label();
            this.lblAxis1 = new System.Windows.Forms.Label();
            this.lblAxis2 = new System.Windows.Forms.Label();
            this.lblAxis3 = new System.Windows.Forms.Label();
            this.lblAxis4 = new System.Windows.Forms.Label();
            this.butPause = new System.Windows.Forms.Button();
            this.butStop = new System.Windows.Forms.Button();
            this.checkOnTop = new System.Windows.Forms.CheckBox();
            this.button12 = new System.Windows.Forms.Button();
            this.comboSpeed = new System.Windows.Forms.ComboBox();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.butMinus = new System.Windows.Forms.Button();
            this.butPlus = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.trackBar1)).BeginInit();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // butPeriod
            // 
            resources.ApplyResources(this.butPeriod, "butPeriod");
            this.butPeriod.Name = "butPeriod";
            this.toolTip1.SetToolTip(this.butPeriod, resources.GetString("butPeriod.ToolTip"));
            this.butPeriod.UseVisualStyleBackColor = true;
            this.butPeriod.Click += new System.EventHandler(this.butPeriod_Click);
            // 
            // butOnOff
            // 
            resources.ApplyResources(this.butOnOff, "butOnOff");
            this.butOnOff.ImageList = this.imagesOnOff;
            this.butOnOff.Name = "butOnOff";
            this.toolTip1.SetToolTip(this.butOnOff, resources.GetString("butOnOff.ToolTip"));
            this.butOnOff.UseVisualStyleBackColor = true;
            this.butOnOff.Click += new System.EventHandler(this.butOnOff_Click);
            // 
            // imagesOnOff
            // 
            this.imagesOnOff.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imagesOnOff.ImageStream")));
            this.imagesOnOff.TransparentColor = System.Drawing.Color.Transparent;
            this.imagesOnOff.Images.SetKeyName(0, "green.png");
            this.imagesOnOff.Images.SetKeyName(1, "red.png");
            // 
            // butStepBack
            // 
            resources.ApplyResources(this.butStepBack, "butStepBack");
            this.butStepBack.Name = "butStepBack";
            this.toolTip1.SetToolTip(this.butStepBack, resources.GetString("butStepBack.ToolTip"));
            this.butStepBack.UseVisualStyleBackColor = true;
            this.butStepBack.Click += new System.EventHandler(this.butStepBack_Click);
            // 
            // butFwd
            // 
            resources.ApplyResources(this.butFwd, "butFwd");
            this.butFwd.Name = "butFwd";
            this.toolTip1.SetToolTip(this.butFwd, resources.GetString("butFwd.ToolTip"));
            this.butFwd.UseVisualStyleBackColor = true;
            this.butFwd.Click += new System.EventHandler(this.butFwd_Click);
            // 
            // butStepFwd
            // 
            resources.ApplyResources(this.butStepFwd, "butStepFwd");
            this.butStepFwd.Name = "butStepFwd";
            this.toolTip1.SetToolTip(this.butStepFwd, resources.GetString("butStepFwd.ToolTip"));
            this.butStepFwd.UseVisualStyleBackColor = true;
            this.butStepFwd.Click += new System.EventHandler(this.butStepFwd_Click);
            // 
            // butFastFwd
            // 
            resources.ApplyResources(this.butFastFwd, "butFastFwd");
            this.butFastFwd.Name = "butFastFwd";
            this.toolTip1.SetToolTip(this.butFastFwd, resources.GetString("butFastFwd.ToolTip"));
            this.butFastFwd.UseVisualStyleBackColor = true;
            this.butFastFwd.Click += new System.EventHandler(this.butFastFwd_Click);
            // 
            // butBack
            // 
            resources.ApplyResources(this.butBack, "butBack");
            this.butBack.Name = "butBack";
            this.toolTip1.SetToolTip(this.butBack, resources.GetString("butBack.ToolTip"));
            this.butBack.UseVisualStyleBackColor = true;
            this.butBack.Click += new System.EventHandler(this.butBack_Click);
            // 
            // butFastBack
            // 
            resources.ApplyResources(this.butFastBack, "butFastBack");
            this.butFastBack.Name = "butFastBack";
            this.toolTip1.SetToolTip(this.butFastBack, resources.GetString("butFastBack.ToolTip"));
            this.butFastBack.UseVisualStyleBackColor = true;
            this.butFastBack.Click += new System.EventHandler(this.butFastBack_Click);
            // 
            // trackBar1
            // 
            this.trackBar1.LargeChange = 10;
            resources.ApplyResources(this.trackBar1, "trackBar1");
            this.trackBar1.Maximum = 200;
            this.trackBar1.Name = "trackBar1";
            this.trackBar1.TickFrequency = 20;
            this.trackBar1.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
            this.toolTip1.SetToolTip(this.trackBar1, resources.GetString("trackBar1.ToolTip"));
            this.trackBar1.ValueChanged += new System.EventHandler(this.trackBar1_ValueChanged);
            this.trackBar1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.trackBar1_MouseDown);
            this.trackBar1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackBar1_MouseUp);
            // 
            // lblCurTime
            // 
            resources.ApplyResources(this.lblCurTime, "lblCurTime");
            this.lblCurTime.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblCurTime.Name = "lblCurTime";
            this.toolTip1.SetToolTip(this.lblCurTime, resources.GetString("lblCurTime.ToolTip"));
            // 
            // lblAxis0top
            // 
            resources.ApplyResources(this.lblAxis0top, "lblAxis0top");
            this.lblAxis0top.Name = "lblAxis0top";
            // 
            // lblAxis0
            // 
            resources.ApplyResources(this.lblAxis0, "lblAxis0");
            this.lblAxis0.Name = "lblAxis0";
            // 
            // lblAxis5
            // 
            resources.ApplyResources(this.lblAxis5, "lblAxis5");
            this.lblAxis5.Name = "lblAxis5";
            // 
            // lblAxis5top
            // 
            resources.ApplyResources(this.lblAxis5top, "lblAxis5top");
            this.lblAxis5top.Name = "lblAxis5top";
            // 
            // lblAxis1
            // 
            resources.ApplyResources(this.lblAxis1, "lblAxis1");
            this.lblAxis1.Name = "lblAxis1";
            // 
            // lblAxis2
            // 
            resources.ApplyResources(this.lblAxis2, "lblAxis2");
            this.lblAxis2.Name = "lblAxis2";
            // 
            // lblAxis3
            // 
            resources.ApplyResources(this.lblAxis3, "lblAxis3");
            this.lblAxis3.Name = "lblAxis3";
            // 
            // lblAxis4
            // 
            resources.ApplyResources(this.lblAxis4, "lblAxis4");
            this.lblAxis4.Name = "lblAxis4";
            // 
            // butPause
            // 
            resources.ApplyResources(this.butPause, "butPause");
            this.butPause.Name = "butPause";
            this.toolTip1.SetToolTip(this.butPause, resources.GetString("butPause.ToolTip"));
            this.butPause.UseVisualStyleBackColor = true;
            this.butPause.Click += new System.EventHandler(this.butPause_Click);
            // 
            // butStop
            // 
            resources.ApplyResources(this.butStop, "butStop");
            this.butStop.Name = "butStop";
            this.toolTip1.SetToolTip(this.butStop, resources.GetString("butStop.ToolTip"));
            this.butStop.UseVisualStyleBackColor = true;
            this.butStop.Click += new System.EventHandler(this.butStop_Click);
            // 
            // checkOnTop
            // 
            resources.ApplyResources(this.checkOnTop, "checkOnTop");
            this.checkOnTop.Name = "checkOnTop";
            this.toolTip1.SetToolTip(this.checkOnTop, resources.GetString("checkOnTop.ToolTip"));
            this.checkOnTop.UseVisualStyleBackColor = true;
            this.checkOnTop.CheckedChanged += new System.EventHandler(this.checkOnTop_CheckedChanged);
            // 
            // button12
            // 
            resources.ApplyResources(this.button12, "button12");
            this.button12.Name = "button12";
            this.button12.UseVisualStyleBackColor = true;
            // 
            // comboSpeed
            // 
            this.comboSpeed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboSpeed.FormattingEnabled = true;
            resources.ApplyResources(this.comboSpeed, "comboSpeed");
            this.comboSpeed.Name = "comboSpeed";
            this.toolTip1.SetToolTip(this.comboSpeed, resources.GetString("comboSpeed.ToolTip"));
            this.comboSpeed.SelectedIndexChanged += new System.EventHandler(this.comboSpeed_SelectedIndexChanged);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1});
            resources.ApplyResources(this.statusStrip1, "statusStrip1");
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.SizingGrip = false;
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            resources.ApplyResources(this.toolStripStatusLabel1, "toolStripStatusLabel1");
            // 
            // timer1
            // 
            this.timer1.Interval = 200;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // butMinus
            // 
            resources.ApplyResources(this.butMinus, "butMinus");
            this.butMinus.Name = "butMinus";
            this.toolTip1.SetToolTip(this.butMinus, resources.GetString("butMinus.ToolTip"));
            this.butMinus.UseVisualStyleBackColor = true;
            this.butMinus.Click += new System.EventHandler(this.butMinus_Click);
            // 
            // butPlus
            // 
            resources.ApplyResources(this.butPlus, "butPlus");
            this.butPlus.Name = "butPlus";
            this.toolTip1.SetToolTip(this.butPlus, resources.GetString("butPlus.ToolTip"));
            this.butPlus.UseVisualStyleBackColor = true;
            this.butPlus.Click += new System.EventHandler(this.butPlus_Click);
            // 
            // AnalyzeDlg
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.butPlus);
            this.Controls.Add(this.butMinus);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.comboSpeed);
            this.Controls.Add(this.button12);
            this.Controls.Add(this.checkOnTop);
            this.Controls.Add(this.butStop);
            this.Controls.Add(this.butPause);
            this.Controls.Add(this.lblAxis4);
            this.Controls.Add(this.lblAxis3);
            this.Controls.Add(this.lblAxis2);
            this.Controls.Add(this.lblAxis1);
            this.Controls.Add(this.lblAxis5);
            this.Controls.Add(this.lblAxis5top);
            this.Controls.Add(this.lblAxis0);
            this.Controls.Add(this.lblAxis0top);
            this.Controls.Add(this.lblCurTime);
            this.Controls.Add(this.butFastBack);
            this.Controls.Add(this.butBack);
            this.Controls.Add(this.butFastFwd);
            this.Controls.Add(this.butStepFwd);
            this.Controls.Add(this.butFwd);
            this.Controls.Add(this.butStepBack);
            this.Controls.Add(this.butOnOff);
            this.Controls.Add(this.butPeriod);
            this.Controls.Add(this.trackBar1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AnalyzeDlg";
            this.Load += new System.EventHandler(this.AnalyzeDlg_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AnalyzeDlg_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AnalyzeDlg_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.trackBar1)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button butPeriod;
        private System.Windows.Forms.Button butOnOff;
        private System.Windows.Forms.Button butStepBack;
        private System.Windows.Forms.Button butFwd;
        private System.Windows.Forms.Button butStepFwd;
        private System.Windows.Forms.Button butFastFwd;
        private System.Windows.Forms.Button butBack;
        private System.Windows.Forms.Button butFastBack;
        private System.Windows.Forms.TrackBar trackBar1;
        private System.Windows.Forms.Label lblCurTime;
        private System.Windows.Forms.Label lblAxis0top;
        private System.Windows.Forms.Label lblAxis0;
        private System.Windows.Forms.Label lblAxis5;
        private System.Windows.Forms.Label lblAxis5top;
        private System.Windows.Forms.Label lblAxis1;
        private System.Windows.Forms.Label lblAxis2;
        private System.Windows.Forms.Label lblAxis3;
        private System.Windows.Forms.Label lblAxis4;
        private System.Windows.Forms.Button butPause;
        private System.Windows.Forms.Button butStop;
        private System.Windows.Forms.CheckBox checkOnTop;
        private System.Windows.Forms.Button button12;
        private System.Windows.Forms.ComboBox comboSpeed;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ImageList imagesOnOff;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Button butMinus;
        private System.Windows.Forms.Button butPlus;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
