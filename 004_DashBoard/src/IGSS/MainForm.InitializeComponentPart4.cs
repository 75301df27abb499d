/*
 * Lays out the audit-trail, snapshot and File-menu ribbon items, loading each item's text from
 * resources by its name.
 */
namespace IGSS
{
	using System;
	using DevComponents.DotNetBar;
	using Iocomp.Instrumentation;
	using System.ComponentModel;
	
	
	public partial class MainForm : DevComponents.DotNetBar.Office2007RibbonForm, System.Windows.Forms.IMessageFilter
	{
		
		private void InitializeComponentPart4()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			this.ribbonBarAuditTrailColumnsMinimized.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
							this.itemContainer57,
							this.itemContainer58,
							this.itemContainer59,
							this.itemContainer60,
							this.itemContainer61});
			this.ribbonBarAuditTrailColumnsMinimized.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
			this.ribbonBarAuditTrailColumnsMinimized.Name = "ribbonBarAuditTrailColumnsMinimized";
			this.ribbonBarAuditTrailColumnsMinimized.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.ribbonBarAuditTrailColumnsMinimized.TitleStyle.Class = "";
			this.ribbonBarAuditTrailColumnsMinimized.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.ribbonBarAuditTrailColumnsMinimized.TitleStyleMouseOver.Class = "";
			this.ribbonBarAuditTrailColumnsMinimized.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.itemContainer57.BackgroundStyle.Class = "";
			this.itemContainer57.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.itemContainer57.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
			this.itemContainer57.Name = "itemContainer57";
			this.itemContainer57.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
							this.checkAuditMinimizedDate,
							this.checkAuditMinimizedType,
							this.checkAuditMinimizedSubtype});
			this.checkAuditMinimizedDate.Name = "checkAuditMinimizedDate";
			resources.ApplyResources(this.checkAuditMinimizedDate, "checkAuditMinimizedDate");
			this.checkAuditMinimizedType.Name = "checkAuditMinimizedType";
			resources.ApplyResources(this.checkAuditMinimizedType, "checkAuditMinimizedType");
			this.checkAuditMinimizedSubtype.Name = "checkAuditMinimizedSubtype";
			resources.ApplyResources(this.checkAuditMinimizedSubtype, "checkAuditMinimizedSubtype");
			this.itemContainer58.BackgroundStyle.Class = "";
			this.itemContainer58.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.itemContainer58.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
			this.itemContainer58.Name = "itemContainer58";
			this.itemContainer58.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
							this.checkAuditMinimizedStation,
							this.checkAuditMinimizedUser,
							this.checkAuditMinimizedArea});
			this.checkAuditMinimizedStation.Name = "checkAuditMinimizedStation";
			resources.ApplyResources(this.checkAuditMinimizedStation, "checkAuditMinimizedStation");
			this.checkAuditMinimizedUser.Name = "checkAuditMinimizedUser";
			resources.ApplyResources(this.checkAuditMinimizedUser, "checkAuditMinimizedUser");
			this.checkAuditMinimizedArea.Name = "checkAuditMinimizedArea";
			resources.ApplyResources(this.checkAuditMinimizedArea, "checkAuditMinimizedArea");
			this.itemContainer59.BackgroundStyle.Class = "";
			this.itemContainer59.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.itemContainer59.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
			this.itemContainer59.Name = "itemContainer59";
			this.itemContainer59.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
							this.checkAuditMinimizedObject,
							this.checkAuditMinimizedAtom,
							this.checkAuditMinimizedValue});
			this.checkAuditMinimizedObject.Name = "checkAuditMinimizedObject";
			resources.ApplyResources(this.checkAuditMinimizedObject, "checkAuditMinimizedObject");
			this.checkAuditMinimizedAtom.Name = "checkAuditMinimizedAtom";
			resources.ApplyResources(this.checkAuditMinimizedAtom, "checkAuditMinimizedAtom");
			this.checkAuditMinimizedValue.Name = "checkAuditMinimizedValue";
			resources.ApplyResources(this.checkAuditMinimizedValue, "checkAuditMinimizedValue");
			this.itemContainer60.BackgroundStyle.Class = "";
			this.itemContainer60.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.itemContainer60.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
			this.itemContainer60.Name = "itemContainer60";
			this.itemContainer60.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
							this.checkAuditMinimizedString,
							this.checkAuditMinimizedNote,
							this.checkAuditMinimizedComments});
			this.checkAuditMinimizedString.Name = "checkAuditMinimizedString";
			resources.ApplyResources(this.checkAuditMinimizedString, "checkAuditMinimizedString");
			this.checkAuditMinimizedNote.Name = "checkAuditMinimizedNote";
			resources.ApplyResources(this.checkAuditMinimizedNote, "checkAuditMinimizedNote");
			this.checkAuditMinimizedComments.Name = "checkAuditMinimizedComments";
			resources.ApplyResources(this.checkAuditMinimizedComments, "checkAuditMinimizedComments");
			this.itemContainer61.BackgroundStyle.Class = "";
			this.itemContainer61.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.itemContainer61.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
			this.itemContainer61.Name = "itemContainer61";
			this.itemContainer61.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
							this.checkAuditMinimizedApprovedBy});
			this.checkAuditMinimizedApprovedBy.Name = "checkAuditMinimizedApprovedBy";
			resources.ApplyResources(this.checkAuditMinimizedApprovedBy, "checkAuditMinimizedApprovedBy");
			this.ribbonBarAuditTrailUserOptions.AutoOverflowEnabled = false;
			this.ribbonBarAuditTrailUserOptions.BackgroundMouseOverStyle.Class = "";
			this.ribbonBarAuditTrailUserOptions.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.ribbonBarAuditTrailUserOptions.BackgroundStyle.Class = "";
			this.ribbonBarAuditTrailUserOptions.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.ribbonBarAuditTrailUserOptions.ContainerControlProcessDialogKey = true;
			resources.ApplyResources(this.ribbonBarAuditTrailUserOptions, "ribbonBarAuditTrailUserOptions");
			this.ribbonBarAuditTrailUserOptions.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
							this.itemContainer56});
			this.ribbonBarAuditTrailUserOptions.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
			this.ribbonBarAuditTrailUserOptions.Name = "ribbonBarAuditTrailUserOptions";
			this.ribbonBarAuditTrailUserOptions.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.ribbonBarAuditTrailUserOptions.TitleStyle.Class = "";
			this.ribbonBarAuditTrailUserOptions.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.ribbonBarAuditTrailUserOptions.TitleStyleMouseOver.Class = "";
			this.ribbonBarAuditTrailUserOptions.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.itemContainer56.BackgroundStyle.Class = "";
			this.itemContainer56.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.itemContainer56.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
			this.itemContainer56.Name = "itemContainer56";
			this.itemContainer56.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
							this.checkAuditUserAddNote,
							this.checkAuditUserChangeView,
							this.checkAuditUserOnlyMaximized});
			this.checkAuditUserAddNote.Name = "checkAuditUserAddNote";
			resources.ApplyResources(this.checkAuditUserAddNote, "checkAuditUserAddNote");
			this.checkAuditUserChangeView.Name = "checkAuditUserChangeView";
			resources.ApplyResources(this.checkAuditUserChangeView, "checkAuditUserChangeView");
			this.checkAuditUserOnlyMaximized.Name = "checkAuditUserOnlyMaximized";
			resources.ApplyResources(this.checkAuditUserOnlyMaximized, "checkAuditUserOnlyMaximized");
			this.ribbonBarAuditTrailView.AutoOverflowEnabled = false;
			this.ribbonBarAuditTrailView.BackgroundMouseOverStyle.Class = "";
			this.ribbonBarAuditTrailView.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.ribbonBarAuditTrailView.BackgroundStyle.Class = "";
			this.ribbonBarAuditTrailView.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.ribbonBarAuditTrailView.ContainerControlProcessDialogKey = true;
			resources.ApplyResources(this.ribbonBarAuditTrailView, "ribbonBarAuditTrailView");
			this.ribbonBarAuditTrailView.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
							this.itemContainer54});
			this.ribbonBarAuditTrailView.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
			this.ribbonBarAuditTrailView.Name = "ribbonBarAuditTrailView";
			this.ribbonBarAuditTrailView.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.ribbonBarAuditTrailView.TitleStyle.Class = "";
			this.ribbonBarAuditTrailView.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.ribbonBarAuditTrailView.TitleStyleMouseOver.Class = "";
			this.ribbonBarAuditTrailView.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.itemContainer54.BackgroundStyle.Class = "";
			this.itemContainer54.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.itemContainer54.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
			this.itemContainer54.Name = "itemContainer54";
			this.itemContainer54.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
							this.itemContainer55,
							this.checkAuditViewAlign});
			this.itemContainer55.BackgroundStyle.Class = "";
			this.itemContainer55.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.itemContainer55.Name = "itemContainer55";
			this.itemContainer55.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
							this.labelAuditInitialView,
							this.comboAuditInitialView_DontTranslate});
			this.labelAuditInitialView.Name = "labelAuditInitialView";
			resources.ApplyResources(this.labelAuditInitialView, "labelAuditInitialView");
			this.comboAuditInitialView_DontTranslate.ComboWidth = 150;
			this.comboAuditInitialView_DontTranslate.DropDownHeight = 106;
			this.comboAuditInitialView_DontTranslate.ItemHeight = 14;
			this.comboAuditInitialView_DontTranslate.Name = "comboAuditInitialView_DontTranslate";
			this.checkAuditViewAlign.Name = "checkAuditViewAlign";
			resources.ApplyResources(this.checkAuditViewAlign, "checkAuditViewAlign");
			this.ribbonSnapshotPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.ribbonSnapshotPanel.Controls.Add(this.ribbonSnapshotAlarm);
			this.ribbonSnapshotPanel.Controls.Add(this.ribbonSnapshotValueFonr);
			this.ribbonSnapshotPanel.Controls.Add(this.ribbonSnapshotInformationFont);
			this.ribbonSnapshotPanel.Controls.Add(this.ribbonSnapshotObject);
			this.ribbonSnapshotPanel.Controls.Add(this.ribbonSnapshotDisplay);
			resources.ApplyResources(this.ribbonSnapshotPanel, "ribbonSnapshotPanel");
			this.ribbonSnapshotPanel.Name = "ribbonSnapshotPanel";
			this.ribbonSnapshotPanel.Style.Class = "";
			this.ribbonSnapshotPanel.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.ribbonSnapshotPanel.StyleMouseDown.Class = "";
			this.ribbonSnapshotPanel.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.ribbonSnapshotPanel.StyleMouseOver.Class = "";
			this.ribbonSnapshotPanel.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.ribbonSnapshotAlarm.AutoOverflowEnabled = false;
			this.ribbonSnapshotAlarm.BackgroundMouseOverStyle.Class = "";
			this.ribbonSnapshotAlarm.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.ribbonSnapshotAlarm.BackgroundStyle.Class = "";
			this.ribbonSnapshotAlarm.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.ribbonSnapshotAlarm.ContainerControlProcessDialogKey = true;
			this.ribbonSnapshotAlarm.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
							this.itemContainer67,
							this.itemContainer68,
							this.itemContainer69});
			this.ribbonSnapshotAlarm.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
			resources.ApplyResources(this.ribbonSnapshotAlarm, "ribbonSnapshotAlarm");
			this.ribbonSnapshotAlarm.Name = "ribbonSnapshotAlarm";
			this.ribbonSnapshotAlarm.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.ribbonSnapshotAlarm.TitleStyle.Class = "";
			this.ribbonSnapshotAlarm.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.ribbonSnapshotAlarm.TitleStyleMouseOver.Class = "";
			this.ribbonSnapshotAlarm.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.itemContainer67.BackgroundStyle.Class = "";
			this.itemContainer67.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.itemContainer67.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
			this.itemContainer67.Name = "itemContainer67";
			this.itemContainer67.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
							this.checkOnlAlarmEname,
							this.checkOnlAlarmArea,
							this.checkOnlAlarmDesc});
			this.checkOnlAlarmEname.Name = "checkOnlAlarmEname";
			resources.ApplyResources(this.checkOnlAlarmEname, "checkOnlAlarmEname");
			this.checkOnlAlarmArea.Name = "checkOnlAlarmArea";
			resources.ApplyResources(this.checkOnlAlarmArea, "checkOnlAlarmArea");
			this.checkOnlAlarmDesc.Name = "checkOnlAlarmDesc";
			resources.ApplyResources(this.checkOnlAlarmDesc, "checkOnlAlarmDesc");
			this.itemContainer68.BackgroundStyle.Class = "";
			this.itemContainer68.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.itemContainer68.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
			this.itemContainer68.Name = "itemContainer68";
			this.itemContainer68.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
							this.checkOnlAlarmAtom,
							this.checkOnlAlarmUnit,
							this.checkOnlAlarmQual});
			this.checkOnlAlarmAtom.Name = "checkOnlAlarmAtom";
			resources.ApplyResources(this.checkOnlAlarmAtom, "checkOnlAlarmAtom");
			this.checkOnlAlarmUnit.Name = "checkOnlAlarmUnit";
			resources.ApplyResources(this.checkOnlAlarmUnit, "checkOnlAlarmUnit");
			this.checkOnlAlarmQual.Name = "checkOnlAlarmQual";
			resources.ApplyResources(this.checkOnlAlarmQual, "checkOnlAlarmQual");
			this.itemContainer69.BackgroundStyle.Class = "";
			this.itemContainer69.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.itemContainer69.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
			this.itemContainer69.Name = "itemContainer69";
			this.itemContainer69.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
							this.checkOnlAlarmTime});
			this.checkOnlAlarmTime.Name = "checkOnlAlarmTime";
			resources.ApplyResources(this.checkOnlAlarmTime, "checkOnlAlarmTime");
			this.ribbonSnapshotValueFonr.AutoOverflowEnabled = false;
			this.ribbonSnapshotValueFonr.BackgroundMouseOverStyle.Class = "";
			this.ribbonSnapshotValueFonr.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.ribbonSnapshotValueFonr.BackgroundStyle.Class = "";
			this.ribbonSnapshotValueFonr.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.ribbonSnapshotValueFonr.ContainerControlProcessDialogKey = true;
			this.ribbonSnapshotValueFonr.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
							this.itemContainer30});
			this.ribbonSnapshotValueFonr.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
			resources.ApplyResources(this.ribbonSnapshotValueFonr, "ribbonSnapshotValueFonr");
			this.ribbonSnapshotValueFonr.MinimumSize = new System.Drawing.Size(90, 0);
			this.ribbonSnapshotValueFonr.Name = "ribbonSnapshotValueFonr";
			this.ribbonSnapshotValueFonr.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.ribbonSnapshotValueFonr.TitleStyle.Class = "";
			this.ribbonSnapshotValueFonr.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.ribbonSnapshotValueFonr.TitleStyleMouseOver.Class = "";
			this.ribbonSnapshotValueFonr.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.itemContainer30.BackgroundStyle.Class = "";
			this.itemContainer30.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.itemContainer30.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
			this.itemContainer30.Name = "itemContainer30";
			this.itemContainer30.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
							this.colorOnlFontValue,
							this.butOnlValueFontPlus,
							this.butOnlValueFontMinus});
			this.colorOnlFontValue.AutoExpandOnClick = true;
			this.colorOnlFontValue.Name = "colorOnlFontValue";
			resources.ApplyResources(this.colorOnlFontValue, "colorOnlFontValue");
			this.butOnlValueFontPlus.Name = "butOnlValueFontPlus";
			resources.ApplyResources(this.butOnlValueFontPlus, "butOnlValueFontPlus");
			this.butOnlValueFontMinus.Name = "butOnlValueFontMinus";
			resources.ApplyResources(this.butOnlValueFontMinus, "butOnlValueFontMinus");
			this.ribbonSnapshotInformationFont.AutoOverflowEnabled = false;
			this.ribbonSnapshotInformationFont.BackgroundMouseOverStyle.Class = "";
			this.ribbonSnapshotInformationFont.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.ribbonSnapshotInformationFont.BackgroundStyle.Class = "";
			this.ribbonSnapshotInformationFont.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.ribbonSnapshotInformationFont.ContainerControlProcessDialogKey = true;
			this.ribbonSnapshotInformationFont.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
							this.itemContainer29});
			this.ribbonSnapshotInformationFont.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
			resources.ApplyResources(this.ribbonSnapshotInformationFont, "ribbonSnapshotInformationFont");
			this.ribbonSnapshotInformationFont.MinimumSize = new System.Drawing.Size(90, 0);
			this.ribbonSnapshotInformationFont.Name = "ribbonSnapshotInformationFont";
			this.ribbonSnapshotInformationFont.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.ribbonSnapshotInformationFont.TitleStyle.Class = "";
			this.ribbonSnapshotInformationFont.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.ribbonSnapshotInformationFont.TitleStyleMouseOver.Class = "";
			this.ribbonSnapshotInformationFont.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.itemContainer29.BackgroundStyle.Class = "";
			this.itemContainer29.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.itemContainer29.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
			this.itemContainer29.Name = "itemContainer29";
			this.itemContainer29.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
							this.colorOnlInfo,
							this.butOnlItemFontPlus,
							this.butOnlItemFontMinus});
			this.colorOnlInfo.AutoExpandOnClick = true;
			this.colorOnlInfo.Name = "colorOnlInfo";
			resources.ApplyResources(this.colorOnlInfo, "colorOnlInfo");
			this.butOnlItemFontPlus.Name = "butOnlItemFontPlus";
			resources.ApplyResources(this.butOnlItemFontPlus, "butOnlItemFontPlus");
			this.butOnlItemFontMinus.Name = "butOnlItemFontMinus";
			resources.ApplyResources(this.butOnlItemFontMinus, "butOnlItemFontMinus");
			this.ribbonSnapshotObject.AutoOverflowEnabled = false;
			this.ribbonSnapshotObject.BackgroundMouseOverStyle.Class = "";
			this.ribbonSnapshotObject.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.ribbonSnapshotObject.BackgroundStyle.Class = "";
			this.ribbonSnapshotObject.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.ribbonSnapshotObject.ContainerControlProcessDialogKey = true;
			resources.ApplyResources(this.ribbonSnapshotObject, "ribbonSnapshotObject");
			this.ribbonSnapshotObject.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
							this.itemContainer28,
							this.itemContainer27});
			this.ribbonSnapshotObject.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
			this.ribbonSnapshotObject.Name = "ribbonSnapshotObject";
			this.ribbonSnapshotObject.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.ribbonSnapshotObject.TitleStyle.Class = "";
			this.ribbonSnapshotObject.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.ribbonSnapshotObject.TitleStyleMouseOver.Class = "";
			this.ribbonSnapshotObject.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.itemContainer28.BackgroundStyle.Class = "";
			this.itemContainer28.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.itemContainer28.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
			this.itemContainer28.Name = "itemContainer28";
			this.itemContainer28.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
							this.textOnlObj_DontTranslate,
							this.comboOnlAtom_DontTranslate});
			resources.ApplyResources(this.textOnlObj_DontTranslate, "textOnlObj_DontTranslate");
			this.textOnlObj_DontTranslate.Name = "textOnlObj_DontTranslate";
			this.textOnlObj_DontTranslate.TextBoxWidth = 150;
			this.textOnlObj_DontTranslate.WatermarkColor = System.Drawing.SystemColors.GrayText;
			this.comboOnlAtom_DontTranslate.DropDownHeight = 106;
			this.comboOnlAtom_DontTranslate.ItemHeight = 14;
			this.comboOnlAtom_DontTranslate.Name = "comboOnlAtom_DontTranslate";
			this.itemContainer27.BackgroundStyle.Class = "";
			this.itemContainer27.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.itemContainer27.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
			this.itemContainer27.Name = "itemContainer27";
			this.itemContainer27.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
							this.butOnlSelObj});
			this.butOnlSelObj.Name = "butOnlSelObj";
			resources.ApplyResources(this.butOnlSelObj, "butOnlSelObj");
			this.ribbonSnapshotDisplay.AutoOverflowEnabled = false;
			this.ribbonSnapshotDisplay.BackgroundMouseOverStyle.Class = "";
			this.ribbonSnapshotDisplay.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.ribbonSnapshotDisplay.BackgroundStyle.Class = "";
			this.ribbonSnapshotDisplay.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.ribbonSnapshotDisplay.ContainerControlProcessDialogKey = true;
			this.ribbonSnapshotDisplay.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
							this.itemContainer24,
							this.itemContainer25,
							this.itemContainer26});
			this.ribbonSnapshotDisplay.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
			resources.ApplyResources(this.ribbonSnapshotDisplay, "ribbonSnapshotDisplay");
			this.ribbonSnapshotDisplay.Name = "ribbonSnapshotDisplay";
			this.ribbonSnapshotDisplay.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.ribbonSnapshotDisplay.TitleStyle.Class = "";
			this.ribbonSnapshotDisplay.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.ribbonSnapshotDisplay.TitleStyleMouseOver.Class = "";
			this.ribbonSnapshotDisplay.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.itemContainer24.BackgroundStyle.Class = "";
			this.itemContainer24.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.itemContainer24.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
			this.itemContainer24.Name = "itemContainer24";
			this.itemContainer24.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
							this.checkOnlEname,
							this.checkOnlArea,
							this.checkOnlDesc});
			this.checkOnlEname.Name = "checkOnlEname";
			resources.ApplyResources(this.checkOnlEname, "checkOnlEname");
			this.checkOnlArea.Name = "checkOnlArea";
			resources.ApplyResources(this.checkOnlArea, "checkOnlArea");
			this.checkOnlDesc.Name = "checkOnlDesc";
			resources.ApplyResources(this.checkOnlDesc, "checkOnlDesc");
			this.itemContainer25.BackgroundStyle.Class = "";
			this.itemContainer25.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.itemContainer25.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
			this.itemContainer25.Name = "itemContainer25";
			this.itemContainer25.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
							this.checkOnlAtom,
							this.checkOnlUnit,
							this.checkOnlQual});
			this.checkOnlAtom.Name = "checkOnlAtom";
			resources.ApplyResources(this.checkOnlAtom, "checkOnlAtom");
			this.checkOnlUnit.Name = "checkOnlUnit";
			resources.ApplyResources(this.checkOnlUnit, "checkOnlUnit");
			this.checkOnlQual.Name = "checkOnlQual";
			resources.ApplyResources(this.checkOnlQual, "checkOnlQual");
			this.itemContainer26.BackgroundStyle.Class = "";
			this.itemContainer26.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.itemContainer26.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
			this.itemContainer26.Name = "itemContainer26";
			this.itemContainer26.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
							this.checkOnlTime});
			this.checkOnlTime.Name = "checkOnlTime";
			resources.ApplyResources(this.checkOnlTime, "checkOnlTime");
			this.buttonFile.AutoExpandOnClick = true;
			this.buttonFile.CanCustomize = false;
			this.buttonFile.HotTrackingStyle = DevComponents.DotNetBar.eHotTrackingStyle.Image;
			this.buttonFile.Image = ((System.Drawing.Image)(resources.GetObject("buttonFile.Image")));
			this.buttonFile.ImageFixedSize = new System.Drawing.Size(16, 16);
			this.buttonFile.ImagePaddingHorizontal = 0;
			this.buttonFile.ImagePaddingVertical = 0;
			this.buttonFile.Name = "buttonFile";
			this.buttonFile.ShowSubItems = false;
			this.buttonFile.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
							this.menuFileContainer});
			resources.ApplyResources(this.buttonFile, "buttonFile");
			this.menuFileContainer.BackgroundStyle.Class = "RibbonFileMenuContainer";
			this.menuFileContainer.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.menuFileContainer.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
			this.menuFileContainer.Name = "menuFileContainer";
			this.menuFileContainer.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
							this.menuFileTwoColumnContainer,
							this.menuFileBottomContainer});
			this.menuFileTwoColumnContainer.BackgroundStyle.Class = "RibbonFileMenuTwoColumnContainer";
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
			this.menuFileItems.BackgroundStyle.Class = "RibbonFileMenuColumnOneContainer";
			this.menuFileItems.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.menuFileItems.ItemSpacing = 5;
			this.menuFileItems.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
			this.menuFileItems.MinimumSize = new System.Drawing.Size(120, 0);
			this.menuFileItems.Name = "menuFileItems";
			this.menuFileItems.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
							this.butMenuNew,
							this.buttonFileOpen,
							this.buttonFileSave,
							this.buttonFileSaveAs,
							this.butPageSetup,
							this.buttonItem24,
							this.buttonItem1,
							this.buttonViewMode,
							this.buttonConfigMode,
							this.butClose});
			this.butMenuNew.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.butMenuNew.Image = global::IGSS.Properties.Resources.MENU_NEW_32x32;
			this.butMenuNew.Name = "butMenuNew";
			this.butMenuNew.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlN);
			this.butMenuNew.SubItemsExpandWidth = 24;
			resources.ApplyResources(this.butMenuNew, "butMenuNew");
			this.butMenuNew.Click += new System.EventHandler(this.butMenuNew_Click);
			this.buttonFileOpen.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.buttonFileOpen.Image = global::IGSS.Properties.Resources.MENU_OPEN_32x32;
			this.buttonFileOpen.Name = "buttonFileOpen";
			this.buttonFileOpen.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlO);
			this.buttonFileOpen.SubItemsExpandWidth = 24;
			resources.ApplyResources(this.buttonFileOpen, "buttonFileOpen");
			this.buttonFileOpen.Click += new System.EventHandler(this.buttonFileOpen_Click);
			this.buttonFileSave.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.buttonFileSave.Image = global::IGSS.Properties.Resources.MENU_SAVE_32x32;
			this.buttonFileSave.Name = "buttonFileSave";
			this.buttonFileSave.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlS);
			resources.ApplyResources(this.buttonFileSave, "buttonFileSave");
			this.buttonFileSave.Click += new System.EventHandler(this.buttonFileSave_Click);
			this.buttonFileSaveAs.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.buttonFileSaveAs.Image = global::IGSS.Properties.Resources.MENU_SAVE_AS_32x32;
			this.buttonFileSaveAs.Name = "buttonFileSaveAs";
			this.buttonFileSaveAs.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlShiftS);
			this.buttonFileSaveAs.SubItemsExpandWidth = 24;
			resources.ApplyResources(this.buttonFileSaveAs, "buttonFileSaveAs");
			this.buttonFileSaveAs.Click += new System.EventHandler(this.buttonFileSaveAs_Click);
			this.butPageSetup.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.butPageSetup.Image = global::IGSS.Properties.Resources.MENU_PAGE_SETUP_32x32;
			this.butPageSetup.Name = "butPageSetup";
			resources.ApplyResources(this.butPageSetup, "butPageSetup");
			this.butPageSetup.Click += new System.EventHandler(this.butPageSetup_Click);
			this.buttonItem24.AutoExpandOnClick = true;
			this.buttonItem24.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.buttonItem24.Image = global::IGSS.Properties.Resources.MENU_PRINT_32x32;
			this.buttonItem24.Name = "buttonItem24";
			this.buttonItem24.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
							this.butPrintImage,
							this.butPrintSelWidget,
							this.butPrintAllWidgets});
			this.buttonItem24.SubItemsExpandWidth = 24;
			resources.ApplyResources(this.buttonItem24, "buttonItem24");
			this.butPrintImage.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.butPrintImage.Name = "butPrintImage";
			resources.ApplyResources(this.butPrintImage, "butPrintImage");
			this.butPrintImage.Click += new System.EventHandler(this.butPrintImage_Click);
			this.butPrintSelWidget.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.butPrintSelWidget.Name = "butPrintSelWidget";
			resources.ApplyResources(this.butPrintSelWidget, "butPrintSelWidget");
			this.butPrintSelWidget.Click += new System.EventHandler(this.butPrintSelWidget_Click);
			this.butPrintAllWidgets.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.butPrintAllWidgets.Name = "butPrintAllWidgets";
			resources.ApplyResources(this.butPrintAllWidgets, "butPrintAllWidgets");
			this.butPrintAllWidgets.Click += new System.EventHandler(this.butPrintAllWidgets_Click);
			this.buttonItem1.AutoExpandOnClick = true;
			this.buttonItem1.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.buttonItem1.Image = global::IGSS.Properties.Resources.MENU_PRINT_PREVIEW_32x32;
			this.buttonItem1.Name = "buttonItem1";
			this.buttonItem1.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
							this.butPreviewScreen,
							this.butPreviewSelWidget,
							this.butPreviewAllWidgets});
			this.buttonItem1.SubItemsExpandWidth = 24;
			resources.ApplyResources(this.buttonItem1, "buttonItem1");
			this.butPreviewScreen.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.butPreviewScreen.Name = "butPreviewScreen";
			resources.ApplyResources(this.butPreviewScreen, "butPreviewScreen");
			this.butPreviewScreen.Click += new System.EventHandler(this.butPreviewScreen_Click);
			this.butPreviewSelWidget.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.butPreviewSelWidget.Name = "butPreviewSelWidget";
			resources.ApplyResources(this.butPreviewSelWidget, "butPreviewSelWidget");
			this.butPreviewSelWidget.Click += new System.EventHandler(this.butPreviewSelWidget_Click);
			this.butPreviewAllWidgets.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.butPreviewAllWidgets.Name = "butPreviewAllWidgets";
			resources.ApplyResources(this.butPreviewAllWidgets, "butPreviewAllWidgets");
			this.butPreviewAllWidgets.Click += new System.EventHandler(this.butPreviewAllWidgets_Click);
			this.buttonViewMode.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.buttonViewMode.Image = global::IGSS.Properties.Resources.MENU_VIEW_MODE_32x32;
			this.buttonViewMode.Name = "buttonViewMode";
			this.buttonViewMode.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlR);
			resources.ApplyResources(this.buttonViewMode, "buttonViewMode");
			this.buttonViewMode.Click += new System.EventHandler(this.buttonViewMode_Click);
			this.buttonConfigMode.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.buttonConfigMode.Image = global::IGSS.Properties.Resources.MENU_CONFIGURATION_MODE_32x32;
			this.buttonConfigMode.Name = "buttonConfigMode";
			this.buttonConfigMode.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlD);
			resources.ApplyResources(this.buttonConfigMode, "buttonConfigMode");
			this.buttonConfigMode.Click += new System.EventHandler(this.buttonConfigMode_Click);
			this.butClose.BeginGroup = true;
			this.butClose.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.butClose.Image = global::IGSS.Properties.Resources.MENU_CLOSE_32x32;
			this.butClose.Name = "butClose";
			this.butClose.SubItemsExpandWidth = 24;
			resources.ApplyResources(this.butClose, "butClose");
			this.butClose.Click += new System.EventHandler(this.butClose_Click);
			this.menuFileMRU.BackgroundStyle.Class = "RibbonFileMenuColumnTwoContainer";
			this.menuFileMRU.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.menuFileMRU.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
			this.menuFileMRU.MinimumSize = new System.Drawing.Size(225, 0);
			this.menuFileMRU.Name = "menuFileMRU";
			this.menuFileMRU.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
							this.labelItem8,
							this.butMRU1,
							this.butMRU2,
							this.butMRU3,
							this.butMRU4,
							this.butMRU5,
							this.butMRU6});
			this.labelItem8.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
			this.labelItem8.BorderType = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.labelItem8.Name = "labelItem8";
			this.labelItem8.PaddingBottom = 2;
			this.labelItem8.PaddingTop = 2;
			this.labelItem8.Stretch = true;
			resources.ApplyResources(this.labelItem8, "labelItem8");
			this.butMRU1.Name = "butMRU1";
			resources.ApplyResources(this.butMRU1, "butMRU1");
			this.butMRU1.Click += new System.EventHandler(this.butMRU1_Click);
			this.butMRU2.Name = "butMRU2";
		}
	}
}
