using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using CalmeVik.BRIMETEC.Common;
using CalmeVik.BRIMETEC.Facade;
using CalmeVik.BRIMETEC.Model;

namespace CalmeVik.BRIMETEC.Windows.Maintenance {
    public partial class MaintenanceFrm : Form {
        /// <summary>
        /// Single facade instance behind every list, barcode and code search on both tabs; each
        /// call receives only the Date parts of the two pickers as its range.
        /// </summary>
        MaintenanceFCD maintenanceFCD = new MaintenanceFCD();
        /// <summary>
        /// Used for the role permission lookups in GetRolePermission; its DBCompleted event is also
        /// routed into Completing by Init, so its progress reaches Completed subscribers.
        /// </summary>
        UserFCD userFCD = new UserFCD();

        /// <summary>
        /// 药品库存养护权限
        /// </summary>
        MaintenancePermission mdcMaintenancePermission = new MaintenancePermission();
        /// <summary>
        /// 中药饮片库存养护权限
        /// </summary>
        MaintenancePermission chsMaintenancePermission = new MaintenancePermission();
        /// <summary>
        /// 所选类型库存养护权限
        /// </summary>
        MaintenancePermission selectMaintenancePermission = new MaintenancePermission();

        #region 初始化
        /// <summary>
        /// The order is fixed: InitializeComponent creates the controls, Init removes tabs by
        /// configuration and then builds grids and trees only for the pages still present, and
        /// GetRolePermission removes tabs by permission afterwards. A page removed by configuration
        /// therefore never gets columns or nodes, while a page removed only for lack of View was
        /// fully built first. Nothing here catches exceptions, so a failing query or a malformed
        /// permission code stops the form from being created.
        /// </summary>
        public MaintenanceFrm() {
            InitializeComponent();
            Init();
            GetRolePermission();
            // This call with null arguments applies the permission set of the starting tab.
            // CheckRolePermission inside GetRolePermission ran earlier with
            // selectMaintenancePermission still at its default for non-zero roles. Here it is
            // replaced and applied again. If Init and the permission check removed both tabs,
            // SelectedTab is null and the handler's catch shows the error.
            tbcMedicine_SelectedIndexChanged(null, null);
        }
        /// <summary>
        /// 得到角色权限
        /// </summary>
        void GetRolePermission() {
            // Role 0 skips the database and builds all three sets, including the selected one,
            // with the constructor that takes true, so CheckRolePermission at the end of this
            // method already sees that set.
            if (UserLogin.RoleID == 0) {
                mdcMaintenancePermission = new MaintenancePermission(true);
                chsMaintenancePermission = new MaintenancePermission(true);
                selectMaintenancePermission = new MaintenancePermission(true);
            } else {
                // Rows for this first sub-code feed only mdcMaintenancePermission. An empty table
                // leaves every flag at its field default, and CheckRolePermission then removes the
                // medicine tab if View stayed false.
                DataTable tblCheckStorage = userFCD.GetRolePermissionSubCode(UserLogin.RoleID, "X17");
                foreach (DataRow dr in tblCheckStorage.Rows) {
                    // Set for every returned row whatever its code, so View is true as soon as the
                    // role has at least one row under this sub-code, even if none of them matches
                    // the view constant below.
                    mdcMaintenancePermission.View = true;
                    // Takes four characters starting at index 1, dropping the first one; for a
                    // seven-character code "abcdefg" the compared value is "bcde". A code shorter
                    // than five characters makes Substring throw ArgumentOutOfRangeException, and
                    // with no try block here the constructor fails.
                    string permissionCode = dr["Code"].ToString().Substring(1, 4);
                    // Flags are only ever switched on, never off, so rows add up: a role with one
                    // row matching Report and another matching ToExcel ends with Report and Excel
                    // true while Maintenance keeps its default.
                    if (PermissionConst.Maintenance_View.Equals(permissionCode)) {
                        mdcMaintenancePermission.View = true;
                    }
                    if (PermissionConst.Maintenance_Report.Equals(permissionCode)) {
                        mdcMaintenancePermission.Report = true;
                    }
                    if (PermissionConst.Maintenance_Edit.Equals(permissionCode)) {
                        mdcMaintenancePermission.Maintenance = true;
                    }
                    if (PermissionConst.Maintenance_ToExcel.Equals(permissionCode)) {
                        mdcMaintenancePermission.Excel = true;
                    }
                }
                // Same pass for the second sub-code into chsMaintenancePermission. The two sets
                // are filled independently, so a role can maintain on one tab and only view the
                // other.
                DataTable tblChsCheckStorage = userFCD.GetRolePermissionSubCode(UserLogin.RoleID, "Z17");
                foreach (DataRow dr in tblChsCheckStorage.Rows) {
                    // As on the first tab, any returned row grants View before the code is even
                    // compared.
                    chsMaintenancePermission.View = true;
                    // Same four-character slice as above, with the same failure for codes shorter
                    // than five characters.
                    string permissionCode = dr["Code"].ToString().Substring(1, 4);
                    if (PermissionConst.Maintenance_View.Equals(permissionCode)) {
                        chsMaintenancePermission.View = true;
                    }
                    if (PermissionConst.Maintenance_Edit.Equals(permissionCode)) {
                        chsMaintenancePermission.Maintenance = true;
                    }
                    if (PermissionConst.Maintenance_Report.Equals(permissionCode)) {
                        chsMaintenancePermission.Report = true;
                    }
                    if (PermissionConst.Maintenance_ToExcel.Equals(permissionCode)) {
                        chsMaintenancePermission.Excel = true;
                    }
                }
            }
            // At this point selectMaintenancePermission still holds its field default unless
            // RoleID is 0. The per-tab buttons only get their real state when the constructor
            // calls tbcMedicine_SelectedIndexChanged.
            CheckRolePermission();
        }

