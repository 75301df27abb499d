/*
 * Continues the form's ribbon setup: styles each ribbon bar, wraps picker and numeric controls in
 * container items, applies localized resources and hooks a few event handlers.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Iocomp.Instrumentation.WF;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;
using DevComponents.DotNetBar.Controls;

using IGSS;

namespace IGSS
    {
    /// <summary>
    /// DashBoard main form.
    /// </summary>
    public partial class MainForm : DevComponents.DotNetBar.Office2007RibbonForm, IMessageFilter
        {
        #region ■ Methods
        /// <summary>
        /// Creates none of the controls it sets up, so each referenced field must already be
        /// constructed before this runs.
        /// </summary>
        private void InitializeComponentPart2()
            {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.ribbonViewPanel.StyleMouseOver.Class = "";
            this.ribbonViewPanel.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // ribbonViewEndTime
            // 
            this.ribbonViewEndTime.AutoOverflowEnabled = false;
            this.ribbonViewEndTime.BackgroundMouseOverStyle.Class = "";
            this.ribbonViewEndTime.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonViewEndTime.BackgroundStyle.Class = "";
            this.ribbonViewEndTime.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonViewEndTime.ContainerControlProcessDialogKey = true;
            this.ribbonViewEndTime.Controls.Add(this.dtpEndDate);
            this.ribbonViewEndTime.Controls.Add(this.dtpEndTime);
            this.ribbonViewEndTime.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer14});
            this.ribbonViewEndTime.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            resources.ApplyResources(this.ribbonViewEndTime, "ribbonViewEndTime");
            this.ribbonViewEndTime.Name = "ribbonViewEndTime";
            this.ribbonViewEndTime.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ribbonViewEndTime.TitleStyle.Class = "";
            this.ribbonViewEndTime.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonViewEndTime.TitleStyleMouseOver.Class = "";
            this.ribbonViewEndTime.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // dtpEndDate
            // 
            this.dtpEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            resources.ApplyResources(this.dtpEndDate, "dtpEndDate");
            this.dtpEndDate.Name = "dtpEndDate";
            // 
            // dtpEndTime
            // 
            this.dtpEndTime.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            resources.ApplyResources(this.dtpEndTime, "dtpEndTime");
            this.dtpEndTime.Name = "dtpEndTime";
            this.dtpEndTime.ShowUpDown = true;
            // 
            // itemContainer14
            // 
            this.itemContainer14.BackgroundStyle.Class = "";
            this.itemContainer14.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer14.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer14.Name = "itemContainer14";
            this.itemContainer14.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.controlContainerItem4,
            this.controlContainerItem6,
            this.checkNow});
            // 
            // controlContainerItem4
            // 
            this.controlContainerItem4.AllowItemResize = false;
            this.controlContainerItem4.Control = this.dtpEndDate;
            this.controlContainerItem4.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
            this.controlContainerItem4.Name = "controlContainerItem4";
            // 
            // controlContainerItem6
            // 
            this.controlContainerItem6.AllowItemResize = false;
            this.controlContainerItem6.Control = this.dtpEndTime;
            this.controlContainerItem6.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
            this.controlContainerItem6.Name = "controlContainerItem6";
            // 
            // checkNow
            // 
            this.checkNow.Name = "checkNow";
            resources.ApplyResources(this.checkNow, "checkNow");
            // 
            // ribbonViewPeriod
            // 
            this.ribbonViewPeriod.AutoOverflowEnabled = false;
            this.ribbonViewPeriod.BackgroundMouseOverStyle.Class = "";
            this.ribbonViewPeriod.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonViewPeriod.BackgroundStyle.Class = "";
            this.ribbonViewPeriod.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonViewPeriod.ContainerControlProcessDialogKey = true;
            this.ribbonViewPeriod.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer43});
            this.ribbonViewPeriod.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            resources.ApplyResources(this.ribbonViewPeriod, "ribbonViewPeriod");
            this.ribbonViewPeriod.Name = "ribbonViewPeriod";
            this.ribbonViewPeriod.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ribbonViewPeriod.TitleStyle.Class = "";
            this.ribbonViewPeriod.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonViewPeriod.TitleStyleMouseOver.Class = "";
            this.ribbonViewPeriod.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // itemContainer43
            // 
            this.itemContainer43.BackgroundStyle.Class = "";
            this.itemContainer43.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer43.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer43.Name = "itemContainer43";
            this.itemContainer43.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer44});
            // 
            // itemContainer44
            // 
            this.itemContainer44.BackgroundStyle.Class = "";
            this.itemContainer44.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer44.Name = "itemContainer44";
            this.itemContainer44.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.comboDashPeriod_DontTranslate});
            // 
            // comboDashPeriod_DontTranslate
            // 
            this.comboDashPeriod_DontTranslate.ComboWidth = 200;
            this.comboDashPeriod_DontTranslate.DropDownHeight = 300;
            this.comboDashPeriod_DontTranslate.ItemHeight = 14;
            this.comboDashPeriod_DontTranslate.Name = "comboDashPeriod_DontTranslate";
            // 
            // ribbonViewDashboard
            // 
            this.ribbonViewDashboard.AutoOverflowEnabled = false;
            this.ribbonViewDashboard.BackgroundMouseOverStyle.Class = "";
            this.ribbonViewDashboard.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonViewDashboard.BackgroundStyle.Class = "";
            this.ribbonViewDashboard.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonViewDashboard.ContainerControlProcessDialogKey = true;
            this.ribbonViewDashboard.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer15,
            this.butRefresh});
            this.ribbonViewDashboard.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            resources.ApplyResources(this.ribbonViewDashboard, "ribbonViewDashboard");
            this.ribbonViewDashboard.Name = "ribbonViewDashboard";
            this.ribbonViewDashboard.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ribbonViewDashboard.TitleStyle.Class = "";
            this.ribbonViewDashboard.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonViewDashboard.TitleStyleMouseOver.Class = "";
            this.ribbonViewDashboard.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // itemContainer15
            // 
            this.itemContainer15.BackgroundStyle.Class = "";
            this.itemContainer15.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer15.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer15.Name = "itemContainer15";
            this.itemContainer15.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer1,
            this.comboDashView_DontTranslate,
            this.checkFreeze});
            // 
            // itemContainer1
            // 
            this.itemContainer1.BackgroundStyle.Class = "";
            this.itemContainer1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer1.Name = "itemContainer1";
            this.itemContainer1.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItemServer,
            this.comboServerView_DontTranslate,
            this.buttonEditServer});
            // 
            // labelItemServer
            // 
            this.labelItemServer.Name = "labelItemServer";
            this.labelItemServer.PaddingBottom = 5;
            this.labelItemServer.PaddingTop = 4;
            resources.ApplyResources(this.labelItemServer, "labelItemServer");
            this.labelItemServer.Visible = false;
            // 
            // comboServerView_DontTranslate
            // 
            this.comboServerView_DontTranslate.ComboWidth = 140;
            this.comboServerView_DontTranslate.DropDownHeight = 140;
            this.comboServerView_DontTranslate.DropDownWidth = 140;
            this.comboServerView_DontTranslate.ItemHeight = 14;
            this.comboServerView_DontTranslate.Name = "comboServerView_DontTranslate";
            this.comboServerView_DontTranslate.Visible = false;
            this.comboServerView_DontTranslate.SelectedIndexChanged += new System.EventHandler(this.comboServerView_DontTranslate_SelectedIndexChanged);
            // 
            // buttonEditServer
            // 
            this.buttonEditServer.Name = "buttonEditServer";
            resources.ApplyResources(this.buttonEditServer, "buttonEditServer");
            this.buttonEditServer.Stretch = true;
            this.buttonEditServer.Visible = false;
            this.buttonEditServer.Click += new System.EventHandler(this.buttonAddServer_Click);
            // 
            // comboDashView_DontTranslate
            // 
            this.comboDashView_DontTranslate.ComboWidth = 200;
            this.comboDashView_DontTranslate.DropDownHeight = 160;
            this.comboDashView_DontTranslate.DropDownWidth = 200;
            this.comboDashView_DontTranslate.ItemHeight = 14;
            this.comboDashView_DontTranslate.Name = "comboDashView_DontTranslate";
            this.comboDashView_DontTranslate.Click += new System.EventHandler(this.comboDashView_Click);
            // 
            // checkFreeze
            // 
            this.checkFreeze.Name = "checkFreeze";
            resources.ApplyResources(this.checkFreeze, "checkFreeze");
            // 
            // butRefresh
            // 
            this.butRefresh.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.butRefresh.Image = global::IGSS.Properties.Resources.MENU_REFRESH_32x32;
            this.butRefresh.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.butRefresh.Name = "butRefresh";
            this.butRefresh.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.F5);
            resources.ApplyResources(this.butRefresh, "butRefresh");
            // 
            // ribbonViewTimeSpan
            // 
            this.ribbonViewTimeSpan.AutoOverflowEnabled = false;
            this.ribbonViewTimeSpan.BackgroundMouseOverStyle.Class = "";
            this.ribbonViewTimeSpan.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonViewTimeSpan.BackgroundStyle.Class = "";
            this.ribbonViewTimeSpan.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonViewTimeSpan.ContainerControlProcessDialogKey = true;
            this.ribbonViewTimeSpan.Controls.Add(this.timeSpanPicker_DontTranslate);
            this.ribbonViewTimeSpan.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer16});
            this.ribbonViewTimeSpan.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            resources.ApplyResources(this.ribbonViewTimeSpan, "ribbonViewTimeSpan");
            this.ribbonViewTimeSpan.Name = "ribbonViewTimeSpan";
            this.ribbonViewTimeSpan.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ribbonViewTimeSpan.TitleStyle.Class = "";
            this.ribbonViewTimeSpan.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonViewTimeSpan.TitleStyleMouseOver.Class = "";
            this.ribbonViewTimeSpan.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // timeSpanPicker_DontTranslate
            // 
            resources.ApplyResources(this.timeSpanPicker_DontTranslate, "timeSpanPicker_DontTranslate");
            this.timeSpanPicker_DontTranslate.Name = "timeSpanPicker_DontTranslate";
            this.timeSpanPicker_DontTranslate.Value = System.TimeSpan.Parse("00:00:00");
            // 
            // itemContainer16
            // 
            this.itemContainer16.BackgroundStyle.Class = "";
            this.itemContainer16.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer16.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer16.Name = "itemContainer16";
            this.itemContainer16.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.controlContainerItem7,
            this.butResetTimeSpan});
            // 
            // controlContainerItem7
            // 
            this.controlContainerItem7.AllowItemResize = false;
            this.controlContainerItem7.Control = this.timeSpanPicker_DontTranslate;
            this.controlContainerItem7.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
            this.controlContainerItem7.Name = "controlContainerItem7";
            // 
            // butResetTimeSpan
            // 
            this.butResetTimeSpan.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.butResetTimeSpan.Image = global::IGSS.Properties.Resources.MENU_PERIOD_RESET_16x16;
            this.butResetTimeSpan.Name = "butResetTimeSpan";
            resources.ApplyResources(this.butResetTimeSpan, "butResetTimeSpan");
            // 
            // ribbonViewStartTime
            // 
            this.ribbonViewStartTime.AutoOverflowEnabled = false;
            this.ribbonViewStartTime.BackgroundMouseOverStyle.Class = "";
            this.ribbonViewStartTime.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonViewStartTime.BackgroundStyle.Class = "";
            this.ribbonViewStartTime.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonViewStartTime.ContainerControlProcessDialogKey = true;
            this.ribbonViewStartTime.Controls.Add(this.dtpStartDate);
            this.ribbonViewStartTime.Controls.Add(this.dtpStartTime);
            this.ribbonViewStartTime.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer13});
            this.ribbonViewStartTime.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            resources.ApplyResources(this.ribbonViewStartTime, "ribbonViewStartTime");
            this.ribbonViewStartTime.Name = "ribbonViewStartTime";
            this.ribbonViewStartTime.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ribbonViewStartTime.TitleStyle.Class = "";
            this.ribbonViewStartTime.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonViewStartTime.TitleStyleMouseOver.Class = "";
            this.ribbonViewStartTime.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // dtpStartDate
            // 
            this.dtpStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            resources.ApplyResources(this.dtpStartDate, "dtpStartDate");
            this.dtpStartDate.Name = "dtpStartDate";
            // 
            // dtpStartTime
            // 
            this.dtpStartTime.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            resources.ApplyResources(this.dtpStartTime, "dtpStartTime");
            this.dtpStartTime.Name = "dtpStartTime";
            this.dtpStartTime.ShowUpDown = true;
            // 
            // itemContainer13
            // 
            this.itemContainer13.BackgroundStyle.Class = "";
            this.itemContainer13.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer13.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer13.Name = "itemContainer13";
            this.itemContainer13.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.controlContainerItem1,
            this.controlContainerItem3});
            // 
            // controlContainerItem1
            // 
            this.controlContainerItem1.AllowItemResize = false;
            this.controlContainerItem1.Control = this.dtpStartDate;
            this.controlContainerItem1.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
            this.controlContainerItem1.Name = "controlContainerItem1";
            // 
            // controlContainerItem3
            // 
            this.controlContainerItem3.AllowItemResize = false;
            this.controlContainerItem3.Control = this.dtpStartTime;
            this.controlContainerItem3.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
            this.controlContainerItem3.Name = "controlContainerItem3";
            // 
            // ribbonPanel1
            // 
            this.ribbonPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ribbonPanel1.Controls.Add(this.ribbonBar6);
            this.ribbonPanel1.Controls.Add(this.ribbonBar5);
            this.ribbonPanel1.Controls.Add(this.ribbonBar3);
            this.ribbonPanel1.Controls.Add(this.ribbonBar2);
            resources.ApplyResources(this.ribbonPanel1, "ribbonPanel1");
            this.ribbonPanel1.Name = "ribbonPanel1";
            this.ribbonPanel1.Style.Class = "";
            this.ribbonPanel1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanel1.StyleMouseDown.Class = "";
            this.ribbonPanel1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanel1.StyleMouseOver.Class = "";
            this.ribbonPanel1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // ribbonBar6
            // 
            this.ribbonBar6.AutoOverflowEnabled = false;
            this.ribbonBar6.BackgroundMouseOverStyle.Class = "";
            this.ribbonBar6.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar6.BackgroundStyle.Class = "";
            this.ribbonBar6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar6.ContainerControlProcessDialogKey = true;
            this.ribbonBar6.Controls.Add(this.numTrendFilterAbove);
            this.ribbonBar6.Controls.Add(this.numTrendFilterBelow);
            this.ribbonBar6.Controls.Add(this.timeTrendFilterBefore);
            this.ribbonBar6.Controls.Add(this.timeTrendFilterAfter);
            resources.ApplyResources(this.ribbonBar6, "ribbonBar6");
            this.ribbonBar6.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer81,
            this.itemContainer85});
            this.ribbonBar6.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.ribbonBar6.Name = "ribbonBar6";
            this.ribbonBar6.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ribbonBar6.TitleStyle.Class = "";
            this.ribbonBar6.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar6.TitleStyleMouseOver.Class = "";
            this.ribbonBar6.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // numTrendFilterAbove
            // 
            resources.ApplyResources(this.numTrendFilterAbove, "numTrendFilterAbove");
            this.numTrendFilterAbove.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.numTrendFilterAbove.Name = "numTrendFilterAbove";
            this.numTrendFilterAbove.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // numTrendFilterBelow
            // 
            resources.ApplyResources(this.numTrendFilterBelow, "numTrendFilterBelow");
            this.numTrendFilterBelow.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.numTrendFilterBelow.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numTrendFilterBelow.Name = "numTrendFilterBelow";
            this.numTrendFilterBelow.Value = new decimal(new int[] {
            250,
            0,
            0,
            0});
            // 
            // timeTrendFilterBefore
            // 
            this.timeTrendFilterBefore.Checked = false;
            resources.ApplyResources(this.timeTrendFilterBefore, "timeTrendFilterBefore");
            this.timeTrendFilterBefore.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.timeTrendFilterBefore.Name = "timeTrendFilterBefore";
            this.timeTrendFilterBefore.ShowCheckBox = true;
            this.timeTrendFilterBefore.ShowUpDown = true;
            this.timeTrendFilterBefore.TabStop = false;
            this.timeTrendFilterBefore.Value = new System.DateTime(2009, 11, 6, 7, 0, 0, 0);
            // 
            // timeTrendFilterAfter
            // 
            this.timeTrendFilterAfter.Checked = false;
            resources.ApplyResources(this.timeTrendFilterAfter, "timeTrendFilterAfter");
            this.timeTrendFilterAfter.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.timeTrendFilterAfter.Name = "timeTrendFilterAfter";
            this.timeTrendFilterAfter.ShowCheckBox = true;
            this.timeTrendFilterAfter.ShowUpDown = true;
            this.timeTrendFilterAfter.TabStop = false;
            this.timeTrendFilterAfter.Value = new System.DateTime(2009, 11, 6, 7, 0, 0, 0);
            // 
            // itemContainer81
            // 
            this.itemContainer81.BackgroundStyle.Class = "";
            this.itemContainer81.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer81.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer81.Name = "itemContainer81";
            this.itemContainer81.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem15,
            this.itemContainer83,
            this.itemContainer82});
            this.itemContainer81.Visible = false;
            // 
            // labelItem15
            // 
            this.labelItem15.Name = "labelItem15";
            this.labelItem15.PaddingBottom = 4;
            this.labelItem15.PaddingTop = 5;
            resources.ApplyResources(this.labelItem15, "labelItem15");
            // 
            // itemContainer83
            // 
            this.itemContainer83.BackgroundStyle.Class = "";
            this.itemContainer83.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer83.Name = "itemContainer83";
            this.itemContainer83.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer87,
            this.controlContainerItem19});
            // 
            // itemContainer87
            // 
            this.itemContainer87.BackgroundStyle.Class = "";
            this.itemContainer87.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer87.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.itemContainer87.ItemSpacing = 0;
            this.itemContainer87.MinimumSize = new System.Drawing.Size(70, 0);
            this.itemContainer87.Name = "itemContainer87";
            this.itemContainer87.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.checkTrendFilterAbove});
            // 
            // checkTrendFilterAbove
            // 
            this.checkTrendFilterAbove.CheckBoxPosition = DevComponents.DotNetBar.eCheckBoxPosition.Left;
            this.checkTrendFilterAbove.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.checkTrendFilterAbove.Name = "checkTrendFilterAbove";
            resources.ApplyResources(this.checkTrendFilterAbove, "checkTrendFilterAbove");
            // 
            // controlContainerItem19
            // 
            this.controlContainerItem19.AllowItemResize = false;
            this.controlContainerItem19.Control = this.numTrendFilterAbove;
            this.controlContainerItem19.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
            this.controlContainerItem19.Name = "controlContainerItem19";
            // 
            // itemContainer82
            // 
            this.itemContainer82.BackgroundStyle.Class = "";
            this.itemContainer82.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer82.ItemSpacing = 0;
            this.itemContainer82.Name = "itemContainer82";
            this.itemContainer82.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer84,
            this.controlContainerItem20});
            // 
            // itemContainer84
            // 
            this.itemContainer84.BackgroundStyle.Class = "";
            this.itemContainer84.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer84.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.itemContainer84.MinimumSize = new System.Drawing.Size(70, 0);
            this.itemContainer84.Name = "itemContainer84";
            this.itemContainer84.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.checkTrendFilterBelow});
            // 
            // checkTrendFilterBelow
            // 
            this.checkTrendFilterBelow.CheckBoxPosition = DevComponents.DotNetBar.eCheckBoxPosition.Left;
            this.checkTrendFilterBelow.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.checkTrendFilterBelow.Name = "checkTrendFilterBelow";
            resources.ApplyResources(this.checkTrendFilterBelow, "checkTrendFilterBelow");
            // 
            // controlContainerItem20
            // 
            this.controlContainerItem20.AllowItemResize = false;
            this.controlContainerItem20.Control = this.numTrendFilterBelow;
            this.controlContainerItem20.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
            this.controlContainerItem20.Name = "controlContainerItem20";
            // 
            // itemContainer85
            // 
            this.itemContainer85.BackgroundStyle.Class = "";
            this.itemContainer85.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer85.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer85.Name = "itemContainer85";
            this.itemContainer85.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem14,
            this.itemContainer86,
            this.itemContainer88});
            // 
            // labelItem14
            // 
            this.labelItem14.Name = "labelItem14";
            this.labelItem14.PaddingBottom = 4;
            this.labelItem14.PaddingTop = 5;
            resources.ApplyResources(this.labelItem14, "labelItem14");
            // 
            // itemContainer86
            // 
            this.itemContainer86.BackgroundStyle.Class = "";
            this.itemContainer86.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer86.Name = "itemContainer86";
            this.itemContainer86.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem13,
            this.controlContainerItem17});
            // 
            // labelItem13
            // 
            this.labelItem13.Name = "labelItem13";
            resources.ApplyResources(this.labelItem13, "labelItem13");
            this.labelItem13.TextAlignment = System.Drawing.StringAlignment.Far;
            this.labelItem13.Width = 60;
            // 
            // controlContainerItem17
            // 
            this.controlContainerItem17.AllowItemResize = false;
            this.controlContainerItem17.Control = this.timeTrendFilterBefore;
            this.controlContainerItem17.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
            this.controlContainerItem17.Name = "controlContainerItem17";
            // 
            // itemContainer88
            // 
            this.itemContainer88.BackgroundStyle.Class = "";
            this.itemContainer88.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer88.Name = "itemContainer88";
            this.itemContainer88.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem12,
            this.controlContainerItem18});
            // 
            // labelItem12
            // 
            this.labelItem12.Name = "labelItem12";
            resources.ApplyResources(this.labelItem12, "labelItem12");
            this.labelItem12.TextAlignment = System.Drawing.StringAlignment.Far;
            this.labelItem12.Width = 60;
            // 
            // controlContainerItem18
            // 
            this.controlContainerItem18.AllowItemResize = false;
            this.controlContainerItem18.Control = this.timeTrendFilterAfter;
            this.controlContainerItem18.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
            this.controlContainerItem18.Name = "controlContainerItem18";
            // 
            // ribbonBar5
            // 
            this.ribbonBar5.AutoOverflowEnabled = false;
            this.ribbonBar5.BackgroundMouseOverStyle.Class = "";
            this.ribbonBar5.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar5.BackgroundStyle.Class = "";
            this.ribbonBar5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar5.ContainerControlProcessDialogKey = true;
            this.ribbonBar5.Controls.Add(this.timeSpanTrend_DontTranslate);
            this.ribbonBar5.Controls.Add(this.timeSpanTrendOffset_DontTranslate);
            resources.ApplyResources(this.ribbonBar5, "ribbonBar5");
            this.ribbonBar5.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer79,
            this.itemContainer80});
            this.ribbonBar5.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.ribbonBar5.Name = "ribbonBar5";
            this.ribbonBar5.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ribbonBar5.TitleStyle.Class = "";
            this.ribbonBar5.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar5.TitleStyleMouseOver.Class = "";
            this.ribbonBar5.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // timeSpanTrend_DontTranslate
            // 
            resources.ApplyResources(this.timeSpanTrend_DontTranslate, "timeSpanTrend_DontTranslate");
            this.timeSpanTrend_DontTranslate.Name = "timeSpanTrend_DontTranslate";
            this.timeSpanTrend_DontTranslate.Value = System.TimeSpan.Parse("00:00:00");
            // 
            // timeSpanTrendOffset_DontTranslate
            // 
            resources.ApplyResources(this.timeSpanTrendOffset_DontTranslate, "timeSpanTrendOffset_DontTranslate");
            this.timeSpanTrendOffset_DontTranslate.Name = "timeSpanTrendOffset_DontTranslate";
            this.timeSpanTrendOffset_DontTranslate.Value = System.TimeSpan.Parse("00:00:00");
            // 
            // itemContainer79
            // 
            this.itemContainer79.BackgroundStyle.Class = "";
            this.itemContainer79.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer79.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer79.Name = "itemContainer79";
            this.itemContainer79.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem9,
            this.radioTrendBeforeTimeStart,
            this.radioTrendBeforeEndTime});
            // 
            // labelItem9
            // 
            this.labelItem9.Name = "labelItem9";
            this.labelItem9.PaddingBottom = 5;
            this.labelItem9.PaddingTop = 4;
            resources.ApplyResources(this.labelItem9, "labelItem9");
            // 
            // radioTrendBeforeTimeStart
            // 
            this.radioTrendBeforeTimeStart.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.radioTrendBeforeTimeStart.Checked = true;
            this.radioTrendBeforeTimeStart.CheckState = System.Windows.Forms.CheckState.Checked;
            this.radioTrendBeforeTimeStart.Name = "radioTrendBeforeTimeStart";
            resources.ApplyResources(this.radioTrendBeforeTimeStart, "radioTrendBeforeTimeStart");
            // 
            // radioTrendBeforeEndTime
            // 
            this.radioTrendBeforeEndTime.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.radioTrendBeforeEndTime.Name = "radioTrendBeforeEndTime";
            resources.ApplyResources(this.radioTrendBeforeEndTime, "radioTrendBeforeEndTime");
            // 
            // itemContainer80
            // 
            this.itemContainer80.BackgroundStyle.Class = "";
            this.itemContainer80.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer80.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer80.Name = "itemContainer80";
            this.itemContainer80.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.controlContainerItem21,
            this.radioTrendBeforeTimeOffset,
            this.controlContainerItem16});
            // 
            // controlContainerItem21
            // 
            this.controlContainerItem21.AllowItemResize = false;
            this.controlContainerItem21.Control = this.timeSpanTrend_DontTranslate;
            this.controlContainerItem21.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
            this.controlContainerItem21.Name = "controlContainerItem21";
            // 
            // radioTrendBeforeTimeOffset
            // 
            this.radioTrendBeforeTimeOffset.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.radioTrendBeforeTimeOffset.Name = "radioTrendBeforeTimeOffset";
            resources.ApplyResources(this.radioTrendBeforeTimeOffset, "radioTrendBeforeTimeOffset");
            // 
            // controlContainerItem16
            // 
            this.controlContainerItem16.AllowItemResize = false;
            this.controlContainerItem16.Control = this.timeSpanTrendOffset_DontTranslate;
            this.controlContainerItem16.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
            this.controlContainerItem16.Name = "controlContainerItem16";
            // 
            // ribbonBar3
            // 
            this.ribbonBar3.AutoOverflowEnabled = false;
            this.ribbonBar3.BackgroundMouseOverStyle.Class = "";
            this.ribbonBar3.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar3.BackgroundStyle.Class = "";
            this.ribbonBar3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar3.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.ribbonBar3, "ribbonBar3");
            this.ribbonBar3.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer76,
            this.itemContainer77,
            this.itemContainer78});
            this.ribbonBar3.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.ribbonBar3.Name = "ribbonBar3";
            this.ribbonBar3.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ribbonBar3.TitleStyle.Class = "";
            this.ribbonBar3.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar3.TitleStyleMouseOver.Class = "";
            this.ribbonBar3.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // itemContainer76
            // 
            this.itemContainer76.BackgroundStyle.Class = "";
            this.itemContainer76.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer76.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer76.Name = "itemContainer76";
            this.itemContainer76.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelBlank2,
            this.checkTrendBlinkAlarm,
            this.colorPickerTrendPieBack});
            // 
            // labelBlank2
            // 
            this.labelBlank2.Name = "labelBlank2";
            this.labelBlank2.PaddingBottom = 9;
            // 
            // checkTrendBlinkAlarm
            // 
            this.checkTrendBlinkAlarm.Name = "checkTrendBlinkAlarm";
            resources.ApplyResources(this.checkTrendBlinkAlarm, "checkTrendBlinkAlarm");
            // 
            // colorPickerTrendPieBack
            // 
            this.colorPickerTrendPieBack.AutoExpandOnClick = true;
            this.colorPickerTrendPieBack.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.colorPickerTrendPieBack.Image = global::IGSS.Properties.Resources.canvas;
            this.colorPickerTrendPieBack.Name = "colorPickerTrendPieBack";
            resources.ApplyResources(this.colorPickerTrendPieBack, "colorPickerTrendPieBack");
            // 
            // itemContainer77
            // 
            this.itemContainer77.BackgroundStyle.Class = "";
            this.itemContainer77.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer77.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer77.Name = "itemContainer77";
            this.itemContainer77.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem10,
            this.radioTrendPieSizeByCount,
            this.radioTrendPieSizeByDuration});
            // 
            // labelItem10
            // 
            this.labelItem10.BeginGroup = true;
            this.labelItem10.Name = "labelItem10";
            this.labelItem10.PaddingBottom = 3;
            this.labelItem10.PaddingTop = 5;
            resources.ApplyResources(this.labelItem10, "labelItem10");
            // 
            // radioTrendPieSizeByCount
            // 
            this.radioTrendPieSizeByCount.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.radioTrendPieSizeByCount.Checked = true;
            this.radioTrendPieSizeByCount.CheckState = System.Windows.Forms.CheckState.Checked;
            this.radioTrendPieSizeByCount.Name = "radioTrendPieSizeByCount";
            resources.ApplyResources(this.radioTrendPieSizeByCount, "radioTrendPieSizeByCount");
            // 
            // radioTrendPieSizeByDuration
            // 
            this.radioTrendPieSizeByDuration.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.radioTrendPieSizeByDuration.Name = "radioTrendPieSizeByDuration";
            resources.ApplyResources(this.radioTrendPieSizeByDuration, "radioTrendPieSizeByDuration");
            // 
            // itemContainer78
            // 
            this.itemContainer78.BackgroundStyle.Class = "";
            this.itemContainer78.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer78.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer78.Name = "itemContainer78";
            this.itemContainer78.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem11,
            this.radioTrendPieColorByCount,
            this.radioTrendPieColorByDuration});
            // 
            // labelItem11
            // 
            this.labelItem11.BeginGroup = true;
            this.labelItem11.Name = "labelItem11";
            this.labelItem11.PaddingBottom = 3;
            this.labelItem11.PaddingTop = 5;
            resources.ApplyResources(this.labelItem11, "labelItem11");
            // 
            // radioTrendPieColorByCount
            // 
            this.radioTrendPieColorByCount.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.radioTrendPieColorByCount.Checked = true;
            this.radioTrendPieColorByCount.CheckState = System.Windows.Forms.CheckState.Checked;
            this.radioTrendPieColorByCount.Name = "radioTrendPieColorByCount";
            resources.ApplyResources(this.radioTrendPieColorByCount, "radioTrendPieColorByCount");
            // 
            // radioTrendPieColorByDuration
            // 
            this.radioTrendPieColorByDuration.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.radioTrendPieColorByDuration.Name = "radioTrendPieColorByDuration";
            resources.ApplyResources(this.radioTrendPieColorByDuration, "radioTrendPieColorByDuration");
            // 
            // ribbonBar2
            // 
            this.ribbonBar2.AutoOverflowEnabled = false;
            this.ribbonBar2.BackgroundMouseOverStyle.Class = "";
            this.ribbonBar2.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar2.BackgroundStyle.Class = "";
            this.ribbonBar2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar2.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.ribbonBar2, "ribbonBar2");
            this.ribbonBar2.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer70,
            this.itemContainer72,
            this.itemContainer75,
            this.itemContainer90});
            this.ribbonBar2.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.ribbonBar2.Name = "ribbonBar2";
            this.ribbonBar2.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ribbonBar2.TitleStyle.Class = "";
            this.ribbonBar2.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar2.TitleStyleMouseOver.Class = "";
            this.ribbonBar2.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // itemContainer70
            // 
            this.itemContainer70.BackgroundStyle.Class = "";
            this.itemContainer70.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer70.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer70.Name = "itemContainer70";
            this.itemContainer70.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.checkTrendLockView,
            this.itemContainer71,
            this.labelTrendView});
            // 
            // checkTrendLockView
            // 
            this.checkTrendLockView.Name = "checkTrendLockView";
            resources.ApplyResources(this.checkTrendLockView, "checkTrendLockView");
            // 
            // itemContainer71
            // 
            this.itemContainer71.BackgroundStyle.Class = "";
            this.itemContainer71.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer71.MinimumSize = new System.Drawing.Size(0, 21);
            this.itemContainer71.Name = "itemContainer71";
            this.itemContainer71.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem7});
            // 
            // labelItem7
            // 
            this.labelItem7.Name = "labelItem7";
            resources.ApplyResources(this.labelItem7, "labelItem7");
            this.labelItem7.Width = 110;
            // 
            // labelTrendView
            // 
            this.labelTrendView.Name = "labelTrendView";
            this.labelTrendView.PaddingTop = 7;
            // 
            // itemContainer72
            // 
            this.itemContainer72.BackgroundStyle.Class = "";
            this.itemContainer72.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer72.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer72.Name = "itemContainer72";
            this.itemContainer72.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelBlank,
            this.itemContainer73,
            this.itemContainer74});
            // 
            // labelBlank
            // 
            this.labelBlank.Name = "labelBlank";
            this.labelBlank.PaddingBottom = 8;
            // 
            // itemContainer73
            // 
            this.itemContainer73.BackgroundStyle.Class = "";
            this.itemContainer73.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer73.Name = "itemContainer73";
            this.itemContainer73.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.comboTrendInitialView_DontTranslate});
            // 
            // comboTrendInitialView_DontTranslate
            // 
            resources.ApplyResources(this.comboTrendInitialView_DontTranslate, "comboTrendInitialView_DontTranslate");
            this.comboTrendInitialView_DontTranslate.ComboWidth = 120;
            this.comboTrendInitialView_DontTranslate.DropDownHeight = 106;
            this.comboTrendInitialView_DontTranslate.DropDownWidth = 120;
            this.comboTrendInitialView_DontTranslate.ItemHeight = 14;
            this.comboTrendInitialView_DontTranslate.Items.AddRange(new object[] {
            this.cbItemTrendViewOver,
            this.cbItemTrendViewArea,
            this.cbItemTrendViewDiagram,
            this.cbItemTrendViewObject,
            this.cbItemTrendViewAlarm});
            this.comboTrendInitialView_DontTranslate.Name = "comboTrendInitialView_DontTranslate";
            // 
            // cbItemTrendViewOver
            // 
            resources.ApplyResources(this.cbItemTrendViewOver, "cbItemTrendViewOver");
            // 
            // cbItemTrendViewArea
            // 
            resources.ApplyResources(this.cbItemTrendViewArea, "cbItemTrendViewArea");
            // 
            // cbItemTrendViewDiagram
            // 
            resources.ApplyResources(this.cbItemTrendViewDiagram, "cbItemTrendViewDiagram");
            // 
            // cbItemTrendViewObject
            // 
            resources.ApplyResources(this.cbItemTrendViewObject, "cbItemTrendViewObject");
            // 
            // cbItemTrendViewAlarm
            // 
            resources.ApplyResources(this.cbItemTrendViewAlarm, "cbItemTrendViewAlarm");
            // 
            // itemContainer74
            // 
            this.itemContainer74.BackgroundStyle.Class = "";
            this.itemContainer74.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer74.Name = "itemContainer74";
            this.itemContainer74.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.textTrendInitialView_DontTranslate});
            // 
            // textTrendInitialView_DontTranslate
            // 
            resources.ApplyResources(this.textTrendInitialView_DontTranslate, "textTrendInitialView_DontTranslate");
            this.textTrendInitialView_DontTranslate.Name = "textTrendInitialView_DontTranslate";
            this.textTrendInitialView_DontTranslate.TextBoxWidth = 120;
            this.textTrendInitialView_DontTranslate.WatermarkColor = System.Drawing.SystemColors.GrayText;
            // 
            // itemContainer75
            // 
            this.itemContainer75.BackgroundStyle.Class = "";
            this.itemContainer75.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer75.ItemSpacing = 3;
            this.itemContainer75.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer75.Name = "itemContainer75";
            this.itemContainer75.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.checkTrendHideStats,
            this.checkTrendHidePie,
            this.checkTrendHideList});
            // 
            // checkTrendHideList
            // 
            this.checkTrendHideList.Name = "checkTrendHideList";
            resources.ApplyResources(this.checkTrendHideList, "checkTrendHideList");
            // 
            // checkTrendHideStats
            // 
            this.checkTrendHideStats.Name = "checkTrendHideStats";
            resources.ApplyResources(this.checkTrendHideStats, "checkTrendHideStats");
            // 
            // checkTrendExcludeAreas
            // 
            this.checkTrendExcludeAreas.Name = "checkTrendExcludeAreas";
            resources.ApplyResources(this.checkTrendExcludeAreas, "checkTrendExcludeAreas");
            // 
            // ribbonWidgetPanel
            // 
            this.ribbonWidgetPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ribbonWidgetPanel.Controls.Add(this.ribbonWidgetCommonProperties);
            resources.ApplyResources(this.ribbonWidgetPanel, "ribbonWidgetPanel");
            this.ribbonWidgetPanel.Name = "ribbonWidgetPanel";
            this.ribbonWidgetPanel.Style.Class = "";
            this.ribbonWidgetPanel.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonWidgetPanel.StyleMouseDown.Class = "";
            this.ribbonWidgetPanel.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonWidgetPanel.StyleMouseOver.Class = "";
            this.ribbonWidgetPanel.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // ribbonWidgetCommonProperties
            // 
            this.ribbonWidgetCommonProperties.AutoOverflowEnabled = false;
            this.ribbonWidgetCommonProperties.BackgroundMouseOverStyle.Class = "";
            this.ribbonWidgetCommonProperties.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonWidgetCommonProperties.BackgroundStyle.Class = "";
            this.ribbonWidgetCommonProperties.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonWidgetCommonProperties.ContainerControlProcessDialogKey = true;
            this.ribbonWidgetCommonProperties.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer2});
            this.ribbonWidgetCommonProperties.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            resources.ApplyResources(this.ribbonWidgetCommonProperties, "ribbonWidgetCommonProperties");
            this.ribbonWidgetCommonProperties.Name = "ribbonWidgetCommonProperties";
            this.ribbonWidgetCommonProperties.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ribbonWidgetCommonProperties.TitleStyle.Class = "";
            this.ribbonWidgetCommonProperties.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonWidgetCommonProperties.TitleStyleMouseOver.Class = "";
            this.ribbonWidgetCommonProperties.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // itemContainer2
            // 
            this.itemContainer2.BackgroundStyle.Class = "";
            this.itemContainer2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer2.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer2.Name = "itemContainer2";
            this.itemContainer2.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.checkCaption,
            this.textCaption_DontTranslate,
            this.checkMaximizable});
            // 
            // checkCaption
            // 
            this.checkCaption.Name = "checkCaption";
            resources.ApplyResources(this.checkCaption, "checkCaption");
            // 
            // textCaption_DontTranslate
            // 
            resources.ApplyResources(this.textCaption_DontTranslate, "textCaption_DontTranslate");
            this.textCaption_DontTranslate.Name = "textCaption_DontTranslate";
            this.textCaption_DontTranslate.TextBoxWidth = 240;
            this.textCaption_DontTranslate.WatermarkColor = System.Drawing.SystemColors.GrayText;
            // 
            // checkMaximizable
            // 
            this.checkMaximizable.Name = "checkMaximizable";
            resources.ApplyResources(this.checkMaximizable, "checkMaximizable");
            // 
            // ribbonGraphPanel
            // 
            this.ribbonGraphPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ribbonGraphPanel.Controls.Add(this.ribbonBar4);
            this.ribbonGraphPanel.Controls.Add(this.ribbonBar13);
            this.ribbonGraphPanel.Controls.Add(this.ribbonBarLegend);
            this.ribbonGraphPanel.Controls.Add(this.ribbonBar1);
            resources.ApplyResources(this.ribbonGraphPanel, "ribbonGraphPanel");
            this.ribbonGraphPanel.Name = "ribbonGraphPanel";
            this.ribbonGraphPanel.Style.Class = "";
            this.ribbonGraphPanel.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonGraphPanel.StyleMouseDown.Class = "";
            this.ribbonGraphPanel.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonGraphPanel.StyleMouseOver.Class = "";
            this.ribbonGraphPanel.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // ribbonBar4
            // 
            this.ribbonBar4.AutoOverflowEnabled = false;
            this.ribbonBar4.BackgroundMouseOverStyle.Class = "";
            this.ribbonBar4.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar4.BackgroundStyle.Class = "";
            this.ribbonBar4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar4.ContainerControlProcessDialogKey = true;
            this.ribbonBar4.Controls.Add(this.numericMinY);
            this.ribbonBar4.Controls.Add(this.numericMaxY);
            resources.ApplyResources(this.ribbonBar4, "ribbonBar4");
            this.ribbonBar4.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer41});
            this.ribbonBar4.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.ribbonBar4.Name = "ribbonBar4";
            this.ribbonBar4.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ribbonBar4.TitleStyle.Class = "";
            this.ribbonBar4.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar4.TitleStyleMouseOver.Class = "";
            this.ribbonBar4.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // numericMinY
            // 
            this.numericMinY.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            resources.ApplyResources(this.numericMinY, "numericMinY");
            this.numericMinY.Maximum = new decimal(new int[] {
            9999999,
            0,
            0,
            0});
            this.numericMinY.Minimum = new decimal(new int[] {
            10000000,
            0,
            0,
            -2147483648});
            this.numericMinY.Name = "numericMinY";
            // 
            // numericMaxY
            // 
            this.numericMaxY.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            resources.ApplyResources(this.numericMaxY, "numericMaxY");
            this.numericMaxY.Maximum = new decimal(new int[] {
            10000000,
            0,
            0,
            0});
            this.numericMaxY.Minimum = new decimal(new int[] {
            9999999,
            0,
            0,
            -2147483648});
            this.numericMaxY.Name = "numericMaxY";
            this.numericMaxY.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            // 
            // itemContainer41
            // 
            this.itemContainer41.BackgroundStyle.Class = "";
            this.itemContainer41.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer41.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer41.Name = "itemContainer41";
            this.itemContainer41.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer49,
            this.itemContainer51,
            this.itemContainer52});
            // 
            // itemContainer49
            // 
            this.itemContainer49.BackgroundStyle.Class = "";
            this.itemContainer49.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer49.Name = "itemContainer49";
            this.itemContainer49.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.checkAutoAdjustY});
            // 
            // checkAutoAdjustY
            // 
            this.checkAutoAdjustY.Name = "checkAutoAdjustY";
            resources.ApplyResources(this.checkAutoAdjustY, "checkAutoAdjustY");
            // 
            // itemContainer51
            // 
            this.itemContainer51.BackgroundStyle.Class = "";
            this.itemContainer51.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer51.Name = "itemContainer51";
            this.itemContainer51.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem1,
            this.controlContainerItem10});
            // 
            // labelItem1
            // 
            this.labelItem1.Name = "labelItem1";
            this.labelItem1.PaddingRight = 4;
            resources.ApplyResources(this.labelItem1, "labelItem1");
            // 
            // controlContainerItem10
            // 
            this.controlContainerItem10.AllowItemResize = false;
            this.controlContainerItem10.Control = this.numericMinY;
            this.controlContainerItem10.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
            this.controlContainerItem10.Name = "controlContainerItem10";
            // 
            // itemContainer52
            // 
            this.itemContainer52.BackgroundStyle.Class = "";
            this.itemContainer52.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer52.Name = "itemContainer52";
            this.itemContainer52.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem2,
            this.controlContainerItem12});
            // 
            // labelItem2
            // 
            this.labelItem2.Name = "labelItem2";
            this.labelItem2.PaddingRight = 1;
            resources.ApplyResources(this.labelItem2, "labelItem2");
            // 
            // controlContainerItem12
            // 
            this.controlContainerItem12.AllowItemResize = false;
            this.controlContainerItem12.Control = this.numericMaxY;
            this.controlContainerItem12.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
            this.controlContainerItem12.Name = "controlContainerItem12";
            // 
            // ribbonBar13
            // 
            this.ribbonBar13.AutoOverflowEnabled = false;
            this.ribbonBar13.BackgroundMouseOverStyle.Class = "";
            this.ribbonBar13.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar13.BackgroundStyle.Class = "";
            this.ribbonBar13.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar13.ContainerControlProcessDialogKey = true;
            this.ribbonBar13.Controls.Add(this.timeSpanGraph_DontTranslate);
            }
        #endregion
        }
    }
