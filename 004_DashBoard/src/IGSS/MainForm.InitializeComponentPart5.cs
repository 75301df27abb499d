namespace IGSS
{
	public partial class MainForm : DevComponents.DotNetBar.Office2007RibbonForm, System.Windows.Forms.IMessageFilter
	{
		// This routine has been split into parts of no more than 2000 lines
		private void InitializeComponentPart5()
		{
			System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			DevComponents.DotNetBar.BaseItem[] menuFileBottomContainerSubItems;
			// 
			// butMRU2
			// 
			componentResourceManager.ApplyResources(this.butMRU2, "butMRU2");
			this.butMRU2.Click += new System.EventHandler(this.butMRU2_Click);
			// 
			// butMRU3
			// 
			this.butMRU3.Name = "butMRU3";
			componentResourceManager.ApplyResources(this.butMRU3, "butMRU3");
			this.butMRU3.Click += new System.EventHandler(this.butMRU3_Click);
			// 
			// butMRU4
			// 
			this.butMRU4.Name = "butMRU4";
			componentResourceManager.ApplyResources(this.butMRU4, "butMRU4");
			this.butMRU4.Click += new System.EventHandler(this.butMRU4_Click);
			// 
			// butMRU5
			// 
			this.butMRU5.Name = "butMRU5";
			componentResourceManager.ApplyResources(this.butMRU5, "butMRU5");
			this.butMRU5.Click += new System.EventHandler(this.butMRU5_Click);
			// 
			// butMRU6
			// 
			this.butMRU6.Name = "butMRU6";
			componentResourceManager.ApplyResources(this.butMRU6, "butMRU6");
			this.butMRU6.Click += new System.EventHandler(this.butMRU6_Click);
			// 
			// menuFileBottomContainer
			// 
			this.menuFileBottomContainer.BackgroundStyle.Class = "RibbonFileMenuBottomContainer";
			this.menuFileBottomContainer.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.menuFileBottomContainer.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
			this.menuFileBottomContainer.Name = "menuFileBottomContainer";
			menuFileBottomContainerSubItems = new DevComponents.DotNetBar.BaseItem[] {
							this.butExit};
			this.menuFileBottomContainer.SubItems.AddRange(menuFileBottomContainerSubItems);
			// 
			// butExit
			// 
			this.butExit.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.butExit.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.butExit.Image = ((System.Drawing.Image)(componentResourceManager.GetObject("butExit.Image")));
			this.butExit.Name = "butExit";
			this.butExit.SubItemsExpandWidth = 24;
			componentResourceManager.ApplyResources(this.butExit, "butExit");
			this.butExit.Click += new System.EventHandler(this.butExit_Click);
			// 
			// ribbonTabConfig
			// 
			this.ribbonTabConfig.Name = "ribbonTabConfig";
			this.ribbonTabConfig.Panel = this.ribbonConfigurationPanel;
			componentResourceManager.ApplyResources(this.ribbonTabConfig, "ribbonTabConfig");
			// 
			// ribbonTabView
			// 
			this.ribbonTabView.Name = "ribbonTabView";
			this.ribbonTabView.Panel = this.ribbonViewPanel;
			componentResourceManager.ApplyResources(this.ribbonTabView, "ribbonTabView");
			// 
			// ribbonTabWidget
			// 
			this.ribbonTabWidget.ColorTable = DevComponents.DotNetBar.eRibbonTabColor.Yellow;
			this.ribbonTabWidget.Name = "ribbonTabWidget";
			this.ribbonTabWidget.Panel = this.ribbonWidgetPanel;
			componentResourceManager.ApplyResources(this.ribbonTabWidget, "ribbonTabWidget");
			this.ribbonTabWidget.Visible = false;
			// 
			// ribbonTabMemo
			// 
			this.ribbonTabMemo.Name = "ribbonTabMemo";
			this.ribbonTabMemo.Panel = this.ribbonMemoPanel;
			componentResourceManager.ApplyResources(this.ribbonTabMemo, "ribbonTabMemo");
			this.ribbonTabMemo.Visible = false;
			// 
			// ribbonTabDataList
			// 
			this.ribbonTabDataList.Name = "ribbonTabDataList";
			this.ribbonTabDataList.Panel = this.ribbonDataListPanel;
			componentResourceManager.ApplyResources(this.ribbonTabDataList, "ribbonTabDataList");
			this.ribbonTabDataList.Visible = false;
			// 
			// ribbonTabSnapShot
			// 
			this.ribbonTabSnapShot.Name = "ribbonTabSnapShot";
			this.ribbonTabSnapShot.Panel = this.ribbonSnapshotPanel;
			componentResourceManager.ApplyResources(this.ribbonTabSnapShot, "ribbonTabSnapShot");
			this.ribbonTabSnapShot.Visible = false;
			// 
			// ribbonTabGraph
			// 
			this.ribbonTabGraph.Name = "ribbonTabGraph";
			this.ribbonTabGraph.Panel = this.ribbonGraphPanel;
			componentResourceManager.ApplyResources(this.ribbonTabGraph, "ribbonTabGraph");
			this.ribbonTabGraph.Visible = false;
			// 
			// ribbonTabWebBrowser
			// 
			this.ribbonTabWebBrowser.Name = "ribbonTabWebBrowser";
			this.ribbonTabWebBrowser.Panel = this.ribbonWebPanel;
			componentResourceManager.ApplyResources(this.ribbonTabWebBrowser, "ribbonTabWebBrowser");
			this.ribbonTabWebBrowser.Visible = false;
			// 
			// ribbonTabAuditTrail
			// 
			this.ribbonTabAuditTrail.Name = "ribbonTabAuditTrail";
			this.ribbonTabAuditTrail.Panel = this.ribbonAuditTrailPanel;
			componentResourceManager.ApplyResources(this.ribbonTabAuditTrail, "ribbonTabAuditTrail");
			this.ribbonTabAuditTrail.Visible = false;
			// 
			// ribbonTabAlarmTrend
			// 
			this.ribbonTabAlarmTrend.Checked = true;
			this.ribbonTabAlarmTrend.Name = "ribbonTabAlarmTrend";
			this.ribbonTabAlarmTrend.Panel = this.ribbonPanel1;
			componentResourceManager.ApplyResources(this.ribbonTabAlarmTrend, "ribbonTabAlarmTrend");
			this.ribbonTabAlarmTrend.Visible = false;
			// 
			// buttonHelp
			// 
			this.buttonHelp.Icon = ((System.Drawing.Icon)(componentResourceManager.GetObject("buttonHelp.Icon")));
			this.buttonHelp.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
			this.buttonHelp.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
			this.buttonHelp.Name = "buttonHelp";
			componentResourceManager.ApplyResources(this.buttonHelp, "buttonHelp");
			this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
			// 
			// qatCustomizeItem1
			// 
			this.qatCustomizeItem1.Name = "qatCustomizeItem1";
			this.qatCustomizeItem1.Visible = false;
			// 
			// buttonNew
			// 
			this.buttonNew.Name = "buttonNew";
			this.buttonNew.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlN);
			componentResourceManager.ApplyResources(this.buttonNew, "buttonNew");
			// 
			// buttonItem47
			// 
			this.buttonItem47.BeginGroup = true;
			this.buttonItem47.Name = "buttonItem47";
			componentResourceManager.ApplyResources(this.buttonItem47, "buttonItem47");
			// 
			// buttonItem48
			// 
			this.buttonItem48.Name = "buttonItem48";
			componentResourceManager.ApplyResources(this.buttonItem48, "buttonItem48");
			// 
			// buttonItem49
			// 
			this.buttonItem49.Name = "buttonItem49";
			componentResourceManager.ApplyResources(this.buttonItem49, "buttonItem49");
			// 
			// comboItem1
			// 
			componentResourceManager.ApplyResources(this.comboItem1, "comboItem1");
			// 
			// comboItem2
			// 
			componentResourceManager.ApplyResources(this.comboItem2, "comboItem2");
			// 
			// comboItem3
			// 
			componentResourceManager.ApplyResources(this.comboItem3, "comboItem3");
			// 
			// comboItem4
			// 
			componentResourceManager.ApplyResources(this.comboItem4, "comboItem4");
			// 
			// comboItem5
			// 
			componentResourceManager.ApplyResources(this.comboItem5, "comboItem5");
			// 
			// comboItem6
			// 
			componentResourceManager.ApplyResources(this.comboItem6, "comboItem6");
			// 
			// comboItem7
			// 
			componentResourceManager.ApplyResources(this.comboItem7, "comboItem7");
			// 
			// comboItem8
			// 
			componentResourceManager.ApplyResources(this.comboItem8, "comboItem8");
			// 
			// comboItem9
			// 
			componentResourceManager.ApplyResources(this.comboItem9, "comboItem9");
			// 
			// superTooltip
			// 
			this.superTooltip.DefaultFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.superTooltip.LicenseKey = "YOUR-LICENSE-KEY";
			this.superTooltip.MinimumTooltipSize = new System.Drawing.Size(150, 50);
			// 
			// labelPosition
			// 
			this.labelPosition.Name = "labelPosition";
			this.labelPosition.PaddingLeft = 2;
			this.labelPosition.PaddingRight = 2;
			this.labelPosition.SingleLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(97)))), ((int)(((byte)(156)))));
			this.labelPosition.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
							this.itemContainer9});
			this.labelPosition.Width = 100;
			// 
			// itemContainer9
			// 
			this.itemContainer9.BackgroundStyle.Class = "";
			this.itemContainer9.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.itemContainer9.BeginGroup = true;
			this.itemContainer9.Name = "itemContainer9";
			this.itemContainer9.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
							this.buttonItem13,
							this.buttonItem14,
							this.buttonItem16,
							this.buttonItem17,
							this.buttonItem15});
			// 
			// buttonItem13
			// 
			this.buttonItem13.Name = "buttonItem13";
			// 
			// buttonItem14
			// 
			this.buttonItem14.Name = "buttonItem14";
			// 
			// buttonItem16
			// 
			this.buttonItem16.Name = "buttonItem16";
			// 
			// buttonItem17
			// 
			this.buttonItem17.Name = "buttonItem17";
			// 
			// buttonItem15
			// 
			this.buttonItem15.Name = "buttonItem15";
			// 
			// controlContainerItem2
			// 
			this.controlContainerItem2.AllowItemResize = true;
			this.controlContainerItem2.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
			this.controlContainerItem2.Name = "controlContainerItem2";
			// 
			// controlContainerItem5
			// 
			this.controlContainerItem5.AllowItemResize = false;
			this.controlContainerItem5.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
			this.controlContainerItem5.Name = "controlContainerItem5";
			// 
			// printPreviewDialog
			// 
			componentResourceManager.ApplyResources(this.printPreviewDialog, "printPreviewDialog");
			this.printPreviewDialog.Name = "printPreviewDialog1";
			// 
			// clientPanel
			// 
			componentResourceManager.ApplyResources(this.clientPanel, "clientPanel");
			this.clientPanel.Name = "clientPanel";
			// 
			// printDocument
			// 
			this.printDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument_PrintPage);
			this.printDocument.BeginPrint += new System.Drawing.Printing.PrintEventHandler(this.printDocument_BeginPrint);
			// 
			// pageSetupDialog
			// 
			this.pageSetupDialog.EnableMetric = true;
			// 
			// printDialog
			// 
			this.printDialog.UseEXDialog = true;
			// 
			// styleManager
			// 
			this.styleManager.ManagerStyle = DevComponents.DotNetBar.eStyle.Custom;
			// 
			// cultureManager
			// 
			this.cultureManager.ManagedControl = this;
			this.cultureManager.UICultureChanged += new IGSS.CultureManager.CultureChangedHandler(this.cultureManager_UICultureChanged);
			// 
			// onlineOneShot
			// 
			this.onlineOneShot.Interval = 50;
			this.onlineOneShot.Tick += new System.EventHandler(this.onlineOneShot_Tick);
			// 
			// checkTrendHidePie
			// 
			this.checkTrendHidePie.Name = "checkTrendHidePie";
			componentResourceManager.ApplyResources(this.checkTrendHidePie, "checkTrendHidePie");
			// 
			// itemContainer90
			// 
			this.itemContainer90.BackgroundStyle.Class = "";
			this.itemContainer90.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.itemContainer90.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
			this.itemContainer90.Name = "itemContainer90";
			this.itemContainer90.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
							this.checkTrendExcludeAreas});
			// 
			// MainForm
			// 
			componentResourceManager.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(252)))), ((int)(((byte)(252)))));
			this.CausesValidation = false;
			this.Controls.Add(this.clientPanel);
			this.Controls.Add(this.statusBar);
			this.Controls.Add(this.ribbonControl);
			this.KeyPreview = true;
			this.Name = "MainForm";
			this.Load += new System.EventHandler(this.MainForm_Load);
			this.Shown += new System.EventHandler(this.MainForm_Shown);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MainForm_KeyDown);
			((System.ComponentModel.ISupportInitialize)(this.statusBar)).EndInit();
			this.ribbonControl.ResumeLayout(false);
			this.ribbonControl.PerformLayout();
			this.ribbonConfigurationPanel.ResumeLayout(false);
			this.ribbonViewPanel.ResumeLayout(false);
			this.ribbonViewEndTime.ResumeLayout(false);
			this.ribbonViewTimeSpan.ResumeLayout(false);
			this.ribbonViewStartTime.ResumeLayout(false);
			this.ribbonPanel1.ResumeLayout(false);
			this.ribbonBar6.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numTrendFilterAbove)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numTrendFilterBelow)).EndInit();
			this.ribbonBar5.ResumeLayout(false);
			this.ribbonWidgetPanel.ResumeLayout(false);
			this.ribbonGraphPanel.ResumeLayout(false);
			this.ribbonBar4.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numericMinY)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericMaxY)).EndInit();
			this.ribbonBar13.ResumeLayout(false);
			this.ribbonBarLegend.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numCurveWidth)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericValOffset)).EndInit();
			this.ribbonDataListPanel.ResumeLayout(false);
			this.ribbonDataListTimeOffset.ResumeLayout(false);
			this.ribbonMemoPanel.ResumeLayout(false);
			this.ribbonWebPanel.ResumeLayout(false);
			this.ribbonAuditTrailPanel.ResumeLayout(false);
			this.ribbonSnapshotPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
	}
}
