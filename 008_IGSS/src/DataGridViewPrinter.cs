using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace IGSS {
    /// <summary>
    /// Prints the rows of a data grid view page by page from a PrintDocument's PrintPage handler:
    /// the handler calls DrawDataGridView for each page and prints another page while it returns
    /// true. The visible columns are printed as shown, shrunk to the page width when wider.
    /// </summary>
    public class DataGridViewPrinter {
        private DataGridView m_grid;
        private bool m_centerOnPage;
        private bool m_withTitle;
        private string m_title;
        private Font m_titleFont;
        private Color m_titleColor;
        private bool m_withPaging;
        // The next row to print and the page being printed; both go back to the start after the
        // last page, so the same printer serves the next preview or print.
        private int m_nextRow = 0;
        private int m_pageNumber = 0;

        /// <summary>
        /// The document whose page settings (paper, margins, orientation) the pages use.
        /// </summary>
        public PrintDocument ThePrintDocument1;

        public DataGridViewPrinter(DataGridView grid, PrintDocument printDocument, bool centerOnPage, bool withTitle,
            string title, Font titleFont, Color titleColor, bool withPaging) {
            m_grid = grid;
            ThePrintDocument1 = printDocument;
            m_centerOnPage = centerOnPage;
            m_withTitle = withTitle;
            m_title = title;
            m_titleFont = titleFont;
            m_titleColor = titleColor;
            m_withPaging = withPaging;
        }

        /// <summary>
        /// Draws one page: title, column headers and as many rows as fit. True when rows remain
        /// for another page.
        /// </summary>
        public bool DrawDataGridView(Graphics g) {
            // The printer's page is drawn in points: Mono's print surface (libgdiplus) draws text in
            // points whatever the page unit, so text and cells only line up there. The preview's
            // page image keeps hundredths of an inch, its pixels, for both.
            float unit = 1f;
            if (!ThePrintDocument1.PrintController.IsPreview) {
                g.PageUnit = GraphicsUnit.Point;
                unit = 0.72f;
            }
            PageSettings page = ThePrintDocument1.DefaultPageSettings;
            // The paper, turned with the page (Mono's page bounds already leave the margins out)
            Size paper = page.Landscape ? new Size(page.PaperSize.Height, page.PaperSize.Width) : new Size(page.PaperSize.Width, page.PaperSize.Height);
            RectangleF area = new RectangleF(page.Margins.Left * unit, page.Margins.Top * unit,
                (paper.Width - page.Margins.Left - page.Margins.Right) * unit, (paper.Height - page.Margins.Top - page.Margins.Bottom) * unit);
            Font font = m_grid.Font;
            float lineHeight = font.GetHeight(g) + 4;

            List<DataGridViewColumn> columns = m_grid.getVisibleColumns();
            // Screen pixels (96 to the inch) become page units; a grid wider than the page is
            // shrunk to fit, its text with it.
            float pixel = 100f / 96f * unit;
            float totalWidth = 0;
            foreach (DataGridViewColumn c in columns) {
                totalWidth += c.Width * pixel;
            }
            float scale = (totalWidth > area.Width && totalWidth > 0) ? area.Width / totalWidth : 1f;
            float left = area.Left;
            if (m_centerOnPage) {
                left += (area.Width - totalWidth * scale) / 2;
            }

            m_pageNumber++;
            float y = area.Top;
            if (m_withTitle && !String.IsNullOrEmpty(m_title)) {
                using (Brush b = new SolidBrush(m_titleColor)) {
                    g.DrawString(m_title, m_titleFont, b, area.Left, y);
                }
                y += m_titleFont.GetHeight(g) + 4;
            }
            float bottom = area.Bottom - (m_withPaging ? lineHeight : 0);

            using (StringFormat format = new StringFormat(StringFormatFlags.NoWrap) { Trimming = StringTrimming.EllipsisCharacter, LineAlignment = StringAlignment.Center })
            using (Font headerFont = new Font(font, FontStyle.Bold)) {
                drawLine(g, columns, scale * pixel, scale, left, y, lineHeight, headerFont, format, Brushes.LightGray, c => c.HeaderText);
                y += lineHeight;

                while (m_nextRow < m_grid.Rows.Count && y + lineHeight <= bottom) {
                    DataGridViewRow row = m_grid.Rows[m_nextRow++];
                    if (row.IsNewRow || !row.Visible) {
                        continue;
                    }
                    drawLine(g, columns, scale * pixel, scale, left, y, lineHeight, font, format, null, c => Convert.ToString(row.Cells[c.Index].FormattedValue));
                    y += lineHeight;
                }
            }

            if (m_withPaging) {
                g.DrawString("" + m_pageNumber, font, Brushes.Black, area.Left + area.Width / 2, area.Bottom - lineHeight);
            }

            if (m_nextRow < m_grid.Rows.Count) {
                return true;
            }
            m_nextRow = 0;
            m_pageNumber = 0;
            return false;
        }

        private static void drawLine(Graphics g, List<DataGridViewColumn> columns, float scale, float shrink, float x, float y, float height,
            Font font, StringFormat format, Brush background, Func<DataGridViewColumn, string> textOf) {
            foreach (DataGridViewColumn c in columns) {
                RectangleF cell = new RectangleF(x, y, c.Width * scale, height);
                if (background != null) {
                    g.FillRectangle(background, cell);
                }
                g.DrawRectangle(Pens.Gray, cell.X, cell.Y, cell.Width, cell.Height);
                // The text is laid out in the unshrunk cell and shrunk with it: libgdiplus would lay
                // out a smaller font on rounded glyph positions, wider than its cell.
                GraphicsState state = g.Save();
                g.TranslateTransform(cell.X, cell.Y);
                g.ScaleTransform(shrink, shrink);
                g.DrawString(textOf(c), font, Brushes.Black, new RectangleF(2, 0, cell.Width / shrink - 4, cell.Height / shrink), format);
                g.Restore(state);
                x += cell.Width;
            }
        }
    }
}
