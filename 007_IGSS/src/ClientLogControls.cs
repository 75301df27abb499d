using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace IGSS
{
    /// <summary>The event log tab: hosts the event log control of the current project.</summary>
    public class ClientEventLogControl : ClientBaseControl
    {
        public EventLogControl eventLogControl = new EventLogControl();

        public ClientEventLogControl()
        {
            tabText = Properties.Resources.IDS_TAB_TEXT_EVENT_LOG;
            eventLogControl.Dock = DockStyle.Fill;
            Controls.Add(eventLogControl);
            eventLogControl.initializeControl(Master.currentProject.com);
        }

        public override bool isProjectDependant() { return true; }
        public override void enableAutoUpdate() { eventLogControl.enableAutoUpdate(); }
        public override void disableAutoUpdate() { eventLogControl.disableAutoUpdate(); }
        public override void updateNow() { eventLogControl.updateNow(); }
    }

    /// <summary>The driver log tab: hosts the driver log control of the current project.</summary>
    public class ClientDriverLogControl : ClientBaseControl
    {
        public DriverLogControl driverLogControl = new DriverLogControl();

        public ClientDriverLogControl()
        {
            tabText = Properties.Resources.IDS_TAB_TEXT_DRIVER_LOG;
            driverLogControl.Dock = DockStyle.Fill;
            Controls.Add(driverLogControl);
            driverLogControl.initializeControl(Master.currentProject.com);
        }

        public override bool isProjectDependant() { return true; }
        public override void enableAutoUpdate() { driverLogControl.enableAutoUpdate(); }
        public override void disableAutoUpdate() { driverLogControl.disableAutoUpdate(); }
        public override void updateNow() { driverLogControl.updateNow(); }
    }

    /// <summary>
    /// The communications tab: hosts the comms analyser with its own packet manager, started when
    /// the tab opens and stopped when the runtime stops or the tab goes away.
    /// </summary>
    public class ClientCommunicationsControl : ClientBaseControl
    {
        private readonly CommsPacketMgr packetMgr = new CommsPacketMgr();
        private readonly CommsAnalyzerCtrl commsAnalyzerCtrl = new CommsAnalyzerCtrl();

        public ClientCommunicationsControl()
        {
            tabText = Properties.Resources.IDS_TAB_TEXT_COMMS_ANALYZER;
            commsAnalyzerCtrl.Dock = DockStyle.Fill;
            Controls.Add(commsAnalyzerCtrl);
            packetMgr.HelpFile = MainForm.helpFile;
            packetMgr.Connect();
            commsAnalyzerCtrl.Initialize(packetMgr);
            if (packetMgr.Connected)
            {
                packetMgr.Start(true);
            }
        }

        public override bool isProjectDependant() { return true; }

        public bool isPacketMgrStarted() { return packetMgr.Started; }

        public void StopPacketMgr() { packetMgr.Stop(); }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                commsAnalyzerCtrl.Terminate();
                packetMgr.Disconnect();
            }
            base.Dispose(disposing);
        }
    }

    /// <summary>Starts the remote-support tool that may be installed beside the runtime or on the computer.</summary>
    public static class TeamViewerUtils
    {
        private static string installedPath()
        {
            return Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), "TeamViewer"), "TeamViewer.exe");
        }

        /// <summary>Starts the quick-support program shipped in the given folder; false when it is not there.</summary>
        public static bool startTeamViewerQuickSupport(string folder)
        {
            string exe = Path.Combine(folder, "TeamViewerQS.exe");
            return File.Exists(exe) && ProcessUtils.startApplication(exe);
        }

        public static bool isTeamViewerInstalled()
        {
            return File.Exists(installedPath());
        }

        public static void startTeamViewerApplication()
        {
            ProcessUtils.startApplication(installedPath());
        }

        public static void startTeamViewerHomePageInBrowser()
        {
            InternetUtils.openWebBrowser("https://www.teamviewer.com");
        }
    }
}
