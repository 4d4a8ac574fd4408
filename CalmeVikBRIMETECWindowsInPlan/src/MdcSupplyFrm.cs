/*
 * Manages supplier contact records and each supplier's supply list, either for regular drugs or
 * for Chinese herbal drugs, depending on the flag passed to the constructor. Init removes both
 * top-level tabs and adds back only the one for the chosen mode. It builds the grid columns, fills
 * the supplier combo boxes from CommonFCD and loads the supplier grid through InterPlanFCD. In
 * herbal mode the supplier page is moved into the herbal tab control, so both modes share one
 * supplier grid and edit panel. The query panel's checkboxes, date pickers, combo and pinyin box
 * are turned into a WHERE clause string; the facade uses that string both to list rows and to
 * bulk-delete them. Clicks on the image columns of each grid go to add, edit and delete methods.
 * These open edit dialogs and then either patch the selected row in place or reload the list.
 */
using System;
using System.Windows.Forms;
using CalmeVik.BRIMETEC.Model;
using CalmeVik.BRIMETEC.Facade;
using CalmeVik.BRIMETEC.Common;
using System.Collections.Generic;

namespace CalmeVik.BRIMETEC.Windows.InPlan
{
    /// <summary>
    /// 药品供应
    /// </summary>
    public partial class MdcSupplyFrm : Form
    {
        #region 变量
        /// <summary>
        /// The one facade instance through which this form runs every supplier and supply read,
        /// existence check, insert, update and delete.
        /// </summary>
        private InterPlanFCD interPlanFCD = new InterPlanFCD();
        #endregion
        #region 委托及事件
        /// <summary>
        /// The int is whatever the grid's Excel export passes to its ExcelCompelete event;
        /// Completing forwards it unchanged.
        /// </summary>
        public delegate void CompleteHandler(int present);
        /// <summary>
        /// Raised through Completing when either supply grid reports its Excel export, so the owner
        /// of this form gets the grid's value.
        /// </summary>
        public event CompleteHandler Completed;
        #endregion
        /// <summary>
        /// isMdc is true for the regular drug mode and false for the Chinese herbal mode; it
        /// decides which tabs, grids and facade calls the form uses.
        /// </summary>
        public MdcSupplyFrm(bool isMdc)
        {
            // IsMdc is assigned before Init runs because Init branches on it to pick the tab, the
            // grid and the supplier lists.
            this.IsMdc = isMdc;
            // The designer controls must exist before Init rearranges the tab pages and builds
            // grid columns.
            InitializeComponent();
            Init();
        }

        #region 方法
        /// <summary>
        /// Wired to both grids' ExcelCompelete in Init, so an export from either tab reaches the
        /// single Completed event.
        /// </summary>
        private void Completing(int peresent)
        {
            this.Completed.Invoke(peresent);
        }
        /// <summary>
        /// 初始化
        /// </summary>
        private void Init()
        {
            // Removes both designer-added top tabs; exactly one of them is added back below, so
            // the user sees only the current mode.
            this.tbcMdc.TabPages.Clear();
            // Both grids are subscribed even though only the grid on the visible tab is ever
            // filled in a given mode.
            this.dgvSupplyMdc.ExcelCompelete += new CalmeVik.CSharp.Ctrl.DataGridExtend.ToExcelHandler(Completing);
            this.dgvSupplyMdcChs.ExcelCompelete += new CalmeVik.CSharp.Ctrl.DataGridExtend.ToExcelHandler(Completing);
            // Enables the contact, telephone and memo boxes; the supplier combo stays disabled
            // whatever the argument, so it changes only when a supplier row is selected.
            EnableSupplyFactoryMdc(true);
            // The supplier grid columns are built in both modes, because the supplier page is
            // reused by the herbal tab control too.
            this.InitMdcFactoryGrid();
            if (IsMdc)
            {
                // Drug mode: the drug tab still holds both the supplier page and the supply-drug
                // page from the designer.
                tbcMdc.TabPages.Add(tbpMdc);
                // Columns must exist before the first bind so the result table's fields map onto
                // the named columns.
                this.InitMdcGrid();
                // The default range runs from one year before now to now, at the current time of
                // day; it affects the query only after chkLoginDate is checked.
                dtpLoginEnd.Value = System.DateTime.Now;
                dtpLoginStart.Value = System.DateTime.Now.AddYears(-1);
                // The supplier combos are filled before the supplier grid is bound. Binding fires
                // SelectionChanged, and ShowData then sets cboSupplyFactory.Text, which needs a
                // matching item in the list.
                this.MdcSupplyFactory();
                // Loads every drug supplier record; the first selected row then fills the edit
                // panel through dgveSupplyFactoryMdc_SelectionChanged.
                this.ShowDataSupplyFactoryMdc(interPlanFCD.GetSupplyFactoryMdc());
            }
            else
            {
                // Herbal mode: shows the herbal tab, whose inner tab control the designer gave
                // only the herbal list page.
                tbcMdc.TabPages.Add(tbpMdcChs);
                // Clearing the pages and adding tbpSupplyFactory first moves the supplier page out
                // of the drug tab control. It then appears before the herbal list, because a
                // control added to a new parent leaves its old one.
                tbcSupplyMdcChs.TabPages.Clear();
                tbcSupplyMdcChs.TabPages.Add(tbpSupplyFactory);
                tbcSupplyMdcChs.TabPages.Add(tbpSupplyMdcChs);
                // Builds the herbal grid columns before any data is bound.
                this.InitMdcChsGrid();
                // Same one-year default range as the drug tab, kept in the herbal tab's own
                // pickers.
                dtpLoginEndMdc.Value = System.DateTime.Now;
                dtpLoginStartMdc.Value = System.DateTime.Now.AddYears(-1);
                // Fills the herbal supplier combo and the shared edit-panel combo with the herbal
                // supplier list before the supplier grid binds.
                this.MdcChsSupplyFactory();
                // Loads the herbal supplier records into the same shared supplier grid used by
                // drug mode.
                this.ShowDataSupplyFactoryMdc(interPlanFCD.GetSupplyFactoryMdcChs());
            }
        }
        /// <summary>
        /// SQL查询条件
        /// </summary>
        /// <returns></returns>
        private string GetMdcSQLWhere()
        {

            // A single space marks that no condition has been added yet; every later filter tests
            // for it to choose between starting with "where" and appending "and". Returning it
            // unchanged means no filter.
            string strWhere = " ";
            // The date condition comes first when present. The pickers' values are formatted with
            // their time of day and passed through the database's Cdate conversion.
            if (chkLoginDate.Checked)
            {
                strWhere = string.Format
                (
                    " where LoginDate >=Cdate('{0}') and LoginDate<=cdate('{1}') "
                    , dtpLoginStart.Value
                    , dtpLoginEnd.Value
                );
            }
            // The supplier condition uses the combo's Tag, not its selected item. Tag holds the
            // code that cboSupplyFactoryMdc_SelectedIndexChanged stored from the last selected
            // Bind.
            if (ckbSupplyFactory.Checked)
            {
                // If no supplier was ever selected, Tag is null and this single-space code is what
                // the condition compares against.
                string supplyFactoryCode = " ";
                if (cboSupplyFactoryMdc.Tag != null)
                {
                    supplyFactoryCode = cboSupplyFactoryMdc.Tag as string;
                }
                // The sentinel is still present only when the date filter was off, so this
                // condition has to open the WHERE clause itself.
                if (strWhere.Equals(" "))
                {
                    strWhere = string.Format(" where SupplyFactoryCode ='{0}' ", supplyFactoryCode);
                }
                else
                {
                    strWhere += string.Format(" and  SupplyFactoryCode ='{0}' ", supplyFactoryCode);
                }
            }
            // The pinyin condition is a prefix match: typing "ab" adds ChsCode like 'ab%'. An
            // empty box adds nothing.
            if (!txtMdcCode.Text.Equals(""))
            {
                // Doubling each apostrophe keeps typed text inside the SQL literal; "o'k" becomes
                // o''k.
                string mdcCode = txtMdcCode.Text.Replace("'", "''");
                if (strWhere.Equals(" "))
                {
                    strWhere = string.Format(" where  ChsCode like '{0}%' ", mdcCode);
                }
                else
                {
                    strWhere += string.Format(" and ChsCode like '{0}%'", mdcCode);
                }
            }
            // Example: with the date off, the supplier on with Tag S01 and the code "ab", the
            // result is " where SupplyFactoryCode ='S01'  and ChsCode like 'ab%'". With everything
            // off it is " ".
            return strWhere;
        }
        /// <summary>
        /// Builds the same kind of clause as GetMdcSQLWhere, but from the herbal tab's own
        /// checkboxes, pickers, combo Tag and pinyin box, so the two tabs filter independently.
        /// </summary>
        private string GetMdcChsSQLWhere()
        {

            // Same single-space sentinel: it means no condition yet and, if returned, no filter at
            // all.
            string strWhere = " ";
            if (chkLoginDateMdc.Checked)
            {
                strWhere = string.Format
                (
                    " where LoginDate >=Cdate('{0}') and LoginDate<=cdate('{1}') "
                    , dtpLoginStartMdc.Value
                    , dtpLoginEndMdc.Value
                );
            }
            // The herbal supplier code comes from cboSupplyFactoryMdcChs.Tag, which is set by that
            // combo's SelectedIndexChanged handler.
            if (chkSupplyFactoryMdcChs.Checked)
            {
                string supplyFactoryCode = " ";
                if (cboSupplyFactoryMdcChs.Tag != null)
                {
                    supplyFactoryCode = cboSupplyFactoryMdcChs.Tag as string;
                }
                // Only when the date filter is off does the supplier condition start the clause.
                if (strWhere.Equals(" "))
                {
                    strWhere = string.Format(" where SupplyFactoryCode ='{0}' ", supplyFactoryCode);
                }
                else
                {
                    strWhere += string.Format(" and  SupplyFactoryCode ='{0}' ", supplyFactoryCode);
                }
            }
            // Prefix match on ChsCode, with the same apostrophe doubling as the drug tab.
            if (!txtMdcChsCode.Text.Equals(""))
            {
                string mdcChsCode = txtMdcChsCode.Text.Replace("'", "''");
                if (strWhere.Equals(" "))
                {
                    strWhere = string.Format(" where  ChsCode like '{0}%' ", mdcChsCode);
                }
                else
                {
                    strWhere += string.Format(" and ChsCode like '{0}%'", mdcChsCode);
                }
            }
            // Example: with only the date filter on, the clause ends after the two Cdate bounds
            // with a trailing space and no "and".
            return strWhere;
        }

