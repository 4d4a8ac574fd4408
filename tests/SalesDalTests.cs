using System;
using System.Data;
using System.Linq;
using CalmeVik.BRIMETEC.BLL;
using CalmeVik.BRIMETEC.DBUtility;
using CalmeVik.BRIMETEC.Model;
using Xunit;

namespace CalmeVik.BRIMETEC.Tests
{
    /// <summary>
    /// Sales, payments, returns, stocktaking, purchase plans and supply registration, through the BLL.
    /// </summary>
    public class SalesDalTests
    {
        static readonly DateTime Today = DateTime.Today;

        public SalesDalTests()
        {
            TestDb.Create();
        }

        static void BaseInfo(string mdsType, string nodeType, string code, string name)
        {
            SQLHelper.ExecuteNonQuery(string.Format("insert into BaseInfo(MdsType,NodeType,Code,Name,ChsCode) values('{0}','{1}','{2}','{3}','')", mdsType, nodeType, code, name));
        }

        static int Count(string table)
        {
            return Convert.ToInt32(SQLHelper.ExecuteDataTable("select count(*) from " + table).Rows[0][0]);
        }

        static string Sums(DataTable table)
        {
            return string.Join(",", table.Rows.Cast<DataRow>().Select(r => r["PayWayName"] + "=" + Convert.ToDouble(r["PaySum"])).OrderBy(s => s));
        }

        [Fact]
        public void NewConsumptionAndFeesIdsComeFromTheMax()
        {
            ConsumptionBLL consumption = new ConsumptionBLL();
            Assert.Equal(0, consumption.GetNewMdcConsumptionID("X20261214"));
            foreach (string id in new[] { "X2026121400007", "X2026121400012", "X2026121300099", "Z2026121400031", "CX202612140005" })
                consumption.Insert(new Consumption { ID = id, PayDate = Today, Worker = "a" });
            Assert.Equal(12, consumption.GetNewMdcConsumptionID("X20261214"));
            Assert.Equal(31, consumption.GetNewMdcChsConsumptionID("Z20261214"));
            Assert.Equal(5, consumption.GetMaxID("CX20261214"));

            ItemFeesBLL fees = new ItemFeesBLL();
            Assert.False(fees.IsExitsItemFeesID("20261214"));
            fees.Insert(new ItemFees { ID = "202612140003", PayDate = Today });
            fees.Insert(new ItemFees { ID = "202612140010", PayDate = Today });
            Assert.True(fees.IsExitsItemFeesID("20261214"));
            Assert.Equal("202612140010", fees.GetMaxID("20261214").Rows[0]["MaxID"].ToString());
        }

        [Fact]
        public void PaySumsGoPerPayWayAndPerUserAndRefundsTakeRowsInTurn()
        {
            BaseInfo("C", "JS", "001", "现金");
            BaseInfo("C", "JS", "002", "刷卡");
            ConsumptionBLL consumption = new ConsumptionBLL();
            ConsumptionPayBLL pay = new ConsumptionPayBLL();
            foreach (string[] c in new[] { new[] { "X2026121400001", "张三" }, new[] { "X2026121400002", "张三" }, new[] { "X2026121400003", "李四" }, new[] { "Z2026121400001", "张三" } })
                consumption.Insert(new Consumption { ID = c[0], PayDate = Today, Worker = c[1] });
            pay.Insert(new ConsumptionPay { ConsumptionID = "X2026121400001", Pay = 10, PayWay = "001" });
            pay.Insert(new ConsumptionPay { ConsumptionID = "X2026121400001", Pay = 5, PayWay = "002" });
            pay.Insert(new ConsumptionPay { ConsumptionID = "X2026121400002", Pay = 3, PayWay = "001" });
            pay.Insert(new ConsumptionPay { ConsumptionID = "X2026121400003", Pay = 100, PayWay = "001" });
            pay.Insert(new ConsumptionPay { ConsumptionID = "Z2026121400001", Pay = 7, PayWay = "001" });

            Assert.Equal("刷卡=5,现金=13", Sums(pay.GetPayMdc(Today, "张三")));
            Assert.Equal("现金=7", Sums(pay.GetPayChsMdc(Today, "张三")));
            Assert.Equal("", Sums(pay.GetPayMdc(Today.AddDays(-1), "张三")));

            pay.ReturnPay("X2026121400001", 12);
            Assert.Equal("刷卡=3,现金=3", Sums(pay.GetPayMdc(Today, "张三")));

            ItemFeesBLL fees = new ItemFeesBLL();
            fees.Insert(new ItemFees { ID = "F1", Pay = 20, PayDate = Today, Worker = "张三", PayWay = "001" });
            fees.Insert(new ItemFees { ID = "F2", Pay = 4, PayDate = Today, Worker = "张三", PayWay = "002" });
            fees.Insert(new ItemFees { ID = "F3", Pay = 6, PayDate = Today, Worker = "张三", PayWay = "001" });
            fees.Insert(new ItemFees { ID = "F4", Pay = 50, PayDate = Today, Worker = "李四", PayWay = "001" });
            fees.Insert(new ItemFees { ID = "F5", Pay = 9, PayDate = Today.AddDays(-1), Worker = "张三", PayWay = "001" });
            string where = string.Format("where PayDate=cdate('{0}') and Worker='张三'", Today);
            Assert.Equal("刷卡=4,现金=26", Sums(fees.GetItemFeesPaySum(where)));
            fees.ReturnItemFees("F1", 5);
            Assert.Equal("刷卡=4,现金=21", Sums(fees.GetItemFeesPaySum(where)));
            fees.DeleteDateBefore(Today);
            Assert.Equal(4, Count("ItemFees"));
        }

