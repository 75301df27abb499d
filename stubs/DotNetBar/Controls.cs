// Stand-in for the DevComponents DotNetBar suite: plain controls and styles on WinForms.
// Own code, written from the callers in this repository.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar {
    /// <summary>Look of an element; kept as set, drawing stays with WinForms.</summary>
    public class ElementStyle : Component {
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
    }

    /// <summary>A colour given directly or by the part of the colour scheme that it takes.</summary>
    public class ColorEx {
        public Color Color { get; set; }
        public eColorSchemePart ColorSchemePart { get; set; }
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
    }

    public class LabelX : Label {
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public bool WordWrap { get { return !AutoSize; } set { AutoSize = !value; } }
        public eDotNetBarStyle Style { get; set; }
        public int PaddingLeft { get { return Padding.Left; } set { Padding = new Padding(value, Padding.Top, Padding.Right, Padding.Bottom); } }
        public StringAlignment TextAlignment {
            get { return TextAlign == ContentAlignment.MiddleCenter ? StringAlignment.Center : TextAlign == ContentAlignment.MiddleRight ? StringAlignment.Far : StringAlignment.Near; }
            set { TextAlign = value == StringAlignment.Center ? ContentAlignment.MiddleCenter : value == StringAlignment.Far ? ContentAlignment.MiddleRight : ContentAlignment.MiddleLeft; }
        }
    }
}
