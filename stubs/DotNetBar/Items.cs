// Stand-in for the DevComponents DotNetBar suite: items (BaseItem and its kinds) shown as
// plain WinForms controls. Own code, written from the callers in this repository.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar {
    public class SubItemsCollection : Collection<BaseItem> {
        readonly BaseItem parent;
        readonly Control owner;
        internal SubItemsCollection(BaseItem parent, Control owner) { this.parent = parent; this.owner = owner; }
        public void AddRange(BaseItem[] items) { foreach (BaseItem i in items) Add(i); }
        public BaseItem this[string name] { get { foreach (BaseItem i in this) if (i.Name == name) return i; return null; } }
        public bool Contains(string name) { return this[name] != null; }
        protected override void InsertItem(int index, BaseItem item) { base.InsertItem(index, item); Attach(item); Changed(); }
        protected override void SetItem(int index, BaseItem item) { base.SetItem(index, item); Attach(item); Changed(); }
        protected override void RemoveItem(int index) { this[index].SetParent(null, null); base.RemoveItem(index); Changed(); }
        protected override void ClearItems() { foreach (BaseItem i in this) i.SetParent(null, null); base.ClearItems(); Changed(); }
        void Attach(BaseItem item) { item.SetParent(parent, owner); }
        void Changed() {
            if (parent != null) parent.OnSubItemsChanged();
            else if (owner is ItemControl) ((ItemControl)owner).RecalcLayout();
        }
    }

    [ToolboxItem(false), DesignTimeVisible(false)]
    public class BaseItem : Component {
        string text = "";
        bool visible = true, enabled = true;
        BaseItem parent;
        Control owner;
        Control view;
        SubItemsCollection subItems;

        public BaseItem() { subItems = new SubItemsCollection(this, null); }
        public BaseItem(string name) : this() { Name = name; }
        public BaseItem(string name, string text) : this(name) { Text = text; }

        public string Name { get; set; }
        public object Tag { get; set; }
        public bool GlobalItem { get; set; }
        public string Tooltip { get; set; }
        public bool BeginGroup { get; set; }
        // look and keyboard settings that the designer files set; kept as set
        public bool Stretch { get; set; }
        public eItemAlignment ItemAlignment { get; set; }
        public string KeyTips { get; set; }
        public bool CanCustomize { get; set; }
        public eMenuVisibility MenuVisibility { get; set; }
        public bool RecentlyUsed { get; set; }
        public bool EnableMarkup { get; set; }
        public List<eShortcut> Shortcuts { get; } = new List<eShortcut>();
        public SubItemsCollection SubItems { get { return subItems; } }
        public BaseItem Parent { get { return parent; } }
        public event EventHandler Click;

        public virtual string Text { get { return text; } set { text = value ?? ""; Refresh(); } }
        public virtual bool Visible { get { return visible; } set { visible = value; if (view != null) view.Visible = value; } }
        public virtual bool Enabled { get { return enabled; } set { enabled = value; if (view != null) view.Enabled = value; } }

        /// <summary>The control that hosts this item (through its parents).</summary>
        public object GetOwner() { return parent != null ? parent.GetOwner() : owner; }

        internal void SetParent(BaseItem p, Control o) { parent = p; owner = o; }

        /// <summary>The WinForms control that shows this item; made on first use.</summary>
        internal Control View {
            get {
                if (view == null) {
                    view = CreateView();
                    view.Visible = visible;
                    view.Enabled = enabled;
                    UpdateView(view);
                }
                return view;
            }
        }
        internal bool HasView { get { return view != null; } }
        protected virtual Control CreateView() { return new Label { AutoSize = true }; }
        protected virtual void UpdateView(Control v) { v.Text = text; }
        protected Control ViewIfMade { get { return view; } }
        public void Refresh() { if (view != null) UpdateView(view); }

        protected internal virtual void OnSubItemsChanged() { }
        public override string ToString() { return Text; }
        internal bool HasClickHandlers { get { return Click != null; } }
        protected virtual void OnClick() { Click?.Invoke(this, EventArgs.Empty); }
        public virtual void RaiseClick() { OnClick(); }

        protected override void Dispose(bool disposing) {
            if (disposing && view != null) view.Dispose();
            base.Dispose(disposing);
        }
    }

    public class PopupItem : BaseItem {
        public PopupItem() { }
        public PopupItem(string name, string text) : base(name, text) { }
        bool showSubItems = true;
        public bool ShowSubItems { get { return showSubItems; } set { showSubItems = value; Refresh(); } }
        protected internal override void OnSubItemsChanged() { Refresh(); }

        bool HasVisibleSubItems { get { foreach (BaseItem i in SubItems) if (i.Visible) return true; return false; } }
        internal bool OpensMenu { get { return HasVisibleSubItems; } }

        /// <summary>Opens the sub-items as a drop-down menu at a screen point.</summary>
        public void Popup(Point p) { Menus.Build(SubItems).Show(p); }
        public void Popup(int x, int y) { Popup(new Point(x, y)); }
        public Size PopupSize { get { using (var m = Menus.Build(SubItems)) return m.GetPreferredSize(Size.Empty); } }
    }

    public class ButtonItem : PopupItem {
        /// <summary>
        /// Handlers added here are dropped and never run, unlike the library's ButtonItem, which
        /// raises DoubleClick when the button is double-clicked.
        /// </summary>
        public event EventHandler DoubleClick { add { } remove { } }
        public eShortcut Shortcut { get; set; }
        public void RecalcSize() { Refresh(); }
        bool isChecked;
        public ButtonItem() { }
        public ButtonItem(string name) { Name = name; }
        public ButtonItem(string name, string text) : base(name, text) { }
        Image image;
        Icon icon;
        eImagePosition imagePosition;
        public Image Image { get { return image; } set { image = value; Refresh(); } }
        public Icon Icon { get { return icon; } set { icon = value; Refresh(); } }
        /// <summary>
        /// Only stored: the view never shows it, whereas the library draws this image while the
        /// button is pressed.
        /// </summary>
        public Image PressedImage { get; set; }
        public eButtonStyle ButtonStyle { get; set; }
        public eImagePosition ImagePosition { get { return imagePosition; } set { imagePosition = value; Refresh(); } }
        public eButtonColor ColorTable { get; set; }
        public eHotTrackingStyle HotTrackingStyle { get; set; }
        public Size ImageFixedSize { get; set; }
        public int ImagePaddingHorizontal { get; set; }
        public int ImagePaddingVertical { get; set; }
        public int SubItemsExpandWidth { get; set; }
        public bool AutoExpandOnClick { get; set; }
        public bool AutoCheckOnClick { get; set; }
        /// <summary>Buttons of one option group in one container are checked one at a time.</summary>
        public string OptionGroup { get; set; } = "";
        public event EventHandler CheckedChanged;
        public virtual bool Checked {
            get { return isChecked; }
            set {
                if (isChecked == value) return;
                isChecked = value;
                if (ViewIfMade is CheckBox) ((CheckBox)ViewIfMade).Checked = value;
                OnCheckedChanged();
            }
        }
        protected virtual void OnCheckedChanged() { CheckedChanged?.Invoke(this, EventArgs.Empty); }
        protected override Control CreateView() {
            var b = new CheckBox { Appearance = Appearance.Button, AutoCheck = false, AutoSize = true, MinimumSize = new Size(24, 24), TextAlign = ContentAlignment.MiddleCenter };
            int downX = -1;
            b.MouseDown += (s, e) => downX = e.X;
            b.Click += (s, e) => { PerformClick(b, downX >= b.Width - 16); downX = -1; };
            return b;
        }
        protected override void UpdateView(Control v) {
            var b = (CheckBox)v;
            b.Text = ShowSubItems && OpensMenu ? Text + " \u25BE" : Text;
            b.Checked = isChecked;
            b.Image = Image ?? Icon?.ToBitmap();
            // Every position but Top puts the image before the text, so Right still shows the
            // image at the left, unlike the library, which draws it right of the text.
            b.TextImageRelation = ImagePosition == eImagePosition.Top ? TextImageRelation.ImageAboveText : TextImageRelation.ImageBeforeText;
        }
        /// <summary>A button with sub-items opens them; one that also has a Click handler is a split
        /// button, whose arrow at the right end opens them and whose rest raises Click, unless it
        /// expands on click.</summary>
        void PerformClick(Control from, bool onArrow) {
            if (OpensMenu && (onArrow || !HasClickHandlers || AutoExpandOnClick)) { Menus.Build(SubItems).Show(from, new Point(0, from.Height)); return; }
            if (AutoCheckOnClick) Checked = !Checked;
            RaiseClick();
        }
        /// <summary>A button of an option group is checked, and the others of its group cleared, before its Click.</summary>
        public override void RaiseClick() {
            if (OptionGroup != "") {
                Checked = true;
                var siblings = Parent != null ? Parent.SubItems : (GetOwner() as ItemControl)?.Items;
                if (siblings != null)
                    foreach (BaseItem i in siblings)
                        if (i != this && i is ButtonItem && ((ButtonItem)i).OptionGroup == OptionGroup) ((ButtonItem)i).Checked = false;
            }
            base.RaiseClick();
        }
    }

    /// <summary>Turns sub-items into WinForms menus.</summary>
    static class Menus {
        internal static ContextMenuStrip Build(SubItemsCollection items) {
            var m = new ContextMenuStrip();
            Fill(m.Items, items);
            return m;
        }
        static void Fill(ToolStripItemCollection into, SubItemsCollection items) {
            foreach (BaseItem item in items) {
                if (!item.Visible) continue;
                if (item.BeginGroup && into.Count > 0) into.Add(new ToolStripSeparator());
                if (item is ItemContainer) { Fill(into, item.SubItems); continue; }
                if (item is LabelItem) { into.Add(new ToolStripLabel(item.Text)); continue; }
                var mi = new ToolStripMenuItem(item.Text) { Enabled = item.Enabled };
                var b = item as ButtonItem;
                if (b != null) { mi.Checked = b.Checked; mi.Image = b.Image; }
                if (item.SubItems.Count > 0) Fill(mi.DropDownItems, item.SubItems);
                else {
                    BaseItem it = item;
                    mi.Click += (s, e) => { if (b != null && b.AutoCheckOnClick) b.Checked = !b.Checked; it.RaiseClick(); };
                }
                into.Add(mi);
            }
        }
    }
}