        /// <summary>
        /// 检查角色权限
        /// </summary>
        private void CheckRolePermission() {
            // Removal here comes on top of the configuration removal in Init. If both pages end up
            // gone, SelectedTab is null and every handler that reads SelectedTab.Name throws into
            // its own catch block or, where it has none, out of the handler.
            if (!mdcMaintenancePermission.View) {
                tbcMedicine.TabPages.Remove(tabMdcPage);
            }
            if (!chsMaintenancePermission.View) {
                tbcMedicine.TabPages.Remove(tabChsMdcPage);
            }
            // Button and menu states come from the selected set only, so they follow whichever tab
            // was last made active; the chained assignment gives the button and its menu item the
            // same value.
            btnCheckStorage.Enabled = mnuCheckStorage.Enabled = selectMaintenancePermission.Maintenance;
            btnExcel.Enabled = mnuToExcel.Enabled = selectMaintenancePermission.Excel;
            // Report has no context menu entry, so only the button is toggled.
            btnReport.Enabled = selectMaintenancePermission.Report;
        }
        /// <summary>
        /// 初始化
        /// </summary>
        void Init() {
            // 诊所参数
            if (!SysDispositionFCD.Medicine) {
                // Clinic configuration flags decide whether each tab exists at all, before any
                // role permission is looked at.
                tbcMedicine.TabPages.Remove(tabMdcPage);
            }
            if (!SysDispositionFCD.MedicineChinese) {
                tbcMedicine.TabPages.Remove(tabChsMdcPage);
            }

            // 默认查找上个月
            dtpStart.Value = DateTime.Now.Date.AddMonths(-1);
            // Together with the start picker set just above, the default range is the last month
            // up to today. AddMonths clamps the day, so on the 31st of a month whose previous
            // month has 30 days the start becomes the 30th.
            dtpEnd.Value = DateTime.Now.Date;
            // Iterates the pages left after configuration removal. Matching is by the page's Name
            // string, so a page renamed in the designer would silently get no grid columns and no
            // tree.
            foreach (TabPage tabPage in tbcMedicine.TabPages) {
                switch (tabPage.Name) {
                    case "tabMdcPage":
                        InitMdcGrid();
                        // The node returned by CommonFCD becomes the tree's only top-level node;
                        // CheckStorageFrm_Shown later reads Nodes[0].FirstNode, so selection
                        // starts from its first child.
                        tvwMedicine.Nodes.Add(CommonFCD.GetMdcNodes());
                        break;
                    case "tabChsMdcPage":
                        InitMdcChsGrid();
                        tvwChsMedicine.Nodes.Add(CommonFCD.GetMdcChsNodes());
                        break;
                }
            }

            // All four progress sources, both grids' Excel export, the report template and the
            // user facade, end in Completing. The report template event is static and is
            // subscribed from this form instance.
            dgveMdcCheckStorage.ExcelCompelete += new CalmeVik.CSharp.Ctrl.DataGridExtend.ToExcelHandler(Completing);
            dgveMdcChsCheckStorage.ExcelCompelete += new CalmeVik.CSharp.Ctrl.DataGridExtend.ToExcelHandler(Completing);
            CalmeVik.BRIMETEC.Windows.Report.ReportTemplate.Completed += new CalmeVik.BRIMETEC.Windows.Report.ReportTemplate.CompleteHandler(Completing);
            userFCD.DBCompleted += new UserFCD.DBCompletedEventHandler(Completing);
        }
        /// <summary>
        /// Excel/报表正在进行处理时
        /// </summary>
        /// <param name="present">==进度值==</param>
        /// <remarks>==DateTime:2013-4-10==</remarks>
        private void Completing(int present) {
            // With no subscriber there is nothing to forward; otherwise the value passes through
            // unchanged, for example the 100 sent by btnReport_Click after a failure.
            if (Completed != null) {
                Completed(present);
            }
        }
        /// <summary>
        /// 药品列排序
        /// </summary>
        /// <remarks>==DateTime:2012-9-3==</remarks>
        void GridColumnOrder() {
            // Runs from InitMdcGrid and again after every rebind through ShowData. DisplayIndex is
            // assigned in ascending order, so each assignment pins one column and shifts the rest
            // right; the columns not listed here, InStorageDate, MaintenanceInfo, Memo and
            // MaintenanceID, end up after index 18. Every name must match a column created in
            // InitMdcGrid, since an unknown name returns null and the property access throws.
            dgveMdcCheckStorage.Columns["Type"].DisplayIndex = 0;
            dgveMdcCheckStorage.Columns["BarCode"].DisplayIndex = 1;
            dgveMdcCheckStorage.Columns["Name"].DisplayIndex = 2;
            dgveMdcCheckStorage.Columns["Unit"].DisplayIndex = 3;
            dgveMdcCheckStorage.Columns["Standards"].DisplayIndex = 4;
            dgveMdcCheckStorage.Columns["LicenseTitle"].DisplayIndex = 5;
            dgveMdcCheckStorage.Columns["ProductionFactory"].DisplayIndex = 6;
            dgveMdcCheckStorage.Columns["InPrice"].DisplayIndex = 7;
            dgveMdcCheckStorage.Columns["OutPrice"].DisplayIndex = 8;
            dgveMdcCheckStorage.Columns["BatchNumber"].DisplayIndex = 9;
            dgveMdcCheckStorage.Columns["ProductionDate"].DisplayIndex = 10;
            dgveMdcCheckStorage.Columns["EffectiveDate"].DisplayIndex = 11;
            dgveMdcCheckStorage.Columns["Count"].DisplayIndex = 12;
            dgveMdcCheckStorage.Columns["MaintenanceCount"].DisplayIndex = 13;
            dgveMdcCheckStorage.Columns["MaintenanceDate"].DisplayIndex = 14;
            dgveMdcCheckStorage.Columns["MaintenancePerson"].DisplayIndex = 15;
            dgveMdcCheckStorage.Columns["TypeCode"].DisplayIndex = 16;
            dgveMdcCheckStorage.Columns["UnitCode"].DisplayIndex = 17;
            dgveMdcCheckStorage.Columns["ProductionFactoryCode"].DisplayIndex = 18;
            // Widths are reapplied on each rebind, so a width the user dragged is reset whenever
            // the grid is reloaded.
            dgveMdcCheckStorage.Columns["MaintenanceDate"].Width = 70;
            dgveMdcCheckStorage.Columns["MaintenancePerson"].Width = 60;
            dgveMdcCheckStorage.Columns["Type"].Width = 70;
            dgveMdcCheckStorage.Columns["Name"].Width = 100;
            dgveMdcCheckStorage.Columns["Unit"].Width = 40;
            dgveMdcCheckStorage.Columns["Count"].Width = 60;
            dgveMdcCheckStorage.Columns["InPrice"].Width = 60;
            dgveMdcCheckStorage.Columns["OutPrice"].Width = 60;
            dgveMdcCheckStorage.Columns["MaintenanceCount"].Width = 60;
            dgveMdcCheckStorage.Columns["ProductionFactory"].Width = 100;
            dgveMdcCheckStorage.Columns["LicenseTitle"].Width = 60;
            dgveMdcCheckStorage.Columns["Standards"].Width = 60;
            // MaintenanceCount was already given 60 above; this later assignment of 40 is the
            // width that remains.
            dgveMdcCheckStorage.Columns["MaintenanceCount"].Width = 40;
            // Narrow row headers leave more room for data columns; this is also reset on every
            // rebind.
            dgveMdcCheckStorage.RowHeadersWidth = 25;
            // Code columns stay bound but hidden, so their values remain available in each row
            // while only names show.
            dgveMdcCheckStorage.Columns["TypeCode"].Visible = false;
            dgveMdcCheckStorage.Columns["UnitCode"].Visible = false;
            dgveMdcCheckStorage.Columns["ProductionFactoryCode"].Visible = false;
            dgveMdcCheckStorage.Columns["BatchNumber"].Visible = false;
            dgveMdcCheckStorage.Columns["ProductionDate"].Visible = false;
            dgveMdcCheckStorage.Columns["EffectiveDate"].Visible = false;
            dgveMdcCheckStorage.Columns["InPrice"].Visible = false;
            dgveMdcCheckStorage.Columns["OutPrice"].Visible = false;
            // MaintenanceCount and MaintenanceDate are hidden again on every rebind, so
            // checked-mode callers must set Visible after ShowData, as every handler does.
            // MaintenanceInfo and Memo are not touched here and keep whatever visibility the last
            // handler gave them.
            dgveMdcCheckStorage.Columns["MaintenanceCount"].Visible = false;
            dgveMdcCheckStorage.Columns["InStorageDate"].Visible = false;
            dgveMdcCheckStorage.Columns["MaintenanceDate"].Visible = false;
            // MaintenanceID stays hidden but is still read by the double-click handler from the
            // selected row.
            dgveMdcCheckStorage.Columns["MaintenanceID"].Visible = false;
        }
        /// <summary>
        /// 药品设置grid的列
        /// </summary>
        /// <remarks>==DateTime:2012-7-9==</remarks>
        void InitMdcGrid() {
            // Clearing first makes a rebuild start from an empty column set. With
            // AutoGenerateColumns off, binding a table adds no columns of its own, so only the
            // columns below appear and table columns without a matching DataPropertyName are
            // ignored.
            dgveMdcCheckStorage.Columns.Clear();
            dgveMdcCheckStorage.AutoGenerateColumns = false;
            dgveMdcCheckStorage.ColumnHeadersHeight = 30;
            DataGridViewTextBoxColumn dgveTbTypeName = new DataGridViewTextBoxColumn();
            dgveTbTypeName.HeaderText = "分类";
            dgveTbTypeName.DataPropertyName = "Type";
            dgveTbTypeName.Name = "Type";
            dgveTbTypeName.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgveMdcCheckStorage.Columns.Add(dgveTbTypeName);
            DataGridViewTextBoxColumn dgveTbName = new DataGridViewTextBoxColumn();
            dgveTbName.HeaderText = "名称";
            dgveTbName.DataPropertyName = "Name";
            dgveTbName.Name = "Name";
            dgveTbName.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgveMdcCheckStorage.Columns.Add(dgveTbName);
            DataGridViewTextBoxColumn dgveTbUnit = new DataGridViewTextBoxColumn();
            dgveTbUnit.HeaderText = "单位";
            dgveTbUnit.DataPropertyName = "Unit";
            dgveTbUnit.Name = "Unit";
            dgveTbUnit.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgveMdcCheckStorage.Columns.Add(dgveTbUnit);
            // Counts use DecimalLength 0 and the prices below use 2; the Chinese grid uses 4 for
            // its prices.
            CSharp.Ctrl.NumEditDataGridViewColumn dgveTbCount = new CSharp.Ctrl.NumEditDataGridViewColumn();
            dgveTbCount.HeaderText = "库存数量";
            dgveTbCount.DataPropertyName = "Count";
            dgveTbCount.Name = "Count";
            dgveTbCount.DecimalLength = 0;
            dgveTbCount.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgveMdcCheckStorage.Columns.Add(dgveTbCount);
            CSharp.Ctrl.NumEditDataGridViewColumn dgveTbMaintenanceCount = new CSharp.Ctrl.NumEditDataGridViewColumn();
            dgveTbMaintenanceCount.HeaderText = "养护数量";
            dgveTbMaintenanceCount.DataPropertyName = "MaintenanceCount";
            dgveTbMaintenanceCount.Name = "MaintenanceCount";
            dgveTbMaintenanceCount.DecimalLength = 0;
            dgveTbMaintenanceCount.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgveMdcCheckStorage.Columns.Add(dgveTbMaintenanceCount);
            CSharp.Ctrl.NumEditDataGridViewColumn dgveTbInPrice = new CSharp.Ctrl.NumEditDataGridViewColumn();
            dgveTbInPrice.HeaderText = "进货单价";
            dgveTbInPrice.DataPropertyName = "InPrice";
            dgveTbInPrice.Name = "InPrice";
            dgveTbInPrice.DecimalLength = 2;
            dgveTbInPrice.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgveMdcCheckStorage.Columns.Add(dgveTbInPrice);
            CSharp.Ctrl.NumEditDataGridViewColumn dgveTbOutPrice = new CSharp.Ctrl.NumEditDataGridViewColumn();
            dgveTbOutPrice.HeaderText = "出售单价";
            dgveTbOutPrice.DataPropertyName = "OutPrice";
            dgveTbOutPrice.Name = "OutPrice";
            dgveTbOutPrice.DecimalLength = 2;
            dgveTbOutPrice.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgveMdcCheckStorage.Columns.Add(dgveTbOutPrice);
            DataGridViewTextBoxColumn dgveTbProductionFactory = new DataGridViewTextBoxColumn();
            dgveTbProductionFactory.HeaderText = "生产厂商";
            dgveTbProductionFactory.DataPropertyName = "ProductionFactory";
            dgveTbProductionFactory.Name = "ProductionFactory";
            dgveTbProductionFactory.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgveMdcCheckStorage.Columns.Add(dgveTbProductionFactory);
            DataGridViewTextBoxColumn dgveTbLicenseTitle = new DataGridViewTextBoxColumn();
            dgveTbLicenseTitle.HeaderText = "批准文号";
            dgveTbLicenseTitle.DataPropertyName = "LicenseTitle";
            dgveTbLicenseTitle.Name = "LicenseTitle";
            dgveTbLicenseTitle.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgveMdcCheckStorage.Columns.Add(dgveTbLicenseTitle);
            DataGridViewTextBoxColumn dgveTbStandards = new DataGridViewTextBoxColumn();
            dgveTbStandards.HeaderText = "规格";
            dgveTbStandards.DataPropertyName = "Standards";
            dgveTbStandards.Name = "Standards";
            dgveTbStandards.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgveMdcCheckStorage.Columns.Add(dgveTbStandards);
            DataGridViewTextBoxColumn dgveTbBatchNumber = new DataGridViewTextBoxColumn();
            dgveTbBatchNumber.HeaderText = "产品批号";
            dgveTbBatchNumber.DataPropertyName = "BatchNumber";
            dgveTbBatchNumber.Name = "BatchNumber";
            dgveTbBatchNumber.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgveMdcCheckStorage.Columns.Add(dgveTbBatchNumber);
            CSharp.Ctrl.CalendarColumn dgveTbProductionDate = new CSharp.Ctrl.CalendarColumn();
            dgveTbProductionDate.HeaderText = "生产日期";
            dgveTbProductionDate.DataPropertyName = "ProductionDate";
            dgveTbProductionDate.Name = "ProductionDate";
            dgveTbProductionDate.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgveMdcCheckStorage.Columns.Add(dgveTbProductionDate);
            CSharp.Ctrl.CalendarColumn dgveTbEffectiveDate = new CSharp.Ctrl.CalendarColumn();
            dgveTbEffectiveDate.HeaderText = "有效日期";
            dgveTbEffectiveDate.DataPropertyName = "EffectiveDate";
            dgveTbEffectiveDate.Name = "EffectiveDate";
            dgveTbEffectiveDate.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgveMdcCheckStorage.Columns.Add(dgveTbEffectiveDate);
            // The BarCode cell is what the medicine double-click handler passes to
            // MdcMaintenanceFrm as the item key.
            DataGridViewTextBoxColumn dgveTbBarCode = new DataGridViewTextBoxColumn();
            dgveTbBarCode.HeaderText = "条形码";
            dgveTbBarCode.DataPropertyName = "BarCode";
            dgveTbBarCode.Name = "BarCode";
            dgveTbBarCode.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgveMdcCheckStorage.Columns.Add(dgveTbBarCode);
            DataGridViewTextBoxColumn dgveTbTypeCode = new DataGridViewTextBoxColumn();
            dgveTbTypeCode.HeaderText = "分类代码";
            dgveTbTypeCode.DataPropertyName = "TypeCode";
            dgveTbTypeCode.Name = "TypeCode";
            dgveTbTypeCode.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgveMdcCheckStorage.Columns.Add(dgveTbTypeCode);
            DataGridViewTextBoxColumn dgveTbUnitCode = new DataGridViewTextBoxColumn();
            dgveTbUnitCode.HeaderText = "单位代码";
            dgveTbUnitCode.DataPropertyName = "UnitCode";
            dgveTbUnitCode.Name = "UnitCode";
            dgveTbUnitCode.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgveMdcCheckStorage.Columns.Add(dgveTbUnitCode);
            DataGridViewTextBoxColumn dgveTbProductionFactoryCode = new DataGridViewTextBoxColumn();
            dgveTbProductionFactoryCode.HeaderText = "生产厂商代码";
            dgveTbProductionFactoryCode.DataPropertyName = "ProductionFactoryCode";
            dgveTbProductionFactoryCode.Name = "ProductionFactoryCode";
            dgveTbProductionFactoryCode.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgveMdcCheckStorage.Columns.Add(dgveTbProductionFactoryCode);
            CSharp.Ctrl.CalendarColumn dgveTbInStorageDate = new CSharp.Ctrl.CalendarColumn();
            dgveTbInStorageDate.HeaderText = "入库日期";
            dgveTbInStorageDate.DataPropertyName = "InStorageDate";
            dgveTbInStorageDate.Name = "InStorageDate";
            dgveTbInStorageDate.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgveMdcCheckStorage.Columns.Add(dgveTbInStorageDate);
            // MaintenanceDate uses the calendar column type like the other date columns; it only
            // holds values for rows returned in checked mode.
            CSharp.Ctrl.CalendarColumn dgveTbMaintenanceDate = new CSharp.Ctrl.CalendarColumn();
            dgveTbMaintenanceDate.HeaderText = "养护日期";
            dgveTbMaintenanceDate.DataPropertyName = "MaintenanceDate";
            dgveTbMaintenanceDate.Name = "MaintenanceDate";
            dgveTbMaintenanceDate.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgveMdcCheckStorage.Columns.Add(dgveTbMaintenanceDate);
            DataGridViewTextBoxColumn dgveTbMaintenancePerson = new DataGridViewTextBoxColumn();
            dgveTbMaintenancePerson.HeaderText = "养护人员";
            dgveTbMaintenancePerson.DataPropertyName = "MaintenancePerson";
            dgveTbMaintenancePerson.Name = "MaintenancePerson";
            dgveTbMaintenancePerson.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgveMdcCheckStorage.Columns.Add(dgveTbMaintenancePerson);
            DataGridViewTextBoxColumn dgveTbMaintenanceInfo = new DataGridViewTextBoxColumn();
            dgveTbMaintenanceInfo.HeaderText = "养护情况";
            dgveTbMaintenanceInfo.DataPropertyName = "MaintenanceInfo";
            dgveTbMaintenanceInfo.Name = "MaintenanceInfo";
            dgveTbMaintenanceInfo.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgveMdcCheckStorage.Columns.Add(dgveTbMaintenanceInfo);
            DataGridViewTextBoxColumn dgveTbMemo = new DataGridViewTextBoxColumn();
            dgveTbMemo.HeaderText = "备注";
            dgveTbMemo.DataPropertyName = "Memo";
            dgveTbMemo.Name = "Memo";
            dgveTbMemo.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgveMdcCheckStorage.Columns.Add(dgveTbMemo);
            // Header text "ID" is shared with the Chinese grid's item ID column, but this column
            // is bound to MaintenanceID.
            DataGridViewTextBoxColumn dgveTbMaintenanceID = new DataGridViewTextBoxColumn();
            dgveTbMaintenanceID.HeaderText = "ID";
            dgveTbMaintenanceID.DataPropertyName = "MaintenanceID";
            dgveTbMaintenanceID.Name = "MaintenanceID";
            dgveTbMaintenanceID.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgveMdcCheckStorage.Columns.Add(dgveTbMaintenanceID);
            // Applying the order once here lays out the empty grid before any table is bound.
            GridColumnOrder();
        }

