using System;
using System.Collections.Generic;
using Microsoft.Office.Interop.Excel;
using IGSS;

namespace RMS
{
    /** \brief Class to describe RMS event
    */
    public class Event
    {
        /// <summary>
        /// Special event numbers. Zero selects all events, and negative values mark unknown or
        /// last.
        /// </summary>
        public const int EVENTNO_ALL = 0;
        public const int EVENTNO_UNKNOWN = -1;
        public const int EVENTNO_LAST = -2;

        dbglog m_dbg;
        /**event ID*/
        public string eventID;
        /** user friendly event name*/
        public string name;
        /** event duration in seconds (start to end) - valid only if > 0*/
        public int duration;
        /** start object OAN*/
        public RMSOBJOAN startOan;
        /** start object name (IGSS ) */
        public String startObj;
        /** start object area */
        public String startArea;
        /** start object atomix*/
        public IGSS_ATOMIX startAtom;
        /** start object reduction*/
        public DR startReduction;
        /** start data source*/
        public DATASOURCE startDataSrc;
        /** start condition - e.g. Q_DATAISSUE_NORESPONSE*/
        public int startCond;
        /** start condition equals - true or not equals - false*/
        public bool useStartCond;

        /** end object OAN*/
        public RMSOBJOAN endOan;
        /** end object name (IGSS ) */
        public String endObj;
        /** end object area */
        public String endArea;
        /** end object atomix*/
        public IGSS_ATOMIX endAtom;
        /** end object reduction*/
        public DR endReduction;
        /** end data source*/
        public DATASOURCE endDataSrc;
        /** end condition - e.g. Q_DATAISSUE_NORESPONSE*/
        public int endCond;
        /** end condition equals - true or not equals - false*/
        public bool useEndCond;
        /** interval exclusion period in seconds (start)*/
        public int excludeT1;
        /** interval exclusion period in seconds (end)*/
        public int excludeT2;

        /// <summary>
        /// row where config is loaded from
        /// </summary>
        public int loadedFromRow;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="dbg">dbglog instance</param>
        public Event(dbglog dbg)
        {
            m_dbg = dbg;
            // By default the start and end conditions test for equality.
            this.useStartCond = true;
            this.useEndCond = true;
        }

        /// <summary>
        /// Writes events to excel worksheet
        /// </summary>
        /// <param name="sheet">worksheet to write to</param>
        /// <param name="r">row</param>
        /// <param name="c">column</param>
        /// <returns>true if successful</returns>
        public bool writeToSheet(Microsoft.Office.Interop.Excel.Worksheet sheet, int r, int c)
        {
            bool ret = false;
            int ix = 0;

            try
            {
                // The layout must match readFromSheet column for column: 25 values starting at
                // column c.
                object[,] data = new object[1, 25];

                // loadedFromRow is set before any write, so it holds r even if the write fails.
                loadedFromRow = r;
                data[0, ix++] = eventID;
                data[0, ix++] = name;
                data[0, ix++] = duration;
                data[0, ix++] = (int)startOan.serverType;
                data[0, ix++] = startOan.serverID;
                data[0, ix++] = (int)startOan.oan;
                data[0, ix++] = startObj;
                data[0, ix++] = startArea;
                data[0, ix++] = (int)startAtom;
                data[0, ix++] = (int)startReduction;
                data[0, ix++] = (int)startDataSrc;
                data[0, ix++] = startCond;
                data[0, ix++] = useStartCond ? 1 : 0;
                data[0, ix++] = (int)endOan.serverType;
                data[0, ix++] = endOan.serverID;
                data[0, ix++] = (int)endOan.oan;
                data[0, ix++] = endObj;
                data[0, ix++] = endArea;
                data[0, ix++] = (int)endAtom;
                data[0, ix++] = (int)endReduction;
                data[0, ix++] = (int)endDataSrc;
                data[0, ix++] = endCond;
                data[0, ix++] = useEndCond ? 1 : 0;
                data[0, ix++] = excludeT1;
                data[0, ix++] = excludeT2;

                // ix is 25 here, so the target range spans columns c to c+24.
                sheet.get_Range(sheet.Cells[r,c], sheet.Cells[r,c+ix-1]).Value2 = data;

                ret = true;
            }
            catch (Exception exc)
            {
                m_dbg.logException(0, exc, "reportTag.writeToSheet row {0} col {1}", r, ix);
            }

            return ret;
        }

