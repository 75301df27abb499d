/*
 * Event handlers and helpers of the main form for the duty-plan calendar. They edit the selected
 * appointment in dayView1 (start and end hours, filter group, pause, alarm cycling and calendar
 * membership), switch the visible day range, filter the alarm grid and the calendar by operator,
 * copy and paste a day's duties, and build SMS reply texts. Almost every edit acts on
 * dayView1.SelectedAppointment, or on its AppointmentDaddy when one is set, then sets
 * Configuration.IsDirty and invalidates dayView1 so it repaints. The shared initialising flag
 * keeps listViewCalendarFilter_ItemChecked quiet while code sets checks. loadingUpdate blocks a
 * second configuration reload until openFileFromThread clears it.
 */
using System;
using System.Drawing;
using System.Runtime.ExceptionServices;
using System.Security;
using System.Security.Principal;
using System.Security.AccessControl;
using System.Threading;
using System.Windows.Forms;
using System.Web;

using Microsoft.Win32;
using Calendar;


using IGSS;
using DevComponents.DotNetBar.Rendering;
using System.Net.Mail;
using DevComponents.Schedule;
using AlarmManagementSystem;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using DevComponents.DotNetBar.Calendar;
using DevComponents.DotNetBar.Schedule;
using DevComponents.DotNetBar.Controls;
using System.Reflection.Emit;
using System.Collections.Generic;


namespace AlarmManagementSystem
{
    /// <summary>
    /// This Class handles the AMS Main form.
    /// </summary>
    public partial class MainForm : DevComponents.DotNetBar.Office2007RibbonForm
    {
        /// <summary>
        /// Shows the chosen filter's text and whether it passes or blocks. When getFilterByName
        /// finds no filter of that name, the text box and label keep what they showed before.
        /// </summary>
        private void lBFilters_SelectedIndexChanged(System.Object sender, System.EventArgs e)
        {
            Calendar.Filter MyFilter = getFilterByName(lBFilters.Text);
            if (MyFilter != null)
            {
                // The filter string is stored with bare line feeds, and the multi-line text box
                // needs CR LF to put each line on its own row.
                tBSelectedFilter.Text = MyFilter.FilterString.Replace("\n", "\r\n");
                // A NotFilter of true selects the pass wording and false selects the block
                // wording.
                if (MyFilter.NotFilter)
                {
                    labelSelectedGroupFilter.Text = Properties.Resources.SelectedGroupFilterPass;
                }
                else
                {
                    labelSelectedGroupFilter.Text = Properties.Resources.SelectedGroupFilterBlock;
                }
            }
        }

        private void lBFilters_MouseDoubleClick(System.Object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // A double-click where the list's text is empty does nothing.
            if (lBFilters.Text.Length > 0)
            {
                Calendar.Filter MyFilter = getFilterByName(lBFilters.Text);
                FilterForm FFilter1 = null;
                // The filter, operator and server lists are passed by ref, so the dialog can also
                // replace the form's own AMSFilters, AMSOperators and IGSS_Servers variables.
                FFilter1 = new FilterForm(ref AMSFilters, ref AMSOperators, ref IGSS_Servers);
                FFilter1.Cfg = AMSConfig;
                FFilter1.TheFilter = MyFilter;
                FFilter1.TheGroups = AMSFilterGroups;
                // The dialog result is not checked. The refreshes below always run and the
                // configuration is always marked dirty once the editor closes.
                FFilter1.ShowDialog();

                updatePanelOverviewItems();
                panelOverview.Invalidate();
                Configuration.IsDirty = true;
                UpdateFilterDropDowns();
                updateButtonItems();
            }
        }

        /// <summary>
        /// Starts a reload of the configuration named by path. loadingUpdate makes any second call
        /// return at once until openFileFromThread resets it. While the engine runs, the reload is
        /// only requested through AMSEngine.ReloadConfProcess. Otherwise the file is opened
        /// straight away.
        /// </summary>
        private void loadLatestConfig(string path)
        {
            if (loadingUpdate)
                return;
            loadingUpdate = true;
            // BeginCriticalRegion tells the runtime host that an abort or unhandled exception here
            // could affect other work in the domain. It is paired with EndCriticalRegion at the
            // end of the method.
            Thread.BeginCriticalRegion();
            engineOn = AMSEngine.IsEngineActive();
            addLogEntry(Properties.Resources.LoadingUpdatedConf + ": " + path, null);
            AMSLog.logEvent(SEVERITY.INFO, 0, "Loading updated configuration: " + path);
            if (engineOn)
            {
                AMSEngine.ReloadConfProcess = true;
            }
            else
            {
                // The path is passed as sender, but openFileFromThread does not read sender and
                // rebuilds the path from AMSConfig.
                openFileFromThread(path, null);
            }
            Thread.EndCriticalRegion();
        }

