/*
 * Fetches historical values from external SQL sources through ODBC or OLE DB and fills the same
 * data sets that the other readers fill. Each build method looks up the configured source for
 * every entry in d and rewrites its query's @INTIMEINTERVAL macro into a time condition. It then
 * puts the time bounds into a new m_cmd as positional parameters and hands it to runQuery, which
 * reads the rows into d. execute saves the requested window first, so postProcess can trim each
 * data set back to it and, for periodic sources, fill empty slots with invalid records.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.Odbc;
using System.Data.OleDb;
using IGSS;


namespace RMS {
    class DB_foreign : DB_base {
        DbCommand m_cmd;
        defSheet_sources m_foreignSources;

        /// <summary>
        /// Source definitions come from the loaded workbook when there is one and from the report
        /// generator's shared list otherwise, so the same reader works in both settings.
        /// </summary>
        public DB_foreign(RMSconfig conf, DATASOURCE ds, dbglog dbg)
            : base(conf, dbg, ds, 1, 0) {
            if (Globals.ThisWorkbook == null) {
                m_foreignSources = RMSreportGen.foreignSources;
            } else {
                m_foreignSources = Globals.ThisWorkbook.reportSources;
            }
            m_buildLoopCount = 1;
        }

        string substMacro(ForeignDataSource ds, string subst, bool addTopOrder) {
            string query = ds.query.Trim();
            string orgQuery = query.ToUpper();
            string intervalKey = "@INTIMEINTERVAL(";
            // The position is searched in the upper-cased copy but applied to the original text,
            // so the column name keeps its own case.
            int kidx = orgQuery.IndexOf(intervalKey);
            if (kidx >= 0) {
                int endidx = query.IndexOf(")", kidx);
                string stmpval = query.Substring(kidx + intervalKey.Length, endidx - kidx - intervalKey.Length);
                query = query.Substring(0, kidx) + String.Format(subst, stmpval) + query.Substring(endidx + 1);
                if (addTopOrder) {
                    // The check uses the original query, and the first seven characters, "SELECT
                    // ", are then cut from the rewritten one so that "SELECT TOP(1) " takes their
                    // place.
                    if (orgQuery.StartsWith("SELECT ")) {
                        query = "SELECT TOP(1) " + query.Substring(7) + String.Format(" ORDER BY {0} ", stmpval);
                    } else {
                        throw new Exception(String.Format(RMS.Properties.Resources.IDS_ERR_FRG_NOSELECT, ds.name));
                    }
                }
            }
            return query;
        }

        /// <summary>
        /// Runs one range query per entry in d and always returns 1. The placeholders are
        /// positional, so the start parameter must be added before the end parameter to match their
        /// order in the substituted condition.
        /// </summary>
        protected override int buildQuery(int confIdx, ref CGetData cmd) {
            foreach (KeyValuePair<RMSOBJOAN, RMSdataSet[]> obj in d) {
                string foreignID = ForeignDataSource.idFromConfIndex((int)obj.Key.oan);
                ForeignDataSource ds = m_foreignSources.srcList[foreignID];
                string query = substMacro(ds, "({0}>=? AND {0}<?)", false);
                IGSSTIME startTime = m_qryStartTime;
                IGSSTIME endTime = m_qryEndTime;
                // Sources that store local time get the bounds shifted by the UTC offset here, and
                // runQuery shifts the timestamps it reads back the other way.
                if (!ds.isUTC) {
                    startTime = startTime.AddUtcOffset(true);
                    endTime = endTime.AddUtcOffset(true);
                }
                // Moves the start back one source period so the sample just before the window is
                // also fetched. The flag is then cleared so this happens only once per data set.
                // FOREIGN and FOREIGN_ONLINE keep the start unchanged.
                if (m_bPreviousValueNeeded && obj.Value[0].bPreviousValueNeeded) {
                    switch (ds.dataSource) {
                        case DATASOURCE.FOREIGN_SEC:
                            IGSSTIME.addIGSSTimeSec(ref startTime, -ds.period);
                            break;
                        case DATASOURCE.FOREIGN_HOUR:
                            IGSSTIME.addIGSSTimeHour(ref startTime, -ds.period);
                            break;
                        case DATASOURCE.FOREIGN_DAY:
                            IGSSTIME.addIGSSTimeDay(ref startTime, -ds.period);
                            break;
                        case DATASOURCE.FOREIGN_MONTH:
                            IGSSTIME.addIGSSTimeMonth(ref startTime, -ds.period);
                            break;
                        case DATASOURCE.FOREIGN:
                            break;
                        case DATASOURCE.FOREIGN_ONLINE:
                            break;
                    }
                    obj.Value[0].bPreviousValueNeeded = false;
                }
                if (ds.isMSDASQL()) {
                    m_cmd = new OdbcCommand();
                    m_cmd.Parameters.Add(new OdbcParameter("@startTime", (DateTime)startTime));
                    m_cmd.Parameters.Add(new OdbcParameter("@endTime", (DateTime)endTime));
                } else {
                    m_cmd = new OleDbCommand();
                    m_cmd.Parameters.Add(new OleDbParameter("@startTime", (DateTime)startTime));
                    m_cmd.Parameters.Add(new OleDbParameter("@endTime", (DateTime)endTime));
                }
                runQuery(ds, query);
            }
            return 1;
        }

        /// <summary>
        /// Fetches, for each entry in d, the newest row before the query start. The condition keeps
        /// only earlier rows, TOP(1) limits the result to one row, and the appended DESC makes the
        /// added ORDER BY newest first. The oan, atom and red arguments are not used to pick the
        /// entry.
        /// </summary>
        protected override void buildPrevValQuery(int confIdx, ref CGetData cmd, RMSOBJOAN oan, int atom, int red) {
            foreach (KeyValuePair<RMSOBJOAN, RMSdataSet[]> obj in d) {
                string foreignID = ForeignDataSource.idFromConfIndex((int)obj.Key.oan);
                ForeignDataSource ds = m_foreignSources.srcList[foreignID];
                string query = substMacro(ds, "({0}<?)", true) + "DESC";
                IGSSTIME startTime = m_qryStartTime;
                if (!ds.isUTC) {
                    startTime = startTime.AddUtcOffset(true);
                }
                if (ds.isMSDASQL()) {
                    m_cmd = new OdbcCommand();
                    m_cmd.Parameters.Add(new OdbcParameter("@startTime", (DateTime)startTime));
                } else {
                    m_cmd = new OleDbCommand();
                    m_cmd.Parameters.Add(new OleDbParameter("@startTime", (DateTime)startTime));
                }
                runQuery(ds, query);
            }
        }

        /// <summary>
        /// Mirrors buildPrevValQuery: with the default ascending order, TOP(1) yields the first row
        /// after the query end.
        /// </summary>
        protected override void buildNextValQuery(int confIdx, ref CGetData cmd, RMSOBJOAN oan, int atom, int red) {
            foreach (KeyValuePair<RMSOBJOAN, RMSdataSet[]> obj in d) {
                string foreignID = ForeignDataSource.idFromConfIndex((int)obj.Key.oan);
                ForeignDataSource ds = m_foreignSources.srcList[foreignID];
                string query = substMacro(ds, "({0}>?)", true);
                IGSSTIME endTime = m_qryEndTime;
                if (!ds.isUTC) {
                    endTime = endTime.AddUtcOffset(true);
                }
                if (ds.isMSDASQL()) {
                    m_cmd = new OdbcCommand();
                    m_cmd.Parameters.Add(new OdbcParameter("@endTime", (DateTime)endTime));
                } else {
                    m_cmd = new OleDbCommand();
                    m_cmd.Parameters.Add(new OleDbParameter("@endTime", (DateTime)endTime));
                }
                runQuery(ds, query);
            }
        }

        /// <summary>
        /// Stays empty because the build methods above already run each query through runQuery.
        /// </summary>
        protected override void runDataQuery(int confId, CGetData cmd) {
        }

        /// <summary>
        /// Opens a new connection for this one query and executes m_cmd as the caller prepared it.
        /// Every row becomes a record in the data set of the source's own OAN in d, and that entry
        /// must already exist or the indexer throws. The reader and the connection are closed in
        /// finally, also when reading throws.
        /// </summary>
        void runQuery(ForeignDataSource ds, string qry) {

            int counter = 0;
            DbConnection con = null;
            DbDataReader rdr = null;
            try {
                if (onProgress != null) {
                    onProgress();
                }
                if (ds.isMSDASQL()) {
                    con = new OdbcConnection(ds.ODBCconStr());
                } else {
                    con = new OleDbConnection(ds.conStr);
                }
                con.Open();
                m_cmd.Connection = con;
                m_cmd.CommandText = qry;
                rdr = m_cmd.ExecuteReader();
                if (rdr.Read()) {
                    bool inclQ;
                    Type valType;
                    // The column layout is checked once, on the first row, and its result is used
                    // for every row.
                    checkFields(ds, rdr, out inclQ, out valType);
                    do {
                        // Without a timestamp column, each row is stamped with the time from
                        // IGSSTIME.ltime.
                        IGSSTIME dt = ds.noTimeStamp ? IGSSTIME.ltime() : (IGSSTIME)rdr.GetDateTime(0);
                        // Rows without a quality column are given GOOD quality.
                        IGSSQUALITY q = inclQ ? (IGSSQUALITY)rdr.GetInt32(ds.noTimeStamp ? 1 : 2) : IGSSQUALITY.qualGOOD;
                        if (!ds.isUTC) {
                            IGSSTIME.AddUtcOffset(ref dt, false);
                        }
                        RMSdataRecord rec = extractValue(ds, rdr, valType, dt, q);
                        RMSOBJOAN newOan = new RMSOBJOAN(RMSSERVERTYPE.SQL_FOREIGN, 0, (IGSSOBJOAN)ForeignDataSource.confIndexFromID(ds.srcID));
                        d[newOan][0].addRecord(rec);
                        // The counter is tested before it is incremented, so the callback fires
                        // when it has reached 101: on the 102nd row, and then after every further
                        // 102 rows.
                        if (counter++ > 100 && onProgress != null) {
                            counter = 0;
                            onProgress();
                        }
                    } while (rdr.Read());
                }
            } finally {
                if (rdr != null && !rdr.IsClosed) {
                    rdr.Close();
                    rdr.Dispose();
                }
                if (con != null) {
                    con.Close();
                    con.Dispose();
                }
            }
        }

        /// <summary>
        /// Reads the value column, index 1 after a timestamp or 0 without one, and builds a record.
        /// A database null becomes an empty string or NaN, so the row is still recorded. A column
        /// type that does not match the source's field type throws, with the source's name in the
        /// message.
        /// </summary>
        public static RMSdataRecord extractValue(ForeignDataSource ds, DbDataReader rdr, Type valType, IGSSTIME dt, IGSSQUALITY q) {
            RMSdataRecord rec;
            int colIdx = ds.noTimeStamp ? 0 : 1;
            if (ds.fieldType == ETYPE.STRING) {
                string sval = "";
                if (!rdr.IsDBNull(colIdx)) {
                    if (valType == typeof(string)) {
                        sval = rdr.GetString(colIdx);
                    } else {
                        throw (new Exception(String.Format(RMS.Properties.Resources.IDS_ERR_FRG_STRVALTYPE, ds.name, valType)));
                    }
                }
                rec = new RMSdataRecord(dt, sval, q);
            } else {
                IGSSANAVAL val = IGSSANAVAL.NaN;
                if (!rdr.IsDBNull(colIdx)) {
                    if (valType == typeof(double)) {
                        val = rdr.GetDouble(colIdx);
                    } else if (valType == typeof(float)) {
                        val = rdr.GetFloat(colIdx);
                    } else if (valType == typeof(int)) {
                        val = rdr.GetInt32(colIdx);
                    } else if (valType == typeof(short)) {
                        val = rdr.GetInt16(colIdx);
                    } else if (valType == typeof(byte)) {
                        val = rdr.GetByte(colIdx);
                    } else if (valType == typeof(bool)) {
                        // A true boolean is stored as 1 and a false one as 0.
                        val = rdr.GetBoolean(colIdx) ? 1 : 0;
                    } else
                        throw (new Exception(String.Format(RMS.Properties.Resources.IDS_ERR_FRG_NUMVALTYPE, ds.name, valType)));
                }
                rec = new RMSdataRecord(dt, val, q);
            }
            return rec;
        }

        /// <summary>
        /// Accepts exactly one value column plus an optional int quality column, after the optional
        /// timestamp. With a timestamp, 2 fields mean time and value and 3 fields add quality; any
        /// other count throws. valType is the value column's type, which extractValue uses.
        /// </summary>
        public static void checkFields(ForeignDataSource ds, DbDataReader rdr, out bool inclQ, out Type valType) {
            int offs = ds.noTimeStamp ? 0 : 1;
            if (rdr.FieldCount == offs + 1) {
                inclQ = false;
            } else if (rdr.FieldCount == offs + 2) {
                inclQ = true;
                if (rdr.GetFieldType(offs + 1) != typeof(int)) {
                    throw (new Exception(String.Format(RMS.Properties.Resources.IDS_ERR_FRG_QUALTYPE, ds.name)));
                }
            } else {
                throw (new Exception(String.Format(RMS.Properties.Resources.IDS_ERR_FRG_FIELDCOUNT, ds.name, rdr.FieldCount)));
            }
            if (!ds.noTimeStamp && (rdr.GetFieldType(0) != typeof(DateTime))) {
                throw (new Exception(String.Format(RMS.Properties.Resources.IDS_ERR_FRG_DATETYPE, ds.name)));
            }
            valType = rdr.GetFieldType(offs);
        }

        /// <summary>
        /// Saves the requested window before the base class runs, because postProcess trims to
        /// these saved times.
        /// </summary>
        public override bool execute(IGSSTIME startTime, IGSSTIME endTime) {
            IGSSTIME qryST = startTime;
            IGSSTIME qryET = endTime;
            m_orgStartTime = startTime;
            m_orgEndTime = endTime;
            return base.execute(qryST, qryET);
        }

        /// <summary>
        /// Trims a data set to the saved window and, for periodic sources, makes sure every period
        /// slot has a record.
        /// </summary>
        public override void postProcess(RMSOBJOAN oan, ref RMSdataSet ds) {
            for (int i = 0; i < ds.data.Count; i++) {
                if (ds.data[i].time >= m_orgStartTime) {
                    // Removing only the first i-1 records keeps the last one before the window
                    // start as a previous value. When i is 0 or 1, nothing is removed.
                    if (i > 1) {
                        ds.data.RemoveRange(0, i - 1);
                    }
                    break;
                }
            }
            for (int i = ds.data.Count - 1; i >= 0; i--) {
                if (ds.data[i].time <= m_orgEndTime) {
                    if (i + 1 < ds.data.Count) {
                        ds.data.RemoveRange(i + 1, ds.data.Count - i - 1);
                    }
                    break;
                }
            }
            // Walks a grid from the query start to the query end in steps of the source period. At
            // each grid time that has no record with exactly that time, it adds a NaN record with
            // INVALID quality. For example, with a one-hour period and records at 00:00 and 02:00,
            // a record at 01:00 is added.
            if (m_source != DATASOURCE.FOREIGN && m_source != DATASOURCE.FOREIGN_ONLINE) {
                IGSSTIME start = m_qryStartTime;
                // The count is taken before any records are added, and added records go to the
                // end, so they are never scanned as existing data. The sort afterwards puts them
                // in time order.
                int dataCnt = ds.data.Count;
                int listIdx = 0;
                bool bChanged = false;
                string sforeignid = ForeignDataSource.idFromConfIndex((int)oan.oan);
                ForeignDataSource foreignDS = m_foreignSources.srcList[sforeignid];
                int sinterval = foreignDS.period;
                while (IGSSTIME.CompareIGSSTime(start, m_qryEndTime) < 0) {
                    while (listIdx < dataCnt && IGSSTIME.CompareIGSSTime(ds.data[listIdx].time, start) < 0) {
                        listIdx++;
                    }
                    if ((listIdx >= dataCnt) || (IGSSTIME.CompareIGSSTime(ds.data[listIdx].time, start) > 0)) {
                        ds.data.Add(new RMSdataRecord(start, IGSSANAVAL.NaN, IGSSQUALITY.INVALID));
                        bChanged = true;
                    }
                    switch (m_source) {
                        case DATASOURCE.FOREIGN_SEC:
                            IGSSTIME.addIGSSTimeSec(ref start, sinterval);
                            break;
                        case DATASOURCE.FOREIGN_HOUR:
                            IGSSTIME.addIGSSTimeHour(ref start, sinterval);
                            break;
                        case DATASOURCE.FOREIGN_DAY:
                            IGSSTIME.addIGSSTimeDay(ref start, sinterval);
                            break;
                        case DATASOURCE.FOREIGN_MONTH:
                            IGSSTIME.addIGSSTimeMonth(ref start, sinterval);
                            break;
                    }
                }
                if (bChanged) {
                    ds.sort();
                }
            }
        }
    }
}
