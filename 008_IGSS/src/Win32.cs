/*
 * Declares the Windows API functions, structures and constants the suite calls through platform
 * invoke, grouped by area: window queries and display, system times, internet connection state,
 * process creation and messaging between programs. Two managed helpers build key events from
 * window messages and open the file manager on a file. The structures use sequential layout, so
 * their fields keep the order the native calls expect.
 */
using System;
using System.Runtime.InteropServices;
using FILETIME = System.Runtime.InteropServices.ComTypes.FILETIME;

namespace IGSS
{
    /// <summary>
    /// Windows API declarations shared by the suite. The members that IGSSUtilities calls come
    /// first; the managed core library's members are declared here too, since one class cannot
    /// span two assemblies.
    /// </summary>
    public static class Win32
    {
        #region Messages
        public const int WM_NULL = 0x0000;
        #endregion

        #region Windows
        /// <summary>
        /// Starter uses Hide and Show from these to toggle an application's main window.
        /// </summary>
        public enum WindowShowStyle : int
        {
            Hide          = 0,
            ShowNormal    = 1,
            ShowMaximized = 3,
            Show          = 5,
            Minimize      = 6,
            Restore       = 9
        }

        [DllImport("user32.dll")]
        public static extern bool IsWindow(IntPtr hWnd);

        [DllImport("user32.dll")]
        public static extern bool IsWindowVisible(IntPtr hWnd);

        [DllImport("user32.dll")]
        public static extern bool IsIconic(IntPtr hWnd);

        [DllImport("user32.dll")]
        public static extern bool ShowWindow(IntPtr hWnd, WindowShowStyle nCmdShow);

        [DllImport("user32.dll")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);

        /// <summary>
        /// A null class or window name matches any window; passing the last child found as
        /// hwndChildAfter continues the search after it.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr FindWindowEx(IntPtr hwndParent, IntPtr hwndChildAfter, string lpszClass, string lpszWindow);
        #endregion

        #region System times
        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern bool GetSystemTimes(out FILETIME lpIdleTime, out FILETIME lpKernelTime, out FILETIME lpUserTime);
        #endregion

        #region Internet
        /// <summary>
        /// InternetGetConnectedState can set several of these at once, so test them with a bitwise
        /// and rather than with equality.
        /// </summary>
        [Flags]
        public enum InternetConnectionState : int
        {
            INTERNET_CONNECTION_MODEM      = 0x01,
            INTERNET_CONNECTION_LAN        = 0x02,
            INTERNET_CONNECTION_PROXY      = 0x04,
            INTERNET_RAS_INSTALLED         = 0x10,
            INTERNET_CONNECTION_OFFLINE    = 0x20,
            INTERNET_CONNECTION_CONFIGURED = 0x40
        }

        [DllImport("wininet.dll")]
        public static extern bool InternetGetConnectedState(ref InternetConnectionState lpdwFlags, int dwReserved);
        #endregion

        #region Processes
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public struct SHELLEXECUTEINFO
        {
            /// <summary>
            /// cbSize must hold the structure's marshalled size before the call, or ShellExecuteEx
            /// fails.
            /// </summary>
            public int    cbSize;
            public uint   fMask;
            public IntPtr hwnd;
            public string lpVerb;
            public string lpFile;
            public string lpParameters;
            public string lpDirectory;
            public int    nShow;
            public IntPtr hInstApp;
            public IntPtr lpIDList;
            public string lpClass;
            public IntPtr hkeyClass;
            public uint   dwHotKey;
            public IntPtr hIcon;
            /// <summary>
            /// Filled in only when the mask asks for the process handle; GetProcessId turns it into
            /// an id, and the caller must close the handle.
            /// </summary>
            public IntPtr hProcess;
        }

