// Stand-in for the DevComponents DotNetBar suite: forms, message box, styles and tooltips.
// Own code, written from the callers in this repository.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar {
    /// <summary>
    /// A plain Form that keeps the system frame, unlike the library's Office2007Form, which draws
    /// its own Office-style caption and border.
    /// </summary>
    public class Office2007Form : Form { }
    public class Office2007RibbonForm : Office2007Form {
        protected void RedrawBorder() { Invalidate(); }
    }

    public static class MessageBoxEx {
        /// <summary>
        /// These overloads show the plain WinForms message box, unlike the library's MessageBoxEx,
        /// which draws its own styled dialog.
        /// </summary>
        public static DialogResult Show(string text) { return MessageBox.Show(text); }
        public static DialogResult Show(string text, string caption) { return MessageBox.Show(text, caption); }
        public static DialogResult Show(string text, string caption, MessageBoxButtons b) { return MessageBox.Show(text, caption, b); }
        public static DialogResult Show(string text, string caption, MessageBoxButtons b, MessageBoxIcon i) { return MessageBox.Show(text, caption, b, i); }
        public static DialogResult Show(string text, string caption, MessageBoxButtons b, MessageBoxIcon i, MessageBoxDefaultButton d) { return MessageBox.Show(text, caption, b, i, d); }
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons b, MessageBoxIcon i) { return MessageBox.Show(owner, text, caption, b, i); }
    }

    /// <summary>Holds the chosen colour scheme; WinForms draws the controls its own way.</summary>
    public class StyleManager : Component {
        public StyleManager() { }
        public StyleManager(IContainer c) { c.Add(this); }
        public eStyle ManagerStyle { get; set; }
    }

    public class SuperTooltipInfo {
        public SuperTooltipInfo() { }
        public SuperTooltipInfo(string header, string footer, string body, Image bodyImage, Image footerImage, eTooltipColor color) {
            HeaderText = header; FooterText = footer; BodyText = body; BodyImage = bodyImage; FooterImage = footerImage; Color = color;
        }
        /// <summary>
        /// headerVisible, footerVisible and customSize are ignored here, whereas the library keeps
        /// them to hide the header or footer and to size the tooltip.
        /// </summary>
        public SuperTooltipInfo(string header, string footer, string body, Image bodyImage, Image footerImage, eTooltipColor color, bool headerVisible, bool footerVisible, Size customSize)
            : this(header, footer, body, bodyImage, footerImage, color) { }
        public string HeaderText { get; set; }
        public string FooterText { get; set; }
        public string BodyText { get; set; }
        public Image BodyImage { get; set; }
        public Image FooterImage { get; set; }
        public eTooltipColor Color { get; set; }
    }

    public class SuperTooltipEventArgs : EventArgs {
        public SuperTooltipEventArgs(object source, SuperTooltipInfo info) { Source = source; TooltipInfo = info; }
        public object Source { get; }
        public SuperTooltipInfo TooltipInfo { get; }
    }
    public delegate void SuperTooltipEventHandler(object sender, SuperTooltipEventArgs e);

    /// <summary>Shows the header and body of a SuperTooltipInfo as a plain tooltip.</summary>
    public class SuperTooltip : Component {
        readonly ToolTip tip = new ToolTip();
        public SuperTooltip() { }
        public SuperTooltip(IContainer c) { c.Add(this); }
        public string LicenseKey { get { return ""; } set { } }
        public Font DefaultFont { get; set; }
        public Size MinimumTooltipSize { get; set; }
        readonly Dictionary<Control, KeyValuePair<object, SuperTooltipInfo>> infos = new Dictionary<Control, KeyValuePair<object, SuperTooltipInfo>>();
        public event SuperTooltipEventHandler BeforeTooltipDisplay;
        bool hooked;

        public void SetSuperTooltip(object target, SuperTooltipInfo info) {
            var c = target as Control ?? (target as BaseItem)?.View;
            if (c == null) return;
            if (info == null) { infos.Remove(c); tip.SetToolTip(c, null); return; }
            infos[c] = new KeyValuePair<object, SuperTooltipInfo>(target, info);
            tip.SetToolTip(c, TextOf(info));
            if (hooked) return;
            hooked = true;
            tip.Popup += (s, e) => {
                KeyValuePair<object, SuperTooltipInfo> p;
                if (e.AssociatedControl == null || !infos.TryGetValue(e.AssociatedControl, out p)) return;
                BeforeTooltipDisplay?.Invoke(this, new SuperTooltipEventArgs(p.Key, p.Value));
                if (tip.GetToolTip(e.AssociatedControl) != TextOf(p.Value)) tip.SetToolTip(e.AssociatedControl, TextOf(p.Value));
            };
        }
        static string TextOf(SuperTooltipInfo i) { return (i.HeaderText + "\n" + i.BodyText).Trim(); }
        protected override void Dispose(bool disposing) { if (disposing) tip.Dispose(); base.Dispose(disposing); }
    }
}
