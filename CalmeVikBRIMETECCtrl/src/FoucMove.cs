/*
 * Shared focus-move logic for the input boxes. Target maps a key and the caret position to one of
 * five neighbour controls, or to null. Move then focuses that control and consumes the key.
 */
using System.Windows.Forms;

namespace CalmeVik.CSharp.Ctrl
{
    /// <summary>
    /// 方向键、回车键移动焦点（各输入控件共用）
    /// </summary>
    internal static class FoucMove
    {
        /// <summary>
        /// 按键对应的目标控件；左/右键只在光标位于文字开头/末尾时移动焦点，
        /// 上/下键只在 canUpDown 时移动（下拉框有列表项时上/下键用于选项）。
        /// </summary>
        public static Control Target(Keys keyCode, int selectionStart, int selectionLength, int textLength, bool canUpDown,
            Control up, Control down, Control left, Control right, Control enter)
        {
            // Any key other than these five returns null, so Move leaves it for normal handling.
            switch (keyCode)
            {
                case Keys.Enter:
                    return enter;
                case Keys.Up:
                    return canUpDown ? up : null;
                case Keys.Down:
                    return canUpDown ? down : null;
                case Keys.Left:
                    // Left only leaves the box when the caret is at the very start with no
                    // selection. Anywhere else, Left still moves the caret inside the text.
                    return (selectionStart == 0 && selectionLength == 0) ? left : null;
                case Keys.Right:
                    // Using >= rather than == also covers a caret position at or past the end of
                    // the text.
                    return (selectionStart >= textLength && selectionLength == 0) ? right : null;
                default:
                    return null;
            }
        }

        /// <summary>
        /// 把焦点移到目标控件，移动了就把按键标为已处理
        /// </summary>
        public static void Move(Control target, KeyEventArgs e)
        {
            // A key that another handler has already marked as handled is left alone, and a null
            // target means there is no move.
            if (target != null && !e.Handled)
            {
                target.Focus();
                e.Handled = true;
                // Suppressing the key press also stops the KeyPress event for this key, so the
                // Enter or arrow never reaches the text or the number filters as a character.
                e.SuppressKeyPress = true;
            }
        }
    }
}
