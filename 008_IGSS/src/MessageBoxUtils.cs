/*
 * Wrappers around MessageBox.Show that build a message from a composite format string and its
 * arguments and show it with one fixed icon per kind: error, warning, information or question.
 * Every public method ends in showMessage. The overloads without an owner pass null, which shows
 * an unowned box. showException appends details of the whole exception chain before showing the
 * text as an error.
 */
using System;
using System.Windows.Forms;

namespace IGSS {
    /// <summary>
    /// Utility methods for message boxes.
    /// </summary>
    public static class MessageBoxUtils {
        /// <summary>
        /// fmt goes through String.Format, so literal braces in it must be doubled. With an owner,
        /// its window is first made visible and topmost through FormUtils, and the box is then
        /// shown owned by it.
        /// </summary>
        private static DialogResult showMessage(IWin32Window owner, MessageBoxButtons buttons, MessageBoxIcon icon, String caption, String fmt, params Object[] args) {
            String message = String.Format(fmt, args);
            DialogResult ret;
            if (owner != null) {
                FormUtils.makeExistingWindowVisibleAndTopmost(owner.Handle);
                ret = MessageBox.Show(owner, message, caption, buttons, icon);
            } else {
                ret = MessageBox.Show(message, caption, buttons, icon);
            }
            return ret;
        }

        public static DialogResult showException(IWin32Window owner, String caption, Exception ex, String fmt, params Object[] args) {
            String message;
            try {
                message = String.Format(fmt, args);
                // Walks the InnerException chain, outermost first, adding one getExceptionString
                // block per exception.
                while (ex != null) {
                    message += "\r\n" + ex.getExceptionString();
                    ex = ex.InnerException;
                }
            } catch {
                message = "Invalid message text format '" + fmt + "' specified";
            }
            // Passing the finished text as the argument of "{0}" keeps braces inside exception
            // text from being read as format items.
            return showMessage(owner, MessageBoxButtons.OK, MessageBoxIcon.Error, caption, "{0}", message);
        }

        public static DialogResult showException(String caption, Exception ex, String fmt, params Object[] args) {
            return showException(null, caption, ex, fmt, args);
        }

        public static DialogResult showError(IWin32Window owner, String caption, String fmt, params Object[] args) {
            return showMessage(owner, MessageBoxButtons.OK, MessageBoxIcon.Error, caption, fmt, args);
        }

        public static DialogResult showError(String caption, String fmt, params Object[] args) {
            return showError(null, caption, fmt, args);
        }

        public static DialogResult showWarning(IWin32Window owner, String caption, String fmt, params Object[] args) {
            return showMessage(owner, MessageBoxButtons.OK, MessageBoxIcon.Warning, caption, fmt, args);
        }

        public static DialogResult showWarning(String caption, String fmt, params Object[] args) {
            return showWarning(null, caption, fmt, args);
        }

        public static DialogResult showInfo(IWin32Window owner, String caption, String fmt, params Object[] args) {
            return showMessage(owner, MessageBoxButtons.OK, MessageBoxIcon.Information, caption, fmt, args);
        }

        public static DialogResult showInfo(String caption, String fmt, params Object[] args) {
            return showInfo(null, caption, fmt, args);
        }

        /// <summary>
        /// The caller picks the buttons and branches on the returned DialogResult.
        /// </summary>
        public static DialogResult showQuery(IWin32Window owner, MessageBoxButtons buttons, String caption, String fmt, params Object[] args) {
            return showMessage(owner, buttons, MessageBoxIcon.Question, caption, fmt, args);
        }

        public static DialogResult showQuery(MessageBoxButtons buttons, String caption, String fmt, params Object[] args) {
            return showQuery(null, buttons, caption, fmt, args);
        }
    }
}
