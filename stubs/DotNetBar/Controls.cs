// Stand-in for the DevComponents DotNetBar suite: plain controls and styles on WinForms.
// Own code, written from the callers in this repository.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar {
    /// <summary>Look of an element; kept as set, drawing stays with WinForms.</summary>
    public class ElementStyle : Component {
        public eColorSchemePart BackColor2SchemePart { get; set; }
        public eColorSchemePart BorderTopColorSchemePart { get; set; }
        public Color BorderColor { get; set; }
        public Color BorderColorLight { get; set; }
        public Color BorderRightColor { get; set; }
        public int BackColorGradientAngle { get; set; }
        public string Name { get; set; }
        public string Class { get; set; } = "";
        public eCornerType CornerType { get; set; }
        public eStyleTextAlignment TextAlignment { get; set; }
        public Color TextColor { get; set; }
        public Color BackColor { get; set; }
        public Font Font { get; set; }
        public int PaddingLeft { get; set; }
        public int PaddingRight { get; set; }
        public int PaddingTop { get; set; }
        public int PaddingBottom { get; set; }
        public eColorSchemePart BackColorSchemePart { get; set; }
        public int CornerDiameter { get; set; }
        public eCornerType CornerTypeTopLeft { get; set; }
        public eCornerType CornerTypeBottomLeft { get; set; }
        public eStyleBorderType BorderLeft { get; set; }
        public eStyleBorderType BorderRight { get; set; }
        public eStyleBorderType BorderTop { get; set; }
        public eStyleBorderType BorderBottom { get; set; }
        public int BorderLeftWidth { get; set; }
        public int BorderRightWidth { get; set; }
        public int BorderTopWidth { get; set; }
        public int BorderBottomWidth { get; set; }
        public BlendCollection BackColorBlend { get; } = new BlendCollection();
    }

    /// <summary>A colour given directly or by the part of the colour scheme that it takes.</summary>
    public class ColorEx {
        public Color Color { get; set; }
        public eColorSchemePart ColorSchemePart { get; set; }
        public byte Alpha { get; set; } = 255;
    }

    /// <summary>Look of a panel; kept as set, drawing stays with WinForms.</summary>
    public class ItemStyle {
        public StringAlignment Alignment { get; set; }
        public eBorderType Border { get; set; }
        public eBorderSide BorderSide { get; set; }
        public ColorEx BorderColor { get; } = new ColorEx();
        public ColorEx ForeColor { get; } = new ColorEx();
        public ColorEx BackColor1 { get; } = new ColorEx();
        public ColorEx BackColor2 { get; } = new ColorEx();
        public int GradientAngle { get; set; }
        public int MarginLeft { get; set; }
        public int BorderWidth { get; set; }
        public int CornerDiameter { get; set; }
        public eCornerType CornerType { get; set; }
        public StringAlignment LineAlignment { get; set; }
        public bool WordWrap { get; set; }
        public Image BackgroundImage { get; set; }
        public eBackgroundImagePosition BackgroundImagePosition { get; set; }

        /// <summary>Fills the rectangle with the back colours and draws the border.</summary>
        public void Paint(Graphics g, Rectangle r) {
            if (r.Width <= 0 || r.Height <= 0) return;
            // Only the Color of each ColorEx is used: ColorSchemePart and Alpha are ignored, so a
            // colour given only by a scheme part leaves the fill out. The real style resolves the
            // scheme part from the colour scheme.
            Color c1 = BackColor1.Color, c2 = BackColor2.Color.IsEmpty ? c1 : BackColor2.Color;
            if (!c1.IsEmpty)
                using (var b = new System.Drawing.Drawing2D.LinearGradientBrush(r, c1, c2, GradientAngle)) g.FillRectangle(b, r);
            if (BackgroundImage != null) g.DrawImage(BackgroundImage, r);
            // CornerType and CornerDiameter are ignored, so the border is always a square
            // rectangle rather than the rounded or diagonal corners the real panel draws.
            if (Border != eBorderType.None)
                using (var p = new Pen(BorderColor.Color.IsEmpty ? SystemColors.ControlDark : BorderColor.Color, Math.Max(1, BorderWidth)))
                    g.DrawRectangle(p, r.X, r.Y, r.Width - 1, r.Height - 1);
        }

        public void PaintText(Graphics g, string text, Rectangle r, Font font) {
            using (var f = new StringFormat { Alignment = Alignment, LineAlignment = LineAlignment })
            using (var b = new SolidBrush(ForeColor.Color.IsEmpty ? SystemColors.ControlText : ForeColor.Color)) {
                if (!WordWrap) f.FormatFlags |= StringFormatFlags.NoWrap;
                g.DrawString(text, font, b, r, f);
            }
        }
    }

    public class LabelX : Label {
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        /// <summary>
        /// Tied to AutoSize in this stub, so turning word wrap on turns auto-sizing off; in the
        /// real LabelX the two are separate properties.
        /// </summary>
        public bool WordWrap { get { return !AutoSize; } set { AutoSize = !value; } }
        public eDotNetBarStyle Style { get; set; }
        /// <summary>On (the default): the text's markup (tags, &lt;br/&gt;, entities) is drawn as the plain text it marks up.</summary>
        public bool EnableMarkup { get; set; } = true;
        public int PaddingLeft { get { return Padding.Left; } set { Padding = new Padding(value, Padding.Top, Padding.Right, Padding.Bottom); } }
        public StringAlignment TextAlignment {
            get { return TextAlign == ContentAlignment.MiddleCenter ? StringAlignment.Center : TextAlign == ContentAlignment.MiddleRight ? StringAlignment.Far : StringAlignment.Near; }
            set { TextAlign = value == StringAlignment.Center ? ContentAlignment.MiddleCenter : value == StringAlignment.Far ? ContentAlignment.MiddleRight : ContentAlignment.MiddleLeft; }
        }
        protected override void OnPaint(PaintEventArgs e) {
            string text = Text ?? "";
            if (!EnableMarkup || (text.IndexOf('<') < 0 && text.IndexOf('&') < 0)) { base.OnPaint(e); return; }
            // The real LabelX draws the markup's formatting, such as bold and font tags. Here <br>
            // tags become line breaks, other tags are dropped and entities are decoded; for
            // example, "a<br/>b &amp; <b>c</b>" shows "a" and then "b & c" on the next line.
            text = System.Text.RegularExpressions.Regex.Replace(text, "<br */?>", "\n", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            text = System.Net.WebUtility.HtmlDecode(System.Text.RegularExpressions.Regex.Replace(text, "<[^>]*>", "")).Replace('\u00A0', ' ');
            TextFormatFlags f = TextFormatFlags.NoPrefix | (AutoSize ? TextFormatFlags.SingleLine : TextFormatFlags.WordBreak)
                | (TextAlignment == StringAlignment.Center ? TextFormatFlags.HorizontalCenter : TextAlignment == StringAlignment.Far ? TextFormatFlags.Right : TextFormatFlags.Left)
                | ((TextAlign & (ContentAlignment.MiddleLeft | ContentAlignment.MiddleCenter | ContentAlignment.MiddleRight)) != 0 ? TextFormatFlags.VerticalCenter : TextFormatFlags.Top);
            Rectangle r = new Rectangle(Padding.Left, Padding.Top, ClientSize.Width - Padding.Horizontal, ClientSize.Height - Padding.Vertical);
            TextRenderer.DrawText(e.Graphics, text, Font, r, Enabled ? ForeColor : SystemColors.GrayText, f);
        }
    }
}
