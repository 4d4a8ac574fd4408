/*
 * Shift handover dialog: it shows the takings per payment method passed in by the caller, with
 * their total, and on confirm prints a handover ticket built from the same data. The grid, the
 * total label and the ticket all read the one userPay dictionary, and the ticket reuses the time
 * captured when the form was created.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CalmeVik.BRIMETEC.Facade;
using CalmeVik.BRIMETEC.Windows.POS;
using CalmeVik.BRIMETEC.Windows.POS.Print;
using CalmeVik.BRIMETEC.Windows.POS.PrintBase;

namespace CalmeVik.BRIMETEC.Windows.Login
{
    /// <summary>
    /// 交接班：列出本班各支付方式的收款与合计，交班时打印交接单
    /// </summary>
    public partial class ChangeWorkFrm : Form
    {
        /// <summary>
        /// 各支付方式的收款（支付方式名称 → 金额）
        /// </summary>
        private Dictionary<string, decimal> userPay;
        /// <summary>
        /// Captured once at construction, so the label and the printed ticket show the same moment
        /// even if the dialog stays open for a while.
        /// </summary>
        private DateTime workTime = DateTime.Now;

        public ChangeWorkFrm(Dictionary<string, decimal> userPay)
        {
            InitializeComponent();
            this.userPay = userPay;
            lblWorkOver.Text = "交班人：" + UserLogin.UserName;
            lblTime.Text = "时间：" + workTime.ToString("yyyy-MM-dd HH:mm:ss");
            dgvPay.Columns.Add("PayWay", "支付方式");
            dgvPay.Columns.Add("Pay", "金额");
            foreach (KeyValuePair<string, decimal> pay in userPay)
            {
                // Amounts are formatted to two decimals only for display; the ticket receives the
                // raw decimal values.
                dgvPay.Rows.Add(pay.Key, pay.Value.ToString("0.00"));
            }
            lblSum.Text = "合计：" + GetSum().ToString("0.00");
        }

        /// <summary>
        /// 各支付方式收款的合计
        /// </summary>
        private decimal GetSum()
        {
            decimal sum = 0;
            // An empty dictionary yields 0; for example amounts 100.5 and 20 sum to 120.5, shown
            // as 120.50.
            foreach (decimal pay in userPay.Values)
            {
                sum += pay;
            }
            return sum;
        }

        /// <summary>
        /// 交接单
        /// </summary>
        private WorkTicket ToWorkTicket()
        {
            WorkTicket ticket = new WorkTicket();
            ticket.Time = workTime.ToString("yyyy-MM-dd HH:mm:ss");
            ticket.WorkOver = UserLogin.UserName;
            foreach (KeyValuePair<string, decimal> pay in userPay)
            {
                ticket.EndPay.Add(pay.Key, pay.Value);
            }
            ticket.Sum = GetSum();
            return ticket;
        }

        /// <summary>
        /// 用 POS 打印机打印交接单
        /// </summary>
        private void PrintWorkTicket(WorkTicket ticket)
        {
            PrintTicketBase printer = new PosPrint(POSConfig.PosPrinter);
            printer.Print(ticket);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                PrintWorkTicket(ToWorkTicket());
            }
            catch (Exception ex)
            {
                // 打印失败不影响交班
                MessageBox.Show(ex.Message, "打印交接单", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Reached whether printing succeeded or failed, so the caller gets OK either way and
            // cannot tell from the result whether the ticket printed.
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
