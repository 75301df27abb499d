/*
 * Declares the shared numeric codes and the interop layouts for messages exchanged with native
 * code, plus three P/Invoke entry points into igsseut9.dll. An IGSS_MESSAGE pairs a fixed
 * IGSSMSG_HEAD, whose opcode is an IGSSMSGTYPES value, with a command union, and a PACKET pairs a
 * PACKETHEADER with a packet union in the same way. The sequential structs use Pack=4, so no field
 * is aligned to more than four bytes, and reordering fields shifts every later offset. Many enums
 * give several names to one value, so comparisons work on the number, not the name.
 */
using System;
using System.Runtime.InteropServices;

namespace IGSS
{
	/// <summary>
	/// Only two distinct values exist, MINIMAL = 0 and FULL = 1. Every other name is an alias, so
	/// Enum.ToString on 0 may return any of the five names that share it, and a switch cannot list
	/// two aliases of one value as separate cases.
	/// </summary>
	public enum MINIDUMP_DETAILS {
		MINIMAL, FULL,
		NONE = MINIMAL, none = MINIMAL, MINIDUMP_NORMAL = MINIMAL, APPTHREADEXCEPTION = MINIMAL, MINIDUMP_FULL = FULL };
                
	/// <summary>
	/// Members are single bits from 0x0001 to 0x0400, to be combined with | and tested with &amp;;
	/// for example IDCOK | IWINAPP = 0x0101. There is no zero member, so an empty set prints as 0.
	/// </summary>
	[Flags]
	public enum INITIALISED
	{
		IDCOK = 0x0001,
		IUSER = 0x0002,
		IREPCB = 0x0004,
		IETOD = 0x0008,
		IWAHI = 0x0010,
		ICONOK = 0x0020,
		IMASUSER = 0x0040,
		IDCOPOK = 0x0080,
		IWINAPP = 0x0100,
		IDDCTRM = 0x0200,
		SUPPRESSDUAL = 0x0400,
		/// <summary>
		/// INI_ISTART is bit 0 itself, so any value holding IDCOK also tests true for INI_ISTART.
		/// </summary>
		INI_ISTART = IDCOK
	}

	/// <summary>
	/// Values run implicitly from NA = 0 to ZOMBIEDC = 13, so a default or zeroed field reads as
	/// NA, and inserting a member renumbers everything after it.
	/// </summary>
	public enum IGSSINFO
	{
		NA,
		OK,
		FAILEDSTART,
		TIMEOUTLOAD,
		TIMEOUTINIT,
		TIMEOUTACT,
		TIMEOUTTERM,
		ABENDED,
		FAILEDCLOSE,
		FAILEDSHUTDOWN,
		FAILEDLOADCONF,
		SUSPENDED,
		QUERYRESTART,
		ZOMBIEDC
	}

	public enum FACILITYTYPE
	{
        APPLICATION = 0,
        SUBSYSTEM = 1,
        DRIVER = 2,
        FACILITYAPPL = APPLICATION, FACILITYSUBSYS = SUBSYSTEM,
        /// <summary>
        /// ALL and EVENT_ONLY are aliases of 0 and 1, so at run time they cannot be told apart from
        /// APPLICATION and SUBSYSTEM.
        /// </summary>
        ALL = APPLICATION, EVENT_ONLY = SUBSYSTEM
	}

	/// <summary>
	/// Values fall into three bands, 1–23, 257–270 and 513–602. In hex these are 0x001–0x017,
	/// 0x101–0x10E and 0x201–0x25A, and MAXFACILITY = 767 (0x2FF) sits at the top of the third
	/// band. The names after ANALYZER are aliases with no value of their own.
	/// </summary>
	public enum FACILITY
	{
		NONE = 0,

