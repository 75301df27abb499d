/*
 * Gathers the latest values for a set of requested objects and atoms and keeps them for lookup.
 * addObjectToQuery registers each object and atom slot, execute fetches the values, and
 * getOnlineValue returns the filled data set. IGSS objects are batched into one online collector
 * per server, while external SQL sources are queried one by one under the foreign-source column
 * rules. Server errors are gathered and reported once per server after all fetching is done.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using IGSS;
using DATA_SOURCE = System.Data.OleDb;


namespace RMS {
    public class DB_online {
        RMSconfig m_conf;
        IGSS.dbglog m_dbg;
        /// <summary>
        /// Maps each requested object to ten atom slots; a null slot means that atom was not
        /// requested.
        /// </summary>
        Dictionary<RMSOBJOAN, RMSdataSet[]> m_reqVal;
        internal DB_base.PROGRESS onProgress;
        public DB_online(RMSconfig conf, dbglog dbg) {
            m_conf = conf;
            m_dbg = dbg;
            m_reqVal = new Dictionary<RMSOBJOAN, RMSdataSet[]>();
        }
        /// <summary>
        /// Calling again for the same object and atom keeps the existing data set. The atom's
        /// integer value must be below 10.
        /// </summary>
        public void addObjectToQuery(RMSOBJOAN oan, IGSS_ATOMIX atom) {
            RMSdataSet[] dataRows;
            if (!m_reqVal.TryGetValue(oan, out dataRows)) {
                dataRows = new RMSdataSet[10];
                m_reqVal.Add(oan, dataRows);
            }
            if (dataRows[(int)atom] == null) {
                dataRows[(int)atom] = new RMSdataSet(DATASOURCE.ONLINE, m_dbg);
            }
        }
        public int itemCount {
            get {
                int itemcount = 0;
                foreach (KeyValuePair<RMSOBJOAN, RMSdataSet[]> obj in m_reqVal) {
                    for (int atom = 0; atom < 10; atom++) {
                        if (obj.Value[atom] != null) {
                            itemcount++;
                        }
                    }
                }
                return itemcount;
            }
        }
        /// <summary>
        /// Returns true in every case; failures are logged or shown instead.
        /// </summary>
        public bool execute() {
            Dictionary<int, CGetOnlData> onlCollectors = new Dictionary<int, CGetOnlData>();
            Dictionary<int, dataClientExeption> dexList = new Dictionary<int, dataClientExeption>();
            int cntForeignErrors = 0;
            foreach (KeyValuePair<RMSOBJOAN, RMSdataSet[]> obj in m_reqVal) {
                switch (obj.Key.serverType) {
                    case RMSSERVERTYPE.IGSS_LOCAL:
                    case RMSSERVERTYPE.IGSS_FOREIGN:
                        CGetOnlData ad;
                        int serverID = obj.Key.serverID;
                        // The first object of a server creates that server's collector. A failed
                        // creation is stored as null, so later objects of the same server skip it
                        // without retrying, and only the first exception per server is kept.
                        if (!onlCollectors.TryGetValue(serverID, out ad)) {
                            try {
                                ad = m_conf[serverID].getOnlDataSource();
                            } catch (dataClientExeption dex) {
                                ad = null;
                                if (!dexList.ContainsKey(serverID)) {
                                    dexList.Add(serverID, dex);
                                }
                            }
                            onlCollectors.Add(serverID, ad);
                        }
                        if (ad != null) {
                            for (int i = 0; i < 10; i++) {
                                if (obj.Value[i] != null) {
                                    ad.addRequest(obj.Key.oan, (IGSS_ATOMIX)i);
                                }
                            }
                        }
                        break;
                    // Foreign sources keep their value in slot 0 only.
                    case RMSSERVERTYPE.SQL_FOREIGN:
                        if (!getForeignValue(obj.Value[0], obj.Key)) {
                            cntForeignErrors++;
                        }
                        break;
                }
            }
            foreach (KeyValuePair<int, CGetOnlData> coll in onlCollectors) {
                if (coll.Value != null) {
                    CGetOnlData ad = (CGetOnlData)coll.Value;
                    try {
                        ad.queryData();
                        // Reads the collector's results until it returns null, and drops results
                        // for objects that were not requested.
                        CGetOnlData.ONLINEVAL orec = coll.Value.getCurOnlRec();
                        while (orec != null) {
                            RMSdataSet ds = null;
                            // Server ID 0 maps to the local server type. The server ID in the key
                            // is the collector's server ID, so the lookup matches the requests
                            // stored for that server.
                            RMSOBJOAN qoan = new RMSOBJOAN(coll.Key == 0 ? RMSSERVERTYPE.IGSS_LOCAL : RMSSERVERTYPE.IGSS_FOREIGN, coll.Key, orec.oan);
                            RMSdataSet[] datarows;
                            if (m_reqVal.TryGetValue(qoan, out datarows)) {
                                ds = datarows[(int)orec.atom];
                                // The object's configured type decides whether the string part or
                                // the numeric part of the result is stored.
                                if (m_conf.Felms[qoan].type == IGSS.ETYPE.STRING) {
                                    ds.addRecord(new RMSdataRecord(orec.time, orec.sval, orec.quality));
                                } else {
                                    ds.addRecord(new RMSdataRecord(orec.time, orec.val, orec.quality));
                                }
                            }
                            orec = coll.Value.getCurOnlRec();
                        }
                    } catch (dataClientExeption dex) {
                        if (!dexList.ContainsKey(coll.Key)) {
                            dexList.Add(coll.Key, dex);
                        }
                    } finally {
                        // The collector is disposed even when its query fails.
                        coll.Value.Dispose();
                    }
                }
            }
            foreach (KeyValuePair<int, dataClientExeption> de in dexList) {
                Utilities.reportConDataServerExeption(String.Format(RMS.Properties.Resources.IDS_ERR_FETCHLOG, m_conf[de.Key].getServer()), de.Value, m_dbg);
            }
            if (cntForeignErrors > 0) {
                // One message covers all failed foreign sources; the details are in the debug log.
                MessageBox.Show(RMS.Properties.Resources.IDS_ERR_FOREIGNDATA, RMS.Properties.Resources.IDS_CAPTION_RMS);
            }
            return true;
        }
        /// <summary>
        /// Returns null when the object was never requested or its atom slot holds nothing, but
        /// logs only the first case.
        /// </summary>
        public RMSdataSet getOnlineValue(RMSOBJOAN oan, IGSS_ATOMIX atom) {
            RMSdataSet[] datarows;
            RMSdataSet ds = null;
            if (m_reqVal.TryGetValue(oan, out datarows)) {
                ds = datarows[(int)atom];
            } else {
                m_dbg.logEvent(SEVERITY.SEV_ERR, 0, "DB_online.getOnlineValue: No match on oan {0}", oan);
            }
            return ds;
        }
        /// <summary>
        /// Runs the source's query as written, with no macro substitution or time parameters, and
        /// adds a record for the first row only. Column 0 is read as the timestamp and column 2 as
        /// quality. Any exception is logged with the source name and gives a false result, and the
        /// connection is closed either way.
        /// </summary>
        bool getForeignValue(RMSdataSet rds, RMSOBJOAN oan) {
            bool bretval = true;
            string sldsid = ForeignDataSource.idFromConfIndex((int)oan.oan);
            ForeignDataSource foreignDS = Globals.ThisWorkbook.reportSources.srcList[sldsid];
            DATA_SOURCE.OleDbConnection conn = new DATA_SOURCE.OleDbConnection(foreignDS.conStr);
            DATA_SOURCE.OleDbCommand cmd = new DATA_SOURCE.OleDbCommand();
            DATA_SOURCE.OleDbDataReader rd = null;
            try {
                conn.Open();
                cmd.Connection = conn;
                cmd.CommandText = foreignDS.query;
                rd = cmd.ExecuteReader();
                if (rd.Read()) {
                    bool inclQ;
                    Type valType;
                    DB_foreign.checkFields(foreignDS, rd, out inclQ, out valType);
                    IGSSTIME dt = (IGSSTIME)rd.GetDateTime(0);
                    IGSSQUALITY q = inclQ ? (IGSSQUALITY)rd.GetInt32(2) : IGSSQUALITY.qualGOOD;
                    if (!foreignDS.isUTC) {
                        IGSSTIME.AddUtcOffset(ref dt, false);
                    }
                    RMSdataRecord rec = DB_foreign.extractValue(foreignDS, rd, valType, dt, q);
                    rds.addRecord(rec);
                }
            } catch (Exception ex) {
                m_dbg.logException(0, ex, "DB_online, getForeignValue: {0} ", foreignDS.name);
                bretval = false;
            } finally {
                if (rd != null && !rd.IsClosed) {
                    rd.Close();
                    rd.Dispose();
                }
                if (conn != null) {
                    conn.Close();
                    conn.Dispose();
                }
            }
            return bretval;
        }
    }
}
