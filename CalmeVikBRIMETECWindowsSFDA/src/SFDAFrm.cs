/*
 * Shows purchase, sale and stock records for a date range in six grids, one per tab page. The
 * constructor pairs each grid with the checkboxes in the GroupBoxes of its tab page and records
 * their designer header texts. It wires each checkbox and its text box to ShowColumns, then
 * applies the choices LoadChoice reads from the application config. The two find buttons query
 * SFDAFCD, add product and batch details to the sale and stock tables through Join, and pass each
 * table to Fill, which orders the columns to match the checkboxes and binds the grid. ToExcel
 * writes what the current grid shows to an .xls file, and closing the form writes the choices back
 * to the config.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using CalmeVik.BRIMETEC.Facade;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace CalmeVik.BRIMETEC.Windows.SFDA
{
    /// <summary>
    /// 药监局数据接口：按日期查找药品、中药的购进、销售、库存记录，表格只显示勾选的字段，
    /// 列名为字段旁填写的文字；可导出Excel、还原默认；勾选和列名存入程序配置文件，下次打开沿用
    /// </summary>
    public partial class SFDAFrm : Form
    {
        private System.Windows.Forms.TabControl tbcMdcBusiness, tbcMdcType, tbcMdcChsBusiness;
        private System.Windows.Forms.TabPage tbpMdcPurchase, tbpMdcSell, tbpMdcRoom, tbpMdc, tbpMdcChs, tbpMdcChsPurchase,
            tbpMdcChsSell, tbpMdcChsRoom;
        private System.Windows.Forms.DataGridView dgvMdcPurchase, dgvMdcSell, dgvMdcRoom, dgvMdcChsPurchase, dgvMdcChsSell,
            dgvMdcChsRoom;
        private System.Windows.Forms.GroupBox groupBox1, groupBox3, groupBox4, groupBox2, groupBox5, groupBox6, groupBox7,
            groupBox8;
        /// <summary>
        /// Control names follow chk/txt, then a Prefixes entry, then a data column name. Partner
        /// and Field derive names from that pattern, so renaming a control breaks its column
        /// mapping.
        /// </summary>
        private System.Windows.Forms.TextBox txtMdcPurchaseWorker, txtMdcPurchaseInStorageDate, txtMdcPurchaseDrugForm,
            txtMdcPurchaseSupplyFactory, txtMdcPurchaseProductionFactory, txtMdcPurchaseEffectiveDate,
            txtMdcPurchaseProductionDate, txtMdcPurchaseBatchNumber, txtMdcPurchaseStandards, txtMdcPurchaseLicenseTitle,
            txtMdcPurchaseUnit, txtMdcPurchaseCount, txtMdcPurchaseName, txtMdcPurchaseBarCode, txtMdcSellSupervisionCode,
            txtMdcSellConsumptionID, txtMdcSellRetailDate, txtMdcSellDrugForm, txtMdcSellSupplyFactory,
            txtMdcSellProductionFactory, txtMdcSellEffectiveDate, txtMdcSellProductionDate, txtMdcSellBatchNumber,
            txtMdcSellStandards, txtMdcSellLicenseTitle, txtMdcSellUnit, txtMdcSellCount, txtMdcSellName, txtMdcSellBarCode,
            txtMdcRoomInStorageDate, txtMdcRoomDrugForm, txtMdcRoomSupplyFactory, txtMdcRoomProductionFactory,
            txtMdcRoomEffectiveDate, txtMdcRoomProductionDate, txtMdcRoomBatchNumber, txtMdcRoomStandards,
            txtMdcRoomLicenseTitle, txtMdcRoomUnit, txtMdcRoomCount, txtMdcRoomName, txtMdcRoomBarCode,
            txtMdcChsBusinessInStorageDate, txtMdcChsBusinessSupplyFactory, txtMdcChsBusinessProductionArea,
            txtMdcChsBusinessStandards, txtMdcChsBusinessUnit, txtMdcChsBusinessCount, txtMdcChsBusinessName,
            txtMdcChsBusinessID, txtMdcChsSellRetailDate, txtMdcChsSellSupplyFactory, txtMdcChsSellProductionArea,
            txtMdcChsSellStandards, txtMdcChsSellUnit, txtMdcChsSellCount, txtMdcChsSellName, txtMdcChsSellID,
            txtMdcChsRoomInStorageDate, txtMdcChsRoomSupplyFactory, txtMdcChsRoomProductionArea, txtMdcChsRoomStandards,
            txtMdcChsRoomUnit, txtMdcChsRoomCount, txtMdcChsRoomName, txtMdcChsRoomID;
        private System.Windows.Forms.CheckBox chkMdcPurchaseWorker, chkMdcPurchaseInStorageDate, chkMdcPurchaseDrugForm,
            chkMdcPurchaseSupplyFactory, chkMdcPurchaseProductionFactory, chkMdcPurchaseEffectiveDate,
            chkMdcPurchaseProductionDate, chkMdcPurchaseBatchNumber, chkMdcPurchaseStandards, chkMdcPurchaseLicenseTitle,
            chkMdcPurchaseUnit, chkMdcPurchaseCount, chkMdcPurchaseName, chkMdcPurchaseBarCode, chkMdcSellSupervisionCode,
            chkMdcSellConsumptionID, chkMdcSellRetailDate, chkMdcSellDrugForm, chkMdcSellSupplyFactory,
            chkMdcSellProductionFactory, chkMdcSellEffectiveDate, chkMdcSellProductionDate, chkMdcSellBatchNumber,
            chkMdcSellStandards, chkMdcSellLicenseTitle, chkMdcSellUnit, chkMdcSellCount, chkMdcSellName, chkMdcSellBarCode,
            chkMdcRoomInStorageDate, chkMdcRoomDrugForm, chkMdcRoomSupplyFactory, chkMdcRoomProductionFactory,
            chkMdcRoomEffectiveDate, chkMdcRoomProductionDate, chkMdcRoomBatchNumber, chkMdcRoomStandards,
            chkMdcRoomLicenseTitle, chkMdcRoomUnit, chkMdcRoomCount, chkMdcRoomName, chkMdcRoomBarCode,
            chkMdcChsBusinessInStorageDate, chkMdcChsBusinessSupplyFactory, chkMdcChsBusinessProductionArea,
            chkMdcChsBusinessStandards, chkMdcChsBusinessUnit, chkMdcChsBusinessCount, chkMdcChsBusinessName,
            chkMdcChsBusinessID, chkMdcChsSellRetailDate, chkMdcChsSellSupplyFactory, chkMdcChsSellProductionArea,
            chkMdcChsSellStandards, chkMdcChsSellUnit, chkMdcChsSellCount, chkMdcChsSellName, chkMdcChsSellID,
            chkMdcChsRoomInStorageDate, chkMdcChsRoomSupplyFactory, chkMdcChsRoomProductionArea, chkMdcChsRoomStandards,
            chkMdcChsRoomUnit, chkMdcChsRoomCount, chkMdcChsRoomName, chkMdcChsRoomID;
        private System.Windows.Forms.Button btnFindMdc, btnToExcel, btnCancel, btnFindMdcChs, btnDefault;
        private System.Windows.Forms.DateTimePicker dtpEndMdc, dtpStartMdc, dtpEndMdcChs, dtpStartMdcChs;
        private System.Windows.Forms.Label label2, label1, label3, label4;
        private System.Windows.Forms.LinkLabel lblSDK;

        /// <summary>
        /// 药监局监管数据采集接口开发包的下载地址
        /// </summary>
        private const string SDKUrl = "http://www.sfda.gov.cn/";

        /// <summary>
        /// 配置文件(appSettings)中保存勾选和列名的键前缀，值为"1,列名"或"0,列名"
        /// </summary>
        private const string KeyHead = "SFDA.";

        /// <summary>
        /// 各表格字段的控件名前缀(chk/txt之后、字段名之前)，与grids一一对应
        /// </summary>
        private static readonly string[] Prefixes = { "MdcPurchase", "MdcSell", "MdcRoom", "MdcChsBusiness", "MdcChsSell", "MdcChsRoom" };

        /// <summary>
        /// grids[i] pairs with Prefixes[i], and each grid's Parent is the tab page that Checks and
        /// ShownGrid search.
        /// </summary>
        private DataGridView[] grids;

        /// <summary>
        /// 各勾选框旁列名的默认文字(设计器中的)，还原默认时使用
        /// </summary>
        private Dictionary<CheckBox, string> defaults = new Dictionary<CheckBox, string>();

        private SFDAFCD sfdaFCD = new SFDAFCD();

        public SFDAFrm()
        {
            InitializeComponent();
            // This must be filled before Checks is called, because Checks reads grids[i].Parent.
            grids = new DataGridView[] { dgvMdcPurchase, dgvMdcSell, dgvMdcRoom, dgvMdcChsPurchase, dgvMdcChsSell, dgvMdcChsRoom };
            for (int i = 0; i < grids.Length; i++)
            {
                // A for loop shares one variable across iterations. Without this copy, every
                // handler would see i after the loop ends, equal to grids.Length, and index past
                // the arrays.
                int index = i;
                foreach (CheckBox chk in Checks(i))
                {
                    // The text is captured before LoadChoice changes it, so btnDefault_Click
                    // restores the designer wording; Add would throw if a checkbox were found
                    // twice.
                    defaults.Add(chk, Partner(chk).Text);
                    chk.CheckedChanged += delegate { ShowColumns(index); };
                    Partner(chk).TextChanged += delegate { ShowColumns(index); };
                }
            }
            // This runs after the handlers are attached, so each loaded choice also updates its
            // grid's columns.
            LoadChoice();
        }

        /// <summary>
        /// 表格i的字段勾选框，按设计器的Tab顺序(即列的显示顺序)
        /// </summary>
        private List<CheckBox> Checks(int i)
        {
            List<CheckBox> checks = new List<CheckBox>();
            // Only checkboxes that are direct children of a GroupBox sitting directly on the tab
            // page are found.
            foreach (Control box in grids[i].Parent.Controls)
            {
                if (box is GroupBox)
                {
                    foreach (Control control in box.Controls)
                    {
                        if (control is CheckBox)
                        {
                            checks.Add((CheckBox)control);
                        }
                    }
                }
            }
            // Sorting by TabIndex fixes the column order; TabIndex values 5, 2, 9 give the order
            // 2, 5, 9.
            checks.Sort(delegate(CheckBox x, CheckBox y) { return x.TabIndex.CompareTo(y.TabIndex); });
            return checks;
        }

        /// <summary>
        /// 勾选框旁填写列名的文本框
        /// </summary>
        private static TextBox Partner(CheckBox chk)
        {
            // Swaps the chk prefix for txt within the same parent, so chkMdcSellName gives
            // txtMdcSellName; the collection yields null when no such control exists.
            return (TextBox)chk.Parent.Controls["txt" + chk.Name.Substring(3)];
        }

        /// <summary>
        /// 勾选框对应的数据列名
        /// </summary>
        private static string Field(int i, CheckBox chk)
        {
            // Strips chk and the grid's prefix. For grid 1 (MdcSell, 7 letters), chkMdcSellBarCode
            // loses its first 10 characters and leaves BarCode, which must equal a column name in
            // the table.
            return chk.Name.Substring(3 + Prefixes[i].Length);
        }

        /// <summary>
        /// 只显示勾选的列，列名取文本框的文字
        /// </summary>
        private void ShowColumns(int i)
        {
            // Every column is hidden first, so table columns without a checkbox never show.
            foreach (DataGridViewColumn column in grids[i].Columns)
            {
                column.Visible = false;
            }
            foreach (CheckBox chk in Checks(i))
            {
                // This returns null when the grid has no column of that name, and such a checkbox
                // is skipped.
                DataGridViewColumn column = grids[i].Columns[Field(i, chk)];
                if (column != null)
                {
                    column.Visible = chk.Checked;
                    column.HeaderText = Partner(chk).Text;
                }
            }
        }

        /// <summary>
        /// 把查到的记录放入表格i，字段按勾选框顺序排在前面；没有数据的字段(如监管码)为空列
        /// </summary>
        private void Fill(int i, DataTable table)
        {
            // Each field gets a column, added empty when the query lacks it, and is moved to the
            // next ordinal. Fields therefore follow checkbox order, and any other table columns
            // come after them.
            int ordinal = 0;
            foreach (CheckBox chk in Checks(i))
            {
                if (!table.Columns.Contains(Field(i, chk)))
                {
                    table.Columns.Add(Field(i, chk));
                }
                table.Columns[Field(i, chk)].SetOrdinal(ordinal++);
            }
            grids[i].DataSource = table;
            // This is applied after binding so that the columns made from the new table get their
            // visibility and header text.
            ShowColumns(i);
        }

        /// <summary>
        /// 把from中键相同的行的列值补到rows中，keys为逗号分隔的键列
        /// </summary>
        private static void Join(DataTable rows, DataTable from, string keys, params string[] columns)
        {
            // A keys value such as "BarCode,InStorageDate" becomes a composite lookup key built by
            // Key.
            string[] keyColumns = keys.Split(',');
            Dictionary<string, DataRow> found = new Dictionary<string, DataRow>();
            foreach (DataRow row in from.Rows)
            {
                // If from holds several rows with the same key, the last one wins.
                found[Key(row, keyColumns)] = row;
            }
            foreach (string column in columns)
            {
                if (!rows.Columns.Contains(column))
                {
                    // A missing target column takes the data type of the source column.
                    rows.Columns.Add(column, from.Columns[column].DataType);
                }
            }
            foreach (DataRow row in rows.Rows)
            {
                DataRow source;
                // Rows with no match keep DBNull in the added columns.
                if (found.TryGetValue(Key(row, keyColumns), out source))
                {
                    foreach (string column in columns)
                    {
                        row[column] = source[column];
                    }
                }
            }
        }

        private static string Key(DataRow row, string[] keyColumns)
        {
            string key = "";
            foreach (string column in keyColumns)
            {
                // Values are joined with a trailing separator, so keys BarCode and InStorageDate
                // give "<barcode>|<date>|"; DBNull contributes an empty string.
                key += row[column] + "|";
            }
            return key;
        }

        /// <summary>
        /// 日期列在开始日至结束日(含)之间的条件
        /// </summary>
        private static string Between(string column, DateTimePicker start, DateTimePicker end)
        {
            // The range is half-open: it runs from the start of the start day up to the start of
            // the day after the end day, so records late on the end day still match. cdate turns
            // the formatted date text back into a date inside the query.
            return string.Format("{0}>=cdate('{1}') and {0}<cdate('{2}')", column, start.Value.Date, end.Value.Date.AddDays(1));
        }

        /// <summary>
        /// 查找药品：购进(入库历史)、销售(盘点除外，补上药品和批次信息)、有库存的批次
        /// </summary>
        private void btnFindMdc_Click(object sender, EventArgs e)
        {
            // These tables are loaded once without a filter and are used only as lookup sources
            // for Join.
            DataTable room = sfdaFCD.GetMdcRoom("");
            DataTable batch = sfdaFCD.FindBatch("");
            Fill(0, sfdaFCD.FindInStorage(Between("InStorageDate", dtpStartMdc, dtpEndMdc)));

            // This call receives a full where clause, and sales whose ConsumptionID starts with P
            // are left out.
            DataTable sell = sfdaFCD.FindSell("where ConsumptionID not like 'P%' and " + Between("RetailDate", dtpStartMdc, dtpEndMdc));
            // Product details are matched by barcode alone, and batch details by barcode plus
            // in-storage date.
            Join(sell, room, "BarCode", "DrugForm", "Standards", "LicenseTitle", "ProductionFactory");
            Join(sell, batch, "BarCode,InStorageDate", "SupplyFactory", "BatchNumber", "ProductionDate", "EffectiveDate");
            Fill(1, sell);

            // Only batches received in the date range that still have a positive count are kept;
            // Count is bracketed because it is an SQL keyword.
            DataTable stock = sfdaFCD.FindBatch(Between("InStorageDate", dtpStartMdc, dtpEndMdc) + " and MdcBatch.[Count]>0");
            Join(stock, room, "BarCode", "DrugForm");
            Fill(2, stock);
        }

        /// <summary>
        /// 查找中药：购进、销售(盘点除外)、有库存的批次，中药编号列名为ID
        /// </summary>
        private void btnFindMdcChs_Click(object sender, EventArgs e)
        {
            DataTable room = sfdaFCD.GetMdcChsRoom("");
            DataTable purchase = sfdaFCD.FindInChsStorage(Between("InStorageDate", dtpStartMdcChs, dtpEndMdcChs));
            // The column is renamed before Fill and Join, because the checkbox names end in ID and
            // the joins key on ID.
            purchase.Columns["ChsMdcID"].ColumnName = "ID";
            Fill(3, purchase);

            DataTable sell = sfdaFCD.FindRetailChs("where ConsumptionID not like 'P%' and " + Between("RetailDate", dtpStartMdcChs, dtpEndMdcChs));
            sell.Columns["ChsMdcID"].ColumnName = "ID";
            Join(sell, room, "ID", "ProductionArea", "Standards");
            // The batch list is fetched unfiltered here just for this join.
            Join(sell, sfdaFCD.FindChsBatch(""), "ID,InStorageDate", "SupplyFactory");
            Fill(4, sell);

            DataTable stock = sfdaFCD.FindChsBatch(Between("InStorageDate", dtpStartMdcChs, dtpEndMdcChs) + " and [Count]>0");
            Join(stock, room, "ID", "ProductionArea", "Standards", "Unit", "Name");
            Fill(5, stock);
        }

        /// <summary>
        /// 当前显示的表格
        /// </summary>
        private DataGridView ShownGrid()
        {
            // Picks the business tab of whichever type tab is selected; Array.Find yields null if
            // no grid sits on that page.
            TabPage page = tbcMdcType.SelectedTab == tbpMdc ? tbcMdcBusiness.SelectedTab : tbcMdcChsBusiness.SelectedTab;
            return Array.Find(grids, delegate(DataGridView grid) { return grid.Parent == page; });
        }

        private void btnToExcel_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = "Excel 文件(*.xls)|*.xls";
                // The suggested name is the tab page title followed by today's date as yyMMdd.
                dialog.FileName = ShownGrid().Parent.Text + DateTime.Now.ToString("yyMMdd") + ".xls";
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    try
                    {
                        ToExcel(dialog.FileName);
                    }
                    catch (Exception ex)
                    {
                        // Any failure while building or saving the file is shown to the user
                        // instead of propagating.
                        MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        /// <summary>
        /// 把当前表格显示的列(用显示的列名)和行写入Excel文件
        /// </summary>
        private void ToExcel(string fileName)
        {
            DataGridView grid = ShownGrid();
            List<DataGridViewColumn> columns = new List<DataGridViewColumn>();
            // Visible columns are taken in collection order, not by DisplayIndex.
            foreach (DataGridViewColumn column in grid.Columns)
            {
                if (column.Visible)
                {
                    columns.Add(column);
                }
            }

            HSSFWorkbook book = new HSSFWorkbook();
            ISheet sheet = book.CreateSheet(grid.Parent.Text);
            IRow header = sheet.CreateRow(0);
            for (int c = 0; c < columns.Count; c++)
            {
                header.CreateCell(c).SetCellValue(columns[c].HeaderText);
            }
            foreach (DataGridViewRow row in grid.Rows)
            {
                // Row 0 holds the headers, so grid row n goes to sheet row n + 1.
                IRow line = sheet.CreateRow(row.Index + 1);
                for (int c = 0; c < columns.Count; c++)
                {
                    object value = row.Cells[columns[c].Index].Value;
                    // Numeric values become numeric cells; everything else is written as the
                    // grid's formatted text.
                    if (value is int || value is double || value is decimal || value is float)
                    {
                        line.CreateCell(c).SetCellValue(Convert.ToDouble(value));
                    }
                    else
                    {
                        line.CreateCell(c).SetCellValue(Convert.ToString(row.Cells[columns[c].Index].FormattedValue));
                    }
                }
            }
            // FileMode.Create overwrites an existing file.
            using (FileStream stream = new FileStream(fileName, FileMode.Create, FileAccess.Write))
            {
                book.Write(stream);
            }
        }

        /// <summary>
        /// 还原默认：所有字段勾选，列名为设计器中的文字
        /// </summary>
        private void btnDefault_Click(object sender, EventArgs e)
        {
            foreach (KeyValuePair<CheckBox, string> pair in defaults)
            {
                // Setting these raises CheckedChanged and TextChanged, so the grids refresh at
                // once.
                pair.Key.Checked = true;
                Partner(pair.Key).Text = pair.Value;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void lblSDK_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Process.Start given a link opens it through the shell, normally in the default
            // browser.
            Process.Start(SDKUrl);
        }

        /// <summary>
        /// 关闭时保存勾选和列名，下次打开沿用
        /// </summary>
        private void SFDAFrm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Opens the executable's configuration file. Remove followed by Add replaces any
            // existing entry, storing "1," or "0," followed by the header text.
            Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            foreach (CheckBox chk in defaults.Keys)
            {
                config.AppSettings.Settings.Remove(KeyHead + chk.Name);
                config.AppSettings.Settings.Add(KeyHead + chk.Name, (chk.Checked ? "1," : "0,") + Partner(chk).Text);
            }
            config.Save();
        }

        /// <summary>
        /// 读入上次保存的勾选和列名
        /// </summary>
        private void LoadChoice()
        {
            KeyValueConfigurationCollection settings = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).AppSettings.Settings;
            foreach (CheckBox chk in defaults.Keys)
            {
                KeyValueConfigurationElement saved = settings[KeyHead + chk.Name];
                if (saved != null)
                {
                    // The value is split at the first comma only, so a header text may itself
                    // contain commas: "0,Name, spec" loads as unchecked with text "Name, spec".
                    // Keys with no saved entry keep the designer state.
                    int comma = saved.Value.IndexOf(',');
                    chk.Checked = saved.Value.Substring(0, comma) == "1";
                    Partner(chk).Text = saved.Value.Substring(comma + 1);
                }
            }
        }
    }
}
