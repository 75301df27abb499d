// DCI2.cs

using System;
using System.Runtime.InteropServices;

namespace IGSS {
    /// <summary>
    /// DCI2 Wrapper.
    /// </summary>
    public static class DCI2 {
        #region imports
        [DllImport("DCI2DLL9.dll")]
        public static extern DLERROR DCI2DLLCallDLInit(DCA dca);
        [DllImport("DCI2DLL9.dll")]
        public static extern DLERROR DCI2DLLCallDLUninstall(DCA dca);
        [DllImport("DCI2DLL9.dll")]
        public static extern void DCI2DLLCallDLInitDca(DCA dca);
        [DllImport("DCI2DLL9.dll")]
        public static extern void DCI2DLLCallDLStopDca(DCA dca);
        [DllImport("DCI2DLL9.dll")]
        public static extern void DCI2DLLActivateDL(DCA dca);
        [DllImport("DCI2DLL9.dll")]
        public static extern void DCI2DLLStopDL(DCA dca);
        [DllImport("DCI2DLL9.dll")]
        public static extern bool DCI2DLLget_i2_message([In, Out] ref IGSS_MESSAGE msg, DCA dca);
        /// <summary>
        /// Imported from I2DL9.dll, unlike the other entries here, which come from DCI2DLL9.dll.
        /// </summary>
        [DllImport("I2DL9.dll")]
        public static extern UInt32 UtMsgToPkt(ref PACKET pkt, ref IGSS_MESSAGE msg);
        #endregion

        #region support
        [DllImport("DCI2DLL9.dll", EntryPoint = "DCI2DLLex2in_double")]
        public static extern Double DCI2DLLex2in_double(UInt64 ex, Int32 extype);
        [DllImport("DCI2DLL9.dll", EntryPoint = "DCI2DLLex2in_string")]
        private static extern void DCI2DLLex2in_string(IntPtr ex, Int32 count, Int32 extype, IntPtr str);
        /// <summary>
        /// Copies ex into unmanaged memory, has the native routine write text into a fixed 600-byte
        /// buffer, and returns that text as a managed string. ex must not be null; count is passed
        /// on unchanged and is not checked against ex.Length.
        /// </summary>
        public static string DCI2DLLex2in_string(short[] ex, Int32 count, Int32 extype) {
            IntPtr pszStr = Marshal.AllocHGlobal(600);
            // Two bytes per short, so 4 elements need an 8-byte buffer.
            IntPtr pszEx = Marshal.AllocHGlobal(2 * ex.Length);
            Marshal.Copy(ex, 0, pszEx, ex.Length);
            DCI2DLLex2in_string(pszEx, count, extype, pszStr);
            // Reads ANSI text up to the first zero byte the native call wrote.
            string str = Marshal.PtrToStringAnsi(pszStr);
            Marshal.FreeHGlobal(pszEx);
            Marshal.FreeHGlobal(pszStr);
            return str;
        }
        #endregion
    }
}
