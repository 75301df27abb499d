/*
 * Drives the Maintenance program's main form from xUnit tests, with no user at the keyboard.
 * MaintenanceApp builds each test's setting: it finds a sample data folder by walking up from the
 * test binaries and copies it into a new temporary folder. It points IGSS_DATA and IGSS_LOGIN at
 * that setup, turns the audit trail setting on, attaches shared memory and sets Program's static
 * fields by reflection, and only then creates and shows MainForm. Tests call the form's private
 * handlers by name and answer the modal dialogs those handlers open through withDialogs. They then
 * check maintenance.txt in the data folder and the static MainForm.Jobs list, and Dispose puts
 * everything back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using IGSS;
using Maintenance;
using Xunit;

namespace IGSS.Tests.P010
{
    using MainForm = Maintenance.MainForm;

    /// <summary>
    /// Maintenance as its start runs it: a copy of the stand-in's sample data folder, the attach
    /// that Program.Main makes, and the main form shown (its Load loads the configuration and the
    /// maintenance records). The login prompt of the access checks is answered by IGSS_LOGIN.
    /// </summary>
    public class MaintenanceApp : IDisposable
    {
        /// <summary>
        /// The temporary data folder for this instance. Its name holds a new Guid, so repeated or
        /// parallel tests never share files; records() and the note tests read from it.
        /// </summary>
        public readonly string dir;
        /// <summary>
        /// The values IGSS_DATA and IGSS_LOGIN had before construction, put back by Dispose; a null
        /// saved here unsets the variable again.
        /// </summary>
        private readonly string m_saved, m_savedLogin;
        /// <summary>
        /// Filled by attachSharedMemory and copied into Program's static fields; com and sc go back
        /// by ref to detachSharedMemory in Dispose.
        /// </summary>
        public comCB com;
        public SysCon sc;
        public dbglog dbg;
        public MainForm form;
        /// <summary>
        /// Looked up by full name through the form's assembly, so the type need not be public.
        /// GetType returns null for an unknown name, and the constructor would then fail at
        /// GetField.
        /// </summary>
        public static readonly Type program = typeof(MainForm).Assembly.GetType("Maintenance.Program");
        public static readonly Type mnt32 = typeof(MainForm).Assembly.GetType("Maintenance.Mnt32");

        public MaintenanceApp()
        {
            // Saved before anything is changed, so that Dispose restores the state the test run
            // started with.
            m_saved = Environment.GetEnvironmentVariable("IGSS_DATA");
            m_savedLogin = Environment.GetEnvironmentVariable("IGSS_LOGIN");
            string sample = AppDomain.CurrentDomain.BaseDirectory;
            // Climbs one parent per pass until a folder holding stubs/native/sample is found.
            // TrimEnd drops a trailing separator so GetDirectoryName yields the parent and not the
            // same folder. With no such ancestor, GetDirectoryName finally returns null and
            // Path.Combine throws.
            while (!Directory.Exists(Path.Combine(sample, "stubs", "native", "sample")))
                sample = Path.GetDirectoryName(sample.TrimEnd(Path.DirectorySeparatorChar));
            // The "N" format gives 32 hex digits with no hyphens, so the folder is p010- followed
            // by those digits.
            dir = Path.Combine(Path.GetTempPath(), "p010-" + Guid.NewGuid().ToString("N"));
            IGSS.Tests.P011.DataFolder.copy(Path.Combine(sample, "stubs", "native", "sample"), dir);
            // The note test expects note files under dir/reports, so the folder must exist before
            // the form runs.
            Directory.CreateDirectory(Path.Combine(dir, "reports"));
            string db = Environment.GetEnvironmentVariable("IGSS_AUDIT_DB");
            Environment.SetEnvironmentVariable("IGSS_DATA", dir);
            // The audit connect string is written only when IGSS_AUDIT_DB is set and not empty;
            // otherwise the copied settings keep what they had. Both settings writes come after
            // IGSS_DATA points at dir.
            if (!String.IsNullOrEmpty(db))
                reg.myWritePrivateProfileString(reg.AUDITTRAIL_CONNECTSTRING_SEC, reg.AUDITTRAIL_CONNECTSTRING_ITEM, db, reg.AUDITTRAIL_CONNECTSTRING_DEST);
            // Every login prompt of the access checks is answered with this, and the audit test
            // filters its rows by the user admin.
            Environment.SetEnvironmentVariable("IGSS_LOGIN", "admin/admin");
            // The value 1 turns the audit trail setting on, and the audit test's query relies on
            // it.
            reg.myWritePrivateProfileInt(reg.ACTRL_AUDITTRAIL_SEC, reg.ACTRL_AUDITTRAIL_ITEM, 1, reg.ACTRL_AUDITTRAIL_DEST);
            // The attach must succeed before the form exists. If it returns false, the Assert
            // throws from the constructor and the test fails before any form is made.
            Assert.True(sharedMem.attachSharedMemory(FACILITY.ALARMPLUS, 16060, false, out com, out sc, out dbg));
            // Set before new MainForm() because Show, below, raises Load, which loads the
            // configuration and records.
            program.GetField("cb").SetValue(null, com);
            program.GetField("sc").SetValue(null, sc);
            program.GetField("log").SetValue(null, dbg);
            // Jobs is static and outlives each form. Without clearing it, jobs from an earlier
            // test would still be in the list, and job() would match them by title.
            MainForm.Jobs.Clear();
            form = new MainForm();
            form.Show();
            // DoEvents pumps pending messages so that loading and the first layout finish before
            // the test goes on.
            Application.DoEvents();
        }


        /// <summary>Runs a handler of the main form (a button's click, a grid event).</summary>
        public object call(string method, params object[] args)
        {
            // Instance methods are found whether public or not, so private event handlers can be
            // called. An unknown name gives null and Invoke then throws NullReferenceException; an
            // exception in the handler arrives wrapped in TargetInvocationException.
            MethodInfo m = typeof(MainForm).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            return m.Invoke(form, args);
        }

        /// <summary>
        /// Reads a form field by name, private or not, for example a ribbon button to pass as
        /// sender or printDocument1. A wrong T throws InvalidCastException, and an unknown name
        /// fails at GetValue on null.
        /// </summary>
        public T field<T>(string name)
        {
            return (T)typeof(MainForm).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(form);
        }

        /// <summary>
        /// Runs act while answering the modal dialogs it opens, one answer each, in order, as a
        /// user would: each answer gets the dialog on top when it differs from the last one answered.
        /// </summary>
        public static void withDialogs(Action act, params Action<Form>[] answers)
        {
            // next is the index of the next answer to use; ticks counts timer ticks since the last
            // answer and is reset by each answer.
            int next = 0, ticks = 0;
            Form last = null;
            // A WinForms Timer ticks on the UI thread through the message loop. It runs only while
            // act pumps messages, as it does inside a modal dialog's loop, and that is how answers
            // reach dialogs that block act.
            Timer t = new Timer { Interval = 100 };
            t.Tick += delegate
            {
                // The topmost dialog is taken as the last open form that is both modal and
                // visible.
                Form dlg = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                // A dialog equal to last is passed over, so one still closing after its answer is
                // not answered a second time. Once all answers are used, ticks only count toward
                // the timeout.
                if (dlg != null && dlg != last && next < answers.Length)
                {
                    last = dlg;
                    ticks = 0;
                    // answered after the tick, so that a dialog the answer opens gets the next tick
                    Action<Form> answer = answers[next++];
                    dlg.BeginInvoke((Action)(() => answer(dlg)));
                }
                else if (++ticks > 100)
                {
                    // a dialog nobody answers: give up rather than hang
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                        f.DialogResult = DialogResult.Cancel;
                }
            };
            // Started before act so the first dialog is found as soon as act blocks in it. The
            // finally stops and disposes the timer even when act or an answer throws.
            t.Start();
            try { act(); }
            finally { t.Stop(); t.Dispose(); }
            // Every answer must have been used. Extra dialogs are cancelled after more than 100
            // ticks of 100 ms, about ten seconds, and too few dialogs fail here.
            Assert.Equal(answers.Length, next);
        }

        /// <summary>
        /// Depth-first search in Controls order. A matching control is returned before its children
        /// are searched, so the first hit wins, and a name matches either Name or Text. With name
        /// null, the first control of type T is returned, such as the browser's only ListView; null
        /// if there is none.
        /// </summary>
        public static T find<T>(Control parent, string name = null) where T : Control
        {
            foreach (Control c in parent.Controls)
            {
                if (c is T && (name == null || c.Name == name || c.Text == name))
                    return (T)c;
                T inner = find<T>(c, name);
                if (inner != null)
                    return inner;
            }
            return null;
        }

        /// <summary>
        /// Collects every descendant of type T in pre-order, parent before its children. The filter
        /// test relies on that order when it takes combos[1] and combos[2].
        /// </summary>
        public static T[] findAll<T>(Control parent) where T : Control
        {
            List<T> all = new List<T>();
            foreach (Control c in parent.Controls)
            {
                if (c is T)
                    all.Add((T)c);
                all.AddRange(findAll<T>(c));
            }
            return all.ToArray();
        }

        /// <summary>
        /// Setting DialogResult on a modal form closes it with that result. Used to answer message
        /// boxes, and after an OK click to close a dialog the click left open.
        /// </summary>
        public static void ok(Form f) { f.DialogResult = DialogResult.OK; }

        /// <summary>The records the stand-in keeps: recid, eix, mtype and the raw record.</summary>
        public List<string[]> records()
        {
            // Lines that are empty or start with '#' are skipped, and every other line becomes its
            // '|' fields. For example, 12|345|3|0 gives the fields "12", "345", "3", "0", read by
            // the tests as record id, object index, type and state.
            return File.ReadAllLines(Path.Combine(dir, "maintenance.txt")).Where(l => l.Length > 0 && l[0] != '#')
                .Select(l => l.Split('|')).ToList();
        }

        /// <summary>
        /// Works in reverse order of setup. The form is closed and disposed unless a test such as
        /// the close request already disposed it, then shared memory is detached and both variables
        /// restored. Deleting the folder is best effort, so a file still held open does not fail
        /// the test.
        /// </summary>
        public void Dispose()
        {
            if (!form.IsDisposed)
            {
                form.Close();
                form.Dispose();
            }
            sharedMem.detachSharedMemory(ref com, ref sc);
            Environment.SetEnvironmentVariable("IGSS_DATA", m_saved);
            Environment.SetEnvironmentVariable("IGSS_LOGIN", m_savedLogin);
            try { Directory.Delete(dir, true); } catch { }
        }
    }
}

namespace IGSS.Tests.P010
{
    using MainForm = Maintenance.MainForm;

    /// <summary>
    /// Every test but the last builds its own MaintenanceApp in a using block, so shared memory,
    /// environment variables and the static job list are set up and undone for each test.
    /// </summary>
    public class MaintenanceJobTests
    {
        /// <summary>
        /// Field 2 of a record parsed as a number, compared with the mtype values 1 to 4 of the
        /// theory below.
        /// </summary>
        private static int typeOf(string[] rec) { return Int32.Parse(rec[2]); }

        /// <summary>New job from the ribbon: the object is chosen in the browser, the job form filled in.</summary>
        private static void newJob(MaintenanceApp app, string button, string objectName, string title, int limit)
        {
            // The same handler serves all four ribbon buttons, and the sender passed decides the
            // job type, as the theory checks. Two dialogs are answered in order: the object
            // browser, then the job form with title and limit.
            MaintenanceApp.withDialogs(() => app.call("buttonNewJob_Click", app.field<object>(button), EventArgs.Empty),
                dlg =>
                {
                    ListView list = MaintenanceApp.find<ListView>(dlg);
                    // The list is virtual, so rows are reached by index below VirtualListSize.
                    // First throws if no row's text equals objectName.
                    int ix = Enumerable.Range(0, list.VirtualListSize).First(i => list.Items[i].Text == objectName);
                    list.SelectedIndices.Add(ix);
                    MaintenanceApp.find<Button>(dlg, "butOK").PerformClick();
                    MaintenanceApp.ok(dlg);
                },
                dlg =>
                {
                    MaintenanceApp.find<TextBox>(dlg).Text = title;
                    MaintenanceApp.find<NumericUpDown>(dlg).Value = limit;
                    MaintenanceApp.find<Button>(dlg, "OK").PerformClick();
                });
        }

        private static Job job(string title)
        {
            // Searches the static list by title. First throws when no job has that title, so
            // titles must be unique within a test.
            return MainForm.Jobs.First(j => j.jobTitle == title);
        }

        private static void select(MaintenanceApp app, params string[] titles)
        {
            // The grid's cell 0 holds the job's Guid, which getJobByGUID turns back into the job.
            // Tests select rows this way before handlers that take no job argument.
            DataGridView grid = MaintenanceApp.find<DataGridView>(app.form);
            grid.ClearSelection();
            foreach (DataGridViewRow row in grid.Rows)
                if (titles.Contains(MainForm.getJobByGUID((Guid)row.Cells[0].Value).jobTitle))
                    row.Selected = true;
        }

        /// <summary>
        /// For each type, the newest record must carry that mtype and the object's index, and the
        /// job must match the record id. With limit 5 its interval must read, for example, 5 hours
        /// active for the used-time type.
        /// </summary>
        [Theory]
        [InlineData("btnAddPeriodicalJob", "Pump1", 1)]
        [InlineData("btnAddUsedTimeJob", "Pump1", 2)]
        [InlineData("btnAddChangesJob", "Pump1", 3)]
        [InlineData("btnAddCounterJob", "Energy", 4)]
        public void NewJob_OfEachType_IsStoredAndListed(string button, string objectName, int mtype)
        {
            using (MaintenanceApp app = new MaintenanceApp())
            {
                newJob(app, button, objectName, "Check " + objectName, 5);
                string[] rec = app.records().Last();
                Assert.Equal(mtype, typeOf(rec));
                // Felms is keyed name@area: Energy is in Utilities and Pump1 in Plant.
                Assert.Equal(app.form.m_conf.Felms[objectName + "@" + (objectName == "Energy" ? "Utilities" : "Plant")].oan.ToString(), rec[1]);
                Job j = job("Check " + objectName);
                Assert.Equal((tagMNTTYPE)mtype, j.mtype);
                Assert.Equal(Int32.Parse(rec[0]), j.recid);
                Assert.Equal(mtype == 1 ? "5 " + "hours" : mtype == 2 ? "5 hours active" : mtype == 3 ? "5 changes" : "5 reached", j.getInterval());
            }
        }

        /// <summary>
        /// The job form is confirmed with no title. The message that follows is acknowledged, the
        /// job form must still be visible when it is then cancelled, and the record count stays the
        /// same.
        /// </summary>
        [Fact]
        public void NewJob_WithoutTitle_StaysOpenAndStoresNothing()
        {
            using (MaintenanceApp app = new MaintenanceApp())
            {
                int before = app.records().Count;
                MaintenanceApp.withDialogs(() => app.call("buttonNewJob_Click", app.field<object>("btnAddCounterJob"), EventArgs.Empty),
                    dlg =>
                    {
                        ListView list = MaintenanceApp.find<ListView>(dlg);
                        // Index 0: any object will do, since no job is stored.
                        list.SelectedIndices.Add(0);
                        MaintenanceApp.find<Button>(dlg, "butOK").PerformClick();
                        MaintenanceApp.ok(dlg);
                    },
                    dlg => MaintenanceApp.find<Button>(dlg, "OK").PerformClick(),
                    msg => MaintenanceApp.ok(msg),
                    dlg => { Assert.True(dlg.Visible); dlg.DialogResult = DialogResult.Cancel; });
                Assert.Equal(before, app.records().Count);
            }
        }

        [Fact]
        public void EditJob_ChangesTitleAndLimitInTheRecord()
        {
            using (MaintenanceApp app = new MaintenanceApp())
            {
                newJob(app, "btnAddChangesJob", "Pump1", "Pump seals", 100);
                // The job's Guid is passed as sender. After the refresh, the job is found under
                // its new title and there is still just one record, so the edit changed the record
                // instead of adding one.
                MaintenanceApp.withDialogs(() => app.call("jobGrid_OnEditJob", job("Pump seals").GUID, EventArgs.Empty),
                    dlg =>
                    {
                        MaintenanceApp.find<TextBox>(dlg).Text = "Pump seals 2";
                        MaintenanceApp.find<NumericUpDown>(dlg).Value = 250;
                        MaintenanceApp.find<Button>(dlg, "OK").PerformClick();
                    });
                // A refresh reloads the jobs, so the checks below read what was stored.
                app.call("buttonRefreshJobList_Click", null, EventArgs.Empty);
                Job j = job("Pump seals 2");
                Assert.Equal(250, j.limitChanges);
                Assert.Single(app.records());
            }
        }

        [Fact]
        public void EditJob_OfAReloadedChangesJob_KeepsItsStates()
        {
            using (MaintenanceApp app = new MaintenanceApp())
            {
                newJob(app, "btnAddChangesJob", "Pump1", "Pump starts", 10);
                // Item 1 of the states list is checked and saved. After a refresh, the editor is
                // opened again and must show that one item checked, with field 3 of the record
                // reading 1.
                MaintenanceApp.withDialogs(() => app.call("jobGrid_OnEditJob", job("Pump starts").GUID, EventArgs.Empty),
                    dlg =>
                    {
                        MaintenanceApp.find<CheckedListBox>(dlg).SetItemChecked(1, true);
                        MaintenanceApp.find<Button>(dlg, "OK").PerformClick();
                    });
                app.call("buttonRefreshJobList_Click", null, EventArgs.Empty);

                int[] shown = null;
                MaintenanceApp.withDialogs(() => app.call("jobGrid_OnEditJob", job("Pump starts").GUID, EventArgs.Empty),
                    dlg =>
                    {
                        shown = MaintenanceApp.find<CheckedListBox>(dlg).CheckedIndices.Cast<int>().ToArray();
                        MaintenanceApp.find<Button>(dlg, "OK").PerformClick();
                    });
                Assert.Equal(new[] { 1 }, shown);
                Assert.Equal("1", app.records().Single()[3]);
            }
        }

        [Fact]
        public void EditNote_WritesTheNoteFileAndKeepsItsNameInTheRecord()
        {
            using (MaintenanceApp app = new MaintenanceApp())
            {
                // The note text must land in reports/Pump1_Plant_note.txt, named from object and
                // area. The job keeps only that file name, and the link becomes its videoFile.
                newJob(app, "btnAddPeriodicalJob", "Pump1", "Clean filter", 2);
                select(app, "Clean filter");
                MaintenanceApp.withDialogs(() => app.call("buttonEditJobNote_Click", null, EventArgs.Empty),
                    dlg =>
                    {
                        TabControl tabs = MaintenanceApp.find<TabControl>(dlg);
                        MaintenanceApp.find<TextBox>(tabs.TabPages[1], "tbNote").Text = "Use filter type B";
                        MaintenanceApp.find<TextBox>(tabs.TabPages[2], "tbLinkLocation").Text = Path.Combine(app.dir, "manual.pdf");
                        MaintenanceApp.find<Button>(dlg, "buttonOk").PerformClick();
                        MaintenanceApp.ok(dlg);
                    });
                Assert.Equal("Use filter type B", File.ReadAllText(Path.Combine(app.dir, "reports", "Pump1_Plant_note.txt")));
                app.call("buttonRefreshJobList_Click", null, EventArgs.Empty);
                Assert.Equal("Pump1_Plant_note.txt", job("Clean filter").jobNote);
                Assert.Equal(Path.Combine(app.dir, "manual.pdf"), job("Clean filter").videoFile);

                // the Document button hands the linked file to the desktop's opener (here one that notes it)
                File.WriteAllText(Path.Combine(app.dir, "manual.pdf"), "%PDF");
                // A shell script named xdg-open writes its first argument to xdg-open.log beside
                // itself ($0.log). chmod makes it executable, and dir goes first on PATH so it is
                // found before any installed opener; the ':' separator and chmod assume a Unix
                // system.
                File.WriteAllText(Path.Combine(app.dir, "xdg-open"), "#!/bin/sh\necho \"$1\" > \"$0.log\"\n");
                System.Diagnostics.Process.Start("chmod", "+x " + Path.Combine(app.dir, "xdg-open")).WaitForExit();
                string path = Environment.GetEnvironmentVariable("PATH");
                Environment.SetEnvironmentVariable("PATH", app.dir + ":" + path);
                try
                {
                    select(app, "Clean filter");
                    MaintenanceApp.withDialogs(() => app.call("buttonViewDocument_Click", null, EventArgs.Empty));
                    // The opener runs in another process, so the log is polled for up to 50 times
                    // 100 ms, five seconds.
                    for (int i = 0; i < 50 && !File.Exists(Path.Combine(app.dir, "xdg-open.log")); i++)
                        System.Threading.Thread.Sleep(100);
                    Assert.Equal(Path.Combine(app.dir, "manual.pdf"), File.ReadAllText(Path.Combine(app.dir, "xdg-open.log")).Trim());
                }
                finally { Environment.SetEnvironmentVariable("PATH", path); }
            }
        }

        [Fact]
        public void EditNote_WhenTheFileCannotBeWritten_SaysSoAndKeepsTheOldName()
        {
            using (MaintenanceApp app = new MaintenanceApp())
            {
                newJob(app, "btnAddPeriodicalJob", "Pump1", "Clean filter", 2);
                select(app, "Clean filter");
                // the note dialog, then the message that the note could not be written
                MaintenanceApp.withDialogs(() => app.call("buttonEditJobNote_Click", null, EventArgs.Empty),
                    dlg =>
                    {
                        TabControl tabs = MaintenanceApp.find<TabControl>(dlg);
                        // The path is relative and names a folder that does not exist, so writing
                        // the note fails. One message box is acknowledged, and after a refresh the
                        // job's note name is still empty.
                        MaintenanceApp.find<TextBox>(tabs.TabPages[1], "tbFilenameNote").Text = Path.Combine("missing", "note.txt");
                        MaintenanceApp.find<TextBox>(tabs.TabPages[1], "tbNote").Text = "Use filter type B";
                        MaintenanceApp.find<Button>(dlg, "buttonOk").PerformClick();
                        MaintenanceApp.ok(dlg);
                    },
                    MaintenanceApp.ok);
                app.call("buttonRefreshJobList_Click", null, EventArgs.Empty);
                Assert.Equal("", job("Clean filter").jobNote);
            }
        }

        [Fact]
        public void ObjectBrowser_NameFilterWithAnOpenBracket_KeepsTheLastFilter()
        {
            // The browser is built straight on the form's configuration and disposed before the
            // app, the reverse order of the using blocks.
            using (MaintenanceApp app = new MaintenanceApp())
            using (Maintenance.ObjBrowseDlg dlg = new Maintenance.ObjBrowseDlg(app.form.m_conf, app.dbg, Maintenance.BROWSEPANE.ONLINE))
            {
                dlg.Show();
                Application.DoEvents();
                MaintenanceApp.find<ComboBox>(dlg, "comboCrit1").SelectedIndex = 1;
                ComboBox text = MaintenanceApp.find<ComboBox>(dlg, "comboText1");
                text.Text = "Pu";
                // After Pu( the list must still hold exactly Pump1, the match found for Pu.
                text.Text = "Pu(";
                ListView list = MaintenanceApp.find<ListView>(dlg);
                Assert.Equal(1, list.VirtualListSize);
                Assert.Equal("Pump1", list.Items[0].Text);
            }
        }

        [Fact]
        public void PrintThenPreview_ThePreviewDrawsTheJobSheet()
        {
            using (MaintenanceApp app = new MaintenanceApp())
            {
                newJob(app, "btnAddCounterJob", "Energy", "Water filter", 5);
                select(app, "Water filter");
                // PrintUser from the P008 tests watches printDocument1. The print menu's one
                // dialog is confirmed, then the preview runs, and previewPages must read false
                // then true.
                using (IGSS.Tests.P008.PrintUser user = new IGSS.Tests.P008.PrintUser(app.field<System.Drawing.Printing.PrintDocument>("printDocument1")))
                {
                    MaintenanceApp.withDialogs(() => app.call("buttonPrintMenu_Click", null, EventArgs.Empty), MaintenanceApp.ok);
                    app.call("buttonPrintPreview_Click", null, EventArgs.Empty);
                    Assert.Equal(new[] { false, true }, user.previewPages);
                }
            }
        }

        [P003.AuditDbFact]
        public void AcknowledgeCompleteRestartDelete_MoveTheRecordThroughItsStates()
        {
            // One second of slack, so the acknowledged time and the audit rows, all stamped after
            // start, fall inside the checked windows.
            DateTime start = DateTime.UtcNow.AddSeconds(-1);
            using (MaintenanceApp app = new MaintenanceApp())
            {
                newJob(app, "btnAddCounterJob", "Energy", "Meter check", 1000);
                select(app, "Meter check");
                app.call("buttonAcknowledge_Click", null, EventArgs.Empty);
                app.call("buttonRefreshJobList_Click", null, EventArgs.Empty);
                Assert.Equal(tagMNTSTATUS.MNTSTATUS_ACKNOWLEDGED, job("Meter check").status);
                Assert.InRange(job("Meter check").acknowledged, start, DateTime.UtcNow);

                select(app, "Meter check");
                app.call("buttonCompleteJob_Click", null, EventArgs.Empty);
                app.call("buttonRefreshJobList_Click", null, EventArgs.Empty);
                Assert.Equal(tagMNTSTATUS.MNTSTATUS_ENDED, job("Meter check").status);
                Assert.InRange(job("Meter check").completed, job("Meter check").acknowledged, DateTime.UtcNow);

                select(app, "Meter check");
                MaintenanceApp.withDialogs(() => app.call("buttonRestartJob_Click", null, EventArgs.Empty), MaintenanceApp.ok);
                app.call("buttonRefreshJobList_Click", null, EventArgs.Empty);
                Job restarted = job("Meter check");
                Assert.Equal(tagMNTSTATUS.MNTSTATUS_CREATE, restarted.status);
                // A restart sets the completion time back to one before 2000, while the single
                // record stays.
                Assert.True(restarted.completed.Year < 2000);
                Assert.Single(app.records());

                // Delete takes the job's Guid as sender and asks one confirmation, after which
                // maintenance.txt holds no records.
                MaintenanceApp.withDialogs(() => app.call("jobGrid_OnDeleteJob", restarted.GUID, EventArgs.Empty), MaintenanceApp.ok);
                Assert.Empty(app.records());

                // audited as notes on the object: acknowledged, completed, restarted, deleted
                AuditTrailLib.AuditDataSetTableAdapters.AuditTrailTableAdapter trail = new AuditTrailLib.AuditDataSetTableAdapters.AuditTrailTableAdapter();
                // The same variable the constructor wrote into the settings, so the query reads
                // the database the form wrote to.
                trail.Connection.ConnectionString = Environment.GetEnvironmentVariable("IGSS_AUDIT_DB");
                AuditTrailLib.AuditDataSet.AuditTrailDataTable table = new AuditTrailLib.AuditDataSet.AuditTrailDataTable();
                // The window ends a minute ahead so rows stamped just after now still count. The
                // four rows must carry subtypes 6, 7, 8 and 9 in that order.
                trail.FillByFilter(table, start, DateTime.UtcNow.AddMinutes(1), 4, "Utilities", "Energy", "%", "admin", "%");
                Assert.Equal(new[] { 6, 7, 8, 9 }, table.Rows.Cast<AuditTrailLib.AuditDataSet.AuditTrailRow>().Select(r => r.SubType).ToArray());
            }
        }
        [Fact]
        public void Filters_NewAndDelete_AreKeptInTheSettings()
        {
            using (MaintenanceApp app = new MaintenanceApp())
            {
                MaintenanceApp.withDialogs(() => app.call("buttonNewFilter_Click", null, EventArgs.Empty),
                    dlg =>
                    {
                        MaintenanceApp.find<TextBox>(dlg).Text = "Counters";
                        ComboBox[] combos = MaintenanceApp.findAll<ComboBox>(dlg);
                        // Index 1 and 2 follow findAll's pre-order: the property set to Type and
                        // its value Counter. Add stores the condition before OK saves the filter.
                        combos[1].SelectedIndex = (int)Condition.Properties.Type;
                        combos[2].SelectedItem = JobTypes.Counter;
                        MaintenanceApp.find<Button>(dlg, "Add").PerformClick();
                        MaintenanceApp.find<Button>(dlg, "OK").PerformClick();
                    });
                // loadFilters reads the saved settings, not the form, so this checks that the
                // filter persisted and that it matches counter jobs only.
                Filter saved = Filter.loadFilters().Single();
                Assert.Equal("Counters", saved.Name);
                Assert.True(saved.isJobFiltered(new Job { mtype = tagMNTTYPE.MNTTYPE_COUNT }));
                Assert.False(saved.isJobFiltered(new Job { mtype = tagMNTTYPE.MNTTYPE_CHANGES }));

                // chosen in the tree, the filter hides the first row; "Jobs due" hides every row
                newJob(app, "btnAddChangesJob", "Pump1", "Seals", 5);
                newJob(app, "btnAddCounterJob", "Energy", "Meter", 5);
                DataGridView grid = MaintenanceApp.find<DataGridView>(app.form);
                // Seals, a changes job, was added first and Meter, a counter job, second, so the
                // filter leaves only the second row visible.
                app.call("filterTree_OnSelectFilter", app.form.Filters.Single(), EventArgs.Empty);
                Assert.Equal(new[] { false, true }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Visible).ToArray());
                app.call("filterTree_OnSelectActiveJobs", null, EventArgs.Empty);
                Assert.DoesNotContain(grid.Rows.Cast<DataGridViewRow>(), r => r.Visible);

                app.call("filterTree_OnDeleteFilter", app.form.Filters.Single(), EventArgs.Empty);
                Assert.Empty(Filter.loadFilters());
            }
        }

        [Fact]
        public void Columns_HiddenColumnAndColourAreSavedAndApplied()
        {
            using (MaintenanceApp app = new MaintenanceApp())
            {
                MaintenanceApp.withDialogs(() => app.call("buttonColumnsFormat_Click", null, EventArgs.Empty),
                    dlg =>
                    {
                        DataGridView list = MaintenanceApp.find<DataGridView>(dlg);
                        // The AREA row is found by its Tag, not its position, and unticking cell 0
                        // hides that column.
                        list.Rows.Cast<DataGridViewRow>().First(r => (int)r.Tag == (int)JobGrid.COLUMNINDEX.AREA).Cells[0].Value = false;
                        MaintenanceApp.find<Button>(dlg, "OK").PerformClick();
                    });
                // Defaults of -1 and 0 let the asserts tell a missing key from a stored value:
                // area_name must be stored as 0 and the Create colour as non-zero.
                Assert.Equal(0, reg.myGetPrivateProfileInt("Mnt32\\List Order", "area_name", -1, reg.REGDEST.USER));
                Assert.NotEqual(0, reg.myGetPrivateProfileInt("Mnt32\\Colours", "Create", 0, reg.REGDEST.USER));
                DataGridView grid = MaintenanceApp.find<DataGridView>(app.form);
                Assert.False(grid.Columns["ColumnAreaName"].Visible);
            }
        }

        [Fact]
        public void CommandLineFromASecondStart_ShowsTheWindow()
        {
            using (MaintenanceApp app = new MaintenanceApp())
            {
                app.form.Hide();
                app.com.sendCommandLineToPreviousInstance(IGSSAPPID.MAINTENANCE, "SHOW");
                // The command line is sent, then the matching message with the Maintenance app id
                // is passed straight to the form's protected WndProc by reflection. The form
                // handles it at once, inside the test, and must become visible again.
                Message m = Message.Create(app.form.Handle, (int)comCB.WM_COMMANDLINE, new IntPtr((int)IGSSAPPID.MAINTENANCE), IntPtr.Zero);
                typeof(Form).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(app.form, new object[] { m });
                Assert.True(app.form.Visible);
            }
        }

        [Fact]
        public void CloseRequestFromMaster_ClosesTheWindow()
        {
            using (MaintenanceApp app = new MaintenanceApp())
            {
                // The message goes to WndProc the same way. The form may close or only hide, so
                // either passes, and Dispose skips closing a form that is already disposed.
                Message m = Message.Create(app.form.Handle, 0x400 + 340, IntPtr.Zero, IntPtr.Zero);
                typeof(Form).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(app.form, new object[] { m });
                Assert.True(app.form.IsDisposed || !app.form.Visible);
            }
        }

        [Fact]
        public void ChangesRecord_KeepsItsResetFlag()
        {
            // Needs no app. The job goes through ToMnt32ChgJob and back through the Job
            // constructor, and the reset flag set, the used-time flag left clear and the limit of
            // 7 must all survive.
            Job j = new Job { mtype = tagMNTTYPE.MNTTYPE_CHANGES, resetAccChanges = true, limitChanges = 7 };
            Job back = new Job(j.ToMnt32ChgJob());
            Assert.True(back.resetAccChanges);
            Assert.False(back.resetAccUsedTime);
            Assert.Equal(7, back.limitChanges);
        }
    }
}
