/*
 * Decides which alarm-management appointments are active at a given moment and which operators
 * they name, and handles the alarm-log grids: acknowledging, removing, opening an alarm's detail
 * form, and refreshing rows from a worker thread. getAppointmentsAt and getAppointmentsNow share
 * one selection scheme over AMSAppointments, and getOperatorsNow builds on the second. The grid
 * handlers read identifiers from the selected rows and pass them to AMSAlarms or SmsAlarms. They
 * then redraw rows through dataGridUpdateAlarm and refresh the tab counters. While AMSEngine is
 * running, removals and server acknowledgements only set flags on the engine, and the engine
 * carries out the removal.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using DevComponents.DotNetBar;
using Calendar;
using System.Xml.Serialization;
using System.Diagnostics;
using System.Threading;
using AlarmManagementSystem;

namespace AlarmManagementSystem
{
    public partial class MainForm : DevComponents.DotNetBar.Office2007RibbonForm
    {
        //---------------The Alarm Management Engine
        ///&sum;<summary>
        ///&sum; Returns all active ams alarms appointments at given time
        ///&sum;</summary>
        public List<Calendar.Appointment> getAppointmentsAt(DateTime atTime)
        {
            DateTime timeSelect = atTime;
            List<Calendar.Appointment> tmpList = new List<Calendar.Appointment>();
            // Each appointment is tested on its own. Paused appointments and those whose calendar
            // is inactive are skipped, and a null InCalendar counts as active. The result can hold
            // the stored appointments themselves and also new copies built for this call, which
            // are never added back to AMSAppointments.
            foreach (Calendar.Appointment tmp in AMSAppointments)
            {
                if (tmp.Paused==false)
                {
                    if (tmp.InCalendar == null || tmp.InCalendar.Active == true)
                    {
                        // Non-recurring appointments and recurrences whose range type is not Count
                        // are first tested against their stored StartDate and EndDate.
                        if (tmp.m_Recurrence == null || tmp.m_Recurrence.RangeType != Calendar.Recurrence.Range.Count)
                        {
                            // An end on minute 59 is widened to the last millisecond of that
                            // minute. For example, an end of 17:59 then matches a query at
                            // 17:59:40, which the plain test below would reject.
                            if ((tmp.EndDate.Minute == 59) && (tmp.StartDate <= timeSelect && (tmp.EndDate.AddSeconds(59).AddMilliseconds(999) >= timeSelect)))
                            {
                                tmpList.Add(tmp);
                                // The continue stops the midnight and recurrence expansion further
                                // down, so an appointment that already matched is not added a
                                // second time.
                                continue;
                            }
                            else if ((tmp.StartDate <= timeSelect && tmp.EndDate >= timeSelect))
                            {
                                tmpList.Add(tmp);
                                continue;
                            }
                        }
                        else if (tmp.m_Recurrence.RangeType == Calendar.Recurrence.Range.Count && tmp.m_Recurrence.RangeStartTime != TimeSpan.MinValue && tmp.m_Recurrence.RangeStartTime != TimeSpan.Zero)
                        {
                            //make the start part of the appointment
                            if (IsDateSpecialInCalendar(tmp.StartDate, tmp.InCalendar) == false)//each day should not occur in special calendar
                            {
                                // A Count-range recurrence with a real RangeStartTime is tested as
                                // a copy whose start is the StartDate's day plus RangeStartTime.
                                // For example, a stored 08:00 start with RangeStartTime 14:30
                                // gives a copy starting 14:30 on the same day. The stored
                                // appointment is left unchanged.
                                Calendar.Appointment tmpApp = new Calendar.Appointment(tmp);
                                tmpApp.StartDate = tmpApp.StartDate.Date.AddTicks(tmp.m_Recurrence.RangeStartTime.Ticks);
                                // The minute-59 widening checks the stored EndDate, and the window
                                // comparison uses the copy's end.
                                if ((tmp.EndDate.Minute == 59) && (tmpApp.StartDate <= timeSelect && (tmpApp.EndDate.AddSeconds(59).AddMilliseconds(999) >= timeSelect)))
                                {
                                    tmpList.Add(tmpApp);
                                    continue;
                                }

                                else if ((tmpApp.StartDate <= timeSelect && tmpApp.EndDate >= timeSelect))
                                {
                                    tmpList.Add(tmpApp);
                                    continue;
                                }
                            }
                        }
                        else if (tmp.StartDate <= timeSelect && tmp.EndDate >= timeSelect)
                        {
                            // Count-range appointments whose RangeStartTime is zero or MinValue
                            // land here and use their stored window directly.
                            tmpList.Add(tmp);
                            continue;
                        }

                        // Reached only when no direct match was found. An appointment that ends on
                        // the calendar day after it starts is split at midnight for each
                        // occurrence. Otherwise the else branch below rebuilds the occurrences of
                        // timeSelect's own day.
                        if (tmp.StartDate.Date.AddDays(1) == tmp.EndDate.Date) //extend dayview so events that spreads over midnight is shown
                        {


                            // Only recurring overnight appointments are expanded. A non-recurring
                            // one that failed the direct test adds nothing.
                            if (tmp.m_Recurrence != null)//each day should occure in same calendar
                            {
                                Calendar.Appointment tmp1 = new Calendar.Appointment(tmp);
                                Calendar.Appointment tmp2 = new Calendar.Appointment(tmp);
                                // tmp1 becomes the evening part, ending at 23:59 of the start day
                                // (1439 minutes is 23 h 59 m). tmp2 becomes the morning part,
                                // starting at midnight of the end day. For example, 22:00–06:00
                                // splits into 22:00–23:59 and 00:00–06:00.
                                tmp1.EndDate = tmp.StartDate.Date.AddMinutes(1439);
                                tmp2.StartDate = tmp.EndDate.Date;

                                List<DateTime> dateList = new List<DateTime>();
                                // Occurrence dates are requested from the day before timeSelect
                                // through the day after. This lets an occurrence that began the
                                // previous evening still supply the morning part that covers
                                // timeSelect.
                                dateList = RecurrenceCore.CalculateDatesInInterval(tmp.m_Recurrence, timeSelect.Date.AddDays(-1), timeSelect.Date.AddDays(1));
                                foreach (DateTime tmpDate in dateList)
                                {
                                    // Days marked special in the appointment's calendar are
                                    // excluded, and so is the recurrence's RangeStartDate.
                                    if (IsDateSpecialInCalendar(tmpDate.Date, tmp.InCalendar) == false && tmpDate.Date != tmp.m_Recurrence.RangeStartDate)
                                    {
                                        Calendar.Appointment tmpApp = new Calendar.Appointment(tmp1);
                                        // Only the hour and minute of the template are carried
                                        // onto the occurrence date; seconds are dropped.
                                        tmpApp.StartDate = tmpDate.Date.AddHours(tmp1.StartDate.Hour).AddMinutes(tmp1.StartDate.Minute);
                                        tmpApp.EndDate = tmpDate.Date.AddHours(tmp1.EndDate.Hour).AddMinutes(tmp1.EndDate.Minute);
                                        if (tmpApp.StartDate <= timeSelect && tmpApp.EndDate >= timeSelect)
                                            tmpList.Add(tmpApp);


                                        Calendar.Appointment tmpApp2 = new Calendar.Appointment(tmp2);
                                        // The morning part points back to its evening part through
                                        // AppointmentDaddy and is marked Locked.
                                        tmpApp2.AppointmentDaddy = tmpApp;
                                        tmpApp2.Locked = true;
                                        // AddDays(1) puts the morning part on the day after the
                                        // occurrence date, after midnight.
                                        tmpApp2.StartDate = tmpDate.Date.AddHours(tmp2.StartDate.Hour).AddMinutes(tmp2.StartDate.Minute).AddDays(1);
                                        tmpApp2.EndDate = tmpDate.Date.AddHours(tmp2.EndDate.Hour).AddMinutes(tmp2.EndDate.Minute).AddDays(1);
                                        if (tmpApp2.StartDate <= timeSelect && tmpApp2.EndDate >= timeSelect)
                                            tmpList.Add(tmpApp2);
                                    }
                                }
                            }
                        }
                        else if (IsDateSpecialInCalendar(timeSelect.Date, tmp.InCalendar) == false && tmp.m_Recurrence != null)//each day should occure in same calendar
                        {

                            // Runs when timeSelect's day is not special in the calendar and the
                            // appointment recurs. Each occurrence found between timeSelect's date
                            // and the next day is rebuilt with the template's hour and minute.
                            List<DateTime> dateList = new List<DateTime>();
                            dateList = RecurrenceCore.CalculateDatesInInterval(tmp.m_Recurrence, timeSelect.Date, timeSelect.Date.AddDays(1));
                            foreach (DateTime tmpDate in dateList)
                            {
                                // Occurrences on RangeStartDate are excluded from the expansion,
                                // as in the overnight branch.
                                if (tmpDate.Date != tmp.m_Recurrence.RangeStartDate)
                                {
                                    Calendar.Appointment tmpApp = new Calendar.Appointment(tmp);
                                    tmpApp.AppointmentDaddy = tmp;
                                    tmpApp.StartDate = tmpDate.Date.AddHours(tmp.StartDate.Hour).AddMinutes(tmp.StartDate.Minute);
                                    // On the last day of a Count range, with a nonzero
                                    // RangeStartTime, the end is cut to RangeEndTime instead of
                                    // the template's end. For example, a template of 08:00–17:00
                                    // with RangeEndTime 12:00 on RangeEndDate gives 08:00–12:00.
                                    if (tmpApp.m_Recurrence.RangeType == Recurrence.Range.Count && tmpApp.m_Recurrence.RangeEndDate == tmpDate.Date && tmpApp.m_Recurrence.RangeStartTime != TimeSpan.Zero)
                                        tmpApp.EndDate = tmpDate.Date.AddTicks(tmpApp.m_Recurrence.RangeEndTime.Ticks);
                                    else
                                        tmpApp.EndDate = tmpDate.Date.AddHours(tmp.EndDate.Hour).AddMinutes(tmp.EndDate.Minute);

                                    // The same minute-59 widening is used as in the direct test,
                                    // so an end of hh:59 covers the whole final minute.
                                    if ((tmpApp.EndDate.Minute == 59) && (tmpApp.StartDate <= timeSelect && (tmpApp.EndDate.AddSeconds(59).AddMilliseconds(999) >= timeSelect)))
                                    {
                                        tmpList.Add(tmpApp);
                                    }
                                    else
                                    {
                                        if (tmpApp.StartDate <= timeSelect && tmpApp.EndDate >= timeSelect)
                                            tmpList.Add(tmpApp);
                                    }
                                }
                            }
                        }
                    }
                }

            }
            return tmpList;
        }



        /// <summary>
        /// Hands out whatever ElementInfos reports as the next element to reply to, without
        /// changing it here.
        /// </summary>
        public ElementInfo getValueToOperator()
        {
            return ElementInfos.getNextElementToReply();
        }

        public ElementRequest getRequestForServer()
        {
            // Hands out whatever ElementRequests reports as the next request to send, without
            // changing it here.
            return ElementRequests.getNextRequestToSend();
        }

        public List<string> getOperatorsNow(Period inCalendar)
        {
            // Operator names are gathered from appointments active right now. A null inCalendar
            // accepts every calendar. Each name appears once, in order of first appearance.
            List<string> outList = new List<string>();
            List<Calendar.Appointment> Apps = getAppointmentsNow();
            foreach (Calendar.Appointment tmpApp in Apps)
            {
                if (tmpApp.InCalendar == inCalendar || inCalendar == null)
                    foreach (Calendar.Operator tmpOp in tmpApp.Operators)
                    {
                        if (!outList.Contains(tmpOp.Name))
                            outList.Add(tmpOp.Name);
                    }
            }
            return outList;
        }

        public List<Calendar.Appointment> getAppointmentsNow()
        {
            // Uses the same selection scheme as getAppointmentsAt at DateTime.Now, but the
            // recurrence intervals are anchored to DateTime.Today rather than to timeSelect's
            // date.
            DateTime timeSelect = DateTime.Now;
            List<Calendar.Appointment> tmpList = new List<Calendar.Appointment>();
            foreach (Calendar.Appointment tmp in AMSAppointments)
            {
                if (tmp.Paused == false)
                {
                    if (tmp.InCalendar == null || tmp.InCalendar.Active == true)
                    {
                        if (tmp.m_Recurrence == null || tmp.m_Recurrence.RangeType != Calendar.Recurrence.Range.Count)
                        {
                            if ((tmp.EndDate.Minute == 59) && (tmp.StartDate <= timeSelect && (tmp.EndDate.AddSeconds(59).AddMilliseconds(999) >= timeSelect)))
                            {
                                tmpList.Add(tmp);
                                continue;
                            }
                            else if ((tmp.StartDate <= timeSelect && tmp.EndDate >= timeSelect))
                            {
                                tmpList.Add(tmp);
                                continue;
                            }
                        }
                        else if (tmp.m_Recurrence.RangeType == Calendar.Recurrence.Range.Count && tmp.m_Recurrence.RangeStartTime != TimeSpan.MinValue && tmp.m_Recurrence.RangeStartTime != TimeSpan.Zero)
                        {
                            //make the start part of the appointment
                            if (IsDateSpecialInCalendar(tmp.StartDate, tmp.InCalendar) == false)//each day should not occur in special calendar
                            {
                                Calendar.Appointment tmpApp = new Calendar.Appointment(tmp);
                                tmpApp.StartDate = tmpApp.StartDate.Date.AddTicks(tmp.m_Recurrence.RangeStartTime.Ticks);
                                if ((tmp.EndDate.Minute == 59) && (tmpApp.StartDate <= timeSelect && (tmpApp.EndDate.AddSeconds(59).AddMilliseconds(999) >= timeSelect)))
                                {
                                    tmpList.Add(tmpApp);
                                    continue;
                                }

                                else if ((tmpApp.StartDate <= timeSelect && tmpApp.EndDate >= timeSelect))
                                {
                                    tmpList.Add(tmpApp);
                                    continue;
                                }
                            }
                        }
                        else if (tmp.StartDate <= timeSelect && tmp.EndDate >= timeSelect)
                        {
                            tmpList.Add(tmp);
                            continue;
                        }

                        if (tmp.StartDate.Date.AddDays(1) == tmp.EndDate.Date) //extend dayview so events that spreads over midnight is shown
                        {


                            if (tmp.m_Recurrence != null)//each day should occure in same calendar
                            {
                                Calendar.Appointment tmp1 = new Calendar.Appointment(tmp);
                                Calendar.Appointment tmp2 = new Calendar.Appointment(tmp);
                                tmp1.EndDate = tmp.StartDate.Date.AddMinutes(1439);
                                tmp2.StartDate = tmp.EndDate.Date;

                                List<DateTime> dateList = new List<DateTime>();
                                // The interval covers yesterday through tomorrow, so an occurrence
                                // from last evening can still supply its after-midnight part.
                                dateList = RecurrenceCore.CalculateDatesInInterval(tmp.m_Recurrence, DateTime.Today.Date.AddDays(-1), DateTime.Today.Date.AddDays(1));
                                foreach (DateTime tmpDate in dateList)
                                {
                                    if (IsDateSpecialInCalendar(tmpDate.Date, tmp.InCalendar) == false && tmpDate.Date != tmp.m_Recurrence.RangeStartDate)
                                    {
                                        Calendar.Appointment tmpApp = new Calendar.Appointment(tmp1);
                                        tmpApp.StartDate = tmpDate.Date.AddHours(tmp1.StartDate.Hour).AddMinutes(tmp1.StartDate.Minute);
                                        tmpApp.EndDate = tmpDate.Date.AddHours(tmp1.EndDate.Hour).AddMinutes(tmp1.EndDate.Minute);
                                        // Here the widening is applied to the rebuilt end itself.
                                        // An evening part ending 23:59 then runs to 23:59:59.999
                                        // before the comparison.
                                        if (tmpApp.EndDate.Minute == 59)
                                            tmpApp.EndDate = tmpApp.EndDate.AddSeconds(59).AddMilliseconds(999);
                                        if (tmpApp.StartDate <= timeSelect && tmpApp.EndDate >= timeSelect)
                                            tmpList.Add(tmpApp);


                                        Calendar.Appointment tmpApp2 = new Calendar.Appointment(tmp2);
                                        tmpApp2.AppointmentDaddy = tmpApp;
                                        tmpApp2.Locked = true;
                                        tmpApp2.StartDate = tmpDate.Date.AddHours(tmp2.StartDate.Hour).AddMinutes(tmp2.StartDate.Minute).AddDays(1);
                                        tmpApp2.EndDate = tmpDate.Date.AddHours(tmp2.EndDate.Hour).AddMinutes(tmp2.EndDate.Minute).AddDays(1);
                                        // The morning part gets the same widening when its end
                                        // falls on minute 59.
                                        if (tmpApp2.EndDate.Minute == 59)
                                            tmpApp2.EndDate = tmpApp2.EndDate.AddSeconds(59).AddMilliseconds(999);
                                        if (tmpApp2.StartDate <= timeSelect && tmpApp2.EndDate >= timeSelect)
                                            tmpList.Add(tmpApp2);
                                    }
                                }
                            }
                        }
                        else if (IsDateSpecialInCalendar(timeSelect.Date, tmp.InCalendar) == false && tmp.m_Recurrence != null)//each day should occure in same calendar
                        {

                            List<DateTime> dateList = new List<DateTime>();
                            // The interval covers today up to tomorrow, so only today's
                            // occurrences are rebuilt.
                            dateList = RecurrenceCore.CalculateDatesInInterval(tmp.m_Recurrence, DateTime.Today.Date, DateTime.Today.Date.AddDays(1));
                            foreach (DateTime tmpDate in dateList)
                            {
                                if (tmpDate.Date != tmp.m_Recurrence.RangeStartDate)
                                {
                                    Calendar.Appointment tmpApp = new Calendar.Appointment(tmp);
                                    tmpApp.AppointmentDaddy = tmp;
                                    tmpApp.StartDate = tmpDate.Date.AddHours(tmp.StartDate.Hour).AddMinutes(tmp.StartDate.Minute);
                                    // The same rule applies here: on RangeEndDate of a Count range
                                    // the end is cut to RangeEndTime.
                                    if (tmpApp.m_Recurrence.RangeType == Recurrence.Range.Count && tmpApp.m_Recurrence.RangeEndDate == tmpDate.Date && tmpApp.m_Recurrence.RangeStartTime != TimeSpan.Zero)
                                        tmpApp.EndDate = tmpDate.Date.AddTicks(tmpApp.m_Recurrence.RangeEndTime.Ticks);
                                    else
                                        tmpApp.EndDate = tmpDate.Date.AddHours(tmp.EndDate.Hour).AddMinutes(tmp.EndDate.Minute);

                                    if ((tmpApp.EndDate.Minute == 59) && (tmpApp.StartDate <= timeSelect && (tmpApp.EndDate.AddSeconds(59).AddMilliseconds(999) >= timeSelect)))
                                    {
                                        tmpList.Add(tmpApp);
                                    }
                                    else
                                    {
                                        if (tmpApp.StartDate <= timeSelect && tmpApp.EndDate >= timeSelect)
                                            tmpList.Add(tmpApp);
                                    }
                                }
                            }
                        }
                    }
                }

            }
            return tmpList;
        }



        //---------------User interface methods
        private void bClear_Click(object sender, EventArgs e)
        {
            // Clears the on-screen event log and the status bar text; log files on disk are not
            // touched.
            tBEventLog.Text = "";
            labelStatusBar.Text = "";
        }

        private void bOpenFileLogFolder_Click(object sender, EventArgs e)
        {
            // Passes the log directory path to Process.Start, which asks the shell to open that
            // folder.
            System.Diagnostics.Process.Start(Configuration.GetLogDirectory());
        }
        /// <summary>
        /// Acknowledges entries in alarm lists
        /// </summary>
        private void acknowledgeAlarmToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Acknowledging on the OPC tab does nothing.
            if (tabItemOpcAlarms.IsSelected)
            {
                return;
            }
            if (tabItemSmsAlarms.IsSelected)
            {
                // iRow holds the row of the previous cell, so several adjacent selected cells in
                // one row acknowledge that row once. The comparison is only with the previous
                // cell. Header cells (row index -1) are skipped.
                int iRow = -1;
                foreach( DataGridViewCell dgvc in dataGridViewSmsAlarms.SelectedCells)
                {
                    if (iRow != dgvc.RowIndex && dgvc.RowIndex != -1)
                    {
                        iRow = dgvc.RowIndex;
                        DataGridViewRow dgvr = dataGridViewSmsAlarms.Rows[dgvc.RowIndex];
                        // The ColumnSmsId cell must hold text that long.Parse accepts, or the
                        // handler throws.
                        string alarmId = dgvr.Cells["ColumnSmsId"].Value.ToString();
                        SmsAlarms.Acknowledge(long.Parse(alarmId), "Notifier");
                        // Redraws the SMS grid entry for the acknowledged id.
                        updateSmsAlarmEntry(long.Parse(alarmId), null);
                    }
                }

            }
            else if (tabItemIGSSAlarms.IsSelected)
            {
                // Whole selected rows are used when there are any. Otherwise the rows of the
                // selected cells are used, with the same once-per-adjacent-row rule as on the SMS
                // tab.
                if (dataGridAlarms.SelectedRows.Count > 0)
                {
                    foreach (DataGridViewRow row in dataGridAlarms.SelectedRows)
                    {
                        // Hidden rows are skipped, so alarms filtered out of view are not
                        // acknowledged.
                        if (row.Visible == false)
                        {
                            continue;
                        }

                        string ALISTXI_string = row.Cells["ColumnAlarmListId"].Value.ToString();
                        // The grid row is redrawn only when SetAcknowlegdeThis returns a record. A
                        // null result leaves the row as it is.
                        Calendar.ALREC_AMS a = AMSAlarms.SetAcknowlegdeThis(long.Parse(ALISTXI_string));
                        if (a != null)
                        {
                            dataGridUpdateAlarm(row, a);
                        }
                        if (isEngineActive())
                        {
                            // With the engine running, the flag is raised so that AMSEngine deals
                            // with the server-side acknowledgement. It is set again for each row,
                            // which has the same effect as setting it once.
                            AMSEngine.PleaseHandleServerAcknowledge = true;
                        }
                    }
                }
                else
                {
                    int iRow = -1;
                    foreach (DataGridViewCell dgvc in dataGridAlarms.SelectedCells)
                    {
                        if (iRow != dgvc.RowIndex && dgvc.RowIndex != -1)
                        {
                            iRow = dgvc.RowIndex;
                            DataGridViewRow dgvr = dataGridAlarms.Rows[dgvc.RowIndex];
                            if (dgvr.Visible == false)
                            {
                                continue;
                            }
                            // The alarm is identified by the number in ColumnAlarmListId, parsed
                            // as a long.
                            string ALISTXI_string = dgvr.Cells["ColumnAlarmListId"].Value.ToString();
                            Calendar.ALREC_AMS a = AMSAlarms.SetAcknowlegdeThis(long.Parse(ALISTXI_string));
                            if (a != null)
                            {
                                dataGridUpdateAlarm(dgvr, a);
                            }
                            if (isEngineActive())
                            {
                                AMSEngine.PleaseHandleServerAcknowledge = true;
                            }
                        }
                    }
                }
            }
        }

        //--------------Updates Alarms from thread
        ///&sum; <summary>
        ///&sum; Update the alarm table from updatethread/alarmmanagement
        ///&sum; </summary>
        public void updateAlarmInAlarmLogFromThread(object sender, EventArgs e)
        {
            // Off the UI thread, the call is queued with BeginInvoke and returns at once without
            // waiting. On the UI thread the row is updated directly. sender must be an ALREC_AMS:
            // a failed cast, like any other exception, is caught and written to the log.
            if (this.InvokeRequired)							// InvokeRequired - > Because State could be changed from
				this.BeginInvoke(new EventHandler(updateAlarmInAlarmLogFromThread), new object[] { sender, e });
            else
			{
                try
                {
                    updateAlarmInAlarmLog((Calendar.ALREC_AMS)sender);
                }
				catch (Exception e1)
				{
                    addLogEntry("Update of alarmlist problem: " + e1.Message, null);
				}
			}
		}

        ///&sum;<summary>
        ///&sum; Updates the alarm entry in the alarm log
        ///&sum;</summary>
        public bool updateAlarmInAlarmLog(Calendar.ALREC_AMS Alarm)
        {
            // BeginCriticalRegion and EndCriticalRegion only tell the runtime host that an abort
            // inside this block may affect other work. They do not lock the grid against other
            // threads.
            System.Threading.Thread.BeginCriticalRegion();
            bool found = false;
            foreach (DataGridViewRow row in dataGridAlarms.Rows)
            {
                // Rows are matched by comparing the alarm's ListID as text with the
                // ColumnAlarmListId cell. Only the first match is updated. False is returned when
                // no row matches, and then the counters are not refreshed.
                if (Alarm.ListID.ToString() == row.Cells["ColumnAlarmListId"].Value.ToString())
                {     
                        dataGridUpdateAlarm(row, Alarm);
                        UpdateTabAlarmCounters(null, null);
                        found = true;
                        break;
                }
            }
            System.Threading.Thread.EndCriticalRegion();
            return found;
        }

        private void dataGridUpdateAlarm(DataGridViewRow row, ALREC_AMS Alarm)
        {
            // A null or empty row is ignored, so the fixed cell indexes below are never used on a
            // row without cells.
            if (row == null || row.Cells.Count == 0)
            {
                return;
            }
            // Cells are filled by position from 0 to 20, so the grid's column order must match
            // this mapping.
            row.Cells[0].Value = Alarm.stationname;
            row.Cells[1].Value = Alarm.objectname;
            row.Cells[2].Value = Alarm.description;
            // A time in year 1999 or earlier counts as unset and is shown blank. A later time is
            // shown in local time, split into a date cell and a time cell.
            if (((DateTime)Alarm.beg_time).Year > 1999)
            {
                row.Cells[3].Value = ((DateTime)Alarm.beg_time).ToLocalTime().ToShortDateString();
                row.Cells[4].Value = ((DateTime)Alarm.beg_time).ToLocalTime().ToLongTimeString();
            }
            else
            {
                row.Cells[3].Value = "";
                row.Cells[4].Value = "";
            }
            if (((DateTime)Alarm.ack_time).Year > 1999)
            {
                row.Cells[5].Value = ((DateTime)Alarm.ack_time).ToLocalTime().ToShortDateString();
                row.Cells[6].Value = ((DateTime)Alarm.ack_time).ToLocalTime().ToLongTimeString();
            }
            else
            {
                row.Cells[5].Value = "";
                row.Cells[6].Value = "";
            }
            if (((DateTime)Alarm.end_time).Year > 1999)
            {
                row.Cells[7].Value = ((DateTime)Alarm.end_time).ToLocalTime().ToShortDateString();
                row.Cells[8].Value = ((DateTime)Alarm.end_time).ToLocalTime().ToLongTimeString();
            }
            else
            {
                row.Cells[7].Value = "";
                row.Cells[8].Value = "";
            }
            row.Cells[9].Value = Alarm.valuetext;
            row.Cells[10].Value = Alarm.value.ToString();
            row.Cells[11].Value = Alarm.worsttext;
            row.Cells[12].Value = Alarm.worst.ToString();
            row.Cells[13].Value = Alarm.priority.ToString();
            row.Cells[14].Value = Alarm.alarmtext;
            row.Cells[15].Value = Alarm.areaname;
            row.Cells[16].Value = Alarm.username;
            row.Cells[17].Value = Alarm.alno.ToString();
            row.Cells[18].Value = Alarm.state.ToString();
            row.Cells[19].Value = Alarm.driverID.ToString();
            row.Cells[20].Value = Alarm.nodeix.ToString();
            // Only alarms in the ACK or NON_ACK state get the alarm's own colour on every cell.
            // Every other state resets the text to black.
            if (Alarm.state == AlmMask.ACK || Alarm.state == AlmMask.NON_ACK)
                foreach (DataGridViewCell dgc in row.Cells)
                {
                    dgc.Style.ForeColor = Alarm.color;
                }
            else
                foreach (DataGridViewCell dgc in row.Cells)
                {
                    dgc.Style.ForeColor = Color.Black;
                }
        }

        //--------------Various
        private void removeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // On the OPC tab nothing is removed; only the counters are refreshed.
            if (tabItemOpcAlarms.IsSelected)
            {
                UpdateTabAlarmCounters(null, null);
                return;
            }
            if (tabItemSmsAlarms.IsSelected)
            {
                if (dataGridViewSmsAlarms.SelectedCells.Count > 0)
                {
                    int iRow = -1;
                    
                    foreach (DataGridViewCell dgvc in dataGridViewSmsAlarms.SelectedCells)
                    {
                        if (iRow != dgvc.RowIndex && dgvc.RowIndex != -1)
                        {
                            iRow = dgvc.RowIndex;
                            DataGridViewRow dgvr = dataGridViewSmsAlarms.Rows[dgvc.RowIndex];
                            string alarmId = dgvr.Cells["ColumnSmsId"].Value.ToString();
                            // With the engine stopped, the SMS alarm is removed from the
                            // collection at once. With it running, the alarm is marked Deleted and
                            // AMSEngine.Remove is set so the engine removes it. GetById's result
                            // is used without a null check.
                            if (!AMSEngine.IsEngineActive())
                            {
                                SmsAlarms.RemoveAlarm(long.Parse(alarmId));
                            }
                            else
                            {
                                SmsAlarm a = SmsAlarms.GetById(long.Parse(alarmId));
                                a.State = SmsAlarmStates.Deleted;
                                AMSEngine.Remove = true;
                            }
                            // The grid row is removed in both cases, even while the engine still
                            // holds the alarm.
                            dataGridViewSmsAlarms.Rows.Remove(dgvr);
                        }
                    }
                }
            }
            else if (tabItemIGSSAlarms.IsSelected)
            {
                if (dataGridAlarms.SelectedRows.Count > 0)
                {
                    foreach (DataGridViewRow row in dataGridAlarms.SelectedRows)
                    {
                        if (row.Visible == false)
                        {
                            continue;
                        }
                        // An IGSS alarm is identified by station, object name, alarm number and
                        // area name, read from the named columns.
                        string tags_string = row.Cells["ColumnStation"].Value.ToString();
                        string obname_string = row.Cells["ColumnObjectName"].Value.ToString();
                        string alno_string = row.Cells["ColumnAlarmNumber"].Value.ToString();
                        string areaname_string = row.Cells["ColumnAreaName"].Value.ToString();
                        // RemoveThis returns an index. RemoveAt uses it only when the engine is
                        // stopped; otherwise the engine's Remove flag is raised.
                        int index = AMSAlarms.RemoveThis(tags_string, alno_string, obname_string, areaname_string);
                        if (!AMSEngine.IsEngineActive())
                        {
                            AMSAlarms.RemoveAt(index);
                        }
                        else
                        {
                            AMSEngine.Remove = true;
                        }

                        dataGridAlarms.Rows.Remove(row);
                    }
                }
                else
                {
                    // Fallback used when no whole rows are selected: the rows come from the
                    // selected cells, each handled once across adjacent cells, and hidden rows are
                    // skipped.
                    int iRow = -1;
                    foreach (DataGridViewCell dgvc in dataGridAlarms.SelectedCells)
                    {
                        if (iRow != dgvc.RowIndex && dgvc.RowIndex != -1)
                        {
                            iRow = dgvc.RowIndex;
                            DataGridViewRow dgvr = dataGridAlarms.Rows[dgvc.RowIndex];
                            if (dgvr.Visible == false)
                            {
                                continue;
                            }
                            string tags_string = dgvr.Cells["ColumnStation"].Value.ToString();
                            string obname_string = dgvr.Cells["ColumnObjectName"].Value.ToString();
                            string alno_string = dgvr.Cells["ColumnAlarmNumber"].Value.ToString();
                            string areaname_string = dgvr.Cells["ColumnAreaName"].Value.ToString();

                            int index = AMSAlarms.RemoveThis(tags_string, alno_string, obname_string, areaname_string);
                            if (!AMSEngine.IsEngineActive())
                            {
                                AMSAlarms.RemoveAt(index);
                            }
                            else
                            {
                                AMSEngine.Remove = true;
                            }

                            dataGridAlarms.Rows.Remove(dgvr);
                        }
                    }
                }
            }
            // Counters are refreshed after any SMS or IGSS removal.
            UpdateTabAlarmCounters(null, null);
        }

        ///&sum; <summary>
        ///&sum; Displays acknowledge alarm form
        ///&sum; </summary>
        private void dataGridAlarms_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // The row comes from the grid that raised the event, so sender must be a
            // DataGridViewX. The clicked cell index in e is not used.
            DataGridViewRow row = ((DevComponents.DotNetBar.Controls.DataGridViewX)sender).CurrentRow;
            if (row != null)
            {

                string tags_string = row.Cells["ColumnStation"].Value.ToString();
                string obname_string = row.Cells["ColumnObjectName"].Value.ToString();
                string alno_string = row.Cells["ColumnAlarmNumber"].Value.ToString();
                string areaname_string = row.Cells["ColumnAreaName"].Value.ToString();
                int index;
                // The alarm is looked up by the same four key cells used for removal. A result of
                // -1 means no match, and a message box is shown instead of the form.
                index = AMSAlarms.FindThis(tags_string, alno_string, obname_string, areaname_string);
                if (index != -1)
                {
                    // The form gets the index and the whole AMSAlarms collection and is opened
                    // without blocking this form.
                    AlarmForm af = new AlarmForm(index, AMSAlarms);
                    af.Show();
                }
                else
                    DevComponents.DotNetBar.MessageBoxEx.Show("This alarm is no longer active.");
            }
        }

        //---------------Event methods
        private void tabCalendar_Click(object sender, EventArgs e)
        {
            

        }
        
        private void tabAlarmLog_Click(object sender, EventArgs e)
        {

        }
        //breaks big recurrent appointment into two appointments at this day
        private void breakToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Splitting happens only when an appointment is selected and its start falls on a date
            // other than dateSelected. The selected appointment's range then ends the day before
            // dateSelected, and a copy's range starts on dateSelected.
            if (dayView1.SelectedAppointment != null)
            {
                DateTime start = dayView1.SelectedAppointment.StartDate;
                if (start.Date != dateSelected.Date)
                {
                    Appointment newApp = new Appointment(dayView1.SelectedAppointment);
                    // The border colour's channels are rotated: the new red is the old blue, new
                    // green the old red, new blue the old green. This gives the copy a different
                    // border colour from the original.
                    newApp.BorderColor = Color.FromArgb(newApp.BorderColor.B, newApp.BorderColor.R, newApp.BorderColor.G);
                    // The copy takes the selected appointment's hour and minute on dateSelected.
                    // If the original crosses midnight, one day is added to the copy's end so it
                    // still ends the next morning.
                    newApp.StartDate = dateSelected.Date.AddHours(dayView1.SelectedAppointment.StartDate.Hour).AddMinutes(dayView1.SelectedAppointment.StartDate.Minute);
                    newApp.EndDate = dateSelected.Date.AddHours(dayView1.SelectedAppointment.EndDate.Hour).AddMinutes(dayView1.SelectedAppointment.EndDate.Minute);
                    if (dayView1.SelectedAppointment.StartDate.Date.AddDays(1) == dayView1.SelectedAppointment.EndDate.Date)
                        newApp.EndDate = newApp.EndDate.AddDays(1);
                    // The copy's recurrence starts on dateSelected. The original's range is then
                    // set to end the day before, with RangeType Count.
                    newApp.m_Recurrence.RangeStartDate = dateSelected.Date;
                    AMSAppointments.Add(newApp);
                    dayView1.SelectedAppointment.m_Recurrence.RangeEndDate = dateSelected.AddDays(-1);
                    dayView1.SelectedAppointment.m_Recurrence.RangeType = Recurrence.Range.Count;
                    dayView1.SelectedAppointment = newApp;
                    // The mouse-down handler is called with null sender and arguments to act on
                    // the new selection, so it must accept nulls. Invalidate then redraws the day
                    // view.
                    dayView1_MouseDown(null, null);
                    dayView1.Invalidate();
                }
            }
        }

        private void editToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Editing works by raising a click on the recurrence button, so both paths share that
            // button's handler.
            buttonRecurrence.RaiseClick();
        }

        private void NotifierTitleClick(object sender, EventArgs e)
        {
            // A click on the notifier's title is handled the same way as a click on its content.
            NotifierContentClick(sender, e);
        }

    }

}
