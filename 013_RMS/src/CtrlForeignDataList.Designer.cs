namespace RMS
{
    partial class CtrlForeignDataList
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtrlForeignDataList));
            this.SourceEdit = new System.Windows.Forms.Button();
            this.SourceDelete = new System.Windows.Forms.Button();
            this.SourceAdd = new System.Windows.Forms.Button();
            this.Source_listView = new System.Windows.Forms.ListView();
            this.SourceName = new System.Windows.Forms.ColumnHeader();
            this.Comment = new System.Windows.Forms.ColumnHeader();
            this.butHelp = new System.Windows.Forms.Button();
            this.butCopy = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // SourceEdit
            // 
            resources.ApplyResources(this.SourceEdit, "SourceEdit");
            this.SourceEdit.Name = "SourceEdit";
            this.SourceEdit.UseVisualStyleBackColor = true;
            this.SourceEdit.Click += new System.EventHandler(this.ServerEdit_Click);
            // 
            // SourceDelete
            // 
            resources.ApplyResources(this.SourceDelete, "SourceDelete");
            this.SourceDelete.Name = "SourceDelete";
            this.SourceDelete.UseVisualStyleBackColor = true;
            this.SourceDelete.Click += new System.EventHandler(this.ServerDelete_Click);
            // 
            // SourceAdd
            // 
            resources.ApplyResources(this.SourceAdd, "SourceAdd");
            this.SourceAdd.Name = "SourceAdd";
            this.SourceAdd.UseVisualStyleBackColor = true;
            this.SourceAdd.Click += new System.EventHandler(this.ServerAdd_Click);
            // 
            // Source_listView
            // 
            this.Source_listView.AllowColumnReorder = true;
            resources.ApplyResources(this.Source_listView, "Source_listView");
            this.Source_listView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.SourceName,
            this.Comment});
            this.Source_listView.FullRowSelect = true;
            this.Source_listView.GridLines = true;
            this.Source_listView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.Source_listView.HideSelection = false;
            this.Source_listView.MultiSelect = false;
            this.Source_listView.Name = "Source_listView";
            this.Source_listView.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.Source_listView.UseCompatibleStateImageBehavior = false;
            this.Source_listView.View = System.Windows.Forms.View.Details;
            this.Source_listView.SelectedIndexChanged += new System.EventHandler(this.Server_listView_SelectedIndexChanged);
            this.Source_listView.DoubleClick += new System.EventHandler(this.Source_listView_DoubleClick);
            this.Source_listView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Source_listView_MouseUp);
            this.Source_listView.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Source_listView_MouseMove);
            this.Source_listView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Source_listView_MouseDown);
            // 
            // SourceName
            // 
            resources.ApplyResources(this.SourceName, "SourceName");
            // 
            // Comment
            // 
            resources.ApplyResources(this.Comment, "Comment");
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
            // butCopy
            // 
            resources.ApplyResources(this.butCopy, "butCopy");
            this.butCopy.Name = "butCopy";
            this.butCopy.UseVisualStyleBackColor = true;
            this.butCopy.Click += new System.EventHandler(this.butCopy_Click);
            // 
            // CtrlForeignDataList
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.butCopy);
            this.Controls.Add(this.butHelp);
            this.Controls.Add(this.SourceEdit);
            this.Controls.Add(this.SourceDelete);
            this.Controls.Add(this.SourceAdd);
            this.Controls.Add(this.Source_listView);
            this.Name = "CtrlForeignDataList";
            this.ResumeLayout(false);

        }

        #endregion

        public System.Windows.Forms.Button SourceEdit;
        private System.Windows.Forms.Button SourceDelete;
        private System.Windows.Forms.Button SourceAdd;
        public System.Windows.Forms.ListView Source_listView;
        private System.Windows.Forms.ColumnHeader SourceName;
        private System.Windows.Forms.ColumnHeader Comment;
        private System.Windows.Forms.Button butHelp;
        public System.Windows.Forms.Button butCopy;
    }
}
