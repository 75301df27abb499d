/*
 * Wraps one received SMS as an alarm and tests it against the same filters used for system alarms.
 * Each filter is cut down to its message conditions. The result is tested against a temporary
 * ALREC_AMS whose only field set is alarmtext, which holds the SMS text, so other kinds of
 * condition never affect an SMS. Each instance takes a ListId from a static counter when it is
 * built, and SmsAlarmList finds alarms by that id.
 */
using Calendar;
using System;
using System.Collections.Generic;

namespace AlarmManagementSystem
{
    public class SmsAlarm
    {
        private DateTime sent;
        private DateTime received;
        private DateTime acknowledged;
        private string sender;
        private string acknowledger;
        private string message;
        private SmsAlarmStates state;
        private SmsSendLevel sendLevel;

        private long listId;
        /// <summary>
        /// Shared by all instances. The post-increment gives the first alarm id 0, then 1, 2 and so
        /// on.
        /// </summary>
        private static long idCounter = 0;

        public SmsAlarm(string Message, DateTime Sent, string Sender)
        {
            message = Message;
            sent = Sent;
            sender = Sender;
            acknowledger = "";
            listId = idCounter++;
            // received is the local time of construction, separate from the Sent time passed in.
            received = DateTime.Now;
            state = SmsAlarmStates.Received;
        }

        /// <summary>
        /// A null group never filters, and neither does a group left with no message conditions.
        /// Otherwise a copy of the group holding the reduced filters does the test, so the caller's
        /// group stays unchanged.
        /// </summary>
        public bool isAlarmFiltered(FilterGroup filterGroup)
        {
            if (filterGroup == null)
                return false;

            FilterGroup aFilterGroup = new FilterGroup(filterGroup);
            aFilterGroup.Filters = toSmsAlarmFilters(filterGroup.Filters);
            if (aFilterGroup.Filters.Count == 0)
                return false;

            ALREC_AMS alarm = new ALREC_AMS();
            alarm.alarmtext = message;

            return aFilterGroup.isAlarmFiltered(alarm);
        }

        /// <summary>
        /// Returns true when any filter that has message conditions matches. Filters without
        /// message conditions are skipped.
        /// </summary>
        public bool isAlarmFiltered(List<Filter> Filters)
        {
            if (Filters == null || Filters.Count == 0)
                return false;

            ALREC_AMS alarm = new ALREC_AMS();
            alarm.alarmtext = message;

            Filter aFilter;
            foreach (Filter filter in Filters)
            {
                aFilter = toSmsAlarmFilter(filter);
                if (aFilter.conditions.Count > 0 && aFilter.isAlarmFiltered(alarm))
                    return true;
            }
            return false;
        }

        public bool isAlarmFiltered(Filter filter)
        {
            if (filter == null)
                return false;

            ALREC_AMS alarm = new ALREC_AMS();
            alarm.alarmtext = message;

            Filter aFilter = toSmsAlarmFilter(filter);
            return (aFilter.conditions.Count > 0 && aFilter.isAlarmFiltered(alarm));
        }

        /// <summary>
        /// Leaves out filters that end up with no message conditions, so an empty result means no
        /// filter applies to SMS alarms.
        /// </summary>
        public List<Filter> toSmsAlarmFilters(List<Filter> filters)
        {   // keep only conditions for SmsAlarms in filters
            List<Filter> aFilters = new List<Filter> ();
            Filter aFilter;
            foreach (Filter filter in filters)
            {
                aFilter = toSmsAlarmFilter(filter);
                aFilter.NotFilter = filter.NotFilter;
                if (aFilter.conditions.Count > 0)
                    aFilters.Add(aFilter);
            }
            return aFilters;
        }

        /// <summary>
        /// Copies each pMessage condition with the Condition copy constructor, so editing the
        /// result leaves f unchanged. NotFilter is carried over.
        /// </summary>
        public Filter toSmsAlarmFilter(Filter f)
        {   // keep only conditions for SmsAlarms in filter
            Filter filter = new Filter();
            filter.NotFilter = f.NotFilter;
            Condition aCondition;
            foreach (Condition condition in f.conditions)
            {
                if (condition.Property == Condition.Properties.pMessage)
                {
                    aCondition = new Condition(condition);
                    filter.conditions.Add(aCondition);
                }
            }
            return filter;
        }

        public long ListId
        {
            get { return listId; }
            set { listId = value; }
        }
        
        /*
         * Property SendLevel
         */
        public SmsSendLevel SendLevel
        {
            get { return sendLevel; }
            set { sendLevel = value; }
        }

        /*
         * Property Acknowledger
         */
        public string Acknowledger
        {
            get { return acknowledger; }
            set { acknowledger = value; }
        }

        /*
         * Property Sent
         */
        public DateTime Sent
        {
            get { return sent; }
            set { sent = value; }
        }

        /*
         * Property Received
         */
        public DateTime Received
        {
            get { return received; }
            set { received = value; }
        }

        /*
         * Property Acknowledged
         */
        public DateTime Acknowledged
        {
            get { return acknowledged; }
            set { acknowledged = value; }
        }

        /*
         * Property Sender
         */
        public string Sender
        {
            get { return sender; }
            set { sender = value; }
        }

        /*
         * Property Message
         */
        public string Message
        {
            get { return message; }
            set { message = value; }
        }

        /*
         * Property State
         */
        public SmsAlarmStates State
        {
            get { return state; }
            set { state = value; }
        }
    }
}
