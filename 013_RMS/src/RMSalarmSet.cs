/*
 * Holds a list of alarm records, reduces it in up to two stages, and lays the result out for a
 * grid control or an Excel sheet. reduce first runs one per-alarm handler over the whole time
 * window, turning each source alarm into a value record stamped with its begin time and tagged
 * with a group value. When a second reduction is requested, that result is cut into time intervals
 * and a statistic handler runs once per interval, per group. Each stage builds a new set that
 * shares the data source, configuration, server ID and log, and only reads the list it reduces.
 * Index ranges are found by scanning for the first record at or after a time, which gives
 * contiguous ranges only when the list is in time order. outputData turns the final list into a
 * two-dimensional array that both output methods write.
 */
using System;
using System.Collections.Generic;

namespace RMS
{
    public class RMSalarmSet
    {
        /// <summary>
        /// Records that this set reduces or outputs; the handlers index it through the half-open
        /// ranges held in CALCARG.
        /// </summary>
        List<RMSalarmRecord> m_list;
        /// <summary>
        /// Receives the warnings logged when output would pass Excel's sheet limits.
        /// </summary>
        IGSS.dbglog m_dbg;
        /// <summary>
        /// Source, configuration and server ID are passed on unchanged to every result set, so
        /// fmtDate and the element lookups in later stages use the same context.
        /// </summary>
        DATASOURCE m_source;
        RMSconfig m_conf;
        int m_srvID;
       
        /// <summary>
        /// Starts with an empty list; reduceLoop calls this with its own fields, so every derived
        /// set inherits the same context.
        /// </summary>
        public RMSalarmSet(DATASOURCE source, RMSconfig conf, int serverID, IGSS.dbglog dbg)
        {
            m_dbg = dbg;
            m_source = source;
            m_conf = conf;
            m_srvID = serverID;
            m_list = new List<RMSalarmRecord>();
        }
        
        /// <summary>
        /// Appends without reordering; run sort afterwards if records can arrive out of time order.
        /// </summary>
        public void addRecord(RMSalarmRecord dr)
        {
            m_list.Add(dr);
        }

        public void sort()
        {
            // List.Sort uses the records' default comparer, so RMSalarmRecord must be comparable
            // or this throws.
            m_list.Sort();
        }

        /// <summary>
        /// Returns the live list rather than a copy, so changes made through it affect later
        /// reductions and output.
        /// </summary>
        public List<RMSalarmRecord> data
        {
            get { return m_list; }
        }

        /// <summary>
        /// Shape of every reduction handler: it reads m_list between args.idxStart and args.idxEnd
        /// and appends its results to args.ds.
        /// </summary>
        private delegate void calc(CALCARG args);

        /// <summary>
        /// startTime and endTime arrive as IGSSTIME but are handed to DateTime parameters, which
        /// relies on an implicit IGSSTIME-to-DateTime conversion.
        /// </summary>
        public RMSalarmSet reduce(ALMREDUCTION1 red1, ALMREDUCTION2 red2, 
            ALMREDGROUP grp,
            Filter filt,
            int ivlSec, IVLUNIT ivlUnit, 
            IGSS.IGSSTIME startTime, IGSS.IGSSTIME endTime,
            bool utc, bool ivlSetByEvent)
        {
            // Stage one always runs as a single span (interval 0, IVLUNIT.ALL), giving one record
            // per alarm whose begin time lies in [startTime, endTime).
            RMSalarmSet ds1 = reduce1(red1, grp, filt, startTime, endTime, 0, IVLUNIT.ALL, utc);

            // Both zero and NONE mean no second stage; the stage-one records are then returned as
            // they are.
            if (red2 != 0 && red2 != ALMREDUCTION2.NONE)
            {
                // reduce2 runs on ds1, so its handlers read the time, value and group of stage-one
                // output records, not the raw alarms.
                ds1 = ds1.reduce2(red2, grp, startTime, endTime, ivlSec, ivlUnit, utc, red1);
            }

            return ds1;
        }

        private RMSalarmSet reduce1(ALMREDUCTION1 red, 
            ALMREDGROUP grp,
            Filter filt,
            DateTime startTime, DateTime endTime,
            int ivlSec, IVLUNIT ivlUnit, bool utc)
        {
            // Stays null for any ALMREDUCTION1 value without a case; no loop then runs and the
            // method returns null.
            calc info = null;

            switch (red)
            {
                case ALMREDUCTION1.DURATION:
                    info = new calc(calcDuration);
                    break;

                case ALMREDUCTION1.UNACKDURATION:
                    info = new calc(calcUnackDuration);
                    break;

                case ALMREDUCTION1.WORST:
                    info = new calc(calcWorst);
                    break;

                case ALMREDUCTION1.PRIO:
                    info = new calc(calcPrio);
                    break;

                case ALMREDUCTION1.ALNO:
                    info = new calc(calcAlno);
                    break;

                case ALMREDUCTION1.BEGTIME:
                    info = new calc(calcBegTime);
                    break;

                case ALMREDUCTION1.ACKTIME:
                    info = new calc(calcAckTime);
                    break;

                case ALMREDUCTION1.ENDTIME:
                    info = new calc(calcEndTime);
                    break;

                case ALMREDUCTION1.TITLE:
                    info = new calc(calcTitle);
                    break;

                case ALMREDUCTION1.ACKUSER:
                    info = new calc(calcAckUser);
                    break;

                case ALMREDUCTION1.OBJECTNAME:
                    info = new calc(calcObjectName);
                    break;
            }
            if (info != null)
            {
                return reduceLoop(startTime, endTime, grp,
                    filt, ivlSec, ivlUnit, info, utc);
            }
            return null;
        }

