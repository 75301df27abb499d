using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using Calendar;
using Xunit;

namespace IGSS.Tests.P012
{
    /// <summary>The alarm log printed as the user prints it (File → Print…, OK), and a preview after a print.</summary>
    public partial class NotifierTests
    {
        [Fact]
        public void TheAlarmLogWiderThanThePagePrintsEachCellsWholeTextInItsCell()
        {
            form.addAlarmEntry(new ALREC_AMS { stationname = "Plant1", alno = 110, areaname = "Boiler", objectname = "Burner1",
                state = AlmMask.ALM_ASND, beg_time = DateTime.Now });
            get<DevComponents.DotNetBar.TabControl>(form, "tabControl1").SelectedTab = get<DevComponents.DotNetBar.TabItem>(form, "tabAlarmLog");
            DataGridView grid = get<DataGridView>(form, "dataGridAlarms");
            PrintDocument doc = get<PrintDocument>(form, "printDocument1");
            PageSettings page = doc.DefaultPageSettings;
            // the grid's columns (pixels, 96 to the inch) are wider than the paper (hundredths of an inch)
            Assert.True(grid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).Sum(c => c.Width) / 96f > page.PaperSize.Width / 100f);

            // once the dialog is confirmed, the printer's output goes to a file (without the status
            // dialog that Mono's print dialog puts on the document, which would ask for its name)
            string file = System.IO.Path.Combine(dir, "alarms.ps");
            PrintEventHandler toFile = (s, e) =>
            {
                doc.PrinterSettings.PrintToFile = true;
                doc.PrinterSettings.PrintFileName = file;
                doc.PrintController = new StandardPrintController();
            };
            doc.BeginPrint += toFile;
            using (new IGSS.Tests.P008.PrintUser(doc))
                call("buttonPrint_Click", null, EventArgs.Empty);
            doc.BeginPrint -= toFile;

            List<Tuple<string, RectangleF, PointF, float>> cells = IGSS.Tests.P008.UtilitiesTests.printedCells(file);
            // the page ends at the right margin (in points)
            Assert.InRange(cells.Max(c => c.Item2.Right), 0, (page.PaperSize.Width - page.Margins.Right) * 0.72f + 1);
            // the header and the object's name, each at its printed size, end inside their cells
            using (Bitmap b = new Bitmap(1, 1))
            using (Graphics g = Graphics.FromImage(b))
                foreach (Tuple<string, FontStyle> text in new[] { Tuple.Create("Station", FontStyle.Bold), Tuple.Create("Burner1", FontStyle.Regular) })
                    using (Font em = new Font(grid.Font.FontFamily, 100, text.Item2, GraphicsUnit.Pixel))
                    {
                        Tuple<string, RectangleF, PointF, float> cell = cells.Single(c => c.Item1.Trim() == text.Item1);
                        float width = g.MeasureString(text.Item1, em, PointF.Empty, StringFormat.GenericTypographic).Width / 100 * cell.Item4;
                        Assert.True(cell.Item2.Contains(cell.Item3), text.Item1);
                        Assert.True(cell.Item3.X + width <= cell.Item2.Right, text.Item1 + " " + width + " wide in " + cell.Item2);
                    }
        }

        [Fact]
        public void PrintThenPreview_ThePreviewDrawsThePage()
        {
            using (IGSS.Tests.P008.PrintUser user = new IGSS.Tests.P008.PrintUser(get<PrintDocument>(form, "printDocument1")))
            {
                call("buttonPrint_Click", null, EventArgs.Empty);
                call("buttonPrintPreview_Click", null, EventArgs.Empty);
                Assert.Equal(new[] { false, true }, user.previewPages);
            }
        }
    }
}
