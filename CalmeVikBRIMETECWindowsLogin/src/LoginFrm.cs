/*
 * Login dialog that lists users from the login facade in a drop-down and checks the chosen user's
 * password. A correct pair closes it with OK, while Cancel closes it through the button's
 * DialogResult without any handler.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CalmeVik.BRIMETEC.Facade;

namespace CalmeVik.BRIMETEC.Windows.Login
{
    /// <summary>
    /// 用户登录：选择用户、输入密码，核对成功后填写 UserLogin 并返回 OK
    /// </summary>
    public class LoginFrm : Form
    {
        private LoginFCD loginFCD = new LoginFCD();
        private Label lblUser;
        private Label lblPassword;
        private ComboBox cboUser;
        private TextBox txtPassword;
        private Button btnOK;
        private Button btnCancel;

        public LoginFrm()
        {
            InitializeComponent();
            this.cboUser.Items.AddRange(loginFCD.GetUserInfo());
            // Selects the first user only when the facade returned any, since setting
            // SelectedIndex to 0 on an empty list throws.
            if (this.cboUser.Items.Count > 0)
            {
                this.cboUser.SelectedIndex = 0;
            }
        }

        private void InitializeComponent()
        {
            this.lblUser = new Label();
            this.lblPassword = new Label();
            this.cboUser = new ComboBox();
            this.txtPassword = new TextBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.lblUser.Name = "lblUser";
            this.lblUser.Text = "用户：";
            this.lblUser.Location = new Point(20, 23);
            this.lblUser.Size = new Size(60, 20);
            this.cboUser.Name = "cboUser";
            this.cboUser.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboUser.Location = new Point(90, 20);
            this.cboUser.Size = new Size(180, 20);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Text = "密码：";
            this.lblPassword.Location = new Point(20, 58);
            this.lblPassword.Size = new Size(60, 20);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Location = new Point(90, 55);
            this.txtPassword.Size = new Size(180, 20);
            this.btnOK.Name = "btnOK";
            this.btnOK.Text = "登录(&O)";
            this.btnOK.Location = new Point(90, 95);
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "取消(&C)";
            this.btnCancel.Location = new Point(195, 95);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.Controls.AddRange(new Control[] { this.lblUser, this.cboUser, this.lblPassword, this.txtPassword, this.btnOK, this.btnCancel });
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.Name = "LoginFrm";
            this.Text = "用户登录";
            this.ClientSize = new Size(300, 140);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
        }

        /// <summary>
        /// 核对所选用户的密码；成功时填写 UserLogin
        /// </summary>
        public bool CheckUser()
        {
            Bind user = this.cboUser.SelectedItem as Bind;
            // No selection or an empty password fails without calling the facade.
            if (user == null || this.txtPassword.Text.Length == 0)
            {
                return false;
            }
            // Code must hold a decimal integer, since int.Parse throws on anything else.
            return loginFCD.Login(int.Parse(user.Code), this.txtPassword.Text);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (CheckUser())
            {
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                MessageBox.Show("用户或密码不正确！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.txtPassword.Focus();
                this.txtPassword.SelectAll();
            }
        }
    }
}
