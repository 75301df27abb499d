/*
 * Edits an event-info report tag in place. Load copies the tag's event name, event number, info
 * kind, layout text and direction into the controls, and OK writes the user's choices back into
 * the same reportTag object the caller passed in. The OK button carries DialogResult.OK, so the
 * click handler has to reset DialogResult to None when it wants the dialog to stay open. The
 * orientation group is enabled only while the first entry of the event-number combo is selected,
 * and this is checked again on every selection change.
 */
using System;
using System.Windows.Forms;
using RMS.Properties;
using IGSS;

namespace RMS
{
    class AddEventReportTag : Form
    {
        /// <summary>
        /// The caller's reportTag, held by reference. OK writes straight into it, and Cancel leaves
        /// it as it was.
        /// </summary>
        reportTag m_tag;

        public AddEventReportTag(reportTag tag)
        {
            InitializeComponent();
            m_tag = tag;
        }

        private void AddEventReportObject_Load(object sender, EventArgs e)
        {
            // The event name is looked up in the workbook's event list by the tag's eventID and
            // shown read-only.
            textName.Text = Globals.ThisWorkbook.reportEvents.evtList[m_tag.eventID].name; 
            Utilities.fillEventNoCombo(ComboNumber, m_tag.eventNumber);

            // fill combo for labels
            ComboType.Items.Add(new comboItem(Utilities.getTagTypeText(TAGTYPE.EVENTINFO_XOFY), TAGTYPE.EVENTINFO_XOFY));
            ComboType.Items.Add(new comboItem(Utilities.getTagTypeText(TAGTYPE.EVENTINFO_START), TAGTYPE.EVENTINFO_START));
            ComboType.Items.Add(new comboItem(Utilities.getTagTypeText(TAGTYPE.EVENTINFO_END), TAGTYPE.EVENTINFO_END));
            ComboType.Items.Add(new comboItem(Utilities.getTagTypeText(TAGTYPE.EVENTINFO_DUR), TAGTYPE.EVENTINFO_DUR));

            // Selects the entry whose TAGTYPE equals the tag's type. If none of the four kinds
            // matches, SelectedIndex stays -1 and OK refuses until the user picks one.
            for (int i = 0; i < ComboType.Items.Count; i++)
            {
                if ((TAGTYPE)((comboItem)ComboType.Items[i]).Value == m_tag.tagType)
                {
                    ComboType.SelectedIndex = i;
                    break;
                }
            }

            editReportTagText1.text = m_tag.layout.text;
            // These are two separate checks. If direction is neither value, both radios stay
            // unchecked and OK then stores LEFT2RIGHT.
            radioLeftRight.Checked = m_tag.layout.direction == DIRECTION.LEFT2RIGHT;
            radioTopDown.Checked = m_tag.layout.direction == DIRECTION.TOP2BOTTOM;

            // Runs after the event combo is filled, so the orientation group matches the initial
            // event-number selection.
            enableControls();
        }

        private void butOK_Click(object sender, EventArgs e)
        {
            // Setting None cancels the close that butOK's DialogResult.OK would cause, and the tag
            // is left unmodified. Because of this check, the casts below never see a null
            // SelectedItem.
            if (ComboType.SelectedItem == null || ComboNumber.SelectedItem == null)
            {
                MessageBox.Show(Resources.IDS_ERR_EVTTAGINFOMISS, Resources.IDS_CAPTION_RMS,
                                                                 MessageBoxButtons.OK, MessageBoxIcon.Error);
                DialogResult = DialogResult.None;
                return;
            }

	        m_tag.layout.text = editReportTagText1.text;
            // Anything other than top-down is saved as LEFT2RIGHT, including when both radios are
            // unchecked.
            m_tag.layout.direction = radioTopDown.Checked ? DIRECTION.TOP2BOTTOM : DIRECTION.LEFT2RIGHT;
	
	        m_tag.tagType = (TAGTYPE)((comboItem)ComboType.SelectedItem).Value;
	        m_tag.eventNumber = (int)((comboItem)ComboNumber.SelectedItem).Value;
        }

        void AddEventReportTag_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
        {
            IgssHelp.ShowFormHelp(this, this.Name, "REPORT");
            e.Cancel = true;  // prevents a 'double' invocation of the helpfile, due to the message loop in IgssHelp.
        }

        void enableControls()
        {
            // Only index 0 enables orientation. Any other index, or -1 when nothing is selected,
            // disables the group, but its radios are still read on OK.
            groupOrientation.Enabled = ComboNumber.SelectedIndex == 0;
        }

