namespace CalmeVik.BRIMETEC.Windows.Member
{
    partial class MemberCardFill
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
            this.lblFill = new System.Windows.Forms.Label();
            this.nudFill = new System.Windows.Forms.NumericUpDown();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.nudFill)).BeginInit();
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
            // lblFill
            // 
            this.lblFill.AutoSize = true;
            this.lblFill.Location = new System.Drawing.Point(12, 150);
            this.lblFill.Name = "lblFill";
            this.lblFill.Text = "充值金额";
            // 
            // nudFill
            // 
            this.nudFill.Location = new System.Drawing.Point(90, 147);
            this.nudFill.Name = "nudFill";
            this.nudFill.Size = new System.Drawing.Size(120, 21);
            this.nudFill.TabIndex = 6;
            this.nudFill.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
            this.nudFill.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            this.nudFill.DecimalPlaces = 2;
            this.nudFill.Value = new decimal(new int[] { 0, 0, 0, 0 });
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(140, 178);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 7;
            this.btnOK.Text = "充值";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(221, 178);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // MemberCardFill
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(310, 210);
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
            this.Controls.Add(this.lblFill);
            this.Controls.Add(this.nudFill);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MemberCardFill";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "诊疗卡充值";
            ((System.ComponentModel.ISupportInitialize)(this.nudFill)).EndInit();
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
        private System.Windows.Forms.Label lblFill;
        private System.Windows.Forms.NumericUpDown nudFill;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
