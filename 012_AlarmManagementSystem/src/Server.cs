/*
 * Describes one alarm server: its connection settings, an optional filter or filter group, and
 * running statistics, all persisted with XmlSerializer. countOneAlarm and countOneAcknowledge bump
 * the counters, and the Connected and ErrorCount setters maintain the uptime. The same object is
 * also a lazy data client. The first call to getCurrentAlarms, getValue or setValue loads the
 * server's configuration from IpAddress, and it is kept until CloseClient. The password is
 * persisted only in scrambled form, and the two password properties keep each other in step.
 */
using System.Xml.Serialization;
using Calendar;
using System;

namespace AlarmManagementSystem
{
    [XmlRoot("Servers")]
    public class IGSSServer
    {
        private ServerTypes serverType;
        private string serverName;
        private string hostName;
        private string ipAddress;
        private int port;
        private string username;
        private string password;
        /// <summary>
        /// The persisted form of password. Both the Password and ScrambledPassword setters keep it
        /// matched to the plain value.
        /// </summary>
        string scrambledPassword;
        private string description;
        private bool disable;
        private Filter filter;

        private int alarmCount;
        private int alarmCountTotal;
        private int acknowledCount;
        private int acknowledCountTotal;
        private int errorCount;
        /// <summary>
        /// DateTime.MinValue, the default, means "never". The Connected setter relies on this for
        /// lastConnected and firstConnected.
        /// </summary>
        private DateTime lastConnected;
        private DateTime firstConnected;
        private DateTime lastAlarm;
        private TimeSpan upTime;
        private bool connected;

        /// <summary>
        /// The defaults point at the local machine on port 12399 with no filter. The connection
        /// times keep their MinValue default.
        /// </summary>
        public IGSSServer()
        {
            serverType = ServerTypes.IGSS;
            serverName = "";
            hostName = "localhost";
            ipAddress = "127.0.0.1";
            port = 12399;
            username = "";
            password = "";
            description = "";
            disable = false;
            connected = false;

            filter = null;
            alarmCount = 0;
            alarmCountTotal = 0;
            acknowledCount = 0;
            acknowledCountTotal = 0;
            errorCount = 0;
            upTime = new TimeSpan(); // TimeSpan(0) = 00:00:00.0000000 0 hour
        }

        /// <summary>
        /// Copies the settings, the filter and the counters. Filter is a reference type, so both
        /// objects share one Filter instance. The connected flag, the connection and alarm times,
        /// the filter group and its names, and the loaded configuration are not copied and start at
        /// their defaults.
        /// </summary>
        public IGSSServer(IGSSServer server)
        {
            serverName = server.serverName;
            serverType = server.serverType;
            hostName = server.hostName;
            ipAddress = server.ipAddress;
            port = server.port;
            username = server.username;
            password = server.password;
            scrambledPassword = server.scrambledPassword;
            description = server.description;
            disable = server.disable;
            filter = server.filter;

            alarmCount = server.alarmCount;
            alarmCountTotal = server.alarmCountTotal;
            acknowledCount = server.acknowledCount;
            acknowledCountTotal = server.acknowledCountTotal;
            errorCount = server.errorCount;
            upTime = server.upTime;
        }

        /// <summary>
        /// Clears every counter, totals included, and the connection times. The next Connected =
        /// true therefore restarts uptime from zero and sets a new FirstConnected. The settings and
        /// the connected flag stay unchanged.
        /// </summary>
        public void reset()
        {
            alarmCount = 0;
            alarmCountTotal = 0;
            acknowledCount = 0;
            acknowledCountTotal = 0;
            errorCount = 0;
            firstConnected = DateTime.MinValue;
            lastConnected = DateTime.MinValue;
            lastAlarm = DateTime.MinValue;
            upTime = new TimeSpan(); // TimeSpan(0) = 00:00:00.0000000 0 hour
        }

        /// <summary>
        /// Each alarm raises both the current count and the total count, and stamps LastAlarm with
        /// the local time.
        /// </summary>
        public void countOneAlarm()
        {
            alarmCount++;
            alarmCountTotal++;
            lastAlarm = DateTime.Now;
        }

