using System;
using System.Drawing;
using System.Windows.Forms;

namespace RMS
{
    /// <summary>
    /// Modeless progress window of the long report jobs. totalCount is the number of steps of the
    /// job; stepTotal starts the next step with its text and the number of its tasks, stepTask
    /// counts one task of the step. After the user presses Cancel, the next call throws
    /// progressAbortException, which the jobs catch to stop.
    /// </summary>
    public class ProgressDialog : Form
    {
        private Label labelStep;
        private ProgressBar barTotal;
        private ProgressBar barTask;
        private Button butCancel;
        private bool m_abort;

        public ProgressDialog(string title)
        {
            Text = title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(360, 130);
            labelStep = new Label { Location = new Point(12, 10), Size = new Size(336, 20) };
            barTotal = new ProgressBar { Location = new Point(12, 34), Size = new Size(336, 18) };
            barTask = new ProgressBar { Location = new Point(12, 58), Size = new Size(336, 18) };
            butCancel = new Button { Location = new Point(273, 92), Size = new Size(75, 25), Text = "Cancel" };
            butCancel.Click += delegate { m_abort = true; };
            Controls.AddRange(new Control[] { labelStep, barTotal, barTask, butCancel });
        }

        /// <summary>
        /// The owner may be a window of the spreadsheet program (a wrapped handle); where no form
        /// of this program has that handle, the dialog is shown without owner.
        /// </summary>
        public new void Show(IWin32Window owner)
        {
            if (owner != null && Control.FromHandle(owner.Handle) != null)
                base.Show(owner);
            else
                base.Show();
        }

        /// <summary>Number of steps of the whole job.</summary>
        public int totalCount
        {
            get { return barTotal.Maximum; }
            set { barTotal.Maximum = Math.Max(value, 1); barTotal.Value = 0; }
        }

        /// <summary>Starts the next step; taskCount 0 means the step has no counted tasks.</summary>
        public void stepTotal(string text, int taskCount)
        {
            checkAbort();
            if (barTotal.Value < barTotal.Maximum)
                barTotal.Value++;
            labelStep.Text = text;
            barTask.Maximum = Math.Max(taskCount, 1);
            barTask.Value = 0;
            Application.DoEvents();
        }

        /// <summary>Counts one task of the current step.</summary>
        public void stepTask()
        {
            checkAbort();
            if (barTask.Value < barTask.Maximum)
                barTask.Value++;
            Application.DoEvents();
        }

        private void checkAbort()
        {
            if (m_abort)
            {
                m_abort = false;
                throw new progressAbortException();
            }
        }
    }
}
