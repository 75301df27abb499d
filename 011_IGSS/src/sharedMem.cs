using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace IGSS.NUMValues
{
	/// <summary>Sizes of the shared-memory areas.</summary>
	public static class ShmSizes
	{
		public const int SHM_SIZE = 65536;
	}
}

namespace IGSS
{
	/// <summary>
	/// A view of the runtime's shared memory block: typed reads and writes at byte offsets.
	/// </summary>
	public class CshMemBlock
	{
		private IntPtr m_base;
		public CshMemBlock(IntPtr baseAddr) { m_base = baseAddr; }
		public IntPtr basePtr { get { return m_base; } }

		private IntPtr at(int ofs) { return IntPtr.Add(m_base, ofs); }
		public Int16 getSharedInt16(int ofs) { return Marshal.ReadInt16(at(ofs)); }
		public void setSharedInt16(Int16 v, int ofs) { Marshal.WriteInt16(at(ofs), v); }
		public Int32 getSharedInt32(int ofs) { return Marshal.ReadInt32(at(ofs)); }
		public void setSharedInt32(Int32 v, int ofs) { Marshal.WriteInt32(at(ofs), v); }
		public UInt32 getSharedUInt32(int ofs) { return (UInt32)Marshal.ReadInt32(at(ofs)); }
		public void setSharedUInt32(UInt32 v, int ofs) { Marshal.WriteInt32(at(ofs), (Int32)v); }
		/// <summary>A window handle is kept in 4 bytes (the native layout).</summary>
		public IntPtr getSharedIntPtr(int ofs) { return new IntPtr(Marshal.ReadInt32(at(ofs))); }
		public void setSharedIntPtr(IntPtr v, int ofs) { Marshal.WriteInt32(at(ofs), (Int32)v.ToInt64()); }
		/// <summary>A time is kept as a UTC FILETIME.</summary>
		public DateTime getSharedDateTime(int ofs) { return DateTime.FromFileTimeUtc(Math.Max(0L, Marshal.ReadInt64(at(ofs)))); }
		public void setSharedDateTime(DateTime v, int ofs) { Marshal.WriteInt64(at(ofs), v.Year < 1601 ? 0L : DateTime.SpecifyKind(v, DateTimeKind.Utc).ToFileTimeUtc()); }
		public byte[] getSharedByteArray(int ofs, int len) { byte[] b = new byte[len]; Marshal.Copy(at(ofs), b, 0, len); return b; }
		public void setSharedByteArray(byte[] v, int ofs) { Marshal.Copy(v, 0, at(ofs), v.Length); }
		public string getSharedByteString(int ofs) { return Marshal.PtrToStringAnsi(at(ofs)); }
		public void setSharedByteString(string v, int ofs) { byte[] b = Encoding.Default.GetBytes(v + "\0"); setSharedByteArray(b, ofs); }
		public string getSharedString(int ofs) { return getSharedByteString(ofs); }
		public void setSharedString(string v, int ofs) { setSharedByteString(v, ofs); }
	}

	/// <summary>
	/// The communication control block in shared memory: system state, application status and the
	/// command lines that a second instance hands to the first.
	/// </summary>
	public class comCB
	{
		private const int OFS_STATE = 8;
		private const int OFS_APPSTATUS = 1024;
		private const int OFS_ANALYZETIME = 8192;	// this library's own area starts at 8192
		private const int OFS_EXTYPES = 8200;
		private const int OFS_DRVSTATUS = 10000;	// 50 driver status records
		private const int OFS_NETSTATUS = 17400;	// 50 network session records
		private const int OFS_CMDLINE = 21000;	// one 256-byte command line per application id
		private const int OFS_DBGCNT = 34000;	// 256 debug counters
		private const int OFS_STATION = 35100, OFS_CELL = 35132, OFS_SINGLEBACKUP = 35164, OFS_SNIF = 35168, OFS_INITIALISED = 35172;
		internal const int MAX_SESSIONS = 50;
		private const int CMDLINE_SIZE = 256;
		internal const int MAX_EXTYPES = 100;

		internal CshMemBlock m_shm;
		public APPSTATUS[] appStatus;
		public List<EXTYPE> extypes;
		public DBGDRVSTATUS[] dbgDrvStatus;
		public DBGNETSTATUS[] dbgNetStatus;

