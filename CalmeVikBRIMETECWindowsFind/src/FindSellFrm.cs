/*
 * Query window for retail sales of Western or Chinese medicine, chosen by isMdc. A search builds a
 * where clause from the date range and optional partial matches, passes it to FindSellFCD and
 * binds the rows to the grid. It then hides the price columns that the MdcRoomPermission does not
 * allow and totals the sale amount. Any exception during the search is shown in a message box.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CalmeVik.BRIMETEC.Facade;
using CalmeVik.BRIMETEC.Model;

namespace CalmeVik.BRIMETEC.Windows.Find
{
    /// <summary>
    /// 销售查询：按日期、消费单号、药品名称查询西药或中药的销售明细
    /// </summary>
    public partial class FindSellFrm : Form
    {
        private FindSellFCD findSellFCD = new FindSellFCD();
        /// <summary>
        /// true 查询西药，false 查询中药
        /// </summary>
        private bool isMdc;
        /// <summary>
        /// 进价、售价是否可见
        /// </summary>
        private MdcRoomPermission permission;

        public FindSellFrm(bool isMdc, MdcRoomPermission permission)
        {
            InitializeComponent();
            this.isMdc = isMdc;
            this.permission = permission;
            this.Text = isMdc ? "西药销售查询" : "中药销售查询";
            // Both pickers start at today, so an immediate search covers only today's sales.
            dtpStart.Value = DateTime.Today;
            dtpEnd.Value = DateTime.Today;
        }

        /// <summary>
        /// 查询条件：零售日期在开始日期到结束日期（含）之间，单号、名称按输入的部分匹配
        /// </summary>
        private string GetWhere()
        {
            // The upper bound is exclusive and one day past the chosen end date, so the whole end
            // day is included; with start = end = one day the range is [that day, next day).
            string where = string.Format("where RetailDate>=cdate('{0}') and RetailDate<cdate('{1}')",
                dtpStart.Value.Date, dtpEnd.Value.Date.AddDays(1));
            // A filter is added only for non-blank input. Single quotes are doubled so that input
            // like a'b stays inside the quoted literal as a''b.
            if (txtConsumptionID.Text.Trim() != "")
            {
                where += " and ConsumptionID like '%" + txtConsumptionID.Text.Trim().Replace("'", "''") + "%'";
            }
            if (txtName.Text.Trim() != "")
            {
                where += " and Name like '%" + txtName.Text.Trim().Replace("'", "''") + "%'";
            }
            return where + " order by ConsumptionID";
        }

        /// <summary>
        /// 查询并显示销售明细与合计（售价×数量×折扣%）
        /// </summary>
        private void FindSell()
        {
            DataTable dt = isMdc ? findSellFCD.FindSell(GetWhere()) : findSellFCD.FindRetailChs(GetWhere());
            dgvSell.DataSource = dt;
            // Columns are looked up by name, so a result without InPrice or OutPrice throws, and
            // the click handler reports it.
            dgvSell.Columns["InPrice"].Visible = permission.ViewInPrice;
            dgvSell.Columns["OutPrice"].Visible = permission.ViewOutPrice;
            decimal sum = 0;
            foreach (DataRow dr in dt.Rows)
            {
                // Each line amount is price × count × discount percent: 12.50 × 2 × 80 / 100 =
                // 20.00.
                sum += Convert.ToDecimal(dr["OutPrice"]) * Convert.ToDecimal(dr["Count"]) * Convert.ToDecimal(dr["Discount"]) / 100;
            }
            // Without ViewOutPrice the total is left blank, matching the hidden OutPrice column.
            lblSum.Text = "合计：" + (permission.ViewOutPrice ? sum.ToString("0.00") : "");
        }

        private void btnFind_Click(object sender, EventArgs e)
        {
            try
            {
                FindSell();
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
