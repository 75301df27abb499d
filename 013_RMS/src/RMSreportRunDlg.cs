/*
 * Loads the report format picked in the combo into a hidden Excel instance so the embedded
 * generate control can build reports. On the Design tab, which Load removes for users without the
 * tools right, it also exports, edits and re-imports that format's template file in the chosen
 * folder. Load fills the combo, and selecting an entry runs openReport, which starts Excel and
 * RMSreportGen on first use, closes the previous workbook and hands Excel and the definition
 * sheets to ctrlGenerate1. The design handlers quit the hidden Excel, work on the file
 * folder\name.ext, then call openReport again to rebuild. m_xlApp and m_curWorkBookName are the
 * state they all share, released on closing and on dispose.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using IGSS;
using Microsoft.Office.Interop.Excel;

namespace RMS{
    public partial class RMSreportRunDlg : Form
    {

        /// <summary>
        /// Format in use: fixed when given to the second constructor, otherwise reassigned from the
        /// combo's selected item by openReport.
        /// </summary>
        RMSreport m_fmt;
        RMSconfig m_conf;
        dbglog m_dbg;
        SysCon sc;
        comCB com;
        /// <summary>
        /// Hidden Excel shared by openReport and the design handlers; null means none is running,
        /// and the next openReport starts a fresh one.
        /// </summary>
        Microsoft.Office.Interop.Excel.Application m_xlApp = null;
        /// <summary>
        /// Generator bound to m_xlApp; openReport creates it only together with a new Excel
        /// instance.
        /// </summary>
        RMSreportGen m_rep = null;
        /// <summary>
        /// Workbook open in m_xlApp. openReport clears it before trying and sets it only after Open
        /// succeeds, so null means no template is loaded.
        /// </summary>
        string m_curWorkBookName;

        /// <summary>
        /// Lists every non-hidden format. textExpPath keeps its designed text, so the design
        /// buttons stay disabled until a folder is entered or browsed.
        /// </summary>
        public RMSreportRunDlg(RMSconfig conf, dbglog dbg, SysCon sc, comCB com)
        {
            InitializeComponent();
            m_fmt = null;
            m_conf = conf;
            m_dbg = dbg;
            this.sc = sc;
            this.com = com;
            m_xlApp = null;

            m_rep = null;

            // make sure the forms gets disposed so the RMSconfig object gets destroyed before we exit...
            this.Disposed += RMSreportRunDlg_Disposed;

        }

        /// <summary>
        /// Limits the dialog to the given format, which Load puts in the combo as the only, locked
        /// entry; the export folder starts at the RMS document path.
        /// </summary>
        public RMSreportRunDlg(RMSconfig conf, dbglog dbg, SysCon sc, comCB com, RMSreport fmt)
        {
            InitializeComponent();
            m_fmt = fmt;
            m_conf = conf;
            m_dbg = dbg;
            this.sc = sc;
            this.com = com;
            m_xlApp = null;
            m_rep = null;
            textExpPath.Text = Utilities.getRMSdocPath();

            // make sure the forms gets disposed so the RMSconfig object gets destroyed before we exit...
            this.Disposed += RMSreportRunDlg_Disposed;
        }

        /// <summary>
        /// Index follows the order the pages were added, Generate first and then Design.
        /// </summary>
        public void setStartTab(int tab)
        {
            tabControl1.SelectedIndex = tab;
        }

        /// <summary>
        /// Drops the generator and releases Excel when the form is disposed, in addition to the
        /// release in FormClosing.
        /// </summary>
        void RMSreportRunDlg_Disposed(object sender, EventArgs e)
        {
            if (m_rep != null)
            {
                m_rep = null;
            }
            Utilities.releaseXL(ref m_xlApp);
        }

        private void RMSreportRunDlg_Load(object sender, EventArgs e)
        {
            // Wait cursor covers listing the formats and opening the first template in Excel.
            Cursor.Current = Cursors.WaitCursor;

                if (!AccCtrl.hasAccRight(AccCtrl.ACCRIGHT.ACCRIGHT_igss_tools, false))
                {
                    // only people with the igss toolsk access are allowed to edit templates and import/export
                    tabControl1.TabPages.RemoveByKey("Design");
                }

            ctrlGenerate1.disableHelpBut();
            ctrlGenerate1.hideXLafterGen = true;

            // Setting SelectedIndex to 0 raises SelectedIndexChanged, which runs openReport; that
            // call sets the m_curWorkBookName tested below.
            if (m_fmt!=null)
            {
                comboFmt.Items.Add(new comboItem(m_fmt.name, m_fmt));
                comboFmt.SelectedIndex = 0;
                comboFmt.Enabled = false;
            }
            else
            {
                // Source comes from the first config entry and is disposed once listing ends;
                // hidden formats are left out of the combo.
                using (CGetRmsData c = m_conf[0].getRmsDataSource())
                {
                    foreach (RMSreport r in c.listRMSreports())
                    {
                        if (!r.hidden)
                        {
                            comboItem t = new comboItem(r.name, r);
                            comboFmt.Items.Add(t);
                        }
                    }
                }

                if (comboFmt.Items.Count > 0)
                {
                    comboFmt.SelectedIndex = 0;
                }
            }

            // if we have no reportformats close the dialog
            if (m_curWorkBookName == null) 
            {
                // Also reached when a template exists but failed to open, since that too leaves
                // the name null.
                Close();
            }

            Cursor.Current = Cursors.Default;
            // Runs after openReport, so the generate control is enabled only if an Excel instance
            // now exists.
            enableControls();
        }


        /// <summary>
        /// Switches to the Excel culture, loads the selected template and restores the culture;
        /// errors are logged and not rethrown, with a start-up message only if Excel was never
        /// created.
        /// </summary>
        private void openReport()
        {

            CultureInfo prevCulture = Utilities.SetXLculture();

            try
            {
                string prevWorkBookName = m_curWorkBookName;
                m_curWorkBookName = null;
                // Reached on the first call and after a design handler set m_xlApp to null: Excel
                // starts hidden with alerts off and gets its own generator.
                if (m_xlApp == null)
                {
                    m_xlApp = new Microsoft.Office.Interop.Excel.ApplicationClass();
                    m_xlApp.DisplayAlerts = false;
                    m_xlApp.Visible = false;
                    m_rep = new RMSreportGen(m_xlApp, m_conf, m_dbg, sc, com);
                }
                else if (prevWorkBookName != null)
                {
                    // Closes the previously opened template without saving, so only one template
                    // is open in the hidden instance. This relies on the name stored by an
                    // earlier successful open.
                    m_xlApp.Workbooks[prevWorkBookName].Close(false, Type.Missing, Type.Missing);
                }

                m_fmt = (RMSreport)((comboItem)comboFmt.SelectedItem).Value;
                // The returned value is opened as a workbook path; null skips loading and leaves
                // m_curWorkBookName null.
                string rml = m_rep.getTmpFromDB(m_fmt.name);

                if (rml != null)
                {
                    // The DLL reference is taken out before opening here; the design handlers add
                    // it back before the file reaches the user.
                    Utilities.removeRMSDLLreference(rml, m_dbg);
                    // Passes 3 as UpdateLinks and false as ReadOnly.
                    m_xlApp.Workbooks.Open(rml, 3, false);
                    m_curWorkBookName = m_xlApp.ActiveWorkbook.Name;

                    // hide the XL during edit, show after generate...
                    m_xlApp.Visible = false;

                    defSheet_various defSheetV = new defSheet_various(m_xlApp, m_conf, m_dbg);
                    defSheet_Events defSheetE = new defSheet_Events(m_xlApp, m_conf, m_dbg);
                    defSheet_expressions defSheetX = new defSheet_expressions(m_xlApp, m_conf, m_dbg);
                    // The tag sheet is built on top of the events and expressions sheets; all four
                    // read the workbook just opened.
                    defSheet_repTag defSheetC = new defSheet_repTag(m_xlApp, m_conf, m_dbg, defSheetE, defSheetX);

                    ctrlGenerate1.initialize(m_xlApp, m_conf, m_dbg, sc, com, defSheetV, defSheetE, defSheetC);
                }
            }
            catch (Exception e)
            {
                if (m_xlApp == null)
                {
                    MessageBox.Show(Properties.Resources.IDS_ERR_EXCELSTARTFAIL, Properties.Resources.IDS_CAPTION_RMS, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                m_dbg.logException(0, e, "RMSreportRunDlg.openReport");
            }

            // Reached after success and after a caught exception alike, since the catch does not
            // rethrow.
            Utilities.SetCulture(prevCulture);
        }

        private void enableControls()
        {
            // Generating needs a selection and a running Excel; the design buttons only need
            // non-empty folder text, not an existing folder.
            ctrlGenerate1.Enabled = (comboFmt.SelectedIndex >= 0) && (m_xlApp!=null);
            butCheckOutEdit.Enabled = (textExpPath.Text.Length > 0);
            butCheckOut.Enabled = (textExpPath.Text.Length > 0);
            butCheckIn.Enabled = (textExpPath.Text.Length > 0);
        }

        /// <summary>
        /// enableControls runs before openReport here, so it sees Excel as it was before this
        /// reopen.
        /// </summary>
        private void comboFmt_SelectedIndexChanged(object sender, EventArgs e)
        {
            enableControls();
            openReport();
        }

        private void RMSreportRunDlg_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            // Topic key is form name plus tab name, for example RMSreportRunDlg_Design; Cancel
            // stops the default help cursor mode.
            IgssHelp.ShowFormHelp(this, this.Name + "_" + tabControl1.SelectedTab.Name, "REPORT");
            e.Cancel = true;
        }

        private void butExpBrowse_Click(object sender, EventArgs e)
        {
            // Browsing starts at the current path; the text changes only on OK.
            if (textExpPath.Text.Length > 0) folderBrowserDialog1.SelectedPath = textExpPath.Text;
            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                textExpPath.Text = folderBrowserDialog1.SelectedPath;
            }
        }

        /// <summary>
        /// Target is folder\name.ext, for example C:\Rep with Daily and xlsx gives
        /// C:\Rep\Daily.xlsx. No file there means overWrite true without asking; OK exports over
        /// it, Ignore keeps it, Cancel returns false.
        /// </summary>
        private bool checkTemplateExists(Guid fmtID, ref bool overWrite)
        {
            string fn = Path.Combine(textExpPath.Text, m_fmt.name + "." + m_fmt.ext);
            if (File.Exists(fn))
            {
                RMSoverwriteDlg overWritedlg = new RMSoverwriteDlg();
                switch (overWritedlg.ShowDialog())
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

            overWrite = true;
            return true;
        }

        /// <summary>
        /// Quits the hidden Excel first, ignoring errors, so the exported file is not held open;
        /// every exit path calls openReport to start a new instance.
        /// </summary>
        private void butCheckOutEdit_Click(object sender, EventArgs e)
        {
            CultureInfo prevCulture = Utilities.SetXLculture();

            string rml = textExpPath.Text;
            bool overWrite = false;
            try
            {
                m_xlApp.Workbooks[m_curWorkBookName].Close(false, Type.Missing, Type.Missing);
                m_xlApp.Quit();
            }
            catch { }
            m_xlApp = null;

            if (!checkTemplateExists(m_fmt.id, ref overWrite))
            {
                openReport();
                Utilities.SetCulture(prevCulture);
                return;
            }

            if (overWrite)
            {
                using (CGetRmsData csr = m_conf[0].getRmsDataSource())
                {
                    // rml goes in as the folder and, by ref, is what gets opened afterwards, so
                    // this call is relied on to leave the file path in it.
                    if (!csr.getRMSreportFile(m_fmt.id, ref rml))
                    {
                        MessageBox.Show(string.Format(Properties.Resources.IDS_ERR_RMSEXPORTFAIL, m_fmt.name, rml), Properties.Resources.IDS_CAPTION_RMS, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        openReport();
                        Utilities.SetCulture(prevCulture);
                        return;
                    }
                }
            }
            else
            {
                rml = Path.Combine(rml, m_fmt.name + "." + m_fmt.ext);
            }

            Utilities.addRMSDLLreference(rml, m_dbg);
            // Opens the file with its associated program, outside the hidden instance.
            System.Diagnostics.Process.Start(rml);
            openReport();

            Utilities.SetCulture(prevCulture);
        }

        /// <summary>
        /// Same export as check-out-and-edit without opening the file; the finally reopens the
        /// template on every path, including cancel and failure. Errors while quitting Excel are
        /// not swallowed here and propagate after the finally.
        /// </summary>
        private void butCheckOut_Click(object sender, EventArgs e)
        {
            CultureInfo prevCulture = Utilities.SetXLculture();

            string rmlpath = textExpPath.Text;
            bool overWrite = false;
            try
            {
                if (m_curWorkBookName != null) m_xlApp.Workbooks[m_curWorkBookName].Close(false, Type.Missing, Type.Missing);
                m_xlApp.Quit();
                m_xlApp = null;

                if (!checkTemplateExists(m_fmt.id, ref overWrite))
                {
                    return;
                }

                if (overWrite)
                {
                    using (CGetRmsData csr = m_conf[0].getRmsDataSource())
                    {
                        if (!csr.getRMSreportFile(m_fmt.id, ref rmlpath))
                        {
                            MessageBox.Show(string.Format(Properties.Resources.IDS_ERR_RMSEXPORTFAIL, m_fmt.name, rmlpath), Properties.Resources.IDS_CAPTION_RMS, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                    }
                }
                else
                {
                    rmlpath = Path.Combine(rmlpath, m_fmt.name + "." + m_fmt.ext);
                }

                Utilities.addRMSDLLreference(rmlpath, m_dbg);
            }
            finally
            {
                openReport();
                Utilities.SetCulture(prevCulture);
            }
        }
        

        /// <summary>
        /// Uses a file already in the folder with no export; a missing file only shows an error,
        /// and both branches reopen the template.
        /// </summary>
        private void butEdit_Click(object sender, EventArgs e)
        {
            CultureInfo prevCulture = Utilities.SetXLculture();
            string rml = textExpPath.Text;
            try
            {
                m_xlApp.Workbooks[m_curWorkBookName].Close(false, Type.Missing, Type.Missing);
                m_xlApp.Quit();
            }
            catch { }
            m_xlApp = null;

            rml = Path.Combine(rml, m_fmt.name + "." + m_fmt.ext);
            if (File.Exists(rml))
            {
                Utilities.addRMSDLLreference(rml, m_dbg);
                System.Diagnostics.Process.Start(rml);
                openReport();

            }
            else
            {
                // error message...
                MessageBox.Show(string.Format(Properties.Resources.IDS_ERR_TEMPLMISS), Properties.Resources.IDS_CAPTION_RMS, MessageBoxButtons.OK, MessageBoxIcon.Error);
                openReport();
            }

            Utilities.SetCulture(prevCulture);
        }

        /// <summary>
        /// Imports folder\name.ext as this format's template after a type check and a Yes answer,
        /// then reloads it; only data client errors are caught and reported.
        /// </summary>
        private void butCheckIn_Click(object sender, EventArgs e)
        {
            string rml = Path.Combine(textExpPath.Text, m_fmt.name + "." + m_fmt.ext);
            if (File.Exists(rml))
            {
                if (Utilities.isRMSfile(rml, m_dbg))
                {
                    if (DialogResult.Yes == MessageBox.Show(string.Format(Properties.Resources.IDS_MSG_IMPRMSXLS, m_fmt.name, rml), Properties.Resources.IDS_CAPTION_RMS, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        try
                        {
                            using (CGetRmsData csr = m_conf[0].getRmsDataSource())
                            {
                                csr.updateRMSreport(m_fmt.id, rml);
                                openReport();
                            }
                        }
                        catch (dataClientExeption ce)
                        {
                            Utilities.reportConDataServerExeption(string.Format(Properties.Resources.IDS_ERR_IMPFILEFAIL, rml), ce, m_dbg);
                        }
                    }
                }
                else
                {
                    MessageBox.Show(string.Format(Properties.Resources.IDS_ERR_IMPFILETYPE, rml), Properties.Resources.IDS_CAPTION_RMS, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            else
            {
                MessageBox.Show(string.Format(Properties.Resources.IDS_ERR_IMPFILEMISS, rml), Properties.Resources.IDS_CAPTION_RMS, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Releases Excel on closing; the Disposed handler releases again.
        /// </summary>
        private void RMSreportRunDlg_FormClosing(object sender, FormClosingEventArgs e)
        {
            Utilities.releaseXL(ref m_xlApp);
        }

        private void textExpPath_TextChanged(object sender, EventArgs e)
        {
            enableControls();
        }

        private void textImportPath_TextChanged(object sender, EventArgs e)
        {
            enableControls();
        }

        private void butOpen_Click(object sender, EventArgs e)
        {
            // Starts the folder path through the shell, which shows the folder in a window.
            System.Diagnostics.Process.Start(textExpPath.Text);
        }

        private void ctrlGenerate1_Load(object sender, EventArgs e)
        {

        }
    }
}