        [Fact]
        public void ReturnsListWhatIsLeftAndRefundTheFeeLines()
        {
            DateTime batch = Today.AddDays(-30);
            RetailBLL retail = new RetailBLL();
            retail.Insert(new Retail { BarCode = "A1", Count = 2, ConsumptionID = "X2026121400001", Discount = 100, RetailDate = Today, InStorageDate = batch });
            retail.Insert(new Retail { BarCode = "B1", Count = 0, ConsumptionID = "X2026121400001", Discount = 100, RetailDate = Today, InStorageDate = batch });
            retail.Insert(new Retail { BarCode = "A1", Count = 4, ConsumptionID = "X2026121400002", Discount = 100, RetailDate = Today, InStorageDate = batch });
            Assert.Equal("A1", string.Join(",", retail.GetReturnMedicine("X2026121400001").Rows.Cast<DataRow>().Select(r => r["BarCode"])));
            retail.Update("A1", "X2026121400001", 1, batch);
            Assert.Equal(4, Convert.ToInt32(retail.GetSumRetail("A1", batch, "X2026121400001").Rows[0]["SumCount"]));
            Assert.Equal(5, Convert.ToInt32(retail.GetCheckRetail("A1", batch).Rows[0]["SumCount"]));

            RetailChsBLL retailChs = new RetailChsBLL();
            retailChs.Insert(new RetailChs { ChsMdcID = "00000001", Count = 3, ConsumptionID = "Z2026121400001", RetailDate = Today, InStorageDate = batch });
            retailChs.Update("00000001", "Z2026121400001", 0);
            Assert.Equal(0, retailChs.GetReturnMedicine("Z2026121400001").Rows.Count);

            ConsumptionBLL consumption = new ConsumptionBLL();
            consumption.Insert(new Consumption { ID = "X2026121400001", Cost = 30, RealPay = 30, Amount = 2, PayDate = Today, Worker = "a" });
            consumption.ReturnConsumption(new Consumption { ID = "X2026121400001", Cost = 20, RealPay = 18, Amount = 1 });
            DataRow row = SQLHelper.ExecuteDataTable("select * from Consumption").Rows[0];
            Assert.Equal(18, Convert.ToDouble(row["RealPay"]));
            Assert.Equal(1, Convert.ToInt32(row["Amount"]));

            RetailFeesBLL fees = new RetailFeesBLL();
            fees.Insert(new RetailFees { FeesID = "F1", ItemID = "001", Price = 5, Count = 1, Discount = 100, PayDate = Today });
            fees.Insert(new RetailFees { FeesID = "F1", ItemID = "X2026121400001", Price = 30, Count = 1, Discount = 100, PayDate = Today });
            Assert.Equal("F1", fees.GetRetailFeesID("X2026121400001"));
            Assert.Equal("X2026121400001", fees.GetRetailFeesConsumptionID("F1"));
            fees.ReturnRetailFees("X2026121400001", 12);
            Assert.Equal(18, Convert.ToDouble(fees.GetRetailFeesByMdc("X2026121400001").Rows[0]["Price"]));

            new ReturnedMedicineBLL().Insert(new ReturnedMedicine { ConsumptionID = "X2026121400001", BarCode = "A1", Count = 1, Discount = 100, RetailDate = Today, ReturnDate = Today, Reason = "过敏" });
            Assert.Equal(1, Count("ReturnedMedicine"));
        }

