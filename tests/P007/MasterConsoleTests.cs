/*
 * Drives the master's main window and status controls through their private ribbon buttons and
 * fields, which are reached by reflection, on a sample project that MasterProject opens for each
 * test. The broadcast text and the login are supplied through environment variables. Every test
 * restores these variables in a finally block so later tests see the earlier values. The viewer
 * check scans /proc for the started process's command line and polls, because the launch happens
 * in the background. The warning and event stacks on Master are static and shared, so tests clear
 * them before and after use.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using IGSS;
using Xunit;

namespace IGSS.Tests.P007
{
    /// <summary>The master's Home and Runtime tabs as its user drives them, on a copy of the sample data.</summary>
    public class MasterConsoleTests
    {
        /// <summary>Command lines of the running processes whose command line contains every given part.</summary>
        private static List<KeyValuePair<int, string[]>> processesWith(params string[] parts)
        {
            List<KeyValuePair<int, string[]>> found = new List<KeyValuePair<int, string[]>>();
            // Each process shows up as a directory under /proc named by its numeric id; entries
            // such as self or sys fail TryParse and are skipped.
            foreach (string d in Directory.GetDirectories("/proc"))
            {
                int pid;
                if (!int.TryParse(Path.GetFileName(d), out pid)) continue;
                string[] args;
                // cmdline holds the arguments separated by NUL bytes plus a trailing NUL, which is
                // trimmed so the split gives no empty last argument. A process that ends between
                // the listing and the read throws here and is skipped.
                try { args = File.ReadAllText(Path.Combine(d, "cmdline")).TrimEnd('\0').Split('\0'); }
                catch { continue; }
                // Each part only has to occur inside some argument, so a full path matches the
                // argument that contains it.
                if (parts.All(p => args.Any(a => a.Contains(p))))
                    found.Add(new KeyValuePair<int, string[]>(pid, args));
            }
            return found;
        }

        [Fact]
        public void BroadcastFromTheRibbonOpensTheViewerWithTheMessage()
        {
            // Kept so the finally block can put back whatever the test run had set.
            string saved = Environment.GetEnvironmentVariable("IGSS_BROADCAST");
            using (MasterProject p = new MasterProject())
            using (MainForm form = new MainForm())
            {
                // The viewer assembly is copied into the project folder under the name the master
                // launches, together with the assembly that defines Arguments, so both sit side by
                // side there.
                string viewer = Path.Combine(p.dir, "BroadcastViewer.exe");
                File.Copy(typeof(global::BroadcastViewer.Input).Assembly.Location, viewer);
                File.Copy(typeof(Arguments).Assembly.Location, Path.Combine(p.dir, Path.GetFileName(typeof(Arguments).Assembly.Location)));
                // The value is a seconds count and a text joined by '|'; the assertions below
                // expect 20 as -seconds and the text as -msg.
                Environment.SetEnvironmentVariable("IGSS_BROADCAST", "20|Pump P-101 stops at 14:00");
                try
                {
                    ((ButtonItem)typeof(MainForm).GetField("ribbonHomeBroadcastMessageButton", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form)).RaiseClick();
                    List<KeyValuePair<int, string[]>> shown = null;
                    // Polls up to 100 times at 100 ms, about ten seconds, until one process's
                    // command line has both the viewer path and -msg. shown keeps the last scan.
                    for (int i = 0; i < 100 && (shown = processesWith(viewer, "-msg")).Count == 0; i++)
                        Thread.Sleep(100);
                    // Exactly one viewer must have been started by the single click.
                    Assert.Single(shown);
                    string[] args = shown[0].Value;
                    try
                    {
                        // Each value is the argument that follows its switch; the message arrives
                        // with a newline appended.
                        Assert.Equal("Pump P-101 stops at 14:00\n", args[Array.IndexOf(args, "-msg") + 1]);
                        Assert.Equal("DefaultStation", args[Array.IndexOf(args, "-station") + 1]);
                        Assert.Equal("20", args[Array.IndexOf(args, "-seconds") + 1]);
                    }
                    finally
                    {
                        // Ends the viewer in finally so it does not outlive the test when an
                        // assertion fails.
                        Process.GetProcessById(shown[0].Key).Kill();
                    }

                    // an empty message is the cancelled dialog: nothing is sent
                    Environment.SetEnvironmentVariable("IGSS_BROADCAST", "");
                    // broadcast_ctr, called directly with the form's handle, reports false when it
                    // sends nothing.
                    Assert.False(AccCtrl.broadcast_ctr(form.Handle));
                }
                finally
                {
                    // Setting the saved value back also removes the variable when it was unset
                    // before, because saved is then null.
                    Environment.SetEnvironmentVariable("IGSS_BROADCAST", saved);
                }
            }
        }

        [Fact]
        public void DetailedStatusHidesAndShowsAnApplicationsWindow()
        {
            using (MasterProject p = new MasterProject())
            using (Form app = new Form())
            {
                // Showing the form and pumping messages gives it a real, visible window before its
                // handle is used.
                app.Show();
                Application.DoEvents();
                // as an application registers itself in the status table
                comCB.SetAppStatusLoaded(IGSSAPPID.MAINTENANCE, DRVID.DEFAULT, APPSTATE.RUNNING);
                // The entry for MAINTENANCE in the current project's status table; the test writes
                // its hWnd directly.
                APPSTATUS status = Master.currentProject.com.appStatus[(int)IGSSAPPID.MAINTENANCE];
                try
                {
                    // Points the entry at the test's own form, so hiding and showing act on a
                    // window that exists.
                    status.hWnd = app.Handle;
                    Assert.True(p.starter.isAppVisible(IGSSAPPID.MAINTENANCE));
                    p.starter.makeAppHidden(IGSSAPPID.MAINTENANCE);
                    Assert.False(p.starter.isAppVisible(IGSSAPPID.MAINTENANCE));
                    p.starter.makeAppVisible(IGSSAPPID.MAINTENANCE);
                    Assert.True(p.starter.isAppVisible(IGSSAPPID.MAINTENANCE));

                    // a window that is gone is neither visible nor shown again
                    status.hWnd = (IntPtr)0x7ffffff0;
                    p.starter.makeAppVisible(IGSSAPPID.MAINTENANCE);
                    Assert.False(p.starter.isAppVisible(IGSSAPPID.MAINTENANCE));
                }
                finally
                {
                    // The handle and the status are cleared because the table belongs to the
                    // shared current project and later tests read it.
                    status.hWnd = IntPtr.Zero;
                    comCB.SetAppStatusLoaded(IGSSAPPID.MAINTENANCE, DRVID.DEFAULT, APPSTATE.CLEAR);
                }
            }
        }

        /// <summary>
        /// Reads a private instance field by name from the object's runtime type. GetField returns
        /// null for an unknown name, so a misspelt name fails with an exception here.
        /// </summary>
        private static T field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        [Fact]
        public void LanguageButtonStoresTheChosenLanguageAndTheRibbonMarksIt()
        {
            // Restored through changeLanguage at the end, so the stored language does not leak
            // into later tests.
            string saved = Lang.GetCurrentLanguage3LetterCode();
            using (MasterProject p = new MasterProject())
            using (MainForm form = new MainForm())
            {
                // The login is supplied only for this test and cleared again in finally.
                Environment.SetEnvironmentVariable("IGSS_LOGIN", "admin/admin");
                try
                {
                    ButtonItem german = field<ButtonItem>(form, "ribbonHomeLanguageGermanButton");
                    german.RaiseClick();
                    // The choice is stored as the three-letter code under
                    // ENVIRONMENT/PrimaryLanguage in the system INI.
                    Assert.Equal("DEU", reg.myGetPrivateProfileString("ENVIRONMENT", "PrimaryLanguage", "", reg.REGDEST.INI_SYSTEM));
                    // UpdateCurrentLanguage reads the stored setting back and gives the two-letter
                    // code.
                    Assert.Equal("de", Lang.UpdateCurrentLanguage());
                    form.updateCurrentLanguage();
                    // Assert.Same checks reference identity: after updateCurrentLanguage the
                    // language button carries the German button's own Image object.
                    Assert.Same(german.Image, field<ButtonItem>(form, "ribbonHomeChangeLanguageButton").Image);
                }
                finally
                {
                    Environment.SetEnvironmentVariable("IGSS_LOGIN", null);
                    Lang.changeLanguage(saved);
                }
            }
        }

        [Fact]
        public void StatusBoxFollowsTheRuntimeOfAProjectOpenedBeforeTheWindowShows()
        {
            using (MasterProject p = new MasterProject())
            using (MainForm form = new MainForm())
            {
                Environment.SetEnvironmentVariable("IGSS_LOGIN", "admin/admin");
                // An empty argument list is installed so the form starts from no command-line
                // switches.
                Master.appArguments = new Arguments(new string[0]);
                try
                {
                    form.Show();
                    // The runtime is started only after the form is shown, so the status box has
                    // to pick up the change after it has drawn.
                    p.starter.startIGSS(false, false, true);
                    Control box = field<Control>(form, "masterStatusControl");
                    // The expected text is read from the same resources class the control uses, by
                    // reflection because that property is not public.
                    string started = (string)typeof(MainForm).Assembly.GetType("IGSS.Properties.Resources")
                        .GetProperty("IDS_STATUS_SYSTEM_IS_STARTED", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
                    Func<bool> shown = () => labels(box).Contains(started);
                    // Polls up to 100 times at 10 ms, pumping messages each time so queued UI
                    // updates can run.
                    for (int i = 0; i < 100 && !shown(); i++)
                    {
                        Application.DoEvents();
                        Thread.Sleep(10);
                    }
                    Assert.Contains(started, labels(box));
                }
                finally
                {
                    // The runtime is stopped and the form closed even after a failure, before
                    // MasterProject unloads the project.
                    p.starter.stopIGSS(true);
                    form.Close();
                    Environment.SetEnvironmentVariable("IGSS_LOGIN", null);
                }
            }
        }

        /// <summary>
        /// Collects the Text of every Label below parent depth-first, with a parent's label before
        /// its children's. Containers that are not labels contribute only their children's labels.
        /// </summary>
        private static List<string> labels(Control parent)
        {
            List<string> texts = new List<string>();
            foreach (Control c in parent.Controls)
            {
                if (c is Label) texts.Add(c.Text);
                texts.AddRange(labels(c));
            }
            return texts;
        }

        [Fact]
        public void StatusBoxShowsEveryLineOfSeveralWarnings()
        {
            // The static stack is cleared so that only the three warnings raised here are counted.
            Master.warningStack.deleteAll();
            using (MasterStatusControl box = new MasterStatusControl())
            {
                try
                {
                    Master.warningStack.raiseWarning(MasterWarningStack.WarningItem.CALCULATIONS_DISABLED);
                    Master.warningStack.raiseWarning(MasterWarningStack.WarningItem.DATA_COLLECTION_DISABLED);
                    Master.warningStack.raiseWarning(MasterWarningStack.WarningItem.DATA_LOGGING_DISABLED);
                    // updateWarningStatus builds one label per warning in warningLabels.
                    box.updateWarningStatus();
                    List<Label> lines = field<List<Label>>(box, "warningLabels");
                    Assert.Equal(3, lines.Count);
                    // The last line's bottom edge must lie inside the outer panel's height, so all
                    // three lines fit in view.
                    Assert.InRange(lines[2].Bottom, 0, field<Panel>(box, "statusWarningOuterPanel").Height);
                }
                finally
                {
                    Master.warningStack.deleteAll();
                }
            }
        }

        [Fact]
        public void WarningsShowInTheTrayAndWindowIconWhereTheTaskbarHasNoOverlay()
        {
            // Both static stacks are cleared so the tray starts at no state.
            Master.warningStack.deleteAll();
            Master.eventStack.deleteAll();
            using (MainForm form = new MainForm())
            {
                // The tray icon's Tag holds the worst state as an int, and its Icon is the same
                // object the window uses.
                NotifyIcon tray = (NotifyIcon)typeof(MainForm).GetField("notifyIcon", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                Master.warningStack.raiseWarning(MasterWarningStack.WarningItem.DATA_LOGGING_DISABLED);
                // Raising a warning updates the tray at once, with no message pump in between.
                Assert.Equal((int)EventType.WARNING, tray.Tag);
                Assert.Same(tray.Icon, form.Icon);
                Master.eventStack.addEvent(EventType.ERROR, "Data collector stopped");
                // An error outranks the warning that is still raised.
                Assert.Equal((int)EventType.ERROR, tray.Tag);
                Assert.Same(tray.Icon, form.Icon);
                Master.eventStack.deleteAll();
                Master.warningStack.deleteAll();
                // Only with both stacks empty does the state fall back to UNKNOWN.
                Assert.Equal((int)EventType.UNKNOWN, tray.Tag);
            }
        }
    }
}
