// Stand-in for Excel automation (Microsoft.Office.Interop.Excel): the sheets of a workbook kept
// by ClosedXML. A print to a file writes the sheets as HTML; a print to a printer sends their used
// cells as text to the printer's queue through the CUPS command lp.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using ClosedXML.Excel;

namespace Microsoft.Office.Interop.Excel
{
    public class Sheets
    {
        private readonly Workbook m_book;
        private readonly List<Worksheet> m_list;

        // list null: all sheets of the book, else the selected ones.
        internal Sheets(Workbook book, List<Worksheet> list)
        {
            m_book = book;
            m_list = list;
        }

        private IEnumerable<Worksheet> Items
        {
            get { return m_list ?? m_book.X.Worksheets.OrderBy(w => w.Position).Select(m_book.Sheet); }
        }

        public int Count { get { return Items.Count(); } }

        public dynamic this[object index]
        {
            get
            {
                return index is string ? Items.First(s => string.Equals(s.Name, (string)index, StringComparison.OrdinalIgnoreCase))
                                       : Items.ElementAt(Convert.ToInt32(index) - 1);
            }
        }

        // The new sheet goes before Before, after After, or before the active sheet, and becomes active.
        public dynamic Add(object Before = null, object After = null, object Count = null, object Type = null)
        {
            int pos = Application.Has(Before) ? ((Worksheet)Before).X.Position
                    : Application.Has(After) ? ((Worksheet)After).X.Position + 1 : m_book.Active.X.Position;
            int n = 1;
            while (m_book.X.Worksheets.Contains("Sheet" + n))
            {
                n++;
            }
            Worksheet ws = m_book.Sheet(m_book.X.Worksheets.Add("Sheet" + n, pos));
            ws.Select();
            return ws;
        }

        public void PrintPreview(object EnableChanges = null)
        {
        }

        public void PrintOut(object From = null, object To = null, object Copies = null, object Preview = null,
                             object ActivePrinter = null, object PrintToFile = null, object Collate = null, object PrToFileName = null)
        {
            if (Application.Has(PrToFileName))
            {
                File.WriteAllText((string)PrToFileName, Html(Items, false));
                return;
            }
            // lp: -d the queue (else the default one), -n copies, -P the pages, -t the job's title
            string args = "-t \"" + m_book.Name + "\"";
            if (Application.Has(ActivePrinter) && ((string)ActivePrinter).Length > 0)
            {
                args += " -d \"" + ActivePrinter + "\"";
            }
            if (Application.Has(Copies))
            {
                args += " -n " + Convert.ToInt32(Copies);
            }
            if (Application.Has(From) || Application.Has(To))
            {
                args += " -P " + (Application.Has(From) ? Convert.ToInt32(From) : 1) + "-" + (Application.Has(To) ? Convert.ToInt32(To).ToString() : "");
            }
            ProcessStartInfo lp = new ProcessStartInfo("lp", args) { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true };
            using (Process p = Process.Start(lp))
            {
                foreach (Worksheet ws in Items)
                {
                    p.StandardInput.WriteLine(ws.Name);
                    IXLRange used = ws.X.RangeUsed();
                    if (used != null)
                    {
                        foreach (IXLRangeRow row in used.Rows())
                        {
                            p.StandardInput.WriteLine(string.Join("\t", row.Cells().Select(c => c.GetFormattedString())));
                        }
                    }
                    p.StandardInput.WriteLine();
                }
                p.StandardInput.Close();
                p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                if (p.ExitCode != 0)
                {
                    throw new IOException("lp " + args + " failed with code " + p.ExitCode);
                }
            }
        }

        // A sheet list as one HTML page (or a single-part web archive): a table of the used cells each.
        internal static string Html(IEnumerable<Worksheet> sheets, bool archive)
        {
            StringBuilder sb = new StringBuilder();
            if (archive)
            {
                sb.Append("MIME-Version: 1.0\r\nContent-Type: text/html; charset=\"utf-8\"\r\n\r\n");
            }
            sb.Append("<html><head><meta charset=\"utf-8\"></head><body>\n");
            foreach (Worksheet ws in sheets)
            {
                sb.AppendFormat("<h2>{0}</h2>\n<table border=\"1\">\n", WebUtility.HtmlEncode(ws.Name));
                IXLRange used = ws.X.RangeUsed();
                if (used != null)
                {
                    foreach (IXLRangeRow row in used.Rows())
                    {
                        sb.Append("<tr>");
                        foreach (IXLCell cell in row.Cells())
                        {
                            sb.AppendFormat("<td>{0}</td>", WebUtility.HtmlEncode(cell.GetFormattedString()));
                        }
                        sb.Append("</tr>\n");
                    }
                }
                sb.Append("</table>\n");
            }
            return sb.Append("</body></html>\n").ToString();
        }
    }

    public class _Worksheet
    {
        internal readonly Workbook book;
        internal readonly IXLWorksheet X;

        internal _Worksheet(Workbook book, IXLWorksheet x)
        {
            this.book = book;
            X = x;
        }

