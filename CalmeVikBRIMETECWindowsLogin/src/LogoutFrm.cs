using System;
using System.Windows.Forms;

namespace CalmeVik.BRIMETEC.Windows.Login
{
    /// <summary>
    /// 接班登录
    /// </summary>
    public partial class LogoutFrm : Form
    {
        public LogoutFrm()
        {
            Text = "登录";
        }
    }
}
