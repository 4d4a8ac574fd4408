/*
 * Combo box that joins its owner's component container when created and turns Enter into a jump to
 * a chosen control.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace CalmeVik.BRIMETEC.Ctrl
{
    /// <summary>
    /// 下拉框：回车键把焦点移到指定的控件
    /// </summary>
    public class Combox : ComboBox
    {
        public Combox(IContainer container)
        {
            container.Add(this);
        }

        /// <summary>
        /// 回车键移到的控件
        /// </summary>
        [DefaultValue(null)]
        public Control FoucEnterContrl { get; set; }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // The base handler runs first, so KeyDown subscribers can mark the key handled and
            // keep focus here.
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Enter && FoucEnterContrl != null && !e.Handled)
            {
                FoucEnterContrl.Focus();
                e.Handled = true;
                // Stops the Enter key from also producing a key press in this box.
                e.SuppressKeyPress = true;
            }
        }
    }
}
