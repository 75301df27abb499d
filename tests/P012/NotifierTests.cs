/*
 * Drives the alarm notifier's main window through xUnit tests, as a user would, by reaching its
 * private fields and event handlers through reflection. xUnit builds a new instance for each test,
 * so the constructor starts a fresh form against its own temporary folder and Dispose closes it
 * again. Each handler call is followed by Application.DoEvents, so that messages the handler
 * posted run before the assertions read the controls. Some state outlives a single test and is
 * reset by the code that sets it: the static dirty flag of Configuration, the registry list of
 * recent files and the subscribe setting. The tests reach the forms' own lists through the Config
 * property, which reads the form's private configuration afresh on each access.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AlarmManagementSystem;
using Calendar;
using IGSS;
using Xunit;

namespace IGSS.Tests.P012
{
    using MainForm = AlarmManagementSystem.MainForm;
    using Configuration = AlarmManagementSystem.Configuration;
    using OptionsForm = AlarmManagementSystem.OptionsForm;
    using ServerForm = AlarmManagementSystem.ServerForm;
    using OperatorForm = AlarmManagementSystem.OperatorForm;
    using FilterForm = AlarmManagementSystem.FilterForm;
    using FiltergroupForm = AlarmManagementSystem.FiltergroupForm;
    using IGSSServer = AlarmManagementSystem.IGSSServer;
    using Filter = Calendar.Filter;
    using FilterGroup = Calendar.FilterGroup;
    using Condition = Calendar.Condition;
    using Operator = Calendar.Operator;
    using ALREC_AMS = Calendar.ALREC_AMS;
    using AlmMask = Calendar.AlmMask;

    /// <summary>
    /// The Notifier as Program.Main starts it (shared memory attached, Program.Log and the
    /// arguments "-master -design" set, MainForm shown); the jobs go through the form's own
    /// handlers. The configuration files are written into a temporary folder.
    /// </summary>
    public partial class NotifierTests : IDisposable
    {
        /// <summary>
        /// Matches members of any visibility, instance or static, so private fields and handlers
        /// can be found by name. GetField and GetMethod return null for a name that is not there,
        /// and the call that follows then throws.
        /// </summary>
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
        /// <summary>
        /// The "N" format gives the GUID as 32 hex digits without hyphens, so each instance gets a
        /// folder of its own and no two tests share files.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "p012-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// These hold the out values of attachSharedMemory, so that Dispose can hand the same
        /// references back to detachSharedMemory.
        /// </summary>
        private comCB com;
        private SysCon sc;
        /// <summary>
        /// Every helper below reads from or invokes on this shown form.
        /// </summary>
        private readonly MainForm form;

        public NotifierTests()
        {
            // Every test starts with plant.ams as its current file inside its own folder.
            form = start(dir, "plant.ams", out com, out sc);
        }

        /// <summary>Starts the program as Program.Main does, with the file name given in the folder dir.</summary>
        internal static MainForm start(string dir, string file, out comCB com, out SysCon sc)
        {
            // The folder must exist before the configuration is pointed at it and before any save
            // writes into it.
            Directory.CreateDirectory(dir);
            dbglog log;
            // The assertion ends the test at once if attaching fails, so no form is ever built
            // without shared memory; the log returned here is the one stored in Program.Log.
            Assert.True(sharedMem.attachSharedMemory(FACILITY.NOTIFIER, 0, false, out com, out sc, out log));
            // The static fields of Program are set by reflection in place of running its Main, and
            // null is the target because the fields are static.
            Type program = typeof(MainForm).Assembly.GetType("AlarmManagementSystem.Program");
            program.GetField("Log", Any).SetValue(null, log);
            // The arguments are in place before the form's constructor runs, as they would be
            // under Main.
            program.GetField("argumentStrings", Any).SetValue(null, new[] { "-master", "-design" });
            // the constructor auto-loads the most recent file: an earlier run's file is gone
            Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree(Utility.ModifyRegistry.SubKey + @"\Recent File List", false);
            MainForm form = new MainForm();
            // Showing the form raises its Load event, and DoEvents runs the messages that queued
            // behind it before the configuration is read.
            form.Show();
            Application.DoEvents();
            // The configuration is read only after loading, so the object redirected here is the
            // one the form holds from now on.
            Configuration config = (Configuration)typeof(MainForm).GetField("AMSConfig", Any).GetValue(form);
            // The folder and file name set here decide where saveFile writes; the tests read the
            // result back from Path.Combine(dir, "plant.ams").
            config.setCurrentFolder(dir);
            config.CurrentFile = file;
            return form;
        }

        public void Dispose()
        {
            // IsDirty is static, so it is cleared before the form closes; otherwise a flag left
            // set by one test would carry into the next.
            Configuration.IsDirty = false;
            form.Close(); // as the user closes it: the application status goes back to stopped
            form.Dispose();
            // The same references that were filled in at start are passed back, by ref.
            sharedMem.detachSharedMemory(ref com, ref sc); // as Program.Main ends
            // The delete is recursive. Only an IOException, such as from a file still held open,
            // is swallowed, so this cleanup does not fail a test; other exceptions still
            // propagate.
            try { Directory.Delete(dir, true); } catch (IOException) { }
        }

        /// <summary>
        /// The private field is read on every access instead of being cached, so the code always
        /// sees the configuration the form holds at that moment, including after New or Open.
        /// </summary>
        private Configuration Config { get { return (Configuration)typeof(MainForm).GetField("AMSConfig", Any).GetValue(form); } }

        /// <summary>
        /// Invokes a MainForm method of any visibility by name. An exception thrown by the handler
        /// arrives wrapped in a TargetInvocationException.
        /// </summary>
        private void call(string method, params object[] args)
        {
            typeof(MainForm).GetMethod(method, Any).Invoke(form, args);
            // DoEvents lets repaints and other posted work from the handler finish before the
            // caller asserts.
            Application.DoEvents();
        }

        // Resources._group_: the suffix the filter lists put after a group's name
        private static string GroupSuffix { get { return (string)typeof(MainForm).Assembly.GetType("AlarmManagementSystem.Properties.Resources").GetProperty("_group_", Any).GetValue(null); } }
        /// <summary>
        /// The lookup runs on the runtime type of o. A private field declared only in a base class
        /// is therefore not found, and the call fails with a NullReferenceException.
        /// </summary>
        private static object get(object o, string name) { return o.GetType().GetField(name, Any).GetValue(o); }
        /// <summary>
        /// The cast throws InvalidCastException when the field holds another type.
        /// </summary>
        private static T get<T>(object o, string name) { return (T)get(o, name); }
        private static void invoke(object o, string method, params object[] args)
        {
            o.GetType().GetMethod(method, Any).Invoke(o, args);
            Application.DoEvents();
        }
        /// <summary>
        /// Passes the (sender, EventArgs) pair that an event handler expects. The sender is null
        /// unless a caller gives one, as the filter-group editor step does.
        /// </summary>
        private static void click(object o, string handler, object sender = null) { invoke(o, handler, sender, EventArgs.Empty); }
        /// <summary>A mouse click on a control of the form.</summary>
        private static void userClick(Control c) { invoke(c, "OnClick", EventArgs.Empty); }
        /// <summary>
        /// Clicks the tab strip's button instead of setting SelectedTab, so that the selection runs
        /// through the same OnClick path as a mouse click.
        /// </summary>
        private void clickTab(string tab)
        {
            DevComponents.DotNetBar.TabControl tabs = get<DevComponents.DotNetBar.TabControl>(form, "tabControl1");
            // The button is matched to the tab item by Text among the first child control's
            // children. First throws when no button carries that text.
            userClick(tabs.TabStrip.Controls[0].Controls.Cast<Control>().First(b => b.Text == get<DevComponents.DotNetBar.TabItem>(form, tab).Text));
        }

        /// <summary>
        /// Builds an alarm record whose object name and start time come from alno, with the state
        /// set to AlmMask.ALM_ASND.
        /// </summary>
        private static ALREC_AMS alarm(string station, int alno, string area, double value)
        {
            // The start time lies alno minutes back: alno 103 began 103 minutes ago and alno 100
            // began 100 minutes ago, so a higher number is an older alarm.
            return new ALREC_AMS { stationname = station, alno = alno, areaname = area, objectname = "Obj" + alno, value = value,
                state = AlmMask.ALM_ASND, beg_time = DateTime.Now.AddMinutes(-alno) };
        }

        [Fact]
        public void NewReplacesTheConfigurationWithAnEmptyOne()
        {
            Assert.Equal("Notifier", form.Text); // the title at start, before any file
            // An operator is added first, so that New has something to discard.
            Config.AMSOperators.Add(new Operator { Name = "Anna" });
            call("buttonNew_Click", null, EventArgs.Empty);
            Assert.Empty(Config.AMSOperators);
            Assert.False(Configuration.IsDirty);
            // After New the title no longer equals the bare name seen at start.
            Assert.Contains(" - Notifier", form.Text);
        }

        [Fact]
        public void SaveWritesTheFileKeepsABackupAndOpenReadsItBack()
        {
            // This path matches the folder and file name that start set on the configuration.
            string path = Path.Combine(dir, "plant.ams");
            Config.AMSOperators.Add(new Operator { Name = "Anna", PhoneNumber = "+4512345678" });
            call("saveFile", false, true);
            Assert.Contains("Anna", File.ReadAllText(path));
            // The first save has no earlier file to keep, so no .bak file appears.
            Assert.False(File.Exists(Path.ChangeExtension(path, "bak")));
            Config.AMSOperators.Add(new Operator { Name = "Bert" });
            call("saveFile", false, true);
            // The second save keeps the previous content as the .bak file: the backup still lacks
            // the second operator and holds only what the first save wrote.
            Assert.True(File.Exists(Path.ChangeExtension(path, "bak")));
            Assert.DoesNotContain("Bert", File.ReadAllText(Path.ChangeExtension(path, "bak")));

            // New empties the list first, so the operators that follow can only come from the
            // file.
            call("buttonNew_Click", null, EventArgs.Empty);
            Assert.Empty(Config.AMSOperators);
            call("OpenFile", path);
            // Reading back keeps both the order of the operators and their phone numbers.
            Assert.Equal(new[] { "Anna", "Bert" }, Config.AMSOperators.ConvertAll(o => o.Name).ToArray());
            Assert.Equal("+4512345678", Config.AMSOperators[0].PhoneNumber);
        }

        [Fact]
        public void RecentFilesPutTheLastPathFirstOnceAndTheFirstSlotOpensIt()
        {
            // Only a.ams is ever written; b.ams stays a path with no file behind it.
            string a = Path.Combine(dir, "a.ams"), b = Path.Combine(dir, "b.ams");
            Config.CurrentFile = "a.ams";
            Config.AMSOperators.Add(new Operator { Name = "Anna" });
            call("saveFile", false, true);
            // The paths go in as b, a, b, a. The list keeps each path once with the latest first,
            // so slot 1 holds a and slot 2 holds b, and the repeats leave no duplicates.
            Config.setRegistryFilePath(b);
            Config.setRegistryFilePath(a);
            Config.setRegistryFilePath(b);
            Config.setRegistryFilePath(a);
            Assert.Equal(a, Config.getRegistryFilePath(1));
            Assert.Equal(b, Config.getRegistryFilePath(2));

            call("buttonNew_Click", null, EventArgs.Empty);
            // The first slot opens a.ams, which is the only source for the operator that comes
            // back.
            call("buttonItemFile1_Click", null, EventArgs.Empty);
            Assert.Equal("Anna", Config.AMSOperators[0].Name);
        }
        [Fact]
        public void OptionsShowTheSettingsAndOkWritesTheChangesBack()
        {
            // The dialog edits a copy made by the copy constructor. Its results land in c, while
            // the form's own lists feed the dialog's choices.
            Configuration c = new Configuration(Config);
            c.CheckAlarmsEvery = 45;
            c.SmtpServer = "mail.plant";
            c.IncludeAreaName = true;
            FilterGroup g = new FilterGroup { Name = "Pumps" };
            // The group goes into the form's list as well, so that the dialog can offer it as the
            // global group.
            Config.AMSFilterGroups.Add(g);
            c.GlobalFilterGroup = g;
            c.SuperFilterActive = true;
            using (OptionsForm o = new OptionsForm(ref c, Config.AMSFilters, Config.AMSOperators, Config.IgssServers, Config.AMSFilterGroups, form))
            {
                Assert.Equal("45", get<TextBox>(o, "tBNewAlarmsEvery").Text);
                Assert.Equal("mail.plant", get<TextBox>(o, "tBSMTPServer").Text);
                Assert.True(get<CheckedListBox>(o, "LBSMSOptions").GetItemChecked(7));
                // Only the interval is changed before OK; the assertions after the dialog show
                // that the untouched settings come back unchanged in c.
                get<TextBox>(o, "tBNewAlarmsEvery").Text = "20";
                click(o, "buttonOK_Click");
            }
            Assert.Equal(20, c.CheckAlarmsEvery);
            Assert.Equal("mail.plant", c.SmtpServer);
            Assert.True(c.IncludeAreaName);
            Assert.Same(g, c.GlobalFilterGroup);
            // With a global group chosen, the global filter comes back null.
            Assert.Null(c.GlobalFilter);
            // Only the time of day is compared, so the date part of the working-hour start does
            // not matter here.
            Assert.Equal(Config.WorkingHourStart.TimeOfDay, c.WorkingHourStart.TimeOfDay);
        }

        [Fact]
        public void ServerPasswordIsStoredScrambledAndReadBackAndTheOverviewCountsTheServer()
        {
            // The editor works on the form's own lists, so Add puts the server straight into the
            // configuration that is later saved and counted.
            using (ServerForm f = new ServerForm(Config.IgssServers, Config.AMSFilters, Config.AMSOperators, Config.AMSFilterGroups, null))
            {
                get<TextBox>(f, "tBName").Text = "PlantA";
                get<MaskedTextBox>(f, "tBPassword").Text = "secret";
                click(f, "buttonAdd_Click");
                // Visible reads false for every control until its form is shown, so the check
                // below means something only after Show.
                f.Show();
                Assert.False(get<Button>(f, "bTestServer").Visible); // it has no handler
            }
            // the Status tab counts again when the user clicks it
            clickTab("tabStatus");
            // The overview link shows the number of servers.
            Assert.Equal("1", get<LinkLabel>(form, "linkLabelServers").Text);
            call("saveFile", false, true);
            string xml = File.ReadAllText(Path.Combine(dir, "plant.ams"));
            // The saved file holds a ScrambledPassword element and not the typed text; opening the
            // file turns it back into the same password.
            Assert.Contains("<ScrambledPassword>", xml);
            Assert.DoesNotContain("secret", xml);

            call("buttonNew_Click", null, EventArgs.Empty);
            call("OpenFile", Path.Combine(dir, "plant.ams"));
            Assert.Equal("secret", Config.IgssServers[0].Password);
            // After reopening, the count is right without clicking the tab again.
            Assert.Equal("1", get<LinkLabel>(form, "linkLabelServers").Text);
        }

        [Fact]
        public void OperatorGetsTheChosenGroupAndFindsItAgainAfterReopening()
        {
            // The lists go into local variables because OperatorForm takes them by ref, and a
            // property cannot be passed by ref.
            List<Operator> ops = Config.AMSOperators; List<Filter> filters = Config.AMSFilters;
            List<IGSSServer> servers = Config.IgssServers; List<FilterGroup> groups = Config.AMSFilterGroups;
            groups.Add(new FilterGroup { Name = "Pumps" });
            using (OperatorForm f = new OperatorForm(ref ops, ref filters, ref servers, ref groups, null) { Cfg = Config })
            {
                get<TextBox>(f, "tBName").Text = "Bert";
                // The phone number is typed with spaces; Add stores it without them, so "+45 1234
                // 5678" becomes "+4512345678".
                get<TextBox>(f, "tBPhone").Text = "+45 1234 5678";
                // The combo text names the group with the group suffix, the same form in which the
                // filter lists show a group.
                get<ComboBox>(f, "cBFilters").Text = "Pumps" + GroupSuffix;
                click(f, "buttonAdd_Click");
            }
            Assert.Equal("+4512345678", Config.AMSOperators[0].PhoneNumber);
            call("saveFile", false, true);
            call("OpenFile", Path.Combine(dir, "plant.ams"));
            // Assert.Same checks that after reopening the operator points at the very group object
            // in the group list, not at an equal copy.
            Assert.Same(Config.AMSFilterGroups[0], Config.AMSOperators[0].FilterGroup);
            // the operator's overview tile shows the operator page
            clickTab("tabStatus");
            // The tile is looked up by its control name. If no control has that name the indexer
            // gives null, and the click then throws.
            userClick(get<Control>(form, "panelOverview").Controls["Bert!!"]);
            Assert.True(get<Control>(form, "navigationPanePanel1").Visible);
            Assert.Equal("Bert", get<Label>(form, "labelOperatorName").Text);
        }

        [Fact]
        public void EveryButtonOfTheStatusPaneShowsWholeAndTheLastOpensItsPage()
        {
            clickTab("tabStatus");
            Control pane = get<Control>(form, "naviPanel");
            // This is the pane's client area in screen coordinates, so it can be compared with the
            // buttons of the nested flow panel.
            System.Drawing.Rectangle inPane = pane.RectangleToScreen(pane.ClientRectangle);
            Control[] buttons = pane.Controls.OfType<FlowLayoutPanel>().Single().Controls.Cast<Control>().ToArray();
            // The pane is expected to hold exactly five buttons, and the last of them belongs to
            // navigationPanePanel5.
            Assert.Equal(5, buttons.Length);
            foreach (Control b in buttons)
                Assert.True(inPane.Contains(b.RectangleToScreen(b.ClientRectangle)) && b.Parent.ClientRectangle.Contains(b.Bounds), b.Text);
            userClick(buttons.Last());
            Assert.True(get<Control>(form, "navigationPanePanel5").Visible);
        }

        [Fact]
        public void FilterAndGroupEditorsBuildAFilterThatHoldsBackTheAlarmsOfAnArea()
        {
            List<Operator> ops = Config.AMSOperators; List<Filter> filters = Config.AMSFilters;
            List<IGSSServer> servers = Config.IgssServers; List<FilterGroup> groups = Config.AMSFilterGroups;
            // The filter, operator and server lists are passed by ref, while the groups and the
            // configuration are set through properties.
            using (FilterForm f = new FilterForm(ref filters, ref ops, ref servers) { TheGroups = groups, Cfg = Config })
            {
                // Showing the form makes its controls live before their values are set.
                f.Show();
                get<TextBox>(f, "tBFilterName").Text = "Utilities";
                // Add creates the filter named in the box, and the condition added below goes into
                // that filter.
                click(f, "bAddFilter_Click");
                get<ComboBox>(f, "cBProperty").SelectedIndex = 4; // area
                get<ComboBox>(f, "cBStringCondition").SelectedIndex = 0; // equals
                get<TextBox>(f, "tBValueText").Text = "Utilities";
                click(f, "bAddCondition_Click");
            }
            Filter utilities = Config.AMSFilters[0];
            // True means held back: an alarm in area Utilities matches the condition, while one in
            // area Plant does not.
            Assert.True(utilities.isAlarmFiltered(alarm("PlantA", 1, "Utilities", 1)));
            Assert.False(utilities.isAlarmFiltered(alarm("PlantA", 2, "Plant", 1)));

            using (FiltergroupForm f = new FiltergroupForm(ref filters, ref groups, ref ops, ref servers) { Cfg = Config })
            {
                f.Show();
                get<TextBox>(f, "tBGroupName").Text = "Site";
                click(f, "buttonAddGroup_Click");
                // The first entry of the filter list is the new filter, and the add button itself
                // is passed as the sender.
                get<ListBox>(f, "lBFilters").SelectedIndex = 0;
                click(f, "buttonAddFilter_Click", get(f, "buttonAddFilter"));
            }
            Assert.Equal(new[] { "Utilities" }, Config.AMSFilterGroups[0].Filters.ConvertAll(x => x.Name).ToArray());
            // A group that holds the filter holds back the same alarm.
            Assert.True(Config.AMSFilterGroups[0].isAlarmFiltered(alarm("PlantA", 1, "Utilities", 1)));
        }

        [Fact]
        public void AlarmLogAcknowledgesRemovesFiltersAndSortsItsRows()
        {
            Filter utilities = new Filter { Name = "Utilities" };
            // This builds in code the same area-equals condition that the editor builds.
            utilities.conditions.Add(new Condition { Property = Condition.Properties.Area, Token = Condition.Tokens.Equals, ValueText = "Utilities" });
            Config.AMSFilters.Add(utilities);
            // Of the three alarms, only 103 lies in area Utilities; the values are 185, 70.4 and
            // 30.2.
            form.addAlarmEntry(alarm("PlantA", 103, "Utilities", 185));
            form.addAlarmEntry(alarm("PlantA", 100, "Plant", 70.4));
            form.addAlarmEntry(alarm("PlantA", 101, "Plant", 30.2));
            Application.DoEvents();
            get<DevComponents.DotNetBar.TabControl>(form, "tabControl1").SelectedTab = get<DevComponents.DotNetBar.TabItem>(form, "tabAlarmLog");
            DataGridView grid = get<DataGridView>(form, "dataGridAlarms");
            Assert.Equal(3, grid.Rows.Count);
            // The tab text carries the row count in parentheses.
            Assert.Contains("(3)", get<DevComponents.DotNetBar.TabItem>(form, "tabAlarmLog").Text);

            // values compare as numbers, the highest first in the ascending order
            grid.Sort(grid.Columns["ColumnValue"], System.ComponentModel.ListSortDirection.Ascending);
            // Sorting the values 185, 70.4 and 30.2 puts the rows in the order 103, 100, 101.
            Assert.Equal(new[] { 103, 100, 101 }, new[] { 0, 1, 2 }.Select(i => Convert.ToInt32(grid.Rows[i].Cells["ColumnAlarmNumber"].Value)).ToArray());

            grid.ClearSelection();
            // After the sort, row 0 is alarm 103, so acknowledging it changes that alarm's state
            // to AlmMask.A and fills its acknowledge time.
            grid.Rows[0].Selected = true;
            click(form, "acknowledgeAlarmToolStripMenuItem_Click");
            // The same reference is enumerated again after the removal below, so it shows the
            // form's list as it is then.
            IEnumerable<ALREC_AMS> alarms = get<IEnumerable<ALREC_AMS>>(form, "AMSAlarms");
            Assert.Equal(AlmMask.A, alarms.Single(a => a.alno == 103).state);
            Assert.NotEqual("", grid.Rows[0].Cells["ColumnAcknowledgeTime"].Value.ToString());

            grid.ClearSelection();
            // Row 2 holds the lowest value, 30.2, which is alarm 101; removing it leaves 103 and
            // 100 in their earlier order.
            grid.Rows[2].Selected = true;
            click(form, "removeToolStripMenuItem_Click");
            Assert.Equal(2, grid.Rows.Count);
            Assert.Equal(new[] { 103, 100 }, alarms.Select(a => a.alno).ToArray());

            call("UpdateGridFilterDropDowns"); // as after the filter editor
            // Choosing the filter hides the rows it holds back, so alarm 103 in Utilities is
            // hidden and only 100 stays visible.
            get<ComboBox>(form, "cBGridFilter").SelectedItem = utilities;
            Application.DoEvents();
            Assert.Equal(new[] { 100 }, grid.Rows.Cast<DataGridViewRow>().Where(r => r.Visible).Select(r => Convert.ToInt32(r.Cells["ColumnAlarmNumber"].Value)).ToArray());
        }

        [Fact]
        public void EventLogTextFilterShowsTheMatchingLinesOnly()
        {
            // Two of the three lines contain "pump".
            form.addLogEntry("pump 1 started");
            form.addLogEntry("boiler alarm");
            form.addLogEntry("pump 2 stopped");
            get<DevComponents.DotNetBar.TabControl>(form, "tabControl1").SelectedTab = get<DevComponents.DotNetBar.TabItem>(form, "tabEventLog");
            TextBox filtered = get<TextBox>(form, "tBEventLogFiltered");
            // Typing into the filter box shows a second text box that holds only the matching
            // lines.
            get<TextBox>(form, "tBLogFilter").Text = "pump";
            Application.DoEvents();
            Assert.True(filtered.Visible);
            Assert.Equal(2, filtered.Lines.Count(l => l.Contains("pump")));
            Assert.DoesNotContain("boiler", filtered.Text);
            get<TextBox>(form, "tBLogFilter").Text = "";
            // Setting Text raises TextChanged synchronously, so the box is hidden again without
            // DoEvents once the filter text is empty.
            Assert.False(filtered.Visible);
        }

        [Fact]
        public void AFileSavedByAnotherInstanceIsLoadedAgainWhenSubscribed()
        {
            string path = Path.Combine(dir, "plant.ams");
            // A first save makes the file the form's own current file.
            call("saveFile", false, true);
            // A copy of the configuration with one operator added is written straight over the
            // file with XmlSerializer. Since the form's configuration had no operators, the file
            // then holds exactly one.
            Configuration other = new Configuration(Config);
            other.AMSOperators.Add(new Operator { Name = "Carl" });
            using (Stream s = File.Create(path))
                new System.Xml.Serialization.XmlSerializer(typeof(Configuration)).Serialize(s, other);
            // The write time is put 5 seconds ahead, so it is later than both the form's own save
            // and the check time set below.
            File.SetLastWriteTime(path, DateTime.Now.AddSeconds(5));
            // The subscribe setting lives in the registry beyond this test, so the finally turns
            // it off again even when the tick throws.
            Configuration.setRegistrySubscribe(true);
            try
            {
                typeof(MainForm).GetField("latestCheckChanged", Any).SetValue(form, DateTime.Now.AddSeconds(-30));
                // The timer handler is invoked directly instead of waiting for the timer to fire.
                call("timer1_Tick", null, EventArgs.Empty);
            }
            finally { Configuration.setRegistrySubscribe(false); }
            // The form now holds the file's operators in place of its own.
            Assert.Equal(new[] { "Carl" }, Config.AMSOperators.ConvertAll(o => o.Name).ToArray());
        }
        [Fact]
        public void AFileThatIsGoneAtStartIsReadFromTheBackupCopyOfItsLastOpening()
        {
            string path = Path.Combine(dir, "site.ams");
            Config.CurrentFile = "site.ams";
            Config.AMSOperators.Add(new Operator { Name = "Dora" });
            call("saveFile", false, true);
            call("OpenFile", path); // an opening keeps a copy in the application data folder
            // The file is deleted after the opening above, so the later open can only be served
            // from the copy kept then.
            File.Delete(path);
            // New empties the configuration first, so the operator seen afterwards can only come
            // from that open.
            call("buttonNew_Click", null, EventArgs.Empty);
            call("OpenFile", path);
            Assert.Equal(new[] { "Dora" }, Config.AMSOperators.ConvertAll(o => o.Name).ToArray());
        }

        [Fact]
        public void TheFilterOfAServerHoldsBackItsAlarmsBeforeTheyReachTheLog()
        {
            Filter utilities = new Filter { Name = "Utilities" };
            utilities.conditions.Add(new Condition { Property = Condition.Properties.Area, Token = Condition.Tokens.Equals, ValueText = "Utilities" });
            Config.AMSFilters.Add(utilities);
            IGSSServer server = new IGSSServer { ServerName = "PlantA" };
            server.setFilter(utilities);
            Config.IgssServers.Add(server);
            // Alarm 103 is held back by its own server's filter; 100 lies in another area; 104 has
            // the filtered area but comes from station PlantB, which has no server entry here, so
            // it passes.
            form.addAlarmEntry(alarm("PlantA", 103, "Utilities", 185));
            form.addAlarmEntry(alarm("PlantA", 100, "Plant", 70.4));
            form.addAlarmEntry(alarm("PlantB", 104, "Utilities", 1));
            Application.DoEvents();
            // The numbers are sorted because only which alarms remain is checked, not their order
            // in the list.
            Assert.Equal(new[] { 100, 104 }, get<IEnumerable<ALREC_AMS>>(form, "AMSAlarms").Select(a => a.alno).OrderBy(n => n).ToArray());
        }

        [Fact]
        public void AServerFilterHoldsBackItsAlarmsAlsoWhenTheServerGroupPassesThem()
        {
            Filter utilities = new Filter { Name = "Utilities" };
            utilities.conditions.Add(new Condition { Property = Condition.Properties.Area, Token = Condition.Tokens.Equals, ValueText = "Utilities" });
            Filter boilers = new Filter { Name = "Boilers" };
            boilers.conditions.Add(new Condition { Property = Condition.Properties.Area, Token = Condition.Tokens.Equals, ValueText = "Boilers" });
            Config.AMSFilters.Add(utilities);
            Config.AMSFilters.Add(boilers);
            FilterGroup group = new FilterGroup { Name = "BoilerRoom" };
            group.addFilter(boilers);
            Config.AMSFilterGroups.Add(group);
            IGSSServer server = new IGSSServer { ServerName = "PlantA" };
            server.setFilter(utilities);
            server.setFilterGroup(group);
            Config.IgssServers.Add(server);
            // Alarm 103 is held back by the server's filter and 105 by the Boilers filter of the
            // server's group, so only 100 reaches the log.
            form.addAlarmEntry(alarm("PlantA", 103, "Utilities", 185));
            form.addAlarmEntry(alarm("PlantA", 105, "Boilers", 90));
            form.addAlarmEntry(alarm("PlantA", 100, "Plant", 70.4));
            Application.DoEvents();
            Assert.Equal(new[] { 100 }, get<IEnumerable<ALREC_AMS>>(form, "AMSAlarms").Select(a => a.alno).ToArray());
        }

        [Fact]
        public void OptionsMarkARestartTimeThatIsNoNumber()
        {
            Configuration c = new Configuration(Config);
            c.RestartAlarmActive = true;
            using (OptionsForm o = new OptionsForm(ref c, Config.AMSFilters, Config.AMSOperators, Config.IgssServers, Config.AMSFilterGroups, form))
            {
                TextBox restart = get<TextBox>(o, "tBRestartAlarmAfter");
                // "1x" does not parse as a number, and the error provider gets a message as soon
                // as the text is set, before OK.
                restart.Text = "1x";
                Assert.NotEqual("", get<ErrorProvider>(o, "errorProvider1").GetError(restart));
            }
        }

        [Fact]
        public void PasswordDialogKeepsOkDisabledUntilThePasswordIsTyped()
        {
            // The password is static, so it is set before the dialog is built and stays set after
            // this test.
            AlarmManagementSystem.RequirePassForm.password = "secret";
            using (AlarmManagementSystem.RequirePassForm f = new AlarmManagementSystem.RequirePassForm())
            {
                f.Show();
                Application.DoEvents();
                Button ok = get<Button>(f, "buttonOK");
                // OK follows the box's text synchronously: it is disabled at first and enabled
                // once the stored password is typed.
                Assert.False(ok.Enabled);
                get<TextBox>(f, "textBoxPassword").Text = "secret";
                Assert.True(ok.Enabled);
            }
        }
    }
}
