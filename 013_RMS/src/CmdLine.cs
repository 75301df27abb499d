/*
 * Turns a command-line string into a CMDLINE structure and back again. structFromLine splits the
 * text into tokens with splitArgs and reads the command type from the second token. It hands the
 * remaining tokens to the RMS, STD or DB parser, which sets defaults, applies the key=value pairs
 * and dash flags it recognises, and then runs a matching check method. lineFromStruct goes the
 * other way through the format methods, quoting free-text values so they come back as single
 * tokens. Errors appear as message boxes unless silent is set, and parsing continues past bad
 * tokens so that only the check methods decide the result.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Text;

using IGSS;
using RMS.Properties;
namespace RMS
{
    public class CmdLine
    {
        /// <summary>
        /// Debug log, used only to record exceptions caught in structFromLine.
        /// </summary>
        private dbglog m_dbg;
        public bool silent;     // Silent mode. When specified messageboxes are not shown.

        /// <summary>
        /// The parser starts non-silent; set silent after construction to suppress every message
        /// box the parse and check methods would show.
        /// </summary>
        public CmdLine(dbglog dbg)
        {
            m_dbg = dbg;
            silent = false;
        }

        /// <summary>
        /// Returns true when the line has fewer than two tokens, leaving the type UNKNOWN, or when
        /// the selected parser's check passes, and false otherwise. parsed is always assigned, and
        /// its type is set before the parser runs, so callers can see which command failed.
        /// </summary>
        public bool structFromLine(string cmdLine, out CMDLINE parsed)
        {
            List<string> args = splitArgs(cmdLine);
            bool result = false;
            parsed = new CMDLINE();
            parsed.type = CMDTYPE.UNKNOWN;
            // Token 0 is never examined and token 1 picks the type, so every sub-parser starts
            // reading at index 2.
            if (args.Count > 1)
            {
                try
                {
                    // The type word is matched case-insensitively, so rms and Rms both select RMS.
                    switch (args[1].ToUpper())
                    {
                        case "RMS":
                            parsed.type = CMDTYPE.RMS;
                            result = parseRMSarguments(args, out parsed.rmsCmd);
                            break;
                        case "STD":
                            parsed.type = CMDTYPE.STD;
                            result = parseSTDarguments(args, out parsed.stdCmd);
                            break;
                        case "DB":
                            parsed.type = CMDTYPE.DB;
                            result = parseDBarguments(args, out parsed.dbCmd);
                            break;
                        // UI takes no further arguments and runs no check, so result stays false
                        // even though the type is set.
                        case "UI":
                            parsed.type = CMDTYPE.UI;
                            break;
                        // An unrecognised type word shows the type help and returns false with the
                        // type still UNKNOWN.
                        default:
                            reportTypeErr();
                            break;
                    }
                }
                catch(Exception ex)
                {
                    // Anything that escapes the sub-parsers is logged with the whole line and
                    // reported as a type error; result stays false because the parser's return
                    // value was never assigned.
                    m_dbg.logException(0, ex, "CmdLine.structFromLine:\n{0}", cmdLine);
                    reportTypeErr();
                }
            }
            else
            {
                // An empty line or a single token counts as success with type UNKNOWN.
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Produces the type word followed by the formatted arguments, each ending in a space.
        /// structFromLine reads the type from the second token, so this output parses back only
        /// with one token placed in front of it. UNKNOWN and UI yield an empty string.
        /// </summary>
        public string lineFromStruct(CMDLINE strct)
        {
            string line = "";
            switch (strct.type)
            {
                case CMDTYPE.RMS:
                    line = "RMS " + formatRMSarguments(strct.rmsCmd);
                    break;
                case CMDTYPE.STD:
                    line = "STD " + formatSTDarguments(strct.stdCmd);
                    break;
                case CMDTYPE.DB:
                    line = "DB " + formatDBarguments(strct.dbCmd);
                    break;
            }
            return line;
        }
        /// <summary>
        /// Splits on unquoted spaces, treating single and double quotes alike as toggles and
        /// dropping the quote characters. For example, x RMS FMT='a b' -PRINT gives four tokens: x,
        /// RMS, FMT=a b and -PRINT.
        /// </summary>
        private List<string> splitArgs(string line)
        {
            bool inQuote = false;
            StringBuilder sb = new StringBuilder(30);
            List<string> args = new List<string>();
            // Trimming first stops leading and trailing spaces from producing empty tokens.
            line = line.Trim();
            for (int i = 0; i < line.Length; i++)
            {
                if (line[i] == '\'' ||
                    line[i] == '"')
                {
                    // The quote is not appended, so quoted text reaches the parsers without its
                    // quotes.
                    inQuote = !inQuote;
                    continue;
                }
                if (line[i] == ' ' && !inQuote)
                {
                    args.Add(sb.ToString());
                    sb = new StringBuilder(30);
                    // Advances i past every further space, so a run of spaces ends only one token;
                    // the outer loop's i++ then lands on the next non-space character.
                    for (; i < line.Length - 1; i++)
                    {
                        if (line[i + 1] != ' ')
                            break;
                    }
                    continue;
                }
                sb.Append(line[i]);
            }
            // An empty last token is not added, but an empty quoted pair in the middle of the
            // line, such as '' between spaces, still yields an empty token.
            if(sb.Length > 0)
                args.Add(sb.ToString());
            return args;
        }

        /// <summary>
        /// Resets every field to an empty or false default, then applies each token from index 2 in
        /// order. A repeated key therefore keeps its last value, except ARG=, which appends every
        /// occurrence to parsed.args.
        /// </summary>
        private bool parseRMSarguments(List<string> args, out RMSCMD parsed)
        {
            bool res = false;

            // parsed is filled before the loop, so the out parameter is fully assigned even if
            // every token fails.
            parsed = new RMSCMD();
            parsed.rmsTemplate = null;
            parsed.startDate = IGSSTIME.zeroIGSSTime();
            parsed.startTime = IGSSTIME.zeroIGSSTime();
            parsed.endDate = IGSSTIME.zeroIGSSTime();
            parsed.endTime = IGSSTIME.zeroIGSSTime();
            parsed.evtNo = 0;
            parsed.zone = TIMEZONE.UNKNOW;
            parsed.print = false;
            parsed.preview = false;
            parsed.html = false;
            parsed.excel = false;
            parsed.readOnly = false;
            parsed.mail = false;
            parsed.mailSubject = "";
            parsed.args = new List<string>();
            parsed.exportPath = null;
            parsed.startDateStr = null;
            parsed.startTimeStr = null;
            parsed.endDateStr = null;
            parsed.endTimeStr = null;

            for (int i = 2; i < args.Count; i++)
            {
                // Keys are matched on the upper-cased copy while values are cut from the original
                // token, so FMT=Report keeps its case.
                string argUpper = args[i].ToUpper();
                string arg = args[i];
                try
                {
                    // Each Substring offset equals the length of its key including the equals
                    // sign, for example 4 for FMT= and 9 for DESTPATH=, so any changed key needs a
                    // matching offset.
                    if (argUpper.StartsWith("FMT="))
                        parsed.rmsTemplate = arg.Substring(4);
                    else if (argUpper.StartsWith("SD="))
                        parsed.startDate = parseDateTime(arg.Substring(3), out parsed.startDateStr);
                    else if (argUpper.StartsWith("ST="))
                        parsed.startTime = parseDateTime(arg.Substring(3), out parsed.startTimeStr);
                    else if (argUpper.StartsWith("ED="))
                        parsed.endDate = parseDateTime(arg.Substring(3), out parsed.endDateStr);
                    else if (argUpper.StartsWith("ET="))
                        parsed.endTime = parseDateTime(arg.Substring(3), out parsed.endTimeStr);
                    else if (argUpper.StartsWith("EVTNO="))
                        parsed.evtNo = int.Parse(arg.Substring(6));
                    else if (argUpper.StartsWith("ARG="))
                        parsed.args.Add(arg.Substring(4));
                    else if (argUpper.StartsWith("DESTPATH="))
                        parsed.exportPath = arg.Substring(9);
                    else if (argUpper.StartsWith("SUBJECT="))
                        parsed.mailSubject = arg.Substring(8);
                    else
                        switch (argUpper)
                        {
                            // Tokens that match no key must equal one of these flags exactly,
                            // ignoring case; if both -LOCAL and -UTC appear, the later one wins.
                            case "-LOCAL":
                                parsed.zone = TIMEZONE.LOCAL;
                                break;
                            case "-UTC":
                                parsed.zone = TIMEZONE.UTC;
                                break;
                            case "-PRINT":
                                parsed.print = true;
                                break;
                            case "-PREVIEW":
                                parsed.preview = true;
                                break;
                            case "-HTML":
                                parsed.html = true;
                                break;
                            case "-EXCEL":
                                parsed.excel = true;
                                break;
                            case "-MAIL":
                                parsed.mail = true;
                                break;
                            case "-READONLY":
                                parsed.readOnly = true;
                                break;
                            // An unknown token is reported but skipped, so parsing continues and
                            // the token alone does not make the result false.
                            default:
                                parseError(i, arg);
                                break;
                        }
                }
                catch
                {
                    // Failures from int.Parse or from parseDateTime land here. The field keeps its
                    // default (zero time or 0) and the token is reported, but parsing continues.
                    parseError(i, arg);
                }
            }
            // The result depends only on this check, not on how many tokens were reported above.
            res = checkRMSargs(parsed);
            return res;
        }

        /// <summary>
        /// Collects every failed requirement into one message. It needs a non-blank template, a
        /// non-zero start date, and at least one of Excel, HTML, preview or print; -MAIL alone does
        /// not count as output. A $-prefixed SD= value leaves startDate zero, so it is reported
        /// here as a missing start date.
        /// </summary>
        private bool checkRMSargs(RMSCMD parsed)
        {
            bool res = true;
            string msg = "";
            if (parsed.rmsTemplate == null || parsed.rmsTemplate.Trim().Length == 0)
                msg += String.Format("- {0}\n", Resources.IDS_ERR_RMSMISSTEMPLATE);
            if (IGSSTIME.isZeroIGSSTime(parsed.startDate))
                msg += String.Format("- {0}\n", Resources.IDS_ERR_NOSTARTDATE);
            if (!parsed.excel && !parsed.html && !parsed.preview && !parsed.print)
                msg += String.Format("- {0}\n", Resources.IDS_ERR_NOOUTPUT);
            // When anything failed, the RMS argument help is appended and the message is shown
            // once unless silent, and false is returned.
            if (msg.Length > 0)
            {
                msg += String.Format("\n\n{0}\n\n", Resources.IDS_ARGUMENTS);
                msg += String.Format("{0}\n", Resources.IDS_ARG_E);
                msg += String.Format("{0}\n", Resources.IDS_ARG_SD);
                msg += String.Format("{0}\n", Resources.IDS_ARG_ST);
                msg += String.Format("{0}\n", Resources.IDS_ARG_ED);
                msg += String.Format("{0}\n", Resources.IDS_ARG_ET);
                msg += String.Format("{0}\n", Resources.IDS_ARG_EVT);
                msg += String.Format("{0}\n", Resources.IDS_ARG_DEST);
                msg += String.Format("{0}\n", Resources.IDS_ARG_LOCAL);
                msg += String.Format("{0}\n", Resources.IDS_ARG_UTC);
                msg += String.Format("{0}\n", Resources.IDS_ARG_PRINT);
                msg += String.Format("{0}\n", Resources.IDS_ARG_PREVIEW);
                msg += String.Format("{0}\n", Resources.IDS_ARG_EXCEL);
                msg += String.Format("{0}\n", Resources.IDS_ARG_HTML);
                msg += String.Format("{0}\n", Resources.IDS_ARG_MAIL);
                msg += String.Format("{0}\n", Resources.IDS_ARG_READONLY);
                msg += String.Format("{0}\n", Resources.IDS_ARG_ARG);
                if(silent == false)
                    MessageBox.Show(msg, Resources.IDS_CAPTION_RMS, MessageBoxButtons.OK, MessageBoxIcon.Error);
                res = false;
            }
            return res;
        }
        /// <summary>
        /// Writes fields in a fixed order rather than the input order. A set date or time is
        /// written from its numeric parts with zero padding, d4 for the year and d2 for the rest,
        /// so month 3 becomes 03. Otherwise a stored $-prefixed text is written unchanged, and with
        /// neither the key is left out.
        /// </summary>
        private string formatRMSarguments(RMSCMD strct)
        {
            string args = "";
            // FMT= is written even when rmsTemplate is null, giving FMT='', which reparses to an
            // empty template that checkRMSargs rejects.
            args += String.Format("FMT='{0}' ", strct.rmsTemplate);
            DateTime date;
            if (!IGSSTIME.isZeroIGSSTime(strct.startDate))
            {
                date = (DateTime)strct.startDate;
                args += String.Format("SD={0:d4}-{1:d2}-{2:d2} ", date.Year, date.Month, date.Day);
            }
            else if (strct.startDateStr != null && strct.startDateStr.Length > 0)
                args += String.Format("SD={0} ", strct.startDateStr);
            if (!IGSSTIME.isZeroIGSSTime(strct.startTime))
            {
                date = (DateTime)strct.startTime;
                args += String.Format("ST={0:d2}:{1:d2}:{2:d2} ", date.Hour, date.Minute, date.Second);
            }
            else if (strct.startTimeStr != null && strct.startTimeStr.Length > 0)
                args += String.Format("ST={0} ", strct.startTimeStr);
            if (!IGSSTIME.isZeroIGSSTime(strct.endDate))
            {
                date = (DateTime)strct.endDate;
                args += String.Format("ED={0:d4}-{1:d2}-{2:d2} ", date.Year, date.Month, date.Day);
            }
            else if (strct.endDateStr != null && strct.endDateStr.Length > 0)
                args += String.Format("ED={0} ", strct.endDateStr);
            if (!IGSSTIME.isZeroIGSSTime(strct.endTime))
            {
                date = (DateTime)strct.endTime;
                args += String.Format("ET={0:d2}:{1:d2}:{2:d2} ", date.Hour, date.Minute, date.Second);
            }
            else if (strct.endTimeStr != null && strct.endTimeStr.Length > 0)
                args += String.Format("ET={0} ", strct.endTimeStr);
            // evtNo 0 is the parser's default, so only positive event numbers are written.
            if (strct.evtNo > 0)
                args += String.Format("EVTNO={0} ", strct.evtNo);
            // Quoted so a subject containing spaces survives splitArgs.
            if (strct.mailSubject.Length > 0)
                args += String.Format("SUBJECT='{0}' ", strct.mailSubject);
            // UNKNOW writes neither zone flag, matching the parser's default when neither flag was
            // given.
            if (strct.zone == TIMEZONE.LOCAL)
                args += "-LOCAL ";
            if (strct.zone == TIMEZONE.UTC)
                args += "-UTC ";
            if (strct.print)
                args += "-PRINT ";
            if (strct.preview)
                args += "-PREVIEW ";
            if (strct.html)
                args += "-HTML ";
            if (strct.excel)
                args += "-EXCEL ";
            if (strct.mail)
                args += "-MAIL ";
            if (strct.readOnly)
                args += "-READONLY ";
            // The path and each ARG= value are quoted so that spaces inside them stay in one token
            // when reparsed.
            if (strct.exportPath != null && strct.exportPath.Length > 0)
                args += String.Format("DESTPATH='{0}' ", strct.exportPath);
            foreach(string s in strct.args)
                args += String.Format("ARG='{0}' ", s);

            return args;
        }

        /// <summary>
        /// Like parseRMSarguments, it resets all fields and applies tokens from index 2. It also
        /// fills in view and output defaults after the loop, and its start date begins as
        /// IGSSTIME.ltime() rather than zero.
        /// </summary>
        private bool parseSTDarguments(List<string> args, out STDCMD parsed)
        {
            bool res = false;

            parsed = new STDCMD();
            parsed.repFmtName = null;
            parsed.repType = STDREPORTTYPE.DAY;
            parsed.overview = false;
            parsed.detail = false;
            parsed.startDate = IGSSTIME.ltime();
            parsed.firstWeekDay = DayOfWeek.Monday;
            parsed.zone = TIMEZONE.UNKNOW;
            parsed.print = false;
            parsed.preview = false;
            parsed.mail = null;
            parsed.mailSubject = "";
            parsed.xlOut = false;
            parsed.title = null;
            parsed.landscape = false;
            parsed.suppresHead = false;
            parsed.printFrom = 0;
            parsed.printTo = 0;
            parsed.startDateStr = null;
            parsed.promptForArguments = false;

            for (int i = 2; i < args.Count; i++)
            {
                string argUpper = args[i].ToUpper();
                string arg = args[i];
                try
                {
                    // Substring offsets equal each key's length, for example 10 for WEEKSTART= and
                    // PRINTFROM=. WEEKSTART takes the numeric DayOfWeek value, 0 for Sunday
                    // through 6 for Saturday. A non-numeric value for WEEKSTART, PRINTFROM or
                    // PRINTTO is caught below and reported.
                    if (argUpper.StartsWith("FMT="))
                        parsed.repFmtName = arg.Substring(4);
                    else if (argUpper.StartsWith("SD="))
                        parsed.startDate = parseDateTime(arg.Substring(3), out parsed.startDateStr);
                    else if (argUpper.StartsWith("WEEKSTART="))
                        parsed.firstWeekDay = (DayOfWeek)int.Parse(arg.Substring(10));
                    else if (argUpper.StartsWith("MAIL="))
                        parsed.mail = arg.Substring(5);
                    else if (argUpper.StartsWith("SUBJECT="))
                        parsed.mailSubject = arg.Substring(8);
                    else if (argUpper.StartsWith("TITLE="))
                        parsed.title = arg.Substring(6);
                    else if (argUpper.StartsWith("PRINTFROM="))
                        parsed.printFrom = int.Parse(arg.Substring(10));
                    else if (argUpper.StartsWith("PRINTTO="))
                        parsed.printTo = int.Parse(arg.Substring(8));
                    else if (argUpper.StartsWith("PRINTER="))
                        parsed.printerName = arg.Substring(8);
                    else if (argUpper.StartsWith("TYPE="))
                        switch (argUpper.Substring(5))
                        {
                            // TYPE= values are compared upper-cased, so type=week works; a value
                            // matching none of these cases is ignored without a report and leaves
                            // repType unchanged.
                            case "DAY":
                                parsed.repType = STDREPORTTYPE.DAY;
                                break;
                            case "WEEK":
                                parsed.repType = STDREPORTTYPE.WEEK;
                                break;
                            case "MONTH":
                                parsed.repType = STDREPORTTYPE.MONTH;
                                break;
                            case "QUARTER":
                                parsed.repType = STDREPORTTYPE.QUARTER;
                                break;
                            case "YEAR":
                                parsed.repType = STDREPORTTYPE.YEAR;
                                break;
                        }
                    else
                        switch (argUpper)
                        {
                            // Remaining tokens must equal one of these flags exactly, ignoring
                            // case; -EXCEL here sets xlOut.
                            case "-LOCAL":
                                parsed.zone = TIMEZONE.LOCAL;
                                break;
                            case "-UTC":
                                parsed.zone = TIMEZONE.UTC;
                                break;
                            case "-PRINT":
                                parsed.print = true;
                                break;
                            case "-PREVIEW":
                                parsed.preview = true;
                                break;
                            case "-EXCEL":
                                parsed.xlOut = true;
                                break;
                            case "-OVERVIEW":
                                parsed.overview = true;
                                break;
                            case "-DETAIL":
                                parsed.detail = true;
                                break;
                            case "-LANDSCAPE":
                                parsed.landscape = true;
                                break;
                            case "-SUPRHEAD":
                                parsed.suppresHead = true;
                                break;
                            case "-PROMPTARGS":
                                parsed.promptForArguments = true;
                                break;
                            // An unknown flag is reported, and parsing moves on to the next token.
                            default:
                                parseError(i, arg);
                                break;
                        }
                }
                catch
                {
                    // The token is reported and its field keeps the default set above.
                    parseError(i, arg);
                }
            }
            // With neither view chosen, the overview is used, so a bare STD line still produces a
            // report view.
            if (parsed.overview == false && parsed.detail == false)
                parsed.overview = true;
            // With no print, preview or Excel output and no MAIL= address, preview is switched on.
            // A MAIL= address counts as output here, unlike -MAIL for RMS.
            if (parsed.preview == false && parsed.print == false && parsed.xlOut == false && parsed.mail == null)
                parsed.preview = true;
            res = checkSTDargs(parsed);
            return res;
        }

        /// <summary>
        /// Requires a non-blank format name and a page range where printFrom is not above printTo.
        /// Both default to 0, so giving only PRINTFROM=3 fails because 3 &gt; 0. All failures go
        /// into the same message.
        /// </summary>
        private bool checkSTDargs(STDCMD parsed)
        {
            bool res = true;
            string msg = "";
            if (parsed.repFmtName == null || parsed.repFmtName.Trim().Length == 0)
                msg += String.Format("- {0}\n", Resources.IDS_ERR_STDFMTMISSING);
            if (parsed.overview == false && parsed.detail == false)
                parsed.overview = true;
            if (parsed.preview == false && parsed.print == false && parsed.xlOut == false && parsed.mail == null)
                msg += String.Format("- {0}\n", Resources.IDS_ERR_STDOUTPUT);
            if (parsed.printFrom > parsed.printTo)
                msg += String.Format("- {0}\n", Resources.IDS_ERR_PRINTPAGES);
            // As for RMS, the STD argument help is appended, the message is shown unless silent,
            // and false is returned.
            if (msg.Length > 0)
            {
                msg += String.Format("\n\n{0}\n\n", Resources.IDS_ARGUMENTS);
                msg += String.Format("{0}\n", Resources.IDS_ARG_FMT);
                msg += String.Format("{0}\n", Resources.IDS_ARG_SD);
                msg += String.Format("{0}\n", Resources.IDS_ARG_WEEKST);
                msg += String.Format("{0}\n", Resources.IDS_ARG_MAIL);
                msg += String.Format("{0}\n", Resources.IDS_ARG_TITLE);
                msg += String.Format("{0}\n", Resources.IDS_ARG_PRFROM);
                msg += String.Format("{0}\n", Resources.IDS_ARG_PRTO);
                msg += String.Format("{0}\n", Resources.IDS_ARG_PRINTER);
                msg += String.Format("{0}\n", Resources.IDS_ARG_PERTYPE);
                msg += String.Format("{0}\n", Resources.IDS_ARG_LOCAL);
                msg += String.Format("{0}\n", Resources.IDS_ARG_UTC);
                msg += String.Format("{0}\n", Resources.IDS_ARG_PRINT);
                msg += String.Format("{0}\n", Resources.IDS_ARG_PREVIEW);
                msg += String.Format("{0}\n", Resources.IDS_ARG_EXCEL);
                msg += String.Format("{0}\n", Resources.IDS_ARG_OVERVIEW);
                msg += String.Format("{0}\n", Resources.IDS_ARG_DETAIL);
                msg += String.Format("{0}\n", Resources.IDS_ARG_LANDSCAPE);
                msg += String.Format("{0}\n", Resources.IDS_ARG_SUPRHEAD);
                if (silent == false)
                    MessageBox.Show(msg, Resources.IDS_CAPTION_RMS, MessageBoxButtons.OK, MessageBoxIcon.Error);
                res = false;
            }
            return res;
        }
        /// <summary>
        /// Like formatRMSarguments, fields are written in a fixed order, with the date as
        /// zero-padded year-month-day or the stored $ text. Mail, subject, title, page numbers and
        /// printer appear only when set.
        /// </summary>
        private string formatSTDarguments(STDCMD strct)
        {
            string args = "";
            args += String.Format("FMT='{0}' ", strct.repFmtName);
            if (!IGSSTIME.isZeroIGSSTime(strct.startDate))
            {
                DateTime date = (DateTime)strct.startDate;
                args += String.Format("SD={0:d4}-{1:d2}-{2:d2} ", date.Year, date.Month, date.Day);
            }
            else if(strct.startDateStr != null && strct.startDateStr.Length > 0)
                args += String.Format("SD={0} ", strct.startDateStr);
            if (strct.mail != null && strct.mail.Length > 0)
                args += String.Format("MAIL='{0}' ", strct.mail);
            if (strct.mailSubject.Length > 0)
                args += String.Format("SUBJECT='{0}' ", strct.mailSubject);
            if (strct.title != null && strct.title.Length > 0)
                args += String.Format("TITLE='{0}' ", strct.title);
            if (strct.printFrom > 0)
                args += String.Format("PRINTFROM={0} ", strct.printFrom);
            if (strct.printTo > 0)
                args += String.Format("PRINTTO={0} ", strct.printTo);
            if (strct.printerName != null && strct.printerName.Length > 0)
                args += String.Format("PRINTER='{0}' ", strct.printerName);
            switch (strct.repType)
            {
                case STDREPORTTYPE.DAY:
                    args += "TYPE=DAY ";
                    break;
                case STDREPORTTYPE.WEEK:
                    // WEEKSTART is written only for weekly reports, as its DayOfWeek number, so a
                    // week start given with any other type is not written back.
                    args += String.Format("TYPE=WEEK WEEKSTART={0} ", (int)strct.firstWeekDay);
                    break;
                case STDREPORTTYPE.MONTH:
                    args += "TYPE=MONTH ";
                    break;
                case STDREPORTTYPE.QUARTER:
                    args += "TYPE=QUARTER ";
                    break;
                case STDREPORTTYPE.YEAR:
                    args += "TYPE=YEAR ";
                    break;
            }
            if (strct.zone == TIMEZONE.LOCAL)
                args += "-LOCAL ";
            if (strct.zone == TIMEZONE.UTC)
                args += "-UTC ";
            if (strct.print)
                args += "-PRINT ";
            if (strct.preview)
                args += "-PREVIEW ";
            if (strct.xlOut)
                args += "-EXCEL ";
            if (strct.overview)
                args += "-OVERVIEW ";
            if (strct.detail)
                args += "-DETAIL ";
            if (strct.landscape)
                args += "-LANDSCAPE ";
            if (strct.suppresHead)
                args += "-SUPRHEAD ";

            return args;
        }
        /// <summary>
        /// Walks tokens from index 2, and the last recognised command flag wins. Matching is by
        /// prefix, so a flag may carry trailing text, and tokens that match nothing are ignored
        /// without a report. filePath and repFmtName start empty rather than null, because
        /// formatDBarguments reads their Length directly.
        /// </summary>
        private bool parseDBarguments(List<string> args, out DBCMD parsed)
        {
            parsed = new DBCMD();
            parsed.cmd = DBCMDTYPE.UNKNOWN;
            parsed.filePath = "";
            parsed.repFmtName = "";
            for (int i = 2; i < args.Count; i++)
            {
                string argUpper = args[i].ToUpper();
                string arg = args[i];
                try
                {
                    // -RMSIMPORT is tested on its own; when it matches, no later test in the chain
                    // below matches, so the command stays IMPORTRMS.
                    if(argUpper.StartsWith("-RMSIMPORT"))
                        parsed.cmd = DBCMDTYPE.IMPORTRMS;
                    if(argUpper.StartsWith("-RMSUPDATE"))
                        parsed.cmd = DBCMDTYPE.UPDATERMS;
                    else if(argUpper.StartsWith("-RMSEXPORT"))
                        parsed.cmd = DBCMDTYPE.EXPORTRMS;
                    else if(argUpper.StartsWith("-CLEARSTDRMS"))
                        parsed.cmd = DBCMDTYPE.CLEARSTDRMS;
                    else if(argUpper.StartsWith("-REGISTER"))
                        parsed.cmd = DBCMDTYPE.REGISTER;
                    else if(argUpper.StartsWith("FMT="))
                        parsed.repFmtName = arg.Substring(4);
                    else if(argUpper.StartsWith("FILE="))
                        parsed.filePath = arg.Substring(5);
                }
                catch
                {
                    parseError(i, arg);
                }
            }
            // The result depends only on checkDBargs.
            return checkDBargs(parsed);
        }

        /// <summary>
        /// Import and register need FILE=, clear needs FMT=, and export and update need both; no
        /// command flag at all is an error. Lengths are checked without trimming, unlike the RMS
        /// and STD checks.
        /// </summary>
        private bool checkDBargs(DBCMD parsed)
        {
            bool res = true;
            string msg = "";
            switch (parsed.cmd)
            {
                case DBCMDTYPE.IMPORTRMS:
                case DBCMDTYPE.REGISTER:
                    if (parsed.filePath == null || parsed.filePath.Length == 0)
                        msg += String.Format("- {0}\n", Resources.IDS_ERR_FILEMISS);
                    break;
                case DBCMDTYPE.CLEARSTDRMS:
                    if (parsed.repFmtName == null || parsed.repFmtName.Length == 0)
                        msg += String.Format("- {0}\n", Resources.IDS_ERR_FMTMISS);
                    break;
                case DBCMDTYPE.EXPORTRMS:
                case DBCMDTYPE.UPDATERMS:
                    if (parsed.filePath == null || parsed.filePath.Length == 0 ||
                        parsed.repFmtName == null || parsed.repFmtName.Length == 0)
                        msg += String.Format("- {0}\n", Resources.IDS_ERR_FILEFMTMISS);
                    break;
                case DBCMDTYPE.UNKNOWN:
                    msg += String.Format("- {0}\n", Resources.IDS_ERR_UNKNOWNARG);
                    break;
            }
            // Appends the DB argument help, shows it unless silent and returns false.
            if (msg.Length > 0)
            {
                msg += String.Format("\n\n{0}\n\n", Resources.IDS_ARGUMENTS);
                msg += String.Format("{0}\n", Resources.IDS_ARG_RMSIMPORT);
                msg += String.Format("{0}\n", Resources.IDS_ARG_RMSUPDATE);
                msg += String.Format("{0}\n", Resources.IDS_ARG_RMSEXPORT);
                msg += String.Format("{0}\n", Resources.IDS_ARG_CLEARSTD);
                msg += String.Format("{0}\n", Resources.IDS_ARG_REGISTER);
                msg += String.Format("{0}\n", Resources.IDS_ARG_DBFMT);
                msg += String.Format("{0}\n", Resources.IDS_ARG_FILE);
                if (silent == false)
                    MessageBox.Show(msg, Resources.IDS_CAPTION_RMS, MessageBoxButtons.OK, MessageBoxIcon.Error);
                res = false;
            }
            return res;
        }

        /// <summary>
        /// Writes the command flag first, then FMT= and FILE= quoted when non-empty; UNKNOWN writes
        /// no flag.
        /// </summary>
        private string formatDBarguments(DBCMD strct)
        {
            string args = "";
            switch (strct.cmd)
            {
                case DBCMDTYPE.IMPORTRMS:
                    args += "-RMSIMPORT ";
                    break;
                case DBCMDTYPE.UPDATERMS:
                    args += "-RMSUPDATE ";
                    break;
                case DBCMDTYPE.EXPORTRMS:
                    args += "-RMSEXPORT ";
                    break;
                case DBCMDTYPE.CLEARSTDRMS:
                    // A trailing space is written here, so a following FMT= stays a separate
                    // token.
                    args += "-CLEARSTDRMS ";
                    break;
                case DBCMDTYPE.REGISTER:
                    args += "-REGISTER ";
                    break;
            }
            if (strct.repFmtName.Length > 0)
                args += String.Format("FMT='{0}' ", strct.repFmtName);
            if (strct.filePath.Length > 0)
                args += String.Format("FILE='{0}' ", strct.filePath);
            return args;
        }
        /// <summary>
        /// Trims the value, then either keeps $-prefixed text in unparsed with a zero time, or
        /// parses it with DateTime.Parse under the current culture and converts the result to
        /// IGSSTIME. The format methods write that kept text back whenever the time field is zero.
        /// </summary>
        private IGSSTIME parseDateTime(string str, out string unparsed)
        {
            IGSSTIME val = IGSSTIME.zeroIGSSTime();
            unparsed = null;
            str = str.Trim();
            // An empty value makes str[0] throw, and a non-date makes DateTime.Parse throw; the
            // calling parser catches both and reports the token.
            if (str[0] == '$')
                unparsed = str;
            else
                val = (IGSSTIME)DateTime.Parse(str);
            return val;
        }
        /// <summary>
        /// argNo is the token index, counting the first token as 0, so the first argument after the
        /// type is reported as 2. It only shows a message: the caller continues and the result is
        /// unchanged.
        /// </summary>
        private void parseError(int argNo, string arg)
        {
            string err = String.Format(Resources.IDS_ERR_ARGERR, argNo, arg);
            if (silent == false)
                MessageBox.Show(err, Resources.IDS_CAPTION_RMS, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Public so callers can show the same list of valid types; it only displays, logs nothing,
        /// and does nothing when silent.
        /// </summary>
        public void reportTypeErr()
        {
            if (silent == false)
            {
                string str = String.Format("{0}\n\n{1}\n{2}\n{3}\n{4}\n{5}",
                    Resources.IDS_ERR_NOREPTYPE1,
                    Resources.IDS_ERR_NOREPTYPE2,
                    Resources.IDS_ERR_NOREPTYPE_RMS,
                    Resources.IDS_ERR_NOREPTYPE_STD,
                    Resources.IDS_ERR_NOREPTYPE_DB,
                    Resources.IDS_ERR_NOREPTYPE_UI);
                MessageBox.Show(str, Resources.IDS_CAPTION_RMS, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
