/*
 * Exercises the herbal stock business classes directly on a fresh database: batch deduction oldest
 * first, IDs and counts derived from stored rows, warning counts, a pending intake becoming stock,
 * prices, a batch and history, where-text filters, maintenance lists, and the backup, delete,
 * restore and drop sequence. The helpers each build one model object with fixed defaults and
 * insert it through the matching BLL field, so a test states only the IDs, dates and quantities it
 * checks. Batches are read back by herb ID and intake date.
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
    /// 中药库存：批次先进先出、新编号、计数、待入库转历史、条件文本、养护、备份还原
    /// </summary>
    public class HerbalStockDalTests
    {
        static readonly DateTime Day1 = new DateTime(2026, 1, 5);
        static readonly DateTime Day2 = new DateTime(2026, 2, 5);
        static readonly DateTime Day3 = new DateTime(2026, 3, 5);
        static readonly DateTime NoDate = new DateTime(1753, 1, 1);

        MdcChsRoomBLL room = new MdcChsRoomBLL();
        MdcChsBatchBLL batch = new MdcChsBatchBLL();
        MdcChsPriceBLL price = new MdcChsPriceBLL();
        InChsStorageBLL pending = new InChsStorageBLL();
        InChsStorageHistoryBLL history = new InChsStorageHistoryBLL();
        MdcChsMaintenanceBLL care = new MdcChsMaintenanceBLL();
        MdcChsInVouchersBLL vouchers = new MdcChsInVouchersBLL();

        public HerbalStockDalTests()
        {
            TestDb.Create();
        }

        void Item(string id, string name, int minStorage, bool unSell)
        {
            MdcChsRoom r = new MdcChsRoom();
            // ChsCode is DG plus the ID, which the maintenance test matches with a pattern ending
            // in the ID.
            r.ID = id; r.TypeCode = "01"; r.Name = name; r.ChsCode = "DG" + id; r.UnitCode = "000001";
            r.MinStorage = minStorage; r.MaxStorage = 100; r.IsUnSell = unSell; r.Discount = 100;
            room.Insert(r);
        }

        void Batch(string id, DateTime inDate, int count, float outPrice)
        {
            MdcChsBatch b = new MdcChsBatch();
            // Count and InCount start equal, InPrice is 1, and every batch made here has supplier
            // 000002 and NoDate for production and effective dates.
            b.ID = id; b.InStorageDate = inDate; b.Count = b.InCount = count; b.InPrice = 1; b.OutPrice = outPrice;
            b.PriceCode = "000001"; b.SupplyFactoryCode = "000002"; b.ProductionDate = b.EffectiveDate = NoDate;
            batch.Intert(b);
        }

        void Tier(string id, string code, float value)
        {
            MdcChsPrice p = new MdcChsPrice();
            p.ChsMdcID = id; p.PriceCode = code; p.PriceValue = value;
            price.Insert(p);
        }

        void Care(string id, string chsMdcID, DateTime day)
        {
            MdcChsMaintenance m = new MdcChsMaintenance();
            m.ID = id; m.ChsMdcID = chsMdcID; m.InStorageDate = Day1; m.MaintenanceDate = day;
            care.Insert(m);
        }

        void Voucher(string id)
        {
            MdcChsInVouchers v = new MdcChsInVouchers();
            v.ID = id; v.VoucherDate = Day1;
            vouchers.Insert(v);
        }

        /// <summary>
        /// One object serves both as a pending intake and as a history row; the intake number goes
        /// into InStorageID.
        /// </summary>
        InChsStorageHistory Entry(string id, string name, int count, string no)
        {
            InChsStorageHistory e = new InChsStorageHistory();
            e.ChsMdcID = id; e.Name = name; e.TypeCode = "01"; e.Count = count; e.Price = 2.5f; e.InStorageID = no;
            e.InDate = e.InStorageDate = Day1; e.ProductionDate = e.EffectiveDate = NoDate; e.Worker = "W";
            return e;
        }

        static int Scalar(string sql)
        {
            return Convert.ToInt32(SQLHelper.ExecuteDataTable(sql).Rows[0][0]);
        }

        [Fact]
        public void SellingTakesTheEarliestBatchesFirst()
        {
            Item("00000001", "当归", 0, false);
            Batch("00000001", Day2, 10, 3f);
            Batch("00000001", Day1, 5, 2f);
            Batch("00000001", Day3, 4, 4f);
            // The sale row: the whole stock at the price of the batch sold first. The batch list
            // puts the latest first.
            DataRow sell = room.GetSell("00000001").Rows[0];
            // Count is the whole stock, 10 + 5 + 4 = 19, and OutPrice 2 is the Day1 batch's, the
            // oldest.
            Assert.Equal(19, Convert.ToInt32(sell["Count"]));
            Assert.Equal(2f, Convert.ToSingle(sell["OutPrice"]));
            Assert.Equal(4f, batch.GetOutPrice("00000001"));

            RetailChs sale = new RetailChs();
            sale.ChsMdcID = "00000001"; sale.ConsumptionID = "Z1"; sale.RetailDate = Day3; sale.Discount = 100;
            // Selling 7 empties Day1's 5 and takes 2 from Day2's 10, leaving 8; one RetailChs row
            // per batch touched gives two rows totalling 7.
            batch.OutSell("00000001", 7, sale);
            Assert.Equal(0, batch.GetMdcChsBatch("00000001", Day1).Count);
            Assert.Equal(8, batch.GetMdcChsBatch("00000001", Day2).Count);
            Assert.Equal(7, Scalar("select sum([Count]) from RetailChs"));
            Assert.Equal(2, Scalar("select count(*) from RetailChs"));

            // Selling the rest drops the emptied batch and keeps the last at 0; a return refills it.
            batch.OutSell("00000001", 12, sale);
            // The 12 are Day2's 8 and Day3's 4, so only the Day3 batch remains, at 0, and the
            // return of 3 goes back onto it.
            DataTable left = batch.GetMdcChsBatch("00000001");
            Assert.Equal(1, left.Rows.Count);
            Assert.Equal(0, Convert.ToInt32(left.Rows[0]["Count"]));
            batch.ReturnMdcRoom("00000001", 3);
            Assert.Equal(3, batch.GetMdcChsBatch("00000001", Day3).Count);

            // Selling more than two batches hold puts the rest on the last one, and the whole sale is recorded.
            Batch("00000001", Day1, 5, 2f);
            // With a new Day1 batch of 5, selling 9 takes 5 from Day1 and 3 from Day3, and the
            // last 1 drives Day3 to -1; RetailChs now totals 7 + 12 + 9 = 28.
            batch.OutSell("00000001", 9, sale);
            Assert.Equal(-1, batch.GetMdcChsBatch("00000001", Day3).Count);
            Assert.Equal(28, Scalar("select sum([Count]) from RetailChs"));
        }

        [Fact]
        public void NewIdsAndCountsComeFromTheTables()
        {
            // Herb IDs continue from the highest stored ID read as a number: no rows give 1,
            // 00000041 gives 42; pending intakes do the same, 00000050 giving 51.
            Assert.Equal(1, room.GetNewID());
            Item("00000041", "当归", 0, false);
            Assert.Equal(42, room.GetNewID());
            Assert.Equal(1, pending.GetNewID());
            pending.Insert(Entry("00000050", "黄芪", 1, "RZ260105000"));
            Assert.Equal(51, pending.GetNewID());

            string today = "YZ" + DateTime.Now.ToString("yyyyMMdd");
            // Maintenance IDs are YZ, today's yyyyMMdd and five digits; only today's 00007 counts,
            // not the older day's 00009, so the next is 00008.
            Assert.Equal(today + "00001", care.GetNewMaintenanceID());
            Care(today + "00007", "00000041", Day1);
            Care("YZ20000101" + "00009", "00000041", Day1);
            Assert.Equal(today + "00008", care.GetNewMaintenanceID());

            Assert.Equal(0, vouchers.GetMdcInVouchersCount());
            Voucher("Z20260105007"); Voucher("Z20260105003"); Voucher("Z20260106001");
            Assert.Equal(3, vouchers.GetMdcInVouchersCount());
            // GetMaxID returns the highest three-digit tail among vouchers with that prefix, 7
            // from 007 and 003, and 0 when no voucher carries the prefix.
            Assert.Equal(7, vouchers.GetMaxID("Z20260105"));
            Assert.Equal(0, vouchers.GetMaxID("Z20260107"));
        }

        [Fact]
        public void WarningCountsFollowStockPricesAndFlags()
        {
            // Six items: A holds 2 against a minimum of 5; B1 and B2 hold nothing; D and E hold
            // stock with no minimum; C is the only one marked unsellable. Only A and B1 get a
            // price tier.
            Item("A", "少", 5, false); Batch("A", Day1, 2, 1f);
            Item("B1", "空", 0, false); Batch("B1", Day1, 0, 1f);
            Item("B2", "空", 0, false); Batch("B2", Day1, 0, 1f);
            Item("D", "无价", 0, false); Batch("D", Day1, 3, 1f);
            Item("E", "无价", 0, false); Batch("E", Day1, 3, 1f);
            Item("C", "停", 0, true); Batch("C", Day1, 3, 1f);
            Tier("A", "000001", 2f); Tier("B1", "000001", 2f);
            DataRow info = room.GetMdcChsMsgInfo().Rows[0];
            Assert.Equal("1", info["ZLittleMdc"].ToString());
            Assert.Equal("2", info["ZNotInStorage"].ToString());
            Assert.Equal("3", info["ZNoPrice"].ToString());
            Assert.Equal("4", info["ZNoMinStorage"].ToString());
            Assert.Equal("1", info["ZStop"].ToString());
            // GetZLittleMdc lists the item behind the ZLittleMdc count, A.
            Assert.Equal("A", room.GetZLittleMdc().Rows[0]["ID"]);
        }

        [Fact]
        public void PendingEntryBecomesStockPricesBatchAndHistory()
        {
            // Saved as pending, then renamed: the old key finds the row.
            InChsStorageHistory e = Entry("", "当归", 10, "RZ260105000");
            pending.Insert(e);
            e.Name = "当归片";
            // e already carries the new name, so the stored number, ID and old name are passed
            // separately to locate the row.
            pending.Update(e, "RZ260105000", "", "当归");
            Assert.False(pending.IsExistName("", "当归", "RZ260105000"));
            Assert.True(pending.IsExistName("", "当归片", "RZ260105000"));

            // Approved as a new item, the way InChsStorageEdit does it.
            string id = room.GetNewID().ToString("00000000");
            Item(id, "当归片", 0, false);
            price.Delete(id);
            Tier(id, "000001", 3.2f); Tier(id, "000002", 3f);
            Batch(id, Day1, 10, 3.2f);
            e.ChsMdcID = id;
            history.Insert(e);
            pending.Delete("", "当归片", "RZ260105000");

            Assert.Equal(0, pending.GetInChsStorageByID("RZ260105000").Rows.Count);
            Assert.True(history.IsInStore(id, Day1));
            Assert.Equal("当归片", history.GetInChsStorageByID("RZ260105000").Rows[0]["Name"]);
            Assert.Equal(3f, price.GetMdcChsPrice(id, "000002"));
            Assert.Equal(2, price.SelectMdcChsPrice(id, "").Rows.Count);
            Assert.Equal(10, Convert.ToInt32(room.GetSell(id).Rows[0]["Count"]));

            // Sold out, then taken in again: the new batch replaces the emptied one.
            batch.OutBatchStorage(id, Day1, 0);
            Assert.Equal("当归片", room.GetMdcChsRoomByCode(id).Name);
            Batch(id, Day2, 6, 3.2f);
            // One batch remains after InstorageDelete, the new Day2 one; history sums both
            // intakes, 10 + 6 = 16.
            batch.InstorageDelete(id);
            e.InStorageDate = Day2; e.Count = 6;
            history.Insert(e);
            Assert.Equal(1, batch.GetMdcChsBatch(id).Rows.Count);
            Assert.Equal(16, Convert.ToInt32(history.GetSumInChsStorageByChsMdcID(id).Rows[0]["Count"]));
        }

        [Fact]
        public void WhereTextsAreConditionsAddedToTheQuery()
        {
            Item("00000001", "当归", 0, false); Batch("00000001", Day1, 5, 1f);
            Item("00000002", "黄芪", 0, false); Batch("00000002", Day1, 0, 1f);
            Assert.Equal(2, room.GetMdcChsRoom("").Rows.Count);
            Assert.Equal("黄芪", room.GetMdcChsRoom("01", "Name like '%芪%'").Rows[0]["Name"]);
            // The text is used as the condition on batches; only 00000001's batch holds stock.
            Assert.Equal(1, batch.FindChsBatch("[Count]>0").Rows.Count);
            history.Insert(Entry("00000001", "当归", 5, "RZ1"));
            Assert.Equal(1, history.FindInChsStorage("Name like '%归%'").Rows.Count);
            Assert.Equal(0, history.FindInChsStorage("InStorageID='RZ2'").Rows.Count);

            // AdjustData takes the items without stock (empty where text) and drops their batches.
            room.AdjustData();
            Assert.Equal(0, batch.GetMdcChsBatch("00000002").Rows.Count);
            Assert.Equal(1, batch.GetMdcChsBatch("00000001").Rows.Count);
        }

        [Fact]
        public void MaintenanceMovesAnItemFromUnmaintainedToMaintained()
        {
            Item("00000001", "当归", 0, false); Batch("00000001", Day1, 5, 1f);
            Item("00000002", "黄芪", 0, false); Batch("00000002", Day1, 0, 1f);
            // Only the item with stock is listed as unmaintained; 00000002 holds 0 and is left
            // out.
            Assert.Equal(1, care.GetUnMdcChsMaintenance(Day1, Day3).Rows.Count);
            Care("YZ2026020500001", "00000001", Day2);
            // After maintenance on Day2 the item drops out of the unmaintained list for Day1 to
            // Day3; the like pattern %000001 fits this item's code.
            Assert.Equal(0, care.GetUnMdcChsMaintenanceByChsCode("%000001", Day1, Day3).Rows.Count);
            // For Day3 alone the Day2 maintenance lies outside the range, so the item is listed as
            // unmaintained again.
            Assert.Equal(1, care.GetUnMdcChsMaintenance(Day3, Day3).Rows.Count);
            DataRow done = care.GetMdcChsMaintenance("01", Day1, Day3).Rows[0];
            Assert.Equal("00000001", done["ID"]);
            Assert.Equal("YZ2026020500001", done["MaintenanceID"]);
            Assert.Equal(5, Convert.ToInt32(done["Count"]));
        }

        [Fact]
        public void BackUpTrioRestoresWhatWasDeleted()
        {
            Tier("00000001", "000001", 2f);
            history.Insert(Entry("00000001", "当归", 5, "RZ1"));
            Voucher("Z20260105001");
            Care("YZ2026020500001", "00000001", Day1);
            // Each row holds, in order, backup, delete, restore and drop for one table; Delete is
            // called with no arguments.
            Func<int>[,] trios = {
                { price.BackUpCurBatch, () => price.Delete(), price.RestoreCurBatch, price.DropCurBatch },
                { history.BackUpCurBatch, () => history.Delete(), history.RestoreCurBatch, history.DropCurBatch },
                { vouchers.BackUpCurBatch, () => vouchers.Delete(), vouchers.RestoreCurBatch, vouchers.DropCurBatch },
                { care.BackUpCurBatch, () => care.Delete(), care.RestoreCurBatch, care.DropCurBatch } };
            for (int i = 0; i < trios.GetLength(0); i++)
            {
                // Backup, delete and restore each report 1, the single row each table was given
                // above.
                Assert.Equal(1, trios[i, 0]());
                Assert.Equal(1, trios[i, 1]());
                Assert.Equal(1, trios[i, 2]());
                // Drop's result is not checked; the next backup succeeding shows the backup table
                // is gone, and the second drop leaves none behind before the final checks.
                trios[i, 3]();
                // The dropped backup table can be made again.
                Assert.Equal(1, trios[i, 0]());
                trios[i, 3]();
            }
            Assert.Equal(2f, price.GetMdcChsPrice("00000001", "000001"));
            Assert.True(history.IsInStore("00000001", Day1));
            Assert.Equal("Z20260105001", vouchers.LastInVouchers().Rows[0]["ID"]);
            Assert.Equal(1, care.GetMdcChsMaintenance("YZ2026020500001").Rows.Count);
        }
    }
}
