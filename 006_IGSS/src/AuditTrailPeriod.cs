using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.Serialization;
using DevComponents.DotNetBar;

namespace IGSS
{
    /// <summary>
    /// Class that encapsulates a time period to use for setting up and revising data query
    /// </summary>
    [Serializable]
    public class AuditTrailPeriod : ISerializable
    {
        /// <summary>
        /// Definition of how we should continously update the period
        /// </summary>
        public enum PERIODTYPE
        {
            /// <summary>
            /// UNDEFINED has no calculation or display text, so setting it as the period type
            /// throws once calculatePeriod runs.
            /// </summary>
            UNDEFINED = 0,
            FIRST_PERIOD,                   //  Start and end time user defined
            /// <summary>
            /// This is an alias of FIRST_PERIOD, so switch statements can only test one of the two
            /// names.
            /// </summary>
            START_AND_END_TIME = FIRST_PERIOD,
            START_TIME_AND_TIME_SPAN,       //  Start time user defined + user defined time span
            END_TIME_AND_TIME_SPAN,         //  End time user defined    + user defined time span
            THIS_HOUR,                      //  Start and end time this hour
            LAST_HOUR,                      //  Start and end time the last hour
            ONE_HOUR_BACK,                  //  Start and end time 1 hour back from now
            TWO_HOURS_BACK,                 //  Start and end time 2 hour back from now
            TODAY,                          //  Start and end time from midnight until now
            YESTERDAY,                      //  Start and end time from midnight yesterday until midnight today
            TWENTYFOUR_HOURS_BACK,          //  Start and end time 24 hours back from now
            THIS_WEEK,                      //  Start and end time from last monday until now
            LAST_WEEK,                      //  Start and end time from last monday until this monday
            THIS_MONTH,                     //  Start and end time from the first of the month until now
            LAST_MONTH,                     //  Start and end time from first of the month to first of the next
            THIS_YEAR,                      //  Start and end time from January 1. until now
            LAST_YEAR,                      //  Start and end time from January 1. last year until December 31. last year
            /// <summary>
            /// The dropdown iterates from FIRST_PERIOD to this value, so new types must be inserted
            /// before it and the alias moved along.
            /// </summary>
            LAST_PERIOD = LAST_YEAR,        //  The last user defined time span type

            /// <summary>
            /// This is kept well away from the real types so the range loop never reaches it; it
            /// only marks a separator item in the dropdown.
            /// </summary>
            DELIMITER = 999,                //  A delimiter - used in fillComboBox
        }

        /// <summary>
        /// Definition of the period group the period type belongs to
        /// </summary>
        public enum PERIODGROUP
        {
            UNDEFINED = 0,

            USER,               //  Start and end time user defined
                                //  Start time user defined + user defined time span
                                //  End time user defined    + user defined time span

            HOURS,              //  Start and end time this hour
                                //  Start and end time the last hour
                                //  Start and end time from last hour from now
                                //  Start and end time from last two hours from now

            DAYS,               //  Start and end time from midnight until now
                                //  Start and end time from midnight yesterday until midnight today
                                //  Start and end time from 24 hours back

            WEEKS,              //  Start and end time from last monday until now
                                //  Start and end time from last monday until this monday

            MONTHS,             //  Start and end time from the first of the month until now
                                //  Start and end time from first of the month to first of the next

            YEARS,              //  Start and end time from January 1. until now
                                //  Start and end time from January 1. last year until December 31. last year
        }

        /// <summary>
        /// Private variables
        /// </summary>
        private int m_beginUpdate = 0;                              //  Start updating period
        /// <summary>
        /// The default is a preset, so a new instance needs no user dates until calculatePeriod
        /// runs.
        /// </summary>
        private PERIODTYPE m_periodType = PERIODTYPE.TODAY;         //  The type of the contained period
        private DateTime m_periodStartUTC;                          //  Start based on the period type
        private DateTime m_periodEndUTC;                            //  Stop based on the period type
        private bool m_periodEndNow = false;                        //  Whether to use now instead of stop
        private TimeSpan m_periodTimeSpan;                          //  Time span from start to end
        private bool m_showUTC = false;                             //  Whether to show dates in UTC time (else local time)

