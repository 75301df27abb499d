/*
 * Builds standard reports of three kinds (periodical, snapshot and alarm statistics) from the
 * formats, sections and elements loaded at construction, either as paginated HTML or as an Excel
 * workbook filled with report tags. The HTML path runs generateSTDasHTML: setupTimeAndArgs fixes
 * the period, a calc*HTML method builds tags, adds them to one DB_manager query, executes it once
 * and reduces the results, and a format*HTML method renders them before preview, mail or print.
 * The workbook path runs generateSTDasRMS: each build*RMS method calls openWorkBook first, because
 * it creates the workbook, m_dataTags and m_various that the tag writers use, then saves the
 * workbook and passes its path to m_rmsGen.generate. The Excel application, m_rmsGen and the
 * shared progress dialog are created only when xlBased is set, and Dispose releases Excel only in
 * that case.
 */
namespace RMS
{
    using IGSS;
    using Microsoft.Office.Interop.Excel;
    using RMS.Properties;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Net.Mail;
    using System.Reflection;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;

    public class StdReport : IDisposable
    {
        /// <summary>
        /// Rows each element takes in the alarm statistics data block: the priority tag row, one
        /// row with no tag, then the count, average duration, maximum duration, total duration,
        /// worst low, worst high and title rows. buildAlmStatRMStags sizes its array as element
        /// count times this value and advances its row index by the same nine rows per element.
        /// </summary>
        private const int AST_ROWS_PER_ELM = 9;
        /// <summary>
        /// Configuration handed to every reportTag, DB_manager and sheet helper; the constructor
        /// keeps its first entry in m_iConf.
        /// </summary>
        private RMSconfig m_conf;
        /// <summary>
        /// Debug log used for configuration mismatches and for exceptions caught by the public
        /// generate methods.
        /// </summary>
        private dbglog m_dbg;
        /// <summary>
        /// Report elements keyed by element ID, loaded once in the constructor; enumReportElems
        /// joins them to sections through sectionID.
        /// </summary>
        private Dictionary<int, ReportElem> m_repElms;
        /// <summary>
        /// Report formats keyed by format ID; the public generate methods look formats up here by
        /// ID or by case-insensitive name.
        /// </summary>
        private Dictionary<int, ReportFormat> m_repFmts;
        /// <summary>
        /// Report sections keyed by section ID; their formatID ties them to a format and their
        /// pageBreak flag forces a new page in every output.
        /// </summary>
        private Dictionary<int, ReportSection> m_repSects;
        /// <summary>
        /// Workbook opened by openWorkBook; each build*RMS method fills it, saves it and closes it
        /// before returning its path.
        /// </summary>
        private Workbook m_outBook;
        /// <summary>
        /// Excel instance started by xlContructor; it stays null when the object was built without
        /// xlBased.
        /// </summary>
        private Microsoft.Office.Interop.Excel.Application m_xlApp;
        /// <summary>
        /// Chooses whether the constructor starts Excel and whether Dispose releases it.
        /// </summary>
        private bool m_xlBased;
        /// <summary>
        /// Progress dialog. In Excel mode it is the one borrowed from m_rmsGen; generateSTDasHTML
        /// replaces it with a new dialog on every call.
        /// </summary>
        private ProgressDialog m_pgrs;
        /// <summary>
        /// First entry of m_conf. Its Felms collection resolves "name@area" keys and area indexes
        /// to elements, and it supplies the report and RMS data sources.
        /// </summary>
        private Config m_iConf;
        private SysCon sc;
        private comCB com;
        /// <summary>
        /// Column of the argument block on the STDdata sheet; the range writes below use the same 2
        /// as a literal.
        /// </summary>
        private const int COL_ARGS = 2;
        /// <summary>
        /// Column where the data block starts on the STDdata sheet; the range writes below start at
        /// column 1 as a literal.
        /// </summary>
        private const int COL_DATA = 1;
        /// <summary>
        /// Tag writer created by openWorkBook; insertReportObject anchors a reportTag at a cell,
        /// and autoInsertMode is switched on only while a build*RMS method inserts tags.
        /// </summary>
        private defSheet_repTag m_dataTags;
        /// <summary>
        /// Sheet and report location helper created by openWorkBook; it holds the output settings
        /// and the list of sheets the generated report shows.
        /// </summary>
        private defSheet_various m_various;
        /// <summary>
        /// Report generator created only in Excel mode. It supplies stored templates and the
        /// progress dialog, and runs the final generate step.
        /// </summary>
        private RMSreportGen m_rmsGen;
        /// <summary>
        /// Most element columns per HTML detail page in landscape; formatPeriodicalDetailHTML and
        /// its header code use the same 9 as a literal.
        /// </summary>
        private const int MAXDETAILCOLSLANDSCAPE = 9;
        /// <summary>
        /// Most element columns per HTML detail page in portrait; the detail code uses the same 6
        /// as a literal.
        /// </summary>
        private const int MAXDETAILCOLSPORTRAIT = 6;
        /// <summary>
        /// Line budget of a landscape HTML page (45); the format methods use the same value in hex
        /// and break one or two lines before it.
        /// </summary>
        private const int MAXLINESLANDSCAPE = 0x2d;
        /// <summary>
        /// Line budget of a portrait HTML page (65), used the same way as the landscape budget.
        /// </summary>
        private const int MAXLINESPORTRAIT = 0x41;
        /// <summary>
        /// Marker written after every page-breaking footer. htmlReportMainFooter,
        /// extractReportPages and removePageDelimiter all spell it out as a literal, so the four
        /// copies must stay equal.
        /// </summary>
        private const string PAGE_SEARCH_DELIMITER = "+@RMSPAGE@+";
        /// <summary>
        /// Rows of the STDdata sheet: argument cells start at row 8 for every report kind, while
        /// data blocks start at row 22 for snapshot, 29 for alarm statistics and 30 for periodical
        /// reports. The build methods partly use these numbers as literals, so a template change
        /// must move both.
        /// </summary>
        private const int ROW_ACT_ARGS = 8;
        private const int ROW_ACT_DATA = 0x16;
        private const int ROW_AST_ARGS = 8;
        private const int ROW_AST_DATA = 0x1d;
        private const int ROW_PER_ARGS = 8;
        private const int ROW_PER_DATA = 30;

        /// <summary>
        /// Loads formats, sections and elements once from the standard report data source; the
        /// using block disposes that source as soon as the three dictionaries are filled. With
        /// xlBased set, Excel is started too, and if that fails the exception rethrown by
        /// xlContructor ends the constructor.
        /// </summary>
        public StdReport(RMSconfig conf, dbglog dbg, SysCon sc, comCB com, bool xlBased)
        {
            this.m_conf = conf;
            this.m_iConf = conf[0];
            this.m_dbg = dbg;
            this.com = com;
            this.sc = sc;
            this.m_xlBased = xlBased;
            using (CGetStdRepData data = this.m_iConf.getStdRepDataSource())
            {
                this.m_repFmts = data.listStdRepFormats();
                this.m_repSects = data.listStdRepSections();
                this.m_repElms = data.listStdRepElems();
            }
            if (xlBased)
            {
                this.xlContructor();
            }
        }

        /// <summary>
        /// Moves cmd.startDate back to the start of the report period, picks the time zone, puts
        /// the heading title as the only entry of args and returns the period end. Snapshot formats
        /// only get a title and the zero end time, and any other format type leaves args empty.
        /// Both generate paths call it before they use cmd.startDate or args.
        /// </summary>
        private IGSSTIME setupTimeAndArgs(ref STDCMD cmd, out List<string> args, ReportFormat repFmt)
        {
            int bias = 0;
            DateTime start;
            TIMEZONE zone;
            IGSSTIME endTime = IGSSTIME.zeroIGSSTime();
            args = new List<string>();
            // The UseLocalTime registry value defaults to 1, so reports use local time unless it
            // is set to 0.
            if (reg.myGetPrivateProfileInt("Report", "UseLocalTime", 1, reg.REGDEST.MAIN) != 0)
            {
                zone = TIMEZONE.LOCAL;
            }
            else
            {
                zone = TIMEZONE.UTC;
            }
            switch (repFmt.formatType)
            {
                case REPFMTTYPE.rftPERIODICAL:
                case REPFMTTYPE.rftALARMSTAT:
                    switch (cmd.repType)
                    {
                        case STDREPORTTYPE.DAY:
                            // Day reports first add the Bias registry hours, then cut to the whole
                            // hour; a start at 10:37 with Bias 6 becomes 16:00, and the end is
                            // 16:00 the next day.
                            bias = reg.myGetPrivateProfileInt("Report", "Bias", 0, reg.REGDEST.MAIN);
                            IGSSTIME.addIGSSTimeHour(ref cmd.startDate, bias);
                            start = (DateTime) cmd.startDate;
                            cmd.startDate = (IGSSTIME) new DateTime(start.Year, start.Month, start.Day, start.Hour, 0, 0);
                            // A zone the caller already set is kept; only UNKNOWN takes the
                            // registry choice. Month, quarter and year reports below overwrite the
                            // zone without that check.
                            cmd.zone = (cmd.zone == TIMEZONE.UNKNOWN) ? zone : cmd.zone;
                            // A title in cmd wins; otherwise the resource heading depends on
                            // whether the format is periodical or alarm statistics.
                            args.Add((cmd.title != null) ? cmd.title : ((repFmt.formatType == REPFMTTYPE.rftPERIODICAL) ? Resources.IDS_STD_HEADDAILY : Resources.IDS_AST_HEADDAILY));
                            endTime = cmd.startDate;
                            IGSSTIME.addIGSSTimeHour(ref endTime, 24);
                            break;

                        case STDREPORTTYPE.WEEK:
                            start = (DateTime) cmd.startDate;
                            cmd.startDate = (IGSSTIME) new DateTime(start.Year, start.Month, start.Day, start.Hour, 0, 0);
                            // Steps back one day at a time until the weekday equals
                            // cmd.firstWeekDay, at most six steps, keeping the hour. A Thursday
                            // 14:00 start with Monday as first weekday becomes Monday 14:00, and
                            // the end is the next Monday 14:00.
                            while (cmd.firstWeekDay != ((DateTime) cmd.startDate).DayOfWeek)
                            {
                                cmd.startDate = cmd.startDate.addIGSSTimeDay(-1);
                            }
                            cmd.zone = (cmd.zone == TIMEZONE.UNKNOWN) ? zone : cmd.zone;
                            args.Add((cmd.title != null) ? cmd.title : ((repFmt.formatType == REPFMTTYPE.rftPERIODICAL) ? Resources.IDS_STD_HEADWEEK : Resources.IDS_AST_HEADWEEK));
                            endTime = cmd.startDate;
                            IGSSTIME.addIGSSTimeDay(ref endTime, 7);
                            break;

                        case STDREPORTTYPE.MONTH:
                            // BiasDays moves the first day of the month: 0 gives day 1 and 4 gives
                            // day 5. bias + 1 must be a valid day of that month, or the DateTime
                            // constructor throws.
                            bias = reg.myGetPrivateProfileInt("Report", "BiasDays", 0, reg.REGDEST.MAIN);
                            start = (DateTime) cmd.startDate;
                            cmd.startDate = (IGSSTIME) new DateTime(start.Year, start.Month, bias + 1, 0, 0, 0);
                            cmd.zone = zone;
                            args.Add((cmd.title != null) ? cmd.title : ((repFmt.formatType == REPFMTTYPE.rftPERIODICAL) ? Resources.IDS_STD_HEADMONTH : Resources.IDS_AST_HEADMONTH));
                            endTime = cmd.startDate;
                            IGSSTIME.addIGSSTimeMonth(ref endTime, 1);
                            break;

                        case STDREPORTTYPE.QUARTER:
                            // Quarters use the same BiasDays day of month as month reports.
                            bias = reg.myGetPrivateProfileInt("Report", "BiasDays", 0, reg.REGDEST.MAIN);
                            start = (DateTime) cmd.startDate;
                            cmd.startDate = (IGSSTIME) new DateTime(start.Year, start.Month, bias + 1, 0, 0, 0);
                            // Steps back a month at a time until the month is 1, 4, 7 or 10; a May
                            // start becomes April, and the end is three months later.
                            while ((((DateTime) cmd.startDate).Month % 3) != 1)
                            {
                                cmd.startDate = cmd.startDate.addIGSSTimeMonth(-1);
                            }
                            cmd.zone = zone;
                            args.Add((cmd.title != null) ? cmd.title : ((repFmt.formatType == REPFMTTYPE.rftPERIODICAL) ? Resources.IDS_STD_HEADQUARTER : Resources.IDS_AST_HEADQUARTER));
                            endTime = cmd.startDate;
                            IGSSTIME.addIGSSTimeMonth(ref endTime, 3);
                            break;

                        case STDREPORTTYPE.YEAR:
                            // When the start month is after the bias, the year starts in the same
                            // calendar year; otherwise it starts a year earlier. With BiasMonths
                            // 3, a February start gives April of the previous year, and a May
                            // start gives April of the same year.
                            bias = reg.myGetPrivateProfileInt("Report", "BiasMonths", 0, reg.REGDEST.MAIN);
                            start = (DateTime) cmd.startDate;
                            // BiasMonths shifts the start month of the year: 0 gives January, 3
                            // gives April. bias + 1 must be a valid month, or the DateTime
                            // constructor throws.
                            cmd.startDate = (IGSSTIME) new DateTime((start.Month > bias) ? start.Year : (start.Year - 1), bias + 1, 1, 0, 0, 0);
                            cmd.zone = zone;
                            args.Add((cmd.title != null) ? cmd.title : ((repFmt.formatType == REPFMTTYPE.rftPERIODICAL) ? Resources.IDS_STD_HEADYEAR : Resources.IDS_AST_HEADYEAR));
                            endTime = cmd.startDate;
                            IGSSTIME.addIGSSTimeMonth(ref endTime, 12);
                            break;
                    }
                    break;

                // Snapshots keep cmd.startDate as given, and the end stays the zero time; the
                // snapshot query later runs from cmd.startDate to cmd.startDate.
                case REPFMTTYPE.rftSNAPSHOT:
                    args.Add((cmd.title != null) ? cmd.title : Resources.IDS_STD_HEADSNAPSHOT);
                    break;
            }
            return endTime;
        }

        /// <summary>
        /// Fills a workbook for an alarm statistics format and returns its path for
        /// generateSTDasRMS. Order matters: openWorkBook creates m_outBook, m_dataTags and
        /// m_various, calculation is switched off while tags go in, and the workbook is saved and
        /// closed only after calculation is switched back on.
        /// </summary>
        private string buildAlmStatRMS(ReportFormat fmt, STDCMD cmd)
        {
            string str = this.openWorkBook(fmt);
            Worksheet sheet = (Worksheet) ((Sheets) this.m_outBook.Worksheets)["STDdata"];
            // Calculation stays off while many cells are written and is switched back on just
            // before the save.
            Utilities.enableCalculations(this.m_outBook, false);
            this.m_dataTags.autoInsertMode = true;
            // The location read here is changed and assigned back to m_various.reportLocation
            // after the sheet list is rebuilt, so the changes reach the workbook whether the type
            // is copied or shared.
            REPORTLOCATION reportLocation = this.m_various.reportLocation;
            // Maps the report type to the period the generator steps by: a week is 7 days, a
            // quarter 3 months. An unlisted type leaves the template's period untouched.
            switch (cmd.repType)
            {
                case STDREPORTTYPE.DAY:
                    reportLocation.repPerUnit = IVLUNIT.DAY;
                    reportLocation.repPerVal = 1;
                    break;

                case STDREPORTTYPE.WEEK:
                    reportLocation.repPerUnit = IVLUNIT.DAY;
                    reportLocation.repPerVal = 7;
                    break;

                case STDREPORTTYPE.MONTH:
                    reportLocation.repPerUnit = IVLUNIT.MONTH;
                    reportLocation.repPerVal = 1;
                    break;

                case STDREPORTTYPE.QUARTER:
                    reportLocation.repPerUnit = IVLUNIT.MONTH;
                    reportLocation.repPerVal = 3;
                    break;

                case STDREPORTTYPE.YEAR:
                    reportLocation.repPerUnit = IVLUNIT.YEAR;
                    reportLocation.repPerVal = 1;
                    break;
            }
            // Mail settings from the command replace the template's only when an address is given.
            if (cmd.mail != null)
            {
                reportLocation.mailAddr = cmd.mail;
                reportLocation.mailSubject = cmd.mailSubject;
            }
            // Registry defaults for Excel output apply only when the template has no export
            // folder. The single ExcelReportUseDirectoryTree flag sets the day, month and year
            // folder flags together.
            if (cmd.xlOut && ((reportLocation.exportFolder == null) || (reportLocation.exportFolder.Length == 0)))
            {
                reportLocation.exportFolder = reg.myGetPrivateProfileString("Report", "ExcelReportDirectory", "", reg.REGDEST.MAIN);
                reportLocation.addStartTime = 0 != reg.myGetPrivateProfileInt("Report", "ExcelReportUseDatesInReportName", 0, reg.REGDEST.MAIN);
                reportLocation.createDayFolder = 0 != reg.myGetPrivateProfileInt("Report", "ExcelReportUseDirectoryTree", 0, reg.REGDEST.MAIN);
                reportLocation.createMonthFolder = reportLocation.createYearFolder = reportLocation.createDayFolder;
            }
            reportLocation.printTo = cmd.printTo;
            reportLocation.printFrom = cmd.printFrom;
            reportLocation.printerName = cmd.printerName;
            // The sheet list is rebuilt so the generated report shows only the alarm statistics
            // sheet.
            this.m_various.deleteAllSheets();
            this.m_various.insertSheet(new SHEET("AlarmStatisticsReport", true));
            this.m_various.reportLocation = reportLocation;
            this.buildAlmStatRMStags(fmt, sheet, cmd.repType, cmd.overview, cmd.detail, cmd.landscape, cmd.suppresHead);
            this.m_dataTags.autoInsertMode = false;
            Utilities.enableCalculations(this.m_outBook, true);
            this.m_outBook.Save();
            this.m_outBook.Close(false, Missing.Value, Missing.Value);
            return str;
        }