		MASTER = 1,
		_7TDRV  = 2,
		DC = 3,
		DDE = 4,
		OPC = 5,
		GENHDM = 6,
		CHELM = 7,
		RUN = 8,
		DEF = 9,
		REPORTS = 10,
		ALARM = 11,
		WINPAGER = 12,
		DATASERVER = 13,
		DASHBOARD = 14,
		AUDITTRAIL = 15,
		MAINTENANCE = 16,
		IGSS = 17,
		NOTIFIER =18,
		JOBSCHEDULER = 19,
		OPCSERVER = 20,
		SYNCSERVER = 21,
		DUMPCLIENT = 22,
		ANALYZER = 23,
		ALARMPLUS = MAINTENANCE,
		ANALOG_ALARM = ALARM,
		COM = DASHBOARD,
		IGSSDASHBOARD = DASHBOARD,
		CONTROLBUILDER = DASHBOARD,
		GLOBAL_LIMIT = NONE,
		/// <summary>
		/// C# allows this forward reference, so IGSSGLOBAL takes GENERAL's value 257 even though it
		/// is declared first.
		/// </summary>
		IGSSGLOBAL = GENERAL,

		GENERAL = 257,
		ACCCTRL = 258,
		SHMEMMGR = 259,
		UTIL = 260,
		ALMAPI = 261,
		APMSGW = 262,
		POLLED = 263,
		I2DL = 264,
		DCM = 265,
		_7TSERIAL = 266,
		_7TMODEM = 267,
		DIALUP = 268,
		TAPILIB = 269,
		SICOS = 270,

		DEMODRV = 513,
		_7T3964R = 514,
		_7TS3964R = 515,
		_7TH1 = 516,
		_7TSH1 = 517,
		_7TL2FDL = 518,
		_7TSL2 = 519,
		_7TS7 = 520,
		_7TTEX = 521,
		_7TTP6 = 522,
		_7TABB = 523,
		_7TB19 = 524,
		_7TCML = 525,
		_7TSBUS = 526,
		_7TSQD = 527,
		_7TIZU = 528,
		_7TOMR = 529,
		_7TAS511 = 530,
		_7TXWAY = 531,
		_7TMOD = 532,
		_7TMIT = 533,
		_7TMITTCP = 534,
		_7TUNI = 535,
		_7TL2FMS = 536,
		_7TAB = 537,
		_7TSMAX = 538,
		_7TSAI = 539,
		_7TS7HMI = 540,
		_7TFT2000 = 541,
		_7TDUP = 542,
		_7TSAT = 543,
		_7TCMM = 544,
		_7TPS4 = 545,
		_7TTCP = 546,
		_7T1301 = 547,
		_7TPNET = 548,
		_7TS7TS = 549,
		_7TFPC = 550,
		AI800 = 551,
		_7TRCOM = 552,
		_7TKYO = 553,
		_7TOPC = 554,
		_7TUNI32 = 555,
		_7TIO32 = 556,
		_7TS7PCA = 557,
		_7TNLOG = 558,
		_7TGLOG = 559,
		_7TODBC = 560,
		_7TSML = 561,
		_7TLEGO = 562,
		_7TVIPA = 563,
		_7TFGW = 564,
		_7TSS7 = 565,
		_7TMJKTCP = 566,
		_7TSTW32 = 567,
		_7TSTW322 = 568,
		_7TXML = 569,
		_7TS7PPI = 570,
		_7TSQL = 571,
		_7TSYMAX = 572,
		_7TNLINK = 573,
		_7TFWT = 574,
		_7TTELE = 575,
		_7TMODTCP = 576,
		_7TTP5 = 577,
		_7TDHFILE = 578,
		_7TTCOMM = 579,
		_7TTCOMMTCP = 580,
		_7TACOM = 581,
		_7TGESNP = 582,
		_7TUNI32ECOMC = 583,
		_7TS7TCP = 584,
		_7TUNI1 = 585,
		_7TUNI2 = 586,
		_7TCMLTCP = 587,
		_7TMODEXT = 588,
		_7TELCOM = 589,
		_7TS7TSA = 590,
		_7TMELSQ = 591,
		_7TFUJI = 592,
		_7TMODGPRS = 593,
		_7TMELFX = 594,
		_7TSMS = 595,
		_7TIHC = 596,
		_7TS7USB = 598,
		_7TABSLC = 599,
		_7TOPCUA = 600,
		_7TMITETH = 601,
		_7TSNMP = 602,

		MAXFACILITY = 767
	}
    
    /// <summary>
    /// Pack=4 caps alignment at four bytes, so tstamp starts at the next four-byte boundary after
    /// drv_id rather than at an eight-byte one.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=4)]
    public struct PACKETHEADER
    {
        public UInt32 	wlen ;
        public PACKETTYPE 	type ;
        public DRVID 	drv_id;
        public UInt64	tstamp;
        public UInt32	IgssQuality ;
    }

