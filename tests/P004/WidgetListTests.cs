/*
 * Checks the log and reduced-data list widgets against the sample's day of 2026-12-01. insert
 * builds a new dashboard holding one widget, drop feeds it an object as the object browser's drag
 * would, and column reads the virtual list row by row through the widget's own getColText. Between
 * refreshTime calls the tests count and compare rows, so the lists must stay right across
 * overlapping and disjoint periods, a time offset, a hidden column and print paging.
 */
extern alias dash;
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using IGSS;
using Xunit;

namespace IGSS.Tests.P004
{
    using WidgetLog = dash::DashBoard.WidgetLog;
    using WidgetRedData = dash::DashBoard.WidgetRedData;
    using WidgetListBase = dash::DashBoard.WidgetListBase;

    /// <summary>The data lists (log and reduced data): objects, columns, sort, time offset, print paging.</summary>
    public class WidgetListTests : IClassFixture<DashboardApp>
    {
        /// <summary>
        /// internal so other classes in the test assembly can pass the same flags to reflection.
        /// </summary>
        internal const BindingFlags priv = BindingFlags.Instance | BindingFlags.NonPublic;
        /// <summary>
        /// The sample's day: the tests find 96 log values on it and none on the day after.
        /// </summary>
        private static readonly DateTime day = new DateTime(2026, 12, 1);
        private readonly DashboardApp app;

        public WidgetListTests(DashboardApp app)
        {
            this.app = app;
        }

        /// <summary>
        /// A new dashboard in design mode holding one widget of type T, inserted from the ribbon. Its
        /// name is made unique: the dashboards' temp folder is shared by all programs on the machine.
        /// </summary>
        internal static T insert<T>(DashboardApp app, string name, string button) where T : Control
        {
            // Saves whatever the previous test left open before the new dashboard replaces it.
            app.click("butSave");
            // Adds eight hex digits of a new GUID, e.g. LogBrowse3f2a9c01.
            name += Guid.NewGuid().ToString("N").Substring(0, 8);
            // Queued before the click because that click opens the FileName dialog modally.
            DashboardApp.answer<dash::IGSS.FileName>(d => { d.fileName = name; return DialogResult.OK; });
            app.click("buttonAddDash");
            app.click(button);
            // Single throws unless exactly one T sits in the new container.
            return app.container.Controls.OfType<T>().Single();
        }

        internal static void drop(WidgetListBase w, int oan, bool history)
        {
            OBJBROWSE_DRAGHEAD head = new OBJBROWSE_DRAGHEAD();
            // One dragged item; history sets redEnabled, which the reduced-data test uses to read
            // hour values.
            head.items.Add(new OBJBROWSE_DRAGITEM { oan = oan, itableIx = 0, redEnabled = history });
            // The private DragDrop handler is called directly, with a DataObject in the browser's
            // clipboard format, in place of a mouse drop.
            typeof(WidgetListBase).GetMethod("WidgetListBase_DragDrop", priv).Invoke(w, new object[] { w,
                new DragEventArgs(new DataObject(ClipFmt_ObjBrowse.FORMAT, head), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy) });
        }

        internal static string[] column(WidgetListBase w, int col)
        {
            ListView l = (ListView)typeof(WidgetListBase).GetField("listView", priv).GetValue(w);
            // One row per entry of VirtualListSize; each text comes from getColText looked up on
            // the runtime type, as the list would show it.
            return Enumerable.Range(0, l.VirtualListSize).Select(r => (string)w.GetType().GetMethod("getColText", priv).Invoke(w, new object[] { r, col })).ToArray();
        }

        private static int headerIndex(WidgetListBase w, string head)
        {
            ListView l = (ListView)typeof(WidgetListBase).GetField("listView", priv).GetValue(w);
            // First matching caption; First throws when no column has it. Index is the position in
            // the ListView, which shifts when a column is hidden.
            return l.Columns.Cast<ColumnHeader>().First(c => c.Text == head).Index;
        }

        [Fact]
        public void LogList_ObjectFromTheBrowser_ListsItsValues()
        {
            WidgetLog w = insert<WidgetLog>(app, "LogBrowse", "butLogWidget");
            // the object browser's log page: Tank1_Level, atom 0 (the sample logs it there)
            DashboardApp.answer<ObjBrowseDlg>(d =>
            {
                // Uses the shared helper, since DashboardTests.find is private.
                ListView l = DashboardTestsFind.find<ListView>(d);
                // The row whose name is Tank1_Level and whose third column is the text for analog
                // atom 0.
                int ix = Enumerable.Range(0, l.VirtualListSize).First(i => l.Items[i].Text == "Tank1_Level"
                    && l.Items[i].SubItems[2].Text == EnumTexts.atomText(ETYPE.ANALOG, 0));
                l.SelectedIndices.Add(ix);
                // Pressing the dialog's accept button runs its selection logic; the returned OK
                // closes it as well.
                d.AcceptButton.PerformClick();
                return DialogResult.OK;
            });
            app.click("ButAddObj");
            // the afternoon first, then the whole day: the cache gets the morning, and 12:00 is listed once
            app.container.refreshTime(day.AddHours(12), day.AddDays(1), true);
            app.container.refreshTime(day, day.AddDays(1), true);
            string[] values = column(w, headerIndex(w, "Value"));
            // 96 rows: one value every 15 minutes for 24 hours, i.e. 24 x 4.
            Assert.Equal(96, values.Length);
            // logvalues.txt: 50.0 at 00:00, 51.31 at 00:15, with the 2 decimals of objects.txt
            Assert.Equal(new[] { "50.00", "51.31" }, values.Take(2).ToArray());
            // the early morning, then a jump past its end to the evening: only the evening's 24 values
            app.container.refreshTime(day, day.AddHours(6), true);
            app.container.refreshTime(day.AddHours(18), day.AddDays(1), true);
            // From 18:00 to midnight at four values an hour gives 6 x 4 = 24.
            Assert.Equal(24, column(w, 0).Length);
        }

