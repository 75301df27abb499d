
namespace IGSS
{
    partial class DriverStatusControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DriverStatusControl));
            this.autoTimer = new System.Windows.Forms.Timer(this.components);
            this.listView = new ListViewNoFlicker();
            this.columnHeaderDriverName = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderStationName = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderStatus = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderTotalPacketsIn = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderTotalPacketsOut = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderTotalBytesIn = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderTotalBytesOut = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderBufferUsageIn = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderBufferUsageOut = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderLastError = new System.Windows.Forms.ColumnHeader();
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
            this.columnHeaderDriverName,
            this.columnHeaderStationName,
            this.columnHeaderStatus,
            this.columnHeaderTotalPacketsIn,
            this.columnHeaderTotalPacketsOut,
            this.columnHeaderTotalBytesIn,
            this.columnHeaderTotalBytesOut,
            this.columnHeaderBufferUsageIn,
            this.columnHeaderBufferUsageOut,
            this.columnHeaderLastError});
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
            this.listView.RetrieveVirtualItem += new System.Windows.Forms.RetrieveVirtualItemEventHandler(this.listView_RetrieveVirtualItem);
            // 
            // columnHeaderDriverName
            // 
            resources.ApplyResources(this.columnHeaderDriverName, "columnHeaderDriverName");
            // 
            // columnHeaderStationName
            // 
            resources.ApplyResources(this.columnHeaderStationName, "columnHeaderStationName");
            // 
            // columnHeaderStatus
            // 
            resources.ApplyResources(this.columnHeaderStatus, "columnHeaderStatus");
            // 
            // columnHeaderTotalPacketsIn
            // 
            resources.ApplyResources(this.columnHeaderTotalPacketsIn, "columnHeaderTotalPacketsIn");
            // 
            // columnHeaderTotalPacketsOut
            // 
            resources.ApplyResources(this.columnHeaderTotalPacketsOut, "columnHeaderTotalPacketsOut");
            // 
            // columnHeaderTotalBytesIn
            // 
            resources.ApplyResources(this.columnHeaderTotalBytesIn, "columnHeaderTotalBytesIn");
            // 
            // columnHeaderTotalBytesOut
            // 
            resources.ApplyResources(this.columnHeaderTotalBytesOut, "columnHeaderTotalBytesOut");
            // 
            // columnHeaderBufferUsageIn
            // 
            resources.ApplyResources(this.columnHeaderBufferUsageIn, "columnHeaderBufferUsageIn");
            // 
            // columnHeaderBufferUsageOut
            // 
            resources.ApplyResources(this.columnHeaderBufferUsageOut, "columnHeaderBufferUsageOut");
            // 
            // columnHeaderLastError
            // 
            resources.ApplyResources(this.columnHeaderLastError, "columnHeaderLastError");
            // 
            // cultureManager
            // 
            this.cultureManager.ManagedControl = this;
            // 
            // DriverStatusControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.listView);
            this.Name = "DriverStatusControl";
            this.ResumeLayout(false);

        }

        #endregion

        private ListViewNoFlicker listView;
        private System.Windows.Forms.ColumnHeader columnHeaderDriverName;
        private System.Windows.Forms.ColumnHeader columnHeaderTotalPacketsOut;
        private System.Windows.Forms.ColumnHeader columnHeaderBufferUsageIn;
        private System.Windows.Forms.Timer autoTimer;
        private CultureManager cultureManager;
        private System.Windows.Forms.ColumnHeader columnHeaderTotalPacketsIn;
        private System.Windows.Forms.ColumnHeader columnHeaderBufferUsageOut;
        private System.Windows.Forms.ColumnHeader columnHeaderStationName;
        private System.Windows.Forms.ColumnHeader columnHeaderStatus;
        private System.Windows.Forms.ColumnHeader columnHeaderTotalBytesIn;
        private System.Windows.Forms.ColumnHeader columnHeaderTotalBytesOut;
        private System.Windows.Forms.ColumnHeader columnHeaderLastError;
    }
}
