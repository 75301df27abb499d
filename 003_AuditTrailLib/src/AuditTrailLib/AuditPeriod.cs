/*
 * Holds an audit trail time window as a period type plus a start and end stored in UTC, an
 * end-at-now flag and a time span, and recomputes start, end and span from them. Each public
 * setter calls calculatePeriod at once, unless a beginUpdate/endUpdate bracket is open. The
 * bracket keeps a nesting count and recalculates once when the count reaches zero, which lets
 * copyFrom and the deserializing constructor set values in any order and combine them only at the
 * end. calculatePeriod works in local time from DateTime.Now and the stored values, then converts
 * back through IGSSTIME before storing. Static helpers list the types in group order with
 * separator rows, and load or select them in a DotNetBar ComboBoxItem.
 */
using System;
using IGSS;
using System.Collections.Generic;
using System.Runtime.Serialization;
using DevComponents.DotNetBar;

namespace IGSS
{
    /// <summary>
    /// The period class for the audit trail
    /// </summary>
    [Serializable]
    public class AuditTrailPeriod : ISerializable
    {
        #region Data

        /// <summary>
        /// Values FIRST_PERIOD through LAST_PERIOD (1 to 16) are the types getTypeDisplayItems
        /// lists, in numeric order, so the members of each PERIODGROUP must stay contiguous for its
        /// separator logic. Many names are aliases sharing one value, so they compare equal and hit
        /// the same switch case. Enum.GetName in GetObjectData may write any of the shared names,
        /// and Enum.Parse maps each of them back to the same value.
        /// </summary>
        public enum PERIODTYPE
        {
            UNDEFINED           = 0,
            FIRST_PERIOD        = 1,
            START_AND_END_TIME  = FIRST_PERIOD,
            START_TIME_AND_TIME_SPAN = 2,
            END_TIME_AND_TIME_SPAN = 3,
            THIS_HOUR			= 4,
            LAST_HOUR			= 5,
            ONE_HOUR_BACK		= 6,
            TWO_HOURS_BACK		= 7,
            TODAY				= 8,
            YESTERDAY			= 9,
            TWENTYFOUR_HOURS_BACK = 10,
            THIS_WEEK			= 11,
            LAST_WEEK			= 12,
            THIS_MONTH			= 13,
            LAST_MONTH			= 14,
            THIS_YEAR			= 15,
            LAST_YEAR           = 16,
            LAST_PERIOD = LAST_YEAR,
            /// <summary>Everything logged until now (not in the combo).</summary>
            ALL                 = 17,
            /// <summary>
            /// Value for separator rows in the combo; it has no group, and calculatePeriod throws
            /// if it becomes the current type.
            /// </summary>
            DELIMITER           = 999,
            // The names the audit trail viewer (002) uses: a day given by its start and end, the
            // span back from an end, and the combo's separator rows, which can't be chosen.
            THIS_DAY = START_AND_END_TIME, SINCE = END_TIME_AND_TIME_SPAN, SPECIFIED = DELIMITER,
            // The names the dashboard's audit trail widget (004) uses.
            PERIOD_FIRST_SELECTED_PERIOD = FIRST_PERIOD, PERIOD_FIXED_TIMESPAN = START_TIME_AND_TIME_SPAN,
            PERIOD_FIXED_END_TIMESPAN = END_TIME_AND_TIME_SPAN, PERIOD_THIS_HOUR = THIS_HOUR, PERIOD_LAST_HOUR = LAST_HOUR,
            PERIOD_ONE_HOUR_BACK = ONE_HOUR_BACK, PERIOD_TWO_HOURS_BACK = TWO_HOURS_BACK, PERIOD_TODAY = TODAY,
            PERIOD_YESTERDAY = YESTERDAY, PERIOD_TWENTYFOUR_HOURS_BACK = TWENTYFOUR_HOURS_BACK, PERIOD_THIS_WEEK = THIS_WEEK,
            PERIOD_LAST_WEEK = LAST_WEEK, PERIOD_THIS_MONTH = THIS_MONTH, PERIOD_LAST_MONTH = LAST_MONTH,
            PERIOD_THIS_YEAR = THIS_YEAR, PERIOD_LAST_YEAR = LAST_YEAR
        };

        /// <summary>
        /// Groups used to place separator rows between period types; getPeriodGroup returns
        /// UNDEFINED for types outside 1 to 16, such as ALL or DELIMITER.
        /// </summary>
        public enum PERIODGROUP
        {
            UNDEFINED = 0,
            USER = 1,
            HOURS = 2,
            DAYS = 3,
            WEEKS = 4,
            MONTHS = 5,
            YEARS = 6
        };

