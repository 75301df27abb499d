/*
 * Shows a fixed-size prompt with one text box, where Enter and Escape act as OK and Cancel. After
 * OK the caller reads InputResult.
 */
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace AlarmManagementSystem
{
    /// <summary>Asks for one line of text (the modem's PUK); InputResult holds it after OK.</summary>
    public class TextPromptForm : Office2007Form
    {
        private readonly TextBox input = new TextBox { Location = new Point(12, 34), Width = 256 };

        public TextPromptForm()
        {
            Text = "PUK";
            ClientSize = new Size(280, 104);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(112, 68) };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(193, 68) };
            Controls.AddRange(new Control[] { new Label { Text = "Enter the SIM card's PUK code:", Location = new Point(12, 12), AutoSize = true }, input, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }

        /// <summary>
        /// Trimmed, so spaces typed around the code are dropped. It is an empty string if nothing
        /// was typed.
        /// </summary>
        public string InputResult { get { return input.Text.Trim(); } }
    }
}
