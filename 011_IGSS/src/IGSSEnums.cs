using System;
using System.Runtime.InteropServices;

namespace IGSS
{
	/// <summary>Severity of a logged event. The programs' spellings are aliases of the four levels.</summary>
	public enum SEVERITY
	{
		INFO = 0,
		WARNING = 1,
		ERROR = 2,
		FATAL = 3,

		Info = INFO, INFORMATION = INFO, INFORMATIONAL = INFO, MSEV_INFORM = INFO, SEV_INFO = INFO,
		SEV_INFORMATIONAL = INFO, DBG_INFO = INFO, INFO_1 = INFO, INFO_2 = INFO, LOG = INFO, NORMAL = INFO,
		Notice = INFO, STATUS = INFO, Status = INFO, DEB = INFO,
		Warning = WARNING, SEV_WARNING = WARNING, SHOW_WARNING = WARNING, MEDIUM = WARNING,
		Error = ERROR, ERR = ERROR, SEV_ERR = ERROR, SEV_2 = ERROR, DBG_ERROR = ERROR, sevERROR = ERROR,
		IGSS_SEVERITY_ERROR = ERROR, Exception = ERROR, MAJOR_ERROR = ERROR, HIGH = ERROR,
		FATALERROR = FATAL, CRITICAL = FATAL, crit = FATAL, LOG_FATAL = FATAL,
	}

