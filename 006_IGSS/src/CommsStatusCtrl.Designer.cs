namespace IGSS
{
    partial class CommsStatusCtrl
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CommsStatusCtrl));
            this.statusText = new System.Windows.Forms.TextBox();
            this.cultureManager = new CultureManager(this.components);
            this.SuspendLayout();
            // 
            // statusText
            // 
            this.statusText.BackColor = System.Drawing.SystemColors.Window;
            this.statusText.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.statusText.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.statusText, "statusText");
            this.statusText.Name = "statusText";
            this.statusText.ReadOnly = true;
            this.statusText.ShortcutsEnabled = false;
            // 
            // cultureManager
            // 
            this.cultureManager.ManagedControl = this;
            this.cultureManager.UICultureChanged += new CultureManager.CultureChangedHandler(this.cultureManager_UICultureChanged);
            // 
            // CommsStatusCtrl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.statusText);
            this.Name = "CommsStatusCtrl";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox statusText;
        private CultureManager cultureManager;
    }
}
