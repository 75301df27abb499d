/*
 * Shows a status box for the loaded project: a headline area with a heartbeat blink, a starter
 * panel with one icon and one or two text lines, a file transfer panel and a warning panel. Events
 * from Master, its warning stack and the project's starter can arrive on any thread; they are
 * marshalled to the UI thread with Invoke. Most of them then arm a short one-shot timer, and its
 * tick rebuilds the matching panel. The control sizes itself to the headline plus the panels that
 * are visible. Owners call initialize once the control exists and terminate, which Dispose also
 * reaches, to drop the subscriptions; mouse events from the children are re-raised as the Child
 * events.
 */
#region using

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using IGSS.Properties;

#endregion

namespace IGSS
{
    /// <summary>
    /// The control's Height is set by updateControlHeight from the panels that are visible.
    /// </summary>
    public class MasterStatusControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Last transfer event seen, kept so updateStarterStatus can check the transfer panel
        /// against a new starter state; it is null until the first transfer event, and null makes
        /// updateTransferStatusNow hide the panel.
        /// </summary>
        private Starter.FileTransferEventArgs       mostRecentFileTransfer;
        /// <summary>
        /// Labels created at runtime inside statusStarterInnerPanel and statusWarningInnerPanel;
        /// createOrDestroyLabels grows, shrinks and lays them out, and index 0 of starterLabels
        /// holds the bold headline.
        /// </summary>
        private List           <System.Windows.Forms.Label>   starterLabels = new List<System.Windows.Forms.Label>();
        private List           <System.Windows.Forms.Label>   warningLabels = new List<System.Windows.Forms.Label>();

        private System.ComponentModel.IContainer         components;
        private System.Windows.Forms.Panel               statusParentPanel;
        private DevComponents.DotNetBar.PanelEx          statusInfoPanel;
        private DevComponents.DotNetBar.PanelEx          statusHeadlinePanel;
        private System.Windows.Forms.Panel               statusImageNoProject;
        private System.Windows.Forms.Panel               statusImageStopped;
        private System.Windows.Forms.Panel               statusImageStarted;
        private System.Windows.Forms.Panel               statusImageHeartbeat1;
        private DevComponents.DotNetBar.PanelEx          statusStarterInnerPanel;
        private System.Windows.Forms.Panel               statusStarterOuterPanel;
        private System.Windows.Forms.Panel               statusWarningOuterPanel;
        private DevComponents.DotNetBar.PanelEx          statusWarningInnerPanel;
        private System.Windows.Forms.Panel               statusImageWarning;
        private System.Windows.Forms.Panel               statusImageHeartbeat2;
        private System.Windows.Forms.Timer               heartbeatTimer;
        private System.Windows.Forms.Timer               starterOneShot;
        private System.Windows.Forms.Timer               warningOneShot;
        private System.Windows.Forms.Panel               statusImageDisconnected;
        private System.Windows.Forms.Panel               statusImageConnected;
        private System.Windows.Forms.Panel               statusImageConnecting;
        private System.Windows.Forms.Panel               statusTransferOuterPanel;
        private DevComponents.DotNetBar.PanelEx          statusTransferInnerPanel;
        private System.Windows.Forms.Panel               statusImageUpload;
        private System.Windows.Forms.Panel               statusImageDownload;
        private System.Windows.Forms.Label               statusTransferBlabla;
        private System.Windows.Forms.Timer               transferOneShot;
        private System.Windows.Forms.ProgressBar         statusTransferProgress;
        private System.Windows.Forms.Label               statusTransferFile;
        private System.Windows.Forms.Label               statusDummyLabel;
        /// <summary>
        /// Delays hiding the transfer panel by 500 ms; a newer upload, download or file-name update
        /// stops it so the panel stays up.
        /// </summary>
        private System.Windows.Forms.Timer               hideOneShot;

        /// <summary>
        /// Forwarded mouse events: sender is the child control that saw the event, and the
        /// arguments pass on unchanged, so their coordinates are relative to that child, not to
        /// this control.
        /// </summary>
        public delegate void ChildMouseClickEvent      (object sender, MouseEventArgs  e);
        public delegate void ChildMouseDoubleClickEvent(object sender, MouseEventArgs  e);
        public delegate void ChildMouseDownEvent       (object sender, MouseEventArgs  e);
        public delegate void ChildMouseMoveEvent       (object sender, MouseEventArgs  e);
        public delegate void ChildMouseUpEvent         (object sender, MouseEventArgs  e);

        public event ChildMouseClickEvent       ChildMouseClick;
        public event ChildMouseDoubleClickEvent ChildMouseDoubleClick;
        public event ChildMouseDownEvent        ChildMouseDown;
        public event ChildMouseMoveEvent        ChildMouseMove;
        public event ChildMouseMoveEvent        ChildMouseUp;

        public MasterStatusControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// terminate runs even when disposing is false, so the handlers on Master and the starter
        /// are removed before the base control is released.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            terminate();

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Connects this control to Master: warning stack changes and project load and unload. Call
        /// it once the child controls exist, because installEventHandlers hooks only the children
        /// present at that moment; labels made later are hooked in createOrDestroyLabels.
        /// </summary>
        public void initialize()
        {
            Master.warningStack.EventAddedEvent   += masterWarningStackEventAddedEvent;
            Master.warningStack.EventDeletedEvent += masterWarningStackEventDeletedEvent;

            Master.ProjectLoadedEvent    += masterProjectLoadedEvent;
            Master.ProjectUnloadingEvent += masterProjectUnloadingEvent;
            // A project given on the command line opened in the form's Load, before this box listened.
            if (Master.anyProjectLoaded())
                masterProjectLoadedEvent(this, EventArgs.Empty);

            installEventHandlers(this);
        }