        /// <summary>
        /// A deserialized period also keeps TODAY when the stored data has another revision or
        /// cannot be read.
        /// </summary>
        private PERIODTYPE m_periodType     = PERIODTYPE.TODAY;
        public PERIODTYPE periodType
        {
            get { return m_periodType; }
            // Recalculates immediately; outside an update bracket, assigning UNDEFINED or
            // DELIMITER makes calculatePeriod throw.
            set { m_periodType = value; calculatePeriod(); }
        }

        /// <summary>
        /// Nesting depth of beginUpdate calls; while it is above zero, calculatePeriod returns
        /// without changing anything.
        /// </summary>
        private int m_beginUpdate           = 0;

        private DateTime m_periodStartUTC;
        public DateTime periodStartUTC
        {
            get { return m_periodStartUTC; }
            // Because the setter recalculates, an assigned start survives only for types that read
            // the stored start, FIRST_PERIOD and START_TIME_AND_TIME_SPAN; other types replace it
            // from the clock or with end minus span.
            set { m_periodStartUTC = value; calculatePeriod(); }
        }

        private DateTime m_periodEndUTC;
        public DateTime periodEndUTC
        {
            get { return m_periodEndUTC; }
            // An assigned end survives only for FIRST_PERIOD and END_TIME_AND_TIME_SPAN with
            // periodEndNow off; otherwise recalculation replaces it with the current time, start
            // plus span or a computed boundary.
            set { m_periodEndUTC = value; calculatePeriod(); }
        }

        /// <summary>
        /// Read only for FIRST_PERIOD and END_TIME_AND_TIME_SPAN, where it makes each recalculation
        /// use the current time as the end instead of the stored end.
        /// </summary>
        private bool m_periodEndNow;
        public bool periodEndNow
        {
            get { return m_periodEndNow; }
            set { m_periodEndNow = value; calculatePeriod(); }
        }

        /// <summary>
        /// Input for the two span types; for the other types that calculatePeriod handles, it is
        /// overwritten with end minus start.
        /// </summary>
        private TimeSpan m_periodTimeSpan;
        public TimeSpan periodTimeSpan
        {
            get { return m_periodTimeSpan; }
            set { m_periodTimeSpan = value; calculatePeriod(); }
        }

        private bool m_showUTC      = false;
        public bool showUTC
        {
            get { return m_showUTC; }
            // Only changes how the WithUTCAdjust accessors convert values. It triggers no
            // recalculation, is not serialized and is not compared by isEqual, though copyFrom
            // copies it.
            set { m_showUTC = value; }
        }

        /// <summary>
        /// Class for each item in the type combobox
        /// </summary>
        public class TypeDisplayItem
        {
            private PERIODTYPE m_periodType;
            public PERIODTYPE periodType
            {
                get { return m_periodType; }
                set { m_periodType = value; }
            }
		
            public TypeDisplayItem(PERIODTYPE theType)
            {
                m_periodType = theType;
            }

