/*
 * Keeps warnings on an event stack inherited from EventStack, and raising through this class keeps
 * one entry per warning kind. setWarning turns a kind on or off. Raising maps the kind to a
 * localized resource text, then either adds a new entry or overwrites the existing one. Clearing
 * removes the entry through the base class.
 */
namespace IGSS
{
    using IGSS.Properties;

    public class MasterWarningStack : EventStack
    {
        public void clearWarning(WarningItem warningItem)
        {
            base.deleteEvent(warningItem);
        }

        public void raiseWarning(WarningItem warningItem)
        {
            // Each of the ten named kinds maps to its own resource string at Warning level; a
            // value outside 0 to 9 cast from an integer matches no case, so nothing is raised.
            switch (warningItem)
            {
                case WarningItem.REPORT_FOLDER_INVALID:
                    this.raiseWarning(warningItem, EventType.Warning, Resources.IDS_STATUS_REPORT_FOLDER_INVALID);
                    return;

                case WarningItem.CONNECT_TO_SERVER_TIMEOUT:
                    this.raiseWarning(warningItem, EventType.Warning, Resources.IDS_STATUS_CONNECT_TO_SERVER_TIMEOUT);
                    return;

                case WarningItem.IN_SINGLE_USER_BACKUP:
                    this.raiseWarning(warningItem, EventType.Warning, Resources.IDS_STATUS_IN_SINGLE_USER_BACKUP);
                    return;

                case WarningItem.DATA_COLLECTION_SIMULATED:
                    this.raiseWarning(warningItem, EventType.Warning, Resources.IDS_STATUS_DATA_COLLECTION_SIMULATED);
                    return;

                case WarningItem.CALCULATIONS_DISABLED:
                    this.raiseWarning(warningItem, EventType.Warning, Resources.IDS_STATUS_CALCULATIONS_DISABLED);
                    return;

                case WarningItem.DATA_COLLECTION_DISABLED:
                    this.raiseWarning(warningItem, EventType.Warning, Resources.IDS_STATUS_DATA_COLLECTION_DISABLED);
                    return;

                case WarningItem.DATA_LOGGING_DISABLED:
                    this.raiseWarning(warningItem, EventType.Warning, Resources.IDS_STATUS_DATA_LOGGING_DISABLED);
                    return;

                case WarningItem.EXTENDED_LOGGING_ENABLED:
                    this.raiseWarning(warningItem, EventType.Warning, Resources.IDS_STATUS_EXTENDED_LOGGING_ENABLED);
                    return;

                case WarningItem.PROJECT_NOT_INSTALLED:
                    this.raiseWarning(warningItem, EventType.Warning, Resources.IDS_STATUS_PROJECT_NOT_INSTALLED);
                    return;

                case WarningItem.CONFIGURATION_NOT_LOADED:
                    this.raiseWarning(warningItem, EventType.Warning, Resources.IDS_STATUS_CONFIGURATION_NOT_LOADED);
                    return;
            }
        }

        public void raiseWarning(WarningItem warningItem, EventType warningType, string warningText)
        {
            // findEvent gives a negative index when the kind has no entry yet, so a first raise
            // adds one and a repeat updates that entry in place instead of stacking a duplicate.
            int index = base.findEvent(warningItem);
            if (index < 0)
            {
                base.addEvent(warningItem, warningType, warningText);
            }
            else
            {
                base[index].eventType = warningType;
                // The texts are replaced, not appended, so after a re-raise the entry holds only
                // the newest text.
                base[index].eventTexts = new string[] { warningText };
            }
        }

        /// <summary>
        /// Lets callers pass a condition straight through: true raises the kind's standard warning,
        /// and false clears it.
        /// </summary>
        public void setWarning(WarningItem warningItem, bool raiseIt)
        {
            if (raiseIt)
            {
                this.raiseWarning(warningItem);
            }
            else
            {
                this.clearWarning(warningItem);
            }
        }


        /// <summary>
        /// FIRST and LAST are aliases of REPORT_FOLDER_INVALID and PROJECT_NOT_INSTALLED and mark
        /// the ends of the contiguous range 0 to 9.
        /// </summary>
        public enum WarningItem
        {
            FIRST = 0,
            REPORT_FOLDER_INVALID = 0,
            CONNECT_TO_SERVER_TIMEOUT = 1,
            CONFIGURATION_NOT_LOADED = 2,
            IN_SINGLE_USER_BACKUP = 3,
            DATA_COLLECTION_SIMULATED = 4,
            CALCULATIONS_DISABLED = 5,
            DATA_COLLECTION_DISABLED = 6,
            DATA_LOGGING_DISABLED = 7,
            EXTENDED_LOGGING_ENABLED = 8,
            PROJECT_NOT_INSTALLED = 9,
            LAST = 9
        }
    }
}
