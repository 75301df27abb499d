/*
 * Declares the enumerations and delegate types shared across the maintenance program, and the
 * layouts of the native maintenance records for marshaling. The record structs use sequential Ansi
 * layout, so fields sit in declaration order with default alignment and every ByValTStr string is
 * a fixed-size char array inside the record. mntobjdata carries the periodical, used-time, changes
 * and counter fields one after another after the common fields. mntobjper, mntobjutm, mntobjchg
 * and mntobjcnt each end with the fields of one job kind only.
 */
using System;
using System.Runtime.InteropServices;
using FILETIME = System.Runtime.InteropServices.ComTypes.FILETIME;

namespace Maintenance
{
    // Job kinds as the grid and the browser name them; the values are the native tagMNTTYPE ones.
    public enum JobTypes { Periodical = 1, UsedTime = 2, Changes = 3, Counter = 4 }

    /// <summary>Seconds per unit: limits are stored in seconds and divided by the scale to show.</summary>
    public enum TimeScale { Minutes = 60, Hours = 3600, Days = 86400, Weeks = 604800 }

    // Saved as the filter's "Parent Index"; loading maps 1 to Active.
    public enum FilterTreeParent { None = -1, All = 0, Active = 1 }

    public enum ProgramMode { run, paused }

    public enum PrintMode { NextSheet, Description, Note, ContinueOnNextPage }

    public enum APPTHEME { Black, Blue, Silver, VistaGlass, White, Windows7Blue }

    public enum NoteFormMode { editnote, view, viewdesc }

    /// <summary>
    /// MNTTYPE_PERIODICAL is another name for 1, and the values 1 to 4 equal those of JobTypes, so
    /// a value can be cast between the two enums.
    /// </summary>
    public enum tagMNTTYPE { MNTTYPE_PERIODE = 1, MNTTYPE_PERIODICAL = MNTTYPE_PERIODE, MNTTYPE_USEDTIME = 2, MNTTYPE_CHANGES = 3, MNTTYPE_COUNT = 4 }

    /// <summary>
    /// Statuses are numbered 0 to 4 in this order, the same order as the five status colours in
    /// ColumnsForm.
    /// </summary>
    public enum tagMNTSTATUS { MNTSTATUS_CREATE, MNTSTATUS_ACTIVE, MNTSTATUS_ACKNOWLEDGED, MNTSTATUS_ENDED, MNTSTATUS_NOTACTIVE }

    public enum tagMNTCLIENTTYPE { MNTCLIENTTYPE_MMI = 1 }

    // The browser panes and sources of this program's object browser (OBJECTS: the objects list).
    [Flags]
    public enum BROWSEPANE { LOG = 0x01, BCL = 0x02, HOUR = 0x04, DAY = 0x08, MONTH = 0x10, ONLINE = 0x20, OBJECTS = 0x40 }

    /// <summary>
    /// Numbered 0 to 6 in sequence rather than as bits, so a BROWSEPANE flag does not cast to the
    /// matching source.
    /// </summary>
    public enum DATASOURCE { UNKNOWN, LOG, BCL, HDM_HOUR, HDM_DAY, HDM_MONTH, ONLINE }

    public delegate void ITEMSELECTED(BrowseItem item);
    public delegate void SELECTINCHANGED(int index);
    public delegate void CHECKCHANGED();

