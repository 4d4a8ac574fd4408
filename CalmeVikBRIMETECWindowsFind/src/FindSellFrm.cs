using System;
using System.Windows.Forms;
using CalmeVik.BRIMETEC.Model;

namespace CalmeVik.BRIMETEC.Windows.Find
{
    /// <summary>
    /// 销售查询
    /// </summary>
    public partial class FindSellFrm : Form
    {
        private bool isMdc;
        private MdcRoomPermission permission;

        public FindSellFrm(bool isMdc, MdcRoomPermission permission)
        {
            this.isMdc = isMdc;
            this.permission = permission;
            Text = "销售查询";
        }
    }
}