        public void countOneAcknowledge()
        {
            acknowledCount++;
            acknowledCountTotal++;
        }


        /*
         * Property UpTime
         */
        public TimeSpan UpTime
        {
            get { return upTime; }
            set { upTime = value; }
        }

        /*
         * Property AcknowledCount
         */
        public int AcknowledCount
        {
            get { return acknowledCount; }
            set { acknowledCount = value; }
        }

        /*
         * Property AcknowledCountTotal
         */
        public int AcknowledCountTotal
        {
            get { return acknowledCountTotal; }
            set { acknowledCountTotal = value; }
        }

        /*
         * Property lastAlarm
         */
        public DateTime LastAlarm
        {
            // With no setter, XmlSerializer does not persist LastAlarm, so after loading it is
            // MinValue until the next alarm.
            get { return lastAlarm; }
        }

        /*
         * Property firstConnected
         */
        public DateTime FirstConnected
        {
            get { return firstConnected; }
            set { firstConnected = value; }
        }

        /*
         * Property Connected
         */
        public bool Connected
        {
            get { return connected; }
            // Setting true adds the time since the previous true to upTime, then stamps
            // lastConnected. For example, true at 10:00 and again at 10:05 adds five minutes,
            // whatever happened in between. Every true clears errorCount, and the first one also
            // sets firstConnected. Setting false only stores the flag.
            set
            {
                connected = value;
                if (connected)
                {
                    errorCount = 0;
                    if (lastConnected != DateTime.MinValue)
                        upTime = upTime + (DateTime.Now - lastConnected);

                    lastConnected = DateTime.Now;
                    if (firstConnected == DateTime.MinValue)
                        firstConnected = lastConnected;
                }
            }
        }

        /*
         * Property ErrorCount
         */
        public int ErrorCount
        {
            get { return errorCount; }
            // Any positive error count sets upTime to zero. Setting 0 leaves upTime as it is.
            set
            {
                errorCount = value;
                if (errorCount > 0)
                    upTime = new TimeSpan(); // TimeSpan(0) = 00:00:00.0000000 0 hour
            }
        }

        /*
         * Property AlarmCountTotal
         */
        public int AlarmCountTotal
        {
            get { return alarmCountTotal; }
            set { alarmCountTotal = value; }
        }

        /*
         * Property AlarmCount
         */
        [XmlIgnore]
        public int AlarmCount
        {
            // AlarmCount is XmlIgnore and read-only, so it is never persisted. Only
            // AlarmCountTotal survives a reload.
            get { return alarmCount; }
        }

        /*
         * Property LastConnected
         */
        public DateTime LastConnected
        {
            get { return lastConnected; }
            set { lastConnected = value; }
        }



        /*
         * Property ServerName
         */
        public string ServerName
        {
            get { return serverName; }
            set { serverName = value; }
        }
        
        /*
         * Property ServerType
         */
        public ServerTypes ServerType
        {
            get { return serverType; }
            set { serverType = value; }
        }

        /*
         * Property HostName
         */
        public string HostName
        {
            get { return hostName; }
            set { hostName = value; }
        }

        /*
         * Property IpAddress
         */
        public string IpAddress
        {
            get { return ipAddress; }
            set { ipAddress = value; }
        }

        /*
         * Property Port
         */
        public int Port
        {
            get { return port; }
            set { port = value; }
        }

        /*
         * Property Username
         */
        public string Username
        {
            get { return username; }
            set { username = value; }
        }

        /*
         * Property Password
         */
        [XmlIgnore]
        public string Password
        {
            get { return password; }
            set
            {
                // Password is XmlIgnore. It reaches the XML only through ScrambledPassword, which
                // this setter refreshes.
                password = value;
                scrambledPassword = scramble(value);
            }
        }

        public string ScrambledPassword
        {
            get { return scrambledPassword; }
            set
            {
                // On deserialization, this setter rebuilds the plain password from the stored
                // form.
                scrambledPassword = value;
                password = unscramble(value);
            }
        }

        /*
         * Property Description
         */
        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        /*
         * Property Disable
         */
        public bool Disable
        {
            get { return disable; }
            set { disable = value; }
        }