        /// <summary>
        /// Writes the argument cells and the per-element data block that the alarm statistics
        /// template reads from the STDdata sheet. Arguments go to column 2 from row 8; each element
        /// gets seven descriptive columns on its first row and eight alarm tags down column 8 over
        /// its nine rows.
        /// </summary>
        private void buildAlmStatRMStags(ReportFormat repFmt, Worksheet sheet, STDREPORTTYPE repType, bool overview, bool detail, bool landscape, bool suppressHead)
        {
            // Nineteen rows are allocated, eighteen are filled: report type, two empty cells,
            // landscape, suppress head, one empty cell, then the localized period, column headings
            // and page label.
            object[,] objArray = new object[0x13, 1];
            int index = 0;
            objArray[index++, 0] = (int) repType;
            objArray[index++, 0] = "";
            objArray[index++, 0] = "";
            objArray[index++, 0] = landscape ? 1 : 0;
            objArray[index++, 0] = suppressHead ? 1 : 0;
            objArray[index++, 0] = "";
            objArray[index++, 0] = Resources.IDS_STD_PERIOD;
            objArray[index++, 0] = Resources.IDS_STD_COLHEADOBJ;
            objArray[index++, 0] = Resources.IDS_STD_COLHEADPRIO;
            objArray[index++, 0] = Resources.IDS_STD_COLHEADALNO;
            objArray[index++, 0] = Resources.IDS_STD_COLHEADALMCOUNT;
            objArray[index++, 0] = Resources.IDS_STD_COLHEADDURAVG;
            objArray[index++, 0] = Resources.IDS_STD_COLHEADDURMAX;
            objArray[index++, 0] = Resources.IDS_STD_COLHEADDURTOTAL;
            objArray[index++, 0] = Resources.IDS_STD_COLHEADWORSTLOW;
            objArray[index++, 0] = Resources.IDS_STD_COLHEADWORSTHIGH;
            objArray[index++, 0] = Resources.IDS_STD_COLHEADALMTITLE;
            objArray[index++, 0] = Resources.IDS_STD_PAGEFOOTPAGE;
            // The target range runs from row 8 to row 7 + index, which is row 25 for the eighteen
            // values written.
            sheet.Range[sheet.Cells[8, 2], sheet.Cells[7 + index, 2]].Value2 = objArray;
            List<RMSOVERVIEWREC> list = this.enumReportElems(repFmt);
            int col = 0;
            // num2 remembers the previous sectionID and num3 counts sections from 1; sections 5,
            // 5, 9 in sorted order give the ordinals 1, 1, 2. The counter depends on records of
            // one section being adjacent after the sort.
            int num2 = -1;
            int num3 = 0;
            this.m_pgrs.Show(new WindowWrapper((IntPtr) this.m_xlApp.Hwnd));
            this.m_pgrs.stepTotal(Resources.IDS_PGRS_BUILDRMS, list.Count);
            objArray = new object[list.Count * AST_ROWS_PER_ELM, 8];
            // The order comes from RMSOVERVIEWREC's own comparison; the section ordinal and the
            // row layout follow that order.
            list.Sort();
            index = 0;
            foreach (RMSOVERVIEWREC rmsoverviewrec in list)
            {
                ReportElem re = null;
                ReportSection section = null;
                this.m_pgrs.stepTask();
                col = 0;
                if (rmsoverviewrec.sectionID != num2)
                {
                    num2 = rmsoverviewrec.sectionID;
                    num3++;
                }
                // An element whose section or element entry is missing writes nothing and does not
                // advance index, so no empty rows are left for it.
                if (this.m_repSects.TryGetValue(rmsoverviewrec.sectionID, out section) && this.m_repElms.TryGetValue(rmsoverviewrec.elmID, out re))
                {
                    objArray[index, col++] = rmsoverviewrec.sectName;
                    objArray[index, col++] = num3;
                    objArray[index, col++] = section.pageBreak ? 1 : 0;
                    objArray[index, col++] = re.description;
                    objArray[index, col++] = re.ename;
                    objArray[index, col++] = re.area;
                    objArray[index, col++] = re.decimals;
                    // col is 7 after the descriptive values, so every tag goes in column 8. The
                    // priority tag takes the element's first row, the next row gets no tag, and
                    // the seven later tags take one row each, nine rows in all.
                    this.buildAlmPrioRMStag2Sheet(sheet, ROW_AST_DATA + index++, 1 + col, re, repType);
                    index++;
                    this.buildAlmCountRMStag2Sheet(sheet, ROW_AST_DATA + index++, 1 + col, re, repType);
                    this.buildAlmAvgDurRMStag2Sheet(sheet, ROW_AST_DATA + index++, 1 + col, re, repType);
                    this.buildAlmMaxDurRMStag2Sheet(sheet, ROW_AST_DATA + index++, 1 + col, re, repType);
                    this.buildAlmTotDurRMStag2Sheet(sheet, ROW_AST_DATA + index++, 1 + col, re, repType);
                    this.buildAlmLowWorstRMStag2Sheet(sheet, ROW_AST_DATA + index++, 1 + col, re, repType);
                    this.buildAlmHighWorstRMStag2Sheet(sheet, ROW_AST_DATA + index++, 1 + col, re, repType);
                    this.buildAlmTitleRMStag2Sheet(sheet, ROW_AST_DATA + index++, 1 + col, re, repType);
                }
            }
            // Writes the descriptive values in one range call; col holds the count from the last
            // written element, so the range spans columns 1 to 8 and rows 29 to 29 + index - 1.
            sheet.Range[sheet.Cells[ROW_AST_DATA, 1], sheet.Cells[(ROW_AST_DATA + index) - 1, 1 + col]].Value2 = objArray;
        }

        /// <summary>
        /// Builds one alarm tag for an element: the element is found by its "name@area" key, and a
        /// missing element is logged and gives null, which every caller skips. The tag reads
        /// ELM_ALARM data over the whole period (IVLUNIT.ALL), grouped by alarm number, and applies
        /// the two alarm reductions given.
        /// </summary>
        private reportTag prepareAstRMStag(ReportElem re, ALMREDUCTION1 red1, ALMREDUCTION2 red2)
        {
            reportTag dest = null;
            Element element = this.m_iConf.Felms[string.Format("{0}@{1}", re.ename, re.area)];
            if (element == null)
            {
                this.m_dbg.logEvent(SEVERITY.sevERROR, 0, "prepareAstRMStag: Inconsistant report format. {0}@{1} is not in configuration", new object[] { re.ename, re.area });
                return dest;
            }
            dest = new reportTag(this.m_dbg, this.m_conf);
            dest.oan = new RMSOBJOAN(element.oan);
            dest.objName = element.name;
            // The area name comes from the entry that element.aix indexes in the same Felms
            // collection.
            dest.areaName = this.m_iConf.Felms[element.aix].name;
            dest.eType = element.type;
            dest.dataSource = DATASOURCE.ELM_ALARM;
            dest.reduction1 = REDUCTION1.UNKNOWN;
            dest.reduction2 = REDUCTION2.UNKNOWN;
            dest.tagType = TAGTYPE.ALARM;
            dest.almReduc1 = red1;
            dest.almReduc2 = red2;
            dest.almGrouping = ALMREDGROUP.ALNO;
            dest.ivlUnit = IVLUNIT.ALL;
            dest.layout.cellCount = 0;
            dest.layout.direction = DIRECTION.LEFT2RIGHT;
            dest.layout.limitOutput = false;
            dest.layout.qual_grp = false;
            dest.layout.timeStamps = false;
            return dest;
        }

        /// <summary>
        /// Only the priority tag turns on quality grouping; the other alarm tags keep the false set
        /// by prepareAstRMStag.
        /// </summary>
        private void buildAlmPrioRMStag2Sheet(Worksheet sheet, int row, int col, ReportElem re, STDREPORTTYPE repType)
        {
            reportTag reportTag = this.prepareAstRMStag(re, ALMREDUCTION1.PRIO, ALMREDUCTION2.RAW);
            if (reportTag != null)
            {
                Range destination = (Range) sheet.Cells[row, col];
                reportTag.layout.qual_grp = true;
                this.m_dataTags.insertReportObject(reportTag, destination);
            }
        }

        /// <summary>
        /// Places the alarm count tag: priority grouping reduced with COUNT.
        /// </summary>
        private void buildAlmCountRMStag2Sheet(Worksheet sheet, int row, int col, ReportElem re, STDREPORTTYPE repType)
        {
            reportTag reportTag = this.prepareAstRMStag(re, ALMREDUCTION1.PRIO, ALMREDUCTION2.COUNT);
            if (reportTag != null)
            {
                Range destination = (Range) sheet.Cells[row, col];
                this.m_dataTags.insertReportObject(reportTag, destination);
            }
        }

        /// <summary>
        /// Places the average alarm duration tag (DURATION with AVG).
        /// </summary>
        private void buildAlmAvgDurRMStag2Sheet(Worksheet sheet, int row, int col, ReportElem re, STDREPORTTYPE repType)
        {
            reportTag reportTag = this.prepareAstRMStag(re, ALMREDUCTION1.DURATION, ALMREDUCTION2.AVG);
            if (reportTag != null)
            {
                Range destination = (Range) sheet.Cells[row, col];
                this.m_dataTags.insertReportObject(reportTag, destination);
            }
        }

        /// <summary>
        /// Places the longest alarm duration tag (DURATION with MAX).
        /// </summary>
        private void buildAlmMaxDurRMStag2Sheet(Worksheet sheet, int row, int col, ReportElem re, STDREPORTTYPE repType)
        {
            reportTag reportTag = this.prepareAstRMStag(re, ALMREDUCTION1.DURATION, ALMREDUCTION2.MAX);
            if (reportTag != null)
            {
                Range destination = (Range) sheet.Cells[row, col];
                this.m_dataTags.insertReportObject(reportTag, destination);
            }
        }

        /// <summary>
        /// Places the total alarm duration tag (DURATION with SUM).
        /// </summary>
        private void buildAlmTotDurRMStag2Sheet(Worksheet sheet, int row, int col, ReportElem re, STDREPORTTYPE repType)
        {
            reportTag reportTag = this.prepareAstRMStag(re, ALMREDUCTION1.DURATION, ALMREDUCTION2.SUM);
            if (reportTag != null)
            {
                Range destination = (Range) sheet.Cells[row, col];
                this.m_dataTags.insertReportObject(reportTag, destination);
            }
        }

        /// <summary>
        /// Places the lowest worst value tag (WORST with MIN).
        /// </summary>
        private void buildAlmLowWorstRMStag2Sheet(Worksheet sheet, int row, int col, ReportElem re, STDREPORTTYPE repType)
        {
            reportTag reportTag = this.prepareAstRMStag(re, ALMREDUCTION1.WORST, ALMREDUCTION2.MIN);
            if (reportTag != null)
            {
                Range destination = (Range) sheet.Cells[row, col];
                this.m_dataTags.insertReportObject(reportTag, destination);
            }
        }

        /// <summary>
        /// Places the highest worst value tag (WORST with MAX).
        /// </summary>
        private void buildAlmHighWorstRMStag2Sheet(Worksheet sheet, int row, int col, ReportElem re, STDREPORTTYPE repType)
        {
            reportTag reportTag = this.prepareAstRMStag(re, ALMREDUCTION1.WORST, ALMREDUCTION2.MAX);
            if (reportTag != null)
            {
                Range destination = (Range) sheet.Cells[row, col];
                this.m_dataTags.insertReportObject(reportTag, destination);
            }
        }

        /// <summary>
        /// Places the alarm title tag, whose raw text output the HTML path reads from sval.
        /// </summary>
        private void buildAlmTitleRMStag2Sheet(Worksheet sheet, int row, int col, ReportElem re, STDREPORTTYPE repType)
        {
            reportTag reportTag = this.prepareAstRMStag(re, ALMREDUCTION1.TITLE, ALMREDUCTION2.RAW);
            if (reportTag != null)
            {
                Range destination = (Range) sheet.Cells[row, col];
                this.m_dataTags.insertReportObject(reportTag, destination);
            }
        }

        /// <summary>
        /// Builds the tag that counts an element's values over the whole report period.
        /// getSrcPeriod with details false yields one interval covering the period; a day report,
        /// for example, reads HDM_HOUR data in one 1-day interval. A missing element is logged and
        /// gives null.
        /// </summary>
        private reportTag buildCountRMStag(ReportElem re, STDREPORTTYPE repType)
        {
            reportTag dest = null;
            Element element = this.m_iConf.Felms[string.Format("{0}@{1}", re.ename, re.area)];
            if (element == null)
            {
                this.m_dbg.logEvent(SEVERITY.sevERROR, 0, "buildCountRMStag: Inconsistant report format. {0}@{1} is not in configuration", new object[] { re.ename, re.area });
                return dest;
            }
            dest = new reportTag(this.m_dbg, this.m_conf);
            dest.areaName = this.m_iConf.Felms[element.aix].name;
            // tabIx is one-based for table elements: 3 gives atom 2, while 0 or less gives atom 0.
            dest.atom = (IGSS_ATOMIX) ((re.tabIx > 0) ? (re.tabIx - 1) : 0);
            dest.eType = element.type;
            dest.inputReduction = re.reduction;
            // The out arguments fill the tag's interval unit and count in the same call that picks
            // the data source.
            dest.dataSource = this.getSrcPeriod(repType, false, out dest.ivlUnit, out dest.ivlVal);
            dest.layout.cellCount = 0;
            dest.layout.direction = DIRECTION.TOP2BOTTOM;
            dest.layout.limitOutput = false;
            dest.layout.qual_grp = true;
            dest.layout.timeStamps = false;
            dest.oan = new RMSOBJOAN(element.oan);
            dest.objName = element.name;
            dest.reduction1 = REDUCTION1.COUNT;
            dest.reduction2 = REDUCTION2.NOTUSED;
            dest.tagType = TAGTYPE.IGSSDATA;
            return dest;
        }

        private void buildCountRMStag2Sheet(Worksheet sheet, int row, int col, ReportElem re, STDREPORTTYPE repType)
        {
            reportTag reportTag = this.buildCountRMStag(re, repType);
            if (reportTag != null)
            {
                Range destination = (Range) sheet.Cells[row, col];
                this.m_dataTags.insertReportObject(reportTag, destination);
            }
        }

        /// <summary>
        /// Builds the tag that lists an element's values once per sub-interval, left to right.
        /// getSrcPeriod with details true gives hourly intervals for a day, daily ones for week,
        /// month and quarter, and monthly ones for a year. timestamp decides whether the interval
        /// times are written too.
        /// </summary>
        private reportTag buildDetailRMStag(ReportElem re, bool timestamp, STDREPORTTYPE repType)
        {
            reportTag dest = null;
            Element element = this.m_iConf.Felms[string.Format("{0}@{1}", re.ename, re.area)];
            if (element == null)
            {
                this.m_dbg.logEvent(SEVERITY.sevERROR, 0, "buildDetailRMStag: Inconsistant report format. {0}@{1} is not in configuration", new object[] { re.ename, re.area });
                return dest;
            }
            dest = new reportTag(this.m_dbg, this.m_conf);
            dest.areaName = this.m_iConf.Felms[element.aix].name;
            dest.atom = (IGSS_ATOMIX) ((re.tabIx > 0) ? (re.tabIx - 1) : 0);
            dest.eType = element.type;
            dest.inputReduction = re.reduction;
            dest.dataSource = this.getSrcPeriod(repType, true, out dest.ivlUnit, out dest.ivlVal);
            dest.layout.cellCount = 0;
            dest.layout.direction = DIRECTION.LEFT2RIGHT;
            dest.layout.limitOutput = false;
            dest.layout.qual_grp = true;
            dest.layout.timeStamps = timestamp;
            dest.layout.skipCell = false;
            dest.oan = new RMSOBJOAN(element.oan);
            dest.objName = element.name;
            dest.reduction1 = REDUCTION1.VALUES;
            dest.reduction2 = REDUCTION2.NOTUSED;
            dest.tagType = TAGTYPE.IGSSDATA;
            return dest;
        }

        private void buildDetailRMStag2Sheet(Worksheet sheet, int row, int col, ReportElem re, bool timestamp, STDREPORTTYPE repType)
        {
            reportTag reportTag = this.buildDetailRMStag(re, timestamp, repType);
            if (reportTag != null)
            {
                Range destination = (Range) sheet.Cells[row, col];
                this.m_dataTags.insertReportObject(reportTag, destination);
            }
        }

