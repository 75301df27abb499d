/*
 * Drives the report tool end to end against a sample data folder: dialogs are filled and confirmed
 * in code, command lines are parsed and run, and generated workbooks are opened through Excel
 * interop to check their cells. designReport builds a customized workbook with three report tags,
 * which the import, update and generation tests hand to runDB and runRMS. After each step, stored
 * reports are looked up by name through the first configuration entry's data source. The folder
 * and configuration live in one fixture shared by the whole class, so each test uses its own
 * report names.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using IGSS;
using IGSS.Tests.P011;
using RMS;
using Xunit;
using Excel = Microsoft.Office.Interop.Excel;

namespace IGSS.Tests.P013
{
    /// <summary>
    /// The sample data folder (P011's copy) with the report configuration the programs build on it.
    /// </summary>
    public class RmsData : IDisposable
    {
        /// <summary>
        /// Everything the tests design, import, export or generate is written inside this folder's
        /// directory.
        /// </summary>
        public readonly DataFolder data = new DataFolder();
        public readonly RMSconfig conf;

        public RmsData()
        {
            conf = new RMSconfig(data.com, data.dbg);
            // Tests index conf[0], so this local entry is added before any test runs.
            conf.addLocalConfig(true);
        }

        public void Dispose()
        {
            // Disposing the folder is the fixture's only cleanup; conf is not disposed separately.
            data.Dispose();
        }
    }

    /// <summary>
    /// xUnit builds one RmsData for the class and a new RmsTests for each test, so stored reports,
    /// folder files and registry settings carry over from one test to the next.
    /// </summary>
    public class RmsTests : IClassFixture<RmsData>
    {
        private readonly RmsData m_rms;
        private RMSconfig conf { get { return m_rms.conf; } }
        private dbglog dbg { get { return m_rms.data.dbg; } }

        public RmsTests(RmsData rms)
        {
            m_rms = rms;
            // Set again for every test instance, before any dialog or program call in that test.
            Environment.SetEnvironmentVariable("IGSS_DATA", rms.data.dir);
        }

        /// <summary>
        /// Asserts that the parser's verdict matches expected and still returns the structure, so
        /// refused lines can be inspected too.
        /// </summary>
        private CMDLINE parse(string line, bool expected)
        {
            CMDLINE cmd;
            Assert.Equal(expected, new CmdLine(dbg) { silent = true }.structFromLine(line, out cmd));
            return cmd;
        }

        /// <summary>
        /// A report workbook designed through the customization's start: the design sheets,
        /// a tag with the hourly averages of Tank1_Level, one with their average over the
        /// period, one with the report's start time, and Sheet1 in the report.
        /// </summary>
        private string designReport(string name)
        {
            // The workbook is saved under its final name before customization starts; generation
            // later writes its output to this same path, because the export folder is this
            // directory and the template name is used.
            string path = Path.Combine(m_rms.data.dir, name + ".xlsx");
            Excel.Application app = new Excel.ApplicationClass();
            Excel.Workbook book = app.Workbooks.Add();
            book.SaveAs(path);
            ThisWorkbook wb = new ThisWorkbook(app, book);
            // Startup is called before reportObjects and reportOptions are touched; Shutdown pairs
            // with it in the finally block, which also releases the Excel instance if an insert
            // throws.
            wb.Startup();
            try
            {
                Excel.Worksheet sh = (Excel.Worksheet)book.Worksheets["Sheet1"];
                // Row 2 is the first row column() reads: hourly values fill column B downward, the
                // period average goes to D and the start time to F.
                wb.reportObjects.insertReportObject(hourTag(REDUCTION1.VALUES, IVLUNIT.HOUR), (Excel.Range)sh.Cells[2, 2]);
                wb.reportObjects.insertReportObject(hourTag(REDUCTION1.AVG, IVLUNIT.ALL), (Excel.Range)sh.Cells[2, 4]);
                reportTag start = new reportTag(dbg, conf);
                start.tagType = TAGTYPE.RUNTIME_STARTTIME;
                wb.reportObjects.insertReportObject(start, (Excel.Range)sh.Cells[2, 6]);
                wb.reportOptions.insertSheet(new SHEET("Sheet1", true));
                REPORTLOCATION loc = wb.reportOptions.reportLocation;
                loc.exportFolder = m_rms.data.dir;
                loc.repPerUnit = IVLUNIT.DAY;
                loc.repPerVal = 1;
                // Both names follow the template, so a workbook designed as "Tank" is generated as
                // Tank.xlsx in the export folder.
                loc.useTemplateAsName = loc.useTemplateAsHTMLname = true;
                wb.reportOptions.reportLocation = loc;
                book.Save();
            }
            finally
            {
                wb.Shutdown();
                Utilities.releaseXL(ref app);
            }
            return path;
        }

        private reportTag hourTag(REDUCTION1 red1, IVLUNIT ivl)
        {
            reportTag t = new reportTag(dbg, conf);
            t.tagType = TAGTYPE.IGSSDATA;
            t.oan = new RMSOBJOAN(RMSSERVERTYPE.IGSS_LOCAL, 0, 101);
            t.objName = "Tank1_Level";
            t.areaName = "Plant";
            t.eType = ETYPE.ANALOG;
            t.dataSource = RMS.DATASOURCE.HDM_HOUR;
            t.inputReduction = DR.AVG;
            // VALUES with an hourly interval yields one value per hour; AVG with IVLUNIT.ALL
            // yields one value over the whole period, which the generation test checks as the mean
            // of the hourly values.
            t.reduction1 = red1;
            t.reduction2 = REDUCTION2.NOTUSED;
            t.ivlUnit = ivl;
            t.ivlVal = 1;
            t.eventNumber = 1;
            t.layout.direction = DIRECTION.TOP2BOTTOM;
            // Room for 24 cells downward; a six-hour run fills only the first six and leaves the
            // seventh empty.
            t.layout.cellCount = 24;
            return t;
        }

        /// <summary>
        /// Opens the workbook in its own Excel instance and reads rows cells of column col from row
        /// 2 down; Value2 gives numbers and dates as double and empty cells as null.
        /// </summary>
        private static object[] column(string xlsx, string sheet, int col, int rows)
        {
            Excel.Application app = new Excel.ApplicationClass();
            try
            {
                Excel.Worksheet sh = (Excel.Worksheet)app.Workbooks.Open(xlsx).Worksheets[sheet];
                object[] v = new object[rows];
                for (int r = 0; r < rows; r++)
                    v[r] = sh.Cells[r + 2, col].Value2;
                return v;
            }
            finally
            {
                Utilities.releaseXL(ref app);
            }
        }

        /// <summary>Fills a dialog's text boxes as the user does and presses its OK button.</summary>
        private static DialogResult pressOK(Form dlg, params string[] nameValue)
        {
            dlg.Show();
            // nameValue holds pairs of control name and text; Find searches nested controls and
            // the first match is used, so an absent name or an odd-length list throws.
            for (int i = 0; i < nameValue.Length; i += 2)
                dlg.Controls.Find(nameValue[i], true)[0].Text = nameValue[i + 1];
            ((Button)dlg.Controls["butOK"]).PerformClick();
            // Read before Dispose; it holds whatever the OK handler set, so a rejected entry gives
            // something other than OK.
            DialogResult res = dlg.DialogResult;
            dlg.Dispose();
            return res;
        }

        private RMSreport stored(string name)
        {
            // List.Find returns null when no stored report has that name, which the rename and
            // update tests rely on.
            using (CGetRmsData rd = conf[0].getRmsDataSource())
                return rd.listRMSreports().Find(r => r.name == name);
        }

        [Fact]
        public void PanelAdd_StoresAnEmptyCustomizedWorkbook()
        {
            CreateNewRMSreportDlg dlg = new CreateNewRMSreportDlg(conf, dbg);
            Assert.Equal(DialogResult.OK, pressOK(dlg, "textName", "Fresh"));
            Assert.Equal(dlg.newReport.id, stored("Fresh").id);
            string path = Utilities.getRMStempPath();
            using (CGetRmsData rd = conf[0].getRmsDataSource())
                Assert.True(rd.getRMSreportFile(dlg.newReport.id, ref path));
            Assert.True(Utilities.isRMSfile(path, dbg));
        }

        [Fact]
        public void PanelImportAndRename_StoreTheFileUnderTheGivenNames()
        {
            string file = designReport("Imported");
            Assert.Equal(DialogResult.OK, pressOK(new ImportV8Dlg(conf, dbg), "textFile", file, "textName", "Line2"));
            RMSreport rep = stored("Line2");
            // The stored extension comes from the imported file's name.
            Assert.Equal("xlsx", rep.ext);
            Assert.Equal(DialogResult.OK, pressOK(new RenameRMSreportDlg(rep, conf, dbg), "textName", "Line3"));
            // Renaming keeps the report: the old name is no longer found and the new name has the
            // same id.
            Assert.Null(stored("Line2"));
            Assert.Equal(rep.id, stored("Line3").id);
        }

        [Fact]
        public void CommandLine_ParsesEachModeAndRefusesWrongLines()
        {
            CMDLINE rms = parse("RMS RMS \"FMT=Plant report\" SD=2026-12-01 ST=06:00 EVTNO=2 ARG=a ARG=b -UTC -EXCEL", true);
            Assert.Equal(CMDTYPE.RMS, rms.type);
            Assert.Equal("Plant report", rms.rmsCmd.rmsTemplate);
            // Only the date part is compared; ST supplies the time of day.
            Assert.Equal(new DateTime(2026, 12, 1), ((DateTime)rms.rmsCmd.startDate).Date);
            Assert.Equal(TIMEZONE.UTC, rms.rmsCmd.zone);
            Assert.Equal(new List<string> { "a", "b" }, rms.rmsCmd.args);
            Assert.True(rms.rmsCmd.excel && !rms.rmsCmd.html);

            STDCMD std = parse("RMS STD FMT=Daily SD=2026-12-01 TYPE=WEEK WEEKSTART=1", true).stdCmd;
            Assert.Equal(STDREPORTTYPE.WEEK, std.repType);
            // Neither flag is in the line, so both are set by default for a STD command.
            Assert.True(std.overview && std.preview);

            Assert.Equal(DBCMDTYPE.EXPORTRMS, parse("RMS DB -RMSEXPORT FMT=Plant FILE=/tmp/x", true).dbCmd.cmd);
            // This line is refused, yet its type is still set to UI.
            Assert.Equal(CMDTYPE.UI, parse("RMS UI", false).type);

            // refused: no output, a start given as $-text, export without a file, no mode keyword
            Assert.Equal(CMDTYPE.RMS, parse("RMS RMS FMT=Plant SD=2026-12-01", false).type);
            parse("RMS RMS FMT=Plant SD=$TODAY -EXCEL", false);
            parse("RMS DB -RMSEXPORT FMT=Plant", false);
            parse("RMS DB FMT=Plant FILE=/tmp/x", false);
            Assert.Equal(CMDTYPE.UNKNOWN, parse("RMS REPORT FMT=Plant", false).type);
        }

        [Fact]
        public void CommandLine_WrittenLineParsesBack()
        {
            CmdLine cl = new CmdLine(dbg) { silent = true };
            CMDLINE rms = parse("RMS RMS \"FMT=Plant report\" SD=2026-12-01 ST=06:30 ED=2026-12-02 EVTNO=3 -LOCAL -HTML -MAIL", true);
            // The written line is prefixed with "RMS " like every line parse receives, then must
            // yield the same template, times, event number, zone and output flags.
            CMDLINE back = parse("RMS " + cl.lineFromStruct(rms), true);
            Assert.Equal(rms.rmsCmd.rmsTemplate, back.rmsCmd.rmsTemplate);
            Assert.Equal((DateTime)rms.rmsCmd.startTime, (DateTime)back.rmsCmd.startTime);
            Assert.Equal((DateTime)rms.rmsCmd.endDate, (DateTime)back.rmsCmd.endDate);
            Assert.Equal(3, back.rmsCmd.evtNo);
            Assert.Equal(TIMEZONE.LOCAL, back.rmsCmd.zone);
            Assert.True(back.rmsCmd.html && back.rmsCmd.mail && !back.rmsCmd.excel);
        }

        [Fact]
        public void CommandLineDB_ImportsExportsUpdatesAndClears()
        {
            string file = designReport("Line1");
            DBCMD imp = parse("RMS DB -RMSIMPORT FILE=" + file, true).dbCmd;
            // Import takes the report name from the file name, so the export below finds "Line1".
            Assert.True(Program.runDB(imp, conf));
            string outDir = Path.Combine(m_rms.data.dir, "export");
            Directory.CreateDirectory(outDir);
            Assert.True(Program.runDB(parse("RMS DB -RMSEXPORT FMT=Line1 FILE=" + outDir, true).dbCmd, conf));
            // Equal bytes show the workbook is stored and returned unchanged.
            Assert.Equal(File.ReadAllBytes(file), File.ReadAllBytes(Path.Combine(outDir, "Line1.xlsx")));
            // updated from a file of another name, the report keeps its own
            string other = Path.Combine(m_rms.data.dir, "Other.xlsx");
            File.Copy(file, other);
            Assert.True(Program.runDB(parse("RMS DB -RMSUPDATE FMT=Line1 FILE=" + other, true).dbCmd, conf));
            Assert.NotNull(stored("Line1"));
            Assert.Null(stored("Other"));
            // An unknown format name and a missing file make runDB return false instead of
            // throwing.
            Assert.False(Program.runDB(parse("RMS DB -RMSEXPORT FMT=Nothing FILE=" + outDir, true).dbCmd, conf));
            Assert.False(Program.runDB(parse("RMS DB -RMSIMPORT FILE=/nonexistent.xlsx", true).dbCmd, conf));

            // clearing the standard format detaches and deletes its workbook
            Assert.True(Program.runDB(parse("RMS DB -CLEARSTDRMS FMT=Daily", true).dbCmd, conf));
            // The Daily format's reference must be the empty Guid afterwards; because the fixture
            // is shared, later tests also see "Daily production" gone.
            using (CGetStdRepData sd = conf[0].getStdRepDataSource())
                foreach (ReportFormat f in sd.listStdRepFormats().Values)
                    if (f.formatName == "Daily")
                        Assert.Equal(Guid.Empty, f.RMSref);
            using (CGetRmsData rd = conf[0].getRmsDataSource())
                Assert.DoesNotContain(rd.listRMSreports(), r => r.name == "Daily production");
        }

        [Fact]
        public void CommandLineRMS_GeneratesStoredReportWithSampleValues()
        {
            Assert.True(Program.runDB(parse("RMS DB -RMSIMPORT FILE=" + designReport("Tank"), true).dbCmd, conf));
            // The design copy shares the output's path, so deleting it makes sure the file read
            // below is the one this run produced.
            File.Delete(Path.Combine(m_rms.data.dir, "Tank.xlsx"));
            CMDLINE cmd = parse("RMS RMS FMT=Tank SD=2026-12-01 ST=06:00 ED=2026-12-01 ET=12:00 -UTC -EXCEL", true);
            // The run from 06:00 to 12:00 covers six hours, giving values for 06:00 through 11:00.
            Assert.True(Program.runRMS(cmd.rmsCmd, conf, dbg, m_rms.data.sc, m_rms.data.com));

            string output = Path.Combine(m_rms.data.dir, "Tank.xlsx");
            // hour.txt: the hourly averages of Tank1_Level from 06:00 to 11:00, and their mean
            double[] hours = { 69.852, 68.67, 66.215, 62.655, 58.233, 53.25 };
            object[] values = column(output, "Sheet1", 2, 7);
            for (int h = 0; h < 6; h++)
                Assert.Equal(hours[h], (double)values[h], 6);
            Assert.Null(values[6]);
            // 69.852 + 68.67 + 66.215 + 62.655 + 58.233 + 53.25 = 378.875, so the period average
            // is 378.875 / 6 ≈ 63.146, compared to six decimals.
            Assert.Equal(378.875 / 6, (double)column(output, "Sheet1", 4, 1)[0], 6);
            // The cell holds an OLE Automation date number, converted back for comparison.
            Assert.Equal(new DateTime(2026, 12, 1, 6, 0, 0), DateTime.FromOADate((double)column(output, "Sheet1", 6, 1)[0]));
            // the design sheets are gone from the output
            Excel.Application app = new Excel.ApplicationClass();
            Assert.Equal(1, app.Workbooks.Open(output).Worksheets.Count);
            Utilities.releaseXL(ref app);
        }

        [Fact]
        public void Panel_ListsFormatsAndReportsAndKeepsViewAndSort()
        {
            using (Form host = new Form())
            {
                CtrlReportUI ui = new CtrlReportUI();
                host.Controls.Add(ui);
                host.Show();
                // The list is expected to show standard formats such as Daily next to stored
                // workbooks such as Daily production.
                ui.init(true);
                ListView list = (ListView)ui.Controls["listViewReport"];
                List<string> names = new List<string>();
                foreach (ListViewItem item in list.Items)
                    names.Add(item.Text);
                Assert.Contains("Daily", names);
                Assert.Contains("Daily production", names);

                ui.executeMenuCommand(CtrlReportUI.MENUCMD.VIEW_LIST);
                ui.executeMenuCommand(CtrlReportUI.MENUCMD.SORT_DESC);
                // View and sort changes are read back from the machine section; the -1 default
                // makes a missing entry fail.
                Assert.Equal((int)View.List, reg.myGetPrivateProfileInt("Report", "Nav_RePortView", -1, reg.REGDEST.MACH));
                Assert.Equal((int)SortOrder.Descending, reg.myGetPrivateProfileInt("Report", "Nav_RePortSort", -1, reg.REGDEST.MACH));
                // The test selects no item, and the modify entry is expected to be disabled.
                Assert.False(ui.menuState.enableMenuModify);
                ui.stop();
                ui.Dispose();
            }
        }

        [Fact]
        public void ProgressDialog_CancelStopsTheJobAtItsNextStep()
        {
            using (ProgressDialog dlg = new ProgressDialog("x"))
            {
                // Two steps in all; the first has three tasks, one of which completes before the
                // cancel.
                dlg.totalCount = 2;
                dlg.Show();
                dlg.stepTotal("one", 3);
                dlg.stepTask();
                // Every button is clicked, the dialog's cancel among them.
                foreach (Control c in dlg.Controls)
                    if (c is Button)
                        ((Button)c).PerformClick();
                // The cancel takes effect at the next stepTask call, which throws
                // progressAbortException.
                Assert.Throws<progressAbortException>(() => dlg.stepTask());
                // Starting another step after the abort is expected not to throw.
                dlg.stepTotal("two", 1);
            }
        }
    }
}
