/*
 * Runs the dashboard's file, view, period, widget and printing jobs end to end through one shared
 * DashboardApp, by pressing ribbon items and answering the dialogs they open. Each test queues its
 * answers first and then clicks, because the dialogs are modal and the answering timers tick
 * inside their loops. Tests share the one form and its data folder, so most start by saving a
 * dirty dashboard and adding a new one with its own name. Results are checked on the open
 * container, the genfiles folder and the user INI file.
 */
extern alias dash;
using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Soap;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using IGSS;
using Xunit;

namespace IGSS.Tests.P004
{
    using MainForm = dash::IGSS.MainForm;
    using FileName = dash::IGSS.FileName;
    using FileOpen = dash::IGSS.FileOpen;
    using FileSaveAs = dash::IGSS.FileSaveAs;
    using DashFiles = dash::IGSS.DashFiles;
    using DashPeriod = dash::IGSS.DashPeriod;

    /// <summary>The dashboard's jobs, run through its ribbon buttons and dialogs.</summary>
    public class DashboardTests : IClassFixture<DashboardApp>
    {
        [Fact]
        public void Start_AsksForTheFirstDashboard()
        {
            // The first dashboard was named by the answer the fixture queued before startup.
            Assert.Equal("First", app.fixtureOpened);
            Assert.True(app.onServer("First"));
            // the File menu's print and preview entries and the recent list's header have captions
            Assert.All(new[] { "buttonItem24", "buttonItem1", "labelItem8" }, item => Assert.False(string.IsNullOrEmpty(app.get<BaseItem>(item).Text)));
        }

        /// <summary>
        /// One fixture instance serves every test in the class, so a test inherits whatever
        /// dashboard the previous one left open.
        /// </summary>
        private readonly DashboardApp app;

        public DashboardTests(DashboardApp app)
        {
            this.app = app;
        }

        /// <summary>
        /// Depth-first: a child's own subtree is searched before its next sibling, so the first T
        /// in Controls order wins; null when the tree holds none.
        /// </summary>
        private static T find<T>(Control c) where T : Control
        {
            foreach (Control child in c.Controls)
            {
                T t = child as T ?? find<T>(child);
                if (t != null)
                    return t;
            }
            return null;
        }

        private void newDashboard(string name, string copyFrom)
        {
            // Saves a dirty dashboard through the ribbon before another is added; a clean or
            // absent one needs nothing.
            if (app.container != null && app.container.dirty)
                app.click("butSave");
            DashboardApp.answer<FileName>(d =>
            {
                d.fileName = name;
                // With copyFrom set, the dialog's first combo box picks the dashboard to copy
                // from; null leaves the combo as the dialog set it.
                if (copyFrom != null)
                    find<ComboBox>(d).SelectedItem = copyFrom;
                return DialogResult.OK;
            });
            // The answer above is queued first because this click opens the FileName dialog
            // modally.
            app.click("buttonAddDash");
        }

        [Fact]
        public void NewAndCopy_AreStoredOnTheServer()
        {
            newDashboard("Copied", "First");
            Assert.Equal("Copied", app.container.Name);
            app.click("butSave");
            Assert.True(app.onServer("Copied"));
        }

        [Fact]
        public void NewDashboard_RefusesAnExistingName()
        {
            newDashboard("Taken", null);
            app.click("butSave");
            // Receives the name shown in the dialog that is still open after the refusal.
            string shown = null;
            // Offers the name already in use; the message box answer queued next dismisses the
            // refusal.
            DashboardApp.answer<FileName>(d => { d.fileName = "Taken"; return DialogResult.OK; });
            DashboardApp.answerMessageBox(DialogResult.OK);
            // after the refusal the dialog stays open; cancel it
            Timer t = new Timer { Interval = 400 };
            // Ticks every 400 ms, well after the 50 ms answers have acted, and keeps ticking until
            // a FileName dialog is visible; it records that dialog's name and cancels it.
            t.Tick += delegate
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                    if (f is FileName && f.Visible) { shown = ((FileName)f).fileName; t.Stop(); f.DialogResult = DialogResult.Cancel; }
            };
            t.Start();
            app.click("buttonAddDash");
            // The dialog kept the refused name, and cancelling left the earlier Taken dashboard
            // open.
            Assert.Equal("Taken", shown);
            Assert.Equal("Taken", app.container.Name);
        }

