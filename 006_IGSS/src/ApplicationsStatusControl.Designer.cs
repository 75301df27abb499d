namespace IGSS
{
    partial class ApplicationsStatusControl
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ApplicationsStatusControl));
            this.autoTimer = new System.Windows.Forms.Timer(this.components);
            this.listView = new ListViewNoFlicker();
            this.columnHeaderApplication = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderAutoStart = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderHidden = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderProcessID = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderCPU = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderMemory = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderState = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderDescription = new System.Windows.Forms.ColumnHeader();
            this.cultureManager = new CultureManager(this.components);
            this.SuspendLayout();
            // 
            // autoTimer
            // 
            this.autoTimer.Tick += new System.EventHandler(this.autoTimer_Tick);
            // 
            // listView
            // 
            this.listView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderApplication,
            this.columnHeaderAutoStart,
            this.columnHeaderHidden,
            this.columnHeaderProcessID,
            this.columnHeaderCPU,
            this.columnHeaderMemory,
            this.columnHeaderState,
            this.columnHeaderDescription});
            resources.ApplyResources(this.listView, "listView");
            this.listView.FullRowSelect = true;
            this.listView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listView.HideSelection = false;
            this.listView.MultiSelect = false;
            this.listView.Name = "listView";
            this.listView.ShowItemToolTips = true;
            this.listView.UseCompatibleStateImageBehavior = false;
            this.listView.View = System.Windows.Forms.View.Details;
            this.listView.VirtualMode = true;
            this.listView.SelectedIndexChanged += new System.EventHandler(this.listView_SelectedIndexChanged);
            this.listView.RetrieveVirtualItem += new System.Windows.Forms.RetrieveVirtualItemEventHandler(this.listView_RetrieveVirtualItem);
            // 
            // columnHeaderApplication
            // 
            resources.ApplyResources(this.columnHeaderApplication, "columnHeaderApplication");
            // 
            // columnHeaderAutoStart
            // 
            resources.ApplyResources(this.columnHeaderAutoStart, "columnHeaderAutoStart");
            // 
            // columnHeaderHidden
            // 
            resources.ApplyResources(this.columnHeaderHidden, "columnHeaderHidden");
            // 
            // columnHeaderProcessID
            // 
            resources.ApplyResources(this.columnHeaderProcessID, "columnHeaderProcessID");
            // 
            // columnHeaderCPU
            // 
            resources.ApplyResources(this.columnHeaderCPU, "columnHeaderCPU");
            // 
            // columnHeaderMemory
            // 
            resources.ApplyResources(this.columnHeaderMemory, "columnHeaderMemory");
            // 
            // columnHeaderState
            // 
            resources.ApplyResources(this.columnHeaderState, "columnHeaderState");
            // 
            // columnHeaderDescription
            // 
            resources.ApplyResources(this.columnHeaderDescription, "columnHeaderDescription");
            // 
            // cultureManager
            // 
            this.cultureManager.ManagedControl = this;
            // 
            // ApplicationsStatusControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.listView);
            this.Name = "ApplicationsStatusControl";
            this.ResumeLayout(false);

        }

        #endregion

        private ListViewNoFlicker listView;
        private System.Windows.Forms.ColumnHeader columnHeaderApplication;
        private System.Windows.Forms.ColumnHeader columnHeaderAutoStart;
        private System.Windows.Forms.ColumnHeader columnHeaderProcessID;
        private System.Windows.Forms.ColumnHeader columnHeaderState;
        private System.Windows.Forms.ColumnHeader columnHeaderDescription;
        private System.Windows.Forms.ColumnHeader columnHeaderCPU;
        private System.Windows.Forms.ColumnHeader columnHeaderMemory;
        private System.Windows.Forms.Timer autoTimer;
        private CultureManager cultureManager;
        private System.Windows.Forms.ColumnHeader columnHeaderHidden;
    }
}