		[DllImport("shmemmgr9.dll", CallingConvention = CallingConvention.Cdecl)]
		private static extern void SetAppStatusLoaded(IGSSAPPID appId, int drvId, APPSTATE state);
		[DllImport("shmemmgr9.dll", CallingConvention = CallingConvention.Cdecl)]
		private static extern void SetAppStatusInitialised(IGSSAPPID appId, int drvId, APPSTATE state);
		[DllImport("shmemmgr9.dll", CallingConvention = CallingConvention.Cdecl)]
		private static extern void SetAppStatusActive(IGSSAPPID appId, int drvId, APPSTATE state);

		internal comCB(CshMemBlock shm)
		{
			m_shm = shm;
			appStatus = new APPSTATUS[(int)IGSSAPPID.MAXAPPIDS + 1];
			for (int i = 0; i < appStatus.Length; i++)
				appStatus[i] = new APPSTATUS(OFS_APPSTATUS + i * APPSTATUS.maxAppState, shm);
			extypes = new List<EXTYPE>();
			for (int i = 0; i < MAX_EXTYPES; i++)
				extypes.Add(new EXTYPE(OFS_EXTYPES + i * EXTYPE.maxExtype, shm));
			dbgDrvStatus = new DBGDRVSTATUS[MAX_SESSIONS];
			dbgNetStatus = new DBGNETSTATUS[MAX_SESSIONS];
			for (int i = 0; i < MAX_SESSIONS; i++)
			{
				dbgDrvStatus[i] = new DBGDRVSTATUS(shm, OFS_DRVSTATUS + i * DBGDRVSTATUS.SIZE);
				dbgNetStatus[i] = new DBGNETSTATUS(shm, OFS_NETSTATUS + i * DBGNETSTATUS.SIZE);
			}
		}

		/// <summary>Debug counter n of the data collector.</summary>
		public uint getDbgInfoCnt(int n) { return m_shm.getSharedUInt32(OFS_DBGCNT + 4 * n); }
		/// <summary>This station's name as the data collector knows it; the machine name until it runs.</summary>
		public string igssstation
		{
			get { string s = m_shm.getSharedByteString(OFS_STATION); return s.Length > 0 ? s : sharedMem.getStationName(); }
		}
		/// <summary>The server (cell) this station is connected to.</summary>
		public string igsscell { get { return m_shm.getSharedByteString(OFS_CELL); } }
		public bool bStartAsSingleUserBackup { get { return m_shm.getSharedInt32(OFS_SINGLEBACKUP) != 0; } }
		public int snifState { get { return m_shm.getSharedInt32(OFS_SNIF); } }
		/// <summary>What of the runtime has been initialised (INITIALISED flags).</summary>
		public INITIALISED initialised
		{
			get { return (INITIALISED)m_shm.getSharedInt32(OFS_INITIALISED); }
			set { m_shm.setSharedInt32((int)value, OFS_INITIALISED); }
		}

		/// <summary>The comCB of this process, set by sharedMem.attachSharedMemory.</summary>
		public static comCB This;

		/// <summary>The system state word (COM_STATE bits).</summary>
		public uint state { get { return m_shm.getSharedUInt32(OFS_STATE); } }

		/// <summary>The replay time of the analyzer.</summary>
		public IGSSTIME analyzeTime
		{
			get { return (IGSSTIME)m_shm.getSharedDateTime(OFS_ANALYZETIME); }
			set { m_shm.setSharedDateTime((DateTime)value, OFS_ANALYZETIME); }
		}

		public static void SetAppStatusLoaded(IGSSAPPID appId, DRVID drvId, APPSTATE state)
		{
			SetAppStatusLoaded(appId, (int)drvId, state);
		}
		public static void SetAppStatusInitialised(IGSSAPPID appId, DRVID drvId, IntPtr hWnd, APPSTATE state)
		{
			SetAppStatusInitialised(appId, (int)drvId, state);
			if (This != null)
				This.appStatus[(int)appId].hWnd = hWnd;
		}
		public static void SetAppStatusActive(IGSSAPPID appId, DRVID drvId, APPSTATE state)
		{
			SetAppStatusActive(appId, (int)drvId, state);
		}

		#region command line from a second instance
		/// <summary>Message id posted to the first instance when a command line waits for it.</summary>
		public static readonly uint WM_COMMANDLINE = Win32.RegisterWindowMessage("IGSS_V9_COMMANDLINE");

