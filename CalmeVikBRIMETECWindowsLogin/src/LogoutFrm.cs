/*
 * Shows a dialog in which the next operator picks a user from the list supplied by LoginFCD and
 * types a password. OK checks them through LoginFCD.Login and closes the dialog with
 * DialogResult.OK only when that call returns true; Cancel closes it with DialogResult.Cancel.
 */
using System;
using System.Windows.Forms;
using CalmeVik.BRIMETEC.Facade;

namespace CalmeVik.BRIMETEC.Windows.Login
{
    /// <summary>
    /// 接班登录：下一位操作员选择用户、输入密码，核对成功后填写 UserLogin 并返回 OK
    /// </summary>
    public partial class LogoutFrm : Form
    {
        private LoginFCD loginFCD = new LoginFCD();

        public LogoutFrm()
        {
            InitializeComponent();
            cboUser.Items.AddRange(loginFCD.GetUserInfo());
            // Preselects the first user so CheckUser has an item to work with; with an empty list
            // nothing is selected and CheckUser returns false.
            if (cboUser.Items.Count > 0)
            {
                cboUser.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// 核对所选用户的密码；成功时 LoginFCD 填写 UserLogin
        /// </summary>
        private bool CheckUser()
        {
            Bind user = cboUser.SelectedItem as Bind;
            if (user == null)
            {
                return false;
            }
            // int.Parse throws FormatException if Code is not an integer; btnOK_Click catches it
            // and shows the message.
            return loginFCD.Login(int.Parse(user.Code), txtPassword.Text);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                if (!CheckUser())
                {
                    MessageBox.Show("用户或密码错误", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // Selects the typed password so the operator's next keystrokes replace it.
                    txtPassword.SelectAll();
                    txtPassword.Focus();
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