        /// <summary>
        /// Returns the type of the contained period
        /// </summary>
        public PERIODTYPE periodType
        {
            // Each setter recalculates at once unless an update is open, so setting several fields
            // without beginUpdate calculates with partial values.
            set { this.m_periodType = value; calculatePeriod(); }
            get { return this.m_periodType; }
        }

        /// <summary>
        /// Returns start (UTC)based on the period type
        /// </summary>
        public DateTime periodStartUTC
        {
            set { this.m_periodStartUTC = value; calculatePeriod(); }
            get { return this.m_periodStartUTC; }
        }
        /// <summary>
        /// Returns stop (UTC) based on the period type
        /// </summary>
        public DateTime periodEndUTC
        {
            set { this.m_periodEndUTC = value; calculatePeriod(); }
            get { return this.m_periodEndUTC; }
        }
        /// <summary>
        /// Returns whether to use now instead of stop
        /// </summary>
        public bool periodEndNow
        {
            set { this.m_periodEndNow = value; calculatePeriod(); }
            get { return this.m_periodEndNow; }
        }
        /// <summary>
        /// Returns time span from start to end
        /// </summary>
        public TimeSpan periodTimeSpan
        {
            set { this.m_periodTimeSpan = value; calculatePeriod(); }
            get { return this.m_periodTimeSpan; }
        }
        /// <summary>
        /// Returns whether to show dates in UTC time (else local time)
        /// </summary>
        public bool showUTC
        {
            // This only changes how values are displayed, so no recalculation is needed.
            set { this.m_showUTC = value; }
            get { return this.m_showUTC; }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public AuditTrailPeriod()
        {
        }
        /// <summary>
        /// ISerializable Constructor
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        public AuditTrailPeriod(SerializationInfo info, StreamingContext context)
        {
            // Restoring the period type and the dates one after another would run calculatePeriod
            // after each setter while the fields are only half set; the update bracket defers that
            // to a single run at the end.
            beginUpdate();

            try
            {
                // Only revision 0 is read, so any other revision leaves the fields at their
                // defaults; a missing key or a bad value raises an exception that the empty catch
                // swallows, which leaves whatever was read up to that point.
                int revision = info.GetInt32("RevisionPeriod");

                if (revision == 0)
                {
                    periodType = (PERIODTYPE)Enum.Parse(periodType.GetType(), info.GetString("PeriodType"));

                    // Dates are saved as separate parts without milliseconds or Kind, so a round
                    // trip drops sub-second precision and the restored DateTime has Kind
                    // Unspecified.
                    periodStartUTC = new DateTime(info.GetInt32("StartUTC_Y"), info.GetInt32("StartUTC_M"), info.GetInt32("StartUTC_D"),
                                                  info.GetInt32("StartUTC_H"), info.GetInt32("StartUTC_N"), info.GetInt32("StartUTC_S"));

                    periodEndUTC = new DateTime(info.GetInt32("EndUTC_Y"), info.GetInt32("EndUTC_M"), info.GetInt32("EndUTC_D"),
                                                  info.GetInt32("EndUTC_H"), info.GetInt32("EndUTC_N"), info.GetInt32("EndUTC_S"));

                    periodTimeSpan = new TimeSpan(info.GetInt64("TimeSpan"));
                    periodEndNow = info.GetBoolean("EndNow");
                }
            }
            catch
            {
            }

            // This runs even after a swallowed exception, so calculatePeriod still runs and can
            // throw for a restored UNDEFINED type.
            endUpdate();
        }

        /// <summary>
        /// ISerializable function
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The field names and the revision number have to match the ISerializable constructor,
            // or saved settings will not restore.
            info.AddValue("RevisionPeriod", 0);

            // The type is stored by name, so renaming an enum member breaks reading settings saved
            // under the old name, while renumbering the members does not.
            info.AddValue("PeriodType", Enum.GetName(periodType.GetType(), periodType));

            info.AddValue("StartUTC_Y", periodStartUTC.Year); info.AddValue("StartUTC_M", periodStartUTC.Month); info.AddValue("StartUTC_D", periodStartUTC.Day);
            info.AddValue("StartUTC_H", periodStartUTC.Hour); info.AddValue("StartUTC_N", periodStartUTC.Minute); info.AddValue("StartUTC_S", periodStartUTC.Second);

            info.AddValue("EndUTC_Y", periodEndUTC.Year); info.AddValue("EndUTC_M", periodEndUTC.Month); info.AddValue("EndUTC_D", periodEndUTC.Day);
            info.AddValue("EndUTC_H", periodEndUTC.Hour); info.AddValue("EndUTC_N", periodEndUTC.Minute); info.AddValue("EndUTC_S", periodEndUTC.Second);

            info.AddValue("TimeSpan", periodTimeSpan.Ticks);
            info.AddValue("EndNow", periodEndNow);
        }

