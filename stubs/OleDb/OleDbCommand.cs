// Stand-in for the Jet OLE DB provider (System.Data.OleDb), handing on to SQLite through Mono.Data.Sqlite.
// The Jet SQL text is rewritten by JetSql; ? markers are bound by position, names ignored.
namespace System.Data.OleDb
{
    using Mono.Data.Sqlite;

    public sealed class OleDbCommand : IDisposable
    {
        public OleDbCommand()
        {
            Parameters = new OleDbParameterCollection();
            CommandType = CommandType.Text;
        }

        public OleDbCommand(string cmdText, OleDbConnection connection)
            : this()
        {
            CommandText = cmdText;
            Connection = connection;
        }

        public string CommandText { get; set; }
        public int CommandTimeout { get; set; }
        public CommandType CommandType { get; set; }
        public OleDbConnection Connection { get; set; }
        public OleDbTransaction Transaction { get; set; }
        public OleDbParameterCollection Parameters { get; private set; }

        public int ExecuteNonQuery()
        {
            using (SqliteCommand cmd = Build())
            {
                return cmd.ExecuteNonQuery();
            }
        }

        public object ExecuteScalar()
        {
            using (OleDbDataReader reader = ExecuteReader(CommandBehavior.Default))
            {
                return reader.Read() ? reader.GetValue(0) : null;
            }
        }

        public OleDbDataReader ExecuteReader(CommandBehavior behavior)
        {
            SqliteCommand cmd = Build();
            return new OleDbDataReader(cmd, cmd.ExecuteReader(behavior));
        }

        public void Dispose()
        {
        }

        private SqliteCommand Build()
        {
            if (Connection == null || Connection.State != ConnectionState.Open)
                throw new InvalidOperationException("The command needs an open connection.");
            SqliteCommand cmd = Connection.Inner.CreateCommand();
            cmd.CommandText = JetSql.Translate(CommandText ?? "");
            if (CommandTimeout > 0) cmd.CommandTimeout = CommandTimeout;
            if (Transaction != null) cmd.Transaction = Transaction.Inner;
            for (int i = 0; i < Parameters.Count; i++)
            {
                SqliteParameter p = cmd.CreateParameter();
                p.Value = JetSql.ToSqlite(Parameters[i].Value, Parameters[i].OleDbType);
                cmd.Parameters.Add(p);
            }
            return cmd;
        }
    }
}
