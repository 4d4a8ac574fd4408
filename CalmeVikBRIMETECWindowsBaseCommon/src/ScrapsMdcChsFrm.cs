using System;
using System.Data;
using System.Windows.Forms;
using CalmeVik.BRIMETEC.Facade;
using CalmeVik.BRIMETEC.Model;

namespace CalmeVik.BRIMETEC.Windows.BaseCommon
{
    /// <summary>
    /// 中药报损：按编号或拼音码列出有库存的批次，选中一批减去报损数量
    /// </summary>
    public partial class ScrapsMdcChsFrm : Form
    {
        private BaseCommonFCD baseCommonFCD = new BaseCommonFCD();
        /// <summary>
        /// 进价、售价是否可见
        /// </summary>
        private MdcRoomPermission permission;

        public ScrapsMdcChsFrm(MdcRoomPermission permission)
        {
            InitializeComponent();
            this.permission = permission;
        }

        /// <summary>
        /// 列出批次：填了编码时按编码，否则按拼音码
        /// </summary>
        private void FindBatch()
        {
            DataTable dt;
            if (txtCode.Text.Trim() != "")
            {
                dt = baseCommonFCD.GetScrapsMdcChsBatchByID(txtCode.Text.Trim());
            }
            else
            {
                dt = baseCommonFCD.GetScrapsMdcChsBatchByChsCode(txtChsCode.Text.Trim());
            }
            dgvBatch.DataSource = dt;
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
            if (nudCount.Value > count)
            {
                return "报损数量不能超过库存 " + count;
            }
            baseCommonFCD.OutChsBatchStorage(row["ID"].ToString(), Convert.ToDateTime(row["InStorageDate"]), count - (int)nudCount.Value);
            return "";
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
