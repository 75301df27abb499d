/*
 * Keeps a read-only text box showing the status history, one time-stamped line per entry.
 * Initialize subscribes to three events, status changes, new history entries and option changes,
 * and Terminate removes the same three. A newly added entry is appended on its own, while a status
 * change, an options change or a UI culture change clears the box and replays the whole history
 * list.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

namespace IGSS
{
    public partial class CommsStatusCtrl : UserControl
    {
        private CommsPacketMgr PacketMgr;
        private CommsStatus TheStatus;

        public CommsStatusCtrl()
        {
            InitializeComponent();
        }

        public void Initialize(CommsPacketMgr packetMgr, CommsStatus theStatus)
        {
            this.PacketMgr = packetMgr;
            this.TheStatus = theStatus;

            this.TheStatus.StatusChangedEvent += new StatusChangedEventHandler(StatusChangedEvent);
            this.TheStatus.StatusHistory.StatusAddedEvent += new StatusListAddedEventHandler(StatusAddedEvent);
            this.PacketMgr.Options.OptionsChangedEvent += new OptionsChangedEventHandler(OptionsChangedEvent);
        }

        public void Terminate()
        {
            // A fresh delegate still unsubscribes because delegates compare equal by target and
            // method.
            this.PacketMgr.Options.OptionsChangedEvent -= new OptionsChangedEventHandler(OptionsChangedEvent);
            this.TheStatus.StatusHistory.StatusAddedEvent -= new StatusListAddedEventHandler(StatusAddedEvent);
            this.TheStatus.StatusChangedEvent -= new StatusChangedEventHandler(StatusChangedEvent);
        }

        private void ShowStatusItem(CommsStatusItem theStatus)
        {
            // With UTC timestamps enabled the stored UTC time is shown unchanged and tagged
            // "(UTC)"; otherwise it is converted to local time.
            DateTime time = (this.PacketMgr.Options.ShowUTCTimestamps) ? theStatus.TimeStampUTC : theStatus.TimeStampUTC.ToLocalTime();
            // Invariant culture keeps the date and time separators fixed whatever the UI culture
            // is.
            string s = time.ToString("yyyy/MM/dd HH:mm:ss.fff", CultureInfo.InvariantCulture) + ((this.PacketMgr.Options.ShowUTCTimestamps) ? "(UTC)" : "");
            s = s + "  " + theStatus.StatusText;

            // The line break goes only between entries, so the text never ends with an empty line.
            if (this.statusText.Text.Length > 0)
            {
                this.statusText.Text += "\r\n";
            }
            this.statusText.Text += s;
            // Moving the caret to the end and scrolling keeps the newest entry in view.
            this.statusText.SelectionStart = this.statusText.Text.Length;
            this.statusText.ScrollToCaret();
        }

        private void ShowAllStatusItems()
        {
            // Clearing first stops a replay from duplicating entries already shown.
            this.statusText.Clear();

            foreach (CommsStatusItem theStatus in this.TheStatus.StatusHistory.StatusList)
            {
                ShowStatusItem(theStatus);
            }
        }

        private void OptionsChangedEvent(object sender)
        {
            // The UTC option changes how every stored timestamp is displayed, so all lines are
            // rebuilt.
            ShowAllStatusItems();
        }

        private void StatusAddedEvent(object sender, int theIndex, CommsStatusItem theStatus)
        {
            // Only the new entry is appended, avoiding a full rebuild for each addition.
            ShowStatusItem(theStatus);
        }

        private void StatusChangedEvent(object sender, CommsStatusItem theStatus)
        {
            ShowAllStatusItems();
        }

        private void cultureManager_UICultureChanged(System.Globalization.CultureInfo newCulture)
        {
            ShowAllStatusItems();
        }
    }
}