        private RMSalarmSet reduce2(ALMREDUCTION2 red, 
            ALMREDGROUP grp,
            DateTime startTime, DateTime endTime,
            int ivlSec, IVLUNIT ivlUnit, bool utc,
            ALMREDUCTION1 red1)
        {
            // Stays null for any ALMREDUCTION2 value without a case; no loop then runs and the
            // method returns null.
            calc info = null;

            switch (red)
            {
                case ALMREDUCTION2.AVG:
                    info = new calc(calc2Avg);
                    break;

                case ALMREDUCTION2.COUNT:
                    info = new calc(calc2Count);
                    break;

                case ALMREDUCTION2.MAX:
                    info = new calc(calc2Max);
                    break;

                case ALMREDUCTION2.MIN:
                    info = new calc(calc2Min);
                    break;

                case ALMREDUCTION2.SUM:
                    info = new calc(calc2Sum);
                    break;

                case ALMREDUCTION2.STDDEV:
                    info = new calc(calc2StdDev);
                    break;

                case ALMREDUCTION2.VAR:
                    info = new calc(calc2Var);
                    break;

                case ALMREDUCTION2.MINMAXDEV:
                    info = new calc(calc2MinMaxDev);
                    break;

                case ALMREDUCTION2.RAW:
                    info = new calc(calc2Raw);
                    break;
            }
            if (info != null)
            {                
                // None of the calc2 handlers read args.filt, so this filter only fills the CALCARG
                // field.
                Filter filt = new Filter("");
                return reduceLoop(startTime, endTime, grp,
                    filt, ivlSec, ivlUnit, info, utc);
            }
            return null;
        }

        /// <summary>
        /// Per-call state that reduceLoop hands to the handler. reduceLoop reuses one instance and
        /// moves its window and index range forward from interval to interval.
        /// </summary>
        private class CALCARG
        {
            /// <summary>
            /// idxStart..idxEnd is a half-open range of m_list indexes. idxStart also carries the
            /// search position into the next interval.
            /// </summary>
            public int idxStart;
            public int idxEnd;
            /// <summary>
            /// Window of the current interval: the duration handlers clip alarms to it, and the
            /// calc2 handlers stamp their results with curStartTime.
            /// </summary>
            public DateTime curStartTime;
            public DateTime curEndTime;
            /// <summary>
            /// Result set that the handler fills; the same set collects every interval's output in
            /// time order.
            /// </summary>
            public RMSalarmSet ds;
            public bool utc;
            public ALMREDGROUP grp;
            public Filter filt;
        }

        /// <summary>
        /// Drives a handler over m_list and returns a new set with its output. With IVLUNIT.ALL
        /// there is one call for the whole span; otherwise the span is split into consecutive
        /// windows of ivlVal units starting at startTime. A window that contains records gets one
        /// handler call; an empty window gets a NaN placeholder record.
        /// </summary>
        private RMSalarmSet reduceLoop(DateTime startTime, DateTime endTime, 
            ALMREDGROUP grp,
            Filter filt,
            int ivlVal, IVLUNIT ivlUnit,
            calc handler, bool utc)
        {
            // Initialization
            CALCARG cArg = new CALCARG();

            cArg.ds = new RMSalarmSet(m_source, m_conf, m_srvID, m_dbg);
            cArg.curStartTime = startTime;
            cArg.curEndTime = Utilities.stepTime(startTime, ivlVal, ivlUnit, utc);
            cArg.idxStart = -1;
            cArg.utc = utc;
            cArg.grp = grp;
            cArg.filt = filt;

            // The whole span is handled at once: from the first record at or after startTime up
            // to, but not including, the first at or after endTime. Example: records at 09:00,
            // 10:30 and 12:00 with a 10:00–12:00 window give idxStart 1 and idxEnd 2.
            if (ivlUnit == IVLUNIT.ALL)
            {
                // all in one
                cArg.idxStart = firstRelevantRec(cArg.curStartTime);
                cArg.idxEnd = firstRelevantRec(endTime);

                cArg.curStartTime = startTime;
                cArg.curEndTime = endTime;

                handler(cArg); // everything is calculated
            }
            else
            {
                cArg.curStartTime = startTime;
                cArg.curEndTime = Utilities.stepTime(cArg.curStartTime, ivlVal, ivlUnit, utc);
                cArg.idxStart = firstRelevantRec(cArg.curStartTime);

                // Example with hourly steps from 10:00 and records at 10:05, 10:20 and 11:10:
                // window 10–11 yields range [0,2), window 11–12 yields [2,3), and window 12–13
                // finds nothing, so it yields a NaN record stamped 12:00.
                while (cArg.curStartTime < endTime)
                {
                    // -1 marks that no record has been found in this window yet, for the test
                    // below.
                    cArg.idxEnd = -1;

                    // The scan resumes at the previous window's idxStart. In a time-ordered list,
                    // records before that index belong to earlier windows.
                    for (int i = cArg.idxStart; i < m_list.Count; i++)
                    {
                        if ((DateTime)m_list[i].redAlrec.time >= cArg.curStartTime && 
                            (DateTime)m_list[i].redAlrec.time < cArg.curEndTime)
                        {
                            // j may reach m_list.Count, which means the range runs to the end of
                            // the list; j is an exclusive bound.
                            for (int j = i + 1; j <= m_list.Count; j++)
                            {
                                if (j == m_list.Count || (DateTime)m_list[j].redAlrec.time >= cArg.curEndTime)
                                {
                                    cArg.idxStart = i;
                                    cArg.idxEnd = j;
                                    break;
                                }
                            }
                            break;
                        }
                    }

                    // If nothing fell in the window, idxEnd is still -1 and idxStart keeps its old
                    // value. A placeholder is emitted instead of calling the handler, so every
                    // window still produces output.
                    if (cArg.idxStart >= 0 && cArg.idxEnd >= cArg.idxStart)
                    {
                        handler(cArg);
                    }
                    else
                    {
                        cArg.ds.addRecord(
                            new RMSalarmRecord((IGSS.IGSSTIME)cArg.curStartTime, IGSS.IGSSANAVAL.NaN));
                    }
                    // Both edges are stepped from their own current values instead of being
                    // recomputed from startTime, which keeps each window adjacent to the previous
                    // one.
                    cArg.curStartTime = Utilities.stepTime(cArg.curStartTime, ivlVal, ivlUnit, utc);
                    cArg.curEndTime = Utilities.stepTime(cArg.curEndTime, ivlVal, ivlUnit, utc);
                }

            }
            return cArg.ds;
        }

