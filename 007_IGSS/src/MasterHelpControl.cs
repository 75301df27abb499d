namespace IGSS
{
	using DevComponents.AdvTree;
	using IGSS.Properties;
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Resources;
	using System.Windows.Forms;

	public class MasterHelpControl : UserControl
	{
		private IContainer components;
		private AdvTree helpTree;
		private Node nodeSuperviseAndControlCategory;
		private Node nodeSuperviseHelp;
		private DevComponents.DotNetBar.ElementStyle elementStyle;
		private Node nodeAlarmHelp;
		private Node nodeDashboardHelp;
		private Node nodeMaintenanceHelp;
		private DevComponents.DotNetBar.ElementStyle categoryStyle;
		private Node nodeDesignAndSetupCategory;
		private Node nodeSystemConfigurationHelp;
		private Node nodeDefinitionHelp;
		private Node nodeCheckAndInstallHelp;
		private Node nodeReportsCategory;
		private Node nodeReportsHelp;
		private Node nodeAlarmNotificationCategory;
		private Node nodeNotifierHelp;
		private Node nodeSecurityAndTrackingCategory;
		private Node nodeAuditTrailHelp;
		private Node nodeUserAdministrationHelp;
		private Node nodeDriverCategory;
		private Node nodeEventDrivenHelp;
		private Node nodeSimulatorHelp;
		private Node nodeAdvancedDesignCategory;
		private Node nodeInterfacesHelp;
		private Node nodeJobSchedulerHelp;
		private Node nodeUpdatingProjectsCategory;
		private Node nodeConvertHelp;
		private NodeConnector nodeConnector;
		private DevComponents.DotNetBar.ElementStyle selectedStyle;
		private Node nodeWinPagerHelp;
		private Node node2;
		private Node node1;
		private Node nodeDriverDocumentation;

		public MasterHelpControl()
		{
			this.InitializeComponent();
			foreach (Node node in this.helpTree.Nodes)
			{
				node.Text = node.Text + "  ";
				foreach (Node node2 in node.Nodes)
				{
					node2.Text = node2.Text + "  ";
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private string getNodeHelpFile(Node theNode)
		{
			string helpFile;
			string masterMode;
			this.getNodeStrings(theNode, out masterMode, out helpFile);
			return helpFile;
		}

		private string getNodeMasterMode(Node theNode)
		{
			string helpFile;
			string masterMode;
			this.getNodeStrings(theNode, out masterMode, out helpFile);
			return masterMode;
		}

		/// <summary>
		/// Splits at the first semicolon, so "RD;Dashboard.chm" gives masterMode "RD" and helpFile
		/// "Dashboard.chm", and any later semicolons stay in helpFile. With no semicolon both are
		/// empty, so the entry is hidden in every mode and opens nothing.
		/// </summary>
		private void getNodeStrings(Node theNode, out string masterMode, out string helpFile)
		{
			int index = theNode.TagString.IndexOf(';');
			if (index < 0)
			{
				masterMode = "";
				helpFile = "";
			}
			else
			{
				masterMode = theNode.TagString.Substring(0, index);
				helpFile = theNode.TagString.Substring(index + 1);
			}
		}

		private void helpTree_BeforeCollapse(object sender, AdvTreeNodeCancelEventArgs e)
		{
			// Category expand buttons are hidden, and cancelling here also blocks keyboard or
			// programmatic collapse.
			e.Cancel = true;
		}

		private void helpTree_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Enter arrives as '\r'; marking it handled stops any further default processing of
			// the key.
			if (e.KeyChar == '\r')
			{
				this.showSelectedHelpFile();
				e.Handled = true;
			}
		}

		private void helpTree_NodeDoubleClick(object sender, TreeNodeMouseEventArgs e)
		{
			this.showSelectedHelpFile();
		}

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(MasterHelpControl));
			this.helpTree = new AdvTree();
			this.nodeDesignAndSetupCategory = new Node();
			this.nodeSystemConfigurationHelp = new Node();
			this.elementStyle = new DevComponents.DotNetBar.ElementStyle();
			this.nodeDefinitionHelp = new Node();
			this.nodeCheckAndInstallHelp = new Node();
			this.categoryStyle = new DevComponents.DotNetBar.ElementStyle();
			this.nodeSuperviseAndControlCategory = new Node();
			this.nodeSuperviseHelp = new Node();
			this.nodeAlarmHelp = new Node();
			this.nodeDashboardHelp = new Node();
			this.nodeMaintenanceHelp = new Node();
			this.nodeReportsCategory = new Node();
			this.nodeReportsHelp = new Node();
			this.nodeAlarmNotificationCategory = new Node();
			this.nodeNotifierHelp = new Node();
			this.nodeWinPagerHelp = new Node();
			this.nodeSecurityAndTrackingCategory = new Node();
			this.nodeAuditTrailHelp = new Node();
			this.nodeUserAdministrationHelp = new Node();
			this.nodeDriverCategory = new Node();
			this.nodeEventDrivenHelp = new Node();
			this.nodeSimulatorHelp = new Node();
			this.nodeDriverDocumentation = new Node();
			this.nodeAdvancedDesignCategory = new Node();
			this.nodeInterfacesHelp = new Node();
			this.nodeJobSchedulerHelp = new Node();
			this.nodeUpdatingProjectsCategory = new Node();
			this.nodeConvertHelp = new Node();
			this.nodeConnector = new NodeConnector();
			this.selectedStyle = new DevComponents.DotNetBar.ElementStyle();
			this.node2 = new Node();
			this.node1 = new Node();
			this.helpTree.BeginInit();
			this.SuspendLayout();
			this.helpTree.AccessibleRole = AccessibleRole.Outline;
			this.helpTree.AllowDrop = true;
			this.helpTree.AllowUserToResizeColumns = false;
			this.helpTree.BackColor = SystemColors.Window;
			this.helpTree.BackgroundStyle.Class = "TreeBorderKey";
			this.helpTree.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.helpTree.ColumnsVisible = false;
			resources.ApplyResources(this.helpTree, "helpTree");
			this.helpTree.ExpandWidth = 2;
			this.helpTree.GridColumnLines = false;
			this.helpTree.Indent = 0x1c;
			this.helpTree.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
			this.helpTree.Name = "helpTree";
			this.helpTree.Nodes.AddRange(new Node[] { this.nodeDesignAndSetupCategory, this.nodeSuperviseAndControlCategory, this.nodeReportsCategory, this.nodeAlarmNotificationCategory, this.nodeSecurityAndTrackingCategory, this.nodeDriverCategory, this.nodeAdvancedDesignCategory, this.nodeUpdatingProjectsCategory });
			this.helpTree.NodesConnector = this.nodeConnector;
			this.helpTree.NodeSpacing = 0;
			this.helpTree.NodeStyle = this.categoryStyle;
			this.helpTree.NodeStyleSelected = this.selectedStyle;
			this.helpTree.PathSeparator = ";";
			this.helpTree.SelectionBox = false;
			this.helpTree.Styles.Add(this.categoryStyle);
			this.helpTree.Styles.Add(this.elementStyle);
			this.helpTree.Styles.Add(this.selectedStyle);
			this.helpTree.NodeDoubleClick += new TreeNodeMouseEventHandler(this.helpTree_NodeDoubleClick);
			this.helpTree.BeforeCollapse += new AdvTreeNodeCancelEventHandler(this.helpTree_BeforeCollapse);
			this.helpTree.KeyPress += new KeyPressEventHandler(this.helpTree_KeyPress);
			this.nodeDesignAndSetupCategory.Expanded = true;
			this.nodeDesignAndSetupCategory.ExpandVisibility = eNodeExpandVisibility.Hidden;
			this.nodeDesignAndSetupCategory.Image = (Image)resources.GetObject("nodeDesignAndSetupCategory.Image");
			this.nodeDesignAndSetupCategory.Name = "nodeDesignAndSetupCategory";
			this.nodeDesignAndSetupCategory.Nodes.AddRange(new Node[] { this.nodeSystemConfigurationHelp, this.nodeDefinitionHelp, this.nodeCheckAndInstallHelp });
			this.nodeDesignAndSetupCategory.Style = this.categoryStyle;
			resources.ApplyResources(this.nodeDesignAndSetupCategory, "nodeDesignAndSetupCategory");
			this.nodeSystemConfigurationHelp.Expanded = true;
			this.nodeSystemConfigurationHelp.Image = (Image)resources.GetObject("nodeSystemConfigurationHelp.Image");
			this.nodeSystemConfigurationHelp.Name = "nodeSystemConfigurationHelp";
			this.nodeSystemConfigurationHelp.Style = this.elementStyle;
			this.nodeSystemConfigurationHelp.TagString = "DN;Sysconfig.chm";
			resources.ApplyResources(this.nodeSystemConfigurationHelp, "nodeSystemConfigurationHelp");
			this.elementStyle.Class = "";
			this.elementStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.elementStyle.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.elementStyle.Name = "elementStyle";
			this.nodeDefinitionHelp.Expanded = true;
			this.nodeDefinitionHelp.Image = (Image)resources.GetObject("nodeDefinitionHelp.Image");
			this.nodeDefinitionHelp.Name = "nodeDefinitionHelp";
			this.nodeDefinitionHelp.Style = this.elementStyle;
			this.nodeDefinitionHelp.TagString = "D;Def.chm";
			resources.ApplyResources(this.nodeDefinitionHelp, "nodeDefinitionHelp");
			this.nodeCheckAndInstallHelp.Expanded = true;
			this.nodeCheckAndInstallHelp.Image = (Image)resources.GetObject("nodeCheckAndInstallHelp.Image");
			this.nodeCheckAndInstallHelp.Name = "nodeCheckAndInstallHelp";
			this.nodeCheckAndInstallHelp.Style = this.elementStyle;
			this.nodeCheckAndInstallHelp.TagString = "D;chelm.chm";
			resources.ApplyResources(this.nodeCheckAndInstallHelp, "nodeCheckAndInstallHelp");
			this.categoryStyle.Class = "";
			this.categoryStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.categoryStyle.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.categoryStyle.Name = "categoryStyle";
			this.categoryStyle.TextColor = SystemColors.ControlText;
			this.nodeSuperviseAndControlCategory.Expanded = true;
			this.nodeSuperviseAndControlCategory.ExpandVisibility = eNodeExpandVisibility.Hidden;
			this.nodeSuperviseAndControlCategory.Image = (Image)resources.GetObject("nodeSuperviseAndControlCategory.Image");
			this.nodeSuperviseAndControlCategory.Name = "nodeSuperviseAndControlCategory";
			this.nodeSuperviseAndControlCategory.Nodes.AddRange(new Node[] { this.nodeSuperviseHelp, this.nodeAlarmHelp, this.nodeDashboardHelp, this.nodeMaintenanceHelp });
			this.nodeSuperviseAndControlCategory.Style = this.categoryStyle;
			resources.ApplyResources(this.nodeSuperviseAndControlCategory, "nodeSuperviseAndControlCategory");
			this.nodeSuperviseHelp.Expanded = true;
			this.nodeSuperviseHelp.Image = (Image)resources.GetObject("nodeSuperviseHelp.Image");
			this.nodeSuperviseHelp.Name = "nodeSuperviseHelp";
			this.nodeSuperviseHelp.Style = this.elementStyle;
			this.nodeSuperviseHelp.TagString = "R;Run.chm";
			resources.ApplyResources(this.nodeSuperviseHelp, "nodeSuperviseHelp");
			this.nodeAlarmHelp.Expanded = true;
			this.nodeAlarmHelp.Image = (Image)resources.GetObject("nodeAlarmHelp.Image");
			this.nodeAlarmHelp.Name = "nodeAlarmHelp";
			this.nodeAlarmHelp.Style = this.elementStyle;
			this.nodeAlarmHelp.TagString = "R;Alm.chm";
			resources.ApplyResources(this.nodeAlarmHelp, "nodeAlarmHelp");
			this.nodeDashboardHelp.Expanded = true;
			this.nodeDashboardHelp.Image = (Image)resources.GetObject("nodeDashboardHelp.Image");
			this.nodeDashboardHelp.Name = "nodeDashboardHelp";
			this.nodeDashboardHelp.Style = this.elementStyle;
			this.nodeDashboardHelp.TagString = "RD;Dashboard.chm";
			resources.ApplyResources(this.nodeDashboardHelp, "nodeDashboardHelp");
			this.nodeMaintenanceHelp.Expanded = true;
			this.nodeMaintenanceHelp.Image = (Image)resources.GetObject("nodeMaintenanceHelp.Image");
			this.nodeMaintenanceHelp.Name = "nodeMaintenanceHelp";
			this.nodeMaintenanceHelp.Style = this.elementStyle;
			this.nodeMaintenanceHelp.TagString = "RD;Maintenance.chm";
			resources.ApplyResources(this.nodeMaintenanceHelp, "nodeMaintenanceHelp");
			this.nodeReportsCategory.Expanded = true;
			this.nodeReportsCategory.ExpandVisibility = eNodeExpandVisibility.Hidden;
			this.nodeReportsCategory.Image = (Image)resources.GetObject("nodeReportsCategory.Image");
			this.nodeReportsCategory.Name = "nodeReportsCategory";
			this.nodeReportsCategory.Nodes.AddRange(new Node[] { this.nodeReportsHelp });
			this.nodeReportsCategory.Style = this.categoryStyle;
			resources.ApplyResources(this.nodeReportsCategory, "nodeReportsCategory");
			this.nodeReportsHelp.Expanded = true;
			this.nodeReportsHelp.Image = (Image)resources.GetObject("nodeReportsHelp.Image");
			this.nodeReportsHelp.Name = "nodeReportsHelp";
			this.nodeReportsHelp.Style = this.elementStyle;
			this.nodeReportsHelp.TagString = "RD;Report.chm";
			resources.ApplyResources(this.nodeReportsHelp, "nodeReportsHelp");
			this.nodeAlarmNotificationCategory.Expanded = true;
			this.nodeAlarmNotificationCategory.ExpandVisibility = eNodeExpandVisibility.Hidden;
			this.nodeAlarmNotificationCategory.Image = (Image)resources.GetObject("nodeAlarmNotificationCategory.Image");
			this.nodeAlarmNotificationCategory.Name = "nodeAlarmNotificationCategory";
			this.nodeAlarmNotificationCategory.Nodes.AddRange(new Node[] { this.nodeNotifierHelp, this.nodeWinPagerHelp });
			this.nodeAlarmNotificationCategory.Style = this.categoryStyle;
			resources.ApplyResources(this.nodeAlarmNotificationCategory, "nodeAlarmNotificationCategory");
			this.nodeNotifierHelp.Expanded = true;
			this.nodeNotifierHelp.Image = (Image)resources.GetObject("nodeNotifierHelp.Image");
			this.nodeNotifierHelp.Name = "nodeNotifierHelp";
			this.nodeNotifierHelp.Style = this.elementStyle;
			this.nodeNotifierHelp.TagString = "RD;Notifier.chm";
			resources.ApplyResources(this.nodeNotifierHelp, "nodeNotifierHelp");
			this.nodeWinPagerHelp.Expanded = true;
			this.nodeWinPagerHelp.Image = (Image)resources.GetObject("nodeWinPagerHelp.Image");
			this.nodeWinPagerHelp.Name = "nodeWinPagerHelp";
			this.nodeWinPagerHelp.Style = this.elementStyle;
			this.nodeWinPagerHelp.TagString = "RD;WinPager.chm";
			resources.ApplyResources(this.nodeWinPagerHelp, "nodeWinPagerHelp");
			this.nodeSecurityAndTrackingCategory.Expanded = true;
			this.nodeSecurityAndTrackingCategory.ExpandVisibility = eNodeExpandVisibility.Hidden;
			this.nodeSecurityAndTrackingCategory.Image = (Image)resources.GetObject("nodeSecurityAndTrackingCategory.Image");
			this.nodeSecurityAndTrackingCategory.Name = "nodeSecurityAndTrackingCategory";
			this.nodeSecurityAndTrackingCategory.Nodes.AddRange(new Node[] { this.nodeAuditTrailHelp, this.nodeUserAdministrationHelp });
			this.nodeSecurityAndTrackingCategory.Style = this.categoryStyle;
			resources.ApplyResources(this.nodeSecurityAndTrackingCategory, "nodeSecurityAndTrackingCategory");
			this.nodeAuditTrailHelp.Expanded = true;
			this.nodeAuditTrailHelp.Image = (Image)resources.GetObject("nodeAuditTrailHelp.Image");
			this.nodeAuditTrailHelp.Name = "nodeAuditTrailHelp";
			this.nodeAuditTrailHelp.Style = this.elementStyle;
			this.nodeAuditTrailHelp.TagString = "RD;AuditTrail.chm";
			resources.ApplyResources(this.nodeAuditTrailHelp, "nodeAuditTrailHelp");
			this.nodeUserAdministrationHelp.Expanded = true;
			this.nodeUserAdministrationHelp.Image = (Image)resources.GetObject("nodeUserAdministrationHelp.Image");
			this.nodeUserAdministrationHelp.Name = "nodeUserAdministrationHelp";
			this.nodeUserAdministrationHelp.Style = this.elementStyle;
			this.nodeUserAdministrationHelp.TagString = "D;UserAdm.chm";
			resources.ApplyResources(this.nodeUserAdministrationHelp, "nodeUserAdministrationHelp");
			this.nodeDriverCategory.Expanded = true;
			this.nodeDriverCategory.ExpandVisibility = eNodeExpandVisibility.Hidden;
			this.nodeDriverCategory.Image = (Image)resources.GetObject("nodeDriverCategory.Image");
			this.nodeDriverCategory.Name = "nodeDriverCategory";
			this.nodeDriverCategory.Nodes.AddRange(new Node[] { this.nodeEventDrivenHelp, this.nodeSimulatorHelp, this.nodeDriverDocumentation });
			this.nodeDriverCategory.Style = this.categoryStyle;
			resources.ApplyResources(this.nodeDriverCategory, "nodeDriverCategory");
			this.nodeEventDrivenHelp.Expanded = true;
			this.nodeEventDrivenHelp.Image = (Image)resources.GetObject("nodeEventDrivenHelp.Image");
			this.nodeEventDrivenHelp.Name = "nodeEventDrivenHelp";
			this.nodeEventDrivenHelp.Style = this.elementStyle;
			this.nodeEventDrivenHelp.TagString = "D;Drvevent.chm";
			resources.ApplyResources(this.nodeEventDrivenHelp, "nodeEventDrivenHelp");
			this.nodeSimulatorHelp.Expanded = true;
			this.nodeSimulatorHelp.Image = (Image)resources.GetObject("nodeSimulatorHelp.Image");
			this.nodeSimulatorHelp.Name = "nodeSimulatorHelp";
			this.nodeSimulatorHelp.Style = this.elementStyle;
			this.nodeSimulatorHelp.TagString = "D;7Ttcpmon.chm";
			resources.ApplyResources(this.nodeSimulatorHelp, "nodeSimulatorHelp");
			this.nodeDriverDocumentation.Expanded = true;
			this.nodeDriverDocumentation.Image = (Image)resources.GetObject("nodeDriverDocumentation.Image");
			this.nodeDriverDocumentation.Name = "nodeDriverDocumentation";
			this.nodeDriverDocumentation.Style = this.categoryStyle;
			this.nodeDriverDocumentation.TagString = "D;http://www.vendor-docs.example/support/plc-driver-documentation.aspx";
			resources.ApplyResources(this.nodeDriverDocumentation, "nodeDriverDocumentation");
			this.nodeAdvancedDesignCategory.Expanded = true;
			this.nodeAdvancedDesignCategory.ExpandVisibility = eNodeExpandVisibility.Hidden;
			this.nodeAdvancedDesignCategory.Image = (Image)resources.GetObject("nodeAdvancedDesignCategory.Image");
			this.nodeAdvancedDesignCategory.Name = "nodeAdvancedDesignCategory";
			this.nodeAdvancedDesignCategory.Nodes.AddRange(new Node[] { this.nodeInterfacesHelp, this.nodeJobSchedulerHelp });
			this.nodeAdvancedDesignCategory.Style = this.categoryStyle;
			resources.ApplyResources(this.nodeAdvancedDesignCategory, "nodeAdvancedDesignCategory");
			this.nodeInterfacesHelp.Expanded = true;
			this.nodeInterfacesHelp.Image = (Image)resources.GetObject("nodeInterfacesHelp.Image");
			this.nodeInterfacesHelp.Name = "nodeInterfacesHelp";
			this.nodeInterfacesHelp.Style = this.elementStyle;
			this.nodeInterfacesHelp.TagString = "D;Interface.chm";
			resources.ApplyResources(this.nodeInterfacesHelp, "nodeInterfacesHelp");
			this.nodeJobSchedulerHelp.Expanded = true;
			this.nodeJobSchedulerHelp.Image = (Image)resources.GetObject("nodeJobSchedulerHelp.Image");
			this.nodeJobSchedulerHelp.Name = "nodeJobSchedulerHelp";
			this.nodeJobSchedulerHelp.Style = this.elementStyle;
			this.nodeJobSchedulerHelp.TagString = "RD;Jobsch.chm";
			resources.ApplyResources(this.nodeJobSchedulerHelp, "nodeJobSchedulerHelp");
			this.nodeUpdatingProjectsCategory.Expanded = true;
			this.nodeUpdatingProjectsCategory.ExpandVisibility = eNodeExpandVisibility.Hidden;
			this.nodeUpdatingProjectsCategory.Image = (Image)resources.GetObject("nodeUpdatingProjectsCategory.Image");
			this.nodeUpdatingProjectsCategory.Name = "nodeUpdatingProjectsCategory";
			this.nodeUpdatingProjectsCategory.Nodes.AddRange(new Node[] { this.nodeConvertHelp });
			this.nodeUpdatingProjectsCategory.Style = this.categoryStyle;
			resources.ApplyResources(this.nodeUpdatingProjectsCategory, "nodeUpdatingProjectsCategory");
			this.nodeConvertHelp.Expanded = true;
			this.nodeConvertHelp.Image = (Image)resources.GetObject("nodeConvertHelp.Image");
			this.nodeConvertHelp.Name = "nodeConvertHelp";
			this.nodeConvertHelp.Style = this.elementStyle;
			this.nodeConvertHelp.TagString = "DN;Convert.chm";
			resources.ApplyResources(this.nodeConvertHelp, "nodeConvertHelp");
			this.nodeConnector.LineColor = SystemColors.ControlText;
			this.nodeConnector.LineWidth = 0;
			this.selectedStyle.BackColor = Color.FromArgb(0x33, 0x99, 0xff);
			this.selectedStyle.Class = "";
			this.selectedStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.selectedStyle.Name = "selectedStyle";
			this.selectedStyle.TextColor = SystemColors.Window;
			this.node2.Expanded = true;
			this.node2.Image = (Image)resources.GetObject("node2.Image");
			this.node2.Name = "node2";
			this.node2.Style = this.elementStyle;
			this.node2.TagString = "D;7Ttcpmon.chm";
			resources.ApplyResources(this.node2, "node2");
			this.node1.Expanded = true;
			this.node1.Image = (Image)resources.GetObject("node1.Image");
			this.node1.Name = "node1";
			this.node1.Style = this.elementStyle;
			this.node1.TagString = "D;Drvevent.chm";
			resources.ApplyResources(this.node1, "node1");
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.helpTree);
			this.Name = "MasterHelpControl";
			this.helpTree.EndInit();
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Letters match as follows: "A" shows in every mode, "D" in DESIGN, "R" in RUNTIME and "N"
		/// in NO_PROJECT. For example, "DN;Convert.chm" shows in DESIGN and NO_PROJECT but not in
		/// RUNTIME. A category is visible only if at least one child is.
		/// </summary>
		public void makeHelpAvailableForMasterMode(MASTERMODE masterMode)
		{
			bool isRuntime = masterMode == MASTERMODE.RUNTIME;
			bool isDesign = masterMode == MASTERMODE.DESIGN;
			bool noProject = masterMode == MASTERMODE.NO_PROJECT;
			// Clearing the selection first means no entry that becomes hidden stays selected for
			// Enter.
			this.helpTree.SelectedNode = null;
			// Batches all the visibility changes into one redraw, which EndUpdate completes.
			this.helpTree.BeginUpdate();
			foreach (Node category in this.helpTree.Nodes)
			{
				bool anyChildVisible = false;
				foreach (Node child in category.Nodes)
				{
					string nodeMasterMode = this.getNodeMasterMode(child);
					if (nodeMasterMode.Contains("A"))
					{
						child.Visible = true;
					}
					else if (nodeMasterMode.Contains("D") && isDesign)
					{
						child.Visible = true;
					}
					else if (nodeMasterMode.Contains("R") && isRuntime)
					{
						child.Visible = true;
					}
					else if (nodeMasterMode.Contains("N") && noProject)
					{
						child.Visible = true;
					}
					else
					{
						child.Visible = false;
					}
					anyChildVisible |= child.Visible;
				}
				category.Visible = anyChildVisible;
			}
			this.helpTree.EndUpdate();
		}

		private void showSelectedHelpFile()
		{
			if (this.helpTree.SelectedNode != null)
			{
				string nodeHelpFile = this.getNodeHelpFile(this.helpTree.SelectedNode);
				if (!StringUtils.IsEmpty(nodeHelpFile))
				{
					if (nodeHelpFile.StartsWith("http://"))
					{
						InternetUtils.openWebBrowser(nodeHelpFile);
					}
					else if (!IgssHelp.ShowMainHelp(this, nodeHelpFile))
					{
						string title = Resources.IDS_MASTER_TITLE;
						string format = Resources.IDS_ERROR_UNABLE_TO_OPEN_DOCUMENT;
						object[] args = new object[] { IgssHelp.GetHelpFile(nodeHelpFile, "") };
						MessageBoxUtils.showError(title, format, args);
					}
				}
			}
		}
	}
}
