/*
 * Keeps a connection status as a current item plus a bounded history, raising events around each
 * history change so observers can mirror it. Each SetStatus overload builds an item, taking any
 * value it isn't given from the current status, and passes it to the core SetStatus. That method
 * appends the item to the history, trims the oldest entries beyond MaxListDepth, stores it as
 * current, and then raises StatusChangedEvent. Reset clears the history and then reports a null
 * current status.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace IGSS
{
    public class CommsStatusItem
    {
        public DateTime TimeStampUTC;
        public String StatusText;
        public bool IsConnected;

    }
    public class CommsStatusList
    {
        public int MaxListDepth;            // zero or negative for infinite
        public List<CommsStatusItem> StatusList;

        public event StatusListAddingEventHandler StatusAddingEvent;
        public event StatusListAddedEventHandler StatusAddedEvent;
        public event StatusListRemovingEventHandler StatusRemovingEvent;
        public event StatusListRemovedEventHandler StatusRemovedEvent;
        public event StatusListResetEventHandler StatusResetEvent;


        public CommsStatusList()
        {
            MaxListDepth = 100;
            StatusList = new List<CommsStatusItem>();
        }

        public void Reset()
        {
            StatusList.Clear();
            OnStatusReset();

        }
        public void AddNewStatus(CommsStatusItem theStatus)
        {
            // The count before the add is the position the new item will take, e.g. with 3 entries
            // the Adding and Added events both get index 3.
            int theIndex = StatusList.Count;

            OnStatusAdding(theIndex, theStatus);
            StatusList.Add(theStatus);
            OnStatusAdded(theIndex, theStatus);
        }

        /// <summary>
        /// Entries are always dropped from the front, so the oldest go first: with the default
        /// depth of 100, adding a 101st entry removes index 0 once.
        /// </summary>
        public void ShrinkStatusListIfNeeded()
        {
            while ((MaxListDepth > 0) && (StatusList.Count > MaxListDepth))
            {
                int theIndex = 0;
                // The Removing event fires while the item is still at index 0, so a handler can
                // still read it.
                OnStatusRemoving(theIndex, StatusList[theIndex]);
                StatusList.RemoveAt(theIndex);
                OnStatusRemoved(theIndex);
            }

        }



        protected void OnStatusAdding(int theIndex, CommsStatusItem theStatus)
        {
            // A handler is invoked only when one is subscribed; with none, the notification is
            // skipped.
            if (this.StatusAddingEvent != null)
                this.StatusAddingEvent(this, theIndex, theStatus);

        }

        protected void OnStatusAdded(int theIndex, CommsStatusItem theStatus)
        {
            if (this.StatusAddedEvent != null)
                this.StatusAddedEvent(this, theIndex, theStatus);
        }

        protected void OnStatusRemoving(int theIndex, CommsStatusItem theStatus)
        {
            if (this.StatusRemovingEvent != null)
                this.StatusRemovingEvent(this, theIndex, theStatus);

        }

        protected void OnStatusRemoved(int theIndex)
        {
            if (this.StatusRemovedEvent != null)
                this.StatusRemovedEvent(this, theIndex);
        }

        protected void OnStatusReset()
        {
            if (this.StatusResetEvent != null)
                this.StatusResetEvent(this);
        }

    }
    public class CommsStatus
    {
        public CommsStatusItem CurrentStatus;
        public CommsStatusList StatusHistory;

        public event StatusChangedEventHandler StatusChangedEvent;

        public CommsStatus()
        {
            CurrentStatus = null;
            StatusHistory = new CommsStatusList();
        }

        public void Reset()
        {
            CurrentStatus = null;
            StatusHistory.Reset();
            // StatusChangedEvent is raised with null here, so handlers must allow for a null
            // status.
            this.OnStatusChanged(this.CurrentStatus);
        }

        public void SetStatus(CommsStatusItem newStatus)
        {
            // The history is added to and trimmed before CurrentStatus changes, so change handlers
            // see the updated history.
            this.StatusHistory.AddNewStatus(newStatus);
            this.StatusHistory.ShrinkStatusListIfNeeded();
            this.CurrentStatus = newStatus;
            this.OnStatusChanged(this.CurrentStatus);
            
        }
        public void SetStatus(Boolean isConnected, String statusText, DateTime timeStampUTC)
        {
            CommsStatusItem theItem = new CommsStatusItem();

            theItem.IsConnected = isConnected;
            theItem.StatusText = statusText;
            theItem.TimeStampUTC = timeStampUTC;

            this.SetStatus(theItem);
        }
        public void SetStatus(Boolean isConnected, String statusText)
        {
            // The current local time is converted, so the stored timestamp stays in UTC.
            SetStatus(isConnected, statusText, DateTime.Now.ToUniversalTime());
        }


        public void SetStatus(Boolean isConnected)
        {
            // Only the connection flag changes; the previous text is kept, or an empty text is
            // used if there is no current status yet.
            if (CurrentStatus != null)
                SetStatus(isConnected, CurrentStatus.StatusText, DateTime.Now.ToUniversalTime());
            else
                SetStatus(isConnected, "", DateTime.Now.ToUniversalTime());
        }

        public void SetStatus( String statusText)
        {
            // With no current status yet, the new item is marked as connected.
            if (CurrentStatus != null)
                SetStatus(CurrentStatus.IsConnected, statusText, DateTime.Now.ToUniversalTime());
            else
                SetStatus(true, statusText, DateTime.Now.ToUniversalTime());
        }

        


        protected void OnStatusChanged(CommsStatusItem newStatus)
        {
            if (this.StatusChangedEvent != null)
                this.StatusChangedEvent(this, newStatus);
        }
    }

}
