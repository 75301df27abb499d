/*
 * Builds BCL data requests for one configured server and turns the returned records back into data
 * records keyed by object, atom and data mode. buildQuery walks the shared request map d, adds one
 * request for each filled slot that belongs to the server, and sets the query interval.
 * retrieveDataRecord then unpacks the source's current record. Both methods work on the same
 * CGetData object, which buildQuery hands out through cmd, so buildQuery must run before records
 * are read.
 */
using IGSS;
using RMS.Properties;

namespace RMS
{
    class DB_bcl: DB_base
    {
        private int m_confIdx;

        public DB_bcl( RMSconfig conf, dbglog dbg): 
            base(conf, dbg, DATASOURCE.BCL, 10, 7)
        {
            m_tabOfs = 1;
        }


        protected override int buildQuery(int confIdx, ref CGetData cmd)
        {
            int sz= 0;
            Config cfg= m_conf[confIdx];
            CGetBclData getBcl= cfg.getBclDataSource();
            
            m_confIdx= confIdx;
            cmd = getBcl;

            // Each value of d holds m_drms+1 data-mode rows of m_atoms slots, and entries for
            // other servers are skipped. For example, with m_atoms = 4, drm 2 and atm 1 use slot
            // 9.
            foreach( var kv in d)
            {
                RMSOBJOAN key= kv.Key;
                if(key.serverID != confIdx)
                    continue;

                var ar = kv.Value;

                for(int drm = 0; drm < m_drms+1; drm++)
                {
                    for(int atm = 0; atm < m_atoms; atm++)
                    {
                        int i = atm + drm*m_atoms;
                        if(ar[i] != null)
                        {
                            Element elm= m_conf.Felms[kv.Key];
                            // Tabular elements are shifted by m_tabOfs, as runDataQuery takes the
                            // offset off their records; other types use the atom index as it is.
                            int atomOfs= elm.type == IGSS.ELM_TYPE.TABULAR ? atm + m_tabOfs : atm;

                            getBcl.addRequest( elm.name, m_conf[key.serverID].Felms[elm.aix].name, 
                                atomOfs,  (IGSS.DR)drm, key.oan, 
                                ar[i].bPreviousValueNeeded ? CGetBclData.REQUIRE.YES : CGetBclData.REQUIRE.NO);

                            // Clearing the flag means a later query for the same slot asks for the
                            // previous value only if something sets the flag again.
                            ar[i].bPreviousValueNeeded = false;
                            sz++;
                        }
                    }
                }
            }
            getBcl.setInterval( m_qryStartTime, m_qryEndTime);
            m_bPreviousSuppress= true;

            return(sz);
        }


        protected override RMSdataRecord retrieveDataRecord( int confId, CGetData getData, out RMSOBJOAN oan, out IGSS_ATOMIX atom, 
            out DR drm)
        {
            CGetBclData bclData= (CGetBclData)getData;

            REDVAL bclRec = bclData.getCurBclRec();

            RMSdataRecord dr= null;

            if(bclRec != null)
            {
                // Server index 0 is treated as the local server, and any other index as an OPC
                // server.
                oan= new RMSOBJOAN(confId == 0 ? RMSSERVERTYPE.LOC : RMSSERVERTYPE.OPC, confId, bclRec.oan);
                atom= bclRec.atom;
                drm= bclRec.drm;
                dr= new RMSdataRecord(bclRec.time, bclRec.value, bclRec.quality);
            }
            else
            {
                // A null return with an empty key tells the caller that the source has no current
                // record.
                oan= RMSOBJOAN.GetEmpty();
                atom= (IGSS_ATOMIX)0;
                drm= (DR)0;
            }
            return(dr);
        }


        public override void postProcess( RMSOBJOAN oan, ref RMSdataSet ds)
        {
        }


        protected override string getDataSourceName()
        {
            return( Resources.IDS_SRCNAME_BCL);
        }
    }
}
