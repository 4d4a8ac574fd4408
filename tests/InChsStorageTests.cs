/*
 * Drives the herbal intake windows through their private fields and handlers: saving a pending
 * intake, approving a new or existing herb into stock, prices, batch and history, refusals that
 * write nothing, system IDs, the intake list opened from the main window's menu, and the
 * base-information form. Controls and handlers are reached by reflection on frm, so F, Set and
 * Call act on whichever window frm holds at the time. Modal boxes and dialogs are handled by
 * Windows Forms timers whose ticks run inside the modal loop, answering or driving the window and
 * closing it so the blocked call returns.
 */
using System;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using CalmeVik.BRIMETEC.BLL;
using CalmeVik.BRIMETEC.DBUtility;
using CalmeVik.BRIMETEC.Facade;
using CalmeVik.BRIMETEC.Model;
using CalmeVik.BRIMETEC.Windows.BaseCommon;
using CalmeVik.BRIMETEC.Windows.EnterStorage;
using Xunit;

namespace CalmeVik.BRIMETEC.Tests
{
    /// <summary>
    /// 中药入库窗口：等待入库、审核并入库（新品种、已有品种）、系统分配ID、拒绝的入库；基础信息维护
    /// </summary>
    public class InChsStorageTests : IDisposable
    {
        /// <summary>
        /// Every pending entry here uses this intake number: RZ, today's yyMMdd and 000; the list's
        /// number filter is set to it to show them.
        /// </summary>
        static readonly string No = "RZ" + DateTime.Now.ToString("yyMMdd") + "000";
        const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
        /// <summary>
        /// The window the helpers act on; InDialog swaps it while a modal edit window is open, and
        /// Dispose closes it with its owned windows.
        /// </summary>
        Form frm;

        public InChsStorageTests()
        {
            TestDb.Create();
            // Logged in as user 1 with role 0; saved entries record admin as Worker.
            UserLogin.UserID = 1; UserLogin.UserName = "admin"; UserLogin.RoleID = 0; UserLogin.RoleName = "admin";
            SQLHelper.ExecuteNonQuery("insert into BaseInfo(MdsType,NodeType,Code,Name,ChsCode) values('Z','GY','000001','甲药材公司','JYCGS')");
            // With tier 000001 from the fresh schema this gives three price tiers, which the price
            // grid lists as rows 0 to 2 in code order.
            SQLHelper.ExecuteNonQuery("insert into BaseInfo(MdsType,NodeType,Code,Name,ChsCode) values('C','JG','000002','会员价','HYJ')");
            SQLHelper.ExecuteNonQuery("insert into BaseInfo(MdsType,NodeType,Code,Name,ChsCode) values('C','JG','000003','批发价','PFJ')");
        }

        public void Dispose()
        {
            if (frm == null) return;
            // Owned windows, such as the list a menu opens from MainFrm, are disposed before their
            // owner.
            foreach (Form owned in frm.OwnedForms) owned.Dispose();
            frm.Dispose();
        }

        InChsStorageEdit Open(InChsStorageView view, bool isCreate)
        {
            // The approval tests pass isCreate true and press btnOK; the save-as-pending tests
            // pass false and press btnSave.
            InChsStorageEdit edit = new InChsStorageEdit(view, new InStoragePermission(true), isCreate);
            frm = edit;
            edit.Show();
            return edit;
        }

        T F<T>(string name)
        {
            // Reads a private field by its designer name; a wrong name makes GetField return null
            // and the call throw.
            return (T)frm.GetType().GetField(name, Private).GetValue(frm);
        }

        void Set(string control, string text)
        {
            F<Control>(control).Text = text;
        }

        void Call(string handler, params object[] args)
        {
            // With no arguments the handler gets a null sender and EventArgs.Empty, the shape of a
            // Click handler.
            frm.GetType().GetMethod(handler, Private).Invoke(frm, args.Length == 0 ? new object[] { null, EventArgs.Empty } : args);
        }

