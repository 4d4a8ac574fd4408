using System;
using System.Windows.Forms;

namespace CalmeVik.BRIMETEC.Windows.BaseCommon
{
    /// <summary>
    /// 药品销售折扣
    /// </summary>
    public partial class SellDiscountFrm : Form
    {
        /// <summary>0 选中行，1 全部西药，2 全部中药</summary>
        public int DiscountType;
        /// <summary>折扣（百分数）</summary>
        public int DiscountValue;
        /// <summary>是否西药</summary>
        public bool IsMdc;

        public SellDiscountFrm(bool isMdc, int discount)
        {
            IsMdc = isMdc;
            DiscountValue = discount;
            Text = "折扣";
        }
    }
}
