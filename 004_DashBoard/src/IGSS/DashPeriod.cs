/*
 * Models a dashboard time period. It holds a period type, which is either user-defined (from a
 * start, an end and a time span) or relative, such as today or last month. From that type it works
 * out a start and an end, which it stores in UTC. Every property setter except showUTC calls
 * calculatePeriod. That method reads the local clock, builds start and end in local time for the
 * chosen type, and converts both back to UTC. beginUpdate and endUpdate suspend the recalculation
 * so that several values can be set before it runs once. The WithUTCAdjust accessors convert
 * between the stored UTC values and the values shown in date controls, depending on showUTC, while
 * the enable queries and combo box helpers tell a dialog which inputs apply and list the type
 * names grouped by delimiters.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace IGSS
{
    public class DashPeriod
    {
        /// <summary>
        /// Values from FIRST_PERIOD to LAST_YEAR must stay contiguous, because getTypeDisplayItems
        /// steps through them with pt++. A new type also needs a case in TypeDisplayItem.ToString,
        /// getPeriodGroup and calculatePeriod, or those throw or return UNDEFINED. FIRST_PERIOD and
        /// LAST_PERIOD are aliases that share the numeric values of the first and last real types.
        /// </summary>
        public enum PERIODTYPE : int
        {
            UNDEFINED                   =  0,
            FIRST_PERIOD                =  1,       // start time and end time
            START_AND_END_TIME          = FIRST_PERIOD,
            START_TIME_AND_TIME_SPAN    =  2,
            END_TIME_AND_TIME_SPAN      =  3,

            THIS_HOUR                   =  4,
            LAST_HOUR                   =  5,
            ONE_HOUR_BACK               =  6,
            TWO_HOURS_BACK              =  7,

            TODAY                       =  8,
            YESTERDAY                   =  9,
            TWENTYFOUR_HOURS_BACK       = 10,
            THIS_WEEK                   = 11,       // Monday midnight until now
            LAST_WEEK                   = 12,       // From last Monday midnight until this Monday midnight
            THIS_MONTH                  = 13,       // From 1st of month at midnight until now
            LAST_MONTH                  = 14,       // From 1st of last month at midnight until 1st of this month at midnight
            THIS_YEAR                   = 15,
            LAST_YEAR                   = 16,   
            LAST_PERIOD                 = LAST_YEAR,
            /// <summary>
            /// DELIMITER lies outside the contiguous range, so the loop in getTypeDisplayItems
            /// never produces it; it only marks separator rows in a combo box list.
            /// </summary>
            DELIMITER                   = 999
        }

        /// <summary>
        /// getTypeDisplayItems uses the groups to decide where a delimiter row goes; getPeriodGroup
        /// returns UNDEFINED for UNDEFINED, DELIMITER and any unlisted value.
        /// </summary>
        public enum PERIODGROUP : int
        {
            UNDEFINED   = 0,
            USER        = 1,
            HOURS       = 2,
            DAYS        = 3,
            WEEKS       = 4,
            MONTHS      = 5,
            YEARS       = 6,
        }

        /// <summary>
        /// Wraps one period type as a list entry. The instance ToString override returns the
        /// resource text, so a list that shows items by their ToString text displays the localized
        /// name, while periodType keeps the value used for selection.
        /// </summary>
        public class TypeDisplayItem
        {
            PERIODTYPE m_periodType;

            public TypeDisplayItem( PERIODTYPE theType )
            {
                m_periodType = theType;
            }

            public PERIODTYPE periodType
            {
                get { return m_periodType; }
                set { m_periodType = value; }
            }
            
            /// <summary>
            /// The FIRST_PERIOD case also covers START_AND_END_TIME, since both have the same
            /// value. UNDEFINED and any number outside the enum fall to default and throw, so a
            /// display item must not be built from those.
            /// </summary>
            static public string ToString( PERIODTYPE theType )
            {
                switch( theType )
                {
                    case PERIODTYPE.FIRST_PERIOD:                   return Properties.Resources.IDS_PERIOD_START_AND_END_TIME;
                    case PERIODTYPE.START_TIME_AND_TIME_SPAN:       return Properties.Resources.IDS_PERIOD_START_TIME_AND_TIME_SPAN;
                    case PERIODTYPE.END_TIME_AND_TIME_SPAN:         return Properties.Resources.IDS_PERIOD_END_TIME_AND_TIME_SPAN;

                    case PERIODTYPE.THIS_HOUR:                      return Properties.Resources.IDS_PERIOD_THIS_HOUR;
                    case PERIODTYPE.LAST_HOUR:                      return Properties.Resources.IDS_PERIOD_LAST_HOUR;
                    case PERIODTYPE.ONE_HOUR_BACK:                  return Properties.Resources.IDS_PERIOD_ONE_HOUR_BACK;
                    case PERIODTYPE.TWO_HOURS_BACK:                 return Properties.Resources.IDS_PERIOD_TWO_HOURS_BACK;

                    case PERIODTYPE.TODAY:                          return Properties.Resources.IDS_PERIOD_TODAY;
                    case PERIODTYPE.YESTERDAY:                      return Properties.Resources.IDS_PERIOD_YESTERDAY;
                    case PERIODTYPE.TWENTYFOUR_HOURS_BACK:          return Properties.Resources.IDS_PERIOD_TWENTYFOUR_HOURS_BACK;
                    case PERIODTYPE.THIS_WEEK:                      return Properties.Resources.IDS_PERIOD_THIS_WEEK;
                    case PERIODTYPE.LAST_WEEK:                      return Properties.Resources.IDS_PERIOD_LAST_WEEK;
                    case PERIODTYPE.THIS_MONTH:                     return Properties.Resources.IDS_PERIOD_THIS_MONTH;
                    case PERIODTYPE.LAST_MONTH:                     return Properties.Resources.IDS_PERIOD_LAST_MONTH;
                    case PERIODTYPE.THIS_YEAR:                      return Properties.Resources.IDS_PERIOD_THIS_YEAR;
                    case PERIODTYPE.LAST_YEAR:                      return Properties.Resources.IDS_PERIOD_LAST_YEAR;

                    case PERIODTYPE.DELIMITER:                      return new string('·', 50);                 // This won't be read, but make it visibly a delimiter if it is.

                    default:
                        throw new Exception( "No display name defined for this period type" );
                }
            }

            public override string ToString()
            {
                return ToString( m_periodType );
            }
        }

        /// <summary>
        /// Nesting depth of beginUpdate calls; while it is above zero, calculatePeriod returns
        /// false at once without touching the period fields.
        /// </summary>
        int m_beginUpdate = 0;

        /// <summary>
        /// Starts as TODAY, but start and end are only computed when a setter, endUpdate or a
        /// direct calculatePeriod call runs; until then the DateTime fields hold their default
        /// values.
        /// </summary>
        PERIODTYPE m_periodType = PERIODTYPE.TODAY;
        DateTime   m_periodStartUTC;
        DateTime   m_periodEndUTC;
        /// <summary>
        /// Only read for FIRST_PERIOD and END_TIME_AND_TIME_SPAN, where it replaces the stored end
        /// with the current clock.
        /// </summary>
        bool       m_periodEndNow; 
        /// <summary>
        /// An input for the two time-span types; for every other type calculatePeriod overwrites it
        /// with end minus start.
        /// </summary>
        TimeSpan   m_periodTimeSpan;
        /// <summary>
        /// Only steers the WithUTCAdjust accessors; the stored start and end are in UTC whatever
        /// its value.
        /// </summary>
        bool       m_showUTC;

        /// <summary>
        /// Each setter below stores its value and recalculates at once, so setting the type
        /// replaces start, end and, for non-span types, the span. Inside a beginUpdate block the
        /// recalculation is skipped and happens at the matching endUpdate.
        /// </summary>
        public PERIODTYPE periodType
        {
            get { return m_periodType; }
            set { m_periodType = value; calculatePeriod(); }
        }
        public DateTime periodStartUTC
        {
            get { return m_periodStartUTC; }
            set { m_periodStartUTC = value; calculatePeriod(); }
        }
        public DateTime periodEndUTC
        {
            get { return m_periodEndUTC; }
            set { m_periodEndUTC = value; calculatePeriod(); }
        }
        public bool periodEndNow
        {
            get { return m_periodEndNow; }
            set { m_periodEndNow = value; calculatePeriod(); }
        }
        public TimeSpan periodTimeSpan
        {
            get { return m_periodTimeSpan; }
            set { m_periodTimeSpan = value; calculatePeriod(); }
        }

        public bool showUTC
        {
            get { return m_showUTC; }
            // No recalculation here, since the flag does not affect the stored UTC values.
            set { m_showUTC = value; }
        }

        /// <summary>
        /// Calls may nest: begin, begin, end leaves the count at 1 and does not recalculate; the
        /// second end brings it to 0 and runs calculatePeriod once, using all values set in
        /// between.
        /// </summary>
        public void beginUpdate()
        {
            m_beginUpdate++;
        }

        public void endUpdate()
        {
            if( m_beginUpdate > 0 )
            {   // Make sure we don't end this twice if there are faults in code elsewhere
                m_beginUpdate--;
                if( m_beginUpdate == 0 )
                {
                    // The return value of calculatePeriod, which says whether start or end
                    // changed, is dropped here.
                    calculatePeriod();
                }
            }
        }

        /// <summary>
        /// Returns the stored start in local time, or the UTC value unchanged when showUTC is set.
        /// </summary>
        public DateTime getPeriodStartWithUTCAdjust()             // e.g. for setting controls
        {
            IGSSTIME tm = m_periodStartUTC;
            if (!m_showUTC)
            {
                IGSSTIME.AddUtcOffset(ref tm, true);              // Add UTC offset to convert from UTC to local time
            }
            return tm;
        }

        /// <summary>
        /// Stores the value directly, without calling calculatePeriod, so the derived end or span
        /// is not updated until a setter, endUpdate or calculatePeriod runs. Returns true only if
        /// the stored UTC value differs from the previous one.
        /// </summary>
        public bool setPeriodStartWithUTCAdjust( DateTime newStart )
        {
            IGSSTIME tm = newStart;
            if( !m_showUTC )
            {
                IGSSTIME.AddUtcOffset(ref tm, false);             // Subtract UTC offset to convert from local time to UTC
            }
            bool wasChanged = (m_periodStartUTC != (DateTime)tm);
            m_periodStartUTC = tm;
            return wasChanged;
        }

        public DateTime getPeriodEndWithUTCAdjust()             // e.g. for setting controls
        {
            IGSSTIME tm = m_periodEndUTC;
            if (!m_showUTC)
            {
                IGSSTIME.AddUtcOffset(ref tm, true);              // Add UTC offset to convert from UTC to local time
            }
            return tm;
        }

        /// <summary>
        /// Mirrors setPeriodStartWithUTCAdjust for the end, and likewise skips the recalculation.
        /// </summary>
        public bool setPeriodEndWithUTCAdjust(DateTime newEnd)
        {
            IGSSTIME tm = newEnd;
            if (!m_showUTC)
            {
                IGSSTIME.AddUtcOffset(ref tm, false);             // Subtract UTC offset to convert from local time to UTC
            }
            bool wasChanged = (m_periodEndUTC != (DateTime)tm);
            m_periodEndUTC = tm;
            return wasChanged;
        }


        /// <summary>
        /// A pure mapping from type to group that never throws; values with no case fall through to
        /// UNDEFINED.
        /// </summary>
        static public PERIODGROUP getPeriodGroup( PERIODTYPE theType )
        {
            switch( theType )
            {
                case PERIODTYPE.FIRST_PERIOD:
                case PERIODTYPE.START_TIME_AND_TIME_SPAN:
                case PERIODTYPE.END_TIME_AND_TIME_SPAN:
                    return PERIODGROUP.USER;

                case PERIODTYPE.THIS_HOUR:
                case PERIODTYPE.LAST_HOUR:
                case PERIODTYPE.ONE_HOUR_BACK:
                case PERIODTYPE.TWO_HOURS_BACK:
                    return PERIODGROUP.HOURS;

                case PERIODTYPE.TODAY:
                case PERIODTYPE.YESTERDAY:
                case PERIODTYPE.TWENTYFOUR_HOURS_BACK:
                    return PERIODGROUP.DAYS;

                case PERIODTYPE.THIS_WEEK:
                case PERIODTYPE.LAST_WEEK:
                    return PERIODGROUP.WEEKS;

                case PERIODTYPE.THIS_MONTH:
                case PERIODTYPE.LAST_MONTH:
                    return PERIODGROUP.MONTHS;

                case PERIODTYPE.THIS_YEAR:
                case PERIODTYPE.LAST_YEAR:
                    return PERIODGROUP.YEARS;

                default:
                    break;
            }
            return PERIODGROUP.UNDEFINED;
        }

        /// <summary>
        /// Start is only an input for START_AND_END_TIME and START_TIME_AND_TIME_SPAN; for
        /// END_TIME_AND_TIME_SPAN, calculatePeriod derives the start from end minus span.
        /// </summary>
        public bool shouldPeriodStartBeEnabled()
        {
            return( m_periodType == PERIODTYPE.FIRST_PERIOD ||
                    m_periodType == PERIODTYPE.START_TIME_AND_TIME_SPAN );
        }

        /// <summary>
        /// End is an input only for the two types that read it, and only while periodEndNow does
        /// not tie it to the current clock.
        /// </summary>
        public bool shouldPeriodEndBeEnabled()
        {
            return( ( m_periodType == PERIODTYPE.FIRST_PERIOD && !m_periodEndNow ) ||
                    ( m_periodType == PERIODTYPE.END_TIME_AND_TIME_SPAN && !m_periodEndNow ) );
        }

        /// <summary>
        /// True wherever calculatePeriod sets end to now. LAST_HOUR, YESTERDAY, LAST_WEEK,
        /// LAST_MONTH, LAST_YEAR and START_TIME_AND_TIME_SPAN end at a fixed instant and are left
        /// out, and periodEndNow is ignored for every type except the two that read it.
        /// </summary>
        public bool doesPeriodEndNow()
        {
            return( ( m_periodType == PERIODTYPE.FIRST_PERIOD && m_periodEndNow ) ||
                    ( m_periodType == PERIODTYPE.END_TIME_AND_TIME_SPAN && m_periodEndNow ) ||
                    m_periodType == PERIODTYPE.THIS_HOUR ||
                    m_periodType == PERIODTYPE.ONE_HOUR_BACK ||
                    m_periodType == PERIODTYPE.TWO_HOURS_BACK ||
                    m_periodType == PERIODTYPE.TODAY ||
                    m_periodType == PERIODTYPE.TWENTYFOUR_HOURS_BACK ||
                    m_periodType == PERIODTYPE.THIS_WEEK ||
                    m_periodType == PERIODTYPE.THIS_MONTH ||
                    m_periodType == PERIODTYPE.THIS_YEAR );
        }

        public bool shouldPeriodEndNowBeEnabled()
        {
            return( m_periodType == PERIODTYPE.FIRST_PERIOD ||
                    m_periodType == PERIODTYPE.END_TIME_AND_TIME_SPAN );
        }

        public bool shouldPeriodTimeSpanBeEnabled()
        {
            return( m_periodType == PERIODTYPE.START_TIME_AND_TIME_SPAN ||
                    m_periodType == PERIODTYPE.END_TIME_AND_TIME_SPAN );
        }

        // ---------------------------------------------------------------------------
        // calculatePeriod -
        //     Calculate the fields beginning with "period" depending on type of period
        //
        //  Depending on the period selected (e.g. "This Hour") the correct beginning
        //  and end times are calculated.
        //
        // ---------------------------------------------------------------------------
        public bool calculatePeriod()
        {
            // Returns false while suspended, which is the same value as the result for an
            // unchanged period.
            if( m_beginUpdate > 0 )
            {   // Ignore request until endUpdate is reached
                return false;
            }

            // start and end are worked out in local time. Every case overwrites these initial
            // values, and the default case throws before they are used.
            DateTime    start       = System.DateTime.Now;
            DateTime    end         = start;
            DateTime    oldStart    = m_periodStartUTC;
            DateTime    oldEnd      = m_periodEndUTC;
            // now is read once, so each case works from a single clock reading.
            DateTime    now         = System.DateTime.Now;

            switch( m_periodType )
            {
                case PERIODTYPE.FIRST_PERIOD:
                    // The stored UTC start is turned into local time here and back into UTC after
                    // the switch, so for user-defined types the values make a round trip through
                    // the same offset conversion.
                    start = ((IGSSTIME)m_periodStartUTC).AddUtcOffset(true);
                    if( m_periodEndNow )
                    {
                        end = now;
                    }
                    else
                    {
                        end = ((IGSSTIME)m_periodEndUTC).AddUtcOffset(true);
                    }
                    break;

                case PERIODTYPE.START_TIME_AND_TIME_SPAN:
                {
                    start = ((IGSSTIME)m_periodStartUTC).AddUtcOffset(true);
                    // The span is added in local time: a start of 08:00 with a span of 2 hours
                    // gives an end of 10:00 before conversion.
                    end = start + m_periodTimeSpan;
                    break;
                }
                case PERIODTYPE.END_TIME_AND_TIME_SPAN:
                    if( m_periodEndNow )
                    {
                        end = now;
                    }
                    else
                    {
                        end = ((IGSSTIME)m_periodEndUTC).AddUtcOffset(true);
                    }
                    // With periodEndNow the window slides with the clock: a 30-minute span read at
                    // 14:10 local gives 13:40 to 14:10.
                    start = end - m_periodTimeSpan;
                    break;

                case PERIODTYPE.THIS_HOUR:
                    // Truncates to the full hour: at 14:37 the start is 14:00 and the end 14:37.
                    start   = new System.DateTime( now.Year,now.Month,now.Day, now.Hour, 0, 0 );
                    end     = now;
                    break;

                case PERIODTYPE.LAST_HOUR:
                    // The previous full hour: at 14:37 the period runs from 13:00 to 14:00.
                    end   = new System.DateTime( now.Year,now.Month,now.Day, now.Hour, 0, 0 );
                    start = end.AddHours( -1 );
                    break;

                case PERIODTYPE.ONE_HOUR_BACK:
                    end   = now;
                    start = end.AddHours( -1 );
                    break;

                case PERIODTYPE.TWO_HOURS_BACK:
                    end   = now;
                    start = end.AddHours( -2 );
                    break;

                case PERIODTYPE.TODAY:
                    start  = now.Date;          // midnight today
                    end    = now;
                    break;

                case PERIODTYPE.YESTERDAY:
                    // Today's midnight is the anchor from which start steps one day back.
                    end   = now.Date;
                    start = end.AddDays( -1 );
                    end   = start.AddDays( 1 ); // from yesterday midnight to 24 hours later
                    break;

                case PERIODTYPE.TWENTYFOUR_HOURS_BACK:
                    end   = now;
                    start = end.AddHours( -24 );
                    break;

                case PERIODTYPE.THIS_WEEK:  // from Monday midnight until "now"
                {
                    int dow = (int)now.Date.DayOfWeek;
                    // DayOfWeek counts Sunday as 0, so for Monday to Saturday the offset 1-dow
                    // lands on Monday. Wednesday (3) gives -2, and Monday (1) gives 0, which is
                    // today's midnight.
                    start = now.Date.AddDays( dow == (int)DayOfWeek.Sunday ? -6 : (1-dow) );        // Sunday is the 0th day of the week, so Monday is -6 days behind
                    end   = now;
                    break;
                }
                case PERIODTYPE.LAST_WEEK:  // from last Monday midnight until this Monday midnight
                {
                    int dow = (int)now.Date.DayOfWeek;
                    // On Wednesday the offset is 1-3-7 = -9, the Monday of the previous week; on
                    // Sunday it is -13. The end is that Monday plus 7 days, which is this week's
                    // Monday midnight.
                    start = now.Date.AddDays( dow == (int)DayOfWeek.Sunday ? -6-7 : (1-dow-7) );    // subtract 7 addition days for last (not this) week
                    end = start.AddDays( 7 );
                    break;
                }

                case PERIODTYPE.THIS_MONTH:     // From 1st of month at midnight until now
                {
                    int m = now.Date.Month;
                    int y = now.Date.Year;
                    start = new System.DateTime( y,m,1 );
                    end   = now;
                    break;
                }
                case PERIODTYPE.LAST_MONTH:     // From 1st of last month at midnight until 1st of this month at midnight
                {
                    // In month 1 the subtraction gives 0, which the branch below turns into month
                    // 12 of the year before. m++ then gives 13, which wraps back to month 1 of the
                    // current year, so the end is the first of this month.
                    int m = now.Date.Month - 1;
                    int y = now.Date.Year;
                    if( m <= 0 )
                    {   // First month is 1, not 0, so if the value is 1-1 or 1 less than that (shouldn't happen) set to December the year before
                        y--;
                        m = 12;
                    }
                    start = new System.DateTime( y, m, 1 );
                    m++;
                    if( m > 12 )
                    {
                        m = 1;
                        y++;
                    }
                    end = new System.DateTime( y, m, 1 );
                    break;
                }

                case PERIODTYPE.THIS_YEAR:      // Midnight 1st of this year until now
                {
                    int y = now.Date.Year;
                    start = new System.DateTime( y, 1, 1 );
                    end   = now;
                    break;
                }
                case PERIODTYPE.LAST_YEAR:      // Midnight 1st of last year until 1st of this year at midnight
                {
                    int y = now.Date.Year;
                    // The full previous calendar year, from 1 January one year back to 1 January
                    // of this year, both at midnight.
                    start = new System.DateTime( y-1, 1, 1 );
                    end   = new System.DateTime( y,   1, 1 );
                    break;
                }

                default:
                    throw new Exception( "No period calculation defined for this period type" );
            }

            // Always keep periods saved in UTC
            IGSSTIME startUtc = start;
            // Both ends are converted from local time back to UTC before they are stored, so the
            // fields hold UTC for every type.
            IGSSTIME.AddUtcOffset(ref startUtc, false);
            m_periodStartUTC = startUtc;

            IGSSTIME endUtc = end;
            IGSSTIME.AddUtcOffset(ref endUtc, false);
            m_periodEndUTC = endUtc;

            // Calculated for the selected calculated period (but not for the timespan periods)
            if( m_periodType != PERIODTYPE.START_TIME_AND_TIME_SPAN &&
                m_periodType != PERIODTYPE.END_TIME_AND_TIME_SPAN )
            {
                // For relative types the span is the length of the computed window: TWO_HOURS_BACK
                // gives 2 hours, and THIS_HOUR at 14:37 gives 37 minutes. For the span types it
                // stays the caller's input.
                m_periodTimeSpan = m_periodEndUTC - m_periodStartUTC;
            }

            // Compares against the values held on entry, so a caller can tell whether anything
            // moved, for example when the clock has advanced for a period that ends now.
            return( m_periodStartUTC != oldStart ||
                    m_periodEndUTC   != oldEnd );


        }   // End of calculatePeriod()


        // --------------------------------------------------------------------
        //  getTypeDisplayItems -
        //      Return a List<> of TypeDisplayItem's, optionally with
        //      category delimiters built in.
        // --------------------------------------------------------------------
        public List<TypeDisplayItem> getTypeDisplayItems( bool addDelimiters )
        {
            PERIODGROUP             prevGroup   = PERIODGROUP.UNDEFINED;
            List<TypeDisplayItem>   items       = new List<TypeDisplayItem>();

            // pt++ steps through the numeric values 1 to 16, which is why the enum range must have
            // no gaps.
            for( PERIODTYPE pt=PERIODTYPE.FIRST_PERIOD; pt<=PERIODTYPE.LAST_YEAR; pt++ )
            {   // Loop through all enumerated values
                // With delimiters the list holds 21 entries: the 16 types plus 5 separators, one
                // between each pair of adjacent groups from USER through YEARS.
                if( addDelimiters && pt != PERIODTYPE.FIRST_PERIOD && prevGroup != getPeriodGroup( pt ) )
                {   // If we're switching categories, then add a delimiter; but don't add the delimiter for the first category
                    items.Add( new TypeDisplayItem( PERIODTYPE.DELIMITER ) );
                }

                items.Add( new TypeDisplayItem( pt ) );
                prevGroup = getPeriodGroup( pt );
            }
            return items;
        }


        // --------------------------------------------------------------------
        //  fillComboboxWithDisplayItems -
        //      Takes a DevComponents.DotNetBar.ComboBoxItem, and fills it with
        //      a list of display items (including delimiters).
        //      Useful in any dialog where we need the user to select a period type.
        // --------------------------------------------------------------------
        public void fillComboboxWithDisplayItems( ComboBoxItem theCombo )
        {
            List<TypeDisplayItem>   items    = getTypeDisplayItems( true );

            // Existing entries are cleared first, so calling this again does not duplicate the
            // list.
            theCombo.Items.Clear();
            foreach( TypeDisplayItem pd in items )
            {
                theCombo.Items.Add( pd );
            }
        }


        // --------------------------------------------------------------------
        //  selectDisplayItemInCombobox -
        //      Takes a DevComponents.DotNetBar.ComboBoxItem, and selects 
        //      the corresponding period type in the list.
        //      Useful in any dialog where the user is selecting a period type.
        // --------------------------------------------------------------------
        public void selectDisplayItemInCombobox( ComboBoxItem theCombo, PERIODTYPE theType )
        {
            for( int i=0; i<theCombo.Items.Count; i++ )
            {
                // Items are taken as TypeDisplayItem, as added by fillComboboxWithDisplayItems;
                // delimiter rows match only when DELIMITER itself is requested.
                TypeDisplayItem pd = theCombo.Items[i] as TypeDisplayItem;
                if( pd.periodType == theType )
                {
                    theCombo.SelectedIndex = i;
                    // The first match wins; if no item matches, SelectedIndex is left as it was.
                    break;
                }
            }
        }

    }
}
