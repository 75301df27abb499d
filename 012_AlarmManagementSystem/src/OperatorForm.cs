/*
 * A WinForms dialog edits the operator list it shares with its caller. It also assigns each
 * operator either a single filter or a filter group. The constructor keeps the list objects it is
 * given, so adds, deletes and field edits change the caller's lists directly. Selecting a name in
 * the operator combo loads that operator into the text fields, and key-up handlers write the edits
 * back. Every edit path finds "the current operator" by matching tBName.Text, so tBName must hold
 * that operator's name for an edit to land on it. The filter combo lists groups as name plus a
 * group suffix and is parsed back by stripping that suffix.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Collections.Generic;
using Calendar;
using System.ComponentModel;
using AlarmManagementSystem.Properties;
using DevComponents.DotNetBar;

namespace AlarmManagementSystem
{
    public class OperatorForm : Office2007Form
    {


        /// <summary>
        /// Local copies
        /// </summary>
        List<Operator> tempOperators;
        /// <summary>
        /// Shown by name in the filter combo after the groups. The same list object is handed to
        /// FilterForm, so filters changed there appear here when the combo is rebuilt.
        /// </summary>
        List<Filter> tempFilters;
        List<IGSSServer> tempServers;
        List<FilterGroup> tempGroups;

        /// <summary>
        /// Set on KeyDown to the combo text before the key is applied. KeyUp compares against it to
        /// spot keys that changed nothing, and restores it when the typed name collides with an
        /// existing entry.
        /// </summary>
        private string previousOperatorName = null;
        /// <summary>
        /// The last combo text applied as a rename, so the same rename is not applied twice on
        /// repeated key-ups.
        /// </summary>
        private string lastAcceptedInput = null;

        /// <summary>
        /// Only passed on to FilterForm when the filter editor is opened.
        /// </summary>
        Configuration cfg;

        public Configuration Cfg
        {
            get { return cfg; }
            set { cfg = value; }
        }


        private System.ComponentModel.IContainer components;

        private GroupBox groupBox2;
        private Label label2;
        private Label label3;
        private TextBox tBName;
        private TextBox tBDescription;
        private Label label4;
        private Label label5;
        private TextBox tBEmail;
        private ComboBox cBServices;
        private Label label6;
        private Label label1;
        private ComboBox cBOperators;



        #region [ Selected operator name ]

        /// <summary>
        /// Set when a selection loads an operator; renames made by typing in the combo do not
        /// update it.
        /// </summary>
        private string selectedOperatorName;

        public string SelectedOperatorName
        {
            get { return selectedOperatorName; }
            set { selectedOperatorName = value; }
        }

        #endregion
        private GroupBox groupBox1;
        private Button buttonOpenFilters;
        private ComboBox cBFilters;
        private Label label7;
        private IGSS.CultureManager cultureManager;
        private Button buttonAdd;
        private Button buttonDelete;
        private TextBox tBPhone;
        private Button bClose;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="OpList">List of Operators</param>
        /// <param name="FiList">List of filters</param>
        /// <param name="SeList">List of servers</param>
        /// <param name="GrList">List of Filter Groups</param>
        /// <param name="OperatorName">An optional parameter for an operator name to present at once</param>
        public OperatorForm(ref List<Operator> OpList, ref List<Filter> FiList, ref List<IGSSServer> SeList, ref List<FilterGroup> GrList, string OperatorName)
        {
            // The lists are kept by reference and never reassigned, so every change made by this
            // form is visible in the caller's lists.
            tempOperators = OpList;
            tempFilters = FiList;
            tempServers = SeList;
            tempGroups = GrList;


            InitializeComponent();

            // Entry order is none, then each group as "name suffix", then each filter name; the
            // add and selection handlers rely on that suffix to tell groups from filters.
            this.cBFilters.Items.Add(Resources._none_);
            foreach (FilterGroup group in tempGroups)
            {
                this.cBFilters.Items.Add(group.Name + " " + Resources._group_);
            }
            if (tempFilters.Count > 0)
            {
                foreach (Filter filter in tempFilters)
                {
                    this.cBFilters.Items.Add(filter.Name);
                }
            }

            

            if (tempOperators.Count > 0)
            {
                
                foreach (Calendar.Operator loopOp in tempOperators)
                {
                    cBOperators.Items.Add(loopOp.Name);
                }

                // A given name is put into the combo text; when it matches an item, the combo
                // selects it and the selection handler fills the fields.
                if (OperatorName != null)
                {
                    cBOperators.Text = OperatorName;
                }
                else
                {
                    // With no preset name the combo shows the placeholder prompt and the filter
                    // combo shows none, leaving the fields empty for a new operator.
                    cBOperators.Text = Resources.EnterNewOperator;
                    cBFilters.Text = Resources._none_;

                }
            }
            else
            {
                cBOperators.Text = Resources.EnterNewOperator;
                cBFilters.Text = Resources._none_;
            }
            

            
        }


        /// <summary>
        /// Button Add clicked
        /// </summary>
        private void buttonAdd_Click(object sender, EventArgs e)
        {

            // A name that is empty or only whitespace adds nothing; only the AcceptButton reset
            // below runs.
            if (tBName.Text.Trim().Length > 0)
            {

                Operator newOp = new Operator();
                newOp.Name = tBName.Text;
                newOp.Description = tBDescription.Text;
                newOp.EmailAddress = tBEmail.Text;

                // Group entries are parsed by cutting at the suffix and trimming. For a group
                // named Night, the entry "Night " + suffix gives "Night " and then "Night", which
                // is compared with each group name.
                if (cBFilters.Text.EndsWith(Resources._group_))
                {
                    string groupname = cBFilters.Text.Substring(0, cBFilters.Text.IndexOf(Resources._group_));

                    foreach (FilterGroup group in tempGroups)
                    {
                        if (group.Name == groupname.Trim())
                        {
                            newOp.setFilterGroup(group);
                            break;
                        }
                    }
                }
                else
                {
                    // For none or any text that names no filter, GetFilterFromName returns null
                    // and null is passed to setFilter.
                    newOp.setFilter(this.GetFilterFromName(cBFilters.Text));
                }

                try
                {
                    // All spaces are stripped, so "+45 12 34" is stored as "+451234". If the
                    // setter throws, an empty number is stored instead.
                    newOp.PhoneNumber = tBPhone.Text.Trim().Replace(" ", "");
                }
                catch
                {
                    newOp.PhoneNumber = "";
                }


                
                // The duplicate check uses exact, case-sensitive equality with tBName.Text. On a
                // match nothing is added and focus goes back to the name field.
                Predicate<Operator> predi = new Predicate<Operator>(AnyNames);
                if (tempOperators.Exists(predi) == true)
                {
                        MessageBoxEx.Show(Resources.OperatorExits, "Notifier", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        tBName.Focus();
                }
                else
                {

                    // The combo is rebuilt sorted, and then the new name is put into the combo
                    // text so it becomes the current entry.
                    tempOperators.Add(newOp);
                    this.initOperators();
                    this.cBOperators.Text = tBName.Text;
                }
                
            }

            // Clearing AcceptButton stops Enter from triggering Add again until tBName_KeyUp sets
            // it once more.
            this.AcceptButton = null;

            
        }


        /// <summary>
        /// Matches operators whose name equals the name field
        /// </summary>
        /// <param name="Op">The operator to test</param>
        /// <returns></returns>
        private bool AnyNames(Operator Op)
        {
            // The default string equality is ordinal and case-sensitive. This predicate is how the
            // add, edit, filter and open-filters paths all locate the operator being edited.
            if (Op.Name.Equals(tBName.Text))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        private bool SelectedNames(Operator Op)
        {
            // Matches against the combo text instead of the name field. It is used by delete and
            // by the selection handler.
            if (Op.Name.Equals(cBOperators.Text))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Delete button clicked
        /// </summary>
        private void buttonDelete_Click(object sender, EventArgs e)
        {
            Predicate<Operator> predi = new Predicate<Operator>(SelectedNames);
            // The placeholder text skips the confirmation. RemoveAll below then removes only an
            // operator that happens to carry that exact name, if any.
            if (cBOperators.Text != Resources.EnterNewOperator)
            {
                if (MessageBoxEx.Show(Resources.DeleteOperator + " \"" + cBOperators.Text + "\" " + Resources.fromConf,
                    "Notifier: " + Resources.DeleteWarning, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return;
                }
                
            }
                // Every operator whose name equals the combo text is removed, duplicates included,
                // and the combo is rebuilt from what remains.
                tempOperators.RemoveAll(predi);
                this.initOperators();

            // The first item of the sorted list becomes the current operator. With no operators
            // left, all fields are blanked and the placeholder is shown.
            if (cBOperators.Items.Count > 0)
            {
                this.cBOperators.Text = cBOperators.Items[0].ToString();
            }
            else
            {
                cBOperators.Text = Resources.EnterNewOperator;
                tBDescription.Text = "";
                tBEmail.Text = "";
                tBName.Text = "";
                tBPhone.Text = "";
                // The filter combo is set to an empty string here, not to the none entry.
                cBFilters.Text = "";
                tBName.Focus();
            }
        }


        /// <summary>
        /// Operator index was changed
        /// </summary>
        private void cBOperators_SelectedIndexChanged(object sender, EventArgs e)
        {
            Predicate<Operator> predi = new Predicate<Operator>(SelectedNames);
            Operator op = null;

            // Find returns the first operator with the combo's name. Typed text that matches no
            // operator leaves the fields unchanged.
            op = tempOperators.Find(predi);
            if (op != null)
            {
                this.selectedOperatorName = op.Name;
                tBName.Text = op.Name;
                tBDescription.Text = op.Description;
                tBEmail.Text = op.EmailAddress;
                tBPhone.Text = op.PhoneNumber;

                // A direct filter takes precedence over a group when choosing what the filter
                // combo shows; none is shown when neither is set.
                if (op.OperatorFilter != null)
                {
                    this.cBFilters.Text = op.OperatorFilter.Name;
                }
                else if (op.FilterGroup != null)
                {
                    this.cBFilters.Text = op.FilterGroup.Name + " " + Resources._group_;
                }
                else
                {
                    this.cBFilters.Text = Resources._none_;

                }
            }
        }

        /// <summary>
        /// Updates the list of operators
        /// </summary>
        private void initOperators()
        {
            // The items are rebuilt from tempOperators and Sorted is set to true, so order follows
            // the names, not the list order.
            cBOperators.Items.Clear();

            if (tempOperators.Count > 0)
            {
                foreach (Operator loopOp in tempOperators)
                {
                    cBOperators.Items.Add(loopOp.Name);
                }
                this.cBOperators.Sorted = true;
            }
        }

        private void operatorCombo_KeyUp(object sender, KeyEventArgs e)
        {
            // Shift and navigation keys only move the caret or selection, so they must not start a
            // rename.
            if (e.KeyCode.Equals(Keys.ShiftKey) ||
                e.KeyCode.Equals(Keys.Down) ||
                e.KeyCode.Equals(Keys.Up) ||
                e.KeyCode.Equals(Keys.Next) ||
                e.KeyCode.Equals(Keys.Prior) ||
                e.KeyCode.Equals(Keys.End) ||
                e.KeyCode.Equals(Keys.Home) ||
                e.KeyCode.Equals(Keys.Left) ||
                e.KeyCode.Equals(Keys.Right))
            {
                return;
            }

            //If pressing key multiple times 
            if (previousOperatorName == cBOperators.Text)
            {
                return;
            }
            // While the placeholder prompt is shown there is no operator to rename.
            if (cBOperators.Text == Resources.EnterNewOperator)
            {
                return;
            }
            if (lastAcceptedInput == cBOperators.Text)
            {
                return;
            }

            //The operator name is already in use
            if (cBOperators.Items.IndexOf(cBOperators.Text) != -1)
            {
                cBOperators.Text = previousOperatorName;
                return;
            }

            lastAcceptedInput = cBOperators.Text;

            Predicate<Operator> predi = new Predicate<Operator>(AnyNames);
            Operator op = null;

            // tBName still holds the old name here, so this finds the operator being renamed. For
            // example, old name "Ann" typed as "Anna" renames Ann's record to "Anna".
            op = tempOperators.FindLast(predi);

            if (op != null)
            {
                // The item index is taken from the old name before tBName is overwritten, so the
                // new name can be put back at that same position.
                int selectedIndex = cBOperators.Items.IndexOf(tBName.Text);

                op.Name = cBOperators.Text;
                op.Description = tBDescription.Text;
                op.EmailAddress = tBEmail.Text;
                
                

                try
                {
                    op.PhoneNumber = tBPhone.Text;
                }
                catch
                {
                    op.PhoneNumber = "";
                }

                tBName.Text = cBOperators.Text;



                //update ListBox
                cBOperators.Items.RemoveAt(selectedIndex);
                cBOperators.Items.Insert(selectedIndex, tBName.Text);

            }
        }

        //Update the operator too
        private void textField_KeyUp(object sender, KeyEventArgs e)
        {
            // Unlike the combo handler, Shift is not filtered out here. It is wired to the
            // description, e-mail, phone, services and filter fields.
            if (e.KeyCode.Equals(Keys.Down) ||
                e.KeyCode.Equals(Keys.Up) ||
                e.KeyCode.Equals(Keys.Next) ||
                e.KeyCode.Equals(Keys.Prior) ||
                e.KeyCode.Equals(Keys.End) ||
                e.KeyCode.Equals(Keys.Home) ||
                e.KeyCode.Equals(Keys.Left) ||
                e.KeyCode.Equals(Keys.Right))
            {
                return;
            }

            Predicate<Operator> predi = new Predicate<Operator>(AnyNames);
            Operator op = null;

            op = tempOperators.FindLast(predi);

            // The name is taken from the combo, so typing in tBName alone never renames an
            // operator. The placeholder guard stops edits from being written while a new operator
            // is being entered.
            if (op != null && cBOperators.Text != Resources.EnterNewOperator)
            {
                // The name is taken from the combo, so typing in tBName alone never renames an
                // operator; tBName is then overwritten with the combo text below.
                op.Name = cBOperators.Text;
                op.Description = tBDescription.Text;
                op.EmailAddress = tBEmail.Text;

                try
                {
                    op.PhoneNumber = tBPhone.Text;
                }
                catch
                {
                    op.PhoneNumber = "";
                }

                tBName.Text = cBOperators.Text;

                
            }
        }

        private void OperatorForm_Shown(object sender, EventArgs e)
        {
            // For a new operator, focus starts in the name field so it can be typed at once.
            if ((tempOperators.Count == 0) || (cBOperators.Text == Resources.EnterNewOperator))
            {
                tBName.Focus();
            }
        }

        private void buttonOpenFilters_Click(object sender, EventArgs e)
        {
            Predicate<Operator> predi = new Predicate<Operator>(AnyNames);
            Operator op = null;
            Filter tempFilter = null;
            // The operator is located by the name field. If no operator carries that name, the
            // user is asked to add one first.
            op = tempOperators.FindLast(predi);

            FilterForm window = null;

            if (op != null)
            {
                tempFilter = (Filter)op.OperatorFilter;
                // The dialog receives the same list objects and the operator's current filter.
                // Whatever it adds, removes or renames is read back when the combo is rebuilt
                // below.
                window = new FilterForm(ref tempFilters, ref tempOperators, ref tempServers);
                window.TheFilter = tempFilter;
                window.TheGroups = tempGroups;
                window.Cfg = this.Cfg;
                window.ShowDialog();

                // The combo is rebuilt in the constructor's order of none, groups, filters, so
                // that group parsing keeps working.
                cBFilters.Items.Clear();
                this.cBFilters.Items.Add(Resources._none_);
                foreach (FilterGroup group in tempGroups)
                {
                    this.cBFilters.Items.Add(group.Name + " " + Resources._group_);
                }
                
                foreach (Filter filter in tempFilters)
                {
                    this.cBFilters.Items.Add(filter.Name);
                }

                // A null TheFilter after the dialog keeps the operator's group if it has one;
                // otherwise it means "none", and the selection change then clears the filter.
                if (window.TheFilter != null)
                {
                    cBFilters.Text = window.TheFilter.Name;
                }
                else if (op.FilterGroup != null)
                {
                    cBFilters.Text = op.FilterGroup.Name + " " + Resources._group_;
                }
                else
                {
                    cBFilters.Text = Resources._none_;
                }
            }
            else
            {
                MessageBoxEx.Show(Resources.PleaseAddOperator, "Notifier", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }


        /// <summary>
        /// Find a filter object by its name
        /// </summary>
        private Filter GetFilterFromName(string FilterName)
        {
            // Exact, case-sensitive match on the first filter with that name; it returns null when
            // none matches, including the none entry.
            foreach(Filter loop in tempFilters)
            {
                if (FilterName == loop.Name)
                {
                    return loop;
                }
            }
            return null;
        }


        /// <summary>
        /// Find an operator object by its name
        /// </summary>
        private Operator  GetOperatorFromName(string operatorName)
        {
            foreach (Operator loop in tempOperators)
            {
                if (operatorName == loop.Name)
                {
                    return loop;
                }
            }
            return null;
        }




        /// <summary>
        /// TextUpdate fires as the user types. Running the selection logic on every keystroke
        /// re-assigns the filter from the partial text.
        /// </summary>
        private void cBFilters_TextUpdate(object sender, EventArgs e)
        {
            cBFilters_SelectedIndexChanged(null, null);
        }

        private void cBFilters_SelectedIndexChanged(object sender, EventArgs e)
        {
            Predicate<Operator> predi = new Predicate<Operator>(AnyNames);
            Operator op = null;

            op = tempOperators.FindLast(predi);

            if (op != null)
            {


                // Both the filter and the group are cleared first, and then at most one is set
                // here. Text matching no group or filter, including none, leaves the operator with
                // neither.
                op.clearFilter();
                op.clearGroup();

                if (cBFilters.Text.EndsWith(Resources._group_))
                {
                    string groupname = cBFilters.Text.Substring(0, cBFilters.Text.IndexOf(Resources._group_));

                    foreach (FilterGroup group in tempGroups)
                    {
                        if (group.Name == groupname.Trim())
                        {
                            op.setFilterGroup(group);
                            break;
                        }
                    }
                }
                else
                {

                    foreach (Filter filter in tempFilters)
                    {
                        if (filter.Name == cBFilters.Text)
                        {
                            op.setFilter(filter);
                            break;
                        }
                    }
                }
            }
        }

        private void OperatorForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A non-empty name that matches no operator means the entered data was never added, so
            // the user is asked whether to keep it.
            if (tBName.Text.Length > 0)
            {
                if (GetOperatorFromName(tBName.Text) == null)
                {
                    DialogResult res = MessageBoxEx.Show(Resources.OperatorMan + " \"" + tBName.Text + "\" " + Resources.notAdded + ".\n\n"
                                                       + Resources.SaveThisOperator + "?",
                                                       "Notifier: " + Resources.OperatorNotSaved, MessageBoxButtons.YesNoCancel,
                                                       MessageBoxIcon.Question);

                    // Cancel keeps the form open. Yes runs the add logic before closing. No closes
                    // without adding.
                    if (res.Equals(DialogResult.Cancel))
                    {
                        e.Cancel = true;
                    }

                    if (res.Equals(DialogResult.Yes))
                        this.buttonAdd_Click(null, null);

                }
            }
            
            
            base.OnClosing(e);
        }


        private static bool ValidateEmail(string email)
        {
            const string MatchEmailPattern = @"^([a-zA-Z0-9_\-\.]+)@((\[[0-9]{1,3} \.[0-9]{1,3}\.[0-9]{1,3}\.)|(([a-zA-Z0-9\-]+\.)+))([a-zA-Z]{2,4}|[0-9]{1,3})(\]?)";

            Regex rx = new Regex(MatchEmailPattern, RegexOptions.IgnoreCase);
            Match m = rx.Match(email);
            return m.Success;
        }

        /// <summary>
        /// Updates the button AddOperator
        /// </summary>
        private void tBName_KeyUp(object sender, KeyEventArgs e)
        {

            // A name that differs from the combo text looks like a new operator, so Enter is bound
            // to Add. Otherwise Enter does nothing.
            if (tBName.Text.Length > 0 && tBName.Text != cBOperators.Text)
            {
                this.AcceptButton = buttonAdd;
            }
            else
            {
                this.AcceptButton = null;
            }
        }

        private void cBOperators_Enter(object sender, EventArgs e)
        {
        }

        private void cBOperators_KeyDown(object sender, KeyEventArgs e)
        {
            // While the placeholder is shown, keystrokes are suppressed so it cannot be edited
            // into a name. Otherwise the text before the key is recorded for the KeyUp rename
            // logic.
            if (cBOperators.Text == Resources.EnterNewOperator)
            {
                e.SuppressKeyPress = true;
            }
            else
            {
                previousOperatorName = cBOperators.Text;
            }
        }

        private void buttonHelp_Click(object sender, EventArgs e)
        {
            // The help button, F1 and the title-bar help button all open the same help file for
            // this form.
            AmsHelp.ShowFormHelp(this, this.Name, "Notifier.chm");
        }

        private void OperatorForm_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            AmsHelp.ShowFormHelp(this, this.Name, "Notifier.chm");
        }

        private void OperatorForm_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            AmsHelp.ShowFormHelp(this, this.Name, "Notifier.chm");
        }









        #region kode genereret af Windows Form Designer

        /// <summary>
        /// Ryd alle anvendte ressourcer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; it holds the culture manager created
            // in InitializeComponent.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Metode til understøttelse af Designer - indholdet af metoden kan ikke
        /// ændres med kodeeditoren.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OperatorForm));
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.cBServices = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.tBEmail = new System.Windows.Forms.TextBox();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.tBPhone = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tBDescription = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tBName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.cBOperators = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.buttonOpenFilters = new System.Windows.Forms.Button();
            this.cBFilters = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.bClose = new System.Windows.Forms.Button();
            this.cultureManager = new IGSS.CultureManager(this.components);
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.cBServices);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.tBEmail);
            this.groupBox2.Controls.Add(this.buttonAdd);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.tBPhone);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.tBDescription);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.tBName);
            this.groupBox2.Controls.Add(this.label2);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // cBServices
            // 
            this.cBServices.FormattingEnabled = true;
            resources.ApplyResources(this.cBServices, "cBServices");
            this.cBServices.Name = "cBServices";
            this.cBServices.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textField_KeyUp);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // tBEmail
            // 
            resources.ApplyResources(this.tBEmail, "tBEmail");
            this.tBEmail.Name = "tBEmail";
            this.tBEmail.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textField_KeyUp);
            // 
            // buttonAdd
            // 
            resources.ApplyResources(this.buttonAdd, "buttonAdd");
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // tBPhone
            // 
            resources.ApplyResources(this.tBPhone, "tBPhone");
            this.tBPhone.Name = "tBPhone";
            this.tBPhone.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textField_KeyUp);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // tBDescription
            // 
            resources.ApplyResources(this.tBDescription, "tBDescription");
            this.tBDescription.Name = "tBDescription";
            this.tBDescription.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textField_KeyUp);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // tBName
            // 
            resources.ApplyResources(this.tBName, "tBName");
            this.tBName.Name = "tBName";
            this.tBName.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tBName_KeyUp);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // cBOperators
            // 
            this.cBOperators.FormattingEnabled = true;
            resources.ApplyResources(this.cBOperators, "cBOperators");
            this.cBOperators.Name = "cBOperators";
            this.cBOperators.Sorted = true;
            this.cBOperators.SelectedIndexChanged += new System.EventHandler(this.cBOperators_SelectedIndexChanged);
            this.cBOperators.Enter += new System.EventHandler(this.cBOperators_Enter);
            this.cBOperators.KeyUp += new System.Windows.Forms.KeyEventHandler(this.operatorCombo_KeyUp);
            this.cBOperators.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cBOperators_KeyDown);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.buttonOpenFilters);
            this.groupBox1.Controls.Add(this.cBFilters);
            this.groupBox1.Controls.Add(this.label7);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // buttonOpenFilters
            // 
            resources.ApplyResources(this.buttonOpenFilters, "buttonOpenFilters");
            this.buttonOpenFilters.Name = "buttonOpenFilters";
            this.buttonOpenFilters.UseVisualStyleBackColor = true;
            this.buttonOpenFilters.Click += new System.EventHandler(this.buttonOpenFilters_Click);
            // 
            // cBFilters
            // 
            this.cBFilters.FormattingEnabled = true;
            resources.ApplyResources(this.cBFilters, "cBFilters");
            this.cBFilters.Name = "cBFilters";
            this.cBFilters.SelectedIndexChanged += new System.EventHandler(this.cBFilters_SelectedIndexChanged);
            this.cBFilters.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textField_KeyUp);
            this.cBFilters.TextUpdate += new System.EventHandler(this.cBFilters_TextUpdate);
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // buttonDelete
            // 
            resources.ApplyResources(this.buttonDelete, "buttonDelete");
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.UseVisualStyleBackColor = true;
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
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
            // OperatorForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Controls.Add(this.bClose);
            this.Controls.Add(this.buttonDelete);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cBOperators);
            this.Controls.Add(this.groupBox2);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OperatorForm";
            this.ShowInTaskbar = false;
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.OperatorForm_HelpButtonClicked);
            this.Shown += new System.EventHandler(this.OperatorForm_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OperatorForm_FormClosing);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.OperatorForm_HelpRequested);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
