/*
 * Keeps alarm records and matches incoming alarms by station, area, object and alarm number.
 * AddAlarm appends unknown alarms, merges updates into known ones, and sets each record's
 * MessageState, which says whether a message is to be sent, delayed or acknowledged. The other
 * methods find a record by that four-field key or by ListID; RemoveThis and SetAcknowlegdeThis
 * change the found record in place. Each search is linear and stops at the first match.
 */
using System;
using System.Collections.Generic;
using Calendar;
using IGSS;

namespace AlarmManagementSystem
{
    public class AlarmList<T> : System.Collections.Generic.List<ALREC_AMS>
    {
        /// <summary>
        /// Verifies if the alarm already exists.
        /// If it exists it is marked as ready to send an acknowledge message
        /// </summary>
        /// <param name="stationName"></param>
        /// <param name="alarmNo"></param>
        /// <param name="objectName"></param>
        /// <param name="areaName"></param>
        public int RemoveThis(string stationName, string alarmNo, string objectName, string areaName)
        {
            int index = 0;
            // alarmNo is compared as text with alno.ToString() using exact string equality, so
            // callers must pass the same text form. The record stays in the list; only its
            // MessageState changes, and later records with the same key are not touched.
            foreach (ALREC_AMS alarm in this)
            {
                if (alarmNo == alarm.alno.ToString() && areaName == alarm.areaname && objectName == alarm.objectname && stationName == alarm.stationname)
                {
                    alarm.MessageState = SMSState.Ready2AcknowlegdedSend;
                    return index;
                }
                index++;
            }
            return -1;
        }

        /// <summary>
        /// Verifies if the alarm already exists.
        /// If it exists its index in the list is returned, otherwise -1
        /// </summary>
        /// <param name="stationName"></param>
        /// <param name="alarmNo"></param>
        /// <param name="objectName"></param>
        /// <param name="areaName"></param>
        public int FindThis(string stationName, string alarmNo, string objectName, string areaName)
        {
            int index = 0;
            foreach (ALREC_AMS alarm in this)
            {
                if (alarmNo == alarm.alno.ToString() && areaName == alarm.areaname && objectName == alarm.objectname && stationName == alarm.stationname)
                {
                    return index;
                }
                index++;
            }
            return -1;
        }

        /// <summary>
        /// Marks no alarms and always returns false.
        /// </summary>
        /// <returns></returns>
        public bool MarkOldAlarms()
        {
            return false;
        }

        public ALREC_AMS GetAlarm(long listId)
        {
            foreach (ALREC_AMS alarm in this)
            {
                // Returns the first record with this ListID, or null if there is none.
                if (listId == alarm.ListID)
                {
                    return alarm;
                }
            }
            return null;
        }

        public ALREC_AMS SetAcknowlegdeThis(long listId)
        {
            foreach (ALREC_AMS alarm in this)
            {
                // Only a record still in state Z is acknowledged; a matching ListID in any other
                // state gives null, the same as a missing one.
                if (listId == alarm.ListID && alarm.state == AlmMask.Z)
                {
                    // Moves the record to state A with a UTC acknowledge time and puts FirstSent
                    // back to DateTime.MaxValue, the value AddAlarm also uses when it clears send
                    // progress.
                    alarm.SetAcknowledgedBy("Notifier");
                    alarm.state = AlmMask.A;
                    alarm.MessageState = SMSState.ReAcknowledged;
                    alarm.ack_time = DateTime.Now.ToUniversalTime();
                    alarm.FirstSent = DateTime.MaxValue;
                    return alarm;
                }
            }
            return null;
        }

