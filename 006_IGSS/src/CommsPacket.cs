using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace IGSS
{
    /// <summary>
    /// One captured packet. Fields not relevant to the category keep their constructor defaults,
    /// which the display methods render as "-".
    /// </summary>
    public class CommsPacket
    {
        public CommsPacketMgr PacketMgr;
        public int PacketNo;                        // for easy reference, and determining the order in which packets where transmitted / received
        public IGSS_MESSAGE Message;                // the actual packet as received from the IGSS core
        public DateTime TimeStampUTC;               // in UTC
        public PacketCategory Category;             // indicating the type of data packet

        public int StationNo;                       // for PacketCategory.DataInboud - the station number of the sending device
        public DRVID DriverID;                      // for PacketCategory.DataInboud & DataOutbound - the IGSS specific driver id
        public int NodeNo;                          // for PackeCategory.DataInbound / DataOutbound - the node number the packet pertained to
        public int DataGroup;                       // for PackeCategory.DataInbound / DataOutbound - the data group of the word information
        public int WordOffset;                      // for PacketCategory.DataInbound / DataOutbound - the word offset of the information in the given node / data group
        public int WordCount;                       // for PacketCategory.DataInbound / DataOutbound - the number of words of the message frame content / payload
        public UInt16[] DataArray;                  // for PacketCategory.DataInbound / DataOutbound - the actual data array of the message frame
        public String InformationString;            // for PacketCategory.System & PacketCategory.Error - human readable information about the System Packet / Error
        public List<CommsFilterItem> PassedByFilters;  // the filter name(s) that matched this packet

        public String[] ListItems;                  // for simplified handling of comms packets in the web host, saying what we'd likr to see in list view


        public CommsPacket()
        {
            // The value -1 marks an unset number; each display method tests for a negative value
            // to print "-".
            PacketNo = -1;
            // Zero ticks marks an unset time; TimeStampDisplayString prints "-" for it.
            TimeStampUTC = new DateTime(0);
            Category = PacketCategory.Unknown;

            StationNo = -1;
            // A driver id of zero means no driver; both driver display methods check for it.
            DriverID = (DRVID)0;
            NodeNo = -1;
            DataGroup = -1;
            WordOffset = -1;
            WordCount = -1;
            DataArray = null;
            InformationString = "";

            PassedByFilters = new List<CommsFilterItem>();
        }

        public String TimeStampDisplayString( Boolean inUTC)
        {
            // Uses the invariant culture so the format stays fixed across locales, for example
            // 2020/01/31 13:05:09.250 in UTC or local time.
            if (TimeStampUTC.Ticks > 0)
                return (inUTC ? TimeStampUTC : TimeStampUTC.ToLocalTime()).ToString("yyyy/MM/dd HH:mm:ss.fff", CultureInfo.InvariantCulture);
            else
                return "-";
        }

        /// <summary>
        /// Returns null for Unknown and for DataInbound; the instance overload handles DataInbound
        /// itself because its text includes the station number.
        /// </summary>
        public static String CategoryDisplayString(PacketCategory theCategory)
        {

            switch (theCategory)
            {
                case PacketCategory.DataOutbound:
                    return Properties.Resources.IDS_PACKETCATEGORYDATAOUTBOUND;
                    
                case PacketCategory.System:
                    return Properties.Resources.IDS_PACKETCATEGORYSYSTEM;
                case PacketCategory.Error:
                    return Properties.Resources.IDS_PACKETCATEGORYERROR;
                    
                default:
                    return null;
            }

        }



        public String CategoryDisplayString()
        {

            // Appends the sending station, so inbound packets from different stations read
            // differently, for example the inbound text followed by " 7".
            if (this.Category == PacketCategory.DataInbound)
                return Properties.Resources.IDS_PACKETCATEGORYDATAINBOUND + " " + this.StationNo.ToString();
            else
                return CategoryDisplayString(this.Category);
        }

        public String DriverIDDisplayString()
        {
            if (this.DriverID != 0)
            {
                return this.DriverID.ToString();
            }
            else
                return "-";
        }

        public String DriverNameDisplayString()
        {
            if (this.DriverID != 0)
                return sharedMem.getDriverShortName(this.DriverID & (DRVID)0x00FFFFFF);
            else
                return "-";
        }
        public String NodeNoDisplayString()
        {
            if (this.NodeNo >= 0)
                return this.NodeNo.ToString();
            else
                return "-";
        }

        public String DataGroupDisplayString()
        {
            if (this.DataGroup >= 0)
                return this.DataGroup.ToString();
            else
                return "-";
        }

        public String WordOffsetDisplayString()
        {
            if (this.WordOffset >= 0)
                return this.WordOffset.ToString();
            else
                return "-";
        }

        public String WordCountDisplayString()
        {
            if (this.WordCount >= 0)
                return this.WordCount.ToString();
            else
                return "-";
        }


        /// <summary>
        /// Returns the stored string unchanged, which is empty by default rather than "-".
        /// </summary>
        public String InformationDisplayString()
        {
            return this.InformationString;
        }
        

       public enum PacketCategory
        {
            Unknown = 0,
            DataInbound = 1,     // general type, see also StationNo below
            DataOutbound = 2,    // typically command type messages
            System = 3,          // monitor system message for internal wellness purposes
            Error = 4,           // protocol packet that is not conforming
        };



    }
}
