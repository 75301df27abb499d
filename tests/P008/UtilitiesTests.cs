/*
 * Tests for the program's helpers: argument parsing, string and wildcard utilities, bit sets, the
 * time-span picker, list-view CSV export, form placement strings, grid printing and nested
 * progress. Each test class instance sets the invariant UI culture so that texts such as "3 mins 5
 * secs" compare the same on every machine. printedCells reads a printed PostScript file back into
 * cells, so the printer test can check where each text lands. PrintUser answers print dialogs and
 * previews on a timer, for tests that print through the program's own commands.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using IGSS;
using Xunit;

namespace IGSS.Tests.P008
{
    public class UtilitiesTests
    {
        public UtilitiesTests()
        {
            // xUnit builds a new instance for every test, so every test runs with this culture.
            Thread.CurrentThread.CurrentUICulture = CultureInfo.InvariantCulture;
        }

        [Fact]
        public void Arguments_ParsesValuesSwitchesAndFiles()
        {
            // Switches come in /, - and -- forms, with values after ':' or '=' or as the next
            // plain argument.
            var args = new Arguments(new[] { "plant.elm", "/oan:17", "-user='bob'", "--readonly", "-seconds", "30", "-master", "-dbg", "notes.txt" });
            // "/oan:17" is found under the key "oan", with its value taken after the colon.
            Assert.Equal("17", args["oan"]);
            // A lookup with the leading dash finds the same switch, and the quotes around the
            // value are removed.
            Assert.Equal("bob", args["-user"]);
            // "-seconds" takes the following plain argument, 30, as its value.
            Assert.Equal("30", args["seconds"]);
            Assert.True(args.readonlyParameterFound());
            Assert.True(args.masterParameterFound());
            Assert.False(args.designParameterFound());
            // a bare switch before a plain argument takes it as its value
            Assert.Equal("notes.txt", args["dbg"]);
            // Since -dbg took a value, it does not count as the debug switch.
            Assert.False(args.debugParameterFound());
            // The extension is matched without regard to case. notes.txt is not found for ".txt"
            // because it was taken as dbg's value.
            Assert.Equal("plant.elm", args.getFileParameter(".ELM"));
            Assert.Null(args.getFileParameter(".txt"));
        }

        [Fact]
        public void StringUtils_SplitAndJoinWithQualifiers()
        {
            // Split takes a separator and a qualifier: fields are trimmed, the quoted field keeps
            // its comma, and the empty field is dropped.
            string[] parts = "a, \"b,c\" , ,d".Split(",", "\"");
            Assert.Equal(new[] { "a", "b,c", "d" }, parts);
            // Join puts the qualifier around the field that contains the separator and leaves the
            // others bare.
            Assert.Equal("a,\"b,c\",d", StringUtils.Join(parts, ",", "\""));
            Assert.Equal(42, "42".ToInt32Def(7));
            // Text that does not parse as a whole gives the default, 7.
            Assert.Equal(7, "4x2".ToInt32Def(7));
        }

        [Fact]
        public void StringUtils_DueTimeText()
        {
            // The text shows at most the two largest units: 185 s is 3 min 5 s, 3660 s is 1 h 1
            // min, 26 h is 1 day 2 h, and 15 days is 2 weeks 1 day.
            Assert.Equal("now", StringUtils.getDueTimeHuman(0, true));
            Assert.Equal("3 mins 5 secs", StringUtils.getDueTimeHuman(185, true));
            Assert.Equal("1 hour 1 min", StringUtils.getDueTimeHuman(3660, true));
            Assert.Equal("1 day 2 hours", StringUtils.getDueTimeHuman(26 * 3600, false));
            Assert.Equal("2 weeks 1 day", StringUtils.getDueTimeHuman(15 * 86400, false));
        }

        [Fact]
        public void WildcardToRegex_MatchesAnywhereAndKeepsOtherCharactersLiteral()
        {
            // ? stands for exactly one character and * for any run, matched anywhere and without
            // regard to case: in "PUMP-01", p?mp matches PUMP, * matches "-0", and then 1.
            Assert.Matches(RegExUtils.wildcardToRegex("p?mp*1"), "Station PUMP-01 running");
            // "pmp1" has no character between p and m for ? to match.
            Assert.DoesNotMatch(RegExUtils.wildcardToRegex("p?mp*1"), "pmp1");
            // The dot is literal, so "axb" does not match.
            Assert.DoesNotMatch(RegExUtils.wildcardToRegex("a.b"), "axb");
        }

        [Fact]
        public void BitSet_SetsTogglesAndClears()
        {
            var bits = new BitSet(8);
            bits.setBit(3);
            bits.toggleBit(5);
            bits[7] = true;
            bits.toggleBit(3);
            // Bit 3 is set and then toggled off, bit 5 is toggled on and bit 7 is set, so bits 0
            // to 7 read 00000101.
            Assert.Equal("00000101", string.Concat(Enumerable.Range(0, 8).Select(i => bits[i] ? "1" : "0")));
            bits.setAll();
            bits.clearBit(0);
            Assert.False(bits.isBitSet(0));
            Assert.True(bits.isBitSet(6));
        }

        /// <summary>
        /// The subclass exposes the protected OnKeyDown so the test can send Return.
        /// </summary>
        private class Picker : TimeSpanPicker
        {
            public void Press(Keys key) { OnKeyDown(new KeyEventArgs(key)); }
        }

        [Fact]
        public void TimeSpanPicker_TakesTypedTextOnReturn()
        {
            using (var picker = new Picker { MinValue = TimeSpan.Zero, MaxValue = TimeSpan.FromDays(10) })
            {
                TimeSpan changed = TimeSpan.Zero;
                picker.ValueChanged += (s, e) => changed = picker.Value;
                // more than 23 hours overflows TimeSpan.Parse and goes through the field split
                picker.Text = "26:30:15 1 day";
                picker.Press(Keys.Return);
                // 26 hours become 1 day 2 hours, giving 1.02:30:15, and the text stays as it was
                // typed.
                Assert.Equal(new TimeSpan(1, 2, 30, 15), changed);
                Assert.Equal("26:30:15 1 day", picker.Text);
                picker.Text = "1:02:03";
                picker.Press(Keys.Return);
                Assert.Equal(new TimeSpan(1, 2, 3), picker.Value);
                // A text parsed as a plain time span is written back as h:mm:ss followed by the
                // day count.
                Assert.Equal("1:02:03 0 days", picker.Text);
                // a value past MaxValue is refused and the kept value is shown again
                picker.Text = "300:00:00";
                picker.Press(Keys.Return);
                Assert.Equal(new TimeSpan(1, 2, 3), picker.Value);
                Assert.Equal("1:02:03 0 days", picker.Text);
                // the sign of a negative span goes to the minutes and seconds too
                picker.MinValue = TimeSpan.FromDays(-10);
                picker.Text = "-26:30:15";
                picker.Press(Keys.Return);
                // All parts of -26:30:15 come out negative: -1 day, -2 h, -30 min, -15 s.
                Assert.Equal(new TimeSpan(-1, -2, -30, -15), picker.Value);
            }
        }

        [Fact]
        public void ListView_WritesCsvOfAllAndOfSelectedRows()
        {
            using (var form = new Form())
            {
                var list = new ListView { View = View.Details };
                form.Controls.Add(list);
                list.Columns.Add("Name");
                list.Columns.Add("Value");
                list.Items.Add(new ListViewItem(new[] { "P1", "on" }));
                list.Items.Add(new ListViewItem(new[] { "P2", "off" }));
                list.Items.Add(new ListViewItem(new[] { "P3", "on" }));
                string path = Path.GetTempFileName();
                try
                {
                    // Every cell is written with ";" between columns.
                    Assert.True(list.saveAllCellsToFileAsCSV(";", path, false));
                    // Each row ends with CRLF, and no header row is written.
                    Assert.Equal("P1;on\r\nP2;off\r\nP3;on\r\n", File.ReadAllText(path));
                }
                finally
                {
                    File.Delete(path);
                }
                // selection is read from the window, as in a list on screen
                Assert.NotEqual(IntPtr.Zero, list.Handle);
                list.Items[0].Selected = true;
                list.Items[2].Selected = true;
                // Only rows 0 and 2, now selected, are written, with "," between columns.
                Assert.Equal("P1,on\r\nP3,on\r\n", list.getCSVTextFromSelectedCells(","));
            }
        }

        [Fact]
        public void ListView_SelectAllOfAnEmptyListDoesNothing()
        {
            using (var list = new ListView())
            {
                // selectAll on a list with no items selects nothing and does not throw.
                list.selectAll();
                Assert.Empty(list.SelectedIndices);
            }
        }

        [Fact]
        public void FormPlacement_RoundTripsAndKeepsFormOnDesktop()
        {
            using (var form = new Form { StartPosition = FormStartPosition.Manual })
            using (var placement = new FormPlacementState(form, true))
            {
                placement.activateEvents();
                // A minimized state is restored as Normal with the same bounds.
                placement.setPlacementString("Minimized 10 20 300 200");
                Assert.Equal("Normal 10 20 300 200", placement.getPlacementString());
                Assert.Equal(new System.Drawing.Rectangle(10, 20, 300, 200), form.Bounds);

                System.Drawing.Rectangle desktop = FormUtils.GetDesktopWorkingArea();
                // A position far beyond the desktop is moved inside the working area, and the size
                // is kept.
                placement.setPlacementString("Normal 90000 20 300 200");
                Assert.True(desktop.Contains(form.Bounds));
                Assert.Equal(new System.Drawing.Size(300, 200), form.Size);

                string kept = placement.getPlacementString();
                // A number that does not parse leaves the placement unchanged.
                placement.setPlacementString("Normal ten 20 300 200");
                Assert.Equal(kept, placement.getPlacementString());
            }
        }

        /// <summary>
        /// The cells of a printed PostScript file (cairo's: "x y w h re S" draws a cell, "a 0 0 -a x y
        /// Tm" places the text that follows it at size a), each with its text, where that text starts
        /// and its size; text drawn outside a cell (the page number) is left out.
        /// </summary>
        internal static List<Tuple<string, RectangleF, PointF, float>> printedCells(string file)
        {
            List<Tuple<string, RectangleF, PointF, float>> cells = new List<Tuple<string, RectangleF, PointF, float>>();
            RectangleF? cell = null;
            PointF at = PointF.Empty;
            float size = 0;
            foreach (string line in File.ReadAllLines(file))
            {
                string[] w = line.Split(' ');
                // back(i) reads the i-th word from the end: for "x y w h re S", back(6) through
                // back(3) are x, y, w and h; for "a 0 0 -a x y Tm", back(7) is a, back(3) is x and
                // back(2) is y.
                Func<int, float> back = i => float.Parse(w[w.Length - i], CultureInfo.InvariantCulture);
                if (line.EndsWith(" re S"))
                    cell = new RectangleF(back(6), back(5), back(4), back(3));
                else if (line.EndsWith(" Tm"))
                {
                    at = new PointF(back(3), back(2));
                    size = back(7);
                }
                else if (line.EndsWith("TJ") && cell != null)
                {
                    // All parenthesised strings on a TJ line are joined into one text.
                    string text = String.Concat(Regex.Matches(line, @"\(([^)]*)\)").Cast<Match>().Select(m => m.Groups[1].Value));
                    cells.Add(Tuple.Create(text, cell.Value, at, size));
                    // The cell is cleared, so later text with no new rectangle before it is not
                    // taken.
                    cell = null;
                }
            }
            return cells;
        }

        [Fact]
        public void DataGridViewPrinter_PrintsEachCellsTextInItsCell_FromTheMargins()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".ps");
            using (DataGridView grid = new DataGridView())
            using (PrintDocument doc = new PrintDocument { PrintController = new StandardPrintController() })
            {
                grid.Columns.Add("Object", "Object");
                grid.Columns.Add("Note", "Note");
                // The Note column is widened to 300 before printing.
                grid.Columns[1].Width = 300;
                grid.Rows.Add("Pump1", "checked");
                doc.PrinterSettings.PrintToFile = true;
                doc.PrinterSettings.PrintFileName = file;
                DataGridViewPrinter printer = new DataGridViewPrinter(grid, doc, false, false, "", grid.Font, Color.Red, true);
                // Each page is drawn by the printer, whose return value says whether more pages
                // follow.
                doc.PrintPage += (s, e) => e.HasMorePages = printer.DrawDataGridView(e.Graphics);
                doc.Print();
            }
            List<Tuple<string, RectangleF, PointF, float>> cells = printedCells(file);
            File.Delete(file);
            // The header cells come first and are followed by the data cells, left to right.
            Assert.Equal(new[] { "Object", "Note", "Pump1", "checked" }, cells.Select(c => c.Item1.Trim()));
            // Each text must start inside its own cell's rectangle; the text is given as the
            // failure message.
            Assert.All(cells, c => Assert.True(c.Item2.Contains(c.Item3), c.Item1));
            // the page is drawn in points: the first cell starts at the left and top margin, 1 in
            Assert.InRange(cells[0].Item2.X, 72, 73);
            Assert.InRange(cells[0].Item2.Y, 72, 73);
        }

        [Fact]
        public void ProgressManager_NestsAndRaisesEventsOnce()
        {
            var manager = new ProgressManager();
            int begins = 0, ends = 0;
            manager.ProgressBeginEvent += (s, e) => begins++;
            manager.ProgressEndEvent += (s, e) => ends++;
            using (new ProgressHelper(manager))
            {
                // Inside the helper's scope, a nested begin and end return false and raise no
                // events.
                Assert.False(manager.beginProgress());
                Assert.False(manager.endProgress());
                Assert.Equal(0, ends);
            }
            Assert.Equal(1, begins);
            // Leaving the scope ends the progress once, so each event is raised exactly once.
            Assert.Equal(1, ends);
            // A further endProgress returns true but raises no second end event.
            Assert.True(manager.endProgress());
            Assert.Equal(1, ends);
        }
    }

    /// <summary>
    /// Stands at a program's print and preview commands as a user does: confirms the print dialog
    /// (the default printer) and closes the print preview once it shows its pages. Records for each
    /// page drawn whether the document drew it for the preview.
    /// </summary>
    public sealed class PrintUser : IDisposable
    {
        /// <summary>
        /// One entry per page drawn, true when the document's controller was previewing.
        /// </summary>
        public readonly List<bool> previewPages = new List<bool>();
        private readonly PrintDocument m_doc;
        /// <summary>
        /// A Windows Forms timer ticks on the UI thread, so it keeps running while a modal dialog
        /// pumps messages.
        /// </summary>
        private readonly System.Windows.Forms.Timer m_timer = new System.Windows.Forms.Timer { Interval = 50 };
        private int m_previewTicks, m_pagesBefore;

        public PrintUser(PrintDocument doc)
        {
            m_doc = doc;
            m_doc.PrintPage += page;
            m_timer.Tick += answer;
            m_timer.Start();
        }

        private void page(object sender, PrintPageEventArgs e)
        {
            // Records whether this page was drawn for the preview or for the printer.
            previewPages.Add(m_doc.PrintController.IsPreview);
        }

        private void answer(object sender, EventArgs e)
        {
            // the dialog opened last, on top
            Form f = Application.OpenForms.Cast<Form>().LastOrDefault(o => o.Visible);
            if (f is PrintPreviewDialog)
            {
                // closed when it has drawn its pages (or after a second, when it draws none)
                if (m_previewTicks++ == 0)
                    m_pagesBefore = previewPages.Count;
                else if (previewPages.Count > m_pagesBefore || m_previewTicks > 20)
                {
                    // Reset so that the next preview starts counting from its first tick again.
                    m_previewTicks = 0;
                    f.Close();
                }
            }
            else if (f != null && f.Text == "Print" && f.AcceptButton != null)
                f.AcceptButton.PerformClick();
            // an empty preview says so in a message box
            else if (f != null && f.GetType().Name == "MessageBoxForm")
                f.Close();
        }

        public void Dispose()
        {
            // The timer is stopped before the handler is removed, so no tick answers a dialog
            // after disposal.
            m_timer.Dispose();
            m_doc.PrintPage -= page;
        }
    }
}
