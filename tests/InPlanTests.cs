/*
 * Exercises the purchase-plan window and the supplier-registration window end to end: the tests
 * open the real forms, set their controls and invoke their private event handlers through
 * reflection. Many handlers open modal dialogs that block the calling code, so each test first
 * arms a WinForms timer with When, then calls the handler. Once the dialog is visible among the
 * open forms, the timer fills it in. The constructor rebuilds the database and seeds categories
 * and suppliers. Each test then checks the grid contents and the rows read back through the
 * facade.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CalmeVik.BRIMETEC.BLL;
using CalmeVik.BRIMETEC.DBUtility;
using CalmeVik.BRIMETEC.Facade;
using CalmeVik.BRIMETEC.Model;
using CalmeVik.BRIMETEC.Windows.BaseCommon;
using CalmeVik.BRIMETEC.Windows.InPlan;
using CalmeVik.BRIMETEC.Windows.Report;
using Xunit;

namespace CalmeVik.BRIMETEC.Tests
{
    /// <summary>
    /// Purchase plans (InterPlanFrm) and supply registration (MdcSupplyFrm), driven through the
    /// windows the way a user does; dialogs and message boxes are answered from a timer.
    /// </summary>
    public class InPlanTests
    {
        /// <summary>
        /// Facade used both to seed plans through Plan and to read back what the windows wrote.
        /// xUnit creates a new instance of the test class for every test, so each test gets its
        /// own.
        /// </summary>
        private InterPlanFCD fcd = new InterPlanFCD();

        /// <summary>
        /// Runs before every test, since xUnit constructs the class anew for each one. The login
        /// fields are static and are read by the forms under test.
        /// </summary>
        public InPlanTests()
        {
            TestDb.Create();
            UserLogin.UserID = 1;
            UserLogin.UserName = "admin";
            UserLogin.RoleID = 0;
            // X and Z rows with node types FL and GY. The GY rows are the ones the tests pick as
            // suppliers, and the FL codes are the type codes given to plans. Codes repeat across X
            // and Z, so supplier 000001 has a different name for a Chinese plan than for a Western
            // one, and the Chinese auto-plan test relies on that.
            BaseInfoBLL baseInfo = new BaseInfoBLL();
            Info(baseInfo, 'X', "FL", "000001", "抗生素");
            Info(baseInfo, 'X', "FL", "000002", "感冒药");
            Info(baseInfo, 'Z', "FL", "000001", "根茎类");
            Info(baseInfo, 'X', "GY", "000001", "甲医药");
            Info(baseInfo, 'X', "GY", "000002", "乙医药");
            Info(baseInfo, 'Z', "GY", "000001", "丙药行");
        }

        /// <summary>
        /// Inserts one base-info row; the char kind is stored as a one-letter string.
        /// </summary>
        private static void Info(BaseInfoBLL bll, char mdsType, string nodeType, string code, string name)
        {
            BaseInfo info = new BaseInfo();
            info.MdsType = mdsType.ToString();
            info.NodeType = nodeType;
            info.Code = code;
            info.Name = name;
            info.ChsCode = "";
            bll.Insert(info);
        }

        /// <summary>
        /// Seeds a Western plan line through the facade, without the edit dialog. The pinyin code
        /// is derived from the name with the shared tool, so a search by initial letter can match
        /// it.
        /// </summary>
        private void Plan(string barCode, string name, string typeCode, string supplyFactoryCode, int count)
        {
            InterPlan plan = new InterPlan();
            plan.BarCode = barCode;
            plan.Name = name;
            plan.ChsCode = CalmeVik.BRIMETEC.Common.Tool.ToChsCode(name);
            plan.TypeCode = typeCode;
            plan.SupplyFactoryCode = supplyFactoryCode;
            plan.Count = count;
            plan.InDate = DateTime.Today;
            fcd.InsertInterPlan(plan);
        }

        /// <summary>
        /// Reads any instance field by name, public or private. If the name does not exist,
        /// GetField returns null and the call fails with a NullReferenceException, so a renamed
        /// control shows up as that error.
        /// </summary>
        private static T Get<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o);
        }

        /// <summary>
        /// Only non-public instance methods are searched. Invoke runs synchronously and wraps
        /// exceptions from the handler in TargetInvocationException. When the handler shows a modal
        /// dialog, this call returns only after the dialog closes.
        /// </summary>
        private static void Call(object o, string name, params object[] args)
        {
            o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args);
        }

        /// <summary>Runs act on the next shown form that matches, from a timer (while a modal dialog runs).</summary>
        private static Timer When(Func<Form, bool> match, Action<Form> act)
        {
            // A WinForms timer ticks on the UI thread's message loop. It keeps firing inside the
            // nested loop of a modal ShowDialog, so it can drive the dialog that blocks the test.
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                // Only visible forms count, so a form that is created but not yet shown is passed
                // over until a later tick.
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && match(f));
                if (form != null)
                {
                    // Disposed before act runs, so the action fires once even if act opens another
                    // modal loop that keeps ticks coming.
                    timer.Dispose();
                    act(form);
                }
            };
            timer.Start();
            // Returned so a caller whose form may never appear can dispose it; a timer that never
            // matches keeps polling.
            return timer;
        }

        private static void When<T>(Action<T> act) where T : Form
        {
            // Matches with is, so subclasses of T also count.
            When(f => f is T, f => act((T)f));
        }

        private static void AnswerMessageBox(DialogResult answer)
        {
            // Matched by class name because that form type is not referenced here. Setting
            // DialogResult on a modal form closes it, and the pending message box call returns
            // that answer.
            When(f => f.GetType().Name == "MessageBoxForm", f => f.DialogResult = answer);
        }

        private static IEnumerable<Control> Descendants(Control parent)
        {
            // Depth-first, each control before its children, reaching controls nested at any depth
            // inside panels.
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Descendants(c)));
        }

        private static InterPlanFrm OpenPlans()
        {
            InterPlanFrm frm = new InterPlanFrm();
            // DoEvents lets the load and Shown handlers run, so the grid and tree are filled
            // before the test reads them.
            frm.Show();
            Application.DoEvents();
            return frm;
        }

        private static string[] Names(DataGridView grid)
        {
            // Sorted with the default string comparer so assertions do not depend on grid order.
            // Expected arrays are either written in that order or sorted the same way.
            return grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["Name"].Value.ToString()).OrderBy(n => n).ToArray();
        }

        private static void Pick(ComboBox box, string name, string code)
        {
            // The item is added and selected rather than looked up, so the dialog gets the wanted
            // name and code whatever its own loading put in the combo box.
            box.Items.Add(new Bind(name, code));
            box.SelectedIndex = box.Items.Count - 1;
        }

        /// <summary>
        /// Three plans: two in type 000001 with suppliers 000001 and 000002, and one in type 000002
        /// without a supplier. The tree node and the supplier combo are expected to filter
        /// together.
        /// </summary>
        [Fact]
        public void ListsThePlanByTypeAndBySupplier()
        {
            Plan("6901", "阿莫西林", "000001", "000001", 5);
            Plan("6902", "头孢", "000001", "000002", 5);
            Plan("6903", "感冒灵", "000002", "", 5);
            using (InterPlanFrm frm = OpenPlans())
            {
                DataGridView grid = Get<DataGridView>(frm, "dgveInterPlan");
                TreeView tree = Get<TreeView>(frm, "tvwMedicine");
                // Shown selects the first category.
                Assert.Equal(new[] { "头孢", "阿莫西林" }, Names(grid));
                // The root node lists all three plans regardless of category.
                tree.SelectedNode = tree.Nodes[0];
                Assert.Equal(3, grid.Rows.Count);
                ComboBox supply = Get<ComboBox>(frm, "cboSupplyFactory");
                // The name of supplier 000002, so under the root node only the line with that
                // supplier code remains.
                supply.SelectedIndex = supply.Items.Cast<Bind>().ToList().FindIndex(b => b.Name == "乙医药");
                Assert.Equal(new[] { "头孢" }, Names(grid));
                // A supplier picked before the tab changes no longer filters the list.
                TabControl tabs = Get<TabControl>(frm, "tbcMedicine");
                tabs.SelectedTab = Get<TabPage>(frm, "tabChsMdcPage");
                tabs.SelectedTab = Get<TabPage>(frm, "tabMdcPage");
                Assert.Equal(3, grid.Rows.Count);
                // The blank entry lists the plans without a supplier.
                supply.SelectedIndex = supply.Items.Count - 1;
                Assert.Equal(new[] { "感冒灵" }, Names(grid));
                // With the blank supplier still picked, the test expects no rows under the first
                // child node, because the only plan without a supplier has type 000002.
                tree.SelectedNode = tree.Nodes[0].Nodes[0];
                Assert.Equal(0, grid.Rows.Count);
            }
        }

        [Fact]
        public void RoleRightsLimitTheWindow()
        {
            // X12xx codes are the Western plan rights (1201 add, 1207 find); no Z12 code hides the Chinese tab.
            SQLHelper.ExecuteNonQuery("insert into RolePermission(RoleID,Code) values(5,'X1201')");
            SQLHelper.ExecuteNonQuery("insert into RolePermission(RoleID,Code) values(5,'X1207')");
            // Switched to role 5 before the window is created; the other tests keep role 0 from
            // the constructor.
            UserLogin.RoleID = 5;
            Plan("6901", "阿莫西林", "000001", "", 5);
            using (InterPlanFrm frm = OpenPlans())
            {
                Assert.Equal("tabMdcPage", Get<TabControl>(frm, "tbcMedicine").TabPages.Cast<TabPage>().Single().Name);
                DataGridView grid = Get<DataGridView>(frm, "dgveInterPlan");
                Assert.True(grid.Columns["Add"].Visible);
                Assert.False(grid.Columns["Delete"].Visible);
                Assert.True(Get<Button>(frm, "btnFind").Enabled);
                Assert.False(Get<Button>(frm, "btnClear").Enabled);
                Assert.False(Get<Button>(frm, "btnExcel").Enabled);
            }
        }

        /// <summary>
        /// The letter T matches both names whose pinyin starts with T but not the one starting with
        /// A. Supplier 000001 then narrows the result to the single line it supplies.
        /// </summary>
        [Fact]
        public void FindsPlansByPinyinCodeAndSupplier()
        {
            Plan("6901", "阿莫西林", "000001", "000001", 5);
            Plan("6902", "头孢", "000001", "000002", 5);
            Plan("6903", "头痛粉", "000002", "000001", 5);
            using (InterPlanFrm frm = OpenPlans())
            {
                string[] found = null;
                // Armed before the call, because btnFind_Click shows the find dialog modally and
                // returns only after dlg.Close.
                When<CalmeVik.BRIMETEC.Windows.Find.FindInPlanFrm>(dlg =>
                {
                    Get<TextBox>(dlg, "txtChsCode").Text = "T";
                    ComboBox supply = Get<ComboBox>(dlg, "cboSupplyFactory");
                    supply.SelectedIndex = supply.Items.Cast<Bind>().ToList().FindIndex(b => b.Name == "甲医药");
                    Get<Button>(dlg, "btnFind").PerformClick();
                    // Read inside the callback, while the dialog and its grid still exist.
                    found = Names(Get<DataGridView>(dlg, "dgvPlan"));
                    dlg.Close();
                });
                Call(frm, "btnFind_Click", null, EventArgs.Empty);
                Assert.Equal(new[] { "头痛粉" }, found);
            }
        }

        /// <summary>
        /// Stock is the batch count. 6901 has 4 against minimum 10 and maximum 50, so 50 − 4 = 46.
        /// 6902 has 3 against minimum 10 and maximum 0, so 10 − 3 = 7. 6903 has 5 with minimum 5.
        /// </summary>
        [Fact]
        public void AutoPlanFillsStockBelowItsMinimum()
        {
            SQLHelper.ExecuteNonQuery("insert into MdcRoom(BarCode,TypeCode,Name,ChsCode,UnitCode,MinStorage,MaxStorage,IsUnSell) values('6901','000001','阿莫西林','AMXL','',10,50,0)");
            SQLHelper.ExecuteNonQuery("insert into MdcRoom(BarCode,TypeCode,Name,ChsCode,UnitCode,MinStorage,MaxStorage,IsUnSell) values('6902','000002','维C','WC','',10,0,0)");
            SQLHelper.ExecuteNonQuery("insert into MdcRoom(BarCode,TypeCode,Name,ChsCode,UnitCode,MinStorage,MaxStorage,IsUnSell) values('6903','000002','板蓝根','BLG','',5,9,0)");
            SQLHelper.ExecuteNonQuery("insert into MdcBatch(BarCode,InPrice,OutPrice,SupplyFactoryCode,InStorageDate,[Count]) values('6901',2.5,4,'000001',cdate('2026-01-05'),4)");
            SQLHelper.ExecuteNonQuery("insert into MdcBatch(BarCode,InPrice,OutPrice,SupplyFactoryCode,InStorageDate,[Count]) values('6902',1,2,'000002',cdate('2026-01-05'),3)");
            SQLHelper.ExecuteNonQuery("insert into MdcBatch(BarCode,InPrice,OutPrice,SupplyFactoryCode,InStorageDate,[Count]) values('6903',1,2,'000002',cdate('2026-01-05'),5)");
            // An existing 6901 line with count 1. Afterwards the test expects two plan rows in
            // all, with 46 for 6901, so this line does not remain as a separate row.
            Plan("6901", "阿莫西林", "000001", "", 1);
            using (InterPlanFrm frm = OpenPlans())
            {
                TreeView tree = Get<TreeView>(frm, "tvwMedicine");
                tree.SelectedNode = tree.Nodes[0];
                List<string> offered = new List<string>();
                When<AutoInterPlan>(dlg =>
                {
                    foreach (DataGridViewRow row in Get<DataGridView>(dlg, "dgvPlan").Rows)
                    {
                        // Records each name and proposed count as the dialog shows them before
                        // they are confirmed.
                        offered.Add(row.Cells["Name"].Value + ":" + row.Cells["PlanCount"].Value);
                    }
                    Get<Button>(dlg, "btnCreate").PerformClick();
                });
                Call(frm, "btnAutoPlan_Click", null, EventArgs.Empty);
                // Up to the maximum, or to the minimum when no maximum is set; stock at its minimum is left out.
                Assert.Equal(new[] { "维C:7", "阿莫西林:46" }, offered.OrderBy(s => s).ToArray());
                DataTable plans = fcd.GetInterPlan();
                Assert.Equal(2, plans.Rows.Count);
                DataRow amoxil = plans.Select("BarCode='6901'")[0];
                Assert.Equal(46, Convert.ToInt32(amoxil["Count"]));
                // Price and supplier come from the 6901 batch: in-price 2.5 and supply code
                // 000001, which names the first Western supplier.
                Assert.Equal(2.5, Convert.ToDouble(amoxil["Price"]));
                Assert.Equal("甲医药", amoxil["SupplyFactory"]);
                Assert.Equal(2, Get<DataGridView>(frm, "dgveInterPlan").Rows.Count);
            }
        }

        [Fact]
        public void EditsAndDeletesPlanLines()
        {
            Plan("6901", "阿莫西林", "000001", "", 5);
            Plan("6902", "青霉素", "000001", "", 5);
            Plan("6903", "黄连素", "000001", "", 5);
            using (InterPlanFrm frm = OpenPlans())
            {
                DataGridView grid = Get<DataGridView>(frm, "dgveInterPlan");
                // The current cell's row is the one the edit and the later delete act on; the
                // asserts show row 0 is the 6901 line.
                grid.CurrentCell = grid.Rows[0].Cells["Name"];
                When<InterPlanEdit>(dlg =>
                {
                    Get<TextBox>(dlg, "txtName").Text = "阿莫西林胶囊";
                    // The count and price boxes are read as TextBox, so values are typed as text.
                    Get<TextBox>(dlg, "nebCount").Text = "30";
                    Get<TextBox>(dlg, "nebPrice").Text = "3.5";
                    Get<Button>(dlg, "btnOK").PerformClick();
                });
                Call(frm, "munItemEdit_Click", null, EventArgs.Empty);
                Assert.Equal("阿莫西林胶囊", grid.Rows[0].Cells["Name"].Value);
                DataRow row = fcd.GetInterPlan().Select("BarCode='6901'")[0];
                Assert.Equal("阿莫西林胶囊", row["Name"]);
                Assert.Equal(30, Convert.ToInt32(row["Count"]));
                Assert.Equal(3.5, Convert.ToDouble(row["Price"]), 4);

                // Yes answers the delete confirmation.
                AnswerMessageBox(DialogResult.Yes);
                Call(frm, "munItemDelete_Click", null, EventArgs.Empty);
                // The first of three lines is gone from the database and from the grid, which shows the other two.
                string[] left = fcd.GetInterPlan().Rows.Cast<DataRow>().Select(r => r["Name"].ToString()).OrderBy(n => n).ToArray();
                Assert.Equal(new[] { "青霉素", "黄连素" }.OrderBy(n => n), left);
                Assert.Equal(left, Names(grid));
            }
        }

        /// <summary>
        /// Only the count is filled and the name is left empty.
        /// </summary>
        [Fact]
        public void AnEditWithoutANameIsRefused()
        {
            using (InterPlanFrm frm = OpenPlans())
            {
                bool stayedOpen = false;
                string message = null;
                When<InterPlanEdit>(dlg =>
                {
                    Get<TextBox>(dlg, "nebCount").Text = "5";
                    Get<Button>(dlg, "btnOK").PerformClick();
                    // Checked right after the click: a dialog that accepted the input would no
                    // longer be visible.
                    stayedOpen = dlg.Visible;
                    message = Get<ErrorProvider>(dlg, "error").GetError(Get<TextBox>(dlg, "txtName"));
                    // Cancel closes the dialog so the handler call below can return.
                    Get<Button>(dlg, "btnCancel").PerformClick();
                });
                Call(frm, "munItemAdd_Click", null, EventArgs.Empty);
                Assert.True(stayedOpen);
                Assert.Equal("名称不能为空值！", message);
                Assert.Equal(0, fcd.GetInterPlan().Rows.Count);
            }
        }

        [Fact]
        public void InPriceAnalysisSetsTheCheapestSupplier()
        {
            Plan("6901", "阿莫西林", "000001", "", 5);
            // Two quotes for the plan's medicine, linked by name only: 3.2 from supplier 000001
            // and 2.8 from 000002. The cheaper quote is expected first, and OK writes its supplier
            // into the only plan line.
            foreach (string[] supply in new[] { new[] { "000001", "3.2" }, new[] { "000002", "2.8" } })
            {
                SupplyMdc mdc = new SupplyMdc();
                mdc.Name = "阿莫西林";
                mdc.SupplyFactoryCode = supply[0];
                mdc.Price = float.Parse(supply[1]);
                mdc.LoginDate = DateTime.Today;
                fcd.InsertSupplyMdc(mdc);
            }
            using (InterPlanFrm frm = OpenPlans())
            {
                string first = null;
                When<InPriceFrm>(dlg =>
                {
                    first = Get<DataGridView>(dlg, "dgvSupply").Rows[0].Cells["SupplyFactory"].Value.ToString();
                    Get<Button>(dlg, "btnOK").PerformClick();
                });
                Call(frm, "mnuInPrice_Click", null, EventArgs.Empty);
                Assert.Equal("乙医药", first);
                Assert.Equal("乙医药", Get<DataGridView>(frm, "dgveInterPlan").Rows[0].Cells["SupplyFactory"].Value);
                Assert.Equal("000002", fcd.GetInterPlan().Rows[0]["SupplyFactoryCode"]);
            }
        }

        [Fact]
        public void ExportsThePlanToExcel()
        {
            Plan("6901", "阿莫西林", "000001", "", 5);
            // Saved in the temp folder itself: Mono's file dialogs reopen in the last folder and stop
            // on a message when it is gone.
            string path = Path.Combine(Path.GetTempPath(), "药品采购计划" + DateTime.Now.ToString("yyMMdd") + ".xls");
            // Deleted first so the existence check below shows this run wrote the file;
            // File.Delete does not throw when the file is absent.
            File.Delete(path);
            try
            {
                using (InterPlanFrm frm = OpenPlans())
                {
                    List<int> progress = new List<int>();
                    // Completed reports progress values; the last one must be 100.
                    frm.Completed += delegate(int p) { progress.Add(p); };
                    // Type the whole path into the save dialog's name box.
                    When(f => f.GetType().Name == "DialogForm", f =>
                    {
                        // The file-name box is the combo box whose text already ends in .xls, the
                        // default name the window offers.
                        Control name = Descendants(f).First(c => c is ComboBox && c.Text.EndsWith(".xls"));
                        name.Text = Path.Combine(Path.GetTempPath(), name.Text);
                        f.AcceptButton.PerformClick();
                    });
                    Call(frm, "btnExcel_Click", null, EventArgs.Empty);
                    Assert.Equal(100, progress.Last());
                }
                Assert.True(File.Exists(path));
            }
            finally
            {
                // Removes the file even when an assertion failed.
                File.Delete(path);
            }
        }

        [Fact]
        public void ShowsThePlanReport()
        {
            Plan("6901", "阿莫西林", "000001", "", 5);
            Plan("6902", "头孢", "000001", "", 2);
            using (InterPlanFrm frm = OpenPlans())
            {
                List<int> progress = new List<int>();
                frm.Completed += delegate(int p) { progress.Add(p); };
                Call(frm, "btnReport_Click", null, EventArgs.Empty);
                // The viewer is reached through a static on ReportTemplate. FindForm gives its
                // host window, which is separate from the plan window and so is closed by hand
                // below.
                Form report = ReportTemplate.CurReportViewer.FindForm();
                Assert.Equal("药品进货计划清单", report.Text);
                Assert.Equal(2, ((DataGridView)ReportTemplate.CurReportViewer.Controls.Find("grdReport", true)[0]).Rows.Count);
                Assert.Equal(100, progress.Last());
                report.Close();
            }
        }

        [Fact]
        public void RegistersASuppliersMedicineAndDeletesTheRegistration()
        {
            // One registration exists beforehand, for supplier 000002. The test adds a second
            // through the dialog, deletes the first grid row, then saves a contact on the supplier
            // page.
            SQLHelper.ExecuteNonQuery("insert into SupplyMdc(ID,Name,ChsCode,SupplyFactoryCode,Price,LoginDate) values('S0','布洛芬','BLF','000002',2,cdate('2026-01-05'))");
            using (MdcSupplyFrm frm = new MdcSupplyFrm(true))
            {
                frm.Completed += delegate { };
                frm.Show();
                DataGridView grid = Get<DataGridView>(frm, "dgvSupplyMdc");
                When<SupplyMdcEdit>(dlg =>
                {
                    Pick(Get<ComboBox>(dlg, "cboSupplyFactory"), "甲医药", "000001");
                    Get<TextBox>(dlg, "txtName").Text = "阿莫西林";
                    Get<TextBox>(dlg, "nebPrice").Text = "3.2";
                    Get<Button>(dlg, "btnOK").PerformClick();
                });
                // Row index −1 is a header click on the Add column, which opens the add dialog.
                Call(frm, "dgvSupplyMdc_CellClick", null, new DataGridViewCellEventArgs(grid.Columns["Add"].Index, -1));
                Assert.Equal(new[] { "布洛芬", "阿莫西林" }.OrderBy(n => n), Names(grid));
                Assert.Equal("甲医药", grid.Rows.Cast<DataGridViewRow>().First(r => "阿莫西林".Equals(r.Cells["Name"].Value)).Cells["SupplyFactory"].Value);
                // The pinyin code is derived from the name when the registration is saved.
                Assert.Equal("AMXL", fcd.GetSupplyMdc("").Select("Name='阿莫西林'")[0]["ChsCode"]);

                // The first of the two rows is deleted: the grid shows the one left in the database.
                grid.CurrentCell = grid.Rows[0].Cells["Name"];
                string deleted = grid.Rows[0].Cells["Name"].Value.ToString();
                AnswerMessageBox(DialogResult.OK);
                // Row 0 of the Delete column asks for confirmation, which the timer answers with
                // OK.
                Call(frm, "dgvSupplyMdc_CellClick", null, new DataGridViewCellEventArgs(grid.Columns["Delete"].Index, 0));
                DataTable left = fcd.GetSupplyMdc("");
                Assert.Equal(1, left.Rows.Count);
                // Which row comes first depends on grid order, so the test checks only that the
                // deleted name is gone and that the grid matches the remaining row.
                Assert.NotEqual(deleted, left.Rows[0]["Name"]);
                Assert.Equal(new[] { left.Rows[0]["Name"].ToString() }, Names(grid));

                // The supplier page keeps the contact of the selected supplier.
                DataGridView suppliers = Get<DataGridView>(frm, "dgveSupplyFactoryMdc");
                // Second supplier row. After saving, the supplier must still exist and row 1 of
                // the read-back table must hold the typed contact.
                suppliers.CurrentCell = suppliers.Rows[1].Cells[0];
                Get<TextBox>(frm, "txtContactPerson").Text = "王明";
                Call(frm, "btnSave_Click", null, EventArgs.Empty);
                Assert.True(fcd.IsExistSupplyFactory("000002"));
                Assert.Equal("王明", fcd.GetSupplyFactoryMdc().Rows[1]["ContactPerson"]);
            }
        }

        [Fact]
        public void ChinesePlansAndSuppliesUseTheChineseDialogs()
        {
            using (InterPlanFrm frm = OpenPlans())
            {
                // On the Chinese tab, Add opens the Chinese plan dialog, which accepts a
                // fractional count. The only Chinese category is 000001, so the new line shows its
                // name.
                Get<TabControl>(frm, "tbcMedicine").SelectedTab = Get<TabPage>(frm, "tabChsMdcPage");
                When<InterChsPlanEdit>(dlg =>
                {
                    Get<TextBox>(dlg, "txtName").Text = "甘草";
                    Get<TextBox>(dlg, "nebCount").Text = "2.5";
                    Get<Button>(dlg, "btnOK").PerformClick();
                });
                Call(frm, "munItemAdd_Click", null, EventArgs.Empty);
                Assert.Equal("根茎类", Get<DataGridView>(frm, "dgveInterChsPlan").Rows[0].Cells["Type"].Value);
                Assert.Equal(2.5, Convert.ToDouble(fcd.GetInterChsPlan("000001").Rows[0]["Count"]));

                // Stock 6 against minimum 10 and maximum 30 gives 30 − 6 = 24. Batch supplier
                // 000001 is resolved among the Chinese suppliers, not to the Western one with the
                // same code.
                SQLHelper.ExecuteNonQuery("insert into MdcChsRoom(ID,TypeCode,Name,ChsCode,MinStorage,MaxStorage,IsUnSell) values('00000001','000001','黄芪','HQ',10,30,0)");
                SQLHelper.ExecuteNonQuery("insert into MdcChsBatch(ID,InPrice,OutPrice,SupplyFactoryCode,InStorageDate,[Count]) values('00000001',0.5,1,'000001',cdate('2026-01-05'),6)");
                // Confirms the proposal without reading it.
                When<AutoInterPlan>(dlg => Get<Button>(dlg, "btnCreate").PerformClick());
                Call(frm, "btnAutoPlan_Click", null, EventArgs.Empty);
                DataRow planned = fcd.GetInterChsPlan().Select("ChsMdcID='00000001'")[0];
                Assert.Equal(24, Convert.ToDouble(planned["Count"]));
                Assert.Equal("丙药行", planned["SupplyFactory"]);
            }
            // Opening it shows no error box (Mono raises the tab change while no tab is selected).
            string box = null;
            // Armed before the second window opens and left running through it. It answers any
            // message box and records the box's title. It must be disposed afterwards, since it
            // never fires if no box appears.
            Timer guard = When(f => f.GetType().Name == "MessageBoxForm", f => { box = f.Text; f.DialogResult = DialogResult.OK; });
            using (MdcSupplyFrm frm = new MdcSupplyFrm(false))
            {
                frm.Completed += delegate { };
                frm.Show();
                DataGridView grid = Get<DataGridView>(frm, "dgvSupplyMdcChs");
                When<SupplyMdcChsEdit>(dlg =>
                {
                    Pick(Get<ComboBox>(dlg, "cboSupplyFactory"), "丙药行", "000001");
                    Get<TextBox>(dlg, "txtName").Text = "甘草";
                    Get<Button>(dlg, "btnOK").PerformClick();
                });
                // A header click on Add opens the Chinese supply dialog.
                Call(frm, "dgvSupplyMdcChs_CellClick", null, new DataGridViewCellEventArgs(grid.Columns["Add"].Index, -1));
                Assert.Equal("丙药行", grid.Rows[0].Cells["SupplyFactory"].Value);
            }
            guard.Dispose();
            // A null title means no message box appeared while the window opened or the supply was
            // added.
            Assert.Null(box);
        }
    }
}
