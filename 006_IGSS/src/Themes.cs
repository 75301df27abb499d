namespace IGSS
{
    //=================================================================================
    /// <summary>
    /// Parent delegate for ITEMSELECTED
    /// </summary>
    /// <param name="item">Provided item containing the data as BCL reference</param>
    //=================================================================================
    public delegate void ITEMSELECTED(IGSS.BrowseItem item);

    //=================================================================================
    /// <summary>
    /// Parent delegate for SELECTINCHANGED
    /// </summary>
    /// <param name="index">Provides the selected list item</param>
    //=================================================================================
    public delegate void SELECTINCHANGED(int index);
    //---------------------------------------------------------------------------------
    /// <summary>
    /// Used to identify which list field the user selected to find in the index
    /// </summary>
    //---------------------------------------------------------------------------------
    public enum BROWSEFIELD {
        //----------------------------------
        NONE = 0,           // Error none selected
        /// <summary>
        /// Values 1 to 5 follow the list column order; NONE (0) marks that no field was chosen, so
        /// callers should check for it before using the value as a column.
        /// </summary>
        OBJECT = 1,         // LIST_OBJECT
        DESCR = 2,          // LIST_DESCR
        REDUCTION = 3,      // LIST_RED
        AREA = 4,           // LIST_AREA
        TYPE = 5,           // LIST_TYPE
        //----------------------------------
    }
    //---------------------------------------------------------------------------------
    /// <summary>
    /// All the possible ways to browse the database
    /// </summary>
    //---------------------------------------------------------------------------------
    [System.Flags]
    public enum BROWSEPANE {
        //----------------------------------
        LOG = 0x0001,       // Browse log
        /// <summary>
        /// BCL is raw data from the IGSS database, unlike the normalized log values.
        /// </summary>
        BCL = 0x0002,       // Browse IGSS
        /// <summary>
        /// HOUR, DAY and MONTH are separate bits so several housekeeping resolutions can be offered
        /// together.
        /// </summary>
        HOUR = 0x0004,      // Browse Housekeeping data hour
        DAY = 0x0008,       // Browse Housekeeping data day
        MONTH = 0x0010,     // Browse Housekeeping data month
        /// <summary>
        /// Each pane is a distinct power of two; a new pane must take the next free bit (0x0040) so
        /// combined masks stay unambiguous.
        /// </summary>
        ONLINE = 0x0020,    // Browse Online data
        // 002's name: the configuration's objects with their details (the online pane).
        DETAILS = ONLINE,
        // The names the dashboard (004) uses: the log panes, the reduced-data panes and the online one.
        LOGDATA = LOG, LIVE = LOG, logFile = LOG, analog = LOG, digital = LOG, array = LOG,
        BLK = BCL, HIST = BCL, redundant = BCL, PNTS = HOUR, DMNTS = DAY, COINTS = MONTH, history = HOUR | DAY | MONTH,
        BROWSE_REDUCTIONS = BCL | HOUR | DAY | MONTH, SYSTEM = ONLINE
        //----------------------------------
    }
}
