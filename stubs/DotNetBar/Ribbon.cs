// Stand-in for the DevComponents DotNetBar suite: item hosts and the ribbon (tabs, panels, bars)
// built on plain WinForms controls. Own code, written from the callers in this repository.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar {
    /// <summary>A control that shows its items' views in a row or column.</summary>
    public class ItemControl : Control {
        readonly SubItemsCollection items;
        protected readonly FlowLayoutPanel Flow = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoSize = false, WrapContents = false };

        public ItemControl() {
            items = new SubItemsCollection(null, this);
            Controls.Add(Flow);
        }
        public SubItemsCollection Items { get { return items; } }
        public string LicenseKey { get { return ""; } set { } }
        public eDotNetBarStyle Style { get; set; }
        /// <summary>
        /// BackgroundStyle is only held: nothing in this stub reads it, while in DotNetBar it sets
        /// how the control's background is drawn.
        /// </summary>
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();

        /// <summary>The form's keys reach the items here, so that their Shortcuts click them.</summary>
        protected override void OnHandleCreated(EventArgs e) {
            base.OnHandleCreated(e);
            Form f = FindForm();
            if (f == null) return;
            f.KeyPreview = true;
            f.KeyDown += (s, k) => { if (!k.Handled && Enabled && Dispatch(items, k.KeyData)) k.Handled = true; };
        }
        static bool Dispatch(SubItemsCollection list, Keys key) {
            foreach (BaseItem i in list) {
                if (!i.Visible || !i.Enabled) continue;
                foreach (eShortcut s in i.Shortcuts)
                    if (KeysOf(s) == key) {
                        var c = i as CheckBoxItem;
                        if (c != null) c.SetChecked(!c.Checked, eEventSource.Keyboard);
                        i.RaiseClick();
                        return true;
                    }
                if (Dispatch(i.SubItems, key)) return true;
            }
            return false;
        }
        /// <summary>CtrlShiftS is Control+Shift+S, AltDown is Alt+Down, Del and Ins the editing keys.</summary>
        static Keys KeysOf(eShortcut s) {
            string n = s.ToString();
            Keys k = Keys.None;
            foreach (var m in new[] { new { p = "Ctrl", k = Keys.Control }, new { p = "Shift", k = Keys.Shift }, new { p = "Alt", k = Keys.Alt } })
                if (n.StartsWith(m.p) && n.Length > m.p.Length) { k |= m.k; n = n.Substring(m.p.Length); }
            n = n == "Del" ? "Delete" : n == "Ins" ? "Insert" : n;
            Keys key;
            return Enum.TryParse(n, out key) ? k | key : Keys.None;
        }

        protected override void OnControlAdded(ControlEventArgs e) {
            base.OnControlAdded(e);
            Rehost(items);
        }
        static void Rehost(SubItemsCollection list) {
            foreach (BaseItem i in list) {
                (i as ControlContainerItem)?.Rehost();
                Rehost(i.SubItems);
            }
        }

        /// <summary>Puts the views of the items into the row again.</summary>
        public virtual void RecalcLayout() {
            Flow.SuspendLayout();
            Flow.Controls.Clear();
            foreach (BaseItem i in items) Flow.Controls.Add(i.View);
            Flow.ResumeLayout();
        }
    }

    public class RibbonStrip : ItemControl {
        public RibbonStrip() { Height = 28; Flow.FlowDirection = FlowDirection.LeftToRight; }
        internal void Select(RibbonTabItem tab) {
            foreach (BaseItem i in Items)
                if (i is RibbonTabItem && i != tab) ((RibbonTabItem)i).Checked = false;
        }
    }

    public class RibbonTabItem : ButtonItem {
        RibbonPanel panel;
        public RibbonPanel Panel { get { return panel; } set { panel = value; if (value != null) value.Visible = Checked; } }
        public override bool Checked {
            get { return base.Checked; }
            set {
                bool was = base.Checked;
                base.Checked = value;
                var s = GetOwner() as RibbonStrip;
                if (value && s != null) s.Select(this);
                if (Panel != null) Panel.Visible = value;
                if (value && !was && s != null && s.Parent is RibbonControl) ((RibbonControl)s.Parent).OnTabChecked();
            }
        }
        protected override void OnClick() { Checked = true; base.OnClick(); }
        public void Select() { Checked = true; }
        public new eRibbonTabColor ColorTable { get; set; }
    }

    /// <summary>Bars docked side by side; where they are wider than the panel, arrow buttons at its
    /// edges scroll them, so that each bar stays reachable.</summary>
    public class RibbonPanel : Panel {
        readonly Button left = new Button { Text = "\u25C0", Width = 16, Visible = false };
        readonly Button right = new Button { Text = "\u25B6", Width = 16, Visible = false };
        int offset;
        public RibbonPanel() {
            // added first, so that they lie on top of the bars
            Controls.Add(left);
            Controls.Add(right);
            left.Click += (s, e) => ScrollBars(-1);
            right.Click += (s, e) => ScrollBars(1);
        }
        int BarsWidth {
            get { int w = 0; foreach (Control c in Controls) if (c.Visible && (c.Dock == DockStyle.Left || c.Dock == DockStyle.Right)) w += c.Width; return w; }
        }
        void ScrollBars(int direction) { offset += direction * Math.Max(1, ClientSize.Width / 2); PerformLayout(); }
        public override Rectangle DisplayRectangle {
            get { Rectangle r = base.DisplayRectangle; return new Rectangle(r.X - offset, r.Y, Math.Max(r.Width, BarsWidth), r.Height); }
        }
        protected override void OnLayout(LayoutEventArgs e) {
            int hidden = BarsWidth - ClientSize.Width;
            offset = Math.Max(0, Math.Min(offset, hidden));
            base.OnLayout(e);
            left.SetBounds(0, 0, left.Width, ClientSize.Height);
            right.SetBounds(ClientSize.Width - right.Width, 0, right.Width, ClientSize.Height);
            left.Visible = offset > 0;
            right.Visible = offset < hidden;
        }
        public eDotNetBarStyle ColorSchemeStyle { get; set; }
        public ElementStyle Style { get; } = new ElementStyle();
        public ElementStyle StyleMouseDown { get; } = new ElementStyle();
        public ElementStyle StyleMouseOver { get; } = new ElementStyle();
    }

    public class RibbonBar : ItemControl {
        readonly Label title = new Label { Dock = DockStyle.Bottom, Height = 16, TextAlign = ContentAlignment.MiddleCenter };
        public RibbonBar() { Controls.Add(title); Width = 120; }
        public ElementStyle TitleStyle { get; } = new ElementStyle();
        public ElementStyle TitleStyleMouseOver { get; } = new ElementStyle();
        public ElementStyle BackgroundMouseOverStyle { get; } = new ElementStyle();
        /// <summary>
        /// AutoOverflowEnabled is only stored; DotNetBar then folds a bar that lacks room into one
        /// overflow button, while here the bar keeps its full width and RibbonPanel's arrow buttons
        /// scroll to it.
        /// </summary>
        public bool AutoOverflowEnabled { get; set; }
        public Image OverflowButtonImage { get; set; }
        public eHorizontalItemsAlignment HorizontalItemAlignment { get; set; }
        public eVerticalItemsAlignment VerticalItemAlignment { get; set; }
        public bool ContainerControlProcessDialogKey { get; set; }
        public override string Text { get { return base.Text; } set { base.Text = value; title.Text = value; } }
        /// <summary>A bar is as wide as its items, or its title where that is wider.</summary>
        public override void RecalcLayout() {
            base.RecalcLayout();
            int w = Flow.Padding.Horizontal;
            // a container's own size follows its content only at its next layout, so ask it
            foreach (Control c in Flow.Controls) if (c.Visible) w += (c is FlowLayoutPanel ? c.GetPreferredSize(Size.Empty).Width : c.Width) + c.Margin.Horizontal;
            Width = Math.Max(w, TextRenderer.MeasureText(title.Text, title.Font).Width + 8);
        }
    }

    /// <summary>Tabs in a strip on top; the chosen tab's panel fills the rest.</summary>
    public class RibbonSystemText { public string MaximizeRibbonText { get; set; } public string MinimizeRibbonText { get; set; } }

    public class RibbonControl : Control {
        readonly RibbonStrip strip = new RibbonStrip();
        public RibbonControl() { Controls.Add(strip); Height = 150; }
        public RibbonStrip RibbonStrip { get { return strip; } }
        /// <summary>
        /// The Qat properties are only stored: this stub shows no quick access toolbar, so
        /// QatPositionedBelowRibbon moves nothing, as it does on a DotNetBar ribbon.
        /// </summary>
        public bool QatPositionedBelowRibbon { get; set; }
        public string QatLayout { get; set; } = "";
        public bool QatLayoutChanged { get; set; }
        public RibbonSystemText SystemText { get; } = new RibbonSystemText();
        public SubItemsCollection Items { get { return strip.Items; } }
        public string LicenseKey { get { return ""; } set { } }
        public eDotNetBarStyle Style { get; set; }
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public bool AutoExpand { get; set; }
        public bool CanCustomize { get; set; }
        public bool CaptionVisible { get; set; }
        public bool KeyTipsEnabled { get; set; }
        /// <summary>
        /// KeyTipsEnabled and KeyTipsFont are only stored: no key tips appear when Alt is pressed,
        /// as they do on a DotNetBar ribbon.
        /// </summary>
        public Font KeyTipsFont { get; set; }
        public int TabGroupHeight { get; set; }
        public bool TabGroupsVisible { get; set; }
        public bool MdiSystemItemVisible { get; set; }
        public event EventHandler SelectedRibbonTabChanged;
        internal void OnTabChecked() { SelectedRibbonTabChanged?.Invoke(this, EventArgs.Empty); }
        public RibbonTabItem SelectedRibbonTabItem {
            get { foreach (BaseItem i in Items) if (i is RibbonTabItem && ((RibbonTabItem)i).Checked) return (RibbonTabItem)i; return null; }
            set { if (value != null) value.Checked = true; }
        }
        public bool EnableQatPlacement { get; set; }
        public bool UseCustomizeDialog { get; set; }
        public void RecalcLayout() { strip.RecalcLayout(); PerformLayout(); }
        public void SelectFirstVisibleRibbonTab() {
            foreach (BaseItem i in Items) if (i is RibbonTabItem && i.Visible) { ((RibbonTabItem)i).Checked = true; return; }
        }
        protected override void OnLayout(LayoutEventArgs e) {
            Rectangle r = DisplayRectangle;
            strip.SetBounds(r.X, r.Y, r.Width, strip.Height);
            foreach (Control c in Controls)
                if (c is RibbonPanel) c.SetBounds(r.X, r.Y + strip.Height, r.Width, Math.Max(0, r.Height - strip.Height));
        }
    }
}