        /// <summary>
        /// Linear scan that returns the first index whose time is at or after startTime, or
        /// m_list.Count if there is none. Raw alarms (alrec set) are compared by begin time and
        /// reduced records by redAlrec.time, so the same search serves both stages.
        /// </summary>
        private int firstRelevantRec(DateTime startTime)
        {
            int i;
            for (i = 0; i < m_list.Count; i++)
            {
                if (m_list[i].alrec != null)
                {
                    if ((DateTime)m_list[i].alrec.beg_time >= startTime)
                    {
                        return i;
                    }
                }
                else
                {
                    if ((DateTime)m_list[i].redAlrec.time >= startTime)
                    {
                        return i;
                    }
                }
            }
            return i;

        }

        /// <summary>
        /// Maps an alarm to the integer key that groups it in stage two. NONE and any unlisted
        /// value give 0, which puts every alarm in one group.
        /// </summary>
        private int getGroupValueFromAlrec(RMSALREC alrec, ALMREDGROUP grp)
        {
            switch (grp)
            {
                case ALMREDGROUP.NONE:
                    break;
                case ALMREDGROUP.ALNO:
                    return (int)alrec.alno;
                case ALMREDGROUP.PRIO:
                    return alrec.prio;
                case ALMREDGROUP.USER:
                    return (int)alrec.iuAckUser;
                case ALMREDGROUP.ELEM:
                    return (int)alrec.oan;
            }
            return 0;
        }

        /// <summary>
        /// Seconds the alarm was active inside the window. A zero end time counts as still active
        /// up to the window end, the end is clipped to the window end and the start to the window
        /// start. Example: begin 09:50, end zero, window 10:00–11:00 gives 10:00 to 11:00, which is
        /// 3600 s.
        /// </summary>
        private double getDurationFromAlrec(RMSALREC alrec, IGSS.IGSSTIME startTime, IGSS.IGSSTIME endTime)
        {
            IGSS.IGSSTIME endTim = IGSS.IGSSTIME.isZeroIGSSTime(alrec.end_time) ? endTime : alrec.end_time;
            DateTime realEndTime = (DateTime)(((DateTime)endTim > (DateTime)endTime) ? endTime : endTim);
            DateTime realStartTime = (DateTime)(((DateTime)alrec.beg_time < (DateTime)startTime) ?
                startTime : alrec.beg_time);
            return realEndTime.Subtract(realStartTime).TotalMilliseconds / 1000;
        }

        /// <summary>
        /// Seconds from the alarm start until acknowledgement, clipped to the window. If there is
        /// no acknowledgement time, the end time is used, and if that is also zero, the window end.
        /// Example: begin 10:10, ack zero, end 10:25, window 10:00–11:00 gives 900 s.
        /// </summary>
        private double getUnackDurationFromAlrec(RMSALREC alrec, IGSS.IGSSTIME startTime, IGSS.IGSSTIME endTime)
        {
            IGSS.IGSSTIME ackTim = IGSS.IGSSTIME.isZeroIGSSTime(alrec.ack_time) ? alrec.end_time : alrec.ack_time;
            if (IGSS.IGSSTIME.isZeroIGSSTime(ackTim))
            {
                ackTim = endTime;
            }
            DateTime realEndTime = (DateTime)(((DateTime)ackTim > (DateTime)endTime) ? endTime : ackTim);
            DateTime realStartTime = (DateTime)(((DateTime)alrec.beg_time < (DateTime)startTime) ?
                startTime : alrec.beg_time);
            return realEndTime.Subtract(realStartTime).TotalMilliseconds / 1000;
        }
        
        /// <summary>
        /// Produces one output per alarm in range, stamped with the alarm's begin time and keyed by
        /// its group value. The output is kept only when the filter accepts the duration in
        /// seconds.
        /// </summary>
        private void calcDuration(CALCARG args)
        {
            for (int i = args.idxStart; i < args.idxEnd; i++)
            {
                RMSALREC alrec = m_list[i].alrec;
                double val = getDurationFromAlrec(alrec, args.curStartTime, args.curEndTime);
                if (args.filt.match(val))
                {
                    args.ds.addRecord(new RMSalarmRecord(alrec.beg_time, 
                        getGroupValueFromAlrec(alrec, args.grp), val));
                }
            }
        }

        /// <summary>
        /// Same as calcDuration, but the value tested and stored is the unacknowledged duration.
        /// </summary>
        private void calcUnackDuration(CALCARG args)
        {
            for (int i = args.idxStart; i < args.idxEnd; i++)
            {
                RMSALREC alrec = m_list[i].alrec;
                double val = getUnackDurationFromAlrec(alrec, args.curStartTime, args.curEndTime);
                if (args.filt.match(val))
                {
                    args.ds.addRecord(new RMSalarmRecord(alrec.beg_time,
                        getGroupValueFromAlrec(alrec, args.grp), val));
                }
            }
        }

        /// <summary>
        /// Same filtered per-alarm pattern, using the alarm's worst value as the number.
        /// </summary>
        private void calcWorst(CALCARG args)
        {
            for (int i = args.idxStart; i < args.idxEnd; i++)
            {
                RMSALREC alrec = m_list[i].alrec;
                double val = alrec.worst;
                if (args.filt.match(val))
                {
                    args.ds.addRecord(new RMSalarmRecord(alrec.beg_time,
                        getGroupValueFromAlrec(alrec, args.grp), val));
                }
            }
        }

