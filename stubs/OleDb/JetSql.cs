// Stand-in for the Jet OLE DB provider (System.Data.OleDb), handing on to SQLite through Mono.Data.Sqlite.
// JetSql rewrites the Jet SQL the program writes into SQLite SQL and converts values both ways:
// dates are stored as text "yyyy-MM-dd HH:mm:ss" (text order = date order), Yes/No as 1/0.
namespace System.Data.OleDb
{
    using System.Collections.Generic;
    using System.Globalization;
    using System.Text;
    using System.Text.RegularExpressions;
    using Mono.Data.Sqlite;

    internal static class JetSql
    {
        internal const string IsoFormat = "yyyy-MM-dd HH:mm:ss";
        internal static readonly Regex IsoDate = new Regex(@"^\d{4}-\d{2}-\d{2} \d{2}:\d{2}:\d{2}$");
        private static readonly string[] IsoFormats = { IsoFormat, "yyyy-MM-dd", "yyyy-MM-dd HH:mm:ss.FFFFFFF" };
        private static readonly string[] ChineseFormats = { "yyyy年M月d日", "yyyy年M月d日 H:mm:ss" };
        private const RegexOptions Ci = RegexOptions.IgnoreCase;

        #region SQL text

        /// <summary>Rewrites one Jet statement into SQLite's dialect.</summary>
        internal static string Translate(string sql)
        {
            // Number compared with quoted text (YEAR(x)='2024') and text with a number (Cstr(x)=1): Jet converts, SQLite would not.
            sql = Regex.Replace(sql, @"\b(year|month|day)(\s*\([^()']*\)\s*(=|<>|<=|>=|<|>)\s*)'(-?\d+)'", "$1$2$4", Ci);
            sql = Regex.Replace(sql, @"\b(cstr\s*\([^()']*\)\s*(=|<>)\s*)(-?\d+(\.\d+)?)\b", "$1'$3'", Ci);
            // Jet's table of tables.
            sql = Regex.Replace(sql, @"\bMSysObjects\b", "(select name as Name, 1 as Type from sqlite_master where type='table') as MSysObjects", Ci);

            List<string> literals = new List<string>();
            string code = MaskLiterals(sql, literals);

            // #date# literals.
            code = Regex.Replace(code, @"#([^#\r\n]+)#", m => Keep(literals, "'" + Iso(ParseDate(m.Groups[1].Value, CultureInfo.InvariantCulture)) + "'"));
            // ISNULL, LEFT and RIGHT are SQLite keywords: these Jet functions go by other names.
            code = Regex.Replace(code, @"\b(isnull|left|right)\s*\(", "jet_$1(", Ci);
            // Jet divides in floating point; & joins text.
            code = code.Replace("/", "*1.0/").Replace("&", "||");
            code = Regex.Replace(code, @"^\s*delete\s+\*\s+from\b", "delete from", Ci);
            // SELECT ... INTO t FROM ... makes a table.
            code = Regex.Replace(code, @"^\s*select\s+(.+?)\s+into\s+(\[?\w+\]?)\s+from\b", "create table $2 as select $1 from", Ci | RegexOptions.Singleline);
            if (Regex.IsMatch(code, @"^\s*(create|alter)\s+table\b", Ci)) code = TranslateTypes(code);
            code = TopToLimit(code);
            return Unmask(code, literals);
        }

        /// <summary>Jet column types: INTEGER/LONG are 32-bit, MEMO is text; text compares without case as in Jet.</summary>
        private static string TranslateTypes(string ddl)
        {
            // Type names only, not [bracketed] column names.
            ddl = Regex.Replace(ddl, @"(?<!\[)\b(INTEGER|LONG|COUNTER)\b(?!\])", "INT", Ci);
            ddl = Regex.Replace(ddl, @"(?<!\[)\bSINGLE\b(?!\])", "REAL", Ci);
            ddl = Regex.Replace(ddl, @"(?<!\[)\bMEMO\b(?!\])", "TEXT", Ci);
            return Regex.Replace(ddl, @"(?<!\[)\b(TEXT|VARCHAR|CHAR)\b(?!\])(\s*\(\s*\d+\s*\))?", "$0 COLLATE NOCASE", Ci);
        }

