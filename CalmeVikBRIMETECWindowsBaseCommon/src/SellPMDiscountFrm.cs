/*
 * Discount dialog like the drug one but without a drug kind. OK stores the spin-box percentage and
 * a scope of 0 (current row) or 2 (all); Cancel leaves the fields as constructed.
 */
using System;
using System.Windows.Forms;

namespace CalmeVik.BRIMETEC.Windows.BaseCommon
{
    /// <summary>
    /// 门诊费用折扣：折扣用于当前行或全部费用
    /// </summary>
    public partial class SellPMDiscountFrm : Form
    {
        /// <summary>0 选中行，2 全部</summary>
        public int DiscountType;
        /// <summary>折扣（百分数，100 为不打折）</summary>
        public int DiscountValue;

        /// <summary>
        /// 打开时显示当前折扣；0 表示没有折扣，显示 100
        /// </summary>
        public SellPMDiscountFrm(int discount)
        {
            InitializeComponent();
            DiscountValue = discount;
            // The spin box allows only 1–100, so this guard keeps the assignment in range; passing
            // 0 keeps the default of 100.
            if (discount > 0 && discount <= 100)
            {
                nudDiscount.Value = discount;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            DiscountValue = (int)nudDiscount.Value;
            DiscountType = rdbAll.Checked ? 2 : 0;
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
