/*
 * Holds one packet-filter rule: an enabled flag plus seven optional criteria, each a use flag
 * paired with a value. PacketInFilter tests a packet against the active criteria, ToString builds
 * a readable summary of them, and IsEmpty reports whether no criterion is switched on. Every
 * property setter raises FilterItemChangedEvent, but only when the stored value actually changes.
 * Assigning the same value again stays silent, so an owner that listens to the event can refresh
 * on each edit without seeing repeated events.
 */
using System;
using System.Collections.Generic;

namespace IGSS
{
    public class CommsFilterItem
    {
        public CommsPacketMgr PacketMgr;
        #region FilterItemChangedEvent event
        /// <summary>
        /// Backing delegate for FilterItemChangedEvent; it is null while nobody is subscribed,
        /// which is why OnFilterItemChanged tests it before invoking.
        /// </summary>
        private FilterItemChangedEventHandler filterItemChangedEvent;
        public event FilterItemChangedEventHandler FilterItemChangedEvent
        {
            add
            {
                // Delegate.Combine returns the new handler alone when the field is still null, so
                // the first subscription needs no special case.
                filterItemChangedEvent = (FilterItemChangedEventHandler)
                    System.Delegate.Combine(filterItemChangedEvent, value);
            }
            remove
            {
                // Delegate.Remove returns the field unchanged when the handler is not in the list,
                // and null once the last handler is removed.
                filterItemChangedEvent = (FilterItemChangedEventHandler)
                    System.Delegate.Remove(filterItemChangedEvent, value);
            }
        }
        #endregion FilterItemChangedEvent event

        /// <summary>
        /// Master switch: while false, PacketInFilter rejects every packet whatever the criteria
        /// say.
        /// </summary>
        bool isEnabled;

        /// <summary>
        /// Each use flag below gates the value declared after it; PacketInFilter ignores a value
        /// whose flag is false, and ToString leaves it out.
        /// </summary>
        bool useCategory;
        CommsPacket.PacketCategory filterCategory;

        bool useDriverID;
        DRVID filterDriverID;

        bool useNodeNo;
        int filterNodeNo;

        bool useDataGroup;
        int filterDataGroup;

        bool useWordOffset;
        int filterWordOffset;

        bool useWordCount;
        int filterWordCount;

        bool useData;
        int filterData;