        /*
         * Property Filter
         */
        [XmlIgnore]
        public Filter Filter
        {
            get { return filter; }
            set { filter = value; }
        }

        /// <summary>
        /// The Filter and FilterGroup objects are XmlIgnore. The FilterName and FilterGroupName
        /// fields are persisted in their place. setFilter and setFilterGroup keep those names in
        /// step, with an empty name for null. Assigning the Filter or FilterGroup property directly
        /// leaves the names unchanged.
        /// </summary>
        private FilterGroup filterGroup;
        public string FilterName = "";
        public string FilterGroupName = "";
        [XmlIgnore] public FilterGroup FilterGroup { get { return filterGroup; } set { filterGroup = value; } }
        public void setFilter(Filter f) { filter = f; FilterName = f == null ? "" : f.Name; }
        public void setFilterGroup(FilterGroup g) { filterGroup = g; FilterGroupName = g == null ? "" : g.Name; }

        // The data client: the server's configuration and alarms, read through the runtime's data
        // client at IpAddress. The main form receives the alarms.
        private static MainForm mainForm;
        /// <summary>
        /// The cached configuration of the remote server. It is null until loadConfig succeeds, and
        /// null again after CloseClient.
        /// </summary>
        private IGSS.Config config;
        public static void InitStatics(MainForm form) { mainForm = form; }
        public void CloseClient() { connected = false; config = null; }

        /// <summary>
        /// The server's alarms that are not both ended and acknowledged; ended ones only when
        /// withEnded. Throws IGSS.dataClientExeption when the server does not answer.
        /// </summary>
        public System.Collections.Generic.List<ALREC_AMS> getCurrentAlarms(bool withEnded)
        {
            loadConfig();
            System.Collections.Generic.List<ALREC_AMS> list = new System.Collections.Generic.List<ALREC_AMS>();
            using (IGSS.CGetAlmData d = config.getAlmDataSource())
            {
                IGSS.ALREC r;
                while ((r = d.getCurAlmRec()) != null)
                {
                    ALREC_AMS a = new ALREC_AMS();
                    a.alno = (int)(double)r.alno;
                    a.beg_time = DateTime.SpecifyKind(r.beg_time, DateTimeKind.Utc);
                    a.ack_time = DateTime.SpecifyKind(r.ack_time, DateTimeKind.Utc);
                    a.end_time = DateTime.SpecifyKind(r.end_time, DateTimeKind.Utc);
                    // A time counts as set only when its year is after 1999. With withEnded false,
                    // alarms that are both ended and acknowledged are skipped. Ended but
                    // unacknowledged alarms are still returned.
                    bool acked = a.ack_time.Year > 1999, ended = a.end_time.Year > 1999;
                    if (ended && acked && !withEnded)
                        continue;
                    // Ended alarms always map to NOT_IN_STATE_BUT_UNACK_MASK, even when they are
                    // acknowledged and were kept because withEnded is true. Otherwise an
                    // acknowledged alarm maps to ACK and the rest map to IN_STATE_AND_UNACK_MASK.
                    a.state = ended ? AlmMask.NOT_IN_STATE_BUT_UNACK_MASK : acked ? AlmMask.ACK : AlmMask.IN_STATE_AND_UNACK_MASK;
                    // The object is looked up by the record's oan and its area by the object's
                    // aix. When either is unknown, the matching name fields stay unset.
                    IGSS.Element e = config.Felms[r.oan];
                    if (e != null)
                    {
                        a.objectname = e.name;
                        a.description = e.description ?? "";
                        IGSS.Element area = config.Felms[e.aix];
                        if (area != null) a.areaname = area.name;
                    }
                    IGSS.ALTEXT t = config.atexts[r.alno];
                    if (t != null)
                    {
                        a.alarmtext = t.title;
                        a.priority = t.prio;
                        a.color = acked ? t.ackColor : t.unAckColor;
                    }
                    a.value = r.beg_val;
                    a.valuetext = a.value.ToString();
                    a.worst = r.worst;
                    a.worsttext = a.worst.ToString();
                    // stationname is set to this server's name, which MailSender puts into its
                    // subjects. nodeName is set to the host name.
                    a.stationname = serverName;
                    a.nodeName = hostName;
                    list.Add(a);
                }
            }
            return list;
        }

