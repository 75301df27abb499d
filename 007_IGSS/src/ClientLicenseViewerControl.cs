using System;
using System.Windows.Forms;

namespace IGSS
{
    /// <summary>
    /// displays information about the current license file
    /// </summary>
    public class ClientLicenseViewerControl : ClientBaseControl
    {
        private System.ComponentModel.IContainer components;
        private LicenseViewerCtrl licenseViewerControl;
        private CultureManager cultureManager;

        /// <summary>
        /// construct the object
        /// </summary>
        public ClientLicenseViewerControl()
        {
            // required by Forms designer support
            InitializeComponent();

            // initialize the tab control title
            tabText = Properties.Resources.IDS_TAB_TEXT_LICENSE_VIEWER;
        
        }


        /// <summary>
        /// construct the object, specifying a license file
        /// </summary>
        public ClientLicenseViewerControl(string licenseFile)
            : this()
        {
            // The chained constructor runs InitializeComponent first, so the viewer exists here.
            // With the parameterless constructor the viewer is never given a file, and neither
            // constructor calls updateNow.
            licenseViewerControl.initializeControl(licenseFile);
        }


        /// <summary>
        /// activates auto updating
        /// </summary>
        /// <remarks>
        /// inherits doc
        /// </remarks>
        public override void enableAutoUpdate()
        {
            licenseViewerControl.enableAutoUpdate();
        }


        /// <summary>
        /// handles culture change
        /// </summary>
        /// <param name="newCulture"></param>
        private void cultureManager_UICultureChanged(System.Globalization.CultureInfo newCulture)
        {
            // ownerTabItem is null until the panel sits in a tab, so only the stored text changes
            // then.
            tabText = Properties.Resources.IDS_TAB_TEXT_LICENSE_VIEWER;
            if (ownerTabItem != null)
            {
                ownerTabItem.Text = tabText;
            }
            // This re-reads the licence so the text appears in the new culture.
            updateNow();
        }


        /// <summary>
        /// deactivates auto updating
        /// </summary>
        /// <remarks>
        /// inherits doc
        /// </remarks>
        public override void disableAutoUpdate()
        {
            licenseViewerControl.disableAutoUpdate();
        }


        /// <summary>
        /// updates the control contents by re-reading the license
        /// </summary>
        /// <remarks>
        /// inherits doc
        /// </remarks>
        public override void updateNow()
        {
            // Errors while reading the licence are ignored and the previous contents stay shown.
            try
            {
                licenseViewerControl.updateNow();
            }
            catch (Exception) { } // just return in case of errors
        }


        /// <summary>
        /// clean up any resources being used
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// required method for designer support
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ClientLicenseViewerControl));
            this.licenseViewerControl = new LicenseViewerCtrl();
            this.cultureManager = new CultureManager(this.components);
            this.SuspendLayout();
            // 
            // licenseViewerControl
            // 
            resources.ApplyResources(this.licenseViewerControl, "licenseViewerControl");
            this.licenseViewerControl.Name = "licenseViewerControl";
            // 
            // cultureManager
            // 
            this.cultureManager.ManagedControl = this;
            this.cultureManager.UICultureChanged += new CultureManager.CultureChangedHandler(this.cultureManager_UICultureChanged);
            // 
            // ClientLicenseViewerControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.licenseViewerControl);
            this.Name = "ClientLicenseViewerControl";
            this.ResumeLayout(false);
        }

    }   // class ClientLicenseViewerControl
}   // namespace
