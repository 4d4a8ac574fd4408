/*
 * Takes the amount due as a string, and every edit to the discount or cash box reruns ShowChange,
 * which shows the discounted due and the change. OK closes the dialog with OK only when the cash
 * parses and covers the discounted due. The caller then reads Discount.
 */
using System;
using System.Windows.Forms;

namespace CalmeVik.BRIMETEC.Windows.POS
{
    /// <summary>
    /// 现金收款：显示应收金额，录入实收金额并显示找零。允许打折时可录入整单折扣（百分比，100 为不打折），
    /// 应收金额随折扣变化。确定返回 OK。
    /// </summary>
    public class PayCash : Form
    {
        private decimal amount;
        private decimal discount = 100;

        private Label lblAmountText;
        private Label lblAmount;
        private Label lblDiscountText;
        private TextBox txtDiscount;
        private Label lblDueText;
        private Label lblDue;
        private Label lblCashText;
        private TextBox txtCash;
        private Label lblChangeText;
        private Label lblChange;
        private Button btnOK;
        private Button btnCancel;

        /// <param name="amount">应收金额</param>
        /// <param name="allowDiscount">是否允许录入整单折扣</param>
        public PayCash(string amount, bool allowDiscount)
        {
            InitializeComponent();
            // decimal.Parse throws on text that is not a number in the current culture.
            this.amount = decimal.Parse(amount);
            this.lblAmount.Text = this.amount.ToString("0.00");
            this.txtDiscount.Text = "100";
            this.txtDiscount.Enabled = allowDiscount;
            // Cash starts equal to the full amount, so the change starts at zero.
            this.txtCash.Text = this.amount.ToString("0.00");
            ShowChange();
        }

        /// <summary>
        /// 折扣（百分比），100 表示不打折
        /// </summary>
        public decimal Discount
        {
            get { return discount; }
        }

        /// <summary>
        /// 折后应收金额
        /// </summary>
        private decimal Due
        {
            // Rounded to cents with Math.Round's default round-half-to-even rule: 123.45 at 85
            // gives 104.9325, which becomes 104.93.
            get { return Math.Round(amount * discount / 100, 2); }
        }

        private void ShowChange()
        {
            decimal cash;
            lblDue.Text = Due.ToString("0.00");
            // Blank when the cash text does not parse, and negative when the cash is short.
            lblChange.Text = decimal.TryParse(txtCash.Text, out cash) ? (cash - Due).ToString("0.00") : "";
        }

        private void txtDiscount_TextChanged(object sender, EventArgs e)
        {
            decimal value;
            // Unparsable text, zero, negative numbers and values over 100, such as 120, all fall
            // back to no discount.
            if (decimal.TryParse(txtDiscount.Text, out value) && value > 0 && value <= 100)
            {
                discount = value;
            }
            else
            {
                discount = 100;
            }
            ShowChange();
        }

        private void txtCash_TextChanged(object sender, EventArgs e)
        {
            ShowChange();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            decimal cash;
            if (!decimal.TryParse(txtCash.Text, out cash) || cash < Due)
            {
                MessageBox.Show("实收金额不足！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtCash.Focus();
                return;
            }
            this.DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.lblAmountText = new Label();
            this.lblAmount = new Label();
            this.lblDiscountText = new Label();
            this.txtDiscount = new TextBox();
            this.lblDueText = new Label();
            this.lblDue = new Label();
            this.lblCashText = new Label();
            this.txtCash = new TextBox();
            this.lblChangeText = new Label();
            this.lblChange = new Label();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            Label[] texts = { lblAmountText, lblDiscountText, lblDueText, lblCashText, lblChangeText };
            string[] captions = { "应收金额:", "折扣(%):", "折后应收:", "实收金额:", "找零:" };
            Control[] values = { lblAmount, txtDiscount, lblDue, txtCash, lblChange };
            string[] names = { "lblAmount", "txtDiscount", "lblDue", "txtCash", "lblChange" };
            for (int i = 0; i < texts.Length; i++)
            {
                texts[i].AutoSize = true;
                texts[i].Location = new System.Drawing.Point(16, 20 + i * 32);
                texts[i].Name = "lbl" + i;
                texts[i].Text = captions[i];
                values[i].Font = new System.Drawing.Font("宋体", 12F);
                values[i].Location = new System.Drawing.Point(100, 14 + i * 32);
                values[i].Name = names[i];
                values[i].Size = new System.Drawing.Size(140, 24);
                values[i].TabIndex = i;
                this.Controls.Add(texts[i]);
                this.Controls.Add(values[i]);
            }
            this.txtDiscount.TextChanged += new EventHandler(this.txtDiscount_TextChanged);
            this.txtCash.TextChanged += new EventHandler(this.txtCash_TextChanged);
            this.btnOK.Location = new System.Drawing.Point(64, 180);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 25);
            this.btnOK.TabIndex = 5;
            this.btnOK.Text = "确定";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(152, 180);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "取消";
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(264, 220);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PayCash";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "现金收款";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
