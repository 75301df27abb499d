/*
 * Holds and edits the text options of a report tag. REPORTOBJTEXT is a plain value struct with a
 * field-by-field copy constructor. The control maps it onto a check box, a text box, a second
 * check box and a before/after radio pair, and the insert check box enables or disables the other
 * four. In info-tag mode the options are hidden and the text always counts as inserted. The text
 * property builds a fresh struct from the controls on every read and loads the controls on every
 * write.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace RMS
{
    /// <summary>
    /// Text that a report tag puts next to its values: inserted or not, only where data was
    /// found, before or after the value.
    /// </summary>
    public struct REPORTOBJTEXT
    {
        public bool textInserted;
        public bool dFound;
        public bool afterData;
        public string text;

        public REPORTOBJTEXT(REPORTOBJTEXT clone)
        {
            // Copies each field one by one; the text string is the same reference, which is
            // harmless because strings are immutable.
            this.textInserted = clone.textInserted;
            this.dFound = clone.dFound;
            this.afterData = clone.afterData;
            this.text = clone.text;
        }
    }

    /// <summary>
    /// Edits a tag's REPORTOBJTEXT. In info-tag mode only the text itself is edited.
    /// </summary>
    public class CtrlEditReportTagText : UserControl
    {
        private CheckBox checkInsert;
        private CheckBox checkDataFound;
        private RadioButton radioBefore;
        private RadioButton radioAfter;
        private TextBox textText;
        private bool m_infoTagOnly;

        public CtrlEditReportTagText()
        {
            checkInsert = new CheckBox { Name = "checkInsert", Text = "Insert text", Location = new Point(6, 4), AutoSize = true };
            textText = new TextBox { Name = "textText", Location = new Point(6, 28), Width = 230 };
            checkDataFound = new CheckBox { Name = "checkDataFound", Text = "Only where data is found", Location = new Point(6, 54), AutoSize = true };
            // Before-data is the default until a value is loaded through the text property.
            radioBefore = new RadioButton { Name = "radioBefore", Text = "Before data", Location = new Point(6, 78), AutoSize = true, Checked = true };
            radioAfter = new RadioButton { Name = "radioAfter", Text = "After data", Location = new Point(120, 78), AutoSize = true };
            checkInsert.CheckedChanged += delegate { enableControls(); };
            Controls.AddRange(new Control[] { checkInsert, textText, checkDataFound, radioBefore, radioAfter });
            Size = new Size(245, 102);
            // Runs once at construction, so with the insert box unchecked the other fields start
            // disabled.
            enableControls();
        }

        /// <summary>Shows only the text box; the text is always inserted.</summary>
        public bool infoTagOnly
        {
            get { return m_infoTagOnly; }
            set
            {
                m_infoTagOnly = value;
                // In info mode only the text box stays visible; the hidden controls keep their
                // values.
                checkInsert.Visible = checkDataFound.Visible = radioBefore.Visible = radioAfter.Visible = !value;
                enableControls();
            }
        }

        public REPORTOBJTEXT text
        {
            get
            {
                REPORTOBJTEXT t = new REPORTOBJTEXT();
                // In info mode textInserted is true whatever the hidden check box holds.
                t.textInserted = m_infoTagOnly || checkInsert.Checked;
                // These two are read even in info mode, from whatever the hidden controls last
                // held.
                t.dFound = checkDataFound.Checked;
                t.afterData = radioAfter.Checked;
                t.text = textText.Text;
                return t;
            }
            set
            {
                checkInsert.Checked = value.textInserted;
                checkDataFound.Checked = value.dFound;
                radioAfter.Checked = value.afterData;
                // Both radio buttons are set explicitly, so the pair is consistent even while the
                // control is not yet on a form.
                radioBefore.Checked = !value.afterData;
                // A null text loads as an empty box; reading back then gives "" and not null.
                textText.Text = value.text ?? "";
                // Setting Checked raises CheckedChanged only when the value changes, so the enable
                // state is refreshed here in any case.
                enableControls();
            }
        }

        private void enableControls()
        {
            // Info mode or a checked insert box enables the text and options; otherwise all four
            // are greyed.
            bool on = m_infoTagOnly || checkInsert.Checked;
            textText.Enabled = checkDataFound.Enabled = radioBefore.Enabled = radioAfter.Enabled = on;
        }
    }
}
