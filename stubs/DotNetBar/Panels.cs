// Stand-in for the DevComponents DotNetBar suite: panels, buttons, tabs and bars on WinForms.
// Own code, written from the callers in this repository.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar {
    public class PanelEx : Panel {
        public ItemStyle Style { get; } = new ItemStyle();
        public ItemStyle StyleMouseDown { get; } = new ItemStyle();
        public ItemStyle StyleMouseOver { get; } = new ItemStyle();
        public eDotNetBarStyle ColorSchemeStyle { get; set; }
        public Color CanvasColor { get; set; }
        public bool MarkupUsesStyleAlignment { get; set; }
        /// <summary>Paints the style's back colours, border and the text, as the real panel does.</summary>
        protected override void OnPaint(PaintEventArgs e) {
            base.OnPaint(e);
            if (GetType() != typeof(PanelEx)) return; // the derived panels draw their own parts
            Style.Paint(e.Graphics, ClientRectangle);
            if (Text.Length > 0) Style.PaintText(e.Graphics, Text, ClientRectangle, Font);
        }
        public override string Text { get { return base.Text; } set { base.Text = value; Invalidate(); } }
    }

    public class ButtonX : Button {
        public bool AntiAlias { get; set; }
        public eButtonTextAlignment TextAlignment { get; set; }
        public bool Checked { get; set; }
        public eImagePosition ImagePosition { get; set; }
        public eButtonColor ColorTable { get; set; }
        public eDotNetBarStyle Style { get; set; }
    }

    /// <summary>A panel with a title bar on top.</summary>
    public class ExpandablePanel : PanelEx {
        readonly Label title = new Label { Dock = DockStyle.Top, Height = 22, TextAlign = ContentAlignment.MiddleLeft };
        public ExpandablePanel() { Controls.Add(title); }
        public bool Expanded { get; set; } = true;
        public bool ExpandButtonVisible { get; set; }
        public ItemStyle TitleStyle { get; } = new ItemStyle();
        public string TitleText { get { return title.Text; } set { title.Text = value; } }
    }
}
