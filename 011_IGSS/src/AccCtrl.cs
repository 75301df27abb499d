/*
 * Wraps the native accctrl9.dll and util9.dll exports for login, access rights and a stations
 * database held in an in-memory registry image. The managed helpers follow one pattern: allocate
 * an unmanaged buffer, let the export fill it, read it back as an ANSI string or int, then free
 * it. Access checks go through the private hasAccRight and hasAccRightCenter imports, and
 * promptUserAccess adds a window handle to center on. getStationListFromMDB loads the image, seeds
 * a default station when the count is 0 and saves it, then reads each station by the key from
 * BuildStationKey; getStationListFromRegistry reads the same fields through reg instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace IGSS
{
    public static class AccCtrl
    {
        /// <summary>
        /// STATIONS_DB is the root read and written through the in-memory image, STATIONS_REG the
        /// root read through reg; each station sits in a subkey named by BuildStationKey that holds
        /// the value names below.
        /// </summary>
        public const string STATIONS_DB = "DrvSetup\\Profiles\\org\\StationsDatabase";
        public const string STATIONS_REG = "CommDrv\\StationDataBase";
        public const string NUMBER_OF_STATIONS = "NumberOfStations";
        public const string STATION_NAME = "StationName";
        public const string STATION_TYPE = "StationType";
        public const string STATION_DESCRIPTION = "StationDescription";
        public const string STATION_NO = "stationno";
        public const string NUMBER_OF_DRIVERS = "numberofdrivers";

        /// <summary>
        /// Members without an initializer number 0 to 12 in order, DEF through WINPAGER, and that
        /// integer is what the native calls receive, so inserting or reordering members changes
        /// which right is checked; each alias carries its target's number, e.g. DB_DELETE is 2 like
        /// SYSTEM.
        /// </summary>
        public enum ACCRIGHT
        {
            DEF,
            ADMIN,
            SYSTEM,
            ACKALARM,
            UPDSETPOINT,
            UPDALMLIMIT,
            UPDSTR,
            UPDTAB,
            SENDCMD,
            ACCDIA,
            PORTAL,
            JUSTLOGIN,
            WINPAGER,

            // The same rights under the names the programs use.
            CONFIGDEF = DEF, ACC_VIEWCONFIG = DEF, DISPLAY_DESIGN_ACCESS = DEF, ACC_READ_WRITE = DEF,
            ACC_MODIFY = DEF, MODIFY = DEF,
            CONFIGUSERS = ADMIN,
            ACCRIGHT_igss_tools = SYSTEM, ACCRIGHT_MAINTENANCE = SYSTEM, DB_EDIT = SYSTEM, DB_DELETE = SYSTEM,
            OPER_TGL = SENDCMD,
            AR_VIEWAUDITTRAIL = ACCDIA,
            ACC_LANGUAGE = JUSTLOGIN,
        };
        /// <summary>
        /// Numbered 0, 1, 2; getRegSetMemValueEx passes the number, while the two setters pass the
        /// literals 0 and 1 directly.
        /// </summary>
        public enum MDBVALUETYPE { DWORD, TEXT, BINARY };
        public class STATIONDATA
        {
            public String Name;
            public STATION_TYPES Type;
            public String Notes;
        }
        public class StationDataList : List<STATIONDATA>
        {
            /// <summary>
            /// Compares Name with lookFor case-insensitively under the current culture and returns
            /// the first match. First throws when nothing matches and the catch turns that into
            /// null; any other exception in the scan, such as one from an entry whose Name is null,
            /// also ends it with null.
            /// </summary>
            public STATIONDATA findStationByName(string lookFor)
            {
                try
                {
                    return this.First(s => s.Name.Equals(lookFor, StringComparison.CurrentCultureIgnoreCase));
                }
                catch
                {
                    return null;
                }
            }
        }

        #region native dll exports

        #region misc
        [DllImport("accctrl9.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void copyDriverSettingsToRegistry();

        [DllImport("accctrl9.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void copyDriverSettingsToRegistryX(bool bStartAsSingleUserBackup);

        [DllImport("accctrl9.dll")]
        public static extern void loadRegistrySettings();

        [DllImport("accctrl9.dll")]
        public static extern bool initAccCtrlFromManaged(string pCfgDir);

        [DllImport("accctrl9.dll")]
        public static extern void detachAccCtrl();

        [DllImport("accctrl9.dll")]
        public static extern void closeAccCtrl();

        [DllImport("accctrl9.dll")]
        public static extern void terminateAccCtrl();

        /// <summary>
        /// Private import; callers use the overloads below, which pass either IntPtr.Zero as pUid
        /// or a 4-byte block that receives the user ID.
        /// </summary>
        [DllImport("accctrl9.dll")]
        static extern bool hasAccRight(int eix, ACCRIGHT right, bool bAllowTempUser, IntPtr pUid);

        [DllImport("accctrl9.dll")]
        static extern bool hasAccRightCenter(int eix, ACCRIGHT right, bool bAllowTempUser, IntPtr pUid, IntPtr hwndCenterIn);

        [DllImport("accctrl9.dll")]
        public static extern bool isLoginEnabled();

        [DllImport("accctrl9.dll")]
        static extern int returnCurrentUserID();

        [DllImport("accctrl9.dll")]
        static extern bool getCurrentUserName(IntPtr szUsername);

        [DllImport("accctrl9.dll", CharSet = CharSet.Ansi)]
        static extern bool getUserByID(int iUser, IntPtr pName, int ilen);

        [DllImport("accctrl9.dll")]
        public static extern bool login(string auditComment);

        [DllImport("accctrl9.dll")]
        public static extern bool loginCenterIn(IntPtr hwndCenterIn, string auditComment);

        [DllImport("accctrl9.dll")]
        public static extern void logout(string auditComment);

        [DllImport("accctrl9.dll")]
        public static extern bool about();

        [DllImport("accctrl9.dll")]
        public static extern bool about_ctr(IntPtr hwndCenterIn);

        [DllImport("accctrl9.dll")]
        public static extern bool broadcast();

        [DllImport("accctrl9.dll")]
        public static extern bool broadcast_ctr(IntPtr hwndCenterIn);

        [DllImport("accctrl9.dll")]
        public static extern void startLogo();

        [DllImport("accctrl9.dll")]
        public static extern void startLogo_ctr(IntPtr hwndCenterIn);

        [DllImport("accctrl9.dll")]
        public static extern bool LoadRegSetIntoMem();

        [DllImport("accctrl9.dll")]
        public static extern void markAutoLogoutKeytouch();

        [DllImport("accctrl9.dll")]
        public static extern bool notifyLangChanged(bool bSave);
        
        [DllImport("accctrl9.dll")]
        public static extern bool isRestricted();
        #endregion

        #region stations database
        /// <summary>
        /// Writes the station key for sNo into buf1; BuildStationKey supplies a 256-byte buffer and
        /// IntPtr.Zero for drvPath.
        /// </summary>
        [DllImport("util9.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void GetStationName(IntPtr buf1, IntPtr drvPath, int sNo);

        //! helper to get value from registry image of database
        [DllImport("accctrl9.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern uint getRegSetMemValue(String path, String valuename, IntPtr value, int a_valueType, int WriteDefault, IntPtr iSize);

        //! helper to write value into registry image of database
        [DllImport("accctrl9.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern bool setRegSetMemValue(String path, String valuename, String value, int a_valueType, int iSize);

        //! helper to write value into registry image of database
        [DllImport("accctrl9.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern bool SaveMemToRegSetTable();
        #endregion
        #endregion

        #region interface methods
        // this method ignores the return userID
        public static bool hasAccRight(ACCRIGHT right, bool bAllowTempUser)
        {
            return hasAccRight(0, right, bAllowTempUser, IntPtr.Zero);
        }

        public static bool hasAccRight(int eix, ACCRIGHT right, bool bAllowTempUser, out IGSSUSER userID)
        {
            // One unmanaged int receives the user ID from the native call; it is read back, cast
            // to IGSSUSER and freed before the result returns, whatever hasit is.
            IntPtr uid = Marshal.AllocHGlobal(sizeof(int));

            bool hasit = hasAccRight(eix, right, bAllowTempUser, uid);

            userID = (IGSSUSER)Marshal.ReadInt32(uid);

            Marshal.FreeHGlobal(uid);

            return hasit;
        }

        public static bool hasAccRightCenter(ACCRIGHT right, bool bAllowTempUser, IntPtr hwndCenterIn, out IGSSUSER userID)
        {
            IntPtr uid = Marshal.AllocHGlobal(sizeof(int));

            // Same pattern as the overload above, with eix again fixed at 0; hwndCenterIn is the
            // last argument of the import, after pUid.
            bool hasit = hasAccRightCenter(0, right, bAllowTempUser, uid, hwndCenterIn);

            userID = (IGSSUSER)Marshal.ReadInt32(uid);

            Marshal.FreeHGlobal(uid);

            return hasit;
        }

        public static IGSSUSER getCurrentUserID()
        {
            int uid = returnCurrentUserID();

            return (IGSSUSER)uid;
        }

        public static string getCurrentUserName()
        {
            // A 256-byte buffer; when the native call returns false the buffer is not read and the
            // result is an empty string.
            IntPtr name = Marshal.AllocHGlobal(256);

            string username = getCurrentUserName(name) ? Marshal.PtrToStringAnsi(name) : "";

            Marshal.FreeHGlobal(name);

            return username;
        }

        public static string getUserByID(IGSSUSER userID)
        {
            string result;

            IntPtr name = Marshal.AllocHGlobal(256);
            // The buffer length, 256, is passed along with the buffer; a false return yields an
            // empty string.
            if (!getUserByID(Convert.ToInt32(userID), name, 256))
            {
                result = "";
            }
            else
            {
                result = Marshal.PtrToStringAnsi(name);
            }
            Marshal.FreeHGlobal(name);

            return result;
        }

        public static bool anyUserLoggedIn()
        {
            IGSSUSER uid = getCurrentUserID();

            // A user counts as logged in whenever the current ID is anything but IGSSUSER.NONE.
            return uid != IGSSUSER.NONE;
        }

        // hide errors here
        public static bool checkUserAccess(ACCRIGHT right)
        {
            bool hasit = true;  // without login return true

            // The native check runs only when login is enabled and a user is logged in, with
            // bAllowTempUser false; if login is enabled but nobody is logged in, access is still
            // granted.
            if (isLoginEnabled() && anyUserLoggedIn())
            {
                hasit = hasAccRight(right, false);
            }
            return hasit;
        }

        public static bool promptUserAccess(Form centerIn, ACCRIGHT right, bool allowTempLogin, out IGSSUSER userID)
        {
            bool hasit = true;

            // A null form gives IntPtr.Zero; for a form, reading Handle creates its window handle
            // if it has none yet.
            IntPtr centerInHandle = centerIn != null ? centerIn.Handle : IntPtr.Zero; ;

            // The initial true is always overwritten here, so the result and userID come only from
            // the native call.
            hasit = hasAccRightCenter(right, allowTempLogin, centerInHandle, out userID);
            return hasit;
        }

        public static bool promptUserAccess(Form centerIn, ACCRIGHT right, bool allowTempLogin)
        {
            IGSSUSER userID;
            return promptUserAccess(centerIn, right, allowTempLogin, out userID);
        }

        public static bool promptForcedLogon(Form centerIn, string auditComment)
        {
            // Same null-form handling as promptUserAccess; the result is whatever loginCenterIn
            // returns.
            IntPtr centerInHandle = centerIn != null ? centerIn.Handle : IntPtr.Zero; ;
            return loginCenterIn(centerInHandle, auditComment);
        }

        public static void forcedLogout(string auditComment)
        {
            logout(auditComment);
        }

        public static bool isPermanentLoginAllowed()
        {
            // Reads the AllowPermLogin boolean from section Accctrl of the INI_SYSTEM destination
            // through reg, passing 1 as its third argument.
            return IGSS.reg.myGetPrivateProfileBoolean("Accctrl", "AllowPermLogin", 1, reg.REGDEST.INI_SYSTEM);
        }

        public static string BuildStationKey(int stationNo)
        {
            IntPtr buf1 = Marshal.AllocHGlobal(256);
            // drvPath is IntPtr.Zero; the key comes back as an ANSI string decoded up to the first
            // zero byte.
            GetStationName(buf1, IntPtr.Zero, stationNo);
            string strStationKey = Marshal.PtrToStringAnsi(buf1);
            Marshal.FreeHGlobal(buf1);

            return strStationKey;
        }

        public static string getRegSetMemValueEx(String lpSection, String lpItem, MDBVALUETYPE valueType)
        {
            IntPtr value = Marshal.AllocHGlobal(1024);
            // Zeroing the first byte makes the result an empty string when the export leaves the
            // buffer untouched, instead of whatever the fresh 1024-byte block held.
            Marshal.WriteByte(value, 0);
            // WriteDefault is 0 and iSize is IntPtr.Zero; the uint return is not used, so only the
            // text in the buffer carries the value.
            getRegSetMemValue(lpSection, lpItem, value, Convert.ToInt32(valueType), 0, IntPtr.Zero);
            string strValue = Marshal.PtrToStringAnsi(value);
            Marshal.FreeHGlobal(value);

            return strValue;
        }
        public static int getRegSetMemValueInt(String lpSection, String lpItem, int defaultValue)
        {
            String sVal = AccCtrl.getRegSetMemValueEx(lpSection, lpItem, AccCtrl.MDBVALUETYPE.DWORD);

            // The value always comes back as text, so StringUtils.ToInt32Def converts it, given
            // defaultValue.
            int result = StringUtils.ToInt32Def(sVal, defaultValue);
            
            return result;
        }

        public static string getRegSetMemValueStr(String lpSection, String lpItem, string defaultValue)
        {
            string result = AccCtrl.getRegSetMemValueEx(lpSection, lpItem, AccCtrl.MDBVALUETYPE.DWORD);

            // If the buffer came back empty, its first byte still 0, defaultValue is returned
            // instead.
            if (StringUtils.IsEmpty(result)) result = defaultValue;

            return result;
        }

        public static void setRegSetMemValueInt(String lpSection, String lpItem, int value)
        {
            // The int is sent as its decimal text, e.g. 5 as "5", with type 0, the DWORD position
            // in MDBVALUETYPE, and iSize -1.
            AccCtrl.setRegSetMemValue(lpSection, lpItem, value.ToString(), 0, -1);
        }

        public static void setRegSetMemValueStr(String lpSection, String lpItem, string value)
        {
            // Same as the int setter but with type 1, the TEXT position.
            AccCtrl.setRegSetMemValue(lpSection, lpItem, value, 1, -1);
        }
        #endregion


        #region file stuff
        //! Get the stations in the database file
        public static StationDataList getStationListFromMDB()
        {
            int i;
            StationDataList result = new StationDataList();

            // Called first so the reads below come from a freshly loaded image.
            LoadRegSetIntoMem();
            int numStations = getRegSetMemValueInt(STATIONS_DB, NUMBER_OF_STATIONS, 0);
            // An empty database is seeded with one stand-alone station under key 0, named
            // DefaultStation with no description and no drivers, and the count is set to 1.
            if (numStations == 0)
            {
                // add default station
                string strStation = BuildStationKey(0);
                string DB_STATION_PATH = STATIONS_DB + "\\" + strStation;
                AccCtrl.setRegSetMemValueStr(DB_STATION_PATH, STATION_NAME, "DefaultStation");
                AccCtrl.setRegSetMemValueStr(DB_STATION_PATH, STATION_DESCRIPTION, "");
                AccCtrl.setRegSetMemValueInt(DB_STATION_PATH, STATION_TYPE, (int)STATION_TYPES.STAND_ALONE);
                AccCtrl.setRegSetMemValueInt(DB_STATION_PATH, STATION_NO, 0);
                AccCtrl.setRegSetMemValueInt(DB_STATION_PATH, NUMBER_OF_DRIVERS, 0);
                AccCtrl.setRegSetMemValueInt(STATIONS_DB, NUMBER_OF_STATIONS, 1);
                // Persists the seeded values from memory to the table.
                AccCtrl.SaveMemToRegSetTable();
                // numStations becomes 1 so the loop below reads back the station just written.
                numStations++;
            }
            // Station numbers run 0 to numStations-1, e.g. a count of 3 reads the keys from
            // BuildStationKey(0), (1) and (2).
            for (i = 0; i < numStations; i++)
            {
                string strStation = BuildStationKey(i);
                string DB_STATION_PATH = STATIONS_DB + "\\" + strStation;
                STATIONDATA s = new STATIONDATA();
                s.Name = AccCtrl.getRegSetMemValueStr(DB_STATION_PATH, STATION_NAME, "");
                // UNDEFINED is passed as the default; an int with no matching member still casts,
                // giving an unnamed STATION_TYPES value.
                s.Type = (STATION_TYPES)AccCtrl.getRegSetMemValueInt(DB_STATION_PATH, STATION_TYPE, Convert.ToInt32(STATION_TYPES.UNDEFINED));
                s.Notes = AccCtrl.getRegSetMemValueStr(DB_STATION_PATH, STATION_DESCRIPTION, "");
                result.Add(s);
            }

            return result;
        }

        //! Get the stations in registry
        public static StationDataList getStationListFromRegistry()
        {
            StationDataList result = new StationDataList();

            int i;
            int num;
            string strStation = null;
            string REG_STATION_PATH;

            // No seeding here: a count of 0 yields an empty list; the same key scheme and value
            // names are read under STATIONS_REG through reg.
            num = reg.myGetPrivateProfileInt(STATIONS_REG, NUMBER_OF_STATIONS, 0, reg.REGDEST.INI_SYSTEM);
            for (i = 0; i < num; i++)
            {
                strStation = BuildStationKey(i);
                REG_STATION_PATH = STATIONS_REG + "\\" + strStation;
                STATIONDATA s = new STATIONDATA();
                s.Name = reg.myGetPrivateProfileString(REG_STATION_PATH, STATION_NAME, "", reg.REGDEST.INI_SYSTEM);
                s.Type = (STATION_TYPES)reg.myGetPrivateProfileInt(REG_STATION_PATH, STATION_TYPE, Convert.ToInt32(STATION_TYPES.UNDEFINED), reg.REGDEST.INI_SYSTEM);
                s.Notes = reg.myGetPrivateProfileString(REG_STATION_PATH, STATION_DESCRIPTION, "", reg.REGDEST.INI_SYSTEM);
                result.Add(s);
            }
            return result;
        }
        #endregion
    }
}
