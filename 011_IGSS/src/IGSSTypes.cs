using System;

namespace IGSS
{
	/// <summary>
	/// A time stamp of the runtime: a FILETIME count (100 ns since 1601), zone-free. A zero count
	/// is the "no time" value; DateTime values before 1601 convert to it.
	/// </summary>
	public struct IGSSTIME : IComparable
	{
		private const long FILETIME_EPOCH = 504911232000000000L;	// DateTime ticks of 1601-01-01
		private long ft;

		private static bool s_showUTC;

		public static implicit operator IGSSTIME(DateTime dt)
		{
			IGSSTIME t;
			t.ft = Math.Max(0L, dt.Ticks - FILETIME_EPOCH);
			return t;
		}

		public static implicit operator DateTime(IGSSTIME t)
		{
			return new DateTime(t.ft + FILETIME_EPOCH);
		}

		public static bool operator ==(IGSSTIME x, IGSSTIME y) { return x.ft == y.ft; }
		public static bool operator !=(IGSSTIME x, IGSSTIME y) { return x.ft != y.ft; }
		public static bool operator <(IGSSTIME x, IGSSTIME y) { return x.ft < y.ft; }
		public static bool operator >(IGSSTIME x, IGSSTIME y) { return x.ft > y.ft; }
		public static bool operator <=(IGSSTIME x, IGSSTIME y) { return x.ft <= y.ft; }
		public static bool operator >=(IGSSTIME x, IGSSTIME y) { return x.ft >= y.ft; }
		public static bool operator ==(IGSSTIME x, DateTime y) { return x == (IGSSTIME)y; }
		public static bool operator ==(DateTime x, IGSSTIME y) { return (IGSSTIME)x == y; }
		public static bool operator !=(IGSSTIME x, DateTime y) { return x != (IGSSTIME)y; }
		public static bool operator !=(DateTime x, IGSSTIME y) { return (IGSSTIME)x != y; }
		public static bool operator <(IGSSTIME x, DateTime y) { return x < (IGSSTIME)y; }
		public static bool operator <(DateTime x, IGSSTIME y) { return (IGSSTIME)x < y; }
		public static bool operator >(IGSSTIME x, DateTime y) { return x > (IGSSTIME)y; }
		public static bool operator >(DateTime x, IGSSTIME y) { return (IGSSTIME)x > y; }
		public static bool operator <=(IGSSTIME x, DateTime y) { return x <= (IGSSTIME)y; }
		public static bool operator <=(DateTime x, IGSSTIME y) { return (IGSSTIME)x <= y; }
		public static bool operator >=(IGSSTIME x, DateTime y) { return x >= (IGSSTIME)y; }
		public static bool operator >=(DateTime x, IGSSTIME y) { return (IGSSTIME)x >= y; }

		public override bool Equals(object o) { return o is IGSSTIME && ((IGSSTIME)o).ft == ft; }
		public override int GetHashCode() { return ft.GetHashCode(); }
		public int CompareTo(object o) { return ft.CompareTo(((IGSSTIME)o).ft); }
		public override string ToString() { return ((DateTime)this).ToString(); }

		public static IGSSTIME zeroIGSSTime() { return new IGSSTIME(); }
		public static bool isZeroIGSSTime(IGSSTIME t) { return t.ft == 0; }
		public bool isZeroIGSSTime() { return ft == 0; }

		/// <summary>The current local time.</summary>
		public static IGSSTIME ltime() { return DateTime.Now; }

		public static int CompareIGSSTime(IGSSTIME x, IGSSTIME y) { return x.ft.CompareTo(y.ft); }
		public static long diffIGSSTimeMSec(IGSSTIME x, IGSSTIME y) { return (x.ft - y.ft) / 10000; }

