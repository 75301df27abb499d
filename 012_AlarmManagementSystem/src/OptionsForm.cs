/*
 * Holds the event handlers of an options dialog. The OK handler copies the values of every tab's
 * controls into tempConfig, and hands some flags to static Configuration setters instead. Side
 * buttons pick tab pages by index, and the tab-change handler marks the matching button as
 * checked. Checkbox handlers enable or disable the controls that depend on them. The operator and
 * filter dialogs receive the shared Operators, Filters, Servers and Groups lists by ref, and the
 * filter combo box is rebuilt after either dialog closes. The remaining handlers edit the
 * verified-phone list, flag bad restart/backup values, and send test mail or SMS.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using DevComponents.DotNetBar;
using Calendar;
using IGSS;

namespace AlarmManagementSystem
{
    public partial class OptionsForm : Office2007Form
    {
        /// <summary>
        /// Reads every tab top to bottom and writes into tempConfig or the static Configuration
        /// setters. Many text fields go through int.Parse or TimeSpan.Parse. Text that fails to
        /// parse throws partway through, and every field assigned before that point keeps its new
        /// value. The error markers set by the restart/backup validators are not consulted here.
        /// </summary>
        void buttonOK_Click(object sender, EventArgs e)
        {
            // Hour comes from characters 0–1 and minutes from characters 3–4 of the combo text.
            // For example, "08:30" gives 8 h 30 min and "17:05" gives 17 h 5 min.
            TimeSpan ts = new TimeSpan(int.Parse(cBWorkingHourStart.Text.Substring(0, 2))
                , int.Parse(cBWorkingHourStart.Text.Substring(3, 2)), 0);
            TimeSpan ts2 = new TimeSpan(int.Parse(cBWorkingHourEnd.Text.Substring(0, 2))
                , int.Parse(cBWorkingHourEnd.Text.Substring(3, 2)), 0);

            // Only the time of day is meaningful. The date part is whatever day OK was pressed.
            tempConfig.WorkingHourStart = DateTime.Today.Add(ts);

            tempConfig.WorkingHourEnd = DateTime.Today.Add(ts2);

            tempConfig.HalfHourHeight = int.Parse(cBHalfHourHeight.Text);
            tempConfig.RemoveOldAlarms = cBAutoRemoveAlarms.Checked;
            // These flags do not go into tempConfig. They are passed to static Configuration
            // setters as soon as OK is pressed.
            Configuration.setRegistryActiveSub(cbSendAlarmBackup.Checked);

            Configuration.setRegistryUseNotifier(cBShowAlarmNotifier.Checked);

            Configuration.setRegistryAutoLoad(cBAutoLoad.Checked);

            // Auto start is kept only together with auto load; otherwise it is forced off. This
            // matches cBAutoLoad_CheckedChanged, which also clears cBAutoStart.
            if (cBAutoLoad.Checked)
                Configuration.setRegistryAutoStart(cBAutoStart.Checked);
            else
                Configuration.setRegistryAutoStart(false);

            Configuration.setRegistrySubscribe(cBSubscribeConfigChanges.Checked);

            Configuration.setRegistryDutyTooltip(checkDutyToolTip.Checked);
            // The static field is updated directly as well as through its setter.
            Configuration.dutyToolTip = checkDutyToolTip.Checked;

            Configuration.setRegistryUseLocalServiceSettings(checkUseLocalServiceSettings.Checked);
            // A blank box leaves the earlier tempConfig value in place, and non-blank text is
            // parsed as an integer. The same pattern is used for the next several numeric fields.
            if (tBNewAlarmsEvery.Text.Trim().Length > 0)
                tempConfig.CheckAlarmsEvery = int.Parse(tBNewAlarmsEvery.Text);

            if (tBIgnoreHandledAfter.Text.Trim().Length > 0)
                tempConfig.IgnoreHandledWithin = int.Parse(tBIgnoreHandledAfter.Text);

            if (tBAlarmDelay.Text.Trim().Length > 0)
                tempConfig.DelayAlarm = int.Parse(tBAlarmDelay.Text);

            // If none of the three radio buttons is checked, AcknowledgeType keeps its earlier
            // value.
            if (rBAlarmNumber.Checked) tempConfig.AcknowledgeType = Acknowledgetypes.AlarmNumber;
            else if (rBObjectNumber.Checked) tempConfig.AcknowledgeType = Acknowledgetypes.ObjectNumber;
            else if (rBBoth.Checked) tempConfig.AcknowledgeType = Acknowledgetypes.Both;

            if (tBMessageToBackupAfter.Text.Trim().Length > 0)
                tempConfig.MessageToBackupAfter = int.Parse(tBMessageToBackupAfter.Text.Trim());

            if (tBRestartAlarmAfter.Text.Trim().Length > 0)
                tempConfig.RestartAlarmAfter = int.Parse(tBRestartAlarmAfter.Text.Trim());

            if (tBCycleAlarms.Text.Trim().Length > 0)
                tempConfig.CycleAlarms = int.Parse(tBCycleAlarms.Text.Trim());

            tempConfig.RestartAlarmActive = checkRestartAlarmProcess.Checked;
            tempConfig.SendOnAcknowledge = checkSendOnAcknowledge.Checked;
            tempConfig.IgssAlarmObjectName = tbIgssAlarmObject.Text.Trim();
            tempConfig.SetIgssObjectAlarm = checkAlarmOnIgssObject.Checked;
            tempConfig.SendOnAlarmEnded = checkSendOnAlarmEnded.Checked;
            tempConfig.OnlySendReplyOnError = checkOnlySendReplyOnErrors.Checked;
            tempConfig.NoAlarmsOnStart = checkDontSendOnStartUp.Checked;

            // Unlike the guarded fields above, this box is parsed even when empty, so blank text
            // throws FormatException.
            tempConfig.ServerAlarmErrorCountLimit = int.Parse(tbServerErrorLimit.Text.Trim());
            tempConfig.SendOnServerErrors = checkUseSendAlarmOnServerError.Checked;


            Configuration.setRegistryUseDualized(checkDualizedServer.Checked);
            // The port is parsed without a blank check, the same as the error limit above.
            tempConfig.DualServerPort = int.Parse(tbDualizedPort.Text.Trim());
            tempConfig.DualServerIP = tbDualizedIP.Text.Trim();

            // File names
            if (tBFileName.Text.Trim().Length > 0)
                tempConfig.FileName = tBFileName.Text.Trim();

            if (tBFileSize.Text.Trim().Length > 0)
                tempConfig.MaxFileSize = int.Parse(tBFileSize.Text);

            // The level is the combo's index cast to LOGLEVEL, so item order must follow the enum
            // order; index 0 becomes enum value 0. With no selection the index is -1, which is
            // cast as well.
            tempConfig.LogLevel = (LOGLEVEL)cBLoggingLevel.SelectedIndex;

            tempConfig.IncludeTitle = checkSMSTitle.Checked;
            // An empty title box keeps the earlier SmsTitle, while IncludeTitle still follows its
            // checkbox.
            if (tBSMSTitle.Text.Length > 0)
                tempConfig.SmsTitle = tBSMSTitle.Text;

            // Each item index of LBSMSOptions is tied to one include flag, from 0 to 12.
            // Reordering the list's items would swap which flag each box controls. Fewer than 13
            // items makes GetItemChecked throw.
            tempConfig.IncludeConfigurationName = LBSMSOptions.GetItemChecked(0);
            tempConfig.IncludeAlarmNumber = LBSMSOptions.GetItemChecked(1);
            tempConfig.IncludeAlarmState = LBSMSOptions.GetItemChecked(2);
            tempConfig.IncludeAlarmPriority = LBSMSOptions.GetItemChecked(3);

            tempConfig.IncludeUTCStartTime = LBSMSOptions.GetItemChecked(4);
            tempConfig.IncludeLocalStartTime = LBSMSOptions.GetItemChecked(5);

            tempConfig.IncludeObjectName = LBSMSOptions.GetItemChecked(6);
            tempConfig.IncludeAreaName = LBSMSOptions.GetItemChecked(7);
            tempConfig.IncludeWorstvalue = LBSMSOptions.GetItemChecked(8);
            tempConfig.IncludeDriverInfo = LBSMSOptions.GetItemChecked(9);
            tempConfig.IncludeObjectDescription = LBSMSOptions.GetItemChecked(10);
            tempConfig.IncludeAlarmText = LBSMSOptions.GetItemChecked(11);
            tempConfig.IncludeNodeName = LBSMSOptions.GetItemChecked(12);

            /*				Sms services optionsform				*/
            tempConfig.SmsSenderActive = cBSmsSenderActive.Checked;
            // SMS values are copied whether or not the sender is active; disabled controls still
            // hand over their text.
            tempConfig.CentralPhoneNumber = tBMessageCentralNumber.Text;
            tempConfig.ComPort = cBComPort.Text;
            tempConfig.SimPassword = tBSimPass.Text;
            tempConfig.ModemInitString = tBModemInitString.Text;
            tempConfig.SendSmsAlarmAcknowledge = cBDeliverSmsAlarmAcknowledge.Checked;
            tempConfig.SmsAlarmActive = cBSmsAlarmsActive.Checked;
            tempConfig.UseVerifiedSenderList = cBVerifiedPhoneNumbersActive.Checked;

            /*			Mail services optionsform				*/
            tempConfig.EmailSenderActive = cBEmailSenderActive.Checked;
            // Mail values are copied regardless of cBEmailSenderActive, the same as the SMS block.
            tempConfig.SmtpServer = tBSMTPServer.Text;
            tempConfig.SenderEmail = tBSenderEmail.Text;
            tempConfig.SmtpUser = tBSMTPUser.Text;
            tempConfig.SmtpPwd = tBSMTPPwd.Text;
            tempConfig.SmtpSSL = cBSSL.Checked;

            //Modem error
            tempConfig.IgssModemObject = tbModemObject.Text.Trim();
            tempConfig.UseIgssModemObject = cBModemError.Checked;

            /*				Operator/supervisor tab					*/
            tempConfig.SuperVisorActive = checkUseGlobalOperator.Checked;
            tempConfig.SuperFilterActive = checkUseGlobalFilter.Checked;

            tempConfig.SendMessageOnDutyStart = checkSendOnDutySms.Checked;
            tempConfig.SendOnEachDutyChange = checkSendForDutyChange.Checked;
            tempConfig.SendOnOperatorTypeChange = checkSendOperatorTypeChange.Checked;

            //Daily message
            tempConfig.SendDailyMessage = checkDailyMessage.Checked;
            tempConfig.DailyMessageTime = dateTimeDailyMessage.Value;

            //Daily message to operator
            tempConfig.SendDailyMessageOp = checkDailyMessageOp.Checked;
            tempConfig.DailyMessageTimeOp = dateTimeDailyMessageOp.Value;

            // The operator is matched by exact name and the first match wins. With no selection,
            // or no match, GlobalOperator keeps its earlier value.
            if (cBOperators.SelectedIndex != -1 && cBOperators.Text.Length > 0)
                foreach (Operator o in Operators)
                {
                    if (o.Name.Equals(cBOperators.Text))
                    {
                        tempConfig.GlobalOperator = o;
                        break;
                    }
                }
            // Choosing the none entry clears both filter and group, even when the global-filter
            // checkbox is off.
            if (cBFilters.Text == Properties.Resources._none_)
            {
                tempConfig.GlobalFilter = null;
                tempConfig.GlobalFilterGroup = null;
            }

            else if (checkUseGlobalFilter.Checked && cBFilters.SelectedIndex != -1 && cBFilters.Text.Length > 0)
            {
                // Group entries appear as the group name followed by the _group_ resource text.
                // The name is the text before the first occurrence of that suffix, trimmed, and
                // then compared with each group's Name.
                if (cBFilters.Text.EndsWith(Properties.Resources._group_))
                {
                    string s = cBFilters.Text.Substring(0, cBFilters.Text.IndexOf(Properties.Resources._group_));

                    foreach (FilterGroup f in Groups)
                    {
                        if (f.Name == s.Trim())
                        {
                            tempConfig.GlobalFilterGroup = f;
                            tempConfig.GlobalFilter = null;
                            break;
                        }
                    }
                }
                else
                    foreach (Filter f in Filters)
                    {
                        // A filter and a group are kept mutually exclusive: storing one sets the
                        // other to null. If no name matches, both keep their earlier values.
                        if (f.Name.Equals(cBFilters.Text))
                        {
                            tempConfig.GlobalFilter = f;
                            tempConfig.GlobalFilterGroup = null;
                            break;
                        }
                    }
            }

            tempConfig.SupervisorWeekendsActive = cBWeekends.Checked;
            tempConfig.SupervisorWeekdaysActive = cBWeekdays.Checked;

            // TimeSpan.Parse reads text such as "06:00" as 6 hours, which gives today at 06:00.
            // Text it cannot read throws.
            tempConfig.SupervisorWeekdayStartTime = DateTime.Today.Add(TimeSpan.Parse(cBSupervisorWeekdaysStartTime.Text));

            tempConfig.SupervisorWeekdayEndTime = DateTime.Today.Add(TimeSpan.Parse(cBSupervisorWeekdaysEndTime.Text));

            tempConfig.SupervisorWeekendStartTime = DateTime.Today.Add(TimeSpan.Parse(cBSupervisorWeekendStartTime.Text));
            tempConfig.SupervisorWeekendEndTime = DateTime.Today.Add(TimeSpan.Parse(cBSupervisorWeekendEndTime.Text));

            /*				RemoteActionControl tab					 */
            tempConfig.UseRemote = checkEnableRemoteControl.Checked;
            // The command list is rebuilt from the grid on every OK, so rows removed from the grid
            // are dropped from the configuration.
            tempConfig.AmsSmsCommands = new List<SmsCommand>();
            if (gridSmsCommands.RowCount > 0)
                foreach (DataGridViewRow r in gridSmsCommands.Rows)
                {
                    SmsCommand sms = new SmsCommand();
                    // The grid's column layout is as follows. Column 0 holds the message and
                    // column 1 the object name. Column 2 keeps the Atom in its Tag, not its Value.
                    // Column 3 holds the server object itself, column 4 the use-set-value flag,
                    // and column 5 the number. An empty column 5 leaves SetValue at its default.
                    sms.SmsMessage = r.Cells[0].Value.ToString();
                    sms.ObjectInArea = r.Cells[1].Value.ToString();
                    sms.AtomType = (Atom)r.Cells[2].Tag;
                    sms.Server = (IGSSServer)r.Cells[3].Value;
                    if (r.Cells[5].Value.ToString() != string.Empty)
                        sms.SetValue = Convert.ToDouble(r.Cells[5].Value);
                    sms.UseSetValue = (bool)r.Cells[4].Value;

                    tempConfig.AmsSmsCommands.Add(sms);
                }

            /*					Getting values tab				*/
            tempConfig.UseGetValues = checkEnableGettingValues.Checked;
            // With nothing selected in the server combo, the default server is cleared rather than
            // kept.
            if (cbServerSource.SelectedItem != null)
                tempConfig.DefaultGetServer = (IGSSServer)cbServerSource.SelectedItem;
            else
                tempConfig.DefaultGetServer = null;
        }
        /// <summary>
        /// Each navigation button selects one tab by index. The order 0–7 must match both the tab
        /// pages and the switch in tabControlOptions_SelectedIndexChanged, which marks the button.
        /// </summary>
        void buttonPersonalize_Click(object sender, EventArgs e)
        {
            tabControlOptions.SelectedIndex = 0;
        }
        void buttonAlarm_Click(object sender, EventArgs e)
        {
            tabControlOptions.SelectedIndex = 1;
        }
        void buttonSMSAlarms_Click(object sender, EventArgs e)
        {
            tabControlOptions.SelectedIndex = 2;
        }

        void buttonRemoteControl_Click(object sender, EventArgs e)
        {
            tabControlOptions.SelectedIndex = 3;
        }

        void buttonEventLog_Click(object sender, EventArgs e)
        {
            tabControlOptions.SelectedIndex = 4;
        }
        void buttonSMSFormat_Click(object sender, EventArgs e)
        {
            tabControlOptions.SelectedIndex = 5;
        }

        void buttonServiceProviders_Click(object sender, EventArgs e)
        {
            tabControlOptions.SelectedIndex = 6;
        }

        void buttonExtendedOptions_Click(object sender, EventArgs e)
        {
            tabControlOptions.SelectedIndex = 7;
        }
        /// <summary>
        /// Resets all eight navigation buttons so that at most one shows as checked afterwards.
        /// </summary>
        private void UncheckSelectButtons()
        {
            buttonPersonalize.Checked = false;
            buttonAlarm.Checked = false;
            buttonSMSAlarms.Checked = false;
            buttonRemoteControl.Checked = false;
            buttonEventLog.Checked = false;
            buttonSMSFormat.Checked = false;
            buttonServiceProviders.Checked = false;
            buttonExtendedOptions.Checked = false;
        }
        /// <summary>
        /// Fires for button clicks and direct tab clicks alike, so the checked button always
        /// follows the visible tab. An index outside 0–7 leaves every button unchecked.
        /// </summary>
        private void tabControlOptions_SelectedIndexChanged(object sender, EventArgs e)
        {
            UncheckSelectButtons();
            switch (tabControlOptions.SelectedIndex)
            {
                case 0:
                    buttonPersonalize.Checked = true;
                    break;
                case 1:
                    buttonAlarm.Checked = true;
                    break;
                case 2:
                    buttonSMSAlarms.Checked = true;
                    break;
                case 3:
                    buttonRemoteControl.Checked = true;
                    break;
                case 4:
                    buttonEventLog.Checked = true;
                    break;
                case 5:
                    buttonSMSFormat.Checked = true;
                    break;
                case 6:
                    buttonServiceProviders.Checked = true;
                    break;
                case 7:
                    buttonExtendedOptions.Checked = true;
                    break;
                default:
                    break;
            }

        }
        /// <summary>
        /// The dialog gets all four lists by ref, so it can change them or replace them outright.
        /// After it closes, both combo boxes are rebuilt from the lists as they are then.
        /// </summary>
        private void buttonOpenOperatorDialog_Click(object sender, EventArgs e)
        {
            OperatorForm op;
            if (cBOperators.Text.Length > 0)
            {
                // When a name is shown, it is passed on so the dialog opens with that operator;
                // otherwise null is passed.
                op = new OperatorForm(ref Operators, ref Filters, ref Servers, ref Groups, cBOperators.Text);
                op.SelectedOperatorName = cBOperators.Text;
            }
            else op = new OperatorForm(ref Operators, ref Filters, ref Servers, ref Groups, null);
            op.Cfg = tempConfig;
            op.ShowDialog();
            // If the dialog leaves no operators, the combo stays empty and its text is not reset
            // here.
            cBOperators.Items.Clear();

            if (Operators.Count > 0)
            {
                foreach (Operator o in Operators)
                    cBOperators.Items.Add(o.Name);

                // The selection follows whichever operator the dialog ended on, not the one shown
                // before.
                cBOperators.Text = op.SelectedOperatorName;
            }

            // Rebuilds the filter combo in the same layout as buttonOpenFilterDialog_Click: none
            // first, then groups with their suffix, then filters.
            string selected = cBFilters.Text;
            cBFilters.Items.Clear();
            cBFilters.Items.Add(Properties.Resources._none_);
            foreach (FilterGroup g in Groups)
                cBFilters.Items.Add(g.Name + Properties.Resources._group_);
            if (Filters.Count > 0)
            {
                foreach (Filter f in Filters)
                {
                    cBFilters.Items.Add(f.Name);
                }
                // The old selection is restored by its text. If that entry no longer exists, the
                // last filter is shown instead.
                if (cBFilters.Items.Contains(selected))
                    cBFilters.Text = selected;
                else
                    cBFilters.Text = cBFilters.Items[cBFilters.Items.Count - 1].ToString();
            }
            else
                tBFilterString.Text = "";
        }
        /// <summary>
        /// Looks up the filter whose name equals the combo text. A group entry or the none entry
        /// matches nothing, so the dialog then opens with current set to null.
        /// </summary>
        private void buttonOpenFilterDialog_Click(object sender, EventArgs e)
        {
            FilterForm ff;
            Filter current = null;
            if (cBFilters.Text.Length > 0)
            {
                foreach (Filter f in Filters)
                {
                    if (f.Name == cBFilters.Text)
                    {
                        current = f;
                        break;
                    }
                }
            }
            // Filters, Operators and Servers go in by ref, while Groups is only handed over
            // through TheGroups.
            ff = new FilterForm(ref Filters, ref Operators, ref Servers);
            ff.TheFilter = current;
            ff.TheGroups = Groups;
            ff.Cfg = this.tempConfig;

            ff.ShowDialog();
            // Read after the dialog has closed, so it holds the entry that was shown before the
            // rebuild below.
            string selected = cBFilters.Text;
            cBFilters.Items.Clear();

            cBFilters.Items.Add(Properties.Resources._none_);

            foreach (FilterGroup g in Groups)
            {
                cBFilters.Items.Add(g.Name + Properties.Resources._group_);
            }
            // The list starts on none and moves to the filter the dialog ends with, if any; without
            // one, a group selected before the dialog stays selected.
            cBFilters.Text = Properties.Resources._none_;

            if (Filters.Count > 0)
            {
                foreach (Filter f in Filters)
                {
                    cBFilters.Items.Add(f.Name);
                }
                // TheFilter is read back after the dialog closes, so the combo follows the filter
                // the dialog ended on.
                if (ff.TheFilter != null)
                    cBFilters.Text = ff.TheFilter.Name;
            }
            // A group is restored only when the dialog returned no filter and the group still
            // exists under the same text.
            if (ff.TheFilter == null && selected.EndsWith(Properties.Resources._group_) && cBFilters.Items.Contains(selected))
                cBFilters.Text = selected;
        }
        /// <summary>
        /// Shows what the chosen entry stands for. A filter shows its FilterString with "\n" turned
        /// into "\r\n", so each line breaks in the multi-line box. A group shows its member names
        /// joined by the AND_ or OR_ resource text. The filter loop does not stop at a match, so
        /// with duplicate names the last one wins.
        /// </summary>
        private void cBFilters_SelectedIndexChanged(object sender, EventArgs e)
        {
            tBFilterString.Text = "";
            foreach (Filter f in Filters)
            {
                if (f.Name.Equals(cBFilters.Text))
                {
                    tBFilterString.Text = f.FilterString.Replace("\n", "\r\n");
                }
            }

            //Groups
            if (cBFilters.Text.EndsWith(Properties.Resources._group_))
            {
                string s = cBFilters.Text.Substring(0, cBFilters.Text.IndexOf(Properties.Resources._group_));

                foreach (FilterGroup f in Groups)
                {
                    if (f.Name == s.Trim())
                    {
                        // count tells the last member apart, so no separator follows it. With
                        // three members, a separator is added after the 1st and 2nd (count 1 and 2
                        // are less than 3) but not after the 3rd.
                        int count = 0;
                        foreach (Filter fi in f.Filters)
                        {
                            count++;
                            tBFilterString.Text += fi.Name;

                            if (f.Filters.Count > count)
                            {
                                if (f.AndCombine)
                                {
                                    tBFilterString.Text += " " + Properties.Resources.AND_ + "\r\n";
                                }
                                else
                                {
                                    tBFilterString.Text += " " + Properties.Resources.OR_ + "\r\n";
                                }
                            }
                        }
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Keeps the start at or before the end by comparing list positions, which assumes both
        /// combos list the same times in the same order. The assignment fires the other handler,
        /// which then finds the pair in order and does nothing.
        /// </summary>
        private void cBWorkingHourStart_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cBWorkingHourStart.SelectedIndex > cBWorkingHourEnd.SelectedIndex)
            {
                cBWorkingHourEnd.SelectedIndex = cBWorkingHourStart.SelectedIndex;
            }
        }
        /// <summary>
        /// Mirror of the start handler: moving the end before the start pulls the start back to it.
        /// </summary>
        private void cBWorkingHourEnd_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cBWorkingHourEnd.SelectedIndex < cBWorkingHourStart.SelectedIndex)
            {
                cBWorkingHourStart.SelectedIndex = cBWorkingHourEnd.SelectedIndex;
            }
        }
        /// <summary>
        /// The weekday and weekend time controls are usable only while the global operator is in
        /// use.
        /// </summary>
        private void checkUseGlobalOperator_CheckedChanged(object sender, EventArgs e)
        {
            if (checkUseGlobalOperator.Checked)
            {
                cBSupervisorWeekdaysEndTime.Enabled = true;
                cBSupervisorWeekdaysStartTime.Enabled = true;
                cBSupervisorWeekendEndTime.Enabled = true;
                cBSupervisorWeekendStartTime.Enabled = true;
                cBWeekdays.Enabled = true;
                cBWeekends.Enabled = true;
            }
            else
            {
                cBSupervisorWeekdaysEndTime.Enabled = false;
                cBSupervisorWeekdaysStartTime.Enabled = false;
                cBSupervisorWeekendEndTime.Enabled = false;
                cBSupervisorWeekendStartTime.Enabled = false;
                cBWeekdays.Enabled = false;
                cBWeekends.Enabled = false;
            }
        }
        /// <summary>
        /// The filter combo, its dialog button and the description box are usable only while the
        /// global filter is on.
        /// </summary>
        private void checkUseGlobalFilter_CheckedChanged(object sender, EventArgs e)
        {
            if (checkUseGlobalFilter.Checked)
            {
                cBFilters.Enabled = true;
                buttonOpenFilterDialog.Enabled = true;
                tBFilterString.Enabled = true;

            }
            else
            {
                cBFilters.Enabled = false;
                buttonOpenFilterDialog.Enabled = false;
                tBFilterString.Enabled = false;
            }
        }
        /// <summary>
        /// Menu action that checks every SMS option item.
        /// </summary>
        private void toolStripMenuSelect_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < LBSMSOptions.Items.Count; i++)
                LBSMSOptions.SetItemChecked(i, true);
        }
        /// <summary>
        /// Menu action that unchecks every SMS option item.
        /// </summary>
        private void toolStripMenuClear_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < LBSMSOptions.Items.Count; i++)
                LBSMSOptions.SetItemChecked(i, false);
        }
        /// <summary>
        /// Turns the mail fields on or off. The final call decides the test button's state from the
        /// sender address and server text, so the branch that enables the fields leaves that
        /// decision to it.
        /// </summary>
        private void cBEmailSenderActive_CheckedChanged(object sender, EventArgs e)
        {
            if (cBEmailSenderActive.Checked)
            {
                tBSMTPServer.Enabled = true;

                tBSenderEmail.Enabled = true;

                tBSMTPUser.Enabled = true;

                tBSMTPPwd.Enabled = true;

                cBSSL.Enabled = true;
            }
            else
            {
                tBSMTPServer.Enabled = false;

                tBSenderEmail.Enabled = false;

                bSendTestMail.Enabled = false;

                tBSMTPUser.Enabled = false;

                tBSMTPPwd.Enabled = false;

                cBSSL.Enabled = false;
            }
            tBSenderEmail_TextChanged(null, null);
        }
        /// <summary>
        /// The test button needs a non-empty address, a non-empty server, and an address that
        /// passes MailSender.ValidateEmail. The length checks short-circuit before validation. Some
        /// callers pass null sender and args, which this method does not use.
        /// </summary>
        private void tBSenderEmail_TextChanged(object sender, EventArgs e)
        {
            if (tBSenderEmail.Text.Length > 0 &&
                tBSMTPServer.Text.Length > 0 &&
                MailSender.ValidateEmail(tBSenderEmail.Text))
            {
                bSendTestMail.Enabled = true;
            }
            else
                bSendTestMail.Enabled = false;
        }
        /// <summary>
        /// The test-SMS button is enabled and disabled together with the modem fields.
        /// </summary>
        private void cBSmsSenderActive_CheckedChanged(object sender, EventArgs e)
        {
            if (cBSmsSenderActive.Checked)
            {
                cBComPort.Enabled = true;

                tBSimPass.Enabled = true;

                tBMessageCentralNumber.Enabled = true;

                tBModemInitString.Enabled = true;

                bSendTestSMS.Enabled = true;
            }
            else
            {
                cBComPort.Enabled = false;

                tBSimPass.Enabled = false;

                tBMessageCentralNumber.Enabled = false;

                tBModemInitString.Enabled = false;

                bSendTestSMS.Enabled = false;
            }
        }
        /// <summary>
        /// Uses the values currently on screen, not tempConfig. The created MailSender is not kept,
        /// so its constructor does all the work.
        /// </summary>
        private void bSendTestMail_Click(object sender, EventArgs e)
        {
            new MailSender(tBSMTPServer.Text, tBSMTPUser.Text, tBSMTPPwd.Text, cBSSL.Checked, tBSenderEmail.Text, theForm);
        }
        /// <summary>
        /// Its two dependent checkboxes follow this one. The call at the end then refreshes the
        /// phone-list group from the verified checkbox.
        /// </summary>
        private void cBSmsAlarmsActive_CheckedChanged(object sender, EventArgs e)
        {
            if (cBSmsAlarmsActive.Checked)
            {
                cBVerifiedPhoneNumbersActive.Enabled = true;
                cBDeliverSmsAlarmAcknowledge.Enabled = true;
            }
            else
            {
                cBVerifiedPhoneNumbersActive.Enabled = false;
                cBDeliverSmsAlarmAcknowledge.Enabled = false;
            }
            cBVerifiedPhoneNumbersActive_CheckedChanged(null, null);
        }
        /// <summary>
        /// The verified-numbers group box follows this checkbox only; it does not check whether SMS
        /// alarms are active.
        /// </summary>
        private void cBVerifiedPhoneNumbersActive_CheckedChanged(object sender, EventArgs e)
        {
            if (cBVerifiedPhoneNumbersActive.Checked)
            {
                gBVerifiedPhoneNumbers.Enabled = true;
            }
            else
            {
                gBVerifiedPhoneNumbers.Enabled = false;
            }
        }
        /// <summary>
        /// Adding needs both the number and the station name to be non-blank after trimming.
        /// </summary>
        private void tBVerifiedStation_TextChanged(object sender, EventArgs e)
        {
            if (tBVerifiedNumber.Text.Trim().Length > 0 && tBVerifiedStation.Text.Trim().Length > 0)
            {
                buttonAddVerified.Enabled = true;
            }
            else
                buttonAddVerified.Enabled = false;
        }
        /// <summary>
        /// Removal is allowed only while an entry is selected.
        /// </summary>
        private void lBVerifiedPhoneNumbers_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lBVerifiedPhoneNumbers.SelectedIndex != -1)
            {
                buttonRemoveVerified.Enabled = true;
            }
            else
                buttonRemoveVerified.Enabled = false;
        }
        /// <summary>
        /// The index is saved before the list is rebuilt, and the selection then moves to a
        /// neighbour. For example, with 3 entries, removing index 2 leaves 2, and since i equals
        /// the count, index 1 is selected. Removing index 0 of 3 keeps index 0 selected. Removing
        /// the only entry leaves nothing selected. The final call updates the remove button.
        /// </summary>
        private void buttonRemoveVerified_Click(object sender, EventArgs e)
        {
            int i = lBVerifiedPhoneNumbers.SelectedIndex;
            if (i != -1 && i < tempConfig.VerifiedSenders.Count)
            {
                tempConfig.VerifiedSenders.RemoveAt(lBVerifiedPhoneNumbers.SelectedIndex);
            }
            refreshVerifiedList();
            if (i == tempConfig.VerifiedSenders.Count && i > 0)
            {
                lBVerifiedPhoneNumbers.SelectedIndex = i - 1;
            }
            else if (i >= 0 && i < tempConfig.VerifiedSenders.Count)
            {
                lBVerifiedPhoneNumbers.SelectedIndex = i;
            }
            lBVerifiedPhoneNumbers_SelectedIndexChanged(null, null);
        }
        /// <summary>
        /// No duplicate check is made, and the text boxes keep their contents after adding.
        /// </summary>
        private void buttonAddVerified_Click(object sender, EventArgs e)
        {
            VerifiedMobile newVer = new VerifiedMobile();
            newVer.PhoneNumber = tBVerifiedNumber.Text.Trim();
            newVer.TagName = tBVerifiedStation.Text.Trim();
            tempConfig.VerifiedSenders.Add(newVer);
            refreshVerifiedList();

        }
        /// <summary>
        /// The list box rows line up one-to-one by index with tempConfig.VerifiedSenders, which
        /// buttonRemoveVerified_Click depends on.
        /// </summary>
        private void refreshVerifiedList()
        {
            lBVerifiedPhoneNumbers.Items.Clear();
            foreach (VerifiedMobile v in tempConfig.VerifiedSenders)
            {
                lBVerifiedPhoneNumbers.Items.Add(v.PhoneNumber + " - " + v.TagName);
            }
        }

        /// <summary>
        /// Auto start can only be on while auto load is on; unchecking auto load also clears auto
        /// start.
        /// </summary>
        private void cBAutoLoad_CheckedChanged(object sender, EventArgs e)
        {
            cBAutoStart.Enabled = cBAutoLoad.Checked;
            if (!cBAutoLoad.Checked)
            { cBAutoStart.Checked = false; }
        }

        /// <summary>
        /// Clear removes the markers from every control first, so only the box being edited shows
        /// an error. The restart time must be given and must exceed the backup time. When the
        /// restart checkbox is off, nothing is flagged.
        /// </summary>
        private void tBMessageToBackupAfter_TextChanged(object sender, EventArgs e)
        {
            errorProvider1.Clear();
            if (checkRestartAlarmProcess.Checked)
            {
                if (tBRestartAlarmAfter.Text.Trim().Length == 0 || tBMessageToBackupAfter.Text.Trim().Length == 0)
                {
                    errorProvider1.SetError(tBMessageToBackupAfter, Properties.Resources.ErrorBackupSmaller);
                    return;
                }

                // The restart time must be strictly greater than the backup time. Backup 5 and
                // restart 10 pass, while equal values are flagged. Non-numeric text is flagged too.
                int restart, backup;
                if (!int.TryParse(tBRestartAlarmAfter.Text, out restart) || !int.TryParse(tBMessageToBackupAfter.Text, out backup) || restart <= backup)
                {
                    errorProvider1.SetError(tBMessageToBackupAfter, Properties.Resources.ErrorBackupSmaller);
                }
            }
        }

        /// <summary>
        /// The same rule as tBMessageToBackupAfter_TextChanged, except that the marker goes on the
        /// restart box with the restart message.
        /// </summary>
        private void tBRestartAlarmAfter_TextChanged(object sender, EventArgs e)
        {
            errorProvider1.Clear();
            if (checkRestartAlarmProcess.Checked)
            {
                if (tBRestartAlarmAfter.Text.Trim().Length == 0 || tBMessageToBackupAfter.Text.Trim().Length == 0)
                {
                    errorProvider1.SetError(tBRestartAlarmAfter, Properties.Resources.ErrorRestartLarger);
                    return;
                }

                int restart, backup;
                if (!int.TryParse(tBRestartAlarmAfter.Text, out restart) || !int.TryParse(tBMessageToBackupAfter.Text, out backup) || restart <= backup)
                {
                    errorProvider1.SetError(tBRestartAlarmAfter, Properties.Resources.ErrorRestartLarger);
                }
            }
        }

        private void OptionsForm_Load(object sender, EventArgs e)
        {

        }

        private void OptionsForm_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Toggling the checkbox re-runs the check. Unchecking it clears any marker, because Clear
        /// runs before Checked is tested.
        /// </summary>
        private void checkRestartAlarmProcess_CheckedChanged(object sender, EventArgs e)
        {
            tBRestartAlarmAfter_TextChanged(sender, e);
        }

        /// <summary>
        /// The help key is the form's Name, an underscore, and the selected tab's Name; for
        /// example, tab "tabPageAlarm" on a form named "OptionsForm" gives
        /// "OptionsForm_tabPageAlarm".
        /// </summary>
        private void OptionsForm_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            AmsHelp.ShowFormHelp(this, Name + "_" + tabControlOptions.SelectedTab.Name, "Notifier");
        }

        private void OptionsForm_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            // Same lookup as OptionsForm_HelpRequested, for the title-bar help button.
            AmsHelp.ShowFormHelp(this, Name + "_" + tabControlOptions.SelectedTab.Name, "Notifier");
        }

        /// <summary>
        /// The page is repainted on every scroll step.
        /// </summary>
        private void tabPageAlarm_Scroll(object sender, ScrollEventArgs e)
        {
            tabPageAlarm.Invalidate();
        }

        /// <summary>
        /// Unchecking writes "0" into the box. That text is non-blank, so buttonOK_Click then
        /// stores CycleAlarms as 0.
        /// </summary>
        private void checkBoxCycleAlarms_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxCycleAlarms.Checked)
            {
                tBCycleAlarms.Enabled = true;
            }
            else
            {
                tBCycleAlarms.Enabled = false;
                tBCycleAlarms.Text = "0";
            }
        }

        /// <summary>
        /// The test is refused while the engine is active. Otherwise the test dialog supplies a
        /// message and a phone number, and the modem is initialised before sending. One of three
        /// message boxes reports the outcome: modem init failed, send failed, or success.
        /// </summary>
        private void bSendTestSMS_Click(object sender, EventArgs e)
        {
            if (theForm.isEngineActive())
            {
                MessageBoxEx.Show(Properties.Resources.TestNotPossible, Properties.Resources.SMSTest,
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            SmsTestForm stf = new SmsTestForm(Operators);
            if (DialogResult.OK == stf.ShowDialog())
            {
                // Set before the slow modem work and put back after every result message.
                Cursor.Current = Cursors.WaitCursor;
                // The on-screen SMS settings are written into tempConfig here, at test time,
                // before OK is pressed.
                tempConfig.SmsSenderActive = cBSmsSenderActive.Checked;
                tempConfig.CentralPhoneNumber = tBMessageCentralNumber.Text;
                tempConfig.ComPort = cBComPort.Text;
                tempConfig.SimPassword = tBSimPass.Text;
                tempConfig.ModemInitString = tBModemInitString.Text;
                string message = stf.Message;
                string mobile = stf.Phone;

                theForm.addLogEntry(Properties.Resources.InitModemTest, null);
                Program.Log.logEvent(SEVERITY.SEV_INFO, 0, "Initialising modem for test.");
                if (SmsSender.InitializeModem(theForm))
                {
                    if (SmsSender.SendTestSms(message, mobile))
                    {
                        MessageBoxEx.Show(Properties.Resources.SMSSuccess,
                            Properties.Resources.SMSTestHeader, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBoxEx.Show(Properties.Resources.SMSFailure, 
                            Properties.Resources.SMSTestHeader, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else
                {
                    MessageBoxEx.Show(Properties.Resources.SMSInitalizeFailure, 
                        Properties.Resources.SMSTestHeader, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Both send options are kept mutually exclusive. Checking one unchecks the other, and the
        /// cascaded event then sees only one checked and stops.
        /// </summary>
        private void checkSendOperatorTypeChange_CheckedChanged(object sender, EventArgs e)
        {
            if (checkSendOperatorTypeChange.Checked && checkSendForDutyChange.Checked)
                checkSendForDutyChange.Checked = false;
        }

        private void checkSendForDutyChange_CheckedChanged(object sender, EventArgs e)
        {
            if (checkSendOperatorTypeChange.Checked && checkSendForDutyChange.Checked)
                checkSendOperatorTypeChange.Checked = false;
        }

        /// <summary>
        /// Both duty-change options can be used only while duty-start messages are on.
        /// </summary>
        private void checkSendOnDutySms_CheckedChanged(object sender, EventArgs e)
        {
            if (checkSendOnDutySms.Checked)
            {
                checkSendForDutyChange.Enabled = true;
                checkSendOperatorTypeChange.Enabled = true;
            }
            else
            {
                checkSendForDutyChange.Enabled = false;
                checkSendOperatorTypeChange.Enabled = false;
            }
        }



    }
}