        public string Name
        {
            get { return X.Name; }
            set { X.Name = value; }
        }

        public Range Cells { get { return new Range((Worksheet)this, 1, 1, XLHelper.MaxRowNumber, XLHelper.MaxColumnNumber); } }

        // sheet.Range[cell1, cell2] spans the two cells.
        public Range Range { get { return Cells; } }

        public Range get_Range(object Cell1, object Cell2 = null)
        {
            Range a = Corner(Cell1), b = Application.Has(Cell2) ? Corner(Cell2) : a;
            return new Range((Worksheet)this, Math.Min(a.Row, b.Row), Math.Min(a.Column, b.Column),
                             Math.Max(a.r2, b.r2), Math.Max(a.c2, b.c2));
        }

        private Range Corner(object cell)
        {
            if (cell is Range)
            {
                return (Range)cell;
            }
            IXLRangeAddress a = X.Range((string)cell).RangeAddress;
            return new Range((Worksheet)this, a.FirstAddress.RowNumber, a.FirstAddress.ColumnNumber,
                             a.LastAddress.RowNumber, a.LastAddress.ColumnNumber);
        }

        public dynamic Parent { get { return book; } }

        public XlSheetVisibility Visible
        {
            get { return X.Visibility == XLWorksheetVisibility.Visible ? XlSheetVisibility.xlSheetVisible : XlSheetVisibility.xlSheetHidden; }
            set { X.Visibility = value == XlSheetVisibility.xlSheetVisible ? XLWorksheetVisibility.Visible : XLWorksheetVisibility.Hidden; }
        }

        // Formulas are evaluated when read; a sheet whose calculation is off is only marked.
        public bool EnableCalculation { get; set; } = true;

        public void Calculate()
        {
            X.RecalculateAllFormulas();
        }

        public Shapes Shapes { get { return new Shapes(X); } }

        // Replace false adds the sheet to the selection; else it is the only selected and the active sheet.
        public void Select(object Replace = null)
        {
            if (!Application.Has(Replace) || (bool)Replace)
            {
                book.selected.Clear();
                book.Active = (Worksheet)this;
            }
            if (!book.selected.Contains(this))
            {
                book.selected.Add((Worksheet)this);
            }
        }

        // The copy is named "<name> (n)", goes before Before or after After, and becomes active.
        public void Copy(object Before = null, object After = null)
        {
            int pos = Application.Has(Before) ? ((Worksheet)Before).X.Position : ((Worksheet)After).X.Position + 1;
            int n = 2;
            while (book.X.Worksheets.Contains(string.Format("{0} ({1})", Name, n)))
            {
                n++;
            }
            book.Sheet(X.CopyTo(string.Format("{0} ({1})", Name, n), pos)).Select();
        }

        public void Delete()
        {
            book.sheets.Remove((Worksheet)this);
            book.selected.Remove((Worksheet)this);
            X.Delete();
            if (book.Active == this)
            {
                book.Active = book.Sheet(book.X.Worksheet(1));
            }
        }

        public void SaveAs(object Filename, object FileFormat = null, object Password = null, object WriteResPassword = null,
                           object ReadOnlyRecommended = null, object CreateBackup = null, object AddToMru = null,
                           object TextCodepage = null, object TextVisualLayout = null, object Local = null)
        {
            book.SaveAs(Filename, FileFormat);
        }

        public void Protect(object Password = null, object DrawingObjects = null, object Contents = null, object Scenarios = null,
                            object UserInterfaceOnly = null, object AllowFormattingCells = null, object AllowFormattingColumns = null,
                            object AllowFormattingRows = null, object AllowInsertingColumns = null, object AllowInsertingRows = null,
                            object AllowInsertingHyperlinks = null, object AllowDeletingColumns = null, object AllowDeletingRows = null,
                            object AllowSorting = null, object AllowFiltering = null, object AllowUsingPivotTables = null)
        {
            if (!X.Protection.IsProtected)
            {
                X.Protect(Password as string);
            }
        }

        public void Unprotect(object Password = null)
        {
            if (X.Protection.IsProtected)
            {
                X.Unprotect(Password as string);
            }
        }
    }

    public class Worksheet : _Worksheet
    {
        internal Worksheet(Workbook book, IXLWorksheet x) : base(book, x)
        {
        }
    }

    public class Shapes
    {
        private readonly IXLWorksheet m_sheet;

        internal Shapes(IXLWorksheet sheet)
        {
            m_sheet = sheet;
        }

        // Position and size in points, as Excel takes them.
        public void AddPicture(string Filename, Microsoft.Office.Core.MsoTriState LinkToFile, Microsoft.Office.Core.MsoTriState SaveWithDocument,
                               float Left, float Top, float Width, float Height)
        {
            m_sheet.AddPicture(Filename).MoveTo((int)(Left * 4 / 3), (int)(Top * 4 / 3)).WithSize((int)(Width * 4 / 3), (int)(Height * 4 / 3));
        }
    }
}
