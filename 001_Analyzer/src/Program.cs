using System;
using System.Windows.Forms;
using System.Threading;
using IGSS;

namespace Analyzer
{
    /// <summary>
    /// Attaches to the running system's shared memory, allows one instance through a named mutex,
    /// runs the dialog, then always detaches.
    /// </summary>
    static class Program
    {
        private static IGSS.comCB com;
        private static IGSS.SysCon sc;
        private static IGSS.dbglog dbg;
        private static AnalyzeDlg dlg;
        
        private static IGSS.AutoSwitchCulture autoSwitchCulture = null;
        private static IGSS.CustomClassWindow notificationsWindow = null;
        /// <summary>
        /// Held in a static field so the delegate handed to native code is not garbage collected
        /// while the notification window exists.
        /// </summary>
        private static Win32.WndProc notificationsCallback = null;

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            bool mutexCreated;

            // Attach to the shared mem
            if (!sharedMem.attachSharedMemory(FACILITY.ANALYZER, BuildInfo.BuildNo, false, out com, out sc, out dbg))
            {
                System.Windows.Forms.MessageBox.Show(Properties.Resources.IDS_ERR_SHMEM, Properties.Resources.IDS_ERR_CAPTION);
                return;
            }

            // Every path after a successful attach reaches the detach in finally, including a
            // second instance and an exception from the dialog.
            try
            {
                // Create a mutex to prevent more than one instance
                using (mySystem.myCreateMutex(null, false, "IX32_V9_ANALYZER_MUTEX", out mutexCreated))
                {
                    // Another instance already holds the mutex: nothing is shown and the process
                    // ends after detaching.
                    if (mutexCreated)
                    {
                        // Subscribed before Application.Run so exceptions on the UI thread reach
                        // the handler.
                        Application.ThreadException += ApplicationThreadException;

                        Application.EnableVisualStyles();
                        Application.SetCompatibleTextRenderingDefault(false);

                        // Do this for managed Windows Forms applications
                        // Set the Thread.CurrentUICulture
                        autoSwitchCulture = new AutoSwitchCulture();
                        autoSwitchCulture.Initialize();

                        // Create a window to listen for notifications
                        notificationsCallback = new Win32.WndProc(notificationWndProc);
                        notificationsWindow = new CustomClassWindow("IX32_V9_AnalyzerClass", notificationsCallback);

                        // Display the dialog
                        dlg = new AnalyzeDlg(com, sc, dbg);
                        Application.Run(dlg);

                        // Tell the class to stop autoswitching culture. NOTE: do not set
                        // ACEDesignerSwitching to false before unloading the assembly (because
                        // we are using managed Windows Forms).
                        autoSwitchCulture.Dispose();
                    }
                };
            }
            finally
            {
                // Make sure we are detached from shared mem (we are already logged off - we have to do it after running 
                // the dialog to keep the other clients running
                sharedMem.detachSharedMemory(ref com, ref sc);
            }
        }

        private static void ApplicationThreadException(object sender, ThreadExceptionEventArgs e)
        {
            string dumpFile;

            // The empty catch keeps a failure while logging, dumping or showing the message from
            // leaving the handler.
            try {
                // Log the error with no legacy code
                dbg.logException(0, e.Exception, "ProgramThreadException");

                dbg.createMiniDumpException(MINIDUMP_DETAILS.NONE, out dumpFile);

                // Display error message (and handle -CEExceptions)
                MessageBoxUtils.showException("IGSS Analyzer", e.Exception, "Unhandled exception. Written to the log");
            }
            catch
            {
            }
        }


        /// <summary>
        /// The window procedure
        /// </summary>
        private static IntPtr notificationWndProc(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam)
        {
            switch (msg)
            {
                case 1134:
                    // Close the dialog on request
                    dlg.Close();
                    // Closing the dialog ends Application.Run in Main, which then disposes the
                    // culture switcher and detaches.
                    break;
            }
            // Every message, including 1134, is still passed to the default window procedure.
            return Win32.DefWindowProcW(hWnd, msg, wParam, lParam);
        }
    }
}