        private void ComboNumber_SelectedIndexChanged(object sender, EventArgs e)
        {
            enableControls();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddEventReportTag));
            this.Eventno = new System.Windows.Forms.Label();
            this.ComboNumber = new System.Windows.Forms.ComboBox();
            this.EventLabel = new System.Windows.Forms.Label();
            this.ComboType = new System.Windows.Forms.ComboBox();
            this.textName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.butOK = new System.Windows.Forms.Button();
            this.butCancel = new System.Windows.Forms.Button();
            this.editReportTagText1 = new RMS.CtrlEditReportTagText();
            this.radioLeftRight = new System.Windows.Forms.RadioButton();
            this.radioTopDown = new System.Windows.Forms.RadioButton();
            this.groupOrientation = new System.Windows.Forms.GroupBox();
            this.groupOrientation.SuspendLayout();
            this.SuspendLayout();
            // 
            // Eventno
            // 
            resources.ApplyResources(this.Eventno, "Eventno");
            this.Eventno.Name = "Eventno";
            // 
            // ComboNumber
            // 
            this.ComboNumber.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboNumber.FormattingEnabled = true;
            resources.ApplyResources(this.ComboNumber, "ComboNumber");
            this.ComboNumber.Name = "ComboNumber";
            this.ComboNumber.SelectedIndexChanged += new System.EventHandler(this.ComboNumber_SelectedIndexChanged);
            // 
            // EventLabel
            // 
            resources.ApplyResources(this.EventLabel, "EventLabel");
            this.EventLabel.Name = "EventLabel";
            // 
            // ComboType
            // 
            this.ComboType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboType.FormattingEnabled = true;
            resources.ApplyResources(this.ComboType, "ComboType");
            this.ComboType.Name = "ComboType";
            // 
            // textName
            // 
            resources.ApplyResources(this.textName, "textName");
            this.textName.Name = "textName";
            this.textName.ReadOnly = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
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
            // radioLeftRight
            // 
            resources.ApplyResources(this.radioLeftRight, "radioLeftRight");
            this.radioLeftRight.Name = "radioLeftRight";
            this.radioLeftRight.TabStop = true;
            this.radioLeftRight.UseVisualStyleBackColor = true;
            // 
            // radioTopDown
            // 
            resources.ApplyResources(this.radioTopDown, "radioTopDown");
            this.radioTopDown.Name = "radioTopDown";
            this.radioTopDown.TabStop = true;
            this.radioTopDown.UseVisualStyleBackColor = true;
            // 
            // groupOrientation
            // 
            this.groupOrientation.Controls.Add(this.radioLeftRight);
            this.groupOrientation.Controls.Add(this.radioTopDown);
            resources.ApplyResources(this.groupOrientation, "groupOrientation");
            this.groupOrientation.Name = "groupOrientation";
            this.groupOrientation.TabStop = false;
            // 
            // AddEventReportTag
            // 
            this.AcceptButton = this.butOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.butCancel;
            this.Controls.Add(this.groupOrientation);
            this.Controls.Add(this.butCancel);
            this.Controls.Add(this.butOK);
            this.Controls.Add(this.editReportTagText1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textName);
            this.Controls.Add(this.Eventno);
            this.Controls.Add(this.ComboNumber);
            this.Controls.Add(this.EventLabel);
            this.Controls.Add(this.ComboType);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddEventReportTag";
            this.Load += new System.EventHandler(this.AddEventReportObject_Load);
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(AddEventReportTag_HelpButtonClicked);
            this.groupOrientation.ResumeLayout(false);
            this.groupOrientation.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label Eventno;
        /// <summary>
        /// Public, unlike most controls here, so code outside the form can reach the event-number
        /// combo.
        /// </summary>
        public System.Windows.Forms.ComboBox ComboNumber;
        private System.Windows.Forms.Label EventLabel;
        public System.Windows.Forms.ComboBox ComboType;
        private System.Windows.Forms.TextBox textName;
        private System.Windows.Forms.Label label1;
        private CtrlEditReportTagText editReportTagText1;
        private System.Windows.Forms.Button butOK;
        private System.Windows.Forms.Button butCancel;
        private System.Windows.Forms.RadioButton radioLeftRight;
        private System.Windows.Forms.RadioButton radioTopDown;
        private System.Windows.Forms.GroupBox groupOrientation;
    }
}
