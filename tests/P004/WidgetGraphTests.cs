/*
 * Tests the trend graph widget against the logged sample data, reading the expected values from
 * the sample's own text files. Each test creates a fresh dashboard holding one graph and adds a
 * curve, either by answering the object browser or by a simulated drop. It then refreshes the
 * dashboard over the sample's single logged day and compares the channel's visible Y range with
 * the minimum and maximum of the file's values.
 */
extern alias dash;
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using IGSS;
using Iocomp.Classes;
using Xunit;

namespace IGSS.Tests.P004
{
    using FileName = dash::IGSS.FileName;
    using WidgetGraph = dash::DashBoard.WidgetGraph;

    /// <summary>The trend graph: curves picked in the object browser, drawn from the logged values of the sample.</summary>
    public class WidgetGraphTests : IClassFixture<DashboardApp>
    {
        private readonly DashboardApp app;

        public WidgetGraphTests(DashboardApp app)
        {
            this.app = app;
        }

        /// <summary>
        /// Saves a dirty dashboard left by an earlier test, creates a named one, adds a graph
        /// widget and returns it; Single throws unless exactly one graph is on the dashboard.
        /// </summary>
        private WidgetGraph newGraph(string name)
        {
            if (app.container != null && app.container.dirty)
                app.click("butSave");
            DashboardApp.answer<FileName>(d => { d.fileName = name; return DialogResult.OK; });
            app.click("buttonAddDash");
            app.click("butGraphWidget");
            return app.container.Controls.OfType<WidgetGraph>().Single();
        }

        /// <summary>"Add graph obj", and the object browser answered with an atom of an object.</summary>
        private void addCurve(int oan, int atom)
        {
            // The browser's answer selects one atom of the object whose number indexes conf.Felms.
            Config conf = app.form.m_conf;
            DashboardApp.answer<ObjBrowseDlg>(d => { d.selection = new BrowseItem(conf, conf.Felms[oan], (IGSS_ATOMIX)atom); return DialogResult.OK; });
            app.click("butAddGraphObj");
        }

        /// <summary>The Y range a channel draws over 2026-12-01, the day the sample logs.</summary>
        private static double[] dayRange(PlotChannelBase c)
        {
            // OLE Automation dates count in days, so a span of 1 shows exactly one day from
            // midnight.
            c.XAxis.Min = new DateTime(2026, 12, 1).ToOADate();
            c.XAxis.Span = 1;
            double min, max;
            // Reads the Y extremes of the points inside that view only.
            c.GetInViewMinMaxY(out min, out max);
            return new[] { min, max };
        }

        private static ListBox listBox(Control c)
        {
            // Depth-first like find: the control itself first, then each child in order; null when
            // there is none.
            return c as ListBox ?? c.Controls.Cast<Control>().Select(listBox).FirstOrDefault(l => l != null);
        }

        private static readonly DateTime day = new DateTime(2026, 12, 1);

