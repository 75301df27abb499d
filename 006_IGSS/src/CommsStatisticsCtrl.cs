/*
 * Shows the driver packet counts in a single label by treating the label's resource text as a
 * format string. Initialize must run first: it stores the statistics source, subscribes to its
 * change event and draws once, and Terminate removes that subscription.
 */
using System.Windows.Forms;

namespace IGSS
{
    public partial class CommsStatisticsCtrl : UserControl
    {
        private CommsPacketMgr PacketMgr;
        private CommsStatistics TheStatistics;
        private string LabelFormat;

        public CommsStatisticsCtrl()
        {
            InitializeComponent();

            // The text applied from resources is kept before it is overwritten, so each later
            // update formats from the same template.
            this.LabelFormat = this.statisticsLabel.Text;
        }

        public void Initialize(CommsPacketMgr packetMgr, CommsStatistics theStatistics)
        {
            this.PacketMgr = packetMgr;
            this.TheStatistics = theStatistics;

            this.TheStatistics.StatisticsChangedEvent += new StatisticsChangedEventHandler(StatisticsChangedEvent);

            UpdateDisplay();
        }

        public void Terminate()
        {
            this.TheStatistics.StatisticsChangedEvent -= new StatisticsChangedEventHandler(StatisticsChangedEvent);
        }

        public void UpdateDisplay()
        {
            // The format's placeholders receive, in order, packets to driver, packets from driver,
            // filtered packets and error packets.
            this.statisticsLabel.Text = string.Format(this.LabelFormat, this.TheStatistics.PacketsToDriver, this.TheStatistics.PacketsFromDriver, this.TheStatistics.FilteredPackets, this.TheStatistics.ErrorPackets);
        }

        private void StatisticsChangedEvent(object sender)
        {
            UpdateDisplay();
        }
    }
}
