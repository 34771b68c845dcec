// Stands in for the CRM's database: SQLite (Mono.Data.Sqlite) created from seed.sql.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using Mono.Data.Sqlite;

namespace CrmServer
{
    public class Database
    {
        private readonly SqliteConnection connection;

        // Opens dbPath, or a fresh in-memory database when it is null; a new database gets seed.sql.
        public Database(string dbPath, string seedPath)
        {
            bool isNew = dbPath == null || !File.Exists(dbPath);
            connection = new SqliteConnection("Data Source=" + (dbPath ?? ":memory:"));
            connection.Open();
            if (isNew)
            {
                Execute(File.ReadAllText(seedPath));
            }
        }

        public void Execute(string sql, params object[] args)
        {
            using (var command = CreateCommand(sql, args))
            {
                command.ExecuteNonQuery();
            }
        }

        public object Scalar(string sql, params object[] args)
        {
            using (var command = CreateCommand(sql, args))
            {
                var value = command.ExecuteScalar();
                return value == DBNull.Value ? null : value;
            }
        }

        private SqliteCommand CreateCommand(string sql, object[] args)
        {
            var command = connection.CreateCommand();
            command.CommandText = sql;
            for (int i = 0; i < args.Length; i++)
            {
                command.Parameters.Add(new SqliteParameter("@p" + i, args[i] ?? DBNull.Value));
            }
            return command;
        }

        // Runs one query and returns its rows as a table typed as SQL Server would type them (int, bit, datetime, ...).
        public DataTable Query(string sql, params object[] args)
        {
            var table = new DataTable("Table");
            var rows = new List<object[]>();
            string[] names;
            Type[] types;
            using (var command = CreateCommand(sql, args))
            using (var reader = command.ExecuteReader())
            {
                names = new string[reader.FieldCount];
                types = new Type[reader.FieldCount];
                for (int i = 0; i < reader.FieldCount; i++)
                {
                    names[i] = reader.GetName(i);
                    types[i] = reader.GetDataTypeName(i) == "" ? null : reader.GetFieldType(i);
                }
                while (reader.Read())
                {
                    var values = new object[reader.FieldCount];
                    reader.GetValues(values);
                    rows.Add(values);
                }
            }
            for (int i = 0; i < names.Length; i++)
            {
                var type = types[i] ?? rows.Select(r => r[i]).Where(v => v != DBNull.Value).Select(v => v.GetType()).FirstOrDefault() ?? typeof(string);
                if (type == typeof(long) && rows.All(r => r[i] == DBNull.Value || (long)r[i] >= int.MinValue && (long)r[i] <= int.MaxValue))
                {
                    type = typeof(int);
                }
                var name = string.IsNullOrEmpty(names[i]) ? "Column1" : names[i];
                for (int n = 1; table.Columns.Contains(name); n++)
                {
                    name = names[i] + n;
                }
                table.Columns.Add(name, type);
            }
            foreach (var values in rows)
            {
                var row = table.NewRow();
                for (int i = 0; i < values.Length; i++)
                {
                    row[i] = values[i] == DBNull.Value ? DBNull.Value : Convert.ChangeType(values[i], table.Columns[i].DataType, CultureInfo.InvariantCulture);
                }
                table.Rows.Add(row);
            }
            return table;
        }

        // Column name -> declared type of a table, for turning received text into stored values.
        public Dictionary<string, string> Columns(string table)
        {
            var columns = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            using (var command = CreateCommand("PRAGMA table_info(\"" + table.Replace("\"", "") + "\")", new object[0]))
            using (var reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    columns[reader.GetString(1)] = reader.GetString(2).ToUpperInvariant();
                }
            }
            return columns;
        }

        // The next key for a table; businesses and contacts share one sequence, as both can own an address.
        public int NewKey(string table, string keyColumn)
        {
            var sql = table.Equals("pbus", StringComparison.OrdinalIgnoreCase) || table.Equals("pcontact", StringComparison.OrdinalIgnoreCase)
                ? "SELECT MAX(k) FROM (SELECT MAX(ibuskey) AS k FROM pbus UNION ALL SELECT MAX(iconkey) FROM pcontact)"
                : "SELECT MAX(\"" + keyColumn + "\") FROM \"" + table + "\"";
            var max = Scalar(sql);
            return max == null ? 1 : Convert.ToInt32(max) + 1;
        }

        // Inserts the given values (received as text, or byte[] for blobs) into the table's known columns; returns the new key.
        public int Insert(string table, IDictionary<string, object> values)
        {
            var columns = Columns(table);
            var keyColumn = KeyColumn(table);
            var data = values.Where(v => columns.ContainsKey(v.Key) && !v.Key.Equals(keyColumn, StringComparison.OrdinalIgnoreCase))
                .ToDictionary(v => v.Key, v => ToDbValue(columns[v.Key], v.Value), StringComparer.OrdinalIgnoreCase);
            int key = NewKey(table, keyColumn);
            data[keyColumn] = key;
            if (columns.ContainsKey("dlastupd"))
            {
                data["dlastupd"] = Now();
            }
            var names = data.Keys.ToList();
            Execute(string.Format("INSERT INTO \"{0}\" ({1}) VALUES ({2})", table, string.Join(", ", names.Select(n => "\"" + n + "\"")),
                string.Join(", ", names.Select((n, i) => "@p" + i))), names.Select(n => data[n]).ToArray());
            return key;
        }

