// Stand-in for the DevComponents DotNetBar suite: check boxes, combo boxes, text boxes and the
// other item kinds, shown as plain WinForms controls. Own code, written from the callers.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar {
    public enum eEventSource { Code, Mouse, Keyboard }
    public class CheckBoxChangeEventArgs : EventArgs {
        public CheckBoxChangeEventArgs(CheckBoxItem item, bool newChecked, eEventSource source) { NewCheckedItem = item; NewChecked = newChecked; EventSource = source; }
        public CheckBoxItem NewCheckedItem { get; }
        public bool NewChecked { get; }
        public eEventSource EventSource { get; }
        public bool Cancel { get; set; }
    }
    public delegate void CheckBoxChangeEventHandler(object sender, CheckBoxChangeEventArgs e);

    public class CheckBoxItem : BaseItem {
        bool isChecked;
        public CheckBoxItem() { }
        public CheckBoxItem(string name, string text) : base(name, text) { }
        public eCheckBoxStyle CheckBoxStyle { get; set; }
        public eCheckBoxPosition CheckBoxPosition { get; set; }
        public CheckState CheckState { get { return Checked ? CheckState.Checked : CheckState.Unchecked; } set { Checked = value != CheckState.Unchecked; } }
        public event CheckBoxChangeEventHandler CheckedChanged;
        public bool Checked { get { return isChecked; } set { SetChecked(value, eEventSource.Code); } }

        internal void SetChecked(bool value, eEventSource source) {
            if (isChecked == value) return;
            isChecked = value;
            var box = ViewIfMade as CheckBox;
            if (box != null) box.Checked = value;
            if (value && CheckBoxStyle == eCheckBoxStyle.RadioButton) {
                // a radio button clears the other radio buttons beside it
                var siblings = Parent != null ? Parent.SubItems : (GetOwner() as ItemControl)?.Items;
                if (siblings != null)
                    foreach (BaseItem i in siblings)
                        if (i != this && i is CheckBoxItem && ((CheckBoxItem)i).CheckBoxStyle == eCheckBoxStyle.RadioButton)
                            ((CheckBoxItem)i).SetChecked(false, source);
            }
            CheckedChanged?.Invoke(this, new CheckBoxChangeEventArgs(this, value, source));
        }
        protected override Control CreateView() {
            var b = new CheckBox { AutoSize = true, AutoCheck = false, Checked = isChecked };
            b.Click += (s, e) => {
                if (CheckBoxStyle == eCheckBoxStyle.RadioButton) SetChecked(true, eEventSource.Mouse);
                else SetChecked(!isChecked, eEventSource.Mouse);
                RaiseClick();
            };
            return b;
        }
    }

    public class ComboBoxItem : BaseItem {
        readonly ComboBox combo = new ComboBox { Width = 120, DropDownStyle = ComboBoxStyle.DropDownList };
        public ComboBoxItem() {
            combo.SelectedIndexChanged += (s, e) => SelectedIndexChanged?.Invoke(this, e);
            combo.TextChanged += (s, e) => ComboBoxTextChanged?.Invoke(this, e);
            // the user's pick in the list is a click on the item
            combo.SelectionChangeCommitted += (s, e) => RaiseClick();
        }
        public ComboBoxItem(string name, string text) : this() { Name = name; Text = text; }
        public event EventHandler SelectedIndexChanged;
        public event EventHandler ComboBoxTextChanged;
        public ComboBox.ObjectCollection Items { get { return combo.Items; } }
        public int SelectedIndex { get { return combo.SelectedIndex; } set { combo.SelectedIndex = value; } }
        public object SelectedItem { get { return combo.SelectedItem; } set { combo.SelectedItem = value; } }
        public int ComboWidth { get { return combo.Width; } set { combo.Width = value; } }
        public ComboBoxStyle DropDownStyle { get { return combo.DropDownStyle; } set { combo.DropDownStyle = value; } }
        public string Caption { get; set; }
        public ComboBox ComboBoxEx { get { return combo; } }
        public int ItemHeight { get { return combo.ItemHeight; } set { combo.ItemHeight = value; } }
        public int DropDownHeight { get { return combo.DropDownHeight; } set { combo.DropDownHeight = value; } }
        public int DropDownWidth { get { return combo.DropDownWidth; } set { combo.DropDownWidth = value; } }
        protected override Control CreateView() { return combo; }
        protected override void UpdateView(Control v) { }
        /// <summary>The typed or chosen text of the combo box; the caption while nothing is chosen in a list.</summary>
        public override string Text {
            get { return combo.DropDownStyle == ComboBoxStyle.DropDownList && combo.SelectedIndex < 0 ? base.Text : combo.Text; }
            set { base.Text = value; if (combo.DropDownStyle != ComboBoxStyle.DropDownList) combo.Text = value; }
        }
    }

    public class TextBoxItem : BaseItem {
        public delegate void TextChangedEventHandler(object sender);
        readonly TextBox box = new TextBox { Width = 120 };
        public TextBoxItem() { box.TextChanged += (s, e) => InputTextChanged?.Invoke(this); }
        public TextBoxItem(string name, string text) : this() { Name = name; Text = text; }
        public event TextChangedEventHandler InputTextChanged;
        public override string Text { get { return box.Text; } set { box.Text = value; } }
        public string ControlText { get { return box.Text; } set { box.Text = value; } }
        public int TextBoxWidth { get { return box.Width; } set { box.Width = value; } }
        public TextBox TextBox { get { return box; } }
        /// <summary>
        /// Only stored: this text box draws no watermark, unlike the library's TextBoxItem, which
        /// shows watermark text in this colour while the box is empty.
        /// </summary>
        public Color WatermarkColor { get; set; }
        public event EventHandler LostFocus { add { box.LostFocus += value; } remove { box.LostFocus -= value; } }
        public event KeyPressEventHandler KeyPress { add { box.KeyPress += value; } remove { box.KeyPress -= value; } }
        public event KeyEventHandler KeyUp { add { box.KeyUp += value; } remove { box.KeyUp -= value; } }
        protected override Control CreateView() { return box; }
        protected override void UpdateView(Control v) { }
    }

    /// <summary>Shows a control of the caller's own inside a bar.</summary>
    public class ControlContainerItem : BaseItem {
        Control control;
        readonly Panel host = new Panel { AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink };
        public ControlContainerItem() { }
        public ControlContainerItem(string name) { Name = name; }
        public bool AllowItemResize { get; set; }
        public eMenuVisibility MenuVisibility { get; set; }
        public Control Control {
            get { return control; }
            set { host.Controls.Clear(); control = value; Rehost(); }
        }
        /// <summary>Takes the control back when the designer has put it straight into the bar.</summary>
        internal void Rehost() {
            if (control == null || control.Parent == host) return;
            control.Location = Point.Empty;
            host.Controls.Add(control);
        }
        protected override Control CreateView() { return host; }
        protected override void UpdateView(Control v) { }
    }

    public class ProgressBarItem : BaseItem {
        readonly ProgressBar bar = new ProgressBar { Width = 120 };
        public int Value { get { return bar.Value; } set { bar.Value = value; } }
        public int Minimum { get { return bar.Minimum; } set { bar.Minimum = value; } }
        public int Maximum { get { return bar.Maximum; } set { bar.Maximum = value; } }
        public int Width { get { return bar.Width; } set { bar.Width = value; } }
        public ElementStyle BackStyle { get; } = new ElementStyle();
        public float ChunkGradientAngle { get; set; }
        public eProgressItemType ProgressType { get { return bar.Style == ProgressBarStyle.Marquee ? eProgressItemType.Marquee : eProgressItemType.Standard; } set { bar.Style = value == eProgressItemType.Marquee ? ProgressBarStyle.Marquee : ProgressBarStyle.Blocks; } }
        protected override Control CreateView() { return bar; }
        protected override void UpdateView(Control v) { }
    }

    public class SliderItem : BaseItem {
        readonly TrackBar track = new TrackBar { Width = 120, AutoSize = false, Height = 24, TickStyle = TickStyle.None };
        public SliderItem() { track.Maximum = 100; track.ValueChanged += (s, e) => ValueChanged?.Invoke(this, e); }
        public event EventHandler ValueChanged;
        public int Value { get { return track.Value; } set { track.Value = value; } }
        public int Minimum { get { return track.Minimum; } set { track.Minimum = value; } }
        public int Maximum { get { return track.Maximum; } set { track.Maximum = value; } }
        public int Step { get { return track.SmallChange; } set { track.SmallChange = value; } }
        public int Width { get { return track.Width; } set { track.Width = value; } }
        /// <summary>
        /// LabelPosition and LabelWidth are only stored: the track bar shows no label, while the
        /// library's SliderItem draws its text as a label beside the slider.
        /// </summary>
        public eSliderLabelPosition LabelPosition { get; set; }
        public int LabelWidth { get; set; }
        protected override Control CreateView() { return track; }
        protected override void UpdateView(Control v) { }
    }

    public class ColorPreviewEventArgs : EventArgs {
        public ColorPreviewEventArgs(Color c) { Color = c; }
        public Color Color { get; }
    }
    public delegate void ColorPreviewEventHandler(object sender, ColorPreviewEventArgs e);
    public class PopupOpenEventArgs : EventArgs { public bool Cancel { get; set; } }

    /// <summary>A button that lets the user pick a colour in a colour dialog.</summary>
    public class ColorPickerDropDown : ButtonItem {
        public Color SelectedColor { get; set; }
        public event EventHandler SelectedColorChanged;
        public event ColorPreviewEventHandler ColorPreview;
        public event DotNetBarManager.PopupOpenEventHandler PopupOpen;
        public event EventHandler PopupFinalized;
        protected override void OnClick() {
            base.OnClick();
            var open = new PopupOpenEventArgs();
            PopupOpen?.Invoke(this, open);
            if (open.Cancel) return;
            // A WinForms colour dialog stands in for the library's drop-down palette, and it opens
            // only after the Click handlers have run in base.OnClick.
            using (var d = new ColorDialog { Color = SelectedColor }) {
                if (d.ShowDialog() == DialogResult.OK) {
                    // Raised once, with the colour already picked in the dialog, unlike the
                    // library, which raises ColorPreview as the mouse moves over the colours in
                    // its drop-down.
                    ColorPreview?.Invoke(this, new ColorPreviewEventArgs(d.Color));
                    SelectedColor = d.Color;
                    SelectedColorChanged?.Invoke(this, EventArgs.Empty);
                }
            }
            PopupFinalized?.Invoke(this, EventArgs.Empty);
        }
    }

    public class GalleryContainer : ItemContainer {
        public Size DefaultSize { get; set; }
        public bool EnableGalleryPopup { get; set; }
        public bool MultiLine { get; set; }
        public bool PopupUsesStandardScrollbars { get; set; }
    }
    public class QatCustomizeItem : BaseItem { }
    public class Office2007StartButton : ButtonItem { }
}
