using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace RMS
{
    using IGSS;

    /// <summary>
    /// Members take implicit values from 0, so adding or reordering entries in any of these enums
    /// changes the numbers of every later member wherever they are stored as integers.
    /// </summary>
    /// <summary>The element kinds that the data-tag dialog names (each the ETYPE it is).</summary>
    public static class emx_like_type
    {
        public const IGSS.ETYPE itemEvent_t = IGSS.ETYPE.ANALOG, itemValue_t = IGSS.ETYPE.DIGITAL, itemLog_t = IGSS.ETYPE.STRING;
    }

    public enum TAGTYPE
    {
        /// <summary>
        /// UNKNOWN is the first member, so a default-initialized field of this enum reads as
        /// UNKNOWN.
        /// </summary>
        UNKNOWN,
        IGSSDATA,
        IGSSONLINE,
        EVENTINFO_XOFY,
        EVENTINFO_START,
        EVENTINFO_END,
        EVENTINFO_DUR,
        EXPRESSION,
        RUNTIME_STARTTIME,
        RUNTIME_STOPTIME,
        RUNTIME_TITLE1,
        RUNTIME_TITLE2,
        RUNTIME_TIT0_PATH,
        RUNTIME_TIT0_PIC,
        RUNTIME_CMDARG,
        RUNTIME_EXETIME,
        ALARM,
        ALARMNO,
        IGSS_ELMALMSTATE = ALARM,
        IGSS_ALMNOSTATE = ALARMNO
    }

    public enum REDUCTION1
    {
        UNKNOWN,
        AVG,
        MIN,
        MAX,
        SUM,
        ACT,
        DIFF,
        COUNT,
        STDEV,
        VAR,
        FIRST,
        WGTAVG,
        PREVVAL,
        CHG,
        VALUES,
        PERIOD,
        STRING,
        STR_ACT,
        STR_FIRST,
        STR_VALUES,
        MINMAXDEV,
        INTEGRAL,
        RAW,
        /// <summary>
        /// Kept apart from the dense values above so it can be tested or combined without meeting
        /// any real reduction; starting at 100 leaves room to append new reductions before it.
        /// </summary>
        ENSUREPREVIOUS = 100,
    }

    /// <summary>
    /// Reductions on the time of an entire event (event selection)
    /// </summary>
    public enum REDUCTION2
    {
        UNKNOWN,
        COUNT,
        STDEV,
        DIFF,
        SUM,
        MAX,
        MIN,
        AVG,
        ACT,
        VAR,
        VALUETIME,
        STOPTIME,
        STARTTIME,
        VALATSTART,
        VALATSTOP,
        DURATIONPER,
        DURATIONSUM,
        COUNTPER,
        NOTUSED,
        INTEGRAL,
        STRING
    }

    public enum ALMREDUCTION1
    {
        UNKNOWN,
        DURATION,
        UNACKDURATION,
        WORST,
        PRIO,
        ALNO,
        BEGTIME,
        ACKTIME,
        ENDTIME,
        TITLE,
        ACKUSER,
        OBJECTNAME
    }

    public enum ALMREDUCTION2
    {
        UNKNOWN,
        NONE,
        COUNT,
        SUM,
        MIN,
        MAX,
        AVG,
        STDDEV,
        VAR,
        MINMAXDEV,
        RAW
    }

    public enum ALMREDGROUP
    {
        UNKNOWN,
        NONE,
        ALNO,
        PRIO,
        USER,
        ELEM,
    }

    public enum DIRECTION
    {
        UNKNOWN,
        TOP2BOTTOM,
        LEFT2RIGHT
    }

    public enum IVLUNIT
    {
        UNKNOWN,
        SEC,
        MIN,
        HOUR,
        DAY,
        MONTH,
        YEAR,

        /// <summary>   
        /// Whole log file
        /// </summary> 
        ALL,
        EVENT
    }

    public enum DEFSHEETTYPE
    {
        UNKNOWN,

        /// <summary>   
        /// Event sheet
        /// </summary> 
        EVT,
        EXP,

        /// <summary>   
        /// Data sheet
        /// </summary> 
        DAT,
        VAR,

        /// <summary>   
        /// Data sheet for xml writer
        /// </summary> 
        XML
    }

    /// <summary>
    /// Physical time zone
    /// </summary>
    public enum TIMEZONE
    {
        /// <summary>
        /// The first member is the default value, so an unset zone in RMSCMD or STDCMD reads as
        /// UNKNOW, neither LOCAL nor UTC.
        /// </summary>
        UNKNOW,
        LOCAL,
        UTC,
        UNKNOWN = UNKNOW
    }

    /// <summary>
    /// Local or IP
    /// </summary>
    public enum RMSSERVERTYPE
    {
        /// <summary>
        /// This enum has no unknown member, so a default value reads as IGSS_LOCAL.
        /// </summary>
        IGSS_LOCAL,
        IGSS_FOREIGN,
        SQL_FOREIGN,
        IGSS_REMOTE = IGSS_FOREIGN,
        LOC = IGSS_LOCAL,
        OPC = IGSS_FOREIGN
    }

    /// <summary>
    /// IGSS = Log file, SQL = HDM
    /// </summary>
    public enum DATASOURCE
    {
        UNKNOWN,
        LOG,
        BCL,
        HDM_HOUR,
        HDM_DAY,
        HDM_MONTH,
        ONLINE,
        FOREIGN,
        FOREIGN_SEC,
        FOREIGN_HOUR,
        FOREIGN_DAY,
        FOREIGN_MONTH,
        FOREIGN_ONLINE,
        ELM_ALARM,
        ALNO_ALARM
    }

    /// <summary>
    /// What to import or export
    /// </summary>
    public enum DBCMDTYPE
    {
        UNKNOWN,
        IMPORTRMS,
        EXPORTRMS,
        UPDATERMS,
        CLEARSTDRMS,

        /// <summary>   
        /// In arx.xml. Only for importing 1.9 prss\rss
        /// </summary> 
        REGISTER
    }

    /// <summary>
    /// Where to get source datatype
    /// </summary>
    public enum FOREIGNDATATYPE
    {
        UNKNOWN,

        /// <summary>   
        /// _HDM_
        /// </summary> 
        HISTORICAL,
        ONLINE
    }

    public enum HTMLFMT
    {
        UNKNOWN,
        HTML,
        MHTML
    }

    /// <summary>
    /// Range of data for export
    /// </summary>
    public enum BROWSESELECTION
    {
        /// <summary>
        /// ALL is the default value, so an unset selection exports the whole range.
        /// </summary>
        ALL,
        DIGSTATEONLY
    }

    /// <summary>
    /// Used to notify the event list that a new item has been selected / deselected
    /// </summary>
    /// <param name="index">listview index</param>
    public delegate void SELECTINCHANGED(int index);

    public delegate void ITEMSELECTED(BrowseItem item);

    public enum BROWSEFIELD
    {
        NONE,
        OBJECT,
        DESCR,
        REDUCTION,
        AREA,
        TYPE,
        ALNO,
        ALTEXT
    }

    /// <summary>
    /// Flags: values are distinct powers of two, so several panes can be OR-ed into one mask, for
    /// example LOG | HOUR | ONLINE = 1 + 4 + 32 = 37.
    /// </summary>
    [Flags]
    public enum BROWSEPANE
    {
        /// <summary>
        /// No pane is zero, so an empty mask means no pane at all rather than a named member.
        /// </summary>
        LOG = 1,
        BCL = 2,
        HOUR = 4,
        DAY = 8,
        MONTH = 16,
        ONLINE = 32,
        FOREIGN = 64,
        ELM_ALM = 128,
        ALNO_ALM = 256,
        // The pane names of the event dialog's object browser.
        LOGICAL = LOG,
        CONFIG = BCL,
        CONFIGATOM = LOG,
        DATASRC = HOUR | DAY | MONTH,
        SQLSRC = FOREIGN
    }

    public enum PAGETYPE
    {
        UNKNOWN,
        SHEET,
        BOOK
    }

    public enum CMDTYPE
    {
        UNKNOWN,
        DB,
        RMS,
        STD,
        UI
    }

    /// <summary>
    /// Only the member that matches type is meant to be read; the others keep their default values.
    /// </summary>
    public struct CMDLINE
    {
        public CMDTYPE type;
        public DBCMD dbCmd;
        public RMSCMD rmsCmd;
        public STDCMD stdCmd;
    }

    public struct DBCMD
    {
        public DBCMDTYPE cmd;
        public string repFmtName;
        public string filePath;
    }

    /// <summary>
    /// A value type holding a List reference, so copies of this struct share the same args list.
    /// </summary>
    public struct RMSCMD
    {
        public string rmsTemplate;
        public IGSSTIME startDate;
        public IGSSTIME startTime;
        public IGSSTIME endDate;
        public IGSSTIME endTime;
        public int evtNo;
        public TIMEZONE zone;
        public bool print;
        public bool preview;
        public bool html;
        public bool excel;
        public bool mail;
        public string mailSubject;
        public bool readOnly;
        public List<string> args;
        public string exportPath;

        /// <summary>
        /// The raw text appears alongside the parsed IGSSTIME fields above, so both forms travel
        /// together.
        /// </summary>
        public string startDateStr;
        public string startTimeStr;
        public string endDateStr;
        public string endTimeStr;
    }

    public enum STDREPORTTYPE
    {
        UNKNOWN,
        DAY,
        WEEK,
        MONTH,
        QUARTER,
        YEAR
    }

    /// <summary>
    /// Fields left unset read as defaults: repType UNKNOWN, zone UNKNOW, firstWeekDay Sunday,
    /// printFrom and printTo zero.
    /// </summary>
    public struct STDCMD
    {
        public string repFmtName;
        public STDREPORTTYPE repType;
        public bool overview;
        public bool detail;
        public IGSSTIME startDate;
        public DayOfWeek firstWeekDay;
        public TIMEZONE zone;
        public bool print;
        public bool preview;
        public string mail;
        public string mailSubject;
        public bool xlOut;
        public string title;
        public bool landscape;
        public bool suppresHead;
        public int printFrom;
        public int printTo;
        public string printerName;
        public bool promptForArguments;

        /// <summary>
        /// The raw text appears alongside the parsed startDate.
        /// </summary>
        public string startDateStr;
    }

    /// <summary>
    /// A pair of times for one event; no ordering between the two is enforced here.
    /// </summary>
    public struct EVENTINTERVAL
    {
        public IGSSTIME startTime;
        public IGSSTIME endTime;
    }

    public struct OBJECTSELECTION
    {
        public string objName;
        public string objArea;
        public ETYPE objType;
        public string objTypeStr;
    }
}
