// Stand-in for the DevComponents AdvTree control: a WinForms TreeView whose nodes keep their
// hidden children, so that they can be shown again. Own code, written from the callers.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace DevComponents.AdvTree {
    public class TreeNodeMouseEventArgs : EventArgs {
        public TreeNodeMouseEventArgs(Node node, MouseButtons button, int clicks, int x, int y) { Node = node; Button = button; Clicks = clicks; X = x; Y = y; }
        public Node Node { get; }
        public MouseButtons Button { get; }
        public int Clicks { get; }
        public int X { get; }
        public int Y { get; }
    }
    public delegate void TreeNodeMouseEventHandler(object sender, TreeNodeMouseEventArgs e);
    public class AdvTreeNodeCancelEventArgs : CancelEventArgs {
        public AdvTreeNodeCancelEventArgs(Node node) { Node = node; }
        public Node Node { get; }
    }
    public delegate void AdvTreeNodeCancelEventHandler(object sender, AdvTreeNodeCancelEventArgs e);

    /// <summary>All child nodes, the hidden ones included; the tree shows the visible ones.</summary>
    public class NodeCollection : Collection<Node> {
        readonly Func<TreeNodeCollection> shown;
        internal NodeCollection(Func<TreeNodeCollection> shown) { this.shown = shown; }
        public void AddRange(Node[] nodes) { foreach (Node n in nodes) Add(n); }
        protected override void InsertItem(int index, Node item) { base.InsertItem(index, item); item.Owner = this; Sync(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); Sync(); }
        protected override void ClearItems() { base.ClearItems(); Sync(); }
        /// <summary>
        /// The real AdvTree draws its nodes itself and keeps one node list, but this stub keeps a
        /// second, WinForms list and rebuilds it from scratch on every insert, remove, clear or
        /// visibility change. Hidden nodes are left out of it, and nodes marked Expanded are
        /// expanded again once re-added.
        /// </summary>
        internal void Sync() {
            TreeNodeCollection c = shown();
            c.Clear();
            foreach (Node n in this)
                if (n.Visible) { c.Add(n); if (n.Expanded) n.Expand(); }
        }
    }

    public class Node : TreeNode {
        bool visible = true, expanded;
        readonly NodeCollection nodes;
        /// <summary>
        /// Node is a WinForms TreeNode here, unlike the real Node. Its own Nodes hides
        /// TreeNode.Nodes, so children must go through this collection to stay in step with the
        /// shown tree.
        /// </summary>
        public Node() { nodes = new NodeCollection(() => base.Nodes); Cell = new Cell(this); }
        public Node(string text) : this() { Text = text; }
        internal NodeCollection Owner { get; set; }
        internal Cell Cell { get; }
        public new NodeCollection Nodes { get { return nodes; } }
        public event EventHandler NodeClick;
        internal void RaiseNodeClick() { NodeClick?.Invoke(this, EventArgs.Empty); }
        public string TagString { get; set; } = "";
        public ElementStyle Style { get; set; }
        public eNodeExpandVisibility ExpandVisibility { get; set; }
        public Image Image { get; set; }
        public bool Visible { get { return visible; } set { if (visible == value) return; visible = value; if (Owner != null) Owner.Sync(); } }
        public bool Expanded { get { return expanded; } set { expanded = value; if (value) Expand(); else Collapse(); } }
        public new void Remove() { if (Owner != null) Owner.Remove(this); else base.Remove(); }
    }

    public class Cell {
        internal Cell(Node parent) { Parent = parent; }
        public Node Parent { get; }
    }

    public class NodeConnector : Component {
        public Color LineColor { get; set; }
        public int LineWidth { get; set; }
    }

    public class ColumnWidth { public int Relative { get; set; } public int Absolute { get; set; } }
    public class ColumnHeader : Component {
        public string Name { get; set; }
        public string Text { get; set; }
        public ColumnWidth Width { get; } = new ColumnWidth();
    }

    public class AdvTree : TreeView, ISupportInitialize {
        readonly NodeCollection nodes;
        public AdvTree() {
            nodes = new NodeCollection(() => base.Nodes);
            HideSelection = false;
        }
        public new NodeCollection Nodes { get { return nodes; } }
        public new Node SelectedNode { get { return base.SelectedNode as Node; } set { base.SelectedNode = value; } }
        /// <summary>
        /// Columns are only stored; the TreeView shows no headers or column cells, while the real
        /// AdvTree draws a column per header.
        /// </summary>
        public Collection<ColumnHeader> Columns { get; } = new Collection<ColumnHeader>();
        public Collection<ElementStyle> Styles { get; } = new Collection<ElementStyle>();
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public string LicenseKey { get { return ""; } set { } }
        public bool AllowUserToResizeColumns { get; set; }
        public bool ColumnsVisible { get; set; } = true;
        public bool HScrollBarVisible { get; set; }
        public bool GridColumnLines { get; set; }
        public bool SelectionBox { get; set; }
        public int ExpandWidth { get; set; }
        public int NodeSpacing { get; set; }
        public NodeConnector NodesConnector { get; set; }
        public ElementStyle NodeStyle { get; set; }
        public ElementStyle NodeStyleSelected { get; set; }
        public event TreeNodeMouseEventHandler NodeClick;
        public event TreeNodeMouseEventHandler NodeDoubleClick;
        public new event AdvTreeNodeCancelEventHandler BeforeCollapse;
        public void BeginInit() { }
        public void EndInit() { }

        /// <summary>
        /// Gives the node's single Cell for any point on its row; the real control gives the cell
        /// under the point among the node's several cells.
        /// </summary>
        public Cell GetCellAt(int x, int y) { return (GetNodeAt(x, y) as Node)?.Cell; }

        protected override void OnNodeMouseClick(TreeNodeMouseClickEventArgs e) {
            base.OnNodeMouseClick(e);
            SelectedNode = e.Node as Node;
            (e.Node as Node)?.RaiseNodeClick();
            NodeClick?.Invoke(this, new TreeNodeMouseEventArgs(e.Node as Node, e.Button, e.Clicks, e.X, e.Y));
        }
        protected override void OnNodeMouseDoubleClick(TreeNodeMouseClickEventArgs e) {
            base.OnNodeMouseDoubleClick(e);
            NodeDoubleClick?.Invoke(this, new TreeNodeMouseEventArgs(e.Node as Node, e.Button, e.Clicks, e.X, e.Y));
        }
        protected override void OnBeforeCollapse(TreeViewCancelEventArgs e) {
            var a = new AdvTreeNodeCancelEventArgs(e.Node as Node);
            BeforeCollapse?.Invoke(this, a);
            e.Cancel = a.Cancel;
            base.OnBeforeCollapse(e);
        }
    }
}
