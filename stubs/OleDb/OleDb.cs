// Stand-in for the Jet OLE DB provider, which Mono does not have ("OleDb is not implemented").
// These System.Data.OleDb classes are compiled into the program and shadow Mono's; they hand the
// work to SQLite through Mono.Data.Sqlite, so a ".mdb" file here is an SQLite file. The SQL runs
// as given; only what SQLite cannot take is translated (Jet's IDENTITY (1,1) column). Date
// parameters are stored as "yyyy-MM-dd HH:mm:ss" text, which sorts and compares as time does.
// Only the members the program calls are here.
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public enum OleDbType
    {
        Date = 7,
    }

    public class OleDbConnection
    {
        internal SqliteConnection Sqlite;

        public string ConnectionString { get; set; }

        /// <summary>Opens the file named by Data Source; backslashes in the path become slashes.</summary>
        public void Open()
        {
            Match m = Regex.Match(ConnectionString, @"Data Source\s*=\s*([^;]*)", RegexOptions.IgnoreCase);
            Sqlite = new SqliteConnection("Data Source=" + m.Groups[1].Value.Trim().Replace('\\', '/'));
            Sqlite.Open();
        }

        public void Close()
        {
            if (Sqlite != null) Sqlite.Close();
        }

        public OleDbCommand CreateCommand()
        {
            return new OleDbCommand { Connection = this };
        }
    }

    public class OleDbCommand : IDisposable
    {
        public OleDbConnection Connection { get; set; }
        public string CommandText { get; set; }
        public OleDbParameterCollection Parameters { get; private set; } = new OleDbParameterCollection();

        internal SqliteCommand ToSqlite()
        {
            string sql = Regex.Replace(CommandText, @"\bint\s+IDENTITY\s*\(\s*1\s*,\s*1\s*\)", "INTEGER", RegexOptions.IgnoreCase);
            SqliteCommand cmd = new SqliteCommand(sql, Connection.Sqlite);
            foreach (OleDbParameter p in Parameters.List)
            {
                object value = p.Value;
                if (p.OleDbType == OleDbType.Date && value is DateTime)
                    value = ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
                cmd.Parameters.Add(new SqliteParameter { Value = value ?? DBNull.Value });
            }
            return cmd;
        }

        public int ExecuteNonQuery()
        {
            using (SqliteCommand cmd = ToSqlite())
                return cmd.ExecuteNonQuery();
        }

        public OleDbDataReader ExecuteReader()
        {
            return new OleDbDataReader(ToSqlite().ExecuteReader());
        }

        public void Dispose()
        {
        }
    }

    public class OleDbParameter
    {
        public string ParameterName { get; set; }
        public OleDbType? OleDbType { get; set; }
        public object Value { get; set; }
    }

    public class OleDbParameterCollection
    {
        internal List<OleDbParameter> List = new List<OleDbParameter>();

        public void Clear()
        {
            List.Clear();
        }

        public OleDbParameter Add(string name, OleDbType type)
        {
            OleDbParameter p = new OleDbParameter { ParameterName = name, OleDbType = type };
            List.Add(p);
            return p;
        }

        public OleDbParameter AddWithValue(string name, object value)
        {
            OleDbParameter p = new OleDbParameter { ParameterName = name, Value = value };
            List.Add(p);
            return p;
        }
    }

    public class OleDbDataReader
    {
        SqliteDataReader reader;

        internal OleDbDataReader(SqliteDataReader reader)
        {
            this.reader = reader;
        }

        public bool HasRows { get { return reader.HasRows; } }

        public int FieldCount { get { return reader.FieldCount; } }

        public bool Read()
        {
            return reader.Read();
        }

        public DateTime GetDateTime(int i)
        {
            return Convert.ToDateTime(reader.GetValue(i), CultureInfo.InvariantCulture);
        }

        public void Close()
        {
            reader.Close();
        }
    }

    public class OleDbDataAdapter : IDisposable
    {
        OleDbCommand command;

        public OleDbDataAdapter(string sql, OleDbConnection connection)
        {
            command = new OleDbCommand { Connection = connection, CommandText = sql };
        }

        public int Fill(DataSet dataSet)
        {
            using (SqliteDataAdapter adapter = new SqliteDataAdapter(command.ToSqlite()))
                return adapter.Fill(dataSet);
        }

        public void Dispose()
        {
        }
    }

    public class OleDbCommandBuilder
    {
        public OleDbCommandBuilder(OleDbDataAdapter adapter)
        {
        }
    }
}
