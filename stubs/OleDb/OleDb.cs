// Stand-in for System.Data.OleDb over the Access/Jet OLE DB engine, which can't be had here (Mono's
// OleDb is not implemented). It holds only the members that IB.CamadaAcessoDadosAcess calls and does
// the work on SQLite through Mono.Data.Sqlite, on the file named by the connection string's Data
// Source. Compiled into IB.CamadaAcessoDadosAcess, where these types take precedence (CS0436).
using System.Data.Common;
using System.Globalization;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public enum OleDbType
    {
        SmallInt = DbType.Int16,
        Integer = DbType.Int32,
        Double = DbType.Double,
        DBDate = DbType.Date,
        VarWChar = DbType.String
    }

    public class OleDbConnection
    {
        internal readonly SqliteConnection sqlite;

        // Provider, User ID and Password are Jet's; SQLite needs only the file.
        public OleDbConnection(string connectionString)
        {
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
            builder.ConnectionString = connectionString;
            sqlite = new SqliteConnection("Data Source=" + builder["Data Source"]);
        }

        public void Open()
        {
            sqlite.Open();
        }

        public void Close()
        {
            sqlite.Close();
        }

        // SQLite's BEGIN IMMEDIATE: other writers wait until Commit, or until Close rolls it back.
        public OleDbTransaction BeginTransaction()
        {
            return new OleDbTransaction(sqlite.BeginTransaction());
        }
    }

    public class OleDbTransaction
    {
        internal readonly SqliteTransaction sqlite;

        internal OleDbTransaction(SqliteTransaction sqlite)
        {
            this.sqlite = sqlite;
        }

        public void Commit()
        {
            sqlite.Commit();
        }
    }

    public class OleDbCommand
    {
        internal readonly SqliteCommand sqlite;
        private readonly OleDbParameterCollection parameters;

        public OleDbCommand(string cmdText, OleDbConnection connection)
        {
            sqlite = new SqliteCommand(connection.sqlite);
            parameters = new OleDbParameterCollection(sqlite.Parameters);
            CommandText = cmdText;
        }

        // Jet's #month/day/year# date literal becomes SQLite's 'yyyy-MM-dd' text, which compares
        // with the stored dates; an impossible date fails, as in Jet.
        public string CommandText
        {
            get { return sqlite.CommandText; }
            set
            {
                sqlite.CommandText = Regex.Replace(value, @"#(\d+)/(\d+)/(\d+)#", m => "'" + new DateTime(
                    int.Parse(m.Groups[3].Value), int.Parse(m.Groups[1].Value), int.Parse(m.Groups[2].Value))
                    .ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) + "'");
            }
        }

        public OleDbTransaction Transaction
        {
            set { sqlite.Transaction = value.sqlite; }
        }

        public OleDbParameterCollection Parameters
        {
            get { return parameters; }
        }

        public int ExecuteNonQuery()
        {
            return sqlite.ExecuteNonQuery();
        }
    }

    public class OleDbParameter
    {
        // Left unnamed, so that SQLite binds it to the next ?, by position as OLE DB does.
        internal readonly SqliteParameter sqlite = new SqliteParameter();

        public OleDbParameter(string name, OleDbType dataType, int size, string srcColumn)
        {
            sqlite.DbType = (DbType)dataType;
            sqlite.Size = size;
            sqlite.SourceColumn = srcColumn;
        }

        internal OleDbParameter(object value)
        {
            sqlite.Value = value;
        }
    }

    public class OleDbParameterCollection
    {
        private readonly SqliteParameterCollection sqlite;

        internal OleDbParameterCollection(SqliteParameterCollection sqlite)
        {
            this.sqlite = sqlite;
        }

        public OleDbParameter Add(OleDbParameter value)
        {
            sqlite.Add(value.sqlite);
            return value;
        }

        public OleDbParameter AddWithValue(string parameterName, object value)
        {
            return Add(new OleDbParameter(value));
        }
    }

    public class OleDbDataAdapter
    {
        internal readonly SqliteDataAdapter sqlite;
        private readonly OleDbCommand selectCommand;

        public OleDbDataAdapter(string selectCommandText, OleDbConnection selectConnection)
        {
            selectCommand = new OleDbCommand(selectCommandText, selectConnection);
            sqlite = new SqliteDataAdapter(selectCommand.sqlite);
        }

        public OleDbCommand SelectCommand
        {
            get { return selectCommand; }
        }

        public DataTableMappingCollection TableMappings
        {
            get { return sqlite.TableMappings; }
        }

        public int Fill(DataSet dataSet, string srcTable)
        {
            return sqlite.Fill(dataSet, srcTable);
        }

        public int Update(DataTable dataTable)
        {
            return sqlite.Update(dataTable);
        }

        public int Update(DataSet dataSet, string srcTable)
        {
            return sqlite.Update(dataSet, srcTable);
        }
    }

    /// <summary>
    /// Generates the adapter's insert, update and delete commands from its select, as OLE DB's does.
    /// </summary>
    public class OleDbCommandBuilder
    {
        private readonly SqliteCommandBuilder sqlite;

        public OleDbCommandBuilder(OleDbDataAdapter adapter)
        {
            sqlite = new SqliteCommandBuilder(adapter.sqlite);
        }
    }
}
