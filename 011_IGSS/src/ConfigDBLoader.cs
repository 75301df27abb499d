/*
 * ConfigDBLoader ties AccCtrl.initAccCtrlFromManaged(elmPath) to a using block through a static
 * counter: only the instance that finds the counter at 0 and initializes successfully owns the
 * load, and only it calls AccCtrl.closeAccCtrl in DisposeNow. The static wrappers open such a
 * block, call the AccCtrl method only when isLoaded, and otherwise return false or leave outputs
 * at their defaults.
 */
using System;
using System.Windows.Forms;

namespace IGSS
{
    public class ConfigDBLoader : DisposableBase
    {
        /// <summary>
        /// Only ever 0 or 1, since it is incremented only when it is 0.
        /// </summary>
        private static int loadedCount;   // not expected to be use in multiple threads
        private bool loadedByMe;

        public bool isLoaded { get { return ConfigDBLoader.loadedCount > 0; } }

        public ConfigDBLoader(String elmPath)
        {
            // If initialization fails the counter stays 0, isLoaded is false and the wrappers skip
            // their AccCtrl call.
            if (ConfigDBLoader.loadedCount == 0 && AccCtrl.initAccCtrlFromManaged(elmPath))
            {
                ConfigDBLoader.loadedCount++;
                loadedByMe = true;
            }
        }

        /// <summary>
        /// A non-owner does nothing, so an inner loader never closes what an outer one opened.
        /// </summary>
        protected override void DisposeNow()
        {
            if (loadedByMe)
            {
                AccCtrl.closeAccCtrl();
                ConfigDBLoader.loadedCount--;
                loadedByMe = false;
            }
        }

        public static bool promptUserAccess(String elmPath, Form centerIn, AccCtrl.ACCRIGHT right, bool allowTempLogin, out IGSSUSER userID)
        {
            bool result = false;
            userID = IGSSUSER.NONE;
            using (ConfigDBLoader loader = new ConfigDBLoader(elmPath))
            {
                if (loader.isLoaded)
                    result = AccCtrl.promptUserAccess(centerIn, right, allowTempLogin, out userID);
            }
            return result;
        }

        /// <summary>
        /// This outer loader stays open while the inner overload runs; that one sees the counter at
        /// 1, does not own the load, and so getUserByID still runs with it loaded.
        /// </summary>
        public static bool promptUserAccess(String elmPath, Form centerIn, AccCtrl.ACCRIGHT right, bool allowTempLogin, out String userName)
        {
            bool result = false;
            userName = "";
            using (ConfigDBLoader loader = new ConfigDBLoader(elmPath))
            {
                IGSSUSER userID;
                result = promptUserAccess(elmPath, centerIn, right, allowTempLogin, out userID);
                if (result)
                {
                    userName = AccCtrl.getUserByID(userID);
                }
            }
            return result;
        }

        public static bool promptUserAccess(String elmPath, Form centerIn, AccCtrl.ACCRIGHT right, bool allowTempLogin)
        {
            IGSSUSER userID;
            return promptUserAccess(elmPath, centerIn, right, allowTempLogin, out userID);
        }


        public static bool promptForcedLogon(String elmPath, Form centerIn, string auditComment)
        {
            bool result = false;
            using (ConfigDBLoader loader = new ConfigDBLoader(elmPath))
            {
                if (loader.isLoaded)
                    result = AccCtrl.promptForcedLogon(centerIn, auditComment);
            }
            return result;
        }
        public static void forcedLogout(String elmPath, string auditComment)
        {
            using (ConfigDBLoader loader = new ConfigDBLoader(elmPath))
            {
                if (loader.isLoaded)
                    AccCtrl.forcedLogout(auditComment);
            }
        }
    }
}
