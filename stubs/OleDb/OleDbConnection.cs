// Stand-in for the Jet OLE DB provider (System.Data.OleDb), handing on to SQLite through Mono.Data.Sqlite.
// Only the members that SQLHelper, the DAL and ReportTemplate call. The file named by "Data Source" is the database.
namespace System.Data.OleDb
{
    using System.IO;
    using Mono.Data.Sqlite;

    public sealed class OleDbConnection : IDisposable
    {
        private SqliteConnection inner;

        static OleDbConnection()
        {
            JetSql.RegisterFunctions();
        }

        public OleDbConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public string ConnectionString { get; set; }

        public ConnectionState State
        {
            get { return inner == null ? ConnectionState.Closed : inner.State; }
        }

        internal SqliteConnection Inner
        {
            get { return inner; }
        }

        /// <summary>Opens (or creates) the SQLite file named by the Jet connection string's Data Source.</summary>
        public void Open()
        {
            if (State == ConnectionState.Open) throw new InvalidOperationException("The connection is already open.");
            if (inner != null) inner.Dispose();
            string file = DataSource(ConnectionString);
            if (string.IsNullOrEmpty(file)) throw new InvalidOperationException("The connection string names no Data Source.");
            if (Path.DirectorySeparatorChar == '/') file = file.Replace('\\', '/');
            inner = new SqliteConnection("Data Source=" + file);
            inner.Open();
        }

        public void Close()
        {
            if (inner != null) inner.Close();
        }

        public void Dispose()
        {
            if (inner != null) inner.Dispose();
            inner = null;
        }

        public OleDbTransaction BeginTransaction()
        {
            return new OleDbTransaction(this, inner.BeginTransaction());
        }

        private static string DataSource(string connectionString)
        {
            foreach (string part in (connectionString ?? "").Split(';'))
            {
                int eq = part.IndexOf('=');
                if (eq > 0 && part.Substring(0, eq).Trim().Equals("Data Source", StringComparison.OrdinalIgnoreCase))
                    return part.Substring(eq + 1).Trim().Trim('"', '\'');
            }
            return null;
        }
    }
}
