/*
 * Runs one standard report format with the options chosen in a dialog, and on a design tab manages
 * the Excel workbook stored for that format. On load, a registry setting picks the HTML or Excel
 * engine, and the combo box is filled with either one fixed format or every listed format. Every
 * check box and radio change goes through enableControls, which keeps dependent controls enabled
 * or disabled and moves or hides group boxes for the format type. generate turns the control
 * states into an STDCMD and hands it to StdReport. The design buttons move the workbook between
 * the RMS database and an export folder, with checkTemplateExists deciding whether a local copy is
 * replaced.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using IGSS;
using RMS.Properties;

namespace RMS
{
    public partial class StdReportRunDlg : Form
    {
        #region local data

        /// <summary>
        /// Fixed format passed by the caller; null when the user picks the format in the combo box,
        /// which also keeps the design buttons disabled.
        /// </summary>
        ReportFormat m_fmt;

        RMSconfig m_conf;       // configuration object
        dbglog m_dbg;
        SysCon sc = null;   // pointer to local RMS SysCon object
        comCB com = null;

        /// <summary>
        /// Design-time positions of the three group boxes, saved on load so enableControls can put
        /// them back after an RMS_ONLY layout has moved the output group.
        /// </summary>
        Point m_grpDateLoc;
        Point m_grpTypeLoc;
        Point m_grpOutLoc;
        /// <summary>
        /// True when reports are built as HTML, false for the Excel engine; set once in the Load
        /// handler.
        /// </summary>
        bool m_htmlEngine;
        #endregion


        /// <summary>
        /// constructor used when the report format is selected in the dialog
        /// </summary>
        public StdReportRunDlg(RMSconfig conf, dbglog dbg, SysCon sc, comCB com)
        {
            InitializeComponent();

            // A null format makes the Load handler list every format from the data source instead
            // of locking the combo box.
            m_fmt = null;
            m_conf = conf;
            m_dbg = dbg;
            this.sc = sc;
            this.com = com;
        }


        /// <summary>
        /// constructor used when called with a specified report format to generate
        /// </summary>
        public StdReportRunDlg(RMSconfig conf, dbglog dbg, SysCon sc, comCB com, ReportFormat fmt)
        {
            InitializeComponent();

            m_fmt = fmt;
            m_conf = conf;
            m_dbg = dbg;
            this.sc = sc;
            this.com = com;
        }


        private void StdReportRunDlg_Load(object sender, EventArgs e)
        {
            // Any nonzero value, including the default 1 used when the entry is missing, selects
            // the HTML engine; only 0 asks for Excel.
            m_htmlEngine = (0 == reg.myGetPrivateProfileInt("Report", "HTMLengine", 1, reg.REGDEST.HKLM)) ? 
                false : true;
            // An Excel request is dropped in favour of HTML when the prerequisite check fails, so
            // the later HTML/Excel branches never run the Excel path without it.
            if (!m_htmlEngine && !Utilities.checkPrerequisites())
            {
                m_htmlEngine = true;
                m_dbg.logEvent(SEVERITY.SHOW_WARNING, 0, "Report Engine set to Excel but Excel or VSTO is not available. Default to HTML engine");
            }

            if (m_htmlEngine)
            {
                  // The design tab works only on Excel workbooks, so it is taken away entirely in
                  // HTML mode.
                  tabControl1.TabPages.RemoveByKey("tabDesign");
            }

            m_grpDateLoc = groupDate.Location;
            m_grpTypeLoc = groupType.Location;
            m_grpOutLoc = groupOutput.Location;

            // The index is later cast straight to DayOfWeek in generate, so index 1 becomes
            // DayOfWeek.Monday and index 0 would be Sunday.
            comboWeekDay.SelectedIndex = 1;

            if (null != m_fmt)
            {
                comboFmt.Items.Add(new comboItem(m_fmt.formatName, m_fmt));
                comboFmt.SelectedIndex = 0;
                comboFmt.Enabled = false;
                // Suggested name for the workbook built by butGenRMS_Click; with a format named X
                // the box shows RMS_X.
                textRMSdest.Text = "RMS_" + m_fmt.formatName;
            }
            else
            {
                // find report formats
                comboItem sel = null;
                using (CGetStdRepData sr = m_conf[0].getStdRepDataSource())
                {
                    foreach (KeyValuePair<int, ReportFormat> kvpFmt in sr.listStdRepFormats())
                    {
                        ReportFormat fmt = kvpFmt.Value;
                        comboItem ci = new comboItem(fmt.formatName, fmt);
                        comboFmt.Items.Add(ci);
                        // If several formats are flagged as default, the last one listed wins
                        // because sel is overwritten each time.
                        if (fmt.fmtDefault)
                        {
                            sel = ci;
                        }
                    }
                }
                if (null != sel)
                {
                    comboFmt.SelectedItem = sel;
                }
                else if (comboFmt.Items.Count > 0)
                {
                    // With no default flagged, the first format is chosen; with no formats at all
                    // nothing is selected.
                    comboFmt.SelectedIndex = 0;
                }

            }

            // Setting these raises CheckedChanged on some of them; the explicit enableControls
            // call below still covers the path and engine-dependent controls.
            radioDay.Checked = true;
            checkPreview.Checked = true;
            radioOverview.Checked = true;
            textExpPath.Text = Utilities.getRMSdocPath();
            enableControls();
        }


        void enableControls()
        {
            // Excel output does not exist in HTML mode, and the mail controls below depend on this
            // box.
            checkToExcel.Enabled = m_htmlEngine ? false : true;
            comboWeekDay.Enabled = radioWeek.Checked;
            lblWeekDay.Enabled = radioWeek.Checked;
            checkPrintPages.Enabled = checkPrint.Checked;
            // The page range is editable only when printing is on and a range is requested;
            // generate sends 0 for both bounds otherwise.
            numFrom.Enabled = checkPrint.Checked && checkPrintPages.Checked;
            numTo.Enabled = checkPrint.Checked && checkPrintPages.Checked;
            // A disabled check box keeps its Checked value, so generate tests the same pair of
            // conditions again before using the address.
            textMailAddr.Enabled = (checkMailTo.Checked && checkToExcel.Checked);
            checkMailTo.Enabled = checkToExcel.Checked;


            // Check-out and check-in need both an export folder and a fixed format, since they
            // read m_fmt.
            butCheckOutEdit.Enabled = textExpPath.Text.Length > 0 && null != m_fmt;
            butCheckOut.Enabled = textExpPath.Text.Length > 0 && null != m_fmt;
            butCheckIn.Enabled = textExpPath.Text.Length > 0 && null != m_fmt;


            if (null != m_fmt)
            {
                // Layout is changed only for a fixed format; with a combo-selected format the
                // designer layout stays as it is.
                switch (m_fmt.formatType)
                {
                    case REPFMTTYPE.STANDARD:
                        groupDate.Location = m_grpDateLoc;
                        groupType.Location = m_grpTypeLoc;
                        groupOutput.Location = m_grpOutLoc;
                        groupDate.Visible = true;
                        groupType.Visible = true;
                        groupOutput.Visible = true;
                        break;

                    case REPFMTTYPE.RMS_ONLY:
                        // The output group takes the place of the hidden date group.
                        groupOutput.Location = m_grpDateLoc;
                        groupDate.Visible = false;
                        groupType.Visible = false;
                        groupOutput.Visible = true;
                        break;

                    case REPFMTTYPE.WEB:
                        groupDate.Location = m_grpDateLoc;
                        groupType.Location = m_grpTypeLoc;
                        groupOutput.Location = m_grpOutLoc;
                        groupDate.Visible = true;
                        groupType.Visible = true;
                        groupOutput.Visible = true;
                        // Web formats keep the date and type groups but not the detail/overview
                        // choice.
                        radioOverview.Visible = false;
                        radioDetail.Visible = false;
                        break;
                }

            }
        }


        private void StdReportRunDlg_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            // The help topic key joins the form name and the current tab name, giving
            // StdReportRunDlg_tabGenerate on the first tab.
            IgssHelp.ShowFormHelp(this, String.Format("{0}_{1}", this.Name, this.tabControl1.SelectedTab.Name), "REPORT");
            // Cancelling stops the standard help-button handling after the topic has been shown.
            e.Cancel = true;
        }


        private void radioDay_CheckedChanged(object sender, EventArgs e)
        {
            enableControls();
        }

        private void radioWeek_CheckedChanged(object sender, EventArgs e)
        {
            enableControls();
        }

        private void radioMonth_CheckedChanged(object sender, EventArgs e)
        {
            enableControls();
        }

        private void radioQuarter_CheckedChanged(object sender, EventArgs e)
        {
            enableControls();
        }

        private void radioYear_CheckedChanged(object sender, EventArgs e)
        {
            enableControls();
        }

        private void checkPrint_CheckedChanged(object sender, EventArgs e)
        {
            enableControls();
        }

        private void checkMailTo_CheckedChanged(object sender, EventArgs e)
        {
            enableControls();
        }

        private void checkPrintPages_CheckedChanged(object sender, EventArgs e)
        {
            enableControls();
        }

        private void butCancel_Click(object sender, EventArgs e)
        {
            Close();
        }


        /// <summary>
        /// Reads every option from the controls into an STDCMD and runs the report synchronously;
        /// buildFormatOnly reaches only the Excel engine call.
        /// </summary>
        void generate(bool buildFormatOnly)
        {
            STDCMD cmd = new STDCMD();

            ReportFormat fmt = (ReportFormat)((comboItem)comboFmt.SelectedItem).Value;
            DateTime sd = dateTimePicker1.Value;
            cmd.repFmtName = fmt.formatName;
            // The time of day is dropped: any time picked on a day becomes midnight of that day.
            cmd.startDate = (IGSSTIME)new DateTime(sd.Year, sd.Month, sd.Day, 0, 0, 0);
            cmd.detail = radioDetail.Checked;
            cmd.overview = radioOverview.Checked;
            cmd.firstWeekDay = (DayOfWeek)comboWeekDay.SelectedIndex;
            cmd.preview = checkPreview.Checked;
            cmd.print = checkPrint.Checked;
            cmd.xlOut = checkToExcel.Checked;
            cmd.landscape = radioLandscape.Checked;
            // 0 in both bounds means no page range; the spin boxes themselves only allow 1 to 999.
            cmd.printFrom = checkPrintPages.Checked ? (int)numFrom.Value : 0;
            cmd.printTo = checkPrintPages.Checked ? (int)numTo.Value : 0;
            cmd.suppresHead = checkSuppress.Checked;
            cmd.printerName = "";
            cmd.title = null;
            cmd.mailSubject = "";
            // Unlike HTMLengine, only the value 1 (also the default) means local time; any other
            // value, such as 0 or 2, gives UTC.
            cmd.zone = (1 == reg.myGetPrivateProfileInt("Report", "UseLocalTime", 1, reg.REGDEST.HKLM)) ? 
                TIMEZONE.LOCAL : TIMEZONE.UTC;
            if (checkMailTo.Checked && checkToExcel.Checked)
            {
                cmd.mail = textMailAddr.Text;
            }
            else
            {
                cmd.mail = "";
            }

            // The five type radios sit in one group box, so only one is checked and only one of
            // these assignments takes effect.
            if (radioDay.Checked)
            {
                cmd.repType = STDREPORTTYPE.DAY;
            }
            if (radioWeek.Checked)
            {
                cmd.repType = STDREPORTTYPE.WEEK;
            }
            if (radioMonth.Checked)
            {
                cmd.repType = STDREPORTTYPE.MONTH;
            }
            if (radioQuarter.Checked)
            {
                cmd.repType = STDREPORTTYPE.QUARTER;
            }
            if (radioYear.Checked)
            {
                cmd.repType = STDREPORTTYPE.YEAR;
            }

            // The last argument tells StdReport whether the Excel engine is in use.
            StdReport sr = new StdReport(m_conf, m_dbg, sc, com, !m_htmlEngine);

            if (m_htmlEngine)
            {
                sr.generateSTDasHTML(fmt.formatID, cmd);
            }
            else
            {
                sr.generateSTDasRMS(fmt.formatID, cmd, buildFormatOnly);
            }
            sr.Dispose();
            sr = null;
        }

        private void butGenerate_Click(object sender, EventArgs e)
        {
            // The cursor and the disabled Cancel button last only while generate runs, because
            // generate blocks the UI thread.
            Cursor.Current = Cursors.WaitCursor;
            butCancel.Enabled = false;
            generate(false);
            butCancel.Enabled = true;
            Cursor.Current = Cursors.Default;
        }

        private void butReset_Click(object sender, EventArgs e)
        {
            // After confirmation the stored workbook is deleted, unlinked from the format, and
            // RMSref is cleared, so the next check-out rebuilds it from the template.
            if (DialogResult.Yes == MessageBox.Show(Resources.IDS_MSG_RESETSTD,
                Resources.IDS_CAPTION_RMS, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
            {
                using (CGetRmsData rd = m_conf[0].getRmsDataSource())
                {
                    // delete the current RMS file
                    rd.deleteRMSreport(m_fmt.RMSref);
                }
                using (CGetStdRepData rd = m_conf[0].getStdRepDataSource())
                {
                    // detach the RMS file from the source format
                    rd.repFmtAttachRMS(m_fmt.formatID, Guid.Empty);
                }
                // update the format object
                m_fmt.RMSref = Guid.Empty;
            }
        }

        private void textExpPath_TextChanged(object sender, EventArgs e)
        {
            enableControls();
        }

        private void textImportPath_TextChanged(object sender, EventArgs e)
        {
            enableControls();
        }


        private void butGenRMS_Click(object sender, EventArgs e)
        {
            // Builds the format workbook first; it is then expected in the temp folder as the
            // format name plus .xlsm.
            generate(true);
            ReportFormat fmt = (ReportFormat)((comboItem)comboFmt.SelectedItem).Value;
            string src = System.IO.Path.Combine(Utilities.getRMStempPath(), fmt.formatName + ".xlsm");
            // The destination name comes from the text box, so the default RMS_X gives RMS_X.xlsm
            // next to X.xlsm.
            string dest = System.IO.Path.Combine(Utilities.getRMStempPath(), textRMSdest.Text + ".xlsm");
            DialogResult dlgRes = DialogResult.Yes;

            try
            {
                if (File.Exists(dest))
                {
                    dlgRes = MessageBox.Show(
                        String.Format(Resources.IDS_ERR_GENRMS_EXISTS, dest), 
                        Resources.IDS_CAPTION_RMS,
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                }

                if (dlgRes == DialogResult.Yes)
                {
                    // The comparison ignores case, so a destination that is the source file itself
                    // is not copied onto itself.
                    if (src.ToUpper() != dest.ToUpper())
                    {
                        File.Copy(src, dest, true);
                    }
                    Utilities.addRMSDLLreference(dest, m_dbg);
                    using (CGetRmsData rd = m_conf[0].getRmsDataSource())
                    {
                        // A Guid.Empty key from the insert means the workbook was not stored, and
                        // only a warning is shown.
                        if (Guid.Empty == rd.insertRMSreport(dest, false))
                        {
                            MessageBox.Show(String.Format("{0}\n{1}",
                                String.Format(Resources.IDS_ERR_INSRMS_FAIL1, textRMSdest.Text),
                                Resources.IDS_ERR_INSRMS_FAIL2),
                                Resources.IDS_CAPTION_RMS,
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure in the copy, reference or insert steps is logged with both paths
                // before the message appears.
                m_dbg.logException(0, ex, "butGenRMS_Click: src {0} dest {1}", src, dest);
                MessageBox.Show(
                    String.Format(Resources.IDS_ERR_GENRMS_FAIL, src, dest),
                    Resources.IDS_CAPTION_RMS,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            }
        }


        /// <summary>
        /// Returns whether the caller may go on, and sets overWrite to say whether the export
        /// folder copy should be replaced from the database. With no file present it proceeds and
        /// overwrites; Cancel stops; OK replaces; Ignore goes on with the existing file.
        /// </summary>
        bool checkTemplateExists(Guid fmtID, out bool overWrite)
        {
            overWrite = true;
            // The local copy is looked for as folder\formatName.xlsm, the same name check-in reads
            // back.
            string sp = Path.Combine(textExpPath.Text, m_fmt.formatName + ".xlsm");
            if (File.Exists(sp))
            {
                RMSoverwriteDlg dlg = new RMSoverwriteDlg();
                switch (dlg.ShowDialog())
                {
                    case DialogResult.Cancel:
                        overWrite = false;
                        return false;
                    case DialogResult.OK:
                        overWrite = true;
                        return true;
                    case DialogResult.Ignore:
                        overWrite = false;
                        return true;
                }
            }
            return true;
        }


        private void butCheckOut_Click(object sender, EventArgs e)
        {
            bool overwrite;
            string rmsName = textExpPath.Text;

            // A format with no stored workbook gets one from the template before anything is
            // exported.
            if (Guid.Empty == m_fmt.RMSref)
            {
                StdReport.createRMSfromTemplate(m_fmt, m_conf);
            }

            if (!checkTemplateExists(m_fmt.RMSref, out overwrite))
            {
                return;
            }
            if (overwrite)
            {
                using (CGetRmsData rd = m_conf[0].getRmsDataSource())
                {
                    // rmsName starts as the export folder and is passed by reference; on success
                    // the path left in it is the one given the DLL reference.
                    if (rd.getRMSreportFile(m_fmt.RMSref, ref rmsName))
                    {
                        Utilities.addRMSDLLreference(rmsName, m_dbg);
                    }
                    else
                    {
                        MessageBox.Show(
                            String.Format(Resources.IDS_ERR_RMSEXPORTFAIL, m_fmt.formatName, rmsName),
                            Resources.IDS_CAPTION_RMS,
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        /// <summary>
        /// Same export as check-out, but the workbook is then opened with its associated program,
        /// either freshly exported or, when the user keeps the local copy, the existing file.
        /// </summary>
        private void butCheckOutEdit_Click(object sender, EventArgs e)
        {
            bool overwrite;
            string rmsName = textExpPath.Text;

            if (Guid.Empty == m_fmt.RMSref)
            {
                StdReport.createRMSfromTemplate(m_fmt, m_conf);
            }

            // prompt on overwrite - must be done first
            if (!checkTemplateExists(m_fmt.RMSref, out overwrite))
            {
                return;
            }
            if (overwrite)
            {
                // create file from database
                using (CGetRmsData rd = m_conf[0].getRmsDataSource())
                {
                    if (!rd.getRMSreportFile(m_fmt.RMSref, ref rmsName))
                    {
                        MessageBox.Show(
                            String.Format(Resources.IDS_ERR_RMSEXPORTFAIL, m_fmt.formatName, rmsName),
                            Resources.IDS_CAPTION_RMS,
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            else
            {
                // just edit the file
                rmsName = Path.Combine(rmsName, m_fmt.formatName + ".xlsm");
            }
            Utilities.addRMSDLLreference(rmsName, m_dbg);

            // Opens the workbook through the shell, which starts whatever program is registered
            // for .xlsm.
            Process.Start(rmsName);
        }

        private void butCheckIn_Click(object sender, EventArgs e)
        {
            // Check-in reads folder\formatName.xlsm, the name produced by check-out, and replaces
            // the stored workbook for RMSref only after the file passes the RMS check and the user
            // confirms.
            string rmsName = Path.Combine(textExpPath.Text, m_fmt.formatName + ".xlsm");
            if (File.Exists(rmsName))
            {
                if (Utilities.isRMSfile(rmsName, m_dbg))
                {
                    if (DialogResult.Yes == MessageBox.Show(
                        String.Format(Resources.IDS_MSG_IMPRMSXLS, m_fmt.formatName, rmsName),
                        Resources.IDS_CAPTION_RMS, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        try
                        {
                            using (CGetRmsData rd = m_conf[0].getRmsDataSource())
                            {
                                rd.updateRMSreport(m_fmt.RMSref, rmsName);
                            }
                        }
                        catch (dataClientExeption ex)
                        {
                            // Data server errors during the update are reported with the file
                            // name; other exception types are not caught here.
                            Utilities.reportConDataServerExeption(String.Format(
                                Resources.IDS_ERR_IMPFILEFAIL, rmsName), ex, m_dbg);
                        }
                    }
                }
                else
                {
                    MessageBox.Show(
                        String.Format(Resources.IDS_ERR_IMPFILETYPE, rmsName),
                        Resources.IDS_CAPTION_RMS, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            else
            {
                MessageBox.Show(
                        String.Format(Resources.IDS_ERR_IMPFILEMISS, rmsName),
                        Resources.IDS_CAPTION_RMS, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void butExpBrowse_Click(object sender, EventArgs e)
        {
            if (textExpPath.Text.Length > 0)
            {
                // Starts the folder browser at the current path when one has been entered.
                folderBrowserDialog1.SelectedPath = textExpPath.Text;
            }
            if (DialogResult.OK == folderBrowserDialog1.ShowDialog())
            {
                textExpPath.Text = folderBrowserDialog1.SelectedPath;
            }
        }

        private void butOpen_Click(object sender, EventArgs e)
        {
            // Passing a folder path to the shell opens it in the file browser.
            Process.Start(textExpPath.Text);

        }

        private void checkToExcel_CheckedChanged(object sender, EventArgs e)
        {
            enableControls();
        }
        



    }
}
