using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace IGSS {
	partial class EventLogControl {

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel panelClient;
		private System.Windows.Forms.Panel panelLog;
		private System.Windows.Forms.Button buttonFilter;
		private ListViewNoFlicker listView;
		private System.Windows.Forms.Button buttonEnd;
		private System.Windows.Forms.Button buttonFind;
		private System.Windows.Forms.TextBox textFind;
		private System.Windows.Forms.Button buttonRefresh;
		private System.Windows.Forms.Panel panelFilter;
		private System.Windows.Forms.GroupBox groupEventSource;
		private System.Windows.Forms.Button buttonBrowse;
		private System.Windows.Forms.TextBox textFile;
		private System.Windows.Forms.RadioButton radioFile;
		private System.Windows.Forms.RadioButton radioActive;
		private System.Windows.Forms.GroupBox groupTime;
		private System.Windows.Forms.Label labelHigh;
		private System.Windows.Forms.Label labelLow;
		private System.Windows.Forms.DateTimePicker dateHigh;
		private System.Windows.Forms.DateTimePicker dateLow;
		private System.Windows.Forms.CheckBox checkFilterTime;
		private System.Windows.Forms.GroupBox groupDisplayFormat;
		private System.Windows.Forms.CheckBox checkUTC;
		private System.Windows.Forms.GroupBox groupFilterText;
		private System.Windows.Forms.Label labelWildcards;
		private System.Windows.Forms.TextBox editFilterText;
		private System.Windows.Forms.CheckBox checkFilterText;
		private System.Windows.Forms.OpenFileDialog openFileDialog;
		private System.Windows.Forms.RadioButton radioPrevious;
		private System.Windows.Forms.GroupBox groupFacility;
		private System.Windows.Forms.CheckBox checkFacility;
		private System.Windows.Forms.CheckedListBox listFacility;
		private System.Windows.Forms.Button buttonCheck;
		private System.Windows.Forms.Button buttonUncheck;
		private System.Windows.Forms.GroupBox groupLevel;
		private System.Windows.Forms.CheckBox checkLevel;
		private System.Windows.Forms.Label labelMax;
		private System.Windows.Forms.Label labelMin;
		private System.Windows.Forms.NumericUpDown numMin;
		private System.Windows.Forms.NumericUpDown numMax;
		private System.Windows.Forms.GroupBox groupType;
		private System.Windows.Forms.CheckBox checkInformation;
		private System.Windows.Forms.CheckBox checkSuccess;
		private System.Windows.Forms.CheckBox checkWarning;
		private System.Windows.Forms.CheckBox checkError;
		private System.Windows.Forms.CheckBox checkType;
		private System.Windows.Forms.ColumnHeader columnHeaderTime;
		private System.Windows.Forms.ColumnHeader columnHeaderType;
		private System.Windows.Forms.ColumnHeader columnHeaderFacility;
		private System.Windows.Forms.ColumnHeader columnHeaderLevel;
		private System.Windows.Forms.ColumnHeader columnHeaderText;
		private System.Windows.Forms.CheckBox checkAuto;
		private System.Windows.Forms.Timer autoTimer;
		private System.Windows.Forms.Button buttonNextError;
		private System.Windows.Forms.Button buttonPrevError;
		private System.Windows.Forms.Button buttonShowInExplorer;
		CultureManager cultureManager;
		private System.Windows.Forms.Button buttonSave;
		private System.Windows.Forms.SaveFileDialog saveFileDialog;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing) {
			if(disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			components = new System.ComponentModel.Container();
			ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EventLogControl));
			this.panelClient = new System.Windows.Forms.Panel();
			this.panelLog = new System.Windows.Forms.Panel();
			this.buttonSave = new System.Windows.Forms.Button();
			this.buttonNextError = new System.Windows.Forms.Button();
			this.buttonPrevError = new System.Windows.Forms.Button();
			this.checkAuto = new System.Windows.Forms.CheckBox();
			this.buttonFilter = new System.Windows.Forms.Button();
			this.listView = new IGSS.ListViewNoFlicker();
			this.columnHeaderTime = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderType = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderFacility = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderLevel = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderText = new System.Windows.Forms.ColumnHeader();
			this.buttonEnd = new System.Windows.Forms.Button();
			this.buttonFind = new System.Windows.Forms.Button();
			this.textFind = new System.Windows.Forms.TextBox();
			this.buttonRefresh = new System.Windows.Forms.Button();
			this.panelFilter = new System.Windows.Forms.Panel();
			this.groupDisplayFormat = new System.Windows.Forms.GroupBox();
			this.checkUTC = new System.Windows.Forms.CheckBox();
			this.groupType = new System.Windows.Forms.GroupBox();
			this.checkType = new System.Windows.Forms.CheckBox();
			this.checkError = new System.Windows.Forms.CheckBox();
			this.checkWarning = new System.Windows.Forms.CheckBox();
			this.checkSuccess = new System.Windows.Forms.CheckBox();
			this.checkInformation = new System.Windows.Forms.CheckBox();
			this.groupFacility = new System.Windows.Forms.GroupBox();
			this.checkFacility = new System.Windows.Forms.CheckBox();
			this.listFacility = new System.Windows.Forms.CheckedListBox();
			this.buttonCheck = new System.Windows.Forms.Button();
			this.buttonUncheck = new System.Windows.Forms.Button();
			this.groupLevel = new System.Windows.Forms.GroupBox();
			this.checkLevel = new System.Windows.Forms.CheckBox();
			this.labelMin = new System.Windows.Forms.Label();
			this.numMin = new System.Windows.Forms.NumericUpDown();
			this.labelMax = new System.Windows.Forms.Label();
			this.numMax = new System.Windows.Forms.NumericUpDown();
			this.groupTime = new System.Windows.Forms.GroupBox();
			this.checkFilterTime = new System.Windows.Forms.CheckBox();
			this.labelLow = new System.Windows.Forms.Label();
			this.dateLow = new System.Windows.Forms.DateTimePicker();
			this.labelHigh = new System.Windows.Forms.Label();
			this.dateHigh = new System.Windows.Forms.DateTimePicker();
			this.groupFilterText = new System.Windows.Forms.GroupBox();
			this.checkFilterText = new System.Windows.Forms.CheckBox();
			this.editFilterText = new System.Windows.Forms.TextBox();
			this.labelWildcards = new System.Windows.Forms.Label();
			this.groupEventSource = new System.Windows.Forms.GroupBox();
			this.buttonShowInExplorer = new System.Windows.Forms.Button();
			this.radioActive = new System.Windows.Forms.RadioButton();
			this.radioPrevious = new System.Windows.Forms.RadioButton();
			this.radioFile = new System.Windows.Forms.RadioButton();
			this.textFile = new System.Windows.Forms.TextBox();
			this.buttonBrowse = new System.Windows.Forms.Button();
			this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.autoTimer = new System.Windows.Forms.Timer(this.components);
			this.cultureManager = new IGSS.CultureManager(this.components);
			this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.panelClient.SuspendLayout();
			this.panelLog.SuspendLayout();
			this.panelFilter.SuspendLayout();
			this.groupDisplayFormat.SuspendLayout();
			this.groupType.SuspendLayout();
			this.groupFacility.SuspendLayout();
			this.groupLevel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numMin)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numMax)).BeginInit();
			this.groupTime.SuspendLayout();
			this.groupFilterText.SuspendLayout();
			this.groupEventSource.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelClient
			// 
			this.panelClient.Controls.Add(this.panelLog);
			this.panelClient.Controls.Add(this.panelFilter);
			resources.ApplyResources(this.panelClient, "panelClient");
			this.panelClient.Name = "panelClient";
			// 
			// panelLog
			// 
			this.panelLog.Controls.Add(this.buttonSave);
			this.panelLog.Controls.Add(this.buttonNextError);
			this.panelLog.Controls.Add(this.buttonPrevError);
			this.panelLog.Controls.Add(this.checkAuto);
			this.panelLog.Controls.Add(this.buttonFilter);
			this.panelLog.Controls.Add(this.listView);
			this.panelLog.Controls.Add(this.buttonEnd);
			this.panelLog.Controls.Add(this.buttonFind);
			this.panelLog.Controls.Add(this.textFind);
			this.panelLog.Controls.Add(this.buttonRefresh);
			resources.ApplyResources(this.panelLog, "panelLog");
			this.panelLog.Name = "panelLog";
			// 
			// buttonSave
			// 
			resources.ApplyResources(this.buttonSave, "buttonSave");
			this.buttonSave.Name = "buttonSave";
			this.buttonSave.UseVisualStyleBackColor = true;
			this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
			// 
			// buttonNextError
			// 
			resources.ApplyResources(this.buttonNextError, "buttonNextError");
			this.buttonNextError.Name = "buttonNextError";
			this.buttonNextError.UseVisualStyleBackColor = true;
			this.buttonNextError.Click += new System.EventHandler(this.buttonNextError_Click);
			// 
			// buttonPrevError
			// 
			resources.ApplyResources(this.buttonPrevError, "buttonPrevError");
			this.buttonPrevError.Name = "buttonPrevError";
			this.buttonPrevError.UseVisualStyleBackColor = true;
			this.buttonPrevError.Click += new System.EventHandler(this.buttonPrevError_Click);
			// 
			// checkAuto
			// 
			resources.ApplyResources(this.checkAuto, "checkAuto");
			this.checkAuto.Name = "checkAuto";
			this.checkAuto.UseVisualStyleBackColor = true;
			this.checkAuto.CheckedChanged += new System.EventHandler(this.checkAuto_CheckedChanged);
			// 
			// buttonFilter
			// 
			resources.ApplyResources(this.buttonFilter, "buttonFilter");
			this.buttonFilter.Name = "buttonFilter";
			this.buttonFilter.UseVisualStyleBackColor = true;
			this.buttonFilter.Click += new System.EventHandler(this.buttonFilter_Click);
			// 
			// listView
			// 
			resources.ApplyResources(this.listView, "listView");
			this.listView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderTime,
            this.columnHeaderType,
            this.columnHeaderFacility,
            this.columnHeaderLevel,
            this.columnHeaderText});
			this.listView.FullRowSelect = true;
			this.listView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.listView.HideSelection = false;
			this.listView.Name = "listView";
			this.listView.UseCompatibleStateImageBehavior = false;
			this.listView.View = System.Windows.Forms.View.Details;
			this.listView.VirtualMode = true;
			this.listView.RetrieveVirtualItem += new System.Windows.Forms.RetrieveVirtualItemEventHandler(this.listView_RetrieveVirtualItem);
			this.listView.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.listView_KeyPress);
			this.listView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listView_KeyDown);
			// 
			// columnHeaderTime
			// 
			resources.ApplyResources(this.columnHeaderTime, "columnHeaderTime");
			// 
			// columnHeaderType
			// 
			resources.ApplyResources(this.columnHeaderType, "columnHeaderType");
			// 
			// columnHeaderFacility
			// 
			resources.ApplyResources(this.columnHeaderFacility, "columnHeaderFacility");
			// 
			// columnHeaderLevel
			// 
			resources.ApplyResources(this.columnHeaderLevel, "columnHeaderLevel");
			// 
			// columnHeaderText
			// 
			resources.ApplyResources(this.columnHeaderText, "columnHeaderText");
			// 
			// buttonEnd
			// 
			resources.ApplyResources(this.buttonEnd, "buttonEnd");
			this.buttonEnd.Name = "buttonEnd";
			this.buttonEnd.UseVisualStyleBackColor = true;
			this.buttonEnd.Click += new System.EventHandler(this.buttonEnd_Click);
			// 
			// buttonFind
			// 
			resources.ApplyResources(this.buttonFind, "buttonFind");
			this.buttonFind.Name = "buttonFind";
			this.buttonFind.UseVisualStyleBackColor = true;
			this.buttonFind.Click += new System.EventHandler(this.buttonFind_Click);
			// 
			// textFind
			// 
			resources.ApplyResources(this.textFind, "textFind");
			this.textFind.Name = "textFind";
			this.textFind.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textFind_KeyPress);
			// 
			// buttonRefresh
			// 
			resources.ApplyResources(this.buttonRefresh, "buttonRefresh");
			this.buttonRefresh.Name = "buttonRefresh";
			this.buttonRefresh.UseVisualStyleBackColor = true;
			this.buttonRefresh.Click += new System.EventHandler(this.buttonRefresh_Click);
			// 
			// panelFilter
			// 
			resources.ApplyResources(this.panelFilter, "panelFilter");
			this.panelFilter.Controls.Add(this.groupDisplayFormat);
			this.panelFilter.Controls.Add(this.groupType);
			this.panelFilter.Controls.Add(this.groupFacility);
			this.panelFilter.Controls.Add(this.groupLevel);
			this.panelFilter.Controls.Add(this.groupTime);
			this.panelFilter.Controls.Add(this.groupFilterText);
			this.panelFilter.Controls.Add(this.groupEventSource);
			this.panelFilter.Name = "panelFilter";
			// 
			// groupDisplayFormat
			// 
			this.groupDisplayFormat.Controls.Add(this.checkUTC);
			resources.ApplyResources(this.groupDisplayFormat, "groupDisplayFormat");
			this.groupDisplayFormat.Name = "groupDisplayFormat";
			this.groupDisplayFormat.TabStop = false;
			// 
			// checkUTC
			// 
			resources.ApplyResources(this.checkUTC, "checkUTC");
			this.checkUTC.Name = "checkUTC";
			this.checkUTC.UseVisualStyleBackColor = true;
			this.checkUTC.CheckedChanged += new System.EventHandler(this.checkUTC_CheckedChanged);
			// 
			// groupType
			// 
			this.groupType.Controls.Add(this.checkType);
			this.groupType.Controls.Add(this.checkError);
			this.groupType.Controls.Add(this.checkWarning);
			this.groupType.Controls.Add(this.checkSuccess);
			this.groupType.Controls.Add(this.checkInformation);
			resources.ApplyResources(this.groupType, "groupType");
			this.groupType.Name = "groupType";
			this.groupType.TabStop = false;
			// 
			// checkType
			// 
			resources.ApplyResources(this.checkType, "checkType");
			this.checkType.Name = "checkType";
			this.checkType.UseVisualStyleBackColor = true;
			this.checkType.CheckedChanged += new System.EventHandler(this.checkType_CheckedChanged);
			// 
			// checkError
			// 
			resources.ApplyResources(this.checkError, "checkError");
			this.checkError.Name = "checkError";
			this.checkError.UseVisualStyleBackColor = true;
			this.checkError.CheckedChanged += new System.EventHandler(this.checkError_CheckedChanged);
			// 
			// checkWarning
			// 
			resources.ApplyResources(this.checkWarning, "checkWarning");
			this.checkWarning.Name = "checkWarning";
			this.checkWarning.UseVisualStyleBackColor = true;
			this.checkWarning.CheckedChanged += new System.EventHandler(this.checkWarning_CheckedChanged);
			// 
			// checkSuccess
			// 
			resources.ApplyResources(this.checkSuccess, "checkSuccess");
			this.checkSuccess.Name = "checkSuccess";
			this.checkSuccess.UseVisualStyleBackColor = true;
			this.checkSuccess.CheckedChanged += new System.EventHandler(this.checkSuccess_CheckedChanged);
			// 
			// checkInformation
			// 
			resources.ApplyResources(this.checkInformation, "checkInformation");
			this.checkInformation.Name = "checkInformation";
			this.checkInformation.UseVisualStyleBackColor = true;
			this.checkInformation.CheckedChanged += new System.EventHandler(this.checkInformation_CheckedChanged);
			// 
			// groupFacility
			// 
			this.groupFacility.Controls.Add(this.checkFacility);
			this.groupFacility.Controls.Add(this.listFacility);
			this.groupFacility.Controls.Add(this.buttonCheck);
			this.groupFacility.Controls.Add(this.buttonUncheck);
			resources.ApplyResources(this.groupFacility, "groupFacility");
			this.groupFacility.Name = "groupFacility";
			this.groupFacility.TabStop = false;
			// 
			// checkFacility
			// 
			resources.ApplyResources(this.checkFacility, "checkFacility");
			this.checkFacility.Name = "checkFacility";
			this.checkFacility.UseVisualStyleBackColor = true;
			this.checkFacility.CheckedChanged += new System.EventHandler(this.checkFacility_CheckedChanged);
			// 
			// listFacility
			// 
			this.listFacility.FormattingEnabled = true;
			resources.ApplyResources(this.listFacility, "listFacility");
			this.listFacility.Name = "listFacility";
			this.listFacility.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.listFacility_ItemCheck);
			// 
			// buttonCheck
			// 
			resources.ApplyResources(this.buttonCheck, "buttonCheck");
			this.buttonCheck.Name = "buttonCheck";
			this.buttonCheck.UseVisualStyleBackColor = true;
			this.buttonCheck.Click += new System.EventHandler(this.buttonCheck_Click);
			// 
			// buttonUncheck
			// 
			resources.ApplyResources(this.buttonUncheck, "buttonUncheck");
			this.buttonUncheck.Name = "buttonUncheck";
			this.buttonUncheck.UseVisualStyleBackColor = true;
			this.buttonUncheck.Click += new System.EventHandler(this.buttonUncheck_Click);
			// 
			// groupLevel
			// 
			this.groupLevel.Controls.Add(this.checkLevel);
			this.groupLevel.Controls.Add(this.labelMin);
			this.groupLevel.Controls.Add(this.numMin);
			this.groupLevel.Controls.Add(this.labelMax);
			this.groupLevel.Controls.Add(this.numMax);
			resources.ApplyResources(this.groupLevel, "groupLevel");
			this.groupLevel.Name = "groupLevel";
			this.groupLevel.TabStop = false;
			// 
			// checkLevel
			// 
			resources.ApplyResources(this.checkLevel, "checkLevel");
			this.checkLevel.Name = "checkLevel";
			this.checkLevel.UseVisualStyleBackColor = true;
			this.checkLevel.CheckedChanged += new System.EventHandler(this.checkLevel_CheckedChanged);
			// 
			// labelMin
			// 
			resources.ApplyResources(this.labelMin, "labelMin");
			this.labelMin.Name = "labelMin";
			// 
			// numMin
			// 
			resources.ApplyResources(this.numMin, "numMin");
			this.numMin.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
			this.numMin.Name = "numMin";
			this.numMin.ValueChanged += new System.EventHandler(this.numMin_ValueChanged);
			// 
			// labelMax
			// 
			resources.ApplyResources(this.labelMax, "labelMax");
			this.labelMax.Name = "labelMax";
			// 
			// numMax
			// 
			resources.ApplyResources(this.numMax, "numMax");
			this.numMax.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
			this.numMax.Name = "numMax";
			this.numMax.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.numMax.ValueChanged += new System.EventHandler(this.numMax_ValueChanged);
			// 
			// groupTime
			// 
			this.groupTime.Controls.Add(this.checkFilterTime);
			this.groupTime.Controls.Add(this.labelLow);
			this.groupTime.Controls.Add(this.dateLow);
			this.groupTime.Controls.Add(this.labelHigh);
			this.groupTime.Controls.Add(this.dateHigh);
			resources.ApplyResources(this.groupTime, "groupTime");
			this.groupTime.Name = "groupTime";
			this.groupTime.TabStop = false;
			// 
			// checkFilterTime
			// 
			resources.ApplyResources(this.checkFilterTime, "checkFilterTime");
			this.checkFilterTime.Name = "checkFilterTime";
			this.checkFilterTime.UseVisualStyleBackColor = true;
			this.checkFilterTime.CheckedChanged += new System.EventHandler(this.checkFilterTime_CheckedChanged);
			// 
			// labelLow
			// 
			resources.ApplyResources(this.labelLow, "labelLow");
			this.labelLow.Name = "labelLow";
			// 
			// dateLow
			// 
			resources.ApplyResources(this.dateLow, "dateLow");
			this.dateLow.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dateLow.Name = "dateLow";
			this.dateLow.ValueChanged += new System.EventHandler(this.dateLow_ValueChanged);
			// 
			// labelHigh
			// 
			resources.ApplyResources(this.labelHigh, "labelHigh");
			this.labelHigh.Name = "labelHigh";
			// 
			// dateHigh
			// 
			resources.ApplyResources(this.dateHigh, "dateHigh");
			this.dateHigh.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dateHigh.Name = "dateHigh";
			this.dateHigh.ValueChanged += new System.EventHandler(this.dateHigh_ValueChanged);
			// 
			// groupFilterText
			// 
			this.groupFilterText.Controls.Add(this.checkFilterText);
			this.groupFilterText.Controls.Add(this.editFilterText);
			this.groupFilterText.Controls.Add(this.labelWildcards);
			resources.ApplyResources(this.groupFilterText, "groupFilterText");
			this.groupFilterText.Name = "groupFilterText";
			this.groupFilterText.TabStop = false;
			// 
			// checkFilterText
			// 
			resources.ApplyResources(this.checkFilterText, "checkFilterText");
			this.checkFilterText.Name = "checkFilterText";
			this.checkFilterText.UseVisualStyleBackColor = true;
			this.checkFilterText.CheckedChanged += new System.EventHandler(this.checkFilterText_CheckedChanged);
			// 
			// editFilterText
			// 
			resources.ApplyResources(this.editFilterText, "editFilterText");
			this.editFilterText.Name = "editFilterText";
			this.editFilterText.TextChanged += new System.EventHandler(this.editFilterText_TextChanged);
			// 
			// labelWildcards
			// 
			resources.ApplyResources(this.labelWildcards, "labelWildcards");
			this.labelWildcards.Name = "labelWildcards";
			// 
			// groupEventSource
			// 
			this.groupEventSource.Controls.Add(this.buttonShowInExplorer);
			this.groupEventSource.Controls.Add(this.radioActive);
			this.groupEventSource.Controls.Add(this.radioPrevious);
			this.groupEventSource.Controls.Add(this.radioFile);
			this.groupEventSource.Controls.Add(this.textFile);
			this.groupEventSource.Controls.Add(this.buttonBrowse);
			resources.ApplyResources(this.groupEventSource, "groupEventSource");
			this.groupEventSource.Name = "groupEventSource";
			this.groupEventSource.TabStop = false;
			// 
			// buttonShowInExplorer
			// 
			resources.ApplyResources(this.buttonShowInExplorer, "buttonShowInExplorer");
			this.buttonShowInExplorer.Name = "buttonShowInExplorer";
			this.buttonShowInExplorer.UseVisualStyleBackColor = true;
			this.buttonShowInExplorer.Click += new System.EventHandler(this.buttonShowInExplorer_Click);
			// 
			// radioActive
			// 
			resources.ApplyResources(this.radioActive, "radioActive");
			this.radioActive.Name = "radioActive";
			this.radioActive.TabStop = true;
			this.radioActive.UseVisualStyleBackColor = true;
			this.radioActive.CheckedChanged += new System.EventHandler(this.radioActive_CheckedChanged);
			// 
			// radioPrevious
			// 
			resources.ApplyResources(this.radioPrevious, "radioPrevious");
			this.radioPrevious.Name = "radioPrevious";
			this.radioPrevious.TabStop = true;
			this.radioPrevious.UseVisualStyleBackColor = true;
			this.radioPrevious.CheckedChanged += new System.EventHandler(this.radioPrevious_CheckedChanged);
			// 
			// radioFile
			// 
			resources.ApplyResources(this.radioFile, "radioFile");
			this.radioFile.Name = "radioFile";
			this.radioFile.TabStop = true;
			this.radioFile.UseVisualStyleBackColor = true;
			this.radioFile.CheckedChanged += new System.EventHandler(this.radioFile_CheckedChanged);
			// 
			// textFile
			// 
			resources.ApplyResources(this.textFile, "textFile");
			this.textFile.Name = "textFile";
			this.textFile.TextChanged += new System.EventHandler(this.textFile_TextChanged);
			// 
			// buttonBrowse
			// 
			resources.ApplyResources(this.buttonBrowse, "buttonBrowse");
			this.buttonBrowse.Name = "buttonBrowse";
			this.buttonBrowse.UseVisualStyleBackColor = true;
			this.buttonBrowse.Click += new System.EventHandler(this.buttonBrowse_Click);
			// 
			// openFileDialog
			// 
			this.openFileDialog.DefaultExt = "log";
			resources.ApplyResources(this.openFileDialog, "openFileDialog");
			this.openFileDialog.ShowReadOnly = true;
			// 
			// autoTimer
			// 
			this.autoTimer.Interval = 1000;
			this.autoTimer.Tick += new System.EventHandler(this.autoTimer_Tick);
			// 
			// cultureManager
			// 
			this.cultureManager.ManagedControl = this;
			this.cultureManager.UICultureChanged += new IGSS.CultureManager.CultureChangedHandler(this.cultureManager_UICultureChanged);
			// 
			// saveFileDialog
			// 
			this.saveFileDialog.DefaultExt = "csv";
			resources.ApplyResources(this.saveFileDialog, "saveFileDialog");
			// 
			// EventLogControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.panelClient);
			this.Name = "EventLogControl";
			this.panelClient.ResumeLayout(false);
			this.panelLog.ResumeLayout(false);
			this.panelLog.PerformLayout();
			this.panelFilter.ResumeLayout(false);
			this.groupDisplayFormat.ResumeLayout(false);
			this.groupDisplayFormat.PerformLayout();
			this.groupType.ResumeLayout(false);
			this.groupType.PerformLayout();
			this.groupFacility.ResumeLayout(false);
			this.groupFacility.PerformLayout();
			this.groupLevel.ResumeLayout(false);
			this.groupLevel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numMin)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numMax)).EndInit();
			this.groupTime.ResumeLayout(false);
			this.groupTime.PerformLayout();
			this.groupFilterText.ResumeLayout(false);
			this.groupFilterText.PerformLayout();
			this.groupEventSource.ResumeLayout(false);
			this.groupEventSource.PerformLayout();
			this.ResumeLayout(false);

		}
	}
}