        /// <summary>
        /// 药品-中药列排序
        /// </summary>
        /// <remarks>==DateTime:2012-9-3==</remarks>
        void GridChsColumnOrder() {
            // Type gets width 100 here but 70 further down, and the later 70 is the width that
            // remains.
            dgveMdcChsCheckStorage.Columns["Type"].DisplayIndex = 0;
            dgveMdcChsCheckStorage.Columns["Type"].Width = 100;
            // ID sits right after Type; on this tab it is the key the double-click handler reads.
            dgveMdcChsCheckStorage.Columns["ID"].DisplayIndex = 1;
            dgveMdcChsCheckStorage.Columns["Name"].DisplayIndex = 2;
            dgveMdcChsCheckStorage.Columns["Unit"].DisplayIndex = 3;
            dgveMdcChsCheckStorage.Columns["InPrice"].DisplayIndex = 4;
            dgveMdcChsCheckStorage.Columns["OutPrice"].DisplayIndex = 5;
            dgveMdcChsCheckStorage.Columns["ProductionArea"].DisplayIndex = 6;
            dgveMdcChsCheckStorage.Columns["Standards"].DisplayIndex = 7;
            dgveMdcChsCheckStorage.Columns["SupplyFactory"].DisplayIndex = 8;
            dgveMdcChsCheckStorage.Columns["Count"].DisplayIndex = 9;
            dgveMdcChsCheckStorage.Columns["MaintenanceCount"].DisplayIndex = 10;
            dgveMdcChsCheckStorage.Columns["MaintenanceDate"].DisplayIndex = 11;
            dgveMdcChsCheckStorage.Columns["MaintenancePerson"].DisplayIndex = 12;
            dgveMdcChsCheckStorage.Columns["TypeCode"].DisplayIndex = 13;
            dgveMdcChsCheckStorage.Columns["UnitCode"].DisplayIndex = 14;
            dgveMdcChsCheckStorage.Columns["ProductionAreaCode"].DisplayIndex = 15;
            dgveMdcChsCheckStorage.Columns["SupplyFactoryCode"].DisplayIndex = 16;
            dgveMdcChsCheckStorage.Columns["ID"].Width = 60;
            dgveMdcChsCheckStorage.Columns["Type"].Width = 70;
            dgveMdcChsCheckStorage.Columns["Name"].Width = 100;
            dgveMdcChsCheckStorage.Columns["Unit"].Width = 40;
            dgveMdcChsCheckStorage.Columns["Count"].Width = 60;
            dgveMdcChsCheckStorage.Columns["MaintenanceCount"].Width = 40;
            dgveMdcChsCheckStorage.Columns["InPrice"].Width = 60;
            dgveMdcChsCheckStorage.Columns["OutPrice"].Width = 60;
            dgveMdcChsCheckStorage.Columns["ProductionArea"].Width = 100;
            dgveMdcChsCheckStorage.Columns["Standards"].Width = 60;
            dgveMdcChsCheckStorage.Columns["SupplyFactory"].Width = 100;
            dgveMdcChsCheckStorage.Columns["MaintenanceDate"].Width = 70;
            dgveMdcChsCheckStorage.Columns["MaintenancePerson"].Width = 70;
            // Row header width and header height are reapplied on every rebind here, while the
            // medicine grid sets header height only in InitMdcGrid.
            dgveMdcChsCheckStorage.RowHeadersWidth = 25;
            dgveMdcChsCheckStorage.ColumnHeadersHeight = 30;
            // SupplyFactory has a column and a width but is hidden on every rebind; its code
            // column is hidden too.
            dgveMdcChsCheckStorage.Columns["SupplyFactory"].Visible = false;
            dgveMdcChsCheckStorage.Columns["TypeCode"].Visible = false;
            dgveMdcChsCheckStorage.Columns["UnitCode"].Visible = false;
            dgveMdcChsCheckStorage.Columns["ProductionAreaCode"].Visible = false;
            dgveMdcChsCheckStorage.Columns["SupplyFactoryCode"].Visible = false;
            dgveMdcChsCheckStorage.Columns["MaintenanceCount"].Visible = false;
            dgveMdcChsCheckStorage.Columns["MaintenanceDate"].Visible = false;
            // Unlike the medicine order, MaintenancePerson is hidden here as well, and the
            // checked-mode handlers make it visible again after ShowChsData.
            dgveMdcChsCheckStorage.Columns["MaintenancePerson"].Visible = false;
            dgveMdcChsCheckStorage.Columns["MaintenanceID"].Visible = false;
            dgveMdcChsCheckStorage.Columns["InPrice"].Visible = false;
            // Prices are hidden on this tab even though their columns carry four decimals.
            dgveMdcChsCheckStorage.Columns["OutPrice"].Visible = false;
        }
        /// <summary>
        /// 药品-中药设置grid的列
        /// </summary>
        /// <remarks>==DateTime:2012-7-9==</remarks>
        void InitMdcChsGrid() {
            // Same rebuild-from-empty rule as InitMdcGrid, so rerunning it never duplicates
            // columns.
            dgveMdcChsCheckStorage.Columns.Clear();
            dgveMdcChsCheckStorage.AutoGenerateColumns = false;
            dgveMdcChsCheckStorage.ColumnHeadersHeight = 30;
            DataGridViewTextBoxColumn dgveTbTypeName = new DataGridViewTextBoxColumn();
            dgveTbTypeName.HeaderText = "分类";
            dgveTbTypeName.DataPropertyName = "Type";
            dgveTbTypeName.Name = "Type";
            dgveTbTypeName.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgveMdcChsCheckStorage.Columns.Add(dgveTbTypeName);
            DataGridViewTextBoxColumn dgveTbName = new DataGridViewTextBoxColumn();
            dgveTbName.HeaderText = "名称";
            dgveTbName.DataPropertyName = "Name";
            dgveTbName.Name = "Name";
            dgveTbName.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgveMdcChsCheckStorage.Columns.Add(dgveTbName);
            DataGridViewTextBoxColumn dgveTbUnit = new DataGridViewTextBoxColumn();
            dgveTbUnit.HeaderText = "单位";
            dgveTbUnit.DataPropertyName = "Unit";
            dgveTbUnit.Name = "Unit";
            dgveTbUnit.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgveMdcChsCheckStorage.Columns.Add(dgveTbUnit);
            CSharp.Ctrl.NumEditDataGridViewColumn dgveTbCount = new CSharp.Ctrl.NumEditDataGridViewColumn();
            dgveTbCount.HeaderText = "库存数量";
            dgveTbCount.DataPropertyName = "Count";
            dgveTbCount.Name = "Count";
            dgveTbCount.DecimalLength = 0;
            dgveTbCount.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgveMdcChsCheckStorage.Columns.Add(dgveTbCount);
            CSharp.Ctrl.NumEditDataGridViewColumn dgveTbMaintenanceCount = new CSharp.Ctrl.NumEditDataGridViewColumn();
            dgveTbMaintenanceCount.HeaderText = "养护数量";
            dgveTbMaintenanceCount.DataPropertyName = "MaintenanceCount";
            dgveTbMaintenanceCount.Name = "MaintenanceCount";
            dgveTbMaintenanceCount.DecimalLength = 0;
            dgveTbMaintenanceCount.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgveMdcChsCheckStorage.Columns.Add(dgveTbMaintenanceCount);
            CSharp.Ctrl.NumEditDataGridViewColumn dgveTbInPrice = new CSharp.Ctrl.NumEditDataGridViewColumn();
            dgveTbInPrice.HeaderText = "进货单价";
            dgveTbInPrice.DataPropertyName = "InPrice";
            dgveTbInPrice.Name = "InPrice";
            // Four decimals for herbal prices, against two on the medicine grid.
            dgveTbInPrice.DecimalLength = 4;
            dgveTbInPrice.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgveMdcChsCheckStorage.Columns.Add(dgveTbInPrice);
            CSharp.Ctrl.NumEditDataGridViewColumn dgveTbOutPrice = new CSharp.Ctrl.NumEditDataGridViewColumn();
            dgveTbOutPrice.HeaderText = "出售单价";
            dgveTbOutPrice.DataPropertyName = "OutPrice";
            dgveTbOutPrice.Name = "OutPrice";
            dgveTbOutPrice.DecimalLength = 4;
            dgveTbOutPrice.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgveMdcChsCheckStorage.Columns.Add(dgveTbOutPrice);
            DataGridViewTextBoxColumn dgveTbProductionArea = new DataGridViewTextBoxColumn();
            dgveTbProductionArea.HeaderText = "产地";
            dgveTbProductionArea.DataPropertyName = "ProductionArea";
            dgveTbProductionArea.Name = "ProductionArea";
            dgveTbProductionArea.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgveMdcChsCheckStorage.Columns.Add(dgveTbProductionArea);
            DataGridViewTextBoxColumn dgveTbStandards = new DataGridViewTextBoxColumn();
            dgveTbStandards.HeaderText = "规格";
            dgveTbStandards.DataPropertyName = "Standards";
            dgveTbStandards.Name = "Standards";
            dgveTbStandards.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgveMdcChsCheckStorage.Columns.Add(dgveTbStandards);
            DataGridViewTextBoxColumn dgveTbSupplyFactory = new DataGridViewTextBoxColumn();
            dgveTbSupplyFactory.HeaderText = "供应厂商";
            dgveTbSupplyFactory.DataPropertyName = "SupplyFactory";
            dgveTbSupplyFactory.Name = "SupplyFactory";
            dgveTbSupplyFactory.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgveMdcChsCheckStorage.Columns.Add(dgveTbSupplyFactory);
            // The ID cell is the item key passed to MdcChsMaintenanceFrm; the barcode search box
            // on this tab is relabelled "中药ID" and feeds the same key type.
            DataGridViewTextBoxColumn dgveTbID = new DataGridViewTextBoxColumn();
            dgveTbID.HeaderText = "ID";
            dgveTbID.DataPropertyName = "ID";
            dgveTbID.Name = "ID";
            dgveTbID.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgveMdcChsCheckStorage.Columns.Add(dgveTbID);
            DataGridViewTextBoxColumn dgveTbTypeCode = new DataGridViewTextBoxColumn();
            dgveTbTypeCode.HeaderText = "分类代码";
            dgveTbTypeCode.DataPropertyName = "TypeCode";
            dgveTbTypeCode.Name = "TypeCode";
            dgveTbTypeCode.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgveMdcChsCheckStorage.Columns.Add(dgveTbTypeCode);
            DataGridViewTextBoxColumn dgveTbUnitCode = new DataGridViewTextBoxColumn();
            dgveTbUnitCode.HeaderText = "单位代码";
            dgveTbUnitCode.DataPropertyName = "UnitCode";
            dgveTbUnitCode.Name = "UnitCode";
            dgveTbUnitCode.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgveMdcChsCheckStorage.Columns.Add(dgveTbUnitCode);
            DataGridViewTextBoxColumn dgveTbProductionAreaCode = new DataGridViewTextBoxColumn();
            dgveTbProductionAreaCode.HeaderText = "出产地区代码";
            dgveTbProductionAreaCode.DataPropertyName = "ProductionAreaCode";
            dgveTbProductionAreaCode.Name = "ProductionAreaCode";
            dgveTbProductionAreaCode.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgveMdcChsCheckStorage.Columns.Add(dgveTbProductionAreaCode);
            DataGridViewTextBoxColumn dgveTbSupplyFactoryCode = new DataGridViewTextBoxColumn();
            dgveTbSupplyFactoryCode.HeaderText = "供应厂商代码";
            dgveTbSupplyFactoryCode.DataPropertyName = "SupplyFactoryCode";
            dgveTbSupplyFactoryCode.Name = "SupplyFactoryCode";
            dgveTbSupplyFactoryCode.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgveMdcChsCheckStorage.Columns.Add(dgveTbSupplyFactoryCode);
            DataGridViewTextBoxColumn dgveTbMaintenancePerson = new DataGridViewTextBoxColumn();
            dgveTbMaintenancePerson.HeaderText = "养护人员";
            dgveTbMaintenancePerson.DataPropertyName = "MaintenancePerson";
            dgveTbMaintenancePerson.Name = "MaintenancePerson";
            dgveTbMaintenancePerson.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgveMdcChsCheckStorage.Columns.Add(dgveTbMaintenancePerson);
            CSharp.Ctrl.CalendarColumn dgveTbMaintenanceDate = new CSharp.Ctrl.CalendarColumn();
            dgveTbMaintenanceDate.HeaderText = "养护日期";
            dgveTbMaintenanceDate.DataPropertyName = "MaintenanceDate";
            dgveTbMaintenanceDate.Name = "MaintenanceDate";
            dgveTbMaintenanceDate.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgveMdcChsCheckStorage.Columns.Add(dgveTbMaintenanceDate);
            DataGridViewTextBoxColumn dgveTbMaintenanceInfo = new DataGridViewTextBoxColumn();
            dgveTbMaintenanceInfo.HeaderText = "养护情况";
            dgveTbMaintenanceInfo.DataPropertyName = "MaintenanceInfo";
            dgveTbMaintenanceInfo.Name = "MaintenanceInfo";
            dgveTbMaintenanceInfo.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgveMdcChsCheckStorage.Columns.Add(dgveTbMaintenanceInfo);
            DataGridViewTextBoxColumn dgveTbMemo = new DataGridViewTextBoxColumn();
            dgveTbMemo.HeaderText = "备注";
            dgveTbMemo.DataPropertyName = "Memo";
            dgveTbMemo.Name = "Memo";
            dgveTbMemo.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgveMdcChsCheckStorage.Columns.Add(dgveTbMemo);
            DataGridViewTextBoxColumn dgveTbMaintenanceID = new DataGridViewTextBoxColumn();
            dgveTbMaintenanceID.HeaderText = "ID";
            dgveTbMaintenanceID.DataPropertyName = "MaintenanceID";
            dgveTbMaintenanceID.Name = "MaintenanceID";
            dgveTbMaintenanceID.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgveMdcChsCheckStorage.Columns.Add(dgveTbMaintenanceID);
            // Lays out the empty grid once before the first bind, the same as on the medicine
            // side.
            GridChsColumnOrder();
        }

