/*
 * Lets the user build, edit, rename and delete filter groups from lists shared with the caller.
 * The constructor takes the caller's lists, so every add, rename or delete here changes those
 * lists directly. Choosing a group in the combo box rebuilds both list boxes and loads the group's
 * AND/OR and active-false settings into the controls. The filter buttons then change that group
 * object directly. When the name in the text box differs from the combo box text, the group does
 * not exist yet, so the filter, checkbox and radio handlers first create it through
 * buttonAddGroup_Click. Cfg must be assigned before a group is deleted, because the delete handler
 * reads its GlobalFilterGroup.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Calendar;
using DevComponents.DotNetBar;

namespace AlarmManagementSystem
{
    public partial class FiltergroupForm : Office2007Form
    {
        /// <summary>
        /// The constructor replaces these four lists with the caller's lists, so the initial empty
        /// instances are never used.
        /// </summary>
        private List<Calendar.FilterGroup> groups = new List<Calendar.FilterGroup>();
        private List<Calendar.Filter> filters = new List<Calendar.Filter>();
        private List<IGSSServer> servers = new List<IGSSServer>();
        private List<Calendar.Operator> operators = new List<Calendar.Operator>();
        private Configuration cfg;
        public Configuration Cfg
        {
            get { return this.cfg; }
            set { this.cfg = value; }
        }

        /// <summary>
        /// The group being edited. The handlers change it in place. If it is null when the form
        /// loads, the combo box shows the new-group prompt.
        /// </summary>
        private FilterGroup theGroup;
        public FilterGroup TheGroup
        {
            get { return this.theGroup; }
            set { this.theGroup = value; }
        }


        /// <summary>
        /// Holds the combo box text captured on KeyDown, before the key changes it. cBGroups_KeyUp
        /// restores it when a rename would collide with another group's name.
        /// </summary>
        private string previousGroupName;
        /// <summary>
        /// Holds the last combo box text accepted as a rename, so later KeyUp events with the same
        /// text do nothing.
        /// </summary>
        private string lastAcceptedName;
        
        /// <summary>
        /// InitializeComponent must run before the loops, because it creates the controls they
        /// fill. Groups are added as objects, so the combo box shows their ToString, while filters
        /// are added by name. Both controls are sorted.
        /// </summary>
        public FiltergroupForm(ref List<Filter> Filters, ref List<FilterGroup> Groups, ref List<Operator> Operators, ref List<IGSSServer> Servers)
        {
            this.groups = Groups;
            this.filters = Filters;
            this.operators = Operators;
            this.servers = Servers;
            InitializeComponent();
            foreach (FilterGroup f in Groups)
            {
               this.cBGroups.Items.Add(f);
            }
            foreach (Filter f in filters)
            {
                this.lBFilters.Items.Add(f.Name);
            }
        }

        /// <summary>
        /// Rebuilds both lists from scratch: it refills the available list with every filter name,
        /// then moves the group's filters to the selected list. Other handlers call it to refresh
        /// the view after changing the group.
        /// </summary>
        private void cBGroups_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.lBFilters.Items.Clear();
            this.lBSelectedFilters.Items.Clear();
            foreach (Filter f in filters)
            {
                this.lBFilters.Items.Add(f.Name);
            }
            string groupName = this.cBGroups.Text;
            // tBGroupName_KeyUp passes the text box as sender, so the name typed there is used. On
            // that path theGroup is already set, so it is shown even if the combo box text names
            // no group.
            if (sender.GetType().Equals(typeof(TextBox)))
            {
                groupName = ((TextBox)sender).Text;
            }
            if (getGroup(this.cBGroups.Text) != null)
            {
                this.theGroup = getGroup(groupName);
            }
            if (this.theGroup != null)
            {
                this.tBGroupName.Text = groupName;
                foreach (Filter f in theGroup.Filters)
                {
                    // Null entries in the group's filter list are skipped.
                    if (f != null)
                    {
                        this.lBFilters.Items.Remove(f.Name);
                        this.lBSelectedFilters.Items.Add(f.Name);
                    }
                }
                // Setting Checked raises the CheckedChanged handlers only when the value actually
                // changes; those handlers also update the group box caption.
                this.checkActiveFalse.Checked = this.theGroup.ActiveFalse;
                this.rBAnd.Checked = this.theGroup.AndCombine;
                this.rBOr.Checked = !this.theGroup.AndCombine;
            }
        }

        /// <summary>
        /// Also runs on double-click in the available list. Example: the combo box shows the prompt
        /// and the text box holds "Night". The filter name goes into the selected list, and
        /// buttonAddGroup_Click creates "Night" containing that filter. Otherwise the filter is
        /// added to the existing group and the view is refreshed.
        /// </summary>
        private void buttonAddFilter_Click(object sender, EventArgs e)
        {
            if (this.lBFilters.Text.Trim().Length > 0)
            {
                if (this.tBGroupName.Text.Trim() != this.cBGroups.Text.Trim())
                {
                    this.lBSelectedFilters.Items.Add(this.lBFilters.Text);
                    buttonAddGroup_Click(sender, e);
                    return;
                }
                this.theGroup.addFilter(getFilter(this.lBFilters.Text));
                cBGroups_SelectedIndexChanged(sender, e);
            }
        }

        /// <summary>
        /// If the group does not exist yet, removing the name from the selected list is enough,
        /// because the new group is built from that list.
        /// </summary>
        private void buttonRemoveFilter_Click(object sender, EventArgs e)
        {
            if (this.tBGroupName.Text.Trim() != this.cBGroups.Text.Trim())
            {
                this.lBSelectedFilters.Items.Remove(this.lBSelectedFilters.SelectedItem);
                buttonAddGroup_Click(sender, e);
                return;
            }
            // The loop only reads the list box while removing filters from the group by name. The
            // list box is rebuilt afterwards, so its selection stays valid throughout the loop.
            for (int i = 0; i < this.lBSelectedFilters.SelectedItems.Count; i++)
            {
                if (this.lBSelectedFilters.SelectedItems[i].ToString().Length > 0)
                {
                    this.theGroup.removeFilter(this.lBSelectedFilters.SelectedItems[i].ToString());
                }
            }
            cBGroups_SelectedIndexChanged(sender, e);
        }

        /// <summary>
        /// With no groups at all, focus goes to the name box, since a new group is the only option.
        /// </summary>
        private void FiltergroupForm_Load(object sender, EventArgs e)
        {
            if (groups.Count == 0)
            {
                this.tBGroupName.Focus();
            }
            if (this.theGroup == null)
            {
                this.cBGroups.Text = AlarmManagementSystem.Properties.Resources.EnterNewFilterGroup;
                return;
            }
            this.cBGroups.Text = this.theGroup.Name;
        }

        /// <summary>
        /// Shows the highlighted filter's condition text. NotFilter selects the "false when"
        /// caption instead of "true when".
        /// </summary>
        private void lBFilters_SelectedIndexChanged(object sender, EventArgs e)
        {
            Calendar.Filter filter = getFilter(lBFilters.Text);

            if (filter != null)
            {

                if (filter.NotFilter)
                {
                    this.labelSelectedFilter.Text = AlarmManagementSystem.Properties.Resources.SelectedFilter + " - "
                        + AlarmManagementSystem.Properties.Resources.FilterIsFalseWhen;
                }
                else
                {
                    this.labelSelectedFilter.Text = AlarmManagementSystem.Properties.Resources.SelectedFilter + " - "
                        + AlarmManagementSystem.Properties.Resources.FilterIsTrueWhen;
                }
                // A multi-line TextBox needs CRLF to break lines, so each LF in the stored filter
                // string is widened.
                this.tBConditions.Text = filter.FilterString.Replace("\n", "\r\n");
            }
        }

        /// <summary>
        /// Does the same as lBFilters_SelectedIndexChanged, but for the group's selected list.
        /// </summary>
        private void lBSelectedFilters_SelectedIndexChanged(object sender, EventArgs e)
        {
            Calendar.Filter filter = getFilter(lBSelectedFilters.Text);
            if (filter != null)
            {
                if (filter.NotFilter)
                {
                    this.labelSelectedFilter.Text = AlarmManagementSystem.Properties.Resources.SelectedFilter + " - "
                        + AlarmManagementSystem.Properties.Resources.FilterIsFalseWhen;
                }
                else
                {
                    this.labelSelectedFilter.Text = AlarmManagementSystem.Properties.Resources.SelectedFilter + " - "
                        + AlarmManagementSystem.Properties.Resources.FilterIsTrueWhen;
                }
                this.tBConditions.Text = filter.FilterString.Replace("\n", "\r\n");
            }
        }

        /// <summary>
        /// Linear search by exact, case-sensitive name. Returns the first match, or null when no
        /// filter has that name.
        /// </summary>
        private Calendar.Filter getFilter(string filterName)
        {
            foreach (Calendar.Filter f in filters)
            {
                if (f.Name == filterName)
                {
                    return f;
                }
            }
            return null;
        }

        /// <summary>
        /// Searches by exact name and returns the first match, or null. Group names are kept unique
        /// by buttonAddGroup_Click and cBGroups_KeyUp.
        /// </summary>
        private Calendar.FilterGroup getGroup(string groupName)
        {
            foreach (Calendar.FilterGroup fg in groups)
            {
                if (fg.Name == groupName)
                {
                    return fg;
                }
            }
            return null;
        }

        /// <summary>
        /// Creates a group from the trimmed text box name, copying the current checkbox and radio
        /// state. It adds each name in the selected list that resolves to a filter. A duplicate
        /// name stops with a message, and an empty name only moves focus to the text box.
        /// </summary>
        private void buttonAddGroup_Click(object sender, EventArgs e)
        {
            if (this.tBGroupName.Text.Trim().Length > 0)
            {
                if (getGroup(this.tBGroupName.Text.Trim()) != null)
                {
                    DevComponents.DotNetBar.MessageBoxEx.Show("This filter group has already been added");
                    return;
                }
                theGroup = new Calendar.FilterGroup(this.tBGroupName.Text.Trim());
                theGroup.ActiveFalse = checkActiveFalse.Checked;
                theGroup.AndCombine = rBAnd.Checked;
                for (int i = 0; i < this.lBSelectedFilters.Items.Count; i++)
                {
                    Calendar.Filter f = getFilter(lBSelectedFilters.Items[i].ToString());
                    if (f != null)
                    {
                        theGroup.addFilter(f);
                    }
                }
                // The group is added to both the shared list and the combo box, and the combo box
                // text is set to its name. The text box and combo box now match, so later handlers
                // edit this group instead of creating another one.
                this.groups.Add(theGroup);
                this.cBGroups.Items.Add(theGroup);
                this.cBGroups.Text = theGroup.Name;
                // The name now exists, so Enter closes the form again instead of adding.
                this.AcceptButton = this.buttonClose;
            }
            else
            {
                this.tBGroupName.Focus();
            }
        }

        /// <summary>
        /// Does nothing while the combo box is empty or shows the new-group prompt.
        /// </summary>
        private void buttonDelete_Click(object sender, EventArgs e)
        {
            if (this.cBGroups.Text.Length > 0 && this.cBGroups.Text != AlarmManagementSystem.Properties.Resources.EnterNewFilterGroup)
            {
                if (DevComponents.DotNetBar.MessageBoxEx.Show(AlarmManagementSystem.Properties.Resources.DeleteFilterGroup
                    + " \"" + cBGroups.Text + "\" "
                    + AlarmManagementSystem.Properties.Resources.fromConf,
                    "Notifier: " + AlarmManagementSystem.Properties.Resources.DeleteWarning,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question)== DialogResult.No)
                {
                    return;
                }
                FilterGroup fg = getGroup(this.cBGroups.Text);
                if (fg != null)
                {
                    this.groups.Remove(fg);
                    // Operators, servers and the global setting are matched by name, and each one
                    // pointing at the deleted group is cleared.
                    foreach (Operator o in operators)
                    {
                        if (o.FilterGroup != null && o.FilterGroup.Name == fg.Name)
                        {
                            o.FilterGroup = null;
                        }
                    }
                    foreach (IGSSServer server in servers)
                    {
                        if (server.FilterGroup != null && server.FilterGroup.Name == fg.Name)
                        {
                            server.FilterGroup = null;
                        }
                    }                 
                    if (cfg.GlobalFilterGroup != null && cfg.GlobalFilterGroup.Name == fg.Name)
                    {
                        cfg.GlobalFilterGroup = null;
                    }
                }
                this.cBGroups.Items.Remove(cBGroups.SelectedItem);                
                this.cBGroups.Text = AlarmManagementSystem.Properties.Resources.EnterNewFilterGroup;
            }
        }

        /// <summary>
        /// If the name is still pending, the group is created first, so the flag lands on it. The
        /// caption is then chosen from the four combinations of invert and AND/OR.
        /// </summary>
        private void checkActiveFalse_CheckedChanged(object sender, EventArgs e)
        {
            if (this.tBGroupName.Text.Trim() != this.cBGroups.Text.Trim())
            {
                buttonAddGroup_Click(sender, e);
            }
            if (this.checkActiveFalse.Checked)
            {
                if (this.theGroup != null)
                {
                    this.theGroup.ActiveFalse = true;
                }
                if (this.rBAnd.Checked)
                {
                    this.gBGroup.Text = AlarmManagementSystem.Properties.Resources.SpecificationsAlarmFilterGroupAndInvert;
                }
                else
                {
                    this.gBGroup.Text = AlarmManagementSystem.Properties.Resources.SpecificationsAlarmFilterGroupOrInvert;
                }
            }
            else
            {
                if (this.theGroup != null)
                {
                    this.theGroup.ActiveFalse = false;
                }
                if (this.rBAnd.Checked)
                {
                    this.gBGroup.Text = AlarmManagementSystem.Properties.Resources.SpecificationsAlarmFilterGroupAnd;
                }
                else
                {
                    this.gBGroup.Text = AlarmManagementSystem.Properties.Resources.SpecificationsAlarmFilterGroupOr;
                }
            }

        }

        private void FiltergroupForm_Shown(object sender, EventArgs e)
        {
            this.tBGroupName.Focus();
        }

        /// <summary>
        /// While the prompt text is shown, keystrokes are suppressed so the prompt cannot be
        /// edited.
        /// </summary>
        private void cBGroups_KeyDown(object sender, KeyEventArgs e)
        {
            if (this.cBGroups.Text == AlarmManagementSystem.Properties.Resources.EnterNewFilterGroup)
            {
                e.SuppressKeyPress = true;
                return;
            }
            this.previousGroupName = this.cBGroups.Text; // Used to be able to go back to the previous name.            
        }

        /// <summary>
        /// For a new name, Enter triggers Add; for an existing name, that group is loaded and Enter
        /// closes. The text box is passed as sender so the refresh uses the typed name.
        /// </summary>
        private void tBGroupName_KeyUp(object sender, KeyEventArgs e)
        {
            if (this.tBGroupName.Text.Trim().Length > 0)
            {
                FilterGroup g = getGroup(this.tBGroupName.Text.Trim());
                if (g == null)
                {
                    this.AcceptButton = this.buttonAddGroup;
                }
                else
                {
                    this.AcceptButton = this.buttonClose;
                    this.theGroup = g;
                    this.cBGroups_SelectedIndexChanged(sender, e);
                }
            }
        }

        /// <summary>
        /// Handles a rename typed into the combo box. Navigation keys, unchanged text, the prompt
        /// and the last accepted text are ignored. Example: the user types "t" after "Nigh" and
        /// another group is named "Night". The text goes back to "Nigh".
        /// </summary>
        private void cBGroups_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode.Equals(Keys.Down) || e.KeyCode.Equals(Keys.Up)
                || e.KeyCode.Equals(Keys.Next) || e.KeyCode.Equals(Keys.Prior)
                || e.KeyCode.Equals(Keys.End) || e.KeyCode.Equals(Keys.Home)
                || e.KeyCode.Equals(Keys.Left) || e.KeyCode.Equals(Keys.Right))
            {
                return;
            }
            if (previousGroupName == cBGroups.Text)
            {
                return;
            }
            if (cBGroups.Text == AlarmManagementSystem.Properties.Resources.EnterNewFilterGroup)
            {
                return;
            }
            if (lastAcceptedName == cBGroups.Text)
            {
                return;
            }
            if (getGroup(cBGroups.Text) != null)
            {
                cBGroups.Text = previousGroupName;
                return;
            }
            lastAcceptedName = cBGroups.Text;
            // The text box still holds the group's old name, so it is used to find the group being
            // renamed.
            FilterGroup newName = getGroup(this.tBGroupName.Text);
            if (newName != null)
            {
                int index = cBGroups.Items.IndexOf(theGroup);
                newName.Name = cBGroups.Text;
                theGroup.Name = cBGroups.Text;
                this.tBGroupName.Text = cBGroups.Text;
                // The item is removed and re-added so the combo box list shows the new name.
                if (index != -1)
                {
                    this.cBGroups.Items.RemoveAt(index);
                    this.cBGroups.Items.Insert(index, theGroup);
                }
            }
        }

        private void buttonHelp_Click(object sender, EventArgs e)
        {
            AmsHelp.ShowFormHelp(this,this.Name,"Notifier.chm");
        }

        /// <summary>
        /// Raised by F1; opens this form's topic from the help file.
        /// </summary>
        private void FiltergroupForm_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            AmsHelp.ShowFormHelp(this, this.Name, "Notifier.chm");
        }

        /// <summary>
        /// Only rBAnd has a handler. rBOr shares its group box, so checking rBOr unchecks rBAnd and
        /// this still runs. It creates a pending group first, then stores the mode and updates the
        /// caption.
        /// </summary>
        private void rBAnd_CheckedChanged(object sender, EventArgs e)
        {
            if (this.tBGroupName.Text.Trim() != this.cBGroups.Text.Trim())
            {                
                buttonAddGroup_Click(sender, e);
            }
            if (this.theGroup != null)
            {
                this.theGroup.AndCombine = rBAnd.Checked;
            }
            if (this.rBAnd.Checked)
            {
                if (this.checkActiveFalse.Checked)
                {
                    this.gBGroup.Text = AlarmManagementSystem.Properties.Resources.SpecificationsAlarmFilterGroupAndInvert;
                }
                else
                {
                    this.gBGroup.Text = AlarmManagementSystem.Properties.Resources.SpecificationsAlarmFilterGroupAnd;
                }
            }
            else
            {
                if (this.checkActiveFalse.Checked)
                {
                    this.gBGroup.Text = AlarmManagementSystem.Properties.Resources.SpecificationsAlarmFilterGroupOrInvert;
                }
                else
                {
                    this.gBGroup.Text = AlarmManagementSystem.Properties.Resources.SpecificationsAlarmFilterGroupOr;
                }
            }
        }

        /// <summary>
        /// Raised by the title-bar help button, which the designer enables with HelpButton.
        /// </summary>
        private void FiltergroupForm_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            AmsHelp.ShowFormHelp(this, this.Name, "Notifier.chm");
        }

    }
}