        /// <summary>TOP n (also in sub-selects) becomes LIMIT n at the end of the same select.</summary>
        private static string TopToLimit(string code)
        {
            MatchCollection tops = Regex.Matches(code, @"\bselect(\s+distinct)?(\s+top\s+(\d+))\b", Ci);
            for (int k = tops.Count - 1; k >= 0; k--)
            {
                Match m = tops[k];
                Group top = m.Groups[2];
                int depth = 0, end = m.Index + m.Length;
                for (; end < code.Length; end++)
                {
                    if (code[end] == '(') depth++;
                    else if (code[end] == ')' && depth-- == 0) break;
                    else if (code[end] == ';' && depth == 0) break;
                }
                code = code.Substring(0, end) + " limit " + m.Groups[3].Value + " " + code.Substring(end);
                code = code.Remove(top.Index, top.Length);
            }
            return code;
        }

        /// <summary>
        /// Jet lets a select list name an alias given earlier in the same list; SQLite then reports "no such column: X".
        /// Puts the alias's expression in place of the bare X in the outer select list, or returns null.
        /// </summary>
        internal static string InlineAlias(string sql, string error)
        {
            Match missing = Regex.Match(error, @"no such column: \[?(\w+)\]?\s*$");
            if (!missing.Success) return null;
            string name = missing.Groups[1].Value;
            List<string> literals = new List<string>();
            string code = MaskLiterals(sql, literals);
            Match select = Regex.Match(code, @"^\s*(insert\s.*?)?\bselect\b(\s+distinct\b)?", Ci | RegexOptions.Singleline);
            if (!select.Success) return null;
            List<int> commas = new List<int>();
            int depth = 0, i = select.Index + select.Length;
            for (; i < code.Length; i++)
            {
                if (code[i] == '(') depth++;
                else if (code[i] == ')') depth--;
                else if (depth == 0 && code[i] == ',') commas.Add(i);
                else if (depth == 0 && Regex.IsMatch(code.Substring(i, Math.Min(6, code.Length - i)), @"^from\b", Ci) && !char.IsLetterOrDigit(code[i - 1])) break;
            }
            List<string> items = new List<string>();
            int start = select.Index + select.Length;
            foreach (int comma in commas) { items.Add(code.Substring(start, comma - start)); start = comma + 1; }
            items.Add(code.Substring(start, i - start));
            string expression = null;
            foreach (string item in items)
            {
                Match m = Regex.Match(item, @"^(.*\S)\s+as\s+\[?" + name + @"\]?\s*$", Ci | RegexOptions.Singleline);
                if (m.Success) expression = m.Groups[1].Value;
            }
            bool found = false;
            for (int k = 0; k < items.Count && expression != null; k++)
            {
                if (Regex.IsMatch(items[k], @"^\s*\[?" + name + @"\]?\s*$", Ci))
                {
                    items[k] = " " + expression + " as " + name + " ";
                    found = true;
                }
            }
            if (!found) return null;
            code = code.Substring(0, select.Index + select.Length) + string.Join(",", items.ToArray()) + code.Substring(i);
            return Unmask(code, literals);
        }

