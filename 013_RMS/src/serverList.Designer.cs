namespace RMS
{
    partial class serverList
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(serverList));
            this.ServerEdit = new System.Windows.Forms.Button();
            this.ServerDelete = new System.Windows.Forms.Button();
            this.ServerAdd = new System.Windows.Forms.Button();
            this.Server_listView = new System.Windows.Forms.ListView();
            this.ServerName = new System.Windows.Forms.ColumnHeader();
            this.Addr1 = new System.Windows.Forms.ColumnHeader();
            this.Addr2 = new System.Windows.Forms.ColumnHeader();
            this.butHelp = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // ServerEdit
            // 
            resources.ApplyResources(this.ServerEdit, "ServerEdit");
            this.ServerEdit.Name = "ServerEdit";
            this.ServerEdit.UseVisualStyleBackColor = true;
            this.ServerEdit.Click += new System.EventHandler(this.ServerEdit_Click);
            // 
            // ServerDelete
            // 
            resources.ApplyResources(this.ServerDelete, "ServerDelete");
            this.ServerDelete.Name = "ServerDelete";
            this.ServerDelete.UseVisualStyleBackColor = true;
            this.ServerDelete.Click += new System.EventHandler(this.ServerDelete_Click);
            // 
            // ServerAdd
            // 
            resources.ApplyResources(this.ServerAdd, "ServerAdd");
            this.ServerAdd.Name = "ServerAdd";
            this.ServerAdd.UseVisualStyleBackColor = true;
            this.ServerAdd.Click += new System.EventHandler(this.ServerAdd_Click);
            // 
            // Server_listView
            // 
            this.Server_listView.AllowColumnReorder = true;
            resources.ApplyResources(this.Server_listView, "Server_listView");
            this.Server_listView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.ServerName,
            this.Addr1,
            this.Addr2});
            this.Server_listView.FullRowSelect = true;
            this.Server_listView.GridLines = true;
            this.Server_listView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.Server_listView.HideSelection = false;
            this.Server_listView.MultiSelect = false;
            this.Server_listView.Name = "Server_listView";
            this.Server_listView.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.Server_listView.UseCompatibleStateImageBehavior = false;
            this.Server_listView.View = System.Windows.Forms.View.Details;
            this.Server_listView.SelectedIndexChanged += new System.EventHandler(this.Server_listView_SelectedIndexChanged);
            this.Server_listView.DoubleClick += new System.EventHandler(this.Event_listView_DoubleClick);
            // 
            // ServerName
            // 
            resources.ApplyResources(this.ServerName, "ServerName");
            // 
            // Addr1
            // 
            resources.ApplyResources(this.Addr1, "Addr1");
            // 
            // Addr2
            // 
            resources.ApplyResources(this.Addr2, "Addr2");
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
            // serverList
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.butHelp);
            this.Controls.Add(this.ServerEdit);
            this.Controls.Add(this.ServerDelete);
            this.Controls.Add(this.ServerAdd);
            this.Controls.Add(this.Server_listView);
            this.Name = "serverList";
            this.ResumeLayout(false);
        }

        #endregion

        public System.Windows.Forms.Button ServerEdit;
        private System.Windows.Forms.Button ServerDelete;
        private System.Windows.Forms.Button ServerAdd;
        public System.Windows.Forms.ListView Server_listView;
        private System.Windows.Forms.ColumnHeader ServerName;
        private System.Windows.Forms.ColumnHeader Addr1;
        private System.Windows.Forms.Button butHelp;
        private System.Windows.Forms.ColumnHeader Addr2;
    }
}