        /// <summary>Runs act while a timer answers every message box with answer; returns the texts shown.</summary>
        static string Answer(DialogResult answer, Action act)
        {
            string shown = "";
            // A Windows Forms timer ticks on the UI thread's message loop, which a modal box keeps
            // pumping, so the tick runs while act is still blocked in that box.
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms)
                {
                    // Only the first matching modal box is answered per tick; its title is
                    // recorded, and setting DialogResult closes it and hands that value back to
                    // the code that showed it.
                    if (f.Modal && f.GetType().Name.Contains("MessageBox"))
                    {
                        shown += f.Text + ";";
                        f.DialogResult = answer;
                        break;
                    }
                }
            };
            timer.Start();
            // Stopped and disposed even when act throws, so it answers nothing after act returns.
            try { act(); } finally { timer.Stop(); timer.Dispose(); }
            return shown;
        }

        static int Count(string sql)
        {
            return Convert.ToInt32(SQLHelper.ExecuteDataTable(sql).Rows[0][0]);
        }

        static InChsStorageView Pending(string id, string name)
        {
            InChsStorageView v = new InChsStorageView();
            // Count 10 is the batch count the approval tests expect.
            v.ChsMdcID = id; v.Name = name; v.InStorageID = No; v.Worker = "";
            v.Price = 2.5f; v.Count = 10; v.SupplyFactory = "甲药材公司"; v.SupplyFactoryCode = "000001";
            return v;
        }

        /// <summary>Fills what approval needs: supplier chosen, tier prices (the middle one left at 0), first tier ticked, limits.</summary>
        void FillApproval(string min, string max)
        {
            ComboBox supply = F<ComboBox>("cboSupplyFactory");
            supply.Items.Add(new Bind("甲药材公司", "000001"));
            supply.SelectedIndex = 0;
            DataGridView prices = F<DataGridView>("dgvPrice");
            // Row 0, tier 000001, gets 12.5 and row 2, tier 000003, gets 10; row 1 stays at 0 and
            // is not saved, so approval writes two price rows.
            prices.Rows[0].Cells["Price"].Value = 12.5;
            prices.Rows[2].Cells["Price"].Value = 10;
            // Clicking the CurPrice cell of row 0 ticks tier 000001 as the current price, which
            // becomes the batch OutPrice 12.5.
            Call("dgvPrice_CellContentClick", prices, new DataGridViewCellEventArgs(prices.Columns["CurPrice"].Index, 0));
            Set("txtBatchNumber", "B-01");
            // A null min leaves the fraction base and stock limits as the window loaded them.
            if (min == null) return;
            Set("txtFractionBase", "1");
            Set("nebMinStorage", min);
            Set("nebMaxStorage", max);
        }

        [Fact]
        public void SaveAsPendingInsertsOnceThenUpdatesTheLoadedRow()
        {
            InChsStorageEdit edit = Open(Pending("", ""), false);
            Set("txtChsMdcID", "00000001"); Set("mcbName", "当归"); Set("txtChsCode", "DG");
            Call("btnSave_Click");
            Assert.Equal(DialogResult.OK, edit.DialogResult);
            Assert.Equal("admin", edit.CurInChsStorageView.Worker);
            frm.Dispose();

            DataTable rows = new InChsStorageBLL().GetInChsStorage(No);
            Assert.Equal(1, rows.Rows.Count);
            Assert.Equal("甲药材公司", rows.Rows[0]["SupplyFactory"]);

            // Reopening the saved entry and saving again updates that single row, even with the
            // name changed.
            edit = Open(Pending("00000001", "当归"), false);
            Set("mcbName", "全当归"); Set("nebCount", "25");
            Call("btnSave_Click");
            rows = new InChsStorageBLL().GetInChsStorage(No);
            Assert.Equal(1, rows.Rows.Count);
            Assert.Equal("全当归", rows.Rows[0]["Name"]);
            Assert.Equal(25, Convert.ToInt32(rows.Rows[0]["Count"]));
        }

        [Fact]
        public void SaveAsPendingRefusesAnEmptyIdOrZeroPrice()
        {
            InChsStorageEdit edit = Open(Pending("", "当归"), false);
            // An empty ID sets an error on txtChsMdcID and saves nothing.
            Call("btnSave_Click");
            Assert.NotEqual("", F<ErrorProvider>("error").GetError(F<Control>("txtChsMdcID")));
            // With the ID present, a price of 0 still refuses the save: DialogResult stays None
            // and the table stays empty.
            Set("txtChsMdcID", "00000001"); Set("nebPrice", "0");
            Call("btnSave_Click");
            Assert.Equal(DialogResult.None, edit.DialogResult);
            Assert.Equal(0, Count("select count(*) from InChsStorage"));
            Set("nebPrice", "2.5");
            Call("btnSave_Click");
            Assert.Equal(DialogResult.OK, edit.DialogResult);
        }

        [Fact]
        public void ApproveNewHerbWritesStockPricesBatchHistoryAndRemovesThePendingEntry()
        {
            new InChsStorageBLL().Insert(Pending("00000001", "当归"));
            InChsStorageEdit edit = Open(Pending("00000001", "当归"), true);
            FillApproval("5", "50");
            // Approving a new herb shows exactly one box, titled 选择, answered Yes; the window then
            // ends with Cancel.
            string shown = Answer(DialogResult.Yes, delegate { Call("btnOK_Click"); });

            Assert.Equal("选择;", shown);
            Assert.Equal(DialogResult.Cancel, edit.DialogResult);
            // A new herb takes the next system ID when it is approved; its pending entry holds 00000001.
            Assert.Equal(1, Count("select count(*) from MdcChsRoom where ID='00000002' and Name='当归' and MinStorage=5 and MaxStorage=50"));
            // Two price rows, tiers 000001 and 000003; tier 000002, left at 0, is not written.
            DataTable prices = SQLHelper.ExecuteDataTable("select PriceCode,PriceValue from MdcChsPrice where ChsMdcID='00000002' order by PriceCode");
            Assert.Equal(2, prices.Rows.Count);
            Assert.Equal("000001", prices.Rows[0]["PriceCode"]);
            Assert.Equal(12.5, Convert.ToDouble(prices.Rows[0]["PriceValue"]));
            Assert.Equal("000003", prices.Rows[1]["PriceCode"]);
            // The batch takes the intake count 10, the batch number, the ticked price 12.5 and the
            // chosen supplier.
            Assert.Equal(1, Count("select count(*) from MdcChsBatch where ID='00000002' and BatchNumber='B-01' and [Count]=10 and OutPrice=12.5 and SupplyFactoryCode='000001'"));
            Assert.Equal(1, Count("select count(*) from InChsStorageHistory where ChsMdcID='00000002' and InStorageID='" + No + "'"));
            Assert.Equal(0, Count("select count(*) from InChsStorage"));
        }

        [Fact]
        public void ApproveNewHerbAnsweredNoWritesNothing()
        {
            Open(Pending("00000001", "当归"), true);
            FillApproval("5", "50");
            // Answering No to that box stops the approval before any stock or batch row is
            // written.
            Answer(DialogResult.No, delegate { Call("btnOK_Click"); });
            Assert.Equal(0, Count("select count(*) from MdcChsRoom") + Count("select count(*) from MdcChsBatch"));
        }

        [Fact]
        public void ApproveMoreStockOfAnExistingHerb()
        {
            // An existing herb with MaxStorage 10 whose only batch is empty, 0 left of 5 taken in.
            SQLHelper.ExecuteNonQuery("insert into MdcChsRoom(ID,Name,MinStorage,MaxStorage,IsFraction,IsDiscount,FractionBase,Discount)"
                + " values('00000007','当归',0,10,false,false,0,100)");
            SQLHelper.ExecuteNonQuery("insert into MdcChsBatch(ID,[Count],InCount,InStorageDate) values('00000007',0,5,cdate('2026-01-05'))");
            new InChsStorageBLL().Insert(Pending("00000007", "当归"));

            InChsStorageEdit edit = Open(Pending("00000007", "当归"), true);
            FillApproval("2", "80");
            // For a herb already in stock no box is shown, so the empty answer log is expected.
            string shown = Answer(DialogResult.Yes, delegate { Call("btnOK_Click"); });

            Assert.Equal("", shown);
            Assert.Equal(DialogResult.Cancel, edit.DialogResult);
            // Approval writes the form's limits over the herb's, so MaxStorage becomes 80.
            Assert.Equal(1, Count("select count(*) from MdcChsRoom where ID='00000007' and MaxStorage=80"));
            Assert.Equal(1, Count("select count(*) from MdcChsBatch where ID='00000007' and [Count]=10 and BatchNumber='B-01'"));
            // The empty batch does not stay beside the new one: a single batch remains, holding
            // 10.
            Assert.Equal(1, Count("select count(*) from MdcChsBatch"));
            Assert.Equal(1, Count("select count(*) from InChsStorageHistory where ChsMdcID='00000007'"));
            Assert.Equal(0, Count("select count(*) from InChsStorage"));
        }

        [Fact]
        public void SecondIntakeOfTheSameHerbOnOneDayIsRefused()
        {
            // A history row dated today for the same herb, written as yyyy-MM-dd for cdate.
            SQLHelper.ExecuteNonQuery("insert into InChsStorageHistory(ChsMdcID,Name,InStorageDate) values('00000007','当归',cdate('"
                + DateTime.Now.ToString("yyyy-MM-dd") + "'))");
            Open(Pending("00000007", "当归"), true);
            FillApproval("2", "80");
            // The refusal is one box titled 提示, answered OK, and no stock or batch row follows.
            string shown = Answer(DialogResult.OK, delegate { Call("btnOK_Click"); });
            Assert.Equal("提示;", shown);
            Assert.Equal(0, Count("select count(*) from MdcChsRoom") + Count("select count(*) from MdcChsBatch"));
        }

        [Fact]
        public void SystemIdIsTheNextStockId()
        {
            SQLHelper.ExecuteNonQuery("insert into MdcChsRoom(ID,Name) values('00000007','当归')");
            Open(Pending("", ""), true);
            // btnID fills the ID after the highest stored herb, 00000007 + 1, padded to eight
            // digits.
            Call("btnID_Click");
            Assert.Equal("00000008", F<Control>("txtChsMdcID").Text);

            System.ComponentModel.CancelEventArgs e = new System.ComponentModel.CancelEventArgs();
            Set("txtChsMdcID", "00000007");
            // Validation cancels both for an ID a stored herb already holds and, below, for an ID
            // containing letters.
            Call("txtChsMdcID_Validating", null, e);
            Assert.True(e.Cancel);
            e = new System.ComponentModel.CancelEventArgs();
            Set("txtChsMdcID", "AB000008");
            Call("txtChsMdcID_Validating", null, e);
            Assert.True(e.Cancel);
        }

        [Theory]
        [InlineData("supplier")]
        [InlineData("price")]
        [InlineData("limits")]
        public void RefusedApprovalWritesNothing(string fault)
        {
            InChsStorageEdit edit = Open(Pending("00000001", "当归"), true);
            // In the limits case the minimum 60 exceeds the maximum 50.
            FillApproval(fault == "limits" ? "60" : "5", "50");
            string field = "nebMaxStorage";
            // Clearing the combo's Tag makes the supplier count as not chosen although an item
            // stays selected.
            if (fault == "supplier") { F<ComboBox>("cboSupplyFactory").Tag = null; field = "cboSupplyFactory"; }
            if (fault == "price") { Set("nebOutPrice", "0"); field = "nebOutPrice"; }
            string shown = Answer(DialogResult.Yes, delegate { Call("btnOK_Click"); });

            // Each refusal shows no box, keeps the window open with DialogResult None and marks
            // the offending control through the ErrorProvider; none of the four tables gets a row.
            Assert.Equal("", shown);
            Assert.Equal(DialogResult.None, edit.DialogResult);
            Assert.NotEqual("", F<ErrorProvider>("error").GetError(F<Control>(field)));
            Assert.Equal(0, Count("select count(*) from MdcChsRoom") + Count("select count(*) from MdcChsBatch")
                + Count("select count(*) from MdcChsPrice") + Count("select count(*) from InChsStorageHistory"));
        }

        // ---------- 中药入库单（主窗体的功能菜单打开）
        Form OpenList()
        {
            MainFrm main = new MainFrm(new StartPermission(true));
            main.Show();
            ((ToolStripMenuItem)((ToolStripMenuItem)main.MainMenuStrip.Items["mnuModule"]).DropDownItems["mnuInChsStorageList"]).PerformClick();
            // The menu opens the intake list as the main window's first owned window; frm is set
            // to main so Dispose closes the list too.
            Form list = main.OwnedForms[0];
            frm = main;
            return list;
        }

        static T Find<T>(Control parent, string name) where T : Control
        {
            // Searches all nested controls and takes the first match; no match throws.
            return (T)parent.Controls.Find(name, true)[0];
        }

        /// <summary>Runs open; the InChsStorageEdit it shows becomes frm and is handed to act.</summary>
        InChsStorageEdit InDialog(Action open, Action<InChsStorageEdit> act)
        {
            // The caller's frm, restored in finally once the dialog has closed.
            Form list = frm;
            InChsStorageEdit dialog = null;
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms)
                {
                    // The dialog is modal, so open blocks until it closes; the tick finds it
                    // there, and dialog == null keeps act from running twice.
                    if (f is InChsStorageEdit && f.Modal && dialog == null)
                    {
                        // Stopped before act, since the modal boxes act waits on keep the message
                        // loop, and so this timer, running.
                        timer.Stop();
                        dialog = (InChsStorageEdit)f;
                        frm = dialog;
                        act(dialog);
                        // If act left the dialog open, closing it ends its modal loop so open can
                        // return.
                        if (dialog.Visible) dialog.Close();
                        break;
                    }
                }
            };
            timer.Start();
            try { open(); } finally { timer.Dispose(); frm = list; }
            return dialog;
        }

        static void DoubleClick(DataGridView grid, int row)
        {
            // Sets the current cell as a user's click would, then invokes the protected
            // OnCellDoubleClick so the grid raises CellDoubleClick.
            grid.CurrentCell = grid.Rows[row].Cells["Name"];
            typeof(DataGridView).GetMethod("OnCellDoubleClick", Private).Invoke(grid, new object[] { new DataGridViewCellEventArgs(grid.Columns["Name"].Index, row) });
        }

        [Fact]
        public void TheEntryWindowApprovesAPendingHerb()
        {
            new InChsStorageBLL().Insert(Pending("00000001", "当归"));
            new InChsStorageBLL().Insert(Pending("00000002", "黄芪"));
            Form list = OpenList();
            DataGridView pending = Find<DataGridView>(list, "dgvInChsStorage");
            Assert.Equal(2, pending.RowCount);
            string shown = null;
            // Double-clicking row 1, 黄芪, opens the edit window filled from that entry.
            InDialog(() => DoubleClick(pending, 1), d =>
            {
                Assert.Equal("黄芪", F<Control>("mcbName").Text);
                FillApproval("5", "50");
                shown = Answer(DialogResult.Yes, delegate { Call("btnOK_Click"); });
            });

            Assert.Equal("选择;", shown);
            Assert.Equal(1, Count("select count(*) from MdcChsRoom where Name='黄芪'"));
            Assert.Equal(1, Count("select count(*) from MdcChsBatch where [Count]=10 and SupplyFactoryCode='000001'"));
            Assert.Equal(0, Count("select count(*) from InChsStorage where Name='黄芪'"));
            // After approval the list reloads: one pending entry, 当归, and one herb in stock.
            Assert.Equal(1, pending.RowCount);
            Assert.Equal("当归", pending.Rows[0].Cells["Name"].Value);
            Assert.Equal(1, Find<DataGridView>(list, "dgvMdcChsRoom").RowCount);
        }

        [Fact]
        public void TheEntryWindowEditsAPendingHerbThatStaysPending()
        {
            Form list = OpenList();
            DataGridView pending = Find<DataGridView>(list, "dgvInChsStorage");
            // These entries are added after the list opened, so its grid has not loaded them.
            new InChsStorageBLL().Insert(Pending("00000001", "当归"));
            new InChsStorageBLL().Insert(Pending("00000002", "黄芪"));
            TextBox no = Find<TextBox>(list, "txtInStorageID");
            // Setting the filter text reloads the grid: the partial RZ shows none, the full number
            // shows both entries.
            no.Text = "RZ";
            Assert.Equal(0, pending.RowCount);
            no.Text = No;
            Assert.Equal(2, pending.RowCount);

            pending.CurrentCell = pending.Rows[1].Cells["Name"];
            // btnEdit opens the current row, 黄芪, which is then saved with btnSave.
            InDialog(() => Find<Button>(list, "btnEdit").PerformClick(), d =>
            {
                Set("nebCount", "25");
                Call("btnSave_Click");
            });

            Assert.Equal(25, Count("select [Count] from InChsStorage where ChsMdcID='00000002'"));
            Assert.Equal(2, Count("select count(*) from InChsStorage"));
            // Saving from the list updates only the pending entry; nothing reaches stock, and the
            // grid row shows the new count.
            Assert.Equal(0, Count("select count(*) from MdcChsRoom"));
            Assert.Equal("25", pending.Rows[1].Cells["Count"].Value.ToString());
        }

        [Fact]
        public void TheEntryWindowRestocksAHerbInStock()
        {
            SQLHelper.ExecuteNonQuery("insert into BaseInfo(MdsType,NodeType,Code,Name) values('Z','FL','000001','根茎类')");
            SQLHelper.ExecuteNonQuery("insert into MdcChsRoom(ID,TypeCode,Name,ChsCode,Standards,MinStorage,MaxStorage,IsFraction,IsDiscount,FractionBase,Discount)"
                + " values('00000007','000001','当归','DG','片',0,10,false,false,0,100)");
            SQLHelper.ExecuteNonQuery("insert into MdcChsRoom(ID,TypeCode,Name,ChsCode,MaxStorage,Discount) values('00000008','000001','黄芪','HQ',10,100)");
            SQLHelper.ExecuteNonQuery("insert into MdcChsBatch(ID,[Count],InCount,InStorageDate) values('00000007',5,5,cdate('2026-01-05'))");
            Form list = OpenList();
            DataGridView stock = Find<DataGridView>(list, "dgvMdcChsRoom");
            Assert.Equal(2, stock.RowCount);
            // Typing DG into the code box narrows the stock grid to 当归.
            Find<TextBox>(list, "txtChsCode").Text = "DG";
            Assert.Equal(1, stock.RowCount);

            string shown = null;
            InDialog(() => DoubleClick(stock, 0), d =>
            {
                Assert.Equal("00000007", F<Control>("txtChsMdcID").Text);
                // The edit window is filled from the stock row, the type shown by its base-info
                // name 根茎类.
                Assert.Equal("根茎类", F<ComboBox>("cboMdcType").Text);
                Assert.Equal("片", F<Control>("txtStandards").Text);
                System.ComponentModel.CancelEventArgs e = new System.ComponentModel.CancelEventArgs();
                // The herb's own ID passes validation when opened from stock, unlike the taken ID
                // in SystemIdIsTheNextStockId.
                Call("txtChsMdcID_Validating", null, e);
                Assert.False(e.Cancel);
                Set("nebPrice", "2.5"); Set("nebCount", "10");
                FillApproval("2", "80");
                shown = Answer(DialogResult.Yes, delegate { Call("btnOK_Click"); });
            });

            Assert.Equal("", shown);
            Assert.Equal(1, Count("select count(*) from MdcChsRoom where Name='当归'"));
            // Unlike the empty batch replaced earlier, this batch of 5 is kept beside the new
            // batch of 10, and the grid shows 5 + 10 = 15.
            Assert.Equal(2, Count("select count(*) from MdcChsBatch where ID='00000007'"));
            Assert.Equal(1, Count("select count(*) from InChsStorageHistory where ChsMdcID='00000007' and InStorageID='" + No + "'"));
            Assert.Equal("15", stock.Rows[0].Cells["Count"].Value.ToString());
        }

        [Fact]
        public void TwoHerbsRegisteredWithSystemIdsAreBothApproved()
        {
            Form list = OpenList();
            // mnuInChsStorageWait opens an empty edit window for a new pending entry each time.
            ToolStripMenuItem modules = (ToolStripMenuItem)((MainFrm)frm).MainMenuStrip.Items["mnuModule"];
            foreach (string name in new[] { "甘草", "白芍" })
            {
                InDialog(() => modules.DropDownItems["mnuInChsStorageWait"].PerformClick(), d =>
                {
                    Call("btnID_Click");
                    Set("mcbName", name); Set("nebPrice", "2.5"); Set("nebCount", name == "甘草" ? "10" : "20");
                    Call("btnSave_Click");
                });
            }
            DataGridView pending = Find<DataGridView>(list, "dgvInChsStorage");
            // Setting the filter to RZ and back to the full number reloads the list with both
            // saved entries.
            Find<TextBox>(list, "txtInStorageID").Text = "RZ";
            Find<TextBox>(list, "txtInStorageID").Text = No;
            Assert.Equal(2, pending.RowCount);
            // The second btnID gives a different ID although the first herb is only pending.
            Assert.NotEqual(pending.Rows[0].Cells["ChsMdcID"].Value, pending.Rows[1].Cells["ChsMdcID"].Value);
            for (int i = 0; i < 2; i++)
            {
                // Each approval removes its entry from the list, so row 0 is always the next one
                // waiting.
                InDialog(() => DoubleClick(pending, 0), d =>
                {
                    FillApproval("5", "50");
                    Answer(DialogResult.Yes, delegate { Call("btnOK_Click"); });
                });
            }

            Assert.Equal(0, pending.RowCount);
            Assert.Equal(2, Count("select count(*) from MdcChsRoom"));
            Assert.Equal(1, Count("select count(*) from MdcChsRoom r inner join MdcChsBatch b on r.ID=b.ID where r.Name='甘草' and b.[Count]=10"));
            Assert.Equal(1, Count("select count(*) from MdcChsRoom r inner join MdcChsBatch b on r.ID=b.ID where r.Name='白芍' and b.[Count]=20"));
        }

        [Fact]
        public void RestockKeepsTheHerbsStockLimitsPointsAndDiscount()
        {
            SQLHelper.ExecuteNonQuery("insert into MdcChsRoom(ID,Name,ChsCode,MinStorage,MaxStorage,IsFraction,IsDiscount,FractionBase,Discount)"
                + " values('00000007','当归','DG',5,50,true,true,1,90)");
            SQLHelper.ExecuteNonQuery("insert into MdcChsBatch(ID,[Count],InCount,InStorageDate) values('00000007',5,5,cdate('2026-01-05'))");
            Form list = OpenList();
            InDialog(() => DoubleClick(Find<DataGridView>(list, "dgvMdcChsRoom"), 0), d =>
            {
                Set("nebPrice", "2.5"); Set("nebCount", "10");
                // A null min keeps the herb's stored fraction base and limits in the form.
                FillApproval(null, null);
                Answer(DialogResult.Yes, delegate { Call("btnOK_Click"); });
            });

            Assert.Equal(2, Count("select count(*) from MdcChsBatch where ID='00000007'"));
            // Restocking leaves the stored limits, fraction settings and discount as they were.
            Assert.Equal(1, Count("select count(*) from MdcChsRoom where ID='00000007' and MinStorage=5 and MaxStorage=50 and IsFraction=true"
                + " and IsDiscount=true and FractionBase=1 and Discount=90"));
        }

        [Fact]
        public void UnitButtonOpensBaseInfoAndReloadsTheUnits()
        {
            Open(Pending("", ""), true);
            // btnUnit opens BaseInfoFrm modally; this timer enters 克, adds it and closes the form
            // so the call returns.
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms)
                {
                    BaseInfoFrm info = f as BaseInfoFrm;
                    if (info != null && info.Modal)
                    {
                        timer.Stop();
                        ((TextBox)typeof(BaseInfoFrm).GetField("txtName", Private).GetValue(info)).Text = "克";
                        typeof(BaseInfoFrm).GetMethod("btnAdd_Click", Private).Invoke(info, new object[] { null, EventArgs.Empty });
                        info.Close();
                        break;
                    }
                }
            };
            timer.Start();
            Call("btnUnit_Click");
            timer.Dispose();
            ComboBox unit = F<ComboBox>("cboUnit");
            // Once the base-info window closes, the unit list holds the new unit, code 000001.
            Assert.Equal(1, unit.Items.Count);
            Assert.Equal("000001", ((Bind)unit.Items[0]).Code);
        }

        [Fact]
        public void BaseInfoAddsRenamesAndDeletesEntriesOfOneKind()
        {
            BaseInfoFrm info = new BaseInfoFrm(true, "生产厂商");
            frm = info;
            info.Show();
            Set("txtName", "北京药厂");
            Call("btnAdd_Click");
            Set("txtName", "上海药厂");
            Call("btnAdd_Click");
            Set("txtName", "北京药厂");
            // A second 北京药厂 is refused with an error on txtName.
            Call("btnAdd_Click");
            Assert.NotEqual("", F<ErrorProvider>("error").GetError(F<Control>("txtName")));
            DataTable rows = new BaseInfoBLL().GetBaseInfos('X', "SC");
            Assert.Equal(2, rows.Rows.Count);
            // Codes are numbered 000001 and 000002 in the order added, and the form fills ChsCode
            // itself, SHYC for 上海药厂.
            Assert.Equal("000002", rows.Rows[1]["Code"]);
            Assert.Equal("SHYC", rows.Rows[1]["ChsCode"]);

            Set("txtName", "上海第一药厂");
            Call("btnEdit_Click");
            Assert.Equal("上海第一药厂", new BaseInfoBLL().GetBaseInfos('X', "SC").Rows[1]["Name"]);
            // DeleteBaseInfo removes by code; the form's grid shows the one remaining row.
            Call("DeleteBaseInfo", "000001");
            rows = new BaseInfoBLL().GetBaseInfos('X', "SC");
            Assert.Equal(1, rows.Rows.Count);
            Assert.Equal(1, F<DataGridView>("dgvBaseInfo").Rows.Count);
            // Entries go to kind X, node type SC; kind Z stays empty.
            Assert.Equal(0, new BaseInfoBLL().GetBaseInfos('Z', "SC").Rows.Count);
        }
    }
}
