/*
 * Runs the BLL classes for sales, payments, returns, stocktaking, purchase plans, supplier
 * registration and batch backup against the test database. Each test starts with TestDb.Create,
 * seeds rows through SQL or BLL Insert calls, and then checks the query results. The helpers Col
 * and Sums turn a result table into one sorted, comma-joined string, so row order does not matter
 * and an empty result becomes "". Every date is taken from the single Today value, so the stored
 * dates and the date filters always agree.
 */
using System;
using System.Data;
using System.Linq;
using CalmeVik.BRIMETEC.BLL;
using CalmeVik.BRIMETEC.DBUtility;
using CalmeVik.BRIMETEC.Model;
using Xunit;

namespace CalmeVik.BRIMETEC.Tests
{
    /// <summary>Sales, payments, returns, stocktaking, purchase plans and supply registration, through the BLL.</summary>
    public class SalesDalTests
    {
        /// <summary>
        /// Read once for the whole class. Inserts and queries within a test all use the same day.
        /// </summary>
        static readonly DateTime Today = DateTime.Today;

        public SalesDalTests() { TestDb.Create(); }

        /// <summary>
        /// Text always goes through string.Format, even when no arguments are given, so a literal
        /// brace in SQL would have to be doubled.
        /// </summary>
        static void Sql(string text, params object[] args) { SQLHelper.ExecuteNonQuery(string.Format(text, args)); }

        static int Count(string table) { return Convert.ToInt32(SQLHelper.ExecuteDataTable("select count(*) from " + table).Rows[0][0]); }

        static string Col(DataTable table, string column)
        {
            // Sorts with the default string comparer and joins the values with commas. For
            // example, rows B1 and A1 give "A1,B1", and no rows give "".
            return string.Join(",", table.Rows.Cast<DataRow>().Select(r => r[column].ToString()).OrderBy(s => s));
        }

        static string Sums(DataTable table)
        {
            return string.Join(",", table.Rows.Cast<DataRow>().Select(r => r["PayWayName"] + "=" + Convert.ToDouble(r["PaySum"])).OrderBy(s => s));
        }

        /// <summary>
        /// Inserts a consumption dated Today for the given worker. The pay and stocktaking queries
        /// use the worker and the date to filter.
        /// </summary>
        static void Sale(string id, string worker) { new ConsumptionBLL().Insert(new Consumption { ID = id, PayDate = Today, Worker = worker }); }

        [Fact]
        public void NewConsumptionAndFeesIdsComeFromTheMax()
        {
            ConsumptionBLL consumption = new ConsumptionBLL();
            // With no matching ID, the expected number is 0.
            Assert.Equal(0, consumption.GetNewMdcConsumptionID("X20261214"));
            // Only IDs that start with the requested prefix count. X2026121300099 belongs to
            // another day, and Z and CX IDs have their own calls, so the X prefix yields 12, the
            // larger of 7 and 12.
            foreach (string id in new[] { "X2026121400007", "X2026121400012", "X2026121300099", "Z2026121400031", "CX202612140005" }) Sale(id, "a");
            Assert.Equal(12, consumption.GetNewMdcConsumptionID("X20261214"));
            Assert.Equal(31, consumption.GetNewMdcChsConsumptionID("Z20261214"));
            // CX202612140005 is shorter than the X IDs. After the prefix CX20261214, its tail 0005
            // gives 5.
            Assert.Equal(5, consumption.GetMaxID("CX20261214"));

            ItemFeesBLL fees = new ItemFeesBLL();
            Assert.False(fees.IsExitsItemFeesID("20261214"));
            fees.Insert(new ItemFees { ID = "202612140003", PayDate = Today });
            fees.Insert(new ItemFees { ID = "202612140010", PayDate = Today });
            Assert.True(fees.IsExitsItemFeesID("20261214"));
            // GetMaxID returns the whole largest ID string, not just its numeric tail.
            Assert.Equal("202612140010", fees.GetMaxID("20261214").Rows[0]["MaxID"]);
        }

