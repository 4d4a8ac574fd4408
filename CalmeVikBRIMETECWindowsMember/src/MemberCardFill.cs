using System;
using System.Windows.Forms;

namespace CalmeVik.BRIMETEC.Windows.Member
{
    /// <summary>
    /// 诊疗卡充值
    /// </summary>
    public partial class MemberCardFill : Form
    {
        private string identity = "";

        public MemberCardFill()
        {
            Text = "诊疗卡充值";
        }

        public MemberCardFill(string identity)
            : this()
        {
            this.identity = identity;
        }
    }
}
