using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace IGSS
{
    /// <summary>A data server the dashboard can be switched to, shown by its label.</summary>
    public class ServerListItem
    {
        public string Server;
        public string Label;

        public ServerListItem(string server, string label)
        {
            Server = server;
            Label = label;
        }

        public override string ToString()
        {
            return string.IsNullOrEmpty(Label) ? Server : Label;
        }
    }

    /// <summary>Edits the list of servers for manual server selection: one row a server and its label.</summary>
    public class ServerEditForm : Form
    {
        private DataGridView m_grid = new DataGridView();

        public ServerEditForm()
        {
            Text = "Servers";
            FlowLayoutPanel p = DialogLayout.make(this);
            m_grid.Size = new System.Drawing.Size(360, 200);
            m_grid.Columns.Add("Server", "Server");
            m_grid.Columns.Add("Label", "Label");
            m_grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            p.Controls.Add(m_grid);
            DialogLayout.buttons(this, p);
        }

        /// <summary>The servers; rows without a server name are left out.</summary>
        public List<ServerListItem> Servers
        {
            get
            {
                List<ServerListItem> res = new List<ServerListItem>();
                foreach (DataGridViewRow r in m_grid.Rows)
                {
                    string server = Convert.ToString(r.Cells[0].Value).Trim();
                    if (!r.IsNewRow && server.Length > 0)
                        res.Add(new ServerListItem(server, Convert.ToString(r.Cells[1].Value).Trim()));
                }
                return res;
            }
            set
            {
                m_grid.Rows.Clear();
                foreach (ServerListItem s in value)
                    m_grid.Rows.Add(s.Server, s.Label);
            }
        }
    }
}
