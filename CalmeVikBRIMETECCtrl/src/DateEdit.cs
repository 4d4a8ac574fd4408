using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

namespace CalmeVik.CSharp.Ctrl
{
    /// <summary>
    /// 日期输入框（掩码 0000-00-00）：Value 为 "yyyy-MM-dd" 文字，空白时为 "    -  -"；方向键、回车键移动焦点
    /// </summary>
    public class DateEdit : MaskedTextBox
    {
        public DateEdit()
        {
            Mask = "0000-00-00";
            PromptChar = ' ';
            TextMaskFormat = MaskFormat.IncludePromptAndLiterals;
        }

        /// <summary>
        /// 日期文字 "yyyy-MM-dd"；不是日期的文字（如 "" 或 "    -  -"）清空
        /// </summary>
        [DefaultValue("    -  -")]
        public string Value
        {
            get { return Text; }
            set
            {
                DateTime date;
                if (value != null && DateTime.TryParseExact(value.Trim(), "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
                {
                    Text = date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
                }
                else
                {
                    Text = "";
                }
            }
        }

        [DefaultValue(null)]
        public Control FoucUpContrl { get; set; }

        [DefaultValue(null)]
        public Control FoucDownContrl { get; set; }

        [DefaultValue(null)]
        public Control FoucLeftContrl { get; set; }

        [DefaultValue(null)]
        public Control FoucRightContrl { get; set; }

        [DefaultValue(null)]
        public Control FoucEnterContrl { get; set; }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            FoucMove.Move(FoucMove.Target(e.KeyCode, SelectionStart, SelectionLength, TextLength, true,
                FoucUpContrl, FoucDownContrl, FoucLeftContrl, FoucRightContrl, FoucEnterContrl), e);
        }
    }
}
