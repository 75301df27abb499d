using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace IGSS
{
    partial class CtrlDashboardUI
    {
        private System.ComponentModel.IContainer components = null;
        private ListViewNoFlicker listViewDashboards;
        private System.Windows.Forms.ImageList imageListDashboardLarge;
        private System.Windows.Forms.ImageList imageListDashboardSmall;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripList;
        private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem menuViewTile;
        private System.Windows.Forms.ToolStripMenuItem menuViewList;
        private System.Windows.Forms.ToolStripMenuItem menuViewLarge;
        private System.Windows.Forms.ToolStripMenuItem menuViewSmall;
        private System.Windows.Forms.ToolStripMenuItem sortToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem menuSortAsc;
        private System.Windows.Forms.ToolStripMenuItem menuSortDesc;
        private System.Windows.Forms.ToolStripMenuItem menuSortNone;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem menuExecute;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem menuModify;
        private System.Windows.Forms.ToolStripMenuItem menuAdd;
        private System.Windows.Forms.ToolStripMenuItem menuRename;
        private System.Windows.Forms.ToolStripMenuItem menuDelete;
        private System.Windows.Forms.Timer updateTimer;

        protected override void Dispose(bool disposing)
        {
            // The finalizer is suppressed so destroy runs once on this path, also when the
            // hosting form disposes the control.
            if (disposing)
            {
                GC.SuppressFinalize(this);
                destroy();
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtrlDashboardUI));
            this.listViewDashboards = new ListViewNoFlicker();
            this.imageListDashboardLarge = new System.Windows.Forms.ImageList(this.components);
            this.imageListDashboardSmall = new System.Windows.Forms.ImageList(this.components);
            this.contextMenuStripList = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuViewTile = new System.Windows.Forms.ToolStripMenuItem();
            this.menuViewList = new System.Windows.Forms.ToolStripMenuItem();
            this.menuViewLarge = new System.Windows.Forms.ToolStripMenuItem();
            this.menuViewSmall = new System.Windows.Forms.ToolStripMenuItem();
            this.sortToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSortAsc = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSortDesc = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSortNone = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuExecute = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.menuModify = new System.Windows.Forms.ToolStripMenuItem();
            this.menuAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.menuRename = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.updateTimer = new System.Windows.Forms.Timer(this.components);
            this.contextMenuStripList.SuspendLayout();
            this.SuspendLayout();
            // 
            // listViewDashboards
            // 
            resources.ApplyResources(this.listViewDashboards, "listViewDashboards");
            this.listViewDashboards.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listViewDashboards.LargeImageList = this.imageListDashboardLarge;
            this.listViewDashboards.MultiSelect = false;
            this.listViewDashboards.Name = "listViewDashboards";
            this.listViewDashboards.SmallImageList = this.imageListDashboardSmall;
            this.listViewDashboards.UseCompatibleStateImageBehavior = false;
            this.listViewDashboards.View = System.Windows.Forms.View.Tile;
            this.listViewDashboards.SelectedIndexChanged += new System.EventHandler(this.listViewDashboards_SelectedIndexChanged);
            this.listViewDashboards.DoubleClick += new System.EventHandler(this.listViewDashboards_DoubleClick);
            this.listViewDashboards.MouseUp += new System.Windows.Forms.MouseEventHandler(this.listViewDashboards_MouseUp);
            this.listViewDashboards.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listViewDashboards_KeyDown);
            // 
            // imageListDashboardLarge
            // 
            this.imageListDashboardLarge.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            resources.ApplyResources(this.imageListDashboardLarge, "imageListDashboardLarge");
            this.imageListDashboardLarge.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // imageListDashboardSmall
            // 
            this.imageListDashboardSmall.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            resources.ApplyResources(this.imageListDashboardSmall, "imageListDashboardSmall");
            this.imageListDashboardSmall.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // contextMenuStripList
            // 
            this.contextMenuStripList.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.viewToolStripMenuItem,
            this.sortToolStripMenuItem,
            this.toolStripSeparator1,
            this.menuExecute,
            this.toolStripSeparator2,
            this.menuModify,
            this.menuAdd,
            this.menuRename,
            this.menuDelete});
            this.contextMenuStripList.Name = "contextMenuStripList";
            resources.ApplyResources(this.contextMenuStripList, "contextMenuStripList");
            // 
            // viewToolStripMenuItem
            // 
            this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuViewTile,
            this.menuViewList,
            this.menuViewLarge,
            this.menuViewSmall});
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            resources.ApplyResources(this.viewToolStripMenuItem, "viewToolStripMenuItem");
            // 
            // menuViewTile
            // 
            this.menuViewTile.Name = "menuViewTile";
            resources.ApplyResources(this.menuViewTile, "menuViewTile");
            this.menuViewTile.Click += new System.EventHandler(this.menuViewTile_Click);
            // 
            // menuViewList
            // 
            this.menuViewList.Name = "menuViewList";
            resources.ApplyResources(this.menuViewList, "menuViewList");
            this.menuViewList.Click += new System.EventHandler(this.menuViewList_Click);
            // 
            // menuViewLarge
            // 
            this.menuViewLarge.Name = "menuViewLarge";
            resources.ApplyResources(this.menuViewLarge, "menuViewLarge");
            this.menuViewLarge.Click += new System.EventHandler(this.menuViewBig_Click);
            // 
            // menuViewSmall
            // 
            this.menuViewSmall.Name = "menuViewSmall";
            resources.ApplyResources(this.menuViewSmall, "menuViewSmall");
            this.menuViewSmall.Click += new System.EventHandler(this.menuViewSmall_Click);
            // 
            // sortToolStripMenuItem
            // 
            this.sortToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuSortAsc,
            this.menuSortDesc,
            this.menuSortNone});
            this.sortToolStripMenuItem.Name = "sortToolStripMenuItem";
            resources.ApplyResources(this.sortToolStripMenuItem, "sortToolStripMenuItem");
            // 
            // menuSortAsc
            // 
            this.menuSortAsc.Name = "menuSortAsc";
            resources.ApplyResources(this.menuSortAsc, "menuSortAsc");
            this.menuSortAsc.Click += new System.EventHandler(this.menuSortAsc_Click);
            // 
            // menuSortDesc
            // 
            this.menuSortDesc.Name = "menuSortDesc";
            resources.ApplyResources(this.menuSortDesc, "menuSortDesc");
            this.menuSortDesc.Click += new System.EventHandler(this.menuSortDesc_Click);
            // 
            // menuSortNone
            // 
            this.menuSortNone.Name = "menuSortNone";
            resources.ApplyResources(this.menuSortNone, "menuSortNone");
            this.menuSortNone.Click += new System.EventHandler(this.menuSortNone_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // menuExecute
            // 
            this.menuExecute.Name = "menuExecute";
            resources.ApplyResources(this.menuExecute, "menuExecute");
            this.menuExecute.Click += new System.EventHandler(this.menuExecute_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // menuModify
            // 
            this.menuModify.Name = "menuModify";
            resources.ApplyResources(this.menuModify, "menuModify");
            this.menuModify.Click += new System.EventHandler(this.menuModify_Click);
            // 
            // menuAdd
            // 
            this.menuAdd.Name = "menuAdd";
            resources.ApplyResources(this.menuAdd, "menuAdd");
            this.menuAdd.Click += new System.EventHandler(this.menuAdd_Click);
            // 
            // menuRename
            // 
            this.menuRename.Name = "menuRename";
            resources.ApplyResources(this.menuRename, "menuRename");
            this.menuRename.Click += new System.EventHandler(this.menuRename_Click);
            // 
            // menuDelete
            // 
            this.menuDelete.Name = "menuDelete";
            resources.ApplyResources(this.menuDelete, "menuDelete");
            this.menuDelete.Click += new System.EventHandler(this.menuDelete_Click);
            // 
            // updateTimer
            // 
            this.updateTimer.Tick += new System.EventHandler(this.updateTimer_Tick);
            // 
            // CtrlDashboardUI
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.listViewDashboards);
            this.Name = "CtrlDashboardUI";
            this.Load += new System.EventHandler(this.DashboardUIctrl_Load);
            this.contextMenuStripList.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