    /// <summary>
    /// With Pack=4 the offsets are wlen 0, _swSpare 2, opcode 4 (an int-sized enum), tstamp 8 and
    /// source 16. Where dest and the later fields fall depends on the size of APPL_ADR.
    /// </summary>
    [StructLayout(LayoutKind.Sequential,  Pack = 4)]
    public struct IGSSMSG_HEAD
    {
        public Int16		wlen;
        public Int16		_swSpare;
        public IGSSMSGTYPES	opcode;
        public UInt64			tstamp;	
        public  APPL_ADR	source;
        public  APPL_ADR	dest;	
        public  Int32		stat_opt;
        public  Int32		rec_cnt;	
    }

    /// <summary>
    /// The header sits at offset 0, so a pointer to an IGSS_MESSAGE is also a pointer to its
    /// IGSSMSG_HEAD.
    /// </summary>
    [StructLayout(LayoutKind.Sequential,  Pack = 4)]
    public struct IGSS_MESSAGE
    {
        public IGSSMSG_HEAD		header;
        public CMD_UNION	u;
    }

    /// <summary>
    /// The IGSS Applications
    /// </summary>
    public enum IGSSAPPID
    {
        /// <summary>
        /// FIRST and LAST pairs mark inclusive ranges: drivers 3–10, core 11–17, applications
        /// 18–26, hidden 27–34 and user programs 36–49. A range test is therefore id &gt;=
        /// FIRSTCORE &amp;&amp; id &lt;= LASTCORE. Each bound shares its value with a real
        /// application; for example, DC and FIRSTCORE are both 11.
        /// </summary>
        UNDEFINED = 0,
        SETPORTS = 1,
        DRIVER = 2,
        FIRSTDRIVER = 3,
        LASTDRIVER = 10,
        FIRSTCORE = 11,
        DC = 11,
        GENHDM = 12,
        DATASERVER = 13,
        ODBCSERVER = 14,
        VBAEXEC = 15,
        SYNCSERVER = 16,
        OPC = 17,
        LASTCORE = 17,
        FIRSTAPP = 18,
        RUN = 18,
        ALARM = 19,
        DASHBOARD = 20,
        AUDITTRAIL = 21,
        JOBSCH = 22,
        MNT = 23,
        MRE = 24,
        AMS = 25,
        WINPAGER = 26,
        LASTAPP = 26,
        FIRSTHIDDEN = 27,
        DEF = 27,
        DRVSETUP = 28,
        USERADM = 29,
        SYMBOLEDIT = 30,
        _7TDRVMGR = 31,
        IGSS = 32,
        MASTER = 33,
        BROADCAST = 34,
        LASTHIDDEN = 34,
        /// <summary>
        /// USERPROG = 35 lies between LASTHIDDEN (34) and FIRSTUSERPROG (36), so it falls in none
        /// of the ranges.
        /// </summary>
        USERPROG = 35,
        FIRSTUSERPROG = 36,
        LASTUSERPROG = 49,
        /// <summary>
        /// MAXAPPIDS equals LASTUSERPROG, so an array indexed directly by id would need 50 slots to
        /// reach 49.
        /// </summary>
        MAXAPPIDS = 49,

