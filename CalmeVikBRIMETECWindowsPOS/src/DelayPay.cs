using System.Windows.Forms;

namespace CalmeVik.BRIMETEC.Windows.POS
{
    /// <summary>
    /// 挂单：一笔暂存的销售，三个表格是销售界面表格的副本。
    /// </summary>
    public class DelayPay
    {
        /// <summary>
        /// 患者姓名（会员时为会员姓名）
        /// </summary>
        public string Name = "";
        /// <summary>
        /// 医生（销售员）
        /// </summary>
        public string Doctor = "";
        /// <summary>
        /// 会员身份证号
        /// </summary>
        public string Identfy = "";
        /// <summary>
        /// 挂单时间
        /// </summary>
        public string Time = "";
        /// <summary>
        /// 付款方式
        /// </summary>
        public string PayWay = "";
        public bool IsMember;
        /// <summary>
        /// 西药
        /// </summary>
        public DataGridView DataMdc = new DataGridView { AllowUserToAddRows = false };
        /// <summary>
        /// 中药
        /// </summary>
        public DataGridView DataMdcChs = new DataGridView { AllowUserToAddRows = false };
        /// <summary>
        /// 门诊费用
        /// </summary>
        public DataGridView DataFeesInfo = new DataGridView { AllowUserToAddRows = false };
    }
}
