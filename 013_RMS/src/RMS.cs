/*
 * Gathers historical records for requested objects from every configured server and groups them
 * into per-item sets. Callers register items first, then call execute with a time range, then read
 * the results with getData. DB_base runs a loop per server that builds a query through virtual
 * hooks, drains its records into a flat slot array per object, and finally sorts and
 * post-processes every filled set. DB_alarm replaces that loop with two alarm queries per server,
 * one keyed by object and one by alarm number, each feeding its own dictionary.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Office.Interop.Excel;

namespace RMS
{
    /// <summary>
    /// Base store whose query hooks do nothing, so a plain DB_base instance runs no main query and
    /// its sets stay empty.
    /// </summary>
    class DB_base
    {
        /// <summary>
        /// Invoked from the record loops after roughly every hundred records, so a caller can
        /// update a display or abort by throwing progressAbortException.
        /// </summary>
        public delegate void PROGRESS();

        /// <summary>
        /// For each object, an array of m_totItems slots indexed as atom + dr * m_atoms; a slot
        /// stays null until addObjectToQuery registers that atom and dr pair.
        /// </summary>
        protected Dictionary<RMSOBJOAN, RMSdataSet[]> d;

        protected int m_atoms;
        protected int m_drms;
        /// <summary>
        /// Holds one row of m_atoms slots for each dr value from 0 to m_drms inclusive, hence the +
        /// 1.
        /// </summary>
        protected int m_totItems;
        protected RMSconfig m_conf;
        /// <summary>
        /// The org times are captured only on the first execute, while they are still zero; the qry
        /// times are replaced on every call.
        /// </summary>
        protected IGSS.IGSSTIME m_orgStartTime;
        protected IGSS.IGSSTIME m_qryStartTime;
        protected IGSS.IGSSTIME m_orgEndTime;
        protected IGSS.IGSSTIME m_qryEndTime;
        protected DATASOURCE m_source;
        protected IGSS.dbglog m_dbg;
        protected bool m_bPreviousValueNeeded;
        /// <summary>
        /// When true, execute skips the per-slot previous-value queries; DB_alarm's buildQuery sets
        /// it.
        /// </summary>
        protected bool m_bPreviousSuppress;
        /// <summary>
        /// One query round per server configuration; the loop index doubles as the configuration
        /// index passed to the hooks.
        /// </summary>
        protected int m_buildLoopCount;
        /// <summary>
        /// Subtracted from the atom of records belonging to tabular objects before the slot index
        /// is computed.
        /// </summary>
        protected int m_tabOfs;

        public PROGRESS onProgress;
        /// <summary>
        /// Counts slots created, not calls, so registering the same item twice adds one.
        /// </summary>
        public int itemCount;
        /// <summary>
        /// Set only when execute catches a general exception; it is not cleared on a later
        /// successful run.
        /// </summary>
        public string latestExeptionMessage;


        protected DB_base(RMSconfig conf, IGSS.dbglog dbg, DATASOURCE ds, int maxAtoms, int maxDr)
        {
            m_conf = conf;
            m_dbg = dbg;
            m_source = ds;
            d = new Dictionary<RMSOBJOAN, RMSdataSet[]>();
            m_atoms = maxAtoms;
            m_drms = maxDr;
            // Example: 10 atoms and 2 drs give 10 * 3 = 30 slots, and atom 4 with dr 2 lands in
            // slot 24.
            m_totItems = m_atoms * (m_drms + 1);
            itemCount = 0;
            m_bPreviousValueNeeded = false;
            m_bPreviousSuppress = false;
            m_orgStartTime = IGSS.IGSSTIME.zeroIGSSTime();
            m_orgEndTime = IGSS.IGSSTIME.zeroIGSSTime();
            m_buildLoopCount = m_conf.Count;
        }

        public virtual void addObjectToQuery(RMSOBJOAN oan, IGSS.IGSS_ATOMIX atom, IGSS.DR dr, REDUCTION1 red1)
        {
            RMSdataSet[] a;

            if (!d.ContainsKey(oan))
            {
                d.Add(oan, new RMSdataSet[m_totItems]);
            }

            if (d.TryGetValue(oan, out a))
            {
                // A duplicate registration reuses the existing set, but its reduction can still
                // raise the previous-value flag below.
                if (a[(int)atom + (int)dr * m_atoms] == null)
                {
                    a[(int)atom + (int)dr * m_atoms] = new RMSdataSet(m_source, oan, atom, dr, m_conf, m_dbg);
                    itemCount++;
                }

                // These reductions flag the set so that execute issues an extra previous-value
                // query for it; every other reduction leaves the flags unchanged.
                switch (red1)
                {
                    case REDUCTION1.MIN:
                    case REDUCTION1.MAX:
                    case REDUCTION1.DIFF:
                    case REDUCTION1.FIRST:
                    case REDUCTION1.WGTAVG:
                    case REDUCTION1.PREVVAL:
                    case REDUCTION1.CHG:
                    case REDUCTION1.PERIOD:
                    case REDUCTION1.STR_FIRST:
                    case REDUCTION1.MINMAXDEV:
                    case REDUCTION1.INTEGRAL:
                    case REDUCTION1.ENSUREPREVIOUS:
                        a[(int)atom + (int)dr * m_atoms].bPreviousValueNeeded = true;
                        m_bPreviousValueNeeded = true;
                        break;
                    default:
                        break;
                }
            }

        }

        /// <summary>
        /// Returns true after all servers have been queried and processed, and false when any
        /// exception other than an abort escapes. A data-client error on one server is reported and
        /// the loop moves on to the next.
        /// </summary>
        public virtual  bool execute(IGSS.IGSSTIME startTime, IGSS.IGSSTIME endTime)
        {
            int i, j, k, l, m, n, o, p, q, r;
            bool fEx=false, bOk=true;
            IGSS.CGetData c = null;

            m_qryStartTime = startTime;
            m_qryEndTime = endTime;
            if (IGSS.IGSSTIME.isZeroIGSSTime(m_orgStartTime))
                m_orgStartTime = m_qryStartTime;
            if (IGSS.IGSSTIME.isZeroIGSSTime(m_orgEndTime))
                m_orgEndTime = m_qryEndTime;

            try
            {
                for (i = 0; i < m_buildLoopCount; i++)
                {
                    try
                    {
                        // buildQuery returns the number of requests added; at zero no query runs,
                        // but any command object it produced is still disposed below.
                        if (buildQuery(i, ref c) > 0)
                            runDataQuery(i, c);
                        if (c != null)
                        {
                            c.Dispose();
                            c = null;
                        }
                        if (!m_bPreviousSuppress)
                        {
                            // For each server, runs one previous-value query for every flagged
                            // slot of every registered object.
                            foreach (KeyValuePair<RMSOBJOAN, RMSdataSet[]> pair in d)
                            {
                                for (j = 0; j < m_drms + 1; j++)
                                {
                                    for (k = 0; k < m_atoms; k++)
                                    {
                                        l = k + j * m_atoms;
                                        if (pair.Value[l] != null && pair.Value[l].bPreviousValueNeeded)
                                        {
                                            buildPrevValQuery(i, ref c, pair.Key, k, j);
                                            runDataQuery(i, c);
                                            if (c != null)
                                            {
                                                c.Dispose();
                                                c = null;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (IGSS.dataClientExeption dce)
                    {
                        Utilities.reportConDataServerExeption(
                            String.Format(Properties.Resources.IDS_ERR_FETCHDATA, getDataSourceName(), m_conf[i].getServer()),
                            dce, m_dbg);
                    }
                    finally
                    {
                        if (c != null)
                        {
                            c.Dispose();
                            c = null;
                        }
                    }
                }
                // Runs only after every server has been read, so each set holds records from all
                // servers and is sorted before postProcess sees it.
                foreach (KeyValuePair<RMSOBJOAN, RMSdataSet[]> pair in d)
                {
                    for (m = 0; m < m_drms + 1; m++)
                    {
                        for (n = 0; n < m_atoms; n++)
                        {
                            o = n + m * m_atoms;
                            if (pair.Value[o] != null)
                            {
                                pair.Value[o].sort();
                                postProcess(pair.Key, ref pair.Value[o]);
                            }
                        }
                    }
                }

                return bOk;
            }
            catch (progressAbortException pe)
            {
               // Rethrown rather than logged, so a progress abort cancels the whole run for the
               // caller.
               throw(pe);
            }
            catch (Exception e)
            {
                m_dbg.logException(0, e, "DB_base.execute DataSource {0}", m_source);
                latestExeptionMessage = e.Message;
            }
            finally
            {
                // Catches a command left over when an exception leaves the loop between its
                // creation and the inner disposal.
                if (c != null)
                    c.Dispose();
            }
            return fEx;
        }



        protected virtual String getDataSourceName()
        {
            return Properties.Resources.IDS_SRCNAME_NEUTRAL;
        }


        /// <summary>
        /// No-op hook, called once per filled slot after sorting; ref lets an override replace the
        /// set in the array.
        /// </summary>
        public virtual void postProcess(RMSOBJOAN oan, ref RMSdataSet ds)
        {
        }

        protected virtual int buildQuery(int confIdx, ref IGSS.CGetData cmd)
        { return 0; }

        protected virtual void buildPrevValQuery(int confIdx, ref IGSS.CGetData cmd, RMSOBJOAN oan, int atom, int red)
        { }
        protected virtual void buildNextValQuery(int confIdx, ref IGSS.CGetData cmd, RMSOBJOAN oan, int atom, int red)
        { }


        /// <summary>
        /// Returning null ends runDataQuery's loop on its first call; the out values are only
        /// placeholders.
        /// </summary>
        protected virtual RMSdataRecord retrieveDataRecord(int confId, IGSS.CGetData getData, out RMSOBJOAN oan, out IGSS.IGSS_ATOMIX atom, out IGSS.DR drm)
        {
            oan = RMSOBJOAN.GetEmpty();
            atom = (IGSS.IGSS_ATOMIX)(-1);
            drm = 0;

            return null;
        }

        /// <summary>
        /// Runs the command and routes each returned record to its slot until retrieveDataRecord
        /// yields null.
        /// </summary>
        protected virtual void runDataQuery(int confId, IGSS.CGetData cmd)
        {
            RMSdataRecord ds;
            RMSOBJOAN oan;
            IGSS.IGSS_ATOMIX atom;
            IGSS.DR drm;
            int processedRecords = 0;

            cmd.queryData();
            while ( (ds = retrieveDataRecord(confId, cmd, out oan, out atom, out drm)) != null)
            {
                if (m_conf.Felms[oan].type == IGSS.ELM_TYPE.TABULAR)
                    atom -= m_tabOfs;
                // The record's object must have been registered and its slot created; otherwise
                // the dictionary lookup or the null slot throws.
                d[oan][(int)atom + (int)drm * m_atoms].addRecord(ds);

                // Post-increment compares the old count, so the first callback fires on the 102nd
                // record (count 101 > 100) and then after every further 102; without a callback
                // the counter simply keeps growing.
                if (processedRecords++ > 100 && onProgress != null)
                {
                    processedRecords = 0;
                    onProgress();
                }
            }
        }



        /// <summary>
        /// Uses the same slot formula as addObjectToQuery; an unknown object throws
        /// KeyNotFoundException and an unregistered slot returns null.
        /// </summary>
        public RMSdataSet getData(RMSOBJOAN oan, IGSS.IGSS_ATOMIX atom, IGSS.DR drm)
        {
            int idx = (int)atom + (int)drm * m_atoms;

            return d[oan][idx];
        }
    }


    // ALARM
    class DB_alarm : DB_base
    {
        /// <summary>
        /// Written by buildQuery and read by retrieveDataRecord to tag each record with its server,
        /// so a query must be built before its records are read.
        /// </summary>
        private int m_confIdx;
        Dictionary<RMSOBJOAN, RMSalarmSet> m_data;
        Dictionary<RMSALMNO, RMSalarmSet> m_almnos;

        /// <summary>
        /// Zero atoms and drs leave the base slot arrays empty; alarm results live only in the two
        /// dictionaries below.
        /// </summary>
        public DB_alarm(RMSconfig conf, IGSS.dbglog dbg)
            : 
            base(conf, dbg, DATASOURCE.ELM_ALARM, 0, 0)
        {
            m_data = new Dictionary<RMSOBJOAN, RMSalarmSet>();
            m_almnos = new Dictionary<RMSALMNO, RMSalarmSet>();
        }

        /// <summary>
        /// Ignores atom, dr and reduction: each object gets exactly one alarm set, whatever is
        /// asked for.
        /// </summary>
        public override void addObjectToQuery(RMSOBJOAN oan, IGSS.IGSS_ATOMIX atom, IGSS.DR dr, REDUCTION1 red1)
        {
            if (!m_data.ContainsKey(oan))
                m_data.Add(oan, new RMSalarmSet(m_source, m_conf, oan.serverID, m_dbg));
        }

        public void addAlmnoToQuery(RMSALMNO almno)
        {
            if (!m_almnos.ContainsKey(almno))
                m_almnos.Add(almno, new RMSalarmSet(m_source, m_conf, almno.serverID, m_dbg));
        }

        /// <summary>
        /// An overload rather than an override, reached only from DB_alarm.execute. Adds one
        /// request per registered key on the given server and always hands back the alarm command,
        /// so the caller disposes it even when the count is zero.
        /// </summary>
        protected Int32 buildQuery(Int32 confIdx, ref IGSS.CGetData cmd, bool almNoBased)
        {
            IGSS.Config conf = m_conf[confIdx];
            IGSS.CGetAlmData q = conf.getAlmDataSource();
            Int32 reqCount = 0; 

            m_confIdx = confIdx;
            cmd = q;

            if (almNoBased)
            {
                foreach (KeyValuePair<RMSALMNO, RMSalarmSet> pair in m_almnos)
                {
                    if (pair.Key.serverID == confIdx)
                    {
                        q.addRequest(IGSS.IGSSOBJOAN.GetEmpty(), pair.Key.almno);
                        reqCount++;
                    }
                }
            }
            else
            {
                foreach (KeyValuePair<RMSOBJOAN, RMSalarmSet> pair in m_data)
                {
                    if (pair.Key.serverID == confIdx)
                    {
                        q.addRequest(pair.Key.oan, IGSS.IGSSALMNO.UNDEFINED);
                        reqCount++;
                    }
                }
            }

            q.setInterval(m_qryStartTime, m_qryEndTime, 0);
            // Sets the flag that the base execute reads to skip previous-value queries.
            m_bPreviousSuppress = true;
            return reqCount;
        }

        public override bool execute(IGSS.IGSSTIME startTime, IGSS.IGSSTIME endTime)
        {
            int i;
            bool fEx = false, bOk = true;
            IGSS.CGetData c = null;

            m_qryStartTime = startTime;
            m_qryEndTime = endTime;

            if (IGSS.IGSSTIME.isZeroIGSSTime(m_orgStartTime))
                m_orgStartTime = m_qryStartTime;
            if (IGSS.IGSSTIME.isZeroIGSSTime(m_orgEndTime))
                m_orgEndTime = m_qryEndTime;

            try
            {
                for (i = 0; i < m_buildLoopCount; i++)
                {
                    try
                    {
                        // The object-keyed pass runs first and its command is disposed before the
                        // alarm-number pass builds a new one.
                        if (buildQuery(i, ref c, false) > 0)
                            runDataQuery(i, c, false);
                        if (c != null)
                        {
                            c.Dispose();
                            c = null;
                        }
                        if (buildQuery(i, ref c, true) > 0)
                            runDataQuery(i, c, true);
                    }
                    catch (IGSS.dataClientExeption dce)
                    {
                        Utilities.reportConDataServerExeption(
                            String.Format(Properties.Resources.IDS_ERR_FETCHALARM, m_conf[i].getServer()),
                            dce, m_dbg);
                    }
                    finally
                    {
                        if (c != null)
                        {
                            c.Dispose();
                            c = null;
                        }
                    }
                }
                // Sorting waits until every server has been read, so records from all servers end
                // up in order.
                foreach (KeyValuePair<RMSOBJOAN, RMSalarmSet> pair in m_data)
                {
                    pair.Value.sort();
                }
                foreach (KeyValuePair<RMSALMNO, RMSalarmSet> pair in m_almnos)
                {
                    pair.Value.sort();
                }
                return bOk;
            }
            catch (progressAbortException pe)
            {
                throw (pe);
            }
            catch (Exception e)
            {
                m_dbg.logException(0, e, "DB_alarm.execute DataSource {0}", m_source);
                latestExeptionMessage = e.Message;
            }
            finally
            {
                if (c != null)
                    c.Dispose();
            }
            return fEx;
        }


        /// <summary>
        /// Records whose key was never registered are dropped without error.
        /// </summary>
        protected void runDataQuery(Int32 confId, IGSS.CGetData cmd, bool almNoBased)
        {
            RMSalarmRecord ds;
            RMSOBJOAN oan;
            RMSALMNO  almno;
            int processedRecords = 0;

            cmd.queryData();
            while ((ds = retrieveDataRecord(confId, cmd, out oan, out almno)) != null)
            {
                RMSalarmSet s;

                if (almNoBased)
                {
                    if (m_almnos.TryGetValue(almno, out s))
                        s.addRecord(ds);
                }
                else
                {
                    if (m_data.TryGetValue(oan, out s))
                        s.addRecord(ds);
                }

                if (processedRecords++ > 100 && onProgress != null)
                {
                    processedRecords = 0;
                    onProgress();
                }
            }
        }

        protected RMSalarmRecord retrieveDataRecord(int confId, IGSS.CGetData getData, out RMSOBJOAN oan, out RMSALMNO almno)
        {
            // Assumes the command came from buildQuery, which always assigns an alarm data source.
            IGSS.CGetAlmData ad = (IGSS.CGetAlmData)getData;
            IGSS.ALREC alarmData;
            RMSalarmRecord ret = null;

            // Retrieve data from database
            alarmData = ad.getCurAlmRec();

            if (alarmData != null)
            {
                // Uses m_confIdx from the last buildQuery rather than the confId argument.
                ret = new RMSalarmRecord(new RMSALREC(alarmData, m_conf[m_confIdx]));
                oan = new RMSOBJOAN (RMSconfig.getServerType (m_confIdx), m_confIdx, alarmData.oan);
                almno = new RMSALMNO(m_confIdx, alarmData.alno);
            }
            else
            {
                // The empty keys accompany a null result, which ends the caller's loop.
                oan = RMSOBJOAN.GetEmpty();
                almno = RMSALMNO.GetEmpty();
            }
            return ret;
        }

        /// <summary>
        /// Throws KeyNotFoundException for an object that was never registered; the overload below
        /// behaves the same for alarm numbers.
        /// </summary>
        public RMSalarmSet getData(RMSOBJOAN oan)
        {
            return m_data[oan];
        }

        public RMSalarmSet getData(RMSALMNO almno)
        {
            return m_almnos[almno];
        }
    }
}
