/*
 * A tree control with two fixed roots, nodeActive and nodeAll, whose child nodes each hold a
 * Filter in their Tag. The host fills the tree with LoadFilters, adds nodes with addFilter and
 * reads or changes the selection through the public methods. Clicks and context-menu commands do
 * no filter work of their own; they raise the On... events and leave saving and reloading to the
 * host. Deleting removes the node first, then raises OnDeleteFilter and then OnSelectFilter with a
 * null sender. Dragging shows an effect only over the two root rows, and a drop is refused.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.AdvTree;

namespace Maintenance
{
    public partial class FilterTree : UserControl
    {
        /// <summary>
        /// Bit values of DragEventArgs.KeyState for the mouse buttons and modifier keys; only
        /// keyShift is read.
        /// </summary>
        private const int keyLButton = 0x01;
        private const int keyRButton = 0x02;
        private const int keyShift = 0x04;
        private const int keyCtl = 0x08;
        private const int keyMButton = 0x10;
        private const int keyAlt = 0x20;

        /// <summary>
        /// Each event carries its payload in sender: the Filter for edit, default, delete and
        /// filter selection, null for root selections, and the menu item for OnNewFilter. The
        /// EventArgs argument is always null.
        /// </summary>
        public event EventHandler<EventArgs> OnDefaultSelected;
        public event EventHandler<EventArgs> OnSelectFilter;
        public event EventHandler<EventArgs> OnSelectAllJobs;
        public event EventHandler<EventArgs> OnSelectActiveJobs;
        public event EventHandler<EventArgs> OnDeleteFilter;
        public event EventHandler<EventArgs> OnEditFilter;
        public event EventHandler<EventArgs> OnNewFilter;

        public FilterTree()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Does nothing and returns None when no node is selected. Otherwise the returned value
        /// names the root that received the node; addFilter does not set addFilter.Parent itself.
        /// </summary>
        public FilterTreeParent addFilter(Filter addFilter)
        {
            if (TreeView.SelectedNode == null)
                return FilterTreeParent.None;

            Node nodeFilter = new Node();
            nodeFilter.Tag = addFilter;

            if (addFilter.IsDefault)
                nodeFilter.Text = "<b>" + addFilter.Name + "</b>";
            else
                nodeFilter.Text = addFilter.Name;

            // A selected root takes the new node as a child. A selected filter gets it as a
            // sibling: a filter selected under nodeAll sends the new node to nodeAll and returns
            // All.
            if ((TreeView.SelectedNode == nodeAll) || (TreeView.SelectedNode == nodeActive))
            {
                TreeView.SelectedNode.Nodes.Add(nodeFilter);

                if (TreeView.SelectedNode == nodeAll)
                    return FilterTreeParent.All;
            }
            else
            {
                // Any node that is not a root is a filter node, so its Parent is one of the two
                // roots.
                TreeView.SelectedNode.Parent.Nodes.Add(nodeFilter);

                if (TreeView.SelectedNode.Parent == nodeAll)
                    return FilterTreeParent.All;
            }

            return FilterTreeParent.Active;
        }

        /// <summary>
        /// Filters are placed by their Parent value, and any value other than Active goes under
        /// nodeAll. Existing nodes are kept, so calling this twice lists the same filters twice.
        /// </summary>
        public void LoadFilters(List<Filter> filters)
        {
            foreach (Filter filter in filters)
            {
                Node node = new Node();
                node.Tag = filter;

                if (filter.IsDefault)
                    node.Text = "<b>" + filter.Name + "</b>";
                else
                    node.Text = filter.Name;

                if (filter.Parent == FilterTreeParent.Active)
                    nodeActive.Nodes.Add(node);
                else
                    nodeAll.Nodes.Add(node);
            }
        }

        public Filter getSelectedFilter()
        {
            if (TreeView.SelectedNode == null)
                return null;

            if (TreeView.SelectedNode.Tag != null)
            {
                // This is an exact type match, so a Tag that is a subclass of Filter gives null,
                // and so do the untagged roots.
                if (TreeView.SelectedNode.Tag.GetType() == typeof(Filter))
                    return (Filter)TreeView.SelectedNode.Tag;
            }

            return null;
        }

        /// <summary>
        /// For a selected root, this returns that root's kind and leaves filter unchanged. For a
        /// filter node it sets filter and returns the kind of its parent, where anything not under
        /// nodeAll counts as Active.
        /// </summary>
        public FilterTreeParent getSelectedFilter(ref Filter filter)
        {
            if (TreeView.SelectedNode == nodeAll)
                return FilterTreeParent.All;

            if (TreeView.SelectedNode == nodeActive)
                return FilterTreeParent.Active;

            if (TreeView.SelectedNode.Tag != null)
            {
                if (TreeView.SelectedNode.Tag.GetType() == typeof(Filter))
                    filter = (Filter)TreeView.SelectedNode.Tag;
            }

            if (TreeView.SelectedNode.Parent == nodeAll)
                return FilterTreeParent.All;
            
            return FilterTreeParent.Active;
        }

        /// <summary>
        /// Only the Tag is replaced, so the node text stays as it was until updateDefault rebuilds
        /// it from the Tag.
        /// </summary>
        public void updateSelectedFilter(Filter filter)
        {
            TreeView.SelectedNode.Tag = filter;
        }

        /// <summary>
        /// Every child of both roots must carry a Filter, because each Tag is cast without a check.
        /// Active children are searched before All children, and the first default found wins.
        /// </summary>
        public void selectDefaultFilter()
        {
            bool bFound = false;

            foreach (Node activeFilterNode in nodeActive.Nodes)
            {
                if (((Filter)(activeFilterNode.Tag)).IsDefault)
                {
                    TreeView.SelectedNode = activeFilterNode;
                    bFound = true;
                    break;
                }
            }

            if (!bFound)
            {
                foreach (Node allFilterNode in nodeAll.Nodes)
                {
                    if (((Filter)(allFilterNode.Tag)).IsDefault)
                    {
                        TreeView.SelectedNode = allFilterNode;
                        bFound = true;
                        break;
                    }
                }
            }

            // With no default anywhere, the selection falls back to the All root.
            if (!bFound)
                TreeView.SelectedNode = nodeAll;
        }

        public void setViewAllFilter()
        {
            TreeView.SelectedNode = nodeAll;
        }

        /// <summary>
        /// Does the same confirm, remove and notify sequence as the Delete menu item, but for
        /// callers outside the control.
        /// </summary>
        public void removeSelectedFilter()
        {
            Filter filter = getSelectedFilter();

            if (filter != null)
            {
                string text = Maintenance.Properties.Resources.DeleteFilterConfirm + ": "
                    + filter.Name + "\n\n" + Maintenance.Properties.Resources.AreYouSure;

                DialogResult dr = MessageBox.Show(text,
                    Maintenance.Properties.Resources.DeleteWarning, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation);
                if (dr == DialogResult.OK)
                {
                    // The node leaves the tree before the host hears of the delete, so the host
                    // gets OnSelectFilter with a null sender while the deleted node is already
                    // gone.
                    TreeView.SelectedNode.Remove();
                    OnDeleteFilter(filter, null);
                    OnSelectFilter(null, null);
                }
            }
        }

        /// <summary>
        /// Rebuilds the text of every child under both roots from its Filter, so after the default
        /// changes a single call moves the bold markup to the new default.
        /// </summary>
        public void updateDefault()
        {
            foreach (Node node in nodeActive.Nodes)
            {
                if (((Filter)node.Tag).IsDefault)
                    node.Text = "<b>" + ((Filter)node.Tag).Name + "</b>";
                else
                    node.Text = ((Filter)node.Tag).Name;
            }

            foreach (Node node in nodeAll.Nodes)
            {
                if (((Filter)node.Tag).IsDefault)
                    node.Text = "<b>" + ((Filter)node.Tag).Name + "</b>";
                else
                    node.Text = ((Filter)node.Tag).Name;
            }
        }

        /// <summary>
        /// A click on this root also reaches TreeView_NodeClick, so the host receives this
        /// null-sender OnSelectFilter as well as OnSelectActiveJobs.
        /// </summary>
        private void nodeActive_NodeClick(object sender, EventArgs e)
        {
            OnSelectFilter(null, null);
        }

        private void nodeAll_NodeClick(object sender, EventArgs e)
        {
            OnSelectFilter(null, null);
        }

        private void newToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OnNewFilter(sender, null);
        }

        private void editToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Filter filter = getSelectedFilter();
            if (filter != null)
            {
                OnEditFilter(filter, null);
            }
        }

        /// <summary>
        /// Only raises the event; the host must change IsDefault and then call updateDefault to
        /// refresh the bold text.
        /// </summary>
        private void setAsDefaultToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Filter filter = getSelectedFilter();
            if (filter != null)
            {
                OnDefaultSelected(filter, null);
            }
        }

        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (TreeView.SelectedNode == null)
                return;

            if (TreeView.SelectedNode.Tag != null)
            {
                if (TreeView.SelectedNode.Tag.GetType() == typeof(Filter))
                {
                    Filter filter = (Filter)TreeView.SelectedNode.Tag;

                    string text = Maintenance.Properties.Resources.DeleteFilterConfirm + ": "
                        + filter.Name + "\n\n" + Maintenance.Properties.Resources.AreYouSure;

                    DialogResult dr = MessageBox.Show(text,
                        Maintenance.Properties.Resources.DeleteWarning, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation);

                    if (dr == DialogResult.OK)
                    {
                        Filter deleteFilter = (Filter)TreeView.SelectedNode.Tag;
                        TreeView.SelectedNode.Remove();
                        OnDeleteFilter(deleteFilter, null);
                        OnSelectFilter(null, null);
                    }
                }
            }
        }

        /// <summary>
        /// With no selection the menu is cancelled, so it never opens over empty space.
        /// </summary>
        private void contextMenuFilter_Opening(object sender, CancelEventArgs e)
        {
            if (TreeView.SelectedNode == null)
            {
                e.Cancel = true;
                return;
            }

            // An untagged node is a root, and the only command offered on a root is New.
            if (TreeView.SelectedNode.Tag == null)
            {
                editToolStripMenuItem.Visible = false;
                newToolStripMenuItem.Visible = true;
                deleteToolStripMenuItem.Visible = false;
                setAsDefaultToolStripMenuItem.Visible = false;
            }
            else
            {
                editToolStripMenuItem.Visible = true;
                newToolStripMenuItem.Visible = false;
                deleteToolStripMenuItem.Visible = true;
                setAsDefaultToolStripMenuItem.Visible = true;

                // The check mark mirrors the IsDefault value of the Filter in the node's Tag.
                if (((Filter)TreeView.SelectedNode.Tag).IsDefault)
                    setAsDefaultToolStripMenuItem.Checked = true;
                else
                    setAsDefaultToolStripMenuItem.Checked = false;
            }
        }

        private void TreeView_NodeClick(object sender, TreeNodeMouseEventArgs e)
        {
            if (e.Node == nodeActive)
            {
                OnSelectActiveJobs(null, null);
            }
            else if (e.Node == nodeAll)
            {
                OnSelectAllJobs(null, null);
            }
            else
            {
                // Uses the current selection rather than e.Node, and raises nothing when the
                // selected node holds no Filter.
                Filter filter = getSelectedFilter();
                if (filter != null)
                {
                    OnSelectFilter(filter, null);
                }
            }
        }

        private void TreeView_GiveFeedback(object sender, GiveFeedbackEventArgs e)
        {
        }

        /// <summary>
        /// Every drop is turned into no effect, so dragging never changes the tree.
        /// </summary>
        private void TreeView_DragDrop(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.None;
        }

        private void TreeView_QueryContinueDrag(object sender, QueryContinueDragEventArgs e)
        {

        }

        private void TreeView_DragOver(object sender, DragEventArgs e)
        {
            // The drag point arrives in screen coordinates. It is turned into this control's
            // client space and then shifted by the tree's offset: a client point of (150, 40) with
            // the tree at Left 10 and Top 5 gives (140, 35).
            Point tvp = this.PointToClient(new Point(e.X, e.Y));
            int x = tvp.X - TreeView.Left;
            int y = tvp.Y - TreeView.Top;
            Cell cell = TreeView.GetCellAt(x, y);
            // cell.Parent is the node that owns the cell, so only the two root rows accept the
            // drag.
            if (cell != null && ((cell.Parent == nodeActive) || (cell.Parent == nodeAll)))
            {
                // Copy is chosen only when KeyState equals keyShift exactly; any other key state
                // gives Move.
                if (e.KeyState == keyShift)
                    e.Effect = DragDropEffects.Copy;
                else
                    e.Effect = DragDropEffects.Move;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }
    }
}
