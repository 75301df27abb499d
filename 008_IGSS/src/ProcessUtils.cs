/*
 * Starts external programs and can wait for them to end. startProcess launches through the
 * framework under Mono; otherwise it uses ShellExecuteEx or CreateProcess, depending on
 * UseShellExecute, and turns the new process ID into a Process object. startProcessAndWait builds
 * on it: it disables the owner form and pumps messages through a ModalMessageLoop. That loop drops
 * user input and, through messageLoop_MessageHookEvent, the owner's activation and focus messages.
 * The wait ends on process exit, timeout or a termination request, and a child that is still
 * running is killed. The string overloads only fill in a ProcessStartInfo, and the
 * startApplication helpers use Process.Start alone.
 */
using System;
using System.Timers;
using System.Threading;
using System.Diagnostics;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace IGSS
{
    public static class ProcessUtils
    {
        // start a process; returns process reference
        public static Process startProcess(ProcessStartInfo si)
        {
            // p stays null when the process has already exited before it could be looked up; ok
            // and processId carry the result of whichever native call ran.
            Process     p         = null;
            bool        ok        = false;
            int         processId = 0;

            // Under Mono, kernel32's CreateProcess and shell32's ShellExecuteEx do not exist: the
            // framework starts the process (a managed .exe runs on the same runtime). A name
            // without its ".exe" is found as Windows finds it.
            if (Type.GetType("Mono.Runtime") != null)
            {
                // The caller's ProcessStartInfo is changed here: FileName keeps the appended
                // extension after the call returns.
                if (!System.IO.File.Exists(si.FileName) && System.IO.File.Exists(si.FileName + ".exe"))
                    si.FileName += ".exe";
                return Process.Start(si);
            }

            // decode window-style parameters
            Win32.WindowShowStyle showStyle = Win32.WindowShowStyle.ShowNormal;
            // Maps the managed window style onto the native show command that both launch paths
            // pass on.
            switch (si.WindowStyle)
            {
                case ProcessWindowStyle.Hidden   : showStyle = Win32.WindowShowStyle.Hide;          break;
                case ProcessWindowStyle.Maximized: showStyle = Win32.WindowShowStyle.ShowMaximized; break;
                case ProcessWindowStyle.Minimized: showStyle = Win32.WindowShowStyle.Minimize;      break;
                case ProcessWindowStyle.Normal   : showStyle = Win32.WindowShowStyle.ShowNormal;    break;
            }

            if (si.UseShellExecute)
            {
                Win32.SHELLEXECUTEINFO shellExecuteInfo = new Win32.SHELLEXECUTEINFO();
                shellExecuteInfo.cbSize       = Marshal.SizeOf(shellExecuteInfo);
                // NOCLOSEPROCESS makes ShellExecuteEx fill hProcess, which the process ID lookup
                // below needs; FLAG_NO_UI keeps the shell from showing its own error dialogs.
                shellExecuteInfo.fMask        = 0x00000040 | 0x00000200 | 0x00000400; // SEE_MASK_NOCLOSEPROCESS | SEE_MASK_DOENVSUBST | SEE_MASK_FLAG_NO_UI
                shellExecuteInfo.lpFile       = si.FileName;
                shellExecuteInfo.lpParameters = si.Arguments;
                shellExecuteInfo.nShow        = (int)showStyle;

                // set working directory (if any was set)
                shellExecuteInfo.lpDirectory = si.WorkingDirectory;

                ok = Win32.ShellExecuteEx(ref shellExecuteInfo);
                if (ok)
                    processId = (int)Win32.GetProcessId(shellExecuteInfo.hProcess);
            }
            else // running native process (must assume path is fully qualified)
            {
                Win32.PROCESS_INFORMATION processInformation = new Win32.PROCESS_INFORMATION();
                Win32.STARTUPINFO startupInfo = new Win32.STARTUPINFO();
                Win32.SECURITY_ATTRIBUTES processAttributes = new Win32.SECURITY_ATTRIBUTES();
                Win32.SECURITY_ATTRIBUTES threadAttributes = new Win32.SECURITY_ATTRIBUTES();

                // These Win32 structures carry their own byte size, which the API checks before
                // reading them.
                processAttributes.nLength = Marshal.SizeOf(processAttributes);
                threadAttributes.nLength  = Marshal.SizeOf(threadAttributes);

                startupInfo.cb          = Marshal.SizeOf(startupInfo);
                startupInfo.lpReserved  = null;
                startupInfo.lpDesktop   = null;
                startupInfo.lpTitle     = null;
                // Without STARTF_USESHOWWINDOW the wShowWindow value would be ignored by the new
                // process.
                startupInfo.dwFlags     = Win32.STARTF_USESHOWWINDOW;
                startupInfo.wShowWindow = (short)showStyle;
                startupInfo.cbReserved2 = 0;
                startupInfo.lpReserved2 = IntPtr.Zero;

                // FileName is quoted so that a path with spaces is not split by CreateProcess.
                string cmdLine = string.Format("\"{0}\" {1}",si.FileName,si.Arguments);
                // No application name is passed, so CreateProcess takes the program from the first
                // token of cmdLine; e.g. FileName C:\Tools\app.exe with Arguments -x gives
                // "C:\Tools\app.exe" -x. Handles are not inherited.
                ok = Win32.CreateProcess(null,cmdLine,ref processAttributes,ref threadAttributes,
                                         false,0x00000008 /* DETACHED_PROCESS */,IntPtr.Zero,si.WorkingDirectory,
                                         ref startupInfo,out processInformation);
                if (ok)
                    processId = processInformation.dwProcessId;
            }

            // Both launch paths end here: success yields a Process object or null, and failure
            // raises a Win32Exception built from the last Win32 error code.
            if (ok)
            {
                // GetProcessById throws if the process has already exited by this point; null is returned then.
                try
                {
                    p = Process.GetProcessById(processId);
                }
                catch (ArgumentException)
                {
                    p = null;
                }
            }
            else
            {
                int errNo = Marshal.GetLastWin32Error();
                throw new Win32Exception(errNo);
            }

            return p;
        }
        /// <summary>
        /// Convenience overload; exceptions from startProcess reach the caller unchanged.
        /// </summary>
        public static Process startProcess(string exeFile,string argList,string workDir,ProcessWindowStyle windowStyle,bool useShell)
        {
            ProcessStartInfo psi = new ProcessStartInfo();
                             psi.WindowStyle       = windowStyle;
                             psi.UseShellExecute   = useShell;
                             psi.FileName          = exeFile;
                             psi.Arguments         = argList;
                             psi.WorkingDirectory  = workDir;

            Process p = startProcess(psi);
            return p;
        }

        // starts a process and waits (suspends action) until the process stops
        public static bool startProcessAndWait(Form ownerForm,ProcessStartInfo si,int timeoutMillisecs,
                                               bool processMessages,bool ignoreTerminate)
        {
            // result is true when the process ended or was already gone, and false on timeout or
            // termination. Exceptions from startProcess propagate after the finally block has
            // restored the form.
            bool             result         = false;
            using (WaitCursor w = new WaitCursor(true))
            {
                Process          p              = null;
                bool             isEnabled      = false;

                if (ownerForm != null)
                {
                    // The earlier Enabled value is restored afterwards, so a form that was already
                    // disabled stays disabled.
                    isEnabled = ownerForm.Enabled;
                    ownerForm.Enabled = false; // stop user-input on window
                }

                try
                {
                    // start the application
                    p = startProcess(si);
                    // null means the process started and has already ended
                    result = (p == null);
                    if (p != null)
                    {
                        // Passing true makes the loop drop mouse and keyboard input for as long as
                        // it exists; disposing it removes the filter again.
                        using(ModalMessageLoop ml = new ModalMessageLoop(true))
                        {
                            // The activation hook runs only with an owner form, whose activation
                            // it suppresses while the child runs.
                            if (ownerForm != null)
                                ml.MessageHookEvent += messageLoop_MessageHookEvent;

                            // setup timeout
                            Stopwatch sw = null;
                            // A timeout of zero or less means waiting with no time limit.
                            if (timeoutMillisecs > 0)
                            {
                                sw = new Stopwatch();
                                sw.Start();
                            }

                            // store process reference for message-hook clients
                            ml.userDataRef = p;

                            // wait for process to end, timeout or termination request
                            while (true)
                            {
                                // Exit is checked before the timeout, so a process found ended on
                                // the same pass still counts as success.
                                if (p.HasExited)
                                {
                                    result = true;
                                    break;
                                }
                                // && binds tighter than ||, so the loop stops on timeout, or on a
                                // termination request unless ignoreTerminate is set. E.g. with
                                // 5000 ms it stops once more than 5000 ms have elapsed, leaving
                                // result false.
                                if (sw != null && sw.ElapsedMilliseconds > timeoutMillisecs ||
                                    !ignoreTerminate && ml.shouldTerminate())
                                {
                                    break;
                                }
                                // Pumping also sleeps 10 ms per pass while no termination is
                                // requested.
                                if (processMessages)
                                    ml.processMessages(true,ignoreTerminate);
                            }

                            if (ownerForm != null)
                                ml.MessageHookEvent -= messageLoop_MessageHookEvent;
                        }
                    }
                }
                finally
                {
                    try
                    {
                        if (p != null)
                        {
                            // A child still running after a timeout or termination request is
                            // killed here; errors from Kill or Dispose are ignored, so the form is
                            // still re-enabled.
                            if (p.HasExited == false)
                                p.Kill();

                            p.Dispose();
                        }
                    }
                    catch
                    {
                    }

                    if (ownerForm != null)
                        ownerForm.Enabled = isEnabled; // restore user-input
                }
            }

            // make owner form visible
            if (ownerForm != null)
                FormUtils.makeFormVisibleAndTopmost(ownerForm);

            return result;
        }

        /// <summary>
        /// Runs for every message the loop pre-filters. Setting e.filter makes ModalMessageLoop
        /// turn the message into WM_NULL, so the owner form does not become active or take focus
        /// while the child runs.
        /// </summary>
        private static void messageLoop_MessageHookEvent(Object sender,ModalMessageLoop.MessageHookEventArgs e)
        {
            var msg = e.msg;
            switch (msg.Msg)
            {
                // WM_ACTIVATEAPP, activated
                case 0x001C :
                    {
                        // wParam 1 means the application is being activated; the child's main
                        // window is brought forward instead, and any failure in doing so is
                        // ignored.
                        if ((int)msg.WParam == 1)
                        {
                            // refresh main-window of hooked process
                            Process p = ((ModalMessageLoop)sender).userDataRef as Process;
                            try
                            {
                                // userDataRef holds the child Process set in startProcessAndWait;
                                // Refresh drops cached data so that MainWindowHandle is read anew.
                                p.Refresh();
                                if (p.HasExited == false && p.MainWindowHandle != System.IntPtr.Zero)
                                    FormUtils.makeExistingWindowVisibleAndTopmost(p.MainWindowHandle);
                            }
                            catch
                            {
                            }
                            e.filter = true;
                        }
                    }
                    break;

                // WM_NCACTIVATE, activated
                case 0x0086 :
                    {
                        if ((int)msg.WParam == 1)
                            e.filter = true;
                    }
                    break;

                // WM_ACTIVATE
                case 0x0006 :
                    // Any nonzero wParam, whether activation came by click or otherwise, is
                    // swallowed; deactivation passes through.
                    if ((int)msg.WParam != 0)
                        e.filter = true;
                    break;

                // WM_SETFOCUS
                case 0x0007: 
                    // Focus messages are swallowed unconditionally.
                    e.filter = true;
                    break;
            }
        }

        // start a process and wait; return true if ok
        public static bool startProcessAndWait(Form ownerForm,string exeFile,string argList,string workDir,ProcessWindowStyle windowStyle,
                                               bool useShell,int timeoutMillisecs,bool processMessages,bool ignoreTerminate)
        {
            // Overload that fills a ProcessStartInfo and forwards to the waiting version above.
            ProcessStartInfo si = new ProcessStartInfo();
                             si.WindowStyle      = windowStyle;
                             si.UseShellExecute  = useShell;
                             si.FileName         = exeFile;
                             si.Arguments        = argList;
                             si.WorkingDirectory = workDir;

            bool result = startProcessAndWait(ownerForm,si,timeoutMillisecs,processMessages,ignoreTerminate);
            return result;
        }

        // start an external Windows-application; return true if ok
        public static bool startApplication(string exePath)
        {
            try
            {
                // True only when Process.Start returns a Process; a null return or any exception
                // gives false.
                Process p = Process.Start(exePath);
                if (p != null)
                    return true;
            }
            catch
            {
            }
            return false;
        }

        // start an external Windows-application; make topmost afterwards
        public static bool startApplicationAndMakeTopmost(string exePath,int timeoutMillisecs)
        {
            try
            {
                Process p = Process.Start(exePath);
                if (p != null)
                {
                    // The window is polled every 100 ms until it appears or the timeout passes;
                    // the do-while makes at least one check even with a timeout of zero, and e.g.
                    // 3000 ms allows about 30 checks.
                    Stopwatch sw = new Stopwatch();
                    sw.Start();

                    // wait for the application to map its window-handle prior to making it visible
                    // and topmost
                    do
                    {
                        // Refresh is needed because Process caches MainWindowHandle after the
                        // first read.
                        p.Refresh();
                        try
                        {
                            if (p.MainWindowHandle != System.IntPtr.Zero)
                            {
                                FormUtils.makeExistingWindowVisibleAndTopmost(p.MainWindowHandle);
                                return true;
                            }
                        }
                        catch
                        {
                        }

                        Thread.Sleep(100);

                    } while (sw.ElapsedMilliseconds < timeoutMillisecs);
                }
            }
            catch
            {
            }
            // False on timeout, on a null Process, or on any exception from starting the program.
            return false;
        }
    }
}
