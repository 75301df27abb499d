/*
 * Builds in code a fixed dialog that edits, in place, a runtime-info tag's argument number and its
 * text. The number box starts at the tag's cmdArg, or at 1 when that is zero or less. The text
 * editor runs in info-tag mode, so only the text is shown. Only the OK click writes both values
 * back; Cancel leaves the tag as it was.
 */
using System.Drawing;
using System.Windows.Forms;

namespace RMS
{
    /// <summary>
    /// Runtime-info argument tag: which (1-based) ARG= of the generation it shows, and its text.
    /// </summary>
    class AddRuntimeInfoReportTagArg : Form
    {
        public AddRuntimeInfoReportTagArg(reportTag tag)
        {
            Text = Utilities.getTagTypeText(tag.tagType);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(270, 180);
            NumericUpDown numArg = new NumericUpDown { Name = "numArg", Location = new Point(110, 10), Minimum = 1, Maximum = 99, Value = tag.cmdArg > 0 ? tag.cmdArg : 1 };
            CtrlEditReportTagText editText = new CtrlEditReportTagText { Location = new Point(12, 38), infoTagOnly = true, text = tag.layout.text };
            Button ok = new Button { Name = "butOK", Text = "OK", Location = new Point(102, 146), Size = new Size(75, 25), DialogResult = DialogResult.OK };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(183, 146), Size = new Size(75, 25) };
            // The write-back runs on Click, before the form closes with the OK result set on the
            // button.
            ok.Click += delegate { tag.cmdArg = (int)numArg.Value; tag.layout.text = editText.text; };
            Controls.AddRange(new Control[] {
                new Label { Text = Properties.Resources.IDS_TAGCOMMENT_ARG + ":", Location = new Point(12, 13), AutoSize = true }, numArg, editText, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }
    }
}