		/// <summary>Stores the command line for the application's first instance and tells its window.</summary>
		public bool sendCommandLineToPreviousInstance(IGSSAPPID appID, string paramStr)
		{
			byte[] b = Encoding.Default.GetBytes(paramStr ?? "");
			byte[] buf = new byte[CMDLINE_SIZE];
			Array.Copy(b, buf, Math.Min(b.Length, CMDLINE_SIZE - 1));
			m_shm.setSharedByteArray(buf, OFS_CMDLINE + (int)appID * CMDLINE_SIZE);
			IntPtr hWnd = appStatus[(int)appID].hWnd;
			if (hWnd != IntPtr.Zero)
				Win32.PostMessage(hWnd, WM_COMMANDLINE, new IntPtr((int)appID), IntPtr.Zero);
			return true;
		}
		public static bool isPostedCommandLineFromOtherInstance(ref Message m)
		{
			return (uint)m.Msg == WM_COMMANDLINE;
		}
		public static bool isSentCommandLineFromOtherInstance(ref Message m)
		{
			return m.Msg == Win32.WM_COPYDATA;
		}
		/// <summary>Takes the command line that a second instance left for this application.</summary>
		public string[] getPostedCommandStringsFromOtherInstance(ref Message m)
		{
			int ofs = OFS_CMDLINE + m.WParam.ToInt32() * CMDLINE_SIZE;
			string line = m_shm.getSharedByteString(ofs);
			m_shm.setSharedByteArray(new byte[1], ofs);
			return splitCommandLine(line);
		}
		/// <summary>Stores a command line sent with WM_COPYDATA for getPostedCommandStringsFromOtherInstance.</summary>
		public void storeSentCommandLineFromOtherInstance(ref Message m)
		{
			Win32.COPYDATASTRUCT cds = (Win32.COPYDATASTRUCT)Marshal.PtrToStructure(m.LParam, typeof(Win32.COPYDATASTRUCT));
			string line = Marshal.PtrToStringAnsi(cds.lpData);
			byte[] b = Encoding.Default.GetBytes(line ?? "");
			byte[] buf = new byte[CMDLINE_SIZE];
			Array.Copy(b, buf, Math.Min(b.Length, CMDLINE_SIZE - 1));
			m_shm.setSharedByteArray(buf, OFS_CMDLINE + cds.dwData.ToInt32() * CMDLINE_SIZE);
		}
		internal static string[] splitCommandLine(string line)
		{
			List<string> args = new List<string>();
			foreach (System.Text.RegularExpressions.Match m in System.Text.RegularExpressions.Regex.Matches(line ?? "", "\"([^\"]*)\"|(\\S+)"))
				args.Add(m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Value);
			return args.ToArray();
		}
		#endregion
	}

	/// <summary>Status of one driver connection, as the data collector keeps it in shared memory.</summary>
	public class DBGDRVSTATUS
	{
		internal const int SIZE = 148;
		private CshMemBlock m; private int o;
		internal DBGDRVSTATUS(CshMemBlock shm, int ofs) { m = shm; o = ofs; }
		public uint DriverID { get { return m.getSharedUInt32(o); } }
		public string StatusText() { return m.getSharedByteString(o + 4); }
		public int StatusEx2 { get { return m.getSharedInt32(o + 68); } }
		public int LastError { get { return m.getSharedInt32(o + 72); } }
		public string NodeName { get { return m.getSharedByteString(o + 76); } }
		public string NodeIp { get { return m.getSharedByteString(o + 108); } }
		public uint PktSend { get { return m.getSharedUInt32(o + 124); } }
		public uint PktRecv { get { return m.getSharedUInt32(o + 128); } }
		public uint DataSend { get { return m.getSharedUInt32(o + 132); } }
		public uint DataRecv { get { return m.getSharedUInt32(o + 136); } }
		public uint BufUsageSend { get { return m.getSharedUInt32(o + 140); } }
		public uint BufUsageRecv { get { return m.getSharedUInt32(o + 144); } }
	}

