using System;
using System.Windows.Forms;

namespace CalmeVik.BRIMETEC.Windows.BaseCommon
{
    /// <summary>
    /// 门诊费用折扣
    /// </summary>
    public partial class SellPMDiscountFrm : Form
    {
        /// <summary>0 选中行，2 全部</summary>
        public int DiscountType;
        /// <summary>折扣（百分数）</summary>
        public int DiscountValue;

        public SellPMDiscountFrm(int discount)
        {
            DiscountValue = discount;
            Text = "折扣";
        }
    }
}