        /// <summary>
        /// Copy member variables
        /// </summary>
        /// <param name="sourcePeriod">The period to copy from</param>
        public void copyFrom(AuditTrailPeriod sourcePeriod)
        {
            // Without the bracket, every assignment would recalculate using a mix of old and new
            // fields.
            beginUpdate();
            periodType = sourcePeriod.periodType;
            periodStartUTC = sourcePeriod.periodStartUTC;
            periodEndUTC = sourcePeriod.periodEndUTC;
            periodEndNow = sourcePeriod.periodEndNow;
            periodTimeSpan = sourcePeriod.periodTimeSpan;
            showUTC = sourcePeriod.showUTC;
            endUpdate();
        }
        /// <summary>
        /// Whether member variables are equal
        /// </summary>
        /// <param name="sourcePeriod">The period to check</param>
        /// <returns>true if equal</returns>
        public bool isEqual(AuditTrailPeriod sourcePeriod)
        {
            if (periodType != sourcePeriod.periodType)
            {
                return false;
            }

            // Preset types compare only on the type because their dates come from the clock; user
            // types compare only the fields that drive their calculation.
            switch (periodType)
            {
                case PERIODTYPE.FIRST_PERIOD:
                    {
                        if (periodStartUTC != sourcePeriod.periodStartUTC)
                        {
                            return false;
                        }
                        if (periodEndUTC != sourcePeriod.periodEndUTC)
                        {
                            return false;
                        }
                        if (periodEndNow != sourcePeriod.periodEndNow)
                        {
                            return false;
                        }
                        break;
                    }
                case PERIODTYPE.START_TIME_AND_TIME_SPAN:
                    {
                        if (periodStartUTC != sourcePeriod.periodStartUTC)
                        {
                            return false;
                        }
                        if (periodTimeSpan != sourcePeriod.periodTimeSpan)
                        {
                            return false;
                        }
                        break;
                    }
                case PERIODTYPE.END_TIME_AND_TIME_SPAN:
                    {
                        if (periodEndUTC != sourcePeriod.periodEndUTC)
                        {
                            return false;
                        }
                        if (periodEndNow != sourcePeriod.periodEndNow)
                        {
                            return false;
                        }
                        if (periodTimeSpan != sourcePeriod.periodTimeSpan)
                        {
                            return false;
                        }
                        break;
                    }
                default:
                    {
                        break;
                    }
            }

            return true;
        }
 
        /// <summary>
        /// Set the object in update mode. Calls to calculatePeriod will not take place until
        /// all calls to beginUpdate has been followed by a call to endUpdate
        /// </summary>
        public void beginUpdate()
        {
            // Calls can nest; only the outermost endUpdate triggers a calculation.
            ++m_beginUpdate;
        }
        /// <summary>
        /// Call this function to end updating the object.
        /// If the number of beginUpdate calls is zero then the period is calculated
        /// </summary>
        public void endUpdate()
        {
            // An unmatched endUpdate is ignored, so the counter never goes below zero.
            if (m_beginUpdate > 0)
            {
                --m_beginUpdate;
                if (m_beginUpdate == 0)
                {
                    calculatePeriod();
                }
            }
        }

