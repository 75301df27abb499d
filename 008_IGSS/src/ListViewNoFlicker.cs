/*
 * A ListView with double-buffered painting and notify messages enabled; its OnNotifyMessage
 * override passes every message on except one code, 0x14, which is dropped.
 */
using System.Windows.Forms;

namespace IGSS {
    public class ListViewNoFlicker : ListView {
        public ListViewNoFlicker() {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.EnableNotifyMessage, true);
        }
        protected override void OnNotifyMessage(Message m) {
            // Only message code 0x14 is held back from the base class; all other notify messages
            // go through as usual.
            if(m.Msg != 0x14) {
                base.OnNotifyMessage(m);
            }
        }
        #region Windows Form Designer generated code
        private void InitializeComponent() {
            this.SuspendLayout();
            // 
            // ListViewNoFlicker
            // 
            this.ResumeLayout(false);
        }
        #endregion
    }
}
