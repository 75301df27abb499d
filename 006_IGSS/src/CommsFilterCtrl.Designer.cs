namespace IGSS
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    partial class CommsFilterCtrl
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CommsFilterCtrl));
            this.grpDisplayFormat = new System.Windows.Forms.GroupBox();
            this.checkLimitToFilter = new System.Windows.Forms.CheckBox();
            this.comboShowAs = new System.Windows.Forms.ComboBox();
            this.labelShowAs = new System.Windows.Forms.Label();
            this.checkUTC = new System.Windows.Forms.CheckBox();
            this.grpTime = new System.Windows.Forms.GroupBox();
            this.buttonClear = new System.Windows.Forms.Button();
            this.numericData = new System.Windows.Forms.NumericUpDown();
            this.checkData = new System.Windows.Forms.CheckBox();
            this.comboCategory = new System.Windows.Forms.ComboBox();
            this.numericCount = new System.Windows.Forms.NumericUpDown();
            this.checkCount = new System.Windows.Forms.CheckBox();
            this.numericOffset = new System.Windows.Forms.NumericUpDown();
            this.checkOffset = new System.Windows.Forms.CheckBox();
            this.numericGroup = new System.Windows.Forms.NumericUpDown();
            this.checkGroup = new System.Windows.Forms.CheckBox();
            this.numericNode = new System.Windows.Forms.NumericUpDown();
            this.checkNode = new System.Windows.Forms.CheckBox();
            this.comboDriver = new System.Windows.Forms.ComboBox();
            this.checkDriver = new System.Windows.Forms.CheckBox();
            this.checkCategory = new System.Windows.Forms.CheckBox();
            this.buttonRemove = new System.Windows.Forms.Button();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.listFilters = new System.Windows.Forms.CheckedListBox();
            this.grpFilter = new System.Windows.Forms.GroupBox();
            this.checkEnableFilter = new System.Windows.Forms.CheckBox();
            this.cultureManager = new CultureManager(this.components);
            this.grpDisplayFormat.SuspendLayout();
            this.grpTime.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericOffset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericNode)).BeginInit();
            this.grpFilter.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpDisplayFormat
            // 
            this.grpDisplayFormat.Controls.Add(this.checkLimitToFilter);
            this.grpDisplayFormat.Controls.Add(this.comboShowAs);
            this.grpDisplayFormat.Controls.Add(this.labelShowAs);
            this.grpDisplayFormat.Controls.Add(this.checkUTC);
            resources.ApplyResources(this.grpDisplayFormat, "grpDisplayFormat");
            this.grpDisplayFormat.Name = "grpDisplayFormat";
            this.grpDisplayFormat.TabStop = false;
            // 
            // checkLimitToFilter
            // 
            resources.ApplyResources(this.checkLimitToFilter, "checkLimitToFilter");
            this.checkLimitToFilter.Name = "checkLimitToFilter";
            this.checkLimitToFilter.UseVisualStyleBackColor = true;
            this.checkLimitToFilter.CheckedChanged += new System.EventHandler(this.checkLimitToFilter_CheckedChanged);
            // 
            // comboShowAs
            // 
            this.comboShowAs.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboShowAs.FormattingEnabled = true;
            resources.ApplyResources(this.comboShowAs, "comboShowAs");
            this.comboShowAs.Name = "comboShowAs";
            this.comboShowAs.SelectedIndexChanged += new System.EventHandler(this.comboShowAs_SelectedIndexChanged);
            // 
            // labelShowAs
            // 
            resources.ApplyResources(this.labelShowAs, "labelShowAs");
            this.labelShowAs.Name = "labelShowAs";
            // 
            // checkUTC
            // 
            resources.ApplyResources(this.checkUTC, "checkUTC");
            this.checkUTC.Name = "checkUTC";
            this.checkUTC.UseVisualStyleBackColor = true;
            this.checkUTC.CheckedChanged += new System.EventHandler(this.checkUTC_CheckedChanged);
            // 
            // grpTime
            // 
            this.grpTime.Controls.Add(this.buttonClear);
            this.grpTime.Controls.Add(this.numericData);
            this.grpTime.Controls.Add(this.checkData);
            this.grpTime.Controls.Add(this.comboCategory);
            this.grpTime.Controls.Add(this.numericCount);
            this.grpTime.Controls.Add(this.checkCount);
            this.grpTime.Controls.Add(this.numericOffset);
            this.grpTime.Controls.Add(this.checkOffset);
            this.grpTime.Controls.Add(this.numericGroup);
            this.grpTime.Controls.Add(this.checkGroup);
            this.grpTime.Controls.Add(this.numericNode);
            this.grpTime.Controls.Add(this.checkNode);
            this.grpTime.Controls.Add(this.comboDriver);
            this.grpTime.Controls.Add(this.checkDriver);
            this.grpTime.Controls.Add(this.checkCategory);
            this.grpTime.Controls.Add(this.buttonRemove);
            this.grpTime.Controls.Add(this.buttonAdd);
            this.grpTime.Controls.Add(this.listFilters);
            resources.ApplyResources(this.grpTime, "grpTime");
            this.grpTime.Name = "grpTime";
            this.grpTime.TabStop = false;
            // 
            // buttonClear
            // 
            resources.ApplyResources(this.buttonClear, "buttonClear");
            this.buttonClear.Name = "buttonClear";
            this.buttonClear.UseVisualStyleBackColor = true;
            this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
            // 
            // numericData
            // 
            resources.ApplyResources(this.numericData, "numericData");
            this.numericData.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numericData.Name = "numericData";
            this.numericData.ValueChanged += new System.EventHandler(this.numericData_ValueChanged);
            // 
            // checkData
            // 
            resources.ApplyResources(this.checkData, "checkData");
            this.checkData.Name = "checkData";
            this.checkData.UseVisualStyleBackColor = true;
            this.checkData.CheckedChanged += new System.EventHandler(this.checkData_CheckedChanged);
            // 
            // comboCategory
            // 
            this.comboCategory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboCategory.FormattingEnabled = true;
            resources.ApplyResources(this.comboCategory, "comboCategory");
            this.comboCategory.Name = "comboCategory";
            this.comboCategory.SelectedIndexChanged += new System.EventHandler(this.comboCategory_SelectedIndexChanged);
            // 
            // numericCount
            // 
            resources.ApplyResources(this.numericCount, "numericCount");
            this.numericCount.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            0});
            this.numericCount.Name = "numericCount";
            this.numericCount.ValueChanged += new System.EventHandler(this.numericCount_ValueChanged);
            // 
            // checkCount
            // 
            resources.ApplyResources(this.checkCount, "checkCount");
            this.checkCount.Name = "checkCount";
            this.checkCount.UseVisualStyleBackColor = true;
            this.checkCount.CheckedChanged += new System.EventHandler(this.checkCount_CheckedChanged);
            // 
            // numericOffset
            // 
            resources.ApplyResources(this.numericOffset, "numericOffset");
            this.numericOffset.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            0});
            this.numericOffset.Name = "numericOffset";
            this.numericOffset.ValueChanged += new System.EventHandler(this.numericOffset_ValueChanged);
            // 
            // checkOffset
            // 
            resources.ApplyResources(this.checkOffset, "checkOffset");
            this.checkOffset.Name = "checkOffset";
            this.checkOffset.UseVisualStyleBackColor = true;
            this.checkOffset.CheckedChanged += new System.EventHandler(this.checkOffset_CheckedChanged);
            // 
            // numericGroup
            // 
            resources.ApplyResources(this.numericGroup, "numericGroup");
            this.numericGroup.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            0});
            this.numericGroup.Name = "numericGroup";
            this.numericGroup.ValueChanged += new System.EventHandler(this.numericGroup_ValueChanged);
            // 
            // checkGroup
            // 
            resources.ApplyResources(this.checkGroup, "checkGroup");
            this.checkGroup.Name = "checkGroup";
            this.checkGroup.UseVisualStyleBackColor = true;
            this.checkGroup.CheckedChanged += new System.EventHandler(this.checkGroup_CheckedChanged);
            // 
            // numericNode
            // 
            resources.ApplyResources(this.numericNode, "numericNode");
            this.numericNode.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            0});
            this.numericNode.Name = "numericNode";
            this.numericNode.ValueChanged += new System.EventHandler(this.numericNode_ValueChanged);
            // 
            // checkNode
            // 
            resources.ApplyResources(this.checkNode, "checkNode");
            this.checkNode.Name = "checkNode";
            this.checkNode.UseVisualStyleBackColor = true;
            this.checkNode.CheckedChanged += new System.EventHandler(this.checkNode_CheckedChanged);
            // 
            // comboDriver
            // 
            this.comboDriver.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboDriver.FormattingEnabled = true;
            resources.ApplyResources(this.comboDriver, "comboDriver");
            this.comboDriver.Name = "comboDriver";
            this.comboDriver.SelectedIndexChanged += new System.EventHandler(this.comboDriver_SelectedIndexChanged);
            // 
            // checkDriver
            // 
            resources.ApplyResources(this.checkDriver, "checkDriver");
            this.checkDriver.Name = "checkDriver";
            this.checkDriver.UseVisualStyleBackColor = true;
            this.checkDriver.CheckedChanged += new System.EventHandler(this.checkDriver_CheckedChanged);
            // 
            // checkCategory
            // 
            resources.ApplyResources(this.checkCategory, "checkCategory");
            this.checkCategory.Name = "checkCategory";
            this.checkCategory.UseVisualStyleBackColor = true;
            this.checkCategory.CheckedChanged += new System.EventHandler(this.checkCategory_CheckedChanged);
            // 
            // buttonRemove
            // 
            resources.ApplyResources(this.buttonRemove, "buttonRemove");
            this.buttonRemove.Name = "buttonRemove";
            this.buttonRemove.UseVisualStyleBackColor = true;
            this.buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
            // 
            // buttonAdd
            // 
            resources.ApplyResources(this.buttonAdd, "buttonAdd");
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // listFilters
            // 
            resources.ApplyResources(this.listFilters, "listFilters");
            this.listFilters.Name = "listFilters";
            this.listFilters.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.listFilters_ItemCheck);
            this.listFilters.SelectedValueChanged += new System.EventHandler(this.listFilters_SelectedValueChanged);
            // 
            // grpFilter
            // 
            this.grpFilter.Controls.Add(this.checkEnableFilter);
            resources.ApplyResources(this.grpFilter, "grpFilter");
            this.grpFilter.Name = "grpFilter";
            this.grpFilter.TabStop = false;
            // 
            // checkEnableFilter
            // 
            resources.ApplyResources(this.checkEnableFilter, "checkEnableFilter");
            this.checkEnableFilter.Name = "checkEnableFilter";
            this.checkEnableFilter.UseVisualStyleBackColor = true;
            this.checkEnableFilter.CheckedChanged += new System.EventHandler(this.checkEnableFilter_CheckedChanged);
            // 
            // cultureManager
            // 
            this.cultureManager.ManagedControl = this;
            // 
            // CommsFilterCtrl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpDisplayFormat);
            this.Controls.Add(this.grpFilter);
            this.Controls.Add(this.grpTime);
            this.Name = "CommsFilterCtrl";
            this.grpDisplayFormat.ResumeLayout(false);
            this.grpDisplayFormat.PerformLayout();
            this.grpTime.ResumeLayout(false);
            this.grpTime.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericOffset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericNode)).EndInit();
            this.grpFilter.ResumeLayout(false);
            this.grpFilter.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private GroupBox grpDisplayFormat;
        private CheckBox checkUTC;
        private GroupBox grpTime;
        private CheckedListBox listFilters;
        private Button buttonRemove;
        private Button buttonAdd;
        private CheckBox checkCategory;
        private CheckBox checkNode;
        private ComboBox comboDriver;
        private CheckBox checkDriver;
        private NumericUpDown numericOffset;
        private CheckBox checkOffset;
        private NumericUpDown numericGroup;
        private CheckBox checkGroup;
        private NumericUpDown numericNode;
        private NumericUpDown numericCount;
        private CheckBox checkCount;
        private ComboBox comboCategory;
        private GroupBox grpFilter;
        private CheckBox checkEnableFilter;
        private NumericUpDown numericData;
        private CheckBox checkData;
        private Button buttonClear;
        private ComboBox comboShowAs;
        private Label labelShowAs;
        private CheckBox checkLimitToFilter;
        private CultureManager cultureManager;
    }
}
