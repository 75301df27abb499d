/*
 * Reads HDM data of one granularity (hour, day, month or raw) for a configured server, using the
 * same request-building and record-unpacking steps as the BCL source, and then fills time gaps in
 * each returned data set. postProcess walks the expected time slots from the query start to its
 * end and adds a placeholder record for each slot that has no matching record. truncHDMtime and
 * stepHDMinterval decide where slots start and how far apart they are.
 */
using IGSS;

namespace RMS
{
    class DB_hdm: DB_base
    {
        private CGetHdmData.HDMTYPE m_hdmType;
        private int m_confIdx;


        public DB_hdm( RMSconfig conf, dbglog dbg, DATASOURCE ds): 
            base(conf, dbg, ds, 10, 7)
        {
            switch(ds)
            {
            case DATASOURCE.HDM_HOUR:
                m_hdmType= CGetHdmData.HDMTYPE.HOUR;
                break;
            case DATASOURCE.HDM_DAY:
                m_hdmType= CGetHdmData.HDMTYPE.DAY;
                break;
            case DATASOURCE.HDM_MONTH:
                m_hdmType= CGetHdmData.HDMTYPE.MONTH;
                break;
            // Any other data source falls back to raw HDM data.
            default:
                m_hdmType= CGetHdmData.HDMTYPE.RAW;
                break;
            }
            m_tabOfs= 1;
        }


        protected override int buildQuery(int confIdx, ref CGetData cmd)
        {
            int sz= 0;
            Config cfg= m_conf[confIdx];
            CGetHdmData getHdm = cfg.getHdmDataSource(m_hdmType);

            m_confIdx= confIdx;
            cmd= getHdm;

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
                            int atomOfs= elm.type == IGSS.ELM_TYPE.TABULAR ? atm + m_tabOfs : atm;

                            getHdm.addRequest( elm.name, m_conf[key.serverID].Felms[elm.aix].name, 
                                atomOfs, (IGSS.DR)drm, key.oan, 
                                ar[i].bPreviousValueNeeded ? CGetHdmData.REQUIRE.YES : CGetHdmData.REQUIRE.NO);

                            ar[i].bPreviousValueNeeded = false;
                            sz++;
                        }
                    }
                }
            }
            getHdm.setInterval( m_qryStartTime, m_qryEndTime);
            m_bPreviousSuppress= true;

            return(sz);
        }


        protected override RMSdataRecord retrieveDataRecord( int confId, CGetData getData, out RMSOBJOAN oan, out IGSS_ATOMIX atom, 
            out DR drm)
        {
            CGetHdmData hdmData= (CGetHdmData)getData;

            REDVAL hdmRec = hdmData.getCurHdmRec();

            RMSdataRecord dr= null;

            if(hdmRec != null)
            {
                oan= new RMSOBJOAN(confId == 0 ? RMSSERVERTYPE.LOC : RMSSERVERTYPE.OPC, confId, hdmRec.oan);
                atom= hdmRec.atom;
                drm= hdmRec.drm;
                dr= new RMSdataRecord(hdmRec.time, hdmRec.value, hdmRec.quality);
            }
            else
            {
                oan= RMSOBJOAN.GetEmpty();
                atom= (IGSS_ATOMIX)0;
                drm= (DR)0;
            }
            return(dr);
        }


        public override void postProcess( RMSOBJOAN oan, ref RMSdataSet ds)
        {
            // Assumes ds.data is sorted by ascending time, since the scan below only moves
            // forward. Example: hourly slots from 10:00 to 12:00 with records at 10:00 and 12:00
            // gain one NaN record at 11:00, which is appended at the end and put in place by the
            // sort.
            IGSSTIME itrv= m_qryStartTime;

            // Counted before the loop, so records added below are never scanned.
            int dataCount= ds.data.Count;
            int dataIndx= 0;
            bool bNeedSort= false;

            truncHDMtime( ref itrv);
            
            while(IGSSTIME.CompareIGSSTime(itrv, m_qryEndTime) < 0)
            {
                while(dataIndx < dataCount 
                    && IGSSTIME.CompareIGSSTime( ds.data[dataIndx].time, itrv) < 0)
                {
                    dataIndx++;
                }

                // A slot is missing when the scan has run past the data or the next record lies
                // after the slot; a record exactly at the slot time counts as present.
                if( dataIndx >= dataCount || IGSSTIME.CompareIGSSTime( ds.data[dataIndx].time, itrv) > 0)
                {
                    ds.data.Add( new RMSdataRecord( itrv, IGSSANAVAL.NaN, (IGSSQUALITY)IGSSQ.Q_GOOD_EST | (IGSSQUALITY)IGSSQ.REPLACED));
                    bNeedSort= true;
                }
                stepHDMinterval( ref itrv);
            }

            if( bNeedSort)
                ds.sort();
        }


        /// <summary>
        /// postProcess ends only when this moves the time to or past m_qryEndTime, so overrides
        /// must step it forward by one slot.
        /// </summary>
        protected virtual void stepHDMinterval( ref IGSSTIME it)
        {
        }


        /// <summary>
        /// Here the start time is left unchanged, so slots begin exactly at m_qryStartTime.
        /// </summary>
        protected virtual void truncHDMtime( ref IGSSTIME it)
        {
        }
    }
}