        [DllImport("shell32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern bool ShellExecuteEx(ref SHELLEXECUTEINFO lpExecInfo);

        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern uint GetProcessId(IntPtr hProcess);

        /// <summary>
        /// Set in STARTUPINFO.dwFlags so that the new process honours wShowWindow.
        /// </summary>
        public const int STARTF_USESHOWWINDOW = 0x00000001;

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public struct STARTUPINFO
        {
            /// <summary>
            /// Must be set to the structure's size before CreateProcess is called.
            /// </summary>
            public int    cb;
            public string lpReserved;
            public string lpDesktop;
            public string lpTitle;
            public int    dwX;
            public int    dwY;
            public int    dwXSize;
            public int    dwYSize;
            public int    dwXCountChars;
            public int    dwYCountChars;
            public int    dwFillAttribute;
            public int    dwFlags;
            public short  wShowWindow;
            public short  cbReserved2;
            public IntPtr lpReserved2;
            public IntPtr hStdInput;
            public IntPtr hStdOutput;
            public IntPtr hStdError;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct PROCESS_INFORMATION
        {
            /// <summary>
            /// CreateProcess opens both handles, and the caller owns them and must close them.
            /// </summary>
            public IntPtr hProcess;
            public IntPtr hThread;
            public int    dwProcessId;
            public int    dwThreadId;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct SECURITY_ATTRIBUTES
        {
            /// <summary>
            /// nLength must be the structure's size; a nonzero bInheritHandle lets child processes
            /// inherit the handle.
            /// </summary>
            public int    nLength;
            public IntPtr lpSecurityDescriptor;
            public int    bInheritHandle;
        }

        [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern bool CreateProcess(string lpApplicationName, string lpCommandLine,
                                                ref SECURITY_ATTRIBUTES lpProcessAttributes, ref SECURITY_ATTRIBUTES lpThreadAttributes,
                                                bool bInheritHandles, uint dwCreationFlags, IntPtr lpEnvironment, string lpCurrentDirectory,
                                                ref STARTUPINFO lpStartupInfo, out PROCESS_INFORMATION lpProcessInformation);
        #endregion

        #region Messages and window classes (called by the managed core library and the programs)
        /// <summary>
        /// Starter.fileTransferMessage reads the COPYDATASTRUCT that arrives with this message.
        /// </summary>
        public const int WM_COPYDATA = 0x004A;

        /// <summary>Messages between the runtime's programs (the Master's requests to an application).</summary>
        public enum WindowMessages : uint
        {
            WM_IG_SHOWWIN = 0x0556,
            WM_IG_TERMINATE = 0x0557
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct COPYDATASTRUCT
        {
            /// <summary>
            /// Pointer-sized, so the structure matches the native layout in both 32-bit and 64-bit
            /// processes.
            /// </summary>
            public IntPtr dwData;
            public int    cbData;
            public IntPtr lpData;
        }

        /// <summary>
        /// A delegate handed to native code as a window procedure must stay referenced for as long
        /// as that window lives, or the garbage collector may free it.
        /// </summary>
        public delegate IntPtr WndProc(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        public static extern IntPtr DefWindowProcW(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern int SendMessage(int hWnd, uint msg, long wParam, long lParam);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern bool PostMessage(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// Returns the same message id in every process for the same string, and zero on failure.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern uint RegisterWindowMessage(string lpString);

        public enum TernaryRasterOperations : int
        {
            SRCCOPY = 0x00CC0020
        }

        [DllImport("gdi32.dll")]
        public static extern bool BitBlt(IntPtr hdcDest, int nXDest, int nYDest, int nWidth, int nHeight,
                                         IntPtr hdcSrc, int nXSrc, int nYSrc, TernaryRasterOperations dwRop);

        /// <summary>The key event of a WM_KEYDOWN/WM_KEYUP message, with the modifier keys held now.</summary>
        public static System.Windows.Forms.KeyEventArgs keyEventArgsFromMsg(ref System.Windows.Forms.Message msg)
        {
            // The key code from wParam is combined with the modifier flags, so
            // KeyEventArgs.KeyCode and Modifiers split them apart again.
            return new System.Windows.Forms.KeyEventArgs((System.Windows.Forms.Keys)msg.WParam.ToInt32() | System.Windows.Forms.Control.ModifierKeys);
        }

        /// <summary>Opens the file manager with the file selected.</summary>
        public static void ShowFileInExplorer(string filePath)
        {
            // The path is quoted so that spaces in it stay one argument after /select.
            System.Diagnostics.Process.Start("explorer.exe", "/select,\"" + filePath + "\"");
        }
        #endregion
    }
}
