using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;                 

namespace IGSS
{
    /// <summary>
    /// A class that allows .NET code to copy its data over to
    /// unmanaged variables in unmanaged memory. The class also allows
    /// you to retrieve this data by copying its contents back to CLI memory.
    /// </summary>
    public class Printer
    {
        private const uint GMEM_MOVEABLE = 0x0002;
        private const uint GMEM_ZEROINIT = 0x0040;

        [DllImport("kernel32.dll")]
        public static extern IntPtr GlobalLock(IntPtr hMem);

        [DllImport("kernel32.dll")]
        public static extern bool GlobalUnlock(IntPtr hMem);

        [DllImport("kernel32.dll")]
        public static extern IntPtr GlobalFree(IntPtr hMem);

        [DllImport("kernel32.dll")]
        private static extern int GlobalSize(IntPtr hMem);

        [DllImport("kernel32.dll")]
        private static extern IntPtr GlobalAlloc(uint uFlags, int dwBytes);

        /// <summary>
        /// Copies the whole global block into managed memory and then frees the handle, so the
        /// handle is invalid afterwards.
        /// </summary>
        public static byte[] GetHdevByteArray(IntPtr ptr)
        {
            IntPtr nPtr = GlobalLock(ptr);
            // GlobalSize may be larger than the size that was requested when the block was
            // allocated.
            int size = GlobalSize(ptr);
            byte[] bytes = new byte[size];
            Marshal.Copy(nPtr, bytes,0, bytes.Length);
            GlobalUnlock(ptr);
            GlobalFree(ptr);        
            return bytes;
        }

        /// <summary>
        /// Returns the handle from GlobalAlloc; the block stays locked, and the caller unlocks and
        /// frees it.
        /// </summary>
        public static IntPtr GetHdevIntPtr(byte[] ba)
        {
            IntPtr hdev = GlobalAlloc(GMEM_MOVEABLE | GMEM_ZEROINIT, ba.Length);        
            IntPtr lockedHdev = GlobalLock(hdev);
            Marshal.Copy(ba, 0, lockedHdev, ba.Length);
            return hdev;
        }
    }
}
