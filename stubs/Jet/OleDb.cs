// Stand-in for the Jet 4.0 OLE DB provider behind System.Data.OleDb, which Mono does not implement.
// These types take the place of the framework's (hence the compiler's warning CS0436) and hand the
// work to SQLite through Mono.Data.Sqlite, on the file that the connection string's Data Source
// names. The code's SQL stays as written: what Jet spells differently is translated here, and
// values come back in Jet's types.
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public sealed class OleDbConnection : IDisposable
    {
        internal readonly SqliteConnection Sqlite;

        public OleDbConnection(string connectionString)
        {
            Match source = Regex.Match(connectionString, @"Data Source=([^;]*)", RegexOptions.IgnoreCase);
            Sqlite = new SqliteConnection("Data Source=" + source.Groups[1].Value.Trim() + ";FailIfMissing=True");
        }

        public void Open()
        {
            Sqlite.Open();
        }

        public OleDbCommand CreateCommand()
        {
            return new OleDbCommand(null, this);
        }

        public void Dispose()
        {
            Sqlite.Dispose();
        }
    }

    /// <summary>
    /// Jet binds parameters by position, whatever their names; one given beyond the statement's
    /// markers is left unused.
    /// </summary>
    public sealed class OleDbParameter
    {
        internal readonly object Value;

        public OleDbParameter(string name, object value)
        {
            Value = value;
        }
    }

    public sealed class OleDbParameterCollection : List<OleDbParameter>
    {
    }

    public sealed class OleDbCommand : IDisposable
    {
        private static readonly Regex Top = new Regex(@"\b(select\s+)top\s+(\d+)\s+", RegexOptions.IgnoreCase);
        private readonly OleDbConnection m_connection;

        public OleDbCommand(string commandText, OleDbConnection connection)
        {
            CommandText = commandText;
            m_connection = connection;
            Parameters = new OleDbParameterCollection();
        }

        public string CommandText { get; set; }

        public OleDbParameterCollection Parameters { get; private set; }

        public int ExecuteNonQuery()
        {
            using (SqliteCommand command = Prepare())
            {
                return command.ExecuteNonQuery();
            }
        }

        public OleDbDataReader ExecuteReader()
        {
            SqliteCommand command = Prepare();
            return new OleDbDataReader(command, command.ExecuteReader());
        }

        public void Dispose()
        {
        }

        private SqliteCommand Prepare()
        {
            int markers;
            SqliteCommand command = m_connection.Sqlite.CreateCommand();
            command.CommandText = ToSqlite(CommandText, out markers);
            if (markers > Parameters.Count)
            {
                throw new InvalidOperationException("No value given for one or more required parameters.");
            }
            for (int i = 0; i < markers; i++)
            {
                command.Parameters.Add(new SqliteParameter("@j" + i, Parameters[i].Value));
            }
            return command;
        }

        /// <summary>
        /// Jet's parameters are the markers of the statement: each "?", and each name once, however
        /// often it stands there. They take the values given in the order they first appear, and
        /// become "@j0", "@j1", ... for SQLite. "select top N ..." becomes "select ... limit N" at
        /// the end of its own select, inside a sub-select too.
        /// </summary>
        internal static string ToSqlite(string jet, out int markers)
        {
            StringBuilder sql = new StringBuilder();
            List<string> names = new List<string>();
            bool quoted = false;
            markers = 0;
            for (int i = 0; i < jet.Length; i++)
            {
                char c = jet[i];
                quoted ^= c == '\'';
                if (!quoted && (c == '@' || c == '?'))
                {
                    int start = i;
                    while (c == '@' && i + 1 < jet.Length && (char.IsLetterOrDigit(jet[i + 1]) || jet[i + 1] == '_'))
                    {
                        i++;
                    }
                    string name = c == '@' ? jet.Substring(start, i - start + 1) : null;
                    int index = name == null ? -1 : names.IndexOf(name);
                    if (index < 0)
                    {
                        index = markers++;
                        names.Add(name);
                    }
                    sql.Append("@j" + index);
                }
                else
                {
                    sql.Append(c);
                }
            }

            string text = sql.ToString();
            for (Match top = Top.Match(text); top.Success; top = Top.Match(text))
            {
                int start = top.Index + top.Length;
                int end = start;
                for (int depth = 0; end < text.Length && (text[end] != ')' || depth > 0); end++)
                {
                    depth += text[end] == '(' ? 1 : text[end] == ')' ? -1 : 0;
                }
                text = text.Substring(0, top.Index) + top.Groups[1].Value + text.Substring(start, end - start).TrimEnd()
                    + " limit " + top.Groups[2].Value + text.Substring(end);
            }
            return text;
        }
    }

    public sealed class OleDbDataReader : IDisposable
    {
        private readonly SqliteCommand m_command;
        private readonly SqliteDataReader m_reader;

        internal OleDbDataReader(SqliteCommand command, SqliteDataReader reader)
        {
            m_command = command;
            m_reader = reader;
        }

        public int FieldCount
        {
            get { return m_reader.FieldCount; }
        }

        public object this[int i]
        {
            get { return JetValue(i); }
        }

        public object this[string name]
        {
            get { return JetValue(m_reader.GetOrdinal(name)); }
        }

        public bool Read()
        {
            return m_reader.Read();
        }

        public string GetName(int i)
        {
            return m_reader.GetName(i);
        }

        public void Dispose()
        {
            m_reader.Dispose();
            m_command.Dispose();
        }

        /// <summary>
        /// Jet's types: a Yes/No column reads as bool, a Byte column as byte, a Date/Time as
        /// DateTime, and every other integer as a 32-bit Long.
        /// </summary>
        private object JetValue(int i)
        {
            object value = m_reader.GetValue(i);
            if (value is DBNull)
            {
                return value;
            }
            switch ((m_reader.GetDataTypeName(i) ?? string.Empty).ToUpperInvariant())
            {
                case "BIT":
                    return Convert.ToBoolean(value);
                case "BYTE":
                    return Convert.ToByte(value);
                case "DATETIME":
                    return Convert.ToDateTime(value, CultureInfo.InvariantCulture);
            }
            return value is long ? (object)Convert.ToInt32(value) : value;
        }
    }
}
