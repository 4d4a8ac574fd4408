/*
 * Shows one stock item's details and a single maintenance record, then saves that record through
 * MaintenanceFCD. Both constructors build the controls, fill the read-only item fields from
 * GetUnMdcChsMaintenanceByBarCode and get a fresh record ID. The first constructor can also load
 * an existing record for editing. On confirm, the form checks the maintenance info, builds a
 * MdcChsMaintenance from the controls, and either updates or inserts it depending on IsModify.
 * Pressing Enter moves focus from the count to the info, then to the memo, and Enter in the memo
 * saves.
 */
using System;
using System.Data;
using System.Windows.Forms;

using CalmeVik.BRIMETEC.Facade;
using CalmeVik.BRIMETEC.Model;
using CalmeVik.BRIMETEC.Common;

namespace CalmeVik.BRIMETEC.Windows.Maintenance
{
    /// <summary>
    /// 中药养护记录
    /// </summary>
    public partial class MdcChsMaintenanceFrm : Form
    {
        #region 变量
        /// <summary>
        /// This one facade instance serves every load and save call the form makes.
        /// </summary>
        private MaintenanceFCD maintenanceFCD = new MaintenanceFCD();
        /// <summary>
        /// Set only by the first constructor when an ID is given; it decides whether saving calls
        /// Update or Insert.
        /// </summary>
        private bool IsModify = false;
        #endregion

        #region 构造
        /// <summary>
        /// 识别条码录入快速版
        /// </summary>
        /// <param name="mdcChsId"></param>
        /// <param name="id"></param>
        public MdcChsMaintenanceFrm(string mdcChsId, string id)
        {
            InitializeComponent();
            // Must follow InitializeComponent because it writes to controls, including a newly
            // requested record ID for lblConsumptionID.
            Init();
            ShowData(this.maintenanceFCD.GetUnMdcChsMaintenanceByBarCode(mdcChsId));
            lblInStorageDate.Visible = false;
            dtpCheckStorageDate.Visible = false;
            // An empty id means a new record: the ID generated in Init is kept and saving will
            // insert.
            if (id.Length > 0)
            {
                // This runs after ShowData, so the stored MaintenanceCount replaces the stock
                // count that ShowData copied into nebMaintenanceCount.
                ShowMaintenance(this.maintenanceFCD.GetMdcChsMaintenance(id));
                // Replaces the new ID from Init so the update targets the record being edited.
                lblConsumptionID.Text = id;
                IsModify = true;
            }
        }

        /// <summary>
        /// Batch variant: IsModify stays false, so saving always inserts, and the intake date is
        /// shown in the disabled picker.
        /// </summary>
        public MdcChsMaintenanceFrm(string id, DateTime inStorageDate)
        {
            InitializeComponent();
            Init();
            this.Text = "批次盘点";
            ShowData(this.maintenanceFCD.GetUnMdcChsMaintenanceByBarCode(id));
            // Set after ShowData so the passed date wins over any InStorageDate that ShowData
            // loaded.
            this.dtpCheckStorageDate.Value = inStorageDate;
            lblInStorageDate.Visible = true;
            dtpCheckStorageDate.Visible = true;
        }
        #endregion

        private void Init()
        {
            txtMaintenanceInfo.BackColor = BRIMETECColor.Info;
            cboProductionFactory.Height = 20;
            cboSupplyFactory.Height = 20;
            this.lblConsumptionID.Text = this.maintenanceFCD.GetNewChsMaintenanceID();
        }

        /// <summary>
        /// 显示养护数据
        /// </summary>
        /// <param name="storageItem"></param>
        private void ShowMaintenance(DataTable storageItem)
        {
            // Any exception while reading the row, such as a missing column, is swallowed and
            // leaves the remaining fields unchanged.
            try
            {
                // An empty table leaves every field at its designer default.
                if (storageItem.Rows.Count > 0)
                {
                    DataRow dr = storageItem.Rows[0];
                    if (dr["MaintenanceInfo"] != null)
                        this.txtMaintenanceInfo.Text = dr["MaintenanceInfo"].ToString();
                    if (dr["Memo"] != null)
                        this.txtMemo.Text = dr["Memo"].ToString();
                    if (dr["MaintenanceCount"] != null)
                        nebMaintenanceCount.Text = dr["MaintenanceCount"].ToString();
                }
            }
            catch
            { }
        }

