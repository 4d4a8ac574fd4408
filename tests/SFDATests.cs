/*
 * Drives the drug-regulator data window (SFDAFrm) through reflection: it reads private controls
 * with Get, calls private handlers with Call, and checks grid cells with Cell. The constructor
 * seeds lookup rows and resets the saved column choices, then fixes both date ranges to March
 * 2026. Each test adds its own rows and clicks a find button, or changes the tick boxes and header
 * text boxes. It then checks the grids, an exported .xls file, or the settings kept after the form
 * closes. Dispose resets the choices again so a test's column settings do not carry into the next
 * test.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CalmeVik.BRIMETEC.DBUtility;
using CalmeVik.BRIMETEC.Windows.SFDA;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Xunit;

namespace CalmeVik.BRIMETEC.Tests
{
    /// <summary>
    /// 药监局数据接口窗口：按日期查找购进/销售/库存，列随勾选和列名，导出Excel，还原默认并沿用
    /// </summary>
    public class SFDATests : IDisposable
    {
        /// <summary>
        /// Only the last test reassigns this. Get, Call, Cell and Dispose all act on whatever form
        /// it holds at that moment.
        /// </summary>
        SFDAFrm frm;

        public SFDATests()
        {
            TestDb.Create();
            // Code 000091 is seeded under several MdsType/NodeType pairs, each with a different
            // name. The expected names then show which pair a lookup reads: the X rows feed the
            // Western-drug grids (片剂, 甲厂) and the Z rows feed the herbal grids (乙厂, 川).
            Exec("insert into BaseInfo(MdsType,NodeType,Code,Name) values('X','JX','000091','片剂')");
            Exec("insert into BaseInfo(MdsType,NodeType,Code,Name) values('X','GY','000091','甲厂')");
            Exec("insert into BaseInfo(MdsType,NodeType,Code,Name) values('Z','GY','000091','乙厂')");
            Exec("insert into BaseInfo(MdsType,NodeType,Code,Name) values('Z','CD','000091','川')");
            frm = new SFDAFrm();
            frm.Show();
            // The last test shows that column choices survive closing the form. Restoring the
            // defaults here keeps one test's choices from reaching another.
            Call("btnDefault_Click", null, EventArgs.Empty);
            // Both the Western and the herbal ranges run from 2026-03-01 to 2026-03-31. The seeded
            // dates are picked to fall just inside or just outside these bounds.
            foreach (string picker in new[] { "dtpStartMdc", "dtpStartMdcChs" })
            {
                Get<DateTimePicker>(picker).Value = new DateTime(2026, 3, 1);
            }
            foreach (string picker in new[] { "dtpEndMdc", "dtpEndMdcChs" })
            {
                Get<DateTimePicker>(picker).Value = new DateTime(2026, 3, 31);
            }
        }

        public void Dispose()
        {
            // This runs before Close, so the form that is shut down holds the default choices, not
            // whatever the test changed.
            Call("btnDefault_Click", null, EventArgs.Empty);
            frm.Close();
        }

        static void Exec(string sql)
        {
            SQLHelper.ExecuteNonQuery(sql);
        }

        T Get<T>(string field)
        {
            // If the field name is wrong, GetField returns null and GetValue then throws
            // NullReferenceException. A wrong T throws InvalidCastException.
            return (T)typeof(SFDAFrm).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(frm);
        }

        void Call(string method, params object[] args)
        {
            // The params array passes straight through as the handler's arguments: Call("ToExcel",
            // path) sends { path }. Exceptions thrown by the handler arrive wrapped in
            // TargetInvocationException.
            typeof(SFDAFrm).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(frm, args);
        }

        object Cell(string grid, int row, string column)
        {
            // Cells are found by column Name, not by header text, so renaming a header does not
            // break these lookups.
            return Get<DataGridView>(grid).Rows[row].Cells[column].Value;
        }

        [Fact]
        public void FindMdcShowsPurchaseSaleAndStockOfTheRangeWithBatchDetails()
        {
            Exec("insert into MdcRoom(BarCode,Name,Standards,DrugFormCode,IsUnSell) values('6901','阿司匹林','10片','000091',False)");
            Exec("insert into MdcBatch(BarCode,BatchNumber,SupplyFactoryCode,InStorageDate,[Count]) values('6901','B1','000091',cdate('2026-03-02'),5)");
            // Batch B0 has count 0 and B9 is dated 2026-04-01. The stock grid is expected to show
            // only B1, so empty batches and batches after the range drop out.
            Exec("insert into MdcBatch(BarCode,BatchNumber,InStorageDate,[Count]) values('6901','B0',cdate('2026-03-01'),0)");
            Exec("insert into MdcBatch(BarCode,BatchNumber,InStorageDate,[Count]) values('6901','B9',cdate('2026-04-01'),4)");
            Exec("insert into InStorageHistory(BarCode,Name,Worker,[Count],InStorageDate) values('6901','阿司匹林','张三',8,cdate('2026-03-02'))");
            Exec("insert into InStorageHistory(BarCode,Name,Worker,[Count],InStorageDate) values('6901','阿司匹林','张三',4,cdate('2026-04-01'))");
            // The sale at 18:00 on the last day is still expected in the sales grid, so the end
            // date covers the whole of 2026-03-31.
            Exec("insert into Retail(BarCode,[Count],ConsumptionID,RetailDate,InStorageDate) values('6901',3,'X2026033100001',cdate('2026-03-31 18:00:00'),cdate('2026-03-02'))");
            // A P-prefixed line with a negative count is kept out of the sales grid, as is the
            // 2026-04-01 sale. That leaves exactly one row.
            Exec("insert into Retail(BarCode,[Count],ConsumptionID,RetailDate,InStorageDate) values('6901',-1,'P2026031000001',cdate('2026-03-10'),cdate('2026-03-02'))");
            Exec("insert into Retail(BarCode,[Count],ConsumptionID,RetailDate,InStorageDate) values('6901',2,'X2026040100001',cdate('2026-04-01'),cdate('2026-03-02'))");

            Call("btnFindMdc_Click", null, EventArgs.Empty);

            Assert.Equal(1, Get<DataGridView>("dgvMdcPurchase").Rows.Count);
            Assert.Equal("张三", Cell("dgvMdcPurchase", 0, "Worker"));
            Assert.Equal(8, Convert.ToInt32(Cell("dgvMdcPurchase", 0, "Count")));
            Assert.Equal(1, Get<DataGridView>("dgvMdcSell").Rows.Count);
            Assert.Equal("X2026033100001", Cell("dgvMdcSell", 0, "ConsumptionID"));
            // The batch number and supplier name are expected to come from batch B1, whose
            // InStorageDate (2026-03-02) matches the sale's.
            Assert.Equal("B1", Cell("dgvMdcSell", 0, "BatchNumber"));
            Assert.Equal("甲厂", Cell("dgvMdcSell", 0, "SupplyFactory"));
            Assert.Equal("片剂", Cell("dgvMdcSell", 0, "DrugForm"));
            Assert.Equal("10片", Cell("dgvMdcSell", 0, "Standards"));
            Assert.Equal(1, Get<DataGridView>("dgvMdcRoom").Rows.Count);
            Assert.Equal("B1", Cell("dgvMdcRoom", 0, "BatchNumber"));
            Assert.Equal(5, Convert.ToInt32(Cell("dgvMdcRoom", 0, "Count")));
            Assert.Equal("片剂", Cell("dgvMdcRoom", 0, "DrugForm"));
        }

        [Fact]
        public void FindMdcChsShowsPurchaseSaleAndStockUnderID()
        {
            Exec("insert into MdcChsRoom(ID,Name,Standards,ProductionAreaCode,IsUnSell) values('00000001','当归','片','000091',False)");
            Exec("insert into MdcChsBatch(ID,SupplyFactoryCode,InStorageDate,[Count]) values('00000001','000091',cdate('2026-03-02'),50)");
            // This February batch (count 9) is outside the range, so the herbal stock grid is
            // expected to show only the 50-unit batch.
            Exec("insert into MdcChsBatch(ID,InStorageDate,[Count]) values('00000001',cdate('2026-02-02'),9)");
            Exec("insert into InChsStorageHistory(ChsMdcID,Name,[Count],InStorageDate) values('00000001','当归',60,cdate('2026-03-02'))");
            Exec("insert into RetailChs(ChsMdcID,[Count],ConsumptionID,RetailDate,InStorageDate) values('00000001',10,'Z2026030500001',cdate('2026-03-05'),cdate('2026-03-02'))");
            // A P-prefixed herbal line is left out of the sales grid, just as it is for Western
            // drugs.
            Exec("insert into RetailChs(ChsMdcID,[Count],ConsumptionID,RetailDate,InStorageDate) values('00000001',1,'P2026030600001',cdate('2026-03-06'),cdate('2026-03-02'))");

            Call("btnFindMdcChs_Click", null, EventArgs.Empty);

            Assert.Equal(1, Get<DataGridView>("dgvMdcChsPurchase").Rows.Count);
            Assert.Equal("00000001", Cell("dgvMdcChsPurchase", 0, "ID"));
            Assert.Equal(1, Get<DataGridView>("dgvMdcChsSell").Rows.Count);
            Assert.Equal(10, Convert.ToInt32(Cell("dgvMdcChsSell", 0, "Count")));
            Assert.Equal("乙厂", Cell("dgvMdcChsSell", 0, "SupplyFactory"));
            Assert.Equal("川", Cell("dgvMdcChsSell", 0, "ProductionArea"));
            Assert.Equal(1, Get<DataGridView>("dgvMdcChsRoom").Rows.Count);
            Assert.Equal("当归", Cell("dgvMdcChsRoom", 0, "Name"));
            Assert.Equal(50, Convert.ToInt32(Cell("dgvMdcChsRoom", 0, "Count")));
        }

        [Fact]
        public void ColumnsFollowTheTicksAndHeaderTextsInTheBoxOrder()
        {
            // The search builds the grid columns before the tick box and the header text box are
            // changed.
            Call("btnFindMdc_Click", null, EventArgs.Empty);
            DataGridView grid = Get<DataGridView>("dgvMdcPurchase");

            // Nothing else is called after these two changes, so the grid must react to the
            // control change itself.
            Get<CheckBox>("chkMdcPurchaseWorker").Checked = false;
            Get<TextBox>("txtMdcPurchaseName").Text = "品名";

            Assert.False(grid.Columns["Worker"].Visible);
            // TypeCode is hidden under the defaults set in the constructor, even though nobody
            // unticked it here.
            Assert.False(grid.Columns["TypeCode"].Visible);
            Assert.True(grid.Columns["Name"].Visible);
            Assert.Equal("品名", grid.Columns["Name"].HeaderText);
            Assert.Equal("购进时间", grid.Columns["InStorageDate"].HeaderText);
            // The indexes follow the order of the boxes in the group: BarCode comes first and Name
            // second.
            Assert.Equal(0, grid.Columns["BarCode"].Index);
            Assert.Equal(1, grid.Columns["Name"].Index);
            Assert.Equal("监管码", Get<DataGridView>("dgvMdcSell").Columns["SupervisionCode"].HeaderText);
        }

        [Fact]
        public void ExcelHoldsTheShownGridsVisibleColumnsAndRows()
        {
            // This sale has no InStorageDate, yet it is still expected as the one exported data
            // row.
            Exec("insert into Retail(BarCode,[Count],ConsumptionID,RetailDate) values('6901',3,'X2026030500001',cdate('2026-03-05'))");
            Call("btnFindMdc_Click", null, EventArgs.Empty);
            // ToExcel is expected to export the grid on the selected tab, so the sales tab is
            // selected first.
            Get<TabControl>("tbcMdcBusiness").SelectedTab = Get<TabPage>("tbpMdcSell");
            foreach (CheckBox chk in Get<GroupBox>("groupBox3").Controls.OfType<CheckBox>())
            {
                // Only the bar code and count boxes stay ticked. The sheet should then have
                // exactly two columns in that order.
                chk.Checked = chk.Name == "chkMdcSellBarCode" || chk.Name == "chkMdcSellCount";
            }
            Get<TextBox>("txtMdcSellCount").Text = "数量";
            // A GUID file name in the temp folder keeps parallel or repeated runs from sharing a
            // file.
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xls");

            Call("ToExcel", path);

            using (FileStream stream = File.OpenRead(path))
            {
                ISheet sheet = new HSSFWorkbook(stream).GetSheetAt(0);
                Assert.Equal("条形码", sheet.GetRow(0).GetCell(0).StringCellValue);
                Assert.Equal("数量", sheet.GetRow(0).GetCell(1).StringCellValue);
                // LastCellNum is one past the last cell index, so 2 means cells 0 and 1 only.
                // LastRowNum is zero-based, so 1 means a header row and one data row.
                Assert.Equal(2, sheet.GetRow(0).LastCellNum);
                Assert.Equal("6901", sheet.GetRow(1).GetCell(0).StringCellValue);
                // The bar code is written as text and the count as a number.
                Assert.Equal(3, sheet.GetRow(1).GetCell(1).NumericCellValue);
                Assert.Equal(1, sheet.LastRowNum);
            }
            File.Delete(path);
        }

        [Fact]
        public void ChoiceIsKeptOnClosingAndDefaultRestoresTheDesignerColumns()
        {
            Get<CheckBox>("chkMdcChsRoomUnit").Checked = false;
            Get<TextBox>("txtMdcPurchaseInStorageDate").Text = "入库日";
            // Closing the form is what keeps the choices. The new form built below is expected to
            // load them back.
            frm.Close();

            // Reassigning frm points Get and Call at the new form. It also makes Dispose reset and
            // close this form rather than the one already closed.
            frm = new SFDAFrm();
            frm.Show();
            Assert.False(Get<CheckBox>("chkMdcChsRoomUnit").Checked);
            Assert.Equal("入库日", Get<TextBox>("txtMdcPurchaseInStorageDate").Text);

            Call("btnDefault_Click", null, EventArgs.Empty);
            Assert.True(Get<CheckBox>("chkMdcChsRoomUnit").Checked);
            // The default restores the header texts as well as the ticks.
            Assert.Equal("购进时间", Get<TextBox>("txtMdcPurchaseInStorageDate").Text);
            Assert.Equal("库存数量", Get<TextBox>("txtMdcChsRoomCount").Text);
        }
    }
}
