using System;
using System.Windows.Forms;

namespace CalmeVik.BRIMETEC.Windows.Member
{
    /// <summary>
    /// 诊疗卡挂失、启用、注销
    /// </summary>
    public partial class MemberCardLog : Form
    {
        /// <summary>
        /// 窗体用途
        /// </summary>
        public enum FormType
        {
            /// <summary>挂失</summary>
            Lost,
            /// <summary>启用</summary>
            Effective,
            /// <summary>注销</summary>
            Logout
        }

        private FormType formType;
        private string identity = "";

        public MemberCardLog(FormType formType)
        {
            this.formType = formType;
        }

        public MemberCardLog(FormType formType, string identity)
            : this(formType)
        {
            this.identity = identity;
        }
    }
}