        [Fact]
        public void Graph_DrawsTheLoggedValuesOfItsCurves_WithOffsets_AndKeepsThemInTheFile()
        {
            // Tank1_Level's logged values that day, the last one at 23:45 (logvalues.txt)
            string[][] rows = File.ReadAllLines(Path.Combine(app.dir, "logvalues.txt"))
                .Select(l => l.Split('|')).Where(f => f.Length > 3 && f[0].StartsWith("2026-12-01") && f[1] == "101").ToArray();
            // Fields are split on '|' as time, object number, atom and value, and values are
            // parsed with the invariant culture so a dot is always the decimal separator.
            double[] logged = rows.Select(f => double.Parse(f[3], CultureInfo.InvariantCulture)).ToArray();
            WidgetGraph w = newGraph("Trend");
            // The curve uses the atom found in the first matching line.
            addCurve(101, int.Parse(rows[0][2]));
            app.container.refreshTime(day, day.AddDays(1), true);
            PlotChannelBase c = w.plot1.Channels.Single();
            Assert.Equal(new[] { logged.Min(), logged.Max() }, dayRange(c));
            // XMax is compared to six decimal places of a day, about 0.09 seconds.
            Assert.Equal(day.AddHours(23.75).ToOADate(), c.XMax, 6);

            // the selected curve's value and time offsets from the ribbon move its points and name it
            app.get<NumericUpDown>("numericValOffset").Value = 5;
            // The minus-one-hour time offset moves the last point from 23:45 to 22:45, and the
            // value offset of 5 lifts both extremes by 5.
            app.get<TimeSpanPicker>("timeSpanCurve_DontTranslate").Value = TimeSpan.FromHours(-1);
            c = w.plot1.Channels.Single();
            Assert.Equal(new[] { logged.Min() + 5, logged.Max() + 5 }, dayRange(c));
            Assert.Equal(day.AddHours(22.75).ToOADate(), c.XMax, 6);
            string legend = c.TitleText;
            Assert.StartsWith("-1h Tank1_Level", legend);
            Assert.EndsWith("(+5)", legend);

            // saved, closed and opened again: the same curve with the same points
            app.click("butSave");
            app.click("butClose");
            // The open dialog lists the server's files only after a poll, so the just-saved Trend
            // shows up in it.
            app.pollServer();
            DashboardApp.answer<dash::IGSS.FileOpen>(d => { listBox(d).SelectedItem = "Trend"; return DialogResult.OK; });
            app.click("buttonFileOpen");
            w = app.container.Controls.OfType<WidgetGraph>().Single();
            // Refreshed over the same day, so the reloaded curve is compared under the same view.
            app.container.refreshTime(day, day.AddDays(1), true);
            c = w.plot1.Channels.Single();
            Assert.Equal(legend, c.TitleText);
            Assert.Equal(new[] { logged.Min() + 5, logged.Max() + 5 }, dayRange(c));
        }

        [Fact]
        public void Graph_DrawsADroppedObjectFromItsReducedValues()
        {
            WidgetGraph w = newGraph("Dropped");
            OBJBROWSE_DRAGHEAD head = new OBJBROWSE_DRAGHEAD();
            head.items.Add(new OBJBROWSE_DRAGITEM { oan = 101, itableIx = 0 });
            // The drop handler is private, so it is invoked by reflection with a data object in
            // the object browser's clipboard format, carrying one item for object 101.
            typeof(WidgetGraph).GetMethod("WidgetGraph_DragDrop", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(w, new object[] { w,
                new DragEventArgs(new DataObject(ClipFmt_ObjBrowse.FORMAT, head), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy) });
            app.container.refreshTime(day, day.AddDays(1), true);
            // a drop takes the object's reduced (BCL) values: Tank1_Level has hourly averages that day (bcl.txt)
            double[] averages = File.ReadAllLines(Path.Combine(app.dir, "bcl.txt"))
                .Select(l => l.Split('|')).Where(f => f.Length > 5 && f[0].StartsWith("2026-12-01") && f[1] == "101" && f[3] == "2")
                .Select(f => double.Parse(f[5], CultureInfo.InvariantCulture)).ToArray();
            // Only lines with field 3 equal to "2" count, with the value taken from field 5; the
            // day must yield 24 of them, one per hour.
            Assert.Equal(24, averages.Length);
            Assert.Equal(new[] { averages.Min(), averages.Max() }, dayRange(w.plot1.Channels.Single()));
        }

        [Fact]
        public void Graph_DrawsADigitalObjectAsStepsOfTen()
        {
            WidgetGraph w = newGraph("Pump");
            // Pump1's state (atom 1) is logged 1, 0, 1, 0 that day
            addCurve(102, 1);
            app.container.refreshTime(day, day.AddDays(1), true);
            PlotChannelBase c = w.plot1.Channels.Single();
            // A digital state gets a differential channel whose points step between 0 and 10
            // rather than between 0 and 1.
            Assert.IsType<PlotChannelDifferential>(c);
            Assert.Equal(new[] { 0d, 10d }, dayRange(c));
        }
    }
}
