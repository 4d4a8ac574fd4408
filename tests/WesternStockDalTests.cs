/*
 * Tests for the western-medicine stock BLL classes, each run on a database rebuilt by
 * TestDb.Create. Rows are seeded through small helpers that call the same BLL Insert methods. The
 * tests check that sales draw batches earliest first, that new codes and IDs continue from the
 * highest matching one, that the notice counts are correct, that caller-supplied where texts
 * filter lists, and that a backed-up price table can be restored.
 */
using System;
using System.Data;
using CalmeVik.BRIMETEC.BLL;
using CalmeVik.BRIMETEC.DBUtility;
using CalmeVik.BRIMETEC.Model;
using Xunit;

namespace CalmeVik.BRIMETEC.Tests
{
    /// <summary>
    /// 西药库存：批次先进先出、新编号、提示计数、条件文本、备份还原
    /// </summary>
    public class WesternStockDalTests
    {
        static readonly DateTime Day1 = new DateTime(2026, 1, 5, 9, 30, 0);
        static readonly DateTime Day2 = new DateTime(2026, 2, 5, 10, 0, 0);
        static readonly DateTime Day3 = new DateTime(2026, 3, 5, 11, 0, 0);
        /// <summary>
        /// Used as the production date, and as the effective date when a batch has no expiry in the
        /// test.
        /// </summary>
        static readonly DateTime NoDate = new DateTime(1753, 1, 1);

        /// <summary>
        /// xUnit creates a new instance for each test, so these fields and the constructor's
        /// database reset are fresh every time.
        /// </summary>
        MdcRoomBLL room = new MdcRoomBLL();
        MdcBatchBLL batch = new MdcBatchBLL();

        public WesternStockDalTests()
        {
            TestDb.Create();
        }

        /// <summary>
        /// Only minStorage and unSell vary between tests; the message-count test depends on both.
        /// The unit code and ChsCode are fixed, and ChsCode reuses the bar code.
        /// </summary>
        void AddRoom(string barCode, string typeCode, string name, int minStorage, bool unSell)
        {
            MdcRoom r = new MdcRoom();
            r.BarCode = barCode; r.TypeCode = typeCode; r.Name = name; r.ChsCode = barCode; r.UnitCode = "000001";
            r.LicenseTitle = ""; r.Standards = ""; r.ProductionFactoryCode = ""; r.DrugFormCode = "";
            r.MinStorage = minStorage; r.MaxStorage = 100; r.IsUnSell = unSell; r.Discount = 100;
            room.Insert(r);
        }

        /// <summary>
        /// Count and InCount start equal. BatchNumber is "P" plus the month, so Day2 gives "P2",
        /// which FindBatch searches for later.
        /// </summary>
        void AddBatch(string barCode, DateTime inDate, int count, DateTime effective)
        {
            MdcBatch b = new MdcBatch();
            b.BarCode = barCode; b.InStorageDate = inDate; b.Count = count; b.InCount = count;
            b.InPrice = 1; b.OutPrice = 2; b.BatchNumber = "P" + inDate.Month; b.PriceCode = "000001"; b.Location = "";
            b.SupplyFactoryCode = ""; b.ProductionDate = NoDate; b.EffectiveDate = effective;
            batch.Intert(b);
        }

        /// <summary>
        /// Returns the remaining quantity of the batch identified by bar code and in-storage date.
        /// </summary>
        int BatchCount(string barCode, DateTime inDate)
        {
            return batch.GetMdcBatch(barCode, inDate).Count;
        }

