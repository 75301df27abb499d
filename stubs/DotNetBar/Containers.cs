// Stand-in for the DevComponents DotNetBar suite: item containers and simple items.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar {
    /// <summary>Holds sub-items in a row or column inside a bar or menu.</summary>
    public class ItemContainer : BaseItem {
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        eOrientation orientation;
        /// <summary>Row or column; the designer may set it after the view is made, so the view follows.</summary>
        public eOrientation LayoutOrientation {
            get { return orientation; }
            set {
                orientation = value;
                var v = ViewIfMade as FlowLayoutPanel;
                if (v == null) return;
                v.FlowDirection = FlowOf(value);
                (GetOwner() as ItemControl)?.RecalcLayout();
            }
        }
        static FlowDirection FlowOf(eOrientation o) { return o == eOrientation.Vertical ? FlowDirection.TopDown : FlowDirection.LeftToRight; }
        /// <summary>
        /// Both alignments and ItemSpacing are only stored. The FlowLayoutPanel that CreateView
        /// builds does not use them, while the real container places its items by them.
        /// </summary>
        public eHorizontalItemsAlignment HorizontalItemAlignment { get; set; }
        public eVerticalItemsAlignment VerticalItemAlignment { get; set; }
        public int ItemSpacing { get; set; }
        /// <summary>
        /// Read only when CreateView builds the panel, so a later change does not resize a
        /// container already shown.
        /// </summary>
        public Size MinimumSize { get; set; }
        protected override Control CreateView() {
            return new FlowLayoutPanel { AutoSize = true, WrapContents = false, MinimumSize = MinimumSize, FlowDirection = FlowOf(orientation) };
        }
        protected override void UpdateView(Control v) {
            v.Controls.Clear();
            foreach (BaseItem i in SubItems) v.Controls.Add(i.View);
        }
        protected internal override void OnSubItemsChanged() {
            if (!HasView) return;
            UpdateView(View);
            (GetOwner() as ItemControl)?.RecalcLayout();
        }
    }

    public class LabelItem : BaseItem {
        public StringAlignment TextLineAlignment { get; set; }
        public string GlobalName { get; set; }
        public LabelItem() { }
        public LabelItem(string name, string text) : base(name, text) { }
        public StringAlignment TextAlignment { get; set; }
        /// <summary>
        /// The border and padding settings here are only stored; nothing draws the border or pads
        /// the text, unlike the real LabelItem.
        /// </summary>
        public eBorderSide BorderSide { get; set; }
        public eBorderType BorderType { get; set; }
        public int PaddingTop { get; set; }
        public int PaddingBottom { get; set; }
        public int PaddingLeft { get; set; }
        public int PaddingRight { get; set; }
        public Color SingleLineColor { get; set; }
        public Image Image { get { return ((Label)View).Image; } set { var l = (Label)View; l.Image = value; l.ImageAlign = ContentAlignment.MiddleLeft; l.TextAlign = ContentAlignment.MiddleRight; } }
        public Color ForeColor { get { return View.ForeColor; } set { View.ForeColor = value; } }
        public int Width { get { return View.Width; } set { var l = (Label)View; l.AutoSize = false; l.Width = value; l.Height = Math.Max(l.Height, l.PreferredHeight); } }
    }
}
