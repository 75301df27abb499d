/*
 * A dialog whose OK button clicks itself after a countdown that starts at 15. A one-second timer
 * lowers the counter, rewrites the OK button and restart label, and presses OK once the counter
 * reaches zero. Load saves the localized texts first, so every refresh appends the count to the
 * original text rather than to the previous result. The Cancel button or Escape closes it with
 * Cancel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using AlarmManagementSystem.Properties;

namespace AlarmManagementSystem
{
    public class RestartForm : Office2007Form
    {
        // Private members
        private int countDown = 15;
        /// <summary>
        /// Original localized texts, captured in Load. The countdown suffixes are built onto these.
        /// </summary>
        private String okText;
        private String restartText;

        // Controls
        private IContainer components;
        private Button buttonOK;
        private Button buttonCancel;
        private Label labelMessage;
        private Label labelRestart;
        private PictureBox pictureBox;
        private Timer timer1;
        private IGSS.CultureManager cultureManager;

        public RestartForm()
        {
            InitializeComponent();
        }

        private void RestartForm_Load(object sender, EventArgs e)
        {
            // Store texts
            okText = buttonOK.Text;
            restartText = labelRestart.Text;

            // Get icon.
            Icon iconExclamation = SystemIcons.Exclamation;
            pictureBox.Image = iconExclamation.ToBitmap();

            // If the localized OK text is "OK", the button first reads "OK [15]".
            buttonOK.Text = okText + " [" + countDown + "]";
            labelRestart.Text = restartText + countDown + Resources._sec + ".";
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            countDown--;
            buttonOK.Text = okText + " [" + countDown + "]";
            labelRestart.Text = restartText + countDown + Resources._sec + ".";

            if (countDown <= 0)
            {
                // Stopping the timer before clicking prevents further ticks while the dialog
                // closes.
                timer1.Enabled = false;
                // buttonOK has DialogResult.OK, so the simulated click closes a modal dialog with
                // OK.
                buttonOK.PerformClick();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(RestartForm));
            buttonOK = new Button();
            buttonCancel = new Button();
            labelMessage = new Label();
            labelRestart = new Label();
            pictureBox = new PictureBox();
            timer1 = new Timer(components);
            cultureManager = new IGSS.CultureManager(components);
            ((ISupportInitialize)pictureBox).BeginInit();
            SuspendLayout();
            //
            // buttonOK
            //
            buttonOK.DialogResult = DialogResult.OK;
            resources.ApplyResources(buttonOK, "buttonOK");
            buttonOK.Name = "buttonOK";
            buttonOK.UseVisualStyleBackColor = true;
            //
            // buttonCancel
            //
            buttonCancel.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(buttonCancel, "buttonCancel");
            buttonCancel.Name = "buttonCancel";
            buttonCancel.UseVisualStyleBackColor = true;
            //
            // labelMessage
            //
            resources.ApplyResources(labelMessage, "labelMessage");
            labelMessage.Name = "labelMessage";
            //
            // labelRestart
            //
            resources.ApplyResources(labelRestart, "labelRestart");
            labelRestart.Name = "labelRestart";
            //
            // pictureBox
            //
            resources.ApplyResources(pictureBox, "pictureBox");
            pictureBox.Name = "pictureBox";
            pictureBox.TabStop = false;
            //
            // timer1
            //
            timer1.Enabled = true;
            timer1.Interval = 1000;
            timer1.Tick += new EventHandler(timer1_Tick);
            //
            // cultureManager
            //
            cultureManager.ManagedControl = this;
            //
            // RestartForm
            //
            AcceptButton = buttonOK;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.WhiteSmoke;
            CancelButton = buttonCancel;
            Controls.Add(pictureBox);
            Controls.Add(labelRestart);
            Controls.Add(labelMessage);
            Controls.Add(buttonCancel);
            Controls.Add(buttonOK);
            DoubleBuffered = true;
            FormBorderStyle = FormBorderStyle.FixedSingle;
            KeyPreview = true;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "RestartForm";
            ShowInTaskbar = false;
            SizeGripStyle = SizeGripStyle.Hide;
            TopMost = true;
            Load += new EventHandler(RestartForm_Load);
            ((ISupportInitialize)pictureBox).EndInit();
            ResumeLayout(false);
        }
    }
}
