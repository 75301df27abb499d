/*
 * Counts down a pause in the operator's name and closes itself when the time runs out or on
 * Resume. The deadline is fixed when the form loads, and a one-second timer refreshes the label
 * until then.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using AlarmManagementSystem.Properties;

namespace AlarmManagementSystem
{
    /// <summary>Shown while an operator has paused the alarms: counts the minutes down and closes when they are over or on Resume.</summary>
    public class PauseForm : Office2007Form
    {
        private readonly Label label = new Label { Location = new Point(12, 12), Size = new Size(296, 40) };
        private readonly Timer timer = new Timer { Interval = 1000 };
        private DateTime until;

        public int Minuttes;
        public string OperatorName = "";

        public PauseForm()
        {
            Text = "Notifier";
            ClientSize = new Size(320, 96);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            Button resume = new Button { Text = "Resume", DialogResult = DialogResult.OK, Location = new Point(233, 62) };
            Controls.AddRange(new Control[] { label, resume });
            timer.Tick += delegate { ShowTimeLeft(); };
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Minuttes is read here, so it must be set before the form is shown.
            until = DateTime.Now.AddMinutes(Minuttes);
            ShowTimeLeft();
            timer.Start();
        }

        private void ShowTimeLeft()
        {
            TimeSpan left = until - DateTime.Now;
            if (left <= TimeSpan.Zero) { Close(); return; }
            // Minutes are rounded up: 90 seconds left shows 2. The form closes at zero instead of
            // showing 0.
            label.Text = Resources.AlarmingPaused + " (" + OperatorName + "): " + Math.Ceiling(left.TotalMinutes) + " " + Resources.Minutes;
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Disposing the timer stops its ticks together with the form.
            timer.Dispose();
            base.OnFormClosed(e);
        }
    }
}
