// Stand-in for the Jet OLE DB provider (System.Data.OleDb), handing on to SQLite through Mono.Data.Sqlite.
namespace System.Data.OleDb
{
    using System.Collections.Generic;
    using Mono.Data.Sqlite;

    public sealed class OleDbDataReader : IDisposable
    {
        private readonly SqliteCommand command;
        private readonly SqliteDataReader inner;

        internal OleDbDataReader(SqliteCommand command, SqliteDataReader inner)
        {
            this.command = command;
            this.inner = inner;
        }

        public int FieldCount
        {
            get { return inner.FieldCount; }
        }

        public bool HasRows
        {
            get { return inner.HasRows; }
        }

        public bool IsClosed
        {
            get { return inner.IsClosed; }
        }

        public object this[int i]
        {
            get { return GetValue(i); }
        }

        public object this[string name]
        {
            get { return GetValue(inner.GetOrdinal(name)); }
        }

        public bool Read()
        {
            return inner.Read();
        }

        public string GetName(int i)
        {
            return inner.GetName(i);
        }

        public object GetValue(int i)
        {
            return JetSql.Read(inner, i);
        }

        public bool IsDBNull(int i)
        {
            return inner.IsDBNull(i);
        }

        /// <summary>Closes the reader (and the connection, if asked for with CommandBehavior.CloseConnection).</summary>
        public void Close()
        {
            if (!inner.IsClosed) inner.Close();
            // Closing also disposes the SqliteCommand the reader was made from, which the real
            // OleDbDataReader leaves to its caller.
            command.Dispose();
        }

        public void Dispose()
        {
            Close();
        }

        internal Type ColumnType(int i, List<object[]> rows)
        {
            return string.IsNullOrEmpty(inner.GetDataTypeName(i)) ? JetSql.TypeOfValues(rows, i) : inner.GetFieldType(i);
        }
    }
}