        [Fact]
        public void PlanLinesGoByTypeAndSupplier()
        {
            BaseInfo("X", "FL", "01", "西药");
            BaseInfo("X", "GY", "001", "供应甲");
            InterPlanBLL plan = new InterPlanBLL();
            plan.Insert(new InterPlan { BarCode = "A1", Name = "a药", ChsCode = "ay", TypeCode = "01", SupplyFactoryCode = "001", Count = 5, InDate = Today });
            plan.Insert(new InterPlan { BarCode = "B1", Name = "b药", ChsCode = "by", TypeCode = "01", SupplyFactoryCode = "", Count = 2, InDate = Today });
            plan.Insert(new InterPlan { BarCode = "C1", Name = "c药", ChsCode = "cy", TypeCode = "02", SupplyFactoryCode = "001", Count = 1, InDate = Today });

            Assert.Equal(2, plan.GetInterPlan("01").Rows.Count);
            DataTable bySupplier = plan.GetInterPlanBySF("001");
            Assert.Equal("A1,C1", string.Join(",", bySupplier.Rows.Cast<DataRow>().Select(r => r["BarCode"]).OrderBy(b => b)));
            Assert.Equal("供应甲", bySupplier.Rows[0]["SupplyFactory"]);
            Assert.Equal("西药", plan.GetInterPlanBySF("01", "001").Rows[0]["Type"]);
            Assert.Equal("B1", plan.GetInterPlanBySFNull().Rows[0]["BarCode"]);
            Assert.Equal(0, plan.GetInterPlanBySFNull("02").Rows.Count);
            Assert.Equal("C1", plan.GetInterPlanByChsCode("c").Rows[0]["BarCode"]);

            Assert.True(plan.IsExistName("A1", "a药"));
            Assert.False(plan.IsExistName("A1", "b药"));
            plan.Update(new InterPlan { BarCode = "A2", Name = "a药", TypeCode = "01", SupplyFactoryCode = "001", Count = 6, InDate = Today }, "A1", "a药");
            Assert.False(plan.IsExistName("A1", "a药"));
            Assert.True(plan.IsExistName("A2", "a药"));
            plan.Delete("A2", "a药");
            Assert.Equal(2, plan.GetInterPlan().Rows.Count);

            InterChsPlanBLL chsPlan = new InterChsPlanBLL();
            chsPlan.Insert(new InterChsPlan { ChsMdcID = "00000001", Name = "当归", TypeCode = "01", InDate = Today });
            Assert.True(chsPlan.IsExistName("00000001", "当归"));
            chsPlan.Update(new InterChsPlan { ChsMdcID = "00000001", Name = "当归", TypeCode = "01", SupplyFactoryCode = "002", InDate = Today });
            Assert.Equal(0, chsPlan.GetInterChsPlanBySFNull().Rows.Count);
            Assert.Equal(1, chsPlan.GetInterChsPlanBySF("01", "002").Rows.Count);
        }

