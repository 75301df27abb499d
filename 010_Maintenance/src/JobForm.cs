/*
 * Shows and edits one maintenance job object directly; the caller fills Job, JobType, AlmList and
 * EditAccessAllowed before showing the form. JobForm_Load fills the controls from the Job fields
 * that belong to JobType. It turns time limits from seconds into the selected unit and enables
 * only the controls that type uses. buttonOk_Click checks the title, then writes the controls back
 * into the same Job, multiplying times by the unit's seconds. Cancel writes nothing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Maintenance
{
    /// <summary>
    /// Edits one maintenance job in place: title, alarm and the limit of its type (a time with its
    /// unit, a number of changes or a counter value), and for used-time and changes jobs the
    /// digital states that count. The title is required.
    /// </summary>
    public partial class JobForm : Form
    {
        /// <summary>
        /// Alarm choices for the combo box; an entry whose alno equals Job.alarmNo is preselected.
        /// </summary>
        public List<ALARMINFO> AlmList = new List<ALARMINFO>();
        public JobTypes JobType;
        public BrowseItem JobItem;
        public Job Job;
        public bool EditAccessAllowed;

        private TextBox textTitle = new TextBox();
        private Label labelObject = new Label();
        private ComboBox comboAlarm = new ComboBox();
        private NumericUpDown numLimit = new NumericUpDown();
        private ComboBox comboScale = new ComboBox();
        private NumericUpDown numAddToLimit = new NumericUpDown();
        private CheckBox checkReset = new CheckBox();
        private CheckedListBox listStates = new CheckedListBox();
        private Button buttonOk = new Button();
        private Button buttonCancel = new Button();

        /// <summary>
        /// The order here is the order of comboScale's items, so a selected index maps straight
        /// back to a scale.
        /// </summary>
        private static readonly TimeScale[] scales = { TimeScale.Minutes, TimeScale.Hours, TimeScale.Days, TimeScale.Weeks };

        public JobForm()
        {
            Text = "Maintenance job";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(420, 380);
            // addRow moves y down 30 pixels for each row.
            int y = 12;
            addRow("Object", labelObject, ref y);
            addRow("Title", textTitle, ref y);
            addRow("Alarm", comboAlarm, ref y);
            addRow("Limit", numLimit, ref y);
            numLimit.Width = 120;
            comboScale.SetBounds(250, numLimit.Top, 150, 21);
            comboScale.DropDownStyle = comboAlarm.DropDownStyle = ComboBoxStyle.DropDownList;
            Controls.Add(comboScale);
            addRow("Add to limit", numAddToLimit, ref y);
            numAddToLimit.Width = 120;
            // The range 0 to int.MaxValue keeps the (int) casts in buttonOk_Click in range;
            // setting Value outside it in Load throws ArgumentOutOfRangeException.
            numLimit.Maximum = numAddToLimit.Maximum = int.MaxValue;
            numLimit.DecimalPlaces = numAddToLimit.DecimalPlaces = 0;
            checkReset.Text = "Reset the accumulated value when completed";
            addRow("", checkReset, ref y);
            addRow("States", listStates, ref y);
            listStates.Height = 110;
            listStates.CheckOnClick = true;
            buttonOk.Text = "OK";
            buttonOk.SetBounds(240, 345, 80, 25);
            buttonOk.Click += new EventHandler(buttonOk_Click);
            buttonCancel.Text = "Cancel";
            buttonCancel.SetBounds(330, 345, 80, 25);
            buttonCancel.DialogResult = DialogResult.Cancel;
            Controls.Add(buttonOk);
            Controls.Add(buttonCancel);
            AcceptButton = buttonOk;
            CancelButton = buttonCancel;
            Load += new EventHandler(JobForm_Load);
        }

        private void addRow(string label, Control c, ref int y)
        {
            Label l = new Label();
            l.Text = label;
            l.SetBounds(12, y + 3, 100, 20);
            c.SetBounds(120, y, 280, c is CheckBox ? 22 : 21);
            Controls.Add(l);
            Controls.Add(c);
            y += 30;
        }

        private void JobForm_Load(object sender, EventArgs e)
        {
            Text = Text + " - " + typeText(JobType);
            labelObject.Text = Job.elementname + "@" + Job.areaname + (String.IsNullOrEmpty(Job.elementdesc) ? "" : " (" + Job.elementdesc + ")");
            textTitle.Text = Job.jobTitle;

            // Index 0, "-", means no alarm; it isn't an ALARMINFO, so OK stores alarm number 0 for
            // it. When several entries share the job's alarm number, the last one is selected.
            comboAlarm.Items.Add("-");
            comboAlarm.SelectedIndex = 0;
            foreach (ALARMINFO al in AlmList)
            {
                comboAlarm.Items.Add(al);
                if (al.alno == Job.alarmNo)
                    comboAlarm.SelectedItem = al;
            }

            // Periodical and used-time jobs take a time unit; periodical jobs have no add-to-limit
            // or reset; only used-time and changes jobs count digital states.
            bool timed = JobType == JobTypes.Periodical || JobType == JobTypes.UsedTime;
            comboScale.Enabled = timed;
            numAddToLimit.Enabled = checkReset.Enabled = JobType != JobTypes.Periodical;
            listStates.Enabled = JobType == JobTypes.UsedTime || JobType == JobTypes.Changes;
            switch (JobType)
            {
                case JobTypes.Periodical:
                    showTime(Job.limit, Job.scale);
                    break;
                case JobTypes.UsedTime:
                    showTime(Job.limitUsedTime, Job.scaleUsedTime);
                    numAddToLimit.Value = Job.addToLimitUsedTime;
                    checkReset.Checked = Job.resetAccUsedTime;
                    break;
                case JobTypes.Changes:
                    numLimit.Value = Job.limitChanges;
                    numAddToLimit.Value = Job.addToLimitChanges;
                    checkReset.Checked = Job.resetAccChanges;
                    break;
                case JobTypes.Counter:
                    // Counter limits are doubles turned into decimal; the control shows no decimal
                    // places.
                    numLimit.Value = (decimal)Job.limitCounter;
                    numAddToLimit.Value = (decimal)Job.addToLimitCounter;
                    checkReset.Checked = Job.cReset;
                    break;
            }

            if (listStates.Enabled)
            {
                // The state texts come from the object's digital type element; a configuration
                // without one lists no states.
                States states = null;
                try { states = MainForm.getDigitalStates(Job.oan); }
                catch (NullReferenceException) { }
                // A state is checked when its index is among the first StatesCount entries of
                // pDigStates: with pDigStates starting 2, 0 and StatesCount 2, states 0 and 2 are
                // checked.
                for (int i = 0; states != null && i < states.states.Count; i++)
                    listStates.Items.Add(states.states[i], Array.IndexOf(Job.pDigStates, i, 0, Job.StatesCount) >= 0);
            }

            // Without edit access every control but Cancel is disabled, OK included; a control
            // already disabled for the job type stays disabled either way.
            foreach (Control c in Controls)
                if (c != buttonCancel)
                    c.Enabled = c.Enabled && EditAccessAllowed;
        }

        /// <summary>
        /// Fills the unit list and shows seconds in the job's unit; a unit not in scales falls back
        /// to index 1, Hours.
        /// </summary>
        private void showTime(int seconds, TimeScale scale)
        {
            foreach (TimeScale s in scales)
                comboScale.Items.Add(scaleText(s));
            int ix = Array.IndexOf(scales, scale);
            comboScale.SelectedIndex = ix < 0 ? 1 : ix;
            // Integer division drops any remainder: 7200 seconds in Hours show as 2, and 5400 show
            // as 1.
            numLimit.Value = seconds / (int)scales[comboScale.SelectedIndex];
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            // A title of only spaces is refused; the stored title is trimmed.
            if (textTitle.Text.Trim().Length == 0)
            {
                MessageBox.Show(this, "Please enter a title for the job.", Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                textTitle.Focus();
                return;
            }
            Job.jobTitle = textTitle.Text.Trim();
            ALARMINFO al = comboAlarm.SelectedItem as ALARMINFO;
            Job.alarmNo = al == null ? 0 : al.alno;
            Job.alarmTitle = al == null ? null : al.text;
            int limit = (int)numLimit.Value, add = (int)numAddToLimit.Value;
            // With no unit selected, as for changes and counter jobs whose unit list stays empty,
            // this gives Hours, which those types don't use.
            TimeScale scale = comboScale.SelectedIndex < 0 ? TimeScale.Hours : scales[comboScale.SelectedIndex];
            switch (JobType)
            {
                case JobTypes.Periodical:
                    Job.scale = scale;
                    // Back to seconds: 2 Days gives 2 * 86400 = 172800.
                    Job.limit = limit * (int)scale;
                    break;
                case JobTypes.UsedTime:
                    Job.scaleUsedTime = scale;
                    Job.limitUsedTime = limit * (int)scale;
                    // For used time the add-to-limit amount is converted to seconds too.
                    Job.addToLimitUsedTime = add * (int)scale;
                    Job.resetAccUsedTime = checkReset.Checked;
                    break;
                case JobTypes.Changes:
                    Job.limitChanges = limit;
                    Job.addToLimitChanges = add;
                    Job.resetAccChanges = checkReset.Checked;
                    break;
                case JobTypes.Counter:
                    // The control value passes through (int), so any fraction of a counter limit
                    // is dropped.
                    Job.limitCounter = limit;
                    Job.addToLimitCounter = add;
                    Job.cReset = checkReset.Checked;
                    break;
            }
            if (listStates.Enabled)
            {
                // Checked indexes are stored in ascending list order in a new 256-entry array,
                // with StatesCount telling how many entries are valid.
                int[] states = new int[256];
                int n = 0;
                foreach (int ix in listStates.CheckedIndices)
                    states[n++] = ix;
                Job.pDigStates = states;
                Job.StatesCount = n;
            }
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Any value other than the first three, Counter included, gets the counter text.
        /// </summary>
        public static string typeText(JobTypes type)
        {
            switch (type)
            {
                case JobTypes.Periodical: return Properties.Resources.MNT_TYPE_PERIODICAL;
                case JobTypes.UsedTime: return Properties.Resources.MNT_TYPE_USEDTIME;
                case JobTypes.Changes: return Properties.Resources.MNT_TYPE_CHANGES;
                default: return Properties.Resources.MVT_TYPE_COUNTER;
            }
        }

        /// <summary>
        /// Any unit other than the first three, Weeks included, gets the weeks text.
        /// </summary>
        private static string scaleText(TimeScale scale)
        {
            switch (scale)
            {
                case TimeScale.Minutes: return Properties.Resources.minutes;
                case TimeScale.Hours: return Properties.Resources.hours;
                case TimeScale.Days: return Properties.Resources.daysgrid;
                default: return Properties.Resources.weeks;
            }
        }
    }
}
