using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using IGSS;

namespace IGSS
{
    /// <summary>
    /// Description of LogLevelForm.
    /// </summary>
    public class LogLevelForm : Form
    {
        private string helpFile;

        private IContainer components;
        private Label logLevelLabel;
        private LogLevelControl logLevelControl;
        private Button OKButton;
        private Button cancelButton;
        private Button clearAllButton;
        private Label warningLabel;
        private Button setAllButton;
        private CultureManager cultureManager;

        /// <summary>
        /// Constructor for LogLevelForm.
        /// </summary>
        public LogLevelForm()
        {
            InitializeComponent();    
        }

        /// <summary>
        /// Constructor for LogLevelForm with initialization.
        /// </summary>
        /// <param name="com">IGSS comCB class instance</param>
        /// <param name="dbg">IGSS dbglog class instance</param>
        /// <param name="helpFile">The chm helpfile path and filename as a string</param>
        public LogLevelForm(comCB com, dbglog dbg, string helpFile)
        {
            // The form's title-bar help button is shown only when a help file is given. Both help
            // handlers also check for null before opening help.
            InitializeComponent();
            this.helpFile = helpFile;
            this.HelpButton = (helpFile != null); 
            // This must run before editLogLevels, because loading the drivers section uses com.
            // The parameterless constructor leaves it unset.
            this.logLevelControl.initializeControl(com, dbg);
        }

        /// <summary>
        /// Shows the logging levels window after loading the selected log levels.
        /// </summary>
        /// <param name="showGlobalLimit">Show the global limit setting</param>
        /// <param name="showApps">Show applications settings</param>
        /// <param name="showDrivers">Show drivers settings</param>
        /// <param name="showSubsystems">Show subsystems settings</param>
        /// <param name="defaultSelection">Default selection choice (not supported by the Grid)</param>
        /// <returns>True if OK was pressed on the form; false otherwise</returns>
        public bool editLogLevels(bool showGlobalLimit, bool showApps, bool showDrivers, bool showSubsystems, FACILITY defaultSelection)
        {
            // The grid is filled before the modal dialog opens. Edits live only in the grid cells
            // until they are saved.
            logLevelControl.loadLogLevels(showGlobalLimit, showApps, showDrivers, showSubsystems, defaultSelection);

            // Cancel, Esc and the title-bar close all return something other than OK, so the grid
            // edits are discarded and false is returned.
            DialogResult result = ShowDialog();
            if (result == DialogResult.OK)
            {
                // Save the new log levels
                logLevelControl.SaveLogLevels();
            }

            return result == DialogResult.OK;
        }

        /// <summary>
        /// The help button on the form was pressed when running as a dialog box.
        /// </summary>
        private void LogLevelForm_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            if (this.helpFile != null)
            {
                IgssHelp.ShowFormHelp(this, this.Name, this.helpFile);
                // Cancelling stops the default help-button handling, so help opens directly
                // instead of entering context-help mode.
                e.Cancel = true; // Don't allow form close to happen
            }
        }

