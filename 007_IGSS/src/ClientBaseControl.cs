using System;
using System.Windows.Forms;

namespace IGSS
{
    /// <summary>
    /// Base class for all client controls (mainly for tab controls).
    /// </summary>
    public class ClientBaseControl : UserControl
    {
        /// <summary>
        /// Tries to reference the parent tab item. This might be null in some cases.
        /// However if it valid it ties the control's life time to the parent life time (see SPP-293).
        /// </summary>
        public DevComponents.DotNetBar.TabItem ownerTabItem;

        /// <summary>
        /// Tries to reference the parent tab control. This might be null in some cases.
        /// However if it valid it ties the control's life time to the parent life time (see SPP-293).
        /// </summary>
        public ClientTabControl ownerTabControl;

        /// <summary>
        /// Auto update timer.
        /// </summary>
        private Timer disableAutoUpdateTimer;

        /// <summary>
        /// System.ComponentModel.IContainer instance.
        /// </summary>
        private System.ComponentModel.IContainer components;

        //--------------------------------------------------------------------------
        /// <summary>
        /// Tab control Text.
        /// </summary>
        public string tabText { get; set; }

        /// <summary>
        /// Is the auto-update of this control enabled?
        /// </summary>
        public bool autoUpdateEnabled = false;
        //--------------------------------------------------------------------------

        /// <summary>
        /// The constructor.
        /// </summary>
        public ClientBaseControl()
        {
            // This creates disableAutoUpdateTimer. tabShowing, tabHidden and the tick handler use
            // it without a null check, so it must run in every constructor path.
            InitializeComponent();
        }

        //--------------------------------------------------------------------------

        /// <summary>
        /// Called whenever a project is loaded.
        /// Use this in order to clear the cached structures and setup the GUI again.
        /// </summary>
        public virtual void OnProjectLoad()
        {

        }

        //--------------------------------------------------------------------------

        /// <summary>
        /// Called when project is unloaded.
        /// </summary>
        public virtual void OnProjectUnload()
        {

        }

        //--------------------------------------------------------------------------
        /// <summary>
        /// TRUE if this control must have a project loaded to be active.
        /// FALSE otherwise.
        /// </summary>
        /// <returns></returns>
        public virtual bool isProjectDependant()
        {
            // By default a control works with no project loaded.
            return false;
        }

        /// <summary>
        /// TRUE if this control should be closed when a project is closed.
        /// It is set by default to TRUE if isProjectDependent() is TRUE.
        /// FALSE otherwise.
        /// </summary>
        /// <returns></returns>
        public virtual bool closeWhenProjectCloses()
        {
            // This follows isProjectDependant, so a subclass that overrides only that method also
            // gets closed with the project.
            return isProjectDependant();
        }
     
        //--------------------------------------------------------------------------

        /// <summary>
        /// TRUE if this control is currently visible (selected for user).
        /// FALSE otherwise.
        /// </summary>
        /// <returns></returns>
        public bool isTabCurrentlyVisible()
        {
            bool isVisible = false;

            if (ownerTabControl != null)
            {
                // This is a reference comparison with the selected control. With no owner tab
                // control the result stays false, so such a control always counts as hidden.
                isVisible = (ownerTabControl.getSelectedTabControl() == this);
            }

            return isVisible;
        }


        /// <summary>
        /// Called when the control is selected by user (visible).
        /// </summary>
        public void tabShowing()
        {
            //-- Stop the 'disable update' timer.
            disableAutoUpdateTimer.Stop();

            //-- Enable auto update if it was disabled.
            if(!autoUpdateEnabled)
            {
                // The flag is set before the virtual calls, so if enableAutoUpdate or updateNow
                // throws, the control still counts as enabled and a later tabShowing will not
                // retry them. If the user returns within the grace minute, the flag is still true,
                // so only the timer stop above runs and nothing is restarted.
                autoUpdateEnabled = true;

                //---------------------------
                //-- Virtual function
                enableAutoUpdate();
                ///-- auto update function needs update in order to fill new 'interesting' variables
                updateNow();
                //---------------------------
            }
        }

        /// <summary>
        /// Called when the control is deselected by user (not visible).
        /// </summary>
        public virtual void tabHidden()
        {
            //-- Is auto update currently active?
            if (autoUpdateEnabled)
            {
                //-- Wait a while before disabling it. If the user checks back the control then we don't have to
                //-- reinit the auto update process.
                disableAutoUpdateTimer.Interval = 60 * 1000;
                // 60 * 1000 ms = 60000 ms, one minute. A Windows Forms timer ticks on the UI
                // thread, so this cannot race with tabShowing stopping it.
                disableAutoUpdateTimer.Start();
            }
        }


        /// <summary>
        /// Called after some time when the control wasn't shown.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void disableUpdateTimer_Tick(object sender, EventArgs e)
        {
            //-- Stop timer.
            disableAutoUpdateTimer.Stop();

            //-- Disable auto update process (timer).
            if (autoUpdateEnabled)
            {
                // The timer was stopped first, so this tick fires only once per hide. The flag
                // check keeps disableAutoUpdate from running twice for the same enable.
                autoUpdateEnabled = false;

                //---------------------------
                //-- Virtual function
                disableAutoUpdate();
                //---------------------------
            }
        }

        /// <summary>
        /// Called when auto update of controls is being enabled.
        /// Reimplement this function to start data retrieval tasks (see PCCControl).
        /// </summary>
        public virtual void enableAutoUpdate()
        {
        }


        /// <summary>
        /// Called when auto update of controls is being disabled.
        /// Reimplement this function to cancel/stop running data retrieval tasks (see PCCControl).
        /// </summary>
        public virtual void disableAutoUpdate()
        {
        }


        /// <summary>
        /// Called whenever a client needs to auto-update.
        /// </summary>
        public virtual void updateNow()
        {
        }

        //--------------------------------------------------------------------------

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // The timer was created inside this container, so disposing the container also
                // disposes the timer.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ClientBaseControl));
            this.disableAutoUpdateTimer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // disableAutoUpdateTimer
            // 
            this.disableAutoUpdateTimer.Tick += new System.EventHandler(this.disableUpdateTimer_Tick);
            // 
            // ClientBaseControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ClientBaseControl";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
