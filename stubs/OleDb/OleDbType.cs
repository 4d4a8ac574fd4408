// Stand-in for the Jet OLE DB provider (System.Data.OleDb), handing on to SQLite through Mono.Data.Sqlite.
namespace System.Data.OleDb
{
    /// <summary>The OleDb type codes (values as in System.Data); the stand-in uses Date/DBDate/DBTimeStamp to read text as a date.</summary>
    public enum OleDbType
    {
        Empty = 0, SmallInt = 2, Integer = 3, Single = 4, Double = 5, Currency = 6, Date = 7, BSTR = 8,
        Boolean = 11, Variant = 12, Decimal = 14, TinyInt = 16, UnsignedTinyInt = 17, BigInt = 20,
        Char = 129, WChar = 130, Numeric = 131, DBDate = 133, DBTime = 134, DBTimeStamp = 135,
        VarChar = 200, LongVarChar = 201, VarWChar = 202, LongVarWChar = 203
    }
}
