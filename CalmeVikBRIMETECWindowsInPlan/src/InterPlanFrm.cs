// 采购计划
using System;
using System.Data;
using System.Windows.Forms;
using CalmeVik.BRIMETEC.Windows.Report ;

namespace CalmeVik.BRIMETEC.Windows.InPlan
{
    /// <summary>
    /// 采购计划
    /// </summary>
    public partial class InterPlanFrm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Signature of the progress callback. The int that the grid exports, the report template,
        /// the user facade and the child dialogs hand to Completing is passed to subscribers
        /// unchanged.
        /// </summary>
        public delegate void CompleteHandler(int present);
        /// <summary>
        /// Raised only through Completing. Every progress source this form listens to feeds this
        /// one event, so a host needs a single subscription to follow exports, reports, searches
        /// and child dialogs.
        /// </summary>
        public event CompleteHandler Completed;

        //药品计划基础支持
        private Facade.InterPlanFCD interPlanFCD = new CalmeVik.BRIMETEC.Facade.InterPlanFCD();

        /// <summary>
        /// Used in two ways. GetRolePermission reads the role's permission codes through it, and
        /// the constructor hooks its DBCompleted event to Completing once those reads are finished.
        /// </summary>
        private Facade.UserFCD userFCD = new CalmeVik.BRIMETEC.Facade.UserFCD();

        //药品计划权限
        private Model.InterPlanPermission interPlanPermission = new CalmeVik.BRIMETEC.Model.InterPlanPermission();

        //中药计划权限
        private Model.InterPlanPermission interChsPlanPermission = new CalmeVik.BRIMETEC.Model.InterPlanPermission();

        //当前计划权限
        private Model.InterPlanPermission SelectPlanPermission = new CalmeVik.BRIMETEC.Model.InterPlanPermission();

