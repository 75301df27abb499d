using System;
using System.Windows.Forms;
using IGSS;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using DevComponents.DotNetBar;

namespace AlarmManagementSystem
{
    public partial class MainForm : Office2007RibbonForm
    {
        /// <summary>
        /// If the Dualized main server is down for some reason, we need to pop up this alarm. This version will only happen
        /// the very first time the server goes down.
        /// </summary>
        private void DualServerIsDown()
        {
            // Runs when the server is not yet marked down, or when firstBackUpAlert is still set.
            // Repeated ServerDownEvent calls after that add no log entries.
            if (!DualServerDown || firstBackUpAlert)
            {
                addLogEntry(Properties.Resources.DualServerDown, null);
                AMSLog.logEvent(SEVERITY.SEV_2, 0
                   , "Dualized Main Server is down! This server will take over alarming."
                   );


                // These two flags must be set after logging so the next down event is skipped.
                // Clearing firstBackUpAlert stops its override from logging again.
                DualServerDown = true;
                firstBackUpAlert = false;
            }
        }

        

        //--------------------------------

        /// <summary>
        /// This method sets up dualized server.
        /// </summary>
        private void DualizedSetUp()
        {
            // Dualizing needs CalendarMode 0 plus a non-empty backup IP and a positive port.
            // Otherwise an existing DualServer is left untouched.
            if (CalendarMode == 0 &&  AMSConfig.DualServerIP.Length > 0 && AMSConfig.DualServerPort > 0)
            {

                // Created and subscribed only once. Later calls refresh the address and port
                // instead of adding duplicate handlers.
                if (DualServer == null)
                {
                    DualServer = new TCPServer(this);
                    DualServer.ServerUpEvent += DualServerIsUp;
                    DualServer.ServerDownEvent += DualServerIsDown;
                }

                else
                {
                    DualServer.UpdateIPAddress(AMSConfig.DualServerIP);
                    DualServer.UpdatePort();
                }
                
               
               
            }
        }

        private void ribbonCalendar_Click(object sender, EventArgs e)
        {

        }

        private void buttonItem1_Click(object sender, EventArgs e)
        {

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // The base call runs even when disposing is false or components is null.
            base.Dispose(disposing);
        }

    }
}
