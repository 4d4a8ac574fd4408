/*
 * A grid column whose cells show numbers rounded to the column's DecimalLength, and whose edit box
 * accepts only number keys. The column follows the grid it sits in and hooks that grid's
 * EditingControlShowing. This way the shared edit box gets the NumText key filter only while a
 * cell of this column is edited. The cell class reads DecimalLength from its owning column when
 * formatting, and supplies a value-type converter when parsing.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace CalmeVik.CSharp.Ctrl
{
    /// <summary>
    /// 数字列：单元格的数字按 DecimalLength 位小数四舍五入显示，编辑时只收数字
    /// </summary>
    public class NumEditDataGridViewColumn : DataGridViewTextBoxColumn
    {
        /// <summary>
        /// The grid currently hooked, kept so the handler can be removed from it when the column
        /// moves to another grid or is removed.
        /// </summary>
        private DataGridView grid;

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
            // base.Clone copies only the built-in column properties, so DecimalLength is copied
            // here; otherwise clones would fall back to 0.
            NumEditDataGridViewColumn column = (NumEditDataGridViewColumn)base.Clone();
            column.DecimalLength = DecimalLength;
            return column;
        }

        protected override void OnDataGridViewChanged()
        {
            base.OnDataGridViewChanged();
            // Unhooking the old grid first keeps a column that has left a grid from still
            // filtering edits in it.
            if (grid != null)
            {
                grid.EditingControlShowing -= GridEditingControlShowing;
            }
            grid = DataGridView;
            if (grid != null)
            {
                grid.EditingControlShowing += GridEditingControlShowing;
            }
        }

        /// <summary>
        /// 编辑框（各列共用）只在编辑本列时过滤按键
        /// </summary>
        private void GridEditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // The grid reuses one edit control for its text columns, so the filter is removed
            // first every time. Without that, it would stay attached while a plain text column is
            // edited, and repeated edits of this column would attach it more than once.
            e.Control.KeyPress -= EditingKeyPress;
            if (grid.CurrentCell != null && grid.CurrentCell.OwningColumn == this)
            {
                e.Control.KeyPress += EditingKeyPress;
            }
        }

        private void EditingKeyPress(object sender, KeyPressEventArgs e)
        {
            TextBox box = sender as TextBox;
            // Only a TextBox editor is filtered. The check sees the text as it was before this key
            // is applied, together with the current selection.
            if (box != null && !NumText.Accepts(box.Text, box.SelectionStart, box.SelectionLength, e.KeyChar, DecimalLength))
            {
                e.Handled = true;
            }
        }
    }

    /// <summary>
    /// 数字列的单元格：数字按所在列的小数位数显示
    /// </summary>
    internal class NumEditDataGridViewCell : DataGridViewTextBoxCell
    {
        /// <summary>
        /// Formats the raw value's text at the column's length; for example, a stored 3.456 at
        /// DecimalLength 2 shows "3.46". It falls back to default formatting for null, DBNull,
        /// blank or non-number text, or a cell not in a NumEditDataGridViewColumn.
        /// </summary>
        protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle,
            TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
        {
            NumEditDataGridViewColumn column = OwningColumn as NumEditDataGridViewColumn;
            if (column != null && value != null && !(value is System.DBNull))
            {
                string text = NumText.Format(value.ToString(), column.DecimalLength);
                if (!string.IsNullOrEmpty(text))
                {
                    return text;
                }
            }
            return base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
        }

        /// <summary>
        /// An edit is parsed by the converter of the cell's ValueType, as under .NET. Mono takes the converter of
        /// the value the cell holds, so a cell the form filled with the number 0 would refuse "0.6".
        /// </summary>
        public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle,
            TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)
        {
            // A converter passed in by the caller is used as given; one is only looked up when
            // none is supplied.
            if (valueTypeConverter == null && ValueType != null)
            {
                valueTypeConverter = TypeDescriptor.GetConverter(ValueType);
            }
            return base.ParseFormattedValue(formattedValue, cellStyle, formattedValueTypeConverter, valueTypeConverter);
        }
    }
}
