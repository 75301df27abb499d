/*
 * Runs a modal dialog that edits one Event. On load it copies the event's start and end selections
 * (object identifier, data source, atom, reduction, condition index) into working fields and
 * controls. The browse buttons replace one side's selection, and replicateSelectedObject copies a
 * lone selection to the empty side. The start and end sides share the same formatting and
 * combo-filling helpers. The Event itself is written only in ButOK_Click, after all validation
 * checks pass, before the dialog closes with DialogResult.OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using IGSS;


namespace RMS
{
    internal class EventEdit : Form
    {
        /// <summary>
        /// Compared against the configured element type in fmtObjName; on a match the atom index is
        /// shown in brackets in the object name.
        /// </summary>
        private const int CONF_TYPE_ANALOG = 2048;

        private Microsoft.Office.Interop.Excel.Application m_xlApp;
        private Event m_evt = null;
        /// <summary>
        /// Working copies of each side's selection. Load seeds them from the event and the browse
        /// handlers replace them; they reach m_evt only through ButOK_Click.
        /// </summary>
        private DATASOURCE m_startDataSrc;
        private DATASOURCE m_endDataSrc;
        private IGSS.IGSS_ATOMIX m_startObjAtom;
        private IGSS.IGSS_ATOMIX m_endObjAtom;
        private IGSS.DR m_startObjReduction;
        private IGSS.DR m_endObjReduction;
        private RMSOBJOAN m_startOan;
        private RMSOBJOAN m_endOan;
        private RMSconfig m_conf;
        private dbglog m_dbg;
        private IGSS.comCB com;

        private IContainer components = null;
        private Button ButCancel;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private Label label1;
        private Label label2;
        private Button ButSelectStartObj;
        private Button ButSelectEndObj;
        private Label label3;
        private ComboBox ComboStartCondition;
        private Label label4;
        private ComboBox ComboEndCondition;
        private Label labelDuration;
        public TextBox EditStartObject;
        public TextBox EditEndObject;
        private GroupBox groupBox4;
        private Label label10;
        private Label label9;
        private Label label5;
        private GroupBox groupBox5;
        private GroupBox groupBox6;
        public Button ButOK;
        private RadioButton RadioEndCondition;
        private RadioButton RadioStartConditionFalse;
        private RadioButton RadioStartCondition;
        private RadioButton RadioEndConditionFalse;
        public TextBox EditEventName;
        private NumericUpDown numSecondExclude;
        private NumericUpDown numFirstExclude;
        private NumericUpDown numDuration;
        public TextBox textStartDS;
        private Label label7;
        public TextBox textEndDS;
        private Label label8;
        private Label label12;
        private Label label11;
        private CheckBox checkLimitDuration;

        /// <summary>
        /// Only stores references. The controls are filled from the event in the Load handler, so
        /// the event is read when the form is shown.
        /// </summary>
        public EventEdit(Event evt, Microsoft.Office.Interop.Excel.Application xlApp, RMSconfig conf, IGSS.dbglog dbg,IGSS.comCB com)
            {
            InitializeComponent();
            m_evt = evt;
            m_xlApp = xlApp;
            m_conf = conf;
            m_dbg = dbg;
            this.com = com;
            }

        private void ReportEventList_Load(object sender, EventArgs e)
            {
            EditEventName.Text = m_evt.name;
            numDuration.Value = m_evt.duration;
            RadioStartCondition.Checked = m_evt.useStartCond;
            RadioEndCondition.Checked = m_evt.useEndCond;
            RadioStartConditionFalse.Checked = !m_evt.useStartCond;
            RadioEndConditionFalse.Checked = !m_evt.useEndCond;
            numFirstExclude.Value = m_evt.excludeT1;
            numSecondExclude.Value = m_evt.excludeT2;
            // An empty identifier leaves the object box blank. OK validation and
            // replicateSelectedObject treat a blank box as "no object chosen".
            if (!m_evt.startOan.isEmpty())
                {
                EditStartObject.Text = fmtObjName(m_evt.startOan,m_evt.startObj, m_evt.startArea,(int)m_evt.startAtom);
                }
            if (!m_evt.endOan.isEmpty())
                {
                EditEndObject.Text = fmtObjName(m_evt.endOan,m_evt.endObj, m_evt.endArea, (int)m_evt.endAtom);
                }
            m_startDataSrc = m_evt.startDataSrc;
            m_startObjAtom = m_evt.startAtom;
            m_startObjReduction = m_evt.startReduction;
            m_startOan = m_evt.startOan;

            m_endDataSrc = m_evt.endDataSrc;
            m_endObjAtom = m_evt.endAtom;
            m_endObjReduction = m_evt.endReduction;
            m_endOan = m_evt.endOan;

            textStartDS.Text = fmtDataSource(m_startDataSrc, m_startOan);
            textEndDS.Text = fmtDataSource(m_endDataSrc, m_endOan);

            // Combos must be filled before selectConditionCombo runs, because it ignores indices
            // outside the current item count and would drop the saved condition on an empty combo.
            fillConditionCombo(ComboStartCondition, m_startOan);
            fillConditionCombo(ComboEndCondition, m_endOan);
            selectConditionCombo(ComboStartCondition, m_evt.startCond);
            selectConditionCombo(ComboEndCondition, m_evt.endCond);

            // A stored duration of 0 means no limit, so the checkbox is derived from it;
            // enableControls then syncs the spinner's enabled state.
            checkLimitDuration.Checked = (numDuration.Value != 0);
            enableControls();
            }
        /// <summary>
        /// Returns an empty string when the data source has no text. Otherwise it appends the
        /// object's server name, giving "source: name".
        /// </summary>
        private string fmtDataSource(DATASOURCE ds,RMSOBJOAN oan)
            {
            string retString = Utilities.getDataSrcString(ds);
            if (retString.Length > 0)
                {
                retString = string.Format("{0}: {1}", Utilities.getDataSrcString(ds), DataServer.nameFromOAN(oan));
                }
            return retString;
            }
        private string fmtObjName(RMSOBJOAN oan, string obj, string area, int atom)
            {
            if (oan.serverType == RMSSERVERTYPE.SQL_FOREIGN)
                {
                return obj;
                }
            if (obj != null && area != null && obj != "" && area != "")
                {
                if ((int)m_conf.Felms[oan].type == CONF_TYPE_ANALOG)
                    {
                    return string.Format("{0}[{1}]@{2}", obj, atom, area);
                    }
                else
                    {
                    return string.Format("{0}@{1}", obj, area);
                    }
                }
            return "";
            }
        /// <summary>
        /// The browser is limited to digital-state selections. The SQL source pane is offered only
        /// when the workbook has at least one report source. On OK, all four start fields are
        /// replaced before the text is rebuilt.
        /// </summary>
        private void ButSelectStartObj_Click(object sender, EventArgs e)
            {
            ObjBrowseDlg selectDlg = new ObjBrowseDlg(m_conf,m_dbg,BROWSESELECTION.DIGSTATEONLY,
                BROWSEPANE.LOGICAL | BROWSEPANE.CONFIG | BROWSEPANE.CONFIGATOM | BROWSEPANE.DATASRC |
                (Globals.ThisWorkbook.reportSources.srcList.Count > 0 ? BROWSEPANE.SQLSRC : 0),com);
            if (selectDlg.ShowDialog() == DialogResult.OK)
                {
                BrowseItem sel = selectDlg.selection;
                m_startOan = sel.oan;
                m_startDataSrc = selectDlg.dataSource;
                m_startObjAtom = sel.atom;
                m_startObjReduction = sel.dr;

                EditStartObject.Text = fmtObjName(sel.oan,sel.showName,sel.areaName,(int)sel.atom);
                textStartDS.Text = fmtDataSource(m_startDataSrc, m_startOan); 

                replicateSelectedObject();
                }
            }

        /// <summary>
        /// Mirror of the start handler for the end side.
        /// </summary>
        private void SelectEndObj_Click(object sender, EventArgs e)
            {

            ObjBrowseDlg selectDlg = new ObjBrowseDlg(m_conf,m_dbg,BROWSESELECTION.DIGSTATEONLY,
                BROWSEPANE.LOGICAL | BROWSEPANE.CONFIG | BROWSEPANE.CONFIGATOM | BROWSEPANE.DATASRC |
            (Globals.ThisWorkbook.reportSources.srcList.Count > 0 ? BROWSEPANE.SQLSRC : 0),com);
            if (selectDlg.ShowDialog() == DialogResult.OK)
                {
                BrowseItem sel = selectDlg.selection;
                m_endOan = sel.oan;
                m_endDataSrc = selectDlg.dataSource;
                m_endObjAtom = sel.atom;
                m_endObjReduction = sel.dr;
                EditEndObject.Text = fmtObjName(sel.oan,sel.showName,sel.areaName,(int)sel.atom);
                textEndDS.Text = fmtDataSource(m_endDataSrc, m_endOan);

                replicateSelectedObject();
                }

            }

        /// <summary>
        /// When exactly one side has an object, copies that whole selection (display text, data
        /// source, atom, reduction, identifier) to the empty side, so a single pick fills both.
        /// </summary>
        private void replicateSelectedObject()
            {
            
            if (EditEndObject.Text == "" && EditStartObject.Text != "")
                {
                EditEndObject.Text = EditStartObject.Text;
                textEndDS.Text = textStartDS.Text;
                m_endDataSrc = m_startDataSrc;
                m_endObjAtom = m_startObjAtom;
                m_endObjReduction = m_startObjReduction;
                m_endOan = m_startOan;
                }
            else if (EditStartObject.Text == "" && EditEndObject.Text != "")
                {
                EditStartObject.Text = EditEndObject.Text;
                textStartDS.Text = textEndDS.Text;
                m_startDataSrc = m_endDataSrc;
                m_startObjAtom = m_endObjAtom;
                m_startObjReduction = m_endObjReduction;
                m_startOan = m_endOan;
                }

            // Both combos are refilled even when nothing was copied. fillConditionCombo clears the
            // items, so any earlier condition choice is reset.
            fillConditionCombo(ComboStartCondition, m_startOan);
            fillConditionCombo(ComboEndCondition, m_endOan);


            }

        private void ButOK_Click(object sender, EventArgs e)
            {
            // first perform validity checks on the edit boxes
            if (EditEventName.Text == "")
                {
                MessageBox.Show(RMS.Properties.Resources.IDS_ERR_EVENTNAME_CANNOT_BLANK,
                    RMS.Properties.Resources.IDS_CAPTION_RMS,MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                EditEventName.Focus();
                return;
                }
            // Both conditions must be chosen, and their combo texts must differ.
            if (ComboEndCondition.Text == "" || ComboStartCondition.Text == "" || ComboEndCondition.Text == ComboStartCondition.Text)
                {
                MessageBox.Show(RMS.Properties.Resources.IDS_ERR_EVENT_COND_NULL,
                    RMS.Properties.Resources.IDS_CAPTION_RMS,MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
                }
            if (EditStartObject.Text == "" || EditEndObject.Text == "")
                {
                MessageBox.Show(RMS.Properties.Resources.IDS_ERR_EVENT_OBJ_NULL,
                    RMS.Properties.Resources.IDS_CAPTION_RMS, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
                }
            // Ok, now read out the values into the variable
            m_evt.name = EditEventName.Text.Trim();
            // An unchecked limit stores 0, the same value Load reads back as "no limit".
            m_evt.duration = checkLimitDuration.Checked ? (int)numDuration.Value : 0;
            m_evt.startOan = m_startOan;
            // Foreign SQL objects keep the displayed text as the object name and no area. Other
            // objects take names from the configuration.
            if (m_startOan.serverType == RMSSERVERTYPE.SQL_FOREIGN)
                {
                m_evt.startObj = EditStartObject.Text;
                m_evt.startArea = "";
                }
            else
                {
                m_evt.startObj = m_conf.Felms[m_startOan].name;
                // The area's key is built from the same server type and ID, with the element's aix
                // as the index.
                m_evt.startArea = m_conf.Felms[new RMSOBJOAN(m_startOan.serverType, m_startOan.serverID, m_conf.Felms[m_startOan].aix)].name; 
                }
            m_evt.startDataSrc = m_startDataSrc;
            m_evt.startAtom = m_startObjAtom;
            m_evt.startReduction = m_startObjReduction;
            // SelectedIndex equals the state number, because fillConditionCombo adds items in
            // state order starting at 0.
            m_evt.startCond = ComboStartCondition.SelectedIndex;
            m_evt.useStartCond = RadioStartCondition.Checked;
            m_evt.endDataSrc = m_endDataSrc;
            m_evt.endOan = m_endOan;
            if (m_endOan.serverType == RMSSERVERTYPE.SQL_FOREIGN)
                {
                m_evt.endObj = EditEndObject.Text;
                m_evt.endArea = "";
                }
            else
                {
                m_evt.endObj = m_conf.Felms[m_endOan].name;
                m_evt.endArea = m_conf.Felms[new RMSOBJOAN(m_endOan.serverType, m_endOan.serverID, m_conf.Felms[m_endOan].aix)].name;
                }
            m_evt.endAtom = m_endObjAtom;
            m_evt.endReduction = m_endObjReduction;
            m_evt.endCond = ComboEndCondition.SelectedIndex;
            m_evt.useEndCond = RadioEndCondition.Checked;

            m_evt.excludeT1 = (int)numFirstExclude.Value;
            m_evt.excludeT2 = (int)numSecondExclude.Value;
            // Set dialog return value to OK
            DialogResult = DialogResult.OK;
            // Close runs after DialogResult is set, so the caller of ShowDialog sees OK.
            Close();
            }


        /// <summary>
        /// Always clears the items; an empty identifier leaves the combo empty. Foreign sources get
        /// bare numbers from 0 to maxDigState inclusive, so a maxDigState of 2 gives "000: ", "001:
        /// ", "002: ". Other sources require a Digital element, and each state text is listed with
        /// its padded index, e.g. "001: Running".
        /// </summary>
        private void fillConditionCombo(ComboBox cb, RMSOBJOAN oan)
            {
            int num = 0;
            cb.Items.Clear();
            if (!oan.isEmpty())
                {
                if (oan.serverType == RMSSERVERTYPE.SQL_FOREIGN)
                    {
                    ForeignDataSource src = Globals.ThisWorkbook.reportSources.srcList[ForeignDataSource.idFromConfIndex((int)oan.oan)];
                    for (int i = 0; i <= src.maxDigState; i++)
                        {
                        string str2 = string.Format("{0,3:d3}: ", i);
                        cb.Items.Add(str2);
                        }
                    }
                else
                    {
                    Digital digital = (Digital)m_conf.Felms[oan];
                    num = digital.states.Length;
                    for (int j = 0; j < num; j++)
                        {
                        string str = string.Format("{0,3:d3}: {1}", j, digital.states[j]);
                        cb.Items.Add(str);
                        }
                    }
                // num is set only in the digital branch, so foreign combos get no automatic first
                // selection.
                if (num > 0)
                    {
                    cb.SelectedIndex = 0;
                    }
                }
            }

        /// <summary>
        /// Out-of-range or negative states leave the current selection unchanged.
        /// </summary>
        private void selectConditionCombo(ComboBox cb, int state)
            {
            if (state >= 0 && state < cb.Items.Count)
                {
                cb.SelectedIndex = state;
                }
            }

        /// <summary>
        /// Shows the form's help topic. Setting Cancel suppresses the default help-cursor
        /// behaviour.
        /// </summary>
        private void EventEdit_HelpButtonClicked(object sender, CancelEventArgs e)
            {
            IgssHelp.ShowFormHelp(this, this.Name,"REPORT");
            e.Cancel = true;
            }

        /// <summary>
        /// The duration spinner and its label are usable only while the limit checkbox is ticked.
        /// </summary>
        private void enableControls()
            {
            numDuration.Enabled = checkLimitDuration.Checked;
            labelDuration.Enabled = checkLimitDuration.Checked;
            }
        /// <summary>
        /// Keeps the enabled state in step with every toggle of the checkbox.
        /// </summary>
        private void checkLimitDuration_CheckedChanged(object sender, EventArgs e)
            {
            enableControls();
            }

        /// <summary>
        /// Disposes the designer component container, if any, before the base form.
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
        /// Builds the layout from resources. ButCancel carries DialogResult.Cancel and is the
        /// CancelButton, so Escape closes without touching the event. ButOK is the AcceptButton, so
        /// Enter runs the same validation as a click. The three spinners are capped at 999999999.
        /// The Load and help handlers are wired here.
        /// </summary>
        private void InitializeComponent()
            {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(EventEdit));
            this.ButCancel = new Button();
            this.groupBox1 = new GroupBox();
            this.textStartDS = new TextBox();
            this.label7 = new Label();
            this.RadioStartConditionFalse = new RadioButton();
            this.RadioStartCondition = new RadioButton();
            this.label3 = new Label();
            this.ComboStartCondition = new ComboBox();
            this.ButSelectStartObj = new Button();
            this.EditStartObject = new TextBox();
            this.label1 = new Label();
            this.groupBox2 = new GroupBox();
            this.textEndDS = new TextBox();
            this.label8 = new Label();
            this.RadioEndConditionFalse = new RadioButton();
            this.RadioEndCondition = new RadioButton();
            this.label4 = new Label();
            this.ComboEndCondition = new ComboBox();
            this.ButSelectEndObj = new Button();
            this.EditEndObject = new TextBox();
            this.label2 = new Label();
            this.labelDuration = new Label();
            this.groupBox4 = new GroupBox();
            this.numSecondExclude = new NumericUpDown();
            this.numFirstExclude = new NumericUpDown();
            this.label10 = new Label();
            this.label9 = new Label();
            this.label5 = new Label();
            this.EditEventName = new TextBox();
            this.groupBox5 = new GroupBox();
            this.groupBox6 = new GroupBox();
            this.numDuration = new NumericUpDown();
            this.ButOK = new Button();
            this.label11 = new Label();
            this.label12 = new Label();
            this.checkLimitDuration = new CheckBox();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox4.SuspendLayout();
            ((ISupportInitialize)(this.numSecondExclude)).BeginInit();
            ((ISupportInitialize)(this.numFirstExclude)).BeginInit();
            this.groupBox5.SuspendLayout();
            this.groupBox6.SuspendLayout();
            ((ISupportInitialize)(this.numDuration)).BeginInit();
            this.SuspendLayout();
            // 
            // ButCancel
            // 
            this.ButCancel.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(this.ButCancel, "ButCancel");
            this.ButCancel.Name = "ButCancel";
            this.ButCancel.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.textStartDS);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.RadioStartConditionFalse);
            this.groupBox1.Controls.Add(this.RadioStartCondition);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.ComboStartCondition);
            this.groupBox1.Controls.Add(this.ButSelectStartObj);
            this.groupBox1.Controls.Add(this.EditStartObject);
            this.groupBox1.Controls.Add(this.label1);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // textStartDS
            // 
            resources.ApplyResources(this.textStartDS, "textStartDS");
            this.textStartDS.Name = "textStartDS";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // RadioStartConditionFalse
            // 
            resources.ApplyResources(this.RadioStartConditionFalse, "RadioStartConditionFalse");
            this.RadioStartConditionFalse.Name = "RadioStartConditionFalse";
            this.RadioStartConditionFalse.TabStop = true;
            this.RadioStartConditionFalse.UseVisualStyleBackColor = true;
            // 
            // RadioStartCondition
            // 
            resources.ApplyResources(this.RadioStartCondition, "RadioStartCondition");
            this.RadioStartCondition.Name = "RadioStartCondition";
            this.RadioStartCondition.TabStop = true;
            this.RadioStartCondition.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // ComboStartCondition
            // 
            this.ComboStartCondition.FormattingEnabled = true;
            resources.ApplyResources(this.ComboStartCondition, "ComboStartCondition");
            this.ComboStartCondition.Name = "ComboStartCondition";
            // 
            // ButSelectStartObj
            // 
            resources.ApplyResources(this.ButSelectStartObj, "ButSelectStartObj");
            this.ButSelectStartObj.Name = "ButSelectStartObj";
            this.ButSelectStartObj.UseVisualStyleBackColor = true;
            this.ButSelectStartObj.Click += new EventHandler(this.ButSelectStartObj_Click);
            // 
            // EditStartObject
            // 
            resources.ApplyResources(this.EditStartObject, "EditStartObject");
            this.EditStartObject.Name = "EditStartObject";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.textEndDS);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.RadioEndConditionFalse);
            this.groupBox2.Controls.Add(this.RadioEndCondition);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.ComboEndCondition);
            this.groupBox2.Controls.Add(this.ButSelectEndObj);
            this.groupBox2.Controls.Add(this.EditEndObject);
            this.groupBox2.Controls.Add(this.label2);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // textEndDS
            // 
            resources.ApplyResources(this.textEndDS, "textEndDS");
            this.textEndDS.Name = "textEndDS";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // RadioEndConditionFalse
            // 
            resources.ApplyResources(this.RadioEndConditionFalse, "RadioEndConditionFalse");
            this.RadioEndConditionFalse.Name = "RadioEndConditionFalse";
            this.RadioEndConditionFalse.TabStop = true;
            this.RadioEndConditionFalse.UseVisualStyleBackColor = true;
            // 
            // RadioEndCondition
            // 
            resources.ApplyResources(this.RadioEndCondition, "RadioEndCondition");
            this.RadioEndCondition.Name = "RadioEndCondition";
            this.RadioEndCondition.TabStop = true;
            this.RadioEndCondition.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // ComboEndCondition
            // 
            this.ComboEndCondition.FormattingEnabled = true;
            resources.ApplyResources(this.ComboEndCondition, "ComboEndCondition");
            this.ComboEndCondition.Name = "ComboEndCondition";
            // 
            // ButSelectEndObj
            // 
            resources.ApplyResources(this.ButSelectEndObj, "ButSelectEndObj");
            this.ButSelectEndObj.Name = "ButSelectEndObj";
            this.ButSelectEndObj.UseVisualStyleBackColor = true;
            this.ButSelectEndObj.Click += new EventHandler(this.SelectEndObj_Click);
            // 
            // EditEndObject
            // 
            resources.ApplyResources(this.EditEndObject, "EditEndObject");
            this.EditEndObject.Name = "EditEndObject";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // labelDuration
            // 
            resources.ApplyResources(this.labelDuration, "labelDuration");
            this.labelDuration.Name = "labelDuration";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.label12);
            this.groupBox4.Controls.Add(this.label11);
            this.groupBox4.Controls.Add(this.numSecondExclude);
            this.groupBox4.Controls.Add(this.numFirstExclude);
            this.groupBox4.Controls.Add(this.label10);
            this.groupBox4.Controls.Add(this.label9);
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // numSecondExclude
            // 
            resources.ApplyResources(this.numSecondExclude, "numSecondExclude");
            this.numSecondExclude.Maximum = new decimal(new int[] { 999999999, 0, 0, 0 });
            this.numSecondExclude.Name = "numSecondExclude";
            // 
            // numFirstExclude
            // 
            resources.ApplyResources(this.numFirstExclude, "numFirstExclude");
            this.numFirstExclude.Maximum = new decimal(new int[] { 999999999, 0, 0, 0 });
            this.numFirstExclude.Name = "numFirstExclude";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // EditEventName
            // 
            resources.ApplyResources(this.EditEventName, "EditEventName");
            this.EditEventName.Name = "EditEventName";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.EditEventName);
            this.groupBox5.Controls.Add(this.label5);
            resources.ApplyResources(this.groupBox5, "groupBox5");
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.TabStop = false;
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.checkLimitDuration);
            this.groupBox6.Controls.Add(this.numDuration);
            this.groupBox6.Controls.Add(this.labelDuration);
            resources.ApplyResources(this.groupBox6, "groupBox6");
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.TabStop = false;
            // 
            // numDuration
            // 
            resources.ApplyResources(this.numDuration, "numDuration");
            this.numDuration.Maximum = new decimal(new int[] { 999999999, 0, 0, 0 });
            this.numDuration.Name = "numDuration";
            // 
            // ButOK
            // 
            resources.ApplyResources(this.ButOK, "ButOK");
            this.ButOK.Name = "ButOK";
            this.ButOK.UseVisualStyleBackColor = true;
            this.ButOK.Click += new EventHandler(this.ButOK_Click);
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // checkLimitDuration
            // 
            resources.ApplyResources(this.checkLimitDuration, "checkLimitDuration");
            this.checkLimitDuration.Name = "checkLimitDuration";
            this.checkLimitDuration.UseVisualStyleBackColor = true;
            this.checkLimitDuration.CheckedChanged += new EventHandler(this.checkLimitDuration_CheckedChanged);
            // 
            // EventEdit
            // 
            this.AcceptButton = this.ButOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.ButCancel;
            this.Controls.Add(this.ButOK);
            this.Controls.Add(this.groupBox6);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.ButCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EventEdit";
            this.ShowInTaskbar = false;
            this.Load += new EventHandler(this.ReportEventList_Load);
            this.HelpButtonClicked += new CancelEventHandler(this.EventEdit_HelpButtonClicked);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            ((ISupportInitialize)(this.numSecondExclude)).EndInit();
            ((ISupportInitialize)(this.numFirstExclude)).EndInit();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            ((ISupportInitialize)(this.numDuration)).EndInit();
            this.ResumeLayout(false);
            }
        }

}
