/*
 * Loads a serialized configuration file into the form, starts and stops the monitoring engine,
 * guards shutdown, and receives engine callbacks that update the log box and the alarm grids.
 * OpenFile opens the file, or a copy kept in the application data folder when opening fails. It
 * deserializes the XML, refreshes that copy after a normal load, and resolves the names stored in
 * the data back to object references before redrawing the panels. The callbacks share one pattern:
 * when called off the UI thread, each re-posts itself through BeginInvoke and returns. SMS rows
 * are tied to their alarms by the id in cell 8, which the update and remove handlers search for.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Drawing;
using Calendar;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using IGSS;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar;
using Microsoft.Win32;
using AlarmManagementSystem.Properties;

namespace AlarmManagementSystem
{
    public partial class MainForm
    {
        #region Properties

        /// <summary>
        /// Shared by every form instance and only assigned inside this class; addLogEntry writes
        /// each accepted message to it.
        /// </summary>
        public static dbglog Log { get; private set; }
        #endregion Properties


        /// <summary>
        /// Runs in phases: open the chosen file or fall back to its backup, deserialize, refresh
        /// the backup, record the path, rebind named references, then redraw the UI. Any failure
        /// before deserialization finishes returns early, so the previous AMSConfig and lists stay
        /// in place. When loadingUpdate is set, the live alarm lists and grids are kept and the
        /// engine-active check is skipped.
        /// </summary>
        private void OpenFile(string fileLocation)
        {
            // Mono's dialogs give '/' paths; the code splits paths at '\\' (MONO_IOMAP maps them back)
            fileLocation = fileLocation.Replace('/', '\\');
            // A normal open is refused while monitoring runs, because the engine is working on the
            // current configuration. An update reload passes through.
            if (!loadingUpdate && AMSEngine.IsEngineActive())
            {
                MessageBoxEx.Show(Properties.Resources.ConfNotWhileActive,
                              Properties.Resources.MonitorActive,
                              MessageBoxButtons.OK,
                              MessageBoxIcon.Asterisk);
                return;
            }

            // The serializer is built from the runtime type of the current AMSConfig, so AMSConfig
            // must already hold an instance.
            XmlSerializer mySerializer = new XmlSerializer(AMSConfig.GetType());
            Stream myFileStream = null;
            string openFilePath = "";
            bool tryBackup = false;

            // Cleared on every call so that a backup flag from an earlier load does not carry
            // over.
            backupLoaded = false;

            try
            {
                if (loadingUpdate)
                {
                    // Counts open attempts for update reloads; the generic catch below uses it to
                    // cap retries.
                    loadingUpdateCount++;
                }
                myFileStream = new FileStream(fileLocation, FileMode.Open, FileAccess.Read, FileShare.Read); 
                openFilePath = fileLocation;
            }
            catch (FileNotFoundException ex)
            {
                // The dialog is suppressed when the registry auto-load setting is on, so an
                // unattended start does not block. The log entry is written either way.
                if (Configuration.getRegistryAutoLoad() == false)
                {
                    MessageBoxEx.Show("'" + 
                                  fileLocation +
                                  "'" +
                                  Properties.Resources._couldNotBeFound_ +
                                  Properties.Resources.CheckSpellingLocation 
                                  + "\n\n" +
                                  Properties.Resources.IfTryOpenList,
                                  "Notifier",
                                  MessageBoxButtons.OK,
                                  MessageBoxIcon.Warning);
                }
                addLogEntry(Properties.Resources.FileOpenError + " " + ex.Message, null);
                // A missing file is not retried; the code goes straight to the backup copy.
                tryBackup = true;
                }
            catch (DirectoryNotFoundException ex)
            {
                if (Configuration.getRegistryAutoLoad() == false)
                {
                    MessageBoxEx.Show("'" +
                                  fileLocation +
                                  "'" +
                                  Properties.Resources._couldNotBeFound_ +
                                  Properties.Resources.CheckSpellingLocation
                                  + "\n\n" +
                                  Properties.Resources.IfTryOpenList,
                                  "Notifier",
                                  MessageBoxButtons.OK,
                                  MessageBoxIcon.Warning);
                }
                addLogEntry(Properties.Resources.FileOpenError + " " + ex.Message, null);
                tryBackup = true;
            }
            catch (Exception ex)
            {
                // During an update reload another process may still hold the file, so the code
                // waits 500 ms and calls itself again. The counter rises before each open, so at
                // most 10 opens are made, for example counts 1 through 10, with the 10th failure
                // falling through. The outer call then returns at once, because the recursive call
                // has already finished the load.
                if (loadingUpdate && loadingUpdateCount < 10)
                {
                    Thread.Sleep(500);
                    if(myFileStream != null) myFileStream.Close();
                    OpenFile(fileLocation);
                    return;
                }
                if (Configuration.getRegistryAutoLoad() == false)
                {
                    MessageBoxEx.Show(Resources.ConfNoAccess, "Notifier", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                addLogEntry(Properties.Resources.FileOpenError + " " + ex.Message, null);
                if (myFileStream != null)
                    myFileStream.Close();
                tryBackup = true;
            }
            // Reset once the open phase ends so that the next update reload starts with a fresh
            // retry budget.
            loadingUpdateCount = 0;

            try
            {
                if(tryBackup == true)
                {
                    // The backup name is derived from the file name. For C:\cfg\plant.ams the last
                    // backslash is at 6 and the dot at 12, so Substring(6, 6) gives \plant,
                    // keeping the leading backslash as the separator. The backup path is the
                    // application data folder plus \plantbackup.
                    string file = fileLocation;
                    int fileFolderIndex = file.LastIndexOf('\\');
                    int fileExtIndex = file.LastIndexOf('.');
                    if (fileFolderIndex < fileExtIndex)
                    {
                        file = file.Substring(fileFolderIndex, fileExtIndex - fileFolderIndex);
                    }
                    string backupPath = Configuration.MakeAMSApplicationDataDirectory() + file + "backup";
                    myFileStream = new FileStream(backupPath, FileMode.Open, FileAccess.Read, FileShare.Read);
                    openFilePath = backupPath;
                    addLogEntry(Properties.Resources.LoadingBackup, null);
                    // Marks this load as coming from the backup. That later skips refreshing the
                    // backup, adds "(Backup Conf)" style text to the title and logs that
                    // subscription cannot work.
                    backupLoaded = true;
                }
            }
            catch(Exception ex)
            {
                MessageBoxEx.Show(Resources.BackupFileNotFound, "Notifier", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                addLogEntry(Properties.Resources.FileOpenError + " " + ex.Message, null);
                // With neither the file nor its backup readable, the method stops before touching
                // AMSConfig.
                return;
            }
            if (myFileStream == null) return;
            try
            {
                // DTDs are ignored and no resolver is given, so the reader neither processes
                // DOCTYPE declarations nor fetches external resources while parsing.
                XmlReader xmlReader = XmlReader.Create(myFileStream, new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null });
                AMSConfig = (Configuration)mySerializer.Deserialize(xmlReader);
                FileInfo fi = new FileInfo(openFilePath);
                // Takes the write time of the file actually read, which is the backup when one was
                // loaded. The subscribe block below can replace it with the original file's time.
                Configuration.lastSaved = fi.LastWriteTime;
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show(ex.Message, "Notifier", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                addLogEntry(Properties.Resources.FileOpenError + " " + ex.Message, null);
                AMSLog.logException(default(SEVERITY), ex, "Couldn't open file: " + fileLocation);
                return;
            }
            finally
            {
                // Runs on success and on failure alike, so the file handle is released even when
                // deserialization throws.
                myFileStream.Close();
            }

            // Backup
            if (!backupLoaded)
            {
                // Same name derivation as the backup lookup above, so the copy written here is the
                // file that a later failed open will find.
                string path = fileLocation;
                string file = fileLocation;
                int fileFolderIndex = file.LastIndexOf('\\');
                int fileExtIndex = file.LastIndexOf('.');
                if(fileFolderIndex < fileExtIndex)
                {
                    file = file.Substring(fileFolderIndex, fileExtIndex - fileFolderIndex);
                }
                try
                {
                    string backupPath = Configuration.MakeAMSApplicationDataDirectory() + file + "backup";
                    // The old backup is deleted first because File.Copy without the overwrite flag
                    // throws when the target exists. File.Delete does not throw for a missing
                    // file, so a first-ever backup also works.
                    System.IO.File.Delete(backupPath);
                    System.IO.File.Copy(path, backupPath);
                    // A failed backup is only logged; the configuration that was just read is
                    // still used.
                    System.Console.WriteLine("Backup completed.");
                }
                catch (Exception ex)
                {
                    addLogEntry("Failed to created backup file in Application Data folder.", null);
                    AMSLog.logEvent(SEVERITY.ERROR, 0, "Failed to created backup file in Application Data folder.");
                    System.Console.WriteLine(ex.Message);
                }
            }
            // The fresh load has no unsaved edits. CurrentFile and the folder come from
            // fileLocation, not the backup path, so later saves and the registry still point at
            // the original location. For C:\cfg\plant.ams they become plant.ams and C:\cfg.
            Configuration.IsDirty = false;
            AMSConfig.CurrentFile = fileLocation.Substring(fileLocation.LastIndexOf("\\") + 1);
            AMSConfig.setCurrentFolder(fileLocation.Substring(0, fileLocation.LastIndexOf("\\")));
            AMSConfig.setRegistryFilePath(fileLocation);

            // DualMode
            if(Configuration.getRegistrySubscribe())
            {
                string path = fileLocation;
                // For subscribe mode the timestamp comes from the original file when it exists,
                // even if the backup was read.
                if(File.Exists(path))
                {
                    FileInfo fi = new FileInfo(path);
                    Configuration.lastSaved = fi.LastWriteTime;
                }

                // A backup load means the shared file could not be read, so the log tells the user
                // that subscription cannot work until the file is shared and the program
                // restarted.
                if(backupLoaded)
                {
                    addLogEntry(Properties.Resources.CannotSubscribe, null);
                    addLogEntry(Resources.NoSharedAccess + ": " + AMSConfig.getCurrentFolder() + "\\" + AMSConfig.CurrentFile, null);
                    addLogEntry(Resources.PleaseRestartWhenShared, null);
                }
            }


            // The form keeps its own references to the deserialized lists; the binding loops below
            // fill in object links on these same instances.
            AMSAppointments = AMSConfig.AMSAppointments;
            AMSOperators    = AMSConfig.AMSOperators;
            AMSFilters      = AMSConfig.AMSFilters;
            AMSFilterGroups = AMSConfig.AMSFilterGroups;
            AMSCalendars    = AMSConfig.AmsCalendars;
            AMSCalendarSets = AMSConfig.AmsCalendarSetups;
            IGSS_Servers    = AMSConfig.IgssServers;
            AMSSpecialDates = AMSConfig.SpecialDates;
            // global

            if (AMSConfig.GlobalFilterName.Length > 0)
            {
                // Deserialization restores only names, so each reference is looked up again here.
                // The filter and group lists were assigned just above and must be in place before
                // these lookups run.
                AMSConfig.GlobalFilter = getFilterByName(AMSConfig.GlobalFilterName);
            }
            if (AMSConfig.GlobalFilterGroupName.Length > 0)
            {
                AMSConfig.GlobalFilterGroup = getGroupByName(AMSConfig.GlobalFilterGroupName);
            }

            // Appointments
            DayAppointments.Clear();

            // Without the SMS license the verified-sender list is forced on and emptied.
            if (!Configuration.licenseSMSs)
            {
                AMSConfig.UseVerifiedSenderList = true;
                AMSConfig.VerifiedSenders.Clear();
            }

            // bind groups
            foreach (FilterGroup fg in AMSFilterGroups)
            {
                // Filter names that no longer match a filter are dropped from the group. After a
                // removal the index steps back so that the name shifted into slot i is checked
                // too. For names [A, X, B] with X unknown, X is removed at i = 1, i returns to 0
                // and then 1, and B is checked.
                for (int i = 0; i < fg.FilterNames.Count; i++)
                {
                    string fName = fg.FilterNames[i];

                    Filter f = getFilterByName(fName);
                    if (f != null)
                    {
                        fg.Filters.Add(getFilterByName(fName));
                    }
                    else
                    {
                        fg.FilterNames.Remove(fName);
                        i--;
                    }
                }
            }

            foreach (Appointment a in AMSAppointments)
            {
                // In calendar mode 3 every loaded appointment is made non-movable.
                if (CalendarMode == 3) a.MoveAble = false;
                List<string> ops = a.OperatorNames;
                for (int i = 0; i < ops.Count; i++ )
                {
                    Operator op = getOperatorByName(ops[i]);

                    if (op != null)
                    {
                        a.Operators.Add(op);
                    }
                    else
                    {
                        // The index steps back so that the next name is not skipped. This relies
                        // on removeOperator removing entry i from the same list that ops refers
                        // to.
                        a.removeOperator(i);
                        i--;
                    }
                }
                for (int k = 0; k < a.FilterNames.Count; k++)
                {
                    Filter f = getFilterByName(a.FilterNames[k]);
                    if (f != null)
                    {
                        a.Filters.Add(f);
                    }
                    else
                    {
                        // Unknown filter names are removed from the appointment with the same
                        // step-back pattern used for groups.
                        a.FilterNames.RemoveAt(k);
                        k--;
                    }
                }
                if (a.FilterGroupName != null && a.FilterGroupName.Length > 0) // Should always be
                {
                    a.FilterGroup = getGroupByName(a.FilterGroupName);
                }
                if (a.CalendarName != null && a.CalendarName.Length > 0)
                {
                    // Appointments and special days both hold their calendar by name, and each is
                    // relinked to a calendar object from AMSCalendars.
                    a.InCalendar = getCalendarByName(a.CalendarName);
                }
            }
            foreach (SpecialDay s in AMSSpecialDates)
            {
                if (s.CalendarName != null && s.CalendarName.Length > 0)
                {
                    s.InCalendar = getCalendarByName(s.CalendarName);
                }
            }

            // Bind operators to filters
            foreach (Operator op in AMSOperators)
            {
                // An empty name means no filter or group; otherwise the looked-up object is passed
                // on, and the lookup result may be null.
                if (op.FilterName.Length > 0)
                {
                    Filter namedFilter = getFilterByName(op.FilterName);
                    op.setFilter(namedFilter);
                }
                if (op.GroupName.Length > 0)
                {
                    FilterGroup fg = getGroupByName(op.GroupName);
                    op.setFilterGroup(fg);
                }
            }

            foreach (IGSSServer svr in IGSS_Servers)
            {
                if (svr.FilterName.Length > 0)
                {
                    Filter namedFilter = getFilterByName(svr.FilterName);
                    svr.setFilter(namedFilter);
                }
                if (svr.FilterGroupName.Length > 0)
                {
                    FilterGroup fg = getGroupByName(svr.FilterGroupName);
                    svr.setFilterGroup(fg);
                }
            }
            foreach (CalendarSetup cs in AMSCalendarSets)
            {
                foreach (CalendarState cst in cs.Scheme)
                {
                    // Each scheme state is relinked by PeriodName without a length check, so an
                    // empty or unknown name gets whatever getCalendarByName returns for it.
                    cst.Period = getCalendarByName(cst.PeriodName);
                }
            }

            // SMS commands and the default get and calendar server settings are relinked to server
            // objects by name. This runs after IGSS_Servers is assigned.
            foreach (SmsCommand c in AMSConfig.AmsSmsCommands)
            {
                if (c.ServerName.Length > 0)
                {
                    IGSSServer os = getServerByName(c.ServerName);
                    c.setServer(os);
                }
            }
            if (AMSConfig.DefaultGetServerName != null && AMSConfig.DefaultGetServerName.Length > 0)
            {
                AMSConfig.DefaultGetServer = getServerByName(AMSConfig.DefaultGetServerName);
            }
            if(AMSConfig.CalendarServerName != null && AMSConfig.CalendarServerName.Length > 0)
            {
                AMSConfig.CalendarServer = getServerByName(AMSConfig.CalendarServerName);
            }

            // clear every list and, if not backup, the log text box

            if (!loadingUpdate)
            {
                // A normal open discards the alarms of the previous configuration. An update
                // reload skips this so that live alarms survive.
                AMSAlarms.Clear();
                SmsAlarms.Clear();
                dataGridAlarms.Rows.Clear();
                dataGridViewSmsAlarms.Rows.Clear();
                dataGridViewOpcAlarms.Rows.Clear();
                // After a backup load the log box is left untouched, which keeps the failure
                // messages logged above visible. Slider, recent files and options are also left as
                // they are.
                if (!backupLoaded)
                {
                    tBEventLog.Text = "";
                    sliderItem1.Value = AMSConfig.SliderPosition;
                    updateRecentFileList();
                    updateOptionsFromConfig();
                }
            }
            // Update panel
            dayView1.HalfHourHeight = AMSConfig.HalfHourHeight;
            // The dropdowns, calendar and overview panel are refreshed from the newly bound lists,
            // including after an update reload.
            UpdateOperatorDropDowns();
            updateCalendarFilter();
            UpdateGroupDropDowns();
            UpdateFilterDropDowns();
            updateButtonItems();
            updateCalendarObjects();
            updatePanelOverviewItems();
            panelOverview.Invalidate();
            // Title
            string fileName = AMSConfig.CurrentFile;
            string backup = "";
            if (backupLoaded) backup = "(" + Resources.Backup + " " + Resources.Conf + ")";
            // The .ams extension is dropped for the title, so plant.ams gives plant.
            if (fileName.IndexOf(".ams") > -1)
                fileName = fileName.Substring(0, fileName.IndexOf(".ams"));
            this.Text = fileName + backup +  " - " + Resources.AMS_title + modeToTitle;
            this.UpdateTabAlarmCounters(null, null); // resets title

            // Selects the overview's main object, and the status bar reports the loaded file.
            panelObjectAMS_Click(null, null);
            labelStatusBar.Text = Resources.Conf + " '" + AMSConfig.CurrentFile + "' " + Resources.loaded;

            // Runs last, after the configuration and UI are fully loaded.
            DualizedSetUp();
        }

        /// <summary>
        /// The button's checked state shows whether monitoring runs, so isChecked is the state the
        /// user is asking for. The three activate buttons are kept in step. A sender whose string
        /// is "forceStop" stops without the confirmation dialog.
        /// </summary>
        private void buttonItemActivate_Click(object sender, EventArgs e)
        {
            bool isChecked = !buttonItemActivate.Checked; // is to check
            if (isChecked) //Engine is being forced to start
            {
                serverStartedTick = true;
                buttonItemActivate.Checked = isChecked;
                buttonItemLogActivate.Checked = isChecked;
                buttonItemStatusActivate.Checked = isChecked;

                // The engine gets the current server list and a reset alarm round before starting,
                // so servers edited since the last run are used.
                AMSEngine.TheServers = IGSS_Servers;
                AMSEngine.resetAlarmRound();
                AMSEngine.StartEngine();

                // Demo
                if(Configuration.isDemo)
                {
                    addLogEntry(Resources.LicenseMonitorOneHourStart, null);
                }
                
            }
            else //Engine is being Forced to stop
            {
                bool checkPass = false;
                // An empty registry password means no check is needed. Otherwise the stop goes
                // ahead only when the password dialog returns OK.
                string rp = Configuration.getRegistryRequiredPassword();
                if(rp.Length > 0)
                {
                    RequirePassForm requirePassForm = new RequirePassForm();
                    requirePassForm.labelActionDescription.Text = AlarmManagementSystem.Properties.Resources.AdministrativeStop;
                    RequirePassForm.password = rp;
                    if(requirePassForm.ShowDialog() == DialogResult.OK)
                    {
                        checkPass = true;
                    }
                }
                else
                {
                    checkPass = true;
                }
                if (checkPass)
                {
                    string eventMessage = AlarmManagementSystem.Properties.Resources.MonitorWillStop
                        + "\n\n" +
                        AlarmManagementSystem.Properties.Resources.MonitorWillNotSend
                        + "\n\n" +
                        Resources.StopMonitor
                        + "?";
                    if (sender.ToString().Equals("forceStop") // This means the forced Stop has be authorized, no need to confirm
                        || MessageBoxEx.Show(eventMessage,
                                      Resources.StopMonitor,
                                      MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1)
                                      == DialogResult.Yes)
                    {
                        buttonItemActivate.Checked = isChecked;
                        buttonItemLogActivate.Checked = isChecked;
                        buttonItemStatusActivate.Checked = isChecked;
                        // The icon is switched back on stop only; the start path leaves the images
                        // as they are.
                        buttonItemLogActivate.Image = global::AlarmManagementSystem.Properties.Resources.lightning32;
                        buttonItemStatusActivate.Image = global::AlarmManagementSystem.Properties.Resources.lightning32;
                        buttonItemActivate.Image = global::AlarmManagementSystem.Properties.Resources.lightning32;
                        AMSEngine.StopEngine();

                        //Demo
                        if (sender.ToString().Equals("forceStop"))
                        {
                            addLogEntry(Resources.LicenseMonitorOneHourStop, null); 
                        }
                    }
                }
            }
            // Runs whether or not the stop was confirmed, so the ribbon and overview colors always
            // match the current engine state.
            ribbonCalendar.RecalcLayout();
            ribbonCalendar.Refresh();
            updateOverviewStatusColors();
        }

        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // A running engine thread is aborted, then the form waits one second before reporting
            // the stopped state.
            if (AMSEngine.IsThreadActive())
            {
                AMSEngine.AbortEngine();
                System.Threading.Thread.Sleep(1000);
            }

            // The application's loaded, initialised and active states are each reported as
            // STOPPED.
            comCB.SetAppStatusLoaded(IGSSAPPID.IGSSEVALCID, DRVID.__DI__, APPSTATE.STOPPED);
            comCB.SetAppStatusInitialised(IGSSAPPID.IGSSEVALCID, DRVID.__DI__, IntPtr.Zero, APPSTATE.STOPPED);
            comCB.SetAppStatusActive(IGSSAPPID.IGSSEVALCID, DRVID.__DI__, APPSTATE.STOPPED);
        }
        /// <summary>
        /// Writes a log message, passed as sender, to the logger, the log text box and the status
        /// bar. A call from another thread is re-posted to the UI thread and returns at once. An
        /// identical message repeated within 500 ms is dropped, so a burst of the same error adds
        /// one line.
        /// </summary>
        public void addLogEntry(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                this.BeginInvoke(new EventHandler(addLogEntry), new object[] { sender, e });
                return;
            }

            if (errMessage == sender.ToString() && lastErrMessage.AddMilliseconds(500) > DateTime.Now)
            {
                return;
            }
            errMessage = sender.ToString();
            lastErrMessage = DateTime.Now;
            Log.logEvent(SEVERITY.LOG, LOGLEVEL.NONE,errMessage);
            try
            {
                // The critical region is ended after the try and catch, so it is closed whether
                // the box update succeeds or throws.
                Thread.BeginCriticalRegion();
                /* Remember the place of the caret in the log textbox */
                int cursor = tBEventLog.SelectionStart;
                int length = tBEventLog.SelectionLength;

                /* Remember the our current position in the textbox */
                int firstVisibleCharIndex = tBEventLog.GetCharIndexFromPosition(new Point(7, 6));
                tBEventLog.GetFirstCharIndexOfCurrentLine();

                int firstIndexFromLine = tBEventLog.GetFirstCharIndexFromLine(10000);
                if (firstIndexFromLine > 0)
                {
                    tBEventLog.Text =
                        tBEventLog.Text.Substring(tBEventLog.GetFirstCharIndexFromLine(1000));
                }
                tBEventLog.AppendText(DateTime.Now.ToLongDateString() + " " +
                    DateTime.Now.ToLongTimeString() + " " +
                    sender.ToString() + "\r\n");

                /* Update the label */
                labelStatusBar.Text = sender.ToString();

                /* If the textbox has been interacted with, go back to where it was. */
                if (tBEventLog.Capture || tBEventLog.Focused)
                {
                    if (cursor > 65000)
                    {
                        tBEventLog.SelectionStart = cursor;
                    }
                    else
                    {
                        tBEventLog.SelectionStart = firstVisibleCharIndex;
                    }
                    tBEventLog.ScrollToCaret();
                    tBEventLog.SelectionStart = cursor;
                    tBEventLog.SelectionLength = length;
                }
            }
            catch (Exception)
            {
            
            }
            // Exceptions from the box update are swallowed, so a failing log write never reaches
            // the engine callback that made it.
            Thread.EndCriticalRegion();
        }
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {

            // A forced close only stops the engine and skips every prompt.
            if (masterForceClose)
            {
                AMSEngine.StopEngine();
                return;
            }

            // While monitoring runs, the window is brought forward and the user must confirm; No
            // cancels the close.
            if (buttonItemActivate.Checked)
            {
                if (WindowState == FormWindowState.Minimized)
                {
                    WindowState = System.Windows.Forms.FormWindowState.Normal;
                }
                Focus();
                e.Cancel = MessageBoxEx.Show(AlarmManagementSystem.Properties.Resources.AlarmMonitorActive + "\n\n"
                    + AlarmManagementSystem.Properties.Resources.ContinueShutdown,
                    "Notifier "
                    + AlarmManagementSystem.Properties.Resources.Warning,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Warning)
                    == DialogResult.No;
            }
            string rp = Configuration.getRegistryRequiredPassword();
            // When a password is set and the close has not already been cancelled, the password
            // dialog decides e.Cancel here.
            if (rp.Length > 0 && !e.Cancel)
            {
                e.Cancel = true;
                RequirePassForm requirePassForm = new RequirePassForm();
                requirePassForm.labelActionDescription.Text = AlarmManagementSystem.Properties.Resources.AdministrativeExit;
                RequirePassForm.password = rp;
                if (requirePassForm.ShowDialog() == DialogResult.OK)
                {
                    e.Cancel = false;
                }
            }
            // Only asked when no earlier step cancelled the close. Cancel keeps the form open, Yes
            // saves and stores the path in the registry, and No closes without saving.
            if (Configuration.IsDirty && !e.Cancel)
            {
                if (WindowState == FormWindowState.Minimized)
                {
                    WindowState = System.Windows.Forms.FormWindowState.Normal;
                }
                Focus();
                DialogResult saveChanges = MessageBoxEx.Show(Resources.TheChangesInConf + "\n" +
                    AMSConfig.getCurrentFolder() + "\\" + AMSConfig.CurrentFile + "\n" +
                    Resources.HasNotSaved + "\n\n" + 
                    Resources.SaveBeforeExit, "Notifier - " + Resources.SaveChanges, 
                    MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (saveChanges == DialogResult.Cancel)
                {
                    e.Cancel = true;
                }
                else if (saveChanges == DialogResult.Yes)
                {
                    saveFile(false, false);
                    string filePath = AMSConfig.getCurrentFolder() + "\\" + AMSConfig.CurrentFile;
                    AMSConfig.setRegistryFilePath(filePath);
                }
            }
            // The engine and the TCP server are stopped only when the close actually proceeds.
            if (!e.Cancel)
            {
                AMSEngine.StopEngine();
                if(DualServer != null)
                {
                    DualServer.TcpServerEnd();
                }
            }
            // The toolbar layout is saved even when the close was cancelled. The key path uses
            // only the first character of the product version. The finally block closes the
            // registry key if SetValue throws.
            if (ribbonCalendar.QatLayoutChanged)
            {
                RegistryKey regKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Software\\dalroRa\\" +
                    Application.ProductName + "\\v" + Application.ProductVersion.Substring(0, 1) +
                    ".00.00\\AMS\\Settings");
                try
                {
                    regKey.SetValue("RibbonLayoutQAT", ribbonCalendar.QatLayout);
                }
                finally
                {
                    regKey.Close();
                }
            }
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void buttonItemAddServer_Click(object sender, EventArgs e)
        {
            // The dialog edits the shared server list in place. The configuration is then marked
            // dirty however the dialog was closed, and the overview is redrawn.
            ServerForm form = new ServerForm(IGSS_Servers, AMSFilters, AMSOperators, AMSFilterGroups, null);
            form.ShowDialog();
            Configuration.IsDirty = true;
            updatePanelOverviewItems();
            panelOverview.Invalidate();
            panelObjectAMS_Click(null, null);
        }

        /// <summary>
        /// Adds a row for an SMS alarm passed as sender and keeps the alarm in SmsAlarms for later
        /// updates. The array is sized to the column count, so the grid needs at least 9 columns.
        /// Column 7 stays empty, and column 8 holds ListId, which the update and remove handlers
        /// search for.
        /// </summary>
        public void addSmsAlarmEntry(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                this.BeginInvoke(new EventHandler(addSmsAlarmEntry), new object[] { sender, e });
                return;
            }

            SmsAlarm smsA = (SmsAlarm)sender;
            SmsAlarms.Add(smsA);
            int count = dataGridViewSmsAlarms.ColumnCount;
            string[] str = new string[count];

            // Set Sender
            VerifiedMobile vm = AMSConfig.FindVerifiedMobile(smsA.Sender);
            // A sender found in the verified list is shown as number and tag; otherwise the raw
            // sender is shown.
            if (vm != null)
            {
                str[0] = vm.PhoneNumber + " - " + vm.TagName;
            }
            else
            {
                str[0] = smsA.Sender.ToString();
            }

            // Set Message
            str[1] = smsA.Message;

            // Set Sent Time
            if (smsA.Sent.Year > 1999)
            {
                str[2] = smsA.Sent.ToShortDateString();
                str[3] = smsA.Sent.ToLongTimeString();
            }
            else
            {
                str[2] = "";
                str[3] = "";
            }

            // Acknowledged Time
            if (smsA.Acknowledged.Year > 1999)
            {
                str[4] = smsA.Acknowledged.ToShortDateString();
                str[5] = smsA.Acknowledged.ToLongTimeString();
            }
            else
            {
                str[4] = "";
                str[5] = "";
            }
            // Acknowledged By
            if (smsA.Acknowledger.Length > 0)
            {
                Operator ackOp = findOperatorWithNumber(smsA.Acknowledger);
                if (ackOp != null)
                {
                    str[6] = smsA.Acknowledger.ToString() + " - " + ackOp.Name;
                }
                else if (smsA.Acknowledger == "9999") // hardcoded no-operator acknowledger number for verification
                {
                    str[6] = "Notifier";
                }
                else
                {
                    str[6] = smsA.Acknowledger;
                }
            }

            // Set last cell as id
            str[8] = smsA.ListId.ToString();

            // Add row to table
            dataGridViewSmsAlarms.Rows.Add(str);
            // The row just added is the grid's last row. It is shown in red while the alarm is not
            // acknowledged; updateSmsAlarmEntry sets it back to black.
            DataGridViewCellCollection cells = dataGridViewSmsAlarms.Rows[dataGridViewSmsAlarms.Rows.Count - 1].Cells;
            if (smsA.State != SmsAlarmStates.Acknowledged)
            {
                foreach (DataGridViewCell cell in cells)
                {
                    cell.Style.ForeColor = Color.Red;
                }
            }
        }

        public void updateSmsAlarmEntry(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                this.BeginInvoke(new EventHandler(updateSmsAlarmEntry), new object[] { sender, e });
                return;
            }
            // The sender is the alarm's id as a boxed long. An id not found in SmsAlarms leaves
            // the grid unchanged.
            long smsId = (long)sender;
            SmsAlarm smsA = SmsAlarms.GetById(smsId);
            if (smsA != null)
            {
                foreach (DataGridViewRow row in dataGridViewSmsAlarms.Rows)
                {
                    // Rows are matched on the id text in cell 8, and only the first match is
                    // rewritten.
                    if (row.Cells[8].Value.ToString() == smsId.ToString())
                    {

                        // Set Sender
                        VerifiedMobile vm = AMSConfig.FindVerifiedMobile(smsA.Sender);
                        if (vm != null)
                        {
                            row.Cells[0].Value = vm.PhoneNumber + " - " + vm.TagName;
                        }
                        else
                        {
                            row.Cells[0].Value = smsA.Sender.ToString();
                        }

                        // Set Message
                        row.Cells[1].Value = smsA.Message;

                        // Set Sent Time
                        if (smsA.Sent.Year > 1999)
                        {
                            row.Cells[2].Value = smsA.Sent.ToShortDateString();
                            row.Cells[3].Value = smsA.Sent.ToLongTimeString();
                        }
                        else
                        {
                            row.Cells[2].Value = "";
                            row.Cells[3].Value = "";
                        }
                        // Acknowledged Time
                        if (smsA.Acknowledged.Year > 1999)
                        {
                            row.Cells[4].Value = smsA.Acknowledged.ToShortDateString();
                            row.Cells[5].Value = smsA.Acknowledged.ToLongTimeString();
                        }
                        else
                        {
                            row.Cells[4].Value = "";
                            row.Cells[5].Value = "";
                        }
                        // Acknowledged By
                        if (smsA.Acknowledger.Length > 0)
                        {
                            Operator ackOp = findOperatorWithNumber(smsA.Acknowledger);
                            if (ackOp != null)
                            {
                                row.Cells[6].Value = smsA.Acknowledger.ToString() + " - " + ackOp.Name;
                            }
                            else if (smsA.Acknowledger == "9999") // Verified list is created this number
                            {
                                row.Cells[6].Value = "Notifier";
                            }
                            else
                            {
                                row.Cells[6].Value = smsA.Acknowledger.ToString();
                            }
                        }

                        // Set color back to default
                        foreach (DataGridViewCell cell in row.Cells)
                        {
                            cell.Style.ForeColor = Color.Black;
                        }
                        break;
                    }
                }
            }
        }

        // EventHandler compliant.
        public void removeSmsAlarmEntry(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                this.BeginInvoke(new EventHandler(removeSmsAlarmEntry), new object[] { sender, e });
                return;
            }

            // The sender is a boxed long id. Convert.ToString returns an empty string for a null
            // cell value, so rows without an id are passed over.
            long smsId = (long)sender;
            DataGridViewRow removeRow = null;
            foreach (DataGridViewRow row in dataGridViewSmsAlarms.Rows)
            {
                if (Convert.ToString(row.Cells[8].Value) == smsId.ToString())
                {
                    removeRow = row;
                    break;
                }
            }
            if (removeRow != null)
            {
                dataGridViewSmsAlarms.Rows.Remove(removeRow);
            }
        }

        // EventHandler compliant.
        public void removeAlarmEntry(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                this.BeginInvoke(new EventHandler(removeAlarmEntry), new object[] { sender, e });
                return;
            }

            // Same lookup for the main alarm grid, where the id is in cell 21. A missing id leaves
            // the grid as it is.
            long AMSId = (long)sender;
            DataGridViewRow removeRow = null;
            foreach (DataGridViewRow row in dataGridAlarms.Rows)
            {
                if (row.Cells[21].Value.ToString() == AMSId.ToString())
                {
                    removeRow = row;
                    break;
                }
            }
            if (removeRow != null)
            {
                dataGridAlarms.Rows.Remove(removeRow);
            }
        }

        /// <summary>
        /// Pairs a reply with its pending request by requestId and copies the requester into
        /// replyTo. A reply with no matching request is discarded.
        /// </summary>
        public void addElementEntry(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                this.BeginInvoke(new EventHandler(addElementEntry), new object[] { sender, e });
                return;
            }
            
            ElementInfo eleInf = (ElementInfo) sender;
            if(eleInf == null) return;
            ElementRequest eleReq = ElementRequests.getRequestById(eleInf.requestId);
            if(eleReq != null)
            {
                eleInf.replyTo = eleReq.requestBy;
                ElementInfos.Add(eleInf);
            }
        }
        public void badElementEntry(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                this.BeginInvoke(new EventHandler(badElementEntry), new object[] { sender, e });
                return;
            }

            ElementInfo eleInf = (ElementInfo)sender;
            if (eleInf == null) return;
            // A bad-name reply carries the negated request id, so -5 looks up request 5. The reply
            // then takes the requested name and is flagged as bad before it is queued.
            ElementRequest eleReq = ElementRequests.getRequestById((eleInf.requestId) * -1);
            if (eleReq != null)
            {
                eleInf.replyTo = eleReq.requestBy;
                eleInf.elementName = eleReq.requestName;
                eleInf.badName = true;
                ElementInfos.Add(eleInf);
            }
        }
        /// <summary>
        /// Records a request so that later replies from addElementEntry and badElementEntry can be
        /// matched to it by id; a null sender is ignored.
        /// </summary>
        public void addValueRequest(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                this.BeginInvoke(new EventHandler(addValueRequest), new object[] { sender, e });
                return;
            }
            ElementRequest eleReq = (ElementRequest)sender;
            if (eleReq == null) return;
            ElementRequests.Add(eleReq);
        }
    }


}
