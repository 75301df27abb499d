/*
 * Wraps native entry points from two helper DLLs plus user32 and gdi32, and adds managed helpers
 * that turn their buffer-filling calls into .NET strings and byte arrays. Each string helper
 * allocates an unmanaged block with Marshal.AllocHGlobal, lets the native function write an ANSI
 * string into it, copies it out with Marshal.PtrToStringAnsi and then frees the block. The path,
 * language and ODBC helpers swallow every exception and return their default or partly built
 * value, while the profile wrappers let exceptions reach the caller. Reading binary profile data
 * takes two native calls in order: first the size query, then the read into a block of that size.
 */
using System;
using System.Windows.Forms;

using System.Runtime.InteropServices;
using System.IO;

namespace AuditTrailLib
{
    /// <summary>
    /// Holds only constants, enums and static members, so it is used without creating an instance.
    /// </summary>
    public class Win32
    {

        #region Defines/Constants
        public const string REGSECTION = "AuditTrail";
        public const string LOGLEVELS_SEC = "LogLevels";
        public const string VERSION_TEXT = "V8.0";
        public const string MUTEX_DBGLOG = "IGSS32V8_DBGLOG_MUTEX";


        /// <summary>
        /// Application IDs passed to the SetAppStatus calls. Explicit values reserve ranges: driver
        /// IDs run from FIRSTDRIVER 3 to LASTDRIVER 10, eight in all, and DC continues at 11, so
        /// the unnumbered members count up to USERPROG 29 and FIRSTUSERPROG 30. LASTUSERPROG is
        /// FIRSTUSERPROG + 14 = 44, giving fifteen user program IDs from 30 to 44.
        /// </summary>
        public enum IGSSAPPID
        {
            UNDEFINED = 0,
            SETPORTS = 1,
            DRIVER = 2,
            FIRSTDRIVER = 3,
            LASTDRIVER = 10,
            DC,
            GENHDM,
            DATASERVER,
            VBAEXEC,
            MAXSERVPROC,
            RUN,
            DEF,
            MNT,
            MRE,
            JOBSCH,
            WINPAGER,
            ODBCSERVER,
            OPC,
            ALARM,
            PORTALUTIL,
            _7TDRVMGR,
            DASHBOARD,
            AUDITTRAIL,
            USERPROG,
            FIRSTUSERPROG,
            LASTUSERPROG = FIRSTUSERPROG + 14,
        }

        /// <summary>
        /// Selects which store the native profile functions read or write; INI_SYSTEM is 0 and
        /// INI_USER is 1, and every profile wrapper here passes it through unchanged.
        /// </summary>
        public enum REGISTRY_DESTINATION
        {
            INI_SYSTEM,
            INI_USER
        }


        /// <summary>
        /// Value passed as iNewState to the SetAppStatus calls: CLEAR is 0 and SET is 1.
        /// </summary>
        public enum APPSTATE
        {
            CLEAR = 0,
            SET
        }
        /// <summary>
        /// Passed as the dwRop argument of BitBlt; the int base type keeps each code the same
        /// 32-bit width as the native parameter.
        /// </summary>
        public enum TernaryRasterOperations : int
        {
            /// <summary>dest = source</summary>
            SRCCOPY = 0x00CC0020,
            /// <summary>dest = source OR dest</summary>
            SRCPAINT = 0x00EE0086,
            /// <summary>dest = source AND dest</summary>
            SRCAND = 0x008800C6,
            /// <summary>dest = source XOR dest</summary>
            SRCINVERT = 0x00660046,
            /// <summary>dest = source AND (NOT dest)</summary>
            SRCERASE = 0x00440328,
            /// <summary>dest = (NOT source)</summary>
            NOTSRCCOPY = 0x00330008,
            /// <summary>dest = (NOT src) AND (NOT dest)</summary>
            NOTSRCERASE = 0x001100A6,
            /// <summary>dest = (source AND pattern)</summary>
            MERGECOPY = 0x00C000CA,
            /// <summary>dest = (NOT source) OR dest</summary>
            MERGEPAINT = 0x00BB0226,
            /// <summary>dest = pattern</summary>
            PATCOPY = 0x00F00021,
            /// <summary>dest = DPSnoo</summary>
            PATPAINT = 0x00FB0A09,
            /// <summary>dest = pattern XOR dest</summary>
            PATINVERT = 0x005A0049,
            /// <summary>dest = (NOT dest)</summary>
            DSTINVERT = 0x00550009,
            /// <summary>dest = BLACK</summary>
            BLACKNESS = 0x00000042,
            /// <summary>dest = WHITE</summary>
            WHITENESS = 0x00FF0062,
        }
        #endregion

