/*
 * Tests the dashboard's online value, note, web browser and audit-trail widgets, the way object
 * names are formatted, and a dashboard saved and reopened with one widget of each kind. Each test
 * adds widgets to the shared DashboardApp fixture through WidgetListTests.insert. It then drives
 * them the way the form would, by invoking their private event handlers, timers and window
 * procedures through reflection, and reads the results back from private fields. The widget types
 * come from the dashboard assembly behind the "dash" extern alias, so they stay apart from
 * same-named types in the referenced IGSS libraries.
 */
extern alias dash;
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Soap;
using System.Windows.Forms;
using IGSS;
using Xunit;

namespace IGSS.Tests.P004
{
    using MainForm = dash::IGSS.MainForm;
    using WidgetBase = dash::DashBoard.WidgetBase;
    using WidgetOnline = dash::DashBoard.WidgetOnline;
    using WidgetNote = dash::DashBoard.WidgetNote;
    using WidgetWebBrowser = dash::DashBoard.WidgetWebBrowser;
    using WidgetAuditTrail = dash::DashBoard.WidgetAuditTrail;
    using WidgetLog = dash::DashBoard.WidgetLog;
    using WidgetListBase = dash::DashBoard.WidgetListBase;

    /// <summary>The online value, note, web browser and audit-trail widgets, and the file that keeps them.</summary>
    public class WidgetTests : IClassFixture<DashboardApp>
    {
        private const BindingFlags priv = WidgetListTests.priv;
        private readonly DashboardApp app;

        public WidgetTests(DashboardApp app)
        {
            this.app = app;
        }

