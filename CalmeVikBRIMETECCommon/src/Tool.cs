/*
 * Static helpers used across the forms. ToChsCode maps each GB2312 first-level hanzi to an initial
 * letter by scanning code bounds. GetLargeMoney rounds to cents, writes the yuan through
 * ToChsInteger and ToChsSection, then adds jiao and fen. CopyDataGrid clears its target through
 * ClearDataGrid before copying, and ToModelValue fills a model from the selected grid row by
 * column name, converting each value with TryConvert.
 */
using System;
using System.Data;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

namespace CalmeVik.BRIMETEC.Common
{
    /// <summary>
    /// 通用工具：拼音码、大写金额、表格复制与清空、表格选中行转实体
    /// </summary>
    public static class Tool
    {
        /// <summary>
        /// GB2312 一级汉字（按拼音排序）各声母首字的区位码，与 LETTERS 一一对应；最后一项为一级汉字之后的第一个码。
        /// </summary>
        private static readonly int[] LETTER_BOUNDS = {
            0xB0A1, 0xB0C5, 0xB2C1, 0xB4EE, 0xB6EA, 0xB7A2, 0xB8C1, 0xB9FE, 0xBBF7,
            0xBFA6, 0xC0AC, 0xC2E8, 0xC4C3, 0xC5B6, 0xC5BE, 0xC6DA, 0xC8BB, 0xC8F6,
            0xCBFA, 0xCDDA, 0xCEF4, 0xD1B9, 0xD4D1, 0xD7FA };
        /// <summary>
        /// A code in the range [LETTER_BOUNDS[i], LETTER_BOUNDS[i+1]) maps to LETTERS[i], so the
        /// bounds array has one more entry than this string has letters.
        /// </summary>
        private const string LETTERS = "ABCDEFGHJKLMNOPQRSTWXYZ";

        private static readonly string[] CHS_DIGITS = { "零", "壹", "贰", "叁", "肆", "伍", "陆", "柒", "捌", "玖" };
        private static readonly string[] CHS_DIGIT_UNITS = { "", "拾", "佰", "仟" };
        private static readonly string[] CHS_SECTION_UNITS = { "", "万", "亿", "万亿" };

        /// <summary>
        /// 拼音码：每个汉字取拼音首字母（大写），字母和数字照录（字母转大写），其他字符略去。
        /// </summary>
        public static string ToChsCode(string name)
        {
            StringBuilder code = new StringBuilder();
            if (string.IsNullOrEmpty(name))
            {
                return "";
            }
            Encoding gb2312 = Encoding.GetEncoding("GB2312");
            foreach (char c in name)
            {
                // ASCII is handled directly: 'a3-b' gives "A3B".
                if (c < 0x80)
                {
                    if (char.IsLetterOrDigit(c))
                    {
                        code.Append(char.ToUpperInvariant(c));
                    }
                    continue;
                }
                byte[] bytes = gb2312.GetBytes(c.ToString());
                // Characters that GB2312 cannot encode as two bytes are skipped.
                if (bytes.Length != 2)
                {
                    continue;
                }
                // The two bytes form a big-endian code. Values below the first bound, or at or
                // above the last, match no range and add nothing; this covers second-level hanzi
                // and symbols.
                int value = bytes[0] * 256 + bytes[1];
                for (int i = 0; i < LETTERS.Length; i++)
                {
                    if (value >= LETTER_BOUNDS[i] && value < LETTER_BOUNDS[i + 1])
                    {
                        code.Append(LETTERS[i]);
                        break;
                    }
                }
            }
            return code.ToString();
        }

        /// <summary>
        /// 金额的中文大写，精确到分，如 1234.56 为“壹仟贰佰叁拾肆元伍角陆分”，100 为“壹佰元整”。
        /// </summary>
        public static string GetLargeMoney(double money)
        {
            // Works in whole cents of the absolute value, rounding halves away from zero. For
            // example, 0.125 becomes 13 cents: 0 yuan, jiao 1, fen 3, read as 壹角叁分.
            long cents = (long)Math.Round(Math.Abs(money) * 100, MidpointRounding.AwayFromZero);
            long yuan = cents / 100;
            int jiao = (int)(cents / 10 % 10);
            int fen = (int)(cents % 10);
            // Zero, and any amount under half a cent, reads as 零元整, with no sign even for negative
            // input.
            if (cents == 0)
            {
                return "零元整";
            }
            StringBuilder text = new StringBuilder();
            if (money < 0)
            {
                text.Append("负");
            }
            if (yuan > 0)
            {
                text.Append(ToChsInteger(yuan)).Append("元");
            }
            // Whole amounts end in 整; amounts with jiao or fen never do.
            if (jiao == 0 && fen == 0)
            {
                text.Append("整");
                return text.ToString();
            }
            if (jiao > 0)
            {
                text.Append(CHS_DIGITS[jiao]).Append("角");
            }
            else if (yuan > 0)
            {
                // A zero jiao between yuan and fen is read as 零: 100.05 gives 壹佰元零伍分, while 0.05
                // gives just 伍分.
                text.Append(CHS_DIGITS[0]);
            }
            if (fen > 0)
            {
                text.Append(CHS_DIGITS[fen]).Append("分");
            }
            return text.ToString();
        }

