namespace IGSS
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>Severity of a master event; a larger value is worse (Master.getWorstEventOrWarning).</summary>
    public enum EventType
    {
        UNKNOWN = 0,
        NOTIFICATION = 1, MASTER_OPERATOR = NOTIFICATION,
        WARNING = 2, Warning = WARNING,
        ERROR = 3, ERR = ERROR
    }

    /// <summary>One event: its key (a warning item, or null), severity, texts (heading, details) and time.</summary>
    public class EventItem
    {
        public object key;
        public EventType eventType;
        public string[] eventTexts;
        public DateTime eventTime = DateTime.Now;

        public ToolTipIcon getToolTipIcon()
        {
            switch (eventType)
            {
                case EventType.ERROR: return ToolTipIcon.Error;
                case EventType.WARNING: return ToolTipIcon.Warning;
                case EventType.NOTIFICATION: return ToolTipIcon.Info;
                default: return ToolTipIcon.None;
            }
        }

        public string getLocalTimeString()
        {
            return eventTime.ToString();
        }
    }

    public class EventAddedArgs : EventArgs
    {
        public EventItem eventItem;
        public EventAddedArgs(EventItem eventItem) { this.eventItem = eventItem; }
    }

    public class EventDeletedArgs : EventArgs
    {
        public EventItem eventItem;
        public EventDeletedArgs(EventItem eventItem) { this.eventItem = eventItem; }
    }

    /// <summary>The master's events, newest last. Events with a key (warnings) are found and deleted by it.</summary>
    public class EventStack
    {
        public delegate void invokeEventAdded(object sender, EventAddedArgs e);
        public delegate void invokeEventDeleted(object sender, EventDeletedArgs e);

        public event EventHandler<EventAddedArgs> EventAddedEvent;
        public event EventHandler<EventDeletedArgs> EventDeletedEvent;

        private readonly List<EventItem> events = new List<EventItem>();

        public int Count { get { lock (events) return events.Count; } }

        public EventItem this[int index] { get { lock (events) return events[index]; } }

        public void addEvent(EventType eventType, params string[] eventTexts)
        {
            addEvent(null, eventType, eventTexts);
        }

        public void addEvent(object key, EventType eventType, params string[] eventTexts)
        {
            EventItem item = new EventItem();
            item.key = key;
            item.eventType = eventType;
            item.eventTexts = eventTexts;
            lock (events) events.Add(item);
            if (EventAddedEvent != null)
                EventAddedEvent(this, new EventAddedArgs(item));
        }

        public int findEvent(object key)
        {
            lock (events) return events.FindIndex(x => Equals(x.key, key));
        }

        public void deleteEvent(object key)
        {
            int index = findEvent(key);
            if (index >= 0)
                deleteEventAt(index);
        }

        public void deleteEventAt(int index)
        {
            EventItem item;
            lock (events)
            {
                item = events[index];
                events.RemoveAt(index);
            }
            if (EventDeletedEvent != null)
                EventDeletedEvent(this, new EventDeletedArgs(item));
        }

        public void deleteAll()
        {
            while (Count > 0)
                deleteEventAt(Count - 1);
        }

        public EventType getWorstEventType()
        {
            EventType worst = EventType.UNKNOWN;
            lock (events)
                foreach (EventItem item in events)
                    if (item.eventType > worst)
                        worst = item.eventType;
            return worst;
        }
    }

    /// <summary>
    /// The event bar of the master: shows the newest event of its stack with a button to dismiss
    /// it and one that opens the details (the event log).
    /// </summary>
    public class EventControl : UserControl
    {
        private EventStack eventStack;
        private readonly Label textLabel = new Label();
        private readonly Button closeButton = new Button();
        private readonly Button detailsButton = new Button();

        public event EventHandler<EventArgs> DetailsClickedEvent;

        public EventControl()
        {
            textLabel.Dock = DockStyle.Fill;
            textLabel.TextAlign = ContentAlignment.MiddleLeft;
            closeButton.Text = "X";
            closeButton.Width = 24;
            closeButton.Dock = DockStyle.Right;
            closeButton.Click += delegate { if (eventStack != null && eventStack.Count > 0) eventStack.deleteEventAt(eventStack.Count - 1); };
            detailsButton.Width = 100;
            detailsButton.Dock = DockStyle.Right;
            detailsButton.Click += delegate { if (DetailsClickedEvent != null) DetailsClickedEvent(this, EventArgs.Empty); };
            Controls.Add(textLabel);
            Controls.Add(detailsButton);
            Controls.Add(closeButton);
            Height = 28;
            Visible = false;
        }

        public string DetailsButtonText { get { return detailsButton.Text; } set { detailsButton.Text = value; } }

        public bool DetailsButtonVisible { get { return detailsButton.Visible; } set { detailsButton.Visible = value; } }

        public void Initialize(EventStack eventStack)
        {
            this.eventStack = eventStack;
            eventStack.EventAddedEvent += delegate { updateLater(); };
            eventStack.EventDeletedEvent += delegate { updateLater(); };
            updateNow();
        }

        private void updateLater()
        {
            if (InvokeRequired)
                BeginInvoke(new MethodInvoker(updateNow));
            else
                updateNow();
        }

        private void updateNow()
        {
            int count = eventStack.Count;
            Visible = count > 0;
            if (count > 0)
            {
                EventItem item = eventStack[count - 1];
                textLabel.Text = item.getLocalTimeString() + "  " + string.Join(" - ", item.eventTexts);
                BackColor = item.eventType == EventType.ERROR ? Color.MistyRose : item.eventType == EventType.WARNING ? Color.LightYellow : SystemColors.Info;
            }
        }
    }
}
