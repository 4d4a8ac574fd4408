/*
 * Drives the POS sales window the way a cashier would, then checks the result in the database and
 * in the window's controls. The constructor does the setup: a fresh database with two medicines,
 * two herbs and one fee, a running UI timer, and the sales window opened from the main menu. Each
 * test reaches the window's private controls by field name through reflection and raises their
 * protected key, mouse and validation handlers. Modal dialogs are handled by the timer: a test
 * queues answers with Answer before the action that opens them, and each dialog seen is recorded
 * in shown. Dispose closes the windows and resets several static settings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using CalmeVik.BRIMETEC.BLL;
using CalmeVik.BRIMETEC.Facade;
using CalmeVik.BRIMETEC.Model;
using CalmeVik.BRIMETEC.Windows.POS;
using Xunit;

namespace CalmeVik.BRIMETEC.Tests
{
    /// <summary>
    /// The POS window opened from the main window's menu and driven through its keys, handlers and menus;
    /// what it wrote is read back through the BLL. The dialogs it opens are answered from a timer (Answer).
    /// </summary>
    public class SellMedicineTests : IDisposable
    {
        /// <summary>
        /// Reaches both public and private instance members, so the window's designer fields and
        /// the protected Control handlers can be found.
        /// </summary>
        private const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
        private readonly MainFrm main;
        private readonly SellMedicine frm;
        /// <summary>
        /// Queued dialog answers, matched in queue order. The key is a dialog type name, or null to
        /// match any dialog, and each entry is used once.
        /// </summary>
        private readonly List<KeyValuePair<string, Action<Form>>> answers = new List<KeyValuePair<string, Action<Form>>>();
        /// <summary>
        /// One entry per dialog seen, written as type name, caption and message text. Tests use it
        /// to assert that a message appeared, or that none with a given phrase did.
        /// </summary>
        private readonly List<string> shown = new List<string>();
        /// <summary>
        /// A dialog stays open until its modal loop notices the new DialogResult. Without this
        /// list, the next tick would record and answer the same dialog again.
        /// </summary>
        private readonly List<Form> answered = new List<Form>();
        /// <summary>
        /// A Windows Forms timer ticks on the UI thread, including inside a modal dialog's message
        /// loop. This lets it answer dialogs while a PerformClick call is still blocked in
        /// ShowDialog.
        /// </summary>
        private readonly Timer timer = new Timer();
        /// <summary>
        /// Set while tearing down, so that unanswered dialogs, such as close confirmations, get OK
        /// instead of Cancel.
        /// </summary>
        private bool closing;

        /// <summary>
        /// Each test gets a new instance and a new database file. Stock and payment counts
        /// therefore start from the seeded values: 20 and 10 of the two medicines, 100 and 50 of
        /// the two herbs.
        /// </summary>
        public SellMedicineTests()
        {
            TestDb.Create();
            // Logged in as user 1 with role 0; the price-editing test switches to role 1 to show
            // the difference.
            UserLogin.UserID = 1;
            UserLogin.UserName = "admin";
            UserLogin.RoleID = 0;
            UserLogin.RoleName = "系统管理员";
            SysDispositionFCD.Load();
            AddMedicine("6900001", "阿莫西林", "AMXL", 12.5F, 20);
            AddMedicine("6900002", "布洛芬", "BLF", 8F, 10);
            AddHerb("Z0000001", "甘草", "GC", 0.5F, 100);
            AddHerb("Z0000002", "当归", "DG", 1F, 50);
            OutPatientsFees fees = new OutPatientsFees();
            fees.Code = "001"; fees.Name = "挂号费"; fees.ChsCode = "GHF"; fees.Price = 5; fees.Unit = "次";
            fees.SubjectStudioCode = ""; fees.TypeCode = ""; fees.IsMemberDiscount = false;
            new OutPatientsFeesBLL().Insert(fees);
            // The held-sale list is static and outlives the window, so without this a sale held by
            // an earlier test would still be waiting here.
            DelayedPayFrm.DelayPayList.Clear();
            timer.Interval = 50;
            // The timer starts before the main window exists, so any dialog shown while the
            // windows open is answered too.
            timer.Tick += delegate { AnswerDialogs(); };
            timer.Start();
            main = new MainFrm(new StartPermission(true));
            main.Show();
            ToolStripMenuItem modules = (ToolStripMenuItem)main.MainMenuStrip.Items["mnuModule"];
            modules.DropDownItems["mnuSellMedicine"].PerformClick();
            // The menu click creates the sales window owned by the main window; PerformClick
            // returns nothing, so the window is looked up among the owned forms.
            frm = (SellMedicine)Array.Find(main.OwnedForms, f => f is SellMedicine);
            // The window has loaded the settings from the configuration file; these are the ones the tests use.
            POSConfig.HasPatientsName = false;
            POSConfig.CashBoxEnable = true;
            POSConfig.PayedPrint = false;
            // The day totals are filled in by a background job after Shown. Waiting here keeps
            // that update from landing in the middle of a test.
            WaitPaySum(frm);
        }

        /// <summary>
        /// The windows are closed before the timer stops, so dialogs raised while closing are still
        /// answered.
        /// </summary>
        public void Dispose()
        {
            // Leftover answers are dropped first; otherwise a queued OK or custom action meant for
            // the test could fire on a close dialog.
            answers.Clear();
            // From here on, AnswerDialogs gives OK to every dialog it finds.
            closing = true;
            frm.Close();
            frm.Dispose();
            main.Dispose();
            timer.Stop();
            // These settings are static and would otherwise carry into the next test's instance.
            SysDispositionFCD.IsPayDiscount = true;
            POSConfig.HasPatientsName = true;
            POSConfig.CashBoxEnable = true;
            POSConfig.CashBoxPort = "LPT1";
            POSConfig.TicketStyle = "";
            UserLogin.RoleID = 0;
        }

        [Fact]
        public void SellsWesternByBarcodeAndPinyinAndPaysCash()
        {
            // The consumption number is read before the sale, because paying gives the window a
            // new one for the next sale.
            string consumptionID = Text("lblConsumptionID");
            Scan("6900001");
            Set("txtMdcChsCode", "AMXL");
            // The pinyin code lists matching medicines in the combo box. Choosing the first one
            // and pressing Enter adds 6900001 a second time, so its row counts 2.
            Key("txtMdcChsCode", Keys.Enter);
            Get<ComboBox>("cboChsCode").SelectedIndex = 0;
            Key("cboChsCode", Keys.Enter);
            Scan("6900002");
            Assert.Equal("2", Grid("dgvSellList").Rows[0].Cells["SellCount"].Value.ToString());
            // 2 × 12.50 + 1 × 8.00 = 33.00.
            Assert.Equal("33.00", Text("nebSum"));

            POSConfig.CashBoxEnable = false;
            // The port is a temp file so the bytes sent at payment can be read back; the test
            // expects five of them even with CashBoxEnable off.
            POSConfig.CashBoxPort = Path.GetTempFileName();
            // The OK is for the dialog mnuPay opens. It must be queued first, because PerformClick
            // does not return until that dialog closes.
            Answer(null, Click(DialogResult.OK));
            Menu("mnuPay");

            Assert.Equal(5, File.ReadAllBytes(POSConfig.CashBoxPort).Length);
            File.Delete(POSConfig.CashBoxPort);
            // Stock drops by the counts sold: 20 − 2 = 18 and 10 − 1 = 9.
            Assert.Equal(18, Stock("6900001"));
            Assert.Equal(9, Stock("6900002"));
            // Retail rows are looked up by the consumption number read before paying.
            DataTable retail = new RetailBLL().GetRetailList(consumptionID);
            Assert.Equal(2, retail.Rows.Count);
            Assert.Equal(2, Convert.ToInt32(retail.Select("BarCode = '6900001'")[0]["Count"]));
            DataTable pay = new ConsumptionPayBLL().GetPayMdc(DateTime.Now.Date, "admin");
            Assert.Equal("现金", pay.Rows[0]["PayWayName"].ToString());
            Assert.Equal(33.0, Convert.ToDouble(pay.Rows[0]["PaySum"]), 2);
            // Paying empties the list and moves the window to a new consumption number.
            Assert.NotEqual(consumptionID, Text("lblConsumptionID"));
            Assert.Equal(0, Grid("dgvSellList").RowCount);

            // A second sale in the same window, after the boxes were cleared.
            POSConfig.CashBoxPort = Path.GetTempFileName();
            Scan("6900001");
            Answer(null, Click(DialogResult.OK));
            Menu("mnuPay");
            File.Delete(POSConfig.CashBoxPort);
            // 18 − 1 = 17: the second sale deducts from the same batch as the first.
            Assert.Equal(17, Stock("6900001"));
            // No recorded dialog mentions 异常 during either sale.
            Assert.DoesNotContain(shown, s => s.Contains("异常"));
        }

        [Fact]
        public void CountsUpTheScannedItemAfterAnotherRowWasClicked()
        {
            Scan("6900001");
            Scan("6900002");
            DataGridView grid = Grid("dgvSellList");
            // A point three pixels inside the Name cell of the first row, in the grid's client
            // coordinates.
            System.Drawing.Rectangle cell = grid.GetCellDisplayRectangle(grid.Columns["Name"].Index, 0, false);
            MouseEventArgs click = new MouseEventArgs(MouseButtons.Left, 1, cell.X + 3, cell.Y + 3, 0);
            // The protected mouse handlers are raised directly, as a real click would raise them,
            // which selects the first row.
            typeof(Control).GetMethod("OnMouseDown", Any).Invoke(grid, new object[] { click });
            typeof(Control).GetMethod("OnMouseUp", Any).Invoke(grid, new object[] { click });
            // Scanning 6900002 again must raise the count of its own row, the second, and not of
            // the selected first row. The result is 1 and 2.
            Scan("6900002");
            Assert.Equal("1", grid.Rows[0].Cells["SellCount"].Value.ToString());
            Assert.Equal("2", grid.Rows[1].Cells["SellCount"].Value.ToString());
            Assert.DoesNotContain(shown, s => s.Contains("异常"));
        }

        [Fact]
        public void SellsHerbsWithDosesAndOutpatientFees()
        {
            // Herbs are sold on their own tab, with their own consumption number label.
            Get<TabControl>("tabSellMdc").SelectedTab = Get<TabPage>("tabMdcChsPage");
            string consumptionID = Text("lblChsConsumptionID");
            Set("txtChsID", "Z0000001");
            Key("txtChsID", Keys.Enter);
            Set("txtChsID", "Z0000002");
            Key("txtChsID", Keys.Enter);
            // The asserts below imply 10 units of each herb per dose. So the total is 3 × (10 ×
            // 0.50 + 10 × 1.00) = 45.00, and selling 30 of each leaves stock of 70 and 20.
            Get<NumericUpDown>("nudAmount").Value = 3;
            Key("nudAmount", Keys.Enter);
            Assert.Equal("45.00", Text("nebChsAllSum"));

            // GHF finds the 5.00 fee seeded in the constructor; adding it brings the sale total to
            // 45 + 5 = 50.00.
            Set("txtMPChsCode", "GHF");
            Key("txtMPChsCode", Keys.Enter);
            Get<ComboBox>("cboMPChsCode").SelectedIndex = 0;
            Key("cboMPChsCode", Keys.Enter);
            Assert.Equal("50.00", Text("nebSum"));

            Answer(null, Click(DialogResult.OK));
            Menu("mnuPay");

            Assert.Equal(70, HerbStock("Z0000001"));
            Assert.Equal(20, HerbStock("Z0000002"));
            DataTable retailChs = new RetailChsBLL().GetRetailChsList(consumptionID);
            Assert.Equal(2, retailChs.Rows.Count);
            Assert.Equal(30, Convert.ToInt32(retailChs.Select("ChsMdcID = 'Z0000001'")[0]["Count"]));
            // The fee pay sum reads 50.00, the herbs and the fee together.
            DataTable paySum = new ItemFeesBLL().GetItemFeesPaySum("");
            Assert.Equal(50.0, Convert.ToDouble(paySum.Rows[0]["PaySum"]), 2);
        }

        [Fact]
        public void PaysByMemberCardWithItsDiscountAndPoints()
        {
            // A card whose balance does not cover the sale is refused, and nothing is written.
            AddCard("M002", "110101199001010000", 5);
            Set("txtIdentityCard", "110101199001010000");
            Key("txtIdentityCard", Keys.Enter);
            Scan("6900001");
            // Nothing is queued for the member-pay menu, so any dialog it opens is cancelled.
            Menu("mnuMemberPay");
            // Two OKs, one for each dialog the next payment opens in turn.
            Answer(null, Click(DialogResult.OK));
            Answer(null, Click(DialogResult.OK));
            Menu("mnuPay");
            // The 12.50 sale is above the card's balance of 5. The refusal message appears, and no
            // payment row exists.
            Assert.Contains(shown, s => s.Contains("余额不足"));
            Assert.Equal(0, new ConsumptionPayBLL().GetPayMdc(DateTime.Now.Date, "admin").Rows.Count);

            // The second card has a balance of 100 and a discount of 90. Entering its identity
            // number reprices the sale to 12.50 × 0.90 = 11.25.
            AddCard("M001", "110101199001011234", 100);
            Set("txtIdentityCard", "110101199001011234");
            Key("txtIdentityCard", Keys.Enter);
            Assert.Equal("11.25", Text("nebSum"));
            Answer(null, Click(DialogResult.OK));
            Menu("mnuPay");

            // The balance falls by the discounted sum, 100 − 11.25 = 88.75, and points rise from
            // the card's 5 to 6.
            DataRow after = new MemberCardBLL().GetMemberCardByIdentity("110101199001011234").Rows[0];
            Assert.Equal(88.75, Convert.ToDouble(after["Cash"]), 2);
            Assert.Equal(6.0, Convert.ToDouble(after["Fraction"]), 2);
            Assert.Equal("诊疗卡", new ConsumptionPayBLL().GetPayMdc(DateTime.Now.Date, "admin").Rows[0]["PayWayName"].ToString());
        }

        [Fact]
        public void HoldsAndRetrievesASale()
        {
            Scan("6900001");
            Set("txtPatientName", "李四");
            // The first click on the hold menu (named as in the window) parks the sale and empties
            // the list.
            Menu("mnuDekayPay");
            Assert.Equal(0, Grid("dgvSellList").RowCount);
            Assert.Single(DelayedPayFrm.DelayPayList);

            // A second click brings the held sale back, with its patient name, count and total,
            // and selects the western tab.
            Menu("mnuDekayPay");
            Assert.Empty(DelayedPayFrm.DelayPayList);
            Assert.Equal("李四", Text("txtPatientName"));
            Assert.Equal("1", Grid("dgvSellList").Rows[0].Cells["SellCount"].Value.ToString());
            Assert.Equal("12.50", Text("nebSum"));
            Assert.Same(Get<TabPage>("tabMdcPage"), Get<TabControl>("tabSellMdc").SelectedTab);
        }

        [Fact]
        public void EditsThePriceAndDiscountsOnlyWherePermitted()
        {
            Scan("6900001");
            // Home reaches the window through ProcessCmdKey; for role 0 it enables the price box.
            CmdKey(Keys.Home);
            Assert.True(Get<Control>("nebPrice").Enabled);
            // With one unit at price 10, the sum becomes 10.00.
            Set("nebPrice", "10");
            Key("nebPrice", Keys.Enter);
            Assert.Equal("10.00", Text("nebSum"));

            // Discounts are given at payment (IsPayDiscount): no line discount then.
            Menu("mnuDiscount");
            // shown stays empty: the menu opened no dialog at all.
            Assert.Empty(shown);
            // With payment discounts off, the discount dialog opens, and 80 takes 10.00 to 8.00.
            SysDispositionFCD.IsPayDiscount = false;
            Answer("SellDiscountFrm", delegate(Form discount)
            {
                ((NumericUpDown)discount.Controls.Find("nudDiscount", true)[0]).Value = 80;
                ((Button)discount.Controls.Find("btnOK", true)[0]).PerformClick();
            });
            Menu("mnuDiscount");
            Assert.Equal("8.00", Text("nebSum"));

            // With payment discounts back on, the discount is entered in the cash dialog: 50 of
            // 8.00 records a payment of 4.00.
            SysDispositionFCD.IsPayDiscount = true;
            Answer("PayCash", delegate(Form pay)
            {
                pay.Controls["txtDiscount"].Text = "50";
                ((Button)pay.Controls["btnOK"]).PerformClick();
            });
            Menu("mnuPay");
            Assert.Equal(4.0, Convert.ToDouble(new ConsumptionPayBLL().GetPayMdc(DateTime.Now.Date, "admin").Rows[0]["PaySum"]), 2);

            // A role 1 user with one permission row; a new window for this user must keep the
            // price box disabled after Home.
            UserLogin.RoleID = 1;
            SQLHelperRow("insert into RolePermission(RoleID,Code) values(1,'X1401')");
            using (SellMedicine clerk = new SellMedicine())
            {
                clerk.Show();
                WaitPaySum(clerk);
                // The same call as CmdKey, aimed at the clerk's window instead of frm.
                typeof(SellMedicine).GetMethod("ProcessCmdKey", Any).Invoke(clerk, new object[] { new Message(), Keys.Home });
                Assert.False(((Control)typeof(SellMedicine).GetField("nebPrice", Any).GetValue(clerk)).Enabled);
            }
        }

        [Fact]
        public void HandsTheShiftOverToTheNextOperator()
        {
            UserInfo next = new UserInfo();
            // A second operator to hand over to; its password is the one the logout dialog types
            // in.
            next.ID = 2; next.Name = "李四"; next.Password = "1"; next.RoleID = 0; next.IsEffective = true;
            new UserBLL().Insert(next);
            Scan("6900001");
            Answer(null, Click(DialogResult.OK));
            Menu("mnuPay");

            // The operator opens the window again later and hands over: the totals come from the database.
            ((ToolStripMenuItem)main.MainMenuStrip.Items["mnuModule"]).DropDownItems["mnuSellMedicine"].PerformClick();
            // The first window is still owned by the main window and the new one is added after
            // it, hence FindLast.
            SellMedicine later = (SellMedicine)Array.FindLast(main.OwnedForms, f => f is SellMedicine);
            Label sum = WaitPaySum(later);
            string handover = null;
            // Answers are matched in queue order. The OK takes the first dialog of any type, then
            // the handover and login dialogs are answered by type.
            Answer(null, Click(DialogResult.OK));
            Answer("ChangeWorkFrm", delegate(Form work)
            {
                DataGridView pay = (DataGridView)work.Controls.Find("dgvPay", true)[0];
                // The first pay row of the handover, as pay way and sum; only the 12.50 cash sale
                // has been paid.
                handover = pay.Rows[0].Cells[0].Value + "=" + pay.Rows[0].Cells[1].Value;
                ((Button)work.Controls.Find("btnOK", true)[0]).PerformClick();
            });
            Answer("LogoutFrm", delegate(Form login)
            {
                ComboBox user = (ComboBox)login.Controls.Find("cboUser", true)[0];
                user.SelectedIndex = user.FindStringExact("李四");
                login.Controls.Find("txtPassword", true)[0].Text = "1";
                ((Button)login.Controls.Find("btnOK", true)[0]).PerformClick();
            });
            ((ToolStripMenuItem)typeof(SellMedicine).GetField("tmnuUserLogout", Any).GetValue(later)).PerformClick();

            Assert.Equal("现金=12.50", handover);
            Assert.Equal("李四", UserLogin.UserName);
            Assert.Contains("李四", ((StatusStrip)main.Controls["ssMain"]).Items["tslUser"].Text);
            DateTime end = DateTime.Now.AddSeconds(10);
            // After the switch, the totals are reloaded in the background for the new operator;
            // the loop waits until cash reads 0.
            while (!sum.Text.Contains("[现金]:0元") && DateTime.Now < end)
            {
                Application.DoEvents();
            }
            Assert.Contains("[现金]:0元", sum.Text);
            Assert.DoesNotContain(shown, s => s.Contains("异常"));
            // The extra window is closed with closing set, so any dialog it raises while closing
            // is accepted.
            closing = true;
            later.Close();
        }

        [Fact]
        public void PrintsTheReceiptAndOpensTheCashBox()
        {
            // The template ships beside the program; the window looks for it under its start folder.
            string template = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TemplateReport", "Ticket.frx");
            // The trailing slash makes the folder URI a directory, so MakeRelativeUri gives a path
            // relative to its contents and not to its parent.
            Uri folder = new Uri(Path.Combine(Application.StartupPath, "TemplateReport") + "/");
            // The relative URI escapes characters such as spaces, so it is unescaped back into a
            // plain path.
            POSConfig.TicketStyle = Uri.UnescapeDataString(folder.MakeRelativeUri(new Uri(template)).ToString());
            // The test expects printing to write a text file beside the template, named after it
            // with .txt added. It is deleted first so that an old file cannot pass the asserts.
            string ticket = template + ".txt";
            File.Delete(ticket);
            Scan("6900001");
            Set("nebSellCount", "3");
            // Validating applies the typed count to the row: 3 × 12.50 = 37.50.
            Validate("nebSellCount");
            Set("txtPatientName", "王五");
            // The Print Screen key, sent through ProcessCmdKey, prints the receipt.
            CmdKey(Keys.Snapshot);
            string text = File.ReadAllText(ticket);
            Assert.Contains("[FeesTicket]", text);
            Assert.Contains("PatientName = 王五", text);
            Assert.Contains("Name = 阿莫西林", text);
            // The line prints the count sold, not the count in stock (20).
            Assert.Contains("Count = 3", text);
            Assert.Contains("TotalSum = 37.50", text);

            string port = Path.GetTempFileName();
            POSConfig.CashBoxPort = port;
            // With cash box type 0, opening the box writes exactly these five bytes to the port
            // file.
            POSConfig.CashBoxType = 0;
            Menu("mnuOpenCashBoxToolStripMenuItem");
            Assert.Equal(new byte[] { 0x1B, 0x70, 0, 0x19, 0xFA }, File.ReadAllBytes(port));
            File.Delete(port);
        }

        [Fact]
        public void ShowsTheDayTotalsOfThePayWays()
        {
            Scan("6900001");
            Answer(null, Click(DialogResult.OK));
            Menu("mnuPay");
            // The label updated after paying shows the sum with two decimals.
            Assert.Contains("[现金]:12.50元", Text("lblPayChsSum"));
            using (SellMedicine next = new SellMedicine())
            {
                next.Show();
                Label sum = WaitPaySum(next);
                // A fresh window computes the totals from the database and shows 12.5 without
                // padding. A pay way with no sales shows 0.
                Assert.Contains("[现金]:12.5元", sum.Text);
                Assert.Contains("[诊疗卡]:0元", sum.Text);
            }
        }

        [Fact]
        public void RefusesAnUnknownBarcodeAndOnlyWarnsAboveStock()
        {
            // Queued before the scan, because the not-found message is modal and Scan returns only
            // after it closes.
            Answer(null, Click(DialogResult.OK));
            Scan("0000000");
            Assert.Contains(shown, s => s.Contains("未找到该条形码的药品"));
            Assert.Equal(0, Grid("dgvSellList").RowCount);

            Scan("6900001");
            // 25 is above the 20 in stock. Validating warns but keeps the count; nothing is paid,
            // so stock stays at 20.
            Set("nebSellCount", "25");
            Answer(null, Click(DialogResult.OK));
            Validate("nebSellCount");
            Assert.Contains(shown, s => s.Contains("库存数量不足"));
            Assert.Equal("25", Grid("dgvSellList").Rows[0].Cells["SellCount"].Value.ToString());
            Assert.Equal(20, Stock("6900001"));
            Assert.Equal(0, new ConsumptionPayBLL().GetPayMdc(DateTime.Now.Date, "admin").Rows.Count);
        }

        // ---------- the window
        private T Get<T>(string name)
        {
            // Reads fields from frm only. A wrong name gives a null FieldInfo, and the GetValue
            // call then throws.
            FieldInfo field = typeof(SellMedicine).GetField(name, Any);
            return (T)field.GetValue(frm);
        }

        private string Text(string name)
        {
            return Get<Control>(name).Text;
        }

        private void Set(string name, string text)
        {
            Get<Control>(name).Text = text;
        }

        private DataGridView Grid(string name)
        {
            return Get<DataGridView>(name);
        }

        /// <summary>
        /// A key pressed in a control: its KeyDown handlers run as the designer wired them.
        /// </summary>
        private void Key(string name, Keys key)
        {
            Control control = Get<Control>(name);
            typeof(Control).GetMethod("OnKeyDown", Any).Invoke(control, new object[] { new KeyEventArgs(key) });
            // DoEvents runs whatever the handler posted, such as a BeginInvoke, before the test
            // asserts.
            Application.DoEvents();
        }

        private void Validate(string name)
        {
            // Raises Validating directly, without moving focus; the Cancel a handler sets is not
            // looked at.
            typeof(Control).GetMethod("OnValidating", Any).Invoke(Get<Control>(name), new object[] { new CancelEventArgs() });
            Application.DoEvents();
        }

        private void CmdKey(Keys key)
        {
            // ProcessCmdKey takes the message by reference; reflection passes an empty one through
            // the argument array.
            Message msg = new Message();
            typeof(SellMedicine).GetMethod("ProcessCmdKey", Any).Invoke(frm, new object[] { msg, key });
            Application.DoEvents();
        }

        private static void SQLHelperRow(string sql)
        {
            // Runs raw SQL against the database SQLHelper is connected to, which is the one this
            // test created.
            CalmeVik.BRIMETEC.DBUtility.SQLHelper.ExecuteNonQuery(sql);
        }

        private void Scan(string barCode)
        {
            // A scanner types the code and presses Enter; the barcode box's KeyDown handler reacts
            // to that Enter.
            Set("txtBarCode", barCode);
            Key("txtBarCode", Keys.Enter);
        }

        private void Menu(string name)
        {
            // PerformClick runs the click handlers synchronously, so any modal dialog they open
            // must already have an answer queued.
            Get<ToolStripMenuItem>(name).PerformClick();
            Application.DoEvents();
        }

        /// <summary>
        /// Shown starts the day totals on a background thread that reports back to the window: wait for it.
        /// </summary>
        private static Label WaitPaySum(SellMedicine window)
        {
            // The label is read by reflection from the given window, so this works for windows
            // other than frm.
            Label sum = (Label)typeof(SellMedicine).GetField("lblPayChsSum", Any).GetValue(window);
            DateTime end = DateTime.Now.AddSeconds(10);
            // The label contains cash text once the totals arrive. After 10 seconds the label is
            // returned anyway, and the caller's assert then fails.
            while (!sum.Text.Contains("现金") && DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            return sum;
        }

        // ---------- dialogs
        /// <summary>
        /// The next dialog of this type (any type: null) gets this answer; others are cancelled.
        /// </summary>
        private void Answer(string type, Action<Form> action)
        {
            // Appended to the queue. FindIndex takes the first match, so a null key queued earlier
            // catches a dialog meant for a later typed answer.
            answers.Add(new KeyValuePair<string, Action<Form>>(type, action));
        }

        private static Action<Form> Click(DialogResult result)
        {
            // For a modal form, setting DialogResult ends ShowDialog with that result.
            return delegate(Form form) { form.DialogResult = result; };
        }

        /// <summary>
        /// Runs on each tick. Each visible modal form other than the sales window, not yet handled,
        /// is recorded, then given the first matching answer or dismissed.
        /// </summary>
        private void AnswerDialogs()
        {
            // Loops over a copy, so forms opening or closing during the loop cannot break the
            // enumeration.
            foreach (Form form in new List<Form>(OpenForms()))
            {
                if (form == frm || !form.Visible || form.Modal == false || answered.Contains(form))
                {
                    continue;
                }
                answered.Add(form);
                // If the dialog type has a msgbox_text field, its value is recorded; otherwise the
                // text part is empty.
                FieldInfo text = form.GetType().GetField("msgbox_text", Any);
                shown.Add(form.GetType().Name + ":" + form.Text + ":" + (text == null ? "" : text.GetValue(form)));
                // Example: with the queue [null → OK, ChangeWorkFrm → action], the first dialog
                // takes the OK whatever its type, and a later ChangeWorkFrm takes the action.
                int answer = answers.FindIndex(a => a.Key == null || a.Key == form.GetType().Name);
                if (answer >= 0)
                {
                    Action<Form> act = answers[answer].Value;
                    answers.RemoveAt(answer);
                    // Posted, so that a dialog the answer opens is answered too (a timer does not tick inside its own Tick).
                    form.BeginInvoke((MethodInvoker)delegate { act(form); });
                }
                else
                {
                    // Unanswered dialogs are cancelled during a test and accepted while closing.
                    form.DialogResult = closing ? DialogResult.OK : DialogResult.Cancel;
                }
            }
        }

        private static IEnumerable<Form> OpenForms()
        {
            // Application.OpenForms is a non-generic collection; this yields it as
            // IEnumerable<Form> so it can be copied into a List.
            foreach (Form form in Application.OpenForms)
            {
                yield return form;
            }
        }

        // ---------- data
        private static void AddMedicine(string barCode, string name, string chsCode, float price, int count)
        {
            // One medicine with a single batch. The batch count is its stock, and it is bought at
            // half the sale price.
            MdcRoom room = new MdcRoom();
            room.BarCode = barCode; room.Name = name; room.ChsCode = chsCode; room.TypeCode = ""; room.UnitCode = "";
            room.LicenseTitle = ""; room.Standards = "0.25g"; room.ProductionFactoryCode = ""; room.DrugFormCode = "";
            room.IsDiscount = true; room.IsFraction = true; room.FractionBase = 10; room.Discount = 100;
            new MdcRoomBLL().Insert(room);
            MdcBatch batch = new MdcBatch();
            // OutPrice is the selling price behind the sums the tests expect, 12.50 and 8.00.
            batch.BarCode = barCode; batch.InPrice = price / 2; batch.OutPrice = price; batch.BatchNumber = "B1";
            batch.ProductionDate = DateTime.Now.Date.AddYears(-1); batch.EffectiveDate = DateTime.Now.Date.AddYears(2);
            batch.InStorageDate = DateTime.Now.Date.AddDays(-10); batch.Count = count; batch.InCount = count;
            batch.PriceCode = "000001"; batch.Location = "A1"; batch.SupplyFactoryCode = "";
            new MdcBatchBLL().Intert(batch);
        }

        private static void AddHerb(string id, string name, string chsCode, float price, int count)
        {
            // The herb counterpart of AddMedicine, keyed by ID instead of a barcode.
            MdcChsRoom room = new MdcChsRoom();
            room.ID = id; room.Name = name; room.ChsCode = chsCode; room.TypeCode = ""; room.UnitCode = ""; room.Standards = "";
            room.ProductionAreaCode = ""; room.ProductionFactoryCode = ""; room.IsDiscount = true; room.IsFraction = false;
            room.Discount = 100;
            new MdcChsRoomBLL().Insert(room);
            MdcChsBatch batch = new MdcChsBatch();
            batch.ID = id; batch.InPrice = price / 2; batch.OutPrice = price; batch.BatchNumber = "H1";
            batch.ProductionDate = DateTime.Now.Date.AddYears(-1); batch.EffectiveDate = DateTime.Now.Date.AddYears(2);
            batch.InStorageDate = DateTime.Now.Date.AddDays(-10); batch.Count = count; batch.InCount = count;
            batch.PriceCode = "000001"; batch.Location = "C1"; batch.SupplyFactoryCode = "";
            new MdcChsBatchBLL().Intert(batch);
        }

        private static void AddCard(string id, string identityCard, float cash)
        {
            MemberCard card = new MemberCard();
            // The card starts with 5 points and a discount of 90; the member test expects 11.25
            // for a 12.50 sale.
            card.Id = id; card.Name = "张三"; card.IdentityCard = identityCard; card.Cash = cash; card.Fraction = 5;
            card.Discount = 90; card.IsEffective = true; card.CardState = "0"; card.Telephone = ""; card.Mobilephone = "";
            card.Address = ""; card.Remarks = ""; card.Worker = "admin"; card.Birthday = new DateTime(1990, 1, 1);
            card.LoginDate = DateTime.Now.Date; card.StateChangeDate = DateTime.Now.Date;
            new MemberCardBLL().Insert(card);
        }

        private static int Stock(string barCode)
        {
            int count = 0;
            // Sums Count over all batches of the barcode. Each seeded medicine has one batch, so
            // this is that batch's remaining count.
            foreach (DataRow row in new MdcBatchBLL().GetMdcBatch(barCode).Rows)
            {
                count += Convert.ToInt32(row["Count"]);
            }
            return count;
        }

        private static int HerbStock(string id)
        {
            int count = 0;
            // Sums the remaining count over all batches of the herb ID.
            foreach (DataRow row in new MdcChsBatchBLL().GetMdcChsBatch(id).Rows)
            {
                count += Convert.ToInt32(row["Count"]);
            }
            return count;
        }
    }
}
