// Replacement for the ADODB COM library (ActiveX Data Objects), which is not on this machine. It
// has only what CommonFiles' addressBookdbe calls, and hands the SQL on to SQLite through
// Mono.Data.Sqlite, with the connection string as given ("Data Source=<file>").
using System.Collections;
using System.Collections.Generic;
using Mono.Data.Sqlite;

namespace ADODB
{
    public class Property
    {
        public string Name { get; set; }
        public object Value { get; set; }
    }

    public class Field
    {
        public object Value { get; internal set; }
    }

    public class Fields
    {
        private readonly object[] values;

        internal Fields(object[] values)
        {
            this.values = values;
        }

        /// <summary>
        /// A NULL column reads as a null Value, as in ADO.
        /// </summary>
        public Field this[object index]
        {
            get
            {
                object value = values[System.Convert.ToInt32(index)];
                return new Field { Value = value is System.DBNull ? null : value };
            }
        }
    }

    public class Command
    {
        private string connectionString;

        public string CommandText { get; set; }

        public IEnumerable Properties { get; } = new List<Property> { new Property { Name = "Page size", Value = 0 } };

        public void let_ActiveConnection(object connection)
        {
            connectionString = (string)connection;
        }

        public Recordset Execute(out object RecordsAffected, ref object Parameters, int Options)
        {
            List<object[]> rows = new List<object[]>();
            using (SqliteConnection connection = new SqliteConnection(connectionString))
            {
                connection.Open();
                using (SqliteCommand command = new SqliteCommand(CommandText, connection))
                using (SqliteDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        object[] row = new object[reader.FieldCount];
                        reader.GetValues(row);
                        rows.Add(row);
                    }
                    RecordsAffected = reader.RecordsAffected;
                }
            }
            return new Recordset(rows);
        }
    }

    /// <summary>
    /// A forward-only recordset over the rows the command read.
    /// </summary>
    public class Recordset
    {
        private readonly List<object[]> rows;
        private int position;

        internal Recordset(List<object[]> rows)
        {
            this.rows = rows;
        }

        public bool EOF
        {
            get { return position >= rows.Count; }
        }

        public Fields Fields
        {
            get { return new Fields(rows[position]); }
        }

        public void MoveNext()
        {
            position++;
        }

        public void Close()
        {
            rows.Clear();
        }
    }
}