        /// <summary>
        /// Handle the utc mode of the gui when getting a start time
        /// </summary>
        public DateTime getPeriodStartWithUTCAdjust()
        {
            // The stored value is UTC; unless showUTC is set it is converted to local time for
            // display.
            IGSSTIME curValue = (IGSSTIME)m_periodStartUTC;
            if (!m_showUTC)
                IGSSTIME.AddUtcOffset(ref curValue, true);

            return (DateTime)curValue;
        }
        /// <summary>
        /// Handle the utc mode of the gui when setting a start time
        /// </summary>
        public bool setPeriodStartWithUTCAdjust(DateTime newStart)
        {
            IGSSTIME newValue = (IGSSTIME)newStart;
            if (!m_showUTC)
                IGSSTIME.AddUtcOffset(ref newValue, false);

            // This writes the field directly without calling calculatePeriod, so the span and the
            // other derived values are not refreshed until a setter or endUpdate runs.
            bool retval = m_periodStartUTC != (DateTime)newValue;
                m_periodStartUTC = (DateTime)newValue;

            return retval;
        }

        /// <summary>
        /// Handle the utc mode of the gui when getting an end time
        /// </summary>
        public DateTime getPeriodEndWithUTCAdjust()
        {
            IGSSTIME curValue = (IGSSTIME)m_periodEndUTC;
            if (!m_showUTC)
                IGSSTIME.AddUtcOffset(ref curValue, true);

            return (DateTime)curValue;
        }
        /// <summary>
        /// Handle the utc mode of the gui when setting an end time
        /// </summary>
        public bool setPeriodEndWithUTCAdjust(DateTime newEnd)
        {
            IGSSTIME newValue = (IGSSTIME)newEnd;
            if (!m_showUTC)
                IGSSTIME.AddUtcOffset(ref newValue, false);

            // This writes the field directly without calling calculatePeriod, in the same way as
            // the start setter.
            bool retval = m_periodEndUTC != (DateTime)newValue;
                m_periodEndUTC = (DateTime)newValue;

            return retval;
        }
        /// <summary>
        /// Determine the category given a period type
        /// </summary>
        /// <param name="theType">The type</param>
        /// <returns>The group it belongs to</returns>
        public static PERIODGROUP getPeriodGroup(PERIODTYPE theType)
        {
            switch (theType)
            {
                case PERIODTYPE.FIRST_PERIOD:
                case PERIODTYPE.START_TIME_AND_TIME_SPAN:
                case PERIODTYPE.END_TIME_AND_TIME_SPAN:
                    {
                        return PERIODGROUP.USER;
                    }
                case PERIODTYPE.THIS_HOUR:
                case PERIODTYPE.LAST_HOUR:
                case PERIODTYPE.ONE_HOUR_BACK:
                case PERIODTYPE.TWO_HOURS_BACK:
                    {
                        return PERIODGROUP.HOURS;
                    }
                case PERIODTYPE.TODAY:
                case PERIODTYPE.YESTERDAY:
                case PERIODTYPE.TWENTYFOUR_HOURS_BACK:
                    {
                        return PERIODGROUP.DAYS;
                    }
                case PERIODTYPE.THIS_WEEK:
                case PERIODTYPE.LAST_WEEK:
                    {
                        return PERIODGROUP.WEEKS;
                    }
                case PERIODTYPE.THIS_MONTH:
                case PERIODTYPE.LAST_MONTH:
                    {
                        return PERIODGROUP.MONTHS;
                    }
                case PERIODTYPE.THIS_YEAR:
                case PERIODTYPE.LAST_YEAR:
                    {
                        return PERIODGROUP.YEARS;
                    }
                default:
                    {
                        // UNDEFINED and DELIMITER belong to no group.
                        return PERIODGROUP.UNDEFINED;
                    }
            }
        }
        /// <summary>
        /// Whether the start time of the period should be enabled
        /// </summary>
        /// <returns>true if enabled</returns>
        public bool shouldPeriodStartBeEnabled()
        {
            return ((this.m_periodType == PERIODTYPE.FIRST_PERIOD) ||
                    (this.m_periodType == PERIODTYPE.START_TIME_AND_TIME_SPAN));
        }
        /// <summary>
        /// Whether the end time of the period should be enabled given the current parameters
        /// </summary>
        /// <returns>true if enabled</returns>
        public bool shouldPeriodEndBeEnabled()
        {
            // When the end is tied to now, the end field is disabled because the clock supplies
            // it.
            return (((this.m_periodType == PERIODTYPE.FIRST_PERIOD) &&
                    (!this.m_periodEndNow)) ||
                    ((this.m_periodType == PERIODTYPE.END_TIME_AND_TIME_SPAN) &&
                    (!this.m_periodEndNow)));
        }
        /// <summary>
        /// Whether the end time of the period is equal to now
        /// </summary>
        /// <returns>true if equal</returns>
        public bool doesPeriodEndNow()
        {
            // True for every type whose end is the current time at the moment of calculation;
            // LAST_HOUR, YESTERDAY and the other "last" presets end at a fixed boundary instead.
            return (((this.m_periodType == PERIODTYPE.FIRST_PERIOD) &&
                    (this.m_periodEndNow)) ||
                    ((this.m_periodType == PERIODTYPE.END_TIME_AND_TIME_SPAN) &&
                     (this.m_periodEndNow)) ||
                    (this.m_periodType == PERIODTYPE.THIS_HOUR) ||
                    (this.m_periodType == PERIODTYPE.ONE_HOUR_BACK) ||
                    (this.m_periodType == PERIODTYPE.TWO_HOURS_BACK) ||
                    (this.m_periodType == PERIODTYPE.TODAY) ||
                    (this.m_periodType == PERIODTYPE.TWENTYFOUR_HOURS_BACK) ||
                    (this.m_periodType == PERIODTYPE.THIS_WEEK) ||
                    (this.m_periodType == PERIODTYPE.THIS_MONTH) ||
                    (this.m_periodType == PERIODTYPE.THIS_YEAR));
        }
        /// <summary>
        /// Whether the end time of the period should be enabled given the current parameters
        /// </summary>
        /// <returns>true if enabled</returns>
        public bool shouldPeriodEndNowBeEnabled()
        {
            return ((this.m_periodType == PERIODTYPE.FIRST_PERIOD) ||
                    (this.m_periodType == PERIODTYPE.END_TIME_AND_TIME_SPAN));
        }
        /// <summary>
        /// Whether the time span of the period should be enabled given the current parameters
        /// </summary>
        /// <returns>true if enabled</returns>
        public bool shouldPeriodTimeSpanBeEnabled()
        {
            return ((this.m_periodType == PERIODTYPE.START_TIME_AND_TIME_SPAN) ||
                    (this.m_periodType == PERIODTYPE.END_TIME_AND_TIME_SPAN));
        }
        /// <summary>
        /// Calculate the start and end UTC dates according to the set period type
        /// </summary>
        public bool calculatePeriod()
        {
            // Setters call this method, so while any beginUpdate is open each assignment only
            // stores its field, and the one run happens in the endUpdate that brings the count
            // back to zero.
            if (m_beginUpdate > 0)
                return false;
            
            int iWeekDay;
            int iChangeMonth, iChangeYear;
            // The preset branches work in local wall-clock time taken from DateTime.Now, and every
            // branch is converted to UTC at the end, so a new branch must produce local values.
            DateTime calcUTCStart = DateTime.Now, calcUTCEnd = DateTime.Now;
            // The previous values are kept so the return value reports whether start or end moved,
            // which tells callers whether a query has to be run again.
            DateTime lastStart = this.m_periodStartUTC, lastEnd = this.m_periodEndUTC;
            DateTime refTime = DateTime.Now;

            switch (this.m_periodType)
            {
                case PERIODTYPE.FIRST_PERIOD:
                    {
                        // The stored start is UTC, so it is moved to local time here, and the
                        // common conversion at the end of the method turns it back into UTC.
                        calcUTCStart = (DateTime)((IGSSTIME)this.m_periodStartUTC).AddUtcOffset(true);

                        if (this.m_periodEndNow)
                            calcUTCEnd = refTime;
                        else
                            calcUTCEnd = (DateTime)((IGSSTIME)this.m_periodEndUTC).AddUtcOffset(true);

                        break;
                    }
                case PERIODTYPE.START_TIME_AND_TIME_SPAN:
                    {
                        calcUTCStart = (DateTime)((IGSSTIME)this.m_periodStartUTC).AddUtcOffset(true);
                        calcUTCEnd = calcUTCStart + this.m_periodTimeSpan;
                        break;
                    }
                case PERIODTYPE.END_TIME_AND_TIME_SPAN:
                    {
                        if (this.m_periodEndNow)
                            calcUTCEnd = refTime;
                        else
                            calcUTCEnd = (DateTime)((IGSSTIME)this.m_periodEndUTC).AddUtcOffset(true);

                        // The span is subtracted from a local end value, so with a 2 hour span and
                        // an end of 14:30 local the start becomes 12:30 local before both go back
                        // to UTC.
                        calcUTCStart = calcUTCEnd - this.m_periodTimeSpan;
                        break;
                    }
                case PERIODTYPE.THIS_HOUR:
                    {
                        calcUTCStart = new DateTime(refTime.Year, refTime.Month, refTime.Day, refTime.Hour, 0, 0);
                        calcUTCEnd = refTime;
                        break;
                    }
                case PERIODTYPE.LAST_HOUR:
                    {
                        calcUTCEnd = new DateTime(refTime.Year, refTime.Month, refTime.Day, refTime.Hour, 0, 0);
                        calcUTCStart = calcUTCEnd.AddHours(-1);
                        break;
                    }
                case PERIODTYPE.ONE_HOUR_BACK:
                    {
                        calcUTCEnd = refTime;
                        calcUTCStart = calcUTCEnd.AddHours(-1);
                        break;
                    }
                case PERIODTYPE.TWO_HOURS_BACK:
                    {
                        calcUTCEnd = refTime;
                        calcUTCStart = calcUTCEnd.AddHours(-2);
                        break;
                    }
                case PERIODTYPE.TODAY:
                    {
                        calcUTCStart = refTime.Date;
                        calcUTCEnd = refTime;
                        break;
                    }
                case PERIODTYPE.YESTERDAY:
                    {
                        calcUTCStart = refTime.Date.AddDays(-1);
                        calcUTCEnd = calcUTCStart.AddDays(1);
                        break;
                    }
                case PERIODTYPE.TWENTYFOUR_HOURS_BACK:
                    {
                        calcUTCEnd = refTime;
                        calcUTCStart = calcUTCEnd.AddHours(-24);
                        break;
                    }
                case PERIODTYPE.THIS_WEEK:
                    {
                        iWeekDay = (int)refTime.Date.DayOfWeek;
                        // DayOfWeek counts Sunday as 0, so Sunday steps back 6 days to reach
                        // Monday and other days step back (day - 1); on Wednesday (3) that is -2
                        // days, and on Monday it is 0.
                        calcUTCStart = refTime.Date.AddDays((iWeekDay == 0) ? -6 : 1 - iWeekDay);
                        calcUTCEnd = refTime;
                        break;
                    }
                case PERIODTYPE.LAST_WEEK:
                    {
                        iWeekDay = (int)refTime.Date.DayOfWeek;
                        // The same Monday offset is moved back one more week, so the range always
                        // covers exactly 7 days ending on this week's Monday at midnight.
                        calcUTCStart = refTime.Date.AddDays(((iWeekDay == 0) ? -6 : 1 - iWeekDay) - 7);
                        calcUTCEnd = calcUTCStart.AddDays(7);
                        break;
                    }
                case PERIODTYPE.THIS_MONTH:
                    {
                        iChangeMonth = refTime.Date.Month;
                        iChangeYear = refTime.Date.Year;

                        calcUTCStart = new DateTime(iChangeYear, iChangeMonth, 1);
                        calcUTCEnd = refTime;

                        break;
                    }
                case PERIODTYPE.LAST_MONTH:
                    {
                        // In January the previous month is 0, so it wraps to December of the
                        // previous year, and the end month then wraps to January of the current
                        // year.
                        iChangeMonth = refTime.Date.Month - 1;
                        iChangeYear = refTime.Date.Year;

                        if (iChangeMonth <= 0)
                        {
                            iChangeYear--;
                            iChangeMonth = 12;
                        }

                        calcUTCStart = new DateTime(iChangeYear, iChangeMonth, 1);

                        iChangeMonth++;

                        if (iChangeMonth > 12)
                        {
                            iChangeMonth = 1;
                            iChangeYear++;
                        }

                        // The end is midnight on the first of the current month, an exclusive
                        // bound, so a month of 31 days gives a span of exactly 31 days.
                        calcUTCEnd = new DateTime(iChangeYear, iChangeMonth, 1);
                        break;
                    }
                case PERIODTYPE.THIS_YEAR:
                    {
                        iChangeYear = refTime.Date.Year;

                        calcUTCStart = new DateTime(iChangeYear, 1, 1);
                        calcUTCEnd = refTime;
                        break;
                    }
                case PERIODTYPE.LAST_YEAR:
                    {
                        iChangeYear = refTime.Date.Year;

                        calcUTCStart = new DateTime(iChangeYear - 1, 1, 1);
                        // Like the other "last" presets, the end is midnight at the start of the
                        // current year and not December 31.
                        calcUTCEnd = new DateTime(iChangeYear, 1, 1);
                        break;
                    }
                default:
                    {
                        // UNDEFINED and DELIMITER end up here, so assigning either of them to
                        // periodType throws from the setter unless an update is open.
                        throw new System.Exception("No period calculation defined for this period type");
                    }
            }

            //  Convert to UTC
            IGSSTIME newValue = (IGSSTIME)calcUTCStart;
            // The conversion goes from local to UTC, which is the reverse of the
            // AddUtcOffset(true) calls in the user-defined branches above.
            IGSSTIME.AddUtcOffset(ref newValue, false);
            this.m_periodStartUTC = (DateTime)newValue;

            newValue = (IGSSTIME)calcUTCEnd;
            IGSSTIME.AddUtcOffset(ref newValue, false);
            this.m_periodEndUTC = (DateTime)newValue;

            // In the span-based types the user's span is the input and must not be overwritten;
            // every other type gets its span from the computed start and end.
            if ((this.m_periodType != PERIODTYPE.START_TIME_AND_TIME_SPAN) &&
                (this.m_periodType != PERIODTYPE.END_TIME_AND_TIME_SPAN))

                this.m_periodTimeSpan = this.m_periodEndUTC - this.m_periodStartUTC;

            // True only when the UTC start or end changed; a change that alters only the span
            // returns false.
            return ((this.m_periodStartUTC != lastStart) || (this.m_periodEndUTC != lastEnd));
        }