        [Fact]
        public void PaySumsGoPerPayWayAndPerUserAndRefundsTakeRowsInTurn()
        {
            // The JS rows give pay-way codes 001 and 002 their names, which the Sums strings show.
            Sql("insert into BaseInfo(MdsType,NodeType,Code,Name) values('C','JS','001','现金')");
            Sql("insert into BaseInfo(MdsType,NodeType,Code,Name) values('C','JS','002','刷卡')");
            Sale("X1", "张三"); Sale("X2", "张三"); Sale("X3", "李四"); Sale("Z1", "张三");
            ConsumptionPayBLL pay = new ConsumptionPayBLL();
            foreach (string[] p in new[] { new[] { "X1", "10", "001" }, new[] { "X1", "5", "002" }, new[] { "X2", "3", "001" }, new[] { "X3", "100", "001" }, new[] { "Z1", "7", "001" } })
                pay.Insert(new ConsumptionPay { ConsumptionID = p[0], Pay = float.Parse(p[1]), PayWay = p[2] });
            // 张三 owns X1 (10 cash + 5 card) and X2 (3 cash), which gives 刷卡=5 and 现金=13. X3
            // belongs to 李四, and Z1 only shows in the herbal query.
            Assert.Equal("刷卡=5,现金=13", Sums(pay.GetPayMdc(Today, "张三")));
            Assert.Equal("现金=7", Sums(pay.GetPayChsMdc(Today, "张三")));
            Assert.Equal("", Sums(pay.GetPayMdc(Today.AddDays(-1), "张三")));
            // X1 held 15 in total. After taking 12, 张三's cash falls from 13 to 3 and card from 5
            // to 3. So the 10 cash row is emptied first and the remaining 2 come off the card row.
            pay.ReturnPay("X1", 12);
            Assert.Equal("刷卡=3,现金=3", Sums(pay.GetPayMdc(Today, "张三")));

            ItemFeesBLL fees = new ItemFeesBLL();
            fees.Insert(new ItemFees { ID = "F1", Pay = 20, PayDate = Today, Worker = "张三", PayWay = "001" });
            fees.Insert(new ItemFees { ID = "F2", Pay = 4, PayDate = Today, Worker = "张三", PayWay = "002" });
            fees.Insert(new ItemFees { ID = "F3", Pay = 50, PayDate = Today, Worker = "李四", PayWay = "001" });
            // The date goes into cdate through DateTime's default ToString. The SQL text depends
            // on the current culture's date format.
            string where = string.Format("where PayDate=cdate('{0}') and Worker='张三'", Today);
            fees.ReturnItemFees("F1", 5);
            // Taking 5 from F1 lowers 张三's cash from 20 to 15. F3 belongs to 李四 and falls outside
            // the where text.
            Assert.Equal("刷卡=4,现金=15", Sums(fees.GetItemFeesPaySum(where)));
        }

        [Fact]
        public void ReturnsListWhatIsLeftAndRefundTheFeeLines()
        {
            DateTime batch = Today.AddDays(-30);
            RetailBLL retail = new RetailBLL();
            retail.Insert(new Retail { BarCode = "A1", Count = 2, ConsumptionID = "X1", RetailDate = Today, InStorageDate = batch });
            retail.Insert(new Retail { BarCode = "B1", Count = 0, ConsumptionID = "X1", RetailDate = Today, InStorageDate = batch });
            retail.Insert(new Retail { BarCode = "A1", Count = 4, ConsumptionID = "X2", RetailDate = Today, InStorageDate = batch });
            // The B1 line has count 0 and the X2 line belongs to another consumption, so only A1
            // is listed.
            Assert.Equal("A1", Col(retail.GetReturnMedicine("X1"), "BarCode"));
            retail.Update("A1", "X1", 1, batch);
            Assert.Equal(4, Convert.ToInt32(retail.GetSumRetail("A1", batch, "X1").Rows[0]["SumCount"]));

            Sale("X1", "a");
            // The stored RealPay is expected to equal the RealPay passed in, 18.
            new ConsumptionBLL().ReturnConsumption(new Consumption { ID = "X1", Cost = 20, RealPay = 18, Amount = 1 });
            Assert.Equal("18", Col(SQLHelper.ExecuteDataTable("select RealPay from Consumption"), "RealPay"));

            RetailFeesBLL fees = new RetailFeesBLL();
            fees.Insert(new RetailFees { FeesID = "F1", ItemID = "001", Price = 5, Count = 1, Discount = 100, PayDate = Today });
            // The consumption ID is stored as the ItemID of a fee line. That is how the two
            // lookups below find each other's IDs.
            fees.Insert(new RetailFees { FeesID = "F1", ItemID = "X1000000000001", Price = 30, Count = 1, Discount = 100, PayDate = Today });
            Assert.Equal("F1", fees.GetRetailFeesID("X1000000000001"));
            Assert.Equal("X1000000000001", fees.GetRetailFeesConsumptionID("F1"));
            // The line's price of 30 minus the 12 returned gives the expected 18.
            fees.ReturnRetailFees("X1000000000001", 12);
            Assert.Equal("18", Col(fees.GetRetailFeesByMdc("X1000000000001"), "Price"));
        }

