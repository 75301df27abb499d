/*
 * Drives the report designer's workbook jobs from the test thread and checks the tags,
 * expressions, servers, sources, events and sheet choices they store. The constructor opens a
 * saved workbook, starts its customization with the actions pane shown and activates Sheet1, and
 * Dispose shuts it all down again. Each test first registers a polling timer with whenShown or
 * whenMessage and only then clicks, double-clicks or drags what opens a modal dialog, because that
 * call blocks until the dialog closes. The timer's tick runs inside the dialog's own message loop
 * and fills in the dialog as a user would; exceptions come back through the returned list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using IGSS;
using RMS;
using Xunit;
using Excel = Microsoft.Office.Interop.Excel;

namespace IGSS.Tests.P013
{
    /// <summary>
    /// The workbook design jobs, run as the report designer runs them: a report workbook opened
    /// through the spreadsheet stand-in, the customization started (Globals.ThisWorkbook), Sheet1
    /// activated, and the panes' buttons and lists used; dialogs are filled and closed as the
    /// user does.
    /// </summary>
    public class DesignTests : IClassFixture<RmsData>, IDisposable
    {
        /// <summary>
        /// Shared fixture data: its data directory for saved workbooks, and its conf, dbg, sc and
        /// com objects handed to tags, events and the run dialog.
        /// </summary>
        private readonly RmsData m_rms;
        /// <summary>
        /// The spreadsheet application that owns m_book; Dispose releases it through
        /// Utilities.releaseXL after the customization is shut down.
        /// </summary>
        private readonly Excel.Application m_app;
        private readonly Excel.Workbook m_book;
        /// <summary>
        /// The started customization for m_book; tests reach its panes, object browser and stored
        /// lists through it.
        /// </summary>
        private readonly ThisWorkbook m_wb;
        private readonly Excel.Worksheet m_sheet;
        /// <summary>
        /// Every timer made by whenShown or drag, kept so that Dispose can dispose ones whose
        /// dialog never appeared and so never disposed themselves.
        /// </summary>
        private readonly List<Timer> m_timers = new List<Timer>();

        /// <summary>
        /// Order matters: the workbook is saved under a fresh name before ThisWorkbook wraps it,
        /// and Startup runs before the actions pane is shown and Sheet1 is activated.
        /// </summary>
        public DesignTests(RmsData rms)
        {
            m_rms = rms;
            // Process-wide setting, set before the application and customization are created; it
            // stays set after the test ends.
            Environment.SetEnvironmentVariable("IGSS_DATA", rms.data.dir);
            m_app = new Excel.ApplicationClass();
            m_book = m_app.Workbooks.Add();
            // A new GUID per test keeps each saved workbook's file name distinct inside the one
            // fixture directory.
            m_book.SaveAs(Path.Combine(rms.data.dir, "Design" + Guid.NewGuid().ToString("N") + ".xlsx"));
            m_wb = new ThisWorkbook(m_app, m_book);
            m_wb.Startup();
            m_wb.ActionsPane.Show();
            m_sheet = (Excel.Worksheet)m_book.Worksheets["Sheet1"];
            m_sheet.Select();
            // Calls the customization's activation handler by hand, as the spreadsheet does when a
            // sheet comes to the front.
            m_wb.SheetActivate(m_sheet);
        }

        /// <summary>
        /// Timers go first so no pending tick fires into a workbook that is being shut down.
        /// </summary>
        public void Dispose()
        {
            foreach (Timer t in m_timers)
                t.Dispose();
            m_wb.Shutdown();
            // A readonly field can't be passed by ref outside a constructor, so the application is
            // copied to a local for releaseXL.
            Excel.Application app = m_app;
            Utilities.releaseXL(ref app);
        }

        /// <summary>
        /// Searches all nested children and takes the first control of that name; with no match the
        /// [0] index throws.
        /// </summary>
        private static Control find(Control root, string name)
        {
            return root.Controls.Find(name, true)[0];
        }

        private static void click(Control root, string name)
        {
            ((Button)find(root, name)).PerformClick();
        }

        /// <summary>
        /// Reads a private instance field by reflection; if the name is wrong, GetField returns
        /// null and GetValue throws.
        /// </summary>
        private static T field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        /// <summary>
        /// Calls the protected On&lt;evt&gt; handler directly, so the event's subscribers run as if
        /// the control had raised it.
        /// </summary>
        private static void raise(Control c, string evt)
        {
            c.GetType().GetMethod("On" + evt, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { EventArgs.Empty });
        }

        /// <summary>
        /// Runs the user's part in the next shown form of type T (a modal dialog). What it finds
        /// is handed back through the returned list; a failure inside closes the dialog.
        /// </summary>
        private List<Exception> whenShown<T>(Action<T> user) where T : Form
        {
            return whenShown(f => f is T, f => user((T)f));
        }

        /// <summary>
        /// Starts polling and returns at once; the list fills only after a matching visible form
        /// has appeared and the user action has run on it.
        /// </summary>
        private List<Exception> whenShown(Predicate<Form> which, Action<Form> user)
        {
            List<Exception> errors = new List<Exception>();
            // A Windows Forms timer ticks on the UI thread's message loop, so it keeps firing
            // while a modal dialog's loop blocks the test's click.
            Timer t = new Timer { Interval = 50 };
            m_timers.Add(t);
            t.Tick += delegate
            {
                foreach (Form f in Application.OpenForms)
                    if (which(f) && f.Visible)
                    {
                        // Disposed before the user action so the action runs only once, even when
                        // it opens further dialogs whose loops would keep pumping this timer's
                        // ticks.
                        t.Dispose();
                        // On failure the dialog is closed so the blocked click that showed it
                        // returns and the test can report the exception.
                        try { user(f); }
                        catch (Exception ex) { errors.Add(ex); f.Close(); }
                        return;
                    }
            };
            t.Start();
            // Callers assert this list is empty after the triggering call returns; a dialog that
            // never appears also leaves it empty.
            return errors;
        }

        /// <summary>Reads the next message box's text and closes it.</summary>
        private List<Exception> whenMessage(List<string> texts)
        {
            // Matches the Windows Forms implementation's internal message-box form by type name
            // and reads its private text field; the box is then closed so the caller's click
            // returns.
            return whenShown(f => f.GetType().Name == "MessageBoxForm", f =>
            {
                texts.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
                f.Close();
            });
        }

        /// <summary>Brings a pane's tab to the front.</summary>
        private void showPane(Control pane)
        {
            ((TabControl)m_wb.ActionsPane.Controls[0]).SelectedTab = (TabPage)pane.Parent;
            // Lets the queued tab-change messages run so the pane's own activation handling
            // happens before the test uses it.
            Application.DoEvents();
        }

        /// <summary>
        /// The start is split over a date picker and a time picker; both get the full value.
        /// </summary>
        private static void setStart(Form dlg, DateTime start)
        {
            ((DateTimePicker)find(dlg, "dateStart")).Value = start;
            ((DateTimePicker)find(dlg, "timeStart")).Value = start;
        }

        /// <summary>
        /// The target cell is given as a column letter and a row number, as typed in the dialog's
        /// two text boxes.
        /// </summary>
        private static void setTarget(Form dlg, string col, int row)
        {
            find(dlg, "textGridCol").Text = col;
            find(dlg, "textGridRow").Text = row.ToString();
        }

        /// <summary>Picks the object on a tab of the object browser and double-clicks it.</summary>
        private void drop(RMS.DATASOURCE tab, Predicate<RMS.BrowseItem> pick)
        {
            // Expects a whenShown call registered first, since the double-click opens the tag
            // dialog modally and returns only when it is closed.
            RMS.CtrlObjectBrowser ob = m_wb.objectBrowser;
            TabControl tabs = (TabControl)find(ob, "tabControl1");
            // Picks the tab whose Tag equals the wanted data source; if several match, the last
            // one stays selected.
            foreach (TabPage p in tabs.TabPages)
                if ((RMS.DATASOURCE)p.Tag == tab)
                    tabs.SelectedTab = p;
            ListView list = (ListView)find(ob, "listView1");
            // List rows line up by index with the browser's private m_items; FindIndex gives -1
            // when nothing matches, and Items[-1] then throws.
            list.Items[field<List<RMS.BrowseItem>>(ob, "m_items").FindIndex(pick)].Selected = true;
            raise(list, "DoubleClick");
        }

        /// <summary>
        /// Drags an item of a pane's list onto the active cell: the press starts the drag, the
        /// spreadsheet writes the dragged text into the cell it is dropped on, and the release
        /// ends the drag.
        /// </summary>
        private void drag(ListView list, ListViewItem item, string text)
        {
            // The drag runs its own modal loop once started, so this timer is what acts for the
            // spreadsheet while it runs.
            Timer t = new Timer { Interval = 100 };
            m_timers.Add(t);
            t.Tick += delegate
            {
                // Disabling first stops repeat ticks and tells the Shown handler below that the
                // drop has already happened.
                t.Enabled = false;
                ((Excel.Range)m_app.ActiveCell).Value2 = text;
                Assembly wf = typeof(Control).Assembly;
                Type msg = wf.GetType("System.Windows.Forms.Msg");
                // Posts a left-button-up to the list through the internal XplatUI.PostMessage,
                // found by reflection, to end the drag loop.
                wf.GetType("System.Windows.Forms.XplatUI").GetMethod("PostMessage", BindingFlags.NonPublic | BindingFlags.Static, null,
                    new Type[] { typeof(IntPtr), msg, typeof(IntPtr), typeof(IntPtr) }, null)
                    .Invoke(null, new object[] { list.Handle, Enum.ToObject(msg, 0x202 /* WM_LBUTTONUP */), IntPtr.Zero, IntPtr.Zero });
            };
            // the press comes from the message loop, as a user's does
            Form loop = new Form { ShowInTaskbar = false };
            // Runs once the throwaway form is on screen, so the press and the drag happen inside
            // Application.Run's message loop.
            loop.Shown += delegate
            {
                // The timer starts before the press so it can fire inside whatever loop the press
                // or move begins.
                t.Start();
                item.Selected = true;
                typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(list,
                    new object[] { new MouseEventArgs(MouseButtons.Left, 1, item.Bounds.X + 4, item.Bounds.Y + 4, 0) });
                // If the drop already ran during the press, the timer is disabled and no move is
                // sent; otherwise a move with the left button held, 6 pixels right of the press,
                // follows.
                if (t.Enabled)
                    typeof(Control).GetMethod("OnMouseMove", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(list,
                        new object[] { new MouseEventArgs(MouseButtons.Left, 0, item.Bounds.X + 10, item.Bounds.Y + 4, 0) });
                // Closing the form ends Application.Run below, so drag returns after the drop and
                // release are done.
                loop.Close();
            };
            Application.Run(loop);
        }

        /// <summary>
        /// Requires a comment on the cell and returns the stored tag whose reportID occurs in that
        /// comment's text, or null if none does.
        /// </summary>
        private reportTag tagAt(int row, int col)
        {
            Excel.Range cell = (Excel.Range)m_sheet.Cells[row, col];
            Assert.NotNull(cell.Comment);
            foreach (reportTag t in m_wb.reportObjects.tagList.Values)
                if (cell.Comment.Text().Contains(t.reportID))
                    return t;
            return null;
        }

        /// <summary>
        /// The location is changed as a whole and assigned back to reportOptions; only then does
        /// the report period become one day.
        /// </summary>
        private void reportPeriodDay()
        {
            REPORTLOCATION loc = m_wb.reportOptions.reportLocation;
            loc.repPerUnit = IVLUNIT.DAY;
            loc.repPerVal = 1;
            m_wb.reportOptions.reportLocation = loc;
        }

        /// <summary>
        /// The dialog is registered first; drop double-clicks the hour average of Tank1_Level,
        /// which opens it, and returns once the OK click has closed it.
        /// </summary>
        [Fact]
        public void DropHourObject_PreviewsItsValuesAndPlacesADataTag()
        {
            List<double> raw = new List<double>();
            List<Exception> errors = whenShown<AddDataReportTag>(dlg =>
            {
                setStart(dlg, new DateTime(2026, 12, 1, 6, 0, 0));
                click(dlg, "butFetchRaw");
                foreach (RMSdataRecord r in field<RMSdataSet>(dlg, "m_rawData").data)
                    raw.Add(r.val);
                click(dlg, "butCalc");
                // Checks the reduced data the dialog computes from the fetched raw values before
                // the preview and OK.
                Assert.Equal(60, field<RMSdataSet>(dlg, "m_redData").data.Count);
                setTarget(dlg, "B", 2);
                click(dlg, "butPreview");
                click(dlg, "butOK");
            });
            drop(RMS.DATASOURCE.HDM_HOUR, b => b.objName == "Tank1_Level" && b.dr == DR.AVG);
            Assert.Empty(errors);
            // hour.txt: the averages of Tank1_Level of the hour before 06:00 (so that the period
            // starts with a value) and of 06:00 (the one-hour period holds its start, not its end)
            Assert.Equal(new List<double> { 69.682, 69.852 }, raw);
            reportTag tag = tagAt(2, 2);
            Assert.Equal(TAGTYPE.IGSSDATA, tag.tagType);
            Assert.Equal(RMS.DATASOURCE.HDM_HOUR, tag.dataSource);
            Assert.Equal(101, (int)tag.oan.oan);
            // The placed cell shows the text "0" until a report is generated.
            Assert.Equal("0", Convert.ToString(((Excel.Range)m_sheet.Cells[2, 2]).Value2));
        }
    
        /// <summary>
        /// Like the hour drop, but from the log tab and without a reduction; only the raw fetch and
        /// the stored atom are checked.
        /// </summary>
        [Fact]
        public void DropLogObject_PlacesATagOnItsDefaultAtomThatFetchesItsLoggedValues()
        {
            List<double> raw = new List<double>();
            List<Exception> errors = whenShown<AddDataReportTag>(dlg =>
            {
                setStart(dlg, new DateTime(2026, 12, 1));
                click(dlg, "butFetchRaw");
                foreach (RMSdataRecord r in field<RMSdataSet>(dlg, "m_rawData").data)
                    raw.Add(r.val);
                setTarget(dlg, "B", 3);
                click(dlg, "butOK");
            });
            drop(RMS.DATASOURCE.LOG, b => b.objName == "Tank1_Level");
            Assert.Empty(errors);
            // logvalues.txt: Tank1_Level's quarter-hours of the one-hour period from 00:00 (its end left out)
            Assert.Equal(new List<double> { 50.0, 51.31, 52.61, 53.9 }, raw);
            reportTag tag = tagAt(3, 2);
            Assert.Equal(RMS.DATASOURCE.LOG, tag.dataSource);
            Assert.Equal(IGSS_ATOMIX.ATIX_ANA_ACT, tag.atom);   // the atom combo's default for an analog
        }

        [Fact]
        public void DropAlarmObject_ListsItsAlarmsOfTheDayAndPlacesAnAlarmTag()
        {
            // Sets the report period to one day before the dialog opens, so its fetch covers the
            // whole day rather than one hour.
            reportPeriodDay();
            List<string> raw = new List<string>();
            List<Exception> errors = whenShown<AddAlarmReportTag>(dlg =>
            {
                setStart(dlg, new DateTime(2026, 12, 1));
                click(dlg, "butFetchRaw");
                foreach (RMSalarmRecord a in field<RMSalarmSet>(dlg, "m_rawData").data)
                    raw.Add((int)a.alrec.alno + "@" + ((DateTime)a.alrec.beg_time).ToString("HH:mm"));
                click(dlg, "butCalc");
                setTarget(dlg, "C", 2);
                click(dlg, "butOK");
            });
            drop(RMS.DATASOURCE.ELM_ALARM, b => b.objName == "Tank1_Level");
            Assert.Empty(errors);
            // alarms.txt: Tank1_Level's three alarms of 2026-12-01
            Assert.Equal(new List<string> { "100@05:15", "101@17:45", "100@23:45" }, raw);
            reportTag tag = tagAt(2, 3);
            Assert.Equal(TAGTYPE.IGSS_ELMALMSTATE, tag.tagType);
            Assert.Equal(ALMREDUCTION1.ALNO, tag.almReduc1);
        }

        [Fact]
        public void DropOnlineObject_PreviewsTheCurrentValueAndPlacesAnOnlineTag()
        {
            List<double> values = new List<double>();
            List<Exception> errors = whenShown<AddDataReportTagOnline>(dlg =>
            {
                setTarget(dlg, "D", 2);
                click(dlg, "butPreview");
                foreach (RMSdataRecord r in field<RMSdataSet>(dlg, "m_redData").data)
                    values.Add(r.val);
                click(dlg, "butOK");
            });
            // Picks the browser entry of Tank1_Level whose atom is 0.
            drop(RMS.DATASOURCE.ONLINE, b => b.objName == "Tank1_Level" && (int)b.atom == 0);
            Assert.Empty(errors);
            // The preview's reduced data holds the single current value.
            Assert.Equal(new List<double> { 48.69 }, values);   // online.txt
            reportTag tag = tagAt(2, 4);
            Assert.Equal(TAGTYPE.IGSSONLINE, tag.tagType);
        }
    
        /// <summary>
        /// Picks the runtime-information row tagged RUNTIME_CMDARG and drags it; the text written
        /// into the cell is that tag type's name.
        /// </summary>
        [Fact]
        public void DragRuntimeArgument_PlacesATagForTheChosenArgument()
        {
            showPane(m_wb.runtimeInfo);
            ListView list = (ListView)find(m_wb.runtimeInfo, "ListInfos");
            ListViewItem arg = null;
            // No break: if more rows carry that tag type, the last one is dragged.
            foreach (ListViewItem item in list.Items)
                if ((TAGTYPE)item.Tag == TAGTYPE.RUNTIME_CMDARG)
                    arg = item;
            // The argument dialog sets argument number 2, which the stored tag's cmdArg must then
            // hold.
            List<Exception> errors = whenShown<AddRuntimeInfoReportTagArg>(dlg =>
            {
                ((NumericUpDown)find(dlg, "numArg")).Value = 2;
                click(dlg, "butOK");
            });
            drag(list, arg, TAGTYPE.RUNTIME_CMDARG.ToString());
            Assert.Empty(errors);
            // The drag writes into the active cell, here A1 of the freshly activated Sheet1.
            reportTag tag = tagAt(1, 1);
            Assert.Equal(TAGTYPE.RUNTIME_CMDARG, tag.tagType);
            Assert.Equal(2, tag.cmdArg);
        }
    
        /// <summary>
        /// Two dialogs in turn: the expression editor opened by the add button, then the data-tag
        /// dialog opened by dragging the new expression onto a cell.
        /// </summary>
        [Fact]
        public void AddExpression_IsStoredAndItsTagEvaluatesOverHourValues()
        {
            List<Exception> errors = whenShown<ExpressionEdit>(dlg =>
            {
                find(dlg, "textName").Text = "Level x2";
                find(dlg, "textExp").Text = "[Tank1_Level@Plant!0!2!3] * 2 - 100";
                click(dlg, "butOK");
            });
            showPane(m_wb.expressions);
            click(m_wb.expressions, "ButExpAdd");
            Assert.Empty(errors);
            Expression exp = null;
            // Only one expression was added, so the last one in the loop is it.
            foreach (Expression e in m_wb.reportExpressions.expList.Values)
                exp = e;
            Assert.Equal("Level x2", exp.name);

            List<double> raw = new List<double>();
            errors = whenShown<AddDataReportTag>(dlg =>
            {
                setStart(dlg, new DateTime(2026, 12, 1));
                click(dlg, "butFetchRaw");
                foreach (RMSdataRecord r in field<RMSdataSet>(dlg, "m_rawData").data)
                    raw.Add(Math.Round(r.val, 6));
                click(dlg, "butOK");
            });
            ListView list = (ListView)find(m_wb.expressions, "ListExpressions");
            drag(list, list.Items[0], exp.expID);
            Assert.Empty(errors);
            // hour.txt: Tank1_Level's average of 00:00 (the one-hour period ends before 01:00), through the expression
            Assert.Equal(new List<double> { 3.91 }, raw);
            reportTag tag = tagAt(1, 1);
            Assert.Equal(TAGTYPE.EXPRESSION, tag.tagType);
            Assert.Equal(exp.expID, tag.expressionID);
        }
    
        /// <summary>
        /// The new server's address is this machine's name; its test message must name that host.
        /// </summary>
        [Fact]
        public void AddServer_TestsItsConnectionAndOffersItInTheBrowser()
        {
            string host = Environment.MachineName;
            List<string> messages = new List<string>();
            List<Exception> errors = whenShown<DataServerEdit>(dlg =>
            {
                find(dlg, "editName").Text = "Line 2";
                find(dlg, "EditAddr1").Text = host;
                // Registered inside the server dialog because the connection test shows its
                // message box modally from the test button's click.
                whenMessage(messages);
                click(dlg, "butTest1");
                click(dlg, "butOK");
            });
            showPane(m_wb.servers);
            click(m_wb.servers, "ServerAdd");
            Assert.Empty(errors);
            Assert.Equal(new List<string> { "Test connection ok: " + host }, messages);
            DataServer srv = null;
            foreach (DataServer ds in m_wb.reportServers.srvList.Values)
                srv = ds;
            Assert.Equal("Line 2", srv.name);
            Assert.Equal(host, srv.addr1);
            // the object browser lists the server beside the local one
            List<string> offered = new List<string>();
            // The browser's server combo must list the local server first and the new one after
            // it.
            foreach (object item in ((ComboBox)find(m_wb.objectBrowser, "comboServer")).Items)
                offered.Add(item.ToString());
            Assert.Equal(new List<string> { RMS.Properties.Resources.IDS_LOCAL_SERVER, "Line 2" }, offered);
        }
    
        /// <summary>
        /// The connection string names an ODBC source that doesn't exist, so the test is expected
        /// to fail, and the source is still stored on OK.
        /// </summary>
        [Fact]
        public void AddForeignSource_IsStoredAndItsFailedConnectionTestIsShown()
        {
            List<string> messages = new List<string>();
            List<Exception> errors = whenShown<ForeignDataSourceEdit>(dlg =>
            {
                find(dlg, "textName").Text = "Lab";
                find(dlg, "textConStr").Text = "Provider=MSDASQL;Data Source=rms_no_such_dsn;User ID=igss;Password=igss";
                find(dlg, "textQuery").Text = "SELECT t, v FROM samples WHERE @INTIMEINTERVAL(t)";
                whenMessage(messages);
                click(dlg, "butTest");
                click(dlg, "butOK");
            });
            showPane(m_wb.foreignData);
            click(m_wb.foreignData, "SourceAdd");
            Assert.Empty(errors);
            // no ODBC data source of that name is set up
            Assert.StartsWith("Test connection fail: Lab", Assert.Single(messages));
            ForeignDataSource src = Assert.Single(m_wb.reportSources.srcList.Values);
            Assert.Equal("Lab", src.name);
            // The MSDASQL provider in the connection string is what isMSDASQL is expected to see.
            Assert.True(src.isMSDASQL());
            Assert.Equal("Lab", ((ListView)find(m_wb.foreignData, "Source_listView")).Items[0].Text);
        }
    
        [Fact]
        public void ReportSheets_NewSheetIsOfferedAndTheChoiceIsStoredWhenThePaneIsLeft()
        {
            // Adding a worksheet doesn't call the customization by itself here, so NewSheet is
            // raised by hand.
            Excel.Worksheet sheet2 = m_book.Worksheets.Add(After: m_sheet);
            m_wb.NewSheet(sheet2);
            showPane(m_wb.reportSheets);
            CheckedListBox list = (CheckedListBox)find(m_wb.reportSheets, "ListSheets");
            Assert.Equal(new[] { "Sheet1", "Sheet2" }, new[] { list.Items[0].ToString(), list.Items[1].ToString() });
            Assert.True(list.GetItemChecked(0));
            Assert.False(list.GetItemChecked(1));

            // Unchecks Sheet1 and selects Sheet2 so that the properties dialog opened by butProp
            // works on Sheet2.
            list.SetItemChecked(0, false);
            list.SelectedIndex = 1;
            List<Exception> errors = whenShown<sheetPropDlg>(dlg =>
            {
                ((CheckBox)find(dlg, "checkInReport")).Checked = true;
                click(dlg, "butOK");
            });
            click(m_wb.reportSheets, "butProp");
            Assert.Empty(errors);
            // Right after the dialog the stored sheet list still lacks Sheet2; it is written only
            // when the pane is left.
            Assert.DoesNotContain(m_wb.reportOptions.getSheets(), sh => sh.name == "Sheet2");
            showPane(m_wb.generate);
            List<SHEET> stored = m_wb.reportOptions.getSheets();
            Assert.Contains(stored, sh => sh.name == "Sheet2" && sh.check);
            Assert.Contains(stored, sh => sh.name == "Sheet1" && !sh.check);
        }
    
        /// <summary>
        /// Uses a second workbook and customization in its own application, so the fixture's
        /// workbook is left untouched.
        /// </summary>
        [Fact]
        public void ReportSheets_ASheetWithNoDefinitionAtStartIsStoredWhenTheWorkbookIsSaved()
        {
            Excel.Application app = new Excel.ApplicationClass();
            Excel.Workbook book = app.Workbooks.Add();
            ((Excel.Worksheet)book.Worksheets.Add(null, book.Worksheets[1])).Name = "Pump";
            book.SaveAs(Path.Combine(m_rms.data.dir, "Sheets" + Guid.NewGuid().ToString("N") + ".xlsx"));
            ThisWorkbook wb = new ThisWorkbook(app, book);
            wb.Startup();
            try
            {
                // Calls the save handler directly; it is what must store Sheet1 checked and Pump
                // unchecked.
                wb.BeforeSave();
                List<SHEET> stored = wb.reportOptions.getSheets();
                Assert.Contains(stored, sh => sh.name == "Sheet1" && sh.check);
                Assert.Contains(stored, sh => sh.name == "Pump" && !sh.check);
            }
            finally
            {
                wb.Shutdown();
                Utilities.releaseXL(ref app);
                // Starting the second workbook replaced the global one, so it is pointed back at
                // m_wb for code that goes through Globals after this test.
                Globals.ThisWorkbook = m_wb;
            }
        }

        [Fact]
        public void PastedCopyOfATagGetsItsOwnTag_DeletedTagIsRemovedOnTheNextActivation()
        {
            // Places a run start-time tag on B2 and raises SheetChange, as the spreadsheet would
            // after an insert.
            Excel.Range b2 = (Excel.Range)m_sheet.Cells[2, 2], b5 = (Excel.Range)m_sheet.Cells[5, 2];
            reportTag start = new reportTag(m_rms.data.dbg, m_rms.conf);
            start.tagType = TAGTYPE.RUNTIME_STARTTIME;
            m_wb.reportObjects.insertReportObject(start, b2);
            m_wb.SheetChange(m_sheet, b2);

            // the user copies B2 to B5: the value and the comment with the tag's ID
            b5.Value2 = b2.Value2;
            // The copy carries the same comment and so the same ID; the change handler sees a
            // duplicate and shows the paste dialog, which OK accepts.
            b5.AddComment(b2.Comment.Text());
            List<Exception> errors = whenShown<pasteConflictsDlg>(dlg => click(dlg, "butOK"));
            m_wb.SheetChange(m_sheet, b5);
            Assert.Empty(errors);
            reportTag copy = tagAt(5, 2);
            Assert.NotEqual(start.reportID, copy.reportID);
            Assert.Equal(TAGTYPE.RUNTIME_STARTTIME, copy.tagType);
            // Two tags now exist: the original on B2 and the renamed copy on B5.
            Assert.Equal(2, m_wb.reportObjects.tagList.Count);

            // the user clears B2: its tag goes when a sheet is next activated
            b2.Clear();
            // Clearing B2 and reporting the change doesn't yet drop the tag, as the next assert
            // checks.
            m_wb.SheetChange(m_sheet, b2);
            Assert.NotNull(m_wb.reportObjects.getReportObject(start.reportID));
            m_wb.SheetActivate(m_sheet);
            Assert.Null(m_wb.reportObjects.getReportObject(start.reportID));
            // After activation only the copy's ID is left in the tag list.
            Assert.Equal(new List<string> { copy.reportID }, new List<string>(m_wb.reportObjects.tagList.Keys));
        }
    
        /// <summary>
        /// Startup must ask one question, answered Yes, then convert; the workbook is saved, closed
        /// and reopened to check what was stored.
        /// </summary>
        [Fact]
        public void StartOnAVersion7Workbook_ConvertsItsTagsToDesignSheets()
        {
            // a version 7 report: the "xml" sheet holds each tag as a marked cell whose comment
            // describes it; the report cell's comment names the tag's cell reference
            string path = Path.Combine(m_rms.data.dir, "V7" + Guid.NewGuid().ToString("N") + ".xlsx");
            Excel.Application app = new Excel.ApplicationClass();
            Excel.Workbook book = app.Workbooks.Add();
            Excel.Worksheet xml = book.Worksheets.Add(After: book.Worksheets["Sheet1"]);
            xml.Name = "xml";
            Excel.Range marker = (Excel.Range)xml.Cells[3, 1];
            marker.Value2 = "IGSS-xml";
            // The marker's comment describes one hour-average tag; its CellRef R1 ties it to the
            // Sheet1 cell whose comment says R1.
            marker.AddComment("<ext><ObjParameter><Object>Tank1_Level</Object><Area>Plant</Area><CellRef>R1</CellRef>" +
                "<ObjType>Analogue</ObjType></ObjParameter><AdditionalObjPar><DataSource>GenHDM data/hour</DataSource>" +
                "<Reduction1>Average</Reduction1><IntervalValue>3600</IntervalValue><SheetName>Sheet1</SheetName>" +
                "<Direction>Top to bottom</Direction><CellCount>24</CellCount><InputReduction>2</InputReduction></AdditionalObjPar></ext>");
            ((Excel.Range)((Excel.Worksheet)book.Worksheets["Sheet1"]).Cells[3, 2]).AddComment("R1");
            book.SaveAs(path);
            ThisWorkbook wb = new ThisWorkbook(app, book);
            List<string> asked = new List<string>();
            // Clicks the message box's Yes button, found by its text with the access-key ampersand
            // removed, and records the box's caption.
            List<Exception> errors = whenShown(f => f.GetType().Name == "MessageBoxForm", f =>
            {
                asked.Add(f.Text);
                foreach (Control c in f.Controls)
                    if (c is Button && c.Text.Replace("&", "") == "Yes")
                        ((Button)c).PerformClick();
            });
            wb.Startup();
            book.Save();
            wb.Shutdown();
            Assert.Empty(errors);
            // Exactly one box was shown, captioned with the RMS caption resource.
            Assert.Equal(new List<string> { RMS.Properties.Resources.IDS_CAPTION_RMS }, asked);
            Utilities.releaseXL(ref app);

            // opened again, the tag is a design tag of the hour averages at Sheet1!B3
            app = new Excel.ApplicationClass();
            book = app.Workbooks.Open(path);
            wb = new ThisWorkbook(app, book);
            wb.Startup();
            try
            {
                reportTag tag = Assert.Single(wb.reportObjects.tagList.Values);
                Assert.Contains(tag.reportID, ((Excel.Range)((Excel.Worksheet)book.Worksheets["Sheet1"]).Cells[3, 2]).Comment.Text());
                // The asserts expect the description's interval of 3600 to come back as an
                // interval of one hour.
                Assert.Equal(101, (int)tag.oan.oan);
                Assert.Equal(RMS.DATASOURCE.HDM_HOUR, tag.dataSource);
                Assert.Equal(REDUCTION1.AVG, tag.reduction1);
                Assert.Equal(IVLUNIT.HOUR, tag.ivlUnit);
                Assert.Equal(1, tag.ivlVal);
                // The conversion also removed the xml sheet: no sheet keeps that name.
                for (int i = 1; i <= book.Worksheets.Count; i++)
                    Assert.NotEqual("xml", ((Excel.Worksheet)book.Worksheets[i]).Name);
            }
            finally
            {
                wb.Shutdown();
                Utilities.releaseXL(ref app);
            }
        }
    
        [Fact]
        public void AddEvent_OnPump1sStates_IsStoredWithTheChosenConditions()
        {
            List<string> conditions = new List<string>();
            List<Exception> browsed = null;
            List<Exception> errors = whenShown<EventEdit>(dlg =>
            {
                dlg.EditEventName.Text = "Pump running";
                // Registered inside the event dialog because the object button opens the browse
                // dialog modally; the list is assigned only when the outer action runs.
                browsed = whenShown<RMS.ObjBrowseDlg>(b =>
                {
                    RMS.CtrlObjectBrowser ob = field<RMS.CtrlObjectBrowser>(b, "browser");
                    ((ListView)find(ob, "listView1")).Items[field<List<RMS.BrowseItem>>(ob, "m_items").FindIndex(i => i.objName == "Pump1")].Selected = true;
                    click(b, "butOK");
                });
                click(dlg, "ButSelectStartObj");
                ComboBox start = (ComboBox)find(dlg, "ComboStartCondition"), end = (ComboBox)find(dlg, "ComboEndCondition");
                foreach (object o in start.Items)
                    conditions.Add(o.ToString());
                // Start condition index 1 and end index 0, stored back as startCond 1 and endCond
                // 0.
                start.SelectedIndex = 1;
                end.SelectedIndex = 0;
                click(dlg, "ButOK");
            });
            showPane(m_wb.events);
            click(m_wb.events, "ButEvtAdd");
            Assert.Empty(errors);
            Assert.Empty(browsed);
            // the condition lists are the state texts of Pump1's type element
            Assert.Equal(new List<string> { "000: Stopped", "001: Running" }, conditions);
            Event evt = Assert.Single(m_wb.reportEvents.evtList.Values);
            Assert.Equal("Pump running", evt.name);
            Assert.Equal("Pump1", evt.startObj);
            Assert.Equal("Plant", evt.endArea);
            Assert.Equal(102, (int)evt.startOan.oan);
            Assert.Equal((IGSS_ATOMIX)1, evt.startAtom);
            Assert.Equal(1, evt.startCond);
            Assert.Equal(0, evt.endCond);
            ListView list = (ListView)find(m_wb.events, "ListEvents");
            Assert.Equal("Pump running", list.Items[0].Text);

            // dragged onto a cell, the event gives an event-info tag of the type chosen in its dialog
            errors = whenShown<AddEventReportTag>(dlg =>
            {
                // Type index 1 of the event-tag dialog is stored as an event start-info tag.
                dlg.ComboType.SelectedIndex = 1;
                click(dlg, "butOK");
            });
            // The text dropped into the cell is the event's ID.
            drag(list, list.Items[0], evt.eventID);
            Assert.Empty(errors);
            reportTag info = tagAt(1, 1);
            Assert.Equal(TAGTYPE.EVENTINFO_START, info.tagType);
            Assert.Equal(evt.eventID, info.eventID);
        }

        /// <summary>
        /// Runs the non-modal run dialog directly, with the fixture's conf and data objects, and
        /// generates the stored report twice to one file.
        /// </summary>
        [Fact]
        public void RunDialog_GeneratesTheSamplesReportTwiceIntoTheUsersReportFolder()
        {
            string output = Path.Combine(Utilities.getRMSdocPath(), "Daily production.xlsx");
            List<string> messages = new List<string>();
            using (RMSreportRunDlg dlg = new RMSreportRunDlg(m_rms.conf, m_rms.data.dbg, m_rms.data.sc, m_rms.data.com))
            {
                // the buttons of the Design tab show their whole texts
                foreach (string name in new[] { "butEdit", "butCheckOutEdit", "butCheckOut", "butCheckIn" })
                {
                    Button b = field<Button>(dlg, name);
                    // Each Design-tab button must be wider than its measured text, so that none of
                    // its text is cut off.
                    Assert.True(TextRenderer.MeasureText(b.Text, b.Font).Width < b.Width, b.Text);
                }
                dlg.Show();
                // Load closes the dialog when the first stored report can't be opened as a workbook
                Assert.True(dlg.Visible);
                Assert.Equal("Daily production", find(dlg, "comboFmt").Text);
                ((RadioButton)find(dlg, "radioXL")).Checked = true;
                ((DateTimePicker)find(dlg, "dtDateStart")).Value = new DateTime(2026, 12, 1);
                ((DateTimePicker)find(dlg, "dtTimeStart")).Value = new DateTime(2026, 12, 1, 6, 0, 0);
                // The file is deleted before each run so that File.Exists proves that run wrote
                // it.
                for (int run = 0; run < 2; run++)
                {
                    File.Delete(output);
                    // If no message box appears, this timer stays pending and Dispose disposes it;
                    // any message shown would fail the Empty check.
                    whenMessage(messages);
                    click(dlg, "butGenerate");
                    Assert.Empty(messages);
                    Assert.True(File.Exists(output));
                }
            }
            // hour.txt: Tank1_Level's average of 06:00, the report's one hour (no options stored)
            Excel.Application app = new Excel.ApplicationClass();
            try
            {
                Excel.Worksheet sh = (Excel.Worksheet)app.Workbooks.Open(output).Worksheets["Sheet1"];
                // Same value as the second raw hour average in the hour-drop test: the 06:00
                // average.
                Assert.Equal(69.852, (double)sh.Cells[3, 2].Value2, 6);
            }
            finally
            {
                Utilities.releaseXL(ref app);
            }
        }

        /// <summary>
        /// Builds and saves a workbook with one event, a data tag using that event and an
        /// event-info tag, then reopens it to delete the event from the pane.
        /// </summary>
        [Fact]
        public void DeleteEvent_DataTagsLoseItAndItsInfoTagsGo()
        {
            // a report saved with an event "Pump running", an hour tag per event and the event's start
            string path = Path.Combine(m_rms.data.dir, "Evt" + Guid.NewGuid().ToString("N") + ".xlsx");
            Excel.Application app = new Excel.ApplicationClass();
            Excel.Workbook book = app.Workbooks.Add();
            book.SaveAs(path);
            ThisWorkbook wb = new ThisWorkbook(app, book);
            wb.Startup();
            Event evt = new Event(m_rms.data.dbg);
            evt.name = "Pump running";
            evt.startOan = evt.endOan = new RMSOBJOAN(RMSSERVERTYPE.IGSS_LOCAL, 0, 102);
            evt.startObj = evt.endObj = "Pump1";
            evt.startArea = evt.endArea = "Plant";
            evt.startAtom = evt.endAtom = (IGSS_ATOMIX)1;
            evt.startDataSrc = evt.endDataSrc = RMS.DATASOURCE.LOG;
            evt.startCond = 1;
            evt.useStartCond = evt.useEndCond = true;
            wb.reportEvents.insertEvent(evt);
            Excel.Worksheet sheet = (Excel.Worksheet)book.Worksheets["Sheet1"];
            reportTag data = new reportTag(m_rms.data.dbg, m_rms.conf);
            data.tagType = TAGTYPE.IGSSDATA;
            data.oan = new RMSOBJOAN(RMSSERVERTYPE.IGSS_LOCAL, 0, 101);
            data.objName = "Tank1_Level";
            data.areaName = "Plant";
            data.dataSource = RMS.DATASOURCE.HDM_HOUR;
            data.eventID = evt.eventID;
            // The data tag is tied to all of the event's occurrences through EVENTNO_ALL.
            data.eventNumber = Event.EVENTNO_ALL;
            wb.reportObjects.insertReportObject(data, (Excel.Range)sheet.Cells[2, 2]);
            reportTag info = new reportTag(m_rms.data.dbg, m_rms.conf);
            info.tagType = TAGTYPE.EVENTINFO_START;
            info.eventID = evt.eventID;
            wb.reportObjects.insertReportObject(info, (Excel.Range)sheet.Cells[2, 3]);
            book.Save();
            wb.Shutdown();
            Utilities.releaseXL(ref app);

            app = new Excel.ApplicationClass();
            book = app.Workbooks.Open(path);
            wb = new ThisWorkbook(app, book);
            wb.Startup();
            try
            {
                wb.ActionsPane.Show();
                ((TabControl)wb.ActionsPane.Controls[0]).SelectedTab = (TabPage)wb.events.Parent;
                Application.DoEvents();
                ListView list = (ListView)find(wb.events, "ListEvents");
                Assert.Equal("Pump running", Assert.Single(list.Items.Cast<ListViewItem>()).Text);
                list.Items[0].Selected = true;
                List<string> involved = new List<string>();
                List<Exception> errors = whenShown<DeleteWarningDlg>(dlg =>
                {
                    foreach (object o in ((ListBox)find(dlg, "listInvolved")).Items)
                        involved.Add(o.ToString());
                    ((Button)dlg.AcceptButton).PerformClick();
                });
                click(wb.events, "ButEvtDelete");
                Assert.Empty(errors);
                // Both tags that use the event are listed as involved.
                Assert.Equal(2, involved.Count);
                Assert.Empty(wb.reportEvents.evtList);
                Assert.Empty(list.Items);
                reportTag kept = Assert.Single(wb.reportObjects.tagList.Values);
                Assert.Equal(TAGTYPE.IGSSDATA, kept.tagType);
                // The data tag stays but loses its event link, leaving an empty event ID; the info
                // tag and its C3 comment are gone.
                Assert.Equal("", kept.eventID);
                Assert.Null(((Excel.Range)((Excel.Worksheet)book.Worksheets["Sheet1"]).Cells[2, 3]).Comment);
            }
            finally
            {
                wb.Shutdown();
                Utilities.releaseXL(ref app);
            }
        }
    
        [Fact]
        public void ExpressionDialog_KeepsAWrongExpressionOpenAndStoresNothing()
        {
            List<string> messages = new List<string>();
            List<bool> stayedOpen = new List<bool>();
            // Three wrong texts are tried in the same dialog; each OK must show a message and
            // leave it open.
            List<Exception> errors = whenShown<ExpressionEdit>(dlg =>
            {
                find(dlg, "textName").Text = "Wrong";
                // an unbalanced parenthesis, an object the configuration doesn't hold, a trailing operator
                foreach (string text in new[] { "([Tank1_Level@Plant!0!2!3] * 2", "[Nothing@Plant!0!2!3] * 2", "[Tank1_Level@Plant!0!2!3] -" })
                {
                    find(dlg, "textExp").Text = text;
                    // A new watcher per attempt, since each watcher handles only one message box.
                    whenMessage(messages);
                    click(dlg, "butOK");
                    // Open means still visible with no result set by the OK click.
                    stayedOpen.Add(dlg.Visible && dlg.DialogResult == DialogResult.None);
                }
                // Closing without OK is what lets ButExpAdd return with nothing stored.
                dlg.Close();
            });
            showPane(m_wb.expressions);
            click(m_wb.expressions, "ButExpAdd");
            Assert.Empty(errors);
            Assert.Equal(new[] { true, true, true }, stayedOpen.ToArray());
            Assert.Equal(3, messages.Count);
            Assert.Empty(m_wb.reportExpressions.expList);
        }

        [Fact]
        public void PastedCellOfAnotherWorkbooksTag_BecomesAPlainCell()
        {
            Excel.Range b4 = (Excel.Range)m_sheet.Cells[4, 2];
            b4.Value2 = "0";
            // A comment holding a tag ID that no tag of this workbook has, as a cell pasted from
            // another workbook would.
            b4.AddComment("History\n\nID <DAT000000777>");
            List<Exception> errors = whenShown<pasteConflictsDlg>(dlg => click(dlg, "butOK"));
            m_wb.SheetChange(m_sheet, b4);
            Assert.Empty(errors);
            // After the paste dialog the comment is removed and no tag is made.
            Assert.Null(b4.Comment);
            Assert.Empty(m_wb.reportObjects.tagList);
        }

        [Fact]
        public void Version7ConversionDeclined_LeavesTheWorkbookAsItWas()
        {
            string path = Path.Combine(m_rms.data.dir, "V7no" + Guid.NewGuid().ToString("N") + ".xlsx");
            Excel.Application app = new Excel.ApplicationClass();
            Excel.Workbook book = app.Workbooks.Add();
            Excel.Worksheet xml = book.Worksheets.Add(After: book.Worksheets["Sheet1"]);
            xml.Name = "xml";
            Excel.Range marker = (Excel.Range)xml.Cells[3, 1];
            marker.Value2 = "IGSS-xml";
            marker.AddComment("<ext><ObjParameter><Object>Tank1_Level</Object><Area>Plant</Area><CellRef>R1</CellRef></ObjParameter></ext>");
            book.SaveAs(path);
            ThisWorkbook wb = new ThisWorkbook(app, book);
            // Answers No to the conversion question.
            List<Exception> errors = whenShown(f => f.GetType().Name == "MessageBoxForm", f =>
            {
                foreach (Control c in f.Controls)
                    if (c is Button && c.Text.Replace("&", "") == "No")
                        ((Button)c).PerformClick();
            });
            wb.Startup();
            try
            {
                Assert.Empty(errors);
                Assert.Empty(wb.reportObjects.tagList);
                // Declining leaves the xml sheet and its marker cell as they were, and no tags
                // exist.
                Assert.Equal("IGSS-xml", Convert.ToString(((Excel.Range)((Excel.Worksheet)book.Worksheets["xml"]).Cells[3, 1]).Value2));
            }
            finally
            {
                wb.Shutdown();
                Utilities.releaseXL(ref app);
            }
        }
    }
}
