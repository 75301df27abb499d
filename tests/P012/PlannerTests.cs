/*
 * Drives the duty planner through the main form's private handlers by reflection, so each test
 * takes the same path a ribbon button, menu item or key would. The constructor starts the form on
 * a fresh plan in a temporary directory, registers three operators and rebuilds the calendar
 * filter. Dispose closes the form, detaches shared memory and deletes the directory. Modal dialogs
 * are answered by a polling timer. Results are read back through getAppointmentsAt and the day
 * view's resolve handler.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Calendar;
using IGSS;
using Xunit;

namespace IGSS.Tests.P012
{
    using MainForm = AlarmManagementSystem.MainForm;
    using Configuration = AlarmManagementSystem.Configuration;

    /// <summary>
    /// The duty planner of the Notifier, started as Program.Main starts it; each job goes through
    /// the handlers that the ribbon, the calendar's menus and keys call. Week of Monday 2030-01-07.
    /// </summary>
    public class PlannerTests : IDisposable
    {
        /// <summary>
        /// Public and non-public, instance and static, so one flag set finds any field or handler
        /// by its name alone.
        /// </summary>
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
        /// <summary>
        /// Every time in the tests is an offset from this Monday; for example,
        /// Mon.AddDays(2).AddHours(14) is Wednesday 14:00.
        /// </summary>
        private static readonly DateTime Mon = new DateTime(2030, 1, 7);
        /// <summary>
        /// A new directory per test instance keeps each test's plan file apart from the others.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "p012plan-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Filled by start through out parameters and handed back by ref to detachSharedMemory,
        /// which is why these fields are not readonly.
        /// </summary>
        private comCB com;
        private SysCon sc;
        private readonly MainForm form;
        /// <summary>
        /// Added to the configuration in this order, which fixes the operator rows of the calendar
        /// filter that follow its first row.
        /// </summary>
        private readonly Operator anna = new Operator { Name = "Anna" }, bert = new Operator { Name = "Bert" }, carl = new Operator { Name = "Carl" };

        public PlannerTests()
        {
            // The plan file plan.ams lives in dir; the save test reopens it from there.
            form = NotifierTests.start(dir, "plan.ams", out com, out sc);
            Config.AMSOperators.AddRange(new[] { anna, bert, carl });
            // Run after the operators are added, so the filter list holds a row for each of them.
            call("updateCalendarFilter");
        }

        public void Dispose()
        {
            // Cleared before Close, so the form closes as if the plan had been saved.
            Configuration.IsDirty = false;
            form.Close();
            form.Dispose();
            sharedMem.detachSharedMemory(ref com, ref sc);
            // An IOException from a file still held open leaves the directory behind instead of
            // failing the test.
            try { Directory.Delete(dir, true); } catch (IOException) { }
        }

        /// <summary>
        /// Looked up on every access, so after New or Open it is the configuration the form holds
        /// at that moment.
        /// </summary>
        private Configuration Config { get { return (Configuration)member("AMSConfig"); } }
        private List<Appointment> Duties { get { return Config.AMSAppointments; } }
        private DayView View { get { return (DayView)member("dayView1"); } }
        private object member(string name) { return of<object>(form, name); }
        /// <summary>
        /// Reads a field of the object's runtime type; if no field has that name, GetField returns
        /// null and the call throws.
        /// </summary>
        private static T of<T>(object o, string name) { return (T)o.GetType().GetField(name, Any).GetValue(o); }
        private object call(string method, params object[] args)
        {
            // Exceptions from the handler arrive wrapped in a TargetInvocationException. DoEvents
            // then runs any messages the handler posted, so asserts see their effects.
            object r = typeof(MainForm).GetMethod(method, Any).Invoke(form, args);
            Application.DoEvents();
            return r;
        }
        private void click(string handler, object sender = null) { call(handler, sender, EventArgs.Empty); }

        /// <summary>Presses the button whose handler opens a dialog T, and does the user's part in it while it is shown.</summary>
        private void inDialog<T>(string handler, object sender, Action<T> act) where T : Form
        {
            // The timer ticks on the UI thread, so its handler runs inside the modal loop that the
            // clicked handler enters while the dialog is shown.
            using (Timer t = new Timer { Interval = 50 })
            {
                t.Tick += delegate
                {
                    T dlg = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                    if (dlg == null) return;
                    // Stopped before the user's part, so the dialog is handled only once.
                    t.Stop();
                    // A dialog left with DialogResult None would keep its modal loop, and so the
                    // click, waiting. Setting Cancel ends it even when the user's part throws.
                    try { act(dlg); } finally { if (dlg.DialogResult == DialogResult.None) dlg.DialogResult = DialogResult.Cancel; }
                };
                t.Start();
                click(handler, sender);
            }
        }

        /// <summary>The left button pressed, moved or released over the slot of this time in the day view.</summary>
        private void mouse(string what, DateTime slot)
        {
            // Scans pixel columns along the top row for the first whose time falls on the slot's
            // day. First throws if that day is not on screen, so StartDate must show it.
            int x = Enumerable.Range(0, View.Width).First(i => View.GetTimeAt(i, 0).Date == slot.Date);
            // Finds the first pixel row in that column that maps to exactly this time; a time
            // between rows is never matched.
            int y = Enumerable.Range(0, View.Height).First(i => View.GetTimeAt(x, i) == slot);
            // Invoking Control's protected OnMouseDown, OnMouseMove or OnMouseUp runs the view's
            // override, as a real button event would.
            typeof(Control).GetMethod("OnMouse" + what, Any).Invoke(View, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });
        }

        /// <summary>Fills the ribbon's start/end fields and presses Create.</summary>
        private Appointment create(string title, DateTime start, DateTime end)
        {
            // Cleared first, so the duty returned below can only be the one Create selected.
            View.SelectedAppointment = null;
            ((DevComponents.DotNetBar.TextBoxItem)member("textBoxPlanName")).Text = title;
            ((DateTimePicker)member("dateTimePickerStart")).Value = start.Date;
            ((DateTimePicker)member("dateTimePickerEnd")).Value = end.Date;
            ((ComboBox)member("comboBoxStartHour")).Text = start.ToString("HH:mm");
            ((ComboBox)member("comboBoxEndHour")).Text = end.ToString("HH:mm");
            // The pickers supply the dates and the combos the HH:mm times, for example Monday
            // 06:00 and Wednesday 14:00 in the first test.
            click("buttonCreatePlan_Click");
            return View.SelectedAppointment;
        }

        /// <summary>Picks an operator in the duty's "Add operator" menu (operator, backup or reference).</summary>
        private void addOperator(string role, Operator op)
        {
            // The handler gets a new menu item, so all it has is the item's text (the operator's
            // name) and its Tag (the role). The first test shows "operator" and "backup" giving
            // Primary and Backup.
            call("toolStripOperator_Click", new ToolStripMenuItem(op.Name) { Tag = role }, EventArgs.Empty);
        }

        /// <summary>The day view's mouse-down on a drawn piece: the view selects the piece, then the form takes over.</summary>
        private void pressOn(Appointment piece)
        {
            // Set before the handler runs, because the handler acts on the view's selected piece.
            View.SelectedAppointment = piece;
            call("dayView1_MouseDown", View, new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0));
        }

        /// <summary>
        /// Joins the operators of every duty that getAppointmentsAt returns for this time, in duty
        /// then operator order; the result is "" when nobody is on duty.
        /// </summary>
        private string onDuty(DateTime t)
        {
            List<string> names = new List<string>();
            foreach (Appointment a in (List<Appointment>)call("getAppointmentsAt", t))
                foreach (Operator o in a.Operators) names.Add(o.Name);
            return string.Join(",", names.ToArray());
        }

        /// <summary>
        /// The handler fills args.Appointments with the pieces shown over the days asked for, one
        /// per occurrence of a recurring duty, after the filter and calendars apply.
        /// </summary>
        private List<Appointment> resolve(DateTime from, int days)
        {
            ResolveAppointmentsEventArgs args = new ResolveAppointmentsEventArgs(from, from.AddDays(days));
            call("dayView1_ResolveAppointments", View, args);
            return args.Appointments;
        }

        /// <summary>
        /// With the recurrence dialog's end set to until, the duty repeats daily from its start.
        /// For example, 08:00-16:00 on Monday until Friday gives five occurrences.
        /// </summary>
        private Appointment daily(string title, DateTime start, DateTime end, DateTime until, params Operator[] ops)
        {
            Appointment a = create(title, start, end);
            foreach (Operator o in ops) addOperator("operator", o);
            inDialog<AlarmManagementSystem.RecurrenceForm>("buttonRecurrence_Click", null, f =>
            {
                of<DateTimePicker>(f, "end").Value = until;
                ((Button)f.AcceptButton).PerformClick();
            });
            return a;
        }

        [Fact]
        public void CreatePlanPutsOperatorsOnDutyOverTheChosenDays()
        {
            // One duty from Monday 06:00 to Wednesday 14:00, whose range ends on Wednesday's date.
            Appointment plan = create("Early", Mon.AddHours(6), Mon.AddDays(2).AddHours(14));
            addOperator("operator", anna);
            addOperator("backup", bert);
            Assert.Same(plan, Duties[0]);
            Assert.Equal(new[] { OperatorType.Primary, OperatorType.Backup }, plan.OperatorTypes.ToArray());
            Assert.Equal(Mon.AddDays(2), plan.m_Recurrence.RangeEndDate);
            // Tuesday 03:00 and Wednesday 13:00 lie inside the span, so this is one continuous
            // duty and not 06:00-14:00 each day. Monday 05:00 and Wednesday 15:00 lie outside it.
            Assert.Equal("Anna,Bert", onDuty(Mon.AddDays(1).AddHours(3)));
            Assert.Equal("Anna,Bert", onDuty(Mon.AddDays(2).AddHours(13)));
            Assert.Equal("", onDuty(Mon.AddHours(5)));
            Assert.Equal("", onDuty(Mon.AddDays(2).AddHours(15)));
        }

        [Fact]
        public void DutiesAreTypedMovedCutCopiedPastedAndDeleted()
        {
            View.StartDate = Mon;
            // Pressed at Friday 10:00 and released on the 11:30 slot, so the selection covers
            // 10:00 to 12:00, the released slot included.
            mouse("Down", Mon.AddDays(4).AddHours(10));
            mouse("Move", Mon.AddDays(4).AddHours(12));
            mouse("Move", Mon.AddDays(4).AddHours(11.5)); // back: the selection shrinks to the slot
            mouse("Up", Mon.AddDays(4).AddHours(11.5));
            // Typing over the selection creates a duty from it, titled with the typed text.
            typeof(Control).GetMethod("OnKeyPress", Any).Invoke(View, new object[] { new KeyPressEventArgs('W') });
            Appointment w = Duties[0];
            Assert.Equal("W", w.Title);
            View.SelectedAppointment = w;
            // Right moves the duty a day to Saturday, and Shift+Down lengthens it by half an hour:
            // 10:00-12:00 Friday becomes 10:00-12:30 Saturday.
            call("dayView1_PreviewKeyDown", View, new PreviewKeyDownEventArgs(Keys.Right));
            call("dayView1_PreviewKeyDown", View, new PreviewKeyDownEventArgs(Keys.Down | Keys.Shift));
            Assert.Equal(Mon.AddDays(5).AddHours(10), w.StartDate);
            Assert.Equal(Mon.AddDays(5).AddHours(12.5), w.EndDate);

            click("buttonCut_Click");
            Assert.Empty(Duties);
            View.SelectedAppointment = null;
            // With nothing selected, paste puts the duty at the selection start and keeps its
            // length: 13:00 plus two and a half hours ends at 15:30.
            View.SelectionStart = Mon.AddHours(13);
            click("buttonPaste_Click");
            Assert.Equal(Mon.AddHours(15.5), Duties[0].EndDate);
            // Copy takes the pasted duty, which is now selected. The second paste adds it at
            // Tuesday 08:00 and the first stays in place.
            click("buttonCopy_Click");
            View.SelectionStart = Mon.AddDays(1).AddHours(8);
            click("buttonPaste_Click");
            Assert.Equal(new[] { Mon.AddHours(13), Mon.AddDays(1).AddHours(8) }, Duties.ConvertAll(a => a.StartDate).ToArray());
            // Delete removes the selected duty, the last one pasted, and leaves nothing selected.
            click("deleteToolStripMenuItem_Click");
            Assert.Single(Duties);
            Assert.Null(View.SelectedAppointment);
        }

        [Fact]
        public void AnExceptedDayKeepsAnEditableCopyAndCanBeEnabledAgain()
        {
            Appointment day = daily("Day", Mon.AddHours(8), Mon.AddHours(16), Mon.AddDays(4), carl);
            // Down moves the selected recurring duty to 08:30; the series keeps one occurrence a
            // day.
            call("dayView1_PreviewKeyDown", View, new PreviewKeyDownEventArgs(Keys.Down)); // moved to 08:30, still once a day
            Assert.Equal(5, resolve(Mon, 7).Count);
            Appointment wednesday = resolve(Mon, 7).Find(a => a.StartDate.Date == Mon.AddDays(2));
            pressOn(wednesday);
            Assert.True(((ToolStripMenuItem)member("exceptThisDayToolStripMenuItem")).Available);
            // Excepting the day gives a selected, non-recurring copy of Wednesday's occurrence.
            click("exceptThisDayToolStripMenuItem_Click");
            Appointment copy = View.SelectedAppointment;
            Assert.Null(copy.m_Recurrence);
            // Shortening the copy to 12:00 changes only Wednesday: on duty at 10:00, off at 14:00,
            // while Thursday 14:00 stays covered.
            copy.EndDate = Mon.AddDays(2).AddHours(12);
            Assert.Equal("Carl", onDuty(Mon.AddDays(2).AddHours(10)));
            Assert.Equal("", onDuty(Mon.AddDays(2).AddHours(14)));
            Assert.Equal("Carl", onDuty(Mon.AddDays(3).AddHours(14)));
            // Still five pieces, because the copy takes the excepted occurrence's place.
            Assert.Equal(5, resolve(Mon, 7).Count);

            // Enabling the day again with the copy selected removes the copy and restores the
            // occurrence.
            click("enableRecToolStripMenuItem_Click");
            Assert.Single(Duties);
            Assert.Equal("Carl", onDuty(Mon.AddDays(2).AddHours(14)));
        }

        [Fact]
        public void LockedDutiesStayAndPausedDutiesPutNobodyOnDuty()
        {
            Appointment night = create("Night", Mon.AddHours(22), Mon.AddDays(1).AddHours(6));
            addOperator("operator", anna);
            click("buttonLock_Click");
            Assert.True(night.Locked);
            // A locked duty keeps its start when moved with the keys.
            call("dayView1_PreviewKeyDown", View, new PreviewKeyDownEventArgs(Keys.Right));
            Assert.Equal(Mon.AddHours(22), night.StartDate);
            Assert.Equal("Anna", onDuty(Mon.AddDays(1).AddHours(3)));
            // Pause takes everyone off duty; a second press resumes the duty.
            click("buttonPause_Click");
            Assert.Equal("", onDuty(Mon.AddDays(1).AddHours(3)));
            click("buttonPause_Click");
            Assert.Equal("Anna", onDuty(Mon.AddDays(1).AddHours(3)));
        }

        [Fact]
        public void TheOperatorFilterHidesTheDutiesOfUntickedOperators()
        {
            create("Day", Mon.AddHours(8), Mon.AddHours(16));
            addOperator("operator", carl);
            create("Late", Mon.AddHours(16), Mon.AddHours(22));
            addOperator("operator", anna);
            create("Open", Mon.AddDays(1).AddHours(8), Mon.AddDays(1).AddHours(9));
            ListView filter = (ListView)member("listViewCalendarFilter");
            // Row 0 stands for duties without operators and rows 1 to 3 for the operators in the
            // order added, so row 3 is the third.
            filter.Items[3].Checked = false; // Carl
            Assert.Equal(new[] { "Late", "Open" }, resolve(Mon, 7).ConvertAll(a => a.Title).ToArray());
            filter.Items[0].Checked = false; // duties without operators
            Assert.Equal(new[] { "Late" }, resolve(Mon, 7).ConvertAll(a => a.Title).ToArray());
            click("buttonViewAllDuties_Click");
            Assert.Equal(3, resolve(Mon, 7).Count);
        }

        [Fact]
        public void WhoIsOnDutyNowFollowsANightThatRecurs()
        {
            DateTime today = DateTime.Today;
            // getOperatorsNow works from the clock, so these duties are built around today. This
            // one runs nightly 22:00-06:00 from three days ago until three days ahead.
            Appointment night = daily("Night", today.AddDays(-3).AddHours(22), today.AddDays(-2).AddHours(6), today.AddDays(3), anna);
            night.addOperator(bert, OperatorType.Backup);
            // Runs 00:00-23:59 each day from yesterday until tomorrow, so it always covers now.
            Appointment all = daily("All day", today.AddDays(-1), today.AddDays(-1).AddHours(23).AddMinutes(59), today.AddDays(1), carl);
            // The all-day duty is always on; the night adds its two operators only between 22:00
            // and 06:00.
            string expected = DateTime.Now.Hour >= 22 || DateTime.Now.Hour < 6 ? "Anna,Bert,Carl" : "Carl";
            Assert.Equal(expected, string.Join(",", ((List<string>)call("getOperatorsNow", new object[] { null })).ToArray()));
            // Two days ahead at 03:00, the night that began the evening before is on, and the
            // all-day series has already ended.
            Assert.Equal("Anna,Bert", onDuty(today.AddDays(2).AddHours(3)));
            Assert.Equal("", onDuty(today.AddDays(5).AddHours(3)));
        }

        [Fact]
        public void CalendarSetupsSwitchCalendarsAndTheirDutiesOnAndOff()
        {
            inDialog<AlarmManagementSystem.CalendarForm>("buttonCalendar_Click", member("buttonCalendar"), f =>
            {
                of<DataGridView>(f, "gridCalendars").Rows.Add("Normal", "N", true);
                of<DataGridView>(f, "gridCalendars").Rows.Add("Holiday", "H"); // Active left unticked
                of<System.Windows.Forms.TabControl>(f, "tabs").SelectedIndex = 1;
                DataGridViewRow row = of<DataGridView>(f, "gridSetups").Rows[of<DataGridView>(f, "gridSetups").Rows.Add("Christmas")];
                // The setup's cells after its name give each calendar's state in order: first
                // calendar off, second calendar on.
                row.Cells[1].Value = false;
                row.Cells[2].Value = true;
                f.GetType().GetMethod("OkClick", Any).Invoke(f, new object[] { null, EventArgs.Empty });
            });
            List<Period> calendars = Config.AmsCalendars;
            Assert.Equal(new[] { "Normal:True", "Holiday:False" }, calendars.ConvertAll(p => p.Name + ":" + p.Active).ToArray());
            // the owner-drawn calendar selector draws each calendar's name
            call("updateCalendarObjects");
            ComboBox selector = (ComboBox)member("cBCalendars");
            using (Bitmap b = new Bitmap(120, selector.ItemHeight))
            using (Graphics g = Graphics.FromImage(b))
            {
                g.Clear(Color.White);
                // Draws item 1, the second calendar, onto a white bitmap. Any pixel darker than
                // half brightness shows that the name was drawn.
                typeof(ComboBox).GetMethod("OnDrawItem", Any).Invoke(selector, new object[] { new DrawItemEventArgs(g, selector.Font, new Rectangle(0, 0, b.Width, b.Height), 1, DrawItemState.None) });
                bool drawn = false;
                for (int x = 0; x < b.Width; x++) for (int y = 0; y < b.Height; y++) drawn |= b.GetPixel(x, y).GetBrightness() < 0.5;
                Assert.True(drawn);
            }

            Appointment day = create("Day", Mon.AddHours(8), Mon.AddHours(16));
            addOperator("operator", carl);
            day.InCalendar = calendars[0];
            // Choosing the setup by its key and then applying it switches the first calendar off
            // and the second on.
            call("setCalendarKey", "christmas", EventArgs.Empty);
            call("changeCalendarsFromThread", null, EventArgs.Empty);
            Assert.False(calendars[0].Active);
            Assert.True(calendars[1].Active);
            // The duty belongs to the calendar just switched off, so nobody is on duty and Monday
            // shows no pieces.
            Assert.Equal("", onDuty(Mon.AddHours(10)));
            Assert.Empty(resolve(Mon, 1));
        }

        [Fact]
        public void PrintingTheCalendarDrawsTheWholeDayWithItsDuties()
        {
            create("Night", Mon.AddHours(22), Mon.AddDays(1).AddHours(6));
            View.StartDate = Mon;
            View.StartHour = 8;
            ((DevComponents.DotNetBar.TabControl)member("tabControl1")).SelectedTab = (DevComponents.DotNetBar.TabItem)member("tabCalendar");
            using (Bitmap page = new Bitmap(850, 1100))
            using (Graphics g = Graphics.FromImage(page))
            {
                PrintDocument doc = (PrintDocument)member("printDocument1");
                PrintPageEventArgs e = new PrintPageEventArgs(g, new Rectangle(50, 50, 750, 1000), new Rectangle(0, 0, 850, 1100), doc.DefaultPageSettings);
                call("printDocument1_PrintPage", doc, e);
                int hour = View.HalfHourHeight * 2;
                // the morning half of the night (Tuesday 00:00-06:00) is on the page, although the screen starts at 08:00
                int x = 50 + 50 + (750 - 50) / 7 + 20, y = 50 + 20 + 3 * hour;
                // LightYellow at that point shows the duty drawn over Tuesday 03:00, although the
                // screen starts at 08:00.
                Assert.Equal(Color.LightYellow.ToArgb(), page.GetPixel(x, y).ToArgb());
            }
            // Printing leaves the screen's start hour as it was.
            Assert.Equal(8, View.StartHour);
        }

        [Fact]
        public void TheDutyReminderListsTheComingDutiesOfTheOperator()
        {
            DateTime tomorrow = DateTime.Today.AddDays(1);
            daily("Night", tomorrow.AddHours(22), tomorrow.AddDays(1).AddHours(6), tomorrow.AddDays(5), anna);
            // The first operator's reminder names the first night's start time followed by "-".
            string text = (string)call("generateOperatorDutySms", anna, true);
            Assert.Contains(tomorrow.AddHours(22).ToShortTimeString() + "-", text);
            // Generating the reminder also records that start as the operator's current watch.
            Assert.Equal(tomorrow.AddHours(22), anna.StartTimeCurrentWatch);
            Assert.Equal("", (string)call("generateOperatorDutySms", bert, true));
        }

        [Fact]
        public void ThePlanIsSavedAndReopenedWithItsOperatorsCalendarsAndExceptions()
        {
            Period normal = new Period { Name = "Normal" };
            Config.AmsCalendars.Add(normal);
            Appointment night = daily("Night", Mon.AddHours(22), Mon.AddDays(1).AddHours(6), Mon.AddDays(6), anna);
            night.addOperator(bert, OperatorType.Backup);
            night.InCalendar = normal;
            Appointment early = create("Early", Mon.AddHours(6), Mon.AddDays(2).AddHours(14));
            // Thursday is a special day of the same calendar the night belongs to.
            Config.SpecialDates.Add(new SpecialDay(Mon.AddDays(3), normal));
            call("saveFile", false, true);

            click("buttonNew_Click");
            Assert.Empty(Config.AMSAppointments);
            call("OpenFile", Path.Combine(dir, "plan.ams"));
            List<Appointment> duties = Config.AMSAppointments;
            Assert.Equal(new[] { "Anna", "Bert" }, duties[0].Operators.ConvertAll(o => o.Name).ToArray());
            // After opening, a duty's operators and calendar are the configuration's own objects,
            // not copies with equal names.
            Assert.Same(Config.AMSOperators[1], duties[0].Operators[1]);
            Assert.Same(Config.AmsCalendars[0], duties[0].InCalendar);
            Assert.Same(Config.AmsCalendars[0], Config.SpecialDates[0].InCalendar);
            Assert.Equal(TimeSpan.FromHours(14), duties[1].m_Recurrence.RangeEndTime);
            // On Wednesday at 23:00 the night is on; on Thursday, the special day of its calendar,
            // nobody is.
            Assert.Equal("Anna,Bert", onDuty(Mon.AddDays(2).AddHours(23)));
            Assert.Equal("", onDuty(Mon.AddDays(3).AddHours(23)));
        }

        [Fact]
        public void RecurrenceDatesFollowTheIntervalTheWeekdaysAndTheRange()
        {
            Recurrence r = new Recurrence(Mon) { DayEvery = 2, RangeEndDate = Mon.AddDays(13) };
            // Every second day from Monday: between day 1 and day 8 this gives days 2, 4, 6 and 8,
            // with both ends of the interval included.
            Assert.Equal(new[] { 2, 4, 6, 8 }, RecurrenceCore.CalculateDatesInInterval(r, Mon.AddDays(1), Mon.AddDays(8)).ConvertAll(d => (d - Mon).Days).ToArray());
            r.DayEvery = 1;
            // DayOption with every day: from Friday (day 4) to Tuesday (day 8) it gives 4, 7 and
            // 8, skipping the weekend.
            r.DayOption = true;
            Assert.Equal(new[] { 4, 7, 8 }, RecurrenceCore.CalculateDatesInInterval(r, Mon.AddDays(4), Mon.AddDays(8)).ConvertAll(d => (d - Mon).Days).ToArray());
            // From day 11 on, only day 11 is left: days 12 and 13 are a weekend, and the range
            // ends with day 13.
            Assert.Equal(new[] { 11 }, RecurrenceCore.CalculateDatesInInterval(r, Mon.AddDays(11), Mon.AddDays(30)).ConvertAll(d => (d - Mon).Days).ToArray());
        }

        [Fact]
        public void TheDutyMenuOffersCutAndDeleteForAOneOffDutyAfterALaterOccurrence()
        {
            Appointment day = daily("Day", Mon.AddHours(8), Mon.AddHours(16), Mon.AddDays(4), carl);
            Appointment once = create("Once", Mon.AddDays(5).AddHours(8), Mon.AddDays(5).AddHours(9));
            pressOn(resolve(Mon, 7).Find(a => a.StartDate.Date == Mon.AddDays(2)));
            // On an occurrence of the series the menu offers break but not delete; on the one-off
            // duty it offers delete and cut.
            Assert.False(((ToolStripMenuItem)member("toolStripMenuItemDelete")).Available);
            Assert.True(((ToolStripMenuItem)member("breakToolStripMenuItem")).Available);
            pressOn(once);
            Assert.True(((ToolStripMenuItem)member("toolStripMenuItemDelete")).Available);
            Assert.True(((ToolStripMenuItem)member("toolStripMenuItemCut")).Available);
        }
    }
}
