namespace Maintenance
{
    partial class JobGrid
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(JobGrid));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dataGridView = new DevComponents.DotNetBar.Controls.DataGridViewX();
            this.ColumnID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnHasNote = new System.Windows.Forms.DataGridViewImageColumn();
            this.ColumnHasDesc = new System.Windows.Forms.DataGridViewImageColumn();
            this.ColumnJobName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnObjectName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnJobType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnStarted = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnActivated = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnAcknowledged = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnCompleted = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnProgress = new System.Windows.Forms.DataGridViewImageColumn();
            this.ColumnDueIn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnInterval = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnAreaName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnAlarmNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnAlarmText = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnObjectDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RecId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contextMenuJobGrid = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.acknowledgeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.completeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.restartToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.notesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.jobFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.newJobToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.jobTableBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.jobDataSet = new Maintenance.JobDataSet();
            this.cultureManager = new IGSS.CultureManager(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.contextMenuJobGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.jobTableBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.jobDataSet)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView
            // 
            this.dataGridView.AccessibleDescription = null;
            this.dataGridView.AccessibleName = null;
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToDeleteRows = false;
            this.dataGridView.AllowUserToOrderColumns = true;
            this.dataGridView.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dataGridView, "dataGridView");
            this.dataGridView.AutoGenerateColumns = false;
            this.dataGridView.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView.BackgroundImage = null;
            this.dataGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnID,
            this.ColumnHasNote,
            this.ColumnHasDesc,
            this.ColumnJobName,
            this.ColumnObjectName,
            this.ColumnJobType,
            this.ColumnStarted,
            this.ColumnActivated,
            this.ColumnAcknowledged,
            this.ColumnCompleted,
            this.ColumnValue,
            this.ColumnProgress,
            this.ColumnDueIn,
            this.ColumnInterval,
            this.ColumnAreaName,
            this.ColumnAlarmNumber,
            this.ColumnAlarmText,
            this.ColumnObjectDescription,
            this.RecId});
            this.dataGridView.ContextMenuStrip = this.contextMenuJobGrid;
            this.dataGridView.DataSource = this.jobTableBindingSource;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView.DefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dataGridView.Font = null;
            this.dataGridView.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.ReadOnly = true;
            this.dataGridView.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView.StandardTab = true;
            this.dataGridView.Sorted += new System.EventHandler(this.dataGridView_Sorted);
            this.dataGridView.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellDoubleClick);
            this.dataGridView.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView_CellMouseDown);
            this.dataGridView.ColumnDisplayIndexChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dataGridView_ColumnDisplayIndexChanged);
            this.dataGridView.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dataGridView_CellFormatting);
            this.dataGridView.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dataGridView_ColumnWidthChanged);
            this.dataGridView.SelectionChanged += new System.EventHandler(this.dataGridView_SelectionChanged);
            this.dataGridView.Click += new System.EventHandler(this.dataGridView_Click);
            // 
            // ColumnID
            // 
            this.ColumnID.DataPropertyName = "ID";
            resources.ApplyResources(this.ColumnID, "ColumnID");
            this.ColumnID.Name = "ColumnID";
            this.ColumnID.ReadOnly = true;
            // 
            // ColumnHasNote
            // 
            this.ColumnHasNote.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ColumnHasNote.DataPropertyName = "Note";
            resources.ApplyResources(this.ColumnHasNote, "ColumnHasNote");
            this.ColumnHasNote.Name = "ColumnHasNote";
            this.ColumnHasNote.ReadOnly = true;
            this.ColumnHasNote.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColumnHasNote.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // ColumnHasDesc
            // 
            this.ColumnHasDesc.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ColumnHasDesc.DataPropertyName = "Description";
            resources.ApplyResources(this.ColumnHasDesc, "ColumnHasDesc");
            this.ColumnHasDesc.Name = "ColumnHasDesc";
            this.ColumnHasDesc.ReadOnly = true;
            this.ColumnHasDesc.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColumnHasDesc.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // ColumnJobName
            // 
            this.ColumnJobName.DataPropertyName = "JobName";
            resources.ApplyResources(this.ColumnJobName, "ColumnJobName");
            this.ColumnJobName.Name = "ColumnJobName";
            this.ColumnJobName.ReadOnly = true;
            // 
            // ColumnObjectName
            // 
            this.ColumnObjectName.DataPropertyName = "ObjectName";
            resources.ApplyResources(this.ColumnObjectName, "ColumnObjectName");
            this.ColumnObjectName.Name = "ColumnObjectName";
            this.ColumnObjectName.ReadOnly = true;
            // 
            // ColumnJobType
            // 
            this.ColumnJobType.DataPropertyName = "JobType";
            resources.ApplyResources(this.ColumnJobType, "ColumnJobType");
            this.ColumnJobType.Name = "ColumnJobType";
            this.ColumnJobType.ReadOnly = true;
            // 
            // ColumnStarted
            // 
            this.ColumnStarted.DataPropertyName = "Started";
            resources.ApplyResources(this.ColumnStarted, "ColumnStarted");
            this.ColumnStarted.Name = "ColumnStarted";
            this.ColumnStarted.ReadOnly = true;
            // 
            // ColumnActivated
            // 
            this.ColumnActivated.DataPropertyName = "Activated";
            resources.ApplyResources(this.ColumnActivated, "ColumnActivated");
            this.ColumnActivated.Name = "ColumnActivated";
            this.ColumnActivated.ReadOnly = true;
            // 
            // ColumnAcknowledged
            // 
            this.ColumnAcknowledged.DataPropertyName = "Acknowledged";
            resources.ApplyResources(this.ColumnAcknowledged, "ColumnAcknowledged");
            this.ColumnAcknowledged.Name = "ColumnAcknowledged";
            this.ColumnAcknowledged.ReadOnly = true;
            // 
            // ColumnCompleted
            // 
            this.ColumnCompleted.DataPropertyName = "Completed";
            resources.ApplyResources(this.ColumnCompleted, "ColumnCompleted");
            this.ColumnCompleted.Name = "ColumnCompleted";
            this.ColumnCompleted.ReadOnly = true;
            // 
            // ColumnValue
            // 
            this.ColumnValue.DataPropertyName = "Value";
            resources.ApplyResources(this.ColumnValue, "ColumnValue");
            this.ColumnValue.Name = "ColumnValue";
            this.ColumnValue.ReadOnly = true;
            // 
            // ColumnProgress
            // 
            this.ColumnProgress.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColumnProgress.DataPropertyName = "Progress";
            resources.ApplyResources(this.ColumnProgress, "ColumnProgress");
            this.ColumnProgress.Image = Maintenance.Properties.Resources.blank;
            this.ColumnProgress.Name = "ColumnProgress";
            this.ColumnProgress.ReadOnly = true;
            this.ColumnProgress.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColumnProgress.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // ColumnDueIn
            // 
            this.ColumnDueIn.DataPropertyName = "DueIn";
            resources.ApplyResources(this.ColumnDueIn, "ColumnDueIn");
            this.ColumnDueIn.Name = "ColumnDueIn";
            this.ColumnDueIn.ReadOnly = true;
            // 
            // ColumnInterval
            // 
            this.ColumnInterval.DataPropertyName = "Interval";
            resources.ApplyResources(this.ColumnInterval, "ColumnInterval");
            this.ColumnInterval.Name = "ColumnInterval";
            this.ColumnInterval.ReadOnly = true;
            // 
            // ColumnAreaName
            // 
            this.ColumnAreaName.DataPropertyName = "AreaName";
            resources.ApplyResources(this.ColumnAreaName, "ColumnAreaName");
            this.ColumnAreaName.Name = "ColumnAreaName";
            this.ColumnAreaName.ReadOnly = true;
            // 
            // ColumnAlarmNumber
            // 
            this.ColumnAlarmNumber.DataPropertyName = "AlarmNo";
            resources.ApplyResources(this.ColumnAlarmNumber, "ColumnAlarmNumber");
            this.ColumnAlarmNumber.Name = "ColumnAlarmNumber";
            this.ColumnAlarmNumber.ReadOnly = true;
            // 
            // ColumnAlarmText
            // 
            this.ColumnAlarmText.DataPropertyName = "AlarmText";
            resources.ApplyResources(this.ColumnAlarmText, "ColumnAlarmText");
            this.ColumnAlarmText.Name = "ColumnAlarmText";
            this.ColumnAlarmText.ReadOnly = true;
            // 
            // ColumnObjectDescription
            // 
            this.ColumnObjectDescription.DataPropertyName = "ObjectDescription";
            resources.ApplyResources(this.ColumnObjectDescription, "ColumnObjectDescription");
            this.ColumnObjectDescription.Name = "ColumnObjectDescription";
            this.ColumnObjectDescription.ReadOnly = true;
            // 
            // RecId
            // 
            this.RecId.DataPropertyName = "RecId";
            resources.ApplyResources(this.RecId, "RecId");
            this.RecId.Name = "RecId";
            this.RecId.ReadOnly = true;
            // 
            // contextMenuJobGrid
            // 
            this.contextMenuJobGrid.AccessibleDescription = null;
            this.contextMenuJobGrid.AccessibleName = null;
            resources.ApplyResources(this.contextMenuJobGrid, "contextMenuJobGrid");
            this.contextMenuJobGrid.BackgroundImage = null;
            this.contextMenuJobGrid.Font = null;
            this.contextMenuJobGrid.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.acknowledgeToolStripMenuItem,
            this.completeToolStripMenuItem,
            this.restartToolStripMenuItem,
            this.notesToolStripMenuItem,
            this.jobFileToolStripMenuItem,
            this.toolStripSeparator1,
            this.editToolStripMenuItem,
            this.toolStripSeparator2,
            this.newJobToolStripMenuItem,
            this.deleteToolStripMenuItem});
            this.contextMenuJobGrid.Name = "contextMenuJobGrid";
            this.contextMenuJobGrid.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuJobGrid_Opening);
            // 
            // acknowledgeToolStripMenuItem
            // 
            this.acknowledgeToolStripMenuItem.AccessibleDescription = null;
            this.acknowledgeToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.acknowledgeToolStripMenuItem, "acknowledgeToolStripMenuItem");
            this.acknowledgeToolStripMenuItem.BackgroundImage = null;
            this.acknowledgeToolStripMenuItem.Name = "acknowledgeToolStripMenuItem";
            this.acknowledgeToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.acknowledgeToolStripMenuItem.Click += new System.EventHandler(this.acknowledgeToolStripMenuItem_Click);
            // 
            // completeToolStripMenuItem
            // 
            this.completeToolStripMenuItem.AccessibleDescription = null;
            this.completeToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.completeToolStripMenuItem, "completeToolStripMenuItem");
            this.completeToolStripMenuItem.BackgroundImage = null;
            this.completeToolStripMenuItem.Name = "completeToolStripMenuItem";
            this.completeToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.completeToolStripMenuItem.Click += new System.EventHandler(this.completeToolStripMenuItem_Click);
            // 
            // restartToolStripMenuItem
            // 
            this.restartToolStripMenuItem.AccessibleDescription = null;
            this.restartToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.restartToolStripMenuItem, "restartToolStripMenuItem");
            this.restartToolStripMenuItem.BackgroundImage = null;
            this.restartToolStripMenuItem.Name = "restartToolStripMenuItem";
            this.restartToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.restartToolStripMenuItem.Click += new System.EventHandler(this.restartToolStripMenuItem_Click);
            // 
            // notesToolStripMenuItem
            // 
            this.notesToolStripMenuItem.AccessibleDescription = null;
            this.notesToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.notesToolStripMenuItem, "notesToolStripMenuItem");
            this.notesToolStripMenuItem.BackgroundImage = null;
            this.notesToolStripMenuItem.Name = "notesToolStripMenuItem";
            this.notesToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.notesToolStripMenuItem.Click += new System.EventHandler(this.notesToolStripMenuItem_Click);
            // 
            // jobFileToolStripMenuItem
            // 
            this.jobFileToolStripMenuItem.AccessibleDescription = null;
            this.jobFileToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.jobFileToolStripMenuItem, "jobFileToolStripMenuItem");
            this.jobFileToolStripMenuItem.BackgroundImage = null;
            this.jobFileToolStripMenuItem.Name = "jobFileToolStripMenuItem";
            this.jobFileToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.jobFileToolStripMenuItem.Click += new System.EventHandler(this.jobFileToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.AccessibleDescription = null;
            this.toolStripSeparator1.AccessibleName = null;
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.AccessibleDescription = null;
            this.editToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.editToolStripMenuItem, "editToolStripMenuItem");
            this.editToolStripMenuItem.BackgroundImage = null;
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.editToolStripMenuItem.Click += new System.EventHandler(this.editToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.AccessibleDescription = null;
            this.toolStripSeparator2.AccessibleName = null;
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            // 
            // newJobToolStripMenuItem
            // 
            this.newJobToolStripMenuItem.AccessibleDescription = null;
            this.newJobToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.newJobToolStripMenuItem, "newJobToolStripMenuItem");
            this.newJobToolStripMenuItem.BackgroundImage = null;
            this.newJobToolStripMenuItem.Name = "newJobToolStripMenuItem";
            this.newJobToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.newJobToolStripMenuItem.Click += new System.EventHandler(this.newJobToolStripMenuItem_Click);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.AccessibleDescription = null;
            this.deleteToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.deleteToolStripMenuItem, "deleteToolStripMenuItem");
            this.deleteToolStripMenuItem.BackgroundImage = null;
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // jobTableBindingSource
            // 
            this.jobTableBindingSource.DataMember = "JobTable";
            this.jobTableBindingSource.DataSource = this.jobDataSet;
            // 
            // jobDataSet
            // 
            this.jobDataSet.DataSetName = "JobDataSet";
            this.jobDataSet.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // cultureManager
            // 
            this.cultureManager.ManagedControl = this;
            this.cultureManager.UICultureChanged += new IGSS.CultureManager.CultureChangedHandler(this.cultureManager_UICultureChanged);
            // 
            // JobGrid
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.dataGridView);
            this.Font = null;
            this.Name = "JobGrid";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.contextMenuJobGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.jobTableBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.jobDataSet)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevComponents.DotNetBar.Controls.DataGridViewX dataGridView;
        private System.Windows.Forms.ToolStripMenuItem acknowledgeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem completeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem restartToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem notesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem newJobToolStripMenuItem;
        private JobDataSet jobDataSet;
        private System.Windows.Forms.BindingSource jobTableBindingSource;
        public System.Windows.Forms.ContextMenuStrip contextMenuJobGrid;
        private IGSS.CultureManager cultureManager;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnID;
        private System.Windows.Forms.DataGridViewImageColumn ColumnHasNote;
        private System.Windows.Forms.DataGridViewImageColumn ColumnHasDesc;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnJobName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnObjectName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnJobType;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnStarted;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnActivated;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnAcknowledged;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnCompleted;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnValue;
        private System.Windows.Forms.DataGridViewImageColumn ColumnProgress;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnDueIn;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnInterval;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnAreaName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnAlarmNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnAlarmText;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnObjectDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn RecId;
        private System.Windows.Forms.ToolStripMenuItem jobFileToolStripMenuItem;
    }
}
