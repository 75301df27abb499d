/*
 * Integration tests that design a report workbook in Excel, run the report engine over the
 * fixture's data files and check the cells of the workbook it produces, plus direct checks of the
 * query manager, foreign-row reading, alarm reduction and expression evaluation. EngineData
 * appends a pump command trace and one extra alarm to the shared fixture files, once for the test
 * class through IClassFixture. The generate helper works in two phases on separate Excel
 * instances: first it saves a design (an event, a per-run sheet and the tags a test supplies)
 * through the workbook add-in, then it runs RMSreportGen on it. It then opens the output in a
 * third instance, which the caller must release. The tag and eventTag helpers build reportTag
 * objects for the designs.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using IGSS;
using RMS;
using Xunit;
using Excel = Microsoft.Office.Interop.Excel;
using SRC = RMS.DATASOURCE;

namespace IGSS.Tests.P013
{
    /// <summary>
    /// The sample data plus the command trace of Pump1 (on 00:00-06:00 and 08:00-20:00, the
    /// intervals of the event "PumpRun") and a Low level alarm of Tank1_Level that begins at
    /// 23:30 UTC the day before (00:30 on 1 December in Copenhagen).
    /// </summary>
    public class EngineData : RmsData
    {
        /// <summary>
        /// Runs once per test class; AppendAllText keeps the rows the base fixture already wrote
        /// and adds these after them.
        /// </summary>
        public EngineData()
        {
            // Four command samples of object 102 with values 1, 0, 1, 0; read with the event's
            // start condition 1 and end condition 0 they give two runs, 6 hours and 12 hours long.
            File.AppendAllText(Path.Combine(data.dir, "logvalues.txt"),
                "2026-12-01 00:00:00|102|0|1|0xC0|\n2026-12-01 06:00:00|102|0|0|0xC0|\n" +
                "2026-12-01 08:00:00|102|0|1|0xC0|\n2026-12-01 20:00:00|102|0|0|0xC0|\n");
            // One alarm of object 101 that begins at 23:30 UTC on the previous day, outside the
            // UTC report day but inside the day as seen from Copenhagen, which the time-zone test
            // relies on.
            File.AppendAllText(Path.Combine(data.dir, "alarms.txt"),
                "101|101|3|2026-11-30 23:30:00|2026-11-30 23:35:00|2026-11-30 23:40:00|0|2|0|30.5|30.4|30.6|30.0|0|0\n");
        }
    }

    public class EngineTests : IClassFixture<EngineData>
    {
        /// <summary>
        /// Shared fixture; conf and dbg below are read through it on each use, so every helper
        /// works on the same configuration and log.
        /// </summary>
        private readonly EngineData m_rms;
        private RMSconfig conf { get { return m_rms.conf; } }
        private dbglog dbg { get { return m_rms.data.dbg; } }
        /// <summary>
        /// Midnight at the start of the report day; assertions cast it back to DateTime to compare
        /// it with dates read from cells.
        /// </summary>
        private static readonly IGSSTIME day = new DateTime(2026, 12, 1);

        /// <summary>
        /// xUnit builds a new instance for every test, so the environment variable is set to the
        /// fixture's data folder before each one.
        /// </summary>
        public EngineTests(EngineData rms)
        {
            m_rms = rms;
            Environment.SetEnvironmentVariable("IGSS_DATA", rms.data.dir);
        }

        /// <summary>
        /// Builds a tag with one interval per unit and top-to-bottom layout, so an hourly tag over
        /// the day fills 24 cells down from its anchor. Area and type follow from the number: 201
        /// gives "Utilities", 101 gives "Plant", and only 203 is a string.
        /// </summary>
        private reportTag tag(TAGTYPE type, int oan, string name, SRC src, DR input, REDUCTION1 red, IVLUNIT ivl)
        {
            reportTag t = new reportTag(dbg, conf);
            t.tagType = type;
            t.oan = new RMSOBJOAN(RMSSERVERTYPE.IGSS_LOCAL, 0, oan);
            t.objName = name;
            t.areaName = oan > 200 ? "Utilities" : "Plant";
            t.eType = oan == 203 ? ETYPE.STRING : ETYPE.ANALOG;
            t.dataSource = src;
            t.inputReduction = input;
            t.reduction1 = red;
            t.reduction2 = REDUCTION2.NOTUSED;
            t.ivlUnit = ivl;
            t.ivlVal = 1;
            t.layout.direction = DIRECTION.TOP2BOTTOM;
            return t;
        }

        /// <summary>
        /// For IGSSDATA the tag is Tank1_Level's average over the whole interval; any other type
        /// gets a bare tag of that type. Either way it is bound to the event.
        /// </summary>
        private reportTag eventTag(TAGTYPE type, Event evt, int number)
        {
            reportTag t = type == TAGTYPE.IGSSDATA ? tag(type, 101, "Tank1_Level", SRC.LOG, DR.NONE, REDUCTION1.AVG, IVLUNIT.ALL)
                                                   : new reportTag(dbg, conf) { tagType = type };
            // eventNumber selects the run the tag reads: a run index from 1, or one of Event's
            // EVENTNO constants.
            t.eventID = evt.eventID;
            t.eventNumber = number;
            return t;
        }

        /// <summary>
        /// A report workbook designed through the customization: the event "PumpRun" (Pump1's
        /// command goes to 1, then to 0), the sheets Sheet1 and Pump (one sheet per event
        /// interval), and the tags that fill puts on them. Returns the generated workbook.
        /// </summary>
        private Excel.Workbook generate(string name, Action<ThisWorkbook, Excel.Worksheet, Excel.Worksheet, Event> fill,
                                        List<string> args, out Excel.Application reader, bool print = false, bool mail = false)
        {
            // Each test gets its own subfolder named after the report, so outputs don't collide
            // and the result is read back as name.xlsx there.
            string dir = Path.Combine(m_rms.data.dir, name);
            Directory.CreateDirectory(dir);
            string path = Path.Combine(dir, "design.xlsx");
            Excel.Application app = new Excel.ApplicationClass();
            Excel.Workbook book = app.Workbooks.Add();
            ((Excel.Worksheet)book.Worksheets.Add(null, book.Worksheets[1])).Name = "Pump";
            book.SaveAs(path);
            // The add-in is started on the saved design so its reportEvents, reportObjects and
            // reportOptions can store the design; Shutdown in finally ends it even if fill throws.
            ThisWorkbook wb = new ThisWorkbook(app, book);
            wb.Startup();
            try
            {
                Event evt = new Event(dbg);
                evt.name = "PumpRun";
                // Start and end watch the same object: a run begins where its value meets
                // startCond 1 and ends where it meets endCond 0, which yields the 00:00–06:00 and
                // 08:00–20:00 runs from EngineData.
                evt.startOan = evt.endOan = new RMSOBJOAN(RMSSERVERTYPE.IGSS_LOCAL, 0, 102);
                evt.startObj = evt.endObj = "Pump1";
                evt.startArea = evt.endArea = "Plant";
                evt.startDataSrc = evt.endDataSrc = SRC.LOG;
                evt.startCond = 1;
                evt.endCond = 0;
                // Inserted before fill and before the sheet is registered, because both use
                // evt.eventID.
                wb.reportEvents.insertEvent(evt);
                fill(wb, (Excel.Worksheet)book.Worksheets["Sheet1"], (Excel.Worksheet)book.Worksheets["Pump"], evt);
                // Binds "Pump" to PumpRun; the output holds one copy per run, named Pump and
                // Pump_2 in the assertions.
                wb.reportOptions.insertSheet(new SHEET("Pump", true) { evtID = evt.eventID });
                // The report location is read, changed and assigned back to the property: a period
                // of one day, matching the day the generation runs for.
                REPORTLOCATION loc = wb.reportOptions.reportLocation;
                loc.repPerUnit = IVLUNIT.DAY;
                loc.repPerVal = 1;
                loc.useTemplateAsName = true;
                wb.reportOptions.reportLocation = loc;
                book.Save();
            }
            finally
            {
                wb.Shutdown();
                // Releases the design instance before the generation phase starts its own.
                Utilities.releaseXL(ref app);
            }

            app = new Excel.ApplicationClass();
            // a message box the engine shows (a failed print or mail) is read and closed
            List<string> messages = new List<string>();
            // A Windows Forms timer ticks only while a message loop pumps, and a modal message box
            // runs one, so the timer fires while such a box blocks the engine.
            Timer closer = new Timer { Interval = 100 };
            closer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms)
                    if (f.GetType().Name == "MessageBoxForm")
                    {
                        // The box text is read from a private field by reflection before closing,
                        // so Assert.Empty below can show it.
                        messages.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
                        f.Close();
                        // Only one form is closed per tick; returning at once stops the loop from
                        // enumerating OpenForms after Close has changed it.
                        return;
                    }
            };
            closer.Start();
            try
            {
                // Generation covers the day from midnight in UTC; print and mail come from the
                // caller, and args supplies the values RUNTIME_CMDARG tags read.
                Assert.True(new RMSreportGen(app, conf, dbg, m_rms.data.sc, m_rms.data.com).generate(path, name, day, IGSSTIME.zeroIGSSTime(),
                    0, TIMEZONE.UTC, false, print, true, false, mail, "", false, args, dir));
            }
            finally
            {
                closer.Dispose();
                Utilities.releaseXL(ref app);
            }
            // Any captured message box text fails the test here and is shown in the failure, for
            // example why printing or mailing failed.
            Assert.Empty(messages);
            // A third instance reads the output; it leaves through reader, and the caller must
            // release it.
            reader = new Excel.ApplicationClass();
            return reader.Workbooks.Open(Path.Combine(dir, name + ".xlsx"));
        }

        /// <summary>
        /// Value2 returns dates as OLE Automation doubles, hence the DateTime.FromOADate calls in
        /// the assertions, and empty cells as null.
        /// </summary>
        private static object cell(Excel.Workbook book, string sheet, int row, int col)
        {
            return ((Excel.Worksheet)book.Worksheets[sheet]).Cells[row, col].Value2;
        }

        [Fact]
        public void Generate_WritesTheSampleValuesOfEachTagKindAndASheetPerEvent()
        {
            Excel.Application reader;
            Excel.Workbook book = generate("Plant", (wb, sheet1, pump, evt) =>
            {
                // Every tag is anchored at row 2 of the given column, and its values run down from
                // there.
                Action<reportTag, Excel.Worksheet, int> put = (t, sh, col) => wb.reportObjects.insertReportObject(t, (Excel.Range)sh.Cells[2, col]);
                // An hourly average over the day: hour 0 lands in row 2 and hour 23 in row 25.
                put(tag(TAGTYPE.IGSSDATA, 101, "Tank1_Level", SRC.LOG, DR.NONE, REDUCTION1.AVG, IVLUNIT.HOUR), sheet1, 2);
                put(tag(TAGTYPE.IGSSDATA, 101, "Tank1_Level", SRC.LOG, DR.NONE, REDUCTION1.MAX, IVLUNIT.ALL), sheet1, 3);
                put(tag(TAGTYPE.IGSSDATA, 101, "Tank1_Level", SRC.LOG, DR.NONE, REDUCTION1.MIN, IVLUNIT.ALL), sheet1, 4);
                put(tag(TAGTYPE.IGSSDATA, 103, "Flow1", SRC.BCL, DR.AVG, REDUCTION1.VALUES, IVLUNIT.HOUR), sheet1, 5);
                put(tag(TAGTYPE.IGSSDATA, 103, "Flow1", SRC.HDM_DAY, DR.MAX, REDUCTION1.ACT, IVLUNIT.ALL), sheet1, 6);
                put(tag(TAGTYPE.IGSSDATA, 201, "Boiler_Temp", SRC.HDM_MONTH, DR.AVG, REDUCTION1.ACT, IVLUNIT.ALL), sheet1, 7);
                // Alarm tags also need the alarm reduction fields; with ALNO and no second
                // reduction or grouping each alarm's number takes one cell down the column.
                reportTag alm = tag(TAGTYPE.ALARM, 101, "Tank1_Level", SRC.ELM_ALARM, DR.NONE, REDUCTION1.UNKNOWN, IVLUNIT.ALL);
                alm.almReduc1 = ALMREDUCTION1.ALNO;
                alm.almReduc2 = ALMREDUCTION2.NONE;
                alm.almGrouping = ALMREDGROUP.NONE;
                put(alm, sheet1, 8);
                put(tag(TAGTYPE.IGSSONLINE, 203, "Batch_Id", SRC.ONLINE, DR.NONE, REDUCTION1.UNKNOWN, IVLUNIT.ALL), sheet1, 9);
                put(new reportTag(dbg, conf) { tagType = TAGTYPE.RUNTIME_STARTTIME }, sheet1, 10);
                // cmdArg 1 takes the first entry of args, "Shift A", which is what row 2, column
                // 11 is checked for.
                put(new reportTag(dbg, conf) { tagType = TAGTYPE.RUNTIME_CMDARG, cmdArg = 1 }, sheet1, 11);
                put(eventTag(TAGTYPE.EVENTINFO_START, evt, 1), pump, 2);
                put(eventTag(TAGTYPE.EVENTINFO_DUR, evt, 1), pump, 3);
                // On the per-run sheet each copy reads its own run: Pump shows the first run's
                // mean 62.3125 and Pump_2 the second's 43.99625, though both come from this one
                // tag with number 1.
                put(eventTag(TAGTYPE.IGSSDATA, evt, 1), pump, 4);
            }, new List<string> { "Shift A" }, out reader);
            try
            {
                // logvalues.txt: the mean of the four quarter-hour values of each hour, 24 hours
                Assert.Equal(51.955, (double)cell(book, "Sheet1", 2, 2), 6);
                Assert.Equal(57.0275, (double)cell(book, "Sheet1", 3, 2), 6);
                // Rows 2 to 25 are the 24 hours, so row 26 stays empty.
                Assert.Equal(46.75, (double)cell(book, "Sheet1", 25, 2), 6);
                Assert.Null(cell(book, "Sheet1", 26, 2));
                Assert.Equal(70.0, (double)cell(book, "Sheet1", 2, 3));
                Assert.Equal(30.0, (double)cell(book, "Sheet1", 2, 4));
                // bcl.txt: Flow1's 24 hourly averages; day.txt: its maximum; month.txt: Boiler_Temp's average
                Assert.Equal(14.91, (double)cell(book, "Sheet1", 2, 5), 6);
                Assert.Equal(14.81, (double)cell(book, "Sheet1", 25, 5), 6);
                Assert.Equal(15.0, (double)cell(book, "Sheet1", 2, 6));
                Assert.Equal(180.0, (double)cell(book, "Sheet1", 2, 7));
                // alarms.txt: the alarm numbers of Tank1_Level's three alarms begun on the day
                Assert.Equal(new object[] { 100.0, 101.0, 100.0, null },
                             new[] { cell(book, "Sheet1", 2, 8), cell(book, "Sheet1", 3, 8), cell(book, "Sheet1", 4, 8), cell(book, "Sheet1", 5, 8) });
                Assert.Equal("B-2026-119", cell(book, "Sheet1", 2, 9));
                Assert.Equal((DateTime)day, DateTime.FromOADate((double)cell(book, "Sheet1", 2, 10)));
                Assert.Equal("Shift A", cell(book, "Sheet1", 2, 11));

                // one sheet per interval of PumpRun: start, duration (ms) and the level's mean in it
                Assert.Equal((DateTime)day, DateTime.FromOADate((double)cell(book, "Pump", 2, 2)));
                // Durations are in milliseconds: 6 × 3,600,000 = 21,600,000 for the first run and
                // 12 × 3,600,000 = 43,200,000 for the second.
                Assert.Equal(6 * 3600000.0, (double)cell(book, "Pump", 2, 3));
                Assert.Equal(62.3125, (double)cell(book, "Pump", 2, 4), 6);
                Assert.Equal(((DateTime)day).AddHours(8), DateTime.FromOADate((double)cell(book, "Pump_2", 2, 2)));
                Assert.Equal(12 * 3600000.0, (double)cell(book, "Pump_2", 2, 3));
                Assert.Equal(43.99625, (double)cell(book, "Pump_2", 2, 4), 6);
                // the design sheets are gone
                Assert.Equal(3, book.Worksheets.Count);
            }
            finally
            {
                // The reader instance from generate is released here even when an assertion fails.
                Utilities.releaseXL(ref reader);
            }
        }
        [Fact]
        public void Generate_EventNumberSelectsEachLastOrNoIntervalAndAnUndefinedMarkerShowsTheTagError()
        {
            Excel.Application reader;
            Excel.Workbook book = generate("Numbers", (wb, sheet1, pump, evt) =>
            {
                // The same level tag three times with different event numbers; the EVENTNO_ALL one
                // writes one cell per run down its column.
                wb.reportObjects.insertReportObject(eventTag(TAGTYPE.IGSSDATA, evt, Event.EVENTNO_ALL), (Excel.Range)sheet1.Cells[2, 2]);
                wb.reportObjects.insertReportObject(eventTag(TAGTYPE.IGSSDATA, evt, Event.EVENTNO_LAST), (Excel.Range)sheet1.Cells[2, 3]);
                // The trace has only two runs, so run 3 has nothing and its cell stays empty.
                wb.reportObjects.insertReportObject(eventTag(TAGTYPE.IGSSDATA, evt, 3), (Excel.Range)sheet1.Cells[2, 4]);
                ((Excel.Range)sheet1.Cells[2, 5]).AddComment("pasted <DAT000000999>");
                ((Excel.Range)pump.Cells[2, 5]).AddComment("pasted <DAT000000998>");
            }, null, out reader);
            try
            {
                // 0: every interval of PumpRun, one cell each; -2: the last; 3: there is no third
                Assert.Equal(62.3125, (double)cell(book, "Sheet1", 2, 2), 6);
                Assert.Equal(43.99625, (double)cell(book, "Sheet1", 3, 2), 6);
                Assert.Equal(43.99625, (double)cell(book, "Sheet1", 2, 3), 6);
                Assert.Null(cell(book, "Sheet1", 2, 4));
                // The cell whose comment holds a marker with no matching tag gets the engine's
                // tag-error text instead of a value.
                Assert.Equal(RMS.Properties.Resources.IDS_ERR_TAGERR, cell(book, "Sheet1", 2, 5));
                // on a sheet copied per event interval too
                Assert.Equal(RMS.Properties.Resources.IDS_ERR_TAGERR, cell(book, "Pump", 2, 5));
                Assert.Equal(RMS.Properties.Resources.IDS_ERR_TAGERR, cell(book, "Pump_2", 2, 5));
            }
            finally
            {
                Utilities.releaseXL(ref reader);
            }
        }

        [Fact]
        public void Generate_AllIntervalsOfAnEventWithOneIntervalWriteItsAlarmsAndItsStart()
        {
            Excel.Application reader;
            Excel.Workbook book = generate("OneInterval", (wb, sheet1, pump, evt) =>
            {
                // PumpRun's runs of at most seven hours: 00:00-06:00 alone
                evt.duration = 7 * 3600;
                // generate inserted the event before fill, so the change is stored with
                // updateEvent, not insertEvent.
                wb.reportEvents.updateEvent(evt);
                reportTag alm = tag(TAGTYPE.ALARM, 101, "Tank1_Level", SRC.ELM_ALARM, DR.NONE, REDUCTION1.UNKNOWN, IVLUNIT.ALL);
                alm.almReduc1 = ALMREDUCTION1.ALNO;
                alm.almReduc2 = ALMREDUCTION2.NONE;
                alm.almGrouping = ALMREDGROUP.NONE;
                // Binding the alarm tag to the event limits it to alarms that begin within the
                // event's runs.
                alm.eventID = evt.eventID;
                alm.eventNumber = Event.EVENTNO_ALL;
                wb.reportObjects.insertReportObject(alm, (Excel.Range)sheet1.Cells[2, 2]);
                wb.reportObjects.insertReportObject(eventTag(TAGTYPE.EVENTINFO_START, evt, Event.EVENTNO_ALL), (Excel.Range)sheet1.Cells[2, 3]);
            }, null, out reader);
            try
            {
                // alarms.txt: the alarm of Tank1_Level begun in the run (05:15); the run's start
                Assert.Equal(new object[] { 100.0, null }, new[] { cell(book, "Sheet1", 2, 2), cell(book, "Sheet1", 3, 2) });
                // The start of the only run is midnight of the report day.
                Assert.Equal((DateTime)day, DateTime.FromOADate((double)cell(book, "Sheet1", 2, 3)));
            }
            finally
            {
                Utilities.releaseXL(ref reader);
            }
        }

        /// <summary>
        /// A minimal design, a start-time tag at B2 of Sheet1, used where only the print or mail
        /// delivery is under test.
        /// </summary>
        private void startTag(ThisWorkbook wb, Excel.Worksheet sheet)
        {
            wb.reportObjects.insertReportObject(new reportTag(dbg, conf) { tagType = TAGTYPE.RUNTIME_STARTTIME }, (Excel.Range)sheet.Cells[2, 2]);
        }

        /// <summary>The jobs, done or not, that CUPS lists for its queues.</summary>
        private static int printJobs()
        {
            // -o lists jobs and -W all includes completed ones, so a finished print still counts;
            // lines that begin with whitespace continue a job entry and are skipped, as are blank
            // lines.
            using (Process p = Process.Start(new ProcessStartInfo("lpstat", "-W all -o") { UseShellExecute = false, RedirectStandardOutput = true }))
                return p.StandardOutput.ReadToEnd().Split('\n').Count(l => l.Length > 0 && !char.IsWhiteSpace(l[0]));
        }

        [Fact]
        public void GeneratePrint_SendsTheReportToThePrinterQueue()
        {
            // Counted before generation because the queue may already hold jobs, so the test only
            // needs the count to grow.
            int before = printJobs();
            Excel.Application reader;
            generate("Printed", (wb, sheet1, pump, evt) => startTag(wb, sheet1), null, out reader, print: true);
            Utilities.releaseXL(ref reader);
            Assert.True(printJobs() > before);
        }

        [Fact]
        public void GenerateMail_SendsTheSavedWorkbookAsAnAttachment()
        {
            // Port 0 lets the system pick a free loopback port; the listener is stopped at once so
            // the receiver can bind that port.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            // The mail settings point at the local receiver on the chosen port.
            reg.myWritePrivateProfileString("ENVIRONMENT", "SMTPserver", "127.0.0.1:" + port, reg.REGDEST.WINDOWS);
            reg.myWritePrivateProfileString("ENVIRONMENT", "MailSender", "reports@plant.example", reg.REGDEST.WINDOWS);
            string mailDir = Path.Combine(m_rms.data.dir, "mail");
            // The receiver stays open while generation sends, and is disposed before its folder is
            // read.
            using (new SmtpReceiver.Receiver(port, mailDir))
            {
                Excel.Application reader;
                generate("Mailed", (wb, sheet1, pump, evt) =>
                {
                    startTag(wb, sheet1);
                    // The report location is read, changed and assigned back so the recipient is
                    // part of the design.
                    REPORTLOCATION loc = wb.reportOptions.reportLocation;
                    loc.mailAddr = "shift@plant.example";
                    wb.reportOptions.reportLocation = loc;
                }, null, out reader, mail: true);
                Utilities.releaseXL(ref reader);
            }
            // Exactly one file must be in the mail folder; its raw text is searched for the
            // recipient header and an attachment named after the report.
            string mail = File.ReadAllText(Assert.Single(Directory.GetFiles(mailDir)));
            Assert.Contains("To: shift@plant.example", mail);
            Assert.Contains("attachment; filename=Mailed.xlsx", mail);
        }

        [Fact]
        public void LocalReport_ShiftsDayAndMonthWindowsOnceAndKeepsTheAlarmWindowInUTC()
        {
            // TZ is restored in finally, and ClearCachedData follows each change so
            // TimeZoneInfo.Local is read again from TZ.
            string tz = Environment.GetEnvironmentVariable("TZ");
            Environment.SetEnvironmentVariable("TZ", "Europe/Copenhagen");
            TimeZoneInfo.ClearCachedData();
            try
            {
                // 1 December in Copenhagen, in UTC as generate hands it on
                DB_manager db = new DB_manager(conf, dbg, false);
                RMSOBJOAN flow = new RMSOBJOAN(RMSSERVERTYPE.IGSS_LOCAL, 0, 103);
                RMSOBJOAN boiler = new RMSOBJOAN(RMSSERVERTYPE.IGSS_LOCAL, 0, 201);
                RMSOBJOAN tank = new RMSOBJOAN(RMSSERVERTYPE.IGSS_LOCAL, 0, 101);
                db.addObjectToQuery(SRC.HDM_DAY, flow, 0, DR.MAX, REDUCTION1.ACT);
                db.addObjectToQuery(SRC.HDM_MONTH, boiler, 0, DR.AVG, REDUCTION1.ACT);
                db.addObjectToQuery(SRC.ELM_ALARM, tank, 0, DR.NONE, REDUCTION1.UNKNOWN);
                // 23:00 UTC on the previous day to 23:00 UTC is midnight to midnight in
                // Copenhagen, which is UTC+1 in winter.
                Assert.True(db.execute(new DateTime(2026, 11, 30, 23, 0, 0), new DateTime(2026, 12, 1, 23, 0, 0), null));

                // The day and month values equal those read by the UTC report (15 and 180), so the
                // one-hour shift of the window is applied once, not twice.
                Assert.Equal(15.0, (double)db.getData(SRC.HDM_DAY, flow, 0, DR.MAX).data[0].val);
                Assert.Equal(180.0, (double)db.getData(SRC.HDM_MONTH, boiler, 0, DR.AVG).data[0].val);
                // The alarm at 23:30 UTC on the previous day lies inside this UTC window and comes
                // back with that begin time, so the alarm window is not shifted again.
                Assert.Equal(new DateTime(2026, 11, 30, 23, 30, 0),
                             (DateTime)db.getData(SRC.ELM_ALARM, tank, RMSALMNO.GetEmpty()).data[0].alrec.beg_time);
            }
            finally
            {
                Environment.SetEnvironmentVariable("TZ", tz);
                TimeZoneInfo.ClearCachedData();
            }
        }
        [Fact]
        public void ForeignRows_TakeTimeValueAndIntegerQualityAndRefuseOtherColumns()
        {
            // The source name "Lab" is what the error messages checked below are formatted with.
            ForeignDataSource src = new ForeignDataSource(dbg) { name = "Lab", fieldType = ETYPE.ANALOG };
            System.Data.DataTable rows = new System.Data.DataTable();
            rows.Columns.Add("ts", typeof(DateTime));
            rows.Columns.Add("density", typeof(float));
            rows.Columns.Add("q", typeof(int));
            // 192 is an integer quality column; the second row's value is DBNull.
            rows.Rows.Add(new DateTime(2026, 12, 1, 6, 0, 0), 1.5f, 192);
            rows.Rows.Add(new DateTime(2026, 12, 1, 12, 0, 0), DBNull.Value, 192);
            using (System.Data.DataTableReader rdr = rows.CreateDataReader())
            {
                bool withQuality;
                Type valType;
                Assert.True(rdr.Read());
                // checkFields reads the column types through the reader on the current row: a
                // DateTime first column, a value and an int third column set withQuality and give
                // valType.
                DB_foreign.checkFields(src, rdr, out withQuality, out valType);
                Assert.True(withQuality);
                Assert.Equal(1.5, (double)DB_foreign.extractValue(src, rdr, valType, day, IGSSQUALITY.BAD).val);
                Assert.True(rdr.Read());
                // A DBNull value comes back as NaN instead of an exception.
                Assert.True(DB_foreign.extractValue(src, rdr, valType, day, IGSSQUALITY.BAD).val.IsNaN());
            }

            // a quality that is not an integer, and a first column that is not a time
            rows.Columns.Add("note", typeof(string));
            // The columns become ts, density and note, so the third column is a string, which
            // checkFields rejects as a quality.
            rows.Columns.Remove("q");
            using (System.Data.DataTableReader rdr = rows.CreateDataReader())
            {
                bool withQuality;
                Type valType;
                Assert.Equal(string.Format(RMS.Properties.Resources.IDS_ERR_FRG_QUALTYPE, "Lab"),
                             Assert.ThrowsAny<Exception>(() => DB_foreign.checkFields(src, rdr, out withQuality, out valType)).Message);
                // Removing ts affects only readers created afterwards, so the next reader's first
                // column is density, a float, which checkFields rejects as the time column.
                rows.Columns.Remove("ts");
            }
            using (System.Data.DataTableReader rdr = rows.CreateDataReader())
            {
                bool withQuality;
                Type valType;
                Assert.Equal(string.Format(RMS.Properties.Resources.IDS_ERR_FRG_DATETYPE, "Lab"),
                             Assert.ThrowsAny<Exception>(() => DB_foreign.checkFields(src, rdr, out withQuality, out valType)).Message);
            }
        }

        [Fact]
        public void ForeignRows_BooleanValueReadsOneWhenTrueAndZeroWhenFalse()
        {
            // A digital source whose value column is a bool.
            ForeignDataSource src = new ForeignDataSource(dbg) { name = "Pumps", fieldType = ETYPE.DIGITAL };
            System.Data.DataTable rows = new System.Data.DataTable();
            rows.Columns.Add("ts", typeof(DateTime));
            rows.Columns.Add("running", typeof(bool));
            rows.Rows.Add(new DateTime(2026, 12, 1, 6, 0, 0), true);
            rows.Rows.Add(new DateTime(2026, 12, 1, 12, 0, 0), false);
            using (System.Data.DataTableReader rdr = rows.CreateDataReader())
            {
                bool withQuality;
                Type valType;
                Assert.True(rdr.Read());
                DB_foreign.checkFields(src, rdr, out withQuality, out valType);
                // true gives 1.0, and the next row's false gives 0.0.
                Assert.Equal(1.0, (double)DB_foreign.extractValue(src, rdr, valType, day, IGSSQUALITY.qualGOOD).val);
                Assert.True(rdr.Read());
                Assert.Equal(0.0, (double)DB_foreign.extractValue(src, rdr, valType, day, IGSSQUALITY.qualGOOD).val);
            }
        }

        [Fact]
        public void UnackDuration_OfAnAlarmStillActiveAndUnacknowledgedRunsToTheWindowEnd()
        {
            DB_manager db = new DB_manager(conf, dbg, true);
            RMSOBJOAN tank = new RMSOBJOAN(RMSSERVERTYPE.IGSS_LOCAL, 0, 101);
            // The window is the whole report day, from midnight to the next midnight.
            IGSSTIME end = ((DateTime)day).AddDays(1);
            db.addObjectToQuery(SRC.ELM_ALARM, tank, 0, DR.NONE, REDUCTION1.UNKNOWN);
            Assert.True(db.execute(day, end, null));
            // An empty filter, syntax-checked before use, keeps every alarm, so all three alarms
            // reach the reduction.
            Filter all = new Filter("");
            all.checkSyntax();
            // The durations are in seconds. The third alarm, begun at 23:45 and never
            // acknowledged, is counted to the window end: 15 minutes = 900.
            RMSalarmSet red = db.getData(SRC.ELM_ALARM, tank, RMSALMNO.GetEmpty()).reduce(ALMREDUCTION1.UNACKDURATION, ALMREDUCTION2.NONE,
                ALMREDGROUP.NONE, all, 0, IVLUNIT.ALL, day, end, true, false);
            // alarms.txt: acknowledged after 5 and 15 minutes, and one begun at 23:45 that is neither acknowledged nor ended
            Assert.Equal(new double[] { 300, 900, 900 }, red.data.Select(r => (double)r.redAlrec.val));
        }

        [Fact]
        public void Expression_NegativeOperandsAndNamedConstantsEvaluate()
        {
            // Infix2Postfix converts the text and EvalPostfix computes the result; a minus right
            // after an operator or an opening parenthesis is read as a sign.
            Polisher p = new Polisher();
            Assert.Equal(-6.0, p.EvalPostfix(p.Infix2Postfix("2 * -3")));
            Assert.Equal(3.0, p.EvalPostfix(p.Infix2Postfix("1 - (-2)")));
            // "pi" is a named constant; the result is compared to 9 decimal places.
            Assert.Equal(2 * Math.PI, p.EvalPostfix(p.Infix2Postfix("pi * 2")), 9);
        }
    }
}
