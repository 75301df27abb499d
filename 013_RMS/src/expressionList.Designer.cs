namespace RMS
{
    partial class expressionList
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(expressionList));
            this.ButExpEdit = new System.Windows.Forms.Button();
            this.ButExpDelete = new System.Windows.Forms.Button();
            this.ButExpAdd = new System.Windows.Forms.Button();
            this.ListExpressions = new System.Windows.Forms.ListView();
            this.EventName = new System.Windows.Forms.ColumnHeader();
            this.butHelp = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // ButExpEdit
            // 
            resources.ApplyResources(this.ButExpEdit, "ButExpEdit");
            this.ButExpEdit.Name = "ButExpEdit";
            this.ButExpEdit.UseVisualStyleBackColor = true;
            this.ButExpEdit.Click += new System.EventHandler(this.expressionEdit_Click);
            // 
            // ButExpDelete
            // 
            resources.ApplyResources(this.ButExpDelete, "ButExpDelete");
            this.ButExpDelete.Name = "ButExpDelete";
            this.ButExpDelete.UseVisualStyleBackColor = true;
            this.ButExpDelete.Click += new System.EventHandler(this.expressionDelete_Click);
            // 
            // ButExpAdd
            // 
            resources.ApplyResources(this.ButExpAdd, "ButExpAdd");
            this.ButExpAdd.Name = "ButExpAdd";
            this.ButExpAdd.UseVisualStyleBackColor = true;
            this.ButExpAdd.Click += new System.EventHandler(this.expressionAdd_Click);
            // 
            // ListExpressions
            // 
            this.ListExpressions.AllowColumnReorder = true;
            resources.ApplyResources(this.ListExpressions, "ListExpressions");
            this.ListExpressions.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.EventName});
            this.ListExpressions.FullRowSelect = true;
            this.ListExpressions.GridLines = true;
            this.ListExpressions.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.ListExpressions.HideSelection = false;
            this.ListExpressions.MultiSelect = false;
            this.ListExpressions.Name = "ListExpressions";
            this.ListExpressions.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.ListExpressions.UseCompatibleStateImageBehavior = false;
            this.ListExpressions.View = System.Windows.Forms.View.Details;
            this.ListExpressions.SelectedIndexChanged += new System.EventHandler(this.expression_listView_SelectedIndexChanged);
            this.ListExpressions.DoubleClick += new System.EventHandler(this.expression_listView_DoubleClick);
            this.ListExpressions.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ListExpressions_MouseUp);
            this.ListExpressions.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ListExpressions_MouseMove);
            this.ListExpressions.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ListExpressions_MouseDown);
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
            // expressionList
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.butHelp);
            this.Controls.Add(this.ButExpEdit);
            this.Controls.Add(this.ButExpDelete);
            this.Controls.Add(this.ButExpAdd);
            this.Controls.Add(this.ListExpressions);
            this.Name = "expressionList";
            this.ResumeLayout(false);

        }

        #endregion

        public System.Windows.Forms.Button ButExpEdit;
        private System.Windows.Forms.Button ButExpDelete;
        private System.Windows.Forms.Button ButExpAdd;
        public System.Windows.Forms.ListView ListExpressions;
        private System.Windows.Forms.ColumnHeader EventName;
        private System.Windows.Forms.Button butHelp;
    }
}