        /// <summary>
        /// 药品grid
        /// </summary>
        /// <param name="dataTbl">结果</param>
        /// <remarks>==DateTime:2012-7-8==</remarks>
        private void ShowData(DataTable dataTbl) {
            // Assigning DataSource replaces the previous table; GridColumnOrder then resets order,
            // widths and the hidden columns, so callers set maintenance-column visibility only
            // after this returns.
            dgveMdcCheckStorage.DataSource = dataTbl;
            GridColumnOrder();
        }
        /// <summary>
        /// 药品-中药grid
        /// </summary>
        /// <param name="dataTbl">结果</param>
        /// <remarks>==DateTime:2012-7-9==</remarks>
        private void ShowChsData(DataTable dataTbl) {
            // Same contract for the Chinese grid: bind first, then GridChsColumnOrder, then the
            // caller's visibility changes.
            dgveMdcChsCheckStorage.DataSource = dataTbl;
            GridChsColumnOrder();
        }
        #endregion
        /// <summary>
        /// 快捷键
        /// </summary>
        /// <param name="msg">窗口消息</param>
        /// <param name="keyData">快捷键</param>
        /// <returns>是否截取</returns>
        /// <remarks>==DateTime:2012-7-22==</remarks>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData) {
            // Only Home is handled; every other key falls through to the base processing
            // unchanged.
            try {
                switch (keyData) {
                    // Home only acts while the tab control is enabled, which the date validators
                    // switch off on a reversed range; permission is checked later inside the
                    // double-click handlers, so Home does nothing for roles without Maintenance.
                    case Keys.Home:
                        //养护快捷键
                        if (tbcMedicine.Enabled) {//在tab接口上才响应
                            // Any page other than the medicine page takes the Chinese branch.
                            if (tbcMedicine.SelectedTab.Name == "tabMdcPage") {
                                dgveMdcCheckStorage_CellDoubleClick(null, null);
                            } else {
                                dgveMdcChsCheckStorage_CellDoubleClick(null, null);
                            }
                        }
                        break;
                    default:
                        return base.ProcessCmdKey(ref msg, keyData);
                }
                // Returning true marks Home as consumed, so it never reaches the focused control
                // even when nothing was done, for example with the tab control disabled.
                return true;
            } catch {
                // A failure such as a null SelectedTab after both pages were removed falls back to
                // default key processing instead of showing an error.
                return base.ProcessCmdKey(ref msg, keyData);
            }
        }

