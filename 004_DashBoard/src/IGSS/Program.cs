/*
 * Runs the dashboard as a single instance per major version: a named mutex decides whether this
 * process shows the UI or passes its arguments to the instance already running. The first instance
 * installs an exception handler, starts culture switching and creates a custom-class window, then
 * runs MainForm inside an auto-logout monitor. That window's procedure passes configuration and
 * blink-phase messages on to the static mainForm. Access control and culture switching are torn
 * down only after the message loop ends.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using DashBoard;

namespace IGSS
{
   static class Program
   {
      private const uint NewConfigurationNotifyMsg = 1327;
      private const uint BlinkPhaseMsg = 1336;

      public static string[] argumentStrings;
      public static MainForm mainForm;
      private static AutoSwitchCulture autoSwitchCulture;
      private static CustomClassWindow notificationsWindow;
      /// <summary>
      /// Held in a static field so the delegate stays reachable for the life of the process while
      /// the window uses it.
      /// </summary>
      private static Win32.WndProc notificationsCallback;

      // Catch threaded exceptions
      private static void ApplicationThreadException (
            object sender, System.Threading.ThreadExceptionEventArgs e) {
         // Every error from logging or the message box is swallowed, so the handler itself never
         // throws.
         try {
            string filepath;
            var dbglog = sharedMem.attachDbgLog (FACILITY.IGSSDASHBOARD, VersionInfo.BuildNumber);
            dbglog.logException (0, e.Exception, "ProgramThreadException");
            dbglog.createMiniDumpException (MINIDUMP_DETAILS.APPTHREADEXCEPTION, out filepath);
            MessageBoxUtils.showException ("IGSS Dashboard", e.Exception,
               "Unhandled exception. Written to the log");
         } catch { }
      }

      [STAThread]
      static void Main (string [] args) {
         bool firstInstance;
         var dbglog = sharedMem.attachDbgLog (FACILITY.IGSSDASHBOARD, VersionInfo.BuildNumber);
         dbglog.logEvent (SEVERITY.INFO, LOGLEVEL.NORMAL, "========> Starting IGSS Dashboard application");

         // firstInstance is true only for the process that creates the mutex; the mutex is
         // disposed when the using block ends.
         using (mySystem.myCreateMutex (null, false,
               "IX32_V" + VersionInfo.MajorVersion + "_DASHBOARD_MUTEX", out firstInstance)) {

            if (firstInstance) {
               Application.ThreadException +=
                     new ThreadExceptionEventHandler (ApplicationThreadException);

               Application.EnableVisualStyles ();
               Application.SetCompatibleTextRenderingDefault (false);

               argumentStrings = args;
               autoSwitchCulture = new AutoSwitchCulture ();
               autoSwitchCulture.Initialize ();

               notificationsCallback = new Win32.WndProc (notificationWndProc);

               notificationsWindow = new CustomClassWindow (
                           "IX32_V" + VersionInfo.MajorVersion + "_DashboardClass",
                           notificationsCallback);

               // The monitor is disposed only after Application.Run returns, that is, after the
               // main form closes.
               using (new AutoLogoutMonitor ()) {
                  mainForm = new MainForm ();
                  Application.Run (mainForm);
               }

               AccCtrl.terminateAccCtrl ();

               autoSwitchCulture.Dispose ();
            } else {
               sharedMem.attachAndSendCommandStringsToPreviousInstance (IGSSAPPID.DASHBOARD, args);
            }
         }
         dbglog.logEvent (SEVERITY.INFO, LOGLEVEL.NORMAL, "========> Terminating IGSS Dashboard application");
      }

      private static IntPtr notificationWndProc (IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam) {

         switch (msg) {
            case NewConfigurationNotifyMsg: {
                  // The window exists before mainForm is assigned, so messages can arrive while it
                  // is still null.
                  if (mainForm != null)
                     mainForm.checkConfState ();

                  break;
               }
            case BlinkPhaseMsg: {

                  // Keeps the low two bits, giving 0 to 3; for example, lParam 6 gives 2.
                  WidgetBase.m_blinkPhase = (int)lParam & 3;

                  if (mainForm != null)
                     mainForm.refreshOnline ();
                  break;
               }
         }

         // Handled messages are also passed to the default procedure.
         return Win32.DefWindowProcW (hWnd, msg, wParam, lParam);
      }
   }
}
