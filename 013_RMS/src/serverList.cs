/*
 * Lists the workbook's data servers and lets the user add, edit and delete them. Each change is
 * written to the server sheet, the matching entry in RMSconfig is kept in step, and
 * onServerListChanged is raised so other code can react. initialise must run first to take the
 * sheets from Globals.ThisWorkbook, fill the list and enable the buttons. Each list item keeps its
 * DataServer in Tag for the handlers to read back.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using Microsoft.Office.Interop.Excel;

namespace RMS
{
    internal partial class serverList : UserControl
    {
        /// <summary>
        /// Receives the affected srvID, with deleted true only when the server was removed; add and
        /// edit pass false.
        /// </summary>
        public delegate void SERVERLISTCHANGED(string serverID, bool deleted);
        /// <summary>
        /// A null value means no listener, and every call site checks for it first.
        /// </summary>
        public SERVERLISTCHANGED onServerListChanged = null;


        private defSheet_servers m_servers;
        private defSheet_repTag m_tags;
        private defSheet_Events m_events;
        private Microsoft.Office.Interop.Excel.Application m_xlApp;
        private IGSS.dbglog m_dbg;
        private IGSS.comCB com;
        private RMSconfig m_conf;




        public serverList()
        {
            InitializeComponent();

            // The buttons stay disabled until initialise runs enableControls.
            this.ServerDelete.Enabled = this.ServerAdd.Enabled = this.ServerEdit.Enabled = false;
        }


        public void initialise(Microsoft.Office.Interop.Excel.Application xlApp, RMSconfig conf, IGSS.dbglog dbg, IGSS.comCB com)
        {
            m_xlApp = xlApp;
            this.m_servers = Globals.ThisWorkbook.reportServers;
            this.m_tags = Globals.ThisWorkbook.reportObjects;
            this.m_events = Globals.ThisWorkbook.reportEvents;
            m_dbg = dbg;
            m_conf = conf;
            this.com = com;

            foreach (KeyValuePair<string, DataServer> pair in m_servers.srvList)
            {
                addListItem( pair.Value);
            }

           

           


            enableControls();
        }

        /// <summary>
        /// Besides listing the name and the two addresses, each call registers the server's
        /// addresses in m_conf under the index derived from srvID. Listing a server therefore also
        /// keeps it in the configuration, including when an edited item is re-added.
        /// </summary>
        private void addListItem( DataServer ds)
        {



            System.Windows.Forms.ListViewItem item;
            String[] subitems = new String[3];
            subitems[0] = ds.name;
            subitems[1] = ds.addr1;
            subitems[2] = ds.addr2;

            item = new System.Windows.Forms.ListViewItem(subitems);
            item.Tag = ds;
            Server_listView.Items.Add(item);

            m_conf.addConfig(DataServer.confIndexFromID(ds.srvID), ds.addr1, ds.addr2);

        }

        private void ServerAdd_Click(object sender, EventArgs e)
        {
            DataServer ds = new DataServer(m_dbg);
            DataServerEdit dlg = new DataServerEdit(ds,m_dbg);
            // The server is written, listed and announced only when the dialog returns OK.
            if (System.Windows.Forms.DialogResult.OK == dlg.ShowDialog())
            {
                CultureInfo cl = Utilities.SetXLculture();
                Globals.ThisWorkbook.reportServers.insertServer(ds);
                Utilities.SetCulture(cl);
                addListItem(ds);

                if (onServerListChanged != null)
                {
                    onServerListChanged(ds.srvID, false);
                }



               
            }
        }

        private void ServerEdit_Click(object sender, EventArgs e)
        {

            ListViewItem item = Server_listView.SelectedItems[0];
            DataServer ds = (DataServer)item.Tag;

            DataServerEdit dlg = new DataServerEdit(ds,m_dbg);

            if (System.Windows.Forms.DialogResult.OK == dlg.ShowDialog())
            {
                CultureInfo cl = Utilities.SetXLculture();
                Globals.ThisWorkbook.reportServers.updateServer(ds);
                Utilities.SetCulture(cl);

                // Removing and re-adding the item refreshes its columns, its sorted position and
                // its m_conf entry.
                Server_listView.Items.Remove(item);
                addListItem(ds);

                if (onServerListChanged != null)
                {
                    onServerListChanged(ds.srvID, false);
                }


            }
        }

        private void ServerDelete_Click(object sender, EventArgs e)
        {
            ListViewItem item = Server_listView.SelectedItems[0];
            DataServer ds = (DataServer)item.Tag;

            // Collects the tags that use this server so the warning can list them.
            List<string> plst = m_tags.listInvolvedTags_Server(ds.srvID);

            if (DialogResult.Yes ==  DeleteWarningDlg.Show(RMS.Properties.Resources.IDS_MSGHEAD_SERVER_DEL,
                                        string.Format(RMS.Properties.Resources.IDS_MSG_DELSERVER, ds.name), plst))
                
            {
               CultureInfo cl = Utilities.SetXLculture();
               // The server row and the tags referencing it are removed inside one culture
               // bracket. After that, the list item and its config entry are dropped and the
               // listener is told with deleted true.
               m_servers.deleteServer(ds.srvID);
               m_tags.cleanUpTags_Server(ds.srvID);
               Utilities.SetCulture(cl);

                Server_listView.Items.Remove(item);
                m_conf.deleteConfig(DataServer.confIndexFromID(ds.srvID));

                if (onServerListChanged != null)
                {
                    onServerListChanged(ds.srvID, true);
                }

            }
        }

        private void Event_listView_DoubleClick(object sender, EventArgs e)
        {
            ServerEdit_Click(sender, e);
        }

        /// <summary>
        /// Add is always enabled; edit and delete need exactly one selection, since their handlers
        /// read SelectedItems[0].
        /// </summary>
        private void enableControls()
        {
            this.ServerAdd.Enabled = true;
            this.ServerEdit.Enabled = (this.Server_listView.SelectedItems.Count == 1);
            this.ServerDelete.Enabled = (this.Server_listView.SelectedItems.Count == 1);

        }

        private void Event_listView_SelectedIndexChanged(object sender, EventArgs e)
        {
            enableControls();

        }

        private void butHelp_Click(object sender, EventArgs e)
        {
    
            IGSS.IgssHelp.ShowFormHelp(this, this.Name, "REPORT");
        }

        private void Server_listView_SelectedIndexChanged(object sender, EventArgs e)
        {
            enableControls();
        }

        
    }
}
