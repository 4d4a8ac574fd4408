using System;

namespace CalmeVik.BRIMETEC.Windows.Member
{
    /// <summary>
    /// 诊疗卡事件参数（销售界面的 UserChange 事件）
    /// </summary>
    public class MemberEventArgs : EventArgs
    {
    }
}