        /// <summary>
        /// Undoes initialize. Removing a handler that was never added has no effect, so the Master
        /// unsubscriptions are harmless without a prior initialize; the starter handlers come off
        /// only while a project is loaded.
        /// </summary>
        public void terminate()
        {
            Master.warningStack.EventAddedEvent   -= masterWarningStackEventAddedEvent;
            Master.warningStack.EventDeletedEvent -= masterWarningStackEventDeletedEvent;

            Master.ProjectLoadedEvent    -= masterProjectLoadedEvent;
            Master.ProjectUnloadingEvent -= masterProjectUnloadingEvent;

            if (Master.anyProjectLoaded())
            {
                masterProjectUnloadingEvent(this, EventArgs.Empty);
            }

            uninstallEventHandlers(this);
        }

        /// <summary>
        /// Walks the control tree depth first and attaches the mouse forwarders to the given
        /// control and to every descendant.
        /// </summary>
        private void installEventHandlers(
            System.Windows.Forms.Control theControl)
        {
            beginSendMouseEventsToParent(theControl);

            foreach (System.Windows.Forms.Control subControl in theControl.Controls)
            {
                installEventHandlers(subControl);
            }
        }

        private void uninstallEventHandlers(
            System.Windows.Forms.Control theControl)
        {
            endSendMouseEventsToParent(theControl);

            foreach (System.Windows.Forms.Control subControl in theControl.Controls)
            {
                uninstallEventHandlers(subControl);
            }
        }

        /// <summary>
        /// Subscribes to the current project's starter; when a project has no starter, no starter
        /// events arrive, so the starter panel changes only when updateStarterStatus is called
        /// directly.
        /// </summary>
        private void masterProjectLoadedEvent(object sender, EventArgs e)
        {
            if (Master.currentProject.starter != null)
            {
                Master.currentProject.starter.ActionChangedEvent   += starterRefActionChangedEvent;
                Master.currentProject.starter.NetStateChangedEvent += starterRefNetStateChangedEvent;
                Master.currentProject.starter.HeartbeatEvent       += starterRefHeartbeatEvent;
                Master.currentProject.starter.FileTransferEvent    += starterRefFileTransferEvent;
            }
        }

        /// <summary>
        /// Removes the handlers from whatever Master.currentProject.starter is at call time, so
        /// they come off the right starter only while that is still the project being unloaded.
        /// </summary>
        private void masterProjectUnloadingEvent(object sender, EventArgs e)
        {
            if (Master.currentProject.starter != null)
            {
                Master.currentProject.starter.ActionChangedEvent   -= starterRefActionChangedEvent;
                Master.currentProject.starter.NetStateChangedEvent -= starterRefNetStateChangedEvent;
                Master.currentProject.starter.HeartbeatEvent       -= starterRefHeartbeatEvent;
                Master.currentProject.starter.FileTransferEvent    -= starterRefFileTransferEvent;
            }
        }

        /// <summary>
        /// Height is the headline panel plus each visible outer panel; for example a 30 px
        /// headline, a 48 px starter panel and hidden transfer and warning panels give 78 px. Call
        /// this after any panel's Visible or Height changes.
        /// </summary>
        private void updateControlHeight()
        {
            int pixels = statusHeadlinePanel.Height;

            if (statusStarterOuterPanel.Visible)
            {
                pixels += statusStarterOuterPanel.Height;
            }
            if (statusTransferOuterPanel.Visible)
            {
                pixels += statusTransferOuterPanel.Height;
            }
            if (statusWarningOuterPanel.Visible)
            {
                pixels += statusWarningOuterPanel.Height;
            }
            Height = pixels;
        }

        /// <summary>
        /// Makes labelList hold exactly labelCount labels in ownerPanel, then lays them all out.
        /// Extra labels are taken from the end, unhooked and disposed; missing ones are appended
        /// with mnemonics off, so an ampersand in status text shows literally, and are hooked for
        /// mouse forwarding. A count of zero empties the list.
        /// </summary>
        private void createOrDestroyLabels(
            List           <System.Windows.Forms.Label>   labelList,
            int                labelCount,
            DevComponents.DotNetBar.PanelEx  ownerPanel)
        {
            if (labelCount != labelList.Count)
            {
                if (labelCount < labelList.Count)
                {
                    for (int i = labelList.Count - 1; i >= labelCount; i--)
                    {
                        uninstallEventHandlers(labelList[i]);
                        labelList[i].Dispose();
                        labelList.RemoveAt(i);
                    }
                }
                else
                {
                    for (int i = labelList.Count; i < labelCount; i++)
                    {
                        System.Windows.Forms.Label theLabel = new System.Windows.Forms.Label();
                        theLabel.UseMnemonic    = false;
                        theLabel.AutoEllipsis = true;
                        ownerPanel.Controls.Add(theLabel);
                        labelList.Add(theLabel);
                        installEventHandlers(theLabel);
                    }
                }
            }
            // A single label starts at y 16; several labels stack from y 6 with a step of the
            // template label's height plus 4. With a 13 px template, two labels land at 6 and 23,
            // and each spans from the template's X to 6 px short of the panel's right edge.
            int locy = labelList.Count <= 1 ? 16 : 6;
            for (int i = 0; i < labelList.Count; i++)
            {
                labelList[i].SetBounds(
                    statusDummyLabel.Location.X,
                    locy, 
                    ownerPanel.Width - statusDummyLabel.Location.X - 6,
                    statusDummyLabel.Size.Height
                    );

                // Anchoring to the right edge lets the labels widen with the panel, and
                // AutoEllipsis shortens text that still does not fit.
                labelList[i].Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
                locy += statusDummyLabel.Size.Height + 4;
            }
        }