        public int AddAlarm(ALREC_AMS alarm, MainForm theForm)
        {
            // Incremented at the top of the loop, so in the match branch it is the record's
            // position (0 for the first). Returns -2 for an exact repeat, -1 for an added alarm or
            // for a re-raise of an AlreadySent one, otherwise the record's index.
            int index = -1;
            foreach (ALREC_AMS existingAlarm in this)
            {
                index++;
                if (alarm.alno == existingAlarm.alno && alarm.areaname == existingAlarm.areaname && alarm.objectname == existingAlarm.objectname && alarm.stationname == existingAlarm.stationname)
                {
                    bool visable = false;
                    // Read before any update, because MessageState may be overwritten below.
                    if (existingAlarm.MessageState == SMSState.AlreadySent) visable = true;
                    existingAlarm.LastSeen = DateTime.Now;

                    // The same begin time and state means nothing new; only LastSeen changes.
                    if (alarm.beg_time == existingAlarm.beg_time && alarm.state == existingAlarm.state)
                    {
                        return -2;
                    }
                    // A re-raise needs both gaps to the new begin time, from the stored ack time
                    // and from the stored begin time, to exceed IgnoreHandledWithin minutes. With
                    // 5 minutes, begin 10:00 and ack 10:02, a new begin of 10:10 gives 8 and 10
                    // minutes and re-raises; 10:06 gives 4 and falls through.
                    if (TimeSpan.FromMinutes(theForm.getConguration().IgnoreHandledWithin) < (alarm.beg_time - existingAlarm.ack_time) && TimeSpan.FromMinutes(theForm.getConguration().IgnoreHandledWithin) < (alarm.beg_time - existingAlarm.beg_time))
                    {
                        if (alarm.state != AlmMask.Z)
                        {
                            existingAlarm.MessageState = SMSState.Ready2Send;
                        }
                        else if(Configuration.delayAlarmSecs <= 0 || existingAlarm.MessageState != SMSState.WaitingToBeSent)
                        {
                            // Reached in state Z when there is no delay or the record is not
                            // WaitingToBeSent; a record waiting on a delay keeps its state,
                            // FirstSent and LevelSent.
                            existingAlarm.MessageState = SMSState.None;
                            existingAlarm.FirstSent = DateTime.MaxValue;
                            existingAlarm.LevelSent = SMSSendLevel.None;
                        }
                        existingAlarm.ack_time = alarm.ack_time;
                        existingAlarm.beg_time = alarm.beg_time;
                        existingAlarm.end_time = alarm.end_time;
                        existingAlarm.driverID = alarm.driverID;
                        existingAlarm.color = alarm.color;
                        existingAlarm.priority = alarm.priority;
                        existingAlarm.username = alarm.username;
                        existingAlarm.state = alarm.state;
                        existingAlarm.value = alarm.value;
                        existingAlarm.valuetext = alarm.valuetext;
                        existingAlarm.worst = alarm.worst;
                        existingAlarm.worsttext = alarm.worsttext;
                        theForm.addLogEntry(Properties.Resources.Station_ + alarm.stationname + Properties.Resources._ReRaisesAlarm_ + alarm.alno + " - " + alarm.objectname + Properties.Resources._in_ + alarm.areaname, null);
                        MainForm.Log.logEvent(SEVERITY.Status, 1, "Station: " + alarm.stationname + " re-raises alarm: " + alarm.alno + " - " + alarm.objectname + Properties.Resources._in_ + alarm.areaname, new object[0]);
                        if (visable)
                        {
                            return -1;
                        }
                        return index;
                    }
                    if (alarm.state != AlmMask.Z)
                    {
                        // Marks the acknowledge only when SendOnAcknowledge is on and no operator
                        // is recorded; setting AckByOperator stops later U updates from repeating
                        // it.
                        if (alarm.state == AlmMask.U)
                        {
                            if (existingAlarm.AckByOperator == null && theForm.getConguration().SendOnAcknowledge)
                            {
                                existingAlarm.MessageState = SMSState.ReceivedAcknowledged;
                                existingAlarm.AckByOperator = "IGSS";
                            }
                        }
                        existingAlarm.state = alarm.state;
                        existingAlarm.color = System.Drawing.Color.FromArgb(20, 20, 20);
                        // Ack times in 1999 or earlier keep the stored one; an empty username
                        // keeps the stored name.
                        if (((DateTime)alarm.ack_time).Year > 1999)
                        {
                            existingAlarm.ack_time = alarm.ack_time;
                        }
                        if (alarm.username.Length > 0)
                        {
                            existingAlarm.username = alarm.username;
                        }
                    }
                    // Live data - is always updated
                    existingAlarm.value = alarm.value;
                    existingAlarm.valuetext = alarm.valuetext;
                    existingAlarm.worst = alarm.worst;
                    existingAlarm.worsttext = alarm.worsttext;
                    // the alarm itself exists so we just return that it already exists
                    return index;
                }
            }
            // The alarm didn't exist so we add it.
            if (alarm.state != AlmMask.Z)
            {
                // A new alarm in state Z waits if delayAlarmSecs is positive, otherwise it gets
                // None.
                alarm.MessageState = SMSState.Ready2Send;
            }
            else
            {
                if (Configuration.delayAlarmSecs > 0)
                {
                    alarm.MessageState = SMSState.WaitingToBeSent;
                }
                else
                {
                    alarm.MessageState = SMSState.None;
                }
            }
            this.Add(alarm);
            // Counts only appended alarms, not merges or re-raises.
            theForm.getConguration().AlarmsRecievedSession++;
            return -1;
        }
    }
}