        /// <summary>
        /// Inner class that handles list display for the dropdown control
        /// </summary>
        public class TypeDisplayItem
        {
            private AuditTrailPeriod.PERIODTYPE m_periodType = PERIODTYPE.UNDEFINED;

            public TypeDisplayItem(PERIODTYPE theType)
            {
                m_periodType = theType;
            }

            public PERIODTYPE periodType { get { return m_periodType; } set { m_periodType = value; } }

            public static string ToString(PERIODTYPE theType)
            {
                switch (theType)
                {
                    case PERIODTYPE.FIRST_PERIOD:
                        { return IGSS.Properties.Resources.IDS_PERIOD_START_AND_END_TIME; }
                    case PERIODTYPE.START_TIME_AND_TIME_SPAN:
                        { return IGSS.Properties.Resources.IDS_PERIOD_START_TIME_AND_TIME_SPAN; }
                    case PERIODTYPE.END_TIME_AND_TIME_SPAN:
                        { return IGSS.Properties.Resources.IDS_PERIOD_END_TIME_AND_TIME_SPAN; }
                    case PERIODTYPE.THIS_HOUR:
                        { return IGSS.Properties.Resources.IDS_PERIOD_THIS_HOUR; }
                    case PERIODTYPE.LAST_HOUR:
                        { return IGSS.Properties.Resources.IDS_PERIOD_LAST_HOUR; }
                    case PERIODTYPE.ONE_HOUR_BACK:
                        { return IGSS.Properties.Resources.IDS_PERIOD_ONE_HOUR_BACK; }
                    case PERIODTYPE.TWO_HOURS_BACK:
                        { return IGSS.Properties.Resources.IDS_PERIOD_TWO_HOURS_BACK; }
                    case PERIODTYPE.TODAY:
                        { return IGSS.Properties.Resources.IDS_PERIOD_TODAY; }
                    case PERIODTYPE.YESTERDAY:
                        { return IGSS.Properties.Resources.IDS_PERIOD_YESTERDAY; }
                    case PERIODTYPE.TWENTYFOUR_HOURS_BACK:
                        { return IGSS.Properties.Resources.IDS_PERIOD_TWENTYFOUR_HOURS_BACK; }
                    case PERIODTYPE.THIS_WEEK:
                        { return IGSS.Properties.Resources.IDS_PERIOD_THIS_WEEK; }
                    case PERIODTYPE.LAST_WEEK:
                        { return IGSS.Properties.Resources.IDS_PERIOD_LAST_WEEK; }
                    case PERIODTYPE.THIS_MONTH:
                        { return IGSS.Properties.Resources.IDS_PERIOD_THIS_MONTH; }
                    case PERIODTYPE.LAST_MONTH:
                        { return IGSS.Properties.Resources.IDS_PERIOD_LAST_MONTH; }
                    case PERIODTYPE.THIS_YEAR:
                        { return IGSS.Properties.Resources.IDS_PERIOD_THIS_YEAR; }
                    case PERIODTYPE.LAST_YEAR:
                        { return IGSS.Properties.Resources.IDS_PERIOD_LAST_YEAR; }
                    case PERIODTYPE.DELIMITER:
                        { return new string('·',50); }
                    // UNDEFINED has no display text, so it must never be added to a combo.
                    default:
                        { throw new System.Exception("No display name defined for this period type"); }
                }
            }

