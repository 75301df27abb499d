/*
 * Exercises the audit trail library against a live audit database, and also in memory. Each test
 * instance gets its own station name, and every database test writes and filters only entries of
 * that station, so runs sharing one database don't see each other's rows. Grids are hosted in
 * shown forms. Modal dialogs the library opens are answered by UI timers that are armed before the
 * call that opens them. The period, subtype-text and filter-file tests need no database and always
 * run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AuditTrailLib;
using IGSS;
using AuditTrailLib.AuditDataSetTableAdapters;
using Xunit;

namespace IGSS.Tests.P003
{
    /// <summary>
    /// A test that needs the audit database; .ci/run sets IGSS_AUDIT_DB (and IGSS_AUDIT_PROVIDER).
    /// </summary>
    public sealed class AuditDbFactAttribute : FactAttribute
    {
        /// <summary>
        /// Setting Skip in the constructor makes xUnit report the test as skipped instead of
        /// running it, so machines without a configured database skip these tests rather than fail
        /// them.
        /// </summary>
        public AuditDbFactAttribute()
        {
            if (String.IsNullOrEmpty(AuditTrailLibTests.ConnectString))
            {
                Skip = "IGSS_AUDIT_DB is not set: no audit database";
            }
        }
    }

    public class AuditTrailLibTests
    {
        /// <summary>
        /// Read on every access, so the skip check and the tests see the variable as it is at that
        /// moment; it is null when unset.
        /// </summary>
        internal static string ConnectString
        {
            get { return Environment.GetEnvironmentVariable("IGSS_AUDIT_DB"); }
        }

        // Entries of one test carry a station name of their own.
        private readonly string m_station = "P003-" + Guid.NewGuid().ToString("N").Substring(0, 8);

        /// <summary>
        /// The grid is docked in a form that is shown before connecting, so the tests read rows,
        /// the current row and formatted values from a created control.
        /// </summary>
        private static AuditDataGrid openGrid(string connectString)
        {
            Form form = new Form();
            AuditDataGrid grid = new AuditDataGrid();
            grid.Dock = DockStyle.Fill;
            form.Controls.Add(grid);
            form.Show();
            grid.connectToDB(connectString);
            return grid;
        }

        /// <summary>
        /// Fill in and confirm the next dialog of type T that opens.
        /// </summary>
        private static void answerDialog<T>(string textBox, string text, string checkBox) where T : Form
        {
            // A Windows Forms timer ticks on the UI thread and keeps ticking while a modal dialog
            // runs its own message loop, so it can reach the dialog the library opens while the
            // calling test is blocked inside that call.
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                // Polls every 50 ms for the first visible form of type T; until one appears the
                // tick does nothing and the timer keeps running.
                T dlg = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (dlg == null)
                {
                    return;
                }
                // Stopped before filling in, so each armed timer answers exactly one dialog
                // showing; two calls in a row are needed to answer a dialog that stays open after
                // its first OK.
                timer.Stop();
                // Find searches all descendants; indexing [0] throws IndexOutOfRangeException if
                // the dialog has no control of that name.
                dlg.Controls.Find(textBox, true)[0].Text = text;
                // With a null checkBox every check box is left as the dialog set it; otherwise the
                // named one is ticked, never cleared.
                if (checkBox != null)
                {
                    ((CheckBox)dlg.Controls.Find(checkBox, true)[0]).Checked = true;
                }
                ((Button)dlg.Controls.Find("okButton", true)[0]).PerformClick();
            };
            timer.Start();
        }

        /// <summary>
        /// Limits the database tests to rows they wrote: the station is this test's own and the
        /// period runs from one hour before now to one hour after, in UTC. The period fields are
        /// changed between beginUpdate and endUpdate.
        /// </summary>
        private AuditTrailFilter stationFilter()
        {
            AuditTrailFilter filter = new AuditTrailFilter();
            filter.m_stationName = m_station;
            filter.m_auditPeriod.beginUpdate();
            filter.m_auditPeriod.periodType = AuditTrailPeriod.PERIODTYPE.START_AND_END_TIME;
            filter.m_auditPeriod.periodStartUTC = DateTime.UtcNow.AddHours(-1);
            filter.m_auditPeriod.periodEndUTC = DateTime.UtcNow.AddHours(1);
            filter.m_auditPeriod.endUpdate();
            return filter;
        }

        /// <summary>
        /// Sorted so the assertions don't depend on the grid's row order; a cell whose value is not
        /// a string becomes null, which OrderBy puts first.
        /// </summary>
        private static List<string> column(AuditDataGrid grid, AuditDataGrid.COLUMNINDEX index)
        {
            return grid.dataGridView.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[(int)index].Value as string).OrderBy(s => s).ToList();
        }

        [AuditDbFact]
        public void QueryAndAddUserNote_StoresTheDialogTextAndSelectsTheNewNote()
        {
            AuditDataGrid grid = openGrid(ConnectString);
            // Only the station is set, so the filter keeps its default period; the empty grid
            // shows that no entries of this station exist yet.
            AuditTrailFilter filter = new AuditTrailFilter();
            filter.m_stationName = m_station;
            Assert.True(grid.fillUsingFilter(filter, false, "", false));
            Assert.Equal(0, grid.dataGridView.Rows.Count);

            // Armed before queryAndAddUserNote, which opens the note dialog and does not return
            // until its OK is clicked.
            answerDialog<AuditNoteDlg>("noteTextBox", "first line\r\nsecond line", null);
            // The station, user and note title become fields of the entry, while the text typed
            // into the dialog goes into its comments.
            Assert.True(grid.queryAndAddUserNote("", m_station, "ann", "shift note"));

            // The new note is both the only row and the current row, so after the insert the grid
            // holds and selects it.
            DataGridViewRow row = grid.dataGridView.CurrentRow;
            Assert.Equal(1, grid.dataGridView.Rows.Count);
            Assert.Equal("shift note", row.Cells[(int)AuditDataGrid.COLUMNINDEX.NOTE].Value);
            Assert.Equal("first line\r\nsecond line", row.Cells[(int)AuditDataGrid.COLUMNINDEX.COMMENTS].Value);
            // The formatted values show how the grid renders the entry: type and subtype names
            // padded with spaces, and a multi-line comment cut to its first line followed by
            // "...".
            Assert.Equal(" note ", row.Cells[(int)AuditDataGrid.COLUMNINDEX.TYPE].FormattedValue);
            Assert.Equal(" User: ", row.Cells[(int)AuditDataGrid.COLUMNINDEX.SUBTYPE].FormattedValue);
            Assert.Equal("first line...", row.Cells[(int)AuditDataGrid.COLUMNINDEX.COMMENTS].FormattedValue);
        }

        [AuditDbFact]
        public void FillUsingFilter_SelectsByPeriodTypeAndWildcardFields()
        {
            // Entries are written straight to the table through the typed adapter rather than
            // through the grid, so each row has the chosen type, area, object, user and approver.
            AuditDataSet data = new AuditDataSet();
            AuditTrailTableAdapter adapter = new AuditTrailTableAdapter();
            adapter.Connection.ConnectionString = ConnectString;
            object[][] entries =
            {
                // hours back, type, area, object, user, approved by
                new object[] { 0, AuditTrailDefns.AUDITTRAILTYPE.ATT_ALARM, "Tank1", "Valve_A", "ann", "boss" },
                new object[] { 0, AuditTrailDefns.AUDITTRAILTYPE.ATT_OUTPUT, "Tank22", "ValveXA", "bob", null },
                new object[] { 48, AuditTrailDefns.AUDITTRAILTYPE.ATT_ALARM, "Pump", "Valve_A", "ann", "boss" },
            };
            foreach (object[] entry in entries)
            {
                AuditDataSet.AuditTrailRow row = (AuditDataSet.AuditTrailRow)data.AuditTrail.NewRow();
                row.ID = Guid.NewGuid();
                // The first two rows fall a minute before now, inside stationFilter's window; the
                // third lies 48 hours back, outside it, so no case below ever returns "Pump".
                row.EventDate = DateTime.UtcNow.AddMinutes(-1).AddHours(-(int)entry[0]);
                row.EventType = (int)entry[1];
                row.SubType = 1;
                row.StationName = m_station;
                // Area, Object and ApprovedBy are set by column name; a null approver is stored as
                // DBNull.
                row["Area"] = entry[2];
                row["Object"] = entry[3];
                row.UserName = (string)entry[4];
                row["ApprovedBy"] = entry[5] ?? DBNull.Value;
                data.AuditTrail.Rows.Add(row);
            }
            // Update inserts all three new rows and returns how many it wrote.
            Assert.Equal(3, adapter.Update(data.AuditTrail));

            AuditDataGrid grid = openGrid(ConnectString);
            // Each case starts from a fresh station filter, lets the lambda change one or two
            // fields, refills the shared grid and returns the sorted areas joined by commas, or ""
            // when no row matches.
            Func<Action<AuditTrailFilter>, string> areas = delegate (Action<AuditTrailFilter> set)
            {
                AuditTrailFilter filter = stationFilter();
                set(filter);
                Assert.True(grid.fillUsingFilter(filter, false, "", false));
                return String.Join(",", column(grid, AuditDataGrid.COLUMNINDEX.AREA));
            };
            Assert.Equal("Tank1,Tank22", areas(f => { }));
            // Tank22's row is an output entry, so the alarm type keeps only Tank1.
            Assert.Equal("Tank1", areas(f => f.m_auditType = AuditTrailDefns.AUDITTRAILTYPE.ATT_ALARM));
            // "?" stands for exactly one character: "Tank1" matches, while "Tank22" has one
            // character too many.
            Assert.Equal("Tank1", areas(f => f.m_areaName = "Tank?"));
            // Surrounding spaces are ignored and the match ignores case, so " tank* " finds both
            // areas.
            Assert.Equal("Tank1,Tank22", areas(f => f.m_areaName = " tank* "));
            // The underscore is matched literally: "ValveXA" does not match "Valve_A".
            Assert.Equal("Tank1", areas(f => f.m_objectID = "Valve_A"));
            // Both wildcard fields must match: ann with boss passes, while bob has no approver and
            // fails.
            Assert.Equal("Tank1", areas(f => { f.m_userName = "a*"; f.m_approvedBy = "b?ss"; }));
            // The station is matched as a pattern too; a trailing "?" asks for a name one
            // character longer, which no entry has.
            Assert.Equal("", areas(f => f.m_stationName = m_station + "?"));
        }

        [AuditDbFact]
        public void HasDatabaseChanged_SeesANoteOfAnotherViewerUntilTheNextFill()
        {
            // Two grids on the same database act as separate viewers; only the writer adds an
            // entry.
            AuditDataGrid viewer = openGrid(ConnectString);
            AuditDataGrid writer = openGrid(ConnectString);
            AuditTrailFilter filter = stationFilter();
            Assert.True(viewer.fillUsingFilter(filter, false, "", false));
            Assert.False(viewer.hasDatabaseChanged());

            Guid id = Guid.Empty;
            // addUserNote opens no dialog here; the id starts empty and comes back by ref holding
            // the new entry's ID.
            Assert.True(writer.addUserNote(false, m_station, "bob", "note", "text", ref id));
            Assert.NotEqual(Guid.Empty, id);
            // The viewer notices the writer's insert even though its own grid has not been
            // refilled.
            Assert.True(viewer.hasDatabaseChanged());

            filter.m_auditPeriod.calculatePeriod();
            // The third argument names the entry to select: the refill makes the new note the
            // current row and clears the changed state.
            Assert.True(viewer.fillUsingFilter(filter, false, id.ToString(), false));
            Assert.False(viewer.hasDatabaseChanged());
            Assert.Equal(id, viewer.dataGridView.CurrentRow.Cells[(int)AuditDataGrid.COLUMNINDEX.ID_HIDDEN].Value);
        }

        [AuditDbFact]
        public void DatabaseMethods_ReturnFalseWithoutAUsableConnection()
        {
            AuditTrailFilter filter = stationFilter();
            // Starts empty and must stay empty, because neither failing addUserNote may hand back
            // an ID.
            Guid id = Guid.Empty;
            // Without an Initial Catalog the connection string is cleared.
            AuditDataGrid cleared = openGrid("Data Source=127.0.0.1;User ID=igss");
            Assert.False(cleared.fillUsingFilter(filter, false, "", false));
            Assert.False(cleared.addUserNote(false, m_station, "bob", "note", "", ref id));

            // Prefixing the catalog name with "nosuch" names a database that does not exist; this
            // relies on the configured string spelling its catalog as "Initial Catalog=",
            // otherwise Replace leaves it unchanged.
            AuditDataGrid missing = openGrid(ConnectString.Replace("Initial Catalog=", "Initial Catalog=nosuch"));
            Assert.False(missing.fillUsingFilter(filter, false, "", false));
            Assert.False(missing.addUserNote(false, m_station, "bob", "note", "", ref id));
            // With no reachable database, hasDatabaseChanged reports no change instead of
            // throwing.
            Assert.False(missing.hasDatabaseChanged());
            Assert.Equal(Guid.Empty, id);
        }

        [Fact]
        public void CalculatePeriod_GivesLocalBoundsInUtc()
        {
            // showUTC is off, so the WithUTCAdjust getters return local times and the expected
            // bounds are built from DateTime.Now.
            AuditTrailPeriod period = new AuditTrailPeriod();
            DateTime today = DateTime.Now.Date;

            // LAST_MONTH runs from the first of last month to the first of this month, both at
            // local midnight: on any day in May it spans 1 April to 1 May.
            period.periodType = AuditTrailPeriod.PERIODTYPE.LAST_MONTH;
            DateTime thisMonth = new DateTime(today.Year, today.Month, 1);
            Assert.Equal(thisMonth.AddMonths(-1), period.getPeriodStartWithUTCAdjust());
            Assert.Equal(thisMonth, period.getPeriodEndWithUTCAdjust());
            // periodEndUTC stores the same local bound converted to UTC.
            Assert.Equal(thisMonth.ToUniversalTime(), DateTime.SpecifyKind(period.periodEndUTC, DateTimeKind.Utc));

            // THIS_WEEK starts on a Monday at most six days before today, so a Sunday is the sixth
            // day of its week.
            period.periodType = AuditTrailPeriod.PERIODTYPE.THIS_WEEK;
            DateTime monday = period.getPeriodStartWithUTCAdjust();
            Assert.Equal(DayOfWeek.Monday, monday.DayOfWeek);
            Assert.InRange((today - monday).TotalDays, 0, 6);

            // With showUTC on, the adjusted setter and getter take UTC values as they are, so no
            // local offset enters the arithmetic: 06:00 minus a 30-hour span lands at 00:00 on the
            // previous day.
            period.showUTC = true;
            period.beginUpdate();
            period.periodType = AuditTrailPeriod.PERIODTYPE.END_TIME_AND_TIME_SPAN;
            period.periodEndNow = false;
            period.setPeriodEndWithUTCAdjust(new DateTime(2024, 3, 1, 6, 0, 0));
            period.periodTimeSpan = TimeSpan.FromHours(30);
            period.endUpdate();
            Assert.Equal(new DateTime(2024, 2, 29, 0, 0, 0), period.getPeriodStartWithUTCAdjust());
        }

        [Fact]
        public void SubTypeTexts_NameTheMaintenanceJobNotesAndTheMastersRestartAndDesignEntries()
        {
            // Four maintenance job note subtypes and the system RESTART and DESIGN subtypes are
            // each turned into text together with their own main type.
            List<string> texts = new[] { AuditTrailDefns.AUDITTRAILSUBTYPE_NOTE.AUDITTRAILSUBTYPE_JOB_ACK, AuditTrailDefns.AUDITTRAILSUBTYPE_NOTE.AUDITTRAILSUBTYPE_JOB_COMPLETED,
                AuditTrailDefns.AUDITTRAILSUBTYPE_NOTE.AUDITTRAILSUBTYPE_JOB_RESTART, AuditTrailDefns.AUDITTRAILSUBTYPE_NOTE.AUDITTRAILSUBTYPE_JOB_DELETED }
                .Select(t => AuditTrailDefns.GetSubTypeText(AuditTrailDefns.AUDITTRAILTYPE.ATT_NOTE, (int)t))
                .Concat(new[] { AuditTrailDefns.AUDITTRAILSUBTYPE_SYSTEM.RESTART, AuditTrailDefns.AUDITTRAILSUBTYPE_SYSTEM.DESIGN }
                .Select(t => AuditTrailDefns.GetSubTypeText(AuditTrailDefns.AUDITTRAILTYPE.ATT_SYSTEM, (int)t))).ToList();
            // None may be empty, and all six must differ, so no two of these subtypes share a
            // text.
            Assert.DoesNotContain("", texts);
            Assert.Equal(6, texts.Distinct().Count());
        }

        [Fact]
        public void FilterFile_AddsUpdatesDeletesAndKeepsViewsAndDefaultAcrossSaveAndLoad()
        {
            // The file lives in the temp folder under this test's unique station name, so other
            // runs don't share it.
            string path = Path.Combine(Path.GetTempPath(), m_station + "." + AuditTrailFilterFile.DEFAULT_FILE);
            // owner serves only as the name dialog's parent and is never shown.
            Form owner = new Form();
            AuditTrailFilterFile file = new AuditTrailFilterFile(path);
            AuditTrailFilter filter = new AuditTrailFilter();
            // The first view filters alarms over a 90-minute span starting at 07:08:09, so its end
            // comes out at 08:38:09, which is checked after reloading.
            filter.m_auditType = AuditTrailDefns.AUDITTRAILTYPE.ATT_ALARM;
            filter.m_auditPeriod.beginUpdate();
            filter.m_auditPeriod.periodType = AuditTrailPeriod.PERIODTYPE.START_TIME_AND_TIME_SPAN;
            filter.m_auditPeriod.periodStartUTC = new DateTime(2024, 5, 6, 7, 8, 9);
            filter.m_auditPeriod.periodTimeSpan = TimeSpan.FromMinutes(90);
            filter.m_auditPeriod.endUpdate();
            // a view needs a name: the dialog stays open after OK on a blank one
            answerDialog<AuditFilterNameDlg>("nameTextBox", " ", null);
            // Together with the blank answer above, this leaves the view named Alarms and marked
            // as the default.
            answerDialog<AuditFilterNameDlg>("nameTextBox", "Alarms", "defaultCheckBox");
            Assert.True(file.queryNameAndSaveAsNewFilter(owner, "", filter));
            // The same filter object is saved again as a second view, Tanks, with no type
            // restriction; from then on its changes reach a view only through updateFilter.
            filter.m_auditType = AuditTrailDefns.AUDITTRAILTYPE.ATT_UNDEFINED;
            answerDialog<AuditFilterNameDlg>("nameTextBox", "Tanks", null);
            Assert.True(file.queryNameAndSaveAsNewFilter(owner, "", filter));
            filter.m_areaName = "Tank*";
            // updateFilter stores the area pattern into the Tanks view, the name the filter was
            // last saved under.
            Assert.True(file.updateFilter(filter));
            Assert.True(file.saveToFile());

            // A second instance on the same path reads back what saveToFile wrote.
            AuditTrailFilterFile loaded = new AuditTrailFilterFile(path);
            Assert.True(loaded.loadFromFile());
            // The file is deleted right after loading and before any assertion can fail, so it is
            // never left behind.
            File.Delete(path);
            Assert.True(loaded.isEqual(file));
            Assert.Equal("Alarms", loaded.getDefaultFilter().m_filterName);
            Assert.Equal(AuditTrailDefns.AUDITTRAILTYPE.ATT_ALARM, loaded.getDefaultFilter().m_auditType);
            Assert.Equal(new DateTime(2024, 5, 6, 8, 38, 9), loaded.getDefaultFilter().m_auditPeriod.periodEndUTC);
            // Lookup by name ignores case: "tanks" finds the Tanks view.
            Assert.Equal("Tank*", loaded.getFilterByName("tanks").m_areaName);

            // Only one view is the default at a time: making Tanks the default clears the flag on
            // Alarms.
            Assert.True(loaded.setDefaultFilter(loaded.getFilterByName("Tanks")));
            Assert.False(loaded.getFilterByName("Alarms").m_isDefault);
            // Deleting the default view leaves the file with no default rather than promoting
            // another view.
            Assert.True(loaded.deleteFilter(loaded.getFilterByName("Tanks")));
            Assert.Null(loaded.getDefaultFilter());
            // With the Tanks view gone, updateFilter finds no view for the filter's name and
            // returns false.
            Assert.False(loaded.updateFilter(filter));
        }
    }
}