        #region 药品类型
        /// <summary>
        /// 药品类型
        /// </summary>
        /// <param name="sender">==发送对象==</param>
        /// <param name="e">==事件参数==</param>
        /// <remarks>==DateTime:2012-7-8==</remarks>
        private void tvwMedicine_AfterSelect(object sender, TreeViewEventArgs e) {
            // Also called with null arguments from the radios, the tab switch and the find button,
            // so it reads the tree, radios and pickers directly and never its parameters.
            try {
                // Clearing the search boxes marks the grid as a tree listing; setting Text raises
                // no KeyDown, so no search is triggered.
                txtBarCode.Text = "";
                txtChsCode.Text = "";
                // With no node selected nothing is queried and the grid keeps its previous rows.
                if (tvwMedicine.SelectedNode != null) {
                    DataTable dataTbl;
                    // A node without Tag uses the unfiltered overloads over the date range;
                    // otherwise Tag is passed as a string filter. A non-string Tag becomes null
                    // through as and is still sent to the filtered overload.
                    if (tvwMedicine.SelectedNode.Tag == null) {
                        // The radios share one panel and one starts checked, so exactly one of
                        // these two blocks runs and exactly one query is made.
                        if (rdoUnCheckStorage.Checked) {
                            // Only the Date parts of the pickers are passed, so any time of day on
                            // either picker is dropped before the query.
                            dataTbl = maintenanceFCD.GetUnMdcMaintenance(dtpStart.Value.Date, dtpEnd.Value.Date);
                            this.ShowData(dataTbl);
                            // Unchecked mode hides all five maintenance columns, including
                            // MaintenanceInfo and Memo, which GridColumnOrder leaves alone.
                            dgveMdcCheckStorage.Columns["MaintenanceCount"].Visible = false;
                            dgveMdcCheckStorage.Columns["MaintenanceDate"].Visible = false;
                            dgveMdcCheckStorage.Columns["MaintenancePerson"].Visible = false;
                            dgveMdcCheckStorage.Columns["MaintenanceInfo"].Visible = false;
                            dgveMdcCheckStorage.Columns["Memo"].Visible = false;
                            // Builds, for 12 rows under a node named N, "未养护-N:12条记录" from the
                            // radio text, the node text and the table's row count.
                            lblMsg.Text = this.rdoUnCheckStorage.Text + "-" + string.Format("{0}:{1}条记录", tvwMedicine.SelectedNode.Text, dataTbl.Rows.Count);
                        }
                        if (rdoCheckedStorage.Checked) {
                            dataTbl = maintenanceFCD.GetMdcMaintenance(dtpStart.Value.Date, dtpEnd.Value.Date);
                            this.ShowData(dataTbl);
                            // Checked mode shows the five maintenance columns, overriding the
                            // hiding just done by ShowData.
                            dgveMdcCheckStorage.Columns["MaintenanceCount"].Visible = true;
                            dgveMdcCheckStorage.Columns["MaintenanceDate"].Visible = true;
                            dgveMdcCheckStorage.Columns["MaintenancePerson"].Visible = true;
                            dgveMdcCheckStorage.Columns["MaintenanceInfo"].Visible = true;
                            dgveMdcCheckStorage.Columns["Memo"].Visible = true;
                            lblMsg.Text = this.rdoCheckedStorage.Text + "-" + string.Format("{0}:{1}条记录", tvwMedicine.SelectedNode.Text, dataTbl.Rows.Count);
                        }
                    } else {
                        if (rdoUnCheckStorage.Checked) {
                            // Same unchecked query narrowed by the node's Tag string.
                            dataTbl = maintenanceFCD.GetUnMdcMaintenance(tvwMedicine.SelectedNode.Tag as string,
                                dtpStart.Value.Date, dtpEnd.Value.Date);
                            this.ShowData(dataTbl);
                            dgveMdcCheckStorage.Columns["MaintenanceCount"].Visible = false;
                            dgveMdcCheckStorage.Columns["MaintenanceDate"].Visible = false;
                            dgveMdcCheckStorage.Columns["MaintenancePerson"].Visible = false;
                            dgveMdcCheckStorage.Columns["MaintenanceInfo"].Visible = false;
                            dgveMdcCheckStorage.Columns["Memo"].Visible = false;
                            lblMsg.Text = this.rdoUnCheckStorage.Text + "-" + string.Format("{0}:{1}条记录", tvwMedicine.SelectedNode.Text, dataTbl.Rows.Count);
                        }
                        if (rdoCheckedStorage.Checked) {
                            // Checked query narrowed by the same Tag string.
                            dataTbl = maintenanceFCD.GetMdcMaintenance(tvwMedicine.SelectedNode.Tag as string,
                                dtpStart.Value.Date, dtpEnd.Value.Date);
                            this.ShowData(dataTbl);
                            dgveMdcCheckStorage.Columns["MaintenanceCount"].Visible = true;
                            dgveMdcCheckStorage.Columns["MaintenanceDate"].Visible = true;
                            dgveMdcCheckStorage.Columns["MaintenancePerson"].Visible = true;
                            dgveMdcCheckStorage.Columns["MaintenanceInfo"].Visible = true;
                            dgveMdcCheckStorage.Columns["Memo"].Visible = true;
                            lblMsg.Text = this.rdoCheckedStorage.Text + "-" + string.Format("{0}:{1}条记录", tvwMedicine.SelectedNode.Text, dataTbl.Rows.Count);
                        }
                    }
                }
            } catch (Exception ex) {
                // A failing query leaves the previous DataSource bound, since ShowData is never
                // reached.
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Also wired to the maintenance context menu item; routes by tab exactly as the Home key
        /// does, and the double-click handler applies the permission check.
        /// </summary>
        private void btnCheckStorage_Click(object sender, EventArgs e) {
            try {
                if (tbcMedicine.Enabled) {
                    if (tbcMedicine.SelectedTab.Name == "tabMdcPage") {
                        dgveMdcCheckStorage_CellDoubleClick(null, null);
                    } else {
                        dgveMdcChsCheckStorage_CellDoubleClick(null, null);
                    }
                }
            } catch (Exception ex) {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// 药品双击
        /// </summary>
        /// <param name="sender">==发送对象==</param>
        /// <param name="e">==事件参数==</param>
        /// <remarks>==DateTime:2012-7-9==</remarks>
        private void dgveMdcCheckStorage_CellDoubleClick(object sender, DataGridViewCellEventArgs e) {
            // Called with null arguments from the Home key, the button, the menu item and the
            // barcode search, so it works only on the grid's selected row.
            try {
                // Tests the medicine set directly rather than the selected set, so every route
                // into maintenance on this tab stops here for roles without Maintenance.
                if (!mdcMaintenancePermission.Maintenance) {//无养护权限返回
                    return;
                }
                // MultiSelect is off, so at most one row is selected; with none, nothing opens.
                if (dgveMdcCheckStorage.SelectedRows.Count > 0) {
                    // A DBNull barcode converts to an empty string and ends at the check below; a
                    // null cell value throws here and the message box in the catch shows it.
                    string mdcID = dgveMdcCheckStorage.SelectedRows[0].Cells["BarCode"].Value.ToString();
                    string maintenanceID = "";
                    // Unchecked rows can have no maintenance ID. maintenanceID then stays empty, and a
                    // DBNull value also converts to an empty string.
                    if (dgveMdcCheckStorage.SelectedRows[0].Cells["MaintenanceID"].Value != null) {
                        maintenanceID = dgveMdcCheckStorage.SelectedRows[0].Cells["MaintenanceID"].Value.ToString();
                    }
                    if (mdcID == "") {
                        return;
                    }
                    // The dialog gets the item key and the maintenance ID, which is empty for rows
                    // without one.
                    MdcMaintenanceFrm frm = new MdcMaintenanceFrm(mdcID, maintenanceID);
                    // Only an OK result changes the grid; any other result leaves the list as it
                    // was.
                    if (frm.ShowDialog() == DialogResult.OK) {
                        // In checked mode the row stays, since a maintained item still belongs in
                        // that list.
                        if (rdoCheckedStorage.Checked) { return; }
                        ((DataRowView)dgveMdcCheckStorage.SelectedRows[0].DataBoundItem).Delete();
                        // The row was just deleted from the bound table, so RowCount below already
                        // excludes it; 5 rows before the dialog give a label ending in ":4条记录".
                        if (tvwMedicine.SelectedNode != null) {
                            if (rdoUnCheckStorage.Checked) {
                                // Node text is reused even when the list came from a search box,
                                // since only SelectedNode is read here.
                                lblMsg.Text = this.rdoUnCheckStorage.Text + "-" + string.Format("{0}:{1}条记录", tvwMedicine.SelectedNode.Text, dgveMdcCheckStorage.RowCount);
                            }
                            if (rdoCheckedStorage.Checked) {
                                lblMsg.Text = this.rdoCheckedStorage.Text + "-" + string.Format("{0}:{1}条记录", tvwMedicine.SelectedNode.Text, dgveMdcCheckStorage.RowCount);
                            }
                        }
                    }
                }
            } catch (Exception ex) {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// 未养护选择药品
        /// </summary>
        /// <param name="sender">==发送对象==</param>
        /// <param name="e">==事件参数==</param>
        /// <remarks>==DateTime:2012-7-9==</remarks>
        private void rdoUnCheckStorage_CheckedChanged(object sender, EventArgs e) {
            // CheckedChanged fires on both radios when the choice switches; acting only when this
            // one becomes checked gives exactly one reload per switch.
            try {
                if (rdoUnCheckStorage.Checked) {
                    // Reloads through the tree handler, which does nothing if that tree has no
                    // selected node.
                    if (tbcMedicine.SelectedTab.Name == "tabMdcPage") {
                        tvwMedicine_AfterSelect(null, null);
                    } else {
                        tvwChsMedicine_AfterSelect(null, null);
                    }
                    // Reapplies the button state from the selected set after the reload.
                    btnCheckStorage.Enabled = selectMaintenancePermission.Maintenance;
                }
            } catch (Exception ex) {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// 已养护选择药品
        /// </summary>
        /// <param name="sender">==发送对象==</param>
        /// <param name="e">==事件参数==</param>
        /// <remarks>==DateTime:2012-7-9==</remarks>
        private void rdoCheckedStorage_CheckedChanged(object sender, EventArgs e) {
            try {
                // Mirror of the unchecked handler: reload only when this radio becomes checked.
                if (rdoCheckedStorage.Checked) {
                    if (tbcMedicine.SelectedTab.Name == "tabMdcPage") {
                        tvwMedicine_AfterSelect(null, null);
                    } else {
                        tvwChsMedicine_AfterSelect(null, null);
                    }
                    btnCheckStorage.Enabled = selectMaintenancePermission.Maintenance;
                }
            } catch (Exception ex) {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 起始日期验证
        /// </summary>
        /// <param name="sender">==发送对象==</param>
        /// <param name="e">==事件参数==</param>
        private void dtpStart_Validating(object sender, CancelEventArgs e) {
            // Clearing first removes any earlier error icon from either picker. Equal dates pass;
            // a start one day after the end sets the error, returns focus to the picker and
            // disables the tab control.
            error.Clear();
            if (dtpStart.Value > dtpEnd.Value) {
                error.SetError(dtpStart, "起始时间大于结束时间！");
                dtpStart.Focus();
                // With the tab control disabled, the trees and grids are greyed out and both the
                // Home key and the maintenance button skip their work; it stays disabled until
                // either picker validates with start not after end.
                tbcMedicine.Enabled = false;
                return;
            } else {
                tbcMedicine.Enabled = true;
            }
        }
        /// <summary>
        /// 结束日期验证
        /// </summary>
        /// <param name="sender">==发送对象==</param>
        /// <param name="e">==事件参数==</param>
        private void dtpEnd_Validating(object sender, CancelEventArgs e) {
            // Same test as the start validator, comparing whole Value including time, while the
            // queries use only the Date parts.
            error.Clear();
            if (dtpStart.Value > dtpEnd.Value) {
                error.SetError(dtpEnd, "结束时间小于起始时间！");
                dtpEnd.Focus();
                // Disables the tab control exactly as the start validator does; either validator
                // can enable it again.
                tbcMedicine.Enabled = false;
                return;
            } else {
                tbcMedicine.Enabled = true;
            }
        }

        #endregion

        #region 药品-中药类型
        /// <summary>
        /// 药品-中药类型
        /// </summary>
        /// <param name="sender">==发送对象==</param>
        /// <param name="e">==事件参数==</param>
        /// <remarks>==DateTime:2012-7-9==</remarks>
        private void tvwChsMedicine_AfterSelect(object sender, TreeViewEventArgs e) {
            // Same flow as the medicine tree handler but against the Chinese grid and the herbal
            // facade queries.
            try {
                txtBarCode.Text = "";
                txtChsCode.Text = "";
                if (tvwChsMedicine.SelectedNode != null) {
                    DataTable dataTbl;
                    if (tvwChsMedicine.SelectedNode.Tag == null) {
                        if (rdoUnCheckStorage.Checked) {
                            // Unfiltered herbal query over the date range when the node has no
                            // Tag.
                            dataTbl = maintenanceFCD.GetUnMdcChsMaintenance(dtpStart.Value.Date, dtpEnd.Value.Date);
                            this.ShowChsData(dataTbl);
                            dgveMdcChsCheckStorage.Columns["MaintenanceCount"].Visible = false;
                            dgveMdcChsCheckStorage.Columns["MaintenanceDate"].Visible = false;
                            dgveMdcChsCheckStorage.Columns["MaintenancePerson"].Visible = false;
                            dgveMdcChsCheckStorage.Columns["MaintenanceInfo"].Visible = false;
                            dgveMdcChsCheckStorage.Columns["Memo"].Visible = false;
                            // Counts come from the grid's rows rather than the table; with
                            // AllowUserToAddRows off there is no new-row line, so both give the
                            // same number.
                            lblMsg.Text = this.rdoUnCheckStorage.Text + "-" + string.Format("{0}:{1}条记录", tvwChsMedicine.SelectedNode.Text, dgveMdcChsCheckStorage.Rows.Count);
                        }
                        if (rdoCheckedStorage.Checked) {
                            dataTbl = maintenanceFCD.GetMdcChsMaintenance(dtpStart.Value.Date, dtpEnd.Value.Date);
                            this.ShowChsData(dataTbl);
                            dgveMdcChsCheckStorage.Columns["MaintenanceCount"].Visible = true;
                            dgveMdcChsCheckStorage.Columns["MaintenanceDate"].Visible = true;
                            dgveMdcChsCheckStorage.Columns["MaintenancePerson"].Visible = true;
                            dgveMdcChsCheckStorage.Columns["MaintenanceInfo"].Visible = true;
                            dgveMdcChsCheckStorage.Columns["Memo"].Visible = true;
                            lblMsg.Text = this.rdoCheckedStorage.Text + "-" + string.Format("{0}:{1}条记录", tvwChsMedicine.SelectedNode.Text, dgveMdcChsCheckStorage.Rows.Count);
                        }
                    } else {
                        if (rdoUnCheckStorage.Checked) {
                            // Tag is passed as a string filter; a non-string Tag becomes null as
                            // on the medicine side.
                            dataTbl = maintenanceFCD.GetUnMdcChsMaintenance(tvwChsMedicine.SelectedNode.Tag as string,
                                dtpStart.Value.Date, dtpEnd.Value.Date);
                            this.ShowChsData(dataTbl);
                            dgveMdcChsCheckStorage.Columns["MaintenanceCount"].Visible = false;
                            dgveMdcChsCheckStorage.Columns["MaintenanceDate"].Visible = false;
                            dgveMdcChsCheckStorage.Columns["MaintenancePerson"].Visible = false;
                            dgveMdcChsCheckStorage.Columns["MaintenanceInfo"].Visible = false;
                            dgveMdcChsCheckStorage.Columns["Memo"].Visible = false;
                            lblMsg.Text = this.rdoUnCheckStorage.Text + "-" + string.Format("{0}:{1}条记录", tvwChsMedicine.SelectedNode.Text, dgveMdcChsCheckStorage.Rows.Count);
                        }
                        if (rdoCheckedStorage.Checked) {
                            dataTbl = maintenanceFCD.GetMdcChsMaintenance(tvwChsMedicine.SelectedNode.Tag as string,
                                dtpStart.Value.Date, dtpEnd.Value.Date);
                            this.ShowChsData(dataTbl);
                            dgveMdcChsCheckStorage.Columns["MaintenanceCount"].Visible = true;
                            dgveMdcChsCheckStorage.Columns["MaintenanceDate"].Visible = true;
                            dgveMdcChsCheckStorage.Columns["MaintenancePerson"].Visible = true;
                            dgveMdcChsCheckStorage.Columns["MaintenanceInfo"].Visible = true;
                            dgveMdcChsCheckStorage.Columns["Memo"].Visible = true;
                            lblMsg.Text = this.rdoCheckedStorage.Text + "-" + string.Format("{0}:{1}条记录", tvwChsMedicine.SelectedNode.Text, dgveMdcChsCheckStorage.Rows.Count);
                        }
                    }
                }
            } catch (Exception ex) {
                // As with the medicine tree, a failing query leaves the previous binding in place.
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// 药品-中药双击
        /// </summary>
        /// <param name="sender">==发送对象==</param>
        /// <param name="e">==事件参数==</param>
        /// <remarks>==DateTime:2012-7-9==</remarks>
        private void dgveMdcChsCheckStorage_CellDoubleClick(object sender, DataGridViewCellEventArgs e) {
            // Reached from the Home key, the button, the menu item and the barcode search with
            // null arguments, acting on the selected row only.
            try {
                // Checks the herbal set itself, so a role may maintain one tab and not the other.
                if (!chsMaintenancePermission.Maintenance) {//无养护权限返回
                    return;
                }
                if (dgveMdcChsCheckStorage.SelectedRows.Count > 0) {
                    // The key for this tab is the ID cell, not a barcode; DBNull becomes an empty
                    // string and ends at the check below.
                    string mdcID = dgveMdcChsCheckStorage.SelectedRows[0].Cells["ID"].Value.ToString();
                    string maintenanceID = "";
                    // Rows without a maintenance record leave maintenanceID empty, as on the
                    // medicine side.
                    if (dgveMdcChsCheckStorage.SelectedRows[0].Cells["MaintenanceID"].Value != null) {
                        maintenanceID = dgveMdcChsCheckStorage.SelectedRows[0].Cells["MaintenanceID"].Value.ToString();
                    }
                    if (mdcID == "") {
                        return;
                    }
                    // The herbal dialog gets the same pair of values: item key and possibly empty
                    // maintenance ID.
                    MdcChsMaintenanceFrm frm = new MdcChsMaintenanceFrm(mdcID, maintenanceID);
                    if (frm.ShowDialog() == DialogResult.OK) {
                        // Checked mode keeps the row; unchecked mode deletes it from the bound
                        // table on the next line.
                        if (rdoCheckedStorage.Checked) { return; }
                        ((DataRowView)dgveMdcChsCheckStorage.SelectedRows[0].DataBoundItem).Delete();
                        // Counts after the deletion, so the label drops by one, for example from 3
                        // to 2.
                        if (tvwChsMedicine.SelectedNode != null) {
                            if (rdoUnCheckStorage.Checked) {
                                lblMsg.Text = this.rdoUnCheckStorage.Text + "-" + string.Format("{0}:{1}条记录", tvwChsMedicine.SelectedNode.Text, dgveMdcChsCheckStorage.RowCount);
                            }
                            if (rdoCheckedStorage.Checked) {
                                lblMsg.Text = this.rdoCheckedStorage.Text + "-" + string.Format("{0}:{1}条记录", tvwChsMedicine.SelectedNode.Text, dgveMdcChsCheckStorage.RowCount);
                            }
                        }
                    }
                }
            } catch (Exception ex) {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        /// <summary>
        /// Excel
        /// </summary>
        /// <param name="sender">==发送对象==</param>
        /// <param name="e">==事件参数==</param>
        /// <remarks>==DateTime:2012-7-8==</remarks>
        private void btnExcel_Click(object sender, EventArgs e) {
            // Also wired to the Excel context menu item. With no node selected in the relevant
            // tree nothing is exported.
            try {
                if (tbcMedicine.SelectedTab.Name == "tabMdcPage") {
                    if (tvwMedicine.SelectedNode != null) {
                        string filename = "";
                        if (rdoUnCheckStorage.Checked) {
                            // File name is radio text, "-(", node text, ")" and the date as
                            // yyMMdd; under node N it reads "未养护-(N)" followed by six digits of
                            // year, month and day.
                            filename = rdoUnCheckStorage.Text + "-" + string.Format("({0}){1}", tvwMedicine.SelectedNode.Text, DateTime.Now.Date.ToString("yyMMdd"));
                        }
                        if (rdoCheckedStorage.Checked) {
                            filename = rdoCheckedStorage.Text + "-" + string.Format("({0}){1}", tvwMedicine.SelectedNode.Text, DateTime.Now.Date.ToString("yyMMdd"));
                        }
                        // The grid exports its own rows; progress reaches Completed through the
                        // ExcelCompelete subscription made in Init.
                        dgveMdcCheckStorage.ToExcel(filename, this);
                    }
                } else if (tvwChsMedicine.SelectedNode != null) {
                    string strFileName = "";
                    if (rdoUnCheckStorage.Checked) {
                        strFileName = rdoUnCheckStorage.Text + "-" + string.Format("({0}){1}", tvwChsMedicine.SelectedNode.Text, DateTime.Now.Date.ToString("yyMMdd"));
                    }
                    if (rdoCheckedStorage.Checked) {
                        strFileName = rdoCheckedStorage.Text + "-" + string.Format("({0}){1}", tvwChsMedicine.SelectedNode.Text, DateTime.Now.Date.ToString("yyMMdd"));
                    }
                    dgveMdcChsCheckStorage.ToExcel(strFileName, this);
                }
            } catch (Exception ex) {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 搜索
        /// </summary>
        /// <param name="sender">==发送对象==</param>
        /// <param name="e">==事件参数==</param>
        /// <remarks>==DateTime:2012-7-8==</remarks>
        private void btnFind_Click(object sender, EventArgs e) {
            // The button and its menu item start hidden and disabled in the designer; when used,
            // this simply reruns the active tree's query.
            try {
                if (tbcMedicine.SelectedTab.Name == "tabMdcPage") {
                    tvwMedicine_AfterSelect(null, null);
                } else {
                    tvwChsMedicine_AfterSelect(null, null);
                }
            } catch (Exception ex) {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 扫描条形码搜索结果
        /// </summary>
        /// <param name="sender">==发送对象==</param>
        /// <param name="e">==事件参数==</param>
        /// <remarks>==DateTime:2012-7-8==</remarks>
        private void txtBarCode_KeyDown(object sender, KeyEventArgs e) {
            // Only Enter triggers a search, and an empty box is ignored.
            if (e.KeyCode == Keys.Return) {
                if (txtBarCode.Text == "") { return; }
                // On the Chinese page the same box is labelled "中药ID" and feeds the herbal barcode
                // queries.
                if (tbcMedicine.SelectedTab.Name == "tabMdcPage") {//药品搜索Enter
                    if (rdoUnCheckStorage.Checked) {
                        // Results are bound with ShowData, which resets layout, so column
                        // visibility is set right after.
                        ShowData(maintenanceFCD.GetUnMdcMaintenanceByBarCode(txtBarCode.Text, dtpStart.Value.Date, dtpEnd.Value.Date));
                        dgveMdcCheckStorage.Columns["MaintenanceCount"].Visible = false;
                        dgveMdcCheckStorage.Columns["MaintenanceDate"].Visible = false;
                        dgveMdcCheckStorage.Columns["MaintenancePerson"].Visible = false;
                        dgveMdcCheckStorage.Columns["MaintenanceInfo"].Visible = false;
                        dgveMdcCheckStorage.Columns["Memo"].Visible = false;
                        // In unchecked mode the dialog opens at once for the selected row whatever
                        // the number of matches, unlike the code search, which needs exactly one;
                        // with no selected row nothing opens.
                        dgveMdcCheckStorage_CellDoubleClick(null, null);
                    }
                    if (rdoCheckedStorage.Checked) {
                        ShowData(maintenanceFCD.GetMdcMaintenanceByBarCode(txtBarCode.Text, dtpStart.Value.Date, dtpEnd.Value.Date));
                        dgveMdcCheckStorage.Columns["MaintenanceCount"].Visible = true;
                        dgveMdcCheckStorage.Columns["MaintenanceDate"].Visible = true;
                        dgveMdcCheckStorage.Columns["MaintenancePerson"].Visible = true;
                        dgveMdcCheckStorage.Columns["MaintenanceInfo"].Visible = true;
                        dgveMdcCheckStorage.Columns["Memo"].Visible = true;
                    }
                } else {//药品-中药搜索Enter
                    if (rdoUnCheckStorage.Checked) {
                        // Same unchecked search on the herbal tab, followed by the same immediate
                        // dialog.
                        ShowChsData(maintenanceFCD.GetUnMdcChsMaintenanceByBarCode(txtBarCode.Text, dtpStart.Value.Date, dtpEnd.Value.Date));
                        dgveMdcChsCheckStorage.Columns["MaintenanceCount"].Visible = false;
                        dgveMdcChsCheckStorage.Columns["MaintenanceDate"].Visible = false;
                        dgveMdcChsCheckStorage.Columns["MaintenancePerson"].Visible = false;
                        dgveMdcChsCheckStorage.Columns["MaintenanceInfo"].Visible = false;
                        dgveMdcChsCheckStorage.Columns["Memo"].Visible = false;
                        dgveMdcChsCheckStorage_CellDoubleClick(null, null);
                    }
                    if (rdoCheckedStorage.Checked) {
                        ShowChsData(maintenanceFCD.GetMdcChsMaintenanceByBarCode(txtBarCode.Text, dtpStart.Value.Date, dtpEnd.Value.Date));
                        dgveMdcChsCheckStorage.Columns["MaintenanceCount"].Visible = true;
                        dgveMdcChsCheckStorage.Columns["MaintenanceDate"].Visible = true;
                        dgveMdcChsCheckStorage.Columns["MaintenancePerson"].Visible = true;
                        dgveMdcChsCheckStorage.Columns["MaintenanceInfo"].Visible = true;
                        dgveMdcChsCheckStorage.Columns["Memo"].Visible = true;
                    }
                }
                // The count is read after the dialog may have deleted a row, so one match that was
                // maintained is reported as 0.
                int rowCount = tbcMedicine.SelectedTab.Name == "tabMdcPage" ? dgveMdcCheckStorage.RowCount : dgveMdcChsCheckStorage.RowCount;
                if (rdoUnCheckStorage.Checked) {
                    // Search results show "找到" in place of a node name, e.g. "未养护-找到:3条记录".
                    lblMsg.Text = this.rdoUnCheckStorage.Text + "-" + string.Format("{0}:{1}条记录", "找到", rowCount);
                }
                if (rdoCheckedStorage.Checked) {
                    lblMsg.Text = this.rdoCheckedStorage.Text + "-" + string.Format("{0}:{1}条记录", "找到", rowCount);
                }
            }
        }

        /// <summary>
        /// tab页选择
        /// </summary>
        /// <param name="sender">==发送对象==</param>
        /// <param name="e">==事件参数==</param>
        /// <remarks>==DateTime:2012-7-9==</remarks>
        private void tbcMedicine_SelectedIndexChanged(object sender, EventArgs e) {
            // Also called by the constructor with null arguments to apply the starting tab's
            // permission set.
            try {
                // Switches the search label to match the key type the active tab searches on.
                if (tbcMedicine.SelectedTab.Name == "tabMdcPage") {
                    lblBarCode.Text = "条形码";
                    // The reload runs before the permission swap below; the tree handler reads no
                    // permission, so the order has no effect on the data shown.
                    tvwMedicine_AfterSelect(null, null);
                    // This assigns a reference, not a copy, so selectMaintenancePermission and
                    // mdcMaintenancePermission are the same object until the next tab switch.
                    selectMaintenancePermission = mdcMaintenancePermission;
                } else {
                    lblBarCode.Text = "中药ID";
                    tvwChsMedicine_AfterSelect(null, null);
                    selectMaintenancePermission = chsMaintenancePermission;
                }
                // If "已养护" was checked, this switch fires both radios' CheckedChanged and the
                // unchecked handler reloads the tree again in unchecked mode; if unchecked was
                // already set, no event fires.
                rdoUnCheckStorage.Checked = true;
                // Applies the newly selected set to the button, its menu item, Excel and Report.
                CheckRolePermission();
            } catch (Exception ex) {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// 药品库存单击右键
        /// </summary>
        /// <param name="sender">==发送对象==</param>
        /// <param name="e">==事件参数==</param>
        /// <remarks>==DateTime:2012-7-10==</remarks>
        private void dgveMdcCheckStorage_MouseDown(object sender, MouseEventArgs e) {
            // Right click shows the shared context menu at the cursor; PointToClient turns the
            // screen position into form coordinates, matching the form passed to Show.
            if (e.Button == MouseButtons.Right) {
                // The menu item copies the button's current state, which came from the selected
                // set, so both stay in step.
                mnuCheckStorage.Enabled = btnCheckStorage.Enabled;
                cmsCheckStorage.Show(this, this.PointToClient(MousePosition));
            }
        }
        /// <summary>
        /// 药品-中药库存单击右键
        /// </summary>
        /// <param name="sender">==发送对象==</param>
        /// <param name="e">==事件参数==</param>
        /// <remarks>==DateTime:2012-7-10==</remarks>
        private void dgveMdcChsCheckStorage_MouseDown(object sender, MouseEventArgs e) {
            // Same right-click handling for the Chinese grid, sharing the one menu whose handlers
            // route by tab.
            if (e.Button == MouseButtons.Right) {
                mnuCheckStorage.Enabled = btnCheckStorage.Enabled;
                cmsCheckStorage.Show(this, this.PointToClient(MousePosition));
            }
        }
        /// <summary>
        /// 录入编码搜索结果
        /// </summary>
        /// <param name="sender">==发送对象==</param>
        /// <param name="e">==事件参数==</param>
        /// <remarks>==DateTime:2012-7-8==</remarks>
        private void txtChsCode_KeyDown(object sender, KeyEventArgs e) {
            // Enter runs a pinyin-code search on the active tab; an empty box is ignored.
            try {
                if (e.KeyCode == Keys.Return) {
                    if (txtChsCode.Text == "") { return; }
                    if (tbcMedicine.SelectedTab.Name == "tabMdcPage") {//药品搜索Enter
                        if (rdoUnCheckStorage.Checked) {
                            // Results are bound first, then the maintenance columns are hidden,
                            // since ShowData resets layout.
                            ShowData(maintenanceFCD.GetUnMdcMaintenanceByChsCode(txtChsCode.Text,
                                dtpStart.Value.Date, dtpEnd.Value.Date));
                            dgveMdcCheckStorage.Columns["MaintenanceCount"].Visible = false;
                            dgveMdcCheckStorage.Columns["MaintenanceDate"].Visible = false;
                            dgveMdcCheckStorage.Columns["MaintenancePerson"].Visible = false;
                            dgveMdcCheckStorage.Columns["MaintenanceInfo"].Visible = false;
                            dgveMdcCheckStorage.Columns["Memo"].Visible = false;
                            // Count is read right after binding, before any dialog can remove a
                            // row.
                            lblMsg.Text = this.rdoUnCheckStorage.Text + "-" + string.Format("{0}:{1}条记录", "找到", dgveMdcCheckStorage.RowCount);
                        }
                        if (rdoCheckedStorage.Checked) {
                            ShowData(maintenanceFCD.GetMdcMaintenanceByChsCode(txtChsCode.Text,
                                dtpStart.Value.Date, dtpEnd.Value.Date));
                            dgveMdcCheckStorage.Columns["MaintenanceCount"].Visible = true;
                            dgveMdcCheckStorage.Columns["MaintenanceDate"].Visible = true;
                            dgveMdcCheckStorage.Columns["MaintenancePerson"].Visible = true;
                            dgveMdcCheckStorage.Columns["MaintenanceInfo"].Visible = true;
                            dgveMdcCheckStorage.Columns["Memo"].Visible = true;
                            lblMsg.Text = this.rdoCheckedStorage.Text + "-" + string.Format("{0}:{1}条记录", "找到", dgveMdcCheckStorage.RowCount);
                        }
                    } else {//药品-中药搜索Enter
                        if (rdoUnCheckStorage.Checked) {
                            // Herbal code search uses the Chinese grid and its own column layout.
                            ShowChsData(maintenanceFCD.GetUnMdcChsMaintenanceByChsCode(txtChsCode.Text,
                                dtpStart.Value.Date, dtpEnd.Value.Date));
                            dgveMdcChsCheckStorage.Columns["MaintenanceCount"].Visible = false;
                            dgveMdcChsCheckStorage.Columns["MaintenanceDate"].Visible = false;
                            dgveMdcChsCheckStorage.Columns["MaintenancePerson"].Visible = false;
                            dgveMdcChsCheckStorage.Columns["MaintenanceInfo"].Visible = false;
                            dgveMdcChsCheckStorage.Columns["Memo"].Visible = false;
                            lblMsg.Text = this.rdoUnCheckStorage.Text + "-" + string.Format("{0}:{1}条记录", "找到", dgveMdcChsCheckStorage.RowCount);
                        }
                        if (rdoCheckedStorage.Checked) {
                            ShowChsData(maintenanceFCD.GetMdcChsMaintenanceByChsCode(txtChsCode.Text,
                                dtpStart.Value.Date, dtpEnd.Value.Date));
                            dgveMdcChsCheckStorage.Columns["MaintenanceCount"].Visible = true;
                            dgveMdcChsCheckStorage.Columns["MaintenanceDate"].Visible = true;
                            dgveMdcChsCheckStorage.Columns["MaintenancePerson"].Visible = true;
                            dgveMdcChsCheckStorage.Columns["MaintenanceInfo"].Visible = true;
                            dgveMdcChsCheckStorage.Columns["Memo"].Visible = true;
                            lblMsg.Text = this.rdoCheckedStorage.Text + "-" + string.Format("{0}:{1}条记录", "找到", dgveMdcChsCheckStorage.RowCount);
                        }
                    }
                    // The dialog opens only for exactly one match in unchecked mode: three matches
                    // are just listed, one match opens its dialog directly.
                    if (tbcMedicine.SelectedTab.Name == "tabMdcPage") {
                        if (rdoUnCheckStorage.Checked && dgveMdcCheckStorage.RowCount == 1) {
                            dgveMdcCheckStorage_CellDoubleClick(null, null);
                        }
                    } else {
                        if (rdoUnCheckStorage.Checked && dgveMdcChsCheckStorage.RowCount == 1) {
                            dgveMdcChsCheckStorage_CellDoubleClick(null, null);
                        }
                    }
                }
            } catch (Exception ex) {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 报表
        /// </summary>
        /// <param name="sender">==发送对象==</param>
        /// <param name="e">==事件参数==</param>
        private void btnReport_Click(object sender, EventArgs e) {
            try {
                // The wait cursor is reset on both the success and the failure path.
                this.Cursor = Cursors.WaitCursor;
                // The report covers only the date range; the selected node and the radios are not
                // passed, and the full picker values go in, not just their Date parts.
                if (tbcMedicine.SelectedTab.Name == "tabMdcPage") {
                    CalmeVik.BRIMETEC.Windows.Report.ReportTemplate.MdcMaintenanceReport(CalmeVik.BRIMETEC.Windows.Report.BRIMETEC_PaperSize.A4, dtpStart.Value, dtpEnd.Value);
                } else {
                    CalmeVik.BRIMETEC.Windows.Report.ReportTemplate.MdcChsMaintenanceReport(CalmeVik.BRIMETEC.Windows.Report.BRIMETEC_PaperSize.A4, dtpStart.Value, dtpEnd.Value);
                }
                this.Cursor = Cursors.Default;
            } catch (Exception ex) {
                this.Cursor = Cursors.Default;
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // After a failure a final 100 is sent to Completed subscribers, so a listener
                // tracking progress still receives an end value.
                this.Completing(100);
            }
        }
        /// <summary>
        /// 当窗体正显示是触发此事件
        /// 如果已经仅存在中药,此事件代码把焦点切换到中药
        /// 如果条存在药品（西药）　则把焦点切换到药品（西药）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CheckStorageFrm_Shown(object sender, EventArgs e) {
            // Selecting the root's first child fires AfterSelect and loads that grid. Both trees
            // are loaded when both pages exist, the Chinese one first, so lblMsg ends with the
            // medicine count; Nodes[0] must exist, and a root without children gives a null
            // selection and no load.
            if (tbcMedicine.TabPages.Contains(tabChsMdcPage)) {
                tvwChsMedicine.SelectedNode = tvwChsMedicine.Nodes[0].FirstNode;
            }
            if (tbcMedicine.TabPages.Contains(tabMdcPage)) {
                tvwMedicine.SelectedNode = tvwMedicine.Nodes[0].FirstNode;
            }
        }
        /// <summary>
        /// Complete事件
        /// </summary>
        public event CompleteHandler Completed;
        /// <summary>
        /// 完成delegate
        /// </summary>
        /// <param name="present"></param>
        public delegate void CompleteHandler(int present);
    }
}
