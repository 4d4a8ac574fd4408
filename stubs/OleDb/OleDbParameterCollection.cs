// Stand-in for the Jet OLE DB provider (System.Data.OleDb), handing on to SQLite through Mono.Data.Sqlite.
namespace System.Data.OleDb
{
    using System.Collections.Generic;

    public sealed class OleDbParameterCollection
    {
        private readonly List<OleDbParameter> items = new List<OleDbParameter>();

        public int Count
        {
            get { return items.Count; }
        }

        public OleDbParameter this[int index]
        {
            get { return items[index]; }
        }

        public OleDbParameter Add(OleDbParameter value)
        {
            // A null parameter is added here, where the real collection throws
            // ArgumentNullException.
            items.Add(value);
            return value;
        }

        public void AddRange(Array values)
        {
            foreach (OleDbParameter p in values) items.Add(p);
        }

        public void Clear()
        {
            items.Clear();
        }
    }
}
