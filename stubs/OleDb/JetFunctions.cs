// Stand-in for the Jet OLE DB provider (System.Data.OleDb), handing on to SQLite through Mono.Data.Sqlite.
// The Jet (VBA) functions that the program's SQL calls, registered with SQLite under their Jet names.
namespace System.Data.OleDb
{
    using System.Globalization;
    using System.Text;
    using System.Text.RegularExpressions;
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
                // Only the tokens in the table are mapped: every other character is copied as
                // literal text, so Format(d, "q") gives "q" rather than the quarter Access gives,
                // and named formats such as Short Date are read letter by letter.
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

        /// <summary>Val: the number at the start of the text (0 if none).</summary>
        [SqliteFunction(Name = "val", Arguments = 1, FuncType = FunctionType.Scalar)]
        private class Val : SqliteFunction
        {
            public override object Invoke(object[] args)
            {
                if (IsNull(args[0])) return DBNull.Value;
                Match m = Regex.Match(Convert.ToString(args[0], CultureInfo.InvariantCulture).Replace(" ", ""), @"^[+-]?(\d+\.?\d*|\.\d+)");
                // Unlike VBA's Val, no exponent or &H/&O prefix is read: Val('1e3') gives 1 here
                // where VBA gives 1000.
                return m.Success ? double.Parse(m.Value, CultureInfo.InvariantCulture) : 0.0;
            }
        }

        [SqliteFunction(Name = "cdbl", Arguments = 1, FuncType = FunctionType.Scalar)]
        private class CDbl : SqliteFunction
        {
            public override object Invoke(object[] args)
            {
                return IsNull(args[0]) ? DBNull.Value : (object)Convert.ToDouble(args[0], CultureInfo.CurrentCulture);
            }
        }

        /// <summary>CLng/CInt: rounded to the even whole number, as Jet does.</summary>
        [SqliteFunction(Name = "clng", Arguments = 1, FuncType = FunctionType.Scalar)]
        private class CLng : SqliteFunction
        {
            public override object Invoke(object[] args)
            {
                return IsNull(args[0]) ? DBNull.Value : (object)(long)Math.Round(Convert.ToDouble(args[0], CultureInfo.CurrentCulture), MidpointRounding.ToEven);
            }
        }

        /// <summary>
        /// CInt is CLng here, with no 16-bit range: CInt(40000.5) gives 40000, where VBA's CInt
        /// raises an overflow error for anything outside -32768 to 32767.
        /// </summary>
        [SqliteFunction(Name = "cint", Arguments = 1, FuncType = FunctionType.Scalar)]
        private class CInt : CLng
        {
        }

        /// <summary>Mid(text, start[, length]), 1-based.</summary>
        [SqliteFunction(Name = "mid", Arguments = -1, FuncType = FunctionType.Scalar)]
        private class Mid : SqliteFunction
        {
            public override object Invoke(object[] args)
            {
                if (IsNull(args[0])) return DBNull.Value;
                string s = Convert.ToString(args[0], CultureInfo.CurrentCulture);
                int start = Math.Min(Convert.ToInt32(args[1]) - 1, s.Length);
                return args.Length > 2 ? s.Substring(start, Math.Min(Convert.ToInt32(args[2]), s.Length - start)) : s.Substring(start);
            }
        }

        /// <summary>Left/Right(text, n) (renamed by the translator: LEFT and RIGHT are join words in SQLite).</summary>
        [SqliteFunction(Name = "jet_left", Arguments = 2, FuncType = FunctionType.Scalar)]
        private class Left : SqliteFunction
        {
            public override object Invoke(object[] args)
            {
                if (IsNull(args[0])) return DBNull.Value;
                string s = Convert.ToString(args[0], CultureInfo.CurrentCulture);
                return s.Substring(0, Math.Min(Convert.ToInt32(args[1]), s.Length));
            }
        }

        [SqliteFunction(Name = "jet_right", Arguments = 2, FuncType = FunctionType.Scalar)]
        private class Right : SqliteFunction
        {
            public override object Invoke(object[] args)
            {
                if (IsNull(args[0])) return DBNull.Value;
                string s = Convert.ToString(args[0], CultureInfo.CurrentCulture);
                int n = Math.Min(Convert.ToInt32(args[1]), s.Length);
                return s.Substring(s.Length - n);
            }
        }

        /// <summary>Jet's one-argument IsNull (the translator renames it; ISNULL is an SQLite keyword).</summary>
        [SqliteFunction(Name = "jet_isnull", Arguments = 1, FuncType = FunctionType.Scalar)]
        private class JetIsNull : SqliteFunction
        {
            public override object Invoke(object[] args)
            {
                // Jet's True is -1, but this gives 1, so a test such as IsNull(x) = -1 never holds
                // here.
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
