/*
 * A dialog where the user types one argument per line, and which shows the highest
 * command-argument number used by the runtime tags of the sheet it was given. Each load rescans
 * the tags for that number. The arguments property reads the text box on every call, so callers
 * get the current lines even while the dialog is hidden.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RMS
{
    /// <summary>
    /// A close request by the user only hides this dialog, so one instance keeps its typed lines between
    /// showings.
    /// </summary>
    internal class genArgsDlg : Form
    {
        /// <summary>
        /// Tag set that genArgsDlg_Load scans to find the highest command-argument number.
        /// </summary>
        defSheet_repTag m_tags;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TextBox textArgs;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textNo;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button butClose;

        public genArgsDlg(defSheet_repTag tags)
        {
            InitializeComponent();
            m_tags = tags;
        }

        public List<String> arguments
        {
            get
            {
                // One entry per text-box line, in order and with empty lines kept; an empty box
                // gives an empty list.
                List<String> args = new List<string>(textArgs.Lines.GetLength(0));
                foreach (String s in textArgs.Lines)
                {
                    args.Add(s);
                }

                return args;
            }
        }

        private void genArgsDlg_Load(object sender, EventArgs e)
        {
            // Starts at 0, so with no RUNTIME_CMDARG tags, or only negative numbers, the box shows
            // 0. Example: tags with cmdArg 2 and 5 give 5.
            int maxVal = 0;
            reportTag rt;

            foreach (KeyValuePair<String,reportTag> kvp in m_tags.tagList)
            {
                rt = kvp.Value;
                if (rt.tagType == TAGTYPE.RUNTIME_CMDARG)
                {
                    maxVal = Math.Max(maxVal, rt.cmdArg);
                }
            }
            textNo.Text = maxVal.ToString();
        }

        private void genArgsDlg_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            IGSS.IgssHelp.ShowFormHelp(this, this.Name, "REPORT");
            // Cancelling skips the default help-cursor mode, because the form's own help has
            // already been shown.
            e.Cancel = true;
        }

        private void butClose_Click(object sender, EventArgs e)
        {
            Hide();
        }

        private void genArgsDlg_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only closes by the user become hides; closes from code or the system still destroy
            // the form.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(genArgsDlg));
            this.textArgs = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.textNo = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.butClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // textArgs
            // 
            resources.ApplyResources(this.textArgs, "textArgs");
            this.textArgs.Name = "textArgs";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // textNo
            // 
            resources.ApplyResources(this.textNo, "textNo");
            this.textNo.Name = "textNo";
            this.textNo.ReadOnly = true;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // butClose
            // 
            this.butClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.butClose, "butClose");
            this.butClose.Name = "butClose";
            this.butClose.UseVisualStyleBackColor = true;
            this.butClose.Click += new System.EventHandler(this.butClose_Click);
            // 
            // genArgsDlg
            // 
            this.AcceptButton = this.butClose;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.butClose;
            this.Controls.Add(this.butClose);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textNo);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textArgs);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "genArgsDlg";
            this.Load += new System.EventHandler(this.genArgsDlg_Load);
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.genArgsDlg_HelpButtonClicked);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.genArgsDlg_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
