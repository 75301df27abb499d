namespace DashBoard
{
  partial class WidgetLog
  {
    /// <summary> 
    /// Obligatorisk designervariabel.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary> 
    /// Frigør alle anvendte ressourcer.
    /// </summary>
    /// <param name="disposing">sand, hvis managerede ressourcer skal frigøres; ellers falsk.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Komponent Designer genererede kode

    /// <summary> 
    /// Krævet metode til designerunderstøttelse - indhold må ikke ændres med kodeeditoren.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WidgetLog));
      this.cultureManager = new IGSS.CultureManager(this.components);
      this.SuspendLayout();
      // 
      // listView
      // 
      this.listView.AllowColumnReorder = true;
      resources.ApplyResources(this.listView, "listView");
      // 
      // cultureManager
      // 
      this.cultureManager.ManagedControl = this;
      // 
      // WidgetLog
      // 
      resources.ApplyResources(this, "$this");
      this.Name = "WidgetLog";
      this.ResumeLayout(false);
    }

    #endregion

    private IGSS.CultureManager cultureManager;
  }
}
