// Stand-in for the Jet OLE DB provider (System.Data.OleDb), handing on to SQLite through Mono.Data.Sqlite.
namespace System.Data.OleDb
{
    public sealed class OleDbDataAdapter : IDisposable
    {
        public OleDbDataAdapter(OleDbCommand selectCommand)
        {
            SelectCommand = selectCommand;
        }

        public OleDbCommand SelectCommand { get; set; }

        /// <summary>Adds the rows of the select command to the table; returns how many.</summary>
        public int Fill(DataTable dataTable)
        {
            using (OleDbDataReader reader = SelectCommand.ExecuteReader(CommandBehavior.Default))
            {
                return JetSql.Fill(dataTable, reader);
            }
        }

        public void Dispose()
        {
        }
    }
}
