// Stand-in for the DevComponents DotNetBar suite: bars, docking and the bar manager on WinForms.
// Own code, written from the callers in this repository.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevComponents.DotNetBar {
    /// <summary>A tool bar, status bar or menu bar: a row of items.</summary>
    public class Bar : ItemControl, ISupportInitialize {
        public Bar() { Height = 26; }
        public void BeginInit() { }
        public void EndInit() { }
        public Bar(string text) : this() { Text = text; }
        public eBarType BarType { get; set; }
        public eGrabHandleStyle GrabHandleStyle { get; set; }
        public bool Stretch { get; set; }
        public int ItemSpacing { get; set; }
        public int PaddingTop { get; set; }
        public int PaddingLeft { get; set; }
        public int PaddingRight { get; set; }
        public eDockSide DockSide { get; set; }
    }

    /// <summary>Holds the menus that pop up over controls; its items' sub-items are the menus.</summary>
    public class ContextMenuBar : Bar {
        public ContextMenuBar() { Visible = false; }
    }

    public class DotNetBarManager : Component {
        public delegate void PopupOpenEventHandler(object sender, PopupOpenEventArgs e);
        public DotNetBarManager() { }
        public DotNetBarManager(IContainer c) { c.Add(this); }
        public string LicenseKey { get { return ""; } set { } }
        public Form ParentForm { get; set; }
        public eDotNetBarStyle Style { get; set; }
        public List<eShortcut> AutoDispatchShortcuts { get; } = new List<eShortcut>();
        public DockSite TopDockSite { get; set; }
        public DockSite BottomDockSite { get; set; }
        public DockSite LeftDockSite { get; set; }
        public DockSite RightDockSite { get; set; }
        public DockSite ToolbarTopDockSite { get; set; }
        public DockSite ToolbarBottomDockSite { get; set; }
        public DockSite ToolbarLeftDockSite { get; set; }
        public DockSite ToolbarRightDockSite { get; set; }
    }
}
