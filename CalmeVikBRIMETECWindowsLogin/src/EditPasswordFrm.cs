/*
 * Password change dialog for the user whose ID is passed in: SavePassword validates and saves
 * through the password facade, and btnOK_Click either shows the returned message or closes with
 * OK.
 */
using System;
using System.Windows.Forms;
using CalmeVik.BRIMETEC.Facade;

namespace CalmeVik.BRIMETEC.Windows.Login
{
    /// <summary>
    /// 修改密码：核对原密码，两次输入的新密码一致时保存
    /// </summary>
    public partial class EditPasswordFrm : Form
    {
        private PasswordFCD passwordFCD = new PasswordFCD();
        private int userID;

        public EditPasswordFrm(int userID)
        {
            InitializeComponent();
            this.userID = userID;
        }

        /// <summary>
        /// 保存新密码；返回错误信息，成功时返回空串
        /// </summary>
        private string SavePassword()
        {
            // Checks run in order, old password then confirmation, and either failure returns
            // before UpdatePassword, so nothing is saved; comparisons are exact, with no trimming.
            if (passwordFCD.GetPassword(userID) != txtOldPassword.Text)
            {
                return "原密码错误";
            }
            if (txtNewPassword.Text != txtConfirmPassword.Text)
            {
                return "两次输入的新密码不一致";
            }
            passwordFCD.UpdatePassword(userID, txtNewPassword.Text);
            return "";
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                string msg = SavePassword();
                // A facade exception skips this and lands in the catch below, leaving the dialog
                // open.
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
