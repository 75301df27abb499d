using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace IGSS
{
    /// <summary>
    /// Window helpers: bring a window to the front, test window handles, close popups. Windows of
    /// this process are handled through their forms; other windows through the Windows API.
    /// </summary>
    public static class FormUtils
    {
        public static void makeFormVisibleAndTopmost(Form form)
        {
            if (form.WindowState == FormWindowState.Minimized)
                form.WindowState = FormWindowState.Normal;
            if (!form.Visible)
                form.Show();
            // Raising TopMost and restoring it puts the form on top without keeping it there.
            bool topMost = form.TopMost;
            form.TopMost = true;
            form.TopMost = topMost;
            form.BringToFront();
            form.Activate();
        }

        public static bool makeExistingWindowVisibleAndTopmost(IntPtr hWnd)
        {
            Control control = Control.FromHandle(hWnd);
            if (control != null)
            {
                Form form = control as Form ?? control.FindForm();
                if (form == null)
                    return false;
                makeFormVisibleAndTopmost(form);
                return true;
            }
            if (!isValidWindowHandle(hWnd))
                return false;
            Win32.ShowWindow(hWnd, Win32.IsIconic(hWnd) ? Win32.WindowShowStyle.Restore : Win32.WindowShowStyle.Show);
            return Win32.SetForegroundWindow(hWnd);
        }

        public static bool isValidWindowHandle(IntPtr hWnd)
        {
            if (hWnd == IntPtr.Zero)
                return false;
            return Control.FromHandle(hWnd) != null || Win32.IsWindow(hWnd);
        }

        public static bool isWindowVisible(IntPtr hWnd)
        {
            Control control = Control.FromHandle(hWnd);
            return control != null ? control.Visible : Win32.IsWindowVisible(hWnd);
        }

        /// <summary>
        /// The first window of the given class under parent (the desktop when parent is zero), or
        /// IntPtr.Zero when there is none.
        /// </summary>
        public static IntPtr getExistingWindowSafeHandle(IntPtr parent, string windowClass)
        {
            return Win32.FindWindowEx(parent, IntPtr.Zero, windowClass, null);
        }

        public static bool doesControlOrChildHaveFocus(Control control)
        {
            return control.ContainsFocus;
        }

        /// <summary>
        /// Closes every other open form of the application (dialogs, message windows, tool
        /// windows), so that the main form can close.
        /// </summary>
        public static void closeAllPopupWindows(Form mainForm)
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
            {
                if (form != mainForm)
                    form.Close();
            }
        }

        /// <summary>
        /// The working area of the whole desktop: all screens, less their task bars.
        /// </summary>
        public static Rectangle GetDesktopWorkingArea()
        {
            Rectangle area = Rectangle.Empty;
            foreach (Screen screen in Screen.AllScreens)
                area = area.IsEmpty ? screen.WorkingArea : Rectangle.Union(area, screen.WorkingArea);
            return area;
        }
    }
}
