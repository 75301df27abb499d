/*
 * Holds the job rows as a single typed table built in code. JobTableDataTable adds the columns and
 * the ID primary key in its constructor and overrides the row factory, so NewRow returns a
 * JobTableRow whose properties read and write the columns by name. Rows are made with the table's
 * NewRow, filled in, then added through AddJobTableRow.
 */
using System;
using System.Data;

namespace Maintenance
{
    /// <summary>
    /// The jobs shown in the grid: one row a job, keyed by the job's Guid (no table adapter; the
    /// rows are filled from the maintenance records).
    /// </summary>
    public class JobDataSet : DataSet
    {
        /// <summary>
        /// Set once by the constructor; the same table object is also in Tables.
        /// </summary>
        public JobTableDataTable JobTable { get; }

        public JobDataSet()
        {
            DataSetName = "JobDataSet";
            JobTable = new JobTableDataTable();
            Tables.Add(JobTable);
        }

        public class JobTableDataTable : DataTable
        {
            /// <summary>
            /// The table name is fixed, so the data set's table can also be reached as
            /// Tables["JobTable"].
            /// </summary>
            public JobTableDataTable() : base("JobTable")
            {
                DataColumn id = Columns.Add("ID", typeof(Guid));
                Columns.Add("Note", typeof(string));
                Columns.Add("Description", typeof(string));
                Columns.Add("JobName", typeof(string));
                Columns.Add("ObjectName", typeof(string));
                Columns.Add("JobType", typeof(int));
                Columns.Add("Started", typeof(DateTime));
                Columns.Add("Activated", typeof(DateTime));
                Columns.Add("Acknowledged", typeof(DateTime));
                Columns.Add("Completed", typeof(DateTime));
                Columns.Add("Value", typeof(double));
                Columns.Add("Progress", typeof(double));
                Columns.Add("DueIn", typeof(double));
                Columns.Add("Interval", typeof(double));
                Columns.Add("AreaName", typeof(string));
                Columns.Add("AlarmNo", typeof(double));
                Columns.Add("AlarmText", typeof(string));
                Columns.Add("ObjectDescription", typeof(string));
                Columns.Add("RecId", typeof(int));
                // With ID as primary key, adding a row whose Guid is already present throws
                // ConstraintException, and Rows.Find takes a Guid.
                PrimaryKey = new DataColumn[] { id };
            }

            /// <summary>
            /// The row must come from this table's NewRow; Rows.Add rejects a row that belongs to
            /// another table.
            /// </summary>
            public void AddJobTableRow(JobTableRow row) { Rows.Add(row); }

            /// <summary>
            /// GetRowType and NewRowFromBuilder make DataTable create JobTableRow instances instead
            /// of plain DataRow ones.
            /// </summary>
            protected override Type GetRowType() { return typeof(JobTableRow); }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new JobTableRow(builder); }
        }

        public class JobTableRow : DataRow
        {
            internal JobTableRow(DataRowBuilder rb) : base(rb) { }

            /// <summary>
            /// Value-typed getters cast the stored object directly, so reading a column that was
            /// never set, which holds DBNull, throws InvalidCastException.
            /// </summary>
            public Guid ID { get { return (Guid)this["ID"]; } set { this["ID"] = value; } }
            /// <summary>
            /// String getters use as, so DBNull reads back as null.
            /// </summary>
            public string Note { get { return this["Note"] as string; } set { this["Note"] = value; } }
            public string Description { get { return this["Description"] as string; } set { this["Description"] = value; } }
            public string JobName { get { return this["JobName"] as string; } set { this["JobName"] = value; } }
            public string ObjectName { get { return this["ObjectName"] as string; } set { this["ObjectName"] = value; } }
            public int JobType { get { return (int)this["JobType"]; } set { this["JobType"] = value; } }
            public DateTime Started { get { return (DateTime)this["Started"]; } set { this["Started"] = value; } }
            public DateTime Activated { get { return (DateTime)this["Activated"]; } set { this["Activated"] = value; } }
            public DateTime Acknowledged { get { return (DateTime)this["Acknowledged"]; } set { this["Acknowledged"] = value; } }
            public DateTime Completed { get { return (DateTime)this["Completed"]; } set { this["Completed"] = value; } }
            public double Value { get { return (double)this["Value"]; } set { this["Value"] = value; } }
            public double Progress { get { return (double)this["Progress"]; } set { this["Progress"] = value; } }
            public double DueIn { get { return (double)this["DueIn"]; } set { this["DueIn"] = value; } }
            public double Interval { get { return (double)this["Interval"]; } set { this["Interval"] = value; } }
            public string AreaName { get { return this["AreaName"] as string; } set { this["AreaName"] = value; } }
            public double AlarmNo { get { return (double)this["AlarmNo"]; } set { this["AlarmNo"] = value; } }
            public string AlarmText { get { return this["AlarmText"] as string; } set { this["AlarmText"] = value; } }
            public string ObjectDescription { get { return this["ObjectDescription"] as string; } set { this["ObjectDescription"] = value; } }
            public int RecId { get { return (int)this["RecId"]; } set { this["RecId"] = value; } }
        }
    }
}
