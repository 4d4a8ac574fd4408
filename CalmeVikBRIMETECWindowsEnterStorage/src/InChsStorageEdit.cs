/*
 * Implements the dialog for receiving a Chinese herbal medicine into storage, in one of two modes
 * set by the constructor's isCreate flag. In create mode the full form shows the price grid and
 * the stock-management group, and approving calls InChsStorage(), which writes the stock room,
 * batch, prices and history records and then deletes the pending entry. In edit mode the
 * constructor compacts the layout, hides the approve button and shows the pending-save button,
 * which inserts or updates only the pending InChsStorage row. Data comes in through the ShowData
 * overloads, which fill the controls. The ToUI builders read the controls back into model records.
 * Each combo box's Tag carries the code, and its Text carries the display name.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using CalmeVik.BRIMETEC.Common;
using CalmeVik.BRIMETEC.Ctrl;
using CalmeVik.BRIMETEC.Model;
using CalmeVik.BRIMETEC.Facade;
using System.Data;

namespace CalmeVik.BRIMETEC.Windows.EnterStorage
{
    /// <summary>
    /// 编辑中药入库
    /// </summary>
    public partial class InChsStorageEdit : Form
    {
        /// <summary>
        /// 编辑中药入库
        /// </summary>
        public InChsStorageEdit(InChsStorageView editInChsStorage, InStoragePermission permiss,bool isCreate)
        {
            InitializeComponent();
            inStoragePermission = permiss;
            // Init runs after inStoragePermission is assigned because Init sets btnOK.Visible from
            // inStoragePermission.InStorageItem.
            Init(editInChsStorage);
            // CheckPermission may disable the base-info buttons. It runs after Init, so nothing in
            // Init can enable them again.
            CheckPermission();

            // IsCreate is assigned only after Init and CheckPermission. Neither of them reads it,
            // but the key handlers and btnOK_Click do.
            IsCreate = isCreate;
            if (!IsCreate)
            { 
                // This overrides the permission-based visibility that Init set, so approval is
                // never offered in edit mode, whatever the permission.
                btnOK.Visible = false;

                // Outgoing price, the price grid and the price-type label belong only to the
                // approval path, so they are hidden here. InitPrice is also never called in this
                // mode.
                lblOutPrice.Visible = false; nebOutPrice.Visible = false; dgvPrice.Visible = false; lblPriceType.Visible = false;

                // Price, count and location move into the right-hand column, borrowing X from the
                // supplier controls and Y from the batch-number, production-date and
                // effective-date rows. With the designer values, lblPrice lands at (279, 27) and
                // nebPrice at (334, 24).
                lblPrice.Location  = new System.Drawing.Point(lblSupplyFactory.Location.X, lblBatchNumber.Location.Y);
                nebPrice.Location = new System.Drawing.Point(cboSupplyFactory.Location.X, txtBatchNumber.Location.Y);

                lblCount.Location = new System.Drawing.Point(lblSupplyFactory.Location.X, lblProductionDate.Location.Y);
                nebCount.Location = new System.Drawing.Point(cboSupplyFactory.Location.X, dtpProductionDate.Location.Y);

                lblLocation.Location = new System.Drawing.Point(lblSupplyFactory.Location.X, lblEffectiveDate.Location.Y);
                txtLocation.Location = new System.Drawing.Point(cboSupplyFactory.Location.X, dtpEffectiveDate.Location.Y);

                // All three moved inputs take txtChsCode's width, 128 with the designer values.
                nebPrice.Width = txtChsCode.Width; nebCount.Width = txtChsCode.Width;txtLocation.Width = txtChsCode.Width;

                // The batch group shrinks to 125 and the form to 430, because the stock-management
                // group below is hidden.
                gpbInBatch.Height = 125;
                this.Height = 430;

                btnSave.Visible = true;
                gpbMdcManage.Visible = false;
                // The buttons are placed 10 pixels below the shrunk batch group. With the designer
                // values this gives 206 + 125 + 10 = 341.
                int nextButtonTop = gpbInBatch.Location.Y + gpbInBatch.Height + 10;
                btnOK.Location = new System.Drawing.Point(btnOK.Location.X, nextButtonTop);
                btnSave.Location = new System.Drawing.Point(btnSave.Location.X, nextButtonTop);
                btnCancel.Location = new System.Drawing.Point(btnCancel.Location.X, nextButtonTop);
                // Returning here skips the new receipt number and the price grid. lblNo keeps the
                // InStorageID that ShowData loaded, which btnSave_Click uses as the key of the
                // pending row.
                return;
            }

            // This overwrites the InStorageID that ShowData put into lblNo with "RZ", the
            // six-digit current date and "000". It must come after Init for that reason.
            lblNo.Text = "RZ" + DateTime.Now.ToString("yyMMdd") + "000";
            InitPrice();
        }

        /// <summary>
        /// 初始化价格栏
        /// </summary>
        private void InitPrice()
        {
            // The columns are cleared first, so calling this again rebuilds the grid instead of
            // appending a second set of columns.
            dgvPrice.Columns.Clear();
            this.dgvPrice.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedCells;
            dgvPrice.CellBorderStyle = DataGridViewCellBorderStyle.Raised;
            dgvPrice.MultiSelect = false;
            dgvPrice.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            
            DataGridViewTextBoxColumn typeNameText = new DataGridViewTextBoxColumn();
            typeNameText.HeaderText = "价格类型";
            typeNameText.DataPropertyName = "PriceName";
            typeNameText.Name = "PriceName";
            // The name column is painted in the header colour, even when selected, so it reads as
            // a fixed label next to the editable price.
            typeNameText.DefaultCellStyle.BackColor = dgvPrice.ColumnHeadersDefaultCellStyle.BackColor;
            typeNameText.DefaultCellStyle.SelectionBackColor = dgvPrice.ColumnHeadersDefaultCellStyle.BackColor;
            typeNameText.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.Black;

            typeNameText.ReadOnly = true;
            typeNameText.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvPrice.Columns.Add(typeNameText);

            // The price column edits with 4 decimals, the same as nebOutPrice, whose text is
            // copied from this column.
            CSharp.Ctrl.NumEditDataGridViewColumn priceTex = new CSharp.Ctrl.NumEditDataGridViewColumn();
            priceTex.HeaderText = "所定价格";
            priceTex.DataPropertyName = "Price";
            priceTex.Name = "Price";
            priceTex.SortMode = DataGridViewColumnSortMode.NotSortable;
            priceTex.DefaultCellStyle.BackColor = System.Drawing.Color.LightGreen;
            priceTex.DecimalLength = 4;
            dgvPrice.Columns.Add(priceTex);

            // The checkbox marks the current selling price. CellContentClick keeps at most one row
            // checked.
            DataGridViewCheckBoxColumn CurPriceCheck = new DataGridViewCheckBoxColumn();
            CurPriceCheck.HeaderText = "当前售价";
            CurPriceCheck.DataPropertyName = "CurPrice";
            CurPriceCheck.Name = "CurPrice";
            CurPriceCheck.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvPrice.Columns.Add(CurPriceCheck);

            DataGridViewTextBoxColumn priceCodeText = new DataGridViewTextBoxColumn();
            priceCodeText.HeaderText = "价格代码";
            priceCodeText.DataPropertyName = "PriceCode";
            priceCodeText.Name = "PriceCode";
            priceCodeText.SortMode = DataGridViewColumnSortMode.NotSortable;
            priceCodeText.ReadOnly = true;
            dgvPrice.Columns.Add(priceCodeText);

            dgvPrice.RowHeadersWidth = 25;
            dgvPrice.RowHeadersVisible = false;
            dgvPrice.Columns["CurPrice"].Width = 40;
            dgvPrice.Columns["PriceName"].Width = 70;
            dgvPrice.Columns["Price"].Width = 80;
            // The display order puts the checkbox first, then the name and the price. PriceCode
            // stays in the grid only as hidden data.
            dgvPrice.Columns["CurPrice"].DisplayIndex = 0;
            dgvPrice.Columns["PriceName"].DisplayIndex = 1;
            dgvPrice.Columns["Price"].DisplayIndex = 2;
            dgvPrice.Columns["PriceCode"].Visible = false;

            // There is one grid row per price type returned by the facade. Name and code go into
            // each row, and the price starts at 0.
            Bind[] CodeNames = storageManageFCD.GetPriceType();
            // The designer turns off the user add-row, so RowCount equals the number of price
            // types exactly, with no blank trailing row.
            dgvPrice.RowCount = CodeNames.Length;
            for (int i = 0; i < CodeNames.Length; i++)
            {
                dgvPrice.Rows[i].Cells["PriceName"].Value = CodeNames[i].Name;
                dgvPrice.Rows[i].Cells["PriceCode"].Value = CodeNames[i].Code;
                // Rows left at 0 are skipped when prices are saved for a new herb.
                dgvPrice.Rows[i].Cells["Price"].Value = 0;
            }
            // This needs at least one price type. Row 0 is selected and checked, but lblPriceType,
            // lblPriceCode and nebOutPrice are not filled here. They change only when the user
            // clicks the checkbox or edits the current row's price, so until then btnOK rejects an
            // out price of "0.0000".
            dgvPrice.Rows[0].Selected = true;
            dgvPrice.Rows[0].Cells["CurPrice"].Value = true;

        }

        /// <summary>
        /// 加载中药材类型列表
        /// </summary>
        private void LoadMdcType()
        {
            // Items are added directly, not data-bound, so ValueMember does not supply the code.
            // mcbMdcType_SelectedIndexChanged copies the selected item's Code into Tag, and the
            // ToUI builders read it from there.
            cboMdcType.Items.Clear();
            cboMdcType.ValueMember = "Code";
            cboMdcType.DisplayMember = "Name";
            cboMdcType.Items.AddRange(CommonFCD.GetMdsChsType());
        }

        /// <summary>
        /// 加载中药包装单位列表
        /// </summary>
        private void LoadMdcUnit()
        {
            // The unit list works the same way: cboUnit_SelectedIndexChanged puts the selected
            // unit's Code into Tag.
            cboUnit.Items.Clear();
            cboUnit.ValueMember = "Code";
            cboUnit.DisplayMember = "Name";
            cboUnit.Items.AddRange(CommonFCD.GetMdsChsUnit());
        }

        /// <summary>
        /// 检查授权，并且显示 
        /// </summary>
        private void CheckPermission()
        {
            UserFCD userCD = new UserFCD();
            // This asks for the role's sub-permissions under "Z11". Any returned row counts as
            // holding the permission.
            DataTable dataInfo = userCD.GetRolePermissionSubCode(UserLogin.RoleID, "Z11");
            // Role 0 always keeps the buttons. Any other role without a row loses the type,
            // production-area, supplier and unit buttons. The production-factory button is not
            // touched here.
            if ((UserLogin.RoleID != 0) & dataInfo.Rows.Count <= 0)
            {
                btnMdcType.Enabled = false;
                btnProductionArea.Enabled = false;
                btnSupplyFactory.Enabled = false;
                btnUnit.Enabled = false;
            }
        }

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="editInChsStorage">新增待入库中药信息</param>
        public void Init(InChsStorageView editInChsStorage)
        {
            // This recolours the required fields (ID, name, supplier, price and count), replacing
            // the designer's LemonChiffon.
            txtChsMdcID.BackColor =
            mcbName.BackColor =
            cboSupplyFactory.BackColor =
            nebPrice.BackColor =
            nebCount.BackColor = BRIMETECColor.Info;
            // The lists are filled before ShowData, so that setting Text on the drop-down-list
            // boxes can match an existing item.
            LoadMdcType();
            LoadMdcUnit();

            btnOK.Visible = inStoragePermission.InStorageItem;
            // The pending entry is shown first. If a stock room exists for the herb, the second
            // ShowData then fills the stock-management group.
            ShowData(editInChsStorage);
            // A herb in stock shows its own stock limits, points and discount, which an approve writes back.
            MdcChsRoomView mdcChsRoom = inStorageFCD.GetMdcChsRoomInStorage(editInChsStorage.ChsMdcID);
            if (mdcChsRoom != null)
            {
                ShowData(mdcChsRoom);
            }

            // These three boxes use the Simple style, whose designer heights of 22 and 30 include
            // list space. Forcing 20 keeps them one line tall.
            cboProductionArea.Height = 20;
            cboSupplyFactory.Height = 20;
            cboProductionFactory.Height = 20;
        }
        /// <summary>
        /// 显示信息
        /// </summary>
        /// <param name="inChsStorage">InChsStorageView of Class</param>
        private void ShowData(InChsStorageView inChsStorage)
        {
            // txtOldID and txtOldName keep the ID and name as loaded. btnSave_Click uses them to
            // find the pending row even after the user edits these fields, and
            // txtChsMdcID_Validating skips the duplicate check while the ID is unchanged.
            txtOldID.Text = txtChsMdcID.Text = inChsStorage.ChsMdcID;
            txtChsCode.Text = inChsStorage.ChsCode;
            nebCount.Text = inChsStorage.Count.ToString();          
            txtOldName.Text = mcbName.Text = inChsStorage.Name;
            nebPrice.Text = inChsStorage.Price.ToString();
            cboProductionArea.Text = inChsStorage.ProductionArea;
            // Each Tag is assigned after its Text, so the stored code wins over any Tag that a
            // selection handler set while Text was being matched.
            cboProductionArea.Tag = inChsStorage.ProductionAreaCode;
            txtStandards.Text = inChsStorage.Standards;
            cboSupplyFactory.Text = inChsStorage.SupplyFactory;
            cboSupplyFactory.Tag = inChsStorage.SupplyFactoryCode;
            txtLocation.Text = inChsStorage.Location;
            cboMdcType.Text = inChsStorage.Type;
            cboMdcType.Tag = inChsStorage.TypeCode;
            cboUnit.Text = inChsStorage.Unit;
            cboUnit.Tag = inChsStorage.UnitCode;
            // An empty worker falls back to the logged-in user's name. Any other value is kept as
            // stored.
            if (inChsStorage.Worker == "")
            {
                txtWorker.Text = UserLogin.UserName;
            }
            else
            {
                txtWorker.Text = inChsStorage.Worker;
            }

            // Both the default DateTime ("0001-01-01") and DEFALT_DATE count as "no date", and
            // such an entry shows today. The non-short-circuit & makes both formatted comparisons
            // run.
            if ((inChsStorage.InDate.ToString("yyyy-MM-dd") != "0001-01-01") & (inChsStorage.InDate.ToString("yyyy-MM-dd") != DEFALT_DATE))
            {
                dtpInDate.Value = inChsStorage.InDate;
            }
            else
            {
                dtpInDate.Value = DateTime.Now.Date;
            }


            // lblNo is hidden and carries the receipt number used as the pending-row key. The
            // create-mode constructor replaces it afterwards.
            lblNo.Text = inChsStorage.InStorageID;
            txtBatchNumber.Text = inChsStorage.BatchNumber;

            // The DateEdit boxes take a "yyyy-MM-dd" string. When the date is unset, they keep the
            // designer's empty mask "    -  -", which the ToUI builders map back to DEFALT_DATE.
            if (inChsStorage.EffectiveDate.ToString("yyyy-MM-dd") != DEFALT_DATE && inChsStorage.EffectiveDate.ToString("yyyy-MM-dd") != "0001-01-01")
            {
                dtpEffectiveDate.Value = inChsStorage.EffectiveDate.ToString("yyyy-MM-dd");
            }
            if (inChsStorage.ProductionDate.ToString("yyyy-MM-dd") != DEFALT_DATE && inChsStorage.ProductionDate.ToString("yyyy-MM-dd") != "0001-01-01")
            {
                dtpProductionDate.Value = inChsStorage.ProductionDate.ToString("yyyy-MM-dd");
            }
            cboProductionFactory.Text = inChsStorage.ProductionFactory;
            cboProductionFactory.Tag = inChsStorage.ProductionFactoryCode;
            txtLocation.Text = inChsStorage.Location;
        }

        /// <summary>
        /// 显示信息
        /// </summary>
        /// <param name="mdcChsRoom">中药库存</param>
        private void ShowData(MdcChsRoomView mdcChsRoom)
        {
            // This fills only the stock-management group. Count, prices and batch fields still
            // come from the pending entry.
            nebMaxStorage.Text = mdcChsRoom.MaxStorage.ToString();
            nebMinStorage.Text = mdcChsRoom.MinStorage.ToString();
            cboIsDiscount.Checked = mdcChsRoom.IsDiscount;
            cboIsFraction.Checked = mdcChsRoom.IsFraction;
            txtFractionBase.Text = mdcChsRoom.FractionBase.ToString();
            // NumericUpDown accepts a Value only within its Minimum and Maximum. The designer
            // leaves these at 0 and 100, so a stored discount outside that range throws here.
            txtDiscount.Value = Convert.ToDecimal(mdcChsRoom.Discount);
        }

        /// <summary>
        /// 显示信息
        /// </summary>
        /// <param name="mdcChsBatchView">中药批次（供应商）</param>
        private void ShowData(MdcChsBatchView mdcChsBatchView)
        {
            // This overwrites count, incoming price, supplier name and code, outgoing price and
            // location with a batch's values. It leaves dates and batch number alone.
            nebCount.Text = mdcChsBatchView.Count.ToString();
            nebPrice.Text = mdcChsBatchView.InPrice.ToString();
            cboSupplyFactory.Text = mdcChsBatchView.SupplyFactory;
            cboSupplyFactory.Tag = mdcChsBatchView.SupplyFactoryCode;
            nebOutPrice.Text = mdcChsBatchView.OutPrice.ToString();
            txtLocation.Text = mdcChsBatchView.Location;
        }
        /// <summary>
        /// 生成中药入库信息
        /// </summary>
        /// <returns>中药入库</returns>
        private InChsStorage ToUIInChsStorage()
        {
            // This builds the pending-entry record and mirrors every field into the public
            // CurInChsStorageView, so the caller can read back what was saved. The display names
            // are copied to the view only when the matching Tag is set.
            InChsStorage inChsStorage = new InChsStorage();

            CurInChsStorageView.ChsMdcID = inChsStorage.ChsMdcID = txtChsMdcID.Text;
            CurInChsStorageView.ChsCode = inChsStorage.ChsCode = txtChsCode.Text;
            CurInChsStorageView.Worker = inChsStorage.Worker = txtWorker.Text;
            // int.Parse and float.Parse throw on text that is not a number, for example "1.5" as a
            // count. Both callers catch the exception and show its message.
            CurInChsStorageView.Count = inChsStorage.Count = int.Parse(nebCount.Text);
            CurInChsStorageView.InDate = inChsStorage.InDate = dtpInDate.Value.Date;
            CurInChsStorageView.Name = inChsStorage.Name = mcbName.Text;
            CurInChsStorageView.Price = inChsStorage.Price = float.Parse(nebPrice.Text);
            CurInChsStorageView.Location = inChsStorage.Location = txtLocation.Text;

            // A null Tag means no code was picked. The code becomes "" and the view keeps its
            // previous display name.
            if (cboProductionArea.Tag == null)
            {
                CurInChsStorageView.ProductionAreaCode = inChsStorage.ProductionAreaCode = "";
            }
            else
            {
                CurInChsStorageView.ProductionAreaCode = inChsStorage.ProductionAreaCode = cboProductionArea.Tag as string;
                CurInChsStorageView.ProductionArea = cboProductionArea.Text;
            }

            CurInChsStorageView.Standards = inChsStorage.Standards = txtStandards.Text;

            if (cboSupplyFactory.Tag == null)
            {
                CurInChsStorageView.SupplyFactoryCode = inChsStorage.SupplyFactoryCode = "";
            }
            else
            {
                CurInChsStorageView.SupplyFactoryCode = inChsStorage.SupplyFactoryCode = cboSupplyFactory.Tag as string;
                CurInChsStorageView.SupplyFactory = cboSupplyFactory.Text;
            }

            // A missing or empty type code becomes "000000", and the view's Type name is left
            // unchanged.
            if (cboMdcType.Tag == null)
            {
                CurInChsStorageView.TypeCode = inChsStorage.TypeCode = "000000";
            }
            else if (cboMdcType.Tag.Equals(""))
            {
                CurInChsStorageView.TypeCode = inChsStorage.TypeCode = "000000";
            }
            else
            {
                CurInChsStorageView.TypeCode = inChsStorage.TypeCode = cboMdcType.Tag as string;
                CurInChsStorageView.Type = cboMdcType.Text;
            }
            if (cboUnit.Tag == null)
            {
                CurInChsStorageView.UnitCode = inChsStorage.UnitCode = "";
            }
            else
            {
                CurInChsStorageView.UnitCode = inChsStorage.UnitCode = cboUnit.Tag as string;
                CurInChsStorageView.Unit = cboUnit.Text;
            }
   
            CurInChsStorageView.InStorageID = inChsStorage.InStorageID = lblNo.Text;
            CurInChsStorageView.BatchNumber = inChsStorage.BatchNumber = txtBatchNumber.Text;
            // The DateEdit returns text. "0001-01-01" or the empty mask "    -  -" becomes
            // DEFALT_DATE, and anything else goes to DateTime.Parse, which throws on text that is
            // not a date.
            if (dtpProductionDate.Value.Equals("0001-01-01") | dtpProductionDate.Value.Equals("    -  -"))
            {
                CurInChsStorageView.ProductionDate = inChsStorage.ProductionDate = DateTime.Parse(DEFALT_DATE);
            }
            else
            {
                CurInChsStorageView.ProductionDate = inChsStorage.ProductionDate = DateTime.Parse(dtpProductionDate.Value);
            }
            if (dtpEffectiveDate.Value.Equals("0001-01-01") | dtpEffectiveDate.Value.Equals("    -  -"))
            {
                CurInChsStorageView.EffectiveDate = inChsStorage.EffectiveDate = DateTime.Parse(DEFALT_DATE);
            }
            else
            {
                CurInChsStorageView.EffectiveDate = inChsStorage.EffectiveDate = DateTime.Parse(dtpEffectiveDate.Value);
            }

            if (cboProductionFactory.Tag == null)
            {
                CurInChsStorageView.ProductionFactoryCode = inChsStorage.ProductionFactoryCode = "";
            }
            else
            {
                CurInChsStorageView.ProductionFactoryCode = inChsStorage.ProductionFactoryCode = cboProductionFactory.Tag as string;
                CurInChsStorageView.ProductionFactory = cboProductionFactory.Text;
            }

            CurInChsStorageView.Location = inChsStorage.Location = txtLocation.Text;

            return inChsStorage;
        }
        /// <summary>
        /// 存储中药入库历史
        /// </summary>
        /// <returns>入库历史</returns>
        private InChsStorageHistory ToUIInChsStorageHistory()
        {
            // This builds the history row from the same controls as ToUIInChsStorage, without
            // display names and without touching CurInChsStorageView.
            InChsStorageHistory inChsStorageHistory = new InChsStorageHistory();

            inChsStorageHistory.ChsMdcID = txtChsMdcID.Text;
            inChsStorageHistory.ChsCode = txtChsCode.Text;
            inChsStorageHistory.Worker = txtWorker.Text;
            inChsStorageHistory.Location = txtLocation.Text;
            inChsStorageHistory.Count = int.Parse(nebCount.Text);
            // InStorageDate and InDate both get the date part of the planned date. InChsStorage()
            // tests InStorageDate for a receipt already made that day.
            inChsStorageHistory.InStorageDate = inChsStorageHistory.InDate = dtpInDate.Value.Date;
            inChsStorageHistory.Location = inChsStorageHistory.Location = txtLocation.Text;
            inChsStorageHistory.Name = mcbName.Text;
            inChsStorageHistory.Price = float.Parse(nebPrice.Text);

            if (cboProductionArea.Tag == null)
            {
                inChsStorageHistory.ProductionAreaCode = "";
            }
            else
            {
                inChsStorageHistory.ProductionAreaCode = cboProductionArea.Tag as string;
            }

            inChsStorageHistory.Standards = txtStandards.Text;

            if (cboSupplyFactory.Tag == null)
            {
                inChsStorageHistory.SupplyFactoryCode = "";
            }
            else
            {
                inChsStorageHistory.SupplyFactoryCode = cboSupplyFactory.Tag as string;
            }

            // This uses the same "000000" fallback for a missing or empty type code as the other
            // builders.
            if (cboMdcType.Tag == null)
            {
                inChsStorageHistory.TypeCode = "000000";
            }
            else if (cboMdcType.Tag.Equals(""))
            {
                inChsStorageHistory.TypeCode = "000000";
            }
            else
            {
                inChsStorageHistory.TypeCode = cboMdcType.Tag as string;
            }
            if (cboUnit.Tag == null)
            {
                inChsStorageHistory.UnitCode = "";
            }
            else
            {
                inChsStorageHistory.UnitCode = cboUnit.Tag as string;
            }

            inChsStorageHistory.InStorageID = lblNo.Text;
            inChsStorageHistory.BatchNumber = txtBatchNumber.Text;
            if (dtpProductionDate.Value.Equals("0001-01-01") | dtpProductionDate.Value.Equals("    -  -"))
            {
                inChsStorageHistory.ProductionDate = DateTime.Parse(DEFALT_DATE);
            }
            else
            {
                inChsStorageHistory.ProductionDate = DateTime.Parse(dtpProductionDate.Value);
            }
            if (dtpEffectiveDate.Value.Equals("0001-01-01") | dtpEffectiveDate.Value.Equals("    -  -"))
            {
                inChsStorageHistory.EffectiveDate = DateTime.Parse(DEFALT_DATE);
            }
            else
            {
                inChsStorageHistory.EffectiveDate = DateTime.Parse(dtpEffectiveDate.Value);
            }

            if (cboProductionFactory.Tag == null)
            {
                inChsStorageHistory.ProductionFactoryCode = "";
            }
            else
            {
                inChsStorageHistory.ProductionFactoryCode = cboProductionFactory.Tag as string;
            }
            return inChsStorageHistory;
        }

        /// <summary>
        /// 生成中药库存
        /// </summary>
        /// <returns>中药库存</returns>
        private MdcChsRoom ToUIMdcChsRoom()
        {
            // This builds the stock-room record: the herb's identity and codes, plus the stock
            // limits, points and discount from the stock-management group.
            MdcChsRoom mdcChsRoom = new MdcChsRoom();

            mdcChsRoom.ID = txtChsMdcID.Text;
            mdcChsRoom.ChsCode = txtChsCode.Text;
            mdcChsRoom.Name = mcbName.Text;

            if (cboProductionArea.Tag == null)
            {
                mdcChsRoom.ProductionAreaCode = "";
            }
            else
            {
                mdcChsRoom.ProductionAreaCode = cboProductionArea.Tag as string;
            }

            mdcChsRoom.Standards = txtStandards.Text;

            // The type check is the null-or-empty test of the other builders, folded into one
            // condition.
            if (cboMdcType.Tag == null || cboMdcType.Tag.Equals(""))
            {
                mdcChsRoom.TypeCode = "000000";
            }
            else
            {
                mdcChsRoom.TypeCode = cboMdcType.Tag as string;
            }
            if (cboUnit.Tag == null)
            {
                mdcChsRoom.UnitCode = "";
            }
            else
            {
                mdcChsRoom.UnitCode = cboUnit.Tag as string;
            }

            // Empty or non-numeric text in the limit or point-base boxes throws here, before any
            // database call.
            mdcChsRoom.MaxStorage = int.Parse(nebMaxStorage.Text);
            mdcChsRoom.MinStorage = int.Parse(nebMinStorage.Text);
            mdcChsRoom.IsDiscount = cboIsDiscount.Checked;
            mdcChsRoom.IsFraction = cboIsFraction.Checked;
            mdcChsRoom.FractionBase = float.Parse(txtFractionBase.Text);
            // The discount decimal is turned into text and parsed as an int. A whole value such as
            // 100 gives 100.
            mdcChsRoom.Discount = int.Parse(txtDiscount.Value.ToString());

            if (cboProductionFactory.Tag == null)
            {
                mdcChsRoom.ProductionFactoryCode = "";
            }
            else
            {
                mdcChsRoom.ProductionFactoryCode = cboProductionFactory.Tag as string;
            }
            return mdcChsRoom;
        }

        /// <summary>
        /// 生成中药批次
        /// </summary>
        /// <returns>中药批次</returns>
        private MdcChsBatch ToUIMdcChsBatch()
        {
            // This builds the batch record for the approval path. Count fills both Count and
            // InCount.
            MdcChsBatch mdcChsBatch = new MdcChsBatch();

            mdcChsBatch.ID = txtChsMdcID.Text;
            mdcChsBatch.Count = int.Parse(nebCount.Text);
            mdcChsBatch.InPrice = float.Parse(nebPrice.Text);
            // With a null Tag this gives a null code. btnOK_Click rejects a missing supplier
            // before this is reached.
            mdcChsBatch.SupplyFactoryCode = cboSupplyFactory.Tag as string;
            mdcChsBatch.InCount = int.Parse(nebCount.Text);
            // The selling price comes from nebOutPrice, which only the price-grid handlers fill.
            // btnOK_Click refuses "0.0000".
            mdcChsBatch.OutPrice = float.Parse(nebOutPrice.Text);
            mdcChsBatch.InStorageDate = dtpInDate.Value.Date;
            // The price code is the hidden label that the grid handlers set from the checked row.
            mdcChsBatch.PriceCode = lblPriceCode.Text;
            mdcChsBatch.Location = txtLocation.Text;

            mdcChsBatch.Location = txtLocation.Text;
            if (dtpEffectiveDate.Value.Equals("0001-01-01") | dtpEffectiveDate.Value.Equals("    -  -"))
            {
                mdcChsBatch.EffectiveDate = DateTime.Parse(DEFALT_DATE);
            }
            else
            {
                mdcChsBatch.EffectiveDate = DateTime.Parse(dtpEffectiveDate.Value);
            }
            if (dtpProductionDate.Value.Equals("0001-01-01") | dtpProductionDate.Value.Equals("    -  -"))
            {
                mdcChsBatch.ProductionDate = DateTime.Parse(DEFALT_DATE);
            }
            else
            {
                mdcChsBatch.ProductionDate = DateTime.Parse(dtpProductionDate.Value);
            }
            mdcChsBatch.BatchNumber = txtBatchNumber.Text;

            return mdcChsBatch;
        }

        /// <summary>
        /// 新建立入库单
        /// </summary>
        /// <returns>是否成功</returns>
        private bool InChsStorage()
        {
            // Approval builds all three records from the form first, then writes according to
            // whether the stock room already exists.
            MdcChsRoom inMdcChsRoom = ToUIMdcChsRoom();
            MdcChsBatch inMdcChsBatch = ToUIMdcChsBatch();
            InChsStorageHistory inChsStorageHistory = ToUIInChsStorageHistory();
            inChsStorageHistory.Worker = txtWorker.Text;//取得操作者

            // A herb may be received only once per day: a history row with the same ID and receipt
            // date stops the approval.
            if (inStorageFCD.IsInChsStoreHistory(inChsStorageHistory.ChsMdcID, inChsStorageHistory.InStorageDate))
            {
                MessageBox.Show(string.Format("［{0}］批次今天已经入库！", inChsStorageHistory.Name), "提示",
                                MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }

            // The ID that matters here is the one in the form. A system ID typed or assigned
            // earlier can match an existing stock room.
            if (inStorageFCD.IsMdcChsRoomExistID(inMdcChsRoom.ID))      //有ID
            {
                // With &&, the batch is inserted only when the room update changed at least one
                // row. The cleanup below runs only when both writes succeeded.
                if (inStorageFCD.UpdateMdcChsRoom(inMdcChsRoom) > 0
                  && inStorageFCD.IntertMdcChsBatch(inMdcChsBatch) > 0)
                {
                    // After the batch is inserted, this runs the batch cleanup for the herb,
                    // records the history and removes the pending entry by ID, name and receipt
                    // number.
                    inStorageFCD.InstorageDeleteChsBatch(inMdcChsRoom.ID);
                    inStorageFCD.InsertInChsStorageHistory(inChsStorageHistory);
                    inStorageFCD.DeleteInChsStorage(inMdcChsRoom.ID, inMdcChsRoom.Name, lblNo.Text);
                }
            }
            else//无ID
            {

                // A herb without a stock room gets a new ID from the facade, formatted as 8 digits
                // (42 becomes "00000042"). It is put into the room, batch and history records
                // before the user is asked.
                inChsStorageHistory.ChsMdcID=inMdcChsBatch.ID=inMdcChsRoom.ID = inStorageFCD.GetNewMdcChsRoomID().ToString(ID_FORMAT);                            //添加系统ID
                // Answering No ends the approval with false, and nothing is written.
                if (MessageBox.Show(string.Format("是否新增中药品种［{0}］?", inMdcChsRoom.Name), "选择",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return false;
                }

                if (inStorageFCD.InsertMdcChsRoom(inMdcChsRoom) > 0)
                {
                    // Stored prices for the new ID are deleted first, so that only the grid's rows
                    // are inserted.
                    storageManageFCD.DeleteMdcChsPrice(inMdcChsBatch.ID);
                    //保存每期价格信息
                    foreach (DataGridViewRow dr in dgvPrice.Rows)
                    {
                        MdcChsPrice chsPrice = new MdcChsPrice();
                        chsPrice.ChsMdcID = inMdcChsBatch.ID;
                        chsPrice.PriceCode = dr.Cells["PriceCode"].Value.ToString();
                        // Each row's price is parsed from its cell text. Only non-zero prices are
                        // stored, so a type left at 0 gets no price row.
                        chsPrice.PriceValue = float.Parse(dr.Cells["Price"].Value.ToString());
                        if(chsPrice.PriceValue!= 0)
                            storageManageFCD.InsertMdcChsPrice(chsPrice);
                    }
                    
                    // The batch, history and pending-entry steps run only if the room insert
                    // changed at least one row.
                    if (inStorageFCD.IntertMdcChsBatch(inMdcChsBatch) > 0)
                    {
                        inStorageFCD.InsertInChsStorageHistory(inChsStorageHistory);
                        // The pending entry is matched by its ID as entered, plus name and number.
                        inStorageFCD.DeleteInChsStorage(txtChsMdcID.Text, inMdcChsRoom.Name, lblNo.Text);
                    }
                }
            }
            // Once past the daily check and the confirmation, this returns true. The write counts
            // decide only which later steps run, not the result.
            return true;
        }

        /// <summary>
        /// 清空原数据
        /// </summary>
        private void Clear()
        {
            // This resets the identity, count, price, supplier, area and location fields and makes
            // the current user the worker. Type, unit, production factory, batch fields and the
            // stock-management group are left as they are.
            txtChsMdcID.Text =
            txtChsCode.Text = "";
            nebCount.Text =
            nebPrice.Text = "0";
            dtpInDate.Value = DateTime.Now;
            mcbName.Text = "";
            cboProductionArea.Items.Clear();
            cboProductionArea.Text = "";
            cboProductionArea.Tag = null;
            txtStandards.Text = "";
            cboSupplyFactory.Text = "";
            cboSupplyFactory.Tag = null;
            txtWorker.Text = UserLogin.UserName;
            txtLocation.Text = "";
        }

        /// <summary>
        /// 选择中药分类
        /// </summary>
        /// <param name="sender">发送者</param>
        /// <param name="e">事件参数</param>
        private void mcbMdcType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only a real selection updates the Tag. With no selected item, the previous code
            // stays.
            Bind mdcType = cboMdcType.SelectedItem as Bind;

            if (mdcType != null)
            {
                cboMdcType.Tag = mdcType.Code;
            }
        }

        /// <summary>
        /// 保存入库
        /// </summary>
        /// <param name="sender">发送者</param>
        /// <param name="e">事件参数</param>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // This saves the pending entry only. It validates the required fields in order and
            // stops at the first failure, marking that field.
            try
            {
                error.Clear();
                if (txtChsMdcID.Text == string.Empty)
                {
                    error.SetError(txtChsMdcID, "中药ID不能为空值！");
                    txtChsMdcID.Focus();
                    return;
                }
                if (mcbName.Text == string.Empty)
                {
                    error.SetError(mcbName, "名称不能为空值！");
                    mcbName.Focus();
                    return;
                }
                // Price and count are checked by their formatted text. Price has 4 decimals, so
                // zero reads "0.0000", while count shows "0".
                if (nebPrice.Text == "0.0000")
                {
                    error.SetError(nebPrice, "进价不能为空值！");
                    nebPrice.Focus();
                    return;
                }
                if (nebCount.Text == "0")
                {
                    error.SetError(nebCount, "采购数量不能为空值！");
                    nebCount.Focus();
                    return;
                }

                InChsStorage inChsStorage = ToUIInChsStorage();
                // The existing pending row is looked up by the ID and name as loaded plus the
                // receipt number, so edits to ID or name update that row instead of adding one.
                if (inStorageFCD.IsInChsStorageExistName(txtOldID.Text, txtOldName.Text, this.lblNo.Text)) //已存在
                {
                    if (inStorageFCD.UpdateInChsStorage(inChsStorage, lblNo.Text, txtOldID.Text, txtOldName.Text) > 0)
                    {
                        // Setting DialogResult closes the modal dialog. A zero row count leaves it
                        // open without any message.
                        this.DialogResult = DialogResult.OK;
                    }
                }
                else
                {
                    if (inStorageFCD.InsertInChsStorage(inChsStorage) > 0)
                    {
                        this.DialogResult = DialogResult.OK;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 名称失去焦点
        /// </summary>
        /// <param name="sender">发送者</param>
        /// <param name="e">事件参数</param>
        private void mcbName_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The code box is filled from the name only while it is empty, so a code the user
            // typed is kept. Validation is never cancelled here.
            if (txtChsCode.Text == string.Empty)
            {
                txtChsCode.Text = Tool.ToChsCode(mcbName.Text);
            }
        }

        /// <summary>
        /// 取消入库
        /// </summary>
        /// <param name="sender">发送者</param>
        /// <param name="e">事件参数</param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // btnCancel has CausesValidation off in the designer, so leaving works even while the
            // ID box holds an invalid value.
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// 产地改变
        /// </summary>
        /// <param name="sender">发送者</param>
        /// <param name="e">事件参数</param>
        private void cboProductionArea_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This leaves it to the box's SelectTagCode. The Tag it leaves is what the ToUI
            // builders read as the production-area code.
            cboProductionArea.SelectTagCode();
        }

        /// <summary>
        /// 供应商改变
        /// </summary>
        /// <param name="sender">发送者</param>
        /// <param name="e">事件参数</param>
        private void cboSupplyFactory_SelectedIndexChanged(object sender, EventArgs e)
        {
            cboSupplyFactory.SelectTagCode();
        }

        /// <summary>
        /// 包装单位改变
        /// </summary>
        /// <param name="sender">发送者</param>
        /// <param name="e">事件参数</param>
        private void cboUnit_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This mirrors the type handler: the Tag takes the selected unit's Code, or keeps its
            // old value when nothing is selected.
            Bind mdcUnit = cboUnit.SelectedItem as Bind;

            if (mdcUnit != null)
            {
                cboUnit.Tag = mdcUnit.Code;
            }
        }

        /// <summary>
        /// 入库
        /// </summary>
        /// <param name="sender">发送者</param>
        /// <param name="e">事件参数</param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // The button is hidden without permission, but this handler is also reached by the
                // Enter key in the discount box, so permission is checked again.
                if (!inStoragePermission.InStorageItem)
                {
                    return;
                }
                error.Clear();
                if (txtChsMdcID.Text == string.Empty)
                {
                    error.SetError(txtChsMdcID, "中药ID不能为空值！");
                    txtChsMdcID.Focus();
                    return;
                }
                if (mcbName.Text == string.Empty)
                {
                    error.SetError(mcbName, "名称不能为空值！");
                    mcbName.Focus();
                    return;
                }
                // The first test catches a null Tag. The second, below, can then call ToString
                // safely and catches an empty code.
                if (cboSupplyFactory.Tag == null | cboSupplyFactory.Text=="")
                {
                    error.SetError(cboSupplyFactory, "未选择供应厂商！");
                    return;
                }
                if (cboSupplyFactory.Tag.ToString() == ""|cboSupplyFactory.Text=="")
                {
                    error.SetError(cboSupplyFactory, "未选择供应厂商！");
                    return;
                }
                if (nebPrice.Text == "0.0000")
                {
                    error.SetError(nebPrice, "进价不能为空值！");
                    nebPrice.Focus();
                    return;
                }
                if (nebCount.Text == "0")
                {
                    error.SetError(nebCount, "采购数量不能为空值！");
                    nebCount.Focus();
                    return;
                }


                // Create mode needs a selling price and consistent stock limits before
                // InChsStorage() writes anything.
                if (IsCreate)
                {
                    if (nebOutPrice.Text.Equals("0.0000"))
                    {
                        error.SetError(nebOutPrice, "未定价！");
                        return;
                    }
                    // Minimum above maximum is refused, for example a minimum of 10 with a maximum
                    // of 5. Empty limit text throws and is reported by the catch.
                    if (int.Parse(nebMinStorage.Text) > int.Parse(nebMaxStorage.Text))
                    {
                        error.SetError(nebMaxStorage, "最大库存量已经小于最小库存量！");
                        return;
                    }

                    if (InChsStorage())
                    {
                        // A completed approval closes the dialog with DialogResult.Cancel, the
                        // same result the Exit button gives.
                        DialogResult = DialogResult.Cancel;
                    } 
                    return;
                }

                //已编辑的信息
                InChsStorage inChsStorage = ToUIInChsStorage();
                // Unlike btnSave_Click, this lookup uses the ID and name as they are now, not the
                // loaded ones.
                if (inStorageFCD.IsInChsStorageExistName(inChsStorage.ChsMdcID, inChsStorage.Name, this.lblNo.Text)) //已存在
                {
                    if (inStorageFCD.UpdateInChsStorage(inChsStorage) > 0)
                    {
                        // DialogResult.Yes distinguishes this path from btnSave_Click's OK.
                        this.DialogResult = DialogResult.Yes;
                    }
                }
                else
                {
                    if (inStorageFCD.InsertInChsStorage(inChsStorage) > 0)
                    {
                        this.DialogResult = DialogResult.Yes;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 建立产地基础信息
        /// </summary>
        /// <param name="sender">发送者</param>
        /// <param name="e">事件参数</param>
        private void btnProductionFactory_Click(object sender, EventArgs e)
        {
            // The designer wires this to the production-area button. The production-factory button
            // uses btnProductionFactory_Click_1. No list is reloaded after the dialog closes.
            BaseCommon.BaseInfoFrm baseInfoFrm = new BaseCommon.BaseInfoFrm(false, "产地");
            baseInfoFrm.ShowDialog();
        }

        /// <summary>
        /// 供应厂商
        /// </summary>
        /// <param name="sender">发送者</param>
        /// <param name="e">事件参数</param>
        private void btnSupplyFactory_Click(object sender, EventArgs e)
        {
            BaseCommon.BaseInfoFrm supplyFactoryManage = new BaseCommon.BaseInfoFrm(false, "供应厂商");
            supplyFactoryManage.ShowDialog();
        }

        /// <summary>
        /// 建立单位基础信息
        /// </summary>
        /// <param name="sender">发送者</param>
        /// <param name="e">事件参数</param>
        private void btnUnit_Click(object sender, EventArgs e)
        {
            try
            {
                BaseCommon.BaseInfoFrm unitManage = new BaseCommon.BaseInfoFrm(false, "单位");
                unitManage.ShowDialog();
                // The unit list is reloaded after the dialog, so new or changed units appear in
                // cboUnit at once.
                LoadMdcUnit();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 建立分类基础信息
        /// </summary>
        /// <param name="sender">发送者</param>
        /// <param name="e">事件参数</param>
        private void btnMdcType_Click(object sender, EventArgs e)
        {
            try
            {
                BaseCommon.BaseInfoFrm mdcTypeManage = new BaseCommon.BaseInfoFrm(false, "分类");
                mdcTypeManage.ShowDialog();
                // The type list is reloaded the same way after the dialog.
                LoadMdcType();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 点击价格
        /// </summary>
        /// <param name="sender">发送者</param>
        /// <param name="e">事件参数</param>
        private void dgvPrice_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicking a CurPrice checkbox makes it behave like a radio button: the clicked row is
            // checked and every other row unchecked.
            if (dgvPrice.Columns[e.ColumnIndex].Name == "CurPrice")//单击列
            {
                foreach (DataGridViewRow dr in dgvPrice.Rows)
                {
                    if (dr.Index == e.RowIndex)//单击行
                    {
                        dr.Cells[e.ColumnIndex].Value = true;
                        // The chosen row's name, code and price become the price type, the hidden
                        // price code used by the batch, and the outgoing price.
                        lblPriceType.Text = dr.Cells["PriceName"].Value.ToString();
                        lblPriceCode.Text = dr.Cells["PriceCode"].Value.ToString();
                        nebOutPrice.Text = dr.Cells["Price"].Value.ToString();
                    }
                    else//其余行
                    {
                        dr.Cells[e.ColumnIndex].Value = false;
                    }
                }
            }
        }

        /// <summary>
        /// 有效性验证
        /// </summary>
        private void dgvPrice_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // Only edits in the price column matter. With full-row, single selection,
            // SelectedRows[0] is the row being edited.
            if (dgvPrice.Columns[e.ColumnIndex].Name == "Price")
            {
                // An unset checkbox value is null, so that is tested before the value is parsed as
                // a bool.
                if (dgvPrice.SelectedRows[0].Cells["CurPrice"].Value != null && bool.Parse(dgvPrice.SelectedRows[0].Cells["CurPrice"].Value.ToString()))
                {
                    // When the edited row is the current price, the outgoing price follows the
                    // text being committed. Editing another row's price changes nothing until that
                    // row is checked.
                    nebOutPrice.Text = e.FormattedValue.ToString();
                    lblPriceType.Text = dgvPrice.SelectedRows[0].Cells["PriceName"].Value.ToString();
                    lblPriceCode.Text = dgvPrice.SelectedRows[0].Cells["PriceCode"].Value.ToString();
                }
            }
        }

        /// <summary>
        /// ID验证
        /// </summary>
        /// <param name="sender">发送者</param>
        /// <param name="e">事件参数</param>
        private void txtChsMdcID_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                error.Clear();
                // An unchanged ID skips the duplicate lookup. A changed one already known to the
                // system fails and keeps focus here.
                if ((txtChsMdcID.Text != txtOldID.Text) && CommonFCD.IsSysExistID(txtChsMdcID.Text))
                {
                    error.SetError(txtChsMdcID, "该ID已经分配，请重新分配！");
                    e.Cancel = true;
                }
                // Only 8-character IDs are held to the system format of 8 digits: "0000012A"
                // fails, while a 5-character ID is not checked.
                if (txtChsMdcID.Text.Trim().Length == 8)
                {
                    Regex regex = new Regex(@"^[0-9]{8}$");
                    if (!regex.IsMatch(txtChsMdcID.Text))
                    {
                        error.SetError(txtChsMdcID, "该ID为系统ID，但不符合系统ID生成规则！");
                        e.Cancel = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // A failed lookup only marks the field and does not cancel, so focus may still
                // move on.
                error.SetError(txtChsMdcID, ex.Message);
            }
        }

        /// <summary>
        /// 系统ID
        /// </summary>
        /// <param name="sender">发送者</param>
        /// <param name="e">事件参数</param>
        private void btnID_Click(object sender, EventArgs e)
        {
            try
            {
                // An empty ID box gets a new system ID formatted to 8 digits. btnID does not cause
                // validation, so it works while the box holds an invalid value.
                if (txtChsMdcID.Text == "")
                {
                    txtChsMdcID.Text = CommonFCD.GetNewSysID().ToString(ID_FORMAT);
                }
                else
                {
                    // An ID already present is replaced only after the user confirms.
                    if (MessageBox.Show("该中药已经有ID号，是否还需系统分配？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        txtChsMdcID.Text = CommonFCD.GetNewSysID().ToString(ID_FORMAT);
                    }
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// In create mode, Enter in the discount box runs the approval.
        /// </summary>
        private void txtDiscount_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return && IsCreate)
            {
                // The event arguments are passed as null, which btnOK_Click never reads.
                btnOK_Click(null,null);
            }
        }

        /// <summary>
        /// Enter in the count box moves on to the price grid in create mode. In edit mode it saves
        /// at once.
        /// </summary>
        private void nebCount_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (IsCreate)
                {
                    dgvPrice.Focus();
                    dgvPrice.Select();
                }
                else
                {
                    btnSave_Click(null, null);
                }
            }
        }

        /// <summary>
        /// Enter moves on to the stock-management group only while the selected row is the last
        /// one. For example, with 3 price types that is index 2, since 2 + 1 == 3.
        /// </summary>
        private void dgvPrice_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return && IsCreate)
            {
                if (dgvPrice.SelectedRows[0].Index + 1 == dgvPrice.RowCount)
                {
                    nebMinStorage.Focus();
                }
            }
        }

        /// <summary>
        /// This works like the other code-name boxes: SelectTagCode leaves the production-factory
        /// code in the Tag, which the ToUI builders read.
        /// </summary>
        private void cboProductionFactory_SelectedIndexChanged(object sender, EventArgs e)
        {
            cboProductionFactory.SelectTagCode();
        }

        /// <summary>
        /// This opens the production-factory base-info dialog. Unlike the other base-info buttons,
        /// it passes true as the first argument.
        /// </summary>
        private void btnProductionFactory_Click_1(object sender, EventArgs e)
        {
            BaseCommon.BaseInfoFrm baseInfoFrm = new BaseCommon.BaseInfoFrm(true, "生产厂商");
            baseInfoFrm.ShowDialog();
        }

    }
}
