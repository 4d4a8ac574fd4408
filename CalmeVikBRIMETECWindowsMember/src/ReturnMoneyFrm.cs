using System;
using System.Windows.Forms;

namespace CalmeVik.BRIMETEC.Windows.Member
{
    /// <summary>
    /// 诊疗卡积分返利
    /// </summary>
    public partial class ReturnMoneyFrm : Form
    {
        private string identity = "";

        public ReturnMoneyFrm()
        {
            Text = "积分返利";
        }

        public ReturnMoneyFrm(string identity)
            : this()
        {
            this.identity = identity;
        }
    }
}