            /// <summary>
            /// Gives the localized display text for a type from the library's resources.
            /// </summary>
            public static String ToString(PERIODTYPE theType)
            {
                switch (theType)
                {                    
                    case PERIODTYPE.FIRST_PERIOD:               return AuditTrailLib.Properties.Resources.IDS_PERIOD_START_AND_END_TIME;
                    case PERIODTYPE.START_TIME_AND_TIME_SPAN:   return AuditTrailLib.Properties.Resources.IDS_PERIOD_START_TIME_AND_TIME_SPAN;
                    case PERIODTYPE.END_TIME_AND_TIME_SPAN:     return AuditTrailLib.Properties.Resources.IDS_PERIOD_END_TIME_AND_TIME_SPAN;
                    case PERIODTYPE.THIS_HOUR:                  return AuditTrailLib.Properties.Resources.IDS_PERIOD_THIS_HOUR;
                    case PERIODTYPE.LAST_HOUR:                  return AuditTrailLib.Properties.Resources.IDS_PERIOD_LAST_HOUR;
                    case PERIODTYPE.ONE_HOUR_BACK:              return AuditTrailLib.Properties.Resources.IDS_PERIOD_ONE_HOUR_BACK;
                    case PERIODTYPE.TWO_HOURS_BACK:             return AuditTrailLib.Properties.Resources.IDS_PERIOD_TWO_HOURS_BACK;
                    case PERIODTYPE.TODAY:                      return AuditTrailLib.Properties.Resources.IDS_PERIOD_TODAY;
                    case PERIODTYPE.YESTERDAY:                  return AuditTrailLib.Properties.Resources.IDS_PERIOD_YESTERDAY;
                    case PERIODTYPE.TWENTYFOUR_HOURS_BACK:      return AuditTrailLib.Properties.Resources.IDS_PERIOD_TWENTYFOUR_HOURS_BACK;
                    case PERIODTYPE.THIS_WEEK:                  return AuditTrailLib.Properties.Resources.IDS_PERIOD_THIS_WEEK;
                    case PERIODTYPE.LAST_WEEK:                  return AuditTrailLib.Properties.Resources.IDS_PERIOD_LAST_WEEK;
                    case PERIODTYPE.THIS_MONTH:                 return AuditTrailLib.Properties.Resources.IDS_PERIOD_THIS_MONTH;
                    case PERIODTYPE.LAST_MONTH:                 return AuditTrailLib.Properties.Resources.IDS_PERIOD_LAST_MONTH;
                    case PERIODTYPE.THIS_YEAR:                  return AuditTrailLib.Properties.Resources.IDS_PERIOD_THIS_YEAR;
                    case PERIODTYPE.LAST_YEAR:                  return AuditTrailLib.Properties.Resources.IDS_PERIOD_LAST_YEAR;
                    // Separator rows show as a line of 50 middle dots.
                    case PERIODTYPE.DELIMITER:                  return (new String('·',50));
                }
                // Reached for UNDEFINED, ALL and any other value not listed above.
                throw (new Exception("No display name defined for this period type"));
            }

            /// <summary>
            /// Lets the combo show the item through the static mapping, so an item wrapping an
            /// unlisted type throws when converted to text.
            /// </summary>
            public override string ToString()
            {
                return ToString(m_periodType);
            }
        }

        #endregion
        #region Construction

        /// <summary>
        /// Create a period
        /// </summary>
        public AuditTrailPeriod()
        {
        }

        /// <summary>
        /// Deserialize the period
        /// </summary>
        /// <param name="info">Where to get the data</param>
        /// <param name="context">Streaming context</param>
        public AuditTrailPeriod(SerializationInfo info, StreamingContext context)
        {
            // The bracket keeps each property setter from recalculating with half-restored data;
            // the single recalculation happens at endUpdate below.
            beginUpdate();
            try
            {
                // Only revision 0 is read. With any other revision, or a missing or malformed
                // entry caught below, the remaining fields keep their defaults: TODAY, default
                // DateTime, zero span, end-now off. For example, if the EndUTC entries are
                // missing, the type and start are kept and the rest stay default.
                int revision = info.GetInt32("RevisionPeriod");
                if (revision == 0)
                {
                    periodType = (PERIODTYPE)Enum.Parse(periodType.GetType(), info.GetString("PeriodType"));
                    // Dates are rebuilt from year-to-second parts, so fractions of a second are
                    // lost in the round trip and the rebuilt value has DateTimeKind.Unspecified.
                    periodStartUTC = new DateTime(info.GetInt32("StartUTC_Y"),
                                                  info.GetInt32("StartUTC_M"),
                                                  info.GetInt32("StartUTC_D"),
                                                  info.GetInt32("StartUTC_H"),
                                                  info.GetInt32("StartUTC_N"),
                                                  info.GetInt32("StartUTC_S"));
                    periodEndUTC = new DateTime(info.GetInt32("EndUTC_Y"),
                                                info.GetInt32("EndUTC_M"),
                                                info.GetInt32("EndUTC_D"),
                                                info.GetInt32("EndUTC_H"),
                                                info.GetInt32("EndUTC_N"),
                                                info.GetInt32("EndUTC_S"));
                    // The span is stored as ticks, so it round-trips exactly.
                    periodTimeSpan = new TimeSpan(info.GetInt64("TimeSpan"));
                    periodEndNow = info.GetBoolean("EndNow");
                }
            }
            catch
            {
                // don't care, just use open default
            }
            // Sits outside the try, so it runs and recalculates even after a failed read. For
            // relative types this replaces the restored start and end with values from the current
            // time, and an exception from calculatePeriod is not caught here.
            endUpdate();
        }

