/*
 * Runs the engine as one endless loop on its own thread. Each half-second pass polls the servers
 * when due (checkServers), which adds alarms to the form's list and ends them. handleAlarms then
 * walks that list and moves each alarm's MessageState forward, using getReceivers to choose
 * operators and sendMessage to deliver. handleModem turns incoming SMS into commands. Removals
 * from the form's alarm list go through Invoke, and the ListID sets below make each message go out
 * at most once per alarm.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Threading;
using Calendar;
using IGSS;
using AlarmManagementSystem.Properties;

namespace AlarmManagementSystem
{
    /// <summary>
    /// The engine's thread: polls the data servers for alarms and hands them to the main form,
    /// sends the alarm, callback, acknowledged and ended messages to the operators on duty by mail
    /// (and by SMS where the licence has the SMS module), raises the server-down alarm, and reads
    /// the SMS commands that the modem received.
    /// </summary>
    partial class Engine
    {
        /// <summary>
        /// ListIDs of alarms whose backup callback has gone out, so each alarm gets at most one;
        /// entries are only ever added.
        /// </summary>
        private readonly HashSet<long> callbackSent = new HashSet<long>();
        // the alarms whose alarm message went out: acknowledging in the alarm log resets FirstSent
        private readonly HashSet<long> alarmSent = new HashSet<long>();
        // alarms removed in the alarm log, kept out until the server ends them
        private readonly List<ALREC_AMS> removedAlarms = new List<ALREC_AMS>();
        private DateTime lastSmsCheck = DateTime.MinValue;
        private int requestCount;

        /// <summary>
        /// The thread stays after a stop and idles until StartEngine sets running again; each start
        /// asks it (init, updateNotifierActive) to reload the lists, report the notifier active and
        /// set the modem up.
        /// </summary>
        private void TheEngine()
        {
            // The loop never returns. Clearing running only pauses it, and the flag is checked
            // every 500 ms.
            while (true)
            {
                if (!running)
                {
                    Thread.Sleep(500);
                    continue;
                }
                try
                {
                    if (updateNotifierActive)
                    {
                        SendNotifierActiveMessage(1);
                        updateNotifierActive = false;
                    }
                    if (init)
                    {
                        theAlarms = TheForm.getAlarmList();
                        theSmsAlarms = TheForm.getSmsAlarmList();
                        init = false;
                        if (useModem && Configuration.licenseSMSs)
                            SmsSender.InitializeModem(TheForm);
                    }
                    // lastAlarmCheck holds the next due time, so with secInterval 10 the servers
                    // are polled at most every 10 seconds while handleAlarms still runs each pass.
                    // Polling is skipped while a configuration reload is in progress.
                    if (!reloadConfProcess && DateTime.Now >= lastAlarmCheck)
                    {
                        lastAlarmCheck = DateTime.Now.AddSeconds(secInterval);
                        checkServers();
                    }
                    TheForm.getConguration().ActiveTime = DateTime.Now - startTime;
                    handleAlarms();
                    if (useModem && Configuration.licenseSMSs)
                        handleModem();
                    if (changeCalendars)
                        TheForm.changeCalendarsFromThread(this, null);
                }
                catch (ThreadAbortException)
                {
                    // An abort is rethrown so it ends the thread. Any other exception is logged
                    // and the loop carries on.
                    throw;
                }
                catch (Exception ex)
                {
                    TheForm.addLogEntry(ex.Message, null);
                    Program.Log.logException(0, ex, "Alarm engine");
                }
                Thread.Sleep(500);
            }
        }

        private void SendNotifierActiveMessage(int active)
        {
            comCB.SetAppStatusActive(IGSSAPPID.AMS, DRVID.__DI__, active != 0 ? APPSTATE.RUNNING : APPSTATE.STOPPED);
        }

        /// <summary>
        /// Reads each enabled server's alarms. New and changed ones go to the main form, which
        /// filters and lists them; an alarm that ended on the server gets its ended message and
        /// leaves the list once it is also acknowledged. A server that does not answer counts an
        /// error, and from the error limit on it has a server alarm.
        /// </summary>
        private void checkServers()
        {
            if (theServers == null)
                return;
            foreach (IGSSServer server in theServers)
            {
                if (server.Disable)
                    continue;
                List<ALREC_AMS> current;
                try
                {
                    current = server.getCurrentAlarms(true);
                }
                catch (dataClientExeption ex)
                {
                    // A failed read closes the client and counts an error. Once ErrorCount reaches
                    // the limit, every further failure calls updateServerAlarm again.
                    server.CloseClient();
                    server.ErrorCount++;
                    TheForm.addLogEntry(Resources.ConnectionToServer_ + server.ServerName + Resources._failed + " (" + ex.Message + ")", null);
                    Program.Log.logEvent(SEVERITY.ERROR, 0, "Connection to server " + server.ServerName + " failed: " + ex.Message);
                    if (theCfg.SendOnServerErrors && server.ErrorCount >= theCfg.ServerAlarmErrorCountLimit)
                        TheForm.updateServerAlarm(server, null);
                    continue;
                }
                // On the first good read after the connection was marked down, this server's
                // server alarms are ended with state 2 and the current UTC time. These are the
                // alarms with number 0, object name equal to the server name and still in state 3.
                if (!server.Connected)
                {
                    server.Connected = true;
                    foreach (ALREC_AMS a in theAlarms.ToArray())
                        if (a.alno == 0 && a.objectname == server.ServerName && a.state == AlmMask.IN_STATE_AND_UNACK_MASK)
                        {
                            a.state = AlmMask.NOT_IN_STATE_BUT_UNACK_MASK;
                            a.end_time = DateTime.UtcNow;
                            TheForm.updateAlarmInAlarmLogFromThread(a, null);
                        }
                }
                // the control-system calendar object names the calendar setup to follow
                if (theCfg.UseIgssCalendarObject && server == theCfg.CalendarServer)
                {
                    string key = server.getValue(theCfg.IgssCalendarObject);
                    if (key == null)
                        TheForm.badCalendarKey(null, null);
                    else
                        TheForm.setCalendarKey(key, null);
                }
                // Every active alarm is passed to the form on each poll. When NoAlarmsOnStart is
                // set, alarms that began before ActiveSince, compared in UTC, are left out.
                foreach (ALREC_AMS alarm in current)
                {
                    // An alarm is identified by number, object, area and station. Its begin time
                    // further tells one occurrence from the next.
                    Predicate<ALREC_AMS> same = a => a.alno == alarm.alno && a.objectname == alarm.objectname && a.areaname == alarm.areaname && a.stationname == alarm.stationname;
                    ALREC_AMS known = theAlarms.Find(same);
                    ALREC_AMS removed = removedAlarms.Find(a => same(a) && a.beg_time == alarm.beg_time);
                    // An occurrence removed in the alarm log is ignored while active and dropped
                    // from removedAlarms once the server ends it, so it never reappears. A new
                    // occurrence has another begin time and is not held back.
                    if (removed != null)
                    {
                        if (alarm.end_time.Year > 1999)
                            removedAlarms.Remove(removed);
                    }
                    else if (alarm.end_time.Year > 1999)
                    {
                        // Only a listed entry of the same occurrence that has not yet ended is
                        // ended, so the ended message goes out once. Ended alarms that were never
                        // listed are ignored.
                        if (known != null && known.beg_time == alarm.beg_time && known.end_time.Year <= 1999)
                            alarmEnded(known, alarm);
                    }
                    else if (!(theCfg.NoAlarmsOnStart && alarm.beg_time < theCfg.ActiveSince.ToUniversalTime()))
                        TheForm.addAlarmEntry(alarm, null);
                }
            }
        }

        /// <summary>
        /// Copies the server's end time and state into the listed entry. The ended message goes
        /// only for alarms whose alarm message went out. An alarm already acknowledged on the
        /// server leaves theAlarms, on the form's thread through Invoke, and the alarm log.
        /// Otherwise it stays listed with its new state.
        /// </summary>
        private void alarmEnded(ALREC_AMS known, ALREC_AMS alarm)
        {
            known.end_time = alarm.end_time;
            known.state = alarm.state;
            TheForm.addLogEntry(Resources.Station_ + known.stationname + ": " + Resources.Alarm_Ended + " " + known.alno + " - " + known.objectname + Resources._in_ + known.areaname, null);
            if (theCfg.SendOnAlarmEnded && alarmSent.Contains(known.ListID) && TheForm.shouldMessagesBeSent())
                foreach (Operator op in getReceivers(known, false))
                    sendMessage(known, op, MailType.AlarmEnded, Resources.AlarmEndedEmail + " -> " + op.Name);
            if (alarm.ack_time.Year > 1999)
            {
                TheForm.Invoke(new EventHandler(delegate { theAlarms.Remove(known); }));
                TheForm.removeAlarmEntry(known.ListID, null);
            }
            else
                TheForm.updateAlarmInAlarmLogFromThread(known, null);
        }

        /// <summary>
        /// Sends what each listed alarm's message state asks for: the alarm (after the delay), the
        /// callback to the backup operators when nobody acknowledged it in time, and the
        /// acknowledged message; alarms removed in the alarm log go when they are handled.
        /// </summary>
        private void handleAlarms()
        {
            if (theAlarms == null)
                return;
            long newAlarms = 0;
            bool removeNow = remove; // taken before the pass: a removal asked for during it waits for the next
            remove = false;
            // A snapshot, since alarms are removed from theAlarms during the pass.
            foreach (ALREC_AMS alarm in theAlarms.ToArray())
            {
                switch (alarm.MessageState)
                {
                    // Waits until delayAlarmSecs after the alarm began. With 30 s, an alarm 10 s
                    // old is left for a later pass, and at 30 s it falls through to the send case.
                    case SMSState.WaitingToBeSent:
                        if (DateTime.UtcNow - alarm.beg_time.ToUniversalTime() < TimeSpan.FromSeconds(Configuration.delayAlarmSecs))
                            break;
                        goto case SMSState.None;
                    case SMSState.None:
                    case SMSState.Ready2Send:
                        // When sending is off the state is left alone, so the alarm is sent on a
                        // later pass once sending is allowed.
                        if (!TheForm.shouldAlarmsBeSent())
                            break;
                        List<Operator> receivers = getReceivers(alarm, false);
                        // With nobody on duty, the supervisor gets the alarm if active. If there
                        // is still no receiver, the alarm is marked sent all the same.
                        if (receivers.Count == 0)
                        {
                            TheForm.addLogEntry(Resources.NoOperatorsGotAlarm_ + alarm.alno + " - " + alarm.objectname + Resources._in_ + alarm.areaname, null);
                            if (theCfg.SuperVisorActive && theCfg.GlobalOperator != null)
                                receivers.Add(theCfg.GlobalOperator);
                        }
                        foreach (Operator op in receivers)
                        {
                            sendMessage(alarm, op, MailType.Alarm, Resources.AlarmEmailIsBeingSentToOperator_ + op.Name);
                            op.AlarmsRecievedSession++;
                            op.AlarmsRecievedTotal++;
                        }
                        // FirstSent starts the backup callback timer, and alarmSent allows the
                        // acknowledged and ended messages later.
                        alarm.MessageState = SMSState.AlreadySent;
                        alarm.FirstSent = DateTime.Now;
                        alarmSent.Add(alarm.ListID);
                        newAlarms++;
                        TheForm.updateAlarmInAlarmLogFromThread(alarm, null);
                        break;
                    case SMSState.AlreadySent:
                        // Fires once, and only while the alarm is still in state and
                        // unacknowledged. With MessageToBackupAfter 5 and FirstSent 10:00, the
                        // first pass after 10:05 sends it. The ID is recorded before sending.
                        if (theCfg.MessageToBackupAfter > 0 && alarm.state == AlmMask.IN_STATE_AND_UNACK_MASK && !callbackSent.Contains(alarm.ListID)
                            && DateTime.Now - alarm.FirstSent > TimeSpan.FromMinutes(theCfg.MessageToBackupAfter) && TheForm.shouldAlarmsBeSent())
                        {
                            callbackSent.Add(alarm.ListID);
                            foreach (Operator op in getReceivers(alarm, true))
                                sendMessage(alarm, op, MailType.AlarmCallback, Resources.AlarmCallbackEmailSentToBackup_ + op.Name);
                        }
                        break;
                    // Moving to ACKSTATE makes this run once per acknowledgement, whether it came
                    // from the alarm log or from an SMS handled by handleCommand.
                    case SMSState.ReceivedAcknowledged:
                    case SMSState.ReAcknowledged:
                        alarm.MessageState = SMSState.ACKSTATE;
                        theCfg.AlarmsAcknowledgedSession++;
                        if (theCfg.SendOnAcknowledge && alarmSent.Contains(alarm.ListID) && TheForm.shouldMessagesBeSent())
                            foreach (Operator op in getReceivers(alarm, false))
                                sendMessage(alarm, op, MailType.AlarmAcknowledged, Resources.AlarmAcknowledged + " -> " + op.Name);
                        break;
                    case SMSState.Ready2AcknowlegdedSend:
                        if (!removeNow)
                            break;
                        // Kept in removedAlarms so checkServers does not list the same occurrence
                        // again while the server still reports it.
                        removedAlarms.Add(alarm);
                        TheForm.Invoke(new EventHandler(delegate { theAlarms.Remove(alarm); }));
                        break;
                }
            }
            if (newAlarms > 0)
                TheForm.popNewAlarmsNotifier(newAlarms, null);
        }

        /// <summary>
        /// The operators of the duties now whose filters and group pass the alarm: primary and
        /// reference operators, or the backup operators when backups.
        /// </summary>
        private List<Operator> getReceivers(ALREC_AMS alarm, bool backups)
        {
            List<Operator> receivers = new List<Operator>();
            foreach (Appointment duty in TheForm.getAppointmentsNow())
            {
                // A duty is skipped when paused, when its group holds the alarm back, or when any
                // of its filters does. Exists stops at the first filter that holds the alarm back,
                // so later filters do not count that alarm.
                if (duty.Paused || (duty.FilterGroup != null && duty.FilterGroup.isAlarmFiltered(alarm)) || duty.Filters.Exists(f => f.isAlarmFiltered(alarm)))
                    continue;
                for (int i = 0; i < duty.Operators.Count; i++)
                {
                    Operator op = duty.Operators[i];
                    // Types pair with operators by index, and an operator without a type counts as
                    // Primary. When backups is false, all non-Backup types are chosen; each
                    // operator is added once.
                    OperatorType type = i < duty.OperatorTypes.Count ? duty.OperatorTypes[i] : OperatorType.Primary;
                    if ((type == OperatorType.Backup) != backups || receivers.Contains(op))
                        continue;
                    Filter f = op.OperatorFilter;
                    FilterGroup g = op.FilterGroup;
                    // The operator's own filter is checked first. Its group is not evaluated when
                    // the filter already holds the alarm back.
                    if ((f != null && f.isAlarmFiltered(alarm)) || (g != null && g.isAlarmFiltered(alarm)))
                    {
                        TheForm.addLogEntry(Resources.Alarm_ + alarm.alno + Resources._wasFilteredBy_ + op.Name, null);
                        continue;
                    }
                    receivers.Add(op);
                }
            }
            return receivers;
        }

        private void sendMessage(ALREC_AMS alarm, Operator op, MailType type, string logText)
        {
            if (useEmail && op.EmailAddress.Length > 0)
            {
                TheForm.addLogEntry(logText, null);
                new MailSender(TheForm, alarm, op, type);
            }
            // SMS is sent only for the alarm message, never for callbacks, acknowledgements or
            // ends. It is counted only when SendSMSAlarm reports success.
            if (useModem && Configuration.licenseSMSs && type == MailType.Alarm && SmsSender.SendSMSAlarm(alarm, op))
                theCfg.SmsMessagesSentSession++;
        }

        /// <summary>
        /// Reads a text-mode message list. Group 1 is the message index, group 2 the sender, and
        /// group 3 the text up to the next "+CMGL:" header, a final OK or the end of the input.
        /// </summary>
        private static readonly Regex cmgl = new Regex("\\+CMGL: (\\d+),\"[^\"]*\",\"([^\"]*)\",[^,]*,\"[^\"]*\"(.*?)(?=\\+CMGL:|OK$|$)");

        /// <summary>
        /// Every check interval: the messages the modem received are read and deleted, and each
        /// one from an operator is a command: a calendar name toggles that calendar, "?" asks for
        /// the commands, a configured SMS command sets its value, "object@area" asks for a value,
        /// anything else acknowledges the alarm it names. Then the duty and daily messages and
        /// the value replies go out.
        /// </summary>
        private void handleModem()
        {
            // Runs at most once per checkMessageInterval seconds, timed from the start of the
            // previous round.
            if (DateTime.Now - lastSmsCheck < TimeSpan.FromSeconds(checkMessageInterval))
                return;
            lastSmsCheck = DateTime.Now;
            // A modem in error is reinitialized first, and the round is skipped if that fails.
            if (SmsSender.modemError && !SmsSender.InitializeModem(TheForm))
                return;
            foreach (Match m in cmgl.Matches(SmsSender.checkSMSMessages()))
            {
                // Each message is deleted before it is handled, so a command that throws is not
                // read again.
                SmsSender.deleteSMSMessage(int.Parse(m.Groups[1].Value));
                handleCommand(m.Groups[2].Value, m.Groups[3].Value.Trim());
            }
            answerValueRequests();
            ElementInfo info;
            while ((info = TheForm.getValueToOperator()) != null)
            {
                Operator op = TheForm.findOperatorWithNumber(info.replyTo);
                if (op != null)
                    SmsSender.sendReply(info.badName ? info.elementName + Resources.notFoundCheckTyping : info.elementName + ": " + info.elementStringValue, op);
            }
            foreach (OperatorAndType ot in TheForm.getActiveOperators())
            {
                if (sendOperatorMessages)
                    SmsSender.sendReply(TheForm.generateOperatorDutySms(ot.op, true), ot.op);
                if (sendDailyMessageOp)
                    SmsSender.sendReply(TheForm.generateDailyStatusSMS(), ot.op);
            }
            if (sendDailyMessage)
                SmsSender.sendReply(TheForm.generateDailyStatusSMS(), theCfg.GlobalOperator);
            // The request flags are cleared after one round, so each request sends its messages
            // once.
            sendOperatorMessages = sendDailyMessage = sendDailyMessageOp = false;
        }

        private void handleCommand(string sender, string text)
        {
            // Messages from unknown numbers never run commands. They become SMS alarms when SMS
            // alarms are active and the sender passes the verified list, if that is used;
            // otherwise they are dropped.
            Operator op = TheForm.findOperatorWithNumber(sender);
            if (op == null)
            {
                if (theCfg.SmsAlarmActive && (!theCfg.UseVerifiedSenderList || theCfg.FindVerifiedMobile(sender) != null))
                    TheForm.addSmsAlarmEntry(new SmsAlarm(text, DateTime.Now, sender), null);
                return;
            }
            // The checks run in a fixed order. A text that names a calendar is taken as a calendar
            // toggle even if it also matches a command or an alarm.
            Period calendar = TheForm.toogleCalendar(text);
            if (calendar != null)
            {
                SmsSender.sendReply(TheForm.generateCalendarSms(), op);
                return;
            }
            if (text == "?")
            {
                SmsSender.sendReply(TheForm.generateCommandsSms(), op);
                return;
            }
            SmsCommand command = theCfg.AmsSmsCommands.Find(c => string.Equals(c.SmsMessage, text, StringComparison.OrdinalIgnoreCase));
            if (command != null)
            {
                setValue(command, op);
                return;
            }
            // Any text with "@" that is not a configured command becomes a value request.
            // answerValueRequests answers it later, and handleModem's reply loop sends the answer
            // back.
            if (text.Contains("@"))
            {
                TheForm.addValueRequest(new ElementRequest { requestId = ++requestCount, requestBy = sender, requestName = text }, null);
                return;
            }
            ALREC_AMS alarm = TheForm.findAlarmFromSMS(text);
            if (alarm == null)
            {
                SmsSender.sendReply(Resources.AlarmNotFound + ": " + text, op);
                return;
            }
            // ReAcknowledged makes the next handleAlarms pass count the alarm and send the
            // acknowledged messages.
            alarm.SetAcknowledgedBy(op.Name);
            alarm.state = AlmMask.ACK;
            alarm.ack_time = DateTime.UtcNow;
            alarm.MessageState = SMSState.ReAcknowledged;
            op.AcknowledgedSession++;
            op.AcknowledgedTotal++;
            TheForm.updateAlarmInAlarmLogFromThread(alarm, null);
            if (!theCfg.OnlySendReplyOnError)
                SmsSender.sendReply(Resources.AlarmAcknowledged + ": " + alarm.alno + " - " + alarm.objectname, op);
        }

        /// <summary>The value requests waiting for a server: each gets the object's current value.</summary>
        private void answerValueRequests()
        {
            ElementRequest request;
            while ((request = TheForm.getRequestForServer()) != null)
            {
                // Uses the default server, else the first configured one; with no server every
                // request fails.
                IGSSServer server = theCfg.DefaultGetServer ?? (theServers != null && theServers.Count > 0 ? theServers[0] : null);
                ElementInfo info = new ElementInfo { requestId = request.requestId, elementName = request.requestName };
                string value = server == null ? null : server.getValue(request.requestName);
                if (value == null)
                {
                    // A failed request comes back with its id negated: request 4 returns as -4
                    // with badName set.
                    info.requestId = -request.requestId;
                    info.badName = true;
                    TheForm.badElementEntry(info, null);
                }
                else
                {
                    info.elementStringValue = value;
                    TheForm.addElementEntry(info, null);
                }
            }
        }

        private void setValue(SmsCommand command, Operator op)
        {
            IGSSServer server = command.Server ?? theCfg.DefaultGetServer;
            bool done = server != null && server.setValue(command.ObjectInArea, command.UseSetValue ? command.SetValue.ToString() : command.SetStringValue);
            TheForm.addLogEntry(command.SmsMessage + " (" + command.ObjectInArea + ") " + op.Name + (done ? "" : " " + Resources._notSent), null);
            if (!done || !theCfg.OnlySendReplyOnError)
                SmsSender.sendReply(command.SmsMessage + (done ? " OK" : " " + Resources._notSent), op);
        }
    }
}
