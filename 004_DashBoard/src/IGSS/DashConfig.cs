/*
 * Supplies dashboard widgets with logged values, base-collection and hour, day and month values,
 * online values, alarms and area lists, all taken from a configuration. Widgets describe what they
 * show as ELMSELITEM entries keyed by object. Each reader opens the matching data source from the
 * Config base in a using block, adds one request per item, sets the interval and reads records
 * until the source returns null. Errors go to failed, which logs them and, for readers given
 * showError, also shows a message box. The caller then gets the records read before the failure,
 * or null for an online value.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace IGSS
{
    /// <summary>
    /// An object (and atom, reduction and data source) that a widget shows.
    /// </summary>
    public class ELMSELITEM
    {
        public Element e;
        /// <summary>
        /// Cast to IGSS_ATOMIX for log reads, and passed as an int to the base-collection and hour,
        /// day and month requests.
        /// </summary>
        public int tabIx;
        public DR red;
        /// <summary>
        /// Decides whether getBclData, getHdmData or neither of them requests the item; getLogData
        /// ignores it and requests every item.
        /// </summary>
        public DATASOURCE src;

        public ELMSELITEM(Element e, int tabIx, DR red, DATASOURCE src)
        {
            this.e = e;
            this.tabIx = tabIx;
            this.red = red;
            this.src = src;
        }
    }

    /// <summary>
    /// The configuration that the dashboard works on (this station's server, or a server chosen
    /// by name), with the data its widgets read as lists and tables. A failed read gives what was
    /// read so far; it is logged, and shown when asked for.
    /// </summary>
    public class DashConfig : Config
    {
        private dbglog m_dbg;

        /// <summary>
        /// Both constructors keep the log that failed writes to; the base is built from the com
        /// object or from a server name.
        /// </summary>
        public DashConfig(comCB com, dbglog dbg) : base(com)
        {
            m_dbg = dbg;
        }

        public DashConfig(dbglog dbg, string serverName) : base(serverName, "")
        {
            m_dbg = dbg;
        }

        private void failed(Exception ex, string caption, bool showError)
        {
            // Every failure is logged, even when showError is false and nothing is shown.
            m_dbg.logException(0, ex, "{0}: data request failed", caption);
            if (showError)
                MessageBox.Show(ex.Message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>The logged values of the items' atoms in the interval.</summary>
        public List<LOGVAL_VALS> getLogData(Dictionary<IGSSOBJOAN, ELMSELITEM> elms, IGSSTIME start, IGSSTIME end, string caption, bool showError)
        {
            List<LOGVAL_VALS> res = new List<LOGVAL_VALS>();
            // With no items, no data source is opened and an empty list is returned.
            if (elms.Count == 0)
                return res;
            try
            {
                using (CGetLogData d = getLogDataSource())
                {
                    foreach (ELMSELITEM es in elms.Values)
                        d.addRequest(es.e.oan, (IGSS_ATOMIX)es.tabIx, CGetLogData.REQUIRE.VALUE);
                    d.setInterval(start, end);
                    d.queryData();
                    LOGVAL_VALS v;
                    while ((v = d.getCurLogRec()) != null)
                        res.Add(v);
                }
            }
            catch (Exception ex)
            {
                failed(ex, caption, showError);
            }
            return res;
        }

        /// <summary>The base-collection values of the items whose source is BCL.</summary>
        public List<REDVAL> getBclData(CFelms felms, Dictionary<IGSSOBJOAN, ELMSELITEM> elms, IGSSTIME start, IGSSTIME end, string caption)
        {
            List<REDVAL> res = new List<REDVAL>();
            // A null dictionary gives an empty list, and items with any source other than BCL are
            // left out.
            List<ELMSELITEM> mine = elms == null ? new List<ELMSELITEM>() : new List<ELMSELITEM>(elms.Values).FindAll(es => es.src == DATASOURCE.BCL);
            if (mine.Count == 0)
                return res;
            try
            {
                using (CGetBclData d = getBclDataSource())
                {
                    foreach (ELMSELITEM es in mine)
                        d.addRequest(es.e.name, felms[es.e.aix].name, es.tabIx, es.red, es.e.oan, CGetBclData.REQUIRE.NO);
                    d.setInterval(start, end);
                    REDVAL v;
                    while ((v = d.getCurBclRec()) != null)
                    {
                        // period is overwritten with the source's DATASOURCE value, so BCL records
                        // can be told apart from hour, day and month records once lists are
                        // merged.
                        v.period = (int)DATASOURCE.BCL;
                        res.Add(v);
                    }
                }
            }
            catch (Exception ex)
            {
                failed(ex, caption, false);
            }
            return res;
        }

        /// <summary>The hour, day and month values of the items whose source is one of those.</summary>
        public List<REDVAL> getHdmData(CFelms felms, Dictionary<IGSSOBJOAN, ELMSELITEM> elms, IGSSTIME start, IGSSTIME end, string caption)
        {
            List<REDVAL> res = new List<REDVAL>();
            if (elms == null)
                return res;
            DATASOURCE[] srcs = { DATASOURCE.HDM_HOUR, DATASOURCE.HDM_DAY, DATASOURCE.HDM_MONTH };
            CGetHdmData.HDMTYPE[] types = { CGetHdmData.HDMTYPE.HOUR, CGetHdmData.HDMTYPE.DAY, CGetHdmData.HDMTYPE.MONTH };
            // One data source is opened per reduction type, and a type with no items is skipped.
            // Because the catch is inside the loop, a failure in one type still lets the other
            // types be read.
            for (int i = 0; i < srcs.Length; i++)
            {
                // FindAll runs the lambda at once, so it sees the current i.
                List<ELMSELITEM> mine = new List<ELMSELITEM>(elms.Values).FindAll(es => es.src == srcs[i]);
                if (mine.Count == 0)
                    continue;
                try
                {
                    using (CGetHdmData d = getHdmDataSource(types[i]))
                    {
                        foreach (ELMSELITEM es in mine)
                            d.addRequest(es.e.name, felms[es.e.aix].name, es.tabIx, es.red, es.e.oan, CGetHdmData.REQUIRE.NO);
                        d.setInterval(start, end);
                        REDVAL v;
                        while ((v = d.getCurHdmRec()) != null)
                        {
                            // For example, records read for HDM_DAY items get period =
                            // (int)DATASOURCE.HDM_DAY.
                            v.period = (int)srcs[i];
                            res.Add(v);
                        }
                    }
                }
                catch (Exception ex)
                {
                    failed(ex, caption, false);
                }
            }
            return res;
        }

        /// <summary>The current value of an object's atom, or null.</summary>
        public CGetOnlData.ONLINEVAL getOnlineData(IGSSOBJOAN oan, IGSS_ATOMIX atom, string caption, bool showError)
        {
            try
            {
                using (CGetOnlData d = getOnlDataSource())
                {
                    d.addRequest(oan, atom);
                    d.queryData();
                    // Only the first record is returned; after a failure the method returns null,
                    // following the failed call.
                    return d.getCurOnlRec();
                }
            }
            catch (Exception ex)
            {
                failed(ex, caption, showError);
            }
            return null;
        }

        private List<ALREC> readAlarms(IGSSTIME start, IGSSTIME end)
        {
            List<ALREC> res = new List<ALREC>();
            try
            {
                using (CGetAlmData d = getAlmDataSource())
                {
                    d.addRequest(IGSSOBJOAN.NIL, 0);
                    d.setInterval(start, end, CGetAlmData.REQUIRE.DEFAULT);
                    ALREC a;
                    while ((a = d.getCurAlmRec()) != null)
                        res.Add(a);
                }
            }
            catch (Exception ex)
            {
                // Alarm failures are logged under the caption "Alarms" and never shown; both
                // callers get whatever alarms were read before the error.
                failed(ex, "Alarms", false);
            }
            return res;
        }

        private string areaName(Element e)
        {
            Element area = Felms[e.aix];
            // An area index that finds no element gives an empty name.
            return area == null ? "" : area.name;
        }

        /// <summary>
        /// The alarms of the interval: ALMNO, ENAME, DIAGRAM, AREA, BEG_TIME, END_TIME, ACK_TIME
        /// (an alarm that has not ended has the zero time). The configuration has no diagrams
        /// here: an object's diagram is its area's overview, named as the area.
        /// </summary>
        public DataTable getAlarmData(IGSSTIME start, IGSSTIME end)
        {
            DataTable t = new DataTable("Alarms");
            t.Columns.Add("ALMNO", typeof(int));
            t.Columns.Add("ENAME", typeof(string));
            t.Columns.Add("DIAGRAM", typeof(string));
            t.Columns.Add("AREA", typeof(string));
            t.Columns.Add("BEG_TIME", typeof(DateTime));
            t.Columns.Add("END_TIME", typeof(DateTime));
            t.Columns.Add("ACK_TIME", typeof(DateTime));
            foreach (ALREC a in readAlarms(start, end))
            {
                // Alarms whose object is not in the configuration are dropped.
                Element e = Felms[a.oan];
                if (e == null)
                    continue;
                // areaName fills both DIAGRAM and AREA, and the IGSSTIME values are cast to
                // DateTime.
                t.Rows.Add((int)a.alno, e.name, areaName(e), areaName(e), (DateTime)a.beg_time, (DateTime)a.end_time, (DateTime)a.ack_time);
            }
            return t;
        }

        /// <summary>
        /// The alarms that have not ended: ALMNO, ENAME, AREA, WORST, BEG_TIME, END_TIME,
        /// ACK_TIME, ALMSTATE.
        /// </summary>
        public DataTable getActiveAlarmData()
        {
            DataTable t = new DataTable("ActiveAlarms");
            t.Columns.Add("ALMNO", typeof(int));
            t.Columns.Add("ENAME", typeof(string));
            t.Columns.Add("AREA", typeof(string));
            t.Columns.Add("WORST", typeof(double));
            t.Columns.Add("BEG_TIME", typeof(DateTime));
            t.Columns.Add("END_TIME", typeof(DateTime));
            t.Columns.Add("ACK_TIME", typeof(DateTime));
            t.Columns.Add("ALMSTATE", typeof(int));
            // Reads from the zero time up to now in UTC, then keeps only records whose end time is
            // still zero, which are the alarms that have not ended.
            foreach (ALREC a in readAlarms(IGSSTIME.zeroIGSSTime(), DateTime.UtcNow))
            {
                Element e = Felms[a.oan];
                if (e == null || !a.end_time.isZeroIGSSTime())
                    continue;
                // END_TIME here is always the zero time's DateTime value, since ended alarms were
                // skipped.
                t.Rows.Add((int)a.alno, e.name, areaName(e), (double)a.worst, (DateTime)a.beg_time, (DateTime)a.end_time, (DateTime)a.ack_time, (int)a.state);
            }
            return t;
        }

        /// <summary>The areas of the configuration: AREA.</summary>
        public DataTable getAreas()
        {
            DataTable t = new DataTable("Areas");
            t.Columns.Add("AREA", typeof(string));
            // Only elements of type AREA give rows, one row per area.
            foreach (Element e in Felms)
                if (e.type == ETYPE.AREA)
                    t.Rows.Add(e.name);
            return t;
        }

        /// <summary>The diagrams with their areas: DIAGRAM, AREA (one overview for each area).</summary>
        public DataTable getDiagramArea()
        {
            DataTable t = new DataTable("Diagrams");
            t.Columns.Add("DIAGRAM", typeof(string));
            t.Columns.Add("AREA", typeof(string));
            // Each area gives one row, with its own name also used as its overview's diagram name.
            foreach (Element e in Felms)
                if (e.type == ETYPE.AREA)
                    t.Rows.Add(e.name, e.name);
            return t;
        }
    }
}