        [Fact]
        public void OutSellTakesTheEarliestBatchFirstAndKeepsTheLastAtZero()
        {
            AddRoom("B1", "01", "A", 0, false);
            // Batches are inserted out of date order, so the sale must order them by InStorageDate
            // rather than by insertion.
            AddBatch("B1", Day2, 5, NoDate);
            AddBatch("B1", Day1, 3, NoDate);
            AddBatch("B1", Day3, 4, NoDate);
            Retail retail = new Retail();
            retail.BarCode = "B1"; retail.ConsumptionID = "X1"; retail.UnitCode = "000001"; retail.Discount = 100;
            retail.RetailDate = Day3.Date; retail.PriceCode = "000001";

            // Selling 6 takes all 3 from Day1, which is removed, then 3 from Day2, leaving 2. Day3
            // keeps 4, and two Retail rows of 3 each are written.
            batch.OutSell("B1", 6, retail);
            Assert.Equal(2, batch.GetMdcBatch("B1").Rows.Count);
            Assert.Equal(2, BatchCount("B1", Day2));
            Assert.Equal(4, BatchCount("B1", Day3));
            DataTable sold = SQLHelper.ExecuteDataTable("select InStorageDate,[Count] from Retail order by InStorageDate");
            Assert.Equal(2, sold.Rows.Count);
            Assert.Equal(Day1, Convert.ToDateTime(sold.Rows[0]["InStorageDate"]));
            Assert.Equal(3, Convert.ToInt32(sold.Rows[0]["Count"]));
            Assert.Equal(3, Convert.ToInt32(sold.Rows[1]["Count"]));

            // 售完：最后一批留下数量0，退货回到这一批
            batch.OutSell("B1", 6, retail);
            DataTable left = batch.GetMdcBatch("B1");
            Assert.Equal(1, left.Rows.Count);
            Assert.Equal(0, BatchCount("B1", Day3));
            batch.ReturnMdcRoom("B1", 2);
            Assert.Equal(2, BatchCount("B1", Day3));

            // 超过库存：多批时余数记在最后一批上，整笔销售都有记录
            AddBatch("B1", Day1, 3, NoDate);
            // Takes 3 from the new Day1 batch and the 2 left on Day3. The missing 2 are charged to
            // Day3, giving -2.
            batch.OutSell("B1", 7, retail);
            Assert.Equal(-2, BatchCount("B1", Day3));
            // Retail now holds 6 + 6 + 7 = 19.
            Assert.Equal(19, Convert.ToInt32(SQLHelper.ExecuteDataTable("select sum([Count]) from Retail").Rows[0][0]));
        }

        [Fact]
        public void NewCodesAndIDsFollowTheMaxOfTheirPrefix()
        {
            AddRoom("X000012", "01", "A", 0, false);
            AddRoom("X000009", "01", "B", 0, false);
            AddRoom("X0000100", "01", "C", 0, false);
            AddRoom("Y000050", "01", "D", 0, false);
            // Only codes of length 7 starting with "X" count. X0000100 has length 8 and Y000050
            // has the wrong prefix, so X000012 beats X000009. An unused prefix gives "".
            Assert.Equal("X000012", room.GetMaxSysBarCode(7, "X"));
            Assert.Equal("", room.GetMaxSysBarCode(7, "Z"));

            MdcInVouchersBLL vouchers = new MdcInVouchersBLL();
            Assert.Equal(0, vouchers.GetMaxID("RK2026011"));
            foreach (string id in new string[] { "RK2026011001", "RK2026011007", "RK2026012003" })
            {
                MdcInVouchers v = new MdcInVouchers();
                v.ID = id; v.VoucherDate = Day1; v.SupplyFactoryCode = ""; v.VoucherNo = ""; v.InWorker = ""; v.InStorageTypeCode = ""; v.Memo = "";
                vouchers.Insert(v);
            }
            // Only IDs starting with RK2026011 count, so the trailing numbers 1 and 7 give 7;
            // RK2026012003 is ignored.
            Assert.Equal(7, vouchers.GetMaxID("RK2026011"));

            MdcMaintenanceBLL maintenance = new MdcMaintenanceBLL();
            string today = "YX" + DateTime.Now.ToString("yyyyMMdd");
            // The ID is "YX", today's yyyyMMdd and a five-digit number that starts at 00001.
            Assert.Equal(today + "00001", maintenance.GetNewMaintenanceID());
            MdcMaintenance m = new MdcMaintenance();
            m.BarCode = "X000012"; m.InStorageDate = Day1; m.MaintenanceDate = DateTime.Now.Date;
            m.ID = today + "00041";
            maintenance.Insert(m);
            // The same object is inserted again under yesterday's prefix with a higher number. The
            // expected 00042 shows that only today's IDs are considered.
            m.ID = "YX" + DateTime.Now.AddDays(-1).ToString("yyyyMMdd") + "00090";
            maintenance.Insert(m);
            Assert.Equal(today + "00042", maintenance.GetNewMaintenanceID());
        }

