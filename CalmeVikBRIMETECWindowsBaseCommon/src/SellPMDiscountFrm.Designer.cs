namespace CalmeVik.BRIMETEC.Windows.BaseCommon
{
    partial class SellPMDiscountFrm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.lblDiscount = new System.Windows.Forms.Label();
            this.nudDiscount = new System.Windows.Forms.NumericUpDown();
            this.rdbRow = new System.Windows.Forms.RadioButton();
            this.rdbAll = new System.Windows.Forms.RadioButton();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.nudDiscount)).BeginInit();
            this.SuspendLayout();
            // 
            // lblDiscount
            // 
            this.lblDiscount.AutoSize = true;
            this.lblDiscount.Location = new System.Drawing.Point(12, 15);
            this.lblDiscount.Name = "lblDiscount";
            this.lblDiscount.Text = "折扣(%)";
            // 
            // nudDiscount
            // 
            this.nudDiscount.Location = new System.Drawing.Point(80, 12);
            this.nudDiscount.Name = "nudDiscount";
            this.nudDiscount.Size = new System.Drawing.Size(80, 21);
            this.nudDiscount.TabIndex = 0;
            this.nudDiscount.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            this.nudDiscount.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudDiscount.Value = new decimal(new int[] { 100, 0, 0, 0 });
            // 
            // rdbRow
            // 
            this.rdbRow.Location = new System.Drawing.Point(12, 45);
            this.rdbRow.Name = "rdbRow";
            this.rdbRow.TabIndex = 1;
            this.rdbRow.Text = "当前行";
            this.rdbRow.AutoSize = true;
            this.rdbRow.Checked = true;
            // 
            // rdbAll
            // 
            this.rdbAll.Location = new System.Drawing.Point(100, 45);
            this.rdbAll.Name = "rdbAll";
            this.rdbAll.TabIndex = 2;
            this.rdbAll.Text = "全部";
            this.rdbAll.AutoSize = true;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(82, 115);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "确定";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(163, 115);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // SellPMDiscountFrm
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(250, 150);
            this.Controls.Add(this.lblDiscount);
            this.Controls.Add(this.nudDiscount);
            this.Controls.Add(this.rdbRow);
            this.Controls.Add(this.rdbAll);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SellPMDiscountFrm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "折扣";
            ((System.ComponentModel.ISupportInitialize)(this.nudDiscount)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblDiscount;
        private System.Windows.Forms.NumericUpDown nudDiscount;
        private System.Windows.Forms.RadioButton rdbRow;
        private System.Windows.Forms.RadioButton rdbAll;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
