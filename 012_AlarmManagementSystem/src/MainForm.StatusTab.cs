/*
 * Supplies the main window's status tab, the edit dialogs opened from it, and the searches used to
 * match incoming SMS text to alarms. Clicking a server, group or filter panel looks the object up
 * by the panel's text and fills its detail labels. Double-clicking opens an edit dialog on the
 * shared collections, then re-runs the click handler, refreshes the overview and marks the
 * configuration dirty. A custom comparer sorts the alarm grid's date, station and numeric columns.
 * The SMS methods compare text first as it stands, then through stripToSimple, and then by alarm
 * number or description as AcknowledgeType selects.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Calendar;

namespace AlarmManagementSystem
{
    public partial class MainForm : Office2007RibbonForm
    {
        #region Layout 1

        /// <summary>
        /// Shows a server's counters and timestamps. The sender must be a PanelEx, or the cast
        /// throws. If no server has that name, only the name label changes and the other labels
        /// keep their previous values.
        /// </summary>
        private void panelAServer_Click(object sender, EventArgs e)
        {
            panelButServer.RaiseClick();
            string selectedServerName = ((DevComponents.DotNetBar.PanelEx)sender).Text;
            labelServerName.Text = selectedServerName;
            IGSSServer selectedIgssServer = getServerByName(selectedServerName);
            if (selectedIgssServer != null)
            {
                labelServerAckSession.Text = selectedIgssServer.AcknowledCount.ToString();
                labelServerAckTotal.Text = selectedIgssServer.AcknowledCountTotal.ToString();
                labelServerAlarmsSession.Text = selectedIgssServer.AlarmCount.ToString();
                labelServerAlarmsTotal.Text = selectedIgssServer.AlarmCountTotal.ToString();
                labelServerConnState.Text = selectedIgssServer.ErrorCount.ToString();
                // Built from the TimeSpan's Hours and Minutes components, so 2 h 5 min shows as
                // "2h 5m".
                labelServerUptime.Text = selectedIgssServer.UpTime.Hours + "h " + selectedIgssServer.UpTime.Minutes%60 +"m";
                // DateTime.MinValue marks a time that never happened and shows the Never text. A
                // time from today shows as the Today_ text plus the short time; any other day
                // shows short date and time. The two blocks below follow the same pattern.
                if (selectedIgssServer.LastConnected != DateTime.MinValue)
                {
                    if (selectedIgssServer.LastConnected.Date == DateTime.Now.Date)
                    {
                        labelServerLastConnection.Text = Properties.Resources.Today_ + selectedIgssServer.LastConnected.ToShortTimeString();
                    }
                    else
                    {
                        labelServerLastConnection.Text = selectedIgssServer.LastConnected.ToShortDateString() + " " + selectedIgssServer.LastConnected.ToShortTimeString();
                    }
                }
                else
                {
                    labelServerLastConnection.Text = Properties.Resources.Never;
                }
                if (selectedIgssServer.FirstConnected != DateTime.MinValue)
                {
                    if (selectedIgssServer.FirstConnected.Date == DateTime.Now.Date)
                    {
                        labelServerFirstConnection.Text = Properties.Resources.Today_ + selectedIgssServer.FirstConnected.ToShortTimeString();
                    }
                    else
                    {
                        labelServerFirstConnection.Text = selectedIgssServer.FirstConnected.ToShortDateString() + " " + selectedIgssServer.FirstConnected.ToShortTimeString();
                    }
                }
                else
                {
                    labelServerFirstConnection.Text = Properties.Resources.Never;
                }
                if (selectedIgssServer.LastAlarm != DateTime.MinValue)
                {
                    if (selectedIgssServer.LastAlarm.Date == DateTime.Now.Date)
                    {
                        labelServerLatestAlarm.Text = Properties.Resources.Today_ + selectedIgssServer.LastAlarm.ToShortTimeString();
                    }
                    else
                    {
                        labelServerLatestAlarm.Text = selectedIgssServer.LastAlarm.ToShortDateString() + " " + selectedIgssServer.LastAlarm.ToShortTimeString();
                    }
                }
                else
                {
                    labelServerLatestAlarm.Text = Properties.Resources.Never;
                }
            }
        }

        /// <summary>
        /// Shows a filter group: its inverted flag, its filter names, and pass and block totals
        /// summed over its filters.
        /// </summary>
        private void panelAGroup_Click(object sender, EventArgs e)
        {
            panelButGroup.RaiseClick();
            string selectedGroupName = ((DevComponents.DotNetBar.PanelEx)sender).Text;
            labelGroupName.Text = selectedGroupName;
            Calendar.FilterGroup selectedGroup = getGroupByName(selectedGroupName);
            // The list and the selected-filter box are cleared before the lookup, so an unknown
            // group leaves them empty, while the summed labels keep their old values.
            lBFilters.Items.Clear();
            tBSelectedFilter.Text = "";
            if (selectedGroup != null)
            {
                int summedblockedcount=0;
                int summedpasscount =0;
                // When ActiveFalse is set, the group is shown as inverted.
                if (selectedGroup.ActiveFalse) { labelGroupInverted.Visible = true; }
                else { labelGroupInverted.Visible = false; }

                foreach(Calendar.Filter Filter in selectedGroup.Filters)  
                {
                    lBFilters.Items.Add(Filter.Name);
                    // Only the lifetime totals are summed. For filters with 3 and 4 passes the
                    // label shows 7.
                    summedpasscount += Filter.PassedTotal;
                    summedblockedcount += Filter.BlockedTotal;
                }

                labelFiltersBlocked.Text = summedblockedcount.ToString();
                labelFiltersPassed.Text= summedpasscount.ToString();

                // This guard keeps a group with no filters from indexing Filters[0].
                if (selectedGroup.Filters.Count > 0)
                    lBFilters.Text = selectedGroup.Filters[0].Name;
            }
        }

        /// <summary>
        /// Shows one filter's session and total counters and the sentence that explains what
        /// NotFilter means.
        /// </summary>
        private void panelAFilter_Click(object sender, EventArgs e)
        {
            panelButFilter.RaiseClick();
            string selectedFilterName = ((DevComponents.DotNetBar.PanelEx)sender).Text;
            labelFilterName.Text = selectedFilterName;
            Calendar.Filter selectedFilter = getFilterByName(selectedFilterName);
            if (selectedFilter != null)
            {
                // The stored string uses bare "\n" breaks, and the text box is given "\r\n" breaks
                // instead.
                tBFilterString.Text = selectedFilter.FilterString.Replace("\n", "\r\n");
                labelFilterBlocked.Text = selectedFilter.BlockedSession.ToString();
                labelFilterBlockedTotal.Text = selectedFilter.BlockedTotal.ToString();
                labelFilterPassed.Text = selectedFilter.PassedSession.ToString();
                labelFilterPassedTotal.Text = selectedFilter.PassedTotal.ToString();
                if (selectedFilter.NotFilter)
                    labelFilterstate.Text = Properties.Resources.AlarmPassesWhen;
                else
                    labelFilterstate.Text = Properties.Resources.AlarmIsBlockedWhen;
            }
        }

        #endregion

        #region Options

        /// <summary>
        /// Opens the options through its button handler, then refreshes the overview details by
        /// calling their click handler with null arguments.
        /// </summary>
        private void panelObjectAMS_DoubleClick(object sender, EventArgs e)
        {
            buttonOptions_Click(sender, e);
            panelObjectAMS_Click(null, null);
        }

        /// <summary>
        /// The operator dialog gets the shared collections by ref, the clicked panel's name and the
        /// current configuration. It is modal, so the refresh steps below run only after it closes.
        /// </summary>
        private void panelAnOperator_DoubleClick(object sender, EventArgs e)
        {
            (new OperatorForm(ref AMSOperators, ref AMSFilters, ref IGSS_Servers, ref AMSFilterGroups, ((DevComponents.DotNetBar.PanelEx)sender).Text) { Cfg = AMSConfig }).ShowDialog();
            panelAOperator_Click(sender, e);
            updatePanelOverviewItems(); panelOverview.Invalidate();
            UpdateOperatorDropDowns();
            updateCalendarFilter();
            UpdateFilterDropDowns();
            // Dirty is set whether or not the dialog changed anything, because its result is not
            // checked.
            Configuration.IsDirty = true;
            dayView1.Invalidate();
        }

        /// <summary>
        /// After the server dialog closes, the server details and the overview are rebuilt from the
        /// edited list.
        /// </summary>
        private void panelAServer_DoubleClick(object sender, EventArgs e)
        {
            ServerForm serverform = new ServerForm(IGSS_Servers, AMSFilters, AMSOperators, AMSFilterGroups, ((DevComponents.DotNetBar.PanelEx)sender).Text);
            serverform.ShowDialog();
            panelAServer_Click(sender, e);
            updatePanelOverviewItems(); panelOverview.Invalidate();
            Configuration.IsDirty = true;
        }

        /// <summary>
        /// Looks up the group before opening the dialog. If no group has that name, TheGroup is
        /// given null.
        /// </summary>
        private void panelAGroup_DoubleClick(object sender, EventArgs e)
        {
            string selectedGroupName = ((DevComponents.DotNetBar.PanelEx)sender).Text;
            Calendar.FilterGroup selectedfiltergroup = getGroupByName(selectedGroupName);

            FiltergroupForm filtergroupform = null;
            filtergroupform = new FiltergroupForm(ref AMSFilters, ref AMSFilterGroups, ref AMSOperators, ref IGSS_Servers);
            filtergroupform.TheGroup = selectedfiltergroup;
            filtergroupform.Cfg = AMSConfig;
            filtergroupform.ShowDialog();

            // The overview is refreshed before the group details are re-read, and the group
            // drop-downs after both.
            updatePanelOverviewItems(); panelOverview.Invalidate();
            panelAGroup_Click(sender, e);
            UpdateGroupDropDowns();
            Configuration.IsDirty = true;
        }

        /// <summary>
        /// Same flow as the group double-click, for one filter. The filter's groups are passed in
        /// as well, and the ribbon button items are rebuilt afterwards.
        /// </summary>
        private void panelAFilter_DoubleClick(object sender, EventArgs e)
        {
            string selectedFilterName = ((DevComponents.DotNetBar.PanelEx)sender).Text;
            Calendar.Filter selectedfilter = getFilterByName(selectedFilterName);

            FilterForm filterform = null;
            filterform = new FilterForm(ref AMSFilters, ref AMSOperators, ref IGSS_Servers);
            filterform.TheFilter = selectedfilter;
            filterform.Cfg = AMSConfig;
            filterform.TheGroups = AMSFilterGroups;
            filterform.ShowDialog();

            panelAFilter_Click(sender, e);
            updatePanelOverviewItems(); panelOverview.Invalidate();
            Configuration.IsDirty = true;
            UpdateFilterDropDowns();
            updateButtonItems();
        }

        #endregion

        #region Status

        /// <summary>
        /// Selecting the status tab shows the overall system details, as clicking the overview
        /// panel does.
        /// </summary>
        private void tabStatus_Click(object sender, EventArgs e)
        {
            panelObjectAMS_Click(sender, e);
        }

        /// <summary>
        /// Each link label raises the click of a ribbon button, so the same handler runs as for the
        /// button. The three below do the same.
        /// </summary>
        private void linkLabelServers_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            buttonItemAddServer.RaiseClick();
        }

        private void linkLabelOperators_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            buttonEditOperator.RaiseClick();
        }

        private void linkLabelFilters_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            buttonEditFilter.RaiseClick();
        }

        private void linkLabelGroups_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            buttonFilterGroup.RaiseClick();
        }

        /// <summary>
        /// Opens a new search window each time. Show is non-modal, so the main window stays usable
        /// while it is open.
        /// </summary>
        private void linkLabelWatchPlans_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            WatchFindForm watchfindform = new WatchFindForm(AMSAppointments,this);
            watchfindform.Show();
        }

        #endregion

        #region Calendar

        /// <summary>
        /// Switches to the calendar tab and scrolls the day view to the given start date and hour.
        /// </summary>
        public void SetCalendarTime(DateTime startTime)
        {
            tabControl1.SelectedTab = tabCalendar;
            dayView1.StartDate = startTime;
            dayView1.StartHour = startTime.Hour;
            updateDaterangeLabel();
        }

        /// <summary>
        /// Moves the calendar to an appointment: its day and start hour, the appointment selected,
        /// and the drop-down set to its calendar.
        /// </summary>
        public void SetCalendarDuty(Appointment duty)
        {

            if (tabControl1.SelectedTab != tabCalendar)//start with dutylist if not already on
            {
                tabControl1.SelectedTab = tabCalendar;
            }
            // Only the date part is used as the start date; the hour is set on its own.
            dayView1.StartDate = duty.StartDate.Date;
            dayView1.StartHour = duty.StartDate.Hour;
            updateDaterangeLabel();
            dayView1.SelectedAppointment = duty;
            // Picks the drop-down item whose Tag equals the appointment's calendar under ==. If
            // none matches, the current selection stays.
            foreach (DevComponents.Editors.ComboItem item in cBCalendars.Items)
            {
                if ((Calendar.Period)item.Tag == duty.InCalendar)
                {
                    cBCalendars.SelectedItem = item;
                    break;
                }
            }
            updateCalendarObjects();
        }

        #endregion

        #region SortColumns

        /// <summary>
        /// Sorting for the alarm grid. Columns handled here set e.Handled, so the grid uses
        /// SortResult instead of its default comparison. Any other column keeps the default.
        /// </summary>
        private void dataGridAlarms_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
        {
            // Marks the block as a critical region for the host, until EndCriticalRegion at the
            // end.
            Thread.BeginCriticalRegion();

            if (e.Column.Name == "ColumnStartDate")
            {
                // A null date sorts before a non-null one. Empty strings skip the parse, so
                // SortResult keeps the value it came in with.
                if (e.CellValue1 == null && e.CellValue2 != null) { e.SortResult = -1; }
                if (e.CellValue1 != null && e.CellValue2 == null) { e.SortResult = +1; }
                if (e.CellValue1 != null && e.CellValue2 != null && e.CellValue1.ToString() != "" && e.CellValue2.ToString() != "")
                {
                    // Cell text is parsed with DateTime.Parse. When two rows share the same date,
                    // they are ordered by the text of the matching time column, so "08:15" comes
                    // before "09:30".
                    e.SortResult = DateTime.Compare(DateTime.Parse(e.CellValue1.ToString()), DateTime.Parse(e.CellValue2.ToString()));
                    if (e.SortResult == 0)
                    {
                        e.SortResult = String.Compare(dataGridAlarms.Rows[e.RowIndex1].Cells["ColumnStartTime"].Value.ToString(),dataGridAlarms.Rows[e.RowIndex2].Cells["ColumnStartTime"].Value.ToString());
                    }
                }
                // Set even when neither branch above assigned a result, so the grid never falls
                // back to its own comparison for this column.
                e.Handled = true;
            }
            else if (e.Column.Name == "ColumnAcknowledgeDate")
            {
                if (e.CellValue1 == null && e.CellValue2 != null) { e.SortResult = -1; }
                if (e.CellValue1 != null && e.CellValue2 == null) { e.SortResult = +1; }
                if (e.CellValue1 != null && e.CellValue2 != null && e.CellValue1.ToString() != "" && e.CellValue2.ToString() != "")
                {
                    e.SortResult = DateTime.Compare(DateTime.Parse(e.CellValue1.ToString()), DateTime.Parse(e.CellValue2.ToString()));
                    if (e.SortResult == 0)
                    {
                        e.SortResult = String.Compare(dataGridAlarms.Rows[e.RowIndex1].Cells["ColumnAcknowledgeTime"].Value.ToString(), dataGridAlarms.Rows[e.RowIndex2].Cells["ColumnAcknowledgeTime"].Value.ToString());
                    }
                }
                e.Handled = true;
            }
            else if (e.Column.Name == "ColumnEndDate")
            {
                if (e.CellValue1 == null && e.CellValue2 != null) { e.SortResult = -1; }
                if (e.CellValue1 != null && e.CellValue2 == null) { e.SortResult = +1; }
                if (e.CellValue1 != null && e.CellValue2 != null && e.CellValue1.ToString() != "" && e.CellValue2.ToString() != "")
                {
                    e.SortResult = DateTime.Compare(DateTime.Parse(e.CellValue1.ToString()), DateTime.Parse(e.CellValue2.ToString()));
                    if (e.SortResult == 0)
                    {
                        e.SortResult = String.Compare(dataGridAlarms.Rows[e.RowIndex1].Cells["ColumnEndTime"].Value.ToString(), dataGridAlarms.Rows[e.RowIndex2].Cells["ColumnEndTime"].Value.ToString());
                    }
                }
                e.Handled = true;
            }
            else if (e.Column.Name == "ColumnStation")
            {
                // Station names are compared as text, with null read as empty. Equal stations are
                // then ordered by object name.
                e.SortResult = String.Compare(Convert.ToString(e.CellValue1), Convert.ToString(e.CellValue2));
                if (e.SortResult == 0)
                {
                    e.SortResult = String.Compare(dataGridAlarms.Rows[e.RowIndex1].Cells["ColumnObjectName"].Value.ToString(), dataGridAlarms.Rows[e.RowIndex2].Cells["ColumnObjectName"].Value.ToString());
                }
                e.Handled = true;
            }
            else if (e.Column.Name == "ColumnValue" || e.Column.Name == "ColumnWorst" || e.Column.Name == "ColumnPriority" || e.Column.Name == "ColumnAlarmNumber" || e.Column.Name == "ColumnDriverID" || e.Column.Name == "ColumnNodeID")
            {
                double val1, val2;
                // Text that is null or not a number counts as Double.MinValue.
                if (e.CellValue1 == null || !Double.TryParse(e.CellValue1.ToString(), out val1))
                {
                    val1 = Double.MinValue;
                }
                if (e.CellValue2 == null || !Double.TryParse(e.CellValue2.ToString(), out val2))
                {
                    val2 = Double.MinValue;
                }
                // The larger value gives -1, so an ascending sort puts 5 before 3. Equal values
                // leave SortResult unchanged.
                if (val1 > val2)
                {
                    e.SortResult = -1;
                }
                else if (val1 < val2)
                {
                    e.SortResult = 1;
                }
                e.Handled = true;
            }

            Thread.EndCriticalRegion();
        }

        #endregion

        #region Support

        /// <summary>
        /// Linear search of the server list that returns the first ServerName equal under ==, or
        /// null. The four lookups below work the same way on filters, groups, operators and
        /// calendars.
        /// </summary>
        public IGSSServer getServerByName(string name)
        {
            foreach (IGSSServer tester in IGSS_Servers)
            {
                if (tester.ServerName == name)
                {
                    return tester;
                }
            }
            return null;
        }

        public Calendar.Filter getFilterByName(string name)
        {
            foreach (Calendar.Filter tester in AMSFilters)
            {
                if (tester.Name == name)
                {
                    return tester;
                }
            }
            return null;
        }

        public Calendar.FilterGroup getGroupByName(string name)
        {
            foreach (Calendar.FilterGroup tester in AMSFilterGroups)
            {
                if (tester.Name == name)
                {
                    return tester;
                }
            }
            return null;
        }

        public Calendar.Operator getOperatorByName(string name)
        {
            foreach (Calendar.Operator tester in AMSOperators)
            {
                if (tester.Name == name)
                {
                    return tester;
                }
            }
            return null;
        }

        public Calendar.Period getCalendarByName(string name)
        {
            foreach (Calendar.Period tester in AMSCalendars)
            {
                if (tester.Name == name)
                {
                    return tester;
                }
            }
            return null;
        }


        /// <summary>
        /// Returns the shared configuration object that the dialogs above are given as Cfg.
        /// </summary>
        public Configuration getConguration()
        {
            return AMSConfig;
        }

        #endregion

        /// <summary>
        /// Acknowledges through the menu handler with null arguments, then disables both alarm
        /// buttons.
        /// </summary>
        private void buttonItemAcknowledge_Click(object sender, EventArgs e)
        {
            acknowledgeAlarmToolStripMenuItem_Click(null, null);
            buttonItemAcknowledge.Enabled = false;
            buttonItemRemoveAlarm.Enabled = false;
        }

        private void buttonItemRemoveAlarm_Click(object sender, EventArgs e)
        {
            removeToolStripMenuItem_Click(null, null);
            buttonItemAcknowledge.Enabled = false;
            buttonItemRemoveAlarm.Enabled = false;
        }

        private void buttonSearchWatch_Click(object sender, EventArgs e)
        {
            // Turns the tooltip off before the search window opens, then reuses the link handler
            // with null event args.
            toolTip1.Active = false;
            linkLabelWatchPlans_LinkClicked(sender, null);
        }

        /// <summary>
        /// Returns the form's own alarm list object, so callers see and change the same list.
        /// </summary>
        public System.Collections.Generic.List<Calendar.ALREC_AMS> getAlarmList()
        {
            System.Collections.Generic.List<Calendar.ALREC_AMS> returnList = AMSAlarms;
            return returnList;
        }

        public SmsAlarmList<SmsAlarm> getSmsAlarmList()
        {
            SmsAlarmList<SmsAlarm> returnList = SmsAlarms;
            return returnList;
        }

        /// <summary>
        /// Substring match: "1234" finds an operator whose number is "+451234". The first operator
        /// in list order wins.
        /// </summary>
        public Operator findOperatorWithNumber(string phone)
        {
            foreach (Operator oper in AMSOperators)
            {
                if (oper.PhoneNumber.Contains(phone))
                    return oper;
            }
            return null;
        }

        /// <summary>
        /// Looks for an SMS alarm whose Message equals the trimmed text exactly, in any state, and
        /// returns its ListId. Empty text or no match returns -1.
        /// </summary>
        public long findSmsAlarmIdFromSMS(string text)
        {
            text = text.Trim();
            if (text.Length == 0) { return -1; }
            foreach (SmsAlarm sms in SmsAlarms)
            {
                if (sms.Message == text)
                {
                    return sms.ListId;
                }
            }


            return -1;
        }

        /// <summary>
        /// Finds the SMS alarm that a reply refers to. The first pass needs exact text and skips
        /// acknowledged and deleted alarms. The second pass compares stripped forms and does not
        /// check state.
        /// </summary>
        public SmsAlarm findSmsAlarmFromSMS(string text)
        {
            text = text.Trim();
            if (text.Length == 0) { return null; }
            foreach (SmsAlarm sms in SmsAlarms)
            {
                //her tjekkes alle alarmer om det er præcis samme tekst som i SMS
                if (sms.Message == text && sms.State != SmsAlarmStates.Acknowledged && sms.State != SmsAlarmStates.Deleted)
                {
                    return sms;
                }
            }
            
            // The reply is stripped once here and compared against each alarm's stripped message.
            string input2 = stripToSimple(text);

            foreach (SmsAlarm sms in SmsAlarms)
            {
                //her tjekkes alle alarmer om de ligner hinanden
                string tester2 = stripToSimple(sms.Message);

                if (tester2.Equals(input2))
                {
                    return sms;
                }
            }

            return null;
        }

        /// <summary>
        /// Normalizes text for loose matching: lower-case, with only ASCII digits and a–z kept.
        /// "Pump 3 FAIL!\n" becomes "pump3fail". Letters outside a–z are dropped.
        /// </summary>
        private string stripToSimple(string input)
        {
            string output = "";
            input = input.Trim();
            input = input.ToLower();
            input = input.Replace(" ", "");
            input = input.Replace("\n", "");
            input = input.Replace("\t", "");

            // Spaces, newlines and tabs are already removed above. The filter below also drops
            // punctuation, "\r" and every other character.
            char[] charsInMessage = input.ToCharArray();
            foreach(char checkChar in charsInMessage)
            {
                if ((checkChar >= 48 && checkChar <= 57) || //fra 0 til 9
                    (checkChar >= 97 && checkChar <= 122))   //fra a til z
                {
                    output += checkChar;
                }
            }

            // Capped at 150 characters, so two texts that differ only after that point compare
            // equal.
            if (output.Length > 150) return output.Substring(0, 150);

            return output;
        }

        /// <summary>
        /// Finds an alarm in the acknowledged or came-in state for an SMS reply, and returns the
        /// first one in list order that matches any rule below. Empty text returns null.
        /// </summary>
        public ALREC_AMS findAckAlarmFromSMS(string text)
        {
            text = text.Trim();
            if (text.Length == 0) { return null; }
            string input = stripToSimple(text);

            foreach (ALREC_AMS amsAlarm in AMSAlarms)
            {
                if (amsAlarm.state == AlmMask.EV_ACK || amsAlarm.state == AlmMask.EV_INCAME)
                {
                    // Full-text matching is tried only when the trimmed reply is longer than 20
                    // characters. The length test uses the raw text, not its stripped form.
                    if (text.Length > 20)
                    {
                        string tester;

                        // A stored SMS text longer than one character is used. Otherwise the text
                        // is rebuilt from the configuration, as it would have been sent.
                        if (amsAlarm.SmsAlarmMessage != null && amsAlarm.SmsAlarmMessage.Length > 1)
                        {
                            tester = stripToSimple(amsAlarm.SmsAlarmMessage);
                        }
                        else
                        {
                            tester = stripToSimple(AMSConfig.BuildAlarmSMS(amsAlarm));
                        }

                        if (tester.Equals(input))
                        {
                            return amsAlarm;
                        }
                    }

                    // Alarm-number matching needs the whole trimmed text to equal the number, so
                    // "1042" matches only alarm 1042.
                    if (AMSConfig.AcknowledgeType == Acknowledgetypes.AlarmNumber || AMSConfig.AcknowledgeType == Acknowledgetypes.Both)
                    {
                        if (amsAlarm.alno.ToString().Equals(text))
                        {
                            return amsAlarm;
                        }
                    }

                    // Object matching is a case-sensitive substring test on the description.
                    if (AMSConfig.AcknowledgeType == Acknowledgetypes.ObjectNumber || AMSConfig.AcknowledgeType == Acknowledgetypes.Both)
                    {
                        if (amsAlarm.description.Contains(text))
                        {
                            return amsAlarm;
                        }

                    }
                }
            }
            return null;
        }


        /// <summary>
        /// Finds an alarm in the in-alarm state for an SMS reply. Full-text matching is tried
        /// first, then the AcknowledgeType rules. Those rules prefer an alarm whose MessageState is
        /// an ACKSTATE value; otherwise the last match in list order is returned.
        /// </summary>
        public ALREC_AMS findAlarmFromSMS(string text)
        {
            ALREC_AMS foundAlarm = null;
            text = text.Trim();
            if (text.Length == 0) { return null; }


            // A full-text miss falls through to the number and description rules below.
            if (text.Length > 20)
            {
                string input = stripToSimple(text);

                foreach (ALREC_AMS amsAlarm in AMSAlarms)
                {
                    if (amsAlarm.state == AlmMask.EV_INALM)
                    {
                        string tester;

                        if (amsAlarm.SmsAlarmMessage != null && amsAlarm.SmsAlarmMessage.Length > 1)
                        {
                            tester = stripToSimple(amsAlarm.SmsAlarmMessage);
                        }
                        else
                        {
                            tester = stripToSimple(AMSConfig.BuildAlarmSMS(amsAlarm));
                        }

                        // A stripped reply of more than 40 characters may also match the start of
                        // the alarm text, so a truncated SMS is still found.
                        if (tester.Equals(input) || (tester.StartsWith(input) && input.Length > 40))
                        {
                            return amsAlarm;
                        }
                    }
                }
            }

            // Any AcknowledgeType other than the three handled here returns null at the end.
            if (AMSConfig.AcknowledgeType == Acknowledgetypes.AlarmNumber)
            {
                foreach (ALREC_AMS amsAlarm in AMSAlarms)
                {
                    if (amsAlarm.state == AlmMask.EV_INALM)
                    {
                        if (amsAlarm.alno.ToString().Equals(text))
                        {
                            if (amsAlarm.MessageState == SMSState.ACKSTATE || amsAlarm.MessageState == SMSState.ACKSTATEACKID || amsAlarm.MessageState == SMSState.ACKSTATEALL)
                            {
                                return amsAlarm;
                            }
                            // Kept only as a fallback. A later match overwrites it, and an
                            // ACKSTATE match returns at once.
                            foundAlarm = amsAlarm;
                        }
                    }
                }
                return foundAlarm;
            }
            else if (AMSConfig.AcknowledgeType == Acknowledgetypes.ObjectNumber)
            {
                foreach (ALREC_AMS amsAlarm in AMSAlarms)
                {
                    if (amsAlarm.state == AlmMask.EV_INALM)
                    {
                        if (amsAlarm.description.Contains(text))
                        {
                            if (amsAlarm.MessageState == SMSState.ACKSTATE || amsAlarm.MessageState == SMSState.ACKSTATEACKID || amsAlarm.MessageState == SMSState.ACKSTATEALL)
                            {
                                return amsAlarm;
                            }
                            foundAlarm = amsAlarm;
                        }
                    }
                }
                return foundAlarm;
            }
            else if (AMSConfig.AcknowledgeType == Acknowledgetypes.Both)
            {
                // Splitting on single spaces: "1042 Pump3" gives two parts, while "1042  Pump3"
                // with two spaces gives three parts, one empty, and goes to the else branch.
                string[] splitted = text.Split(' ');
                // GetUpperBound(0) is the last index, so 1 means exactly two parts.
                int splitlength = splitted.GetUpperBound(0);

                if (splitlength == 1)
                {
                    foreach (ALREC_AMS amsAlarm in AMSAlarms)
                    {
                        if (amsAlarm.state == AlmMask.EV_INALM)
                        {
                            // Accepts number then object, and below object then number. "Pump3
                            // 1042" also finds alarm 1042 if its description contains "Pump3".
                            if (amsAlarm.alno.ToString().Equals(splitted[0]) && amsAlarm.description.Contains(splitted[1]))
                            {
                                if (amsAlarm.MessageState == SMSState.ACKSTATE || amsAlarm.MessageState == SMSState.ACKSTATEACKID || amsAlarm.MessageState == SMSState.ACKSTATEALL)
                                {
                                    return amsAlarm;
                                }
                                foundAlarm = amsAlarm;
                            }
                        }
                        if (amsAlarm.state == AlmMask.EV_INALM)
                        {
                            if (amsAlarm.alno.ToString().Equals(splitted[1]) && amsAlarm.description.Contains(splitted[0]))
                            {
                                if (amsAlarm.MessageState == SMSState.ACKSTATE || amsAlarm.MessageState == SMSState.ACKSTATEACKID || amsAlarm.MessageState == SMSState.ACKSTATEALL)
                                {
                                    return amsAlarm;
                                }
                                foundAlarm = amsAlarm;
                            }
                        }

                    }
                    return foundAlarm;
                }
                else
                {
                    // With any other part count, the whole text is tried first as a description
                    // substring and then as an alarm number.
                    foreach (ALREC_AMS amsAlarm in AMSAlarms)
                    {
                        if (amsAlarm.state == AlmMask.EV_INALM)
                        {
                            if (amsAlarm.description.Contains(text))
                            {
                                if (amsAlarm.MessageState == SMSState.ACKSTATE || amsAlarm.MessageState == SMSState.ACKSTATEACKID || amsAlarm.MessageState == SMSState.ACKSTATEALL)
                                {
                                    return amsAlarm;
                                }
                                foundAlarm = amsAlarm;
                            }
                        }
                    }
                    // foundAlarm carries over from the loop above. A number match here replaces a
                    // description match when neither was in an ACKSTATE.
                    foreach (ALREC_AMS amsAlarm in AMSAlarms)
                    {
                        if (amsAlarm.state == AlmMask.EV_INALM)
                        {
                            if (amsAlarm.alno.ToString().Equals(text))
                            {
                                if (amsAlarm.MessageState == SMSState.ACKSTATE || amsAlarm.MessageState == SMSState.ACKSTATEACKID || amsAlarm.MessageState == SMSState.ACKSTATEALL)
                                {
                                    return amsAlarm;
                                }
                                foundAlarm = amsAlarm;
                            }
                        }
                    }
                    return foundAlarm;
                }
            }
            return null;
        }
    }
}
