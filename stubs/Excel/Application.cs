// Stand-in for Excel automation (Microsoft.Office.Interop.Excel): no Excel runs here. The
// application keeps its workbooks in memory as real .xlsx files through ClosedXML; only the
// members that the report code (013) calls exist.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using ClosedXML.Excel;

namespace Microsoft.Office.Interop.Excel
{
    public class Application
    {
        internal readonly List<Workbook> books = new List<Workbook>();
        internal Workbook active;

        public bool DisplayAlerts { get; set; } = true;
        /// <summary>
        /// Visible is only stored; in Excel setting it shows or hides the application window, which
        /// does not exist here.
        /// </summary>
        public bool Visible { get; set; }
        // There is no Excel window: dialogs owned by it get no owner.
        public int Hwnd { get { return 0; } }
        public Workbooks Workbooks { get { return new Workbooks(this); } }
        public Workbook ActiveWorkbook { get { return active; } }
        public Sheets Worksheets { get { return active.Worksheets; } }
        public Names Names { get { return active.Names; } }
        public dynamic ActiveSheet { get { return active.Active; } }
        // Nothing selects cells here, so the active cell is the top left one of the active sheet.
        public Range ActiveCell { get { return new Range(active.Active, 1, 1, 1, 1); } }
        public Windows Windows { get { return new Windows(this); } }

        public void CalculateFull()
        {
            foreach (Workbook b in books)
            {
                b.X.RecalculateAllFormulas();
            }
        }

        // No macro engine: every macro is reported as not found, with the error code Excel gives.
        public object Run(object Macro)
        {
            throw new COMException("The macro '" + Macro + "' is not available.", -2146827284);
        }

        public void Quit()
        {
            while (books.Count > 0)
            {
                books[0].Close(false);
            }
        }

        internal static bool Has(object arg)
        {
            return arg != null && !(arg is System.Reflection.Missing);
        }
    }

    public class ApplicationClass : Application
    {
    }

    public class Workbooks
    {
        private readonly Application m_app;

        internal Workbooks(Application app)
        {
            m_app = app;
        }

        public int Count { get { return m_app.books.Count; } }

        public Workbook this[object index]
        {
            get
            {
                // A workbook name that is not open makes First throw InvalidOperationException,
                // and a number out of range throws ArgumentOutOfRangeException, where Excel raises
                // a COM error.
                return index is string ? m_app.books.First(b => string.Equals(b.Name, (string)index, StringComparison.OrdinalIgnoreCase))
                                       : m_app.books[Convert.ToInt32(index) - 1];
            }
        }

        public Workbook Open(object Filename, object UpdateLinks = null, object ReadOnly = null, object Format = null,
                             object Password = null, object WriteResPassword = null, object IgnoreReadOnlyRecommended = null,
                             object Origin = null, object Delimiter = null, object Editable = null, object Notify = null,
                             object Converter = null, object AddToMru = null, object Local = null, object CorruptLoad = null)
        {
            // Only the file name is used: ReadOnly, Password and the other arguments are ignored,
            // unlike Excel's Open, which honours them.
            string path = Path.GetFullPath((string)Filename);
            Workbook book = new Workbook(m_app, new XLWorkbook(path), path);
            m_app.books.Add(book);
            m_app.active = book;
            return book;
        }

        /// <summary>A new workbook with one empty sheet, named "BookN" until it is saved.</summary>
        public Workbook Add(object Template = null)
        {
            XLWorkbook x = new XLWorkbook();
            x.AddWorksheet("Sheet1");
            Workbook book = new Workbook(m_app, x, Path.GetFullPath("Book" + (m_app.books.Count + 1)));
            m_app.books.Add(book);
            m_app.active = book;
            return book;
        }
    }

    public class Workbook
    {
        internal readonly Application app;
        internal readonly XLWorkbook X;
        internal readonly List<Worksheet> sheets = new List<Worksheet>();
        internal readonly List<Worksheet> selected = new List<Worksheet>();
        internal Worksheet Active;
        private XlFileFormat m_format = XlFileFormat.xlOpenXMLWorkbook;

        internal Workbook(Application app, XLWorkbook x, string path)
        {
            this.app = app;
            X = x;
            FullName = path;
            IXLWorksheet first = x.Worksheets.FirstOrDefault(w => w.TabActive) ?? x.Worksheet(1);
            Active = Sheet(first);
            selected.Add(Active);
        }

        public string FullName { get; private set; }
        public string Name { get { return System.IO.Path.GetFileName(FullName); } }
        public string Path { get { return System.IO.Path.GetDirectoryName(FullName); } }
        public Sheets Worksheets { get { return new Sheets(this, null); } }
        public Sheets Sheets { get { return Worksheets; } }
        public Names Names { get { return new Names(this); } }

        internal Worksheet Sheet(IXLWorksheet x)
        {
            Worksheet ws = sheets.FirstOrDefault(s => s.X == x);
            if (ws == null)
            {
                ws = new Worksheet(this, x);
                sheets.Add(ws);
            }
            return ws;
        }

        public void Save()
        {
            SaveAs(FullName, m_format);
        }

        public void SaveAs(object Filename, object FileFormat = null, object Password = null, object WriteResPassword = null,
                           object ReadOnlyRecommended = null, object CreateBackup = null, object AccessMode = null,
                           object ConflictResolution = null, object AddToMru = null, object TextCodepage = null,
                           object TextVisualLayout = null, object Local = null)
        {
            string path = System.IO.Path.GetFullPath((string)Filename);
            XlFileFormat format = Application.Has(FileFormat) ? (XlFileFormat)FileFormat : XlFileFormat.xlOpenXMLWorkbook;
            // Any format other than xlOpenXMLWorkbook is written as HTML, so a format such as CSV
            // still yields an HTML file, unlike Excel, which writes each format in its own form.
            if (format == XlFileFormat.xlOpenXMLWorkbook)
            {
                X.SaveAs(path);
            }
            else
            {
                File.WriteAllText(path, Sheets.Html(X.Worksheets.OrderBy(w => w.Position).Where(w => w.Visibility == XLWorksheetVisibility.Visible).Select(Sheet),
                                                    format == XlFileFormat.xlWebArchive));
            }
            FullName = path;
            m_format = format;
        }

        // Saving to a file would bind the workbook to that file; a copy goes through a stream,
        // which the workbook keeps as the base of its next save.
        public void SaveCopyAs(object Filename)
        {
            MemoryStream copy = new MemoryStream();
            X.SaveAs(copy);
            File.WriteAllBytes(System.IO.Path.GetFullPath((string)Filename), copy.ToArray());
        }

        public void Close(object SaveChanges = null, object Filename = null, object RouteWorkbook = null)
        {
            // Without SaveChanges the workbook closes unsaved and with no prompt, whatever
            // DisplayAlerts holds, whereas Excel asks the user about unsaved changes while alerts
            // are on.
            if (Application.Has(SaveChanges) && (bool)SaveChanges)
            {
                Save();
            }
            app.books.Remove(this);
            if (app.active == this)
            {
                app.active = app.books.LastOrDefault();
            }
            X.Dispose();
        }
    }

    public class Windows
    {
        private readonly Application m_app;

        internal Windows(Application app)
        {
            m_app = app;
        }

        public Window this[object index] { get { return new Window(m_app.Workbooks[index]); } }
    }

    public class Window
    {
        private readonly Workbook m_book;

        internal Window(Workbook book)
        {
            m_book = book;
        }

        public Sheets SelectedSheets { get { return new Sheets(m_book, m_book.selected); } }
    }
}
