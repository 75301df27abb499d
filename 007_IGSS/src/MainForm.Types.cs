/*
 * Declares private enumerations for MainForm's operating modes and tabs, plus one help file name
 * that is static and so shared by every MainForm.
 */
namespace IGSS
{
    using DevComponents.DotNetBar;
    using System;

    public partial class MainForm : Office2007RibbonForm
    {
        private enum AUTOCHELMMODE {
            NEVER_CHELM,
            ALWAYS_CHELM,
            CHELM_IF_REQUIRED,
            ASK_USER
        }

        private enum MainBackupMode {
            NORMAL,
            SINGLE_USER_BACKUP
        }

        /// <summary>
        /// Values are 0, 1 and 2; AUTO and BASIC are aliases that take the values of
        /// BASIC_MODE_NEVER and BASIC_MODE_ALWAYS.
        /// </summary>
        [Flags]
        private enum MainBasicMode {
            BASIC_MODE_NEVER,
            BASIC_MODE_ON_SHIFT,
            BASIC_MODE_ALWAYS,
            AUTO = BASIC_MODE_NEVER, BASIC = BASIC_MODE_ALWAYS
        }

        private enum MainManualMode {
            MANUAL,
            AUTO,
            DOCLOSE = MANUAL, DOSTOP = AUTO
        }

        private enum PopupMenuAlignment {
            Top,
            Bottom
        }

        private enum TABTYPES {
            IGSSHOMEPAGE,
            DETAILEDSTATUS,
            SYSTEMMONITOR,
            DRIVERLOG,
            EVENTLOG,
            COMMUNICATIONS,
            LICENSEVIEWER,
            /// <summary>
            /// COUNT is 7, the number of tab entries declared before it; INFO, STATUS and MONITOR
            /// after it reuse existing values and add none.
            /// </summary>
            COUNT,
            INFO = IGSSHOMEPAGE, STATUS = DETAILEDSTATUS, MONITOR = SYSTEMMONITOR
        }

        public static string helpFile = "IGSSMaster";
    }
}
