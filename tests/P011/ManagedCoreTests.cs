/*
 * Tests the managed library against a private copy of the sample data folder. DataFolder copies
 * the sample tree to a new temporary folder and points IGSS_DATA at it. It then attaches shared
 * memory and loads one Config, and xUnit shares that one fixture across every test of
 * ManagedCoreTests. Each test reads or writes through that Config and its data sources, or through
 * the settings, log, analyzer, driver, licence and time helpers, and checks the results against
 * values in the sample. Tests that change IGSS_DATA or IGSS_LOGIN put them back in finally blocks,
 * because the environment belongs to the whole process and later tests read it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using IGSS;
using Xunit;

namespace IGSS.Tests.P011
{
    /// <summary>
    /// A copy of the native stand-in's sample data folder (IGSS_DATA), since the readers and
    /// writers of the library keep what they write there; and the attach a program makes.
    /// </summary>
    public class DataFolder : IDisposable
    {
        /// <summary>
        /// The copy's path. A new GUID names it, so each fixture gets its own folder and never
        /// reuses an earlier one.
        /// </summary>
        public readonly string dir;
        /// <summary>
        /// The IGSS_DATA value found before the fixture changed it. It may be null, and Dispose
        /// writes it back either way.
        /// </summary>
        private readonly string m_saved;
        /// <summary>
        /// Filled by attachSharedMemory through its out parameters and handed back by ref to
        /// detachSharedMemory. The SharedMemory test also reads com's appStatus table.
        /// </summary>
        public comCB com;
        public SysCon sc;
        /// <summary>
        /// The log handle from the attach. The Notifier tests pass it to the program as its Log.
        /// </summary>
        public dbglog dbg;
        /// <summary>
        /// Built from com and loaded once. All tests reach it through the conf property.
        /// </summary>
        public Config conf;

        public DataFolder()
        {
            m_saved = Environment.GetEnvironmentVariable("IGSS_DATA");
            // Starts at the test output folder and climbs one parent at a time. The loop has no
            // other stop condition, so the sample folder must sit somewhere above the output
            // folder.
            string sample = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(sample, "stubs", "native", "sample")))
                sample = Path.GetDirectoryName(sample.TrimEnd(Path.DirectorySeparatorChar));
            sample = Path.Combine(sample, "stubs", "native", "sample");
            // The "N" format gives 32 hex digits with no hyphens, which keeps the folder name free
            // of separators.
            dir = Path.Combine(Path.GetTempPath(), "p011-" + Guid.NewGuid().ToString("N"));
            copy(sample, dir);
            Environment.SetEnvironmentVariable("IGSS_DATA", dir);
            // If the attach fails, constructing the fixture fails, so every test in the class
            // fails with it rather than running against no shared memory.
            Assert.True(sharedMem.attachSharedMemory(FACILITY.IGSS, 16060, false, out com, out sc, out dbg));
            conf = new Config(com);
            // Loading fills Felms, atexts and users, which the first test reads directly.
            conf.load();
        }

        /// <summary>
        /// Copies recursively: first the files of a folder, then each subfolder into a subfolder of
        /// the same name. The target is created even when the source is empty. File.Copy does not
        /// overwrite, so the target folder must not already hold those files.
        /// </summary>
        internal static void copy(string from, string to)
        {
            Directory.CreateDirectory(to);
            foreach (string f in Directory.GetFiles(from))
                File.Copy(f, Path.Combine(to, Path.GetFileName(f)));
            foreach (string d in Directory.GetDirectories(from))
                copy(d, Path.Combine(to, Path.GetFileName(d)));
        }

        /// <summary>
        /// Detaches first, then restores IGSS_DATA, then deletes the copy. A failed delete, for
        /// example a file still open, is swallowed so teardown never fails a test run.
        /// </summary>
        public void Dispose()
        {
            sharedMem.detachSharedMemory(ref com, ref sc);
            Environment.SetEnvironmentVariable("IGSS_DATA", m_saved);
            try { Directory.Delete(dir, true); } catch { }
        }
    }

    /// <summary>
    /// xUnit creates one ManagedCoreTests per test but only one DataFolder for the class, so all
    /// tests see one data copy and any files earlier tests wrote there.
    /// </summary>
    public class ManagedCoreTests : IClassFixture<DataFolder>
    {
        private readonly DataFolder m_data;
        private Config conf { get { return m_data.conf; } }
        /// <summary>
        /// Both bounds convert implicitly from DateTime to IGSSTIME. Together they span one whole
        /// day of the sample, midnight to midnight.
        /// </summary>
        private static readonly IGSSTIME dayStart = new DateTime(2026, 12, 1, 0, 0, 0);
        private static readonly IGSSTIME dayEnd = new DateTime(2026, 12, 2, 0, 0, 0);

        public ManagedCoreTests(DataFolder data)
        {
            m_data = data;
            // Set again before every test, so each test starts from the copy whatever an earlier
            // test left behind.
            Environment.SetEnvironmentVariable("IGSS_DATA", data.dir);
        }

        [Fact]
        public void Config_LoadsElementsTextsAndUsers()
        {
            Element tank = conf.Felms[(IGSSOBJOAN)101];
            Assert.Equal("Tank1_Level", tank.name);
            Assert.Equal(ETYPE.MANA, tank.type);
            // aix is itself a key into Felms and leads to the element's area.
            Assert.Equal("Plant", conf.Felms[tank.aix].name);
            Assert.Same(conf.Felms[(IGSSOBJOAN)102], conf.Felms["Pump1@Plant"]);
            // a digital's state and command texts are those of its type element
            Assert.Equal(new[] { "Stopped", "Running" }, ((Digital)conf.Felms[(IGSSOBJOAN)102]).states);
            Assert.Equal(new[] { "Stop", "Start" }, ((Digital)conf.Felms[(IGSSOBJOAN)102]).cmds);
            // A known name under the wrong area and an unknown number both give null rather than
            // throwing. Callers must check for null.
            Assert.Null(conf.Felms["Pump1@Utilities"]);
            Assert.Null(conf.Felms[(IGSSOBJOAN)999]);
            Assert.Equal("High level", conf.atexts[(IGSSALMNO)100].title);
            Assert.Null(conf.atexts[(IGSSALMNO)999]);
            Assert.Equal("admin", conf.users[(IGSSUSER)1].userName);
        }

        [Fact]
        public void Readers_WithoutDataServer_ThrowWithTheConnectResult()
        {
            // Pointing IGSS_DATA at a folder that does not exist makes the data sources fail to
            // connect. The finally block restores the copy for the tests that follow.
            Environment.SetEnvironmentVariable("IGSS_DATA", Path.Combine(m_data.dir, "missing"));
            try
            {
                // Assert.Throws returns the exception, so the connect result it carries can be
                // checked.
                dataClientExeption ex = Assert.Throws<dataClientExeption>(() => conf.getAlmDataSource());
                Assert.NotEqual(CONNECT_RC.SUCCESS, ex.conRc);
                Assert.Throws<dataClientExeption>(() => conf.getLogDataSource());
            }
            finally { Environment.SetEnvironmentVariable("IGSS_DATA", m_data.dir); }
        }

        [Fact]
        public void Descriptors_AreRead()
        {
            var list = new List<Descriptor>();
            // Each reader in these tests is drained the same way: call the getCur...Rec method
            // until it returns null, which ends the data.
            using (var d = new CGetDescrData(conf.getServer(), false))
            {
                Descriptor x;
                while ((x = d.getCurDescrRec()) != null)
                    list.Add(x);
            }
            Assert.Equal(new[] { 1, 2 }, list.Select(x => x.dix));
        }

        [Fact]
        public void Alarms_OfAnObjectOverAnInterval()
        {
            var alarms = new List<ALREC>();
            using (CGetAlmData q = conf.getAlmDataSource())
            {
                // UNDEFINED as the alarm number leaves the alarm number open. Both alarms 100 and
                // 101 of object 101 come back.
                q.addRequest((IGSSOBJOAN)101, IGSSALMNO.UNDEFINED);
                q.setInterval(dayStart, new DateTime(2026, 12, 1, 20, 0, 0), CGetAlmData.REQUIRE.DEFAULT);
                q.queryData();
                ALREC a;
                while ((a = q.getCurAlmRec()) != null)
                    alarms.Add(a);
            }
            // ALREC's alno is cast to int so it compares with plain integers.
            Assert.Equal(new[] { 100, 101 }, alarms.Select(a => (int)a.alno));
            Assert.Equal(new DateTime(2026, 12, 1, 5, 15, 0), (DateTime)alarms[0].beg_time);
            Assert.Equal(69.5, (double)alarms[0].beg_val);
            // an alarm still active has no end time
            Assert.True(IGSSTIME.isZeroIGSSTime(alarms[1].end_time));
        }

        [Fact]
        public void LoggedValues_OfAnAtomInAnInterval()
        {
            var recs = new List<LOGVAL_VALS>();
            using (CGetLogData q = conf.getLogDataSource())
            {
                q.addRequest((IGSSOBJOAN)101, 0, CGetLogData.REQUIRE.VALUE | CGetLogData.REQUIRE.PREVVALUE);
                q.setInterval(new DateTime(2026, 12, 1, 1, 0, 0), new DateTime(2026, 12, 1, 2, 0, 0));
                q.queryData();
                LOGVAL_VALS r;
                while ((r = q.getCurLogRec()) != null)
                    recs.Add(r);
            }
            Assert.NotEmpty(recs);
            // Every record names the requested object and its type, so the query returns nothing
            // from other objects.
            Assert.All(recs, r => Assert.Equal(101, (int)r.oan));
            Assert.All(recs, r => Assert.Equal(ETYPE.MANA, r.type));
            // the previous value comes first, before the interval; the rest lie inside it
            Assert.True((DateTime)recs[0].time < new DateTime(2026, 12, 1, 1, 0, 0));
            Assert.All(recs.Skip(1), r => Assert.InRange((DateTime)r.time, new DateTime(2026, 12, 1, 1, 0, 0), new DateTime(2026, 12, 1, 2, 0, 0)));
            // The record after the previous value carries OPC quality 3. Only the number is
            // checked.
            Assert.Equal(3, (int)recs[1].iqQuality.opcQuality);
        }

        [Fact]
        public void LoggedValues_AllObjectsStartWithTheirStateAtZeroTime()
        {
            var recs = new List<LOGVAL_VALS>();
            using (CGetLogData q = conf.getLogDataSource())
            {
                // An empty object number with ALLLOGVALS asks for every object. The reply opens
                // with one zero-time record per object giving its state at the start of the
                // interval, followed by the logged values.
                q.addRequest(IGSSOBJOAN.GetEmpty(), 0, CGetLogData.REQUIRE.ALLLOGVALS);
                q.setInterval(new DateTime(2026, 12, 1, 12, 0, 0), new DateTime(2026, 12, 1, 13, 0, 0));
                LOGVAL_VALS r;
                while ((r = q.getCurLogRec()) != null)
                    recs.Add(r);
            }
            // TakeWhile stops at the first record with a non-zero time, so the state records must
            // form an unbroken run at the front.
            var state = recs.TakeWhile(r => IGSSTIME.isZeroIGSSTime(r.time)).ToList();
            Assert.Contains(state, r => r.oan == 101);
            Assert.Contains(state, r => r.oan == 103);
            // More records than state records means logged values from inside the interval follow
            // the state.
            Assert.True(recs.Count > state.Count);
        }

        [Fact]
        public void ReducedData_BclAndHour()
        {
            var bcl = new List<REDVAL>();
            using (CGetBclData q = conf.getBclDataSource())
            {
                q.addRequest("", "", 0, DR.AVG, (IGSSOBJOAN)101, 0);
                q.setInterval(dayStart, dayEnd);
                REDVAL v;
                while ((v = q.getCurBclRec()) != null)
                    bcl.Add(v);
            }
            Assert.NotEmpty(bcl);
            Assert.Equal(51.955, (double)bcl[0].value);
            Assert.All(bcl, v => Assert.Equal(DR.AVG, v.drm));

            var hour = new List<REDVAL>();
            // HOUR selects hourly reduced data. Here the method is DR.MAX over a single hour.
            using (CGetHdmData q = conf.getHdmDataSource(CGetHdmData.HDMTYPE.HOUR))
            {
                q.addRequest("", "", 0, DR.MAX, (IGSSOBJOAN)101, 0);
                q.setInterval(dayStart, new DateTime(2026, 12, 1, 1, 0, 0));
                REDVAL v;
                while ((v = q.getCurHdmRec()) != null)
                    hour.Add(v);
            }
            Assert.Equal(53.9, (double)hour[0].value);
            // The period is in seconds: 3600 is one hour.
            Assert.Equal(3600, hour[0].period);
        }

        [Fact]
        public void OnlineValues_WithAlarmColour()
        {
            var vals = new List<CGetOnlData.ONLINEVAL>();
            using (CGetOnlData q = conf.getOnlDataSource())
            {
                // Two objects are requested and the order of the reply is not relied on. Single
                // picks each one by number and also proves neither comes twice.
                q.addRequest((IGSSOBJOAN)101, 0);
                q.addRequest((IGSSOBJOAN)201, 0);
                CGetOnlData.ONLINEVAL v;
                while ((v = q.getCurOnlRec()) != null)
                    vals.Add(v);
            }
            CGetOnlData.ONLINEVAL tank = vals.Single(v => v.oan == 101), boiler = vals.Single(v => v.oan == 201);
            Assert.Equal(48.69, (double)tank.val);
            Assert.False(tank.isBadQuality());
            Assert.True(boiler.isBadQuality());
            // alarm 100 in state 1 (A_HIGH_UNACKNOWLEDGED) shows its colour 0x000080 (COLORREF)
            Assert.Equal(System.Drawing.Color.FromArgb(128, 0, 0).ToArgb(), tank.getDisplayColor(conf, true, 0).ToArgb());
            // With the flag false no alarm colour is shown, and the result is the named
            // Transparent colour, so direct equality works.
            Assert.Equal(System.Drawing.Color.Transparent, tank.getDisplayColor(conf, false, 0));
        }

        [Fact]
        public void GenFiles_SaveListInfoGetRenameDelete()
        {
            string local = Path.Combine(m_data.dir, "Plant.DASH");
            // Written into the data copy first. saveGenFile then stores it in the generic file
            // store under its file name.
            File.WriteAllText(local, "<dashboard/>");
            string fetched = Path.Combine(m_data.dir, "fetched");
            Directory.CreateDirectory(fetched);
            using (CGetGenFileData g = conf.getGenFileDataSource())
            {
                g.saveGenFile(local);
                // The list is filtered by the file's extension type: the file is listed under DASH
                // but not under FILTERS.
                Assert.Contains("Plant.DASH", g.requestGenFileList("DASH"));
                Assert.DoesNotContain("Plant.DASH", g.requestGenFileList("FILTERS"));
                CGetGenFileData.FILEINFO fi = g.getGenFileInfo("Plant.DASH");
                // The write time is compared with UtcNow, so it is in UTC and recent.
                Assert.True(fi.latestWriteTime > DateTime.UtcNow.AddMinutes(-5));
                g.renameGenFile("Plant.DASH", "Line.DASH");
                // The second argument is a folder, and the file arrives there under its current,
                // renamed name.
                g.getGenFile("Line.DASH", fetched);
                Assert.Equal("<dashboard/>", File.ReadAllText(Path.Combine(fetched, "Line.DASH")));
                bool changed = false;
                g.reserveFile("Line.DASH", ref changed);
                Assert.True(changed);
                g.reserveFile("Note.txt", ref changed);
                Assert.False(changed);
                g.deleteGenFile("Line.DASH");
                // After deletion the info call returns null, while fetching the file throws.
                Assert.Null(g.getGenFileInfo("Line.DASH"));
                Assert.Throws<dataClientExeption>(() => g.getGenFile("Line.DASH", fetched));
            }
        }

        [Fact]
        public void RmsReports_InsertListUpdateRenameGetDelete()
        {
            string file = Path.Combine(m_data.dir, "Shift.xlsx");
            File.WriteAllText(file, "v1");
            using (CGetRmsData r = conf.getRmsDataSource())
            {
                // insertRMSreport returns the report's Guid. The listing splits the file name into
                // name and extension, without the dot.
                Guid id = r.insertRMSreport(file, false);
                Assert.Contains(r.listRMSreports(), x => x.id == id && x.name == "Shift" && x.ext == "xlsx");
                File.WriteAllText(file, "v2");
                // Replaces the stored content with "v2" under the same id. The rename that follows
                // keeps the extension.
                r.updateRMSreport(id, file);
                r.renameRMSreport(id, "Night");
                string dest = Path.Combine(m_data.dir, "out");
                Directory.CreateDirectory(dest);
                // path goes in as the destination folder and comes back as the full file path: out
                // becomes out\Night.xlsx.
                string path = dest;
                Assert.True(r.getRMSreportFile(id, ref path));
                Assert.Equal("Night.xlsx", Path.GetFileName(path));
                Assert.Equal("v2", File.ReadAllText(path));
                r.deleteRMSreport(id);
                // Once deleted, the id no longer appears in the listing.
                Assert.DoesNotContain(r.listRMSreports(), x => x.id == id);
            }
        }

        [Fact]
        public void StandardReports_FormatsSectionsElements()
        {
            using (CGetStdRepData s = conf.getStdRepDataSource())
            {
                Assert.Equal("Daily", s.listStdRepFormats()[1].formatName);
                Dictionary<int, ReportSection> sections = s.listStdRepSections();
                // Sections are keyed by number. Key 2 holds the Utilities section.
                Assert.Equal("Utilities", sections[2].description);
                ReportElem e = s.listStdRepElems()[3];
                Assert.Equal("Boiler_Temp", e.ename);
                Assert.Equal(DR.MAX, e.reduction);
            }
        }

        [Fact]
        public void AccessControl_LoginRightsUserAndStations()
        {
            Environment.SetEnvironmentVariable("IGSS_LOGIN", "operator/oper123");
            try
            {
                Assert.True(AccCtrl.login("test"));
                Assert.Equal((IGSSUSER)2, AccCtrl.getCurrentUserID());
                Assert.Equal("operator", AccCtrl.getCurrentUserName());
                // The logged-in user has the ACKALARM right but not ADMIN.
                Assert.True(AccCtrl.checkUserAccess(AccCtrl.ACCRIGHT.ACKALARM));
                Assert.False(AccCtrl.checkUserAccess(AccCtrl.ACCRIGHT.ADMIN));
                AccCtrl.logout("test");
                // logout must be given the same name as login.
                Assert.False(AccCtrl.anyUserLoggedIn());
            }
            finally { Environment.SetEnvironmentVariable("IGSS_LOGIN", null); }
            // The station list is read independently of any login.
            Assert.Equal("DefaultStation", AccCtrl.getStationListFromMDB()[0].Name);
        }

        [Fact]
        public void Logging_WritesByLevelAndTheEventLogReaderParsesIt()
        {
            // readNewLines runs first to skip what is already in the event log.
            // readNewEventLogItems then returns only what this test writes.
            var reader = new dbglog.Reader(dbglog.getEventLogFilePath());
            reader.readNewLines();
            // With the analyzer's level at MAJOROPERATIONS, the NORMAL event is written and the
            // DEBUGTRACE event is dropped, so exactly one item comes back.
            dbglog.setFacilityLogLevel(FACILITY.ANALYZER, (int)LOGLEVEL.MAJOROPERATIONS);
            var log = new dbglog(FACILITY.ANALYZER, 16060);
            log.logEvent(SEVERITY.WARNING, LOGLEVEL.NORMAL, "tank {0} high", 1);
            log.logEvent(SEVERITY.INFO, LOGLEVEL.DEBUGTRACE, "not written");
            List<EventLogItem> items = reader.readNewEventLogItems();
            EventLogItem it = Assert.Single(items);
            Assert.Equal(SEVERITY.WARNING, it.severity);
            Assert.Equal("WARNING", dbglog.getSeverityName(it.severity));
            Assert.Equal(FACILITY.ANALYZER, it.facility);
            // The format arguments are applied before writing: "tank {0} high" with 1 gives "tank
            // 1 high". text holds the message's lines.
            Assert.Equal("tank 1 high", it.text[0]);
        }

        [Fact]
        public void DriverLog_ReaderParsesEntriesAndContinuations()
        {
            string path = dbglog.getDriverLogFilePath((DRVID)7);
            // Each entry starts with a timestamp whose milliseconds follow a third colon, then a
            // level and further fields, then the text. An indented line continues the previous
            // entry.
            File.WriteAllText(path, "2026/12/01 08:00:00:123 2 100 7 link up\n  node 3\n2026/12/01 08:00:05:000 1 100 7 poll\n");
            var items = new dbglog.Reader(path).readNewDriverLogItems();
            Assert.Equal(2, items.Count);
            // The ":123" suffix becomes 123 milliseconds of the timestamp.
            Assert.Equal(new DateTime(2026, 12, 1, 8, 0, 0, 123), items[0].timeutc.Value);
            // The continuation line is trimmed and appended as a second text line of the first
            // entry rather than becoming an entry of its own.
            Assert.Equal(new[] { "link up", "node 3" }, items[0].text);
            Assert.Equal(1, items[1].level);
        }

        [Fact]
        public void Settings_StringIntBinaryReachOneStoreUnderEveryName()
        {
            // Each value is written under one REGDEST and read under another. The reads succeed,
            // so every destination name reaches the same store.
            Assert.True(reg.myWritePrivateProfileString("Dashboard", "DefaultServer", "srv1", reg.REGDEST.REGFILE));
            Assert.Equal("srv1", reg.myGetPrivateProfileString("Dashboard", "DefaultServer", "", reg.REGDEST.REG_LOCAL_MACHINE));
            Assert.True(reg.myWritePrivateProfileInt("Maintenance", "PrintOptions", 42, reg.REGDEST.TOUSERINI));
            Assert.Equal(42, reg.myGetPrivateProfileInt("Maintenance", "PrintOptions", 0, reg.REGDEST.REG_AUTO));
            byte[] blob = { 1, 2, 250 };
            Assert.True(reg.myWritePrivateProfileBinary("Master", "WindowPlacement", blob, reg.REGDEST.DEFAULT));
            // Only the first three bytes, the length written, are compared, so the read may return
            // a longer buffer.
            Assert.Equal(blob, reg.myGetPrivateProfileBinary("Master", "WindowPlacement", reg.REGDEST.USER).Take(3));
        }

        [Fact]
        public void Analyzer_ValuesSentReachTheOnlineValues()
        {
            var v = new Apmsgw.ANALYZE_ATOMVAL_DBL();
            v.oan = 103; v.at = 0; v.val = 21.5; v.time = new DateTime(2026, 12, 1, 10, 0, 0); v.quality = IGSSQUALITY.qualGOOD;
            // Sends one double value for object 103, atom 0, with a time and good quality. The
            // online reader then returns that value and that time.
            Assert.True(Apmsgw.ap_op_analyseCtrl_dblVal(new[] { v }));
            using (CGetOnlData q = conf.getOnlDataSource())
            {
                q.addRequest((IGSSOBJOAN)103, 0);
                // Read once without a loop, since exactly one object was requested.
                CGetOnlData.ONLINEVAL o = q.getCurOnlRec();
                Assert.Equal(21.5, (double)o.val);
                Assert.Equal(new DateTime(2026, 12, 1, 10, 0, 0), (DateTime)o.time);
            }
        }

        [Fact]
        public void Analyzer_StringValuesSentReachTheOnlineValues()
        {
            var v = new Apmsgw.ANALYZE_ATOMVAL_STR();
            // The string path works the same way, and the value comes back in sval rather than
            // val.
            v.oan = 203; v.val = "B-2026-120"; v.time = new DateTime(2026, 12, 1, 19, 0, 0); v.quality = IGSSQUALITY.qualGOOD;
            Assert.True(Apmsgw.ap_op_analyseCtrl_strVal(new[] { v }));
            using (CGetOnlData q = conf.getOnlDataSource())
            {
                q.addRequest((IGSSOBJOAN)203, 0);
                CGetOnlData.ONLINEVAL o = q.getCurOnlRec();
                Assert.Equal("B-2026-120", o.sval);
                Assert.Equal(new DateTime(2026, 12, 1, 19, 0, 0), (DateTime)o.time);
            }
        }

        [Fact]
        public void DriverInterface_DeliversPackets()
        {
            // The driver interface is driven in this order: init, activate, read a message,
            // convert it to a packet, stop, uninstall.
            Assert.Equal(DLERROR.EIGSSDLRET_OK, DCI2.DCI2DLLCallDLInit(DCA.DCA1));
            DCI2.DCI2DLLActivateDL(DCA.DCA1);
            var msg = new IGSS_MESSAGE();
            Assert.True(DCI2.DCI2DLLget_i2_message(ref msg, DCA.DCA1));
            Assert.Equal(IGSSMSGTYPES.SENDPACKET, msg.header.opcode);
            var pkt = new PACKET();
            // A positive result means the message converted. The packet header then names its
            // type.
            Assert.True(DCI2.UtMsgToPkt(ref pkt, ref msg) > 0);
            Assert.Equal(PACKETTYPE.ATOMPKT, pkt.head.type);
            DCI2.DCI2DLLStopDL(DCA.DCA1);
            DCI2.DCI2DLLCallDLUninstall(DCA.DCA1);
        }

        [Fact]
        public void ElementFile_VersionAndCount()
        {
            // The element file path comes from the attached shared memory.
            string elm = m_data.sc.elm_path;
            var ver = new ELM_VERSION();
            Assert.True(IGSSeut.getElmVersion(elm, ref ver));
            Assert.Equal(9, ver.v1);
            // The file's element count leaves out AREA elements, so it equals the Felms count
            // without them.
            Assert.Equal(conf.Felms.Count(e => e.type != ETYPE.AREA), IGSSeut.getElmCount(elm));
        }

        [Fact]
        public void SharedMemory_AppStatusAndCommandLineOfASecondStart()
        {
            // Setting the status under MAINTENANCE fills the appStatus slot indexed by MNT, so
            // both names address the same application.
            comCB.SetAppStatusInitialised(IGSSAPPID.MAINTENANCE, 0, new IntPtr(77), APPSTATE.RS_LOADED);
            Assert.Equal(APPSTATE.SET, m_data.com.appStatus[(int)IGSSAPPID.MNT].bAppInitialised);
            Assert.Equal(new IntPtr(77), m_data.com.appStatus[(int)IGSSAPPID.MNT].hWnd);
            // The command line is split as a shell splits it: a quoted "a b" becomes one string
            // without its quotes.
            Assert.True(m_data.com.sendCommandLineToPreviousInstance(IGSSAPPID.MAINTENANCE, "/OAN:101 \"a b\""));
            // The message's WParam carries the application id, which selects whose posted strings
            // are read back.
            var m = System.Windows.Forms.Message.Create(IntPtr.Zero, 0, new IntPtr((int)IGSSAPPID.MNT), IntPtr.Zero);
            Assert.Equal(new[] { "/OAN:101", "a b" }, m_data.com.getPostedCommandStringsFromOtherInstance(ref m));
            // RS_NONE clears the initialised flag again, so the slot ends as it began.
            comCB.SetAppStatusInitialised(IGSSAPPID.MAINTENANCE, 0, IntPtr.Zero, APPSTATE.RS_NONE);
            Assert.Equal(APPSTATE.CLEAR, m_data.com.appStatus[(int)IGSSAPPID.MNT].bAppInitialised);
        }

        [Fact]
        public void Licence_IsTheRuntimesDemoAndLimitsElements()
        {
            // The licence reads as demo: the RUN module is not licensed, and the element limit is
            // 50.
            Assert.True(optCB.isDemo());
            Assert.False(optCB.isOptProg(O_MOD.RUN));
            Assert.Equal(50, optCB.getOptMaxElm());
        }

        [Fact]
        public void IgssTime_ConversionsAndUtcOffset()
        {
            var local = new DateTime(2026, 7, 1, 12, 0, 0);
            // A summer local time, so the UTC offset differs from the winter one.
            IGSSTIME t = local;
            // false turns local time into UTC, matching ToUniversalTime. true turns it back.
            IGSSTIME.AddUtcOffset(ref t, false);
            Assert.Equal(local.ToUniversalTime(), (DateTime)t);
            IGSSTIME.AddUtcOffset(ref t, true);
            Assert.Equal(local, (DateTime)t);
            // Both the file-time zero and a default DateTime count as zero time.
            Assert.True(IGSSTIME.isZeroIGSSTime((IGSSTIME)DateTime.FromFileTimeUtc(0)));
            Assert.True(IGSSTIME.isZeroIGSSTime((IGSSTIME)new DateTime()));
            IGSSTIME m = new DateTime(2026, 1, 31);
            // Adding a month to the 31st ends on the last day of the shorter month: the 28th,
            // since 2026 has no leap day.
            IGSSTIME.addIGSSTimeMonth(ref m, 1);
            Assert.Equal(new DateTime(2026, 2, 28), (DateTime)m);
            // addIGSSTimeHour returns a new value rather than changing its operand. Minus two
            // hours from midnight crosses back into the previous day, at 22:00.
            Assert.Equal(new DateTime(2026, 1, 30, 22, 0, 0), (DateTime)((IGSSTIME)new DateTime(2026, 1, 31)).addIGSSTimeHour(-2));
        }
    }
}