        #region Private Functions
        /// <summary>
        /// These private imports fill a caller-supplied buffer with an ANSI string and are given
        /// len as its size. The managed wrappers choose the buffer sizes, and only the result of
        /// getLanguage is checked; every other return value is ignored.
        /// </summary>
        [DllImport("msacsupp9.dll")]
        private static extern int getRepPath(IntPtr path, int len);
        [DllImport("msacsupp9.dll")]
        private static extern int getCfgPath(IntPtr path, int len);
        [DllImport("msacsupp9.dll")]
        private static extern int getCfgName(IntPtr name, int len);
        [DllImport("msacsupp9.dll")]
        private static extern int getLanguage(IntPtr clang, int len);
        [DllImport("msacsupp9.dll")]
        private static extern int getSecLanguage(IntPtr clang, int len);

        [DllImport("msacsupp9.dll")]
        private static extern int getODBCdsn(IntPtr dsn, int len);
        #endregion

        #region Registry
        /// <summary>
        /// Called only through the public four-argument overload below, which supplies a 1024-byte
        /// buffer and turns its contents into a string.
        /// </summary>
        [DllImport("shmemmgr9.dll")]
        private static extern uint myGetPrivateProfileString(
            string lpSection, string lpItem, string lpDefault, IntPtr lpBuf, uint nSize,
            REGISTRY_DESTINATION regDest);


        [DllImport("shmemmgr9.dll")]
        public static extern bool myWritePrivateProfileString(
            string lpSection, string lpItem, string lpBuf,
            REGISTRY_DESTINATION regDest);


        [DllImport("shmemmgr9.dll")]
        public static extern int myGetPrivateProfileInt(
            string lpSection, string lpItem, int lpDefault, REGISTRY_DESTINATION regDest);


        [DllImport("shmemmgr9.dll")]
        public static extern bool myWritePrivateProfileInt(
            string lpSection, string lpItem, int val,
            REGISTRY_DESTINATION regDest);


        [DllImport("shmemmgr9.dll")]
        public static extern bool myWritePrivateProfileBinary(
            string lpSection, string lpItem, IntPtr lpBuf, int nSize,
            REGISTRY_DESTINATION regDest);


        [DllImport("shmemmgr9.dll")]
        public static extern int myGetPrivateProfileBinary(
            string lpSection, string lpItem, IntPtr lpDefault, IntPtr lpBuf,
            int nSize,
            REGISTRY_DESTINATION regDest);

        [DllImport("shmemmgr9.dll")]
        public static extern int myGetPrivateProfileBinarySize(
            string lpSection, string lpItem, ref int lpnSize,
            REGISTRY_DESTINATION regDest);

        #endregion

        #region Helper Functions
        /// <summary>
        /// Takes no length argument, so each caller here hands it a 256-byte block.
        /// </summary>
        [DllImport("shmemmgr9.dll")]
        public static extern void getIGSSWORK(IntPtr szIgssWork);

        [DllImport("shmemmgr9.dll")]
        public static extern void SetAppStatusLoaded(
            IGSSAPPID iAppID, int drvID, APPSTATE iNewState);

        [DllImport("shmemmgr9.dll")]
        public static extern void SetAppStatusInitialised(
            IGSSAPPID iAppID, int drvID, APPSTATE iNewState);

        [DllImport("shmemmgr9.dll")]
        public static extern void SetAppStatusActive(
            IGSSAPPID iAppID, int drvID, APPSTATE iNewState);

        [DllImport("shmemmgr9.dll")]
        public static extern int getCurrentUserIDEx();

