using System;
using System.Drawing;
using System.Windows.Forms;
using IGSS;
using Excel = Microsoft.Office.Interop.Excel;

namespace RMS
{
    /// <summary>
    /// The document customization of a report workbook. The spreadsheet host creates it for the
    /// open workbook and calls Startup; Globals.ThisWorkbook is it (null outside a customized
    /// workbook, e.g. in the command-line and panel runs).
    /// </summary>
    public static class Globals
    {
        public static ThisWorkbook ThisWorkbook { get; internal set; }
    }

    public class ThisWorkbook
    {
        private Excel.Application m_app;
        private Excel.Workbook m_book;
        private RMSconfig m_conf;
        private dbglog m_dbg;
        private comCB m_com;
        private SysCon m_sc;
        private sheetHandler m_sheetHandler;
        private bool m_blockSheetChange;

        public defSheet_servers reportServers;
        public defSheet_sources reportSources;
        public defSheet_Events reportEvents;
        public defSheet_expressions reportExpressions;
        public defSheet_repTag reportObjects;
        public defSheet_various reportOptions;

        /// <summary>The design pane: the customization's controls, one tab each (the events' list is the
        /// one starter of EventEdit).</summary>
        public Form ActionsPane;
        internal CtrlObjectBrowser objectBrowser;
        internal serverList servers;
        internal CtrlForeignDataList foreignData;
        internal expressionList expressions;
        internal CtrlEventList events;
        internal CtrlRuntimeInformations runtimeInfo;
        internal CtrlReportSheets reportSheets;
        internal CtrlGenerate generate;

        public ThisWorkbook(Excel.Application app, Excel.Workbook book)
        {
            m_app = app;
            m_book = book;
        }

        public string Name { get { return m_book.Name; } }

        /// <summary>
        /// Reads (or creates) the design sheets, converts an old XML definition, starts the sheet
        /// tracking and builds the design pane.
        /// </summary>
        public void Startup()
        {
            if (!sharedMem.attachSharedMemory(FACILITY.ANALOG_ALARM, (ushort)Ver.Revision, false, out m_com, out m_sc, out m_dbg))
                throw new Exception("ThisWorkbook.Startup failed to attachSharedMemory");
            Globals.ThisWorkbook = this;
            m_conf = new RMSconfig(m_com, m_dbg);
            m_conf.addLocalConfig(true);
            reportServers = new defSheet_servers(m_app, m_conf, m_dbg);
            reportSources = new defSheet_sources(m_app, m_conf, m_dbg);
            reportEvents = new defSheet_Events(m_app, m_conf, m_dbg);
            reportExpressions = new defSheet_expressions(m_app, m_conf, m_dbg);
            reportObjects = new defSheet_repTag(m_app, m_conf, m_dbg, reportEvents, reportExpressions);
            reportOptions = new defSheet_various(m_app, m_conf, m_dbg);
            defSheet_Xml xml = new defSheet_Xml(m_app, reportObjects, reportEvents, reportExpressions, reportOptions, m_conf, m_dbg);
            if (xml.convertionNeeded())
                xml.convert(false);
            m_sheetHandler = new sheetHandler(m_app, m_dbg, reportObjects, m_conf, m_com);

            const BROWSEPANE panes = BROWSEPANE.LOG | BROWSEPANE.BCL | BROWSEPANE.HOUR | BROWSEPANE.DAY |
                BROWSEPANE.MONTH | BROWSEPANE.ONLINE | BROWSEPANE.FOREIGN | BROWSEPANE.ELM_ALM | BROWSEPANE.ALNO_ALM;
            objectBrowser = new CtrlObjectBrowser();
            objectBrowser.initialize(m_app, m_conf, m_dbg, panes, BROWSESELECTION.ALL, m_com, true);
            servers = new serverList();
            servers.initialise(m_app, m_conf, m_dbg, m_com);
            // the object browser offers the servers of the list
            servers.onServerListChanged = delegate { objectBrowser.initialize(m_app, m_conf, m_dbg, panes, BROWSESELECTION.ALL, m_com, true); };
            foreignData = new CtrlForeignDataList();
            foreignData.initialise(m_app, m_conf, m_dbg, m_com);
            expressions = new expressionList();
            expressions.initialise(m_app, m_conf, m_dbg, m_com);
            events = new CtrlEventList();
            events.initialise(m_app, m_conf, m_dbg, m_com);
            runtimeInfo = new CtrlRuntimeInformations();
            runtimeInfo.initialise(m_app, m_dbg, m_conf);
            reportSheets = new CtrlReportSheets();
            reportSheets.initialize(m_app);
            generate = new CtrlGenerate();
            generate.initialize(m_app, m_conf, m_dbg, m_sc, m_com, reportOptions, reportEvents, reportObjects);

            ActionsPane = new Form { Text = Name, ClientSize = new Size(420, 600) };
            TabControl tabs = new TabControl { Dock = DockStyle.Fill };
            foreach (Control c in new Control[] { objectBrowser, servers, foreignData, expressions, events, runtimeInfo, reportSheets, generate })
            {
                TabPage page = new TabPage(c.GetType().Name);
                c.Dock = DockStyle.Fill;
                page.Controls.Add(c);
                tabs.TabPages.Add(page);
            }
            // the sheets pane shows the workbook's sheets when it comes to the front and stores them when it is left
            tabs.Selected += delegate(object s, TabControlEventArgs e) { if (e.TabPage == reportSheets.Parent) reportSheets.onActivate(); };
            tabs.Deselecting += delegate(object s, TabControlCancelEventArgs e) { if (e.TabPage == reportSheets.Parent) reportSheets.save(); };
            ActionsPane.Controls.Add(tabs);
        }

        /// <summary>The host's NewSheet event: the sheet is offered in the sheets pane.</summary>
        public void NewSheet(object sh)
        {
            Excel.Worksheet sheet = sh as Excel.Worksheet;
            if (sheet != null)
                reportSheets.newSheet(sheet);
        }

        /// <summary>The host's BeforeSave event: the sheets pane's choices are stored.</summary>
        public void BeforeSave()
        {
            reportSheets.save();
        }

        /// <summary>Ends the customization: the workbook is closing.</summary>
        public void Shutdown()
        {
            if (ActionsPane != null)
                ActionsPane.Dispose();
            if (Globals.ThisWorkbook == this)
                Globals.ThisWorkbook = null;
            sharedMem.detachSharedMemory(ref m_com, ref m_sc);
        }

        /// <summary>While blocked, the host's sheet events are not tracked (generation writes cells).</summary>
        public void blockSheetChangeEvt(bool block)
        {
            m_blockSheetChange = block;
        }

        /// <summary>The host's SheetActivate event.</summary>
        public void SheetActivate(object sh)
        {
            Excel.Worksheet sheet = sh as Excel.Worksheet;
            if (!m_blockSheetChange && sheet != null && !Utilities.isDesignSheet(sheet))
            {
                m_sheetHandler.commitMarkedForDeletion();
                m_sheetHandler.sheetActivate(sheet);
            }
        }

        /// <summary>The host's SheetChange event.</summary>
        public void SheetChange(object sh, Excel.Range target)
        {
            Excel.Worksheet sheet = sh as Excel.Worksheet;
            if (!m_blockSheetChange && sheet != null && !Utilities.isDesignSheet(sheet))
                m_sheetHandler.sheetChanged(sheet, target);
        }
    }
}