        private void sendClickToParent(object sender, EventArgs e)
        {
            System.Windows.Forms.Control theSender =(sender as System.Windows.Forms.Control);
            if (theSender.Parent != null)
            {
                InvokeOnClick(theSender.Parent, e);
            }
        }

        /// <summary>
        /// Tag doubles as the marker that the forwarders are attached: a null Tag is set to a star
        /// and the five handlers are added, so a control is never hooked twice. A control whose Tag
        /// was already set elsewhere is skipped, and endSendMouseEventsToParent clears any non-null
        /// Tag, whatever its value.
        /// </summary>
        private void beginSendMouseEventsToParent(System.Windows.Forms.Control theControl)
        {
            if (theControl.Tag == null)
            {
                theControl.Tag        = "*";

                theControl.MouseClick       += sendMouseClickToParent;
                theControl.MouseDoubleClick += sendMouseDoubleClickToParent;
                theControl.MouseDown        += sendMouseDownToParent;
                theControl.MouseMove        += sendMouseMoveToParent;
                theControl.MouseUp          += sendMouseUpToParent;
            }
        }

        private void endSendMouseEventsToParent(System.Windows.Forms.Control theControl)
        {
            if (theControl.Tag != null)
            {
                theControl.Tag        = null;

                theControl.MouseClick       -= sendMouseClickToParent;
                theControl.MouseDoubleClick -= sendMouseDoubleClickToParent;
                theControl.MouseDown        -= sendMouseDownToParent;
                theControl.MouseMove        -= sendMouseMoveToParent;
                theControl.MouseUp          -= sendMouseUpToParent;
            }
        }

        /// <summary>
        /// Each forwarder re-raises the event only when something subscribed to the matching Child
        /// event; otherwise the mouse event is dropped.
        /// </summary>
        private void sendMouseClickToParent       (object sender, MouseEventArgs e)
        {
            if (ChildMouseClick != null)
            {
                ChildMouseClick(sender, e);
            }
        }
        private void sendMouseDoubleClickToParent (object sender, MouseEventArgs e)
        {
            if (ChildMouseDoubleClick != null)
            {
                ChildMouseDoubleClick(sender, e);
            }
        }
        private void sendMouseDownToParent        (object sender, MouseEventArgs e)
        {
            if (ChildMouseDown != null)
            {
                ChildMouseDown(sender, e);
            }
        }
        private void sendMouseMoveToParent        (object sender, MouseEventArgs e)
        {
            if (ChildMouseMove != null)
            {
                ChildMouseMove(sender, e);
            }
        }
        private void sendMouseUpToParent          (object sender, MouseEventArgs e)
        {
            if (ChildMouseUp != null)
            {
                ChildMouseUp(sender, e);
            }
        }

        /// <summary>
        /// Starter events can come from another thread; Invoke runs the handler on the UI thread
        /// and blocks the raising thread until it returns. The handlers below for starter and
        /// warning-stack events follow the same pattern.
        /// </summary>
        private void starterRefActionChangedEvent(object sender, Starter.ActionChangeEventArgs e)
        {
            if (InvokeRequired)
            {
                Starter.invokeActionChanged theMethod = new Starter.invokeActionChanged(starterRefActionChanged);
                this.Invoke(theMethod, new object[] { sender, e });
            }
            else 
            {
                starterRefActionChanged(sender, e);
            }
        }

        private void starterRefActionChanged(
            object sender,
            Starter.ActionChangeEventArgs e)
        {
            // The 10 ms timer defers the rebuild. Start on a timer that is already running does
            // not restart it, so a burst of action and net-state changes within the interval ends
            // in one updateStarterStatus call.
            starterOneShot.Start();
        }

        private void starterRefNetStateChangedEvent(object sender, Starter.NetStateChangeEventArgs e)
        {
            if (InvokeRequired)
            {
                Starter.invokeNetStateChanged theMethod = new Starter.invokeNetStateChanged(starterRefNetStateChanged);
                this.Invoke(theMethod, new object[] { sender, e });
            }
            else 
            {
                starterRefNetStateChanged(sender, e);
            }
        }

        private void starterRefNetStateChanged(
            object sender,
            Starter.NetStateChangeEventArgs e)
        {
            starterOneShot.Start();
        }

        /// <summary>
        /// Stop first, so that the timer fires once for each Start.
        /// </summary>
        private void starterOneShotTick(object sender, EventArgs e)
        {
            starterOneShot.Stop();
            updateStarterStatus();
        }