		/// <summary>
		/// Shifts the time by this machine's UTC offset at that time: towards local time when
		/// toLocal is true, towards UTC otherwise. A zero time stays zero.
		/// </summary>
		public static void AddUtcOffset(ref IGSSTIME t, bool toLocal)
		{
			if (t.ft == 0)
				return;
			DateTime dt = (DateTime)t;
			t = toLocal ? DateTime.SpecifyKind(dt, DateTimeKind.Utc).ToLocalTime()
				: DateTime.SpecifyKind(dt, DateTimeKind.Local).ToUniversalTime();
		}
		public IGSSTIME AddUtcOffset(bool toLocal) { IGSSTIME t = this; AddUtcOffset(ref t, toLocal); return t; }

		public static void addIGSSTimeMSec(ref IGSSTIME t, double ms) { t.ft += (long)(ms * 10000.0); }
		public static void addIGSSTimeSec(ref IGSSTIME t, int s) { t.ft += s * 10000000L; }
		public static void addIGSSTimeHour(ref IGSSTIME t, int h) { t.ft += h * 36000000000L; }
		public static void addIGSSTimeDay(ref IGSSTIME t, int d) { t.ft += d * 864000000000L; }
		public static void addIGSSTimeMonth(ref IGSSTIME t, int m) { t = ((DateTime)t).AddMonths(m); }
		public IGSSTIME addIGSSTimeMSec(double ms) { IGSSTIME t = this; addIGSSTimeMSec(ref t, ms); return t; }
		public IGSSTIME addIGSSTimeSec(int s) { IGSSTIME t = this; addIGSSTimeSec(ref t, s); return t; }
		public IGSSTIME addIGSSTimeHour(int h) { IGSSTIME t = this; addIGSSTimeHour(ref t, h); return t; }
		public IGSSTIME addIGSSTimeDay(int d) { IGSSTIME t = this; addIGSSTimeDay(ref t, d); return t; }
		public IGSSTIME addIGSSTimeMonth(int m) { IGSSTIME t = this; addIGSSTimeMonth(ref t, m); return t; }
		public IGSSTIME addIGSSTimeYear(int y) { return ((DateTime)this).AddYears(y); }
		public TimeSpan Subtract(IGSSTIME t) { return new TimeSpan(ft - t.ft); }

		/// <summary>Whether times are shown in UTC; a process-wide display setting.</summary>
		public static void bSetShowUTCTime(bool show) { s_showUTC = show; }
		public static void bSetShowUTCTime(int show) { s_showUTC = show != 0; }
		public static bool bGetShowUTCTime() { return s_showUTC; }

		public static string vFormatDate(IGSSTIME t) { return ((DateTime)t).ToShortDateString(); }
		public static string vFormatTime(IGSSTIME t) { return ((DateTime)t).ToLongTimeString(); }
	}

	/// <summary>Object atom number: the runtime's id of an object.</summary>
	public struct IGSSOBJOAN
	{
		private int oan;

		public static readonly IGSSOBJOAN NIL = (IGSSOBJOAN)0;
		public static readonly IGSSOBJOAN ZERO_OAN = (IGSSOBJOAN)0;
		public static IGSSOBJOAN GetEmpty() { return NIL; }

		public static implicit operator IGSSOBJOAN(int i) { IGSSOBJOAN o; o.oan = i; return o; }
		public static implicit operator int(IGSSOBJOAN o) { return o.oan; }
		public static explicit operator uint(IGSSOBJOAN o) { return (uint)o.oan; }
		public static bool operator ==(IGSSOBJOAN x, IGSSOBJOAN y) { return x.oan == y.oan; }
		public static bool operator !=(IGSSOBJOAN x, IGSSOBJOAN y) { return x.oan != y.oan; }
		public override bool Equals(object o) { return o is IGSSOBJOAN && ((IGSSOBJOAN)o).oan == oan; }
		public override int GetHashCode() { return oan; }
		public override string ToString() { return oan.ToString(); }
	}

