/*
 * A number box built on TextBoxComm, so it keeps the arrow and Enter focus moves, and on NumText
 * for its number rules. Key presses that would not leave a number are dropped. The text is rounded
 * to DecimalLength places whenever it is set, on Enter and on validation. Unlike NumEditBox, blank
 * text is shown as zero.
 */
using System.ComponentModel;
using System.Windows.Forms;
using CalmeVik.CSharp.Ctrl;

namespace CalmeVik.BRIMETEC.Ctrl
{
    /// <summary>
    /// 数字输入框：只收数字，按 DecimalLength 位小数四舍五入显示；方向键、回车键移动焦点
    /// </summary>
    public class EditNumBox : TextBoxComm
    {
        private int decimalLength;

        public EditNumBox()
        {
            TextAlign = HorizontalAlignment.Right;
            // This assignment goes through the overridden setter, so a new box shows "0" rather
            // than staying empty.
            Text = "";
        }

        /// <summary>
        /// 小数位数
        /// </summary>
        [DefaultValue(0)]
        public int DecimalLength
        {
            get { return decimalLength; }
            set
            {
                // Math.Round accepts 0 to 28 decimals, so a value outside that range throws when
                // the text is next formatted. Reassigning the text reformats it at the new length;
                // for example, "1.5" becomes "2" at length 0.
                decimalLength = value;
                Text = base.Text;
            }
        }

        /// <summary>
        /// 数值（空白为 0）
        /// </summary>
        [Browsable(false)]
        public decimal Value
        {
            get { return NumText.Value(Text); }
        }

        /// <summary>
        /// 设置的数字按小数位数取整显示，空白显示为 0；不是数字的文字不接受
        /// </summary>
        public override string Text
        {
            get { return base.Text; }
            set
            {
                // Blank text is replaced by "0" before formatting, so with DecimalLength 2 an
                // empty box shows "0.00". Text that is not a number makes Format return null, and
                // the old text stays.
                string text = NumText.Format(string.IsNullOrEmpty(value) ? "0" : value, decimalLength);
                if (text != null)
                {
                    base.Text = text;
                }
            }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (!NumText.Accepts(base.Text, SelectionStart, SelectionLength, e.KeyChar, decimalLength))
            {
                e.Handled = true;
            }
            base.OnKeyPress(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // The text is reformatted before base.OnKeyDown runs, so when the focus move
                // happens the box already shows the rounded value.
                Text = base.Text;
            }
            base.OnKeyDown(e);
        }

        protected override void OnValidating(CancelEventArgs e)
        {
            // Rounds whatever was typed when focus leaves, before Validating handlers read the
            // text.
            Text = base.Text;
            base.OnValidating(e);
        }
    }
}
