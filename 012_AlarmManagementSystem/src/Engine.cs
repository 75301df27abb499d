/*
 * Holds the alarm engine's run state and the single background thread, named "AMS Engine", that
 * runs TheEngine. The constructor builds that thread with a below-normal priority, an MTA
 * apartment and a UI culture read from the registry, but does not start it. StartEngine reloads
 * the configuration, resets timers and flags, and starts the thread, or builds a new one once the
 * old thread has stopped. StopEngine clears the running flag and closes every server client and
 * the serial port. AbortEngine aborts the thread outright. The public flag properties let other
 * code read and set request flags on the engine.
 */
using IGSS;
using System.Threading;
using Utility;
using System;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Globalization;
using AlarmManagementSystem.Properties;
using System.Collections.Generic;
using System.Reflection;
using Calendar;

namespace AlarmManagementSystem
{
    partial class Engine
    {
        /// <summary>
        /// Static, so it is shared by every Engine instance; each constructor call replaces it, and
        /// sleep joins whichever thread it holds.
        /// </summary>
        private static Thread AMSThread;
        private MainForm TheForm;
        private DateTime startTime;
        private DateTime lastAlarmCheck;
        private DateTime lastCurrentAlarmsCheck;
        private DateTime lastCalendarCheck;
        private DateTime nextCalendarUpdate;
        /// <summary>
        /// Seconds between alarm checks, copied from CheckAlarmsEvery on every start or restart.
        /// </summary>
        private int secInterval;
        private int checkMessageInterval;
        private bool reloadConfProcess = false;
        private bool processDelayedAlarm = false;
        /// <summary>
        /// running is the state IsEngineActive reports, while started records whether Start has
        /// been called on the current AMSThread, so the same thread is never started twice.
        /// </summary>
        private bool running;
        private bool started;
        private bool remove;
        private bool sendOperatorMessages = false;
        private bool sendDailyMessage = false;
        private bool sendDailyMessageOp = false;
        private bool changeCalendars = false;
        private bool modemErrorStateSend = false;
        private int alarmRound = 0;
        private bool deletingOldSms = false;
        private bool updateNotifierActive = false;
        private bool updateCalendarObjects = false;
        private bool useModem;
        private bool useEmail = false;
        private bool handleSmsAlarms = false;

        private Configuration theCfg;
        private bool pleaseHandleServerAcknowledge = false;

        private List<IGSSServer> theServers;
        private List<ALREC_AMS> theAlarms;
        private SmsAlarmList<SmsAlarm> theSmsAlarms;

        public bool ReloadConfProcess
        {
            get { return reloadConfProcess; }
            set { reloadConfProcess = value; }
        }

        public bool ChangeCalendars
        {
            get { return changeCalendars; }
            set { changeCalendars = value; }
        }

        public bool UpdateCalendarObjects
        {
            get { return updateCalendarObjects; }
            set { updateCalendarObjects = value; }
        }

        public void resetAlarmRound()
        {
            alarmRound = 0;
        }
        public bool Remove
        {
            get { return remove; }
            set { remove = value; }
        }

        public bool SendOperatorMessages
        {
            get { return sendOperatorMessages; }
            set { sendOperatorMessages = value; }
        }
        public bool SendDailyMessage
        {
            get { return sendDailyMessage; }
            set { sendDailyMessage = value; }
        }
        public bool SendDailyMessageOp
        {
            get { return sendDailyMessageOp; }
            set { sendDailyMessageOp = value; }
        }

        /// <summary>
        /// Write-only: outside code can raise the request but cannot read it back.
        /// </summary>
        public bool PleaseHandleServerAcknowledge
        {
            set { pleaseHandleServerAcknowledge = value; }
        }
        internal List<ALREC_AMS> TheAlarms
        {
            get { return theAlarms; }
            set { theAlarms = value; }
        }

        public List<IGSSServer> TheServers
        {
            get { return theServers; }
            set { theServers = value; }
        }
        /// <summary>
        /// Joins the engine thread with a timeout. Called from that thread itself, the join cannot
        /// finish, so the call simply waits the full milisec.
        /// </summary>
        public static void sleep(int milisec)
        {
            AMSThread.Join(milisec);
        }
        bool init = true;
        public Engine(MainForm mainForm)
        {
            TheForm = mainForm;
            theCfg = TheForm.getConguration();
            checkMessageInterval = 30;
            CultureInfo ci = new CultureInfo(ModifyRegistry.getLanguage());

            // Only created here; the thread first runs when StartEngine calls Start.
            AMSThread = new Thread(TheEngine);
            AMSThread.CurrentUICulture = ci;
            AMSThread.Priority = System.Threading.ThreadPriority.BelowNormal;
            AMSThread.Name = "AMS Engine";
            AMSThread.SetApartmentState(ApartmentState.MTA); // must be

            IGSSServer.InitStatics(mainForm);
        }