        /// <summary>
        /// Same filtered pattern, using the priority as the value.
        /// </summary>
        private void calcPrio(CALCARG args)
        {
            for (int i = args.idxStart; i < args.idxEnd; i++)
            {
                RMSALREC alrec = m_list[i].alrec;
                double val = alrec.prio;
                if (args.filt.match(val))
                {
                    args.ds.addRecord(new RMSalarmRecord(alrec.beg_time,
                        getGroupValueFromAlrec(alrec, args.grp), val));
                }
            }
        }

        /// <summary>
        /// Same filtered pattern, using the alarm number as the value.
        /// </summary>
        private void calcAlno(CALCARG args)
        {
            for (int i = args.idxStart; i < args.idxEnd; i++)
            {
                RMSALREC alrec = m_list[i].alrec;
                double val = m_list[i].alrec.alno;
                if (args.filt.match(val))
                {
                    args.ds.addRecord(new RMSalarmRecord(alrec.beg_time,
                        getGroupValueFromAlrec(alrec, args.grp), val));
                }
            }
        }

        /// <summary>
        /// The text-valued handlers skip the filter: every alarm in range gives one record carrying
        /// a formatted date, stamped with its begin time.
        /// </summary>
        private void calcBegTime(CALCARG args)
        {
            for (int i = args.idxStart; i < args.idxEnd; i++)
            {
                RMSALREC alrec = m_list[i].alrec;
                args.ds.addRecord(new RMSalarmRecord(alrec.beg_time,
                    getGroupValueFromAlrec(alrec, args.grp), 
                    Utilities.fmtDate(alrec.beg_time, args.ds.m_source, args.utc)));
            }
        }

        /// <summary>
        /// Unacknowledged alarms still produce a record here; the text for a zero acknowledgement
        /// time is whatever fmtDate returns for it.
        /// </summary>
        private void calcAckTime(CALCARG args)
        {
            for (int i = args.idxStart; i < args.idxEnd; i++)
            {
                RMSALREC alrec = m_list[i].alrec;
                args.ds.addRecord(new RMSalarmRecord(alrec.beg_time,
                    getGroupValueFromAlrec(alrec, args.grp), 
                    Utilities.fmtDate(alrec.ack_time, args.ds.m_source, args.utc)));
            }
        }

        private void calcEndTime(CALCARG args)
        {
            for (int i = args.idxStart; i < args.idxEnd; i++)
            {
                RMSALREC alrec = m_list[i].alrec;
                args.ds.addRecord(new RMSalarmRecord(m_list[i].alrec.beg_time,
                    getGroupValueFromAlrec(alrec, args.grp), 
                    Utilities.fmtDate(alrec.end_time, args.ds.m_source, args.utc)));
            }
        }

        /// <summary>
        /// The title text is passed through unfiltered, one record per alarm.
        /// </summary>
        private void calcTitle(CALCARG args)
        {
            for (int i = args.idxStart; i < args.idxEnd; i++)
            {
                RMSALREC alrec = m_list[i].alrec;
                args.ds.addRecord(new RMSalarmRecord(alrec.beg_time,
                    getGroupValueFromAlrec(alrec, args.grp), 
                    alrec.title));
            }
        }

        /// <summary>
        /// Looks up the alarm's element by oan in the server's Felms table. A missing element gives
        /// an empty string; otherwise the text is the element's name, '@', and the name of the
        /// element at index el.aix in the same table.
        /// </summary>
        private void calcObjectName(CALCARG args)
        {
            for (int i = args.idxStart; i < args.idxEnd; i++)
            {
                RMSALREC alrec = m_list[i].alrec;
                IGSS.Element el = m_conf[m_srvID].Felms[alrec.oan];
                string sOan = (el == null) ? "" : String.Format("{0}@{1}",
                    el.name, m_conf[m_srvID].Felms[el.aix].name);

                args.ds.addRecord(new RMSalarmRecord(alrec.beg_time,
                    getGroupValueFromAlrec(alrec, args.grp),
                    sOan));
            }
        }

        /// <summary>
        /// An alarm whose acknowledgement time is zero gets a null string; otherwise it gets the
        /// acknowledging user's name.
        /// </summary>
        private void calcAckUser(CALCARG args)
        {
            for (int i = args.idxStart; i < args.idxEnd; i++)
            {
                RMSALREC alrec = m_list[i].alrec;
                if (IGSS.IGSSTIME.isZeroIGSSTime(alrec.ack_time))
                {
                    args.ds.addRecord(new RMSalarmRecord(alrec.beg_time,
                            getGroupValueFromAlrec(alrec, args.grp),
                            (string)null));
                }
                else
                {
                    args.ds.addRecord(new RMSalarmRecord(alrec.beg_time,
                        getGroupValueFromAlrec(alrec, args.grp),
                        alrec.ackUserName));
                }

            }
        }

        /// <summary>
        /// Ungrouped, the result is simply the number of records in the window: a range [3,7) gives
        /// 4.
        /// </summary>
        private void calc2Count(CALCARG args)
        {
            if (ALMREDGROUP.NONE == args.grp)
            {
                args.ds.addRecord(new RMSalarmRecord((IGSS.IGSSTIME)args.curStartTime,
                   args.idxEnd - args.idxStart));
            }
            else
            {
                // Counts records per group value and emits one record per group, all stamped with
                // the window start, in dictionary enumeration order.
                Dictionary<int, refDouble> dict = new Dictionary<int, refDouble>();
                for (int i = args.idxStart; i < args.idxEnd; i++)
                {
                    int idx = m_list[i].redAlrec.groupVal;
                    refDouble sum;
                    if (!dict.TryGetValue(idx, out sum))
                    {
                        sum = new refDouble();
                        dict.Add(idx, sum);
                    }
                    sum.dbl += 1;
                }
                foreach (KeyValuePair<int, refDouble> kv in dict)
                {
                    args.ds.addRecord(new RMSalarmRecord((IGSS.IGSSTIME)args.curStartTime, 
                                                         kv.Key, kv.Value.dbl));
                }
            }
        }

