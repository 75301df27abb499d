using System;
using System.Xml.Serialization;

namespace Calendar
{
    /// <summary>An operator's role on a duty. The code spells the roles in several ways; each spelling is the same member.</summary>
    public enum OperatorType
    {
        none = 0, None = none,
        Primary = 1, PRIMARY = Primary,
        Backup = 2, BACKUP = Backup,
        Reference = 3, REFERENCE = Reference,
    }

    /// <summary>An operator and the role it has on the duty now (a value, so a list keeps each pair).</summary>
    public struct OperatorAndType
    {
        public Operator op;
        public OperatorType type;
    }

    /// <summary>
    /// A person who gets the alarms by SMS or mail while on duty. Its filter or filter group is
    /// stored by name and bound again after loading.
    /// </summary>
    public class Operator
    {
        private static long nextId = DateTime.Now.Ticks;

        public string Name = "";
        public string Description = "";
        public string PhoneNumber = "";
        public string EmailAddress = "";
        public string FilterName = "";
        public string GroupName = "";
        public int AlarmsRecievedTotal;
        public int AcknowledgedTotal;
        [XmlIgnore] public int AlarmsRecievedSession;
        [XmlIgnore] public int AcknowledgedSession;
        [XmlIgnore] public DateTime FirstAlarm = DateTime.MinValue;
        [XmlIgnore] public DateTime LastestAlarm = DateTime.MinValue;
        [XmlIgnore] public DateTime StartTimeCurrentWatch;
        [XmlIgnore] public TimeSpan PauseTime;
        private readonly long id = System.Threading.Interlocked.Increment(ref nextId);
        private Filter filter;
        private FilterGroup group;

        /// <summary>Identifies the operator in the menus during this session.</summary>
        public long IDe { get { return id; } }

        [XmlIgnore] public Filter OperatorFilter { get { return filter; } set { setFilter(value); } }
        [XmlIgnore] public FilterGroup FilterGroup { get { return group; } set { setFilterGroup(value); } }

        public void setFilter(Filter f) { filter = f; FilterName = f == null ? "" : f.Name; }
        public void setFilterGroup(FilterGroup g) { group = g; GroupName = g == null ? "" : g.Name; }
        public void clearFilter() { setFilter(null); }
        public void clearGroup() { setFilterGroup(null); }

        public override string ToString() { return Name; }
    }
}
