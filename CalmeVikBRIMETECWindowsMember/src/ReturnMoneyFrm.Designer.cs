namespace CalmeVik.BRIMETEC.Windows.Member
{
    partial class ReturnMoneyFrm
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
            this.lblIdentity = new System.Windows.Forms.Label();
            this.txtIdentity = new System.Windows.Forms.TextBox();
            this.btnFind = new System.Windows.Forms.Button();
            this.lblID = new System.Windows.Forms.Label();
            this.txtID = new System.Windows.Forms.TextBox();
            this.lblName = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.lblCardState = new System.Windows.Forms.Label();
            this.txtCardState = new System.Windows.Forms.TextBox();
            this.lblCash = new System.Windows.Forms.Label();
            this.txtCash = new System.Windows.Forms.TextBox();
            this.lblFraction = new System.Windows.Forms.Label();
            this.txtFraction = new System.Windows.Forms.TextBox();
            this.lblReturnFraction = new System.Windows.Forms.Label();
            this.nudReturnFraction = new System.Windows.Forms.NumericUpDown();
            this.lblReturnCash = new System.Windows.Forms.Label();
            this.nudReturnCash = new System.Windows.Forms.NumericUpDown();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.nudReturnFraction)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudReturnCash)).BeginInit();
            this.SuspendLayout();
            // 
            // lblIdentity
            // 
            this.lblIdentity.AutoSize = true;
            this.lblIdentity.Location = new System.Drawing.Point(12, 15);
            this.lblIdentity.Name = "lblIdentity";
            this.lblIdentity.Text = "身份证号";
            // 
            // txtIdentity
            // 
            this.txtIdentity.Location = new System.Drawing.Point(90, 12);
            this.txtIdentity.Name = "txtIdentity";
            this.txtIdentity.Size = new System.Drawing.Size(150, 21);
            this.txtIdentity.TabIndex = 0;
            this.txtIdentity.MaxLength = 18;
            this.txtIdentity.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtIdentity_KeyDown);
            // 
            // btnFind
            // 
            this.btnFind.Location = new System.Drawing.Point(246, 11);
            this.btnFind.Name = "btnFind";
            this.btnFind.Size = new System.Drawing.Size(50, 23);
            this.btnFind.TabIndex = 1;
            this.btnFind.Text = "查询";
            this.btnFind.Click += new System.EventHandler(this.btnFind_Click);
            // 
            // lblID
            // 
            this.lblID.AutoSize = true;
            this.lblID.Location = new System.Drawing.Point(12, 42);
            this.lblID.Name = "lblID";
            this.lblID.Text = "卡号";
            // 
            // txtID
            // 
            this.txtID.Location = new System.Drawing.Point(90, 39);
            this.txtID.Name = "txtID";
            this.txtID.Size = new System.Drawing.Size(206, 21);
            this.txtID.TabIndex = 2;
            this.txtID.ReadOnly = true;
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(12, 69);
            this.lblName.Name = "lblName";
            this.lblName.Text = "姓名";
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(90, 66);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(206, 21);
            this.txtName.TabIndex = 3;
            this.txtName.ReadOnly = true;
            // 
            // lblCardState
            // 
            this.lblCardState.AutoSize = true;
            this.lblCardState.Location = new System.Drawing.Point(12, 96);
            this.lblCardState.Name = "lblCardState";
            this.lblCardState.Text = "状态";
            // 
            // txtCardState
            // 
            this.txtCardState.Location = new System.Drawing.Point(90, 93);
            this.txtCardState.Name = "txtCardState";
            this.txtCardState.Size = new System.Drawing.Size(206, 21);
            this.txtCardState.TabIndex = 4;
            this.txtCardState.ReadOnly = true;
            // 
            // lblCash
            // 
            this.lblCash.AutoSize = true;
            this.lblCash.Location = new System.Drawing.Point(12, 123);
            this.lblCash.Name = "lblCash";
            this.lblCash.Text = "余额";
            // 
            // txtCash
            // 
            this.txtCash.Location = new System.Drawing.Point(90, 120);
            this.txtCash.Name = "txtCash";
            this.txtCash.Size = new System.Drawing.Size(206, 21);
            this.txtCash.TabIndex = 5;
            this.txtCash.ReadOnly = true;
            // 
            // lblFraction
            // 
            this.lblFraction.AutoSize = true;
            this.lblFraction.Location = new System.Drawing.Point(12, 150);
            this.lblFraction.Name = "lblFraction";
            this.lblFraction.Text = "积分";
            // 
            // txtFraction
            // 
            this.txtFraction.Location = new System.Drawing.Point(90, 147);
            this.txtFraction.Name = "txtFraction";
            this.txtFraction.Size = new System.Drawing.Size(206, 21);
            this.txtFraction.TabIndex = 6;
            this.txtFraction.ReadOnly = true;
            // 
            // lblReturnFraction
            // 
            this.lblReturnFraction.AutoSize = true;
            this.lblReturnFraction.Location = new System.Drawing.Point(12, 177);
            this.lblReturnFraction.Name = "lblReturnFraction";
            this.lblReturnFraction.Text = "返还积分";
            // 
            // nudReturnFraction
            // 
            this.nudReturnFraction.Location = new System.Drawing.Point(90, 174);
            this.nudReturnFraction.Name = "nudReturnFraction";
            this.nudReturnFraction.Size = new System.Drawing.Size(120, 21);
            this.nudReturnFraction.TabIndex = 7;
            this.nudReturnFraction.Maximum = new decimal(new int[] { 100000000, 0, 0, 0 });
            this.nudReturnFraction.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            this.nudReturnFraction.DecimalPlaces = 2;
            this.nudReturnFraction.Value = new decimal(new int[] { 0, 0, 0, 0 });
            // 
            // lblReturnCash
            // 
            this.lblReturnCash.AutoSize = true;
            this.lblReturnCash.Location = new System.Drawing.Point(12, 204);
            this.lblReturnCash.Name = "lblReturnCash";
            this.lblReturnCash.Text = "退还金额";
            // 
            // nudReturnCash
            // 
            this.nudReturnCash.Location = new System.Drawing.Point(90, 201);
            this.nudReturnCash.Name = "nudReturnCash";
            this.nudReturnCash.Size = new System.Drawing.Size(120, 21);
            this.nudReturnCash.TabIndex = 8;
            this.nudReturnCash.Maximum = new decimal(new int[] { 100000000, 0, 0, 0 });
            this.nudReturnCash.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            this.nudReturnCash.DecimalPlaces = 2;
            this.nudReturnCash.Value = new decimal(new int[] { 0, 0, 0, 0 });
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(140, 232);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 9;
            this.btnOK.Text = "返利";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(221, 232);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 10;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // ReturnMoneyFrm
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(310, 265);
            this.Controls.Add(this.lblIdentity);
            this.Controls.Add(this.txtIdentity);
            this.Controls.Add(this.btnFind);
            this.Controls.Add(this.lblID);
            this.Controls.Add(this.txtID);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.lblCardState);
            this.Controls.Add(this.txtCardState);
            this.Controls.Add(this.lblCash);
            this.Controls.Add(this.txtCash);
            this.Controls.Add(this.lblFraction);
            this.Controls.Add(this.txtFraction);
            this.Controls.Add(this.lblReturnFraction);
            this.Controls.Add(this.nudReturnFraction);
            this.Controls.Add(this.lblReturnCash);
            this.Controls.Add(this.nudReturnCash);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ReturnMoneyFrm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "积分返利";
            ((System.ComponentModel.ISupportInitialize)(this.nudReturnFraction)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudReturnCash)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblIdentity;
        private System.Windows.Forms.TextBox txtIdentity;
        private System.Windows.Forms.Button btnFind;
        private System.Windows.Forms.Label lblID;
        private System.Windows.Forms.TextBox txtID;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Label lblCardState;
        private System.Windows.Forms.TextBox txtCardState;
        private System.Windows.Forms.Label lblCash;
        private System.Windows.Forms.TextBox txtCash;
        private System.Windows.Forms.Label lblFraction;
        private System.Windows.Forms.TextBox txtFraction;
        private System.Windows.Forms.Label lblReturnFraction;
        private System.Windows.Forms.NumericUpDown nudReturnFraction;
        private System.Windows.Forms.Label lblReturnCash;
        private System.Windows.Forms.NumericUpDown nudReturnCash;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