        /// <summary>
        /// Ungrouped, the sum of the values is divided by the number of records in the range; for
        /// example 2, 4 and 6 give 12 / 3 = 4.
        /// </summary>
        private void calc2Avg(CALCARG args)
        {
            if (ALMREDGROUP.NONE == args.grp)
            {
                double sum = 0;

                for (int i = args.idxStart; i < args.idxEnd; i++)
                {
                    if(!double.IsNaN(m_list[i].redAlrec.val))
                    {
                        sum += m_list[i].redAlrec.val;
                    }
                }
                args.ds.addRecord(new RMSalarmRecord((IGSS.IGSSTIME)args.curStartTime,
                   sum / (args.idxEnd - args.idxStart)));
            }
            else
            {
                // Grouped, parallel sum and count dictionaries keyed by group value are kept, and
                // each group's mean is its sum over its count.
                Dictionary<int, refDouble> dictSum = new Dictionary<int, refDouble>();
                Dictionary<int, refDouble> dictCnt = new Dictionary<int, refDouble>();
                for (int i = args.idxStart; i < args.idxEnd; i++)
                {
                    int idx = m_list[i].redAlrec.groupVal;
                    refDouble sum;
                    refDouble cnt;
                    if (!dictSum.TryGetValue(idx, out sum))
                    {
                        sum = new refDouble();
                        dictSum.Add(idx, sum);
                    }
                    sum.dbl += m_list[i].redAlrec.val;

                    if (!dictCnt.TryGetValue(idx, out cnt))
                    {
                        cnt = new refDouble();
                        dictCnt.Add(idx, cnt);
                    }
                    cnt.dbl++;
                }
                refDouble rcnt;
                foreach (KeyValuePair<int, refDouble> kv in dictSum)
                {
                    rcnt = dictCnt[kv.Key];
                    args.ds.addRecord(new RMSalarmRecord((IGSS.IGSSTIME)args.curStartTime,
                            kv.Key, 
                            kv.Value.dbl / rcnt.dbl)
                            );
                }
            }

        }

        /// <summary>
        /// Starts from double.MinValue and skips NaN values, so a window whose values are all NaN
        /// reports double.MinValue.
        /// </summary>
        private void calc2Max(CALCARG args)
        {
            if (ALMREDGROUP.NONE == args.grp)
            {
                double max = double.MinValue;
                for (int i = args.idxStart; i < args.idxEnd; i++)
                {
                    if (!double.IsNaN(m_list[i].redAlrec.val))
                    {
                        max = Math.Max(max, m_list[i].redAlrec.val);
                    }
                }
                args.ds.addRecord(new RMSalarmRecord((IGSS.IGSSTIME)args.curStartTime, max));
            }
            else
            {
                // Keeps one running maximum per group, each starting at double.MinValue.
                Dictionary<int, refDouble> dict = new Dictionary<int, refDouble>();
                for (int i = args.idxStart; i < args.idxEnd; i++)
                {
                    int idx = m_list[i].redAlrec.groupVal;

                    refDouble max;

                    if (!dict.TryGetValue(idx, out max))
                    {
                        max = new refDouble();
                        max.dbl = double.MinValue;
                        dict.Add(idx, max);
                    }
                    if (!double.IsNaN(m_list[i].redAlrec.val))
                    {
                        max.dbl = Math.Max(max.dbl, m_list[i].redAlrec.val);
                    }
                }

                foreach (KeyValuePair<int, refDouble> kv in dict)
                {
                    args.ds.addRecord(new RMSalarmRecord((IGSS.IGSSTIME)args.curStartTime, 
                                                          kv.Key, kv.Value.dbl));
                }
            }
        }

        /// <summary>
        /// Starts from double.MaxValue and skips NaN values, so a window whose values are all NaN
        /// reports double.MaxValue.
        /// </summary>
        private void calc2Min(CALCARG args)
        {
            if (ALMREDGROUP.NONE == args.grp)
            {
                double min = double.MaxValue;
                for (int i = args.idxStart; i < args.idxEnd; i++)
                {
                    if (!double.IsNaN(m_list[i].redAlrec.val))
                    {
                        min = Math.Min(min, m_list[i].redAlrec.val);
                    }
                }
                args.ds.addRecord(new RMSalarmRecord((IGSS.IGSSTIME)args.curStartTime, min));
            }
            else
            {
                Dictionary<int, refDouble> dict = new Dictionary<int, refDouble>();
                for (int i = args.idxStart; i < args.idxEnd; i++)
                {
                    int idx = m_list[i].redAlrec.groupVal;

                    refDouble min;

                    if (!dict.TryGetValue(idx, out min))
                    {
                        min = new refDouble();
                        min.dbl = double.MaxValue;
                        dict.Add(idx, min);
                    }
                    if (!double.IsNaN(m_list[i].redAlrec.val))
                    {
                        min.dbl = Math.Min(min.dbl, m_list[i].redAlrec.val);
                    }
                }

                foreach (KeyValuePair<int, refDouble> kv in dict)
                {
                    args.ds.addRecord(new RMSalarmRecord((IGSS.IGSSTIME)args.curStartTime, 
                                                          kv.Key, kv.Value.dbl));
                }
            }
        }

