// Stand-in for the SQL Server company database of Dynamics GP: one SQLite file (through Mono.Data.Sqlite),
// attached as schema "dbo" so that the add-in's T-SQL ([dbo].[TABLE], @Param) runs as written. The
// connections handed out pass the SQL through and rewrite only "SELECT TOP n ..." into "... LIMIT n".
// On first start the file is created: the Dexterity tables of the dictionary, EBSACTIVITY (EBSACTIVITY.sql)
// and the seed script Seed.sql (a company with currency, customers, items, sites, accounts, SOP setup).
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace GPHost
{
    /// <summary>One record of a Dexterity table: its row id and the values of all fields, in field order.</summary>
    public class DexRecord
    {
        public long RowId;
        public object[] Values;
    }

    public class CompanyDatabase
    {
        public const string DateFormat = "yyyy-MM-dd HH:mm:ss";

        private readonly string _path;
        private readonly DexDictionary _dictionary;

        public CompanyDatabase(string path, DexDictionary dictionary)
        {
            _path = System.IO.Path.GetFullPath(path);
            _dictionary = dictionary;
        }

        public string Path { get { return _path; } }

        /// <summary>
        /// Creates the file and seeds it when it does not exist yet; creates missing Dexterity tables
        /// in any case. scriptFolder holds EBSACTIVITY.sql and Seed.sql.
        /// </summary>
        public void EnsureCreated(string scriptFolder)
        {
            bool isNew = !File.Exists(_path);
            string folder = System.IO.Path.GetDirectoryName(_path);
            if (!Directory.Exists(folder))
            {
                Directory.CreateDirectory(folder);
            }
            using (IDbConnection connection = CreateConnection())
            {
                foreach (ProductDef product in _dictionary.Products.Values)
                {
                    foreach (TableDef table in product.Tables.Values)
                    {
                        Execute(connection, CreateTableSql(table));
                    }
                }
                if (isNew)
                {
                    Execute(connection, File.ReadAllText(System.IO.Path.Combine(scriptFolder, "EBSACTIVITY.sql")));
                    Execute(connection, File.ReadAllText(System.IO.Path.Combine(scriptFolder, "Seed.sql")));
                }
            }
        }

        private static string CreateTableSql(TableDef table)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("CREATE TABLE IF NOT EXISTS [dbo].[" + table.PhysicalName + "] ([DEX_ROW_ID] INTEGER PRIMARY KEY AUTOINCREMENT");
            foreach (FieldDef field in table.Fields)
            {
                sql.Append(", [" + field.PhysicalName + "] ");
                switch (field.Type)
                {
                    case DexType.String:
                    case DexType.Text: sql.Append("VARCHAR NOT NULL DEFAULT ''"); break;
                    case DexType.Currency: sql.Append("NUMERIC NOT NULL DEFAULT 0"); break;
                    case DexType.Date: sql.Append("DATETIME NOT NULL DEFAULT '1900-01-01 00:00:00'"); break;
                    case DexType.Boolean: sql.Append("TINYINT NOT NULL DEFAULT 0"); break;
                    default: sql.Append("INTEGER NOT NULL DEFAULT 0"); break;
                }
            }
            sql.Append(")");
            return sql.ToString();
        }

        private static void Execute(IDbConnection connection, string sql)
        {
            using (IDbCommand command = connection.CreateCommand())
            {
                command.CommandText = sql;
                command.ExecuteNonQuery();
            }
        }

        /// <summary>A new connection (closed; it opens on Open or on its first command) to the company file.</summary>
        public IDbConnection CreateConnection()
        {
            return new HostDbConnection(_path);
        }

        #region Dexterity table access (used by the script runner)

        public List<DexRecord> ReadAll(IDbConnection connection, TableDef table)
        {
            List<DexRecord> records = new List<DexRecord>();
            using (IDbCommand command = connection.CreateCommand())
            {
                StringBuilder sql = new StringBuilder("SELECT [DEX_ROW_ID]");
                foreach (FieldDef field in table.Fields)
                {
                    sql.Append(", [" + field.PhysicalName + "]");
                }
                sql.Append(" FROM [dbo].[" + table.PhysicalName + "]");
                command.CommandText = sql.ToString();
                using (IDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        DexRecord record = new DexRecord { RowId = reader.GetInt64(0), Values = new object[table.Fields.Count] };
                        for (int i = 0; i < table.Fields.Count; i++)
                        {
                            object raw;
                            try { raw = reader.GetValue(i + 1); }
                            catch (FormatException) { raw = reader.GetString(i + 1); }
                            record.Values[i] = DexTypes.Convert(raw, table.Fields[i].Type);
                        }
                        records.Add(record);
                    }
                }
            }
            return records;
        }

        public long Insert(IDbConnection connection, TableDef table, object[] values)
        {
            using (IDbCommand command = connection.CreateCommand())
            {
                StringBuilder columns = new StringBuilder();
                StringBuilder parameters = new StringBuilder();
                for (int i = 0; i < table.Fields.Count; i++)
                {
                    columns.Append((i > 0 ? ", " : "") + "[" + table.Fields[i].PhysicalName + "]");
                    parameters.Append((i > 0 ? ", " : "") + "@p" + i);
                    AddParameter(command, "@p" + i, values[i]);
                }
                command.CommandText = "INSERT INTO [dbo].[" + table.PhysicalName + "] (" + columns + ") VALUES (" + parameters + "); SELECT last_insert_rowid();";
                return Convert.ToInt64(command.ExecuteScalar());
            }
        }

        public int Update(IDbConnection connection, TableDef table, long rowId, object[] values)
        {
            using (IDbCommand command = connection.CreateCommand())
            {
                StringBuilder sets = new StringBuilder();
                for (int i = 0; i < table.Fields.Count; i++)
                {
                    sets.Append((i > 0 ? ", " : "") + "[" + table.Fields[i].PhysicalName + "] = @p" + i);
                    AddParameter(command, "@p" + i, values[i]);
                }
                AddParameter(command, "@rowId", rowId);
                command.CommandText = "UPDATE [dbo].[" + table.PhysicalName + "] SET " + sets + " WHERE [DEX_ROW_ID] = @rowId";
                return command.ExecuteNonQuery();
            }
        }

        public int Delete(IDbConnection connection, TableDef table, long rowId)
        {
            using (IDbCommand command = connection.CreateCommand())
            {
                AddParameter(command, "@rowId", rowId);
                command.CommandText = "DELETE FROM [dbo].[" + table.PhysicalName + "] WHERE [DEX_ROW_ID] = @rowId";
                return command.ExecuteNonQuery();
            }
        }

        private static void AddParameter(IDbCommand command, string name, object value)
        {
            IDbDataParameter parameter = command.CreateParameter();
            parameter.ParameterName = name;
            if (value is bool)
            {
                value = (bool)value ? 1 : 0;
            }
            else if (value is decimal)
            {
                // Decimals are bound as double, so values with more digits than a double holds are
                // rounded, where SQL Server numeric columns keep the exact decimal.
                value = Convert.ToDouble(value);
            }
            parameter.Value = value;
            command.Parameters.Add(parameter);
        }

        #endregion
    }

    /// <summary>Connection handed out to the add-in: passes everything to SQLite, rewriting TOP n.</summary>
    public sealed class HostDbConnection : IDbConnection
    {
        private readonly string _file;
        private SqliteConnection _inner;

        public HostDbConnection(string file)
        {
            _file = file;
        }

        /// <summary>Opens an in-memory main database and attaches the company file as dbo.</summary>
        public void Open()
        {
            if (_inner != null) return;
            _inner = new SqliteConnection("Data Source=:memory:;Version=3;Default Timeout=10");
            _inner.Open();
            using (SqliteCommand attach = _inner.CreateCommand())
            {
                attach.CommandText = "ATTACH DATABASE @file AS dbo";
                attach.Parameters.Add(new SqliteParameter("@file", _file));
                attach.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// The setter ignores its value and ChangeDatabase does nothing, so a connection always
        /// stays on this company file; a SqlConnection takes a new connection string and switches
        /// databases.
        /// </summary>
        public string ConnectionString { get { return "Data Source=" + _file; } set { } }
        public int ConnectionTimeout { get { return 10; } }
        public string Database { get { return "dbo"; } }
        public ConnectionState State { get { return _inner == null ? ConnectionState.Closed : ConnectionState.Open; } }
        /// <summary>
        /// BeginTransaction and CreateCommand open the connection on first use; with SqlConnection,
        /// BeginTransaction and running a command need an explicit Open and throw otherwise.
        /// </summary>
        public IDbTransaction BeginTransaction() { Open(); return _inner.BeginTransaction(); }
        public IDbTransaction BeginTransaction(IsolationLevel il) { Open(); return _inner.BeginTransaction(il); }
        public void ChangeDatabase(string databaseName) { }
        public void Close() { if (_inner != null) { _inner.Dispose(); _inner = null; } }
        public IDbCommand CreateCommand() { Open(); return new HostDbCommand(_inner.CreateCommand()); }
        public void Dispose() { Close(); }
    }

    /// <summary>Command of a HostDbConnection. SQL text is kept as given except SELECT TOP n.</summary>
    public sealed class HostDbCommand : IDbCommand
    {
        /// <summary>
        /// Only a TOP right after the leading SELECT is rewritten, with LIMIT appended to the end
        /// of the whole text. SQL Server also takes TOP in subqueries, after DISTINCT and as TOP n
        /// PERCENT. Those forms pass through unchanged here, and SQLite does not accept them. For
        /// example, "SELECT TOP (5) * FROM [dbo].[X];" becomes "SELECT * FROM [dbo].[X] LIMIT 5".
        /// </summary>
        private static readonly Regex Top = new Regex(@"^(\s*SELECT\s+)TOP\s*\(?\s*(\d+)\s*\)?\s+", RegexOptions.IgnoreCase);
        private readonly SqliteCommand _inner;

        public HostDbCommand(SqliteCommand inner)
        {
            _inner = inner;
        }

        public string CommandText
        {
            get { return _inner.CommandText; }
            set
            {
                Match m = value == null ? Match.Empty : Top.Match(value);
                _inner.CommandText = m.Success
                    ? m.Groups[1].Value + value.Substring(m.Length).TrimEnd().TrimEnd(';') + " LIMIT " + m.Groups[2].Value
                    : value;
            }
        }

        public int CommandTimeout { get { return _inner.CommandTimeout; } set { _inner.CommandTimeout = value; } }
        public CommandType CommandType { get { return _inner.CommandType; } set { _inner.CommandType = value; } }
        /// <summary>
        /// The setter is ignored, so a command stays on the connection that created it, unlike
        /// SqlCommand, which can be given another connection.
        /// </summary>
        public IDbConnection Connection { get { return _inner.Connection; } set { } }
        public IDataParameterCollection Parameters { get { return _inner.Parameters; } }
        public IDbTransaction Transaction { get { return _inner.Transaction; } set { _inner.Transaction = (SqliteTransaction)value; } }
        public UpdateRowSource UpdatedRowSource { get { return _inner.UpdatedRowSource; } set { _inner.UpdatedRowSource = value; } }
        public void Cancel() { _inner.Cancel(); }
        public IDbDataParameter CreateParameter() { return _inner.CreateParameter(); }
        public void Prepare() { }
        public void Dispose() { _inner.Dispose(); }

        public int ExecuteNonQuery() { NormalizeParameters(); return _inner.ExecuteNonQuery(); }
        public IDataReader ExecuteReader() { NormalizeParameters(); return _inner.ExecuteReader(); }
        public IDataReader ExecuteReader(CommandBehavior behavior) { NormalizeParameters(); return _inner.ExecuteReader(behavior); }
        public object ExecuteScalar() { NormalizeParameters(); return _inner.ExecuteScalar(); }

        /// <summary>Dates are stored as "yyyy-MM-dd HH:mm:ss" text, so date parameters are bound that way.</summary>
        private void NormalizeParameters()
        {
            foreach (IDataParameter parameter in _inner.Parameters)
            {
                if (parameter.Value is DateTime)
                {
                    // Dates are bound as text to the whole second, so any fraction of a second is
                    // dropped; SQL Server datetime parameters keep it.
                    parameter.Value = ((DateTime)parameter.Value).ToString(CompanyDatabase.DateFormat, CultureInfo.InvariantCulture);
                    parameter.DbType = DbType.String;
                }
            }
        }
    }
}
