// Stand-in for the Jet OLE DB provider (System.Data.OleDb), handing on to SQLite through Mono.Data.Sqlite.
// The Jet (VBA) functions that the program's SQL calls, registered with SQLite under their Jet names.
namespace System.Data.OleDb
{
    using System.Globalization;
    using System.Text;
    using Mono.Data.Sqlite;

    internal static class JetFunctions
    {
        private static bool IsNull(object v)
        {
            return v == null || v is DBNull;
        }

        /// <summary>CDate: text of the current culture (with or without time), yyyy年MM月dd日 or a stored date.</summary>
        [SqliteFunction(Name = "cdate", Arguments = 1, FuncType = FunctionType.Scalar)]
        private class CDate : SqliteFunction
        {
            public override object Invoke(object[] args)
            {
                return IsNull(args[0]) ? DBNull.Value : (object)JetSql.Iso(JetSql.ParseDate(args[0], CultureInfo.CurrentCulture));
            }
        }

        /// <summary>CStr: a date as the current culture writes it (short date at midnight), a number as text.</summary>
        [SqliteFunction(Name = "cstr", Arguments = 1, FuncType = FunctionType.Scalar)]
        private class CStr : SqliteFunction
        {
            public override object Invoke(object[] args)
            {
                object v = args[0];
                if (IsNull(v)) return DBNull.Value;
                DateTime d;
                if (v is string && JetSql.IsoDate.IsMatch((string)v) && JetSql.TryDate(v, out d))
                    return d.TimeOfDay == TimeSpan.Zero ? d.ToShortDateString() : d.ToString();
                return Convert.ToString(v, CultureInfo.CurrentCulture);
            }
        }

        /// <summary>Format(x, f) with Access tokens (yyyy, mm, dd, hh, nn, ss) for dates, a .NET pattern for numbers.</summary>
        [SqliteFunction(Name = "format", Arguments = 2, FuncType = FunctionType.Scalar)]
        private class Format : SqliteFunction
        {
            public override object Invoke(object[] args)
            {
                object v = args[0];
                string f = Convert.ToString(args[1], CultureInfo.InvariantCulture);
                if (IsNull(v)) return DBNull.Value;
                DateTime d;
                if (v is string && JetSql.TryDate(v, out d)) return d.ToString(DatePattern(f), CultureInfo.CurrentCulture);
                if (v is long || v is double) return Convert.ToDouble(v).ToString(f, CultureInfo.CurrentCulture);
                return v.ToString();
            }

            private static string DatePattern(string access)
            {
                string[,] tokens = { { "yyyy", "yyyy" }, { "yy", "yy" }, { "mm", "MM" }, { "m", "M" }, { "dd", "dd" }, { "d", "d" },
                                     { "hh", "HH" }, { "h", "H" }, { "nn", "mm" }, { "n", "m" }, { "ss", "ss" }, { "s", "s" } };
                StringBuilder sb = new StringBuilder();
                int i = 0;
                while (i < access.Length)
                {
                    int k = 0;
                    while (k < tokens.GetLength(0) && string.Compare(access, i, tokens[k, 0], 0, tokens[k, 0].Length, StringComparison.OrdinalIgnoreCase) != 0) k++;
                    if (k < tokens.GetLength(0))
                    {
                        sb.Append(tokens[k, 1]);
                        i += tokens[k, 0].Length;
                    }
                    else
                    {
                        sb.Append('\\').Append(access[i++]);
                    }
                }
                return sb.ToString();
            }
        }

        [SqliteFunction(Name = "len", Arguments = 1, FuncType = FunctionType.Scalar)]
        private class Len : SqliteFunction
        {
            public override object Invoke(object[] args)
            {
                return IsNull(args[0]) ? DBNull.Value : (object)Convert.ToString(args[0], CultureInfo.CurrentCulture).Length;
            }
        }

        [SqliteFunction(Name = "year", Arguments = 1, FuncType = FunctionType.Scalar)]
        private class Year : SqliteFunction
        {
            public override object Invoke(object[] args)
            {
                return IsNull(args[0]) ? DBNull.Value : (object)JetSql.ParseDate(args[0], CultureInfo.CurrentCulture).Year;
            }
        }

        [SqliteFunction(Name = "month", Arguments = 1, FuncType = FunctionType.Scalar)]
        private class Month : SqliteFunction
        {
            public override object Invoke(object[] args)
            {
                return IsNull(args[0]) ? DBNull.Value : (object)JetSql.ParseDate(args[0], CultureInfo.CurrentCulture).Month;
            }
        }

        [SqliteFunction(Name = "day", Arguments = 1, FuncType = FunctionType.Scalar)]
        private class Day : SqliteFunction
        {
            public override object Invoke(object[] args)
            {
                return IsNull(args[0]) ? DBNull.Value : (object)JetSql.ParseDate(args[0], CultureInfo.CurrentCulture).Day;
            }
        }

        /// <summary>Jet's one-argument IsNull (the translator renames it; ISNULL is an SQLite keyword).</summary>
        [SqliteFunction(Name = "jet_isnull", Arguments = 1, FuncType = FunctionType.Scalar)]
        private class JetIsNull : SqliteFunction
        {
            public override object Invoke(object[] args)
            {
                return IsNull(args[0]) ? 1 : 0;
            }
        }

        [SqliteFunction(Name = "now", Arguments = 0, FuncType = FunctionType.Scalar)]
        private class Now : SqliteFunction
        {
            public override object Invoke(object[] args)
            {
                return JetSql.Iso(DateTime.Now);
            }
        }

        /// <summary>Jet's Date(): today at midnight (SQLite's date() with arguments stays as it is).</summary>
        [SqliteFunction(Name = "date", Arguments = 0, FuncType = FunctionType.Scalar)]
        private class Today : SqliteFunction
        {
            public override object Invoke(object[] args)
            {
                return JetSql.Iso(DateTime.Today);
            }
        }
    }
}
