// Stand-in for the DevComponents suite: grid, list, progress, editors, navigation pane, rendering.
// Own code, written from the callers in this repository.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Controls {
    public class DataGridViewX : DataGridView {
        public bool PaintEnhancedSelection { get; set; }
    }
    public class ListViewEx : ListView {
        public ElementStyle Border { get; } = new ElementStyle();
    }
    public class ProgressBarX : ProgressBar {
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public new eDotNetBarStyle Style { get; set; }
    }
}

namespace DevComponents.Editors {
    /// <summary>An entry of a combo box: its text shows in the list.</summary>
    public class ComboItem {
        public ComboItem() { }
        public ComboItem(string text) { Text = text; }
        public string Text { get; set; }
        public object Tag { get; set; }
        public int ImageIndex { get; set; } = -1;
        public override string ToString() { return Text; }
    }
}

namespace DevComponents.Editors.DateTimeAdv {
    public partial class DateTimeInput : DateTimePicker { }
}

namespace DevComponents.DotNetBar.Rendering {
    public class BaseRenderer { }
    public class Office2007Renderer : BaseRenderer { }
    public static class GlobalManager {
        public static BaseRenderer Renderer { get; set; } = new Office2007Renderer();
    }
}

namespace DevComponents.DotNetBar {
    /// <summary>Buttons at the bottom choose which of the pane's panels fills the rest.</summary>
    public class NavigationPane : ItemControl {
        readonly PanelEx title = new PanelEx { Dock = DockStyle.Top, Height = 24 };
        public NavigationPane() { Controls.Add(title); Flow.Dock = DockStyle.Bottom; Flow.FlowDirection = FlowDirection.TopDown; Flow.AutoSize = true; }
        public PanelEx TitlePanel { get { return title; } }
        public bool ConfigureAddRemoveVisible { get; set; }
        public bool ConfigureItemVisible { get; set; }
        public bool ConfigureNavOptionsVisible { get; set; }
        public bool ConfigureShowHideVisible { get; set; }
        public int ItemPaddingTop { get; set; }
        public int ItemPaddingBottom { get; set; }
        public void PerformAutoScale() { PerformLayout(); }
        public int NavigationBarHeight { get { return Flow.Height; } set { Flow.Height = value; } }
        public override void RecalcLayout() {
            base.RecalcLayout();
            foreach (BaseItem i in Items) {
                var b = i as ButtonItem;
                if (b == null) continue;
                b.CheckedChanged -= ButtonChecked;
                b.CheckedChanged += ButtonChecked;
                if (b.Checked) ButtonChecked(b, EventArgs.Empty);
            }
        }
        protected override void OnControlAdded(ControlEventArgs e) {
            base.OnControlAdded(e);
            foreach (BaseItem i in Items) if (i is ButtonItem && ((ButtonItem)i).Checked) ButtonChecked(i, EventArgs.Empty);
        }
        void ButtonChecked(object sender, EventArgs e) {
            var b = (ButtonItem)sender;
            if (!b.Checked) return;
            foreach (BaseItem i in Items) if (i != b && i is ButtonItem) ((ButtonItem)i).Checked = false;
            foreach (Control c in Controls) {
                var p = c as NavigationPanePanel;
                if (p == null) continue;
                p.Visible = p.ParentItem == b;
                if (p.Visible) { p.Dock = DockStyle.Fill; p.BringToFront(); }
            }
            title.Text = b.Text;
        }
        // every visible button always has its full row here, so both only lay the rows out again
        public void ShowFewerButtons() { RecalcLayout(); }
        public void ShowMoreButtons() { RecalcLayout(); }
    }

    public class NavigationPanePanel : PanelEx {
        public BaseItem ParentItem { get; set; }
    }

    public class DockSite : Control { public DocumentDockContainer DocumentDockContainer { get; set; } }
    public class DocumentDockContainer { }
    /// <summary>Sets up the colours of the application menu's containers; the menus here are
    /// plain WinForms menus in the system colours, so these leave the containers as they are.</summary>
    public static class RibbonPredefinedColorSchemes {
        public static void SetupFileMenuContainer(ItemContainer c) { }
        public static void SetupMenuBottomContainer(ItemContainer c) { }
        public static void SetupTwoColumnMenuContainer(ItemContainer c) { }
        public static void SetupMenuColumnOneContainer(ItemContainer c) { }
        public static void SetupMenuColumnTwoContainer(ItemContainer c) { }
    }
}

namespace DevComponents.Tree { class NamespaceMarker { } }
namespace DevComponents.Schedule { class NamespaceMarker { } }
namespace DevComponents.DotNetBar.Schedule { class NamespaceMarker { } }
namespace DevComponents.DotNetBar.Calendar { class NamespaceMarker { } }
