/*
 * Reads and writes the audit tables through the ADO.NET provider named in the environment, with
 * table and column names in ANSI double quotes rather than brackets. AuditConnection turns the
 * stored SqlClient-style connection string into one for the chosen factory. AuditTableAdapter
 * builds commands on that connection, binds every value as a parameter and runs them through a
 * data adapter from the same factory. AuditTrailTableAdapter selects entries by period, type and
 * LIKE patterns and inserts added rows. AuditInformationTableAdapter reads the mark row and
 * rewrites it, with the old mark as the condition of its update. Each public method makes its own
 * connection and disposes it on return.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Text;

namespace AuditTrailLib.AuditDataSetTableAdapters
{
    /// <summary>
    /// The connection of a table adapter: the connection string, in the SqlClient form that
    /// AuditDataGrid.connectToDB writes, and the ADO.NET provider named beside it in the
    /// environment variable IGSS_AUDIT_PROVIDER (SqlClient by default): an invariant name that
    /// DbProviderFactories knows, or the assembly-qualified name of a DbProviderFactory.
    /// </summary>
    public class AuditConnection
    {
        /// <summary>
        /// Read only once per AuditConnection, on the first use of Factory, so changing the
        /// variable later has no effect on an instance whose factory already exists.
        /// </summary>
        public const string PROVIDER_VARIABLE = "IGSS_AUDIT_PROVIDER";

        private string m_connectionString = "";
        /// <summary>
        /// Null until Factory is first read, then kept for the life of this object.
        /// </summary>
        private DbProviderFactory m_factory;

        public string ConnectionString
        {
            get { return m_connectionString; }
            set { m_connectionString = value; }
        }

        internal DbProviderFactory Factory
        {
            get
            {
                if (m_factory == null)
                {
                    string name = Environment.GetEnvironmentVariable(PROVIDER_VARIABLE);
                    if (String.IsNullOrEmpty(name))
                    {
                        // An unset or empty variable selects SqlClient by its invariant name.
                        name = "System.Data.SqlClient";
                    }
                    // Type.GetType gives null for a name that is not a loadable type, such as
                    // "System.Data.SqlClient", so that name is then looked up as an invariant
                    // name. A type name resolves to its factory through the public static Instance
                    // field.
                    Type factoryType = Type.GetType(name);
                    m_factory = (factoryType != null) ? (DbProviderFactory)factoryType.GetField("Instance").GetValue(null)
                                                      : DbProviderFactories.GetFactory(name);
                }
                return m_factory;
            }
        }

        internal DbConnection CreateConnection()
        {
            // "Data Source" and "Initial Catalog" are passed on as the synonyms "Server" and
            // "Database", which SqlClient and the other providers both know.
            DbConnectionStringBuilder given = new DbConnectionStringBuilder();
            given.ConnectionString = m_connectionString;
            DbConnectionStringBuilder used = new DbConnectionStringBuilder();
            // Every key is copied, and only the two keys below are renamed, ignoring case. For
            // example, "Data Source=srv;Initial Catalog=Audit;Integrated Security=SSPI" is passed
            // on as Server=srv and Database=Audit, with Integrated Security unchanged.
            foreach (string key in given.Keys)
            {
                string name = key;
                if (String.Compare(key, "Data Source", true) == 0)
                {
                    name = "Server";
                }
                else if (String.Compare(key, "Initial Catalog", true) == 0)
                {
                    name = "Database";
                }
                used[name] = given[key];
            }
            // The connection is created but not opened; DbDataAdapter opens a closed connection
            // for Fill or Update and closes it again.
            DbConnection connection = Factory.CreateConnection();
            connection.ConnectionString = used.ConnectionString;
            return connection;
        }
    }

    /// <summary>
    /// What both table adapters share: the connection, and commands whose values are parameters.
    /// </summary>
    public abstract class AuditTableAdapter
    {
        /// <summary>
        /// Each adapter has its own AuditConnection, so the connection string must be set on every
        /// adapter before it is used.
        /// </summary>
        private AuditConnection m_connection = new AuditConnection();
        /// <summary>
        /// True by default, so each Fill replaces the table's rows instead of adding to them.
        /// </summary>
        private bool m_clearBeforeFill = true;

        public AuditConnection Connection
        {
            get { return m_connection; }
        }

        public bool ClearBeforeFill
        {
            get { return m_clearBeforeFill; }
            set { m_clearBeforeFill = value; }
        }

        protected DbCommand CreateCommand(DbConnection connection, string sql)
        {
            DbCommand command = connection.CreateCommand();
            command.CommandText = sql;
            return command;
        }

        /// <summary>
        /// Add a parameter that takes either the given value, or the value of a row's column.
        /// </summary>
        protected void AddParameter(DbCommand command, string name, DbType type, object value, string sourceColumn)
        {
            DbParameter parameter = command.CreateParameter();
            parameter.ParameterName = name;
            parameter.DbType = type;
            // With a source column, the value is read from each row during Update. Names starting
            // with @Original_ take the row's original version, so an UPDATE can find the row by
            // the value it had when read: @Original_Mark binds the Mark loaded by Fill, and @Mark
            // binds the new one.
            if (sourceColumn != null)
            {
                parameter.SourceColumn = sourceColumn;
                parameter.SourceVersion = (name.StartsWith("@Original_") ? DataRowVersion.Original : DataRowVersion.Current);
            }
            else
            {
                parameter.Value = value;
            }
            command.Parameters.Add(parameter);
        }

        protected int Fill(DataTable dataTable, DbCommand select)
        {
            // The table is cleared before the query runs, so a query that fails leaves it empty.
            if (m_clearBeforeFill)
            {
                dataTable.Clear();
            }
            DbDataAdapter adapter = m_connection.Factory.CreateDataAdapter();
            adapter.SelectCommand = select;
            // Returns the number of rows added or refreshed.
            return adapter.Fill(dataTable);
        }

        /// <summary>
        /// Only the commands given are set. A row whose state needs a command that is null here
        /// makes the adapter's Update throw, so callers pass only rows that the given command
        /// handles.
        /// </summary>
        protected int Update(DataRow[] rows, DbCommand insert, DbCommand update)
        {
            DbDataAdapter adapter = m_connection.Factory.CreateDataAdapter();
            adapter.InsertCommand = insert;
            adapter.UpdateCommand = update;
            return adapter.Update(rows);
        }
    }

    /// <summary>
    /// Reads and adds audit entries.
    /// </summary>
    public class AuditTrailTableAdapter : AuditTableAdapter
    {
        private const string SELECT = "SELECT \"ID\", \"EventDate\", \"EventType\", \"SubType\", \"StationName\", \"UserName\", \"Area\", " +
                                      "\"Object\", \"Atom\", \"DValue\", \"SValue\", \"Note\", \"Comments\", \"ApprovedBy\" FROM \"AuditTrail\"";

        /// <summary>
        /// FillByFilter pairs this array index for index with its patterns array (area, objectID,
        /// stationName, userName, approvedBy), so the two orders must stay the same.
        /// </summary>
        private static readonly string[] FILTER_COLUMNS = { "Area", "Object", "StationName", "UserName", "ApprovedBy" };

        private static readonly string[] TEXT_COLUMNS = { "StationName", "UserName", "Area", "Object", "Atom", "SValue", "Note", "Comments", "ApprovedBy" };

        /// <summary>
        /// Fill with the entries of a period (UTC) and, unless eventType is 0, of one type, whose
        /// text fields match the LIKE patterns given (% and _ are wildcards, [c] is c itself), in
        /// any case, as under SQL Server's default collation.
        /// </summary>
        public int FillByFilter(AuditDataSet.AuditTrailDataTable dataTable, DateTime startUTC, DateTime endUTC, int eventType,
                                string area, string objectID, string stationName, string userName, string approvedBy)
        {
            // @EventType = 0 makes the type test true for every row, and BETWEEN includes both
            // ends of the period.
            string sql = SELECT + " WHERE \"EventDate\" BETWEEN @StartDate AND @EndDate AND (@EventType = 0 OR \"EventType\" = @EventType)";
            string[] patterns = { area, objectID, stationName, userName, approvedBy };
            for (int i = 0; i < FILTER_COLUMNS.Length; i++)
            {
                // COALESCE turns a NULL field into '', so a pattern of % still matches entries
                // that lack that field. UPPER on both sides makes the match ignore case, and the
                // backslash escape matches what escapeBrackets writes.
                sql += " AND UPPER(COALESCE(\"" + FILTER_COLUMNS[i] + "\", '')) LIKE UPPER(@" + FILTER_COLUMNS[i] + ") ESCAPE '\\'";
            }
            using (DbConnection connection = Connection.CreateConnection())
            {
                // Rows come back oldest first.
                DbCommand select = CreateCommand(connection, sql + " ORDER BY \"EventDate\"");
                AddParameter(select, "@StartDate", DbType.DateTime, startUTC, null);
                AddParameter(select, "@EndDate", DbType.DateTime, endUTC, null);
                AddParameter(select, "@EventType", DbType.Int32, eventType, null);
                for (int i = 0; i < FILTER_COLUMNS.Length; i++)
                {
                    // Every filter column is always part of the query, so each pattern must be
                    // non-null: escapeBrackets reads its Length.
                    AddParameter(select, "@" + FILTER_COLUMNS[i], DbType.String, escapeBrackets(patterns[i]), null);
                }
                return Fill(dataTable, select);
            }
        }

        /// <summary>
        /// A bracketed character [c] of a LIKE pattern becomes \c, and \ becomes \\, so that the
        /// pattern means the same under the ESCAPE clause on every database.
        /// </summary>
        private static string escapeBrackets(string pattern)
        {
            StringBuilder result = new StringBuilder();
            for (int i = 0; i < pattern.Length; i++)
            {
                // Only a single bracketed character is rewritten: "a[%]b" becomes "a\%b", which
                // matches a literal percent sign, while "[ab]" is copied unchanged.
                if (pattern[i] == '[' && i + 2 < pattern.Length && pattern[i + 2] == ']')
                {
                    result.Append('\\').Append(pattern[i + 1]);
                    // Together with the loop's own step, this skips all three characters of the
                    // bracket.
                    i += 2;
                }
                else if (pattern[i] == '\\')
                {
                    // A backslash that is meant literally is doubled, so that "C:\x" becomes
                    // "C:\\x" under ESCAPE '\'.
                    result.Append("\\\\");
                }
                else
                {
                    result.Append(pattern[i]);
                }
            }
            return result.ToString();
        }

        /// <summary>
        /// Write the table's added entries to the database.
        /// </summary>
        public int Update(AuditDataSet.AuditTrailDataTable dataTable)
        {
            using (DbConnection connection = Connection.CreateConnection())
            {
                DbCommand insert = CreateCommand(connection, "INSERT INTO \"AuditTrail\" (\"ID\", \"EventDate\", \"EventType\", \"SubType\", " +
                    "\"StationName\", \"UserName\", \"Area\", \"Object\", \"Atom\", \"DValue\", \"SValue\", \"Note\", \"Comments\", \"ApprovedBy\") " +
                    "VALUES (@ID, @EventDate, @EventType, @SubType, @StationName, @UserName, @Area, @Object, @Atom, @DValue, @SValue, @Note, @Comments, @ApprovedBy)");
                // Each parameter takes its value from the column of the same name in the row being
                // inserted.
                AddParameter(insert, "@ID", DbType.Guid, null, "ID");
                AddParameter(insert, "@EventDate", DbType.DateTime, null, "EventDate");
                AddParameter(insert, "@EventType", DbType.Int32, null, "EventType");
                AddParameter(insert, "@SubType", DbType.Int32, null, "SubType");
                AddParameter(insert, "@DValue", DbType.Double, null, "DValue");
                foreach (string column in TEXT_COLUMNS)
                {
                    AddParameter(insert, "@" + column, DbType.String, null, column);
                }
                // Only rows in the Added state are sent, so rows already loaded or written are not
                // inserted again. No update command is needed for them.
                return Update(dataTable.Select(null, null, DataViewRowState.Added), insert, null);
            }
        }
    }

    /// <summary>
    /// Reads and moves the database mark.
    /// </summary>
    public class AuditInformationTableAdapter : AuditTableAdapter
    {
        public int Fill(AuditDataSet.AuditInformationDataTable dataTable)
        {
            using (DbConnection connection = Connection.CreateConnection())
            {
                // ClearBeforeFill still applies, so afterwards the table holds only what this
                // query returned.
                return Fill(dataTable, CreateCommand(connection, "SELECT \"Mark\", \"LastDate\" FROM \"AuditInformation\""));
            }
        }

        public int Update(AuditDataSet.AuditInformationRow row)
        {
            using (DbConnection connection = Connection.CreateConnection())
            {
                // The WHERE on the original mark makes the update optimistic. If another writer
                // moved the mark after Fill, no row matches and DbDataAdapter.Update throws
                // DBConcurrencyException.
                DbCommand update = CreateCommand(connection, "UPDATE \"AuditInformation\" SET \"Mark\" = @Mark, \"LastDate\" = @LastDate WHERE \"Mark\" = @Original_Mark");
                AddParameter(update, "@Mark", DbType.Guid, null, "Mark");
                AddParameter(update, "@LastDate", DbType.DateTime, null, "LastDate");
                AddParameter(update, "@Original_Mark", DbType.Guid, null, "Mark");
                return Update(new DataRow[] { row }, null, update);
            }
        }
    }
}
