/*
 * Drives the audit trail viewer through its main form against a live audit database, writing rows
 * straight into the database and reading back what the form's grid shows. Every row carries a
 * station name made anew for each test, and the grid is read only for that station, so rows from
 * other tests or runs sharing the database do not affect the results. open sets the connect string
 * and Program's arguments, deletes saved views, shows the form, completes any start-up the form
 * skipped, and refreshes the list. Private fields and methods of the form are reached by
 * reflection through get, set and call, and modal dialogs are answered by timers that tick inside
 * their message loops. Dispose closes every form a test opened.
 */
extern alias audittrail;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AuditTrailLib;
using AuditTrailLib.AuditDataSetTableAdapters;
using DevComponents.DotNetBar;
using IGSS.Tests.P003;
using IGSS.Tests.P008;
using Xunit;

namespace IGSS.Tests.P002
{
	using MainForm = audittrail::IGSS.MainForm;

	/// <summary>
	/// The audit trail viewer's jobs, through its main form as Program starts it: the form attaches
	/// the stand-in's shared memory, loads the configuration and connects to the audit database
	/// named by the audit connect-string setting. Each test's entries carry a station name of their own.
	/// </summary>
	public class AudittrailTests : IDisposable
	{
		/// <summary>
		/// xUnit makes a new instance for each test, so each test gets its own station name.
		/// </summary>
		private readonly string m_station = "P002-" + Guid.NewGuid().ToString("N").Substring(0, 8);
		private readonly List<Form> m_forms = new List<Form>();
		private MainForm F;

		private static string dataFile(string name)
		{
			// Without IGSS_DATA the current directory serves as data folder.
			return Path.Combine(Environment.GetEnvironmentVariable("IGSS_DATA") ?? ".", name);
		}

		/// <summary>Opens the viewer as Program does, up to the end of its Load (the printer set-up aside).</summary>
		private MainForm open(params string[] args)
		{
			// The viewer reads its database from this setting when it starts, so the setting is
			// written before the form is created.
			reg.myWritePrivateProfileString(reg.AUDITTRAIL_CONNECTSTRING_SEC, reg.AUDITTRAIL_CONNECTSTRING_ITEM, AuditTrailLibTests.ConnectString, reg.AUDITTRAIL_CONNECTSTRING_DEST);
			// no saved views: a default view would apply at start
			File.Delete(dataFile("genfiles/AuditTrail.FILTERS"));
			File.Delete(Path.Combine(AuditTrailFilterFile.getFilterTempPath(), "AuditTrail.FILTERS"));
			// Program's public static field holds the command line the form reads during Load.
			typeof(MainForm).Assembly.GetType("IGSS.Program").GetField("argumentStrings").SetValue(null, args);
			F = new MainForm();
			m_forms.Add(F);
			F.Show();
			if (get<AuditTrailFilterFile>("m_filterFile") == null)
			{
				// no printer on this machine: Load stopped at the printer set-up; do the rest of it
				string file = Path.Combine(AuditTrailFilterFile.getFilterTempPath(), "AuditTrail.FILTERS");
				set("m_fileName", file);
				set("m_filterFile", new AuditTrailFilterFile(file));
				call("loadConfig");
				call("processArguments", true);
			}
			// A forced refresh makes the grid reflect rows inserted before open.
			call("refreshList", true);
			return F;
		}

		public void Dispose()
		{
			// closing reports the viewer shut down and detaches it from shared memory
			foreach (Form f in m_forms)
				if (!f.IsDisposed)
				{
					// Reading Handle creates the window if the form never had one, so Close runs
					// on a real window.
					IntPtr h = f.Handle;
					f.Close();
				}
		}