        /// <summary>
        /// Rebuilds the starter panel in two passes. The first pass picks the icon: no project,
        /// stopped, started for a non-operator, or, for an operator, connecting, disconnected or
        /// connected from the net state. The second pass picks the headline and an optional info
        /// line from the current starter action. It ends by checking the transfer panel again,
        /// which hides while the starter is stopping or stopped.
        /// </summary>
        public void updateStarterStatus()
        {
            bool useProjectStatus   = false;
            bool useStartingStatus  = false;
            bool useStartedStatus   = false;
            bool useStoppedStatus   = false;
            bool useConnectedStatus = false;
            bool useConnectingStatus = false;
            bool useDisconnectedStatus = false;

            string headline     = "";
            string infoLine     = "";
            {
                if (!Master.anyProjectLoaded())
                {
                    useProjectStatus = true;
                    headline =   Resources.IDS_STATUS_NO_PROJECT_LOADED;

                    statusImageHeartbeat1.Visible = false;
                    statusImageHeartbeat2.Visible = false;
                }
                else
                {
                    if (Master.currentProject.starter.isStarted())
                    {
                        if (Master.currentProject.isOperator())
                        {
                            Defines.NET_STATES netState = Master.currentProject.starter.netState();
                            switch (netState)
                            {
                            case Defines.NET_STATES.netConnErr         :
                            case Defines.NET_STATES.netInit            :
                                useConnectingStatus = true;
                                break;
                            case Defines.NET_STATES.netDown            :
                            case Defines.NET_STATES.netDownVerAndOrE1  :
                                useDisconnectedStatus = true;
                                break;
                            case Defines.NET_STATES.netUp              :
                                useConnectedStatus = true;
                                break;
                            case Defines.NET_STATES.netBlockDown       :
                                useDisconnectedStatus = true;
                                break;
                            // Any other net state leaves every icon flag false, so no starter icon
                            // is shown.
                            default                              :
                                break;
                            }
                        }
                        else
                        {
                            useStartedStatus = true;
                        }
                    }
                    else
                    {
                        useStoppedStatus = true;
                    }
                    // An action other than the listed ones leaves both strings empty, so the
                    // headline label is cleared.
                    switch (Master.currentProject.starter.starterAction())
                    {
                    case Starter.STARTERACTION.STARTING_CORE:
                    case Starter.STARTERACTION.STARTING_APPS:
                        headline =   Resources.IDS_STATUS_SYSTEM_IS_STARTING;
                        infoLine =   Resources.IDS_STATUS_PLEASE_WAIT;

                        statusImageHeartbeat1.Visible = false;
                        statusImageHeartbeat2.Visible = false;
                        break;

                    case Starter.STARTERACTION.STOPPING       :

                        headline =   Resources.IDS_STATUS_SYSTEM_IS_STOPPING;
                        infoLine =   Resources.IDS_STATUS_PLEASE_WAIT;

                        statusImageHeartbeat1.Visible = false;
                        statusImageHeartbeat2.Visible = false;
                        break;

                    // Idle while started: operators see a connecting message until the net is up,
                    // then connected or the basic-mode text; non-operators see started or the
                    // basic-mode text directly.
                    case Starter.STARTERACTION.IDLE           :
                        if (Master.currentProject.starter.isStopped())
                        {
                            headline =   Resources.IDS_STATUS_SYSTEM_IS_STOPPED;
                        }
                        else
                        {
                            if (Master.currentProject.isOperator())
                            {
                                switch (Master.currentProject.starter.netState())
                                {
                                case Defines.NET_STATES.netConnErr         :
                                case Defines.NET_STATES.netInit            :
                                case Defines.NET_STATES.netBlockDown       :
                                case Defines.NET_STATES.netDown            :
                                case Defines.NET_STATES.netDownVerAndOrE1  :

                                    headline =   Resources.IDS_STATUS_SYSTEM_IS_CONNECTING;
                                    infoLine =   Resources.IDS_STATUS_PLEASE_WAIT;
                                    break;
                                case Defines.NET_STATES.netUp              :
                                    if (Master.currentProject.starter.inBasicMode())
                                    {
                                        headline =   Resources.IDS_STATUS_SYSTEM_IS_STARTED_BASIC;
                                        infoLine =   Resources.IDS_STATUS_BASIC_HINT;
                                    }
                                    else
                                    {
                                        headline =   Resources.IDS_STATUS_SYSTEM_IS_CONNECTED;
                                    }
                                    break;
                                default                                    :
                                    break;
                                }
                            }
                            else
                            {
                                if (Master.currentProject.starter.inBasicMode())
                                {
                                    headline =   Resources.IDS_STATUS_SYSTEM_IS_STARTED_BASIC;
                                    infoLine =   Resources.IDS_STATUS_BASIC_HINT;
                                }
                                else
                                {
                                    headline =   Resources.IDS_STATUS_SYSTEM_IS_STARTED;
                                }
                            }
                        }
                        break;

                    default:
                        break;
                    }
                }
            }

            // Every icon is written, so the previous one is hidden; the branches above set at most
            // one flag.
            statusImageNoProject   .Visible = useProjectStatus;
            statusImageStarted     .Visible = useStartedStatus;
            statusImageStopped     .Visible = useStoppedStatus;
            statusImageConnected   .Visible = useConnectedStatus;
            statusImageConnecting  .Visible = useConnectingStatus;
            statusImageDisconnected.Visible = useDisconnectedStatus;

            // Two labels are used only when there is an info line; the headline always goes in
            // label 0.
            int numLines = StringUtils.IsEmpty(infoLine) ? 1 : 2;
            createOrDestroyLabels(starterLabels, numLines, statusStarterInnerPanel);

            // Replacing the font only when it is not yet bold avoids creating a new Font on every
            // update.
            if (!starterLabels[0].Font.Bold)
            {
                starterLabels[0].Font = new Font(starterLabels[0].Font, FontStyle.Bold);
            }
            starterLabels[0].Text = headline;
            // With an empty info line only one label exists, so index 1 must not be touched.
            if (StringUtils.NotEmpty(infoLine))
            {
                starterLabels[1].Text = infoLine;
            }

            // Checks the transfer panel again with the last transfer event, so a stop or unload
            // hides it without waiting for a new transfer event.
            updateTransferStatusNow(mostRecentFileTransfer);
        }

        private void starterRefHeartbeatEvent(object sender, Starter.HeartbeatEventArgs e)
        {
            if (InvokeRequired)
            {
                Starter.invokeHeartbeat theMethod = new Starter.invokeHeartbeat(starterRefHeartbeat);
                this.Invoke(theMethod, new object[] { sender, e });
            }
            else 
            {
                starterRefHeartbeat(sender, e);
            }
        }

        private void starterRefHeartbeat(
            object                  sender,
            Starter.HeartbeatEventArgs       e)
        {
            updateStarterHeartbeat();
        }