        /// <summary>
        /// 展示供应药品
        /// </summary>
        /// <param name="tbl"></param>
        private void ShowDataSupplyMdc(System.Data.DataTable tbl)
        {
            // Columns built in InitMdcGrid carry DataPropertyName values, so table fields with
            // those names fill them; tbl must not be null because its row count is read next.
            dgvSupplyMdc.DataSource = tbl;
            // The footer shows how many rows the last query returned.
            lblMsg.Text = string.Format("当前{0}记录！", tbl.Rows.Count);
            // The display order, widths and hidden columns are applied again after every rebind so
            // the layout from InitMdcGrid holds.
            this.GridColumnOrder();
        }
        /// <summary>
        /// 展示供应中药
        /// </summary>
        /// <param name="tbl"></param>
        private void ShowDataSupplyMdcChs(System.Data.DataTable tbl)
        {
            // Herbal counterpart: binds the table to the herbal grid, updates its own footer label
            // and reapplies the herbal layout.
            dgvSupplyMdcChs.DataSource = tbl;
            lblMsgChs.Text = string.Format("当前{0}记录！", tbl.Rows.Count);
            this.GridChsColumnOrder();
        }
        /// <summary>
        /// 供应厂商展示
        /// </summary>
        /// <param name="tbl"></param>
        private void ShowDataSupplyFactoryMdc(System.Data.DataTable tbl)
        {
            // Binding here fires the grid's SelectionChanged, which refreshes the edit panel from
            // the newly selected row.
            dgveSupplyFactoryMdc.DataSource = tbl;
            // The supplier grid layout is reapplied after binding, as the supply grids' layouts
            // are.
            MdcFactoryGridColumnOrder();
        }
        /// <summary>
        /// 展示数据
        /// </summary>
        /// <param name="supplyFactoryMdc"></param>
        private void ShowData(SupplyFactoryMdcView supplyFactoryMdc)
        {
            // cboSupplyFactory is a drop-down list, so setting Text selects the list item whose
            // displayed name matches the row's supplier name; ToUISupplyFactoryMdc later reads
            // that item's code.
            cboSupplyFactory.Text = supplyFactoryMdc.SupplyFactory;
            txtContactPerson.Text = supplyFactoryMdc.ContactPerson;
            txtTelephone.Text = supplyFactoryMdc.Telephone;
            txtMemo.Text = supplyFactoryMdc.Memo;
        }
        /// <summary>
        /// 展示数行
        /// </summary>
        /// <param name="supplyFactoryMdc"></param>
        private void ShowRow(SupplyFactoryMdc supplyFactoryMdc)
        {
            // Writes the saved contact values into the selected supplier row so the grid matches
            // the database without a reload; the supplier name and code cells are left as they
            // are.
            dgveSupplyFactoryMdc.SelectedRows[0].Cells["ContactPerson"].Value = supplyFactoryMdc.ContactPerson;
            dgveSupplyFactoryMdc.SelectedRows[0].Cells["Memo"].Value = supplyFactoryMdc.Memo;
            dgveSupplyFactoryMdc.SelectedRows[0].Cells["Telephone"].Value = supplyFactoryMdc.Telephone;
        }
        /// <summary>
        /// 药品供应厂商
        /// </summary>
        private void MdcSupplyFactory()
        {
            // The supplier query combo and the edit-panel combo are each filled from their own
            // call to GetMdsSupplyFactory. Later code casts the selected items to Bind and reads
            // their Code and Name.
            this.cboSupplyFactoryMdc.Items.Clear();
            this.cboSupplyFactoryMdc.ValueMember = "Code";
            this.cboSupplyFactoryMdc.DisplayMember = "Name";
            this.cboSupplyFactoryMdc.Items.AddRange(CommonFCD.GetMdsSupplyFactory());

            // The edit-panel combo is filled here too, so its names match the supplier grid's
            // names when ShowData sets its Text.
            this.cboSupplyFactory.Items.Clear();
            this.cboSupplyFactory.ValueMember = "Code";
            this.cboSupplyFactory.DisplayMember = "Name";
            this.cboSupplyFactory.Items.AddRange(CommonFCD.GetMdsSupplyFactory());
        }
        /// <summary>
        /// 中药供应厂商
        /// </summary>
        private void MdcChsSupplyFactory()
        {
            // Herbal counterpart of MdcSupplyFactory: both the herbal query combo and the shared
            // edit-panel combo get the herbal supplier list.
            this.cboSupplyFactoryMdcChs.Items.Clear();
            this.cboSupplyFactoryMdcChs.ValueMember = "Code";
            this.cboSupplyFactoryMdcChs.DisplayMember = "Name";
            this.cboSupplyFactoryMdcChs.Items.AddRange(CommonFCD.GetMdsChsSupplyFactory());

            // Refilling the shared combo with herbal suppliers replaces any drug suppliers, since
            // only one mode runs per form.
            this.cboSupplyFactory.Items.Clear();
            this.cboSupplyFactory.ValueMember = "Code";
            this.cboSupplyFactory.DisplayMember = "Name";
            this.cboSupplyFactory.Items.AddRange(CommonFCD.GetMdsChsSupplyFactory());
        }
        /// <summary>
        /// Builds the drug supply columns. Each column's Name is the key later used by
        /// GridColumnOrder, Edit, Delete and the CellClick dispatch, and each DataPropertyName
        /// links it to the query result field of the same name.
        /// </summary>
        private void InitMdcGrid()
        {
            this.dgvSupplyMdc.Columns.Clear();
            DataGridViewTextBoxColumn colID = new DataGridViewTextBoxColumn();
            colID.HeaderText = "ID";
            colID.DataPropertyName = "ID";
            colID.Name = "ID";
            this.dgvSupplyMdc.Columns.Add(colID);

            DataGridViewTextBoxColumn colName = new DataGridViewTextBoxColumn();
            colName.HeaderText = "通用名称";
            colName.DataPropertyName = "Name";
            colName.Name = "Name";
            this.dgvSupplyMdc.Columns.Add(colName);

            DataGridViewTextBoxColumn colChsCode = new DataGridViewTextBoxColumn();
            colChsCode.HeaderText = "拼音码";
            colChsCode.DataPropertyName = "ChsCode";
            colChsCode.Name = "ChsCode";
            this.dgvSupplyMdc.Columns.Add(colChsCode);

            DataGridViewTextBoxColumn clUnit = new DataGridViewTextBoxColumn();
            clUnit.HeaderText = "单位";
            clUnit.DataPropertyName = "Unit";
            clUnit.Name = "Unit";
            this.dgvSupplyMdc.Columns.Add(clUnit);

            // The price column uses the library's numeric column with two decimals; the herbal
            // grid uses four.
            CSharp.Ctrl.NumEditDataGridViewColumn clPrice = new CSharp.Ctrl.NumEditDataGridViewColumn();
            clPrice.HeaderText = "进价";
            clPrice.DataPropertyName = "Price";
            clPrice.Name = "Price";
            clPrice.DecimalLength = 2;
            this.dgvSupplyMdc.Columns.Add(clPrice);

            DataGridViewTextBoxColumn colProductionFactory = new DataGridViewTextBoxColumn();
            colProductionFactory.HeaderText = "生产厂商";
            colProductionFactory.DataPropertyName = "ProductionFactory";
            colProductionFactory.Name = "ProductionFactory";
            this.dgvSupplyMdc.Columns.Add(colProductionFactory);

            DataGridViewTextBoxColumn colLicenseTitle = new DataGridViewTextBoxColumn();
            colLicenseTitle.HeaderText = "批准文号";
            colLicenseTitle.DataPropertyName = "LicenseTitle";
            colLicenseTitle.Name = "LicenseTitle";
            this.dgvSupplyMdc.Columns.Add(colLicenseTitle);

            DataGridViewTextBoxColumn colStandards = new DataGridViewTextBoxColumn();
            colStandards.HeaderText = "规格";
            colStandards.DataPropertyName = "Standards";
            colStandards.Name = "Standards";
            this.dgvSupplyMdc.Columns.Add(colStandards);

            DataGridViewTextBoxColumn colSupplyFactory = new DataGridViewTextBoxColumn();
            colSupplyFactory.HeaderText = "供应厂商";
            colSupplyFactory.DataPropertyName = "SupplyFactory";
            colSupplyFactory.Name = "SupplyFactory";
            this.dgvSupplyMdc.Columns.Add(colSupplyFactory);

            // The registration date column uses the library's calendar column type, bound to
            // LoginDate.
            CSharp.Ctrl.CalendarColumn colLoginDate = new CSharp.Ctrl.CalendarColumn();
            colLoginDate.HeaderText = "登记时间";
            colLoginDate.DataPropertyName = "LoginDate";
            colLoginDate.Name = "LoginDate";
            this.dgvSupplyMdc.Columns.Add(colLoginDate);

            // The drug form code, unit code and the two factory code columns stay bound but are
            // hidden, so the edit and delete paths can read and write codes the user never sees.
            DataGridViewTextBoxColumn colDrugFormCode = new DataGridViewTextBoxColumn();
            colDrugFormCode.HeaderText = "剂型代码";
            colDrugFormCode.DataPropertyName = "DrugFormCode";
            colDrugFormCode.Name = "DrugFormCode";
            this.dgvSupplyMdc.Columns.Add(colDrugFormCode);

            DataGridViewTextBoxColumn colDrugForm = new DataGridViewTextBoxColumn();
            colDrugForm.HeaderText = "剂型";
            colDrugForm.DataPropertyName = "DrugForm";
            colDrugForm.Name = "DrugForm";
            this.dgvSupplyMdc.Columns.Add(colDrugForm);

            DataGridViewTextBoxColumn colUnitCode = new DataGridViewTextBoxColumn();
            colUnitCode.HeaderText = "单位代码";
            colUnitCode.DataPropertyName = "UnitCode";
            colUnitCode.Name = "UnitCode";
            this.dgvSupplyMdc.Columns.Add(colUnitCode);

            DataGridViewTextBoxColumn colProductionFactoryCode = new DataGridViewTextBoxColumn();
            colProductionFactoryCode.HeaderText = "生产厂商代码";
            colProductionFactoryCode.DataPropertyName = "ProductionFactoryCode";
            colProductionFactoryCode.Name = "ProductionFactoryCode";
            this.dgvSupplyMdc.Columns.Add(colProductionFactoryCode);

            DataGridViewTextBoxColumn colSupplyFactoryCode = new DataGridViewTextBoxColumn();
            colSupplyFactoryCode.HeaderText = "供应厂商代码";
            colSupplyFactoryCode.DataPropertyName = "SupplyFactoryCode";
            colSupplyFactoryCode.Name = "SupplyFactoryCode";
            this.dgvSupplyMdc.Columns.Add(colSupplyFactoryCode);

            // The last three columns are unbound image columns that act as buttons.
            // dgvSupplyMdc_CellClick dispatches on their Names Add, Edit and Delete.
            DataGridViewImageColumn colAdd = new DataGridViewImageColumn();
            colAdd.HeaderText = "添加";
            colAdd.Name = "Add";
            colAdd.Image = global::CalmeVik.BRIMETEC.Windows.InPlan.Properties.Resources.FORMATDO;
            colAdd.ImageLayout = DataGridViewImageCellLayout.Zoom;
            this.dgvSupplyMdc.Columns.Add(colAdd);

            DataGridViewImageColumn colUpdate = new DataGridViewImageColumn();
            colUpdate.HeaderText = "修改";
            colUpdate.Name = "Edit";
            colUpdate.Image = global::CalmeVik.BRIMETEC.Windows.InPlan.Properties.Resources.FORMATED;
            colUpdate.ImageLayout = DataGridViewImageCellLayout.Zoom;
            this.dgvSupplyMdc.Columns.Add(colUpdate);

            // The Delete header reads as delete-all because clicking the header cell of this
            // column (row index -1) deletes every row matching the current filter, while clicking
            // a row deletes only that row.
            DataGridViewImageColumn colDelete = new DataGridViewImageColumn();
            colDelete.HeaderText = "全部删除";
            colDelete.Name = "Delete";
            colDelete.Image = global::CalmeVik.BRIMETEC.Windows.InPlan.Properties.Resources.Delete1;
            colDelete.ImageLayout = DataGridViewImageCellLayout.Zoom;
            this.dgvSupplyMdc.Columns.Add(colDelete);
            // The order and widths are applied once the columns exist, and again after each bind.
            GridColumnOrder();
        }
        /// <summary>
        /// Sets visible positions 0 to 14, with supplier first and the three action columns last.
        /// ID, ChsCode and DrugFormCode get no position because they are hidden below.
        /// </summary>
        private void GridColumnOrder()
        {
            this.dgvSupplyMdc.Columns["SupplyFactory"].DisplayIndex = 0;
            this.dgvSupplyMdc.Columns["Name"].DisplayIndex = 1;
            this.dgvSupplyMdc.Columns["DrugForm"].DisplayIndex = 2;
            this.dgvSupplyMdc.Columns["ProductionFactory"].DisplayIndex = 3;
            this.dgvSupplyMdc.Columns["LicenseTitle"].DisplayIndex = 4;
            this.dgvSupplyMdc.Columns["Standards"].DisplayIndex = 5;
            this.dgvSupplyMdc.Columns["Unit"].DisplayIndex = 6;
            this.dgvSupplyMdc.Columns["Price"].DisplayIndex = 7;
            this.dgvSupplyMdc.Columns["LoginDate"].DisplayIndex = 8;
            this.dgvSupplyMdc.Columns["UnitCode"].DisplayIndex = 9;
            this.dgvSupplyMdc.Columns["ProductionFactoryCode"].DisplayIndex = 10;
            this.dgvSupplyMdc.Columns["SupplyFactoryCode"].DisplayIndex = 11;
            this.dgvSupplyMdc.Columns["Add"].DisplayIndex = 12;
            this.dgvSupplyMdc.Columns["Edit"].DisplayIndex = 13;
            this.dgvSupplyMdc.Columns["Delete"].DisplayIndex = 14;
            // Fixed widths for the visible columns; the three image columns are 40 wide so their
            // zoomed icons stay small.
            this.dgvSupplyMdc.Columns["Name"].Width = 100;
            this.dgvSupplyMdc.Columns["Unit"].Width = 40;
            this.dgvSupplyMdc.Columns["Price"].Width = 55;
            this.dgvSupplyMdc.Columns["ProductionFactory"].Width = 80;
            this.dgvSupplyMdc.Columns["LicenseTitle"].Width = 60;
            this.dgvSupplyMdc.Columns["Standards"].Width = 60;
            this.dgvSupplyMdc.Columns["SupplyFactory"].Width = 80;
            this.dgvSupplyMdc.Columns["LoginDate"].Width = 70;
            this.dgvSupplyMdc.Columns["Add"].Width = 40;
            this.dgvSupplyMdc.Columns["Edit"].Width = 40;
            this.dgvSupplyMdc.Columns["Delete"].Width = 40;
            this.dgvSupplyMdc.Columns["DrugForm"].Width = 40;
            this.dgvSupplyMdc.RowHeadersWidth = 25;
            // These columns stay in the grid so their cell values remain reachable, for example ID
            // in Delete and ChsCode and the codes in Edit, while the user does not see them.
            this.dgvSupplyMdc.Columns["ProductionFactoryCode"].Visible = false;
            this.dgvSupplyMdc.Columns["SupplyFactoryCode"].Visible = false;
            this.dgvSupplyMdc.Columns["UnitCode"].Visible = false;
            this.dgvSupplyMdc.Columns["DrugFormCode"].Visible = false;
            this.dgvSupplyMdc.Columns["ID"].Visible = false;
            this.dgvSupplyMdc.Columns["ChsCode"].Visible = false;
        }
        /// <summary>
        /// Herbal grid order: supplier, name, spec, production area, unit, price and date, then the
        /// three action columns at 7 to 9, with the hidden code columns after them.
        /// </summary>
        private void GridChsColumnOrder()
        {
            this.dgvSupplyMdcChs.Columns["SupplyFactory"].DisplayIndex = 0;
            this.dgvSupplyMdcChs.Columns["Name"].DisplayIndex = 1;
            this.dgvSupplyMdcChs.Columns["Standards"].DisplayIndex = 2;
            this.dgvSupplyMdcChs.Columns["ProductionArea"].DisplayIndex = 3;
            this.dgvSupplyMdcChs.Columns["Unit"].DisplayIndex = 4;
            this.dgvSupplyMdcChs.Columns["Price"].DisplayIndex = 5;
            this.dgvSupplyMdcChs.Columns["LoginDate"].DisplayIndex = 6;
            this.dgvSupplyMdcChs.Columns["UnitCode"].DisplayIndex = 11;
            this.dgvSupplyMdcChs.Columns["ProductionAreaCode"].DisplayIndex = 10;
            this.dgvSupplyMdcChs.Columns["SupplyFactoryCode"].DisplayIndex = 11;
            this.dgvSupplyMdcChs.Columns["Add"].DisplayIndex = 7;
            this.dgvSupplyMdcChs.Columns["Edit"].DisplayIndex = 8;
            this.dgvSupplyMdcChs.Columns["Delete"].DisplayIndex = 9;
            // The herbal supplier column is wider (140) than the drug one, and price gets 80 to
            // fit four decimals.
            this.dgvSupplyMdcChs.Columns["Name"].Width = 100;
            this.dgvSupplyMdcChs.Columns["Unit"].Width = 40;
            this.dgvSupplyMdcChs.Columns["Price"].Width = 80;
            this.dgvSupplyMdcChs.Columns["ProductionArea"].Width = 100;
            this.dgvSupplyMdcChs.Columns["Standards"].Width = 60;
            this.dgvSupplyMdcChs.Columns["SupplyFactory"].Width = 140;
            this.dgvSupplyMdcChs.Columns["LoginDate"].Width = 70;
            this.dgvSupplyMdcChs.Columns["Add"].Width = 40;
            this.dgvSupplyMdcChs.Columns["Edit"].Width = 40;
            this.dgvSupplyMdcChs.Columns["Delete"].Width = 40;
            this.dgvSupplyMdcChs.RowHeadersWidth = 25;
            // ID, the code columns and ChsCode are hidden but stay bound for EditChs, DeleteChs
            // and the pinyin filter.
            this.dgvSupplyMdcChs.Columns["ID"].Visible = false;
            this.dgvSupplyMdcChs.Columns["UnitCode"].Visible = false;
            this.dgvSupplyMdcChs.Columns["ProductionAreaCode"].Visible = false;
            this.dgvSupplyMdcChs.Columns["SupplyFactoryCode"].Visible = false;
            this.dgvSupplyMdcChs.Columns["ChsCode"].Visible = false;
        }
        /// <summary>
        /// Builds the herbal columns with the same naming scheme as the drug grid. Production area
        /// replaces production factory, and there are no licence or drug form columns.
        /// </summary>
        private void InitMdcChsGrid()
        {
            this.dgvSupplyMdcChs.Columns.Clear();
            DataGridViewTextBoxColumn colID = new DataGridViewTextBoxColumn();
            colID.HeaderText = "ID";
            colID.DataPropertyName = "ID";
            colID.Name = "ID";
            this.dgvSupplyMdcChs.Columns.Add(colID);

            DataGridViewTextBoxColumn colName = new DataGridViewTextBoxColumn();
            colName.HeaderText = "名称";
            colName.DataPropertyName = "Name";
            colName.Name = "Name";
            this.dgvSupplyMdcChs.Columns.Add(colName);

            DataGridViewTextBoxColumn colChsCode = new DataGridViewTextBoxColumn();
            colChsCode.HeaderText = "拼音码";
            colChsCode.DataPropertyName = "ChsCode";
            colChsCode.Name = "ChsCode";
            this.dgvSupplyMdcChs.Columns.Add(colChsCode);

            DataGridViewTextBoxColumn clUnit = new DataGridViewTextBoxColumn();
            clUnit.HeaderText = "单位";
            clUnit.DataPropertyName = "Unit";
            clUnit.Name = "Unit";
            this.dgvSupplyMdcChs.Columns.Add(clUnit);

            CSharp.Ctrl.NumEditDataGridViewColumn clPrice = new CSharp.Ctrl.NumEditDataGridViewColumn();
            clPrice.HeaderText = "进价";
            clPrice.DataPropertyName = "Price";
            clPrice.Name = "Price";
            // Herbal prices are shown with four decimals, against two in the drug grid.
            clPrice.DecimalLength = 4;
            this.dgvSupplyMdcChs.Columns.Add(clPrice);

            DataGridViewTextBoxColumn colProductionFactory = new DataGridViewTextBoxColumn();
            colProductionFactory.HeaderText = "产地";
            colProductionFactory.DataPropertyName = "ProductionArea";
            colProductionFactory.Name = "ProductionArea";
            this.dgvSupplyMdcChs.Columns.Add(colProductionFactory);

            DataGridViewTextBoxColumn colStandards = new DataGridViewTextBoxColumn();
            colStandards.HeaderText = "规格";
            colStandards.DataPropertyName = "Standards";
            colStandards.Name = "Standards";
            this.dgvSupplyMdcChs.Columns.Add(colStandards);

            DataGridViewTextBoxColumn colSupplyFactory = new DataGridViewTextBoxColumn();
            colSupplyFactory.HeaderText = "供应厂商";
            colSupplyFactory.DataPropertyName = "SupplyFactory";
            colSupplyFactory.Name = "SupplyFactory";
            this.dgvSupplyMdcChs.Columns.Add(colSupplyFactory);

            CSharp.Ctrl.CalendarColumn colLoginDate = new CSharp.Ctrl.CalendarColumn();
            colLoginDate.HeaderText = "登记时间";
            colLoginDate.DataPropertyName = "LoginDate";
            colLoginDate.Name = "LoginDate";
            this.dgvSupplyMdcChs.Columns.Add(colLoginDate);

            DataGridViewTextBoxColumn colUnitCode = new DataGridViewTextBoxColumn();
            colUnitCode.HeaderText = "单位代码";
            colUnitCode.DataPropertyName = "UnitCode";
            colUnitCode.Name = "UnitCode";
            this.dgvSupplyMdcChs.Columns.Add(colUnitCode);

            DataGridViewTextBoxColumn colProductionFactoryCode = new DataGridViewTextBoxColumn();
            colProductionFactoryCode.HeaderText = "出产地区代码";
            colProductionFactoryCode.DataPropertyName = "ProductionAreaCode";
            colProductionFactoryCode.Name = "ProductionAreaCode";
            this.dgvSupplyMdcChs.Columns.Add(colProductionFactoryCode);

            DataGridViewTextBoxColumn colSupplyFactoryCode = new DataGridViewTextBoxColumn();
            colSupplyFactoryCode.HeaderText = "供应厂商代码";
            colSupplyFactoryCode.DataPropertyName = "SupplyFactoryCode";
            colSupplyFactoryCode.Name = "SupplyFactoryCode";
            this.dgvSupplyMdcChs.Columns.Add(colSupplyFactoryCode);

            // The same three image button columns as the drug grid, dispatched by
            // dgvSupplyMdcChs_CellClick on their Names.
            DataGridViewImageColumn colAdd = new DataGridViewImageColumn();
            colAdd.HeaderText = "添加";
            colAdd.Name = "Add";
            colAdd.Image = global::CalmeVik.BRIMETEC.Windows.InPlan.Properties.Resources.FORMATDO;
            colAdd.ImageLayout = DataGridViewImageCellLayout.Zoom;
            this.dgvSupplyMdcChs.Columns.Add(colAdd);

            DataGridViewImageColumn colUpdate = new DataGridViewImageColumn();
            colUpdate.HeaderText = "修改";
            colUpdate.Name = "Edit";
            colUpdate.Image = global::CalmeVik.BRIMETEC.Windows.InPlan.Properties.Resources.FORMATED;
            colUpdate.ImageLayout = DataGridViewImageCellLayout.Zoom;
            this.dgvSupplyMdcChs.Columns.Add(colUpdate);

            DataGridViewImageColumn colDelete = new DataGridViewImageColumn();
            colDelete.HeaderText = "全部删除";
            colDelete.Name = "Delete";
            colDelete.Image = global::CalmeVik.BRIMETEC.Windows.InPlan.Properties.Resources.Delete1;
            colDelete.ImageLayout = DataGridViewImageCellLayout.Zoom;
            this.dgvSupplyMdcChs.Columns.Add(colDelete);
            GridChsColumnOrder();
        }
        /// <summary>
        /// Builds the shared supplier grid: name, hidden code, contact person, telephone, memo and
        /// one image column that clears the supplier's contact data.
        /// </summary>
        private void InitMdcFactoryGrid()
        {
            this.dgveSupplyFactoryMdc.Columns.Clear();

            DataGridViewTextBoxColumn colSupplyFactory = new DataGridViewTextBoxColumn();
            colSupplyFactory.HeaderText = "供应厂商";
            colSupplyFactory.DataPropertyName = "SupplyFactory";
            colSupplyFactory.Name = "SupplyFactory";
            this.dgveSupplyFactoryMdc.Columns.Add(colSupplyFactory);

            DataGridViewTextBoxColumn clSupplyFactoryCode = new DataGridViewTextBoxColumn();
            clSupplyFactoryCode.HeaderText = "供应厂商代码";
            clSupplyFactoryCode.DataPropertyName = "SupplyFactoryCode";
            clSupplyFactoryCode.Name = "SupplyFactoryCode";
            this.dgveSupplyFactoryMdc.Columns.Add(clSupplyFactoryCode);

            DataGridViewTextBoxColumn clContactPerson = new DataGridViewTextBoxColumn();
            clContactPerson.HeaderText = "联系人";
            clContactPerson.DataPropertyName = "ContactPerson";
            clContactPerson.Name = "ContactPerson";
            this.dgveSupplyFactoryMdc.Columns.Add(clContactPerson);

            DataGridViewTextBoxColumn clTelephone = new DataGridViewTextBoxColumn();
            clTelephone.HeaderText = "联系电话";
            clTelephone.DataPropertyName = "Telephone";
            clTelephone.Name = "Telephone";
            this.dgveSupplyFactoryMdc.Columns.Add(clTelephone);

            DataGridViewTextBoxColumn clMemo = new DataGridViewTextBoxColumn();
            clMemo.HeaderText = "备注";
            clMemo.DataPropertyName = "Memo";
            clMemo.Name = "Memo";
            this.dgveSupplyFactoryMdc.Columns.Add(clMemo);

            // The Delete image column here does not remove the supplier row.
            // dgveSupplyFactoryMdc_CellClick blanks its contact cells and deletes the supplier's
            // supply rows.
            DataGridViewImageColumn colDelete = new DataGridViewImageColumn();
            colDelete.HeaderText = "清除";
            colDelete.Name = "Delete";
            colDelete.Image = global::CalmeVik.BRIMETEC.Windows.InPlan.Properties.Resources.clipboard32;
            colDelete.ImageLayout = DataGridViewImageCellLayout.Zoom;
            this.dgveSupplyFactoryMdc.Columns.Add(colDelete);

            MdcFactoryGridColumnOrder();
        }
        /// <summary>
        /// Puts the supplier name first and the clear button last, and hides the supplier code.
        /// </summary>
        private void MdcFactoryGridColumnOrder()
        {
            this.dgveSupplyFactoryMdc.Columns["SupplyFactory"].DisplayIndex = 0;
            this.dgveSupplyFactoryMdc.Columns["ContactPerson"].DisplayIndex = 1;
            this.dgveSupplyFactoryMdc.Columns["Telephone"].DisplayIndex = 2;
            this.dgveSupplyFactoryMdc.Columns["Memo"].DisplayIndex = 3;
            this.dgveSupplyFactoryMdc.Columns["Delete"].DisplayIndex = 4;
            this.dgveSupplyFactoryMdc.Columns["SupplyFactory"].Width = 120;
            this.dgveSupplyFactoryMdc.Columns["ContactPerson"].Width = 80;
            this.dgveSupplyFactoryMdc.Columns["Telephone"].Width = 140;
            this.dgveSupplyFactoryMdc.Columns["Memo"].Width = 250;
            this.dgveSupplyFactoryMdc.Columns["Delete"].Width = 40;
            this.dgveSupplyFactoryMdc.RowHeadersWidth = 25;
            // The hidden code is still read by dgveSupplyFactoryMdc_CellClick to build the delete
            // clauses.
            this.dgveSupplyFactoryMdc.Columns["SupplyFactoryCode"].Visible = false;
        }
        /// <summary>
        /// 添加药品
        /// </summary>
        private void Add()
        {
            // Starts from an empty view; if the supplier filter is active, the view is prefilled
            // so the dialog opens with that supplier already chosen.
            SupplyMdcView supplyMdc = new SupplyMdcView();

            if (ckbSupplyFactory.Checked && cboSupplyFactoryMdc.SelectedItem != null)
            {
                // Combo items are expected to be Bind objects carrying Name and Code; any other
                // item type gives null here.
                Bind bind = cboSupplyFactoryMdc.SelectedItem as Bind;
                supplyMdc.SupplyFactory = bind.Name;
                supplyMdc.SupplyFactoryCode = bind.Code;
            }

            // The dialog does the insert itself; this form only reacts to an OK result.
            SupplyMdcEdit supplyMdcEdit = new SupplyMdcEdit(supplyMdc);
            if (supplyMdcEdit.ShowDialog() == DialogResult.OK)
            {
                // After an OK the list is re-queried with the current filter, so the new row shows
                // only if it matches that filter.
                this.ShowDataSupplyMdc(interPlanFCD.GetSupplyMdc(GetMdcSQLWhere()));
            }
        }

