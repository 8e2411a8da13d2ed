// Stand-in for the Microsoft ACE OLEDB provider (System.Data.OleDb), which neither this machine nor Mono
// has: Mono's own OleDbConnection throws "OleDb is not implemented". Compiled into ChurchCerts off Windows
// only (see src/ChurchCerts.csproj), it holds just the members that src/ calls and hands the Jet SQL of
// src/ to SQLite through Mono.Data.Sqlite. The database file named by Data Source is a SQLite file; where it
// does not exist yet, it is made from the script of the same name beside it (ChurchCerts.sql).
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public class OleDbConnection : IDisposable
    {
        private readonly string m_DataSource;
        internal readonly SqliteConnection m_Sqlite;

        static OleDbConnection()
        {
            SqliteFunction.RegisterFunction(typeof(JetFormat));
        }

        //Provider and the database password are not used; a \ in Data Source is a folder separator
        public OleDbConnection(string ConnectionString)
        {
            m_DataSource = Regex.Match(ConnectionString, "Data Source=([^;]*)", RegexOptions.IgnoreCase).Groups[1].Value.Replace('\\', Path.DirectorySeparatorChar);
            m_Sqlite = new SqliteConnection("Data Source=" + m_DataSource);
        }

        public ConnectionState State
        {
            get { return m_Sqlite.State; }
        }

        public void Open()
        {
            string Script = File.Exists(m_DataSource) ? null : File.ReadAllText(Path.ChangeExtension(m_DataSource, ".sql"));
            m_Sqlite.Open();
            if (Script != null)
            {
                using (SqliteCommand Create = new SqliteCommand(Script, m_Sqlite))
                {
                    Create.ExecuteNonQuery();
                }
            }
        }

        public void Close()
        {
            m_Sqlite.Close();
        }

        public void Dispose()
        {
            m_Sqlite.Dispose();
        }
    }

    public class OleDbParameterCollection
    {
        internal readonly List<object> m_Values = new List<object>();

        //as in OleDb, the ? parameters are bound by position and their names are not used
        public void AddWithValue(string ParameterName, object Value)
        {
            m_Values.Add(Value);
        }
    }

    public class OleDbCommand : IDisposable
    {
        internal readonly OleDbConnection m_Connection;
        private readonly OleDbParameterCollection m_Parameters = new OleDbParameterCollection();

        public OleDbCommand(string CommandText, OleDbConnection Connection)
        {
            this.CommandText = CommandText;
            m_Connection = Connection;
        }

        public string CommandText { get; set; }

        public OleDbParameterCollection Parameters
        {
            get { return m_Parameters; }
        }

        public int ExecuteNonQuery()
        {
            using (SqliteCommand Command = ToSqlite())
            {
                return Command.ExecuteNonQuery();
            }
        }

        //a Jet Long is an Int32: the callers cast Select @@Identity with (int)
        public object ExecuteScalar()
        {
            using (SqliteCommand Command = ToSqlite())
            {
                object Value = Command.ExecuteScalar();
                return Value is long ? Convert.ToInt32(Value) : Value;
            }
        }

        public void Dispose()
        {
        }

        internal SqliteCommand ToSqlite()
        {
            SqliteCommand Command = new SqliteCommand(JetSql.ToSqlite(CommandText), m_Connection.m_Sqlite);
            for (int i = 0; i < m_Parameters.m_Values.Count; i++)
            {
                object Value = m_Parameters.m_Values[i];
                Command.Parameters.AddWithValue("@p" + i, Value is DateTime ? JetSql.DateText((DateTime)Value) : Value);
            }
            return Command;
        }
    }

    public class OleDbDataAdapter : IDisposable
    {
        private readonly OleDbCommand m_Command;

        public OleDbDataAdapter(OleDbCommand SelectCommand)
        {
            m_Command = SelectCommand;
        }

        public int Fill(DataSet DataSet)
        {
            return FillWith(Adapter => Adapter.Fill(DataSet));
        }

        public int Fill(DataTable DataTable)
        {
            return FillWith(Adapter => Adapter.Fill(DataTable));
        }

        //as ADO.NET adapters do, a closed connection is opened for the fill and closed again
        private int FillWith(Func<SqliteDataAdapter, int> Fill)
        {
            OleDbConnection Connection = m_Command.m_Connection;
            bool WasClosed = Connection.State == ConnectionState.Closed;
            if (WasClosed)
                Connection.Open();
            try
            {
                using (SqliteCommand Command = m_Command.ToSqlite())
                using (SqliteDataAdapter Adapter = new SqliteDataAdapter(Command))
                {
                    return Fill(Adapter);
                }
            }
            finally
            {
                if (WasClosed)
                    Connection.Close();
            }
        }

        public void Dispose()
        {
        }
    }

    //the Jet SQL that src/ writes, turned into SQLite's; dates are stored as text that sorts as they do
    internal static class JetSql
    {
        public static string DateText(DateTime Value)
        {
            return Value.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        }

        public static string ToSqlite(string SQL)
        {
            if (Regex.IsMatch(SQL, @"^\s*select\s+@@identity\s*$", RegexOptions.IgnoreCase))
                return "select last_insert_rowid()";
            string Limit = "";
            Match Top = Regex.Match(SQL, @"^\s*select\s+top\s+(\d+)", RegexOptions.IgnoreCase);
            if (Top.Success)
            {
                Limit = " limit " + Top.Groups[1].Value;
                SQL = "select" + SQL.Substring(Top.Length);
            }
            StringBuilder Result = new StringBuilder();
            int Parameter = 0;
            //quoted strings are kept as they are; only the SQL between them is turned
            foreach (Match Part in Regex.Matches(SQL, "'(?:[^']|'')*'?|[^']+"))
            {
                string Text = Part.Value;
                if (!Text.StartsWith("'"))
                {
                    Text = Regex.Replace(Text, @"#(\d\d)/(\d\d)/(\d{4})#", "'$3-$1-$2 00:00:00'");
                    Text = Regex.Replace(Text, @"\blen\s*\(", "length(", RegexOptions.IgnoreCase);
                    Text = Text.Replace("&", "||");
                    Text = Regex.Replace(Text, @"\?", Mark => "@p" + Parameter++);
                }
                Result.Append(Text);
            }
            return Result + Limit;
        }
    }

    //Jet's Format(date, 'dd/mmm/yyyy') on a date stored as text; in Jet's format m is the month
    [SqliteFunction(Name = "Format", Arguments = 2, FuncType = FunctionType.Scalar)]
    internal class JetFormat : SqliteFunction
    {
        public override object Invoke(object[] args)
        {
            if (args[0] is DBNull)
                return DBNull.Value;
            DateTime Value = DateTime.Parse(Convert.ToString(args[0]), CultureInfo.InvariantCulture);
            return Value.ToString(Convert.ToString(args[1]).Replace('m', 'M'), CultureInfo.InvariantCulture);
        }
    }
}
