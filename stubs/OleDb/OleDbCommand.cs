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
        /// <summary>
        /// CommandType is stored but never read, so every command runs as SQL text; the real
        /// OleDbCommand also honors StoredProcedure and TableDirect.
        /// </summary>
        public CommandType CommandType { get; set; }
        public OleDbConnection Connection { get; set; }
        public OleDbTransaction Transaction { get; set; }
        public OleDbParameterCollection Parameters { get; private set; }

        public int ExecuteNonQuery()
        {
            return Run(delegate(SqliteCommand cmd) { return cmd.ExecuteNonQuery(); }, true);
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
            return Run(delegate(SqliteCommand cmd) { return new OleDbDataReader(cmd, cmd.ExecuteReader(behavior)); }, false);
        }

        public void Dispose()
        {
        }

        /// <summary>Runs the translated text; where Jet would read a select-list alias, tries again with it put in.</summary>
        private T Run<T>(Func<SqliteCommand, T> run, bool dispose)
        {
            string sql = JetSql.Translate(CommandText ?? "");
            while (true)
            {
                SqliteCommand cmd = Build(sql);
                try
                {
                    T result = run(cmd);
                    if (dispose) cmd.Dispose();
                    return result;
                }
                catch (SqliteException e)
                {
                    // On a SqliteException the text is rewritten by JetSql.InlineAlias and run
                    // again until that returns null, then rethrown; the real OleDbCommand runs the
                    // text once and throws OleDbException.
                    cmd.Dispose();
                    sql = JetSql.InlineAlias(sql, e.Message);
                    if (sql == null) throw;
                }
            }
        }

        private SqliteCommand Build(string sql)
        {
            if (Connection == null || Connection.State != ConnectionState.Open)
                throw new InvalidOperationException("The command needs an open connection.");
            SqliteCommand cmd = Connection.Inner.CreateCommand();
            cmd.CommandText = sql;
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
