using System;
using System.Data;

namespace AuditTrailLib
{
    /// <summary>
    /// The typed DataSet of the audit database: the audit entries (AuditTrail) and the mark that
    /// tells readers the entries have changed (AuditInformation). Schema: sql/AuditTrail.sql.
    /// </summary>
    public class AuditDataSet : DataSet
    {
        private AuditTrailDataTable m_auditTrail = new AuditTrailDataTable();
        private AuditInformationDataTable m_auditInformation = new AuditInformationDataTable();

        public AuditDataSet()
        {
            DataSetName = "AuditDataSet";
            Tables.Add(m_auditTrail);
            Tables.Add(m_auditInformation);
        }

        public AuditTrailDataTable AuditTrail
        {
            get { return m_auditTrail; }
        }

        public AuditInformationDataTable AuditInformation
        {
            get { return m_auditInformation; }
        }

        public class AuditTrailDataTable : DataTable
        {
            public AuditTrailDataTable() : base("AuditTrail")
            {
                DataColumn id = Columns.Add("ID", typeof(Guid));
                Columns.Add("EventDate", typeof(DateTime));
                Columns.Add("EventType", typeof(int));
                Columns.Add("SubType", typeof(int));
                // The grid's sub-type column decodes type * 256 + sub-type.
                Columns.Add("TypesExpr", typeof(int), "EventType * 256 + SubType");
                Columns.Add("StationName", typeof(string));
                Columns.Add("UserName", typeof(string));
                Columns.Add("Area", typeof(string));
                Columns.Add("Object", typeof(string));
                Columns.Add("Atom", typeof(string));
                Columns.Add("DValue", typeof(double));
                Columns.Add("SValue", typeof(string));
                Columns.Add("Note", typeof(string));
                Columns.Add("Comments", typeof(string));
                Columns.Add("ApprovedBy", typeof(string));
                PrimaryKey = new DataColumn[] { id };
            }

            protected override Type GetRowType()
            {
                return typeof(AuditTrailRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new AuditTrailRow(builder);
            }
        }

        public class AuditTrailRow : DataRow
        {
            internal AuditTrailRow(DataRowBuilder builder) : base(builder)
            {
            }

            public Guid ID
            {
                get { return (Guid)this["ID"]; }
                set { this["ID"] = value; }
            }

            public DateTime EventDate
            {
                get { return (DateTime)this["EventDate"]; }
                set { this["EventDate"] = value; }
            }

            public int EventType
            {
                get { return (int)this["EventType"]; }
                set { this["EventType"] = value; }
            }

            public int SubType
            {
                get { return (int)this["SubType"]; }
                set { this["SubType"] = value; }
            }

            public string StationName
            {
                get { return (string)this["StationName"]; }
                set { this["StationName"] = value; }
            }

            public string UserName
            {
                get { return (string)this["UserName"]; }
                set { this["UserName"] = value; }
            }

            public string Note
            {
                get { return (string)this["Note"]; }
                set { this["Note"] = value; }
            }

            public string Comments
            {
                get { return (string)this["Comments"]; }
                set { this["Comments"] = value; }
            }
        }

        public class AuditInformationDataTable : DataTable
        {
            public AuditInformationDataTable() : base("AuditInformation")
            {
                PrimaryKey = new DataColumn[] { Columns.Add("Mark", typeof(Guid)) };
                Columns.Add("LastDate", typeof(DateTime));
            }

            protected override Type GetRowType()
            {
                return typeof(AuditInformationRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new AuditInformationRow(builder);
            }
        }

        public class AuditInformationRow : DataRow
        {
            internal AuditInformationRow(DataRowBuilder builder) : base(builder)
            {
            }

            public Guid Mark
            {
                get { return (Guid)this["Mark"]; }
                set { this["Mark"] = value; }
            }

            public DateTime LastDate
            {
                get { return (DateTime)this["LastDate"]; }
                set { this["LastDate"] = value; }
            }
        }
    }
}
