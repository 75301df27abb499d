/*
 * Edits three caller-owned lists in a dialog: the calendars, the duties that point at them, and
 * the calendar setups that switch calendars on or off, plus the IGSS calendar-object settings.
 * Grid rows carry their objects in Tag: a calendar row holds its Period and a setup row holds its
 * list of CalendarState. The setup grid gets one check column per calendar, rebuilt from the
 * calendar grid whenever its tab is selected and once more on OK. OkClick validates, writes the
 * row values back, applies the recorded delete choices to the duties, then refills the caller's
 * lists in place.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Calendar;
using DevComponents.DotNetBar;
using AlarmManagementSystem.Properties;

namespace AlarmManagementSystem
{
    /// <summary>
    /// Edits the calendars (name, SMS name, active), the calendar setups (which calendars each one
    /// turns on) and the link to a control-system calendar object. The lists change only on OK.
    /// Deleting a calendar asks whether its duties go too (Yes) or stay without a calendar (No).
    /// </summary>
    public class CalendarForm : Office2007Form
    {
        private readonly List<Period> calendars;
        private readonly List<Appointment> duties;
        private readonly List<CalendarSetup> setups;
        private readonly bool openIgss;
        /// <summary>
        /// Records calendars whose rows were deleted while duties still pointed at them, with the
        /// answer from CalendarDeleting for each. Calendars without duties are not recorded; they
        /// simply drop out of the grid.
        /// </summary>
        private readonly Dictionary<Period, bool> deleted = new Dictionary<Period, bool>();
        private readonly System.Windows.Forms.TabControl tabs = new System.Windows.Forms.TabControl { Dock = DockStyle.Fill };
        private readonly DataGridView gridCalendars = NewGrid();
        private readonly DataGridView gridSetups = NewGrid();
        private readonly CheckBox checkUseIgss = new CheckBox { Text = Resources.SetCalendarObject, Location = new Point(12, 14), AutoSize = true };
        private readonly TextBox textObject = new TextBox { Location = new Point(120, 44), Width = 200 };
        private readonly ComboBox comboServer = new ComboBox { Location = new Point(120, 76), Width = 200, DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "ServerName" };

        public string IgssObjectName = "";
        public bool UseIgssCalendar;
        public IGSSServer IgssServer;
        public List<IGSSServer> Servers = new List<IGSSServer>();

        /// <summary>
        /// The lists are kept by reference and cleared and refilled only in OkClick, so the caller
        /// keeps the same list objects.
        /// </summary>
        public CalendarForm(ref List<Period> calendarList, ref List<Appointment> appointments, ref List<CalendarSetup> setupList, bool openIgssForm)
        {
            calendars = calendarList;
            duties = appointments;
            setups = setupList;
            openIgss = openIgssForm;
            Text = Resources.Calendar;
            ClientSize = new Size(520, 340);
            StartPosition = FormStartPosition.CenterParent;

            gridCalendars.Columns.Add("Name", "Name");
            gridCalendars.Columns.Add("SmsName", "SMS name");
            gridCalendars.Columns.Add(new DataGridViewCheckBoxColumn { Name = "Active", HeaderText = "Active" });
            foreach (Period p in calendars)
                gridCalendars.Rows[gridCalendars.Rows.Add(p.Name, p.SmsName, p.Active)].Tag = p;
            gridCalendars.UserDeletingRow += CalendarDeleting;
            gridSetups.Columns.Add("Name", "Name");
            foreach (CalendarSetup cs in setups)
            {
                DataGridViewRow row = gridSetups.Rows[gridSetups.Rows.Add(cs.key)];
                // The setup row's Tag is the setup's Scheme list itself. SaveSetupStates and
                // BuildSetupColumns read and write the states there.
                row.Tag = cs.Scheme;
            }
            // Tab 1 is the setups tab. Its columns are rebuilt on each visit, so they follow
            // calendars added, renamed or deleted on tab 0.
            tabs.Selected += delegate { if (tabs.SelectedIndex == 1) BuildSetupColumns(); };

            AddTab(Resources.Calendar, gridCalendars);
            AddTab(Resources.CalendarStates, gridSetups);
            TabPage igss = AddTab("IGSS", null);
            igss.Controls.AddRange(new Control[] { checkUseIgss,
                new Label { Text = "Object", Location = new Point(12, 47), AutoSize = true }, textObject,
                new Label { Text = "Server", Location = new Point(12, 79), AutoSize = true }, comboServer });

            Panel buttons = new Panel { Dock = DockStyle.Bottom, Height = 40 };
            Button ok = new Button { Text = "OK", Location = new Point(344, 8) };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(428, 8) };
            buttons.Controls.AddRange(new Control[] { ok, cancel });
            Controls.Add(tabs);
            Controls.Add(buttons);
            CancelButton = cancel;
            // The OK button has no DialogResult, so OkClick can keep the form open on a validation
            // error.
            ok.Click += OkClick;
        }

        private static DataGridView NewGrid()
        {
            return new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = true, AllowUserToDeleteRows = true, RowHeadersWidth = 24, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
        }

        private TabPage AddTab(string title, Control content)
        {
            TabPage page = new TabPage(title);
            if (content != null) page.Controls.Add(content);
            tabs.TabPages.Add(page);
            return page;
        }

        /// <summary>
        /// The caller sets the public IGSS fields after construction, so they reach the controls
        /// here rather than in the constructor. Tab 2 is the IGSS page.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            checkUseIgss.Checked = UseIgssCalendar;
            textObject.Text = IgssObjectName;
            foreach (IGSSServer s in Servers) comboServer.Items.Add(s);
            comboServer.SelectedItem = IgssServer;
            if (openIgss) tabs.SelectedIndex = 2;
        }

        private void CalendarDeleting(object sender, DataGridViewRowCancelEventArgs e)
        {
            Period p = e.Row.Tag as Period;
            // New rows without a Period, and calendars that no duty uses, are deleted without
            // asking.
            if (p == null || !duties.Exists(a => a.InCalendar == p)) return;
            DialogResult answer = MessageBoxEx.Show(Resources.DutyPlansInCalendar + " '" + p.Name + "'", Resources.DeleteCalendarMessageHeader, MessageBoxButtons.YesNoCancel);
            // Cancel keeps the row. Yes or No lets the deletion go ahead and records the choice
            // for OkClick.
            if (answer == DialogResult.Cancel) e.Cancel = true;
            else deleted[p] = answer == DialogResult.Yes;
        }

        /// <summary>The calendars in the grid, a new Period for each new row.</summary>
        private List<Period> GridCalendars()
        {
            List<Period> list = new List<Period>();
            foreach (DataGridViewRow row in gridCalendars.Rows)
            {
                if (row.IsNewRow) continue;
                // Giving new rows a Period here lets the setup columns tag them and lets OkClick
                // treat every row alike. Repeated calls return the same object for a row.
                if (row.Tag == null) row.Tag = new Period();
                list.Add((Period)row.Tag);
            }
            return list;
        }

        /// <summary>One check column a calendar in the setups grid; a setup row keeps its states in its Tag.</summary>
        private void BuildSetupColumns()
        {
            // The current checks go into the row Tags first, because removing the columns below
            // discards their cell values.
            SaveSetupStates();
            while (gridSetups.Columns.Count > 1) gridSetups.Columns.RemoveAt(1);
            // Called only for its side effect: every calendar row gets a Period in its Tag before
            // that Tag becomes a column Tag.
            GridCalendars();
            foreach (DataGridViewRow calendarRow in gridCalendars.Rows)
                if (!calendarRow.IsNewRow)
                    gridSetups.Columns.Add(new DataGridViewCheckBoxColumn { HeaderText = Convert.ToString(calendarRow.Cells[0].Value), Tag = calendarRow.Tag });
            foreach (DataGridViewRow row in gridSetups.Rows)
            {
                if (row.IsNewRow || row.Tag == null) continue;
                foreach (CalendarState st in (List<CalendarState>)row.Tag)
                    for (int c = 1; c < gridSetups.Columns.Count; c++)
                        if (gridSetups.Columns[c].Tag == st.Period || (st.Period == null && ((Period)gridSetups.Columns[c].Tag).Name == st.PeriodName))
                            row.Cells[c].Value = st.State;
            }
        }

        private void SaveSetupStates()
        {
            foreach (DataGridViewRow row in gridSetups.Rows)
            {
                if (row.IsNewRow) continue;
                List<CalendarState> states = (List<CalendarState>)row.Tag ?? new List<CalendarState>();
                for (int c = 1; c < gridSetups.Columns.Count; c++)
                {
                    Period p = (Period)gridSetups.Columns[c].Tag;
                    // Uses the same match as BuildSetupColumns, and a missing state is added.
                    // Setting st.Period ties a name-only state to its calendar object from then
                    // on. An empty or unchecked cell gives false.
                    CalendarState st = states.Find(s => s.Period == p || (s.Period == null && s.PeriodName == p.Name));
                    if (st == null) states.Add(st = new CalendarState());
                    st.Period = p;
                    st.State = Convert.ToBoolean(row.Cells[c].Value);
                }
                row.Tag = states;
            }
        }

        private void OkClick(object sender, EventArgs e)
        {
            // With the IGSS option on, both a non-blank object name and a server are required;
            // otherwise the form stays open.
            if (checkUseIgss.Checked && (textObject.Text.Trim().Length == 0 || comboServer.SelectedItem == null))
            {
                MessageBoxEx.Show(Resources.MisConfiguredIgssCalendar, Resources.Calendar);
                return;
            }
            // Rebuilding first saves the checks against the old columns and then makes one column
            // per current calendar. Saving again gives every setup a state for every current
            // calendar.
            BuildSetupColumns();
            SaveSetupStates();
            List<Period> kept = GridCalendars();
            foreach (DataGridViewRow row in gridCalendars.Rows)
            {
                if (row.IsNewRow) continue;
                Period p = (Period)row.Tag;
                // Convert.ToString turns an empty cell (null) into an empty string, so Trim does
                // not throw on a blank name.
                p.Name = Convert.ToString(row.Cells[0].Value).Trim();
                p.SmsName = Convert.ToString(row.Cells[1].Value).Trim();
                p.Active = Convert.ToBoolean(row.Cells[2].Value);
            }
            foreach (KeyValuePair<Period, bool> d in deleted)
            {
                if (d.Value) duties.RemoveAll(a => a.InCalendar == d.Key);
                else foreach (Appointment a in duties) if (a.InCalendar == d.Key) a.InCalendar = null;
            }
            calendars.Clear();
            // kept comes from the grid, so calendars whose rows were deleted drop out here.
            calendars.AddRange(kept);
            setups.Clear();
            foreach (DataGridViewRow row in gridSetups.Rows)
            {
                // Setup rows with a blank name are dropped.
                if (row.IsNewRow || Convert.ToString(row.Cells[0].Value).Trim().Length == 0) continue;
                CalendarSetup cs = new CalendarSetup { key = Convert.ToString(row.Cells[0].Value).Trim() };
                foreach (CalendarState st in (List<CalendarState>)row.Tag ?? new List<CalendarState>())
                    if (kept.Contains(st.Period)) cs.Scheme.Add(st);
                setups.Add(cs);
            }
            UseIgssCalendar = checkUseIgss.Checked;
            IgssObjectName = textObject.Text.Trim();
            IgssServer = comboServer.SelectedItem as IGSSServer;
            // Setting DialogResult closes the modal form and reports OK to the caller.
            DialogResult = DialogResult.OK;
        }
    }
}
