extern alias dash;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Xunit;

namespace IGSS.Tests.P004
{
    using FileName = dash::IGSS.FileName;
    using WidgetAlarmTrends = dash::DashBoard.WidgetAlarmTrends;
    using PieChart = dash::DashBoard.PieChart;
    using Slice = dash::DashBoard.Slice;
    using PieViewModes = dash::DashBoard.PieViewModes;

    /// <summary>
    /// The alarm trends widget on the sample's alarms of 2026-12-01: Plant has 100 (05:15-06:00),
    /// 102 (06:00-07:55), 101 (from 17:45) and 100 (from 23:45) of Tank1_Level and Pump1; Utilities
    /// has 103 (from 12:30) of Boiler_Temp; the last three have not ended.
    /// </summary>
    public class WidgetAlarmTrendsTests : IClassFixture<DashboardApp>
    {
        private const BindingFlags priv = BindingFlags.Instance | BindingFlags.NonPublic;
        private static readonly DateTime day = new DateTime(2026, 12, 1);
        private readonly DashboardApp app;

        public WidgetAlarmTrendsTests(DashboardApp app)
        {
            this.app = app;
        }

        private WidgetAlarmTrends newTrends(string name)
        {
            if (app.container != null && app.container.dirty)
                app.click("butSave");
            DashboardApp.answer<FileName>(d => { d.fileName = name; return DialogResult.OK; });
            app.click("buttonAddDash");
            app.click("butAlarmTrendWidget");
            return app.container.Controls.OfType<WidgetAlarmTrends>().Single();
        }

        private static T field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, priv).GetValue(o);
        }

        /// <summary>The pie's slices as "text count", in name order.</summary>
        private static string[] slices(PieChart pie)
        {
            return field<List<Slice>>(pie, "slices").Select(s => s.text + " " + s.count).OrderBy(t => t).ToArray();
        }

        /// <summary>Paints the pie, moves the mouse onto the slice and presses the button there.</summary>
        private static void click(PieChart pie, string text)
        {
            using (Bitmap b = new Bitmap(pie.Width, pie.Height))
            using (Graphics g = Graphics.FromImage(b))
                typeof(PieChart).GetMethod("OnPaint", priv).Invoke(pie, new object[] { new PaintEventArgs(g, pie.ClientRectangle) });
            Slice slice = field<List<Slice>>(pie, "slices").Single(s => s.text == text);
            Point p = Enumerable.Range(0, pie.Width * pie.Height).Select(i => new Point(i % pie.Width, i / pie.Width)).First(q => slice.path.IsVisible(q));
            typeof(Control).GetMethod("OnMouseMove", priv).Invoke(pie, new object[] { new MouseEventArgs(MouseButtons.None, 0, p.X, p.Y, 0) });
            typeof(Control).GetMethod("OnMouseDown", priv).Invoke(pie, new object[] { new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0) });
        }

        /// <summary>The first column of the widget's list, top to bottom.</summary>
        private static string[] list(WidgetAlarmTrends w)
        {
            return field<DataGridView>(w, "dataGridAlarms").Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value.ToString()).ToArray();
        }

        [Fact]
        public void AlarmTrends_DrillsDownFromTheAreasToTheAlarmsOfOneObject()
        {
            WidgetAlarmTrends w = newTrends("Drill");
            w.Size = new Size(900, 700);
            app.container.refreshTime(day, day.AddDays(1), true);
            PieChart pie = field<PieChart>(w, "pieChart1");
            Assert.Equal(new[] { "Plant 4", "Utilities 1" }, slices(pie));
            click(pie, "Plant");
            Assert.Equal(PieViewModes.AreaView, pie.View);
            Assert.Equal(new[] { "Plant 4" }, slices(pie));
            click(pie, "Plant");
            Assert.Equal(PieViewModes.DiagramView, pie.View);
            Assert.Equal(new[] { "100 2", "101 1", "102 1" }, slices(pie));
            click(pie, "100");
            Assert.Equal(PieViewModes.AlarmView, pie.View);
            Assert.Equal(new[] { "Tank1_Level 2" }, slices(pie));
            click(pie, "Tank1_Level");
            Assert.Equal(PieViewModes.ObjectView, pie.View);
            Assert.Equal(new[] { "100 2", "101 1" }, slices(pie));
            // the list beside the pie holds that object's alarms
            Assert.Equal(new[] { "100", "101", "100" }, list(w));

            // back goes up one step
            field<ButtonX>(w, "buttonBack").PerformClick();
            Assert.Equal(PieViewModes.AlarmView, pie.View);
        }

        [Fact]
        public void AlarmTrends_TopListsAndDurationsComeFromTheComparisonPeriod()
        {
            WidgetAlarmTrends w = newTrends("Top");
            ComboBox view = field<ComboBox>(w, "comboBoxView");
            // current period: 2026-12-02; the comparison period is by default the 2 days before it
            app.container.refreshTime(day.AddDays(1), day.AddDays(2), true);
            view.SelectedItem = "Top alarms";
            Assert.Equal("100", list(w)[0]);
            Assert.Equal(new[] { "100", "101", "102", "103" }, list(w).OrderBy(n => n).ToArray());
            // the longest in alarm first: 103, 101 and the second 100 have not ended
            view.SelectedItem = "Alarm durations";
            Assert.Equal(new[] { "103", "101", "100", "102" }, list(w));
            view.SelectedItem = "Top objects";
            Assert.Equal("Tank1_Level", list(w)[0]);

            // compared with the 2 days that end 7 days before the end, there was nothing
            app.get<CheckBoxItem>("radioTrendBeforeTimeOffset").Checked = true;
            app.container.refreshTime(day.AddDays(1), day.AddDays(2), true);
            view.SelectedItem = "Top alarms";
            Assert.Empty(list(w));
        }

        /// <summary>The alarm numbers the widget holds for the sample's day, in order.</summary>
        private int[] alarms(WidgetAlarmTrends w)
        {
            app.container.refreshTime(day, day.AddDays(1), true);
            return field<System.Data.DataTable>(w, "m_almTable").Rows.Cast<System.Data.DataRow>().Select(r => (int)r["ALMNO"]).OrderBy(n => n).ToArray();
        }

        [Fact]
        public void AlarmTrends_PriorityFilterKeepsTheAlarmsAboveTheLimit()
        {
            WidgetAlarmTrends w = newTrends("Priority");
            Assert.Equal(new[] { 100, 100, 101, 102, 103 }, alarms(w));
            // alarm 101 has priority 2, the others 1 (alarmtexts.txt)
            app.get<NumericUpDown>("numTrendFilterAbove").Value = 1;
            app.get<CheckBoxItem>("checkTrendFilterAbove").Checked = true;
            Assert.Equal(new[] { 101 }, alarms(w));
        }

        [Fact]
        public void AlarmTrends_TimeOfDayFilterKeepsTheAlarmsThatBeganInsideIt()
        {
            WidgetAlarmTrends w = newTrends("Daytime");
            DateTimePicker before = app.get<DateTimePicker>("timeTrendFilterBefore"), after = app.get<DateTimePicker>("timeTrendFilterAfter");
            // only before 06:30
            before.Checked = true;
            before.Value = DateTime.Today.AddHours(6.5);
            Assert.Equal(new[] { 100, 102 }, alarms(w));
            // from 07:00 to 16:00
            after.Checked = true;
            after.Value = DateTime.Today.AddHours(7);
            before.Value = DateTime.Today.AddHours(16);
            Assert.Equal(new[] { 103 }, alarms(w));
        }
    }
}
