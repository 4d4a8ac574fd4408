using System;

namespace CalmeVik.BRIMETEC.Windows.Member
{
    /// <summary>
    /// 诊疗卡事件参数
    /// </summary>
    public class MemberEventArgs : EventArgs
    {
        public string IdentityCard;

        public MemberEventArgs(string identityCard)
        {
            IdentityCard = identityCard;
        }
    }
}
