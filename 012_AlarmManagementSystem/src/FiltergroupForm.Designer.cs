namespace AlarmManagementSystem
{
    partial class FiltergroupForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FiltergroupForm));
            this.label1 = new System.Windows.Forms.Label();
            this.cBGroups = new System.Windows.Forms.ComboBox();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.lBFilters = new System.Windows.Forms.ListBox();
            this.lBSelectedFilters = new System.Windows.Forms.ListBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.buttonAddFilter = new System.Windows.Forms.Button();
            this.buttonRemoveFilter = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.tBGroupName = new System.Windows.Forms.TextBox();
            this.buttonAddGroup = new System.Windows.Forms.Button();
            this.labelSelectedFilter = new System.Windows.Forms.Label();
            this.tBConditions = new System.Windows.Forms.TextBox();
            this.gBGroup = new System.Windows.Forms.GroupBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rBAnd = new System.Windows.Forms.RadioButton();
            this.rBOr = new System.Windows.Forms.RadioButton();
            this.checkActiveFalse = new System.Windows.Forms.CheckBox();
            this.gBGroup.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // cBGroups
            // 
            this.cBGroups.FormattingEnabled = true;
            resources.ApplyResources(this.cBGroups, "cBGroups");
            this.cBGroups.Name = "cBGroups";
            this.cBGroups.Sorted = true;
            this.cBGroups.SelectedIndexChanged += new System.EventHandler(this.cBGroups_SelectedIndexChanged);
            this.cBGroups.KeyUp += new System.Windows.Forms.KeyEventHandler(this.cBGroups_KeyUp);
            this.cBGroups.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cBGroups_KeyDown);
            // 
            // buttonDelete
            // 
            resources.ApplyResources(this.buttonDelete, "buttonDelete");
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.UseVisualStyleBackColor = true;
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // lBFilters
            // 
            this.lBFilters.FormattingEnabled = true;
            resources.ApplyResources(this.lBFilters, "lBFilters");
            this.lBFilters.Name = "lBFilters";
            this.lBFilters.Sorted = true;
            this.lBFilters.SelectedIndexChanged += new System.EventHandler(this.lBFilters_SelectedIndexChanged);
            this.lBFilters.DoubleClick += new System.EventHandler(this.buttonAddFilter_Click);
            // 
            // lBSelectedFilters
            // 
            this.lBSelectedFilters.FormattingEnabled = true;
            resources.ApplyResources(this.lBSelectedFilters, "lBSelectedFilters");
            this.lBSelectedFilters.Name = "lBSelectedFilters";
            this.lBSelectedFilters.Sorted = true;
            this.lBSelectedFilters.SelectedIndexChanged += new System.EventHandler(this.lBSelectedFilters_SelectedIndexChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // buttonAddFilter
            // 
            resources.ApplyResources(this.buttonAddFilter, "buttonAddFilter");
            this.buttonAddFilter.Name = "buttonAddFilter";
            this.buttonAddFilter.UseVisualStyleBackColor = true;
            this.buttonAddFilter.Click += new System.EventHandler(this.buttonAddFilter_Click);
            // 
            // buttonRemoveFilter
            // 
            resources.ApplyResources(this.buttonRemoveFilter, "buttonRemoveFilter");
            this.buttonRemoveFilter.Name = "buttonRemoveFilter";
            this.buttonRemoveFilter.UseVisualStyleBackColor = true;
            this.buttonRemoveFilter.Click += new System.EventHandler(this.buttonRemoveFilter_Click);
            // 
            // buttonClose
            // 
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.buttonClose, "buttonClose");
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // tBGroupName
            // 
            resources.ApplyResources(this.tBGroupName, "tBGroupName");
            this.tBGroupName.Name = "tBGroupName";
            this.tBGroupName.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tBGroupName_KeyUp);
            // 
            // buttonAddGroup
            // 
            resources.ApplyResources(this.buttonAddGroup, "buttonAddGroup");
            this.buttonAddGroup.Name = "buttonAddGroup";
            this.buttonAddGroup.UseVisualStyleBackColor = true;
            this.buttonAddGroup.Click += new System.EventHandler(this.buttonAddGroup_Click);
            // 
            // labelSelectedFilter
            // 
            resources.ApplyResources(this.labelSelectedFilter, "labelSelectedFilter");
            this.labelSelectedFilter.Name = "labelSelectedFilter";
            // 
            // tBConditions
            // 
            this.tBConditions.BackColor = System.Drawing.Color.WhiteSmoke;
            resources.ApplyResources(this.tBConditions, "tBConditions");
            this.tBConditions.Name = "tBConditions";
            this.tBConditions.ReadOnly = true;
            // 
            // gBGroup
            // 
            this.gBGroup.Controls.Add(this.groupBox1);
            this.gBGroup.Controls.Add(this.buttonAddGroup);
            this.gBGroup.Controls.Add(this.tBGroupName);
            this.gBGroup.Controls.Add(this.label4);
            this.gBGroup.Controls.Add(this.buttonRemoveFilter);
            this.gBGroup.Controls.Add(this.buttonAddFilter);
            this.gBGroup.Controls.Add(this.label3);
            this.gBGroup.Controls.Add(this.label2);
            this.gBGroup.Controls.Add(this.lBSelectedFilters);
            this.gBGroup.Controls.Add(this.lBFilters);
            resources.ApplyResources(this.gBGroup, "gBGroup");
            this.gBGroup.Name = "gBGroup";
            this.gBGroup.TabStop = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rBAnd);
            this.groupBox1.Controls.Add(this.rBOr);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // rBAnd
            // 
            resources.ApplyResources(this.rBAnd, "rBAnd");
            this.rBAnd.Checked = true;
            this.rBAnd.Name = "rBAnd";
            this.rBAnd.TabStop = true;
            this.rBAnd.UseVisualStyleBackColor = true;
            this.rBAnd.CheckedChanged += new System.EventHandler(this.rBAnd_CheckedChanged);
            // 
            // rBOr
            // 
            resources.ApplyResources(this.rBOr, "rBOr");
            this.rBOr.Name = "rBOr";
            this.rBOr.UseVisualStyleBackColor = true;
            // 
            // checkActiveFalse
            // 
            resources.ApplyResources(this.checkActiveFalse, "checkActiveFalse");
            this.checkActiveFalse.Name = "checkActiveFalse";
            this.checkActiveFalse.UseVisualStyleBackColor = true;
            this.checkActiveFalse.CheckedChanged += new System.EventHandler(this.checkActiveFalse_CheckedChanged);
            // 
            // FiltergroupForm
            // 
            this.AcceptButton = this.buttonClose;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Controls.Add(this.tBConditions);
            this.Controls.Add(this.checkActiveFalse);
            this.Controls.Add(this.gBGroup);
            this.Controls.Add(this.labelSelectedFilter);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.buttonDelete);
            this.Controls.Add(this.cBGroups);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FiltergroupForm";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Load += new System.EventHandler(this.FiltergroupForm_Load);
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.FiltergroupForm_HelpButtonClicked);
            this.Shown += new System.EventHandler(this.FiltergroupForm_Shown);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.FiltergroupForm_HelpRequested);
            this.gBGroup.ResumeLayout(false);
            this.gBGroup.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cBGroups;
        private System.Windows.Forms.Button buttonDelete;
        private System.Windows.Forms.ListBox lBFilters;
        private System.Windows.Forms.ListBox lBSelectedFilters;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button buttonAddFilter;
        private System.Windows.Forms.Button buttonRemoveFilter;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox tBGroupName;
        private System.Windows.Forms.Button buttonAddGroup;
        private System.Windows.Forms.Label labelSelectedFilter;
        private System.Windows.Forms.TextBox tBConditions;
        private System.Windows.Forms.GroupBox gBGroup;
        private System.Windows.Forms.CheckBox checkActiveFalse;
        private System.Windows.Forms.RadioButton rBAnd;
        private System.Windows.Forms.RadioButton rBOr;
        private System.Windows.Forms.GroupBox groupBox1;
    }
}
