/*
 * A Windows Forms user control that shows communication packets in a virtual-mode details list,
 * building each row on demand from a shared packet list instead of holding its own items.
 * Initialize must run first: it stores the packet manager and list, subscribes to their
 * bulk-update, reset and options-changed events, tags each column and sets the row count;
 * Terminate unsubscribes. Each bulk update resizes the list and either selects the newest packet
 * or moves the selection back by the number of packets removed. Row strings are cached on each
 * packet until an options change clears them, and selection changes reach listeners through
 * SelectedChangedEvent.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using DevComponents.DotNetBar;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Resources;

#endregion

namespace IGSS
    {
    public class CommsListCtrl : UserControl
        {
        #region Public events

        /// <summary>
        /// Raised with the newly selected packet, or with null when the list is reset or the
        /// selection maps to no packet.
        /// </summary>
        public event CommsListSelectedChangedEventHandler SelectedChangedEvent;

        #endregion

        #region Private inner classes

        /// <summary>
        /// These values are stored in each column's Tag, so RetrieveVirtualItem picks a cell's
        /// content by tag rather than by column position. ColumnHeaderImage has no case there, so
        /// that cell's string stays null and the column shows only the row image.
        /// </summary>
        private enum CommsListColumn
            {
            ColumnHeaderImage,
            ColumnHeaderNo,
            ColumnHeaderTime,
            ColumnHeaderCategory,
            ColumnHeaderDriver,
            ColumnHeaderNode,
            ColumnHeaderDataGroup,
            ColumnHeaderWordOffset,
            ColumnHeaderWordCount,
            ColumnHeaderInformation
            }

        /// <summary>
        /// Cast to int and used as ImageIndex, so the order must match the images in packetImages,
        /// keyed 0 to 3 as inbound, outbound, system and error.
        /// </summary>
        private enum CommsPacketImage
            {
            DataInboundImage,
            DataOutboundImage,
            SystemImage,
            ErrorImage
            }

        #endregion

        #region Private data

        // User32.dll API declarations
        [DllImport("user32.dll")]
        private static extern int GetScrollPos(IntPtr hWnd, int nBar);
        /// <summary>
        /// Used only to send LVM_SCROLL, which restores the horizontal scroll after a bulk update.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern IntPtr SendMessage(IntPtr hWnd, UInt32 Msg, IntPtr wParam, IntPtr lParam);
        /// <summary>
        /// Called with the list's handle to freeze its drawing during a bulk update, and with
        /// IntPtr.Zero to release it.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern bool LockWindowUpdate(IntPtr Handle);

        /// <summary>
        /// Bar value 0 makes GetScrollPos read the horizontal scroll bar.
        /// </summary>
        private const int SBS_HORZ = 0;
        private const int LVM_FIRST = 0x1000;
        /// <summary>
        /// For LVM_SCROLL, wParam is the horizontal distance to scroll and lParam the vertical one,
        /// so passing the saved position with zero scrolls sideways only.
        /// </summary>
        private const int LVM_SCROLL = (LVM_FIRST + 20);


        // Tell the control that a new packet has been added to the head of the list and we should select a new packet
        // Also used by external clients to tell the list to select the last (or this) packet
        public bool SelectNewPacket = true;
        /// <summary>
        /// When false, rows get neither category colors nor an image.
        /// </summary>
        public bool ColorPackets = true;

        private CommsPacketMgr PacketMgr;
        private CommsPacketList ThePackets;
        /// <summary>
        /// Base header text captured once in Initialize, so toggling UTC appends " (UTC)" to this
        /// text and never stacks the suffix.
        /// </summary>
        private string TimeColumnText;
        /// <summary>
        /// Last packet reported to listeners; compared by reference so a selection event that
        /// leaves the same packet selected raises nothing.
        /// </summary>
        private CommsPacket SelectedPacket = null;

        #endregion

        #region Constructor
        public CommsListCtrl()
            {
            InitializeComponent();
            }
        #endregion

        #region Public functions

        /// <summary>
        /// Must run before any packet event or row request, since the handlers read ThePackets and
        /// PacketMgr.
        /// </summary>
        public void Initialize(CommsPacketMgr packetMgr, CommsPacketList thePackets)
            {
            PacketMgr = packetMgr;
            ThePackets = thePackets;

            // Hook up events to the data model
            ThePackets.BulkUpdateEvent += new PacketListBulkUpdateEventHandler(BulkUpdateEvent);
            ThePackets.PacketResetEvent += new PacketListResetEventHandler(PacketResetEvent);
            PacketMgr.Options.OptionsChangedEvent += new OptionsChangedEventHandler(OptionsChangedEvent);

            // Can't set the tag in the Designer (and Column.Tag is read only - can't set in a static initialized array)
            columnHeaderImage.Tag = CommsListColumn.ColumnHeaderImage;
            columnHeaderNo.Tag = CommsListColumn.ColumnHeaderNo;
            columnHeaderTime.Tag = CommsListColumn.ColumnHeaderTime;
            columnHeaderCategory.Tag = CommsListColumn.ColumnHeaderCategory;
            columnHeaderDriver.Tag = CommsListColumn.ColumnHeaderDriver;
            columnHeaderNode.Tag = CommsListColumn.ColumnHeaderNode;
            columnHeaderDataGroup.Tag = CommsListColumn.ColumnHeaderDataGroup;
            columnHeaderWordOffset.Tag = CommsListColumn.ColumnHeaderWordOffset;
            columnHeaderWordCount.Tag = CommsListColumn.ColumnHeaderWordCount;
            columnHeaderInformation.Tag = CommsListColumn.ColumnHeaderInformation;

            // Read before SetPacketListTimeColumnText changes the header text.
            TimeColumnText = columnHeaderTime.Text;
            SetPacketListTimeColumnText();

            // Populate the list
            packetsList.VirtualListSize = ThePackets.PacketList.Count;
            packetsList.Invalidate();
            }

        /// <summary>
        /// Removing a new delegate instance works because delegates compare equal by target and
        /// method. Without this call the packet list and options keep calling into this control.
        /// </summary>
        public void Terminate()
            {
            // Unhook events to the data model
            ThePackets.BulkUpdateEvent -= new PacketListBulkUpdateEventHandler(BulkUpdateEvent);
            ThePackets.PacketResetEvent -= new PacketListResetEventHandler(PacketResetEvent);
            PacketMgr.Options.OptionsChangedEvent -= new OptionsChangedEventHandler(OptionsChangedEvent);
            }

        #endregion


        #region Private functions

        /// <summary>
        /// Runs after the packet list has changed size; the list is locked, resized and reselected,
        /// then unlocked before any event is raised.
        /// </summary>
        private void BulkUpdateEvent(Object sender, List<CommsPacket> addedPackets, List<CommsPacket> shrunkPackets)
            {
            bool thePacketSelected = false;

            LockWindowUpdate(packetsList.Handle);

            // Attempt to prevent the list from flickering as it is updated
            int scroll = GetScrollPos(packetsList.Handle, SBS_HORZ);
            packetsList.BeginUpdate();
            packetsList.Invalidate();

            // The two counts decide below whether the horizontal scroll needs restoring.
            int beforeListCount = packetsList.VirtualListSize;
            int afterListCount = ThePackets.PacketList.Count;

            // EndUpdate sits in finally so the list is not left suspended if selecting a row
            // throws.
            try
                {
                // Change our list size
                packetsList.VirtualListSize = ThePackets.PacketList.Count;

                // See if we should select and scroll to a new packet
                if (SelectNewPacket)
                    {
                    // In virtual mode Items.Count is the VirtualListSize just set.
                    int packetListCount = packetsList.Items.Count;
                    if (packetListCount > 0)
                        {
                        packetsList.Items[packetListCount - 1].Selected = true;
                        packetsList.Items[packetListCount - 1].Focused = true;
                        packetsList.EnsureVisible(packetListCount - 1);
                        thePacketSelected = true;
                        }
                    }
                else if(shrunkPackets.Count > 0)
                    {
                    // We need to keep the selection intact
                    int oldSel = packetsList.SelectedIndices.Count == 1 ? packetsList.SelectedIndices[0] : -1;
                    if (oldSel >= 0)
                        {
                        // Removed packets shift every index down by their count: with 3 removed, a
                        // selection at 10 moves to 7, the same packet. If the selected packet
                        // itself was removed (selection 2, 3 removed, newSel -1), the last row is
                        // selected instead.
                        int newSel = oldSel - shrunkPackets.Count;
                        if (newSel < 0)
                            {
                            newSel = packetsList.Items.Count - 1;
                            }
                        packetsList.Items[newSel].Selected = true;
                        packetsList.Items[newSel].Focused = true;
                        packetsList.EnsureVisible(newSel);
                        // An event is due only in that second case, because otherwise the same
                        // packet stays selected.
                        if (oldSel <= shrunkPackets.Count - 1)
                            {
                            thePacketSelected = true;
                            }
                        }
                    }
                }
            finally
                {
                packetsList.EndUpdate();
                }

            // Restore the horizontal scroll position if the list size changed
            if (beforeListCount != afterListCount)
                {
                // Sent after EndUpdate so the scroll applies to the resized list.
                SendMessage(packetsList.Handle, LVM_SCROLL, (IntPtr)scroll, IntPtr.Zero);
                }

            LockWindowUpdate(IntPtr.Zero);

            // Fire a SelectedChanged event if we have a newly selected packet as a result of the update
            if (thePacketSelected)
                {
                // GetSelectedPacket reads the selection just made above.
                OnSelectedChanged(GetSelectedPacket());
                }
            }

        private void PacketResetEvent(Object sender)
            {
            // Clear the packet list
            packetsList.VirtualListSize = 0;
            OnSelectedChanged(null);
            }

        private void OptionsChangedEvent(Object sender)
            {
            SetPacketListTimeColumnText();
            // Clearing each cache makes RetrieveVirtualItem rebuild the strings, so the time
            // column picks up the new UTC setting; Refresh then requests the visible rows again.
            foreach (CommsPacket packet in ThePackets.PacketList)
                {
                packet.ListItems = null;
                }
            packetsList.Refresh();
            }

        /// <summary>
        /// Called by the list view for each row it needs to draw. The packet is looked up by row
        /// index; an out-of-range index yields a blank item.
        /// </summary>
        private void packetsList_RetrieveVirtualItem(object sender, RetrieveVirtualItemEventArgs e)
            {
            try
                {
                CommsPacket thePacket = null;

                if (0 <= e.ItemIndex && e.ItemIndex < ThePackets.PacketList.Count)
                    {
                    thePacket = ThePackets.PacketList[e.ItemIndex];
                    }

                // If this item (its display string components) does not exist in the cache, then create it
                if (thePacket != null && thePacket.ListItems == null)
                    {
                    // The cache holds one string per column, indexed by column position, and stays
                    // on the packet for later redraws.
                    thePacket.ListItems = new string[packetsList.Columns.Count];
                    for (int columnLoop = 0; columnLoop < packetsList.Columns.Count; columnLoop++)
                        {
                        switch ((CommsListColumn)packetsList.Columns[columnLoop].Tag)
                            {
                            case CommsListColumn.ColumnHeaderNo:
                                thePacket.ListItems[columnLoop] = thePacket.PacketNo.ToString();
                                break;

                            case CommsListColumn.ColumnHeaderTime:
                                // The only cell that depends on an option, which is why
                                // OptionsChangedEvent clears the caches.
                                thePacket.ListItems[columnLoop] = thePacket.TimeStampDisplayString(PacketMgr.Options.ShowUTCTimestamps);
                                break;

                            case CommsListColumn.ColumnHeaderCategory:
                                thePacket.ListItems[columnLoop] = thePacket.CategoryDisplayString();
                                break;

                            case CommsListColumn.ColumnHeaderDriver:
                                thePacket.ListItems[columnLoop] = thePacket.DriverNameDisplayString();
                                break;

                            case CommsListColumn.ColumnHeaderNode:
                                thePacket.ListItems[columnLoop] = thePacket.NodeNoDisplayString();
                                break;

                            case CommsListColumn.ColumnHeaderDataGroup:
                                thePacket.ListItems[columnLoop] = thePacket.DataGroupDisplayString();
                                break;

                            case CommsListColumn.ColumnHeaderWordOffset:
                                thePacket.ListItems[columnLoop] = thePacket.WordOffsetDisplayString();
                                break;

                            case CommsListColumn.ColumnHeaderWordCount:
                                thePacket.ListItems[columnLoop] = thePacket.WordCountDisplayString();
                                break;

                            case CommsListColumn.ColumnHeaderInformation:
                                thePacket.ListItems[columnLoop] = thePacket.InformationDisplayString();
                                break;
                            }
                        }
                    }

                if (thePacket == null || thePacket.ListItems == null)
                    {
                    // Pass up a blank list item
                    e.Item = new ListViewItem();
                    }
                else
                    {
                    // Construct a list item with the display strings we want
                    e.Item = new ListViewItem(thePacket.ListItems);

                    // Colors and images are set per row each time it is retrieved, not cached with
                    // the strings.
                    if (ColorPackets)
                        {
                        // Set some colors
                        switch (thePacket.Category)
                            {
                            case CommsPacket.PacketCategory.DataInbound:
                                e.Item.BackColor = SystemColors.Window;
                                e.Item.ImageIndex = (int)CommsPacketImage.DataInboundImage;
                                break;

                            case CommsPacket.PacketCategory.DataOutbound:
                                e.Item.BackColor = SystemColors.Window;
                                // Outbound rows keep the window background but use dark blue text.
                                e.Item.ForeColor = Color.FromArgb(0, 0, 192);
                                e.Item.ImageIndex = (int)CommsPacketImage.DataOutboundImage;
                                break;

                            case CommsPacket.PacketCategory.System:
                                e.Item.BackColor = Color.FromArgb(214, 232, 255); // Light blue
                                e.Item.ImageIndex = (int)CommsPacketImage.SystemImage;
                                break;

                            case CommsPacket.PacketCategory.Error:
                                e.Item.BackColor = Color.FromArgb(255, 92, 92);
                                e.Item.ImageIndex = (int)CommsPacketImage.ErrorImage;
                                break;

                            // Any other category keeps default colors and gets no image.
                            default:
                                break;
                            }
                        }
                    }
                }
            catch
                {
                }
            }

        /// <summary>
        /// Setting SelectNewPacket here decides how the next bulk update behaves: with 100 rows,
        /// selecting row 99 turns on following new packets, while selecting row 50 turns it off so
        /// updates keep that selection.
        /// </summary>
        private void packetsList_SelectedIndexChanged(object sender, EventArgs e)
            {
            CommsPacket thePacket = GetSelectedPacket();
            if (thePacket != SelectedPacket)
                {
                // Selected packet has changed
                SelectedPacket = thePacket;

                // Work out if we should trigger autoscroll if a new packet is added
                SelectNewPacket = packetsList.SelectedIndices.Count == 1 && packetsList.SelectedIndices[0] == packetsList.Items.Count - 1;
                OnSelectedChanged(SelectedPacket);
                }
            }

        /// <summary>
        /// Run from Initialize and after each options change.
        /// </summary>
        private void SetPacketListTimeColumnText()
            {
            if (PacketMgr.Options.ShowUTCTimestamps)
                {
                columnHeaderTime.Text = TimeColumnText + " (UTC)";
                }
            else
                {
                columnHeaderTime.Text = TimeColumnText;
                }
            }

        /// <summary>
        /// Returns null when nothing is selected or the selected index is outside the packet list.
        /// </summary>
        public CommsPacket GetSelectedPacket()
            {
            CommsPacket thePacket = null;
            if (packetsList.SelectedIndices.Count == 1 && 0 <= packetsList.SelectedIndices[0] && packetsList.SelectedIndices[0] < ThePackets.PacketList.Count)
                    {
                    thePacket = ThePackets.PacketList[packetsList.SelectedIndices[0]];
                    }
                return thePacket;
            }

        /// <summary>
        /// The null check covers a control with no subscribers.
        /// </summary>
        protected void OnSelectedChanged(CommsPacket thePacket)
            {
            if (SelectedChangedEvent != null)
                {
                SelectedChangedEvent(this, thePacket);
                }
            }

        /// <summary>
        /// Does nothing on an empty list. Turning SelectNewPacket on makes later bulk updates keep
        /// following the newest packet.
        /// </summary>
        public void SelectLastPacket()
            {
            if (ThePackets.PacketList.Count > 0)
                {
                int packetListCount = ThePackets.PacketList.Count - 1;
                packetsList.Items[packetListCount].Selected = true;
                packetsList.Items[packetListCount].Focused = true;
                packetsList.EnsureVisible(packetListCount);

                SelectNewPacket = true;
                }
            }

        #endregion

        #region Windows Forms Designer section

        /// <summary>
        /// Disposes the container, which holds packetImages since it was created with
        /// this.components.
        /// </summary>
        protected override void Dispose(bool disposing)
            {
            if (disposing && (components != null))
                {
                components.Dispose();
                }
            base.Dispose(disposing);
            }

        /// <summary>
        /// Builds a bordered panel holding the packet list in details and virtual mode, so rows
        /// come only from RetrieveVirtualItem. MultiSelect is off, so SelectedIndices holds at most
        /// one index, matching the Count == 1 checks above.
        /// </summary>
        private void InitializeComponent()
            {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CommsListCtrl));
            this.panelBorder = new DevComponents.DotNetBar.PanelEx();
            this.packetsList = new IGSS.ListViewNoFlicker();
            this.columnHeaderImage = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderNo = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderTime = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderCategory = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderDriver = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderNode = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderDataGroup = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderWordOffset = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderWordCount = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderInformation = new System.Windows.Forms.ColumnHeader();
            this.packetImages = new System.Windows.Forms.ImageList(this.components);
            this.cultureManager = new CultureManager(this.components);
            this.panelBorder.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelBorder
            // 
            this.panelBorder.CanvasColor = System.Drawing.SystemColors.Window;
            this.panelBorder.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.panelBorder.Controls.Add(this.packetsList);
            this.panelBorder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBorder.Location = new System.Drawing.Point(0, 0);
            this.panelBorder.Name = "panelBorder";
            this.panelBorder.Size = new System.Drawing.Size(675, 450);
            this.panelBorder.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelBorder.Style.BackColor1.Color = System.Drawing.SystemColors.Window;
            this.panelBorder.Style.BackColor2.Color = System.Drawing.SystemColors.Window;
            this.panelBorder.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelBorder.Style.BorderColor.Color = System.Drawing.SystemColors.ControlDark;
            this.panelBorder.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelBorder.Style.GradientAngle = 90;
            this.panelBorder.TabIndex = 0;
            // 
            // packetsList
            // 
            this.packetsList.BackColor = System.Drawing.SystemColors.Window;
            this.packetsList.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.packetsList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderImage,
            this.columnHeaderNo,
            this.columnHeaderTime,
            this.columnHeaderCategory,
            this.columnHeaderDriver,
            this.columnHeaderNode,
            this.columnHeaderDataGroup,
            this.columnHeaderWordOffset,
            this.columnHeaderWordCount,
            this.columnHeaderInformation});
            this.packetsList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.packetsList.FullRowSelect = true;
            this.packetsList.GridLines = true;
            this.packetsList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.packetsList.HideSelection = false;
            this.packetsList.LabelWrap = false;
            this.packetsList.Location = new System.Drawing.Point(0, 0);
            this.packetsList.MultiSelect = false;
            this.packetsList.Name = "packetsList";
            this.packetsList.Size = new System.Drawing.Size(675, 450);
            this.packetsList.SmallImageList = this.packetImages;
            this.packetsList.TabIndex = 0;
            this.packetsList.UseCompatibleStateImageBehavior = false;
            this.packetsList.View = System.Windows.Forms.View.Details;
            this.packetsList.VirtualMode = true;
            this.packetsList.SelectedIndexChanged += new System.EventHandler(this.packetsList_SelectedIndexChanged);
            this.packetsList.RetrieveVirtualItem += new System.Windows.Forms.RetrieveVirtualItemEventHandler(this.packetsList_RetrieveVirtualItem);
            // 
            // columnHeaderImage
            // 
            this.columnHeaderImage.Text = "";
            this.columnHeaderImage.Width = 36;
            // 
            // columnHeaderNo
            // 
            this.columnHeaderNo.Tag = "";
            this.columnHeaderNo.Text = "No";
            // 
            // columnHeaderTime
            // 
            this.columnHeaderTime.Tag = "";
            this.columnHeaderTime.Text = "Time";
            this.columnHeaderTime.Width = 150;
            // 
            // columnHeaderCategory
            // 
            this.columnHeaderCategory.Tag = "";
            this.columnHeaderCategory.Text = "Category";
            this.columnHeaderCategory.Width = 102;
            // 
            // columnHeaderDriver
            // 
            this.columnHeaderDriver.Tag = "";
            this.columnHeaderDriver.Text = "Driver";
            this.columnHeaderDriver.Width = 100;
            // 
            // columnHeaderNode
            // 
            this.columnHeaderNode.Tag = "";
            this.columnHeaderNode.Text = "Node";
            this.columnHeaderNode.Width = 50;
            // 
            // columnHeaderDataGroup
            // 
            this.columnHeaderDataGroup.Tag = "";
            this.columnHeaderDataGroup.Text = "Group";
            this.columnHeaderDataGroup.Width = 50;
            // 
            // columnHeaderWordOffset
            // 
            this.columnHeaderWordOffset.Tag = "";
            this.columnHeaderWordOffset.Text = "Offset";
            this.columnHeaderWordOffset.Width = 50;
            // 
            // columnHeaderWordCount
            // 
            this.columnHeaderWordCount.Text = "Count";
            this.columnHeaderWordCount.Width = 50;
            // 
            // columnHeaderInformation
            // 
            this.columnHeaderInformation.Tag = "";
            this.columnHeaderInformation.Text = "Information";
            this.columnHeaderInformation.Width = 1000;
            // 
            // packetImages
            // 
            this.packetImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("packetImages.ImageStream")));
            this.packetImages.TransparentColor = System.Drawing.Color.Transparent;
            this.packetImages.Images.SetKeyName(0, "ServerInbound.png");
            this.packetImages.Images.SetKeyName(1, "ServerOutbound.png");
            this.packetImages.Images.SetKeyName(2, "ServerSystem.png");
            this.packetImages.Images.SetKeyName(3, "ServerError.png");
            // 
            // cultureManager
            // 
            this.cultureManager.ManagedControl = this;
            // 
            // CommsListCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelBorder);
            this.Name = "CommsListCtrl";
            this.Size = new System.Drawing.Size(675, 450);
            this.panelBorder.ResumeLayout(false);
            this.ResumeLayout(false);

            }

        private DevComponents.DotNetBar.PanelEx panelBorder;
        private IGSS.ListViewNoFlicker packetsList;
        private System.Windows.Forms.ColumnHeader columnHeaderNo;
        private System.Windows.Forms.ColumnHeader columnHeaderTime;
        private System.Windows.Forms.ColumnHeader columnHeaderCategory;
        private System.Windows.Forms.ColumnHeader columnHeaderDriver;
        private System.Windows.Forms.ColumnHeader columnHeaderNode;
        private System.Windows.Forms.ColumnHeader columnHeaderDataGroup;
        private System.Windows.Forms.ColumnHeader columnHeaderWordOffset;
        private System.Windows.Forms.ColumnHeader columnHeaderWordCount;
        private System.Windows.Forms.ColumnHeader columnHeaderInformation;
        private System.Windows.Forms.ColumnHeader columnHeaderImage;
        private System.Windows.Forms.ImageList packetImages;
        /// <summary>
        /// Container disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private CultureManager cultureManager;

        #endregion
        }
    }