        [Fact]
        public void MessageInfoCountsEachKindOfItem()
        {
            DateTime now = DateTime.Now.Date;
            AddRoom("S1", "01", "stopped", 0, true);
            AddBatch("S1", Day1, 5, NoDate);
            AddRoom("L1", "01", "little", 10, false);
            AddBatch("L1", Day1, 3, now.AddDays(-3));
            AddRoom("N1", "01", "never in", 0, false);
            AddRoom("E1", "01", "expiring", 1, false);
            AddBatch("E1", Day1, 5, now.AddDays(20));
            MdcPrice price = new MdcPrice();
            price.BarCode = "E1"; price.PriceCode = "000001"; price.PriceValue = 2;
            new MdcPriceBLL().Insert(price);

            // The window runs from today to 30 days ahead, passed as yyyy-MM-dd strings. E1
            // expires in 20 days, inside the window, while L1 expired 3 days ago.
            DataRow info = room.GetMdcMsgInfo(now.ToString("yyyy-MM-dd"), now.AddDays(30).ToString("yyyy-MM-dd")).Rows[0];
            Assert.Equal("1", info["XStop"].ToString());
            Assert.Equal("1", info["XLittleMdc"].ToString());
            Assert.Equal("1", info["XNotInStorage"].ToString());
            Assert.Equal("1", info["XNoMinStorage"].ToString());
            Assert.Equal("2", info["XNoPrice"].ToString());
            Assert.Equal("1", info["XEffected"].ToString());
            Assert.Equal("1", info["XEffecting"].ToString());
            Assert.Equal("2", info["XUnSelled"].ToString());
        }

        [Fact]
        public void WhereTextsNarrowTheLists()
        {
            AddRoom("W1", "01", "阿莫西林", 0, false);
            AddRoom("W2", "01", "维生素", 0, false);
            AddRoom("W3", "02", "阿司匹林", 0, false);
            AddBatch("W1", Day1, 5, NoDate);
            AddBatch("W2", Day1, 0, NoDate);
            AddBatch("W3", Day2, 5, NoDate);

            // An empty type returns every item.
            Assert.Equal(3, room.GetMdcRoom("").Rows.Count);
            // The where text is combined with the type, so W3 (type 02) is excluded even though
            // its name also starts with 阿.
            DataTable found = room.GetMdcRoom("01", "Name like '阿%'");
            Assert.Equal(1, found.Rows.Count);
            Assert.Equal("W1", found.Rows[0]["BarCode"].ToString());
            Assert.Equal(1, batch.FindBatch("BatchNumber='P2'").Rows.Count);

            // 库存为0的药品：批次被清掉
            room.AdjustData();
            Assert.Equal(0, batch.GetMdcBatch("W2").Rows.Count);
            Assert.Equal(1, batch.GetMdcBatch("W1").Rows.Count);
        }

        [Fact]
        public void BackupTrioRestoresTheRows()
        {
            MdcPriceBLL prices = new MdcPriceBLL();
            MdcPrice price = new MdcPrice();
            price.BarCode = "P1"; price.PriceCode = "000002"; price.PriceValue = 3.5f;
            prices.Insert(price);

            prices.BackUpCurBatch();
            // GetMdcPrice returns 0 when no matching row exists, which the assertion below depends
            // on.
            prices.Delete();
            Assert.Equal(0f, prices.GetMdcPrice("P1", "000002"));
            // The backup is restored before DropCurBatch runs, because dropping first would lose
            // the saved rows.
            prices.RestoreCurBatch();
            prices.DropCurBatch();
            Assert.Equal(3.5f, prices.GetMdcPrice("P1", "000002"));
            // 删除了临时表，可以再备份
            prices.BackUpCurBatch();
            prices.DropCurBatch();
        }
    }
}
