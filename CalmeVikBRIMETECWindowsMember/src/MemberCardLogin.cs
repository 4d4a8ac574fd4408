using System;
using System.Windows.Forms;

namespace CalmeVik.BRIMETEC.Windows.Member
{
    /// <summary>
    /// 诊疗卡登记（办理新诊疗卡）
    /// </summary>
    public partial class MemberCardLogin : Form
    {
        public MemberCardLogin()
        {
            Text = "诊疗卡登记";
        }
    }
}
