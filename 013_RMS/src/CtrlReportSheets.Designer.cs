namespace RMS
{
    partial class CtrlReportSheets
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtrlReportSheets));
            this.ListSheets = new System.Windows.Forms.CheckedListBox();
            this.butHelp = new System.Windows.Forms.Button();
            this.butProp = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // ListSheets
            // 
            resources.ApplyResources(this.ListSheets, "ListSheets");
            this.ListSheets.FormattingEnabled = true;
            this.ListSheets.Name = "ListSheets";
            this.ListSheets.Sorted = true;
            this.ListSheets.SelectedIndexChanged += new System.EventHandler(this.ListSheets_SelectedIndexChanged);
            this.ListSheets.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.ListSheets_ItemCheck);
            // 
            // butHelp
            // 
            resources.ApplyResources(this.butHelp, "butHelp");
            this.butHelp.BackColor = System.Drawing.Color.Transparent;
            this.butHelp.FlatAppearance.BorderSize = 0;
            this.butHelp.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.butHelp.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.butHelp.Image = global::RMS.Properties.Resources.help_icon;
            this.butHelp.Name = "butHelp";
            this.butHelp.UseVisualStyleBackColor = false;
            this.butHelp.Click += new System.EventHandler(this.butHelp_Click);
            // 
            // butProp
            // 
            resources.ApplyResources(this.butProp, "butProp");
            this.butProp.Name = "butProp";
            this.butProp.UseVisualStyleBackColor = true;
            this.butProp.Click += new System.EventHandler(this.butProp_Click);
            // 
            // CtrlReportSheets
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.butProp);
            this.Controls.Add(this.butHelp);
            this.Controls.Add(this.ListSheets);
            this.Name = "CtrlReportSheets";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.CheckedListBox ListSheets;
        private System.Windows.Forms.Button butHelp;
        private System.Windows.Forms.Button butProp;
    }
}