	/// <summary>Atom index of an object: which value of the object (command, state, table index...).</summary>
	public enum IGSS_ATOMIX
	{
		ANY = -1, ATIX_NONE = -1,
		aix0 = 0, aix1 = 1, aix2 = 2,
		CMD = 0, EC = 0, OFF = 0,
		VALUE = 0, ATOMIX_VALUE = 0,
		ATIX_DIG_CMD = 0, ATIX_DIG_ST = 1, ATIX_DIG_ANAVAL = 2, ATIX_DIG_ALMIN = 3, ATIX_DIG_ALMOUT = 4,
		ATIX_ANA_HAL = 0, ATIX_ANA_HLM = 1, ATIX_ANA_ACT = 2, ATIX_ANA_SETP = 3, ATIX_ANA_LLM = 4,
		ATIX_ANA_LAL = 5, ATIX_ANA_ALMIN = 6, ATIX_ANA_ALMOUT = 7, ATIX_ANA_HSCAL = 8, ATIX_ANA_LSCAL = 9,
		ATIX_CNT_DIGCMD = 0, ATIX_CNT_CNT = 1, ATIX_CNT_LIMIT = 2, ATIX_CNT_PRESET = 3,
		ATIX_STR_STRING = 0
	}

	/// <summary>An analog value (real64); NaN marks a passive value.</summary>
	public struct IGSSANAVAL
	{
		private double val;

		public static readonly IGSSANAVAL NaN = double.NaN;
		public bool IsNaN() { return double.IsNaN(val); }

		public static implicit operator IGSSANAVAL(double d) { IGSSANAVAL a; a.val = d; return a; }
		public static implicit operator double(IGSSANAVAL a) { return a.val; }
		public override string ToString() { return val.ToString(); }
	}

	/// <summary>
	/// Quality of a value: the OPC quality byte in the low 8 bits (its major state in bits 6-7,
	/// 3 = good), the runtime's own flags above.
	/// </summary>
	public struct IGSSQUALITY
	{
		private uint q;

		public static readonly IGSSQUALITY BAD = (IGSSQUALITY)0x00u, IGSSQ_BAD = BAD, INVALID = BAD;
		public static readonly IGSSQUALITY qualGOOD = (IGSSQUALITY)0xC0u, QUAL_GOOD_NO_SPECIF_REASON = qualGOOD;
		public static readonly IGSSQUALITY LOCAL_OVERRIDE = (IGSSQUALITY)0xD8u;
		public static readonly IGSSQUALITY NEW = (IGSSQUALITY)0x10000u, IGSSQ_NEW = NEW;
		public static readonly IGSSQUALITY ACC_GROUPED = (IGSSQUALITY)0x20000u, IGSSQ_GROUPED = ACC_GROUPED;
		public static readonly IGSSQUALITY NODBVALUE = (IGSSQUALITY)0x40000u, ACC_NODBVALUE = NODBVALUE, IGSSQ_NODBVALUE = NODBVALUE;
		public static readonly IGSSQUALITY ACCEPTED = (IGSSQUALITY)0x80000u, IGSSQ_ACCEPTED = ACCEPTED;
		private const uint SPOOL = 0x100000u;
		private const uint OUT = 0x400000u;

		/// <summary>The OPC major quality (bits 6-7 of the OPC byte): 3 good, 0 bad.</summary>
		public byte opcQuality
		{
			get { return (byte)((q >> 6) & 3); }
			set { q = (q & ~0xC0u) | (((uint)value & 3u) << 6); }
		}
		/// <summary>The value came from the spool (delayed delivery).</summary>
		public bool igssSpool
		{
			get { return (q & SPOOL) != 0; }
			set { q = value ? (q | SPOOL) : (q & ~SPOOL); }
		}

		/// <summary>The value was written out (to the plant) rather than read in.</summary>
		public bool igssOut
		{
			get { return (q & OUT) != 0; }
			set { q = value ? (q | OUT) : (q & ~OUT); }
		}

