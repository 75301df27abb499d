using System;

namespace IGSS
{
    /// <summary>
    /// Delegate for communications packets selected
    /// </summary>
    /// <param name="sender">The packets list that created the event</param>
    /// <param name="thePacket">The packet selected</param>
    public delegate void CommsListSelectedChangedEventHandler(object sender, IGSS.CommsPacket thePacket);

    /// <summary>
    /// Delegate for the StatusListResetEvent
    /// </summary>
    /// <param name="sender">The status that list created the event</param>
    public delegate void StatusListResetEventHandler(object sender);

    /// <summary>
    /// Delegate for the StatusListAddingEvent
    /// </summary>
    /// <param name="sender">The status list that created the event</param>
    /// <param name="theIndex">The index at which the change occured</param>
    /// <param name="theStatus">The status that is being added</param>
    public delegate void StatusListAddingEventHandler(object sender, int theIndex, IGSS.CommsStatusItem theStatus);

    /// <summary>
    /// Delegate for the StatusListAddedEvent
    /// </summary>
    /// <param name="sender">The status list that created the event</param>
    /// <param name="theIndex">The index at which the change occured</param>
    /// <param name="theStatus">The status that has been added</param>
    public delegate void StatusListAddedEventHandler(object sender, int theIndex, IGSS.CommsStatusItem theStatus);

    /// <summary>
    /// Delegate for the StatusListRemovingEvent
    /// </summary>
    /// <param name="sender">The status list that created the event</param>
    /// <param name="theIndex">The index at which the change occured</param>
    /// <param name="theStatus">The status that is being removed</param>
    public delegate void StatusListRemovingEventHandler(object sender, int theIndex, IGSS.CommsStatusItem theStatus);

    /// <summary>
    /// Delegate for the StatusListRemovedEvent
    /// </summary>
    /// <param name="sender">The status list that created the event</param>
    /// <param name="theIndex">The index at which the change occured</param>
    public delegate void StatusListRemovedEventHandler(object sender, int theIndex);

    /// <summary>
    /// Delegate for the StatusChangedEvent
    /// </summary>
    /// <param name="sender">The status list that created the event</param>
    /// <param name="theStatus">The status that has changed</param>
    public delegate void StatusChangedEventHandler(object sender, IGSS.CommsStatusItem theStatus);
}