        /// <summary>
        /// Blinks the heartbeat only while the starter is started and idle, and for operators only
        /// while the net is up. A pulse shows the second heartbeat image, repaints at once and
        /// starts the 250 ms timer, whose tick swaps back to the first image, so each heartbeat
        /// shows image 2 for about a quarter second. Without a pulse both images are hidden.
        /// </summary>
        protected void updateStarterHeartbeat()
        {
            bool pulse = false;
            if (Master.currentProject.starter.isStartedAndIdle())
            {
                if (Master.currentProject.isOperator())
                {
                    pulse = (Master.currentProject.starter.netState() == Defines.NET_STATES.netUp);
                }
                else
                {
                    pulse = true;
                }
            }
            if (!pulse)
            {
                statusImageHeartbeat1.Visible = false;
                statusImageHeartbeat2.Visible = false;
            }
            else
            {
                statusImageHeartbeat1.Visible = false;
                statusImageHeartbeat2.Visible = true;
                // Refresh repaints immediately instead of waiting for the message loop, so the
                // swap is visible even when heartbeats come quickly.
                statusImageHeartbeat1.Refresh();
                statusImageHeartbeat2.Refresh();
                heartbeatTimer.Start();
            }
        }

        private void heartbeatTimerTick(object sender, EventArgs e)
        {
            try
            {
                // The timer works as a one-shot: stop it, then show image 1 until the next pulse.
                heartbeatTimer.Stop();
                statusImageHeartbeat1.Visible = true;
                statusImageHeartbeat2.Visible = false;
                statusImageHeartbeat1.Refresh();
                statusImageHeartbeat2.Refresh();
            }
            catch {}
        }

        private void starterRefFileTransferEvent(object sender, Starter.FileTransferEventArgs e)
        {
            if (InvokeRequired)
            {
                Starter.invokeFileTransfer theMethod = new Starter.invokeFileTransfer(starterRefFileTransfer);

                this.Invoke(theMethod, new object[] { sender, e });
            }
            else 
            {
                starterRefFileTransfer(sender, e);
            }
        }

        /// <summary>
        /// Only stores the event and arms the 10 ms timer; several transfer events within that
        /// window collapse into one update that uses the latest event.
        /// </summary>
        private void starterRefFileTransfer(
            object                      sender,
            Starter.FileTransferEventArgs    e)
        {
            mostRecentFileTransfer = e;
            transferOneShot.Start();
        }

        private void transferOneShotTick(object sender, EventArgs e)
        {
            try
            {
                transferOneShot.Stop();
                updateTransferStatusNow(mostRecentFileTransfer);
            }
            catch {}
        }

        /// <summary>
        /// Maps a transfer event to the transfer panel. DownloadLocal shows the upload text and
        /// icon, only for operators; DownloadServer shows the download text and icon; UploadServer
        /// and Idle only refresh the file name; FinishedServer and Error schedule the panel to hide
        /// after 500 ms. A null event, no project, or a starter that is stopping or stopped also
        /// schedules the hide.
        /// </summary>
        public void updateTransferStatusNow(Starter.FileTransferEventArgs e)
        {
            bool showUploadingStatus   = false;
            bool showDownloadingStatus = false;
            bool hideTransferPanel     = false;
            bool showFile              = false;
            {
                // The order of the tests matters: currentProject is read only once a project is
                // known to be loaded, and the else branch can read e only because the null test is
                // part of this condition.
                if (!Master.anyProjectLoaded() || Master.currentProject.starter.isStopping() || Master.currentProject.starter.isStopped() || e == null)
                {
                    hideTransferPanel = true;
                }
                else
                {
                    switch (e.transferState)
                    {
                    case Defines.FT_STATE.ftsDownloadLocal  :
                        // For a non-operator this stays false, and so does showFile, so the event
                        // changes nothing on screen.
                        showUploadingStatus   = Master.anyProjectLoaded() && Master.currentProject.isOperator();
                        showFile = showUploadingStatus;
                        break;
                    case Defines.FT_STATE.ftsDownloadServer :
                        showDownloadingStatus = true;
                        showFile = showDownloadingStatus;
                        break;
                    case Defines.FT_STATE.ftsUploadServer   :
                        showFile = true;
                        break;
                    case Defines.FT_STATE.ftsFinishedServer :
                        hideTransferPanel = true;
                        break;
                    case Defines.FT_STATE.ftsError          :
                        hideTransferPanel = true;
                        break;
                    case Defines.FT_STATE.ftsIdle           :
                        showFile = true;
                        break;
                    }
                }
            }
            if (showUploadingStatus)
            {
                statusTransferBlabla  .Text    = Resources.IDS_STATUS_UPLOADING_FILES;

                statusImageUpload.Visible  = true;
                statusImageDownload.Visible = false;
                // The file name is cleared here, and the showFile block below fills it in when the
                // event carries one.
                statusTransferFile.Text    = "";
                statusTransferOuterPanel.Visible = true;
                updateControlHeight();
                // Stopping hideOneShot cancels a hide still pending from an earlier finished or
                // error event.
                hideOneShot.Stop();
            }
            else if (showDownloadingStatus)
            {
                statusTransferBlabla  .Text    = Resources.IDS_STATUS_DOWNLOADING_FILES;

                statusImageDownload.Visible = true;
                statusImageUpload.Visible = false;
                statusTransferFile.Text    = "";
                statusTransferOuterPanel.Visible = true;
                updateControlHeight();
                hideOneShot.Stop();
            }
            // Updates the file name even while the panel is hidden; only the upload and download
            // branches above make the panel visible.
            if (showFile)
            {
                if (e.dataString != null)
                {
                    statusTransferFile    .Text    = e.dataString;

                    hideOneShot.Stop();
                }
                updateControlHeight();
            }
            // Stop then Start restarts the 500 ms countdown, because Start alone would not reset a
            // running timer; repeated finish or error events keep pushing the hide back.
            if (hideTransferPanel)
            {
                hideOneShot.Stop();
                hideOneShot.Start();
            }
        }

