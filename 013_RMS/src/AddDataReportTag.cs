/*
 * Edits one report tag in a dialog: it shows the tag's data source, lets the user choose
 * reductions, interval, condition, event and output layout, and on OK writes these back into the
 * tag and target cell. The constructor stores its collaborators and works out a fetch window; Load
 * fills every control from m_tag; butOK_Click reads them back. Raw data fetched for the window is
 * cached in m_rawData and reduced into m_redData, which the grid preview and the sheet output both
 * use. Picking a new start date or time clears both caches. Two static fields carry the last
 * accepted tag and the last picked start time into the next dialog.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;
using IGSS;

namespace RMS
{
    partial class AddDataReportTag : Form
    {
        private Excel.Application m_xlApp;
        private reportTag m_tag;
        private TARGETCELL m_targetCell;
        private RMSconfig m_conf;
        private RMSdataSet m_rawData;
        private RMSdataSet m_redData;
        /// <summary>
        /// Start and end of the fetch window. When the report is not in UTC they are stored after
        /// AddUtcOffset with false, and Load applies AddUtcOffset with true to a copy before
        /// putting it in the pickers.
        /// </summary>
        private IGSSTIME m_startTime;
        private IGSSTIME m_endTime;
        private dbglog m_dbg;
        private bool m_utc;
        private defSheet_repTag m_tags;
        private defSheet_expressions m_expressions;
        private defSheet_various m_options;
        /// <summary>
        /// True while Load assigns the date and time pickers, so their ValueChanged handlers do not
        /// recompute the window or drop cached data.
        /// </summary>
        private bool m_inInit;
        /// <summary>
        /// Static, so it outlives this dialog. It is set on OK and read by the constructor of the
        /// next dialog opened for a new tag.
        /// </summary>
        private static reportTag m_prevTag;
        private defSheet_servers m_servers = RMS.Globals.ThisWorkbook.reportServers;
        /// <summary>
        /// Static. It stays zero until the user picks a start in some dialog, and after that each
        /// new dialog starts its window there.
        /// </summary>
        private static IGSSTIME m_fetchTime = IGSSTIME.zeroIGSSTime();


        public AddDataReportTag(Excel.Application xlApp, RMSconfig conf, dbglog dbg, defSheet_repTag tags, defSheet_expressions expressions, defSheet_various options, reportTag tag, TARGETCELL targetCell, bool newTag)
        {
            // Must run first, because clearGridView below fills dataGridView1.
            InitializeComponent();

            m_xlApp = xlApp;
            m_conf = conf;
            m_dbg = dbg;
            m_tags = tags;
            m_tag = tag;
            m_targetCell = targetCell;
            m_utc = options.reportLocation.utc;
            m_expressions = expressions;
            m_options = options;

            // Only condition, event, interval, reductions and part of the layout are copied. The
            // new tag's own data source, object, atom, range name and quality setting are left as
            // they are.
            if (newTag && m_prevTag != null)	//copy previous tag configuration
            {
                m_tag.condition = m_prevTag.condition;
                m_tag.eventID = m_prevTag.eventID;
                m_tag.eventNumber = m_prevTag.eventNumber;
                m_tag.ivlUnit = m_prevTag.ivlUnit;
                m_tag.ivlVal = m_prevTag.ivlVal;
                m_tag.layout.cellCount = m_prevTag.layout.cellCount;
                m_tag.layout.direction = m_prevTag.layout.direction;
                m_tag.layout.limitOutput = m_prevTag.layout.limitOutput;
                m_tag.layout.skipCell = m_prevTag.layout.skipCell;
                m_tag.layout.text = m_prevTag.layout.text;
                m_tag.layout.timeStamps = m_prevTag.layout.timeStamps;
                m_tag.reduction1 = m_prevTag.reduction1;
                m_tag.reduction2 = m_prevTag.reduction2;
            }

            clearGridView();

            //determine start and stop times
            if (IGSSTIME.isZeroIGSSTime(m_fetchTime))
            {
                DateTime curr = DateTime.Now;
                // Rebuilding from the parts drops the sub-second part of the current time.
                m_endTime = new DateTime(curr.Year, curr.Month, curr.Day, curr.Hour, curr.Minute, curr.Second);
                // The negative value moves back one report period, so the window ends now.
                m_startTime = Utilities.offSetDateReportPeriode(m_endTime, -m_options.reportLocation.repPerVal, m_options.reportLocation.repPerUnit);

                if (!m_utc)
                {
                    IGSSTIME.AddUtcOffset(ref m_endTime, false);
                    IGSSTIME.AddUtcOffset(ref m_startTime, false);
                }
            }
            else
            {
                // A start picked earlier is reused, and the end lies one report period after it.
                m_startTime = m_fetchTime;
                m_endTime = Utilities.offSetDateReportPeriode(m_startTime, m_options.reportLocation.repPerVal, m_options.reportLocation.repPerUnit);
            }

            lblUTC.Visible = m_utc;
        }

        /// <summary>
        /// Callers read the cell after OK, when butOK_Click has written the chosen column and row
        /// into it.
        /// </summary>
        public TARGETCELL targetCell
        {
            get
            {
                return m_targetCell;
            }
        }

        /// <summary>
        /// Resets the preview grid to 100 columns, named with the same column strings the sheet
        /// uses, and 100 rows headed "1" to "100". The grid then mirrors sheet coordinates, and
        /// outPutToGrid can write to the same column and row as the sheet.
        /// </summary>
        private void clearGridView()
        {
            dataGridView1.Rows.Clear();
            dataGridView1.Columns.Clear();

            for (int colNo = 1; colNo <= 100; colNo++)
            {
                dataGridView1.Columns.Add(Utilities.getColStrBycolNo(colNo), Utilities.getColStrBycolNo(colNo));
            }

            dataGridView1.Rows.Add(100);

            for (int rowNo = 1; rowNo <= 100; rowNo++)
            {
                dataGridView1.Rows[rowNo-1].HeaderCell.Value = rowNo.ToString();
            }

            dataGridView1.RowHeadersWidth = 60;
        }

        private void AddDataReportTag_Load(object sender, EventArgs e)
        {
            bool showMinMaxOutput = false;

            // The two panels are laid on top of each other below, which only lines up when both
            // sit in the same parent.
            if (panelExpression.Parent != groupRawData || panelHistData.Parent != groupRawData)
            {
                MessageBox.Show("Resource bad. panelExpression and panelHistData must be children of groupRawData", "AddDAtaReportTag");
            }

            panelExpression.Size = panelHistData.Size;
            panelExpression.Location = panelHistData.Location;

            // At most one of the panels is shown, chosen by tag type.
            panelExpression.Visible = m_tag.tagType == TAGTYPE.EXPRESSION;
            panelHistData.Visible = m_tag.tagType == TAGTYPE.IGSSDATA;

            if (m_tag.tagType == TAGTYPE.IGSSDATA)
            {
                textDataSource.Text = Utilities.getDataSrcString(m_tag.dataSource);

                if (m_tag.eType == emx_like_type.itemEvent_t && m_tag.dataSource != DATASOURCE.LOG)
                {
                    // The atom is shown one-based, so atom 0 appears as "[1]".
                    txtObjAndArea.Text = string.Format("{0}[{1}]@{2}", m_tag.objName, (int)m_tag.atom + 1, m_tag.areaName);
                }
                else if (m_tag.dataSource == DATASOURCE.FOREIGN || m_tag.dataSource == DATASOURCE.FOREIGN_SEC ||
                    m_tag.dataSource == DATASOURCE.FOREIGN_HOUR || m_tag.dataSource == DATASOURCE.FOREIGN_DAY ||
                    m_tag.dataSource == DATASOURCE.FOREIGN_MONTH)
                {
                    txtObjAndArea.Text = m_tag.objName;
                }
                else
                {
                    txtObjAndArea.Text = string.Format("{0}@{1}", m_tag.objName, m_tag.areaName);
                }

                // For LOG sources the shared combo lists atoms; for every other source it lists
                // input reductions, with a matching label text.
                if (m_tag.dataSource == DATASOURCE.LOG)
                {
                    lblAtomReduction.Text = global::RMS.Properties.Resources.IDS_LABEL_ATOM;
                    Utilities.fillAtomCombo(comboAtomReduction, m_conf.Felms[m_tag.oan], m_tag.atom, false);
                }
                else
                {
                    // An input reduction above DR.MINVALUE is replaced by DR.AVG before the combo
                    // is filled.
                    if (m_tag.inputReduction > IGSS.DR.MINVALUE) 
                        m_tag.inputReduction = IGSS.DR.AVG;

                    lblAtomReduction.Text = global::RMS.Properties.Resources.IDS_LABEL_REDUCTION;
                    Utilities.fillDRcombo(comboAtomReduction, m_conf.Felms[m_tag.oan], m_tag.dataSource, m_tag.inputReduction, false);
                }

                //calc point can output min/max between requested time steps
                showMinMaxOutput = m_tag.eType == emx_like_type.itemValue_t && 
                    ((m_tag.dataSource == DATASOURCE.LOG && m_tag.atom < IGSS_ATOMIX.OFF) || m_tag.dataSource != DATASOURCE.LOG);

                Utilities.fillReduction1Combo(comboReduction1, true, 
                    (m_tag.eType == emx_like_type.itemLog_t), showMinMaxOutput, m_tag.reduction1, false);
            }
            else if (m_tag.tagType == TAGTYPE.EXPRESSION)
            {
                // expList is indexed directly by the tag's expressionID.
                textExpression.Text = m_expressions.expList[m_tag.expressionID].name;
                Utilities.fillReduction1Combo(comboReduction1, true, false, false, m_tag.reduction1, false);
            }

            //load event comboes, which have to be enabled/disabled depending on event present
            bool showEvents = Utilities.fillEventComboes(comboEventName, m_tag.eventID, comboEventNumber, m_tag.eventNumber);
            // Event controls are shown only when fillEventComboes reports that events are
            // available.
            comboEventName.Visible = comboEventNumber.Visible = showEvents;
            lblEventName.Visible = lblEventNo.Visible = showEvents;

            switch (m_tag.dataSource)
            {
                // The combo shows atoms or reductions, and foreign sources use neither, so it is
                // hidden for them.
                case DATASOURCE.FOREIGN:					//all types of foreign data does not have attribute reduction
                case DATASOURCE.FOREIGN_SEC:
                case DATASOURCE.FOREIGN_HOUR:
                case DATASOURCE.FOREIGN_DAY:
                case DATASOURCE.FOREIGN_MONTH:
                    comboAtomReduction.Visible = lblAtomReduction.Visible = false;
                    break;

                default:					//all other data sources have attribute reduction
                    comboAtomReduction.Visible = lblAtomReduction.Visible = true;
                    break;
            }

            Utilities.fillIntervalCombo(comboIvl, m_tag.ivlUnit, false);
            // numIvl has a minimum of 1, and NumericUpDown throws when given a value outside its
            // range, so a stored interval of 0 or less is shown as 1.
            numIvl.Value = Math.Max(m_tag.ivlVal, 1);

            Utilities.fillCondition(comboCondition, m_tag.condition);

            // This is true for every non-log tag, and for log tags only when reduction1 is VALUES.
            if (m_tag.eType != emx_like_type.itemLog_t || (m_tag.eType == emx_like_type.itemLog_t && m_tag.reduction1 == REDUCTION1.VALUES))
            {
                Utilities.fillReduction2Combo(comboReduction2, m_tag.reduction1, m_tag.reduction2, m_tag.ivlUnit, false, showMinMaxOutput);
            }

            textGridCol.Text = Utilities.getColStrBycolNo(m_targetCell.col);
            textGridRow.Text = m_targetCell.row.ToString();
            editReportObjText1.text = m_tag.layout.text;
            checkTimeStamps.Checked = m_tag.layout.timeStamps;
            checkQuality.Checked = m_tag.layout.qual_grp;
            checkLimitOutput.Checked = m_tag.layout.limitOutput;
            numCellCount.Value = m_tag.layout.cellCount;
            radioFillCell.Checked = !m_tag.layout.skipCell;
            radioSkipCell.Checked = m_tag.layout.skipCell;
            radioLeftRight.Checked = m_tag.layout.direction == DIRECTION.LEFT2RIGHT;
            radioTopDown.Checked = m_tag.layout.direction == DIRECTION.TOP2BOTTOM;
            textRangeName.Text = m_tag.rangeName;

            m_inInit = true;
            // A copy is adjusted for display, so m_startTime keeps its stored form.
            IGSSTIME stimeIGSS = m_startTime;

            if (!m_utc)
            {
                IGSSTIME.AddUtcOffset(ref stimeIGSS, true);
            }

            dateStart.Value = stimeIGSS;    //time to the right is ignored so we dont care.
            timeStart.Value = stimeIGSS;
            m_inInit = false;

            // For tags that are not on the local server, the server name is appended to the
            // caption.
            if (m_tag.oan.serverType != RMSSERVERTYPE.IGSS_LOCAL)
            {
                this.Text = string.Format("{0} - {1}", this.Text, DataServer.nameFromOAN(m_tag.oan));
            }

            // Runs last because it reads the selections that were just filled in.
            enableControls();
        }

        /// <summary>
        /// An empty name always passes. A non-empty name fails if another tag (one with a different
        /// reportID) already uses it, compared without regard to case, or if Excel rejects it as a
        /// name.
        /// </summary>
        private bool checkRangeName()
        {
            if (textRangeName.Text.Length > 0)
            {
                foreach (KeyValuePair<string, reportTag> pair in m_tags.tagList)
                {
                    reportTag tag = pair.Value;

                    if (tag.reportID != m_tag.reportID && tag.rangeName != null && tag.rangeName.ToUpper() == textRangeName.Text.ToUpper())
                    {
                        MessageBox.Show(global::RMS.Properties.Resources.IDS_ERR_RANGENAMEUNIQUE,
                            global::RMS.Properties.Resources.IDS_CAPTION_RMS, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        // Index 1 is the Preview tab, which holds textRangeName.
                        tabControl1.SelectedIndex = 1;	//switch to prev
                        textRangeName.Focus();
                        return false;
                    }
                }

                return Utilities.isNameLegal(m_xlApp, textRangeName.Text);
            }

            return true;
        }

        /// <summary>
        /// butOK has DialogResult.OK, so the form closes after this handler unless DialogResult is
        /// set to None. That is how a failed check keeps the dialog open.
        /// </summary>
        private void butOK_Click(object sender, EventArgs e)
        {
            if (!checkRangeName())
            {
                DialogResult = System.Windows.Forms.DialogResult.None;
                return;
            }

            int row;
            if (!int.TryParse(textGridRow.Text, out row))
            {
                DialogResult = System.Windows.Forms.DialogResult.None;
                textGridRow.Focus();
                return;
            }

            // Writes the chosen atom or input reduction straight into m_tag.
            getAtomRed(ref m_tag);

            // Cleared first, so a dialog closed with no event selected leaves the tag without an
            // event.
            m_tag.eventID = "";

            if (comboEventName.SelectedItem != null)
            {
                Event e0 = (Event)((comboItem)comboEventName.SelectedItem).Value;
                if (e0 != null) {
                    m_tag.eventID = e0.eventID;
                }
            }

            m_tag.eventNumber = (int)((comboItem)comboEventNumber.SelectedItem).Value;
            m_tag.reduction1 = getReduction1();
            m_tag.ivlUnit = getIvlUnit();
            m_tag.ivlVal = (int)numIvl.Value;
            m_tag.condition = comboCondition.Text;
            m_tag.reduction2 = getReduction2();
            // Converts the column letters back to a number, the reverse of what Load showed.
            m_targetCell.col = Utilities.getColNoBycolStr(textGridCol.Text);
            // The row was validated above.
            m_targetCell.row = row;
            m_tag.layout = readLayout();

            // When the range name changed, the old Excel name is deleted before the new one is
            // stored.
            if (m_tag.rangeName != textRangeName.Text)
            {
                Utilities.deleteName(m_xlApp, m_tag.rangeName);
                m_tag.rangeName = textRangeName.Text;
            }

            // Stores a reference to this same tag object for the next new tag to copy from.
            m_prevTag = m_tag;
        }

        /// <summary>
        /// Builds a new layout from the Preview tab controls. Direction is top-to-bottom only when
        /// radioTopDown is checked, and left-to-right otherwise.
        /// </summary>
        private TAGLAYOUT readLayout()
        {
            TAGLAYOUT layout = new TAGLAYOUT();
            layout.text = editReportObjText1.text;
            layout.timeStamps = checkTimeStamps.Checked;
            layout.qual_grp = checkQuality.Checked;
            layout.limitOutput = checkLimitOutput.Checked;
            layout.cellCount = (int)numCellCount.Value;
            layout.skipCell = radioSkipCell.Checked;
            layout.direction = radioTopDown.Checked ? DIRECTION.TOP2BOTTOM : DIRECTION.LEFT2RIGHT;
            return layout;
        }

        private void butCancel_Click(object sender, EventArgs e)
        {
            // butCancel also carries DialogResult.Cancel, so the dialog ends as cancelled.
            Close();
        }

        private void butPreview_Click(object sender, EventArgs e)
        {
            // Reduced data is computed on demand. butCalc_Click fetches raw data too if needed.
            if (m_redData == null)
            {
                butCalc_Click(sender, e);
            }

            // Still null if the fetch was aborted or failed, or if the condition failed its syntax
            // check. In those cases nothing is drawn.
            if (m_redData != null)
            {
                TAGLAYOUT layout = readLayout();
                TARGETCELL cell = new TARGETCELL();
                cell.col = Utilities.getColNoBycolStr(textGridCol.Text);
                int row;
                // A row that is not a number leaves the grid unchanged.
                if (!int.TryParse(textGridRow.Text, out row))
                {
                    return;
                }
                cell.row = row;

                m_redData.outPutToGrid(dataGridView1, layout, cell, m_utc);
            }
        }

        private void butToSheet_Click(object sender, EventArgs e)
        {
            // Unlike the preview, this never computes data. It writes only data already reduced,
            // and only after the range name passes its checks.
            if (checkRangeName() && m_redData != null)
            {
                TAGLAYOUT layout = readLayout();
                TARGETCELL cell = new TARGETCELL();
                cell.col = Utilities.getColNoBycolStr(textGridCol.Text);
                int row;
                if (!int.TryParse(textGridRow.Text, out row))
                {
                    return;
                }
                cell.row = row;
                // The sheet comes from the stored target cell, while column, row and range name
                // come from the edited text boxes.
                cell.sheet = m_targetCell.sheet;
                cell.rangeName = textRangeName.Text;
                m_redData.outPutToSheet(layout, cell, m_utc);
            }
        }

        /// <summary>
        /// Only IGSSDATA tags are changed. LOG sources take an atom from the combo, other sources
        /// take an input reduction, and with nothing selected the tag is left alone.
        /// </summary>
        private void getAtomRed(ref reportTag tag)
        {
            if (tag.tagType == TAGTYPE.IGSSDATA)
            {
                if (tag.dataSource == DATASOURCE.LOG)
                {
                    if (comboAtomReduction.SelectedItem != null)
                    {
                        tag.atom = (IGSS_ATOMIX)((comboItem)comboAtomReduction.SelectedItem).Value;
                    }
                }
                else
                {
                    if (comboAtomReduction.SelectedItem != null)
                    {
                        tag.inputReduction = (DR)((comboItem)comboAtomReduction.SelectedItem).Value;
                    }
                }
            }
        }

        private REDUCTION1 getReduction1()
        {
            comboItem item = (comboItem)comboReduction1.SelectedItem;
            // UNKNOWN stands for no selection.
            return item == null ? REDUCTION1.UNKNOWN : (REDUCTION1)item.Value;
        }

        private REDUCTION2 getReduction2()
        {
            comboItem item = (comboItem)comboReduction2.SelectedItem;
            return item == null ? REDUCTION2.UNKNOWN : (REDUCTION2)item.Value;
        }

        private IVLUNIT getIvlUnit()
        {
            IVLUNIT unit = IVLUNIT.UNKNOWN;
            if (comboIvl.SelectedItem != null)
            {
                unit = (IVLUNIT)((comboItem)comboIvl.SelectedItem).Value;
            }
            return unit;
        }

        private void comboEventName_SelectedIndexChanged(object sender, EventArgs e)
        {
            enableControls();
        }

        private void comboReduction1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The current reduction2 and interval are passed on so the refilled reduction2 combo
            // can keep its selection.
            REDUCTION1 red1 = getReduction1();
            REDUCTION2 red2 = getReduction2();
            IVLUNIT ivl = getIvlUnit();
            bool showMinMaxOutput = m_tag.eType == emx_like_type.itemValue_t && 
                ((m_tag.dataSource == DATASOURCE.LOG && m_tag.atom < IGSS_ATOMIX.OFF) || m_tag.dataSource != DATASOURCE.LOG);

            // The same rule as in Load: log tags get reduction2 choices only for VALUES.
            if (m_tag.eType != emx_like_type.itemLog_t || (m_tag.eType == emx_like_type.itemLog_t && red1 == REDUCTION1.VALUES))
            {
                Utilities.fillReduction2Combo(comboReduction2, red1, red2, ivl, false, showMinMaxOutput);
            }

            enableControls();
        }

        private void comboIvl_SelectedIndexChanged(object sender, EventArgs e)
        {
            REDUCTION1 red1 = getReduction1();
            REDUCTION2 red2 = getReduction2();
            IVLUNIT ivl = getIvlUnit();
            bool showMinMaxOutput = m_tag.eType == emx_like_type.itemValue_t && ((m_tag.dataSource == DATASOURCE.LOG && m_tag.atom < IGSS_ATOMIX.OFF) || m_tag.dataSource != DATASOURCE.LOG);

            // Unlike the reduction1 handler, this refills reduction2 for every tag type.
            Utilities.fillReduction2Combo(comboReduction2, red1, red2, ivl, false, showMinMaxOutput);

            enableControls();
        }

        private void enableControls()
        {
            IVLUNIT ivlUnit = getIvlUnit();
            REDUCTION1 red1 = getReduction1();

            // RAW disables both interval controls. The numeric value is also disabled when the
            // unit is ALL, since it has no use then.
            numIvl.Enabled = ivlUnit != IVLUNIT.ALL && !(red1 == REDUCTION1.RAW);
            comboIvl.Enabled = !(red1== REDUCTION1.RAW);
            // The cell count applies only when output is limited.
            numCellCount.Enabled = checkLimitOutput.Checked;
            // An event number can be chosen only once an event name with non-empty text is
            // selected.
            comboEventNumber.Enabled = comboEventName.SelectedItem != null && comboEventName.SelectedItem.ToString() != "";
            comboCondition.Enabled = !(m_tag.eType == emx_like_type.itemLog_t);
        }

        private void comboAtomReduction_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool showMinMaxOutput;

            if (m_tag.dataSource == DATASOURCE.LOG)
            {
                IGSS.IGSS_ATOMIX atom = (IGSS.IGSS_ATOMIX)((comboItem)comboAtomReduction.SelectedItem).Value;
                showMinMaxOutput = m_tag.eType == emx_like_type.itemValue_t && atom < IGSS_ATOMIX.OFF;
            }
            else
            {
                showMinMaxOutput = m_tag.eType == emx_like_type.itemValue_t;
            }

            Utilities.fillReduction1Combo(comboReduction1, true,
                (m_tag.eType == emx_like_type.itemLog_t), showMinMaxOutput, m_tag.reduction1, false);
        }

        private void butFetchRaw_Click(object sender, EventArgs e)
        {
            fetchRawData();
        }

        private void fetchRawData()
        {
            ProgressDialog progress = new ProgressDialog(global::RMS.Properties.Resources.IDS_PGRS_HEAD_FETCH);

            // Progress aborts arrive as progressAbortException and are ignored, other errors are
            // logged, and the progress dialog is hidden in every case.
            try
            {
                progress.totalCount = 2;
                progress.Show();

                // Both previewers and the grid are emptied before the query, so stale results are
                // not shown next to new raw data.
                dataPreviewerRaw.show(null, DATASOURCE.UNKNOWN, true);
                dataPreviewerReduced.show(null, DATASOURCE.UNKNOWN, true);
                clearGridView();
                DB_manager man = new DB_manager(m_conf, m_dbg, m_utc);

                if (m_tag.tagType == TAGTYPE.IGSSDATA)
                {
                    // Works on a copy, so the forced ENSUREPREVIOUS and the unsaved atom or
                    // reduction choice do not change m_tag.
                    reportTag tag = new reportTag(m_tag);
                    getAtomRed(ref tag);
                    tag.reduction1 = REDUCTION1.ENSUREPREVIOUS;	//dont relly care here just to make sure we get the time just before start.
                    tag.addReportTagToSQLquery(man);

                    // m_rawData is replaced only when the query succeeds.
                    if (man.execute(m_startTime, m_endTime, progress))
                    {
                        m_rawData = man.getData(tag.dataSource, tag.oan, tag.atom, tag.inputReduction);
                        dataPreviewerRaw.show(m_rawData, tag.dataSource, m_utc);
                    }
                }
                else if (m_tag.tagType == TAGTYPE.EXPRESSION)
                {
                    Expression exp = m_expressions.getExpression(m_tag.expressionID);
                    exp.addExpressionToSQLquery(man);
                    // The result of execute is not checked on this path. The expression is
                    // evaluated from m_startTime with whatever the manager holds.
                    man.execute(m_startTime, m_endTime, progress);

                    m_rawData = exp.evaluate(man, m_startTime);
                    dataPreviewerRaw.show(m_rawData, DATASOURCE.UNKNOWN, m_utc);

                }
            }
            catch (progressAbortException) { }
            catch (Exception exc)
            {
                m_dbg.logException(0,exc,"AddDataReportTag.fetchRawData");
            }
            finally
            {
                progress.Hide();
            }
        }

        /// <summary>
        /// Uses its own manager, with no progress dialog, to get the intervals in which the event
        /// held inside the current window.
        /// </summary>
        private List<EVENTINTERVAL> fetchEventData(Event evt)
        {
            DB_manager man = new DB_manager(m_conf, m_dbg, m_utc);

            evt.addEventToSQLquery(man);
            man.execute(m_startTime, m_endTime, null);
            return evt.evaluateIntervals(man, m_startTime, m_endTime);
        }

        private void butCalc_Click(object sender, EventArgs e)
        {
            // Raw data is fetched only when none is cached. Otherwise only the reduced preview and
            // the grid are cleared before recomputing.
            if (m_rawData == null)
            {
                fetchRawData();
            }
            else{
                dataPreviewerReduced.show(null, DATASOURCE.UNKNOWN, true);
                clearGridView();
            }

            if (m_rawData == null)
            {
                return;
            }

            REDUCTION1 red1 = getReduction1();
            REDUCTION2 red2 = getReduction2();
            IVLUNIT ivl = getIvlUnit();
            int val = (int)numIvl.Value;
            // Null when no event name is selected, and then the whole window is reduced.
            Event evt = comboEventName.SelectedIndex >= 0 ? (Event)((comboItem)comboEventName.SelectedItem).Value : null;
            int evtNo = (int)((comboItem)comboEventNumber.SelectedItem).Value;
            Filter filter = new Filter(comboCondition.Text);

            // A condition that fails its syntax check leaves m_redData and the reduced preview as
            // they were.
            if (filter.checkSyntax())
            {
                if (evt != null && evtNo >= 0)
                {
                    List<EVENTINTERVAL> data = fetchEventData(evt);

                    // Event number 0 means all events: each interval is reduced on its own and
                    // appended. With three intervals, the first result becomes m_redData and the
                    // other two are added to it.
                    if (evtNo == 0 && data.Count > 0)   //all events
                    {
                        for (int i = 0; i < data.Count; i++)
                        {
                            RMSdataSet ds = m_rawData.reduce(red1, red2, filter, val, ivl, data[i].startTime, data[i].endTime, m_utc, true);

                            if (i == 0)
                            {
                                m_redData = ds;
                            }
                            else
                            {
                                m_redData.addRecordSet(ds);
                            }
                        }
                    }
                    else if (evtNo > 0 && evtNo <= data.Count)    //specific event number
                    {
                        m_redData = m_rawData.reduce(red1, red2, filter, val, ivl, data[evtNo-1].startTime, data[evtNo-1].endTime, m_utc, true);
                    }
                }
                else
                {
                    // Without an event, the whole window is reduced, and the last argument is
                    // false here instead of true.
                    m_redData = m_rawData.reduce(red1, red2, filter, val, ivl, m_startTime, m_endTime, m_utc, false);
                }
                dataPreviewerReduced.show(m_redData, m_tag.dataSource, m_utc);
            }
        }

        private void checkLimitOutput_CheckedChanged(object sender, EventArgs e)
        {
            enableControls();
        }


        private void dateStart_ValueChanged(object sender, EventArgs e)
        {
            getStartEndTime();
        }

        private void timeStart_ValueChanged(object sender, EventArgs e)
        {
            getStartEndTime();
        }

        /// <summary>
        /// A new start makes both cached data sets stale, so they are dropped before the window is
        /// rebuilt. The date comes from dateStart and the time of day from timeStart.
        /// </summary>
        private void getStartEndTime()
        {
            if (m_inInit) return;	//default value has not been assigned yet
            m_rawData = null;
            m_redData = null;
            DateTime date = this.dateStart.Value;
            DateTime time = this.timeStart.Value;
            IGSSTIME stimeIGSS = new DateTime(date.Year, date.Month, date.Day, time.Hour, time.Minute, time.Second);
            m_startTime = stimeIGSS;

            // With an EVENT report period, non-expression tags get an end one step later, sized by
            // data source: a LOG start of 08:00 ends at 09:00, BCL and HDM_HOUR move one day,
            // HDM_DAY one month and HDM_MONTH one year. Any other source keeps end equal to start.
            if (m_options.reportLocation.repPerUnit == IVLUNIT.EVENT && m_tag.tagType != TAGTYPE.EXPRESSION)
            {
                switch (m_tag.dataSource)
                {
                    case DATASOURCE.LOG:
                        stimeIGSS = stimeIGSS.addIGSSTimeHour(1);
                        break;

                    case DATASOURCE.BCL:
                    case DATASOURCE.HDM_HOUR:
                        stimeIGSS = stimeIGSS.addIGSSTimeDay(1);
                        break;

                    case DATASOURCE.HDM_DAY:
                        stimeIGSS = stimeIGSS.addIGSSTimeMonth(1);
                        break;

                    case DATASOURCE.HDM_MONTH:
                        stimeIGSS = stimeIGSS.addIGSSTimeYear(1);
                        break;
                }
            }
            else
            {
                stimeIGSS = Utilities.offSetDateReportPeriode(stimeIGSS, m_options.reportLocation.repPerVal, m_options.reportLocation.repPerUnit);
            }

            m_endTime = stimeIGSS;
            // Converted back to the stored form that fetches use, the reverse direction from
            // Load's display adjustment.
            if (!m_utc)
            {
                IGSSTIME.AddUtcOffset(ref m_startTime, false);
                IGSSTIME.AddUtcOffset(ref m_endTime, false);
            }

            // Remembered statically, so the next dialog opens with this window start.
            m_fetchTime = m_startTime;
        }

        private void AddDataReportTag_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The help topic is the form name plus the selected tab's name, so each tab gets its
            // own topic. Setting Cancel stops the default help-button handling.
            IgssHelp.ShowFormHelp(this, this.Name + "_" + this.tabControl1.SelectedTab.Name, "REPORT");
            e.Cancel = true;
        }
    }
}
