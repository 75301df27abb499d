/*
 * Hosts ClientBaseControl panels as tabs in a DotNetBar tab strip, linking each tab and panel both
 * ways: the tab's Tag holds the panel, and the panel's ownerTabItem and ownerTabControl point
 * back. selectTabControl and closeTabControl find a tab only through ownerTabItem, so a panel must
 * first go through addTabControl. Tab strip events become calls on the panels: tabShowing on the
 * tab being selected, tabHidden on the tab just left, and Dispose after TabClosingEvent when the
 * user closes a tab.
 */
using DevComponents.DotNetBar;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace IGSS
{
    public class ClientTabControl : UserControl
    {
        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.TabControl tabControl;

        /// <summary>
        /// Raised only when the user closes a tab whose Tag holds a ClientBaseControl;
        /// closeTabControl does not raise it.
        /// </summary>
        public event EventHandler<TabClosingEventArgs> TabClosingEvent;
        public ClientTabControl()
        {
            InitializeComponent();
        }

        protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        public void addTabControl( ClientBaseControl theControl, bool userCanCloseTab )
        {
            // The tab is created with theControl.Text, but the caption is then replaced by
            // tabText; if no tab is returned, the owner fields stay unset and later lookups find
            // nothing.
            DevComponents.DotNetBar.TabItem tabItem = tabControl.CreateTab( theControl.Text );
            if( tabItem != null )
            {
                tabItem.Tag = theControl;
                tabItem.CloseButtonVisible = userCanCloseTab;
                tabItem.Text = theControl.tabText;
                theControl.ownerTabItem = tabItem;
                theControl.ownerTabControl = this;

                // Keeps the page's font family but sets its size to 8.25 points.
                tabItem.AttachedControl.Font = new Font( tabItem.AttachedControl.Font.FontFamily, 8.25f );
                theControl.Dock = System.Windows.Forms.DockStyle.Fill;

                tabItem.AttachedControl.Controls.Add( theControl );
            }
        }

        /// <summary>
        /// No search is done, so a control never passed to addTabControl yields null.
        /// </summary>
        DevComponents.DotNetBar.TabItem getTabItemFromControl( ClientBaseControl theControl )
        {
            return theControl.ownerTabItem;
        }

        /// <summary>
        /// Returns the control only while its tab is still in Tabs; a removed tab, or one whose Tag
        /// is not a ClientBaseControl, gives null.
        /// </summary>
        ClientBaseControl getControlFromTabItem( DevComponents.DotNetBar.TabItem tabItem )
        {
            foreach( DevComponents.DotNetBar.TabItem currentTabItem in tabControl.Tabs )
            {
                if( tabItem == currentTabItem )
                {
                    if( tabItem.Tag != null )
                    {
                        return tabItem.Tag as ClientBaseControl;
                    }
                }
            }
            return null;
        }

        public void selectTabControl( ClientBaseControl theControl )
        {
            DevComponents.DotNetBar.TabItem tabItem = getTabItemFromControl( theControl );
            if( tabItem != null )
            {
                tabControl.SelectedTab = tabItem;
            }
        }

        public ClientBaseControl getSelectedTabControl()
        {
            ClientBaseControl clientBaseControl = null;
            if( tabControl.SelectedTab != null )
            {
                clientBaseControl = getControlFromTabItem( tabControl.SelectedTab );
            }
            return clientBaseControl;
        }

        public void closeTabControl( ClientBaseControl theControl )
        {
            DevComponents.DotNetBar.TabItem tabItem = getTabItemFromControl( theControl );

            if( tabItem != null )
            {
                // Any exception is swallowed; if Remove throws, the control is never disposed.
                try
                {
                    tabControl.Tabs.Remove( tabItem );
                    theControl.Dispose();
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Subscribers get the control while it is still live; it is disposed right after they
        /// return.
        /// </summary>
        private void tabControl_TabItemClose( object sender, DevComponents.DotNetBar.TabStripActionEventArgs e )
        {
            ClientBaseControl clientBaseControl = getControlFromTabItem( e.TabItem );
            if( clientBaseControl != null )
            {
                if( TabClosingEvent != null )
                {
                    TabClosingEventArgs args = new TabClosingEventArgs();
                    args.tabItem = e.TabItem;
                    args.clientControl = clientBaseControl;
                    TabClosingEvent( this, args );
                }
                clientBaseControl.Dispose();
            }
        }

        /// <summary>
        /// Changing reports the incoming tab, so tabShowing runs before the switch completes.
        /// </summary>
        private void tabControl_SelectedTabChanging( object sender, DevComponents.DotNetBar.TabStripTabChangingEventArgs e )
        {
            if( e.NewTab != null )
            {
                ClientBaseControl clientBaseControl = getControlFromTabItem( e.NewTab );
                if( clientBaseControl != null )
                {
                    clientBaseControl.tabShowing();
                }
            }
        }

        /// <summary>
        /// Changed reports the outgoing tab, so tabHidden runs after the new tab's tabShowing.
        /// </summary>
        private void tabControl_SelectedTabChanged( object sender, DevComponents.DotNetBar.TabStripTabChangedEventArgs e )
        {
            if( e.OldTab != null )
            {
                ClientBaseControl clientBaseControl = getControlFromTabItem( e.OldTab );
                if( clientBaseControl != null )
                {
                    clientBaseControl.tabHidden();
                }
            }
        }

        /// <summary>
        /// Wires the three tab strip handlers; without them no panel would receive tabShowing,
        /// tabHidden or Dispose calls.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ClientTabControl));
            this.tabControl = new DevComponents.DotNetBar.TabControl();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.AutoCloseTabs = true;
            this.tabControl.BackColor = System.Drawing.Color.Lime;
            this.tabControl.CanReorderTabs = false;
            this.tabControl.CloseButtonOnTabsVisible = true;
            this.tabControl.CloseButtonPosition = DevComponents.DotNetBar.eTabCloseButtonPosition.Right;

            resources.ApplyResources( this.tabControl, "tabControl" );
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedTabFont = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.tabControl.SelectedTabIndex = 0;
            this.tabControl.Style = DevComponents.DotNetBar.eTabStripStyle.Metro;
            this.tabControl.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.tabControl.SelectedTabChanging += new DevComponents.DotNetBar.TabStrip.SelectedTabChangingEventHandler(this.tabControl_SelectedTabChanging);
            this.tabControl.TabItemClose += new DevComponents.DotNetBar.TabStrip.UserActionEventHandler(this.tabControl_TabItemClose);
            this.tabControl.SelectedTabChanged += new DevComponents.DotNetBar.TabStrip.SelectedTabChangedEventHandler(this.tabControl_SelectedTabChanged);
            // 
            // ClientTabControl
            // 
            resources.ApplyResources( this, "$this" );
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.tabControl);
            this.Name = "ClientTabControl";
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Carries both the closing tab and its panel so handlers need not look one up from the
        /// other.
        /// </summary>
        public class TabClosingEventArgs : EventArgs
        {
            public DevComponents.DotNetBar.TabItem tabItem { get; set; }
            public ClientBaseControl clientControl { get; set; }
        }

    }
}