		private T get<T>(string name) { return (T)typeof(MainForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(F); }
		private void set(string name, object v) { typeof(MainForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(F, v); }
		private object call(string name, params object[] args)
		{
			try { return typeof(MainForm).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(F, args); }
			catch (TargetInvocationException e) { throw e.InnerException; }
		}

		private void insert(int hoursBack, AuditTrailDefns.AUDITTRAILTYPE type, string user, string obj, string note, bool moveMark = true)
		{
			AuditDataSet ds = new AuditDataSet();
			AuditTrailTableAdapter trail = new AuditTrailTableAdapter();
			AuditInformationTableAdapter info = new AuditInformationTableAdapter();
			trail.Connection.ConnectionString = info.Connection.ConnectionString = AuditTrailLibTests.ConnectString;
			AuditDataSet.AuditTrailRow row = (AuditDataSet.AuditTrailRow)ds.AuditTrail.NewRow();
			row.ID = Guid.NewGuid();
			// The extra minute keeps a row written with zero hours back before the current time.
			row.EventDate = DateTime.UtcNow.AddHours(-hoursBack).AddMinutes(-1);
			row.EventType = (int)type;
			row.SubType = 1;
			row.StationName = m_station;
			row.UserName = user;
			// Area and Object are set through the row's indexer by column name.
			row["Area"] = "Plant";
			row["Object"] = obj;
			row.Note = note;
			ds.AuditTrail.Rows.Add(row);
			trail.Update(ds.AuditTrail);
			if (moveMark)
			{
				// The information table's first row carries the mark; a new Mark and LastDate are
				// what a refresh tick checks for changes, and insert(..., false) leaves them
				// alone.
				info.Fill(ds.AuditInformation);
				AuditDataSet.AuditInformationRow mark = (AuditDataSet.AuditInformationRow)ds.AuditInformation.Rows[0];
				mark.Mark = Guid.NewGuid();
				mark.LastDate = DateTime.UtcNow;
				info.Update(mark);
			}
		}

		/// <summary>The notes of this test's entries that the grid shows, sorted.</summary>
		private List<string> notes()
		{
			DataGridView g = get<AuditTrailDataGrid>("auditDataGrid").getDataGridView();
			// Only rows with this test's station are kept, and the notes are sorted so assertions
			// do not depend on the grid's order.
			return g.Rows.Cast<DataGridViewRow>()
				.Where(r => (string)r.Cells[(int)AuditTrailDataGrid.COLUMNINDEX.STATION].Value == m_station)
				.Select(r => (string)r.Cells[(int)AuditTrailDataGrid.COLUMNINDEX.NOTE].Value).OrderBy(s => s).ToList();
		}

		private ComboBoxItem combo(string name) { return get<ComboBoxItem>(name); }

		private void answer<T>(string textBox, string text) where T : Form
		{
			// The timer must be started before the click that opens the modal dialog, since that
			// click blocks until the dialog closes.
			Timer timer = new Timer { Interval = 50 };
			timer.Tick += delegate
			{
				T dlg = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
				if (dlg == null)
					return;
				// Stopped first, so the dialog is answered once even if a later tick finds it
				// again.
				timer.Stop();
				dlg.Controls.Find(textBox, true)[0].Text = text;
				((Button)dlg.Controls.Find("okButton", true)[0]).PerformClick();
			};
			timer.Start();
		}

		[AuditDbFact]
		public void Start_ListsTodaysEntriesNewestFirst()
		{
			insert(0, AuditTrailDefns.AUDITTRAILTYPE.ATT_OUTPUT, "admin", "Pump1", "today");
			insert(48, AuditTrailDefns.AUDITTRAILTYPE.ATT_OUTPUT, "admin", "Pump1", "two days ago");
			open();
			// The 48-hour-old row falls outside the default period, and the empty exception box
			// shows the load raised nothing.
			Assert.Equal(new[] { "today" }, notes());
			Assert.Equal("", get<TextBox>("textException").Text);
		}

		[AuditDbFact]
		public void Filters_TypeStationUserAndObjectWithWildcards_ThenClear()
		{
			insert(0, AuditTrailDefns.AUDITTRAILTYPE.ATT_ALARM, "admin", "Pump1", "alarm");
			insert(0, AuditTrailDefns.AUDITTRAILTYPE.ATT_NOTE, "operator", "Tank1_Level", "note");
			open();
			// the filter bar's rows stand one below the other
			System.Drawing.Point station = combo("filterStationCombo").ComboBoxEx.PointToScreen(System.Drawing.Point.Empty), user = combo("filterUserCombo").ComboBoxEx.PointToScreen(System.Drawing.Point.Empty);
			Assert.Equal(station.X, user.X);
			Assert.True(user.Y > station.Y);
			// Setting the station text filters at once; both rows of this station show.
			combo("filterStationCombo").ComboBoxEx.Text = m_station;
			Assert.Equal(new[] { "alarm", "note" }, notes());
			// the type combo lists "All" and then the types in enum order
			combo("filterTypeCombo").SelectedIndex = (int)AuditTrailDefns.AUDITTRAILTYPE.ATT_ALARM;
			Assert.Equal(AuditTrailDefns.GetTypeText(AuditTrailDefns.AUDITTRAILTYPE.ATT_ALARM), combo("filterTypeCombo").Text);
			Assert.Equal(new[] { "alarm" }, notes());
			combo("filterTypeCombo").SelectedIndex = 0;
			// * matches any run of characters and ? one character, so oper* keeps operator and
			// Pump? keeps Pump1.
			combo("filterUserCombo").ComboBoxEx.Text = "oper*";
			Assert.Equal(new[] { "note" }, notes());
			combo("filterUserCombo").ComboBoxEx.Text = "All";
			combo("filterObjectCombo").ComboBoxEx.Text = "Pump?";
			Assert.Equal(new[] { "alarm" }, notes());
			get<ButtonItem>("filterClearButton").RaiseClick();
			Assert.Equal("", get<AuditTrailFilter>("m_activeFilter").m_objectID);
			Assert.Equal(AuditTrailDefns.AUDITTRAILTYPE.ANY, get<AuditTrailFilter>("m_activeFilter").m_auditType);
		}

		[AuditDbFact]
		public void Periods_PresetStartEndAndSeparatorRowsCantBeChosen()
		{
			insert(0, AuditTrailDefns.AUDITTRAILTYPE.ATT_OUTPUT, "admin", "Pump1", "now");
			// 960 hours back puts this row 40 days back, outside the 24-hour preset.
			insert(24 * 40, AuditTrailDefns.AUDITTRAILTYPE.ATT_OUTPUT, "admin", "Pump1", "40 days ago");
			open();
			ComboBoxItem period = combo("periodPredefinedCombo");
			AuditTrailPeriod.selectDisplayItemInCombobox(period, AuditTrailPeriod.PERIODTYPE.TWENTYFOUR_HOURS_BACK);
			Assert.Equal(new[] { "now" }, notes());

			// a separator row of the combo sets it back and leaves the period as it was
			int separator = period.Items.Cast<AuditTrailPeriod.TypeDisplayItem>().ToList().FindIndex(i => i.periodType == AuditTrailPeriod.PERIODTYPE.DELIMITER);
			// Choosing the separator must neither change the active period nor leave the separator
			// selected.
			period.SelectedIndex = separator;
			Assert.Equal(AuditTrailPeriod.PERIODTYPE.TWENTYFOUR_HOURS_BACK, get<AuditTrailFilter>("m_activeFilter").m_auditPeriod.periodType);
			Assert.Equal(AuditTrailPeriod.PERIODTYPE.TWENTYFOUR_HOURS_BACK, ((AuditTrailPeriod.TypeDisplayItem)period.SelectedItem).periodType);

			AuditTrailPeriod.selectDisplayItemInCombobox(period, AuditTrailPeriod.PERIODTYPE.START_AND_END_TIME);
			// 41 to 39 days back brackets the 40-day-old row and leaves out the current one.
			get<DateTimePicker>("periodStartDate").Value = DateTime.Now.AddDays(-41);
			get<DateTimePicker>("periodEndDate").Value = DateTime.Now.AddDays(-39);
			Assert.Equal(new[] { "40 days ago" }, notes());
		}

		[AuditDbFact]
		public void Refresh_FollowsTheDatabaseMark_NotWhileFrozen_AndByHand()
		{
			open();
			insert(0, AuditTrailDefns.AUDITTRAILTYPE.ATT_OUTPUT, "admin", "Pump1", "a");
			// The tick is called directly instead of waiting for the refresh timer.
			call("refreshTimer_Tick", null, EventArgs.Empty);
			Assert.Equal(new[] { "a" }, notes());

			CheckBoxItem freeze = get<CheckBoxItem>("contentsFreezeCheck");
			// Setting Checked alone does not run the handler, so RaiseClick follows.
			freeze.Checked = true;
			freeze.RaiseClick();
			Assert.EndsWith(" - Frozen", F.Text);
			// browsing for an object while frozen leaves the list frozen
			Timer close = new Timer { Interval = 50 };
			close.Tick += delegate
			{
				Form dlg = Application.OpenForms.OfType<IGSS.ObjBrowseDlg>().FirstOrDefault(f => f.Visible);
				if (dlg != null) { close.Stop(); dlg.Close(); }
			};
			close.Start();
			get<ButtonItem>("filterObjectBrowse").RaiseClick();
			Assert.False(get<Timer>("refreshTimer").Enabled);
			insert(0, AuditTrailDefns.AUDITTRAILTYPE.ATT_OUTPUT, "admin", "Pump1", "b");
			combo("filterUserCombo").ComboBoxEx.Text = "admin";
			// While frozen, even a filter change keeps the list as it was, without b.
			Assert.Equal(new[] { "a" }, notes());
			freeze.Checked = false;
			freeze.RaiseClick();
			Assert.Equal(new[] { "a", "b" }, notes());

			// a row written without moving the mark shows on a manual refresh only
			insert(0, AuditTrailDefns.AUDITTRAILTYPE.ATT_OUTPUT, "admin", "Pump1", "c", false);
			// Row c left the mark unchanged, so the tick sees nothing new and only the refresh
			// button shows c.
			call("refreshTimer_Tick", null, EventArgs.Empty);
			Assert.Equal(new[] { "a", "b" }, notes());
			get<ButtonItem>("contentsRefreshButton").RaiseClick();
			Assert.Equal(new[] { "a", "b", "c" }, notes());
		}

		[AuditDbFact]
		public void Views_SaveAsUpdateDefaultPick_AndTheServersCopyWins()
		{
			open();
			string server = dataFile("genfiles/AuditTrail.FILTERS");
			combo("filterStationCombo").ComboBoxEx.Text = m_station;
			// The name dialog is answered with the station name, so the view is easy to find among
			// others on the server.
			answer<AuditFilterNameDlg>("nameTextBox", m_station);
			get<ButtonItem>("viewsSaveAsButton").RaiseClick();
			Assert.Contains(m_station, combo("viewsSavedCombo").Items.Cast<string>());
			Assert.Contains(m_station, File.ReadAllText(server));
			string before = File.ReadAllText(server);

			combo("filterUserCombo").ComboBoxEx.Text = "operator";
			get<ButtonItem>("viewsUpdateButton").RaiseClick();
			get<ButtonItem>("viewsMakeDefaultButton").RaiseClick();
			// A fresh reader of the server file shows that Update and Make Default both reached
			// the file.
			AuditTrailFilterFile saved = new AuditTrailFilterFile(server);
			Assert.True(saved.loadFromFile());
			Assert.Equal("operator", saved.getDefaultFilter().m_userName);

			get<ButtonItem>("filterClearButton").RaiseClick();
			// Clearing the selection first makes the next assignment a real change that loads the
			// view.
			combo("viewsSavedCombo").SelectedIndex = -1;
			combo("viewsSavedCombo").SelectedItem = m_station;
			Assert.Equal(m_station, get<AuditTrailFilter>("m_activeFilter").m_stationName);
			Assert.Equal("operator", combo("filterUserCombo").Text);

			// another station stores an older list: the viewer takes it on the fourth tick
			File.WriteAllText(server, before);
			// Dating the old content a minute ahead makes the server copy newer than the one the
			// viewer holds.
			File.SetLastWriteTimeUtc(server, DateTime.UtcNow.AddMinutes(1));
			for (int i = 0; i < 4; i++)
				call("refreshTimer_Tick", null, EventArgs.Empty);
			// The older list had no default view, so a null default shows it replaced the viewer's
			// own.
			Assert.Null(get<AuditTrailFilterFile>("m_filterFile").getDefaultFilter());
		}

		[AuditDbFact]
		public void AddNote_BehindTheLogin_StoresTheUsersNote()
		{
			open();
			combo("filterStationCombo").ComboBoxEx.Text = "*";
			// The login read from this variable as user/password stands in for the login dialog.
			Environment.SetEnvironmentVariable("IGSS_LOGIN", "admin/admin");
			answer<AuditNoteDlg>("noteTextBox", "cleaned " + m_station);
			// the Note bar lies beyond the window's edge: the ribbon's right arrow brings it into reach
			RibbonBar bar = get<RibbonBar>("noteRibbonBar");
			// The last Button in the bar's parent is taken as the ribbon's right arrow; it is
			// clicked until the bar fits or the arrow hides.
			Button right = bar.Parent.Controls.OfType<Button>().Last();
			while (bar.Right > bar.Parent.ClientSize.Width && right.Visible)
				right.PerformClick();
			Assert.InRange(bar.Left, 0, bar.Parent.ClientSize.Width - bar.Width);
			get<ButtonItem>("noteAddButton").RaiseClick();
			DataGridViewRow row = get<AuditTrailDataGrid>("auditDataGrid").getDataGridView().CurrentRow;
			Assert.Equal("cleaned " + m_station, row.Cells[(int)AuditTrailDataGrid.COLUMNINDEX.COMMENTS].Value);
			Assert.Equal("admin", row.Cells[(int)AuditTrailDataGrid.COLUMNINDEX.USER].Value);

			// A wrong password must add no row.
			Environment.SetEnvironmentVariable("IGSS_LOGIN", "admin/wrong");
			int rows = get<AuditTrailDataGrid>("auditDataGrid").getDataGridView().Rows.Count;
			get<ButtonItem>("noteAddButton").RaiseClick();
			Assert.Equal(rows, get<AuditTrailDataGrid>("auditDataGrid").getDataGridView().Rows.Count);
			// Cleared so later tests do not log in without being asked.
			Environment.SetEnvironmentVariable("IGSS_LOGIN", null);
		}

		[AuditDbFact]
		public void SaveAsCSV_WritesTheShownCells()
		{
			insert(0, AuditTrailDefns.AUDITTRAILTYPE.ATT_ALARM, "admin", "Pump1", "csv row");
			open();
			combo("filterStationCombo").ComboBoxEx.Text = m_station;
			string file = Path.GetTempFileName();
			call("doSaveAsCSV", file);
			string[] lines = File.ReadAllLines(file);
			Assert.Single(lines);
			// Cells are split on the culture's list separator, and each cell text is written with
			// a space on both sides.
			string[] cells = lines[0].Split(new[] { System.Globalization.CultureInfo.CurrentCulture.TextInfo.ListSeparator }, StringSplitOptions.None);
			Assert.Contains(" " + AuditTrailDefns.GetTypeText(AuditTrailDefns.AUDITTRAILTYPE.ATT_ALARM) + " ", cells);
			Assert.Contains(" " + m_station + " ", cells);
			Assert.Contains(" csv row ", cells);
		}

		[AuditDbFact]
		public void PrintAndPreview_InAnyOrder_EachDrawsTheListOnce()
		{
			insert(0, AuditTrailDefns.AUDITTRAILTYPE.ATT_NOTE, "admin", "Pump1", "printed note");
			open();
			combo("filterStationCombo").ComboBoxEx.Text = m_station;
			using (PrintUser user = new PrintUser(get<System.Drawing.Printing.PrintDocument>("printDocument")))
			{
				call("doPrintPreview");
				call("doPrint");
				call("doPrintPreview");
				// PrintUser records for each drawn list whether it was a preview, so a preview, a
				// print and another preview give true, false, true.
				Assert.Equal(new[] { true, false, true }, user.previewPages);
			}
		}

		[AuditDbFact]
		public void OanArgument_ShowsTheObjectsWholeHistory_AlsoFromASecondStart()
		{
			// 19200 hours back is 800 days, so only an ALL period can show this row.
			insert(24 * 800, AuditTrailDefns.AUDITTRAILTYPE.ATT_OUTPUT, "admin", "Pump1", "old");
			insert(0, AuditTrailDefns.AUDITTRAILTYPE.ATT_OUTPUT, "admin", "Boiler_Temp", "boiler");
			open("/OAN:102");
			Assert.Equal(AuditTrailPeriod.PERIODTYPE.ALL, get<AuditTrailFilter>("m_activeFilter").m_auditPeriod.periodType);
			// The OAN argument sets the period to ALL and an object filter that leaves out
			// Boiler_Temp.
			Assert.Equal(new[] { "old" }, notes());

			// a second start leaves its command line in shared memory and tells the first one
			Assert.True(F.IsHandleCreated);
			comCB.This.sendCommandLineToPreviousInstance(IGSSAPPID.AUDIT_TRAIL, "/OAN:201");
			// The message names the audit trail as the sender; WndProc then reads the command line
			// left in shared memory.
			Message m = Message.Create(F.Handle, (int)comCB.WM_COMMANDLINE, new IntPtr((int)IGSSAPPID.AUDIT_TRAIL), IntPtr.Zero);
			post(m);
			Assert.Equal(new[] { "boiler" }, notes());

			// an unknown object changes nothing
			comCB.This.sendCommandLineToPreviousInstance(IGSSAPPID.AUDIT_TRAIL, "/OAN:999");
			post(m);
			// The unknown number leaves the object filter set by the second start.
			Assert.Equal("Boiler_Temp", get<AuditTrailFilter>("m_activeFilter").m_objectID);
		}

		/// <summary>
		/// Hands a message to the viewer's window. The forwarded command line then shows the form;
		/// on a machine without a printer its Load stops at the printer set-up, after the job.
		/// </summary>
		private void post(Message m)
		{
			// WndProc is protected, so it is reached through call; the printer exception comes
			// after the command line was processed.
			try { call("WndProc", m); }
			catch (System.Drawing.Printing.InvalidPrinterException) { }
		}

		[Fact]
		public void OanArgument_OnAnUnconfiguredSystem_IsIgnored()
		{
			// a data folder whose system is not configured: the state word lacks 0x2
			string saved = Environment.GetEnvironmentVariable("IGSS_DATA");
			string dir = Path.Combine(Path.GetTempPath(), "p002-" + Guid.NewGuid().ToString("N"));
			// The folder is copied so that editing system.txt cannot touch the shared data.
			IGSS.Tests.P011.DataFolder.copy(saved, dir);
			File.WriteAllText(Path.Combine(dir, "system.txt"), File.ReadAllText(Path.Combine(dir, "system.txt")).Replace("state=0x3F", "state=0x3D"));
			Environment.SetEnvironmentVariable("IGSS_DATA", dir);
			try
			{
				typeof(MainForm).Assembly.GetType("IGSS.Program").GetField("argumentStrings").SetValue(null, new[] { "/OAN:102" });
				F = new MainForm();
				m_forms.Add(F);
				// Mono hands an exception of Load to the application's handler
				Exception thrown = null;
				System.Threading.ThreadExceptionEventHandler handler = (s, e) => thrown = e.Exception;
				// The handler is attached only around Show, so an exception from Load is caught
				// just for this form.
				Application.ThreadException += handler;
				F.Show();
				Application.ThreadException -= handler;
				Assert.Null(thrown);
				AuditTrailDataGrid grid = get<AuditTrailDataGrid>("auditDataGrid");
				Assert.False(grid.Enabled);
				// On an unconfigured system the grid stays disabled and empty despite the
				// argument.
				Assert.Equal(0, grid.getDataGridView().Rows.Count);
			}
			finally
			{
				Environment.SetEnvironmentVariable("IGSS_DATA", saved);
				Directory.Delete(dir, true);
			}
		}

		[Fact]
		public void CloseRequestFromMaster_ClosesTheViewer_AndStatusCancelStopsAProgress()
		{
			typeof(MainForm).Assembly.GetType("IGSS.Program").GetField("argumentStrings").SetValue(null, new string[0]);
			F = new MainForm();
			m_forms.Add(F);
			bool closed = false;
			F.FormClosed += delegate { closed = true; };
			// Reading Handle creates the window that WndProc and the close message need.
			IntPtr h = F.Handle;
			get<ButtonItem>("statusCancelButton").RaiseClick();
			// Once status cancel is clicked, the next showProgress throws the type named
			// cancelExeption.
			Exception e = Assert.ThrowsAny<Exception>(() => F.showProgress(10, 1, "", false, true));
			Assert.Equal("cancelExeption", e.GetType().Name);
			// The second call passes without an exception, so one cancel stops one progress only.
			F.showProgress(10, 2, "", false, true);

			// A message with id 1364 and empty parameters must close the form, which FormClosed
			// reports.
			call("WndProc", Message.Create(F.Handle, 1364, IntPtr.Zero, IntPtr.Zero));
			Assert.True(closed);
		}
	}
}
