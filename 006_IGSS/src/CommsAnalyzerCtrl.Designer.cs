namespace IGSS
{
  partial class CommsAnalyzerCtrl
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
    /// Required method for Designer support.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CommsAnalyzerCtrl));
      this.filterPanel = new System.Windows.Forms.Panel();
      this.analyzerPanel = new System.Windows.Forms.Panel();
      this.splitContainer = new System.Windows.Forms.SplitContainer();
      this.commsListBorder = new DevComponents.DotNetBar.PanelEx();
      this.contextPacketMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.menuCreateFilterFromPacket = new System.Windows.Forms.ToolStripMenuItem();
      this.detailsBorder = new DevComponents.DotNetBar.PanelEx();
      this.contextValueMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.menuCreateFilterFromValue = new System.Windows.Forms.ToolStripMenuItem();
      this.statusBorder = new DevComponents.DotNetBar.PanelEx();
      this.packetChangedTimer = new System.Windows.Forms.Timer(this.components);
      this.cultureManager = new CultureManager(this.components);
      this.commsListCtrl = new CommsListCtrl();
      this.commsDataPacketCtrl = new CommsDataPacketCtrl();
      this.commsStatusCtrl = new CommsStatusCtrl();
      this.commsStatisticsCtrl = new CommsStatisticsCtrl();
      this.commsFilterCtrl = new CommsFilterCtrl();
      this.filterPanel.SuspendLayout();
      this.analyzerPanel.SuspendLayout();
      this.splitContainer.Panel1.SuspendLayout();
      this.splitContainer.Panel2.SuspendLayout();
      this.splitContainer.SuspendLayout();
      this.commsListBorder.SuspendLayout();
      this.contextPacketMenu.SuspendLayout();
      this.detailsBorder.SuspendLayout();
      this.contextValueMenu.SuspendLayout();
      this.statusBorder.SuspendLayout();
      this.SuspendLayout();
      // 
      // filterPanel
      // 
      resources.ApplyResources(this.filterPanel, "filterPanel");
      this.filterPanel.Controls.Add(this.commsFilterCtrl);
      this.filterPanel.Name = "filterPanel";
      // 
      // analyzerPanel
      // 
      this.analyzerPanel.Controls.Add(this.splitContainer);
      resources.ApplyResources(this.analyzerPanel, "analyzerPanel");
      this.analyzerPanel.Name = "analyzerPanel";
      // 
      // splitContainer
      // 
      resources.ApplyResources(this.splitContainer, "splitContainer");
      this.splitContainer.Name = "splitContainer";
      // 
      // splitContainer.Panel1
      // 
      this.splitContainer.Panel1.Controls.Add(this.commsListBorder);
      // 
      // splitContainer.Panel2
      // 
      this.splitContainer.Panel2.Controls.Add(this.detailsBorder);
      this.splitContainer.Panel2.Controls.Add(this.statusBorder);
      // 
      // commsListBorder
      // 
      this.commsListBorder.CanvasColor = System.Drawing.SystemColors.Control;
      this.commsListBorder.Controls.Add(this.commsListCtrl);
      resources.ApplyResources(this.commsListBorder, "commsListBorder");
      this.commsListBorder.Name = "commsListBorder";
      this.commsListBorder.Style.Alignment = System.Drawing.StringAlignment.Center;
      this.commsListBorder.Style.BackColor1.Color = System.Drawing.Color.Transparent;
      this.commsListBorder.Style.BackColor2.Color = System.Drawing.Color.Transparent;
      this.commsListBorder.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
      this.commsListBorder.Style.BorderColor.Color = System.Drawing.SystemColors.ControlDark;
      this.commsListBorder.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
      this.commsListBorder.Style.GradientAngle = 90;
      // 
      // contextPacketMenu
      // 
      this.contextPacketMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuCreateFilterFromPacket});
      this.contextPacketMenu.Name = "contextMenu";
      resources.ApplyResources(this.contextPacketMenu, "contextPacketMenu");
      this.contextPacketMenu.Opening += new System.ComponentModel.CancelEventHandler(this.contextPacketMenu_Opening);
      // 
      // menuCreateFilterFromPacket
      // 
      this.menuCreateFilterFromPacket.Name = "menuCreateFilterFromPacket";
      resources.ApplyResources(this.menuCreateFilterFromPacket, "menuCreateFilterFromPacket");
      this.menuCreateFilterFromPacket.Click += new System.EventHandler(this.menuCreateFilterFromPacket_Click);
      // 
      // detailsBorder
      // 
      resources.ApplyResources(this.detailsBorder, "detailsBorder");
      this.detailsBorder.CanvasColor = System.Drawing.SystemColors.Control;
      this.detailsBorder.Controls.Add(this.commsDataPacketCtrl);
      this.detailsBorder.Name = "detailsBorder";
      this.detailsBorder.Style.Alignment = System.Drawing.StringAlignment.Center;
      this.detailsBorder.Style.BackColor1.Color = System.Drawing.Color.Transparent;
      this.detailsBorder.Style.BackColor2.Color = System.Drawing.Color.Transparent;
      this.detailsBorder.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
      this.detailsBorder.Style.BorderColor.Color = System.Drawing.SystemColors.ControlDark;
      this.detailsBorder.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
      this.detailsBorder.Style.GradientAngle = 90;
      // 
      // contextValueMenu
      // 
      this.contextValueMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuCreateFilterFromValue});
      this.contextValueMenu.Name = "contextValueMenu";
      resources.ApplyResources(this.contextValueMenu, "contextValueMenu");
      this.contextValueMenu.Opening += new System.ComponentModel.CancelEventHandler(this.contextValueMenu_Opening);
      // 
      // menuCreateFilterFromValue
      // 
      this.menuCreateFilterFromValue.Name = "menuCreateFilterFromValue";
      resources.ApplyResources(this.menuCreateFilterFromValue, "menuCreateFilterFromValue");
      this.menuCreateFilterFromValue.Click += new System.EventHandler(this.menuCreateFilterFromValue_Click);
      // 
      // statusBorder
      // 
      this.statusBorder.CanvasColor = System.Drawing.SystemColors.Control;
      this.statusBorder.Controls.Add(this.commsStatusCtrl);
      this.statusBorder.Controls.Add(this.commsStatisticsCtrl);
      resources.ApplyResources(this.statusBorder, "statusBorder");
      this.statusBorder.Name = "statusBorder";
      this.statusBorder.Style.Alignment = System.Drawing.StringAlignment.Center;
      this.statusBorder.Style.BackColor1.Color = System.Drawing.Color.Transparent;
      this.statusBorder.Style.BackColor2.Color = System.Drawing.Color.Transparent;
      this.statusBorder.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
      this.statusBorder.Style.BorderColor.Color = System.Drawing.SystemColors.ControlDark;
      this.statusBorder.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
      this.statusBorder.Style.GradientAngle = 90;
      // 
      // packetChangedTimer
      // 
      this.packetChangedTimer.Tick += new System.EventHandler(this.packetChangedTimer_Tick);
      // 
      // cultureManager
      // 
      this.cultureManager.ManagedControl = this;
      // 
      // commsListCtrl
      // 
      this.commsListCtrl.BackColor = System.Drawing.Color.Transparent;
      this.commsListCtrl.ContextMenuStrip = this.contextPacketMenu;
      resources.ApplyResources(this.commsListCtrl, "commsListCtrl");
      this.commsListCtrl.Name = "commsListCtrl";
      this.commsListCtrl.SelectedChangedEvent += new CommsListSelectedChangedEventHandler(this.commsListCtrl_SelectedChangedEvent);
      // 
      // commsDataPacketCtrl
      // 
      this.commsDataPacketCtrl.ContextMenuStrip = this.contextValueMenu;
      resources.ApplyResources(this.commsDataPacketCtrl, "commsDataPacketCtrl");
      this.commsDataPacketCtrl.Name = "commsDataPacketCtrl";
      // 
      // commsStatusCtrl
      // 
      resources.ApplyResources(this.commsStatusCtrl, "commsStatusCtrl");
      this.commsStatusCtrl.Name = "commsStatusCtrl";
      // 
      // commsStatisticsCtrl
      // 
      resources.ApplyResources(this.commsStatisticsCtrl, "commsStatisticsCtrl");
      this.commsStatisticsCtrl.Name = "commsStatisticsCtrl";
      // 
      // commsFilterCtrl
      // 
      resources.ApplyResources(this.commsFilterCtrl, "commsFilterCtrl");
      this.commsFilterCtrl.Name = "commsFilterCtrl";
      // 
      // CommsAnalyzerCtrl
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.SystemColors.Window;
      this.Controls.Add(this.analyzerPanel);
      this.Controls.Add(this.filterPanel);
      this.Name = "CommsAnalyzerCtrl";
      this.filterPanel.ResumeLayout(false);
      this.analyzerPanel.ResumeLayout(false);
      this.splitContainer.Panel1.ResumeLayout(false);
      this.splitContainer.Panel2.ResumeLayout(false);
      this.splitContainer.ResumeLayout(false);
      this.commsListBorder.ResumeLayout(false);
      this.contextPacketMenu.ResumeLayout(false);
      this.detailsBorder.ResumeLayout(false);
      this.contextValueMenu.ResumeLayout(false);
      this.statusBorder.ResumeLayout(false);
      this.ResumeLayout(false);
    }

    #endregion

    private System.Windows.Forms.Panel filterPanel;
    private System.Windows.Forms.Panel analyzerPanel;
    private System.Windows.Forms.SplitContainer splitContainer;
    private DevComponents.DotNetBar.PanelEx commsListBorder;
    private CommsListCtrl commsListCtrl;
    private DevComponents.DotNetBar.PanelEx detailsBorder;
    private DevComponents.DotNetBar.PanelEx statusBorder;
    private CommsStatusCtrl commsStatusCtrl;
    private CommsStatisticsCtrl commsStatisticsCtrl;
    private CommsFilterCtrl commsFilterCtrl;
    private CommsDataPacketCtrl commsDataPacketCtrl;
    private System.Windows.Forms.Timer packetChangedTimer;
    private System.Windows.Forms.ContextMenuStrip contextPacketMenu;
    private System.Windows.Forms.ToolStripMenuItem menuCreateFilterFromPacket;
    private System.Windows.Forms.ContextMenuStrip contextValueMenu;
    private System.Windows.Forms.ToolStripMenuItem menuCreateFilterFromValue;
    private CultureManager cultureManager;
  }
}
