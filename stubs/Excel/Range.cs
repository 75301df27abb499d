// Stand-in for Excel automation (Microsoft.Office.Interop.Excel): cell ranges, comments and
// workbook names over ClosedXML. Values are written as Excel takes typed text in the current
// culture: "=..." is a formula, text that reads as a number or a date becomes one, "" empties
// the cell.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using ClosedXML.Excel;

namespace Microsoft.Office.Interop.Excel
{
    public class Range
    {
        // The last Find, which FindNext repeats.
        private static object[] s_find;

        internal readonly int r2, c2;

        internal Range(Worksheet sheet, int row, int col, int row2, int col2)
        {
            Worksheet = sheet;
            Row = row;
            Column = col;
            r2 = row2;
            c2 = col2;
        }

        public Worksheet Worksheet { get; private set; }
        public int Row { get; private set; }
        public int Column { get; private set; }
        public long CountLarge { get { return (long)(r2 - Row + 1) * (c2 - Column + 1); } }
        public int Count { get { return (int)CountLarge; } }
        public Range Cells { get { return this; } }
        private IXLCell Cell { get { return Worksheet.X.Cell(Row, Column); } }
        public string Text { get { return Cell.GetFormattedString(); } }

        // Cells[row, column] counts from this range's corner; Range[cell1, cell2] spans two cells.
        public dynamic this[object RowIndex, object ColumnIndex = null]
        {
            get
            {
                if (RowIndex is Range || RowIndex is string)
                {
                    return Worksheet.get_Range(RowIndex, ColumnIndex);
                }
                int r = Row + Convert.ToInt32(RowIndex) - 1, c = Column + Convert.ToInt32(ColumnIndex) - 1;
                return new Range(Worksheet, r, c, r, c);
            }
        }

        // One cell gives its value; more give a 1-based object[rows, columns]. Setting takes either.
        public object Value2
        {
            get
            {
                if (CountLarge == 1)
                {
                    return Get(Cell);
                }
                object[,] values = (object[,])Array.CreateInstance(typeof(object), new[] { r2 - Row + 1, c2 - Column + 1 }, new[] { 1, 1 });
                for (int r = Row; r <= r2; r++)
                {
                    for (int c = Column; c <= c2; c++)
                    {
                        values[r - Row + 1, c - Column + 1] = Get(Worksheet.X.Cell(r, c));
                    }
                }
                return values;
            }
            set
            {
                Array arr = value as Array;
                for (int r = Row; r <= r2; r++)
                {
                    for (int c = Column; c <= c2; c++)
                    {
                        if (arr == null)
                        {
                            Put(Worksheet.X.Cell(r, c), value);
                        }
                        else if (r - Row <= arr.GetUpperBound(0) - arr.GetLowerBound(0) && c - Column <= arr.GetUpperBound(1) - arr.GetLowerBound(1))
                        {
                            Put(Worksheet.X.Cell(r, c), arr.GetValue(arr.GetLowerBound(0) + r - Row, arr.GetLowerBound(1) + c - Column));
                        }
                    }
                }
            }
        }

        private static object Get(IXLCell cell)
        {
            XLCellValue v = cell.Value;
            switch (v.Type)
            {
                case XLDataType.Blank: return null;
                case XLDataType.Boolean: return v.GetBoolean();
                case XLDataType.Text: return v.GetText();
                // An error cell gives its text, such as #DIV/0!, while Excel's Value2 gives an
                // Int32 error code for it.
                case XLDataType.Error: return cell.GetFormattedString();
                default: return v.GetUnifiedNumber();
            }
        }

        private static void Put(IXLCell cell, object value)
        {
            string s = value as string;
            double d;
            DateTime t;
            if (value == null || s == "")
            {
                cell.Value = Blank.Value;
            }
            else if (s == null)
            {
                cell.Value = value is bool ? (XLCellValue)(bool)value : value is DateTime ? (XLCellValue)(DateTime)value
                           : Convert.ToDouble(value, CultureInfo.InvariantCulture);
            }
            else if (s.StartsWith("=") && s.Length > 1)
            {
                cell.FormulaA1 = s.Substring(1);
            }
            else if (double.TryParse(s, NumberStyles.Float, CultureInfo.CurrentCulture, out d))
            {
                cell.Value = d;
            }
            else if (DateTime.TryParse(s, CultureInfo.CurrentCulture, DateTimeStyles.None, out t))
            {
                cell.Value = t;
            }
            else
            {
                cell.Value = s;
            }
        }

        // Setting a name defines it in the workbook for this range, replacing one of that name.
        public object Name
        {
            set
            {
                XLWorkbook book = Worksheet.book.X;
                if (book.DefinedNames.Contains((string)value))
                {
                    book.DefinedNames.Delete((string)value);
                }
                book.DefinedNames.Add((string)value, Worksheet.X.Range(Row, Column, r2, c2));
            }
        }

        public Comment Comment { get { return Cell.HasComment ? new Comment(Cell) : null; } }

        public Comment AddComment(object Text = null)
        {
            // An existing comment is deleted and replaced, while Excel's AddComment fails when the
            // cell already has one.
            Cell.GetComment()?.Delete();
            Cell.CreateComment().AddText(Convert.ToString(Text));
            return new Comment(Cell);
        }

        public void Clear()
        {
            Worksheet.X.Range(Row, Column, r2, c2).Clear(XLClearOptions.All);
        }

        // Position in points from the sheet's top left corner.
        public double Left
        {
            get { return Enumerable.Range(1, Column - 1).Sum(c => Worksheet.X.Column(c).Width * 7 + 5) * 0.75; }
        }

