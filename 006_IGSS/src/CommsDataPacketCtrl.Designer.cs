namespace IGSS
{
  partial class CommsDataPacketCtrl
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CommsDataPacketCtrl));
      this.contentsListView = new ListViewNoFlicker();
      this.wordOffsetColumn = new System.Windows.Forms.ColumnHeader();
      this.binaryColumn = new System.Windows.Forms.ColumnHeader();
      this.decColumn = new System.Windows.Forms.ColumnHeader();
      this.hexColumn = new System.Windows.Forms.ColumnHeader();
      this.externalColumn = new System.Windows.Forms.ColumnHeader();
      this.cultureManager = new CultureManager(this.components);
      this.SuspendLayout();
      // 
      // contentsListView
      // 
      this.contentsListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.contentsListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.wordOffsetColumn,
            this.binaryColumn,
            this.decColumn,
            this.hexColumn,
            this.externalColumn});
      resources.ApplyResources(this.contentsListView, "contentsListView");
      this.contentsListView.FullRowSelect = true;
      this.contentsListView.GridLines = true;
      this.contentsListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
      this.contentsListView.Name = "contentsListView";
      this.contentsListView.UseCompatibleStateImageBehavior = false;
      this.contentsListView.View = System.Windows.Forms.View.Details;
      // 
      // wordOffsetColumn
      // 
      resources.ApplyResources(this.wordOffsetColumn, "wordOffsetColumn");
      // 
      // binaryColumn
      // 
      resources.ApplyResources(this.binaryColumn, "binaryColumn");
      // 
      // decColumn
      // 
      resources.ApplyResources(this.decColumn, "decColumn");
      // 
      // hexColumn
      // 
      resources.ApplyResources(this.hexColumn, "hexColumn");
      // 
      // externalColumn
      // 
      resources.ApplyResources(this.externalColumn, "externalColumn");
      // 
      // cultureManager
      // 
      this.cultureManager.ManagedControl = this;
      // 
      // CommsDataPacketCtrl
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.contentsListView);
      this.Name = "CommsDataPacketCtrl";
      this.ResumeLayout(false);
    }

    #endregion

    private ListViewNoFlicker contentsListView;
    private System.Windows.Forms.ColumnHeader wordOffsetColumn;
    private System.Windows.Forms.ColumnHeader binaryColumn;
    private System.Windows.Forms.ColumnHeader hexColumn;
    private System.Windows.Forms.ColumnHeader externalColumn;
    private System.Windows.Forms.ColumnHeader decColumn;
    private CultureManager cultureManager;
  }
}