        /// <summary>
        /// Serialize the period
        /// </summary>
        /// <param name="info">Where to put the data</param>
        /// <param name="context">Streaming context</param>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Entry names and the revision number must match what the deserializing constructor
            // reads, and it accepts only revision 0.
            info.AddValue("RevisionPeriod", 0);
            // Written as a name, not a number; for an aliased value any of the shared names may be
            // written, and Enum.Parse on read yields the same value.
            info.AddValue("PeriodType", Enum.GetName(periodType.GetType(), periodType));
            // Dates are split into parts down to seconds, so milliseconds are dropped.
            info.AddValue("StartUTC_Y", periodStartUTC.Year);
            info.AddValue("StartUTC_M", periodStartUTC.Month);
            info.AddValue("StartUTC_D", periodStartUTC.Day);
            info.AddValue("StartUTC_H", periodStartUTC.Hour);
            info.AddValue("StartUTC_N", periodStartUTC.Minute);
            info.AddValue("StartUTC_S", periodStartUTC.Second);
            info.AddValue("EndUTC_Y", periodEndUTC.Year);
            info.AddValue("EndUTC_M", periodEndUTC.Month);
            info.AddValue("EndUTC_D", periodEndUTC.Day);
            info.AddValue("EndUTC_H", periodEndUTC.Hour);
            info.AddValue("EndUTC_N", periodEndUTC.Minute);
            info.AddValue("EndUTC_S", periodEndUTC.Second);
            info.AddValue("TimeSpan", periodTimeSpan.Ticks);
            // showUTC and the update counter are not written.
            info.AddValue("EndNow", periodEndNow);
        }

        /// <summary>
        /// Copy contents of one period to this
        /// </summary>
        public void copyFrom(AuditTrailPeriod sourcePeriod)
        {
            // The bracket makes the period recalculate once, from the complete set of copied
            // values, rather than after each assignment with a mix of old and new values.
            beginUpdate();
            periodType = sourcePeriod.periodType;
            periodStartUTC = sourcePeriod.periodStartUTC;
            periodEndUTC = sourcePeriod.periodEndUTC;
            periodEndNow = sourcePeriod.periodEndNow;
            periodTimeSpan = sourcePeriod.periodTimeSpan;
            showUTC = sourcePeriod.showUTC;
            // For relative types this recalculation uses the current time, so start and end can
            // differ from the source's if time has passed since the source was calculated.
            endUpdate();
        }

