using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace IGSS {
    /// <summary>
    /// Use this class within a "using" statement, to start/end progress bar.
    /// </summary>
    public class ProgressHelper : WaitCursor {
        private ProgressManager theManager;

        /// <summary>
        /// The parameterless WaitCursor constructor runs first, so the wait cursor is already
        /// showing when progress begins.
        /// </summary>
        public ProgressHelper(ProgressManager progressManager) {
            theManager = progressManager;
            theManager.beginProgress();
        }

        /// <summary>
        /// Actual work to be done when doing disposal of the object.
        /// </summary>
        protected override void DisposeNow() {
            // Progress is ended before the base class restores the previous cursor.
            theManager.endProgress();
            theManager = null;
            base.DisposeNow();
        }
    }
}
