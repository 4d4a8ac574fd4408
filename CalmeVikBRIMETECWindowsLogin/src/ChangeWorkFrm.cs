using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace CalmeVik.BRIMETEC.Windows.Login
{
    /// <summary>
    /// 交接班
    /// </summary>
    public partial class ChangeWorkFrm : Form
    {
        private Dictionary<string, decimal> userPay;

        public ChangeWorkFrm(Dictionary<string, decimal> userPay)
        {
            this.userPay = userPay;
            Text = "交接班";
        }
    }
}