        [Fact]
        public void StocktakingRowsArePRowsCheckedOnceTheirConsumptionExists()
        {
            DateTime batch = Today.AddDays(-30);
            Sql("insert into MdcRoom(BarCode,Name,TypeCode) values('A1','a药','01')");
            Sql("insert into MdcRoom(BarCode,Name,TypeCode) values('B1','b药','02')");
            Sql("insert into MdcChsRoom(ID,Name,TypeCode) values('00000001','当归','01')");
            RetailBLL retail = new RetailBLL();
            // This line has count -3 and InPrice 2, and consumption P1 exists. It is expected back
            // as a checked row with CheckCount 3 and CheckInPrice 6 (3 × 2), carrying the worker
            // from P1's consumption.
            retail.Insert(new Retail { BarCode = "A1", Count = -3, InPrice = 2, ConsumptionID = "P1", RetailDate = Today, InStorageDate = batch });
            // No consumption P2 is inserted, so this line stays unchecked. Its count of 2 comes
            // back with the sign flipped to -2.
            retail.Insert(new Retail { BarCode = "B1", Count = 2, ConsumptionID = "P2", RetailDate = Today, InStorageDate = batch });
            // An X line is not a stocktaking row. That is why each query below yields a single
            // row.
            retail.Insert(new Retail { BarCode = "A1", Count = 1, ConsumptionID = "X1", RetailDate = Today, InStorageDate = batch });
            new RetailChsBLL().Insert(new RetailChs { ChsMdcID = "00000001", Count = 1, ConsumptionID = "P3", RetailDate = Today, InStorageDate = batch });
            Sale("P1", "王五"); Sale("X1", "王五");

            CheckStorageBLL check = new CheckStorageBLL();
            DataRow done = check.GetCheckedStorage(Today, Today).Rows.Cast<DataRow>().Single();
            Assert.Equal(new object[] { "A1", 3, 6.0, "王五" }, new object[] { done["BarCode"], Convert.ToInt32(done["CheckCount"]), Convert.ToDouble(done["CheckInPrice"]), done["Worker"] });
            DataRow open = check.GetUnCheckStorage(Today, Today).Rows.Cast<DataRow>().Single();
            Assert.Equal(new object[] { "B1", -2 }, new object[] { open["BarCode"], Convert.ToInt32(open["CheckCount"]) });
            // B1's type code is 02, so filtering the unchecked rows by type 01 leaves nothing.
            Assert.Equal(0, check.GetUnCheckStorage("01", Today, Today).Rows.Count);
            Assert.Equal(0, check.GetCheckedStorage(Today.AddDays(1), Today.AddDays(2)).Rows.Count);
            Assert.Equal("A1", Col(check.GetCheckBatchStorageItem("A1", batch), "BarCode"));
            Assert.Equal("b药", Col(check.FindCheckStorage("where Name='b药'"), "Name"));
            Assert.Equal("当归", Col(check.GetChsUnCheckStorage("P3"), "Name"));
        }

