/*
 * A TextBox whose arrow and Enter keys move focus to the controls set in its five properties,
 * using FoucMove to choose and perform the move. EditNumBox builds on it.
 */
using System.ComponentModel;
using System.Windows.Forms;
using CalmeVik.CSharp.Ctrl;

namespace CalmeVik.BRIMETEC.Ctrl
{
    /// <summary>
    /// 文本框：方向键、回车键把焦点移到指定的控件
    /// </summary>
    public class TextBoxComm : TextBox
    {
        /// <summary>
        /// 上方向键移到的控件
        /// </summary>
        [DefaultValue(null)]
        public Control FoucUpContrl { get; set; }

        /// <summary>
        /// 下方向键移到的控件
        /// </summary>
        [DefaultValue(null)]
        public Control FoucDownContrl { get; set; }

        /// <summary>
        /// 左方向键（光标在开头时）移到的控件
        /// </summary>
        [DefaultValue(null)]
        public Control FoucLeftContrl { get; set; }

        /// <summary>
        /// 右方向键（光标在末尾时）移到的控件
        /// </summary>
        [DefaultValue(null)]
        public Control FoucRightContrl { get; set; }

        /// <summary>
        /// 回车键移到的控件
        /// </summary>
        [DefaultValue(null)]
        public Control FoucEnterContrl { get; set; }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // The base call runs first, so KeyDown handlers can set Handled and keep the focus. Up
            // and down always move, left and right only at the edges of the text. A property left
            // null lets that key act normally.
            base.OnKeyDown(e);
            FoucMove.Move(FoucMove.Target(e.KeyCode, SelectionStart, SelectionLength, TextLength, true,
                FoucUpContrl, FoucDownContrl, FoucLeftContrl, FoucRightContrl, FoucEnterContrl), e);
        }
    }
}
