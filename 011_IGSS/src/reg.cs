/*
 * Declares the native profile read and write functions exported by shmemmgr9.dll, wraps some of
 * them so callers can use managed strings, byte arrays and bools, and names the section, item,
 * default and destination of the settings the programs keep in that store. Each string or binary
 * wrapper copies data through an HGlobal block it allocates, passes that block to the native call,
 * copies any result back and frees the block before returning. A binary read takes two native
 * calls, one for the size and one for the data. Bool values are stored as ints through the int
 * functions. Constants come in groups ending _SEC, _ITEM, _DEFVAL and _DEST whose types fit these
 * functions' parameters, and the static class keeps no state beyond the NOSTATION field.
 */
using System;
using System.Runtime.InteropServices;

namespace IGSS
{
	// IGSS V9.0 Registry access and higher level class access
	public static class reg
	{
		#region Registry parts

		#region Registry generics
		/// <summary>
		/// Private key path with a trailing separator, so a subkey name can be appended straight
		/// onto it; the doubled backslashes are C# escapes and stand for single ones.
		/// </summary>
		private const String IGSSSUBPATH = "SOFTWARE\\dalroRa\\IGSS32\\V9.0\\";
		/// <summary>
		/// Shorter private path with no leading SOFTWARE part; like the path above it ends in a
		/// separator, so appended names need no extra backslash.
		/// </summary>
		private const String IGSS7TPATH = "dalroRa\\IGSS32\\";

		// DLL entrypoints
		[System.Runtime.InteropServices.DllImport("shmemmgr9.dll", CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private static extern uint myGetPrivateProfileString(String lpSection, String lpItem, String lpDefault,
			IntPtr lpBuf, uint nSize, REGDEST regDest);

		/// <summary>
		/// Every import uses CharSet.Ansi, so string arguments are converted to ANSI text for the
		/// native side and characters outside the system code page cannot pass through unchanged;
		/// Cdecl has to match how the native exports are declared, or the stack is cleaned up
		/// wrongly on return.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("shmemmgr9.dll", CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		public static extern bool myWritePrivateProfileString(String lpSection, String lpItem, String lpBuf,
			REGDEST regDest);

		/// <summary>
		/// The lpDefault parameter here is a plain int passed by value, not a pointer; the bool
		/// helpers below route both their defaults and their results through this function.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("shmemmgr9.dll", CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		public static extern int myGetPrivateProfileInt(String lpSection, String lpItem, int lpDefault,
			REGDEST regDest);

		/// <summary>
		/// Called directly by the two bool write helpers below, which convert their value to an int
		/// before passing it.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("shmemmgr9.dll", CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		public static extern bool myWritePrivateProfileInt(String lpSection, String lpItem, int val, REGDEST regDest);

		/// <summary>
		/// Raw pointer form of the binary write; the byte[] overload below copies a managed array
		/// into unmanaged memory and calls this with the array's length.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("shmemmgr9.dll", CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		public static extern bool myWritePrivateProfileBinary(String lpSection, String lpItem, IntPtr lpBuf, int nSize,
			REGDEST regDest);

