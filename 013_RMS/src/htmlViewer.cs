/*
 * Shows report HTML in a browser control and offers printing, preview, print-to, template printing
 * and export. Template printing writes printerTemplate.htm to the temp folder, built from a base
 * file plus a portrait or landscape style. It stamps that file with a title numbered from a stored
 * counter, then prints through the browser's ActiveX print command without a prompt. When the form
 * is built with print set, finishing the document load starts that print and hides the form. A 50
 * ms timer then finds the spooler job carrying the stamped title, waits until it stops spooling,
 * and closes the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Printing;
using System.Text;
using System.Windows.Forms;

namespace RMS
{
    class HTMLviewer : Form
    {
        /// <summary>
        /// When true, finishing the document load starts an unattended template print.
        /// </summary>
        bool                                m_print;
        bool                                m_landscape;
        IGSS.dbglog                         m_dbg;
        /// <summary>
        /// Title made by buildPrintTemplate; timer1_Tick matches spooler job names against it
        /// exactly.
        /// </summary>
        String                              m_curPrintTitle;
        /// <summary>
        /// Ticks since the print wait began. At 50 ms, 300 ticks give about 15 s to find the job,
        /// and 20000 ticks about 1000 s overall.
        /// </summary>
        int                                 m_tick;
        WAITSTATE                           m_waitState;
        /// <summary>
        /// Local print queues, fetched on the first auto-print and reused afterwards.
        /// </summary>
        PrintQueueCollection                m_prQueues;
        PrintSystemJobInfo                  m_curPrintJob;

        /// <summary>
        /// True from the start of an auto-print until the DONE state closes the form; button prints
        /// never set it.
        /// </summary>
        public Boolean                      printing;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.WebBrowser webBrowser1;
        private System.Windows.Forms.Button butClose;
        private System.Windows.Forms.Button butPrint;
        private System.Windows.Forms.Button butPreview;
        private System.Windows.Forms.Button butPrintTo;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button butDefPrint;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button butExport;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;

        /// <summary>
        /// States of the print wait; each timer tick does one step of the current state.
        /// </summary>
        enum WAITSTATE
        {
            LOOKFORJOB = 1,
            WAITSPOOL,
            DONE,
        }

        public HTMLviewer(String html, bool print, bool landscape, IGSS.dbglog dbg)
        {
            InitializeComponent();
            Location = new Point(20,20);
            Size = new Size(800, 600);
            m_print = print;
            m_landscape = landscape;
            m_dbg = dbg;
            // The page loads asynchronously; webBrowser1_DocumentCompleted runs once it has
            // rendered.
            webBrowser1.DocumentText = html;
        }

        private void HTMLviewer_FormClosed(object sender, FormClosedEventArgs e)
        {
            webBrowser1.Dispose();
        }

        private void butClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void butPrint_Click(object sender, EventArgs e)
        {
            webBrowser1.Print();
        }

        private void butPreview_Click(object sender, EventArgs e)
        {
            webBrowser1.ShowPrintPreviewDialog();
        }

        private void butPrintTo_Click(object sender, EventArgs e)
        {
            webBrowser1.ShowPrintDialog();
        }

        private void butDefPrint_Click(object sender, EventArgs e)
        {
            templatePrint();
        }

        private void butExport_Click(object sender, EventArgs e)
        {
            if (DialogResult.OK == saveFileDialog1.ShowDialog())
            {
                // Uses the encoding tied to the current UI language and the browser's current
                // text.
                String curLang = IGSS.Lang.GetCurrentLanguage();
                // Characters outside the language's charset are written as question marks.
                Encoding encod = Encoding.GetEncoding(Utilities.charSetFromLang(curLang));
                File.WriteAllText(saveFileDialog1.FileName, webBrowser1.DocumentText, encod); 
            }
        }

        private void HTMLviewer_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            IGSS.IgssHelp.ShowFormHelp(this, this.Name, "REPORT");
            e.Cancel = true;
        }


        /// <summary>
        /// after the doc is rendered, do the printing
        /// note we use a template with styles for header/footer
        /// </summary>
        private void webBrowser1_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            if (m_print)
            {
                // Runs first so m_curPrintTitle holds the new job name before the timer starts
                // matching.
                templatePrint();
                printing = true;
                // hide before we start timer, then close in timer to ensure print done 
                Hide();
                // Reset so each auto-print starts from the first state at tick zero.
                m_tick = 0;
                m_waitState = WAITSTATE.LOOKFORJOB;
                if (null == m_prQueues)
                {
                    LocalPrintServer lps = new LocalPrintServer();
                    m_prQueues = lps.GetPrintQueues();
                }
                timer1.Interval = 50;
                timer1.Start();
            }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            try
            {
                m_tick++;
                switch (m_waitState)
                {
                    case WAITSTATE.LOOKFORJOB:
                        m_dbg.logEvent(IGSS.SEVERITY.Info, 1, "Look for job: {0}", m_curPrintTitle);
                        // Every queue and every job is checked. If several jobs share the title,
                        // the last one seen is kept.
                        foreach (PrintQueue pq in m_prQueues)
                        {
                            pq.Refresh();
                            foreach (PrintSystemJobInfo pji in pq.GetPrintJobInfoCollection())
                            {
                                if (pji.Name == m_curPrintTitle)
                                {
                                    m_dbg.logEvent(IGSS.SEVERITY.Info, 1, "Found job: {0}", pji.Name);
                                    m_curPrintJob = pji;
                                    m_waitState = WAITSTATE.WAITSPOOL;
                                }
                            }
                        }
                        // Checked after the scan, so a job first found after tick 300 is dropped
                        // as well, and the form closes on the next tick.
                        if (m_tick > 300)
                        {
                            m_dbg.logEvent(IGSS.SEVERITY.Info, 0, "No job found");
                            m_waitState = WAITSTATE.DONE;
                        }
                        break;
                    case WAITSTATE.WAITSPOOL:
                        // Reloads the job's status so IsSpooling is current.
                        m_curPrintJob.Refresh();
                        m_dbg.logEvent(IGSS.SEVERITY.Info, 1, "wait spool: {0} spooling {1}", m_curPrintJob.Name, m_curPrintJob.IsSpooling);
                        if (!m_curPrintJob.IsSpooling)
                        {
                            m_waitState = WAITSTATE.DONE;
                        }
                        break;
                    // DONE acts one tick after it is set, wherever it was set.
                    case WAITSTATE.DONE:
                        m_dbg.logEvent(IGSS.SEVERITY.Info, 1, "Done");
                        printing = false;
                        timer1.Stop();
                        Close();
                        break;
                }
                // Overall limit that applies in every state, including a job that stays spooling.
                if (m_tick > 20000)
                {
                    m_dbg.logEvent(IGSS.SEVERITY.Info, 0, "Print wait timed out");
                    m_waitState = WAITSTATE.DONE;
                }
            }
            catch (Exception ex)
            {
                // Any error moves the state to DONE, so the next tick stops the timer and closes
                // the form.
                m_dbg.logException(0, ex, "Failed HTML print wait timer. tick {0} state {1}", m_tick, m_waitState);
                m_waitState = WAITSTATE.DONE;
            }

        }

        private void templatePrint()
        {
            // The template is rebuilt before each print, which also advances the stored print ID.
            buildPrintTemplate();
            String template = Path.Combine(Utilities.getRMStempPath(), "printerTemplate.htm");
            object targ = template;
            object p = null;

            // The managed control offers no ExecWB, so the underlying browser object is cast to
            // IWebBrowser2.
            SHDocVw.IWebBrowser2 wb2 = (SHDocVw.IWebBrowser2)webBrowser1.ActiveXInstance;
            // DONTPROMPTUSER prints without a dialog; targ passes the template path as the print
            // argument.
            wb2.ExecWB(SHDocVw.OLECMDID.OLECMDID_PRINT, SHDocVw.OLECMDEXECOPT.OLECMDEXECOPT_DONTPROMPTUSER, ref targ, ref p);
        }

        private void buildPrintTemplate()
        {
            String template = Path.Combine(Utilities.getRMStempPath(), "printerTemplate.htm");
            String pBase = Path.Combine(IGSS.optCB.getIGSSWORK(), "HTMLprinterTemplate_base.htm");
            String pStyle;
            if (m_landscape)
            {
                pStyle = Path.Combine(IGSS.optCB.getIGSSWORK(), "HTMLprinterStyle_landscape.htm");
            }
            else
            {
                pStyle = Path.Combine(IGSS.optCB.getIGSSWORK(), "HTMLprinterStyle_portrait.htm");
            }
            // Both files are read from the IGSS work folder, and File.ReadAllText throws if either
            // is missing.
            String styleSheet = File.ReadAllText(pStyle);
            String newTemplate = File.ReadAllText(pBase);

            // place in style 
            int styleStart = newTemplate.IndexOf("<style type=");
            // Everything from the first "<style type=" through the first "</style>" is replaced by
            // the style file's text. If "<style type=" is absent, Substring(0, -1) throws.
            int styleEnd = newTemplate.IndexOf("</style>");
            newTemplate = newTemplate.Substring(0, styleStart) + styleSheet + newTemplate.Substring(styleEnd + "</style>".Length);

            // hack if landscape
            if (m_landscape)
            {
                // Landscape also flips the orientation string in the template's script. That
                // string must match exactly, spacing included.
                newTemplate = newTemplate.Replace("printer.orientation = \"portrait\"", "printer.orientation = \"landscape\"");
            }

            // create print id - so we can track in spooler, use reg value
            int printID = IGSS.reg.myGetPrivateProfileInt("Report", "PrintID", 1, IGSS.reg.REGDEST.BOTH);
            m_curPrintTitle = String.Format("{0} ({1})", Properties.Resources.IDS_SPOOLER_TEXT, printID);
            IGSS.reg.myWritePrivateProfileInt("Report", "PrintID", printID + 1, IGSS.reg.REGDEST.BOTH);

            // add header/footer
            newTemplate = newTemplate.Replace("***PRINTINFO***", m_curPrintTitle);

            // Overwrites any earlier template in the temp folder.
            File.WriteAllText(template, newTemplate);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HTMLviewer));
            this.webBrowser1 = new System.Windows.Forms.WebBrowser();
            this.butClose = new System.Windows.Forms.Button();
            this.butPrint = new System.Windows.Forms.Button();
            this.butPreview = new System.Windows.Forms.Button();
            this.butPrintTo = new System.Windows.Forms.Button();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.butDefPrint = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.butExport = new System.Windows.Forms.Button();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // webBrowser1
            // 
            this.webBrowser1.AllowWebBrowserDrop = false;
            resources.ApplyResources(this.webBrowser1, "webBrowser1");
            this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.webBrowser1_DocumentCompleted);
            // 
            // butClose
            // 
            resources.ApplyResources(this.butClose, "butClose");
            this.butClose.Name = "butClose";
            this.butClose.UseVisualStyleBackColor = true;
            this.butClose.Click += new System.EventHandler(this.butClose_Click);
            // 
            // butPrint
            // 
            resources.ApplyResources(this.butPrint, "butPrint");
            this.butPrint.Name = "butPrint";
            this.butPrint.UseVisualStyleBackColor = true;
            this.butPrint.Click += new System.EventHandler(this.butPrint_Click);
            // 
            // butPreview
            // 
            resources.ApplyResources(this.butPreview, "butPreview");
            this.butPreview.Name = "butPreview";
            this.butPreview.UseVisualStyleBackColor = true;
            this.butPreview.Click += new System.EventHandler(this.butPreview_Click);
            // 
            // butPrintTo
            // 
            resources.ApplyResources(this.butPrintTo, "butPrintTo");
            this.butPrintTo.Name = "butPrintTo";
            this.butPrintTo.UseVisualStyleBackColor = true;
            this.butPrintTo.Click += new System.EventHandler(this.butPrintTo_Click);
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.butPrint);
            this.groupBox1.Controls.Add(this.butPreview);
            this.groupBox1.Controls.Add(this.butPrintTo);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.butDefPrint);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // butDefPrint
            // 
            resources.ApplyResources(this.butDefPrint, "butDefPrint");
            this.butDefPrint.Name = "butDefPrint";
            this.butDefPrint.UseVisualStyleBackColor = true;
            this.butDefPrint.Click += new System.EventHandler(this.butDefPrint_Click);
            // 
            // groupBox3
            // 
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Controls.Add(this.butExport);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // butExport
            // 
            resources.ApplyResources(this.butExport, "butExport");
            this.butExport.Name = "butExport";
            this.butExport.UseVisualStyleBackColor = true;
            this.butExport.Click += new System.EventHandler(this.butExport_Click);
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.DefaultExt = "html";
            resources.ApplyResources(this.saveFileDialog1, "saveFileDialog1");
            // 
            // HTMLviewer
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.butClose);
            this.Controls.Add(this.webBrowser1);
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HTMLviewer";
            this.ShowIcon = false;
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.HTMLviewer_HelpButtonClicked);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.HTMLviewer_FormClosed);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