        private static string MaskLiterals(string sql, List<string> literals)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < sql.Length; i++)
            {
                if (sql[i] != '\'' && sql[i] != '"') { sb.Append(sql[i]); continue; }
                char quote = sql[i];
                int j = i + 1;
                while (j < sql.Length && (sql[j] != quote || (j + 1 < sql.Length && sql[j + 1] == quote)))
                    j += sql[j] == quote ? 2 : 1;
                if (j >= sql.Length) { sb.Append(sql.Substring(i)); break; }
                string lit = sql.Substring(i, j + 1 - i);
                // Jet reads "text" as a string too.
                if (quote == '"') lit = "'" + lit.Substring(1, lit.Length - 2).Replace("\"\"", "\"").Replace("'", "''") + "'";
                sb.Append(Keep(literals, lit));
                i = j;
            }
            return sb.ToString();
        }

        private static string Keep(List<string> literals, string literal)
        {
            literals.Add(literal);
            return "\u0001" + (literals.Count - 1) + "\u0002";
        }

        private static string Unmask(string code, List<string> literals)
        {
            return Regex.Replace(code, "\u0001(\\d+)\u0002", m => literals[int.Parse(m.Groups[1].Value)]);
        }

        #endregion

        #region Values

        internal static string Iso(DateTime d)
        {
            return d.ToString(IsoFormat, CultureInfo.InvariantCulture);
        }

        /// <summary>Jet's reading of a date: stored text, DateTime.ToString() of the current culture, yyyy年MM月dd日, or a date serial.</summary>
        internal static bool TryDate(object v, out DateTime d)
        {
            d = DateTime.MinValue;
            if (v is DateTime) { d = (DateTime)v; return true; }
            if (v is long || v is double || v is int) { d = DateTime.FromOADate(Convert.ToDouble(v)); return true; }
            string s = v as string;
            if (s == null) return false;
            s = s.Trim();
            return DateTime.TryParseExact(s, IsoFormats, CultureInfo.InvariantCulture, DateTimeStyles.None, out d)
                || DateTime.TryParseExact(s, ChineseFormats, CultureInfo.InvariantCulture, DateTimeStyles.None, out d)
                || DateTime.TryParse(s, CultureInfo.CurrentCulture, DateTimeStyles.None, out d);
        }

        internal static DateTime ParseDate(object v, CultureInfo culture)
        {
            DateTime d;
            if (v is string && DateTime.TryParse((string)v, culture, DateTimeStyles.None, out d)) return d;
            if (TryDate(v, out d)) return d;
            throw new FormatException("Data type mismatch in criteria expression: '" + v + "' is not a date.");
        }

        /// <summary>A parameter value as SQLite stores it.</summary>
        internal static object ToSqlite(object value, OleDbType type)
        {
            if (value == null || value is DBNull) return DBNull.Value;
            if (value is DateTime) return Iso((DateTime)value);
            if (value is bool) return (bool)value ? 1 : 0;
            if (value is char || value is Enum) return value.ToString();
            if (value is float) return (double)(float)value;
            if (value is string && (type == OleDbType.Date || type == OleDbType.DBDate || type == OleDbType.DBTimeStamp))
                return Iso(ParseDate(value, CultureInfo.CurrentCulture));
            return value;
        }

        /// <summary>A value read back: a computed column holding stored date text is a date, a computed whole number an Int32.</summary>
        internal static object Read(SqliteDataReader reader, int i)
        {
            object v = reader.GetValue(i);
            if (!string.IsNullOrEmpty(reader.GetDataTypeName(i))) return v;
            string s = v as string;
            if (s != null && IsoDate.IsMatch(s)) return DateTime.ParseExact(s, IsoFormat, CultureInfo.InvariantCulture);
            if (v is long && (long)v >= int.MinValue && (long)v <= int.MaxValue) return (int)(long)v;
            return v;
        }

        /// <summary>DataAdapter.Fill: every row into the table, columns typed as declared or as their values show.</summary>
        internal static int Fill(DataTable table, OleDbDataReader reader)
        {
            int n = reader.FieldCount;
            List<object[]> rows = new List<object[]>();
            while (reader.Read())
            {
                object[] row = new object[n];
                for (int i = 0; i < n; i++) row[i] = reader.GetValue(i);
                rows.Add(row);
            }
            DataColumn[] columns = new DataColumn[n];
            for (int i = 0; i < n; i++)
            {
                string name = reader.GetName(i);
                if (table.Columns.Contains(name) && ContainsBefore(columns, i, name))
                {
                    int k = 1;
                    while (table.Columns.Contains(name + k)) k++;
                    name = name + k;
                }
                columns[i] = table.Columns.Contains(name) ? table.Columns[name] : table.Columns.Add(name, reader.ColumnType(i, rows));
            }
            table.BeginLoadData();
            foreach (object[] values in rows)
            {
                DataRow row = table.NewRow();
                for (int i = 0; i < n; i++)
                    row[columns[i]] = values[i] is DBNull ? values[i] : Convert.ChangeType(values[i], columns[i].DataType, CultureInfo.CurrentCulture);
                table.Rows.Add(row);
            }
            table.EndLoadData();
            return rows.Count;
        }

        private static bool ContainsBefore(DataColumn[] columns, int count, string name)
        {
            for (int i = 0; i < count; i++)
                if (string.Equals(columns[i].ColumnName, name, StringComparison.OrdinalIgnoreCase)) return true;
            return false;
        }

        /// <summary>Type of a computed column from its values: whole numbers, numbers, dates or text.</summary>
        internal static Type TypeOfValues(List<object[]> rows, int i)
        {
            Type type = null;
            foreach (object[] row in rows)
            {
                object v = row[i];
                if (v is DBNull) continue;
                Type t = v.GetType();
                if (type == null || type == t) type = t;
                else if ((type == typeof(int) || type == typeof(long) || type == typeof(double)) && (t == typeof(int) || t == typeof(long) || t == typeof(double)))
                    type = (type == typeof(double) || t == typeof(double)) ? typeof(double) : typeof(long);
                else type = typeof(string);
            }
            return type ?? typeof(string);
        }

        #endregion

        internal static void RegisterFunctions()
        {
            foreach (Type t in typeof(JetFunctions).GetNestedTypes(Reflection.BindingFlags.NonPublic))
                SqliteFunction.RegisterFunction(t);
        }
    }
}
