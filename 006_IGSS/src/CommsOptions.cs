/*
 * Holds display options for the packet view: UTC timestamps, limiting to filter offsets, and which
 * extended packet type ID to show. Each change raises a single OptionsChangedEvent, and only when
 * a value really changes. The flags start false and the ID starts at 0, the language defaults.
 */
using System;
using System.Collections.Generic;

namespace IGSS
{
    public class CommsOptions
    {
        #region Properties
        private bool showUTCTimestamps;
        public bool ShowUTCTimestamps
        {
            get
            {
                return showUTCTimestamps;
            }
            set
            {
                if (value != showUTCTimestamps)
                {
                    showUTCTimestamps = value;
                    OnOptionsChanged();
                }
            }
        }

        private bool limitToFilterOffsets;
        public bool LimitToFilterOffsets
        {
            get
            {
                return limitToFilterOffsets;
            }
            set
            {
                if (value != limitToFilterOffsets)
                {
                    limitToFilterOffsets = value;
                    OnOptionsChanged();
                }
            }
        }

        /// <summary>
        /// ShowPacketStuff writes this same field and follows the same notify-on-change rule, so
        /// either route gives the same result.
        /// </summary>
        private int showPacketExtTypeID;  
        public int ShowPacketExtTypeID
        {
            get
            {
                return showPacketExtTypeID;
            }
            set
            {
                if (value != showPacketExtTypeID)
                {
                    showPacketExtTypeID = value;
                    OnOptionsChanged();
                }
            }
        }

        #endregion Properties

        #region Events
        #region OptionsChanged event
        private OptionsChangedEventHandler optionsChangedEvent;
        public event OptionsChangedEventHandler OptionsChangedEvent
        {
            add
            {
                optionsChangedEvent = (OptionsChangedEventHandler)
                    System.Delegate.Combine(optionsChangedEvent, value);
            }
            remove
            {
                optionsChangedEvent = (OptionsChangedEventHandler)
                    System.Delegate.Remove(optionsChangedEvent, value);
            }
        }
        #endregion OptionsChanged event
        #endregion Events

        /// <summary>
        /// Equivalent to assigning ShowPacketExtTypeID: for example, calling it with the current ID
        /// does nothing, and any other ID stores it and raises one event.
        /// </summary>
        public void ShowPacketStuff(int theID)
        {
            if (theID != showPacketExtTypeID)
            {
                showPacketExtTypeID = theID;
                OnOptionsChanged();
            }

        }

        protected void OnOptionsChanged()
        {
            if (optionsChangedEvent != null)
            {
                optionsChangedEvent(this);
            }
        }
    }
}