	/// <summary>Status of one network session with another station.</summary>
	public class DBGNETSTATUS
	{
		internal const int SIZE = 72;
		private CshMemBlock m; private int o;
		internal DBGNETSTATUS(CshMemBlock shm, int ofs) { m = shm; o = ofs; }
		public string NodeName { get { return m.getSharedByteString(o); } }
		public string NodeIp { get { return m.getSharedByteString(o + 32); } }
		public int OperatorType { get { return m.getSharedInt32(o + 48); } }
		public int SessionStatus { get { return m.getSharedInt32(o + 52); } }
		public uint AtomSend { get { return m.getSharedUInt32(o + 56); } }
		public uint AtomRecv { get { return m.getSharedUInt32(o + 60); } }
		public uint DataSend { get { return m.getSharedUInt32(o + 64); } }
		public uint DataRecv { get { return m.getSharedUInt32(o + 68); } }
	}

	/// <summary>The system configuration: which configuration is loaded and where it lives.</summary>
	public class SysCon
	{
		[DllImport("msacsupp9.dll")]
		private static extern int getCfgPath(IntPtr path, int len);
		[DllImport("msacsupp9.dll")]
		private static extern int getCfgName(IntPtr name, int len);
		[DllImport("msacsupp9.dll")]
		private static extern int getRepPath(IntPtr path, int len);

		internal delegate int StrGetter(IntPtr buf, int len);
		internal static string getStr(StrGetter f)
		{
			IntPtr buf = Marshal.AllocHGlobal(512);
			try { Marshal.WriteByte(buf, 0); f(buf, 512); return Marshal.PtrToStringAnsi(buf); }
			finally { Marshal.FreeHGlobal(buf); }
		}

		public string elm_cat { get { return getStr(getCfgPath); } }
		public string elm_fname { get { return getStr(getCfgName); } }
		public string elm_path { get { return Path.Combine(elm_cat, elm_fname + ".elm"); } }
		public string rpt_cat { get { return getStr(getRepPath); } }
		public string audit_dsn { get { return reg.myGetPrivateProfileString(reg.AUDITTRAIL_CONNECTSTRING_SEC, reg.AUDITTRAIL_CONNECTSTRING_ITEM, reg.AUDITTRAIL_CONNECTSTRING_DEFVAL, reg.AUDITTRAIL_CONNECTSTRING_DEST); } }
		public string title1 { get { return reg.myGetPrivateProfileString(reg.DEFAULT_TIT0_SEC, reg.DEFAULT_TIT0_ITEM, reg.DEFAULT_TIT0_DEFVAL, reg.DEFAULT_TIT0_DEST); } }
		public string title2 { get { return reg.myGetPrivateProfileString(reg.DEFAULT_TIT1_SEC, reg.DEFAULT_TIT1_ITEM, reg.DEFAULT_TIT1_DEFVAL, reg.DEFAULT_TIT1_DEST); } }
		public int autostart { get { return reg.myGetPrivateProfileInt("IGSS", "AutoStart", 0, reg.REGDEST.INI_SYSTEM); } }
	}

	/// <summary>
	/// Licence and options, read from the options block that the runtime keeps in shared memory.
	/// Nothing here sets them.
	/// </summary>
	public class optCB
	{
		private const int OFS_DEMO = 48, OFS_FREE = 52, OFS_STANDBY = 56, OFS_MAXELM = 60, OFS_OPTPROG = 64;
		[DllImport("shmemmgr9.dll")]
		private static extern void getIGSSWORK(IntPtr szIgssWork);

		private static CshMemBlock shm() { return sharedMem.block(); }
		public static bool isDemo() { return shm().getSharedUInt32(OFS_DEMO) != 0; }
		public static bool isFree50() { return shm().getSharedUInt32(OFS_FREE) != 0; }
		public static bool isStandby() { return shm().getSharedUInt32(OFS_STANDBY) != 0; }
		public static int getOptMaxElm() { return shm().getSharedInt32(OFS_MAXELM); }
		/// <summary>Whether the licence holds the program option (an O_MOD module).</summary>
		public static bool isOptProg(O_MOD module) { return shm().getSharedByteArray(OFS_OPTPROG + (int)module, 1)[0] != 0; }
		public static string getIGSSWORK()
		{
			IntPtr buf = Marshal.AllocHGlobal(512);
			try { Marshal.WriteByte(buf, 0); getIGSSWORK(buf); return Marshal.PtrToStringAnsi(buf); }
			finally { Marshal.FreeHGlobal(buf); }
		}
	}

