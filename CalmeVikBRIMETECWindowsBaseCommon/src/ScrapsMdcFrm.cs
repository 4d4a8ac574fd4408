using System;
using System.Windows.Forms;
using CalmeVik.BRIMETEC.Model;

namespace CalmeVik.BRIMETEC.Windows.BaseCommon
{
    /// <summary>
    /// 药品报损
    /// </summary>
    public partial class ScrapsMdcFrm : Form
    {
        private MdcRoomPermission permission;

        public ScrapsMdcFrm(MdcRoomPermission permission)
        {
            this.permission = permission;
            Text = "报损";
        }
    }
}
