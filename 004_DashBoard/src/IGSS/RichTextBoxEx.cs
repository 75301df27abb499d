using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace IGSS
{
    /// <summary>A rich text box that prints its text page by page.</summary>
    public class RichTextBoxEx : RichTextBox
    {
        /// <summary>
        /// Lays out the text from charFrom to charTo in the page's margin bounds, draws it unless
        /// measureOnly, and returns the index of the first character that did not fit.
        /// </summary>
        public int FormatRange(bool measureOnly, PrintPageEventArgs e, int charFrom, int charTo)
        {
            string text = Text.Substring(charFrom, charTo - charFrom);
            RectangleF area = e.MarginBounds;
            using (StringFormat fmt = new StringFormat(StringFormat.GenericTypographic))
            {
                if (!WordWrap)
                    fmt.FormatFlags |= StringFormatFlags.NoWrap;
                fmt.Trimming = StringTrimming.Word;
                int chars, lines;
                e.Graphics.MeasureString(text, Font, area.Size, fmt, out chars, out lines);
                // at least one character a page, so that paging always ends
                chars = Math.Max(Math.Min(chars, text.Length), Math.Min(1, text.Length));
                if (!measureOnly)
                    using (Brush b = new SolidBrush(ForeColor))
                        e.Graphics.DrawString(text.Substring(0, chars), Font, b, area, fmt);
                return charFrom + chars;
            }
        }

        /// <summary>Ends a print; the layout keeps no state between pages.</summary>
        public void FormatRangeDone()
        {
        }
    }
}
