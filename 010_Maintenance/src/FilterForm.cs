/*
 * Edits a job filter in a dialog through a working list of conditions. The caller sets TheFilter
 * before showing the form, and the Load handler copies its name and flags into the controls and a
 * new Condition made from each of its conditions into that list. Picking a list entry loads that
 * condition into the editor row through showCondition. Add, Replace and Remove change the list
 * through readCondition and refreshList, which rebuilds every entry's text with describe. OK hands
 * the list itself to the filter; Cancel leaves the filter as it was.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Maintenance
{
    /// <summary>
    /// Edits a job filter: its name, the invert and protect flags and its conditions (property,
    /// test and values; "And" joins a condition to the one before it). The filter changes only on
    /// OK.
    /// </summary>
    public partial class FilterForm : Form
    {
        /// <summary>
        /// Must be set before the form loads, since the Load handler reads it; OK writes into this
        /// same object.
        /// </summary>
        public Filter TheFilter;

        private List<Condition> conditions = new List<Condition>();
        private TextBox textName = new TextBox();
        private CheckBox checkNot = new CheckBox();
        private CheckBox checkProtect = new CheckBox();
        private ListBox listConditions = new ListBox();
        private ComboBox comboRelation = new ComboBox();
        private ComboBox comboProperty = new ComboBox();
        private ComboBox comboToken = new ComboBox();
        private TextBox textValue1 = new TextBox();
        private TextBox textValue2 = new TextBox();
        private DateTimePicker date1 = new DateTimePicker();
        private DateTimePicker date2 = new DateTimePicker();

        public FilterForm()
        {
            Text = "Filter";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(560, 420);

            add(new Label { Text = "Name" }, 12, 15, 80);
            add(textName, 100, 12, 300);
            checkNot.Text = "Not (show the jobs that don't match)";
            add(checkNot, 100, 40, 300);
            checkProtect.Text = "Protected";
            add(checkProtect, 410, 40, 130);
            add(listConditions, 12, 70, 530);
            listConditions.Height = 150;
            listConditions.SelectedIndexChanged += delegate { showCondition(); };

            int y = 235;
            comboRelation.Items.AddRange(new object[] { "And", "Or" });
            // selectedType and readCondition cast the selected index straight to Properties, which
            // holds only while the enum's values run 0, 1, 2 in order without gaps.
            comboProperty.Items.AddRange(Enum.GetNames(typeof(Condition.Properties)));
            foreach (ComboBox c in new ComboBox[] { comboRelation, comboProperty, comboToken })
                c.DropDownStyle = ComboBoxStyle.DropDownList;
            add(comboRelation, 12, y, 70);
            add(comboProperty, 90, y, 150);
            add(comboToken, 250, y, 150);
            comboProperty.SelectedIndexChanged += delegate { fillTokens(); };
            add(textValue1, 12, y + 30, 190);
            add(textValue2, 212, y + 30, 190);
            add(date1, 12, y + 60, 190);
            add(date2, 212, y + 60, 190);
            date1.Format = date2.Format = DateTimePickerFormat.Custom;
            date1.CustomFormat = date2.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            // readCondition(null) appends on success; selecting the new last entry then loads it
            // back through showCondition.
            addButton("Add", 440, y, delegate { if (readCondition(null)) listConditions.SelectedIndex = listConditions.Items.Count - 1; });
            addButton("Replace", 440, y + 30, delegate
            {
                if (listConditions.SelectedIndex >= 0)
                    readCondition(conditions[listConditions.SelectedIndex]);
            });
            addButton("Remove", 440, y + 60, delegate
            {
                if (listConditions.SelectedIndex >= 0)
                {
                    // refreshList keeps the old index if it still exists: removing entry 0 of 3
                    // selects the new entry 0, while removing entry 2 of 3 selects nothing.
                    conditions.RemoveAt(listConditions.SelectedIndex);
                    refreshList();
                }
            });
            Button ok = addButton("OK", 360, 385, delegate
            {
                TheFilter.Name = textName.Text;
                TheFilter.NotFilter = checkNot.Checked;
                TheFilter.Protect = checkProtect.Checked;
                TheFilter.conditions = conditions;
                DialogResult = DialogResult.OK;
            });
            Button cancel = addButton("Cancel", 450, 385, null);
            cancel.DialogResult = DialogResult.Cancel;
            AcceptButton = ok;
            CancelButton = cancel;
            Load += delegate
            {
                textName.Text = TheFilter.Name;
                checkNot.Checked = TheFilter.NotFilter;
                checkProtect.Checked = TheFilter.Protect;
                foreach (Condition c in TheFilter.conditions)
                    conditions.Add(new Condition(c));
                // Setting the property index fires fillTokens, so the test list is filled before
                // any condition is shown or read.
                comboRelation.SelectedIndex = 0;
                comboProperty.SelectedIndex = 0;
                refreshList();
            };
        }

        private void add(Control c, int x, int y, int width)
        {
            c.SetBounds(x, y, width, c.Height);
            Controls.Add(c);
        }

        private Button addButton(string text, int x, int y, EventHandler click)
        {
            Button b = new Button { Text = text };
            b.SetBounds(x, y, 85, 25);
            if (click != null)
                b.Click += click;
            Controls.Add(b);
            return b;
        }

        /// <summary>The tests that fit a property's kind: text, value, date or job type.</summary>
        private static Condition.Tokens[] tokensOf(Condition.CondType type)
        {
            switch (type)
            {
                case Condition.CondType.CE_String:
                    return new Condition.Tokens[] { Condition.Tokens.Begins, Condition.Tokens.Match };
                case Condition.CondType.CE_Value:
                    return new Condition.Tokens[] { Condition.Tokens.Greater, Condition.Tokens.Less, Condition.Tokens.Equal, Condition.Tokens.Different, Condition.Tokens.Between };
                case Condition.CondType.CE_Type:
                    return new Condition.Tokens[] { Condition.Tokens.Type };
                // Every kind not named above is treated as a date kind.
                default:
                    return new Condition.Tokens[] { Condition.Tokens.On, Condition.Tokens.BetweenTimes, Condition.Tokens.Yesterday, Condition.Tokens.Today, Condition.Tokens.InTheLastDays };
            }
        }

        private Condition.CondType selectedType()
        {
            // A throwaway condition, made only to ask condType about the chosen property.
            Condition c = new Condition();
            c.Property = (Condition.Properties)comboProperty.SelectedIndex;
            return c.condType();
        }

        private void fillTokens()
        {
            comboToken.Items.Clear();
            // For the job type property the list holds JobTypes values rather than tests;
            // readCondition and showCondition read and set the item as a JobTypes.
            if (selectedType() == Condition.CondType.CE_Type)
                foreach (JobTypes t in Enum.GetValues(typeof(JobTypes)))
                    comboToken.Items.Add(t);
            else
                foreach (Condition.Tokens t in tokensOf(selectedType()))
                    comboToken.Items.Add(t);
            // Each branch adds at least one item, so index 0 exists.
            comboToken.SelectedIndex = 0;
        }

        private void showCondition()
        {
            if (listConditions.SelectedIndex < 0)
                return;
            Condition c = conditions[listConditions.SelectedIndex];
            comboRelation.SelectedIndex = c.And ? 0 : 1;
            comboProperty.SelectedIndex = (int)c.Property;
            // A job type condition keeps the type number in Value1, so it is shown as the matching
            // list item.
            if (c.condType() == Condition.CondType.CE_Type)
                comboToken.SelectedItem = (JobTypes)(int)c.Value1;
            else
                comboToken.SelectedItem = c.Token;
            textValue1.Text = c.condType() == Condition.CondType.CE_String ? c.ValueText : c.Value1.ToString();
            textValue2.Text = c.Value2.ToString();
            // A date at or below the picker's MinDate, such as an unset DateTime, is not assigned,
            // because DateTimePicker rejects values below MinDate; the picker keeps its current
            // date.
            if (c.Date1 > date1.MinDate)
                date1.Value = c.Date1;
            if (c.Date2 > date2.MinDate)
                date2.Value = c.Date2;
        }

        /// <summary>Reads the editor into the condition given, or into a new one that is added.</summary>
        private bool readCondition(Condition c)
        {
            Condition cond = c ?? new Condition();
            float v1 = 0, v2 = 0;
            cond.And = comboRelation.SelectedIndex == 0;
            cond.Property = (Condition.Properties)comboProperty.SelectedIndex;
            Condition.CondType type = cond.condType();
            // Text conditions skip the number parsing below, so their Value1 and Value2 become 0
            // in the step after it.
            if (type == Condition.CondType.CE_String)
                cond.ValueText = textValue1.Text;
            else if (type == Condition.CondType.CE_Type)
            {
                cond.Token = Condition.Tokens.Type;
                cond.Value1 = (int)(JobTypes)comboToken.SelectedItem;
            }
            else if (!Single.TryParse(textValue1.Text, out v1) && type == Condition.CondType.CE_Value
                     || !Single.TryParse(textValue2.Text, out v2) && (Condition.Tokens)comboToken.SelectedItem == Condition.Tokens.Between)
            {
                // A number is required only where it is used: the first for value tests, the
                // second for Between. Elsewhere a failed parse leaves 0, so InTheLastDays with
                // "abc" stores 0 days.
                MessageBox.Show(this, "Please enter a number.", Text);
                return false;
            }
            if (type != Condition.CondType.CE_Type)
            {
                // Example: Greater with "12.5" in the first box stores Token Greater, Value1 12.5
                // and Value2 0.
                cond.Token = (Condition.Tokens)comboToken.SelectedItem;
                cond.Value1 = v1;
                cond.Value2 = v2;
            }
            // Both picker dates are stored whatever the kind; describe shows them only for date
            // tests.
            cond.Date1 = date1.Value;
            cond.Date2 = date2.Value;
            // Replace already edited the selected object in place, so only a new condition is
            // added.
            if (c == null)
                conditions.Add(cond);
            refreshList();
            return true;
        }

        private void refreshList()
        {
            // sel is read before Clear resets the selection; -1 stays -1, and an index past the
            // new end leaves nothing selected.
            int sel = listConditions.SelectedIndex;
            listConditions.Items.Clear();
            for (int i = 0; i < conditions.Count; i++)
                listConditions.Items.Add(describe(conditions[i], i));
            if (sel < listConditions.Items.Count)
                listConditions.SelectedIndex = sel;
        }

        private static string describe(Condition c, int ix)
        {
            // The first entry gets no And or Or, since a relation joins a condition to the one
            // before it.
            string s = (ix == 0 ? "" : c.And ? "And " : "Or ") + c.Property + " ";
            switch (c.condType())
            {
                case Condition.CondType.CE_String: return s + c.Token + " \"" + c.ValueText + "\"";
                case Condition.CondType.CE_Type: return s + "= " + (JobTypes)(int)c.Value1;
                case Condition.CondType.CE_Value: return s + c.Token + " " + c.Value1 + (c.Token == Condition.Tokens.Between ? " - " + c.Value2 : "");
            }
            // Date kinds: On, BetweenTimes and InTheLastDays add their values, while Yesterday and
            // Today fall through to the bare test name.
            switch (c.Token)
            {
                case Condition.Tokens.On: return s + "on " + c.Date1.ToShortDateString();
                case Condition.Tokens.BetweenTimes: return s + "between " + c.Date1 + " - " + c.Date2;
                case Condition.Tokens.InTheLastDays: return s + "in the last " + c.Value1 + " days";
            }
            return s + c.Token;
        }
    }
}
