/*
 * Places label-and-input pairs on a fixed two-column grid and finishes edit dialogs with OK and
 * Cancel buttons below the last row, so both plan editors share one layout. Callers add fields
 * with Add, then call Finish with the number of rows used. BaseInfoBox creates lookup boxes and
 * Code reads their code back.
 */
using System.Drawing;
using System.Windows.Forms;

namespace CalmeVik.BRIMETEC.Windows.InPlan
{
    /// <summary>
    /// 编辑对话框的布局：两列“标签 + 输入框”，每行 28 像素
    /// </summary>
    internal static class EditLayout
    {
        internal const int ROW_HEIGHT = 28;

        /// <summary>
        /// 在第 row 行、第 col 列（0 或 1）放一个标签和输入控件
        /// </summary>
        internal static void Add(Form form, int row, int col, string caption, Control input)
        {
            Label label = new Label();
            label.Text = caption;
            label.TextAlign = ContentAlignment.MiddleRight;
            // Example: row 2, column 1 puts the label at (258, 68) and the input at (332, 68).
            label.Location = new Point(8 + col * 250, 12 + row * ROW_HEIGHT);
            label.Size = new Size(70, 21);
            input.Location = new Point(82 + col * 250, 12 + row * ROW_HEIGHT);
            input.Size = new Size(150, 21);
            form.Controls.Add(label);
            form.Controls.Add(input);
        }

        /// <summary>
        /// 对话框的外观，及底部的确定、取消按钮（第 rows 行）
        /// </summary>
        internal static void Finish(Form form, int rows, Button ok, Button cancel)
        {
            ok.Text = "确定";
            // With rows = 6 the buttons sit at y = 184 and the client area is 216 high.
            ok.Location = new Point(334, 16 + rows * ROW_HEIGHT);
            cancel.Text = "取消";
            cancel.Location = new Point(414, 16 + rows * ROW_HEIGHT);
            cancel.DialogResult = DialogResult.Cancel;
            form.Controls.Add(ok);
            form.Controls.Add(cancel);
            form.CancelButton = cancel;
            form.ClientSize = new Size(500, 48 + rows * ROW_HEIGHT);
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.StartPosition = FormStartPosition.CenterParent;
            form.MaximizeBox = false;
            form.MinimizeBox = false;
            form.ShowIcon = false;
            form.ShowInTaskbar = false;
        }

        /// <summary>
        /// 基础信息下拉框（输入拼音码列出，选中后 Tag 为代码）
        /// </summary>
        internal static CalmeVik.BRIMETEC.Ctrl.ComboxChsCode BaseInfoBox(char mdcType, string nodeType, string name, string code)
        {
            CalmeVik.BRIMETEC.Ctrl.ComboxChsCode box = new CalmeVik.BRIMETEC.Ctrl.ComboxChsCode();
            box.MdcType = mdcType;
            box.NodeType = nodeType;
            box.Text = name ?? "";
            box.Tag = code ?? "";
            // Each selection change calls SelectTagCode on the box.
            box.SelectedIndexChanged += delegate { box.SelectTagCode(); };
            return box;
        }

        /// <summary>
        /// 下拉框选中的代码；文字清空时为空串
        /// </summary>
        internal static string Code(ComboBox box)
        {
            // Cleared text gives an empty code even if Tag still holds an earlier one.
            if (box.Text.Trim().Equals(""))
            {
                return "";
            }
            return box.Tag as string ?? "";
        }
    }
}
