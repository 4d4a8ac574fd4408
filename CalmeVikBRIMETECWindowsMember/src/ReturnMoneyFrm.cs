/*
 * Looks up a treatment card by identity number, shows its number, name, state, balance and points,
 * and lets the user take points and balance back off it. ShowMember fills the member field and
 * ReturnMoney reads it, so a lookup must happen before the OK button can succeed. Editing the
 * identity box without looking up again leaves the earlier card in member. btnOK_Click sets
 * DialogResult.OK only when ReturnMoney returns an empty message.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CalmeVik.BRIMETEC.Facade;
using CalmeVik.BRIMETEC.Model;

namespace CalmeVik.BRIMETEC.Windows.Member
{
    /// <summary>
    /// 诊疗卡积分返利：减去返还的积分和退还的余额；退还余额记为负的充值（操作人 "C"+用户ID）
    /// </summary>
    public partial class ReturnMoneyFrm : Form
    {
        private MemberFCD memberFCD = new MemberFCD();
        /// <summary>
        /// 当前显示的诊疗卡，没有查到时为 null
        /// </summary>
        private DataRow member;

        public ReturnMoneyFrm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 打开时显示该身份证号的诊疗卡
        /// </summary>
        public ReturnMoneyFrm(string identity)
            : this()
        {
            txtIdentity.Text = identity;
            // Runs outside any try block, so a lookup exception reaches the caller, and no message
            // is shown when no card is found.
            ShowMember();
        }

        /// <summary>
        /// 按身份证号查询并显示诊疗卡
        /// </summary>
        private void ShowMember()
        {
            DataTable dt = memberFCD.GetMemberCardByIdentity(txtIdentity.Text.Trim());
            // Only the first matching row is used; with none, every field is cleared.
            member = dt.Rows.Count > 0 ? dt.Rows[0] : null;
            txtID.Text = member == null ? "" : member["ID"].ToString();
            txtName.Text = member == null ? "" : member["Name"].ToString();
            txtCardState.Text = member == null ? "" : member["CardState"].ToString();
            // Amounts are shown with two decimals, e.g. 12.5 as 12.50.
            txtCash.Text = member == null ? "" : Convert.ToDecimal(member["Cash"]).ToString("0.00");
            txtFraction.Text = member == null ? "" : Convert.ToDecimal(member["Fraction"]).ToString("0.00");
        }

        /// <summary>
        /// 返利；返回错误信息，成功时返回空串
        /// </summary>
        private string ReturnMoney()
        {
            if (member == null)
            {
                return "请先查询诊疗卡";
            }
            // Only a card whose state text is 正常 can get a return; the message quotes the current
            // state.
            if (member["CardState"].ToString() != "正常")
            {
                return "该诊疗卡已" + member["CardState"].ToString() + "，不能返利";
            }
            decimal cash = Convert.ToDecimal(member["Cash"]);
            decimal fraction = Convert.ToDecimal(member["Fraction"]);
            decimal returnCash = nudReturnCash.Value;
            decimal returnFraction = nudReturnFraction.Value;
            // The spinners cannot go below zero, so this rejects only the case where both are
            // zero.
            if (returnCash <= 0 && returnFraction <= 0)
            {
                return "请输入返还积分或退还金额";
            }
            if (returnFraction > fraction)
            {
                return "返还积分超过卡内积分";
            }
            if (returnCash > cash)
            {
                return "退还金额超过卡内余额";
            }
            string id = member["ID"].ToString();
            string identityCard = member["IdentityCard"].ToString();
            // Both totals are written in one call even when one of the amounts is zero; e.g. cash
            // 50.00 and points 100 with a return of 20 cash and 30 points store 30 and 70.
            memberFCD.UpdateMemberCard(id, identityCard, (float)(cash - returnCash), (float)(fraction - returnFraction));
            // A points-only return writes no cash record; otherwise the record carries the negated
            // amount and the new balance, -20 and 30 in the example above.
            if (returnCash > 0)
            {
                MemberFillCash fillCash = new MemberFillCash();
                fillCash.CardID = id;
                fillCash.IdentityCard = identityCard;
                fillCash.Cash = -(float)returnCash;
                fillCash.Surplus = (float)(cash - returnCash);
                fillCash.Date = DateTime.Now;
                // Unlike card registration, which records UserName, this record uses the user ID.
                fillCash.Worker = "C" + UserLogin.UserID;
                memberFCD.InsertMemberFillCash(fillCash);
            }
            return "";
        }

        private void txtIdentity_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Enter in the identity box runs the same lookup as the query button.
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
                string msg = ReturnMoney();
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
