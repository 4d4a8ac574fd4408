namespace CalmeVik.BRIMETEC.Windows.BaseCommon
{
    partial class ScrapsMdcFrm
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
            this.lblCode = new System.Windows.Forms.Label();
            this.txtCode = new System.Windows.Forms.TextBox();
            this.lblChsCode = new System.Windows.Forms.Label();
            this.txtChsCode = new System.Windows.Forms.TextBox();
            this.btnFind = new System.Windows.Forms.Button();
            this.dgvBatch = new System.Windows.Forms.DataGridView();
            this.lblCount = new System.Windows.Forms.Label();
            this.nudCount = new System.Windows.Forms.NumericUpDown();
            this.btnScraps = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvBatch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCount)).BeginInit();
            this.SuspendLayout();
            // 
            // lblCode
            // 
            this.lblCode.AutoSize = true;
            this.lblCode.Location = new System.Drawing.Point(12, 15);
            this.lblCode.Name = "lblCode";
            this.lblCode.Text = "条码";
            // 
            // txtCode
            // 
            this.txtCode.Location = new System.Drawing.Point(60, 12);
            this.txtCode.Name = "txtCode";
            this.txtCode.Size = new System.Drawing.Size(140, 21);
            this.txtCode.TabIndex = 0;
            this.txtCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCode_KeyDown);
            // 
            // lblChsCode
            // 
            this.lblChsCode.AutoSize = true;
            this.lblChsCode.Location = new System.Drawing.Point(210, 15);
            this.lblChsCode.Name = "lblChsCode";
            this.lblChsCode.Text = "拼音码";
            // 
            // txtChsCode
            // 
            this.txtChsCode.Location = new System.Drawing.Point(260, 12);
            this.txtChsCode.Name = "txtChsCode";
            this.txtChsCode.Size = new System.Drawing.Size(100, 21);
            this.txtChsCode.TabIndex = 1;
            this.txtChsCode.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtChsCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtChsCode_KeyDown);
            // 
            // btnFind
            // 
            this.btnFind.Location = new System.Drawing.Point(370, 11);
            this.btnFind.Name = "btnFind";
            this.btnFind.Size = new System.Drawing.Size(75, 23);
            this.btnFind.TabIndex = 2;
            this.btnFind.Text = "查询";
            this.btnFind.Click += new System.EventHandler(this.btnFind_Click);
            // 
            // dgvBatch
            // 
            this.dgvBatch.Location = new System.Drawing.Point(12, 42);
            this.dgvBatch.Name = "dgvBatch";
            this.dgvBatch.Size = new System.Drawing.Size(616, 280);
            this.dgvBatch.TabIndex = 3;
            this.dgvBatch.AllowUserToAddRows = false;
            this.dgvBatch.AllowUserToDeleteRows = false;
            this.dgvBatch.ReadOnly = true;
            this.dgvBatch.MultiSelect = false;
            this.dgvBatch.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvBatch.RowHeadersVisible = false;
            // 
            // lblCount
            // 
            this.lblCount.AutoSize = true;
            this.lblCount.Location = new System.Drawing.Point(12, 335);
            this.lblCount.Name = "lblCount";
            this.lblCount.Text = "报损数量";
            // 
            // nudCount
            // 
            this.nudCount.Location = new System.Drawing.Point(80, 332);
            this.nudCount.Name = "nudCount";
            this.nudCount.Size = new System.Drawing.Size(80, 21);
            this.nudCount.TabIndex = 4;
            this.nudCount.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.nudCount.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudCount.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // btnScraps
            // 
            this.btnScraps.Location = new System.Drawing.Point(472, 331);
            this.btnScraps.Name = "btnScraps";
            this.btnScraps.Size = new System.Drawing.Size(75, 23);
            this.btnScraps.TabIndex = 5;
            this.btnScraps.Text = "报损";
            this.btnScraps.Click += new System.EventHandler(this.btnScraps_Click);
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
            // ScrapsMdcFrm
            // 
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(640, 400);
            this.Controls.Add(this.lblCode);
            this.Controls.Add(this.txtCode);
            this.Controls.Add(this.lblChsCode);
            this.Controls.Add(this.txtChsCode);
            this.Controls.Add(this.btnFind);
            this.Controls.Add(this.dgvBatch);
            this.Controls.Add(this.lblCount);
            this.Controls.Add(this.nudCount);
            this.Controls.Add(this.btnScraps);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ScrapsMdcFrm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "药品报损";
            ((System.ComponentModel.ISupportInitialize)(this.dgvBatch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCount)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        protected System.Windows.Forms.Label lblCode;
        private System.Windows.Forms.TextBox txtCode;
        private System.Windows.Forms.Label lblChsCode;
        private System.Windows.Forms.TextBox txtChsCode;
        private System.Windows.Forms.Button btnFind;
        private System.Windows.Forms.DataGridView dgvBatch;
        private System.Windows.Forms.Label lblCount;
        private System.Windows.Forms.NumericUpDown nudCount;
        private System.Windows.Forms.Button btnScraps;
        private System.Windows.Forms.Button btnClose;
    }
}
