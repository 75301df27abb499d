// The project's own grid (namespace IGSS.SuperGrid), written from what LogLevelControl calls: a
// grid of cells with a visual model each, column spans, auto sizing and stretching, and in-place
// editing of typed cells (a cell with a value type is edited, its text converted back to that type).
using System;
using System.Drawing;
using System.Windows.Forms;
using IGSS.SuperGrid.Cells.Real;
using IGSS.SuperGrid.VisualModels;

namespace IGSS.SuperGrid
{
    public enum ContextMenuStyle { None }
    public enum FocusStyle { None }
    public enum GridSpecialKeys { Default }

    public class Grid : UserControl
    {
        private Cell[,] m_cells = new Cell[0, 0];
        private int[] m_widths = new int[0];
        private int[] m_heights = new int[0];
        private TextBox m_editor;
        private int m_editRow = -1, m_editCol = -1;

        public int AutoSizeMinHeight { get; set; } = 24;
        public int AutoSizeMinWidth { get; set; } = 32;
        public bool AutoStretchColumnsToFitWidth { get; set; }
        public bool AutoStretchRowsToFitHeight { get; set; }
        public bool CustomSort { get; set; }
        public bool GridToolTipActive { get; set; }
        public ContextMenuStyle ContextMenuStyle { get; set; }
        public FocusStyle FocusStyle { get; set; }
        public GridSpecialKeys SpecialKeys { get; set; }

        public Grid()
        {
            DoubleBuffered = true;
            AutoScroll = true;
            BackColor = SystemColors.Window;
        }

        public int RowsCount { get { return m_cells.GetLength(0); } }
        public int ColumnsCount { get { return m_cells.GetLength(1); } }

        /// <summary>The cell at a position; a position that a column span covers gives the spanning cell.</summary>
        public Cell this[int row, int col]
        {
            get
            {
                for (int c = col; c >= 0; c--)
                    if (m_cells[row, c] != null)
                        return (c + m_cells[row, c].ColumnSpan > col) ? m_cells[row, c] : null;
                return null;
            }
            set { m_cells[row, col] = value; if (value != null) value.Grid = this; Invalidate(); }
        }

        public void Redim(int rows, int cols)
        {
            EndEdit(false);
            m_cells = new Cell[rows, cols];
            m_widths = new int[cols];
            m_heights = new int[rows];
            for (int c = 0; c < cols; c++) m_widths[c] = AutoSizeMinWidth;
            for (int r = 0; r < rows; r++) m_heights[r] = AutoSizeMinHeight;
            UpdateScroll();
        }

        /// <summary>Sizes each column and row to its cells' text (spanned cells size only rows).</summary>
        public void AutoSizeAll()
        {
            for (int c = 0; c < ColumnsCount; c++) m_widths[c] = AutoSizeMinWidth;
            for (int r = 0; r < RowsCount; r++)
            {
                m_heights[r] = AutoSizeMinHeight;
                for (int c = 0; c < ColumnsCount; c++)
                {
                    Cell cell = m_cells[r, c];
                    if (cell == null) continue;
                    Size size = TextRenderer.MeasureText(cell.DisplayText, Font);
                    m_heights[r] = Math.Max(m_heights[r], size.Height + 6);
                    if (cell.ColumnSpan <= 1) m_widths[c] = Math.Max(m_widths[c], size.Width + 8);
                }
            }
            UpdateScroll();
        }

        /// <summary>Spreads the free width over the columns so that they fill the client width.</summary>
        public void StretchColumnsToFitWidth()
        {
            int total = 0;
            foreach (int w in m_widths) total += w;
            int free = ClientSize.Width - total;
            if (free <= 0 || ColumnsCount == 0) return;
            for (int c = 0; c < ColumnsCount; c++) m_widths[c] += free / ColumnsCount;
            m_widths[ColumnsCount - 1] += free % ColumnsCount;
            UpdateScroll();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            if (AutoStretchColumnsToFitWidth)
            {
                AutoSizeAll();
                StretchColumnsToFitWidth();
            }
        }

        private void UpdateScroll()
        {
            int w = 0, h = 0;
            foreach (int x in m_widths) w += x;
            foreach (int y in m_heights) h += y;
            AutoScrollMinSize = new Size(w, h);
            Invalidate();
        }

        private Rectangle CellBounds(int row, int col)
        {
            int x = AutoScrollPosition.X, y = AutoScrollPosition.Y;
            for (int c = 0; c < col; c++) x += m_widths[c];
            for (int r = 0; r < row; r++) y += m_heights[r];
            int w = 0;
            int span = (m_cells[row, col] == null) ? 1 : Math.Max(1, m_cells[row, col].ColumnSpan);
            for (int c = col; c < Math.Min(col + span, ColumnsCount); c++) w += m_widths[c];
            return new Rectangle(x, y, w, m_heights[row]);
        }

