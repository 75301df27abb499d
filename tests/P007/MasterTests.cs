/*
 * MasterProject copies the sample data folder into a fresh temporary folder and points IGSS_DATA
 * at it. It then opens demo.elm in runtime mode without starting the runtime. Dispose unloads the
 * project, restores the variable and deletes the copy, so every test wraps its work in a using
 * block. MasterTests drive the static Master and the current project's Starter: start and stop,
 * basic and backup starts, the connect-to-server project, the check tool, a second master process,
 * messages passed to the master's notification handler, and the warning and event stacks. Because
 * Master and its stacks are static, tests that read them clear them first.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using IGSS;
using Xunit;

namespace IGSS.Tests.P007
{
    /// <summary>A copy of the stand-in's sample data folder, with the sample project opened by the master as its user opens it.</summary>
    public class MasterProject : IDisposable
    {
        /// <summary>
        /// A separate folder per instance, also used by tests to place extra files next to
        /// demo.elm.
        /// </summary>
        public readonly string dir;
        /// <summary>
        /// The earlier IGSS_DATA value, which Dispose sets again.
        /// </summary>
        private readonly string saved;
        /// <summary>
        /// Owner window passed to switchToProject, and by tests to createConnectToServerProject; it
        /// is disposed after the project is unloaded.
        /// </summary>
        public readonly Form owner = new Form();

        public MasterProject()
        {
            saved = Environment.GetEnvironmentVariable("IGSS_DATA");
            string sample = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the test's base directory, one parent at a time, until a folder
            // containing stubs/native/sample is found.
            while (!Directory.Exists(Path.Combine(sample, "stubs", "native", "sample")))
                sample = Path.GetDirectoryName(sample.TrimEnd(Path.DirectorySeparatorChar));
            // The "N" format gives 32 hex digits with no dashes, so every instance gets its own
            // folder name.
            dir = Path.Combine(Path.GetTempPath(), "p007-" + Guid.NewGuid().ToString("N"));
            IGSS.Tests.P011.DataFolder.copy(Path.Combine(sample, "stubs", "native", "sample"), dir);
            // IGSS_DATA points at the copy before the project is opened.
            Environment.SetEnvironmentVariable("IGSS_DATA", dir);
            // NOSTART opens the project without starting its runtime; the tests start it
            // themselves. The station is DefaultStation.
            Assert.True(Master.switchToProject(owner, Path.Combine(dir, "demo.elm"), "DefaultStation", MASTERMODE.RUNTIME, null, STARTMODE.NOSTART, null));
        }


        /// <summary>
        /// Read anew on every access, so it always returns the starter of whichever project is
        /// current.
        /// </summary>
        public Starter starter { get { return Master.currentProject.starter; } }

        /// <summary>A message to the master's notification window, as the data collector sends it.</summary>
        public static void sendToMaster(uint msg, IntPtr wParam, IntPtr lParam)
        {
            // Calls the private static notificationWndProc with a zero window handle and the
            // message, wParam and lParam, as a window procedure would be called. The call returns
            // only after the handler has finished, and its return value is dropped.
            typeof(Master).GetMethod("notificationWndProc", BindingFlags.NonPublic | BindingFlags.Static)
                .Invoke(null, new object[] { IntPtr.Zero, msg, wParam, lParam });
        }

        public void Dispose()
        {
            // The project is unloaded first, while IGSS_DATA still points at the copy, and only
            // then is the owner disposed.
            Master.unloadProject(true);
            owner.Dispose();
            Environment.SetEnvironmentVariable("IGSS_DATA", saved);
            // Any error while deleting is swallowed so that Dispose itself never throws.
            try { Directory.Delete(dir, true); } catch { }
        }
    }

    public class MasterTests
    {
        [Fact]
        public void OpenProjectThenStartAndStopTheRuntime()
        {
            using (MasterProject p = new MasterProject())
            {
                // The project was opened with MASTERMODE.RUNTIME.
                Assert.True(Master.isRuntimeMode());
                Assert.Equal(Path.Combine(p.dir, "demo.elm"), Master.currentProject.getElmFilePath());
                // the station picked for the project is this station, also for the next project opened
                Assert.Equal("DefaultStation", Master.currentProject.getStationName());
                // The guess for a different project path in the same folder gives the same
                // station.
                Assert.Equal("DefaultStation", Master.guessDefaultStationForProject(Path.Combine(p.dir, "other.elm")));
                List<Starter.STARTERSTATE> states = new List<Starter.STARTERSTATE>();
                // Records every state change from here on, in order.
                p.starter.StateChangedEvent += (s, e) => states.Add(e.newState);

                Assert.True(p.starter.canStart());
                p.starter.startIGSS(false, false, true);
                Assert.True(p.starter.isStartedAndIdle());
                Assert.False(p.starter.inBasicMode());
                Assert.True(p.starter.isAppRunning(IGSSAPPID.DC));
                // A full start passes through exactly STARTED_CORE and then STARTED, with no other
                // states.
                Assert.Equal(new[] { Starter.STARTERSTATE.STARTED_CORE, Starter.STARTERSTATE.STARTED }, states.ToArray());

                p.starter.stopIGSS(true);
                Assert.True(p.starter.isStoppedAndIdle());
                Assert.False(p.starter.isAppRunning(IGSSAPPID.DC));
            }
        }

        [Fact]
        public void BasicAndBackupStartsAreKeptUntilTheRestart()
        {
            using (MasterProject p = new MasterProject())
            {
                // The first true asks for a basic start, which inBasicMode then reports.
                p.starter.startIGSS(true, false, true);
                Assert.True(p.starter.inBasicMode());
                Assert.False(p.starter.runningAsSingleUserBackup());
                // While the runtime runs, canStart is false.
                Assert.False(p.starter.canStart());
                // A restart with both flags true keeps the basic mode and adds the single-user
                // backup.
                p.starter.restartIGSS(true, true);
                Assert.True(p.starter.inBasicMode());
                Assert.True(p.starter.runningAsSingleUserBackup());
                p.starter.stopIGSS(true);
                // After the stop, canStop is false.
                Assert.False(p.starter.canStop());

                // a basic start in design mode goes on to the full start when the user switches to runtime
                using (MainForm form = new MainForm())
                {
                    // Design mode is set before the basic start, so the runtime button below has a
                    // mode switch to perform.
                    Master.setDesignMode();
                    p.starter.startIGSS(true, false, true);
                    ((DevComponents.DotNetBar.ButtonItem)typeof(MainForm).GetField("donutRuntimeModeButton", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form)).RaiseClick();
                    Assert.True(Master.isRuntimeMode());
                    Assert.True(p.starter.isStartedAndIdle());
                    Assert.False(p.starter.inBasicMode());
                }
            }
        }

        [Fact]
        public void ConnectToServerMakesTheConnectProjectFromTheTemplateAndKeepsIt()
        {
            using (MasterProject p = new MasterProject())
            {
                // The template is created by copying demo.elm to the default connect source path,
                // making its folder first.
                string template = Project.getDefaultConnectSourcePath(true);
                Directory.CreateDirectory(Path.GetDirectoryName(template));
                File.Copy(Path.Combine(p.dir, "demo.elm"), template);
                // The station count in the copy's regset.ini is changed from 2 to 1 before the
                // connect project is made.
                File.WriteAllText(Path.Combine(p.dir, "regset.ini"), File.ReadAllText(Path.Combine(p.dir, "regset.ini")).Replace("NumberOfStations=2", "NumberOfStations=1"));
                // Creates and opens the connect project for the given server address.
                Assert.True(Master.createConnectToServerProject(p.owner, "127.0.0.1", false));
                // The template still exists afterwards; it is copied, not moved.
                Assert.True(File.Exists(template));
                Assert.Equal(Project.getDefaultConnectProjectPath(true), Master.currentProject.getElmFilePath());
                Assert.True(File.Exists(Master.currentProject.getElmFilePath()));
                // The server address is stored under ENVIRONMENT/IGSSSERVER for the current user.
                Assert.Equal("127.0.0.1", reg.myGetPrivateProfileString("ENVIRONMENT", "IGSSSERVER", "", reg.REGDEST.CURRENTUSER));
            }
        }

        [Fact]
        public void CheckAndInstallRunsTheCheckToolOfTheWorkFolder()
        {
            using (MasterProject p = new MasterProject())
            {
                // A shell script named chelm.exe in the work folder writes the arguments it gets
                // into chelm.args.
                string tool = Path.Combine(p.dir, "chelm.exe"), args = Path.Combine(p.dir, "chelm.args");
                File.WriteAllText(tool, "#!/bin/sh\necho \"$@\" > '" + args + "'\n");
                // The executable bit is set, and the test waits for chmod to finish before the
                // script is run.
                Process.Start("chmod", "+x \"" + tool + "\"").WaitForExit();
                Assert.True(Master.currentProject.runChelmForProject(null, false, true));
                // The tool was run with the single argument "*".
                Assert.Equal("*", File.ReadAllText(args).Trim());
            }
        }

        [Fact]
        public void SecondStartOfTheMasterEndsWhileTheFirstRuns()
        {
            // The same copy of the sample folder as MasterProject makes, but the master here runs
            // as separate processes instead of in this one.
            string dir = Path.Combine(Path.GetTempPath(), "p007-" + Guid.NewGuid().ToString("N"));
            string sample = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(sample, "stubs", "native", "sample")))
                sample = Path.GetDirectoryName(sample.TrimEnd(Path.DirectorySeparatorChar));
            IGSS.Tests.P011.DataFolder.copy(Path.Combine(sample, "stubs", "native", "sample"), dir);
            // Both masters run the master assembly under mono with demo.elm and -noquery, from the
            // copy and with IGSS_DATA pointing at it.
            ProcessStartInfo si = new ProcessStartInfo("mono", "\"" + typeof(Master).Assembly.Location + "\" demo.elm -noquery") { UseShellExecute = false, WorkingDirectory = dir };
            si.EnvironmentVariables["IGSS_DATA"] = dir;
            Process first = Process.Start(si), second = null;
            try
            {
                // until the first master holds its one-instance lock
                for (int i = 0; i < 300 && !File.ReadAllText("/proc/locks").Contains(" WRITE " + first.Id + " "); i++)
                    System.Threading.Thread.Sleep(100);
                second = Process.Start(si);
                // The second master must exit on its own within 20 seconds, while the first keeps
                // running.
                Assert.True(second.WaitForExit(20000));
                Assert.False(first.HasExited);
            }
            finally
            {
                // Whichever process is still running is killed, so none outlives the test.
                foreach (Process p in new[] { first, second })
                    if (p != null && !p.HasExited)
                        p.Kill();
                try { Directory.Delete(dir, true); } catch { }
            }
        }

        [Fact]
        public void StopCommandFromTheDataCollectorIsPassedOnOnlyWhileStarted()
        {
            using (MasterProject p = new MasterProject())
            {
                List<Defines.GSSDCTOSTARTERMSGCOMMAND> commands = new List<Defines.GSSDCTOSTARTERMSGCOMMAND>();
                // Records the command carried by each SystemCommandFromDC event.
                EventHandler<Master.SystemCommandEventArgs> handler = (s, e) => commands.Add(e.dcCommand);
                Master.SystemCommandFromDC += handler;
                try
                {
                    MasterProject.sendToMaster(1350, (IntPtr)0, IntPtr.Zero);       // stopped: ignored
                    p.starter.startIGSS(false, false, true);
                    // Once the runtime has started, the same message with wParam 0, 2 and 1 yields
                    // stop, restart server and single-user backup, in that order. The message sent
                    // while stopped adds nothing.
                    MasterProject.sendToMaster(1350, (IntPtr)0, IntPtr.Zero);
                    MasterProject.sendToMaster(1350, (IntPtr)2, IntPtr.Zero);
                    MasterProject.sendToMaster(1350, (IntPtr)1, IntPtr.Zero);
                    Assert.Equal(new[] { Defines.GSSDCTOSTARTERMSGCOMMAND.GSSDCISM_STOP_SYSTEM, Defines.GSSDCTOSTARTERMSGCOMMAND.GSSDCISM_RESTART_SERVER,
                                         Defines.GSSDCTOSTARTERMSGCOMMAND.GSSDCISM_START_AS_SINGLE_USER_BACKUP }, commands.ToArray());
                }
                finally
                {
                    // The handler is removed because the event is static and would otherwise keep
                    // adding to this list.
                    Master.SystemCommandFromDC -= handler;
                }
            }
        }

        [Fact]
        public void TransferProgressAndNetworkStateFromTheDataCollector()
        {
            using (MasterProject p = new MasterProject())
            {
                Starter.FileTransferEventArgs transfer = null;
                // Keeps the last transfer event raised.
                p.starter.FileTransferEvent += (s, e) => transfer = e;
                // An ANSI copy of "demo.elm" is 9 bytes, 8 characters plus the terminating NUL,
                // matching cbData.
                IntPtr name = Marshal.StringToHGlobalAnsi("demo.elm");
                // dwData carries the transfer state and lpData the file name.
                Win32.COPYDATASTRUCT cds = new Win32.COPYDATASTRUCT { dwData = (IntPtr)(int)Defines.FT_STATE.ftsDownloadServer, cbData = 9, lpData = name };
                IntPtr pcds = Marshal.AllocHGlobal(Marshal.SizeOf(cds));
                // The structure is copied into unmanaged memory, and its address is passed as
                // lParam, as WM_COPYDATA expects.
                Marshal.StructureToPtr(cds, pcds, false);
                MasterProject.sendToMaster(Win32.WM_COPYDATA, (IntPtr)4660, pcds);
                MasterProject.sendToMaster(Win32.WM_COPYDATA, (IntPtr)1, pcds);          // not a transfer message
                // The memory is freed only after both calls, which run the handler before they
                // return.
                Marshal.FreeHGlobal(pcds);
                Marshal.FreeHGlobal(name);
                Assert.Equal(Defines.FT_STATE.ftsDownloadServer, transfer.transferState);
                Assert.Equal("demo.elm", transfer.dataString);

                // The network state travels in wParam and is read back through netState.
                MasterProject.sendToMaster(1365, (IntPtr)(int)Defines.NET_STATES.netUp, IntPtr.Zero);
                Assert.Equal(Defines.NET_STATES.netUp, p.starter.netState());
            }
        }

        [Fact]
        public void RuntimeHeldByAnotherProgramIsSeenAndAStoppedOneIsNot()
        {
            using (MasterProject p = new MasterProject())
            {
                Assert.False(sharedMem.doesSharedMemoryExist());     // only the master itself holds it
                // A sleep process lives long enough to act as the other program holding the
                // runtime.
                using (Process other = Process.Start(new ProcessStartInfo("sleep", "30") { UseShellExecute = false }))
                {
                    comCB.SetAppStatusLoaded(IGSSAPPID.DASHBOARD, DRVID.DEFAULT, APPSTATE.RUNNING);
                    // The DASHBOARD entry is marked running under that process's id.
                    Master.currentProject.com.appStatus[(int)IGSSAPPID.DASHBOARD].pid = other.Id;
                    // With a live process other than the master registered, the shared memory is
                    // reported as existing.
                    Assert.True(sharedMem.doesSharedMemoryExist());
                    Assert.True(p.starter.isAppRunning(IGSSAPPID.DASHBOARD));
                    p.starter.startIGSS(false, false, true);
                    p.starter.stopIGSS(true);                        // ends every application of the station
                    // The sleep process must end within 5 seconds, ended by the stop.
                    Assert.True(other.WaitForExit(5000));
                    Assert.False(sharedMem.doesSharedMemoryExist());
                }
            }
        }

        [Fact]
        public void WarningsKeepOneEntryEachAndTheWorstEventWins()
        {
            // The stack is static; it is cleared first, and the test leaves it empty at the end.
            MasterWarningStack warnings = Master.warningStack;
            warnings.deleteAll();
            Master.eventStack.deleteAll();
            warnings.setWarning(MasterWarningStack.WarningItem.CALCULATIONS_DISABLED, true);
            // Setting the same warning twice still leaves a single entry.
            warnings.setWarning(MasterWarningStack.WarningItem.CALCULATIONS_DISABLED, true);
            Assert.Equal(1, warnings.Count);
            Assert.Equal(EventType.WARNING, Master.getWorstEventOrWarning());
            // An ERR event makes the worst state ERROR, above the warning that is still set.
            Master.eventStack.addEvent(EventType.ERR, "heading", "details");
            Assert.Equal(EventType.ERROR, Master.getWorstEventOrWarning());
            warnings.setWarning(MasterWarningStack.WarningItem.CALCULATIONS_DISABLED, false);
            Master.eventStack.deleteAll();
            // Clearing the warning flag removes its entry, and with no events left the worst state
            // is UNKNOWN.
            Assert.Equal(0, warnings.Count);
            Assert.Equal(EventType.UNKNOWN, Master.getWorstEventOrWarning());
        }
    }
}
