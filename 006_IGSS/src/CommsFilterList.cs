/*
 * Maintains an ordered list of CommsFilterItem rules and reports every change to observers.
 * AddNewFilter and RemoveFilter wrap each list edit with "before" and "after" events that carry
 * the affected index, followed by a general changed event. Each added item's own change event is
 * forwarded as that same list-wide changed event, so observers need only one subscription.
 * PacketInFilters asks each item in order whether a packet passes, either stopping at the first
 * match or recording every matching filter on the packet.
 */
using System;
using System.Collections.Generic;

namespace IGSS
{
    public class CommsFilterList
    {
        /// <summary>
        /// Public so callers can read and iterate it, but adding or removing through it directly
        /// skips the events and leaves item subscriptions out of step.
        /// </summary>
        public List<CommsFilterItem> FilterList; /* Must be managed by these interfaces to get Add/Remove events */

        #region Events
        #region FilterAdding event
        /// <summary>
        /// Adding and Removing fire before the list is changed, Added and Removed after it. Changed
        /// fires last, after every add or remove and after any item or IsEnabled edit.
        /// </summary>
        private FilterListAddingEventHandler filterAddingEvent;
        public event FilterListAddingEventHandler FilterAddingEvent
        {
            add
            {
                filterAddingEvent = (FilterListAddingEventHandler)
                    System.Delegate.Combine(filterAddingEvent, value);
            }
            remove
            {
                filterAddingEvent = (FilterListAddingEventHandler)
                    System.Delegate.Remove(filterAddingEvent, value);
            }
        }
        #endregion FilterAdding event
        #region FilterAdded event
        private FilterListAddedEventHandler filterAddedEvent;
        public event FilterListAddedEventHandler FilterAddedEvent
        {
            add
            {
                filterAddedEvent = (FilterListAddedEventHandler)
                    System.Delegate.Combine(filterAddedEvent, value);
            }
            remove
            {
                filterAddedEvent = (FilterListAddedEventHandler)
                    System.Delegate.Remove(filterAddedEvent, value);
            }
        }
        #endregion FilterAdded event
        #region FilterRemoving event
        private FilterListRemovingEventHandler filterRemovingEvent;
        public event FilterListRemovingEventHandler FilterRemovingEvent
        {
            add
            {
                filterRemovingEvent = (FilterListRemovingEventHandler)
                    System.Delegate.Combine(filterRemovingEvent, value);
            }
            remove
            {
                filterRemovingEvent = (FilterListRemovingEventHandler)
                    System.Delegate.Remove(filterRemovingEvent, value);
            }
        }
        #endregion FilterRemoving event
        #region FilterRemoved event
        private FilterListRemovedEventHandler filterRemovedEvent;
        public event FilterListRemovedEventHandler FilterRemovedEvent
        {
            add
            {
                filterRemovedEvent = (FilterListRemovedEventHandler)
                    System.Delegate.Combine(filterRemovedEvent, value);
            }
            remove
            {
                filterRemovedEvent = (FilterListRemovedEventHandler)
                    System.Delegate.Remove(filterRemovedEvent, value);
            }
        }
        #endregion FilterRemoved event
        #region FilterChanged event
        private FilterListChangedEventHandler filterChangedEvent;
        public event FilterListChangedEventHandler FilterChangedEvent
        {
            add
            {
                filterChangedEvent = (FilterListChangedEventHandler)
                    System.Delegate.Combine(filterChangedEvent, value);
            }
            remove
            {
                filterChangedEvent = (FilterListChangedEventHandler)
                    System.Delegate.Remove(filterChangedEvent, value);
            }
        }
        #endregion FilterChanged event
        #endregion Events

        #region Properties
        /// <summary>
        /// Only raises the changed event; PacketInFilters does not consult this flag, and each
        /// item's own IsEnabled is what decides matching.
        /// </summary>
        private bool isEnabled;
        public bool IsEnabled
        {
            get
            {
                return isEnabled;
            }
            set
            {
                if (value != isEnabled)
                {
                    isEnabled = value;
                    OnFiltersChanged();
                }
            }
        }
        #endregion Properties

