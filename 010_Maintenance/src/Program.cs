/*
 * Starts the maintenance application as a single instance. It attaches to shared memory, and if it
 * creates the named mutex it sets up exception handling, culture switching and a hidden
 * notifications window, runs MainForm, then shuts down the native access-control layers and
 * detaches. A second instance instead forwards its command-line arguments to the running one and
 * exits. The notifications window procedure reacts to terminate and show-window messages by
 * driving mainForm's programMode, StopAndUnload, StartAndLoad and ShowJob.
 */
using System;
using System.Windows.Forms;
using System.Resources;

namespace Maintenance
{
	static class Program
	{
        public static IGSS.dbglog log;
		public static String[] argumentStrings = null;
        public static MainForm mainForm = null;
        static private IGSS.CustomClassWindow notificationsWindow = null;
        /// <summary>
        /// Kept static so the window procedure delegate stays reachable for as long as the
        /// notifications window exists.
        /// </summary>
        static private IGSS.Win32.WndProc notificationsCallback = null;
        public static IGSS.comCB cb;
        public static IGSS.SysCon sc;

        private static IGSS.AutoSwitchCulture autoSwitchCulture = null;

        /// <summary>
        /// Logs the exception, writes a minidump and shows the error. The empty catch stops a
        /// failure during reporting from throwing out of the handler itself.
        /// </summary>
        static void ApplicationThreadException(Object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            try
            {
                log.logException(IGSS.SEVERITY.ERROR, e.Exception, "ProgramThreadException");
                string minidumppath;
                log.createMiniDumpException(IGSS.MINIDUMP_DETAILS.none, out minidumppath);
                IGSS.MessageBoxUtils.showException("IGSS Maintenance", e.Exception, "Unhandled exception. Written to the log");
            }
            catch { }
        }

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
            // Attach to the shared communications area and other resources.
            IGSS.sharedMem.attachSharedMemory(IGSS.FACILITY.ALARMPLUS, 16060, false, out cb, out sc, out log);

            log.logEvent(IGSS.SEVERITY.INFORMATIONAL, IGSS.LOGLEVEL.MINIMUM, "========> Starting IGSS Maintenance application");

            Boolean mutexCreated;
            // Whether this process created the named mutex picks the branch. The using block holds
            // the handle until the whole run, teardown included, is over.
            using(IGSS.mySystem.myCreateMutex(null, false, "IX32_V9_MNT_MUTEX", out mutexCreated))
            {
                // If we are already running then notify the previous instance "we" tried to activate it, sending our commandline arguments,
                // and then quit ourselves.
                if (mutexCreated)
                {
                    // Registered before any form is created, so exceptions on the UI thread reach
                    // the handler.
                    System.Windows.Forms.Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(ApplicationThreadException);

                    Application.EnableVisualStyles();
                    Application.SetCompatibleTextRenderingDefault(false);
                    argumentStrings = args;

                    autoSwitchCulture = new IGSS.AutoSwitchCulture();
                    autoSwitchCulture.Initialize();

                    // Create a window to handle notifications from the rest of the world
                    notificationsCallback = new IGSS.Win32.WndProc(notificationWndProc);
                    notificationsWindow = new IGSS.CustomClassWindow("IX32_V9_7TMntMainWC", notificationsCallback);

                    // The monitor is disposed once Application.Run returns, after the main form
                    // has closed.
                    using(IGSS.AutoLogoutMonitor autoLogoutMonitor = new IGSS.AutoLogoutMonitor())
                    {
                        mainForm = new MainForm();
                        Application.Run(mainForm);
                    }

                    // Clean up the AccCtrl/FELMS managed wrappers
                    Mnt32.freeAccCtrlFelmsManaged();

                    IGSS.AccCtrl.closeAccCtrl();
                    IGSS.AccCtrl.terminateAccCtrl();

                    autoSwitchCulture.Dispose();

                    log.logEvent(IGSS.SEVERITY.INFORMATIONAL, IGSS.LOGLEVEL.MINIMUM, "========> Terminating IGSS Maintenance application");

                    // Detach from the shared communications area.
                    IGSS.sharedMem.detachSharedMemory(ref cb, ref sc);
                }
                else
                {
                    // Reached when the mutex already existed: the arguments go to the running
                    // instance and Main returns without showing a window.
                    IGSS.sharedMem.attachAndSendCommandStringsToPreviousInstance(IGSS.IGSSAPPID.MAINTENANCE, args);
                }
            }
        }

        static IntPtr notificationWndProc(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam)
        {
            int jobid;
            switch (msg)
            {
                case (uint)IGSS.Win32.WindowMessages.WM_IG_TERMINATE:
                    if (mainForm != null)
                    {
                        // Stops only when running and either demo mode is off or wParam is 1. For
                        // example, running in demo mode with wParam 0 leaves the state alone,
                        // while wParam 1 pauses and unloads.
                        if (mainForm.programMode == ProgramMode.run && ((cb.state & IGSS.PMCST.DEMOMODE) == 0 || (int)wParam == 1))
                        {
                            // Going to shutdown - if not in demo mode.
                            mainForm.programMode = ProgramMode.paused;
                            mainForm.StopAndUnload();
                        }
                        else if (mainForm.programMode == ProgramMode.paused && (cb.state & IGSS.PMCST.DEMOMODE) != 0)
                        {
                            // The server went down - but now it's running again
                            if (mainForm.StartAndLoad())
                            {
                                // Returns to run only if StartAndLoad succeeds; otherwise the form
                                // stays paused until a later terminate message.
                                mainForm.programMode = ProgramMode.run;
                            }
                        }
                    }
                    break;
                case (uint)IGSS.Win32.WindowMessages.WM_IG_SHOWWIN:
                if (mainForm != null)
                {
                    // wParam carries the id of the job to show.
                    jobid =  ((IntPtr)((int)wParam)).ToInt32();
                    mainForm.ShowJob(jobid);
                }
                break;

            default:
                break;
            }
            // Every message, handled or not, also goes to the default window procedure.
            return IGSS.Win32.DefWindowProcW(hWnd, msg, wParam, lParam);
        }
    }
}