        /// <summary>
        /// Hides the transfer panel and shrinks the control to fit.
        /// </summary>
        private void hideOneShotTick(object sender, EventArgs e)
        {
            hideOneShot.Stop();
            statusTransferOuterPanel.Visible = false;
            updateControlHeight();
        }

        private void masterWarningStackEventAddedEvent(object sender, EventAddedArgs e)
        {
            if (InvokeRequired)
            {
                EventStack.invokeEventAdded theMethod = new EventStack.invokeEventAdded(warningStackRefEventAdded);
                this.Invoke(theMethod, new object[] { sender, e });
            }
            else 
            {
                warningStackRefEventAdded(sender, e);
            }
        }

        private void warningStackRefEventAdded(
            object sender,
            EventAddedArgs e)
        {
            // Warning additions and deletions share one 10 ms one-shot, so a run of changes
            // rebuilds the warning panel once.
            warningOneShot.Start();
        }

        private void masterWarningStackEventDeletedEvent(object sender, EventDeletedArgs e)
        {
            if (InvokeRequired)
            {
                EventStack.invokeEventDeleted theMethod = new EventStack.invokeEventDeleted(warningStackRefEventDeleted);
                this.Invoke(theMethod, new object[] { sender, e });
            }
            else 
            {
                warningStackRefEventDeleted(sender, e);
            }
        }

        private void warningStackRefEventDeleted(
            object sender,
            EventDeletedArgs e)
        {
            warningOneShot.Start();
        }

        private void warningOneShotTick(object sender, EventArgs e)
        {
            try
            {
                warningOneShot.Stop();
                updateWarningStatus();
            }
            catch {}
        }

        /// <summary>
        /// Collects up to ten warning lines, one for each warning item 0 to 9 found on the stack,
        /// in item order, using each event's first text. With no lines the panel hides and all its
        /// labels are disposed. Otherwise the panel height is 6 px at top and bottom plus one row
        /// (template height plus 4) per line, at least 48 px. With a 13 px template, one line gives
        /// 29, so 48 is used, and three lines give 63.
        /// </summary>
        public void updateWarningStatus()
        {
            List           <string>    warningLines = new List<string>();

            for (int warningItem = 0; warningItem <= 9; warningItem++)
            {
                // A negative index from findEvent means the item is not on the stack, and it is
                // skipped.
                int   warningNdx =      Master.warningStack.findEvent((MasterWarningStack.WarningItem)warningItem);
                if (warningNdx >= 0)
                {
                    warningLines.Add(Master.warningStack[warningNdx].eventTexts[0]);
                }
            }
            if (warningLines.Count == 0)
            {
                statusWarningOuterPanel.Visible = false;
                createOrDestroyLabels(warningLabels, warningLines.Count, statusWarningInnerPanel);
            }
            else
            {
                createOrDestroyLabels(warningLabels, warningLines.Count, statusWarningInnerPanel);
                for (int i = 0; i < warningLines.Count; i++)
                {
                    warningLabels[i].Text =   warningLines[i];
                }

                int requiredPixels = 6 + warningLines.Count * (statusDummyLabel.Size.Height +4) + 6;
                if (requiredPixels <   48)
                {
                    requiredPixels =   48;
                }
                statusWarningOuterPanel.Height = requiredPixels;
                statusWarningOuterPanel.Visible = true;
            }
            updateControlHeight();
        }

