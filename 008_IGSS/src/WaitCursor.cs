using System.Windows.Forms;

namespace IGSS {
    /// <summary>
    /// Use this class within a "using" statement, to show a "Wait" cursor, instead of the normal (arrow) cursor, until the disposal of the class object.
    /// </summary>
    public class WaitCursor : DisposableBase {
        /// <summary>
        /// Null when the constructor was told not to show the cursor, which makes disposal a no-op.
        /// </summary>
        private Cursor oldCursor;

        public WaitCursor() {
            oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
        }

        /// <summary>
        /// With doShow false nothing is recorded or changed, so disposal leaves the current cursor
        /// alone.
        /// </summary>
        public WaitCursor(bool doShow) {
            if (doShow) {
                oldCursor = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;
            }
        }

        /// <summary>
        /// Actual work to be done when doing disposal of the object.
        /// </summary>
        protected override void DisposeNow() {
            if (oldCursor != null) {
                Cursor.Current = oldCursor;
                // Cleared so a second DisposeNow call does not restore the cursor again.
                oldCursor = null;
            }
        }
    }
}