        /// <summary>
        /// Skips NaN values, so a window whose values are all NaN sums to 0, both ungrouped and per
        /// group.
        /// </summary>
        private void calc2Sum(CALCARG args)
        {
            if (ALMREDGROUP.NONE == args.grp)
            {
                double sum = 0;
                for (int i = args.idxStart; i < args.idxEnd; i++)
                {
                    if (!double.IsNaN(m_list[i].redAlrec.val))
                    {
                        sum += m_list[i].redAlrec.val;
                    }
                }
                args.ds.addRecord(new RMSalarmRecord((IGSS.IGSSTIME)args.curStartTime, sum));
            }
            else
            {
                Dictionary<int, refDouble> dict = new Dictionary<int, refDouble>();
                for (int i = args.idxStart; i < args.idxEnd; i++)
                {
                    int idx = m_list[i].redAlrec.groupVal;

                    refDouble sum;

                    if (!dict.TryGetValue(idx, out sum))
                    {
                        sum = new refDouble();
                        sum.dbl = 0;
                        dict.Add(idx, sum);
                    }
                    if (!double.IsNaN(m_list[i].redAlrec.val))
                    {
                        sum.dbl += m_list[i].redAlrec.val;
                    }
                }

                foreach (KeyValuePair<int, refDouble> kv in dict)
                {
                    args.ds.addRecord(new RMSalarmRecord((IGSS.IGSSTIME)args.curStartTime, 
                                                          kv.Key, kv.Value.dbl));
                }
            }
        }

        /// <summary>
        /// Reports the spread, maximum minus minimum: values 3, 8 and 5 give 8 - 3 = 5.
        /// </summary>
        private void calc2MinMaxDev(CALCARG args)
        {
            if (ALMREDGROUP.NONE == args.grp)
            {
                double max = double.MinValue;
                double min = double.MaxValue;

                for (int i = args.idxStart; i < args.idxEnd; i++)
                {
                    max = Math.Max(max, m_list[i].redAlrec.val);
                    min = Math.Min(min, m_list[i].redAlrec.val);
                }
                args.ds.addRecord(new RMSalarmRecord((IGSS.IGSSTIME)args.curStartTime, max - min));
            }
            else
            {
                // Per group, both bounds start at the opposite extremes and are narrowed by each
                // non-NaN value.
                Dictionary<int, refMinMax> dict = new Dictionary<int, refMinMax>();
                for (int i = args.idxStart; i < args.idxEnd; i++)
                {
                    int idx = m_list[i].redAlrec.groupVal;

                    refMinMax temp;

                    if (!dict.TryGetValue(idx, out temp))
                    {
                        temp = new refMinMax();
                        temp.min = double.MaxValue;
                        temp.max = double.MinValue;
                        dict.Add(idx, temp);
                    }
                    if (!double.IsNaN(m_list[i].redAlrec.val))
                    {
                        temp.min = Math.Min(temp.min, m_list[i].redAlrec.val);
                        temp.max = Math.Max(temp.max, m_list[i].redAlrec.val);
                    }
                }

                foreach (KeyValuePair<int, refMinMax> kv in dict)
                {
                    args.ds.addRecord(new RMSalarmRecord((IGSS.IGSSTIME)args.curStartTime, 
                                                          kv.Key, kv.Value.max - kv.Value.min));
                }

            }
        }

        /// <summary>
        /// Square root of the same variance that calc2Var reports.
        /// </summary>
        private void calc2StdDev(CALCARG args)
        {
            _calcVar(args, true);
        }

        private void calc2Var(CALCARG args)
        {
            _calcVar(args, false);
        }

        /// <summary>
        /// Passes the first value of each group through. Ungrouped or empty windows add nothing at
        /// all, not even the NaN placeholder.
        /// </summary>
        private void calc2Raw(CALCARG args)
        {
            if(ALMREDGROUP.NONE == args.grp)
            {
                return;
            }
            if(args.idxStart >= args.idxEnd)
            {
                return;
            }
            // The first record in the range decides the mode: a non-null sval means text is taken
            // for every group, otherwise numbers are.
            if (m_list[args.idxStart].redAlrec.sval != null)
            {
                Dictionary<int, refString> dict = new Dictionary<int, refString>();
                for (int i = args.idxStart; i < args.idxEnd; i++)
                {
                    int idx = m_list[i].redAlrec.groupVal;
                    refString set_value;
                    // Only the first value seen for a group is stored; later records in the same
                    // group are ignored.
                    if (!dict.TryGetValue(idx, out set_value))
                    {
                        set_value = new refString();
                        set_value.str = m_list[i].redAlrec.sval;
                        dict.Add(idx, set_value);
                    }
                }
                foreach (KeyValuePair<int, refString> kv in dict)
                {
                    args.ds.addRecord(new RMSalarmRecord((IGSS.IGSSTIME)args.curStartTime,
                                                         kv.Key, kv.Value.str));
                }
            }
            else
            {
                Dictionary<int, refDouble> dict = new Dictionary<int, refDouble>();
                for (int i = args.idxStart; i < args.idxEnd; i++)
                {
                    int idx = m_list[i].redAlrec.groupVal;
                    refDouble setpoint;
                    if (!dict.TryGetValue(idx, out setpoint))
                    {
                        setpoint = new refDouble();
                        setpoint.dbl = m_list[i].redAlrec.val;
                        dict.Add(idx, setpoint);
                    }
                }

                foreach (KeyValuePair<int, refDouble> kv in dict)
                {
                    args.ds.addRecord(new RMSalarmRecord((IGSS.IGSSTIME)args.curStartTime,
                                                          kv.Key, kv.Value.dbl));
                }
            }
        }

        /// <summary>
        /// Mutable holders, so a dictionary value fetched by TryGetValue can be updated in place; a
        /// plain double would be a copy.
        /// </summary>
        internal class refDouble
        {
            internal double dbl;
        }

        internal class refString
        {
            internal string str;
        }

        internal class refMinMax
        {
            internal double min;
            internal double max;
        }

