using System;
using System.Windows.Forms;

namespace CalmeVik.BRIMETEC.Windows.Find
{
    /// <summary>
    /// 退药
    /// </summary>
    public partial class ReturnedMedicineFrm : Form
    {
        public ReturnedMedicineFrm()
        {
            Text = "退药";
        }
    }
}