        /// <summary>
        /// The F1 key was pressed when running as a dialog box.
        /// </summary>
        private void LogLevelForm_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            if (this.helpFile != null)
            {
                IgssHelp.ShowFormHelp(this, this.Name, this.helpFile);
                // Handled stops the request from passing on to the parent controls.
                hlpevent.Handled = true;
            }
        }

        /// <summary>
        /// Set all log levels in the visible sections of the grid to 0 (off)
        /// </summary>
        /// <param name="sender">The button that has been pressed</param>
        /// <param name="e">Event passed on by the form when button was clicked</param>
        /// <returns>void</returns>
        private void clearAllButton_Click(object sender, EventArgs e)
        {
            // This changes only the visible grid rows. The change is stored only if OK is pressed
            // afterwards.
            logLevelControl.SetAllLogLevels(0);
        }

        /// <summary>
        /// Set all log levels in the visible sections of the grid to 10 (verbose)
        /// </summary>
        /// <param name="sender">The button that has been pressed</param>
        /// <param name="e">Event passed on by the form when button was clicked</param>
        /// <returns>void</returns>
        private void setAllButton_Click(object sender, EventArgs e)
        {
            // The level 10 is applied only to the grid. It is stored only if OK is pressed
            // afterwards.
            logLevelControl.SetAllLogLevels(10);
        }

        /// <summary>
        /// Sets the dialog result to OK and closes the dialog
        /// </summary>
        /// <param name="sender">The button that has been pressed</param>
        /// <param name="e">Event passed on by the form when button was clicked</param>
        /// <returns>void</returns>
        private void OKButton_Click(object sender, EventArgs e)
        {
            // The result must be OK, because editLogLevels saves only on that result.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        
        /// <summary>
        /// Sets the dialog result to Cancel and closes the dialog
        /// </summary>
        /// <param name="sender">The button that has been pressed</param>
        /// <param name="e">Event passed on by the form when button was clicked</param>
        /// <returns>void</returns>
        private void cancelButton_Click(object sender, EventArgs e)
        {
            // This matches the cancelButton's own DialogResult, so the button and Esc give the
            // same result.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// AcceptButton sends Enter to OK, which ends in a save. CancelButton sends Esc to Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(LogLevelForm));
            this.logLevelLabel = new Label();
            this.OKButton = new Button();
            this.cancelButton = new Button();
            this.clearAllButton = new Button();
            this.warningLabel = new Label();
            this.setAllButton = new Button();
            this.logLevelControl = new LogLevelControl();
            this.cultureManager = new CultureManager(this.components);
            this.SuspendLayout();
            // 
            // logLevelLabel
            // 
            resources.ApplyResources(this.logLevelLabel, "logLevelLabel");
            this.logLevelLabel.Name = "logLevelLabel";
            // 
            // OKButton
            // 
            resources.ApplyResources(this.OKButton, "OKButton");
            this.OKButton.Name = "OKButton";
            this.OKButton.UseVisualStyleBackColor = true;
            this.OKButton.Click += new EventHandler(this.OKButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new EventHandler(this.cancelButton_Click);
            // 
            // clearAllButton
            // 
            resources.ApplyResources(this.clearAllButton, "clearAllButton");
            this.clearAllButton.Name = "clearAllButton";
            this.clearAllButton.UseVisualStyleBackColor = true;
            this.clearAllButton.Click += new EventHandler(this.clearAllButton_Click);
            // 
            // warningLabel
            // 
            this.warningLabel.ForeColor = SystemColors.ControlDarkDark;
            resources.ApplyResources(this.warningLabel, "warningLabel");
            this.warningLabel.Name = "warningLabel";
            // 
            // setAllButton
            // 
            resources.ApplyResources(this.setAllButton, "setAllButton");
            this.setAllButton.Name = "setAllButton";
            this.setAllButton.UseVisualStyleBackColor = true;
            this.setAllButton.Click += new EventHandler(this.setAllButton_Click);
            // 
            // logLevelControl
            // 
            this.logLevelControl.BorderStyle = BorderStyle.FixedSingle;
            resources.ApplyResources(this.logLevelControl, "logLevelControl");
            this.logLevelControl.Name = "logLevelControl";
            // 
            // cultureManager
            // 
            this.cultureManager.ManagedControl = this;
            // 
            // LogLevelForm
            // 
            this.AcceptButton = this.OKButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.setAllButton);
            this.Controls.Add(this.warningLabel);
            this.Controls.Add(this.clearAllButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.logLevelControl);
            this.Controls.Add(this.logLevelLabel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LogLevelForm";
            this.HelpButtonClicked += new CancelEventHandler(this.LogLevelForm_HelpButtonClicked);
            this.HelpRequested += new HelpEventHandler(this.LogLevelForm_HelpRequested);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
