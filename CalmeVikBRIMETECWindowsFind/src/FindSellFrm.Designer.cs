namespace CalmeVik.BRIMETEC.Windows.Find
{
    partial class FindSellFrm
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
            this.lblStart = new System.Windows.Forms.Label();
            this.dtpStart = new System.Windows.Forms.DateTimePicker();
            this.lblEnd = new System.Windows.Forms.Label();
            this.dtpEnd = new System.Windows.Forms.DateTimePicker();
            this.lblConsumptionID = new System.Windows.Forms.Label();
            this.txtConsumptionID = new System.Windows.Forms.TextBox();
            this.lblName = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.btnFind = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.dgvSell = new System.Windows.Forms.DataGridView();
            this.lblSum = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSell)).BeginInit();
            this.SuspendLayout();
            // 
            // lblStart
            // 
            this.lblStart.AutoSize = true;
            this.lblStart.Location = new System.Drawing.Point(12, 15);
            this.lblStart.Name = "lblStart";
            this.lblStart.Text = "开始日期";
            // 
            // dtpStart
            // 
            this.dtpStart.Location = new System.Drawing.Point(70, 12);
            this.dtpStart.Name = "dtpStart";
            this.dtpStart.Size = new System.Drawing.Size(110, 21);
            this.dtpStart.TabIndex = 0;
            this.dtpStart.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            // 
            // lblEnd
            // 
            this.lblEnd.AutoSize = true;
            this.lblEnd.Location = new System.Drawing.Point(190, 15);
            this.lblEnd.Name = "lblEnd";
            this.lblEnd.Text = "结束日期";
            // 
            // dtpEnd
            // 
            this.dtpEnd.Location = new System.Drawing.Point(248, 12);
            this.dtpEnd.Name = "dtpEnd";
            this.dtpEnd.Size = new System.Drawing.Size(110, 21);
            this.dtpEnd.TabIndex = 1;
            this.dtpEnd.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            // 
            // lblConsumptionID
            // 
            this.lblConsumptionID.AutoSize = true;
            this.lblConsumptionID.Location = new System.Drawing.Point(12, 42);
            this.lblConsumptionID.Name = "lblConsumptionID";
            this.lblConsumptionID.Text = "消费单号";
            // 
            // txtConsumptionID
            // 
            this.txtConsumptionID.Location = new System.Drawing.Point(70, 39);
            this.txtConsumptionID.Name = "txtConsumptionID";
            this.txtConsumptionID.Size = new System.Drawing.Size(110, 21);
            this.txtConsumptionID.TabIndex = 2;
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(190, 42);
            this.lblName.Name = "lblName";
            this.lblName.Text = "药品名称";
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(248, 39);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(110, 21);
            this.txtName.TabIndex = 3;
            // 
            // btnFind
            // 
            this.btnFind.Location = new System.Drawing.Point(370, 38);
            this.btnFind.Name = "btnFind";
            this.btnFind.Size = new System.Drawing.Size(75, 23);
            this.btnFind.TabIndex = 4;
            this.btnFind.Text = "查询";
            this.btnFind.Click += new System.EventHandler(this.btnFind_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(451, 38);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 5;
            this.btnClose.Text = "关闭";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // dgvSell
            // 
            this.dgvSell.Location = new System.Drawing.Point(12, 70);
            this.dgvSell.Name = "dgvSell";
            this.dgvSell.Size = new System.Drawing.Size(676, 340);
            this.dgvSell.TabIndex = 6;
            this.dgvSell.AllowUserToAddRows = false;
            this.dgvSell.AllowUserToDeleteRows = false;
            this.dgvSell.ReadOnly = true;
            this.dgvSell.MultiSelect = false;
            this.dgvSell.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvSell.RowHeadersVisible = false;
            // 
            // lblSum
            // 
            this.lblSum.AutoSize = true;
            this.lblSum.Location = new System.Drawing.Point(12, 420);
            this.lblSum.Name = "lblSum";
            this.lblSum.Text = "合计：0.00";
            // 
            // FindSellFrm
            // 
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(700, 450);
            this.Controls.Add(this.lblStart);
            this.Controls.Add(this.dtpStart);
            this.Controls.Add(this.lblEnd);
            this.Controls.Add(this.dtpEnd);
            this.Controls.Add(this.lblConsumptionID);
            this.Controls.Add(this.txtConsumptionID);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.btnFind);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.dgvSell);
            this.Controls.Add(this.lblSum);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FindSellFrm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "销售查询";
            ((System.ComponentModel.ISupportInitialize)(this.dgvSell)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblStart;
        private System.Windows.Forms.DateTimePicker dtpStart;
        private System.Windows.Forms.Label lblEnd;
        private System.Windows.Forms.DateTimePicker dtpEnd;
        private System.Windows.Forms.Label lblConsumptionID;
        private System.Windows.Forms.TextBox txtConsumptionID;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Button btnFind;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.DataGridView dgvSell;
        private System.Windows.Forms.Label lblSum;
    }
}