        /// <summary>
        /// Takes the Keys value as the virtual-key code; the sign bit of the returned short is set
        /// while the key is down.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern short GetAsyncKeyState(System.Windows.Forms.Keys vKey);
        #endregion

        #region Screen
        [DllImport("gdi32.dll")]
        public static extern int BitBlt(IntPtr hdcDest, int nXDest, int nYDest,
          int nWidth, int nHeight, IntPtr hdcSrc, int nXSrc, int nYSrc,
          TernaryRasterOperations dwRop);
        #endregion
        #region Helper Functions - Using basic IGSS functions

        /// <summary>
        /// Returns the report path
        /// </summary>
        public static string getReportPath()
        {
            string rPath = "";
            try
            {
                // The block is freed only after PtrToStringAnsi has copied the text, up to the
                // first null byte, into a managed string. If any step throws, the empty-string
                // default is returned.
                IntPtr pPath = Marshal.AllocHGlobal(256);
                getRepPath(pPath, 256);
                rPath = Marshal.PtrToStringAnsi(pPath);
                Marshal.FreeHGlobal(pPath);
            }
            catch { }
            return rPath;
        }

        /// <summary>
        /// Returns the path to configuration (no extension)
        /// </summary>
        public static string getConfigPath_noExt()
        {
            string rPath = "";
            try
            {
                // One 256-byte buffer serves both native calls, so the directory text is copied
                // into rPath before getCfgName overwrites it. A directory "D:\cfg" and a name
                // "Plant" combine to "D:\cfg\Plant", with no extension added.
                IntPtr pPath = Marshal.AllocHGlobal(256);
                getCfgPath(pPath, 256);
                rPath = Marshal.PtrToStringAnsi(pPath);
                getCfgName(pPath, 256);
                rPath = Path.Combine(rPath, Marshal.PtrToStringAnsi(pPath));
                Marshal.FreeHGlobal(pPath);
            }
            catch { }
            return rPath;
        }

        public static string getHelpLangPath()
        {
            string hPath = "";
            try
            {
                // The buffer first receives the work directory and is then reused for the language
                // code, so the directory is copied into hPath before the language call overwrites
                // it.
                IntPtr szIgssWork = Marshal.AllocHGlobal(256);
                getIGSSWORK(szIgssWork);
                hPath = Marshal.PtrToStringAnsi(szIgssWork);
                // This resolves to the imported getLanguage(IntPtr, int), not the parameterless
                // managed method of the same name. A result below 3 is treated as no usable code,
                // and the secondary language is read into the same buffer instead.
                int res = getLanguage(szIgssWork, 3);


                if (res < 3)
                    res = getSecLanguage(szIgssWork, 3);

                // The three-letter code is appended directly, with no separator inserted after the
                // directory, and then a backslash: work directory "X\" and code "DAN" give
                // "X\DAN\". If the text is shorter than three characters, Substring throws and the
                // catch returns only the directory.
                hPath += Marshal.PtrToStringAnsi(szIgssWork).Substring(0, 3);
                hPath += "\\";
                Marshal.FreeHGlobal(szIgssWork);
            }
            catch { }
            return hPath;
        }

        public static string getHelpENGPath()
        {
            string fPath = "";
            try
            {
                // Same buffer handling as the language help path, but the folder is always ENG
                // followed by a backslash.
                IntPtr szIgssWork = Marshal.AllocHGlobal(256);
                getIGSSWORK(szIgssWork);
                fPath = Marshal.PtrToStringAnsi(szIgssWork);
                fPath += "ENG\\";
                Marshal.FreeHGlobal(szIgssWork);
            }
            catch { }
            return fPath;
        }



