/*
 * Mirrors the DefineServers definition sheet in srvList, keyed by server ID, with one four-column
 * row per server starting at sheet row 6. Loading also registers each server's two addresses in
 * the configuration under the index derived from its ID. Insert and update change the dictionary
 * only after writeToSheet succeeds, and delete blanks the row before dropping the entry.
 */
using System;
using System.Collections.Generic;
using Microsoft.Office.Interop.Excel;
using System.Windows.Forms;

namespace RMS
{
    public class defSheet_servers : defSheet_base
    {
        /// <summary>
        /// Number of columns a server row uses; deleteServer blanks exactly this many.
        /// </summary>
        private const Int32 m_maxCol = 4;
        public const String IDprefix = "SRV";
        public Dictionary<String, DataServer> srvList;

        public defSheet_servers(Microsoft.Office.Interop.Excel.Application app, RMSconfig conf, IGSS.dbglog dbg)
            : base("DefineServers", app, conf, dbg, true, IDprefix)
        {
            prepareSheet();
            loadServers();
        }

        protected override void createWorkSheet()
        {
            base.createWorkSheet();
            int c = 1;
            int r = 4;
            m_sheet.Cells[r, c++].Value2 = "srvID";
            m_sheet.Cells[r, c++].Value2 = "name";
            m_sheet.Cells[r, c++].Value2 = "Addr1";
            m_sheet.Cells[r, c++].Value2 = "Addr2";
        }

        public void loadServers()
        {
            int rd = maxDataRows;

            srvList = new Dictionary<string, DataServer>();
            // Reads rows 6 up to maxDataRows+5. Rejected rows are skipped, and a repeated srvID
            // makes Dictionary.Add throw.
            for (int i = 6; i < rd + 6; i++)
            {
                DataServer srv = new DataServer(m_dbg);
                if (srv.readFromSheet(m_sheet, i, 1))
                {
                    srvList.Add(srv.srvID, srv);
                    // Addresses are registered under DataServer.confIndexFromID, the same index
                    // that defSheet_repTag compares data-tag serverIDs against.
                    m_conf.addConfig(DataServer.confIndexFromID(srv.srvID), srv.addr1, srv.addr2);
                }
            }
        }

        public void insertServer(DataServer srv)
        {
            int y = findFirstFreeRow();
            srv.srvID = getID();
            if (srv.writeToSheet(m_sheet, y, 1))
            {
                srvList.Add(srv.srvID, srv);
            }
        }

        /// <summary>
        /// Remove followed by Add replaces the entry whether or not it was already present.
        /// </summary>
        public void updateServer(DataServer srv)
        {
            if (srv.writeToSheet(m_sheet, srv.loadedFromRow, 1))
            {
                srvList.Remove(srv.srvID);
                srvList.Add(srv.srvID, srv);
            }
        }

        public void deleteServer(String id)
        {
            try
            {
                DataServer srv;

                if (srvList.TryGetValue(id, out srv))
                {
                    for (int i = 1; i <= m_maxCol; i++)
                    {
                        m_sheet.Cells[srv.loadedFromRow, i].Value2 = "";
                    }
                    srvList.Remove(id);
                }
            }
            catch (Exception e)
            {
                m_dbg.logException(0, e, "defSheet_servers.DeleteExpression ID {0}", id);
            }
        }

        /// <summary>
        /// Returns null for a null or unknown ID; the null check avoids the ArgumentNullException
        /// that TryGetValue raises on a null key.
        /// </summary>
        public DataServer getServer(String id)
        {
            DataServer srv = null;
            if (id != null)
                srvList.TryGetValue(id, out srv);
            return srv;
        }
        /// <summary>
        /// Searches by display name one entry at a time. The first match in dictionary order wins,
        /// and an empty string means no server has that name.
        /// </summary>
        public String serverIDbyName(String name)
        {
            foreach (KeyValuePair<String, DataServer> pair in srvList)
            {
                if (pair.Value.name == name)
                    return pair.Value.srvID;
            }
            return "";
        }
    }
}