        /// <summary>
        /// 构造函数
        /// </summary>
        public InterPlanFrm()
        {
            // Must run first. Every control the rest of the constructor touches is created here,
            // including the tab pages removed below and the grids whose export events are hooked
            // next.
            InitializeComponent();

            // Both grids' Excel export progress is routed to Completing before the configuration
            // checks. A grid whose page is removed later stays hooked but never exports, because
            // btnExcel_Click only exports the grid of the visible page.
            dgveInterChsPlan.ExcelCompelete += new CalmeVik.CSharp.Ctrl.DataGridExtend.ToExcelHandler(Completing);
            dgveInterPlan.ExcelCompelete += new CalmeVik.CSharp.Ctrl.DataGridExtend.ToExcelHandler(Completing);
            // ReportTemplate.Completed is a static event, so this instance receives progress from
            // any report the template raises, not only the two started by btnReport_Click.
            CalmeVik.BRIMETEC.Windows.Report.ReportTemplate.Completed += new CalmeVik.BRIMETEC.Windows.Report.ReportTemplate.CompleteHandler(Completing);
            // System configuration decides which plan kinds exist at all. A page removed here,
            // before Init, never gets grid columns or a category tree. This is why later code
            // checks TabPages.Contains before touching a page's grid.
            if (!Facade.SysDispositionFCD.Medicine)
            {
                this.tbcMedicine.TabPages.Remove(this.tabMdcPage);
            }
            if (!Facade.SysDispositionFCD.MedicineChinese)
            {
                this.tbcMedicine.TabPages.Remove(this.tabChsMdcPage);
            }
            // A UserID of -1 triggers the login dialog. After a cancelled login the constructor
            // returns before Init and the permission reads below.
            if (Facade.UserLogin.UserID == -1)
            {
                Login.LoginFrm frm = new CalmeVik.BRIMETEC.Windows.Login.LoginFrm();
                if (frm.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                {
                    // Application.Exit asks the message loop to end, but this form object is still
                    // created. InterPlanFrm_Shown repeats the UserID == -1 test, so an
                    // uninitialised form closes itself instead of reading its empty trees.
                    System.Windows.Forms.Application.Exit();
                    return;
                }
            }
            // The order of these three calls matters. Init creates the grid columns named Add,
            // Edit and Delete, GetRolePermission fills the permission objects, and
            // CheckRolePermission reads both. Calling CheckRolePermission before Init would look
            // up columns that do not exist yet.
            this.Init();
            this.GetRolePermission();
            this.CheckRolePermission();

            // This handler is hooked last, so the permission queries above report no progress
            // here. In any case, no outside handler can be attached to Completed before the
            // constructor returns.
            this.userFCD.DBCompleted += new CalmeVik.BRIMETEC.Facade.UserFCD.DBCompletedEventHandler(Completing);
        }

        /// <summary>
        /// Single forwarding point for all progress sources. The null test makes it do nothing when
        /// no handler has subscribed, so any source can call it at any time. This includes the
        /// report failure path, which calls it with 100.
        /// </summary>
        private void Completing(int peresent)
        {
            if (this.Completed != null)
            {
                this.Completed(peresent);
            }
        }


        #region 权限管理
        /// <summary>
        /// Fills interPlanPermission and interChsPlanPermission from the current role. It only ever
        /// switches flags on, so the result depends on the objects starting in the state set by
        /// their field initializers. The constructor is its only caller.
        /// </summary>
        private void GetRolePermission()
        {
            //如果是超级用户则添加所有权限
            if (Facade.UserLogin.RoleID == 0)
            {
                // RoleID 0 gets every flag through the constructor that takes true. Unlike the
                // other branch, this branch also replaces SelectPlanPermission, so the toolbar is
                // fully enabled from the first CheckRolePermission call. For other roles
                // SelectPlanPermission keeps its field-initializer instance until a tree load
                // assigns it.
                interPlanPermission = new CalmeVik.BRIMETEC.Model.InterPlanPermission(true);
                interChsPlanPermission = new CalmeVik.BRIMETEC.Model.InterPlanPermission(true);
                SelectPlanPermission = new CalmeVik.BRIMETEC.Model.InterPlanPermission(true);
            }
            else
            {
                #region 药品计划
                // Asks userFCD for the role's codes in the X12 group, which covers the medicine
                // plan. An empty table leaves every flag false, View included, and
                // CheckRolePermission then removes the medicine page.
                DataTable dt = this.userFCD.GetRolePermissionSubCode(Facade.UserLogin.RoleID, "X12");
                foreach (DataRow dr in dt.Rows)
                {
                    // Any row at all grants View, before its code is examined. A role that holds
                    // only an unrecognised X12 code can therefore see the page with every action
                    // disabled.
                    interPlanPermission.View = true; //如果有 X12xxxx 的权限代码则可以查看该表
                    string s = dr["Code"].ToString();
                    // Drops the first character and keeps the next four: a code such as "X12abcd"
                    // yields "12ab". Discarding the group letter lets one set of PermissionConst
                    // values serve both the X12 and the Z12 loops. A code shorter than five
                    // characters throws here.
                    s = s.Substring(1, 4);
                    // These are independent ifs, not else-ifs. A row sets every flag whose
                    // constant equals its four characters, and a row that matches no constant adds
                    // only View.
                    if (PermissionConst.InterPlan_Add.Equals(s))
                    {
                        interPlanPermission.Add = true;
                    }
                    if (PermissionConst.InterPlan_Delete.Equals(s))
                    {
                        interPlanPermission.Delete = true;
                    }
                    if (PermissionConst.InterPlan_Edit.Equals(s))
                    {
                        interPlanPermission.Edit = true;
                    }
                    if (PermissionConst.InterPlan_Excel.Equals(s))
                    {
                        interPlanPermission.Excel = true;
                    }
                    if (PermissionConst.InterPlan_Report.Equals(s))
                    {
                        interPlanPermission.Report = true;
                    }
                    if (PermissionConst.InterPlan_Sys.Equals(s))
                    {
                        interPlanPermission.SysInterPlan = true;
                    }
                    if (PermissionConst.InterPlan_Find.Equals(s))
                    {
                        interPlanPermission.Find = true;
                    }
                    if (PermissionConst.InterPlan_InPrice.Equals(s))
                    {
                        interPlanPermission.InPriceView = true;
                    }
                    if (PermissionConst.InterPlan_Supply.Equals(s))
                    {
                        interPlanPermission.Supply = true;
                    }
                }
                #endregion

                #region 中药计划
                // Same walk over the Z12 group for the Chinese medicine plan. It compares against
                // the same InterPlan_* constants, because the leading letter has already been
                // stripped.
                DataTable dt1 = this.userFCD.GetRolePermissionSubCode(Facade.UserLogin.RoleID, "Z12");
                foreach (DataRow dr in dt1.Rows)
                {
                    interChsPlanPermission.View = true; //如果有 Z12xxxx 的权限代码则可以查看该表
                    string s = dr["Code"].ToString();
                    s = s.Substring(1, 4);
                    if (PermissionConst.InterPlan_Add.Equals(s))
                    {
                        interChsPlanPermission.Add = true;
                    }
                    if (PermissionConst.InterPlan_Delete.Equals(s))
                    {
                        interChsPlanPermission.Delete = true;
                    }
                    if (PermissionConst.InterPlan_Edit.Equals(s))
                    {
                        interChsPlanPermission.Edit = true;
                    }
                    if (PermissionConst.InterPlan_Excel.Equals(s))
                    {
                        interChsPlanPermission.Excel = true;
                    }
                    if (PermissionConst.InterPlan_Report.Equals(s))
                    {
                        interChsPlanPermission.Report = true;
                    }
                    if (PermissionConst.InterPlan_Sys.Equals(s))
                    {
                        interChsPlanPermission.SysInterPlan = true;
                    }
                    if (PermissionConst.InterPlan_Find.Equals(s))
                    {
                        interChsPlanPermission.Find = true;
                    }
                    if (PermissionConst.InterPlan_InPrice.Equals(s))
                    {
                        interChsPlanPermission.InPriceView = true;
                    }
                    if (PermissionConst.InterPlan_Supply.Equals(s))
                    {
                        interChsPlanPermission.Supply = true;
                    }
                }
                #endregion
            }
        }

        /// <summary>
        /// Applies permissions to the UI in two layers. Toolbar buttons and menu items follow
        /// SelectPlanPermission, which is the permission object of the plan most recently loaded.
        /// Each grid's Add, Edit and Delete image columns follow that grid's own permission object.
        /// </summary>
        private void CheckRolePermission()
        {
            // Nothing in this form adds a page back, so a page removed here stays removed for the
            // rest of the form's life.
            if (!interPlanPermission.View)
            {
                this.tbcMedicine.TabPages.Remove(tabMdcPage);
            }
            if (!interChsPlanPermission.View)
            {
                this.tbcMedicine.TabPages.Remove(tabChsMdcPage);
            }

            //功能按钮和菜单权限
            this.mnuSysAuto.Enabled = this.btnAutoPlan.Enabled = SelectPlanPermission.SysInterPlan;
            // The report has no context-menu counterpart, so only the button follows the Report
            // flag.
            this.btnReport.Enabled = SelectPlanPermission.Report;
            this.btnExcel.Enabled = this.mnuExcel.Enabled = SelectPlanPermission.Excel;
            this.munItemAdd.Enabled = SelectPlanPermission.Add;
            this.munItemEdit.Enabled = SelectPlanPermission.Edit;
            this.munItemDelete.Enabled = SelectPlanPermission.Delete;
            // Clearing the whole plan is governed by the Delete flag, so both the toolbar Clear
            // button and the Clear All menu item follow it.
            this.btnClear.Enabled = this.mnuClearAll.Enabled = SelectPlanPermission.Delete;
            this.nmuFind.Enabled = this.btnFind.Enabled = SelectPlanPermission.Find;
            // The supply button is hidden, rather than greyed out, when the Supply flag is off.
            this.btnSupply.Visible = SelectPlanPermission.Supply;
            this.mnuInPrice.Enabled = SelectPlanPermission.InPriceView;

            //操作列的隐藏
            if (this.tbcMedicine.TabPages.Contains(tabMdcPage))
            {
                // Column lookups by name need a grid built by Init. The Contains guard skips pages
                // that are gone, including pages removed before Init. Their grids have no columns,
                // so Columns["Add"] would return null.
                this.dgveInterPlan.Columns["Add"].Visible = interPlanPermission.Add;
                this.dgveInterPlan.Columns["Edit"].Visible = interPlanPermission.Edit;
                this.dgveInterPlan.Columns["Delete"].Visible = interPlanPermission.Delete;
            }
            if (this.tbcMedicine.TabPages.Contains(tabChsMdcPage))
            {
                this.dgveInterChsPlan.Columns["Add"].Visible = interChsPlanPermission.Add;
                this.dgveInterChsPlan.Columns["Edit"].Visible = interChsPlanPermission.Edit;
                this.dgveInterChsPlan.Columns["Delete"].Visible = interChsPlanPermission.Delete;
            }
        }
        #endregion

        #region 基本函数
        /// <summary>
        /// Sets the medicine grid's display order, widths and visibility. DisplayIndex is
        /// independent of the order InitMdcGrid added the columns: Unit was added third and Count
        /// fourth, yet Count shows at position 2 and Unit at 3. It is reapplied after each rebind
        /// and on every switch to the medicine tab.
        /// </summary>
        void GridColumnOrder()
        {
            this.dgveInterPlan.Columns["Type"].DisplayIndex = 0;
            // The later assignment of 70 overwrites this width of 100, so 70 is the width that
            // takes effect.
            this.dgveInterPlan.Columns["Type"].Width = 100;
            this.dgveInterPlan.Columns["Name"].DisplayIndex = 1;
            this.dgveInterPlan.Columns["Count"].DisplayIndex = 2;
            this.dgveInterPlan.Columns["Unit"].DisplayIndex = 3;
            this.dgveInterPlan.Columns["DrugForm"].DisplayIndex = 4;
            this.dgveInterPlan.Columns["Price"].DisplayIndex = 5;
            this.dgveInterPlan.Columns["ProductionFactory"].DisplayIndex = 6;
            this.dgveInterPlan.Columns["LicenseTitle"].DisplayIndex = 7;
            this.dgveInterPlan.Columns["Standards"].DisplayIndex = 8;
            this.dgveInterPlan.Columns["SupplyFactory"].DisplayIndex = 9;
            this.dgveInterPlan.Columns["InDate"].DisplayIndex = 10;

            // The code and lookup columns are placed after the visible data and then hidden below.
            // DrugFormCode gets no DisplayIndex and ends wherever the other moves leave it. It is
            // hidden as well.
            this.dgveInterPlan.Columns["BarCode"].DisplayIndex = 11;
            this.dgveInterPlan.Columns["TypeCode"].DisplayIndex = 12;
            this.dgveInterPlan.Columns["UnitCode"].DisplayIndex = 13;
            this.dgveInterPlan.Columns["ProductionFactoryCode"].DisplayIndex = 14;
            this.dgveInterPlan.Columns["SupplyFactoryCode"].DisplayIndex = 15;
            this.dgveInterPlan.Columns["ChsCode"].DisplayIndex = 16;

            this.dgveInterPlan.Columns["Worker"].DisplayIndex = 17;
            // The three image columns sit last. Their names are the keys that the CellClick switch
            // uses and that CheckRolePermission and ShowData look up.
            this.dgveInterPlan.Columns["Add"].DisplayIndex = 18;
            this.dgveInterPlan.Columns["Edit"].DisplayIndex = 19;
            this.dgveInterPlan.Columns["Delete"].DisplayIndex = 20;

            this.dgveInterPlan.Columns["Type"].Width = 70;
            this.dgveInterPlan.Columns["Name"].Width = 100;
            this.dgveInterPlan.Columns["Unit"].Width = 40;
            this.dgveInterPlan.Columns["Count"].Width = 60;
            this.dgveInterPlan.Columns["Price"].Width = 60;
            this.dgveInterPlan.Columns["ProductionFactory"].Width = 100;
            this.dgveInterPlan.Columns["LicenseTitle"].Width = 60;
            this.dgveInterPlan.Columns["Standards"].Width = 60;
            this.dgveInterPlan.Columns["SupplyFactory"].Width = 100;
            this.dgveInterPlan.Columns["InDate"].Width = 70;

            this.dgveInterPlan.Columns["Add"].Width = 40;
            this.dgveInterPlan.Columns["Edit"].Width = 40;
            this.dgveInterPlan.Columns["Delete"].Width = 40;
            this.dgveInterPlan.Columns["DrugForm"].Width = 55;
            this.dgveInterPlan.RowHeadersWidth = 25;

            // Hidden columns stay bound. Delete can still read BarCode from the selected row, and
            // ShowData can still write the codes and ChsCode back into it.
            this.dgveInterPlan.Columns["BarCode"].Visible = false;
            this.dgveInterPlan.Columns["TypeCode"].Visible = false;
            this.dgveInterPlan.Columns["UnitCode"].Visible = false;
            this.dgveInterPlan.Columns["ProductionFactoryCode"].Visible = false;
            this.dgveInterPlan.Columns["SupplyFactoryCode"].Visible = false;
            this.dgveInterPlan.Columns["ChsCode"].Visible = false;
            this.dgveInterPlan.Columns["DrugFormCode"].Visible = false;
        }

        /// <summary>
        /// 构造药品计划显示栏
        /// </summary>
        void InitMdcGrid()
        {
            // Clears first so a rebuild cannot leave duplicate column names. Each DataPropertyName
            // ties a column to the DataTable field of the same name when ShowData binds a table.
            // Name is the key every other method uses to find the column.
            this.dgveInterPlan.Columns.Clear();
            DataGridViewTextBoxColumn column1 = new DataGridViewTextBoxColumn();
            column1.HeaderText = "分类";
            column1.DataPropertyName = "Type";
            column1.Name = "Type";
            this.dgveInterPlan.Columns.Add(column1);

            DataGridViewTextBoxColumn column2 = new DataGridViewTextBoxColumn();
            column2.HeaderText = "名称";
            column2.DataPropertyName = "Name";
            column2.Name = "Name";
            this.dgveInterPlan.Columns.Add(column2);

            DataGridViewTextBoxColumn column3 = new DataGridViewTextBoxColumn();
            column3.HeaderText = "单位";
            column3.DataPropertyName = "Unit";
            column3.Name = "Unit";
            this.dgveInterPlan.Columns.Add(column3);

            // Number-edit columns. A DecimalLength of 0 keeps the planned quantity whole, the
            // price column below shows two decimals, and the Chinese grid's price shows four.
            CSharp.Ctrl.NumEditDataGridViewColumn column4 = new CalmeVik.CSharp.Ctrl.NumEditDataGridViewColumn();
            column4.HeaderText = "采购数量";
            column4.DataPropertyName = "Count";
            column4.Name = "Count";
            column4.DecimalLength = 0;
            this.dgveInterPlan.Columns.Add(column4);

            CSharp.Ctrl.NumEditDataGridViewColumn column5 = new CalmeVik.CSharp.Ctrl.NumEditDataGridViewColumn();
            column5.HeaderText = "进价";
            column5.DataPropertyName = "Price";
            column5.Name = "Price";
            column5.DecimalLength = 2;
            this.dgveInterPlan.Columns.Add(column5);

            DataGridViewTextBoxColumn column6 = new DataGridViewTextBoxColumn();
            column6.HeaderText = "生产厂商";
            column6.DataPropertyName = "ProductionFactory";
            column6.Name = "ProductionFactory";
            this.dgveInterPlan.Columns.Add(column6);

            DataGridViewTextBoxColumn column7 = new DataGridViewTextBoxColumn();
            column7.HeaderText = "批准文号";
            column7.DataPropertyName = "LicenseTitle";
            column7.Name = "LicenseTitle";
            this.dgveInterPlan.Columns.Add(column7);

            DataGridViewTextBoxColumn column8 = new DataGridViewTextBoxColumn();
            column8.HeaderText = "规格";
            column8.DataPropertyName = "Standards";
            column8.Name = "Standards";
            this.dgveInterPlan.Columns.Add(column8);

            DataGridViewTextBoxColumn column9 = new DataGridViewTextBoxColumn();
            column9.HeaderText = "供应厂商";
            column9.DataPropertyName = "SupplyFactory";
            column9.Name = "SupplyFactory";
            this.dgveInterPlan.Columns.Add(column9);

            // Calendar column for the plan date. ShowData(InterPlanView) writes into it a string
            // in yyyy-MM-dd form.
            CSharp.Ctrl.CalendarColumn column10 = new CalmeVik.CSharp.Ctrl.CalendarColumn();
            column10.HeaderText = "计划时间";
            column10.DataPropertyName = "InDate";
            column10.Name = "InDate";
            this.dgveInterPlan.Columns.Add(column10);

            DataGridViewTextBoxColumn column11 = new DataGridViewTextBoxColumn();
            column11.HeaderText = "条形码";
            column11.DataPropertyName = "BarCode";
            column11.Name = "BarCode";
            this.dgveInterPlan.Columns.Add(column11);

            DataGridViewTextBoxColumn column12 = new DataGridViewTextBoxColumn();
            column12.HeaderText = "分类代码";
            column12.DataPropertyName = "TypeCode";
            column12.Name = "TypeCode";
            this.dgveInterPlan.Columns.Add(column12);

            DataGridViewTextBoxColumn column19 = new DataGridViewTextBoxColumn();
            column19.HeaderText = "剂型代码";
            column19.DataPropertyName = "DrugFormCode";
            column19.Name = "DrugFormCode";
            this.dgveInterPlan.Columns.Add(column19);

            DataGridViewTextBoxColumn column20 = new DataGridViewTextBoxColumn();
            column20.HeaderText = "剂型";
            column20.DataPropertyName = "DrugForm";
            column20.Name = "DrugForm";
            this.dgveInterPlan.Columns.Add(column20);

            DataGridViewTextBoxColumn column13 = new DataGridViewTextBoxColumn();
            column13.HeaderText = "单位代码";
            column13.DataPropertyName = "UnitCode";
            column13.Name = "UnitCode";
            this.dgveInterPlan.Columns.Add(column13);

            DataGridViewTextBoxColumn column14 = new DataGridViewTextBoxColumn();
            column14.HeaderText = "生产厂商代码";
            column14.DataPropertyName = "ProductionFactoryCode";
            column14.Name = "ProductionFactoryCode";
            this.dgveInterPlan.Columns.Add(column14);

            DataGridViewTextBoxColumn column15 = new DataGridViewTextBoxColumn();
            column15.HeaderText = "供应厂商代码";
            column15.DataPropertyName = "SupplyFactoryCode";
            column15.Name = "SupplyFactoryCode";
            this.dgveInterPlan.Columns.Add(column15);

            DataGridViewTextBoxColumn column16 = new DataGridViewTextBoxColumn();
            column16.HeaderText = "拼音码";
            column16.DataPropertyName = "ChsCode";
            column16.Name = "ChsCode";
            this.dgveInterPlan.Columns.Add(column16);

            DataGridViewTextBoxColumn column17 = new DataGridViewTextBoxColumn();
            column17.HeaderText = "采购人员";
            column17.DataPropertyName = "Worker";
            column17.Name = "Worker";
            this.dgveInterPlan.Columns.Add(column17);

            // Image columns have no DataPropertyName, so every row shows the same fixed icon and
            // the column works as a per-row button. Zoom scales the icon to the 40-pixel width set
            // in GridColumnOrder.
            DataGridViewImageColumn imgAdd = new DataGridViewImageColumn();
            imgAdd.HeaderText = "添加";
            imgAdd.Name = "Add";
            imgAdd.Image = Properties.Resources.FORMATDO;
            imgAdd.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Zoom;
            this.dgveInterPlan.Columns.Add(imgAdd);

            DataGridViewImageColumn imgEdit = new DataGridViewImageColumn();
            imgEdit.HeaderText = "修改";
            imgEdit.Name = "Edit";
            imgEdit.Image = Properties.Resources.FORMATED;
            imgEdit.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Zoom;
            this.dgveInterPlan.Columns.Add(imgEdit);

            DataGridViewImageColumn imgDelete = new DataGridViewImageColumn();
            imgDelete.HeaderText = "删除";
            imgDelete.Name = "Delete";
            imgDelete.Image = Properties.Resources.Delete1;
            imgDelete.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Zoom;
            this.dgveInterPlan.Columns.Add(imgDelete);

            // The ordering is applied immediately, so the grid has its final layout even before
            // any data is bound.
            GridColumnOrder();
        }

        /// <summary>
        /// Chinese-grid counterpart of GridColumnOrder. There is no drug form, licence or barcode
        /// column, and ProductionArea takes the place of ProductionFactory. ChsMdcID is the hidden
        /// key that DeleteChs sends to the facade.
        /// </summary>
        void GridChsColumnOrder()
        {
            this.dgveInterChsPlan.Columns["Type"].DisplayIndex = 0;
            this.dgveInterChsPlan.Columns["Type"].Width = 100;
            this.dgveInterChsPlan.Columns["Name"].DisplayIndex = 1;
            this.dgveInterChsPlan.Columns["Count"].DisplayIndex = 2;
            this.dgveInterChsPlan.Columns["Unit"].DisplayIndex = 3;
            this.dgveInterChsPlan.Columns["Price"].DisplayIndex = 4;
            this.dgveInterChsPlan.Columns["ProductionArea"].DisplayIndex = 5;
            this.dgveInterChsPlan.Columns["Standards"].DisplayIndex = 6;
            this.dgveInterChsPlan.Columns["SupplyFactory"].DisplayIndex = 7;
            this.dgveInterChsPlan.Columns["InDate"].DisplayIndex = 8;

            this.dgveInterChsPlan.Columns["ChsMdcID"].DisplayIndex = 9;
            this.dgveInterChsPlan.Columns["TypeCode"].DisplayIndex = 10;
            this.dgveInterChsPlan.Columns["UnitCode"].DisplayIndex = 11;
            this.dgveInterChsPlan.Columns["ProductionAreaCode"].DisplayIndex = 12;
            this.dgveInterChsPlan.Columns["SupplyFactoryCode"].DisplayIndex = 13;
            this.dgveInterChsPlan.Columns["ChsCode"].DisplayIndex = 14;

            this.dgveInterChsPlan.Columns["Worker"].DisplayIndex = 15;
            this.dgveInterChsPlan.Columns["Add"].DisplayIndex = 16;
            this.dgveInterChsPlan.Columns["Edit"].DisplayIndex = 17;
            this.dgveInterChsPlan.Columns["Delete"].DisplayIndex = 18;

            this.dgveInterChsPlan.Columns["Type"].Width = 70;
            this.dgveInterChsPlan.Columns["Name"].Width = 100;
            this.dgveInterChsPlan.Columns["Unit"].Width = 40;
            this.dgveInterChsPlan.Columns["Count"].Width = 60;
            this.dgveInterChsPlan.Columns["Price"].Width = 60;
            this.dgveInterChsPlan.Columns["ProductionArea"].Width = 100;
            this.dgveInterChsPlan.Columns["Standards"].Width = 60;
            this.dgveInterChsPlan.Columns["SupplyFactory"].Width = 100;
            this.dgveInterChsPlan.Columns["InDate"].Width = 70;

            this.dgveInterChsPlan.Columns["Add"].Width = 40;
            this.dgveInterChsPlan.Columns["Edit"].Width = 40;
            this.dgveInterChsPlan.Columns["Delete"].Width = 40;
            this.dgveInterChsPlan.RowHeadersWidth = 25;

            this.dgveInterChsPlan.Columns["ChsMdcID"].Visible = false;
            this.dgveInterChsPlan.Columns["TypeCode"].Visible = false;
            this.dgveInterChsPlan.Columns["UnitCode"].Visible = false;
            this.dgveInterChsPlan.Columns["ProductionAreaCode"].Visible = false;
            this.dgveInterChsPlan.Columns["SupplyFactoryCode"].Visible = false;
            this.dgveInterChsPlan.Columns["ChsCode"].Visible = false;
        }

        /// <summary>
        /// Builds the Chinese plan grid the same way InitMdcGrid builds the medicine grid. It adds
        /// 19 columns, 16 bound columns plus the three image columns, then applies
        /// GridChsColumnOrder, which gives them display positions 0 to 18.
        /// </summary>
        void InitMdcChsGrid()
        {
            this.dgveInterChsPlan.Columns.Clear();
            DataGridViewTextBoxColumn column1 = new DataGridViewTextBoxColumn();
            column1.HeaderText = "分类";
            column1.DataPropertyName = "Type";
            column1.Name = "Type";
            this.dgveInterChsPlan.Columns.Add(column1);

            DataGridViewTextBoxColumn column2 = new DataGridViewTextBoxColumn();
            column2.HeaderText = "名称";
            column2.DataPropertyName = "Name";
            column2.Name = "Name";
            this.dgveInterChsPlan.Columns.Add(column2);

            DataGridViewTextBoxColumn column3 = new DataGridViewTextBoxColumn();
            column3.HeaderText = "单位";
            column3.DataPropertyName = "Unit";
            column3.Name = "Unit";
            this.dgveInterChsPlan.Columns.Add(column3);

            CSharp.Ctrl.NumEditDataGridViewColumn column4 = new CalmeVik.CSharp.Ctrl.NumEditDataGridViewColumn();
            column4.HeaderText = "采购数量";
            column4.DataPropertyName = "Count";
            column4.Name = "Count";
            column4.DecimalLength = 0;
            this.dgveInterChsPlan.Columns.Add(column4);

            CSharp.Ctrl.NumEditDataGridViewColumn column5 = new CalmeVik.CSharp.Ctrl.NumEditDataGridViewColumn();
            column5.HeaderText = "进价";
            column5.DataPropertyName = "Price";
            column5.Name = "Price";
            // Four decimals here, against two in the medicine grid's price column.
            column5.DecimalLength = 4;
            this.dgveInterChsPlan.Columns.Add(column5);

            DataGridViewTextBoxColumn column6 = new DataGridViewTextBoxColumn();
            column6.HeaderText = "产地";
            column6.DataPropertyName = "ProductionArea";
            column6.Name = "ProductionArea";
            this.dgveInterChsPlan.Columns.Add(column6);

            DataGridViewTextBoxColumn column8 = new DataGridViewTextBoxColumn();
            column8.HeaderText = "规格";
            column8.DataPropertyName = "Standards";
            column8.Name = "Standards";
            this.dgveInterChsPlan.Columns.Add(column8);

            DataGridViewTextBoxColumn column9 = new DataGridViewTextBoxColumn();
            column9.HeaderText = "供应厂商";
            column9.DataPropertyName = "SupplyFactory";
            column9.Name = "SupplyFactory";
            this.dgveInterChsPlan.Columns.Add(column9);

            CSharp.Ctrl.CalendarColumn column10 = new CalmeVik.CSharp.Ctrl.CalendarColumn();
            column10.HeaderText = "计划时间";
            column10.DataPropertyName = "InDate";
            column10.Name = "InDate";


            this.dgveInterChsPlan.Columns.Add(column10);
            DataGridViewTextBoxColumn column11 = new DataGridViewTextBoxColumn();
            column11.HeaderText = "ChsMdcID";
            column11.DataPropertyName = "ChsMdcID";
            column11.Name = "ChsMdcID";
            this.dgveInterChsPlan.Columns.Add(column11);

            DataGridViewTextBoxColumn column12 = new DataGridViewTextBoxColumn();
            column12.HeaderText = "分类代码";
            column12.DataPropertyName = "TypeCode";
            column12.Name = "TypeCode";
            this.dgveInterChsPlan.Columns.Add(column12);

            DataGridViewTextBoxColumn column13 = new DataGridViewTextBoxColumn();
            column13.HeaderText = "单位代码";
            column13.DataPropertyName = "UnitCode";
            column13.Name = "UnitCode";
            this.dgveInterChsPlan.Columns.Add(column13);

            DataGridViewTextBoxColumn column14 = new DataGridViewTextBoxColumn();
            column14.HeaderText = "出产地区代码";
            column14.DataPropertyName = "ProductionAreaCode";
            column14.Name = "ProductionAreaCode";
            this.dgveInterChsPlan.Columns.Add(column14);

            DataGridViewTextBoxColumn column15 = new DataGridViewTextBoxColumn();
            column15.HeaderText = "供应厂商代码";
            column15.DataPropertyName = "SupplyFactoryCode";
            column15.Name = "SupplyFactoryCode";
            this.dgveInterChsPlan.Columns.Add(column15);

            DataGridViewTextBoxColumn column16 = new DataGridViewTextBoxColumn();
            column16.HeaderText = "拼音码";
            column16.DataPropertyName = "ChsCode";
            column16.Name = "ChsCode";
            this.dgveInterChsPlan.Columns.Add(column16);

            DataGridViewTextBoxColumn column17 = new DataGridViewTextBoxColumn();
            column17.HeaderText = "采购人员";
            column17.DataPropertyName = "Worker";
            column17.Name = "Worker";
            this.dgveInterChsPlan.Columns.Add(column17);

            DataGridViewImageColumn imgAdd = new DataGridViewImageColumn();
            imgAdd.HeaderText = "添加";
            imgAdd.Name = "Add";
            imgAdd.Image = Properties.Resources.FORMATDO;
            imgAdd.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Zoom;
            this.dgveInterChsPlan.Columns.Add(imgAdd);

            DataGridViewImageColumn imgEdit = new DataGridViewImageColumn();
            imgEdit.HeaderText = "修改";
            imgEdit.Name = "Edit";
            imgEdit.Image = Properties.Resources.FORMATED;
            imgEdit.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Zoom;
            this.dgveInterChsPlan.Columns.Add(imgEdit);

            DataGridViewImageColumn imgDelete = new DataGridViewImageColumn();
            imgDelete.HeaderText = "删除";
            imgDelete.Name = "Delete";
            imgDelete.Image = Properties.Resources.Delete1;
            imgDelete.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Zoom;
            this.dgveInterChsPlan.Columns.Add(imgDelete);
            GridChsColumnOrder();
        }

        /// <summary>
        /// 供货厂商
        /// </summary>
        void MdcSupplyFactory()
        {
            // Rebuilds the supplier drop-down for the medicine tab. Two added entries bracket the
            // real list, and the tree handlers switch on their codes: "*" loads every plan row,
            // and "0" loads rows with no supplier through the BySFNull queries. Any other code
            // filters by that supplier.
            this.cboSupplyFactory.Items.Clear();
            this.cboSupplyFactory.ValueMember = "Code";
            this.cboSupplyFactory.DisplayMember = "Name";
            // Items are added directly, not through DataSource.
            // cboSupplyFactory_SelectedIndexChanged reads the chosen Bind back from SelectedItem
            // and stores its Code.
            this.cboSupplyFactory.Items.Add(new Facade.Bind("全部", "*"));
            this.cboSupplyFactory.Items.AddRange(Facade.CommonFCD.GetMdsSupplyFactory());
            this.cboSupplyFactory.Items.Add(new Facade.Bind(" ", "0"));
        }

        /// <summary>
        /// 中药供货厂商
        /// </summary>
        void MdcChsSupplyFactory()
        {
            // Same layout as MdcSupplyFactory, filled from the Chinese medicine supplier list.
            // tbcMedicine_SelectedIndexChanged swaps between the two lists whenever the tab
            // changes.
            this.cboSupplyFactory.Items.Clear();
            this.cboSupplyFactory.ValueMember = "Code";
            this.cboSupplyFactory.DisplayMember = "Name";
            this.cboSupplyFactory.Items.Add(new Facade.Bind("全部", "*"));
            this.cboSupplyFactory.Items.AddRange(Facade.CommonFCD.GetMdsChsSupplyFactory());
            this.cboSupplyFactory.Items.Add(new Facade.Bind(" ", "0"));
        }

        /// <summary>
        /// 初始化采购计划
        /// </summary>
        public void Init()
        {
            //采购计划
            foreach (TabPage tbp in tbcMedicine.TabPages)
            {
                // Only pages still present after the configuration check get a grid and a category
                // tree. Each tree receives one root node from CommonFCD, and Add, AddChs and
                // InterPlanFrm_Shown later rely on Nodes[0].FirstNode.
                switch (tbp.Name)
                {
                    case "tabMdcPage":
                        this.InitMdcGrid();
                        this.tvwMedicine.Nodes.Add(Facade.CommonFCD.GetMdcNodes());
                        break;
                    case "tabChsMdcPage":
                        this.InitMdcChsGrid();
                        this.tvwChsMedicine.Nodes.Add(Facade.CommonFCD.GetMdcChsNodes());
                        break;
                }
            }
            // Picks the supplier list for the page shown first. At least one page must remain:
            // with none, SelectedTab is null and reading its Name throws.
            if (this.tbcMedicine.SelectedTab.Name == "tabMdcPage")
            {
                this.MdcSupplyFactory();
            }
            else
            {
                this.MdcChsSupplyFactory();
            }
        }

        /// <summary>
        /// 显示列表数据
        /// </summary>
        /// <param name="dataTbl">数据源</param>
        void ShowData(DataTable dataTbl)
        {
            // An empty result hides the Edit and Delete columns and greys out the matching menu
            // items and the price analysis item, since no row exists for them to act on. With rows
            // present, each follows its permission flag again.
            if (dataTbl.Rows.Count == 0)
            {
                this.dgveInterPlan.Columns["Edit"].Visible = false;
                this.dgveInterPlan.Columns["Delete"].Visible = false;
                // cmsInterPlan is shared by both grids. These menu states therefore reflect
                // whichever grid was loaded most recently, which is not necessarily the visible
                // one.
                this.cmsInterPlan.Items["munItemEdit"].Enabled = false;
                this.cmsInterPlan.Items["munItemDelete"].Enabled = false;
                this.cmsInterPlan.Items["mnuInPrice"].Enabled = false;
            }
            else
            {
                this.dgveInterPlan.Columns["Edit"].Visible = this.interPlanPermission.Edit;
                this.dgveInterPlan.Columns["Delete"].Visible = this.interPlanPermission.Delete;
                this.cmsInterPlan.Items["munItemEdit"].Enabled = this.interPlanPermission.Edit;
                this.cmsInterPlan.Items["munItemDelete"].Enabled = this.interPlanPermission.Delete;
                this.cmsInterPlan.Items["mnuInPrice"].Enabled = this.interPlanPermission.InPriceView;
            }
            // Binding replaces the previous table. GridColumnOrder is applied again afterwards so
            // the named columns keep their positions and widths.
            this.dgveInterPlan.DataSource = dataTbl;
            this.GridColumnOrder();
        }

        /// <summary>
        /// 显示当前相关信息
        /// </summary>
        /// <param name="inPlan">采购入库</param>
        void ShowData(Model.InterPlanView inPlan)
        {
            // Patches the selected row in place after a successful edit instead of reloading, so
            // the list keeps its order and selection. A selected row is required: with none,
            // SelectedRows[0] throws.
            this.dgveInterPlan.SelectedRows[0].Cells["BarCode"].Value = inPlan.BarCode;
            this.dgveInterPlan.SelectedRows[0].Cells["ChsCode"].Value = inPlan.ChsCode;
            this.dgveInterPlan.SelectedRows[0].Cells["Count"].Value = inPlan.Count;
            // The date goes into the cell as a yyyy-MM-dd string: a four-digit year, then a
            // two-digit month and a two-digit day.
            this.dgveInterPlan.SelectedRows[0].Cells["InDate"].Value = inPlan.InDate.ToString("yyyy-MM-dd");
            this.dgveInterPlan.SelectedRows[0].Cells["LicenseTitle"].Value = inPlan.LicenseTitle;
            this.dgveInterPlan.SelectedRows[0].Cells["Name"].Value = inPlan.Name;
            this.dgveInterPlan.SelectedRows[0].Cells["Price"].Value = inPlan.Price;
            this.dgveInterPlan.SelectedRows[0].Cells["ProductionFactory"].Value = inPlan.ProductionFactory;
            this.dgveInterPlan.SelectedRows[0].Cells["ProductionFactoryCode"].Value = inPlan.ProductionFactoryCode;
            this.dgveInterPlan.SelectedRows[0].Cells["Standards"].Value = inPlan.Standards;
            this.dgveInterPlan.SelectedRows[0].Cells["SupplyFactory"].Value = inPlan.SupplyFactory;
            this.dgveInterPlan.SelectedRows[0].Cells["SupplyFactoryCode"].Value = inPlan.SupplyFactoryCode;
            this.dgveInterPlan.SelectedRows[0].Cells["Type"].Value = inPlan.Type;
            this.dgveInterPlan.SelectedRows[0].Cells["TypeCode"].Value = inPlan.TypeCode;
            this.dgveInterPlan.SelectedRows[0].Cells["Unit"].Value = inPlan.Unit;
            this.dgveInterPlan.SelectedRows[0].Cells["UnitCode"].Value = inPlan.UnitCode;
            this.dgveInterPlan.SelectedRows[0].Cells["DrugForm"].Value = inPlan.DrugForm;
            this.dgveInterPlan.SelectedRows[0].Cells["DrugFormCode"].Value = inPlan.DrugFormCode;
            this.dgveInterPlan.SelectedRows[0].Cells["Worker"].Value = inPlan.Worker;
        }

        /// <summary>
        /// 显示当前相关信息
        /// </summary>
        /// <param name="inPlan">采购入库</param>
        void ShowData(Model.InterChsPlanView inPlan)
        {
            // Chinese counterpart of the row patch. ChsMdcID is written back too, because
            // DeleteChs and later edits read it from this row.
            this.dgveInterChsPlan.SelectedRows[0].Cells["ChsCode"].Value = inPlan.ChsCode;
            this.dgveInterChsPlan.SelectedRows[0].Cells["ChsMdcID"].Value = inPlan.ChsMdcID;
            this.dgveInterChsPlan.SelectedRows[0].Cells["Count"].Value = inPlan.Count;
            this.dgveInterChsPlan.SelectedRows[0].Cells["InDate"].Value = inPlan.InDate.ToString("yyyy-MM-dd");
            this.dgveInterChsPlan.SelectedRows[0].Cells["Name"].Value = inPlan.Name;
            this.dgveInterChsPlan.SelectedRows[0].Cells["Price"].Value = inPlan.Price;
            this.dgveInterChsPlan.SelectedRows[0].Cells["ProductionArea"].Value = inPlan.ProductionArea;
            this.dgveInterChsPlan.SelectedRows[0].Cells["ProductionAreaCode"].Value = inPlan.ProductionAreaCode;
            this.dgveInterChsPlan.SelectedRows[0].Cells["Standards"].Value = inPlan.Standards;
            this.dgveInterChsPlan.SelectedRows[0].Cells["SupplyFactory"].Value = inPlan.SupplyFactory;
            this.dgveInterChsPlan.SelectedRows[0].Cells["SupplyFactoryCode"].Value = inPlan.SupplyFactoryCode;
            this.dgveInterChsPlan.SelectedRows[0].Cells["Type"].Value = inPlan.Type;
            this.dgveInterChsPlan.SelectedRows[0].Cells["TypeCode"].Value = inPlan.TypeCode;
            this.dgveInterChsPlan.SelectedRows[0].Cells["Unit"].Value = inPlan.Unit;
            this.dgveInterChsPlan.SelectedRows[0].Cells["UnitCode"].Value = inPlan.UnitCode;
            this.dgveInterChsPlan.SelectedRows[0].Cells["Worker"].Value = inPlan.Worker;
        }

        /// <summary>
        /// 显示中药采购信息
        /// </summary>
        /// <param name="dataTbl">显示列表</param>
        void ShowChsData(DataTable dataTbl)
        {
            // Same empty-result handling as ShowData, but using the Chinese plan's flags. Because
            // the context menu is shared, this overwrites the menu state left by the last medicine
            // load.
            if (dataTbl.Rows.Count == 0)
            {
                this.dgveInterChsPlan.Columns["Edit"].Visible = false;
                this.dgveInterChsPlan.Columns["Delete"].Visible = false;
                this.cmsInterPlan.Items["munItemEdit"].Enabled = false;
                this.cmsInterPlan.Items["munItemDelete"].Enabled = false;
                this.cmsInterPlan.Items["mnuInPrice"].Enabled = false;
            }
            else
            {
                this.dgveInterChsPlan.Columns["Edit"].Visible = this.interChsPlanPermission.Edit;
                this.dgveInterChsPlan.Columns["Delete"].Visible = this.interChsPlanPermission.Delete;
                this.cmsInterPlan.Items["munItemEdit"].Enabled = this.interChsPlanPermission.Edit;
                this.cmsInterPlan.Items["munItemDelete"].Enabled = this.interChsPlanPermission.Delete;
                this.cmsInterPlan.Items["mnuInPrice"].Enabled = this.interChsPlanPermission.InPriceView;
            }
            this.dgveInterChsPlan.DataSource = dataTbl;
            this.GridChsColumnOrder();
        }

        /// <summary>
        /// 添加采购计划
        /// </summary>
        void AddChs()
        {
            // Every add, edit and delete method checks its own flag. The toolbar, menu, key and
            // cell-click paths that reach it therefore cannot act without the permission, even
            // where a column or item is still showing.
            if (!interChsPlanPermission.Add)
            {
                return;
            }
            Model.InterChsPlanView model = new CalmeVik.BRIMETEC.Model.InterChsPlanView();
            // The new entry is prefilled with the category selected in the tree. A tagged node
            // supplies its text and code. The untagged node falls back to the text of the root's
            // first child together with the fixed code "000000". With no node selected, the model
            // keeps its defaults.
            if (this.tvwChsMedicine.SelectedNode != null)
            {
                if (this.tvwChsMedicine.SelectedNode.Tag != null)
                {
                    model.Type = this.tvwChsMedicine.SelectedNode.Text;
                    model.TypeCode = this.tvwChsMedicine.SelectedNode.Tag as string;
                }
                else
                {
                    model.Type = this.tvwChsMedicine.Nodes[0].FirstNode.Text;
                    model.TypeCode = "000000";
                }
            }
            // The dialog's result is not checked. The current tab is reloaded through
            // munItemRefresh_Click however the dialog closes.
            InterChsPlanEdit frm = new InterChsPlanEdit(model);
            frm.ShowDialog();
            this.munItemRefresh_Click(null, null);
        }

        /// <summary>
        /// 编辑中药计划
        /// </summary>
        void EditChs()
        {
            if (!interChsPlanPermission.Edit)
            {
                return;
            }
            // ToModelValue builds the model from the Chinese grid, and the dialog edits it. OK
            // patches the selected row from CurInterChsPlanView; any other result reloads the
            // whole tab instead.
            Model.InterChsPlanView model = Common.Tool.ToModelValue(this.dgveInterChsPlan, new Model.InterChsPlanView()) as Model.InterChsPlanView;
            InterChsPlanEdit frm = new InterChsPlanEdit(model);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                this.ShowData(frm.CurInterChsPlanView);
            }
            else
            {
                this.munItemRefresh_Click(null, null);
            }
        }

