/*
 * These tests drive the stock-maintenance list window, MaintenanceFrm, by reflection, against a
 * fresh test database holding two Western types, one herbal type and stock in each. Each test
 * opens the window with Open and then reaches its private controls and handlers by name through
 * Get and Call. Grid, Msg, Checked, Tab and Node wrap the controls the tests touch. Any modal
 * maintenance dialog, save dialog or message box that a click or key handler opens is caught by
 * OnDialog: its timer hands the first new window of the expected type to a callback and closes and
 * records any other. Dispose then closes every window still open.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CalmeVik.BRIMETEC.DBUtility;
using CalmeVik.BRIMETEC.Facade;
using CalmeVik.BRIMETEC.Windows.Maintenance;
using CalmeVik.BRIMETEC.Windows.Report;
using Xunit;

namespace CalmeVik.BRIMETEC.Tests
{
    /// <summary>
    /// 库存养护窗口：未养护/已养护列表（日期、分类、条码、编码），养护记录，拒绝保存，报表，导出Excel，权限
    /// </summary>
    public class MaintenanceTests : IDisposable
    {
        /// <summary>
        /// This is computed once when the class initializes, with the time part dropped, so every
        /// test measures maintenance dates and picker values from the same day.
        /// </summary>
        static readonly DateTime Today = DateTime.Now.Date;
        /// <summary>
        /// Only Open assigns this field. Every helper that reads the window through Get needs Open
        /// to have run first, or o.GetType() throws on null.
        /// </summary>
        MaintenanceFrm frm;

        /// <summary>
        /// xUnit builds a new instance for each test, so every test starts from a newly created
        /// database with these seed rows. The login is user 1 with role 0, and the tests other than
        /// the permission test rely on it to reach both tabs and every button.
        /// </summary>
        public MaintenanceTests()
        {
            TestDb.Create();
            UserLogin.UserID = 1; UserLogin.UserName = "admin"; UserLogin.RoleID = 0;
            // These switches are set before any window opens. With both kinds of medicine switched
            // on, the herbal tab is present at index 1, which Tab(true) selects.
            SysDispositionFCD.Medicine = SysDispositionFCD.MedicineChinese = true;
            SysDispositionFCD.ChsCodeLike = false;
            // The seed gives Western type 01 the item B1 with a count of 10 and type 02 the item
            // B2 with a count of 5. Herbal type 01 gets a single item with a count of 50. The
            // tests expect each tree's first type node to be selected by default.
            foreach (string row in new string[] {
                "BaseInfo(MdsType,NodeType,Code,Name) values('X','FL','01','抗生素')",
                "BaseInfo(MdsType,NodeType,Code,Name) values('X','FL','02','感冒药')",
                "BaseInfo(MdsType,NodeType,Code,Name) values('Z','FL','01','根茎类')",
                "MdcRoom(BarCode,TypeCode,Name,ChsCode,IsUnSell) values('B1','01','阿莫西林','AMXL',0)",
                "MdcRoom(BarCode,TypeCode,Name,ChsCode,IsUnSell) values('B2','02','感冒灵','GML',0)",
                "MdcBatch(BarCode,InStorageDate,[Count]) values('B1',cdate('2026-01-05'),10)",
                "MdcBatch(BarCode,InStorageDate,[Count]) values('B2',cdate('2026-01-05'),5)",
                "MdcChsRoom(ID,TypeCode,Name,ChsCode,IsUnSell) values('00000001','01','当归','DG',0)",
                "MdcChsBatch(ID,InStorageDate,[Count]) values('00000001',cdate('2026-01-05'),50)" })
            {
                // Each entry holds only the table, the columns and the values, so the insert
                // keyword is prepended here.
                Sql("insert into " + row);
            }
        }

        /// <summary>
        /// OpenForms is copied first because disposing a form removes it from the live collection
        /// during the loop.
        /// </summary>
        public void Dispose()
        {
            // 关闭本测试留下的窗口（列表窗口、报表窗口）
            foreach (Form f in new System.Collections.ArrayList(Application.OpenForms)) { f.Dispose(); }
        }

        static void Sql(string sql) { SQLHelper.ExecuteNonQuery(sql); }

        /// <summary>
        /// This inserts a complete maintenance row by position, with no column list: the ID, the
        /// item code, a fixed in-storage date, a count of 1, the person admin, the maintenance day,
        /// the condition 正常 and an empty last field. The same column order serves both
        /// MdcMaintenance and MdcChsMaintenance.
        /// </summary>
        static void Maintained(string table, string item, string id, DateTime day)
        {
            Sql("insert into " + table + " values('" + id + "','" + item + "',cdate('2026-01-05'),1,'admin',cdate('" + day.ToString("yyyy-MM-dd") + "'),'正常','')");
        }

        /// <summary>
        /// This reads a private instance field by its exact name. A wrong name makes GetField
        /// return null, which throws on GetValue, and a wrong T throws InvalidCastException.
        /// </summary>
        static T Get<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        /// <summary>
        /// This invokes a private instance method by name. An exception thrown inside the handler
        /// arrives wrapped in TargetInvocationException.
        /// </summary>
        static void Call(object o, string name, params object[] args)
        {
            o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args);
        }

        /// <summary>
        /// Runs action; the first modal window of type T that opens meanwhile is handed to answer.
        /// Any other window that opens (a message box) is closed and fails the test.
        /// </summary>
        static void OnDialog<T>(Action<T> answer, Action action, bool opens = true) where T : Form
        {
            T answered = null;
            string other = "";
            // After 20 seconds, a window that was handed to answer but is still open is recorded
            // and closed, so that action can return and the test fails instead of hanging.
            DateTime deadline = DateTime.Now.AddSeconds(20);
            // The windows open before action runs, such as the list window, are snapshotted so
            // they are never answered or closed.
            System.Collections.ArrayList before = new System.Collections.ArrayList(Application.OpenForms);
            // A Windows Forms timer ticks on the UI thread through the message loop. It therefore
            // still fires while action sits inside a modal dialog's own loop.
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                foreach (Form f in new System.Collections.ArrayList(Application.OpenForms))
                {
                    if (f == answered && DateTime.Now > deadline)
                    {
                        other += "still open: " + f.Text + ";";
                        f.Close();
                    }
                    // Hidden windows, windows from the snapshot and the window already answered
                    // are skipped.
                    if (!f.Visible || before.Contains(f) || f == answered) { continue; }
                    // Only the first matching window is answered. When T is Form, the first new
                    // visible window of any kind is answered.
                    if (answered == null && f is T)
                    {
                        answered = (T)f;
                        answer(answered);
                    }
                    else
                    {
                        // An unexpected window, such as a message box, is recorded as its title
                        // plus the text of its first control, then closed so that action can
                        // continue.
                        other += f.Text + ":" + (f.Controls.Count > 0 ? f.Controls[0].Text : "") + ";";
                        f.Close();
                    }
                    // At most one new window is handled per tick, because answering or closing one
                    // changes OpenForms. The remaining windows are dealt with on later ticks.
                    return;
                }
            };
            timer.Start();
            // action runs synchronously. If it shows a modal dialog, it returns only after the
            // timer's callbacks have closed that dialog.
            action();
            // The timer is disposed so that it cannot close windows during later steps of the
            // test.
            timer.Dispose();
            Assert.Equal("", other);
            // With opens false, the test asserts that no window of type T appeared at all.
            Assert.Equal(opens, answered != null);
        }

        /// <summary>Types text into a search box of the list window and presses Enter.</summary>
        void Enter(string box, string text)
        {
            // The handler called is the box's name followed by _KeyDown, so this works only for
            // boxes whose handler follows that naming.
            Get<TextBox>(frm, box).Text = text;
            Call(frm, box + "_KeyDown", null, new KeyEventArgs(Keys.Return));
        }

        static void Click(Control parent, string button) { ((Button)Find(parent, button)).PerformClick(); }

        /// <summary>Fills 养护情况 and presses 确定 in a maintenance dialog.</summary>
        static void Save(Form dialog, string info, string count)
        {
            // The count is filled in before the condition text, then the dialog's
            // btnCheckOutStorage button is clicked.
            Find(dialog, "nebMaintenanceCount").Text = count;
            Find(dialog, "txtMaintenanceInfo").Text = info;
            Click(dialog, "btnCheckOutStorage");
        }

        static void Exit(Form dialog) { Click(dialog, "btnExit"); }

        /// <summary>
        /// The search descends into nested containers and takes the first match. It throws
        /// IndexOutOfRangeException when no control has that name.
        /// </summary>
        static Control Find(Control parent, string name) { return parent.Controls.Find(name, true)[0]; }

        void Open()
        {
            frm = new MaintenanceFrm();
            frm.Show();
            // DoEvents lets the window's load and shown handlers run, so the grid and lblMsg are
            // filled before the first assertion.
            Application.DoEvents();
        }

        DataGridView Grid(bool chs) { return Get<DataGridView>(frm, chs ? "dgveMdcChsCheckStorage" : "dgveMdcCheckStorage"); }
        string Msg() { return Get<Label>(frm, "lblMsg").Text; }
        /// <summary>
        /// Only the radio button being switched on is set; the tests then expect the list and
        /// message to reload for the maintained or unmaintained view.
        /// </summary>
        void Checked(bool on) { Get<RadioButton>(frm, on ? "rdoCheckedStorage" : "rdoUnCheckStorage").Checked = true; }
        void Tab(bool chs) { Get<TabControl>(frm, "tbcMedicine").SelectedIndex = chs ? 1 : 0; }
        void Node(bool chs, int index)
        {
            TreeView tree = Get<TreeView>(frm, chs ? "tvwChsMedicine" : "tvwMedicine");
            // A negative index selects the root node, which lists every type. Otherwise the type
            // child at that index is selected: Node(false, 1) selects the second Western type,
            // whose list shows 感冒灵.
            tree.SelectedNode = index < 0 ? tree.Nodes[0] : tree.Nodes[0].Nodes[index];
        }

        /// <summary>Selects the row holding value, which must not be the grid's last row.</summary>
        static void Select(DataGridView grid, string column, string value)
        {
            // First throws when no row holds the value. The comparison uses value.Equals, so the
            // cell must hold a string that is equal to it.
            DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().First(r => value.Equals(r.Cells[column].Value));
            // The match must sit before the grid's final row, as the summary requires.
            Assert.True(row.Index < grid.RowCount - 1);
            grid.CurrentCell = row.Cells[column];
        }

        static string[] Column(DataGridView grid, string column)
        {
            // Each cell value is converted with ToString, so a null cell in the column throws.
            return grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[column].Value.ToString()).ToArray();
        }

        static string Cell(DataGridView grid, int row, string column) { return grid.Rows[row].Cells[column].Value.ToString(); }

        [Fact]
        public void WesternStockNotYetMaintainedIsListedByRangeTypeBarCodeAndCode()
        {
            // 上上个月养护过的阿莫西林：默认日期（上个月至今）内仍算未养护
            Maintained("MdcMaintenance", "B1", "Y1", Today.AddMonths(-2));
            // The window opens on the first Western type with the default date range. The
            // two-month-old record falls before the range start, so B1 still counts as
            // unmaintained.
            Open();
            Assert.Equal("未养护-抗生素:1条记录", Msg());
            Assert.Equal("阿莫西林", Cell(Grid(false), 0, "Name"));
            Assert.Equal("10", Cell(Grid(false), 0, "Count"));
            Node(false, -1);
            // The root node lists both Western types: B1 and B2, 2 rows.
            Assert.Equal(2, Grid(false).RowCount);
            Node(false, 1);
            Assert.Equal("感冒灵", Cell(Grid(false), 0, "Name"));

            // 条码、编码搜索：未养护时找到的药品直接打开养护窗口
            OnDialog<MdcMaintenanceFrm>(Exit, () => Enter("txtBarCode", "B1"));
            // The barcode search narrows the list to the match, and the message switches to the 找到
            // form.
            Assert.Equal("未养护-找到:1条记录", Msg());
            Assert.Equal("B1", Cell(Grid(false), 0, "BarCode"));
            // The partial code GM finds GML, so the code search matches a leading part of the
            // code.
            OnDialog<MdcMaintenanceFrm>(Exit, () => Enter("txtChsCode", "GM"));
            Assert.Equal("B2", Cell(Grid(false), 0, "BarCode"));

            // 起始日期提前到那次养护之前：阿莫西林成为已养护
            Get<DateTimePicker>(frm, "dtpStart").Value = Today.AddMonths(-3);
            // The node is reselected so that the list reloads with the earlier start date. B1's
            // record now falls inside the range, which leaves only B2 unmaintained.
            Node(false, -1);
            Assert.Equal(1, Grid(false).RowCount);
            Checked(true);
            Assert.Equal("已养护-全部:1条记录", Msg());
            Assert.Equal("正常", Cell(Grid(false), 0, "MaintenanceInfo"));
        }

        [Fact]
        public void HerbalStockNotYetMaintainedIsListedByTypeIdAndCode()
        {
            Open();
            Tab(true);
            // Switching to the herbal tab relabels the barcode box as the herbal ID box and lists
            // the first herbal type.
            Assert.Equal("中药ID", Get<Label>(frm, "lblBarCode").Text);
            Assert.Equal("未养护-根茎类:1条记录", Msg());
            Assert.Equal("当归", Cell(Grid(true), 0, "Name"));
            Assert.Equal("50", Cell(Grid(true), 0, "Count"));
            OnDialog<MdcChsMaintenanceFrm>(Exit, () => Enter("txtBarCode", "00000001"));
            Assert.Equal("00000001", Cell(Grid(true), 0, "ID"));
            OnDialog<MdcChsMaintenanceFrm>(Exit, () => Enter("txtChsCode", "DG"));
            Assert.Equal("未养护-找到:1条记录", Msg());
            // This call is not wrapped in OnDialog, so the search for an unknown code must open no
            // window; it must only empty the grid.
            Enter("txtChsCode", "XX");
            Assert.Equal(0, Grid(true).RowCount);
        }

        [Fact]
        public void RecordingWesternMaintenanceMovesTheRowToMaintainedAndAnEditKeepsItsId()
        {
            // A second type 01 item is added so that, after B1 is saved, type 01 still shows
            // exactly one unmaintained row.
            Sql("insert into MdcRoom(BarCode,TypeCode,Name,ChsCode,IsUnSell) values('B3','01','头孢拉定','TBLD',0)");
            Sql("insert into MdcBatch(BarCode,InStorageDate,[Count]) values('B3',cdate('2026-01-05'),4)");
            Open();
            Select(Grid(false), "BarCode", "B1");
            // The next ID is read before saving, and the saved record must carry this same ID.
            string id = new MaintenanceFCD().GetNewMaintenanceID();
            OnDialog<MdcMaintenanceFrm>(d =>
            {
                Assert.Equal("阿莫西林", Find(d, "txtName").Text);
                // The dialog is prefilled with the item's name and its stock count of 10. The test
                // then saves a count of 8.
                Assert.Equal("10", Find(d, "nebMaintenanceCount").Text);
                Save(d, "包装完好", "8");
            }, () => Click(frm, "btnCheckStorage"));
            Assert.Equal(new[] { "B3" }, Column(Grid(false), "BarCode"));
            Assert.Equal("未养护-抗生素:1条记录", Msg());

            Checked(true);
            Assert.Equal("已养护-抗生素:1条记录", Msg());
            Assert.Equal("包装完好", Cell(Grid(false), 0, "MaintenanceInfo"));
            Assert.Equal("8", Cell(Grid(false), 0, "MaintenanceCount"));
            Assert.Equal("admin", Cell(Grid(false), 0, "MaintenancePerson"));
            Assert.Equal(id, Cell(Grid(false), 0, "MaintenanceID"));

            // 已养护的记录再次打开：显示保存的内容，修改后仍是同一条
            OnDialog<MdcMaintenanceFrm>(d =>
            {
                Assert.Equal("包装完好", Find(d, "txtMaintenanceInfo").Text);
                // On reopening, the stored ID shows in lblConsumptionID. Saving again updates that
                // record, so the table still holds one row, with the new condition and today's
                // date.
                Assert.Equal(id, Find(d, "lblConsumptionID").Text);
                Save(d, "受潮", "8");
            }, () => Call(frm, "dgveMdcCheckStorage_CellDoubleClick", null, null));
            DataTable saved = SQLHelper.ExecuteDataTable("select * from MdcMaintenance");
            Assert.Equal(1, saved.Rows.Count);
            Assert.Equal("受潮", saved.Rows[0]["MaintenanceInfo"].ToString());
            Assert.Equal(Today, Convert.ToDateTime(saved.Rows[0]["MaintenanceDate"]));
        }

        [Fact]
        public void RecordingHerbalMaintenanceMovesTheRowToMaintained()
        {
            Sql("insert into MdcChsRoom(ID,TypeCode,Name,ChsCode,IsUnSell) values('00000002','01','黄芪','HQ',0)");
            Sql("insert into MdcChsBatch(ID,InStorageDate,[Count]) values('00000002',cdate('2026-01-05'),30)");
            Open();
            Tab(true);
            Select(Grid(true), "ID", "00000001");
            // The herbal dialog is prefilled with the stock count, and the test saves the full 50.
            OnDialog<MdcChsMaintenanceFrm>(d => Save(d, "无虫蛀", "50"),
                () => Click(frm, "btnCheckStorage"));
            Assert.Equal(new[] { "00000002" }, Column(Grid(true), "ID"));
            Checked(true);
            Assert.Equal("已养护-根茎类:1条记录", Msg());
            Assert.Equal("无虫蛀", Cell(Grid(true), 0, "MaintenanceInfo"));
            Assert.Equal("00000001", Cell(Grid(true), 0, "ID"));
        }

        [Fact]
        public void SearchReloadsTheListForTheDatesSet()
        {
            // Records 20 and 2 days old fall inside the default range, which starts one month
            // back, so both are listed. A start 5 days back leaves only the 2-day-old record: Y2
            // for Western, Y4 for herbal.
            Maintained("MdcMaintenance", "B1", "Y1", Today.AddDays(-20));
            Maintained("MdcMaintenance", "B1", "Y2", Today.AddDays(-2));
            Maintained("MdcChsMaintenance", "00000001", "Y3", Today.AddDays(-20));
            Maintained("MdcChsMaintenance", "00000001", "Y4", Today.AddDays(-2));
            Open();
            foreach (bool chs in new bool[] { false, true })
            {
                Tab(chs);
                Checked(true);
                Assert.Equal(2, Grid(chs).RowCount);
                Get<DateTimePicker>(frm, "dtpStart").Value = Today.AddDays(-5);
                Call(frm, "btnFind_Click", null, EventArgs.Empty);
                Assert.Equal(new[] { chs ? "Y4" : "Y2" }, Column(Grid(chs), "MaintenanceID"));
                // The start is put back to one month ago so that the herbal pass begins with the
                // same range as the Western one.
                Get<DateTimePicker>(frm, "dtpStart").Value = Today.AddMonths(-1);
            }
        }

        [Fact]
        public void AMaintenanceWithoutItsConditionIsRefusedAndTheRowStays()
        {
            Open();
            foreach (bool chs in new bool[] { false, true })
            {
                Tab(chs);
                // Form is used as the type because the dialog class differs between the two tabs.
                OnDialog<Form>(d =>
                {
                    // A condition of only spaces is refused: the dialog stays open and the error
                    // provider marks the condition box.
                    Save(d, "  ", "1");
                    Assert.True(d.Visible);
                    Assert.Equal("未录入养护情况！", Get<ErrorProvider>(d, "error").GetError(Find(d, "txtMaintenanceInfo")));
                    Click(d, "btnExit");
                }, () => Click(frm, "btnCheckStorage"));
                // Each tab's selected type still has its single unmaintained row, and neither
                // maintenance table gained a record.
                Assert.Equal(1, Grid(chs).RowCount);
            }
            Assert.Equal(0, SQLHelper.ExecuteDataTable("select * from MdcMaintenance").Rows.Count);
            Assert.Equal(0, SQLHelper.ExecuteDataTable("select * from MdcChsMaintenance").Rows.Count);
        }

        [Fact]
        public void TheMaintenanceReportsShowTheRecordsOfTheRange()
        {
            // 报表只列日期范围内的养护记录
            Maintained("MdcMaintenance", "B1", "Y1", Today);
            // The records of a year ago fall outside the report's range, so each report lists only
            // today's item.
            Maintained("MdcMaintenance", "B2", "Y2", Today.AddYears(-1));
            Maintained("MdcChsMaintenance", "00000001", "Z1", Today.AddYears(-1));
            Maintained("MdcChsMaintenance", "00000001", "Z2", Today);
            Open();
            // The click is not wrapped in OnDialog, so the report window opens without blocking.
            // It is reached through the static ReportTemplate.CurReportViewer.
            Click(frm, "btnReport");
            Form report = ReportTemplate.CurReportViewer.FindForm();
            Assert.Equal("药品养护记录表", report.Text);
            DataGridView rows = (DataGridView)Find(ReportTemplate.CurReportViewer, "grdReport");
            Assert.Equal(1, rows.RowCount);
            Assert.Equal("阿莫西林", rows.Rows[0].Cells["Name"].Value);
            // The first report is closed before the herbal report opens, so that CurReportViewer
            // refers to the new one.
            report.Close();

            Tab(true);
            Click(frm, "btnReport");
            report = ReportTemplate.CurReportViewer.FindForm();
            Assert.Equal("中药养护记录表", report.Text);
            rows = (DataGridView)Find(ReportTemplate.CurReportViewer, "grdReport");
            Assert.Equal(1, rows.RowCount);
            Assert.Equal("当归", rows.Rows[0].Cells["Name"].Value);
            report.Close();
        }

        [Fact]
        public void ExportToExcelSavesTheListedRowsUnderTheOfferedName()
        {
            // A unique folder keeps the exported file from colliding with files of other runs.
            string dir = Path.Combine(Path.GetTempPath(), "maint" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            // This is the file name the save dialog is expected to offer: the list state, the
            // selected type in parentheses and today's date.
            string name = "未养护-(抗生素)" + Today.ToString("yyMMdd") + ".xls";
            try
            {
                // Mono's save dialog opens in the folder it remembers (else the current one) and
                // saves only there: it is pointed at the temp folder, and forgets it afterwards.
                DialogFolder(dir);
                Open();
                int last = -1;
                // Completed reports progress. The export must end by reporting 100.
                frm.Completed += delegate(int present) { last = present; };
                // The save dialog offers the list's name; save.
                OnDialog<Form>(d => d.BeginInvoke((MethodInvoker)delegate
                {
                    Assert.NotNull(Find(d, name, "ComboBox"));
                    d.AcceptButton.PerformClick();
                }), () => Click(frm, "btnExcel"));
                Assert.Equal(100, last);
                using (FileStream stream = File.OpenRead(Path.Combine(dir, name)))
                {
                    NPOI.SS.UserModel.ISheet sheet = new NPOI.HSSF.UserModel.HSSFWorkbook(stream).GetSheetAt(0);
                    // LastRowNum is zero-based, so 1 means a header row plus one data row: B1, the
                    // only item of the first type.
                    Assert.Equal(1, sheet.LastRowNum);
                    Assert.Equal("分类", sheet.GetRow(0).GetCell(0).StringCellValue);
                    int nameCell = 0;
                    // The 名称 column is located by scanning the header row. A header without it
                    // makes GetCell return null and throw.
                    while (sheet.GetRow(0).GetCell(nameCell).StringCellValue != "名称") { nameCell++; }
                    Assert.Equal("阿莫西林", sheet.GetRow(1).GetCell(nameCell).StringCellValue);
                }
            }
            finally
            {
                // The remembered folder is cleared even when the test fails, so later dialogs do
                // not open in a deleted folder.
                DialogFolder(null);
                Directory.Delete(dir, true);
            }
        }

        /// <summary>Sets the folder Mono's file dialogs remember (null: none, they open in the current one).</summary>
        static void DialogFolder(string folder)
        {
            // MWFConfig is looked up inside the Windows Forms assembly and its static SetValue
            // method is called. A null folder clears the remembered value.
            typeof(Form).Assembly.GetType("System.Windows.Forms.MWFConfig").GetMethod("SetValue", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
                .Invoke(null, new object[] { "FileDialog", "LastFolder", folder });
        }

        [Fact]
        public void ARoleSeesOnlyWhatItsMaintenancePermissionsAllow()
        {
            // 角色2：药品养护 查看(1701)+报表(1702)；无中药养护权限
            Sql("insert into RolePermission(RoleID,Code) values(2,'X1701')");
            Sql("insert into RolePermission(RoleID,Code) values(2,'X1702')");
            // Role 2 gets its permissions only from the RolePermission rows inserted here.
            UserLogin.RoleID = 2;
            Open();
            // Without the herbal permission, only one tab remains. Report is enabled while Excel
            // and the maintenance button are not.
            Assert.Equal(1, Get<TabControl>(frm, "tbcMedicine").TabCount);
            Assert.True(Find(frm, "btnReport").Enabled);
            Assert.False(Find(frm, "btnExcel").Enabled);
            Assert.False(Find(frm, "btnCheckStorage").Enabled);
            // With opens false and Form as the type, the double-click must open no window of any
            // kind.
            OnDialog<Form>(d => d.Close(), () => Call(frm, "dgveMdcCheckStorage_CellDoubleClick", null, null), false);

            // 加上养护(1703)：可以打开养护窗口
            Sql("insert into RolePermission(RoleID,Code) values(2,'X1703')");
            // Permissions are read when the window opens, so it is disposed and opened again to
            // pick up the new row.
            frm.Dispose();
            Open();
            Assert.True(Find(frm, "btnCheckStorage").Enabled);
            OnDialog<MdcMaintenanceFrm>(Exit, () => Call(frm, "dgveMdcCheckStorage_CellDoubleClick", null, null));
        }

        /// <summary>The control with this text (any text if empty) and type name, or null.</summary>
        static Control Find(Control parent, string text, string type)
        {
            // This is a depth-first search. Each control is tested before its children, and the
            // first match found wins.
            foreach (Control c in parent.Controls)
            {
                if ((text == "" || c.Text == text) && c.GetType().Name == type) { return c; }
                Control inner = Find(c, text, type);
                if (inner != null) { return inner; }
            }
            return null;
        }
    }
}
