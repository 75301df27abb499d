/*
 * Asks Yes or No before something is deleted and lists the affected tags beneath the message.
 * Callers use only the static Show, which builds the dialog, shows it modally, disposes it and
 * returns which button closed it.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace RMS
{
    /// <summary>
    /// Asks Yes/No before something is deleted, and lists the tags (cells) that use it and will
    /// be cleaned up with it.
    /// </summary>
    public class DeleteWarningDlg : Form
    {
        private DeleteWarningDlg(string head, string msg, List<string> involved)
        {
            Text = head;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(380, 250);
            Label label = new Label { Text = msg, Location = new Point(12, 10), Size = new Size(356, 40) };
            ListBox list = new ListBox { Name = "listInvolved", Location = new Point(12, 54), Size = new Size(356, 150) };
            // A null list leaves the box empty, and the dialog still asks the question.
            if (involved != null)
                list.Items.AddRange(involved.ToArray());
            Button yes = new Button { Text = "&Yes", DialogResult = DialogResult.Yes, Location = new Point(212, 214), Size = new Size(75, 25) };
            Button no = new Button { Text = "&No", DialogResult = DialogResult.No, Location = new Point(293, 214), Size = new Size(75, 25) };
            Controls.AddRange(new Control[] { label, list, yes, no });
            // Enter answers Yes and Esc answers No; closing the window also counts as No.
            AcceptButton = yes;
            CancelButton = no;
        }

        public static DialogResult Show(string head, string msg, List<string> involved)
        {
            // The using block disposes the form after ShowDialog returns its result.
            using (DeleteWarningDlg dlg = new DeleteWarningDlg(head, msg, involved))
            {
                return dlg.ShowDialog();
            }
        }
    }
}