	/// <summary>Attaching the process to the runtime's shared memory, and what it tells about the station.</summary>
	public static class sharedMem
	{
		[DllImport("shmemmgr9.dll", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr attachSharedMem(ref int size);
		[DllImport("shmemmgr9.dll", CallingConvention = CallingConvention.Cdecl)]
		private static extern void detachSharedMem();
		[DllImport("shmemmgr9.dll", CallingConvention = CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.I1)]
		private static extern bool doesSharedMemExist();

		private static CshMemBlock s_block;
		private static int s_attachCount;

		internal static CshMemBlock block()
		{
			if (s_block == null)
			{
				int size = 0;
				IntPtr p = attachSharedMem(ref size);
				if (p == IntPtr.Zero)
					throw new InvalidOperationException("shared memory not available");
				s_block = new CshMemBlock(p);
			}
			return s_block;
		}

		/// <summary>
		/// True when another running program of the station holds the runtime's shared memory: an
		/// application loaded in the status table whose process is alive and is not this one.
		/// </summary>
		public static bool doesSharedMemoryExist()
		{
			if (!doesSharedMemExist())
				return false;
			comCB com = new comCB(block());
			int self = System.Diagnostics.Process.GetCurrentProcess().Id;
			foreach (APPSTATUS st in com.appStatus)
			{
				int pid = st.pid;
				if (st.bAppLoaded != APPSTATE.SET || pid <= 0 || pid == self)
					continue;
				try
				{
					if (!System.Diagnostics.Process.GetProcessById(pid).HasExited)
						return true;
				}
				catch (ArgumentException) { }
			}
			return false;
		}

		/// <summary>
		/// Attaches to shared memory and hands out this process's control block, system
		/// configuration and event log. False when the runtime's memory is not there.
		/// </summary>
		public static bool attachSharedMemory(FACILITY facility, UInt16 buildno, bool init, out comCB com, out SysCon sc, out dbglog dbg)
		{
			com = null; sc = null; dbg = null;
			if (!doesSharedMemExist())
				return false;
			CshMemBlock b = block();
			s_attachCount++;
			com = new comCB(b);
			comCB.This = com;
			sc = new SysCon();
			dbg = new dbglog(facility, buildno);
			return true;
		}

		public static void detachSharedMemory(ref comCB com, ref SysCon sc)
		{
			com = null;
			sc = null;
			if (s_attachCount > 0 && --s_attachCount == 0 && s_block != null)
			{
				comCB.This = null;
				s_block = null;
				detachSharedMem();
			}
		}

		public static dbglog attachDbgLog(FACILITY facility, UInt16 buildno) { return new dbglog(facility, buildno); }

		/// <summary>
		/// For a second start of a program: hands the command line to the first instance of the
		/// application. True when a first instance runs and got it.
		/// </summary>
		public static bool attachAndSendCommandStringsToPreviousInstance(IGSSAPPID appId, string[] args)
		{
			comCB com; SysCon sc; dbglog dbg;
			if (!attachSharedMemory(FACILITY.NONE, 0, false, out com, out sc, out dbg))
				return false;
			try
			{
				if (com.appStatus[(int)appId].hWnd == IntPtr.Zero)
					return false;
				return com.sendCommandLineToPreviousInstance(appId, string.Join(" ", Array.ConvertAll(args, a => a.IndexOf(' ') >= 0 ? "\"" + a + "\"" : a)));
			}
			finally { detachSharedMemory(ref com, ref sc); }
		}

		#region paths
		public static string getReportPath() { return new SysCon().rpt_cat; }
		/// <summary>The runtime's log folder: a folder of its own under the work folder.</summary>
		public static string getIGSSLogPath() { return Directory.CreateDirectory(Path.Combine(optCB.getIGSSWORK(), "Log")).FullName; }
		public static string getDefaultDemoPath(bool includeElmFile) { return defaultPath("Demo", includeElmFile); }
		public static string getDefaultFree50Path(bool includeElmFile) { return defaultPath("Free50", includeElmFile); }
		private static string defaultPath(string name, bool includeElmFile)
		{
			string dir = Path.Combine(optCB.getIGSSWORK(), name);
			return includeElmFile ? Path.Combine(dir, name + ".elm") : dir;
		}
		#endregion

		#region licence
		public static bool isDemo() { return optCB.isDemo(); }
		public static bool isStandby() { return optCB.isStandby(); }
		/// <summary>A service lock: the licence is a soft lock for a service technician.</summary>
		public static bool isServiceLock() { return false; }
		#endregion

		#region station
		/// <summary>This station: the one chosen for the project (setting [ENVIRONMENT] IGSSSTATION), else the machine name.</summary>
		public static string getStationName()
		{
			string name = reg.myGetPrivateProfileString(reg.ACTRL_ENVIRONMENT_ROOT, reg.ACTRL_STATION, "", reg.REGDEST.DEFAULT);
			return name.Length > 0 ? name : Environment.MachineName;
		}
		public static STATION_TYPES getStationType()
		{
			string name;
			return getStationTypeName(out name);
		}
		/// <summary>This station's type from the stations database; a station not in it runs alone.</summary>
		public static STATION_TYPES getStationTypeName(out string stationName)
		{
			stationName = getStationName();
			int no = lookupStationNoFromStationName(stationName);
			return no < 0 ? STATION_TYPES.SINGLE_USER : AccCtrl.getStationListFromMDB()[no].Type;
		}
		public static string getShortStationTypeAsText(bool startAsSingleUserBackup)
		{
			if (startAsSingleUserBackup)
				return Properties.Resources.IDS_STATION_SHORT_BACKUP;
			switch (getStationType())
			{
				case STATION_TYPES.SINGLE_USER: return Properties.Resources.IDS_STATION_SHORT_SINGLE;
				case STATION_TYPES.OPERATOR:
				case STATION_TYPES.OPERATOR_SUB:
				case STATION_TYPES.OPERATOR_DISP_DRV: return Properties.Resources.IDS_STATION_SHORT_OPERATOR;
				case STATION_TYPES.SERVER:
				case STATION_TYPES.DUAL_SERVER1:
				case STATION_TYPES.DUAL_SERVER2:
				case STATION_TYPES.AB_PRI_SERVER:
				case STATION_TYPES.AB_SEC_SERVER: return Properties.Resources.IDS_STATION_SHORT_SERVER;
				default: return Properties.Resources.IDS_STATION_SHORT_UNKNOWN;
			}
		}
		public static bool bIsOperator() { return bIsOperatorEx(false); }
		public static bool bIsOperatorEx(bool includeSub)
		{
			STATION_TYPES t = getStationType();
			return t == STATION_TYPES.OPERATOR || (includeSub && (t == STATION_TYPES.OPERATOR_SUB || t == STATION_TYPES.OPERATOR_DISP_DRV));
		}
		public static bool bIsSim() { return bIsSimEx(false); }
		/// <summary>Whether the station runs its drivers as simulation, as the settings say.</summary>
		public static bool bIsSimEx(bool checkAll)
		{
			return reg.myGetPrivateProfileInt(reg.SECTION_COMMDRV, "Simulation", 0, reg.COMMDRV_DEST) != 0;
		}
		public static int lookupStationNoFromStationName(string stationName)
		{
			AccCtrl.StationDataList list = AccCtrl.getStationListFromMDB();
			return list.FindIndex(s => string.Equals(s.Name, stationName, StringComparison.OrdinalIgnoreCase));
		}
		public static string[] getStationDescription(int stationNo)
		{
			AccCtrl.StationDataList list = AccCtrl.getStationListFromMDB();
			return stationNo >= 0 && stationNo < list.Count ? (list[stationNo].Notes ?? "").Split('\n') : new string[0];
		}
		public static string getStationDescriptionSingleLine(int stationNo)
		{
			return string.Join(" ", getStationDescription(stationNo)).Trim();
		}
		public static string getNetworkStateAsText(Defines.NET_STATES state)
		{
			switch (state)
			{
				case Defines.NET_STATES.netInit: return Properties.Resources.IDS_NETWORK_STATE_INIT;
				case Defines.NET_STATES.netUp: return Properties.Resources.IDS_NETWORK_STATE_CONNECTED;
				case Defines.NET_STATES.netConnErr: return Properties.Resources.IDS_NETWORK_STATE_CONNECTING;
				case Defines.NET_STATES.netDown: return Properties.Resources.IDS_NETWORK_STATE_DISCONNECTED;
				case Defines.NET_STATES.netBlockDown: return Properties.Resources.IDS_NETWORK_STATE_DISCONNECTING;
				case Defines.NET_STATES.netDownVerAndOrE1: return Properties.Resources.IDS_NETWORK_STATE_STOPPED;
				default: return Properties.Resources.IDS_NETWORK_STATE_UNKNOWN;
			}
		}
		#endregion

		#region applications and drivers
		/// <summary>The application's long name; user programs share one.</summary>
		public static string getApplicationLongName(IGSSAPPID appId)
		{
			string key;
			if (appId >= IGSSAPPID.FIRSTDRIVER && appId <= IGSSAPPID.LASTDRIVER) key = "DRIVER";
			else if (appId >= IGSSAPPID.USERPROG && appId <= IGSSAPPID.LASTUSERPROG) key = "USER_PROG";
			else if (appId == IGSSAPPID._7TDRVMGR) key = "7TDRVMGR";
			else
			{
				// an id has several names; the one with a text is the runtime's own
				foreach (string n in Enum.GetNames(typeof(IGSSAPPID)))
				{
					string text = Properties.Resources.ResourceManager.GetString("IDS_APP_LONG_NAME_" + n);
					if (text != null && (IGSSAPPID)Enum.Parse(typeof(IGSSAPPID), n) == appId)
						return text;
				}
				return appId.ToString();
			}
			return Properties.Resources.ResourceManager.GetString("IDS_APP_LONG_NAME_" + key);
		}
		public static int iGetNumberOfDrivers() { return reg.myGetPrivateProfileInt(reg.SECTION_COMMDRV, "NumberOfDrivers", 0, reg.COMMDRV_DEST); }
		/// <summary>The driver id of the n-th configured driver (1-based).</summary>
		public static DRVID getDriverId(int n) { return (DRVID)reg.myGetPrivateProfileInt(reg.SECTION_COMMDRV, "Driver" + n, 0, reg.COMMDRV_DEST); }
		public static string getDriverShortName(DRVID id) { return reg.myGetPrivateProfileString(reg.SECTION_COMMDRV, "ShortName" + (uint)id, "DRV" + (uint)id, reg.COMMDRV_DEST); }
		public static string getDriverLongName(DRVID id) { return reg.myGetPrivateProfileString(reg.SECTION_COMMDRV, "LongName" + (uint)id, getDriverShortName(id), reg.COMMDRV_DEST); }
		/// <summary>Drivers run inside the data collector; none runs as an application of its own.</summary>
		public static IGSSAPPID findAppForDriver(DRVID id) { return IGSSAPPID.DC; }
		/// <summary>The configured drivers that this station starts.</summary>
		public static List<DRVID> listStartingDrivers(comCB com, bool includeSuspended)
		{
			List<DRVID> list = new List<DRVID>();
			int n = iGetNumberOfDrivers();
			for (int i = 1; i <= n; i++)
				list.Add(getDriverId(i));
			return list;
		}
		public static void read_defaults() { reg.myGetPrivateProfileInt(reg.SECTION_COMMDRV, "NumberOfDrivers", 0, reg.COMMDRV_DEST); }
		/// <summary>Reads "major.minor.build" from the first line of an option text file.</summary>
		public static bool getOptionTxtVersion(string pathName, out int major, out int minor, out int buildno)
		{
			major = minor = buildno = 0;
			try
			{
				string[] p = File.ReadAllLines(pathName)[0].Trim().Split('.');
				major = int.Parse(p[0]); minor = int.Parse(p[1]); buildno = int.Parse(p[p.Length - 1]);
				return true;
			}
			catch { return false; }
		}
		#endregion
	}

	/// <summary>System objects of the runtime.</summary>
	public static class mySystem
	{
		/// <summary>The lock files of the mutexes this process created, held until it ends.</summary>
		private static readonly Dictionary<string, FileStream> s_mutexLocks = new Dictionary<string, FileStream>();

		/// <summary>
		/// Creates (or opens) a named mutex; firstInstance tells whether no other holder of the name
		/// runs on this machine. Mono keeps a named mutex inside one process, so a lock file named
		/// after it (in the user's local application data) is locked as well, until the process ends.
		/// </summary>
		public static Mutex myCreateMutex(object lpMutexAttributes, bool initialOwner, string name, out bool firstInstance)
		{
			Mutex mutex = new Mutex(initialOwner, name, out firstInstance);
			lock (s_mutexLocks)
			{
				if (firstInstance && !s_mutexLocks.ContainsKey(name))
				{
					string dir = Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData)).FullName;
					FileStream file = new FileStream(Path.Combine(dir, name + ".lock"), FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite);
					try { file.Lock(0, 1); s_mutexLocks[name] = file; }
					catch (IOException) { file.Dispose(); firstInstance = false; }
				}
			}
			return mutex;
		}
	}
}
