/*
 * Lets a user look up stock batches by bar code or pinyin code, pick one grid row and scrap a
 * quantity from it. Both actions run through the click handlers, which show any exception in a
 * message box; a successful scrap re-runs the same search so the grid shows the reduced stock.
 * Data access sits in three virtual hooks so a subclass can target another inventory with the same
 * UI flow, and the permission object decides which price columns stay visible.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CalmeVik.BRIMETEC.Facade;
using CalmeVik.BRIMETEC.Model;

namespace CalmeVik.BRIMETEC.Windows.BaseCommon
{
    /// <summary>
    /// 药品报损：按条码或拼音码列出有库存的批次，选中一批减去报损数量
    /// </summary>
    public partial class ScrapsMdcFrm : Form
    {
        /// <summary>
        /// Protected so the overridden hooks in subclasses can call their own facade methods.
        /// </summary>
        protected BaseCommonFCD baseCommonFCD = new BaseCommonFCD();
        /// <summary>
        /// 进价、售价是否可见
        /// </summary>
        private MdcRoomPermission permission;

        public ScrapsMdcFrm(MdcRoomPermission permission)
        {
            InitializeComponent();
            this.permission = permission;
        }

        /// <summary>
        /// 列出批次：填了编码时按编码，否则按拼音码
        /// </summary>
        private void FindBatch()
        {
            // Any non-blank bar code wins and the pinyin box is then ignored. Rebinding rebuilds
            // the columns, so price visibility is reapplied on every search. The table must
            // contain InPrice and OutPrice, or the column lookup fails and the caller shows the
            // error.
            dgvBatch.DataSource = txtCode.Text.Trim() != "" ? GetBatchByCode(txtCode.Text.Trim()) : GetBatchByChsCode(txtChsCode.Text.Trim());
            dgvBatch.Columns["InPrice"].Visible = permission.ViewInPrice;
            dgvBatch.Columns["OutPrice"].Visible = permission.ViewOutPrice;
        }

        /// <summary>
        /// 报损选中的批次；返回错误信息，成功时返回空串
        /// </summary>
        private string Scraps()
        {
            if (dgvBatch.SelectedRows.Count == 0)
            {
                return "请选择要报损的批次";
            }
            DataRowView row = (DataRowView)dgvBatch.SelectedRows[0].DataBoundItem;
            int count = Convert.ToInt32(row["Count"]);
            // nudCount's minimum is 1, so at least one unit is always scrapped; an amount equal to
            // the stock is allowed.
            if (nudCount.Value > count)
            {
                return "报损数量不能超过库存 " + count;
            }
            // The hook receives the remaining quantity, not the amount scrapped: with Count 10 and
            // 3 entered it gets 7, and with 10 entered it gets 0.
            OutBatchStorage(row, count - (int)nudCount.Value);
            return "";
        }

        /// <summary>
        /// 按条码列出有库存的批次
        /// </summary>
        protected virtual DataTable GetBatchByCode(string code)
        {
            return baseCommonFCD.GetScrapsMdcBatchByBarCode(code);
        }

        /// <summary>
        /// 按拼音码列出有库存的批次
        /// </summary>
        protected virtual DataTable GetBatchByChsCode(string chsCode)
        {
            return baseCommonFCD.GetScrapsMdcBatchByChsCode(chsCode);
        }

        /// <summary>
        /// 批次的库存改为报损后的数量
        /// </summary>
        protected virtual void OutBatchStorage(DataRowView row, int count)
        {
            baseCommonFCD.OutBatchStorage(row["BarCode"].ToString(), Convert.ToDateTime(row["InStorageDate"]), count);
        }

        private void txtCode_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                txtChsCode.Text = "";
                btnFind_Click(sender, e);
            }
        }

        private void txtChsCode_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Clearing the bar code is required here, because a leftover bar code would take
                // precedence in FindBatch and the pinyin search would be ignored.
                txtCode.Text = "";
                btnFind_Click(sender, e);
            }
        }

        private void btnFind_Click(object sender, EventArgs e)
        {
            try
            {
                FindBatch();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnScraps_Click(object sender, EventArgs e)
        {
            try
            {
                string msg = Scraps();
                if (msg != "")
                {
                    MessageBox.Show(msg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Runs only after a successful scrap; when a validation message is shown, the grid
                // is left unchanged.
                FindBatch();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
