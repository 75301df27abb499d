/*
 * Stores captured packets in arrival order, capped at MaxListDepth, and tells observers about
 * every change. Packets can be added at once with AddNewPacket, or buffered with QueueNewPacket
 * and moved into the list by a Windows Forms timer tick. That tick adds the whole batch, drops the
 * oldest packets that overflow the cap, and then raises one BulkUpdate event. Per-packet add and
 * remove events still fire during a batch, before BulkUpdate. Reset clears both the list and the
 * queue and raises only a reset event.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace IGSS
{
    public class CommsPacketList
    {
        /// <summary>
        /// A value of 0 or less disables trimming entirely (see ShrinkPacketListOneIfNeeded).
        /// Lowering the value does not trim by itself; call ShrinkPacketListIfNeeded afterwards.
        /// </summary>
        public int MaxListDepth;
        public List<CommsPacket> PacketList; /* Make sure there is NO other access to populate the list, or the Added events will not be sent */

        #region Events
        #region PacketAdding event
        private PacketListAddingEventHandler packetAddingEvent;
        public event PacketListAddingEventHandler PacketAddingEvent
        {
            add
            {
                packetAddingEvent = (PacketListAddingEventHandler)
                    System.Delegate.Combine(packetAddingEvent, value);
            }
            remove
            {
                packetAddingEvent = (PacketListAddingEventHandler)
                    System.Delegate.Remove(packetAddingEvent, value);
            }
        }
        #endregion PacketAdding event
        #region PacketAdded event
        private PacketListAddedEventHandler packetAddedEvent;
        public event PacketListAddedEventHandler PacketAddedEvent
        {
            add
            {
                packetAddedEvent = (PacketListAddedEventHandler)
                    System.Delegate.Combine(packetAddedEvent, value);
            }
            remove
            {
                packetAddedEvent = (PacketListAddedEventHandler)
                    System.Delegate.Remove(packetAddedEvent, value);
            }
        }
        #endregion PacketAdded event
        #region PacketRemoving event
        private PacketListRemovingEventHandler packetRemovingEvent;
        public event PacketListRemovingEventHandler PacketRemovingEvent
        {
            add
            {
                packetRemovingEvent = (PacketListRemovingEventHandler)
                    System.Delegate.Combine(packetRemovingEvent, value);
            }
            remove
            {
                packetRemovingEvent = (PacketListRemovingEventHandler)
                    System.Delegate.Remove(packetRemovingEvent, value);
            }
        }
        #endregion PacketRemoving event
        #region PacketRemoved event
        private PacketListRemovedEventHandler packetRemovedEvent;
        public event PacketListRemovedEventHandler PacketRemovedEvent
        {
            add
            {
                packetRemovedEvent = (PacketListRemovedEventHandler)
                    System.Delegate.Combine(packetRemovedEvent, value);
            }
            remove
            {
                packetRemovedEvent = (PacketListRemovedEventHandler)
                    System.Delegate.Remove(packetRemovedEvent, value);
            }
        }
        #endregion PacketRemoved event
        #region PacketReset event
        private PacketListResetEventHandler packetResetEvent;
        public event PacketListResetEventHandler PacketResetEvent
        {
            add
            {
                packetResetEvent = (PacketListResetEventHandler)
                    System.Delegate.Combine(packetResetEvent, value);
            }
            remove
            {
                packetResetEvent = (PacketListResetEventHandler)
                    System.Delegate.Remove(packetResetEvent, value);
            }
        }
        #endregion PacketReset event
        #region BulkUpdate event
        private PacketListBulkUpdateEventHandler bulkUpdateEvent;
        public event PacketListBulkUpdateEventHandler BulkUpdateEvent
        {
            add
            {
                bulkUpdateEvent = (PacketListBulkUpdateEventHandler)
                    System.Delegate.Combine(bulkUpdateEvent, value);
            }
            remove
            {
                bulkUpdateEvent = (PacketListBulkUpdateEventHandler)
                    System.Delegate.Remove(bulkUpdateEvent, value);
            }
        }
        #endregion BulkUpdate event
        #endregion Events

        /// <summary>
        /// Packets waiting for the next timer tick; observers hear nothing about them until that
        /// tick.
        /// </summary>
        private List<CommsPacket> newPackets; /* For queueing packets */
        /// <summary>
        /// A Windows Forms timer raises Tick through the message loop of the UI thread that owns
        /// it, so the batch is processed there.
        /// </summary>
        private System.Windows.Forms.Timer newTimer; /* Event to send new packets queue to UI */

        /* Initialize */
        public CommsPacketList()
        {
            MaxListDepth = 10000; /* Maximum number of packets to store */
            PacketList = new List<CommsPacket>();
            newPackets = new List<CommsPacket>();
            newTimer = new System.Windows.Forms.Timer();
            newTimer.Enabled = false;
            // Queued packets are held for up to about one second before they reach the list.
            newTimer.Interval = 1000; /* Queuing interval */
            newTimer.Tick += new EventHandler(this.PacketTimerEvent);
        }

        /// <summary>
        /// Stops the timer before clearing, so no pending tick adds stale packets. Observers get a
        /// single reset event and no per-packet removal events.
        /// </summary>
        public void Reset()
        {
            newTimer.Enabled = false; /* No more packets */
            PacketList.Clear(); /* Clear current packets */
            newPackets.Clear(); /* Flush current packet queue */
            OnPacketReset();
        }

        /// <summary>
        /// The index passed to both events is the new packet's position at the end of the list.
        /// This method does not trim; the timer path trims after each add.
        /// </summary>
        public void AddNewPacket(CommsPacket thePacket)
        {
            int theIndex = PacketList.Count;
            OnPacketAdding(theIndex, thePacket);
            PacketList.Add(thePacket);
            OnPacketAdded(theIndex, thePacket);
        }

        /* Queue the new packet (don't notify observers yet) */
        public void QueueNewPacket(CommsPacket thePacket)
        {
            // The queue has no limit of its own; the depth cap is applied only when the tick moves
            // packets into the list.
            newPackets.Add(thePacket);
            newTimer.Enabled = true; /* Trigger the queue timer */
        }

        /// <summary>
        /// Drops queued packets without any event, so observers never learn of them.
        /// </summary>
        public void FlushPacketQueue()
        {
            newPackets.Clear();
            newTimer.Enabled = false; /* No more packets */
        }

        /* Timer trigger */
        private void PacketTimerEvent(System.Object sender, System.EventArgs e)
        {
            // One-shot behaviour: the timer stays off until QueueNewPacket enables it again.
            newTimer.Enabled = false; /* Kill the timer until there are more packets */
            if (newPackets.Count > 0)
            {
                List<CommsPacket> shrunkPackets = new List<CommsPacket>();
                for (int i = 0; i < newPackets.Count; i++) /* Insert every queued packet */
                {
                    AddNewPacket(newPackets[i]); /* Add a packet to the list */
                    // Trimming after each add keeps the list at most one packet over the cap at
                    // any moment. Example: with MaxListDepth 10000, a full list and 3 queued
                    // packets, each add reaches 10001 and drops one, so shrunkPackets holds 3 and
                    // the count ends at 10000.
                    CommsPacket shrunkPacket = ShrinkPacketListOneIfNeeded();
                    if (shrunkPacket != null)
                    {
                        shrunkPackets.Add(shrunkPacket); /* Store all packets that were removed to accommodate new packets */
                    }
                }
                // Handlers receive the queue list itself, which is cleared as soon as they return,
                // so they must copy it if they need the packets later.
                OnBulkUpdate(newPackets, shrunkPackets); /* Tell observers there are new packets in the list */
                newPackets.Clear(); /* Flush the packet queue */
            }
        }

        /* Make the PacketList shorter if it is too long; return shrunk packet */
        public CommsPacket ShrinkPacketListOneIfNeeded()
        {
            CommsPacket shrunkPacket = null;
            // A non-positive MaxListDepth means the list is unlimited and nothing is removed.
            if (MaxListDepth > 0)
            {
                // Removes at most one packet per call; returns null when the list already fits.
                if (PacketList.Count > MaxListDepth)
                {
                    shrunkPacket = PacketList[0];
                    // The removed packet is the oldest one, at index 0, so the events report index
                    // 0.
                    OnPacketRemoving(0, PacketList[0]); /* Tell observers we are about to remove a packet */
                    PacketList.RemoveAt(0); /* Remove the frontmost packet */
                    OnPacketRemoved(0); /* Tell observers we have removed a packet */
                }
            }
            return shrunkPacket;
        }

        /// <summary>
        /// Repeats the single-step trim until it returns null, bringing the list down to
        /// MaxListDepth after the cap has been lowered.
        /// </summary>
        public void ShrinkPacketListIfNeeded() /* Shrink until the list fits the maximum depth */
        {
            while(ShrinkPacketListOneIfNeeded() != null) ;
        }

        protected void OnPacketAdding(int theIndex, CommsPacket thePacket)
        {
            if (packetAddingEvent != null)
            {
                packetAddingEvent(this, theIndex, thePacket);
            }
        }

        protected void OnPacketAdded(int theIndex, CommsPacket thePacket)
        {
            if (packetAddedEvent != null)
            {
                packetAddedEvent(this, theIndex, thePacket);
            }
        }

        protected void OnPacketRemoving(int theIndex, CommsPacket thePacket)
        {
            if (packetRemovingEvent != null)
            {
                packetRemovingEvent(this, theIndex, thePacket);
            }
        }

        protected void OnPacketRemoved(int theIndex)
        {
            if (packetRemovedEvent != null)
            {
                packetRemovedEvent(this, theIndex);
            }
        }

        protected void OnPacketReset()
        {
            if (packetResetEvent != null)
            {
                packetResetEvent(this);
            }
        }

        /// <summary>
        /// The parameter hides the newPackets field, but the caller passes that same list.
        /// </summary>
        protected void OnBulkUpdate(List<CommsPacket> newPackets, List<CommsPacket> shrunkPackets)
        {
            if (bulkUpdateEvent != null)
            {
                bulkUpdateEvent(this, newPackets, shrunkPackets);
            }
        }
    }
}