        private bool HitTest(Point pt, out int row, out int col)
        {
            for (row = 0; row < RowsCount; row++)
                for (col = 0; col < ColumnsCount; col++)
                    if (m_cells[row, col] != null && CellBounds(row, col).Contains(pt))
                        return true;
            row = col = -1;
            return false;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            for (int r = 0; r < RowsCount; r++)
            {
                for (int c = 0; c < ColumnsCount; c++)
                {
                    Cell cell = m_cells[r, c];
                    if (cell == null) continue;
                    Rectangle rc = CellBounds(r, c);
                    Common model = cell.VisualModel ?? Common.Default;
                    using (SolidBrush back = new SolidBrush(model.BackColor.IsEmpty ? SystemColors.Window : model.BackColor))
                        e.Graphics.FillRectangle(back, rc);
                    e.Graphics.DrawRectangle(SystemPens.ControlLight, rc.X, rc.Y, rc.Width - 1, rc.Height - 1);
                    TextRenderer.DrawText(e.Graphics, cell.DisplayText, Font, Rectangle.Inflate(rc, -3, 0),
                        model.ForeColor.IsEmpty ? SystemColors.WindowText : model.ForeColor, Flags(model.TextAlignment));
                    c += Math.Max(1, cell.ColumnSpan) - 1;
                }
            }
        }

        private static TextFormatFlags Flags(ContentAlignment a)
        {
            TextFormatFlags f = TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis;
            if (a == ContentAlignment.MiddleCenter || a == ContentAlignment.TopCenter || a == ContentAlignment.BottomCenter)
                f |= TextFormatFlags.HorizontalCenter;
            else if (a == ContentAlignment.MiddleRight || a == ContentAlignment.TopRight || a == ContentAlignment.BottomRight)
                f |= TextFormatFlags.Right;
            return f;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            EndEdit(true);
            int row, col;
            if (HitTest(e.Location, out row, out col) && m_cells[row, col].DataType != null)
            {
                BeginEdit(row, col);
            }
        }

        /// <summary>Opens an edit box over a typed cell.</summary>
        public void BeginEdit(int row, int col)
        {
            EndEdit(true);
            m_editRow = row;
            m_editCol = col;
            m_editor = new TextBox();
            m_editor.Bounds = CellBounds(row, col);
            m_editor.Text = m_cells[row, col].DisplayText;
            m_editor.KeyDown += delegate (object s, KeyEventArgs k)
            {
                if (k.KeyCode == Keys.Enter) { EndEdit(true); k.Handled = true; }
                else if (k.KeyCode == Keys.Escape) { EndEdit(false); k.Handled = true; }
            };
            m_editor.Leave += delegate { EndEdit(true); };
            Controls.Add(m_editor);
            m_editor.Focus();
            m_editor.SelectAll();
        }

        /// <summary>Closes the edit box; with commit, its text converted to the cell's type becomes
        /// the value (text that does not convert leaves the value unchanged).</summary>
        public void EndEdit(bool commit)
        {
            TextBox editor = m_editor;
            if (editor == null) return;
            m_editor = null;
            if (commit && m_editRow < RowsCount && m_editCol < ColumnsCount && m_cells[m_editRow, m_editCol] != null)
            {
                Cell cell = m_cells[m_editRow, m_editCol];
                try
                {
                    cell.Value = Convert.ChangeType(editor.Text, cell.DataType);
                }
                catch (Exception)
                {
                    System.Media.SystemSounds.Beep.Play();
                }
            }
            Controls.Remove(editor);
            editor.Dispose();
            Invalidate();
        }
    }
}

namespace IGSS.SuperGrid.VisualModels
{
    public class Common
    {
        internal static readonly Common Default = new Common(true);

        public Common(bool readOnly)
        {
        }

        public Color BackColor { get; set; }
        public Color ForeColor { get; set; }
        public ContentAlignment TextAlignment { get; set; } = ContentAlignment.MiddleLeft;
    }
}

namespace IGSS.SuperGrid.Cells.Real
{
    public class Cell
    {
        private object m_value;

        public Cell(object value, Type type) : this(value, type, null)
        {
        }

        public Cell(object value, Type type, Common visualModel)
        {
            m_value = value;
            DataType = type;
            VisualModel = visualModel;
        }

        internal Grid Grid { get; set; }
        public Type DataType { get; }
        public Common VisualModel { get; set; }
        public int ColumnSpan { get; set; } = 1;
        public object Tag { get; set; }

        public object Value
        {
            get { return m_value; }
            set { m_value = value; if (Grid != null) Grid.Invalidate(); }
        }

        internal string DisplayText { get { return (m_value == null) ? "" : m_value.ToString(); } }
    }
}