    /// <summary>
    /// Maintenance records as the native maintenance database keeps them (2000-byte buffers). Every
    /// record starts with recid, eix and mtype, so mtype can be read through any of them.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct mntobjdata
    {
        public int recid;
        public int eix;
        public tagMNTTYPE mtype;
        public tagMNTSTATUS status;
        public tagMNTSTATUS statusDC;
        public int alarmNo;
        public int noData;
        /// <summary>
        /// A bool field marshals by default as a 4-byte Win32 BOOL, not as a single byte.
        /// </summary>
        public bool bValid;
        /// <summary>
        /// Sequential layout aligns a double to 8 bytes by default, so padding may sit before it.
        /// </summary>
        public double iaPrevValue;
        /// <summary>
        /// Each FILETIME is two 32-bit halves, low word then high word.
        /// </summary>
        public FILETIME compstart, measured, activated, acknowledged, completed;
        public int hlpIndex;
        /// <summary>
        /// ByValTStr with SizeConst 32 reserves 32 single-byte chars in place; longer text is cut
        /// to fit, terminator included.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)] public string aname;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)] public string ename;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)] public string jobTitle;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)] public string jobDesc;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)] public string jobNote;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)] public string videoFile;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)] public string hlpFile;
        /// <summary>
        /// The per-kind fields follow one kind after another, so the used-time, changes and counter
        /// fields sit at other offsets here than in mntobjutm, mntobjchg and mntobjcnt.
        /// </summary>
        public int limit, scale;
        public int limitUsedTime, scaleUsedTime;
        public bool resetAcc;
        public int addToLimit, states, accumulated, lastAccumulated;
        public int limitChanges;
        public bool resetAccChanges;
        public int addToLimitChanges, statesChanges, accumulatedChanges, lastAccumulatedChanges;
        /// <summary>
        /// All counter values are doubles here, while mntobjcnt stores addToLimitCounter, count and
        /// lastCount as longs.
        /// </summary>
        public double limitCounter, addToLimitCounter;
        public bool cReset;
        public double count, lastCount;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct mntobjper
    {
        public int recid;
        public int eix;
        public tagMNTTYPE mtype;
        public tagMNTSTATUS status;
        public tagMNTSTATUS statusDC;
        /// <summary>
        /// alarmNo and noData are 16-bit here but 32-bit in mntobjdata, so bValid sits at offset 24
        /// here and 28 there, while iaPrevValue lands at 32 in both after alignment padding.
        /// </summary>
        public short alarmNo;
        public short noData;
        public bool bValid;
        public double iaPrevValue;
        public FILETIME compstart, measured, activated, acknowledged, completed;
        public int hlpIndex;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)] public string aname;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)] public string ename;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)] public string jobTitle;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)] public string jobDesc;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)] public string jobNote;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)] public string videoFile;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)] public string hlpFile;
        public int limit;
        public int scale;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct mntobjutm
    {
        public int recid;
        public int eix;
        public tagMNTTYPE mtype;
        public tagMNTSTATUS status;
        public tagMNTSTATUS statusDC;
        /// <summary>
        /// The 16-bit alarmNo at offset 20 is followed by 2 bytes of padding, so noData sits at 24
        /// as in mntobjdata.
        /// </summary>
        public short alarmNo;
        public int noData;
        public bool bValid;
        public double iaPrevValue;
        public FILETIME compstart, measured, activated, acknowledged, completed;
        public int hlpIndex;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)] public string aname;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)] public string ename;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)] public string jobTitle;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)] public string jobDesc;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)] public string jobNote;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)] public string videoFile;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)] public string hlpFile;
        public int limitUsedTime;
        public int scaleUsedTime;
        public bool resetAcc;
        public int addToLimit, states, accumulated, lastAccumulated;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct mntobjchg
    {
        public int recid;
        public int eix;
        public tagMNTTYPE mtype;
        public tagMNTSTATUS status;
        public tagMNTSTATUS statusDC;
        public int alarmNo;
        public int noData;
        public bool bValid;
        public double iaPrevValue;
        public FILETIME compstart, measured, activated, acknowledged, completed;
        public int hlpIndex;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)] public string aname;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)] public string ename;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)] public string jobTitle;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)] public string jobDesc;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)] public string jobNote;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)] public string videoFile;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)] public string hlpFile;
        public int limitChanges;
        public bool resetAccChanges;
        public int addToLimitChanges, statesChanges, accumulatedChanges, lastAccumulatedChanges;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct mntobjcnt
    {
        public int recid;
        public int eix;
        public tagMNTTYPE mtype;
        public tagMNTSTATUS status;
        public tagMNTSTATUS statusDC;
        public int alarmNo;
        public int noData;
        public bool bValid;
        public double iaPrevValue;
        public FILETIME compstart, measured, activated, acknowledged, completed;
        public int hlpIndex;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)] public string aname;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)] public string ename;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)] public string jobTitle;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)] public string jobDesc;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)] public string jobNote;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)] public string videoFile;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)] public string hlpFile;
        /// <summary>
        /// A long, like a double, is aligned to 8 bytes in sequential layout, so padding may follow
        /// a 4-byte field before it.
        /// </summary>
        public double limitCounter;
        public long addToLimitCounter;
        public bool cReset;
        public long count, lastCount;
    }
}
