using System.Windows.Forms;

namespace DashBoard
{
    /// <summary>
    /// Routes key presses through the main application's shortcut handling before the embedded
    /// browser sees them.
    /// </summary>
    public class WebBrowserEx : WebBrowser
    {
        // When a WebBrowser control has focus, it's message loop is removed from 
        // the dialog manager. we need put it back for the control to receive Tab 
        // key and other key. InPreProcessMessage call IsInputKey to determine wether 
        // our message has been converted to a key event.

        public override bool PreProcessMessage(ref Message msg)
        {
            // process keystrokes that the WebBrowser control is interested in.  
            //
            // note that some keys that the WebBrowser control is not interested in processing could be
            // processed by a keyboard handling event or command
            //
            if (msg.Msg == (int) 0x0100) // WM_KEYDOWN
            {
                KeyEventArgs args = IGSS.Win32.keyEventArgsFromMsg(ref msg);
                IGSS.MainForm.app.previewKey(args);
                // A key the application handled or suppressed returns true, so the browser never
                // receives it.
                if(args.Handled || args.SuppressKeyPress)
                    return true;
            }
            // Unhandled keys and all other messages fall through to normal browser processing.
            return base.PreProcessMessage(ref msg);
        }
    }
}
