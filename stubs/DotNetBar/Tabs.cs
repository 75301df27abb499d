// Stand-in for the DevComponents DotNetBar suite: tab strips and tab controls on WinForms.
// Own code, written from the callers in this repository.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar {
    public class TabStripTabChangedEventArgs : EventArgs {
        public TabStripTabChangedEventArgs(TabItem oldTab, TabItem newTab, eEventSource source) { OldTab = oldTab; NewTab = newTab; EventSource = source; }
        public TabItem OldTab { get; }
        public TabItem NewTab { get; }
        public eEventSource EventSource { get; }
    }
    public class TabStripTabChangingEventArgs : TabStripTabChangedEventArgs {
        public TabStripTabChangingEventArgs(TabItem oldTab, TabItem newTab, eEventSource source) : base(oldTab, newTab, source) { }
        public bool Cancel { get; set; }
    }
    public class TabStripActionEventArgs : EventArgs {
        public TabStripActionEventArgs(TabItem tab) { TabItem = tab; }
        public TabItem TabItem { get; }
        public bool Cancel { get; set; }
    }

    public class BackgroundColorBlend {
        public BackgroundColorBlend(Color color, float position) { Color = color; Position = position; }
        public Color Color { get; }
        public float Position { get; }
    }
    public class BlendCollection : List<BackgroundColorBlend> {
        public void AddRange(BackgroundColorBlend[] items) { base.AddRange(items); }
    }

    /// <summary>Colours of a tab strip; kept as set, the tabs are plain WinForms buttons.</summary>
    public class TabColorScheme {
        public Color TabBackground { get; set; }
        public Color TabBackground2 { get; set; }
        public int TabBackgroundGradientAngle { get; set; }
        public Color TabItemBackground { get; set; }
        public Color TabItemBackground2 { get; set; }
        public Color TabItemHotBackground2 { get; set; }
        public Color TabPanelBackground2 { get; set; }
        public int TabPanelBackgroundGradientAngle { get; set; }
        public BlendCollection TabItemBackgroundColorBlend { get; } = new BlendCollection();
        public BlendCollection TabItemHotBackgroundColorBlend { get; } = new BlendCollection();
        public BlendCollection TabItemSelectedBackgroundColorBlend { get; } = new BlendCollection();
    }

    public class TabItem : BaseItem {
        public TabItem() { }
        public TabItem(System.ComponentModel.IContainer c) { c.Add(this); }
        Control attached;
        public Control AttachedControl {
            get { return attached; }
            set { attached = value; if (value != null && Strip != null) value.Visible = Strip.SelectedTab == this; }
        }
        public Icon Icon { get; set; }
        public Image Image { get; set; }
        public bool CloseButtonVisible { get; set; } = true;
        public bool IsSelected { get { return Strip != null && Strip.SelectedTab == this; } }
        internal TabStrip Strip { get; set; }
        protected override Control CreateView() {
            var b = new CheckBox { Appearance = Appearance.Button, AutoCheck = false, AutoSize = true };
            b.Click += (s, e) => { if (Strip != null) Strip.Select(this, eEventSource.Mouse); RaiseClick(); };
            return b;
        }
    }

    public class TabsCollection : Collection<TabItem> {
        readonly TabStrip strip;
        internal TabsCollection(TabStrip strip) { this.strip = strip; }
        protected override void InsertItem(int index, TabItem item) {
            base.InsertItem(index, item);
            item.Strip = strip;
            strip.Relayout();
            if (strip.SelectedTab == null) strip.Select(item, eEventSource.Code);
            else if (item.AttachedControl != null) item.AttachedControl.Visible = false;
        }
        protected override void RemoveItem(int index) {
            TabItem t = this[index];
            base.RemoveItem(index);
            if (t.AttachedControl != null) t.AttachedControl.Visible = false;
            if (strip.SelectedTab == t) strip.Select(Count > 0 ? this[Math.Min(index, Count - 1)] : null, eEventSource.Code);
            strip.Relayout();
        }
    }

    /// <summary>A row of tab buttons; the chosen tab's attached control is shown, the others hidden.</summary>
    public class TabStrip : Control {
        public delegate void SelectedTabChangedEventHandler(object sender, TabStripTabChangedEventArgs e);
        public delegate void SelectedTabChangingEventHandler(object sender, TabStripTabChangingEventArgs e);
        public delegate void UserActionEventHandler(object sender, TabStripActionEventArgs e);
        readonly FlowLayoutPanel flow = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false };
        TabItem selected;

        public TabStrip() { Tabs = new TabsCollection(this); Controls.Add(flow); Height = 28; }
        public TabsCollection Tabs { get; }
        public event SelectedTabChangedEventHandler SelectedTabChanged;
        public event SelectedTabChangingEventHandler SelectedTabChanging;
        public event UserActionEventHandler TabItemClose;
        public eTabStripStyle Style { get; set; }
        public bool CloseButtonVisible { get; set; }
        /// <summary>
        /// CanReorderTabs is only stored: tabs here cannot be dragged to a new place, as DotNetBar
        /// lets the user do when it is set.
        /// </summary>
        public bool CanReorderTabs { get; set; }
        /// <summary>
        /// SelectedTabFont is only stored; the selected tab's button keeps the strip's font, where
        /// DotNetBar draws the selected tab's text in this font.
        /// </summary>
        public Font SelectedTabFont { get; set; }
        public TabColorScheme ColorScheme { get; } = new TabColorScheme();
        public TabItem SelectedTab { get { return selected; } set { Select(value, eEventSource.Code); } }
        public int SelectedTabIndex { get { return selected == null ? -1 : Tabs.IndexOf(selected); } set { Select(value >= 0 && value < Tabs.Count ? Tabs[value] : null, eEventSource.Code); } }

        internal void Select(TabItem tab, eEventSource source) {
            if (tab == selected) return;
            var changing = new TabStripTabChangingEventArgs(selected, tab, source);
            SelectedTabChanging?.Invoke(this, changing);
            if (changing.Cancel) return;
            TabItem old = selected;
            selected = tab;
            foreach (TabItem t in Tabs) {
                if (t.HasView) ((CheckBox)t.View).Checked = t == tab;
                if (t.AttachedControl != null) t.AttachedControl.Visible = t == tab;
            }
            if (tab != null && tab.AttachedControl != null) tab.AttachedControl.BringToFront();
            SelectedTabChanged?.Invoke(this, new TabStripTabChangedEventArgs(old, tab, source));
        }

        public bool AutoCloseTabs { get; set; }
        public bool AutoHideSystemBox { get; set; }
        public bool AutoSelectAttachedControl { get; set; }
        public eTabStripAlignment TabAlignment { get; set; }
        public eTabLayoutType TabLayoutType { get; set; }

        /// <summary>Tells the handlers that the user closes the selected tab; it goes when AutoCloseTabs is set.</summary>
        void CloseSelectedTab() {
            if (selected == null || !selected.CloseButtonVisible) return;
            var a = new TabStripActionEventArgs(selected);
            TabItemClose?.Invoke(this, a);
            if (!a.Cancel && AutoCloseTabs) Tabs.Remove(selected);
        }

        internal void Relayout() {
            flow.Controls.Clear();
            foreach (TabItem t in Tabs) { flow.Controls.Add(t.View); ((CheckBox)t.View).Checked = t == selected; }
            if (CloseButtonVisible) {
                var close = new Button { Text = "x", Width = 24 };
                close.Click += (s, e) => CloseSelectedTab();
                flow.Controls.Add(close);
            }
        }
    }

    public class TabControlPanel : PanelEx {
        public bool AntiAlias { get; set; }
        public TabItem TabItem { get; set; }
    }

    /// <summary>A tab strip on top of the tab panels that it shows one at a time.</summary>
    public class TabControl : Control, System.ComponentModel.ISupportInitialize {
        readonly TabStrip strip = new TabStrip();
        public TabControl() { Controls.Add(strip); SetStyle(ControlStyles.SupportsTransparentBackColor, true); }
        public void BeginInit() { }
        public void EndInit() { }
        public TabStrip TabStrip { get { return strip; } }
        public TabsCollection Tabs { get { return strip.Tabs; } }
        public TabItem SelectedTab { get { return strip.SelectedTab; } set { strip.SelectedTab = value; } }
        public int SelectedTabIndex { get { return strip.SelectedTabIndex; } set { strip.SelectedTabIndex = value; } }
        public event TabStrip.SelectedTabChangedEventHandler SelectedTabChanged { add { strip.SelectedTabChanged += value; } remove { strip.SelectedTabChanged -= value; } }
        public event TabStrip.SelectedTabChangingEventHandler SelectedTabChanging { add { strip.SelectedTabChanging += value; } remove { strip.SelectedTabChanging -= value; } }
        public event TabStrip.UserActionEventHandler TabItemClose { add { strip.TabItemClose += value; } remove { strip.TabItemClose -= value; } }
        public bool CloseButtonVisible { get { return strip.CloseButtonVisible; } set { strip.CloseButtonVisible = value; strip.Relayout(); } }
        /// <summary>
        /// CloseButtonOnTabsVisible reads and sets the same flag as CloseButtonVisible, so it
        /// yields the one close button at the end of the strip, which acts on the selected tab; in
        /// DotNetBar it puts a close button on each tab instead.
        /// </summary>
        public bool CloseButtonOnTabsVisible { get { return strip.CloseButtonVisible; } set { CloseButtonVisible = value; } }
        public eTabCloseButtonPosition CloseButtonPosition { get; set; }
        public bool AutoCloseTabs { get { return strip.AutoCloseTabs; } set { strip.AutoCloseTabs = value; } }

        /// <summary>Adds a tab with a new panel of its own and returns it.</summary>
        public TabItem CreateTab(string text) {
            var panel = new TabControlPanel();
            var tab = new TabItem { Text = text, AttachedControl = panel };
            panel.TabItem = tab;
            Controls.Add(panel);
            Tabs.Add(tab);
            PerformLayout();
            return tab;
        }
        public bool CanReorderTabs { get; set; }
        public Font SelectedTabFont { get; set; }
        public eTabStripStyle Style { get; set; }
        public eTabLayoutType TabLayoutType { get; set; }
        public TabColorScheme ColorScheme { get { return strip.ColorScheme; } }
        public TabControlPanel SelectedPanel { get { return SelectedTab?.AttachedControl as TabControlPanel; } }
        public bool Animate { get; set; }
        public bool ShowFocusRectangle { get; set; }
        public bool ThemeAware { get; set; }
        protected override void OnLayout(LayoutEventArgs e) {
            Rectangle r = DisplayRectangle;
            strip.SetBounds(r.X, r.Y, r.Width, strip.Height);
            foreach (Control c in Controls)
                if (c != strip) c.SetBounds(r.X, r.Y + strip.Height, r.Width, Math.Max(0, r.Height - strip.Height));
        }
    }
}
