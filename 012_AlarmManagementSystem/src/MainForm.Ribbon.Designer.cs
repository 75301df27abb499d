namespace AlarmManagementSystem
{
    public partial class MainForm : DevComponents.DotNetBar.Office2007RibbonForm
    {
		/// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponentPart2()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.textBoxPlanName.InputTextChanged += new DevComponents.DotNetBar.TextBoxItem.TextChangedEventHandler(this.textBoxPlanName_InputTextChanged);
            // 
            // itemContainer9
            // 
            this.itemContainer9.BackgroundStyle.Class = "";
            this.itemContainer9.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer9.Name = "itemContainer9";
            this.itemContainer9.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.controlContainerItem7,
            this.controlContainerItem8});
            this.controlContainerItem7.AllowItemResize = true;
            this.controlContainerItem7.Control = this.dateTimePickerStart;
            this.controlContainerItem7.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
            this.controlContainerItem7.Name = "controlContainerItem7";
            this.controlContainerItem8.AllowItemResize = true;
            this.controlContainerItem8.Control = this.comboBoxStartHour;
            this.controlContainerItem8.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
            this.controlContainerItem8.Name = "controlContainerItem8";
            // 
            // itemContainer10
            // 
            this.itemContainer10.BackgroundStyle.Class = "";
            this.itemContainer10.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer10.Name = "itemContainer10";
            this.itemContainer10.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.controlContainerItem6,
            this.controlContainerItem9});
            this.controlContainerItem6.AllowItemResize = true;
            this.controlContainerItem6.Control = this.dateTimePickerEnd;
            this.controlContainerItem6.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
            this.controlContainerItem6.Name = "controlContainerItem6";
            this.controlContainerItem9.AllowItemResize = true;
            this.controlContainerItem9.Control = this.comboBoxEndHour;
            this.controlContainerItem9.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
            this.controlContainerItem9.Name = "controlContainerItem9";
            // 
            // itemContainer12
            // 
            this.itemContainer12.BackgroundStyle.Class = "";
            this.itemContainer12.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer12.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer12.Name = "itemContainer12";
            this.itemContainer12.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
             this.colorPickerDropDown1,
            this.buttonRecurrence,
            this.buttonCreatePlan});
            // 
            // colorPickerDropDown1
            // 
            this.colorPickerDropDown1.AutoExpandOnClick = true;
            this.colorPickerDropDown1.Icon = ((System.Drawing.Icon)(resources.GetObject("colorPickerDropDown1.Icon")));
            this.colorPickerDropDown1.KeyTips = "B";
            this.colorPickerDropDown1.Name = "colorPickerDropDown1";
            resources.ApplyResources(this.colorPickerDropDown1, "colorPickerDropDown1");
            this.colorPickerDropDown1.ColorPreview += new DevComponents.DotNetBar.ColorPreviewEventHandler(this.colorPickerDropDown1_ColorPreview);
            this.colorPickerDropDown1.PopupOpen += new DevComponents.DotNetBar.DotNetBarManager.PopupOpenEventHandler(this.colorPickerDropDown1_PopupOpen);
            this.colorPickerDropDown1.SelectedColorChanged += new System.EventHandler(this.colorPickerDropDown1_SelectedColorChanged);
            this.colorPickerDropDown1.PopupFinalized += new System.EventHandler(this.colorPickerDropDown1_PopupFinalized);
            // 
            // buttonRecurrence
            // 
            this.buttonRecurrence.Enabled = false;
            this.buttonRecurrence.Icon = ((System.Drawing.Icon)(resources.GetObject("buttonRecurrence.Icon")));
            this.buttonRecurrence.KeyTips = "R";
            this.buttonRecurrence.Name = "buttonRecurrence";
            this.buttonRecurrence.PressedImage = global::AlarmManagementSystem.Properties.Resources.cellphone32;
            resources.ApplyResources(this.buttonRecurrence, "buttonRecurrence");
            this.buttonRecurrence.Click += new System.EventHandler(this.buttonRecurrence_Click);
            // 
            // buttonCreatePlan
            // 
            this.buttonCreatePlan.Icon = ((System.Drawing.Icon)(resources.GetObject("buttonCreatePlan.Icon")));
            this.buttonCreatePlan.KeyTips = "A";
            this.buttonCreatePlan.Name = "buttonCreatePlan";
            resources.ApplyResources(this.buttonCreatePlan, "buttonCreatePlan");
            this.buttonCreatePlan.Click += new System.EventHandler(this.buttonCreatePlan_Click);
            // 
            // itemContainer13
            // 
            this.itemContainer13.BackgroundStyle.Class = "";
            this.itemContainer13.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer13.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer13.Name = "itemContainer13";
            this.itemContainer13.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonLock,
            this.buttonCycleAlarms,
            this.buttonPause});
            // 
            // buttonLock
            // 
            this.buttonLock.Icon = ((System.Drawing.Icon)(resources.GetObject("buttonLock.Icon")));
            this.buttonLock.KeyTips = "L";
            this.buttonLock.Name = "buttonLock";
            resources.ApplyResources(this.buttonLock, "buttonLock");
            this.buttonLock.Click += new System.EventHandler(this.buttonLock_Click);
            // 
            // buttonCycleAlarms
            // 
            this.buttonCycleAlarms.Icon = ((System.Drawing.Icon)(resources.GetObject("buttonCycleAlarms.Icon")));
            this.buttonCycleAlarms.KeyTips = "C";
            this.buttonCycleAlarms.Name = "buttonCycleAlarms";
            this.buttonCycleAlarms.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.F3);
            resources.ApplyResources(this.buttonCycleAlarms, "buttonCycleAlarms");
            this.buttonCycleAlarms.Click += new System.EventHandler(this.buttonCycleAlarms_Click);
            // 
            // buttonPause
            // 
            this.buttonPause.Icon = ((System.Drawing.Icon)(resources.GetObject("buttonPause.Icon")));
            this.buttonPause.KeyTips = "P";
            this.buttonPause.Name = "buttonPause";
            resources.ApplyResources(this.buttonPause, "buttonPause");
            this.buttonPause.Click += new System.EventHandler(this.buttonPause_Click);
            //			
            // ribbonPanel3
            // 			
            this.ribbonPanel3.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.ribbonPanel3.Controls.Add(this.ribbonBar3);
            this.ribbonPanel3.Controls.Add(this.ribbonBar1);
            resources.ApplyResources(this.ribbonPanel3, "ribbonPanel3");
            this.ribbonPanel3.Name = "ribbonPanel3";
            this.ribbonPanel3.Style.Class = "";
            this.ribbonPanel3.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanel3.StyleMouseDown.Class = "";
            this.ribbonPanel3.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanel3.StyleMouseOver.Class = "";
            this.ribbonPanel3.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // ribbonBar3
            // 
            this.ribbonBar3.AutoOverflowEnabled = true;
            this.ribbonBar3.BackgroundMouseOverStyle.Class = "";
            this.ribbonBar3.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar3.BackgroundStyle.Class = "";
            this.ribbonBar3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar3.ContainerControlProcessDialogKey = true;
            this.ribbonBar3.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.ribbonBar3.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
                this.buttonItemAcknowledge,
                this.buttonItemRemoveAlarm
            });
            this.ribbonBar3.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            resources.ApplyResources(this.ribbonBar3, "ribbonBar3");
            this.ribbonBar3.Name = "ribbonBar3";
            this.ribbonBar3.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.ribbonBar3.TitleStyle.Class = "";
            this.ribbonBar3.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar3.TitleStyleMouseOver.Class = "";
            this.ribbonBar3.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar3.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // buttonItemAcknowledge
            // 
            this.buttonItemAcknowledge.Enabled = false;
            this.buttonItemAcknowledge.Image = ((System.Drawing.Image)(resources.GetObject("buttonItemAcknowledge.Image")));
            this.buttonItemAcknowledge.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItemAcknowledge.KeyTips = "A";
            this.buttonItemAcknowledge.Name = "buttonItemAcknowledge";
            resources.ApplyResources(this.buttonItemAcknowledge, "buttonItemAcknowledge");
            this.buttonItemAcknowledge.Click += new System.EventHandler(this.buttonItemAcknowledge_Click);
            // 
            // buttonItemRemoveAlarm 
            // 
            this.buttonItemRemoveAlarm.Image = ((System.Drawing.Image)(resources.GetObject("buttonItemRemoveAlarm.Image")));
            this.buttonItemRemoveAlarm.ImagePaddingHorizontal = 20;
            this.buttonItemRemoveAlarm.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItemRemoveAlarm.KeyTips = "D";
            this.buttonItemRemoveAlarm.Name = "buttonItemRemoveAlarm";
            resources.ApplyResources(this.buttonItemRemoveAlarm, "buttonItemRemoveAlarm");
            this.buttonItemRemoveAlarm.Click += new System.EventHandler(this.buttonItemRemoveAlarm_Click);
            // 
            // ribbonBar1
            // 
            this.ribbonBar1.AutoOverflowEnabled = true;
            this.ribbonBar1.BackgroundMouseOverStyle.Class = "";
            this.ribbonBar1.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar1.BackgroundStyle.Class = "";
            this.ribbonBar1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar1.ContainerControlProcessDialogKey = true;
            this.ribbonBar1.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.ribbonBar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
                this.buttonItemLogActivate
                });
            this.ribbonBar1.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            resources.ApplyResources(this.ribbonBar1, "ribbonBar1");
            this.ribbonBar1.Name = "ribbonBar1";
            this.ribbonBar1.OverflowButtonImage = global::AlarmManagementSystem.Properties.Resources.lightning16;
            this.ribbonBar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.ribbonBar1.TitleStyle.Class = "";
            this.ribbonBar1.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar1.TitleStyleMouseOver.Class = "";
            this.ribbonBar1.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar1.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // buttonItemLogActivate
            // 
            this.buttonItemLogActivate.Image = ((System.Drawing.Image)(resources.GetObject("buttonItemLogActivate.Image")));
            this.buttonItemLogActivate.ImagePaddingHorizontal = 20;
            this.buttonItemLogActivate.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItemLogActivate.KeyTips = "M";
            this.buttonItemLogActivate.Name = "buttonItemLogActivate";
            resources.ApplyResources(this.buttonItemLogActivate, "buttonItemLogActivate");
            this.buttonItemLogActivate.Click += new System.EventHandler(this.buttonItemActivate_Click);
            //
            // ribbonPanel2
            // 
            this.ribbonPanel2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.ribbonPanel2.Controls.Add(this.ribbonBar6);
            this.ribbonPanel2.Controls.Add(this.ribbonBar5);
            this.ribbonPanel2.Controls.Add(this.ribbonBar4);
            this.ribbonPanel2.Controls.Add(this.ribbonBarServers);
            this.ribbonPanel2.Controls.Add(this.ribbonBar2);
            resources.ApplyResources(this.ribbonPanel2, "ribbonPanel2");
            this.ribbonPanel2.Name = "ribbonPanel2";
            this.ribbonPanel2.Style.Class = "";
            this.ribbonPanel2.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanel2.StyleMouseDown.Class = "";
            this.ribbonPanel2.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanel2.StyleMouseOver.Class = "";
            this.ribbonPanel2.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // ribbonBar6
            // 
            this.ribbonBar6.AutoOverflowEnabled = true;
            this.ribbonBar6.BackgroundMouseOverStyle.Class = "";
            this.ribbonBar6.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar6.BackgroundStyle.Class = "";
            this.ribbonBar6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar6.ContainerControlProcessDialogKey = true;
            this.ribbonBar6.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
                this.buttonCalendar});
            this.ribbonBar6.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            resources.ApplyResources(this.ribbonBar6, "ribbonBar6");
            this.ribbonBar6.Name = "ribbonBar6";
            this.ribbonBar6.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.ribbonBar6.TitleStyle.Class = "";
            this.ribbonBar6.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar6.TitleStyleMouseOver.Class = "";
            this.ribbonBar6.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar6.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // buttonCalendar
            // 
            this.buttonCalendar.Image = ((System.Drawing.Image)(resources.GetObject("buttonCalendar.Image")));
            this.buttonCalendar.ImagePaddingHorizontal = 18;
            this.buttonCalendar.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonCalendar.Name = "buttonCalendar";
            this.buttonCalendar.SubItemsExpandWidth = 14;
            resources.ApplyResources(this.buttonCalendar, "buttonCalendar");
            this.buttonCalendar.Click += new System.EventHandler(this.buttonCalendar_Click);
            // 
            // ribbonBar5
            // 
            this.ribbonBar5.AutoOverflowEnabled = true;
            this.ribbonBar5.BackgroundMouseOverStyle.Class = "";
            this.ribbonBar5.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar5.BackgroundStyle.Class = "";
            this.ribbonBar5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar5.ContainerControlProcessDialogKey = true;
            this.ribbonBar5.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.ribbonBar5.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
                this.buttonItem5,
                this.buttonFilterGroup});
            this.ribbonBar5.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            resources.ApplyResources(this.ribbonBar5, "ribbonBar5");
            this.ribbonBar5.Name = "ribbonBar5";
            this.ribbonBar5.OverflowButtonImage = ((System.Drawing.Image)(resources.GetObject("ribbonBar5.OverflowButtonImage")));
            this.ribbonBar5.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.ribbonBar5.TitleStyle.Class = "";
            this.ribbonBar5.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar5.TitleStyleMouseOver.Class = "";
            this.ribbonBar5.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar5.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // buttonItem5
            // 
            this.buttonItem5.Image = ((System.Drawing.Image)(resources.GetObject("buttonItem5.Image")));
            this.buttonItem5.ImagePaddingHorizontal = 24;
            this.buttonItem5.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItem5.KeyTips = "F";
            this.buttonItem5.Name = "buttonItem5";
            resources.ApplyResources(this.buttonItem5, "buttonItem5");
            this.buttonItem5.Click += new System.EventHandler(this.buttonEditFilter_Click);
            // 
            // buttonFilterGroup
            // 
            this.buttonFilterGroup.Image = ((System.Drawing.Image)(resources.GetObject("buttonFilterGroup.Image")));
            this.buttonFilterGroup.ImagePaddingHorizontal = 20;
            this.buttonFilterGroup.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonFilterGroup.KeyTips = "G";
            this.buttonFilterGroup.Name = "buttonFilterGroup";
            resources.ApplyResources(this.buttonFilterGroup, "buttonFilterGroup");
            this.buttonFilterGroup.Click += new System.EventHandler(this.buttonFilterGroup_Click);
            // 
            // ribbonBar4
            // 
            this.ribbonBar4.AutoOverflowEnabled = true;
            this.ribbonBar4.BackgroundMouseOverStyle.Class = "";
            this.ribbonBar4.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar4.BackgroundStyle.Class = "";
            this.ribbonBar4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar4.ContainerControlProcessDialogKey = true;
            this.ribbonBar4.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.ribbonBar4.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
                this.buttonItem4});
            this.ribbonBar4.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            resources.ApplyResources(this.ribbonBar4, "ribbonBar4");
            this.ribbonBar4.Name = "ribbonBar4";
            this.ribbonBar4.OverflowButtonImage = global::AlarmManagementSystem.Properties.Resources.operator16;
            this.ribbonBar4.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.ribbonBar4.TitleStyle.Class = "";
            this.ribbonBar4.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar4.TitleStyleMouseOver.Class = "";
            this.ribbonBar4.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar4.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // buttonItem4
            // 
            this.buttonItem4.Image = ((System.Drawing.Image)(resources.GetObject("buttonItem4.Image")));
            this.buttonItem4.ImagePaddingHorizontal = 24;
            this.buttonItem4.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItem4.KeyTips = "O";
            this.buttonItem4.Name = "buttonItem4";
            resources.ApplyResources(this.buttonItem4, "buttonItem4");
            this.buttonItem4.Click += new System.EventHandler(this.buttonEditOperator_Click);
            // 
            // ribbonBarServers
            // 
            this.ribbonBarServers.AutoOverflowEnabled = true;
            this.ribbonBarServers.BackgroundMouseOverStyle.Class = "";
            this.ribbonBarServers.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBarServers.BackgroundStyle.Class = "";
            this.ribbonBarServers.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBarServers.ContainerControlProcessDialogKey = true;
            this.ribbonBarServers.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.ribbonBarServers.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
                this.buttonItemAddServer});
            this.ribbonBarServers.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            resources.ApplyResources(this.ribbonBarServers, "ribbonBarServers");
            this.ribbonBarServers.MinimumSize = new System.Drawing.Size(80, 0);
            this.ribbonBarServers.Name = "ribbonBarServers";
            this.ribbonBarServers.OverflowButtonImage = global::AlarmManagementSystem.Properties.Resources.server16;
            this.ribbonBarServers.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.ribbonBarServers.TitleStyle.Class = "";
            this.ribbonBarServers.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBarServers.TitleStyleMouseOver.Class = "";
            this.ribbonBarServers.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBarServers.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // buttonItemAddServer
            // 
            this.buttonItemAddServer.Image = ((System.Drawing.Image)(resources.GetObject("buttonItemAddServer.Image")));
            this.buttonItemAddServer.ImagePaddingHorizontal = 30;
            this.buttonItemAddServer.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItemAddServer.KeyTips = "S";
            this.buttonItemAddServer.Name = "buttonItemAddServer";
            resources.ApplyResources(this.buttonItemAddServer, "buttonItemAddServer");
            this.buttonItemAddServer.Click += new System.EventHandler(this.buttonItemAddServer_Click);
            //
            // ribbonBar2
            // 
            this.ribbonBar2.AutoOverflowEnabled = true;
            this.ribbonBar2.BackgroundMouseOverStyle.Class = "";
            this.ribbonBar2.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar2.BackgroundStyle.Class = "";
            this.ribbonBar2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar2.ContainerControlProcessDialogKey = true;
            this.ribbonBar2.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.ribbonBar2.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
                this.buttonItemStatusActivate});
            this.ribbonBar2.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            resources.ApplyResources(this.ribbonBar2, "ribbonBar2");
            this.ribbonBar2.Name = "ribbonBar2";
            this.ribbonBar2.OverflowButtonImage = global::AlarmManagementSystem.Properties.Resources.lightning16;
            this.ribbonBar2.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.ribbonBar2.TitleStyle.Class = "";
            this.ribbonBar2.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar2.TitleStyleMouseOver.Class = "";
            this.ribbonBar2.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar2.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // buttonItemStatusActivate
            // 
            this.buttonItemStatusActivate.Image = ((System.Drawing.Image)(resources.GetObject("buttonItemStatusActivate.Image")));
            this.buttonItemStatusActivate.ImagePaddingHorizontal = 20;
            this.buttonItemStatusActivate.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItemStatusActivate.KeyTips = "M";
            this.buttonItemStatusActivate.Name = "buttonItemStatusActivate";
            resources.ApplyResources(this.buttonItemStatusActivate, "buttonItemStatusActivate");
            this.buttonItemStatusActivate.Click += new System.EventHandler(this.buttonItemActivate_Click);
            //
            // buttonItem1
            //
            this.buttonItem1.AutoExpandOnClick = true;
            this.buttonItem1.HotTrackingStyle = DevComponents.DotNetBar.eHotTrackingStyle.Image;
            this.buttonItem1.Image = ((System.Drawing.Image)(resources.GetObject("buttonItem1.Image")));
            this.buttonItem1.ImageFixedSize = new System.Drawing.Size(16, 16);
            this.buttonItem1.ImagePaddingHorizontal = 0;
            this.buttonItem1.ImagePaddingVertical = 0;
            this.buttonItem1.KeyTips = "F";
            this.buttonItem1.Name = "buttonItem1";
            this.buttonItem1.ShowSubItems = false;
            this.buttonItem1.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainerMenu});
            resources.ApplyResources(this.buttonItem1, "buttonItem1");
            this.buttonItem1.DoubleClick += new System.EventHandler(this.buttonClose_Click);
            this.buttonItem1.Click += new System.EventHandler(this.buttonItem1_Click);
            // 
            // itemContainerMenu
            // 
            this.itemContainerMenu.BackgroundStyle.BackColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(215, 229, 247), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(218, 231, 247), 4F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(207, 223, 243), 4F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(189, 211, 239), 1F)});
            this.itemContainerMenu.BackgroundStyle.Class = "";
            this.itemContainerMenu.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainerMenu.BackgroundStyle.PaddingBottom = 3;
            this.itemContainerMenu.BackgroundStyle.PaddingLeft = 3;
            this.itemContainerMenu.BackgroundStyle.PaddingRight = 3;
            this.itemContainerMenu.BackgroundStyle.PaddingTop = 8;
            this.itemContainerMenu.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainerMenu.Name = "itemContainerMenu";
            this.itemContainerMenu.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.menuFileTwoColumnContainer,
            this.menuFileBottomContainer});
            // 
            // menuFileTwoColumnContainer
            // 
            this.menuFileTwoColumnContainer.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Etched;
            this.menuFileTwoColumnContainer.BackgroundStyle.BorderBottomWidth = 1;
            this.menuFileTwoColumnContainer.BackgroundStyle.BorderColor = System.Drawing.Color.White;
            this.menuFileTwoColumnContainer.BackgroundStyle.BorderColorLight = System.Drawing.Color.FromArgb(155, 175, 202);
            this.menuFileTwoColumnContainer.BackgroundStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Etched;
            this.menuFileTwoColumnContainer.BackgroundStyle.BorderLeftWidth = 1;
            this.menuFileTwoColumnContainer.BackgroundStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Etched;
            this.menuFileTwoColumnContainer.BackgroundStyle.BorderRightWidth = 1;
            this.menuFileTwoColumnContainer.BackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Etched;
            this.menuFileTwoColumnContainer.BackgroundStyle.BorderTopWidth = 1;
            this.menuFileTwoColumnContainer.BackgroundStyle.Class = "";
            this.menuFileTwoColumnContainer.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.menuFileTwoColumnContainer.BackgroundStyle.PaddingBottom = 2;
            this.menuFileTwoColumnContainer.BackgroundStyle.PaddingLeft = 2;
            this.menuFileTwoColumnContainer.BackgroundStyle.PaddingRight = 2;
            this.menuFileTwoColumnContainer.BackgroundStyle.PaddingTop = 2;
            this.menuFileTwoColumnContainer.ItemSpacing = 0;
            this.menuFileTwoColumnContainer.Name = "menuFileTwoColumnContainer";
            this.menuFileTwoColumnContainer.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.menuFileItems,
            this.menuFileMRU});
            // 
            // menuFileItems
            // 
            this.menuFileItems.BackgroundStyle.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.menuFileItems.BackgroundStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.menuFileItems.BackgroundStyle.BorderRightColor = System.Drawing.Color.FromArgb(197, 197, 197);
            this.menuFileItems.BackgroundStyle.BorderRightWidth = 1;
            this.menuFileItems.BackgroundStyle.Class = "";
            this.menuFileItems.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.menuFileItems.BackgroundStyle.PaddingRight = 1;
            this.menuFileItems.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.menuFileItems.MinimumSize = new System.Drawing.Size(120, 0);
            this.menuFileItems.Name = "menuFileItems";
            this.menuFileItems.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonNew,
            this.buttonOpen,
            this.buttonSave,
             this.buttonSaveAs,
            this.buttonPageSetup,
            this.buttonPrintPreview,
            this.buttonPrint,
            this.buttonClose});
            // 
            // buttonNew
            // 
            this.buttonNew.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonNew.Image =global::AlarmManagementSystem.Properties.Resources.file32;
            this.buttonNew.Name = "buttonNew";
            this.buttonNew.SubItemsExpandWidth = 24;
            resources.ApplyResources(this.buttonNew, "buttonNew");
            this.buttonNew.Click += new System.EventHandler(this.buttonNew_Click);
            // 
            // buttonOpen
            // 
            this.buttonOpen.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonOpen.Image = global::AlarmManagementSystem.Properties.Resources.openfolder32;
            this.buttonOpen.Name = "buttonOpen";
            this.buttonOpen.SubItemsExpandWidth = 24;
            resources.ApplyResources(this.buttonOpen, "buttonOpen");
            this.buttonOpen.Click += new System.EventHandler(this.buttonOpen_Click);
            // 
            // buttonSave
            // 
            this.buttonSave.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonSave.Image = global::AlarmManagementSystem.Properties.Resources.savefile32;
            this.buttonSave.Name = "buttonSave";
            resources.ApplyResources(this.buttonSave, "buttonSave");
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // buttonSaveAs
            // 
            this.buttonSaveAs.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonSaveAs.Image = global::AlarmManagementSystem.Properties.Resources.saveas32;
            this.buttonSaveAs.Name = "buttonSaveAs";
            this.buttonSaveAs.SubItemsExpandWidth = 24;
            resources.ApplyResources(this.buttonSaveAs, "buttonSaveAs");
            this.buttonSaveAs.Click += new System.EventHandler(this.buttonSaveAs_Click);
            // 
            // buttonPageSetup
            // 
            this.buttonPageSetup.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonPageSetup.Image = global::AlarmManagementSystem.Properties.Resources.printpage32;
            this.buttonPageSetup.Name = "buttonPageSetup";
            this.buttonPageSetup.SubItemsExpandWidth = 24;
            resources.ApplyResources(this.buttonPageSetup, "buttonPageSetup");
            this.buttonPageSetup.Click += new System.EventHandler(this.buttonPageSetup_Click);
            // 
            // buttonPrintPreview
            // 
            this.buttonPrintPreview.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonPrintPreview.Image = global::AlarmManagementSystem.Properties.Resources.printpreview32;
            this.buttonPrintPreview.Name = "buttonPrintPreview";
            this.buttonPrintPreview.SubItemsExpandWidth = 24;
            resources.ApplyResources(this.buttonPrintPreview, "buttonPrintPreview");
            this.buttonPrintPreview.Click += new System.EventHandler(this.buttonPrintPreview_Click);
            // 
            // buttonPrint
            // 
            this.buttonPrint.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonPrint.Image =global::AlarmManagementSystem.Properties.Resources.print_32;
            this.buttonPrint.Name = "buttonPrint";
            this.buttonPrint.SubItemsExpandWidth = 24;
            resources.ApplyResources(this.buttonPrint, "buttonPrint");
            this.buttonPrint.Click += new System.EventHandler(this.buttonPrint_Click);
            // 
            // buttonClose
            // 
            this.buttonClose.BeginGroup = true;
            this.buttonClose.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonClose.Image = global::AlarmManagementSystem.Properties.Resources.closefolder32;
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.SubItemsExpandWidth = 24;
            resources.ApplyResources(this.buttonClose, "buttonClose");
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // menuFileMRU
            // 
            this.menuFileMRU.BackgroundStyle.BackColor = System.Drawing.Color.FromArgb(233, 234, 238);
            this.menuFileMRU.BackgroundStyle.Class = "";
            this.menuFileMRU.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.menuFileMRU.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.menuFileMRU.MinimumSize = new System.Drawing.Size(180, 0);
            this.menuFileMRU.Name = "menuFileMRU";
            this.menuFileMRU.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelRecent,
            this.buttonItemFile1,
            this.buttonItemFile2,
            this.buttonItemFile3,
            this.buttonItemFile4});
            // 
            // labelRecent
            // 
            this.labelRecent.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.labelRecent.BorderType = DevComponents.DotNetBar.eBorderType.Etched;
            this.labelRecent.Name = "labelRecent";
            this.labelRecent.PaddingBottom = 2;
            this.labelRecent.PaddingTop = 2;
            this.labelRecent.Stretch = true;
            resources.ApplyResources(this.labelRecent, "labelRecent");
            // 
            // buttonItemFile1
            // 
            this.buttonItemFile1.Name = "buttonItemFile1";
            this.buttonItemFile1.Click += new System.EventHandler(this.buttonItemFile1_Click);
            // 
            // buttonItemFile2
            // 
            this.buttonItemFile2.Name = "buttonItemFile2";
            this.buttonItemFile2.Click += new System.EventHandler(this.buttonItemFile2_Click);
            // 
            // buttonItemFile3
            // 
            this.buttonItemFile3.Name = "buttonItemFile3";
            this.buttonItemFile3.Click += new System.EventHandler(this.buttonItemFile3_Click);
            // 
            // buttonItemFile4
            // 
            this.buttonItemFile4.Name = "buttonItemFile4";
            this.buttonItemFile4.Click += new System.EventHandler(this.buttonItemFile4_Click);
            // 
            // menuFileBottomContainer
            // 
            this.menuFileBottomContainer.BackgroundStyle.BackColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(189, 211, 239), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(190, 212, 240), 0.4F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(176, 201, 234), 0.4F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(207, 224, 245), 1F)});
            this.menuFileBottomContainer.BackgroundStyle.BackColorGradientAngle = 90;
            this.menuFileBottomContainer.BackgroundStyle.Class = "";
            this.menuFileBottomContainer.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.menuFileBottomContainer.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Right;
            this.menuFileBottomContainer.Name = "menuFileBottomContainer";
            this.menuFileBottomContainer.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonOptions,
            this.buttonExit});
            // 
            // buttonOptions
            // 
            this.buttonOptions.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonOptions.Image = ((System.Drawing.Image)(resources.GetObject("buttonOptions.Image")));
            this.buttonOptions.Name = "buttonOptions";
            this.buttonOptions.SubItemsExpandWidth = 24;
            resources.ApplyResources(this.buttonOptions, "buttonOptions");
            this.buttonOptions.Click += new System.EventHandler(this.buttonOptions_Click);
            // 
            // buttonExit
            // 
            this.buttonExit.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonExit.Image = ((System.Drawing.Image)(resources.GetObject("buttonExit.Image")));
            this.buttonExit.Name = "buttonExit";
            this.buttonExit.SubItemsExpandWidth = 24;
            resources.ApplyResources(this.buttonExit, "buttonExit");
            this.buttonExit.Click += new System.EventHandler(this.buttonClose_Click);
            //
            // ribbonTabPlaner
            //
            this.ribbonTabPlaner.Checked = true;
            this.ribbonTabPlaner.Name = "ribbonTabPlaner";
            this.ribbonTabPlaner.Panel = this.ribbonPanel1;
            resources.ApplyResources(this.ribbonTabPlaner, "ribbonTabPlaner");
            // 
            // ribbonTabAlarms
            // 
            this.ribbonTabAlarms.ColorTable = DevComponents.DotNetBar.eRibbonTabColor.Green;
            this.ribbonTabAlarms.Name = "ribbonTabAlarms";
            this.ribbonTabAlarms.Panel = this.ribbonPanel3;
            resources.ApplyResources(this.ribbonTabAlarms, "ribbonTabAlarms");
            // 
            // ribbonTabStatus
            // 
            this.ribbonTabStatus.ColorTable = DevComponents.DotNetBar.eRibbonTabColor.Red;
            this.ribbonTabStatus.Name = "ribbonTabStatus";
            this.ribbonTabStatus.Panel = this.ribbonPanel2;
            resources.ApplyResources(this.ribbonTabStatus, "ribbonTabStatus");
            //
            // buttonHelp
            //
            this.buttonHelp.Icon = ((System.Drawing.Icon)(resources.GetObject("buttonHelp.Icon")));
            this.buttonHelp.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.buttonHelp.KeyTips = "H";
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Stretch = true;
            resources.ApplyResources(this.buttonHelp, "buttonHelp");
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);

            resources.ApplyResources(this.comboItem1, "comboItem1");
            // 
            // comboItem2
            //
            resources.ApplyResources(this.comboItem2, "comboItem2");
           
            // 
            // comboItem3
            //
            resources.ApplyResources(this.comboItem3, "comboItem3");
            // 
            // comboItem4
            // 
            resources.ApplyResources(this.comboItem4, "comboItem4");
            // 
            // comboItem5
            // 
            resources.ApplyResources(this.comboItem5, "comboItem5");
            // 
            // comboItem6
            // 
            resources.ApplyResources(this.comboItem6, "comboItem6");
            // 
            // comboItem7
            // 
            resources.ApplyResources(this.comboItem7, "comboItem7");
            // 
            // comboItem8
            // 
            resources.ApplyResources(this.comboItem8, "comboItem8");
            // 
            // comboItem9
            // 
            resources.ApplyResources(this.comboItem9, "comboItem9");
            // 
            // comboItem10
            // 
            resources.ApplyResources(this.comboItem10, "comboItem10");
            // 
            // comboItem11
            // 
            resources.ApplyResources(this.comboItem11, "comboItem11");
            // 
            // comboItem12
            // 
            resources.ApplyResources(this.comboItem12, "comboItem12");
            // 
            // comboItem13
            // 
            resources.ApplyResources(this.comboItem13, "comboItem13");
            // 
            // comboItem14
            // 
            resources.ApplyResources(this.comboItem14, "comboItem14");
            // 
            // comboItem15
            // 
            resources.ApplyResources(this.comboItem15, "comboItem15");
            // 
            // comboItem16
            // 
            resources.ApplyResources(this.comboItem16, "comboItem16");
            // 
            // comboItem17
            // 
            resources.ApplyResources(this.comboItem17, "comboItem17");
            // 
            // comboItem18
            // 
            resources.ApplyResources(this.comboItem18, "comboItem18");
            // 
            // comboItem19
            // 
            resources.ApplyResources(this.comboItem19, "comboItem19");
            // 
            // comboItem20
            // 
            resources.ApplyResources(this.comboItem20, "comboItem20");
            // 
            // comboItem21
            // 
            resources.ApplyResources(this.comboItem21, "comboItem21");
            // 
            // comboItem22
            // 
            resources.ApplyResources(this.comboItem22, "comboItem22");
            // 
            // comboItem23
            // 
            resources.ApplyResources(this.comboItem23, "comboItem23");
            // 
            // comboItem24
            // 
            resources.ApplyResources(this.comboItem24, "comboItem24");
            // 
            // comboItem25
            // 
            resources.ApplyResources(this.comboItem25, "comboItem25");
            // 
            // comboItem26
            // 
            resources.ApplyResources(this.comboItem26, "comboItem26");
            // 
            // comboItem27
            // 
            resources.ApplyResources(this.comboItem27, "comboItem27");
            // 
            // comboItem28
            // 
            resources.ApplyResources(this.comboItem28, "comboItem28");
            // 
            // comboItem29
            // 
            resources.ApplyResources(this.comboItem29, "comboItem29");
            // 
            // comboItem30
            // 
            resources.ApplyResources(this.comboItem30, "comboItem30");
            // 
            // comboItem31
            // 
            resources.ApplyResources(this.comboItem31, "comboItem31");
            // 
            // comboItem32
            // 
            resources.ApplyResources(this.comboItem32, "comboItem32");
            // 
            // comboItem33
            // 
            resources.ApplyResources(this.comboItem33, "comboItem33");
            // 
            // comboItem34
            // 
            resources.ApplyResources(this.comboItem34, "comboItem34");
            // 
            // comboItem35
            // 
            resources.ApplyResources(this.comboItem35, "comboItem35");
            // 
            // comboItem36
            // 
            resources.ApplyResources(this.comboItem36, "comboItem36");
            // 
            // comboItem37
            // 
            resources.ApplyResources(this.comboItem37, "comboItem37");
            // 
            // comboItem38
            // 
            resources.ApplyResources(this.comboItem38, "comboItem38");
            // 
            // comboItem39
            // 
            resources.ApplyResources(this.comboItem39, "comboItem39");
            // 
            // comboItem40
            // 
            resources.ApplyResources(this.comboItem40, "comboItem40");
            // 
            // comboItem41
            // 
            resources.ApplyResources(this.comboItem41, "comboItem41");
            // 
            // comboItem42
            // 
            resources.ApplyResources(this.comboItem42, "comboItem42");
            // 
            // comboItem43
            // 
            resources.ApplyResources(this.comboItem43, "comboItem43");
            // 
            // comboItem44
            // 
            resources.ApplyResources(this.comboItem44, "comboItem44");
            // 
            // comboItem45
            // 
            resources.ApplyResources(this.comboItem45, "comboItem45");
            // 
            // comboItem46
            // 
            resources.ApplyResources(this.comboItem46, "comboItem46");
            // 
            // comboItem47
            // 
            resources.ApplyResources(this.comboItem47, "comboItem47");
            // 
            // comboItem48
            // 
            resources.ApplyResources(this.comboItem48, "comboItem48");
            // 
            // comboItem49
            // 
            resources.ApplyResources(this.comboItem49, "comboItem49");
            // 
            // comboItem50
            // 
            resources.ApplyResources(this.comboItem50, "comboItem50");
            this.controlContainerItem2.AllowItemResize = true;
            this.controlContainerItem2.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
            this.controlContainerItem2.Name = "controlContainerItem2";
            this.controlContainerItem3.AllowItemResize = true;
            this.controlContainerItem3.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
            this.controlContainerItem3.Name = "controlContainerItem3";
            //
            // itemContainer11
            // 
            this.itemContainer11.BackgroundStyle.Class = "";
            this.itemContainer11.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer11.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer11.Name = "itemContainer11";
            this.controlContainerItem1.AllowItemResize = true;
            this.controlContainerItem1.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
            this.controlContainerItem1.Name = "controlContainerItem1";
            resources.ApplyResources(this.dateTimePicker1, "dateTimePicker1");
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.controlContainerItem5.AllowItemResize = true;
            this.controlContainerItem5.Control = this.dateTimePicker1;
            this.controlContainerItem5.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
            this.controlContainerItem5.Name = "controlContainerItem5";



            resources.ApplyResources(this.dateTimePicker2, "dateTimePicker2");
            this.dateTimePicker2.Name = "dateTimePicker2";
            this.controlContainerItem4.AllowItemResize = true;
            this.controlContainerItem4.Control = this.dateTimePicker2;
            this.controlContainerItem4.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
            this.controlContainerItem4.Name = "controlContainerItem4";
            // 
            // dotNetBarManager1
            // 
            this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.F1);
            this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlC);
            this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlA);
            this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlV);
            this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlX);
            this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlZ);
            this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlY);
            this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.Del);
            this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.Ins);
            this.dotNetBarManager1.BottomDockSite = this.barBottomDockSite;
            this.dotNetBarManager1.LeftDockSite = this.barLeftDockSite;
            this.dotNetBarManager1.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            this.dotNetBarManager1.ParentForm = this;
            this.dotNetBarManager1.RightDockSite = this.barRightDockSite;
            this.dotNetBarManager1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.dotNetBarManager1.ToolbarBottomDockSite = this.dockSite4;
            this.dotNetBarManager1.ToolbarLeftDockSite = this.dockSite1;
            this.dotNetBarManager1.ToolbarRightDockSite = this.dockSite2;
            this.dotNetBarManager1.ToolbarTopDockSite = this.dockSite3;
            this.dotNetBarManager1.TopDockSite = this.barTopDockSite;
            //
            // barBottomDockSite
            //
            this.barBottomDockSite.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            resources.ApplyResources(this.barBottomDockSite, "barBottomDockSite");
            this.barBottomDockSite.DocumentDockContainer = new DevComponents.DotNetBar.DocumentDockContainer();
            this.barBottomDockSite.Name = "barBottomDockSite";
            this.barBottomDockSite.TabStop = false;
            // 
            // barLeftDockSite
            // 
            this.barLeftDockSite.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            resources.ApplyResources(this.barLeftDockSite, "barLeftDockSite");
            this.barLeftDockSite.DocumentDockContainer = new DevComponents.DotNetBar.DocumentDockContainer();
            this.barLeftDockSite.Name = "barLeftDockSite";
            this.barLeftDockSite.TabStop = false;
            // 
            // barRightDockSite
            // 
            this.barRightDockSite.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            resources.ApplyResources(this.barRightDockSite, "barRightDockSite");
            this.barRightDockSite.DocumentDockContainer = new DevComponents.DotNetBar.DocumentDockContainer();
            this.barRightDockSite.Name = "barRightDockSite";
            this.barRightDockSite.TabStop = false;
            // 
            // dockSite4
            // 
            this.dockSite4.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            this.dockSite4.Controls.Add(this.statusBar1);
            resources.ApplyResources(this.dockSite4, "dockSite4");
            this.dockSite4.Name = "dockSite4";
            this.dockSite4.TabStop = false;
            // 
            // statusBar1
            // 
              resources.ApplyResources(this.statusBar1, "statusBar1");
            this.statusBar1.AccessibleRole = System.Windows.Forms.AccessibleRole.StatusBar;
            this.statusBar1.DockSide = DevComponents.DotNetBar.eDockSide.Bottom;
            this.statusBar1.GrabHandleStyle = DevComponents.DotNetBar.eGrabHandleStyle.ResizeHandle;
            this.statusBar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
                 this.labelStatusBar,
                this.sliderItem1,
                this.buttonStatus
                }
            );
            this.statusBar1.ItemSpacing = 2;
            this.statusBar1.Name = "statusBar1";
            this.statusBar1.Stretch = true;
            this.statusBar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.statusBar1.TabStop = false;
            // labelStatusBar
            // 
            this.labelStatusBar.BorderType = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.labelStatusBar.GlobalName = "LabelItem1";
            this.labelStatusBar.Name = "labelStatusBar";
            this.labelStatusBar.SingleLineColor = System.Drawing.Color.Transparent;
            this.labelStatusBar.Stretch = true;
            resources.ApplyResources(this.labelStatusBar,"labelStatusBar");
            this.labelStatusBar.TextLineAlignment = System.Drawing.StringAlignment.Far;
            this.labelStatusBar.Width = 500;
            // 
            // sliderItem1
            //
            this.sliderItem1.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.sliderItem1.LabelPosition = DevComponents.DotNetBar.eSliderLabelPosition.Right;
            this.sliderItem1.LabelWidth = 8;
            this.sliderItem1.Name = "sliderItem1";
            this.sliderItem1.Step = 10;
            resources.ApplyResources(this.sliderItem1, "sliderItem1");
            this.sliderItem1.Value = 50;
            this.sliderItem1.ValueChanged += new System.EventHandler(this.slider1_ValueChanged);
            // 
            // buttonStatus
            // 
            this.buttonStatus.Checked = true;
            this.buttonStatus.Enabled = false;
            this.buttonStatus.Image = global::AlarmManagementSystem.Properties.Resources.blank16;
            this.buttonStatus.Name = "buttonStatus";
            //
            // dockSite1
            // 
            this.dockSite1.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            resources.ApplyResources(this.dockSite1, "dockSite1");
            this.dockSite1.Name = "dockSite1";
            this.dockSite1.TabStop = false;
            // 
            // dockSite2
            // 
            this.dockSite2.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            resources.ApplyResources(this.dockSite2, "dockSite2");
            this.dockSite2.Name = "dockSite2";
            this.dockSite2.TabStop = false;
            // 
            // dockSite3
            // 
            this.dockSite3.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            resources.ApplyResources(this.dockSite3, "dockSite3");
            this.dockSite3.Name = "dockSite3";
            this.dockSite3.TabStop = false;
            // 
            // barTopDockSite
            // 
            this.barTopDockSite.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            resources.ApplyResources(this.barTopDockSite, "barTopDockSite");
            this.barTopDockSite.DocumentDockContainer = new DevComponents.DotNetBar.DocumentDockContainer();
            this.barTopDockSite.Name = "barTopDockSite";
            this.barTopDockSite.TabStop = false;
            // 
            // tabControl1
            //
            this.tabControl1.BackColor = System.Drawing.Color.FromArgb(174, 201, 235);
            this.tabControl1.CanReorderTabs = true;
            this.tabControl1.Controls.Add(this.tabControlPanel2);
            this.tabControl1.Controls.Add(this.tabControlPanel1);
            this.tabControl1.Controls.Add(this.tabControlPanel4);
            this.tabControl1.Controls.Add(this.tabControlPanel3);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedTabFont = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabControl1.SelectedTabIndex = 0;
            this.tabControl1.Style = DevComponents.DotNetBar.eTabStripStyle.Office2007Dock;
            this.tabControl1.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.tabControl1.Tabs.Add(this.tabCalendar);
            this.tabControl1.Tabs.Add(this.tabAlarmLog);
            this.tabControl1.Tabs.Add(this.tabEventLog);
            this.tabControl1.Tabs.Add(this.tabStatus);
            this.tabControl1.SelectedTabChanged += new DevComponents.DotNetBar.TabStrip.SelectedTabChangedEventHandler(this.tabControl1_SelectedTabChanged);

            this.tabControlPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.tabControlPanel1.Controls.Add(this.panel2);
            this.tabControlPanel1.Controls.Add(this.panel1);
            resources.ApplyResources(this.tabControlPanel1,"tabControlPanel1");
            this.tabControlPanel1.Name = "tabControlPanel1";
            this.tabControlPanel1.Style.BackColor1.Color = System.Drawing.Color.FromArgb(247, 251, 255);
            this.tabControlPanel1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel1.Style.BorderColor.Color = System.Drawing.Color.FromArgb(146, 165, 199);
            this.tabControlPanel1.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right)
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabControlPanel1.Style.GradientAngle = 90;
            this.tabControlPanel1.TabItem = this.tabCalendar;
           
            //
            // panel2
            //
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            this.panel2.Controls.Add(this.dayView1);
            resources.ApplyResources(this.panel2,"panel2");
            this.panel2.Name = "panel2";
            //
            // panel1
            //
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.panel7);
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Controls.Add(this.panel8);
            this.panel1.MinimumSize = new System.Drawing.Size(0, 62);
            this.panel1.Name = "panel1";
            
            // 
            // panel7
            // 
            resources.ApplyResources(this.panel7, "panel7");
            this.panel7.Controls.Add(this.listViewCalendarFilter);
            this.panel7.Name = "panel7";
            // 
            // listViewCalendarFilter
            // 
            this.listViewCalendarFilter.Activation = System.Windows.Forms.ItemActivation.OneClick;
            this.listViewCalendarFilter.Border.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemBackground;
            this.listViewCalendarFilter.Border.BorderBottomWidth = 1;
            this.listViewCalendarFilter.Border.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.listViewCalendarFilter.Border.BorderLeftWidth = 1;
            this.listViewCalendarFilter.Border.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.listViewCalendarFilter.Border.BorderRightWidth = 1;
            this.listViewCalendarFilter.Border.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.listViewCalendarFilter.Border.BorderTopWidth = 1;
            this.listViewCalendarFilter.Border.Class = "RibbonGalleryContainer";
            this.listViewCalendarFilter.Border.CornerDiameter = 4;
            this.listViewCalendarFilter.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.listViewCalendarFilter.Border.CornerTypeBottomLeft = DevComponents.DotNetBar.eCornerType.Rounded;
            this.listViewCalendarFilter.Border.CornerTypeTopLeft = DevComponents.DotNetBar.eCornerType.Rounded;
            this.listViewCalendarFilter.CheckBoxes = true;
            this.listViewCalendarFilter.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnOperators});
            resources.ApplyResources(this.listViewCalendarFilter, "listViewCalendarFilter");
            this.listViewCalendarFilter.ForeColor = System.Drawing.SystemColors.WindowText;
            this.listViewCalendarFilter.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listViewCalendarFilter.MinimumSize = new System.Drawing.Size(60, 60);
            this.listViewCalendarFilter.Name = "listViewCalendarFilter";
            this.listViewCalendarFilter.ShowGroups = false;
            this.listViewCalendarFilter.UseCompatibleStateImageBehavior = false;
            this.listViewCalendarFilter.View = System.Windows.Forms.View.List;
            this.listViewCalendarFilter.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.listViewCalendarFilter_ItemChecked);
            // 
            // columnOperators
            // 
             resources.ApplyResources(this.columnOperators, "columnOperators");
            // 
            // panel3
            // 
             resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Controls.Add(this.panel6);
            this.panel3.MaximumSize = new System.Drawing.Size(700, 0);
            this.panel3.Name = "panel3";
            // 
            // panel6
            //
            resources.ApplyResources(this.panel6, "panel6");
            this.panel6.Controls.Add(this.buttonViewNone);
            this.panel6.Controls.Add(this.buttonViewAllDuties);
            this.panel6.MaximumSize = new System.Drawing.Size(80, 80);
            this.panel6.MinimumSize = new System.Drawing.Size(80, 60);
            this.panel6.Name = "panel6";
            // 
            // buttonViewNone
            //
             resources.ApplyResources(this.buttonViewNone, "buttonViewNone");
            this.buttonViewNone.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonViewNone.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.buttonViewNone.Name = "buttonViewNone";
            this.buttonViewNone.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.buttonViewNone.Click += new System.EventHandler(this.buttonViewNone_Click);
            // 
            // buttonViewAllDuties
            //
            resources.ApplyResources(this.buttonViewAllDuties, "buttonViewAllDuties");
            this.buttonViewAllDuties.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonViewAllDuties.Checked = true;
            this.buttonViewAllDuties.ColorTable = DevComponents.DotNetBar.eButtonColor.Blue;
            this.buttonViewAllDuties.Image = global::AlarmManagementSystem.Properties.Resources.operator16;
            this.buttonViewAllDuties.ImagePosition = DevComponents.DotNetBar.eImagePosition.Right;
            this.buttonViewAllDuties.Name = "buttonViewAllDuties";
        }

        internal DevComponents.DotNetBar.TabControl tabControl1;
        internal DevComponents.DotNetBar.TabControlPanel tabControlPanel1;
        internal DevComponents.DotNetBar.TabItem tabCalendar;
        internal DevComponents.DotNetBar.TabItem tabAlarmLog;
        internal DevComponents.DotNetBar.TabItem tabEventLog;
        internal DevComponents.DotNetBar.TabItem tabStatus;
        internal System.Windows.Forms.Panel panel1;
        internal System.Windows.Forms.Panel panel2;
        internal System.Windows.Forms.Panel panel3;
        private DevComponents.DotNetBar.ComboBoxItem comboItem1;
        private DevComponents.DotNetBar.ComboBoxItem comboItem2;
        private DevComponents.DotNetBar.ComboBoxItem comboItem3;
        private DevComponents.DotNetBar.ComboBoxItem comboItem4;
        private DevComponents.DotNetBar.ComboBoxItem comboItem5;
        private DevComponents.DotNetBar.ComboBoxItem comboItem6;
        private DevComponents.DotNetBar.ComboBoxItem comboItem7;
        private DevComponents.DotNetBar.ComboBoxItem comboItem8;
        private DevComponents.DotNetBar.ComboBoxItem comboItem9;
        private DevComponents.DotNetBar.ComboBoxItem comboItem10;
        private DevComponents.DotNetBar.ComboBoxItem comboItem11;
        private DevComponents.DotNetBar.ComboBoxItem comboItem12;
        private DevComponents.DotNetBar.ComboBoxItem comboItem13;
        private DevComponents.DotNetBar.ComboBoxItem comboItem14;
        private DevComponents.DotNetBar.ComboBoxItem comboItem15;
        private DevComponents.DotNetBar.ComboBoxItem comboItem16;
        private DevComponents.DotNetBar.ComboBoxItem comboItem17;
        private DevComponents.DotNetBar.ComboBoxItem comboItem18;
        private DevComponents.DotNetBar.ComboBoxItem comboItem19;
        private DevComponents.DotNetBar.ComboBoxItem comboItem20;
        private DevComponents.DotNetBar.ComboBoxItem comboItem21;
        private DevComponents.DotNetBar.ComboBoxItem comboItem22;
        private DevComponents.DotNetBar.ComboBoxItem comboItem23;
        private DevComponents.DotNetBar.ComboBoxItem comboItem24;
        private DevComponents.DotNetBar.ComboBoxItem comboItem25;
        private DevComponents.DotNetBar.ComboBoxItem comboItem26;
        private DevComponents.DotNetBar.ComboBoxItem comboItem27;
        private DevComponents.DotNetBar.ComboBoxItem comboItem28;
        private DevComponents.DotNetBar.ComboBoxItem comboItem29;
        private DevComponents.DotNetBar.ComboBoxItem comboItem30;
        private DevComponents.DotNetBar.ComboBoxItem comboItem31;
        private DevComponents.DotNetBar.ComboBoxItem comboItem32;
        private DevComponents.DotNetBar.ComboBoxItem comboItem33;
        private DevComponents.DotNetBar.ComboBoxItem comboItem34;
        private DevComponents.DotNetBar.ComboBoxItem comboItem35;
        private DevComponents.DotNetBar.ComboBoxItem comboItem36;
        private DevComponents.DotNetBar.ComboBoxItem comboItem37;
        private DevComponents.DotNetBar.ComboBoxItem comboItem38;
        private DevComponents.DotNetBar.ComboBoxItem comboItem39;
        private DevComponents.DotNetBar.ComboBoxItem comboItem40;
        private DevComponents.DotNetBar.ComboBoxItem comboItem41;
        private DevComponents.DotNetBar.ComboBoxItem comboItem42;
        private DevComponents.DotNetBar.ComboBoxItem comboItem43;
        private DevComponents.DotNetBar.ComboBoxItem comboItem44;
        private DevComponents.DotNetBar.ComboBoxItem comboItem45;
        private DevComponents.DotNetBar.ComboBoxItem comboItem46;
        private DevComponents.DotNetBar.ComboBoxItem comboItem47;
        private DevComponents.DotNetBar.ComboBoxItem comboItem48;
        private DevComponents.DotNetBar.ComboBoxItem comboItem49;
        private DevComponents.DotNetBar.ComboBoxItem comboItem50;
        private DevComponents.DotNetBar.ControlContainerItem controlContainerItem1;
        private DevComponents.DotNetBar.ControlContainerItem controlContainerItem2;
        private DevComponents.DotNetBar.ControlContainerItem controlContainerItem3;
        private DevComponents.DotNetBar.ItemContainer itemContainer11;
        private DevComponents.DotNetBar.ControlContainerItem controlContainerItem4;
        internal System.Windows.Forms.DateTimePicker dateTimePicker1;
        internal System.Windows.Forms.DateTimePicker dateTimePicker2;
        private DevComponents.DotNetBar.ControlContainerItem controlContainerItem5;
        private DevComponents.DotNetBar.DotNetBarManager dotNetBarManager1;
        private DevComponents.DotNetBar.Office2007StartButton office2007StartButton1;
        private DevComponents.DotNetBar.RibbonTabItem ribbonTabPlaner;
        private DevComponents.DotNetBar.RibbonTabItem ribbonTabAlarms;
        private DevComponents.DotNetBar.RibbonTabItem ribbonTabStatus;
        internal System.Windows.Forms.Panel panel7;
        internal DevComponents.DotNetBar.Controls.ListViewEx listViewCalendarFilter;
        internal System.Windows.Forms.ColumnHeader columnOperators;
        internal System.Windows.Forms.Panel panel6;
        internal DevComponents.DotNetBar.ButtonX buttonViewNone;
        internal DevComponents.DotNetBar.ButtonX buttonViewAllDuties;
        internal DevComponents.DotNetBar.ColorPickerDropDown colorPickerDropDown1;
        internal DevComponents.DotNetBar.ButtonItem buttonRecurrence;
        internal DevComponents.DotNetBar.ButtonItem buttonCreatePlan;
        internal DevComponents.DotNetBar.ButtonItem buttonLock;
        internal DevComponents.DotNetBar.ButtonItem buttonCycleAlarms;
        internal DevComponents.DotNetBar.ButtonItem buttonPause;
        internal DevComponents.DotNetBar.ButtonItem buttonItemLogActivate;
        internal DevComponents.DotNetBar.ButtonItem buttonCalendar;
        internal DevComponents.DotNetBar.ButtonItem buttonItem5;
        internal DevComponents.DotNetBar.ButtonItem buttonFilterGroup;
        internal DevComponents.DotNetBar.ButtonItem buttonItem4;
        internal DevComponents.DotNetBar.ButtonItem buttonItemAddServer;
        internal DevComponents.DotNetBar.ButtonItem buttonItemStatusActivate;
        internal DevComponents.DotNetBar.RibbonBar ribbonBar2;
        internal DevComponents.DotNetBar.RibbonBar ribbonBarServers;
        internal DevComponents.DotNetBar.RibbonBar ribbonBar3;
        internal DevComponents.DotNetBar.RibbonBar ribbonBar6;
        internal DevComponents.DotNetBar.RibbonBar ribbonBar1;
        internal DevComponents.DotNetBar.RibbonBar ribbonBar4;
        internal DevComponents.DotNetBar.RibbonBar ribbonBar5;
        internal DevComponents.DotNetBar.RibbonPanel ribbonPanel2;
        internal DevComponents.DotNetBar.ItemContainer itemContainerMenu;
        internal DevComponents.DotNetBar.ItemContainer itemContainer9;
        internal DevComponents.DotNetBar.ControlContainerItem controlContainerItem7;
        internal DevComponents.DotNetBar.ControlContainerItem controlContainerItem8;
        internal DevComponents.DotNetBar.ItemContainer itemContainer10;
        internal DevComponents.DotNetBar.ControlContainerItem controlContainerItem6;
        internal DevComponents.DotNetBar.ControlContainerItem controlContainerItem9;
        internal DevComponents.DotNetBar.ItemContainer itemContainer12;
        internal DevComponents.DotNetBar.ItemContainer itemContainer13;
        internal DevComponents.DotNetBar.ButtonItem buttonItemAcknowledge;
        internal DevComponents.DotNetBar.RibbonPanel ribbonPanel3;
        internal DevComponents.DotNetBar.ButtonItem buttonItemRemoveAlarm;
        internal DevComponents.DotNetBar.LabelItem labelRecent;
        internal DevComponents.DotNetBar.ButtonItem buttonHelp;
        internal DevComponents.DotNetBar.SliderItem sliderItem1;
    }
}
