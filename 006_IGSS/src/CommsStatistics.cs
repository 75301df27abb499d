/*
 * Keeps four packet counters: to driver, from driver, errors, and filtered. Any change is
 * announced through StatisticsChangedEvent. A setter notifies only when the value differs, so
 * writing PacketsToDriver++ raises exactly one event. Reset zeroes all four together and raises a
 * single event.
 */
using System;
using System.Collections.Generic;

namespace IGSS
{
    public class CommsStatistics
    {
        #region Properties
        private int packetsToDriver;
        public int PacketsToDriver
        {
            get
            {
                return packetsToDriver;
            }
            set
            {
                // Equal assignments are skipped, so writing an unchanged count raises no event;
                // the other counters follow the same rule.
                if (value != packetsToDriver)
                {
                    packetsToDriver = value;
                    OnStatisticsChanged();
                }
            }
        }

        private int packetsFromDriver;
        public int PacketsFromDriver
        {
            get
            {
                return packetsFromDriver;
            }
            set
            {
                if (value != packetsFromDriver)
                {
                    packetsFromDriver = value;
                    OnStatisticsChanged();
                }
            }
        }

        private int errorPackets;
        public int ErrorPackets
        {
            get
            {
                return errorPackets;
            }
            set
            {
                if (value != errorPackets)
                {
                    errorPackets = value;
                    OnStatisticsChanged();
                }
            }
        }

        private int filteredPackets;
        public int FilteredPackets
        {
            get
            {
                return filteredPackets;
            }
            set
            {
                if (value != filteredPackets)
                {
                    filteredPackets = value;
                    OnStatisticsChanged();
                }
            }
        }
        #endregion Properties

        #region Events
        #region StatisticsChanged event
        private StatisticsChangedEventHandler statisticsChangedEvent;
        public event StatisticsChangedEventHandler StatisticsChangedEvent
        {
            add
            {
                statisticsChangedEvent = (StatisticsChangedEventHandler)
                    System.Delegate.Combine(statisticsChangedEvent, value);
            }
            remove
            {
                statisticsChangedEvent = (StatisticsChangedEventHandler)
                    System.Delegate.Remove(statisticsChangedEvent, value);
            }
        }
        #endregion 
        #endregion Event
        
        /// <summary>
        /// Writes the fields directly so the four setters do not raise four separate events; one
        /// event follows even when every counter was already 0.
        /// </summary>
        public void Reset()
        {
            packetsToDriver = packetsFromDriver = errorPackets = filteredPackets = 0;
            OnStatisticsChanged();
        }
        protected void OnStatisticsChanged()
        {
            if (statisticsChangedEvent != null)
            {
                statisticsChangedEvent(this);
            }
        }
    }
}
