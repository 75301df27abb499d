using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml.Serialization;

namespace Calendar
{
    /// <summary>
    /// A duty in the calendar. Stored in the .ams file by XmlSerializer: the operators, filters,
    /// filter group and calendar are kept by name and bound again after loading.
    /// </summary>
    public class Appointment
    {
        public string Title = "";
        public DateTime StartDate;
        public DateTime EndDate;
        public bool Locked;
        public bool MoveAble = true;
        public bool Paused;
        public bool CycleAlarms;
        public Recurrence m_Recurrence;
        public List<string> OperatorNames = new List<string>();
        public List<OperatorType> OperatorTypes = new List<OperatorType>();
        public List<string> FilterNames = new List<string>();
        public string FilterGroupName = "";

        /// <summary>The stored duty that this drawn piece or occurrence was made from.</summary>
        [XmlIgnore] public Appointment AppointmentDaddy;
        [XmlIgnore] public List<Operator> Operators = new List<Operator>();
        [XmlIgnore] public List<Filter> Filters = new List<Filter>();
        [XmlIgnore] public Color BorderColor = Color.Blue;
        private FilterGroup filterGroup;
        private Period inCalendar;
        private string calendarName = "";

        public Appointment() { }

        /// <summary>Copies the duty; the recurrence and the lists are copied, their members shared.</summary>
        public Appointment(Appointment a)
        {
            Title = a.Title; StartDate = a.StartDate; EndDate = a.EndDate;
            Locked = a.Locked; MoveAble = a.MoveAble; Paused = a.Paused; CycleAlarms = a.CycleAlarms;
            m_Recurrence = a.m_Recurrence == null ? null : new Recurrence(a.m_Recurrence);
            OperatorNames = new List<string>(a.OperatorNames);
            OperatorTypes = new List<OperatorType>(a.OperatorTypes);
            Operators = new List<Operator>(a.Operators);
            FilterNames = new List<string>(a.FilterNames);
            Filters = new List<Filter>(a.Filters);
            filterGroup = a.filterGroup; FilterGroupName = a.FilterGroupName;
            inCalendar = a.inCalendar; calendarName = a.calendarName;
            AppointmentDaddy = a.AppointmentDaddy; BorderColor = a.BorderColor;
        }

        public int BorderColorArgb { get { return BorderColor.ToArgb(); } set { BorderColor = Color.FromArgb(value); } }

        [XmlIgnore]
        public FilterGroup FilterGroup
        {
            get { return filterGroup; }
            set { filterGroup = value; FilterGroupName = value == null ? "" : value.Name; }
        }

        [XmlIgnore]
        public Period InCalendar
        {
            get { return inCalendar; }
            set { inCalendar = value; calendarName = value == null ? "" : value.Name; }
        }

        /// <summary>The calendar's name, read from the calendar itself while one is bound (so a renamed one is saved right).</summary>
        public string CalendarName
        {
            get { return inCalendar != null ? inCalendar.Name : calendarName; }
            set { calendarName = value; }
        }

        public void setFilterGroup(FilterGroup fg) { FilterGroup = fg; }

        public void addOperator(Operator op, OperatorType type)
        {
            Operators.Add(op); OperatorNames.Add(op.Name); OperatorTypes.Add(type);
        }

        /// <summary>Removes the operator at this index from the names, roles and bound operators.</summary>
        public void removeOperator(int index)
        {
            if (index < OperatorNames.Count) OperatorNames.RemoveAt(index);
            if (index < OperatorTypes.Count) OperatorTypes.RemoveAt(index);
            if (index < Operators.Count) Operators.RemoveAt(index);
        }

        public void addFilter(Filter f) { Filters.Add(f); FilterNames.Add(f.Name); }

        public void removeFilter(Filter f) { Filters.Remove(f); FilterNames.Remove(f.Name); }
    }

    /// <summary>
    /// How a duty repeats: every DayEvery days (only weekdays when DayOption is set) from
    /// RangeStartDate to RangeEndDate. RangeStartTime and RangeEndTime, when set, are the start
    /// on the first day and the end on the last day of a duty spanning several days.
    /// </summary>
    public class Recurrence
    {
        public enum TimeLy { DAILY }
        /// <summary>The range runs from RangeStartDate to RangeEndDate; the other names mean the same.</summary>
        public enum Range { END_BY, Count = END_BY, DateRange = END_BY, StartEnd = END_BY, Time = END_BY, the_range_time = END_BY }

