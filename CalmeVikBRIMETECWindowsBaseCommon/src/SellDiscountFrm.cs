/*
 * Modal dialog that asks for a sale discount percentage and what it applies to. The caller passes
 * the current discount and drug kind, shows the form, and on DialogResult.OK reads DiscountValue,
 * DiscountType and IsMdc. On Cancel, those fields keep what the constructor stored.
 */
using System;
using System.Windows.Forms;

namespace CalmeVik.BRIMETEC.Windows.BaseCommon
{
    /// <summary>
    /// 药品销售折扣：折扣用于当前行、全部西药或全部中药
    /// </summary>
    public partial class SellDiscountFrm : Form
    {
        /// <summary>0 选中行，1 全部西药，2 全部中药</summary>
        public int DiscountType;
        /// <summary>折扣（百分数，100 为不打折）</summary>
        public int DiscountValue;
        /// <summary>折扣用于西药（选全部中药时为 false）</summary>
        public bool IsMdc;

        /// <summary>
        /// 打开时显示当前折扣；0 表示没有折扣，显示 100
        /// </summary>
        public SellDiscountFrm(bool isMdc, int discount)
        {
            InitializeComponent();
            IsMdc = isMdc;
            DiscountValue = discount;
            // Only 1–100 is copied into the spin box, so a 0 (no discount) leaves the control's
            // default showing. DiscountValue still holds the raw argument until OK overwrites it.
            if (discount > 0 && discount <= 100)
            {
                nudDiscount.Value = discount;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            DiscountValue = (int)nudDiscount.Value;
            if (rdbAllMdc.Checked)
            {
                DiscountType = 1;
                IsMdc = true;
            }
            else if (rdbAllChs.Checked)
            {
                DiscountType = 2;
                IsMdc = false;
            }
            else
            {
                // The current-row choice leaves IsMdc as the constructor set it.
                DiscountType = 0;
            }
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
