/*
 * Collects a new treatment card's details from the form, validates them, and inserts the card
 * through MemberFCD. btnOK_Click runs SaveMemberCard and shows any returned message as a warning,
 * keeping the dialog open. An empty message sets DialogResult.OK. An exception from the facade is
 * shown as an error and also leaves the dialog open.
 */
using System;
using System.Windows.Forms;
using CalmeVik.BRIMETEC.Facade;
using CalmeVik.BRIMETEC.Model;

namespace CalmeVik.BRIMETEC.Windows.Member
{
    /// <summary>
    /// 诊疗卡登记（办理新诊疗卡）
    /// </summary>
    public partial class MemberCardLogin : Form
    {
        private MemberFCD memberFCD = new MemberFCD();

        public MemberCardLogin()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 检查输入并登记新卡；返回错误信息，成功时返回空串
        /// </summary>
        private string SaveMemberCard()
        {
            // Required fields are checked first, so the two database lookups below run only once
            // the card number, name and identity number are all non-blank.
            if (txtID.Text.Trim() == "")
            {
                return "请输入卡号";
            }
            if (txtName.Text.Trim() == "")
            {
                return "请输入姓名";
            }
            if (txtIdentityCard.Text.Trim() == "")
            {
                return "请输入身份证号";
            }
            if (memberFCD.IsExistIdentity(txtIdentityCard.Text.Trim()))
            {
                return "该身份证号已办理诊疗卡";
            }
            // A card number counts as taken when the lookup returns any row.
            if (memberFCD.GetMemberCardByID(txtID.Text.Trim()).Rows.Count > 0)
            {
                return "该卡号已存在";
            }
            MemberCard memberCard = new MemberCard();
            memberCard.Id = txtID.Text.Trim();
            memberCard.Name = txtName.Text.Trim();
            memberCard.Sex = rdbMan.Checked;   //Sex为否是女
            // When the birthday picker is unchecked, a fixed early date is saved instead of the
            // picker's value; otherwise only the date part is kept.
            memberCard.Birthday = dtpBirthday.Checked ? dtpBirthday.Value.Date : new DateTime(1753, 1, 1);
            memberCard.IdentityCard = txtIdentityCard.Text.Trim();
            memberCard.Telephone = txtTelephone.Text.Trim();
            memberCard.Mobilephone = txtMobilephone.Text.Trim();
            memberCard.Address = txtAddress.Text.Trim();
            memberCard.IsEffective = true;
            // A new card starts with no balance and no points.
            memberCard.Cash = 0;
            memberCard.Fraction = 0;
            // The explicit cast drops any fractional part of the spinner value, e.g. 9.5 becomes
            // 9; a value outside the short range throws, which btnOK_Click reports as an error.
            memberCard.Discount = (short)nudDiscount.Value;
            memberCard.LoginDate = DateTime.Now;
            memberCard.StateChangeDate = DateTime.Now;
            memberCard.Remarks = txtRemarks.Text.Trim();
            memberCard.Worker = UserLogin.UserName;
            memberCard.CardState = "0";
            memberFCD.InsertMemberCard(memberCard);
            return "";
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                string msg = SaveMemberCard();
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