        /// <summary>
        /// Reads events from excel worksheet
        /// </summary>
        /// <param name="sheet">worksheet to read from</param>
        /// <param name="r">row</param>
        /// <param name="c">column</param>
        /// <returns>true if successful</returns>
        public bool readFromSheet(Microsoft.Office.Interop.Excel.Worksheet sheet, int r, int c)
        {
            bool ret = false;
            loadedFromRow = r;

            try
            {
                // The worksheet range is read as a 1-based object array, so indexing below starts
                // at 1 regardless of the column argument.
                Microsoft.Office.Interop.Excel.Range rng = sheet.get_Range(sheet.Cells[r, c], sheet.Cells[r, c + 25]);
                object[,] data = (object[,])rng.Value2;

                // c is reused as the index into the array, so the row and column in the error
                // message refer to the array position that failed.
                c = 1;

                eventID = (string)data[1, c++];
                // A row with an empty event ID is not a definition. In that case the method
                // returns false, and the other fields are left unchanged.
                if (eventID != null && eventID.Length > 0)
                {
                    name = (string)data[1, c++];
                    // Numeric cells arrive from Value2 as double, so they are cast to double first
                    // and then to int. An empty numeric cell makes the cast throw, and the
                    // exception is reported as a read error.
                    duration = (int)(double)data[1, c++];

                    startOan = new RMSOBJOAN((RMSSERVERTYPE)((int)(double)data[1, c++]), (int)(double)data[1, c++], (IGSSOBJOAN)((int)(double)data[1, c++]));
                    // Text cells may hold numbers or be empty, so ToString is used and null is
                    // kept for empty cells.
                    startObj = data[1, c] != null ? data[1, c].ToString() : null; c++;
                    startArea = data[1, c] != null ? data[1, c].ToString() : null; c++;
                    startAtom = (IGSS_ATOMIX)((int)(double)data[1, c++]);
                    startReduction = (DR)((int)(double)data[1, c++]);
                    startDataSrc = (DATASOURCE)((int)(double)data[1, c++]);
                    startCond = (int)(double)data[1, c++];
                    // Any nonzero cell value counts as true.
                    useStartCond = 0 != (int)(double)data[1, c++];

                    endOan = new RMSOBJOAN((RMSSERVERTYPE)((int)(double)data[1, c++]), (int)(double)data[1, c++], (IGSSOBJOAN)((int)(double)data[1, c++]));
                    endObj = data[1, c] != null ? data[1, c].ToString() : null; c++;
                    endArea = data[1, c] != null ? data[1, c].ToString() : null; c++;
                    endAtom = (IGSS_ATOMIX)((int)(double)data[1, c++]);
                    endReduction = (DR)((int)(double)data[1, c++]);
                    endDataSrc = (DATASOURCE)((int)(double)data[1, c++]);
                    endCond = (int)(double)data[1, c++];
                    useEndCond = 0 != (int)(double)data[1, c++];
                    excludeT1 = (int)(double)data[1, c++];
                    excludeT2 = (int)(double)data[1, c++];

                    ret = true;
                }
            }
            catch (Exception exc)
            {
                m_dbg.logException(0, exc, "Event.readFromSheet");
                System.Windows.Forms.MessageBox.Show(string.Format(Properties.Resources.IDS_ERR_READCELL, r,c,sheet.Name), Properties.Resources.IDS_CAPTION_RMS, System.Windows.Forms.MessageBoxButtons.OK, 
                    System.Windows.Forms.MessageBoxIcon.Error);
            }

            return ret;
        }

