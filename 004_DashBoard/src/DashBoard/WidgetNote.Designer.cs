namespace DashBoard
{
  partial class WidgetNote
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WidgetNote));
            this.richTextBox = new IGSS.RichTextBoxEx();
            this.timerUpdate = new System.Windows.Forms.Timer(this.components);
            this.timerPollFile = new System.Windows.Forms.Timer(this.components);
            this.cultureManager = new IGSS.CultureManager(this.components);
            this.SuspendLayout();
            // 
            // richTextBox
            // 
            this.richTextBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            resources.ApplyResources(this.richTextBox, "richTextBox");
            this.richTextBox.ForeColor = System.Drawing.Color.Blue;
            this.richTextBox.Name = "richTextBox";
            this.richTextBox.TextChanged += new System.EventHandler(this.richTextBox_TextChanged);
            // 
            // timerUpdate
            // 
            this.timerUpdate.Tick += new System.EventHandler(this.timerUpdate_Tick);
            // 
            // timerPollFile
            // 
            this.timerPollFile.Tick += new System.EventHandler(this.timerPollFile_Tick);
            // 
            // cultureManager
            // 
            this.cultureManager.ManagedControl = this;
            // 
            // WidgetNote
            // 
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.Controls.Add(this.richTextBox);
            this.Name = "WidgetNote";
            this.Load += new System.EventHandler(this.WidgetNote_Load);
            this.Controls.SetChildIndex(this.richTextBox, 0);
            this.ResumeLayout(false);

    }

    #endregion

    private IGSS.RichTextBoxEx richTextBox;
    private System.Windows.Forms.Timer timerUpdate;
        private System.Windows.Forms.Timer timerPollFile;
    private IGSS.CultureManager cultureManager;


  }
}
