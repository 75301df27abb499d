/*
 * Dialog for setting up an alarm report tag. On load it copies the tag's settings into the
 * controls. The user can then fetch raw alarms for a time window, reduce them with the chosen
 * reduction, grouping, interval and condition, and preview the result in a 100 by 100 grid or
 * write it to the Excel sheet; OK copies the controls back into the tag and the target cell. Raw
 * and reduced results are cached in m_rawData and m_redData, and both are cleared whenever the
 * start date or time changes. Calc fetches raw data if none is cached, and Preview runs Calc if no
 * reduced data exists. Two static fields outlive the dialog: the chosen start time and the last
 * confirmed tag, whose settings seed the next new tag.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using Excel = Microsoft.Office.Interop.Excel;

namespace RMS
{
    public partial class AddAlarmReportTag : System.Windows.Forms.Form
    {
        private Excel.Application m_xlApp;
        /// <summary>
        /// Start of the fetch window, shared by every instance of the dialog. A zero time means no
        /// start has been picked yet, so the constructor falls back to a window ending now.
        /// </summary>
        private static IGSS.IGSSTIME m_fetchTime = IGSS.IGSSTIME.zeroIGSSTime();
        private reportTag m_tag;
        private TARGETCELL m_targetCell;
        private RMSconfig m_conf = null;
        private defSheet_servers m_servers = Globals.ThisWorkbook.reportServers;
        /// <summary>
        /// Raw alarm set from the last successful fetch. It is null until a fetch succeeds and is
        /// reset to null whenever the start time changes.
        /// </summary>
        private RMSalarmSet m_rawData;
        /// <summary>
        /// Result of the last Calc. Preview and To Sheet read it, and it is reset together with
        /// m_rawData.
        /// </summary>
        private RMSalarmSet m_redData;
        /// <summary>
        /// When the report is not in UTC, the window bounds are passed through AddUtcOffset with
        /// false after they are computed. Load applies AddUtcOffset with true before showing the
        /// start in the pickers.
        /// </summary>
        private IGSS.IGSSTIME m_startTime;
        private IGSS.IGSSTIME m_endTime;
        private IGSS.dbglog m_dbg;
        private Boolean m_utc;
        private defSheet_repTag m_tags;
        private defSheet_expressions m_expressions;
        private defSheet_various m_options;
        /// <summary>
        /// The tag confirmed by the last OK in any instance. A later dialog opened with newTag set
        /// copies part of its settings.
        /// </summary>
        private static reportTag m_prevTag = null;

        public AddAlarmReportTag(Excel.Application xlApp, 
                                    RMSconfig conf,
                                    IGSS.dbglog dbg,
                                    defSheet_repTag tags,
                                    defSheet_expressions expressions,
                                    defSheet_various options,
                                    reportTag tag,
                                    TARGETCELL targetCell,
                                    Boolean newTag)
        {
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

            // For a new tag, copy the previous tag's condition, event, interval, first reduction
            // and most of its layout. The range name, second reduction, grouping and the quality
            // flag keep the values passed in.
            if (newTag && m_prevTag != null)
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
                m_tag.almReduc1 = m_prevTag.almReduc1;
            }


            // Builds the empty preview grid so that a preview can be drawn before any data exists.
            clearGridView();

            // With no start picked yet, the window ends at the current time cut to whole seconds
            // and starts one report period (repPerVal units of repPerUnit) earlier. For example, a
            // period of 1 day with the time at 14:30:12 gives 14:30:12 on the day before to
            // 14:30:12 today.
            if (IGSS.IGSSTIME.isZeroIGSSTime(m_fetchTime))
            {
                System.DateTime now = DateTime.Now;
                m_endTime = new System.DateTime(now.Year, now.Month, now.Day, now.Hour, now.Minute, now.Second);
                m_startTime = Utilities.offSetDateReportPeriode(m_endTime, -1 * m_options.reportLocation.repPerVal,
                    m_options.reportLocation.repPerUnit);
                if (!m_utc)
                {
                    IGSS.IGSSTIME.AddUtcOffset(ref m_endTime, false);
                    IGSS.IGSSTIME.AddUtcOffset(ref m_startTime, false);
                }
            }
            else
            {
                // Reuse the start kept from an earlier dialog and end one report period later. No
                // offset is applied here because getStartEndTime stored m_fetchTime after its own
                // offset step.
                m_startTime = m_fetchTime;
                m_endTime = Utilities.offSetDateReportPeriode(m_startTime, m_options.reportLocation.repPerVal,
                    m_options.reportLocation.repPerUnit);
            }

            lblUTC.Visible = m_utc;
        }

        public TARGETCELL targetCell
        {
            get
            {
                return m_targetCell;
            }
        }

        /// <summary>
        /// Fills every control from m_tag and the target cell, then sets the enabled state of
        /// dependent controls.
        /// </summary>
        private void AddAlarmReportTag_Load(object sender, EventArgs e)
        {
            switch (m_tag.tagType)
            {
                case TAGTYPE.ALARM:
                    textDataSource.Text = Utilities.getDataSrcString(m_tag.dataSource);
                    txtObjAndArea.Text = string.Format("{0}@{1}", m_tag.objName, m_tag.areaName);
                    break;

                case TAGTYPE.ALARMNO:
                    txtObjAndArea.Visible = lblObject.Visible = false;
                    // For a tag tied to an alarm number, the source box shows that number and its
                    // title from the server's alarm texts, and the object box is hidden.
                    textDataSource.Text = string.Format("{0}: {1}", m_tag.almno.almno, m_conf[m_tag.oan.serverID].atexts[m_tag.almno.almno].title);
                    break;
            }
            // The event name and number controls are shown only when fillEventComboes reports that
            // events exist.
            Boolean eventExist = Utilities.fillEventComboes(comboEventName, m_tag.eventID, comboEventNumber, m_tag.eventNumber);
            comboEventName.Visible = comboEventNumber.Visible = eventExist;
            lblEventName.Visible = lblEventNo.Visible = eventExist;

            Utilities.fillIntervalCombo(comboIvl, m_tag.ivlUnit, false);
            // The NumericUpDown minimum is 1, and setting Value outside its range throws, so a
            // stored 0 is raised to 1.
            numIvl.Value = Math.Max(m_tag.ivlVal,1);

            Utilities.fillCondition(comboCondition, m_tag.condition);

            Utilities.fillAlmReduction1Combo(comboReduction1, m_tag.almReduc1, false);
            // The second-reduction choices depend on the first reduction and the interval unit,
            // and the grouping choices depend on the second reduction. The fill order follows that
            // chain.
            Utilities.fillAlmReduction2Combo(comboReduction2, m_tag.almReduc1, m_tag.almReduc2, m_tag.ivlUnit, false);
            Utilities.fillAlmGroupCombo(comboGrouping, m_tag.almGrouping, m_tag.almReduc2, false);

            textGridCol.Text = Utilities.getColStrBycolNo(m_targetCell.col);
            textGridRow.Text = m_targetCell.row.ToString();
            radioLeftRight.Checked = m_tag.layout.direction == DIRECTION.LEFT2RIGHT;
            radioTopDown.Checked = m_tag.layout.direction == DIRECTION.TOP2BOTTOM;
            textRangeName.Text = m_tag.rangeName;
            radioFillCell.Checked = !m_tag.layout.skipCell;
            radioSkipCell.Checked = m_tag.layout.skipCell;
            editReportObjText1.text = m_tag.layout.text;
            checkTimeStamps.Checked = m_tag.layout.timeStamps;
            checkQuality.Checked = m_tag.layout.qual_grp;
            checkLimitOutput.Checked = m_tag.layout.limitOutput;
            numCellCount.Value = m_tag.layout.cellCount;

            // Turns the stored start back into the form shown in the pickers when the report is
            // not in UTC.
            IGSS.IGSSTIME dispTime = m_startTime;
            if (!m_utc)
            {
                IGSS.IGSSTIME.AddUtcOffset(ref dispTime, true);
            }

            // Each assignment raises ValueChanged, which runs getStartEndTime. The first call
            // pairs the new date with the old time, and the second call, after timeStart is set,
            // computes the final window and m_fetchTime.
            dateStart.Value = (DateTime)dispTime;
            timeStart.Value = (DateTime)dispTime;

            // For a server other than the local one, its name is appended to the caption.
            if (m_tag.oan.serverType != RMSSERVERTYPE.IGSS_LOCAL)
            {
                this.Text += " - " + DataServer.nameFromOAN(m_tag.oan);
            }

            enableControls();
        }

        private void AddAlarmReportTag_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            // The help topic key is the form name, an underscore and the selected tab's name.
            // Setting Cancel stops the default help-cursor mode.
            IGSS.IgssHelp.ShowFormHelp(this, this.Name + "_" + tabControl1.SelectedTab.Name, "REPORT");
            e.Cancel = true;
        }

        /// <summary>
        /// Enables or disables controls from the current interval unit, first and second reduction,
        /// limit checkbox and event selection.
        /// </summary>
        private void enableControls()
        {
            IVLUNIT ivlUnit = getIvlUnit();
            ALMREDUCTION1 opt1 = getAlmReduc1();
            ALMREDUCTION2 opt2 = getAlmReduc2();

            // The interval count is only used when a second reduction is chosen and the unit is
            // not ALL.
            numIvl.Enabled = ivlUnit != IVLUNIT.ALL && opt2 != ALMREDUCTION2.NONE;
            comboIvl.Enabled = opt2 != ALMREDUCTION2.NONE;
            comboGrouping.Enabled = opt2 != ALMREDUCTION2.NONE;
            numCellCount.Enabled = checkLimitOutput.Checked;
            // An event number can only be picked once a non-empty event name is selected.
            comboEventNumber.Enabled = comboEventName.SelectedItem != null && comboEventName.SelectedItem.ToString() != "";
            // The condition box is enabled for duration, worst, priority and alarm number
            // reductions, and for any value not listed. It is disabled for time, title, user and
            // object reductions and for UNKNOWN.
            switch (opt1)
            {
                case ALMREDUCTION1.UNKNOWN:
                case ALMREDUCTION1.BEGTIME:
                case ALMREDUCTION1.ACKTIME:
                case ALMREDUCTION1.ENDTIME:
                case ALMREDUCTION1.TITLE:
                case ALMREDUCTION1.ACKUSER:
                case ALMREDUCTION1.OBJECTNAME:
                    comboCondition.Enabled = false;
                    break;

                case ALMREDUCTION1.DURATION:
                case ALMREDUCTION1.WORST:
                case ALMREDUCTION1.PRIO:
                case ALMREDUCTION1.ALNO:
                default:
                    comboCondition.Enabled = true;
                    break;
            }
        }

        private void butCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Returns UNKNOWN when no interval unit is selected.
        /// </summary>
        private IVLUNIT getIvlUnit()
        {
            IVLUNIT ivlUnit = IVLUNIT.UNKNOWN;
            if (comboIvl.SelectedItem != null)
            {
                ivlUnit = (IVLUNIT)((comboItem)comboIvl.SelectedItem).Value;
            }

            return ivlUnit;
        }

        /// <summary>
        /// UNKNOWN stands in for no selection here and in getAlmReduc2.
        /// </summary>
        private ALMREDUCTION1 getAlmReduc1()
        {
            comboItem item = (comboItem)comboReduction1.SelectedItem;

            if (item != null)
            {
                return (ALMREDUCTION1)item.Value;
            }

            return ALMREDUCTION1.UNKNOWN;
        }

        private ALMREDUCTION2 getAlmReduc2()
        {
            comboItem item = (comboItem)comboReduction2.SelectedItem;

            if (item != null)
            {
                return (ALMREDUCTION2)item.Value;
            }

            return ALMREDUCTION2.UNKNOWN;
        }

        /// <summary>
        /// With no selection, grouping falls back to NONE rather than an unknown value.
        /// </summary>
        private ALMREDGROUP getAlmGrouping()
        {
            comboItem item = (comboItem)comboGrouping.SelectedItem;
            if (item != null)
            {
                return (ALMREDGROUP)item.Value;
            }

            return ALMREDGROUP.NONE;
        }

        /// <summary>
        /// Validates the range name and row first. Setting DialogResult to None keeps the dialog
        /// open when either check fails.
        /// </summary>
        private void butOK_Click(object sender, EventArgs e)
        {
            if (!checkRangeName())
            {
                DialogResult = DialogResult.None;
                return;
            }

            int row;
            if (!int.TryParse(textGridRow.Text, out row))
            {
                DialogResult = DialogResult.None;
                textGridRow.Focus();
                return;
            }

            // Renaming deletes the old Excel name before the new one is stored.
            if (m_tag.rangeName != textRangeName.Text)
            {
                Utilities.deleteName(m_xlApp,m_tag.rangeName);
                m_tag.rangeName = textRangeName.Text;
            }

            m_prevTag = m_tag;
            
            // The event ID stays empty when no event is selected or the selected item holds no
            // event.
            m_tag.eventID = "";
            if (comboEventName.SelectedItem != null)
            {
                Event evt = (Event)((comboItem)comboEventName.SelectedItem).Value;
                if (evt != null)
                {
                    m_tag.eventID = evt.eventID;
                }
                
            }

            m_tag.eventNumber = (int)((comboItem)comboEventNumber.SelectedItem).Value;

            m_tag.almReduc1 = getAlmReduc1();
            m_tag.almReduc2 = getAlmReduc2();
            m_tag.almGrouping = getAlmGrouping();
            m_tag.condition = comboCondition.Text;
            m_tag.ivlUnit = getIvlUnit();
            m_tag.ivlVal = (int)numIvl.Value;
            // The column is converted from its text form back to a number with getColNoBycolStr.
            m_targetCell.col = Utilities.getColNoBycolStr(textGridCol.Text);
            m_targetCell.row = row;
            // The layout is rebuilt from the controls, replacing the tag's previous layout object.
            m_tag.layout = readLayout();
            numCellCount.Value = m_tag.layout.cellCount;
            m_prevTag = m_tag;
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// A new interval unit can change the valid second reductions, and that can change the
        /// valid groupings, so both are refilled in that order.
        /// </summary>
        private void comboIvl_SelectedIndexChanged(object sender, EventArgs e)
        {
            ALMREDUCTION1 opt1 = getAlmReduc1();
            ALMREDUCTION2 opt2 = getAlmReduc2();
            ALMREDGROUP grp = getAlmGrouping();
            IVLUNIT ivlUnit = getIvlUnit();

            Utilities.fillAlmReduction2Combo(comboReduction2, opt1, opt2, ivlUnit, false);
            Utilities.fillAlmGroupCombo(comboGrouping, grp, opt2, false);
            enableControls();
        }

        /// <summary>
        /// Only the second-reduction list depends on the first reduction, so the grouping list is
        /// not refilled here.
        /// </summary>
        private void comboReduction1_SelectedIndexChanged(object sender, EventArgs e)
        {
            ALMREDUCTION1 opt1 = getAlmReduc1();
            ALMREDUCTION2 opt2 = getAlmReduc2();
            ALMREDGROUP grp = getAlmGrouping();
            IVLUNIT ivlUnit = getIvlUnit();

            Utilities.fillAlmReduction2Combo(comboReduction2, opt1, opt2, ivlUnit, false);
            enableControls();
        }

        private void comboReduction2_SelectedIndexChanged(object sender, EventArgs e)
        {
            ALMREDUCTION2 opt2 = getAlmReduc2();
            ALMREDGROUP grp = getAlmGrouping();
            Utilities.fillAlmGroupCombo(comboGrouping, grp, opt2, false);
            enableControls();
        }
        private void comboFiltArg_SelectedIndexChanged(object sender, EventArgs e)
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
        /// Rebuilds the fetch window from the date picker's date and the time picker's time. It
        /// drops both cached data sets, because they belong to the old window.
        /// </summary>
        private void getStartEndTime()
        {
            m_rawData = null;
            m_redData = null;

            DateTime datePart = dateStart.Value;
            DateTime timePart = timeStart.Value;

            IGSS.IGSSTIME start = new System.DateTime(datePart.Year, datePart.Month, datePart.Day, timePart.Hour, timePart.Minute, timePart.Second);
            m_startTime = start;
            // With an event-based report period, the window covers one storage unit of the tag's
            // data source. For example, LOG data starting at 10:00 ends at 11:00, and HDM_DAY data
            // starting on the 3rd ends on the 3rd of the next month.
            if (m_options.reportLocation.repPerUnit == IVLUNIT.EVENT && m_tag.tagType != TAGTYPE.EXPRESSION)
            {
                switch (m_tag.dataSource)
                {
                    case DATASOURCE.LOG:
                        start = start.addIGSSTimeHour(1);
                        break;
                    case DATASOURCE.BCL:
                    case DATASOURCE.HDM_HOUR:
                        start = start.addIGSSTimeDay(1);
                        break;
                    case DATASOURCE.HDM_DAY:
                        start = start.addIGSSTimeMonth(1);
                        break;
                    case DATASOURCE.HDM_MONTH:
                        start = start.addIGSSTimeYear(1);
                        break;
                    default:
                        //safety net
                        break;
                }
            }
            else
            {
                // Otherwise the window spans one report period from the start.
                start = Utilities.offSetDateReportPeriode(start, m_options.reportLocation.repPerVal,
                        m_options.reportLocation.repPerUnit);
            }
            m_endTime = start;

            if (!m_utc)
            {
                IGSS.IGSSTIME.AddUtcOffset(ref m_startTime, false);
                IGSS.IGSSTIME.AddUtcOffset(ref m_endTime, false);
            }

            // Kept in the static field so the next dialog opens on the same window.
            m_fetchTime = m_startTime;
        }

        /// <summary>
        /// Resets the preview grid to 100 columns headed by getColStrBycolNo labels and 100 rows
        /// headed 1 to 100. Row headers are widened to 60 pixels.
        /// </summary>
        private void clearGridView()
        {
            dataGridView1.Rows.Clear();
            dataGridView1.Columns.Clear();

            for (int i = 1; i <= 100; i++)
            {
                dataGridView1.Columns.Add(Utilities.getColStrBycolNo(i), Utilities.getColStrBycolNo(i));
            }

            dataGridView1.Rows.Add(100);
            for (int i = 1; i <= 100; i++)
            {
                dataGridView1.Rows[i - 1].HeaderCell.Value = i.ToString();
            }

            dataGridView1.RowHeadersWidth = 60;
        }

        private void butFetchRaw_Click(object sender, EventArgs e)
        {
            fetchRawData();
        }

        /// <summary>
        /// Fetches raw data if none is cached; otherwise it only clears the old reduced preview and
        /// the grid. If the fetch fails or is aborted, m_rawData stays null and nothing is reduced.
        /// </summary>
        private void butCalc_Click(object sender, EventArgs e)
        {
            if (m_rawData == null)
            {
                fetchRawData();
            }
            else
            {
                dataPreviewerReduced.show(null, DATASOURCE.UNKNOWN, ALMREDGROUP.NONE, m_conf[m_tag.oan.serverID], true, true);
                clearGridView();
            }

            if (m_rawData == null)
            {
                return;
            }

            ALMREDUCTION1 opt1 = (ALMREDUCTION1)(int)(((comboItem)comboReduction1.SelectedItem).Value);
            ALMREDUCTION2 opt2 = getAlmReduc2();
            ALMREDGROUP grp = getAlmGrouping();
            IVLUNIT ivlUnit = getIvlUnit();
            int ivlVal = (int)numIvl.Value;
            // A negative index means no event is selected, so no event restriction applies.
            Event evt = (comboEventName.SelectedIndex < 0) ? null : (Event)((comboItem)comboEventName.SelectedItem).Value;
            int colNum = (int)((comboItem)comboEventNumber.SelectedItem).Value;
            // The condition text is parsed as a filter. If the syntax check fails, no reduction
            // runs and the reduced preview stays cleared.
            Filter filter = new Filter(comboCondition.Text);
            if(filter.checkSyntax())
            {
                // colNum 0 means no event restriction. -1 with more than one interval reduces over
                // the first interval. A positive n reduces over interval n-1 only when n is at most
                // Count. Any other combination leaves m_redData as it was.
                if (evt != null && colNum != 0)
                {
                    List<EVENTINTERVAL> list = fetchEventData(evt);
                    if (colNum == -1 && list.Count > 1)
                    {
                        // The final argument is true when reducing over an event interval and
                        // false when reducing over the whole window.
                        m_redData = m_rawData.reduce(opt1, opt2, grp, filter, ivlVal, ivlUnit, list[0].startTime, list[0].endTime, m_utc, true);
                    }
                    else if (colNum > 0 && colNum <= list.Count)
                    {           
                            m_redData = m_rawData.reduce(opt1, opt2, grp, filter, ivlVal, ivlUnit, list[colNum - 1].startTime, list[colNum - 1].endTime, m_utc, true);
                        

                    }
                }
                else
                    m_redData = m_rawData.reduce(opt1, opt2, grp, filter, ivlVal, ivlUnit, m_startTime, m_endTime, m_utc, false);
                
                // Shows the reduced set, using the tag's data source, the chosen grouping and the
                // configuration of the tag's server.
                dataPreviewerReduced.show(m_redData, m_tag.dataSource, grp, m_conf[m_tag.oan.serverID], m_utc, true);
            }            
        }

        /// <summary>
        /// Runs a separate query for the event over the current window and returns the intervals in
        /// which it applied, in the order evaluateIntervals gives.
        /// </summary>
        private List<EVENTINTERVAL> fetchEventData(Event evt)
        {
            DB_manager man = new DB_manager(m_conf, m_dbg, m_utc);
            evt.addEventToSQLquery(man);
            man.execute(m_startTime, m_endTime, null);
            return evt.evaluateIntervals(man, m_startTime, m_endTime);
        }

        /// <summary>
        /// Queries the server for the tag's alarms over the current window behind a progress dialog
        /// with two steps. Both previews and the grid are cleared first.
        /// </summary>
        private void fetchRawData()
        {
            ProgressDialog progress = new ProgressDialog(RMS.Properties.Resources.IDS_PGRS_HEAD_FETCH);
            try
            {
                progress.totalCount = 2;
                progress.Show();
                almPreviewerRaw.show(null, DATASOURCE.UNKNOWN, ALMREDGROUP.NONE, m_conf[m_tag.oan.serverID], true, false);
                dataPreviewerReduced.show(null, DATASOURCE.UNKNOWN, ALMREDGROUP.NONE, m_conf[m_tag.oan.serverID], true, true);
                clearGridView();
                DB_manager man = new DB_manager(m_conf, m_dbg, m_utc);
                ALMREDUCTION1 opt1 = (ALMREDUCTION1)(int)(((comboItem)comboReduction1.SelectedItem).Value);
                // A copy of the tag carries the current first-reduction selection into the query,
                // so m_tag is not changed before OK.
                reportTag rTag = new reportTag(m_tag);
                rTag.almReduc1 = opt1;
                rTag.addReportTagToSQLquery(man);

                // When execute returns false, m_rawData keeps its previous value and the raw
                // preview stays empty.
                if (man.execute(m_startTime, m_endTime, progress))
                {
                    m_rawData = man.getData(rTag.dataSource, rTag.oan, rTag.almno);
                    almPreviewerRaw.show(m_rawData, rTag.dataSource, ALMREDGROUP.NONE, m_conf[rTag.oan.serverID], m_utc, false);
                }

            }
            catch (progressAbortException)
            {
                // OK
            }
            catch (Exception ex)
            {
                m_dbg.logException(0, ex, "AddAlarmDataReportTag.fetchRawData");
            }
            finally
            {
                progress.Hide();
            }
        }

        /// <summary>
        /// An empty range name is accepted. Otherwise the name must differ, ignoring case, from the
        /// range name of every tag with another report ID, and must then pass isNameLegal.
        /// </summary>
        private Boolean checkRangeName()
        {
            if (textRangeName.Text.Length > 0)
            {
                foreach (KeyValuePair<string, reportTag> row in m_tags.tagList)
                {
                    reportTag tag = row.Value;

                    if (tag.reportID != m_tag.reportID &&
                        tag.rangeName != null &&
                        tag.rangeName.ToUpper() == textRangeName.Text.ToUpper())
                    {
                        MessageBox.Show(RMS.Properties.Resources.IDS_ERR_RANGENAMEUNIQUE,
                            RMS.Properties.Resources.IDS_CAPTION_RMS, 
                            MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        // Switches to the layout tab, where the range name box is, so the focus
                        // call lands on a visible control.
                        tabControl1.SelectedIndex = 1;
                        textRangeName.Focus();
                        return false;
                    }
                }
                return Utilities.isNameLegal(m_xlApp,textRangeName.Text);
            }
            return true;
        }

        /// <summary>
        /// Direction is TOP2BOTTOM only when the top-down option is checked; in every other case,
        /// including neither being checked, it is LEFT2RIGHT.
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

        /// <summary>
        /// Chooses the server configuration by tag type: the object's server for ALARM, the alarm
        /// number's server for ALARMNO, and null for any other type.
        /// </summary>
        private IGSS.Config getIGSSconf()
        {
            switch (m_tag.tagType)
            {
                case TAGTYPE.ALARM:
                    return m_conf[m_tag.oan.serverID];

                case TAGTYPE.ALARMNO:
                    return m_conf[m_tag.almno.serverID];

                default:
                    return null;
            }
        }

        /// <summary>
        /// Runs Calc first if there is no reduced data. If Calc still yields nothing, or the row
        /// text is not a number, nothing is drawn.
        /// </summary>
        private void butPreview_Click(object sender, EventArgs e)
        {
            if (m_redData == null)
            {
                butCalc_Click(sender, e);
            }

            if (m_redData != null)
            {
                TAGLAYOUT layout = readLayout();
                TARGETCELL target = default(TARGETCELL);
                target.col = Utilities.getColNoBycolStr(textGridCol.Text);
                int row;
                if (!int.TryParse(textGridRow.Text, out row))
                {
                    return;
                }
                target.row = row;

                m_redData.outPutToGrid(dataGridView1,
                                       layout,
                                       target,
                                       m_utc,
                                       getAlmGrouping(),
                                       getIGSSconf());
            }
        }

        /// <summary>
        /// Unlike Preview, this does not run Calc. It writes only when the range name passes and
        /// reduced data already exists.
        /// </summary>
        private void butToSheet_Click(object sender, EventArgs e)
        {
            if (checkRangeName() && m_redData != null)
            {
                TAGLAYOUT layout = readLayout();
                TARGETCELL target = default(TARGETCELL);
                target.col = Utilities.getColNoBycolStr(textGridCol.Text);
                int row;
                if (!int.TryParse(textGridRow.Text, out row))
                {
                    return;
                }
                target.row = row;
                // The sheet comes from the original target cell, while the row, column and range
                // name come from the current controls.
                target.sheet = m_targetCell.sheet;
                target.rangeName = textRangeName.Text;

                m_redData.outPutToSheet(layout, target,
                                        m_utc, getAlmGrouping(), getIGSSconf());
            }
        }

        private void checkLimitOutput_CheckedChanged(object sender, EventArgs e)
        {
            enableControls();
        }

        private void comboEventName_SelectedIndexChanged(object sender, EventArgs e)
        {
            enableControls();
        }
    }

}
