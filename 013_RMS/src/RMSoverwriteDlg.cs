using System.Drawing;
using System.Windows.Forms;

namespace RMS
{
    /// <summary>
    /// Asked when the file to check out exists already: OK overwrites it with the stored report,
    /// Ignore keeps (and uses) the existing file, Cancel stops.
    /// </summary>
    public class RMSoverwriteDlg : Form
    {
        public RMSoverwriteDlg()
        {
            Text = Properties.Resources.IDS_CAPTION_RMS;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(360, 110);
            Label label = new Label { Text = "The file exists already. Overwrite it with the stored report, or keep the existing file?",
                                      Location = new Point(12, 12), Size = new Size(336, 45) };
            Button over = new Button { Text = "&Overwrite", DialogResult = DialogResult.OK, Location = new Point(111, 72), Size = new Size(75, 25) };
            Button keep = new Button { Text = "&Keep", DialogResult = DialogResult.Ignore, Location = new Point(192, 72), Size = new Size(75, 25) };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(273, 72), Size = new Size(75, 25) };
            Controls.AddRange(new Control[] { label, over, keep, cancel });
            CancelButton = cancel;
        }
    }
}
