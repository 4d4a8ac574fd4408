using System;
using System.Globalization;

namespace CalmeVik.CSharp.Ctrl
{
    /// <summary>
    /// 数字输入框的规则：只收数字、一个小数点和开头的负号；小数位数按 DecimalLength 四舍五入
    /// </summary>
    internal static class NumText
    {
        /// <summary>
        /// 按键后的文字是否仍是数字（或数字的开头）
        /// </summary>
        public static bool Accepts(string text, int selectionStart, int selectionLength, char keyChar, int decimalLength)
        {
            if (char.IsControl(keyChar))
            {
                return true;
            }
            string sep = NumberFormatInfo.CurrentInfo.NumberDecimalSeparator;
            string sign = NumberFormatInfo.CurrentInfo.NegativeSign;
            string next = text.Substring(0, selectionStart) + keyChar + text.Substring(selectionStart + selectionLength);
            if (next == sign || next == sep || next == sign + sep)
            {
                return true;
            }
            if (keyChar.ToString() == sep && decimalLength <= 0)
            {
                return false;
            }
            if (!char.IsDigit(keyChar) && keyChar.ToString() != sep && keyChar.ToString() != sign)
            {
                return false;
            }
            decimal value;
            return decimal.TryParse(next, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, NumberFormatInfo.CurrentInfo, out value);
        }

        /// <summary>
        /// 把文字按小数位数取整后的文字；空白保持空白，不是数字时返回 null
        /// </summary>
        public static string Format(string text, int decimalLength)
        {
            if (text == null || text.Trim().Length == 0)
            {
                return "";
            }
            decimal value;
            if (!decimal.TryParse(text.Trim(), NumberStyles.Number, NumberFormatInfo.CurrentInfo, out value))
            {
                return null;
            }
            return Math.Round(value, decimalLength, MidpointRounding.AwayFromZero).ToString("F" + decimalLength, NumberFormatInfo.CurrentInfo);
        }

        /// <summary>
        /// 文字的数值，空白或不是数字时为 0
        /// </summary>
        public static decimal Value(string text)
        {
            decimal value;
            if (text != null && decimal.TryParse(text.Trim(), NumberStyles.Number, NumberFormatInfo.CurrentInfo, out value))
            {
                return value;
            }
            return 0;
        }
    }
}