        /// <summary>
        /// Check if content of both periods is equal
        /// </summary>
        public bool isEqual(AuditTrailPeriod sourcePeriod)
        {
            // Compares the settings that define the period rather than its computed results. After
            // the type check, the user types compare the fields they read, and every other type
            // counts as equal on type alone because calculatePeriod derives its start and end from
            // the clock. showUTC is not compared.
            if (periodType != sourcePeriod.periodType )
            {
                return false;
            }
            switch (periodType)
            {
                case PERIODTYPE.FIRST_PERIOD:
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
                // The end is not compared because it is start plus span.
                case PERIODTYPE.START_TIME_AND_TIME_SPAN:
                    if (periodStartUTC != sourcePeriod.periodStartUTC)
                    {
                        return false;
                    }
                    if (periodTimeSpan != sourcePeriod.periodTimeSpan)
                    {
                        return false;
                    }
                    break;
                // The start is not compared because it is end minus span.
                case PERIODTYPE.END_TIME_AND_TIME_SPAN:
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
            return true;
        }

        #endregion
        #region Class Specific

        /// <summary>
        /// Start update period
        /// </summary>
        public void beginUpdate()
        {
            // Calls nest; each needs a matching endUpdate before recalculation resumes.
            m_beginUpdate++;
        }

        /// <summary>
        /// End update period
        /// </summary>
        public void endUpdate()
        {
            // An extra endUpdate at zero does nothing, so the count never goes negative. Example:
            // begin, begin, end leaves 1 and does not recalculate; the next end reaches 0 and
            // recalculates once.
            if (m_beginUpdate > 0)
            {
                m_beginUpdate--;
                if (m_beginUpdate == 0)
                {
                    calculatePeriod();
                }
            }
        }

        /// <summary>
        /// Get period start in the correct time format
        /// </summary>
        public DateTime getPeriodStartWithUTCAdjust()
        {
            // Returns the stored start as is when showUTC is on; otherwise it applies AddUtcOffset
            // with true, the same conversion calculatePeriod applies to stored values before
            // combining them with DateTime.Now.
            IGSSTIME val = m_periodStartUTC;
            if (m_showUTC == false)
            {
                IGSSTIME.AddUtcOffset(ref val, true);
            }
            return (DateTime)val;
        }

        /// <summary>
        /// Set period start, converting to UTC if necessary
        /// </summary>
        public bool setPeriodStartWithUTCAdjust(DateTime newStart)
        {
            // The reverse of the getter: the entered value is converted with false when showUTC is
            // off, so the field always holds the converted form.
            IGSSTIME val = newStart;
            if (m_showUTC == false)
            {
                IGSSTIME.AddUtcOffset(ref val, false);
            }

            // Writes the field directly, so no recalculation runs; the result tells the caller
            // whether the value changed, so it can call calculatePeriod itself.
            bool result = (m_periodStartUTC != val);
            m_periodStartUTC = val;
            return result;
        }

        /// <summary>
        /// Get period end in the correct time format
        /// </summary>
        public DateTime getPeriodEndWithUTCAdjust()
        {
            IGSSTIME val = m_periodEndUTC;
            if (m_showUTC == false)
            {
                IGSSTIME.AddUtcOffset(ref val, true);
            }
            return (DateTime)val;
        }

        /// <summary>
        /// Set period end, converting to UTC if necessary
        /// </summary>
        public bool setPeriodEndWithUTCAdjust(DateTime newEnd)
        {
            IGSSTIME val = newEnd;
            if (m_showUTC == false)
            {
                IGSSTIME.AddUtcOffset(ref val, false);
            }

            // As with the start setter, no recalculation runs, and the result is true only when
            // the stored end changed.
            bool result = (m_periodEndUTC != val);
            m_periodEndUTC = val;
            return result;
        }

        /// <summary>
        /// Each type from 1 to 16 maps to one group, and the types of each group are numerically
        /// contiguous, so getTypeDisplayItems places one separator per group change.
        /// </summary>
        public static PERIODGROUP getPeriodGroup(PERIODTYPE theType)
        {
            switch (theType)
            {
                
                case PERIODTYPE.FIRST_PERIOD:
                case PERIODTYPE.START_TIME_AND_TIME_SPAN:
                case PERIODTYPE.END_TIME_AND_TIME_SPAN:
                    return (PERIODGROUP.USER);
                
                case PERIODTYPE.THIS_HOUR:
                case PERIODTYPE.LAST_HOUR:
                case PERIODTYPE.ONE_HOUR_BACK:
                case PERIODTYPE.TWO_HOURS_BACK:
                    return (PERIODGROUP.HOURS);
                
                case PERIODTYPE.TODAY:
                case PERIODTYPE.YESTERDAY:
                case PERIODTYPE.TWENTYFOUR_HOURS_BACK:
                    return (PERIODGROUP.DAYS);

                case PERIODTYPE.THIS_WEEK:
                case PERIODTYPE.LAST_WEEK:
                    return (PERIODGROUP.WEEKS);
                
                case PERIODTYPE.THIS_MONTH:
                case PERIODTYPE.LAST_MONTH:
                    return (PERIODGROUP.MONTHS);
                
                case PERIODTYPE.THIS_YEAR:
                case PERIODTYPE.LAST_YEAR:
                    return (PERIODGROUP.YEARS);
            }
            // ALL, UNDEFINED and DELIMITER fall through to here.
            return (PERIODGROUP.UNDEFINED);
        }

        /// <summary>
        /// Check if the period start date field should be enabled
        /// </summary>
        public bool shouldPeriodStartBeEnabled()
        {
            // The start is an input only for the two types whose calculatePeriod case reads the
            // stored start.
            return ( (m_periodType == PERIODTYPE.FIRST_PERIOD) ||
                     (m_periodType == PERIODTYPE.START_TIME_AND_TIME_SPAN) );
        }

        /// <summary>
        /// Check if the period end date field should be enabled
        /// </summary>
        public bool shouldPeriodEndBeEnabled()
        {
            // The end is editable only where calculatePeriod reads the stored end, and not when
            // periodEndNow replaces it with the current time.
            return ( ((m_periodType == PERIODTYPE.FIRST_PERIOD) && (m_periodEndNow == false)) || 
                     ((m_periodType == PERIODTYPE.END_TIME_AND_TIME_SPAN) && (m_periodEndNow == false)) );
        }

        /// <summary>
        /// True when calculatePeriod sets the end to the current time: the two user types with
        /// periodEndNow on, and the listed relative types. LAST_HOUR, YESTERDAY and the LAST_ types
        /// end on a past boundary, and START_TIME_AND_TIME_SPAN ends at start plus span.
        /// </summary>
        public bool doesPeriodEndNow()
        {
            if ( ((m_periodType == PERIODTYPE.FIRST_PERIOD) && (m_periodEndNow)) ||
                 ((m_periodType == PERIODTYPE.END_TIME_AND_TIME_SPAN) && (m_periodEndNow)) ||
                 (m_periodType == PERIODTYPE.THIS_HOUR) ||
                 (m_periodType == PERIODTYPE.ONE_HOUR_BACK) ||
                 (m_periodType == PERIODTYPE.TWO_HOURS_BACK) ||
                 (m_periodType == PERIODTYPE.TODAY) ||
                 (m_periodType == PERIODTYPE.TWENTYFOUR_HOURS_BACK) ||
                 (m_periodType == PERIODTYPE.THIS_WEEK) ||
                 (m_periodType == PERIODTYPE.THIS_MONTH) ||
                 (m_periodType == PERIODTYPE.THIS_YEAR) )
            {
                return (true);
            }
            return (false);
        }

        /// <summary>
        /// The end-now flag has an effect only for these two types.
        /// </summary>
        public bool shouldPeriodEndNowBeEnabled()
        {
            return ( (m_periodType == PERIODTYPE.FIRST_PERIOD) ||
                     (m_periodType == PERIODTYPE.END_TIME_AND_TIME_SPAN) );
        }

        /// <summary>
        /// Check if the time span field should be enabled
        /// </summary>
        public bool shouldPeriodTimeSpanBeEnabled()
        {
            // The span is an input only for these two types; for the others calculatePeriod
            // derives it.
            return ( (m_periodType == PERIODTYPE.START_TIME_AND_TIME_SPAN) ||
                     (m_periodType == PERIODTYPE.END_TIME_AND_TIME_SPAN) );
        }

        /// <summary>
        /// Calculate the from and to period
        /// </summary>
        public bool calculatePeriod()
        {
            // Inside an update bracket nothing is computed and false is returned; endUpdate calls
            // this again when the bracket closes.
            if ( m_beginUpdate > 0 )
            {
                return (false);
            }


            // All cases work in local time; stored values are first converted with
            // AddUtcOffset(true), and the results are converted back with false at the end.
            DateTime dtTempTime         = DateTime.Now;
            DateTime dtTempPeriodStart  = DateTime.Now;
            DateTime dtTempPeriodEnd    = DateTime.Now;

            // Kept to report whether the recalculation moved the period.
            DateTime oldPeriodStart     = m_periodStartUTC;
            DateTime oldPeriodEnd       = m_periodEndUTC;

            // Read once so every case uses the same instant for both ends.
            DateTime currentDateTime    = DateTime.Now;
                                                                                                
            switch (m_periodType)
            {
                // The start comes from the stored start; the end is the current time when
                // periodEndNow is set, otherwise the stored end.
                case PERIODTYPE.FIRST_PERIOD:                                                                                                        
                    dtTempPeriodStart = (DateTime)((IGSSTIME)m_periodStartUTC).AddUtcOffset(true);

                    if (m_periodEndNow == true)
                    {
                        dtTempPeriodEnd = currentDateTime;
                    }
                    else
                    {
                        dtTempPeriodEnd = (DateTime)((IGSSTIME)m_periodEndUTC).AddUtcOffset(true);
                    }
                    break;
                case PERIODTYPE.START_TIME_AND_TIME_SPAN:
                    dtTempPeriodStart = (DateTime)((IGSSTIME)m_periodStartUTC).AddUtcOffset(true);
                    // Example: a start of 08:00 local and a span of 2 hours gives an end of 10:00.
                    dtTempPeriodEnd = dtTempPeriodStart + m_periodTimeSpan;
                    break;
                // The end is resolved first because the start is derived from it: with end-now at
                // 14:30 and a 24-hour span, the start is 14:30 one day earlier.
                case PERIODTYPE.END_TIME_AND_TIME_SPAN:
                    if (m_periodEndNow == true)
                    {
                        dtTempPeriodEnd = currentDateTime;
                    }
                    else
                    {
                        dtTempPeriodEnd = (DateTime)((IGSSTIME)m_periodEndUTC).AddUtcOffset(true);
                    }
                    dtTempPeriodStart = dtTempPeriodEnd - m_periodTimeSpan;
                    break;
                
                // From the top of the current hour to now: at 14:37:12 this is 14:00:00 to
                // 14:37:12.
                case PERIODTYPE.THIS_HOUR:
                    dtTempPeriodStart = new DateTime(currentDateTime.Year, currentDateTime.Month, currentDateTime.Day,
                        currentDateTime.Hour, 0, 0);
                    dtTempPeriodEnd = currentDateTime;
                    break;
                
                // The last full hour: at 14:37 this is 13:00 to 14:00.
                case PERIODTYPE.LAST_HOUR:
                    dtTempPeriodEnd = new DateTime(currentDateTime.Year, currentDateTime.Month, currentDateTime.Day,
                        currentDateTime.Hour, 0, 0);
                    dtTempPeriodStart = dtTempPeriodEnd.AddHours(-1);
                    break;
                
                case PERIODTYPE.ONE_HOUR_BACK:
                    dtTempPeriodEnd = currentDateTime;                 
                    dtTempPeriodStart = dtTempPeriodEnd.AddHours(-1);                
                    break;
                
                case PERIODTYPE.TWO_HOURS_BACK:
                    dtTempPeriodEnd = currentDateTime;                 
                    dtTempPeriodStart = dtTempPeriodEnd.AddHours(-2);                
                    break;
                
                // From local midnight to now.
                case PERIODTYPE.TODAY:                
                    dtTempPeriodStart = currentDateTime.Date;
                    dtTempPeriodEnd = currentDateTime;
                    break;
                
                // The whole previous day, ending at today's midnight.
                case PERIODTYPE.YESTERDAY:
                    dtTempPeriodStart = currentDateTime.Date.AddDays(-1.0);
                    dtTempPeriodEnd = dtTempPeriodStart.AddDays(1.0);
                    break;
                
                case PERIODTYPE.TWENTYFOUR_HOURS_BACK:
                    dtTempPeriodEnd = currentDateTime;
                    dtTempPeriodStart = dtTempPeriodEnd.AddHours(-24.0);
                    break;
                
                case PERIODTYPE.THIS_WEEK:
                    dtTempTime = currentDateTime.Date;
                    int iDay = (int)dtTempTime.DayOfWeek;

                    // Weeks start on Monday, while DayOfWeek counts Sunday as 0. For Wednesday (3)
                    // the offset is 1 - 3 = -2, this week's Monday; for Sunday it is -6, the
                    // Monday six days earlier rather than the next day.
                    dtTempPeriodStart = currentDateTime.Date.AddDays(((iDay == 0) ? -6 : 1 - (iDay)));
                    dtTempPeriodEnd = currentDateTime;
                    break;
                
                case PERIODTYPE.LAST_WEEK:
                    dtTempTime = currentDateTime.Date;
                    iDay = (int)dtTempTime.DayOfWeek;
                    // The same Monday moved back 7 days; the end is this week's Monday, so the
                    // period covers seven full days.
                    dtTempPeriodStart = currentDateTime.Date.AddDays(((iDay == 0) ? -6 : 1 - (iDay)) - 7.0);
                    dtTempPeriodEnd = dtTempPeriodStart.AddDays(7.0);
                    break;
                
                // From the first day of the current month to now.
                case PERIODTYPE.THIS_MONTH:
                    dtTempTime = currentDateTime.Date;
                    Int32 iPeriodMonth = dtTempTime.Month;
                    dtTempTime = currentDateTime.Date;
                    Int32 iPeriodYear = dtTempTime.Year;
                    
                    dtTempPeriodStart = new DateTime(iPeriodYear, iPeriodMonth, 1);
                    dtTempPeriodEnd = currentDateTime;
                    break;
                
                case PERIODTYPE.LAST_MONTH:                                    
                    dtTempTime = currentDateTime.Date;
                    iPeriodMonth = dtTempTime.Month - 1;
                    dtTempTime = currentDateTime.Date;
                    iPeriodYear = dtTempTime.Year;
                                                        
                    // In January the previous month computes as 0, so it wraps to December of the
                    // previous year.
                    if (iPeriodMonth <= 0)
                    {
                        iPeriodYear = --iPeriodYear;
                        iPeriodMonth = 12;
                    }

                    dtTempPeriodStart = new DateTime(iPeriodYear, iPeriodMonth, 1);

                    // The end is the first day of the month after the start month, wrapping
                    // December to January of the next year. From January this gives December 1 of
                    // last year to January 1 of this year.
                    iPeriodMonth = iPeriodMonth + 1;
                
                    if (iPeriodMonth > 12)
                    {
                        iPeriodMonth = 1;
                        iPeriodYear = iPeriodYear + 1;
                    }
                
                    dtTempPeriodEnd = new DateTime(iPeriodYear, iPeriodMonth, 1);                
                    break;
                
                // From January 1 of the current year to now.
                case PERIODTYPE.THIS_YEAR:
                    dtTempTime = currentDateTime.Date;
                    iPeriodYear = dtTempTime.Year;

                    dtTempPeriodStart = new DateTime(iPeriodYear, 1, 1);
                    dtTempPeriodEnd = currentDateTime;
                    break;
                
                // The whole previous year, ending at January 1 of the current year.
                case PERIODTYPE.LAST_YEAR:
                    iPeriodYear = currentDateTime.Date.Year;

                    dtTempPeriodStart = new DateTime((iPeriodYear - 1), 1, 1);
                    dtTempPeriodEnd = new DateTime((iPeriodYear), 1, 1);
                    break;                
                // Starts at a fixed early date and ends now; getTypeDisplayItems does not offer
                // this type.
                case PERIODTYPE.ALL:
                    dtTempPeriodStart = new DateTime(1753, 1, 2);
                    dtTempPeriodEnd = currentDateTime;
                    break;
                // UNDEFINED and DELIMITER reach here. The exception is not caught in this class,
                // except inside the deserializing constructor's try, so callers of the setters,
                // endUpdate and copyFrom receive it.
                default:
                    throw (new Exception("No period calculation defined for this period type"));
            }

            // Results are written to the fields directly rather than through the setters, which
            // would call back into this method.
            IGSSTIME newStart = dtTempPeriodStart;
            IGSSTIME newEnd = dtTempPeriodEnd;

            IGSSTIME.AddUtcOffset(ref newStart, false);
            m_periodStartUTC = newStart;

            IGSSTIME.AddUtcOffset(ref newEnd, false);
            m_periodEndUTC = newEnd;

            // The two span types keep the span as entered; every other handled type gets the span
            // derived from the new bounds, for example one hour for LAST_HOUR.
            if ((m_periodType != PERIODTYPE.START_TIME_AND_TIME_SPAN) &&
                (m_periodType != PERIODTYPE.END_TIME_AND_TIME_SPAN))
            {
                m_periodTimeSpan = m_periodEndUTC - m_periodStartUTC;
            }

            // True when start or end moved; the property setters discard this value.
            return ( (m_periodStartUTC != oldPeriodStart) ||
                     (m_periodEndUTC != oldPeriodEnd));
        }

        /// <summary>
        /// Get a list of all the display types in the same order they should be shown in
        /// </summary>
        /// <param name="addDelimiters">Add delimiters between the groups or not</param>
        public static List<TypeDisplayItem> getTypeDisplayItems(Boolean addDelimiters)
        {
            PERIODGROUP lastGroup = PERIODGROUP.UNDEFINED;
            List<TypeDisplayItem> periodTypes = new List<TypeDisplayItem>();
            // Walks the values 1 to 16 in numeric order, which is also the display order; ALL and
            // DELIMITER lie outside this range.
            for (PERIODTYPE loop = PERIODTYPE.FIRST_PERIOD; loop <= PERIODTYPE.LAST_PERIOD; loop++)
            {
                // A separator goes before each type whose group differs from the previous type's,
                // never before the first. With the six groups this gives 16 types and 5
                // separators, 21 items in all.
                if ((addDelimiters == true) &&
                    (loop != PERIODTYPE.FIRST_PERIOD) &&
                    (lastGroup != getPeriodGroup(loop)))
                {
                    periodTypes.Add(new TypeDisplayItem(PERIODTYPE.DELIMITER));
                }

                periodTypes.Add(new TypeDisplayItem(loop));
                lastGroup = getPeriodGroup(loop);
            }
            return (periodTypes);
        }

        /// <summary>
        /// Fill a combobox with all the possible display items
        /// </summary>
        public static void fillComboboxWithDisplayItems(ComboBoxItem theCombo)
        {
            // The list always includes separators, and clearing first keeps repeated calls from
            // duplicating items.
            List<TypeDisplayItem> periodTypes = getTypeDisplayItems(true);        
            theCombo.Items.Clear();
            foreach (TypeDisplayItem periodType in periodTypes)
            {
                theCombo.Items.Add(periodType);
            }
        }

        /// <summary>
        /// Select a specific display item in the combobox
        /// </summary>
        public static void selectDisplayItemInCombobox(ComboBoxItem theCombo, PERIODTYPE theType)
        {
            // Expects every item to be a TypeDisplayItem, as fillComboboxWithDisplayItems leaves
            // them. The first item with the type is selected, and if none matches, the current
            // selection stays unchanged.
            for (int loop = 0; loop < theCombo.Items.Count; loop++)
            {
                TypeDisplayItem item = (theCombo.Items[loop] as TypeDisplayItem);
                if (item.periodType == theType)
                {
                    theCombo.SelectedIndex = loop;
                    break;
                }
            }
        }
        #endregion
    }
}