        /// <summary>
        /// 显示数据
        /// </summary>
        /// <param name="tbl"></param>
        private void ShowData(DataTable tbl)
        {
            try
            {
                if (tbl.Rows.Count > 0)
                {
                    DataRow dr = tbl.Rows[0];
                    if (dr["ID"] != null)
                        this.txtID.Text = dr["ID"].ToString();
                    if (dr["Type"] != null)
                        cboMdcType.Text = dr["Type"].ToString();
                    if (dr["Name"] != null)
                        txtName.Text = dr["Name"].ToString();
                    if (dr["ProductionArea"] != null)
                        cboProductionFactory.Text = dr["ProductionArea"].ToString();
                    if (dr["Standards"] != null)
                        txtStandards.Text = dr["Standards"].ToString();
                    if (dr["SupplyFactory"] != null)
                        cboSupplyFactory.Text = dr["SupplyFactory"].ToString();
                    if (dr["Unit"] != null)
                        this.cboUnit.Text = dr["Unit"].ToString();
                    if (dr["UnitCode"] != null)
                        this.cboUnit.Tag = dr["UnitCode"].ToString();
                    if (dr["Count"] != null)
                        this.nebCount.Text = this.nebMaintenanceCount.Text = dr["Count"].ToString();
                    if (dr["OutPrice"] != null)
                        this.nebOutPrice.Text = dr["OutPrice"].ToString();
                    if (dr["InPrice"] != null)
                        this.nebInPrice.Text = dr["InPrice"].ToString();
                    if (dr["InStorageDate"] != null)
                        this.dtpCheckStorageDate.Value = Convert.ToDateTime(dr["InStorageDate"].ToString());
                    if (dr["PriceCode"] != null)
                        this.lblPriceCode.Text = dr["PriceCode"].ToString();
                }
            }
            catch
            { }
        }

        /// <summary>
        /// 获得当期Model数据
        /// </summary>
        /// <returns></returns>
        private MdcChsMaintenance ToMdcChsMaintenance()
        {
            // Reads the controls as they are; the picker value is used even when it is hidden.
            MdcChsMaintenance item = new MdcChsMaintenance();
            item.ChsMdcID = txtID.Text;
            item.ID = lblConsumptionID.Text;
            item.InStorageDate = dtpCheckStorageDate.Value;
            item.MaintenanceCount = Convert.ToInt32(nebMaintenanceCount.Value);
            // Only the date part of the current time is stored.
            item.MaintenanceDate = DateTime.Now.Date;
            item.MaintenanceInfo = txtMaintenanceInfo.Text;
            item.MaintenancePerson = UserLogin.UserName;
            item.Memo = this.txtMemo.Text;
            return item;
        }

        #region 事件

        /// <summary>
        /// 退出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnExit_Click(object sender, EventArgs e)
        {
            // Setting a non-None DialogResult closes a form shown with ShowDialog and tells the
            // caller nothing was saved.
            this.DialogResult = DialogResult.No;
        }


        /// <summary>
        /// 储存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCheckOutStorage_Click(object sender, EventArgs e)
        {
            try
            {
                this.error.Clear();
                // Whitespace-only info counts as empty and blocks the save; no other field is
                // checked.
                if (txtMaintenanceInfo.Text.Trim().Length == 0)
                {
                    this.error.SetError(txtMaintenanceInfo, "未录入养护情况！");
                    return;
                }

                if (this.IsModify)
                {
                    maintenanceFCD.Update(ToMdcChsMaintenance());
                }
                else
                {
                    maintenanceFCD.Insert(ToMdcChsMaintenance());
                }
                // OK is set only after the facade call returns; an exception skips it and keeps
                // the form open with the message.
                this.DialogResult = DialogResult.OK;
                this.Close();

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void nebCheckCount_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                txtMaintenanceInfo.Focus();
            }
        }

        private void txtMaintenanceInfo_Validated(object sender, EventArgs e)
        {
            // Clears every error on the provider before re-checking, so the mark follows the
            // current text whenever focus leaves the box.
            this.error.Clear();
            if (txtMaintenanceInfo.Text.Trim().Length == 0)
            {
                this.error.SetError(txtMaintenanceInfo, "未录入养护情况！");
            }
        }

        private void txtMaintenanceInfo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                txtMemo.Focus();
            }
        }

        private void txtMemo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Enter in the memo saves directly; the null arguments are fine because the
                // handler does not read them.
                btnCheckOutStorage_Click(null, null);
            }
        }

        #endregion
    }
}