		public static implicit operator IGSSQUALITY(uint u) { IGSSQUALITY a; a.q = u; return a; }
		public static implicit operator IGSSQUALITY(int i) { return (uint)i; }
		public static implicit operator uint(IGSSQUALITY a) { return a.q; }
		public static implicit operator int(IGSSQUALITY a) { return (int)a.q; }
		public static explicit operator IGSSQUALITY(IGSSQ f) { return (uint)f; }
		public static IGSSQUALITY operator |(IGSSQUALITY x, IGSSQUALITY y) { return x.q | y.q; }
		public static IGSSQUALITY operator &(IGSSQUALITY x, IGSSQUALITY y) { return x.q & y.q; }
		public static bool operator ==(IGSSQUALITY x, IGSSQUALITY y) { return x.q == y.q; }
		public static bool operator !=(IGSSQUALITY x, IGSSQUALITY y) { return x.q != y.q; }
		public override bool Equals(object o) { return o is IGSSQUALITY && ((IGSSQUALITY)o).q == q; }
		public override int GetHashCode() { return (int)q; }
		public override string ToString() { return q.ToString(); }
	}

	/// <summary>Further quality flags that callers combine into an IGSSQUALITY.</summary>
	[Flags]
	public enum IGSSQ : uint
	{
		Q_GOOD_EST = 0xC0,
		REPLACED = 0x200000,
	}

	/// <summary>Data type of an element, named by its storage; each is the element type that has it.</summary>
	public static class IGSSTYPE
	{
		public const ETYPE IGSSTYPE_BIT = ETYPE.MDIG;
		public const ETYPE DIGITAL = ETYPE.MDIG;
		public const ETYPE IGSS_HUGEANA = ETYPE.MANA;
		public const ETYPE IGSS_STR32 = ETYPE.MSTR;
	}

	/// <summary>A user id of the runtime; the values below 0 name the non-human writers.</summary>
	public enum IGSSUSER
	{
		NONE = 0, USER_NONE = NONE, IGSS_USER_NONE = NONE, UNKNOWN = NONE,
		ILLEGAL_USER = -1,
		PLC_USER = -2,
		DC_USER = -3,
		DDE_USER = -4,
		OLEAUT_USER = -5,
		SIMULATOR_USER = -6,
		MAINTANANCE_USER = -7,
		ODBC_USER = -8,
		CALC_USER = -9,
		AMS_USER = -10,
	}

	/// <summary>A reduced (BCL or hour/day/month) value as the readers return it.</summary>
	public class REDVAL
	{
		public IGSSOBJOAN oan;
		public IGSS_ATOMIX atom;
		public DR drm;
		public Int32 period;
		public IGSSTIME time;
		public IGSSANAVAL value;
		public IGSSQUALITY quality;
	}

	/// <summary>A logged value as CGetLogData returns it: up to ten values (len) or a string.</summary>
	public class LOGVAL_VALS
	{
		public IGSSOBJOAN oan;
		public IGSS_ATOMIX at;
		public ETYPE type;
		public int len;
		public IGSSTIME time;
		public IGSSQUALITY iqQuality;
		public IGSSUSER iuUser;
		public double[] vals;
		public String strVal;
	}
}

namespace IGSS
{
	/// <summary>One object dragged from the object browser.</summary>
	[Serializable]
	public class OBJBROWSE_DRAGITEM
	{
		public IGSSOBJOAN oan;
		public int itableIx;
		public int reduction;
		public bool redEnabled;
	}

	/// <summary>What the object browser drags: its selected objects.</summary>
	[Serializable]
	public class OBJBROWSE_DRAGHEAD
	{
		public System.Collections.Generic.List<OBJBROWSE_DRAGITEM> items = new System.Collections.Generic.List<OBJBROWSE_DRAGITEM>();
	}

	/// <summary>The drag-and-drop (clipboard) format of the object browser.</summary>
	public static class ClipFmt_ObjBrowse
	{
		public const string FORMAT = "IGSS_OBJBROWSE";
		public static bool isFmtSupported(System.Windows.Forms.DragEventArgs e)
		{
			return e.Data != null && e.Data.GetDataPresent(FORMAT);
		}
		/// <summary>The dragged objects, or null when the drag holds none.</summary>
		public static OBJBROWSE_DRAGHEAD getData(System.Windows.Forms.DragEventArgs e)
		{
			return isFmtSupported(e) ? e.Data.GetData(FORMAT) as OBJBROWSE_DRAGHEAD : null;
		}
	}
}
