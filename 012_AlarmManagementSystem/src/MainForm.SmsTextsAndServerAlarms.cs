/*
 * Turns calendar and alarm state into SMS texts and notifier alarms, and handles several
 * form-level UI and startup tasks. Handlers that worker threads call (calendar updates, server
 * alarms, pause requests) re-post themselves through BeginInvoke when InvokeRequired, so their
 * work runs on the form's UI thread. Calendar changes end in updateCalendarObjects, a dayView1
 * repaint and saveFile. Server alarms are ALREC_AMS entries in AMSAlarms with alno 0 and
 * objectname set to the server name: generateServerAlarm creates them, updateServerAlarm refreshes
 * or re-raises them, and isAlarmOnServer queries them. generateOperatorDutySms builds a three-day
 * duty listing for one operator from AMSAppointments.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.IO.Ports;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Security.Cryptography;

using DevComponents.DotNetBar;

using IGSS;

using Calendar;
using Utility;

namespace AlarmManagementSystem
{
    /// <summary>
    /// Main form of the application
    /// </summary>
    public partial class MainForm : Office2007RibbonForm
    {
        /// <summary>
        /// Toggles the Active flag of the first calendar Period whose SmsName or Name matches the
        /// given text, and returns that Period, or null if none matched. Matching runs in up to
        /// four passes and stops at the first hit: SmsName, then Name, against the trimmed,
        /// lower-cased input, then SmsName, then Name, against stripToSimple of that input. A
        /// Period whose SmsName matches is chosen even if an earlier Period's Name also matches,
        /// because each pass scans the whole list.
        /// </summary>
        public Period toogleCalendar(string name)
        {
            Period period = null;
            // Comparison ignores case and surrounding spaces; each loop trims and lower-cases the
            // candidate's SmsName or Name the same way.
            string StrippedName = name.Trim().ToLower();
            foreach (Period p in AMSCalendars)
            {
                if (p.SmsName.Trim().ToLower() == StrippedName)
                {
                    period = p;
                    break;
                }
            }

            if (period == null)
            {
                foreach (Period p in AMSCalendars)
                {
                    if (p.Name.Trim().ToLower() == StrippedName)
                    {
                        period = p;
                        break;
                    }
                }
            }

            if (period == null)
            {
                // Only the input goes through stripToSimple; candidate names get just the trim and
                // lower-case treatment, so a match here needs a stored name already equal to the
                // simplified input.
                StrippedName = stripToSimple(StrippedName);
                foreach (Period p in AMSCalendars)
                {
                    if (p.SmsName.Trim().ToLower() == StrippedName)
                    {
                        period = p;
                        break;
                    }
                }

                if (period == null)
                {
                    foreach (Period p in AMSCalendars)
                    {
                        if (p.Name.Trim().ToLower() == StrippedName)
                        {
                            period = p;
                            break;
                        }
                    }
                }
            }

            // A miss leaves every calendar's Active flag unchanged.
            if (period != null)
                period.Active = !period.Active;

            // Runs on every call, matched or not, so the refresh and save happen even when null is
            // returned.
            updateCalendarsFromThread(null, null);
            return period;
        }

        /// <summary>
        /// update calendars and refreshes view if we are on the right thread
        /// </summary>
        /// <param name="sender">unused</param>
        /// <param name="e">unused</param>
        public void updateCalendarsFromThread(Object sender, EventArgs e)
        {
            // From another thread the call is queued with BeginInvoke and returns at once, so the
            // caller cannot rely on the update or save having happened when it returns.
            if (true == InvokeRequired)
                this.BeginInvoke(new EventHandler(updateCalendarsFromThread), new Object[] { sender, e });
            else
            {
                //Update any Calendar attributes
                updateCalendarObjects();

                //Repaint dayview
                dayView1.Invalidate();

                // Called last, after calendar attributes are updated and the repaint is requested.
                saveFile(false, false);
            }
        }

        /// <summary>
        /// change calendarsstate from a thread
        /// </summary>
        /// <param name="sender">unused</param>
        /// <param name="e">unused</param>
        public void changeCalendarsFromThread(Object sender, EventArgs e)
        {
            // Same BeginInvoke marshalling as updateCalendarsFromThread; the set is applied later
            // on the UI thread.
            if (true == InvokeRequired)
                this.BeginInvoke(new EventHandler(changeCalendarsFromThread), new Object[] { sender, e });
            else
            {
                // Takes the first CalendarSetup whose key equals currentCalendarSetup, ignoring
                // case, and copies each CalendarState's State onto its Period's Active flag.
                // Periods not in that scheme keep their flag. If no key matches, nothing is
                // changed or logged, but the update, repaint and save below still run.
                foreach (CalendarSetup cs in AMSCalendarSets)
                {
                    if (cs.key.ToLower() == currentCalendarSetup.ToLower())
                    {
                        foreach (CalendarState pcs in cs.Scheme)
                        {
                            pcs.Period.Active = pcs.State;
                        }
                        addLogEntry("Calendars changed.");
                        AMSLog.logEvent(SEVERITY.INFO_1, 0, "Calendars changed.");
                        break;
                    }
                }

                //Update any alarms
                updateCalendarObjects();

                //Repaint dayview
                dayView1.Invalidate();

                saveFile(false, false);
                // The ChangeCalendars request flag on AMSEngine is cleared whether or not a
                // matching setup was found.
                AMSEngine.ChangeCalendars = false;
            }
        }

        /// <summary>
        /// Builds the daily status text: the DailyStatus and NotifierActiveIn resource lines, then
        /// the AMSConfig.ActiveTime uptime as separate day, hour and minute lines. Each line uses
        /// the singular resource word only for exactly 1. For 2 days, 3 hours and 1 minute, the
        /// tail reads "2 days", "3 hours", "1 minute." with the resource words in place of the
        /// English ones.
        /// </summary>
        public string generateDailyStatusSMS()
        {
            string message = Properties.Resources.DailyStatus + "\n" + Properties.Resources.NotifierActiveIn + "\n";

            // Below one whole day the day line is "0". TotalDays is compared exactly with 1, so
            // only an uptime of exactly 24:00:00 gets the singular word; otherwise the whole Days
            // component is printed.
            if (AMSConfig.ActiveTime.TotalDays < 1)
                message += "0 " + Properties.Resources.daysSms + "\n";
            else if (AMSConfig.ActiveTime.TotalDays == 1)
                message += "1 " + Properties.Resources.daySms + "\n";
            else
                message += AMSConfig.ActiveTime.Days + " " + Properties.Resources.daysSms + "\n";

            // Hours and Minutes are the components left after whole days and hours, so for a
            // non-negative span they stay within 0–23 and 0–59.
            if (AMSConfig.ActiveTime.Hours == 1)
                message += "1 " + Properties.Resources.hourSms + "\n";
            else
                message += AMSConfig.ActiveTime.Hours + " " + Properties.Resources.hoursSms + "\n";

            if (AMSConfig.ActiveTime.Minutes == 1)
                message += "1 " + Properties.Resources.minuteSms + ".";
            else
                message += AMSConfig.ActiveTime.Minutes + " " + Properties.Resources.minutesSms + ".";

            return message;
        }

        /// <summary>
        /// Generate the duty overview sms of an operator for the coming three days
        /// </summary>
        /// <param name="setOperatorMessageTime">if set sets the operator time to first appearence in his alarm list.</param>
        /// <returns></returns>
        public string generateOperatorDutySms(Calendar.Operator op, bool setOperatorMessageTime)
        {
            // Stays empty when no appointment of this operator falls in the window, so the caller
            // then gets an empty string, not a header without duties.
            string result = "";
            // The caller's flag is copied because setOperatorMessageTime itself is cleared inside
            // the listing loop, while the header decision at the end still needs the original
            // value.
            bool firstDuty = setOperatorMessageTime;
            // The window runs from five minutes before now to 23:59 of the day after tomorrow.
            // Example: called at 10:00 on a Monday, today is Monday 09:55 and last is Wednesday
            // 23:59, and duties group under Monday, Tuesday and the rest. Just after midnight,
            // today falls on the previous date, so the first group is the previous day.
            DateTime today = DateTime.Now.AddMinutes(-5);
            DateTime last = DateTime.Now.Date.AddDays(3).AddMinutes(-1);
            // Headings use the current culture's abbreviated day and month names; the third
            // heading is taken from last rather than from today plus two days.
            string firstDayName = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.GetAbbreviatedDayName(today.DayOfWeek);
            string firstMonthName = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.GetAbbreviatedMonthName(today.Month);
            string secondDayName = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.GetAbbreviatedDayName(today.AddDays(1).DayOfWeek);
            string secondMonthName = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.GetAbbreviatedMonthName(today.AddDays(1).Month);
            string thrirdDayName = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.GetAbbreviatedDayName(last.DayOfWeek);
            string thirdMonthName = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.GetAbbreviatedMonthName(last.Month);
            List<Calendar.Appointment> allapp = new List<Calendar.Appointment>();

            // Each appointment is filtered before any expansion: paused ones, those in an inactive
            // calendar, and those without this operator are skipped. An appointment with no
            // calendar (InCalendar null) is kept.
            foreach (Calendar.Appointment ap in AMSAppointments)
            {
                if (ap.Paused == true)
                    continue;

                if (ap.InCalendar != null && ap.InCalendar.Active == false)
                    continue;

                if (ap.Operators == null || ap.Operators.Count == 0)
                    continue;

                bool hasOp = false;
                foreach (Calendar.Operator op2 in ap.Operators)
                    if (op2 == op)
                        hasOp = true;

                if (!hasOp)
                    continue;

                // A one-off appointment counts only if its start lies inside the window; its end
                // is not checked.
                if (ap.m_Recurrence == null)
                {
                    if (ap.StartDate >= today && ap.StartDate <= last)
                    {
                        allapp.Add(ap);
                        continue;
                    }
                }
                else if (ap.m_Recurrence.RangeType == Recurrence.Range.the_range_time
                         && ap.m_Recurrence.RangeStartTime != TimeSpan.MinValue && ap.m_Recurrence.RangeStartTime != TimeSpan.Zero)
                {
                    // For a recurrence with a time range and a set start time, the occurrence is
                    // rebuilt on the appointment's own start date at RangeStartTime, unless that
                    // date is special in its calendar. It is kept only if it still starts before
                    // its end and inside the window. Example: StartDate Tuesday 08:00 with
                    // RangeStartTime 14:00 gives Tuesday 14:00.
                    if(!IsDateSpecialInCalendar(ap.StartDate,ap.InCalendar))
                    {
                        Calendar.Appointment appAdded = new Calendar.Appointment(ap);
                        appAdded.StartDate = appAdded.StartDate.Date.AddTicks(ap.m_Recurrence.RangeStartTime.Ticks);

                        if (appAdded.StartDate < appAdded.EndDate && appAdded.StartDate >= today && appAdded.StartDate <= last)
                            allapp.Add(appAdded);
                    }
                }
                else if (ap.StartDate >= today && ap.StartDate <= last)
                    allapp.Add(ap);

                //Also add recurring hits if redundant.
                if (ap.m_Recurrence != null)
                {
                    List<DateTime> dates = new List<DateTime>();
                    // Expands the recurrence from today's midnight to midnight three days later.
                    // This runs for every recurring appointment, in addition to the branches
                    // above, and each date found yields a copy at the original start time of day.
                    dates = RecurrenceCore.CalculateDatesInInterval(ap.m_Recurrence, System.DateTime.Today.Date, System.DateTime.Today.Date.AddDays(3));
                    foreach (DateTime date in dates)
                    {
                        // Occurrences on RangeStartDate are skipped here, which leaves that date
                        // to the branches above.
                        if (date.Date == ap.m_Recurrence.RangeStartDate)
                            continue;
                        
                        Calendar.Appointment appAdded = new Calendar.Appointment(ap);
                        // Only the hour and minute of the original start and end carry over;
                        // seconds are dropped.
                        appAdded.StartDate = date.Date.AddHours(ap.StartDate.Hour).AddMinutes(ap.StartDate.Minute);
                        // if same day as original and time range end is set use that otherwise use stamp from original alarm.
                        if (appAdded.m_Recurrence.RangeStartTime != TimeSpan.Zero && appAdded.m_Recurrence.RangeType == Recurrence.Range.the_range_time && appAdded.m_Recurrence.RangeEndDate == date.Date)  
                            appAdded.EndDate = date.Date.AddTicks(appAdded.m_Recurrence.RangeEndTime.Ticks);
                        else
                            appAdded.EndDate = date.Date.AddHours(ap.EndDate.Hour).AddMinutes(ap.EndDate.Minute);

                        // An original that ends on the day after it starts is split at midnight.
                        // Example: for a 22:00–06:00 duty, a Tuesday occurrence first gives
                        // appAdded Tuesday 22:00 ending Tuesday 06:00. From it, appAdded1 becomes
                        // Tuesday 22:00–23:59 and appAdded2 Wednesday 00:00–06:00.
                        if (ap.StartDate.Date.AddDays(1) == ap.EndDate.Date)
                        {
                            Calendar.Appointment appAdded1 = new Calendar.Appointment(appAdded);
                            Calendar.Appointment appAdded2 = new Calendar.Appointment(appAdded);
                            appAdded1.EndDate = appAdded1.StartDate.Date.AddMinutes(1439);
                            appAdded2.StartDate = appAdded.StartDate.Date.AddDays(1);
                            appAdded2.EndDate = appAdded.EndDate.AddDays(1);
                            // Whether both halves are used depends on the occurrence's start date
                            // being special. Each half is then checked on its own against the
                            // window and for start before end, so one half can be dropped alone.
                            if (!IsDateSpecialInCalendar(appAdded.StartDate, appAdded.InCalendar))
                            {
                                if (appAdded1.StartDate >= today && appAdded1.StartDate <= last && appAdded1.StartDate < appAdded1.EndDate)
                                    allapp.Add(appAdded1);
                                if (appAdded2.StartDate >= today && appAdded2.StartDate <= last && appAdded2.StartDate < appAdded2.EndDate)
                                    allapp.Add(appAdded2);
                            }
                        }
                        else if (!IsDateSpecialInCalendar(appAdded.StartDate, appAdded.InCalendar) && appAdded.StartDate >= today && appAdded.StartDate <= last && appAdded.StartDate < appAdded.EndDate)
                            allapp.Add(appAdded);
                    }       
                }
            }

            string line1Events = "";
            string line2Events = "";
            string line3Events = "";
            // Sorting by start puts the earliest duty first. This orders the lines within each day
            // group and also decides which appointment sets the operator's watch start.
            allapp.Sort(delegate(Calendar.Appointment a1, Calendar.Appointment a2) { return a1.StartDate.CompareTo(a2.StartDate); });

            foreach (Calendar.Appointment ap in allapp)
            {
                // Set checkout
                if(setOperatorMessageTime)
                {
                    // Only the earliest listed duty sets StartTimeCurrentWatch; the flag is then
                    // cleared so later ones leave it alone. If nothing is listed, the operator is
                    // not touched.
                    op.StartTimeCurrentWatch = ap.StartDate;
                    setOperatorMessageTime = false;
                }

                //Lookup duty
                Calendar.OperatorType duty = 0;
                // The operator's position in ap.Operators is used as the index into the parallel
                // OperatorTypes list. If that list is too short for the index, duty keeps its
                // initial value 0.
                int number = 0;
                foreach (Calendar.Operator op2 in ap.Operators)
                {
                    if (op2 == op)
                    {
                        if (number >= ap.OperatorTypes.Count)
                            break;
                        duty = ap.OperatorTypes[number];
                        break;
                    }
                    number++;
                }
                // A duty that is none of the three named types gets an empty label.
                string dutyStr = "";
                if (duty == Calendar.OperatorType.PRIMARY)
                    dutyStr = Properties.Resources.shortPrimary;
                else if (duty == Calendar.OperatorType.BACKUP)
                    dutyStr = Properties.Resources.shortBackup;
                else if (duty == Calendar.OperatorType.REFERENCE)
                    dutyStr = Properties.Resources.shortReference;

                // Lines are grouped by the calendar date of their start: today's date, the next
                // date, and all later starts. Each entry is "start-end(label)" in the culture's
                // short time format. The two halves of a split night duty land in their own
                // groups.
                if (ap.StartDate.Date == today.Date)
                    line1Events += "\n" + ap.StartDate.ToShortTimeString() + "-" + ap.EndDate.ToShortTimeString() + "(" + dutyStr + ")";
                else if (ap.StartDate.Date == today.AddDays(1).Date)
                    line2Events += "\n" + ap.StartDate.ToShortTimeString() + "-" + ap.EndDate.ToShortTimeString() + "(" + dutyStr + ")";
                else
                    line3Events += "\n" + ap.StartDate.ToShortTimeString() + "-" + ap.EndDate.ToShortTimeString() + "(" + dutyStr + ")";
            }


            // With the caller's flag set, a greeting header comes first, but only when at least
            // one duty was found.
            if (firstDuty)
            {
                if (line1Events.Length > 0 || line2Events.Length > 0 || line3Events.Length > 0)
                    result = Properties.Resources.SmsYourDutyOn + "\n" + Properties.Resources.SmsYourDuties + ":";
            }

            // Each non-empty group gets a "day. number. month." heading before its lines; empty
            // groups are left out.
            if (line1Events.Length > 0)
            {
                result += "\n" + firstDayName + ". " + today.Date.Day + ". " + firstMonthName + ".";
                result += line1Events;
            }
            if (line2Events.Length > 0)
            {
                result += "\n" + secondDayName + ". " + today.AddDays(1).Date.Day + ". " + secondMonthName + ".";
                result += line2Events;
            }
            if (line3Events.Length > 0)
            {
                result += "\n" + thrirdDayName + ". " + last.Date.Day + ". " + thirdMonthName + ".";
                result += line3Events;
            }

            return result;
        }

        /// <summary>
        /// Jump to previous/First reccurence
        /// </summary>
        private void goTofirstToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Only a recurring selected appointment triggers the jump, which goes to the date of
            // that item's own StartDate.
            if (dayView1.SelectedAppointment != null && dayView1.SelectedAppointment.m_Recurrence != null)
            {
                // Navigate to the start date and keep the selection.
                Calendar.Appointment temp = dayView1.SelectedAppointment;
                dayView1.StartDate = dayView1.SelectedAppointment.StartDate.Date;
                dayView1.SelectedAppointment = temp;
            }
        }

        /// <summary>
        /// Update the EventLogFiltered on a given filter in the text
        /// </summary>
        private void tBLogFilter_TextChanged(object sender, EventArgs e)
        {
            // A filter of only whitespace counts as empty and shows the full log again. Otherwise
            // the untrimmed text is matched case-sensitively against each line of the full log, so
            // a leading space in the filter must also appear in the line.
            if (tBLogFilter.Text.Trim().Length > 0)
            {
                tBEventLogFiltered.Text = "";

                string filter = tBLogFilter.Text;
                StringBuilder sb = new StringBuilder();
                // Both boxes are hidden while the filtered text is rebuilt, and only the filtered
                // box is shown again, so the full log stays hidden while a filter is set.
                tBEventLogFiltered.Visible = false;

                tBEventLog.Visible = false;
                // Splitting on '\n' keeps any '\r' at line ends; matching lines are joined with
                // '\n' again.
                foreach (string line in tBEventLog.Text.Split('\n'))
                {
                    if (line.Contains(filter))
                        sb.Append(line + "\n");
                }
                tBEventLogFiltered.Text = sb.ToString();
                tBEventLogFiltered.Visible = true;
            }
            else
            {
                tBEventLogFiltered.Visible = false;
                tBEventLog.Visible = true;
            }
        }

        private void buttonClearLogFilter_Click(object sender, EventArgs e)
        {
            // Clearing the text raises TextChanged, whose empty-filter branch shows the full log
            // again.
            tBLogFilter.Text = "";
        }

        /// <summary>
        /// Generate alarm in notifier
        /// </summary>
        /// <param name="sender">should be the server with the problem i.e. server type</param>
        /// <param name="e">unused</param>
        public void generateServerAlarm(Object sender, EventArgs e)
        {
            //If not called from the server manager thread we will call back on the right thread
            if (true == InvokeRequired)
                this.BeginInvoke(new EventHandler(generateServerAlarm), new Object[] { sender, e });

            else if (sender.GetType() == typeof(IGSSServer))
            {
                // Only a sender whose exact runtime type is IGSSServer is handled. The alarm gets
                // alno 0 and objectname equal to the server name, which is how updateServerAlarm
                // and isAlarmOnServer recognise it later.
                IGSSServer s = (IGSSServer)sender;
                ALREC_AMS a = new ALREC_AMS();
                a.alarmtext = Properties.Resources.ConnectionToServer_ + s.ServerName + Properties.Resources._failed;
                a.description = a.alarmtext;
                a.alno = 0;
                a.areaname = s.Description;
                a.objectname = s.ServerName;
                a.areaname = "Notifier";
                a.beg_time = (IGSSTIME)DateTime.Now;
                // Priority is read from the registry configuration.
                a.priority = Configuration.getRegistryServerErrorPriority();

                // A new alarm starts active and unacknowledged, the state that updateServerAlarm
                // refreshes in place.
                a.state = AlmMask.IN_STATE_AND_UNACK_MASK;

                a.stationname = s.ServerName;
                a.color = System.Drawing.Color.Firebrick;

                // Value and worst start at the configured error-count limit; updateServerAlarm
                // later compares counts against worst.
                a.value = AMSConfig.ServerAlarmErrorCountLimit;
                a.valuetext = AMSConfig.ServerAlarmErrorCountLimit.ToString();
                a.worst = AMSConfig.ServerAlarmErrorCountLimit;
                a.worsttext = AMSConfig.ServerAlarmErrorCountLimit.ToString();

                addAlarmEntry(a);
            }
        }

        /// <summary>
        /// Re-raise notifier alarm
        /// </summary>
        /// <param name="sender">should be the server with the problem i.e. server type</param>
        /// <param name="e">unused</param>
        public void updateServerAlarm(Object sender, EventArgs e)
        {
            //If not called from the server manager thread we will call back on the right thread
            if (true == InvokeRequired)
                this.BeginInvoke(new EventHandler(updateServerAlarm), new Object[] { sender, e });

            else if (sender.GetType() == typeof(IGSSServer))
            {
                // For each alarm with alno 0 and this server's name, an active unacknowledged one
                // gets the current ErrorCount, LastSeen and a log update. One in the
                // NOT_IN_STATE_BUT_UNACK state is re-raised only if the count has grown by at
                // least the limit beyond its worst. Alarms of this server in any other state are
                // ignored and do not count as found.
                IGSSServer s = (IGSSServer)sender;
                bool found = false;

                foreach (ALREC_AMS ave in AMSAlarms)
                {
                    // There is no break, so every matching alarm in the list is refreshed, not
                    // just the first.
                    if (ave.alno == 0 && s.ServerName.Equals(ave.objectname) && ave.state == AlmMask.IN_STATE_AND_UNACK_MASK)
                    {
                        //Server alarm is unacknowledged
                        ave.LastSeen = DateTime.Now;
                        ave.value = s.ErrorCount;
                        ave.worst = s.ErrorCount;
                        ave.valuetext = s.ErrorCount.ToString();
                        ave.worsttext = s.ErrorCount.ToString();
                        updateAlarmInAlarmLog(ave);
                        found = true;
                    }
                    else if (ave.alno == 0 && s.ServerName.Equals(ave.objectname) && ave.state == AlmMask.NOT_IN_STATE_BUT_UNACK_MASK)
                    {
                        //Server alarm is acknowledged but not on server anymore - Reraise
                        if (ave.worst <= ((double)s.ErrorCount - (double)AMSConfig.ServerAlarmErrorCountLimit))
                        {
                            // Reached only past the threshold. Example: with limit 5 and stored
                            // worst 5, an ErrorCount of 10 gives 5 <= 10 - 5 and re-raises, while
                            // 9 gives 5 <= 4 and leaves the alarm as it is.
                            ave.LastSeen = DateTime.Now;
                            ave.value = s.ErrorCount;
                            ave.worst = s.ErrorCount;
                            ave.valuetext = s.ErrorCount.ToString();
                            ave.worsttext = s.ErrorCount.ToString();
                            // Returns the alarm to the active unacknowledged state and resets its
                            // SMS bookkeeping: message state and send level to none, FirstSent to
                            // DateTime.MaxValue.
                            ave.state = AlmMask.IN_STATE_AND_UNACK_MASK;
                            ave.MessageState = SMSState.SMSSTATE_NONE;
                            ave.FirstSent = DateTime.MaxValue;
                            ave.LevelSent = SMSSendLevel.SMSLEVEL_NONE;

                            addLogEntry(Properties.Resources.Station_ + ave.stationname + Properties.Resources._ReRaisesAlarm_ + "(" + ave.alno + ") - " + ave.objectname + Properties.Resources._in_ + ave.areaname);
                            Log.logEvent(SEVERITY.INFO_1, 0, "Station: " + ave.stationname + " re-raises alarm: " + ave.alno + " - " + ave.objectname + Properties.Resources._in_ + ave.areaname);
                            updateAlarmInAlarmLog(ave);
                        }
                        // Set even when the count is below the threshold, so an acknowledged alarm
                        // that is not re-raised still prevents a second alarm from being
                        // generated.
                        found = true;
                    }
                }
                // With no matching alarm, a new one is created directly; the code is already on
                // the UI thread here, so generateServerAlarm runs at once.
                if (!found)
                    generateServerAlarm(sender, null);
            }
        }

        /// <summary>
        /// Check if this server has an active alarm
        /// </summary>
        /// <param name="serverName">the server with the problem i.e. server type</param>
        public bool isAlarmOnServer(string serverName)
        {
            // Only an active, unacknowledged server alarm (alno 0) counts. An alarm in another
            // state, or a name that differs in case, gives false.
            foreach (ALREC_AMS ave in AMSAlarms)
            {
                if (ave.alno == 0 && serverName.Equals(ave.objectname) && ave.state == AlmMask.IN_STATE_AND_UNACK_MASK)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Pause notifier - shows form if not already activated.
        /// </summary>
        /// <param name="sender">Is activating thread</param>
        /// <param name="e">unused</param>
        public void pauseRequest(Object sender, EventArgs e)
        {
            //If not called from the right thread we will call back on the right thread
            if (true == InvokeRequired)
                this.BeginInvoke(new EventHandler(pauseRequest), new Object[] { sender, e });

            else if (sender.GetType() == typeof(Operator))
            {
                // Only an Operator sender is handled. pausedActive stays true for as long as the
                // modal PauseForm is open, because ShowDialog blocks until it closes.
                Operator op = (Operator)sender;
                PauseForm pf = new PauseForm();
                pausedActive = true;
                // The pause length is passed in whole minutes; the cast drops any fraction, so
                // 90.5 minutes becomes 90.
                pf.Minuttes = (int)op.PauseTime.TotalMinutes;
                pf.OperatorName = op.ToString();
                pf.ShowDialog();

                // if this is executing pause is over
                pausedActive = false;
                addLogEntry("pause over");
                Program.Log.logEvent(SEVERITY.INFO_1, 0, "Paused over.");
            }
        }

        /// <summary>
        /// Process command line arguments
        /// </summary>
        private void processArguments(bool programStarting)
        {
            // The argument checks are tested in the order auto, runtime, design, and only the
            // first one found is entered.
            if (m_appArguments.autoParameterFound())
            {
                if (programStarting)
                {
                }
            }

            else if (m_appArguments.runtimeParameterFound())
            {
                if (programStarting)
                {
                }
            }

            else if (m_appArguments.designParameterFound())
            {
            }

            //Put us to front
            if (!programStarting)
            {
                FormUtils.makeFormVisibleAndTopmost(this);
            }
        }

        /// <summary>
        /// WndProc override - handles messages
        /// </summary>
        /// <param name="m">Message</param>
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            // Message number 1364 is handled as a close request from the Master. Popups and any
            // running modal loops are ended first, then the form closes. Every other message goes
            // to the base handler.
            if (m.Msg == 1364)
            {
                // Close all open forms.
                Program.Log.logEvent(SEVERITY.INFO_1, LOGLEVEL.MASTER, "Closing application on request from Master");
                FormUtils.closeAllPopupWindows(this);
                if (ModalMessageLoop.safeActiveLoops > 0)
                    ModalMessageLoop.terminateAllLoops();

                // Set before Close so the flag is already true while the form is closing.
                masterForceClose = true;

                // Close this window
                Close();
            }
            else
            {
                base.WndProc(ref m);
            }
        }

        /// <summary>
        /// Restore preivouse version registry settings front updating - copy SMS defaults
        /// </summary>
        private void restorePreviousVersionRegSettings()
        {
            // Runs only when no settings exist for the current version. Each listed value is read
            // after switching to the previous-version key, then all of them are written after the
            // key is restored.
            if (!ModifyRegistry.CurrentVersionSettingsExists())
            {
                try
                {
                    try
                    {
                        // After this switch, CurrentVersionSettingsExists decides whether there is
                        // anything to copy.
                        ModifyRegistry.subKeyPreviousVersion();        
                        if (ModifyRegistry.CurrentVersionSettingsExists())
                        {
                            // subKeyPreviousVersion is called again right before every read, so
                            // each getter runs directly after a switch to the previous-version
                            // key.
                            ModifyRegistry.subKeyPreviousVersion();    
                            bool activeSub = Configuration.getRegistryActiveSub();
                            ModifyRegistry.subKeyPreviousVersion();
                            bool autoload = Configuration.getRegistryAutoLoad();
                            ModifyRegistry.subKeyPreviousVersion();
                            bool autostart = Configuration.getRegistryAutoStart();
                            ModifyRegistry.subKeyPreviousVersion();
                            string central = Configuration.getRegistryCentral();
                            ModifyRegistry.subKeyPreviousVersion();
                            string comport = Configuration.getRegistryComPort();
                            ModifyRegistry.subKeyPreviousVersion();
                            bool dutyTooltip = Configuration.getRegistryDutyTooltip();
                            ModifyRegistry.subKeyPreviousVersion();
                            string initstring = Configuration.getRegistryInitString();
                            ModifyRegistry.subKeyPreviousVersion();
                            bool mailActive = Configuration.getRegistryMailActive();
                            ModifyRegistry.subKeyPreviousVersion();
                            string requiredpassword = Configuration.getRegistryRequiredPassword();
                            ModifyRegistry.subKeyPreviousVersion();
                            string simPin = Configuration.getRegistrySimPin();
                            ModifyRegistry.subKeyPreviousVersion();
                            bool smsActive = Configuration.getRegistrySMSActive();
                            ModifyRegistry.subKeyPreviousVersion();
                            string smtpString = Configuration.getRegistrySMTPServer();
                            ModifyRegistry.subKeyPreviousVersion();
                            bool subscribe = Configuration.getRegistrySubscribe();
                            ModifyRegistry.subKeyPreviousVersion();
                            bool uselocalservice = Configuration.getRegistryUseLocalServiceSettings();
                            ModifyRegistry.subKeyPreviousVersion();
                            bool usenotifier = Configuration.getRegistryUseNotifier();
                            // The key is restored before the writes, so each setter below runs
                            // after subKeyRestore.
                            ModifyRegistry.subKeyRestore();

                            Configuration.setRegistryActiveSub(activeSub);
                            Configuration.setRegistryAutoLoad(autoload);
                            Configuration.setRegistryAutoStart(autostart);
                            Configuration.setRegistryCentral(central);
                            Configuration.setRegistryComPort(comport);
                            Configuration.setRegistryDutyTooltip(dutyTooltip);
                            Configuration.setRegistryInitString(initstring);
                            Configuration.setRegistryMailActive(mailActive);
                            Configuration.setRegistryRequiredPassword(requiredpassword);
                            Configuration.setRegistrySimPin(simPin);
                            Configuration.setRegistrySMSActive(smsActive);
                            Configuration.setRegistrySMTPString(smtpString);
                            Configuration.setRegistrySubscribe(subscribe);
                            Configuration.setRegistryUseLocalServiceSettings(uselocalservice);
                            Configuration.setRegistryUseNotifier(usenotifier);
                        }
                    }
                    catch
                    {
                    }
                }
                finally
                {
                    // The inner catch swallows any exception while copying, and this finally
                    // switches the key back in every case, so later registry access does not stay
                    // on the previous-version key.
                    ModifyRegistry.subKeyRestore();  // Restore to normal
                }
            }
        }


        /// <summary>
        /// Update dirty title state
        /// </summary>
        public void updateTitleDirtyState()
        {
            // Keeps a "* " title prefix in step with Configuration.IsDirty without adding it
            // twice. Example: "AMS" with dirty settings becomes "* AMS"; once clean, "* AMS"
            // becomes "AMS" again.
            if (this.Text.StartsWith("* ") && Configuration.IsDirty)
                return;

            else if (Configuration.IsDirty)
                this.Text = "* " + this.Text;

            else if (this.Text.StartsWith("* "))
                this.Text = this.Text.Substring(2);
        }

        /// <summary>
        /// Show only calendar
        /// </summary>
        private void setCalendarOnly()
        {
            //Hide the reporting stuff
            ribbonMonitor.Visible = false;
            ribbonTabAlarms.Visible = false;
            ribbonTabStatus.Visible = false;
            tabAlarmLog.Visible = false;
            tabEventLog.Visible = false;
            buttonOptions.Visible = false;
            
            //Hide the object navigator
            naviPanel.Visible = false;
            // The click handlers are detached as well as the panel being hidden, so clicks on
            // panelObjectAMS no longer run them.
            panelObjectAMS.Click -= new EventHandler(this.panelObjectAMS_Click);
            panelObjectAMS.DoubleClick -= new EventHandler(this.panelObjectAMS_DoubleClick);

            // The operator and filter edit buttons stay visible only in CalendarMode 2.
            if (CalendarMode != 2)
            {
                buttonEditOperator.Visible = false;
                buttonEditFilter.Visible = false;
            }

            // CalendarMode 3 also removes editing. Key, mouse-move and new-appointment handlers
            // are detached and AllowNew is cleared. The ribbon groups, the appointment editor
            // controls and the context-menu items are disabled and hidden.
            if (CalendarMode == 3)
            {
                dayView1.PreviewKeyDown -= new PreviewKeyDownEventHandler(dayView1_PreviewKeyDown);
                dayView1.MouseMove -= new MouseEventHandler(dayView1_MouseMove);

                dayView1.NewAppointment -= new NewAppointmentEventHandler(dayView1_NewAppointment);
                dayView1.AllowNew = false;


                ribbonClipboard.Enabled = ribbonClipboard.Visible = false;
                ribbonGroup.Enabled = ribbonGroup.Visible = false;
                ribbonFilters.Enabled = ribbonFilters.Visible = false;

                //Appointment editor stuff
                textBoxPlanName.Enabled = false;
                dateTimePickerStart.Enabled = false;
                dateTimePickerEnd.Enabled = false;
                comboBoxStartHour.Enabled = false;
                comboBoxEndHour.Enabled = false;
                colorPickerDropDown1.Enabled = colorPickerDropDown1.Visible = false;
                buttonRecurrence.Enabled = buttonRecurrence.Visible = false;
                buttonCreatePlan.Enabled = buttonCreatePlan.Visible = false;
                buttonLock.Enabled = buttonLock.Visible = false;
                buttonCycleAlarms.Enabled = buttonCycleAlarms.Visible = false;
                buttonPause.Enabled = buttonPause.Visible = false;

                createToolStripMenuItem.Enabled = createToolStripMenuItem.Visible = false;
                toolStripMenuItem2.Enabled = toolStripMenuItem2.Visible = false;
                pasteDayToolStripMenuItem.Enabled = pasteDayToolStripMenuItem.Visible = false;
                recurrenceToolStripMenuItemCalendar.Enabled = recurrenceToolStripMenuItemCalendar.Visible = false;
                toolStripMenuItemCopy.Enabled = toolStripMenuItemCopy.Visible = false;
                CopyDayToolStripMenuItem.Enabled = CopyDayToolStripMenuItem.Visible = false;
                toolStripMenuItemCut.Enabled = toolStripMenuItemCut.Visible = false;
                toolStripMenuItemDelete.Enabled = toolStripMenuItemDelete.Visible = false;
                recurrenceToolStripMenuItem.Enabled = recurrenceToolStripMenuItem.Visible = false;
                moveToToolStripMenuItem.Enabled = moveToToolStripMenuItem.Visible = false;
            }
        }

        private void DualServerIsUp()
        {
            // Acts only when the dual server was marked down or a first backup alert is pending.
            // Both flags are cleared, so the back-up message is logged once until one of them is
            // set again.
            if (DualServerDown || firstBackUpAlert)
            {
                this.addLogEntry(Properties.Resources.DualServerUp);
                AMSLog.logEvent(SEVERITY.INFO_2, 0, "Dualized Main Server is back up. Alarm notification will not be send from here.");
                DualServerDown = false;
                firstBackUpAlert = false;
            }
        }
    }
}
