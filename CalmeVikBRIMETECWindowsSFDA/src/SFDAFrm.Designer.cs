namespace CalmeVik.BRIMETEC.Windows.SFDA
{
    partial class SFDAFrm
    {
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SFDAFrm));
            this.tbcMdcBusiness = new System.Windows.Forms.TabControl();
            this.tbpMdcPurchase = new System.Windows.Forms.TabPage();
            this.dgvMdcPurchase = new System.Windows.Forms.DataGridView();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtMdcPurchaseWorker = new System.Windows.Forms.TextBox();
            this.txtMdcPurchaseInStorageDate = new System.Windows.Forms.TextBox();
            this.txtMdcPurchaseDrugForm = new System.Windows.Forms.TextBox();
            this.txtMdcPurchaseSupplyFactory = new System.Windows.Forms.TextBox();
            this.txtMdcPurchaseProductionFactory = new System.Windows.Forms.TextBox();
            this.txtMdcPurchaseEffectiveDate = new System.Windows.Forms.TextBox();
            this.txtMdcPurchaseProductionDate = new System.Windows.Forms.TextBox();
            this.txtMdcPurchaseBatchNumber = new System.Windows.Forms.TextBox();
            this.txtMdcPurchaseStandards = new System.Windows.Forms.TextBox();
            this.txtMdcPurchaseLicenseTitle = new System.Windows.Forms.TextBox();
            this.txtMdcPurchaseUnit = new System.Windows.Forms.TextBox();
            this.txtMdcPurchaseCount = new System.Windows.Forms.TextBox();
            this.txtMdcPurchaseName = new System.Windows.Forms.TextBox();
            this.chkMdcPurchaseWorker = new System.Windows.Forms.CheckBox();
            this.chkMdcPurchaseInStorageDate = new System.Windows.Forms.CheckBox();
            this.chkMdcPurchaseDrugForm = new System.Windows.Forms.CheckBox();
            this.chkMdcPurchaseSupplyFactory = new System.Windows.Forms.CheckBox();
            this.chkMdcPurchaseProductionFactory = new System.Windows.Forms.CheckBox();
            this.txtMdcPurchaseBarCode = new System.Windows.Forms.TextBox();
            this.chkMdcPurchaseEffectiveDate = new System.Windows.Forms.CheckBox();
            this.chkMdcPurchaseProductionDate = new System.Windows.Forms.CheckBox();
            this.chkMdcPurchaseBatchNumber = new System.Windows.Forms.CheckBox();
            this.chkMdcPurchaseStandards = new System.Windows.Forms.CheckBox();
            this.chkMdcPurchaseLicenseTitle = new System.Windows.Forms.CheckBox();
            this.chkMdcPurchaseUnit = new System.Windows.Forms.CheckBox();
            this.chkMdcPurchaseCount = new System.Windows.Forms.CheckBox();
            this.chkMdcPurchaseName = new System.Windows.Forms.CheckBox();
            this.chkMdcPurchaseBarCode = new System.Windows.Forms.CheckBox();
            this.tbpMdcSell = new System.Windows.Forms.TabPage();
            this.dgvMdcSell = new System.Windows.Forms.DataGridView();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.txtMdcSellSupervisionCode = new System.Windows.Forms.TextBox();
            this.chkMdcSellSupervisionCode = new System.Windows.Forms.CheckBox();
            this.txtMdcSellConsumptionID = new System.Windows.Forms.TextBox();
            this.txtMdcSellRetailDate = new System.Windows.Forms.TextBox();
            this.txtMdcSellDrugForm = new System.Windows.Forms.TextBox();
            this.txtMdcSellSupplyFactory = new System.Windows.Forms.TextBox();
            this.txtMdcSellProductionFactory = new System.Windows.Forms.TextBox();
            this.txtMdcSellEffectiveDate = new System.Windows.Forms.TextBox();
            this.txtMdcSellProductionDate = new System.Windows.Forms.TextBox();
            this.txtMdcSellBatchNumber = new System.Windows.Forms.TextBox();
            this.txtMdcSellStandards = new System.Windows.Forms.TextBox();
            this.txtMdcSellLicenseTitle = new System.Windows.Forms.TextBox();
            this.txtMdcSellUnit = new System.Windows.Forms.TextBox();
            this.txtMdcSellCount = new System.Windows.Forms.TextBox();
            this.txtMdcSellName = new System.Windows.Forms.TextBox();
            this.chkMdcSellConsumptionID = new System.Windows.Forms.CheckBox();
            this.chkMdcSellRetailDate = new System.Windows.Forms.CheckBox();
            this.chkMdcSellDrugForm = new System.Windows.Forms.CheckBox();
            this.chkMdcSellSupplyFactory = new System.Windows.Forms.CheckBox();
            this.chkMdcSellProductionFactory = new System.Windows.Forms.CheckBox();
            this.txtMdcSellBarCode = new System.Windows.Forms.TextBox();
            this.chkMdcSellEffectiveDate = new System.Windows.Forms.CheckBox();
            this.chkMdcSellProductionDate = new System.Windows.Forms.CheckBox();
            this.chkMdcSellBatchNumber = new System.Windows.Forms.CheckBox();
            this.chkMdcSellStandards = new System.Windows.Forms.CheckBox();
            this.chkMdcSellLicenseTitle = new System.Windows.Forms.CheckBox();
            this.chkMdcSellUnit = new System.Windows.Forms.CheckBox();
            this.chkMdcSellCount = new System.Windows.Forms.CheckBox();
            this.chkMdcSellName = new System.Windows.Forms.CheckBox();
            this.chkMdcSellBarCode = new System.Windows.Forms.CheckBox();
            this.tbpMdcRoom = new System.Windows.Forms.TabPage();
            this.dgvMdcRoom = new System.Windows.Forms.DataGridView();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.txtMdcRoomInStorageDate = new System.Windows.Forms.TextBox();
            this.txtMdcRoomDrugForm = new System.Windows.Forms.TextBox();
            this.txtMdcRoomSupplyFactory = new System.Windows.Forms.TextBox();
            this.txtMdcRoomProductionFactory = new System.Windows.Forms.TextBox();
            this.txtMdcRoomEffectiveDate = new System.Windows.Forms.TextBox();
            this.txtMdcRoomProductionDate = new System.Windows.Forms.TextBox();
            this.txtMdcRoomBatchNumber = new System.Windows.Forms.TextBox();
            this.txtMdcRoomStandards = new System.Windows.Forms.TextBox();
            this.txtMdcRoomLicenseTitle = new System.Windows.Forms.TextBox();
            this.txtMdcRoomUnit = new System.Windows.Forms.TextBox();
            this.txtMdcRoomCount = new System.Windows.Forms.TextBox();
            this.txtMdcRoomName = new System.Windows.Forms.TextBox();
            this.chkMdcRoomInStorageDate = new System.Windows.Forms.CheckBox();
            this.chkMdcRoomDrugForm = new System.Windows.Forms.CheckBox();
            this.chkMdcRoomSupplyFactory = new System.Windows.Forms.CheckBox();
            this.chkMdcRoomProductionFactory = new System.Windows.Forms.CheckBox();
            this.txtMdcRoomBarCode = new System.Windows.Forms.TextBox();
            this.chkMdcRoomEffectiveDate = new System.Windows.Forms.CheckBox();
            this.chkMdcRoomProductionDate = new System.Windows.Forms.CheckBox();
            this.chkMdcRoomBatchNumber = new System.Windows.Forms.CheckBox();
            this.chkMdcRoomStandards = new System.Windows.Forms.CheckBox();
            this.chkMdcRoomLicenseTitle = new System.Windows.Forms.CheckBox();
            this.chkMdcRoomUnit = new System.Windows.Forms.CheckBox();
            this.chkMdcRoomCount = new System.Windows.Forms.CheckBox();
            this.chkMdcRoomName = new System.Windows.Forms.CheckBox();
            this.chkMdcRoomBarCode = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnFindMdc = new System.Windows.Forms.Button();
            this.dtpEndMdc = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.dtpStartMdc = new System.Windows.Forms.DateTimePicker();
            this.btnToExcel = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblSDK = new System.Windows.Forms.LinkLabel();
            this.tbcMdcType = new System.Windows.Forms.TabControl();
            this.tbpMdc = new System.Windows.Forms.TabPage();
            this.tbpMdcChs = new System.Windows.Forms.TabPage();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.btnFindMdcChs = new System.Windows.Forms.Button();
            this.dtpEndMdcChs = new System.Windows.Forms.DateTimePicker();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.dtpStartMdcChs = new System.Windows.Forms.DateTimePicker();
            this.tbcMdcChsBusiness = new System.Windows.Forms.TabControl();
            this.tbpMdcChsPurchase = new System.Windows.Forms.TabPage();
            this.dgvMdcChsPurchase = new System.Windows.Forms.DataGridView();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.txtMdcChsBusinessInStorageDate = new System.Windows.Forms.TextBox();
            this.txtMdcChsBusinessSupplyFactory = new System.Windows.Forms.TextBox();
            this.txtMdcChsBusinessProductionArea = new System.Windows.Forms.TextBox();
            this.txtMdcChsBusinessStandards = new System.Windows.Forms.TextBox();
            this.txtMdcChsBusinessUnit = new System.Windows.Forms.TextBox();
            this.txtMdcChsBusinessCount = new System.Windows.Forms.TextBox();
            this.txtMdcChsBusinessName = new System.Windows.Forms.TextBox();
            this.chkMdcChsBusinessInStorageDate = new System.Windows.Forms.CheckBox();
            this.chkMdcChsBusinessSupplyFactory = new System.Windows.Forms.CheckBox();
            this.chkMdcChsBusinessProductionArea = new System.Windows.Forms.CheckBox();
            this.txtMdcChsBusinessID = new System.Windows.Forms.TextBox();
            this.chkMdcChsBusinessStandards = new System.Windows.Forms.CheckBox();
            this.chkMdcChsBusinessUnit = new System.Windows.Forms.CheckBox();
            this.chkMdcChsBusinessCount = new System.Windows.Forms.CheckBox();
            this.chkMdcChsBusinessName = new System.Windows.Forms.CheckBox();
            this.chkMdcChsBusinessID = new System.Windows.Forms.CheckBox();
            this.tbpMdcChsSell = new System.Windows.Forms.TabPage();
            this.dgvMdcChsSell = new System.Windows.Forms.DataGridView();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.txtMdcChsSellRetailDate = new System.Windows.Forms.TextBox();
            this.txtMdcChsSellSupplyFactory = new System.Windows.Forms.TextBox();
            this.txtMdcChsSellProductionArea = new System.Windows.Forms.TextBox();
            this.txtMdcChsSellStandards = new System.Windows.Forms.TextBox();
            this.txtMdcChsSellUnit = new System.Windows.Forms.TextBox();
            this.txtMdcChsSellCount = new System.Windows.Forms.TextBox();
            this.txtMdcChsSellName = new System.Windows.Forms.TextBox();
            this.chkMdcChsSellRetailDate = new System.Windows.Forms.CheckBox();
            this.chkMdcChsSellSupplyFactory = new System.Windows.Forms.CheckBox();
            this.chkMdcChsSellProductionArea = new System.Windows.Forms.CheckBox();
            this.txtMdcChsSellID = new System.Windows.Forms.TextBox();
            this.chkMdcChsSellStandards = new System.Windows.Forms.CheckBox();
            this.chkMdcChsSellUnit = new System.Windows.Forms.CheckBox();
            this.chkMdcChsSellCount = new System.Windows.Forms.CheckBox();
            this.chkMdcChsSellName = new System.Windows.Forms.CheckBox();
            this.chkMdcChsSellID = new System.Windows.Forms.CheckBox();
            this.tbpMdcChsRoom = new System.Windows.Forms.TabPage();
            this.dgvMdcChsRoom = new System.Windows.Forms.DataGridView();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.txtMdcChsRoomInStorageDate = new System.Windows.Forms.TextBox();
            this.txtMdcChsRoomSupplyFactory = new System.Windows.Forms.TextBox();
            this.txtMdcChsRoomProductionArea = new System.Windows.Forms.TextBox();
            this.txtMdcChsRoomStandards = new System.Windows.Forms.TextBox();
            this.txtMdcChsRoomUnit = new System.Windows.Forms.TextBox();
            this.txtMdcChsRoomCount = new System.Windows.Forms.TextBox();
            this.txtMdcChsRoomName = new System.Windows.Forms.TextBox();
            this.chkMdcChsRoomInStorageDate = new System.Windows.Forms.CheckBox();
            this.chkMdcChsRoomSupplyFactory = new System.Windows.Forms.CheckBox();
            this.chkMdcChsRoomProductionArea = new System.Windows.Forms.CheckBox();
            this.txtMdcChsRoomID = new System.Windows.Forms.TextBox();
            this.chkMdcChsRoomStandards = new System.Windows.Forms.CheckBox();
            this.chkMdcChsRoomUnit = new System.Windows.Forms.CheckBox();
            this.chkMdcChsRoomCount = new System.Windows.Forms.CheckBox();
            this.chkMdcChsRoomName = new System.Windows.Forms.CheckBox();
            this.chkMdcChsRoomID = new System.Windows.Forms.CheckBox();
            this.btnDefault = new System.Windows.Forms.Button();
            this.tbcMdcBusiness.SuspendLayout();
            this.tbpMdcPurchase.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMdcPurchase)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.tbpMdcSell.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMdcSell)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.tbpMdcRoom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMdcRoom)).BeginInit();
            this.groupBox4.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.tbcMdcType.SuspendLayout();
            this.tbpMdc.SuspendLayout();
            this.tbpMdcChs.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.tbcMdcChsBusiness.SuspendLayout();
            this.tbpMdcChsPurchase.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMdcChsPurchase)).BeginInit();
            this.groupBox6.SuspendLayout();
            this.tbpMdcChsSell.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMdcChsSell)).BeginInit();
            this.groupBox7.SuspendLayout();
            this.tbpMdcChsRoom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMdcChsRoom)).BeginInit();
            this.groupBox8.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbcMdcBusiness
            // 
            this.tbcMdcBusiness.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
            this.tbcMdcBusiness.Controls.Add(this.tbpMdcPurchase);
            this.tbcMdcBusiness.Controls.Add(this.tbpMdcSell);
            this.tbcMdcBusiness.Controls.Add(this.tbpMdcRoom);
            this.tbcMdcBusiness.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tbcMdcBusiness.Location = new System.Drawing.Point(3, 71);
            this.tbcMdcBusiness.Name = "tbcMdcBusiness";
            this.tbcMdcBusiness.SelectedIndex = 0;
            this.tbcMdcBusiness.Size = new System.Drawing.Size(764, 362);
            this.tbcMdcBusiness.TabIndex = 0;
            // 
            // tbpMdcPurchase
            // 
            this.tbpMdcPurchase.Controls.Add(this.dgvMdcPurchase);
            this.tbpMdcPurchase.Controls.Add(this.groupBox1);
            this.tbpMdcPurchase.Location = new System.Drawing.Point(4, 24);
            this.tbpMdcPurchase.Name = "tbpMdcPurchase";
            this.tbpMdcPurchase.Padding = new System.Windows.Forms.Padding(3);
            this.tbpMdcPurchase.Size = new System.Drawing.Size(756, 334);
            this.tbpMdcPurchase.TabIndex = 0;
            this.tbpMdcPurchase.Text = "购进药品记录";
            this.tbpMdcPurchase.UseVisualStyleBackColor = true;
            // 
            // dgvMdcPurchase
            // 
            this.dgvMdcPurchase.AllowUserToAddRows = false;
            this.dgvMdcPurchase.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvMdcPurchase.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvMdcPurchase.Location = new System.Drawing.Point(7, 157);
            this.dgvMdcPurchase.Name = "dgvMdcPurchase";
            this.dgvMdcPurchase.RowTemplate.Height = 23;
            this.dgvMdcPurchase.Size = new System.Drawing.Size(749, 177);
            this.dgvMdcPurchase.TabIndex = 1;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtMdcPurchaseWorker);
            this.groupBox1.Controls.Add(this.txtMdcPurchaseInStorageDate);
            this.groupBox1.Controls.Add(this.txtMdcPurchaseDrugForm);
            this.groupBox1.Controls.Add(this.txtMdcPurchaseSupplyFactory);
            this.groupBox1.Controls.Add(this.txtMdcPurchaseProductionFactory);
            this.groupBox1.Controls.Add(this.txtMdcPurchaseEffectiveDate);
            this.groupBox1.Controls.Add(this.txtMdcPurchaseProductionDate);
            this.groupBox1.Controls.Add(this.txtMdcPurchaseBatchNumber);
            this.groupBox1.Controls.Add(this.txtMdcPurchaseStandards);
            this.groupBox1.Controls.Add(this.txtMdcPurchaseLicenseTitle);
            this.groupBox1.Controls.Add(this.txtMdcPurchaseUnit);
            this.groupBox1.Controls.Add(this.txtMdcPurchaseCount);
            this.groupBox1.Controls.Add(this.txtMdcPurchaseName);
            this.groupBox1.Controls.Add(this.chkMdcPurchaseWorker);
            this.groupBox1.Controls.Add(this.chkMdcPurchaseInStorageDate);
            this.groupBox1.Controls.Add(this.chkMdcPurchaseDrugForm);
            this.groupBox1.Controls.Add(this.chkMdcPurchaseSupplyFactory);
            this.groupBox1.Controls.Add(this.chkMdcPurchaseProductionFactory);
            this.groupBox1.Controls.Add(this.txtMdcPurchaseBarCode);
            this.groupBox1.Controls.Add(this.chkMdcPurchaseEffectiveDate);
            this.groupBox1.Controls.Add(this.chkMdcPurchaseProductionDate);
            this.groupBox1.Controls.Add(this.chkMdcPurchaseBatchNumber);
            this.groupBox1.Controls.Add(this.chkMdcPurchaseStandards);
            this.groupBox1.Controls.Add(this.chkMdcPurchaseLicenseTitle);
            this.groupBox1.Controls.Add(this.chkMdcPurchaseUnit);
            this.groupBox1.Controls.Add(this.chkMdcPurchaseCount);
            this.groupBox1.Controls.Add(this.chkMdcPurchaseName);
            this.groupBox1.Controls.Add(this.chkMdcPurchaseBarCode);
            this.groupBox1.Location = new System.Drawing.Point(6, 6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(750, 144);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "显示字段";
            // 
            // txtMdcPurchaseWorker
            // 
            this.txtMdcPurchaseWorker.Location = new System.Drawing.Point(103, 112);
            this.txtMdcPurchaseWorker.Name = "txtMdcPurchaseWorker";
            this.txtMdcPurchaseWorker.Size = new System.Drawing.Size(100, 21);
            this.txtMdcPurchaseWorker.TabIndex = 29;
            this.txtMdcPurchaseWorker.Text = "入库人员";
            // 
            // txtMdcPurchaseInStorageDate
            // 
            this.txtMdcPurchaseInStorageDate.Location = new System.Drawing.Point(582, 89);
            this.txtMdcPurchaseInStorageDate.Name = "txtMdcPurchaseInStorageDate";
            this.txtMdcPurchaseInStorageDate.Size = new System.Drawing.Size(100, 21);
            this.txtMdcPurchaseInStorageDate.TabIndex = 28;
            this.txtMdcPurchaseInStorageDate.Text = "购进时间";
            // 
            // txtMdcPurchaseDrugForm
            // 
            this.txtMdcPurchaseDrugForm.Location = new System.Drawing.Point(582, 64);
            this.txtMdcPurchaseDrugForm.Name = "txtMdcPurchaseDrugForm";
            this.txtMdcPurchaseDrugForm.Size = new System.Drawing.Size(100, 21);
            this.txtMdcPurchaseDrugForm.TabIndex = 27;
            this.txtMdcPurchaseDrugForm.Text = "剂型";
            // 
            // txtMdcPurchaseSupplyFactory
            // 
            this.txtMdcPurchaseSupplyFactory.Location = new System.Drawing.Point(583, 39);
            this.txtMdcPurchaseSupplyFactory.Name = "txtMdcPurchaseSupplyFactory";
            this.txtMdcPurchaseSupplyFactory.Size = new System.Drawing.Size(100, 21);
            this.txtMdcPurchaseSupplyFactory.TabIndex = 26;
            this.txtMdcPurchaseSupplyFactory.Text = "供应厂商";
            // 
            // txtMdcPurchaseProductionFactory
            // 
            this.txtMdcPurchaseProductionFactory.Location = new System.Drawing.Point(582, 14);
            this.txtMdcPurchaseProductionFactory.Name = "txtMdcPurchaseProductionFactory";
            this.txtMdcPurchaseProductionFactory.Size = new System.Drawing.Size(100, 21);
            this.txtMdcPurchaseProductionFactory.TabIndex = 25;
            this.txtMdcPurchaseProductionFactory.Text = "生产厂商";
            // 
            // txtMdcPurchaseEffectiveDate
            // 
            this.txtMdcPurchaseEffectiveDate.Location = new System.Drawing.Point(345, 114);
            this.txtMdcPurchaseEffectiveDate.Name = "txtMdcPurchaseEffectiveDate";
            this.txtMdcPurchaseEffectiveDate.Size = new System.Drawing.Size(100, 21);
            this.txtMdcPurchaseEffectiveDate.TabIndex = 24;
            this.txtMdcPurchaseEffectiveDate.Text = "有效日期";
            // 
            // txtMdcPurchaseProductionDate
            // 
            this.txtMdcPurchaseProductionDate.Location = new System.Drawing.Point(345, 89);
            this.txtMdcPurchaseProductionDate.Name = "txtMdcPurchaseProductionDate";
            this.txtMdcPurchaseProductionDate.Size = new System.Drawing.Size(100, 21);
            this.txtMdcPurchaseProductionDate.TabIndex = 23;
            this.txtMdcPurchaseProductionDate.Text = "生产日期";
            // 
            // txtMdcPurchaseBatchNumber
            // 
            this.txtMdcPurchaseBatchNumber.Location = new System.Drawing.Point(345, 64);
            this.txtMdcPurchaseBatchNumber.Name = "txtMdcPurchaseBatchNumber";
            this.txtMdcPurchaseBatchNumber.Size = new System.Drawing.Size(100, 21);
            this.txtMdcPurchaseBatchNumber.TabIndex = 22;
            this.txtMdcPurchaseBatchNumber.Text = "产品批号";
            // 
            // txtMdcPurchaseStandards
            // 
            this.txtMdcPurchaseStandards.Location = new System.Drawing.Point(345, 39);
            this.txtMdcPurchaseStandards.Name = "txtMdcPurchaseStandards";
            this.txtMdcPurchaseStandards.Size = new System.Drawing.Size(100, 21);
            this.txtMdcPurchaseStandards.TabIndex = 21;
            this.txtMdcPurchaseStandards.Text = "规格";
            // 
            // txtMdcPurchaseLicenseTitle
            // 
            this.txtMdcPurchaseLicenseTitle.Location = new System.Drawing.Point(345, 14);
            this.txtMdcPurchaseLicenseTitle.Name = "txtMdcPurchaseLicenseTitle";
            this.txtMdcPurchaseLicenseTitle.Size = new System.Drawing.Size(100, 21);
            this.txtMdcPurchaseLicenseTitle.TabIndex = 20;
            this.txtMdcPurchaseLicenseTitle.Text = "批准文号";
            // 
            // txtMdcPurchaseUnit
            // 
            this.txtMdcPurchaseUnit.Location = new System.Drawing.Point(103, 88);
            this.txtMdcPurchaseUnit.Name = "txtMdcPurchaseUnit";
            this.txtMdcPurchaseUnit.Size = new System.Drawing.Size(100, 21);
            this.txtMdcPurchaseUnit.TabIndex = 19;
            this.txtMdcPurchaseUnit.Text = "单位";
            // 
            // txtMdcPurchaseCount
            // 
            this.txtMdcPurchaseCount.Location = new System.Drawing.Point(103, 64);
            this.txtMdcPurchaseCount.Name = "txtMdcPurchaseCount";
            this.txtMdcPurchaseCount.Size = new System.Drawing.Size(100, 21);
            this.txtMdcPurchaseCount.TabIndex = 18;
            this.txtMdcPurchaseCount.Text = "进货数量";
            // 
            // txtMdcPurchaseName
            // 
            this.txtMdcPurchaseName.Location = new System.Drawing.Point(103, 40);
            this.txtMdcPurchaseName.Name = "txtMdcPurchaseName";
            this.txtMdcPurchaseName.Size = new System.Drawing.Size(100, 21);
            this.txtMdcPurchaseName.TabIndex = 16;
            this.txtMdcPurchaseName.Text = "名称";
            // 
            // chkMdcPurchaseWorker
            // 
            this.chkMdcPurchaseWorker.AutoSize = true;
            this.chkMdcPurchaseWorker.Checked = true;
            this.chkMdcPurchaseWorker.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMdcPurchaseWorker.Location = new System.Drawing.Point(18, 117);
            this.chkMdcPurchaseWorker.Name = "chkMdcPurchaseWorker";
            this.chkMdcPurchaseWorker.Size = new System.Drawing.Size(72, 16);
            this.chkMdcPurchaseWorker.TabIndex = 15;
            this.chkMdcPurchaseWorker.Text = "入库人员";
            this.chkMdcPurchaseWorker.UseVisualStyleBackColor = true;
            // 
            // chkMdcPurchaseInStorageDate
            // 
            this.chkMdcPurchaseInStorageDate.AutoSize = true;
            this.chkMdcPurchaseInStorageDate.Checked = true;
            this.chkMdcPurchaseInStorageDate.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMdcPurchaseInStorageDate.Location = new System.Drawing.Point(492, 92);
            this.chkMdcPurchaseInStorageDate.Name = "chkMdcPurchaseInStorageDate";
            this.chkMdcPurchaseInStorageDate.Size = new System.Drawing.Size(72, 16);
            this.chkMdcPurchaseInStorageDate.TabIndex = 14;
            this.chkMdcPurchaseInStorageDate.Text = "入库时间";
            this.chkMdcPurchaseInStorageDate.UseVisualStyleBackColor = true;
            // 
            // chkMdcPurchaseDrugForm
            // 
            this.chkMdcPurchaseDrugForm.AutoSize = true;
            this.chkMdcPurchaseDrugForm.Checked = true;
            this.chkMdcPurchaseDrugForm.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMdcPurchaseDrugForm.Location = new System.Drawing.Point(492, 68);
            this.chkMdcPurchaseDrugForm.Name = "chkMdcPurchaseDrugForm";
            this.chkMdcPurchaseDrugForm.Size = new System.Drawing.Size(48, 16);
            this.chkMdcPurchaseDrugForm.TabIndex = 13;
            this.chkMdcPurchaseDrugForm.Text = "剂型";
            this.chkMdcPurchaseDrugForm.UseVisualStyleBackColor = true;
            // 
            // chkMdcPurchaseSupplyFactory
            // 
            this.chkMdcPurchaseSupplyFactory.AutoSize = true;
            this.chkMdcPurchaseSupplyFactory.Checked = true;
            this.chkMdcPurchaseSupplyFactory.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMdcPurchaseSupplyFactory.Location = new System.Drawing.Point(492, 45);
            this.chkMdcPurchaseSupplyFactory.Name = "chkMdcPurchaseSupplyFactory";
            this.chkMdcPurchaseSupplyFactory.Size = new System.Drawing.Size(72, 16);
            this.chkMdcPurchaseSupplyFactory.TabIndex = 12;
            this.chkMdcPurchaseSupplyFactory.Text = "供应厂商";
            this.chkMdcPurchaseSupplyFactory.UseVisualStyleBackColor = true;
            // 
            // chkMdcPurchaseProductionFactory
            // 
            this.chkMdcPurchaseProductionFactory.AutoSize = true;
            this.chkMdcPurchaseProductionFactory.Checked = true;
            this.chkMdcPurchaseProductionFactory.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMdcPurchaseProductionFactory.Location = new System.Drawing.Point(492, 18);
            this.chkMdcPurchaseProductionFactory.Name = "chkMdcPurchaseProductionFactory";
            this.chkMdcPurchaseProductionFactory.Size = new System.Drawing.Size(72, 16);
            this.chkMdcPurchaseProductionFactory.TabIndex = 11;
            this.chkMdcPurchaseProductionFactory.Text = "生产厂商";
            this.chkMdcPurchaseProductionFactory.UseVisualStyleBackColor = true;
            // 
            // txtMdcPurchaseBarCode
            // 
            this.txtMdcPurchaseBarCode.Location = new System.Drawing.Point(103, 16);
            this.txtMdcPurchaseBarCode.Name = "txtMdcPurchaseBarCode";
            this.txtMdcPurchaseBarCode.Size = new System.Drawing.Size(100, 21);
            this.txtMdcPurchaseBarCode.TabIndex = 10;
            this.txtMdcPurchaseBarCode.Text = "条形码";
            // 
            // chkMdcPurchaseEffectiveDate
            // 
            this.chkMdcPurchaseEffectiveDate.AutoSize = true;
            this.chkMdcPurchaseEffectiveDate.Checked = true;
            this.chkMdcPurchaseEffectiveDate.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMdcPurchaseEffectiveDate.Location = new System.Drawing.Point(261, 117);
            this.chkMdcPurchaseEffectiveDate.Name = "chkMdcPurchaseEffectiveDate";
            this.chkMdcPurchaseEffectiveDate.Size = new System.Drawing.Size(72, 16);
            this.chkMdcPurchaseEffectiveDate.TabIndex = 9;
            this.chkMdcPurchaseEffectiveDate.Text = "有效日期";
            this.chkMdcPurchaseEffectiveDate.UseVisualStyleBackColor = true;
            // 
            // chkMdcPurchaseProductionDate
            // 
            this.chkMdcPurchaseProductionDate.AutoSize = true;
            this.chkMdcPurchaseProductionDate.Checked = true;
            this.chkMdcPurchaseProductionDate.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMdcPurchaseProductionDate.Location = new System.Drawing.Point(261, 93);
            this.chkMdcPurchaseProductionDate.Name = "chkMdcPurchaseProductionDate";
            this.chkMdcPurchaseProductionDate.Size = new System.Drawing.Size(72, 16);
            this.chkMdcPurchaseProductionDate.TabIndex = 8;
            this.chkMdcPurchaseProductionDate.Text = "生产日期";
            this.chkMdcPurchaseProductionDate.UseVisualStyleBackColor = true;
            // 
            // chkMdcPurchaseBatchNumber
            // 
            this.chkMdcPurchaseBatchNumber.AutoSize = true;
            this.chkMdcPurchaseBatchNumber.Checked = true;
            this.chkMdcPurchaseBatchNumber.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMdcPurchaseBatchNumber.Location = new System.Drawing.Point(261, 69);
            this.chkMdcPurchaseBatchNumber.Name = "chkMdcPurchaseBatchNumber";
            this.chkMdcPurchaseBatchNumber.Size = new System.Drawing.Size(72, 16);
            this.chkMdcPurchaseBatchNumber.TabIndex = 7;
            this.chkMdcPurchaseBatchNumber.Text = "产品批号";
            this.chkMdcPurchaseBatchNumber.UseVisualStyleBackColor = true;
            // 
            // chkMdcPurchaseStandards
            // 
            this.chkMdcPurchaseStandards.AutoSize = true;
            this.chkMdcPurchaseStandards.Checked = true;
            this.chkMdcPurchaseStandards.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMdcPurchaseStandards.Location = new System.Drawing.Point(261, 42);
            this.chkMdcPurchaseStandards.Name = "chkMdcPurchaseStandards";
            this.chkMdcPurchaseStandards.Size = new System.Drawing.Size(48, 16);
            this.chkMdcPurchaseStandards.TabIndex = 6;
            this.chkMdcPurchaseStandards.Text = "规格";
            this.chkMdcPurchaseStandards.UseVisualStyleBackColor = true;
            // 
            // chkMdcPurchaseLicenseTitle
            // 
            this.chkMdcPurchaseLicenseTitle.AutoSize = true;
            this.chkMdcPurchaseLicenseTitle.Checked = true;
            this.chkMdcPurchaseLicenseTitle.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMdcPurchaseLicenseTitle.Location = new System.Drawing.Point(261, 18);
            this.chkMdcPurchaseLicenseTitle.Name = "chkMdcPurchaseLicenseTitle";
            this.chkMdcPurchaseLicenseTitle.Size = new System.Drawing.Size(72, 16);
            this.chkMdcPurchaseLicenseTitle.TabIndex = 5;
            this.chkMdcPurchaseLicenseTitle.Text = "批准文号";
            this.chkMdcPurchaseLicenseTitle.UseVisualStyleBackColor = true;
            // 
            // chkMdcPurchaseUnit
            // 
            this.chkMdcPurchaseUnit.AutoSize = true;
            this.chkMdcPurchaseUnit.Checked = true;
            this.chkMdcPurchaseUnit.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMdcPurchaseUnit.Location = new System.Drawing.Point(18, 93);
            this.chkMdcPurchaseUnit.Name = "chkMdcPurchaseUnit";
            this.chkMdcPurchaseUnit.Size = new System.Drawing.Size(48, 16);
            this.chkMdcPurchaseUnit.TabIndex = 4;
            this.chkMdcPurchaseUnit.Text = "单位";
            this.chkMdcPurchaseUnit.UseVisualStyleBackColor = true;
            // 
            // chkMdcPurchaseCount
            // 
            this.chkMdcPurchaseCount.AutoSize = true;
            this.chkMdcPurchaseCount.Checked = true;
            this.chkMdcPurchaseCount.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMdcPurchaseCount.Location = new System.Drawing.Point(18, 69);
            this.chkMdcPurchaseCount.Name = "chkMdcPurchaseCount";
            this.chkMdcPurchaseCount.Size = new System.Drawing.Size(72, 16);
            this.chkMdcPurchaseCount.TabIndex = 3;
            this.chkMdcPurchaseCount.Text = "进货数量";
            this.chkMdcPurchaseCount.UseVisualStyleBackColor = true;
            // 
            // chkMdcPurchaseName
            // 
            this.chkMdcPurchaseName.AutoSize = true;
            this.chkMdcPurchaseName.Checked = true;
            this.chkMdcPurchaseName.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMdcPurchaseName.Location = new System.Drawing.Point(18, 45);
            this.chkMdcPurchaseName.Name = "chkMdcPurchaseName";
            this.chkMdcPurchaseName.Size = new System.Drawing.Size(48, 16);
            this.chkMdcPurchaseName.TabIndex = 1;
            this.chkMdcPurchaseName.Text = "名称";
            this.chkMdcPurchaseName.UseVisualStyleBackColor = true;
            // 
            // chkMdcPurchaseBarCode
            // 
            this.chkMdcPurchaseBarCode.AutoSize = true;
            this.chkMdcPurchaseBarCode.Checked = true;
            this.chkMdcPurchaseBarCode.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMdcPurchaseBarCode.Location = new System.Drawing.Point(18, 21);
            this.chkMdcPurchaseBarCode.Name = "chkMdcPurchaseBarCode";
            this.chkMdcPurchaseBarCode.Size = new System.Drawing.Size(60, 16);
            this.chkMdcPurchaseBarCode.TabIndex = 0;
            this.chkMdcPurchaseBarCode.Text = "条形码";
            this.chkMdcPurchaseBarCode.UseVisualStyleBackColor = true;
            // 
            // tbpMdcSell
            // 
            this.tbpMdcSell.Controls.Add(this.dgvMdcSell);
            this.tbpMdcSell.Controls.Add(this.groupBox3);
            this.tbpMdcSell.Location = new System.Drawing.Point(4, 24);
            this.tbpMdcSell.Name = "tbpMdcSell";
            this.tbpMdcSell.Padding = new System.Windows.Forms.Padding(3);
            this.tbpMdcSell.Size = new System.Drawing.Size(756, 334);
            this.tbpMdcSell.TabIndex = 1;
            this.tbpMdcSell.Text = "销售药品记录";
            this.tbpMdcSell.UseVisualStyleBackColor = true;
            // 
            // dgvMdcSell
            // 
            this.dgvMdcSell.AllowUserToAddRows = false;
            this.dgvMdcSell.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvMdcSell.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvMdcSell.Location = new System.Drawing.Point(4, 152);
            this.dgvMdcSell.Name = "dgvMdcSell";
            this.dgvMdcSell.RowTemplate.Height = 23;
            this.dgvMdcSell.Size = new System.Drawing.Size(749, 181);
            this.dgvMdcSell.TabIndex = 5;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.txtMdcSellSupervisionCode);
            this.groupBox3.Controls.Add(this.chkMdcSellSupervisionCode);
            this.groupBox3.Controls.Add(this.txtMdcSellConsumptionID);
            this.groupBox3.Controls.Add(this.txtMdcSellRetailDate);
            this.groupBox3.Controls.Add(this.txtMdcSellDrugForm);
            this.groupBox3.Controls.Add(this.txtMdcSellSupplyFactory);
            this.groupBox3.Controls.Add(this.txtMdcSellProductionFactory);
            this.groupBox3.Controls.Add(this.txtMdcSellEffectiveDate);
            this.groupBox3.Controls.Add(this.txtMdcSellProductionDate);
            this.groupBox3.Controls.Add(this.txtMdcSellBatchNumber);
            this.groupBox3.Controls.Add(this.txtMdcSellStandards);
            this.groupBox3.Controls.Add(this.txtMdcSellLicenseTitle);
            this.groupBox3.Controls.Add(this.txtMdcSellUnit);
            this.groupBox3.Controls.Add(this.txtMdcSellCount);
            this.groupBox3.Controls.Add(this.txtMdcSellName);
            this.groupBox3.Controls.Add(this.chkMdcSellConsumptionID);
            this.groupBox3.Controls.Add(this.chkMdcSellRetailDate);
            this.groupBox3.Controls.Add(this.chkMdcSellDrugForm);
            this.groupBox3.Controls.Add(this.chkMdcSellSupplyFactory);
            this.groupBox3.Controls.Add(this.chkMdcSellProductionFactory);
            this.groupBox3.Controls.Add(this.txtMdcSellBarCode);
            this.groupBox3.Controls.Add(this.chkMdcSellEffectiveDate);
            this.groupBox3.Controls.Add(this.chkMdcSellProductionDate);
            this.groupBox3.Controls.Add(this.chkMdcSellBatchNumber);
            this.groupBox3.Controls.Add(this.chkMdcSellStandards);
            this.groupBox3.Controls.Add(this.chkMdcSellLicenseTitle);
            this.groupBox3.Controls.Add(this.chkMdcSellUnit);
            this.groupBox3.Controls.Add(this.chkMdcSellCount);
            this.groupBox3.Controls.Add(this.chkMdcSellName);
            this.groupBox3.Controls.Add(this.chkMdcSellBarCode);
            this.groupBox3.Location = new System.Drawing.Point(3, 1);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(750, 144);
            this.groupBox3.TabIndex = 4;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "显示字段";
            // 
            // txtMdcSellSupervisionCode
            // 
            this.txtMdcSellSupervisionCode.Location = new System.Drawing.Point(583, 116);
            this.txtMdcSellSupervisionCode.Name = "txtMdcSellSupervisionCode";
            this.txtMdcSellSupervisionCode.Size = new System.Drawing.Size(100, 21);
            this.txtMdcSellSupervisionCode.TabIndex = 31;
            this.txtMdcSellSupervisionCode.Text = "监管码";
            // 
            // chkMdcSellSupervisionCode
            // 
            this.chkMdcSellSupervisionCode.AutoSize = true;
            this.chkMdcSellSupervisionCode.Checked = true;
            this.chkMdcSellSupervisionCode.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMdcSellSupervisionCode.Location = new System.Drawing.Point(493, 119);
            this.chkMdcSellSupervisionCode.Name = "chkMdcSellSupervisionCode";
            this.chkMdcSellSupervisionCode.Size = new System.Drawing.Size(60, 16);
            this.chkMdcSellSupervisionCode.TabIndex = 30;
            this.chkMdcSellSupervisionCode.Text = "监管码";
            this.chkMdcSellSupervisionCode.UseVisualStyleBackColor = true;
            // 
            // txtMdcSellConsumptionID
            // 
            this.txtMdcSellConsumptionID.Location = new System.Drawing.Point(103, 114);
            this.txtMdcSellConsumptionID.Name = "txtMdcSellConsumptionID";
            this.txtMdcSellConsumptionID.Size = new System.Drawing.Size(100, 21);
            this.txtMdcSellConsumptionID.TabIndex = 29;
            this.txtMdcSellConsumptionID.Text = "销售单号";
            // 
            // txtMdcSellRetailDate
            // 
            this.txtMdcSellRetailDate.Location = new System.Drawing.Point(582, 90);
            this.txtMdcSellRetailDate.Name = "txtMdcSellRetailDate";
            this.txtMdcSellRetailDate.Size = new System.Drawing.Size(100, 21);
            this.txtMdcSellRetailDate.TabIndex = 28;
            this.txtMdcSellRetailDate.Text = "销售时间";
            // 
            // txtMdcSellDrugForm
            // 
            this.txtMdcSellDrugForm.Location = new System.Drawing.Point(582, 66);
            this.txtMdcSellDrugForm.Name = "txtMdcSellDrugForm";
            this.txtMdcSellDrugForm.Size = new System.Drawing.Size(100, 21);
            this.txtMdcSellDrugForm.TabIndex = 27;
            this.txtMdcSellDrugForm.Text = "剂型";
            // 
            // txtMdcSellSupplyFactory
            // 
            this.txtMdcSellSupplyFactory.Location = new System.Drawing.Point(582, 43);
            this.txtMdcSellSupplyFactory.Name = "txtMdcSellSupplyFactory";
            this.txtMdcSellSupplyFactory.Size = new System.Drawing.Size(100, 21);
            this.txtMdcSellSupplyFactory.TabIndex = 26;
            this.txtMdcSellSupplyFactory.Text = "供应厂商";
            // 
            // txtMdcSellProductionFactory
            // 
            this.txtMdcSellProductionFactory.Location = new System.Drawing.Point(582, 18);
            this.txtMdcSellProductionFactory.Name = "txtMdcSellProductionFactory";
            this.txtMdcSellProductionFactory.Size = new System.Drawing.Size(100, 21);
            this.txtMdcSellProductionFactory.TabIndex = 25;
            this.txtMdcSellProductionFactory.Text = "生产厂商";
            // 
            // txtMdcSellEffectiveDate
            // 
            this.txtMdcSellEffectiveDate.Location = new System.Drawing.Point(345, 115);
            this.txtMdcSellEffectiveDate.Name = "txtMdcSellEffectiveDate";
            this.txtMdcSellEffectiveDate.Size = new System.Drawing.Size(100, 21);
            this.txtMdcSellEffectiveDate.TabIndex = 24;
            this.txtMdcSellEffectiveDate.Text = "有效日期";
            // 
            // txtMdcSellProductionDate
            // 
            this.txtMdcSellProductionDate.Location = new System.Drawing.Point(345, 91);
            this.txtMdcSellProductionDate.Name = "txtMdcSellProductionDate";
            this.txtMdcSellProductionDate.Size = new System.Drawing.Size(100, 21);
            this.txtMdcSellProductionDate.TabIndex = 23;
            this.txtMdcSellProductionDate.Text = "生产日期";
            // 
            // txtMdcSellBatchNumber
            // 
            this.txtMdcSellBatchNumber.Location = new System.Drawing.Point(345, 67);
            this.txtMdcSellBatchNumber.Name = "txtMdcSellBatchNumber";
            this.txtMdcSellBatchNumber.Size = new System.Drawing.Size(100, 21);
            this.txtMdcSellBatchNumber.TabIndex = 22;
            this.txtMdcSellBatchNumber.Text = "产品批号";
            // 
            // txtMdcSellStandards
            // 
            this.txtMdcSellStandards.Location = new System.Drawing.Point(345, 43);
            this.txtMdcSellStandards.Name = "txtMdcSellStandards";
            this.txtMdcSellStandards.Size = new System.Drawing.Size(100, 21);
            this.txtMdcSellStandards.TabIndex = 21;
            this.txtMdcSellStandards.Text = "规格";
            // 
            // txtMdcSellLicenseTitle
            // 
            this.txtMdcSellLicenseTitle.Location = new System.Drawing.Point(345, 19);
            this.txtMdcSellLicenseTitle.Name = "txtMdcSellLicenseTitle";
            this.txtMdcSellLicenseTitle.Size = new System.Drawing.Size(100, 21);
            this.txtMdcSellLicenseTitle.TabIndex = 20;
            this.txtMdcSellLicenseTitle.Text = "批准文号";
            // 
            // txtMdcSellUnit
            // 
            this.txtMdcSellUnit.Location = new System.Drawing.Point(103, 90);
            this.txtMdcSellUnit.Name = "txtMdcSellUnit";
            this.txtMdcSellUnit.Size = new System.Drawing.Size(100, 21);
            this.txtMdcSellUnit.TabIndex = 19;
            this.txtMdcSellUnit.Text = "单位";
            // 
            // txtMdcSellCount
            // 
            this.txtMdcSellCount.Location = new System.Drawing.Point(103, 66);
            this.txtMdcSellCount.Name = "txtMdcSellCount";
            this.txtMdcSellCount.Size = new System.Drawing.Size(100, 21);
            this.txtMdcSellCount.TabIndex = 18;
            this.txtMdcSellCount.Text = "销售数量";
            // 
            // txtMdcSellName
            // 
            this.txtMdcSellName.Location = new System.Drawing.Point(103, 42);
            this.txtMdcSellName.Name = "txtMdcSellName";
            this.txtMdcSellName.Size = new System.Drawing.Size(100, 21);
            this.txtMdcSellName.TabIndex = 16;
            this.txtMdcSellName.Text = "名称";
            // 
            // chkMdcSellConsumptionID
            // 
            this.chkMdcSellConsumptionID.AutoSize = true;
            this.chkMdcSellConsumptionID.Checked = true;
            this.chkMdcSellConsumptionID.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMdcSellConsumptionID.Location = new System.Drawing.Point(18, 117);
            this.chkMdcSellConsumptionID.Name = "chkMdcSellConsumptionID";
            this.chkMdcSellConsumptionID.Size = new System.Drawing.Size(72, 16);
            this.chkMdcSellConsumptionID.TabIndex = 15;
            this.chkMdcSellConsumptionID.Text = "销售单号";
            this.chkMdcSellConsumptionID.UseVisualStyleBackColor = true;
            // 
            // chkMdcSellRetailDate
            // 
            this.chkMdcSellRetailDate.AutoSize = true;
            this.chkMdcSellRetailDate.Checked = true;
            this.chkMdcSellRetailDate.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMdcSellRetailDate.Location = new System.Drawing.Point(492, 93);
            this.chkMdcSellRetailDate.Name = "chkMdcSellRetailDate";
            this.chkMdcSellRetailDate.Size = new System.Drawing.Size(72, 16);
            this.chkMdcSellRetailDate.TabIndex = 14;
            this.chkMdcSellRetailDate.Text = "销售时间";
            this.chkMdcSellRetailDate.UseVisualStyleBackColor = true;
            // 
            // chkMdcSellDrugForm
            // 
            this.chkMdcSellDrugForm.AutoSize = true;
            this.chkMdcSellDrugForm.Checked = true;
            this.chkMdcSellDrugForm.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMdcSellDrugForm.Location = new System.Drawing.Point(492, 68);
            this.chkMdcSellDrugForm.Name = "chkMdcSellDrugForm";
            this.chkMdcSellDrugForm.Size = new System.Drawing.Size(48, 16);
            this.chkMdcSellDrugForm.TabIndex = 13;
            this.chkMdcSellDrugForm.Text = "剂型";
            this.chkMdcSellDrugForm.UseVisualStyleBackColor = true;
            // 
            // chkMdcSellSupplyFactory
            // 
            this.chkMdcSellSupplyFactory.AutoSize = true;
            this.chkMdcSellSupplyFactory.Checked = true;
            this.chkMdcSellSupplyFactory.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMdcSellSupplyFactory.Location = new System.Drawing.Point(492, 45);
            this.chkMdcSellSupplyFactory.Name = "chkMdcSellSupplyFactory";
            this.chkMdcSellSupplyFactory.Size = new System.Drawing.Size(72, 16);
            this.chkMdcSellSupplyFactory.TabIndex = 12;
            this.chkMdcSellSupplyFactory.Text = "供应厂商";
            this.chkMdcSellSupplyFactory.UseVisualStyleBackColor = true;
            // 
            // chkMdcSellProductionFactory
            // 
            this.chkMdcSellProductionFactory.AutoSize = true;
            this.chkMdcSellProductionFactory.Checked = true;
            this.chkMdcSellProductionFactory.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMdcSellProductionFactory.Location = new System.Drawing.Point(492, 21);
            this.chkMdcSellProductionFactory.Name = "chkMdcSellProductionFactory";
            this.chkMdcSellProductionFactory.Size = new System.Drawing.Size(72, 16);
            this.chkMdcSellProductionFactory.TabIndex = 11;
            this.chkMdcSellProductionFactory.Text = "生产厂商";
            this.chkMdcSellProductionFactory.UseVisualStyleBackColor = true;
            // 
            // txtMdcSellBarCode
            // 
            this.txtMdcSellBarCode.Location = new System.Drawing.Point(103, 18);
            this.txtMdcSellBarCode.Name = "txtMdcSellBarCode";
            this.txtMdcSellBarCode.Size = new System.Drawing.Size(100, 21);
            this.txtMdcSellBarCode.TabIndex = 10;
            this.txtMdcSellBarCode.Text = "条形码";
            // 
            // chkMdcSellEffectiveDate
            // 
            this.chkMdcSellEffectiveDate.AutoSize = true;
            this.chkMdcSellEffectiveDate.Checked = true;
            this.chkMdcSellEffectiveDate.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMdcSellEffectiveDate.Location = new System.Drawing.Point(261, 117);
            this.chkMdcSellEffectiveDate.Name = "chkMdcSellEffectiveDate";
            this.chkMdcSellEffectiveDate.Size = new System.Drawing.Size(72, 16);
            this.chkMdcSellEffectiveDate.TabIndex = 9;
            this.chkMdcSellEffectiveDate.Text = "有效日期";
            this.chkMdcSellEffectiveDate.UseVisualStyleBackColor = true;
            // 
            // chkMdcSellProductionDate
            // 
            this.chkMdcSellProductionDate.AutoSize = true;
            this.chkMdcSellProductionDate.Checked = true;
            this.chkMdcSellProductionDate.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMdcSellProductionDate.Location = new System.Drawing.Point(261, 93);
            this.chkMdcSellProductionDate.Name = "chkMdcSellProductionDate";
            this.chkMdcSellProductionDate.Size = new System.Drawing.Size(72, 16);
            this.chkMdcSellProductionDate.TabIndex = 8;
            this.chkMdcSellProductionDate.Text = "生产日期";
            this.chkMdcSellProductionDate.UseVisualStyleBackColor = true;
            // 
            // chkMdcSellBatchNumber
            // 
            this.chkMdcSellBatchNumber.AutoSize = true;
            this.chkMdcSellBatchNumber.Checked = true;
            this.chkMdcSellBatchNumber.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMdcSellBatchNumber.Location = new System.Drawing.Point(261, 69);
            this.chkMdcSellBatchNumber.Name = "chkMdcSellBatchNumber";
            this.chkMdcSellBatchNumber.Size = new System.Drawing.Size(72, 16);
            this.chkMdcSellBatchNumber.TabIndex = 7;
            this.chkMdcSellBatchNumber.Text = "产品批号";
            this.chkMdcSellBatchNumber.UseVisualStyleBackColor = true;
            // 
            // chkMdcSellStandards
            // 
            this.chkMdcSellStandards.AutoSize = true;
            this.chkMdcSellStandards.Checked = true;
            this.chkMdcSellStandards.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMdcSellStandards.Location = new System.Drawing.Point(261, 45);
            this.chkMdcSellStandards.Name = "chkMdcSellStandards";
            this.chkMdcSellStandards.Size = new System.Drawing.Size(48, 16);
            this.chkMdcSellStandards.TabIndex = 6;
            this.chkMdcSellStandards.Text = "规格";
            this.chkMdcSellStandards.UseVisualStyleBackColor = true;
            // 
            // chkMdcSellLicenseTitle
            // 
            this.chkMdcSellLicenseTitle.AutoSize = true;
            this.chkMdcSellLicenseTitle.Checked = true;
            this.chkMdcSellLicenseTitle.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMdcSellLicenseTitle.Location = new System.Drawing.Point(261, 21);
            this.chkMdcSellLicenseTitle.Name = "chkMdcSellLicenseTitle";
            this.chkMdcSellLicenseTitle.Size = new System.Drawing.Size(72, 16);
            this.chkMdcSellLicenseTitle.TabIndex = 5;
            this.chkMdcSellLicenseTitle.Text = "批准文号";
            this.chkMdcSellLicenseTitle.UseVisualStyleBackColor = true;
            // 
            // chkMdcSellUnit
            // 
            this.chkMdcSellUnit.AutoSize = true;
            this.chkMdcSellUnit.Checked = true;
            this.chkMdcSellUnit.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMdcSellUnit.Location = new System.Drawing.Point(18, 93);
            this.chkMdcSellUnit.Name = "chkMdcSellUnit";
            this.chkMdcSellUnit.Size = new System.Drawing.Size(48, 16);
            this.chkMdcSellUnit.TabIndex = 4;
            this.chkMdcSellUnit.Text = "单位";
            this.chkMdcSellUnit.UseVisualStyleBackColor = true;
            // 
            // chkMdcSellCount
            // 
            this.chkMdcSellCount.AutoSize = true;
            this.chkMdcSellCount.Checked = true;
            this.chkMdcSellCount.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMdcSellCount.Location = new System.Drawing.Point(18, 69);
            this.chkMdcSellCount.Name = "chkMdcSellCount";
            this.chkMdcSellCount.Size = new System.Drawing.Size(72, 16);
            this.chkMdcSellCount.TabIndex = 3;
            this.chkMdcSellCount.Text = "销售数量";
            this.chkMdcSellCount.UseVisualStyleBackColor = true;
            // 
            // chkMdcSellName
            // 
            this.chkMdcSellName.AutoSize = true;
            this.chkMdcSellName.Checked = true;
            this.chkMdcSellName.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMdcSellName.Location = new System.Drawing.Point(18, 45);
            this.chkMdcSellName.Name = "chkMdcSellName";
            this.chkMdcSellName.Size = new System.Drawing.Size(48, 16);
            this.chkMdcSellName.TabIndex = 1;
            this.chkMdcSellName.Text = "名称";
            this.chkMdcSellName.UseVisualStyleBackColor = true;
            // 
            // chkMdcSellBarCode
            // 
            this.chkMdcSellBarCode.AutoSize = true;
            this.chkMdcSellBarCode.Checked = true;
            this.chkMdcSellBarCode.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMdcSellBarCode.Location = new System.Drawing.Point(18, 21);
            this.chkMdcSellBarCode.Name = "chkMdcSellBarCode";
            this.chkMdcSellBarCode.Size = new System.Drawing.Size(60, 16);
            this.chkMdcSellBarCode.TabIndex = 0;
            this.chkMdcSellBarCode.Text = "条形码";
            this.chkMdcSellBarCode.UseVisualStyleBackColor = true;
            // 
            // tbpMdcRoom
            // 
            this.tbpMdcRoom.Controls.Add(this.dgvMdcRoom);
            this.tbpMdcRoom.Controls.Add(this.groupBox4);
            this.tbpMdcRoom.Location = new System.Drawing.Point(4, 24);
            this.tbpMdcRoom.Name = "tbpMdcRoom";
            this.tbpMdcRoom.Size = new System.Drawing.Size(756, 334);
            this.tbpMdcRoom.TabIndex = 2;
            this.tbpMdcRoom.Text = "库存药品记录";
            this.tbpMdcRoom.UseVisualStyleBackColor = true;
            // 
            // dgvMdcRoom
            // 
            this.dgvMdcRoom.AllowUserToAddRows = false;
            this.dgvMdcRoom.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvMdcRoom.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvMdcRoom.Location = new System.Drawing.Point(4, 152);
            this.dgvMdcRoom.Name = "dgvMdcRoom";
            this.dgvMdcRoom.RowTemplate.Height = 23;
            this.dgvMdcRoom.Size = new System.Drawing.Size(749, 181);
            this.dgvMdcRoom.TabIndex = 5;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.txtMdcRoomInStorageDate);
            this.groupBox4.Controls.Add(this.txtMdcRoomDrugForm);
            this.groupBox4.Controls.Add(this.txtMdcRoomSupplyFactory);
            this.groupBox4.Controls.Add(this.txtMdcRoomProductionFactory);
            this.groupBox4.Controls.Add(this.txtMdcRoomEffectiveDate);
            this.groupBox4.Controls.Add(this.txtMdcRoomProductionDate);
            this.groupBox4.Controls.Add(this.txtMdcRoomBatchNumber);
            this.groupBox4.Controls.Add(this.txtMdcRoomStandards);
            this.groupBox4.Controls.Add(this.txtMdcRoomLicenseTitle);
            this.groupBox4.Controls.Add(this.txtMdcRoomUnit);
            this.groupBox4.Controls.Add(this.txtMdcRoomCount);
            this.groupBox4.Controls.Add(this.txtMdcRoomName);
            this.groupBox4.Controls.Add(this.chkMdcRoomInStorageDate);
            this.groupBox4.Controls.Add(this.chkMdcRoomDrugForm);
            this.groupBox4.Controls.Add(this.chkMdcRoomSupplyFactory);
            this.groupBox4.Controls.Add(this.chkMdcRoomProductionFactory);
            this.groupBox4.Controls.Add(this.txtMdcRoomBarCode);
            this.groupBox4.Controls.Add(this.chkMdcRoomEffectiveDate);
            this.groupBox4.Controls.Add(this.chkMdcRoomProductionDate);
            this.groupBox4.Controls.Add(this.chkMdcRoomBatchNumber);
            this.groupBox4.Controls.Add(this.chkMdcRoomStandards);
            this.groupBox4.Controls.Add(this.chkMdcRoomLicenseTitle);
            this.groupBox4.Controls.Add(this.chkMdcRoomUnit);
            this.groupBox4.Controls.Add(this.chkMdcRoomCount);
            this.groupBox4.Controls.Add(this.chkMdcRoomName);
            this.groupBox4.Controls.Add(this.chkMdcRoomBarCode);
            this.groupBox4.Location = new System.Drawing.Point(3, 1);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(750, 144);
            this.groupBox4.TabIndex = 4;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "显示字段";
            // 
            // txtMdcRoomInStorageDate
            // 
            this.txtMdcRoomInStorageDate.Location = new System.Drawing.Point(103, 115);
            this.txtMdcRoomInStorageDate.Name = "txtMdcRoomInStorageDate";
            this.txtMdcRoomInStorageDate.Size = new System.Drawing.Size(100, 21);
            this.txtMdcRoomInStorageDate.TabIndex = 28;
            this.txtMdcRoomInStorageDate.Text = "入库时间";
            // 
            // txtMdcRoomDrugForm
            // 
            this.txtMdcRoomDrugForm.Location = new System.Drawing.Point(583, 67);
            this.txtMdcRoomDrugForm.Name = "txtMdcRoomDrugForm";
            this.txtMdcRoomDrugForm.Size = new System.Drawing.Size(100, 21);
            this.txtMdcRoomDrugForm.TabIndex = 27;
            this.txtMdcRoomDrugForm.Text = "剂型";
            // 
            // txtMdcRoomSupplyFactory
            // 
            this.txtMdcRoomSupplyFactory.Location = new System.Drawing.Point(583, 43);
            this.txtMdcRoomSupplyFactory.Name = "txtMdcRoomSupplyFactory";
            this.txtMdcRoomSupplyFactory.Size = new System.Drawing.Size(100, 21);
            this.txtMdcRoomSupplyFactory.TabIndex = 26;
            this.txtMdcRoomSupplyFactory.Text = "供应厂商";
            // 
            // txtMdcRoomProductionFactory
            // 
            this.txtMdcRoomProductionFactory.Location = new System.Drawing.Point(583, 19);
            this.txtMdcRoomProductionFactory.Name = "txtMdcRoomProductionFactory";
            this.txtMdcRoomProductionFactory.Size = new System.Drawing.Size(100, 21);
            this.txtMdcRoomProductionFactory.TabIndex = 25;
            this.txtMdcRoomProductionFactory.Text = "生产厂商";
            // 
            // txtMdcRoomEffectiveDate
            // 
            this.txtMdcRoomEffectiveDate.Location = new System.Drawing.Point(345, 115);
            this.txtMdcRoomEffectiveDate.Name = "txtMdcRoomEffectiveDate";
            this.txtMdcRoomEffectiveDate.Size = new System.Drawing.Size(100, 21);
            this.txtMdcRoomEffectiveDate.TabIndex = 24;
            this.txtMdcRoomEffectiveDate.Text = "有效日期";
            // 
            // txtMdcRoomProductionDate
            // 
            this.txtMdcRoomProductionDate.Location = new System.Drawing.Point(345, 91);
            this.txtMdcRoomProductionDate.Name = "txtMdcRoomProductionDate";
            this.txtMdcRoomProductionDate.Size = new System.Drawing.Size(100, 21);
            this.txtMdcRoomProductionDate.TabIndex = 23;
            this.txtMdcRoomProductionDate.Text = "生产日期";
            // 
            // txtMdcRoomBatchNumber
            // 
            this.txtMdcRoomBatchNumber.Location = new System.Drawing.Point(345, 68);
            this.txtMdcRoomBatchNumber.Name = "txtMdcRoomBatchNumber";
            this.txtMdcRoomBatchNumber.Size = new System.Drawing.Size(100, 21);
            this.txtMdcRoomBatchNumber.TabIndex = 22;
            this.txtMdcRoomBatchNumber.Text = "产品批号";
            // 
            // txtMdcRoomStandards
            // 
            this.txtMdcRoomStandards.Location = new System.Drawing.Point(345, 43);
            this.txtMdcRoomStandards.Name = "txtMdcRoomStandards";
            this.txtMdcRoomStandards.Size = new System.Drawing.Size(100, 21);
            this.txtMdcRoomStandards.TabIndex = 21;
            this.txtMdcRoomStandards.Text = "规格";
            // 
            // txtMdcRoomLicenseTitle
            // 
            this.txtMdcRoomLicenseTitle.Location = new System.Drawing.Point(345, 19);
            this.txtMdcRoomLicenseTitle.Name = "txtMdcRoomLicenseTitle";
            this.txtMdcRoomLicenseTitle.Size = new System.Drawing.Size(100, 21);
            this.txtMdcRoomLicenseTitle.TabIndex = 20;
            this.txtMdcRoomLicenseTitle.Text = "批准文号";
            // 
            // txtMdcRoomUnit
            // 
            this.txtMdcRoomUnit.Location = new System.Drawing.Point(103, 91);
            this.txtMdcRoomUnit.Name = "txtMdcRoomUnit";
            this.txtMdcRoomUnit.Size = new System.Drawing.Size(100, 21);
            this.txtMdcRoomUnit.TabIndex = 19;
            this.txtMdcRoomUnit.Text = "单位";
            // 
            // txtMdcRoomCount
            // 
            this.txtMdcRoomCount.Location = new System.Drawing.Point(103, 67);
            this.txtMdcRoomCount.Name = "txtMdcRoomCount";
            this.txtMdcRoomCount.Size = new System.Drawing.Size(100, 21);
            this.txtMdcRoomCount.TabIndex = 18;
            this.txtMdcRoomCount.Text = "库存数量";
            // 
            // txtMdcRoomName
            // 
            this.txtMdcRoomName.Location = new System.Drawing.Point(103, 43);
            this.txtMdcRoomName.Name = "txtMdcRoomName";
            this.txtMdcRoomName.Size = new System.Drawing.Size(100, 21);
            this.txtMdcRoomName.TabIndex = 16;
            this.txtMdcRoomName.Text = "名称";
            // 
            // chkMdcRoomInStorageDate
            // 
            this.chkMdcRoomInStorageDate.AutoSize = true;
            this.chkMdcRoomInStorageDate.Checked = true;
            this.chkMdcRoomInStorageDate.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMdcRoomInStorageDate.Location = new System.Drawing.Point(18, 117);
            this.chkMdcRoomInStorageDate.Name = "chkMdcRoomInStorageDate";
            this.chkMdcRoomInStorageDate.Size = new System.Drawing.Size(72, 16);
            this.chkMdcRoomInStorageDate.TabIndex = 14;
            this.chkMdcRoomInStorageDate.Text = "入库时间";
            this.chkMdcRoomInStorageDate.UseVisualStyleBackColor = true;
            // 
            // chkMdcRoomDrugForm
            // 
            this.chkMdcRoomDrugForm.AutoSize = true;
            this.chkMdcRoomDrugForm.Checked = true;
            this.chkMdcRoomDrugForm.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMdcRoomDrugForm.Location = new System.Drawing.Point(492, 69);
            this.chkMdcRoomDrugForm.Name = "chkMdcRoomDrugForm";
            this.chkMdcRoomDrugForm.Size = new System.Drawing.Size(48, 16);
            this.chkMdcRoomDrugForm.TabIndex = 13;
            this.chkMdcRoomDrugForm.Text = "剂型";
            this.chkMdcRoomDrugForm.UseVisualStyleBackColor = true;
            // 
            // chkMdcRoomSupplyFactory
            // 
            this.chkMdcRoomSupplyFactory.AutoSize = true;
            this.chkMdcRoomSupplyFactory.Checked = true;
            this.chkMdcRoomSupplyFactory.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMdcRoomSupplyFactory.Location = new System.Drawing.Point(492, 45);
            this.chkMdcRoomSupplyFactory.Name = "chkMdcRoomSupplyFactory";
            this.chkMdcRoomSupplyFactory.Size = new System.Drawing.Size(72, 16);
            this.chkMdcRoomSupplyFactory.TabIndex = 12;
            this.chkMdcRoomSupplyFactory.Text = "供应厂商";
            this.chkMdcRoomSupplyFactory.UseVisualStyleBackColor = true;
            // 
            // chkMdcRoomProductionFactory
            // 
            this.chkMdcRoomProductionFactory.AutoSize = true;
            this.chkMdcRoomProductionFactory.Checked = true;
            this.chkMdcRoomProductionFactory.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMdcRoomProductionFactory.Location = new System.Drawing.Point(492, 21);
            this.chkMdcRoomProductionFactory.Name = "chkMdcRoomProductionFactory";
            this.chkMdcRoomProductionFactory.Size = new System.Drawing.Size(72, 16);
            this.chkMdcRoomProductionFactory.TabIndex = 11;
            this.chkMdcRoomProductionFactory.Text = "生产厂商";
            this.chkMdcRoomProductionFactory.UseVisualStyleBackColor = true;
            // 
            // txtMdcRoomBarCode
            // 
            this.txtMdcRoomBarCode.Location = new System.Drawing.Point(103, 19);
            this.txtMdcRoomBarCode.Name = "txtMdcRoomBarCode";
            this.txtMdcRoomBarCode.Size = new System.Drawing.Size(100, 21);
            this.txtMdcRoomBarCode.TabIndex = 10;
            this.txtMdcRoomBarCode.Text = "条形码";
            // 
            // chkMdcRoomEffectiveDate
            // 
            this.chkMdcRoomEffectiveDate.AutoSize = true;
            this.chkMdcRoomEffectiveDate.Checked = true;
            this.chkMdcRoomEffectiveDate.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMdcRoomEffectiveDate.Location = new System.Drawing.Point(261, 117);
            this.chkMdcRoomEffectiveDate.Name = "chkMdcRoomEffectiveDate";
            this.chkMdcRoomEffectiveDate.Size = new System.Drawing.Size(72, 16);
            this.chkMdcRoomEffectiveDate.TabIndex = 9;
            this.chkMdcRoomEffectiveDate.Text = "有效日期";
            this.chkMdcRoomEffectiveDate.UseVisualStyleBackColor = true;
            // 
            // chkMdcRoomProductionDate
            // 
            this.chkMdcRoomProductionDate.AutoSize = true;
            this.chkMdcRoomProductionDate.Checked = true;
            this.chkMdcRoomProductionDate.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMdcRoomProductionDate.Location = new System.Drawing.Point(261, 93);
            this.chkMdcRoomProductionDate.Name = "chkMdcRoomProductionDate";
            this.chkMdcRoomProductionDate.Size = new System.Drawing.Size(72, 16);
            this.chkMdcRoomProductionDate.TabIndex = 8;
            this.chkMdcRoomProductionDate.Text = "生产日期";
            this.chkMdcRoomProductionDate.UseVisualStyleBackColor = true;
            // 
            // chkMdcRoomBatchNumber
            // 
            this.chkMdcRoomBatchNumber.AutoSize = true;
            this.chkMdcRoomBatchNumber.Checked = true;
            this.chkMdcRoomBatchNumber.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMdcRoomBatchNumber.Location = new System.Drawing.Point(261, 69);
            this.chkMdcRoomBatchNumber.Name = "chkMdcRoomBatchNumber";
            this.chkMdcRoomBatchNumber.Size = new System.Drawing.Size(72, 16);
            this.chkMdcRoomBatchNumber.TabIndex = 7;
            this.chkMdcRoomBatchNumber.Text = "产品批号";
            this.chkMdcRoomBatchNumber.UseVisualStyleBackColor = true;
            // 
            // chkMdcRoomStandards
            // 
            this.chkMdcRoomStandards.AutoSize = true;
            this.chkMdcRoomStandards.Checked = true;
            this.chkMdcRoomStandards.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMdcRoomStandards.Location = new System.Drawing.Point(261, 45);
            this.chkMdcRoomStandards.Name = "chkMdcRoomStandards";
            this.chkMdcRoomStandards.Size = new System.Drawing.Size(48, 16);
            this.chkMdcRoomStandards.TabIndex = 6;
            this.chkMdcRoomStandards.Text = "规格";
            this.chkMdcRoomStandards.UseVisualStyleBackColor = true;
            // 
            // chkMdcRoomLicenseTitle
            // 
            this.chkMdcRoomLicenseTitle.AutoSize = true;
            this.chkMdcRoomLicenseTitle.Checked = true;
            this.chkMdcRoomLicenseTitle.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMdcRoomLicenseTitle.Location = new System.Drawing.Point(261, 21);
            this.chkMdcRoomLicenseTitle.Name = "chkMdcRoomLicenseTitle";
            this.chkMdcRoomLicenseTitle.Size = new System.Drawing.Size(72, 16);
            this.chkMdcRoomLicenseTitle.TabIndex = 5;
            this.chkMdcRoomLicenseTitle.Text = "批准文号";
            this.chkMdcRoomLicenseTitle.UseVisualStyleBackColor = true;
            // 
            // chkMdcRoomUnit
            // 
            this.chkMdcRoomUnit.AutoSize = true;
            this.chkMdcRoomUnit.Checked = true;
            this.chkMdcRoomUnit.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMdcRoomUnit.Location = new System.Drawing.Point(18, 93);
            this.chkMdcRoomUnit.Name = "chkMdcRoomUnit";
            this.chkMdcRoomUnit.Size = new System.Drawing.Size(48, 16);
            this.chkMdcRoomUnit.TabIndex = 4;
            this.chkMdcRoomUnit.Text = "单位";
            this.chkMdcRoomUnit.UseVisualStyleBackColor = true;
            // 
            // chkMdcRoomCount
            // 
            this.chkMdcRoomCount.AutoSize = true;
            this.chkMdcRoomCount.Checked = true;
            this.chkMdcRoomCount.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMdcRoomCount.Location = new System.Drawing.Point(18, 69);
            this.chkMdcRoomCount.Name = "chkMdcRoomCount";
            this.chkMdcRoomCount.Size = new System.Drawing.Size(72, 16);
            this.chkMdcRoomCount.TabIndex = 3;
            this.chkMdcRoomCount.Text = "库存数量";
            this.chkMdcRoomCount.UseVisualStyleBackColor = true;
            // 
            // chkMdcRoomName
            // 
            this.chkMdcRoomName.AutoSize = true;
            this.chkMdcRoomName.Checked = true;
            this.chkMdcRoomName.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMdcRoomName.Location = new System.Drawing.Point(18, 45);
            this.chkMdcRoomName.Name = "chkMdcRoomName";
            this.chkMdcRoomName.Size = new System.Drawing.Size(48, 16);
            this.chkMdcRoomName.TabIndex = 1;
            this.chkMdcRoomName.Text = "名称";
            this.chkMdcRoomName.UseVisualStyleBackColor = true;
            // 
            // chkMdcRoomBarCode
            // 
            this.chkMdcRoomBarCode.AutoSize = true;
            this.chkMdcRoomBarCode.Checked = true;
            this.chkMdcRoomBarCode.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMdcRoomBarCode.Location = new System.Drawing.Point(18, 21);
            this.chkMdcRoomBarCode.Name = "chkMdcRoomBarCode";
            this.chkMdcRoomBarCode.Size = new System.Drawing.Size(60, 16);
            this.chkMdcRoomBarCode.TabIndex = 0;
            this.chkMdcRoomBarCode.Text = "条形码";
            this.chkMdcRoomBarCode.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btnFindMdc);
            this.groupBox2.Controls.Add(this.dtpEndMdc);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.dtpStartMdc);
            this.groupBox2.Location = new System.Drawing.Point(7, 3);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(753, 62);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            // 
            // btnFindMdc
            // 
            this.btnFindMdc.Location = new System.Drawing.Point(639, 21);
            this.btnFindMdc.Name = "btnFindMdc";
            this.btnFindMdc.Size = new System.Drawing.Size(75, 23);
            this.btnFindMdc.TabIndex = 4;
            this.btnFindMdc.Text = "查找";
            this.btnFindMdc.UseVisualStyleBackColor = true;
            this.btnFindMdc.Click += new System.EventHandler(this.btnFindMdc_Click);
            // 
            // dtpEndMdc
            // 
            this.dtpEndMdc.Location = new System.Drawing.Point(331, 23);
            this.dtpEndMdc.Name = "dtpEndMdc";
            this.dtpEndMdc.Size = new System.Drawing.Size(108, 21);
            this.dtpEndMdc.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(272, 29);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "结束时间";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(42, 29);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "开始时间";
            // 
            // dtpStartMdc
            // 
            this.dtpStartMdc.Location = new System.Drawing.Point(102, 25);
            this.dtpStartMdc.Name = "dtpStartMdc";
            this.dtpStartMdc.Size = new System.Drawing.Size(113, 21);
            this.dtpStartMdc.TabIndex = 0;
            // 
            // btnToExcel
            // 
            this.btnToExcel.Location = new System.Drawing.Point(571, 503);
            this.btnToExcel.Name = "btnToExcel";
            this.btnToExcel.Size = new System.Drawing.Size(82, 38);
            this.btnToExcel.TabIndex = 1;
            this.btnToExcel.Text = "导出Excel";
            this.btnToExcel.UseVisualStyleBackColor = true;
            this.btnToExcel.Click += new System.EventHandler(this.btnToExcel_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(692, 503);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(82, 38);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblSDK
            // 
            this.lblSDK.AutoSize = true;
            this.lblSDK.Location = new System.Drawing.Point(23, 9);
            this.lblSDK.Name = "lblSDK";
            this.lblSDK.Size = new System.Drawing.Size(173, 12);
            this.lblSDK.TabIndex = 3;
            this.lblSDK.TabStop = true;
            this.lblSDK.Text = "药监局监管数据采集接口开发包";
            this.lblSDK.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblSDK_LinkClicked);
            // 
            // tbcMdcType
            // 
            this.tbcMdcType.Controls.Add(this.tbpMdc);
            this.tbcMdcType.Controls.Add(this.tbpMdcChs);
            this.tbcMdcType.Location = new System.Drawing.Point(9, 24);
            this.tbcMdcType.Name = "tbcMdcType";
            this.tbcMdcType.SelectedIndex = 0;
            this.tbcMdcType.Size = new System.Drawing.Size(778, 461);
            this.tbcMdcType.TabIndex = 4;
            // 
            // tbpMdc
            // 
            this.tbpMdc.Controls.Add(this.groupBox2);
            this.tbpMdc.Controls.Add(this.tbcMdcBusiness);
            this.tbpMdc.Location = new System.Drawing.Point(4, 21);
            this.tbpMdc.Name = "tbpMdc";
            this.tbpMdc.Padding = new System.Windows.Forms.Padding(3);
            this.tbpMdc.Size = new System.Drawing.Size(770, 436);
            this.tbpMdc.TabIndex = 0;
            this.tbpMdc.Text = "药品";
            this.tbpMdc.UseVisualStyleBackColor = true;
            // 
            // tbpMdcChs
            // 
            this.tbpMdcChs.Controls.Add(this.groupBox5);
            this.tbpMdcChs.Controls.Add(this.tbcMdcChsBusiness);
            this.tbpMdcChs.Location = new System.Drawing.Point(4, 21);
            this.tbpMdcChs.Name = "tbpMdcChs";
            this.tbpMdcChs.Padding = new System.Windows.Forms.Padding(3);
            this.tbpMdcChs.Size = new System.Drawing.Size(770, 436);
            this.tbpMdcChs.TabIndex = 1;
            this.tbpMdcChs.Text = "中药";
            this.tbpMdcChs.UseVisualStyleBackColor = true;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.btnFindMdcChs);
            this.groupBox5.Controls.Add(this.dtpEndMdcChs);
            this.groupBox5.Controls.Add(this.label3);
            this.groupBox5.Controls.Add(this.label4);
            this.groupBox5.Controls.Add(this.dtpStartMdcChs);
            this.groupBox5.Location = new System.Drawing.Point(7, 7);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(756, 62);
            this.groupBox5.TabIndex = 2;
            this.groupBox5.TabStop = false;
            // 
            // btnFindMdcChs
            // 
            this.btnFindMdcChs.Location = new System.Drawing.Point(639, 21);
            this.btnFindMdcChs.Name = "btnFindMdcChs";
            this.btnFindMdcChs.Size = new System.Drawing.Size(75, 23);
            this.btnFindMdcChs.TabIndex = 4;
            this.btnFindMdcChs.Text = "查找";
            this.btnFindMdcChs.UseVisualStyleBackColor = true;
            this.btnFindMdcChs.Click += new System.EventHandler(this.btnFindMdcChs_Click);
            // 
            // dtpEndMdcChs
            // 
            this.dtpEndMdcChs.Location = new System.Drawing.Point(331, 23);
            this.dtpEndMdcChs.Name = "dtpEndMdcChs";
            this.dtpEndMdcChs.Size = new System.Drawing.Size(108, 21);
            this.dtpEndMdcChs.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(272, 29);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 2;
            this.label3.Text = "结束时间";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(42, 29);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 1;
            this.label4.Text = "开始时间";
            // 
            // dtpStartMdcChs
            // 
            this.dtpStartMdcChs.Location = new System.Drawing.Point(102, 25);
            this.dtpStartMdcChs.Name = "dtpStartMdcChs";
            this.dtpStartMdcChs.Size = new System.Drawing.Size(111, 21);
            this.dtpStartMdcChs.TabIndex = 0;
            // 
            // tbcMdcChsBusiness
            // 
            this.tbcMdcChsBusiness.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
            this.tbcMdcChsBusiness.Controls.Add(this.tbpMdcChsPurchase);
            this.tbcMdcChsBusiness.Controls.Add(this.tbpMdcChsSell);
            this.tbcMdcChsBusiness.Controls.Add(this.tbpMdcChsRoom);
            this.tbcMdcChsBusiness.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tbcMdcChsBusiness.Location = new System.Drawing.Point(3, 75);
            this.tbcMdcChsBusiness.Name = "tbcMdcChsBusiness";
            this.tbcMdcChsBusiness.SelectedIndex = 0;
            this.tbcMdcChsBusiness.Size = new System.Drawing.Size(764, 358);
            this.tbcMdcChsBusiness.TabIndex = 1;
            // 
            // tbpMdcChsPurchase
            // 
            this.tbpMdcChsPurchase.Controls.Add(this.dgvMdcChsPurchase);
            this.tbpMdcChsPurchase.Controls.Add(this.groupBox6);
            this.tbpMdcChsPurchase.Location = new System.Drawing.Point(4, 24);
            this.tbpMdcChsPurchase.Name = "tbpMdcChsPurchase";
            this.tbpMdcChsPurchase.Padding = new System.Windows.Forms.Padding(3);
            this.tbpMdcChsPurchase.Size = new System.Drawing.Size(756, 330);
            this.tbpMdcChsPurchase.TabIndex = 0;
            this.tbpMdcChsPurchase.Text = "购进中药记录";
            this.tbpMdcChsPurchase.UseVisualStyleBackColor = true;
            // 
            // dgvMdcChsPurchase
            // 
            this.dgvMdcChsPurchase.AllowUserToAddRows = false;
            this.dgvMdcChsPurchase.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvMdcChsPurchase.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvMdcChsPurchase.Location = new System.Drawing.Point(1, 115);
            this.dgvMdcChsPurchase.Name = "dgvMdcChsPurchase";
            this.dgvMdcChsPurchase.RowTemplate.Height = 23;
            this.dgvMdcChsPurchase.Size = new System.Drawing.Size(756, 212);
            this.dgvMdcChsPurchase.TabIndex = 6;
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.txtMdcChsBusinessInStorageDate);
            this.groupBox6.Controls.Add(this.txtMdcChsBusinessSupplyFactory);
            this.groupBox6.Controls.Add(this.txtMdcChsBusinessProductionArea);
            this.groupBox6.Controls.Add(this.txtMdcChsBusinessStandards);
            this.groupBox6.Controls.Add(this.txtMdcChsBusinessUnit);
            this.groupBox6.Controls.Add(this.txtMdcChsBusinessCount);
            this.groupBox6.Controls.Add(this.txtMdcChsBusinessName);
            this.groupBox6.Controls.Add(this.chkMdcChsBusinessInStorageDate);
            this.groupBox6.Controls.Add(this.chkMdcChsBusinessSupplyFactory);
            this.groupBox6.Controls.Add(this.chkMdcChsBusinessProductionArea);
            this.groupBox6.Controls.Add(this.txtMdcChsBusinessID);
            this.groupBox6.Controls.Add(this.chkMdcChsBusinessStandards);
            this.groupBox6.Controls.Add(this.chkMdcChsBusinessUnit);
            this.groupBox6.Controls.Add(this.chkMdcChsBusinessCount);
            this.groupBox6.Controls.Add(this.chkMdcChsBusinessName);
            this.groupBox6.Controls.Add(this.chkMdcChsBusinessID);
            this.groupBox6.Location = new System.Drawing.Point(3, 6);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(753, 103);
            this.groupBox6.TabIndex = 5;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "显示字段";
            // 
            // txtMdcChsBusinessInStorageDate
            // 
            this.txtMdcChsBusinessInStorageDate.Location = new System.Drawing.Point(340, 71);
            this.txtMdcChsBusinessInStorageDate.Name = "txtMdcChsBusinessInStorageDate";
            this.txtMdcChsBusinessInStorageDate.Size = new System.Drawing.Size(100, 21);
            this.txtMdcChsBusinessInStorageDate.TabIndex = 28;
            this.txtMdcChsBusinessInStorageDate.Text = "入库时间";
            // 
            // txtMdcChsBusinessSupplyFactory
            // 
            this.txtMdcChsBusinessSupplyFactory.Location = new System.Drawing.Point(583, 45);
            this.txtMdcChsBusinessSupplyFactory.Name = "txtMdcChsBusinessSupplyFactory";
            this.txtMdcChsBusinessSupplyFactory.Size = new System.Drawing.Size(100, 21);
            this.txtMdcChsBusinessSupplyFactory.TabIndex = 26;
            this.txtMdcChsBusinessSupplyFactory.Text = "供应厂商";
            // 
            // txtMdcChsBusinessProductionArea
            // 
            this.txtMdcChsBusinessProductionArea.Location = new System.Drawing.Point(583, 19);
            this.txtMdcChsBusinessProductionArea.Name = "txtMdcChsBusinessProductionArea";
            this.txtMdcChsBusinessProductionArea.Size = new System.Drawing.Size(100, 21);
            this.txtMdcChsBusinessProductionArea.TabIndex = 25;
            this.txtMdcChsBusinessProductionArea.Text = "产地";
            // 
            // txtMdcChsBusinessStandards
            // 
            this.txtMdcChsBusinessStandards.Location = new System.Drawing.Point(340, 19);
            this.txtMdcChsBusinessStandards.Name = "txtMdcChsBusinessStandards";
            this.txtMdcChsBusinessStandards.Size = new System.Drawing.Size(100, 21);
            this.txtMdcChsBusinessStandards.TabIndex = 21;
            this.txtMdcChsBusinessStandards.Text = "规格";
            // 
            // txtMdcChsBusinessUnit
            // 
            this.txtMdcChsBusinessUnit.Location = new System.Drawing.Point(340, 45);
            this.txtMdcChsBusinessUnit.Name = "txtMdcChsBusinessUnit";
            this.txtMdcChsBusinessUnit.Size = new System.Drawing.Size(100, 21);
            this.txtMdcChsBusinessUnit.TabIndex = 19;
            this.txtMdcChsBusinessUnit.Text = "单位";
            // 
            // txtMdcChsBusinessCount
            // 
            this.txtMdcChsBusinessCount.Location = new System.Drawing.Point(103, 71);
            this.txtMdcChsBusinessCount.Name = "txtMdcChsBusinessCount";
            this.txtMdcChsBusinessCount.Size = new System.Drawing.Size(100, 21);
            this.txtMdcChsBusinessCount.TabIndex = 18;
            this.txtMdcChsBusinessCount.Text = "进货数量";
            // 
            // txtMdcChsBusinessName
            // 
            this.txtMdcChsBusinessName.Location = new System.Drawing.Point(103, 45);
            this.txtMdcChsBusinessName.Name = "txtMdcChsBusinessName";
            this.txtMdcChsBusinessName.Size = new System.Drawing.Size(100, 21);
            this.txtMdcChsBusinessName.TabIndex = 16;
            this.txtMdcChsBusinessName.Text = "名称";
            // 
            // chkMdcChsBusinessInStorageDate
            // 
            this.chkMdcChsBusinessInStorageDate.AutoSize = true;
            this.chkMdcChsBusinessInStorageDate.Checked = true;
            this.chkMdcChsBusinessInStorageDate.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMdcChsBusinessInStorageDate.Location = new System.Drawing.Point(262, 73);
            this.chkMdcChsBusinessInStorageDate.Name = "chkMdcChsBusinessInStorageDate";
            this.chkMdcChsBusinessInStorageDate.Size = new System.Drawing.Size(72, 16);
            this.chkMdcChsBusinessInStorageDate.TabIndex = 14;
            this.chkMdcChsBusinessInStorageDate.Text = "入库时间";
            this.chkMdcChsBusinessInStorageDate.UseVisualStyleBackColor = true;
            // 
            // chkMdcChsBusinessSupplyFactory
            // 
            this.chkMdcChsBusinessSupplyFactory.AutoSize = true;
            this.chkMdcChsBusinessSupplyFactory.Checked = true;
            this.chkMdcChsBusinessSupplyFactory.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMdcChsBusinessSupplyFactory.Location = new System.Drawing.Point(492, 47);
            this.chkMdcChsBusinessSupplyFactory.Name = "chkMdcChsBusinessSupplyFactory";
            this.chkMdcChsBusinessSupplyFactory.Size = new System.Drawing.Size(72, 16);
            this.chkMdcChsBusinessSupplyFactory.TabIndex = 12;
            this.chkMdcChsBusinessSupplyFactory.Text = "供应厂商";
            this.chkMdcChsBusinessSupplyFactory.UseVisualStyleBackColor = true;
            // 
            // chkMdcChsBusinessProductionArea
            // 
            this.chkMdcChsBusinessProductionArea.AutoSize = true;
            this.chkMdcChsBusinessProductionArea.Checked = true;
            this.chkMdcChsBusinessProductionArea.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMdcChsBusinessProductionArea.Location = new System.Drawing.Point(492, 21);
            this.chkMdcChsBusinessProductionArea.Name = "chkMdcChsBusinessProductionArea";
            this.chkMdcChsBusinessProductionArea.Size = new System.Drawing.Size(48, 16);
            this.chkMdcChsBusinessProductionArea.TabIndex = 11;
            this.chkMdcChsBusinessProductionArea.Text = "产地";
            this.chkMdcChsBusinessProductionArea.UseVisualStyleBackColor = true;
            // 
            // txtMdcChsBusinessID
            // 
            this.txtMdcChsBusinessID.Location = new System.Drawing.Point(103, 19);
            this.txtMdcChsBusinessID.Name = "txtMdcChsBusinessID";
            this.txtMdcChsBusinessID.Size = new System.Drawing.Size(100, 21);
            this.txtMdcChsBusinessID.TabIndex = 10;
            this.txtMdcChsBusinessID.Text = "ID";
            // 
            // chkMdcChsBusinessStandards
            // 
            this.chkMdcChsBusinessStandards.AutoSize = true;
            this.chkMdcChsBusinessStandards.Checked = true;
            this.chkMdcChsBusinessStandards.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMdcChsBusinessStandards.Location = new System.Drawing.Point(262, 21);
            this.chkMdcChsBusinessStandards.Name = "chkMdcChsBusinessStandards";
            this.chkMdcChsBusinessStandards.Size = new System.Drawing.Size(48, 16);
            this.chkMdcChsBusinessStandards.TabIndex = 6;
            this.chkMdcChsBusinessStandards.Text = "规格";
            this.chkMdcChsBusinessStandards.UseVisualStyleBackColor = true;
            // 
            // chkMdcChsBusinessUnit
            // 
            this.chkMdcChsBusinessUnit.AutoSize = true;
            this.chkMdcChsBusinessUnit.Checked = true;
            this.chkMdcChsBusinessUnit.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMdcChsBusinessUnit.Location = new System.Drawing.Point(262, 47);
            this.chkMdcChsBusinessUnit.Name = "chkMdcChsBusinessUnit";
            this.chkMdcChsBusinessUnit.Size = new System.Drawing.Size(48, 16);
            this.chkMdcChsBusinessUnit.TabIndex = 4;
            this.chkMdcChsBusinessUnit.Text = "单位";
            this.chkMdcChsBusinessUnit.UseVisualStyleBackColor = true;
            // 
            // chkMdcChsBusinessCount
            // 
            this.chkMdcChsBusinessCount.AutoSize = true;
            this.chkMdcChsBusinessCount.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.chkMdcChsBusinessCount.Checked = true;
            this.chkMdcChsBusinessCount.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMdcChsBusinessCount.Location = new System.Drawing.Point(18, 73);
            this.chkMdcChsBusinessCount.Name = "chkMdcChsBusinessCount";
            this.chkMdcChsBusinessCount.Size = new System.Drawing.Size(72, 16);
            this.chkMdcChsBusinessCount.TabIndex = 3;
            this.chkMdcChsBusinessCount.Text = "进货数量";
            this.chkMdcChsBusinessCount.UseVisualStyleBackColor = true;
            // 
            // chkMdcChsBusinessName
            // 
            this.chkMdcChsBusinessName.AutoSize = true;
            this.chkMdcChsBusinessName.Checked = true;
            this.chkMdcChsBusinessName.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMdcChsBusinessName.Location = new System.Drawing.Point(18, 47);
            this.chkMdcChsBusinessName.Name = "chkMdcChsBusinessName";
            this.chkMdcChsBusinessName.Size = new System.Drawing.Size(48, 16);
            this.chkMdcChsBusinessName.TabIndex = 1;
            this.chkMdcChsBusinessName.Text = "名称";
            this.chkMdcChsBusinessName.UseVisualStyleBackColor = true;
            // 
            // chkMdcChsBusinessID
            // 
            this.chkMdcChsBusinessID.AutoSize = true;
            this.chkMdcChsBusinessID.Checked = true;
            this.chkMdcChsBusinessID.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMdcChsBusinessID.Location = new System.Drawing.Point(18, 21);
            this.chkMdcChsBusinessID.Name = "chkMdcChsBusinessID";
            this.chkMdcChsBusinessID.Size = new System.Drawing.Size(36, 16);
            this.chkMdcChsBusinessID.TabIndex = 0;
            this.chkMdcChsBusinessID.Text = "ID";
            this.chkMdcChsBusinessID.UseVisualStyleBackColor = true;
            // 
            // tbpMdcChsSell
            // 
            this.tbpMdcChsSell.Controls.Add(this.dgvMdcChsSell);
            this.tbpMdcChsSell.Controls.Add(this.groupBox7);
            this.tbpMdcChsSell.Location = new System.Drawing.Point(4, 24);
            this.tbpMdcChsSell.Name = "tbpMdcChsSell";
            this.tbpMdcChsSell.Padding = new System.Windows.Forms.Padding(3);
            this.tbpMdcChsSell.Size = new System.Drawing.Size(756, 330);
            this.tbpMdcChsSell.TabIndex = 1;
            this.tbpMdcChsSell.Text = "销售中药记录";
            this.tbpMdcChsSell.UseVisualStyleBackColor = true;
            // 
            // dgvMdcChsSell
            // 
            this.dgvMdcChsSell.AllowUserToAddRows = false;
            this.dgvMdcChsSell.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvMdcChsSell.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvMdcChsSell.Location = new System.Drawing.Point(3, 112);
            this.dgvMdcChsSell.Name = "dgvMdcChsSell";
            this.dgvMdcChsSell.RowTemplate.Height = 23;
            this.dgvMdcChsSell.Size = new System.Drawing.Size(749, 216);
            this.dgvMdcChsSell.TabIndex = 10;
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.txtMdcChsSellRetailDate);
            this.groupBox7.Controls.Add(this.txtMdcChsSellSupplyFactory);
            this.groupBox7.Controls.Add(this.txtMdcChsSellProductionArea);
            this.groupBox7.Controls.Add(this.txtMdcChsSellStandards);
            this.groupBox7.Controls.Add(this.txtMdcChsSellUnit);
            this.groupBox7.Controls.Add(this.txtMdcChsSellCount);
            this.groupBox7.Controls.Add(this.txtMdcChsSellName);
            this.groupBox7.Controls.Add(this.chkMdcChsSellRetailDate);
            this.groupBox7.Controls.Add(this.chkMdcChsSellSupplyFactory);
            this.groupBox7.Controls.Add(this.chkMdcChsSellProductionArea);
            this.groupBox7.Controls.Add(this.txtMdcChsSellID);
            this.groupBox7.Controls.Add(this.chkMdcChsSellStandards);
            this.groupBox7.Controls.Add(this.chkMdcChsSellUnit);
            this.groupBox7.Controls.Add(this.chkMdcChsSellCount);
            this.groupBox7.Controls.Add(this.chkMdcChsSellName);
            this.groupBox7.Controls.Add(this.chkMdcChsSellID);
            this.groupBox7.Location = new System.Drawing.Point(3, 3);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(753, 103);
            this.groupBox7.TabIndex = 9;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "显示字段";
            // 
            // txtMdcChsSellRetailDate
            // 
            this.txtMdcChsSellRetailDate.Location = new System.Drawing.Point(340, 71);
            this.txtMdcChsSellRetailDate.Name = "txtMdcChsSellRetailDate";
            this.txtMdcChsSellRetailDate.Size = new System.Drawing.Size(100, 21);
            this.txtMdcChsSellRetailDate.TabIndex = 28;
            this.txtMdcChsSellRetailDate.Text = "销售时间";
            // 
            // txtMdcChsSellSupplyFactory
            // 
            this.txtMdcChsSellSupplyFactory.Location = new System.Drawing.Point(583, 45);
            this.txtMdcChsSellSupplyFactory.Name = "txtMdcChsSellSupplyFactory";
            this.txtMdcChsSellSupplyFactory.Size = new System.Drawing.Size(100, 21);
            this.txtMdcChsSellSupplyFactory.TabIndex = 26;
            this.txtMdcChsSellSupplyFactory.Text = "供应厂商";
            // 
            // txtMdcChsSellProductionArea
            // 
            this.txtMdcChsSellProductionArea.Location = new System.Drawing.Point(583, 19);
            this.txtMdcChsSellProductionArea.Name = "txtMdcChsSellProductionArea";
            this.txtMdcChsSellProductionArea.Size = new System.Drawing.Size(100, 21);
            this.txtMdcChsSellProductionArea.TabIndex = 25;
            this.txtMdcChsSellProductionArea.Text = "产地";
            // 
            // txtMdcChsSellStandards
            // 
            this.txtMdcChsSellStandards.Location = new System.Drawing.Point(340, 19);
            this.txtMdcChsSellStandards.Name = "txtMdcChsSellStandards";
            this.txtMdcChsSellStandards.Size = new System.Drawing.Size(100, 21);
            this.txtMdcChsSellStandards.TabIndex = 21;
            this.txtMdcChsSellStandards.Text = "规格";
            // 
            // txtMdcChsSellUnit
            // 
            this.txtMdcChsSellUnit.Location = new System.Drawing.Point(340, 45);
            this.txtMdcChsSellUnit.Name = "txtMdcChsSellUnit";
            this.txtMdcChsSellUnit.Size = new System.Drawing.Size(100, 21);
            this.txtMdcChsSellUnit.TabIndex = 19;
            this.txtMdcChsSellUnit.Text = "单位";
            // 
            // txtMdcChsSellCount
            // 
            this.txtMdcChsSellCount.Location = new System.Drawing.Point(103, 71);
            this.txtMdcChsSellCount.Name = "txtMdcChsSellCount";
            this.txtMdcChsSellCount.Size = new System.Drawing.Size(100, 21);
            this.txtMdcChsSellCount.TabIndex = 18;
            this.txtMdcChsSellCount.Text = "销售数量";
            // 
            // txtMdcChsSellName
            // 
            this.txtMdcChsSellName.Location = new System.Drawing.Point(103, 45);
            this.txtMdcChsSellName.Name = "txtMdcChsSellName";
            this.txtMdcChsSellName.Size = new System.Drawing.Size(100, 21);
            this.txtMdcChsSellName.TabIndex = 16;
            this.txtMdcChsSellName.Text = "名称";
            // 
            // chkMdcChsSellRetailDate
            // 
            this.chkMdcChsSellRetailDate.AutoSize = true;
            this.chkMdcChsSellRetailDate.Checked = true;
            this.chkMdcChsSellRetailDate.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMdcChsSellRetailDate.Location = new System.Drawing.Point(262, 73);
            this.chkMdcChsSellRetailDate.Name = "chkMdcChsSellRetailDate";
            this.chkMdcChsSellRetailDate.Size = new System.Drawing.Size(72, 16);
            this.chkMdcChsSellRetailDate.TabIndex = 14;
            this.chkMdcChsSellRetailDate.Text = "销售时间";
            this.chkMdcChsSellRetailDate.UseVisualStyleBackColor = true;
            // 
            // chkMdcChsSellSupplyFactory
            // 
            this.chkMdcChsSellSupplyFactory.AutoSize = true;
            this.chkMdcChsSellSupplyFactory.Checked = true;
            this.chkMdcChsSellSupplyFactory.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMdcChsSellSupplyFactory.Location = new System.Drawing.Point(492, 47);
            this.chkMdcChsSellSupplyFactory.Name = "chkMdcChsSellSupplyFactory";
            this.chkMdcChsSellSupplyFactory.Size = new System.Drawing.Size(72, 16);
            this.chkMdcChsSellSupplyFactory.TabIndex = 12;
            this.chkMdcChsSellSupplyFactory.Text = "供应厂商";
            this.chkMdcChsSellSupplyFactory.UseVisualStyleBackColor = true;
            // 
            // chkMdcChsSellProductionArea
            // 
            this.chkMdcChsSellProductionArea.AutoSize = true;
            this.chkMdcChsSellProductionArea.Checked = true;
            this.chkMdcChsSellProductionArea.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMdcChsSellProductionArea.Location = new System.Drawing.Point(492, 21);
            this.chkMdcChsSellProductionArea.Name = "chkMdcChsSellProductionArea";
            this.chkMdcChsSellProductionArea.Size = new System.Drawing.Size(48, 16);
            this.chkMdcChsSellProductionArea.TabIndex = 11;
            this.chkMdcChsSellProductionArea.Text = "产地";
            this.chkMdcChsSellProductionArea.UseVisualStyleBackColor = true;
            // 
            // txtMdcChsSellID
            // 
            this.txtMdcChsSellID.Location = new System.Drawing.Point(103, 19);
            this.txtMdcChsSellID.Name = "txtMdcChsSellID";
            this.txtMdcChsSellID.Size = new System.Drawing.Size(100, 21);
            this.txtMdcChsSellID.TabIndex = 10;
            this.txtMdcChsSellID.Text = "ID";
            // 
            // chkMdcChsSellStandards
            // 
            this.chkMdcChsSellStandards.AutoSize = true;
            this.chkMdcChsSellStandards.Checked = true;
            this.chkMdcChsSellStandards.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMdcChsSellStandards.Location = new System.Drawing.Point(262, 21);
            this.chkMdcChsSellStandards.Name = "chkMdcChsSellStandards";
            this.chkMdcChsSellStandards.Size = new System.Drawing.Size(48, 16);
            this.chkMdcChsSellStandards.TabIndex = 6;
            this.chkMdcChsSellStandards.Text = "规格";
            this.chkMdcChsSellStandards.UseVisualStyleBackColor = true;
            // 
            // chkMdcChsSellUnit
            // 
            this.chkMdcChsSellUnit.AutoSize = true;
            this.chkMdcChsSellUnit.Checked = true;
            this.chkMdcChsSellUnit.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMdcChsSellUnit.Location = new System.Drawing.Point(262, 47);
            this.chkMdcChsSellUnit.Name = "chkMdcChsSellUnit";
            this.chkMdcChsSellUnit.Size = new System.Drawing.Size(48, 16);
            this.chkMdcChsSellUnit.TabIndex = 4;
            this.chkMdcChsSellUnit.Text = "单位";
            this.chkMdcChsSellUnit.UseVisualStyleBackColor = true;
            // 
            // chkMdcChsSellCount
            // 
            this.chkMdcChsSellCount.AutoSize = true;
            this.chkMdcChsSellCount.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.chkMdcChsSellCount.Checked = true;
            this.chkMdcChsSellCount.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMdcChsSellCount.Location = new System.Drawing.Point(18, 73);
            this.chkMdcChsSellCount.Name = "chkMdcChsSellCount";
            this.chkMdcChsSellCount.Size = new System.Drawing.Size(72, 16);
            this.chkMdcChsSellCount.TabIndex = 3;
            this.chkMdcChsSellCount.Text = "销售数量";
            this.chkMdcChsSellCount.UseVisualStyleBackColor = true;
            // 
            // chkMdcChsSellName
            // 
            this.chkMdcChsSellName.AutoSize = true;
            this.chkMdcChsSellName.Checked = true;
            this.chkMdcChsSellName.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMdcChsSellName.Location = new System.Drawing.Point(18, 47);
            this.chkMdcChsSellName.Name = "chkMdcChsSellName";
            this.chkMdcChsSellName.Size = new System.Drawing.Size(48, 16);
            this.chkMdcChsSellName.TabIndex = 1;
            this.chkMdcChsSellName.Text = "名称";
            this.chkMdcChsSellName.UseVisualStyleBackColor = true;
            // 
            // chkMdcChsSellID
            // 
            this.chkMdcChsSellID.AutoSize = true;
            this.chkMdcChsSellID.Checked = true;
            this.chkMdcChsSellID.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMdcChsSellID.Location = new System.Drawing.Point(18, 21);
            this.chkMdcChsSellID.Name = "chkMdcChsSellID";
            this.chkMdcChsSellID.Size = new System.Drawing.Size(36, 16);
            this.chkMdcChsSellID.TabIndex = 0;
            this.chkMdcChsSellID.Text = "ID";
            this.chkMdcChsSellID.UseVisualStyleBackColor = true;
            // 
            // tbpMdcChsRoom
            // 
            this.tbpMdcChsRoom.Controls.Add(this.dgvMdcChsRoom);
            this.tbpMdcChsRoom.Controls.Add(this.groupBox8);
            this.tbpMdcChsRoom.Location = new System.Drawing.Point(4, 24);
            this.tbpMdcChsRoom.Name = "tbpMdcChsRoom";
            this.tbpMdcChsRoom.Size = new System.Drawing.Size(756, 330);
            this.tbpMdcChsRoom.TabIndex = 2;
            this.tbpMdcChsRoom.Text = "库存中药记录";
            this.tbpMdcChsRoom.UseVisualStyleBackColor = true;
            // 
            // dgvMdcChsRoom
            // 
            this.dgvMdcChsRoom.AllowUserToAddRows = false;
            this.dgvMdcChsRoom.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvMdcChsRoom.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvMdcChsRoom.Location = new System.Drawing.Point(3, 120);
            this.dgvMdcChsRoom.Name = "dgvMdcChsRoom";
            this.dgvMdcChsRoom.RowTemplate.Height = 23;
            this.dgvMdcChsRoom.Size = new System.Drawing.Size(754, 208);
            this.dgvMdcChsRoom.TabIndex = 10;
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.txtMdcChsRoomInStorageDate);
            this.groupBox8.Controls.Add(this.txtMdcChsRoomSupplyFactory);
            this.groupBox8.Controls.Add(this.txtMdcChsRoomProductionArea);
            this.groupBox8.Controls.Add(this.txtMdcChsRoomStandards);
            this.groupBox8.Controls.Add(this.txtMdcChsRoomUnit);
            this.groupBox8.Controls.Add(this.txtMdcChsRoomCount);
            this.groupBox8.Controls.Add(this.txtMdcChsRoomName);
            this.groupBox8.Controls.Add(this.chkMdcChsRoomInStorageDate);
            this.groupBox8.Controls.Add(this.chkMdcChsRoomSupplyFactory);
            this.groupBox8.Controls.Add(this.chkMdcChsRoomProductionArea);
            this.groupBox8.Controls.Add(this.txtMdcChsRoomID);
            this.groupBox8.Controls.Add(this.chkMdcChsRoomStandards);
            this.groupBox8.Controls.Add(this.chkMdcChsRoomUnit);
            this.groupBox8.Controls.Add(this.chkMdcChsRoomCount);
            this.groupBox8.Controls.Add(this.chkMdcChsRoomName);
            this.groupBox8.Controls.Add(this.chkMdcChsRoomID);
            this.groupBox8.Location = new System.Drawing.Point(3, 3);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(753, 111);
            this.groupBox8.TabIndex = 9;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "显示字段";
            // 
            // txtMdcChsRoomInStorageDate
            // 
            this.txtMdcChsRoomInStorageDate.Location = new System.Drawing.Point(340, 71);
            this.txtMdcChsRoomInStorageDate.Name = "txtMdcChsRoomInStorageDate";
            this.txtMdcChsRoomInStorageDate.Size = new System.Drawing.Size(100, 21);
            this.txtMdcChsRoomInStorageDate.TabIndex = 28;
            this.txtMdcChsRoomInStorageDate.Text = "入库时间";
            // 
            // txtMdcChsRoomSupplyFactory
            // 
            this.txtMdcChsRoomSupplyFactory.Location = new System.Drawing.Point(583, 45);
            this.txtMdcChsRoomSupplyFactory.Name = "txtMdcChsRoomSupplyFactory";
            this.txtMdcChsRoomSupplyFactory.Size = new System.Drawing.Size(100, 21);
            this.txtMdcChsRoomSupplyFactory.TabIndex = 26;
            this.txtMdcChsRoomSupplyFactory.Text = "供应厂商";
            // 
            // txtMdcChsRoomProductionArea
            // 
            this.txtMdcChsRoomProductionArea.Location = new System.Drawing.Point(583, 19);
            this.txtMdcChsRoomProductionArea.Name = "txtMdcChsRoomProductionArea";
            this.txtMdcChsRoomProductionArea.Size = new System.Drawing.Size(100, 21);
            this.txtMdcChsRoomProductionArea.TabIndex = 25;
            this.txtMdcChsRoomProductionArea.Text = "产地";
            // 
            // txtMdcChsRoomStandards
            // 
            this.txtMdcChsRoomStandards.Location = new System.Drawing.Point(340, 19);
            this.txtMdcChsRoomStandards.Name = "txtMdcChsRoomStandards";
            this.txtMdcChsRoomStandards.Size = new System.Drawing.Size(100, 21);
            this.txtMdcChsRoomStandards.TabIndex = 21;
            this.txtMdcChsRoomStandards.Text = "规格";
            // 
            // txtMdcChsRoomUnit
            // 
            this.txtMdcChsRoomUnit.Location = new System.Drawing.Point(340, 45);
            this.txtMdcChsRoomUnit.Name = "txtMdcChsRoomUnit";
            this.txtMdcChsRoomUnit.Size = new System.Drawing.Size(100, 21);
            this.txtMdcChsRoomUnit.TabIndex = 19;
            this.txtMdcChsRoomUnit.Text = "单位";
            // 
            // txtMdcChsRoomCount
            // 
            this.txtMdcChsRoomCount.Location = new System.Drawing.Point(103, 71);
            this.txtMdcChsRoomCount.Name = "txtMdcChsRoomCount";
            this.txtMdcChsRoomCount.Size = new System.Drawing.Size(100, 21);
            this.txtMdcChsRoomCount.TabIndex = 18;
            this.txtMdcChsRoomCount.Text = "库存数量";
            // 
            // txtMdcChsRoomName
            // 
            this.txtMdcChsRoomName.Location = new System.Drawing.Point(103, 45);
            this.txtMdcChsRoomName.Name = "txtMdcChsRoomName";
            this.txtMdcChsRoomName.Size = new System.Drawing.Size(100, 21);
            this.txtMdcChsRoomName.TabIndex = 16;
            this.txtMdcChsRoomName.Text = "名称";
            // 
            // chkMdcChsRoomInStorageDate
            // 
            this.chkMdcChsRoomInStorageDate.AutoSize = true;
            this.chkMdcChsRoomInStorageDate.Checked = true;
            this.chkMdcChsRoomInStorageDate.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMdcChsRoomInStorageDate.Location = new System.Drawing.Point(262, 73);
            this.chkMdcChsRoomInStorageDate.Name = "chkMdcChsRoomInStorageDate";
            this.chkMdcChsRoomInStorageDate.Size = new System.Drawing.Size(72, 16);
            this.chkMdcChsRoomInStorageDate.TabIndex = 14;
            this.chkMdcChsRoomInStorageDate.Text = "入库时间";
            this.chkMdcChsRoomInStorageDate.UseVisualStyleBackColor = true;
            // 
            // chkMdcChsRoomSupplyFactory
            // 
            this.chkMdcChsRoomSupplyFactory.AutoSize = true;
            this.chkMdcChsRoomSupplyFactory.Checked = true;
            this.chkMdcChsRoomSupplyFactory.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMdcChsRoomSupplyFactory.Location = new System.Drawing.Point(492, 47);
            this.chkMdcChsRoomSupplyFactory.Name = "chkMdcChsRoomSupplyFactory";
            this.chkMdcChsRoomSupplyFactory.Size = new System.Drawing.Size(72, 16);
            this.chkMdcChsRoomSupplyFactory.TabIndex = 12;
            this.chkMdcChsRoomSupplyFactory.Text = "供应厂商";
            this.chkMdcChsRoomSupplyFactory.UseVisualStyleBackColor = true;
            // 
            // chkMdcChsRoomProductionArea
            // 
            this.chkMdcChsRoomProductionArea.AutoSize = true;
            this.chkMdcChsRoomProductionArea.Checked = true;
            this.chkMdcChsRoomProductionArea.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMdcChsRoomProductionArea.Location = new System.Drawing.Point(492, 21);
            this.chkMdcChsRoomProductionArea.Name = "chkMdcChsRoomProductionArea";
            this.chkMdcChsRoomProductionArea.Size = new System.Drawing.Size(48, 16);
            this.chkMdcChsRoomProductionArea.TabIndex = 11;
            this.chkMdcChsRoomProductionArea.Text = "产地";
            this.chkMdcChsRoomProductionArea.UseVisualStyleBackColor = true;
            // 
            // txtMdcChsRoomID
            // 
            this.txtMdcChsRoomID.Location = new System.Drawing.Point(103, 19);
            this.txtMdcChsRoomID.Name = "txtMdcChsRoomID";
            this.txtMdcChsRoomID.Size = new System.Drawing.Size(100, 21);
            this.txtMdcChsRoomID.TabIndex = 10;
            this.txtMdcChsRoomID.Text = "ID";
            // 
            // chkMdcChsRoomStandards
            // 
            this.chkMdcChsRoomStandards.AutoSize = true;
            this.chkMdcChsRoomStandards.Checked = true;
            this.chkMdcChsRoomStandards.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMdcChsRoomStandards.Location = new System.Drawing.Point(262, 21);
            this.chkMdcChsRoomStandards.Name = "chkMdcChsRoomStandards";
            this.chkMdcChsRoomStandards.Size = new System.Drawing.Size(48, 16);
            this.chkMdcChsRoomStandards.TabIndex = 6;
            this.chkMdcChsRoomStandards.Text = "规格";
            this.chkMdcChsRoomStandards.UseVisualStyleBackColor = true;
            // 
            // chkMdcChsRoomUnit
            // 
            this.chkMdcChsRoomUnit.AutoSize = true;
            this.chkMdcChsRoomUnit.Checked = true;
            this.chkMdcChsRoomUnit.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMdcChsRoomUnit.Location = new System.Drawing.Point(262, 47);
            this.chkMdcChsRoomUnit.Name = "chkMdcChsRoomUnit";
            this.chkMdcChsRoomUnit.Size = new System.Drawing.Size(48, 16);
            this.chkMdcChsRoomUnit.TabIndex = 4;
            this.chkMdcChsRoomUnit.Text = "单位";
            this.chkMdcChsRoomUnit.UseVisualStyleBackColor = true;
            // 
            // chkMdcChsRoomCount
            // 
            this.chkMdcChsRoomCount.AutoSize = true;
            this.chkMdcChsRoomCount.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.chkMdcChsRoomCount.Checked = true;
            this.chkMdcChsRoomCount.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMdcChsRoomCount.Location = new System.Drawing.Point(18, 73);
            this.chkMdcChsRoomCount.Name = "chkMdcChsRoomCount";
            this.chkMdcChsRoomCount.Size = new System.Drawing.Size(72, 16);
            this.chkMdcChsRoomCount.TabIndex = 3;
            this.chkMdcChsRoomCount.Text = "库存数量";
            this.chkMdcChsRoomCount.UseVisualStyleBackColor = true;
            // 
            // chkMdcChsRoomName
            // 
            this.chkMdcChsRoomName.AutoSize = true;
            this.chkMdcChsRoomName.Checked = true;
            this.chkMdcChsRoomName.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMdcChsRoomName.Location = new System.Drawing.Point(18, 47);
            this.chkMdcChsRoomName.Name = "chkMdcChsRoomName";
            this.chkMdcChsRoomName.Size = new System.Drawing.Size(48, 16);
            this.chkMdcChsRoomName.TabIndex = 1;
            this.chkMdcChsRoomName.Text = "名称";
            this.chkMdcChsRoomName.UseVisualStyleBackColor = true;
            // 
            // chkMdcChsRoomID
            // 
            this.chkMdcChsRoomID.AutoSize = true;
            this.chkMdcChsRoomID.Checked = true;
            this.chkMdcChsRoomID.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMdcChsRoomID.Location = new System.Drawing.Point(18, 21);
            this.chkMdcChsRoomID.Name = "chkMdcChsRoomID";
            this.chkMdcChsRoomID.Size = new System.Drawing.Size(36, 16);
            this.chkMdcChsRoomID.TabIndex = 0;
            this.chkMdcChsRoomID.Text = "ID";
            this.chkMdcChsRoomID.UseVisualStyleBackColor = true;
            // 
            // btnDefault
            // 
            this.btnDefault.Location = new System.Drawing.Point(34, 503);
            this.btnDefault.Name = "btnDefault";
            this.btnDefault.Size = new System.Drawing.Size(82, 38);
            this.btnDefault.TabIndex = 5;
            this.btnDefault.Text = "还原默认";
            this.btnDefault.UseVisualStyleBackColor = true;
            this.btnDefault.Click += new System.EventHandler(this.btnDefault_Click);
            // 
            // SFDAFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(793, 553);
            this.Controls.Add(this.btnDefault);
            this.Controls.Add(this.tbcMdcType);
            this.Controls.Add(this.lblSDK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnToExcel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SFDAFrm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "药监局数据接口";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SFDAFrm_FormClosing);
            this.tbcMdcBusiness.ResumeLayout(false);
            this.tbpMdcPurchase.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvMdcPurchase)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tbpMdcSell.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvMdcSell)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.tbpMdcRoom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvMdcRoom)).EndInit();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.tbcMdcType.ResumeLayout(false);
            this.tbpMdc.ResumeLayout(false);
            this.tbpMdcChs.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.tbcMdcChsBusiness.ResumeLayout(false);
            this.tbpMdcChsPurchase.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvMdcChsPurchase)).EndInit();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.tbpMdcChsSell.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvMdcChsSell)).EndInit();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.tbpMdcChsRoom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvMdcChsRoom)).EndInit();
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