        [Fact]
        public void SupplyRegistrationTakesTheWindowsWhereTexts()
        {
            BaseInfo("X", "GY", "001", "供应甲");
            BaseInfo("X", "GY", "002", "供应乙");
            SupplyMdcBLL supply = new SupplyMdcBLL();
            supply.InsertSupplyMdc(new SupplyMdc { Name = "阿莫西林", ChsCode = "amxl", SupplyFactoryCode = "001", LoginDate = Today });
            supply.InsertSupplyMdc(new SupplyMdc { Name = "安乃近", ChsCode = "anj", SupplyFactoryCode = "002", LoginDate = Today });
            supply.InsertSupplyMdc(new SupplyMdc { Name = "阿司匹林", ChsCode = "aspl", SupplyFactoryCode = "001", LoginDate = Today.AddYears(-2) });
            Assert.Equal(4, supply.GetMaxID());

            // as MdcSupplyFrm.GetMdcSQLWhere builds it
            string where = string.Format(" where LoginDate >=Cdate('{0}') and LoginDate<=cdate('{1}')  and  SupplyFactoryCode ='001'  and ChsCode like 'a%'", DateTime.Now.AddYears(-1), DateTime.Now);
            DataTable found = supply.GetSupplyMdc(where);
            Assert.Equal("阿莫西林", found.Rows.Cast<DataRow>().Single()["Name"]);
            Assert.Equal("供应甲", found.Rows[0]["SupplyFactory"]);
            Assert.Equal(3, supply.GetSupplyMdc(" ").Rows.Count);
            supply.DeleteSupplyMdcByID("1");
            supply.DeleteSupplyMdc("where  SupplyFactoryCode='001'");
            Assert.Equal("安乃近", supply.GetSupplyMdc(" ").Rows.Cast<DataRow>().Single()["Name"]);

            SupplyFactoryMdcBLL factory = new SupplyFactoryMdcBLL();
            Assert.False(factory.IsExistSupplyFactory("002"));
            factory.Insert(new SupplyFactoryMdc { SupplyFactoryCode = "002", ContactPerson = "王", Telephone = "123" });
            Assert.True(factory.IsExistSupplyFactory("002"));
            factory.Update(new SupplyFactoryMdc { SupplyFactoryCode = "002", ContactPerson = "李", Telephone = "456" });
            DataTable all = factory.Select();
            Assert.Equal(2, all.Rows.Count);
            Assert.Equal("李", all.Rows.Cast<DataRow>().Single(r => r["SupplyFactoryCode"].ToString() == "002")["ContactPerson"]);
            factory.Delete(" where SupplyFactoryCode='002'");
            Assert.False(factory.IsExistSupplyFactory("002"));

            SupplyFactoryMdcChsBLL chsFactory = new SupplyFactoryMdcChsBLL();
            chsFactory.Insert(new SupplyFactoryMdc { SupplyFactoryCode = "002" });
            Assert.True(chsFactory.IsExistSupplyFactory("002"));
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
            consumption.Insert(new Consumption { ID = "X1", PayDate = Today });
            consumption.Insert(new Consumption { ID = "Z1", PayDate = Today });
            consumption.InsertGuideRecord("F1", 2);
            returned.Insert(new ReturnedMedicine { ConsumptionID = "X1", BarCode = "A1", Count = 1, RetailDate = Today, ReturnDate = Today });

            for (int round = 0; round < 2; round++)
            {
                retail.BackUpCurBatch(); pay.BackUpCurBatch(); consumption.BackUpCurBatch(false); consumption.BackUpCurBatchGuideRecord(); returned.BackUpCurBatch();
                retail.Delete(); pay.Delete(); consumption.Delete(); consumption.DeleteGuideRecord(); returned.Delete();
                Assert.Equal(0, Count("Retail") + Count("ConsumptionPay") + Count("Consumption") + Count("GuideRecord") + Count("ReturnedMedicine"));
                retail.RestoreCurBatch(); pay.RestoreCurBatch(); consumption.RestoreCurBatch(); consumption.RestoreCurBatchGuideRecord(); returned.RestoreCurBatch();
                retail.DropCurBatch(); pay.DropCurBatch(); consumption.DropCurBatch(); consumption.DropCurBatchGuideRecord(); returned.DropCurBatch();
                Assert.Equal(2, Convert.ToInt32(retail.GetRetailList("X1").Rows[0]["Count"]));
                Assert.Equal(1, Count("ConsumptionPay"));
                Assert.Equal(1, Count("GuideRecord"));
                Assert.Equal(1, Count("ReturnedMedicine"));
            }
            // herbal backup keeps only the Z consumption
            Assert.Equal("Z1", SQLHelper.ExecuteDataTable("select ID from Consumption").Rows[0][0]);
        }
    }
}