        // The same applications under the names the programs use.
        APPLICATION_FIRST_DRIVER = FIRSTDRIVER, APPLICATION_LAST_DRIVER = LASTDRIVER,
        APPLICATION_FIRST_CORE = FIRSTCORE, APPLICATION_LAST_CORE = LASTCORE,
        APPLICATION_FIRST_APPLICATION = FIRSTAPP, APPLICATION_LAST_APPLICATION = LASTAPP,
        APPLICATION_FIRST_USER = FIRSTUSERPROG, APPLICATION_LAST_USER = LASTUSERPROG,
        IGSSLoggingID = GENHDM, IGSSIndividualLog24ID = GENHDM,
        ODBC_SERVER = ODBCSERVER, AP_ODBCCFG = ODBCSERVER,
        AP_SUPERVISE = RUN, SUPERVISE = RUN, RUNTIME = RUN, IGSSSYS = RUN, MIMIC = RUN,
        MIMIC_VIEWER = IGSS,
        AP_ALARM = ALARM,
        AP_DASHBOARD = DASHBOARD, IAT_APP_DASHBOARD = DASHBOARD,
        AP_AUDITTRAIL = AUDITTRAIL, AUDIT_TRAIL = AUDITTRAIL,
        AP_JOBSCHEDULER = JOBSCH, JOB_SCHEDULE = JOBSCH,
        AP_MAINTENANCE = MNT, MAINTENANCE = MNT, IGSSAPPID_MAINTENANCE = MNT,
        AP_REPORTEDITOR = MRE,
        AP_NOTIFY = AMS, NOTIFIER = AMS, APPID_NOTIFIER = AMS, IGSSEVALCID = AMS, IGSS_ALARM_MANAGEMENT_APP_ID = AMS,
        AP_WINPAGER = WINPAGER, WINPAGERX = WINPAGER,
        AP_CONFIGURATION = DEF, SYSCON = DEF, AP_CSE = DEF,
        AP_ACCESS = USERADM, USER_ADMIN = USERADM,
        WEBSYM_EDIT = SYMBOLEDIT,
        AP_BROADCAST = BROADCAST,
        /// <summary>
        /// WEBSERVER is computed as 36 + 1 = 37, the second user-program slot.
        /// </summary>
        WEBDEF = FIRSTUSERPROG, WEBSERVER = FIRSTUSERPROG + 1
    }

    /// <summary>
    /// A member without an explicit value is one more than the member before it, so declaration
    /// order fixes the opcode numbers. NO_OPCODE through OP_dc_hist_rsp are 0–19. Moving or
    /// inserting a line changes every implicit number that follows it.
    /// </summary>
    public enum IGSSMSGTYPES
    {
        NO_OPCODE,
        OP_login_cmd,
        OP_logout_cmd,
        OP_cellstatus_req,
        OP_cellcontrol_req,
        OP_hist_req,
        OP_atomchg_req,
        OP_almchg_req,
        OP_syncelm_req,
        OP_syncalm_req,
        OP_report_req,
        OP_opcontrol_rsp,
        OP_opstatus_rsp,
        OP_anote_req,
        OP_anoteupd_req,
        OP_ap_chin_cmd,
        OP_show_alert_cmd,
        OP_show_dialog_cmd,
        OP_logon_rsp,
        OP_dc_hist_rsp,
        OP_ap_control_cmd = 88,
        OP_ap_status_rsp = 97,
        OP_ConfigChanged = 43,
        OP_upload_req = 35,
        OP_sw_subscribe_req = 98,

        AP_mnt_pbm_req = 41,

        /// <summary>
        /// This run goes from DC_control_cmd = 20 up to DC_anoteupd_rsp = 34, which leaves 35 for
        /// OP_upload_req and 36 for DC_upload_rsp.
        /// </summary>
        DC_control_cmd = 20,
        DC_atomchg_cmd,
        DC_almchg_cmd,
        DC_report_cmd,
        DC_opstatus_req,
        DC_login_rsp,
        DC_logout_rsp,
        DC_cellstatus_rsp,
        DC_cellcontrol_rsp,
        DC_hist_rsp,
        DC_syncelm_rsp,
        DC_syncalm_rsp,
        DC_report_rsp,
        DC_anote_rsp,
        DC_anoteupd_rsp,
        DC_upload_rsp = 36,
        DC_mnt_pbm_rsp = 42,
        DC_SysResetReq = 44,

        SH_report_rsp = 40,

        SW_copy_file_rsp = 60,
        SW_send_file_rsp,
        SW_sync_req,
        SW_gettime_cmd,
        SW_gettime_rsp,
        SW_sync_rsp,
        SW_dc_copy_req = 38,
        SW_op_copy_rsp = 39,

        SN_error_cmd = 80,
        SN_terminate_cmd,
        SN_heartbeat_cmd,
        OP_server_test_cmd,
        SN_server_test_ok,
        SN_LANBInUse,

        AP_show_alert_rsp = 89,
        AP_logon_cmd=90,
        AP_logout_cmd,
        AP_op_control_cmd,
        AP_op_chout_cmd,
        AP_dc_report_req,
        AP_dc_hist_req,
        AP_op_status_req,
        AP_dc_sendtime_req = 37,
        SW_op_subscribe_rsp = 99,

