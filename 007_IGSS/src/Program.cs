/*
 * Starts the master once per major version: a named mutex tells whether another instance is
 * already running, and a later start passes its command-line arguments to that instance and ends.
 * The first instance installs a handler that logs unhandled UI-thread exceptions and shows them.
 * It then runs the pre-flight checks on its parsed arguments and runs the main form until it
 * closes.
 */
using System;
using System.Threading;
using System.Windows.Forms;

namespace IGSS
{
    static class Program
    {
        public static MainForm mainForm;

        // Catch threaded exceptions
        private static void ApplicationThreadException(object sender, ThreadExceptionEventArgs e)
        {
            try
            {
                dbglog dbg = sharedMem.attachDbgLog(FACILITY.MASTER, VersionInfo.BuildNumber);
                dbg.logException(0, e.Exception, "ProgramThreadException");
                MessageBoxUtils.showException(Properties.Resources.IDS_MASTER_TITLE, e.Exception, "Unhandled exception. Written to the log");
            }
            catch { }
        }

        [STAThread]
        static void Main(string[] args)
        {
            bool firstInstance;
            // The mutex stays held until the using block ends, which happens after the message
            // loop returns.
            using (mySystem.myCreateMutex(null, false, "IX32_V" + VersionInfo.MajorVersion + "_MASTER_MUTEX", out firstInstance))
            {
                if (!firstInstance)
                {
                    // A second start hands its arguments to the running master and ends.
                    sharedMem.attachAndSendCommandStringsToPreviousInstance(IGSSAPPID.MASTER, args);
                    return;
                }
                // Attached before any form exists, so exceptions raised from the first window's
                // events are caught too.
                Application.ThreadException += new ThreadExceptionEventHandler(ApplicationThreadException);
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                Master.appArguments = new Arguments(args);
                if (!Master.performPreFlightChecks())
                {
                    return;
                }
                mainForm = new MainForm();
                Application.Run(mainForm);
                AccCtrl.terminateAccCtrl();
            }
        }
    }
}
