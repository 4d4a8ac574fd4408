namespace CalmeVik.BRIMETEC.Windows.Find
{
    partial class ReturnedMedicineFrm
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
            this.lblConsumptionID = new System.Windows.Forms.Label();
            this.txtConsumptionID = new System.Windows.Forms.TextBox();
            this.btnFind = new System.Windows.Forms.Button();
            this.dgvRetail = new System.Windows.Forms.DataGridView();
            this.lblCount = new System.Windows.Forms.Label();
            this.nudCount = new System.Windows.Forms.NumericUpDown();
            this.lblReason = new System.Windows.Forms.Label();
            this.txtReason = new System.Windows.Forms.TextBox();
            this.btnReturn = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvRetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCount)).BeginInit();
            this.SuspendLayout();
            // 
            // lblConsumptionID
            // 
            this.lblConsumptionID.AutoSize = true;
            this.lblConsumptionID.Location = new System.Drawing.Point(12, 15);
            this.lblConsumptionID.Name = "lblConsumptionID";
            this.lblConsumptionID.Text = "消费单号";
            // 
            // txtConsumptionID
            // 
            this.txtConsumptionID.Location = new System.Drawing.Point(80, 12);
            this.txtConsumptionID.Name = "txtConsumptionID";
            this.txtConsumptionID.Size = new System.Drawing.Size(160, 21);
            this.txtConsumptionID.TabIndex = 0;
            this.txtConsumptionID.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtConsumptionID_KeyDown);
            // 
            // btnFind
            // 
            this.btnFind.Location = new System.Drawing.Point(250, 11);
            this.btnFind.Name = "btnFind";
            this.btnFind.Size = new System.Drawing.Size(75, 23);
            this.btnFind.TabIndex = 1;
            this.btnFind.Text = "查询";
            this.btnFind.Click += new System.EventHandler(this.btnFind_Click);
            // 
            // dgvRetail
            // 
            this.dgvRetail.Location = new System.Drawing.Point(12, 42);
            this.dgvRetail.Name = "dgvRetail";
            this.dgvRetail.Size = new System.Drawing.Size(616, 280);
            this.dgvRetail.TabIndex = 2;
            this.dgvRetail.AllowUserToAddRows = false;
            this.dgvRetail.AllowUserToDeleteRows = false;
            this.dgvRetail.ReadOnly = true;
            this.dgvRetail.MultiSelect = false;
            this.dgvRetail.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvRetail.RowHeadersVisible = false;
            // 
            // lblCount
            // 
            this.lblCount.AutoSize = true;
            this.lblCount.Location = new System.Drawing.Point(12, 335);
            this.lblCount.Name = "lblCount";
            this.lblCount.Text = "退药数量";
            // 
            // nudCount
            // 
            this.nudCount.Location = new System.Drawing.Point(80, 332);
            this.nudCount.Name = "nudCount";
            this.nudCount.Size = new System.Drawing.Size(80, 21);
            this.nudCount.TabIndex = 3;
            this.nudCount.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.nudCount.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudCount.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // lblReason
            // 
            this.lblReason.AutoSize = true;
            this.lblReason.Location = new System.Drawing.Point(170, 335);
            this.lblReason.Name = "lblReason";
            this.lblReason.Text = "退药原因";
            // 
            // txtReason
            // 
            this.txtReason.Location = new System.Drawing.Point(230, 332);
            this.txtReason.Name = "txtReason";
            this.txtReason.Size = new System.Drawing.Size(230, 21);
            this.txtReason.TabIndex = 4;
            // 
            // btnReturn
            // 
            this.btnReturn.Location = new System.Drawing.Point(472, 331);
            this.btnReturn.Name = "btnReturn";
            this.btnReturn.Size = new System.Drawing.Size(75, 23);
            this.btnReturn.TabIndex = 5;
            this.btnReturn.Text = "退药";
            this.btnReturn.Click += new System.EventHandler(this.btnReturn_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(553, 331);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 6;
            this.btnClose.Text = "关闭";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // ReturnedMedicineFrm
            // 
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(640, 400);
            this.Controls.Add(this.lblConsumptionID);
            this.Controls.Add(this.txtConsumptionID);
            this.Controls.Add(this.btnFind);
            this.Controls.Add(this.dgvRetail);
            this.Controls.Add(this.lblCount);
            this.Controls.Add(this.nudCount);
            this.Controls.Add(this.lblReason);
            this.Controls.Add(this.txtReason);
            this.Controls.Add(this.btnReturn);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ReturnedMedicineFrm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "退药";
            ((System.ComponentModel.ISupportInitialize)(this.dgvRetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCount)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblConsumptionID;
        private System.Windows.Forms.TextBox txtConsumptionID;
        private System.Windows.Forms.Button btnFind;
        private System.Windows.Forms.DataGridView dgvRetail;
        private System.Windows.Forms.Label lblCount;
        private System.Windows.Forms.NumericUpDown nudCount;
        private System.Windows.Forms.Label lblReason;
        private System.Windows.Forms.TextBox txtReason;
        private System.Windows.Forms.Button btnReturn;
        private System.Windows.Forms.Button btnClose;
    }
}
