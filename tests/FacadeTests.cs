/*
 * Checks rules the facade classes compute themselves: new document numbers continuing from the
 * stored maximum, stock taken out oldest batch first when a sale is written, login filling the
 * static UserLogin and per-role permission lookups, the ChsCodeLike setting read by Load, and the
 * logged-in worker's fee totals for today. The constructor creates a fresh database for each test.
 * Dispose resets UserLogin and ChsCodeLike, which are static and would otherwise carry into the
 * next test. Sale lines reach the facade as rows of DataGridViews built by Grid.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CalmeVik.BRIMETEC.BLL;
using CalmeVik.BRIMETEC.DBUtility;
using CalmeVik.BRIMETEC.Facade;
using CalmeVik.BRIMETEC.Model;
using Xunit;

namespace CalmeVik.BRIMETEC.Tests
{
    /// <summary>
    /// 外观层自己算的规则：新单号、出售出库、登录与权限、参数读入、当天收费合计
    /// </summary>
    public class FacadeTests : IDisposable
    {
        static readonly DateTime Day1 = new DateTime(2026, 1, 5);
        static readonly DateTime Day2 = new DateTime(2026, 2, 5);
        static readonly DateTime NoDate = new DateTime(1753, 1, 1);
        /// <summary>
        /// Fixed when the class loads; expected IDs are a prefix letter, this yyyyMMdd date and a
        /// five-digit number.
        /// </summary>
        static readonly string Today = DateTime.Now.ToString("yyyyMMdd");

        SellMedicineFCD sell = new SellMedicineFCD();

        public FacadeTests()
        {
            TestDb.Create();
        }

        public void Dispose()
        {
            UserLogin.UserID = -1;
            UserLogin.UserName = "";
            UserLogin.RoleID = -1;
            UserLogin.RoleName = "";
            SysDispositionFCD.ChsCodeLike = false;
        }

        static DataGridView Grid(params string[] columns)
        {
            DataGridView grid = new DataGridView();
            // So the grid holds only the rows a test adds, without the empty new row at the end.
            grid.AllowUserToAddRows = false;
            foreach (string column in columns)
            {
                grid.Columns.Add(column, column);
            }
            return grid;
        }

        static int Count(string sql)
        {
            return Convert.ToInt32(SQLHelper.ExecuteDataTable(sql).Rows[0][0]);
        }

        [Fact]
        public void NewConsumptionAndFeeIDsContinueFromTheStoredMaximum()
        {
            Assert.Equal("X" + Today + "00001", sell.GetNewMdcConsumptionID());
            Consumption c = new Consumption();
            c.ID = "X" + Today + "00007"; c.PayDate = DateTime.Now.Date; c.Worker = "W";
            sell.InsertConsumption(c);
            // An older day's higher number, 00099, is stored as well; it must not raise today's
            // sequence.
            c.ID = "X20200101" + "00099";
            sell.InsertConsumption(c);

            // Today's highest is 00007, so the next is 00008; the Z sequence is counted separately
            // and starts at 00001.
            Assert.Equal("X" + Today + "00008", sell.GetNewMdcConsumptionID());
            Assert.Equal("Z" + Today + "00001", sell.GetNewMdcChsConsumptionID());

            ItemFees fees = new ItemFees();
            fees.ID = "F" + Today + "00003"; fees.PayDate = DateTime.Now.Date; fees.PayWay = "000001";
            sell.InsertItemFees(fees);
            // Fee IDs follow the same rule with prefix F: stored 00003 gives 00004.
            Assert.Equal("F" + Today + "00004", sell.GetItemFeesNewID());
        }

        [Fact]
        public void SellOutTakesTheSoldCountOutOfStockAndWritesTheSaleRows()
        {
            MdcBatchBLL batch = new MdcBatchBLL();
            foreach (DateTime day in new DateTime[] { Day1, Day2 })
            {
                MdcBatch b = new MdcBatch();
                b.BarCode = "B1"; b.InStorageDate = day; b.Count = b.InCount = day == Day1 ? 3 : 5;
                b.InPrice = 1; b.OutPrice = 2.5f; b.PriceCode = "000001"; b.BatchNumber = ""; b.Location = "";
                b.SupplyFactoryCode = ""; b.ProductionDate = b.EffectiveDate = NoDate;
                batch.Intert(b);
            }
            DataGridView sellList = Grid("BarCode", "UnitCode", "InPrice", "OutPrice", "Discount", "PriceCode", "SellCount");
            sellList.Rows.Add("B1", "000001", "1", "2.5", "90", "000001", "4");

            // Selling 4 takes all 3 from the Day1 batch, which is then removed, and 1 from the
            // Day2 batch of 5, leaving 4.
            sell.SellOut(sellList, "X1");

            Assert.Equal(1, batch.GetMdcBatch("B1").Rows.Count);
            Assert.Equal(4, batch.GetMdcBatch("B1", Day2).Count);
            DataTable sold = SQLHelper.ExecuteDataTable("select [Count],OutPrice,Discount,ConsumptionID from Retail order by InStorageDate");
            // One Retail row per batch touched, 3 then 1 in batch-date order, each with the grid
            // row's price and discount and the consumption ID passed to SellOut.
            Assert.Equal(2, sold.Rows.Count);
            Assert.Equal(3, Convert.ToInt32(sold.Rows[0]["Count"]));
            Assert.Equal(1, Convert.ToInt32(sold.Rows[1]["Count"]));
            Assert.Equal(2.5, Convert.ToDouble(sold.Rows[1]["OutPrice"]));
            Assert.Equal(90, Convert.ToDouble(sold.Rows[1]["Discount"]));
            Assert.Equal("X1", sold.Rows[1]["ConsumptionID"].ToString());

            // 中药：每剂数量乘剂数
            MdcChsBatch chs = new MdcChsBatch();
            chs.ID = "00000001"; chs.InStorageDate = Day1; chs.Count = chs.InCount = 50; chs.InPrice = 1; chs.OutPrice = 0.5f;
            chs.PriceCode = "000001"; chs.SupplyFactoryCode = ""; chs.ProductionDate = chs.EffectiveDate = NoDate;
            new MdcChsBatchBLL().Intert(chs);
            DataGridView chsList = Grid("ChsMdcID", "UnitCode", "InPrice", "OutPrice", "Discount", "PriceCode", "SellCount", "Amount");
            chsList.Rows.Add("00000001", "000001", "1", "0.5", "100", "000001", "10", "3");

            // The quantity taken is SellCount × Amount = 10 × 3 = 30, so the batch of 50 drops to
            // 20 and RetailChs records 30.
            sell.SellChsOut(chsList, "Z1");

            Assert.Equal(20, new MdcChsBatchBLL().GetMdcChsBatch("00000001", Day1).Count);
            Assert.Equal(30, Count("select [Count] from RetailChs where ConsumptionID='Z1'"));
        }

        [Fact]
        public void LoginFillsUserLoginAndARoleSeesOnlyItsPermissionRows()
        {
            LoginFCD login = new LoginFCD();
            // A wrong password leaves UserLogin untouched, UserID still at -1.
            Assert.False(login.Login(1, "wrong"));
            Assert.Equal(-1, UserLogin.UserID);
            Assert.True(login.Login(1, "admin"));
            Assert.Equal(0, UserLogin.RoleID);
            Assert.Equal("admin", UserLogin.UserName);

            UserInfo clerk = new UserInfo();
            clerk.ID = 2; clerk.Name = "clerk"; clerk.Password = "1"; clerk.RoleID = 2; clerk.IsEffective = true;
            new UserBLL().Insert(clerk);
            RolePermission find = new RolePermission();
            find.RoleID = 2; find.Code = "X1402";
            new RolePermissionBLL().Insert(find);
            // GetUserInfo returns one Bind per user, admin first, then the clerk just added.
            Assert.Equal(new string[] { "admin", "clerk" }, Array.ConvertAll(login.GetUserInfo(), b => b.Name));
            Assert.True(login.Login(2, "1"));
            Assert.Equal(2, UserLogin.RoleID);

            UserFCD user = new UserFCD();
            // Role 2 holds only X1402, so the X14 lookup returns that one row, and without its
            // leading letter the code equals PermissionConst.Sell_Find; the Z14 lookup returns
            // nothing for this role.
            DataTable western = user.GetRolePermissionSubCode(UserLogin.RoleID, "X14");
            Assert.Equal(1, western.Rows.Count);
            Assert.Equal(PermissionConst.Sell_Find, western.Rows[0]["Code"].ToString().Substring(1, 4));
            Assert.Equal(0, user.GetRolePermissionSubCode(UserLogin.RoleID, "Z14").Rows.Count);
        }

        [Fact]
        public void LoadedChsCodeLikeSettingPrefixesTheCodeLookups()
        {
            MdcRoom r = new MdcRoom();
            r.BarCode = "B9"; r.TypeCode = "01"; r.Name = "板蓝根"; r.ChsCode = "BLG"; r.UnitCode = "000001";
            r.LicenseTitle = ""; r.Standards = ""; r.ProductionFactoryCode = ""; r.DrugFormCode = ""; r.Discount = 100;
            new MdcRoomBLL().Insert(r);

            // The setting reaches the facade only through Load, so Load follows the Update; with
            // it off, LG finds nothing although the stored code BLG contains it.
            SysDispositionFCD.Load();
            Assert.Empty(sell.GetMdcRoomByChsCode("LG"));
            new SysDispositionBLL().Update("ChsCodeLike", "True");
            SysDispositionFCD.Load();
            // With ChsCodeLike on, LG matches inside BLG and finds B9.
            Bind[] found = sell.GetMdcRoomByChsCode("LG");
            Assert.Single(found);
            Assert.Equal("B9", found[0].Code);
        }

        [Fact]
        public void PaySumIsTodaysFeesOfTheLoggedInWorkerByPayWay()
        {
            // Only fees under this worker name are summed, so F3 by W2 is left out.
            UserLogin.UserName = "W1";
            string[,] rows = { { "F1", "W1", "000001", "10.5" }, { "F2", "W1", "000001", "4" }, { "F3", "W2", "000001", "7" }, { "F4", "W1", "000002", "3" } };
            for (int i = 0; i < rows.GetLength(0); i++)
            {
                ItemFees fees = new ItemFees();
                fees.ID = rows[i, 0]; fees.Worker = rows[i, 1]; fees.PayWay = rows[i, 2]; fees.Pay = float.Parse(rows[i, 3]);
                fees.PayDate = DateTime.Now.Date;
                sell.InsertItemFees(fees);
            }

            DataTable sum = sell.GetItemFeesPaySum();
            // W1's fees group by PayWay into 000001 (F1 and F2) and 000002 (F4), two rows; the 现金
            // row holds 10.5 + 4 = 14.5.
            Assert.Equal(2, sum.Rows.Count);
            DataRow cash = sum.Select("PayWayName='现金'")[0];
            Assert.Equal(14.5m, decimal.Parse(cash["PaySum"].ToString()));
        }
    }
}
