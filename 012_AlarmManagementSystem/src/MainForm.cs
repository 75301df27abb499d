/*
 * Builds the main alarm-planning window and runs the duty calendar shown in it. The constructor
 * first styles the taskbar popup. It then takes the shared collections from the Configuration
 * object and wires the calendar control's events. It fills the half-hour time pickers, reads
 * license options with a demo fallback, and opens an .ams file from the command line or the
 * registry before choosing calendar-only mode or activation. dayView1_ResolveAppointments turns
 * the stored AMSAppointments into the pieces the calendar draws: it splits overnight duties,
 * expands recurrences and filters by calendar and operator. buttonCreatePlan_Click and the
 * selection and move handlers keep those appointments and the date and hour inputs in step, and
 * they mark Configuration.IsDirty.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Media;
using System.Security;
using System.Net.NetworkInformation;
using System.Drawing;
using System.Windows.Forms;


using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using Calendar;
using IGSS;

namespace AlarmManagementSystem
{
	public partial class MainForm : DevComponents.DotNetBar.Office2007RibbonForm
    {
		/// <summary>
		/// Parsed from Program.argumentStrings in the constructor; its runtimeParameterFound()
		/// result is one of the two triggers for automatic activation.
		/// </summary>
		IGSS.Arguments m_appArguments;

        private bool firstBackUpAlert = true;
        private Point mousePoint = new Point(0, 0);
        private int pageToPrint = 1;
        private Point lastmousePoint = new Point(10, 10);
        private DateTime dateToday = DateTime.Now.Date;
        private int dateMinute = DateTime.Now.Minute;
        private bool firstTimerTick = true;
        private DateTime lastChanged = DateTime.Now;
        private DateTime dateSelected = DateTime.MinValue;
        private DateTime lastActiveServerCheck = DateTime.Now.AddSeconds(40);
        private DateTime lastActiveServerWrite = DateTime.Now.AddSeconds(10);
        private DateTime programStarted = DateTime.Now;
        private string currentCalendarSetup = "";
        private string modeToTitle = "";
        /// <summary>
        /// The same list instance is handed to AMSEngine.TheAlarms in the constructor, so the
        /// engine and the form work on one alarm collection.
        /// </summary>
        private AlarmList<ALREC_AMS> AMSAlarms = new AlarmList<ALREC_AMS>();
        private SmsAlarmList<SmsAlarm> SmsAlarms = new SmsAlarmList<SmsAlarm>();
        private ElementInfoList<ElementInfo> ElementInfos = new ElementInfoList<ElementInfo>();
        private ElementRequestList<ElementRequest> ElementRequests = new ElementRequestList<ElementRequest>();
        private string errMessage = string.Empty;
        private DateTime lastErrMessage = DateTime.MinValue;
        private DateTime latestAutoSave = DateTime.Now;
        private DateTime latestCheckChanged = DateTime.Now;
        private bool hasAccessToFolder = true;

        /// <summary>
        /// Order matters here: the controls must exist before they are styled, the configuration
        /// must exist before its collections are read, licenses are read before tab visibility is
        /// decided, and a command-line file is opened before the auto-load check looks at whether
        /// one was given.
        /// </summary>
        public MainForm()
        {
            // Creates the designer controls that every statement below touches, so it has to run
            // first.
            InitializeComponent();

            // The title and content rectangles and the close-button point below are pixel
            // positions on the popup skin bitmap; the same magenta colour is passed with both
            // bitmaps.
            taskbarNotifier = new TaskbarNotifier();
            // create background bitmap object and set the location of the
            // content text
            taskbarNotifier.SetBackgroundBitmap(Properties.Resources.notifierSkin, Color.FromArgb(255, 0, 255));

            // Create close bitmap object and set the location
            taskbarNotifier.SetCloseBitmap(Properties.Resources.notifierClose, Color.FromArgb(255, 0, 255), new Point(184, 9));

            // Section for setting the title and content text rectangles
            taskbarNotifier.TitleRectangle = new Rectangle(34, 3, 180, 20);
            taskbarNotifier.ContentRectangle = new Rectangle(10, 22, 191, 80);

            // Section for setting the font properties for title and content
            taskbarNotifier.NormalTitleFont = new Font("Segoe UI", 7F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            taskbarNotifier.NormalTitleColor = Color.Black;

            taskbarNotifier.NormalContentFont = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            taskbarNotifier.HoverContentFont = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            taskbarNotifier.HoverContentColor = Color.Blue;
            taskbarNotifier.HoverTitleFont = new Font("Segoe UI", 7F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));


            //Create MouseClick event for the title, the content text and balloon
            taskbarNotifier.TitleClick += new EventHandler(NotifierTitleClick);
            taskbarNotifier.ContentClick += new EventHandler(NotifierContentClick);
            taskbarNotifier.CloseClick += new EventHandler(NotifierCloseClick);

            #region CONFIGURATION OBJECTS
            // The static mainform reference is set right after the configuration object is
            // created, so configuration code can reach this form from then on.
            AMSConfig = new Configuration();
            Configuration.mainform = this;

            // Runs before the configuration collections are copied into the form's fields further
            // down.
            restorePreviousVersionRegSettings();
            #endregion

            //set datagrids to fill tabs

            dataGridViewOpcAlarms.Dock = DockStyle.Fill;
            dataGridViewSmsAlarms.Dock = DockStyle.Fill;
            dataGridAlarms.Dock = DockStyle.Fill;
            dayView1.Dock = DockStyle.Fill;

            //use method which is used when tab-strip changed. sets current tab
            tabStrip1_SelectedTabChanged(null, null);

            //Save instance of this - can be used to query components from inner classes..
            AMSMainForm = this;

            //Create default local appointment used when adding duties
            LocalAppointment = new Appointment();
            LocalAppointment.Title = Properties.Resources.NewDuty;
			  DayAppointments = new List<Appointment>();

            updateRecentFileList();

            AMSLog = Program.Log;

            // From here on the form works through these fields; for example,
            // dayView1_ResolveAppointments reads AMSAppointments and AMSSpecialDates.
            AMSAppointments = AMSConfig.AMSAppointments;
            AMSOperators = AMSConfig.AMSOperators;
            AMSFilters = AMSConfig.AMSFilters;
            AMSFilterGroups = AMSConfig.AMSFilterGroups;
            AMSCalendars = AMSConfig.AmsCalendars;
            AMSCalendarSets = AMSConfig.AmsCalendarSetups;
            IGSS_Servers = AMSConfig.IgssServers;
            AMSSpecialDates = AMSConfig.SpecialDates;


            SetThemeColor(AMSConfig.ColScheme);

            //Today and time range to show in calendar.
            dayView1.StartDate = DateTime.Now;
            updateDaterangeLabel();

            // The engine is built after the configuration collections are in place, and it is
            // given AMSAlarms right away.
            AMSEngine = new Engine(this);
            AMSEngine.TheAlarms = AMSAlarms;

            
            //Add arguments
            m_appArguments = new IGSS.Arguments( Program.argumentStrings );

            //Setup some callbacks from calendar control.
            dayView1.NewAppointment += new NewAppointmentEventHandler(dayView1_NewAppointment);
            dayView1.ResolveAppointments += new ResolveAppointmentsEventHandler(dayView1_ResolveAppointments);
            dayView1.SelectionChanged += new EventHandler(dayView1_SelectionChanged);
            dayView1.AppoinmentMove += new AppointmentEventHandler(dayView1_AppoinmentMove);
            dayView1.MouseDown += new MouseEventHandler(dayView1_MouseDown);
            dayView1.MouseMove += new MouseEventHandler(dayView1_MouseMove);
            dayView1.MouseLeave += new EventHandler(dayView1_MouseLeave);
            dayView1.MouseDoubleClick += new MouseEventHandler(dayView1_MouseDoubleClick);
            dayView1.PreviewKeyDown += new PreviewKeyDownEventHandler(dayView1_PreviewKeyDown);

            // to be able to show corret start and end hours.
            DateTime start = new DateTime(DateTime.Today.Ticks);
            // Fills both hour lists in half-hour steps from midnight. Each pass adds the current
            // time to the start list, moves on 30 minutes and adds the new time to the end list.
            // After 47 passes the start list holds 00:00 to 23:00 and the end list 00:30 to 23:30,
            // with start now at 23:30.
            for(int i = 0; i < 47; i++)
            {
                // TimeOfDay.ToString() gives "hh:mm:ss"; the first five characters keep "hh:mm".
                comboBoxStartHour.Items.Add(start.TimeOfDay.ToString().Substring(0, 5));
                start = start.AddMinutes(30);

                comboBoxEndHour.Items.Add(start.TimeOfDay.ToString().Substring(0, 5));

            }
            // Completes the start list with 23:30, giving 48 entries from 00:00 to 23:30.
            comboBoxStartHour.Items.Add(start.TimeOfDay.ToString().Substring(0, 5));

            // Moving on 29 minutes instead of 30 makes the last end entry 23:59 rather than
            // wrapping to 00:00, so an end hour always stays on the same day.
            start = start.AddMinutes(29);
            comboBoxEndHour.Items.Add(start.TimeOfDay.ToString().Substring(0, 5));                
            comboBoxStartHour.Text = "00:00";
            comboBoxEndHour.Text = "06:00";

            // The current network state is shown once here, and later changes arrive through the
            // NetworkAvailabilityChanged subscription below.
            isNetworkUp = NetworkInterface.GetIsNetworkAvailable();

            ShowStatus(isNetworkUp);

            NetworkChange.NetworkAvailabilityChanged += new NetworkAvailabilityChangedEventHandler(NetworkChange_NetworkAvailabilityChanged);

            // Defaults are set before the license queries, so if a query throws, these values stay
            // in force, except that isDemo is then forced to true.
            Configuration.isDemo = false;
            Configuration.licenseIGSSs = 100;
            Configuration.licenseSMSs = false;
            Configuration.licenseOPCs = 0;
            try
            {
                // The SMS license counts as present when the module count is above zero. The OPC
                // count is kept as a number, and a value of 0 hides the OPC tab further down.
                Configuration.licenseSMSs = (win32.getAMSmodule(Option.SMS) > 0);
                Configuration.licenseOPCs = win32.getAMSmodule(Option.OPC);
                Configuration.isDistributedDriver = win32.IsDistributedDriver();
                Configuration.isBackupModeActive = win32.StartAsSingleUserBackup();
                Configuration.isDemo = win32.isDemo();
            }
            catch (System.Exception e)
            {
                // A missing license does not stop construction: the failure is logged twice, shown
                // in a message box, and the form continues in demo mode.
                addLogEntry(Properties.Resources.LicenseNotFound + ":" + e.Message, null);
                Configuration.isDemo = true;  

                AMSLog.logException(IGSS.SEVERITY.HIGH, e, "License failed to load");

                // Show a message box with error message
                MessageBoxEx.Show(Properties.Resources.UnableToFindLicense + "\n" + Properties.Resources.PleaseContact7T, Properties.Resources.LicenseNotFound, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            if (Configuration.isDemo)
                addLogEntry("Notifer started as demo.");

            // If file-open parameter is given, check NOT done. But should not have affect..       
            string param_file_name_open = string.Empty;
            // Only the first argument ending in ".ams" is opened, because of the break. EndsWith
            // is case-sensitive here, so a name ending in ".AMS" is not matched.
            foreach (string str in Program.argumentStrings)
            {
               if ( str.EndsWith(".ams") )
               {
                  param_file_name_open = str;

                  OpenFile(param_file_name_open);

                  break;
               }
            }

            // Auto loading requested and there TRUELY is loadfile to be loaded
            CalendarMode = Configuration.getRegistryCalendarMode();
            // Auto-load runs only when the registry asks for it, no .ams file came from the
            // command line, and recent-file slot 1 is not empty. It then calls the first
            // recent-file button's handler with null arguments.
            if(  (Configuration.getRegistryAutoLoad() && param_file_name_open.Length == 0) // Automatic load was selected and AMS_file DOES NOT come from run-file
               && !(AMSConfig.getRegistryFilePath(1).Length == 0) // and a recent file is registered
              )
            {
               // Need to emulate event so the sender is triggered
               buttonItemFile1_Click(null, null);
            }

            // A calendar mode of 1 or more switches to calendar-only mode and skips automatic
            // activation entirely. Otherwise the form activates when the registry auto-start flag
            // is set or a runtime parameter was given.
            if (CalendarMode >= 1)
            {
                setCalendarOnly();
            }
            else
            {
                if (Configuration.getRegistryAutoStart() || this.m_appArguments.runtimeParameterFound() )
                {
                    // Need to emulate event so the sender is triggered
                    buttonItemActivate_Click(null, null);
                }
            }

            // Titel: File - Notifier AMS - {Backup mode}
            if (Configuration.isDistributedDriver)
            {
                // The backup-mode note is logged only when the registry does not mark this
                // instance as the active one.
                if (!Configuration.getRegistryActiveSub()) // If notifier is NOT active it may become it:
                {
                    addLogEntry(Properties.Resources.NoteBackup);
                    AMSLog.logEvent(IGSS.SEVERITY.MEDIUM, 0, "Notifier is in Single User Backup mode - Alarms will only be distributed when the main server is down.");
                }

                string fileBaseName = "";
                // Cuts the path at the first ".ams". For "C:\plans\site.ams" the base is
                // "C:\plans\site", and a name without that ending gives an empty base. The title
                // is only rebuilt here in the distributed-driver case.
                if (AMSConfig.CurrentFile.EndsWith(".ams")) fileBaseName = AMSConfig.CurrentFile.Substring(0, AMSConfig.CurrentFile.IndexOf(".ams"));
                if (Configuration.isBackupModeActive)
                {
                    this.modeToTitle = " " + Properties.Resources.BackupModeActive;
                }
                else
                {
                    this.modeToTitle = " " + Properties.Resources.BackupMode;
                }
                this.Text = fileBaseName + " - " + Properties.Resources.AMS_title + modeToTitle;
            }


            // Without OPC or SMS licenses the matching tabs are hidden. Without SMS,
            // UseVerifiedSenderList is also forced on.
            if (Configuration.licenseOPCs == 0)
            {
                tabItemOpcAlarms.Visible = false;
            }

            if (Configuration.licenseSMSs == false)
            {
                tabItemSmsAlarms.Visible = false;
                AMSConfig.UseVerifiedSenderList = true;
            }

            // Called after the tab visibility changes so the selected-tab logic sees the final set
            // of tabs.
            tabControl1_SelectedTabChanged(null, null);

            // Set static variable.
            Configuration.dutyToolTip = Configuration.getRegistryDutyTooltip();

            updateCalendarFilter();
            setLanguageStrings();
				// The loaded state is reported to IGSS only at the very end, so it is reported
				// only once everything above has completed without throwing.
				IGSS.comCB.SetAppStatusLoaded( IGSS.IGSSAPPID.APPID_NOTIFIER, DRVID.__UNKNOWN, atd.APPSTATE_LOADED );
        }

      // String translation
      void setLanguageStrings()
      {
         ribbonCalendar.SystemText.MaximizeRibbonText = Properties.Resources.MaximizeRibbonText;
         ribbonCalendar.SystemText.MinimizeRibbonText = Properties.Resources.MinimizeRibbonText;
      }

        private void comboBoxDaysViewed_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        //Update calendards date/time selctors and labels etc.
        void updateDaterangeLabel()
        {
            Appointment tempApp = dayView1.SelectedAppointment;
            dateTimePickerCalendarDate.Value = dayView1.StartDate;

            // This resets the selected appointment back to what it was.
            dayView1.SelectedAppointment = tempApp;

            string label = "";
            DateTime end = new DateTime(dayView1.StartDate.Ticks);
            // The end is the last visible day, hence DaysToShow - 1.
            end = end.AddDays(dayView1.DaysToShow - 1);
            if (!dayView1.StartDate.Equals(end))
            {
                //add day
                label = dayView1.StartDate.ToString(" d.");
            }
            if (!dayView1.StartDate.Month.Equals(end.Month))
            {
                //add month
                label = label + " " + dayView1.StartDate.ToString("MMMM");
            }
            if (!dayView1.StartDate.Year.Equals(end.Year))
            {
                //add year
                label = label + " " + dayView1.StartDate.Year.ToString();
            }
            if (label.Length > 0)
            {
                //end needs the extra -
                label += " -";
            }
            labelCalendarDayRange.Text = label + end.ToString(" d.") + " " + end.ToString("MMMM") + " " + end.Year.ToString();
        }

        /// <summary>
        /// Simple handler for when any of the inserd duty options is selected, loads the appropriate duty and pastes it.
        /// </summary>
        private void MenuInsertAppontment_Click(object sender, EventArgs e)
        {
            // The clicked menu item's ToString() text is matched against duty titles. The first
            // appointment with that title wins, and if none matches, nothing happens.
            String selectedTemplate = sender.ToString();

            Appointment selectedAppointment = null;
            foreach(Appointment app in AMSAppointments)
            {
                if(app.Title == selectedTemplate)
                {
                    selectedAppointment = app;
                    break;
                }
            }

            if(selectedAppointment != null)
            {
                // Need to preseve a copy of the currently saved appointment in the clipboard.
                // We don't overwrite it on purpose.

                Appointment originalClipBoardCopy = ClipAppointment;
                // The template is swapped into ClipAppointment only for the duration of the paste
                // call, because buttonPaste_Click reads the clipboard field.
                ClipAppointment = selectedAppointment;

                // now pass this through to the normal "paste" operation!
                buttonPaste_Click(null, null);

                // Now we can put back our original copy.
                ClipAppointment = originalClipBoardCopy;
            }
        }
            
        /// <summary>
        /// Creates a duty only when no appointment is selected. Which of three shapes it takes
        /// depends on the picker dates. If the dates match none of the three cases (for example the
        /// same day with end not after start, or an end date before the start), nothing is added,
        /// but the buttons below are still enabled and the plan is still marked dirty.
        /// </summary>
        private void buttonCreatePlan_Click(object sender, EventArgs e)
        {
            //Creates a new Appointment from selected dates and hours
            if (dayView1.SelectedAppointment == null)
            {
                string start = comboBoxStartHour.Text;
                string end = comboBoxEndHour.Text;

                // The hour texts must be in "hh:mm" form: characters 0-1 are the hours and 3-4 the
                // minutes, so "06:30" becomes 6 h 30 min. Any other text makes Int32.Parse throw.
                System.TimeSpan s_time = new System.TimeSpan(Int32.Parse(start.Substring(0, 2)), Int32.Parse(start.Substring(3, 2)), 0);
                System.TimeSpan e_time = new System.TimeSpan(Int32.Parse(end.Substring(0, 2)), Int32.Parse(end.Substring(3, 2)), 0);
                // Same-day case: for example 08:00 to 16:00 on one date becomes a single
                // appointment on that date.
                if (dateTimePickerStart.Value.Date == dateTimePickerEnd.Value.Date && e_time > s_time)
                {
                    // day-
                    Appointment a = new Appointment(this.LocalAppointment);
                    a.StartDate = dateTimePickerStart.Value.Date.Add(s_time);
                    a.EndDate = dateTimePickerStart.Value.Date.Add(e_time);
                    dayView1.SelectedAppointment = a;

                    if (textBoxPlanName.ControlText.Length > 0)
                        a.Title = textBoxPlanName.Text;
                    else
                        a.Title = Properties.Resources.NewDuty;

                    // The new duty belongs to the calendar period currently chosen, which is what
                    // dayView1_ResolveAppointments later filters on.
                    a.InCalendar = getCurrentPeriod();
                    if (AMSConfig.CycleAlarms > 0) a.CycleAlarms = true;

                    AMSAppointments.Add(a);
                }
                else if (dateTimePickerEnd.Value.Date == dateTimePickerStart.Value.Date.AddDays(1))
                {
                    Appointment a = new Appointment(this.LocalAppointment);
                    a.StartDate = dateTimePickerStart.Value.Date.Add(s_time);
                    a.EndDate = dateTimePickerEnd.Value.Date.Add(e_time);

                    //Fix 24 hour duration
                    if ((a.EndDate - a.StartDate) > TimeSpan.FromHours(24))
                        a.EndDate = a.StartDate.AddDays(1);

                    dayView1.SelectedAppointment = a;

                    if (textBoxPlanName.ControlText.Length > 0)
                        a.Title = textBoxPlanName.Text;
                    else
                        a.Title = Properties.Resources.NewDuty;

                    a.InCalendar = getCurrentPeriod();
                    if (AMSConfig.CycleAlarms > 0) a.CycleAlarms = true;

                    AMSAppointments.Add(a);
                }
                else if (dateTimePickerEnd.Value.Date > dateTimePickerStart.Value.Date)
                {
                    Appointment a = new Appointment(this.LocalAppointment);
                    a.StartDate = dateTimePickerStart.Value.Date;
                    a.EndDate = dateTimePickerStart.Value.Date.AddHours(23).AddMinutes(59);
                    a.m_Recurrence = new Recurrence(a.StartDate);
                    a.m_Recurrence.DayEvery = 1;
                    a.m_Recurrence.DayOption = false;
                    a.m_Recurrence.HowOften = Recurrence.TimeLy.DAILY;
                    a.m_Recurrence.RangeType = Recurrence.Range.END_BY;
                    a.m_Recurrence.DayEvery = 1;
                    a.m_Recurrence.RangeStartDate = a.StartDate.Date;
                    a.m_Recurrence.RangeStartTime = s_time;
                    a.m_Recurrence.RangeEndDate = dateTimePickerEnd.Value.Date;
                    a.m_Recurrence.RangeEndTime = e_time;
                    dayView1.SelectedAppointment = a;

                    if (textBoxPlanName.Text.Length > 0)
                        a.Title = textBoxPlanName.Text;
                    else
                        a.Title = Properties.Resources.NewDuty;

                    a.InCalendar = getCurrentPeriod();
                    if (AMSConfig.CycleAlarms > 0) a.CycleAlarms = true;

                    AMSAppointments.Add(a);
                }
                buttonRecurrence.Enabled = true;
                if (AMSOperators.Count > 0) buttonAddOperator.Enabled = true;
                if (AMSFilters.Count > 0) buttonAddFilter.Enabled = true;

                dayView1.ContextMenuStrip = contextMenuSeleted;
            }
            // The plan is marked dirty even when an appointment was selected and nothing was
            // created.
            Configuration.IsDirty = true;
            updateButtonItems();
            dayView1.Invalidate();
        }

        //Handler for recieving a new Appointment
        void dayView1_NewAppointment(object sender, NewAppointmentEventArgs args)
        {
            Appointment newAppointment = new Appointment();

            newAppointment.StartDate = args.StartDate;
            newAppointment.EndDate = args.EndDate;
            newAppointment.Title = args.Title;
            AMSAppointments.Add(newAppointment);
        }

        //Show the appointments in current veiw, plus mock date and recurring appointments
        void dayView1_ResolveAppointments(object sender, ResolveAppointmentsEventArgs args)
        {
            List<Appointment> apps = new List<Appointment>();
            List<Appointment> appsToShow = new List<Appointment>();
            List<Appointment> finalapps = new List<Appointment>();
            List<DateTime> recurranceDates = new List<DateTime>();
            List<DateTime> specDates = new List<DateTime>();
            bool mock;

            foreach (Appointment currApp in AMSAppointments)
            {
                mock = false;
                //Check if the duty spans over days
                if (currApp.StartDate.Date.AddDays(1) == currApp.EndDate.Date)
                {
                    //Duty spans over days, create two "mock" appointments and add them.
                    Appointment app1 = new Appointment(currApp);
                    Appointment app2 = new Appointment(currApp);
                    app1.EndDate = currApp.StartDate.Date.AddMinutes(1439);
                    app1.AppointmentDaddy = currApp;
                    app2.StartDate = currApp.EndDate.Date;
                    app2.AppointmentDaddy = app1;
                    // Each half is drawn only when its own start falls inside the visible range.
                    if (app1.StartDate >= args.StartDate && app1.StartDate <= args.EndDate)
                        apps.Add(app1);
                    if (app2.StartDate >= args.StartDate && app2.StartDate <= args.EndDate)
                        apps.Add(app2);
                    mock = true;
                    //If we span over days and have recurrance, create new mock appointments for those dates also
                    if (currApp.m_Recurrence != null)
                    {
                        // The range is shifted back a day so an occurrence that began the day
                        // before the view still produces its after-midnight half. For example,
                        // with the view starting on day D, the occurrence on D-1 yields app4 on D.
                        recurranceDates = RecurrenceCore.CalculateDatesInInterval(currApp.m_Recurrence, args.StartDate.AddDays(-1), args.EndDate.AddDays(-1));
                        foreach (DateTime date in recurranceDates)
                        {
                            // The first range date is skipped because app1 and app2 already draw
                            // it. Special dates of the duty's calendar are skipped too.
                            if (!IsDateSpecialInCalendar(date.Date, currApp.InCalendar) && date.Date != currApp.m_Recurrence.RangeStartDate)
                            {
                                Appointment app3 = new Appointment(app1);
                                app3.AppointmentDaddy = currApp;
                                app3.Locked = true;
                                app3.StartDate = date.Date.AddHours(app1.StartDate.Hour).AddMinutes(app1.StartDate.Minute);
                                app3.EndDate = date.Date.AddHours(app1.EndDate.Hour).AddMinutes(app1.EndDate.Minute);
                                // Keeps only pieces that start inside the view and have a positive
                                // length.
                                if (app3.StartDate >= args.StartDate && app3.StartDate <= args.EndDate && app3.StartDate < app3.EndDate)
                                    apps.Add(app3);

                                Appointment app4 = new Appointment(app2);
                                app4.Locked = true;
                                // The second half copies app2's times onto the following day.
                                app4.StartDate = date.Date.AddHours(app2.StartDate.Hour).AddMinutes(app2.StartDate.Minute).AddDays(1);
                                app4.EndDate = date.Date.AddHours(app2.EndDate.Hour).AddMinutes(app2.EndDate.Minute).AddDays(1);
                                app4.AppointmentDaddy = app3;
                                if (app4.StartDate >= args.StartDate && app4.StartDate <= args.EndDate && app4.StartDate < app4.EndDate)
                                    apps.Add(app4);
                            }
                        }
                    }
                }
                else
                {
                    //If the duty only spans one day add it
                    //set start recurance time as start time if list and in timespan
                    if (currApp.StartDate >= args.StartDate && currApp.StartDate <= args.EndDate)
                    {
                        if (currApp.m_Recurrence == null)
                        {
                            apps.Add(currApp);
                        }
                        else if (currApp.m_Recurrence.RangeType == Recurrence.Range.END_BY && currApp.m_Recurrence.RangeStartTime != TimeSpan.MinValue && currApp.m_Recurrence.RangeStartTime != TimeSpan.Zero)
                        {
                            if (!IsDateSpecialInCalendar(currApp.StartDate, currApp.InCalendar))
                            {
                                Appointment app5 = new Appointment(currApp);
                                app5.StartDate = app5.StartDate.Date.AddTicks(currApp.m_Recurrence.RangeStartTime.Ticks);
                                app5.AppointmentDaddy = currApp;
                                app5.Locked = true;
                                if (app5.StartDate < app5.EndDate)
                                    apps.Add(app5);
                            }
                        }
                        else
                            apps.Add(currApp);
                    }
                }
                if (currApp.m_Recurrence != null && !mock)
                {
                    // Dates up to one day before the view's end are expanded. The range start date
                    // is skipped, since the branch above already drew it.
                    recurranceDates = RecurrenceCore.CalculateDatesInInterval(currApp.m_Recurrence, args.StartDate, args.EndDate.AddDays(-1));
                    foreach (DateTime date in recurranceDates)
                    {
                        if (date.Date != currApp.m_Recurrence.RangeStartDate)
                        {
                            Appointment app = new Appointment(currApp);
                            app.AppointmentDaddy = currApp;
                            app.Locked = true;
                            app.StartDate = date.Date.AddHours(currApp.StartDate.Hour).AddMinutes(currApp.StartDate.Minute);
                            // On the last date of an END_BY range the piece ends at RangeEndTime.
                            // For example, a range ending at 14:00 shows 00:00 to 14:00 that day,
                            // middle days show 00:00 to 23:59, and together with the first day the
                            // whole span reads 06:00 to 14:00. The check tests RangeStartTime
                            // against zero, not RangeEndTime.
                            if (app.m_Recurrence.RangeType == Recurrence.Range.END_BY && app.m_Recurrence.RangeEndDate == date.Date
                                && app.m_Recurrence.RangeStartTime != TimeSpan.Zero)
                            {
                                app.EndDate = date.Date.AddTicks(app.m_Recurrence.RangeEndTime.Ticks);
                            }
                            else
                                app.EndDate = date.Date.AddHours(currApp.EndDate.Hour).AddMinutes(currApp.EndDate.Minute);
                            if (!IsDateSpecialInCalendar(app.StartDate, app.InCalendar) && app.StartDate >= args.StartDate && app.StartDate <= args.EndDate && app.StartDate < app.EndDate)
                                apps.Add(app);
                        }
                    }
                }
            }

            //Only add apps to show that is apps we want to display in this calendar.
            Period inCalendar = null;
            // The selected calendar's Period is taken from the combo item's Tag. Any other kind of
            // selection, or none, leaves it null.
            if (cBCalendars.SelectedItem != null && cBCalendars.SelectedItem.GetType() == typeof(DevComponents.Editors.ComboItem))
                inCalendar = (Period)((DevComponents.Editors.ComboItem)cBCalendars.SelectedItem).Tag;

            foreach (Appointment a in apps)
            {
                // With a calendar selected, pieces of that calendar are shown. With none selected,
                // pieces of active calendars are shown, and so are pieces with no calendar,
                // because null equals null in the first test.
                if (a.InCalendar == inCalendar)
                    appsToShow.Add(a);
                else if (inCalendar == null && a.InCalendar != null) //Special case if none is selected.
                {
                    if (a.InCalendar.Active)
                        appsToShow.Add(a);
                }
            }

            //get the special dates
            specDates = getSpecialDates(args.StartDate, args.EndDate, inCalendar);

            args.SpecialDates = specDates;

            //get the apps, (if viewing all, no need to filter
            if (buttonViewAllDuties.Checked)
            {
                args.Appointments = appsToShow;
                return;
            }

            //filter the apps...
            if (buttonViewNone.Checked)
            {
                //filter contacless apps
                foreach (Appointment app in appsToShow)
                    if (app.Operators.Count == 0)
                        finalapps.Add(app);
            }
            else //filter based on checked items
            {
                // Compares operator names with the Text of the checked filter items. Each duty is
                // added at most once, because both loops exit on the first match. Items[0] is
                // taken as the "None" entry, so the list must hold it whenever a duty without
                // operators is in view.
                List<string> checkeditems = new List<string>();
                //get checked items
                foreach (ListViewItem item in listViewCalendarFilter.CheckedItems)
                    checkeditems.Add(item.Text);

                //go through all the appointments
                foreach (Appointment app in appsToShow)
                {
                    //if no contacts and "None" is ticket
                    if (app.Operators.Count == 0 && listViewCalendarFilter.Items[0].Checked)
                    {
                        finalapps.Add(app);
                        continue;
                    }
                    //check for each checked contact
                    foreach (string contact in checkeditems)
                    {
                        bool exit = false;
                        //check for ecery operator this Appointmnet has
                        foreach (Operator op in app.Operators)
                        {
                            //match - add Appointment and skip rest of this prat
                            if (op.Name == contact)
                            {
                                finalapps.Add(app);
                                exit = true;
                                break;
                            }
                        }
                        if (exit) break;
                    }
                }
            }
            args.Appointments = finalapps;
        }

        /// <summary>
        /// Matches on the date part only and ignores which calendar the special day belongs to.
        /// </summary>
        private bool IsDateSpecial(DateTime d)
        {
            foreach (SpecialDay day in AMSSpecialDates)
                if (day.SpecialDate == d.Date) return true;
            return false;
        }

        /// <summary>
        /// Same date test as IsDateSpecial, but the special day must also belong to the given
        /// period. Times are ignored through d.Date.
        /// </summary>
        private bool IsDateSpecialInCalendar(DateTime d, Period period)
        {
            foreach (SpecialDay day in AMSSpecialDates)
                if (day.SpecialDate == d.Date && day.InCalendar == period) return true;
            return false;
        }

        /// <summary>
        /// Both range bounds are inclusive. Matching dates are returned truncated to midnight, and
        /// two entries on the same day produce two equal dates.
        /// </summary>
        private List<DateTime> getSpecialDates(DateTime startDate, DateTime endDate, Period period)
        {
            List<DateTime> tempList = new List<DateTime>();
            foreach (SpecialDay day in AMSSpecialDates)
                if (day.SpecialDate >= startDate && day.SpecialDate <= endDate && day.InCalendar == period) tempList.Add(day.SpecialDate.Date);
            return tempList;
        }

        //Update inputfields with no contact selected
        private void dayView1_SelectionChanged(object sender, EventArgs e)
        {
            //Only update input fields if no Appointment is selected and start & end are of the same day.
            if (dayView1.SelectedAppointment == null && (dayView1.SelectionStart.Hour <= dayView1.SelectionEnd.Hour || dayView1.SelectionStart.Date < dayView1.SelectionEnd.Date))
            {
                textBoxPlanName.Text = this.LocalAppointment.Title;

                // The pickers are set only when the start lies strictly inside their Min/Max
                // range, because DateTimePicker throws on values outside that range.
                if (dateTimePickerStart.MinDate < dayView1.SelectionStart && dateTimePickerStart.MaxDate > dayView1.SelectionStart)
                {
                    dateTimePickerStart.Value = dayView1.SelectionStart;
                    dateTimePickerEnd.Value = dayView1.SelectionEnd;
                }
                // Storing the selection in the template lets buttonCreatePlan_Click and the paste
                // path start from the range the user just marked.
                LocalAppointment.StartDate = dayView1.SelectionStart;
                LocalAppointment.EndDate = dayView1.SelectionEnd;

                comboBoxStartHour.Text = dayView1.SelectionStart.TimeOfDay.ToString().Substring(0, 5);
                comboBoxEndHour.Text = dayView1.SelectionEnd.TimeOfDay.ToString().Substring(0, 5);

                // A fresh selection clears the toggle buttons, because they describe a duty rather
                // than an empty slot.
                buttonLock.Checked = false;
                buttonPause.Checked = false;
                buttonCycleAlarms.Checked = false;
            }
        }

        /// <summary>
        /// Runs after the calendar moves an appointment: it re-anchors the recurrence, snaps times
        /// and copies the result back into the input fields.
        /// </summary>
        private void dayView1_AppoinmentMove(object sender, AppointmentEventArgs e)
        {
            if (dayView1.SelectedAppointment != null)
            {
                if (dayView1.SelectedAppointment.m_Recurrence != null)
                {
                    // Moving the recurrence start with the appointment keeps ResolveAppointments
                    // from drawing a copy on the new first day, since it skips dates equal to
                    // RangeStartDate.
                    dayView1.SelectedAppointment.m_Recurrence.RangeStartDate = dayView1.SelectedAppointment.StartDate.Date;
                }

                //Start & end cant start or end with a xx:59:xx or xx:29:xx (an end at 23:59 is kept)
                if (dayView1.SelectedAppointment.StartDate.Minute == 59 || dayView1.SelectedAppointment.StartDate.Minute == 29)
                    dayView1.SelectedAppointment.StartDate = dayView1.SelectedAppointment.StartDate.AddMinutes(1);
                if (!(dayView1.SelectedAppointment.EndDate.Hour == 23 && dayView1.SelectedAppointment.EndDate.Minute == 59) && (dayView1.SelectedAppointment.EndDate.Minute == 59 || dayView1.SelectedAppointment.EndDate.Minute == 29))
                    dayView1.SelectedAppointment.EndDate = dayView1.SelectedAppointment.EndDate.AddMinutes(1);

                textBoxPlanName.Text = dayView1.SelectedAppointment.Title;
                // For a duty over several days the fields show the recurrence range and times,
                // matching how buttonCreatePlan_Click stores such duties.
                // DateTime.Today.Add(...).TimeOfDay turns a TimeSpan into an "hh:mm" clock text,
                // so 06:00:00 becomes "06:00".
                if (isSelectedDutyOverDays())
                {
                    dateTimePickerStart.Value = dayView1.SelectedAppointment.m_Recurrence.RangeStartDate;
                    dateTimePickerEnd.Value = dayView1.SelectedAppointment.m_Recurrence.RangeEndDate;

                    comboBoxStartHour.Text = DateTime.Today.Add(dayView1.SelectedAppointment.m_Recurrence.RangeStartTime).TimeOfDay.ToString().Substring(0, 5);
                    comboBoxEndHour.Text = DateTime.Today.Add(dayView1.SelectedAppointment.m_Recurrence.RangeEndTime).TimeOfDay.ToString().Substring(0, 5);
                }
                else
                {

                    dateTimePickerStart.Value = dayView1.SelectedAppointment.StartDate;
                    dateTimePickerEnd.Value = dayView1.SelectedAppointment.EndDate;

                    comboBoxStartHour.Text = dayView1.SelectedAppointment.StartDate.TimeOfDay.ToString().Substring(0, 5);
                    comboBoxEndHour.Text = dayView1.SelectedAppointment.EndDate.TimeOfDay.ToString().Substring(0, 5);
                }
            }
            // The plan is marked dirty even when no appointment was selected.
            Configuration.IsDirty = true;
        }
    }
}
