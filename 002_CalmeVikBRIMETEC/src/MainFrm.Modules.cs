using System;
using System.Windows.Forms;
using CalmeVik.BRIMETEC.Windows.SFDA;

namespace CalmeVik.BRIMETEC
{
    /// <summary>
    /// 主窗体的功能菜单
    /// </summary>
    public partial class MainFrm
    {
        private void InitModules()
        {
            AddModule(mnuModule, "mnuSFDA", "药监局数据接口(&D)", true, delegate { ShowModule(new SFDAFrm()); });
        }
    }
}