        // Updates the row with the given key from the values for the table's known columns.
        public void Update(string table, object key, IDictionary<string, object> values)
        {
            var columns = Columns(table);
            var keyColumn = KeyColumn(table);
            var data = values.Where(v => columns.ContainsKey(v.Key) && !v.Key.Equals(keyColumn, StringComparison.OrdinalIgnoreCase))
                .ToDictionary(v => v.Key, v => ToDbValue(columns[v.Key], v.Value), StringComparer.OrdinalIgnoreCase);
            if (columns.ContainsKey("dlastupd"))
            {
                data["dlastupd"] = Now();
            }
            var names = data.Keys.ToList();
            var args = names.Select(n => data[n]).ToList();
            args.Add(key);
            Execute(string.Format("UPDATE \"{0}\" SET {1} WHERE \"{2}\" = @p{3}", table, string.Join(", ", names.Select((n, i) => "\"" + n + "\" = @p" + i)),
                keyColumn, names.Count), args.ToArray());
        }

        // Stores the rows of <tables><TABLE><row><column>value</column>...</row></TABLE>...</tables>. A key of -1 (or empty)
        // makes a new row; a later table's -1 for a key made earlier (pticklercontacts' icomkey) takes that new key.
        // Rows with a real key are updated. Returns the first new key.
        public int Store(string xml)
        {
            var newKeys = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
            int firstKey = 0;
            foreach (var tableElement in XElement.Parse(xml).Elements())
            {
                var table = tableElement.Name.LocalName;
                var keyColumn = KeyColumn(table);
                foreach (var rowElement in tableElement.Elements("row"))
                {
                    var values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
                    foreach (var field in rowElement.Elements())
                    {
                        values[field.Name.LocalName] = field.Value;
                    }
                    foreach (var name in values.Keys.ToList())
                    {
                        if (!name.Equals(keyColumn, StringComparison.OrdinalIgnoreCase) && (string)values[name] == "-1" && newKeys.ContainsKey(name))
                        {
                            values[name] = newKeys[name].ToString(CultureInfo.InvariantCulture);
                        }
                    }
                    object keyText;
                    values.TryGetValue(keyColumn, out keyText);
                    int key;
                    if (!int.TryParse((string)keyText, out key) || key <= 0)
                    {
                        key = Insert(table, values);
                        newKeys[keyColumn] = key;
                        if (firstKey == 0)
                        {
                            firstKey = key;
                        }
                    }
                    else
                    {
                        Update(table, key, values);
                    }
                }
            }
            return firstKey;
        }

        private string KeyColumn(string table)
        {
            using (var command = CreateCommand("PRAGMA table_info(\"" + table.Replace("\"", "") + "\")", new object[0]))
            using (var reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    if (Convert.ToInt32(reader.GetValue(5)) == 1)
                    {
                        return reader.GetString(1);
                    }
                }
            }
            throw new Exception("Unknown table " + table);
        }

        public static string Now()
        {
            return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        }

        // Received text -> stored value by the column's declared type; empty text is NULL for all but text columns.
        private static object ToDbValue(string type, object value)
        {
            if (value == null || value is byte[])
            {
                return value;
            }
            var text = (string)value;
            if (type.StartsWith("TEXT"))
            {
                return text;
            }
            if (text.Trim() == "")
            {
                return null;
            }
            if (type == "BIT")
            {
                return text.Trim() == "1" || text.Trim().Equals("true", StringComparison.OrdinalIgnoreCase) ? 1 : 0;
            }
            if (type == "BLOB")
            {
                return Convert.FromBase64String(text);
            }
            if (type == "DATETIME")
            {
                return FormatDate(ParseDate(text));
            }
            return text.Trim();
        }

        private static readonly string[] dateFormats =
        {
            "yyyy-MM-dd HH:mm:ss:fff", "yyyy-MM-dd HH:mm:ss.fff", "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd HH:mm", "yyyy-MM-dd hh:mm",
            "yyyy-MM-dd", "yyyy-MM-d"
        };

        public static DateTime ParseDate(string text)
        {
            DateTime date;
            if (DateTime.TryParseExact(text.Trim(), dateFormats, CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
            {
                return date;
            }
            if (text.Contains("T"))
            {
                return XmlConvert.ToDateTime(text.Trim(), XmlDateTimeSerializationMode.RoundtripKind);
            }
            return DateTime.Parse(text, CultureInfo.InvariantCulture);
        }

        public static string FormatDate(DateTime date)
        {
            return date.ToString(date.Millisecond == 0 ? "yyyy-MM-dd HH:mm:ss" : "yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);
        }
    }
}
