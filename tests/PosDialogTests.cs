/*
 * Exercises the dialogs the sales screen opens by showing each one modally through Dialogs.Run,
 * driving its controls by name from the form's Shown event, and collecting the texts of the
 * message boxes it raises. Every test starts from TestDb.Create and an admin login, then seeds
 * rows through the BLL classes with AddCard, AddStock, Sell or AddHerbStock. Once the dialog has
 * closed, each test checks its DialogResult, the collected messages, and the stock, card, fee or
 * user rows read back through the BLL classes or SQLHelper. Everything runs on the test's own UI
 * thread, and a timer closes message boxes so the test can continue.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using CalmeVik.BRIMETEC.BLL;
using CalmeVik.BRIMETEC.DBUtility;
using CalmeVik.BRIMETEC.Facade;
using CalmeVik.BRIMETEC.Model;
using CalmeVik.BRIMETEC.Windows.Find;
using CalmeVik.BRIMETEC.Windows.Login;
using CalmeVik.BRIMETEC.Windows.Member;
using Xunit;

namespace CalmeVik.BRIMETEC.Tests
{
    /// <summary>
    /// 销售界面打开的对话框：诊疗卡、退药、报损、销售查询、处方登记、折扣、交接班、接班登录、修改密码
    /// </summary>
    public class PosDialogTests
    {
        /// <summary>
        /// Every seeded batch is entered with this in-storage day, and Stock and HerbStock look
        /// batches up by it. A batch dated any other way would not be found.
        /// </summary>
        static readonly DateTime InDay = new DateTime(2026, 1, 5, 9, 30, 0);
        MemberCardBLL memberCardBLL = new MemberCardBLL();
        MdcBatchBLL batchBLL = new MdcBatchBLL();
        MdcChsBatchBLL chsBatchBLL = new MdcChsBatchBLL();
        /// <summary>
        /// Holds the message texts from the latest Dialogs.Run call. Each call replaces the list,
        /// so assertions only ever see the dialog that was just run.
        /// </summary>
        List<string> msgs;

        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets a fresh database and the
        /// admin login as user 1. Later checks depend on that login: fills filed under user "1" and
        /// GetPassword(1) returning "admin".
        /// </summary>
        public PosDialogTests()
        {
            TestDb.Create();
            UserLogin.UserID = 1; UserLogin.UserName = "admin"; UserLogin.RoleID = 0; UserLogin.RoleName = "系统管理员";
        }

        /// <summary>
        /// Inserts a card directly through the BLL, skipping the issuing dialog. The card id is "K"
        /// plus the identity number, and the card starts with 20 points and the given balance and
        /// state.
        /// </summary>
        void AddCard(string identity, float cash, string state)
        {
            MemberCard c = new MemberCard();
            c.Id = "K" + identity; c.Name = "张三"; c.IdentityCard = identity; c.Cash = cash; c.Fraction = 20; c.Discount = 100;
            c.Birthday = new DateTime(1753, 1, 1); c.LoginDate = InDay; c.StateChangeDate = InDay; c.CardState = state; c.IsEffective = true;
            c.Telephone = ""; c.Mobilephone = ""; c.Address = ""; c.Remarks = ""; c.Worker = "";
            memberCardBLL.Insert(c);
        }

        /// <summary>
        /// Rows[0] throws when no card has this identity number, so a card that was never stored
        /// fails the test right here.
        /// </summary>
        DataRow Card(string identity)
        {
            return memberCardBLL.GetMemberCardByIdentity(identity).Rows[0];
        }

        /// <summary>
        /// Confirms the card-state dialog at once. The result is OK when the change is accepted,
        /// and Cancel when a refusal leaves the form open and Run has to close it.
        /// </summary>
        DialogResult CardLog(MemberCardLog.FormType type, string identity)
        {
            return Dialogs.Run(new MemberCardLog(type, identity), f => Dialogs.Click(f, "btnOK"), out msgs);
        }

        /// <summary>西药 B1：一批 10 个，进价 1、售价 2</summary>
        void AddStock()
        {
            // Both rows are needed: the drug record, and the batch whose count of 10 is what Stock
            // reads back.
            MdcRoom r = new MdcRoom();
            r.BarCode = "B1"; r.TypeCode = "01"; r.Name = "阿司匹林"; r.ChsCode = "ASPL"; r.UnitCode = "000001"; r.LicenseTitle = "";
            r.Standards = ""; r.ProductionFactoryCode = ""; r.DrugFormCode = ""; r.MaxStorage = 100; r.Discount = 100;
            new MdcRoomBLL().Insert(r);
            MdcBatch b = new MdcBatch();
            b.BarCode = "B1"; b.InStorageDate = InDay; b.Count = 10; b.InCount = 10; b.InPrice = 1; b.OutPrice = 2;
            b.BatchNumber = "P1"; b.PriceCode = "000001"; b.Location = ""; b.SupplyFactoryCode = "";
            b.ProductionDate = new DateTime(1753, 1, 1); b.EffectiveDate = new DateTime(2028, 1, 1);
            batchBLL.Intert(b);
        }

        int Stock()
        {
            return batchBLL.GetMdcBatch("B1", InDay).Count;
        }

        /// <summary>今天卖出 3 个 B1（折扣 50%），收费单 F1 收 3.00</summary>
        void Sell()
        {
            // Sale X1 is 3 units at out-price 2 with a 50% discount, so 3 × 2 × 0.5 = 3.00. That
            // is the same amount used for fee F1, its RetailFees link and the ConsumptionPay row.
            Retail retail = new Retail();
            retail.BarCode = "B1"; retail.ConsumptionID = "X1"; retail.UnitCode = "000001"; retail.InPrice = 1; retail.OutPrice = 2;
            retail.Discount = 50; retail.RetailDate = DateTime.Today; retail.PriceCode = "000001";
            batchBLL.OutSell("B1", 3, retail);
            ItemFees fees = new ItemFees();
            fees.ID = "F1"; fees.Pay = 3; fees.PayDate = DateTime.Today; fees.Worker = "admin"; fees.PayWay = "01"; fees.PatientName = "";
            new ItemFeesBLL().Insert(fees);
            RetailFees retailFees = new RetailFees();
            retailFees.FeesID = "F1"; retailFees.ItemID = "X1"; retailFees.Price = 3; retailFees.Count = 1; retailFees.Discount = 100; retailFees.PayDate = DateTime.Today;
            new RetailFeesBLL().Insert(retailFees);
            ConsumptionPay pay = new ConsumptionPay();
            pay.ConsumptionID = "X1"; pay.Pay = 3; pay.PayWay = "01";
            new ConsumptionPayBLL().Insert(pay);
        }

        /// <summary>中药 00000001：一批 500 克，售价 0.1</summary>
        void AddHerbStock()
        {
            // Herb 00000001 with one batch of 500, dated InDay so that HerbStock finds it.
            MdcChsRoom r = new MdcChsRoom();
            r.ID = "00000001"; r.TypeCode = "01"; r.Name = "甘草"; r.ChsCode = "GC"; r.UnitCode = "000001"; r.Standards = "";
            r.ProductionAreaCode = ""; r.ProductionFactoryCode = ""; r.MaxStorage = 100; r.Discount = 100;
            new MdcChsRoomBLL().Insert(r);
            MdcChsBatch b = new MdcChsBatch();
            b.ID = "00000001"; b.InStorageDate = InDay; b.Count = 500; b.InCount = 500; b.OutPrice = 0.1f; b.PriceCode = "000001";
            b.BatchNumber = ""; b.Location = ""; b.SupplyFactoryCode = ""; b.ProductionDate = InDay; b.EffectiveDate = InDay;
            chsBatchBLL.Intert(b);
        }

        int HerbStock()
        {
            return chsBatchBLL.GetMdcChsBatch("00000001", InDay).Count;
        }

        [Fact]
        public void HerbalReturnGoesBackToTheHerbStock()
        {
            AddHerbStock();
            RetailChs retail = new RetailChs();
            retail.ChsMdcID = "00000001"; retail.ConsumptionID = "Z1"; retail.UnitCode = "000001"; retail.OutPrice = 0.1f;
            retail.Discount = 100; retail.RetailDate = DateTime.Today; retail.PriceCode = "000001";
            // Selling 60 of the 500 leaves 440 before the return is made.
            chsBatchBLL.OutSell("00000001", 60, retail);
            Dialogs.Run(new ReturnedMedicineFrm(), f =>
            {
                Dialogs.Set(f, "txtConsumptionID", "Z1");
                Dialogs.Click(f, "btnFind");
                ((NumericUpDown)Dialogs.Find(f, "nudCount")).Value = 20;
                Dialogs.Click(f, "btnReturn");
            }, out msgs);
            // No message box came up, so both the lookup of Z1 and the return went through.
            Assert.Empty(msgs);
            // 500 − 60 sold + 20 returned = 460.
            Assert.Equal(460, HerbStock());
            // The sale record shrinks by the amount returned: 60 − 20 = 40.
            Assert.Equal(40, Convert.ToInt32(new RetailChsBLL().GetRetailChsList("Z1").Rows[0]["Count"]));
        }

        [Fact]
        public void IssueCardAndRefuseASecondCardForTheSameIdentity()
        {
            // Both issue attempts use the same input, so the second differs from the first only in
            // that identity number 110 already has a card.
            Action<Form> fill = f =>
            {
                Dialogs.Set(f, "txtID", "K1"); Dialogs.Set(f, "txtName", "李四"); Dialogs.Set(f, "txtIdentityCard", "110");
                ((RadioButton)Dialogs.Find(f, "rdbWoman")).Checked = true;
                Dialogs.Click(f, "btnOK");
            };
            Assert.Equal(DialogResult.OK, Dialogs.Run(new MemberCardLogin(), fill, out msgs));
            DataRow card = Card("110");
            Assert.Equal("K1", card["ID"]);
            // Checking the woman button stores 女. The birthday control is never touched, and the
            // stored birthday is expected to be 1753-01-01.
            Assert.Equal("女", card["Sex"]);
            Assert.Equal("正常", card["CardState"]);
            Assert.Equal("1753-01-01", card["Birthday"]);

            // The duplicate is refused and the form stays open, so Run closes it and ShowDialog
            // returns Cancel. The refusal is the only message box shown.
            Assert.Equal(DialogResult.Cancel, Dialogs.Run(new MemberCardLogin(), fill, out msgs));
            Assert.Equal(new[] { "该身份证号已办理诊疗卡" }, msgs.ToArray());
        }

        [Fact]
        public void TopUpAddsToTheBalanceAndRecordsTheFill()
        {
            AddCard("110", 30, "0");
            Assert.Equal(DialogResult.OK, Dialogs.Run(new MemberCardFill("110"), f =>
            {
                ((NumericUpDown)Dialogs.Find(f, "nudFill")).Value = 50;
                Dialogs.Click(f, "btnOK");
            }, out msgs));
            // The balance becomes 30 + 50 = 80.
            Assert.Equal(80.0, Convert.ToDouble(Card("110")["Cash"]));
            // The fill is filed under the logged-in user's id "1" for today. Cash is the amount
            // added (50) and Surplus is the balance after it (80).
            DataRow fill = memberCardBLL.GetUserFillMemberCash("1", DateTime.Today).Rows[0];
            Assert.Equal(50.0, Convert.ToDouble(fill["Cash"]));
            Assert.Equal(80.0, Convert.ToDouble(fill["Surplus"]));
        }

        [Fact]
        public void LostCardRefusesTopUpUntilReEnabled()
        {
            AddCard("110", 30, "0");
            // Reporting the card lost sets its state to 挂失 and clears IsEffective.
            Assert.Equal(DialogResult.OK, CardLog(MemberCardLog.FormType.Lost, "110"));
            Assert.Equal("挂失", Card("110")["CardState"]);
            Assert.False(Convert.ToBoolean(Card("110")["IsEffective"]));

            // Topping up a lost card is refused with one message, and the balance stays at 30.
            Dialogs.Run(new MemberCardFill("110"), f =>
            {
                ((NumericUpDown)Dialogs.Find(f, "nudFill")).Value = 50;
                Dialogs.Click(f, "btnOK");
            }, out msgs);
            Assert.Equal(new[] { "该诊疗卡已挂失，不能充值" }, msgs.ToArray());
            Assert.Equal(30.0, Convert.ToDouble(Card("110")["Cash"]));

            // Re-enabling the lost card brings back 正常 and sets IsEffective again.
            Assert.Equal(DialogResult.OK, CardLog(MemberCardLog.FormType.Effective, "110"));
            Assert.Equal("正常", Card("110")["CardState"]);
            Assert.True(Convert.ToBoolean(Card("110")["IsEffective"]));
        }

        [Fact]
        public void CancelledCardCannotBeReEnabled()
        {
            AddCard("110", 30, "0");
            // Cancelling (注销) is final: afterwards both re-enabling and reporting the card lost
            // are refused, and the state does not change.
            Assert.Equal(DialogResult.OK, CardLog(MemberCardLog.FormType.Logout, "110"));
            Assert.Equal("注销", Card("110")["CardState"]);

            Assert.Equal(DialogResult.Cancel, CardLog(MemberCardLog.FormType.Effective, "110"));
            Assert.Equal(new[] { "只有挂失的诊疗卡才能启用" }, msgs.ToArray());
            Assert.Equal(DialogResult.Cancel, CardLog(MemberCardLog.FormType.Lost, "110"));
            Assert.Equal("注销", Card("110")["CardState"]);
        }

        [Fact]
        public void PayBackTakesPointsAndCashOffTheCardButNotMoreThanItHolds()
        {
            AddCard("110", 30, "0");
            // Each call returns 5 points plus the given cash from the card.
            Func<decimal, DialogResult> payBack = cash => Dialogs.Run(new Windows.Member.ReturnMoneyFrm("110"), f =>
            {
                ((NumericUpDown)Dialogs.Find(f, "nudReturnFraction")).Value = 5;
                ((NumericUpDown)Dialogs.Find(f, "nudReturnCash")).Value = cash;
                Dialogs.Click(f, "btnOK");
            }, out msgs);
            // Cash goes 30 − 10 = 20 and points go 20 − 5 = 15. The refund is recorded as a fill
            // of −10.
            Assert.Equal(DialogResult.OK, payBack(10));
            Assert.Equal(20.0, Convert.ToDouble(Card("110")["Cash"]));
            Assert.Equal(15.0, Convert.ToDouble(Card("110")["Fraction"]));
            Assert.Equal(-10.0, Convert.ToDouble(memberCardBLL.GetUserFillMemberCash("1", DateTime.Today).Rows[0]["Cash"]));

            // 25 is more than the 20 left, so the refund is refused and the balance stays at 20.
            Assert.Equal(DialogResult.Cancel, payBack(25));
            Assert.Equal(new[] { "退还金额超过卡内余额" }, msgs.ToArray());
            Assert.Equal(20.0, Convert.ToDouble(Card("110")["Cash"]));
        }

        [Fact]
        public void ReturnPutsStockBackRecordsItAndRefundsTheTakings()
        {
            AddStock();
            Sell();
            // The lower-case "x1" still finds sale X1 in this test, so the lookup cannot depend on
            // letter case.
            Action<Form, int> giveBack = (f, count) =>
            {
                Dialogs.Set(f, "txtConsumptionID", "x1");
                Dialogs.Click(f, "btnFind");
                ((NumericUpDown)Dialogs.Find(f, "nudCount")).Value = count;
                Dialogs.Set(f, "txtReason", "过敏");
                Dialogs.Click(f, "btnReturn");
            };
            // Both returns run inside one dialog. The first, of 2, leaves 1 of the 3 sold. The
            // second asks for 2 again, which is more than that, and the message names the 1 that
            // is left.
            Dialogs.Run(new ReturnedMedicineFrm(), f => { giveBack(f, 2); giveBack(f, 2); }, out msgs);
            Assert.Equal(new[] { "退药数量不能超过出售数量 1" }, msgs.ToArray());
            // 10 − 3 sold + 2 returned = 9.
            Assert.Equal(9, Stock());
            Assert.Equal(1, Convert.ToInt32(new RetailBLL().GetRetailList("X1").Rows[0]["Count"]));
            // Exactly one ReturnedMedicine row is expected. It holds the barcode, the count
            // returned, the reason typed in and the operator's name.
            DataTable returned = SQLHelper.ExecuteDataTable("select BarCode,[Count],Reason,ReturnWorker from ReturnedMedicine", null);
            Assert.Equal(new object[] { "B1", 2, "过敏", "admin" }, new object[] { returned.Rows[0][0], Convert.ToInt32(returned.Rows[0][1]), returned.Rows[0][2], returned.Rows[0][3] });
            DataTable paySum = new ItemFeesBLL().GetItemFeesPaySum("where ItemFees.ID='F1'");
            // F1 took 3.00. Returning 2 units at 2 × 50% = 1.00 each refunds 2.00, which leaves
            // 1.00.
            Assert.Equal(1.0, Convert.ToDouble(paySum.Rows[0]["PaySum"]));
        }

        [Fact]
        public void ScrapTakesStockOffTheBatchButNotMoreThanItHolds()
        {
            AddStock();
            // Only ViewOutPrice is granted, and the dialog is expected to hide the in-price
            // column.
            MdcRoomPermission permission = new MdcRoomPermission();
            permission.ViewOutPrice = true;
            Action<Form, int> scrap = (f, count) =>
            {
                // "asp" is a lower-case prefix of the code ASPL, and it finds drug B1.
                Dialogs.Set(f, "txtChsCode", "asp");
                Dialogs.Click(f, "btnFind");
                ((NumericUpDown)Dialogs.Find(f, "nudCount")).Value = count;
                Dialogs.Click(f, "btnScraps");
            };
            // Starts as true so that the assertion fails if the lambda never reads the column.
            bool inPriceShown = true;
            Dialogs.Run(new Windows.BaseCommon.ScrapsMdcFrm(permission), f =>
            {
                // Scrapping 4 leaves 6 in stock. Scrapping 7 more than that is refused, and the
                // message names the 6 in stock.
                scrap(f, 4); scrap(f, 7);
                inPriceShown = ((DataGridView)Dialogs.Find(f, "dgvBatch")).Columns["InPrice"].Visible;
            }, out msgs);
            Assert.Equal(new[] { "报损数量不能超过库存 6" }, msgs.ToArray());
            Assert.Equal(6, Stock());
            Assert.False(inPriceShown);
        }

        [Fact]
        public void HerbalScrapTakesStockOffItsBatch()
        {
            AddHerbStock();
            Dialogs.Run(new Windows.BaseCommon.ScrapsMdcChsFrm(new MdcRoomPermission(true)), f =>
            {
                // The herb is found by its ID, and scrapping 120 leaves 500 − 120 = 380.
                Dialogs.Set(f, "txtCode", "00000001");
                Dialogs.Click(f, "btnFind");
                ((NumericUpDown)Dialogs.Find(f, "nudCount")).Value = 120;
                Dialogs.Click(f, "btnScraps");
            }, out msgs);
            Assert.Equal(380, HerbStock());
        }

        [Fact]
        public void FindSaleListsTodaysLinesWithTheirSum()
        {
            AddStock();
            Sell();
            // The same grid control is reused by the second search, so the captured reference
            // shows the new result.
            DataGridView grid = null;
            string sum = "";
            Dialogs.Run(new FindSellFrm(true, new MdcRoomPermission(true)), f =>
            {
                Dialogs.Set(f, "txtName", "阿司");
                Dialogs.Click(f, "btnFind");
                grid = (DataGridView)Dialogs.Find(f, "dgvSell");
                // The search matches the name prefix of B1 and lists one row, sale X1.
                Assert.Equal(1, grid.Rows.Count);
                Assert.Equal("X1", grid.Rows[0].Cells["ConsumptionID"].Value);
                sum = Dialogs.Find(f, "lblSum").Text;
                // A herb name with no sale today empties the grid.
                Dialogs.Set(f, "txtName", "甘草");
                Dialogs.Click(f, "btnFind");
                Assert.Equal(0, grid.Rows.Count);
            }, out msgs);
            Assert.Empty(msgs);
            // The sum label shows 3.00, the charge of the single sale.
            Assert.Equal("合计：3.00", sum);
        }

        [Fact]
        public void PrescriptionIsRegisteredForTheSaleAndRewrittenWhenOpenedAgain()
        {
            // The dialog is given the sale lines as a grid with Name and SellCount columns.
            DataGridView sale = new DataGridView();
            // Without this the grid keeps an empty new-row line, and the dialog would see two rows
            // instead of one.
            sale.AllowUserToAddRows = false;
            sale.Columns.Add("Name", "Name");
            sale.Columns.Add("SellCount", "SellCount");
            sale.Rows.Add("阿司匹林", 3);
            string shownName = "";
            // The first opening registers the prescription for sale X1.
            Assert.Equal(DialogResult.OK, Dialogs.Run(new Windows.BaseCommon.RegisterPrescribeFrm("X1", "0", sale), f =>
            {
                Assert.Equal("阿司匹林", ((DataGridView)Dialogs.Find(f, "dgvMdc")).Rows[0].Cells["Name"].Value);
                Dialogs.Set(f, "txtName", "王五"); Dialogs.Set(f, "txtDoctor", "赵医生");
                ((RadioButton)Dialogs.Find(f, "rdbWoman")).Checked = true;
                Dialogs.Click(f, "btnOK");
            }, out msgs));
            // The second opening for the same sale shows the saved patient name, and OK with an
            // illness added writes the record again.
            Dialogs.Run(new Windows.BaseCommon.RegisterPrescribeFrm("X1", "0", sale), f =>
            {
                shownName = Dialogs.Find(f, "txtName").Text;
                Dialogs.Set(f, "txtIllness", "感冒");
                Dialogs.Click(f, "btnOK");
            }, out msgs);
            Assert.Equal("王五", shownName);
            DataTable dt = new RegisterPrescribeBLL().GetRegisterPrescribe("X1");
            // One row means the record was rewritten, not duplicated. Sex is true because the
            // woman button was chosen at the first opening.
            Assert.Equal(1, dt.Rows.Count);
            Assert.True(Convert.ToBoolean(dt.Rows[0]["Sex"]));
            Assert.Equal("赵医生", dt.Rows[0]["Doctor"]);
            Assert.Equal("感冒", dt.Rows[0]["Illness"]);
        }

        [Fact]
        public void DiscountChosenForAllWesternOrAllFeeRows()
        {
            // Built with false and 0, this dialog starts with a discount of 100.
            Windows.BaseCommon.SellDiscountFrm discount = new Windows.BaseCommon.SellDiscountFrm(false, 0);
            Assert.Equal(DialogResult.OK, Dialogs.Run(discount, f =>
            {
                Assert.Equal(100m, ((NumericUpDown)Dialogs.Find(f, "nudDiscount")).Value);
                ((NumericUpDown)Dialogs.Find(f, "nudDiscount")).Value = 90;
                ((RadioButton)Dialogs.Find(f, "rdbAllMdc")).Checked = true;
                Dialogs.Click(f, "btnOK");
            }, out msgs));
            // The properties are read after Run has disposed the form: rdbAllMdc gives type 1,
            // with value 90 and IsMdc true.
            Assert.Equal(new object[] { 1, 90, true }, new object[] { discount.DiscountType, discount.DiscountValue, discount.IsMdc });

            // 95 is handed in, and rdbAll returns type 2 with that value unchanged.
            Windows.BaseCommon.SellPMDiscountFrm pm = new Windows.BaseCommon.SellPMDiscountFrm(95);
            Dialogs.Run(pm, f =>
            {
                ((RadioButton)Dialogs.Find(f, "rdbAll")).Checked = true;
                Dialogs.Click(f, "btnOK");
            }, out msgs);
            Assert.Equal(new object[] { 2, 95 }, new object[] { pm.DiscountType, pm.DiscountValue });
        }

        [Fact]
        public void HandoverShowsTheTakingsPerPayWayAndTheirTotal()
        {
            Dictionary<string, decimal> pay = new Dictionary<string, decimal>();
            pay.Add("现金", 100.5m);
            pay.Add("诊疗卡", 20m);
            string sum = "";
            int rows = 0;
            Assert.Equal(DialogResult.OK, Dialogs.Run(new ChangeWorkFrm(pay), f =>
            {
                sum = Dialogs.Find(f, "lblSum").Text;
                rows = ((DataGridView)Dialogs.Find(f, "dgvPay")).Rows.Count;
                Dialogs.Click(f, "btnOK");
            }, out msgs));
            // 100.50 + 20 = 120.50, shown with two decimals. The grid has one row per pay way.
            Assert.Equal("合计：120.50", sum);
            Assert.Equal(2, rows);
        }

        [Fact]
        public void NextOperatorLogsInOnlyWithTheRightPassword()
        {
            UserInfo user = new UserInfo();
            // A second user whose password, p2, differs from the admin's.
            user.ID = 2; user.Name = "li"; user.Password = "p2"; user.RoleID = 0; user.IsEffective = true;
            new UserBLL().Insert(user);
            Func<string, DialogResult> login = pwd =>
            {
                LogoutFrm frm = new LogoutFrm();
                frm.Text = "接班登陆";
                return Dialogs.Run(frm, f =>
                {
                    ComboBox users = (ComboBox)Dialogs.Find(f, "cboUser");
                    // Selects the user by exact name. FindStringExact returns −1 when no entry
                    // matches, which would leave nothing selected.
                    users.SelectedIndex = users.FindStringExact("li");
                    Dialogs.Set(f, "txtPassword", pwd);
                    Dialogs.Click(f, "btnOK");
                }, out msgs);
            };
            // The admin's password is refused for user li, so the dialog returns Cancel and the
            // current user stays admin.
            Assert.Equal(DialogResult.Cancel, login("admin"));
            Assert.Equal("admin", UserLogin.UserName);
            // The right password makes user 2 the current user in UserLogin.
            Assert.Equal(DialogResult.OK, login("p2"));
            Assert.Equal(2, UserLogin.UserID);
            Assert.Equal("li", UserLogin.UserName);
        }

        [Fact]
        public void PasswordIsChangedOnlyWithTheRightOldOneAndAMatchingConfirmation()
        {
            // The new password is always n1; only the old password and the confirmation change
            // between calls.
            Func<string, string, DialogResult> change = (oldPwd, confirm) => Dialogs.Run(new EditPasswordFrm(UserLogin.UserID), f =>
            {
                Dialogs.Set(f, "txtOldPassword", oldPwd);
                Dialogs.Set(f, "txtNewPassword", "n1");
                Dialogs.Set(f, "txtConfirmPassword", confirm);
                Dialogs.Click(f, "btnOK");
            }, out msgs);
            // A wrong old password is refused before the confirmation is checked.
            Assert.Equal(DialogResult.Cancel, change("bad", "n1"));
            Assert.Equal(new[] { "原密码错误" }, msgs.ToArray());
            Assert.Equal(DialogResult.Cancel, change("admin", "n2"));
            Assert.Equal(new[] { "两次输入的新密码不一致" }, msgs.ToArray());
            // Neither refusal changed the stored password.
            Assert.Equal("admin", new UserBLL().GetPassword(1));
            Assert.Equal(DialogResult.OK, change("admin", "n1"));
            Assert.Equal("n1", new UserBLL().GetPassword(1));
        }
    }

    /// <summary>
    /// Shows a dialog modally as its caller does, runs the test's actions once it is shown, and closes
    /// the message boxes that come up (their texts are collected).
    /// </summary>
    static class Dialogs
    {
        /// <summary>
        /// Shows frm modally and returns its DialogResult. The messages list gets the text of every
        /// message box found while the dialog was open, in the order the timer found them.
        /// </summary>
        public static DialogResult Run(Form frm, Action<Form> act, out List<string> messages)
        {
            List<string> texts = new List<string>();
            // A WinForms timer ticks on the UI thread inside any message loop, including the
            // nested one a message box runs. When a click in act raises a box, act waits only
            // until a tick closes it, then carries on.
            Timer timer = new Timer();
            timer.Interval = 30;
            timer.Tick += delegate
            {
                // Works on a copy, because closing a form removes it from OpenForms while the loop
                // is still running.
                foreach (Form f in ToArray(Application.OpenForms))
                {
                    // The dialog under test is skipped. Other forms count as message boxes only
                    // when their type name contains "MessageBox".
                    if (f != frm && f.GetType().Name.Contains("MessageBox"))
                    {
                        // If the box type has a private instance field named msgbox_text, its
                        // value is the message. Otherwise the form's caption is taken.
                        object t = f.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                        texts.Add(t == null ? f.Text : (string)((System.Reflection.FieldInfo)t).GetValue(f));
                        f.Close();
                    }
                }
            };
            // Actions run from Shown, once the controls exist and the modal loop is running. The
            // timer starts first so it also catches boxes raised by act.
            frm.Shown += delegate
            {
                timer.Start();
                act(frm);
                // A refusal leaves the dialog open, so Close ends the modal loop. A modal form
                // closed this way returns Cancel, which is the result the tests expect for
                // refusals.
                if (frm.DialogResult == DialogResult.None)
                {
                    frm.Close();
                }
            };
            DialogResult result = frm.ShowDialog();
            // The timer is stopped and disposed so it cannot tick into the next dialog. The form
            // is disposed here because ShowDialog does not dispose it.
            timer.Stop();
            timer.Dispose();
            frm.Dispose();
            messages = texts;
            return result;
        }

        static Form[] ToArray(FormCollection forms)
        {
            Form[] list = new Form[forms.Count];
            for (int i = 0; i < list.Length; i++)
            {
                list[i] = forms[i];
            }
            return list;
        }

        /// <summary>
        /// Searches child controls at any depth. Indexing [0] throws when no control has the name,
        /// so a misspelled name fails the test.
        /// </summary>
        public static Control Find(Form f, string name)
        {
            return f.Controls.Find(name, true)[0];
        }

        public static void Set(Form f, string name, string text)
        {
            Find(f, name).Text = text;
        }

        /// <summary>
        /// PerformClick raises the button's Click event, as a user click would.
        /// </summary>
        public static void Click(Form f, string name)
        {
            ((Button)Find(f, name)).PerformClick();
        }
    }
}
