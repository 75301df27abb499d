/*
 * Shows system, driver and session status on three tab pages, each bound to the current project's
 * com in the constructor, which therefore needs Master.currentProject to be set. Auto-update and
 * immediate refresh are forwarded to all three sub-controls. The tab headers are owner-drawn:
 * every DrawItem event repaints the empty strip to the right of the last tab with the parent's
 * background, then draws the tab's background and centered text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace IGSS
{
    /// <summary>
    /// displays information about running stations and IGSS applications on the local computer
    /// </summary>
    public class ClientSystemMonitorControl : ClientBaseControl
    {
        /// <summary>
        /// Owns the culture manager, which is disposed with it in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private CultureManager cultureManager;
        /// <summary>
        /// Set to OwnerDrawFixed in InitializeComponent, so the tab headers appear only through
        /// tabControl_DrawItem.
        /// </summary>
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage systemStatusPage;
        private SystemStatusControl systemStatusControl;
        private System.Windows.Forms.TabPage driverStatusPage;
        private DriverStatusControl driverStatusControl;
        private System.Windows.Forms.TabPage sessionStatusPage;
        private SessionStatusControl sessionStatusControl;

        /// <summary>
        /// construct the control
        /// </summary>
        public ClientSystemMonitorControl()
        {
            // required by Forms designer support
            InitializeComponent();

            // set the tab control title
            tabText = Properties.Resources.IDS_TAB_TEXT_SYSTEM_MONITOR;
            // initialize controls

            // tell first version of control to listen to stations only
            driverStatusControl.initializeControl(Master.currentProject.com);
            // All three sub-controls must be initialized before the updateNow call below refreshes
            // them.
            systemStatusControl.initializeControl(Master.currentProject.com);
            sessionStatusControl.initializeControl(Master.currentProject.com);
            // update the control contents
            updateNow();
        }

        /// <summary>
        /// handle culture change event
        /// </summary>
        /// <param name="newCulture">new culture</param>
        private void cultureManager_UICultureChanged(System.Globalization.CultureInfo newCulture)
        {
            // Reading the resource again picks up the title for the new UI culture; the title is
            // stored for later if no tab item hosts the control yet.
            tabText = Properties.Resources.IDS_TAB_TEXT_SYSTEM_MONITOR;
            if (ownerTabItem != null)
            {
                ownerTabItem.Text = tabText;
            }
            updateNow();
        }


        /// <summary>
        /// returns true if control if dependant on current project
        /// </summary>
        /// <returns>true if control if dependant on current project</returns>
        public override bool isProjectDependant()
        {
            // The sub-controls are bound to Master.currentProject in the constructor.
            return true;
        }


        /// <summary>
        /// activates auto updating in sub-controls
        /// </summary>
        /// <remarks>
        /// inherits doc
        /// </remarks>
        public override void enableAutoUpdate()
        {
            // Forwards to the three sub-controls, in the same order as updateNow.
            driverStatusControl.enableAutoUpdate();
            systemStatusControl.enableAutoUpdate();
            sessionStatusControl.enableAutoUpdate();

        }


        /// <summary>
        /// deactivates auto updating in sub-controls
        /// </summary>
        /// <remarks>
        /// inherits doc
        /// </remarks>
        public override void disableAutoUpdate()
        {
            driverStatusControl.disableAutoUpdate();
            systemStatusControl.disableAutoUpdate();
            sessionStatusControl.disableAutoUpdate();
        }


        /// <summary>
        /// updates the contents of the control
        /// </summary>
        /// <remarks>
        /// inherits doc
        /// </remarks>
        public override void updateNow()
        {
            // The first exception skips the remaining sub-controls for this refresh; for example,
            // if the driver status throws, the system and session status are not refreshed.
            try
            {
                driverStatusControl.updateNow();
                systemStatusControl.updateNow();
                sessionStatusControl.updateNow();
            }
            catch (Exception) { } // just return in case of errors
        }


     	#region Picture Tabs Support

		//********************************************************************
		// support for image and text in tabs
		//********************************************************************
		private void DrawTabControlTabs(TabControl tabControl, DrawItemEventArgs e, ImageList images)
		{
			// The strip from the right edge of the last tab to the control's right edge, starting
			// 5 px higher and 5 px taller than the tab. Example: last tab at X=150 with width 80
			// in a 400 px control gives X=230 and width 170.
			Rectangle lastTab = tabControl.GetTabRect(tabControl.TabPages.Count - 1);
			RectangleF invalidRectangle = new RectangleF(lastTab.X + lastTab.Width, lastTab.Y - 5, tabControl.Width - (lastTab.X + lastTab.Width), lastTab.Height + 5);

			if (tabControl.Parent.BackgroundImage != null)
			{
				// The source is offset by the tab control's position, so the part of the parent's
				// image that lies behind the strip is copied.
				RectangleF sourceRectangle = new RectangleF(invalidRectangle.X + tabControl.Left, invalidRectangle.Y + tabControl.Top, invalidRectangle.Width, invalidRectangle.Height);
				e.Graphics.DrawImage(tabControl.Parent.BackgroundImage, invalidRectangle, sourceRectangle, System.Drawing.GraphicsUnit.Pixel);
			}
			else
			{
				using (Brush brush = new SolidBrush(tabControl.Parent.BackColor))
				{
					e.Graphics.FillRectangle(brush, invalidRectangle);
				}
			}

			// e.Index selects the tab being drawn; the strip above is repainted on every call,
			// once for each tab.
			TabPage tabPage = tabControl.TabPages[e.Index];

            using (Brush backBrush = new SolidBrush(tabPage.BackColor))
            using (Brush foreBrush = new SolidBrush(tabPage.ForeColor))
			{ 
				string tabText = tabPage.Text;
				int xOffSet = 0;
				Rectangle rec = e.Bounds;

				e.Graphics.FillRectangle(backBrush, rec);

				if (images != null)
				{
					Size iconSize = images.ImageSize;
					Image icon = null;

					// ImageIndex takes precedence; ImageKey is used only when no index is set.
					if (tabPage.ImageIndex > -1)
					{
						icon = images.Images[tabPage.ImageIndex];
					}
					else if (tabPage.ImageKey != "")
					{
						icon = images.Images[tabPage.ImageKey];
					}

					if (icon != null)
					{
						// The icon is inset 2 px plus half the difference between tab height and
						// icon height, and the same offset is used for x and y. Example: a 20 px
						// tab with a 16 px icon gives an offset of 4.
						Point iconPoint = new Point(rec.X + 2 + (rec.Height - iconSize.Height) / 2, rec.Y + 2 + (rec.Height - iconSize.Height) / 2);
						e.Graphics.DrawImage(icon, new Rectangle(iconPoint, iconSize));
						// The text is moved right by the icon's width plus 4 px of spacing.
						xOffSet = iconSize.Width + 4;
					}
				}

				// The text box starts 3 px below the tab's top and loses the same height.
				Rectangle newRec = new Rectangle(rec.X + xOffSet, rec.Y + 3, rec.Width - xOffSet, rec.Height - 3);

				using(StringFormat stringFormat = new StringFormat())
				{
					// Centered horizontally only; vertical alignment stays at the default.
					stringFormat.Alignment = StringAlignment.Center;
					e.Graphics.DrawString(tabText, e.Font, foreBrush, newRec, stringFormat);
				}
			}
		}

		//********************************************************************
		private void tabControl_DrawItem(object sender, DrawItemEventArgs e)
		{
			// Passing no image list means the tabs are drawn with text only.
			DrawTabControlTabs(tabControl,e,null);
		}

        #endregion        


        /// <summary>
        /// clean up any resources being used
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// required method for designer support
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ClientSystemMonitorControl));
            this.cultureManager = new CultureManager(this.components);
            this.tabControl = new System.Windows.Forms.TabControl();
            this.systemStatusPage = new System.Windows.Forms.TabPage();
            this.systemStatusControl = new SystemStatusControl();
            this.driverStatusPage = new System.Windows.Forms.TabPage();
            this.driverStatusControl = new DriverStatusControl();
            this.sessionStatusPage = new System.Windows.Forms.TabPage();
            this.sessionStatusControl = new SessionStatusControl();
            this.tabControl.SuspendLayout();
            this.systemStatusPage.SuspendLayout();
            this.driverStatusPage.SuspendLayout();
            this.sessionStatusPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // cultureManager
            // 
            this.cultureManager.ManagedControl = this;
            this.cultureManager.UICultureChanged += new CultureManager.CultureChangedHandler(this.cultureManager_UICultureChanged);
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.systemStatusPage);
            this.tabControl.Controls.Add(this.driverStatusPage);
            this.tabControl.Controls.Add(this.sessionStatusPage);
            resources.ApplyResources(this.tabControl, "tabControl");
            this.tabControl.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
            this.tabControl.Multiline = true;
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.tabControl_DrawItem);
            // 
            // systemStatusPage
            // 
            this.systemStatusPage.Controls.Add(this.systemStatusControl);
            resources.ApplyResources(this.systemStatusPage, "systemStatusPage");
            this.systemStatusPage.Name = "systemStatusPage";
            this.systemStatusPage.UseVisualStyleBackColor = true;
            // 
            // systemStatusControl
            // 
            resources.ApplyResources(this.systemStatusControl, "systemStatusControl");
            this.systemStatusControl.Name = "systemStatusControl";
            // 
            // driverStatusPage
            // 
            this.driverStatusPage.Controls.Add(this.driverStatusControl);
            resources.ApplyResources(this.driverStatusPage, "driverStatusPage");
            this.driverStatusPage.Name = "driverStatusPage";
            this.driverStatusPage.UseVisualStyleBackColor = true;
            // 
            // driverStatusControl
            // 
            resources.ApplyResources(this.driverStatusControl, "driverStatusControl");
            this.driverStatusControl.Name = "driverStatusControl";
            // 
            // sessionStatusPage
            // 
            this.sessionStatusPage.Controls.Add(this.sessionStatusControl);
            resources.ApplyResources(this.sessionStatusPage, "sessionStatusPage");
            this.sessionStatusPage.Name = "sessionStatusPage";
            this.sessionStatusPage.UseVisualStyleBackColor = true;
            // 
            // sessionStatusControl
            // 
            resources.ApplyResources(this.sessionStatusControl, "sessionStatusControl");
            this.sessionStatusControl.Name = "sessionStatusControl";
            // 
            // ClientSystemMonitorControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.tabControl);
            this.Name = "ClientSystemMonitorControl";
            this.tabControl.ResumeLayout(false);
            this.systemStatusPage.ResumeLayout(false);
            this.driverStatusPage.ResumeLayout(false);
            this.sessionStatusPage.ResumeLayout(false);
            this.ResumeLayout(false);
        }


    }   // class ClientSystemMonitorControl

}   // namespace
