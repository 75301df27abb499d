namespace IGSS
{
    partial class CommsStatisticsCtrl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CommsStatisticsCtrl));
            this.statisticsLabel = new System.Windows.Forms.Label();
            this.cultureManager = new CultureManager(this.components);
            this.SuspendLayout();
            // 
            // statisticsLabel
            // 
            resources.ApplyResources(this.statisticsLabel, "statisticsLabel");
            this.statisticsLabel.Name = "statisticsLabel";
            // 
            // cultureManager
            // 
            this.cultureManager.ManagedControl = this;
            // 
            // CommsStatisticsCtrl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.statisticsLabel);
            this.Name = "CommsStatisticsCtrl";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label statisticsLabel;
        private CultureManager cultureManager;
    }
}
