namespace RMS
{
    partial class CtrlRuntimeInformations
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtrlRuntimeInformations));
            this.ListInfos = new System.Windows.Forms.ListView();
            this.EventName = new System.Windows.Forms.ColumnHeader();
            this.butHelp = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // ListInfos
            // 
            this.ListInfos.AllowColumnReorder = true;
            resources.ApplyResources(this.ListInfos, "ListInfos");
            this.ListInfos.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.EventName});
            this.ListInfos.FullRowSelect = true;
            this.ListInfos.GridLines = true;
            this.ListInfos.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.ListInfos.HideSelection = false;
            this.ListInfos.MultiSelect = false;
            this.ListInfos.Name = "ListInfos";
            this.ListInfos.UseCompatibleStateImageBehavior = false;
            this.ListInfos.View = System.Windows.Forms.View.Details;
            this.ListInfos.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ListInfos_MouseDown);
            // 
            // EventName
            // 
            resources.ApplyResources(this.EventName, "EventName");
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
            // CtrlRuntimeInformations
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.butHelp);
            this.Controls.Add(this.ListInfos);
            this.Name = "CtrlRuntimeInformations";
            this.ResumeLayout(false);

        }

        #endregion

        public System.Windows.Forms.ListView ListInfos;
        private System.Windows.Forms.ColumnHeader EventName;
        private System.Windows.Forms.Button butHelp;
    }
}