        /// <summary>The current value of "object@area" (or "object"); null when the name is unknown.</summary>
        public string getValue(string objectInArea)
        {
            // null means the name is unknown. An empty string means the server returned no record
            // for it.
            IGSS.Element e = getElement(objectInArea);
            if (e == null)
                return null;
            using (IGSS.CGetOnlData d = config.getOnlDataSource())
            {
                d.addRequest(e.oan, IGSS.IGSS_ATOMIX.VALUE);
                IGSS.CGetOnlData.ONLINEVAL v = d.getCurOnlRec();
                return v == null ? "" : e.type == IGSS.ETYPE.STRING ? v.sval : v.val.ToString();
            }
        }

        /// <summary>Sends a value for the value atom of "object@area" to the server.</summary>
        public bool setValue(string objectInArea, string value)
        {
            IGSS.Element e = getElement(objectInArea);
            if (e == null)
                return false;
            IGSS.Apmsgw.ANALYZE_ATOMVAL_DBL v = new IGSS.Apmsgw.ANALYZE_ATOMVAL_DBL();
            v.oan = e.oan;
            v.at = IGSS.IGSS_ATOMIX.VALUE;
            // double.Parse throws on non-numeric text, so the caller gets an exception rather than
            // false.
            v.val = double.Parse(value);
            v.time = DateTime.UtcNow;
            v.quality = IGSS.IGSSQUALITY.qualGOOD;
            return IGSS.Apmsgw.ap_op_analyseCtrl_dblVal(new IGSS.Apmsgw.ANALYZE_ATOMVAL_DBL[] { v });
        }

        private IGSS.Element getElement(string objectInArea)
        {
            loadConfig();
            // Leading and trailing blanks are trimmed before the lookup by name.
            return config.Felms[objectInArea.Trim()];
        }

        /// <summary>Reads the server's configuration once (again after CloseClient).</summary>
        private void loadConfig()
        {
            // An already loaded configuration is reused. If load throws, config stays null and the
            // next call tries again.
            if (config != null)
                return;
            IGSS.Config c = new IGSS.Config(ipAddress, "");
            c.load();
            config = c;
        }

        /// <summary>
        /// Each character becomes two. c is the character as a byte, multiplied by 57 repeatedly
        /// with byte wrap-around, and it is written as the letter 'A'+c%26 followed by the digit
        /// '0'+c/26. Since c is at most 255, c/26 is at most 9, so the second character is always a
        /// digit. The number of multiplications is the text length plus the position: in a
        /// 3-character password the characters get 3, 4 and 5. The output is twice as long as the
        /// input.
        /// </summary>
        private static string scramble(string s)
        {
            // scramble pwd so it is not saved as clear text in xml file
            int l1, l2, i, j;
            byte c;
            string t = "";

            l1 = s.Length;
            l2 = s.Length;
            for (i = 0; i < l1; i++)
            {
                c = (byte)s[i];
                for (j = l2++; j != 0; j--)
                {
                    c *= 57;
                }
                t += (char)('A' + c % 26);
                t += (char)('0' + c / 26);
            }

            return t;
        }

        /// <summary>
        /// Works through the input two characters at a time. It rebuilds each byte as (letter minus
        /// 'A') plus 26 times (digit minus '0'), then multiplies it by 9 as many times as scramble
        /// multiplied it, which is the plain length plus the position. An odd trailing character is
        /// ignored.
        /// </summary>
        private static string unscramble(string s)
        {
            // unscramble pwd so it is ready for use
            int l1, l2, i, j;
            byte c, c1, c2;
            string t = "";

            l1 = s.Length / 2;
            l2 = s.Length / 2;
            for (i = 0; i < l2; i++)
            {
                c1 = (byte)s[i * 2];
                c2 = (byte)s[i * 2 + 1];
                c = (byte)(c1 - 'A');
                c = (byte)(c + (c2 - '0') * 26);
                for (j = l1++; j != 0; j--)
                {
                    c *= 9;
                }
                t += (char)c;
            }

            return t;
        }

    }
}
