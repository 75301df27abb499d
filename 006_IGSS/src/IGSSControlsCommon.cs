using System.Collections.Generic;

namespace IGSS
{
    // Informational
    public delegate void StatisticsChangedEventHandler(object sender); 
    // Options
    public delegate void OptionsChangedEventHandler(object sender);
    // Packet List
    public delegate void PacketListAddedEventHandler(object sender, int theIndex, IGSS.CommsPacket thePacket);
    /// <summary>
    /// Adding and Removing fire before the list changes, so the packet at theIndex is still
    /// readable; the Added and Removed handlers fire afterwards.
    /// </summary>
    public delegate void PacketListAddingEventHandler(object sender, int theIndex, IGSS.CommsPacket thePacket); 
    /// <summary>
    /// One bulk event replaces many single add and remove events; either list may be empty.
    /// </summary>
    public delegate void PacketListBulkUpdateEventHandler(object sender, List<IGSS.CommsPacket> addedPackets,  List<IGSS.CommsPacket> shrunkPackets);
    public delegate void PacketListRemovedEventHandler(object sender, int theIndex);
    public delegate void PacketListRemovingEventHandler(object sender, int theIndex, IGSS.CommsPacket thePacket); 
    public delegate void PacketListResetEventHandler(object sender); 
    // Filter List
    public delegate void FilterItemChangedEventHandler(object sender); 
    /// <summary>
    /// Same before/after pairing as the packet list, for filters.
    /// </summary>
    public delegate void FilterListAddedEventHandler(object sender, int theIndex, IGSS.CommsFilterItem theFilter);
    public delegate void FilterListAddingEventHandler(object sender, int theIndex, IGSS.CommsFilterItem theFilter);
    public delegate void FilterListChangedEventHandler(object sender);
    public delegate void FilterListRemovedEventHandler(object sender, int theIndex);
    public delegate void FilterListRemovingEventHandler(object sender, int theIndex, IGSS.CommsFilterItem theFilter);
    //---------------------------------------------------------------------------------
    public enum DATASOURCE { 
        /// <summary>
        /// UNKNOWN is 0 so an unset field reads as no source. These numbers are not the BROWSEPANE
        /// bits, so converting between the two needs an explicit mapping.
        /// </summary>
        UNKNOWN = 0,            // Default
        LOG = 1,                // Norm values
        BCL = 2,                // Raw values
        HDM_HOUR = 3,           // Hour values
        HDM_DAY = 4,            // Day values
        HDM_MONTH = 5,          // Month values
        ONLINE = 6,
        // The names the dashboard (004) uses; a dropped object is an element (elm) until a widget
        // gives it a source, and a dropped live value is an online one.
        elm = UNKNOWN, LOG_DATA = LOG, log = LOG, LIVE = ONLINE, db = ONLINE,
        bcl = BCL, HIST = BCL, HS = HDM_HOUR, hour = HDM_HOUR, HDM = HDM_HOUR, DS = HDM_DAY, day = HDM_DAY, MS = HDM_MONTH, month = HDM_MONTH
    }
}