        #region Properties
        #region IsEnabled property
        /// <summary>
        /// Toggling this raises the changed event just like editing a criterion, so listeners also
        /// see enable and disable changes.
        /// </summary>
        public bool IsEnabled
        {
            get
            {
                return isEnabled;
            }
            set
            {
                // Skipping equal assignments keeps listeners from receiving events for edits that
                // change nothing; every setter in this class follows the same rule.
                if (value != isEnabled)
                {
                    isEnabled = value;
                    OnFilterItemChanged();
                }
            }
        }
        #endregion IsEnabled property
        #region UseCategory property
        public bool UseCategory
        {
            get
            {
                return useCategory;
            }
            set
            {
                if (value != useCategory)
                {
                    useCategory = value;
                    OnFilterItemChanged();
                }
            }
        }
        #endregion UseCategory property
        #region FilterCategory property
        /// <summary>
        /// Matched by exact equality against the packet's Category when UseCategory is set.
        /// </summary>
        public CommsPacket.PacketCategory FilterCategory
        {
            get
            {
                return filterCategory;
            }
            set
            {
                if (value != filterCategory)
                {
                    filterCategory = value;
                    OnFilterItemChanged();
                }
            }
        }
        #endregion FilterCategory property
        #region UseDriverID property
        public bool UseDriverID
        {
            get
            {
                return useDriverID;
            }
            set
            {
                if (value != useDriverID)
                {
                    useDriverID = value;
                    OnFilterItemChanged();
                }
            }
        }
        #endregion UseDriverID property
        #region FilterDriverID property
        /// <summary>
        /// PacketInFilter compares this value with the packet's driver ID after masking the packet
        /// side to its low 24 bits; the filter value itself is not masked.
        /// </summary>
        public DRVID FilterDriverID
        {
            get
            {
                return filterDriverID;
            }
            set
            {
                if (value != filterDriverID)
                {
                    filterDriverID = value;
                    OnFilterItemChanged();
                }
            }
        }
        #endregion FilterDriverID property
        #region UseNodeNo property
        public bool UseNodeNo
        {
            get
            {
                return useNodeNo;
            }
            set
            {
                if (value != useNodeNo)
                {
                    useNodeNo = value;
                    OnFilterItemChanged();
                }
            }
        }
        #endregion UseNodeNo property
        #region FilterNodeNo property
        /// <summary>
        /// Matched by exact equality against the packet's NodeNo.
        /// </summary>
        public int FilterNodeNo
        {
            get
            {
                return filterNodeNo;
            }
            set
            {
                if (value != filterNodeNo)
                {
                    filterNodeNo = value;
                    OnFilterItemChanged();
                }
            }
        }
        #endregion FilterNodeNo property
        #region UseDataGroup property
        public bool UseDataGroup
        {
            get
            {
                return useDataGroup;
            }
            set
            {
                if (value != useDataGroup)
                {
                    useDataGroup = value;
                    OnFilterItemChanged();
                }
            }
        }
        #endregion UseDataGroup property
        #region FilterDataGroup property
        public int FilterDataGroup
        {
            get
            {
                return filterDataGroup;
            }
            set
            {
                if (value != filterDataGroup)
                {
                    filterDataGroup = value;
                    OnFilterItemChanged();
                }
            }
        }
        #endregion FilterDataGroup property
        #region UseWordOffset property
        public bool UseWordOffset
        {
            get
            {
                return useWordOffset;
            }
            set
            {
                if (value != useWordOffset)
                {
                    useWordOffset = value;
                    OnFilterItemChanged();
                }
            }
        }
        #endregion UseWordOffset property
        #region FilterWordOffset property
        /// <summary>
        /// A single word address, not a range: a packet matches when its data words cover this
        /// address (see the range test in PacketInFilter).
        /// </summary>
        public int FilterWordOffset
        {
            get
            {
                return filterWordOffset;
            }
            set
            {
                if (value != filterWordOffset)
                {
                    filterWordOffset = value;
                    OnFilterItemChanged();
                }
            }
        }
        #endregion FilterWordOffset property
        #region UseWordCount property
        public bool UseWordCount
        {
            get
            {
                return useWordCount;
            }
            set
            {
                if (value != useWordCount)
                {
                    useWordCount = value;
                    OnFilterItemChanged();
                }
            }
        }
        #endregion UseWordCount property
        #region FilterWordCount property
        /// <summary>
        /// Matched by exact equality against the packet's WordCount field, not against the length
        /// of its data array.
        /// </summary>
        public int FilterWordCount
        {
            get
            {
                return filterWordCount;
            }
            set
            {
                if (value != filterWordCount)
                {
                    filterWordCount = value;
                    OnFilterItemChanged();
                }
            }
        }
        #endregion FilterWordCount property
        #region UseData property
        public bool UseData
        {
            get
            {
                return useData;
            }
            set
            {
                if (value != useData)
                {
                    useData = value;
                    OnFilterItemChanged();
                }
            }
        }
        #endregion UseData property
        #region FilterData property
        /// <summary>
        /// Compared only with the first element of the packet's DataArray; later words are never
        /// examined.
        /// </summary>
        public int FilterData
        {
            get
            {
                return filterData;
            }
            set
            {
                if (value != filterData)
                {
                    filterData = value;
                    OnFilterItemChanged();
                }
            }
        }
        #endregion FilterData property
        #endregion Properties

        /// <summary>
        /// All criteria start switched off and the item starts disabled. Fields are assigned
        /// directly, so construction raises no changed event.
        /// </summary>
        public CommsFilterItem()
        {
            isEnabled = false;

            useCategory = false;
            filterCategory = CommsPacket.PacketCategory.Unknown;

            useDriverID = false;
            filterDriverID = 0;

            useNodeNo = false;
            filterNodeNo = 0;

            useDataGroup = false;
            filterDataGroup = 0;

            useWordOffset = false;
            filterWordOffset = 0;

            useWordCount = false;
            // Word count defaults to 1 rather than 0, so simply switching on UseWordCount filters
            // for single-word packets.
            filterWordCount = 1;

            useData = false;
            filterData = 0;
        }

        /// <summary>
        /// Passes this item as the sender, which lets one handler serve several items.
        /// </summary>
        protected void OnFilterItemChanged()
        {
            if (filterItemChangedEvent != null)
            {
                filterItemChangedEvent(this);
            }
        }