        AP_op_terminate_cmd = 79,
        DC_error_cmd = 100,
        DO_copy_file_cmd = 101,
        DO_send_file_cmd,

        DO_elm_datamngt_cmd = 121,

        DB_atomchg_req = 110,
        DB_almchg_req,

        AP_almack_req = 120,

        AP_syncdef_req = 125,
        DC_syncdef_rsp,

        DO_heartbeat_req = 130,
        SW_heartbeat_rsp,

        /// <summary>
        /// AP_dc_recipe_cmd = 142 starts a run that reaches DC_scansubscr_cmd = 150.
        /// DC_scancompl_cmd is pinned to 127, and DC_scanupdate_cmd = 151 restarts the count
        /// through TCP_event_cmd = 155.
        /// </summary>
        AP_dc_recipe_cmd = 142,
        DC_ap_recipe_rsp,
        AP_dc_regchg_req,
        DC_ap_regchg_rsp,
        AP_dc_filesize_req,
        DC_ap_filesize_rsp,
        AP_dc_bcldelta_cmd,
        DC_ap_bcldelta_rsp,
        DC_scansubscr_cmd,
        DC_scancompl_cmd = 127,
        DC_scanupdate_cmd = 151,
        DC_scancancel_cmd,
        DC_scan_cmd,
        DL_data_cmd,
        TCP_event_cmd,

        REMI2_alarm_req = 128,
        REMI2_alarm_ind = 129,
        REMI2_sync_rsp = 103,
        REMI2_sync_ind = 104,
        AB_go_active = 105,
        AB_go_passive = 106,
        AB_ack_alarm = 107,

        I2_message = 108,
        /// <summary>
        /// SENDPACKET and STARTSTOP are aliases, so a switch that names I2_message cannot also name
        /// SENDPACKET.
        /// </summary>
        SENDPACKET = I2_message,

        StopDCA     = 109,
        STARTSTOP   = StopDCA,
        StartDCA    = 112,
		ConfigLoaded   = 113,
		OnlineUpdate   = 114,

        SN_COMP_MSG = 156,
        DC_ap_almlog_prn_cmd = 157,
        OP_ap_event_dialog_cmd = 158,
		AP_op_event_dialog_rsp = 159,
        OP_ap_chglanguage_cmd = 160,
        OP_ap_ocfupdate_cmd = 161,
        OP_dc_alarm_inhibit_cmd = 162,
        DC_suggest_disconnect = 163,
        OP_eventDbChg_req = 164,
        DC_eventDbChg_req = 165
    }

    /// <summary>
    /// Explicit layout puts both fields at offset 0, so addrlst and time overlap. Writing one
    /// overwrites the other's leading bytes, and reading the other reinterprets those same bytes.
    /// </summary>
    [StructLayout(LayoutKind.Explicit,  Pack=4)]
    public struct MISCELUNION
    {
        [FieldOffset(0)]
        public ADDRLST	addrlst;
        [FieldOffset(0)]
        public UInt64			time;
    }

    /// <summary>
    /// The four single bytes are laid out in order, which puts node at offset 3 of a four-byte
    /// block, after the three filler bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential,  Pack = 4)]
    public struct MISCHEADER
    {
        public byte	filler1;
        public byte	filler2;
        public byte	filler3;
        public byte	node;
    }

    /// <summary>
    /// CharSet.Ansi marshals each string as a single-byte, null-terminated char*, and each bool
    /// return is marshaled as a four-byte Win32 BOOL by default. If the DLL or an export cannot be
    /// found, the call throws DllNotFoundException or EntryPointNotFoundException.
    /// </summary>
    public static class IGSSeut
    {	
        [DllImport("igsseut9.dll", CharSet=CharSet.Ansi)]	
        public static extern bool isConfigChelmRequired(string /* const char* */  fname);	
        [DllImport("igsseut9.dll", CharSet=CharSet.Ansi)]	
        public static extern  bool getElmVersion(string /* const char* */ elm_path, ref ELM_VERSION elm_version);	
        [DllImport("igsseut9.dll", CharSet=CharSet.Ansi)]	
        public static extern int getElmCount(string /* const char* */  elm_path);
    }

