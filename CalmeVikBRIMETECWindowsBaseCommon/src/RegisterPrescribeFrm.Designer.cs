namespace CalmeVik.BRIMETEC.Windows.BaseCommon
{
    partial class RegisterPrescribeFrm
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
            this.lblName = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.rdbMan = new System.Windows.Forms.RadioButton();
            this.rdbWoman = new System.Windows.Forms.RadioButton();
            this.lblAge = new System.Windows.Forms.Label();
            this.nudAge = new System.Windows.Forms.NumericUpDown();
            this.lblTelephone = new System.Windows.Forms.Label();
            this.txtTelephone = new System.Windows.Forms.TextBox();
            this.lblAddress = new System.Windows.Forms.Label();
            this.txtAddress = new System.Windows.Forms.TextBox();
            this.lblRegAddress = new System.Windows.Forms.Label();
            this.txtRegAddress = new System.Windows.Forms.TextBox();
            this.lblRegPartType = new System.Windows.Forms.Label();
            this.txtRegPartType = new System.Windows.Forms.TextBox();
            this.lblDoctor = new System.Windows.Forms.Label();
            this.txtDoctor = new System.Windows.Forms.TextBox();
            this.lblChecker = new System.Windows.Forms.Label();
            this.txtChecker = new System.Windows.Forms.TextBox();
            this.lblTaker = new System.Windows.Forms.Label();
            this.txtTaker = new System.Windows.Forms.TextBox();
            this.lblIllness = new System.Windows.Forms.Label();
            this.txtIllness = new System.Windows.Forms.TextBox();
            this.lblMemo = new System.Windows.Forms.Label();
            this.txtMemo = new System.Windows.Forms.TextBox();
            this.dgvMdc = new System.Windows.Forms.DataGridView();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.nudAge)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMdc)).BeginInit();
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
            this.txtConsumptionID.Location = new System.Drawing.Point(90, 12);
            this.txtConsumptionID.Name = "txtConsumptionID";
            this.txtConsumptionID.Size = new System.Drawing.Size(200, 21);
            this.txtConsumptionID.TabIndex = 0;
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(12, 42);
            this.lblName.Name = "lblName";
            this.lblName.Text = "姓名";
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(90, 39);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(200, 21);
            this.txtName.TabIndex = 1;
            // 
            // rdbMan
            // 
            this.rdbMan.Location = new System.Drawing.Point(90, 66);
            this.rdbMan.Name = "rdbMan";
            this.rdbMan.TabIndex = 2;
            this.rdbMan.Text = "男";
            this.rdbMan.AutoSize = true;
            this.rdbMan.Checked = true;
            // 
            // rdbWoman
            // 
            this.rdbWoman.Location = new System.Drawing.Point(140, 66);
            this.rdbWoman.Name = "rdbWoman";
            this.rdbWoman.TabIndex = 3;
            this.rdbWoman.Text = "女";
            this.rdbWoman.AutoSize = true;
            // 
            // lblAge
            // 
            this.lblAge.AutoSize = true;
            this.lblAge.Location = new System.Drawing.Point(12, 96);
            this.lblAge.Name = "lblAge";
            this.lblAge.Text = "年龄";
            // 
            // nudAge
            // 
            this.nudAge.Location = new System.Drawing.Point(90, 93);
            this.nudAge.Name = "nudAge";
            this.nudAge.Size = new System.Drawing.Size(80, 21);
            this.nudAge.TabIndex = 4;
            this.nudAge.Maximum = new decimal(new int[] { 150, 0, 0, 0 });
            this.nudAge.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            this.nudAge.Value = new decimal(new int[] { 0, 0, 0, 0 });
            // 
            // lblTelephone
            // 
            this.lblTelephone.AutoSize = true;
            this.lblTelephone.Location = new System.Drawing.Point(12, 123);
            this.lblTelephone.Name = "lblTelephone";
            this.lblTelephone.Text = "电话";
            // 
            // txtTelephone
            // 
            this.txtTelephone.Location = new System.Drawing.Point(90, 120);
            this.txtTelephone.Name = "txtTelephone";
            this.txtTelephone.Size = new System.Drawing.Size(200, 21);
            this.txtTelephone.TabIndex = 5;
            // 
            // lblAddress
            // 
            this.lblAddress.AutoSize = true;
            this.lblAddress.Location = new System.Drawing.Point(12, 150);
            this.lblAddress.Name = "lblAddress";
            this.lblAddress.Text = "地址";
            // 
            // txtAddress
            // 
            this.txtAddress.Location = new System.Drawing.Point(90, 147);
            this.txtAddress.Name = "txtAddress";
            this.txtAddress.Size = new System.Drawing.Size(200, 21);
            this.txtAddress.TabIndex = 6;
            // 
            // lblRegAddress
            // 
            this.lblRegAddress.AutoSize = true;
            this.lblRegAddress.Location = new System.Drawing.Point(12, 177);
            this.lblRegAddress.Name = "lblRegAddress";
            this.lblRegAddress.Text = "登记地点";
            // 
            // txtRegAddress
            // 
            this.txtRegAddress.Location = new System.Drawing.Point(90, 174);
            this.txtRegAddress.Name = "txtRegAddress";
            this.txtRegAddress.Size = new System.Drawing.Size(200, 21);
            this.txtRegAddress.TabIndex = 7;
            // 
            // lblRegPartType
            // 
            this.lblRegPartType.AutoSize = true;
            this.lblRegPartType.Location = new System.Drawing.Point(12, 204);
            this.lblRegPartType.Name = "lblRegPartType";
            this.lblRegPartType.Text = "处方类别";
            // 
            // txtRegPartType
            // 
            this.txtRegPartType.Location = new System.Drawing.Point(90, 201);
            this.txtRegPartType.Name = "txtRegPartType";
            this.txtRegPartType.Size = new System.Drawing.Size(200, 21);
            this.txtRegPartType.TabIndex = 8;
            // 
            // lblDoctor
            // 
            this.lblDoctor.AutoSize = true;
            this.lblDoctor.Location = new System.Drawing.Point(12, 231);
            this.lblDoctor.Name = "lblDoctor";
            this.lblDoctor.Text = "医师";
            // 
            // txtDoctor
            // 
            this.txtDoctor.Location = new System.Drawing.Point(90, 228);
            this.txtDoctor.Name = "txtDoctor";
            this.txtDoctor.Size = new System.Drawing.Size(200, 21);
            this.txtDoctor.TabIndex = 9;
            // 
            // lblChecker
            // 
            this.lblChecker.AutoSize = true;
            this.lblChecker.Location = new System.Drawing.Point(12, 258);
            this.lblChecker.Name = "lblChecker";
            this.lblChecker.Text = "审核";
            // 
            // txtChecker
            // 
            this.txtChecker.Location = new System.Drawing.Point(90, 255);
            this.txtChecker.Name = "txtChecker";
            this.txtChecker.Size = new System.Drawing.Size(200, 21);
            this.txtChecker.TabIndex = 10;
            // 
            // lblTaker
            // 
            this.lblTaker.AutoSize = true;
            this.lblTaker.Location = new System.Drawing.Point(12, 285);
            this.lblTaker.Name = "lblTaker";
            this.lblTaker.Text = "调配";
            // 
            // txtTaker
            // 
            this.txtTaker.Location = new System.Drawing.Point(90, 282);
            this.txtTaker.Name = "txtTaker";
            this.txtTaker.Size = new System.Drawing.Size(200, 21);
            this.txtTaker.TabIndex = 11;
            // 
            // lblIllness
            // 
            this.lblIllness.AutoSize = true;
            this.lblIllness.Location = new System.Drawing.Point(12, 312);
            this.lblIllness.Name = "lblIllness";
            this.lblIllness.Text = "病症";
            // 
            // txtIllness
            // 
            this.txtIllness.Location = new System.Drawing.Point(90, 309);
            this.txtIllness.Name = "txtIllness";
            this.txtIllness.Size = new System.Drawing.Size(200, 21);
            this.txtIllness.TabIndex = 12;
            // 
            // lblMemo
            // 
            this.lblMemo.AutoSize = true;
            this.lblMemo.Location = new System.Drawing.Point(12, 339);
            this.lblMemo.Name = "lblMemo";
            this.lblMemo.Text = "备注";
            // 
            // txtMemo
            // 
            this.txtMemo.Location = new System.Drawing.Point(90, 336);
            this.txtMemo.Name = "txtMemo";
            this.txtMemo.Size = new System.Drawing.Size(200, 21);
            this.txtMemo.TabIndex = 13;
            // 
            // dgvMdc
            // 
            this.dgvMdc.Location = new System.Drawing.Point(300, 12);
            this.dgvMdc.Name = "dgvMdc";
            this.dgvMdc.Size = new System.Drawing.Size(300, 348);
            this.dgvMdc.TabIndex = 14;
            this.dgvMdc.AllowUserToAddRows = false;
            this.dgvMdc.AllowUserToDeleteRows = false;
            this.dgvMdc.ReadOnly = true;
            this.dgvMdc.MultiSelect = false;
            this.dgvMdc.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvMdc.RowHeadersVisible = false;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(444, 368);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 15;
            this.btnOK.Text = "登记";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(525, 368);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 16;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // RegisterPrescribeFrm
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(612, 403);
            this.Controls.Add(this.lblConsumptionID);
            this.Controls.Add(this.txtConsumptionID);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.rdbMan);
            this.Controls.Add(this.rdbWoman);
            this.Controls.Add(this.lblAge);
            this.Controls.Add(this.nudAge);
            this.Controls.Add(this.lblTelephone);
            this.Controls.Add(this.txtTelephone);
            this.Controls.Add(this.lblAddress);
            this.Controls.Add(this.txtAddress);
            this.Controls.Add(this.lblRegAddress);
            this.Controls.Add(this.txtRegAddress);
            this.Controls.Add(this.lblRegPartType);
            this.Controls.Add(this.txtRegPartType);
            this.Controls.Add(this.lblDoctor);
            this.Controls.Add(this.txtDoctor);
            this.Controls.Add(this.lblChecker);
            this.Controls.Add(this.txtChecker);
            this.Controls.Add(this.lblTaker);
            this.Controls.Add(this.txtTaker);
            this.Controls.Add(this.lblIllness);
            this.Controls.Add(this.txtIllness);
            this.Controls.Add(this.lblMemo);
            this.Controls.Add(this.txtMemo);
            this.Controls.Add(this.dgvMdc);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RegisterPrescribeFrm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "处方登记";
            ((System.ComponentModel.ISupportInitialize)(this.nudAge)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMdc)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblConsumptionID;
        private System.Windows.Forms.TextBox txtConsumptionID;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.RadioButton rdbMan;
        private System.Windows.Forms.RadioButton rdbWoman;
        private System.Windows.Forms.Label lblAge;
        private System.Windows.Forms.NumericUpDown nudAge;
        private System.Windows.Forms.Label lblTelephone;
        private System.Windows.Forms.TextBox txtTelephone;
        private System.Windows.Forms.Label lblAddress;
        private System.Windows.Forms.TextBox txtAddress;
        private System.Windows.Forms.Label lblRegAddress;
        private System.Windows.Forms.TextBox txtRegAddress;
        private System.Windows.Forms.Label lblRegPartType;
        private System.Windows.Forms.TextBox txtRegPartType;
        private System.Windows.Forms.Label lblDoctor;
        private System.Windows.Forms.TextBox txtDoctor;
        private System.Windows.Forms.Label lblChecker;
        private System.Windows.Forms.TextBox txtChecker;
        private System.Windows.Forms.Label lblTaker;
        private System.Windows.Forms.TextBox txtTaker;
        private System.Windows.Forms.Label lblIllness;
        private System.Windows.Forms.TextBox txtIllness;
        private System.Windows.Forms.Label lblMemo;
        private System.Windows.Forms.TextBox txtMemo;
        private System.Windows.Forms.DataGridView dgvMdc;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
