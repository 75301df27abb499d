/*
 * Edits only the layout text of a runtime-info report tag. Load shows the tag type's display text
 * read-only and puts the text editor in info-tag mode before loading the tag's text. OK copies the
 * edited text back into the caller's reportTag, and Cancel leaves the tag unchanged.
 */
using System;
using System.Windows.Forms;
using RMS.Properties;
using IGSS;


namespace RMS
{
    class AddRuntimeInfoReportTag : Form
    {
        /// <summary>
        /// The caller's tag, held by reference, so edits made on OK are visible to the caller.
        /// </summary>
        reportTag m_tag;

        public AddRuntimeInfoReportTag(reportTag tag)
        {
            InitializeComponent();
            m_tag = tag;
        }

        private void AddExpressionTag_Load(object sender, EventArgs e)
        {
            textName.Text = Utilities.getTagTypeText(m_tag.tagType);
            // Set before the text is assigned, so the editor is already in info-tag mode when the
            // text arrives. Keep this order.
            editReportTagText1.infoTagOnly = true;
            editReportTagText1.text = m_tag.layout.text;
        }

        private void butOK_Click(object sender, EventArgs e)
        {
            // There is no validation. The button's DialogResult.OK always closes the dialog after
            // this copy.
            m_tag.layout.text = editReportTagText1.text;
        }

        void AddRuntimeInfoReportTag_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
        {
            IgssHelp.ShowFormHelp(this, this.Name, "REPORT");
            e.Cancel = true;  // prevents a 'double' invocation of the helpfile, due to the message loop in IgssHelp.
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddRuntimeInfoReportTag));
            this.EventLabel = new System.Windows.Forms.Label();
            this.textName = new System.Windows.Forms.TextBox();
            this.butOK = new System.Windows.Forms.Button();
            this.butCancel = new System.Windows.Forms.Button();
            this.editReportTagText1 = new RMS.CtrlEditReportTagText();
            this.SuspendLayout();
            // 
            // EventLabel
            // 
            resources.ApplyResources(this.EventLabel, "EventLabel");
            this.EventLabel.Name = "EventLabel";
            // 
            // textName
            // 
            resources.ApplyResources(this.textName, "textName");
            this.textName.Name = "textName";
            this.textName.ReadOnly = true;
            // 
            // butOK
            // 
            this.butOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.butOK, "butOK");
            this.butOK.Name = "butOK";
            this.butOK.UseVisualStyleBackColor = true;
            this.butOK.Click += new System.EventHandler(this.butOK_Click);
            // 
            // butCancel
            // 
            this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.butCancel, "butCancel");
            this.butCancel.Name = "butCancel";
            this.butCancel.UseVisualStyleBackColor = true;
            // 
            // editReportTagText1
            // 
            resources.ApplyResources(this.editReportTagText1, "editReportTagText1");
            this.editReportTagText1.Name = "editReportTagText1";
            // 
            // AddRuntimeInfoReportTag
            // 
            this.AcceptButton = this.butOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.butCancel;
            this.Controls.Add(this.butCancel);
            this.Controls.Add(this.butOK);
            this.Controls.Add(this.editReportTagText1);
            this.Controls.Add(this.textName);
            this.Controls.Add(this.EventLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddRuntimeInfoReportTag";
            this.Load += new System.EventHandler(this.AddExpressionTag_Load);
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.AddRuntimeInfoReportTag_HelpButtonClicked);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label EventLabel;
        private System.Windows.Forms.TextBox textName;
        private CtrlEditReportTagText editReportTagText1;
        private System.Windows.Forms.Button butOK;
        private System.Windows.Forms.Button butCancel;
    }
}
