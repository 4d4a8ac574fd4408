/*
 * Changes a treatment card's state in one of three modes chosen at construction. The constructor
 * sets the title and button text for the mode, ShowMember looks the card up by ID number and
 * caches the first row in member, and OK runs ChangeState. ChangeState checks the cached row's
 * state against the mode. If the change is allowed, it passes the new state to
 * MemberFCD.UpdateMemberCardState with the current time and the operator's name. An empty result
 * closes the dialog with OK; any other text is shown and keeps it open.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CalmeVik.BRIMETEC.Facade;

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
            /// <summary>挂失：正常的卡改为挂失</summary>
            Lost,
            /// <summary>启用：挂失的卡恢复正常</summary>
            Effective,
            /// <summary>注销：未注销的卡改为注销</summary>
            Logout
        }

        private MemberFCD memberFCD = new MemberFCD();
        /// <summary>
        /// This is fixed for the life of the form; ChangeState branches on it.
        /// </summary>
        private FormType formType;
        /// <summary>
        /// 当前显示的诊疗卡，没有查到时为 null
        /// </summary>
        private DataRow member;

        public MemberCardLog(FormType formType)
        {
            InitializeComponent();
            this.formType = formType;
            // Without a matching case, the designer's title 诊疗卡 and button text 确定 remain.
            switch (formType)
            {
                case FormType.Lost:
                    this.Text = "诊疗卡挂失";
                    btnOK.Text = "挂失";
                    break;
                case FormType.Effective:
                    this.Text = "诊疗卡启用";
                    btnOK.Text = "启用";
                    break;
                case FormType.Logout:
                    this.Text = "诊疗卡注销";
                    btnOK.Text = "注销";
                    break;
            }
        }

        /// <summary>
        /// 打开时显示该身份证号的诊疗卡
        /// </summary>
        public MemberCardLog(FormType formType, string identity)
            : this(formType)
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
            // becomes null, which ChangeState rejects.
            member = dt.Rows.Count > 0 ? dt.Rows[0] : null;
            txtID.Text = member == null ? "" : member["ID"].ToString();
            txtName.Text = member == null ? "" : member["Name"].ToString();
            txtCardState.Text = member == null ? "" : member["CardState"].ToString();
            txtCash.Text = member == null ? "" : Convert.ToDecimal(member["Cash"]).ToString("0.00");
        }

        /// <summary>
        /// 修改卡状态；返回错误信息，成功时返回空串
        /// </summary>
        private string ChangeState()
        {
            if (member == null)
            {
                return "请先查询诊疗卡";
            }
            string state = member["CardState"].ToString();
            bool isEffective;
            char cardState;
            // Each mode allows one transition. Lost needs 正常 and writes code '1' with isEffective
            // false. Effective needs 挂失 and writes '0' with true. Logout accepts any state but 注销
            // and writes '2' with false, so a lost card can also be logged out.
            switch (formType)
            {
                case FormType.Lost:
                    if (state != "正常")
                    {
                        return "该诊疗卡已" + state + "，不能挂失";
                    }
                    isEffective = false;
                    cardState = '1';
                    break;
                case FormType.Effective:
                    if (state != "挂失")
                    {
                        return "只有挂失的诊疗卡才能启用";
                    }
                    isEffective = true;
                    cardState = '0';
                    break;
                // default covers Logout and any other FormType value.
                default:
                    if (state == "注销")
                    {
                        return "该诊疗卡已注销";
                    }
                    isEffective = false;
                    cardState = '2';
                    break;
            }
            // The identity number comes from the cached row, not from txtIdentity, and the
            // operator is recorded by UserLogin.UserName.
            memberFCD.UpdateMemberCardState(member["IdentityCard"].ToString(), isEffective, cardState, DateTime.Now, UserLogin.UserName);
            return "";
        }

        private void txtIdentity_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Enter reuses the search handler so its exception handling and not-found message
                // apply.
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
                string msg = ChangeState();
                // Rule violations come back as text and leave the dialog open for another lookup.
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
