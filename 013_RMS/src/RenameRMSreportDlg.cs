/*
 * Lets the user rename an existing report through a small modal dialog that starts with the
 * report's current name filled in. On OK, the entered name must pass three checks in order: it is
 * not empty, it does not match any existing report name regardless of case, and it contains no
 * characters invalid in file names. Only then is the rename sent to the data source, using the
 * report's id. Errors are shown to the user, and the dialog stays open.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using IGSS;
using System.IO;

namespace RMS
{
    internal class RenameRMSreportDlg : Form
    {
        private RMSconfig m_conf;
        private IGSS.dbglog m_dbg;
        private IGSS.RMSreport m_repFmt;
        private IContainer components;
        private Button butOK;
        private Button butCancel;
        private GroupBox groupBox1;
        private TextBox textName;

        /// <summary>
        /// repFmt supplies both the name shown here and the id later passed to renameRMSreport.
        /// </summary>
        public RenameRMSreportDlg(IGSS.RMSreport repFmt, RMSconfig conf, IGSS.dbglog dbg)
        {
            InitializeComponent();
            m_repFmt = repFmt;
            m_conf = conf;
            m_dbg = dbg;
            textName.Text = m_repFmt.name;
        }

        private void RenameRMSreportDlg_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            IGSS.IgssHelp.ShowFormHelp(this, Name, "REPORT");
            // Cancelling the event stops WinForms from entering its own help mode once the
            // form-specific help has been shown.
            e.Cancel = true;
        }

        private void butOK_Click(object sender, EventArgs e)
        {
            if (textName.Text.Length > 0)
            {
                // The data source comes from the first configuration entry and is disposed when
                // the block ends, including on the early returns below.
                using (CGetRmsData conDs = m_conf[0].getRmsDataSource())
                {
                    foreach (RMSreport f in conDs.listRMSreports())
                    {
                        // Uppercasing both sides makes "Report A" and "REPORT a" count as
                        // duplicates.
                        if (f.name.ToUpper() == textName.Text.ToUpper())
                        {
                            MessageBox.Show(
                                String.Format(Properties.Resources.IDS_MSG_RMSNAMEDUP, textName.Text),
                                Properties.Resources.IDS_CAPTION_RMS,
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                    }

                    // A name such as "a/b" is rejected here.
                    if (textName.Text.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
                    {
                        MessageBox.Show(
                            String.Format(Properties.Resources.IDS_ERR_INVALID_FMTNAME, textName.Text), 
                            Properties.Resources.IDS_CAPTION_RMS,
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    try
                    {
                        conDs.renameRMSreport(m_repFmt.id, textName.Text);
                        // Setting DialogResult closes the modal dialog; if the rename throws, it
                        // stays open so the user can retry.
                        DialogResult = DialogResult.OK;
                    }
                    catch (IGSS.dataClientExeption exc)
                    {
                        Utilities.reportConDataServerExeption(
                            String.Format(Properties.Resources.IDS_ERR_RMSRENAMEFAILED, textName.Text), exc, m_dbg);
                    }
                }
            }
            else
                MessageBox.Show(Properties.Resources.IDS_MSG_RMSNAMEEMPTY, Properties.Resources.IDS_CAPTION_RMS,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(RenameRMSreportDlg));
            butOK = new Button();
            butCancel = new Button();
            groupBox1 = new GroupBox();
            textName = new TextBox();
            groupBox1.SuspendLayout();
            SuspendLayout();
            // 
            // butOK
            // 
            resources.ApplyResources(butOK, "butOK");
            butOK.Name = "butOK";
            butOK.UseVisualStyleBackColor = true;
            butOK.Click += new EventHandler(butOK_Click);
            // 
            // butCancel
            // 
            butCancel.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(butCancel, "butCancel");
            butCancel.Name = "butCancel";
            butCancel.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(textName);
            resources.ApplyResources(groupBox1, "groupBox1");
            groupBox1.Name = "groupBox1";
            groupBox1.TabStop = false;
            // 
            // textName
            // 
            resources.ApplyResources(textName, "textName");
            textName.Name = "textName";
            // 
            // RenameRMSreportDlg
            // 
            AcceptButton = butOK;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = butCancel;
            Controls.Add(groupBox1);
            Controls.Add(butCancel);
            Controls.Add(butOK);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            HelpButton = true;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "RenameRMSreportDlg";
            HelpButtonClicked += new CancelEventHandler(RenameRMSreportDlg_HelpButtonClicked);
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            ResumeLayout(false);
        }
    }
}