        /// <summary>
        /// Builds the tag that reads an element's current value for snapshots. The atom depends on
        /// the element type: digital uses atom 2, counter and analog atom 1, ASCII atom 0, and
        /// table elements tabIx - 1; other types keep the reportTag default.
        /// </summary>
        private reportTag buildOnlineRMStag(ReportElem re)
        {
            reportTag dest = null;
            Element element = this.m_iConf.Felms[string.Format("{0}@{1}", re.ename, re.area)];
            if (element == null)
            {
                this.m_dbg.logEvent(SEVERITY.sevERROR, 0, "buildOnlineRMStag: Inconsistant report format. {0}@{1} is not in configuration", new object[] { re.ename, re.area });
                return dest;
            }
            dest = new reportTag(this.m_dbg, this.m_conf);
            dest.areaName = this.m_iConf.Felms[element.aix].name;
            switch (element.type)
            {
                case ETYPE.DIGITALELM:
                    dest.atom = IGSS_ATOMIX.aix2;
                    break;

                case ETYPE.COUNTERELM:
                    dest.atom = IGSS_ATOMIX.aix1;
                    break;

                case ETYPE.ANALOGELM:
                    dest.atom = IGSS_ATOMIX.aix1;
                    break;

                case ETYPE.ASCIIELM:
                    dest.atom = IGSS_ATOMIX.aix0;
                    break;

                case ETYPE.TABLEELM:
                    dest.atom = (IGSS_ATOMIX) (re.tabIx - 1);
                    break;
            }
            dest.eType = element.type;
            dest.inputReduction = re.reduction;
            // ONLINE data with timestamps on, so the snapshot shows the time of each value.
            dest.dataSource = DATASOURCE.ONLINE;
            dest.layout.cellCount = 0;
            dest.layout.direction = DIRECTION.TOP2BOTTOM;
            dest.layout.limitOutput = false;
            dest.layout.qual_grp = true;
            dest.layout.timeStamps = true;
            dest.oan = new RMSOBJOAN(element.oan);
            dest.objName = element.name;
            dest.reduction1 = REDUCTION1.UNKNOWN;
            dest.reduction2 = REDUCTION2.NOTUSED;
            dest.tagType = TAGTYPE.IGSSONLINE;
            return dest;
        }

        private void buildOnlineRMStag2Sheet(Worksheet sheet, int row, int col, ReportElem re)
        {
            reportTag reportTag = this.buildOnlineRMStag(re);
            if (reportTag != null)
            {
                Range destination = (Range) sheet.Cells[row, col];
                this.m_dataTags.insertReportObject(reportTag, destination);
            }
        }

        /// <summary>
        /// Fills a workbook for a periodical format and returns its path for generateSTDasRMS, with
        /// the same order of steps as buildAlmStatRMS. The overview and detail sheets are shown
        /// according to cmd.overview and cmd.detail.
        /// </summary>
        private string buildPeriodicalRMS(ReportFormat fmt, STDCMD cmd)
        {
            string str = this.openWorkBook(fmt);
            Worksheet sheet = (Worksheet) this.m_outBook.Worksheets["STDdata"];
            Utilities.enableCalculations(this.m_outBook, false);
            this.m_dataTags.autoInsertMode = true;
            REPORTLOCATION reportLocation = this.m_various.reportLocation;
            switch (cmd.repType)
            {
                case STDREPORTTYPE.DAY:
                    reportLocation.repPerUnit = IVLUNIT.DAY;
                    reportLocation.repPerVal = 1;
                    break;

                case STDREPORTTYPE.WEEK:
                    reportLocation.repPerUnit = IVLUNIT.DAY;
                    reportLocation.repPerVal = 7;
                    break;

                case STDREPORTTYPE.MONTH:
                    reportLocation.repPerUnit = IVLUNIT.MONTH;
                    reportLocation.repPerVal = 1;
                    break;

                case STDREPORTTYPE.QUARTER:
                    reportLocation.repPerUnit = IVLUNIT.MONTH;
                    reportLocation.repPerVal = 3;
                    break;

                case STDREPORTTYPE.YEAR:
                    reportLocation.repPerUnit = IVLUNIT.YEAR;
                    reportLocation.repPerVal = 1;
                    break;

                default:
                    break;
            }
            if (cmd.mail != null)
            {
                reportLocation.mailAddr = cmd.mail;
                reportLocation.mailSubject = cmd.mailSubject;
            }
            // Registry defaults for Excel output apply only when the template has no export
            // folder; one directory tree flag sets the day, month and year folder flags.
            if (cmd.xlOut && ((reportLocation.exportFolder == null) || (reportLocation.exportFolder.Length == 0)))
            {
                reportLocation.exportFolder = reg.myGetPrivateProfileString("Report", "ExcelReportDirectory", "", reg.REGDEST.MAIN);
                reportLocation.addStartTime = 0 != reg.myGetPrivateProfileInt("Report", "ExcelReportUseDatesInReportName", 0, reg.REGDEST.MAIN);
                reportLocation.createDayFolder = 0 != reg.myGetPrivateProfileInt("Report", "ExcelReportUseDirectoryTree", 0, reg.REGDEST.MAIN);
                reportLocation.createMonthFolder = reportLocation.createYearFolder = reportLocation.createDayFolder;
            }
            reportLocation.printTo = cmd.printTo;
            reportLocation.printFrom = cmd.printFrom;
            reportLocation.printerName = cmd.printerName;
            // The sheet list is rebuilt with the overview and detail sheets, each enabled by its
            // command flag.
            this.m_various.deleteAllSheets();
            this.m_various.insertSheet(new SHEET("OverviewReport", cmd.overview));
            this.m_various.insertSheet(new SHEET("DetailReport", cmd.detail));
            this.m_various.reportLocation = reportLocation;
            this.buildPeriodicalRMStags(fmt, sheet, cmd.repType, cmd.overview, cmd.detail, cmd.landscape, cmd.suppresHead);
            this.m_dataTags.autoInsertMode = false;
            Utilities.enableCalculations(this.m_outBook, true);
            this.m_outBook.Save();
            this.m_outBook.Close(false, Missing.Value, Missing.Value);
            return str;
        }

        /// <summary>
        /// Writes the argument cells and per-element data block that the periodical template reads.
        /// Each element takes two rows from row 30: ten descriptive columns, then the count tag in
        /// column 11, nothing in column 12, total, reduced and variance tags in columns 13 to 15,
        /// and the detail tag in column 16 when detail is on.
        /// </summary>
        private void buildPeriodicalRMStags(ReportFormat repFmt, Worksheet sheet, STDREPORTTYPE repType, bool overview, bool detail, bool landscape, bool suppressHead)
        {
            // Seventeen arguments: report type, overview, detail, landscape, suppress head, the
            // area-with-description setting, an empty cell, then the localized period and column
            // headings and the page label.
            object[,] objArray = new object[0x11, 1];
            int index = 0;
            objArray[index++, 0] = (int) repType;
            objArray[index++, 0] = overview ? 1 : 0;
            objArray[index++, 0] = detail ? 1 : 0;
            objArray[index++, 0] = landscape ? 1 : 0;
            objArray[index++, 0] = suppressHead ? 1 : 0;
            // Passes the "Substitute Area With Description" registry value so the template can
            // show descriptions in place of areas, as the HTML detail report does.
            objArray[index++, 0] = reg.myGetPrivateProfileInt("Report", "Substitute Area With Description", 0, reg.REGDEST.MAIN);
            objArray[index++, 0] = "";
            objArray[index++, 0] = Resources.IDS_STD_PERIOD;
            objArray[index++, 0] = Resources.IDS_STD_COLHEADDESC;
            objArray[index++, 0] = Resources.IDS_STD_COLHEADOBJ;
            objArray[index++, 0] = Resources.IDS_STD_COLHEADRED;
            objArray[index++, 0] = Resources.IDS_STD_COLHEADUNIT;
            objArray[index++, 0] = Resources.IDS_STD_COLHEADCOUNT;
            objArray[index++, 0] = Resources.IDS_STD_COLHEADTOTAL;
            objArray[index++, 0] = Resources.IDS_STD_COLHEADREDUCED;
            objArray[index++, 0] = Resources.IDS_STD_COLHEADVAR;
            objArray[index++, 0] = Resources.IDS_STD_PAGEFOOTPAGE;
            sheet.Range[sheet.Cells[8, 2], sheet.Cells[7 + index, 2]].Value2 = objArray;
            List<RMSOVERVIEWREC> list = this.enumReportElems(repFmt);
            // row counts columns within the element's row.
            int row = 0;
            int num2 = -1;
            int num3 = 0;
            this.m_pgrs.Show(new WindowWrapper((IntPtr) this.m_xlApp.Hwnd));
            this.m_pgrs.stepTotal(Resources.IDS_PGRS_BUILDRMS, list.Count);
            // Two rows per element and ten descriptive columns, matching the range written at the
            // end.
            objArray = new object[list.Count * 2, 10];
            list.Sort();
            index = 0;
            foreach (RMSOVERVIEWREC rmsoverviewrec in list)
            {
                ReportElem re = null;
                ReportSection section = null;
                this.m_pgrs.stepTask();
                row = 0;
                if (rmsoverviewrec.sectionID != num2)
                {
                    num2 = rmsoverviewrec.sectionID;
                    num3++;
                }
                if (this.m_repSects.TryGetValue(rmsoverviewrec.sectionID, out section) && this.m_repElms.TryGetValue(rmsoverviewrec.elmID, out re))
                {
                    objArray[index, row++] = rmsoverviewrec.sectName;
                    objArray[index, row++] = num3;
                    objArray[index, row++] = section.pageBreak ? 1 : 0;
                    objArray[index, row++] = re.description;
                    objArray[index, row++] = re.ename;
                    objArray[index, row++] = re.area;
                    objArray[index, row++] = Utilities.reductionText(re.reduction);
                    objArray[index, row++] = re.unit;
                    objArray[index, row++] = re.decimals;
                    objArray[index, row++] = re.idealInReport ? 1 : 0;
                    // Column 11 holds the count tag; the extra increment after it leaves column 12
                    // without a tag.
                    this.buildCountRMStag2Sheet(sheet, 30 + index, 1 + row++, re, repType);
                    row++;
                    this.buildTotalRMStag2Sheet(sheet, 30 + index, 1 + row++, re, repType);
                    this.buildReducedRMStag2Sheet(sheet, 30 + index, 1 + row++, re, repType);
                    this.buildVarianceRMStag2Sheet(sheet, 30 + index, 1 + row++, re, repType);
                    // Only the first element's detail tag has timestamps, and it is anchored at
                    // row 29, one row above its data row 30; later detail tags sit on their own
                    // row.
                    if (detail)
                    {
                        if (index == 0)
                        {
                            this.buildDetailRMStag2Sheet(sheet, 0x1d + index, 1 + row++, re, true, repType);
                        }
                        else
                        {
                            this.buildDetailRMStag2Sheet(sheet, 30 + index, 1 + row++, re, false, repType);
                        }
                    }
                }
                // index advances by two even for a skipped element, so a missing section or
                // element leaves two blank rows instead of closing the gap.
                index += 2;
            }
            // One range call writes all descriptive values, rows 30 to 30 + index - 1 and columns
            // 1 to 10.
            sheet.Range[sheet.Cells[30, 1], sheet.Cells[(30 + index) - 1, 10]].Value2 = objArray;
        }

        /// <summary>
        /// Fills a workbook for a snapshot format with the same order of steps as the other
        /// build*RMS methods, but no period settings, because a snapshot covers a single moment.
        /// </summary>
        private string buildSnapShotRMS(ReportFormat fmt, STDCMD cmd)
        {
            string str = this.openWorkBook(fmt);
            Worksheet sheet = (Worksheet) this.m_outBook.Worksheets["STDdata"];
            Utilities.enableCalculations(this.m_outBook, false);
            this.m_dataTags.autoInsertMode = true;
            REPORTLOCATION reportLocation = this.m_various.reportLocation;
            if (cmd.mail != null)
            {
                reportLocation.mailAddr = cmd.mail;
                reportLocation.mailSubject = cmd.mailSubject;
            }
            if (cmd.xlOut && ((reportLocation.exportFolder == null) || (reportLocation.exportFolder.Length == 0)))
            {
                reportLocation.exportFolder = reg.myGetPrivateProfileString("Report", "ExcelReportDirectory", "", reg.REGDEST.MAIN);
                reportLocation.addStartTime = 0 != reg.myGetPrivateProfileInt("Report", "ExcelReportUseDatesInReportName", 0, reg.REGDEST.MAIN);
                reportLocation.createDayFolder = 0 != reg.myGetPrivateProfileInt("Report", "ExcelReportUseDirectoryTree", 0, reg.REGDEST.MAIN);
                reportLocation.createMonthFolder = reportLocation.createYearFolder = reportLocation.createDayFolder;
            }
            reportLocation.printTo = cmd.printTo;
            reportLocation.printFrom = cmd.printFrom;
            // Only the SnapShotReport sheet is shown in the generated report.
            this.m_various.deleteAllSheets();
            this.m_various.insertSheet(new SHEET("SnapShotReport", true));
            this.m_various.reportLocation = reportLocation;
            this.buildSnapShotRMStags(fmt, sheet, cmd.landscape, cmd.suppresHead);
            this.m_dataTags.autoInsertMode = false;
            Utilities.enableCalculations(this.m_outBook, true);
            this.m_outBook.Save();
            this.m_outBook.Close(false, Missing.Value, Missing.Value);
            return str;
        }

        /// <summary>
        /// Writes the snapshot arguments to column 2 from row 8 and one row per element from row
        /// 22: seven descriptive columns plus the online value tag in column 8.
        /// </summary>
        private void buildSnapShotRMStags(ReportFormat repFmt, Worksheet sheet, bool landscape, bool suppressHead)
        {
            // Ten arguments: landscape, suppress head, an empty cell, then the localized column
            // headings and the page label.
            object[,] objArray = new object[10, 1];
            int index = 0;
            objArray[index++, 0] = landscape ? 1 : 0;
            objArray[index++, 0] = suppressHead ? 1 : 0;
            objArray[index++, 0] = "";
            objArray[index++, 0] = Resources.IDS_STD_COLHEADDESC;
            objArray[index++, 0] = Resources.IDS_STD_COLHEADOBJ;
            objArray[index++, 0] = Resources.IDS_STD_COLHEADQUAL;
            objArray[index++, 0] = Resources.IDS_STD_COLHEADUNIT;
            objArray[index++, 0] = Resources.IDS_STD_COLHEADVALUE;
            objArray[index++, 0] = Resources.IDS_STD_COLHEADTIME;
            objArray[index++, 0] = Resources.IDS_STD_PAGEFOOTPAGE;
            sheet.Range[sheet.Cells[8, 2], sheet.Cells[7 + index, 2]].Value2 = objArray;
            List<RMSOVERVIEWREC> list = this.enumReportElems(repFmt);
            int row = 0;
            int num2 = -1;
            int num3 = 0;
            this.m_pgrs.Show(new WindowWrapper((IntPtr) this.m_xlApp.Hwnd));
            this.m_pgrs.stepTotal(Resources.IDS_PGRS_BUILDRMS, list.Count);
            objArray = new object[list.Count, 7];
            list.Sort();
            index = 0;
            foreach (RMSOVERVIEWREC rmsoverviewrec in list)
            {
                ReportElem re = null;
                ReportSection section = null;
                this.m_pgrs.stepTask();
                row = 0;
                if (rmsoverviewrec.sectionID != num2)
                {
                    num2 = rmsoverviewrec.sectionID;
                    num3++;
                }
                // Skipped elements do not advance index, so snapshot rows stay contiguous.
                if (this.m_repSects.TryGetValue(rmsoverviewrec.sectionID, out section) && this.m_repElms.TryGetValue(rmsoverviewrec.elmID, out re))
                {
                    objArray[index, row++] = rmsoverviewrec.sectName;
                    objArray[index, row++] = num3;
                    objArray[index, row++] = section.pageBreak ? 1 : 0;
                    objArray[index, row++] = re.description;
                    objArray[index, row++] = re.ename;
                    objArray[index, row++] = re.unit;
                    objArray[index, row++] = re.decimals;
                    this.buildOnlineRMStag2Sheet(sheet, 0x16 + index, 1 + row++, re);
                    index++;
                }
            }
            // Writes the descriptive values as one range from row 22 to 22 + index - 1, columns 1
            // to 7.
            sheet.Range[sheet.Cells[0x16, 1], sheet.Cells[(0x16 + index) - 1, 7]].Value2 = objArray;
        }

        /// <summary>
        /// The total tag is placed only for elements whose totalInReport flag is set.
        /// </summary>
        private void buildTotalRMStag2Sheet(Worksheet sheet, int row, int col, ReportElem re, STDREPORTTYPE repType)
        {
            if (re.totalInReport)
            {
                reportTag reportTag = this.buildTotalRMStag(re, repType);
                if (reportTag != null)
                {
                    Range destination = (Range) sheet.Cells[row, col];
                    this.m_dataTags.insertReportObject(reportTag, destination);
                }
            }
        }

        /// <summary>
        /// Builds the tag that sums an element's values over the whole period (REDUCTION1.SUM, one
        /// interval from getSrcPeriod with details false). Quality grouping stays off, unlike the
        /// count tag. A missing element is logged and gives null.
        /// </summary>
        private reportTag buildTotalRMStag(ReportElem re, STDREPORTTYPE repType)
        {
            reportTag dest = null;
            Element element = this.m_iConf.Felms[string.Format("{0}@{1}", re.ename, re.area)];
            if (element == null)
            {
                this.m_dbg.logEvent(SEVERITY.sevERROR, 0, "buildTotalRMStag: Inconsistant report format. {0}@{1} is not in configuration", new object[] { re.ename, re.area });
                return dest;
            }
            dest = new reportTag(this.m_dbg, this.m_conf);
            dest.areaName = this.m_iConf.Felms[element.aix].name;
            dest.atom = (IGSS_ATOMIX) ((re.tabIx > 0) ? (re.tabIx - 1) : 0);
            dest.eType = element.type;
            dest.inputReduction = re.reduction;
            dest.dataSource = this.getSrcPeriod(repType, false, out dest.ivlUnit, out dest.ivlVal);
            dest.layout.cellCount = 0;
            dest.layout.direction = DIRECTION.TOP2BOTTOM;
            dest.layout.limitOutput = false;
            dest.layout.qual_grp = false;
            dest.layout.timeStamps = false;
            dest.oan = new RMSOBJOAN(element.oan);
            dest.objName = element.name;
            dest.tagType = TAGTYPE.IGSSDATA;
            dest.reduction2 = REDUCTION2.NOTUSED;
            dest.reduction1 = REDUCTION1.SUM;
            return dest;
        }