        public TimeLy HowOften = TimeLy.DAILY;
        public int DayEvery = 1;
        public bool DayOption;
        public Range RangeType = Range.END_BY;
        private DateTime rangeStartDate;
        /// <summary>The first day of the range: only the date is kept, since every caller compares it with a date.</summary>
        public DateTime RangeStartDate { get { return rangeStartDate; } set { rangeStartDate = value.Date; } }
        public DateTime RangeEndDate;
        [XmlIgnore] public TimeSpan RangeStartTime;
        [XmlIgnore] public TimeSpan RangeEndTime;

        public Recurrence() { }

        public Recurrence(DateTime start)
        {
            RangeStartDate = start.Date;
            RangeEndDate = start.Date;
        }

        public Recurrence(Recurrence r)
        {
            HowOften = r.HowOften; DayEvery = r.DayEvery; DayOption = r.DayOption; RangeType = r.RangeType;
            RangeStartDate = r.RangeStartDate; RangeEndDate = r.RangeEndDate;
            RangeStartTime = r.RangeStartTime; RangeEndTime = r.RangeEndTime;
        }

        // TimeSpan has no XML form of its own, so the times are stored as ticks.
        public long RangeStartTimeTicks { get { return RangeStartTime.Ticks; } set { RangeStartTime = new TimeSpan(value); } }
        public long RangeEndTimeTicks { get { return RangeEndTime.Ticks; } set { RangeEndTime = new TimeSpan(value); } }
    }

    public static class RecurrenceCore
    {
        /// <summary>The dates of the recurrence from the date of start to the date of end, both included.</summary>
        public static List<DateTime> CalculateDatesInInterval(Recurrence r, DateTime start, DateTime end)
        {
            List<DateTime> dates = new List<DateTime>();
            DateTime from = start.Date > r.RangeStartDate.Date ? start.Date : r.RangeStartDate.Date;
            DateTime to = end.Date < r.RangeEndDate.Date ? end.Date : r.RangeEndDate.Date;
            int every = r.DayEvery < 1 ? 1 : r.DayEvery;
            for (DateTime d = from; d <= to; d = d.AddDays(1))
            {
                if ((d - r.RangeStartDate.Date).Days % every != 0) continue;
                if (r.DayOption && (d.DayOfWeek == DayOfWeek.Saturday || d.DayOfWeek == DayOfWeek.Sunday)) continue;
                dates.Add(d);
            }
            return dates;
        }
    }

    /// <summary>A calendar (period) that duties and special days belong to; only active ones are on duty.</summary>
    public class Period
    {
        public string Name = "";
        public string SmsName = "";
        public bool Active = true;
        public override string ToString() { return Name; }
    }

    /// <summary>A day on which the duties of its calendar do not take place.</summary>
    public class SpecialDay
    {
        public DateTime SpecialDate;
        private Period inCalendar;
        private string calendarName = "";

        public SpecialDay() { }

        public SpecialDay(DateTime date, Period period)
        {
            SpecialDate = date.Date;
            InCalendar = period;
        }

        [XmlIgnore]
        public Period InCalendar
        {
            get { return inCalendar; }
            set { inCalendar = value; calendarName = value == null ? "" : value.Name; }
        }

        public string CalendarName
        {
            get { return inCalendar != null ? inCalendar.Name : calendarName; }
            set { calendarName = value; }
        }
    }

    /// <summary>A named setup: which calendars it switches on or off.</summary>
    public class CalendarSetup
    {
        public string key = "";
        public List<CalendarState> Scheme = new List<CalendarState>();
        public override string ToString() { return key; }
    }

    /// <summary>The state (on or off) a setup gives one calendar.</summary>
    public class CalendarState
    {
        private string periodName = "";
        public bool State;
        [XmlIgnore] public Period Period;

        public string PeriodName
        {
            get { return Period != null ? Period.Name : periodName; }
            set { periodName = value; }
        }
    }

    public class Calendar
    {
        /// <summary>The calendar modes (registry value CalendarMode); in Static mode the plan is read-only.</summary>
        public static class CalendarModeType
        {
            public const int Static = 3;
        }
    }
}