        public CommsFilterList()
        {
            FilterList = new List<CommsFilterItem>();
        }

        /* Filters must be managed through the following methods to insure Add/Remove events are sent */
        public void AddNewFilter(CommsFilterItem theFilter)
        {
            // The new filter goes at the end, so its index is the count before insertion; both
            // events receive this same index.
            int theIndex = FilterList.Count;
            // Subscribing before insertion means any later edit to the item raises this list's
            // FilterChangedEvent. Nothing stops the same item being added twice, and each add
            // creates its own subscription.
            theFilter.FilterItemChangedEvent += new FilterItemChangedEventHandler(this.FilterItemChangedEvent);
            OnFilterAdding(theIndex, theFilter);
            FilterList.Add(theFilter);
            OnFilterAdded(theIndex, theFilter);
            OnFiltersChanged();
        }

        public void RemoveFilter(CommsFilterItem theFilter)
        {
            // IndexOf finds the first occurrence; a filter that is not in the list makes the
            // method do nothing and raise no events.
            int theIndex = FilterList.IndexOf(theFilter);
            if (theIndex >= 0)
            {
                // A new delegate over the same target and method compares equal, so this removes
                // the subscription made in AddNewFilter.
                theFilter.FilterItemChangedEvent -= new FilterItemChangedEventHandler(this.FilterItemChangedEvent);
                OnFilterRemoving(theIndex, theFilter);
                FilterList.Remove(theFilter);
                // Only the index is reported, since the item is no longer in the list.
                OnFilterRemoved(theIndex);
                OnFiltersChanged();
            }
        }

        /// <summary>
        /// Always removes element 0, so each filter gets the full sequence of events and every
        /// Removing/Removed pair reports index 0.
        /// </summary>
        public void RemoveAllFilters()
        {
            while(FilterList.Count > 0)
            {
                RemoveFilter(FilterList[0]);
            }
        }

        protected void OnFilterAdding(int theIndex, CommsFilterItem theFilter)
        {
            if (filterAddingEvent != null)
            {
                filterAddingEvent(this, theIndex, theFilter);
            }
        }

        protected void OnFilterAdded(int theIndex, CommsFilterItem theFilter)
        {
            if (filterAddedEvent != null)
            {
                filterAddedEvent(this, theIndex, theFilter);
            }
        }

        protected void OnFilterRemoving(int theIndex, CommsFilterItem theFilter)
        {
            if (filterRemovingEvent != null)
            {
                filterRemovingEvent(this, theIndex, theFilter);
            }
        }
        
        protected void OnFilterRemoved(int theIndex)
        {
            if (filterRemovedEvent != null)
            {
                filterRemovedEvent(this, theIndex);
            }
        }

        protected void OnFiltersChanged()
        {
            if (filterChangedEvent != null)
            {
                filterChangedEvent(this);
            }
        }

        /// <summary>
        /// Forwards an item's change as a list-wide change; the sender item is not passed on.
        /// </summary>
        private void FilterItemChangedEvent(object sender)
        {
            OnFiltersChanged();
        }

        /// <summary>
        /// Returns false for an empty list or when no filter passes. With storeFilters false, it
        /// returns on the first passing filter; with it true, it checks every filter and appends
        /// each one that passes to the packet's PassedByFilters.
        /// </summary>
        public bool PacketInFilters(CommsPacket thePacket, bool storeFilters)
        {
            bool retVal = false;
            foreach (CommsFilterItem theFilter in FilterList)
            {
                if (theFilter.PacketInFilter(thePacket))
                {
                    if (storeFilters)
                    {
                        thePacket.PassedByFilters.Add(theFilter);
                        retVal = true; /* Do not break, because we want to store all filters the packet passes */
                    }
                    else
                        return true; /* One passing filter is enough */
                }
            }
            return retVal;
        }
    }
}
