/*
 * Keeps an editable dialog over the caller's lists of IGSSServer records, filters, operators and
 * filter groups. The combo of server names picks the record that fillSelected loads into the
 * fields through fillFields. Keystrokes and selection changes in the fields write back into the
 * stored record whose name matches both the name box and the combo. Add builds a new record from
 * the fields, Delete removes the chosen one, and Close checks the fields before closing. The lists
 * are the caller's own objects, so every Add, Remove and field edit made here is visible to the
 * caller.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Calendar;
using DevComponents.DotNetBar;
using IGSS;
using System.Drawing;

namespace AlarmManagementSystem
{
    public class ServerForm : Office2007Form
    {
        private System.ComponentModel.IContainer components;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private Label label7;
        private GroupBox groupBox1;
        private Button bClose;
        private CheckBox checkDisable;
        private Button bTestServer;
        private TextBox tBUsername;
        private MaskedTextBox tBPassword;
        private ComboBox cBSystem;
        private _7TTextBox tBPort;
        private TextBox tBIPAddress;
        private Label label8;
        private TextBox tBHostname;
        private TextBox tBDescription;
        private GroupBox groupBox2;

        private Label label9;
        private ComboBox cBServername;
        private Button buttonDelete;
        private Button buttonAdd;
        /// <summary>
        /// Record whose values the fields show; new records come from Add, or a fresh record stands
        /// in until a stored one is selected.
        /// </summary>
        public IGSSServer AMSServer;
        /// <summary>
        /// Same list object the caller passed in; additions and removals here change the caller's
        /// list.
        /// </summary>
        public List<IGSSServer> AMSServers;
        public List<Filter> AMSFilters;
        public List<Operator> AMSOperators;
        public List<FilterGroup> AMSGroups;
        private TextBox tBName;
        private Label label10;
        private Button buttonOpenFilters;
        private ComboBox cBFilters;
        private GroupBox groupBox3;
        private Label label11;
        private CheckBox checkEnableBackup;
        private CultureManager cultureManager;

        /// <summary>
        /// Passed on unchanged to FilterForm when the filter dialog opens.
        /// </summary>
        private Configuration cfg;

        public Configuration Cfg
        {
            get { return cfg; }
            set { cfg = value; }
        }
               
        /// <summary>
        /// ServerName picks the record to show first; null, or an empty server list, starts the
        /// dialog on a fresh unsaved record with the placeholder name.
        /// </summary>
        public ServerForm(List<IGSSServer> AmsServers, List<Filter> AmsFilters, List<Operator> AmsOperators,
                          List<FilterGroup> AmsGroups, string ServerName)
        {
            InitializeComponent();
            
            AMSServers = AmsServers;
            AMSFilters = AmsFilters;
            AMSOperators = AmsOperators;
            AMSGroups = AmsGroups;

            // Filter entries are ordered as the none entry, then groups with the group suffix
            // appended, then plain filters; a group "Night" is listed as "Night" + space + suffix,
            // which is how Add and the live edit tell groups from filters.
            cBFilters.Items.Add(Properties.Resources._none_);
            foreach (FilterGroup group in AMSGroups)
                cBFilters.Items.Add(group.Name + " " + Properties.Resources._group_);

            foreach (Filter filter in AMSFilters)
                cBFilters.Items.Add(filter.Name);

            if (AMSServers.Count > 0)
            {
                foreach (IGSSServer server in AMSServers)
                        cBServername.Items.Add(server.ServerName);

                // Setting Text to a listed name also changes the combo's selection, whose handler
                // loads that record into AMSServer before fillFields runs below.
                if (ServerName != null)
                    cBServername.Text = ServerName;
                else
                {
                    AMSServer = new IGSSServer();
                    cBServername.Text = (Properties.Resources.EnterNewServer);
                    cBFilters.Text = Properties.Resources._none_;
                }
            }
            else
            {
                AMSServer = new IGSSServer();
                cBServername.Text = (Properties.Resources.EnterNewServer);
                cBFilters.Text = Properties.Resources._none_;
            }
            fillFields();
        }

        /// <summary>
        /// No record with that exact name leaves AMSServer and the fields untouched, which is what
        /// happens while a new name is still being typed.
        /// </summary>
        public void fillSelected()
        {
            IGSSServer tempServer = getServerByName(cBServername.Text);
            if (tempServer != null)
            {
                AMSServer = tempServer;
                fillFields();
            }
        }

        /// <summary>
        /// A set filter wins over a set group when choosing the combo text; with neither, the none
        /// entry is shown.
        /// </summary>
        public void fillFields()
        {
            tBName.Text = AMSServer.ServerName;
            cBSystem.Text = (AMSServer.ServerType).ToString();
            tBHostname.Text = AMSServer.HostName;
            tBIPAddress.Text = AMSServer.IpAddress;
            tBPort.Text = AMSServer.Port.ToString();
            tBUsername.Text = AMSServer.Username;
            tBPassword.Text = AMSServer.Password;
            tBDescription.Text = AMSServer.Description;
            checkDisable.Checked = AMSServer.Disable;
            if (AMSServer.Filter != null)
                cBFilters.Text = AMSServer.Filter.Name;
            else if (AMSServer.FilterGroup != null)
                cBFilters.Text = AMSServer.FilterGroup.Name + " " + Properties.Resources._group_;
            else
                cBFilters.Text = Properties.Resources._none_;
        }

        /// <summary>
        /// Matching is by exact name, and a No in the confirmation returns before anything is
        /// removed.
        /// </summary>
        private void buttonDelete_Click(object sender, EventArgs e)
        {
            if (cBServername.Text.Length > 0)
                for (int i = 0; i < AMSServers.Count; i++)
                {
                    IGSSServer tempServer = AMSServers[i];
                    if (cBServername.Text == tempServer.ServerName)
                    {
                        if (MessageBoxEx.Show(Properties.Resources.DeleteServer + " \"" + cBServername.Text +
                                              "\" "+Properties.Resources.fromConf, "Notifier: "+ Properties.Resources.DeleteWarning,
                                              MessageBoxButtons.YesNo,
                                              MessageBoxIcon.Question) == DialogResult.No)
                            return;
                        AMSServers.Remove(tempServer);
                        cBServername.Items.Remove(tempServer.ServerName);
                        break;
                    }
                }

            // The combo is sorted, so item 0 is the alphabetically first remaining name; selecting
            // it reloads that record through the selection handler.
            if (cBServername.Items.Count > 0)
                cBServername.Text = cBServername.Items[0].ToString();
            else
            {
                cBServername.Text = (Properties.Resources.EnterNewServer);
                tBDescription.Text = "";
                tBHostname.Text = "";
                tBIPAddress.Text = "";
                tBName.Text = "";
                tBPassword.Text = "";
                tBUsername.Text = "";
                cBFilters.Text = Properties.Resources._none_;
                checkDisable.Checked = false;
                tBName.Focus();
            }
        }

        /// <summary>
        /// Clears AcceptButton so Enter stops triggering Add until tBName_KeyUp sets it again.
        /// </summary>
        private void buttonAdd_Click(object sender, EventArgs e)
        {
            AcceptButton = null;
            AMSServer = new IGSSServer();
            AMSServer.ServerName = tBName.Text;
            AMSServer.ServerType = (ServerTypes)cBSystem.SelectedIndex;
            AMSServer.HostName = tBHostname.Text;
            AMSServer.IpAddress = tBIPAddress.Text;
            // Text that does not parse as an integer leaves the new record's default port in
            // place.
            int port;
            if (int.TryParse(tBPort.Text, out port))
                AMSServer.Port = port;
            AMSServer.Username = tBUsername.Text;
            AMSServer.Password = tBPassword.Text;
            AMSServer.Filter = null;
            if (cBFilters.Text.EndsWith(Properties.Resources._group_))
            {
                // For "Night" + space + suffix, the text before the suffix is "Night " and Trim
                // gives "Night", which is then compared to each group name.
                string temp = cBFilters.Text.Substring(0, cBFilters.Text.IndexOf(Properties.Resources._group_));
                foreach (FilterGroup group in AMSGroups)
                {
                    if (group.Name == temp.Trim())
                    {
                        AMSServer.setFilterGroup(group);
                        break;
                    }
                }
            }
            else
                foreach (Filter filter in AMSFilters)
                {
                    if (filter.Name == cBFilters.Text)
                    {
                        AMSServer.setFilter(filter);
                        break;
                    }
                }
            AMSServer.Description = tBDescription.Text;
            AMSServer.Disable = checkDisable.Checked;

            // An explicit name is used as given and refused when a record already has it.
            if (tBName.Text.Trim().Length > 0)
            {
                IGSSServer tempServer1 = getServerByName(tBName.Text);
                if (tempServer1 != null)
                {
                    MessageBoxEx.Show(Properties.Resources.ServerWithName+" \"" + tempServer1.ServerName + "\" "+Properties.Resources.alreadyExists);
                    return;
                }

                AMSServer.ServerName = tBName.Text;
                AMSServers.Add(AMSServer);
                cBServername.Items.Add(AMSServer.ServerName);
                cBServername.Text = tBName.Text;
                fillSelected();
                return;
            }
            if (tBHostname.Text.Trim().Length > 0)
                AMSServer.ServerName = tBHostname.Text + " (" + cBSystem.Text + ")";
            else if (tBIPAddress.Text.Trim().Length > 7)
                AMSServer.ServerName = tBIPAddress.Text + " (" + cBSystem.Text + ")";
            else return;

            if (getServerByName(AMSServer.ServerName) == null)
            {
                AMSServers.Add(AMSServer);
                cBServername.Items.Add(AMSServer.ServerName);
                cBServername.Text = AMSServer.ServerName;
                fillSelected();
            }
            else
                MessageBoxEx.Show(Properties.Resources.ServerWithName + " \"" + AMSServer.ServerName + "\" " + Properties.Resources.alreadyExists,
                                  "Notifier: " + Properties.Resources.ServerConfiguration, MessageBoxButtons.OK, MessageBoxIcon.Warning);

        }

        /// <summary>
        /// Checks run in order: a named server needs a host or an IP of at least 7 characters, the
        /// port must not be empty, and a name not yet stored brings a Yes/No/Cancel prompt.
        /// </summary>
        private void bClose_Click(object sender, EventArgs e)
        {
            if (tBIPAddress.Text.Trim().Length < 7 && tBHostname.Text.Trim().Length < 1 && tBName.Text.Trim().Length > 0)
            {
                MessageBoxEx.Show(Properties.Resources.eitherHostOrIP, "Notifier: " + Properties.Resources.ServerConfiguration, MessageBoxButtons.OK,
                                  MessageBoxIcon.Warning);
                tBHostname.Focus();
                return;
            }
            if (tBPort.Text.Trim().Length < 1)
            {
                MessageBoxEx.Show(Properties.Resources.PortMustBeSet, "Notifier: " + Properties.Resources.ServerConfiguration, MessageBoxButtons.OK,
                                  MessageBoxIcon.Warning);
                tBPort.Focus();
                return;
            }
            if (tBName.Text.Trim().Length > 0 && getServerByName(tBName.Text) == null)
            {
                DialogResult result = MessageBoxEx.Show(Properties.Resources.Server+" \"" + tBName.Text + "\" "+Properties.Resources.notAdded +"\n\n" +
                                                        Properties.Resources.SaveThisServer+"?", "Notifier: " +
                                                        Properties.Resources.Server+Properties.Resources._notSaved, MessageBoxButtons.YesNoCancel,
                                                        MessageBoxIcon.Question);

                if (result.Equals(DialogResult.Cancel))
                    return;
                // Yes adds the server through the Add handler before closing; No closes without
                // adding; only Cancel keeps the dialog open.
                if (result.Equals(DialogResult.Yes))
                    buttonAdd_Click(null, null);
            }
            Close();
        }

        /// <summary>
        /// Live edit: writes every field into the stored record only when the name box equals the
        /// combo text and that name exists, so edits to an unsaved record stay in the fields. Other
        /// handlers call it with null arguments, which is fine as neither argument is read.
        /// </summary>
        private void tBTextField_KeyUp(object sender, KeyEventArgs e)
        {
            IGSSServer tempServer = getServerByName(tBName.Text);
            if (cBServername.Text == tBName.Text && tempServer != null)
            {
                tempServer.ServerName = cBServername.Text;
                tempServer.ServerType = (ServerTypes)cBSystem.SelectedIndex;
                tempServer.HostName = tBHostname.Text;
                tempServer.IpAddress = tBIPAddress.Text;
                int port;
                if (int.TryParse(tBPort.Text, out port))
                    tempServer.Port = port;
                tempServer.Username = tBUsername.Text;
                tempServer.Password = tBPassword.Text;
                // Filter and group are both cleared first so the record ends with at most the one
                // chosen in the combo, or neither for the none entry or unmatched text.
                tempServer.Filter = null;
                tempServer.FilterName = "";
                tempServer.FilterGroup = null;
                tempServer.FilterGroupName = "";
                if(cBFilters.Text.Length > 0)
                if (cBFilters.Text.EndsWith(Properties.Resources._group_))
                {
                    string temp = cBFilters.Text.Substring(0, cBFilters.Text.IndexOf(Properties.Resources._group_));
                    foreach (FilterGroup group in AMSGroups)
                    {
                        if (group.Name == temp.Trim())
                        {
                            tempServer.setFilterGroup(group);
                            break;
                        }
                    }
                }
                else
                    foreach (Filter filter in AMSFilters)
                    {
                        if (filter.Name == cBFilters.Text)
                        {
                            tempServer.setFilter(filter);
                            break;
                        }
                    }
                tempServer.Description = tBDescription.Text;
                tempServer.Disable = checkDisable.Checked;
            }
        }

        /// <summary>
        /// Writes the flag straight to the stored record, and a disabled server also has the backup
        /// box cleared and locked.
        /// </summary>
        private void checkDisable_CheckedChanged(object sender, EventArgs e)
        {
            IGSSServer tempServer = getServerByName(tBName.Text);
            if (tempServer != null)
            {
                tempServer.Disable = checkDisable.Checked;
            }
            if (checkDisable.Checked)
            {
                checkEnableBackup.Enabled = false;
                checkEnableBackup.Checked = false;
            }
            else
            {
                checkEnableBackup.Enabled = true;
            }
        }

        private void checkEnableBackup_CheckedChanged(object sender, EventArgs e)
        {
            IGSSServer tempServer = getServerByName(tBName.Text);
        }

        private void cBSystem_SelectionChangeCommitted(object sender, EventArgs e)
        {
            tBTextField_KeyUp(sender, null);
        }

        /// <summary>
        /// Linear search with an exact, case-sensitive comparison; the first match wins and null
        /// means no record has that name.
        /// </summary>
        private IGSSServer getServerByName(string serverName)
        {
            foreach (IGSSServer server in AMSServers)
            {
                if (server.ServerName == serverName)
                    return server;
            }
            return null;
        }

        private void cBServername_SelectedIndexChanged(object sender, EventArgs e)
        {
            fillSelected();
        }

        /// <summary>
        /// Enter triggers Add only while the name box holds a non-blank name that differs from the
        /// selected one.
        /// </summary>
        private void tBName_KeyUp(object sender, KeyEventArgs e)
        {
            if (tBName.Text.Trim().Length > 0 && tBName.Text != cBServername.Text)
                AcceptButton = buttonAdd;
            else
                AcceptButton = null;

            tBTextField_KeyUp(sender, null);
        }

        /// <summary>
        /// Navigation keys are ignored so browsing the list does not rename anything.
        /// </summary>
        private void cBServername_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode.Equals(Keys.Down) || e.KeyCode.Equals(Keys.Tab) || e.KeyCode.Equals(Keys.Up)
                || e.KeyCode.Equals(Keys.Next) || e.KeyCode.Equals(Keys.Prior) || e.KeyCode.Equals(Keys.End)
                || e.KeyCode.Equals(Keys.Home) || e.KeyCode.Equals(Keys.Left) || e.KeyCode.Equals(Keys.Right))
                return;
            // Typed text no stored record has renames the current record: with current "A" and
            // typed "AB", item "A" is swapped for "AB" and the record and name box take "AB". Text
            // that matches another stored record is reverted to the current name.
            if (getServerByName(cBServername.Text) == null)
            {
                int tempIndex = cBServername.Items.IndexOf(AMSServer.ServerName);
                if (tempIndex >= 0)
                {
                    cBServername.Items.RemoveAt(tempIndex);
                    cBServername.Items.Add(cBServername.Text);
                }

                AMSServer.ServerName = cBServername.Text;
                tBName.Text = cBServername.Text;
            }
            else
                cBServername.Text = AMSServer.ServerName;
        }

        private void ServerForm_Shown(object sender, EventArgs e)
        {
            tBName.Focus();
        }

        private void cBFilters_SelectedIndexChanged(object sender, EventArgs e)
        {
            tBTextField_KeyUp(null, null);
        }

        private void cBFilters_TextUpdate(object sender, EventArgs e)
        {
            tBTextField_KeyUp(null, null);
        }

        /// <summary>
        /// FilterForm gets the lists by ref, so it may edit them or swap in new list objects for
        /// these fields.
        /// </summary>
        private void buttonOpenFilters_Click(object sender, EventArgs e)
        {
            FilterForm filterForm = null;
            filterForm = new FilterForm(ref AMSFilters,ref AMSOperators,ref AMSServers);
            filterForm.TheFilter = AMSServer.Filter;
            filterForm.TheGroups = AMSGroups;
            filterForm.Cfg = Cfg;
            filterForm.ShowDialog();
            // The filter list is rebuilt in the same none, groups, filters order as the
            // constructor so the suffix parsing still holds.
            cBFilters.Items.Clear();
            cBFilters.Items.Add(Properties.Resources._none_);
            foreach (FilterGroup group in AMSGroups)
                cBFilters.Items.Add(group.Name + " " + Properties.Resources._group_);

            foreach (Filter filter in AMSFilters)
                cBFilters.Items.Add(filter.Name);

            // A filter picked in FilterForm takes priority, then the current record's group, then
            // none.
            if (filterForm.TheFilter != null)
                cBFilters.Text = filterForm.TheFilter.Name;
            else if (AMSServer.FilterGroup != null)
                cBFilters.Text = AMSServer.FilterGroup.Name + " " + Properties.Resources._group_;
            else
                cBFilters.Text = Properties.Resources._none_;
        }

        /// <summary>
        /// Blocks typing while the placeholder is shown, so the combo cannot be typed into before a
        /// record is chosen or named.
        /// </summary>
        private void cBServername_KeyDown(object sender, KeyEventArgs e)
        {
            if (cBServername.Text == Properties.Resources.EnterNewServer)
                e.SuppressKeyPress = true;
        }

        /// <summary>
        /// The Help button, F1 and the title-bar help button all open the same help file page for
        /// this form.
        /// </summary>
        private void buttonHelp_Click(object sender, EventArgs e)
        {
            AmsHelp.ShowFormHelp(this, this.Name, "Notifier.chm"); 
        }

        private void ServerForm_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            AmsHelp.ShowFormHelp(this, this.Name, "Notifier.chm"); 
        }

        private void ServerForm_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
        {
            AmsHelp.ShowFormHelp(this, this.Name, "Notifier.chm"); 
        }

        /// <summary>
        /// Disposes the components container, which holds the culture manager, before the base form
        /// cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and applies their texts and layout from the form's resources. KeyUp
        /// on the host, IP, port, user, password and description boxes runs the live edit, while
        /// the name box has its own handler. cBSystem is a fixed drop-down list, so its
        /// SelectedIndex maps to ServerTypes, and cBServername is sorted, which fixes the item
        /// order Delete relies on.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ServerForm));
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.label4 = new Label();
            this.label5 = new Label();
            this.label6 = new Label();
            this.label7 = new Label();
            this.groupBox1 = new GroupBox();
            this.tBUsername = new TextBox();
            this.tBPassword = new MaskedTextBox();
            this.bClose = new Button();
            this.checkDisable = new CheckBox();
            this.bTestServer = new Button();
            this.cBSystem = new ComboBox();
            this.tBIPAddress = new TextBox();
            this.label8 = new Label();
            this.tBHostname = new TextBox();
            this.tBDescription = new TextBox();
            this.groupBox2 = new GroupBox();
            this.tBPort = new _7TTextBox();
            this.label9 = new Label();
            this.cBServername = new ComboBox();
            this.buttonDelete = new Button();
            this.buttonAdd = new Button();
            this.tBName = new TextBox();
            this.label10 = new Label();
            this.buttonOpenFilters = new Button();
            this.cBFilters = new ComboBox();
            this.groupBox3 = new GroupBox();
            this.label11 = new Label();
            this.checkEnableBackup = new CheckBox();
            this.cultureManager = new CultureManager(this.components);
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.tBUsername);
            this.groupBox1.Controls.Add(this.tBPassword);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.label6);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // tBUsername
            // 
            resources.ApplyResources(this.tBUsername, "tBUsername");
            this.tBUsername.Name = "tBUsername";
            this.tBUsername.KeyUp += new KeyEventHandler(this.tBTextField_KeyUp);
            // 
            // tBPassword
            // 
            this.tBPassword.InsertKeyMode = InsertKeyMode.Overwrite;
            resources.ApplyResources(this.tBPassword, "tBPassword");
            this.tBPassword.Name = "tBPassword";
            this.tBPassword.UseSystemPasswordChar = true;
            this.tBPassword.KeyUp += new KeyEventHandler(this.tBTextField_KeyUp);
            // 
            // bClose
            // 
            resources.ApplyResources(this.bClose, "bClose");
            this.bClose.Name = "bClose";
            this.bClose.UseVisualStyleBackColor = true;
            this.bClose.Click += new EventHandler(this.bClose_Click);
            // 
            // checkDisable
            // 
            resources.ApplyResources(this.checkDisable, "checkDisable");
            this.checkDisable.Name = "checkDisable";
            this.checkDisable.UseVisualStyleBackColor = true;
            this.checkDisable.CheckedChanged += new EventHandler(this.checkDisable_CheckedChanged);
            // 
            // bTestServer
            // 
            resources.ApplyResources(this.bTestServer, "bTestServer");
            this.bTestServer.Name = "bTestServer";
            this.bTestServer.TabStop = false;
            this.bTestServer.UseVisualStyleBackColor = true;
            // 
            // cBSystem
            // 
            this.cBSystem.DropDownStyle = ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cBSystem, "cBSystem");
            this.cBSystem.FormattingEnabled = true;
            this.cBSystem.Items.AddRange(new object[] {
            resources.GetString("cBSystem.Items")});
            this.cBSystem.Name = "cBSystem";
            this.cBSystem.SelectionChangeCommitted += new EventHandler(this.cBSystem_SelectionChangeCommitted);
            // 
            // tBIPAddress
            // 
            resources.ApplyResources(this.tBIPAddress, "tBIPAddress");
            this.tBIPAddress.Name = "tBIPAddress";
            this.tBIPAddress.KeyUp += new KeyEventHandler(this.tBTextField_KeyUp);
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // tBHostname
            // 
            resources.ApplyResources(this.tBHostname, "tBHostname");
            this.tBHostname.Name = "tBHostname";
            this.tBHostname.KeyUp += new KeyEventHandler(this.tBTextField_KeyUp);
            // 
            // tBDescription
            // 
            resources.ApplyResources(this.tBDescription, "tBDescription");
            this.tBDescription.Name = "tBDescription";
            this.tBDescription.KeyUp += new KeyEventHandler(this.tBTextField_KeyUp);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.tBHostname);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.tBIPAddress);
            this.groupBox2.Controls.Add(this.tBPort);
            this.groupBox2.Controls.Add(this.groupBox1);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.label2);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // tBPort
            // 
            this.tBPort.InputType = _7TTextBox.NumEditType.Integer;
            resources.ApplyResources(this.tBPort, "tBPort");
            this.tBPort.Name = "tBPort";
            this.tBPort.KeyUp += new KeyEventHandler(this.tBTextField_KeyUp);
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // cBServername
            // 
            this.cBServername.FormattingEnabled = true;
            resources.ApplyResources(this.cBServername, "cBServername");
            this.cBServername.Name = "cBServername";
            this.cBServername.Sorted = true;
            this.cBServername.SelectedIndexChanged += new EventHandler(this.cBServername_SelectedIndexChanged);
            this.cBServername.KeyUp += new KeyEventHandler(this.cBServername_KeyUp);
            this.cBServername.KeyDown += new KeyEventHandler(this.cBServername_KeyDown);
            // 
            // buttonDelete
            // 
            resources.ApplyResources(this.buttonDelete, "buttonDelete");
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.UseVisualStyleBackColor = true;
            this.buttonDelete.Click += new EventHandler(this.buttonDelete_Click);
            // 
            // buttonAdd
            // 
            resources.ApplyResources(this.buttonAdd, "buttonAdd");
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Click += new EventHandler(this.buttonAdd_Click);
            // 
            // tBName
            // 
            resources.ApplyResources(this.tBName, "tBName");
            this.tBName.Name = "tBName";
            this.tBName.KeyUp += new KeyEventHandler(this.tBName_KeyUp);
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // buttonOpenFilters
            // 
            resources.ApplyResources(this.buttonOpenFilters, "buttonOpenFilters");
            this.buttonOpenFilters.Name = "buttonOpenFilters";
            this.buttonOpenFilters.UseVisualStyleBackColor = true;
            this.buttonOpenFilters.Click += new EventHandler(this.buttonOpenFilters_Click);
            // 
            // cBFilters
            // 
            this.cBFilters.FormattingEnabled = true;
            resources.ApplyResources(this.cBFilters, "cBFilters");
            this.cBFilters.Name = "cBFilters";
            this.cBFilters.SelectedIndexChanged += new EventHandler(this.cBFilters_SelectedIndexChanged);
            this.cBFilters.TextUpdate += new EventHandler(this.cBFilters_TextUpdate);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.buttonOpenFilters);
            this.groupBox3.Controls.Add(this.cBFilters);
            this.groupBox3.Controls.Add(this.label11);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // checkEnableBackup
            // 
            resources.ApplyResources(this.checkEnableBackup, "checkEnableBackup");
            this.checkEnableBackup.Name = "checkEnableBackup";
            this.checkEnableBackup.UseVisualStyleBackColor = true;
            this.checkEnableBackup.CheckedChanged += new EventHandler(this.checkEnableBackup_CheckedChanged);
            // 
            // cultureManager
            // 
            this.cultureManager.ManagedControl = this;
            // 
            // ServerForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.WhiteSmoke;
            this.Controls.Add(this.checkEnableBackup);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.tBName);
            this.Controls.Add(this.buttonDelete);
            this.Controls.Add(this.buttonAdd);
            this.Controls.Add(this.cBServername);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.tBDescription);
            this.Controls.Add(this.cBSystem);
            this.Controls.Add(this.bTestServer);
            this.Controls.Add(this.checkDisable);
            this.Controls.Add(this.bClose);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ServerForm";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.ServerForm_HelpButtonClicked);
            this.Shown += new EventHandler(this.ServerForm_Shown);
            this.HelpRequested += new HelpEventHandler(this.ServerForm_HelpRequested);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
