namespace Maintenance
{
    partial class FilterTree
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FilterTree));
            this.TreeView = new DevComponents.AdvTree.AdvTree();
            this.columnHeader1 = new DevComponents.AdvTree.ColumnHeader();
            this.contextMenuFilter = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setAsDefaultToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.nodeActive = new DevComponents.AdvTree.Node();
            this.nodeAll = new DevComponents.AdvTree.Node();
            this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
            this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
            this.cultureManager = new IGSS.CultureManager(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.TreeView)).BeginInit();
            this.contextMenuFilter.SuspendLayout();
            this.SuspendLayout();
            // 
            // TreeView
            // 
            this.TreeView.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.TreeView.AllowDrop = true;
            this.TreeView.AllowUserToResizeColumns = false;
            this.TreeView.BackColor = System.Drawing.SystemColors.Window;
            this.TreeView.BackgroundStyle.Class = "TreeBorderKey";
            this.TreeView.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.TreeView.Columns.Add(this.columnHeader1);
            this.TreeView.ContextMenuStrip = this.contextMenuFilter;
            resources.ApplyResources(this.TreeView, "TreeView");
            this.TreeView.HScrollBarVisible = false;
            this.TreeView.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            this.TreeView.Name = "TreeView";
            this.TreeView.Nodes.AddRange(new DevComponents.AdvTree.Node[] {
            this.nodeActive,
            this.nodeAll});
            this.TreeView.NodesConnector = this.nodeConnector1;
            this.TreeView.NodeStyle = this.elementStyle1;
            this.TreeView.PathSeparator = ";";
            this.TreeView.Styles.Add(this.elementStyle1);
            this.TreeView.DragOver += new System.Windows.Forms.DragEventHandler(this.TreeView_DragOver);
            this.TreeView.QueryContinueDrag += new System.Windows.Forms.QueryContinueDragEventHandler(this.TreeView_QueryContinueDrag);
            this.TreeView.NodeClick += new DevComponents.AdvTree.TreeNodeMouseEventHandler(this.TreeView_NodeClick);
            this.TreeView.DragDrop += new System.Windows.Forms.DragEventHandler(this.TreeView_DragDrop);
            this.TreeView.GiveFeedback += new System.Windows.Forms.GiveFeedbackEventHandler(this.TreeView_GiveFeedback);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Name = "columnHeader1";
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            this.columnHeader1.Width.Relative = 100;
            // 
            // contextMenuFilter
            // 
            this.contextMenuFilter.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.editToolStripMenuItem,
            this.setAsDefaultToolStripMenuItem,
            this.newToolStripMenuItem,
            this.deleteToolStripMenuItem});
            this.contextMenuFilter.Name = "contextMenuFilter";
            resources.ApplyResources(this.contextMenuFilter, "contextMenuFilter");
            this.contextMenuFilter.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuFilter_Opening);
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.Image = Maintenance.Properties.Resources.EditFilter16icon;
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            resources.ApplyResources(this.editToolStripMenuItem, "editToolStripMenuItem");
            this.editToolStripMenuItem.Click += new System.EventHandler(this.editToolStripMenuItem_Click);
            // 
            // setAsDefaultToolStripMenuItem
            // 
            this.setAsDefaultToolStripMenuItem.Name = "setAsDefaultToolStripMenuItem";
            resources.ApplyResources(this.setAsDefaultToolStripMenuItem, "setAsDefaultToolStripMenuItem");
            this.setAsDefaultToolStripMenuItem.Click += new System.EventHandler(this.setAsDefaultToolStripMenuItem_Click);
            // 
            // newToolStripMenuItem
            // 
            this.newToolStripMenuItem.Image = Maintenance.Properties.Resources.Filter16;
            this.newToolStripMenuItem.Name = "newToolStripMenuItem";
            resources.ApplyResources(this.newToolStripMenuItem, "newToolStripMenuItem");
            this.newToolStripMenuItem.Click += new System.EventHandler(this.newToolStripMenuItem_Click);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Image = Maintenance.Properties.Resources.buttonDeleteFilterIcon;
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            resources.ApplyResources(this.deleteToolStripMenuItem, "deleteToolStripMenuItem");
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // nodeActive
            // 
            this.nodeActive.Expanded = true;
            this.nodeActive.Name = "nodeActive";
            resources.ApplyResources(this.nodeActive, "nodeActive");
            this.nodeActive.NodeClick += new System.EventHandler(this.nodeActive_NodeClick);
            // 
            // nodeAll
            // 
            this.nodeAll.Expanded = true;
            this.nodeAll.Name = "nodeAll";
            resources.ApplyResources(this.nodeAll, "nodeAll");
            this.nodeAll.NodeClick += new System.EventHandler(this.nodeAll_NodeClick);
            // 
            // nodeConnector1
            // 
            this.nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
            // 
            // elementStyle1
            // 
            this.elementStyle1.Class = "";
            this.elementStyle1.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyle1.Name = "elementStyle1";
            this.elementStyle1.TextColor = System.Drawing.SystemColors.ControlText;
            // 
            // cultureManager
            // 
            this.cultureManager.ManagedControl = this;
            // 
            // FilterTree
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.TreeView);
            this.Name = "FilterTree";
            ((System.ComponentModel.ISupportInitialize)(this.TreeView)).EndInit();
            this.contextMenuFilter.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private DevComponents.AdvTree.AdvTree TreeView;
        private DevComponents.AdvTree.Node nodeActive;
        private DevComponents.AdvTree.NodeConnector nodeConnector1;
        private DevComponents.DotNetBar.ElementStyle elementStyle1;
        private DevComponents.AdvTree.ColumnHeader columnHeader1;
        private DevComponents.AdvTree.Node nodeAll;
        private System.Windows.Forms.ContextMenuStrip contextMenuFilter;
        private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem setAsDefaultToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem newToolStripMenuItem;
        private IGSS.CultureManager cultureManager;
    }
}
