namespace IGSS
{
    partial class AuditTrailDataGrid
    {
        /// <summary> 
        /// Required designer variable.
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AuditTrailDataGrid));
            this.dataGridView = new System.Windows.Forms.DataGridView();
            this.iDDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.eventDateDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.eventTypeDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.subTypeDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SubType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.stationNameDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.userNameDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.areaDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.objectDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.atomDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dValueDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sValueDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.noteDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.commentsDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.approvedByDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.auditTrailBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.auditDataSet = new AuditTrailLib.AuditDataSet();
            this.auditTrailTableAdapter = new AuditTrailLib.AuditDataSetTableAdapters.AuditTrailTableAdapter();
            this.auditInformationBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.auditInformationTableAdapter = new AuditTrailLib.AuditDataSetTableAdapters.AuditInformationTableAdapter();
            this.cultureManager = new IGSS.CultureManager(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.auditTrailBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.auditDataSet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.auditInformationBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView
            // 
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToDeleteRows = false;
            this.dataGridView.AllowUserToResizeColumns = false;
            this.dataGridView.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.dataGridView.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView.AutoGenerateColumns = false;
            this.dataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.dataGridView.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dataGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.iDDataGridViewTextBoxColumn,
            this.eventDateDataGridViewTextBoxColumn,
            this.eventTypeDataGridViewTextBoxColumn,
            this.subTypeDataGridViewTextBoxColumn,
            this.SubType,
            this.stationNameDataGridViewTextBoxColumn,
            this.userNameDataGridViewTextBoxColumn,
            this.areaDataGridViewTextBoxColumn,
            this.objectDataGridViewTextBoxColumn,
            this.atomDataGridViewTextBoxColumn,
            this.dValueDataGridViewTextBoxColumn,
            this.sValueDataGridViewTextBoxColumn,
            this.noteDataGridViewTextBoxColumn,
            this.commentsDataGridViewTextBoxColumn,
            this.approvedByDataGridViewTextBoxColumn});
            this.dataGridView.DataSource = this.auditTrailBindingSource;
            resources.ApplyResources(this.dataGridView, "dataGridView");
            this.dataGridView.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dataGridView.MultiSelect = false;
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.ReadOnly = true;
            this.dataGridView.RowHeadersVisible = false;
            this.dataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dataGridView_CellFormatting);
            this.dataGridView.CellToolTipTextNeeded += new System.Windows.Forms.DataGridViewCellToolTipTextNeededEventHandler(this.dataGridView_CellToolTipTextNeeded);
            // 
            // iDDataGridViewTextBoxColumn
            // 
            this.iDDataGridViewTextBoxColumn.DataPropertyName = "ID";
            this.iDDataGridViewTextBoxColumn.Frozen = true;
            resources.ApplyResources(this.iDDataGridViewTextBoxColumn, "iDDataGridViewTextBoxColumn");
            this.iDDataGridViewTextBoxColumn.Name = "iDDataGridViewTextBoxColumn";
            this.iDDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // eventDateDataGridViewTextBoxColumn
            // 
            this.eventDateDataGridViewTextBoxColumn.DataPropertyName = "EventDate";
            this.eventDateDataGridViewTextBoxColumn.Frozen = true;
            resources.ApplyResources(this.eventDateDataGridViewTextBoxColumn, "eventDateDataGridViewTextBoxColumn");
            this.eventDateDataGridViewTextBoxColumn.Name = "eventDateDataGridViewTextBoxColumn";
            this.eventDateDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // eventTypeDataGridViewTextBoxColumn
            // 
            this.eventTypeDataGridViewTextBoxColumn.DataPropertyName = "EventType";
            resources.ApplyResources(this.eventTypeDataGridViewTextBoxColumn, "eventTypeDataGridViewTextBoxColumn");
            this.eventTypeDataGridViewTextBoxColumn.Name = "eventTypeDataGridViewTextBoxColumn";
            this.eventTypeDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // subTypeDataGridViewTextBoxColumn
            // 
            this.subTypeDataGridViewTextBoxColumn.DataPropertyName = "SubType";
            resources.ApplyResources(this.subTypeDataGridViewTextBoxColumn, "subTypeDataGridViewTextBoxColumn");
            this.subTypeDataGridViewTextBoxColumn.Name = "subTypeDataGridViewTextBoxColumn";
            this.subTypeDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // SubType
            // 
            this.SubType.DataPropertyName = "TypesExpr";
            resources.ApplyResources(this.SubType, "SubType");
            this.SubType.Name = "SubType";
            this.SubType.ReadOnly = true;
            // 
            // stationNameDataGridViewTextBoxColumn
            // 
            this.stationNameDataGridViewTextBoxColumn.DataPropertyName = "StationName";
            resources.ApplyResources(this.stationNameDataGridViewTextBoxColumn, "stationNameDataGridViewTextBoxColumn");
            this.stationNameDataGridViewTextBoxColumn.Name = "stationNameDataGridViewTextBoxColumn";
            this.stationNameDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // userNameDataGridViewTextBoxColumn
            // 
            this.userNameDataGridViewTextBoxColumn.DataPropertyName = "UserName";
            resources.ApplyResources(this.userNameDataGridViewTextBoxColumn, "userNameDataGridViewTextBoxColumn");
            this.userNameDataGridViewTextBoxColumn.Name = "userNameDataGridViewTextBoxColumn";
            this.userNameDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // areaDataGridViewTextBoxColumn
            // 
            this.areaDataGridViewTextBoxColumn.DataPropertyName = "Area";
            resources.ApplyResources(this.areaDataGridViewTextBoxColumn, "areaDataGridViewTextBoxColumn");
            this.areaDataGridViewTextBoxColumn.Name = "areaDataGridViewTextBoxColumn";
            this.areaDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // objectDataGridViewTextBoxColumn
            // 
            this.objectDataGridViewTextBoxColumn.DataPropertyName = "Object";
            resources.ApplyResources(this.objectDataGridViewTextBoxColumn, "objectDataGridViewTextBoxColumn");
            this.objectDataGridViewTextBoxColumn.Name = "objectDataGridViewTextBoxColumn";
            this.objectDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // atomDataGridViewTextBoxColumn
            // 
            this.atomDataGridViewTextBoxColumn.DataPropertyName = "Atom";
            resources.ApplyResources(this.atomDataGridViewTextBoxColumn, "atomDataGridViewTextBoxColumn");
            this.atomDataGridViewTextBoxColumn.Name = "atomDataGridViewTextBoxColumn";
            this.atomDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // dValueDataGridViewTextBoxColumn
            // 
            this.dValueDataGridViewTextBoxColumn.DataPropertyName = "DValue";
            resources.ApplyResources(this.dValueDataGridViewTextBoxColumn, "dValueDataGridViewTextBoxColumn");
            this.dValueDataGridViewTextBoxColumn.Name = "dValueDataGridViewTextBoxColumn";
            this.dValueDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // sValueDataGridViewTextBoxColumn
            // 
            this.sValueDataGridViewTextBoxColumn.DataPropertyName = "SValue";
            resources.ApplyResources(this.sValueDataGridViewTextBoxColumn, "sValueDataGridViewTextBoxColumn");
            this.sValueDataGridViewTextBoxColumn.Name = "sValueDataGridViewTextBoxColumn";
            this.sValueDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // noteDataGridViewTextBoxColumn
            // 
            this.noteDataGridViewTextBoxColumn.DataPropertyName = "Note";
            resources.ApplyResources(this.noteDataGridViewTextBoxColumn, "noteDataGridViewTextBoxColumn");
            this.noteDataGridViewTextBoxColumn.Name = "noteDataGridViewTextBoxColumn";
            this.noteDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // commentsDataGridViewTextBoxColumn
            // 
            this.commentsDataGridViewTextBoxColumn.DataPropertyName = "Comments";
            resources.ApplyResources(this.commentsDataGridViewTextBoxColumn, "commentsDataGridViewTextBoxColumn");
            this.commentsDataGridViewTextBoxColumn.Name = "commentsDataGridViewTextBoxColumn";
            this.commentsDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // approvedByDataGridViewTextBoxColumn
            // 
            this.approvedByDataGridViewTextBoxColumn.DataPropertyName = "ApprovedBy";
            resources.ApplyResources(this.approvedByDataGridViewTextBoxColumn, "approvedByDataGridViewTextBoxColumn");
            this.approvedByDataGridViewTextBoxColumn.Name = "approvedByDataGridViewTextBoxColumn";
            this.approvedByDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // auditTrailBindingSource
            // 
            this.auditTrailBindingSource.DataMember = "AuditTrail";
            this.auditTrailBindingSource.DataSource = this.auditDataSet;
            // 
            // auditDataSet
            // 
            this.auditDataSet.DataSetName = "AuditDataSet";
            this.auditDataSet.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // auditTrailTableAdapter
            // 
            this.auditTrailTableAdapter.ClearBeforeFill = true;
            // 
            // auditInformationBindingSource
            // 
            this.auditInformationBindingSource.DataMember = "AuditInformation";
            this.auditInformationBindingSource.DataSource = this.auditDataSet;
            // 
            // auditInformationTableAdapter
            // 
            this.auditInformationTableAdapter.ClearBeforeFill = true;
            // 
            // cultureManager
            // 
            this.cultureManager.ManagedControl = this;
            // 
            // AuditTrailDataGrid
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dataGridView);
            this.Name = "AuditTrailDataGrid";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.auditTrailBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.auditDataSet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.auditInformationBindingSource)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.BindingSource auditTrailBindingSource;
        private AuditTrailLib.AuditDataSet auditDataSet;
        private AuditTrailLib.AuditDataSetTableAdapters.AuditTrailTableAdapter auditTrailTableAdapter;
        private System.Windows.Forms.BindingSource auditInformationBindingSource;
        private AuditTrailLib.AuditDataSetTableAdapters.AuditInformationTableAdapter auditInformationTableAdapter;
        private System.Windows.Forms.DataGridViewTextBoxColumn iDDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn eventDateDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn eventTypeDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn subTypeDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn SubType;
        private System.Windows.Forms.DataGridViewTextBoxColumn stationNameDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn userNameDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn areaDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn objectDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn atomDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn dValueDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn sValueDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn noteDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn commentsDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn approvedByDataGridViewTextBoxColumn;
        public System.Windows.Forms.DataGridView dataGridView;
        private CultureManager cultureManager;

    }
}