		/// <summary>
		/// Takes both a default pointer and an output buffer; the byte[] overload below passes
		/// IntPtr.Zero as the default and a buffer sized by the size query.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("shmemmgr9.dll", CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		public static extern int myGetPrivateProfileBinary(String lpSection, String lpItem, IntPtr lpDefault,
			IntPtr lpBuf, int nSize, REGDEST regDest);

		/// <summary>
		/// Returns the item's size through the ref parameter; the managed overload below keeps only
		/// that written value.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("shmemmgr9.dll", CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		public static extern int myGetPrivateProfileBinarySize(String lpSection, String lpItem, ref int lpnSize,
			REGDEST regDest);

		// Registry destinations
		public enum REGDEST
		{
			/// <summary>
			/// INI_SYSTEM has the underlying value 0 and INI_USER the value 1; the REGDEST value
			/// crosses to the native functions as its underlying int.
			/// </summary>
			INI_SYSTEM, INI_USER,

			// The names the programs use. A value written under one of them is read back under
			// another (004, 007, 010), so they all reach the one user store.
			HKCU = INI_USER, HKLM = INI_USER, USER = INI_USER, REG_USER = INI_USER, CURRENTUSER = INI_USER,
			/// <summary>
			/// All the aliases share the value 1, so Enum.ToString or Enum.GetName on any of them
			/// yields one name picked by the runtime, which may not be the name written in the
			/// source, and a switch cannot have separate cases for two of them because the compiler
			/// rejects duplicate case values.
			/// </summary>
			TOUSERINI = INI_USER, INIFILE = INI_USER, REGFILE = INI_USER, AUTO = INI_USER, REG_AUTO = INI_USER,
			DEFAULT = INI_USER, PROG = INI_USER, MAIN = INI_USER, MACH = INI_USER, LOCAL = INI_USER,
			LOCAL_MACHINE = INI_USER, LOCALMACHINE = INI_USER, REG_LOCAL_MACHINE = INI_USER, REG_MACHINE = INI_USER,
			GLOBAL = INI_USER, REG_GLOBAL = INI_USER, REG_GLOBALE = INI_USER, WINDOWS = INI_USER, BOTH = INI_USER
		};

		// Get registry data
		public static String myGetPrivateProfileString(String lpSection, String lpItem, String lpDefault,
			REGDEST regDest)
		{
			// Starts from the caller's default, but this value is replaced by whatever text the
			// native call leaves in the buffer.
			String result = lpDefault;
			// Fixed 512-byte unmanaged buffer; the same size is passed to the native call, so the
			// text copied back is bounded by that space.
			IntPtr buf = System.Runtime.InteropServices.Marshal.AllocHGlobal(512);
			// Resolves to the private import declared first in the class, not to this method,
			// because only the import takes an IntPtr buffer and a uint size; its return value is
			// not used.
			myGetPrivateProfileString(lpSection, lpItem, lpDefault, buf, 512, regDest);
			// PtrToStringAnsi reads ANSI bytes up to the first zero byte and builds a new managed
			// string, so the result no longer depends on the buffer.
			result = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(buf);
			// The buffer is freed only after the string has been copied out of it; swapping these
			// two lines would read freed memory.
			System.Runtime.InteropServices.Marshal.FreeHGlobal(buf);
			// The caller receives the buffer text, which the native call may have filled from
			// lpDefault; the local initialisation has no effect on the result.
			return result;
		}

		// Set registry data
		public static bool myWritePrivateProfileBinary(String lpSection, String lpItem, byte[] lpBuf, REGDEST regDest)
		{
			// Holds the native call's success flag.
			bool result = false;
			// The unmanaged block is exactly as long as the array, so a null lpBuf throws
			// NullReferenceException here before any native call is made.
			IntPtr buf = System.Runtime.InteropServices.Marshal.AllocHGlobal(lpBuf.Length);
			// Copies every byte of the managed array, from index 0, into the unmanaged block the
			// native writer reads from.
			System.Runtime.InteropServices.Marshal.Copy(lpBuf, 0, buf, lpBuf.Length);
			// Resolves to the IntPtr import because of the pointer and length arguments, and
			// passes the same length that was allocated, so the native side is never told of more
			// bytes than exist.
			result = myWritePrivateProfileBinary(lpSection, lpItem, buf, lpBuf.Length, regDest);
			// The block is freed after the native call returns; the native write therefore has to
			// finish using the pointer before returning.
			System.Runtime.InteropServices.Marshal.FreeHGlobal(buf);
			// Returns the native call's bool unchanged.
			return result;
		}

		// Get size of registry item
		public static int myGetPrivateProfileBinarySize(String lpSection, String lpItem, REGDEST regDest)
		{
			// Starts at zero, so the method returns 0 if the native call leaves the ref value
			// untouched.
			int size = 0;
			// The native function's return value is discarded. The size it writes back through the
			// ref parameter is returned.
			myGetPrivateProfileBinarySize(lpSection, lpItem, ref size, regDest);
			// With a size of 0, the binary read below allocates an empty array and returns it.
			return size;
		}

		// Get registry data
		public static byte[] myGetPrivateProfileBinary(String lpSection, String lpItem, REGDEST regDest)
		{
			// First of two native calls: the size is read before any buffer is allocated, so both
			// the managed and the unmanaged buffers match the stored data exactly.
			int size = myGetPrivateProfileBinarySize(lpSection, lpItem, regDest);
			// A negative size would make this allocation throw OverflowException before any
			// unmanaged memory is taken.
			byte[] buf = new byte[size];
			// The unmanaged buffer has the same size as the managed array, so the copy below never
			// reads past either one.
			IntPtr pBuf = System.Runtime.InteropServices.Marshal.AllocHGlobal(size);
			// Passes IntPtr.Zero as the default pointer and ignores the returned int, so the array
			// keeps whatever the native call wrote into the buffer.
			myGetPrivateProfileBinary(lpSection, lpItem, IntPtr.Zero, pBuf, size, regDest);
			// Copies size bytes from the unmanaged buffer into the managed array, starting at
			// index 0.
			System.Runtime.InteropServices.Marshal.Copy(pBuf, buf, 0, size);
			// Frees the unmanaged buffer once its bytes are in the managed array, which stays
			// valid after this call.
			System.Runtime.InteropServices.Marshal.FreeHGlobal(pBuf);
			// The array's length always equals the size reported by the earlier query, even if the
			// second native call writes fewer bytes.
			return buf;
		}

		// Convinience functions for bool
		public static bool myGetPrivateProfileBoolean(String lpSection, String lpItem, bool bDefault, REGDEST regDest)
		{
			// Convert.ToInt32 turns the bool default into 1 or 0 for the int getter, and
			// Convert.ToBoolean turns any nonzero result into true, so a stored 2 or -1 reads back
			// as true and only 0 reads as false.
			return System.Convert.ToBoolean(myGetPrivateProfileInt(lpSection, lpItem, System.Convert.ToInt32(bDefault),
				regDest));
		}

		/// <summary>
		/// Bool write: true is stored as 1 and false as 0, which the bool getters above read back
		/// unchanged.
		/// </summary>
		public static bool myWritePrivateProfileBoolean(String lpSection, String lpItem, bool val, REGDEST regDest)
		{
			// Returns the native int writer's success flag directly.
			return myWritePrivateProfileInt(lpSection, lpItem, System.Convert.ToInt32(val), regDest);
		}

		/// <summary>
		/// Int-default overload: the int _DEFVAL constants below can be passed without conversion,
		/// so a default of 1 goes to the native getter as 1 and comes back as true.
		/// </summary>
		public static bool myGetPrivateProfileBoolean(String lpSection, String lpItem, int bDefault, REGDEST regDest)
		{
			// Same nonzero-is-true rule as the bool-default overload; only the type of the default
			// differs.
			return System.Convert.ToBoolean(myGetPrivateProfileInt(lpSection, lpItem, bDefault, regDest));
		}

		/// <summary>
		/// Writes the int unchanged, so writing 5 stores 5, and any bool getter later reads it as
		/// true.
		/// </summary>
		public static bool myWritePrivateProfileBoolean(String lpSection, String lpItem, int val, REGDEST regDest)
		{
			// No normalisation to 0 or 1 happens here; a caller that needs exactly 1 has to pass
			// it or use the bool overload.
			return myWritePrivateProfileInt(lpSection, lpItem, val, regDest);
		}
		#endregion

		#region IGSS Start
		// Environmental variables
		public const String ENVIRONMENT_SEC = "ENVIRONMENT";
		/// <summary>
		/// Same value as ENVIRONMENT_SEC; each setting carries its own section constant, so a
		/// setting can be moved without changing the others.
		/// </summary>
		public const String IGSSWORK_SEC = "ENVIRONMENT";
		/// <summary>
		/// Together with the _SEC, _DEFVAL and _DEST below, this fills the four arguments of the
		/// string getter: section, item, default and destination.
		/// </summary>
		public const String IGSSWORK_ITEM = "IGSSWORK";
		public const String IGSSWORK_DEFVAL = "";
		/// <summary>
		/// INI_SYSTEM is the only REGDEST value that differs from INI_USER; every alias name in the
		/// enum equals INI_USER.
		/// </summary>
		public const REGDEST IGSSWORK_DEST = REGDEST.INI_SYSTEM;

		public const String IGSSSERVER_SEC = "ENVIRONMENT";
		/// <summary>
		/// Same section and destination as IGSSWORK; only the item name differs.
		/// </summary>
		public const String IGSSSERVER_ITEM = "IGSSSERVER";
		public const String IGSSSERVER_DEFVAL = "";
		public const REGDEST IGSSSERVER_DEST = REGDEST.INI_SYSTEM;
		public const String IGSSSERVERDUAL_SEC = "ENVIRONMENT";
		/// <summary>
		/// Kept apart from IGSSSERVER as a separate item, so the two values are read and written
		/// independently.
		/// </summary>
		public const String IGSSSERVERDUAL_ITEM = "IGSSSERVERDUAL";
		public const String IGSSSERVERDUAL_DEFVAL = "";
		public const REGDEST IGSSSERVERDUAL_DEST = REGDEST.INI_SYSTEM;
		/// <summary>
		/// This group has a section, an int default and a destination but no item constant, so the
		/// item name has to come from the caller.
		/// </summary>
		public const String LOGLEVELS_SEC = "LogLevels";
		public const int LOGLEVELS_DEFVAL = 0;
		/// <summary>
		/// Uses the user destination, unlike the ENVIRONMENT settings above, which use INI_SYSTEM.
		/// </summary>
		public const REGDEST LOGLEVELS_DEST = REGDEST.INI_USER;

		public const String PRIMLANG_SEC = "ENVIRONMENT";
		public const String PRIMLANG_ITEM = "PrimaryLanguage";
		/// <summary>
		/// Unlike most string settings here, this one has a non-empty three-letter default.
		/// </summary>
		public const String PRIMLANG_DEFVAL = "ENG";
		public const REGDEST PRIMLANG_DEST = REGDEST.INI_SYSTEM;

		public const String SMTP_SERVER_SEC = "ENVIRONMENT";
		/// <summary>
		/// The SMTP and mail sender settings form one block in ENVIRONMENT, all with the system
		/// destination.
		/// </summary>
		public const String SMTP_SERVER_ITEM = "SMTPserver";
		public const String SMTP_SERVER_DEFVAL = "";
		public const REGDEST SMTP_SERVER_DEST = REGDEST.INI_SYSTEM;

		public const String SMTP_USER_SEC = "ENVIRONMENT";
		public const String SMTP_USER_ITEM = "SMTPuserName";
		public const String SMTP_USER_DEFVAL = "";
		public const REGDEST SMTP_USER_DEST = REGDEST.INI_SYSTEM;

		public const String SMTP_PWD_SEC = "ENVIRONMENT";
		/// <summary>
		/// Read like any other string here, through the 512-byte buffer of the string getter, and
		/// stored in the same section as the server and user name.
		/// </summary>
		public const String SMTP_PWD_ITEM = "SMTPpwd";
		public const String SMTP_PWD_DEFVAL = "";
		public const REGDEST SMTP_PWD_DEST = REGDEST.INI_SYSTEM;

		public const String SMTP_SSL_SEC = "ENVIRONMENT";
		public const String SMTP_SSL_ITEM = "SMTPssl";
		/// <summary>
		/// An int value, so it is read with the int getter or the int-default bool overload rather
		/// than the string getter.
		/// </summary>
		public const int SMTP_SSL_DEFVAL = 0;
		public const REGDEST SMTP_SSL_DEST = REGDEST.INI_SYSTEM;

		public const String MAIL_SENDER_SEC = "ENVIRONMENT";
		public const String MAIL_SENDER_ITEM = "MailSender";
		public const String MAIL_SENDER_DEFVAL = "";
		public const REGDEST MAIL_SENDER_DEST = REGDEST.INI_SYSTEM;

		/// <summary>
		/// Verbatim strings, so each backslash is a single separator between nested section names.
		/// </summary>
		public const String SECTION_COMMDRV = @"CommDrv";
		/// <summary>
		/// Nested one level below CommDrv; the section strings are full paths, not names relative
		/// to SECTION_COMMDRV.
		/// </summary>
		public const String SECTION_DRVDATABASE = @"CommDrv\DrvDataBase";
		public const String SECTION_EXTYPES = @"CommDrv\ExternalTypes";
		public const String SECTION_STATIONDB = @"CommDrv\StationDataBase";
		/// <summary>
		/// Two levels below CommDrv, under the DrvDataBase section.
		/// </summary>
		public const String SECTION_DRVDBDRIVER = @"CommDrv\DrvDataBase\Driver";
		/// <summary>
		/// A single destination for the whole CommDrv group of sections, instead of one per item.
		/// </summary>
		public const REGDEST COMMDRV_DEST = REGDEST.INI_SYSTEM;

		/// <summary>
		/// The ExternalTypes item constants come without a section constant; the section has to be
		/// supplied at each call.
		/// </summary>
		public const String EXTTYPENAME_ITEM = "Name";
		public const String EXTTYPENAME_DEFVAL = "";
		public const REGDEST EXTTYPENAME_DEST = REGDEST.INI_SYSTEM;

		public const String EXTTYPEDESC_ITEM = "Description";
		public const String EXTTYPEDESC_DEFVAL = "";
		public const REGDEST EXTTYPEDESC_DEST = REGDEST.INI_SYSTEM;

		public const String EXTTYPEBITLEN_ITEM = "BitLength";
		/// <summary>
		/// BitLength is the only ExternalTypes item with an int default; Name and Description are
		/// strings.
		/// </summary>
		public const int EXTTYPEBITLEN_DEFVAL = 32;
		public const REGDEST EXTTYPEBITLEN_DEST = REGDEST.INI_SYSTEM;

		public const String DRIVERID_SEC = "";
		/// <summary>
		/// Unlike the other int settings in this block, its section constant gives no section name
		/// to nest under.
		/// </summary>
		public const String DRIVERID_ITEM = "CommDriver";
		public const int DRIVERID_DEFVAL = 0;
		public const REGDEST DRIVERID_DEST = REGDEST.INI_SYSTEM;

		/// <summary>
		/// Same section string as SECTION_COMMDRV but declared separately, so the two can differ
		/// without affecting each other.
		/// </summary>
		public const String DRIVERINITAPP_SEC = "CommDrv";
		public const String DRIVERINITAPP_ITEM = "DriverInitApp";
		public const String DRIVERINITAPP_DEFVAL = "";
		public const REGDEST DRIVERINITAPP_DEST = REGDEST.INI_SYSTEM;

		// 'Default.txt'
		public const String DEFAULT_SEC = @"DEFAULT.TXT";
		/// <summary>
		/// The section name contains a dot, but the native functions receive it as an ordinary
		/// section string.
		/// </summary>
		public const String DEFAULT_TIT0_SEC = @"DEFAULT.TXT";
		/// <summary>
		/// Item names may contain spaces and are passed exactly as written.
		/// </summary>
		public const String DEFAULT_TIT0_ITEM = @"Title 0";
		public const String DEFAULT_TIT0_DEFVAL = "";
		public const REGDEST DEFAULT_TIT0_DEST = REGDEST.INI_SYSTEM;

		public const String DEFAULT_TIT1_SEC = @"DEFAULT.TXT";
		/// <summary>
		/// The three title items differ only in their trailing digit.
		/// </summary>
		public const String DEFAULT_TIT1_ITEM = @"Title 1";
		public const String DEFAULT_TIT1_DEFVAL = "dalroRa A/S";
		public const REGDEST DEFAULT_TIT1_DEST = REGDEST.INI_SYSTEM;

		public const String DEFAULT_TIT2_SEC = @"DEFAULT.TXT";
		public const String DEFAULT_TIT2_ITEM = @"Title 2";
		/// <summary>
		/// Among the titles, only this default and the one above hold text.
		/// </summary>
		public const String DEFAULT_TIT2_DEFVAL = "IGSS.NET V9.0";
		public const REGDEST DEFAULT_TIT2_DEST = REGDEST.INI_SYSTEM;

		public const String NORMAL_REPORT_DIR_SEC = @"DEFAULT.TXT";
		/// <summary>
		/// Report directory settings sit in DEFAULT.TXT, not in the Report section used further
		/// down.
		/// </summary>
		public const String NORMAL_REPORT_DIR_ITEM = @"Report directory";
		public const String NORMAL_REPORT_DIR_DEFVAL = "";
		public const REGDEST NORMAL_REPORT_DIR_DEST = REGDEST.INI_SYSTEM;

		public const String LOCAL_REPORT_DIR_SEC = @"DEFAULT.TXT";
		/// <summary>
		/// A separate item from the report directory above, with the same section and destination.
		/// </summary>
		public const String LOCAL_REPORT_DIR_ITEM = @"Local report directory";
		public const String LOCAL_REPORT_DIR_DEFVAL = "";
		public const REGDEST LOCAL_REPORT_DIR_DEST = REGDEST.INI_SYSTEM;

		public const String CONFIG_DIRECTORY_SEC = @"DEFAULT.TXT";
		/// <summary>
		/// Directory and file name are stored as separate items, so the caller combines them.
		/// </summary>
		public const String CONFIG_DIRECTORY_ITEM = @"Config Directory";
		public const String CONFIG_DIRECTORY_DEFVAL = "";
		public const REGDEST CONFIG_DIRECTORY_DEST = REGDEST.INI_SYSTEM;

		public const String CONFIG_FILE_SEC = @"DEFAULT.TXT";
		public const String CONFIG_FILE_ITEM = @"Config File";
		public const String CONFIG_FILE_DEFVAL = "";
		public const REGDEST CONFIG_FILE_DEST = REGDEST.INI_SYSTEM;

		/// <summary>
		/// The Report section entries from here to Substitute Area With Description use INI_SYSTEM;
		/// those from RMSstartInDebug onward use INI_USER, so one section name appears in both
		/// destinations.
		/// </summary>
		public const String REPORT_USELOCALTIME_SEC = @"Report";
		public const String REPORT_USELOCALTIME_ITEM = "UseLocalTime";
		/// <summary>
		/// With the int-default bool getter, this default of 1 is passed to the native getter as
		/// the fallback, and any nonzero value reads as true.
		/// </summary>
		public const int REPORT_USELOCALTIME_DEFVAL = 1;
		public const REGDEST REPORT_USELOCALTIME_DEST = REGDEST.INI_SYSTEM;

		public const String REPORT_BIAS_SEC = @"Report";
		/// <summary>
		/// Bias, BiasDays and BiasMonths are three separate int items, each read with its own call.
		/// </summary>
		public const String REPORT_BIAS_ITEM = "Bias";
		public const int REPORT_BIAS_DEFVAL = 0;
		public const REGDEST REPORT_BIAS_DEST = REGDEST.INI_SYSTEM;

		public const String REPORT_BIASDAYS_SEC = @"Report";
		public const String REPORT_BIASDAYS_ITEM = "BiasDays";
		public const int REPORT_BIASDAYS_DEFVAL = 0;
		public const REGDEST REPORT_BIASDAYS_DEST = REGDEST.INI_SYSTEM;

		public const String REPORT_BIASMONTHS_SEC = @"Report";
		public const String REPORT_BIASMONTHS_ITEM = "BiasMonths";
		public const int REPORT_BIASMONTHS_DEFVAL = 0;
		public const REGDEST REPORT_BIASMONTHS_DEST = REGDEST.INI_SYSTEM;

		public const String REPORT_EXCELREPDIR_SEC = @"Report";
		/// <summary>
		/// The only string setting in the Report section's system block.
		/// </summary>
		public const String REPORT_EXCELREPDIR_ITEM = "ExcelReportDirectory";
		public const String REPORT_EXCELREPDIR_DEFVAL = "";
		public const REGDEST REPORT_EXCELREPDIR_DEST = REGDEST.INI_SYSTEM;

		public const String REPORT_EXCELREPDIRTREE_SEC = @"Report";
		public const String REPORT_EXCELREPDIRTREE_ITEM = "ExcelReportUseDirectoryTree";
		public const int REPORT_EXCELREPDIRTREE_DEFVAL = 0;
		public const REGDEST REPORT_EXCELREPDIRTREE_DEST = REGDEST.INI_SYSTEM;

		public const String REPORT_EXCELNAMEDATES_SEC = @"Report";
		public const String REPORT_EXCELNAMEDATES_ITEM = "ExcelReportUseDatesInReportName";
		public const int REPORT_EXCELNAMEDATES_DEFVAL = 0;
		public const REGDEST REPORT_EXCELNAMEDATES_DEST = REGDEST.INI_SYSTEM;

		public const String REPORT_USEDESCFORAREA_SEC = @"Report";
		/// <summary>
		/// The item name has spaces in it, passed exactly as written.
		/// </summary>
		public const String REPORT_USEDESCFORAREA_ITEM = "Substitute Area With Description";
		public const int REPORT_USEDESCFORAREA_DEFVAL = 0;
		public const REGDEST REPORT_USEDESCFORAREA_DEST = REGDEST.INI_SYSTEM;

		public const String REPORT_HTMLENGINE_SEC = @"Report";
		public const String REPORT_HTMLENGINE_ITEM = "HTMLengine";
		/// <summary>
		/// Defaults to 1, unlike the neighbouring 0 defaults.
		/// </summary>
		public const int REPORT_HTMLENGINE_DEFVAL = 1;
		public const REGDEST REPORT_HTMLENGINE_DEST = REGDEST.INI_SYSTEM;

		public const String REPORT_RMSDEBUGGER_SEC = @"Report";
		public const String REPORT_RMSDEBUGGER_ITEM = "RMSstartInDebug";
		public const int REPORT_RMSDEBUGGER_DEFVAL = 0;
		/// <summary>
		/// Start of the user-destination part of the Report section.
		/// </summary>
		public const REGDEST REPORT_RMSDEBUGGER_DEST = REGDEST.INI_USER;

		public const String REPORT_NAV_REPVIEW_SEC = @"Report";
		public const String REPORT_NAV_REPVIEW_ITEM = "Nav_RePortView";
		/// <summary>
		/// The same default value, 4, appears again for the dashboard view setting further down.
		/// </summary>
		public const int REPORT_NAV_REPVIEW_DEFVAL = 4;
		public const REGDEST REPORT_NAV_REPVIEW_DEST = REGDEST.INI_USER;

		public const String REPORT_NAV_REPSORT_SEC = @"Report";
		public const String REPORT_NAV_REPSORT_ITEM = "Nav_RePortSort";
		public const int REPORT_NAV_REPSORT_DEFVAL = 0;
		public const REGDEST REPORT_NAV_REPSORT_DEST = REGDEST.INI_USER;

		public const String REPORT_PRINTID_SEC = @"Report";
		public const String REPORT_PRINTID_ITEM = "PrintID";
		public const int REPORT_PRINTID_DEFVAL = 1;
		public const REGDEST REPORT_PRINTID_DEST = REGDEST.INI_USER;

		public const String REPORT_FILENAMEDATEFMT_SEC = @"Report";
		public const String REPORT_FILENAMEDATEFMT_ITEM = "FileNameDateFormat";
		/// <summary>
		/// String setting with the user destination, read through the string getter.
		/// </summary>
		public const String REPORT_FILENAMEDATEFMT_DEFVAL = "";
		public const REGDEST REPORT_FILENAMEDATEFMT_DEST = REGDEST.INI_USER;

		public const String REPORT_HTMLREPORTDATEFMT_SEC = @"Report";
		public const String REPORT_HTMLREPORTDATEFMT_ITEM = "HTMLreportDateFormat";
		/// <summary>
		/// A year-month-day pattern; if it is used as a .NET custom format string, each '/' is
		/// replaced by the current culture's date separator.
		/// </summary>
		public const String REPORT_HTMLREPORTDATEFMT_DEFVAL = @"yyyy/MM/dd";
		public const REGDEST REPORT_HTMLREPORTDATEFMT_DEST = REGDEST.INI_USER;

		// IGSS Section
		public const String IGSS_SEC = @"IGSS";

		/// <summary>
		/// The IGSS section mostly holds groups of Show_, Disable_, AutoStart_ and AutoStart_...SUB
		/// flags for each component, all int settings with the system destination.
		/// </summary>
		public const String IGSS_SHOW_DC_SEC = @"IGSS";
		public const String IGSS_SHOW_DC_ITEM = "Show_DC";
		public const int IGSS_SHOW_DC_DEFVAL = 0;
		public const REGDEST IGSS_SHOW_DC_DEST = REGDEST.INI_SYSTEM;

		public const String IGSS_SHOW_DATASERVER_SEC = @"IGSS";
		public const String IGSS_SHOW_DATASERVER_ITEM = "Show_DataServer";
		public const int IGSS_SHOW_DATASERVER_DEFVAL = 0;
		public const REGDEST IGSS_SHOW_DATASERVER_DEST = REGDEST.INI_SYSTEM;

		/// <summary>
		/// This start flag sits in DEFAULT.TXT while its SUB companion below sits in IGSS, so the
		/// section must come from each setting's own constant, not from the shared prefix.
		/// </summary>
		public const String IGSS_AUTO_GENHDM_SEC = @"DEFAULT.TXT";
		public const String IGSS_AUTO_GENHDM_ITEM = "StartGENHDM";
		/// <summary>
		/// One of the few start flags with a default of 1.
		/// </summary>
		public const int IGSS_AUTO_GENHDM_DEFVAL = 1;
		public const REGDEST IGSS_AUTO_GENHDM_DEST = REGDEST.INI_SYSTEM;

		public const String IGSS_AUTO_GENHDM_SUB_SEC = @"IGSS";
		public const String IGSS_AUTO_GENHDM_SUB_ITEM = "AutoStart_GENHDMSUB";
		public const int IGSS_AUTO_GENHDM_SUB_DEFVAL = 0;
		public const REGDEST IGSS_AUTO_GENHDM_SUB_DEST = REGDEST.INI_SYSTEM;

		public const String IGSS_SHOW_GENHDM_SEC = @"IGSS";
		public const String IGSS_SHOW_GENHDM_ITEM = "Show_GENHDM";
		public const int IGSS_SHOW_GENHDM_DEFVAL = 0;
		public const REGDEST IGSS_SHOW_GENHDM_DEST = REGDEST.INI_SYSTEM;

		public const String IGSS_AUTO_ODBC_SEC = @"IGSS";
		public const String IGSS_AUTO_ODBC_ITEM = "AutoStart_ODBC";
		public const int IGSS_AUTO_ODBC_DEFVAL = 0;
		public const REGDEST IGSS_AUTO_ODBC_DEST = REGDEST.INI_SYSTEM;

		public const String IGSS_AUTO_ODBC_SUB_SEC = @"IGSS";
		public const String IGSS_AUTO_ODBC_SUB_ITEM = "AutoStart_ODBCSUB";
		public const int IGSS_AUTO_ODBC_SUB_DEFVAL = 0;
		public const REGDEST IGSS_AUTO_ODBC_SUB_DEST = REGDEST.INI_SYSTEM;

		public const String IGSS_SHOW_ODBC_SEC = @"IGSS";
		public const String IGSS_SHOW_ODBC_ITEM = "Show_ODBC";
		public const int IGSS_SHOW_ODBC_DEFVAL = 0;
		public const REGDEST IGSS_SHOW_ODBC_DEST = REGDEST.INI_SYSTEM;

		/// <summary>
		/// Also in DEFAULT.TXT rather than IGSS, unlike its SUB companion.
		/// </summary>
		public const String IGSS_NO_AUTO_VBA_SEC = @"DEFAULT.TXT";
		public const String IGSS_NO_AUTO_VBA_ITEM = "DisableVBA";
		/// <summary>
		/// Both VBA entries default to 1, unlike the other SUB flags, whose defaults are mostly 0.
		/// </summary>
		public const int IGSS_NO_AUTO_VBA_DEFVAL = 1;
		public const REGDEST IGSS_NO_AUTO_VBA_DEST = REGDEST.INI_SYSTEM;

		public const String IGSS_NO_AUTO_VBA_SUB_SEC = @"IGSS";
		public const String IGSS_NO_AUTO_VBA_SUB_ITEM = "NoAutoStart_VBASUB";
		public const int IGSS_NO_AUTO_VBA_SUB_DEFVAL = 1;
		public const REGDEST IGSS_NO_AUTO_VBA_SUB_DEST = REGDEST.INI_SYSTEM;

		public const String IGSS_SHOW_VBA_SEC = @"IGSS";
		public const String IGSS_SHOW_VBA_ITEM = "Show_VBA";
		public const int IGSS_SHOW_VBA_DEFVAL = 0;
		public const REGDEST IGSS_SHOW_VBA_DEST = REGDEST.INI_SYSTEM;

		public const String IGSS_AUTO_SYNCSERVER_SEC = @"IGSS";
		public const String IGSS_AUTO_SYNCSERVER_ITEM = "AutoStart_SyncServer";
		public const int IGSS_AUTO_SYNCSERVER_DEFVAL = 0;
		public const REGDEST IGSS_AUTO_SYNCSERVER_DEST = REGDEST.INI_SYSTEM;

		public const String IGSS_AUTO_SYNCSERVER_SUB_SEC = @"IGSS";
		public const String IGSS_AUTO_SYNCSERVER_SUB_ITEM = "AutoStart_SyncServerSUB";
		public const int IGSS_AUTO_SYNCSERVER_SUB_DEFVAL = 0;
		public const REGDEST IGSS_AUTO_SYNCSERVER_SUB_DEST = REGDEST.INI_SYSTEM;

		public const String IGSS_SHOW_SYNCSERVER_SEC = @"IGSS";
		public const String IGSS_SHOW_SYNCSERVER_ITEM = "Show_SyncServer";
		public const int IGSS_SHOW_SYNCSERVER_DEFVAL = 0;
		public const REGDEST IGSS_SHOW_SYNCSERVER_DEST = REGDEST.INI_SYSTEM;

		public const String IGSS_DISABLE_SUPERVISE_SEC = @"IGSS";
		public const String IGSS_DISABLE_SUPERVISE_ITEM = "Disable_Supervise";
		public const int IGSS_DISABLE_SUPERVISE_DEFVAL = 0;
		public const REGDEST IGSS_DISABLE_SUPERVISE_DEST = REGDEST.INI_SYSTEM;

		public const String IGSS_AUTO_SUPERVISE_SEC = @"IGSS";
		public const String IGSS_AUTO_SUPERVISE_ITEM = "AutoStart_Supervise";
		/// <summary>
		/// The supervise start flag and its SUB companion both default to 1.
		/// </summary>
		public const int IGSS_AUTO_SUPERVISE_DEFVAL = 1;
		public const REGDEST IGSS_AUTO_SUPERVISE_DEST = REGDEST.INI_SYSTEM;

		public const String IGSS_AUTO_SUPERVISE_SUB_SEC = @"IGSS";
		public const String IGSS_AUTO_SUPERVISE_SUB_ITEM = "AutoStart_SuperviseSUB";
		public const int IGSS_AUTO_SUPERVISE_SUB_DEFVAL = 1;
		public const REGDEST IGSS_AUTO_SUPERVISE_SUB_DEST = REGDEST.INI_SYSTEM;

		public const String IGSS_DISABLE_ALARM_SEC = @"IGSS";
		public const String IGSS_DISABLE_ALARM_ITEM = "Disable_Alarm";
		public const int IGSS_DISABLE_ALARM_DEFVAL = 0;
		public const REGDEST IGSS_DISABLE_ALARM_DEST = REGDEST.INI_SYSTEM;

		/// <summary>
		/// The alarm start flag lives in DefRun32, while its disable and SUB flags live in IGSS.
		/// </summary>
		public const String IGSS_AUTO_ALARM_SEC = @"DefRun32";
		public const String IGSS_AUTO_ALARM_ITEM = "StartAlarm";
		public const int IGSS_AUTO_ALARM_DEFVAL = 1;
		public const REGDEST IGSS_AUTO_ALARM_DEST = REGDEST.INI_SYSTEM;

		public const String IGSS_AUTO_ALARM_SUB_SEC = @"IGSS";
		public const String IGSS_AUTO_ALARM_SUB_ITEM = "AutoStart_AlarmSUB";
		/// <summary>
		/// Defaults to 1, like the alarm start flag above.
		/// </summary>
		public const int IGSS_AUTO_ALARM_SUB_DEFVAL = 1;
		public const REGDEST IGSS_AUTO_ALARM_SUB_DEST = REGDEST.INI_SYSTEM;

		public const String IGSS_DISABLE_DASHBOARD_SEC = @"IGSS";
		public const String IGSS_DISABLE_DASHBOARD_ITEM = "Disable_Dashboard";
		public const int IGSS_DISABLE_DASHBOARD_DEFVAL = 0;
		public const REGDEST IGSS_DISABLE_DASHBOARD_DEST = REGDEST.INI_SYSTEM;

		public const String IGSS_AUTO_DASHBOARD_SEC = @"IGSS";
		public const String IGSS_AUTO_DASHBOARD_ITEM = "AutoStart_Dashboard";
		public const int IGSS_AUTO_DASHBOARD_DEFVAL = 0;
		public const REGDEST IGSS_AUTO_DASHBOARD_DEST = REGDEST.INI_SYSTEM;

		public const String IGSS_AUTO_DASHBOARD_SUB_SEC = @"IGSS";
		public const String IGSS_AUTO_DASHBOARD_SUB_ITEM = "AutoStart_DashboardSUB";
		public const int IGSS_AUTO_DASHBOARD_SUB_DEFVAL = 0;
		public const REGDEST IGSS_AUTO_DASHBOARD_SUB_DEST = REGDEST.INI_SYSTEM;

		public const String IGSS_DISABLE_AUDITTRAIL_SEC = @"IGSS";
		public const String IGSS_DISABLE_AUDITTRAIL_ITEM = "Disable_AuditTrail";
		public const int IGSS_DISABLE_AUDITTRAIL_DEFVAL = 0;
		public const REGDEST IGSS_DISABLE_AUDITTRAIL_DEST = REGDEST.INI_SYSTEM;

		public const String IGSS_AUTO_AUDITTRAIL_SEC = @"IGSS";
		public const String IGSS_AUTO_AUDITTRAIL_ITEM = "AutoStart_AuditTrail";
		public const int IGSS_AUTO_AUDITTRAIL_DEFVAL = 0;
		public const REGDEST IGSS_AUTO_AUDITTRAIL_DEST = REGDEST.INI_SYSTEM;

		public const String IGSS_AUTO_AUDITTRAIL_SUB_SEC = @"IGSS";
		public const String IGSS_AUTO_AUDITTRAIL_SUB_ITEM = "AutoStart_AuditTrailSUB";
		public const int IGSS_AUTO_AUDITTRAIL_SUB_DEFVAL = 0;
		public const REGDEST IGSS_AUTO_AUDITTRAIL_SUB_DEST = REGDEST.INI_SYSTEM;

		public const String IGSS_DISABLE_JOBSCH_SEC = @"IGSS";
		public const String IGSS_DISABLE_JOBSCH_ITEM = "Disable_JobSch";
		public const int IGSS_DISABLE_JOBSCH_DEFVAL = 0;
		public const REGDEST IGSS_DISABLE_JOBSCH_DEST = REGDEST.INI_SYSTEM;

		public const String IGSS_AUTO_JOBSCH_SEC = @"IGSS";
		public const String IGSS_AUTO_JOBSCH_ITEM = "AutoStart_JobSch";
		public const int IGSS_AUTO_JOBSCH_DEFVAL = 0;
		public const REGDEST IGSS_AUTO_JOBSCH_DEST = REGDEST.INI_SYSTEM;

		public const String IGSS_AUTO_JOBSCH_SUB_SEC = @"IGSS";
		public const String IGSS_AUTO_JOBSCH_SUB_ITEM = "AutoStart_JobSchSUB";
		public const int IGSS_AUTO_JOBSCH_SUB_DEFVAL = 0;
		public const REGDEST IGSS_AUTO_JOBSCH_SUB_DEST = REGDEST.INI_SYSTEM;

		/// <summary>
		/// In DEFAULT.TXT, while the maintenance start flags below are in IGSS.
		/// </summary>
		public const String IGSS_DISABLE_MAINTENANCE_SEC = @"DEFAULT.TXT";
		public const String IGSS_DISABLE_MAINTENANCE_ITEM = "DisableMNT";
		public const int IGSS_DISABLE_MAINTENANCE_DEFVAL = 0;
		public const REGDEST IGSS_DISABLE_MAINTENANCE_DEST = REGDEST.INI_SYSTEM;

		public const String IGSS_AUTO_MAINTENANCE_SEC = @"IGSS";
		public const String IGSS_AUTO_MAINTENANCE_ITEM = "AutoStart_MNT";
		public const int IGSS_AUTO_MAINTENANCE_DEFVAL = 0;
		public const REGDEST IGSS_AUTO_MAINTENANCE_DEST = REGDEST.INI_SYSTEM;

		public const String IGSS_AUTO_MAINTENANCE_SUB_SEC = @"IGSS";
		public const String IGSS_AUTO_MAINTENANCE_SUB_ITEM = "AutoStart_MNTSUB";
		public const int IGSS_AUTO_MAINTENANCE_SUB_DEFVAL = 0;
		public const REGDEST IGSS_AUTO_MAINTENANCE_SUB_DEST = REGDEST.INI_SYSTEM;

		public const String IGSS_DISABLE_MRE_SEC = @"IGSS";
		public const String IGSS_DISABLE_MRE_ITEM = "Disable_MRE";
		public const int IGSS_DISABLE_MRE_DEFVAL = 0;
		public const REGDEST IGSS_DISABLE_MRE_DEST = REGDEST.INI_SYSTEM;

		public const String IGSS_AUTO_MRE_SEC = @"IGSS";
		public const String IGSS_AUTO_MRE_ITEM = "AutoStart_MRE";
		public const int IGSS_AUTO_MRE_DEFVAL = 0;
		public const REGDEST IGSS_AUTO_MRE_DEST = REGDEST.INI_SYSTEM;

		public const String IGSS_AUTO_MRE_SUB_SEC = @"IGSS";
		public const String IGSS_AUTO_MRE_SUB_ITEM = "AutoStart_MRESUB";
		public const int IGSS_AUTO_MRE_SUB_DEFVAL = 0;
		public const REGDEST IGSS_AUTO_MRE_SUB_DEST = REGDEST.INI_SYSTEM;

		public const String IGSS_DISABLE_NOTIFIER_SEC = @"IGSS";
		public const String IGSS_DISABLE_NOTIFIER_ITEM = "Disable_Notifier";
		public const int IGSS_DISABLE_NOTIFIER_DEFVAL = 0;
		public const REGDEST IGSS_DISABLE_NOTIFIER_DEST = REGDEST.INI_SYSTEM;

		public const String IGSS_AUTO_NOTIFIER_SEC = @"IGSS";
		public const String IGSS_AUTO_NOTIFIER_ITEM = "AutoStart_Notifier";
		public const int IGSS_AUTO_NOTIFIER_DEFVAL = 0;
		public const REGDEST IGSS_AUTO_NOTIFIER_DEST = REGDEST.INI_SYSTEM;

		public const String IGSS_AUTO_NOTIFIER_SUB_SEC = @"IGSS";
		public const String IGSS_AUTO_NOTIFIER_SUB_ITEM = "AutoStart_NotifierSUB";
		public const int IGSS_AUTO_NOTIFIER_SUB_DEFVAL = 0;
		public const REGDEST IGSS_AUTO_NOTIFIER_SUB_DEST = REGDEST.INI_SYSTEM;

		public const String IGSS_DISABLE_WINPAGER_SEC = @"IGSS";
		public const String IGSS_DISABLE_WINPAGER_ITEM = "Disable_WinPager";
		/// <summary>
		/// The only Disable_ item in this class whose default is 1.
		/// </summary>
		public const int IGSS_DISABLE_WINPAGER_DEFVAL = 1;
		public const REGDEST IGSS_DISABLE_WINPAGER_DEST = REGDEST.INI_SYSTEM;

		public const String IGSS_AUTO_WINPAGER_SEC = @"IGSS";
		public const String IGSS_AUTO_WINPAGER_ITEM = "AutoStart_WinPager";
		public const int IGSS_AUTO_WINPAGER_DEFVAL = 0;
		public const REGDEST IGSS_AUTO_WINPAGER_DEST = REGDEST.INI_SYSTEM;

		public const String IGSS_AUTO_WINPAGER_SUB_SEC = @"IGSS";
		public const String IGSS_AUTO_WINPAGER_SUB_ITEM = "AutoStart_WinPagerSUB";
		public const int IGSS_AUTO_WINPAGER_SUB_DEFVAL = 0;
		public const REGDEST IGSS_AUTO_WINPAGER_SUB_DEST = REGDEST.INI_SYSTEM;

		/// <summary>
		/// Report and definition disable flags are in DEFAULT.TXT with different item spelling from
		/// the IGSS Disable_ flags, so they cannot be built from a shared prefix.
		/// </summary>
		public const String IGSS_DISABLE_REPORTS_SEC = @"DEFAULT.TXT";
		public const String IGSS_DISABLE_REPORTS_ITEM = "DisableReports";
		public const int IGSS_DISABLE_REPORTS_DEFVAL = 0;
		public const REGDEST IGSS_DISABLE_REPORTS_DEST = REGDEST.INI_SYSTEM;

		public const String IGSS_DISABLE_DEFINITION_SEC = @"DEFAULT.TXT";
		public const String IGSS_DISABLE_DEFINITION_ITEM = "DisableDEF";
		public const int IGSS_DISABLE_DEFINITION_DEFVAL = 0;
		public const REGDEST IGSS_DISABLE_DEFINITION_DEST = REGDEST.INI_SYSTEM;

		public const String IGSS_DISABLE_SYMEDIT_SEC = @"IGSS";
		public const String IGSS_DISABLE_SYMEDIT_ITEM = "Disable_SymEdit";
		public const int IGSS_DISABLE_SYMEDIT_DEFVAL = 0;
		public const REGDEST IGSS_DISABLE_SYMEDIT_DEST = REGDEST.INI_SYSTEM;

		public const String IGSS_DISABLE_SYSCONFIG_SEC = @"IGSS";
		public const String IGSS_DISABLE_SYSCONFIG_ITEM = "Disable_SysConfig";
		public const int IGSS_DISABLE_SYSCONFIG_DEFVAL = 0;
		public const REGDEST IGSS_DISABLE_SYSCONFIG_DEST = REGDEST.INI_SYSTEM;

		public const String IGSS_DISABLE_USERADMIN_SEC = @"IGSS";
		public const String IGSS_DISABLE_USERADMIN_ITEM = "Disable_UserAdmin";
		public const int IGSS_DISABLE_USERADMIN_DEFVAL = 0;
		public const REGDEST IGSS_DISABLE_USERADMIN_DEST = REGDEST.INI_SYSTEM;

		public const String IGSS_DISABLE_BROADCAST_SEC = @"IGSS";
		public const String IGSS_DISABLE_BROADCAST_ITEM = "Disable_Broadcast";
		public const int IGSS_DISABLE_BROADCAST_DEFVAL = 0;
		public const REGDEST IGSS_DISABLE_BROADCAST_DEST = REGDEST.INI_SYSTEM;

		public const String IGSS_STARTUSERAPPSONOP_SEC = @"IGSS";
		public const String IGSS_STARTUSERAPPSONOP_ITEM = "StartUserAppsOnOperatorStations";
		/// <summary>
		/// Defaults to 1.
		/// </summary>
		public const int IGSS_STARTUSERAPPSONOP_DEFVAL = 1;
		public const REGDEST IGSS_STARTUSERAPPSONOP_DEST = REGDEST.INI_SYSTEM;

		public const String IGSS_BACKGROUNDTEXT_SEC = @"IGSS";
		public const String IGSS_BACKGROUNDTEXT_ITEM = "BackgroundText";
		/// <summary>
		/// String default that matches the section name.
		/// </summary>
		public const String IGSS_BACKGROUNDTEXT_DEFVAL = "IGSS";
		public const REGDEST IGSS_BACKGROUNDTEXT_DEST = REGDEST.INI_SYSTEM;

		public const String IGSS_DESIGNURL_SEC = @"IGSS";
		public const String IGSS_DESIGNURL_ITEM = "DesignURL";
		public const String IGSS_DESIGNURL_DEFVAL = "";
		public const REGDEST IGSS_DESIGNURL_DEST = REGDEST.INI_SYSTEM;

		public const String IGSS_RUNTIMEURL_SEC = @"IGSS";
		public const String IGSS_RUNTIMEURL_ITEM = "RuntimeURL";
		public const String IGSS_RUNTIMEURL_DEFVAL = "";
		public const REGDEST IGSS_RUNTIMEURL_DEST = REGDEST.INI_SYSTEM;

		public const String IGSS_DONTSHOWWEBONSTARTPAGE_SEC = @"IGSS";
		public const String IGSS_DONTSHOWWEBONSTARTPAGE_ITEM = "DontShowWebOnStartPage";
		/// <summary>
		/// A bool default, so it pairs with the bool-default getter, which passes false to the
		/// native side as 0.
		/// </summary>
		public const bool IGSS_DONTSHOWWEBONSTARTPAGE_DEFVAL = false;
		public const REGDEST IGSS_DONTSHOWWEBONSTARTPAGE_DEST = REGDEST.INI_SYSTEM;

		public const String IGSS_DONTREFRESHWEBONSTARTPAGE_SEC = @"IGSS";
		public const String IGSS_DONTREFRESHWEBONSTARTPAGE_ITEM = "DontRefreshWebOnStartPage";
		public const bool IGSS_DONTREFRESHWEBONSTARTPAGE_DEFVAL = false;
		public const REGDEST IGSS_DONTREFRESHWEBONSTARTPAGE_DEST = REGDEST.INI_SYSTEM;

		/// <summary>
		/// Despite its name, this is a section name; the count and destination beside it have no
		/// item constant, so item names come from the caller.
		/// </summary>
		public const String IGSS_MRU_LIST = @"IGSS";
		/// <summary>
		/// A fixed count of 8.
		/// </summary>
		public const int IGSS_MRU_COUNT = 8;
		public const REGDEST IGSS_MRU_DEST = REGDEST.INI_USER;

		public const String IGSS_LASTRUN_SEC = @"IGSS";
		/// <summary>
		/// From here the IGSS section holds user-destination settings as well as the
		/// system-destination flags above.
		/// </summary>
		public const String IGSS_LASTRUN_ITEM = "LastRun";
		public const String IGSS_LASTRUN_DEFVAL = "";
		public const REGDEST IGSS_LASTRUN_DEST = REGDEST.INI_USER;

		public const String IGSS_SAVEWINDOWPLACEMENT_SEC = @"IGSS";
		public const String IGSS_SAVEWINDOWPLACEMENT_ITEM = "SaveWindowPlacement";
		/// <summary>
		/// Defaults to true, which the bool getter passes as 1.
		/// </summary>
		public const bool IGSS_SAVEWINDOWPLACEMENT_DEFVAL = true;
		public const REGDEST IGSS_SAVEWINDOWPLACEMENT_DEST = REGDEST.INI_USER;
		public const String IGSS_WINDOWPLACEMENT_SEC = @"IGSS";
		public const String IGSS_WINDOWPLACEMENT_ITEM = "WindowPlacement";
		public const String IGSS_WINDOWPLACEMENT_DEFVAL = "";
		public const REGDEST IGSS_WINDOWPLACEMENT_DEST = REGDEST.INI_USER;

		public const String IGSS_LEFTPANELWIDTH_SEC = @"IGSS";
		public const String IGSS_LEFTPANELWIDTH_ITEM = "LeftPanelWidth";
		/// <summary>
		/// Kept as a string setting with a string default, so any numeric use requires parsing by
		/// the caller.
		/// </summary>
		public const String IGSS_LEFTPANELWIDTH_DEFVAL = "";
		public const REGDEST IGSS_LEFTPANELWIDTH_DEST = REGDEST.INI_USER;

		public const String IGSS_CONFIGSAVED_SEC = @"IGSS";
		public const String IGSS_CONFIGSAVED_ITEM = "ConfigSaved";
		/// <summary>
		/// Bool default false, stored with the user destination.
		/// </summary>
		public const bool IGSS_CONFIGSAVED_DEFVAL = false;
		public const REGDEST IGSS_CONFIGSAVED_DEST = REGDEST.INI_USER;

		public const String IGSS_STARTUPMODE_SEC = @"IGSS";
		/// <summary>
		/// The startup mode, last mode and startup window are three string items with the user
		/// destination.
		/// </summary>
		public const String IGSS_STARTUPMODE_ITEM = "MasterStartupMode";
		public const String IGSS_STARTUPMODE_DEFVAL = "";
		public const REGDEST IGSS_STARTUPMODE_DEST = REGDEST.INI_USER;

		public const String IGSS_LASTMODE_SEC = @"IGSS";
		public const String IGSS_LASTMODE_ITEM = "MasterLastMode";
		public const String IGSS_LASTMODE_DEFVAL = "";
		public const REGDEST IGSS_LASTMODE_DEST = REGDEST.INI_USER;

		public const String IGSS_STARTUPWINDOW_SEC = @"IGSS";
		public const String IGSS_STARTUPWINDOW_ITEM = "MasterStartupWindow";
		public const String IGSS_STARTUPWINDOW_DEFVAL = "";
		public const REGDEST IGSS_STARTUPWINDOW_DEST = REGDEST.INI_USER;

		public const String IGSS_KILLOPC_SEC = @"IGSS";
		public const String IGSS_KILLOPC_ITEM = "KillOPCServer";
		/// <summary>
		/// Int setting with the system destination, in the same IGSS section as the user settings
		/// above.
		/// </summary>
		public const int IGSS_KILLOPC_DEFVAL = 0;
		public const REGDEST IGSS_KILLOPC_DEST = REGDEST.INI_SYSTEM;

		public const String IGSS_SERVERLISTFILE_SEC = @"IGSS";
		/// <summary>
		/// String setting with the system destination.
		/// </summary>
		public const String IGSS_SERVERLISTFILE_ITEM = "ServerListFile";
		public const String IGSS_SERVERLISTFILE_DEFVAL = "";
		public const REGDEST IGSS_SERVERLISTFILE_DEST = REGDEST.INI_SYSTEM;

		public const String IGSS_MASTERASENVIROMENT_SEC = @"IGSS";
		public const String IGSS_MASTERASENVIROMENT_ITEM = "UseMasterAsEnviroment";
		/// <summary>
		/// Bool default false; the item name is matched exactly as written.
		/// </summary>
		public const bool IGSS_MASTERASENVIROMENT_DEFVAL = false;
		public const REGDEST IGSS_MASTERASENVIROMENT_DEST = REGDEST.INI_SYSTEM;
		#endregion

		#region IGSS Access
		// Access control
		// ACTRLPath (generic)
		public const String ACTRL_ROOT = @"Accctrl";
		/// <summary>
		/// Section root names with no items; the items follow in the groups below.
		/// </summary>
		public const String ACTRL_ENVIRONMENT_ROOT = @"ENVIRONMENT";
		public const String ACTRL_REGISTERED_ROOT = @"REGISTERED";
		public const String ACTRL_DRVSETUP_ROOT = @"DrvSetup";

		// From ENVIRONMENT
		public const String ACTRL_PRIMLANG = @"PrimaryLanguage";
		/// <summary>
		/// Item names read from the ENVIRONMENT root; ACTRL_PRIMLANG above has the same text as
		/// PRIMLANG_ITEM and ACTRL_WORK the same as IGSSWORK_ITEM, so they name the same items.
		/// </summary>
		public const String ACTRL_SECLANG = @"SecondaryLanguage";
		public const String ACTRL_STATION = @"IGSSSTATION";
		public const String ACTRL_WORK = @"IGSSWORK";
		/// <summary>
		/// None of these item names has a default or destination constant, so both must be supplied
		/// at the call.
		/// </summary>
		public const String ACTRL_AVIFILE = @"LoginAvi";

		// From REGISTERED
		public const String ACTRL_LATESTUSER = @"LatestUserLoggedIn";

		/// <summary>
		/// Access-control settings use the Accctrl section, which has the same text as ACTRL_ROOT.
		/// </summary>
		public const String ACTRL_IGNOREUID_SEC = @"Accctrl";
		public const String ACTRL_IGNOREUID_ITEM = "IgnoreUID";
		/// <summary>
		/// Defaults to 1, so the bool getter with this default yields true unless a zero is stored.
		/// </summary>
		public const int ACTRL_IGNOREUID_DEFVAL = 1;
		public const REGDEST ACTRL_IGNOREUID_DEST = REGDEST.INI_SYSTEM;

		// From Accctrl
		public const String ACTRL_MONITORONLY_SEC = @"Accctrl";
		/// <summary>
		/// This item name is also used by ACTRL_RESTRICTED below with the same section, default and
		/// destination, so both groups address one entry and a write through either changes what
		/// the other reads.
		/// </summary>
		public const String ACTRL_MONITORONLY_ITEM = "RestrictedMode";
		public const int ACTRL_MONITORONLY_DEFVAL = 0;
		public const REGDEST ACTRL_MONITORONLY_DEST = REGDEST.INI_SYSTEM;

		public const String ACTRL_SAVELATESTUSER_SEC = @"Accctrl";
		public const String ACTRL_SAVELATESTUSER_ITEM = "SaveLatestUserLoggedIn";
		public const int ACTRL_SAVELATESTUSER_DEFVAL = 1;
		/// <summary>
		/// Defaults to 1.
		/// </summary>
		public const REGDEST ACTRL_SAVELATESTUSER_DEST = REGDEST.INI_SYSTEM;

		public const String ACTRL_OLDSTYLE_SEC = @"Accctrl";
		public const String ACTRL_OLDSTYLE_ITEM = "OldStyleLogin";
		public const int ACTRL_OLDSTYLE_DEFVAL = 0;
		public const REGDEST ACTRL_OLDSTYLE_DEST = REGDEST.INI_SYSTEM;

		public const String ACTRL_ALLOWPERMLOGIN_SEC = @"Accctrl";
		public const String ACTRL_ALLOWPERMLOGIN_ITEM = "AllowPermLogin";
		public const int ACTRL_ALLOWPERMLOGIN_DEFVAL = 1;
		/// <summary>
		/// Defaults to 1.
		/// </summary>
		public const REGDEST ACTRL_ALLOWPERMLOGIN_DEST = REGDEST.INI_SYSTEM;

		public const String ACTRL_ENCRYPTPWD_SEC = @"Accctrl";
		public const String ACTRL_ENCRYPTPWD_ITEM = "EncryptPwd";
		public const int ACTRL_ENCRYPTPWD_DEFVAL = 1;
		/// <summary>
		/// Defaults to 1.
		/// </summary>
		public const REGDEST ACTRL_ENCRYPTPWD_DEST = REGDEST.INI_SYSTEM;

		/// <summary>
		/// Despite the ACTRL prefix, this setting lives in DEFAULT.TXT, not Accctrl.
		/// </summary>
		public const String ACTRL_NOTEHISTORY_SEC = @"DEFAULT.TXT";
		public const String ACTRL_NOTEHISTORY_ITEM = "HistoryOnNotes";
		public const int ACTRL_NOTEHISTORY_DEFVAL = 0;
		public const REGDEST ACTRL_NOTEHISTORY_DEST = REGDEST.INI_SYSTEM;

		public const String ACTRL_NOACCESS_SEC = @"Accctrl";
		/// <summary>
		/// Int default 0 with the system destination.
		/// </summary>
		public const String ACTRL_NOACCESS_ITEM = "NoWriteAccess";
		public const int ACTRL_NOACCESS_DEFVAL = 0;
		public const REGDEST ACTRL_NOACCESS_DEST = REGDEST.INI_SYSTEM;

		public const String ACTRL_FORCELOGIN_SEC = @"Accctrl";
		public const String ACTRL_FORCELOGIN_ITEM = "ForceLogin";
		public const int ACTRL_FORCELOGIN_DEFVAL = 0;
		/// <summary>
		/// Int default 0.
		/// </summary>
		public const REGDEST ACTRL_FORCELOGIN_DEST = REGDEST.INI_SYSTEM;

		public const String ACTRL_AUDITTRAIL_SEC = @"Accctrl";
		public const String ACTRL_AUDITTRAIL_ITEM = "AuditTrail";
		public const int ACTRL_AUDITTRAIL_DEFVAL = 0;
		/// <summary>
		/// Int default 0; the detailed audit items below have defaults of their own.
		/// </summary>
		public const REGDEST ACTRL_AUDITTRAIL_DEST = REGDEST.INI_SYSTEM;

		/// <summary>
		/// The detailed audit items come in Store and Comment pairs for each area, with no section
		/// or destination constants of their own, so the caller supplies both.
		/// </summary>
		public const String ACTRL_AUDITOUTPUTSTORE_ITEM = "AuditOutputStore";
		/// <summary>
		/// Each Store and Comment item defaults to 1.
		/// </summary>
		public const int ACTRL_AUDITOUTPUTSTORE_DEFVAL = 1;
		public const String ACTRL_AUDITOUTPUTCOMMENT_ITEM = "AuditOutputComment";
		public const int ACTRL_AUDITOUTPUTCOMMENT_DEFVAL = 1;
		public const String ACTRL_AUDITLIMITSSTORE_ITEM = "AuditLimitsStore";
		public const int ACTRL_AUDITLIMITSSTORE_DEFVAL = 1;
		public const String ACTRL_AUDITLIMITSCOMMENT_ITEM = "AuditLimitsComment";
		public const int ACTRL_AUDITLIMITSCOMMENT_DEFVAL = 1;
		public const String ACTRL_AUDITACCESSSTORE_ITEM = "AuditAccessStore";
		public const int ACTRL_AUDITACCESSSTORE_DEFVAL = 1;
		public const String ACTRL_AUDITACCESSCOMMENT_ITEM = "AuditAccessComment";
		public const int ACTRL_AUDITACCESSCOMMENT_DEFVAL = 1;
		public const String ACTRL_AUDITNOTESSTORE_ITEM = "AuditNotesStore";
		public const int ACTRL_AUDITNOTESSTORE_DEFVAL = 1;
		public const String ACTRL_AUDITNOTESCOMMENT_ITEM = "AuditNotesComment";
		public const int ACTRL_AUDITNOTESCOMMENT_DEFVAL = 1;
		public const String ACTRL_AUDITSYSTEMSTORE_ITEM = "AuditSystemStore";
		public const int ACTRL_AUDITSYSTEMSTORE_DEFVAL = 1;
		public const String ACTRL_AUDITSYSTEMCOMMENT_ITEM = "AuditSystemComment";
		public const int ACTRL_AUDITSYSTEMCOMMENT_DEFVAL = 1;
		public const String ACTRL_AUDITDATASTORE_ITEM = "AuditDataStore";
		public const int ACTRL_AUDITDATASTORE_DEFVAL = 1;
		public const String ACTRL_AUDITDATACOMMENT_ITEM = "AuditDataComment";
		public const int ACTRL_AUDITDATACOMMENT_DEFVAL = 1;
		/// <summary>
		/// The only item in this block with a default of 0.
		/// </summary>
		public const String ACTRL_AUDITKEEPDAYS_ITEM = "AuditKeepDays";
		public const int ACTRL_AUDITKEEPDAYS_DEFVAL = 0;

		/// <summary>
		/// Int setting in Accctrl with a default of 0.
		/// </summary>
		public const String ACTRL_AUTODISCONNECT_SEC = @"Accctrl";
		public const String ACTRL_AUTODISCONNECT_ITEM = "AutoDisconnect";
		public const int ACTRL_AUTODISCONNECT_DEFVAL = 0;
		public const REGDEST ACTRL_AUTODISCONNECT_DEST = REGDEST.INI_SYSTEM;

		public const String ACTRL_TRANSLATEMODE_SEC = @"Accctrl";
		/// <summary>
		/// Int default 0.
		/// </summary>
		public const String ACTRL_TRANSLATEMODE_ITEM = "TranslateMode";
		public const int ACTRL_TRANSLATEMODE_DEFVAL = 0;
		public const REGDEST ACTRL_TRANSLATEMODE_DEST = REGDEST.INI_SYSTEM;

		public const String ACTRL_RESTRICTED_SEC = @"Accctrl";
		/// <summary>
		/// Same text, default and destination as ACTRL_MONITORONLY, so both groups read and write
		/// the same stored value.
		/// </summary>
		public const String ACTRL_RESTRICTED_ITEM = "RestrictedMode";
		public const int ACTRL_RESTRICTED_DEFVAL = 0;
		public const REGDEST ACTRL_RESTRICTED_DEST = REGDEST.INI_SYSTEM;

		#endregion

		#region DefRun32
		/// <summary>
		/// DEFRUN_SEC and the section constants below share the same text.
		/// </summary>
		public const String DEFRUN_SEC = "DefRun32";
		public const String DEFRUN_CHELM_APP_SEC = "DefRun32";
		public const String DEFRUN_CHELM_APP_ITEM = "ChelmApp";
		/// <summary>
		/// String default used when this item is read with the string getter.
		/// </summary>
		public const String DEFRUN_CHELM_APP_DEFVAL = "chelm *";
		public const REGDEST DEFRUN_CHELM_APP_DEST = REGDEST.INI_SYSTEM;

		public const String DEFRUN_SCAN_FREQ_SEC = "DefRun32";
		public const String DEFRUN_SCAN_FREQ_ITEM = "Scan frequency";
		/// <summary>
		/// The default is a single string of space-separated numbers with some double spaces; a
		/// split on single spaces using String.Split(' ') without options yields empty entries
		/// between them.
		/// </summary>
		public const String DEFRUN_SCAN_FREQ_DEFVAL = "0 0 2000  5000  10000  30000";
		/// <summary>
		/// Uses the user destination, while the other DefRun32 setting uses the system one.
		/// </summary>
		public const REGDEST DEFRUN_SCAN_FREQ_DEST = REGDEST.INI_USER;

		#endregion

		#region DC-Settings
		/// <summary>
		/// DC section of bool settings, each with its own section constant.
		/// </summary>
		public const String DC_SEC = "DC";
		public const String DC_RUNSIMULATED_SEC = "DC";
		public const String DC_RUNSIMULATED_ITEM = "RunSimulated";
		/// <summary>
		/// Bool default false, passed to the native side as 0 by the bool getter.
		/// </summary>
		public const bool DC_RUNSIMULATED_DEFVAL = false;
		public const REGDEST DC_RUNSIMULATED_DEST = REGDEST.INI_SYSTEM;

		public const String DC_DONTSTOPDCIFCOMLOCKED_SEC = "DC";
		public const String DC_DONTSTOPDCIFCOMLOCKED_ITEM = "DontStopDCIfCOMLocked";
		/// <summary>
		/// Bool default false.
		/// </summary>
		public const bool DC_DONTSTOPDCIFCOMLOCKED_DEFVAL = false;
		public const REGDEST DC_DONTSTOPDCIFCOMLOCKED_DEST = REGDEST.INI_SYSTEM;

		public const String DC_ENABLECALC_SEC = "DC";
		public const String DC_ENABLECALC_ITEM = "CalcOn";
		/// <summary>
		/// The only DC setting with a default of true, passed to the native side as 1.
		/// </summary>
		public const bool DC_ENABLECALC_DEFVAL = true;
		public const REGDEST DC_ENABLECALC_DEST = REGDEST.INI_SYSTEM;


		#endregion

		#region Audit trail
		/// <summary>
		/// Section constant for the whole AuditTrail group.
		/// </summary>
		public const String AUDITTRAIL_SEC = "AuditTrail";

		public const String AUDITTRAIL_PRINTERNAME_SEC = "AuditTrail";
		/// <summary>
		/// The three print items below have no default constant; the byte[] getter at the top takes
		/// no default, while the string and int getters require one.
		/// </summary>
		public const String AUDITTRAIL_PRINTERNAME_ITEM = "PRINTERNAME";
		public const REGDEST AUDITTRAIL_PRINTERNAME_DEST = REGDEST.INI_USER;

		public const String AUDITTRAIL_PRINTDEVMODE_SEC = "AuditTrail";
		public const String AUDITTRAIL_PRINTDEVMODE_ITEM = "PRINTDEVMODE";
		/// <summary>
		/// Item with no default constant, like the printer name above.
		/// </summary>
		public const REGDEST AUDITTRAIL_PRINTDEVMODE_DEST = REGDEST.INI_USER;

		public const String AUDITTRAIL_PRINTDEVNAMES_SEC = "AuditTrail";
		public const String AUDITTRAIL_PRINTDEVNAMES_ITEM = "PRINTDEVNAMES";
		/// <summary>
		/// Item with no default constant, like the two above.
		/// </summary>
		public const REGDEST AUDITTRAIL_PRINTDEVNAMES_DEST = REGDEST.INI_USER;

		public const String AUDITTRAIL_PRINTERMARGINTOP_SEC = "AuditTrail";
		public const String AUDITTRAIL_PRINTERMARGINTOP_ITEM = "PRMARGTOP";
		/// <summary>
		/// All four margin settings default to 38.
		/// </summary>
		public const int AUDITTRAIL_PRINTERMARGINTOP_DEFVAL = 38;
		public const REGDEST AUDITTRAIL_PRINTERMARGINTOP_DEST = REGDEST.INI_USER;

		public const String AUDITTRAIL_PRINTERMARGINBOTTOM_SEC = "AuditTrail";
		public const String AUDITTRAIL_PRINTERMARGINBOTTOM_ITEM = "PRMARGBOT";
		/// <summary>
		/// Same default as the top margin.
		/// </summary>
		public const int AUDITTRAIL_PRINTERMARGINBOTTOM_DEFVAL = 38;
		public const REGDEST AUDITTRAIL_PRINTERMARGINBOTTOM_DEST = REGDEST.INI_USER;

		public const String AUDITTRAIL_PRINTERMARGINLEFT_SEC = "AuditTrail";
		public const String AUDITTRAIL_PRINTERMARGINLEFT_ITEM = "PRMARGLEFT";
		/// <summary>
		/// Same default as the other margins; its destination constant follows after the blank
		/// line.
		/// </summary>
		public const int AUDITTRAIL_PRINTERMARGINLEFT_DEFVAL = 38;

		/// <summary>
		/// Destination for the left margin, declared apart from its group but with the same user
		/// value.
		/// </summary>
		public const REGDEST AUDITTRAIL_PRINTERMARGINLEFT_DEST = REGDEST.INI_USER;
		public const String AUDITTRAIL_PRINTERMARGINRIGHT_SEC = "AuditTrail";
		public const String AUDITTRAIL_PRINTERMARGINRIGHT_ITEM = "PRMARGRIGHT";
		/// <summary>
		/// Same default as the other three margins.
		/// </summary>
		public const int AUDITTRAIL_PRINTERMARGINRIGHT_DEFVAL = 38;
		public const REGDEST AUDITTRAIL_PRINTERMARGINRIGHT_DEST = REGDEST.INI_USER;

		/// <summary>
		/// Although it is in the audit trail region, this setting is stored in the ENVIRONMENT
		/// section with the system destination.
		/// </summary>
		public const String AUDITTRAIL_CONNECTSTRING_SEC = "ENVIRONMENT";
		public const String AUDITTRAIL_CONNECTSTRING_ITEM = "SqlServerAuditConnectString";
		public const String AUDITTRAIL_CONNECTSTRING_DEFVAL = "";
		public const REGDEST AUDITTRAIL_CONNECTSTRING_DEST = REGDEST.INI_SYSTEM;

		public const String AUDITTRAIL_WINDOWPLACEMENT_SEC = "AuditTrail";
		/// <summary>
		/// Same item name as the IGSS, Dashboard and Analyzer WindowPlacement settings; only the
		/// section tells them apart.
		/// </summary>
		public const String AUDITTRAIL_WINDOWPLACEMENT_ITEM = "WindowPlacement";
		public const String AUDITTRAIL_WINDOWPLACEMENT_DEFVAL = "";
		public const REGDEST AUDITTRAIL_WINDOWPLACEMENT_DEST = REGDEST.INI_USER;
		#endregion

		#region Dashboard
		/// <summary>
		/// Dashboard settings all use the user destination.
		/// </summary>
		public const String DASHBOARD_SEC = "Dashboard";

		public const String DASHBOARD_DEFAULTFILE_SEC = "Dashboard";
		public const String DASHBOARD_DEFAULTFILE_ITEM = "DefaultFile";
		public const String DASHBOARD_DEFAULTFILE_DEFVAL = "";
		public const REGDEST DASHBOARD_DEFAULTFILE_DEST = REGDEST.INI_USER;

		public const String DASHBOARD_MRU_SEC = "Dashboard";
		/// <summary>
		/// A composite format string: String.Format(DASHBOARD_MRU_ITEM, 3) gives "MRU_3", so each
		/// numbered entry is a separate item.
		/// </summary>
		public const String DASHBOARD_MRU_ITEM = "MRU_{0}"; // append number
		public const String DASHBOARD_MRU_DEFVAL = "";
		public const REGDEST DASHBOARD_MRU_DEST = REGDEST.INI_USER;

		public const String DASHBOARD_PRINTERNAME_SEC = "Dashboard";
		/// <summary>
		/// Printer name and device items again have no default constant, like the audit trail ones.
		/// </summary>
		public const String DASHBOARD_PRINTERNAME_ITEM = "PRINTERNAME";
		public const REGDEST DASHBOARD_PRINTERNAME_DEST = REGDEST.INI_USER;

		public const String DASHBOARD_PRINTDEVMODE_SEC = "Dashboard";
		public const String DASHBOARD_PRINTDEVMODE_ITEM = "PRINTDEVMODE";
		public const REGDEST DASHBOARD_PRINTDEVMODE_DEST = REGDEST.INI_USER;

		public const String DASHBOARD_PRINTDEVNAMES_SEC = "Dashboard";
		public const String DASHBOARD_PRINTDEVNAMES_ITEM = "PRINTDEVNAMES";
		public const REGDEST DASHBOARD_PRINTDEVNAMES_DEST = REGDEST.INI_USER;

		public const String DASHBOARD_PRINTERMARGINLEFT_SEC = "Dashboard";
		public const String DASHBOARD_PRINTERMARGINLEFT_ITEM = "PRMARGLEFT";
		/// <summary>
		/// All four dashboard margins default to 38, in a different declaration order from the
		/// audit trail margins.
		/// </summary>
		public const int DASHBOARD_PRINTERMARGINLEFT_DEFVAL = 38;
		public const REGDEST DASHBOARD_PRINTERMARGINLEFT_DEST = REGDEST.INI_USER;

		public const String DASHBOARD_PRINTERMARGINTOP_SEC = "Dashboard";
		public const String DASHBOARD_PRINTERMARGINTOP_ITEM = "PRMARGTOP";
		public const int DASHBOARD_PRINTERMARGINTOP_DEFVAL = 38;
		public const REGDEST DASHBOARD_PRINTERMARGINTOP_DEST = REGDEST.INI_USER;

		public const String DASHBOARD_PRINTERMARGINRIGHT_SEC = "Dashboard";
		public const String DASHBOARD_PRINTERMARGINRIGHT_ITEM = "PRMARGRIGHT";
		public const int DASHBOARD_PRINTERMARGINRIGHT_DEFVAL = 38;
		public const REGDEST DASHBOARD_PRINTERMARGINRIGHT_DEST = REGDEST.INI_USER;

		public const String DASHBOARD_PRINTERMARGINBOTTOM_SEC = "Dashboard";
		public const String DASHBOARD_PRINTERMARGINBOTTOM_ITEM = "PRMARGBOT";
		public const int DASHBOARD_PRINTERMARGINBOTTOM_DEFVAL = 38;
		public const REGDEST DASHBOARD_PRINTERMARGINBOTTOM_DEST = REGDEST.INI_USER;

		public const String DASHBOARD_WINDOWPLACEMENT_SEC = "Dashboard";
		public const String DASHBOARD_WINDOWPLACEMENT_ITEM = "WindowPlacement";
		public const String DASHBOARD_WINDOWPLACEMENT_DEFVAL = "";
		public const REGDEST DASHBOARD_WINDOWPLACEMENT_DEST = REGDEST.INI_USER;

		public const String DASHBOARD_NAV_DASHBOARDVIEW_SEC = "Dashboard";
		public const String DASHBOARD_NAV_DASHBOARDVIEW_ITEM = "Nav_DashboardView";
		/// <summary>
		/// Default 4, the same as the report view setting.
		/// </summary>
		public const int DASHBOARD_NAV_DASHBOARDVIEW_DEFVAL = 4;
		public const REGDEST DASHBOARD_NAV_DASHBOARDVIEW_DEST = REGDEST.INI_USER;

		public const String DASHBOARD_NAV_DASHBOARDSORT_SEC = "Dashboard";
		public const String DASHBOARD_NAV_DASHBOARDSORT_ITEM = "Nav_DashboardSort";
		public const int DASHBOARD_NAV_DASHBOARDSORT_DEFVAL = 0;
		public const REGDEST DASHBOARD_NAV_DASHBOARDSORT_DEST = REGDEST.INI_USER;

		public const String DASHBOARD_DEFAULTSERVER_SEC = "Dashboard";
		/// <summary>
		/// String item for the default server, kept apart from the numbered server list below.
		/// </summary>
		public const String DASHBOARD_DEFAULTSERVER_ITEM = "DefaultServer";
		public const String DASHBOARD_DEFAULTSERVER_DEFVAL = "";
		public const REGDEST DASHBOARD_DEFAULTSERVER_DEST = REGDEST.INI_USER;

		public const String DASHBOARD_SERVER_SEC = "Dashboard";
		/// <summary>
		/// Formatted the same way as the MRU items: a number of 2 gives "SVR_2".
		/// </summary>
		public const String DASHBOARD_SERVER_ITEM = "SVR_{0}"; // append number
		public const String DASHBOARD_SERVER_DEFVAL = "";
		public const REGDEST DASHBOARD_SERVER_DEST = REGDEST.INI_USER;

		public const String DASHBOARD_SERVERLABEL_SEC = "Dashboard";
		/// <summary>
		/// Formatting this and the server item with the same number gives two distinct items, such
		/// as "SVR_2" and "LBL_2".
		/// </summary>
		public const String DASHBOARD_SERVERLABEL_ITEM = "LBL_{0}"; // append number
		public const String DASHBOARD_SERVERLABEL_DEFVAL = "";
		public const REGDEST DASHBOARD_SERVERLABEL_DEST = REGDEST.INI_USER;

		public const String DASHBOARD_SERVERSELECTABLE_SEC = "Dashboard";
		public const String DASHBOARD_SERVERSELECTABLE_ITEM = "ManualServerSelection";
		/// <summary>
		/// Int setting with default 0.
		/// </summary>
		public const int DASHBOARD_SERVERSELECTABLE_DEFVAL = 0;
		public const REGDEST DASHBOARD_SERVERSELECTABLE_DEST = REGDEST.INI_USER;

		public const String DASHBOARD_AUTOEXPANDRIBBON_SEC = "Dashboard";
		public const String DASHBOARD_AUTOEXPANDRIBBON_ITEM = "AutoExpandRibbon";
		/// <summary>
		/// Int setting with default 0.
		/// </summary>
		public const int DASHBOARD_AUTOEXPANDRIBBON_DEFVAL = 0;
		public const REGDEST DASHBOARD_AUTOEXPANDRIBBON_DEST = REGDEST.INI_USER;

		#endregion

		#region Analyzer
		/// <summary>
		/// Analyzer settings all use the user destination.
		/// </summary>
		public const String ANALYZER_SEC = "Analyzer";

		public const String ANALYZER_DEFSTARTTIME_SEC = "Analyzer";
		/// <summary>
		/// The start time, stop time and speed items have no default constant, so the caller
		/// supplies any default.
		/// </summary>
		public const String ANALYZER_DEFSTARTTIME_ITEM = "defaultStartTime";
		public const REGDEST ANALYZER_DEFSTARTTIME_DEST = REGDEST.INI_USER;

		public const String ANALYZER_DEFSTOPTIME_SEC = "Analyzer";
		public const String ANALYZER_DEFSTOPTIME_ITEM = "defaultStopTime";
		public const REGDEST ANALYZER_DEFSTOPTIME_DEST = REGDEST.INI_USER;

		public const String ANALYZER_DEFSPEED_SEC = "Analyzer";
		public const String ANALYZER_DEFSPEED_ITEM = "defaultSpeed";
		public const REGDEST ANALYZER_DEFSPEED_DEST = REGDEST.INI_USER;

		public const String ANALYZER_ONTOP_SEC = "Analyzer";
		public const String ANALYZER_ONTOP_ITEM = "onTop";
		/// <summary>
		/// Int default 0.
		/// </summary>
		public const int ANALYZER_ONTOP_DEFVAL = 0;
		public const REGDEST ANALYZER_ONTOP_DEST = REGDEST.INI_USER;

		public const String ANALYZER_WINDOWPLACEMENT_SEC = "Analyzer";
		public const String ANALYZER_WINDOWPLACEMENT_ITEM = "WindowPlacement";
		/// <summary>
		/// Same item name as the other WindowPlacement settings, told apart by section.
		/// </summary>
		public const String ANALYZER_WINDOWPLACEMENT_DEFVAL = "";
		public const REGDEST ANALYZER_WINDOWPLACEMENT_DEST = REGDEST.INI_USER;
		#endregion

		#region Mnt32
		/// <summary>
		/// MNT_ROOT and MNT_REQEDITPWD_SEC have the same text.
		/// </summary>
		public const String MNT_ROOT = "Mnt32";
		public const String MNT_REQEDITPWD_SEC = "Mnt32";
		public const String MNT_REQEDITPWD_ITEM = "ReqEditPwd";
		/// <summary>
		/// Int default 0 with the system destination.
		/// </summary>
		public const int MNT_REQEDITPWD_DEFVAL = 0;
		public const REGDEST MNT_REQEDITPWD_DEST = REGDEST.INI_SYSTEM;
		#endregion
		#endregion

		/// <summary>
		/// A static field rather than a const, so it can be reassigned at runtime, and every caller
		/// sees the change.
		/// </summary>
		public static String NOSTATION = @"No station name";
	}
}//IGSS
