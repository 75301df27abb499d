/*
 * Builds in code a fixed dialog that edits, in place, the width and height of a runtime-info
 * picture tag. Both boxes range from 1 to 2000, and the tag's current values are raised to at
 * least 1 for display. The OK click copies both values back as floats; Cancel changes nothing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace RMS
{
    /// <summary>
    /// Runtime-info picture tag (the title picture): width and height in points of the picture
    /// that generation places at the tag's cell.
    /// </summary>
    class AddRuntimeInfoReportTagPic : Form
    {
        public AddRuntimeInfoReportTagPic(reportTag tag)
        {
            Text = Utilities.getTagTypeText(tag.tagType);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(260, 110);
            // A picW of 0 or less is shown as 1. If the user then presses OK, the tag gets 1 even
            // without touching the box.
            NumericUpDown numW = new NumericUpDown { Name = "numW", Location = new Point(110, 10), Maximum = 2000, Minimum = 1, Value = (decimal)Math.Max(tag.picW, 1) };
            NumericUpDown numH = new NumericUpDown { Name = "numH", Location = new Point(110, 38), Maximum = 2000, Minimum = 1, Value = (decimal)Math.Max(tag.picH, 1) };
            Button ok = new Button { Name = "butOK", Text = "OK", Location = new Point(92, 76), Size = new Size(75, 25), DialogResult = DialogResult.OK };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(173, 76), Size = new Size(75, 25) };
            // The decimal box values are converted back to the tag's float fields, so 150 becomes
            // 150f.
            ok.Click += delegate { tag.picW = (float)numW.Value; tag.picH = (float)numH.Value; };
            Controls.AddRange(new Control[] {
                new Label { Text = "Width:", Location = new Point(12, 13), AutoSize = true }, numW,
                new Label { Text = "Height:", Location = new Point(12, 41), AutoSize = true }, numH, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }
    }
}