        /// <summary>
        /// Builds the child tree: statusParentPanel holds the headline panel and statusInfoPanel,
        /// which holds the starter, transfer and warning outer panels, each wrapping an inner panel
        /// with its icons and labels. Sizes, positions and other layout come from the resource file
        /// through ApplyResources, including statusDummyLabel, whose X and height are the template
        /// for every runtime label. Timer intervals: 250 ms for the heartbeat, 10 ms for the three
        /// update one-shots, and 500 ms before the transfer panel hides.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MasterStatusControl));
            this.statusParentPanel        = new System.Windows.Forms.Panel();
            this.statusInfoPanel          = new DevComponents.DotNetBar.PanelEx();
            this.statusWarningOuterPanel  = new System.Windows.Forms.Panel();
            this.statusWarningInnerPanel  = new DevComponents.DotNetBar.PanelEx();
            this.statusImageWarning       = new System.Windows.Forms.Panel();
            this.statusTransferOuterPanel = new System.Windows.Forms.Panel();
            this.statusTransferInnerPanel = new DevComponents.DotNetBar.PanelEx();
            this.statusTransferProgress   = new System.Windows.Forms.ProgressBar();
            this.statusTransferFile       = new System.Windows.Forms.Label();
            this.statusTransferBlabla     = new System.Windows.Forms.Label();
            this.statusImageUpload        = new System.Windows.Forms.Panel();
            this.statusImageDownload      = new System.Windows.Forms.Panel();
            this.statusStarterOuterPanel  = new System.Windows.Forms.Panel();
            this.statusStarterInnerPanel  = new DevComponents.DotNetBar.PanelEx();
            this.statusDummyLabel         = new System.Windows.Forms.Label();
            this.statusImageStopped       = new System.Windows.Forms.Panel();
            this.statusImageStarted       = new System.Windows.Forms.Panel();
            this.statusImageDisconnected  = new System.Windows.Forms.Panel();
            this.statusImageConnecting    = new System.Windows.Forms.Panel();
            this.statusImageConnected     = new System.Windows.Forms.Panel();
            this.statusImageNoProject     = new System.Windows.Forms.Panel();
            this.statusHeadlinePanel      = new DevComponents.DotNetBar.PanelEx();
            this.statusImageHeartbeat1    = new System.Windows.Forms.Panel();
            this.statusImageHeartbeat2    = new System.Windows.Forms.Panel();
            this.heartbeatTimer           = new System.Windows.Forms.Timer(this.components);
            this.starterOneShot           = new System.Windows.Forms.Timer(this.components);
            this.warningOneShot           = new System.Windows.Forms.Timer(this.components);
            this.transferOneShot          = new System.Windows.Forms.Timer(this.components);
            this.hideOneShot              = new System.Windows.Forms.Timer(this.components);
            this.statusParentPanel.SuspendLayout();
            this.statusInfoPanel.SuspendLayout();
            this.statusWarningOuterPanel.SuspendLayout();
            this.statusWarningInnerPanel.SuspendLayout();
            this.statusTransferOuterPanel.SuspendLayout();
            this.statusTransferInnerPanel.SuspendLayout();
            this.statusStarterOuterPanel.SuspendLayout();
            this.statusStarterInnerPanel.SuspendLayout();
            this.statusHeadlinePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusParentPanel
            // 
            this.statusParentPanel.Controls.Add(this.statusInfoPanel);
            this.statusParentPanel.Controls.Add(this.statusHeadlinePanel);
            resources.ApplyResources(this.statusParentPanel, "statusParentPanel");
            this.statusParentPanel.Name = "statusParentPanel";
            // 
            // statusInfoPanel
            // 
            this.statusInfoPanel.CanvasColor = System.Drawing.SystemColors.Control;
            this.statusInfoPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.statusInfoPanel.Controls.Add(this.statusWarningOuterPanel);
            this.statusInfoPanel.Controls.Add(this.statusTransferOuterPanel);
            this.statusInfoPanel.Controls.Add(this.statusStarterOuterPanel);
            resources.ApplyResources(this.statusInfoPanel, "statusInfoPanel");
            this.statusInfoPanel.Name = "statusInfoPanel";
            this.statusInfoPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.statusInfoPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.statusInfoPanel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.statusInfoPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.statusInfoPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.statusInfoPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.statusInfoPanel.Style.GradientAngle = 90;
            // 
            // statusWarningOuterPanel
            // 
            this.statusWarningOuterPanel.Controls.Add(this.statusWarningInnerPanel);
            resources.ApplyResources(this.statusWarningOuterPanel, "statusWarningOuterPanel");
            this.statusWarningOuterPanel.Name = "statusWarningOuterPanel";
            // 
            // statusWarningInnerPanel
            // 
            this.statusWarningInnerPanel.CanvasColor = System.Drawing.SystemColors.Control;
            this.statusWarningInnerPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.statusWarningInnerPanel.Controls.Add(this.statusImageWarning);
            resources.ApplyResources(this.statusWarningInnerPanel, "statusWarningInnerPanel");
            this.statusWarningInnerPanel.Name = "statusWarningInnerPanel";
            this.statusWarningInnerPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.statusWarningInnerPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.statusWarningInnerPanel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.statusWarningInnerPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.statusWarningInnerPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.statusWarningInnerPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.statusWarningInnerPanel.Style.GradientAngle = 180;
            // 
            // statusImageWarning
            // 
            resources.ApplyResources(this.statusImageWarning, "statusImageWarning");
            this.statusImageWarning.Name = "statusImageWarning";
            // 
            // statusTransferOuterPanel
            // 
            this.statusTransferOuterPanel.Controls.Add(this.statusTransferInnerPanel);
            resources.ApplyResources(this.statusTransferOuterPanel, "statusTransferOuterPanel");
            this.statusTransferOuterPanel.Name = "statusTransferOuterPanel";
            // 
            // statusTransferInnerPanel
            // 
            this.statusTransferInnerPanel.CanvasColor = System.Drawing.SystemColors.Control;
            this.statusTransferInnerPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.statusTransferInnerPanel.Controls.Add(this.statusTransferProgress);
            this.statusTransferInnerPanel.Controls.Add(this.statusTransferFile);
            this.statusTransferInnerPanel.Controls.Add(this.statusTransferBlabla);
            this.statusTransferInnerPanel.Controls.Add(this.statusImageUpload);
            this.statusTransferInnerPanel.Controls.Add(this.statusImageDownload);
            resources.ApplyResources(this.statusTransferInnerPanel, "statusTransferInnerPanel");
            this.statusTransferInnerPanel.Name = "statusTransferInnerPanel";
            this.statusTransferInnerPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.statusTransferInnerPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.statusTransferInnerPanel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.statusTransferInnerPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.statusTransferInnerPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.statusTransferInnerPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.statusTransferInnerPanel.Style.GradientAngle = 180;
            // 
            // statusTransferProgress
            // 
            resources.ApplyResources(this.statusTransferProgress, "statusTransferProgress");
            this.statusTransferProgress.Name = "statusTransferProgress";
            this.statusTransferProgress.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            // 
            // statusTransferFile
            // 
            resources.ApplyResources(this.statusTransferFile, "statusTransferFile");
            this.statusTransferFile.AutoEllipsis = true;
            this.statusTransferFile.Name = "statusTransferFile";
            // 
            // statusTransferBlabla
            // 
            resources.ApplyResources(this.statusTransferBlabla, "statusTransferBlabla");
            this.statusTransferBlabla.AutoEllipsis = true;
            this.statusTransferBlabla.Name = "statusTransferBlabla";
            // 
            // statusImageUpload
            // 
            resources.ApplyResources(this.statusImageUpload, "statusImageUpload");
            this.statusImageUpload.Name = "statusImageUpload";
            // 
            // statusImageDownload
            // 
            resources.ApplyResources(this.statusImageDownload, "statusImageDownload");
            this.statusImageDownload.Name = "statusImageDownload";
            // 
            // statusStarterOuterPanel
            // 
            this.statusStarterOuterPanel.Controls.Add(this.statusStarterInnerPanel);
            resources.ApplyResources(this.statusStarterOuterPanel, "statusStarterOuterPanel");
            this.statusStarterOuterPanel.Name = "statusStarterOuterPanel";
            // 
            // statusStarterInnerPanel
            // 
            this.statusStarterInnerPanel.CanvasColor = System.Drawing.SystemColors.Control;
            this.statusStarterInnerPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.statusStarterInnerPanel.Controls.Add(this.statusDummyLabel);
            this.statusStarterInnerPanel.Controls.Add(this.statusImageStopped);
            this.statusStarterInnerPanel.Controls.Add(this.statusImageStarted);
            this.statusStarterInnerPanel.Controls.Add(this.statusImageDisconnected);
            this.statusStarterInnerPanel.Controls.Add(this.statusImageConnecting);
            this.statusStarterInnerPanel.Controls.Add(this.statusImageConnected);
            this.statusStarterInnerPanel.Controls.Add(this.statusImageNoProject);
            resources.ApplyResources(this.statusStarterInnerPanel, "statusStarterInnerPanel");
            this.statusStarterInnerPanel.Name = "statusStarterInnerPanel";
            this.statusStarterInnerPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.statusStarterInnerPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.statusStarterInnerPanel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.statusStarterInnerPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.statusStarterInnerPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.statusStarterInnerPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.statusStarterInnerPanel.Style.GradientAngle = 180;
            // 
            // statusDummyLabel
            // 
            resources.ApplyResources(this.statusDummyLabel, "statusDummyLabel");
            this.statusDummyLabel.Name = "statusDummyLabel";
            // 
            // statusImageStopped
            // 
            resources.ApplyResources(this.statusImageStopped, "statusImageStopped");
            this.statusImageStopped.Name = "statusImageStopped";
            // 
            // statusImageStarted
            // 
            resources.ApplyResources(this.statusImageStarted, "statusImageStarted");
            this.statusImageStarted.Name = "statusImageStarted";
            // 
            // statusImageDisconnected
            // 
            resources.ApplyResources(this.statusImageDisconnected, "statusImageDisconnected");
            this.statusImageDisconnected.Name = "statusImageDisconnected";
            // 
            // statusImageConnecting
            // 
            resources.ApplyResources(this.statusImageConnecting, "statusImageConnecting");
            this.statusImageConnecting.Name = "statusImageConnecting";
            // 
            // statusImageConnected
            // 
            resources.ApplyResources(this.statusImageConnected, "statusImageConnected");
            this.statusImageConnected.Name = "statusImageConnected";
            // 
            // statusImageNoProject
            // 
            resources.ApplyResources(this.statusImageNoProject, "statusImageNoProject");
            this.statusImageNoProject.Name = "statusImageNoProject";
            // 
            // statusHeadlinePanel
            // 
            this.statusHeadlinePanel.CanvasColor = System.Drawing.SystemColors.Control;
            this.statusHeadlinePanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.statusHeadlinePanel.Controls.Add(this.statusImageHeartbeat1);
            this.statusHeadlinePanel.Controls.Add(this.statusImageHeartbeat2);
            resources.ApplyResources(this.statusHeadlinePanel, "statusHeadlinePanel");
            this.statusHeadlinePanel.Name = "statusHeadlinePanel";
            this.statusHeadlinePanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.statusHeadlinePanel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.statusHeadlinePanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.statusHeadlinePanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.statusHeadlinePanel.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Top;
            this.statusHeadlinePanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.statusHeadlinePanel.Style.GradientAngle = 90;
            this.statusHeadlinePanel.Style.MarginLeft = 4;
            // 
            // statusImageHeartbeat1
            // 
            resources.ApplyResources(this.statusImageHeartbeat1, "statusImageHeartbeat1");
            this.statusImageHeartbeat1.Name = "statusImageHeartbeat1";
            // 
            // statusImageHeartbeat2
            // 
            resources.ApplyResources(this.statusImageHeartbeat2, "statusImageHeartbeat2");
            this.statusImageHeartbeat2.Name = "statusImageHeartbeat2";
            // 
            // heartbeatTimer
            // 
            this.heartbeatTimer.Interval = 250;
            this.heartbeatTimer.Tick += new System.EventHandler(this.heartbeatTimerTick);
            // 
            // starterOneShot
            // 
            this.starterOneShot.Interval = 10;
            this.starterOneShot.Tick += new System.EventHandler(this.starterOneShotTick);
            // 
            // warningOneShot
            // 
            this.warningOneShot.Interval = 10;
            this.warningOneShot.Tick += new System.EventHandler(this.warningOneShotTick);
            // 
            // transferOneShot
            // 
            this.transferOneShot.Interval = 10;
            this.transferOneShot.Tick += new System.EventHandler(this.transferOneShotTick);
            // 
            // hideOneShot
            // 
            this.hideOneShot.Interval = 500;
            this.hideOneShot.Tick += new System.EventHandler(this.hideOneShotTick);
            // 
            // MasterStatusControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.statusParentPanel);
            this.Name = "MasterStatusControl";
            this.statusParentPanel.ResumeLayout(false);
            this.statusInfoPanel.ResumeLayout(false);
            this.statusWarningOuterPanel.ResumeLayout(false);
            this.statusWarningInnerPanel.ResumeLayout(false);
            this.statusTransferOuterPanel.ResumeLayout(false);
            this.statusTransferInnerPanel.ResumeLayout(false);
            this.statusStarterOuterPanel.ResumeLayout(false);
            this.statusStarterInnerPanel.ResumeLayout(false);
            this.statusStarterInnerPanel.PerformLayout();
            this.statusHeadlinePanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
