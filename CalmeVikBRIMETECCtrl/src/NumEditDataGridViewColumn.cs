using System.ComponentModel;
using System.Windows.Forms;

namespace CalmeVik.CSharp.Ctrl
{
    /// <summary>
    /// 数字列：单元格的数字按 DecimalLength 位小数四舍五入显示，编辑时只收数字
    /// </summary>
    public class NumEditDataGridViewColumn : DataGridViewTextBoxColumn
    {
        public NumEditDataGridViewColumn()
        {
            CellTemplate = new NumEditDataGridViewCell();
            DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
        }

        /// <summary>
        /// 小数位数
        /// </summary>
        [DefaultValue(0)]
        public int DecimalLength { get; set; }

        public override object Clone()
        {
            NumEditDataGridViewColumn column = (NumEditDataGridViewColumn)base.Clone();
            column.DecimalLength = DecimalLength;
            return column;
        }
    }

    /// <summary>
    /// 数字列的单元格
    /// </summary>
    public class NumEditDataGridViewCell : DataGridViewTextBoxCell
    {
        private int DecimalLength
        {
            get
            {
                NumEditDataGridViewColumn column = OwningColumn as NumEditDataGridViewColumn;
                return column == null ? 0 : column.DecimalLength;
            }
        }

        protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle,
            TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
        {
            if (value != null && !(value is System.DBNull))
            {
                string text = NumText.Format(value.ToString(), DecimalLength);
                if (!string.IsNullOrEmpty(text))
                {
                    return text;
                }
            }
            return base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
        }

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            TextBox box = DataGridView.EditingControl as TextBox;
            if (box != null)
            {
                box.KeyPress -= EditingKeyPress;
                box.KeyPress += EditingKeyPress;
            }
        }

        public override void DetachEditingControl()
        {
            TextBox box = DataGridView == null ? null : DataGridView.EditingControl as TextBox;
            if (box != null)
            {
                box.KeyPress -= EditingKeyPress;
            }
            base.DetachEditingControl();
        }

        private void EditingKeyPress(object sender, KeyPressEventArgs e)
        {
            TextBox box = (TextBox)sender;
            if (!NumText.Accepts(box.Text, box.SelectionStart, box.SelectionLength, e.KeyChar, DecimalLength))
            {
                e.Handled = true;
            }
        }
    }
}