        /// <summary>
        /// sum is reused: first it holds the sum of values, then, once mid holds the mean, the sum
        /// of squared deviations. cnt counts only non-NaN values.
        /// </summary>
        internal class refVar
        {
            internal double sum;
            internal double cnt;
            internal double mid;
        }

        /// <summary>
        /// Two passes over the window: the first finds the mean, the second sums squared deviations
        /// from it. stdDev selects the square root of the variance.
        /// </summary>
        private void _calcVar(CALCARG args, bool stdDev)
        {
            if (ALMREDGROUP.NONE == args.grp)
            {
                double sum = 0;

                for (int i = args.idxStart; i < args.idxEnd; i++)
                {
                    if (!(m_list[i].redAlrec.val.IsNaN()))
                    {
                        sum += m_list[i].redAlrec.val;
                    }
                }
                // The mean's divisor is the full record count of the range.
                double avg = (double)sum / (args.idxEnd - args.idxStart);

                sum = 0;
                double diff;
                for (int i = args.idxStart; i < args.idxEnd; i++)
                {
                    if (!(m_list[i].redAlrec.val.IsNaN()))
                    {
                        diff = (double)(m_list[i].redAlrec.val - avg);
                        sum += (double)(diff * diff);
                    }
                }

                // Ungrouped, the result divides by n - 1. Example: 2, 4 and 6 give mean 4, squared
                // deviations 4 + 0 + 4 = 8, variance 8 / 2 = 4 and standard deviation 2.
                args.ds.addRecord(new RMSalarmRecord((IGSS.IGSSTIME)args.curStartTime,
                               stdDev ? Math.Sqrt(sum / (args.idxEnd - args.idxStart - 1)) :
                                        (double)(sum / (args.idxEnd - args.idxStart - 1))));
            }
            else
            {
                Dictionary<int, refVar> dict = new Dictionary<int, refVar>();
                for (int i = args.idxStart; i < args.idxEnd; i++)
                {
                    int idx = m_list[i].redAlrec.groupVal;
                    refVar tmp;

                    if (!dict.TryGetValue(idx, out tmp))
                    {
                        tmp = new refVar();
                        tmp.sum = 0; tmp.cnt = 0; tmp.mid = 0;
                        dict.Add(idx, tmp);
                    }
                    if (!(m_list[i].redAlrec.val.IsNaN()))
                    {
                        tmp.sum += m_list[i].redAlrec.val;
                        tmp.cnt += 1;
                    }
                }
                // Between the passes, each group's mean is stored in mid and sum is reset to
                // collect squared deviations.
                foreach (KeyValuePair<int, refVar> kv in dict)
                {
                    kv.Value.mid = (kv.Value.sum / kv.Value.cnt);
                    kv.Value.sum = 0;
                }
                for (int i = args.idxStart; i < args.idxEnd; i++)
                {
                    int idx = m_list[i].redAlrec.groupVal;
                    if (!(m_list[i].redAlrec.val.IsNaN()))
                    {
                        double diff = (double)(m_list[i].redAlrec.val - dict[idx].mid);
                        dict[idx].sum += (diff * diff);
                    }
                }
                // Grouped, the result divides by the group's non-NaN count: the same values 2, 4
                // and 6 in one group give a variance of 8 / 3 ≈ 2.67.
                foreach (KeyValuePair<int, refVar> kv in dict)
                {
                    args.ds.addRecord(new RMSalarmRecord((IGSS.IGSSTIME)args.curStartTime,
                                   kv.Key,
                                   stdDev ? Math.Sqrt(kv.Value.sum / kv.Value.cnt) :
                                           (double)(kv.Value.sum / kv.Value.cnt)));
                }
            }

        }

        /// <summary>
        /// Shows the output array in a grid laid out like the target sheet area, with headers taken
        /// from the target cell's column and row.
        /// </summary>
        public void outPutToGrid(System.Windows.Forms.DataGridView gr, TAGLAYOUT layout, TARGETCELL tc, bool utc, ALMREDGROUP refGrp, IGSS.Config conf)
        {

            int rows, cols;

            // The grid has at least 10 rows and 10 columns, and grows along the output direction
            // to fit every record.
            if (layout.direction == DIRECTION.TOP2BOTTOM)
            {
                rows = Math.Max(m_list.Count, 10);
                cols = 10;
            }
            else
            {
                rows = 10;
                cols = Math.Max(m_list.Count, 10);
            }

            gr.Columns.Clear();
            for (int i = 0; i < cols; i++)
            {
                // Headers are offset by the target cell, so the grid shows sheet coordinates
                // rather than zero-based indexes.
                string h = Utilities.getColStrBycolNo(i + tc.col);
                gr.Columns.Add(h, h);
            }

            gr.Rows.Add(rows);

            for (int i = 0; i < rows; i++)
            {
                gr.Rows[i].HeaderCell.Value = (i + tc.row).ToString();
            }
            gr.RowHeadersWidth = 60;

            // Cleared only after the headers above have used the offsets.
            tc.col = 0; tc.row = 0;

            object[,] datas = outputData(layout,
                                         utc,
                                         refGrp,
                                         conf);

            // The grid is always large enough: outputData gives at most m_list.Count entries along
            // the direction and at most three lines across, and the sizing above covers both.
            for (int i = 0; i <= datas.GetUpperBound(0); i++)
            {
                for (int j = 0; j <= datas.GetUpperBound(1); j++)
                {
                    gr.Rows[i].Cells[j].Value = (string)datas[i, j];
                }
            }
        }

