/*
 * A modal three-button prompt: each button's DialogResult (Yes, No or Cancel) closes it, with
 * Enter meaning Yes and Esc meaning Cancel.
 */
using System.Windows.Forms;

namespace CalmeVik.BRIMETEC.Windows.POS
{
    /// <summary>
    /// 诊疗卡余额不足时的选择：是 = 不足部分收现金（回头钱）；否 = 照常记入诊疗卡；取消 = 不付款。
    /// </summary>
    public class MessageBoxCash : Form
    {
        private Label lblMessage;
        private Button btnYes;
        private Button btnNo;
        private Button btnCancel;

        public MessageBoxCash()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lblMessage = new Label();
            this.btnYes = new Button();
            this.btnNo = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            this.lblMessage.Location = new System.Drawing.Point(16, 16);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(300, 70);
            this.lblMessage.Text = "诊疗卡余额不足！\n<是>：不足部分收取现金；\n<否>：照常记入诊疗卡；\n<取消>：取消付款。";
            Button[] buttons = { btnYes, btnNo, btnCancel };
            string[] captions = { "是(&Y)", "否(&N)", "取消" };
            DialogResult[] results = { DialogResult.Yes, DialogResult.No, DialogResult.Cancel };
            for (int i = 0; i < buttons.Length; i++)
            {
                buttons[i].DialogResult = results[i];
                buttons[i].Location = new System.Drawing.Point(40 + i * 90, 96);
                buttons[i].Name = "btn" + results[i];
                buttons[i].Size = new System.Drawing.Size(75, 25);
                buttons[i].TabIndex = i;
                buttons[i].Text = captions[i];
                this.Controls.Add(buttons[i]);
            }
            this.Controls.Add(this.lblMessage);
            this.AcceptButton = this.btnYes;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(330, 136);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MessageBoxCash";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "提示";
            this.ResumeLayout(false);
        }
    }
}