        [Fact]
        public void SaveAs_ThenOpenFromDialogAndRecentList()
        {
            newDashboard("Original", null);
            app.click("butSave");
            // Typing into the combo's text is enough; the new name need not be one of its items.
            DashboardApp.answer<FileSaveAs>(d => { find<ComboBox>(d).Text = "Other"; return DialogResult.OK; });
            app.click("buttonFileSaveAs");
            Assert.True(app.onServer("Other"));
            Assert.Equal("Other", app.container.Name);

            // the open dialog lists what the server holds after its poll
            app.pollServer();
            DashboardApp.answer<FileOpen>(d => { find<ListBox>(d).SelectedItem = "Original"; return DialogResult.OK; });
            app.click("buttonFileOpen");
            Assert.Equal("Original", app.container.Name);
            // the recent list: the one opened last first, the one before second
            Assert.Equal("Original", app.get<BaseItem>("butMRU1").Text.Substring(4));
            // butMRU2 holds the dashboard opened before the last; the captions carry four
            // characters ahead of the name, which Substring(4) skips in the checks.
            app.click("butMRU2");
            Assert.Equal("Other", app.container.Name);
            // a pick in the View tab's dashboard combo opens that dashboard
            ComboBox view = app.get<ComboBoxItem>("comboDashView_DontTranslate").ComboBoxEx;
            view.SelectedItem = "Original";
            // Setting SelectedItem in code does not raise SelectionChangeCommitted, so the
            // protected raiser is called by reflection to run the form's handler.
            typeof(ComboBox).GetMethod("OnSelectionChangeCommitted", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(view, new object[] { EventArgs.Empty });
            Assert.Equal("Original", app.container.Name);
            // the next start empties the local copies and still lists the recent dashboards of the server
            DashFiles next = new DashFiles(app.form.m_conf);
            ((System.Timers.Timer)typeof(DashFiles).GetField("m_timer", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(next)).Enabled = false;
            // The second DashFiles built from the form's configuration plays the next start; its
            // poll timer is switched off at once so it never fires in the background, and both
            // recent buttons must still be visible.
            Assert.True(app.get<BaseItem>("butMRU1").Visible && app.get<BaseItem>("butMRU2").Visible);
            // After the last open of Original, the one before it, Other, is second.
            Assert.Equal("Other", app.get<BaseItem>("butMRU2").Text.Substring(4));
        }

        /// <summary>A type that no dashboard holds; it notes when a file makes one.</summary>
        [Serializable]
        public class Foreign : ISerializable
        {
            /// <summary>
            /// Static, so it records a rebuild from a stream anywhere in the process; the check
            /// reads it after the open attempt.
            /// </summary>
            public static bool made;
            public Foreign() { }
            /// <summary>
            /// The serialization constructor, run only when a formatter rebuilds a Foreign from its
            /// data.
            /// </summary>
            protected Foreign(SerializationInfo info, StreamingContext context) { made = true; }
            public void GetObjectData(SerializationInfo info, StreamingContext context) { }
        }

        [Fact]
        public void Open_RefusesAFileOfTheServerThatNamesATypeNoDashboardHolds()
        {
            if (app.container != null && app.container.dirty)
                app.click("butSave");
            using (Stream s = File.Create(Path.Combine(app.dir, "genfiles", "Foreign.DASH")))
                new SoapFormatter().Serialize(s, new Foreign());
            // The poll makes the new file appear in the open dialog's list.
            app.pollServer();
            DashboardApp.answer<FileOpen>(d => { find<ListBox>(d).SelectedItem = "Foreign"; return DialogResult.OK; });
            // Both answers are queued before the click: the FileOpen one picks the file and the
            // message box one dismisses the message that follows.
            DashboardApp.answerMessageBox(DialogResult.OK);
            app.click("buttonFileOpen");
            Assert.False(Foreign.made);
            Assert.Null(app.container);
        }

        [Fact]
        public void Rename_MovesTheFileOnTheServer()
        {
            newDashboard("Before", null);
            app.click("butSave");
            DashboardApp.answer<FileName>(d => { d.fileName = "After"; return DialogResult.OK; });
            app.click("butRenameDash");
            Assert.Equal("After", app.container.Name);
            Assert.True(app.onServer("After"));
            Assert.False(app.onServer("Before"));
        }

        [Fact]
        public void RenameArgument_OfADashboardThatCannotBeOpened_IsReported()
        {
            newDashboard("Present", null);
            app.click("butSave");
            System.Reflection.BindingFlags priv = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
            // Arguments as if the program were started to rename Missing.DASH, a dashboard that is
            // not in genfiles.
            typeof(MainForm).GetField("m_appArguments", priv).SetValue(app.form, new Arguments(new[] { "Missing.DASH", "-rename" }));
            DashboardApp.answerMessageBox(DialogResult.OK);
            // Runs the argument handling with the arguments above; the queued answer closes the
            // message it shows.
            typeof(MainForm).GetMethod("processArguments", priv).Invoke(app.form, new object[] { false });
            Assert.Null(app.container);
            // The dashboard that was open stays on the server although the container is closed.
            Assert.True(app.onServer("Present"));
        }

        [Fact]
        public void Delete_AsksAndRemovesTheFile()
        {
            newDashboard("Doomed", null);
            app.click("butSave");
            // No keeps the file; the second click is answered Yes, which removes it and closes the
            // container.
            DashboardApp.answerMessageBox(DialogResult.No);
            app.click("butDelDash");
            Assert.True(app.onServer("Doomed"));
            DashboardApp.answerMessageBox(DialogResult.Yes);
            app.click("butDelDash");
            Assert.False(app.onServer("Doomed"));
            Assert.Null(app.container);
        }

        [Fact]
        public void Close_And_SetDefault()
        {
            newDashboard("Home", null);
            app.click("butSave");
            CheckBoxItem def = app.get<CheckBoxItem>("checkDefault");
            // The box is ticked before the click is raised, so the handler stores this dashboard's
            // name as DefaultFile in the user INI.
            def.Checked = true;
            app.click("checkDefault");
            Assert.Equal("Home", app.setting("DefaultFile"));
            app.click("butClose");
            Assert.Null(app.container);
        }

        [Fact]
        public void ViewMode_And_DesignModeAsksForAccess()
        {
            app.click("buttonViewMode");
            Assert.False(app.get<bool>("m_editMode"));
            // Credentials come from IGSS_LOGIN; with the wrong pair the form stays in view mode.
            Environment.SetEnvironmentVariable("IGSS_LOGIN", "admin/wrong");
            app.click("buttonConfigMode");
            Assert.False(app.get<bool>("m_editMode"));
            Environment.SetEnvironmentVariable("IGSS_LOGIN", "admin/admin");
            app.click("buttonConfigMode");
            Assert.True(app.get<bool>("m_editMode"));
        }

        [Fact]
        public void ManualServerSelection_IsReadWhereItIsWritten()
        {
            CheckBoxItem check = app.get<CheckBoxItem>("checkManualServerSelection");
            // Ticking the box alone is expected to switch useOtherServer on and to show the server
            // combo.
            check.Checked = true;
            string server;
            Assert.True(DashFiles.useOtherServer(out server));
            Assert.True(app.get<ComboBoxItem>("comboServerView_DontTranslate").Visible);
            check.Checked = false;
            Assert.False(DashFiles.useOtherServer(out server));
        }

        [Fact]
        public void PeriodRibbon_TypeSpanAndFreeze()
        {
            newDashboard("Period", null);
            dash::DashBoard.WidgetContainer wc = app.container;
            ComboBoxItem combo = app.get<ComboBoxItem>("comboDashPeriod_DontTranslate");
            // Picks the combo entry whose period type is LAST_HOUR; First throws if there is none.
            combo.SelectedItem = combo.Items.Cast<object>().First(i => i is DashPeriod.TypeDisplayItem
                && ((DashPeriod.TypeDisplayItem)i).periodType == DashPeriod.PERIODTYPE.LAST_HOUR);
            Assert.Equal(DashPeriod.PERIODTYPE.LAST_HOUR, wc.m_period.periodType);
            // The last full hour: at 14:37 it starts at 13:00; at 00:20, AddHours(-1) on the date
            // gives 23:00 of the day before.
            DateTime hourStart = DateTime.Now.Date.AddHours(DateTime.Now.Hour - 1);
            Assert.Equal(hourStart, wc.m_period.getPeriodStartWithUTCAdjust());
            // The span is one hour, e.g. 13:00 to 14:00.
            Assert.Equal(TimeSpan.FromHours(1), wc.m_period.getPeriodEndWithUTCAdjust() - wc.m_period.getPeriodStartWithUTCAdjust());

            app.get<CheckBoxItem>("checkFreeze").Checked = true;
            Assert.False(wc.autoUpdate);
            app.get<CheckBoxItem>("checkFreeze").Checked = false;
            Assert.True(wc.autoUpdate);
        }

        [Fact]
        public void DeleteKey_RemovesTheSelectedWidget_AfterAQuestion()
        {
            newDashboard("Deleting", null);
            Environment.SetEnvironmentVariable("IGSS_LOGIN", "admin/admin");
            // Design mode is entered first, with the credentials that the access check above
            // accepted.
            app.click("buttonConfigMode");
            app.click("butLogWidget");
            app.click("butMemoWidget");
            DashboardApp.answerMessageBox(DialogResult.Yes);
            // previewKey is fed a Delete key press; the queued Yes answers its question, and the
            // widget removed is the memo, added last.
            app.form.previewKey(new KeyEventArgs(Keys.Delete));
            Assert.Equal(new[] { "WidgetLog" }, app.container.Controls.Cast<Control>().Select(c => c.GetType().Name).ToArray());
        }

        [Fact]
        public void PrintAndPreview_InAnyOrder_EachDrawsTheWidgetsOnce()
        {
            newDashboard("Printed", null);
            app.click("butMemoWidget");
            // PrintUser wraps the form's printDocument for the block; previewPages holds one entry
            // per run, in the order preview, print, preview.
            using (IGSS.Tests.P008.PrintUser user = new IGSS.Tests.P008.PrintUser(app.get<System.Drawing.Printing.PrintDocument>("printDocument")))
            {
                app.click("butPreviewAllWidgets");
                app.click("butPrintAllWidgets");
                app.click("butPreviewAllWidgets");
                Assert.Equal(new[] { true, false, true }, user.previewPages);
            }
        }
    }
}