        /// <summary>
        /// 正整数的中文大写，四位一节（万、亿），节内与节间的连续零读作一个“零”。
        /// </summary>
        private static string ToChsInteger(long value)
        {
            string text = "";
            int lowerSection = 0;
            // Takes four-digit sections from the low end. lowerSection remembers the section just
            // below, including a zero section, so a run of zeros is read only once: 10005 gives
            // 壹万零伍 and 100000005 gives 壹亿零伍.
            for (int sectionIndex = 0; value > 0; sectionIndex++)
            {
                int section = (int)(value % 10000);
                value /= 10000;
                if (section > 0)
                {
                    string sectionText = ToChsSection(section) + CHS_SECTION_UNITS[sectionIndex];
                    // A 零 is added only when the lower part lacks a thousands digit and does not
                    // already begin with 零.
                    if (text != "" && lowerSection < 1000 && !text.StartsWith(CHS_DIGITS[0]))
                    {
                        sectionText += CHS_DIGITS[0];
                    }
                    text = sectionText + text;
                }
                lowerSection = section;
            }
            return text;
        }

        private static string ToChsSection(int section)
        {
            string text = "";
            bool zero = true;
            // Reads digits from the units upward. zero starts true so trailing zeros are dropped,
            // and after a nonzero digit a run of zeros adds a single 零: 1005 gives 壹仟零伍 and 1200
            // gives 壹仟贰佰.
            for (int unit = 0; section > 0; unit++)
            {
                int digit = section % 10;
                section /= 10;
                if (digit == 0)
                {
                    if (!zero)
                    {
                        text = CHS_DIGITS[0] + text;
                        zero = true;
                    }
                }
                else
                {
                    text = CHS_DIGITS[digit] + CHS_DIGIT_UNITS[unit] + text;
                    zero = false;
                }
            }
            return text;
        }

        /// <summary>
        /// 把源表格的所有行复制到目标表格（先清空目标）；目标缺少的列按源表格的列补上。
        /// </summary>
        public static void CopyDataGrid(DataGridView source, DataGridView target)
        {
            // A target bound to a DataTable loses that table's rows.
            ClearDataGrid(target);
            foreach (DataGridViewColumn column in source.Columns)
            {
                // Columns are matched by Name, and a missing one is cloned from the source so the
                // cell lookup below can find it.
                if (!target.Columns.Contains(column.Name))
                {
                    DataGridViewColumn newColumn = (DataGridViewColumn)column.Clone();
                    newColumn.Name = column.Name;
                    target.Columns.Add(newColumn);
                }
            }
            foreach (DataGridViewRow row in source.Rows)
            {
                if (row.IsNewRow)
                {
                    continue;
                }
                DataGridViewRow newRow = target.Rows[target.Rows.Add()];
                foreach (DataGridViewColumn column in source.Columns)
                {
                    // The source cell is found by index and the target cell by name, since the two
                    // grids' column orders may differ.
                    newRow.Cells[column.Name].Value = row.Cells[column.Index].Value;
                }
            }
        }

        /// <summary>
        /// 清空表格的行；绑定到 DataTable 的表格清空该表的行。
        /// </summary>
        public static void ClearDataGrid(DataGridView grid)
        {
            DataTable table = grid.DataSource as DataTable;
            if (table != null)
            {
                table.Rows.Clear();
            }
            else
            {
                grid.Rows.Clear();
            }
        }

        /// <summary>
        /// 把表格选中行（没有选中行时为当前行）各列的值填入实体中同名的公共字段或属性，返回该实体。
        /// </summary>
        public static object ToModelValue(DataGridView grid, object model)
        {
            // With no selection the current row is used; with neither, the model is returned
            // unchanged.
            DataGridViewRow row = grid.SelectedRows.Count > 0 ? grid.SelectedRows[0] : grid.CurrentRow;
            if (row == null)
            {
                return model;
            }
            Type type = model.GetType();
            // Every column is read, hidden ones included; null and DBNull cells leave the member
            // untouched.
            foreach (DataGridViewColumn column in grid.Columns)
            {
                object value = row.Cells[column.Index].Value;
                if (value == null || value == DBNull.Value)
                {
                    continue;
                }
                // A public field with the column's name takes precedence; a writable property is
                // tried only when no such field exists.
                FieldInfo field = type.GetField(column.Name, BindingFlags.Public | BindingFlags.Instance);
                if (field != null)
                {
                    object fieldValue;
                    if (TryConvert(value, field.FieldType, out fieldValue))
                    {
                        field.SetValue(model, fieldValue);
                    }
                    continue;
                }
                PropertyInfo property = type.GetProperty(column.Name, BindingFlags.Public | BindingFlags.Instance);
                if (property != null && property.CanWrite)
                {
                    object propertyValue;
                    if (TryConvert(value, property.PropertyType, out propertyValue))
                    {
                        property.SetValue(model, propertyValue, null);
                    }
                }
            }
            return model;
        }

        private static bool TryConvert(object value, Type type, out object result)
        {
            result = null;
            // Strings take ToString, and a value already of the target type is kept. An empty text
            // leaves the member unchanged. Anything else goes through Convert.ChangeType, which
            // throws on text it cannot parse, such as "abc" into int.
            if (type == typeof(string))
            {
                result = value.ToString();
                return true;
            }
            if (type.IsInstanceOfType(value))
            {
                result = value;
                return true;
            }
            string text = value.ToString();
            if (text == "")
            {
                return false;
            }
            result = Convert.ChangeType(text, type);
            return true;
        }
    }
}
