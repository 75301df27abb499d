/*
 * Defines the alarm record and its state enums, and the two layers that decide whether an alarm is
 * held back. A Filter evaluates its Condition list against one alarm, and a FilterGroup combines
 * the verdicts of several filters. Each Filter.isAlarmFiltered call updates that filter's
 * counters; the session counters are not serialized. The AlarmCount condition reads the static
 * CurrentAlarms list rather than the alarm, so its answer is the same for every alarm tested at
 * that moment.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml.Serialization;
using AlarmManagementSystem;

namespace Calendar
{
    /// <summary>
    /// A named set of conditions on alarms. An alarm is filtered (held back) when it meets the
    /// conditions, AND binding closer than OR; NotFilter turns the result round.
    /// </summary>
    public class Filter
    {
        /// <summary>The alarms present now; the AlarmCount property counts them.</summary>
        public static AlarmList<ALREC_AMS> CurrentAlarms;

        public string Name = "";
        public bool NotFilter;
        public string FilterString = "";
        public List<Condition> conditions = new List<Condition>();
        public int PassedTotal;
        public int BlockedTotal;
        [XmlIgnore] public int PassedSession;
        [XmlIgnore] public int BlockedSession;

        /// <summary>
        /// Conditions run in order, each one ANDed into the current group. A condition with And
        /// false closes the group and starts a new one, and the closed groups are ORed; the first
        /// condition's And flag is never read. For example, c0, c1 (And), c2 (not And) gives (c0
        /// &amp;&amp; c1) || c2. Every condition is evaluated, even once the result is known.
        /// </summary>
        public bool isAlarmFiltered(ALREC_AMS alarm)
        {
            bool any = false, group = true;
            for (int i = 0; i < conditions.Count; i++)
            {
                if (i > 0 && !conditions[i].And)
                {
                    any |= group;
                    group = true;
                }
                group &= conditions[i].Matches(alarm);
            }
            // With no conditions the result is false, so a NotFilter filter with no conditions
            // holds back every alarm.
            bool filtered = conditions.Count > 0 && (any || group);
            if (NotFilter) filtered = !filtered;
            // Counters move on every call, so an alarm tested for several duties or operators
            // counts once per test.
            if (filtered) { BlockedSession++; BlockedTotal++; }
            else { PassedSession++; PassedTotal++; }
            return filtered;
        }

        public override string ToString() { return Name; }
    }

    /// <summary>One test on an alarm: a property compared by a token with Value1 (and Value2) or ValueText.</summary>
    public class Condition
    {
        /// <summary>In the order of the filter dialog's property list; the text properties use the text tokens.</summary>
        public enum Properties { AlarmNumber, Value, Worst, Message, Area, Object, Priority, Class, AlarmCount, Operator, Town, Address, Notes, pMessage = Message }
        /// <summary>In the order of the dialog's lists: the number tokens, then (from 5) the text tokens.</summary>
        public enum Tokens { Greater, Less, Equal, NotEqual, Between, Equals, Contains, StartWith }

        /// <summary>
        /// Read only for conditions after the first: false starts a new OR branch in
        /// Filter.isAlarmFiltered.
        /// </summary>
        public bool And;
        public Properties Property;
        public Tokens Token;
        public float Value1;
        public float Value2;
        public string ValueText = "";

        public Condition() { }

        public Condition(Condition c)
        {
            And = c.And; Property = c.Property; Token = c.Token;
            Value1 = c.Value1; Value2 = c.Value2; ValueText = c.ValueText;
        }

        /// <summary>
        /// A property yields either a number or a text. Text tokens compare the text, or the
        /// number's ToString form, case-insensitively. Number tokens parse a text property as a
        /// double, so Priority, held as text, still compares numerically.
        /// </summary>
        public bool Matches(ALREC_AMS a)
        {
            string text = null;
            double number = 0;
            switch (Property)
            {
                case Properties.AlarmNumber: number = a.alno; break;
                case Properties.Value: number = a.value; break;
                case Properties.Worst: number = a.worst; break;
                // Counts the current alarm list rather than anything on this alarm, and gives 0
                // when no list is set.
                case Properties.AlarmCount: number = Filter.CurrentAlarms == null ? 0 : Filter.CurrentAlarms.Count; break;
                case Properties.Message: text = a.alarmtext; break;
                case Properties.Area: text = a.areaname; break;
                case Properties.Object: text = a.objectname; break;
                case Properties.Priority: text = a.priority.ToString(); break;
                case Properties.Operator: text = a.username; break;
                default: text = ""; break; // the alarm record holds no class, town, address or notes
            }
            // Depends on the enum order: every token from Equals on is a text token, so inserting
            // a token before Equals would change which comparison it gets.
            if (Token >= Tokens.Equals)
            {
                text = text ?? number.ToString();
                string value = ValueText ?? "";
                switch (Token)
                {
                    case Tokens.Equals: return string.Equals(text, value, StringComparison.OrdinalIgnoreCase);
                    case Tokens.Contains: return text.IndexOf(value, StringComparison.OrdinalIgnoreCase) >= 0;
                    default: return text.StartsWith(value, StringComparison.OrdinalIgnoreCase);
                }
            }
            // Text that does not parse fails every number token; this includes the empty text
            // given for Class, Town, Address and Notes.
            if (text != null && !double.TryParse(text, out number)) return false;
            switch (Token)
            {
                case Tokens.Greater: return number > Value1;
                case Tokens.Less: return number < Value1;
                case Tokens.Equal: return number == Value1;
                case Tokens.NotEqual: return number != Value1;
                // Between is inclusive at both ends: with Value1 2 and Value2 5, a value of 5
                // matches.
                default: return number >= Value1 && number <= Value2;
            }
        }
    }

    /// <summary>Filters combined by AND or OR; ActiveFalse turns the result round. Filters are stored by name.</summary>
    public class FilterGroup
    {
        public string Name = "";
        public bool AndCombine;
        public bool ActiveFalse;
        public List<string> FilterNames = new List<string>();
        /// <summary>
        /// Only FilterNames is serialized, so after deserialization Filters is empty.
        /// </summary>
        [XmlIgnore] public List<Filter> Filters = new List<Filter>();

        public FilterGroup() { }

        public FilterGroup(string name) { Name = name; }

        /// <summary>
        /// The lists are new, but the Filter objects in them are shared with the source group,
        /// counters included.
        /// </summary>
        public FilterGroup(FilterGroup g)
        {
            Name = g.Name; AndCombine = g.AndCombine; ActiveFalse = g.ActiveFalse;
            FilterNames = new List<string>(g.FilterNames);
            Filters = new List<Filter>(g.Filters);
        }

        public void addFilter(Filter f) { Filters.Add(f); FilterNames.Add(f.Name); }

        /// <summary>
        /// Removes every filter object with that name, but only the first matching entry in
        /// FilterNames.
        /// </summary>
        public void removeFilter(string name)
        {
            Filters.RemoveAll(f => f.Name == name);
            FilterNames.Remove(name);
        }

        /// <summary>
        /// AND starts from true and OR from false. The compound assignments do not short-circuit,
        /// so every filter is evaluated and counts the alarm. With no filters the result is false,
        /// which ActiveFalse turns to true.
        /// </summary>
        public bool isAlarmFiltered(ALREC_AMS alarm)
        {
            bool filtered = false;
            if (Filters.Count > 0)
            {
                filtered = AndCombine;
                foreach (Filter f in Filters)
                {
                    if (AndCombine) filtered &= f.isAlarmFiltered(alarm);
                    else filtered |= f.isAlarmFiltered(alarm);
                }
            }
            return ActiveFalse ? !filtered : filtered;
        }

        public override string ToString() { return Name; }
    }

    /// <summary>Alarm state bits: in state (1) and unacknowledged (2). The code's several names are the same states.</summary>
    public enum AlmMask
    {
        A = 1, ACK = A, U = A, EV_ACK = A,
        NOT_IN_STATE_BUT_UNACK_MASK = 2, ALM_MASK_EA = NOT_IN_STATE_BUT_UNACK_MASK,
        Z = 3, IN_STATE_AND_UNACK_MASK = Z, NON_ACK = Z, EV_INALM = Z, EV_INCAME = Z, ALM_ASND = Z,
    }

    /// <summary>Where an alarm's messages stand.</summary>
    public enum SMSState
    {
        None, SMSSTATE_NONE = None, WaitingToBeSent, Ready2Send, AlreadySent, Ready2AcknowlegdedSend,
        ReAcknowledged, ReceivedAcknowledged, ACKSTATE, ACKSTATEACKID, ACKSTATEALL,
    }

    public enum SMSSendLevel { None, SMSLEVEL_NONE = None }

    public enum Scheme { Office2007blue, Office2007silver, Office2007gray, VistaGlass, White, Windows7Blue, WindowsBlack }

    public enum Acknowledgetypes { AlarmNumber, ObjectNumber, Both }

    public enum LoggingLevels { Always, MajorOperations, MinorOperations, AllOperations }

    /// <summary>An alarm as the Notifier keeps it: the control system's record plus the message state.</summary>
    public class ALREC_AMS
    {
        private static long nextListId;

        public int alno;
        public string stationname = "";
        public string areaname = "";
        public string objectname = "";
        public string alarmtext = "";
        public string description = "";
        public string nodeName = "";
        public int nodeix;
        public int driverID;
        public int priority;
        public AlmMask state;
        public DateTime beg_time;
        public DateTime ack_time;
        /// <summary>
        /// The engine treats a time in year 1999 or earlier as unset. A set end_time marks an alarm
        /// ended on the server, and a set ack_time one acknowledged there.
        /// </summary>
        public DateTime end_time;
        public double value;
        public string valuetext = "";
        public double worst;
        public string worsttext = "";
        public string username = "";
        public Color color = Color.Black;
        public SMSState MessageState;
        public SMSSendLevel LevelSent;
        public string SmsAlarmMessage;
        public string AckByOperator;
        public DateTime FirstSent = DateTime.MaxValue;
        public DateTime LastSeen = DateTime.Now;
        /// <summary>
        /// IDs start at 1 and stay unique within the process, even across threads; the engine keys
        /// its sent and callback sets by this value.
        /// </summary>
        public readonly long ListID = System.Threading.Interlocked.Increment(ref nextListId);

        public void SetAcknowledgedBy(string name) { AckByOperator = name; }
    }
}