        /// <summary>
        /// 编辑供应药品
        /// </summary>
        private void Edit()
        {
            // Builds the dialog's starting data from dgvSupplyMdc through Tool.ToModelValue,
            // filling a new SupplyMdcView.
            SupplyMdcView supplyMdc = Tool.ToModelValue(dgvSupplyMdc, new SupplyMdcView()) as SupplyMdcView;
            SupplyMdcEdit supplyMdcEdit = new SupplyMdcEdit(supplyMdc);
            // On OK every field returned by the dialog, including hidden ID and code columns, is
            // copied into the selected row. The row is patched in place rather than re-queried, so
            // it stays visible even if it no longer matches the filter.
            if (supplyMdcEdit.ShowDialog() == DialogResult.OK)
            {
                dgvSupplyMdc.SelectedRows[0].Cells["Name"].Value = supplyMdcEdit.SelectSupplyMdc.Name;
                dgvSupplyMdc.SelectedRows[0].Cells["ChsCode"].Value = supplyMdcEdit.SelectSupplyMdc.ChsCode;
                dgvSupplyMdc.SelectedRows[0].Cells["DrugForm"].Value = supplyMdcEdit.SelectSupplyMdc.DrugForm;
                dgvSupplyMdc.SelectedRows[0].Cells["DrugFormCode"].Value = supplyMdcEdit.SelectSupplyMdc.DrugFormCode;
                dgvSupplyMdc.SelectedRows[0].Cells["ID"].Value = supplyMdcEdit.SelectSupplyMdc.ID;
                dgvSupplyMdc.SelectedRows[0].Cells["LicenseTitle"].Value = supplyMdcEdit.SelectSupplyMdc.LicenseTitle;
                dgvSupplyMdc.SelectedRows[0].Cells["LoginDate"].Value = supplyMdcEdit.SelectSupplyMdc.LoginDate;
                dgvSupplyMdc.SelectedRows[0].Cells["Price"].Value = supplyMdcEdit.SelectSupplyMdc.Price;
                dgvSupplyMdc.SelectedRows[0].Cells["ProductionFactory"].Value = supplyMdcEdit.SelectSupplyMdc.ProductionFactory;
                dgvSupplyMdc.SelectedRows[0].Cells["ProductionFactoryCode"].Value = supplyMdcEdit.SelectSupplyMdc.ProductionFactoryCode;
                dgvSupplyMdc.SelectedRows[0].Cells["Standards"].Value = supplyMdcEdit.SelectSupplyMdc.Standards;
                dgvSupplyMdc.SelectedRows[0].Cells["SupplyFactory"].Value = supplyMdcEdit.SelectSupplyMdc.SupplyFactory;
                dgvSupplyMdc.SelectedRows[0].Cells["SupplyFactoryCode"].Value = supplyMdcEdit.SelectSupplyMdc.SupplyFactoryCode;
                dgvSupplyMdc.SelectedRows[0].Cells["Unit"].Value = supplyMdcEdit.SelectSupplyMdc.Unit;
                dgvSupplyMdc.SelectedRows[0].Cells["UnitCode"].Value = supplyMdcEdit.SelectSupplyMdc.UnitCode;
            }
        }

