/*
 * Text-box grid column in which only the default cell format changes, so date values show without
 * a time part.
 */
using System.Windows.Forms;

namespace CalmeVik.CSharp.Ctrl
{
    /// <summary>
    /// 日期列：单元格的日期按 yyyy-MM-dd 显示
    /// </summary>
    public class CalendarColumn : DataGridViewTextBoxColumn
    {
        public CalendarColumn()
        {
            DefaultCellStyle.Format = "yyyy-MM-dd";
        }
    }
}
