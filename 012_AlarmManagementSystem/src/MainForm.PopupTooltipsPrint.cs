/*
 * Handles MainForm's events for the taskbar notifier, network status, alarm tab counters,
 * tooltips, calendar exceptions, operator-duty lookups and printing. Events raised off the UI
 * thread, such as network changes, alarm counts and new-alarm notices, are marshalled onto it
 * before any control is touched. Calendar exceptions come in pairs: one handler records a
 * SpecialDay and adds one-off copies of recurring appointments for that date, and the other finds
 * that SpecialDay and removes it along with the appointments starting that day. Printing goes
 * through printDocument1: the print and preview buttons prepare it, and printDocument1_PrintPage
 * draws one page per call for the active tab, keeping page counters in fields between calls and
 * resetting them on the last page.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using Calendar;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using System.Diagnostics;
using System.IO;
using System.Resources;
using IGSS;
using AlarmManagementSystem.Properties;

namespace AlarmManagementSystem
{
    public partial class MainForm : Office2007RibbonForm
    {
        #region NotifierAvaiableEvents

        /// <summary>
        /// Opens the alarm view when the notifier popup is clicked. It picks the sub-tab by how
        /// fresh the newest SMS alarm is, then brings the window forward and restores it if
        /// minimized.
        /// </summary>
        private void NotifierContentClick(object sender, EventArgs e)
        {
            if (SmsAlarms.Count > 0)
            {
                // The last SMS alarm in the list counts as the newest one. Example: received at
                // 10:00:00 and clicked at 10:00:20 shows the SMS tab, while a click at 10:00:31
                // falls back to the IGSS tab.
                if (SmsAlarms[SmsAlarms.Count-1].Received.AddSeconds(30) > DateTime.Now)
                {
                    tabStrip1.SelectedTab = this.tabItemSmsAlarms;
                }
                else
                    tabStrip1.SelectedTab = this.tabItemIGSSAlarms;
            }
            else
                tabStrip1.SelectedTab = this.tabItemIGSSAlarms;

            // The outer tab is switched whichever sub-tab was chosen, so the click always lands on
            // the alarm log.
            tabControl1.SelectedTab = this.tabAlarmLog;

            if (!Focused)
                this.Focus();

            if (WindowState == FormWindowState.Minimized)
                this.WindowState = FormWindowState.Normal;
        }

        private void NotifierCloseClick(object sender, EventArgs e)
        {
            taskbarNotifier.Hide();
        }


        /// <summary>
        /// Availability changes are raised off the UI thread. The flag is stored first, then Invoke
        /// runs ShowStatus synchronously on the UI thread, because the status label may only be
        /// changed there.
        /// </summary>
        private void NetworkChange_NetworkAvailabilityChanged(object sender, NetworkAvailabilityEventArgs e)
        {
            isNetworkUp = e.IsAvailable;
            // repaint
            this.Invoke(new ShowNetworkStatusDelegate(ShowStatus), new object[]{this.isNetworkUp});
        }

        /// <summary>
        /// Writes the ready or network-down text to the status bar, in the normal control text
        /// colour when up and red when down.
        /// </summary>
        private void ShowStatus(bool isNetworkUp)
        {
            String networkStatus;
            if (isNetworkUp)
            {
                networkStatus = AlarmManagementSystem.Properties.Resources.Status_ + AlarmManagementSystem.Properties.Resources.ready;
            }
            else
            {
                networkStatus = AlarmManagementSystem.Properties.Resources.NetworkDown;
            }
            labelStatusBar.ForeColor = isNetworkUp ? System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.ControlText) : System.Drawing.Color.Red;
            labelStatusBar.Text = networkStatus;
         }
        #endregion

        #region NotifierAvaiableMethods

        /// <summary>
        /// Read-only view of the flag that NetworkChange_NetworkAvailabilityChanged writes on the
        /// event's thread.
        /// </summary>
        public bool IsNetworkUp
        {
            get { return isNetworkUp; }
        }

        /// <summary>
        /// Recounts open alarms and rewrites the three tab captions as "name(count)". It can be
        /// called from any thread. When called off the UI thread it queues itself with BeginInvoke
        /// and returns at once, so the counting happens later on the UI thread.
        /// </summary>
        public void UpdateTabAlarmCounters(object sender, EventArgs e)
        {
            // check if we are in an other thread -> must use invoke
            if (this.InvokeRequired)
            { // in another thread -> use this method in main thread context
                BeginInvoke(new System.EventHandler(UpdateTabAlarmCounters), new object[] { sender, e });
            }
            else
            { // in main thread context -> to things
                String headerAlarmLogText = tabAlarmLog.Text;
                String headerIgssAlarmsText = tabItemIGSSAlarms.Text;
                String headerSmsAlarmsText = tabItemSmsAlarms.Text;
                int noIgssAlarms = 0;
                int noSmsAlarms = 0;
                // IGSS rows count as open only when their ColumnAlarmState text equals the name of
                // AlmMask.ALM_ASND.
                string singleAlarm = Calendar.AlmMask.ALM_ASND.ToString();

                foreach (DataGridViewRow dataRow in dataGridAlarms.Rows)
                {
                    if (dataRow.Cells["ColumnAlarmState"].Value.ToString().Equals(singleAlarm))
                    {
                        noIgssAlarms++;
                    }
                }
                // SMS alarms count unless they are Acknowledged, SendAcknowledge or Deleted.
                foreach (SmsAlarm alarm in SmsAlarms)
                {
                    // removed deleted and internal alarms
                    if (alarm.State != SmsAlarmStates.Acknowledged &&
                        alarm.State != SmsAlarmStates.SendAcknowledge &&
                        alarm.State != SmsAlarmStates.Deleted)
                        noSmsAlarms++;
                }
                // update number of igss alarms in tab label
                headerIgssAlarmsText = headerIgssAlarmsText.Substring(0, headerIgssAlarmsText.IndexOf("("));
                // The caption is cut at its first "(" and the new count is appended, so "IGSS(3)"
                // with 5 open becomes "IGSS(5)". Substring(0, -1) throws, so the IGSS and SMS
                // captions must already contain "(".
                headerIgssAlarmsText = headerIgssAlarmsText + "(" + noIgssAlarms + ")";
                tabItemIGSSAlarms.Text = headerIgssAlarmsText;
                headerSmsAlarmsText = headerSmsAlarmsText.Substring(0, headerSmsAlarmsText.IndexOf("("));
                headerSmsAlarmsText = headerSmsAlarmsText + "(" + noSmsAlarms + ")";
                tabItemSmsAlarms.Text = headerSmsAlarmsText;

                // Unlike the sub-tabs, the alarm log caption shows a count only when the total is
                // above zero. For example "Alarm Log(4)" turns into "Alarm Log" once both counts
                // reach zero, and "Alarm Log" turns into "Alarm Log(2)" when two alarms open.
                if ((noIgssAlarms + noSmsAlarms) > 0)
                {
                    if (headerAlarmLogText.IndexOf("(") == -1)
                    {
                        headerAlarmLogText = headerAlarmLogText + "(" + (noIgssAlarms + noSmsAlarms) + ")";
                    }
                    else
                        headerAlarmLogText = headerAlarmLogText.Substring(0, headerAlarmLogText.IndexOf("(")) + "(" + (noIgssAlarms + noSmsAlarms) + ")";
                }
                else
                {
                    if (headerAlarmLogText.IndexOf("(") != -1)
                    {
                        headerAlarmLogText = headerAlarmLogText.Substring(0, headerAlarmLogText.IndexOf("("));
                    }
                }

                tabAlarmLog.Text = headerAlarmLogText;
            }
        }

        /// <summary>
        /// Shows only the grid that belongs to the selected alarm sub-tab and hides the other two.
        /// </summary>
        private void tabStrip1_SelectedTabChanged(object sender, TabStripTabChangedEventArgs e)
        {
            if (this.tabItemIGSSAlarms.IsSelected)
                dataGridAlarms.Visible = true;
            else
                dataGridAlarms.Visible = false;
            if (this.tabItemSmsAlarms.IsSelected)
                dataGridViewSmsAlarms.Visible = true;
            else
                dataGridViewSmsAlarms.Visible = false;
            if (this.tabItemOpcAlarms.IsSelected)
                dataGridViewOpcAlarms.Visible = true;
            else
                dataGridViewOpcAlarms.Visible = false;

            // Acknowledge and Remove stay disabled until dataGridAlarms_SelectionChanged turns
            // them on again.
            buttonItemAcknowledge.Enabled = false;
            buttonItemRemoveAlarm.Enabled = false;

            // The passed-by-filter panel is shown only with the IGSS alarm grid.
            this.panelPassedByFilter.Visible = this.tabItemIGSSAlarms.IsSelected;
        }
        #endregion

        #region ToolTipes
        /// <summary>
        /// Colours every super tooltip to match the configured colour scheme. Blue and silver have
        /// their own styles, and any other scheme gets the black style.
        /// </summary>
        private void superTooltip1_BeforeTooltipDisplay(object sender, SuperTooltipEventArgs e)
        {
            SuperTooltip superTooltip1_ = (SuperTooltip)sender;

            if (AMSConfig.ColScheme == Scheme.Office2007blue)
                e.TooltipInfo.Color = eTooltipColor.Office2007;
            else if (AMSConfig.ColScheme == Scheme.Office2007silver)
                e.TooltipInfo.Color = eTooltipColor.Office2007SilverGlass;
            else
                e.TooltipInfo.Color = eTooltipColor.Office2007Black;

            // Only the tooltip whose source text is "&File" gets help text. All other tooltips
            // keep their own body, header and footer.
            if (e.Source.ToString().Equals("&File"))
            {
                e.TooltipInfo.BodyText = Resources.HelpDonut;
                e.TooltipInfo.HeaderText = Resources.AMSButton;
                e.TooltipInfo.FooterText = Resources.PressF1;
            }
        }
        #endregion
        #region Form/Helper/Menu Related

        private void MainForm_Load(object sender, EventArgs e)
        {
            // Toggling the flag twice leaves it unchanged.
            ribbonCalendar.QatPositionedBelowRibbon = !ribbonCalendar.QatPositionedBelowRibbon; // this refreshes the ribbon -> unfortunately there is no public Method to do this otherwise...
            ribbonCalendar.QatPositionedBelowRibbon = !ribbonCalendar.QatPositionedBelowRibbon;


            int w;
            int h;

            // On screens wider and taller than 600 pixels the form is placed at (80,40) and shrunk
            // by 160 by 120. Example: 1920x1080 gives a 1760x960 window, which leaves 80 pixels
            // free on each side and below. Smaller screens keep the designer size and position.
            Rectangle resolution = Screen.PrimaryScreen.Bounds;
            w = resolution.Width;
            h = Screen.PrimaryScreen.Bounds.Height;
            if (w > 600 && h > 600)
            {
                w = w - 160;
                h = h - 120;
                Location = new Point(80, 40);
                Size = new Size(w, h);
            }

            // Registers this window handle through comCB for the alarm management app and marks
            // its state as APPSTATE_WAIT_FOR_CONNECT.
            comCB.SetAppStatusInitialised(IGSSAPPID.IGSS_ALARM_MANAGEMENT_APP_ID, DRVID.DRVID_COMMUNICATION_HANDLER, this.Handle, APPSTATE.APPSTATE_WAIT_FOR_CONNECT);
        }

        private void buttonHelp_Click(object sender, EventArgs e)
        {
            AmsHelp.ShowMainHelp(this);
        }

        /// <summary>
        /// Both branches open the main help for this form, whichever tab is selected.
        /// </summary>
        private void MainForm_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            if (this.tabControl1.SelectedTab != this.tabCalendar)
            {
                AmsHelp.ShowMainHelp(this);
                return;
            }
            AmsHelp.ShowMainHelp(this);
        }

        /// <summary>
        /// creates a SpecialDay Object for date selected and removes the Appointment
        /// from the DayView on this day
        /// </summary>
        private void exceptThisDayToolStripMenuItem_Click(object sender, EventArgs e)
        {

            // Nothing happens without a selected appointment. Its calendar decides which recurring
            // appointments get a one-off copy.
            if (dayView1.SelectedAppointment != null)
            {
                SpecialDay specialDay = new SpecialDay(this.dateSelected, dayView1.SelectedAppointment.InCalendar);
                this.AMSSpecialDates.Add(specialDay);

                // remove the Appointments from the List of Appointments
                List<Appointment> newAppointments = new List<Appointment>();
                List<DateTime> appointmentDays = new List<DateTime>();
                foreach (Appointment appt in this.AMSAppointments)
                {
                    // Non-recurring appointments are skipped. Only recurrences can produce an
                    // occurrence on the excepted date.
                    if (appt.m_Recurrence != null) // only works for recurrences
                    {
                        // Asks the recurrence for occurrences within a one-day interval, the
                        // special date itself. An appointment is copied only if such an occurrence
                        // falls on that date and it belongs to the selected calendar.
                        appointmentDays = RecurrenceCore.CalculateDatesInInterval(appt.m_Recurrence, specialDay.SpecialDate,  specialDay.SpecialDate);
                        foreach(DateTime day in appointmentDays)
                        {
                            if ((day.Date == specialDay.SpecialDate) && (appt.InCalendar == dayView1.SelectedAppointment.InCalendar))
                            {
                                Appointment apptRem = new Appointment(appt);
                                // The copy drops its recurrence, so it is a single appointment
                                // fixed to the special date.
                                apptRem.m_Recurrence = null; // remove all recurrence for this date
                                // Rotates the border colour channels so the copy is drawn
                                // differently from the recurring original. Example: R=10, G=20,
                                // B=30 becomes R=30, G=10, B=20.
                                apptRem.BorderColor = System.Drawing.Color.FromArgb(apptRem.BorderColor.B, apptRem.BorderColor.R, apptRem.BorderColor.G);
                                // Start and end keep their hour and minute but are moved onto the
                                // special date. Seconds are dropped.
                                if (apptRem.EndDate.Date == apptRem.StartDate.Date)
                                {
                                    apptRem.StartDate = specialDay.SpecialDate.AddHours(apptRem.StartDate.Hour).AddMinutes(apptRem.StartDate.Minute);
                                    apptRem.EndDate = specialDay.SpecialDate.AddHours(apptRem.EndDate.Hour).AddMinutes(apptRem.EndDate.Minute);
                                }
                                else
                                {
                                    // An appointment that ends on a later day than it starts gets
                                    // its end on the day after the special date. Example: 22:00 to
                                    // 06:00 on the 5th becomes the 5th 22:00 to the 6th 06:00.
                                    apptRem.StartDate = specialDay.SpecialDate.AddHours(apptRem.StartDate.Hour).AddMinutes(apptRem.StartDate.Minute);
                                    apptRem.EndDate = specialDay.SpecialDate.AddDays(1).AddHours(apptRem.EndDate.Hour).AddMinutes(apptRem.EndDate.Minute);
                                }
                                // changed recurrence range to correct one (if we have one)
                                if (appt.m_Recurrence.RangeType == Calendar.Recurrence.Range.StartEnd)
                                {
                                    // startTime is same as start of appointment (just the date may change)
                                    if (appt.m_Recurrence.RangeStartDate == day.Date)
                                        apptRem.StartDate = specialDay.SpecialDate.AddHours(appt.m_Recurrence.RangeStartTime.Hours).AddMinutes(appt.m_Recurrence.RangeStartTime.Minutes);
                                    // endTime is different from End of Appointment (so end of recurrence should have an own time like begin)
                                    if (appt.m_Recurrence.RangeEndDate == day.Date)
                                        apptRem.EndDate = specialDay.SpecialDate.AddHours(appt.m_Recurrence.RangeEndTime.Hours).AddMinutes(appt.m_Recurrence.RangeEndTime.Minutes);
                                }
                                // If the special date is the first or last day of a start-end
                                // range, the times set just above are overridden by the range's
                                // own start or end time.
                                newAppointments.Add(apptRem);
                            }
                        }
                    }
                }
                // Selecting the first copy and invalidating makes the view redraw with the
                // replacement, and IsDirty flags the configuration as changed.
                foreach (Appointment newAppt in newAppointments)
                {
                    this.AMSAppointments.Add(newAppt);
                }
                if (newAppointments.Count > 0)
                    dayView1.SelectedAppointment = newAppointments[0];
                dayView1.Invalidate();

                Configuration.IsDirty = true;
            }
        }


        /// <summary>
        /// removes the Specialdate for this Day and recreates the Appointment
        /// recurrences are only recreated for date selected 
        /// (if range of recurrence is bigger than day, it will be new created for other days as well together with the exception)
        /// </summary>
        private void enableRecToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Undoes exceptThisDay. The date and calendar come from the selected appointment if
            // there is one. Otherwise they come from the time under the last mouse point and the
            // calendar chosen in cBCalendars, and if that combo is empty inCalendar stays null.
            DateTime specialDate = DateTime.Now;
            Period inCalendar = null;

            if (dayView1.SelectedAppointment != null)
            {
                specialDate = dayView1.SelectedAppointment.StartDate.Date;
                inCalendar = dayView1.SelectedAppointment.InCalendar;
            }
            else
            {
                specialDate = dayView1.GetTimeAt((int)mousePoint.X, (int)mousePoint.Y);
                if (cBCalendars.SelectedItem != null)
                {
                    inCalendar = (Period) ((ComboItem)cBCalendars.SelectedItem).Tag;
                }
            }
            // find the specialday for this date
            SpecialDay specialDayRem = null;

            // Only the first special day that matches both date and calendar is taken. If none
            // matches, the method changes nothing.
            foreach (SpecialDay specialDayA in this.AMSSpecialDates)
            {
                if ((specialDayA.SpecialDate == specialDate.Date) && (specialDayA.InCalendar == inCalendar))
                {
                    specialDayRem = specialDayA;
                    break;
                }
            }
            // remove it - if such a day was found 
            if (specialDayRem != null)
            {
                // remove the Appointments from the List of Appointments
                List<Appointment> remAppointments = new List<Appointment>();
                // The match uses only start date and calendar, so every appointment in that
                // calendar starting on that date is removed, the copies made by exceptThisDay
                // among them. They are collected first and removed after the loop so the list is
                // not modified during enumeration.
                foreach (Appointment appt in this.AMSAppointments)
                {
                    if (appt.StartDate.Date == specialDayRem.SpecialDate.Date && specialDayRem.InCalendar == appt.InCalendar)
                    {

                        remAppointments.Add(appt);
                    }
                }
                foreach (Appointment appt in remAppointments)
                {
                    this.AMSAppointments.Remove(appt);
                }
                // remove the Specialday from the list
                this.AMSSpecialDates.Remove(specialDayRem);
                // The selection is cleared because the selected appointment may be one of those
                // just removed.
                dayView1.SelectedAppointment = null;
                dayView1.Invalidate();

            }
        }

        /// <summary>
        /// Shows the taskbar popup for new alarms if the notifier is enabled. Like
        /// UpdateTabAlarmCounters, it reposts itself to the UI thread with BeginInvoke when called
        /// from another thread.
        /// </summary>
        public void popNewAlarmsNotifier(object sender, EventArgs e)
        {
            // check if we are in an other thread -> must use invoke
            if (this.InvokeRequired)
            { // in another thread -> use this method in main thread context
                BeginInvoke(new System.EventHandler(popNewAlarmsNotifier), new object[] { sender, e });
            }
            else
            { // in main thread context -> to things
                if (Configuration.getRegistryUseNotifier())
                {
                    // The count is passed in sender and must be a boxed long, or the unboxing cast
                    // throws. 1 shows the single-alarm text, more than 1 shows the count, a
                    // negative value shows the SMS alarm text, and 0 shows nothing.
                    long newAlarms = (long)sender;

                    if (newAlarms == 1)
                    {
                        taskbarNotifier.Show("Notifier", Resources.ThereIsOneNewAlarm + "\n\n" + Resources.OpenAlarmView, 250, 8000, 750);
                    }
                    else
                    {
                        if (newAlarms > 1)
                        {
                            taskbarNotifier.Show("Notifier", Resources.ThereAre_ + newAlarms + Resources._newAlarms + "\n\n" + Resources.OpenAlarmView, 250, 8000, 750);
                        }
                        else
                        {
                            if (newAlarms < 0)
                            {
                                taskbarNotifier.Show("Notifier", Resources.ThereIsSMSAlarm + "\n\n" + Resources.OpenAlarmView, 250, 8000, 750);
                            }
                        }
                    }
                }
            }
        }

        private void dateTimePickerCalendarDate_ValueChanged(object sender, EventArgs e)
        {
            // Moving the picker scrolls the day view to the chosen date and refreshes the date
            // range label to match.
            dayView1.StartDate = dateTimePickerCalendarDate.Value;
            updateDaterangeLabel();
        }

        /// <summary>
        /// Hides any day view tooltip still showing and deactivates it when the pointer leaves the
        /// view.
        /// </summary>
        private void dayView1_MouseLeave(object sender, EventArgs e)
        {
            if (toolTip1.Active)
            {
                toolTip1.Active = false;
                toolTip1.Hide(dayView1);
            }
        }

        private void MainForm_MouseMove(object sender, MouseEventArgs e)
        {
            // Counts mouse moves over the form.
            mouseMoved++;
        }

        private void dataGridAlarms_SelectionChanged(object sender, EventArgs e)
        {
            // Any change of grid selection enables Acknowledge and Remove again after a tab switch
            // disabled them.
            buttonItemAcknowledge.Enabled = true;
            buttonItemRemoveAlarm.Enabled = true;
        }

        /// <summary>
        /// Resizes the overview items from the slider. s is the slider value divided by 1.5 and
        /// truncated, so a value of 20 gives 13.
        /// </summary>
        private void slider1_ValueChanged(object sender, EventArgs e)
        {
            int s = (int)(sliderItem1.Value / 1.5);
            // Controls 0, 1 and 2 are size templates and are not resized. Items from index 4 on
            // are sized by their Tag: Server from control 1, Operator from control 2, Filter and
            // Group from control 0. Every control from index 4 needs a Tag, or ToString throws.
            for (int i = 4; i < panelOverview.Controls.Count; i++)
            {
                if (panelOverview.Controls[i].Tag.ToString() == "Server")
                {
                    // Width is (template width - 33 + s), height is (template height - 16 + s/2),
                    // each forced to an odd number by halving, doubling and adding 1. Example: a
                    // template 100 wide with s=12 gives 79/2*2+1 = 79.
                    var size = new Size(((panelOverview.Controls[1].Size.Width  - 33 + s) / 2) * 2 + 1, ((panelOverview.Controls[1].Size.Height - 16 + s / 2) / 2) * 2 + 1);
                    panelOverview.Controls[i].Size = size;
                }
                else if (panelOverview.Controls[i].Tag.ToString() == "Operator")
                {
                    var size = new Size((panelOverview.Controls[2].Size.Width - 33 + s) / 2 * 2 + 1, (panelOverview.Controls[2].Size.Height - 16 + s/2) / 2 * 2 + 1);
                    panelOverview.Controls[i].Size = size;
                }
                else if (panelOverview.Controls[i].Tag.ToString() == "Filter")
                {
                    var size = new Size((panelOverview.Controls[0].Size.Width  - 33 + s) / 2 * 2 + 1, (panelOverview.Controls[0].Size.Height  - 16 + s /2 ) / 2 * 2 + 1);
                    panelOverview.Controls[i].Size = size;
                }
                else if (panelOverview.Controls[i].Tag.ToString() == "Group")
                {
                    var size = new Size((panelOverview.Controls[0].Size.Width - 33 + s) / 2 * 2 + 1, (panelOverview.Controls[0].Size.Height - 16 + s / 2) / 2 * 2 + 1);
                    panelOverview.Controls[i].Size = size;    
                }
            }

            // The slider position is saved in AMSConfig, and the panel is invalidated so the
            // resized items are repainted.
            AMSConfig.SliderPosition = sliderItem1.Value;
            this.panelOverview.Invalidate();
        }


        /// <summary>
        /// The size slider is shown only while the Status tab is selected. The status bar is
        /// invalidated so it redraws with or without it.
        /// </summary>
        private void tabControl1_SelectedTabChanged(object sender, TabStripTabChangedEventArgs e)
        {
            if (this.tabControl1.SelectedTab.Name == this.tabStatus.Name) // Status Tab selected
            {
                sliderItem1.Visible = true;
            }
            else
            {
                sliderItem1.Visible = false;
            }
            statusBar1.Invalidate();
        }
        
        /// <summary>
        /// Returns true if the name appears in the operator names of any appointment active now. It
        /// returns false whenever the engine is inactive.
        /// </summary>
        public bool isOperatorOnDuty(String OperatorName)
        {
            if (!AMSEngine.IsEngineActive())
                return false;

            List<Appointment> awapps = this.getAppointmentsNow();
            int i;
            foreach (Appointment appt in awapps)
            {
                i=0;
                foreach (String operName in appt.OperatorNames)
                {
                    if (operName == OperatorName) 
                        return true;

                    i++;
                }
            }
            return false;
        }

        /// <summary>
        /// Finds the name in the operator names of the appointments active now and returns the
        /// OperatorTypes entry at the same position. Names and types are matched by index.
        /// </summary>
        public OperatorType theTypeIsOperatorOnDuty(String OperatorName)
        {
            if (!AMSEngine.IsEngineActive())
                return OperatorType.None;

            List<Appointment> awapps = this.getAppointmentsNow();
            int i;
            foreach (Appointment appt in awapps)
            {
                i = 0;
                foreach (String operName in appt.OperatorNames)
                {
                    if (operName == OperatorName)
                    {
                        // If the types list is too short for that position, the search continues
                        // with the remaining names and appointments instead of returning.
                        if (appt.OperatorTypes.Count > i)
                            return appt.OperatorTypes[i];
                    }
                    i++;
                }
            }
            return OperatorType.None;
        }

        /// <summary>
        /// Same check as isOperatorOnDuty, but against appointments active 15 minutes ago, with
        /// Operator objects compared using ==.
        /// </summary>
        public bool wasOperatorOnDuty(Operator op)
        {
            if (!AMSEngine.IsEngineActive())
                return false;

            List<Appointment> awapps = this.getAppointmentsAt(DateTime.Now.AddMinutes(-15));
            foreach (Appointment appt in awapps)
            {

                List<Operator> operators = appt.Operators;
                foreach (Operator toCheckOp in operators)
                {
                    if (toCheckOp == op)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the type of the operator from appointments active 15 minutes ago, using each
        /// operator's position in appt.Operators as the index into OperatorTypes. None is returned
        /// when the engine is inactive or no entry matches.
        /// </summary>
        public OperatorType theTypeWasOperatorOnDuty(Operator op)
        {
            if (!AMSEngine.IsEngineActive())
                return OperatorType.None;
            int i =0;
            List<Appointment> awapps = this.getAppointmentsAt(DateTime.Now.AddMinutes(-15));
            foreach (Appointment appt in awapps)
            {
                i = 0;
                List<Operator> operators = appt.Operators;
                foreach (Operator toCheckOp in operators)
                {
                    if (toCheckOp == op)
                    {
                        if (appt.OperatorTypes.Count > i)
                            return appt.OperatorTypes[i];
                    }
                    i++;
                }
            }
            return OperatorType.None;
        }


        private void buttonPrint_Click(object sender, EventArgs e)
        {
            try
            {
                // Sets the document name and page range, then shows the print dialog and prints
                // only if it is confirmed.
                printDialog1.Document.DocumentName = this.AMSConfig.CurrentFile;
                if (printDialog1.Document.PrinterSettings.ToPage == 0) // workaround for a bug in printer settings - ToPage is 0 by default  
                {
                    printDialog1.Document.PrinterSettings.FromPage = 1;
                    printDialog1.Document.PrinterSettings.ToPage = 5;
                }  

                // calculate nr of pages to print by using rows per page if printing the eventlog
                if (tabControl1.SelectedTab == tabEventLog)
                {
                    printDialog1.Document.PrinterSettings.FromPage = 1;
                    int font = 8;
                    int distance = 4;
                    int height = printDialog1.Document.PrinterSettings.DefaultPageSettings.PaperSize.Height - (printDialog1.Document.DefaultPageSettings.Margins.Top + printDialog1.Document.DefaultPageSettings.Margins.Bottom);
                    int nRows = height / (font + distance);
                    // GetUpperBound(0) is the last index of the Lines array.
                    int linesToPrint = tBEventLog.Lines.GetUpperBound(0);
                    double dpages = ((float)linesToPrint / (float)nRows) + 0.499999999;
                    int nPages = (int)System.Math.Round(dpages);
                    // ToPage is left unchanged when the computed count is below FromPage, which is
                    // 1.
                    if (nPages >= printDialog1.Document.PrinterSettings.FromPage)
                        printDialog1.Document.PrinterSettings.ToPage = nPages;
                }

                // Mono's print dialog and preview wrap the document's controller and leave theirs on it
                printDocument1.PrintController = new StandardPrintController();
                if (printDialog1.ShowDialog() == DialogResult.OK)
                {
                    printDocument1.Print();
                }
            }
            catch (Exception ex)
            {
                // Any printing error is shown to the user and logged as a warning.
                MessageBox.Show("Printer error: " + ex.Message.ToString());
                AMSLog.logException(RaiseType.Warning, ex, "Printer error");
            }
        }

        /// <summary>
        /// Draws one page per call for the active tab. The loop goes on while e.HasMorePages is
        /// true, and pageToPrint and pageEventLog carry the page position between calls. Each
        /// branch resets its counter on its last page so the next print job starts from the
        /// beginning.
        /// </summary>
        private void printDocument1_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            try
            {
                PrintDocument document = (PrintDocument)sender;
                if (tabControl1.SelectedTab == tabCalendar)
                {
                    // The day view is changed to draw the page, so its start hour and start date
                    // are saved here and restored once the page is drawn.
                    var startHourHold = dayView1.StartHour;
                    DateTime startDateHold = dayView1.StartDate;

                    int halfHourHeight = dayView1.HalfHourHeight * 2;
                    int offset = 20;
                    // One page holds all 24 hours at two half-hours per hour, plus a 20-unit
                    // header offset.
                    int printHeight = offset + halfHourHeight * 24;


                    dayView1.StartHour = 0;
                    // Each page moves the view forward by the days it shows. Example: DaysToShow 7
                    // on page 3 starts 14 days after the saved date.
                    dayView1.StartDate = dayView1.StartDate.AddDays(dayView1.DaysToShow * (this.pageToPrint - 1));
                    switch (document.PrinterSettings.PrintRange)
                    {
                        case System.Drawing.Printing.PrintRange.AllPages:
                            e.HasMorePages = false;
                            break;
                        case System.Drawing.Printing.PrintRange.Selection:
                            e.HasMorePages = false;
                            break;
                        // Only SomePages prints more than one calendar page. pageToPrint is raised
                        // here for the next call, because StartDate was already computed for this
                        // page. It goes back to 1 when ToPage is reached.
                        case System.Drawing.Printing.PrintRange.SomePages:
                            if (pageToPrint < document.PrinterSettings.ToPage)
                            {
                                e.HasMorePages = true;
                                pageToPrint++;
                            }
                            else
                            {
                                e.HasMorePages = false;
                                pageToPrint = 1;
                            }
                            break;
                        case System.Drawing.Printing.PrintRange.CurrentPage:
                            e.HasMorePages = false;
                            break;
                    }
                    // In landscape the graphics are scaled so that the printHeight fits into the
                    // printable width minus the top and bottom margins.
                    if (document.DefaultPageSettings.Landscape)
                    {
                        e.Graphics.PageScale = (document.DefaultPageSettings.PrintableArea.Width - document.DefaultPageSettings.Margins.Top - document.DefaultPageSettings.Margins.Bottom) / (float) printHeight;
                    }
                    Rectangle printBounds = new Rectangle(e.MarginBounds.Left, e.MarginBounds.Left, e.MarginBounds.Width, printHeight);
                    PaintEventArgs printingHolder = new PaintEventArgs(e.Graphics, printBounds);
                    dayView1.Print(printingHolder); // this does not work wiht Scalepages in landscape (only upper left corner of page printed)
                    dayView1.StartHour = startHourHold;
                    dayView1.StartDate = startDateHold;
                }
                else if (tabControl1.SelectedTab == tabStatus)
                {
                    // The status page repaints the overview background onto the printer graphics
                    // first. The items are then drawn on top at their on-screen positions.
                    Rectangle printBounds = new Rectangle(e.MarginBounds.X, e.MarginBounds.Y, e.MarginBounds.Width, e.MarginBounds.Height);
                    PaintEventArgs printingHolder = new PaintEventArgs(e.Graphics, printBounds);
                    panelOverview_Paint(sender, printingHolder);
                    int i = 0;
                    foreach (Control c in panelOverview.Controls)
                    {
                        // Each item after the first three is drawn with its PanelEx style, so each
                        // of them must be a PanelEx or the cast throws. The text is offset by 2
                        // units.
                        if (i++ >= 3) // show status of all Controls except the first three
                        {
                            Rectangle r = new Rectangle(c.Location.X, c.Location.Y, c.Size.Width, c.Size.Height);
                            PanelEx panelExCurrent = (PanelEx)c;
                            panelExCurrent.Style.Paint(e.Graphics, r);
                            r.Offset(2,2);
                            panelExCurrent.Style.PaintText(e.Graphics, c.Text, r, c.Font);
                        }
                    }
                }
                else if (tabControl1.SelectedTab == tabEventLog)
                {
                    // Event log lines are 8-point Arial, 12 units apart (font plus distance), so a
                    // page holds MarginBounds.Height / 12 rows.
                    int font = 8;
                    int pageEventLog_ = pageEventLog;
                    int distance = 4;// distance in pixel between two lines
                    int height = e.MarginBounds.Height;
                    int nRows = height / (font + distance);
                    int linesToPrint = tBEventLog.Lines.GetUpperBound(0);// number of lines in the textfield
                    string linersToPrint = this.tBEventLog.Text;
                    Font printFont = new Font("Arial", font);
                    int rightMargin = e.MarginBounds.Left;
                    int upperRow = e.MarginBounds.Top;
                    
                    if (e.PageSettings.PrinterSettings.PrintRange == PrintRange.Selection) 
                    {
                        // if selected lines to print choose from here
                        string[] selections = this.tBEventLog.SelectedText.Split('\n');
                        for (int i = 0; i < nRows; i++)
                        {
                            if (i + pageEventLog_ * nRows < selections.Length)
                                e.Graphics.DrawString(selections[i + pageEventLog_ * nRows],
                                    printFont, Brushes.Black,
                                    rightMargin, upperRow + i * (distance + font));
                        }
                        // next page if more Lines in Textfield to print than nRows allow 
                        // and remember pageEventLog_ 
                        if ((pageEventLog_ + 1) * nRows < selections.Length)
                        {
                            e.HasMorePages = true;
                            pageEventLog++;
                        }
                        else
                        {
                            e.HasMorePages = false;
                            pageEventLog = 0;
                        }
                    }
                    else if (e.PageSettings.PrinterSettings.PrintRange == PrintRange.SomePages)
                    {
                        // FromPage and ToPage are turned into zero-based page indexes, and
                        // pageEventLog counts pages from FromPage. Example: From 2 To 3 prints
                        // index 1 and then index 2. On the second call endPage 2 is not above 2,
                        // so printing stops.
                        int startPage = e.PageSettings.PrinterSettings.FromPage;
                        int endPage = e.PageSettings.PrinterSettings.ToPage-1;
                        pageEventLog_ = startPage - 1 + pageEventLog;
                        // print lines only if in between start and stop page
                            for (int i = 0; i < nRows; i++)
                            {
                                if (i + pageEventLog_ * nRows < linesToPrint)
                                {
                                    e.Graphics.DrawString(this.tBEventLog.Lines[i + pageEventLog_ * nRows],
                                        printFont, Brushes.Black,
                                        rightMargin, upperRow + i * (distance + font));
                                }
                            }
                        // recursive generation of pages until end of EventLog or 
                        // pageEventLogStop is (page of Textfield)
                        if (endPage > pageEventLog_ && (pageEventLog_ + 1) * nRows < linesToPrint)
                        {  // if already last page reset variable else recursion
                            pageEventLog++;
                            e.HasMorePages = true;
                        }
                        else
                        {
                            pageEventLog = 0;
                            e.HasMorePages = false;
                        }
                    }
                    else if (e.PageSettings.PrinterSettings.PrintRange == PrintRange.AllPages)
                    {
                        // All pages print the Lines array from the start, nRows per page, until
                        // the next page would start at or past linesToPrint.
                        for (int i = 0; i < nRows; i++)
                        {
                            if (i + pageEventLog_ * nRows < linesToPrint)
                            {
                                e.Graphics.DrawString(this.tBEventLog.Lines[i + pageEventLog_ * nRows],
                                    printFont, Brushes.Black,
                                    rightMargin, upperRow + i * (distance + font));
                            }
                        }
                        if ((pageEventLog_ + 1) * nRows < linesToPrint)
                        {  // if already last page reset variable else recursion
                            pageEventLog++;
                            e.HasMorePages = true;
                        }
                        else
                        {
                            pageEventLog = 0;
                            e.HasMorePages = false;
                        }
                    }
                }
                else if (tabControl1.SelectedTab == tabAlarmLog)
                {
                    if (this.tabStrip1.SelectedTab == this.tabItemIGSSAlarms)
                    {
                        // Each alarm grid has its own DataGridViewPrinter. It is created on first
                        // use and kept in a field so it lasts across PrintPage calls. Later jobs
                        // only reassign the document, and DrawDataGridView's result decides
                        // whether another page follows.
                        if (gridPrinter == null)
                            gridPrinter = new DataGridViewPrinter(this.dataGridAlarms, this.printDocument1, false, false, "", this.Font, Color.Red, true);
                        else
                            gridPrinter.ThePrintDocument1 = this.printDocument1;
                        e.HasMorePages = gridPrinter.DrawDataGridView(e.Graphics);
                    }
                    else if (this.tabStrip1.SelectedTab == this.tabItemSmsAlarms)
                    {
                        if (gridPrinterSms == null)
                            gridPrinterSms = new DataGridViewPrinter(this.dataGridViewSmsAlarms, this.printDocument1, false, false, "", this.Font, Color.Red, true);
                        else
                            gridPrinterSms.ThePrintDocument1 = this.printDocument1;
                        e.HasMorePages = gridPrinterSms.DrawDataGridView(e.Graphics);
                    }
                    else if (this.tabStrip1.SelectedTab == this.tabItemOpcAlarms)
                    {
                        if (gridPrinterOpc == null)
                            gridPrinterOpc = new DataGridViewPrinter(this.dataGridViewOpcAlarms, this.printDocument1, false, false, "", this.Font, Color.Red, true);
                        else
                            gridPrinterOpc.ThePrintDocument1 = this.printDocument1;
                        e.HasMorePages = gridPrinterOpc.DrawDataGridView(e.Graphics);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Printer error: " + ex.Message.ToString());
                AMSLog.logException(RaiseType.Warning, ex, "Printer error");
            }
        }


        /// <summary>
        /// Shows the preview, which draws its pages through printDocument1_PrintPage, and prints if
        /// the dialog returns OK. On an error the preview is closed before the message and the log
        /// entry.
        /// </summary>
        private void buttonPrintPreview_Click(object sender, EventArgs e)
        {
            try
            {
                printPreviewDialog1.Document.DocumentName = this.AMSConfig.CurrentFile;
                printDocument1.PrintController = new StandardPrintController();
                if (printPreviewDialog1.ShowDialog() == DialogResult.OK)
                {
                    printDocument1.Print();
                }
            }
            catch (Exception ex)
            {
                printPreviewDialog1.Close();
                MessageBox.Show("Printer error: " + ex.Message.ToString());
                AMSLog.logException(RaiseType.Warning, ex, "Printer error");
            }
        }

        /// <summary>
        /// The page setup dialog is named after AMSConfig.FileName. The print and preview buttons
        /// use CurrentFile.
        /// </summary>
        private void buttonPageSetup_Click(object sender, EventArgs e)
        {
            pageSetupDialog1.Document.DocumentName = this.AMSConfig.FileName;
            pageSetupDialog1.ShowDialog();
        }

        /// <summary>
        /// Opens the filter group editor modally and passes the filter, group, operator and server
        /// collections by ref, so the form can change or replace them. The configuration is marked
        /// dirty whatever the dialog result.
        /// </summary>
        private void buttonFilterGroup_Click(object sender, EventArgs e)
        {
            FiltergroupForm fgForm = new FiltergroupForm(ref AMSFilters, ref AMSFilterGroups, ref AMSOperators, ref IGSS_Servers);
            fgForm.Cfg = AMSConfig;
            fgForm.ShowDialog();
            Configuration.IsDirty = true;

            // check for deleted filtergroups
            foreach (Appointment appt in AMSAppointments)
            {
                if (appt.FilterGroup != null)
                {
                    if (getGroupByName(appt.FilterGroup.Name) == null)
                    {
                        appt.FilterGroup = null;
                    }
                }
            }
            
            // After the edit the overview items and group drop-downs are rebuilt and the panel is
            // repainted. panelObjectAMS_Click is then run with null arguments.
            updatePanelOverviewItems();
            UpdateGroupDropDowns();
            panelOverview.Invalidate();
            panelObjectAMS_Click(null, null);
        }

        /// <summary>
        /// Keeps the content tab in step with the ribbon: Planer shows the calendar, Status shows
        /// the status tab and runs panelObjectAMS_Click, and Alarms shows the alarm log. A ribbon
        /// tab whose text is empty is ignored.
        /// </summary>
        private void ribbonCalendar_SelectedRibbonTabChanged(object sender, EventArgs e)
        {
            if(ribbonCalendar.SelectedRibbonTabItem.ToString().Length < 1)
                return;
            if (ribbonCalendar.SelectedRibbonTabItem == this.ribbonTabPlaner)
            {
                tabControl1.SelectedTab = this.tabCalendar;
                return;
            }
            if (ribbonCalendar.SelectedRibbonTabItem == this.ribbonTabStatus)
            {
                tabControl1.SelectedTab = this.tabStatus;
                panelObjectAMS_Click(sender, e);    
                return;
            }
            if (ribbonCalendar.SelectedRibbonTabItem == this.ribbonTabAlarms)
            {
                tabControl1.SelectedTab = this.tabAlarmLog;
                return;
            }

        }


        #endregion

    }
}