	/// <summary>
	/// Names of enum values. A value has several names (the programs' spellings); its own name is
	/// the one declared first.
	/// </summary>
	internal static class EnumNames
	{
		internal static string first(Type t, object value)
		{
			foreach (System.Reflection.FieldInfo f in t.GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static))
				if (f.GetValue(null).Equals(value))
					return f.Name;
			return null;
		}
	}

	/// <summary>Flags of a logged event.</summary>
	public enum DBGFLAGS
	{
		NONE = 0,
	}

	/// <summary>Data reduction of a logged value.</summary>
	public enum DR
	{
		NONE = 0, DR_NONE = NONE, UNKNOWN = NONE, UNKOWN = NONE,
		ACT = 1, ACTUAL = ACT, idrACTUAL = ACT, TODAY = ACT,
		AVG = 2, idrAVERAGE = AVG,
		MIN = 3, MINV = MIN, MINVALUE = MIN, idrMINIMUM = MIN,
		MAX = 4, MAXV = MAX, idrMAXIMUM = MAX,
		SUM = 5, idrSUM = SUM,
		CHG = 6, CHANGE = CHG,
		DIF = 7, DIFFERENCE = DIF,
		EC = 8, idrCOUNTER = EC,
		DDT = 9, idrTIME = DDT,
		RAW = 10, REAL = RAW,
	}

	/// <summary>
	/// Element (object) type; each kind is one bit, so that callers test several kinds with one
	/// mask. TXTYPE marks the type definition of a kind (TDIG).
	/// </summary>
	[Flags]
	public enum ETYPE
	{
		MANA = 0x01, ANA = MANA, ANALOG = MANA, ANALOGUE = MANA, ANALOGELM = MANA, ETYPE_ANALOG = MANA, LREAL = MANA, IGSS_ETYPE_ANA = MANA, EET_AMES = MANA,
		MDIG = 0x02, DIG = MDIG, DIGITAL = MDIG, DIGITALELM = MDIG, IGSS_ETYPE_DIG = MDIG, EET_IDIG = MDIG,
		MCNT = 0x04, CNT = MCNT, COUNTER = MCNT, COUNTERELM = MCNT, IGSS_ETYPE_CNT = MCNT, EET_ALM = MCNT,
		MTAB = 0x08, TAB = MTAB, TABLE = MTAB, TABLEELM = MTAB, IGSS_ETYPE_TAB = MTAB, EET_TABLE = MTAB, COUNTTAB = MTAB,
		MSTR = 0x10, STR = MSTR, STRING = MSTR, ASCIIELM = MSTR, IGSS_ETYPE_STR = MSTR, EET_TEXT = MSTR,
		AREA = 0x20, EET_AREA = AREA,
		TXTYPE = 0x40,
		TDIG = MDIG | TXTYPE,
		BLOCK = AREA,       // the area kind under the name 013 gives it
		GROUP = 0x200,
		CONTROL = 0x300,
		SIGVALUE = 0x400,
		MEMTEXT = 0x500,
		SCANTEXT = 0x600,
	}

	/// <summary>Element kinds under the names of the element libraries (each the ETYPE it is).</summary>
	public static class IGSS_Element_Type
	{
		public const ETYPE igssFLEManalog = ETYPE.MANA;
		public const ETYPE igssFLEMdigital = ETYPE.MDIG;
		public const ETYPE igssFLEMbit = ETYPE.MCNT;
		public const ETYPE igssFLEMcluster = ETYPE.MTAB;
	}
	public static class ELMT { public const ETYPE LTAB = ETYPE.MTAB; }
	public static class ELM_TYPE { public const ETYPE TABULAR = ETYPE.MTAB; }
	public static class IELMTYPE { public const ETYPE _DIGITAL = ETYPE.MDIG; }
	public static class IDEV
	{
		public static class IDEV_TYPE { public const ETYPE COUNTERPOINT = ETYPE.MTAB; }
	}

	/// <summary>Bits of comCB.state, the runtime's system state word.</summary>
	public static class STATEFLAG
	{
		public const uint INITED = 0x01, DATACOLLECTION = 0x04, LOGGING = 0x08, EXTLOGGING = 0x10;
	}
	public enum IGSS_STATUS { CONFIGURED = 0x02 }
	public enum CB_STATE : uint { CBS_DB_RUN = 0x20 }
	public static class PMCST { public const uint DEMOMODE = 0x80; }

	/// <summary>OPC major quality (IGSSQUALITY.opcQuality).</summary>
	public enum OpcQuality { OPC_QUALITY_BAD = 0, OPC_QUALITY_GOOD = 3 }

	/// <summary>
	/// Treatment of a reduction (ElmDrmtr.Drtr_*): 0 logged with hour/day/month, 1 base
	/// collection only, 2 off.
	/// </summary>
	public static class DT { public const int ALL = 1; }
	public static class DRTR_ { public const int DRTM = 1; }

	/// <summary>Driver id; the low 24 bits name the driver.</summary>
	public enum DRVID : uint
	{
		UNDEFINED = 0, UNKNOWN = UNDEFINED, NULL = UNDEFINED, __UNKNOWN = UNDEFINED, DEFAULT = UNDEFINED,
		__DI__ = 1,
		DRVID_COMMUNICATION_HANDLER = 2,
	}

	/// <summary>Role of a station in the system.</summary>
	public enum STATION_TYPES
	{
		UNDEFINED = 0, PLACEHOLDER = UNDEFINED,
		SINGLE_USER = 1, STAND_ALONE = SINGLE_USER, OpStandAlone = SINGLE_USER,
		SERVER = 2,
		OPERATOR = 3, CLIENT = OPERATOR, OPERATORSTATION = OPERATOR, Operator = OPERATOR,
		OPERATOR_DISP_DRV = 4,
		OPERATOR_SUB = 5,
		DUAL_SERVER1 = 6,
		DUAL_SERVER2 = 7,
		AB_PRI_SERVER = 8, PRIMARY = AB_PRI_SERVER,
		AB_SEC_SERVER = 9, BACKUP = AB_SEC_SERVER,
	}

	/// <summary>Result of connecting a reader to the data server.</summary>
	public enum CONNECT_RC
	{
		SUCCESS = 0, OK = SUCCESS,
	}

	/// <summary>Result of CGetData.readNextRecord. "Record ready" goes by four names.</summary>
	public enum READSTATE
	{
		NODATA = 0,
		ALLOK = 1, RECRIVED = ALLOK, AVAILIBLE_DATA = ALLOK, NEXT = ALLOK,
		FAILED = 2,
	}

	/// <summary>A two-bit application state flag in shared memory.</summary>
	public enum APPSTATE
	{
		CLEAR = 0, SHUTDOWN = CLEAR, STOPPED = CLEAR, RS_NONE = CLEAR, aClosed = CLEAR, APPSTATE_WAIT_FOR_CONNECT = CLEAR,
		SET = 1, RUNNING = SET, RS_LOADED = SET, CFG_LOADED = SET, APPLICATION_STATE_ON = SET, aStarting = SET,
	}

	/// <summary>Alarm state byte of an alarm record.</summary>
	public enum ALMSTATE : byte
	{
		NONE = 0,
	}

	/// <summary>Alarm state of an online value; the acknowledged-normal state shows no colour.</summary>
	public enum ALMASK
	{
		A_NORMAL_ACKNOWLEDGED = 0,
		A_HIGH_UNACKNOWLEDGED = 1,
	}

	public static class COM_STATE
	{
		public const uint COM_MCLIENT = 0x40;
	}

	/// <summary>State handed to the data collector's operator control.</summary>
	public enum COMSTATE
	{
		NONE = 0,
	}

	/// <summary>Report format kinds of the standard reports.</summary>
	public enum REPFMTTYPE
	{
		STANDARD = 0,
		PER_INT = 1, rftPERIODICAL = PER_INT,
		ACT_INT = 2, rftSNAPSHOT = ACT_INT,
		ALM_INT = 3, rftALARMSTAT = ALM_INT,
		RMS_ONLY = 4,
		WEB = 5,
	}

	/// <summary>Element state: how its values are logged.</summary>
	public struct ELMSTATE
	{
		public INLOGM inlogm;
	}

	/// <summary>The reductions an element is logged with.</summary>
	public struct ElmDrmtr
	{
		public bool Drm_Act, Drm_Avg, Drm_Min, Drm_Max, Drm_Sum, Drm_Chg, Drm_Dif;
		/// <summary>Treatment of each reduction (see DT).</summary>
		public int Drtr_Act, Drtr_Avg, Drtr_Min, Drtr_Max, Drtr_Sum, Drtr_Chg, Drtr_Dif;
	}

	/// <summary>Access properties of one atom; must stay a struct (Element sets it in place).</summary>
	public struct AtomAccess
	{
		public bool defined;
	}

	/// <summary>Version of an element (configuration) file, as igsseut9 fills it.</summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct ELM_VERSION
	{
		public int v1, v2, v3, v4;
	}

	#region driver interface (DCI2)
	/// <summary>Result of the driver-interface calls.</summary>
	public enum DLERROR
	{
		EIGSSDLRET_OK = 0,
		E_IGSS_PENDING = 1,
	}

	/// <summary>Data-collector area a driver-interface call addresses.</summary>
	public enum DCA
	{
		DCA1 = 0,
	}

	/// <summary>Kind of a driver packet.</summary>
	public enum PACKETTYPE
	{
		ATOMPKT = 1, ALMPKT, DRMPKT, ASMPKT, ERRPKT, STRINGPKT, SPOOLPKT, SPOOLINFOPKT, DTSMPKT,
		REQ_TSYNCHPKT, SET_TSYNCHPKT, SYSTEMSTART, SYSRSTPKT, KPALIVEPKT, ADDRSRCHPKT, ADDRLSTVAL,
		INTERNALDATA, EVENT,
	}

	/// <summary>Address of an application on a station.</summary>
	[StructLayout(LayoutKind.Sequential, Pack = 4)]
	public struct APPL_ADR
	{
		public Int16 station;
		public Int16 appl;
	}

	/// <summary>Address list head of an address packet.</summary>
	[StructLayout(LayoutKind.Sequential, Pack = 4)]
	public struct ADDRLST
	{
		public UInt32 count;
		public UInt32 first;
	}

	/// <summary>Body of an IGSS_MESSAGE: the raw message bytes.</summary>
	[StructLayout(LayoutKind.Sequential, Pack = 4)]
	public struct CMD_UNION
	{
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 512)]
		public byte[] Data;
	}

	/// <summary>Raw payload of a packet.</summary>
	public struct PKT_DUMMY
	{
		public byte[] Data;
	}

	/// <summary>Where a data packet goes: node, data block and word offset (8 bytes).</summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct PKT_CLA
	{
		public UInt16 node;
		public UInt16 db;
		public UInt32 woffs;
	}

	/// <summary>A data packet: address, then the words.</summary>
	public struct PKT_DPKT
	{
		public PKT_CLA cla;
		public UInt16[] vals;
	}

	/// <summary>An error packet: address, error group, code and two data words.</summary>
	public struct PKT_ERRPKT
	{
		public PKT_CLA cla;
		public UInt32 errgrp;
		public UInt32 rc;
		public UInt16[] data;
	}

	/// <summary>A keep-alive packet.</summary>
	public struct PKT_KPALIVE
	{
		public PKT_CLA cla;
		public UInt32 heartbeat;
	}

	/// <summary>A system reset packet.</summary>
	public struct PKT_SYSRST
	{
		public PKT_CLA cla;
		public Int32 wlen;
	}

	/// <summary>Progress of the spool.</summary>
	public struct PKT_SPOOLINFOPKT
	{
		public UInt32 processed;
		public UInt32 totalSize;
	}

	/// <summary>A packet with a header and a time or address list.</summary>
	public struct PKT_MISC
	{
		public MISCHEADER head;
		public MISCELUNION u;
	}

	/// <summary>
	/// Body of a driver PACKET: 512 raw bytes, read as the packet kind that the header names.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 4)]
	public struct PACKETUNION
	{
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 512)]
		public byte[] Data;

		private byte[] bytes { get { return Data ?? (Data = new byte[512]); } }
		private UInt16 u16(int ofs) { return BitConverter.ToUInt16(bytes, ofs); }
		private UInt32 u32(int ofs) { return BitConverter.ToUInt32(bytes, ofs); }
		private PKT_CLA cla { get { PKT_CLA c; c.node = u16(0); c.db = u16(2); c.woffs = u32(4); return c; } }
		private UInt16[] words(int ofs, int n) { UInt16[] w = new UInt16[n]; Buffer.BlockCopy(bytes, ofs, w, 0, n * 2); return w; }

		public PKT_DUMMY dummy { get { PKT_DUMMY d; d.Data = bytes; return d; } }
		public PKT_DPKT dpkt { get { PKT_DPKT d; d.cla = cla; d.vals = words(8, 252); return d; } }
		public PKT_ERRPKT errpkt { get { PKT_ERRPKT e; e.cla = cla; e.errgrp = u32(8); e.rc = u32(12); e.data = words(16, 2); return e; } }
		public PKT_KPALIVE kpalive { get { PKT_KPALIVE k; k.cla = cla; k.heartbeat = u32(8); return k; } }
		public PKT_SYSRST sysrst { get { PKT_SYSRST r; r.cla = cla; r.wlen = (Int32)u32(8); return r; } }
		public PKT_SPOOLINFOPKT spoolInfo { get { PKT_SPOOLINFOPKT i; i.processed = u32(0); i.totalSize = u32(4); return i; } }
		public PKT_MISC misc
		{
			get
			{
				PKT_MISC m = new PKT_MISC();
				m.head.filler1 = bytes[0]; m.head.filler2 = bytes[1]; m.head.filler3 = bytes[2]; m.head.node = bytes[3];
				m.u.time = BitConverter.ToUInt64(bytes, 4);
				return m;
			}
		}
	}
	#endregion

	/// <summary>Message and state codes shared by the runtime's programs.</summary>
	public static class Defines
	{
		/// <summary>Network state of the station (comCB.snifState).</summary>
		public enum NET_STATES
		{
			netInit = 0, NET_STATE_ACTIVATED = netInit,
			netDown = 1, DISCONNECTED = netDown,
			netUp = 2,
			netConnErr = 3, CONNECTING = netConnErr,
			netBlockDown = 4,
			netDownVerAndOrE1 = 5,
			SINGLE_USER = 6,
			CONNECTING_RUNNING = 7,
			DISCONNECTED_RUNNING = 8,
			SINGLE_USER_RUNNING = 9,
		}

		/// <summary>Bits of the start state of the data collector.</summary>
		[Flags]
		public enum START_COM_RESULT
		{
			COM_LOADED = 0x01,
		}

		/// <summary>Commands of the data collector to the starter (wParam).</summary>
		public enum GSSDCTOSTARTERMSGCOMMAND
		{
			GSSDCISM_STOP_SYSTEM = 0,
			GSSDCISM_START_AS_SINGLE_USER_BACKUP = 1,
			GSSDCISM_RESTART_SERVER = 2,
		}

		/// <summary>What changed in the configuration (wParam of the change message).</summary>
		public enum GSSDCOPCONFCHANGEDWPARAM
		{
			GSSDCJRCC_ELEMENT_AREAS = 1,
		}

		/// <summary>Messages between the programs of one station.</summary>
		public enum GSSINTERNALAPPMESSAGE
		{
			IAM_FILE_LISTS_MODIFIED = 1,
		}

		/// <summary>Which file list on the data server changed.</summary>
		public enum DATASERVERFILE
		{
		}

		/// <summary>State of a file transfer with the server.</summary>
		public enum FT_STATE
		{
			ftsIdle = 0, DETACHED = ftsIdle,
			ftsDownloadServer, ftsDownloadLocal, ftsUploadServer, ftsFinishedServer,
			ftsError, DOWNLOAD_FAILED = ftsError,
		}
	}
}