        /// <summary>
        /// 删除中药计划
        /// </summary>
        void DeleteChs()
        {
            if (!interChsPlanPermission.Delete)
            {
                return;
            }
            // Both conditions must hold: a row is selected, and the user answers Yes in a
            // confirmation that shows that row's Name. The && operator keeps the dialog from
            // opening when nothing is selected.
            if (this.dgveInterChsPlan.SelectedRows.Count > 0 &&
                MessageBox.Show(string.Format("确定删除［{0}］记录吗？", this.dgveInterChsPlan.SelectedRows[0].Cells["Name"].Value.ToString()), "提示：", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // The facade deletes by ChsMdcID and Name and returns a count. Only a positive
                // count removes the row locally, by deleting its bound DataRowView, which takes it
                // out of the grid without a new query. A count of zero leaves the grid unchanged
                // and shows no message.
                if (this.interPlanFCD.DeleteInterChsPlan(this.dgveInterChsPlan.SelectedRows[0].Cells["ChsMdcID"].Value.ToString(), this.dgveInterChsPlan.SelectedRows[0].Cells["Name"].Value.ToString()) > 0)
                {
                    ((DataRowView)this.dgveInterChsPlan.SelectedRows[0].DataBoundItem).Delete();
                }
            }
        }

        /// <summary>
        /// 添加采购计划
        /// </summary>
        void Add()
        {
            if (!interPlanPermission.Add)
            {
                return;
            }
            // Same prefill as AddChs, except that the untagged-node fallback sets only Type and
            // leaves TypeCode at the model's default.
            Model.InterPlanView model = new CalmeVik.BRIMETEC.Model.InterPlanView();
            if (this.tvwMedicine.SelectedNode != null)
            {
                if (this.tvwMedicine.SelectedNode.Tag != null)
                {
                    model.Type = this.tvwMedicine.SelectedNode.Text;
                    model.TypeCode = this.tvwMedicine.SelectedNode.Tag as string;
                }
                else
                {
                    model.Type = this.tvwMedicine.Nodes[0].FirstNode.Text;
                }
            }
            InterPlanEdit frm = new InterPlanEdit(model);
            frm.ShowDialog();
            this.munItemRefresh_Click(null, null);
        }

        /// <summary>
        /// 编辑药品计划
        /// </summary>
        void Edit()
        {
            // Mirrors EditChs for the medicine grid. Double-click, the Home key, the Edit column,
            // the menu item and a single pinyin match all lead here.
            if (!interPlanPermission.Edit)
            {
                return;
            }
            Model.InterPlanView model = Common.Tool.ToModelValue(this.dgveInterPlan, new Model.InterPlanView()) as Model.InterPlanView;
            InterPlanEdit frm = new InterPlanEdit(model);
            // OK patches the row from CurInterPlanView. Cancel, or any other result, reloads the
            // current tab.
            if (frm.ShowDialog() == DialogResult.OK)
            {
                this.ShowData(frm.CurInterPlanView);
            }
            else
            {
                this.munItemRefresh_Click(null, null);
            }
        }

        /// <summary>
        /// 删除计划记录
        /// </summary>
        void Delete()
        {
            if (!interPlanPermission.Delete)
            {
                return;
            }
            if (this.dgveInterPlan.SelectedRows.Count > 0 &&
                MessageBox.Show(string.Format("确定删除［{0}］记录吗？", this.dgveInterPlan.SelectedRows[0].Cells["Name"].Value.ToString()), "提示：", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // Medicine rows are deleted by BarCode and Name, read from the hidden BarCode
                // column and the visible Name column of the selected row.
                if (this.interPlanFCD.DeleteInterPlan(this.dgveInterPlan.SelectedRows[0].Cells["BarCode"].Value.ToString(), this.dgveInterPlan.SelectedRows[0].Cells["Name"].Value.ToString()) > 0)
                {
                    ((DataRowView)this.dgveInterPlan.SelectedRows[0].DataBoundItem).Delete();
                }
            }
        }
        #endregion

        #region 重载函数
        /// <summary>
        /// 热键立即响应
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="keyData"></param>
        /// <returns></returns>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            bool flag;
            try
            {
                // This runs before the focused control sees the key. Insert and Home therefore act
                // on the current tab even while the search box or a grid has focus. Returning true
                // consumes the key, so Home never moves the caret in txtChsCode. Delete is handled
                // by the grids' KeyDown handlers instead, so it works only while a grid has focus.
                switch (keyData)
                {
                    case Keys.Insert://添加
                        if (tbcMedicine.SelectedTab.Name == "tabMdcPage")
                        {
                            Add();
                        }
                        else
                        {
                            AddChs();
                        }
                        flag = true;
                        break;
                    case Keys.Home://修改
                        if (tbcMedicine.SelectedTab.Name == "tabMdcPage")
                        {
                            Edit();
                        }
                        else
                        {
                            EditChs();
                        }
                        flag = true;
                        break;
                    default:
                        flag = base.ProcessCmdKey(ref msg, keyData);
                        break;
                }
            }
            catch
            {
                // If an action throws, the key falls through to default processing and no message
                // is shown, unlike the click handlers, which report exceptions in a message box.
                flag = base.ProcessCmdKey(ref msg, keyData);
            }
            return flag;
        }
        #endregion

        /// <summary>
        /// 窗体加载函数
        /// </summary>
        /// <param name="sender">触发者</param>
        /// <param name="e">事件参数</param>
        private void InterPlanFrm_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 采购事件处理中心
        /// </summary>
        /// <param name="sender">触发者</param>
        /// <param name="e">触发事件</param>
        private void dgveInterPlan_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // RowIndex is -1 for the column header, so double-clicking a header does not open
                // the editor.
                if (e.RowIndex > -1)
                {
                    if (this.interPlanPermission.Edit)
                    {
                        this.Edit();
                    }
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 类别事件处理
        /// </summary>
        /// <param name="sender">触发者</param>
        /// <param name="e">选择附加参数</param>
        private void tvwMedicine_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                // The reload paths call this with null arguments, so it reads
                // tvwMedicine.SelectedNode and never uses e. The search box is cleared so it does
                // not show a code that no longer matches the list.
                this.txtChsCode.Text = "";
                // The supplier filter defaults to "*" (all suppliers) until
                // cboSupplyFactory_SelectedIndexChanged stores a code in the combo box Tag.
                // Switching tabs resets the Tag to null.
                string supplyFactory = "*";
                if (this.cboSupplyFactory.Tag != null)
                {
                    supplyFactory = this.cboSupplyFactory.Tag as string;
                }
                if (this.tvwMedicine.SelectedNode != null)
                {
                    DataTable dt;
                    // Assigns the same object, not a copy. From here on, SelectPlanPermission and
                    // interPlanPermission refer to one instance.
                    this.SelectPlanPermission = this.interPlanPermission;
                    // An untagged node lists the whole plan, and a tagged node lists only its
                    // category code. Combined with the three supplier cases, this picks one of six
                    // queries. Only the tagged branch calls CheckRolePermission, so only that
                    // branch refreshes button states straight away.
                    if (tvwMedicine.SelectedNode.Tag == null)
                    {
                        switch (supplyFactory)
                        {
                            case "*":
                                dt = this.interPlanFCD.GetInterPlan();
                                break;
                            case "0":
                                dt = this.interPlanFCD.GetInterPlanBySFNull();
                                break;
                            default:
                                dt = this.interPlanFCD.GetInterPlanBySF(supplyFactory);
                                break;
                        }
                        // The status line shows the node text and the row count: a node named A
                        // with 5 rows gives "A:5条记录".
                        this.lblMsg.Text = string.Format("{0}:{1}条记录", this.tvwMedicine.SelectedNode.Text, dt.Rows.Count);
                        this.ShowData(dt);
                    }
                    else
                    {
                        this.CheckRolePermission();
                        switch (supplyFactory)
                        {
                            case "*":
                                dt = this.interPlanFCD.GetInterPlan(this.tvwMedicine.SelectedNode.Tag as string);
                                break;
                            case "0":
                                dt = this.interPlanFCD.GetInterPlanBySFNull(this.tvwMedicine.SelectedNode.Tag as string);
                                break;
                            default:
                                dt = this.interPlanFCD.GetInterPlanBySF(this.tvwMedicine.SelectedNode.Tag as string, supplyFactory);
                                break;
                        }
                        this.lblMsg.Text = string.Format("{0}:{1}条记录", this.tvwMedicine.SelectedNode.Text, dt.Rows.Count);
                        this.ShowData(dt);
                    }
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 采购计划表单触发事件
        /// </summary>
        /// <param name="sender">触发者</param>
        /// <param name="e">触发事件</param>
        private void dgveInterPlan_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Ignores clicks on the column header (RowIndex -1) and on the row header
                // (ColumnIndex -1). The single & evaluates both comparisons and gives the same
                // result as && here. Clicks on data columns match no case and do nothing.
                if (e.RowIndex >= 0 & e.ColumnIndex >= 0)
                {
                    switch (this.dgveInterPlan.Columns[e.ColumnIndex].Name)
                    {
                        case "Delete":
                            this.Delete();
                            break;
                        case "Add":
                            this.Add();
                            break;
                        case "Edit":
                            this.Edit();
                            break;
                    }
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void txtChsCode_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 系统采购
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAutoPlan_Click(object sender, EventArgs e)
        {
            try
            {
                // The category text sent to AutoInterPlan stays "全部" unless a tagged category node
                // is selected; in that case the node text is sent. The untagged node therefore
                // counts as all categories.
                string strType = "全部";
                CalmeVik.BRIMETEC.Windows.InPlan.MdcType mdcType = CalmeVik.BRIMETEC.Windows.InPlan.MdcType.Medicine;
                switch (this.tbcMedicine.SelectedTab.Name)
                {
                    case "tabMdcPage":
                        if (this.tvwMedicine.SelectedNode != null && this.tvwMedicine.SelectedNode.Tag != null)
                        {
                            strType = this.tvwMedicine.SelectedNode.Text;
                        }
                        mdcType = CalmeVik.BRIMETEC.Windows.InPlan.MdcType.Medicine;
                        break;
                    case "tabChsMdcPage":
                        if (this.tvwChsMedicine.SelectedNode != null && this.tvwChsMedicine.SelectedNode.Tag != null)
                        {
                            strType = this.tvwChsMedicine.SelectedNode.Text;
                        }
                        mdcType = CalmeVik.BRIMETEC.Windows.InPlan.MdcType.ChsMedicine;
                        break;
                }
                // The generated-plan dialog opens maximised and modal, and the current tab is
                // reloaded afterwards whatever it returns. mnuSysAuto is wired to this same
                // handler.
                AutoInterPlan aud = new AutoInterPlan(strType, mdcType);
                aud.WindowState = FormWindowState.Maximized;
                aud.ShowDialog();
                this.munItemRefresh_Click(null, null);
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 中药类别事件处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tvwChsMedicine_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                // Chinese counterpart of tvwMedicine_AfterSelect. It too reads SelectedNode rather
                // than e, because the reload paths pass null.
                this.txtChsCode.Text = "";
                string supplyFactory = "*";
                if (this.cboSupplyFactory.Tag != null)
                {
                    supplyFactory = this.cboSupplyFactory.Tag as string;
                }
                if (this.tvwChsMedicine.SelectedNode != null)
                {
                    DataTable dt;
                    // Sharing the instance means SelectPlanPermission follows the Chinese plan
                    // after any Chinese reload. This includes one triggered while the medicine
                    // page is showing, as in InterPlanFrm_Shown.
                    this.SelectPlanPermission = this.interChsPlanPermission;
                    if (tvwChsMedicine.SelectedNode.Tag == null)
                    {
                        switch (supplyFactory)
                        {
                            case "*":
                                dt = this.interPlanFCD.GetInterChsPlan();
                                break;
                            case "0":
                                dt = this.interPlanFCD.GetInterChsPlanBySFNull();
                                break;
                            default:
                                dt = this.interPlanFCD.GetInterChsPlanBySF(supplyFactory);
                                break;
                        }
                        this.lblMsg.Text = string.Format("{0}:{1}条记录", this.tvwChsMedicine.SelectedNode.Text, dt.Rows.Count);
                        this.ShowChsData(dt);
                    }
                    else
                    {
                        this.CheckRolePermission();
                        switch (supplyFactory)
                        {
                            case "*":
                                dt = this.interPlanFCD.GetInterChsPlan(this.tvwChsMedicine.SelectedNode.Tag as string);
                                break;
                            case "0":
                                dt = this.interPlanFCD.GetInterChsPlanBySFNull(this.tvwChsMedicine.SelectedNode.Tag as string);
                                break;
                            default:
                                dt = this.interPlanFCD.GetInterChsPlanBySF(this.tvwChsMedicine.SelectedNode.Tag as string, supplyFactory);
                                break;
                        }
                        this.lblMsg.Text = string.Format("{0}:{1}条记录", this.tvwChsMedicine.SelectedNode.Text, dt.Rows.Count);
                        this.ShowChsData(dt);
                    }
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The designer wires this to CellContentClick rather than CellClick, so on the image
        /// columns it fires when the click lands on the icon itself. The medicine grid uses
        /// CellClick.
        /// </summary>
        private void dgveInterChsPlan_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex >= 0 & e.ColumnIndex >= 0)
                {
                    switch (this.dgveInterChsPlan.Columns[e.ColumnIndex].Name)
                    {
                        case "Delete":
                            this.DeleteChs();
                            break;
                        case "Add":
                            this.AddChs();
                            break;
                        case "Edit":
                            this.EditChs();
                            break;
                    }
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void dgveInterChsPlan_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Header double-clicks give RowIndex -1 and are skipped, as in the medicine
                // handler.
                if (e.RowIndex > -1)
                {
                    if (this.interChsPlanPermission.Edit)
                    {
                        this.EditChs();
                    }
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void dgveInterPlan_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // Show(this, point) expects a point in this form's client coordinates, so the
                // screen cursor position is converted with the form's PointToClient, not the
                // grid's. The menu is not set as the grid's ContextMenuStrip, so this handler is
                // what opens it.
                this.cmsInterPlan.Show(this, this.PointToClient(Cursor.Position));
            }
        }

        private void munItemAdd_Click(object sender, EventArgs e)
        {
            // Routes by the visible tab, not by which grid was right-clicked; both grids open the
            // same menu.
            if (tbcMedicine.SelectedTab.Name == "tabMdcPage")
            {
                this.Add();
            }
            else
            {
                this.AddChs();
            }
        }

        private void munItemEdit_Click(object sender, EventArgs e)
        {
            try
            {
                if (tbcMedicine.SelectedTab.Name == "tabMdcPage")
                {
                    this.Edit();
                }
                else
                {
                    this.EditChs();
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void munItemDelete_Click(object sender, EventArgs e)
        {
            try
            {
                if (tbcMedicine.SelectedTab.Name == "tabMdcPage")
                {
                    this.Delete();
                }
                else
                {
                    this.DeleteChs();
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void munItemRefresh_Click(object sender, EventArgs e)
        {
            try
            {
                // The common reload used after dialogs and by the menu. It replays the current
                // tab's tree selection, which runs the query again with the current category and
                // supplier filter.
                if (tbcMedicine.SelectedTab.Name == "tabMdcPage")
                {
                    this.tvwMedicine_AfterSelect(null, null);
                }
                else
                {
                    this.tvwChsMedicine_AfterSelect(null, null);
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void dgveInterChsPlan_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                this.cmsInterPlan.Show(this, this.PointToClient(Cursor.Position));
            }
        }

        private void InterPlanFrm_Shown(object sender, EventArgs e)
        {
            // When UserID is still -1, the constructor skipped Init. The form closes before it
            // touches the trees, whose Nodes[0] would not exist.
            if (Facade.UserLogin.UserID == -1)
            {
                this.Close();
                return;
            }
            if (this.tbcMedicine.TabPages.Contains(this.tabMdcPage))
            {
                // Setting SelectedNode raises AfterSelect, which performs the first data load; the
                // constructor loads no rows. When both pages exist, the Chinese tree is selected
                // second, so SelectPlanPermission and the shared menu items end up set from the
                // Chinese load.
                this.tvwMedicine.SelectedNode = this.tvwMedicine.Nodes[0].FirstNode;
            }
            if (this.tbcMedicine.TabPages.Contains(this.tabChsMdcPage))
            {
                this.tvwChsMedicine.SelectedNode = this.tvwChsMedicine.Nodes[0].FirstNode;
            }
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            try
            {
                // OK/Cancel confirmation. On OK, the parameterless facade delete clears the whole
                // plan of the current kind, not just the visible category or supplier, and the tab
                // is then reloaded. mnuClearAll shares this handler.
                if (MessageBox.Show("是否确定清除所有采购计划？", "选择", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    if (this.tbcMedicine.SelectedTab.Name == "tabMdcPage")
                    {
                        this.interPlanFCD.DeleteInterPlan();
                        this.tvwMedicine_AfterSelect(null, null);
                    }
                    else
                    {
                        this.interPlanFCD.DeleteInterChsPlan();
                        this.tvwChsMedicine_AfterSelect(null, null);
                    }
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void tbcMedicine_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Resets the supplier filter to all suppliers, because the supplier list is about
                // to be replaced with the other plan kind's suppliers.
                this.cboSupplyFactory.Tag = null;
                if (this.tbcMedicine.SelectedTab.Name == "tabChsMdcPage")
                {
                    this.SelectPlanPermission = this.interChsPlanPermission;
                    this.GridChsColumnOrder();
                    this.CheckRolePermission();
                    // This reload runs before the supplier list is rebuilt on the next line; with
                    // cboSupplyFactory.Tag cleared above it shows all suppliers.
                    this.tvwChsMedicine_AfterSelect(null, null);
                    this.MdcChsSupplyFactory();//中药供应厂商
                }
                else
                {
                    this.SelectPlanPermission = this.interPlanPermission;
                    this.GridColumnOrder();
                    this.CheckRolePermission();
                    // Same order as the Chinese branch: the reload runs with the cleared Tag, and
                    // the medicine supplier list is built after it.
                    this.tvwMedicine_AfterSelect(null, null);
                    this.MdcSupplyFactory();//药品供应厂商
                }
                // These clears run after the reload. The record count the reload just wrote to
                // lblMsg is blanked, and the label stays empty until the next reload.
                this.lblMsg.Text = "";
                this.txtChsCode.Text = "";
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 计划报表打印
        /// </summary>
        /// <param name="sender">触发者</param>
        /// <param name="e">触发事件</param>
        private void btnReport_Click(object sender, EventArgs e)
        {
            try
            {
                // The wait cursor is restored on both paths. A failure is not shown to the user;
                // instead, Completing(100) sends 100 to the Completed subscribers. On success,
                // progress arrives through the static ReportTemplate.Completed hookup.
                Cursor = Cursors.WaitCursor;
                if (this.tbcMedicine.SelectedTab.Name == "tabChsMdcPage")
                {
                    CalmeVik.BRIMETEC.Windows.Report.ReportTemplate.InterChsPlanReport(BRIMETEC_PaperSize.A4);
                }
                else
                {
                    CalmeVik.BRIMETEC.Windows.Report.ReportTemplate.InterPlanReport(BRIMETEC_PaperSize.A4);
                }
                Cursor = Cursors.Default;
            }
            catch
            {
                Cursor = Cursors.Default;
                Completing(100);
            }
        }

        private void btnExcel_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.tbcMedicine.SelectedTab.Name == "tabChsMdcPage")
                {
                    // The file name is the plan title followed by yyMMdd, six digits for year,
                    // month and day. The form is passed as owner, and export progress reaches
                    // Completed through the ExcelCompelete hookup in the constructor.
                    this.dgveInterChsPlan.ToExcel("中药采购计划" + DateTime.Now.ToString("yyMMdd"), this);
                }
                else
                {
                    this.dgveInterPlan.ToExcel("药品采购计划" + DateTime.Now.ToString("yyMMdd"), this);
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void dgveInterChsPlan_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Delete acts only while this grid has focus. DeleteChs still checks the
                // permission, the selection and the confirmation.
                if (e.KeyCode == Keys.Delete)
                {
                    this.DeleteChs();
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void dgveInterPlan_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Same rule for the medicine grid, through Delete.
                if (e.KeyCode == Keys.Delete)
                {
                    this.Delete();
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnFind_Click(object sender, EventArgs e)
        {
            // FindInPlanFrm's flag tells it which plan to search: true for medicine, false for
            // Chinese. Its progress is forwarded, and the list is not reloaded after it closes.
            if (this.tbcMedicine.SelectedTab.Name == "tabChsMdcPage")
            {
                Find.FindInPlanFrm finf = new CalmeVik.BRIMETEC.Windows.Find.FindInPlanFrm(false);
                finf.Completed += new CalmeVik.BRIMETEC.Windows.Find.FindInPlanFrm.CompleteHandler(this.Completing);
                finf.ShowDialog();
            }
            else
            {
                Find.FindInPlanFrm finf = new CalmeVik.BRIMETEC.Windows.Find.FindInPlanFrm(true);
                finf.Completed += new CalmeVik.BRIMETEC.Windows.Find.FindInPlanFrm.CompleteHandler(this.Completing);
                finf.ShowDialog();
            }
        }

        private void nmuFind_Click(object sender, EventArgs e)
        {
            // Delegates to the toolbar handler, which ignores its arguments.
            this.btnFind_Click(null, null);
        }

        private void txtChsCode_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Enter)
                {
                    // Only Enter acts. The designer sets the box to upper case with at most 25
                    // characters. A non-empty code searches the current plan by pinyin code alone,
                    // ignoring the selected category and supplier; an empty box reloads the
                    // category listing instead.
                    string chsCode = this.txtChsCode.Text;
                    if (this.tbcMedicine.SelectedTab.Name == "tabMdcPage")
                    {
                        if (!chsCode.Equals(""))
                        {
                            DataTable dt = this.interPlanFCD.GetInterPlanByChsCode(chsCode);
                            this.lblMsg.Text = string.Format("找到:{0}条记录", dt.Rows.Count);
                            this.ShowData(dt);
                        }
                        else
                        {
                            this.tvwMedicine_AfterSelect(null, null);
                        }
                    }
                    else
                    {
                        if (!chsCode.Equals(""))
                        {
                            DataTable dt = this.interPlanFCD.GetInterChsPlanByChsCode(chsCode);
                            this.lblMsg.Text = string.Format("找到:{0}条记录", dt.Rows.Count);
                            this.ShowChsData(dt);
                        }
                        else
                        {
                            this.tvwChsMedicine_AfterSelect(null, null);
                        }
                    }


                    // Follow-up on the result. If a row is selected and the grid holds exactly one
                    // row, that row opens for editing. If no row is selected, the add dialog
                    // opens, which covers an empty result. AllowUserToAddRows is off, so RowCount
                    // counts only data rows. With several rows and a selection, nothing more
                    // happens.
                    if (this.tbcMedicine.SelectedTab.Name == "tabMdcPage")
                    {
                        if (this.dgveInterPlan.SelectedRows.Count > 0)
                        {
                            if (this.dgveInterPlan.RowCount == 1)
                            {
                                this.Edit();
                            }
                        }
                        else
                        {
                            this.Add();
                        }
                    }
                    else
                    {
                        if (this.dgveInterChsPlan.SelectedRows.Count > 0)
                        {
                            if (this.dgveInterChsPlan.RowCount == 1)
                            {
                                this.EditChs();
                            }
                        }
                        else
                        {
                            this.AddChs();
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void cboSupplyFactory_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // SelectedItem is null when no item is chosen, and the Tag then keeps its last
                // code.
                Facade.Bind bind = this.cboSupplyFactory.SelectedItem as Facade.Bind;
                if (bind != null)
                {
                    // Tag keeps the chosen code between reloads. Rebuilding the item list does not
                    // reset it, so a later reload keeps using this code until another item is
                    // picked or the tab changes.
                    this.cboSupplyFactory.Tag = bind.Code;
                }
                // DoEvents handles the pending window messages, so the combo box repaints before
                // the query below holds the UI thread.
                System.Windows.Forms.Application.DoEvents();
                // Reloads the current tab with the new filter and keeps the category selected in
                // the tree.
                if (this.tbcMedicine.SelectedTab.Name == "tabMdcPage")
                {
                    this.tvwMedicine_AfterSelect(null, null);
                }
                else
                {
                    this.tvwChsMedicine_AfterSelect(null, null);
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnSupply_Click(object sender, EventArgs e)
        {
            // The dialog is first built for the Chinese plan and replaced with the medicine
            // version when that tab is showing; only the last instance is shown. Progress is
            // forwarded, and the list is not reloaded afterwards.
            MdcSupplyFrm frm = new MdcSupplyFrm(false);
            if (this.tbcMedicine.SelectedTab.Name == "tabMdcPage")
            {
                frm = new MdcSupplyFrm(true);
            }
            frm.Completed += new CalmeVik.BRIMETEC.Windows.InPlan.MdcSupplyFrm.CompleteHandler(this.Completing);
            frm.ShowDialog();
        }

        private void mnuInPrice_Click(object sender, EventArgs e)
        {
            try
            {
                CalmeVik.BRIMETEC.Windows.BaseCommon.InPriceFrm frm = null;
                if (this.tbcMedicine.SelectedTab.Name == "tabMdcPage")
                {
                    // The model is built from the selected row of the medicine grid and handed to
                    // the price analysis dialog.
                    CalmeVik.BRIMETEC.Model.InterPlanView model = Common.Tool.ToModelValue(this.dgveInterPlan, new Model.InterPlanView()) as Model.InterPlanView;
                    frm = new CalmeVik.BRIMETEC.Windows.BaseCommon.InPriceFrm(model);
                    frm.Completed += new CalmeVik.BRIMETEC.Windows.BaseCommon.InPriceFrm.CompleteHandler(this.Completing);
                    // On OK, the supplier chosen in the dialog is copied into the model and into
                    // the selected row's SupplyFactory and SupplyFactoryCode cells, and only then
                    // saved with UpdateInterPlan. If that call throws, the row already shows the
                    // new supplier while the catch reports the error.
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        model.SupplyFactory = frm.SupplyFactoryBind.Name;
                        model.SupplyFactoryCode = frm.SupplyFactoryBind.Code;
                        this.dgveInterPlan.SelectedRows[0].Cells["SupplyFactory"].Value = model.SupplyFactory;
                        this.dgveInterPlan.SelectedRows[0].Cells["SupplyFactoryCode"].Value = model.SupplyFactoryCode;
                        this.interPlanFCD.UpdateInterPlan(model);
                    }
                }
                else
                {
                    // Same flow for the Chinese plan, with the model read from the Chinese grid
                    // and saved through UpdateInterChsPlan.
                    CalmeVik.BRIMETEC.Model.InterChsPlanView model = Common.Tool.ToModelValue(this.dgveInterChsPlan, new Model.InterChsPlanView()) as Model.InterChsPlanView;
                    frm = new CalmeVik.BRIMETEC.Windows.BaseCommon.InPriceFrm(model);
                    frm.Completed += new CalmeVik.BRIMETEC.Windows.BaseCommon.InPriceFrm.CompleteHandler(this.Completing);
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        model.SupplyFactory = frm.SupplyFactoryBind.Name;
                        model.SupplyFactoryCode = frm.SupplyFactoryBind.Code;
                        this.dgveInterChsPlan.SelectedRows[0].Cells["SupplyFactory"].Value = model.SupplyFactory;
                        this.dgveInterChsPlan.SelectedRows[0].Cells["SupplyFactoryCode"].Value = model.SupplyFactoryCode;
                        this.interPlanFCD.UpdateInterChsPlan(model);
                    }
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