            public override string ToString()
            {
                return ToString(this.m_periodType);
            }
        }

        /// <summary>
        /// Fill a combobox using the display itme class and the list of time period types
        /// </summary>
        public static void fillComboboxWithDisplayItems(ComboBoxItem theCombo)
        {
            List<TypeDisplayItem> listTypes = getTypeDisplayItems(true);

            theCombo.Items.Clear();

            foreach (TypeDisplayItem theType in listTypes)
            {
                theCombo.Items.Add(theType);
            }
        }

        /// <summary>
        /// Select an item in a combobox that contains TypeDisplayItems
        /// </summary>
        /// <param name="theCombo">The combobox</param>
        /// <param name="theType">The type to search for (presumed unique)</param>
        public static void selectDisplayItemInCombobox(DevComponents.DotNetBar.ComboBoxItem theCombo, PERIODTYPE theType)
        {
            for (int i = 0; i < theCombo.Items.Count; i++)
            {
                // Every item in the combo must be a TypeDisplayItem; any other item yields null
                // and throws on the next line.
                TypeDisplayItem curItem = theCombo.Items[i] as TypeDisplayItem;
                // Only the first match is selected, and if nothing matches the current selection
                // is left unchanged.
                if (curItem.periodType == theType)
                {
                    theCombo.SelectedIndex = i;
                    break;
                }
            }
        }
        /// <summary>
        /// Assemble a list of time period types with appropriate delimiters
        /// </summary>
        /// <param name="addDelimiters">Whether to add delimiters between groups</param>
        /// <returns>The list of types</returns>
        public static List<TypeDisplayItem> getTypeDisplayItems(bool addDelimiters)
        {
            PERIODGROUP oldGroup = PERIODGROUP.UNDEFINED;
            List<TypeDisplayItem> retVal = new List<TypeDisplayItem>();

            //  Add the period type items interspersed with delimiters
            for (PERIODTYPE curType = PERIODTYPE.FIRST_PERIOD; curType <= PERIODTYPE.LAST_PERIOD; curType++)
            {
                //  Add a delimiter control unless we're on the first group
                if (addDelimiters && (curType != PERIODTYPE.FIRST_PERIOD) && (oldGroup != getPeriodGroup(curType)))
                {
                    retVal.Add(new TypeDisplayItem(PERIODTYPE.DELIMITER));
                }

                //  Add the actual control
                retVal.Add(new TypeDisplayItem(curType));

                //  Remember the last group
                oldGroup = getPeriodGroup(curType);
            }

            return retVal;
        }
    }
}
