using System;
using System.Windows.Forms;

namespace CalmeVik.BRIMETEC
{
    /// <summary>
    /// 主窗体的功能菜单
    /// </summary>
    public partial class MainFrm
    {
        private void InitModules()
        {
        }
    }
}
