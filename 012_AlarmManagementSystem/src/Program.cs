/*
 * Starts the notifier as a single instance. It attaches shared memory first and then tries to
 * create a named mutex; if another process already holds it, the command-line arguments go to that
 * instance and this process ends. Otherwise it routes UI-thread exceptions to the log, keeps the
 * arguments for MainForm, runs the form under the culture switcher and detaches shared memory
 * after the form closes.
 */
using System;
using System.Windows.Forms;

namespace AlarmManagementSystem
{
    static class Program
    {
        /// <summary>
        /// Filled by attachSharedMemory before anything else runs, so the exception handler below
        /// can rely on it.
        /// </summary>
        public static IGSS.dbglog Log;
        /// <summary>
        /// Stays null until Main has won the mutex, so only the running instance's form sees its
        /// own arguments.
        /// </summary>
        public static string[] argumentStrings = null;
        public static IGSS.comCB cb;
        public static IGSS.SysCon sc;

        static void ApplicationThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            // Any failure while logging or showing the message is swallowed, so the handler itself
            // never throws.
            try
            {
                Log.logException(IGSS.SEVERITY.ERROR, e.Exception, "ProgramThreadException");
                IGSS.MessageBoxUtils.showException("Notifier", e.Exception, "Unhandled exception. Written to the log");
            }
            catch { }
        }

        [STAThread]
        static void Main(string[] args)
        {
            IGSS.sharedMem.attachSharedMemory(IGSS.FACILITY.NOTIFIER, 0, false, out cb, out sc, out Log);
            bool mutexCreated;
            using (IGSS.mySystem.myCreateMutex(null, false, "IX32_V9_NOTIFIER_MUTEX", out mutexCreated))
            {
                // A second start ends here, and shared memory is not detached on this path.
                if (!mutexCreated)
                {
                    IGSS.sharedMem.attachAndSendCommandStringsToPreviousInstance(IGSS.IGSSAPPID.AMS, args);
                    return;
                }
                Application.ThreadException += ApplicationThreadException;
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                argumentStrings = args;
                using (IGSS.AutoSwitchCulture culture = new IGSS.AutoSwitchCulture())
                {
                    culture.Initialize();
                    Application.Run(new MainForm());
                }
                // Runs only after Application.Run returns, that is, once the main form has closed.
                IGSS.sharedMem.detachSharedMemory(ref cb, ref sc);
            }
        }
    }
}
