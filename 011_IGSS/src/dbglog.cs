//dbglog.cs

using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace IGSS {
    /// <summary>
    /// Event log item.
    /// </summary>
    public class EventLogItem {
        /// <summary>
        /// Index into EventLogItem stack.
        /// </summary>
        public int index;           
        /// <summary>
        /// Event logged.
        /// </summary>
        public Nullable<DateTime> timeutc;
        /// <summary>
        /// Severity of event.
        /// </summary>
        public SEVERITY severity;   
        /// <summary>
        /// Event id.
        /// </summary>
        public uint eventid;  
        /// <summary>
        /// Facility ID generating event.
        /// </summary>
        public FACILITY facility;   
        /// <summary>
        /// File name of source code generating event.
        /// </summary>
        public string filename;     
        /// <summary>
        /// Line no of source code generating event.
        /// </summary>
        public Int32 lineno;        
        /// <summary>
        /// Log level.
        /// </summary>
        public Int32 level;
        /// <summary>
        /// Process id.
        /// </summary>
        public uint processid;      
        /// <summary>
        /// Thread ID.
        /// </summary>
        public uint threadid;       
        /// <summary>
        /// Event text.
        /// </summary>
        public string[] text;       

        public EventLogItem() {
        }
        /// <summary>
        /// Checks the fixed-column header of an event line. Layout: "yyyy/MM/dd HH:mm:ss" in
        /// columns 0-18, then a space at 19, a 7-wide severity field at 20-26, a space at 27, 8 hex
        /// digits of event id at 28-35, a space at 36, and the facility name from column 37. A
        /// shorter line cannot hold all of these, so it is rejected up front.
        /// </summary>
        private bool lineHasTimestampAndAll(string textLine) {
            if (textLine.Length < 44) {
                return false;
            }
            if (textLine[4] != '/') return false;
            if (textLine[7] != '/') return false;
            if (textLine[10] != ' ') return false;
            if (textLine[13] != ':') return false;
            if (textLine[16] != ':') return false;
            if (textLine[19] != ' ') return false;
            if (textLine[27] != ' ') return false;
            if (textLine[36] != ' ') return false;
            return true;
        }
        /// <summary>
        /// Parses one event that starts at textIndex and moves textIndex past every line it
        /// consumes. Returns false when only blank lines remain or when the header cannot be
        /// parsed.
        /// </summary>
        public bool parseTextLines(string[] textArr, ref int textIndex) {
            // Leading blank lines are skipped and not counted as part of any event.
            while (textIndex < textArr.Length) {
                if (textArr[textIndex].Trim().Length != 0) break;
                textIndex++;
            }
            if (textIndex >= textArr.Length) {
                return false;
            }
            string textLine = textArr[textIndex];
            // A line without the header format becomes a single-text item. It has no time, INFO
            // severity, facility NONE, and -1 for lineno and level.
            if (!lineHasTimestampAndAll(textLine)) {
                // Line is not in right format - return entire line of text
                timeutc = null;
                severity = SEVERITY.INFO;
                eventid = 0;
                facility = FACILITY.NONE;
                filename = null;
                lineno = -1;
                level = -1;
                processid = 0;
                threadid = 0;
                text = new string[1];
                text[0] = textLine.Trim();
                textIndex++;
                return true;
            }
            try {
                string timeString = textLine.Substring(0, 19);
                // AssumeUniversal together with AdjustToUniversal keeps the parsed time as UTC,
                // with no shift to local time.
                timeutc = DateTime.ParseExact(timeString, "yyyy/MM/dd HH:mm:ss", 
                    System.Globalization.CultureInfo.InvariantCulture, 
                    System.Globalization.DateTimeStyles.AssumeUniversal | System.Globalization.DateTimeStyles.AdjustToUniversal);
                // The severity column is 7 characters wide and padded, so it is trimmed first.
                // Unknown names fall back to INFO.
                string severityText = textLine.Substring(20, 7).Trim();
                severity = dbglog.severityFromName(severityText);
                string eventidText = textLine.Substring(28, 8);
                // Convert base 16 accepts the "0x" prefix, so for example "0000001A" gives 26.
                eventid = Convert.ToUInt32("0x" + eventidText, 16);
                string facilityText = StringUtils.SubStringToSpace(textLine, 37);
                facility = dbglog.facilityFromName(facilityText);
                // Facility, level, process id and thread id are variable width and separated by
                // single spaces. Each field starts at the previous start plus its length plus 1.
                // Example: "GSSTDRV" at 37 puts the level at 45.
                int textIndex1 = 37 + facilityText.Length + 1;
                string levelText = StringUtils.SubStringToSpace(textLine, textIndex1);
                level = StringUtils.ToInt32Def(levelText, 0);
                // A negative or unparsable level is stored as 0.
                if (level < 0) level = 0;
                int textIndex2 = textIndex1 + levelText.Length + 1;
                string processidText = StringUtils.SubStringToSpace(textLine, textIndex2);
                processid = StringUtils.ToUInt32Def(processidText, 0);
                int textIndex3 = textIndex2 + processidText.Length + 1;
                string threadidText = StringUtils.SubStringToSpace(textLine, textIndex3);
                threadid = StringUtils.ToUInt32Def(threadidText, 0);
                // A nonzero event id means the header ends with "filename(lineno)". The event text
                // then comes only from the continuation lines.
                if (eventid != 0) {
                    string filenameText = StringUtils.SubStringToCharacter(textLine, textIndex3 + threadidText.Length, '(');
                    string filenameText2 = StringUtils.SubStringToCharacter(textLine, textIndex3 + threadidText.Length + filenameText.Length, '(');
                    while (filenameText2.Length > 0) {
                        filenameText += filenameText2;
                        filenameText2 = StringUtils.SubStringToCharacter(textLine, textIndex3 + threadidText.Length + filenameText.Length, '(');
                    }
                    filename = filenameText.Trim();
                    int textIndex4 = textIndex3 + threadidText.Length + filenameText.Length;
                    // Steps over '(' so that the line number text starts at its first digit.
                    if (textLine[textIndex4] == '(') textIndex4++;
                    string linenoText = StringUtils.SubStringToCharacter(textLine, textIndex4, ')');
                    // A non-numeric line number throws here. The catch below then rejects the
                    // whole item.
                    lineno = Convert.ToInt32(linenoText);
                    text = new string[0];
                    textIndex++;
                }
                else {
                    // With event id 0, the rest of the header after the thread id is the first
                    // text line.
                    filename = null;
                    lineno = -1;
                    string restOfLine = textLine.Substring(textIndex3 + threadidText.Length).Trim();
                    text = new string[1];
                    text[0] = restOfLine;
                    textIndex++;
                }
            }
            catch {
                // Any parse error rejects the item, for example a bad date or an index past the
                // end of the line. The caller then advances by one line.
                return false;
            }
            // Continuation lines belong to this event until the next header line. Blank ones are
            // dropped.
            while (textIndex < textArr.Length) {
                if (lineHasTimestampAndAll(textArr[textIndex])) {
                    return true;
                }
                textLine = textArr[textIndex].Trim();
                textIndex++;
                if (textLine.Length > 0) {
                    Array.Resize(ref text, text.Length + 1);
                    text[text.Length - 1] = textLine;
                }
            }
            // An event with a source location but no text lines is rejected.
            if (text.Length == 0) return false;
            return true;
        }
    }

    /// <summary>
    /// Info on single facility (ex. GSSTDRV, GSSADEV..)
    /// </summary>
    public class FacilityInfoItem {
        /// <summary>
        /// Facility ID.
        /// </summary>
        public FACILITY facility;       
        /// <summary>
        /// Short name for facility.
        /// </summary>
        public string name;
        /// <summary>
        /// loglevel for facility.
        /// </summary>
        public Int32 loglevel;
        /// <summary>
        /// ID of driver associated with facility.
        /// </summary>
        public DRVID driverid;
        /// <summary>
        /// Defaults for a facility with no name lookup done: NONE, log level 0, unknown driver.
        /// </summary>
        public FacilityInfoItem() {
            facility = FACILITY.NONE;
            loglevel = 0;
            driverid = DRVID.UNKNOWN;
        }
        public override string ToString() {
            return name;
        }
    }

    /// <summary>
    /// dbglog.
    /// </summary>
    public class dbglog {
        #region imports
        /// <summary>
        /// Native logging API from shmemmgr9.dll. String arguments use the default ANSI
        /// marshalling.
        /// </summary>
        [DllImport("shmemmgr9.dll")]
        private static extern bool shouldLog(uint severity, uint facility, int level);
        [DllImport("shmemmgr9.dll")]
        private static extern int getFacilityNameEx(uint facility, IntPtr szName, uint wSize);
        [DllImport("shmemmgr9.dll")]
        private static extern bool setFacilityLogLevel(uint facility, int level);
        [DllImport("shmemmgr9.dll")]
        private static extern int getFacilityLogLevel(uint facility);
        [DllImport("shmemmgr9.dll")]
        private static extern uint getDriverIDFacility(int driverID);
        [DllImport("shmemmgr9.dll")]
        private static extern void logText(uint wSeverity, uint wFacility, int nLevel, string pszText);
        [DllImport("shmemmgr9.dll")]
        private static extern bool waitForFile();
        [DllImport("shmemmgr9.dll")]
        private static extern void releaseFile();
        [DllImport("shmemmgr9.dll")]
        private static extern void getLogFilePath(IntPtr szPath, uint dwSize);
        [DllImport("shmemmgr9.dll")]
        private static extern void getBakFilePath(IntPtr szPath, uint dwSize);
        [DllImport("shmemmgr9.dll")]
        private static extern bool createMiniDumpFacilityDefaults(UInt16 facility, UInt16 buildno, int details, IntPtr szFilepath, uint dwSize, bool bCopyGSSTLOG);
        [DllImport("shmemmgr9.dll")]
        private static extern bool createMiniDumpApplicationDefaults(UInt16 appID, IntPtr hProcess, UInt16 buildno, int details, IntPtr szFilepath, uint dwSize, bool bCopyGSSTLOG);
        [DllImport("shmemmgr9.dll")]
        private static extern bool createMiniDumpFacilityException(UInt16 facility, UInt16 buildno, int details, IntPtr szFilepath, uint dwSize, IntPtr pep, bool bCopyGSSTLOG);
        #endregion

        private FACILITY m_facility;
        private UInt16 m_buildno;
        /// <summary>
        /// Name-to-facility cache, built on the first facilityFromName call and never refreshed
        /// afterwards.
        /// </summary>
        private static List<FacilityInfoItem> m_infoList = null;

        /// <summary>
        /// Create a dbglog.
        /// </summary>
        /// <param name="facility">Facility used when logging events.</param>
        /// <param name="buildno">Buildno of calling application.</param>
        public dbglog(FACILITY facility, UInt16 buildno) {
            m_facility = facility;
            m_buildno = buildno;
        }
        /// <summary>
        /// Get facility.
        /// </summary>
        public FACILITY facility {
            get { return m_facility; }
        }

        #region static facility log level methods
        /// <summary>
        /// Get the logging level for one facility.
        /// </summary>
        /// <param name="facility">Facility to get logging level for.</param>
        /// <returns>Logging level of facility.</returns>
        public static int getFacilityLogLevel(FACILITY facility) {
            int level = dbglog.getFacilityLogLevel(System.Convert.ToUInt32(facility));
            return level;
        }
        /// <summary>
        /// Get the logging level of this object's facility.
        /// </summary>
        /// <returns>Logging level of facility.</returns>
        public int getLogLevel() {
            int level = dbglog.getFacilityLogLevel(m_facility);
            return level;
        }
        /// <summary>
        /// Set the logging level for one facility.
        /// </summary>
        /// <param name="facility">Facility to set logging level for.</param>
        /// <param name="level">Logging level to set..</param>
        /// <returns>true if success.</returns>
        public static bool setFacilityLogLevel(FACILITY facility, int level) {
            bool res = dbglog.setFacilityLogLevel(Convert.ToUInt32(facility), level);
            return res;
        }
        /// <summary>
        /// Set the logging level for this object's facility.
        /// </summary>
        /// <param name="level">Logging level to set.</param>
        /// <returns>true if success.</returns>
        public bool setLogLevel(int level) {
            bool res = dbglog.setFacilityLogLevel(m_facility, level);
            return res;
        }
        #endregion

        #region static facility methods
        /// <summary>
        /// Get facility from driverID.
        /// </summary>
        /// <param name="driverID">DRVID to get facility for.</param>
        /// <returns>Driver facility.</returns>
        public static FACILITY getDriverIDFacility(DRVID driverID) {
            FACILITY facility = (FACILITY)getDriverIDFacility((int)driverID);
            return facility;
        }
        /// <summary>
        /// Get facility name.
        /// </summary>
        /// <param name="facility">Facility to get name for.</param>
        /// <returns>Name of facility. Empty string if not found.</returns>
        public static string getFacilityName(FACILITY facility) {
            // The native call writes at most 256 bytes into this buffer. It is copied to a managed
            // string before being freed.
            IntPtr pszName = Marshal.AllocHGlobal(256);
            getFacilityNameEx((uint)facility, pszName, 256);
            string strName = Marshal.PtrToStringAnsi(pszName);
            Marshal.FreeHGlobal(pszName);
            return strName;
        }
        /// <summary>
        /// Get facility from name.
        /// </summary>
        /// <param name="name">Name of facility.</param>
        /// <returns>Facility with that name. FACILITY.NONE if not found.</returns>
        public static FACILITY facilityFromName(string name) {
            if (m_infoList == null) {
                m_infoList = new List<FacilityInfoItem>();
                // Scans facility ids 1 to 766. Ids whose name comes back empty are left out of the
                // cache.
                for (int fi = 1; fi < 767; fi++) {
                    string facilityName = getFacilityName((FACILITY)fi);
                    if (!StringUtils.IsEmpty(facilityName)) {
                        FacilityInfoItem info = new FacilityInfoItem();
                        info.name = facilityName;
                        info.facility = (FACILITY)fi;
                        m_infoList.Add(info);
                    }
                }
            }
            // Exact, case-sensitive name match. If two facilities share a name, the first one
            // found wins.
            FacilityInfoItem facilityInfo = m_infoList.Find(i => (i.name == name));
            if (facilityInfo != null) {
                return facilityInfo.facility;
            }
            return FACILITY.NONE;
        }
        /// <summary>
        /// Get information about facility.
        /// </summary>
        /// <param name="facility">Facility to get information about.</param>
        /// <returns>FacilityInfoItem with information about facility.</returns>
        public static FacilityInfoItem getFacilityInfo(FACILITY facility) {
            FacilityInfoItem result = null;
            string facilityName = getFacilityName(facility);
            if (!StringUtils.IsEmpty(facilityName)) {
                result = new FacilityInfoItem();
                result.name = facilityName;
                result.facility = facility;
                result.loglevel = dbglog.getFacilityLogLevel(result.facility);
            }
            return result;
        }
        /// <summary>
        /// Get a list of FacilityInfoItem objects with information for all
        /// avaiable facilities of requested type.
        /// </summary>
        /// <param name="facilityType">F_FACILITY, F_DRIVER, F_OPBERATION or F_COMMON facilities.</param>
        /// <returns>List of FacilityInfoItem objects.</returns>
        public static List<FacilityInfoItem> getFacilityInfoList(FACILITYTYPE facilityType) {
            List<FacilityInfoItem> result= new List<FacilityInfoItem>();
            // The facility type sits in the high byte. Type 2, for example, scans ids 513 to 767,
            // which skips the id whose low byte is 0.
            int start = ((int)facilityType << 8) + 1;
            int end = start + 254;
            for (int fi= start; fi <= end; fi++) {
                FacilityInfoItem info = getFacilityInfo((FACILITY)fi);
                if (info != null) {
                    result.Add(info);
                }
            }
            return result;
        }
        /// <summary>
        /// Get facilities information for drivers currently known to be running.
        /// </summary>
        /// <param name="com">Communication object.</param>
        /// <param name="includeSuspended">include suspended drivers</param>
        /// <returns>List of FacilityInfoItem objects. Empty if error.</returns>
        public static List<FacilityInfoItem> getFacilityInfoListStartingDrivers(comCB com, bool includeSuspended) {
            List<FacilityInfoItem> result = new List<FacilityInfoItem>();
            List<DRVID> driverIDs = sharedMem.listStartingDrivers(com, true);
            if (driverIDs != null) {
                if (driverIDs.Count > 0) {
                    for (int i = 0; i < driverIDs.Count; i++) {
                        // A driver whose facility has no name yields null and is omitted from the
                        // result.
                        FacilityInfoItem info = getFacilityInfo(getDriverIDFacility(driverIDs[i]));
                        if (info != null) {
                            result.Add(info);
                        }
                    }
                }
            }
            return result;
        }
        #endregion

        #region static severity methods

        /// <summary>
        /// Get text name for a severity.
        /// </summary>
        /// <param name="severity">severity to get name for.</param>
        /// <returns>Name for severity.</returns>
        public static string getSeverityName(SEVERITY severity) {
            string severityName;
            try {
                severityName = EnumNames.first(typeof(SEVERITY), severity);
                // Severity names that would begin with a digit are declared with a leading '_'. It
                // is stripped here for display and added back in severityFromName. For an
                // undefined value GetName gives null, the Length access throws, and the result is
                // "?".
                if ((severityName.Length > 0) && (severityName[0] == '_')) {
                    severityName = severityName.Remove(0,1);
                }
            }
            catch {
                severityName = "?";
            }
            return severityName;
        }
        public static SEVERITY severityFromName(string name) {
            try {
                // Reverses the '_' stripping done in getSeverityName, so a displayed name parses
                // back to the same value.
                if ((name.Length > 0) && Char.IsDigit(name[0])) name = "_" + name;
                return (SEVERITY)Enum.Parse(typeof(SEVERITY), name);
            }
            catch {
            }
            // Null, empty or unknown names map to INFO.
            return SEVERITY.INFO;
        }
        #endregion

        #region static log file methods
        /// <summary>
        /// Get file path for event log (GSSTEVT9.LOG).
        /// </summary>
        /// <returns>File path for event log.</returns>
        public static string getEventLogFilePath() {
            // The native call fills at most 512 bytes. The buffer is freed after the copy.
            IntPtr pszFilePath = Marshal.AllocHGlobal(512);
            getLogFilePath(pszFilePath, 512);
            string filePath = Marshal.PtrToStringAnsi(pszFilePath);
            Marshal.FreeHGlobal(pszFilePath);
            return filePath;
        }
        /// <summary>
        /// Get file path for event backup log (GSSTEVT9.BAK).
        /// </summary>
        /// <returns>File path for event backup log.</returns>
        public static string getEventBakFilePath() {
            IntPtr pszFilePath = Marshal.AllocHGlobal(512);
            getBakFilePath(pszFilePath, 512);
            string filePath = Marshal.PtrToStringAnsi(pszFilePath);
            Marshal.FreeHGlobal(pszFilePath);
            return filePath;
        }
        public static string getDriverLogFilePath(DRVID driverID) {
            // Driver id 7, for example, gives DrvLog7.log in the log folder. Its backup is
            // DrvLog7x.log.
            string filePath = System.IO.Path.Combine(sharedMem.getIGSSLogPath(), "DrvLog" + ((int)driverID).ToString() + ".log");
            return filePath;
        }
        public static string getDriverBakFilePath(DRVID driverID) {
            string filePath = System.IO.Path.Combine(sharedMem.getIGSSLogPath(), "DrvLog" + ((int)driverID).ToString() + "x.log");
            return filePath;
        }
        #endregion

        #region static general helper methods
        /// <summary>
        /// Read new events from the general event log (or backup) file.
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns>List of new event log lines.</returns>
        public static string[] readEventFile(string filePath) {
            // A fresh Reader starts at byte 0, so each call returns the whole file and not only
            // appended lines.
            Reader reader = new Reader(filePath);
            string[] newLines = reader.readNewLines();
            return newLines;
        }
        /// <summary>
        /// Get new events in default event log file.
        /// </summary>
        /// <returns>List of new event log lines.</returns>
        public static string[] readEventLogs() {
            string[] newLines = readEventFile(getEventLogFilePath());
            return newLines;
        }
        public static string[] readEventLogsBackup() {
            string[] newLines = readEventFile(getEventBakFilePath());
            return newLines;
        }
        #endregion

        #region object method
        /// <summary>
        /// Check if a message should be logged.
        /// </summary>
        /// <param name="severity">Severity to check for.</param>
        /// <param name="level">Level to check for.</param>
        /// <returns>true if should be logged.</returns>
        public bool shouldLog(SEVERITY severity, int level) {
            return dbglog.shouldLog(System.Convert.ToUInt32(severity), System.Convert.ToUInt32(m_facility), level);
        }

        /// <summary>
        /// Log event.
        /// </summary>
        /// <param name="severity">Severity of event.</param>
        /// <param name="level">Level of event.</param>
        /// <param name="fmt">Description format string.</param>
        /// <param name="args">Args to description format string.</param>
        public void logEvent(SEVERITY severity, int level, string fmt, params object[] args) {
            // The check happens before formatting, so filtered-out events cost no String.Format.
            if (shouldLog(severity, level)) {
                string text;
                try {
                    text = String.Format(fmt, args);
                }
                catch {
                    text = "Invalid event log format '" + fmt + "' specified";
                }
                logText(System.Convert.ToUInt32(severity), System.Convert.ToUInt32(m_facility), level, text);
            }
        }
        public void logEvent(SEVERITY severity, LOGLEVEL level, string fmt, params object[] args) {
            logEvent(severity, Convert.ToInt32(level), fmt, args);
        }


        public void logException(Int32 level, Exception ex, string fmt, params object[] args) {
            if (shouldLog(SEVERITY.ERROR, level)) {
                string text;
                try {
                    text = String.Format(fmt, args);
                    // Appends the outermost exception first, then each inner exception, one per
                    // line.
                    while (ex != null) {
                        text += "\r\n" + ExceptionUtils.getExceptionString(ex);
                        ex = ex.InnerException;
                    }
                }
                catch {
                    text = "Invalid event log format '" + fmt + "' specified";
                }
                logText(System.Convert.ToUInt32(SEVERITY.ERROR), System.Convert.ToUInt32(m_facility), level, text);
            }
        }
        public void logException(LOGLEVEL level, Exception ex, string fmt, params object[] args) {
            logException(Convert.ToInt32(level), ex, fmt, args);
        }
        /// <summary>Logs an exception with the given severity, always (level 0).</summary>
        public void logException(SEVERITY severity, Exception ex, string fmt, params object[] args) {
            string text;
            try {
                text = String.Format(fmt, args);
            }
            catch {
                text = fmt;
            }
            for (; ex != null; ex = ex.InnerException)
                text += "\r\n" + ExceptionUtils.getExceptionString(ex);
            logEvent(severity, 0, "{0}", text);
        }
        /// <summary>Log levels under the flag names that callers use.</summary>
        public static class LOG_FLAGS {
            public const int INFO = (int)LOGLEVEL.ALWAYS;
        }
        /// <summary>Where an event goes; the event log file is the one destination (level 0).</summary>
        public static class DESTINATION {
            public const int TO_FILE = (int)LOGLEVEL.ALWAYS;
        }
        /// <summary>
        /// Create a minidump for the current application using pre-configured defaults.
        /// </summary>
        /// <param name="details">Which type of details to include.</param>
        /// <param name="dumpFile">Receives file name of dump created.</param>
        /// <returns>true if success.</returns>
        public bool createMiniDumpDefaults(MINIDUMP_DETAILS details, out string dumpFile) {
            IntPtr pszDumpFile = Marshal.AllocHGlobal(512);

            bool success = dbglog.createMiniDumpFacilityDefaults(Convert.ToUInt16(m_facility), 
                Convert.ToUInt16(m_buildno), Convert.ToInt32(details), pszDumpFile, 512, true);
            dumpFile = Marshal.PtrToStringAnsi(pszDumpFile);
            Marshal.FreeHGlobal(pszDumpFile);
            return success;
        }
        /// <summary>
        /// Create a minidump for the current application at the time of an exception using pre-configured defaults.
        /// </summary>
        /// <param name="details">Which type of details to include.</param>
        /// <param name="dumpFile">Receives file name of dump created.</param>
        /// <returns>true if success.</returns>
        public bool createMiniDumpException(MINIDUMP_DETAILS details, out string dumpFile) {
            IntPtr pszDumpFile = Marshal.AllocHGlobal(512);
            // Exception pointers are only available while an exception is being handled, so call
            // this from a handler. Mono has none: the dump is then written without them.
            IntPtr ep = IntPtr.Zero;
            try {
                ep = Marshal.GetExceptionPointers();
            }
            catch (NotImplementedException) {
            }
            bool success = dbglog.createMiniDumpFacilityException(Convert.ToUInt16(m_facility), 
                Convert.ToUInt16(m_buildno), Convert.ToInt32(details), pszDumpFile, 512, 
                ep, true);
            dumpFile = Marshal.PtrToStringAnsi(pszDumpFile);
            Marshal.FreeHGlobal(pszDumpFile);
            return success;
        }
        public bool createProcessMiniDumpDefaults(IGSSAPPID appID, Int32 ProcessID, MINIDUMP_DETAILS details, out string dumpFile) {
            IntPtr hProcess;
            try {
                // An unknown process id, or a process whose handle cannot be opened, returns false
                // with an empty dumpFile.
                System.Diagnostics.Process p = System.Diagnostics.Process.GetProcessById(ProcessID);
                hProcess = p.Handle;
            }
            catch {
                dumpFile = "";
                return false;
            }
            IntPtr pszDumpFile = Marshal.AllocHGlobal(512);
            bool success = dbglog.createMiniDumpApplicationDefaults(Convert.ToUInt16(appID), hProcess,
                Convert.ToUInt16(m_buildno), Convert.ToInt32(details), 
                pszDumpFile, 512, true);
            dumpFile = Marshal.PtrToStringAnsi(pszDumpFile);
            Marshal.FreeHGlobal(pszDumpFile);
            return success;
        }
        #endregion

        /// <summary>
        /// Event log reader.
        /// </summary>
        public class Reader {
            /// <summary>
            /// Full name of file to read.
            /// </summary>
            public string fullFileName;
            /// <summary>
            /// Number of bytes read so far.
            /// </summary>
            public Int32 bytesReadSoFar;
            /// <summary>
            /// Create Reader object for file. 
            /// </summary>
            /// <param name="fileToRead">Name of file to read.</param>
            public Reader(string fileToRead) {
                // Starts at offset 0, so the first readNewLines returns the whole file.
                this.fullFileName = fileToRead;
                bytesReadSoFar = 0;
            }
            /// <summary>
            /// Set file to read.
            /// </summary>
            /// <param name="fileToRead">Name of file to read.</param>
            /// <returns>true if file changed.</returns>
            public bool setFile(string fileToRead) {
                if (fileToRead != fullFileName) {
                    fullFileName = fileToRead;
                    bytesReadSoFar = 0;
                    return true;
                }
                return false;
            }
            /// <summary>
            /// Get current file size.
            /// </summary>
            /// <returns>File size or -1 if error.</returns>
            private int getCurrentFileSize() {
                try {
                    System.IO.FileInfo finfo = new System.IO.FileInfo(fullFileName);
                    return (int)finfo.Length;
                }
                catch {
					// A missing or unreadable file reports -1. hasFileChanged is then true unless
					// the offset is also -1.
					return -1;
                }
            }
            /// <summary>
            /// Check if file has changed during last call to readNewLines.
            /// </summary>
            public bool hasFileChanged() {
                int currentFileSize = getCurrentFileSize();
                // Any size difference counts as a change, including shrinking.
                return ((bytesReadSoFar != currentFileSize));
            }
            /// <summary>
            /// Check if file has been new between last call to readNewLines.
            /// </summary>
            /// <returns></returns>
            public bool isFileNew() {
                int currentFileSize = getCurrentFileSize();
                // A file smaller than the bytes already read has been truncated or replaced.
                // Reading should then restart through seekToBeginning.
                return ((bytesReadSoFar > currentFileSize));
            }
            /// <summary>
            /// Restart from first position (and reread, for example for re-filtering).
            /// </summary>
            public void seekToBeginning() {
                bytesReadSoFar = 0;
            }
            /// <summary>
            /// Read and return array of new lines in event file.
            /// </summary>
            /// <returns>Event log lines as string.</returns>
            public string[] readNewLines() {
                List<string> lines = new List<string>();
                // waitForFile is the lock shared with the native log writer. releaseFile in the
                // finally block runs only when the lock was taken.
                bool fileLocked = dbglog.waitForFile();
                if (fileLocked) {
                    try {
                        // FileShare.ReadWrite lets the writer keep the file open while it is being
                        // read.
                        System.IO.FileStream fs = new System.IO.FileStream(fullFileName,
                            System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite);
                        using (System.IO.StreamReader sr = new System.IO.StreamReader(fs)) {
                            // Resumes at the byte offset reached by the previous call, so only
                            // lines appended since then are returned.
                            sr.BaseStream.Seek(bytesReadSoFar, System.IO.SeekOrigin.Begin);
                            bytesReadSoFar = getCurrentFileSize();
                            while (!sr.EndOfStream) {
                                lines.Add(sr.ReadLine());
                            }
                        }
                    }
                    catch {
						// Ignore exceptions
                    }
                    finally {
                        dbglog.releaseFile();
                    }
                }
                return lines.ToArray();
            }
            public List<EventLogItem> readNewEventLogItems() {
                List<EventLogItem> result = new List<EventLogItem>();

                string[] newLines = readNewLines();
                int textIndex = 0;
                // A rejected item advances by one line, so every pass makes progress and the loop
                // ends.
                while (textIndex < newLines.Length) {
                    EventLogItem eli = new EventLogItem();
                    if (eli.parseTextLines(newLines, ref textIndex)) {
                        // The index is relative to this batch. reIndexEventLogItems shifts it when
                        // the batch is appended to an earlier list.
                        eli.index = result.Count;
                        result.Add(eli);
                    }
                    else {
                        textIndex++;
                    }
                }    
                return result;
            }
            public void reIndexEventLogItems(List<EventLogItem> list, Int32 offset) {
                foreach (EventLogItem item in list) {
                    item.index += offset;
                }
            }
            public List<DriverLogItem> readNewDriverLogItems() {
                List<DriverLogItem> result = new List<DriverLogItem>();

                string[] newLines = readNewLines();
                int textIndex = 0;
                while (textIndex < newLines.Length) {
                    DriverLogItem eli = new DriverLogItem();
                    if (eli.parseTextLines(newLines, ref textIndex)) {
                        eli.index = result.Count;
                        result.Add(eli);
                    }
                    else {
                        textIndex++;
                    }
                }    
                return result;
            }
            public void reIndexDriverLogItems(List<DriverLogItem> list, Int32 offset) {
                foreach (DriverLogItem item in list) {
                    item.index += offset;
                }
            }
        }
    }
}
