using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using IGSS;
using Excel = Microsoft.Office.Interop.Excel;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("IGSS.Tests")]

namespace RMS
{
    /// <summary>
    /// The command-line start: RMS.exe RMS|STD|DB|UI arguments (see CmdLine). The exit code is 0
    /// when the command ran, 1 when it was refused or failed.
    /// </summary>
    static class Program
    {
        [STAThread]
        static int Main(string[] argv)
        {
            Application.EnableVisualStyles();
            comCB com;
            SysCon sc;
            dbglog dbg;
            if (!sharedMem.attachSharedMemory(FACILITY.ANALOG_ALARM, (ushort)Ver.Revision, false, out com, out sc, out dbg))
                return 1;
            // The program name and each argument, quoted where it holds a space, as CmdLine splits them.
            string line = "RMS";
            foreach (string a in argv)
                line += a.IndexOf(' ') >= 0 ? " \"" + a + "\"" : " " + a;
            CmdLine parser = new CmdLine(dbg);
            CMDLINE cmd;
            bool ok = parser.structFromLine(line, out cmd);
            if (cmd.type == CMDTYPE.UNKNOWN)
            {
                if (ok)
                    parser.reportTypeErr();
                return 1;
            }
            if (!ok && cmd.type != CMDTYPE.UI)
                return 1;
            RMSconfig conf = new RMSconfig(com, dbg);
            conf.addLocalConfig(true);
            try
            {
                switch (cmd.type)
                {
                    case CMDTYPE.RMS:
                        return runRMS(cmd.rmsCmd, conf, dbg, sc, com) ? 0 : 1;
                    case CMDTYPE.STD:
                        bool htmlEngine = 0 != reg.myGetPrivateProfileInt("Report", "HTMLengine", 1, reg.REGDEST.HKLM) || !Utilities.checkPrerequisites();
                        StdReport std = new StdReport(conf, dbg, sc, com, !htmlEngine);
                        if (htmlEngine)
                            std.generateSTDasHTML(cmd.stdCmd);
                        else
                            std.generateSTDasRMS(cmd.stdCmd);
                        return 0;
                    case CMDTYPE.DB:
                        return runDB(cmd.dbCmd, conf) ? 0 : 1;
                    default:
                        new RMSreportRunDlg(conf, dbg, sc, com).ShowDialog();
                        new StdReportRunDlg(conf, dbg, sc, com).ShowDialog();
                        return 0;
                }
            }
            catch (dataClientExeption ce)
            {
                Utilities.reportConDataServerExeption(parser.lineFromStruct(cmd), ce, dbg);
            }
            catch (Exception ex)
            {
                dbg.logException(0, ex, "RMS {0}", line);
                Console.Error.WriteLine(ex.Message);
            }
            return 1;
        }

        /// <summary>
        /// Generates the stored report FMT: its start is SD plus the time of day of ST, its end ED
        /// plus ET (no ED: the report's own period).
        /// </summary>
        internal static bool runRMS(RMSCMD cmd, RMSconfig conf, dbglog dbg, SysCon sc, comCB com)
        {
            Excel.Application app = new Excel.ApplicationClass();
            try
            {
                RMSreportGen gen = new RMSreportGen(app, conf, dbg, sc, com);
                string file = gen.getTmpFromDB(cmd.rmsTemplate);
                if (file == null)
                {
                    Console.Error.WriteLine(Properties.Resources.IDS_ERR_RMSMISSTEMPLATE + ": " + cmd.rmsTemplate);
                    return false;
                }
                IGSSTIME start = dateAndTime(cmd.startDate, cmd.startTime);
                IGSSTIME end = IGSSTIME.isZeroIGSSTime(cmd.endDate) ? IGSSTIME.zeroIGSSTime() : dateAndTime(cmd.endDate, cmd.endTime);
                bool res = gen.generate(file, cmd.rmsTemplate, start, end, cmd.evtNo, cmd.zone, cmd.preview, cmd.print, cmd.excel,
                                        cmd.html, cmd.mail, cmd.mailSubject, cmd.readOnly, cmd.args, cmd.exportPath);
                File.Delete(file);
                return res;
            }
            finally
            {
                Utilities.releaseXL(ref app);
            }
        }

        private static IGSSTIME dateAndTime(IGSSTIME date, IGSSTIME time)
        {
            DateTime d = (DateTime)date;
            if (!IGSSTIME.isZeroIGSSTime(time))
                d = d.Date + ((DateTime)time).TimeOfDay;
            return (IGSSTIME)d;
        }

        /// <summary>
        /// IMPORT stores FILE as a new report named as the file; UPDATE replaces report FMT with FILE;
        /// EXPORT writes report FMT to FILE (a folder, or a file name); CLEARSTDRMS detaches and
        /// deletes the workbook of standard format FMT, as the standard report dialog's reset does.
        /// </summary>
        internal static bool runDB(DBCMD cmd, RMSconfig conf)
        {
            using (CGetRmsData rd = conf[0].getRmsDataSource())
            {
                switch (cmd.cmd)
                {
                    case DBCMDTYPE.IMPORTRMS:
                        if (!File.Exists(cmd.filePath))
                            return false;
                        rd.insertRMSreport(cmd.filePath, false);
                        return true;
                    case DBCMDTYPE.UPDATERMS:
                    case DBCMDTYPE.EXPORTRMS:
                        foreach (RMSreport rep in rd.listRMSreports())
                        {
                            if (rep.name != cmd.repFmtName)
                                continue;
                            if (cmd.cmd == DBCMDTYPE.UPDATERMS)
                            {
                                if (!File.Exists(cmd.filePath))
                                    return false;
                                // the store names the report after the file: update from a copy named as the report, as check-in does
                                string copy = Path.Combine(Utilities.getRMStempPath(), rep.name + "." + rep.ext);
                                File.Copy(cmd.filePath, copy, true);
                                rd.updateRMSreport(rep.id, copy);
                                File.Delete(copy);
                                return true;
                            }
                            string path = Directory.Exists(cmd.filePath) ? cmd.filePath : Utilities.getRMStempPath();
                            if (!rd.getRMSreportFile(rep.id, ref path))
                                return false;
                            if (!Directory.Exists(cmd.filePath))
                            {
                                File.Copy(path, cmd.filePath, true);
                                File.Delete(path);
                            }
                            return true;
                        }
                        return false;
                    case DBCMDTYPE.CLEARSTDRMS:
                        using (CGetStdRepData sd = conf[0].getStdRepDataSource())
                        {
                            foreach (ReportFormat fmt in sd.listStdRepFormats().Values)
                            {
                                if (fmt.formatName != cmd.repFmtName)
                                    continue;
                                if (fmt.RMSref != Guid.Empty)
                                    rd.deleteRMSreport(fmt.RMSref);
                                sd.repFmtAttachRMS(fmt.formatID, Guid.Empty);
                                return true;
                            }
                        }
                        return false;
                    default:
                        // REGISTER has no logic anywhere in the program.
                        return false;
                }
            }
        }
    }
}