        [Fact]
        public void RedDataList_DroppedObject_ShowsItsHourValues()
        {
            WidgetRedData w = insert<WidgetRedData>(app, "RedDrop", "butRedDataWidget");
            drop(w, 101, true);
            app.container.refreshTime(day.AddHours(12), day.AddDays(1), true);
            app.container.refreshTime(day, day.AddDays(1), true);
            // a dropped history object is read from the hour values, with its first logged reduction (average)
            int expected = File.ReadAllLines(Path.Combine(app.dir, "hour.txt")).Count(l => l.StartsWith("2026-12-01") && l.Contains("|101|0|2|"));
            Assert.True(expected > 0);
            // Every row's Source is the hour-values text, one row per counted line.
            Assert.Equal(Enumerable.Repeat(CtrlObjectBrowser.getDataSrcString(DATASOURCE.HDM_HOUR), expected), column(w, headerIndex(w, "Source")));
            Assert.All(column(w, headerIndex(w, "Reduction")), t => Assert.Equal(EnumTexts.reductionText(DR.AVG), t));
            // the evening, then a jump back before its start to the early morning: only the morning's hours
            app.container.refreshTime(day.AddHours(18), day.AddDays(1), true);
            app.container.refreshTime(day, day.AddHours(6), true);
            // One hour value for each hour from 00:00 to 06:00, six in all.
            Assert.Equal(6, column(w, 0).Length);
        }

        [Fact]
        public void Sort_WithAHiddenColumn_SortsTheClickedOne()
        {
            WidgetLog w = insert<WidgetLog>(app, "Sorted", "butLogWidget");
            drop(w, 101, false);
            app.container.refreshTime(day, day.AddDays(1), true);
            // hide the first column (Area) through the ribbon, then click the Value header
            ItemContainer ic = (ItemContainer)app.form.ribbonDataListColumns.Items["itemContainerCol0"];
            ((CheckBoxItem)ic.SubItems["checkCol1_DontTranslate"]).Checked = false;
            // Column 1 (Area) was hidden just above, so the Value header's index is looked up
            // afterwards.
            int valueCol = headerIndex(w, "Value");
            // The private ColumnClick handler is invoked with the shifted index; one click must
            // sort that column descending.
            typeof(WidgetListBase).GetMethod("listView1_ColumnClick", priv).Invoke(w, new object[] { null, new ColumnClickEventArgs(valueCol) });
            double[] values = column(w, valueCol).Select(double.Parse).ToArray();
            // Comparing with a copy sorted descending checks the order without knowing the values.
            Assert.Equal(values.OrderByDescending(v => v).ToArray(), values);
        }

        [Fact]
        public void TimeOffset_ShiftsTheQueriedPeriod()
        {
            WidgetLog w = insert<WidgetLog>(app, "Offset", "butLogWidget");
            drop(w, 101, false);
            app.container.refreshTime(day.AddDays(1), day.AddDays(2), true);
            // The sample holds no values on 2026-12-02.
            Assert.Empty(column(w, 0));
            // A negative offset of one day moves the query from Dec 2 back to Dec 1, the sample's
            // day.
            app.form.timeSpanOfs_DontTranslate.Value = TimeSpan.FromDays(-1);
            app.container.refreshTime(day.AddDays(1), day.AddDays(2), true);
            Assert.Equal(96, column(w, 0).Length);
        }

        [Fact]
        public void PrintPaging_PrintsThePagesItCounted()
        {
            WidgetLog w = insert<WidgetLog>(app, "Printed", "butLogWidget");
            drop(w, 101, false);
            app.container.refreshTime(day, day.AddDays(1), true);
            using (Bitmap b = new Bitmap(850, 1100))
            using (Graphics g = Graphics.FromImage(b))
            {
                // An 850 x 1100 page whose printable area is 650 x 900 at 100,100.
                PrintPageEventArgs e = new PrintPageEventArgs(g, new Rectangle(100, 100, 650, 900), new Rectangle(0, 0, 850, 1100), new PageSettings());
                // 40 and 20 go to both pagesNeeded and print, so both count pages with the same
                // layout.
                int pages = w.pagesNeeded(e, 40, 20);
                int page = 1;
                // print returns true while more pages follow; with 3 pages, pages 1 and 2 return
                // true and page 3 false, leaving page at 3.
                while (w.print(page, e, 40, 20))
                    page++;
                Assert.True(pages > 1);
                Assert.Equal(pages, page);
            }
        }
    }

    /// <summary>
    /// The same depth-first search as DashboardTests.find, internal so other test classes can reach
    /// controls inside dialogs.
    /// </summary>
    internal static class DashboardTestsFind
    {
        public static T find<T>(Control c) where T : Control
        {
            foreach (Control child in c.Controls)
            {
                T t = child as T ?? find<T>(child);
                if (t != null)
                    return t;
            }
            return null;
        }
    }
}
