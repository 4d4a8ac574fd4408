using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.SS.Util;

namespace CalmeVik.CSharp.Ctrl
{
    /// <summary>
    /// 数据表格：可把显示的列和行导出为 Excel 文件
    /// </summary>
    public class DataGridExtend : DataGridView
    {
        /// <summary>
        /// 导出进度（百分数）
        /// </summary>
        public delegate void ToExcelHandler(int percent);

        /// <summary>
        /// 导出 Excel 的进度
        /// </summary>
        public event ToExcelHandler ExcelCompelete;

        public DataGridExtend(IContainer container)
        {
            container.Add(this);
        }

        /// <summary>
        /// 选择保存位置后，把显示的列和行导出为 Excel 文件
        /// </summary>
        /// <param name="fileName">默认文件名（不含扩展名）</param>
        /// <param name="owner">保存对话框的所有者</param>
        public void ToExcel(string fileName, Form owner)
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = "Excel 文件(*.xls)|*.xls";
                dialog.DefaultExt = "xls";
                dialog.FileName = fileName + ".xls";
                if (dialog.ShowDialog(owner) != DialogResult.OK)
                {
                    return;
                }
                WriteExcel(dialog.FileName, fileName);
            }
        }

        private void WriteExcel(string path, string sheetName)
        {
            List<DataGridViewColumn> columns = new List<DataGridViewColumn>();
            DataGridViewColumn column = Columns.GetFirstColumn(DataGridViewElementStates.Visible);
            while (column != null)
            {
                columns.Add(column);
                column = Columns.GetNextColumn(column, DataGridViewElementStates.Visible, DataGridViewElementStates.None);
            }

            HSSFWorkbook book = new HSSFWorkbook();
            ISheet sheet = book.CreateSheet(WorkbookUtil.CreateSafeSheetName(sheetName));
            IRow header = sheet.CreateRow(0);
            for (int i = 0; i < columns.Count; i++)
            {
                header.CreateCell(i).SetCellValue(columns[i].HeaderText);
            }

            int rowCount = Rows.Count;
            int excelRow = 1;
            for (int r = 0; r < rowCount; r++)
            {
                DataGridViewRow row = Rows[r];
                if (row.Visible && !row.IsNewRow)
                {
                    IRow sheetRow = sheet.CreateRow(excelRow++);
                    for (int i = 0; i < columns.Count; i++)
                    {
                        SetCell(sheetRow.CreateCell(i), row.Cells[columns[i].Index]);
                    }
                }
                if (ExcelCompelete != null)
                {
                    ExcelCompelete((r + 1) * 100 / rowCount);
                }
            }

            using (FileStream stream = new FileStream(path, FileMode.Create, FileAccess.Write))
            {
                book.Write(stream);
            }
            if (ExcelCompelete != null)
            {
                ExcelCompelete(100);
            }
        }

        private static void SetCell(ICell cell, DataGridViewCell gridCell)
        {
            object value = gridCell.Value;
            if (value == null || value is DBNull)
            {
                return;
            }
            if (value is int || value is long || value is short || value is float || value is double || value is decimal)
            {
                cell.SetCellValue(Convert.ToDouble(value));
            }
            else if (value is DateTime)
            {
                object formatted = gridCell.FormattedValue;
                cell.SetCellValue(formatted == null ? value.ToString() : formatted.ToString());
            }
            else
            {
                cell.SetCellValue(value.ToString());
            }
        }
    }
}