        /// <summary>
        /// Joins the active criteria in a fixed order (category, driver, node, group, offset,
        /// count, data), each as "label=value" with " &amp; " between them. For example, category
        /// and node 3 give "&lt;category label&gt;=&lt;category text&gt; &amp; &lt;node
        /// label&gt;=3". The enabled flag is not shown.
        /// </summary>
        public override string ToString()
        {
            string retVal;
            string localVal = "";
            if(useCategory)
            {
                retVal = IGSS.Properties.Resources.IDS_FILTERPROPERTYCATEGORY + "=" + CommsPacket.CategoryDisplayString(filterCategory);
                if(localVal.Length > 0)
                {
                    localVal += " & ";
                }
                localVal += retVal;
            }
            if (useDriverID)
            {
                // A driver ID of 0 is left out of the text even when UseDriverID is set, although
                // PacketInFilter still matches on it.
                if (filterDriverID != 0)
                {
                    retVal = IGSS.Properties.Resources.IDS_FILTERPROPERTYDRIVER + "=" + sharedMem.getDriverShortName(filterDriverID);
                    if (localVal.Length > 0)
                    {
                        localVal += " & ";
                    }
                    localVal += retVal;
                }
            }
            if (useNodeNo)
            {
                // Negative node, group, offset and count values are likewise omitted from the text
                // but still take part in matching.
                if (filterNodeNo >= 0)
                {
                    retVal = IGSS.Properties.Resources.IDS_FILTERPROPERTYNODENO + "=" + filterNodeNo;
                    if (localVal.Length > 0)
                    {
                        localVal += " & ";
                    }
                    localVal += retVal;
                }
            }
            if (useDataGroup)
            {
                if (filterDataGroup >= 0)
                {
                    retVal = IGSS.Properties.Resources.IDS_FILTERPROPERTYDATAGROUP + "=" + filterDataGroup;
                    if (localVal.Length > 0)
                    {
                        localVal += " & ";
                    }
                    localVal += retVal;
                }
            }
            if (useWordOffset)
            {
                if (filterWordOffset >= 0)
                {
                    retVal = IGSS.Properties.Resources.IDS_FILTERPROPERTYWORDOFFSET + "=" + filterWordOffset;
                    if (localVal.Length > 0)
                    {
                        localVal += " & ";
                    }
                    localVal += retVal;
                }
            }
            if (useWordCount)
            {
                if (filterWordCount >= 0)
                {
                    retVal = IGSS.Properties.Resources.IDS_FILTERPROPERTYWORDCOUNT + "=" + filterWordCount;
                    if (localVal.Length > 0)
                    {
                        localVal += " & ";
                    }
                    localVal += retVal;
                }
            }
            if (useData)
            {
                retVal = IGSS.Properties.Resources.IDS_FILTERPROPERTYDATA + "=" + filterData;
                if (localVal.Length > 0)
                {
                    localVal += " & ";
                }
                localVal += retVal;
            }

            // Reached when no criterion is active, or when every active one was omitted above (for
            // example, only a driver filter with ID 0). The latter case shows the empty-filter
            // text even though IsEmpty returns false.
            if (localVal.Length == 0)
                localVal = IGSS.Properties.Resources.IDS_FILTEREMPTY;

            return localVal;
        }

        /// <summary>
        /// Looks only at the use flags: neither the enabled flag nor the stored values affect the
        /// result.
        /// </summary>
        public bool IsEmpty()
        {
            return !useCategory && !useDriverID && !useNodeNo && !useDataGroup && !useWordOffset && !useWordCount && !useData;
        }

        /* Returns true if packet is fully contained in the filter configuration */
        public bool PacketInFilter(CommsPacket thePacket)
        {
            // Each test returns false on the first active criterion that fails; the packet passes
            // only if it gets through all of them.
            if (!isEnabled)
                return false; /* This filter is disabled */
            if (useCategory && (thePacket.Category != filterCategory))
                return false; /* Packet category not in filter */
            // Only the low 24 bits of the packet's driver ID take part in the comparison.
            if (useDriverID && ((thePacket.DriverID & (DRVID)0xffffff) != (filterDriverID))) 
                return false; /* Packet driver ID not in filter */
            if (useNodeNo && (thePacket.NodeNo != filterNodeNo))
                return false; /* Packet node number not in filter */
            if (useDataGroup && (thePacket.DataGroup != filterDataGroup))
                return false; /* Packet data group not in filter */
            if (useWordOffset)
            {
                // Passes when WordOffset <= filter offset < WordOffset + DataArray.Length.
                // Example: offset 10 with 4 data words covers 10..13, so filter 13 passes and 14
                // fails. A packet with no data array fails outright.
                if ((thePacket.DataArray == null) ||
                    (thePacket.WordOffset > filterWordOffset) || 
                    (thePacket.WordOffset + thePacket.DataArray.Length <= filterWordOffset))
                    return false; /* Packet offset not in filter */
            }
            if (useWordCount && (thePacket.WordCount != filterWordCount))
                return false; /* Packet word count not in filter */
            if (useData)
            {
                // A null or empty data array fails before the element is read, so index 0 is only
                // read when it exists.
                if( thePacket.DataArray == null || thePacket.DataArray.Length == 0 || thePacket.DataArray[0] != filterData)
                     return false; /* Packet data not in filter */
            }
            // With no criteria active, any packet reaches this point and an enabled filter passes
            // it.
            return true;
        }
    }
}
