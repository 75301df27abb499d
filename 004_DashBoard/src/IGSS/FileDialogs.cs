using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using IGSS.Properties;

namespace IGSS
{
    /// <summary>
    /// Asks for a dashboard's name: a new one (optionally a copy of an existing dashboard) or a
    /// new name for the open one. A name that is not a valid file name is refused; an existing
    /// name is refused for a new dashboard and must be confirmed for a rename.
    /// </summary>
    public class FileName : Form
    {
        private TextBox m_name = new TextBox();
        private ComboBox m_copy = new ComboBox();
        private bool m_rename;
        private DashFiles m_files;

        public FileName(bool rename, DashFiles files, bool isNew)
        {
            m_rename = rename;
            m_files = files;
            Text = rename ? Resources.IDS_RENAME_HEAD : "New dashboard";
            FlowLayoutPanel p = DialogLayout.make(this);
            p.Controls.Add(new Label { Text = Resources.IDS_HEAD_NAME, AutoSize = true });
            p.Controls.Add(m_name);
            m_name.Width = 260;
            if (isNew)
            {
                m_copy.DropDownStyle = ComboBoxStyle.DropDownList;
                m_copy.Width = 260;
                m_copy.Items.Add(Resources.IDS_COPYFROM_NONE);
                foreach (string f in files.m_files)
                    m_copy.Items.Add(f);
                m_copy.SelectedIndex = 0;
                p.Controls.Add(m_copy);
            }
            DialogLayout.buttons(this, p);
        }

        public string fileName
        {
            get { return m_name.Text.Trim(); }
            set { m_name.Text = value; }
        }

        /// <summary>The dashboard to copy, or null for an empty one.</summary>
        public string copyFrom
        {
            get { return m_copy.SelectedIndex > 0 ? (string)m_copy.SelectedItem : null; }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            if (DialogResult != DialogResult.OK)
                return;
            string name = fileName;
            if (name.Length == 0 || name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || name.IndexOfAny(new char[] { '\\', '/', ':', '*', '?', '"', '<', '>', '|' }) >= 0)
            {
                MessageBox.Show(this, Resources.IDS_FILENAMEINVALID, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                e.Cancel = true;
            }
            else if (m_files.nameExist(name) || m_files.m_files.Exists(f => string.Equals(f, name, StringComparison.OrdinalIgnoreCase)))
            {
                if (!m_rename)
                {
                    MessageBox.Show(this, Resources.IDS_FILEEXISTS, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    e.Cancel = true;
                }
                else if (MessageBox.Show(this, Resources.IDS_FILEEXISTS, Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    e.Cancel = true;
            }
        }
    }

    /// <summary>Picks one of the dashboards on the server.</summary>
    public class FileOpen : Form
    {
        private ListBox m_list = new ListBox();

        public FileOpen(DashFiles files)
        {
            Text = "Open dashboard";
            FlowLayoutPanel p = DialogLayout.make(this);
            m_list.Size = new System.Drawing.Size(260, 200);
            files.populateFileListbox(m_list);
            m_list.DoubleClick += delegate { if (m_list.SelectedItem != null) { DialogResult = DialogResult.OK; } };
            p.Controls.Add(m_list);
            DialogLayout.buttons(this, p);
        }

        public string fileName
        {
            get { return (string)m_list.SelectedItem; }
        }
    }

    /// <summary>Asks for the name to save the dashboard under: a new one or one of the existing ones.</summary>
    public class FileSaveAs : Form
    {
        private ComboBox m_name = new ComboBox();

        public FileSaveAs(DashFiles files)
        {
            Text = "Save dashboard as";
            FlowLayoutPanel p = DialogLayout.make(this);
            m_name.Width = 260;
            files.populateFileCombo(m_name);
            p.Controls.Add(m_name);
            DialogLayout.buttons(this, p);
        }

        public string fileName
        {
            get { return m_name.Text.Trim(); }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            if (DialogResult == DialogResult.OK && (fileName.Length == 0 || fileName.IndexOfAny(new char[] { '\\', '/', ':', '*', '?', '"', '<', '>', '|' }) >= 0))
            {
                MessageBox.Show(this, Resources.IDS_FILENAMEINVALID, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                e.Cancel = true;
            }
        }
    }

    /// <summary>The plain layout of the dashboard's small dialogs: controls top down, OK and Cancel.</summary>
    internal static class DialogLayout
    {
        public static FlowLayoutPanel make(Form f)
        {
            f.FormBorderStyle = FormBorderStyle.FixedDialog;
            f.StartPosition = FormStartPosition.CenterParent;
            f.MinimizeBox = f.MaximizeBox = false;
            f.ShowInTaskbar = false;
            f.AutoSize = true;
            f.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            FlowLayoutPanel p = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, AutoSize = true, Padding = new Padding(8) };
            f.Controls.Add(p);
            return p;
        }

        public static void buttons(Form f, FlowLayoutPanel p)
        {
            FlowLayoutPanel b = new FlowLayoutPanel { AutoSize = true };
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Name = "butOK" };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Name = "butCancel" };
            b.Controls.Add(ok);
            b.Controls.Add(cancel);
            p.Controls.Add(b);
            f.AcceptButton = ok;
            f.CancelButton = cancel;
        }
    }
}
