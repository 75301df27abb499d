/*
 * Drives the analyzer's event cache, its time-period dialog, its unhandled-exception handler and
 * its main dialog against a copied data folder, and checks what reaches the display file and the
 * dialog's labels. The shared DataFolder fixture supplies the folder, configuration and debug
 * objects, and each constructor points IGSS_DATA at it before anything is opened. The static pump
 * helper keeps the Windows Forms message loop running while a test waits for a background load, a
 * timer or a control to change. EventCache calls follow one order: load until DONE, replay with
 * stepTo or stepOneFwd/stepOneBack, then stop in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Analyzer;
using IGSS.Tests.P011;
using Xunit;

namespace IGSS.Tests.P001
{
    /// <summary>
    /// The analyzer over a copy of the stand-in's sample data: objects 101 (Tank1_Level), 103, 201,
    /// 202 and 203 logged from 2026-12-01 00:00 UTC, every 15 min; replayed values land in online.txt.
    /// </summary>
    public class AnalyzerTests : IClassFixture<DataFolder>
    {
        private readonly DataFolder m_data;
        /// <summary>
        /// The test period runs from 00:00 to 06:00 of the first logged day; most assertions on
        /// times and percentages are worked out against these two bounds.
        /// </summary>
        private static readonly DateTime start = new DateTime(2026, 12, 1, 0, 0, 0);
        private static readonly DateTime stop = new DateTime(2026, 12, 1, 6, 0, 0);

        public AnalyzerTests(DataFolder data)
        {
            m_data = data;
            // The analyzer finds its data through this variable, so it must be set before any
            // EventCache or dialog is created.
            Environment.SetEnvironmentVariable("IGSS_DATA", data.dir);
        }

        internal static void pump(Func<bool> until, int seconds = 20)
        {
            // The condition is checked before every wait, so an already true condition returns at
            // once; otherwise the loop sleeps 20 ms per round.
            for (var sw = Stopwatch.StartNew(); !until(); Thread.Sleep(20))
            {
                // Failing here stops a test that would otherwise hang forever on a load or a
                // control that never changes.
                Assert.True(sw.Elapsed.TotalSeconds < seconds, "timed out");
                // Runs queued messages and timer ticks, so callbacks that need the UI thread can
                // complete while the test thread waits.
                Application.DoEvents();
            }
        }

        /// <summary>The value of oan/atom that the display (the stand-in's online.txt) holds.</summary>
        private string displayed(int oan, int atom = 0)
        {
            // Each data line has the form oan|atom|value; a line "101|0|50" gives "50" for
            // displayed(101). Lines starting with # are skipped.
            foreach (string line in File.ReadAllLines(Path.Combine(m_data.dir, "online.txt")))
            {
                string[] f = line.Split('|');
                if (!line.StartsWith("#") && f.Length > 2 && f[0] == oan.ToString() && f[1] == atom.ToString())
                    return f[2];
            }
            // Null means the pair was never written, so an assertion against a value fails instead
            // of throwing.
            return null;
        }

        private EventCache loadedCache(List<EventCache.PROGRESSTYPE> progress, DateTime until, DateTime? from = null)
        {
            // The progress callback can run off the test thread, so every access to the list is
            // locked, here and in the pump condition.
            var cache = new EventCache(from ?? start, until, m_data.conf, m_data.dbg, (t, cur, end) => { lock (progress) progress.Add(t); });
            // Only DONE ends the wait; FAILED alone would leave the pump to time out after 20
            // seconds.
            pump(() => { lock (progress) return progress.Contains(EventCache.PROGRESSTYPE.DONE); });
            return cache;
        }

        [Fact]
        public void History_LoadsHourByHour_AlsoAnHourWithoutStatusRecords()
        {
            var progress = new List<EventCache.PROGRESSTYPE>();
            EventCache cache = loadedCache(progress, stop);
            cache.stop();
            // 00:00-01:00 has no value before it, so no status record: it loads all the same
            Assert.Equal(6, progress.Count(p => p == EventCache.PROGRESSTYPE.LOGHOUR));
            Assert.DoesNotContain(EventCache.PROGRESSTYPE.FAILED, progress);
            Assert.True(cache.recordCount() > 100);
        }

        [Fact]
        public void Replay_SendsTheStateAtATimeToTheDisplay_AndUndoesItBackwards()
        {
            EventCache cache = loadedCache(new List<EventCache.PROGRESSTYPE>(), stop);
            try
            {
                // The second argument is the time played before; the zero time marks a first step
                // with nothing to undo.
                cache.stepTo(start, IGSSTIME.zeroIGSSTime());
                // 00:00 has no status records before it: the values logged at 00:00 are sent all the same
                Assert.Equal("50", displayed(101));
                cache.stepTo(new DateTime(2026, 12, 1, 3, 1, 48), start);
                Assert.Equal("64.140000000000001", displayed(101));
                Assert.Equal("1126", displayed(202));
                // Stepping back from 03:01:48 to 00:14:24 lands before the 00:15 stamp, so 101 and
                // 202 must show their 00:00 values again.
                cache.stepTo(new DateTime(2026, 12, 1, 0, 14, 24), new DateTime(2026, 12, 1, 3, 1, 48));
                Assert.Equal("50", displayed(101));
                Assert.Equal("1000", displayed(202));
            }
            finally { cache.stop(); }
        }

        [Fact]
        public void Replay_BackOverAnObjectsFirstValue_KeepsThatValue()
        {
            // 203 (Batch_Id) is first logged at 06:00
            DateTime from = new DateTime(2026, 12, 1, 5, 0, 0), played = new DateTime(2026, 12, 1, 7, 33, 0);
            // The load starts at 05:00 and runs to 08:00, so the replay crosses the hour in which
            // 203 first appears.
            EventCache cache = loadedCache(new List<EventCache.PROGRESSTYPE>(), new DateTime(2026, 12, 1, 8, 0, 0), from);
            try
            {
                cache.stepTo(from, IGSSTIME.zeroIGSSTime());
                cache.stepTo(played, from);
                cache.stepTo(from, played);
                // After the trip forward to 07:33 and back, 101 must hold its 05:00 value again.
                Assert.Equal("69.319999999999993", displayed(101));
            }
            finally { cache.stop(); }
        }

        [Fact]
        public void StepOneEvent_MovesToTheNextStamp_AndNeverPastTheInterval()
        {
            // The end lies five minutes after the 06:00 stamp, so the next 15-minute stamp, 06:15,
            // falls outside the loaded interval.
            DateTime end = new DateTime(2026, 12, 1, 6, 5, 0);
            EventCache cache = loadedCache(new List<EventCache.PROGRESSTYPE>(), end);
            try
            {
                DateTime t;
                cache.stepTo(start, IGSSTIME.zeroIGSSTime());
                cache.stepOneFwd(out t);
                Assert.Equal(start.AddMinutes(15), t);
                Assert.Equal("51.310000000000002", displayed(101));
                cache.stepOneFwd(out t);
                // Two steps forward reach 00:30, and one step back returns to the 00:15 stamp with
                // its value.
                cache.stepOneBack(out t);
                Assert.Equal(start.AddMinutes(15), t);
                Assert.Equal("51.310000000000002", displayed(101));

                // the next stamp, 06:15, lies past the end: the step is undone
                DateTime last = new DateTime(2026, 12, 1, 6, 0, 0);
                cache.stepTo(last, t);
                cache.stepOneFwd(out t);
                Assert.Equal(last, t);
                Assert.Equal("70", displayed(101));
            }
            finally { cache.stop(); }
        }

        [Fact]
        public void UnhandledException_IsShownInABox()
        {
            // Program is not public, so its static dbg field and the handler are reached through
            // reflection; the handler needs dbg set before it runs.
            Type program = typeof(AnalyzeDlg).Assembly.GetType("Analyzer.Program");
            program.GetField("dbg", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, m_data.dbg);
            bool shown = false;
            var timer = new System.Windows.Forms.Timer { Interval = 300 };
            // The message box is modal and blocks Invoke, so only a timer ticking inside its
            // message loop can find and close it.
            timer.Tick += (s, e) =>
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == "IGSS Analyzer" && f.Visible);
                if (box != null) { shown = true; box.Close(); }
            };
            timer.Start();
            program.GetMethod("ApplicationThreadException", BindingFlags.NonPublic | BindingFlags.Static)
                .Invoke(null, new object[] { null, new ThreadExceptionEventArgs(new NullReferenceException()) });
            timer.Dispose();
            Assert.True(shown);
        }

        [Fact]
        public void TimePeriod_RefusesFromNotBeforeTo_AndGivesTheChosenPeriod()
        {
            // The dialog opens on start and stop, which the first assertion checks for the from
            // picker.
            var dlg = new TimePeriodDlg(start, stop);
            var from = (DateTimePicker)dlg.Controls.Find("dtFrom", true)[0];
            var to = (DateTimePicker)dlg.Controls.Find("dtTo", true)[0];
            var ok = (Button)dlg.Controls.Find("butOK", true)[0];
            Assert.Equal(start, from.Value);
            int step = 0;
            bool refused = false;
            var timer = new System.Windows.Forms.Timer { Interval = 300 };
            // OK is clicked after the tick returns, so that the timer ticks on under the message box
            timer.Tick += (s, e) =>
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != dlg && f.Text == "Error" && f.Visible);
                if (box != null) { refused = true; box.Close(); return; }
                // Tick 0 sets from after to, which must raise the Error box; the next tick closes
                // that box and returns before step grows, so step 1 sets a valid period and its
                // click closes the dialog with OK.
                if (step == 0) { from.Value = stop; to.Value = start; dlg.BeginInvoke((Action)ok.PerformClick); }
                else if (step == 1) { from.Value = start.AddHours(1); to.Value = stop.AddMilliseconds(900); dlg.BeginInvoke((Action)ok.PerformClick); }
                step++;
            };
            timer.Start();
            Assert.Equal(DialogResult.OK, dlg.ShowDialog());
            timer.Dispose();
            Assert.True(refused);
            IGSSTIME a, b;
            dlg.getTimePeriod(out a, out b);
            Assert.Equal(start.AddHours(1), (DateTime)a);
            // The 900 ms added to the end is gone in the result, so the period comes back at whole
            // seconds.
            Assert.Equal(stop, (DateTime)b);
            dlg.Dispose();
        }
    }

    /// <summary>AnalyzeDlg as Program.Main runs it, over the sample data and the period 00:00-06:00.</summary>
    public class AnalyzeDlgTests : IClassFixture<DataFolder>
    {
        private readonly DataFolder m_data;
        private AnalyzeDlg dlg;

        public AnalyzeDlgTests(DataFolder data)
        {
            m_data = data;
            Environment.SetEnvironmentVariable("IGSS_DATA", data.dir);
            // Start and stop are stored for the current user, so every dialog in this class opens
            // on 00:00 to 06:00.
            reg.myWritePrivateProfileString("Analyzer", "defaultStartTime", "2026-12-01 00:00:00.000", reg.REGDEST.HKCU);
            reg.myWritePrivateProfileString("Analyzer", "defaultStopTime", "2026-12-01 06:00:00.000", reg.REGDEST.HKCU);
        }

        private T find<T>(string name) where T : Control { return (T)dlg.Controls.Find(name, true)[0]; }
        private string curTime { get { return find<Label>("lblCurTime").Text; } }
        /// <summary>
        /// Nonzero while bit 32768 of the shared state word is set; close() asserts that this bit
        /// is cleared.
        /// </summary>
        private bool analysing { get { return 0 != (m_data.com.state & 32768); } }

        private void open()
        {
            // Built with the fixture's shared objects, as Program.Main does, and shown without a
            // modal loop so the test keeps control.
            dlg = new AnalyzeDlg(m_data.com, m_data.sc, m_data.dbg);
            dlg.Show();
            // the configuration is loaded when analysis can be switched on
            AnalyzerTests.pump(() => find<Button>("butOnOff").Enabled);
        }

        private void analysisOn()
        {
            find<Button>("butOnOff").PerformClick();
            // the first loaded hour sends the start state and enables play
            AnalyzerTests.pump(() => find<Button>("butFwd").Enabled);
        }

        private void key(Keys k)
        {
            // The private KeyDown handler is invoked directly, so no window needs keyboard focus.
            typeof(AnalyzeDlg).GetMethod("AnalyzeDlg_KeyDown", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(dlg, new object[] { dlg, new KeyEventArgs(k) });
        }

        private void close()
        {
            dlg.Close();
            dlg.Dispose();
            // Closing the dialog must also switch analysis mode off, whatever state the test left
            // it in.
            Assert.False(analysing);
        }

        [Fact]
        public void AnalysisMode_OnAndOff_FollowsTheDataCollectorsState()
        {
            open();
            try
            {
                Assert.Equal("Ready", find<StatusStrip>("statusStrip1").Items[0].Text);
                analysisOn();
                Assert.True(analysing);
                // another program starting on the data folder maps the block: analysis mode stays
                string rms = Path.Combine(Path.GetDirectoryName(typeof(AnalyzeDlg).Assembly.Location), "RMS.exe");
                // Runs RMS.exe next to the analyzer assembly under mono with an import of a
                // nonexistent file; only its start on the same data folder matters, and it must
                // exit within 30 seconds.
                using (Process other = Process.Start(new ProcessStartInfo("mono", "\"" + rms + "\" DB -RMSIMPORT FILE=none.xlsx") { UseShellExecute = false }))
                    Assert.True(other.WaitForExit(30000));
                Assert.True(analysing);
                // Image index 1 marks the on state of the switch button, and index 0 marks off.
                Assert.Equal(1, find<Button>("butOnOff").ImageIndex);
                find<Button>("butOnOff").PerformClick();
                Assert.False(analysing);
                AnalyzerTests.pump(() => !find<Button>("butFwd").Enabled && find<Button>("butOnOff").ImageIndex == 0);
            }
            finally { close(); }
        }

        [Fact]
        public void Playback_StepsUnitsSeekPlayPauseAndStop()
        {
            open();
            try
            {
                analysisOn();
                Assert.Equal("2026-12-01    00:00:00.000", curTime);
                find<Button>("butStepFwd").PerformClick();
                Assert.Equal("2026-12-01    00:15:00.000", curTime);
                find<Button>("butStepBack").PerformClick();
                // Fast back returns one unit, to 00:00, which the next assertion confirms.
                find<Button>("butFastFwd").PerformClick();      // one unit: 6 h / 200 = 108 s
                Assert.Equal("2026-12-01    00:01:48.000", curTime);
                find<Button>("butFastBack").PerformClick();
                Assert.Equal("2026-12-01    00:00:00.000", curTime);

                // At 108 s a unit, position 100 is 10800 s after 00:00, which is 03:00.
                find<TrackBar>("trackBar1").Value = 100;         // seek to the middle
                Assert.Equal("2026-12-01    03:00:00.000", curTime);

                find<Button>("butPlus").PerformClick();         // * 2
                find<Button>("butFwd").PerformClick();
                Thread.Sleep(1000);
                // At double speed the clock has to move more than 1.5 s past 03:00, so playback
                // has really run.
                AnalyzerTests.pump(() => curTime.CompareTo("2026-12-01    03:00:01.500") > 0);
                find<Button>("butPause").PerformClick();
                string paused = curTime;
                Thread.Sleep(500);
                Application.DoEvents();
                // After half a second of pumped messages, a paused clock must not have moved.
                Assert.Equal(paused, curTime);

                find<Button>("butStop").PerformClick();
                Assert.Equal("2026-12-01    00:00:00.000", curTime);
            }
            finally { close(); }
        }

        [Fact]
        public void Keyboard_ShortcutsDriveTheButtons()
        {
            open();
            try
            {
                analysisOn();
                key(Keys.F8);
                // F8 moves one unit forward, to 00:01:48; F2 then returns and F7 steps one event
                // to 00:15; F3 steps back to 00:00.
                Assert.Equal("2026-12-01    00:01:48.000", curTime);
                key(Keys.F2);
                key(Keys.F7);
                Assert.Equal("2026-12-01    00:15:00.000", curTime);
                key(Keys.F3);
                Assert.Equal("2026-12-01    00:00:00.000", curTime);
                int speed = find<ComboBox>("comboSpeed").SelectedIndex;
                // Add and Subtract move the speed selection one entry up and down.
                key(Keys.Add);
                Assert.Equal(speed + 1, find<ComboBox>("comboSpeed").SelectedIndex);
                key(Keys.Subtract);
                Assert.Equal(speed, find<ComboBox>("comboSpeed").SelectedIndex);
            }
            finally { close(); }
        }

        [Fact]
        public void Settings_OnTopSpeedAndPeriod_AreRestoredOnTheNextStart()
        {
            open();
            find<CheckBox>("checkOnTop").Checked = true;
            Assert.True(dlg.TopMost);
            // The on-top box and the speed entry are read back after a close and a new open, so
            // both must be stored on close.
            find<ComboBox>("comboSpeed").SelectedIndex = 15;
            close();

            open();
            try
            {
                Assert.True(find<CheckBox>("checkOnTop").Checked);
                Assert.True(dlg.TopMost);
                Assert.Equal("* 10", find<ComboBox>("comboSpeed").Text);
                // The last axis label shows the stored period's end.
                Assert.Equal("06:00:00", find<Label>("lblAxis5").Text);
                // Left unchecked so that later tests do not open a topmost dialog.
                find<CheckBox>("checkOnTop").Checked = false;
            }
            finally { close(); }
        }

        [Fact]
        public void LoadProgress_IsShownInPercent()
        {
            open();
            try
            {
                typeof(AnalyzeDlg).GetMethod("progressCallback", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(dlg, new object[] { EventCache.PROGRESSTYPE.LOGSTEP, new DateTime(2026, 12, 1, 3, 0, 0), DateTime.MinValue });
                Assert.Equal("Analyzing\n50 %", find<StatusStrip>("statusStrip1").Items[0].Text);
            }
            finally { close(); }
        }
    }
}
