/*
 * Tops up a treatment card. The operator looks the card up by ID number, and ShowMember caches the
 * first matching row in member and shows it. OK runs FillCash, which checks the cached row and the
 * amount, adds the amount to the balance through MemberFCD, then inserts a top-up record. An empty
 * string from FillCash means success and closes the dialog with OK; any other string is shown and
 * the dialog stays open.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CalmeVik.BRIMETEC.Facade;
using CalmeVik.BRIMETEC.Model;

namespace CalmeVik.BRIMETEC.Windows.Member
{
    /// <summary>
    /// 诊疗卡充值：余额加上充值金额，并记下充值记录（操作人 "C"+用户ID）
    /// </summary>
    public partial class MemberCardFill : Form
    {
        private MemberFCD memberFCD = new MemberFCD();
        /// <summary>
        /// 当前显示的诊疗卡，没有查到时为 null
        /// </summary>
        private DataRow member;

        public MemberCardFill()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 打开时显示该身份证号的诊疗卡
        /// </summary>
        public MemberCardFill(string identity)
            : this()
        {
            txtIdentity.Text = identity;
            ShowMember();
        }

        /// <summary>
        /// 按身份证号查询并显示诊疗卡
        /// </summary>
        private void ShowMember()
        {
            DataTable dt = memberFCD.GetMemberCardByIdentity(txtIdentity.Text.Trim());
            // Only the first matching row is used; with no match the fields are cleared and member
            // becomes null, which FillCash rejects.
            member = dt.Rows.Count > 0 ? dt.Rows[0] : null;
            txtID.Text = member == null ? "" : member["ID"].ToString();
            txtName.Text = member == null ? "" : member["Name"].ToString();
            txtCardState.Text = member == null ? "" : member["CardState"].ToString();
            // The balance is shown with two decimals, e.g. 12.5 becomes 12.50.
            txtCash.Text = member == null ? "" : Convert.ToDecimal(member["Cash"]).ToString("0.00");
        }

        /// <summary>
        /// 充值；返回错误信息，成功时返回空串
        /// </summary>
        private string FillCash()
        {
            if (member == null)
            {
                return "请先查询诊疗卡";
            }
            // Only a card whose state is 正常 can be topped up; e.g. a card in state 挂失 gives
            // 该诊疗卡已挂失，不能充值.
            if (member["CardState"].ToString() != "正常")
            {
                return "该诊疗卡已" + member["CardState"].ToString() + "，不能充值";
            }
            // nudFill cannot go below 0, so this check rejects only a zero amount.
            if (nudFill.Value <= 0)
            {
                return "请输入充值金额";
            }
            float cash = (float)nudFill.Value;
            string identityCard = member["IdentityCard"].ToString();
            // The identity number comes from the cached row, not from txtIdentity, so editing the
            // text box after a query does not change which card is charged.
            memberFCD.FillMemberCard(identityCard, cash);
            MemberFillCash fillCash = new MemberFillCash();
            fillCash.CardID = member["ID"].ToString();
            fillCash.IdentityCard = identityCard;
            fillCash.Cash = cash;
            // Surplus uses the balance read at query time, not a fresh read after FillMemberCard;
            // e.g. 50.00 plus 20.00 gives 70.
            fillCash.Surplus = Convert.ToSingle(member["Cash"]) + cash;
            fillCash.Date = DateTime.Now;
            fillCash.Worker = "C" + UserLogin.UserID;
            memberFCD.InsertMemberFillCash(fillCash);
            return "";
        }

        private void txtIdentity_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                btnFind_Click(sender, e);
            }
        }

        private void btnFind_Click(object sender, EventArgs e)
        {
            try
            {
                ShowMember();
                if (member == null)
                {
                    MessageBox.Show("没有该身份证号的诊疗卡", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                string msg = FillCash();
                if (msg != "")
                {
                    MessageBox.Show(msg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
