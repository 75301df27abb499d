/*
 * Keeps one runtime's state and current action in two fields that only setState and setAction
 * change, and each change raises its event. Starting marks the core applications running in the
 * shared application status table under this process's id. Stopping kills the process of every
 * running entry by its stored id and clears the entry, and launchOneApp and killOneApp do the same
 * for single applications. A one-second timer polls the same table, clears entries whose process
 * has died and reports the data collector's load state. loadRegistrySettings has to run before the
 * operator-station checks mean anything, and Dispose stops the timer.
 */
namespace IGSS
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Starts, stops and restarts the runtime of the attached project and launches and ends its
    /// applications. It keeps its state (stopped, core started, started) and what it is doing
    /// (idle, starting, stopping), and reports progress through its events. The runtime's core
    /// (data collector, logging, data server) is the runtime host, marked running in the
    /// application status table; the applications are the suite's programs in the work folder.
    /// </summary>
    public class Starter : IDisposable
    {
        /// <summary>
        /// STARTED_CORE is only passed through inside startIGSS; it and STARTED both count as
        /// started for every query below, since those queries only compare against STOPPED.
        /// </summary>
        public enum STARTERSTATE { STOPPED, STARTED_CORE, STARTED }
        /// <summary>
        /// STARTING_APPS is entered only by a full start, and the same call replaces it with IDLE.
        /// </summary>
        public enum STARTERACTION { IDLE, STARTING_CORE, STARTING_APPS, STOPPING }
        /// <summary>
        /// DESIGN_READONLY has the same value as READONLY, so the two cannot be told apart once
        /// stored.
        /// </summary>
        public enum LAUNCHMODE { RUNTIME, DESIGN, READONLY, DESIGN_READONLY = READONLY }
        public enum NOTIFICATIONTYPE { NOTIFICATION, STARTING_APP, APP_STARTED, TERMINATING_APP, APP_TERMINATED, START_FAILED, TERMINATE_FAILED, ERROR }

        public class ActionChangeEventArgs : EventArgs
        {
            public STARTERACTION oldAction, newAction;
        }
        public class StateChangeEventArgs : EventArgs
        {
            public STARTERSTATE oldState, newState;
        }
        public class NetStateChangeEventArgs : EventArgs
        {
            public Defines.NET_STATES oldState, newState;
        }
        public class NotificationEventArgs : EventArgs
        {
            public NOTIFICATIONTYPE notificationType;
            public string notificationText;
        }
        /// <summary>
        /// notify creates this subclass whenever an error text is given, so handlers can test the
        /// argument type or errorText to tell warnings from plain notices.
        /// </summary>
        public class ErrorEventArgs : NotificationEventArgs
        {
            public string errorText;
        }
        public class FileTransferEventArgs : EventArgs
        {
            public Defines.FT_STATE transferState;
            public string dataString;
        }
        public class ComStateChangedEventArgs : EventArgs
        {
            public Defines.START_COM_RESULT oldState, newState;
        }
        public class HeartbeatEventArgs : EventArgs
        {
        }

        public delegate void invokeStarted(object sender, EventArgs e);
        public delegate void invokeStopping(object sender, EventArgs e);
        public delegate void invokeActionChanged(object sender, ActionChangeEventArgs e);
        public delegate void invokeStateChanged(object sender, StateChangeEventArgs e);
        public delegate void invokeNetStateChanging(object sender, NetStateChangeEventArgs e);
        public delegate void invokeNetStateChanged(object sender, NetStateChangeEventArgs e);
        public delegate void invokeNotification(object sender, NotificationEventArgs e);
        public delegate void invokeFileTransfer(object sender, FileTransferEventArgs e);
        public delegate void invokeComStateChange(object sender, ComStateChangedEventArgs e);
        public delegate void invokeHeartbeat(object sender, HeartbeatEventArgs e);

        public event EventHandler<EventArgs> StartedEvent;
        public event EventHandler<EventArgs> StoppingEvent;
        public event EventHandler<ActionChangeEventArgs> ActionChangedEvent;
        public event EventHandler<StateChangeEventArgs> StateChangedEvent;
        public event EventHandler<NetStateChangeEventArgs> NetStateChangingEvent;
        public event EventHandler<NetStateChangeEventArgs> NetStateChangedEvent;
        public event EventHandler<NotificationEventArgs> NotificationEvent;
        public event EventHandler<FileTransferEventArgs> FileTransferEvent;
        public event EventHandler<ComStateChangedEventArgs> ComStateChangedEvent;
        public event EventHandler<HeartbeatEventArgs> HeartbeatEvent;

        private readonly comCB com;
        private readonly SysCon syscon;
        private readonly dbglog dbg;
        /// <summary>
        /// Together with action, this is the only state the queries below read; both change only
        /// through setState and setAction, which raise the matching events.
        /// </summary>
        private STARTERSTATE state = STARTERSTATE.STOPPED;
        private STARTERACTION action = STARTERACTION.IDLE;
        /// <summary>
        /// operatorStation stays false until loadRegistrySettings runs, so the single-user-backup
        /// checks refuse until then; basicMode and singleUserBackup record the options of the last
        /// start.
        /// </summary>
        private bool basicMode, singleUserBackup, operatorStation;
        private Defines.NET_STATES currentNetState;
        /// <summary>
        /// DateTime.MaxValue means not connecting: operatorConnectTimeout then computes a negative
        /// elapsed time, which can never exceed the timeout.
        /// </summary>
        private DateTime connectingSince = DateTime.MaxValue;
        /// <summary>
        /// Used until loadRegistrySettings reads the machine setting, which itself falls back to
        /// 60.
        /// </summary>
        private int connectTimeoutSeconds = 60;
        /// <summary>
        /// This is the last value reported by ComStateChangedEvent. It starts at the enum's zero
        /// value, so the first tick after the data collector is marked running reports a change.
        /// </summary>
        private Defines.START_COM_RESULT comState;
        /// <summary>
        /// A System.Threading.Timer calls heartbeatTick on a thread-pool thread, so the heartbeat,
        /// application and com-state events arrive off the UI thread.
        /// </summary>
        private System.Threading.Timer heartbeat;

        /// <summary>The runtime's core, started first and stopped last.</summary>
        private static readonly IGSSAPPID[] coreApps = { IGSSAPPID.DC, IGSSAPPID.GENHDM, IGSSAPPID.DATASERVER };

        public Starter(comCB com, SysCon syscon, dbglog dbg)
        {
            this.com = com;
            this.syscon = syscon;
            this.dbg = dbg;
            // Takes the network state the shared block already holds, so the first changeNetState
            // reports a real old state.
            currentNetState = (Defines.NET_STATES)com.snifState;
            // The first tick comes after 1 s, then one every second until Dispose.
            heartbeat = new System.Threading.Timer(heartbeatTick, null, 1000, 1000);
        }

        public void Dispose()
        {
            // Nulling the field makes a second Dispose do nothing.
            if (heartbeat != null)
            {
                heartbeat.Dispose();
                heartbeat = null;
            }
        }

        public void loadRegistrySettings()
        {
            operatorStation = sharedMem.bIsOperator();
            // Read from the local machine hive; 60 s when the value is absent.
            connectTimeoutSeconds = reg.myGetPrivateProfileInt("IGSS", "OperatorConnectTimeout", 60, reg.REGDEST.LOCALMACHINE);
        }

        #region state
        public STARTERSTATE starterState() { return state; }
        public STARTERACTION starterAction() { return action; }
        public bool isStarted() { return state != STARTERSTATE.STOPPED; }
        public bool isStopped() { return state == STARTERSTATE.STOPPED; }
        public bool isStopping() { return action == STARTERACTION.STOPPING; }
        public bool isStartedAndIdle() { return isStarted() && action == STARTERACTION.IDLE; }
        public bool isStoppedAndIdle() { return isStopped() && action == STARTERACTION.IDLE; }
        /// <summary>
        /// Any starting action counts as well, so callers can act on a runtime that is still coming
        /// up.
        /// </summary>
        public bool isStartedAndIdleOrStarting() { return isStartedAndIdle() || action == STARTERACTION.STARTING_CORE || action == STARTERACTION.STARTING_APPS; }
        public bool isStoppedAndIdleOrStopping() { return isStoppedAndIdle() || isStopping(); }
        public bool inBasicMode() { return isStarted() && basicMode; }
        public bool runningAsSingleUserBackup() { return isStarted() && singleUserBackup; }
        public bool canStart() { return isStoppedAndIdle(); }
        public bool canStartBasic() { return isStoppedAndIdle(); }
        public bool canStartAsSingleUserBackup() { return isStoppedAndIdle() && operatorStation; }
        /// <summary>
        /// A stop is allowed while a start is in progress, but not during another stop.
        /// </summary>
        public bool canStop() { return isStarted() && !isStopping(); }
        public bool canRestart() { return isStartedAndIdle(); }
        public bool canRestartAsSingleUserBackup() { return isStartedAndIdle() && operatorStation; }

        public Defines.NET_STATES netState() { return currentNetState; }

        /// <summary>An operator station that has tried to reach its server longer than the set timeout.</summary>
        public bool operatorConnectTimeout()
        {
            // Example: with the default 60 s, this turns true only once more than 60 s have passed
            // since the first connecting state; on stations that are not operator stations it is
            // always false.
            return operatorStation && (DateTime.Now - connectingSince).TotalSeconds > connectTimeoutSeconds;
        }

        public void changeNetState(Defines.NET_STATES newState)
        {
            // The argument is built before the assignment, so both events carry the previous state
            // in oldState, and handlers of the changing event still see the old value through
            // netState().
            NetStateChangeEventArgs e = new NetStateChangeEventArgs() { oldState = currentNetState, newState = newState };
            if (NetStateChangingEvent != null) NetStateChangingEvent(this, e);
            currentNetState = newState;
            // Both connecting states share one start time: moving from CONNECTING to
            // CONNECTING_RUNNING keeps the first time, so the timeout runs from the first
            // connecting state, and any other state resets it.
            bool connecting = newState == Defines.NET_STATES.CONNECTING || newState == Defines.NET_STATES.CONNECTING_RUNNING;
            if (!connecting)
                connectingSince = DateTime.MaxValue;
            else if (connectingSince == DateTime.MaxValue)
                connectingSince = DateTime.Now;
            if (NetStateChangedEvent != null) NetStateChangedEvent(this, e);
        }

        /// <summary>Transfer progress from the data collector: the state in dwData, the file name in lpData.</summary>
        public void fileTransferMessage(Win32.COPYDATASTRUCT cp)
        {
            FileTransferEventArgs e = new FileTransferEventArgs();
            // dwData is pointer-sized but carries the state number, which is narrowed to an int.
            e.transferState = (Defines.FT_STATE)cp.dwData.ToInt32();
            // The string is read as ANSI up to its terminating zero; an empty or missing buffer
            // gives null rather than an empty string.
            e.dataString = (cp.cbData > 0 && cp.lpData != IntPtr.Zero) ? Marshal.PtrToStringAnsi(cp.lpData) : null;
            if (FileTransferEvent != null) FileTransferEvent(this, e);
        }

        private void setAction(STARTERACTION newAction)
        {
            // The old value is captured before the change; the event is raised even when the new
            // action equals the current one.
            ActionChangeEventArgs e = new ActionChangeEventArgs() { oldAction = action, newAction = newAction };
            action = newAction;
            if (ActionChangedEvent != null) ActionChangedEvent(this, e);
        }

        private void setState(STARTERSTATE newState)
        {
            // As in setAction, oldState is captured first and the event fires even when the state
            // does not change.
            StateChangeEventArgs e = new StateChangeEventArgs() { oldState = state, newState = newState };
            state = newState;
            if (StateChangedEvent != null) StateChangedEvent(this, e);
        }

        private void notify(NOTIFICATIONTYPE type, string text, string error)
        {
            // When an error is given, the log entry becomes a warning with the error text appended
            // after a colon.
            dbg.logEvent(error == null ? SEVERITY.INFORMATIONAL : SEVERITY.WARNING, LOGLEVEL.DBG_1, error == null ? text : text + ": " + error);
            NotificationEventArgs e = error == null ? new NotificationEventArgs() : new ErrorEventArgs() { errorText = error };
            e.notificationType = type;
            e.notificationText = text;
            if (NotificationEvent != null) NotificationEvent(this, e);
        }

        /// <summary>
        /// Watches the started runtime once a second: applications that ended are marked stopped, a change of
        /// the loaded bit of the data collector raises ComStateChangedEvent, and HeartbeatEvent ticks.
        /// </summary>
        private void heartbeatTick(object o)
        {
            // Nothing is checked while stopped, so no events, not even HeartbeatEvent, are raised
            // then.
            if (isStopped())
                return;
            try
            {
                // Both bounds are inclusive, so MAXAPPIDS itself is checked.
                for (int i = (int)IGSSAPPID.FIRSTAPP; i <= (int)IGSSAPPID.MAXAPPIDS; i++)
                {
                    APPSTATUS st = com.appStatus[i];
                    // The master is skipped. Any other entry still flagged loaded whose process id
                    // no longer names a live process is cleared, so an application that ended
                    // shows stopped within about a second.
                    if (i != (int)IGSSAPPID.MASTER && st.bAppLoaded == APPSTATE.SET && !isProcessAlive(st.pid))
                        clearAppStatus((IGSSAPPID)i);
                }
                // Only two values occur: COM_LOADED while the data collector runs, and zero
                // otherwise.
                Defines.START_COM_RESULT newComState = isStarted() && isAppRunning(IGSSAPPID.DC) ? Defines.START_COM_RESULT.COM_LOADED : 0;
                if (newComState != comState)
                {
                    ComStateChangedEventArgs e = new ComStateChangedEventArgs() { oldState = comState, newState = newComState };
                    comState = newComState;
                    if (ComStateChangedEvent != null) ComStateChangedEvent(this, e);
                }
                if (HeartbeatEvent != null) HeartbeatEvent(this, new HeartbeatEventArgs());
            }
            catch (Exception ex)
            {
                // Catching here keeps the timer alive, since an exception escaping a timer
                // callback would end the process.
                dbg.logException(dbglog.LOG_FLAGS.INFO, ex, "Starter heartbeat failed", new object[0]);
            }
        }
        #endregion

        #region start and stop
        /// <summary>
        /// Starts the runtime's core; a full start (not basic mode) then goes on to its applications,
        /// which the users launch from the ribbon. A runtime started in basic mode can be started fully.
        /// </summary>
        public void startIGSS(bool basicMode, bool singleUserBackup, bool showProgress)
        {
            // Example: a runtime that is stopped and idle proceeds. A runtime started in basic
            // mode proceeds when basicMode is false, which turns it into a full start. A runtime
            // started in basic mode with basicMode true, or one started fully, returns at once.
            if (!canStart() && (basicMode || !inBasicMode()))
                return;
            // Recorded before any event below, so handlers that call inBasicMode already see the
            // new mode.
            this.basicMode = basicMode;
            this.singleUserBackup = singleUserBackup;
            setAction(STARTERACTION.STARTING_CORE);
            foreach (IGSSAPPID appId in coreApps)
            {
                string name = sharedMem.getApplicationLongName(appId);
                notify(NOTIFICATIONTYPE.STARTING_APP, name + "...", null);
                // Core applications are marked running under this process's own id, so they count
                // as alive for as long as the host runs and killOneApp never kills them.
                setAppStatus(appId, Process.GetCurrentProcess().Id);
                notify(NOTIFICATIONTYPE.APP_STARTED, name, null);
            }
            // STARTED_CORE is announced before STARTED, so StateChangedEvent fires twice in a row
            // on every start.
            setState(STARTERSTATE.STARTED_CORE);
            // The apps phase only changes the action; nothing is launched here, and the runtime
            // reaches STARTED in either mode.
            if (!basicMode)
                setAction(STARTERACTION.STARTING_APPS);
            setState(STARTERSTATE.STARTED);
            setAction(STARTERACTION.IDLE);
            if (StartedEvent != null) StartedEvent(this, EventArgs.Empty);
        }

        /// <summary>Stops the runtime: every running application of the station but the master ends, then the core.</summary>
        public void stopIGSS(bool showProgress)
        {
            if (!canStop())
                return;
            // Raised before the action or state changes.
            if (StoppingEvent != null) StoppingEvent(this, EventArgs.Empty);
            setAction(STARTERACTION.STOPPING);
            // Walks ids downward from MAXAPPIDS to FIRSTDRIVER, skipping the master and anything
            // not running; ids below FIRSTDRIVER are not visited.
            for (int i = (int)IGSSAPPID.MAXAPPIDS; i >= (int)IGSSAPPID.FIRSTDRIVER; i--)
            {
                IGSSAPPID appId = (IGSSAPPID)i;
                if (appId != IGSSAPPID.MASTER && isAppRunning(appId))
                    killOneApp(appId);
            }
            // The state becomes STOPPED even when a kill failed and left that application's status
            // set.
            setState(STARTERSTATE.STOPPED);
            setAction(STARTERACTION.IDLE);
        }

        public void restartIGSS(bool singleUserBackup, bool showProgress)
        {
            // The mode is read before stopping. stopIGSS does nothing when a stop is not allowed,
            // and startIGSS then proceeds only if its own guard passes.
            bool wasBasic = basicMode;
            stopIGSS(showProgress);
            startIGSS(wasBasic, singleUserBackup, showProgress);
        }
        #endregion

        #region applications
        public static string getApplicationLongName(comCB com, IGSSAPPID appId)
        {
            return sharedMem.getApplicationLongName(appId);
        }

        private static bool isProcessAlive(int pid)
        {
            // Zero, the value of a cleared entry, and negative ids count as dead without asking
            // the system.
            if (pid <= 0)
                return false;
            try
            {
                // GetProcessById throws when no process has the id; that, like any other failure,
                // reads as not alive.
                return !Process.GetProcessById(pid).HasExited;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// The flags are set in the order loaded, initialised, active, and clearAppStatus undoes
        /// them in reverse; the pid is written last.
        /// </summary>
        private void setAppStatus(IGSSAPPID appId, int pid)
        {
            comCB.SetAppStatusLoaded(appId, DRVID.DEFAULT, APPSTATE.RUNNING);
            comCB.SetAppStatusInitialised(appId, DRVID.DEFAULT, IntPtr.Zero, APPSTATE.RUNNING);
            comCB.SetAppStatusActive(appId, DRVID.DEFAULT, APPSTATE.RUNNING);
            com.appStatus[(int)appId].pid = pid;
        }

        private void clearAppStatus(IGSSAPPID appId)
        {
            comCB.SetAppStatusActive(appId, DRVID.DEFAULT, APPSTATE.CLEAR);
            comCB.SetAppStatusInitialised(appId, DRVID.DEFAULT, IntPtr.Zero, APPSTATE.CLEAR);
            comCB.SetAppStatusLoaded(appId, DRVID.DEFAULT, APPSTATE.CLEAR);
            com.appStatus[(int)appId].pid = 0;
        }

        public bool isAppRunning(IGSSAPPID appId)
        {
            APPSTATUS st = com.appStatus[(int)appId];
            // The loaded flag and a live process are both required, so a stale flag alone does not
            // count as running.
            return st.bAppLoaded == APPSTATE.SET && isProcessAlive(st.pid);
        }

        public bool hasAppWindow(IGSSAPPID appId)
        {
            return isAppRunning(appId) && com.appStatus[(int)appId].hWnd != IntPtr.Zero;
        }

        public bool isAppVisible(IGSSAPPID appId)
        {
            return hasAppWindow(appId) && Win32.IsWindowVisible(com.appStatus[(int)appId].hWnd);
        }

        public void makeAppHidden(IGSSAPPID appId)
        {
            if (hasAppWindow(appId))
                Win32.ShowWindow(com.appStatus[(int)appId].hWnd, Win32.WindowShowStyle.Hide);
        }

        public void makeAppVisible(IGSSAPPID appId)
        {
            if (hasAppWindow(appId))
                Win32.ShowWindow(com.appStatus[(int)appId].hWnd, Win32.WindowShowStyle.Show);
        }

        /// <summary>
        /// Starts one application and waits up to 10 s for it to show in the status table. Core
        /// applications are the runtime host's own and are marked running again.
        /// </summary>
        public bool launchOneApp(IGSSAPPID appId)
        {
            string name = sharedMem.getApplicationLongName(appId);
            notify(NOTIFICATIONTYPE.STARTING_APP, name + "...", null);
            // Core applications are not started as processes; they are only marked running again
            // under this process's id.
            if (Array.IndexOf(coreApps, appId) >= 0)
            {
                setAppStatus(appId, Process.GetCurrentProcess().Id);
            }
            else
            {
                // Without a project there is nothing to start, and false is returned without any
                // notification.
                if (Master.currentProject == null)
                    return false;
                Master.currentProject.doStartApp(appId, LAUNCHMODE.RUNTIME);
                // Polls every 100 ms, up to 100 times, so about 10 s at most; the loop ends early
                // once the status shows the application running.
                for (int i = 0; i < 100 && !isAppRunning(appId); i++)
                    System.Threading.Thread.Sleep(100);
            }
            if (!isAppRunning(appId))
            {
                notify(NOTIFICATIONTYPE.START_FAILED, name, Properties.Resources.IDS_ERROR_UNABLE_TO_START_APPLICATION);
                return false;
            }
            notify(NOTIFICATIONTYPE.APP_STARTED, name, null);
            return true;
        }

        /// <summary>Ends one application: its process is killed and its status cleared.</summary>
        public bool killOneApp(IGSSAPPID appId)
        {
            string name = sharedMem.getApplicationLongName(appId);
            notify(NOTIFICATIONTYPE.TERMINATING_APP, name, null);
            // The id comes from the status table. A cleared entry holds 0, which isProcessAlive
            // treats as dead, so for such an entry only the status is cleared.
            int pid = com.appStatus[(int)appId].pid;
            try
            {
                if (pid != Process.GetCurrentProcess().Id && isProcessAlive(pid))
                {
                    Process p = Process.GetProcessById(pid);
                    p.Kill();
                    // Waits up to 5 s; the status is cleared afterwards whether or not the process
                    // has exited by then.
                    p.WaitForExit(5000);
                }
            }
            catch (Exception ex)
            {
                // When the kill fails, the status entry is left unchanged and false is returned.
                notify(NOTIFICATIONTYPE.TERMINATE_FAILED, name, ex.Message);
                return false;
            }
            clearAppStatus(appId);
            notify(NOTIFICATIONTYPE.APP_TERMINATED, name, null);
            return true;
        }

        public bool createMiniDumpForApplication(IGSSAPPID appId, out string fileCreated)
        {
            // Uses the pid from the status table, which is 0 once the entry has been cleared.
            return dbg.createProcessMiniDumpDefaults(appId, com.appStatus[(int)appId].pid, MINIDUMP_DETAILS.MINIMAL, out fileCreated);
        }
        #endregion
    }
}
