using System.Windows.Forms;
using System.Drawing.Printing;
using System.Collections.Generic;

namespace CalmeVik.BRIMETEC.Windows.POS.PrintBase
{
    /// <summary>
    /// 打印机通用类(需要继承实现)
    /// </summary>
    public abstract class PrintTicketBase
    {
        /// <summary>
        /// Every member has an empty default, so a printer without a cash drawer can leave this
        /// unimplemented and the call does nothing.
        /// </summary>
        public virtual void OpenCashBox(int boxType, string boxPort)
        { }

        public virtual void TestPrint(string txtPrint)
        { }

        /// <summary>
        /// An empty string is returned when a printer does not override this.
        /// </summary>
        public virtual string GetPrintTXT()
        { return "";}

        public virtual void Print(Ticket ticket)
        { }

        public virtual void Print(WorkTicket ticket)
        { }

        /// <summary>
        /// Shaped like a PrintPage handler with the slip added, so it cannot subscribe to PrintPage
        /// directly and must be wrapped in a handler that passes the slip along.
        /// </summary>
        public virtual void PrintOverHand(object sender, PrintPageEventArgs e, WorkTicket ticket)
        { }

        /// <summary>
        /// The base returns a fresh PrintDocument with no PrintPage handler attached, so printing
        /// it yields no receipt content unless a subclass overrides this.
        /// </summary>
        public virtual PrintDocument TestPrint(Ticket ticket)
        { return new PrintDocument(); }
    }

    /// <summary>
    /// Ticket defaults to Shared, which selects both the medicine data and the herbal data.
    /// </summary>
    public enum MdcType
    {
        Medicine,
        ChsMedicine,
        Shared
    }

    public class Ticket
    {
        /// <summary>
        /// 药品处方数据
        /// </summary>
        public TicketData MdcData;

        /// <summary>
        /// 中药处方数据
        /// </summary>
        public TicketData MdcChsData;

        /// <summary>
        /// 处方类型(药品,中药,共用)
        /// </summary>
        public MdcType MDCType = MdcType.Shared;

        /// <summary>
        /// 是否详细打印中药处方
        /// </summary>
        public bool IsChsDetail = true;

        /// <summary>
        /// 小票头(医院名称)
        /// </summary>
        public string Head = "";

        /// <summary>
        /// 小票标题
        /// </summary>
        public string Title = "消费单";

        /// <summary>
        /// 纸张大小（58mm、76mm）
        /// </summary>
        public string PaperSize = "58mm";

        /// <summary>
        /// 小票操作员及时间
        /// </summary>
        public string LoginID = "0";

        /// <summary>
        /// 总额
        /// </summary>
        public string Pay = "0.00";

        /// <summary>
        /// 实发
        /// </summary>
        public string RealPay = "0.00";

        /// <summary>
        /// 总优惠
        /// </summary>
        public string Givesmall = "0.00";

        /// <summary>
        /// 支付方式(现金,银行)
        /// </summary>
        public string PayWay = "现金";

        /// <summary>
        /// 累积积分
        /// </summary>
        public string SumFraction = "0.00";

        /// <summary>
        /// 医院地址
        /// </summary>
        public string Address = "";

        /// <summary>
        /// 联系方式
        /// </summary>
        public string Telephone = "";

        /// <summary>
        /// 脚注1 上面一行
        /// </summary>
        public string Root1 = "谢谢惠顾！祝您健康！";

        /// <summary>
        /// 脚注2 中间一行
        /// </summary>
        public string Root2 = "谢谢惠顾！祝您健康！";

        /// <summary>
        /// 脚注3 中下一行
        /// </summary>
        public string Root3 = "谢谢惠顾！祝您健康！";

        /// <summary>
        /// 跳单张数 10 - 5 ~ 5
        /// </summary>
        public int PosEndBlank = 3;

        /// <summary>
        /// 剩余积分
        /// </summary>
        public string Fraction = "0.00";

        /// <summary>
        /// 会员姓名
        /// </summary>
        public string MemberName = "";
    }

    /// <summary>
    /// Amounts are kept as preformatted strings and printed as given; nothing here parses or checks
    /// them.
    /// </summary>
    public class TicketData
    {
        //处方糖尿病 0  胰岛素 1  慢病 2 请购 3 统领 4 武警（药品与中药会显示标题栏：上：数量 金额 下： 数量金额  剔除汇总金额）
        public int Style = 0;
        /// <summary>
        /// The receipt lines are read from this grid, so it must be filled before printing.
        /// </summary>
        public DataGridView Data;

        /// <summary>
        /// 门诊号
        /// </summary>
        public string ConsumptionID = "";

        /// <summary>
        /// 处方 - 本次积分
        /// </summary>
        public string Fraction = "0.00";

        /// <summary>
        /// 处方共计
        /// </summary>
        public string Sum = "0.00";
    }

    /// <summary>
    /// EndPay starts empty and Dictionary.Add throws on a repeated key. Sum is set separately and
    /// is not computed from EndPay here.
    /// </summary>
    public class WorkTicket
    {
        /// <summary>
        /// 小票标题
        /// </summary>
        public string Title = "交接单";

        /// <summary>
        /// 交接班时间
        /// </summary>
        public string Time = "";

        /// <summary>
        /// 小票 ：上一班操作员
        /// </summary>
        public string WorkOver = "";

        /// <summary>
        /// 个类型返款金额合计
        /// </summary>
        public Dictionary<string, decimal> EndPay = new Dictionary<string, decimal>();

        /// <summary>
        /// 下一班操作员
        /// </summary>
        public string WorkHand = "";

        /// <summary>
        /// 总计
        /// </summary>
        public decimal Sum;
    }
}
