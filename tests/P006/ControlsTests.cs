/*
 * Exercises controls from IGSSControls against the data folder the DataFolder fixture provides.
 * The tests cover the logging-levels dialog and its grid, the comms packet manager, the
 * applications-status and event-log lists, licence option files, the MRU list, the dashboard list,
 * audit filter files and the audit grid, culture switching and the object browser. Controls are
 * built in code, often hosted in a shown Form, and their inner ListView, TextBox or grid is found
 * with find. Tests that change shared state restore it in finally blocks, so later tests see the
 * folder and registers as they were.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using IGSS.SuperGrid.Cells.Real;
using IGSS.Tests.P011;
using Xunit;

namespace IGSS.Tests.P006
{
    /// <summary>The controls of IGSSControls, run against a copy of the stand-in's sample folder.</summary>
    public class ControlsTests : IClassFixture<DataFolder>
    {
        private readonly DataFolder m_data;

        public ControlsTests(DataFolder data)
        {
            m_data = data;
            // xUnit creates a new instance for every test, so IGSS_DATA is pointed at the
            // fixture's folder before each one.
            Environment.SetEnvironmentVariable("IGSS_DATA", data.dir);
        }

        /// <summary>
        /// Searches depth-first in child order and returns the first control of type T. A direct
        /// child is checked before its own children are searched. Returns null when nothing
        /// matches, which one test relies on to show the editor has gone.
        /// </summary>
        private static T find<T>(Control parent) where T : Control
        {
            foreach (Control c in parent.Controls)
            {
                T found = (c as T) ?? find<T>(c);
                if (found != null)
                    return found;
            }
            return null;
        }

        private static int rowOf(LogLevelControl c, FACILITY facility)
        {
            for (int row = 0; row < c.grid.RowsCount; row++)
            {
                // Rows whose column-1 cell is missing or has no FacilityInfoItem tag are skipped.
                // Returns -1 when no row holds the facility, which the GLOBAL_LIMIT check uses.
                FacilityInfoItem item = c.grid[row, 1] == null ? null : c.grid[row, 1].Tag as FacilityInfoItem;
                if (item != null && item.facility == facility)
                    return row;
            }
            return -1;
        }

        /// <summary>
        /// The logging-levels dialog as the master opens it (all sections); act runs in it while it
        /// shows, then the named button closes it. Returns what editLogLevels returns.
        /// </summary>
        private bool editInDialog(Action<LogLevelForm, LogLevelControl> act, string closeButton)
        {
            // The dialog is opened as IGSSMaster opens it, with all four sections on and facility
            // 0. editLogLevels shows it modally, so the test code has to run from the Shown
            // handler.
            using (LogLevelForm form = new LogLevelForm(m_data.com, m_data.dbg, "IGSSMaster"))
            {
                System.Reflection.BindingFlags flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
                form.Shown += delegate
                {
                    // The close button is clicked in finally, so the modal dialog is always closed
                    // and editLogLevels returns even when act throws.
                    try { act(form, (LogLevelControl)typeof(LogLevelForm).GetField("logLevelControl", flags).GetValue(form)); }
                    finally { ((Button)typeof(LogLevelForm).GetField(closeButton, flags).GetValue(form)).PerformClick(); }
                };
                return form.editLogLevels(true, true, true, true, (FACILITY)0);
            }
        }

        [Fact]
        public void LogLevels_ShowsStoredLevelsAndSavesTheEditedOnes()
        {
            // Stores level 3 for DC before the dialog opens, so the grid's first value comes from
            // the stored setting. The set-all button then raises every facility to 10, including
            // GLOBAL_LIMIT, and OK saves it.
            dbglog.setFacilityLogLevel(FACILITY.DC, 3);
            object shown = null;
            bool globalLimit = false;
            Assert.True(editInDialog((form, c) =>
            {
                shown = c.grid[rowOf(c, FACILITY.DC), 1].Value;
                globalLimit = rowOf(c, FACILITY.GLOBAL_LIMIT) >= 0;
                ((Button)typeof(LogLevelForm).GetField("setAllButton", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(form)).PerformClick();
            }, "OKButton"));
            Assert.Equal(3, shown);
            Assert.True(globalLimit);
            Assert.Equal(10, dbglog.getFacilityLogLevel(FACILITY.DC));
            Assert.Equal(10, dbglog.getFacilityLogLevel(FACILITY.GLOBAL_LIMIT));
        }

        [Fact]
        public void LogLevelGrid_EditConvertsTextToTheCellTypeAndKeepsTheValueOnBadText()
        {
            object afterBadText = null;
            TextBox editorLeft = null;
            Assert.True(editInDialog((form, c) =>
            {
                int row = rowOf(c, FACILITY.MASTER);
                // The first edit sets 7. The second edit types text that cannot become a number,
                // so the cell keeps 7 and the editor TextBox is still removed from the grid.
                c.grid.BeginEdit(row, 1);
                find<TextBox>(c.grid).Text = "7";
                c.grid.EndEdit(true);
                c.grid.BeginEdit(row, 1);
                find<TextBox>(c.grid).Text = "seven";
                c.grid.EndEdit(true);
                afterBadText = c.grid[row, 1].Value;
                editorLeft = find<TextBox>(c.grid);
            }, "OKButton"));
            Assert.Equal(7, afterBadText);
            Assert.Null(editorLeft);
            Assert.Equal(7, dbglog.getFacilityLogLevel(FACILITY.MASTER));
        }

        [Fact]
        public void CommsAnalyzer_CapturesTheDriverPacketsAndPauseDropsThem()
        {
            CommsPacketMgr mgr = new CommsPacketMgr();
            // The manager must be connected before Start. Start(false) returns false when
            // capturing cannot begin.
            mgr.Connect();
            Assert.True(mgr.Connected);
            Assert.True(mgr.Start(false));
            mgr.Pause();
            Assert.False(mgr.FetchAndProcessNextMessage());      // paused: fetched and dropped
            mgr.Start(false);
            // Drains every queued message. The loop below then pumps the UI for at most about one
            // second (100 × 10 ms) until at least two packets reach the list.
            while (mgr.FetchAndProcessNextMessage()) { }
            for (int i = 0; i < 100 && mgr.Packets.PacketList.Count < 2; i++)
            {
                Application.DoEvents();      // the list takes the queued packets on its timer
                System.Threading.Thread.Sleep(10);
            }

            CommsPacket[] packets = mgr.Packets.PacketList.ToArray();
            // The two packets are expected in order: outbound data first, then a system packet,
            // whose UTC timestamp is also checked.
            Assert.Equal(new[] { CommsPacket.PacketCategory.DataOutbound, CommsPacket.PacketCategory.System },
                packets.Select(p => p.Category).ToArray());
            Assert.Equal(new DateTime(2026, 12, 1, 8, 1, 0), packets[1].TimeStampUTC);
            mgr.Disconnect();
        }

        [Fact]
        public void CommsAnalyzer_RefusesToStartInSimulatedMode()
        {
            string system = Path.Combine(m_data.dir, "system.txt");
            string saved = File.ReadAllText(system);
            try
            {
                // Switches the data folder's system.txt to simulated mode. The saved text is
                // written back in finally, so later tests see it unchanged.
                File.WriteAllText(system, saved.Replace("simulated=0", "simulated=1"));
                CommsPacketMgr mgr = new CommsPacketMgr();
                mgr.Connect();
                Assert.False(mgr.Start(false));
                Assert.False(mgr.Started);
                mgr.Disconnect();
            }
            finally
            {
                File.WriteAllText(system, saved);
            }
        }

        [Fact]
        public void ApplicationsStatus_ListsTheLoadedApplicationsWithTheirProcess()
        {
            // Marks Dashboard as loaded and running from this process. The control should then
            // list it with this process's id, and with memory in KB in column 5.
            comCB.SetAppStatusLoaded(IGSSAPPID.DASHBOARD, DRVID.DEFAULT, APPSTATE.RUNNING);
            try
            {
                ApplicationsStatusControl c = new ApplicationsStatusControl();
                c.initializeControl(m_data.com);
                ListView list = find<ListView>(c);
                Assert.Equal(2, list.VirtualListSize);     // the "Applications" header and Dashboard
                ListViewItem item = list.Items[1];
                Assert.Equal(sharedMem.getApplicationLongName(IGSSAPPID.DASHBOARD), item.SubItems[0].Text);
                Assert.Equal(System.Diagnostics.Process.GetCurrentProcess().Id.ToString(), item.SubItems[3].Text);
                Assert.EndsWith(" KB", item.SubItems[5].Text);

                // an application that ends unloads itself: its row goes with its process
                comCB.SetAppStatusLoaded(IGSSAPPID.DASHBOARD, DRVID.DEFAULT, APPSTATE.CLEAR);
                // After the status is cleared, updateNow empties the list completely, header row
                // included.
                c.updateNow();
                Assert.Equal(0, list.VirtualListSize);
            }
            finally
            {
                comCB.SetAppStatusLoaded(IGSSAPPID.DASHBOARD, DRVID.DEFAULT, APPSTATE.CLEAR);
                // The pid left in the shared status slot is reset as well, so later tests do not
                // see this process as Dashboard.
                m_data.com.appStatus[(int)IGSSAPPID.DASHBOARD].pid = 0;
            }
        }

        [Fact]
        public void LicenseManager_TellsTheInstalledOptionFileByItsContent()
        {
            string work = optCB.getIGSSWORK();
            // OPTIONS.TXT starts with the same content as the demo file, so the demo licence
            // counts as installed.
            File.WriteAllText(Path.Combine(work, "OPTIONS.DEMO"), "9.0.0\r\ndemo\r\n");
            File.WriteAllText(Path.Combine(work, "OPTIONS.P50"), "9.0.0\r\nfree 50\r\n");
            File.WriteAllText(Path.Combine(work, "OPTIONS.TXT"), "9.0.0\r\ndemo\r\n");
            try
            {
                LicenseManager lm = new LicenseManager();
                Assert.True(lm.isDemoLicenseCurrentlyInstalled(false));
                Assert.False(lm.isFree50LicenseCurrentlyInstalled(false));

                // Copying the free-50 file over OPTIONS.TXT changes the installed licence. The
                // demo check without a re-read still returns true, while the checks that pass true
                // see the new content.
                File.Copy(lm.getFree50OptionsPath(), lm.getOptionsTxtPath(), true);
                Assert.True(lm.isDemoLicenseCurrentlyInstalled(false));    // cached until re-read
                Assert.True(lm.isFree50LicenseCurrentlyInstalled(true));
                Assert.True(lm.installThisLicense(lm.getFree50OptionsPath()));   // already installed
                // After the re-read, the demo file no longer matches the installed one.
                Assert.False(lm.isThisLicenseCurrentlyInstalled(lm.getDemoOptionsPath(), true));
            }
            finally
            {
                foreach (string f in new[] { "OPTIONS.DEMO", "OPTIONS.P50", "OPTIONS.TXT" })
                    File.Delete(Path.Combine(work, f));
            }
        }

        [Fact]
        public void MRUList_KeepsTheNewestFirstUpToItsSizeInTheSettings()
        {
            // A list of size 2 stored under the machine settings.
            MRUList mru = new MRUList("P006MRU", 2, reg.REGDEST.REG_MACHINE);
            mru.addItem("a.elm", "A");
            mru.addItem("b.elm", "B");
            // Adding "A.ELM" replaces the entry for "a.elm" even though the case differs, and
            // moves it to the front with the new tag. Adding c then pushes b out, because only two
            // entries fit. The stored order is therefore c.elm, A.ELM.
            mru.addItem("A.ELM", "A2");
            mru.addItem("c.elm", "C");
            mru.writeList();

            MRUList again = new MRUList("P006MRU", 2, reg.REGDEST.REG_MACHINE);
            again.readList();
            Assert.Equal(new[] { "c.elm", "A.ELM" }, again.itemList.Select(i => i.File).ToArray());
            // With true, the lower-case name finds the A2 tag. With false, no item is returned for
            // the same name.
            Assert.Equal("A2", again.getTagFromFile("a.elm", true));
            Assert.Null(again.getItemFromFile("a.elm", false));
        }

        [Fact]
        public void DashboardList_ShowsTheStoredDashboards()
        {
            string file = Path.Combine(m_data.dir, "Boiler room.DASH");
            File.WriteAllText(file, "<dashboard/>");
            // Saving through the gen-file data source is what puts the file where the dashboard
            // list reads from. The source is disposed straight after.
            using (CGetGenFileData gen = m_data.conf.getGenFileDataSource())
                gen.saveGenFile(file);

            using (CtrlDashboardUI c = new CtrlDashboardUI())
            {
                c.init(true);
                Assert.True(c.populateList());
                ListView list = find<ListView>(c);
                // The list shows the stored name without its .DASH extension.
                Assert.Contains("Boiler room", list.Items.Cast<ListViewItem>().Select(i => i.Text));
            }
        }

        [Fact]
        public void AuditFilterFile_IsFetchedFromAndStoredOnTheDataServer()
        {
            string path = Path.Combine(Path.Combine(m_data.dir, "tmp"), "P006.FILTERS");
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            AuditTrailFilterFile file = new AuditTrailFilterFile(path);
            int result;
            // Before anything is sent, fetching fails and reports FILE_NOT_ON_SERVER through
            // result.
            Assert.False(file.getFilterFileFromDataServer(m_data.conf, m_data.dbg, out result));
            Assert.Equal(AuditTrailFilterFile.FILE_NOT_ON_SERVER, result);

            Assert.True(file.saveToFile());
            Assert.True(file.sendFilterFileToDataServer(m_data.conf, m_data.dbg));
            // The local copy is deleted, so the fetch that follows has to recreate it from the
            // server before loadFromFile can succeed.
            File.Delete(path);

            Assert.True(file.getFilterFileFromDataServer(m_data.conf, m_data.dbg, out result));
            Assert.True(new AuditTrailFilterFile(path).loadFromFile());
        }

        [P003.AuditDbFact]
        public void AuditGrid_ShowsTheUserNoteOfThePeriodAndSeesTheChangeMark()
        {
            string db = Environment.GetEnvironmentVariable("IGSS_AUDIT_DB");
            AuditTrailDataGrid viewer = new AuditTrailDataGrid();
            Form form = new Form();
            viewer.Dock = DockStyle.Fill;
            form.Controls.Add(viewer);
            // The viewer is shown in a form, and a separate writer grid adds the note. This way
            // the viewer only learns of the new row through the database.
            form.Show();
            viewer.connectToDB(db);
            AuditTrailDataGrid writer = new AuditTrailDataGrid();
            writer.connectToDB(db);
            string station = "P006-" + Guid.NewGuid().ToString("N").Substring(0, 8);
            string err = "";
            AuditTrailFilter before = new AuditTrailFilter();
            // The first fill with an empty filter sets the viewer's baseline. hasDatabaseChanged
            // compares against it after the note is written.
            Assert.True(viewer.fillUsingFilter(before, false, "", false, ref err), err);

            Guid id = Guid.Empty;
            Assert.True(writer.addUserNote(false, station, "ann", "Tank 1", "Checked\r\nall fine", ref id));
            Assert.True(viewer.hasDatabaseChanged());

            AuditTrailFilter filter = new AuditTrailFilter();
            // Replaces two characters of the unique station name with a wildcard. For example,
            // "P006-1a2b3c4d" becomes "P006-1*b3c4d", which should still match only this test's
            // row.
            filter.m_stationName = station.Substring(0, 6) + "*" + station.Substring(8);
            Assert.True(viewer.fillUsingFilter(filter, false, id.ToString(), false, ref err), err);
            DataGridViewRow[] rows = viewer.getDataGridView().Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).ToArray();
            Assert.Single(rows);
            Assert.Equal(id, rows[0].Cells[(int)AuditTrailDataGrid.COLUMNINDEX.ID_HIDDEN].Value);
            Assert.Equal((int)AuditTrailDefns.AUDITTRAILTYPE.ATT_NOTE, rows[0].Cells[(int)AuditTrailDataGrid.COLUMNINDEX.TYPE].Value);
            form.Close();
        }

        [Fact]
        public void CultureSwitch_FollowsTheLanguageSettingOnTheBroadcastOnly()
        {
            System.Globalization.CultureInfo saved = CultureManager.ApplicationUICulture;
            string savedLang = Lang.GetCurrentLanguage3LetterCode();
            using (AutoSwitchCulture sw = new AutoSwitchCulture())
            {
                try
                {
                    sw.Initialize();
                    Lang.changeLanguage("DEU");
                    // The registered window message is sent twice. With 2 in wParam the culture
                    // does not change. With 1, the culture follows the language set through
                    // changeLanguage, here "DEU" giving "de".
                    int msg = (int)Win32.RegisterWindowMessage("IX32_V9_GssBroardCastMsg");
                    Message other = Message.Create(IntPtr.Zero, msg, new IntPtr(2), IntPtr.Zero);
                    sw.PreFilterMessage(ref other);
                    Assert.NotEqual("de", CultureManager.ApplicationUICulture.Name);
                    Message broadcast = Message.Create(IntPtr.Zero, msg, new IntPtr(1), IntPtr.Zero);
                    sw.PreFilterMessage(ref broadcast);
                    Assert.Equal("de", CultureManager.ApplicationUICulture.Name);
                }
                finally
                {
                    // The language and UI culture are restored in finally, so later tests run in
                    // the culture they started with.
                    Lang.changeLanguage(savedLang);
                    CultureManager.ApplicationUICulture = saved;
                }
            }
        }

        [Fact]
        public void EventLog_ShowsTheEventsTheProgramsLogged()
        {
            // The format argument is filled into the text, so the list is expected to show "Tank
            // level high: 91.5" next to the warning severity name.
            m_data.dbg.logEvent(SEVERITY.WARNING, 1, "Tank level high: {0}", 91.5);
            EventLogControl c = new EventLogControl();
            Form form = new Form();
            c.Dock = DockStyle.Fill;
            form.Controls.Add(c);
            form.Show();
            c.initializeControl(m_data.com);
            c.updateNow();
            ListView list = find<ListView>(c);
            // Each virtual row's subitems are joined with "|", so one string per row can be
            // searched for both the text and the severity.
            string[] texts = Enumerable.Range(0, list.VirtualListSize)
                .Select(i => string.Join("|", list.Items[i].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(x => x.Text))).ToArray();
            Assert.Contains(texts, t => t.Contains("Tank level high: 91.5") && t.Contains(dbglog.getSeverityName(SEVERITY.WARNING)));
            form.Close();
        }

        [Fact]
        public void EventLog_KeepsTheSpaceTypedIntoTheFilePath()
        {
            EventLogControl c = new EventLogControl();
            Form form = new Form();
            form.Controls.Add(c);
            form.Show();
            c.initializeControl(m_data.com);
            System.Reflection.BindingFlags flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
            ((RadioButton)typeof(EventLogControl).GetField("radioFile", flags).GetValue(c)).Checked = true;
            TextBox textFile = (TextBox)typeof(EventLogControl).GetField("textFile", flags).GetValue(c);
            // The path ends in a space, and the second assignment appends to it. The test checks
            // that the text box keeps that space.
            string typed = Path.Combine(m_data.dir, "old ");
            textFile.Text = typed;
            textFile.Text += "events.log";
            Assert.Equal(typed + "events.log", textFile.Text);
            form.Close();
        }

        [Fact]
        public void ObjectBrowser_ListsTheAtomsOfTheConfiguredObjects()
        {
            CtrlObjectBrowser c = new CtrlObjectBrowser();
            c.initialize(m_data.conf, m_data.dbg, BROWSEPANE.ONLINE);
            ListView list = find<ListView>(c);
            Assert.True(list.VirtualListSize > 0);
            // The browser is filled at initialize, with no further call. "Batch_Id" is expected as
            // the first entry.
            Assert.Equal("Batch_Id", list.Items[0].Text);
        }

        [Fact]
        public void ObjectBrowser_SortsByTheClickedColumnWithoutTheAtomColumn()
        {
            CtrlObjectBrowser c = new CtrlObjectBrowser();
            c.initialize(m_data.conf, m_data.dbg, BROWSEPANE.ONLINE);
            System.Reflection.BindingFlags flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
            ((CheckBox)typeof(CtrlObjectBrowser).GetField("checkSelAtom", flags).GetValue(c)).Checked = false;
            ListView list = find<ListView>(c);
            Assert.Equal(4, list.Columns.Count);
            // OnColumnClick is protected, so it is invoked through reflection to sort by column 2.
            // The test then checks that column 2 reads in ascending order under the default string
            // comparison.
            typeof(ListView).GetMethod("OnColumnClick", flags).Invoke(list, new object[] { new ColumnClickEventArgs(2) });
            string[] areas = Enumerable.Range(0, list.VirtualListSize).Select(i => list.Items[i].SubItems[2].Text).ToArray();
            Assert.Equal(areas.OrderBy(a => a).ToArray(), areas);
        }
    }
}