        /// <summary>
        /// gets language code
        /// </summary>
        public static string getLanguage()
        {
            string retLang = "en";
            try
            {
                string lang = "";
                // Four bytes leave room for the three characters requested from the native call
                // and a terminating null.
                IntPtr pLang = Marshal.AllocHGlobal(4);
                int res = getLanguage(pLang, 3);
                if (res < 3)
                    res = getSecLanguage(pLang, 3);

                lang = Marshal.PtrToStringAnsi(pLang);
                Marshal.FreeHGlobal(pLang);
                // The first two characters become the code with their case kept, so "ENG" gives
                // "EN"; "POL" gives "PO", which the lower-cased comparison maps to "pl". Any
                // exception, including text shorter than two characters, leaves the "en" default.
                retLang = lang.Substring(0, 2);
                if (retLang.ToLower() == "po")
                    retLang = "pl";
            }
            catch { }
            return retLang;
        }
        /// <summary>
        /// Returns the ODBC string
        /// </summary>
        public static string getODBCdsn()
        {
            string retDsn = "";
            try
            {
                // Same pattern as getReportPath; the call resolves to the imported
                // getODBCdsn(IntPtr, int) by its parameters.
                IntPtr pDsn = Marshal.AllocHGlobal(256);
                getODBCdsn(pDsn, 256);
                retDsn = Marshal.PtrToStringAnsi(pDsn);
                Marshal.FreeHGlobal(pDsn);
            }
            catch { }
            return retDsn;
        }



        /// <summary>
        /// Get Private Profile section/item string
        /// </summary>
        public static string myGetPrivateProfileString(
            string lpSection, string lpItem, string lpDefault, REGISTRY_DESTINATION regDest)
        {
            // ret is overwritten by whatever the native call left in the 1024-byte buffer, so
            // lpDefault reaches the result only through the native function. No try block
            // surrounds these calls, so failures reach the caller.
            string ret = lpDefault;
            IntPtr pStr = Marshal.AllocHGlobal(1024);
            myGetPrivateProfileString(lpSection, lpItem, lpDefault, pStr, 1024, regDest);
            ret = Marshal.PtrToStringAnsi(pStr);
            Marshal.FreeHGlobal(pStr);


            return ret;
        }
        /// <summary>
        /// Write private profile binary
        /// </summary>
        public static bool myWritePrivateProfileBinary(
            string lpSection, string lpItem, byte[] lpBuf,
            REGISTRY_DESTINATION regDest)
        {
            bool ret = false;
            // lpBuf.Length is read outside any try block, so a null array throws to the caller.
            // The bytes are copied into an unmanaged block of exactly that length, which is freed
            // after the native write returns.
            IntPtr mem = Marshal.AllocHGlobal(lpBuf.Length);
            Marshal.Copy(lpBuf, 0, mem, lpBuf.Length);
            ret = myWritePrivateProfileBinary(lpSection, lpItem, mem, lpBuf.Length, regDest);
            Marshal.FreeHGlobal(mem);
            return ret;
        }
        /// <summary>
        /// Returns the size of the binary data at the requested key
        /// </summary>
        public static int myGetPrivateProfileBinarySize(string lpSection, string lpItem,
            REGISTRY_DESTINATION regDest)
        {
            int size = 0;
            // The native function's return value is discarded. The size written through the ref
            // parameter is returned.
            myGetPrivateProfileBinarySize(lpSection, lpItem, ref size, regDest);
            return size;
        }

        /// <summary>
        /// Returns the binary data at the requested key
        /// </summary>
        public static byte[] myGetPrivateProfileBinary(
            string lpSection, string lpItem,
            REGISTRY_DESTINATION regDest)
        {
            // The size is queried first so that both the array and the unmanaged block match the
            // stored data, and a size of 0 yields an empty array. IntPtr.Zero is passed as the
            // default buffer, and the native read's return value is not checked before its bytes
            // are copied.
            int size = myGetPrivateProfileBinarySize(lpSection, lpItem,
                regDest);
            byte[] ret = new byte[size];
            IntPtr pMem = Marshal.AllocHGlobal(size);
            myGetPrivateProfileBinary(lpSection, lpItem, IntPtr.Zero,
                pMem, size, regDest);
            Marshal.Copy(pMem, ret, 0, size);
            Marshal.FreeHGlobal(pMem);

            return ret;
        }
        #endregion

        #region Helper Functions
        public static string getCurrentStationName()
        {

            // Reads item IGSSSTATION of section ENVIRONMENT from the system store, with an empty
            // string as the default.
            string stName = Win32.myGetPrivateProfileString("ENVIRONMENT", "IGSSSTATION", "",
                REGISTRY_DESTINATION.INI_SYSTEM);
            return stName;
        }
        #endregion
    }
}