        /// <summary>
        /// Checks whether the time stamp should be included in the query result
        /// </summary>
        /// <param name="it">time stamp</param>
        /// <param name="startTime">interval start time</param>
        /// <param name="endTime">interval end time</param>
        /// <returns>true if should be included </returns>
        private bool checkExclude(IGSSTIME it, IGSSTIME startTime, IGSSTIME endTime)
        {
            // With both margins at zero every time stamp is kept and no time arithmetic is done.
            if (this.excludeT1 == 0 && this.excludeT2 == 0)
            {
                return true;
            }

            IGSSTIME.addIGSSTimeSec(ref startTime, this.excludeT1);
            IGSSTIME.addIGSSTimeSec(ref endTime, -(this.excludeT2));

            // Both bounds are inclusive. For example, with excludeT1 = 60 and excludeT2 = 30 on a
            // query from 10:00:00 to 11:00:00, only stamps from 10:01:00 to 10:59:30 are kept.
            if (IGSSTIME.CompareIGSSTime(startTime, it) <= 0 && IGSSTIME.CompareIGSSTime(it, endTime) <= 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// finds out intervals to view
        /// </summary>
        /// <param name="dbm">DB_manager</param>
        /// <param name="startTime">query start time</param>
        /// <param name="endTime">query end time</param>
        /// <returns></returns>
        public List<EVENTINTERVAL> evaluateIntervals(DB_manager dbm, IGSSTIME startTime, IGSSTIME endTime)
        {
            List<EVENTINTERVAL> intervals = new List<EVENTINTERVAL>();

            // Values are always read with ATOMIX_VALUE, whatever startAtom or endAtom hold.
            RMSdataSet sds = dbm.getData(this.startDataSrc, this.startOan, IGSS_ATOMIX.ATOMIX_VALUE, this.startReduction);
            RMSdataSet eds = dbm.getData(this.endDataSrc, this.endOan, IGSS_ATOMIX.ATOMIX_VALUE, this.endReduction);

            if (sds != null && eds != null)
            {
                // remove entries prior to query start time
                checkPrevious(startTime, sds);
                checkPrevious(startTime, eds);

                // filter out data unless it satisfies the start and end conditions
                Filter sf = new Filter(String.Format(this.useStartCond ? "= {0}" : "<> {0}", this.startCond.ToString()));
                Filter ef = new Filter(String.Format(this.useEndCond ? "= {0}" : "<> {0}", this.endCond.ToString()));

                sf.checkSyntax();
                ef.checkSyntax();
                RMSdataSet filteredS = sds.filter(sf);
                RMSdataSet filteredE = eds.filter(ef);

                IGSSTIME sTime = IGSSTIME.zeroIGSSTime();
                IGSSTIME eTime = IGSSTIME.zeroIGSSTime();
                int x = 0;

                for (int k = 0; k < filteredS.data.Count; k++)
                {
                    RMSdataRecord sr = filteredS.data[k];
                    sTime = sr.time;
                    // A start record opens a span only if it lies inside the excluded margins and
                    // comes after the end of the previous span, so overlapping spans are never
                    // produced.
                    if (checkExclude(sTime, startTime, endTime) && sTime > eTime)
                    {
                        // x is never reset, so each end record is consumed at most once and the
                        // end list is walked only forward across all start records.
                        for (; x < filteredE.data.Count; x++)
                        {
                            RMSdataRecord er = filteredE.data[x];
                            eTime = er.time;
                            if (checkExclude(eTime, startTime, endTime) && eTime > sTime)
                            {
                                EVENTINTERVAL ei = default(EVENTINTERVAL);
                                ei.startTime = sTime;
                                ei.endTime = er.time;

                                // skip if event duration requested and duration exceeds intravel length
                                if (duration != 0 && ei.endTime.Subtract(ei.startTime).TotalSeconds > this.duration)
                                    break;

                                intervals.Add(ei);
                                break;
                            }
                        }
                    }
                }
            }

            return intervals;
        }

        /// <summary>
        /// Check data set for datarecord earlier than startTime,/// if starting time mark is missing and time mark is inside first/ interval, set time mark to interval start
        /// </summary>
        /// <param name="startTime">query start time</param>
        /// <param name="ds">data set</param>
        private static void checkPrevious(IGSSTIME startTime, RMSdataSet ds)
        {
            // Only a first record dated before the query start is considered, even when it is the
            // only record.
            if (ds.data.Count > 0 && (IGSSTIME.CompareIGSSTime(ds.data[0].time, startTime) < 0))
            {
                // When the second record already sits on the query start, the earlier record is
                // redundant and is removed.
                if (ds.data.Count > 1 && IGSSTIME.CompareIGSSTime(ds.data[1].time, startTime) == 0)
                {
                    ds.data.Remove(ds.data[0]);
                }
                else
                {
                    // Otherwise the earlier record carries the state in force at the query start,
                    // so its time is moved to the start. For example, a record at 09:55 with a
                    // query start at 10:00 becomes a record at 10:00.
                    ds.data[0].time = startTime;
                }
            }
        }

        /// <summary>
        /// Adds event related object to query
        /// </summary>
        /// <param name="dbm">DB_manager</param>
        public void addEventToSQLquery(DB_manager dbm)
        {
            // ENSUREPREVIOUS is requested so the value in force before the query start is
            // available to checkPrevious. The atomix is set to ATOMIX_VALUE only for LOG sources.
            dbm.addObjectToQuery(this.startDataSrc, this.startOan, this.startDataSrc == DATASOURCE.LOG ? IGSS_ATOMIX.ATOMIX_VALUE : 0, this.startReduction, REDUCTION1.ENSUREPREVIOUS);
            dbm.addObjectToQuery(this.endDataSrc, this.endOan, this.endDataSrc == DATASOURCE.LOG ? IGSS_ATOMIX.ATOMIX_VALUE : 0, this.endReduction, REDUCTION1.ENSUREPREVIOUS);
        }
    }

}