        /// <summary>
        /// Reads a field by name, starting at the object's own type and walking up through its base
        /// types. Reflection does not return private fields declared in a base class when asked on
        /// the derived type, so this walk is what lets the tests reach fields declared in
        /// WidgetBase. Throws MissingFieldException when no type in the chain declares the name.
        /// </summary>
        private static object field(object o, string name)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, priv | BindingFlags.Public);
                if (f != null)
                    return f.GetValue(o);
            }
            throw new MissingFieldException(name);
        }

        /// <summary>
        /// Looks the method up on the type the caller gives rather than on o.GetType(), so handlers
        /// declared in WidgetBase, such as panelMax_Click, are found for any widget. Exceptions
        /// thrown by the method come back wrapped in TargetInvocationException.
        /// </summary>
        private static object call(object o, Type t, string method, params object[] args)
        {
            return t.GetMethod(method, priv).Invoke(o, args);
        }

        /// <summary>
        /// Builds the same payload a drag from the object browser carries: a header holding one
        /// item with the given object number, stored in a DataObject under
        /// ClipFmt_ObjBrowse.FORMAT. It then calls the widget's private DragDrop handler directly,
        /// with zero key state and position and Copy as both the allowed and the chosen effect, so
        /// no real drag-and-drop loop is needed.
        /// </summary>
        private static void dropOnline(WidgetOnline w, int oan)
        {
            OBJBROWSE_DRAGHEAD head = new OBJBROWSE_DRAGHEAD();
            head.items.Add(new OBJBROWSE_DRAGITEM { oan = oan });
            call(w, typeof(WidgetOnline), "WidgetOnline_DragDrop", w,
                new DragEventArgs(new DataObject(ClipFmt_ObjBrowse.FORMAT, head), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
        }

        [Fact]
        public void Online_ShowsTheAlarmColour_BlinkingWithTheNotificationMessage()
        {
            // Tank1_Level in alarm 102 (blinks also when acknowledged, colour 0x000080 then)
            string online = Path.Combine(app.dir, "online.txt");
            // Rewrites the line for object 101 in the fixture's online.txt so that it carries the
            // value 48.69 and the alarm fields. This must happen before the drop, because the
            // value is asserted right after the drop.
            File.WriteAllLines(online, File.ReadAllLines(online).Select(l => l.StartsWith("101|0|") ? "101|0|48.69||102|1|2026-12-01 23:45:00|0xC0" : l));
            WidgetOnline w = WidgetListTests.insert<WidgetOnline>(app, "Online", "butOnlineWidget");
            dropOnline(w, 101);
            Assert.Equal(48.69, (double)((CGetOnlData.ONLINEVAL)field(w, "m_val")).val);

            // notificationWndProc is a static method of IGSS.Program. The static mainForm field is
            // pointed at the fixture's form first, so the call has that form to work with.
            Type program = typeof(MainForm).Assembly.GetType("IGSS.Program");
            program.GetField("mainForm", BindingFlags.Static | BindingFlags.Public).SetValue(null, app.form);
            Func<int, Color> blink = phase =>
            {
                // Sends message 1336 to the window procedure with the blink phase as the last
                // argument, then reads the colour the widget now paints, passing Color.Black as
                // the fallback.
                program.GetMethod("notificationWndProc", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { IntPtr.Zero, 1336u, IntPtr.Zero, (IntPtr)phase });
                return (Color)call(w, typeof(WidgetOnline), "getPartColor", false, true, Color.Black);
            };
            // The test expects the alarm colour on phases 2 and 6 and the plain black passed in on
            // phase 1, so the colour is checked in both halves of the blink.
            Assert.Equal(Color.FromArgb(128, 0, 0).ToArgb(), blink(2).ToArgb());
            Assert.Equal(Color.Black.ToArgb(), blink(1).ToArgb());
            Assert.Equal(Color.FromArgb(128, 0, 0).ToArgb(), blink(6).ToArgb());
        }

        [Fact]
        public void Note_IsKeptOnTheServer_AndReloadedWhenTheServerCopyChanges()
        {
            WidgetNote w = WidgetListTests.insert<WidgetNote>(app, "Note", "butMemoWidget");
            // Naming the file in the ribbon does nothing until Enter is pressed, so the KeyPress
            // handler is called with a carriage return to commit the name.
            app.form.textMemoFile_DontTranslate.Text = "Shift.txt";
            call(w, typeof(WidgetNote), "textMemoFile_KeyPress", null, new KeyPressEventArgs('\r'));
            RichTextBox box = (RichTextBox)field(w, "richTextBox");
            box.Text = "pump 1 checked";
            // the 5 s save timer
            call(w, typeof(WidgetNote), "timerUpdate_Tick", null, EventArgs.Empty);
            // The saved note is expected in the server's genfiles folder, under the same name as
            // the ribbon entry.
            string server = Path.Combine(app.dir, "genfiles", "Shift.txt");
            Assert.Equal("pump 1 checked", File.ReadAllText(server));

            // another station stores a newer copy; the 30 s poll fetches it
            File.WriteAllText(server, "tank drained");
            // The write time is set one minute ahead so that the poll sees the server copy as
            // newer than the one the widget last loaded. Without this the poll could skip a file
            // written within the same second.
            File.SetLastWriteTimeUtc(server, DateTime.UtcNow.AddMinutes(1));
            call(w, typeof(WidgetNote), "timerPollFile_Tick", null, EventArgs.Empty);
            Assert.Equal("tank drained", box.Text);

            // a bare name is the server's <name>.txt: its text is shown, and so is a newer copy
            string rounds = Path.Combine(app.dir, "genfiles", "Rounds.txt");
            File.WriteAllText(rounds, "valve 3 open");
            app.form.textMemoFile_DontTranslate.Text = "Rounds";
            // The bare name has to be committed with Enter as well before the widget looks for
            // Rounds.txt.
            call(w, typeof(WidgetNote), "textMemoFile_KeyPress", null, new KeyPressEventArgs('\r'));
            Assert.Equal("valve 3 open", box.Text);
            File.WriteAllText(rounds, "valve 3 closed");
            File.SetLastWriteTimeUtc(rounds, DateTime.UtcNow.AddMinutes(1));
            call(w, typeof(WidgetNote), "timerPollFile_Tick", null, EventArgs.Empty);
            Assert.Equal("valve 3 closed", box.Text);
        }

        [Fact]
        public void WebBrowser_MaximisedWithAlternateSettings_ShowsTheSecondUrl()
        {
            WidgetWebBrowser w = WidgetListTests.insert<WidgetWebBrowser>(app, "Web", "butWebBrowserWidget");
            // Two local file URLs, so the test does not depend on a network.
            string url1 = "file://" + Path.Combine(app.dir, "one.html"), url2 = "file://" + Path.Combine(app.dir, "two.html");
            app.form.textWebBrowserURL1_DontTranslate.Text = url1;
            // Each URL only takes effect when its text box loses focus, so the LostFocus handlers
            // are called after each value is set.
            call(w, typeof(WidgetWebBrowser), "textWebBrowserURL1_LostFocus", null, EventArgs.Empty);
            app.form.checkWebBrowserAlternate.Checked = true;
            app.form.textWebBrowserURL2_DontTranslate.Text = url2;
            call(w, typeof(WidgetWebBrowser), "textWebBrowserURL2_LostFocus", null, EventArgs.Empty);
            app.form.checkWebBrowserNoScroll2.Checked = true;
            WebBrowser browser = (WebBrowser)field(w, "webBrowser");
            // While the widget is in its normal size it shows the first URL.
            Assert.Equal(url1, field(w, "m_CurrentURL"));
            // The client size is kept so the test can check later that restoring brings the window
            // back to this size.
            Size client = w.ClientSize;
            try
            {

            // Maximising with the alternate settings checked switches to the second URL. It also
            // turns scroll bars off, because checkWebBrowserNoScroll2 is set. A second click
            // restores both the URL and the scroll bars.
            call(w, typeof(WidgetBase), "panelMax_Click", null, EventArgs.Empty);
            Assert.Equal(url2, field(w, "m_CurrentURL"));
            Assert.False(browser.ScrollBarsEnabled);
            call(w, typeof(WidgetBase), "panelMax_Click", null, EventArgs.Empty);
            Assert.Equal(url1, field(w, "m_CurrentURL"));
            Assert.True(browser.ScrollBarsEnabled);
            // restored: the window itself is back at its size, not only the bounds the control reports
            Assert.Equal(client, w.ClientSize);

            // timed refresh: the page is reloaded once its interval (minutes in the ribbon) has passed
            app.form.comboWebBrowserRefresh1.Text = "1";
            FieldInfo last = typeof(WidgetWebBrowser).GetField("m_LastRequest", priv);
            // With a one-minute interval, a last request 30 s ago is not yet due. The timestamp
            // must stay where it was, so it is still more than 20 s old.
            last.SetValue(w, DateTime.Now.AddSeconds(-30));
            w.refreshNowIfNeeded(false);
            Assert.True(DateTime.Now - (DateTime)last.GetValue(w) > TimeSpan.FromSeconds(20));
            // At 61 s the interval has passed, so the widget reloads and stamps m_LastRequest with
            // the current time. That is why the age is now under 5 s.
            last.SetValue(w, DateTime.Now.AddSeconds(-61));
            w.refreshNowIfNeeded(false);
            Assert.True(DateTime.Now - (DateTime)last.GetValue(w) < TimeSpan.FromSeconds(5));
            }
            finally
            {
                // a maximised widget is resized (so changed) by every layout of the form
                if (w.isMaximized())
                    call(w, typeof(WidgetBase), "panelMax_Click", null, EventArgs.Empty);
                // The dashboard is saved in the finally block, after the widget has been restored,
                // so the state left on the shared fixture is the restored one.
                app.click("butSave");
            }
        }

        [IGSS.Tests.P003.AuditDbFact]
        public void AuditTrail_SavedView_ListsItsEntries_ColumnsFollowTheSize()
        {
            // Points the audit-trail settings at the database named in IGSS_AUDIT_DB and switches
            // the audit trail on. Both must be in place before the note is added.
            reg.myWritePrivateProfileString(reg.AUDITTRAIL_CONNECTSTRING_SEC, reg.AUDITTRAIL_CONNECTSTRING_ITEM, Environment.GetEnvironmentVariable("IGSS_AUDIT_DB"), reg.AUDITTRAIL_CONNECTSTRING_DEST);
            reg.myWritePrivateProfileInt(reg.ACTRL_AUDITTRAIL_SEC, reg.ACTRL_AUDITTRAIL_ITEM, 1, reg.ACTRL_AUDITTRAIL_DEST);
            // A GUID in the note text makes it unique, so the row can be picked out among the
            // notes earlier runs left in the database.
            string note = "dashboard note " + Guid.NewGuid().ToString("N");
            Assert.True(AuditTrailDefns.AddAuditTrailNoteExt(AuditTrailDefns.AUDITTRAILSUBTYPE_NOTE.ATS_NOTE_USER, "admin", "Tank1_Level", "Plant", note, ""));
            // a view saved on the server: notes only
            AuditTrailFilter notes = new AuditTrailFilter { m_filterName = "Notes", m_auditType = AuditTrailDefns.AUDITTRAILTYPE.ATT_NOTE };
            // The saved view is a SOAP-serialised AuditTrailFilterList in the genfiles folder,
            // under AuditTrailFilterFile.DEFAULT_FILE. The folder is created first in case it does
            // not exist yet.
            Directory.CreateDirectory(Path.Combine(app.dir, "genfiles"));
            using (Stream s = File.Create(Path.Combine(app.dir, "genfiles", AuditTrailFilterFile.DEFAULT_FILE)))
                new SoapFormatter().Serialize(s, new AuditTrailFilterList { notes });

            WidgetAuditTrail w = WidgetListTests.insert<WidgetAuditTrail>(app, "Audit", "butAuditTrailWidget");
            // Choosing the view in the ribbon is what fills the grid.
            app.form.comboAuditInitialView_DontTranslate.SelectedItem = "Notes";
            DataGridView grid = ((AuditTrailDataGrid)field(w, "auditDataGrid")).dataGridView;
            DataGridViewRow[] rows = grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).ToArray();
            // Column 2 holds the entry type, and every row must be a note because of the filter.
            // Column 12 holds the note text.
            Assert.All(rows, r => Assert.Equal((int)AuditTrailDefns.AUDITTRAILTYPE.ATT_NOTE, Convert.ToInt32(r.Cells[2].Value)));
            Assert.Contains(rows, r => note.Equals(r.Cells[12].Value));

            // the small widget shows date, user and note; maximised, all columns
            Assert.False(grid.Columns[2].Visible);
            call(w, typeof(WidgetBase), "panelMax_Click", null, EventArgs.Empty);
            Assert.True(grid.Columns[2].Visible);
        }

        [Fact]
        public void Dashboard_KeepsEachWidgetsSettings_AndTheSizeFromBeforeMaximising()
        {
            // The online widget is maximised before the dashboard is saved. This checks that the
            // file keeps the size from before maximising and reopens the widget restored.
            WidgetOnline online = WidgetListTests.insert<WidgetOnline>(app, "Kept", "butOnlineWidget");
            dropOnline(online, 101);
            Size before = online.Size;
            call(online, typeof(WidgetBase), "panelMax_Click", null, EventArgs.Empty);
            Assert.True(online.isMaximized());
            app.click("butMemoWidget");
            WidgetNote note = app.container.Controls.OfType<WidgetNote>().Single();
            app.form.textMemoFile_DontTranslate.Text = "Kept.txt";
            call(note, typeof(WidgetNote), "textMemoFile_KeyPress", null, new KeyPressEventArgs('\r'));
            app.click("butWebBrowserWidget");
            app.form.textWebBrowserURL1_DontTranslate.Text = "file:///kept.html";
            call(app.container.Controls.OfType<WidgetWebBrowser>().Single(), typeof(WidgetWebBrowser), "textWebBrowserURL1_LostFocus", null, EventArgs.Empty);
            app.click("butLogWidget");
            WidgetLog log = app.container.Controls.OfType<WidgetLog>().Single();
            WidgetListTests.drop(log, 103, false);
            // Sets a fixed time range on the container and a two-hour offset in the ribbon. The
            // offset is what the reopened log widget must carry in m_timeOfs.
            app.container.refreshTime(new DateTime(2026, 12, 1), new DateTime(2026, 12, 2), true);
            app.form.timeSpanOfs_DontTranslate.Value = TimeSpan.FromHours(-2);
            foreach (string b in new[] { "butAuditTrailWidget", "butRedDataWidget", "butGraphWidget", "butAlarmTrendWidget" })
                app.click(b);
            // The container's Name is the dashboard's stored name and is what doOpenDashboardFile
            // is given to reopen it.
            string kept = app.container.Name;
            app.click("butSave");
            app.click("butClose");
            typeof(MainForm).GetMethod("doOpenDashboardFile", priv).Invoke(app.form, new object[] { kept, false });

            // Type names are sorted, so the check does not depend on the order in which the
            // reopened widgets are added to the container.
            Assert.Equal(new[] { "WidgetAlarmTrends", "WidgetAuditTrail", "WidgetGraph", "WidgetLog", "WidgetNote", "WidgetOnline", "WidgetRedData", "WidgetWebBrowser" },
                app.container.Controls.Cast<Control>().Select(c => c.GetType().Name).OrderBy(n => n).ToArray());
            online = app.container.Controls.OfType<WidgetOnline>().Single();
            Assert.Equal(101, (int)(IGSSOBJOAN)field(online, "m_oan"));
            Assert.False(online.isMaximized());
            Assert.Equal(before, online.Size);
            Assert.Equal("Kept.txt", field(app.container.Controls.OfType<WidgetNote>().Single(), "m_noteFile"));
            Assert.Equal("file:///kept.html", field(app.container.Controls.OfType<WidgetWebBrowser>().Single(), "m_URL1"));
            log = app.container.Controls.OfType<WidgetLog>().Single();
            // m_curElms is keyed by object number. After reopening, it must hold only object 103,
            // the one dropped on the log.
            Assert.Equal(new[] { 103 }, ((System.Collections.IDictionary)field(log, "m_curElms")).Keys.Cast<IGSSOBJOAN>().Select(o => (int)o).ToArray());
            Assert.Equal(TimeSpan.FromHours(-2), field(log, "m_timeOfs"));
        }

        [Fact]
        public void ObjectText_ShowsTheTableIndexOfTableObjectsOnly()
        {
            // The table and the analog element both take the configuration's first area as their
            // parent.
            Element area = app.form.m_conf.Felms.Cast<Element>().First(e => e.type == ETYPE.AREA);
            Table table = new Table { type = ETYPE.TABLE, name = "Batch", aix = area.oan, len = 5 };
            Element analog = new Element { type = ETYPE.ANALOG, name = "Level", aix = area.oan };
            // For a table the formatted text carries the index in brackets after name@area, here
            // [3] with a table length of 5. The analog element is given the same index, but its
            // text has no bracket at all.
            Assert.Contains("Batch@" + area.name + "[3]", WidgetBase.formatObjItem(new dash::IGSS.ELMSELITEM(table, 3, DR.AVG, DATASOURCE.BCL), BROWSEPANE.BCL, app.form.m_conf));
            Assert.DoesNotContain("[", WidgetBase.formatObjItem(new dash::IGSS.ELMSELITEM(analog, 3, DR.AVG, DATASOURCE.BCL), BROWSEPANE.BCL, app.form.m_conf));
        }
    }
}