        /// <summary>
        /// Builds the tag for the element's own reduction over the whole period. Actual, average,
        /// maximum and minimum map to the matching REDUCTION1; sum, counter and time elements all
        /// sum. Any other reduction leaves reduction1 at the reportTag default.
        /// </summary>
        private reportTag buildReducedRMStag(ReportElem re, STDREPORTTYPE repType)
        {
            reportTag dest = null;
            Element element = this.m_iConf.Felms[string.Format("{0}@{1}", re.ename, re.area)];
            if (element == null)
            {
                this.m_dbg.logEvent(SEVERITY.sevERROR, 0, "buildReducedRMStag: Inconsistant report format. {0}@{1} is not in configuration", new object[] { re.ename, re.area });
                return dest;
            }
            dest = new reportTag(this.m_dbg, this.m_conf);
            dest.areaName = this.m_iConf.Felms[element.aix].name;
            dest.atom = (IGSS_ATOMIX) ((re.tabIx > 0) ? (re.tabIx - 1) : 0);
            dest.eType = element.type;
            dest.inputReduction = re.reduction;
            dest.dataSource = this.getSrcPeriod(repType, false, out dest.ivlUnit, out dest.ivlVal);
            dest.layout.cellCount = 0;
            dest.layout.direction = DIRECTION.TOP2BOTTOM;
            dest.layout.limitOutput = false;
            dest.layout.qual_grp = false;
            dest.layout.timeStamps = false;
            dest.oan = new RMSOBJOAN(element.oan);
            dest.objName = element.name;
            dest.tagType = TAGTYPE.IGSSDATA;
            dest.reduction2 = REDUCTION2.NOTUSED;
            switch (re.reduction)
            {
                case DR.idrACTUAL:
                    dest.reduction1 = REDUCTION1.ACT;
                    break;

                case DR.idrAVERAGE:
                    dest.reduction1 = REDUCTION1.AVG;
                    break;

                case DR.idrSUM:
                case DR.idrCOUNTER:
                case DR.idrTIME:
                    dest.reduction1 = REDUCTION1.SUM;
                    break;

                case DR.idrMAXIMUM:
                    dest.reduction1 = REDUCTION1.MAX;
                    break;

                case DR.idrMINIMUM:
                    dest.reduction1 = REDUCTION1.MIN;
                    break;
            }
            return dest;
        }

        /// <summary>
        /// The reduced tag is placed only when the element's redInReport flag is set.
        /// </summary>
        private void buildReducedRMStag2Sheet(Worksheet sheet, int row, int col, ReportElem re, STDREPORTTYPE repType)
        {
            if (re.redInReport)
            {
                reportTag reportTag = this.buildReducedRMStag(re, repType);
                if (reportTag != null)
                {
                    Range destination = (Range) sheet.Cells[row, col];
                    this.m_dataTags.insertReportObject(reportTag, destination);
                }
            }
        }

        /// <summary>
        /// Builds the spread tag: average elements get a standard deviation, and maximum or minimum
        /// elements get MINMAXDEV. Other reductions leave reduction1 at the reportTag default,
        /// which matters because calcPeriodicalHTML builds this tag for every element.
        /// </summary>
        private reportTag buildVarianceRMStag(ReportElem re, STDREPORTTYPE repType)
        {
            reportTag dest = null;
            Element element = this.m_iConf.Felms[string.Format("{0}@{1}", re.ename, re.area)];
            if (element == null)
            {
                this.m_dbg.logEvent(SEVERITY.sevERROR, 0, "buildVarianceRMStag: Inconsistant report format. {0}@{1} is not in configuration", new object[] { re.ename, re.area });
                return dest;
            }
            dest = new reportTag(this.m_dbg, this.m_conf);
            dest.areaName = this.m_iConf.Felms[element.aix].name;
            dest.atom = (IGSS_ATOMIX) ((re.tabIx > 0) ? (re.tabIx - 1) : 0);
            dest.eType = element.type;
            dest.inputReduction = re.reduction;
            dest.dataSource = this.getSrcPeriod(repType, false, out dest.ivlUnit, out dest.ivlVal);
            dest.layout.cellCount = 0;
            dest.layout.direction = DIRECTION.TOP2BOTTOM;
            dest.layout.limitOutput = false;
            dest.layout.qual_grp = false;
            dest.layout.timeStamps = false;
            dest.oan = new RMSOBJOAN(element.oan);
            dest.objName = element.name;
            dest.reduction2 = REDUCTION2.NOTUSED;
            dest.tagType = TAGTYPE.IGSSDATA;
            switch (re.reduction)
            {
                case DR.idrAVERAGE:
                    dest.reduction1 = REDUCTION1.STDEV;
                    return dest;

                case DR.idrMAXIMUM:
                    dest.reduction1 = REDUCTION1.MINMAXDEV;
                    return dest;

                case DR.idrMINIMUM:
                    dest.reduction1 = REDUCTION1.MINMAXDEV;
                    return dest;
            }
            return dest;
        }

        private void buildVarianceRMStag2Sheet(Worksheet sheet, int row, int col, ReportElem re, STDREPORTTYPE repType)
        {
            // The workbook path places a variance tag only when varInReport is set and the
            // reduction is average, minimum or maximum, the three cases buildVarianceRMStag maps.
            if (re.varInReport && ((re.reduction == DR.idrAVERAGE) || (re.reduction == DR.idrMINIMUM) || (re.reduction == DR.idrMAXIMUM)))
            {
                reportTag dest = this.buildVarianceRMStag(re, repType);
                if (dest != null)
                {
                    Range destination = (Range) sheet.Cells[row, col];
                    this.m_dataTags.insertReportObject(dest, destination);
                }
            }
        }

        /// <summary>
        /// Gets a workbook file for the format and opens it in m_xlApp, then creates the helpers
        /// that write into it. A format with no stored workbook is made from the matching template,
        /// which also stores it and sets fmt.RMSref; a format with one has it copied out by
        /// m_rmsGen.
        /// </summary>
        private string openWorkBook(ReportFormat fmt)
        {
            // DisplayAlerts is turned off so opening and saving do not stop on Excel prompts.
            this.m_xlApp.DisplayAlerts = false;
            string fileName;
            if (fmt.RMSref == Guid.Empty)
            {
                fileName = createRMSfromTemplate(fmt, this.m_conf);
            }
            else
            {
                fileName = this.m_rmsGen.getTmpFromDB(fmt.RMSref);
            }
            // The DLL reference is removed from the file before Excel opens it.
            Utilities.removeRMSDLLreference(fileName, this.m_dbg);
            // The 3 passed as UpdateLinks makes Excel update both external and remote references
            // while opening.
            this.m_outBook = this.m_xlApp.Workbooks.Open(fileName, 3, false, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value);
            // The helpers are created after the workbook is open; m_dataTags and m_various are
            // replaced on every call, so tags always go to the latest workbook.
            defSheet_Events events = new defSheet_Events(this.m_xlApp, this.m_conf, this.m_dbg);
            defSheet_expressions expressions = new defSheet_expressions(this.m_xlApp, this.m_conf, this.m_dbg);
            this.m_dataTags = new defSheet_repTag(this.m_xlApp, this.m_conf, this.m_dbg, events, expressions);
            this.m_various = new defSheet_various(this.m_xlApp, this.m_conf, this.m_dbg);
            return fileName;
        }

        /// <summary>
        /// Copies the format's template from the getIGSSWORK folder to a temporary file named after
        /// the format, stores that file as a new RMS report and attaches the new reference to the
        /// format, both in fmt.RMSref and in the standard report data. It returns the file path, or
        /// null when insertRMSreport returns an empty reference.
        /// </summary>
        public static string createRMSfromTemplate(ReportFormat fmt, RMSconfig conf)
        {
            string path = Path.Combine(Utilities.getRMStempPath(), fmt.formatName + ".xlsm");
            string template = optCB.getIGSSWORK();
            Guid rmsRef = Guid.Empty;
            switch (fmt.formatType)
            {
                case REPFMTTYPE.rftPERIODICAL:
                    // Periodical, snapshot and alarm statistics formats each have their own
                    // template file.
                    template = Path.Combine(template, "StdPerTemplate.xlsm");
                    break;

                case REPFMTTYPE.rftSNAPSHOT:
                    template = Path.Combine(template, "StdActTemplate.xlsm");
                    break;

                case REPFMTTYPE.rftALARMSTAT:
                    template = Path.Combine(template, "StdAstTemplate.xlsm");
                    break;
            }
            // The copy overwrites any older temporary workbook of the same name.
            File.Copy(template, path, true);
            using (CGetRmsData rmsData = conf[0].getRmsDataSource())
            {
                rmsRef = rmsData.insertRMSreport(path, true);
                if (rmsRef != Guid.Empty)
                {
                    using (CGetStdRepData repData = conf[0].getStdRepDataSource())
                    {
                        fmt.RMSref = rmsRef;
                        repData.repFmtAttachRMS(fmt.formatID, rmsRef);
                    }
                }
                else
                {
                    path = null;
                }
            }
            return path;
        }

        /// <summary>
        /// Maps a report type to its history source and interval. With details false one interval
        /// spans the report (a week is 7 days, a quarter 3 months); with details true the report is
        /// split into sub-intervals (a day into hours, a week, month or quarter into days, a year
        /// into months). An unknown type gives UNKNOWN and interval 0.
        /// </summary>
        private DATASOURCE getSrcPeriod(STDREPORTTYPE repType, bool details, out IVLUNIT ivlUnit, out int ivlVal)
        {
            DATASOURCE source;
            switch (repType)
            {
                case STDREPORTTYPE.DAY:
                    source = DATASOURCE.HDM_HOUR;
                    ivlUnit = details ? IVLUNIT.HOUR : IVLUNIT.DAY;
                    ivlVal = 1;
                    break;

                case STDREPORTTYPE.WEEK:
                    source = DATASOURCE.HDM_DAY;
                    ivlUnit = IVLUNIT.DAY;
                    ivlVal = details ? 1 : 7;
                    break;

                case STDREPORTTYPE.MONTH:
                    source = DATASOURCE.HDM_DAY;
                    ivlUnit = details ? IVLUNIT.DAY : IVLUNIT.MONTH;
                    ivlVal = 1;
                    break;

                case STDREPORTTYPE.QUARTER:
                    source = DATASOURCE.HDM_DAY;
                    ivlUnit = details ? IVLUNIT.DAY : IVLUNIT.MONTH;
                    ivlVal = details ? 1 : 3;
                    break;

                case STDREPORTTYPE.YEAR:
                    source = DATASOURCE.HDM_MONTH;
                    ivlUnit = details ? IVLUNIT.MONTH : IVLUNIT.YEAR;
                    ivlVal = 1;
                    break;

                default:
                    source = DATASOURCE.UNKNOWN;
                    ivlUnit = IVLUNIT.UNKNOWN;
                    ivlVal = 0;
                    break;
            }
            return source;
        }

