/*
 * Sends report data requests to one lazily created handler per data source and runs them over a
 * shared time window. Callers first register objects with addObjectToQuery, or alarm numbers with
 * addAlmnoToQuery. They then call execute once with the start and end time, and read the results
 * back with getData using the same data source and keys. The hour, day and month classes only
 * supply how their interval is stepped and truncated. The log class turns the registered objects
 * into one log command per server and reads records back from it, while every handler's progress
 * callback is forwarded to an optional dialog.
 */
namespace RMS
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Hourly historical data: each step moves the time forward by one hour, and truncation drops
    /// minutes and seconds, so 14:37:12 becomes 14:00:00.
    /// </summary>
    class DB_hour : DB_hdm
    {
        public DB_hour(RMSconfig conf,IGSS.dbglog dbg)
            :base(conf,dbg,DATASOURCE.HDM_HOUR)
        {
        }

        protected override void stepHDMinterval(ref IGSS.IGSSTIME it)
        {
            IGSS.IGSSTIME.addIGSSTimeHour(ref it, 1);
        }

        protected override void truncHDMtime(ref IGSS.IGSSTIME it)
        {
            // Goes through DateTime so the time can be rebuilt from its year, month, day and hour;
            // anything finer than the hour is discarded.
            DateTime dt = (DateTime)it;

            it=(IGSS.IGSSTIME)new System.DateTime(dt.Year,dt.Month,dt.Day,dt.Hour,0,0);
        }

        protected override String getDataSourceName()
        {
            return RMS.Properties.Resources.IDS_SRCNAME_HOUR;
        }
    }

    /// <summary>
    /// Daily counterpart: each step moves one day, and truncation goes to midnight of the same day,
    /// so 23:59 on the 5th becomes 00:00 on the 5th.
    /// </summary>
    class DB_day : DB_hdm
    {
        public DB_day(RMSconfig conf, IGSS.dbglog dbg)
            :base(conf,dbg,DATASOURCE.HDM_DAY)
        {
        }

        protected override void stepHDMinterval(ref IGSS.IGSSTIME it)
        {
            IGSS.IGSSTIME.addIGSSTimeDay(ref it,1);
        }

        protected override void truncHDMtime(ref IGSS.IGSSTIME it)
        {
            DateTime dt=(DateTime)it;

            it=(IGSS.IGSSTIME)new DateTime(dt.Year,dt.Month,dt.Day,0,0,0);
        }

        protected override String getDataSourceName()
        {
            return RMS.Properties.Resources.IDS_SRCNAME_DAY;
        }

    }

    /// <summary>
    /// Monthly counterpart: each step moves one calendar month, and truncation goes to midnight on
    /// the first, so 10:05 on the 17th becomes 00:00 on the 1st.
    /// </summary>
    class DB_month : DB_hdm
    {
        public DB_month(RMSconfig conf, IGSS.dbglog dbg)
            :base(conf,dbg,DATASOURCE.HDM_MONTH)
        {
        }

        protected override void stepHDMinterval(ref IGSS.IGSSTIME it)
        {
            IGSS.IGSSTIME.addIGSSTimeMonth(ref it,1);
        }

        protected override void truncHDMtime(ref IGSS.IGSSTIME it)
        {
            DateTime dt=(DateTime)it;

            it=(IGSS.IGSSTIME)new DateTime(dt.Year,dt.Month,1,0,0,0);
        }

        protected override String getDataSourceName()
        {
            return RMS.Properties.Resources.IDS_SRCNAME_MONTH;
        }
    }

    /// <summary>
    /// Raw logged values; unlike the historical classes, it builds its own log command and reads
    /// records back one at a time.
    /// </summary>
    class DB_log : DB_base
    {
        /// <summary>
        /// Server index set by the most recent buildQuery call; retrieveDataRecord stamps it on
        /// every record it returns, so records are tagged with the server last queried.
        /// </summary>
        private int m_confIdx;
        public DB_log(RMSconfig conf, IGSS.dbglog dbg)
            : base( conf,  dbg,  DATASOURCE.LOG, 10, 0)
        {
            this.m_tabOfs = 0;
        }

        /// <summary>
        /// Fills the log command of server confIdx with one request per registered object and atom
        /// on that server, hands the command back through cmd and returns how many requests were
        /// added.
        /// </summary>
        protected override int buildQuery(int confIdx, ref IGSS.CGetData cmd)
        {
            IGSS.Config cnf = this.m_conf[confIdx];
            IGSS.CGetLogData logCmd = cnf.getLogDataSource();
            int ctr = 0;

            this.m_confIdx=confIdx;
            cmd = logCmd;

            // d maps each object to an array indexed by atom, and a non-null slot means that atom
            // was registered; for example, slots 0 and 2 set on an object of this server add two
            // requests and leave ctr at 2.
            foreach (KeyValuePair<RMSOBJOAN, RMSdataSet[]> kvp in this.d)
            {
                RMSdataSet[] ds = kvp.Value;

                for (int tab = 0; tab < this.m_totItems; tab++)
                {
                    if (ds[tab] != null)
                    {
                        if (kvp.Key.serverID == confIdx)
                        {
                            // The previous value is requested only when the dataset flags it, and
                            // the flag is cleared straight after, so later queries for the same
                            // slot ask for the current value alone.
                            logCmd.addRequest(kvp.Key.oan, (IGSS.IGSS_ATOMIX)tab, (IGSS.CGetLogData.REQUIRE.VALUE |
                                        (ds[tab].bPreviousValueNeeded ? IGSS.CGetLogData.REQUIRE.PREVVALUE : 0)));
                            ds[tab].bPreviousValueNeeded = false;
                            ctr++;
                        }
                    }
                }
            }

            // All requests in this command share the one query window.
            logCmd.setInterval(this.m_qryStartTime, this.m_qryEndTime);

            //we always use PreviousValues_Suppress as we can not be sure that a suppressed value exists
            this.m_bPreviousSuppress = true;

            return ctr;
        }

        /// <summary>
        /// Converts the log command's current record into a data record. A null record yields null
        /// with an empty key, atom 0 and drm 0, and drm is 0 for every log record.
        /// </summary>
        protected override RMSdataRecord retrieveDataRecord(int confId, IGSS.CGetData getData, out RMSOBJOAN oan, out IGSS.IGSS_ATOMIX atom, out IGSS.DR drm)
        {
            IGSS.CGetLogData logCmd = (IGSS.CGetLogData)getData;
            IGSS.LOGVAL_VALS rec = logCmd.getCurLogRec();
            RMSdataRecord dr = null;

            if (rec != null)
            {
                DateTime t = (DateTime)rec.time;

                IGSS.ETYPE typ = rec.type;
                IGSS.IGSSQUALITY iqual = rec.iqQuality;

                // String records carry their text in strVal; every other type is taken from the
                // first element of vals.
                if (typ == IGSS.ETYPE.STRING)
                {
                    dr = new RMSdataRecord((IGSS.IGSSTIME)t, rec.strVal, iqual);
                }
                else
                {
                    dr = new RMSdataRecord((IGSS.IGSSTIME)t, rec.vals[0], iqual);
                }

                oan = new RMSOBJOAN(RMSconfig.getServerType(this.m_confIdx), this.m_confIdx, rec.oan);
                atom = rec.at;
                drm = 0;
            }
            else
            {
                oan = RMSOBJOAN.GetEmpty();
                atom = 0;
                drm = 0;
            }

            return dr;
        }

        protected override string getDataSourceName()
        {
            return RMS.Properties.Resources.IDS_SRCNAME_LOG;
        }
    }



    /// <summary>
    /// Holds at most one handler per source family, each created on its first request; a null field
    /// means nothing was asked of that source, and execute skips it.
    /// </summary>
    public class DB_manager
    {
        private DB_log m_dbLog = null;
        private DB_bcl m_dbBcl = null;
        private DB_hour m_dbHour = null;
        private DB_day m_dbDay = null;
        private DB_month m_dbMonth = null;
        private DB_foreign m_dbForeign = null;
        private DB_online m_dbOnline = null;
        private DB_alarm m_dbAlarm=null;
        private RMSconfig m_conf;
        private ProgressDialog m_dlg=null;
        private IGSS.dbglog m_dbg;
        private Boolean m_utc;
        /// <summary>
        /// Error text copied from the foreign handler after it runs; it stays unchanged when no
        /// foreign data was requested.
        /// </summary>
        public string latestExeptionMessage;

        /// <summary>
        /// utc decides whether day and month queries use the given window as it is or shifted by
        /// the UTC offset.
        /// </summary>
        public DB_manager(RMSconfig conf, IGSS.dbglog dbg, Boolean utc)
        {
            this.m_conf = conf;
            this.m_dbg = dbg;
            this.m_utc = utc;
        }

        /// <summary>
        /// Registers one object and atom with the handler for ds, creating the handler on first
        /// use. Log requests pass 0 in place of dr, and alarm-number requests are refused here
        /// because they go through addAlmnoToQuery.
        /// </summary>
        public void addObjectToQuery(DATASOURCE ds, RMSOBJOAN oan, IGSS.IGSS_ATOMIX atom, IGSS.DR dr, REDUCTION1 red1)
        {
            switch (ds)
            {
                case DATASOURCE.ONLINE:
                    if (this.m_dbOnline == null)
                    {
                        this.m_dbOnline = new DB_online(this.m_conf, this.m_dbg);
                    }
                    this.m_dbOnline.addObjectToQuery(oan, atom);
                    break;
                case DATASOURCE.LOG:
                    if (this.m_dbLog == null)
                    {
                        this.m_dbLog = new DB_log(this.m_conf, this.m_dbg);
                    }
                    this.m_dbLog.addObjectToQuery(oan, atom, 0, red1);
                    break;
                case DATASOURCE.BCL:
                    if (this.m_dbBcl == null)
                    {
                        this.m_dbBcl = new DB_bcl(this.m_conf, this.m_dbg);
                    }
                    this.m_dbBcl.addObjectToQuery(oan, atom, dr, red1);
                    break;
                case DATASOURCE.HDM_HOUR:
                    if (this.m_dbHour == null)
                    {
                        this.m_dbHour = new DB_hour(this.m_conf, this.m_dbg);
                    }
                    this.m_dbHour.addObjectToQuery(oan, atom, dr, red1);
                    break;
                case DATASOURCE.HDM_DAY:
                    if (this.m_dbDay == null)
                    {
                        this.m_dbDay = new DB_day(this.m_conf, this.m_dbg);
                    }
                    this.m_dbDay.addObjectToQuery(oan, atom, dr, red1);
                    break;
                case DATASOURCE.HDM_MONTH:
                    if (this.m_dbMonth == null)
                    {
                        this.m_dbMonth = new DB_month(this.m_conf, this.m_dbg);
                    }
                    this.m_dbMonth.addObjectToQuery(oan, atom, dr, red1);
                    break;
                // All foreign kinds share one handler, built with whichever foreign ds arrives
                // first; later foreign requests of any kind go to that same instance.
                case DATASOURCE.FOREIGN:
                case DATASOURCE.FOREIGN_SEC:
                case DATASOURCE.FOREIGN_HOUR:
                case DATASOURCE.FOREIGN_DAY:
                case DATASOURCE.FOREIGN_MONTH:
                case DATASOURCE.FOREIGN_ONLINE:
                    if (this.m_dbForeign == null)
                    {
                        this.m_dbForeign = new DB_foreign(this.m_conf, ds, this.m_dbg);
                    }
                    this.m_dbForeign.addObjectToQuery(oan, atom, dr, red1);
                    break;
                // This alarm handler is the same one addAlmnoToQuery fills, so object alarms and
                // alarm-number alarms end up in one query.
                case DATASOURCE.ELM_ALARM:
                    if (this.m_dbAlarm == null)
                    {
                        this.m_dbAlarm = new DB_alarm(this.m_conf, this.m_dbg);
                    }
                    this.m_dbAlarm.addObjectToQuery(oan,atom,dr, red1);
                    break;
                case DATASOURCE.ALNO_ALARM:
                    throw (new Exception("DATASOURCE.ALNO_ALARM should not call addObjectToQuery but addAlmnoToQuery"));
            }
        }

        /// <summary>
        /// Counterpart for alarm-number requests: only ALNO_ALARM is accepted, and any other source
        /// throws.
        /// </summary>
        public void addAlmnoToQuery(DATASOURCE ds, RMSALMNO almno)
        {
            switch (ds)
            {
                case DATASOURCE.ALNO_ALARM:
                    if (this.m_dbAlarm == null)
                    {
                        this.m_dbAlarm = new DB_alarm(this.m_conf, this.m_dbg);
                    }
                    this.m_dbAlarm.addAlmnoToQuery(almno);
                    break;
                default:
                    throw (new Exception(string.Format("{0} should not call addObjectToQuery but addObjectToQuery", ds.ToString())));
            }
        }

        /// <summary>
        /// Runs every handler that has requests, in a fixed order, and returns true only if all of
        /// them succeeded. Because &amp;= always evaluates its right side, a failing source does
        /// not stop the later ones. Each handler announces itemCount * 20 progress units on the
        /// dialog, so 3 items give 60.
        /// </summary>
        public Boolean execute(IGSS.IGSSTIME startTime, IGSS.IGSSTIME endTime, ProgressDialog dlg)
        {
            Boolean ret = true;

            this.m_dlg = dlg;

            if (this.m_dbOnline != null)
            {
                if (this.m_dlg != null)
                {
                    dlg.stepTotal(Properties.Resources.IDS_PGRS_QUERYONLINE, this.m_dbOnline.itemCount * 20);
                }

                this.m_dbOnline.onProgress += new DB_base.PROGRESS(this.dbProgress);
                // Online values are read without any time window.
                ret &= this.m_dbOnline.execute();
            }

            if (this.m_dbLog != null)
            {
                if (this.m_dlg != null)
                {
                    dlg.stepTotal(Properties.Resources.IDS_PGRS_QUERYLOG, this.m_dbLog.itemCount * 20);
                }

                this.m_dbLog.onProgress += new DB_base.PROGRESS(this.dbProgress);
                ret &= this.m_dbLog.execute(startTime, endTime);
            }

            if (this.m_dbBcl != null)
            {
                if (this.m_dlg != null)
                {
                    dlg.stepTotal(Properties.Resources.IDS_PGRS_QUERYBCL, this.m_dbBcl.itemCount * 20);
                }

                this.m_dbBcl.onProgress += new DB_base.PROGRESS(this.dbProgress);
                ret &= this.m_dbBcl.execute(startTime, endTime);
            }

            if (this.m_dbHour != null)
            {
                if (this.m_dlg != null)
                {
                    dlg.stepTotal(Properties.Resources.IDS_PGRS_QUERYHOUR, this.m_dbHour.itemCount * 20);
                }

                this.m_dbHour.onProgress += new DB_base.PROGRESS(this.dbProgress);
                ret &= this.m_dbHour.execute(startTime, endTime);
            }

            // Day and month records are kept by local time: for a local report their window is
            // shifted by the UTC offset, once; alarm and foreign data keep the UTC window.
            IGSS.IGSSTIME hdmStart = startTime, hdmEnd = endTime;
            if (!this.m_utc)
            {
                IGSS.IGSSTIME.AddUtcOffset(ref hdmStart, true);
                IGSS.IGSSTIME.AddUtcOffset(ref hdmEnd, true);
            }

            if (this.m_dbDay != null)
            {
                if (this.m_dlg != null)
                {
                    dlg.stepTotal(Properties.Resources.IDS_PGRS_QUERYDAY, this.m_dbDay.itemCount * 20);
                }

                this.m_dbDay.onProgress += new DB_base.PROGRESS(this.dbProgress);
                ret &= this.m_dbDay.execute(hdmStart, hdmEnd);
            }

            if (this.m_dbMonth != null)
            {
                if (this.m_dlg != null)
                {
                    dlg.stepTotal(Properties.Resources.IDS_PGRS_QUERYMONTH, this.m_dbMonth.itemCount * 20);
                }

                this.m_dbMonth.onProgress += new DB_base.PROGRESS(this.dbProgress);
                ret &= this.m_dbMonth.execute(hdmStart, hdmEnd);
            }

            if (this.m_dbAlarm != null)
            {
                if (this.m_dlg != null)
                {
                    dlg.stepTotal(Properties.Resources.IDS_PGRS_QUERYALM, this.m_dbAlarm.itemCount * 20);
                }

                this.m_dbAlarm.onProgress += new DB_base.PROGRESS(this.dbProgress);
                ret &= this.m_dbAlarm.execute(startTime, endTime);
            }

            if (this.m_dbForeign!=null)
            {
                if (this.m_dlg != null)
                {
                    dlg.stepTotal(Properties.Resources.IDS_PGRS_QUERYLOG, this.m_dbForeign.itemCount * 20);
                }

                this.m_dbForeign.onProgress += new DB_base.PROGRESS(this.dbProgress);
                ret &= this.m_dbForeign.execute(startTime, endTime);
                this.latestExeptionMessage = this.m_dbForeign.latestExeptionMessage;
            }

            return ret;
        }

        /// <summary>
        /// Alarm results are keyed by object for ELM_ALARM and by alarm number for ALNO_ALARM, and
        /// any other source returns null. The alarm handler must already exist, which means a
        /// matching add call came first.
        /// </summary>
        public RMSalarmSet getData(DATASOURCE ds, RMSOBJOAN oan, RMSALMNO almno)
        {
            switch (ds)
            {
                case DATASOURCE.ELM_ALARM:
                    return this.m_dbAlarm.getData(oan);

                case DATASOURCE.ALNO_ALARM:
                    return this.m_dbAlarm.getData(almno);
            }

            return null;
        }

        /// <summary>
        /// Looks up the values gathered by execute. The handler for ds must have been created by
        /// addObjectToQuery, otherwise the member access throws; a source with no case here returns
        /// null.
        /// </summary>
        public RMSdataSet getData(DATASOURCE ds, RMSOBJOAN oan, IGSS.IGSS_ATOMIX atom, IGSS.DR drm)
        {
            switch (ds)
            {
                case DATASOURCE.ONLINE:
                    return this.m_dbOnline.getOnlineValue(oan, atom);

                case DATASOURCE.LOG:
                    return this.m_dbLog.getData(oan, atom, 0);

                case DATASOURCE.BCL:
                    // For BCL and historical sources the atom is kept only for SIGVALUE objects;
                    // every other object type is looked up under atom 0.
                    return this.m_dbBcl.getData(oan, (this.m_conf.Felms[oan].type == IGSS.ETYPE.SIGVALUE) ? atom : 0, drm);

                case DATASOURCE.HDM_HOUR:
                    return this.m_dbHour.getData(oan, (this.m_conf.Felms[oan].type == IGSS.ETYPE.SIGVALUE) ? atom : 0, drm);

                case DATASOURCE.HDM_DAY:
                    return this.m_dbDay.getData(oan, (this.m_conf.Felms[oan].type == IGSS.ETYPE.SIGVALUE) ? atom : 0, drm);

                case DATASOURCE.HDM_MONTH:
                    return this.m_dbMonth.getData(oan, (this.m_conf.Felms[oan].type == IGSS.ETYPE.SIGVALUE) ? atom : 0, drm);

                case DATASOURCE.FOREIGN:
                case DATASOURCE.FOREIGN_SEC:
                case DATASOURCE.FOREIGN_HOUR:
                case DATASOURCE.FOREIGN_DAY:
                case DATASOURCE.FOREIGN_MONTH:
                case DATASOURCE.FOREIGN_ONLINE:
                    return this.m_dbForeign.getData(oan, atom, drm);
            }

            return null;
        }

        /// <summary>
        /// Subscribed to each handler's onProgress; it advances the dialog by one task step when
        /// execute was given a dialog.
        /// </summary>
        private void dbProgress()
        {
            if(this.m_dlg!=null)
            {
                this.m_dlg.stepTask();
            }
        }
    }
}
