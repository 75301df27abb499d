using System;
using System.Windows.Forms;

namespace IGSS {
    /// <summary>
    /// Use this class to start/end progress bar and to handle the message loop
    /// until progress bar has ended.
    /// </summary>
    public class ProgressManager : IMessageFilter {
        private int progressCount;

        public delegate void invokeProgressBegin(object sender, EventArgs e);
        public delegate void invokeProgressEnd(object sender, EventArgs e);

        /// <summary>
        /// Event when progress bar begins.
        /// </summary>
        public event EventHandler<EventArgs> ProgressBeginEvent;

        /// <summary>
        /// Event when progress bar ends.
        /// </summary>
        public event EventHandler<EventArgs> ProgressEndEvent;

        /// <summary>
        /// Use message filter to only handle messages relevant to progress bar.
        /// </summary>
        /// <param name="m">the Windows message</param>
        /// <returns>Boolean</returns>
        public Boolean PreFilterMessage(ref Message m) {
            // Returning true discards the message for every window on this thread's message loop.
            // Mouse and keyboard input are blocked while progress runs. Swallowing WM_SETCURSOR
            // stops windows from replacing the wait cursor.
            switch (m.Msg) {
                case 0x0200:        // WM_MOUSEMOVE
                case 0x0201:        // WM_LBUTTONDOWN
                case 0x0202:        // WM_LBUTTONUP
                case 0x0203:        // WM_LBUTTONDBLCLK
                case 0x0204:        // WM_MBUTTONDOWN
                case 0x0205:        // WM_MBUTTONUP
                case 0x0206:        // WM_MBUTTONDBLCLK
                case 0x0207:        // WM_RBUTTONDOWN
                case 0x0208:        // WM_RBUTTONUP
                case 0x0209:        // WM_RBUTTONDBLCLK
                case 0x020A:        // WM_MOUSEWHEEL
                case 0x020E:        // WM_MOUSEHWHEEL
                    return true;
                case 0x0100:        // WM_KEYDOWN
                case 0x0101:        // WM_KEYUP
                case 0x0102:        // WM_CHAR
                    return true;
                case 0x0020:        // WM_SETCURSOR
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Begin progress bar.
        /// </summary>
        /// <returns>True if requested progress bar was started</returns>
        public Boolean beginProgress() {
            // Calls nest. The filter is added and the begin event raised only on the first call,
            // and only that call returns true. Two begin calls return true, then false.
            if (progressCount++ == 0) {
                Application.AddMessageFilter(this);
                if (ProgressBeginEvent != null) {
                    ProgressBeginEvent(this, new EventArgs());
                }
            }
            return (progressCount == 1);
        }

        /// <summary>
        /// End progress bar.
        /// </summary>
        /// <returns>True if requested progress bar was ended</returns>
        public Boolean endProgress() {
            // An extra end call with the count already 0 is ignored and returns true.
            if (progressCount > 0) {
                if (--progressCount == 0) {
                    // The end event fires before the filter is removed, so its handlers still run
                    // with input blocked.
                    if (ProgressEndEvent != null) {
                        ProgressEndEvent(this, new EventArgs());
                    }
                    Application.RemoveMessageFilter(this);
                }
            }
            return (progressCount == 0);
        }
    }
}
