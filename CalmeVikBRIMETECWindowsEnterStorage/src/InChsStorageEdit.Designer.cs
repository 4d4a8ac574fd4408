namespace CalmeVik.BRIMETEC.Windows.EnterStorage
{
    partial class InChsStorageEdit
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InChsStorageEdit));
            this.dtpInDate = new System.Windows.Forms.DateTimePicker();
            this.gpbInfo = new System.Windows.Forms.GroupBox();
            this.cboProductionArea = new CalmeVik.BRIMETEC.Ctrl.ComboxChsCode();
            this.cboProductionFactory = new CalmeVik.BRIMETEC.Ctrl.ComboxChsCode();
            this.txtStandards = new CalmeVik.BRIMETEC.Ctrl.TextBoxComm();
            this.txtChsCode = new CalmeVik.BRIMETEC.Ctrl.TextBoxComm();
            this.mcbName = new CalmeVik.BRIMETEC.Ctrl.TextBoxComm();
            this.cboMdcType = new CalmeVik.BRIMETEC.Ctrl.Combox(this.components);
            this.cboSupplyFactory = new CalmeVik.BRIMETEC.Ctrl.ComboxChsCode();
            this.cboUnit = new CalmeVik.BRIMETEC.Ctrl.Combox(this.components);
            this.btnSupplyFactory = new System.Windows.Forms.Button();
            this.imlTreeNode = new System.Windows.Forms.ImageList(this.components);
            this.btnProductionFactory = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.txtOldID = new System.Windows.Forms.TextBox();
            this.btnID = new System.Windows.Forms.Button();
            this.txtOldName = new System.Windows.Forms.TextBox();
            this.lblNo = new System.Windows.Forms.Label();
            this.btnMdcType = new System.Windows.Forms.Button();
            this.btnUnit = new System.Windows.Forms.Button();
            this.btnProductionArea = new System.Windows.Forms.Button();
            this.lblID = new System.Windows.Forms.Label();
            this.lblStandards = new System.Windows.Forms.Label();
            this.lblTypeCode = new System.Windows.Forms.Label();
            this.lblName = new System.Windows.Forms.Label();
            this.lblProductionFactory = new System.Windows.Forms.Label();
            this.txtWorker = new CalmeVik.BRIMETEC.Ctrl.TextBoxComm();
            this.lblWorker = new System.Windows.Forms.Label();
            this.txtChsMdcID = new CalmeVik.BRIMETEC.Ctrl.TextBoxComm();
            this.lblUnit = new System.Windows.Forms.Label();
            this.lblInDate = new System.Windows.Forms.Label();
            this.lblChsCode = new System.Windows.Forms.Label();
            this.lblSupplyFactory = new System.Windows.Forms.Label();
            this.btnSave = new System.Windows.Forms.Button();
            this.imlTable = new System.Windows.Forms.ImageList(this.components);
            this.txtDiscount = new System.Windows.Forms.NumericUpDown();
            this.dgvPrice = new System.Windows.Forms.DataGridView();
            this.gpbInBatch = new System.Windows.Forms.GroupBox();
            this.dtpEffectiveDate = new CalmeVik.CSharp.Ctrl.DateEdit();
            this.nebPrice = new CalmeVik.BRIMETEC.Ctrl.EditNumBox();
            this.nebCount = new CalmeVik.BRIMETEC.Ctrl.EditNumBox();
            this.nebOutPrice = new CalmeVik.BRIMETEC.Ctrl.EditNumBox();
            this.nebMinStorage = new CalmeVik.BRIMETEC.Ctrl.EditNumBox();
            this.nebMaxStorage = new CalmeVik.BRIMETEC.Ctrl.EditNumBox();
            this.txtFractionBase = new CalmeVik.BRIMETEC.Ctrl.EditNumBox();
            this.dtpProductionDate = new CalmeVik.CSharp.Ctrl.DateEdit();
            this.txtBatchNumber = new CalmeVik.BRIMETEC.Ctrl.TextBoxComm();
            this.lblEffectiveDate = new System.Windows.Forms.Label();
            this.lblProductionDate = new System.Windows.Forms.Label();
            this.lblBatchNumber = new System.Windows.Forms.Label();
            this.lblPriceType = new System.Windows.Forms.Label();
            this.lblPriceCode = new System.Windows.Forms.Label();
            this.lblOutPrice = new System.Windows.Forms.Label();
            this.lblPrice = new System.Windows.Forms.Label();
            this.lblCount = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.error = new System.Windows.Forms.ErrorProvider(this.components);
            this.btnOK = new System.Windows.Forms.Button();
            this.gpbMdcManage = new System.Windows.Forms.GroupBox();
            this.lblFrantion = new System.Windows.Forms.Label();
            this.lblDiscount = new System.Windows.Forms.Label();
            this.lblFractionBase = new System.Windows.Forms.Label();
            this.lblMinStorage = new System.Windows.Forms.Label();
            this.lblMaxStorage = new System.Windows.Forms.Label();
            this.cboIsDiscount = new System.Windows.Forms.CheckBox();
            this.cboIsFraction = new System.Windows.Forms.CheckBox();
            this.txtLocation = new System.Windows.Forms.TextBox();
            this.lblLocation = new System.Windows.Forms.Label();
            this.gpbInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDiscount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPrice)).BeginInit();
            this.gpbInBatch.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.error)).BeginInit();
            this.gpbMdcManage.SuspendLayout();
            this.SuspendLayout();
            // 
            // dtpInDate
            // 
            this.dtpInDate.CustomFormat = "yyyy年MM月dd日";
            this.dtpInDate.Enabled = false;
            this.dtpInDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpInDate.Location = new System.Drawing.Point(67, 133);
            this.dtpInDate.Name = "dtpInDate";
            this.dtpInDate.Size = new System.Drawing.Size(124, 21);
            this.dtpInDate.TabIndex = 68;
            // 
            // gpbInfo
            // 
            this.gpbInfo.Controls.Add(this.cboProductionArea);
            this.gpbInfo.Controls.Add(this.cboSupplyFactory);
            this.gpbInfo.Controls.Add(this.cboProductionFactory);
            this.gpbInfo.Controls.Add(this.btnProductionFactory);
            this.gpbInfo.Controls.Add(this.label1);
            this.gpbInfo.Controls.Add(this.txtOldID);
            this.gpbInfo.Controls.Add(this.btnID);
            this.gpbInfo.Controls.Add(this.txtOldName);
            this.gpbInfo.Controls.Add(this.lblNo);
            this.gpbInfo.Controls.Add(this.btnMdcType);
            this.gpbInfo.Controls.Add(this.btnUnit);
            this.gpbInfo.Controls.Add(this.btnSupplyFactory);
            this.gpbInfo.Controls.Add(this.btnProductionArea);
            this.gpbInfo.Controls.Add(this.cboUnit);
            this.gpbInfo.Controls.Add(this.cboMdcType);
            this.gpbInfo.Controls.Add(this.mcbName);
            this.gpbInfo.Controls.Add(this.dtpInDate);
            this.gpbInfo.Controls.Add(this.lblID);
            this.gpbInfo.Controls.Add(this.lblStandards);
            this.gpbInfo.Controls.Add(this.lblTypeCode);
            this.gpbInfo.Controls.Add(this.lblName);
            this.gpbInfo.Controls.Add(this.lblProductionFactory);
            this.gpbInfo.Controls.Add(this.txtStandards);
            this.gpbInfo.Controls.Add(this.txtWorker);
            this.gpbInfo.Controls.Add(this.lblWorker);
            this.gpbInfo.Controls.Add(this.txtChsMdcID);
            this.gpbInfo.Controls.Add(this.txtChsCode);
            this.gpbInfo.Controls.Add(this.lblUnit);
            this.gpbInfo.Controls.Add(this.lblInDate);
            this.gpbInfo.Controls.Add(this.lblChsCode);
            this.gpbInfo.Controls.Add(this.lblSupplyFactory);
            this.gpbInfo.Location = new System.Drawing.Point(12, 3);
            this.gpbInfo.Name = "gpbInfo";
            this.gpbInfo.Size = new System.Drawing.Size(505, 197);
            this.gpbInfo.TabIndex = 78;
            this.gpbInfo.TabStop = false;
            this.gpbInfo.Text = "中药信息";
            // 
            // cboProductionArea
            // 
            this.cboProductionArea.DisplayMember = "Name";
            this.cboProductionArea.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            this.cboProductionArea.FormattingEnabled = true;
            this.cboProductionArea.FoucDownContrl = this.cboProductionArea;
            this.cboProductionArea.FoucEnterContrl = this.cboProductionFactory;
            this.cboProductionArea.FoucLeftContrl = this.txtStandards;
            this.cboProductionArea.FoucRightContrl = this.cboProductionFactory;
            this.cboProductionArea.FoucUpContrl = this.txtChsCode;
            this.cboProductionArea.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.cboProductionArea.Location = new System.Drawing.Point(334, 78);
            this.cboProductionArea.MaxDropDownItems = 6;
            this.cboProductionArea.MdcType = 'Z';
            this.cboProductionArea.Name = "cboProductionArea";
            this.cboProductionArea.NodeType = "CD";
            this.cboProductionArea.Size = new System.Drawing.Size(95, 22);
            this.cboProductionArea.TabIndex = 90;
            this.cboProductionArea.ValueMember = "Code";
            this.cboProductionArea.SelectedIndexChanged += new System.EventHandler(this.cboProductionArea_SelectedIndexChanged);
            // 
            // cboProductionFactory
            // 
            this.cboProductionFactory.DisplayMember = "Name";
            this.cboProductionFactory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            this.cboProductionFactory.FormattingEnabled = true;
            this.cboProductionFactory.FoucDownContrl = null;
            this.cboProductionFactory.FoucEnterContrl = null;
            this.cboProductionFactory.FoucLeftContrl = null;
            this.cboProductionFactory.FoucRightContrl = null;
            this.cboProductionFactory.FoucUpContrl = this.txtStandards;
            this.cboProductionFactory.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.cboProductionFactory.Location = new System.Drawing.Point(66, 106);
            this.cboProductionFactory.MaxDropDownItems = 6;
            this.cboProductionFactory.MdcType = 'X';
            this.cboProductionFactory.Name = "cboProductionFactory";
            this.cboProductionFactory.NodeType = "SC";
            this.cboProductionFactory.Size = new System.Drawing.Size(95, 22);
            this.cboProductionFactory.TabIndex = 87;
            this.cboProductionFactory.ValueMember = "Code";
            this.cboProductionFactory.SelectedIndexChanged += new System.EventHandler(this.cboProductionFactory_SelectedIndexChanged);
            // 
            // txtStandards
            // 
            this.txtStandards.FoucDownContrl = this.cboProductionFactory;
            this.txtStandards.FoucEnterContrl = null;
            this.txtStandards.FoucLeftContrl = this.txtChsCode;
            this.txtStandards.FoucRightContrl = null;
            this.txtStandards.FoucUpContrl = this.mcbName;
            this.txtStandards.ImeMode = System.Windows.Forms.ImeMode.Hangul;
            this.txtStandards.Location = new System.Drawing.Point(67, 79);
            this.txtStandards.Name = "txtStandards";
            this.txtStandards.Size = new System.Drawing.Size(124, 21);
            this.txtStandards.TabIndex = 63;
            // 
            // txtChsCode
            // 
            this.txtChsCode.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtChsCode.FoucDownContrl = null;
            this.txtChsCode.FoucEnterContrl = this.txtStandards;
            this.txtChsCode.FoucLeftContrl = this.mcbName;
            this.txtChsCode.FoucRightContrl = this.txtStandards;
            this.txtChsCode.FoucUpContrl = this.cboMdcType;
            this.txtChsCode.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtChsCode.Location = new System.Drawing.Point(335, 52);
            this.txtChsCode.Name = "txtChsCode";
            this.txtChsCode.Size = new System.Drawing.Size(128, 21);
            this.txtChsCode.TabIndex = 61;
            // 
            // mcbName
            // 
            this.mcbName.BackColor = System.Drawing.Color.LemonChiffon;
            this.mcbName.FoucDownContrl = this.txtStandards;
            this.mcbName.FoucEnterContrl = this.txtChsCode;
            this.mcbName.FoucLeftContrl = this.cboMdcType;
            this.mcbName.FoucRightContrl = this.txtChsCode;
            this.mcbName.FoucUpContrl = this.cboMdcType;
            this.mcbName.ImeMode = System.Windows.Forms.ImeMode.Hangul;
            this.mcbName.Location = new System.Drawing.Point(67, 52);
            this.mcbName.Name = "mcbName";
            this.mcbName.Size = new System.Drawing.Size(124, 21);
            this.mcbName.TabIndex = 71;
            this.mcbName.Validating += new System.ComponentModel.CancelEventHandler(this.mcbName_Validating);
            // 
            // cboMdcType
            // 
            this.cboMdcType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboMdcType.FormattingEnabled = true;
            this.cboMdcType.FoucEnterContrl = this.mcbName;
            this.cboMdcType.Location = new System.Drawing.Point(335, 26);
            this.cboMdcType.Name = "cboMdcType";
            this.cboMdcType.Size = new System.Drawing.Size(94, 20);
            this.cboMdcType.TabIndex = 72;
            this.cboMdcType.SelectedIndexChanged += new System.EventHandler(this.mcbMdcType_SelectedIndexChanged);
            // 
            // cboSupplyFactory
            // 
            this.cboSupplyFactory.BackColor = System.Drawing.Color.LemonChiffon;
            this.cboSupplyFactory.DisplayMember = "Name";
            this.cboSupplyFactory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            this.cboSupplyFactory.FormattingEnabled = true;
            this.cboSupplyFactory.FoucDownContrl = this.cboUnit;
            this.cboSupplyFactory.FoucEnterContrl = this.cboUnit;
            this.cboSupplyFactory.FoucLeftContrl = this.cboProductionFactory;
            this.cboSupplyFactory.FoucRightContrl = this.btnSupplyFactory;
            this.cboSupplyFactory.FoucUpContrl = null;
            this.cboSupplyFactory.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.cboSupplyFactory.Location = new System.Drawing.Point(334, 106);
            this.cboSupplyFactory.MaxDropDownItems = 6;
            this.cboSupplyFactory.MdcType = 'Z';
            this.cboSupplyFactory.Name = "cboSupplyFactory";
            this.cboSupplyFactory.NodeType = "GY";
            this.cboSupplyFactory.Size = new System.Drawing.Size(94, 30);
            this.cboSupplyFactory.TabIndex = 89;
            this.cboSupplyFactory.ValueMember = "Code";
            this.cboSupplyFactory.SelectedIndexChanged += new System.EventHandler(this.cboSupplyFactory_SelectedIndexChanged);
            // 
            // cboUnit
            // 
            this.cboUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboUnit.FormattingEnabled = true;
            this.cboUnit.FoucEnterContrl = null;
            this.cboUnit.Location = new System.Drawing.Point(334, 137);
            this.cboUnit.Name = "cboUnit";
            this.cboUnit.Size = new System.Drawing.Size(94, 20);
            this.cboUnit.TabIndex = 73;
            this.cboUnit.SelectedIndexChanged += new System.EventHandler(this.cboUnit_SelectedIndexChanged);
            // 
            // btnSupplyFactory
            // 
            this.btnSupplyFactory.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnSupplyFactory.ImageKey = "24.ico";
            this.btnSupplyFactory.ImageList = this.imlTreeNode;
            this.btnSupplyFactory.Location = new System.Drawing.Point(435, 106);
            this.btnSupplyFactory.Name = "btnSupplyFactory";
            this.btnSupplyFactory.Size = new System.Drawing.Size(28, 23);
            this.btnSupplyFactory.TabIndex = 75;
            this.btnSupplyFactory.UseVisualStyleBackColor = true;
            this.btnSupplyFactory.Click += new System.EventHandler(this.btnSupplyFactory_Click);
            // 
            // imlTreeNode
            // 
            this.imlTreeNode.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlTreeNode.ImageStream")));
            this.imlTreeNode.TransparentColor = System.Drawing.Color.Transparent;
            this.imlTreeNode.Images.SetKeyName(0, "01012.ICO");
            this.imlTreeNode.Images.SetKeyName(1, "Design.ico");
            this.imlTreeNode.Images.SetKeyName(2, "MISC1100.ICO");
            this.imlTreeNode.Images.SetKeyName(3, "MISC1102.ICO");
            this.imlTreeNode.Images.SetKeyName(4, "MARIJUAN.ICO");
            this.imlTreeNode.Images.SetKeyName(5, "ruler.ico");
            this.imlTreeNode.Images.SetKeyName(6, "24.ico");
            this.imlTreeNode.Images.SetKeyName(7, "Capsule.ico");
            this.imlTreeNode.Images.SetKeyName(8, "POINT04.ICO");
            this.imlTreeNode.Images.SetKeyName(9, "Acorn.ico");
            this.imlTreeNode.Images.SetKeyName(10, "MONEY.ICO");
            this.imlTreeNode.Images.SetKeyName(11, "arrow last.ico");
            this.imlTreeNode.Images.SetKeyName(12, "orange_jam.ico");
            this.imlTreeNode.Images.SetKeyName(13, "Info.ico");
            this.imlTreeNode.Images.SetKeyName(14, "OutDatabase.ico");
            // 
            // btnProductionFactory
            // 
            this.btnProductionFactory.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnProductionFactory.ImageIndex = 3;
            this.btnProductionFactory.ImageList = this.imlTreeNode;
            this.btnProductionFactory.Location = new System.Drawing.Point(167, 106);
            this.btnProductionFactory.Name = "btnProductionFactory";
            this.btnProductionFactory.Size = new System.Drawing.Size(28, 23);
            this.btnProductionFactory.TabIndex = 86;
            this.btnProductionFactory.UseVisualStyleBackColor = true;
            this.btnProductionFactory.Click += new System.EventHandler(this.btnProductionFactory_Click_1);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 106);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 85;
            this.label1.Text = "生产厂商";
            // 
            // txtOldID
            // 
            this.txtOldID.Location = new System.Drawing.Point(350, 50);
            this.txtOldID.Name = "txtOldID";
            this.txtOldID.Size = new System.Drawing.Size(100, 21);
            this.txtOldID.TabIndex = 84;
            this.txtOldID.Visible = false;
            // 
            // btnID
            // 
            this.btnID.CausesValidation = false;
            this.btnID.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnID.Location = new System.Drawing.Point(193, 24);
            this.btnID.Name = "btnID";
            this.btnID.Size = new System.Drawing.Size(75, 23);
            this.btnID.TabIndex = 83;
            this.btnID.Text = "系统分配";
            this.btnID.UseVisualStyleBackColor = true;
            this.btnID.Click += new System.EventHandler(this.btnID_Click);
            // 
            // txtOldName
            // 
            this.txtOldName.Location = new System.Drawing.Point(197, 23);
            this.txtOldName.Name = "txtOldName";
            this.txtOldName.Size = new System.Drawing.Size(100, 21);
            this.txtOldName.TabIndex = 80;
            this.txtOldName.Visible = false;
            // 
            // lblNo
            // 
            this.lblNo.AutoSize = true;
            this.lblNo.Location = new System.Drawing.Point(232, 88);
            this.lblNo.Name = "lblNo";
            this.lblNo.Size = new System.Drawing.Size(41, 12);
            this.lblNo.TabIndex = 79;
            this.lblNo.Text = "label1";
            this.lblNo.Visible = false;
            // 
            // btnMdcType
            // 
            this.btnMdcType.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnMdcType.ImageKey = "01012.ICO";
            this.btnMdcType.ImageList = this.imlTreeNode;
            this.btnMdcType.Location = new System.Drawing.Point(435, 23);
            this.btnMdcType.Name = "btnMdcType";
            this.btnMdcType.Size = new System.Drawing.Size(28, 23);
            this.btnMdcType.TabIndex = 77;
            this.btnMdcType.UseVisualStyleBackColor = true;
            this.btnMdcType.Click += new System.EventHandler(this.btnMdcType_Click);
            // 
            // btnUnit
            // 
            this.btnUnit.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnUnit.ImageKey = "ruler.ico";
            this.btnUnit.ImageList = this.imlTreeNode;
            this.btnUnit.Location = new System.Drawing.Point(435, 135);
            this.btnUnit.Name = "btnUnit";
            this.btnUnit.Size = new System.Drawing.Size(28, 23);
            this.btnUnit.TabIndex = 76;
            this.btnUnit.UseVisualStyleBackColor = true;
            this.btnUnit.Click += new System.EventHandler(this.btnUnit_Click);
            // 
            // btnProductionArea
            // 
            this.btnProductionArea.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnProductionArea.ImageIndex = 3;
            this.btnProductionArea.ImageList = this.imlTreeNode;
            this.btnProductionArea.Location = new System.Drawing.Point(435, 77);
            this.btnProductionArea.Name = "btnProductionArea";
            this.btnProductionArea.Size = new System.Drawing.Size(28, 23);
            this.btnProductionArea.TabIndex = 74;
            this.btnProductionArea.UseVisualStyleBackColor = true;
            this.btnProductionArea.Click += new System.EventHandler(this.btnProductionFactory_Click);
            // 
            // lblID
            // 
            this.lblID.AutoSize = true;
            this.lblID.Location = new System.Drawing.Point(15, 26);
            this.lblID.Name = "lblID";
            this.lblID.Size = new System.Drawing.Size(17, 12);
            this.lblID.TabIndex = 38;
            this.lblID.Text = "ID";
            // 
            // lblStandards
            // 
            this.lblStandards.AutoSize = true;
            this.lblStandards.Location = new System.Drawing.Point(16, 82);
            this.lblStandards.Name = "lblStandards";
            this.lblStandards.Size = new System.Drawing.Size(29, 12);
            this.lblStandards.TabIndex = 45;
            this.lblStandards.Text = "规格";
            // 
            // lblTypeCode
            // 
            this.lblTypeCode.AutoSize = true;
            this.lblTypeCode.Location = new System.Drawing.Point(280, 26);
            this.lblTypeCode.Name = "lblTypeCode";
            this.lblTypeCode.Size = new System.Drawing.Size(29, 12);
            this.lblTypeCode.TabIndex = 39;
            this.lblTypeCode.Text = "分类";
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(15, 55);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(29, 12);
            this.lblName.TabIndex = 40;
            this.lblName.Text = "名称";
            // 
            // lblProductionFactory
            // 
            this.lblProductionFactory.AutoSize = true;
            this.lblProductionFactory.Location = new System.Drawing.Point(280, 82);
            this.lblProductionFactory.Name = "lblProductionFactory";
            this.lblProductionFactory.Size = new System.Drawing.Size(29, 12);
            this.lblProductionFactory.TabIndex = 46;
            this.lblProductionFactory.Text = "产地";
            // 
            // txtWorker
            // 
            this.txtWorker.Enabled = false;
            this.txtWorker.FoucDownContrl = null;
            this.txtWorker.FoucEnterContrl = null;
            this.txtWorker.FoucLeftContrl = null;
            this.txtWorker.FoucRightContrl = null;
            this.txtWorker.FoucUpContrl = null;
            this.txtWorker.Location = new System.Drawing.Point(67, 163);
            this.txtWorker.Name = "txtWorker";
            this.txtWorker.Size = new System.Drawing.Size(124, 21);
            this.txtWorker.TabIndex = 67;
            // 
            // lblWorker
            // 
            this.lblWorker.AutoSize = true;
            this.lblWorker.Location = new System.Drawing.Point(15, 163);
            this.lblWorker.Name = "lblWorker";
            this.lblWorker.Size = new System.Drawing.Size(53, 12);
            this.lblWorker.TabIndex = 65;
            this.lblWorker.Text = "采购人员";
            // 
            // txtChsMdcID
            // 
            this.txtChsMdcID.BackColor = System.Drawing.Color.LemonChiffon;
            this.txtChsMdcID.FoucDownContrl = null;
            this.txtChsMdcID.FoucEnterContrl = null;
            this.txtChsMdcID.FoucLeftContrl = null;
            this.txtChsMdcID.FoucRightContrl = null;
            this.txtChsMdcID.FoucUpContrl = null;
            this.txtChsMdcID.Location = new System.Drawing.Point(67, 24);
            this.txtChsMdcID.MaxLength = 30;
            this.txtChsMdcID.Name = "txtChsMdcID";
            this.txtChsMdcID.Size = new System.Drawing.Size(124, 21);
            this.txtChsMdcID.TabIndex = 60;
            this.txtChsMdcID.Validating += new System.ComponentModel.CancelEventHandler(this.txtChsMdcID_Validating);
            // 
            // lblUnit
            // 
            this.lblUnit.AutoSize = true;
            this.lblUnit.Location = new System.Drawing.Point(280, 137);
            this.lblUnit.Name = "lblUnit";
            this.lblUnit.Size = new System.Drawing.Size(29, 12);
            this.lblUnit.TabIndex = 43;
            this.lblUnit.Text = "单位";
            // 
            // lblInDate
            // 
            this.lblInDate.AutoSize = true;
            this.lblInDate.Location = new System.Drawing.Point(16, 137);
            this.lblInDate.Name = "lblInDate";
            this.lblInDate.Size = new System.Drawing.Size(53, 12);
            this.lblInDate.TabIndex = 48;
            this.lblInDate.Text = "计划时间";
            // 
            // lblChsCode
            // 
            this.lblChsCode.AutoSize = true;
            this.lblChsCode.Location = new System.Drawing.Point(280, 55);
            this.lblChsCode.Name = "lblChsCode";
            this.lblChsCode.Size = new System.Drawing.Size(41, 12);
            this.lblChsCode.TabIndex = 41;
            this.lblChsCode.Text = "拼音码";
            // 
            // lblSupplyFactory
            // 
            this.lblSupplyFactory.AutoSize = true;
            this.lblSupplyFactory.Location = new System.Drawing.Point(279, 108);
            this.lblSupplyFactory.Name = "lblSupplyFactory";
            this.lblSupplyFactory.Size = new System.Drawing.Size(53, 12);
            this.lblSupplyFactory.TabIndex = 47;
            this.lblSupplyFactory.Text = "供应厂商";
            // 
            // btnSave
            // 
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnSave.ImageIndex = 4;
            this.btnSave.ImageList = this.imlTable;
            this.btnSave.Location = new System.Drawing.Point(313, 594);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(87, 44);
            this.btnSave.TabIndex = 76;
            this.btnSave.Text = "等待入库";
            this.btnSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Visible = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // imlTable
            // 
            this.imlTable.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlTable.ImageStream")));
            this.imlTable.TransparentColor = System.Drawing.Color.Transparent;
            this.imlTable.Images.SetKeyName(0, "Database-Add.ico");
            this.imlTable.Images.SetKeyName(1, "Database-Edit.ico");
            this.imlTable.Images.SetKeyName(2, "Database-Delete.ico");
            this.imlTable.Images.SetKeyName(3, "Database-Close.ico");
            this.imlTable.Images.SetKeyName(4, "Database-Save.ico");
            this.imlTable.Images.SetKeyName(5, "Database-Close.ico");
            // 
            // txtDiscount
            // 
            this.txtDiscount.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtDiscount.Location = new System.Drawing.Point(335, 103);
            this.txtDiscount.Name = "txtDiscount";
            this.txtDiscount.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtDiscount.Size = new System.Drawing.Size(128, 21);
            this.txtDiscount.TabIndex = 123;
            this.txtDiscount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtDiscount.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.txtDiscount.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtDiscount_KeyDown);
            // 
            // dgvPrice
            // 
            this.dgvPrice.AllowUserToAddRows = false;
            this.dgvPrice.BackgroundColor = System.Drawing.Color.White;
            this.dgvPrice.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvPrice.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPrice.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.dgvPrice.Location = new System.Drawing.Point(282, 50);
            this.dgvPrice.Name = "dgvPrice";
            this.dgvPrice.RowTemplate.Height = 23;
            this.dgvPrice.Size = new System.Drawing.Size(210, 162);
            this.dgvPrice.TabIndex = 162;
            this.dgvPrice.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dgvPrice_CellValidating);
            this.dgvPrice.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvPrice_KeyDown);
            this.dgvPrice.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvPrice_CellContentClick);
            // 
            // gpbInBatch
            // 
            this.gpbInBatch.Controls.Add(this.txtLocation);
            this.gpbInBatch.Controls.Add(this.lblLocation);
            this.gpbInBatch.Controls.Add(this.dtpEffectiveDate);
            this.gpbInBatch.Controls.Add(this.lblEffectiveDate);
            this.gpbInBatch.Controls.Add(this.dtpProductionDate);
            this.gpbInBatch.Controls.Add(this.txtBatchNumber);
            this.gpbInBatch.Controls.Add(this.lblProductionDate);
            this.gpbInBatch.Controls.Add(this.lblBatchNumber);
            this.gpbInBatch.Controls.Add(this.lblPriceType);
            this.gpbInBatch.Controls.Add(this.dgvPrice);
            this.gpbInBatch.Controls.Add(this.lblPriceCode);
            this.gpbInBatch.Controls.Add(this.nebOutPrice);
            this.gpbInBatch.Controls.Add(this.lblOutPrice);
            this.gpbInBatch.Controls.Add(this.lblPrice);
            this.gpbInBatch.Controls.Add(this.nebPrice);
            this.gpbInBatch.Controls.Add(this.lblCount);
            this.gpbInBatch.Controls.Add(this.nebCount);
            this.gpbInBatch.Location = new System.Drawing.Point(12, 206);
            this.gpbInBatch.Name = "gpbInBatch";
            this.gpbInBatch.Size = new System.Drawing.Size(505, 232);
            this.gpbInBatch.TabIndex = 79;
            this.gpbInBatch.TabStop = false;
            this.gpbInBatch.Text = "入库批次";
            // 
            // dtpEffectiveDate
            // 
            this.dtpEffectiveDate.FoucDownContrl = this.nebPrice;
            this.dtpEffectiveDate.FoucEnterContrl = this.nebPrice;
            this.dtpEffectiveDate.FoucLeftContrl = this.dtpProductionDate;
            this.dtpEffectiveDate.FoucRightContrl = this.nebPrice;
            this.dtpEffectiveDate.FoucUpContrl = this.dtpProductionDate;
            this.dtpEffectiveDate.Location = new System.Drawing.Point(74, 84);
            this.dtpEffectiveDate.Name = "dtpEffectiveDate";
            this.dtpEffectiveDate.Size = new System.Drawing.Size(121, 26);
            this.dtpEffectiveDate.TabIndex = 169;
            this.dtpEffectiveDate.Value = "    -  -";
            // 
            // nebPrice
            // 
            this.nebPrice.BackColor = System.Drawing.Color.LemonChiffon;
            this.nebPrice.DecimalLength = 4;
            this.nebPrice.FoucDownContrl = this.nebCount;
            this.nebPrice.FoucEnterContrl = this.nebCount;
            this.nebPrice.FoucLeftContrl = this.txtBatchNumber;
            this.nebPrice.FoucRightContrl = this.nebCount;
            this.nebPrice.FoucUpContrl = this.dtpEffectiveDate;
            this.nebPrice.Location = new System.Drawing.Point(74, 123);
            this.nebPrice.Name = "nebPrice";
            this.nebPrice.Size = new System.Drawing.Size(105, 21);
            this.nebPrice.TabIndex = 53;
            this.nebPrice.Text = "0.0000";
            // 
            // nebCount
            // 
            this.nebCount.BackColor = System.Drawing.Color.LemonChiffon;
            this.nebCount.FoucDownContrl = this.btnSave;
            this.nebCount.FoucEnterContrl = this.nebOutPrice;
            this.nebCount.FoucLeftContrl = this.dtpProductionDate;
            this.nebCount.FoucRightContrl = this.btnSave;
            this.nebCount.FoucUpContrl = this.nebPrice;
            this.nebCount.Location = new System.Drawing.Point(75, 158);
            this.nebCount.Name = "nebCount";
            this.nebCount.Size = new System.Drawing.Size(105, 21);
            this.nebCount.TabIndex = 52;
            this.nebCount.KeyDown += new System.Windows.Forms.KeyEventHandler(this.nebCount_KeyDown);
            // 
            // nebOutPrice
            // 
            this.nebOutPrice.BackColor = System.Drawing.Color.Empty;
            this.nebOutPrice.DecimalLength = 4;
            this.nebOutPrice.Enabled = false;
            this.nebOutPrice.FoucDownContrl = this.nebMinStorage;
            this.nebOutPrice.FoucEnterContrl = this.nebMinStorage;
            this.nebOutPrice.FoucLeftContrl = this.nebPrice;
            this.nebOutPrice.FoucRightContrl = this.nebCount;
            this.nebOutPrice.FoucUpContrl = this.nebPrice;
            this.nebOutPrice.Location = new System.Drawing.Point(324, 24);
            this.nebOutPrice.Name = "nebOutPrice";
            this.nebOutPrice.Size = new System.Drawing.Size(104, 21);
            this.nebOutPrice.TabIndex = 157;
            this.nebOutPrice.Text = "0.0000";
            // 
            // nebMinStorage
            // 
            this.nebMinStorage.FoucDownContrl = this.nebMaxStorage;
            this.nebMinStorage.FoucEnterContrl = this.nebMaxStorage;
            this.nebMinStorage.FoucLeftContrl = this.cboUnit;
            this.nebMinStorage.FoucRightContrl = this.txtFractionBase;
            this.nebMinStorage.FoucUpContrl = this.txtStandards;
            this.nebMinStorage.Location = new System.Drawing.Point(75, 33);
            this.nebMinStorage.Name = "nebMinStorage";
            this.nebMinStorage.Size = new System.Drawing.Size(105, 21);
            this.nebMinStorage.TabIndex = 110;
            // 
            // nebMaxStorage
            // 
            this.nebMaxStorage.FoucDownContrl = this.txtFractionBase;
            this.nebMaxStorage.FoucEnterContrl = this.txtFractionBase;
            this.nebMaxStorage.FoucLeftContrl = this.nebMinStorage;
            this.nebMaxStorage.FoucRightContrl = this.txtDiscount;
            this.nebMaxStorage.FoucUpContrl = this.nebMinStorage;
            this.nebMaxStorage.Location = new System.Drawing.Point(75, 103);
            this.nebMaxStorage.Name = "nebMaxStorage";
            this.nebMaxStorage.Size = new System.Drawing.Size(105, 21);
            this.nebMaxStorage.TabIndex = 111;
            // 
            // txtFractionBase
            // 
            this.txtFractionBase.FoucDownContrl = this.txtDiscount;
            this.txtFractionBase.FoucEnterContrl = this.txtDiscount;
            this.txtFractionBase.FoucLeftContrl = this.nebMinStorage;
            this.txtFractionBase.FoucRightContrl = this.txtDiscount;
            this.txtFractionBase.FoucUpContrl = this.cboUnit;
            this.txtFractionBase.Location = new System.Drawing.Point(335, 36);
            this.txtFractionBase.Name = "txtFractionBase";
            this.txtFractionBase.Size = new System.Drawing.Size(86, 21);
            this.txtFractionBase.TabIndex = 121;
            // 
            // dtpProductionDate
            // 
            this.dtpProductionDate.FoucDownContrl = this.dtpEffectiveDate;
            this.dtpProductionDate.FoucEnterContrl = this.dtpEffectiveDate;
            this.dtpProductionDate.FoucLeftContrl = this.txtBatchNumber;
            this.dtpProductionDate.FoucRightContrl = this.dgvPrice;
            this.dtpProductionDate.FoucUpContrl = this.txtBatchNumber;
            this.dtpProductionDate.Location = new System.Drawing.Point(74, 51);
            this.dtpProductionDate.Name = "dtpProductionDate";
            this.dtpProductionDate.Size = new System.Drawing.Size(121, 27);
            this.dtpProductionDate.TabIndex = 168;
            this.dtpProductionDate.Value = "    -  -";
            // 
            // txtBatchNumber
            // 
            this.txtBatchNumber.FoucDownContrl = this.dtpProductionDate;
            this.txtBatchNumber.FoucEnterContrl = this.dtpProductionDate;
            this.txtBatchNumber.FoucLeftContrl = this.dgvPrice;
            this.txtBatchNumber.FoucRightContrl = this.nebPrice;
            this.txtBatchNumber.FoucUpContrl = this.cboUnit;
            this.txtBatchNumber.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtBatchNumber.Location = new System.Drawing.Point(75, 24);
            this.txtBatchNumber.Name = "txtBatchNumber";
            this.txtBatchNumber.Size = new System.Drawing.Size(118, 21);
            this.txtBatchNumber.TabIndex = 167;
            // 
            // lblEffectiveDate
            // 
            this.lblEffectiveDate.AutoSize = true;
            this.lblEffectiveDate.Location = new System.Drawing.Point(15, 97);
            this.lblEffectiveDate.Name = "lblEffectiveDate";
            this.lblEffectiveDate.Size = new System.Drawing.Size(53, 12);
            this.lblEffectiveDate.TabIndex = 166;
            this.lblEffectiveDate.Text = "有效日期";
            // 
            // lblProductionDate
            // 
            this.lblProductionDate.AutoSize = true;
            this.lblProductionDate.Location = new System.Drawing.Point(15, 62);
            this.lblProductionDate.Name = "lblProductionDate";
            this.lblProductionDate.Size = new System.Drawing.Size(53, 12);
            this.lblProductionDate.TabIndex = 165;
            this.lblProductionDate.Text = "生产日期";
            // 
            // lblBatchNumber
            // 
            this.lblBatchNumber.AutoSize = true;
            this.lblBatchNumber.Location = new System.Drawing.Point(15, 27);
            this.lblBatchNumber.Name = "lblBatchNumber";
            this.lblBatchNumber.Size = new System.Drawing.Size(53, 12);
            this.lblBatchNumber.TabIndex = 164;
            this.lblBatchNumber.Text = "产品批号";
            // 
            // lblPriceType
            // 
            this.lblPriceType.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblPriceType.Location = new System.Drawing.Point(434, 23);
            this.lblPriceType.Name = "lblPriceType";
            this.lblPriceType.Size = new System.Drawing.Size(60, 21);
            this.lblPriceType.TabIndex = 163;
            this.lblPriceType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblPriceCode
            // 
            this.lblPriceCode.AutoSize = true;
            this.lblPriceCode.Location = new System.Drawing.Point(234, 50);
            this.lblPriceCode.Name = "lblPriceCode";
            this.lblPriceCode.Size = new System.Drawing.Size(41, 12);
            this.lblPriceCode.TabIndex = 161;
            this.lblPriceCode.Text = "000001";
            this.lblPriceCode.Visible = false;
            // 
            // lblOutPrice
            // 
            this.lblOutPrice.AutoSize = true;
            this.lblOutPrice.Location = new System.Drawing.Point(279, 27);
            this.lblOutPrice.Name = "lblOutPrice";
            this.lblOutPrice.Size = new System.Drawing.Size(29, 12);
            this.lblOutPrice.TabIndex = 156;
            this.lblOutPrice.Text = "售价";
            // 
            // lblPrice
            // 
            this.lblPrice.AutoSize = true;
            this.lblPrice.Location = new System.Drawing.Point(15, 132);
            this.lblPrice.Name = "lblPrice";
            this.lblPrice.Size = new System.Drawing.Size(29, 12);
            this.lblPrice.TabIndex = 42;
            this.lblPrice.Text = "进价";
            // 
            // lblCount
            // 
            this.lblCount.AutoSize = true;
            this.lblCount.Location = new System.Drawing.Point(15, 167);
            this.lblCount.Name = "lblCount";
            this.lblCount.Size = new System.Drawing.Size(53, 12);
            this.lblCount.TabIndex = 49;
            this.lblCount.Text = "采购数量";
            // 
            // btnCancel
            // 
            this.btnCancel.CausesValidation = false;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnCancel.ImageIndex = 3;
            this.btnCancel.ImageList = this.imlTable;
            this.btnCancel.Location = new System.Drawing.Point(406, 594);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(87, 44);
            this.btnCancel.TabIndex = 77;
            this.btnCancel.Text = "退出";
            this.btnCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // error
            // 
            this.error.ContainerControl = this;
            this.error.Icon = ((System.Drawing.Icon)(resources.GetObject("error.Icon")));
            // 
            // btnOK
            // 
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnOK.ImageIndex = 5;
            this.btnOK.ImageList = this.imlTable;
            this.btnOK.Location = new System.Drawing.Point(200, 594);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(86, 44);
            this.btnOK.TabIndex = 80;
            this.btnOK.Text = "审核并入库";
            this.btnOK.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnOK.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // gpbMdcManage
            // 
            this.gpbMdcManage.Controls.Add(this.lblFrantion);
            this.gpbMdcManage.Controls.Add(this.txtDiscount);
            this.gpbMdcManage.Controls.Add(this.txtFractionBase);
            this.gpbMdcManage.Controls.Add(this.lblDiscount);
            this.gpbMdcManage.Controls.Add(this.lblFractionBase);
            this.gpbMdcManage.Controls.Add(this.lblMinStorage);
            this.gpbMdcManage.Controls.Add(this.lblMaxStorage);
            this.gpbMdcManage.Controls.Add(this.cboIsDiscount);
            this.gpbMdcManage.Controls.Add(this.nebMinStorage);
            this.gpbMdcManage.Controls.Add(this.cboIsFraction);
            this.gpbMdcManage.Controls.Add(this.nebMaxStorage);
            this.gpbMdcManage.Location = new System.Drawing.Point(12, 444);
            this.gpbMdcManage.Name = "gpbMdcManage";
            this.gpbMdcManage.Size = new System.Drawing.Size(505, 130);
            this.gpbMdcManage.TabIndex = 125;
            this.gpbMdcManage.TabStop = false;
            this.gpbMdcManage.Text = "中药管理";
            // 
            // lblFrantion
            // 
            this.lblFrantion.AutoSize = true;
            this.lblFrantion.Location = new System.Drawing.Point(428, 44);
            this.lblFrantion.Name = "lblFrantion";
            this.lblFrantion.Size = new System.Drawing.Size(35, 12);
            this.lblFrantion.TabIndex = 124;
            this.lblFrantion.Text = "元/分";
            // 
            // lblDiscount
            // 
            this.lblDiscount.AutoSize = true;
            this.lblDiscount.Location = new System.Drawing.Point(279, 103);
            this.lblDiscount.Name = "lblDiscount";
            this.lblDiscount.Size = new System.Drawing.Size(53, 12);
            this.lblDiscount.TabIndex = 119;
            this.lblDiscount.Text = "大众折扣";
            // 
            // lblFractionBase
            // 
            this.lblFractionBase.AutoSize = true;
            this.lblFractionBase.Location = new System.Drawing.Point(279, 39);
            this.lblFractionBase.Name = "lblFractionBase";
            this.lblFractionBase.Size = new System.Drawing.Size(53, 12);
            this.lblFractionBase.TabIndex = 118;
            this.lblFractionBase.Text = "积分基数";
            // 
            // lblMinStorage
            // 
            this.lblMinStorage.AutoSize = true;
            this.lblMinStorage.Location = new System.Drawing.Point(8, 33);
            this.lblMinStorage.Name = "lblMinStorage";
            this.lblMinStorage.Size = new System.Drawing.Size(65, 12);
            this.lblMinStorage.TabIndex = 100;
            this.lblMinStorage.Text = "最小库存量";
            // 
            // lblMaxStorage
            // 
            this.lblMaxStorage.AutoSize = true;
            this.lblMaxStorage.Location = new System.Drawing.Point(8, 103);
            this.lblMaxStorage.Name = "lblMaxStorage";
            this.lblMaxStorage.Size = new System.Drawing.Size(65, 12);
            this.lblMaxStorage.TabIndex = 101;
            this.lblMaxStorage.Text = "最大库存量";
            // 
            // cboIsDiscount
            // 
            this.cboIsDiscount.Location = new System.Drawing.Point(335, 63);
            this.cboIsDiscount.Name = "cboIsDiscount";
            this.cboIsDiscount.Size = new System.Drawing.Size(128, 34);
            this.cboIsDiscount.TabIndex = 114;
            this.cboIsDiscount.Text = "会员不参与大众折扣(享受会员折扣)";
            this.cboIsDiscount.UseVisualStyleBackColor = true;
            // 
            // cboIsFraction
            // 
            this.cboIsFraction.AutoSize = true;
            this.cboIsFraction.Location = new System.Drawing.Point(334, 14);
            this.cboIsFraction.Name = "cboIsFraction";
            this.cboIsFraction.Size = new System.Drawing.Size(96, 16);
            this.cboIsFraction.TabIndex = 112;
            this.cboIsFraction.Text = "会员参与积分";
            this.cboIsFraction.UseVisualStyleBackColor = true;
            // 
            // txtLocation
            // 
            this.txtLocation.Location = new System.Drawing.Point(75, 192);
            this.txtLocation.Name = "txtLocation";
            this.txtLocation.Size = new System.Drawing.Size(105, 21);
            this.txtLocation.TabIndex = 171;
            // 
            // lblLocation
            // 
            this.lblLocation.AutoSize = true;
            this.lblLocation.Location = new System.Drawing.Point(15, 200);
            this.lblLocation.Name = "lblLocation";
            this.lblLocation.Size = new System.Drawing.Size(29, 12);
            this.lblLocation.TabIndex = 170;
            this.lblLocation.Text = "货位";
            // 
            // InChsStorageEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(534, 648);
            this.Controls.Add(this.gpbMdcManage);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.gpbInfo);
            this.Controls.Add(this.gpbInBatch);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InChsStorageEdit";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "中药入库";
            this.gpbInfo.ResumeLayout(false);
            this.gpbInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDiscount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPrice)).EndInit();
            this.gpbInBatch.ResumeLayout(false);
            this.gpbInBatch.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.error)).EndInit();
            this.gpbMdcManage.ResumeLayout(false);
            this.gpbMdcManage.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        private CalmeVik.BRIMETEC.Model.InStoragePermission inStoragePermission = new CalmeVik.BRIMETEC.Model.InStoragePermission();//许可
        private Ctrl.TextBoxComm mcbName;                                                                           //名称
        private Ctrl.EditNumBox nebCount;                                                                           //数量
        private Ctrl.TextBoxComm txtStandards;                                                                       //规格
        private System.Windows.Forms.DateTimePicker dtpInDate;                                                       //入库时间
        public Model.InChsStorageView CurInChsStorageView = new Model.InChsStorageView();
        private System.Windows.Forms.GroupBox gpbInfo;                                                               //中药信息
        private System.Windows.Forms.Label lblID;                                                                    //编号
        private System.Windows.Forms.Label lblStandards;                                                             //规格
        private System.Windows.Forms.Label lblTypeCode;                                                              //分类
        private System.Windows.Forms.Label lblName;                                                                  //名称
        private System.Windows.Forms.Label lblProductionFactory;                                                       //产地
        private Ctrl.TextBoxComm txtWorker;                                                                          //采购人员
        private System.Windows.Forms.Label lblWorker;                                                                //采购人员
        private Ctrl.TextBoxComm txtChsMdcID;                                                                        //ID
        private Ctrl.TextBoxComm txtChsCode;                                                                         //拼音码
        private System.Windows.Forms.Label lblUnit;                                                                  //单位
        private System.Windows.Forms.Label lblInDate;                                                                //入库时间
        private System.Windows.Forms.Label lblChsCode;                                                               //拼音码
        private System.Windows.Forms.Label lblSupplyFactory;                                                           //供应厂商
        private Ctrl.EditNumBox nebPrice;                                                                             //入库单价
        private System.Windows.Forms.GroupBox gpbInBatch;                                                            //入库批次
        private System.Windows.Forms.Label lblPrice;                                                                 //进价
        private System.Windows.Forms.Label lblCount;                                                                 //入库数量
        private System.Windows.Forms.Button btnCancel;                                                               //取消
        private System.Windows.Forms.ImageList imlTable;                                                             //工具按钮列表
        private System.Windows.Forms.Button btnSave;                                                                 //保存
        private System.Windows.Forms.ErrorProvider error;                                                            //验证错误
        private Ctrl.Combox cboMdcType;                                                                              //中药材分类
        private Ctrl.Combox cboUnit;                                                                                //中药包装单位
        private System.Windows.Forms.Button btnOK;                                                                   //审核并入库
        private System.Windows.Forms.Button btnMdcType;                                                              //中药材分类
        private System.Windows.Forms.ImageList imlTreeNode;                                                          //节点类型
        private System.Windows.Forms.Button btnUnit;                                                                 //中药材单位
        private System.Windows.Forms.Button btnSupplyFactory;                                                       //供应厂商
        private System.Windows.Forms.Button btnProductionArea;                                                       //产地
        private Ctrl.EditNumBox nebOutPrice;                                                                          //出库价
        private System.Windows.Forms.Label lblOutPrice;                                                              //出库价
        private System.Windows.Forms.GroupBox gpbMdcManage;                                                            //中药管理
        private System.Windows.Forms.Label lblFrantion;                                                              //积分的单位描述
        private System.Windows.Forms.NumericUpDown txtDiscount;                                                        //大众折扣
        private Ctrl.EditNumBox txtFractionBase;                                                                      //积分基数
        private Ctrl.EditNumBox nebMinStorage;                                                                        //最小库存量
        private Ctrl.EditNumBox nebMaxStorage;                                                                        //最大库存量
        private System.Windows.Forms.Label lblDiscount;                                                              //大众折扣
        private System.Windows.Forms.Label lblFractionBase;                                                          //积分基数
        private System.Windows.Forms.Label lblMinStorage;                                                            //最少库存
        private System.Windows.Forms.Label lblMaxStorage;                                                            //最多库存
        private System.Windows.Forms.CheckBox cboIsDiscount;                                                         //是否享受大众折扣
        private System.Windows.Forms.CheckBox cboIsFraction;                                                         //是否参与积分
        private System.Windows.Forms.Label lblPriceType;                                                             //价格类型
        private System.Windows.Forms.DataGridView dgvPrice;                                                          //价格列表
        private System.Windows.Forms.Label lblPriceCode;                                                             //价格代码
        private System.Windows.Forms.Label lblNo;                                                                    //单号
        private System.Windows.Forms.TextBox txtOldName;                                                             //旧名称
        private System.Windows.Forms.Button btnID;                                                                   //系统分配
        private System.Windows.Forms.TextBox txtOldID;                                                               //旧ID
        private CSharp.Ctrl.DateEdit dtpEffectiveDate;                                                               //有效期日
        private CSharp.Ctrl.DateEdit dtpProductionDate;                                                               //生产日期
        private Ctrl.TextBoxComm txtBatchNumber;                                                                     //批号
        private System.Windows.Forms.Label lblEffectiveDate;                                                         //有效期日
        private System.Windows.Forms.Label lblProductionDate;                                                        //生产日期
        private System.Windows.Forms.Label lblBatchNumber;                                                           //批号
        private Ctrl.ComboxChsCode cboProductionFactory;                                                                   //生产厂商
        private System.Windows.Forms.Button btnProductionFactory;                                                    //新增生产厂商
        private System.Windows.Forms.Label label1;                                                                  //生产厂商
        private Ctrl.ComboxChsCode cboSupplyFactory;                                                                 //供应厂商
        private Ctrl.ComboxChsCode cboProductionArea;                                                                //产地
        const string ID_FORMAT = "00000000";
        const string DEFALT_DATE = "1753-01-01";

        private System.Windows.Forms.TextBox txtLocation;
        private System.Windows.Forms.Label lblLocation;
        private readonly Facade.InStorageFCD inStorageFCD = new Facade.InStorageFCD();
        private readonly Facade.StorageManageFCD storageManageFCD = new Facade.StorageManageFCD();
        private bool IsCreate = true;
    }
}