    /// <summary>
    /// Values run implicitly from 0 to 11. SYSTYPE_MAX = 11 comes last, so it equals the count of
    /// the eleven types before it.
    /// </summary>
    public enum O_ST
    {
        SPECIAL,
        STANDARD,
        EXTENDED,
        DEFINITION,
        EXTDEFIN,
        SUDIAL,
        ST_EXTSUDIAL,
        ST_LIGHT,
        ST_RESERVED1,
        ST_RESERVED2,
        RESERVED3,
        SYSTYPE_MAX
    }

    public enum O_SALE
    {
        DEVELOPMENT,
        STANDBY,
        RUNTIME,
        SCHOOL,
        DUALIZED,
        PROMO
    }

    public enum O_LOCK
    {
        HARDLOCK,
        SOFTLOCK,
        DEMOLOCK
    }

    public enum INLOGM
    {
        NONE,
        ALLCHG,
        DEADBAND_1,
        DEADBAND_2,
        DEADBAND_3,
        DEADBAND_4,
        ALLVALUES
    }

    /// <summary>
    /// The first five modules take 0–4, EXTMODULE_MAX = 127 closes that band, and DEF = 128 starts
    /// a second run through SALM = 135, with MODULE_MAX = 255 on top, so every value fits in one
    /// byte. MNOTIFIER (135) and MWEBDEF (3) are aliases.
    /// </summary>
    public enum O_MOD
    {
        WINPAGER,
        ERW,
        SQL,
        WAP,
        VBA,
        EXTMODULE_MAX = 127,
        DEF = 128,
        RUN,
        LOG,
        MRE,
        RH,
        DC,
        MNT,
        SALM,
        MODULE_MAX = 255,
        MNOTIFIER = SALM,
        MWEBDEF = WAP
    }

    /// <summary>
    /// FS_BCL repeats FS_ALOG's value 0. FS_BTFH = 6 restarts the count, giving FS_BTFD 7, FS_BTFM
    /// 8 and FS_WPRT 9, and values 2–5 have no name.
    /// </summary>
    public enum FNOS
    {
        FS_ALOG,
        FS_LOG,
        FS_BCL = FS_ALOG,
        FS_BTFH = 6,
        FS_BTFD,
        FS_BTFM,
        FS_WPRT
    }

    public enum OPCONSTATE
    {
        UNKNOWN,
        INIT,
        CONNECTING,
        CONNECTED,
        DISCONNECTING,
        DISCONNECTED
    }

    public enum OPCODE
    {
        NONE,
        RESTART_ALL_STATIONS,
        DELETE_ALL_I2RBUF,
        RESTART_THE_SERVER,
        RESTART_THE_OPER,
        RESTART_AS_SINGLEUSER
    }

    /// <summary>
    /// Levels are numbered in order from ALWAYS = 0 to DEBUGTRACE = 4, so they compare numerically;
    /// for example, VERBOSE (3) is above PARAMETER (2).
    /// </summary>
    public enum LOGLEVEL
    {
        ALWAYS,
        MAJOROPERATIONS,
        MINOROPERATIONS,
        ALLOPERATIONS,
        DEBUGTRACE,

        // The same levels under the names the programs use.
        MCLINE_ALWAYS = ALWAYS, LOG_FATAL = ALWAYS, LOG_NONE = ALWAYS, NONE = ALWAYS, IGSS_LL_0 = ALWAYS,
        DBG_0 = ALWAYS, MIN = ALWAYS, MINIMUM = ALWAYS,
        NORMAL = MAJOROPERATIONS, LOGOPER = MAJOROPERATIONS, MASTER = MAJOROPERATIONS, GSS = MAJOROPERATIONS,
        DBG_1 = MAJOROPERATIONS, DBGLEVEL_1 = MAJOROPERATIONS,
        PARAMETER = MINOROPERATIONS,
        VERBOSE = ALLOPERATIONS,
        DEBUG = DEBUGTRACE, DBG_4 = DEBUGTRACE
    }

    /// <summary>
    /// The header sits at offset 0, so a pointer to a PACKET can be read as its PACKETHEADER.
    /// Because Pack=4 caps alignment, the union follows directly after the header.
    /// </summary>
    [StructLayout(LayoutKind.Sequential,  Pack = 4)]
    public struct PACKET
    {
        public  PACKETHEADER	head;
        public  PACKETUNION 	u;
    }
}
