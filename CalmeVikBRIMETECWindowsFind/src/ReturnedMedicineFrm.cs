/*
 * Looks up the sold lines of one consumption bill that can still be returned, and sends a selected
 * line back to stock. A search upper-cases the typed bill number and stores it in consumptionID.
 * Its leading letter then picks the Chinese-medicine or western-medicine query. The return reads
 * that stored number, so it always acts on the bill last searched, not on whatever the text box
 * holds now. It builds a record from the selected grid row plus the quantity and reason fields,
 * then reloads the list.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CalmeVik.BRIMETEC.Facade;
using CalmeVik.BRIMETEC.Model;

namespace CalmeVik.BRIMETEC.Windows.Find
{
    /// <summary>
    /// 退药：按消费单号列出尚可退的明细（X 开头为西药，Z 开头为中药），选中一行退回药房
    /// </summary>
    public partial class ReturnedMedicineFrm : Form
    {
        private FindSellFCD findSellFCD = new FindSellFCD();
        /// <summary>
        /// 列出的明细所属的消费单号
        /// </summary>
        private string consumptionID = "";

        public ReturnedMedicineFrm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Before any search consumptionID is empty, so this is false and the western-medicine path
        /// is taken.
        /// </summary>
        private bool IsChs
        {
            get { return consumptionID.StartsWith("Z"); }
        }

        /// <summary>
        /// 列出消费单尚可退的明细
        /// </summary>
        private void ShowRetail()
        {
            // Example: " z1001 " becomes "Z1001", so IsChs turns true and the Chinese-medicine
            // query runs.
            consumptionID = txtConsumptionID.Text.Trim().ToUpper();
            dgvRetail.DataSource = IsChs ? findSellFCD.GetReturnChsMedicine(consumptionID) : findSellFCD.GetReturnMedicine(consumptionID);
        }

        /// <summary>
        /// 退选中的明细；返回错误信息，成功时返回空串
        /// </summary>
        private string ReturnMedicine()
        {
            if (dgvRetail.SelectedRows.Count == 0)
            {
                return "请选择要退的药品";
            }
            DataRowView row = (DataRowView)dgvRetail.SelectedRows[0].DataBoundItem;
            int soldCount = Convert.ToInt32(row["Count"]);
            int count = (int)nudCount.Value;
            // Example: with 5 sold, entering 6 gives the warning quoting 5; entering 5 passes.
            if (count > soldCount)
            {
                return "退药数量不能超过出售数量 " + soldCount;
            }
            ReturnedMedicine returned = new ReturnedMedicine();
            returned.ConsumptionID = consumptionID;
            // Chinese-medicine rows carry their item ID in ChsMdcID, and it goes into the same
            // BarCode field.
            returned.BarCode = IsChs ? row["ChsMdcID"].ToString() : row["BarCode"].ToString();
            returned.InPrice = Convert.ToSingle(row["InPrice"]);
            returned.OutPrice = Convert.ToSingle(row["OutPrice"]);
            returned.Count = count;
            returned.Discount = Convert.ToInt16(row["Discount"]);
            returned.PayWay = "";
            returned.RetailDate = Convert.ToDateTime(row["RetailDate"]);
            returned.RetailWorker = row["Worker"].ToString();
            returned.ReturnDate = DateTime.Now;
            returned.ReturnWorker = UserLogin.UserName;
            returned.UnitCode = row["UnitCode"].ToString();
            returned.Reason = txtReason.Text.Trim();
            if (IsChs)
            {
                findSellFCD.ReturnChsMedicine(returned, soldCount);
            }
            else
            {
                // Only the western path also passes the row's storage-in date.
                findSellFCD.ReturnMedicine(returned, Convert.ToDateTime(row["InStorageDate"]), soldCount);
            }
            // An empty string tells btnReturn_Click that the return went through.
            return "";
        }

        private void txtConsumptionID_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Enter goes through the find handler, so errors get the same message box.
                btnFind_Click(sender, e);
            }
        }

        private void btnFind_Click(object sender, EventArgs e)
        {
            try
            {
                ShowRetail();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnReturn_Click(object sender, EventArgs e)
        {
            try
            {
                string msg = ReturnMedicine();
                if (msg != "")
                {
                    // On a warning the list and the typed reason are left as they were.
                    MessageBox.Show(msg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Reloads the bill's returnable lines after the return; the reason is cleared only
                // on success.
                ShowRetail();
                txtReason.Text = "";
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