        /// <summary>
        /// Writes the output array to the target sheet starting at tc.row and tc.col, and names the
        /// written range when a range name is given.
        /// </summary>
        public void outPutToSheet(TAGLAYOUT layout, TARGETCELL tc, bool utc, ALMREDGROUP refGrp, IGSS.Config conf)
        {
            Microsoft.Office.Interop.Excel.Range r;

            object[,] datas = outputData(layout, utc, refGrp, conf);

            if (datas != null && datas.GetUpperBound(0) >= 0 && datas.GetUpperBound(1) >= 0)
            {
                // GetUpperBound is inclusive, so the bottom row is the start row plus upper bound:
                // three rows from row 5 have upper bound 2 and end at row 7.
                int bottomRow = tc.row + datas.GetUpperBound(0);
                int rightCol = tc.col + datas.GetUpperBound(1);
                if (rightCol > 16384 /* Excel column limit */)
                {
                    rightCol = 16384;
                    m_dbg.logEvent(IGSS.SEVERITY.WARNING, 0,
                        "Excel sheet column limit exeeded. sheet {0} row {1} col {2}",
                    ((Microsoft.Office.Interop.Excel._Worksheet)tc.sheet).Name,
                    tc.row,
                    tc.col);
                }
                if (bottomRow > 1048576 /* Excel row limit */)
                {
                    bottomRow = 1048576;
                    m_dbg.logEvent(IGSS.SEVERITY.WARNING, 0,
                        "Excel sheet row limit exeeded. sheet {0} row {1} col {2}",
                    ((Microsoft.Office.Interop.Excel._Worksheet)tc.sheet).Name,
                    tc.row,
                    tc.col);
                }

                // One Value2 assignment writes the whole array in a single call instead of cell by
                // cell.
                r = ((Microsoft.Office.Interop.Excel._Worksheet)tc.sheet).get_Range(
                    ((Microsoft.Office.Interop.Excel._Worksheet)tc.sheet).Cells[tc.row, tc.col],
                    ((Microsoft.Office.Interop.Excel._Worksheet)tc.sheet).Cells[bottomRow, rightCol]);
                r.Value2 = datas;
            }
            else
            {
                // With no data, only the target cell is cleared, so the range name below still
                // refers to a cell.
                r = (Microsoft.Office.Interop.Excel.Range)((Microsoft.Office.Interop.Excel._Worksheet)tc.sheet).Cells[tc.row, tc.col];
                r.Value2 = null;
            }

            if (tc.rangeName != null && tc.rangeName.Length > 0)
            {
                r.Name = tc.rangeName;
            }
        }

        /// <summary>
        /// Builds the cell array shared by both output methods. It collects time, group and value
        /// texts for the kept records into parallel lists, then places them as columns (top to
        /// bottom) or as rows.
        /// </summary>
        private object[,] outputData(TAGLAYOUT layout, bool utc, ALMREDGROUP refGrp, IGSS.Config conf)
        {
            // With limitOutput on, at most cellCount records are kept; otherwise there is no
            // practical limit.
            int maxRows = layout.limitOutput ? layout.cellCount : int.MaxValue;
            object[,] datas = null;
            List<string> timestr = new List<string>(m_list.Count);
            List<string> valstr = new List<string>(m_list.Count);
            List<string> rqls = new List<string>(m_list.Count);

            for (int i = 0; i < m_list.Count && maxRows > 0; i++)
            {
                // With skipCell set, records that have neither a numeric value nor text are
                // dropped, and they do not count towards the limit.
                if (!layout.skipCell || 
                    (layout.skipCell && (!m_list[i].redAlrec.val.IsNaN() || m_list[i].redAlrec.sval != null))
                    )
                {
                    if (layout.timeStamps)
                    {
                        timestr.Add(Utilities.fmtDate(m_list[i].redAlrec.time, m_source, utc));
                    }
                    if (layout.qual_grp)
                    {
                        // A non-zero grouping gives readable group text; otherwise the raw group
                        // value is printed as unsigned.
                        if (refGrp != 0)
                        {
                            rqls.Add(Utilities.getAlmGroupString(refGrp, m_list[i].redAlrec.groupVal, conf));
                        }
                        else
                        {
                            rqls.Add(((uint)m_list[i].redAlrec.groupVal).ToString());
                        }
                    }
                    valstr.Add(Utilities.fmtValue(m_list[i], layout));
                    maxRows--;
                }
            }

            maxRows = layout.limitOutput ? layout.cellCount : int.MaxValue;
            if (layout.direction == DIRECTION.TOP2BOTTOM)
            {
                // Top to bottom: the columns are time (if enabled), group (if enabled), then
                // value, with one row per kept record.
                datas = new object[valstr.Count, 1 + (layout.timeStamps ? 1 : 0) + (layout.qual_grp ? 1 : 0)];
                int j = 0;
                if (layout.timeStamps)
                {

                    for (int i = 0; i < timestr.Count; i++)
                    {
                        datas[i, j] = timestr[i];                        
                    }
                    j++;
                }
                if (layout.qual_grp)
                {
                    for (int i = 0; i < rqls.Count; i++)
                    {
                        datas[i, j] = rqls[i];
                    }
                    j++;
                }

                for (int i = 0; i < valstr.Count; i++)
                {
                    datas[i, j] = valstr[i];                    
                }
            }
            else
            {
                // Left to right: the rows are time (if enabled), value, then group (if enabled),
                // so here the value comes before the group, unlike the column order above.
                datas = new object[1 + (layout.timeStamps ? 1 : 0) + (layout.qual_grp ? 1 : 0), valstr.Count];
                int j = 0;
                if (layout.timeStamps)
                {
                    for (int i = 0; i < timestr.Count; i++)
                    {
                        datas[j, i] = timestr[i];
                    }
                    j++;
                }
                for (int i = 0; i < valstr.Count; i++)
                {
                    datas[j, i] = valstr[i];
                }
                j++;
                if (layout.qual_grp)
                {
                    for (int i = 0; i < rqls.Count; i++)
                    {
                        datas[j, i] = rqls[i];
                    }
                }
            }
            return datas;
        }
    }
}