        /// <summary>
        /// Calling this method will start the AMS Engine
        /// </summary>
        public bool StartEngine()
        {
            // Covers a thread that is still Unstarted (first start) or already running. With
            // started true, the call only resets the timers and logs a new start, then returns
            // true without calling Start again.
            if (AMSThread != null && AMSThread.ThreadState != ThreadState.Stopped)
            {
                theCfg = TheForm.getConguration();
                secInterval = theCfg.CheckAlarmsEvery;
                startTime = DateTime.Now;

                // Both checks are pushed into the future. With CheckAlarmsEvery = 10,
                // lastAlarmCheck becomes now + 15 s, and lastCurrentAlarmsCheck is always now + 50
                // s.
                lastAlarmCheck = DateTime.Now.AddSeconds(secInterval + 5);
                lastCurrentAlarmsCheck = DateTime.Now.AddSeconds(50);

                theCfg.ActiveSince = startTime;
                theCfg.ActiveTime = TimeSpan.FromTicks(0);

                useModem = theCfg.SmsSenderActive;
                useEmail = theCfg.EmailSenderActive;

                running = true;
                init = true;
                updateNotifierActive = true;
                updateCalendarObjects = true;
                Version assName = Assembly.GetExecutingAssembly().GetName().Version;
                TheForm.addLogEntry(Resources.AlarmMonitorStarted_ + secInterval + Resources._sec + " " + Resources.Version + ": " + assName + ".", null);
                Program.Log.logEvent(SEVERITY.SEV_INFORMATIONAL, 0, "Alarm monitoring started. Check interval: " + secInterval + " sec. " + Resources.Version + ": " + assName + ".");
                if (!started)
                {
                    AMSThread.Start();
                    started = true;
                }
                
                return true;
            }
            else if (AMSThread.ThreadState == ThreadState.Stopped)
            {
                theCfg = TheForm.getConguration();
                secInterval = theCfg.CheckAlarmsEvery;
                startTime = DateTime.Now;

                theCfg.ActiveSince = startTime;
                theCfg.ActiveTime = TimeSpan.FromTicks(0);

                useModem = theCfg.SmsSenderActive;
                useEmail = theCfg.EmailSenderActive;

                running = true;
                init = true;
                updateNotifierActive = true;
                updateCalendarObjects = true;

                AMSThread = new Thread(TheEngine);
                // Cleared so that the check below always starts the new thread.
                started = false;
                AMSThread.Priority = System.Threading.ThreadPriority.BelowNormal;
                AMSThread.Name = "AMS Engine";
                TheForm.addLogEntry(Resources.AlarmMonitorRestarted_ + secInterval + Resources._sec, null);
                Program.Log.logEvent(SEVERITY.SEV_INFORMATIONAL, 0, "Alarm monitoring restarted. Check interval: " + secInterval + Resources._sec);
                if (!started)
                {
                    AMSThread.Start();
                    started = true;
                }
            }
            // The restart branch also ends here, so a successful restart returns false; only the
            // first branch returns true.
            return false;
        }

        /// <summary>
        /// Calling this method will stop the AMS Engine
        /// </summary>
        public bool StopEngine()
        {
            // The thread ended without StopEngine being called, so this branch logs that and
            // resets ActiveTime. Execution then falls through: IsAlive is false, so the else
            // branch closes the server clients and the method returns false.
            if (AMSThread.ThreadState == ThreadState.Stopped)
            {
                TheForm.addLogEntry(Resources.AlarmMonitorAlreadyStopped, null);
                Program.Log.logEvent(SEVERITY.SEV_INFORMATIONAL, 0, "Alarm monitoring was already stopped, due to an error. Inspect this logfile.");
                TheForm.getConguration().ActiveTime = TimeSpan.FromTicks(0);
                running = false;
                started = false;
                AMSThread.Abort();
            }
            // Normal stop: the notifier message goes out before running is cleared. The thread is
            // neither joined nor aborted here; clearing running is the only change made to it.
            if (AMSThread != null && AMSThread.IsAlive)
            {
                SendNotifierActiveMessage(0);
                running = false;
                TheForm.addLogEntry(Resources.AlarmMonitorStopped, null);
                Program.Log.logEvent(SEVERITY.SEV_INFORMATIONAL, 0, "Alarm monitoring stopped.");
                TheForm.getConguration().ActiveTime = TimeSpan.FromTicks(0);
                if (theServers != null)
                {
                    foreach (IGSSServer ic in theServers)
                    {
                        ic.CloseClient();
                    }
                }
                // Closes the modem port as well, so the next start begins without that port left
                // open.
                SmsSender.CloseSerialPortOnEngineStop();
                return true;
            }
            else if (theServers != null)
            {
                foreach (IGSSServer ic in theServers)
                {
                    ic.CloseClient();
                }
            }
            return false;
        }

        /// <summary>
        /// Calling this method will shut down the AMS Engine hard.
        /// </summary>
        public void AbortEngine()
        {
            // The flags are cleared first, so IsEngineActive reports false and the next
            // StartEngine calls Start again.
            running = false;
            started = false;
            AMSThread.Abort();
        }

        /// <summary>
        /// Returns true if the Engine is running and false if not
        /// </summary>
        public bool IsEngineActive()
        {
            // Reports the requested state, not the thread's real state; IsThreadActive can still
            // be true briefly after a stop.
            return running;
        }

        /// <summary>
        /// Returns true if the Thread is running and false if not
        /// </summary>
        public bool IsThreadActive()
        {
            return AMSThread.IsAlive;
        }
    }
}