        [Fact]
        public void PlanLinesGoByTypeAndSupplier()
        {
            Sql("insert into BaseInfo(MdsType,NodeType,Code,Name) values('X','FL','01','西药')");
            Sql("insert into BaseInfo(MdsType,NodeType,Code,Name) values('X','GY','001','供应甲')");
            InterPlanBLL plan = new InterPlanBLL();
            plan.Insert(new InterPlan { BarCode = "A1", Name = "a药", ChsCode = "ay", TypeCode = "01", SupplyFactoryCode = "001", InDate = Today });
            // An empty SupplyFactoryCode counts as having no supplier, so B1 is the one row
            // GetInterPlanBySFNull returns.
            plan.Insert(new InterPlan { BarCode = "B1", Name = "b药", ChsCode = "by", TypeCode = "01", SupplyFactoryCode = "", InDate = Today });
            plan.Insert(new InterPlan { BarCode = "C1", Name = "c药", ChsCode = "cy", TypeCode = "02", SupplyFactoryCode = "001", InDate = Today });
            Assert.Equal("A1,B1", Col(plan.GetInterPlan("01"), "BarCode"));
            Assert.Equal("A1,C1", Col(plan.GetInterPlanBySF("001"), "BarCode"));
            // The supplier name comes from the seeded X/GY row for code 001.
            Assert.Equal("供应甲", Col(plan.GetInterPlanBySF("01", "001"), "SupplyFactory"));
            Assert.Equal("B1", Col(plan.GetInterPlanBySFNull(), "BarCode"));
            Assert.Equal("", Col(plan.GetInterPlanBySFNull("02"), "BarCode"));
            // Of the chs codes ay, by and cy, only cy contains "c".
            Assert.Equal("C1", Col(plan.GetInterPlanByChsCode("c"), "BarCode"));

            Assert.True(plan.IsExistName("A1", "a药"));
            Assert.False(plan.IsExistName("A1", "b药"));
            // The row is found by the old bar code and name (A1, a药) and rewritten to A2. As a
            // result, the old pair no longer exists.
            plan.Update(new InterPlan { BarCode = "A2", Name = "a药", TypeCode = "01", InDate = Today }, "A1", "a药");
            Assert.False(plan.IsExistName("A1", "a药"));
            plan.Delete("A2", "a药");
            Assert.Equal("B1,C1", Col(plan.GetInterPlan(), "BarCode"));

            InterChsPlanBLL chsPlan = new InterChsPlanBLL();
            chsPlan.Insert(new InterChsPlan { ChsMdcID = "00000001", Name = "当归", TypeCode = "01", InDate = Today });
            Assert.True(chsPlan.IsExistName("00000001", "当归"));
            // Once the only herbal plan has supplier 002, no herbal plan is left without a
            // supplier.
            chsPlan.Update(new InterChsPlan { ChsMdcID = "00000001", Name = "当归", TypeCode = "01", SupplyFactoryCode = "002", InDate = Today });
            Assert.Equal(0, chsPlan.GetInterChsPlanBySFNull().Rows.Count);
        }

        [Fact]
        public void SupplyRegistrationTakesTheWindowsWhereTexts()
        {
            Sql("insert into BaseInfo(MdsType,NodeType,Code,Name) values('X','GY','001','供应甲')");
            Sql("insert into BaseInfo(MdsType,NodeType,Code,Name) values('X','GY','002','供应乙')");
            SupplyMdcBLL supply = new SupplyMdcBLL();
            supply.InsertSupplyMdc(new SupplyMdc { Name = "阿莫西林", ChsCode = "amxl", SupplyFactoryCode = "001", LoginDate = Today });
            supply.InsertSupplyMdc(new SupplyMdc { Name = "安乃近", ChsCode = "anj", SupplyFactoryCode = "002", LoginDate = Today });
            supply.InsertSupplyMdc(new SupplyMdc { Name = "阿司匹林", ChsCode = "aspl", SupplyFactoryCode = "001", LoginDate = Today.AddYears(-2) });
            // With three rows inserted, the expected value is 4.
            Assert.Equal(4, supply.GetMaxID());
            // as MdcSupplyFrm.GetMdcSQLWhere builds it
            string where = string.Format(" where LoginDate >=Cdate('{0}') and LoginDate<=cdate('{1}')  and  SupplyFactoryCode ='001'  and ChsCode like 'a%'", DateTime.Now.AddYears(-1), DateTime.Now);
            // Of the three rows, 安乃近 fails the supplier test and 阿司匹林 is older than a year. Only
            // 阿莫西林 passes the date, supplier and ChsCode filters.
            Assert.Equal("供应甲 阿莫西林", string.Join(";", supply.GetSupplyMdc(where).Rows.Cast<DataRow>().Select(r => r["SupplyFactory"] + " " + r["Name"])));
            supply.DeleteSupplyMdcByID("1");
            supply.DeleteSupplyMdc("where  SupplyFactoryCode='001'");
            // A blank where text returns every remaining row. After both deletes, only the 002 row
            // is left.
            Assert.Equal("安乃近", Col(supply.GetSupplyMdc(" "), "Name"));

            SupplyFactoryMdcBLL factory = new SupplyFactoryMdcBLL();
            factory.Insert(new SupplyFactoryMdc { SupplyFactoryCode = "002", ContactPerson = "王" });
            factory.Update(new SupplyFactoryMdc { SupplyFactoryCode = "002", ContactPerson = "李" });
            Assert.True(factory.IsExistSupplyFactory("002"));
            // Supplier 001 has no record of its own, yet it appears with an empty contact. The
            // listing therefore includes the seeded suppliers, and 002 shows the updated contact.
            Assert.Equal("001:,002:李", string.Join(",", factory.Select().Rows.Cast<DataRow>().Select(r => r["SupplyFactoryCode"] + ":" + r["ContactPerson"])));
            factory.Delete(" where SupplyFactoryCode='002'");
            Assert.False(factory.IsExistSupplyFactory("002"));
            // The herbal supplier record is kept apart from the Western one. Inserting 002 here
            // does not bring it back for factory.
            new SupplyFactoryMdcChsBLL().Insert(new SupplyFactoryMdc { SupplyFactoryCode = "002" });
            Assert.True(new SupplyFactoryMdcChsBLL().IsExistSupplyFactory("002"));
            Assert.False(factory.IsExistSupplyFactory("002"));
        }

