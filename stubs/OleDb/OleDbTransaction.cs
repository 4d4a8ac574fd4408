// Stand-in for the Jet OLE DB provider (System.Data.OleDb), handing on to SQLite through Mono.Data.Sqlite.
namespace System.Data.OleDb
{
    using Mono.Data.Sqlite;

    public sealed class OleDbTransaction : IDisposable
    {
        internal readonly SqliteTransaction Inner;

        internal OleDbTransaction(OleDbConnection connection, SqliteTransaction inner)
        {
            Connection = connection;
            Inner = inner;
        }

        public OleDbConnection Connection { get; private set; }

        public void Commit()
        {
            Inner.Commit();
        }

        public void Rollback()
        {
            Inner.Rollback();
        }

        public void Dispose()
        {
            Inner.Dispose();
        }
    }
}