        /// <summary>
        /// 删除药品供应
        /// </summary>
        private void Delete(bool isSingle)
        {

            // isSingle is true for a click on a data row in the Delete column and false for a
            // click on that column's header.
            if (isSingle)
            {

                // The name is read only for the confirmation text; a selected row is required,
                // which a data-row click provides since the grid selects whole single rows.
                string selectName = dgvSupplyMdc.SelectedRows[0].Cells["Name"].Value.ToString();
                if (MessageBox.Show(string.Format("是否确定删除[{0}]记录？", selectName), "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.OK)
                {
                    // The record is deleted by its hidden ID, with an apostrophe-wrapped clause
                    // built here.
                    string selectId = dgvSupplyMdc.SelectedRows[0].Cells["ID"].Value.ToString();
                    // The bound row is removed only when the facade reports at least one deleted
                    // record, so the grid stays in step with the database; a count of 0 leaves the
                    // grid unchanged.
                    if (interPlanFCD.DeleteSupplyMdc(string.Format(" where id='{0}'", selectId)) > 0)
                    {
                        ((System.Data.DataRowView)dgvSupplyMdc.SelectedRows[0].DataBoundItem).Delete();
                    }
                }
            }
            else //全部删除
            {
                // Re-runs the current query first, so the grid shows exactly the rows the same
                // clause will delete.
                btnFindMdc_Click(null, null);
                // After confirmation the same GetMdcSQLWhere clause is sent for deletion. With
                // every filter off the clause is blank, so it covers every row the query listed.
                if (MessageBox.Show("是否确定全部删除当前表格的记录？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.OK)
                {
                    if (interPlanFCD.DeleteSupplyMdc(GetMdcSQLWhere()) > 0)
                    {
                        // The grid is emptied only after the facade reports deleted records.
                        Tool.ClearDataGrid(dgvSupplyMdc);
                    }
                }
            }

        }
        /// <summary>
        /// 添加中药
        /// </summary>
        private void AddChs()
        {
            // Herbal counterpart of Add, prefilled from the herbal supplier filter when it is
            // checked and has a selection.
            SupplyMdcChsView supplyMdcChs = new SupplyMdcChsView();

            if (chkSupplyFactoryMdcChs.Checked && cboSupplyFactoryMdcChs.SelectedItem != null)
            {
                Bind bind = cboSupplyFactoryMdcChs.SelectedItem as Bind;
                supplyMdcChs.SupplyFactory = bind.Name;
                supplyMdcChs.SupplyFactoryCode = bind.Code;
            }

            // The herbal dialog performs the insert; OK triggers a reload with the herbal filter
            // clause.
            SupplyMdcChsEdit supplyMdcChsEdit = new SupplyMdcChsEdit(supplyMdcChs);
            if (supplyMdcChsEdit.ShowDialog() == DialogResult.OK)
            {
                this.ShowDataSupplyMdcChs(interPlanFCD.GetSupplyMdcChs(GetMdcChsSQLWhere()));
            }
        }

        /// <summary>
        /// 编辑供应中药
        /// </summary>
        private void EditChs()
        {
            // The starting data comes from dgvSupplyMdcChs through Tool.ToModelValue into a new
            // SupplyMdcChsView.
            SupplyMdcChsView supplyMdcChs = Tool.ToModelValue(dgvSupplyMdcChs, new SupplyMdcChsView()) as SupplyMdcChsView;
            SupplyMdcChsEdit supplyMdcChsEdit = new SupplyMdcChsEdit(supplyMdcChs);
            // On OK the twelve returned herbal fields are copied into the selected row in place,
            // with no re-query.
            if (supplyMdcChsEdit.ShowDialog() == DialogResult.OK)
            {
                dgvSupplyMdcChs.SelectedRows[0].Cells["ChsCode"].Value = supplyMdcChsEdit.SelectSupplyMdcChs.ChsCode;
                dgvSupplyMdcChs.SelectedRows[0].Cells["ID"].Value = supplyMdcChsEdit.SelectSupplyMdcChs.ID;
                dgvSupplyMdcChs.SelectedRows[0].Cells["LoginDate"].Value = supplyMdcChsEdit.SelectSupplyMdcChs.LoginDate;
                dgvSupplyMdcChs.SelectedRows[0].Cells["Name"].Value = supplyMdcChsEdit.SelectSupplyMdcChs.Name;
                dgvSupplyMdcChs.SelectedRows[0].Cells["Price"].Value = supplyMdcChsEdit.SelectSupplyMdcChs.Price;
                dgvSupplyMdcChs.SelectedRows[0].Cells["ProductionArea"].Value = supplyMdcChsEdit.SelectSupplyMdcChs.ProductionArea;
                dgvSupplyMdcChs.SelectedRows[0].Cells["ProductionAreaCode"].Value = supplyMdcChsEdit.SelectSupplyMdcChs.ProductionAreaCode;
                dgvSupplyMdcChs.SelectedRows[0].Cells["Standards"].Value = supplyMdcChsEdit.SelectSupplyMdcChs.Standards;
                dgvSupplyMdcChs.SelectedRows[0].Cells["SupplyFactory"].Value = supplyMdcChsEdit.SelectSupplyMdcChs.SupplyFactory;
                dgvSupplyMdcChs.SelectedRows[0].Cells["SupplyFactoryCode"].Value = supplyMdcChsEdit.SelectSupplyMdcChs.SupplyFactoryCode;
                dgvSupplyMdcChs.SelectedRows[0].Cells["Unit"].Value = supplyMdcChsEdit.SelectSupplyMdcChs.Unit;
                dgvSupplyMdcChs.SelectedRows[0].Cells["UnitCode"].Value = supplyMdcChsEdit.SelectSupplyMdcChs.UnitCode;
            }
        }

        /// <summary>
        /// 删除中药供应
        /// </summary>
        private void DeleteChs(bool isSingle)
        {

            // As in Delete: a data-row click deletes one record by ID, and a header click deletes
            // everything matching the herbal filter.
            if (isSingle)
            {

                string selectName = dgvSupplyMdcChs.SelectedRows[0].Cells["Name"].Value.ToString();
                if (MessageBox.Show(string.Format("是否确定删除[{0}]记录？", selectName), "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.OK)
                {
                    string selectId = dgvSupplyMdcChs.SelectedRows[0].Cells["ID"].Value.ToString();
                    // The bound row is removed only when the herbal delete reports a count above
                    // zero.
                    if (interPlanFCD.DeleteSupplyMdcChs(string.Format(" where id='{0}'", selectId)) > 0)
                    {
                        ((System.Data.DataRowView)dgvSupplyMdcChs.SelectedRows[0].DataBoundItem).Delete();
                    }
                }
            }
            else //全部删除
            {
                // Refreshes the herbal list with the current filter so the confirmed delete
                // matches what is shown.
                btnFindMdcChs_Click(null, null);
                if (MessageBox.Show("是否确定全部删除当前表格的记录？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.OK)
                {
                    // Uses the same herbal clause as the refresh; a blank clause covers all listed
                    // rows.
                    if (interPlanFCD.DeleteSupplyMdcChs(GetMdcChsSQLWhere()) > 0)
                    {
                        Tool.ClearDataGrid(dgvSupplyMdcChs);
                    }
                }
            }

        }
        /// <summary>
        /// 可锁状态
        /// </summary>
        /// <param name="state"></param>
        private void EnableSupplyFactoryMdc(bool state)
        {
            // The combo is always disabled, so the edit panel's supplier comes only from selecting
            // a supplier row; state toggles just the three text fields.
            cboSupplyFactory.Enabled = false;
            txtMemo.Enabled = state;
            txtTelephone.Enabled = state;
            txtContactPerson.Enabled = state;
        }
        private void ClearSupplyFactoryMdc()
        {

            // Blanks only the text fields; the combo keeps its selection until ShowData sets it
            // again.
            this.txtMemo.Text = "";
            this.txtTelephone.Text = "";
            this.txtContactPerson.Text = "";

        }
        /// <summary>
        /// 供应厂商
        /// </summary>
        /// <returns></returns>
        private SupplyFactoryMdc ToUISupplyFactoryMdc()
        {
            // Builds the record that btnSave_Click sends to the facade. The code comes from the
            // selected combo Bind, and the contact fields come from the text boxes as typed.
            SupplyFactoryMdc supplyFactory = new SupplyFactoryMdc();
            // With no combo selection the code is left at whatever the new model holds by default.
            if (cboSupplyFactory.SelectedItem != null)
            {
                Bind bind = cboSupplyFactory.SelectedItem as Bind;
                supplyFactory.SupplyFactoryCode = bind.Code;
            }
            supplyFactory.ContactPerson = this.txtContactPerson.Text;
            supplyFactory.Telephone = this.txtTelephone.Text;
            supplyFactory.Memo = this.txtMemo.Text;
            return supplyFactory;
        }
        #endregion
        #region 事件
        /// <summary>
        /// Only toggles the pickers; GetMdcSQLWhere reads the checkbox itself, not the pickers'
        /// Enabled state.
        /// </summary>
        private void chkLoginDate_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chkLoginDate.Checked)
            {
                this.dtpLoginStart.Enabled = true;
                this.dtpLoginEnd.Enabled = true;
            }
            else
            {
                this.dtpLoginStart.Enabled = false;
                this.dtpLoginEnd.Enabled = false;
            }
        }
        /// <summary>
        /// Enabling the combo lets a choice update its Tag; the query uses that Tag only while this
        /// box is checked.
        /// </summary>
        private void ckbSupplyFactory_CheckedChanged(object sender, EventArgs e)
        {
            if (this.ckbSupplyFactory.Checked)
            {
                this.cboSupplyFactoryMdc.Enabled = true;
            }
            else
            {
                this.cboSupplyFactoryMdc.Enabled = false;
            }
        }
        /// <summary>
        /// Herbal tab counterpart for the date pickers.
        /// </summary>
        private void chkLoginDateMdc_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chkLoginDateMdc.Checked)
            {
                this.dtpLoginStartMdc.Enabled = true;
                this.dtpLoginEndMdc.Enabled = true;
            }
            else
            {
                this.dtpLoginStartMdc.Enabled = false;
                this.dtpLoginEndMdc.Enabled = false;
            }
        }
        /// <summary>
        /// Herbal tab counterpart for the supplier combo.
        /// </summary>
        private void chkSupplyFactoryMdcChs_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chkSupplyFactoryMdcChs.Checked)
            {
                this.cboSupplyFactoryMdcChs.Enabled = true;
            }
            else
            {
                this.cboSupplyFactoryMdcChs.Enabled = false;
            }
        }
        /// <summary>
        ///供应厂商
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSupplyFactory_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens the base-data window for suppliers in the current mode and waits until it
                // closes, so the lists below are reloaded with any changes.
                CalmeVik.BRIMETEC.Windows.BaseCommon.BaseInfoFrm info = new CalmeVik.BRIMETEC.Windows.BaseCommon.BaseInfoFrm(IsMdc, "供应厂商");
                info.ShowDialog();
                // Drug mode reloads both combos and the supplier grid; herbal mode reloads only
                // the combos, so the supplier grid keeps its old rows.
                if (IsMdc)
                {
                    this.MdcSupplyFactory();
                    this.ShowDataSupplyFactoryMdc(interPlanFCD.GetSupplyFactoryMdc());
                }
                else
                {
                    this.MdcChsSupplyFactory();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // The record is built once from the edit panel; its code identifies which supplier
                // entry is updated or inserted.
                SupplyFactoryMdc supply = ToUISupplyFactoryMdc();
                if (IsMdc)
                {
                    // If no supplier is selected, the cast gives null, reading Code throws, and
                    // the catch below shows the message without saving.
                    Bind supplyFactory = cboSupplyFactory.SelectedItem as Bind;
                    // The existence check on the supplier code decides between update and insert,
                    // so one button covers both.
                    if (interPlanFCD.IsExistSupplyFactory(supplyFactory.Code))
                    {
                        this.interPlanFCD.UpdateSupplyFactoryMdc(supply);
                        ShowRow(supply);
                    }
                    else
                    {
                        // The insert path builds a second record from the same controls, which
                        // holds the same values as supply.
                        this.interPlanFCD.InsertSupplyFactoryMdc(ToUISupplyFactoryMdc());
                        ShowRow(supply);
                    }
                }
                else
                {
                    Bind supplyFactory = cboSupplyFactory.SelectedItem as Bind;
                    // Herbal mode uses the herbal existence check, update and insert calls with
                    // the same logic.
                    if (interPlanFCD.IsExistSupplyFactoryChs(supplyFactory.Code))
                    {
                        this.interPlanFCD.UpdateSupplyFactoryMdcChs(supply);
                        ShowRow(supply);
                    }
                    else
                    {
                        this.interPlanFCD.InsertSupplyFactoryMdcChs(ToUISupplyFactoryMdc());
                        ShowRow(supply);
                    }

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Discards unsaved edits by clearing the text fields and reloading them from the
            // selected supplier row through Tool.ToModelValue.
            ClearSupplyFactoryMdc();
            SupplyFactoryMdcView supply = Tool.ToModelValue(dgveSupplyFactoryMdc, new SupplyFactoryMdcView()) as SupplyFactoryMdcView;
            this.ShowData(supply);
        }
        private void MdcSupplyFrm_Shown(object sender, EventArgs e)
        {
            // The supplier grid's order and widths are applied again once the form is visible.
            MdcFactoryGridColumnOrder();
        }
        private void dgveSupplyFactoryMdc_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                // Keeps the edit panel in step with the selected supplier row. It also runs when
                // the grid is first bound in Init, so the panel starts filled.
                ClearSupplyFactoryMdc();
                SupplyFactoryMdcView supply = Tool.ToModelValue(dgveSupplyFactoryMdc, new SupplyFactoryMdcView()) as SupplyFactoryMdcView;
                this.ShowData(supply);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        private void dgveSupplyFactoryMdc_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Clicks on column headers or row headers (index -1) are ignored; only data cells
                // in the Delete column act.
                if (e.RowIndex >= 0 & e.ColumnIndex >= 0)
                {
                    string colName = dgveSupplyFactoryMdc.Columns[e.ColumnIndex].Name;
                    switch (colName)
                    {
                        case "Delete":
                            if (IsMdc)
                            {
                                // In drug mode the user is warned that clearing the supplier also
                                // removes that supplier's supply drugs.
                                if (MessageBox.Show("清除供应厂商信息将同时清除该供应厂商的供应药品，\n确定清除吗？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.OK)
                                {
                                    // The code comes from the selected row, which after this cell
                                    // click is the clicked row, since the grid selects whole
                                    // single rows.
                                    string supplyFactoryCode = dgveSupplyFactoryMdc.SelectedRows[0].Cells["SupplyFactoryCode"].Value.ToString();

                                    // The supply drugs are deleted only when the supplier record
                                    // delete reported at least one row.
                                    if (this.interPlanFCD.DeleteSupplyFactoryMdc(string.Format(" where SupplyFactoryCode='{0}'", supplyFactoryCode)) > 0)
                                    {
                                        this.interPlanFCD.DeleteSupplyMdc(string.Format("where  SupplyFactoryCode='{0}'", supplyFactoryCode));
                                        ClearSupplyFactoryMdc();
                                        // The row itself stays because the supplier name and code
                                        // remain; only its contact cells are blanked to match the
                                        // cleared record.
                                        dgveSupplyFactoryMdc.SelectedRows[0].Cells["ContactPerson"].Value = "";
                                        dgveSupplyFactoryMdc.SelectedRows[0].Cells["Telephone"].Value = "";
                                        dgveSupplyFactoryMdc.SelectedRows[0].Cells["Memo"].Value = "";

                                    }
                                }

                            }
                            else
                            {
                                // Herbal mode follows the same flow with the herbal supplier and
                                // herbal supply deletes.
                                if (MessageBox.Show("清除供应厂商信息将同时删除该供应厂商的供应中药，\n确定清除吗？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.OK)
                                {
                                    string supplyFactoryCode = dgveSupplyFactoryMdc.SelectedRows[0].Cells["SupplyFactoryCode"].Value.ToString();
                                    // Herbal supply rows are removed only after the herbal
                                    // supplier record delete succeeds.
                                    if (this.interPlanFCD.DeleteSupplyFactoryMdcChs(string.Format(" where SupplyFactoryCode='{0}'", supplyFactoryCode)) > 0)
                                    {
                                        this.interPlanFCD.DeleteSupplyMdcChs(string.Format("where  SupplyFactoryCode='{0}'", supplyFactoryCode));
                                        ClearSupplyFactoryMdc();
                                        dgveSupplyFactoryMdc.SelectedRows[0].Cells["ContactPerson"].Value = "";
                                        dgveSupplyFactoryMdc.SelectedRows[0].Cells["Telephone"].Value = "";
                                        dgveSupplyFactoryMdc.SelectedRows[0].Cells["Memo"].Value = "";

                                    }
                                }
                            }

                            break;
                        default:
                            //非选择情景不进行删除
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        private void dgvSupplyMdc_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Row-header clicks have column index -1 and are ignored; header cells keep going
                // with row index -1.
                if (e.ColumnIndex < 0) return;
                string colName = this.dgvSupplyMdc.Columns[e.ColumnIndex].Name;
                switch (colName)
                {
                    // A header click on Delete deletes everything matching the filter; a click on
                    // a data row deletes that row.
                    case "Delete":
                        //删除操作
                        if (e.RowIndex < 0)
                        {
                            Delete(false);
                        }
                        else
                        {
                            Delete(true);
                        }
                        break;
                    // Add runs from any row or from the header, since it does not use the clicked
                    // row.
                    case "Add":
                        Add();
                        break;
                    case "Edit":
                        //修改操作
                        if (e.RowIndex >= 0 & e.ColumnIndex >= 0)
                        {
                            Edit();
                        }
                        break;
                    default:
                        //非选择情景不进行编辑
                        break;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }
        private void tbcSupplyMdc_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Runs only when the supply-drug page becomes active; switching back to the
                // supplier page does nothing.
                if (tbcSupplyMdc.SelectedTab.Name.Equals(tbpSupplyMdc.Name))
                {
                    // With a supplier row selected, the filters are reset to list only that
                    // supplier's drugs. Without one, the previous filters are kept.
                    if (dgveSupplyFactoryMdc.SelectedRows.Count > 0)
                    {
                        string supplyFactory = this.dgveSupplyFactoryMdc.SelectedRows[0].Cells["SupplyFactory"].Value.ToString();

                        // Unchecking the date filter and checking the supplier filter also fire
                        // their CheckedChanged handlers, which disable the pickers and enable the
                        // combo.
                        this.chkLoginDate.Checked = false;
                        this.ckbSupplyFactory.Checked = true;
                        this.txtMdcCode.Text = "";
                        // Setting Text on the drop-down list selects the matching supplier. That
                        // fires SelectedIndexChanged, which stores the code in Tag before
                        // GetMdcSQLWhere reads it below.
                        this.cboSupplyFactoryMdc.Text = supplyFactory;
                    }
                    this.ShowDataSupplyMdc(interPlanFCD.GetSupplyMdc(GetMdcSQLWhere()));
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        private void btnFindMdc_Click(object sender, EventArgs e)
        {
            try
            {
                // Runs the query with whatever filters are set now.
                this.ShowDataSupplyMdc(interPlanFCD.GetSupplyMdc(GetMdcSQLWhere()));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        private void txtMdcCode_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Enter runs the query. If nothing matches, the add dialog opens directly, which
                // speeds up registering a drug that is not yet listed.
                if (e.KeyCode == Keys.Enter)
                {
                    this.ShowDataSupplyMdc(interPlanFCD.GetSupplyMdc(GetMdcSQLWhere()));
                    // The grid does not allow user-added rows, so Rows.Count is exactly the number
                    // of returned records.
                    if (dgvSupplyMdc.Rows.Count < 1)
                    {
                        this.Add();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        private void cboSupplyFactoryMdc_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Stores the selected supplier's code in Tag for the query builder. Tag keeps the last
            // value even after the checkbox is unchecked.
            if (cboSupplyFactoryMdc.SelectedItem != null)
            {
                Bind bind = cboSupplyFactoryMdc.SelectedItem as Bind;
                cboSupplyFactoryMdc.Tag = bind.Code;
            }
        }
        private void dgvSupplyMdc_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Double-clicking a data cell's content opens the editor for that row; header
                // double-clicks are ignored.
                if (e.RowIndex > -1)
                {
                    this.Edit();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        private void dgvSupplyMdcChs_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Same dispatch as dgvSupplyMdc_CellClick, sent to the herbal add, edit and delete
                // methods.
                if (e.ColumnIndex < 0) return;
                string colName = this.dgvSupplyMdcChs.Columns[e.ColumnIndex].Name;
                switch (colName)
                {
                    // Header click deletes everything matching the herbal filter; a data-row click
                    // deletes one record.
                    case "Delete":
                        //删除操作
                        if (e.RowIndex < 0)
                        {
                            DeleteChs(false);
                        }
                        else
                        {
                            DeleteChs(true);
                        }
                        break;
                    case "Add":
                        AddChs();
                        break;
                    case "Edit":
                        //修改操作
                        if (e.RowIndex >= 0 & e.ColumnIndex >= 0)
                        {
                            EditChs();
                        }
                        break;
                    default:
                        //非选择情景不进行编辑
                        break;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        private void btnFindMdcChs_Click(object sender, EventArgs e)
        {
            try
            {
                // Runs the herbal query with the herbal tab's current filters.
                this.ShowDataSupplyMdcChs(interPlanFCD.GetSupplyMdcChs(GetMdcChsSQLWhere()));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        private void tbcSupplyMdcChs_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Returns when no page is selected, which can happen while Init clears and refills
            // this tab control.
            if (tbcSupplyMdcChs.SelectedTab == null) return;
            try
            {
                // Acts only when the herbal list page becomes active, not the supplier page that
                // was moved in.
                if (tbcSupplyMdcChs.SelectedTab.Name.Equals(tbpSupplyMdcChs.Name))
                {

                    // The supplier grid here is the shared one on the moved supplier page; its
                    // selected row presets the herbal filters.
                    if (dgveSupplyFactoryMdc.SelectedRows.Count > 0)
                    {
                        string supplyFactory = this.dgveSupplyFactoryMdc.SelectedRows[0].Cells["SupplyFactory"].Value.ToString();
                        this.chkLoginDateMdc.Checked = false;
                        this.chkSupplyFactoryMdcChs.Checked = true;
                        this.txtMdcChsCode.Text = "";
                        // Selecting the matching herbal supplier by name fires
                        // SelectedIndexChanged, which sets Tag before the query clause is built.
                        this.cboSupplyFactoryMdcChs.Text = supplyFactory;

                    }
                    this.ShowDataSupplyMdcChs(interPlanFCD.GetSupplyMdcChs(GetMdcChsSQLWhere()));

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        private void cboSupplyFactoryMdcChs_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Caches the selected herbal supplier code in Tag for GetMdcChsSQLWhere.
            if (cboSupplyFactoryMdcChs.SelectedItem != null)
            {
                Bind bind = cboSupplyFactoryMdcChs.SelectedItem as Bind;
                cboSupplyFactoryMdcChs.Tag = bind.Code;
            }
        }
        private void txtMdcChsCode_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Enter)
                {
                    // Enter runs the herbal query and opens the herbal add dialog when no rows
                    // match.
                    this.ShowDataSupplyMdcChs(interPlanFCD.GetSupplyMdcChs(GetMdcChsSQLWhere()));
                    if (dgvSupplyMdcChs.Rows.Count < 1)
                    {
                        this.AddChs();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        private void dgvSupplyMdcChs_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Opens the herbal editor for a double-clicked data row.
            if (e.RowIndex > -1)
            {
                this.EditChs();
            }
        }
        private void btnToExcel_Click(object sender, EventArgs e)
        {
            // Exports only when rows are shown; progress reported by the grid reaches Completed
            // through Completing.
            if (this.dgvSupplyMdc.RowCount > 0)
            {
                this.dgvSupplyMdc.ToExcel("供应药品",this);
            }
        }
        private void btnExcel_Click(object sender, EventArgs e)
        {
            // Herbal export, under its own sheet title, with the same progress forwarding.
            if (this.dgvSupplyMdcChs.RowCount > 0)
            {
                this.dgvSupplyMdcChs.ToExcel("供应中药",this);
            }
        }
        #endregion

        /// <summary>
        /// Set only in the constructor; every handler that serves both modes reads it to choose
        /// drug or herbal facade calls.
        /// </summary>
        private bool IsMdc;
    }
}