        [Fact]
        public void BackupTrioRestoresTheTablesAsTheyWere()
        {
            RetailBLL retail = new RetailBLL();
            ConsumptionPayBLL pay = new ConsumptionPayBLL();
            ConsumptionBLL consumption = new ConsumptionBLL();
            ReturnedMedicineBLL returned = new ReturnedMedicineBLL();
            retail.Insert(new Retail { BarCode = "A1", Count = 2, ConsumptionID = "X1", RetailDate = Today, InStorageDate = Today });
            pay.Insert(new ConsumptionPay { ConsumptionID = "X1", Pay = 3, PayWay = "001" });
            Sale("X1", "a"); Sale("Z1", "a");
            consumption.InsertGuideRecord("F1", 2);
            returned.Insert(new ReturnedMedicine { ConsumptionID = "X1", BarCode = "A1", Count = 1, RetailDate = Today, ReturnDate = Today });
            // Two rounds check that a backup still works after the previous round dropped its
            // copy.
            for (int round = 0; round < 2; round++)
            {
                // Backup comes before Delete and Restore before Drop. In any other order, the rows
                // would be gone before they are copied back.
                retail.BackUpCurBatch(); pay.BackUpCurBatch(); consumption.BackUpCurBatch(false); consumption.BackUpCurBatchGuideRecord(); returned.BackUpCurBatch();
                retail.Delete(); pay.Delete(); consumption.Delete(); consumption.DeleteGuideRecord(); returned.Delete();
                // All five tables must be empty before the restore, so the rows counted next can
                // only come from the backups.
                Assert.Equal(0, Count("Retail") + Count("ConsumptionPay") + Count("Consumption") + Count("GuideRecord") + Count("ReturnedMedicine"));
                retail.RestoreCurBatch(); pay.RestoreCurBatch(); consumption.RestoreCurBatch(); consumption.RestoreCurBatchGuideRecord(); returned.RestoreCurBatch();
                retail.DropCurBatch(); pay.DropCurBatch(); consumption.DropCurBatch(); consumption.DropCurBatchGuideRecord(); returned.DropCurBatch();
                Assert.Equal("2", Col(retail.GetRetailList("X1"), "Count"));
                // One pay row, one guide record and one returned line come back. The Consumption
                // table is left out of this count because of the herbal-only backup.
                Assert.Equal(3, Count("ConsumptionPay") + Count("GuideRecord") + Count("ReturnedMedicine"));
            }
            // the herbal backup (isMdc false) keeps the Z consumptions only
            Assert.Equal("Z1", Col(SQLHelper.ExecuteDataTable("select ID from Consumption"), "ID"));
        }
    }
}