        /// <summary>
        /// Joins sections to elements for one format: each section of the format is matched against
        /// every element, so cost grows with sections times elements. The list is built in
        /// dictionary order, and every caller sorts it before use.
        /// </summary>
        private List<RMSOVERVIEWREC> enumReportElems(ReportFormat repFmt)
        {
            List<RMSOVERVIEWREC> list = new List<RMSOVERVIEWREC>();
            foreach (KeyValuePair<int, ReportSection> sectPair in this.m_repSects)
            {
                ReportSection section = sectPair.Value;
                if (section.formatID == repFmt.formatID)
                {
                    foreach (KeyValuePair<int, ReportElem> elmPair in this.m_repElms)
                    {
                        ReportElem elem = elmPair.Value;
                        if (elem.sectionID == section.sectionID)
                        {
                            list.Add(new RMSOVERVIEWREC(section.sectionID, section.serialNo, section.description, elem.elmID, elem.serialNo, elem.ename));
                        }
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Releases Excel only when the constructor started it; in HTML-only mode there is nothing
        /// to release.
        /// </summary>
        public void Dispose()
        {
            if (this.m_xlBased)
            {
                this.xlDispose();
            }
        }

        /// <summary>
        /// Generates the HTML report for every format whose name matches args.repFmtName, ignoring
        /// case; if several formats share the name, each one is generated.
        /// </summary>
        public void generateSTDasHTML(STDCMD args)
        {
            foreach (KeyValuePair<int, ReportFormat> pair in this.m_repFmts)
            {
                ReportFormat format = pair.Value;
                if (format.formatName.ToUpper() == args.repFmtName.ToUpper())
                {
                    this.generateSTDasHTML(format.formatID, args);
                }
            }
        }

        /// <summary>
        /// Runs the HTML path: fix the period, convert it to UTC when local, gather data, render,
        /// then preview, mail and print as cmd asks. Exceptions are logged and the progress dialog
        /// hidden, but nothing is rethrown. An unknown formatID only shows and hides the progress
        /// dialog.
        /// </summary>
        public void generateSTDasHTML(int formatID, STDCMD cmd)
        {
            try
            {
                List<string> list;
                ReportFormat format;
                List<RMSOVERVIEWREC> repItems = new List<RMSOVERVIEWREC>();
                // A new progress dialog is made for every call, replacing any one borrowed from
                // m_rmsGen.
                this.m_pgrs = new ProgressDialog(Resources.IDS_PGRS_HEAD_GEN);
                this.m_pgrs.totalCount = 5;
                this.m_pgrs.Show();
                if (this.m_repFmts.TryGetValue(formatID, out format))
                {
                    list = null;
                    IGSSTIME time = this.setupTimeAndArgs(ref cmd, out list, format);
                    // Local periods are shifted with AddUtcOffset(false) before querying;
                    // colHeadTimeFormat uses AddUtcOffset(true) to turn the query times back for
                    // the column headings.
                    if (cmd.zone == TIMEZONE.LOCAL)
                    {
                        IGSSTIME.AddUtcOffset(ref cmd.startDate, false);
                        IGSSTIME.AddUtcOffset(ref time, false);
                    }
                    switch (format.formatType)
                    {
                        case REPFMTTYPE.rftPERIODICAL:
                            // Each calc method returns the sorted element records with their query
                            // results in rt, ds or als, indexed as the format methods expect.
                            repItems = this.calcPeriodicalHTML(format, cmd, time);
                            break;

                        case REPFMTTYPE.rftSNAPSHOT:
                            repItems = this.calcSnapshotHTML(format, cmd);
                            break;

                        case REPFMTTYPE.rftALARMSTAT:
                            repItems = this.calcAlmStatHTML(format, cmd, time);
                            break;
                    }
                    this.m_pgrs.stepTotal(Resources.IDS_PGRS_FORMAT, repItems.Count);
                    string html = "";
                    switch (format.formatType)
                    {
                        case REPFMTTYPE.rftPERIODICAL:
                            // A periodical report renders as either the detail grid or the
                            // overview table; list[0] is the heading set by setupTimeAndArgs.
                            if (cmd.detail)
                            {
                                html = this.formatPeriodicalDetailHTML(repItems, cmd, list[0], time);
                            }
                            else
                            {
                                html = this.formatPeriodicalOverviewHTML(repItems, cmd, list[0], time);
                            }
                            break;

                        case REPFMTTYPE.rftSNAPSHOT:
                            html = this.formatSnapshotHTML(repItems, cmd, list[0]);
                            break;

                        case REPFMTTYPE.rftALARMSTAT:
                            html = this.formatAlmStatHTML(repItems, cmd, list[0], time);
                            break;
                    }
                    if (cmd.preview)
                    {
                        // The preview removes page markers and opens the viewer in its non-print
                        // mode.
                        new HTMLviewer(this.removePageDelimiter(html), false, cmd.landscape, this.m_dbg).ShowDialog();
                    }
                    // Mail is sent only when the address is non-blank and contains "@".
                    if ((cmd.mail != null) && ((cmd.mail.Trim().Length > 0) && cmd.mail.Contains("@")))
                    {
                        MailMessage message = new MailMessage();
                        string path = Path.Combine(Utilities.getRMStempPath(), string.Format("{0}.html", format.formatName));
                        try
                        {
                            try
                            {
                                // The old file is deleted first because AppendAllText would
                                // otherwise add to it.
                                if (File.Exists(path))
                                {
                                    File.Delete(path);
                                }
                                string s = Lang.GetCurrentLanguage();
                                // The file is written in the encoding named by the same
                                // language-based charset that commonHTMLhead puts in the page's
                                // meta tag.
                                Encoding encoding = Encoding.GetEncoding(Utilities.charSetFromLang(s));
                                File.AppendAllText(path, this.removePageDelimiter(html), encoding);
                                MailAddressCollection addresss = new MailAddressCollection();
                                // MailAddressCollection.Add parses a comma-separated list, so
                                // cmd.mail can hold several recipients.
                                addresss.Add(cmd.mail);
                                foreach (MailAddress address in addresss)
                                {
                                    message.To.Add(address);
                                }
                                message.From = new MailAddress(reg.myGetPrivateProfileString("ENVIRONMENT", "MailSender", "", reg.REGDEST.MAIN));
                                // An empty subject is replaced by the resource text filled with
                                // the format name and the configuration name.
                                if (cmd.mailSubject.Length == 0)
                                {
                                    message.Subject = string.Format(Resources.IDS_MAIL_SUBJECT, format.formatName, this.m_iConf.name);
                                }
                                else
                                {
                                    message.Subject = cmd.mailSubject;
                                }
                                message.Body = "";
                                message.Attachments.Add(new Attachment(path));
                                // SMTPserver is "host" or "host:port"; for example "host:587"
                                // gives that host and port 587, while a missing port keeps the
                                // SmtpClient default.
                                string[] strArray2 = reg.myGetPrivateProfileString("ENVIRONMENT", "SMTPserver", "", reg.REGDEST.MAIN).Split(new char[] { ':' });
                                string user = reg.myGetPrivateProfileString("ENVIRONMENT", "SMTPuserName", "", reg.REGDEST.MAIN);
                                string password = reg.myGetPrivateProfileString("ENVIRONMENT", "SMTPpwd", "", reg.REGDEST.MAIN);
                                bool enableSsl = 0 != reg.myGetPrivateProfileInt("ENVIRONMENT", "SMTPssl", 0, reg.REGDEST.MAIN);
                                SmtpClient client = new SmtpClient(strArray2[0]);
                                if (strArray2.GetLength(0) > 1)
                                {
                                    client.Port = int.Parse(strArray2[1]);
                                }
                                // Credentials are set only when both user name and password are
                                // non-empty.
                                if ((user.Length > 0) && (password.Length > 0))
                                {
                                    client.Credentials = new System.Net.NetworkCredential(user, password);
                                }
                                client.EnableSsl = enableSsl;
                                client.Send(message);
                            }
                            catch (Exception exception)
                            {
                                this.m_dbg.logException(0, exception, "STDreportHTML mail {0} addr {1}", new object[] { format.formatName, cmd.mail });
                                MessageBox.Show(string.Format(Resources.IDS_ERR_FAILEDMAIL, format.formatName, cmd.mail), Resources.IDS_CAPTION_RMS, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            }
                        }
                        finally
                        {
                            try
                            {
                                if (message != null)
                                {
                                    message.Dispose();
                                }
                                if (File.Exists(path))
                                {
                                    File.Delete(path);
                                }
                            }
                            catch
                            {
                            }
                        }
                    }
                    // Printing uses only the pages from extractReportPages; an empty result, such
                    // as an invalid range, skips printing.
                    if (cmd.print)
                    {
                        string iHTML = this.extractReportPages(cmd, html);
                        if (iHTML.Length > 0)
                        {
                            HTMLviewer viewer = new HTMLviewer(iHTML, true, cmd.landscape, this.m_dbg);
                            viewer.ShowDialog();
                            this.m_pgrs.Hide();
                            // After the dialog closes, the loop pumps Windows messages every 100
                            // ms until the viewer stops printing, so this method does not return
                            // mid-print.
                            while (viewer.printing)
                            {
                                Thread.Sleep(100);
                                System.Windows.Forms.Application.DoEvents();
                            }
                        }
                    }
                }
                this.m_pgrs.Hide();
            }
            catch (Exception exception2)
            {
                this.m_dbg.logException(0, exception2, "generateSTDasHTML", new object[0]);
                if (this.m_pgrs != null)
                {
                    this.m_pgrs.Hide();
                }
            }
        }

        /// <summary>
        /// Generates the workbook report for every format whose name matches, ignoring case, with
        /// buildOnly false.
        /// </summary>
        public void generateSTDasRMS(STDCMD args)
        {
            foreach (KeyValuePair<int, ReportFormat> pair in this.m_repFmts)
            {
                ReportFormat format = pair.Value;
                if (format.formatName.ToUpper() == args.repFmtName.ToUpper())
                {
                    this.generateSTDasRMS(format.formatID, args, false);
                }
            }
        }

        /// <summary>
        /// Runs the workbook path under the Excel culture: the build method for the format type
        /// makes and saves the workbook, and unless buildOnly is set, setupTimeAndArgs fixes the
        /// start and heading before m_rmsGen.generate produces the output. Exceptions are logged
        /// and hide the progress dialog without being rethrown.
        /// </summary>
        public void generateSTDasRMS(int formatID, STDCMD cmd, bool buildOnly)
        {
            ReportFormat format = null;
            string sourceFileName = "";
            CultureInfo culture = Utilities.SetXLculture();
            try
            {
                if (this.m_repFmts.TryGetValue(formatID, out format))
                {
                    switch (format.formatType)
                    {
                        case REPFMTTYPE.rftPERIODICAL:
                            sourceFileName = this.buildPeriodicalRMS(format, cmd);
                            break;

                        case REPFMTTYPE.rftSNAPSHOT:
                            sourceFileName = this.buildSnapShotRMS(format, cmd);
                            break;

                        case REPFMTTYPE.rftALARMSTAT:
                            sourceFileName = this.buildAlmStatRMS(format, cmd);
                            break;
                    }
                }
                // createRMSfromTemplate can leave the path null, which skips generation.
                if ((sourceFileName != null) && !buildOnly)
                {
                    List<string> headArguments;
                    this.setupTimeAndArgs(ref cmd, out headArguments, format);
                    // The end time passed is the zero time, and the mail flag is set from a
                    // non-blank address alone, without the "@" check of the HTML path.
                    this.m_rmsGen.generate(sourceFileName, format.formatName, cmd.startDate, IGSSTIME.zeroIGSSTime(), -1, cmd.zone, cmd.preview, cmd.print, cmd.xlOut, false, (cmd.mail != null) && (cmd.mail.Trim().Length > 0), cmd.mailSubject, false, headArguments, null);
                }
                else
                {
                    this.m_pgrs.Hide();
                }
            }
            catch (Exception exception)
            {
                this.m_dbg.logException(0, exception, "generateSTDasRMS", new object[0]);
                if (this.m_pgrs != null)
                {
                    this.m_pgrs.Hide();
                }
            }
            // The culture is restored after the try block, so it comes back whether or not an
            // exception was caught.
            Utilities.SetCulture(culture);
        }

        /// <summary>
        /// Returns the start of each HTML report up to and including the open body tag: doctype,
        /// language attribute, charset meta tag for the current language, title and the shared
        /// styles. extractReportPages later finds the body by the "&lt;body&gt;\n" text written
        /// here.
        /// </summary>
        private string commonHTMLhead(string header)
        {
            StringBuilder builder = new StringBuilder();
            string s = Lang.GetCurrentLanguage();
            string str2 = Utilities.charSetFromLang(s);
            builder.Append("<!DOCTYPE html PUBLIC \"-//W3C//DTD HTML 4.01 Transitional//EN\">\n");
            builder.Append(string.Format("<html lang=\"{0}\">", s));
            builder.Append(string.Format("<meta http-equiv=\"Content-Type\" content=\"text/html; charset={0}\">", str2));
            builder.Append("  <head>\n");
            builder.Append(string.Format("    <title>{0}</title>\n", header));
            builder.Append("    <style type=\"text/css\">\n");
            builder.Append("      h2 { font-family:arial;font-size:16pt}\n");
            builder.Append("      table { font-family:arial;font-size:8pt}\n");
            builder.Append("      h4 { font-family:arial;font-size:8pt; font-weight: bold}\n");
            builder.Append("    </style>\n");
            builder.Append("  </head>\n");
            builder.Append("  <body>\n");
            return builder.ToString();
        }

        private void onPrintStarted()
        {
            this.m_pgrs.Hide();
        }

        /// <summary>
        /// Cuts the rendered HTML down to the pages cmd.printFrom to cmd.printTo, counted from 1
        /// and inclusive. When either bound is 0 every page is kept and only the markers are
        /// removed. A reversed range shows an error and returns "", and a start past the last page
        /// also returns "".
        /// </summary>
        private string extractReportPages(STDCMD cmd, string html)
        {
            string str = html;
            if ((cmd.printFrom != 0) && (cmd.printTo != 0))
            {
                if (cmd.printFrom > cmd.printTo)
                {
                    MessageBox.Show(Resources.IDS_ERR_PRINTPAGES, Resources.IDS_CAPTION_RMS, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return "";
                }
                string str2 = "<body>\n";
                string str3 = "</body>\n";
                int startIndex = html.IndexOf(str2);
                int num2 = html.IndexOf(str3);
                string str4 = html.Substring(startIndex + str2.Length, (num2 - startIndex) - str3.Length);
                // Every page-breaking footer ends with the marker, so piece i - 1 of the split
                // holds page i and the last piece holds the final page.
                string[] strArray = str4.Split(new string[] { "+@RMSPAGE@+" }, StringSplitOptions.None);
                if (cmd.printFrom > strArray.Length)
                {
                    return "";
                }

                str = html.Substring(0, startIndex + str2.Length);
                // Keeps the document head, then appends the chosen pages; a printTo beyond the
                // page count stops at the last piece. From 2 to 3 of a five-page report, pieces 1
                // and 2 are kept.
                for (int i = (int) cmd.printFrom; i <= cmd.printTo && i <= strArray.Length; i++)
                {
                    str = str + strArray[i - 1];
                }
                // When the range ends before the last page, its final footer still carries
                // page-break-after; removing that last occurrence stops an empty page from being
                // printed.
                if (cmd.printTo < strArray.Length)
                {
                    string str5 = "style=\"page-break-after:always\"";
                    int index = str.LastIndexOf(str5);
                    str = str.Remove(index, str5.Length);
                }
                str = str + html.Substring(num2);
            }
            else
            {
                str = this.removePageDelimiter(str);
            }
            return str;
        }

        /// <summary>
        /// Closes the current alarm table, writes a page-breaking footer and starts the next page,
        /// resetting the line count. Three lines are counted for the main header unless headers are
        /// suppressed after the first page, plus one line for the landscape column header or two
        /// for the two-row portrait one.
        /// </summary>
        private void formatAlmStatHTMLpageBreak(ref STDCMD cmd, string header, ref IGSSTIME endTime, ref string html, ref int page, ref int line)
        {
            html = html + "      </tbody>\n";
            html = html + "</table>\n";
            line = 1;
            html = html + this.htmlReportMainFooter(cmd.zone == TIMEZONE.UTC, page, true);
            if (!cmd.suppresHead)
            {
                html = html + this.htmlReportMainHeader(header, this.htmlReportPeriodicCommonHeader(cmd, endTime), cmd);
                line += 3;
            }
            html = html + this.htmlReportAlmStatHeader(cmd.startDate, endTime, cmd.zone == TIMEZONE.UTC, cmd.landscape);
            line += cmd.landscape ? 1 : 2;
            page++;
        }

        /// <summary>
        /// Renders the alarm statistics HTML with a line budget per page: section rows cost one
        /// line, and each alarm group costs one line in landscape or two in portrait, where ten
        /// values are split over two rows. A page breaks when a section asks for it or the budget
        /// runs out, and short pages are padded with white rows so pages keep the same height.
        /// </summary>
        private string formatAlmStatHTML(List<RMSOVERVIEWREC> repItems, STDCMD cmd, string header, IGSSTIME endTime)
        {
            string str = "";
            int page = 1;
            int line = 1;
            // num3 is the line budget: 45 in landscape, 65 in portrait.
            int num3 = cmd.landscape ? 0x2d : 0x41;
            // flag is true right after a page starts with a fresh table, meaning no tbody is open
            // yet.
            bool flag = true;
            str = str + this.commonHTMLhead(header);
            str = str + this.htmlReportMainHeader(header, this.htmlReportPeriodicCommonHeader(cmd, endTime), cmd);
            line += 3;
            str = str + this.htmlReportAlmStatHeader(cmd.startDate, endTime, cmd.zone == TIMEZONE.UTC, cmd.landscape);
            line += cmd.landscape ? 1 : 2;
            int num4 = -1;
            foreach (RMSOVERVIEWREC rmsoverviewrec in repItems)
            {
                if (rmsoverviewrec.sectionID != num4)
                {
                    ReportSection section = null;
                    if (this.m_repSects.TryGetValue(rmsoverviewrec.sectionID, out section))
                    {
                        // A section with pageBreak, other than the first, pads the current page up
                        // to the budget with blank white rows and then starts a new page.
                        if (section.pageBreak && (num4 != -1))
                        {
                            while (line < (num3 - (cmd.landscape ? 1 : 2)))
                            {
                                if (cmd.landscape)
                                {
                                    str = str + string.Format("          <tr style=\"color: white\"><td><br/></td><td> </td><td> </td><td> </td><td> </td><td> </td><td> </td><td> </td><td> </td><td> </td></tr>\n", new object[0]);
                                }
                                else
                                {
                                    str = str + string.Format("          <tr style=\"color: white\"><td><br/></td><td> </td><td> </td><td> </td><td> </td><td> </td><td> </td><td> </td></tr>\n", new object[0]);
                                }
                                line++;
                            }
                            this.formatAlmStatHTMLpageBreak(ref cmd, header, ref endTime, ref str, ref page, ref line);
                            flag = true;
                        }
                        if (line > (num3 - (cmd.landscape ? 1 : 2)))
                        {
                            this.formatAlmStatHTMLpageBreak(ref cmd, header, ref endTime, ref str, ref page, ref line);
                            flag = true;
                        }
                        // Closing the previous tbody gives each section its own row group, which
                        // the table's rules="groups" separates with a line.
                        if (!flag)
                        {
                            str = str + "      </tbody>\n";
                        }
                        str = str + "      <tbody>\n";
                        if (cmd.landscape)
                        {
                            str = str + string.Format("          <tr style=\"background:#C0C0C0\"><td><em><b>{0}</b></em></td><td></td><td></td><td></td><td></td><td></td><td></td><td></td><td></td><td></td></tr>\n", this.htmlNoBreak(rmsoverviewrec.sectName));
                        }
                        else
                        {
                            str = str + string.Format("          <tr style=\"background:#C0C0C0\"><td><em><b>{0}</b></em></td><td></td><td></td><td></td><td></td><td></td><td></td><td></td></tr>\n", this.htmlNoBreak(rmsoverviewrec.sectName));
                        }
                        line++;
                        num4 = rmsoverviewrec.sectionID;
                        flag = false;
                    }
                }
                ReportElem re = null;
                if (this.m_repElms.TryGetValue(rmsoverviewrec.elmID, out re))
                {
                    int index = 0;
                    flag = false;
                    do
                    {
                        string str2;
                        string str3;
                        string str4;
                        string str5;
                        string str6;
                        string str7;
                        string str8;
                        string str9;
                        string str10;
                        // Entry i of all eight alarm results belongs to the same alarm group row;
                        // the indexes match calcAlmStatHTML, from 0 for priority to 7 for title.
                        if ((rmsoverviewrec.als[0] != null) && (rmsoverviewrec.als[0].data.Count > 0))
                        {
                            str2 = rmsoverviewrec.als[0].data[index].redAlrec.val.ToString();
                            str3 = rmsoverviewrec.als[0].data[index].redAlrec.groupVal.ToString();
                            str4 = rmsoverviewrec.als[1].data[index].redAlrec.val.ToString();
                            // Durations are seconds: multiplying by 1000 gives milliseconds and by
                            // 10000 gives 100 ns ticks, so a value of 90 becomes a 90-second
                            // TimeSpan.
                            str5 = Utilities.fmtTimeSpan(new TimeSpan(((long) ((double) (rmsoverviewrec.als[2].data[index].redAlrec.val * ((IGSSANAVAL) 1000.0)))) * 10000L), DATASOURCE.ELM_ALARM);
                            str6 = Utilities.fmtTimeSpan(new TimeSpan(((long) ((double) (rmsoverviewrec.als[3].data[index].redAlrec.val * ((IGSSANAVAL) 1000.0)))) * 10000L), DATASOURCE.ELM_ALARM);
                            str7 = Utilities.fmtTimeSpan(new TimeSpan(((long) ((double) (rmsoverviewrec.als[4].data[index].redAlrec.val * ((IGSSANAVAL) 1000.0)))) * 10000L), DATASOURCE.ELM_ALARM);
                            str8 = this.valueFormat(rmsoverviewrec.als[5].data[index].redAlrec.val, re.decimals);
                            str9 = this.valueFormat(rmsoverviewrec.als[6].data[index].redAlrec.val, re.decimals);
                            str10 = rmsoverviewrec.als[7].data[index].redAlrec.sval;
                        }
                        else
                        {
                            // With no alarm data the do-while still runs once, writing one row of
                            // dashes for the element.
                            str10 = str9 = str8 = str7 = str6 = str5 = str4 = str3 = str2 = "-";
                        }
                        // Lines are counted before the row is written, so a row that would go over
                        // the budget starts the next page instead.
                        line += cmd.landscape ? 1 : 2;
                        if (line > (num3 - (cmd.landscape ? 1 : 2)))
                        {
                            this.formatAlmStatHTMLpageBreak(ref cmd, header, ref endTime, ref str, ref page, ref line);
                            str = str + "      <tbody>\n";
                            flag = true;
                        }
                        // Landscape uses one ten-cell row; portrait puts the first eight values on
                        // one row and the title and worst high value on a second, matching the
                        // two-row portrait header.
                        if (cmd.landscape)
                        {
                            str = str + string.Format("          <tr><td nowrap>{0}</td><td nowrap>{1}</td><td nowrap>{2}</td><td nowrap>{3}</td><td nowrap>{4}</td><td nowrap>{5}</td><td nowrap>{6}</td><td nowrap>{7}</td><td nowrap>{8}</td><td nowrap>{9}</td></tr>\n", new object[] { this.htmlNoBreak(re.ename), this.htmlNoBreak(str2), this.htmlNoBreak(str3), this.htmlNoBreak(str4), this.htmlNoBreak(str5), this.htmlNoBreak(str6), this.htmlNoBreak(str7), this.htmlNoBreak(str8), this.htmlNoBreak(str9), this.htmlNoBreak(str10) });
                        }
                        else
                        {
                            str = str + string.Format("          <tr><td nowrap>{0}</td><td nowrap>{1}</td><td nowrap>{2}</td><td nowrap>{3}</td><td nowrap>{4}</td><td nowrap>{5}</td><td nowrap>{6}</td><td nowrap>{7}</td></tr>\n", new object[] { this.htmlNoBreak(re.ename), this.htmlNoBreak(str2), this.htmlNoBreak(str3), this.htmlNoBreak(str4), this.htmlNoBreak(str5), this.htmlNoBreak(str6), this.htmlNoBreak(str7), this.htmlNoBreak(str8) });
                            str = str + string.Format("          <tr><td nowrap>{0}</td><td> </td><td> </td><td> </td><td> </td><td> </td><td> </td><td>{1}</td></tr>\n", this.htmlNoBreak(str10), this.htmlNoBreak(str9));
                        }
                        index++;
                    }
                    while ((rmsoverviewrec.als[0] != null) && (index < rmsoverviewrec.als[0].data.Count));
                }
            }
            // Pads the last page to the same height as the others.
            while (line < (num3 - (cmd.landscape ? 1 : 2)))
            {
                if (cmd.landscape)
                {
                    str = str + string.Format("          <tr style=\"color: white\"><td><br/></td><td> </td><td> </td><td> </td><td> </td><td> </td><td> </td><td> </td><td> </td><td> </td></tr>\n", new object[0]);
                }
                else
                {
                    str = str + string.Format("          <tr style=\"color: white\"><td><br/></td><td> </td><td> </td><td> </td><td> </td><td> </td><td> </td><td> </td></tr>\n", new object[0]);
                }
                line++;
            }
            str = str + "      </tbody>\n";
            str = str + "    </table>";
            str = str + this.htmlReportMainFooter(cmd.zone == TIMEZONE.UTC, page, false);
            str = str + "  </body>\n";
            str = str + "</html>\n";
            return str.Replace("****", page.ToString());
        }

        /// <summary>
        /// Starts one detail page: the main header (always on page 1, later only when headers are
        /// not suppressed), the section heading row, then four rows of element object name, area or
        /// description, reduction and unit for columns colFrom to colTo - 1. Unused slots are
        /// filled with blank cells up to 9 or 6 so every page has the same grid.
        /// </summary>
        private void formatPeriodicalDetailHTMLheader(ref STDCMD cmd, string header, ref IGSSTIME endTime, ref string html, int page, ref int line, string[][] fmt, int colFrom, int colTo, bool wide)
        {
            line = 1;
            int num = wide ? 9 : 6;
            if (!cmd.suppresHead || (1 == page))
            {
                html = html + this.htmlReportMainHeader(header, this.htmlReportPeriodicCommonHeader(cmd, endTime), cmd);
                line += 3;
            }
            html = html + this.htmlReportPeriodicDetailHeader(cmd.startDate, endTime, cmd.zone == TIMEZONE.UTC, cmd.landscape, fmt[0], colFrom, colTo);
            line++;
            html = html + "<tbody>\n";
            for (int i = 1; i < 5; i++)
            {
                html = html + "<tr><td><br/>";
                int num3 = colFrom;
                while (num3 < colTo)
                {
                    html = html + string.Format("<td nowrap>{0}", this.htmlNoBreak(fmt[i][num3]));
                    num3++;
                }
                num3 = 0;
                while (num3 < (num - (colTo - colFrom)))
                {
                    html = html + "<td><br/> \n";
                    num3++;
                }
                html = html + "</tr>\n";
                line++;
            }
            html = html + "</tbody>\n";
        }

        /// <summary>
        /// Renders the periodical detail HTML as a transposed grid: each element is a column and
        /// each row is an interval. fmt[row][col] is filled first, with rows 0 to 4 for headings, 5
        /// onward for interval values and then three summary rows, and column 0 for row labels.
        /// Columns are then cut into pages of at most 9 or 6 elements, and each page's rows are cut
        /// again when the line budget runs out.
        /// </summary>
        private string formatPeriodicalDetailHTML(List<RMSOVERVIEWREC> repItems, STDCMD cmd, string header, IGSSTIME endTime)
        {
            string str = "";
            int page = 0;
            int line = 1;
            int maxLines = cmd.landscape ? 0x2d : 0x41;
            // summaryRows are the total, reduced and variance rows that close each column page.
            int summaryRows = 3;
            bool areaAsDescr = 0 != reg.myGetPrivateProfileInt("Report", "Substitute Area With Description", 0, reg.REGDEST.MAIN);
            // 110 rows must hold 5 heading rows, the intervals and 3 summary rows; a quarter of 92
            // daily intervals needs 100.
            string[][] fmt = new string[110][];
            int pageCols = 1;
            int prWideMax = cmd.landscape ? 9 : 6;
            int prevSectionID = -1;
            int ivlCount = 0;
            int lastCol = 0;
            int j;
            for (j = 0; j < 110; j++)
            {
                // Each row has room for every element plus a full page of padding per element,
                // since page breaks add empty columns.
                fmt[j] = new string[(repItems.Count + 1) * 9 + 1];
            }
            foreach (RMSOVERVIEWREC rmsoverviewrec in repItems)
            {
                ReportSection section;
                if (this.m_repSects.TryGetValue(rmsoverviewrec.sectionID, out section))
                {
                    // Interval labels come from the first record with detail data; every column is
                    // read against those same interval positions.
                    if ((ivlCount == 0) && (rmsoverviewrec.ds[4] != null))
                    {
                        ivlCount = rmsoverviewrec.ds[4].data.Count;
                        for (j = 0; j < ivlCount; j++)
                        {
                            fmt[j + 5][0] = this.colHeadTimeFormat(rmsoverviewrec.ds[4].data[j].time, cmd.repType, cmd.zone == TIMEZONE.UTC);
                        }
                        fmt[ivlCount + 5][0] = Resources.IDS_STD_COLHEADTOTAL;
                        fmt[ivlCount + 1 + 5][0] = Resources.IDS_STD_COLHEADREDUCED;
                        fmt[ivlCount + 2 + 5][0] = Resources.IDS_STD_COLHEADVAR;
                    }
                    // lastCol advances for each record of a known section, even when its element
                    // is missing, which leaves an empty column.
                    lastCol++;
                    // At a page-breaking section, or once a page is full, the remaining slots of
                    // the page get empty headings so the next element starts a new column page.
                    // With 3 elements on a landscape page, pageCols is 4 and six empty columns
                    // follow; with a full page, pageCols is 10 and no padding is added.
                    if ((section.pageBreak && (section.sectionID != prevSectionID) && (prevSectionID != -1)) || (pageCols > prWideMax))
                    {
                        for (int k = pageCols; k <= prWideMax; k++)
                        {
                            for (int m = 0; m < 4; m++)
                            {
                                fmt[m][lastCol] = "";
                            }
                            lastCol++;
                        }

                        pageCols = 1;
                    }
                    ReportElem re = null;
                    if (this.m_repElms.TryGetValue(rmsoverviewrec.elmID, out re))
                    {
                        fmt[0][lastCol] = section.description;
                        // Table elements show their one-based index, such as "name[3]".
                        fmt[1][lastCol] = re.ename + ((re.tabIx > 0) ? string.Format("[{0}]", re.tabIx) : "");
                        fmt[2][lastCol] = areaAsDescr ? re.description : re.area;
                        fmt[3][lastCol] = Utilities.reductionText(re.reduction);
                        fmt[4][lastCol] = re.unit;
                        for (j = 0; j < ivlCount; j++)
                        {
                            if (rmsoverviewrec.ds[4] != null)
                            {
                                fmt[j + 5][lastCol] = this.valueFormat(rmsoverviewrec.ds[4].data[j].val, re.decimals);
                            }
                        }
                        if (((rmsoverviewrec.ds[1] != null) && re.totalInReport) && !double.IsNaN((double) rmsoverviewrec.ds[1].data[0].val))
                        {
                            IGSSANAVAL val;
                            if (re.idealInReport)
                            {
                                // With idealInReport the total is scaled by the number of
                                // intervals over the count: a total of 120 with 24 intervals and a
                                // count of 20 gives 144.
                                val = (rmsoverviewrec.ds[1].data[0].val * ((IGSSANAVAL) ((double) rmsoverviewrec.ds[4].data.Count))) / rmsoverviewrec.ds[0].data[0].val;
                            }
                            else
                            {
                                val = rmsoverviewrec.ds[1].data[0].val;
                            }
                            fmt[ivlCount + 5][lastCol] = this.valueFormat(val, re.decimals);
                        }
                        else
                        {
                            fmt[ivlCount + 5][lastCol] = "";
                        }
                        if (((rmsoverviewrec.ds[2] != null) && re.redInReport) && !double.IsNaN((double) rmsoverviewrec.ds[2].data[0].val))
                        {
                            fmt[(ivlCount + 5) + 1][lastCol] = this.valueFormat(rmsoverviewrec.ds[2].data[0].val, re.decimals);
                        }
                        else
                        {
                            fmt[(ivlCount + 5) + 1][lastCol] = "";
                        }
                        if (((rmsoverviewrec.ds[3] != null) && re.varInReport) && !double.IsNaN((double) rmsoverviewrec.ds[3].data[0].val))
                        {
                            fmt[(ivlCount + 5) + 2][lastCol] = this.valueFormat(rmsoverviewrec.ds[3].data[0].val, re.decimals);
                        }
                        else
                        {
                            fmt[(ivlCount + 5) + 2][lastCol] = "";
                        }
                        pageCols++;
                    }
                    prevSectionID = section.sectionID;
                }
            }
            // pageFrom and pageTo bound the columns of the current page; columns start at 1
            // because column 0 holds the row labels.
            int pageFrom = 1;
            int pageTo = 1;
            str = str + this.commonHTMLhead(header);
            while (pageFrom <= lastCol)
            {
                page++;
                // Advances pageTo to at most 9 or 6 columns past pageFrom. Columns pageFrom to
                // pageTo - 1 form this page.
                while ((pageTo <= lastCol) && ((pageTo - pageFrom) < prWideMax))
                {
                    pageTo++;
                }
                this.formatPeriodicalDetailHTMLheader(ref cmd, header, ref endTime, ref str, page, ref line, fmt, pageFrom, pageTo, cmd.landscape);
                str = str + "<tbody>\n";
                for (int i = 0; i < ivlCount; i++)
                {
                    str = str + string.Format("<tr><td>{0}", this.htmlNoBreak(fmt[5 + i][0]));
                    int item = pageFrom;
                    while (item < pageTo)
                    {
                        str = str + string.Format("<td>{0}", this.htmlNoBreak(fmt[5 + i][item]));
                        item++;
                    }
                    item = 0;
                    while (((pageTo - pageFrom) + item) < prWideMax)
                    {
                        str = str + "<td><br/> \n";
                        item++;
                    }
                    str = str + "</tr>\n";
                    line++;
                    // When the interval rows reach the budget minus the summary rows, the table is
                    // closed, a page-breaking footer is written, and the same columns continue on
                    // a new page with repeated headings.
                    if (line >= (maxLines - summaryRows))
                    {
                        str = str + "</tbody>\n";
                        str = str + "</table>";
                        str = str + this.htmlReportMainFooter(cmd.zone == TIMEZONE.UTC, page, true);
                        page++;
                        this.formatPeriodicalDetailHTMLheader(ref cmd, header, ref endTime, ref str, page, ref line, fmt, pageFrom, pageTo, cmd.landscape);
                    }
                }
                str = str + "</tbody>\n";
                str = str + "<tbody>\n";
                for (int n = 0; n < summaryRows; n++)
                {
                    str = str + string.Format("<tr><td>{0}", this.htmlNoBreak(fmt[(5 + ivlCount) + n][0]));
                    int item = pageFrom;
                    while (item < pageTo)
                    {
                        str = str + string.Format("<td>{0}", this.htmlNoBreak(fmt[(5 + ivlCount) + n][item]));
                        item++;
                    }
                    item = 0;
                    while (((pageTo - pageFrom) + item) < prWideMax)
                    {
                        str = str + "<td><br/> \n";
                        item++;
                    }
                    str = str + "</tr>\n";
                    line++;
                }
                str = str + "</tbody>\n";
                str = str + "</table>";
                // Pads with line breaks so every page fills to the same height before its footer.
                while (line < ((maxLines - summaryRows) - 1))
                {
                    str = str + "<br/>";
                    line++;
                }
                // The footer breaks the page only while columns remain; pageTo past lastCol marks
                // the last page.
                str = str + this.htmlReportMainFooter(cmd.zone == TIMEZONE.UTC, page, pageTo <= lastCol);
                pageFrom = pageTo;
            }
            str = str + "  </body>\n";
            str = str + "</html>\n";
            return str.Replace("****", page.ToString());
        }

        /// <summary>
        /// Builds five tags per element (count, total, reduced, variance and detail with
        /// timestamps, in that index order), adds all of them to one DB_manager, runs one query
        /// over the period and stores each reduced result in ds at the tag's index. The format
        /// methods read ds[0] to ds[4] by that order. A null tag, from an element missing in the
        /// configuration, leaves its ds entry null.
        /// </summary>
        private List<RMSOVERVIEWREC> calcPeriodicalHTML(ReportFormat fmt, STDCMD cmd, IGSSTIME endTime)
        {
            this.m_pgrs.stepTotal(Resources.IDS_PGRS_PREPAREQUERY, 0);
            DB_manager manager = new DB_manager(this.m_conf, this.m_dbg, cmd.zone == TIMEZONE.UTC);
            List<RMSOVERVIEWREC> list = this.enumReportElems(fmt);
            list.Sort();
            foreach (RMSOVERVIEWREC rec in list)
            {
                ReportElem re = null;
                if (this.m_repElms.TryGetValue(rec.elmID, out re))
                {
                    rec.rt[0] = this.buildCountRMStag(re, cmd.repType);
                    rec.rt[1] = this.buildTotalRMStag(re, cmd.repType);
                    rec.rt[2] = this.buildReducedRMStag(re, cmd.repType);
                    rec.rt[3] = this.buildVarianceRMStag(re, cmd.repType);
                    rec.rt[4] = this.buildDetailRMStag(re, true, cmd.repType);
                }
                for (int i = 0; i < 5; i++)
                {
                    if (rec.rt[i] != null)
                    {
                        rec.rt[i].addReportTagToSQLquery(manager);
                    }
                }
            }
            this.m_pgrs.stepTotal(Resources.IDS_PGRS_QUERY, 0);
            // One execute call serves every tag; getData below only reads the results it fetched.
            manager.execute(cmd.startDate, endTime, this.m_pgrs);
            this.m_pgrs.stepTotal(Resources.IDS_PGRS_CALC, list.Count);
            foreach (RMSOVERVIEWREC rec2 in list)
            {
                for (int i = 0; i < 5; i++)
                {
                    if (rec2.rt[i] != null)
                    {
                        Filter cons = new Filter(rec2.rt[i].condition);
                        rec2.ds[i] = manager.getData(rec2.rt[i].dataSource, rec2.rt[i].oan, rec2.rt[i].atom, rec2.rt[i].inputReduction);
                        // The raw data is reduced with the tag's reductions and interval, for
                        // example to one value per hour of a day report for the detail tag.
                        rec2.ds[i] = rec2.ds[i].reduce(rec2.rt[i].reduction1, rec2.rt[i].reduction2, cons, rec2.rt[i].ivlVal, rec2.rt[i].ivlUnit, cmd.startDate, endTime, cmd.zone == TIMEZONE.UTC, false);
                    }
                }
                this.m_pgrs.stepTask();
            }
            return list;
        }

        /// <summary>
        /// Builds eight alarm tags per element, adds them to one query, runs it once over the
        /// period and stores each reduced result in als at the same index: 0 priority, 1 count, 2
        /// to 4 average, maximum and total duration, 5 and 6 lowest and highest worst value, 7
        /// title. formatAlmStatHTML reads them by those indexes.
        /// </summary>
        private List<RMSOVERVIEWREC> calcAlmStatHTML(ReportFormat fmt, STDCMD cmd, IGSSTIME endTime)
        {
            this.m_pgrs.stepTotal(Resources.IDS_PGRS_PREPAREQUERY, 0);
            DB_manager manager = new DB_manager(this.m_conf, this.m_dbg, cmd.zone == TIMEZONE.UTC);
            List<RMSOVERVIEWREC> list = this.enumReportElems(fmt);
            list.Sort();
            foreach (RMSOVERVIEWREC rec in list)
            {
                ReportElem re = null;
                if (this.m_repElms.TryGetValue(rec.elmID, out re))
                {
                    rec.rt[0] = this.prepareAstRMStag(re, ALMREDUCTION1.PRIO, ALMREDUCTION2.RAW);
                    rec.rt[1] = this.prepareAstRMStag(re, ALMREDUCTION1.PRIO, ALMREDUCTION2.COUNT);
                    rec.rt[2] = this.prepareAstRMStag(re, ALMREDUCTION1.DURATION, ALMREDUCTION2.AVG);
                    rec.rt[3] = this.prepareAstRMStag(re, ALMREDUCTION1.DURATION, ALMREDUCTION2.MAX);
                    rec.rt[4] = this.prepareAstRMStag(re, ALMREDUCTION1.DURATION, ALMREDUCTION2.SUM);
                    rec.rt[5] = this.prepareAstRMStag(re, ALMREDUCTION1.WORST, ALMREDUCTION2.MIN);
                    rec.rt[6] = this.prepareAstRMStag(re, ALMREDUCTION1.WORST, ALMREDUCTION2.MAX);
                    rec.rt[7] = this.prepareAstRMStag(re, ALMREDUCTION1.TITLE, ALMREDUCTION2.RAW);
                }
                for (int i = 0; i < 8; i++)
                {
                    if (rec.rt[i] != null)
                    {
                        rec.rt[i].addReportTagToSQLquery(manager);
                    }
                }
            }
            this.m_pgrs.stepTotal(Resources.IDS_PGRS_QUERY, 0);
            manager.execute(cmd.startDate, endTime, this.m_pgrs);
            this.m_pgrs.stepTotal(Resources.IDS_PGRS_CALC, list.Count);
            foreach (RMSOVERVIEWREC rec2 in list)
            {
                for (int i = 0; i < 8; i++)
                {
                    if (rec2.rt[i] != null)
                    {
                        Filter cons = new Filter(rec2.rt[i].condition);
                        // Alarm data is read for the tag's object with an empty alarm number, then
                        // grouped by alarm number in the reduce call.
                        rec2.als[i] = manager.getData(DATASOURCE.ELM_ALARM, rec2.rt[i].oan, RMSALMNO.GetEmpty());
                        rec2.als[i] = rec2.als[i].reduce(rec2.rt[i].almReduc1, rec2.rt[i].almReduc2, rec2.rt[i].almGrouping, cons, rec2.rt[i].ivlVal, rec2.rt[i].ivlUnit, cmd.startDate, endTime, cmd.zone == TIMEZONE.UTC, false);
                    }
                }
                this.m_pgrs.stepTask();
            }
            return list;
        }

        /// <summary>
        /// Builds one online tag per element, runs the query with start and end both set to
        /// cmd.startDate and keeps the raw data, without reduction, in ds[0] for
        /// formatSnapshotHTML.
        /// </summary>
        private List<RMSOVERVIEWREC> calcSnapshotHTML(ReportFormat fmt, STDCMD cmd)
        {
            this.m_pgrs.stepTotal(Resources.IDS_PGRS_PREPAREQUERY, 0);
            DB_manager manager = new DB_manager(this.m_conf, this.m_dbg, cmd.zone == TIMEZONE.UTC);
            List<RMSOVERVIEWREC> list = this.enumReportElems(fmt);
            list.Sort();
            foreach (RMSOVERVIEWREC rec in list)
            {
                ReportElem re = null;
                if (this.m_repElms.TryGetValue(rec.elmID, out re))
                {
                    rec.rt[0] = this.buildOnlineRMStag(re);
                }
                if (rec.rt[0] != null)
                {
                    rec.rt[0].addReportTagToSQLquery(manager);
                }
            }
            this.m_pgrs.stepTotal(Resources.IDS_PGRS_QUERY, 0);
            manager.execute(cmd.startDate, cmd.startDate, this.m_pgrs);
            this.m_pgrs.stepTotal(Resources.IDS_PGRS_CALC, list.Count);
            foreach (RMSOVERVIEWREC rec2 in list)
            {
                ReportElem re = null;
                if (this.m_repElms.TryGetValue(rec2.elmID, out re) && (rec2.rt[0] != null))
                {
                    rec2.ds[0] = manager.getData(rec2.rt[0].dataSource, rec2.rt[0].oan, rec2.rt[0].atom, rec2.rt[0].inputReduction);
                }
            }
            return list;
        }

        /// <summary>
        /// Closes the overview table, writes a page-breaking footer and starts the next page,
        /// counting three lines for the main header unless headers are suppressed and one for the
        /// column header.
        /// </summary>
        private void formatPeriodicalOverviewHTMLpageBreak(ref STDCMD cmd, string header, ref IGSSTIME endTime, ref string html, ref int page, ref int line)
        {
            html = html + "</table>";
            line = 1;
            html = html + this.htmlReportMainFooter(cmd.zone == TIMEZONE.UTC, page, true);
            if (!cmd.suppresHead)
            {
                html = html + this.htmlReportMainHeader(header, this.htmlReportPeriodicCommonHeader(cmd, endTime), cmd);
                line += 3;
            }
            html = html + this.htmlReportPeriodicOverViewHeader(cmd.startDate, endTime, cmd.zone == TIMEZONE.UTC, cmd.landscape);
            line++;
            page++;
        }

        /// <summary>
        /// Renders the periodical overview HTML with one table row per element under grey section
        /// rows. It uses the same line budget, page breaks and padding as the alarm statistics
        /// report, but every row costs one line. Count, total, reduced and variance come from ds[0]
        /// to ds[3], and a missing or NaN value shows as an empty cell.
        /// </summary>
        private string formatPeriodicalOverviewHTML(List<RMSOVERVIEWREC> repItems, STDCMD cmd, string header, IGSSTIME endTime)
        {
            string str = "";
            int page = 1;
            int line = 1;
            int num3 = cmd.landscape ? 0x2d : 0x41;
            bool flag = true;
            str = str + this.commonHTMLhead(header);
            str = str + this.htmlReportMainHeader(header, this.htmlReportPeriodicCommonHeader(cmd, endTime), cmd);
            line += 3;
            str = str + this.htmlReportPeriodicOverViewHeader(cmd.startDate, endTime, cmd.zone == TIMEZONE.UTC, cmd.landscape);
            line++;
            int num4 = -1;
            foreach (RMSOVERVIEWREC rmsoverviewrec in repItems)
            {
                if (rmsoverviewrec.sectionID != num4)
                {
                    ReportSection section = null;
                    if (this.m_repSects.TryGetValue(rmsoverviewrec.sectionID, out section))
                    {
                        if (section.pageBreak && (num4 != -1))
                        {
                            // A page-breaking section, other than the first, pads the page with
                            // white rows before the break.
                            while (line < (num3 - 1))
                            {
                                str = str + string.Format("          <TR style=\"color: white\"><td><br/></td><td> </td><td> </td><td> </td><td> </td><td> </td><td> </td><td> </td></tr>\n", new object[0]);
                                line++;
                            }
                            this.formatPeriodicalOverviewHTMLpageBreak(ref cmd, header, ref endTime, ref str, ref page, ref line);
                            flag = true;
                        }
                        if (line > (num3 - 1))
                        {
                            this.formatPeriodicalOverviewHTMLpageBreak(ref cmd, header, ref endTime, ref str, ref page, ref line);
                            flag = true;
                        }
                        if (!flag)
                        {
                            str = str + "      </tbody>\n";
                        }
                        str = str + "      <tbody>\n";
                        str = str + string.Format("          <tr style=\"background:#C0C0C0\"><td colspan=\"8\"><b><em>{0}</em></b></td></tr>", this.htmlNoBreak(rmsoverviewrec.sectName));
                        line++;
                        num4 = rmsoverviewrec.sectionID;
                    }
                }
                ReportElem re = null;
                if (this.m_repElms.TryGetValue(rmsoverviewrec.elmID, out re))
                {
                    int num6;
                    IGSSQUALITY quality;
                    line++;
                    if (line > (num3 - 1))
                    {
                        this.formatPeriodicalOverviewHTMLpageBreak(ref cmd, header, ref endTime, ref str, ref page, ref line);
                    }
                    if ((rmsoverviewrec.ds[0] != null) && !double.IsNaN((double) rmsoverviewrec.ds[0].data[0].val))
                    {
                        // The count is shown as a whole number; a missing or NaN count shows 0
                        // with good quality.
                        num6 = (int) ((double) rmsoverviewrec.ds[0].data[0].val);
                        quality = rmsoverviewrec.ds[0].data[0].quality;
                    }
                    else
                    {
                        num6 = 0;
                        quality = IGSSQUALITY.qualGOOD;
                    }
                    string str2;
                    string str3;
                    string str4;
                    if (((rmsoverviewrec.ds[1] != null) && re.totalInReport) && !double.IsNaN((double) rmsoverviewrec.ds[1].data[0].val))
                    {
                        IGSSANAVAL val;
                        if (re.idealInReport)
                        {
                            // Same ideal total as in the detail grid: total times the number of
                            // detail intervals over the count.
                            val = (rmsoverviewrec.ds[1].data[0].val * ((IGSSANAVAL) ((double) rmsoverviewrec.ds[4].data.Count))) / rmsoverviewrec.ds[0].data[0].val;
                        }
                        else
                        {
                            val = rmsoverviewrec.ds[1].data[0].val;
                        }
                        str2 = this.valueFormat(val, re.decimals);
                    }
                    else
                    {
                        str2 = "";
                    }
                    if (((rmsoverviewrec.ds[2] != null) && re.redInReport) && !double.IsNaN((double) rmsoverviewrec.ds[2].data[0].val))
                    {
                        str3 = this.valueFormat(rmsoverviewrec.ds[2].data[0].val, re.decimals);
                    }
                    else
                    {
                        str3 = "";
                    }
                    if (((rmsoverviewrec.ds[3] != null) && re.varInReport) && !double.IsNaN((double) rmsoverviewrec.ds[3].data[0].val))
                    {
                        str4 = this.valueFormat(rmsoverviewrec.ds[3].data[0].val, re.decimals);
                    }
                    else
                    {
                        str4 = "";
                    }
                    // A row is shown in red when the low byte of the count's quality equals 0xd8;
                    // table elements get their index suffix in the object column.
                    str = str + string.Format("          <tr {0}><td nowrap>{1}</td><td nowrap>{2}</td><td nowrap>{3}</td><td nowrap>{4}</td><td nowrap>{5}</td><td nowrap>{6}</td><td nowrap>{7}</td><td nowrap>{8}</td></tr>\n", new object[] { (0xd8 == (((uint) quality) & 0xff)) ? "style=\"color: red\"" : "", this.htmlNoBreak(re.description), this.htmlNoBreak(re.ename + ((re.tabIx > 0) ? string.Format("[{0}]", re.tabIx) : "")), this.htmlNoBreak(Utilities.reductionText(re.reduction)), this.htmlNoBreak(re.unit), num6, this.htmlNoBreak(str2), this.htmlNoBreak(str3), this.htmlNoBreak(str4) });
                }
            }
            // Pads the last page so it matches the height of the others.
            while (line < (num3 - 1))
            {
                str = str + string.Format("          <TR style=\"color: white\"><td><br/></td><td> </td><td> </td><td> </td><td> </td><td> </td><td> </td><td> </td></tr>\n", new object[0]);
                line++;
            }
            str = str + "    </table>";
            str = str + this.htmlReportMainFooter(cmd.zone == TIMEZONE.UTC, page, false);
            str = str + "  </body>\n";
            str = str + "</html>\n";
            return str.Replace("****", page.ToString());
        }

        /// <summary>
        /// Renders the snapshot HTML: one row per element with description, object, value, unit and
        /// time, under grey section rows, using the page budget, page breaks and padding of the
        /// other reports. The first page's header shows the current time from IGSSTIME.ltime, while
        /// later pages show cmd.startDate.
        /// </summary>
        private string formatSnapshotHTML(List<RMSOVERVIEWREC> repItems, STDCMD cmd, string header)
        {
            string str = "";
            int page = 1;
            int line = 1;
            int num3 = cmd.landscape ? 0x2d : 0x41;
            bool flag = true;
            str = str + this.commonHTMLhead(header);
            str = str + this.htmlReportMainHeader(header, Utilities.fmtDateUser(IGSSTIME.ltime(), DATASOURCE.ONLINE, cmd.zone == TIMEZONE.UTC), cmd);
            line += 3;
            str = str + this.htmlReportSnapShotHeader(cmd.startDate, cmd.zone == TIMEZONE.UTC, cmd.landscape);
            line++;
            int num4 = -1;
            foreach (RMSOVERVIEWREC rmsoverviewrec in repItems)
            {
                if (rmsoverviewrec.sectionID != num4)
                {
                    ReportSection section = null;
                    if (this.m_repSects.TryGetValue(rmsoverviewrec.sectionID, out section))
                    {
                        if (section.pageBreak && (num4 != -1))
                        {
                            while (line < (num3 - 1))
                            {
                                str = str + string.Format("          <tr style=\"color: white\"><td><br/></td><td> </td><td> </td><td> </td><td> </td></tr>\n", new object[0]);
                                line++;
                            }
                            this.formatSnapShotHTMLpageBreak(ref cmd, header, ref str, ref page, ref line);
                            flag = true;
                        }
                        if (line > (num3 - 1))
                        {
                            this.formatSnapShotHTMLpageBreak(ref cmd, header, ref str, ref page, ref line);
                            flag = true;
                        }
                        if (!flag)
                        {
                            str = str + "      </tbody>\n";
                        }
                        str = str + "      <tbody>\n";
                        str = str + string.Format("          <tr style=\"background:#C0C0C0\"><td><b><em>{0}</em></b></td><td></td><td></td><td></td><td></td></tr>\n", rmsoverviewrec.sectName);
                        line++;
                        num4 = rmsoverviewrec.sectionID;
                        flag = false;
                    }
                }
                ReportElem re = null;
                if (this.m_repElms.TryGetValue(rmsoverviewrec.elmID, out re))
                {
                    string str2;
                    string str3;
                    line++;
                    if (line > (num3 - 1))
                    {
                        this.formatSnapShotHTMLpageBreak(ref cmd, header, ref str, ref page, ref line);
                    }
                    // ASCII elements show their text value, others their number formatted to the
                    // element's decimals; an element with no data shows the NaN resource text and
                    // an empty time.
                    if ((rmsoverviewrec.ds[0] != null) && (rmsoverviewrec.ds[0].data.Count > 0))
                    {
                        if (this.m_iConf.Felms[string.Format("{0}@{1}", re.ename, re.area)].type == ETYPE.ASCIIELM)
                        {
                            str2 = rmsoverviewrec.ds[0].data[0].sval;
                        }
                        else
                        {
                            str2 = this.valueFormat(rmsoverviewrec.ds[0].data[0].val, re.decimals);
                        }
                        str3 = Utilities.fmtDateUser(rmsoverviewrec.ds[0].data[0].time, DATASOURCE.ONLINE, cmd.zone == TIMEZONE.UTC);
                    }
                    else
                    {
                        str3 = "";
                        str2 = Resources.IDS_NAN;
                    }
                    str = str + string.Format("          <tr><td nowrap>{0}</td><td nowrap>{1}</td><td nowrap>{2}</td><td nowrap>{3}</td><td nowrap>{4}</td></tr>\n", new object[] { this.htmlNoBreak(re.description), this.htmlNoBreak(re.ename), this.htmlNoBreak(str2), this.htmlNoBreak(re.unit), this.htmlNoBreak(str3) });
                }
            }
            while (line < (num3 - 1))
            {
                str = str + string.Format("          <tr style=\"color: white\"><td><br/></td><td> </td><td> </td><td> </td><td> </td></tr>\n", new object[0]);
                line++;
            }
            str = str + "    </tbody>\n";
            str = str + "  </table>\n";
            str = str + this.htmlReportMainFooter(cmd.zone == TIMEZONE.UTC, page, false);
            str = str + "  </body>\n";
            str = str + "</html>\n";
            return str.Replace("****", page.ToString());
        }

        private void formatSnapShotHTMLpageBreak(ref STDCMD cmd, string header, ref string html, ref int page, ref int line)
        {
            html = html + "</table>";
            line = 1;
            html = html + this.htmlReportMainFooter(cmd.zone == TIMEZONE.UTC, page, true);
            if (!cmd.suppresHead)
            {
                html = html + this.htmlReportMainHeader(header, Utilities.fmtDateUser(cmd.startDate, DATASOURCE.ONLINE, cmd.zone == TIMEZONE.UTC), cmd);
                line += 3;
            }
            html = html + this.htmlReportSnapShotHeader(cmd.startDate, cmd.zone == TIMEZONE.UTC, cmd.landscape);
            line++;
            page++;
        }

        /// <summary>
        /// Every cell text passes through this method, which returns it unchanged, so a change here
        /// reaches every cell at once.
        /// </summary>
        private string htmlNoBreak(string str)
        {
            return str;
        }

        /// <summary>
        /// Formats a value with exactly the element's decimals: 2 gives the pattern "0.00", so
        /// 3.14159 shows as 3.14. NaN gives an empty string, and the decimal separator follows the
        /// current culture.
        /// </summary>
        private string valueFormat(IGSSANAVAL val, int decimals)
        {
            if (val.IsNaN())
            {
                return "";
            }
            string format = "0.";
            for (int i = 0; i < decimals; i++)
            {
                format = format + "0";
            }
            return ((double) val).ToString(format);
        }

        private string colHeadTimeFormat(IGSSTIME time, STDREPORTTYPE type, bool utc)
        {
            // Query times are converted back with AddUtcOffset(true) unless the report runs in
            // UTC.
            DateTime colTime = utc ? ((DateTime) time) : ((DateTime) time.AddUtcOffset(true));
            // Day columns show the hour, week, month and quarter columns show day and month, year
            // columns the month; any other type shows "???".
            switch (type)
            {
                case STDREPORTTYPE.DAY:
                    return colTime.ToString("HH:mm");

                case STDREPORTTYPE.WEEK:
                    return colTime.ToString("dd-MM");

                case STDREPORTTYPE.MONTH:
                    return colTime.ToString("dd-MM");

                case STDREPORTTYPE.QUARTER:
                    return colTime.ToString("dd-MM");

                case STDREPORTTYPE.YEAR:
                    return colTime.ToString("MM");

                default:
                    return "???";
            }
        }

        /// <summary>
        /// Opens the alarm statistics table and writes its column header. Landscape uses ten
        /// columns whose widths add up to 100 percent; portrait uses eight, with a second header
        /// row that puts the title under the object column and the worst high value in the last
        /// column, matching the two-row portrait data rows.
        /// </summary>
        private string htmlReportAlmStatHeader(IGSSTIME ts, IGSSTIME te, bool utc, bool wide)
        {
            string str = "";
            if (wide)
            {
                str = str + "    <table style=\"table-layout:fixed; overflow:hidden\" cellpadding=\"2\" cellspacing=\"0\" frame=\"below\" rules=\"groups\" width=\"100%\" >\n";
                str = str + string.Format("      <col align=\"left\"  width=\"{0}%\"/>\n", 0x13);
                str = str + string.Format("      <col align=\"right\" width=\"{0}%\"/>\n", 4);
                str = str + string.Format("      <col align=\"right\" width=\"{0}%\"/>\n", 4);
                str = str + string.Format("      <col align=\"right\" width=\"{0}%\"/>\n", 4);
                str = str + string.Format("      <col align=\"right\" width=\"{0}%\"/>\n", 10);
                str = str + string.Format("      <col align=\"right\" width=\"{0}%\"/>\n", 10);
                str = str + string.Format("      <col align=\"right\" width=\"{0}%\"/>\n", 10);
                str = str + string.Format("      <col align=\"right\" width=\"{0}%\"/>\n", 7);
                str = str + string.Format("      <col align=\"right\" width=\"{0}%\"/>\n", 7);
                str = str + string.Format("      <col align=\"left\"  width=\"{0}%\"/>\n", 0x19);
                str = str + "      <thead valign=\"top\">\n";
                str = str + "        <tr>\n";
                str = str + string.Format("        <th>{0}</th>\n", this.htmlNoBreak(Resources.IDS_STD_COLHEADOBJ));
                str = str + string.Format("        <th>{0}</th>\n", this.htmlNoBreak(Resources.IDS_STD_COLHEADPRIO));
                str = str + string.Format("        <th>{0}</th>\n", this.htmlNoBreak(Resources.IDS_STD_COLHEADALNO));
                str = str + string.Format("        <th>{0}</th>\n", this.htmlNoBreak(Resources.IDS_STD_COLHEADALMCOUNT));
                str = str + string.Format("        <th>{0}</th>\n", this.htmlNoBreak(Resources.IDS_STD_COLHEADDURAVG));
                str = str + string.Format("        <th>{0}</th>\n", this.htmlNoBreak(Resources.IDS_STD_COLHEADDURMAX));
                str = str + string.Format("        <th>{0}</th>\n", this.htmlNoBreak(Resources.IDS_STD_COLHEADDURTOTAL));
                str = str + string.Format("        <th>{0}</th>\n", this.htmlNoBreak(Resources.IDS_STD_COLHEADWORSTLOW));
                str = str + string.Format("        <th>{0}</th>\n", this.htmlNoBreak(Resources.IDS_STD_COLHEADWORSTHIGH));
                str = str + string.Format("        <th>{0}</th>\n", this.htmlNoBreak(Resources.IDS_STD_COLHEADALMTITLE));
                str = str + "        </tr>\n";
                str = str + "      </thead>\n";
                return str;
            }
            str = str + "    <table style=\"table-layout:fixed; overflow:hidden\" frame=\"below\" rules=\"groups\" width=\"100%\" >\n";
            str = str + string.Format("      <col align=\"left\"  width=\"{0}%\"/>\n", 0x15);
            str = str + string.Format("      <col align=\"right\" width=\"{0}%\"/>\n", 8);
            str = str + string.Format("      <col align=\"right\" width=\"{0}%\"/>\n", 8);
            str = str + string.Format("      <col align=\"right\" width=\"{0}%\"/>\n", 8);
            str = str + string.Format("      <col align=\"right\" width=\"{0}%\"/>\n", 15);
            str = str + string.Format("      <col align=\"right\" width=\"{0}%\"/>\n", 15);
            str = str + string.Format("      <col align=\"right\" width=\"{0}%\"/>\n", 15);
            str = str + string.Format("      <col align=\"right\" width=\"{0}%\"/>\n", 10);
            str = str + "      <thead valign=\"top\">\n";
            str = str + "        <tr>\n";
            str = str + string.Format("        <th>{0}</th>\n", this.htmlNoBreak(Resources.IDS_STD_COLHEADOBJ));
            str = str + string.Format("        <th>{0}</th>\n", this.htmlNoBreak(Resources.IDS_STD_COLHEADPRIO));
            str = str + string.Format("        <th>{0}</th>\n", this.htmlNoBreak(Resources.IDS_STD_COLHEADALNO));
            str = str + string.Format("        <th>{0}</th>\n", this.htmlNoBreak(Resources.IDS_STD_COLHEADALMCOUNT));
            str = str + string.Format("        <th>{0}</th>\n", this.htmlNoBreak(Resources.IDS_STD_COLHEADDURAVG));
            str = str + string.Format("        <th>{0}</th>\n", this.htmlNoBreak(Resources.IDS_STD_COLHEADDURMAX));
            str = str + string.Format("        <th>{0}</th>\n", this.htmlNoBreak(Resources.IDS_STD_COLHEADDURTOTAL));
            str = str + string.Format("        <th>{0}</th>\n", this.htmlNoBreak(Resources.IDS_STD_COLHEADWORSTLOW));
            str = str + "        </tr>\n";
            str = str + "        <tr>\n";
            str = str + string.Format("        <th>{0}</th>\n", this.htmlNoBreak(Resources.IDS_STD_COLHEADALMTITLE));
            str = str + "        <th> </th><th> </th><th> </th><th> </th><th> </th><th> </th>\n";
            str = str + string.Format("        <th>{0}</th>\n", this.htmlNoBreak(Resources.IDS_STD_COLHEADWORSTHIGH));
            str = str + "        </tr>\n";
            str = str + "      </thead>\n";
            return str;
        }

        private string htmlReportMainFooter(bool utc, int page, bool newPage)
        {
            string str = "";
            if (newPage)
            {
                str = str + "    <table style=\"page-break-after:always\" border=\"0\" frame=\"void\" rules=\"none\" width=\"100%\" >\n";
            }
            else
            {
                str = str + "    <table border=\"0\" frame=\"void\" rules=\"none\" width=\"100%\" >\n";
            }
            str = str + "      <col align=\"left\"  width=\"15%\"/>\n";
            str = str + "      <col align=\"left\"  width=\"70%\"/>\n";
            str = str + "      <col align=\"right\" width=\"15%\"/>\n";
            str = str + "      <tbody>\n";
            str = str + string.Format("        <tr><td>{0}</td><td></td><td>{1} {2}/****</td></tr>\n", this.htmlNoBreak(Utilities.fmtDateUser(IGSSTIME.ltime(), DATASOURCE.BCL, utc)), this.htmlNoBreak(Resources.IDS_STD_PAGEFOOTPAGE), page);
            str = str + "      </tbody>\n";
            str = str + "    </table>\n";
            if (newPage)
            {
                str = str + "+@RMSPAGE@+";
            }
            return str;
        }

        /// <summary>
        /// Writes the page header: two title lines from sc, the report heading, and a logo image
        /// when the path stored under "Title 0" in DEFAULT.TXT names an existing file. A second
        /// table holds the interval text; page-break-inside:avoid keeps each table on one printed
        /// page.
        /// </summary>
        private string htmlReportMainHeader(string header, string ivlHeader, STDCMD cmd)
        {
            string str = "";
            string str2 = reg.myGetPrivateProfileString("DEFAULT.TXT", "Title 0", "", reg.REGDEST.MAIN);
            str = str + "<table  style=\"page-break-inside:avoid; table-layout:fixed; overflow:hidden\"   frame=\"void\" rules=\"none\" width=\"100%\" >\n";
            str = str + "  <col align=\"left\"  width=\"40%\"/>\n";
            str = str + "  <col align=\"left\"  width=\"40%\"/>\n";
            str = str + "  <col align=\"left\"  width=\"20%\"/>\n";
            str = str + "  <tbody>\n";
            if (File.Exists(str2))
            {
                str = str + string.Format("<tr> <td><h4>{0}<br/>{1}</h4></td>  <td><h2 align=\"center\">{2}</h2></td><td><img src=\"{3}\" alt=\"logo\" height=\"30\" width=\"75\" align=\"right\"/></td></tr>\n", new object[] { this.htmlNoBreak(this.sc.title1), this.htmlNoBreak(this.sc.title2), this.htmlNoBreak(header), str2 });
            }
            else
            {
                str = str + string.Format("<tr> <td><h4>{0}<br/>{1}</h4></td>  <td><h2 align=\"center\">{2}</h2></td><td></td></tr>\n", this.htmlNoBreak(this.sc.title1), this.htmlNoBreak(this.sc.title2), this.htmlNoBreak(header));
            }
            str = str + "  </tbody>\n";
            str = str + "</table>\n";
            str = str + "<table  style=\"page-break-inside:avoid; table-layout:fixed; overflow:hidden\"   frame=\"below\" rules=\"none\" width=\"100%\" >\n";
            str = str + "  <col align=\"left\"  width=\"100%\"/>\n";
            str = str + "  <tbody>\n";
            str = str + string.Format("<tr> <td><h4>{0}</h4></td></tr>\n", this.htmlNoBreak(ivlHeader));
            str = str + "  </tbody>\n";
            str = str + "</table>\n";
            return str;
        }

        private string htmlReportPeriodicCommonHeader(STDCMD cmd, IGSSTIME endTime)
        {
            // Day reports format times with HDM_HOUR so the hour shows; longer periods use
            // HDM_DAY.
            DATASOURCE dataSource = cmd.repType == STDREPORTTYPE.DAY ? DATASOURCE.HDM_HOUR : DATASOURCE.HDM_DAY;
            string str = string.Format("{0}      {1} - {2}", Resources.IDS_STD_PERIOD, Utilities.fmtDateUser(cmd.startDate, dataSource, cmd.zone == TIMEZONE.UTC), Utilities.fmtDateUser(endTime, dataSource, cmd.zone == TIMEZONE.UTC));
            return str;
        }

        /// <summary>
        /// Opens the detail table and writes the section heading row for columns minCol to maxCol -
        /// 1, padded to 9 or 6 columns. A section name is printed only where it differs from the
        /// column before, so a section spread over several columns is named once.
        /// </summary>
        private string htmlReportPeriodicDetailHeader(IGSSTIME ts, IGSSTIME te, bool utc, bool wide, string[] sectNames, int minCol, int maxCol)
        {
            string str = "";
            int num = wide ? 9 : 6;
            str = str + "    <table style=\"table-layout:fixed; overflow:hidden\" cellpadding=\"1\" frame=\"hsides\" rules=\"groups\" width=\"100%\" >\n";
            // The label column takes what is left after the value columns: landscape gives each of
            // nine columns 100 / 10 = 10, leaving 10; portrait gives each of six 100 / 7 = 14,
            // leaving 16.
            str = str + string.Format("      <col align=\"right\" width=\"{0}\">\n", 100 - ((100 / (num + 1)) * num));
            for (int i = 0; i < num; i++)
            {
                str = str + string.Format("      <col align=\"right\" width=\"{0}%\">\n", 100 / (num + 1));
            }
            str = str + "      <thead valign=\"top\">\n";
            str = str + "        <tr>\n";
            str = str + "        <th>\n";
            string strA = "";
            for (int j = minCol; j < maxCol; j++)
            {
                if (sectNames[j] != strA)
                {
                    strA = sectNames[j];
                    str = str + string.Format("        <th>{0}\n", this.htmlNoBreak(sectNames[j]));
                }
                else
                {
                    str = str + "        <th><br/> \n";
                }
            }
            for (int k = 0; ((maxCol - minCol) + k) < num; k++)
            {
                str = str + "        <th><br/> \n";
            }
            return (str + "      </thead>\n");
        }

        /// <summary>
        /// Opens the overview table with eight columns for description, object, reduction, unit,
        /// count, total, reduced and variance; the widths add up to 100 percent in both
        /// orientations.
        /// </summary>
        private string htmlReportPeriodicOverViewHeader(IGSSTIME ts, IGSSTIME te, bool utc, bool wide)
        {
            string str = "";
            str = str + "    <table style=\"table-layout:fixed; overflow:hidden\"  frame=\"below\" rules=\"groups\" width=\"100%\" >\n";
            str = str + string.Format("      <col align=\"left\"  width=\"{0}%\"/>\n", wide ? 30 : 0x12);
            str = str + string.Format("      <col align=\"left\"  width=\"{0}%\"/>\n", wide ? 15 : 0x12);
            str = str + string.Format("      <col align=\"left\"  width=\"{0}%\"/>\n", wide ? 12 : 12);
            str = str + string.Format("      <col align=\"left\"  width=\"{0}%\"/>\n", wide ? 5 : 7);
            str = str + string.Format("      <col align=\"right\" width=\"{0}%\"/>\n", wide ? 5 : 6);
            str = str + string.Format("      <col align=\"right\" width=\"{0}%\"/>\n", wide ? 11 : 13);
            str = str + string.Format("      <col align=\"right\" width=\"{0}%\"/>\n", wide ? 11 : 13);
            str = str + string.Format("      <col align=\"right\" width=\"{0}%\"/>\n", wide ? 11 : 13);
            str = str + "      <thead valign=\"top\">\n";
            str = str + "        <tr>\n";
            str = str + string.Format("        <th>{0}</th>\n", this.htmlNoBreak(Resources.IDS_STD_COLHEADDESC));
            str = str + string.Format("        <th>{0}</th>\n", this.htmlNoBreak(Resources.IDS_STD_COLHEADOBJ));
            str = str + string.Format("        <th>{0}</th>\n", this.htmlNoBreak(Resources.IDS_STD_COLHEADRED));
            str = str + string.Format("        <th>{0}</th>\n", this.htmlNoBreak(Resources.IDS_STD_COLHEADUNIT));
            str = str + string.Format("        <th>{0}</th>\n", this.htmlNoBreak(Resources.IDS_STD_COLHEADCOUNT));
            str = str + string.Format("        <th>{0}</th>\n", this.htmlNoBreak(Resources.IDS_STD_COLHEADTOTAL));
            str = str + string.Format("        <th>{0}</th>\n", this.htmlNoBreak(Resources.IDS_STD_COLHEADREDUCED));
            str = str + string.Format("        <th>{0}</th>\n", this.htmlNoBreak(Resources.IDS_STD_COLHEADVAR));
            return (str + "      </thead>\n");
        }

        /// <summary>
        /// Opens the snapshot table with five columns for description, object, value, unit and
        /// time; landscape and portrait use different widths.
        /// </summary>
        private string htmlReportSnapShotHeader(IGSSTIME ts, bool utc, bool wide)
        {
            string str = "";
            str = str + "<table style=\"table-layout:fixed; overflow:hidden\" frame=\"below\" rules=\"groups\" width=\"100%\" >\n";
            str = str + string.Format("      <col align=\"left\"  width=\"{0}%\"/>\n", wide ? 0x21 : 0x1c);
            str = str + string.Format("      <col align=\"left\"  width=\"{0}%\"/>\n", wide ? 0x19 : 0x19);
            str = str + string.Format("      <col align=\"right\" width=\"{0}%\"/>\n", wide ? 0x10 : 20);
            str = str + string.Format("      <col align=\"left\"  width=\"{0}%\"/>\n", wide ? 6 : 7);
            str = str + string.Format("      <col align=\"left\"  width=\"{0}%\"/>\n", wide ? 20 : 0x15);
            str = str + "      <thead valign=\"top\">\n";
            str = str + "        <tr>\n";
            str = str + string.Format("        <th>{0}</th>\n", this.htmlNoBreak(Resources.IDS_STD_COLHEADDESC));
            str = str + string.Format("        <th>{0}</th>\n", this.htmlNoBreak(Resources.IDS_STD_COLHEADOBJ));
            str = str + string.Format("        <th>{0}</th>\n", this.htmlNoBreak(Resources.IDS_STD_COLHEADVALUE));
            str = str + string.Format("        <th>{0}</th>\n", this.htmlNoBreak(Resources.IDS_STD_COLHEADUNIT));
            str = str + string.Format("        <th>{0}</th>\n", this.htmlNoBreak(Resources.IDS_STD_COLHEADTIME));
            str = str + "        </tr>\n";
            return (str + "      </thead>\n");
        }

        /// <summary>
        /// Strips the page markers so a preview or mailed file shows only plain HTML.
        /// </summary>
        private string removePageDelimiter(string html)
        {
            return html.Replace("+@RMSPAGE@+", "");
        }

        /// <summary>
        /// Starts Excel and the report generator. The generator's progress dialog is shared, and
        /// its total count is raised by one for the extra step of building the workbook here. If
        /// Excel itself could not start, a message box is shown, and the exception is rethrown in
        /// every case.
        /// </summary>
        private void xlContructor()
        {
            try
            {
                this.m_xlApp = new Microsoft.Office.Interop.Excel.ApplicationClass();
                this.m_rmsGen = new RMSreportGen(this.m_xlApp, this.m_conf, this.m_dbg, this.sc, this.com);
                this.m_pgrs = this.m_rmsGen.progressDlg;
                this.m_pgrs.totalCount++;
                this.m_rmsGen.progressDlg = this.m_pgrs;
            }
            catch (Exception exception)
            {
                if (this.m_xlApp == null)
                {
                    MessageBox.Show(Resources.IDS_ERR_EXCELSTARTFAIL, Resources.IDS_CAPTION_RMS, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                throw exception;
            }
        }

        /// <summary>
        /// Hands the Excel field to Utilities.releaseXL by reference, so the helper can release the
        /// instance and change the field.
        /// </summary>
        private void xlDispose()
        {
            Utilities.releaseXL(ref this.m_xlApp);
        }
    }
}