        /// <summary>
        /// Opens the current configuration file on the UI thread and then clears the reload flags.
        /// When called from a worker thread, it queues itself with BeginInvoke and returns at once,
        /// so the caller does not wait for the load.
        /// </summary>
        public void openFileFromThread(System.Object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new EventHandler(openFileFromThread), new object[] { sender, e });
                return;
            }
            // The path is the current folder joined to CurrentFile with a backslash.
            string myPath = AMSConfig.getCurrentFolder() + "\\" + AMSConfig.CurrentFile;
            OpenFile(myPath);
            // Clearing loadingUpdate allows loadLatestConfig to run again. The engine then
            // receives the newly loaded server list, and ReloadConfProcess is reset to mark the
            // reload request as handled.
            loadingUpdate = false;
            AMSEngine.TheServers = IGSS_Servers;
            AMSEngine.ReloadConfProcess = false;
        }

        private void MainForm_Shown(System.Object sender, System.EventArgs e)
        {
            // Once the form is first shown, tells comCB that this application is active with its
            // configuration loaded.
            IGSS.comCB.SetAppStatusActive(IGSSAPPID.AMS, DRVID.NULL, APPSTATE.CFG_LOADED);
        }

        /// <summary>
        /// True only when an appointment is selected and its start lies strictly after
        /// dayView1.StartDate and strictly before StartDate plus DaysToShow days. Example: with
        /// StartDate on a Monday at 00:00 and DaysToShow 7, a start on Wednesday at 08:00 is in
        /// view, and a start on the next Monday at 00:00 is not. A start exactly at StartDate also
        /// counts as out of view.
        /// </summary>
        private bool isSelectedAppointmentInView()
        {
            bool isInView = false;
            if (dayView1.SelectedAppointment != null)
            {
                if (dayView1.SelectedAppointment.StartDate > dayView1.StartDate)
                {
                    if (dayView1.SelectedAppointment.StartDate < dayView1.StartDate.AddDays(dayView1.DaysToShow))
                    {
                        isInView = true;
                    }
                }
            }
            return isInView;
        }

        /// <summary>
        /// Applies the start-hour combo to the selected appointment. Occurrences of a recurring
        /// series (AppointmentDaddy set) and locked appointments are left unchanged, and the status
        /// bar says why. Text that TimeSpan.TryParse rejects is ignored and nothing is marked
        /// dirty.
        /// </summary>
        private void comboBoxStartHour_SelectionChangeCommitted(System.Object sender, System.EventArgs e)
        {
            if (isSelectedAppointmentInView())
            {
                if (dayView1.SelectedAppointment.AppointmentDaddy != null)
                {
                    labelStatusBar.Text = Properties.Resources.PlanChangeRecurMessage;
                }
                else if ((dayView1.SelectedAppointment.Locked == true))
                {
                    labelStatusBar.Text = Properties.Resources.PlanChangeLockedMessage;
                }
                else
                {
                    TimeSpan TS;
                    if (TimeSpan.TryParse(comboBoxStartHour.Text, out TS))
                    {
                        // There are three cases. A date-range recurrence with its own start time
                        // gets a new RangeStartTime. A duty that ends on the next calendar day
                        // keeps its date and takes the new time. Any other duty moves its start
                        // within its own day.
                        if (isSelectedDutyOverDays() == true)
                        {
                            dayView1.SelectedAppointment.m_Recurrence.RangeStartTime = TS;
                        }
                        else if(isSelectedDutyOver2Days() == true)
                        {
                            dayView1.SelectedAppointment.StartDate = (dayView1.SelectedAppointment.StartDate.Date).Add(TS);
                            // After the start moves, the span is capped at 24 hours by pulling the
                            // end in. Example: a duty runs 22:00 day 1 to 06:00 day 2. Choosing
                            // 04:00 gives 04:00 day 1 to 06:00 day 2, which is 26 hours, so the
                            // end becomes 04:00 day 2.
                            if ((dayView1.SelectedAppointment.EndDate - dayView1.SelectedAppointment.StartDate) > TimeSpan.FromMinutes(24 * 60))
                                dayView1.SelectedAppointment.EndDate = dayView1.SelectedAppointment.StartDate.AddHours(24);
                        }
                        else
                        {
                            dayView1.SelectedAppointment.StartDate = (dayView1.SelectedAppointment.StartDate.Date).Add(TS);
                            //if startTime > endTime, make them the same
                            if (comboBoxStartHour.SelectedIndex > comboBoxEndHour.SelectedIndex)
                            {
                                // This compares list positions, not times, so it relies on the
                                // combo items being in ascending time order. The end combo is
                                // raised to match and its handler runs to apply that time to the
                                // appointment.
                                comboBoxEndHour.SelectedIndex = comboBoxStartHour.SelectedIndex;
                                // The end handler then finds the positions equal, so it does not
                                // call back into this handler.
                                comboBoxEndHour_SelectionChangeCommitted(sender, e);
                            }
                        }
                        // Clears any earlier lock or recurrence message, repaints the view and
                        // marks the configuration dirty.
                        labelStatusBar.Text = "";
                        dayView1.Invalidate();
                        Configuration.IsDirty = true;
                    }
                }
            }
        }

        /// <summary>
        /// True when the selected appointment ends on the calendar day after the one it starts on,
        /// whatever the times. Example: 22:00 on the 4th to 06:00 on the 5th gives true, and ending
        /// on the 6th gives false. No selection gives false.
        /// </summary>
        private bool isSelectedDutyOver2Days()
        {
            bool dutyOver2Days = false;
            Calendar.Appointment theApp = dayView1.SelectedAppointment;
            if (theApp != null)
            {
                var startDate = theApp.StartDate;
                var selectedDay = startDate.Date;
                if (selectedDay.AddDays(1) == theApp.EndDate.Date)
                {
                    dutyOver2Days = true;
                }
            }
            return dutyOver2Days;
        }

        /// <summary>
        /// True only for a selected appointment whose recurrence uses a date range and has a range
        /// start time other than TimeSpan.MinValue or zero. The hour handlers edit such duties
        /// through RangeStartTime and RangeEndTime instead of their own dates.
        /// </summary>
        private bool isSelectedDutyOverDays()
        {
            bool dutyOver2Days = false;
            Calendar.Appointment theApp = dayView1.SelectedAppointment;
            if (theApp != null && theApp.m_Recurrence != null &&
                theApp.m_Recurrence.RangeType == Recurrence.Range.DateRange &&
                theApp.m_Recurrence.RangeStartTime != TimeSpan.MinValue &&
                theApp.m_Recurrence.RangeStartTime != TimeSpan.Zero)
            {
                dutyOver2Days = true;
            }
            return dutyOver2Days;
        }

        /// <summary>
        /// Mirrors the start-hour handler for the end time, with the same recurrence, lock and
        /// parse checks.
        /// </summary>
        private void comboBoxEndHour_SelectionChangeCommitted(System.Object sender, System.EventArgs e)
        {
            if (isSelectedAppointmentInView())
            {
                if (dayView1.SelectedAppointment.AppointmentDaddy != null)
                {
                    labelStatusBar.Text = Properties.Resources.PlanChangeRecurMessage;
                }
                else if ((dayView1.SelectedAppointment.Locked == true))
                {
                    labelStatusBar.Text = Properties.Resources.PlanChangeLockedMessage;
                }
                else
                {
                    TimeSpan TS;
                    if (TimeSpan.TryParse(comboBoxEndHour.Text, out TS))
                    {
                        if (isSelectedDutyOverDays() == true)
                        {
                            dayView1.SelectedAppointment.m_Recurrence.RangeEndTime = TS;
                        }
                        else if (isSelectedDutyOver2Days() == true)
                        {
                            dayView1.SelectedAppointment.EndDate = (dayView1.SelectedAppointment.EndDate.Date).Add(TS);
                            // After the end moves, the span is capped at 24 hours by pulling the
                            // start forward. Example: a duty runs 22:00 day 1 to 06:00 day 2.
                            // Choosing 23:00 gives an end of 23:00 day 2, which is 25 hours, so
                            // the start becomes 23:00 day 1.
                            if ((dayView1.SelectedAppointment.EndDate - dayView1.SelectedAppointment.StartDate) > TimeSpan.FromMinutes(24 * 60))
                                dayView1.SelectedAppointment.StartDate = dayView1.SelectedAppointment.EndDate.AddHours(-24);
                        }
                        else
                        {
                            dayView1.SelectedAppointment.EndDate = (dayView1.SelectedAppointment.EndDate.Date).Add(TS);
                            //if endTime < startTime, make them the same
                            if (comboBoxEndHour.SelectedIndex < comboBoxStartHour.SelectedIndex)
                            {
                                // Lowers the start combo to match and runs the start handler. That
                                // handler then finds the positions equal and does not call back.
                                comboBoxStartHour.SelectedIndex = comboBoxEndHour.SelectedIndex;
                                comboBoxStartHour_SelectionChangeCommitted(sender, e);
                            }
                        }
                        labelStatusBar.Text = "";
                        dayView1.Invalidate();
                        Configuration.IsDirty = true;
                    }
                }
            }
        }

        //Functions used to determine if alarms and messages should be sent based on DualServerTopology/Type
        public bool shouldAlarmsBeSent()
        {
            // A pause stops alarms before any topology check is made. Past that point the rules
            // match shouldMessagesBeSent.
            if (pausedActive)
                return false;

            // With a dualized server pair, this instance sends only while DualServerDown is true.
            // With a distributed driver, it sends when the registry marks it as the active sub,
            // and otherwise only while backup mode is active. A single server always sends.
            if (Configuration.getRegistryUseDualized())
            {
                return DualServerDown;
            }
            else if (Configuration.isDistributedDriver)
            {
                if (Configuration.getRegistryActiveSub())
                {
                    return true;
                }
                else
                {
                    return Configuration.isBackupModeActive;
                }
            }
            else
            {
                return true;
            }
        }

        public bool shouldMessagesBeSent()
        {
            // Makes the same decision as shouldAlarmsBeSent but without the pausedActive check, so
            // messages still go out while alarms are paused.
            if (Configuration.getRegistryUseDualized())
            {
                return DualServerDown;
            }
            else if (Configuration.isDistributedDriver)
            {
                if (Configuration.getRegistryActiveSub())
                {
                    return true;
                }
                else
                {
                    return Configuration.isBackupModeActive;
                }
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Sets the window title from sender.ToString(), so sender carries the text rather than the
        /// raising control. When called from another thread, it queues itself on the UI thread with
        /// BeginInvoke.
        /// </summary>
        public void setAMSTitle(System.Object sender, System.EventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new System.EventHandler(setAMSTitle), new object[] { sender, e });
                return;
            }
            this.Text = sender.ToString();
        }

        private void buttonAddGroup_Click(System.Object sender, System.EventArgs e)
        {
            // The group is looked up by sender.ToString(). With no match the appointment keeps its
            // current group, but the buttons are still refreshed and the configuration is marked
            // dirty.
            string groupName = sender.ToString();
            if (dayView1.SelectedAppointment != null)
            {
                Calendar.FilterGroup theGroup = null;
                foreach (Calendar.FilterGroup group in AMSFilterGroups)
                {
                    // Names are matched exactly and case-sensitively, and the first match wins if
                    // two groups share a name.
                    if (group.Name.Equals(groupName))
                    {
                        theGroup = group;
                        break;
                    }
                }
                if (theGroup != null)
                {
                    dayView1.SelectedAppointment.FilterGroup = theGroup;
                }
                updateButtonItems();
                Configuration.IsDirty = true;
                dayView1.Invalidate();
            }
        }

        private void buttomRemoveGroup_Click(System.Object sender, System.EventArgs e)
        {
            if (dayView1.SelectedAppointment != null)
            {
                // Passing null to setFilterGroup leaves the selected appointment with no filter
                // group.
                dayView1.SelectedAppointment.setFilterGroup(null);
                updateButtonItems();
                Configuration.IsDirty = true;
                dayView1.Invalidate();
            }
        }

        private void buttonPause_Click(System.Object sender, System.EventArgs e)
        {
            if (dayView1.SelectedAppointment != null)
            {
                bool pauseOn = false;
                // For an occurrence of a recurring duty, the Paused flag is toggled on
                // AppointmentDaddy, so the whole series pauses or resumes together. The button
                // check then mirrors the new state.
                if (dayView1.SelectedAppointment.AppointmentDaddy != null)
                {
                    pauseOn = !dayView1.SelectedAppointment.AppointmentDaddy.Paused;
                    dayView1.SelectedAppointment.AppointmentDaddy.Paused = pauseOn;
                }
                else
                {
                    pauseOn = !dayView1.SelectedAppointment.Paused;
                    dayView1.SelectedAppointment.Paused = pauseOn;
                }
                this.buttonPause.Checked = pauseOn;
                Configuration.IsDirty = true;
                dayView1.Invalidate();
            }
        }

        private void ribbonPlan_DialogLauncherMouseDown(System.Object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // The ribbon's dialog launcher opens the same view as the search-watch button.
            buttonSearchWatch_Click(sender, e);
        }

        private void buttonCycleAlarms_Click(System.Object sender, System.EventArgs e)
        {
            if (dayView1.SelectedAppointment != null)
            {
                bool cycleState = false;
                // Uses the same pattern as the pause toggle: CycleAlarms is flipped on the series
                // parent when there is one, otherwise on the appointment itself.
                if (dayView1.SelectedAppointment.AppointmentDaddy != null)
                {
                    cycleState = !dayView1.SelectedAppointment.AppointmentDaddy.CycleAlarms;
                    dayView1.SelectedAppointment.AppointmentDaddy.CycleAlarms = cycleState;
                }
                else
                {
                    cycleState = !dayView1.SelectedAppointment.CycleAlarms;
                    dayView1.SelectedAppointment.CycleAlarms = cycleState;
                }
                buttonCycleAlarms.Checked = cycleState;
                Configuration.IsDirty = true;
                dayView1.Invalidate();
            }
        }

        private void cBGridFilter_SelectedIndexChanged(System.Object sender, System.EventArgs e)
        {

            // Every row is made visible before filtering, so picking an item that is neither a
            // Filter nor a FilterGroup, or leaving the alarm list empty, shows all rows.
            cBGridFilter.SuspendLayout();
            foreach (DataGridViewRow GridRow in dataGridAlarms.Rows)
            {
                GridRow.Visible = true;
            }
            if (AMSAlarms.Count > 0 && (cBGridFilter.SelectedItem != null))
            {
                // The type is compared exactly, so an item of a derived type is treated as neither
                // kind.
                if (typeof(Calendar.Filter) == cBGridFilter.SelectedItem.GetType())
                {
                    Calendar.Filter aFilter = (Calendar.Filter)cBGridFilter.SelectedItem;
                    foreach (DataGridViewRow GridRow in dataGridAlarms.Rows)
                    {
                        // Each row's ColumnAlarmListId cell holds the alarm id, which is parsed to
                        // a long to look up the alarm. Rows whose alarm is no longer in AMSAlarms
                        // stay visible.
                        string alarmID = GridRow.Cells["ColumnAlarmListId"].Value.ToString();
                        Calendar.ALREC_AMS theAlarm = AMSAlarms.GetAlarm(long.Parse(alarmID));
                        if (theAlarm != null)
                        {
                            // A row is hidden when isAlarmFiltered returns true for its alarm.
                            GridRow.Visible = !(aFilter.isAlarmFiltered(theAlarm));
                        }
                    }
                }
                else
                {
                    if (typeof(Calendar.FilterGroup) == cBGridFilter.SelectedItem.GetType())
                    {
                        Calendar.FilterGroup aFilterGroup = (Calendar.FilterGroup)cBGridFilter.SelectedItem;
                        foreach (DataGridViewRow GridRow in dataGridAlarms.Rows)
                        {
                            string alarmID = GridRow.Cells["ColumnAlarmListId"].Value.ToString();
                            Calendar.ALREC_AMS theAlarm = AMSAlarms.GetAlarm(long.Parse(alarmID));
                            if (theAlarm != null)
                            {
                                GridRow.Visible = !(aFilterGroup.isAlarmFiltered(theAlarm));
                            }
                        }
                    }
                }
            }
            cBGridFilter.ResumeLayout(true);
        }

        private void buttonClearGridFilter_Click(System.Object sender, System.EventArgs e)
        {
            // Selecting the first entry raises cBGridFilter_SelectedIndexChanged when the index
            // actually changes, which recomputes row visibility for that entry. An empty combo is
            // left as it is.
            if (cBGridFilter.Items.Count > 0)
                cBGridFilter.SelectedIndex = 0;
        }

        /// <summary>
        /// Rebuilds the operator check list from AMSOperators while keeping the user's unchecks by
        /// name. The text of each unchecked item is saved, the list is refilled with the empty
        /// entry plus one checked entry per operator, and any entry whose text was saved is
        /// unchecked again. initialising keeps ItemChecked from reacting during the rebuild.
        /// </summary>
        private void updateCalendarFilter()
        {
            initialising = true;
            System.Collections.Generic.List<string> uncheckedText = new System.Collections.Generic.List<string>();
            foreach (ListViewItem lvi in listViewCalendarFilter.Items)
            {
                if (!lvi.Checked)
                    uncheckedText.Add(lvi.Text);
            }
            listViewCalendarFilter.Items.Clear();
            // Item 0 is always the empty entry and is always checked after a rebuild, so an
            // earlier uncheck of it is not restored.
            listViewCalendarFilter.Items.Add(Properties.Resources.empty);
            listViewCalendarFilter.Items[0].Checked = true;
            foreach (Calendar.Operator o in AMSOperators)
            {
                listViewCalendarFilter.Items.Add(o.Name);
                listViewCalendarFilter.Items[listViewCalendarFilter.Items.Count - 1].Checked = true;
                foreach (string List in uncheckedText)
                {
                    if (listViewCalendarFilter.Items[listViewCalendarFilter.Items.Count - 1].Text == List)
                    {
                        listViewCalendarFilter.Items[listViewCalendarFilter.Items.Count - 1].Checked = false;
                        break;
                    }
                }
            }
            // Example: the empty entry plus three operators, all checked, gives 4 of 4 and selects
            // View All. Only the empty entry checked gives a count of 1 with item 0 checked, which
            // selects View None. Neither button is cleared here.
            if (listViewCalendarFilter.Items.Count == listViewCalendarFilter.CheckedItems.Count)
            {
                buttonViewAllDuties.Checked = true;
            }
            else if (listViewCalendarFilter.CheckedItems.Count <= 1 && listViewCalendarFilter.Items[0].Checked)
            {
                buttonViewNone.Checked = true;
            }
            initialising = false;
        }

        private void buttonViewAllDuties_Click(System.Object sender, System.EventArgs e)
        {
            // Checks every item with initialising set, then marks View All. If View All was
            // unchecked before the click, the list is hidden. If it was already checked, the click
            // toggles the list's visibility.
            initialising = true;
            bool isChecked = buttonViewAllDuties.Checked;
            foreach (ListViewItem lvi in listViewCalendarFilter.Items)
                lvi.Checked = true;
            initialising = false;
            buttonViewAllDuties.Checked = true;
            buttonViewNone.Checked = false;
            if (!isChecked)
            {
                listViewCalendarFilter.Visible = false;
            }
            else
            {
                listViewCalendarFilter.Visible = !listViewCalendarFilter.Visible;
            }
            dayView1.Invalidate();
        }

        private void listViewCalendarFilter_ItemChecked(System.Object sender, System.Windows.Forms.ItemCheckedEventArgs e)
        {
            // This is skipped while code sets checks in bulk, so the button state is worked out
            // once, not once for each item.
            if (initialising)
                return;
            buttonViewAllDuties.Checked = false;
            buttonViewNone.Checked = false;
            if (listViewCalendarFilter.IsAccessible)
            {
                // All items checked selects View All. At most one item checked, with item 0 among
                // them, selects View None. Any other mix leaves both buttons cleared.
                if (listViewCalendarFilter.Items.Count == listViewCalendarFilter.CheckedItems.Count)
                {
                    buttonViewAllDuties.Checked = true;
                }
                else if (listViewCalendarFilter.CheckedItems.Count <= 1 && listViewCalendarFilter.Items[0].Checked)
                {
                    buttonViewNone.Checked = true;
                }
            }
            dayView1.Invalidate();
        }

        private void buttonViewNone_Click(System.Object sender, System.EventArgs e)
        {
            // Unchecks everything and shows the list so the user can pick operators.
            initialising = true;
            foreach (ListViewItem lvi in listViewCalendarFilter.Items)
                lvi.Checked = false;
            initialising = false;
            buttonViewAllDuties.Checked = false;
            buttonViewNone.Checked = true;
            listViewCalendarFilter.Visible = true;
            if (listViewCalendarFilter.Items.Count > 0)
                listViewCalendarFilter.Items[0].Checked = true;
            dayView1.Invalidate();
        }

        /// <summary>
        /// Sets the day range from the Tag of the clicked ButtonX and leaves only that button
        /// checked. For 5, 7 and 14 days, the view jumps to the latest Monday only when StartDate
        /// lies between that Monday and 5 days later (for 5) or 7 days later (for 7 and 14). A tag
        /// of 30 shows StartDate's whole month, and any other value shows 9 days.
        /// </summary>
        private void buttonDayRange_Click(System.Object sender, System.EventArgs e)
        {
            DateTime WantedDT;
            int DayRange;

            DateTime tempDate = DateTime.Now;
            WantedDT = new DateTime(tempDate.Ticks);
            this.button1Day.Checked = false;
            this.button3Days.Checked = false;
            this.button5Days.Checked = false;
            this.button7Days.Checked = false;
            this.button14days.Checked = false;
            this.buttonMonth.Checked = false;
            ((ButtonX)sender).Checked = true;
            // The Tag must parse as an int, otherwise int.Parse throws here.
            DayRange = int.Parse(((ButtonX)sender).Tag.ToString());
            switch (DayRange)
            {
                case 1:
                    this.dayView1.DaysToShow = 1;
                    break;
                case 3:
                    this.dayView1.DaysToShow = 3;
                    break;
                case 5:
                    this.dayView1.DaysToShow = 5;
                    // Steps back from now, a day at a time, to the latest Monday, keeping the
                    // current time of day. Example: if now is Wednesday at 14:00 and StartDate is
                    // the Tuesday between, StartDate becomes Monday at 14:00.
                    while (WantedDT.DayOfWeek.ToString() != "Monday")
                        WantedDT = WantedDT.AddDays(-1);
                    DateTime tempD51 = WantedDT.Date;
                    if (tempD51.AddDays(5) >= this.dayView1.StartDate && WantedDT.Date <= this.dayView1.StartDate)
                        this.dayView1.StartDate = WantedDT;
                    break;
                case 7:
                    this.dayView1.DaysToShow = 7;
                    while (WantedDT.DayOfWeek.ToString() != "Monday")
                        WantedDT = WantedDT.AddDays(-1);
                    DateTime tempD71 = WantedDT.Date;
                    if (tempD71.AddDays(7) >= this.dayView1.StartDate && WantedDT.Date <= this.dayView1.StartDate)
                        this.dayView1.StartDate = WantedDT;
                    break;
                case 14:
                    this.dayView1.DaysToShow = 14;
                    while (WantedDT.DayOfWeek.ToString() != "Monday")
                        WantedDT = WantedDT.AddDays(-1);
                    DateTime tempD141 = WantedDT.Date;
                    if (tempD141.AddDays(7) >= this.dayView1.StartDate && WantedDT.Date <= this.dayView1.StartDate)
                        this.dayView1.StartDate = WantedDT;
                    break;
                case 30:
                    DateTime tempD301 = this.dayView1.StartDate.Date;
                    // AddDays(1 - Day) moves to the first of the month. For example, day 17 gives
                    // AddDays(-16).
                    this.dayView1.StartDate = tempD301.AddDays(1 - this.dayView1.StartDate.Day);
                    // Shows every day of that month, for example 29 days for February in a leap
                    // year.
                    this.dayView1.DaysToShow = DateTime.DaysInMonth(this.dayView1.StartDate.Year, this.dayView1.StartDate.Month);
                    break;
                default:
                    this.dayView1.DaysToShow = 9;
                    break;
            }
            updateDaterangeLabel();
        }

        private void buttonHome_Click(System.Object sender, System.EventArgs e)
        {
            // Jumps the view to today at midnight and refreshes the date range label.
            dayView1.StartDate = DateTime.Today;
            updateDaterangeLabel();
            dayView1.Invalidate();
        }

        private void buttonDatePicker_Click(System.Object sender, System.EventArgs e)
        {
        }

        private void buttonDatePicker_MouseDown(System.Object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Focuses the date picker and sends Alt+Down, the keystroke that drops down its
            // calendar. SendWait blocks until the key has been processed.
            dateTimePickerCalendarDate.Focus();
            System.Windows.Forms.SendKeys.SendWait("%{DOWN}");
        }

        private void buttonCalendar_Click(System.Object sender, System.EventArgs e)
        {
            // CalendarForm works on copies of the period, appointment and calendar-set lists, so a
            // cancelled dialog leaves the live lists untouched.
            List<Calendar.Period> tempCalenders = new List<Calendar.Period>();
            List<Calendar.Appointment> tempAMSAppointments = new List<Calendar.Appointment>();
            List<Calendar.CalendarSetup> tempCalendarSets = new List<Calendar.CalendarSetup>();

            bool openIgssForm = false;
            // openIgssForm is true only when sender's text equals buttonOpenCalendarForm's text.
            // The ToString results are compared, not the object references.
            if (buttonOpenCalendarForm.ToString() == sender.ToString())
            {
                openIgssForm = true;
            }

            //Gather up data
            tempCalenders.AddRange(AMSCalendars);
            tempAMSAppointments.AddRange(AMSAppointments);
            tempCalendarSets.AddRange(AMSCalendarSets);

            // launch the form
            CalendarForm frm = new CalendarForm(ref tempCalenders, ref tempAMSAppointments, ref tempCalendarSets, openIgssForm);
            frm.IgssObjectName = AMSConfig.IgssCalendarObject;
            frm.UseIgssCalendar = AMSConfig.UseIgssCalendarObject;
            frm.IgssServer = AMSConfig.CalendarServer;
            frm.Servers = IGSS_Servers;
            if (frm.ShowDialog() == DialogResult.OK)
            {
                // On OK, the live lists are cleared and refilled from the edited copies, and the
                // calendar object, server and usage settings are copied back. All of this happens
                // inside a critical region.
                Thread.BeginCriticalRegion();
                AMSAppointments.Clear();
                AMSCalendars.Clear();
                AMSCalendarSets.Clear();

                AMSAppointments.AddRange(tempAMSAppointments);
                AMSCalendars.AddRange(tempCalenders);
                AMSCalendarSets.AddRange(tempCalendarSets);
                AMSConfig.IgssCalendarObject = frm.IgssObjectName;
                AMSConfig.UseIgssCalendarObject = frm.UseIgssCalendar;
                AMSConfig.CalendarServer = frm.IgssServer;
                Configuration.IsDirty = true;

                Thread.EndCriticalRegion();
            }

            // Runs even after a cancel, so the period combo and the Move To menu always match
            // AMSCalendars afterwards.
            updateCalendarObjects();
        }

        /// <summary>
        /// Rebuilds cBCalendars and the Move To submenu from AMSCalendars. Entry 0 is the main
        /// calendar, with no Tag. Each period follows in list order, with image index 15 when
        /// Active and 16 otherwise. The previously selected period is found again by reference; if
        /// it has been removed, the selection falls back to entry 0.
        /// </summary>
        private void updateCalendarObjects()
        {
            moveToToolStripMenuItem.DropDownItems.Clear();

            Calendar.Period selectedPeriod = null;

            if (cBCalendars.SelectedItem != null)
            {
                if (cBCalendars.SelectedItem.GetType() == typeof(DevComponents.Editors.ComboItem))
                {
                    // The main calendar entry has a null Tag, so selecting it leaves
                    // selectedPeriod null.
                    selectedPeriod = (Calendar.Period)((ComboItem)cBCalendars.SelectedItem).Tag;
                }
            }
            cBCalendars.Items.Clear();
            ComboItem mainCalendar = new ComboItem();
            mainCalendar.Text = Properties.Resources.MainCalendar;
            mainCalendar.ImageIndex = 15;
            cBCalendars.Items.Add(mainCalendar);
            int selectedIndex = 0;
            int currentIndex = 0;
            foreach (Calendar.Period period in AMSCalendars)
            {
                currentIndex++;
                ComboItem cbitem = new ComboItem();
                if (period.Active)
                {
                    cbitem.ImageIndex = 15;
                }
                else
                {
                    cbitem.ImageIndex = 16;
                }
                cbitem.Tag = period;
                cbitem.Text = period.ToString();
                cBCalendars.Items.Add(cbitem);
                if (period == selectedPeriod)
                {
                    selectedIndex = currentIndex;
                }
            }
            cBCalendars.SelectedIndex = selectedIndex;

            //Add proper menu items to 'Move To'-dropdown menu
            System.Windows.Forms.ToolStripMenuItem[] items = new System.Windows.Forms.ToolStripMenuItem[(AMSCalendars.Count + 1)];
            int index = 0;
            items[index] = new System.Windows.Forms.ToolStripMenuItem(Properties.Resources.MainCalendar);
            items[index].Click += new System.EventHandler(toolStripMoveTo_Click);
            items[index].Image = imageList1.Images[15];
            foreach (Calendar.Period period in AMSCalendars)
            {
                index++;
                // The menu shows period.Name, while the combo shows period.ToString(). The name is
                // the text the click handler passes to getCalendarByName.
                items[index] = new System.Windows.Forms.ToolStripMenuItem(period.Name);
                items[index].Click += new System.EventHandler(toolStripMoveTo_Click);
                if (period.Active)
                {
                    items[index].Image = imageList1.Images[15];
                }
                else
                {
                    items[index].Image = imageList1.Images[16];
                }
            }
            moveToToolStripMenuItem.DropDownItems.AddRange(items);
        }

        private void toolStripMoveTo_Click(System.Object sender, System.EventArgs e)
        {
            if (dayView1.SelectedAppointment != null)
            {
                System.Windows.Forms.ToolStripMenuItem selectedToolStripItem = (System.Windows.Forms.ToolStripMenuItem)sender;
                // For an occurrence, the series parent is moved, so every occurrence changes
                // calendar together.
                if (dayView1.SelectedAppointment.AppointmentDaddy != null)
                {
                    dayView1.SelectedAppointment.AppointmentDaddy.InCalendar = getCalendarByName(selectedToolStripItem.Text);
                }
                else
                {
                    dayView1.SelectedAppointment.InCalendar = getCalendarByName(selectedToolStripItem.Text);
                }
                string calName;
                // A null InCalendar is reported to the user as the main calendar.
                if (dayView1.SelectedAppointment.InCalendar == null)
                {
                    calName = Properties.Resources.MainCalendar;
                }
                else
                {
                    calName = dayView1.SelectedAppointment.InCalendar.ToString();
                }
                labelStatusBar.Text = "'" + dayView1.SelectedAppointment.Title + "' " + Properties.Resources.MovedToCalendar + " '" + calName + "'.";
                Configuration.IsDirty = true;
                dayView1.Invalidate();
            }
        }

        private void cBCalendars_SelectedIndexChanged(System.Object sender, System.EventArgs e)
        {
            dayView1.Invalidate();
        }

        /// <summary>
        /// Returns the Period held in the selected entry's Tag. It returns null for the main
        /// calendar entry or when nothing is selected.
        /// </summary>
        private Calendar.Period getCurrentPeriod()
        {
            if (cBCalendars.SelectedItem == null)
            {
                return null;
            }
            return (Calendar.Period)((ComboItem)cBCalendars.SelectedItem).Tag;
        }

        private void CopyDayToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            // Copies nothing when no appointment is selected. Otherwise DayAppointments is emptied
            // and refilled with the current period's duties that fall on the selected
            // appointment's day.
            if (dayView1.SelectedAppointment != null)
            {
                DayAppointments.Clear();
                DateTime selectedDay = dayView1.SelectedAppointment.StartDate.Date;
                Calendar.Period selectedPeriod = getCurrentPeriod();
                foreach (Calendar.Appointment theApp in AMSAppointments)
                {
                    // Periods are compared by reference. With the main calendar selected, the
                    // period is null, which matches duties whose InCalendar is null.
                    if (theApp.InCalendar == selectedPeriod)
                    {
                        if (theApp.StartDate.Date == selectedDay.Date && theApp.m_Recurrence == null)
                        {
                            DayAppointments.Add(theApp);
                        }
                        else if (theApp.m_Recurrence != null)
                        {
                            // The dates are worked out over a window from the day before to the
                            // day after. A recurring duty is added once if any of those dates
                            // falls on the selected day.
                            System.Collections.Generic.List<DateTime> TheList = RecurrenceCore.CalculateDatesInInterval
                                (theApp.m_Recurrence, selectedDay.AddDays(-1), selectedDay.AddDays(1));
                            foreach (DateTime recFromList in TheList)
                            {
                                if (recFromList.Date == selectedDay.Date)
                                {
                                    DayAppointments.Add(theApp);
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }

        private void pasteDayToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            // Pastes the copied duties onto the day at dayView1.SelectionStart. Each one is a new
            // Appointment built from the original and placed in the current period.
            DateTime selectedDay = dayView1.SelectionStart.Date;
            foreach (Calendar.Appointment orgApp in DayAppointments)
            {
                Calendar.Appointment APP2 = new Calendar.Appointment(orgApp);
                if (orgApp.m_Recurrence == null)
                {
                    APP2.InCalendar = getCurrentPeriod();
                    // Each time is shifted by the tick difference between the target day and its
                    // own day, so the time of day is kept. The end is then pushed on by the
                    // original number of days from start to end. Example: 22:00 day 4 to 06:00 day
                    // 5, pasted on day 10, gives 22:00 day 10 to 06:00 day 11.
                    APP2.StartDate = APP2.StartDate.AddTicks(selectedDay.Ticks - APP2.StartDate.Date.Ticks);
                    APP2.EndDate = APP2.EndDate.AddTicks(selectedDay.Ticks - APP2.EndDate.Date.Ticks).
                        AddDays((orgApp.EndDate.Date - orgApp.StartDate.Date).Days);
                    AMSAppointments.Add(APP2);
                }
                else
                {
                    APP2.InCalendar = getCurrentPeriod();
                    APP2.StartDate = APP2.StartDate.AddTicks(selectedDay.Ticks - APP2.StartDate.Date.Ticks);
                    APP2.EndDate = APP2.EndDate.AddTicks(selectedDay.Ticks - APP2.EndDate.Date.Ticks).
                        AddDays((orgApp.EndDate.Date - orgApp.StartDate.Date).Days);
                    // The recurrence range keeps its length and restarts on the new start date.
                    // Example: a range from day 4 to day 18, pasted on day 10, becomes day 10 to
                    // day 24. RangeEndDate must be computed before RangeStartDate is overwritten.
                    APP2.m_Recurrence.RangeEndDate = (APP2.StartDate.Date).AddTicks(APP2.m_Recurrence.RangeEndDate.Ticks - APP2.m_Recurrence.RangeStartDate.Ticks);
                    APP2.m_Recurrence.RangeStartDate = APP2.StartDate.Date;
                    AMSAppointments.Add(APP2);
                }
            }
            // Marks the configuration dirty even when DayAppointments is empty.
            Configuration.IsDirty = true;
            dayView1.Invalidate();
        }

        private void dayView1_MouseDoubleClick(System.Object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (dayView1.SelectedAppointment != null)
            {
                // A recurring duty opens the recurrence editor unless CalendarMode is 3. Every
                // other case opens a non-modal DutyInfoForm for the duty.
                if (dayView1.SelectedAppointment.m_Recurrence != null && CalendarMode != 3)
                {
                    buttonRecurrence_Click(null, null);
                }
                else
                {
                    DutyInfoForm InfoForm = new DutyInfoForm(dayView1.SelectedAppointment);
                    InfoForm.Show();
                }
            }
        }

        /// <summary>
        /// Builds the calendar list for an SMS reply: a header line, then one line per period, then
        /// an end line. With no periods, a no-calendars line follows the header.
        /// </summary>
        public string generateCalendarSms()
        {
            string returnString = Properties.Resources.SMSCalendarHead + "\n";
            if (AMSCalendars != null && AMSCalendars.Count > 0)
            {
                foreach (var item in AMSCalendars)
                {
                    // Each line is the Active flag as 1 or 0, a colon, then the trimmed SmsName.
                    // For example, an active period with SmsName " Night " gives "1:Night".
                    returnString += Convert.ToInt16(item.Active).ToString() + ":" + item.SmsName.Trim() + "\n";
                }
                returnString += Properties.Resources.SMSCalendarEnd;
            }
            else
            {
                returnString += Properties.Resources.SMSNoCalendars;
            }
            return returnString;
        }

        /// <summary>
        /// Lists each SMS command on its own line. A command with UseSetValue off has " #"
        /// appended. With no commands, or a null list, the no-commands text follows the header.
        /// </summary>
        public string generateCommandsSms()
        {
            string returnString = Properties.Resources.Commands + ":\n";
            if (AMSConfig.AmsSmsCommands != null && AMSConfig.AmsSmsCommands.Count > 0)
            {
                foreach (var item in AMSConfig.AmsSmsCommands)
                {
                    if (item.UseSetValue)
                    {
                        returnString += item.SmsMessage + "\n";
                    }
                    else
                    {
                        returnString += item.SmsMessage + " #\n";
                    }
                }
            }
            else
            {
                returnString += Properties.Resources.SmsNoCommands;
            }
            return returnString;
        }
    }
}
