/*
 * Lets the user create, rename and delete named alarm filters and edit each filter's conditions,
 * working directly on the filter, operator and server lists the caller passes in. Two controls act
 * as lookup keys. Adding conditions, editing them, renaming and rebuilding the list find the
 * filter whose name equals the name text box. Selecting a filter, selecting a condition and
 * deleting a condition use the filter combo text. Selecting a filter or condition loads its values
 * into the editor controls, and later user edits of those controls are written back by
 * ChangeSelectedCondition. After each change InitConditionList rebuilds the readable condition
 * list and the filter's FilterString.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using Calendar;

namespace AlarmManagementSystem
{
    /// <summary>
    /// Modal editor for Filter objects and their Condition lists. It holds no copy of the filters:
    /// it adds, renames and removes entries in the caller's list in place.
    /// </summary>
    public class FilterForm : DevComponents.DotNetBar.Office2007Form
    {
        /// <summary>
        /// Filter last loaded by a selection in the filter combo, or assigned from outside through
        /// TheFilter.
        /// </summary>
        Filter theFilter;
        /// <summary>
        /// Replaced in the constructor by the caller's list, so every Add and Remove here changes
        /// the caller's data.
        /// </summary>
        List<Filter> theFilters = new List<Filter>();
        /// <summary>
        /// Caller's operators. Deleting a filter clears any OperatorFilter whose name matches it.
        /// </summary>
        List<Operator> theOperators = new List<Operator>();
        /// <summary>
        /// Caller's servers. Deleting a filter clears any server Filter whose name matches it.
        /// </summary>
        List<IGSSServer> theServers = new List<IGSSServer>();
        /// <summary>
        /// Filter groups checked before a delete. A filter listed in any group by name cannot be
        /// deleted. Null skips the check.
        /// </summary>
        List<Calendar.FilterGroup> theGroups;
        /// <summary>
        /// Configuration whose GlobalFilter is cleared when that filter is deleted.
        /// </summary>
        Configuration cfg;
        /// <summary>
        /// Designer caption of groupBox2, kept so the "editing" suffix can be added and removed
        /// without piling up.
        /// </summary>
        string groupbox2Text;
        /// <summary>
        /// Combo text captured on KeyDown. KeyUp compares against it to spot real edits and to
        /// restore the text when a rename would collide.
        /// </summary>
        string previousFilterName;
        /// <summary>
        /// Index selected in the condition list on the previous event. Clicking the same row again
        /// is treated as a deselect.
        /// </summary>
        int lastSelection = -1;
        /// <summary>
        /// Last name that cBFilters_KeyUp applied as a rename, so the same text is not processed
        /// twice.
        /// </summary>
        string lastAcceptedName;
        /// <summary>
        /// Set while cBFilters_SelectedIndexChanged loads a filter, so rBAnd_CheckedChanged does
        /// not write half-loaded values back into a condition.
        /// </summary>
        bool initializing;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button bDeleteFilter;
        private System.Windows.Forms.Button bAddFilter;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cBFilters;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ListBox lBConditions;
        private System.Windows.Forms.CheckBox cBActiveFalse;
        private System.Windows.Forms.TextBox tBFilterName;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button bDeleteCondition;
        private System.Windows.Forms.Button bAddCondition;
        private System.Windows.Forms.RadioButton rBOr;
        private System.Windows.Forms.RadioButton rBAnd;
        private _7TTextBox tBValue1;
        private System.Windows.Forms.Label labelValue;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cBCondition;
        private System.Windows.Forms.ComboBox cBProperty;
        private _7TTextBox tBValue2;
        private System.Windows.Forms.Label labelValue2;
        private System.Windows.Forms.TextBox tBValueText;
        private System.Windows.Forms.ComboBox cBStringCondition;
        private System.Windows.Forms.Button bClose;
        private IGSS.CultureManager cultureManager;

        /// <summary>
        /// Must be set by the caller before a filter is deleted, because bDeleteFilter_Click reads
        /// Cfg.GlobalFilter without a null check.
        /// </summary>
        public Configuration Cfg
        {
            get { return cfg; }
            set { cfg = value; }
        }

        /// <summary>
        /// Optional. When null, a delete does not check whether groups still use the filter.
        /// </summary>
        public List<FilterGroup> TheGroups
        {
            get { return theGroups; }
            set { theGroups = value; }
        }

        public Filter TheFilter
        {
            get { return theFilter; }
            // Setting a non-null filter puts its name in the combo text, which can select the
            // matching item and load it into the editor.
            set
            {
                theFilter = value;
                if (theFilter != null)
                    cBFilters.Text = theFilter.Name;
            }
        }

        /// <summary>
        /// The three lists are stored by reference, so changes made in the dialog are visible to
        /// the caller even without a save step.
        /// </summary>
        public FilterForm(ref List<Filter> Filters, ref List<Operator> Operators, ref List<IGSSServer> Servers)
        {
            theFilters = Filters;
            theOperators = Operators;
            theServers = Servers;
            InitializeComponent();
            // Read after InitializeComponent so the localized caption, not an empty string, is
            // stored.
            groupbox2Text = groupBox2.Text;

            // With no filters, or with no preselected filter, the combo shows the resource
            // placeholder. cBFilters_KeyDown refuses typing over that placeholder.
            if (theFilters.Count > 0)
            {
                foreach (Filter f in theFilters)
                    cBFilters.Items.Add(f.Name);
                // theFilter is still null at this point in the constructor, so the placeholder is
                // shown unless TheFilter is assigned later.
                if (theFilter != null)
                    cBFilters.Text = theFilter.Name;
                else
                    cBFilters.Text = AlarmManagementSystem.Properties.Resources.EnterNewFilter;
            }
            else
                cBFilters.Text = AlarmManagementSystem.Properties.Resources.EnterNewFilter;
            // Setting these indices fires the SelectedIndexChanged handlers. Index 0 of cBProperty
            // is a numeric property, so the numeric value box and comparison combo start out
            // visible.
            cBCondition.SelectedIndex = 0;
            cBProperty.SelectedIndex = 0;
            cBStringCondition.SelectedIndex = 0;
            // The name text box is still empty here, so no filter matches and the condition list
            // starts empty.
            InitConditionList();
        }

        /// <summary>
        /// Adds a new Filter
        /// </summary>
        private void bAddFilter_Click(object sender, EventArgs e)
        {
            // Clears the Enter key binding that tBFilterName_KeyUp sets while the typed name is
            // new.
            AcceptButton = null;
            // Blank or whitespace-only names are ignored without a message.
            if (tBFilterName.Text.Trim().Length > 0)
            {
                // FilterName compares with the untrimmed text box content, so the duplicate check
                // and the stored name both keep any surrounding spaces.
                Predicate<Filter> lastName = FilterName;
                if (theFilters.Exists(lastName))
                    DevComponents.DotNetBar.MessageBoxEx.Show(AlarmManagementSystem.Properties.Resources.FilterWithName +
                        " \"" + tBFilterName.Text + "\" " +
                        AlarmManagementSystem.Properties.Resources.alreadyExists, "Notifier",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                else
                {
                    // A new filter starts with no conditions and takes only its name and the "not"
                    // flag from the editor.
                    Filter tempfilter = new Filter();
                    tempfilter.Name = tBFilterName.Text;
                    tempfilter.NotFilter = cBActiveFalse.Checked;
                    theFilters.Add(tempfilter);
                    // Rebuilds the sorted combo list, then selects the new name so its empty
                    // condition list is loaded.
                    InitFilters();
                    cBFilters.Text = tBFilterName.Text;
                }
            }
        }

        /// <summary>
        /// Deletes a Filter
        /// </summary>
        private void bDeleteFilter_Click(object sender, EventArgs e)
        {
            Filter filter = null;
            // Matches by the combo text, not the name box. Only the first match is removed, after
            // which the loop breaks.
            foreach (Filter f in theFilters)
            {
                if (f.Name == cBFilters.Text)
                {
                    // Refuses the delete, with a warning naming the first group found, while any
                    // group still lists a filter with this name.
                    if (theGroups != null)
                    {
                        foreach (FilterGroup fg in theGroups)
                        {
                            foreach (Filter gtempf in fg.Filters)
                            {
                                if (f.Name == gtempf.Name)
                                {
                                    DevComponents.DotNetBar.MessageBoxEx.Show(AlarmManagementSystem.Properties.Resources.CantDeleteFilter_ +
                                        fg.Name, AlarmManagementSystem.Properties.Resources.Warning,
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Hand);
                                    return;
                                }
                            }
                        }
                    }
                    // Asks for confirmation. If the DotNetBar message box throws, the same
                    // question is asked with the standard MessageBox. Answering No leaves
                    // everything unchanged.
                    try
                    {
                        if (DevComponents.DotNetBar.MessageBoxEx.Show(AlarmManagementSystem.Properties.Resources.DeleteFilter +
                            " \"" + cBFilters.Text + "\" " + AlarmManagementSystem.Properties.Resources.fromConf,
                            "Notifier: " + AlarmManagementSystem.Properties.Resources.DeleteWarning,
                            MessageBoxButtons.YesNo,
                            MessageBoxIcon.Question) == DialogResult.No)
                            return;
                    }
                    catch
                    {
                        if (MessageBox.Show(AlarmManagementSystem.Properties.Resources.DeleteFilter +
                             " \"" + cBFilters.Text + "\" " + AlarmManagementSystem.Properties.Resources.fromConf,
                            "Notifier: " + AlarmManagementSystem.Properties.Resources.DeleteWarning,
                            MessageBoxButtons.YesNo,
                            MessageBoxIcon.Question) == DialogResult.No)
                            return;
                    }
                    // Removing inside the foreach is possible only because the loop breaks
                    // straight after.
                    theFilters.Remove(f);
                    filter = f;
                    break;
                }
            }
            // References are cleared by name, not by identity, so any operator or server holding a
            // filter with the same name loses it.
            if (filter != null)
            {
                foreach (Operator o in theOperators)
                {
                    if (o.OperatorFilter != null)
                        if (o.OperatorFilter.Name == cBFilters.Text)
                            o.OperatorFilter = null;
                }
                foreach (IGSSServer s in theServers)
                {
                    if (s.Filter != null)
                        if (s.Filter.Name == cBFilters.Text)
                            s.Filter = null;
                }
                if (Cfg.GlobalFilter != null)
                    if (Cfg.GlobalFilter.Name == filter.Name)
                        Cfg.GlobalFilter = null;
            }
            // Afterwards the first remaining filter (in sorted order) is selected. With none left
            // the editor goes back to the empty "enter new filter" state and focus moves to the
            // name box.
            InitFilters();
            if (cBFilters.Items.Count > 0)
                cBFilters.Text = cBFilters.Items[0].ToString();
            else
            {
                cBFilters.Text = AlarmManagementSystem.Properties.Resources.EnterNewFilter;
                tBFilterName.Text = "";
                cBActiveFalse.Checked = false;
                lBConditions.Items.Clear();
                tBFilterName.Focus();
            }
        }

        /// <summary>
        /// Adds a new Condition to a filter.
        /// </summary>
        private void bAddCondition_Click(object sender, EventArgs e)
        {
            // A condition needs a filter name. If no filter with that name exists yet, one is
            // created and added first, so Add Condition also acts as Add Filter.
            if (tBFilterName.Text.Length > 0)
            {
                Predicate<Filter> lastName = FilterName;
                Filter filter = theFilters.FindLast(lastName);
                if (filter == null)
                {
                    Filter tempfilter = new Filter();
                    tempfilter.NotFilter = cBActiveFalse.Checked;
                    tempfilter.Name = tBFilterName.Text;
                    theFilters.Add(tempfilter);
                    InitFilters();
                    cBFilters.Text = tBFilterName.Text;
                    filter = tempfilter;
                }
                // 'filter' is not null now.

                filter.conditions.Add(new Condition());
                // The new condition is always the last entry, so every field is written through
                // index Count - 1.
                filter.conditions[filter.conditions.Count - 1].And = rBAnd.Checked;
                // Property is the combo index cast to the enum, so the cBProperty item order has
                // to match the Condition.Properties order.
                filter.conditions[filter.conditions.Count - 1].Property = (Condition.Properties)cBProperty.SelectedIndex;
                // The nine properties listed here take a text comparison.
                // cBProperty_SelectedIndexChanged shows the text fields for a matching set of nine
                // combo indices, and the two lists have to stay in step.
                if (filter.conditions[filter.conditions.Count - 1].Property.Equals(Condition.Properties.Message) ||
                    filter.conditions[filter.conditions.Count - 1].Property.Equals(Condition.Properties.Area) ||
                    filter.conditions[filter.conditions.Count - 1].Property.Equals(Condition.Properties.Object) ||
                    filter.conditions[filter.conditions.Count - 1].Property.Equals(Condition.Properties.Priority) ||
                    filter.conditions[filter.conditions.Count - 1].Property.Equals(Condition.Properties.Class) ||
                    filter.conditions[filter.conditions.Count - 1].Property.Equals(Condition.Properties.Operator) ||
                    filter.conditions[filter.conditions.Count - 1].Property.Equals(Condition.Properties.Town) ||
                    filter.conditions[filter.conditions.Count - 1].Property.Equals(Condition.Properties.Address) ||
                    filter.conditions[filter.conditions.Count - 1].Property.Equals(Condition.Properties.Notes))
                {
                    // Text tokens follow the numeric ones in the enum. String combo index 0, 1 or
                    // 2 becomes token 5, 6 or 7, and display and loading subtract 5 again.
                    filter.conditions[filter.conditions.Count - 1].Token = (Condition.Tokens)
                        (cBStringCondition.SelectedIndex + 5);
                }
                else
                {
                    // Numeric comparisons map one-to-one: combo index n is token n.
                    filter.conditions[filter.conditions.Count - 1].Token =
                        (Condition.Tokens)cBCondition.SelectedIndex;
                }
                // Unparsable or empty input falls back to 0 for the first value and 1 for the
                // second. Parsing uses the current culture's decimal separator.
                try { filter.conditions[filter.conditions.Count - 1].Value1 = float.Parse(tBValue1.Text); }
                catch { filter.conditions[filter.conditions.Count - 1].Value1 = 0.0f; }
                try { filter.conditions[filter.conditions.Count - 1].Value2 = float.Parse(tBValue2.Text); }
                catch { filter.conditions[filter.conditions.Count - 1].Value2 = 1.0f; }
                filter.conditions[filter.conditions.Count - 1].ValueText = tBValueText.Text;
                // Rebuilds the visible list and FilterString so the new condition appears with its
                // AND/OR and brackets.
                InitConditionList();
            }
            else
            {
                DevComponents.DotNetBar.MessageBoxEx.Show(AlarmManagementSystem.Properties.Resources.PleaseSetFilterName, "Notifier",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                tBFilterName.Focus();
            }
        }

        /// <summary>
        /// Deletes a Condition from a Filter
        /// </summary>
        private void bDeleteCondition_Click(object sender, EventArgs e)
        {
            // Looks the filter up by the combo text. If no filter matches, nothing is deleted.
            Predicate<Filter> lastName = SelectedFilterName;
            Filter filter = null;
            filter = theFilters.Find(lastName);
            if (filter != null)
            {
                // List row i is conditions[i], because InitConditionList adds one row per
                // condition in order.
                if (lBConditions.SelectedIndex != -1)
                {
                    int tempSelectedIndex = lBConditions.SelectedIndex;
                    filter.conditions.RemoveAt(lBConditions.SelectedIndex);
                    InitConditionList();
                    // Keeps the selection at the same position after the removal, or on the new
                    // last row when the last row was removed. Example: with three rows and row 2
                    // deleted, row 1 becomes selected.
                    if (lBConditions.Items.Count > tempSelectedIndex)
                        lBConditions.SelectedIndex = tempSelectedIndex;
                    else if (lBConditions.Items.Count > 0)
                        lBConditions.SelectedIndex = lBConditions.Items.Count - 1;
                }
            }
        }

        /// <summary>
        /// When the selected filter is changed
        /// </summary>
        private void cBFilters_SelectedIndexChanged(object sender, EventArgs e)
        {
            Predicate<Filter> lastName = SelectedFilterName;
            Filter filter = null;
            filter = theFilters.Find(lastName);
            if (filter != null)
            {
                // Suppresses rBAnd_CheckedChanged while the AND/OR buttons are set from the loaded
                // condition.
                initializing = true;
                tBFilterName.Text = filter.Name;
                cBActiveFalse.Checked = filter.NotFilter;
                // Only the first condition's values are copied into the editor. With no conditions
                // the editor keeps whatever it showed before.
                if (filter.conditions != null)
                {
                    if (filter.conditions.Count > 0)
                    {
                        tBValue1.Text = filter.conditions[0].Value1.ToString();
                        tBValue2.Text = filter.conditions[0].Value2.ToString();
                        tBValueText.Text = filter.conditions[0].ValueText;
                        rBAnd.Checked = filter.conditions[0].And;
                        rBOr.Checked = !rBAnd.Checked;
                        if (filter.conditions[0].Token == Condition.Tokens.Equals ||
                            filter.conditions[0].Token == Condition.Tokens.Contains ||
                            filter.conditions[0].Token == Condition.Tokens.StartWith)
                        {
                            // Reverses the +5 offset used when storing text tokens. Example: token
                            // 6 selects string combo index 1.
                            cBStringCondition.SelectedIndex = (int)filter.conditions[0].Token - 5;
                        }
                        else
                        {
                            cBCondition.SelectedIndex = (int)filter.conditions[0].Token;
                        }
                        // Programmatic SelectedIndex changes fire SelectedIndexChanged, which only
                        // switches field visibility, and not SelectionChangeCommitted, so nothing
                        // is written back into the condition.
                        cBProperty.SelectedIndex = (int)filter.conditions[0].Property;
                    }
                }
                theFilter = filter;
                // Name box and combo now agree, so InitConditionList (which looks up by the name
                // box) shows this filter's conditions.
                InitConditionList();
                initializing = false;
            }
        }

        /// <summary>
        /// Keyup on the filter combobox.
        /// </summary>
        private void cBFilters_KeyUp(object sender, KeyEventArgs e)
        {
            // Navigation keys only move through the list and never count as a rename.
            if (e.KeyCode.Equals(Keys.Down) | e.KeyCode.Equals(Keys.Up) |
                e.KeyCode.Equals(Keys.Next) | e.KeyCode.Equals(Keys.Prior) |
                e.KeyCode.Equals(Keys.End) | e.KeyCode.Equals(Keys.Home) |
                e.KeyCode.Equals(Keys.Left) | e.KeyCode.Equals(Keys.Right))
            {
                return;
            }
            // key down (and subsequent) results in infinite loop and crash
            if (previousFilterName == cBFilters.Text)
            {
                return;
            }
            // The placeholder text is never taken as a filter name.
            if (cBFilters.Text == AlarmManagementSystem.Properties.Resources.EnterNewFilter)
            {
                return;
            }
            // already processed
            if (lastAcceptedName == cBFilters.Text)
            {
                return;
            }
            // Typing a name that already exists as an item restores the name held before the key
            // press, so two filters never share a name through this path.
            int tempIndex = cBFilters.Items.IndexOf(cBFilters.Text);
            if (tempIndex != -1)
            {
                cBFilters.Text = previousFilterName;
                return;
            }

            // Example: with "Pumps" loaded, typing "s" gives "Pumpss". The filter found under the
            // name box text "Pumps" is renamed, the name box is updated, and the combo item at the
            // old position is replaced.
            lastAcceptedName = cBFilters.Text;
            Predicate<Filter> lastName = FilterName;
            Filter filter = null;
            filter = theFilters.FindLast(lastName);
            if (filter != null)
            {
                // The item index is read before the name box changes, because afterwards the old
                // name can no longer be found.
                int tempFilterNameIndex = cBFilters.Items.IndexOf(tBFilterName.Text);
                filter.Name = cBFilters.Text;
                tBFilterName.Text = cBFilters.Text;
                cBFilters.Items.RemoveAt(tempFilterNameIndex);
                cBFilters.Items.Insert(tempFilterNameIndex, tBFilterName.Text);
            }
        }

        /// <summary>
        /// Checks if the name in the filterlist is the same as in the filter name textbox.
        /// </summary>
        private bool FilterName(Filter Fi)
        {
            return Fi.Name.Equals(tBFilterName.Text) ? true : false;
        }

        /// <summary>
        /// Checks if the name of the selected filter is the same as in the filterlist
        /// </summary>
        private bool SelectedFilterName(Filter Fi)
        {
            return Fi.Name.Equals(cBFilters.Text) ? true : false;
        }

        /// <summary>
        /// Initializes all filters
        /// </summary>
        private void InitFilters()
        {
            cBFilters.Items.Clear();
            if (theFilters.Count > 0)
            {
                foreach (Filter f in theFilters)
                    cBFilters.Items.Add(f.Name);
                cBFilters.Sorted = true;
            }
        }

        /// <summary>
        /// Update the conditions in the condition list
        /// </summary>
        private void InitConditionList()
        {

            lBConditions.Items.Clear();
            Predicate<Filter> lastName = FilterName;
            Filter filter = null;
            filter = theFilters.FindLast(lastName);
            if (filter != null && lBConditions.Items.Count == 0)
            {
                string condition;
                int i = 0;
                // FilterString is rebuilt from scratch on every call, so it always matches the
                // rows shown.
                filter.FilterString = "";
                foreach (Condition con in filter.conditions)
                {
                    i++;
                    condition = "";
                    // Each condition after the first starts with its own AND or OR. The first
                    // condition's And flag affects only bracketing.
                    if (i > 1)
                    {
                        if (con.And)
                            condition += AlarmManagementSystem.Properties.Resources.AND_;
                        else
                            condition += AlarmManagementSystem.Properties.Resources.OR_;
                    }
                    // An opening bracket is placed where an AND run starts: after an OR, or at the
                    // first condition when the second is AND. Example: A, B(And), C(Or) gives "(
                    // A", "AND B )", "OR C".
                    if ((!con.And && filter.conditions.Count > i && filter.conditions[i].And) ||
                         (filter.conditions.Count > i && filter.conditions[i].And && i == 1))
                    {
                        condition += "( ";
                    }
                    // The property label is taken from cBProperty by the enum value, so items and
                    // enum order must match.
                    condition += cBProperty.Items[(int)con.Property].ToString() + " ";
                    if (con.Token.Equals(Condition.Tokens.Equals) ||
                        con.Token.Equals(Condition.Tokens.Contains) ||
                        con.Token.Equals(Condition.Tokens.StartWith))
                    {
                        // Text conditions show the text value. Numeric ones show Value1, plus "AND
                        // Value2" for Between.
                        condition += cBStringCondition.Items[(int)con.Token - 5].ToString() + " ";
                        condition += con.ValueText;
                    }
                    else
                    {
                        condition += cBCondition.Items[(int)con.Token].ToString() + " ";
                        condition += con.Value1.ToString();
                        if (con.Token.Equals(Condition.Tokens.Between))
                        {
                            condition += " " + AlarmManagementSystem.Properties.Resources.AND_ + con.Value2.ToString();
                        }
                    }
                    // A closing bracket ends an AND run at the last condition or before an OR.
                    // Example: A, B(Or), C(And) gives "A", "OR ( B", "AND C )".
                    if ((con.And && filter.conditions.Count == i && i != 1) ||
                        (con.And && filter.conditions.Count > i && !filter.conditions[i].And && i != 1))
                    {
                        condition += " )";
                    }
                    lBConditions.Items.Add(condition);
                    if (i > 1)
                        filter.FilterString += "\r\n";
                    filter.FilterString += condition;
                }
            }
        }

        /// <summary>
        /// Change the Filters ActiveFilter
        /// </summary>
        private void cBActiveFalse_CheckedChanged(object sender, EventArgs e)
        {
            Predicate<Filter> lastName = FilterName;
            Filter filter = null;
            filter = theFilters.FindLast(lastName);
            if (filter != null)
                filter.NotFilter = cBActiveFalse.Checked;
            if (cBActiveFalse.Checked)
                groupBox1.Text = AlarmManagementSystem.Properties.Resources.SpecificationsAlarmFilterPass;
            else
                groupBox1.Text = AlarmManagementSystem.Properties.Resources.SpecificationsAlarmFilterOut;
        }

        /// <summary>
        /// With nothing preselected, the cursor starts in the name box so a new filter can be typed
        /// at once.
        /// </summary>
        private void FilterForm_Shown(object sender, EventArgs e)
        {
            if (theFilters.Count == 0 || theFilter == null)
                tBFilterName.Focus();
        }

        /// <summary>
        /// When selecting a condition in "Existing Conditions"
        /// </summary>
        private void lBConditions_SelectedIndexChanged(object sender, EventArgs e)
        {
            int tempSelectedIndex = lBConditions.SelectedIndex;
            // A repeat of the previous index is treated as a second click on the same row and
            // clears the selection.
            if (lastSelection == tempSelectedIndex)
            {
                lBConditions.ClearSelected();
                tempSelectedIndex = -1;
            }
            // With no selection Delete Condition is disabled and the group caption loses its
            // editing suffix.
            if (tempSelectedIndex == -1)
            {
                bDeleteCondition.Enabled = false;
                groupBox2.Text = groupbox2Text;
            }
            else
            {
                bDeleteCondition.Enabled = true;
                groupBox2.Text = groupbox2Text + " " + AlarmManagementSystem.Properties.Resources.Editing;
            }
            // Remembered after the enable/caption update, so the next event can tell a repeat
            // click from a new one.
            lastSelection = tempSelectedIndex;

            if (tempSelectedIndex >= 0)
            {
                Predicate<Filter> lastName = SelectedFilterName;
                Filter filter = null;
                filter = theFilters.Find(lastName);
                if (filter != null)
                {
                    tBValue1.Text = filter.conditions[tempSelectedIndex].Value1.ToString();
                    tBValue2.Text = filter.conditions[tempSelectedIndex].Value2.ToString();
                    tBValueText.Text = filter.conditions[tempSelectedIndex].ValueText;
                    // The AND handler is detached while the radio buttons are set, so loading does
                    // not call ChangeSelectedCondition and overwrite the condition being shown.
                    rBAnd.CheckedChanged -= rBAnd_CheckedChanged;
                    rBAnd.Checked = filter.conditions[tempSelectedIndex].And;
                    rBOr.Checked = !rBAnd.Checked;
                    rBAnd.CheckedChanged += rBAnd_CheckedChanged;
                    if (filter.conditions[tempSelectedIndex].Token == Condition.Tokens.Equals ||
                        filter.conditions[tempSelectedIndex].Token == Condition.Tokens.Contains ||
                        filter.conditions[tempSelectedIndex].Token == Condition.Tokens.StartWith)
                    {
                        cBStringCondition.SelectedIndex = (int)filter.conditions[tempSelectedIndex].Token - 5;
                    }
                    else
                    {
                        cBCondition.SelectedIndex = (int)filter.conditions[tempSelectedIndex].Token;
                    }
                    cBProperty.SelectedIndex = (int)filter.conditions[tempSelectedIndex].Property;
                    if (filter.NotFilter)
                        groupBox1.Text = AlarmManagementSystem.Properties.Resources.SpecificationsAlarmFilterPass;
                    else
                        groupBox1.Text = AlarmManagementSystem.Properties.Resources.SpecificationsAlarmFilterOut;
                }
            }
        }

        /// <summary>
        /// GUI handling when changing from double to string values.
        /// </summary>
        private void cBProperty_SelectedIndexChanged(object sender, EventArgs e)
        {
            int selected = cBProperty.SelectedIndex;
            if (selected == 3 || selected == 4 || selected == 5 ||
                selected == 7 || selected == 6 || selected == 11 ||
                selected == 10 || selected == 9 || selected == 12)
            {
                tBValueText.Visible = true;
                cBStringCondition.Visible = true;
                tBValue1.Visible = false;
                cBCondition.Visible = false;
                labelValue2.Visible = false;
                tBValue2.Visible = false;
                labelValue.Text = AlarmManagementSystem.Properties.Resources.Value + ":";
            }
            else
            {
                tBValueText.Visible = false;
                cBStringCondition.Visible = false;
                tBValue1.Visible = true;
                cBCondition.Visible = true;
                // Called directly so the second value box and label reflect the current comparison
                // when switching back to numeric fields.
                cBCondition_SelectedIndexChanged(sender, e);
            }
        }

        /// <summary>
        /// Comparison index 4 shows the second value box and relabels the first as "From".
        /// InitConditionList prints Value2 only for Between.
        /// </summary>
        private void cBCondition_SelectedIndexChanged(object sender, EventArgs e)
        {
            int selected = cBCondition.SelectedIndex;
            if (selected == 4)
            {
                labelValue2.Visible = true;
                tBValue2.Visible = true;
                labelValue.Text = "&" + AlarmManagementSystem.Properties.Resources.From + ":";
            }
            else
            {
                labelValue2.Visible = false;
                tBValue2.Visible = false;
                labelValue.Text = AlarmManagementSystem.Properties.Resources.Value + ":";
            }
        }

        /// <summary>
        /// When changing the filtername.
        /// </summary>
        private void tBFilterName_KeyUp(object sender, KeyEventArgs e)
        {
            Predicate<Filter> lastName = FilterName;
            Filter filter = null;
            filter = theFilters.FindLast(lastName);
            if (filter != null)
            {
                AcceptButton = null;
                // When the combo already shows this name, only the list needs refreshing.
                // Otherwise setting the combo text can select the filter and reload the editor.
                if (cBFilters.Text == tBFilterName.Text)
                    InitConditionList();
                else
                    cBFilters.Text = tBFilterName.Text;
            }
            else // no filter for the new filter name
            {
                lBConditions.Items.Clear();
                AcceptButton = bAddFilter;
            }
        }

        /// <summary>
        /// Writes the editor's current values into the selected condition of the filter named in
        /// the name box, then redraws the list. With no row selected it only redraws.
        /// </summary>
        private void ChangeSelectedCondition()
        {
            int tempSelectedIndex = lBConditions.SelectedIndex;
            if (tempSelectedIndex != -1)
            {
                Predicate<Filter> lastName = FilterName;
                Filter filter = theFilters.FindLast(lastName);
                if (filter != null)
                {
                    filter.conditions[tempSelectedIndex].And = rBAnd.Checked;
                    filter.conditions[tempSelectedIndex].Property = (Condition.Properties)cBProperty.SelectedIndex;
                    if (filter.conditions[tempSelectedIndex].Property.Equals(Condition.Properties.Message) ||
                        filter.conditions[tempSelectedIndex].Property.Equals(Condition.Properties.Area) ||
                        filter.conditions[tempSelectedIndex].Property.Equals(Condition.Properties.Object) ||
                        filter.conditions[tempSelectedIndex].Property.Equals(Condition.Properties.Priority) ||
                        filter.conditions[tempSelectedIndex].Property.Equals(Condition.Properties.Class) ||
                        filter.conditions[tempSelectedIndex].Property.Equals(Condition.Properties.Operator) ||
                        filter.conditions[tempSelectedIndex].Property.Equals(Condition.Properties.Town) ||
                        filter.conditions[tempSelectedIndex].Property.Equals(Condition.Properties.Address) ||
                        filter.conditions[tempSelectedIndex].Property.Equals(Condition.Properties.Notes))
                    {
                        filter.conditions[tempSelectedIndex].Token = (Condition.Tokens)(cBStringCondition.SelectedIndex + 5);
                    }
                    else
                    {
                        filter.conditions[tempSelectedIndex].Token = (Condition.Tokens)cBCondition.SelectedIndex;
                    }
                    // Same fallbacks as on add: 0 for a bad first value and 1 for a bad second
                    // value. Each key stroke in a value box writes the parsed value straight away.
                    try { filter.conditions[tempSelectedIndex].Value1 = float.Parse(tBValue1.Text); }
                    catch { filter.conditions[tempSelectedIndex].Value1 = 0.0f; }
                    try { filter.conditions[tempSelectedIndex].Value2 = float.Parse(tBValue2.Text); }
                    catch { filter.conditions[tempSelectedIndex].Value2 = 1.0f; }
                    filter.conditions[tempSelectedIndex].ValueText = tBValueText.Text;
                }
                else
                {
                    DevComponents.DotNetBar.MessageBoxEx.Show(AlarmManagementSystem.Properties.Resources.PleaseAddFilter,
                        "Notifier: " + AlarmManagementSystem.Properties.Resources.FilterConfiguration);
                }
            }
            InitConditionList();
            if (lBConditions.Items.Count > 0)
            {
                // Resetting lastSelection stops the reselect below from looking like a second
                // click on the same row, which would deselect it.
                lastSelection = -1;
                lBConditions.SelectedIndex = tempSelectedIndex;
            }

        }

        /// <summary>
        /// Only the AND button is wired, since checking OR unchecks AND and raises this event as
        /// well.
        /// </summary>
        private void rBAnd_CheckedChanged(object sender, EventArgs e)
        {
            if (initializing)
                return;
            ChangeSelectedCondition();
        }

        /// <summary>
        /// The key and SelectionChangeCommitted handlers below all commit the editor to the
        /// selected condition. SelectionChangeCommitted fires only for user changes, not when code
        /// sets SelectedIndex.
        /// </summary>
        private void tBValueText_KeyUp(object sender, KeyEventArgs e)
        {
            ChangeSelectedCondition();
        }

        private void tBValue1_KeyUp(object sender, KeyEventArgs e)
        {
            ChangeSelectedCondition();
        }

        private void cBProperty_SelectionChangeCommitted(object sender, EventArgs e)
        {
            ChangeSelectedCondition();
        }

        private void cBStringCondition_SelectionChangeCommitted(object sender, EventArgs e)
        {
            ChangeSelectedCondition();
        }

        private void cBCondition_SelectionChangeCommitted(object sender, EventArgs e)
        {
            ChangeSelectedCondition();
        }

        private void tBValue2_KeyUp(object sender, KeyEventArgs e)
        {
            ChangeSelectedCondition();
        }

        /// <summary>
        /// Linear search by exact name that returns the first match or null. Used only by the
        /// closing check.
        /// </summary>
        private Filter getFilterByName(string filterName)
        {
            foreach (Filter filter in theFilters)
            {
                if (filter.Name == filterName)
                {
                    return filter;
                }
            }
            return null;
        }

        /// <summary>
        /// If the name box holds a name with no filter behind it, asks whether to add it. Cancel
        /// keeps the form open, Yes adds it through bAddFilter_Click, and No closes without adding.
        /// </summary>
        private void FilterForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (tBFilterName.Text.Length > 0 && getFilterByName(tBFilterName.Text) == null)
            {
                DialogResult result = DevComponents.DotNetBar.MessageBoxEx.Show(AlarmManagementSystem.Properties.Resources.Filter +
                    " \"" + tBFilterName.Text + "\" " + AlarmManagementSystem.Properties.Resources.notAdded + ".\n\n" +
                    AlarmManagementSystem.Properties.Resources.SaveThisFilter + "?",
                    "Notifier: " + AlarmManagementSystem.Properties.Resources.Filter + AlarmManagementSystem.Properties.Resources._notSaved,
                    MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (result.Equals(DialogResult.Cancel))
                {
                    e.Cancel = true;
                }
                if (result.Equals(DialogResult.Yes))
                {
                    bAddFilter_Click(null, null);
                }
            }
            base.OnClosing(e);
        }

        /// <summary>
        /// Blocks typing while the placeholder is shown, and records the text before each key so
        /// cBFilters_KeyUp can tell whether the key changed it.
        /// </summary>
        private void cBFilters_KeyDown(object sender, KeyEventArgs e)
        {
            if (cBFilters.Text == AlarmManagementSystem.Properties.Resources.EnterNewFilter)
            {
                e.SuppressKeyPress = true;
                return;
            }
            previousFilterName = cBFilters.Text;
        }

        /// <summary>
        /// The help button, F1 and the title-bar help button all open the same help file for this
        /// form.
        /// </summary>
        private void buttonHelp_Click(object sender, EventArgs e)
        {
            AmsHelp.ShowFormHelp(this, Name, "Notifier.chm");
        }

        private void FilterForm_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            AmsHelp.ShowFormHelp(this, Name, "Notifier.chm");
        }

        private void FilterForm_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            AmsHelp.ShowFormHelp(this, Name, "Notifier.chm");
        }

        /// <summary>
        /// Disposes the designer component container, which owns cultureManager, before the base
        /// form cleanup.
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
        /// Creates and lays out the controls, fills the combo items from localized resources, and
        /// wires every event handler used above. The combo item order fixes the indices that the
        /// enum casts depend on.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FilterForm));
            this.bDeleteFilter = new System.Windows.Forms.Button();
            this.bAddFilter = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.cBFilters = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.bDeleteCondition = new System.Windows.Forms.Button();
            this.cBActiveFalse = new System.Windows.Forms.CheckBox();
            this.tBFilterName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.lBConditions = new System.Windows.Forms.ListBox();
            this.bAddCondition = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.cBStringCondition = new System.Windows.Forms.ComboBox();
            this.tBValueText = new System.Windows.Forms.TextBox();
            this.tBValue2 = new _7TTextBox();
            this.labelValue2 = new System.Windows.Forms.Label();
            this.cBCondition = new System.Windows.Forms.ComboBox();
            this.cBProperty = new System.Windows.Forms.ComboBox();
            this.tBValue1 = new _7TTextBox();
            this.labelValue = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.rBOr = new System.Windows.Forms.RadioButton();
            this.rBAnd = new System.Windows.Forms.RadioButton();
            this.bClose = new System.Windows.Forms.Button();
            this.cultureManager = new IGSS.CultureManager(this.components);
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // bDeleteFilter
            // 
            resources.ApplyResources(this.bDeleteFilter, "bDeleteFilter");
            this.bDeleteFilter.Name = "bDeleteFilter";
            this.bDeleteFilter.UseVisualStyleBackColor = true;
            this.bDeleteFilter.Click += new System.EventHandler(this.bDeleteFilter_Click);
            // 
            // bAddFilter
            // 
            resources.ApplyResources(this.bAddFilter, "bAddFilter");
            this.bAddFilter.Name = "bAddFilter";
            this.bAddFilter.UseVisualStyleBackColor = true;
            this.bAddFilter.Click += new System.EventHandler(this.bAddFilter_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // cBFilters
            // 
            this.cBFilters.FormattingEnabled = true;
            resources.ApplyResources(this.cBFilters, "cBFilters");
            this.cBFilters.Name = "cBFilters";
            this.cBFilters.Sorted = true;
            this.cBFilters.SelectedIndexChanged += new System.EventHandler(this.cBFilters_SelectedIndexChanged);
            this.cBFilters.KeyUp += new System.Windows.Forms.KeyEventHandler(this.cBFilters_KeyUp);
            this.cBFilters.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cBFilters_KeyDown);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.bDeleteCondition);
            this.groupBox1.Controls.Add(this.cBActiveFalse);
            this.groupBox1.Controls.Add(this.tBFilterName);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.bAddFilter);
            this.groupBox1.Controls.Add(this.lBConditions);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // bDeleteCondition
            // 
            resources.ApplyResources(this.bDeleteCondition, "bDeleteCondition");
            this.bDeleteCondition.Name = "bDeleteCondition";
            this.bDeleteCondition.UseVisualStyleBackColor = true;
            this.bDeleteCondition.Click += new System.EventHandler(this.bDeleteCondition_Click);
            // 
            // cBActiveFalse
            // 
            resources.ApplyResources(this.cBActiveFalse, "cBActiveFalse");
            this.cBActiveFalse.Name = "cBActiveFalse";
            this.cBActiveFalse.UseVisualStyleBackColor = true;
            this.cBActiveFalse.CheckedChanged += new System.EventHandler(this.cBActiveFalse_CheckedChanged);
            // 
            // tBFilterName
            // 
            resources.ApplyResources(this.tBFilterName, "tBFilterName");
            this.tBFilterName.Name = "tBFilterName";
            this.tBFilterName.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tBFilterName_KeyUp);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // lBConditions
            // 
            this.lBConditions.FormattingEnabled = true;
            resources.ApplyResources(this.lBConditions, "lBConditions");
            this.lBConditions.Name = "lBConditions";
            this.lBConditions.SelectedIndexChanged += new System.EventHandler(this.lBConditions_SelectedIndexChanged);
            // 
            // bAddCondition
            // 
            resources.ApplyResources(this.bAddCondition, "bAddCondition");
            this.bAddCondition.Name = "bAddCondition";
            this.bAddCondition.UseVisualStyleBackColor = true;
            this.bAddCondition.Click += new System.EventHandler(this.bAddCondition_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.cBStringCondition);
            this.groupBox2.Controls.Add(this.bAddCondition);
            this.groupBox2.Controls.Add(this.tBValueText);
            this.groupBox2.Controls.Add(this.tBValue2);
            this.groupBox2.Controls.Add(this.labelValue2);
            this.groupBox2.Controls.Add(this.cBCondition);
            this.groupBox2.Controls.Add(this.cBProperty);
            this.groupBox2.Controls.Add(this.tBValue1);
            this.groupBox2.Controls.Add(this.labelValue);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.rBOr);
            this.groupBox2.Controls.Add(this.rBAnd);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // cBStringCondition
            // 
            this.cBStringCondition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cBStringCondition.FormattingEnabled = true;
            this.cBStringCondition.Items.AddRange(new object[] {
            resources.GetString("cBStringCondition.Items"),
            resources.GetString("cBStringCondition.Items1"),
            resources.GetString("cBStringCondition.Items2")});
            resources.ApplyResources(this.cBStringCondition, "cBStringCondition");
            this.cBStringCondition.Name = "cBStringCondition";
            this.cBStringCondition.SelectionChangeCommitted += new System.EventHandler(this.cBStringCondition_SelectionChangeCommitted);
            // 
            // tBValueText
            // 
            resources.ApplyResources(this.tBValueText, "tBValueText");
            this.tBValueText.Name = "tBValueText";
            this.tBValueText.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tBValueText_KeyUp);
            // 
            // tBValue2
            // 
            this.tBValue2.InputType = _7TTextBox.NumEditType.Decimal;
            resources.ApplyResources(this.tBValue2, "tBValue2");
            this.tBValue2.Name = "tBValue2";
            this.tBValue2.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tBValue2_KeyUp);
            // 
            // labelValue2
            // 
            resources.ApplyResources(this.labelValue2, "labelValue2");
            this.labelValue2.Name = "labelValue2";
            // 
            // cBCondition
            // 
            this.cBCondition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cBCondition.FormattingEnabled = true;
            this.cBCondition.Items.AddRange(new object[] {
            resources.GetString("cBCondition.Items"),
            resources.GetString("cBCondition.Items1"),
            resources.GetString("cBCondition.Items2"),
            resources.GetString("cBCondition.Items3"),
            resources.GetString("cBCondition.Items4")});
            resources.ApplyResources(this.cBCondition, "cBCondition");
            this.cBCondition.Name = "cBCondition";
            this.cBCondition.SelectionChangeCommitted += new System.EventHandler(this.cBCondition_SelectionChangeCommitted);
            this.cBCondition.SelectedIndexChanged += new System.EventHandler(this.cBCondition_SelectedIndexChanged);
            // 
            // cBProperty
            // 
            this.cBProperty.DropDownHeight = 220;
            this.cBProperty.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cBProperty.FormattingEnabled = true;
            resources.ApplyResources(this.cBProperty, "cBProperty");
            this.cBProperty.Items.AddRange(new object[] {
            resources.GetString("cBProperty.Items"),
            resources.GetString("cBProperty.Items1"),
            resources.GetString("cBProperty.Items2"),
            resources.GetString("cBProperty.Items3"),
            resources.GetString("cBProperty.Items4"),
            resources.GetString("cBProperty.Items5"),
            resources.GetString("cBProperty.Items6"),
            resources.GetString("cBProperty.Items7"),
            resources.GetString("cBProperty.Items8"),
            resources.GetString("cBProperty.Items9"),
            resources.GetString("cBProperty.Items10"),
            resources.GetString("cBProperty.Items11"),
            resources.GetString("cBProperty.Items12")});
            this.cBProperty.Name = "cBProperty";
            this.cBProperty.SelectionChangeCommitted += new System.EventHandler(this.cBProperty_SelectionChangeCommitted);
            this.cBProperty.SelectedIndexChanged += new System.EventHandler(this.cBProperty_SelectedIndexChanged);
            // 
            // tBValue1
            // 
            this.tBValue1.InputType = _7TTextBox.NumEditType.Decimal;
            resources.ApplyResources(this.tBValue1, "tBValue1");
            this.tBValue1.Name = "tBValue1";
            this.tBValue1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tBValue1_KeyUp);
            // 
            // labelValue
            // 
            resources.ApplyResources(this.labelValue, "labelValue");
            this.labelValue.Name = "labelValue";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // rBOr
            // 
            resources.ApplyResources(this.rBOr, "rBOr");
            this.rBOr.Name = "rBOr";
            this.rBOr.UseVisualStyleBackColor = true;
            // 
            // rBAnd
            // 
            resources.ApplyResources(this.rBAnd, "rBAnd");
            this.rBAnd.Checked = true;
            this.rBAnd.Name = "rBAnd";
            this.rBAnd.TabStop = true;
            this.rBAnd.UseVisualStyleBackColor = true;
            this.rBAnd.CheckedChanged += new System.EventHandler(this.rBAnd_CheckedChanged);
            // 
            // bClose
            // 
            this.bClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.bClose, "bClose");
            this.bClose.Name = "bClose";
            this.bClose.UseVisualStyleBackColor = true;
            // 
            // cultureManager
            // 
            this.cultureManager.ManagedControl = this;
            // 
            // FilterForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Controls.Add(this.bClose);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.bDeleteFilter);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cBFilters);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FilterForm";
            this.ShowInTaskbar = false;
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.FilterForm_HelpButtonClicked);
            this.Shown += new System.EventHandler(this.FilterForm_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FilterForm_FormClosing);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.FilterForm_HelpRequested);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
