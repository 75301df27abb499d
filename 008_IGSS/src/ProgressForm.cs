/*
 * One shared progress window is shown over a parent form while work runs, and it mirrors its
 * progress to the Windows taskbar through TaskbarManager when the platform supports it. Callers
 * use the static begin, update and end methods. Each of these calls a do method that marshals to
 * the form's thread with Invoke when needed, and then a perform method that does the work. Nested
 * begins are counted, so only the outermost begin sets up and shows the window, and only the
 * matching last end restores state and hides it. Each begin should be paired with one end, and
 * updates belong between them.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;
using DevComponents.DotNetBar;
using System.ComponentModel;
using Microsoft.WindowsAPICodePack.Taskbar;

namespace IGSS
{
    public class ProgressForm : Form
    {
        /// <summary>
        /// All static methods act on this one instance, which is created when the class is first
        /// used.
        /// </summary>
        private static ProgressForm progressForm = new ProgressForm();
        private Cursor oldCursor;
        private bool oldEnabled;
        private Form parentForm;
        private int progressMin, progressMax;
        private int progressValue;
        /// <summary>
        /// Nesting depth: each begin adds one and each end takes one away, and the window is
        /// visible only while this is above zero.
        /// </summary>
        private int beginCounter = 0;
        /// <summary>
        /// These three flags are read at the outermost begin and again at the final end, not at
        /// nested calls.
        /// </summary>
        public bool autoDisable = false;
        public bool autoWaitCursor = true;
        public bool windows7Support = true;
        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.LabelX progressLabel;
        private System.Windows.Forms.ProgressBar progressBar;
        private CultureManager cultureManager;
        public ProgressForm()
        {
            InitializeComponent();
            // With a debugger attached the form is not kept above other windows, and WndProc also
            // lets it be closed and dragged.
            if (Debugger.IsAttached)
            {
                TopMost = false;
            }
        }
        public static bool isVisible()
        {
            return progressForm.Visible;
        }
        private delegate void invokeBeginProgress(Form parentForm, string displayText, int progressMin, int progressMax);
        /// <summary>
        /// Passing equal bounds (0, 0) makes the bar run as a marquee with no range.
        /// </summary>
        public static void beginProgress(Form parentForm, string formCaption)
        {
            progressForm.doBeginProgress(parentForm, formCaption, 0, 0);
        }

        public static void beginProgress(Form parentForm, string displayText, int progressMin, int progressMax)
        {
            progressForm.doBeginProgress(parentForm, displayText, progressMin, progressMax);
        }
        private void doBeginProgress(Form parentForm, string formCaption, int progressMin, int progressMax)
        {
            if (this.InvokeRequired)
            {
                // Invoke blocks the calling thread until the delegate has run on the form's
                // thread; the arguments array must follow the delegate's parameter order.
                this.Invoke(new invokeBeginProgress(performBeginProgress), new object[] { parentForm, formCaption, progressMin, progressMax });
                return;
            }
            performBeginProgress(parentForm, formCaption, progressMin, progressMax);
        }
        private void performBeginProgress(Form parentForm, string formCaption, int progressMin, int progressMax)
        {
            // Post-increment: setup runs only when the counter was zero. Nested begins just deepen
            // the count, and their caption and range are ignored.
            if (this.beginCounter++ == 0)
            {
                if (this.autoWaitCursor)
                {
                    this.oldCursor = Cursor.Current;
                    Cursor.Current = Cursors.WaitCursor;
                }
                
                
                if (this.autoDisable)
                {
                    // The previous Enabled value is saved so the final end can put it back rather
                    // than force it to true.
                    this.oldEnabled = parentForm.Enabled;
                    parentForm.Enabled = false;
                }

                this.progressMin = progressMin;
                this.progressMax = progressMax;

                this.progressValue = progressMin;
                
                // A real range gives a continuous bar, e.g. 10..110 starts at Value 10; equal
                // bounds fall to marquee.
                if (progressMax != progressMin)
                {
                    this.progressBar.Minimum = progressMin;
                    this.progressBar.Maximum = progressMax;
                    this.progressBar.Value = progressMin;

                    this.progressBar.Style = ProgressBarStyle.Continuous;
                }
                else
                {
                    this.progressBar.Style = ProgressBarStyle.Marquee;
                }

                this.parentForm = parentForm;

                this.Text = formCaption;

                this.progressLabel.Text = formCaption + "...";

                Owner = parentForm;
                this.Show(parentForm);

                // The form is centred on the parent after Show, e.g. parent X 100 and width 800
                // with a form width of 300 gives X = 100 + 250 = 350.
                Location = new Point(parentForm.Location.X + (parentForm.Size.Width - this.Size.Width) / 2, parentForm.Location.Y + (parentForm.Size.Height - this.Size.Height) / 2);

                // Pumps pending messages so the window paints before the caller's work continues
                // on this thread.
                Application.DoEvents();

                // Reading Handle forces the window handle to be created.
                var h = Handle;

                if (windows7Support && TaskbarManager.IsPlatformSupported)
                {
                    switch(this.progressBar.Style)
                    {
                        case ProgressBarStyle.Continuous:
                        case ProgressBarStyle.Blocks:
                            TaskbarManager.Instance.SetProgressState(TaskbarProgressBarState.Normal, parentForm.Handle);
                            // The taskbar value is relative to the range: it starts at 0 out of
                            // (max - min).
                            TaskbarManager.Instance.SetProgressValue(0, (progressMax - progressMin), parentForm.Handle);
                            break;
                        case ProgressBarStyle.Marquee:
                            TaskbarManager.Instance.SetProgressState(TaskbarProgressBarState.Indeterminate);
                            break;
                        default:
                            TaskbarManager.Instance.SetProgressState(TaskbarProgressBarState.NoProgress);
                            break;
                    }
                }
            }
        }
        private delegate void invokeEndProgress();
        public static void endProgress()
        {
            progressForm.doEndProgress();
        }

        private void doEndProgress()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new invokeEndProgress(performEndProgress));
                return;
            }
            performEndProgress();
        }
        private void performEndProgress()
        {
            // The guard makes an end with no matching begin do nothing, so the counter never goes
            // negative.
            if (this.beginCounter > 0)
            {
                if (--this.beginCounter == 0)
                {
                    if (this.autoWaitCursor)
                    {
                        Cursor.Current = this.oldCursor;
                    }
                    if (this.autoDisable)
                    {
                        this.parentForm.Enabled = this.oldEnabled;
                    }

                    if (windows7Support && TaskbarManager.IsPlatformSupported)
                    {
                        TaskbarManager.Instance.SetProgressState(TaskbarProgressBarState.NoProgress);
                    }

                    // Hide rather than Close, so the static instance stays usable for the next
                    // begin.
                    this.Hide();
                    Application.DoEvents();
                }
            }
        }
        private delegate void invokeUpdateProgress(string displayText, int progressValue);

        private delegate void invokeRepaintProgressPanel();

        public static void updateProgress(string displayText)
        {
            // Value 0 is later clamped up to the bar's minimum if the range starts above zero.
            progressForm.doUpdateProgress(displayText, 0);
        }
        public static void updateProgress(string displayText, int progressValue)
        {
            progressForm.doUpdateProgress(displayText, progressValue);
        }
        private void doUpdateProgress(string displayText, int progressValue)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new invokeUpdateProgress(performUpdateProgress), new object[] { displayText, progressValue });
                return;
            }
            performUpdateProgress(displayText, progressValue);
        }
        private void performUpdateProgress(string displayText, int progressValue)
        {
            this.progressLabel.Text = displayText;
            // The value is clamped to the bar's range, e.g. with 10..110 a value of 150 becomes
            // 110 and 0 becomes 10. This happens only while the bar is visible.
            if (this.progressBar.Visible)
            {
                if (progressValue > this.progressBar.Maximum)
                {
                    progressValue = this.progressBar.Maximum;
                }
                if (progressValue < this.progressBar.Minimum)
                {
                    progressValue = this.progressBar.Minimum;
                }
                this.progressBar.Value = progressValue;
            }

            // Lets the new text and value paint even though the caller keeps the UI thread busy.
            Application.DoEvents();

            if (windows7Support && TaskbarManager.IsPlatformSupported)
            {
                switch (this.progressBar.Style)
                {
                    case ProgressBarStyle.Continuous:
                    case ProgressBarStyle.Blocks:
                        // The taskbar gets the offset from the minimum, e.g. value 60 in 10..110
                        // shows as 50 of 100; marquee bars are left unchanged here.
                        TaskbarManager.Instance.SetProgressValue(progressValue - progressMin, (progressMax - progressMin), parentForm.Handle);
                        break;
                }
            }
        }
        #region System
        protected override void WndProc(ref Message m)
        {
            // Outside a debugger, the system command that the check below matches is swallowed, so
            // the title-bar close does nothing.
            if (!Debugger.IsAttached && m.Msg == 0x0112) // WM_SYSCOMMAND
            {
                if (m.WParam.ToInt32() == 0xF060)
                {
                    // Disable X-close button
                    return;
                }
            }

            // A left click on the caption is also swallowed, which keeps the window fixed where
            // begin centred it.
            if (!Debugger.IsAttached && m.Msg == 0x00A1) // WM_NCLBUTTONDOWN
            {
                if (m.WParam.ToInt32() == 2) // HTCAPTION
                {
                    // Disable drag
                    return;
                }
            }
            base.WndProc(ref m);
        }
        #endregion
        #region Windows Form Designer generated code
        /// <summary>
        /// Oprydning af alle brugte ressourcer.
        /// </summary>
        /// <param name="disposing">sand, hvis administrerede ressourcer skal bortskaffes; ellers falsk.</param>
        protected override void Dispose(bool disposing)
        {
            // components holds the culture manager created in InitializeComponent.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Builds a fixed dialog with no control box that is topmost and not shown in the taskbar;
        /// the text and layout come from the form's resources.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProgressForm));
            this.progressLabel = new DevComponents.DotNetBar.LabelX();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.cultureManager = new IGSS.CultureManager(this.components);
            this.SuspendLayout();
            // 
            // progressLabel
            // 
            // 
            // 
            // 
            this.progressLabel.BackgroundStyle.Class = "";
            this.progressLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.progressLabel, "progressLabel");
            this.progressLabel.Name = "progressLabel";
            this.progressLabel.UseMnemonic = false;
            this.progressLabel.WordWrap = true;
            // 
            // progressBar
            // 
            resources.ApplyResources(this.progressBar, "progressBar");
            this.progressBar.Name = "progressBar";
            // 
            // cultureManager
            // 
            this.cultureManager.ManagedControl = this;
            // 
            // ProgressForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.progressLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProgressForm";
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.ResumeLayout(false);

        }
        #endregion
    }
}
