/*
 * Drives the main form's periodic work from one timer and handles the appointment clipboard and
 * the ribbon edit commands. Each tick blinks the activate button while monitoring runs and offers
 * a restart when the engine thread has stopped. It also shows appointment tooltips, polls the
 * backup mode, reloads or autosaves the configuration, and writes or reads the ActiveStatus
 * heartbeat file. It then raises the scheduled message flags on the engine and moves the calendar
 * on when the date changes. Fields such as flip, dateMinute, dateToday, mouseMoved, firstTimerTick
 * and serverStartedTick carry state from one tick to the next. The copy, cut and paste handlers
 * share ClipAppointment, and updateButtonItems rebuilds the ribbon submenus whose items call back
 * into deleteOperator and the filter delete handler.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Threading;
using System.Windows.Forms;

using Calendar;
using DevComponents.DotNetBar;

using IGSS;

namespace AlarmManagementSystem
{
    public partial class MainForm : DevComponents.DotNetBar.Office2007RibbonForm
    {
        #region Static Timer stuff

        /// <summary>
        /// Several branches fire only when a tick lands on one exact second, such as :00 or :35.
        /// The firstTimerTick and serverStartedTick flags and the 60-second fallbacks force a run
        /// when no tick lands on that second.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Reading the clock once means every check in this tick compares against the same
            // instant, even if the tick takes time.
            DateTime now = DateTime.Now;
            // In demo mode the engine is force-stopped once its active time passes one hour. The
            // activate handler receives "forceStop" as its sender.
            if (Configuration.isDemo && AMSConfig.ActiveTime > TimeSpan.FromHours(1) && AMSEngine.IsEngineActive())
            {
                buttonItemActivate_Click("forceStop", null);
            }
            #region Monitoring
            // While the engine and its thread both run, the activate button on the selected tab
            // switches between the large and small lightning image on every tick. This makes the
            // button blink.
            if ( AMSEngine != null && AMSEngine.IsThreadActive() && AMSEngine.IsEngineActive())
            {
                if (flip)
                {
                    if (ribbonCalendar.SelectedRibbonTabItem == ribbonTabPlaner)
                        buttonItemActivate.Image = AlarmManagementSystem.Properties.Resources.lightning32;
                    else if ( ribbonCalendar.SelectedRibbonTabItem == ribbonTabStatus )
                        buttonItemStatusActivate.Image = AlarmManagementSystem.Properties.Resources.lightning32;
                    else if (ribbonCalendar.SelectedRibbonTabItem == ribbonTabAlarms)
                        buttonItemLogActivate.Image = AlarmManagementSystem.Properties.Resources.lightning32;
                }
                else
                {
                    if (ribbonCalendar.SelectedRibbonTabItem == ribbonTabPlaner)
                        buttonItemActivate.Image = AlarmManagementSystem.Properties.Resources.lightning32sml;
                    else if (ribbonCalendar.SelectedRibbonTabItem == ribbonTabStatus)
                        buttonItemStatusActivate.Image = AlarmManagementSystem.Properties.Resources.lightning32sml;
                    else if (ribbonCalendar.SelectedRibbonTabItem == ribbonTabAlarms)
                        buttonItemLogActivate.Image = AlarmManagementSystem.Properties.Resources.lightning32sml;
                }
                flip = !flip;

                // The status text is rewritten only on ticks at seconds divisible by 10, for
                // example 12:00:10 and 12:00:20.
                if (now.Second % 10 == 0)
                {
                    labelStatusBar.Text = AlarmManagementSystem.Properties.Resources.AlarmMonitoringRunning;
                }

                // dateMinute holds the minute of the previous tick, stored at the end of this
                // method. The overview colours are therefore refreshed on the first tick of each
                // new minute.
                if (dateMinute != now.Minute) // update overview on every minute
                {
                    updateOverviewStatusColors();
                }
            }
            else if (AMSEngine != null && !restartOpened && !AMSEngine.IsThreadActive() && AMSEngine.IsEngineActive())
            {
                // This case is an engine that is marked active but whose thread is not running.
                // restartOpened stops a second dialog from opening, and the timer is disabled so
                // no tick runs while the modal dialog is shown.
                restartOpened = true;
                timer1.Enabled = false;
                RestartForm f = new RestartForm();
                // OK aborts and restarts the engine. Any other result stops it and resets all
                // three activate buttons to unchecked with the steady image, so the blinking
                // stops.
                if (DialogResult.OK == f.ShowDialog())
                {
                    //form OK
                    AMSEngine.AbortEngine();
                    System.Threading.Thread.Sleep(50);
                    AMSEngine.StartEngine();

                    addLogEntry(AlarmManagementSystem.Properties.Resources.MonitorAutoRestarted, null);
                    AMSLog.logEvent(SEVERITY.Info, 0, "Alarm Notifier autorestarted after unauthorized stop.");
                }
                else
                {
                    AMSEngine.StopEngine();
                    buttonItemActivate.Checked = false;
                    buttonItemLogActivate.Checked = false;
                    buttonItemStatusActivate.Checked = false;
                    buttonItemLogActivate.Image = AlarmManagementSystem.Properties.Resources.lightning32;
                    buttonItemStatusActivate.Image = AlarmManagementSystem.Properties.Resources.lightning32;
                    buttonItemActivate.Image = AlarmManagementSystem.Properties.Resources.lightning32;
                    addLogEntry(AlarmManagementSystem.Properties.Resources.AutoRestartCancelled, null);
                    AMSLog.logEvent(SEVERITY.Info, 0, "Autorestart of Alarm Notifier cancelled by user.");
                }
                // Both the flag and the timer are restored only after the dialog closes. A later
                // tick can then detect a stopped thread again.
                restartOpened = false;
                timer1.Enabled = true;
            }
            #endregion

            #region tooltips
            // mouseMoved counts pointer movement since the last tick. The tooltip is hidden if the
            // pointer moved more than 3 times or the calendar panel is not selected. It is shown
            // when the pointer was almost still (fewer than 4 moves), no tooltip is active, and
            // neither context menu is open. A tooltip therefore appears after the pointer rests
            // for about one tick.
            if (Configuration.dutyToolTip)
            {
                if (toolTip1.Active && (mouseMoved > 3 || tabControl1.SelectedPanel != tabControlPanel1))
                {
                    toolTip1.Active = false;
                    toolTip1.Hide(dayView1);
                }
                else
                {
                    if (mouseMoved < 4 && !toolTip1.Active && tabControl1.SelectedPanel == tabControlPanel1 && !contextMenuSeleted.Visible && !contextMenuCalendar.Visible)
                    {
                        dayviewShowToolTip();
                    }
                }
            }
            #endregion
            // The counter is reset here so that each tick judges only the movement since the
            // previous one.
            mouseMoved = 0;

            #region DRBackup and Config

            // In distributed-driver mode the backup state is re-read on seconds 0 and 30 by
            // attaching to shared memory, querying, and detaching. tempconf keeps the old value to
            // detect a change. If any call throws, isBackupModeActive keeps its earlier value and
            // no change is reported.
            if (Configuration.isDistributedDriver && now.Second % 30 == 0)
            {
                bool tempconf = Configuration.isBackupModeActive;
                try
                {
                    win32.AttachSharedMemoryRo(Handle);
                    Configuration.isBackupModeActive = win32.StartAsSingleUserBackup();
                    win32.DetachSharedMemory();
                }
                catch (Exception ex)
                {
                    addLogEntry("No access to Sharedmem DLL: " + ex.Message, null);
                    AMSLog.logException(SEVERITY.Exception, ex, "No access to Sharedmem DLL.");
                }
                if (tempconf != Configuration.isBackupModeActive)
                {
                    if (Configuration.isBackupModeActive) // Backup activated
                    {
                        modeToTitle = AlarmManagementSystem.Properties.Resources.BackupModeActive;
                        addLogEntry(AlarmManagementSystem.Properties.Resources.BackupModeNowActive, null);
                    }
                    else
                    {
                        modeToTitle = AlarmManagementSystem.Properties.Resources.BackupMode;
                        addLogEntry(AlarmManagementSystem.Properties.Resources.BackupModeInactive, null);
                    }
                    // The window title is rebuilt from the file name cut at ".ams". For example
                    // "Plant.ams" gives "Plant - " followed by the product title and the backup
                    // mode text.
                    string title = AMSConfig.CurrentFile;
                    if (title.IndexOf(".ams") > -1)
                    {
                        title = title.Substring(0, title.IndexOf(".ams"));
                    }
                    this.Text = title + " - " + AlarmManagementSystem.Properties.Resources.AMS_title + modeToTitle;
                }
            }
            // With the registry subscribe option on, the configuration file on disk is compared
            // with the last saved time, and a newer or older copy is loaded. This is skipped while
            // the current file name is "No title.ams".
            if (Configuration.getRegistrySubscribe())
            {
                TimeSpan sinceOldCheck = now.Subtract(latestCheckChanged);
                if (sinceOldCheck.Seconds > 10 && AMSConfig.CurrentFile != "No title.ams")
                {
                    checkConfWriteAccess();
                    if (hasAccessToFolder)
                    {
                        string configFile = AMSConfig.getCurrentFolder() + "\\" + AMSConfig.CurrentFile;
                        if (File.Exists(configFile))
                        {
                            FileInfo infoConfig = null;
                            try
                            {
                                infoConfig = new FileInfo(configFile);
                            }
                            catch
                            {
                                infoConfig = null;
                            }

                            // A FileInfo that cannot be created is treated like an unchanged file,
                            // so nothing is loaded.
                            if (infoConfig != null && Configuration.lastSaved != infoConfig.LastWriteTime)
                            {
                                loadLatestConfig(configFile);
                            }
                        }
                    }
                    // The check time is stored whether or not the folder was writable. The
                    // throttle therefore applies in both cases.
                    latestCheckChanged = now;
                }
            }
            #endregion

            #region Calendar

            // Auto Save the Config if enabled
            if (now.Subtract(latestAutoSave).Seconds > 30)
            {
                // The timestamp is reset before the save is tried. A failed autosave is only
                // logged and is not retried until the next window.
                latestAutoSave = now;

                // Calendar edits reach the running engine through the UpdateCalendarObjects flag.
                // isCalendarDirty is cleared only when an engine is active, so edits made while it
                // is stopped stay pending until it runs.
                if (Configuration.isCalendarDirty && AMSEngine != null && AMSEngine.IsEngineActive())
                {
                    AMSEngine.UpdateCalendarObjects = true;
                    Configuration.isCalendarDirty = false;
                }
                // Autosave needs unsaved changes, the autosave registry option, and a named file.
                // A failure is logged as a warning and leaves IsDirty untouched.
                if (Configuration.IsDirty && Configuration.getRegistryAutoSave() && AMSConfig.CurrentFile != "No title.ams")
                {
                    try
                    {
                        saveFile(false, true);
                        addLogEntry(AlarmManagementSystem.Properties.Resources.Autosaved + ": " + AMSConfig.CurrentFile, null);
                        AMSLog.logEvent(SEVERITY.Info, 0, "Autosaved: " + AMSConfig.CurrentFile);
                    }
                    catch (Exception ex)
                    {
                        addLogEntry(AlarmManagementSystem.Properties.Resources.AccessAutoSave, null);
                        AMSLog.logException(SEVERITY.Warning, ex, "Could not autosave file. Check access to your configuration folder.");
                    }
                }
            }

            // Heartbeat writer. In CalendarMode 0 without the dualized option, it fires at second
            // (10 + programStarted.Second) % 60, on the tick after the server starts, or when the
            // last write is more than 60 s old. Example: a program started at :55 writes at :05.
            if (CalendarMode == 0)
            {
                if (now.Second == (10 + programStarted.Second) % 60 || serverStartedTick || lastActiveServerWrite < DateTime.Now.AddSeconds(-60))
                {
                    if (!Configuration.getRegistryUseDualized())
                    {
                        lastActiveServerWrite = DateTime.Now;
                        string file = System.IO.Path.Combine(AMSConfig.getCurrentFolder(), "ActiveStatus");

                        // Only a machine with an active engine writes the file, putting the time
                        // and its domain/machine name into ActiveStatus in the configuration
                        // folder. The local status button is disabled and blanked here.
                        if (AMSEngine != null && AMSEngine.IsEngineActive())
                        {
                            string server = Environment.UserDomainName + "/" + Environment.MachineName;
                            buttonStatus.Enabled = false;
                            buttonStatus.Image = AlarmManagementSystem.Properties.Resources.blank16;
                            try
                            {
                                TextWriter wf = new StreamWriter(file);
                                wf.Write(DateTime.Now.ToShortTimeString() + " - " + AlarmManagementSystem.Properties.Resources.AMSActiveOn + ": " + server);
                                wf.Close();
                                wf.Dispose();
                            }
                            catch (Exception ex)
                            {
                                addLogEntry(ex.ToString(), null);
                            }
                        }
                    }
                }
            }
            // Heartbeat reader. It fires at second (30 + programStarted.Second) % 60 in
            // CalendarMode 0, on the first tick, or when the last check is more than 60 s old. The
            // file is inspected only while the local engine is inactive.
            if ((CalendarMode == 0 && now.Second == (30 + programStarted.Second) % 60) || firstTimerTick || lastActiveServerCheck < DateTime.Now.AddSeconds(-60))
            {
                lastActiveServerCheck = DateTime.Now;
                if (AMSEngine != null && !AMSEngine.IsEngineActive())
                {
                    string file = System.IO.Path.Combine(AMSConfig.getCurrentFolder(), "ActiveStatus");

                    FileInfo theInfo = null;
                    try
                    {
                        theInfo = new FileInfo(file);
                    }
                    catch
                    {
                        theInfo = null;
                    }
                    // A missing file, or one written more than 65 s ago, counts as no active
                    // server. Example: written at 12:00:00 and checked at 12:01:06 shows inactive.
                    // The 65 s limit leaves a margin over the writer's 60-second cadence.
                    if (theInfo == null || !theInfo.Exists || theInfo.LastWriteTime < DateTime.Now.Add(-TimeSpan.FromSeconds(65)))
                    {
                        buttonStatus.Checked = false;
                        buttonStatus.Image = AlarmManagementSystem.Properties.Resources.inactiveserver16;
                        buttonStatus.Tooltip = AlarmManagementSystem.Properties.Resources.AMSInactive;
                    }
                    else // active
                    {
                        // The file text becomes the button tooltip. If reading fails, the button
                        // still shows active but with an empty tooltip.
                        string status = string.Empty;
                        try
                        {
                            StreamReader strm = new StreamReader(file);
                            status = strm.ReadToEnd();
                            strm.Close();
                            strm.Dispose();
                        }
                        catch { }
                        buttonStatus.Checked = true;
                        buttonStatus.Image = AlarmManagementSystem.Properties.Resources.activeserver16;
                        buttonStatus.Tooltip = status;
                    }
                    buttonStatus.Enabled = true;
                }
                else
                {
                    buttonStatus.Enabled = false;
                    buttonStatus.Image = AlarmManagementSystem.Properties.Resources.blank16;
                    buttonStatus.Tooltip = "";
                }
            }

            if (CalendarMode == 0)
            {
                // In dualized setups the master notifier is checked at second 35 of each minute,
                // and once right after the server starts.
                if (now.Second == 35 || serverStartedTick)
                {
                    if (Configuration.getRegistryUseDualized() && AMSEngine.IsEngineActive() && DualServer != null)
                    {
                        DualServer.checkIfMasterNotifierIsUp();
                    }
                }

            }

            // send operator reminder message once every hour (or every half hour).
            if (AMSConfig.SendMessageOnDutyStart && !AMSEngine.SendOperatorMessages)
            {
                // The operator reminder flag is set only at hh:00:00 and hh:30:00 while the engine
                // is active. The outer check skips this while a previous request is still pending.
                if (now.Minute == 0 || now.Minute == 30)
                {
                    if (now.Second == 0)
                    {
                        if (AMSEngine != null && AMSEngine.IsEngineActive())
                            AMSEngine.SendOperatorMessages = true;
                    }
                }
            }

            // The daily message is requested at the configured hour and minute, second 0. It needs
            // a global operator to be configured and is not requested again while a previous
            // request is pending.
            if (AMSConfig.SendDailyMessage && !AMSEngine.SendDailyMessage && AMSEngine.IsEngineActive() && AMSConfig.GlobalOperator != null)
            {
                if (now.Hour == AMSConfig.DailyMessageTime.Hour)
                {
                    if (now.Minute == AMSConfig.DailyMessageTime.Minute && now.Second == 0)
                    {
                        AMSEngine.SendDailyMessage = true;
                    }
                }
            }
            // The operator daily message follows the same timing rule but does not require a
            // global operator.
            if (AMSConfig.SendDailyMessageOp && !AMSEngine.SendDailyMessageOp && AMSEngine.IsEngineActive())
            {
                if (now.Hour == AMSConfig.DailyMessageTimeOp.Hour)
                {
                    if (now.Minute == AMSConfig.DailyMessageTimeOp.Minute && now.Second == 0)
                    {
                        AMSEngine.SendDailyMessageOp = true;
                    }
                }
            }
            #endregion
            // On a date change, the view moves forward only if it was showing the period that
            // contained the old date. For example, a 7-day view starting Monday the 1st, with the
            // old date Sunday the 7th, moves to Monday the 8th.
            if (dateToday.Date != now.Date) //when date changes, change view to new period when currently showing latest period
            {
                if (button1Day.Checked || button3Days.Checked || button5Days.Checked)
                {
                    if (dayView1.StartDate.Date == dateToday.Date)
                    {
                        dayView1.StartDate = dayView1.StartDate.AddDays(1);
                    }
                }
                else if (button7Days.Checked || button14days.Checked)
                {
                    if (dayView1.StartDate.Date.AddDays(6) == dateToday.Date)
                    {
                        dayView1.StartDate = dayView1.StartDate.AddDays(7);
                    }
                }
                else if (buttonMonth.Checked)
                {
                    if (dayView1.StartDate.Date.AddDays(6) == dateToday.Date)
                    {
                        dayView1.StartDate = dayView1.StartDate.AddDays(7);
                    }
                }
                dayView1.Invalidate();
                updateDaterangeLabel();
            }
            // These values are stored for the next tick's comparisons. Clearing the two flags
            // makes each of them force exactly one extra run.
            dateToday = now.Date;
            dateMinute = now.Minute;
            firstTimerTick = false;
            serverStartedTick = false;
        }

        /// <summary>
        /// The appointment under mousePoint may be an occurrence with a parent. The method climbs
        /// at most two AppointmentDaddy levels and takes the times, operators and filters from the
        /// top one it reaches.
        /// </summary>
        private void dayviewShowToolTip()
        {
            Calendar.Appointment activeapp = dayView1.GetAppointmentAt(mousePoint.X, mousePoint.Y);

            if (activeapp != null && !toolTip1.Active)
            {
                TimeSpan len = new TimeSpan(activeapp.EndDate.Ticks - activeapp.StartDate.Ticks);

                if (activeapp.AppointmentDaddy != null)
                {
                    if (activeapp.AppointmentDaddy.AppointmentDaddy != null)
                    {
                        len = new TimeSpan(activeapp.AppointmentDaddy.AppointmentDaddy.EndDate.Ticks - activeapp.AppointmentDaddy.AppointmentDaddy.StartDate.Ticks);
                        activeapp = activeapp.AppointmentDaddy.AppointmentDaddy;
                    }
                    else
                    {
                        len = new TimeSpan(activeapp.AppointmentDaddy.EndDate.Ticks - activeapp.AppointmentDaddy.StartDate.Ticks);
                        activeapp = activeapp.AppointmentDaddy;
                    }
                }
                // Shows stored end times at :59 or :29 as whole or half hours. For example
                // 08:00–16:59 is 8h59m, which becomes 9h and is shown as "(9 hours)". TotalHours
                // is cast to float, so 7h30m shows as 7.5.
                if (len.Minutes == 59 || len.Minutes == 29)
                {
                    len = len.Add(TimeSpan.FromMinutes(1));
                }

                string thetext = "";
                thetext = activeapp.StartDate.ToShortTimeString();
                thetext += "-" + activeapp.EndDate.ToShortTimeString();
                thetext = thetext + " (" + (float)len.TotalHours + AlarmManagementSystem.Properties.Resources._hours + ")";

                if (activeapp.OperatorNames != null && activeapp.OperatorNames.Count > 0)
                {
                    thetext = thetext + "\n" + AlarmManagementSystem.Properties.Resources.Operators + ":";
                }
                // o indexes OperatorTypes in step with the OperatorNames loop. The two lists are
                // read as parallel lists in the same order.
                int o = 0;
                if (activeapp.OperatorNames != null)
                {
                    foreach (string op in activeapp.OperatorNames)
                    {
                        string type = AlarmManagementSystem.Properties.Resources.Primary;
                        if (activeapp.OperatorTypes[o] == OperatorType.Backup)
                        {
                            type = AlarmManagementSystem.Properties.Resources.Backup;
                        }
                        else if (activeapp.OperatorTypes[o] == OperatorType.Reference)
                        {
                            type = AlarmManagementSystem.Properties.Resources.Reference;
                        }
                        thetext = thetext + "\n" + op + " (" + type + ")";
                        o++;
                    }
                }

                if (activeapp.Filters != null && activeapp.Filters.Count > 0)
                {
                    foreach (Calendar.Filter f in activeapp.Filters)
                    {
                        thetext = thetext + "\n" + AlarmManagementSystem.Properties.Resources.Filter + ": " + f.Name;
                        thetext = thetext + "\n" + f.FilterString;
                    }
                }
                // The group line lists filter names separated by commas, then trims the trailing
                // comma and adds a period, for example " - A, B.". An empty group shows the none
                // text. The names are read from getGroupByName using the appointment's
                // FilterGroupName.
                if (activeapp.FilterGroup != null)
                {
                    thetext = thetext + "\n" + AlarmManagementSystem.Properties.Resources.Group_ + " " + activeapp.FilterGroup.Name + "\n -";
                    if (activeapp.FilterGroup.Filters.Count > 0)
                    {
                        foreach (Calendar.Filter f in getGroupByName(activeapp.FilterGroupName).Filters)
                        {
                            thetext = thetext + " " + f.Name + ",";
                        }
                    }
                    else
                    {
                        thetext = thetext + " " + AlarmManagementSystem.Properties.Resources._none_ + ",";
                    }
                    thetext = thetext.TrimEnd(new char[] { ',' });
                    thetext += ".";
                }

                toolTip1.Active = true;
                toolTip1.ShowAlways = false;
                toolTip1.ToolTipTitle = activeapp.Title.ToString();
                toolTip1.SetToolTip(dayView1, thetext);
                // The tooltip shows 20 px left of and below the pointer for 10 seconds. Setting
                // Active lets the tick handler hide it once the pointer moves.
                toolTip1.Show(thetext, dayView1, mousePoint.X - 20, mousePoint.Y + 20, 10000);
            }
        }

        #endregion

        #region Overview tab
        /// <summary>
        /// The clipboard holds a newly constructed Appointment made from the selection, not the
        /// selection object itself.
        /// </summary>
        private void buttonCopy_Click(object sender, EventArgs e)
        {
            if (dayView1.SelectedAppointment != null)
            {
                ClipAppointment = new Appointment(dayView1.SelectedAppointment);
            }
        }

        /// <summary>
        /// Locked and recurring appointments need a Yes answer before they are cut. Each No returns
        /// without changing anything. After confirmation the appointment is clipped, removed from
        /// AMSAppointments, and the configuration is marked dirty.
        /// </summary>
        private void buttonCut_Click(object sender, EventArgs e)
        {
            if (dayView1.SelectedAppointment != null)
            {
                if (dayView1.SelectedAppointment.Locked)
                {
                    if ((MessageBoxEx.Show(AlarmManagementSystem.Properties.Resources.CutPlanWarning + "\n\n" + AlarmManagementSystem.Properties.Resources.CutPlan, "Notifier", MessageBoxButtons.YesNo, MessageBoxIcon.Question)).Equals(DialogResult.No))
                    {
                        return;
                    }
                }
                if (dayView1.SelectedAppointment.m_Recurrence != null)
                {
                    if ((MessageBoxEx.Show(AlarmManagementSystem.Properties.Resources.CutRecurPlanWarning + "\n\n" + AlarmManagementSystem.Properties.Resources.CutPlan, "Notifier", MessageBoxButtons.YesNo, MessageBoxIcon.Question)).Equals(DialogResult.No))
                    {
                        return;
                    }
                }
                ClipAppointment = new Appointment(dayView1.SelectedAppointment);
                AMSAppointments.Remove(dayView1.SelectedAppointment);
                dayView1.Invalidate();
                Configuration.IsDirty = true;
            }
        }

        private void buttonPaste_Click(object sender, EventArgs e)
        {
            if (ClipAppointment != null)
            {
                Appointment app;

                // If the clipped item is an occurrence with a parent, the parent becomes the
                // template. This carries its recurrence into the pasted copy.
                if (ClipAppointment.AppointmentDaddy != null)
                {
                    app = new Appointment(ClipAppointment.AppointmentDaddy);
                }
                else
                {
                    app = new Appointment(ClipAppointment);
                }
                if (app.m_Recurrence != null)
                {
                    app.m_Recurrence.RangeStartDate = this.dayView1.SelectionStart.Date;
                }

                // The duration comes from the clipped item itself, even when the parent was used
                // as the template.
                long length = ClipAppointment.EndDate.Ticks - ClipAppointment.StartDate.Ticks;

                app.StartDate = dayView1.SelectionStart;
                app.EndDate = dayView1.SelectionStart.AddTicks(length);
                if (app.EndDate.Hour != 23 && app.EndDate.Minute != 59 && (app.EndDate.Minute == 29 || app.EndDate.Minute == 59))
                {
                    app.EndDate = app.EndDate.AddMinutes(1);
                }

                // Example: a clipped 10:00–18:00 pasted at 20:00 would end at 04:00 the next day.
                // Because the original did not end on the following day, the end is clamped to
                // 23:59 of the start day (1439 minutes after midnight).
                if (ClipAppointment.StartDate.Date.AddDays(1) != ClipAppointment.EndDate.Date && app.EndDate.DayOfYear != app.StartDate.DayOfYear)
                {
                    //one day long appointment
                    app.EndDate = app.StartDate.Date.AddMinutes(1439);
                }

                if (app.m_Recurrence != null)
                {
                    app.m_Recurrence.RangeStartDate = app.m_Recurrence.RangeStartDate.Add(app.StartDate.Date - app.m_Recurrence.RangeStartDate.Date);
                    // The recurrence keeps the clipped range length. For example, a clipped range
                    // from the 1st to the 31st pasted on the 10th runs 30 days from the 10th.
                    app.m_Recurrence.RangeEndDate = app.m_Recurrence.RangeStartDate.Add(ClipAppointment.m_Recurrence.RangeEndDate - ClipAppointment.m_Recurrence.RangeStartDate);
                    // For time-based recurrence ranges with a real start time, the appointment
                    // start moves to midnight of the selected day.
                    if (ClipAppointment.m_Recurrence.RangeType == Recurrence.Range.Time && ClipAppointment.m_Recurrence.RangeStartTime != TimeSpan.MinValue && ClipAppointment.m_Recurrence.RangeStartTime != TimeSpan.Zero)
                    {
                        app.StartDate = this.dayView1.SelectionStart.Date;
                    }
                }

                // The pasted appointment is tied to the calendar period currently shown. It is
                // then selected so the selected-item context menu applies to it.
                app.InCalendar = getCurrentPeriod();

                AMSAppointments.Add(app);
                dayView1.SelectedAppointment = app;
                dayView1.ContextMenuStrip = contextMenuSeleted;
                dayView1.Invalidate();
                Configuration.IsDirty = true;
            }
        }

        /// <summary>
        /// The recurrence is always edited on the parent when the selection is an occurrence. If
        /// there is none, a temporary Recurrence is created so the form has something to edit.
        /// </summary>
        private void buttonRecurrence_Click(object sender, EventArgs e)
        {
            toolTip1.Active = false;
            if (dayView1.SelectedAppointment != null)
            {
                Calendar.Appointment currentApp = dayView1.SelectedAppointment;
                if (dayView1.SelectedAppointment.AppointmentDaddy != null)
                {
                    currentApp = dayView1.SelectedAppointment.AppointmentDaddy;
                }
                bool cameFromNoRecur = false;
                if (currentApp.m_Recurrence == null)
                {
                    cameFromNoRecur = true;
                    currentApp.m_Recurrence = new Recurrence(dayView1.SelectedAppointment.StartDate);
                }
                RecurrenceForm f = new RecurrenceForm(ref currentApp);
                DialogResult dr = f.ShowDialog();
                // OK keeps the edits. No removes recurrence entirely. Cancel discards only a
                // recurrence created just for this dialog and leaves an existing one untouched.
                switch (dr)
                {
                    case DialogResult.OK:
                        break;
                    case DialogResult.No:
                        currentApp.m_Recurrence = null;
                        break;
                    case DialogResult.Cancel:
                        if (cameFromNoRecur)
                        {
                            currentApp.m_Recurrence = null;
                        }
                        break;

                }
            }
            dayView1.Invalidate();

        }

        /// <summary>
        /// After the modal filter editor closes, every filter-dependent view is refreshed. The
        /// configuration is marked dirty whatever the user did in the editor.
        /// </summary>
        private void buttonEditFilter_Click(object sender, EventArgs e)
        {
            FilterForm f = new FilterForm(ref AMSFilters, ref AMSOperators, ref IGSS_Servers);
            f.Cfg = AMSConfig;
            f.TheGroups = AMSFilterGroups;
            f.ShowDialog();
            Configuration.IsDirty = true;
            UpdateFilterDropDowns();
            UpdateGroupDropDowns();
            updateButtonItems();
            dayView1.Invalidate();
            updatePanelOverviewItems();
            panelOverview.Invalidate();
            panelObjectAMS_Click(null, null);
        }

        private void buttonItemFilter_Click(object sender, EventArgs e)
        {
            // The sender's string form is matched against filter names, and the first match is
            // added to the selection. With no match nothing is added, but the configuration is
            // still marked dirty.
            string name = sender.ToString();
            if (dayView1.SelectedAppointment != null)
            {
                Calendar.Filter f = null;
                foreach (Calendar.Filter fi in AMSFilters)
                {
                    if (fi.Name.Equals(name))
                    {
                        f = fi;
                        break;
                    }
                }
                if (f != null)
                {
                    dayView1.SelectedAppointment.addFilter(f);
                }
                updateButtonItems();
                Configuration.IsDirty = true;
                dayView1.Invalidate();
            }

        }

        private void buttonItemDeleteOperator_Click(object sender, EventArgs e)
        {
            deleteOperator(sender.ToString(), OperatorType.Primary);
        }

        private void buttonItemDeleteBackup_Click(object sender, EventArgs e)
        {
            deleteOperator(sender.ToString(), OperatorType.Backup);
        }

        private void buttonItemDeleteReference_Click(object sender, EventArgs e)
        {
            deleteOperator(sender.ToString(), OperatorType.Reference);
        }

        /// <summary>
        /// Removes the first operator that has both the given name and type, so the same person
        /// listed as primary and backup keeps the other entry. o is the position shared by
        /// Operators and OperatorTypes. The loop breaks because removeOperator changes the list
        /// being enumerated. The configuration is marked dirty even when nothing matched.
        /// </summary>
        private void deleteOperator(string operatorName, OperatorType operatorType)
        {
            if (dayView1.SelectedAppointment != null)
            {
                int o = 0;
                foreach (Calendar.Operator op in dayView1.SelectedAppointment.Operators)
                {
                    if (op.Name.Equals(operatorName) && dayView1.SelectedAppointment.OperatorTypes[o].Equals(operatorType))
                    {
                        dayView1.SelectedAppointment.removeOperator(o);
                        break;
                    }
                    o++;
                }
                Configuration.IsDirty = true;
                updateButtonItems();
                dayView1.Invalidate();
            }
        }

        private void buttonItemDeleteFilter_Click(object sender, EventArgs e)
        {
            string name = sender.ToString();
            if (dayView1.SelectedAppointment != null)
            {
                // The loop breaks after the first removal because removeFilter changes the
                // collection being enumerated. Only one filter with a given name is removed per
                // click.
                foreach (Calendar.Filter f in dayView1.SelectedAppointment.Filters)
                {
                    if (f.Name.Equals(name))
                    {
                        dayView1.SelectedAppointment.removeFilter(f);
                        break;
                    }
                }
                Configuration.IsDirty = true;
                updateButtonItems();
                dayView1.Invalidate();
            }
        }

        /// <summary>
        /// Sets the ribbon commands for the selected appointment. An occurrence with a parent
        /// cannot be cut or have filters added or removed. Paste is disabled while an appointment
        /// is selected. The delete submenus are then rebuilt, and each item is wired to the handler
        /// that removes it by its string form.
        /// </summary>
        private void updateButtonItems()
        {
            if (dayView1.SelectedAppointment != null)
            {
                //Filters
                if (dayView1.SelectedAppointment.Filters.Count > 0 && dayView1.SelectedAppointment.AppointmentDaddy == null)
                {
                    buttonDeleteFilter.Enabled = true;
                }
                else
                {
                    buttonDeleteFilter.Enabled = false;
                }
                if (AMSFilters.Count > 0 && dayView1.SelectedAppointment.AppointmentDaddy == null)
                {
                    buttonAddFilter.Enabled = true;
                }
                else
                {
                    buttonAddFilter.Enabled = false;
                }

                buttonCycleAlarms.Checked = dayView1.SelectedAppointment.CycleAlarms;


                //FilterGroup
                if (dayView1.SelectedAppointment.FilterGroup == null)
                {
                    buttomRemoveGroup.Enabled = false;
                    if (AMSFilterGroups.Count > 0)
                    {
                        buttonAddGroup.Enabled = true;
                    }
                }
                else
                {
                    buttomRemoveGroup.Enabled = true;
                    buttonAddGroup.Enabled = false;
                }

                buttonCopy.Enabled = true;
                buttonPaste.Enabled = false;
                if (dayView1.SelectedAppointment.AppointmentDaddy == null)
                {
                    buttonCut.Enabled = true;
                }
                else
                {
                    buttonCut.Enabled = false;
                }


                #region Filters
                //Filters

                buttonDeleteFilter.SubItems.Clear();
                // Each filter gets a submenu item with image 2. Clicking it calls
                // buttonItemDeleteFilter_Click with that item as sender.
                int i = 0;
                ButtonItem[] subItem = new ButtonItem[dayView1.SelectedAppointment.Filters.Count];
                foreach (Calendar.Filter f in dayView1.SelectedAppointment.Filters)
                {
                    subItem[i] = new ButtonItem(f.ToString(), f.Name);
                    subItem[i].Image = imageList1.Images[2];
                    subItem[i].Click += new System.EventHandler(buttonItemDeleteFilter_Click);
                    buttonDeleteFilter.SubItems.Add(subItem[i]);
                    i++;
                }

                buttonDeleteFilter.RecalcSize();
                ribbonFilters.RecalcLayout();
                #endregion
                #region Operators                
                //Operators
                if (dayView1.SelectedAppointment.Operators.Count > 0 && dayView1.SelectedAppointment.AppointmentDaddy == null)
                {
                    buttonDeleteOperator.Enabled = true;
                }
                else
                {
                    buttonDeleteOperator.Enabled = false;
                }

                buttonDeleteOperator.SubItems.Clear();
                i = 0;
                // OperatorTypes[i] decides each item's image and handler: primary uses 7, backup 8
                // and reference 9. An operator of any other type gets an item with no click
                // handler.
                ButtonItem[] subItemO = new ButtonItem[dayView1.SelectedAppointment.Operators.Count];
                foreach (Calendar.Operator op in dayView1.SelectedAppointment.Operators)
                {
                    subItemO[i] = new ButtonItem(op.ToString(), op.Name);
                    if (dayView1.SelectedAppointment.OperatorTypes[i].Equals(OperatorType.Primary))
                    {
                        subItemO[i].Image = imageList1.Images[7];
                        subItemO[i].Click += new System.EventHandler(buttonItemDeleteOperator_Click);
                    }
                    else if (dayView1.SelectedAppointment.OperatorTypes[i].Equals(OperatorType.Backup))
                    {
                        subItemO[i].Image = imageList1.Images[8];
                        subItemO[i].Click += new System.EventHandler(buttonItemDeleteBackup_Click);
                    }
                    else if (dayView1.SelectedAppointment.OperatorTypes[i].Equals(OperatorType.Reference))
                    {
                        subItemO[i].Image = imageList1.Images[9];
                        subItemO[i].Click += new System.EventHandler(buttonItemDeleteReference_Click);
                    }

                    buttonDeleteOperator.SubItems.Add(subItemO[i]);
                    i++;
                }
                // The submenus and panels are resized after rebuilding so the new items are laid
                // out correctly.
                buttonDeleteOperator.RecalcSize();
                ribbonOperators.RecalcLayout();
                ribbonPanel1.PerformLayout();
                #endregion
            }
        }
        #endregion
    }
}
