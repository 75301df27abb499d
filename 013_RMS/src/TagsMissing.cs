using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace RMS
{
    /// <summary>
    /// Lists the problems found while a design sheet was read (tags whose object, server or
    /// source is missing); caller names the sheet that was read.
    /// </summary>
    public class TagsMissing : Form
    {
        public TagsMissing(List<string> errList, string caller)
        {
            Text = Properties.Resources.IDS_ERR_TAGERR;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(420, 260);
            Label label = new Label { Text = caller, Location = new Point(12, 10), Size = new Size(396, 20) };
            ListBox list = new ListBox { Name = "listErrors", Location = new Point(12, 34), Size = new Size(396, 180) };
            list.Items.AddRange(errList.ToArray());
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(333, 224), Size = new Size(75, 25) };
            Controls.AddRange(new Control[] { label, list, ok });
            AcceptButton = CancelButton = ok;
        }
    }
}
