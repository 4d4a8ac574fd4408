using System;
using System.Windows.Forms;

namespace CalmeVik.BRIMETEC.Windows.Login
{
    /// <summary>
    /// 修改密码
    /// </summary>
    public partial class EditPasswordFrm : Form
    {
        private int userID;

        public EditPasswordFrm(int userID)
        {
            this.userID = userID;
            Text = "修改密码";
        }
    }
}
