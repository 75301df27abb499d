/*
 * Holds the alarm system's whole configuration as one XML-serializable object. It also offers
 * static helpers that read and write machine settings through ModifyRegistry, and it builds alarm
 * message texts. Instance settings are saved through public properties, while members marked
 * XmlIgnore and all static fields live only for the running process. Some connection settings are
 * routed to registry values whenever getRegistryUseLocalServiceSettings returns true: the COM
 * port, SIM pin, SMS central number, modem init string, SMTP values and the mail and SMS switches.
 * Their Xml-prefixed twins always use the fields, so the saved file and the machine settings stay
 * separate. Each registry accessor appends a subfolder to ModifyRegistry.SubKey and calls
 * subKeyRestore before returning, and IsSuperVisorActiveNow evaluates the supervisor time windows.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Collections.Generic;
using Utility;
using Calendar;

namespace AlarmManagementSystem
{
    #region class Configuration
    /// <summary>
    /// XmlSerializer creates instances through the parameterless constructor and then assigns each
    /// public read/write property not marked XmlIgnore, so a new setting needs both a field and a
    /// public property to survive a save and load; static fields are never part of the XML.
    /// </summary>
    [XmlRoot("Configuration")]
    public class Configuration
    {
        #region Fields

        /// <summary>
        /// Process-wide reference to the main window; the IsDirty setter calls into it on every
        /// assignment, so it has to be set before anything assigns IsDirty.
        /// </summary>
        [XmlIgnore]
        public static MainForm mainform;
        
        /// <summary>
        /// Backing flag for IsDirty. Writing this field directly, as the constructor does, skips
        /// both the calendar flag and the title refresh that the property performs.
        /// </summary>
        [XmlIgnore]
        public static bool isDirty;
        /// <summary>
        /// Set to true whenever IsDirty is set to true; assigning IsDirty false leaves it
        /// unchanged, and no member of this class resets it.
        /// </summary>
        [XmlIgnore]
        public static bool isCalendarDirty;
        [XmlIgnore]
        public static bool isDemo;
        [XmlIgnore]
        public static Int32 licenseIGSSs;
        [XmlIgnore]
        public static bool licenseSMSs;
        [XmlIgnore]
        public static Int32 licenseOPCs;
        [XmlIgnore]
        public static bool isBackupModeActive;
        [XmlIgnore]
        public static bool isDistributedDriver;
        /// <summary>
        /// Static mirror of the instance delayAlarm value: the DelayAlarm setter writes both, and
        /// every call of the parameterless constructor resets it to 0, so it reflects the most
        /// recently built or loaded configuration rather than any particular instance.
        /// </summary>
        [XmlIgnore]
        public static Int32 delayAlarmSecs = 0;
        [XmlIgnore]
        public static DateTime lastSaved;
        [XmlIgnore]
        public static bool dutyToolTip;

        
        /// <summary>
        /// Instance settings below are serialized through their public properties unless that
        /// property carries XmlIgnore; a field whose only property is XmlIgnore keeps its
        /// constructor default after a file is loaded.
        /// </summary>
        private Int32 sliderPosition;
        private Scheme colorScheme;

        private DateTime workingHourStart;
        private DateTime workingHourEnd;
        private Int32 halfHourHeight;

        private Int32 checkAlarmsEvery;
        private Int32 ignoreHandledWithin;
        private Int32 delayAlarm;
        private Acknowledgetypes acknowledgeType;
        private Int32 messageToBackupAfter;
        private Int32 restartAlarmAfter;
        private bool restartAlarmActive;
        private Int32 cycleAlarms;
        private Int32 serverAlarmErrorCountLimit;
        private bool sendOnAcknowledge;
        private bool setIgssObjectAlarm;
        private string igssAlarmObjectName;
        private bool sendOnAlarmEnded;
        private bool onlySendReplyOnError;
        private bool sendOnServerErrors;
        private bool removeOldAlarms;



        private bool noAlarmsOnStart;
        private Int32 dualServerPort = 3000;
        private string dualServerIP;

        private bool smsAlarmActive;
        private bool sendSmsAlarmAcknowledge;
        private bool useVerifiedSenderList;
        /// <summary>
        /// Searched by FindVerifiedMobile, which matches on the exact PhoneNumber text and returns
        /// the first hit in list order.
        /// </summary>
        private List<VerifiedMobile> verifiedSenders;

        private Int32 maxFileSize;
        private string fileName;
        /// <summary>
        /// Exposed only through LogLevel, which is XmlIgnore, so after a load this holds the
        /// constructor value IGSS.LOGLEVEL.PARAMETER until it is assigned at runtime.
        /// </summary>
        private IGSS.LOGLEVEL loggingLevel;
        /// <summary>
        /// Backs the serialized LoggingLevel property and is independent of loggingLevel; changing
        /// one does not change the other.
        /// </summary>
        private LoggingLevels logginLevelNotUsed;


        private string smsTitle;
        private bool includeTitle;
        private bool includeAcknowledgeSequence;
        private bool includeConfigurationName;
        private bool includeAlarmNumber;
        private bool includeAlarmState;
        private bool includeAlarmPriority;
        private bool includeUTCStartTime;
        private bool includeLocalStartTime;
        private bool includeObjectName;
        private bool includeAreaName;
        private bool includeWorstValue;
        private bool includeDriverInfo;
        private bool includeObjectDescription;
        private bool includeAlarmText;
        private bool includeNodeName;

        /// <summary>
        /// These fields hold what the XML file stores; the matching public properties may bypass
        /// them and use registry values instead, depending on getRegistryUseLocalServiceSettings at
        /// the moment of each access.
        /// </summary>
        private bool smsSenderActive;
        private string comPort;
        private string centralPhoneNumber;
        private string simPassword;
        private string modemInitString;

        private string smtpServer;
        private string senderEmail;
        private bool emailSenderActive;
        private string smtpUser;
        private string smtpPwd;
        private bool smtpSSL;

        private bool superVisorActive;
        private bool superFilterActive;
        /// <summary>
        /// The global operator is serialized as a whole object, while the global filter and filter
        /// group below are serialized only by name, each name kept in the string field next to its
        /// object.
        /// </summary>
        private Operator globalOperator;
        private Filter globalFilter;
        /// <summary>
        /// Name kept alongside globalFilter; it is the only part written to XML, so after a load
        /// globalFilter is null and this string alone identifies the filter.
        /// </summary>
        string globalFilterName;

        private FilterGroup globalFilterGroup;
        private string globalFilterGroupName;

        private bool sendMessageOnDutyStart;
        private bool sendOnEachDutyChange;
        private bool sendOnOperatorTypeChange;
        private bool supervisorWeekendsAvtive;
        private bool supervisorWeekdaysAvtive;
        private DateTime supervisorWeekendStartTime;
        private DateTime supervisorWeekendEndTime;
        private DateTime supervisorWeekdayStartTime;
        private DateTime supervisorWeekdayEndTime;
        private bool sendDailyMessage;
        private DateTime dailyMessageTime;
        private bool sendDailyMessageOp;
        private DateTime dailyMessageTimeOp;


        /// <summary>
        /// Session counters and activity times are runtime only: all their properties are XmlIgnore
        /// and the constructor does not set them, so a new or loaded configuration starts them at
        /// zero, TimeSpan.Zero and DateTime.MinValue.
        /// </summary>
        private Int32 alarmsRecievedSession;
        private Int32 alarmsAcknowledgedSession;
        private Int32 smsMessagesSentSession;
        private TimeSpan activeTime;
        private DateTime activeSince;

        private bool useRemote;
        private bool useGetValues;
        /// <summary>
        /// Same object-plus-name pairing as the global filter: DefaultGetServer is XmlIgnore and
        /// DefaultGetServerName is what gets saved.
        /// </summary>
        private IGSSServer defaultGetServer;
        private string defaultGetServerName;

        private List<SmsCommand> amsSmsCommands;

        private List<Filter> amsFilters;
        private List<FilterGroup> amsFilterGroups;
        private List<Operator> amsOperators;
        private List<Appointment> amsAppointments;
        private List<IGSSServer> igssServers;
        private List<SpecialDay> specialDates;

        private List<Period> amsCalendars;
        private List<CalendarSetup> amsCalendarSetups;

        private bool useIgssCalendarObject;
        private string igssCalendarObject;

        /// <summary>
        /// Calendar server pairing: only CalendarServerName is saved, and unlike
        /// DefaultGetServerName its getter returns the stored name even when a server object is
        /// assigned.
        /// </summary>
        private IGSSServer calendarServer;
        private string calendarServerName;

        private bool useIgssModemObject;
        private string igssModemObject;

        /// <summary>
        /// Path of the configuration file in use; runtime only, and a fresh configuration starts
        /// with a placeholder title instead of a real path.
        /// </summary>
        private string currentFile;
        #endregion

        #region Constructors
        /// <summary>
        /// Sets every default for a new configuration and is also the constructor XmlSerializer
        /// calls before applying saved values, so any element missing from a file keeps the value
        /// set here.
        /// </summary>
        public Configuration()
        {
            // Runs on each construction, including every deserialization, before any
            // registry-backed property can be read.
            ModifyRegistry.InitRegistry();

            // Assigns the field, not IsDirty, so no main window is needed yet and the calendar
            // flag is left untouched.
            isDirty = false;
            sliderPosition = 50;
            colorScheme = Scheme.Office2007blue;
            // Working hours are stored as full DateTime values, 08:00 and 16:00 of the day the
            // object was constructed.
            workingHourStart = DateTime.Today.AddHours(8);
            workingHourEnd = DateTime.Today.AddHours(16);
            halfHourHeight = 16;
            removeOldAlarms = false;
            noAlarmsOnStart = false;
            checkAlarmsEvery = 60;
            ignoreHandledWithin = 10;
            delayAlarm = 0;
            // Resets the process-wide static as well, so constructing any Configuration, even a
            // temporary one, sets delayAlarmSecs back to 0 until DelayAlarm is assigned again.
            delayAlarmSecs = 0;
            cycleAlarms = 0;
            acknowledgeType = Acknowledgetypes.AlarmNumber;
            messageToBackupAfter = 10;
            restartAlarmAfter = 20;
            restartAlarmActive = true;
            serverAlarmErrorCountLimit = 3;
            sendOnServerErrors = false;
            dualServerIP = "";
            dualServerPort = 3000;
            sendOnAcknowledge = false;
            setIgssObjectAlarm = false;
            igssAlarmObjectName = "object@area";
            igssModemObject = "object@area";
            sendOnAlarmEnded = false;
            onlySendReplyOnError = false;
            maxFileSize = 1000;
            fileName = "NotifierEvents.log";
            loggingLevel = IGSS.LOGLEVEL.PARAMETER;
            smsTitle = "Alarm";
            includeTitle = true;
            includeAcknowledgeSequence = false;
            includeAlarmNumber = true;
            includeAlarmState = true;
            includeAlarmPriority = true;
            includeUTCStartTime = false;
            includeLocalStartTime = false;
            includeObjectName = true;
            includeWorstValue = true;
            includeDriverInfo = false;
            includeObjectDescription = false;
            includeAlarmText = true;
            includeNodeName = false;
            smsAlarmActive = false;
            sendSmsAlarmAcknowledge = false;
            useVerifiedSenderList = false;
            // Starts empty rather than null, so FindVerifiedMobile can enumerate it on a fresh
            // configuration.
            verifiedSenders = new List<VerifiedMobile>();
            smsSenderActive = false;
            comPort = "Com1";
            simPassword = "";
            centralPhoneNumber = "";
            modemInitString = "ATE0+CMGF=1";
            emailSenderActive = false;
            senderEmail = "";
            smtpServer = "";
            superVisorActive = false;
            superFilterActive = false;
            globalFilter = null;
            globalFilterName = "";
            globalFilterGroup = null;
            globalFilterGroupName = "";
            globalOperator = null;
            supervisorWeekendsAvtive = true;
            supervisorWeekdaysAvtive = true;
            // Weekend and weekday windows start identical; only TimeOfDay of these values is ever
            // compared, so the date taken from DateTime.Today does not matter.
            supervisorWeekendStartTime = DateTime.Today.AddHours(16);
            supervisorWeekendEndTime = DateTime.Today.AddHours(6);
            supervisorWeekdayStartTime = DateTime.Today.AddHours(16);
            supervisorWeekdayEndTime = DateTime.Today.AddHours(6);
            sendMessageOnDutyStart = false;
            sendOnEachDutyChange = false;
            sendOnOperatorTypeChange = false;
            sendDailyMessage = false;
            dailyMessageTime = DateTime.Today.AddHours(17);
            sendDailyMessageOp = false;
            dailyMessageTimeOp = DateTime.Today.AddHours(17);

            // All collections start empty rather than null, so a new configuration can be
            // enumerated without null checks.
            amsAppointments = new List<Appointment>();
            amsFilters = new List<Filter>();
            amsOperators = new List<Operator>();
            amsFilterGroups = new List<FilterGroup>();
            igssServers = new List<IGSSServer>();
            specialDates = new List<SpecialDay>();
            amsCalendars = new List<Period>();
            amsCalendarSetups = new List<CalendarSetup>();
            useRemote = false;
            useGetValues = false;
            amsSmsCommands = new List<SmsCommand>();
            defaultGetServer = null;
            defaultGetServerName = String.Empty;
            // Placeholder file name used until CurrentFile is assigned.
            currentFile = @"No title.ams";
            igssCalendarObject = "";
            useIgssCalendarObject = false;
            igssModemObject = "object@area";
            useIgssModemObject = false;

        }

        /// <summary>
        /// Field-by-field copy. Value fields and strings are copied, but every list and every
        /// referenced object (operator, filters, servers) is the same instance as in Cfg, so edits
        /// to their contents show up in both configurations. Static fields, registry initialisation
        /// and the dirty flags are not touched.
        /// </summary>
        public Configuration(Configuration Cfg)
        {
            colorScheme = Cfg.colorScheme;
            workingHourStart = Cfg.workingHourStart;
            workingHourEnd = Cfg.workingHourEnd;
            halfHourHeight = Cfg.halfHourHeight;
            sliderPosition = Cfg.sliderPosition;

            removeOldAlarms = Cfg.removeOldAlarms;
            noAlarmsOnStart = Cfg.noAlarmsOnStart;
            checkAlarmsEvery = Cfg.checkAlarmsEvery;
            ignoreHandledWithin = Cfg.ignoreHandledWithin;
            delayAlarm = Cfg.delayAlarm;
            cycleAlarms = Cfg.cycleAlarms;
            serverAlarmErrorCountLimit = Cfg.serverAlarmErrorCountLimit;
            sendOnServerErrors = Cfg.sendOnServerErrors;
            acknowledgeType = Cfg.acknowledgeType;
            messageToBackupAfter = Cfg.messageToBackupAfter;
            setIgssObjectAlarm = Cfg.setIgssObjectAlarm;
            igssAlarmObjectName = Cfg.igssAlarmObjectName;
            restartAlarmAfter = Cfg.restartAlarmAfter;
            restartAlarmActive = Cfg.restartAlarmActive;
            sendOnAcknowledge = Cfg.sendOnAcknowledge;
            sendOnAlarmEnded = Cfg.sendOnAlarmEnded;
            onlySendReplyOnError = Cfg.onlySendReplyOnError;
            fileName = Cfg.fileName;
            maxFileSize = Cfg.maxFileSize;
            loggingLevel = Cfg.loggingLevel;
            smsTitle = Cfg.smsTitle;
            includeTitle = Cfg.includeTitle;
            includeAcknowledgeSequence = Cfg.includeAcknowledgeSequence;
            includeConfigurationName = Cfg.includeConfigurationName;
            includeAlarmNumber = Cfg.includeAlarmNumber;
            includeAlarmState = Cfg.includeAlarmState;
            includeAlarmPriority = Cfg.includeAlarmPriority;
            includeUTCStartTime = Cfg.includeUTCStartTime;
            includeLocalStartTime = Cfg.includeLocalStartTime;
            includeObjectName = Cfg.includeObjectName;
            includeAreaName = Cfg.includeAreaName;
            includeWorstValue = Cfg.includeWorstValue;
            includeDriverInfo = Cfg.includeDriverInfo;
            includeObjectDescription = Cfg.includeObjectDescription;
            includeAlarmText = Cfg.includeAlarmText;
            includeNodeName = Cfg.includeNodeName;
            dualServerPort = Cfg.dualServerPort;
            dualServerIP = Cfg.dualServerIP;

            comPort = Cfg.comPort;
            simPassword = Cfg.simPassword;
            centralPhoneNumber = Cfg.centralPhoneNumber;
            modemInitString = Cfg.modemInitString;
            smsAlarmActive = Cfg.smsAlarmActive;
            sendSmsAlarmAcknowledge = Cfg.sendSmsAlarmAcknowledge;
            useVerifiedSenderList = Cfg.useVerifiedSenderList;
            // Shares the list of Cfg; adding or removing a verified sender through either
            // configuration changes both.
            verifiedSenders = Cfg.verifiedSenders;
            senderEmail = Cfg.senderEmail;
            smtpServer = Cfg.smtpServer;
            smtpUser = Cfg.smtpUser;
            smtpPwd = Cfg.smtpPwd;
            smtpSSL = Cfg.smtpSSL;
            emailSenderActive = Cfg.emailSenderActive;
            smsSenderActive = Cfg.smsSenderActive;
            superVisorActive = Cfg.superVisorActive;
            superFilterActive = Cfg.superFilterActive; 
            globalOperator = Cfg.globalOperator;
            globalFilterGroup = Cfg.globalFilterGroup;
            globalFilter = Cfg.globalFilter;
            globalFilterName = Cfg.globalFilterName;
            globalFilterGroupName = Cfg.globalFilterGroupName;
            supervisorWeekdayEndTime = Cfg.supervisorWeekdayEndTime;
            supervisorWeekdaysAvtive = Cfg.supervisorWeekdaysAvtive;
            supervisorWeekdayStartTime = Cfg.supervisorWeekdayStartTime;
            supervisorWeekendEndTime = Cfg.supervisorWeekendEndTime;
            supervisorWeekendsAvtive = Cfg.supervisorWeekendsAvtive;
            supervisorWeekendStartTime = Cfg.supervisorWeekendStartTime;
            sendMessageOnDutyStart = Cfg.sendMessageOnDutyStart;
            sendOnOperatorTypeChange = Cfg.sendOnOperatorTypeChange;
            sendOnEachDutyChange = Cfg.sendOnEachDutyChange;
            sendDailyMessage = Cfg.sendDailyMessage;
            dailyMessageTime = Cfg.dailyMessageTime;
            sendDailyMessageOp = Cfg.sendDailyMessageOp;
            dailyMessageTimeOp = Cfg.dailyMessageTimeOp;

            // Runtime-only counters and times are copied too, so the copy continues the same
            // session totals.
            alarmsAcknowledgedSession = Cfg.alarmsAcknowledgedSession;
            alarmsRecievedSession = Cfg.alarmsRecievedSession;
            smsMessagesSentSession = Cfg.smsMessagesSentSession;
            activeSince = Cfg.activeSince;
            activeTime = Cfg.activeTime;

            // These assignments share the list instances: replacing a list through a property on
            // one configuration detaches it, but Add or Remove on a shared list is seen by both.
            amsAppointments = Cfg.amsAppointments;
            amsFilters = Cfg.amsFilters;
            amsOperators = Cfg.amsOperators;
            amsFilterGroups = Cfg.amsFilterGroups;
            igssServers = Cfg.igssServers;
            specialDates = Cfg.specialDates;
            amsCalendars = Cfg.amsCalendars;
            amsCalendarSetups = Cfg.amsCalendarSetups;
            useRemote = Cfg.useRemote;
            useGetValues = Cfg.useGetValues;
            amsSmsCommands = Cfg.amsSmsCommands;
            defaultGetServer = Cfg.defaultGetServer;
            defaultGetServerName = Cfg.defaultGetServerName;
            currentFile = Cfg.currentFile;
            useIgssCalendarObject = Cfg.useIgssCalendarObject;
            igssCalendarObject = Cfg.igssCalendarObject;
            calendarServer = Cfg.calendarServer;
            calendarServerName = Cfg.calendarServerName;
            useIgssModemObject = Cfg.useIgssModemObject;
            igssModemObject = Cfg.igssModemObject;

        }
        #endregion

        #region Properties
        
        /// <summary>
        /// Static, so the flag is process-wide and is not stored in the file.
        /// </summary>
        [XmlIgnore]
        public static bool IsDirty
        {
            get
            {
                return isDirty;
            }
            set
            {
                isDirty = value;
                // Only a true value propagates; setting false clears isDirty but leaves
                // isCalendarDirty as it was.
                if (value == true)
                    isCalendarDirty = true;
                // Runs on every assignment, false included, so the window title follows the flag;
                // throws NullReferenceException if mainform has not been set.
                mainform.updateTitleDirtyState();
            }
        }

        /// <summary>
        /// Serialized name of the calendar server; it is kept in step only by the CalendarServer
        /// setter, so assigning this name directly does not change calendarServer.
        /// </summary>
        public string CalendarServerName
        {
            get
            {
                return calendarServerName;
            }
            set
            {
                calendarServerName = value;
            }
        }

        [XmlIgnore]
        public IGSSServer CalendarServer
        {
            get
            {
                return calendarServer;
            }
            // Null clears the name to an empty string; any other server has its ServerName copied
            // at this moment, so a later rename of that server is not reflected in the saved name.
            set
            {
		calendarServer = value;
	        if (value == null)
		{
			calendarServerName = "";
			return;
		}
		calendarServerName = value.ServerName;
            }
        }

        #region Registry from local file 
        /// <summary>
        /// Returns one entry of the recent file list, 1 to 4; 0 is treated like 1, any other number
        /// gives an empty string, and a null result from Read also becomes an empty string.
        /// </summary>
        public string getRegistryFilePath(int fileNumber)
        {
            // Appends to the shared static SubKey, so subKeyRestore below must run before any
            // other accessor appends its own subfolder.
            Utility.ModifyRegistry.SubKey += @"\Recent File List";
            
            string value = "";
            switch (fileNumber)
            {
                case 0:
                case 1:
                    value = Utility.ModifyRegistry.Read("File1");
                    break;
                case 2:
                    value = Utility.ModifyRegistry.Read("File2");
                    break;
                case 3:
                    value = Utility.ModifyRegistry.Read("File3");
                    break;
                case 4:
                    value = Utility.ModifyRegistry.Read("File4");
                    break;
                default:
                    value = "";
                    break;
            }
            // Called before the null check, so the restore happens on every return path.
            Utility.ModifyRegistry.subKeyRestore();
            if (value != null)
                return value;
            return "";
        }
        /// <summary>
        /// Pushes filePath to the top of the four-entry list and shifts older entries down without
        /// duplicating it. Example: with A, B, C, D stored, adding X gives X, A, B, C and D drops
        /// out; adding C instead gives C, A, B, D, because the shift stops at the slot where C was
        /// found.
        /// </summary>
        public void setRegistryFilePath(string filePath)
        {     
            Utility.ModifyRegistry.SubKey += @"\Recent File List";
            // All four old values are read before any write, because File1 to File3 are
            // overwritten below and the shift needs their previous contents.
            string tempString4 = Utility.ModifyRegistry.Read("File4");
            string tempString3 = Utility.ModifyRegistry.Read("File3");
            string tempString2 = Utility.ModifyRegistry.Read("File2");
            string tempString1 = Utility.ModifyRegistry.Read("File1");
            // The new path always goes into File1, even when it already is File1; in that case
            // none of the later writes run and the rest of the list stays as it was.
            Utility.ModifyRegistry.Write("File1",filePath);
            if (tempString1 != filePath)
            {
                Utility.ModifyRegistry.Write("File2",tempString1);
            }
            // Each further shift runs only if filePath was not found in any earlier slot; once it
            // is found, the slots after it keep their old values, which removes the duplicate.
            if ((tempString2 != filePath) && (tempString1 != filePath))
            {
                Utility.ModifyRegistry.Write("File3",tempString2);
            }
            if ((tempString3 != filePath) && (tempString2 != filePath) && (tempString1 != filePath))
            {
                Utility.ModifyRegistry.Write("File4",tempString3); 
            }
            Utility.ModifyRegistry.subKeyRestore();
        }
        /// <summary>
        /// Returns the result of Read as is, so a missing value can come back as null here, unlike
        /// getRegistryFilePath, which maps null to an empty string.
        /// </summary>
        public string getCurrentFolder()
        {
            Utility.ModifyRegistry.SubKey += @"\Directories";
            string value = Utility.ModifyRegistry.Read("Current Folder");
            Utility.ModifyRegistry.subKeyRestore();
            return value;
        }
        /// <summary>
        /// Writes under the Directories subfolder, the same place getCurrentFolder reads.
        /// </summary>
        public void setCurrentFolder(string folderName)
        {
            Utility.ModifyRegistry.SubKey += @"\Directories";
            Utility.ModifyRegistry.Write("Current Folder", folderName);
            Utility.ModifyRegistry.subKeyRestore();
        }
        /// <summary>
        /// String settings under the Settings subfolder follow one pattern: append the subfolder,
        /// read or write one named value, restore. These getters add no default, so a missing value
        /// is passed unchanged to callers such as the ComPort property.
        /// </summary>
        public static string getRegistryComPort()
        {
            Utility.ModifyRegistry.SubKey += @"\Settings";
            string value = Utility.ModifyRegistry.Read("COM Port");
            Utility.ModifyRegistry.subKeyRestore();
            return value;
        }
        public static void setRegistryComPort(string comName)
        {
            Utility.ModifyRegistry.SubKey += @"\Settings";
            Utility.ModifyRegistry.Write("COM Port", comName);
            Utility.ModifyRegistry.subKeyRestore();
        }
        /// <summary>
        /// Registry counterpart of SimPassword, used when getRegistryUseLocalServiceSettings
        /// returns true.
        /// </summary>
        public static string getRegistrySimPin()
        {
            Utility.ModifyRegistry.SubKey += @"\Settings";
            string value = Utility.ModifyRegistry.Read("SIM Pin");
            Utility.ModifyRegistry.subKeyRestore();
            return value;
        }
        public static void setRegistrySimPin(string simPin)
        {
            Utility.ModifyRegistry.SubKey += @"\Settings";
            Utility.ModifyRegistry.Write("SIM Pin", simPin);
            Utility.ModifyRegistry.subKeyRestore();
        }
        public static string getRegistryCentral()
        {
            Utility.ModifyRegistry.SubKey += @"\Settings";
            string value = Utility.ModifyRegistry.Read("SMS Central");
            Utility.ModifyRegistry.subKeyRestore();
            return value;
        }
        public static void setRegistryCentral(string smsCentral)
        {
            Utility.ModifyRegistry.SubKey += @"\Settings";
            Utility.ModifyRegistry.Write("SMS Central", smsCentral);
            Utility.ModifyRegistry.subKeyRestore();
        }
        public static string getRegistryInitString()
        {
            Utility.ModifyRegistry.SubKey += @"\Settings";
            string value = Utility.ModifyRegistry.Read("Init String");
            Utility.ModifyRegistry.subKeyRestore();
            return value;
        }
        public static void setRegistryInitString(string initString)
        {
            Utility.ModifyRegistry.SubKey += @"\Settings";
            Utility.ModifyRegistry.Write("Init String", initString);
            Utility.ModifyRegistry.subKeyRestore();
        }
        public static string getRegistrySMTPServer()
        {
            Utility.ModifyRegistry.SubKey += @"\Settings";
            string value = Utility.ModifyRegistry.Read("SMTP Server");
            Utility.ModifyRegistry.subKeyRestore();
            return value;
        }
        /// <summary>
        /// Counterpart of getRegistrySMTPServer, writing the same SMTP Server value; the SmtpServer
        /// setter uses it in local-settings mode.
        /// </summary>
        public static void setRegistrySMTPString(string mailServer)
        {
            Utility.ModifyRegistry.SubKey += @"\Settings";
            Utility.ModifyRegistry.Write("SMTP Server", mailServer);
            Utility.ModifyRegistry.subKeyRestore();
        }
        public static string getRegistrySMTPUser()
        {
            Utility.ModifyRegistry.SubKey += @"\Settings";
            string value = Utility.ModifyRegistry.Read("SMTP User");
            Utility.ModifyRegistry.subKeyRestore();
            return value;
        }
        public static void setRegistrySMTPUser(string user)
        {
            Utility.ModifyRegistry.SubKey += @"\Settings";
            Utility.ModifyRegistry.Write("SMTP User", user);
            Utility.ModifyRegistry.subKeyRestore();
        }
        public static string getRegistrySMTPpwd()
        {
            Utility.ModifyRegistry.SubKey += @"\Settings";
            string value = Utility.ModifyRegistry.Read("SMTP PWD");
            Utility.ModifyRegistry.subKeyRestore();
            return value;
        }
        public static void setRegistrySMTPpwd(string pwd)
        {
            Utility.ModifyRegistry.SubKey += @"\Settings";
            Utility.ModifyRegistry.Write("SMTP PWD", pwd);
            Utility.ModifyRegistry.subKeyRestore();
        }
        /// <summary>
        /// Boolean settings are stored as the strings 1 and 0. A missing value gives this getter's
        /// default, false here; a stored value counts as true only when it parses to exactly 1, and
        /// Int32.TryParse sets intValue to 0 on failure, so text such as yes reads as false.
        /// </summary>
        public static bool getRegistrySMTPSSL()
        {
            Utility.ModifyRegistry.SubKey += @"\Settings";
            string value = Utility.ModifyRegistry.Read("SMTP SSL");
            Utility.ModifyRegistry.subKeyRestore();
            if (value == null)
            {
                return false;
            }
            else
            {
                int intValue = 1;

                Int32.TryParse(value, out intValue);

                return intValue == 1;
            }
        }
        /// <summary>
        /// Writes 1 for true and 0 for false, the form that getRegistrySMTPSSL parses.
        /// </summary>
        public static void setRegistrySMTPSSL(bool ssl)
        {
            Utility.ModifyRegistry.SubKey += @"\Settings";
            if (ssl == true)
                Utility.ModifyRegistry.Write("SMTP SSL", "1");
            else
                Utility.ModifyRegistry.Write("SMTP SSL", "0");
            Utility.ModifyRegistry.subKeyRestore();
        }
        /// <summary>
        /// Registry counterpart of SmsSenderActive in local-settings mode; false when the value is
        /// absent.
        /// </summary>
        public static bool getRegistrySMSActive()
        {
            Utility.ModifyRegistry.SubKey += @"\Settings";
            string value = Utility.ModifyRegistry.Read("SMSActive");
            Utility.ModifyRegistry.subKeyRestore();
            if (value == null)
            {
                return false;
            }
            else
            {
                int intValue = 1;

                Int32.TryParse(value, out intValue);

                return intValue == 1;
            }
        }
        public static void setRegistrySMSActive(bool useSMS)
        {
            Utility.ModifyRegistry.SubKey += @"\Settings";
            if (useSMS == true)
                Utility.ModifyRegistry.Write("SMSActive", "1");
            else
                Utility.ModifyRegistry.Write("SMSActive", "0");
            Utility.ModifyRegistry.subKeyRestore();
        }
        /// <summary>
        /// Registry counterpart of EmailSenderActive in local-settings mode; false when the value
        /// is absent.
        /// </summary>
        public static bool getRegistryMailActive()
        {
            Utility.ModifyRegistry.SubKey += @"\Settings";
            string value = Utility.ModifyRegistry.Read("MailActive");
            Utility.ModifyRegistry.subKeyRestore();
            if (value == null)
            {
                return false;
            }
            else
            {
                int intValue = 1;

                Int32.TryParse(value, out intValue);

                return intValue == 1;
            }
        }
        public static void setRegistryMailActive(bool useMail)
        {
            Utility.ModifyRegistry.SubKey += @"\Settings";
            if (useMail == true)
                Utility.ModifyRegistry.Write("MailActive", "1");
            else
                Utility.ModifyRegistry.Write("MailActive", "0");
            Utility.ModifyRegistry.subKeyRestore();
        }
        /// <summary>
        /// Unlike most flags here, a missing Notifier value reads as true; only a stored value that
        /// does not parse to 1 turns it off.
        /// </summary>
        public static bool getRegistryUseNotifier()
        {
            Utility.ModifyRegistry.SubKey += @"\Settings";
            string value = Utility.ModifyRegistry.Read("Notifier");
            Utility.ModifyRegistry.subKeyRestore();
            if (value == null)
            {
                return true;
            }
            else
            {
                int intValue = 1;

                Int32.TryParse(value, out intValue);

                return intValue == 1;
            }
        }
        public static void setRegistryUseNotifier(bool useNotifier)
        {
            Utility.ModifyRegistry.SubKey += @"\Settings";
            if (useNotifier == true)
                Utility.ModifyRegistry.Write("Notifier", "1");
            else
                Utility.ModifyRegistry.Write("Notifier", "0");
            Utility.ModifyRegistry.subKeyRestore();
        }
        /// <summary>
        /// intValue needs no initial value because TryParse always assigns its out parameter;
        /// absent gives false, 1 gives true, anything else false.
        /// </summary>
        public static bool getRegistryActiveSub()
        {
            ModifyRegistry.SubKey += @"\Settings";
            string value = Utility.ModifyRegistry.Read("ActiveSub");
            Utility.ModifyRegistry.subKeyRestore();
            if (value == null)
            {
                return false;
            }
            else
            {
                int intValue;

                Int32.TryParse(value, out intValue);

                return intValue == 1;
            }
        }
        public static void setRegistryActiveSub(bool activeSub)
        {
            Utility.ModifyRegistry.SubKey += @"\Settings";
            if (activeSub == true)
                Utility.ModifyRegistry.Write("ActiveSub", "1");
            else
                Utility.ModifyRegistry.Write("ActiveSub", "0");
            Utility.ModifyRegistry.subKeyRestore();
        }
        /// <summary>
        /// A missing value reads as true, so this setting is on until 0 is written.
        /// </summary>
        public static bool getRegistryDutyTooltip()
        {
            Utility.ModifyRegistry.SubKey += @"\Settings";
            string value = Utility.ModifyRegistry.Read("DutyTooltip");
            Utility.ModifyRegistry.subKeyRestore();
            if (value == null)
            {
                return true;
            }
            else
            {
                int intValue;

                Int32.TryParse(value, out intValue);

                return intValue == 1;
            }
        }
        public static void setRegistryDutyTooltip(bool showTip)
        {
            Utility.ModifyRegistry.SubKey += @"\Settings";
            if (showTip == true)
                Utility.ModifyRegistry.Write("DutyTooltip", "1");
            else
                Utility.ModifyRegistry.Write("DutyTooltip", "0");
            Utility.ModifyRegistry.subKeyRestore();
        }
        /// <summary>
        /// Integer setting with two distinct fallbacks: a missing value returns 10, but a value
        /// that fails to parse returns 0, because TryParse overwrites the initial 10 on failure;
        /// text such as abc therefore gives 0.
        /// </summary>
        public static int getRegistryServerErrorPriority()
        {
            Utility.ModifyRegistry.SubKey += @"\Settings";
            string value = Utility.ModifyRegistry.Read("ServerErrorPriority");
            Utility.ModifyRegistry.subKeyRestore();
            if (value == null)
            {
                return 10;
            }
            else
            {
                int intValue = 10;

                Int32.TryParse(value, out intValue);

                return intValue;
            }
        }
        /// <summary>
        /// Same fallback rule as getRegistryServerErrorPriority: missing gives 9600, unparseable
        /// text gives 0, and any parsed number is returned without a range check, negative numbers
        /// included.
        /// </summary>
        public static int getRegistryBaudRate()
        {
            Utility.ModifyRegistry.SubKey += @"\Settings";
            string value = Utility.ModifyRegistry.Read("BaudRate");
            Utility.ModifyRegistry.subKeyRestore();
            if (value == null)
            {
                return 9600;
            }
            else
            {
                int intValue = 9600;

                Int32.TryParse(value, out intValue);

                return intValue;
            }
        }
        /// <summary>
        /// Missing and unparseable values both give 0, so a stored 0 cannot be told apart from no
        /// setting at all.
        /// </summary>
        public static int getRegistryModemDelay()
        {
            Utility.ModifyRegistry.SubKey += @"\Settings";
            string value = Utility.ModifyRegistry.Read("ModemDelay");
            Utility.ModifyRegistry.subKeyRestore();
            if (value == null)
            {
                return 0;
            }
            else
            {
                int intValue = 0;

                Int32.TryParse(value, out intValue);

                return intValue;
            }
        }
        /// <summary>
        /// Returns the stored number unchanged; callers receive 0 when the value is missing or not
        /// numeric.
        /// </summary>
        public static int getRegistryCalendarMode()
        {
            Utility.ModifyRegistry.SubKey += @"\Settings";
            string value = Utility.ModifyRegistry.Read("CalendarMode");
            Utility.ModifyRegistry.subKeyRestore();
            if (value == null)
            {
                return 0;
            }
            else
            {
                int intValue = 0;

                Int32.TryParse(value, out intValue);

                return intValue;
            }
        }
        /// <summary>
        /// Defaults to true when absent; once a value is written, only one that parses to 1 keeps
        /// it true.
        /// </summary>
        public static bool getRegistryAutoLoad()
        {
            Utility.ModifyRegistry.SubKey += @"\Settings";
            string value = Utility.ModifyRegistry.Read("Auto load config");
            Utility.ModifyRegistry.subKeyRestore();
            if (value == null)
            {
                return true;
            }
            else
            {
                int intValue = 1;

                Int32.TryParse(value, out intValue);

                return intValue == 1;
            }
        }
        public static void setRegistryAutoLoad(bool autoLoadActive)
        {
            Utility.ModifyRegistry.SubKey += @"\Settings";
            if (autoLoadActive == true)
                Utility.ModifyRegistry.Write("Auto load config", "1");
            else
                Utility.ModifyRegistry.Write("Auto load config", "0");
            Utility.ModifyRegistry.subKeyRestore();
        }

        /// <summary>
        /// Defaults to false when absent, the opposite of getRegistryAutoLoad.
        /// </summary>
        public static bool getRegistryAutoStart()
        {
            Utility.ModifyRegistry.SubKey += @"\Settings";
            string value = Utility.ModifyRegistry.Read("Auto start monitor");
            Utility.ModifyRegistry.subKeyRestore();
            if (value == null)
            {
                return false;
            }
            else
            {
                int intValue = 1;

                Int32.TryParse(value, out intValue);

                return intValue == 1;
            }
        }
        public static void setRegistryAutoStart(bool autoStartActive)
        {
            Utility.ModifyRegistry.SubKey += @"\Settings";
            if (autoStartActive == true)
                Utility.ModifyRegistry.Write("Auto start monitor", "1");
            else
                Utility.ModifyRegistry.Write("Auto start monitor", "0");

            Utility.ModifyRegistry.subKeyRestore();
        }

        /// <summary>
        /// Defaults to false when absent or unparseable; stored with the same 1/0 convention as the
        /// other flags.
        /// </summary>
        public static bool getRegistryAutoSave()
        {
            Utility.ModifyRegistry.SubKey += @"\Settings";
            string value = Utility.ModifyRegistry.Read("AutoSave");
            Utility.ModifyRegistry.subKeyRestore();
            if (value == null)
            {
                return false;
            }
            else
            {
                int intValue = 0;

                Int32.TryParse(value, out intValue);

                return intValue == 1;
            }
        }
        public static void setRegistryAutoSave(bool autoSaveActive)
        {
            Utility.ModifyRegistry.SubKey += @"\Settings";
            if (autoSaveActive == true)
                Utility.ModifyRegistry.Write("AutoSave", "1");
            else
                Utility.ModifyRegistry.Write("AutoSave", "0");

            Utility.ModifyRegistry.subKeyRestore();
        }
        /// <summary>
        /// Central switch consulted by every registry-backed property below, such as ComPort,
        /// SimPassword and SmtpServer. It is read on each property access, so changing it takes
        /// effect immediately and makes those properties read and write registry values instead of
        /// the instance fields.
        /// </summary>
        public static bool getRegistryUseLocalServiceSettings()
        {
            Utility.ModifyRegistry.SubKey += @"\Settings";
            string value = Utility.ModifyRegistry.Read("UseLocalServices");
            Utility.ModifyRegistry.subKeyRestore();
            if (value == null)
            {
                return false;
            }
            else
            {
                int intValue = 1;

                Int32.TryParse(value, out intValue);

                return intValue == 1;
            }
        }
        /// <summary>
        /// Defaults to false when absent; only a stored value parsing to 1 turns it on.
        /// </summary>
        public static bool getRegistryCheckModemLine()
        {
            Utility.ModifyRegistry.SubKey += @"\Settings";
            string value = Utility.ModifyRegistry.Read("CheckModemLine");
            Utility.ModifyRegistry.subKeyRestore();
            if (value == null)
            {
                return false;
            }
            else
            {
                int intValue = 1;

                Int32.TryParse(value, out intValue);

                return intValue == 1;
            }
        }

        /// <summary>
        /// Changing this value reroutes all registry-backed properties at once; values already held
        /// in the instance fields stay there and are not copied to the registry.
        /// </summary>
        public static void setRegistryUseLocalServiceSettings(bool useLocal)
        {
            Utility.ModifyRegistry.SubKey += @"\Settings";
            if (useLocal == true)
                Utility.ModifyRegistry.Write("UseLocalServices", "1");
            else
                Utility.ModifyRegistry.Write("UseLocalServices", "0");
            Utility.ModifyRegistry.subKeyRestore();
        }

        /// <summary>
        /// Defaults to false when the value is absent or does not parse to 1.
        /// </summary>
        public static bool getRegistrySubscribe()
        {
            Utility.ModifyRegistry.SubKey += @"\Settings";
            string value = Utility.ModifyRegistry.Read("Subscribe config");
            Utility.ModifyRegistry.subKeyRestore();
            if (value == null)
            {
                return false;
            }
            else
            {
                int intValue = 0;

                Int32.TryParse(value, out intValue);

                return intValue == 1;
            }
        }
        public static void setRegistrySubscribe(bool subscribeConfig)
        {
            Utility.ModifyRegistry.SubKey += @"\Settings";
            if (subscribeConfig == true)
                Utility.ModifyRegistry.Write("Subscribe config", "1");
            else
                Utility.ModifyRegistry.Write("Subscribe config", "0");
            Utility.ModifyRegistry.subKeyRestore();
        }
        /// <summary>
        /// Same 1/0 convention; false when absent.
        /// </summary>
        public static bool getRegistryUseDualized()
        {
            Utility.ModifyRegistry.SubKey += @"\Settings";
            string value = Utility.ModifyRegistry.Read("Dualized");
            Utility.ModifyRegistry.subKeyRestore();
            if (value == null)
            {
                return false;
            }
            else
            {
                int intValue = 0;

                Int32.TryParse(value, out intValue);

                return intValue == 1;
            }
        }
        public static void setRegistryUseDualized(bool use)
        {
            Utility.ModifyRegistry.SubKey += @"\Settings";
            if (use == true)
                Utility.ModifyRegistry.Write("Dualized", "1");
            else
                Utility.ModifyRegistry.Write("Dualized", "0");
            Utility.ModifyRegistry.subKeyRestore();
        }

        /// <summary>
        /// A null from Read becomes an empty string, so callers always receive a non-null string.
        /// </summary>
        public static string getRegistryRequiredPassword()
        {
            Utility.ModifyRegistry.SubKey += @"\Settings";
            string value = Utility.ModifyRegistry.Read("ActionRequirePassword");
            Utility.ModifyRegistry.subKeyRestore();
            if (value == null)
            {
                return "";
            }
            else
            {
                return value;
            }
        }
        /// <summary>
        /// Stores the text exactly as passed, under the ActionRequirePassword name that
        /// getRegistryRequiredPassword reads.
        /// </summary>
        public static void setRegistryRequiredPassword(string ReqPass)
        {
            Utility.ModifyRegistry.SubKey += @"\Settings";
            Utility.ModifyRegistry.Write("ActionRequirePassword", ReqPass);
            Utility.ModifyRegistry.subKeyRestore();
        }

        #endregion
        /// <summary>
        /// Runtime only: not written to the XML, so a loaded instance starts with the constructor's
        /// placeholder name.
        /// </summary>
        [XmlIgnore]
        public string CurrentFile
        {
            get
            {
                return currentFile;
            }
            set
            { 
                currentFile = value;
            }
        }
        /// <summary>
        /// ActiveSince, ActiveTime and the session counters below are XmlIgnore but are copied by
        /// the copy constructor; they exist only for the running process.
        /// </summary>
        [XmlIgnore]
        public DateTime ActiveSince
        {
            get
            {
                return this.activeSince;
            }
            set
            {
                activeSince = value;
            }
        }
        [XmlIgnore]
        public TimeSpan ActiveTime
        {
            get
            {
                return this.activeTime;
            }
            set
            {
                activeTime = value;
            }
        }

        [XmlIgnore]
        public int SmsMessagesSentSession
        {
            get
            {
                return smsMessagesSentSession;
            }
            set
            {
                smsMessagesSentSession = value;
            }
        }
        [XmlIgnore]
        public int AlarmsAcknowledgedSession
        {
            get
            {
                return alarmsAcknowledgedSession;
            }
            set
            {
                alarmsAcknowledgedSession = value;
            }
        }
        [XmlIgnore]
        public int AlarmsRecievedSession
        {
            get
            {
                return alarmsRecievedSession;
            }
            set
            {
                alarmsRecievedSession = value;
            }
        }
        
        /// <summary>
        /// Serialized, unlike the session values above; the constructor default is 50.
        /// </summary>
        public Int32 SliderPosition
        {
            get
            {
                return sliderPosition;
            }
            set 
            {
                sliderPosition = value;
            }
        }
        /// <summary>
        /// Filter
        /// </summary>
        public List<Filter> AMSFilters
        {
            // The list properties return the stored list itself, so callers edit the
            // configuration's own list; a setter replaces the reference, and a null assigned here
            // is returned as null.
            get
            {
                return amsFilters;
            }
            set
            {
                amsFilters = value;
            }
        }
        /// <summary>
        /// FilterGroup
        /// </summary>
        public List<FilterGroup> AMSFilterGroups
        {
            get
            {
                return amsFilterGroups;
            }
            set
            {
                amsFilterGroups = value;
            }
        }
        /// <summary>
        /// Operator
        /// </summary>
        public List<Operator> AMSOperators
        {
            get
            {
                return amsOperators;
            }
            set
            {
                amsOperators = value;
            }
        }
        /// <summary>
        /// Appointment
        /// </summary>
        public List<Appointment> AMSAppointments
        {
            get
            {
                return amsAppointments;
            }
            set
            {
                amsAppointments = value;
            }
        }
        /// <summary>
        /// IGSSServer
        /// </summary>
        public List<IGSSServer> IgssServers
        {
            get
            {
                return igssServers;
            }
            set
            {
                igssServers = value;
            }
        }
        /// <summary>
        /// SpecialDay
        /// </summary>
        public List<SpecialDay> SpecialDates
        {
            get
            {
                return specialDates;
            }
            set
            {
                specialDates = value;
            }
        }
        /// <summary>
        /// Period
        /// </summary>
        public List<Period> AmsCalendars
        {
            get
            {
                return amsCalendars;
            }
            set
            {
                amsCalendars = value;
            }
        }
        /// <summary>
        /// CalendarSetup
        /// </summary>
        public List<CalendarSetup> AmsCalendarSetups
        {
            get
            {
                return amsCalendarSetups;
            }
            set
            {
                amsCalendarSetups = value;
            }
        }
        /// <summary>
        /// SmsCommand
        /// </summary>
        public List<SmsCommand> AmsSmsCommands
        {
            get
            {
                return amsSmsCommands;
            }
            set
            {
                amsSmsCommands = value;
            }

        }
        public bool UseRemote
        {
            get
            {
                return useRemote;
            }
            set
            {
                useRemote = value;
            }
        }
        public bool UseGetValues
        {
            get
            {
                return useGetValues;
            }
            set
            {
                useGetValues = value;
            }
        }
        [XmlIgnore]
        public IGSSServer DefaultGetServer
        {
            get
            {
                return defaultGetServer;
            }
            // Copies the server's ServerName into the serialized name at assignment time; null
            // clears it to an empty string.
            set
            {
                defaultGetServer = value;
	        if (defaultGetServer != null)
	        {
	            defaultGetServerName = defaultGetServer.ServerName;
		    return;
		}
		defaultGetServerName = "";
            }
        }
        public string DefaultGetServerName
        {
            get
            {
                // Prefers the live server's current name and falls back to the stored string only
                // when no server object is set, which is the state right after a file is loaded.
                if (defaultGetServer != null)
                {
                    return defaultGetServer.ServerName;
                }
                else
                {
                    return defaultGetServerName;
                }
            }
            set
            {
                defaultGetServerName = value;
            }
        }
        /// <summary>
        /// Does the same as the DefaultGetServer setter, keeping the object and the saved name
        /// together.
        /// </summary>
        public void setDefaultGetServer(IGSSServer igssServer)
        {
	    defaultGetServer = igssServer;
	    if (igssServer == null)
	    {
                defaultGetServerName = "";
                return;
	    }
	    defaultGetServerName = defaultGetServer.ServerName;
        }

        /// <summary>
        /// theme in alarm calendar
        /// </summary>
        public Scheme ColScheme
        {
            get
            {
                return colorScheme;
            }
            set
            {
                colorScheme = value;
            }
        }
        /// <summary>
        /// calendar working hour start
        /// </summary>
        public DateTime WorkingHourStart
        {
            get
            {
                return workingHourStart;
            }
            set
            {
                workingHourStart = value;
            }
        }
        /// <summary>
        /// calendar working hour end
        /// </summary>
        public DateTime WorkingHourEnd
        {
            get
            {
                return workingHourEnd;
            }
            set
            {
                workingHourEnd = value;
            }
        }
        /// <summary>
        /// how many pixels does a half hour have
        /// </summary>
        public Int32 HalfHourHeight
        {
            get
            {
                return halfHourHeight;
            }
            set
            {
                halfHourHeight = value;
            }
        }

        /// <summary>
        /// how often should the service application 
        /// check for new alarms in seconds
        /// </summary>
        public Int32 CheckAlarmsEvery
        {
            get
            {
                return checkAlarmsEvery;
            }
            set
            {
                checkAlarmsEvery = value;
            }
        }

        /// <summary>
        /// alarms are delayed in seconds
        /// </summary>
        public Int32 DelayAlarm
        {
            get
            {
                return delayAlarm;
            }
            // Writes the static delayAlarmSecs and then the instance field, so loading a file or
            // setting the value on any instance also updates the process-wide copy.
            set
            {
                delayAlarmSecs = value;
                delayAlarm = value;
            }
        }

        /// <summary>
        /// ignore alarms that have been received 
        /// within x minutes - default 10
        /// </summary>
        public Int32 IgnoreHandledWithin
        {
            get
            {
                return ignoreHandledWithin;
            }
            set
            {
                ignoreHandledWithin = value;
            }
        }

        /// <summary>
        /// how to acknowledge alarms
        /// </summary>
        public Acknowledgetypes AcknowledgeType
        {
            get
            {
                return acknowledgeType;
            }
            set
            {
                acknowledgeType = value;
            }
        }
        public Int32 MessageToBackupAfter
        {
            get
            {
                return messageToBackupAfter;
            }
            set
            {
                messageToBackupAfter = value;
            }
        }
        public Int32 RestartAlarmAfter
        {
            get
            {
                return restartAlarmAfter;
            }
            set
            {
                restartAlarmAfter = value;
            }
        }
        public bool RestartAlarmActive
        {
            get
            {
                return restartAlarmActive;
            }
            set
            {
                restartAlarmActive = value;
            }
        }

        public Int32 CycleAlarms
        {
            get
            {
                return cycleAlarms;
            }
            set
            {
                cycleAlarms = value;
            }
        }

        /// <summary>
        /// sendOnAcknowledge
        /// </summary>
        public bool SendOnAcknowledge
        {
            get
            {
                return sendOnAcknowledge;
            }
            set
            {
                sendOnAcknowledge = value;
            }
        }
        public bool SetIgssObjectAlarm
        {
            get
            {
                return setIgssObjectAlarm;
            }
            set
            {
                setIgssObjectAlarm = value;
            }
        }
        public string IgssAlarmObjectName
        {
            get
            {
                return igssAlarmObjectName;
            }
            set
            {
                igssAlarmObjectName = value;
            }
        }
        public bool SendOnAlarmEnded
        {
            get
            {
                return sendOnAlarmEnded;
            }
            set
            {
                sendOnAlarmEnded = value;
            }
        }
        public bool OnlySendReplyOnError
        {
            get
            {
                return onlySendReplyOnError;
            }
            set
            {
                onlySendReplyOnError = value;
            }
        }
        /// <summary>
        /// serverAlarmErrorCountLimit
        /// </summary>
        public Int32 ServerAlarmErrorCountLimit
        {
            get
            {
                return serverAlarmErrorCountLimit;
            }
            set
            {
                serverAlarmErrorCountLimit = value;
            }
        }
        /// <summary>
        /// SendOnServerErrors
        /// </summary>
        public bool SendOnServerErrors
        {
            get
            {
                return sendOnServerErrors;
            }
            set
            {
                sendOnServerErrors = value;
            }
        }
        /// <summary>
        /// RemoveOldAlarms
        /// </summary>
        public bool RemoveOldAlarms
        {
            get
            {
                return removeOldAlarms;
            }
            set
            {
                removeOldAlarms = value;
            }
        }


        /// <summary>
        /// noAlarmsOnStart
        /// </summary>
        public bool NoAlarmsOnStart
        {
            get
            {
                return noAlarmsOnStart;
            }
            set
            {
                noAlarmsOnStart = value;
            }
        }

        /// <summary>
        /// dualServerPort
        /// </summary>
        public Int32 DualServerPort
        {
            // No range check; the constructor and the field initializer both give 3000.
            get
            {
                return dualServerPort;
            }
            set
            {
                dualServerPort = value;
            }
        }
        /// <summary>
        /// dualServerIP
        /// </summary>
        public string DualServerIP
        {
            get
            {
                return dualServerIP;
            }
            set
            {
                dualServerIP = value;
            }
        }

        /// <summary>
        /// smsAlarmActive
        /// </summary>
        public bool SmsAlarmActive
        {
            get
            {
                return smsAlarmActive;
            }
            set
            {
                smsAlarmActive = value;
            }
        }
        /// <summary>
        /// sendSmsAlarmAcknowledge
        /// </summary>
        public bool SendSmsAlarmAcknowledge
        {
            get
            {
                return sendSmsAlarmAcknowledge;
            }
            set
            {
                sendSmsAlarmAcknowledge = value;
            }
        }
        /// <summary>
        /// useVerifiedSenderList
        /// </summary>
        public bool UseVerifiedSenderList
        {
            get
            {
                return useVerifiedSenderList;
            }
            set
            {
                useVerifiedSenderList = value;
            }
        }
        /// <summary>
        /// verifiedSenders
        /// </summary>
        public List<VerifiedMobile> VerifiedSenders
        {
            get
            {
                return verifiedSenders;
            }
            // Assigning a new list replaces the one FindVerifiedMobile searches; assigning null
            // makes that method throw when it enumerates.
            set
            {
                verifiedSenders = value;
            }
        }
        /// <summary>
        /// maxFileSize
        /// </summary>
        public Int32 MaxFileSize
        {
            get
            {
                return maxFileSize;
            }
            set
            {
                maxFileSize = value;
            }
        }
        /// <summary>
        /// fileName
        /// </summary>
        public string FileName
        {
            get
            {
                return fileName;
            }
            set
            {
                fileName = value;
            }
        }
        /// <summary>
        /// loggingLevel
        /// </summary>
        [XmlIgnore]
        public IGSS.LOGLEVEL LogLevel
        {
            // XmlIgnore, so this logging level is never written to or read from the file; after a
            // load it keeps the constructor value PARAMETER.
            get
            {
                return loggingLevel;
            }
            set
            {
                loggingLevel = value;
            }
        }
        /// <summary>
        /// loggingLevel
        /// </summary>
        public LoggingLevels LoggingLevel
        {
            // Serialized logging element; it reads and writes its own field and has no effect on
            // LogLevel.
            get
            {
                return logginLevelNotUsed;
            }
            set
            {
                logginLevelNotUsed = value;
            }
        }

        /// <summary>
        /// smsTitle
        /// </summary>
        public string SmsTitle
        {
            // BuildAlarmSMS uses this as its first line only when IncludeTitle is true and the
            // title is not empty.
            get
            {
                return smsTitle;
            }
            set
            {
                smsTitle = value;
            }
        }
        /// <summary>
        /// includeTitle
        /// </summary>
        public bool IncludeTitle
        {
            get
            {
                return includeTitle;
            }
            set
            {
                includeTitle = value;
            }
        }
        /// <summary>
        /// includeAcknowledgeSequence
        /// </summary>
        public bool IncludeAcknowledgeSequence
        {
            get
            {
                return includeAcknowledgeSequence;
            }
            set
            {
                includeAcknowledgeSequence = value;
            }
        }
        /// <summary>
        /// includeConfigurationName
        /// </summary>
        public bool IncludeConfigurationName
        {
            // Not set by the parameterless constructor, so it starts false; when true,
            // BuildAlarmSMS adds the station name line.
            get
            {
                return includeConfigurationName;
            }
            set
            {
                includeConfigurationName = value;
            }
        }
        /// <summary>
        /// includeAlarmNumber
        /// </summary>
        public bool IncludeAlarmNumber
        {
            get
            {
                return includeAlarmNumber;
            }
            set
            {
                includeAlarmNumber = value;
            }
        }
        /// <summary>
        /// includeAlarmState
        /// </summary>
        public bool IncludeAlarmState
        {
            get
            {
                return includeAlarmState;
            }
            set
            {
                includeAlarmState = value;
            }
        }
        /// <summary>
        /// includeAlarmPriority
        /// </summary>
        public bool IncludeAlarmPriority
        {
            get
            {
                return includeAlarmPriority;
            }
            set
            {
                includeAlarmPriority = value;
            }
        }
        /// <summary>
        /// includeUTCStartTime
        /// </summary>
        public bool IncludeUTCStartTime
        {
            get
            {
                return includeUTCStartTime;
            }
            set
            {
                includeUTCStartTime = value;
            }
        }
        /// <summary>
        /// includeLocalStartTime
        /// </summary>
        public bool IncludeLocalStartTime
        {
            get
            {
                return includeLocalStartTime;
            }
            set
            {
                includeLocalStartTime = value;
            }
        }
        /// <summary>
        /// includeObjectName
        /// </summary>
        public bool IncludeObjectName
        {
            get
            {
                return includeObjectName;
            }
            set
            {
                includeObjectName = value;
            }
        }
        /// <summary>
        /// includeAreaName
        /// </summary>
        public bool IncludeAreaName
        {
            // Also left at false by the constructor; controls the area line in BuildAlarmSMS.
            get
            {
                return includeAreaName;
            }
            set
            {
                includeAreaName = value;
            }
        }
        /// <summary>
        /// includeWorstvalue
        /// </summary>
        public bool IncludeWorstvalue
        {
            // XmlSerializer names the element after the property, IncludeWorstvalue, not after the
            // field.
            get
            {
                return includeWorstValue;
            }
            set
            {
                includeWorstValue = value;
            }
        }
        /// <summary>
        /// includeDriverInfo
        /// </summary>
        public bool IncludeDriverInfo
        {
            get
            {
                return includeDriverInfo;
            }
            set
            {
                includeDriverInfo = value;
            }
        }
        /// <summary>
        /// includeObjectDescription
        /// </summary>
        public bool IncludeObjectDescription
        {
            get
            {
                return includeObjectDescription;
            }
            set
            {
                includeObjectDescription = value;
            }
        }
        /// <summary>
        /// includeAlarmText
        /// </summary>
        public bool IncludeAlarmText
        {
            get
            {
                return includeAlarmText;
            }
            set
            {
                includeAlarmText = value;
            }
        }
        /// <summary>
        /// includeNodeName
        /// </summary>
        public bool IncludeNodeName
        {
            get
            {
                return includeNodeName;
            }
            set
            {
                includeNodeName = value;
            }
        }
        /// <summary>
        /// superVisorActive
        /// </summary>
        public bool SuperVisorActive
        {
            // One of the two preconditions of IsSuperVisorActiveNow, together with a non-null
            // GlobalOperator.
            get
            {
                return superVisorActive;
            }
            set
            {
                superVisorActive = value;
            }
        }
        /// <summary>
        /// superFilterActive
        /// </summary>
        public bool SuperFilterActive
        {
            get
            {
                return superFilterActive;
            }
            set
            {
                superFilterActive = value;
            }
        }
        /// <summary>
        /// sendMessageOnDutyStart
        /// </summary>
        public bool SendMessageOnDutyStart
        {
            get
            {
                return sendMessageOnDutyStart;
            }
            set
            {
                sendMessageOnDutyStart = value;
            }
        }
        /// <summary>
        /// sendOnEachDutyChange
        /// </summary>
        public bool SendOnEachDutyChange
        {
            get
            {
                return sendOnEachDutyChange;
            }
            set
            {
                sendOnEachDutyChange = value;
            }
        }
        /// <summary>
        /// sendOnOperatorTypeChange
        /// </summary>
        public bool SendOnOperatorTypeChange
        {
            get
            {
                return sendOnOperatorTypeChange;
            }
            set
            {
                sendOnOperatorTypeChange = value;
            }
        }
        /// <summary>
        /// sendDailyMessage
        /// </summary>
        public bool SendDailyMessage
        {
            get
            {
                return sendDailyMessage;
            }
            set
            {
                sendDailyMessage = value;
            }
        }
        /// <summary>
        /// sendDailyMessageOp
        /// </summary>
        public bool SendDailyMessageOp
        {
            get
            {
                return sendDailyMessageOp;
            }
            set
            {
                sendDailyMessageOp = value;
            }
        }
        /// <summary>
        /// dailyMessageTime
        /// </summary>
        public DateTime DailyMessageTime
        {
            get
            {
                return dailyMessageTime;
            }
            set
            {
                dailyMessageTime = value;
            }
        }
        /// <summary>
        /// dailyMessageTimeOp
        /// </summary>
        public DateTime DailyMessageTimeOp
        {
            get
            {
                return dailyMessageTimeOp;
            }
            set
            {
                dailyMessageTimeOp = value;
            }
        }
        /// <summary>
        /// simPassword
        /// </summary>
        [XmlIgnore]
        public string SimPassword
        {
            // In local-settings mode each get makes two registry reads, the mode flag and then the
            // value; otherwise it returns the field that XmlSimPassword serializes.
            get
            {
                if (getRegistryUseLocalServiceSettings())
                {
                    return getRegistrySimPin();
                }
                else
                {
                    return simPassword;
                }
            }
            // The setter uses the same switch, so with local settings on, a value assigned here
            // goes to the registry while the field, and therefore the saved file, keeps its
            // previous value.
            set
            {
                if (getRegistryUseLocalServiceSettings())
                {
                    setRegistrySimPin(value);
                }
                else
                {
                    simPassword = value;
                }
            }
        }
        /// <summary>
        /// Serialized twin that always uses the field, so saving and loading never touch the
        /// registry value, whatever getRegistryUseLocalServiceSettings returns.
        /// </summary>
        [XmlElement("SimPassword", DataType = "string")]
        public string XmlSimPassword
        {
            get
            {
                return simPassword;
            }
            set
            {
                simPassword = value;
            }
            
        }
        /// <summary>
        /// centralPhoneNumber
        /// </summary>
        [XmlIgnore]
        public string CentralPhoneNumber
        {
            // Same registry-or-field switch as SimPassword, applied to the SMS central number.
            get
            {
                if (getRegistryUseLocalServiceSettings())
                {
                    return getRegistryCentral();
                }
                else
                {
                    return centralPhoneNumber;
                }
            }
            set
            {
                if (getRegistryUseLocalServiceSettings())
                {
                    setRegistryCentral(value);
                }
                else
                {
                    centralPhoneNumber = value;
                }
            }
            
        }
        /// <summary>
        /// Field-only twin written to the file as CentralPhoneNumber.
        /// </summary>
        [XmlElement("CentralPhoneNumber", DataType = "string")]
        public string XmlCentralPhoneNumber
        {
            get
            {
                return centralPhoneNumber;
            }
            set
            {
                centralPhoneNumber = value;
            }
            
        }
        /// <summary>
        /// ComPort
        /// </summary>
        [XmlIgnore]
        public string ComPort
        {
            // Same switch for the COM port; in local-settings mode getRegistryComPort returns
            // whatever Read gives, which can be null when nothing is stored, instead of the Com1
            // default held in the field.
            get
            {
                if (getRegistryUseLocalServiceSettings())
                {
                    return getRegistryComPort();
                }
                else
                {
                    return comPort;
                }
            }
            set
            {
                if (getRegistryUseLocalServiceSettings())
                {
                    setRegistryComPort(value);
                }
                else
                {
                    comPort = value;
                }
            }
        }

        /// <summary>
        /// For a new configuration the file receives the field default, Com1.
        /// </summary>
        [XmlElement("ComPort", DataType = "string")]
        public string XmlComPort
        {
            get
            {
                return comPort;
            }
            set
            {
                comPort = value;
            }
        }
        /// <summary>
        /// emailSenderActive
        /// </summary>
        [XmlIgnore]
        public bool EmailSenderActive
        {
            // In local-settings mode the value comes from MailActive, which reads as false when
            // absent.
            get
            {
                if (getRegistryUseLocalServiceSettings())
                {
                    return getRegistryMailActive();
                }
                else
                {
                    return emailSenderActive;
                }
            }
            set
            {
                if (getRegistryUseLocalServiceSettings())
                {
                    setRegistryMailActive(value);
                }
                else
                {
                    emailSenderActive = value;
                }
            }
        }
        /// <summary>
        /// Field-only twin, serialized as an XML boolean.
        /// </summary>
        [XmlElement("EmailSenderActive", DataType = "boolean")]
        public bool XmlEmailSenderActive
        {
            get
            {
                return emailSenderActive;
            }
            set
            {
                emailSenderActive = value;
            }
        }
        /// <summary>
        /// smsSenderActive
        /// </summary>
        [XmlIgnore]
        public bool SmsSenderActive
        {
            // Switches between the SMSActive registry flag and the field in the same way.
            get
            {
                if (getRegistryUseLocalServiceSettings())
                {
                    return getRegistrySMSActive();
                }
                else
                {
                    return smsSenderActive;
                }
            }
            set
            {
                if (getRegistryUseLocalServiceSettings())
                {
                    setRegistrySMSActive(value);
                }
                else
                {
                    smsSenderActive = value;
                }
            }
        }
        [XmlElement("SmsSenderActive", DataType = "boolean")]
        public bool XmlSmsSenderActive
        {
            get
            {
                return smsSenderActive;
            }
            set
            {
                smsSenderActive = value;
            }
        }

        /// <summary>
        /// modemInitString
        /// </summary>
        [XmlIgnore]
        public string ModemInitString
        {
            // With local settings on, the init string comes from the registry Init String value
            // instead of the field default.
            get
            {
                if (getRegistryUseLocalServiceSettings())
                {
                    return getRegistryInitString();
                }
                else
                {
                    return modemInitString;
                }
            }
            set
            {
                if (getRegistryUseLocalServiceSettings())
                {
                    setRegistryInitString(value);
                }
                else
                {
                    modemInitString = value;
                }
            }
        }
        [XmlElement("ModemInitString", DataType = "string")]
        public string XmlModemInitString
        {
            get
            {
                return modemInitString;
            }
            set
            {
                modemInitString = value;
            }
        }
        /// <summary>
        /// smtpServer
        /// </summary>
        [XmlIgnore]
        public string SmtpServer
        {
            // Same switch for the SMTP server address.
            get
            {
                if (getRegistryUseLocalServiceSettings())
                {
                    return getRegistrySMTPServer();
                }
                else
                {
                    return smtpServer;
                }
            }
            set
            {
                if (getRegistryUseLocalServiceSettings())
                {
                    setRegistrySMTPString(value);
                }
                else
                {
                    smtpServer = value;
                }
            }
        }
        [XmlElement("SmtpServer", DataType = "string")]
        public string XmlSmtpServer
        {
            get
            {
                return smtpServer;
            }
            set
            {
                smtpServer = value;
            }
        }
        /// <summary>
        /// smtpUser
        /// </summary>
        [XmlIgnore]
        public string SmtpUser
        {
            // Same switch for the SMTP user name.
            get
            {
                if (getRegistryUseLocalServiceSettings())
                {
                    return getRegistrySMTPUser();
                }
                else
                {
                    return smtpUser;
                }
            }
            set
            {
                if (getRegistryUseLocalServiceSettings())
                {
                    setRegistrySMTPUser(value);
                }
                else
                {
                    smtpUser = value;
                }
            }
        }
        [XmlElement("SmtpUser", DataType = "string")]
        public string XmlSmtpUser
        {
            get
            {
                return smtpUser;
            }
            set
            {
                smtpUser = value;
            }
        }
        /// <summary>
        /// smtpPwd
        /// </summary>
        [XmlIgnore]
        public string SmtpPwd
        {
            // Same switch for the SMTP password; the serialized twin XmlsmtpPwdr writes the field
            // to the file element SmtpPwd.
            get
            {
                if (getRegistryUseLocalServiceSettings())
                {
                    return getRegistrySMTPpwd();
                }
                else
                {
                    return smtpPwd;
                }
            }
            set
            {
                if (getRegistryUseLocalServiceSettings())
                {
                    setRegistrySMTPpwd(value);
                }
                else
                {
                    smtpPwd = value;
                }
            }
        }
        [XmlElement("SmtpPwd", DataType = "string")]
        public string XmlsmtpPwdr
        {
            get
            {
                return smtpPwd;
            }
            set
            {
                smtpPwd = value;
            }
        }
        /// <summary>
        /// smtpSSL
        /// </summary>
        [XmlIgnore]
        public bool SmtpSSL
        {
            // In local-settings mode SSL is on only when SMTP SSL parses to 1; absent means off.
            get
            {
                if (getRegistryUseLocalServiceSettings())
                {
                    return getRegistrySMTPSSL();
                }
                else
                {
                    return smtpSSL;
                }
            }
            set
            {
                if (getRegistryUseLocalServiceSettings())
                {
                    setRegistrySMTPSSL(value);
                }
                else
                {
                    smtpSSL = value;
                }
            }
        }
        /// <summary>
        /// Field-only twin serialized as SmtpSSL; the parameterless constructor does not set the
        /// field, so it starts false.
        /// </summary>
        [XmlElement("SmtpSSL", DataType = "boolean")]
        public bool XmlsmtpSSL
        {
            get
            {
                return smtpSSL;
            }
            set
            {
                smtpSSL = value;
            }
        }

        /// <summary>
        /// senderEmail
        /// </summary>
        public string SenderEmail
        {
            // Not registry-backed, unlike the other mail settings: it always uses the field and is
            // serialized directly.
            get
            {
                return senderEmail;
            }
            set
            {
                senderEmail = value;
            }
        }
        /// <summary>
        /// Serialized as a full object, so a loaded file yields a separate Operator instance rather
        /// than a reference to an entry of AMSOperators; IsSuperVisorActiveNow returns false while
        /// this is null.
        /// </summary>
        public Operator GlobalOperator
        {
            get
            {
                return globalOperator;
            }
            set
            {
                globalOperator = value;
            }
        }
        [XmlIgnore]
        public Filter GlobalFilter
        {
            get
            {
                return globalFilter;
            }
            // Copies the assigned filter's Name into globalFilterName at this moment; null clears
            // it.
            set
            {
                globalFilter = value;
	        if (value != null)
	        {
	            globalFilterName = value.Name;
		    return;
		}
		globalFilterName = "";
            }
        }
        [XmlIgnore]
        public FilterGroup GlobalFilterGroup
        {
            get
            {
                return globalFilterGroup;
            }
            set
            {
                globalFilterGroup = value;
	        if (value != null) 
		{
	            globalFilterGroupName = value.Name;
		    return;
		}
		globalFilterGroupName = "";
            }
        }
        
        public string GlobalFilterName
        {
            get
            {
                // Prefers the live filter's current Name, so renaming the assigned filter changes
                // what is saved; without a filter, as after a load, the stored name is returned.
                if (globalFilter != null)
                {
                    return globalFilter.Name;
                }
                else
                {
                    return globalFilterName;
                }
            }
            set
            {
                globalFilterName = value;
            }
        }
        public string GlobalFilterGroupName
        {
            get
            {
                // Same preference as GlobalFilterName, applied to the filter group.
                if (globalFilterGroup != null)
                {
                    return globalFilterGroup.Name;
                }
                else
                {
                    return globalFilterGroupName;
                }
            }
            set
            {
                globalFilterGroupName = value;
            }
        }

        /// <summary>
        /// supervisorWeekendsActive
        /// </summary>
        public bool SupervisorWeekendsActive
        {
            // The XML elements take the property names SupervisorWeekendsActive and
            // SupervisorWeekdaysActive, not the field names.
            get
            {
                return supervisorWeekendsAvtive;
            }
            set
            {
                supervisorWeekendsAvtive = value;
            }
        }
        /// <summary>
        /// supervisorWeekdaysActive
        /// </summary>
        public bool SupervisorWeekdaysActive
        {
            get
            {
                return supervisorWeekdaysAvtive;
            }
            set
            {
                supervisorWeekdaysAvtive = value;
            }
        }
        /// <summary>
        /// supStartWkend
        /// </summary>
        public DateTime SupervisorWeekendStartTime
        {
            // IsSuperVisorActiveNow uses only TimeOfDay of this value; the date part is ignored.
            get
            {
                return supervisorWeekendStartTime;
            }
            set
            {
                supervisorWeekendStartTime = value;
            }
        }
        /// <summary>
        /// supEndWkend
        /// </summary>
        public DateTime SupervisorWeekendEndTime
        {
            get
            {
                return supervisorWeekendEndTime;
            }
            set
            {
                supervisorWeekendEndTime = value;
            }
        }
        /// <summary>
        /// supStartWkday
        /// </summary>
        public DateTime SupervisorWeekdayStartTime
        {
            get
            {
                return supervisorWeekdayStartTime;
            }
            set
            {
                supervisorWeekdayStartTime = value;
            }
        }
        /// <summary>
        /// supEndWkday
        /// </summary>
        public DateTime SupervisorWeekdayEndTime
        {
            get
            {
                return supervisorWeekdayEndTime;
            }
            set
            {
                supervisorWeekdayEndTime = value;
            }
        }

        /// <summary>
        /// Get calendars from IGSS
        /// </summary>
        public bool UseIgssCalendarObject
        {
            get
            {
                return useIgssCalendarObject;
            }
            set
            {
                useIgssCalendarObject = value;
            }
        }
        /// <summary>
        /// IGSS calendar report
        /// </summary>
        public string IgssCalendarObject
        {
            get
            {
                return igssCalendarObject;
            }
            set
            {
                igssCalendarObject = value;
            }
        }
        /// <summary>
        /// Get modems from IGSS
        /// </summary>
        public bool UseIgssModemObject
        {
            get
            {
                return useIgssModemObject;
            }
            set
            {
                useIgssModemObject = value;
            }
        }
        /// <summary>
        /// IGSS modem report
        /// </summary>
        public string IgssModemObject
        {
            get
            {
                return igssModemObject;
            }
            set
            {
                igssModemObject = value;
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Builds a fixed four-level folder chain under the roaming application data folder,
        /// creating each level that does not exist, and returns the deepest path; when all folders
        /// already exist, it only returns the path.
        /// </summary>
        public static string MakeAMSApplicationDataDirectory()
        {
            string dir = System.Environment.GetFolderPath(
                System.Environment.SpecialFolder.ApplicationData);

            // Each level is checked and created before the next is combined onto it, so the
            // returned folder exists on return unless CreateDirectory throws.
            string dirName = Path.Combine(dir,"ZENRIZA");
            if (!Directory.Exists(dirName))
            {
                Directory.CreateDirectory(dirName);
            }
            dirName = Path.Combine(dirName, "IGSS32");
            if (!Directory.Exists(dirName))
            {
                Directory.CreateDirectory(dirName);
            }
            dirName = Path.Combine(dirName, "V9.0");
            if (!Directory.Exists(dirName))
            {
                Directory.CreateDirectory(dirName);
            }
            dirName = Path.Combine(dirName, "Notifier");
            if (!Directory.Exists(dirName))
            {
                Directory.CreateDirectory(dirName);
            }
            return dirName;
        }

        /// <summary>
        /// Creates and returns the first three levels of the same chain, so the folder returned by
        /// MakeAMSApplicationDataDirectory is a subfolder of this one.
        /// </summary>
        public static string GetLogDirectory()
        {
            string dir = System.Environment.GetFolderPath(
                System.Environment.SpecialFolder.ApplicationData);

            string dirName = Path.Combine(dir, "ZENRIZA");
            if (!Directory.Exists(dirName))
            {
                Directory.CreateDirectory(dirName);
            }
            dirName = Path.Combine(dirName, "IGSS32");
            if (!Directory.Exists(dirName))
            {
                Directory.CreateDirectory(dirName);
            }
            dirName = Path.Combine(dirName, "V9.0"); 
            if (!Directory.Exists(dirName))
            {
                Directory.CreateDirectory(dirName);
            }
            return dirName;
        }

        /// <summary>
        /// Builds the email body with every alarm field, regardless of the Include settings used
        /// for SMS, one labelled line each, followed by a footer with the local date and time of
        /// generation; labels come from the resources.
        /// </summary>
        public string BuildAlarmEmail(ALREC_AMS Alarm)
        {
            string email = "";
            // Lines are separated by a single line feed character.
            string CRLF = "\n";
            email += global::AlarmManagementSystem.Properties.Resources.Station_ + Alarm.stationname + CRLF;
            email += global::AlarmManagementSystem.Properties.Resources.AlarmNumber_ + Alarm.alno + CRLF;
            email += global::AlarmManagementSystem.Properties.Resources.State_ + Alarm.state + CRLF;
            email += global::AlarmManagementSystem.Properties.Resources.Priority_ + Alarm.priority + CRLF;
            // The UTC line prints beg_time unchanged, so it shows UTC only if the alarm record
            // stores UTC.
            email += global::AlarmManagementSystem.Properties.Resources.UTCTime_ + ((DateTime)Alarm.beg_time).ToShortDateString() + " " + ((DateTime)Alarm.beg_time).ToShortTimeString() + CRLF;
            // ToLocalTime treats a value of unspecified kind as UTC, so this line is the stored
            // time shifted by the local offset; for example, 12:00 stored becomes 14:00 at UTC+2.
            email += global::AlarmManagementSystem.Properties.Resources.LocalTime_ + ((DateTime)Alarm.beg_time).ToLocalTime().ToShortDateString() + " " + ((DateTime)Alarm.beg_time).ToLocalTime().ToShortTimeString() + CRLF;
            email += global::AlarmManagementSystem.Properties.Resources.ObjectName_ + Alarm.objectname + CRLF;
            email += global::AlarmManagementSystem.Properties.Resources.Area_ + " " + Alarm.areaname + CRLF;
            email += global::AlarmManagementSystem.Properties.Resources.WorstValue_ + Alarm.worsttext + CRLF;
            email += global::AlarmManagementSystem.Properties.Resources.DriverID_ + Alarm.driverID + CRLF;
            email += global::AlarmManagementSystem.Properties.Resources.Description_ + Alarm.description + CRLF;
            email += global::AlarmManagementSystem.Properties.Resources.AlarmText_ + Alarm.alarmtext + CRLF;
            // Three line feeds separate the footer from the alarm fields; the footer time is when
            // the text was built, not when the alarm began.
            email += "\n\n\n" + global::AlarmManagementSystem.Properties.Resources.ThisEmailAMSGenerated_ + DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToLongTimeString();

            return email;
        }
        /// <summary>
        /// Builds the SMS text from the Include flags, one line per enabled field in a fixed order.
        /// With constructor defaults it has seven lines: title Alarm, number, state, priority,
        /// object, worst value and alarm text, each ending in a line feed.
        /// </summary>
        public string BuildAlarmSMS(ALREC_AMS Alarm)
        {
            string SMS = "";
            string LF = "\n";

            // The title line is skipped when the title is empty, even if IncludeTitle is true.
            if (includeTitle && smsTitle.Length > 0)
            {
                SMS += smsTitle + LF;
            }
            if (includeAcknowledgeSequence)
            {
                SMS += "ACK seq..." + LF;
            }
            if (includeConfigurationName)
            {
                SMS += global::AlarmManagementSystem.Properties.Resources.StationSmsText + " " + Alarm.stationname + LF;
            }
            if (includeAlarmNumber)
            {
                SMS += global::AlarmManagementSystem.Properties.Resources.NumberSmsText + " " + Alarm.alno + LF;
            }
            // A state whose text form is empty is left out entirely, label included.
            if (includeAlarmState && Alarm.state.ToString().Length > 0)
            {
                SMS += global::AlarmManagementSystem.Properties.Resources.StateSmsText + " " + Alarm.state.ToString() + LF;
            }
            if (includeAlarmPriority)
            {
                SMS += global::AlarmManagementSystem.Properties.Resources.PrioritySmsText + " " + Alarm.priority + LF;
            }
            // Both start-time lines print only the short time, with no date; the local line
            // applies the same ToLocalTime conversion as BuildAlarmEmail.
            if (includeUTCStartTime)
            {
                SMS += "UTC: " + ((DateTime)Alarm.beg_time).ToShortTimeString() + LF;
            }
            if (includeLocalStartTime)
            {
                SMS +=  global::AlarmManagementSystem.Properties.Resources.TimeSmsText + " " + ((DateTime)Alarm.beg_time).ToLocalTime().ToShortTimeString() + LF;
            }
            if (IncludeObjectName)
            {
                SMS +=  global::AlarmManagementSystem.Properties.Resources.ObjectSmsText + " " + Alarm.objectname + LF;
            }
            if (includeAreaName)
            {
                SMS +=  global::AlarmManagementSystem.Properties.Resources.AreaSmsText + " " + Alarm.areaname + LF;
            }
            if (includeWorstValue)
            {
                SMS += global::AlarmManagementSystem.Properties.Resources.WorstSmsText + " " + Alarm.worsttext + LF;
            }
            if (includeDriverInfo)
            {
                SMS +=  global::AlarmManagementSystem.Properties.Resources.DriverIDSmsText + " " + Alarm.driverID + LF;
            }
            if (includeObjectDescription)
            {
                SMS +=  global::AlarmManagementSystem.Properties.Resources.DescriptionSmsText + " " + Alarm.description + LF;
            }
            if (includeAlarmText)
            {
                SMS +=  global::AlarmManagementSystem.Properties.Resources.TextSmsText + " " + Alarm.alarmtext + LF;
            }
            if (includeNodeName)
            {
                // The node line is the only one without a trailing line feed, so the message ends
                // in a line feed unless this field is included.
                SMS +=  global::AlarmManagementSystem.Properties.Resources.NodeSmsText + " " + Alarm.nodeName;
            }
            // Returns an empty string when every Include flag is off.
            return SMS;
        }

        /// <summary>
        /// Builds a four-line text for a single element value: object, area, value and replyTime as
        /// a long time string; it does not consult any Include flag.
        /// </summary>
        public string BuildElementSMS(ElementInfo Element)
        {
            string SMS = "";
            string LF = "\n";
            
            // Object
            SMS += global::AlarmManagementSystem.Properties.Resources.Object_ + Element.elementName + LF;
            // Area
            SMS += global::AlarmManagementSystem.Properties.Resources.Area_ + Element.elementArea + LF;
            // value text
            SMS += global::AlarmManagementSystem.Properties.Resources.Value + ": " + Element.elementStringValue + LF;
            // Time
            SMS += global::AlarmManagementSystem.Properties.Resources.TimeSmsText + Element.replyTime.ToLongTimeString() + LF;

            return SMS;
        }

        /// <summary>
        /// Linear search using the string == operator, which is exact and case-sensitive, so
        /// numbers written differently, for example with and without a country prefix, do not
        /// match. Returns the first match, or null when none matches or the list is empty.
        /// </summary>
        public VerifiedMobile FindVerifiedMobile(string phonenumber)
        {
            foreach (VerifiedMobile ver in verifiedSenders)
            {
                if (phonenumber == ver.PhoneNumber)
                {
                    return ver;
                }
            }
            return null;
        }

        public bool IsSuperVisorActiveNow()
        {
            // Both preconditions are checked first: with no global operator, or with supervision
            // switched off, the result is false whatever the time.
            if (globalOperator == null)
            {
                return false;
            }
            if (!superVisorActive)
            {
                return false;
            }

            // Local time, read once, so both branches judge the same instant.
            DateTime now = DateTime.Now;
            // On a weekend day with weekends disabled, control falls through to the weekday block,
            // which excludes Saturday and Sunday, so the result is false.
            if (SupervisorWeekendsActive)
            {
                if (now.DayOfWeek == DayOfWeek.Saturday ||
                    now.DayOfWeek == DayOfWeek.Sunday)
                {
                    // The order of the two stored times of day picks the window shape. If start
                    // is before end, the window lies within one day. If start is after end, the
                    // window runs overnight. The defaults are start 16:00 and end 06:00 of the
                    // same day, so they give an overnight window.
                    if (SupervisorWeekendStartTime.TimeOfDay < SupervisorWeekendEndTime.TimeOfDay)
                    {
                        // Same-day window, inclusive at both ends: with 08:00 to 17:00, both 08:00
                        // and 17:00 count as active.
                        if (now.TimeOfDay >= SupervisorWeekendStartTime.TimeOfDay)
                        {
                            if (now.TimeOfDay <= SupervisorWeekendEndTime.TimeOfDay)
                            {
                                return true;
                            }
                        }
                    }
                    else if (SupervisorWeekendStartTime.TimeOfDay > SupervisorWeekendEndTime.TimeOfDay)
                    {
                        // Overnight window: active from start until midnight or from midnight
                        // until end. With 16:00 to 06:00, 22:00 and 03:00 are active while 10:00
                        // is not.
                        if (now.TimeOfDay >= SupervisorWeekendStartTime.TimeOfDay ||
                             now.TimeOfDay <= SupervisorWeekendEndTime.TimeOfDay)
                        {
                            return true;
                        }
                    }
                    else if (SupervisorWeekendStartTime.TimeOfDay == SupervisorWeekendEndTime.TimeOfDay)
                    {
                        // Equal start and end times make the whole day active rather than none of
                        // it.
                        return true;
                    }
                }
            }
            
            // Weekday windows use the same three cases on Monday to Friday.
            if(SupervisorWeekdaysActive)
            {
                if (now.DayOfWeek != DayOfWeek.Saturday && 
                    now.DayOfWeek != DayOfWeek.Sunday)
                {
                    if (SupervisorWeekdayStartTime.TimeOfDay < SupervisorWeekdayEndTime.TimeOfDay)
                    {
                        if (now.TimeOfDay >= SupervisorWeekdayStartTime.TimeOfDay)
                        {
                            if (now.TimeOfDay <= SupervisorWeekdayEndTime.TimeOfDay)
                            {
                                return true;
                            }
                        }
                    }
                    else if (SupervisorWeekdayStartTime.TimeOfDay > SupervisorWeekdayEndTime.TimeOfDay)
                    {
                        // Weekday overnight example with the defaults: on a Tuesday, 05:30 is
                        // active through the end test and 16:00 through the start test, while
                        // 12:00 falls outside.
                        if (now.TimeOfDay >= SupervisorWeekdayStartTime.TimeOfDay ||
                             now.TimeOfDay <= SupervisorWeekdayEndTime.TimeOfDay)
                        {
                            return true;
                        }
                    }
                    else if (SupervisorWeekdayStartTime.TimeOfDay == SupervisorWeekdayEndTime.TimeOfDay)
                    {
                        return true;
                    }
                }
            }
            // Reached when the current day's window is disabled or the current time lies outside
            // it.
            return false;
        }

        #endregion
    }
    #endregion
}
