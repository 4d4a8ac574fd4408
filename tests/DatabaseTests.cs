/*
 * Checks the database layer end to end: Adjust building the schema, seed rows and progress on a
 * bare connection, the stocktaking report query over hand-inserted rows, and SQLHelper raising on
 * bad SQL while staying usable. Rows are written as literal SQL through Exec, which splices its
 * arguments in with string.Format, so dates take the thread culture's format.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Threading;
using CalmeVik.BRIMETEC.BLL;
using CalmeVik.BRIMETEC.DBUtility;
using Xunit;

namespace CalmeVik.BRIMETEC.Tests
{
    public class DatabaseTests
    {
        // ReportTemplate.CheckMdcStorageReport's query, unchanged.
        const string CheckMdcStorageSql = "SELECT(select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcRoom.TypeCode)) as Type,\r\n                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcRoom.UnitCode)) as Unit,\r\n                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcRoom.ProductionFactoryCode)) as ProductionFactory , InPrice , OutPrice\r\n                                                      ,(select top 1 SupplyFactoryCode from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as SupplyFactoryCode\r\n                                                        ,(select top 1 InStorageDate from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as InStorageDate\r\n                                                       ,(select top 1 iif( format(EffectiveDate,'YYYY-MM-DD')='1753-01-01' ,'' ,cstr(EffectiveDate)) as EffectiveDate from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as EffectiveDate\r\n                                                       ,(select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=(select top 1 SupplyFactoryCode from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc))) as SupplyFactory\r\n                                                      ,(select sum(Count) from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode)  as [Count] ,MdcRoom.BarCode,Name,TypeCode,ChsCode,MdcRoom.UnitCode,LicenseTitle,Standards,ProductionFactoryCode\r\n                                                  ,-Retail.[Count] as CheckCount,  Retail.RetailDate, Retail.ConsumptionID, Consumption.Worker,-InPrice*Retail.[Count]  as CheckInPrice,-OutPrice*Retail.[Count] as CheckOutPrice\r\n                                              FROM ((Consumption RIGHT OUTER JOIN  Retail ON Consumption.ID = Retail.ConsumptionID) LEFT OUTER JOIN\r\n                                              MdcRoom ON Retail.BarCode = MdcRoom.BarCode) where IsUnSell=0 and Retail.BarCode not like '%*' and Retail.[Count]<>0  and Retail.ConsumptionID like 'P%' and RetailDate>=cdate('{0}') and RetailDate<=cdate('{1}') order by TypeCode,MdcRoom.BarCode";

        [Fact]
        public void FreshDatabaseGetsSchemaSeedRowsAndProgress()
        {
            // Connect leaves a database without the UserInfo table, as the next assert shows, so
            // Adjust starts from nothing.
            TestDb.Connect();
            UserBLL userBLL = new UserBLL();
            List<int> progress = new List<int>();
            // Every progress value Adjust raises through DBCompleted is collected; only the last
            // one, which must be 100, is checked.
            userBLL.DBCompleted += progress.Add;
            Assert.False(userBLL.IsExistTable("UserInfo"));

            // On a bare database Adjust returns more than 40; run a second time at the end it
            // returns 0, so a repeat run changes nothing it counts.
            Assert.True(userBLL.Adjust() > 40);

            Assert.True(userBLL.IsExistTable("UserInfo"));
            Assert.True(userBLL.IsExistTable("WorkOverReport"));
            Assert.Equal(100, progress[progress.Count - 1]);
            // The seeded user 1 has password admin, role 0 and is effective; other tests log in
            // with these values.
            Assert.Equal("admin", userBLL.GetPassword(1));
            DataTable admin = userBLL.GetUserInfo(1);
            Assert.Equal(0, admin.Rows[0]["RoleID"]);
            Assert.Equal(true, admin.Rows[0]["IsEffective"]);
            BaseInfoBLL baseInfoBLL = new BaseInfoBLL();
            Assert.Equal("000002", baseInfoBLL.GetBaseInfoCode('C', "JS", "诊疗卡"));
            Assert.Equal("000001", baseInfoBLL.GetBaseInfoCode('C', "JG", "零售价"));
            Assert.Equal(0, userBLL.Adjust());
        }

        [Fact]
        public void StocktakingReportQueryComputesFromData()
        {
            // DateTime.ToString and the string.Format in Exec both use the thread culture, so the
            // culture is pinned to zh-CN for the dates spliced into cdate and put back in finally
            // for the tests that follow.
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("zh-CN");
            try
            {
                TestDb.Create();
                DateTime day = new DateTime(2026, 3, 5), older = new DateTime(2026, 1, 2), newer = new DateTime(2026, 2, 1);
                Exec("insert into BaseInfo(MdsType,NodeType,Code,Name) values('X','FL','000001','西药')");
                Exec("insert into BaseInfo(MdsType,NodeType,Code,Name) values('X','GY','000002','乙厂')");
                Exec("insert into MdcRoom(BarCode,TypeCode,Name,IsUnSell) values('6901','000001','阿司匹林',False)");
                // Two batches: older holds 5 from supplier 000001, newer holds 7 from 000002 with
                // the effective date that the query turns into an empty string.
                Exec("insert into MdcBatch(BarCode,SupplyFactoryCode,InStorageDate,EffectiveDate,[Count]) values('6901','000001',cdate('{0}'),cdate('{1}'),5)", older, new DateTime(2027, 6, 30));
                Exec("insert into MdcBatch(BarCode,SupplyFactoryCode,InStorageDate,EffectiveDate,[Count]) values('6901','000002',cdate('{0}'),cdate('1753-01-01'),7)", newer);
                Exec("insert into Consumption(ID,Worker) values('P2603050001','admin')");
                // Stocktaking rows in range (one without a Consumption row); out of range; a sale; a zero count.
                string retail = "insert into Retail(BarCode,[Count],InPrice,OutPrice,ConsumptionID,RetailDate) values('6901',{0},2,2.5,'{1}',cdate('{2}'))";
                Exec(retail, -3, "P2603050001", day);
                Exec(retail, 2, "P2603050002", day);
                // This row is dated older, before the range; the X number fails like 'P%'; the
                // zero count fails [Count]<>0. Only the two rows dated day are left for the
                // report.
                Exec(retail, -1, "P2602010001", older);
                Exec(retail, 1, "X26030500001", day);
                Exec(retail, 0, "P2603050003", day);

                // The range runs from the day before to day at midnight; both stocktaking rows
                // carry exactly that time, so the upper bound keeps them.
                DataTable t = SQLHelper.ExecuteDataTable(string.Format(CheckMdcStorageSql, day.AddDays(-1).Date.ToString(), day.Date.ToString()), null);

                Assert.Equal(2, t.Rows.Count);
                DataRow first = t.Select("ConsumptionID='P2603050001'")[0];
                Assert.Equal("西药", first["Type"]);
                // CheckCount negates the stored -3 to 3, and CheckInPrice, -InPrice*Count with
                // InPrice 2, gives -2 × -3 = 6.
                Assert.Equal(3, first["CheckCount"]);
                Assert.Equal(6.0, first["CheckInPrice"]);
                // Count sums all batches of the barcode, 5 + 7 = 12, while InStorageDate,
                // SupplyFactory and EffectiveDate come from the batch with the latest
                // InStorageDate, newer.
                Assert.Equal(12, Convert.ToInt32(first["Count"]));
                Assert.Equal(newer, first["InStorageDate"]);
                Assert.Equal("乙厂", first["SupplyFactory"]);
                Assert.Equal("", first["EffectiveDate"]);
                Assert.Equal("admin", first["Worker"]);
                // The Retail row with no Consumption match survives the right outer join, carrying
                // a DBNull Worker.
                Assert.Equal(DBNull.Value, t.Select("ConsumptionID='P2603050002'")[0]["Worker"]);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void BadSqlRaisesAndConnectionStaysUsable()
        {
            TestDb.Create();
            // Assert.Throws requires exactly Exception, not a subclass, and the message must name
            // the missing table.
            Exception e = Assert.Throws<Exception>(() => SQLHelper.ExecuteDataTable("select Name from NoSuchTable"));
            Assert.Contains("NoSuchTable", e.Message);
            Assert.ThrowsAny<Exception>(() => SQLHelper.ExecuteNonQuery("update NoSuchTable set Name='x'"));
            // After both failures the same helper still answers, reading the one user row present.
            Assert.Equal(1, SQLHelper.ExecuteDataTable("select Name from UserInfo").Rows.Count);
        }

        static void Exec(string sql, params object[] args)
        {
            SQLHelper.ExecuteNonQuery(string.Format(sql, args));
        }
    }
}