        public double Top
        {
            get { return Enumerable.Range(1, Row - 1).Sum(r => Worksheet.X.Row(r).Height); }
        }

        // The search starts after After (else after the top left cell), goes by rows or columns,
        // wraps round, and gives the first cell whose value or comment matches, or null.
        public Range Find(object What, object After = null, object LookIn = null, object LookAt = null, object SearchOrder = null,
                          XlSearchDirection SearchDirection = XlSearchDirection.xlNext, object MatchCase = null,
                          object MatchByte = null, object SearchFormat = null)
        {
            s_find = new object[] { What, LookIn, LookAt, SearchOrder, MatchCase };
            Range after = Application.Has(After) ? (Range)After : this;
            // SearchDirection is never read, so xlPrevious still searches forward, unlike Excel,
            // which then searches backwards from After.
            bool byRows = Equals(SearchOrder, XlSearchOrder.xlByRows), comments = Equals(LookIn, XlFindLookIn.xlComments);
            bool whole = Equals(LookAt, XlLookAt.xlWhole);
            StringComparison cmp = Application.Has(MatchCase) && (bool)MatchCase ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            string what = Convert.ToString(What);
            Func<int, int, long> key = (r, c) => byRows ? (long)r << 16 | (long)c : (long)c << 32 | (long)r;
            var hits = Worksheet.X.CellsUsed(XLCellsUsedOptions.All)
                .Where(x => x.Address.RowNumber >= Row && x.Address.RowNumber <= r2 && x.Address.ColumnNumber >= Column && x.Address.ColumnNumber <= c2)
                .Select(x => new { x, text = comments ? (x.HasComment ? x.GetComment().Text : null) : x.GetFormattedString() })
                .Where(h => h.text != null && (whole ? string.Equals(h.text, what, cmp) : h.text.IndexOf(what, cmp) >= 0))
                .Select(h => h.x.Address)
                .OrderBy(a => key(a.RowNumber, a.ColumnNumber))
                .ToList();
            if (hits.Count == 0)
            {
                return null;
            }
            long from = key(after.Row, after.Column);
            IXLAddress hit = hits.FirstOrDefault(a => key(a.RowNumber, a.ColumnNumber) > from) ?? hits[0];
            return new Range(Worksheet, hit.RowNumber, hit.ColumnNumber, hit.RowNumber, hit.ColumnNumber);
        }

        public Range FindNext(object After = null)
        {
            return Find(s_find[0], After, s_find[1], s_find[2], s_find[3], XlSearchDirection.xlNext, s_find[4]);
        }
    }

    public class Comment
    {
        private readonly IXLCell m_cell;

        internal Comment(IXLCell cell)
        {
            m_cell = cell;
        }

        // Inserts Text at Start (or overwrites all with it) and gives the whole text.
        public string Text(object Text = null, object Start = null, object Overwrite = null)
        {
            string cur = m_cell.GetComment().Text, add = Text as string;
            if (!string.IsNullOrEmpty(add))
            {
                cur = Application.Has(Overwrite) && (bool)Overwrite ? add : cur.Insert(Math.Min(cur.Length, Convert.ToInt32(Start) - 1), add);
                m_cell.GetComment().ClearText().AddText(cur);
            }
            return cur;
        }

        public void Delete()
        {
            m_cell.GetComment().Delete();
        }

        public Shape Shape { get { return new Shape(m_cell.GetComment().Style.Size); } }
    }

    // The box of a comment; sizes in points.
    public class Shape
    {
        private readonly IXLDrawingSize m_size;

        internal Shape(IXLDrawingSize size)
        {
            m_size = size;
        }

        public float Width
        {
            get { return (float)m_size.Width; }
            set { m_size.Width = value; }
        }

        public float Height
        {
            get { return (float)m_size.Height; }
            set { m_size.Height = value; }
        }
    }

    public class Names : IEnumerable
    {
        private readonly Workbook m_book;

        internal Names(Workbook book)
        {
            m_book = book;
        }

        public IEnumerator GetEnumerator()
        {
            return m_book.X.DefinedNames.Select(n => new Name(m_book, n.Name)).ToList().GetEnumerator();
        }

        // Excel's rule: a letter, '_' or '\' first, then letters, digits, '_', '.', '\'; no cell address.
        public Name Add(object Name = null, object RefersTo = null, object Visible = null, object MacroType = null,
                        object ShortcutKey = null, object Category = null, object NameLocal = null, object RefersToLocal = null,
                        object CategoryLocal = null, object RefersToR1C1 = null, object RefersToR1C1Local = null)
        {
            string name = (string)Name;
            // An invalid name throws ArgumentException where Excel raises a COM error, and
            // RefersTo must be a Range here, while Excel also takes a reference given as a formula
            // string starting with '='.
            if (!Regex.IsMatch(name, @"^[\p{L}_\\][\p{L}\d_.\\]*$") || Regex.IsMatch(name, @"^([A-Za-z]{1,3}\d+|[RrCc])$"))
            {
                throw new ArgumentException("Invalid name: " + name);
            }
            ((Range)RefersTo).Name = name;
            return new Name(m_book, name);
        }
    }

    // Excel's Name object; its Name property sits in a base class, as C# allows no member named as its class.
    public class Name : NameBase
    {
        internal Name(Workbook book, string name) : base(book, name)
        {
        }
    }

    public abstract class NameBase
    {
        private readonly Workbook m_book;

        internal NameBase(Workbook book, string name)
        {
            m_book = book;
            Name = name;
        }

        public string Name { get; private set; }

        public void Delete()
        {
            m_book.X.DefinedNames.Delete(Name);
        }
    }
}
