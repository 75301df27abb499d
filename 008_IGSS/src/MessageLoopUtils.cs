/*
 * Classifies a window message as user input by its message number, for code such as
 * ModalMessageLoop that swallows input while it pumps messages.
 */
using System.Windows.Forms;

namespace IGSS
{
    public static class MessageLoopUtils
    {
        public static bool isUserInputMessage(ref Message m)
        {
            // Only the client-area mouse messages, the three basic keyboard messages and
            // WM_SETCURSOR count as input; every other message, including non-client mouse and
            // system-key messages, returns false.
            switch (m.Msg)
            {
                //------------------------------------------------------
                // Mouse Input
                //------------------------------------------------------
                case 0x0200: // WM_MOUSEMOVE
                case 0x0201: // WM_LBUTTONDOWN
                case 0x0202: // WM_LBUTTONUP
                case 0x0203: // WM_LBUTTONDBLCLK
                case 0x0204: // WM_RBUTTONDOWN
                case 0x0205: // WM_RBUTTONUP
                case 0x0206: // WM_RBUTTONDBLCLK
                case 0x0207: // WM_MBUTTONDOWN
                case 0x0208:// WM_MBUTTONUP
                case 0x0209: // WM_MBUTTONDBLCLK
                case 0x020A: // WM_MOUSEWHEEL
                case 0x020E: // WM_MOUSEHWHEEL
                    return true;

                //------------------------------------------------------
                // Keyboard input
                //------------------------------------------------------
                case 0x0100:    // WM_KEYDOWN
                case 0x0101:    // WM_KEYUP
                case 0x0102:    // WM_CHAR
                    return true;

                //------------------------------------------------------
                // Misc ...
                //------------------------------------------------------
                case 0x0020:    // WM_SETCURSOR
                    // Counted as input so that, when filtered, the window gets no chance to change
                    // the cursor as the mouse moves over it.
                    return true;

                default:        // not user-type input ...
                    return false;
            }
        }
    }
}
