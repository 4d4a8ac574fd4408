namespace CalmeVik.BRIMETEC.Windows.POS
{
    partial class SellMedicine
    {
        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblBarCode = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtBarCode = new CalmeVik.BRIMETEC.Ctrl.TextBoxComm();
            this.dgvSellList = new CalmeVik.BRIMETEC.Windows.POS.SellGridView();
            this.tabSellMdc = new System.Windows.Forms.TabControl();
            this.tabMdcPage = new System.Windows.Forms.TabPage();
            this.tabMdcChsPage = new System.Windows.Forms.TabPage();
            this.imlTreeNode = new System.Windows.Forms.ImageList(this.components);
            this.lblCount = new System.Windows.Forms.Label();
            this.nebSellCount = new CalmeVik.BRIMETEC.Ctrl.EditNumBox();
            this.label4 = new System.Windows.Forms.Label();
            this.nebCount = new CalmeVik.BRIMETEC.Ctrl.EditNumBox();
            this.plnMdc = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.panel6 = new System.Windows.Forms.Panel();
            this.panel7 = new System.Windows.Forms.Panel();
            this.lblAllSum = new System.Windows.Forms.Label();
            this.panel8 = new System.Windows.Forms.Panel();
            this.nebAllSum = new CalmeVik.BRIMETEC.Ctrl.EditNumBox();
            this.nebCost = new CalmeVik.BRIMETEC.Ctrl.EditNumBox();
            this.lblCost = new System.Windows.Forms.Label();
            this.panel9 = new System.Windows.Forms.Panel();
            this.dgvSellChsList = new CalmeVik.BRIMETEC.Windows.POS.SellGridView();
            this.plnMdcChs = new System.Windows.Forms.Panel();
            this.lblAmount = new System.Windows.Forms.Label();
            this.txtChsID = new CalmeVik.BRIMETEC.Ctrl.TextBoxComm();
            this.txtCount = new CalmeVik.BRIMETEC.Ctrl.EditNumBox();
            this.lblChsCode = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.lblChsID = new System.Windows.Forms.Label();
            this.txtSellCount = new CalmeVik.BRIMETEC.Ctrl.EditNumBox();
            this.label15 = new System.Windows.Forms.Label();
            this.panel11 = new System.Windows.Forms.Panel();
            this.pnlMemberInfo = new System.Windows.Forms.Panel();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.nebAllFraction = new CalmeVik.BRIMETEC.Ctrl.EditNumBox();
            this.nebCurFraction = new CalmeVik.BRIMETEC.Ctrl.EditNumBox();
            this.nebAllCash = new CalmeVik.BRIMETEC.Ctrl.EditNumBox();
            this.nebCurPay = new CalmeVik.BRIMETEC.Ctrl.EditNumBox();
            this.lblAllFraction = new System.Windows.Forms.Label();
            this.lblAllCash = new System.Windows.Forms.Label();
            this.lblCurFraction = new System.Windows.Forms.Label();
            this.lblCurPay = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtUserID = new CalmeVik.BRIMETEC.Ctrl.TextBoxComm();
            this.lblID = new System.Windows.Forms.Label();
            this.nebDiscount = new CalmeVik.BRIMETEC.Ctrl.EditNumBox();
            this.lblDiscount = new System.Windows.Forms.Label();
            this.txtCardState = new CalmeVik.BRIMETEC.Ctrl.TextBoxComm();
            this.lblCardState = new System.Windows.Forms.Label();
            this.nebCash = new CalmeVik.BRIMETEC.Ctrl.EditNumBox();
            this.nebFraction = new CalmeVik.BRIMETEC.Ctrl.EditNumBox();
            this.txtIdentity = new CalmeVik.BRIMETEC.Ctrl.TextBoxComm();
            this.dtpBirthday = new CalmeVik.CSharp.Ctrl.DateEdit();
            this.rdbMan = new System.Windows.Forms.RadioButton();
            this.rdbWoman = new System.Windows.Forms.RadioButton();
            this.txtName = new CalmeVik.BRIMETEC.Ctrl.TextBoxComm();
            this.label5 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.gpbMember = new System.Windows.Forms.GroupBox();
            this.txtIdentityCard = new CalmeVik.BRIMETEC.Ctrl.TextBoxComm();
            this.txtID = new CalmeVik.BRIMETEC.Ctrl.TextBoxComm();
            this.rdbID = new System.Windows.Forms.RadioButton();
            this.rdbIdentityCard = new System.Windows.Forms.RadioButton();
            this.cboPayWay = new System.Windows.Forms.ComboBox();
            this.nudAmount = new System.Windows.Forms.NumericUpDown();
            this.panel13 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.nebChsCost = new CalmeVik.BRIMETEC.Ctrl.EditNumBox();
            this.nebChsAllSum = new CalmeVik.BRIMETEC.Ctrl.EditNumBox();
            this.label11 = new System.Windows.Forms.Label();
            this.txtChsCode = new System.Windows.Forms.ComboBox();
            this.stbSell = new System.Windows.Forms.StatusStrip();
            this.tsslReConnect = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslConnectStateText = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslConnectState = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslWorkerText = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslWorker = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslRoleText = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslRole = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslDateText = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslDate = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslTimeText = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslTime = new System.Windows.Forms.ToolStripStatusLabel();
            this.tmrSell = new System.Windows.Forms.Timer(this.components);
            this.tsslSoundText = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslSoundState = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslMsg = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslRegsiterText = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslRegsiter = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslCopyRightText = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslCopyRight = new System.Windows.Forms.ToolStripStatusLabel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.helpBRIMETEC = new System.Windows.Forms.HelpProvider();
            this.label16 = new System.Windows.Forms.Label();
            this.lblConsumptionID = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.lblChsConsumptionID = new System.Windows.Forms.Label();
            this.error = new System.Windows.Forms.ErrorProvider(this.components);
            this.cmsSellMdc = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuMember = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_Pay = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_MemberPay = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_OpenCash = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_Print = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_PosDisposition = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_ReturnMdc = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_SellCancel = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_UserLogout = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuLogin = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_Fill = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_Lost = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_Effective = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_Logout = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_ReturnMoney = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_Help = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
            this.mnu_Password = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_Find = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripSeparator();
            this.lblPayMdcSum = new System.Windows.Forms.Label();
            this.lblPayChsSum = new System.Windows.Forms.Label();
            this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripSeparator();
            this.mnu_Delete = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmSplit = new System.Windows.Forms.ToolStripSeparator();
            this.nebPrice = new CalmeVik.CSharp.Ctrl.NumEditBox();
            this.lblOutPrice = new System.Windows.Forms.Label();
            this.nebChsOutPrice = new CalmeVik.CSharp.Ctrl.NumEditBox();
            this.lblChsPrice = new System.Windows.Forms.Label();
            this.mnu_Calc = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_ScrapsMdc = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_DekayPay = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem10 = new System.Windows.Forms.ToolStripSeparator();
            this.mnu_RegisterPrescribe = new System.Windows.Forms.ToolStripMenuItem();
            this.cboChsCode = new System.Windows.Forms.ComboBox();
            this.mnu_Discount = new System.Windows.Forms.ToolStripMenuItem();
            this.txtPhone = new System.Windows.Forms.TextBox();
            this.rdoPhone = new System.Windows.Forms.RadioButton();
            this.txtPatientName = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.dgvInfos = new CalmeVik.BRIMETEC.Windows.POS.SellGridView();
            this.label21 = new System.Windows.Forms.Label();
            this.txtMPName = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel10 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.txtMdcChsCode = new System.Windows.Forms.TextBox();
            this.txtMdcChsChsCode = new System.Windows.Forms.TextBox();
            this.txtMPChsCode = new System.Windows.Forms.TextBox();
            this.cboMPChsCode = new System.Windows.Forms.ComboBox();
            this.numCount = new CalmeVik.BRIMETEC.Ctrl.EditNumBox();
            this.nebSum = new CalmeVik.BRIMETEC.Ctrl.EditNumBox();
            this.label3 = new System.Windows.Forms.Label();
            this.lblFeesID = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.numFeesPrice = new CalmeVik.CSharp.Ctrl.NumEditBox();
            this.mnu_PMDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_PMDiscount = new System.Windows.Forms.ToolStripMenuItem();
            this.label18 = new System.Windows.Forms.Label();
            this.cboSeller = new System.Windows.Forms.ComboBox();
            this.label24 = new System.Windows.Forms.Label();
            this.txtDrugName = new System.Windows.Forms.TextBox();
            this.cboMemberDrugName = new System.Windows.Forms.ComboBox();
            this.mnutShotCut = new System.Windows.Forms.MenuStrip();
            this.tsmiShortCut = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEditPrice = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDekayPay = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOther = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDiscount = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuExit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPay = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMemberPay = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOpenCashBoxToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPrintToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.posDispositionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuReturnMdc = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSellCancel = new System.Windows.Forms.ToolStripMenuItem();
            this.tmnuUserLogout = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuMemberLogin = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMemberFill = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMemberLost = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMemberEffective = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMemberLogout = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMemberReturnMoney = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPassword = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFind = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCalc = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEditFraction = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuScrapsMdc = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSellList)).BeginInit();
            this.tabSellMdc.SuspendLayout();
            this.tabMdcPage.SuspendLayout();
            this.tabMdcChsPage.SuspendLayout();
            this.plnMdc.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel6.SuspendLayout();
            this.panel7.SuspendLayout();
            this.panel8.SuspendLayout();
            this.panel9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSellChsList)).BeginInit();
            this.plnMdcChs.SuspendLayout();
            this.pnlMemberInfo.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.gpbMember.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudAmount)).BeginInit();
            this.panel13.SuspendLayout();
            this.stbSell.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.error)).BeginInit();
            this.cmsSellMdc.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvInfos)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel10.SuspendLayout();
            this.panel4.SuspendLayout();
            this.mnutShotCut.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblBarCode
            // 
            this.lblBarCode.AutoSize = true;
            this.lblBarCode.Location = new System.Drawing.Point(6, 10);
            this.lblBarCode.Name = "lblBarCode";
            this.lblBarCode.TabIndex = 0;
            this.lblBarCode.Text = "条形码:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(190, 10);
            this.label2.Name = "label2";
            this.label2.TabIndex = 2;
            this.label2.Text = "拼音码:";
            // 
            // txtBarCode
            // 
            this.txtBarCode.Location = new System.Drawing.Point(58, 6);
            this.txtBarCode.Name = "txtBarCode";
            this.txtBarCode.Size = new System.Drawing.Size(120, 21);
            this.txtBarCode.TabIndex = 1;
            this.txtBarCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBarCode_KeyDown);
            this.txtBarCode.Enter += new System.EventHandler(this.txtBarCode_Enter);
            // 
            // dgvSellList
            // 
            this.dgvSellList.AllowUserToAddRows = false;
            this.dgvSellList.AllowUserToDeleteRows = false;
            this.dgvSellList.AllowUserToResizeRows = false;
            this.dgvSellList.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvSellList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSellList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvSellList.Location = new System.Drawing.Point(0, 0);
            this.dgvSellList.MultiSelect = false;
            this.dgvSellList.Name = "dgvSellList";
            this.dgvSellList.ReadOnly = true;
            this.dgvSellList.RowHeadersWidth = 25;
            this.dgvSellList.RowTemplate.Height = 23;
            this.dgvSellList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvSellList.Size = new System.Drawing.Size(736, 281);
            this.dgvSellList.TabIndex = 0;
            this.dgvSellList.SelectionChanged += new System.EventHandler(this.dgvSellList_SelectionChanged);
            this.dgvSellList.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.dgvSellList_RowsRemoved);
            this.dgvSellList.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgvSellList_MouseDown);
            // 
            // tabSellMdc
            // 
            this.tabSellMdc.Controls.Add(this.tabMdcPage);
            this.tabSellMdc.Controls.Add(this.tabMdcChsPage);
            this.tabSellMdc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabSellMdc.Location = new System.Drawing.Point(0, 0);
            this.tabSellMdc.Name = "tabSellMdc";
            this.tabSellMdc.SelectedIndex = 0;
            this.tabSellMdc.Size = new System.Drawing.Size(750, 405);
            this.tabSellMdc.TabIndex = 0;
            this.tabSellMdc.SelectedIndexChanged += new System.EventHandler(this.tabSellMdc_SelectedIndexChanged);
            // 
            // tabMdcPage
            // 
            this.tabMdcPage.Controls.Add(this.panel3);
            this.tabMdcPage.Controls.Add(this.panel5);
            this.tabMdcPage.Controls.Add(this.plnMdc);
            this.tabMdcPage.Location = new System.Drawing.Point(4, 22);
            this.tabMdcPage.Name = "tabMdcPage";
            this.tabMdcPage.Padding = new System.Windows.Forms.Padding(3);
            this.tabMdcPage.Size = new System.Drawing.Size(742, 379);
            this.tabMdcPage.TabIndex = 0;
            this.tabMdcPage.Text = "西药销售";
            this.tabMdcPage.UseVisualStyleBackColor = true;
            // 
            // tabMdcChsPage
            // 
            this.tabMdcChsPage.Controls.Add(this.panel4);
            this.tabMdcChsPage.Controls.Add(this.panel6);
            this.tabMdcChsPage.Controls.Add(this.plnMdcChs);
            this.tabMdcChsPage.Location = new System.Drawing.Point(4, 22);
            this.tabMdcChsPage.Name = "tabMdcChsPage";
            this.tabMdcChsPage.Padding = new System.Windows.Forms.Padding(3);
            this.tabMdcChsPage.Size = new System.Drawing.Size(742, 379);
            this.tabMdcChsPage.TabIndex = 1;
            this.tabMdcChsPage.Text = "中药销售";
            this.tabMdcChsPage.UseVisualStyleBackColor = true;
            // 
            // imlTreeNode
            // 
            this.imlTreeNode.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imlTreeNode.ImageSize = new System.Drawing.Size(16, 16);
            this.imlTreeNode.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // lblCount
            // 
            this.lblCount.AutoSize = true;
            this.lblCount.Location = new System.Drawing.Point(6, 38);
            this.lblCount.Name = "lblCount";
            this.lblCount.TabIndex = 7;
            this.lblCount.Text = "数量:";
            // 
            // nebSellCount
            // 
            this.nebSellCount.Location = new System.Drawing.Point(46, 34);
            this.nebSellCount.Name = "nebSellCount";
            this.nebSellCount.Size = new System.Drawing.Size(60, 21);
            this.nebSellCount.TabIndex = 8;
            this.nebSellCount.Text = "0";
            this.nebSellCount.KeyDown += new System.Windows.Forms.KeyEventHandler(this.nebSellCount_KeyDown);
            this.nebSellCount.Validating += new System.ComponentModel.CancelEventHandler(this.nebSellCount_Validating);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(118, 38);
            this.label4.Name = "label4";
            this.label4.TabIndex = 9;
            this.label4.Text = "库存:";
            // 
            // nebCount
            // 
            this.nebCount.Location = new System.Drawing.Point(158, 34);
            this.nebCount.Name = "nebCount";
            this.nebCount.ReadOnly = true;
            this.nebCount.Size = new System.Drawing.Size(60, 21);
            this.nebCount.TabIndex = 10;
            this.nebCount.Text = "0";
            // 
            // plnMdc
            // 
            this.plnMdc.Controls.Add(this.lblBarCode);
            this.plnMdc.Controls.Add(this.txtBarCode);
            this.plnMdc.Controls.Add(this.label2);
            this.plnMdc.Controls.Add(this.txtMdcChsCode);
            this.plnMdc.Controls.Add(this.cboChsCode);
            this.plnMdc.Controls.Add(this.label16);
            this.plnMdc.Controls.Add(this.lblConsumptionID);
            this.plnMdc.Controls.Add(this.lblCount);
            this.plnMdc.Controls.Add(this.nebSellCount);
            this.plnMdc.Controls.Add(this.label4);
            this.plnMdc.Controls.Add(this.nebCount);
            this.plnMdc.Controls.Add(this.lblOutPrice);
            this.plnMdc.Controls.Add(this.nebPrice);
            this.plnMdc.Dock = System.Windows.Forms.DockStyle.Top;
            this.plnMdc.Location = new System.Drawing.Point(3, 3);
            this.plnMdc.Name = "plnMdc";
            this.plnMdc.Size = new System.Drawing.Size(736, 62);
            this.plnMdc.TabIndex = 2;
            this.plnMdc.MouseDown += new System.Windows.Forms.MouseEventHandler(this.plnMdc_MouseDown);
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.panel8);
            this.panel5.Controls.Add(this.panel7);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel5.Location = new System.Drawing.Point(3, 346);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(736, 30);
            this.panel5.TabIndex = 1;
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.panel13);
            this.panel6.Controls.Add(this.panel9);
            this.panel6.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel6.Location = new System.Drawing.Point(3, 346);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(736, 30);
            this.panel6.TabIndex = 1;
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.lblAllSum);
            this.panel7.Controls.Add(this.nebAllSum);
            this.panel7.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel7.Location = new System.Drawing.Point(0, 0);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(200, 30);
            this.panel7.TabIndex = 1;
            // 
            // lblAllSum
            // 
            this.lblAllSum.AutoSize = true;
            this.lblAllSum.Location = new System.Drawing.Point(6, 8);
            this.lblAllSum.Name = "lblAllSum";
            this.lblAllSum.TabIndex = 0;
            this.lblAllSum.Text = "金额:";
            // 
            // panel8
            // 
            this.panel8.Controls.Add(this.lblCost);
            this.panel8.Controls.Add(this.nebCost);
            this.panel8.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel8.Location = new System.Drawing.Point(200, 0);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(200, 30);
            this.panel8.TabIndex = 0;
            // 
            // nebAllSum
            // 
            this.nebAllSum.DecimalLength = 2;
            this.nebAllSum.Location = new System.Drawing.Point(46, 4);
            this.nebAllSum.Name = "nebAllSum";
            this.nebAllSum.ReadOnly = true;
            this.nebAllSum.Size = new System.Drawing.Size(100, 21);
            this.nebAllSum.TabIndex = 1;
            this.nebAllSum.Text = "0.00";
            // 
            // nebCost
            // 
            this.nebCost.DecimalLength = 2;
            this.nebCost.Location = new System.Drawing.Point(46, 4);
            this.nebCost.Name = "nebCost";
            this.nebCost.ReadOnly = true;
            this.nebCost.Size = new System.Drawing.Size(100, 21);
            this.nebCost.TabIndex = 1;
            this.nebCost.Text = "0.00";
            // 
            // lblCost
            // 
            this.lblCost.AutoSize = true;
            this.lblCost.Location = new System.Drawing.Point(6, 8);
            this.lblCost.Name = "lblCost";
            this.lblCost.TabIndex = 0;
            this.lblCost.Text = "成本:";
            // 
            // panel9
            // 
            this.panel9.Controls.Add(this.label1);
            this.panel9.Controls.Add(this.nebChsAllSum);
            this.panel9.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel9.Location = new System.Drawing.Point(0, 0);
            this.panel9.Name = "panel9";
            this.panel9.Size = new System.Drawing.Size(200, 30);
            this.panel9.TabIndex = 1;
            // 
            // dgvSellChsList
            // 
            this.dgvSellChsList.AllowUserToAddRows = false;
            this.dgvSellChsList.AllowUserToDeleteRows = false;
            this.dgvSellChsList.AllowUserToResizeRows = false;
            this.dgvSellChsList.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvSellChsList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSellChsList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvSellChsList.Location = new System.Drawing.Point(0, 0);
            this.dgvSellChsList.MultiSelect = false;
            this.dgvSellChsList.Name = "dgvSellChsList";
            this.dgvSellChsList.ReadOnly = true;
            this.dgvSellChsList.RowHeadersWidth = 25;
            this.dgvSellChsList.RowTemplate.Height = 23;
            this.dgvSellChsList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvSellChsList.Size = new System.Drawing.Size(736, 281);
            this.dgvSellChsList.TabIndex = 0;
            this.dgvSellChsList.SelectionChanged += new System.EventHandler(this.dgvSellChsList_SelectionChanged);
            this.dgvSellChsList.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.dgvSellChsList_RowsRemoved);
            this.dgvSellChsList.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgvSellChsList_MouseDown);
            // 
            // plnMdcChs
            // 
            this.plnMdcChs.Controls.Add(this.lblChsID);
            this.plnMdcChs.Controls.Add(this.txtChsID);
            this.plnMdcChs.Controls.Add(this.lblChsCode);
            this.plnMdcChs.Controls.Add(this.txtMdcChsChsCode);
            this.plnMdcChs.Controls.Add(this.txtChsCode);
            this.plnMdcChs.Controls.Add(this.label17);
            this.plnMdcChs.Controls.Add(this.lblChsConsumptionID);
            this.plnMdcChs.Controls.Add(this.label13);
            this.plnMdcChs.Controls.Add(this.txtSellCount);
            this.plnMdcChs.Controls.Add(this.lblAmount);
            this.plnMdcChs.Controls.Add(this.nudAmount);
            this.plnMdcChs.Controls.Add(this.label15);
            this.plnMdcChs.Controls.Add(this.txtCount);
            this.plnMdcChs.Controls.Add(this.lblChsPrice);
            this.plnMdcChs.Controls.Add(this.nebChsOutPrice);
            this.plnMdcChs.Dock = System.Windows.Forms.DockStyle.Top;
            this.plnMdcChs.Location = new System.Drawing.Point(3, 3);
            this.plnMdcChs.Name = "plnMdcChs";
            this.plnMdcChs.Size = new System.Drawing.Size(736, 62);
            this.plnMdcChs.TabIndex = 2;
            this.plnMdcChs.MouseDown += new System.Windows.Forms.MouseEventHandler(this.plnMdcChs_MouseDown);
            // 
            // lblAmount
            // 
            this.lblAmount.AutoSize = true;
            this.lblAmount.Location = new System.Drawing.Point(142, 38);
            this.lblAmount.Name = "lblAmount";
            this.lblAmount.TabIndex = 9;
            this.lblAmount.Text = "剂数:";
            // 
            // txtChsID
            // 
            this.txtChsID.Location = new System.Drawing.Point(70, 6);
            this.txtChsID.Name = "txtChsID";
            this.txtChsID.Size = new System.Drawing.Size(90, 21);
            this.txtChsID.TabIndex = 1;
            this.txtChsID.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtChsID_KeyDown);
            this.txtChsID.Enter += new System.EventHandler(this.txtChsID_Enter);
            // 
            // txtCount
            // 
            this.txtCount.Location = new System.Drawing.Point(284, 34);
            this.txtCount.Name = "txtCount";
            this.txtCount.ReadOnly = true;
            this.txtCount.Size = new System.Drawing.Size(60, 21);
            this.txtCount.TabIndex = 12;
            this.txtCount.Text = "0";
            // 
            // lblChsCode
            // 
            this.lblChsCode.AutoSize = true;
            this.lblChsCode.Location = new System.Drawing.Point(172, 10);
            this.lblChsCode.Name = "lblChsCode";
            this.lblChsCode.TabIndex = 2;
            this.lblChsCode.Text = "拼音码:";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(6, 38);
            this.label13.Name = "label13";
            this.label13.TabIndex = 7;
            this.label13.Text = "每剂数量:";
            // 
            // lblChsID
            // 
            this.lblChsID.AutoSize = true;
            this.lblChsID.Location = new System.Drawing.Point(6, 10);
            this.lblChsID.Name = "lblChsID";
            this.lblChsID.TabIndex = 0;
            this.lblChsID.Text = "中药编号:";
            // 
            // txtSellCount
            // 
            this.txtSellCount.Location = new System.Drawing.Point(70, 34);
            this.txtSellCount.Name = "txtSellCount";
            this.txtSellCount.Size = new System.Drawing.Size(60, 21);
            this.txtSellCount.TabIndex = 8;
            this.txtSellCount.Text = "0";
            this.txtSellCount.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSellCount_KeyDown);
            this.txtSellCount.Validating += new System.ComponentModel.CancelEventHandler(this.txtSellCount_Validating);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(244, 38);
            this.label15.Name = "label15";
            this.label15.TabIndex = 11;
            this.label15.Text = "库存:";
            // 
            // panel11
            // 
            this.panel11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel11.Location = new System.Drawing.Point(0, 395);
            this.panel11.Name = "panel11";
            this.panel11.Size = new System.Drawing.Size(250, 10);
            this.panel11.TabIndex = 0;
            // 
            // pnlMemberInfo
            // 
            this.pnlMemberInfo.Controls.Add(this.panel11);
            this.pnlMemberInfo.Controls.Add(this.groupBox2);
            this.pnlMemberInfo.Controls.Add(this.groupBox1);
            this.pnlMemberInfo.Controls.Add(this.gpbMember);
            this.pnlMemberInfo.AutoScroll = true;
            this.pnlMemberInfo.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlMemberInfo.Location = new System.Drawing.Point(750, 0);
            this.pnlMemberInfo.Name = "pnlMemberInfo";
            this.pnlMemberInfo.Size = new System.Drawing.Size(250, 405);
            this.pnlMemberInfo.TabIndex = 1;
            this.pnlMemberInfo.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlMemberInfo_MouseDown);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.lblCurPay);
            this.groupBox2.Controls.Add(this.nebCurPay);
            this.groupBox2.Controls.Add(this.lblAllCash);
            this.groupBox2.Controls.Add(this.nebAllCash);
            this.groupBox2.Controls.Add(this.lblCurFraction);
            this.groupBox2.Controls.Add(this.nebCurFraction);
            this.groupBox2.Controls.Add(this.lblAllFraction);
            this.groupBox2.Controls.Add(this.nebAllFraction);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox2.Location = new System.Drawing.Point(0, 344);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(250, 115);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.Text = "本次消费";
            // 
            // nebAllFraction
            // 
            this.nebAllFraction.DecimalLength = 2;
            this.nebAllFraction.Location = new System.Drawing.Point(84, 82);
            this.nebAllFraction.Name = "nebAllFraction";
            this.nebAllFraction.ReadOnly = true;
            this.nebAllFraction.Size = new System.Drawing.Size(100, 21);
            this.nebAllFraction.TabIndex = 7;
            this.nebAllFraction.Text = "0.00";
            // 
            // nebCurFraction
            // 
            this.nebCurFraction.DecimalLength = 2;
            this.nebCurFraction.Enabled = false;
            this.nebCurFraction.Location = new System.Drawing.Point(84, 60);
            this.nebCurFraction.Name = "nebCurFraction";
            this.nebCurFraction.Size = new System.Drawing.Size(100, 21);
            this.nebCurFraction.TabIndex = 5;
            this.nebCurFraction.Text = "0.00";
            this.nebCurFraction.TextChanged += new System.EventHandler(this.nebCurFraction_TextChanged);
            // 
            // nebAllCash
            // 
            this.nebAllCash.DecimalLength = 2;
            this.nebAllCash.Location = new System.Drawing.Point(84, 38);
            this.nebAllCash.Name = "nebAllCash";
            this.nebAllCash.ReadOnly = true;
            this.nebAllCash.Size = new System.Drawing.Size(100, 21);
            this.nebAllCash.TabIndex = 3;
            this.nebAllCash.Text = "0.00";
            // 
            // nebCurPay
            // 
            this.nebCurPay.DecimalLength = 2;
            this.nebCurPay.Location = new System.Drawing.Point(84, 16);
            this.nebCurPay.Name = "nebCurPay";
            this.nebCurPay.ReadOnly = true;
            this.nebCurPay.Size = new System.Drawing.Size(100, 21);
            this.nebCurPay.TabIndex = 1;
            this.nebCurPay.Text = "0.00";
            // 
            // lblAllFraction
            // 
            this.lblAllFraction.AutoSize = true;
            this.lblAllFraction.Location = new System.Drawing.Point(8, 86);
            this.lblAllFraction.Name = "lblAllFraction";
            this.lblAllFraction.TabIndex = 6;
            this.lblAllFraction.Text = "累计积分:";
            // 
            // lblAllCash
            // 
            this.lblAllCash.AutoSize = true;
            this.lblAllCash.Location = new System.Drawing.Point(8, 42);
            this.lblAllCash.Name = "lblAllCash";
            this.lblAllCash.TabIndex = 2;
            this.lblAllCash.Text = "卡内余额:";
            // 
            // lblCurFraction
            // 
            this.lblCurFraction.AutoSize = true;
            this.lblCurFraction.Location = new System.Drawing.Point(8, 64);
            this.lblCurFraction.Name = "lblCurFraction";
            this.lblCurFraction.TabIndex = 4;
            this.lblCurFraction.Text = "本次积分:";
            // 
            // lblCurPay
            // 
            this.lblCurPay.AutoSize = true;
            this.lblCurPay.Location = new System.Drawing.Point(8, 20);
            this.lblCurPay.Name = "lblCurPay";
            this.lblCurPay.TabIndex = 0;
            this.lblCurPay.Text = "本次消费:";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lblID);
            this.groupBox1.Controls.Add(this.txtUserID);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.txtName);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.dtpBirthday);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.txtIdentity);
            this.groupBox1.Controls.Add(this.lblCardState);
            this.groupBox1.Controls.Add(this.txtCardState);
            this.groupBox1.Controls.Add(this.rdbMan);
            this.groupBox1.Controls.Add(this.rdbWoman);
            this.groupBox1.Controls.Add(this.lblDiscount);
            this.groupBox1.Controls.Add(this.nebDiscount);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.nebCash);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.nebFraction);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(0, 130);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(250, 214);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.Text = "诊疗卡信息";
            // 
            // txtUserID
            // 
            this.txtUserID.Location = new System.Drawing.Point(84, 16);
            this.txtUserID.Name = "txtUserID";
            this.txtUserID.ReadOnly = true;
            this.txtUserID.Size = new System.Drawing.Size(150, 21);
            this.txtUserID.TabIndex = 1;
            // 
            // lblID
            // 
            this.lblID.AutoSize = true;
            this.lblID.Location = new System.Drawing.Point(8, 20);
            this.lblID.Name = "lblID";
            this.lblID.TabIndex = 0;
            this.lblID.Text = "卡号:";
            // 
            // nebDiscount
            // 
            this.nebDiscount.Location = new System.Drawing.Point(84, 148);
            this.nebDiscount.Name = "nebDiscount";
            this.nebDiscount.ReadOnly = true;
            this.nebDiscount.Size = new System.Drawing.Size(100, 21);
            this.nebDiscount.TabIndex = 14;
            this.nebDiscount.Text = "0";
            // 
            // lblDiscount
            // 
            this.lblDiscount.AutoSize = true;
            this.lblDiscount.Location = new System.Drawing.Point(8, 152);
            this.lblDiscount.Name = "lblDiscount";
            this.lblDiscount.TabIndex = 13;
            this.lblDiscount.Text = "折扣:";
            // 
            // txtCardState
            // 
            this.txtCardState.Location = new System.Drawing.Point(84, 126);
            this.txtCardState.Name = "txtCardState";
            this.txtCardState.ReadOnly = true;
            this.txtCardState.Size = new System.Drawing.Size(150, 21);
            this.txtCardState.TabIndex = 10;
            // 
            // lblCardState
            // 
            this.lblCardState.AutoSize = true;
            this.lblCardState.Location = new System.Drawing.Point(8, 130);
            this.lblCardState.Name = "lblCardState";
            this.lblCardState.TabIndex = 9;
            this.lblCardState.Text = "状态:";
            // 
            // nebCash
            // 
            this.nebCash.DecimalLength = 2;
            this.nebCash.Location = new System.Drawing.Point(84, 170);
            this.nebCash.Name = "nebCash";
            this.nebCash.ReadOnly = true;
            this.nebCash.Size = new System.Drawing.Size(100, 21);
            this.nebCash.TabIndex = 16;
            this.nebCash.Text = "0.00";
            // 
            // nebFraction
            // 
            this.nebFraction.DecimalLength = 2;
            this.nebFraction.Location = new System.Drawing.Point(84, 192);
            this.nebFraction.Name = "nebFraction";
            this.nebFraction.ReadOnly = true;
            this.nebFraction.Size = new System.Drawing.Size(100, 21);
            this.nebFraction.TabIndex = 18;
            this.nebFraction.Text = "0.00";
            // 
            // txtIdentity
            // 
            this.txtIdentity.Location = new System.Drawing.Point(84, 104);
            this.txtIdentity.Name = "txtIdentity";
            this.txtIdentity.ReadOnly = true;
            this.txtIdentity.Size = new System.Drawing.Size(150, 21);
            this.txtIdentity.TabIndex = 8;
            this.txtIdentity.TextChanged += new System.EventHandler(this.txtIdentity_TextChanged);
            // 
            // dtpBirthday
            // 
            this.dtpBirthday.Location = new System.Drawing.Point(84, 82);
            this.dtpBirthday.Name = "dtpBirthday";
            this.dtpBirthday.Size = new System.Drawing.Size(150, 21);
            this.dtpBirthday.TabIndex = 6;
            this.dtpBirthday.Value = "    -  -";
            // 
            // rdbMan
            // 
            this.rdbMan.Location = new System.Drawing.Point(84, 62);
            this.rdbMan.Name = "rdbMan";
            this.rdbMan.Size = new System.Drawing.Size(48, 16);
            this.rdbMan.TabIndex = 11;
            this.rdbMan.Text = "男";
            // 
            // rdbWoman
            // 
            this.rdbWoman.Location = new System.Drawing.Point(140, 62);
            this.rdbWoman.Name = "rdbWoman";
            this.rdbWoman.Size = new System.Drawing.Size(48, 16);
            this.rdbWoman.TabIndex = 12;
            this.rdbWoman.Text = "女";
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(84, 38);
            this.txtName.Name = "txtName";
            this.txtName.ReadOnly = true;
            this.txtName.Size = new System.Drawing.Size(150, 21);
            this.txtName.TabIndex = 3;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(8, 42);
            this.label5.Name = "label5";
            this.label5.TabIndex = 2;
            this.label5.Text = "姓名:";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(8, 64);
            this.label10.Name = "label10";
            this.label10.TabIndex = 4;
            this.label10.Text = "性别:";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(8, 86);
            this.label6.Name = "label6";
            this.label6.TabIndex = 5;
            this.label6.Text = "生日:";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(8, 108);
            this.label9.Name = "label9";
            this.label9.TabIndex = 7;
            this.label9.Text = "身份证:";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(8, 174);
            this.label7.Name = "label7";
            this.label7.TabIndex = 15;
            this.label7.Text = "卡内金额:";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(8, 196);
            this.label8.Name = "label8";
            this.label8.TabIndex = 17;
            this.label8.Text = "原有积分:";
            // 
            // gpbMember
            // 
            this.gpbMember.Controls.Add(this.rdbIdentityCard);
            this.gpbMember.Controls.Add(this.txtIdentityCard);
            this.gpbMember.Controls.Add(this.rdbID);
            this.gpbMember.Controls.Add(this.txtID);
            this.gpbMember.Controls.Add(this.rdoPhone);
            this.gpbMember.Controls.Add(this.txtPhone);
            this.gpbMember.Controls.Add(this.label24);
            this.gpbMember.Controls.Add(this.txtDrugName);
            this.gpbMember.Controls.Add(this.cboMemberDrugName);
            this.gpbMember.Dock = System.Windows.Forms.DockStyle.Top;
            this.gpbMember.Location = new System.Drawing.Point(0, 0);
            this.gpbMember.Name = "gpbMember";
            this.gpbMember.Size = new System.Drawing.Size(250, 130);
            this.gpbMember.TabIndex = 3;
            this.gpbMember.Text = "诊疗卡查询";
            // 
            // txtIdentityCard
            // 
            this.txtIdentityCard.Location = new System.Drawing.Point(84, 18);
            this.txtIdentityCard.Name = "txtIdentityCard";
            this.txtIdentityCard.Size = new System.Drawing.Size(150, 21);
            this.txtIdentityCard.TabIndex = 1;
            this.txtIdentityCard.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtIdentityCard_KeyDown);
            // 
            // txtID
            // 
            this.txtID.Enabled = false;
            this.txtID.Location = new System.Drawing.Point(84, 44);
            this.txtID.Name = "txtID";
            this.txtID.Size = new System.Drawing.Size(150, 21);
            this.txtID.TabIndex = 3;
            this.txtID.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtID_KeyDown);
            // 
            // rdbID
            // 
            this.rdbID.Location = new System.Drawing.Point(8, 46);
            this.rdbID.Name = "rdbID";
            this.rdbID.Size = new System.Drawing.Size(70, 16);
            this.rdbID.TabIndex = 2;
            this.rdbID.Text = "卡号";
            this.rdbID.CheckedChanged += new System.EventHandler(this.rdbID_CheckedChanged);
            // 
            // rdbIdentityCard
            // 
            this.rdbIdentityCard.Checked = true;
            this.rdbIdentityCard.Location = new System.Drawing.Point(8, 20);
            this.rdbIdentityCard.Name = "rdbIdentityCard";
            this.rdbIdentityCard.Size = new System.Drawing.Size(70, 16);
            this.rdbIdentityCard.TabIndex = 0;
            this.rdbIdentityCard.TabStop = true;
            this.rdbIdentityCard.Text = "身份证";
            this.rdbIdentityCard.CheckedChanged += new System.EventHandler(this.rdbIdentityCard_CheckedChanged);
            // 
            // cboPayWay
            // 
            this.cboPayWay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPayWay.FormattingEnabled = true;
            this.cboPayWay.Location = new System.Drawing.Point(256, 34);
            this.cboPayWay.Name = "cboPayWay";
            this.cboPayWay.Size = new System.Drawing.Size(100, 21);
            this.cboPayWay.TabIndex = 14;
            this.cboPayWay.SelectedIndexChanged += new System.EventHandler(this.cboPayWay_SelectedIndexChanged);
            this.cboPayWay.Enter += new System.EventHandler(this.cboPayWay_Enter);
            // 
            // nudAmount
            // 
            this.nudAmount.Location = new System.Drawing.Point(182, 34);
            this.nudAmount.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.nudAmount.Name = "nudAmount";
            this.nudAmount.Size = new System.Drawing.Size(50, 21);
            this.nudAmount.TabIndex = 10;
            this.nudAmount.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudAmount.KeyDown += new System.Windows.Forms.KeyEventHandler(this.nudAmount_KeyDown);
            this.nudAmount.Validating += new System.ComponentModel.CancelEventHandler(this.nudAmount_Validating);
            // 
            // panel13
            // 
            this.panel13.Controls.Add(this.label11);
            this.panel13.Controls.Add(this.nebChsCost);
            this.panel13.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel13.Location = new System.Drawing.Point(200, 0);
            this.panel13.Name = "panel13";
            this.panel13.Size = new System.Drawing.Size(200, 30);
            this.panel13.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 8);
            this.label1.Name = "label1";
            this.label1.TabIndex = 0;
            this.label1.Text = "中药金额:";
            // 
            // nebChsCost
            // 
            this.nebChsCost.DecimalLength = 2;
            this.nebChsCost.Location = new System.Drawing.Point(46, 4);
            this.nebChsCost.Name = "nebChsCost";
            this.nebChsCost.ReadOnly = true;
            this.nebChsCost.Size = new System.Drawing.Size(100, 21);
            this.nebChsCost.TabIndex = 1;
            this.nebChsCost.Text = "0.00";
            // 
            // nebChsAllSum
            // 
            this.nebChsAllSum.DecimalLength = 2;
            this.nebChsAllSum.Location = new System.Drawing.Point(70, 4);
            this.nebChsAllSum.Name = "nebChsAllSum";
            this.nebChsAllSum.ReadOnly = true;
            this.nebChsAllSum.Size = new System.Drawing.Size(100, 21);
            this.nebChsAllSum.TabIndex = 1;
            this.nebChsAllSum.Text = "0.00";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(6, 8);
            this.label11.Name = "label11";
            this.label11.TabIndex = 0;
            this.label11.Text = "成本:";
            // 
            // txtChsCode
            // 
            this.txtChsCode.FormattingEnabled = true;
            this.txtChsCode.Location = new System.Drawing.Point(306, 6);
            this.txtChsCode.Name = "txtChsCode";
            this.txtChsCode.Size = new System.Drawing.Size(220, 21);
            this.txtChsCode.TabIndex = 4;
            this.txtChsCode.Click += new System.EventHandler(this.txtChsCode_Click);
            this.txtChsCode.SelectedIndexChanged += new System.EventHandler(this.txtChsCode_SelectedIndexChanged);
            this.txtChsCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtChsCode_KeyDown);
            this.txtChsCode.Leave += new System.EventHandler(this.txtChsCode_Leave);
            this.txtChsCode.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtChsCode_KeyPress);
            // 
            // stbSell
            // 
            this.stbSell.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsslReConnect,
            this.tsslConnectStateText,
            this.tsslConnectState,
            this.tsslWorkerText,
            this.tsslWorker,
            this.tsslRoleText,
            this.tsslRole,
            this.tsslDateText,
            this.tsslDate,
            this.tsslTimeText,
            this.tsslTime,
            this.tsslSoundText,
            this.tsslSoundState,
            this.tsslMsg,
            this.tsslRegsiterText,
            this.tsslRegsiter,
            this.tsslCopyRightText,
            this.tsslCopyRight});
            this.stbSell.Location = new System.Drawing.Point(0, 658);
            this.stbSell.Name = "stbSell";
            this.stbSell.Size = new System.Drawing.Size(1000, 22);
            this.stbSell.TabIndex = 1;
            this.stbSell.Text = "statusStrip1";
            // 
            // tsslReConnect
            // 
            this.tsslReConnect.Name = "tsslReConnect";
            this.tsslReConnect.Size = new System.Drawing.Size(10, 17);
            this.tsslReConnect.Text = "";
            // 
            // tsslConnectStateText
            // 
            this.tsslConnectStateText.Name = "tsslConnectStateText";
            this.tsslConnectStateText.Size = new System.Drawing.Size(36, 17);
            this.tsslConnectStateText.Text = "连接:";
            // 
            // tsslConnectState
            // 
            this.tsslConnectState.Name = "tsslConnectState";
            this.tsslConnectState.Size = new System.Drawing.Size(24, 17);
            this.tsslConnectState.Text = "正常";
            // 
            // tsslWorkerText
            // 
            this.tsslWorkerText.Name = "tsslWorkerText";
            this.tsslWorkerText.Size = new System.Drawing.Size(48, 17);
            this.tsslWorkerText.Text = "操作员:";
            // 
            // tsslWorker
            // 
            this.tsslWorker.Name = "tsslWorker";
            this.tsslWorker.Size = new System.Drawing.Size(10, 17);
            this.tsslWorker.Text = "";
            // 
            // tsslRoleText
            // 
            this.tsslRoleText.Name = "tsslRoleText";
            this.tsslRoleText.Size = new System.Drawing.Size(36, 17);
            this.tsslRoleText.Text = "角色:";
            // 
            // tsslRole
            // 
            this.tsslRole.Name = "tsslRole";
            this.tsslRole.Size = new System.Drawing.Size(10, 17);
            this.tsslRole.Text = "";
            // 
            // tsslDateText
            // 
            this.tsslDateText.Name = "tsslDateText";
            this.tsslDateText.Size = new System.Drawing.Size(36, 17);
            this.tsslDateText.Text = "日期:";
            // 
            // tsslDate
            // 
            this.tsslDate.Name = "tsslDate";
            this.tsslDate.Size = new System.Drawing.Size(10, 17);
            this.tsslDate.Text = "";
            // 
            // tsslTimeText
            // 
            this.tsslTimeText.Name = "tsslTimeText";
            this.tsslTimeText.Size = new System.Drawing.Size(36, 17);
            this.tsslTimeText.Text = "时间:";
            // 
            // tsslTime
            // 
            this.tsslTime.Name = "tsslTime";
            this.tsslTime.Size = new System.Drawing.Size(10, 17);
            this.tsslTime.Text = "";
            // 
            // tmrSell
            // 
            this.tmrSell.Enabled = true;
            this.tmrSell.Interval = 5000;
            this.tmrSell.Tick += new System.EventHandler(this.tmrSell_Tick);
            // 
            // tsslSoundText
            // 
            this.tsslSoundText.Name = "tsslSoundText";
            this.tsslSoundText.Size = new System.Drawing.Size(36, 17);
            this.tsslSoundText.Text = "声音:";
            // 
            // tsslSoundState
            // 
            this.tsslSoundState.Name = "tsslSoundState";
            this.tsslSoundState.Size = new System.Drawing.Size(12, 17);
            this.tsslSoundState.Text = "关";
            this.tsslSoundState.Click += new System.EventHandler(this.tsslSoundState_Click);
            // 
            // tsslMsg
            // 
            this.tsslMsg.ForeColor = System.Drawing.Color.Red;
            this.tsslMsg.Name = "tsslMsg";
            this.tsslMsg.Size = new System.Drawing.Size(10, 17);
            this.tsslMsg.Spring = true;
            this.tsslMsg.Text = "";
            this.tsslMsg.Visible = false;
            // 
            // tsslRegsiterText
            // 
            this.tsslRegsiterText.Name = "tsslRegsiterText";
            this.tsslRegsiterText.Size = new System.Drawing.Size(36, 17);
            this.tsslRegsiterText.Text = "注册:";
            // 
            // tsslRegsiter
            // 
            this.tsslRegsiter.Name = "tsslRegsiter";
            this.tsslRegsiter.Size = new System.Drawing.Size(10, 17);
            this.tsslRegsiter.Text = "";
            // 
            // tsslCopyRightText
            // 
            this.tsslCopyRightText.Name = "tsslCopyRightText";
            this.tsslCopyRightText.Size = new System.Drawing.Size(10, 17);
            this.tsslCopyRightText.Text = "";
            // 
            // tsslCopyRight
            // 
            this.tsslCopyRight.Name = "tsslCopyRight";
            this.tsslCopyRight.Size = new System.Drawing.Size(10, 17);
            this.tsslCopyRight.Text = "";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.lblPayChsSum);
            this.panel2.Controls.Add(this.lblPayMdcSum);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 405);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1000, 24);
            this.panel2.TabIndex = 2;
            // 
            // helpBRIMETEC
            // 
            this.helpBRIMETEC.HelpNamespace = "Help\\BRIMETEC.chm";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(556, 10);
            this.label16.Name = "label16";
            this.label16.TabIndex = 5;
            this.label16.Text = "销售单号:";
            // 
            // lblConsumptionID
            // 
            this.lblConsumptionID.AutoSize = false;
            this.lblConsumptionID.ForeColor = System.Drawing.Color.Navy;
            this.lblConsumptionID.Location = new System.Drawing.Point(620, 6);
            this.lblConsumptionID.Name = "lblConsumptionID";
            this.lblConsumptionID.Size = new System.Drawing.Size(110, 21);
            this.lblConsumptionID.TabIndex = 6;
            this.lblConsumptionID.Text = "0";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(538, 10);
            this.label17.Name = "label17";
            this.label17.TabIndex = 5;
            this.label17.Text = "销售单号:";
            // 
            // lblChsConsumptionID
            // 
            this.lblChsConsumptionID.AutoSize = false;
            this.lblChsConsumptionID.ForeColor = System.Drawing.Color.Navy;
            this.lblChsConsumptionID.Location = new System.Drawing.Point(602, 6);
            this.lblChsConsumptionID.Name = "lblChsConsumptionID";
            this.lblChsConsumptionID.Size = new System.Drawing.Size(110, 21);
            this.lblChsConsumptionID.TabIndex = 6;
            this.lblChsConsumptionID.Text = "0";
            // 
            // error
            // 
            this.error.ContainerControl = this;
            // 
            // cmsSellMdc
            // 
            this.cmsSellMdc.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnu_Pay,
            this.mnu_MemberPay,
            this.mnu_DekayPay,
            this.toolStripMenuItem1,
            this.mnu_Discount,
            this.mnu_PMDiscount,
            this.tsmSplit,
            this.mnu_Delete,
            this.mnu_PMDelete,
            this.toolStripMenuItem8,
            this.mnuMember,
            this.toolStripMenuItem3,
            this.mnu_OpenCash,
            this.mnu_Print,
            this.toolStripMenuItem4,
            this.mnu_ReturnMdc,
            this.mnu_SellCancel,
            this.mnu_Find,
            this.mnu_ScrapsMdc,
            this.mnu_RegisterPrescribe,
            this.toolStripMenuItem10,
            this.mnu_PosDisposition,
            this.mnu_Password,
            this.mnu_Calc,
            this.toolStripMenuItem5,
            this.mnu_UserLogout,
            this.toolStripMenuItem6,
            this.mnu_Help,
            this.toolStripMenuItem7});
            this.cmsSellMdc.Name = "cmsSellMdc";
            this.cmsSellMdc.Size = new System.Drawing.Size(161, 500);
            // 
            // mnuMember
            // 
            this.mnuMember.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuLogin,
            this.mnu_Fill,
            this.mnu_Lost,
            this.mnu_Effective,
            this.mnu_Logout,
            this.mnu_ReturnMoney});
            this.mnuMember.Name = "mnuMember";
            this.mnuMember.Size = new System.Drawing.Size(160, 22);
            this.mnuMember.Text = "诊疗卡";
            // 
            // mnu_Pay
            // 
            this.mnu_Pay.Name = "mnu_Pay";
            this.mnu_Pay.ShortcutKeyDisplayString = "End";
            this.mnu_Pay.Size = new System.Drawing.Size(160, 22);
            this.mnu_Pay.Text = "结帐";
            this.mnu_Pay.Click += new System.EventHandler(this.mnuPay_Click);
            // 
            // mnu_MemberPay
            // 
            this.mnu_MemberPay.Name = "mnu_MemberPay";
            this.mnu_MemberPay.Size = new System.Drawing.Size(160, 22);
            this.mnu_MemberPay.Text = "诊疗卡付款";
            this.mnu_MemberPay.Click += new System.EventHandler(this.mnuMemberPay_Click);
            // 
            // mnu_OpenCash
            // 
            this.mnu_OpenCash.Name = "mnu_OpenCash";
            this.mnu_OpenCash.Size = new System.Drawing.Size(160, 22);
            this.mnu_OpenCash.Text = "打开钱箱";
            this.mnu_OpenCash.Click += new System.EventHandler(this.mnuOpenCashBoxToolStripMenuItem_Click);
            // 
            // mnu_Print
            // 
            this.mnu_Print.Name = "mnu_Print";
            this.mnu_Print.ShortcutKeyDisplayString = "PrtSc";
            this.mnu_Print.Size = new System.Drawing.Size(160, 22);
            this.mnu_Print.Text = "打印小票";
            this.mnu_Print.Click += new System.EventHandler(this.mnuPrintToolStripMenuItem_Click);
            // 
            // mnu_PosDisposition
            // 
            this.mnu_PosDisposition.Name = "mnu_PosDisposition";
            this.mnu_PosDisposition.Size = new System.Drawing.Size(160, 22);
            this.mnu_PosDisposition.Text = "POS设置";
            this.mnu_PosDisposition.Click += new System.EventHandler(this.posDispositionToolStripMenuItem_Click);
            // 
            // mnu_ReturnMdc
            // 
            this.mnu_ReturnMdc.Name = "mnu_ReturnMdc";
            this.mnu_ReturnMdc.Size = new System.Drawing.Size(160, 22);
            this.mnu_ReturnMdc.Text = "退药";
            this.mnu_ReturnMdc.Click += new System.EventHandler(this.mnuReturnMdc_Click);
            // 
            // mnu_SellCancel
            // 
            this.mnu_SellCancel.Name = "mnu_SellCancel";
            this.mnu_SellCancel.Size = new System.Drawing.Size(160, 22);
            this.mnu_SellCancel.Text = "取消销售";
            this.mnu_SellCancel.Click += new System.EventHandler(this.mnuSellCancel_Click);
            // 
            // mnu_UserLogout
            // 
            this.mnu_UserLogout.Name = "mnu_UserLogout";
            this.mnu_UserLogout.Size = new System.Drawing.Size(160, 22);
            this.mnu_UserLogout.Text = "交接班";
            this.mnu_UserLogout.Click += new System.EventHandler(this.tmnuUserLogout_Click);
            // 
            // mnuLogin
            // 
            this.mnuLogin.Name = "mnuLogin";
            this.mnuLogin.Size = new System.Drawing.Size(160, 22);
            this.mnuLogin.Text = "登记";
            this.mnuLogin.Click += new System.EventHandler(this.mnuMemberLogin_Click);
            // 
            // mnu_Fill
            // 
            this.mnu_Fill.Name = "mnu_Fill";
            this.mnu_Fill.Size = new System.Drawing.Size(160, 22);
            this.mnu_Fill.Text = "充值";
            this.mnu_Fill.Click += new System.EventHandler(this.mnuMemberFill_Click);
            // 
            // mnu_Lost
            // 
            this.mnu_Lost.Name = "mnu_Lost";
            this.mnu_Lost.Size = new System.Drawing.Size(160, 22);
            this.mnu_Lost.Text = "挂失";
            this.mnu_Lost.Click += new System.EventHandler(this.mnuMemberLost_Click);
            // 
            // mnu_Effective
            // 
            this.mnu_Effective.Name = "mnu_Effective";
            this.mnu_Effective.Size = new System.Drawing.Size(160, 22);
            this.mnu_Effective.Text = "启用";
            this.mnu_Effective.Click += new System.EventHandler(this.mnuMemberEffective_Click);
            // 
            // mnu_Logout
            // 
            this.mnu_Logout.Name = "mnu_Logout";
            this.mnu_Logout.Size = new System.Drawing.Size(160, 22);
            this.mnu_Logout.Text = "注销";
            this.mnu_Logout.Click += new System.EventHandler(this.mnuMemberLogout_Click);
            // 
            // mnu_ReturnMoney
            // 
            this.mnu_ReturnMoney.Name = "mnu_ReturnMoney";
            this.mnu_ReturnMoney.Size = new System.Drawing.Size(160, 22);
            this.mnu_ReturnMoney.Text = "积分返利";
            this.mnu_ReturnMoney.Click += new System.EventHandler(this.mnuMemberReturnMoney_Click);
            // 
            // mnu_Help
            // 
            this.mnu_Help.Name = "mnu_Help";
            this.mnu_Help.Size = new System.Drawing.Size(160, 22);
            this.mnu_Help.Text = "帮助";
            this.mnu_Help.Click += new System.EventHandler(this.mnuHelp_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(157, 6);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(157, 6);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(157, 6);
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.Size = new System.Drawing.Size(157, 6);
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new System.Drawing.Size(157, 6);
            // 
            // mnu_Password
            // 
            this.mnu_Password.Name = "mnu_Password";
            this.mnu_Password.Size = new System.Drawing.Size(160, 22);
            this.mnu_Password.Text = "修改密码";
            this.mnu_Password.Click += new System.EventHandler(this.mnuPassword_Click);
            // 
            // mnu_Find
            // 
            this.mnu_Find.Name = "mnu_Find";
            this.mnu_Find.Size = new System.Drawing.Size(160, 22);
            this.mnu_Find.Text = "销售查询";
            this.mnu_Find.Click += new System.EventHandler(this.mnu_Find_Click);
            // 
            // toolStripMenuItem7
            // 
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            this.toolStripMenuItem7.Size = new System.Drawing.Size(157, 6);
            // 
            // lblPayMdcSum
            // 
            this.lblPayMdcSum.AutoSize = true;
            this.lblPayMdcSum.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblPayMdcSum.Location = new System.Drawing.Point(0, 0);
            this.lblPayMdcSum.Name = "lblPayMdcSum";
            this.lblPayMdcSum.TabIndex = 1;
            // 
            // lblPayChsSum
            // 
            this.lblPayChsSum.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblPayChsSum.ForeColor = System.Drawing.Color.Navy;
            this.lblPayChsSum.Location = new System.Drawing.Point(0, 0);
            this.lblPayChsSum.Name = "lblPayChsSum";
            this.lblPayChsSum.Size = new System.Drawing.Size(1000, 24);
            this.lblPayChsSum.TabIndex = 0;
            this.lblPayChsSum.Text = "累计：";
            this.lblPayChsSum.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStripMenuItem8
            // 
            this.toolStripMenuItem8.Name = "toolStripMenuItem8";
            this.toolStripMenuItem8.Size = new System.Drawing.Size(157, 6);
            // 
            // mnu_Delete
            // 
            this.mnu_Delete.Name = "mnu_Delete";
            this.mnu_Delete.Size = new System.Drawing.Size(160, 22);
            this.mnu_Delete.Text = "删除";
            this.mnu_Delete.Click += new System.EventHandler(this.mnu_Delete_Click);
            // 
            // tsmSplit
            // 
            this.tsmSplit.Name = "tsmSplit";
            this.tsmSplit.Size = new System.Drawing.Size(157, 6);
            // 
            // nebPrice
            // 
            this.nebPrice.DecimalLength = 2;
            this.nebPrice.Enabled = false;
            this.nebPrice.Location = new System.Drawing.Point(270, 34);
            this.nebPrice.Name = "nebPrice";
            this.nebPrice.Size = new System.Drawing.Size(70, 21);
            this.nebPrice.TabIndex = 12;
            this.nebPrice.Text = "0.00";
            this.nebPrice.KeyDown += new System.Windows.Forms.KeyEventHandler(this.nebPrice_KeyDown);
            this.nebPrice.Validating += new System.ComponentModel.CancelEventHandler(this.nebPrice_Validating);
            // 
            // lblOutPrice
            // 
            this.lblOutPrice.AutoSize = true;
            this.lblOutPrice.Location = new System.Drawing.Point(230, 38);
            this.lblOutPrice.Name = "lblOutPrice";
            this.lblOutPrice.TabIndex = 11;
            this.lblOutPrice.Text = "单价:";
            // 
            // nebChsOutPrice
            // 
            this.nebChsOutPrice.DecimalLength = 4;
            this.nebChsOutPrice.Enabled = false;
            this.nebChsOutPrice.Location = new System.Drawing.Point(396, 34);
            this.nebChsOutPrice.Name = "nebChsOutPrice";
            this.nebChsOutPrice.Size = new System.Drawing.Size(70, 21);
            this.nebChsOutPrice.TabIndex = 14;
            this.nebChsOutPrice.Text = "0.0000";
            this.nebChsOutPrice.KeyDown += new System.Windows.Forms.KeyEventHandler(this.nebChsOutPrice_KeyDown);
            this.nebChsOutPrice.Validating += new System.ComponentModel.CancelEventHandler(this.nebChsOutPrice_Validating);
            // 
            // lblChsPrice
            // 
            this.lblChsPrice.AutoSize = true;
            this.lblChsPrice.Location = new System.Drawing.Point(356, 38);
            this.lblChsPrice.Name = "lblChsPrice";
            this.lblChsPrice.TabIndex = 13;
            this.lblChsPrice.Text = "单价:";
            // 
            // mnu_Calc
            // 
            this.mnu_Calc.Name = "mnu_Calc";
            this.mnu_Calc.Size = new System.Drawing.Size(160, 22);
            this.mnu_Calc.Text = "计算器";
            this.mnu_Calc.Click += new System.EventHandler(this.mnu_Calc_Click);
            // 
            // mnu_ScrapsMdc
            // 
            this.mnu_ScrapsMdc.Name = "mnu_ScrapsMdc";
            this.mnu_ScrapsMdc.Size = new System.Drawing.Size(160, 22);
            this.mnu_ScrapsMdc.Text = "报损";
            this.mnu_ScrapsMdc.Click += new System.EventHandler(this.mnuScrapsMdc_Click);
            // 
            // mnu_DekayPay
            // 
            this.mnu_DekayPay.Name = "mnu_DekayPay";
            this.mnu_DekayPay.Size = new System.Drawing.Size(160, 22);
            this.mnu_DekayPay.Text = "挂单";
            this.mnu_DekayPay.Click += new System.EventHandler(this.mnuDekayPay_Click);
            // 
            // toolStripMenuItem10
            // 
            this.toolStripMenuItem10.Name = "toolStripMenuItem10";
            this.toolStripMenuItem10.Size = new System.Drawing.Size(157, 6);
            // 
            // mnu_RegisterPrescribe
            // 
            this.mnu_RegisterPrescribe.Name = "mnu_RegisterPrescribe";
            this.mnu_RegisterPrescribe.Size = new System.Drawing.Size(160, 22);
            this.mnu_RegisterPrescribe.Text = "处方登记";
            this.mnu_RegisterPrescribe.Click += new System.EventHandler(this.mnuRegisterPrescribe_Click);
            // 
            // cboChsCode
            // 
            this.cboChsCode.FormattingEnabled = true;
            this.cboChsCode.Location = new System.Drawing.Point(324, 6);
            this.cboChsCode.Name = "cboChsCode";
            this.cboChsCode.Size = new System.Drawing.Size(220, 21);
            this.cboChsCode.TabIndex = 4;
            this.cboChsCode.Click += new System.EventHandler(this.cboChsCode_Click);
            this.cboChsCode.SelectedIndexChanged += new System.EventHandler(this.cboChsCode_SelectedIndexChanged);
            this.cboChsCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cboChsCode_KeyDown);
            this.cboChsCode.Leave += new System.EventHandler(this.cboChsCode_Leave);
            this.cboChsCode.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cboChsCode_KeyPress);
            // 
            // mnu_Discount
            // 
            this.mnu_Discount.Name = "mnu_Discount";
            this.mnu_Discount.Size = new System.Drawing.Size(160, 22);
            this.mnu_Discount.Text = "折扣";
            this.mnu_Discount.Click += new System.EventHandler(this.mnu_Discount_Click);
            // 
            // txtPhone
            // 
            this.txtPhone.Enabled = false;
            this.txtPhone.Location = new System.Drawing.Point(84, 70);
            this.txtPhone.Name = "txtPhone";
            this.txtPhone.Size = new System.Drawing.Size(150, 21);
            this.txtPhone.TabIndex = 5;
            this.txtPhone.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtPhone_KeyDown);
            // 
            // rdoPhone
            // 
            this.rdoPhone.Location = new System.Drawing.Point(8, 72);
            this.rdoPhone.Name = "rdoPhone";
            this.rdoPhone.Size = new System.Drawing.Size(70, 16);
            this.rdoPhone.TabIndex = 4;
            this.rdoPhone.Text = "电话";
            this.rdoPhone.CheckedChanged += new System.EventHandler(this.rdoPhone_CheckedChanged);
            // 
            // txtPatientName
            // 
            this.txtPatientName.Location = new System.Drawing.Point(70, 6);
            this.txtPatientName.Name = "txtPatientName";
            this.txtPatientName.Size = new System.Drawing.Size(90, 21);
            this.txtPatientName.TabIndex = 1;
            this.txtPatientName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtPatientName_KeyDown);
            this.txtPatientName.Enter += new System.EventHandler(this.txtPatientName_Enter);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(6, 10);
            this.label19.Name = "label19";
            this.label19.TabIndex = 0;
            this.label19.Text = "患者姓名:";
            // 
            // dgvInfos
            // 
            this.dgvInfos.AllowUserToAddRows = false;
            this.dgvInfos.AllowUserToDeleteRows = false;
            this.dgvInfos.AllowUserToResizeRows = false;
            this.dgvInfos.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvInfos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvInfos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvInfos.Location = new System.Drawing.Point(0, 0);
            this.dgvInfos.MultiSelect = false;
            this.dgvInfos.Name = "dgvInfos";
            this.dgvInfos.ReadOnly = true;
            this.dgvInfos.RowHeadersWidth = 25;
            this.dgvInfos.RowTemplate.Height = 23;
            this.dgvInfos.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvInfos.Size = new System.Drawing.Size(736, 281);
            this.dgvInfos.TabIndex = 0;
            this.dgvInfos.SelectionChanged += new System.EventHandler(this.dgvInfos_SelectionChanged);
            this.dgvInfos.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.dgvInfos_RowsRemoved);
            this.dgvInfos.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgvInfos_MouseDown);
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(722, 10);
            this.label21.Name = "label21";
            this.label21.TabIndex = 9;
            this.label21.Text = "项目名称:";
            // 
            // txtMPName
            // 
            this.txtMPName.Location = new System.Drawing.Point(786, 6);
            this.txtMPName.Name = "txtMPName";
            this.txtMPName.ReadOnly = true;
            this.txtMPName.Size = new System.Drawing.Size(150, 21);
            this.txtMPName.TabIndex = 10;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(172, 10);
            this.label20.Name = "label20";
            this.label20.TabIndex = 2;
            this.label20.Text = "拼音码:";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(498, 10);
            this.label22.Name = "label22";
            this.label22.TabIndex = 5;
            this.label22.Text = "数量:";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(600, 10);
            this.label23.Name = "label23";
            this.label23.TabIndex = 7;
            this.label23.Text = "单价:";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.panel10);
            this.splitContainer1.Panel1.Controls.Add(this.panel1);
            this.splitContainer1.Panel2.Controls.Add(this.tabSellMdc);
            this.splitContainer1.Panel2.Controls.Add(this.pnlMemberInfo);
            this.splitContainer1.Panel2.Controls.Add(this.panel2);
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 25);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer1.Size = new System.Drawing.Size(1000, 633);
            this.splitContainer1.SplitterDistance = 200;
            this.splitContainer1.TabIndex = 0;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.dgvSellList);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(3, 65);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(736, 281);
            this.panel3.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label19);
            this.panel1.Controls.Add(this.txtPatientName);
            this.panel1.Controls.Add(this.label20);
            this.panel1.Controls.Add(this.txtMPChsCode);
            this.panel1.Controls.Add(this.cboMPChsCode);
            this.panel1.Controls.Add(this.label22);
            this.panel1.Controls.Add(this.numCount);
            this.panel1.Controls.Add(this.label23);
            this.panel1.Controls.Add(this.numFeesPrice);
            this.panel1.Controls.Add(this.label21);
            this.panel1.Controls.Add(this.txtMPName);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.lblFeesID);
            this.panel1.Controls.Add(this.label12);
            this.panel1.Controls.Add(this.cboPayWay);
            this.panel1.Controls.Add(this.label18);
            this.panel1.Controls.Add(this.cboSeller);
            this.panel1.Controls.Add(this.label14);
            this.panel1.Controls.Add(this.nebSum);
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1000, 62);
            this.panel1.TabIndex = 1;
            this.panel1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panel1_MouseDown);
            // 
            // panel10
            // 
            this.panel10.Controls.Add(this.dgvInfos);
            this.panel10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel10.Location = new System.Drawing.Point(0, 62);
            this.panel10.Name = "panel10";
            this.panel10.Size = new System.Drawing.Size(1000, 138);
            this.panel10.TabIndex = 0;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.dgvSellChsList);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Location = new System.Drawing.Point(3, 65);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(736, 281);
            this.panel4.TabIndex = 0;
            // 
            // txtMdcChsCode
            // 
            this.txtMdcChsCode.Location = new System.Drawing.Point(242, 6);
            this.txtMdcChsCode.Name = "txtMdcChsCode";
            this.txtMdcChsCode.Size = new System.Drawing.Size(70, 21);
            this.txtMdcChsCode.TabIndex = 3;
            this.txtMdcChsCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtMdcChsCode_KeyDown);
            this.txtMdcChsCode.Enter += new System.EventHandler(this.txtMdcChsCode_Enter);
            // 
            // txtMdcChsChsCode
            // 
            this.txtMdcChsChsCode.Location = new System.Drawing.Point(224, 6);
            this.txtMdcChsChsCode.Name = "txtMdcChsChsCode";
            this.txtMdcChsChsCode.Size = new System.Drawing.Size(70, 21);
            this.txtMdcChsChsCode.TabIndex = 3;
            this.txtMdcChsChsCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtMdcChsChsCode_KeyDown);
            this.txtMdcChsChsCode.Enter += new System.EventHandler(this.txtMdcChsChsCode_Enter);
            // 
            // txtMPChsCode
            // 
            this.txtMPChsCode.Location = new System.Drawing.Point(224, 6);
            this.txtMPChsCode.Name = "txtMPChsCode";
            this.txtMPChsCode.Size = new System.Drawing.Size(70, 21);
            this.txtMPChsCode.TabIndex = 3;
            this.txtMPChsCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtMPChsCode_KeyDown);
            this.txtMPChsCode.Enter += new System.EventHandler(this.txtMPChsCode_Enter);
            // 
            // cboMPChsCode
            // 
            this.cboMPChsCode.FormattingEnabled = true;
            this.cboMPChsCode.Location = new System.Drawing.Point(306, 6);
            this.cboMPChsCode.Name = "cboMPChsCode";
            this.cboMPChsCode.Size = new System.Drawing.Size(180, 21);
            this.cboMPChsCode.TabIndex = 4;
            this.cboMPChsCode.SelectedIndexChanged += new System.EventHandler(this.cboMPChsCode_SelectedIndexChanged);
            this.cboMPChsCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cboMPChsCode_KeyDown);
            this.cboMPChsCode.DropDownClosed += new System.EventHandler(this.cboMPChsCode_DropDownClosed);
            // 
            // numCount
            // 
            this.numCount.Location = new System.Drawing.Point(538, 6);
            this.numCount.Name = "numCount";
            this.numCount.Size = new System.Drawing.Size(50, 21);
            this.numCount.TabIndex = 6;
            this.numCount.Text = "0";
            this.numCount.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numCount_KeyDown);
            this.numCount.Validating += new System.ComponentModel.CancelEventHandler(this.numCount_Validating);
            // 
            // nebSum
            // 
            this.nebSum.DecimalLength = 2;
            this.nebSum.Location = new System.Drawing.Point(560, 34);
            this.nebSum.Name = "nebSum";
            this.nebSum.ReadOnly = true;
            this.nebSum.Size = new System.Drawing.Size(100, 21);
            this.nebSum.TabIndex = 18;
            this.nebSum.Text = "0.00";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 38);
            this.label3.Name = "label3";
            this.label3.TabIndex = 11;
            this.label3.Text = "收费单号:";
            // 
            // lblFeesID
            // 
            this.lblFeesID.AutoSize = false;
            this.lblFeesID.ForeColor = System.Drawing.Color.Navy;
            this.lblFeesID.Location = new System.Drawing.Point(70, 34);
            this.lblFeesID.Name = "lblFeesID";
            this.lblFeesID.Size = new System.Drawing.Size(110, 21);
            this.lblFeesID.TabIndex = 12;
            this.lblFeesID.Text = "0";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(520, 38);
            this.label14.Name = "label14";
            this.label14.TabIndex = 17;
            this.label14.Text = "合计:";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(192, 38);
            this.label12.Name = "label12";
            this.label12.TabIndex = 13;
            this.label12.Text = "付款方式:";
            // 
            // numFeesPrice
            // 
            this.numFeesPrice.DecimalLength = 2;
            this.numFeesPrice.Location = new System.Drawing.Point(640, 6);
            this.numFeesPrice.Name = "numFeesPrice";
            this.numFeesPrice.Size = new System.Drawing.Size(70, 21);
            this.numFeesPrice.TabIndex = 8;
            this.numFeesPrice.Text = "0.00";
            // 
            // mnu_PMDelete
            // 
            this.mnu_PMDelete.Name = "mnu_PMDelete";
            this.mnu_PMDelete.Size = new System.Drawing.Size(160, 22);
            this.mnu_PMDelete.Text = "删除";
            this.mnu_PMDelete.Click += new System.EventHandler(this.mnu_PMDelete_Click);
            // 
            // mnu_PMDiscount
            // 
            this.mnu_PMDiscount.Name = "mnu_PMDiscount";
            this.mnu_PMDiscount.Size = new System.Drawing.Size(160, 22);
            this.mnu_PMDiscount.Text = "折扣";
            this.mnu_PMDiscount.Click += new System.EventHandler(this.mnu_PMDiscount_Click);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(368, 38);
            this.label18.Name = "label18";
            this.label18.TabIndex = 15;
            this.label18.Text = "医生:";
            // 
            // cboSeller
            // 
            this.cboSeller.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSeller.FormattingEnabled = true;
            this.cboSeller.Location = new System.Drawing.Point(408, 34);
            this.cboSeller.Name = "cboSeller";
            this.cboSeller.Size = new System.Drawing.Size(100, 21);
            this.cboSeller.TabIndex = 16;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(8, 100);
            this.label24.Name = "label24";
            this.label24.TabIndex = 6;
            this.label24.Text = "姓名:";
            // 
            // txtDrugName
            // 
            this.txtDrugName.Location = new System.Drawing.Point(84, 96);
            this.txtDrugName.Name = "txtDrugName";
            this.txtDrugName.Size = new System.Drawing.Size(60, 21);
            this.txtDrugName.TabIndex = 7;
            this.txtDrugName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtDrugName_KeyDown);
            // 
            // cboMemberDrugName
            // 
            this.cboMemberDrugName.FormattingEnabled = true;
            this.cboMemberDrugName.Location = new System.Drawing.Point(148, 96);
            this.cboMemberDrugName.Name = "cboMemberDrugName";
            this.cboMemberDrugName.Size = new System.Drawing.Size(86, 20);
            this.cboMemberDrugName.TabIndex = 8;
            this.cboMemberDrugName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cboMemberDrugName_KeyDown);
            this.cboMemberDrugName.SelectedIndexChanged += new System.EventHandler(this.cboMemberDrugName_SelectedIndexChanged);
            // 
            // mnutShotCut
            // 
            this.mnutShotCut.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiShortCut,
            this.mnuOther,
            this.mnuHelp});
            this.mnutShotCut.Location = new System.Drawing.Point(0, 0);
            this.mnutShotCut.Name = "mnutShotCut";
            this.mnutShotCut.Size = new System.Drawing.Size(1000, 25);
            this.mnutShotCut.TabIndex = 2;
            this.mnutShotCut.Text = "menuStrip1";
            // 
            // tsmiShortCut
            // 
            this.tsmiShortCut.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuPay,
            this.mnuMemberPay,
            this.mnuEditPrice,
            this.mnuEditFraction,
            this.mnuDiscount,
            this.mnuDekayPay,
            this.mnuSellCancel,
            this.toolStripMenuItem2,
            this.mnuPrintToolStripMenuItem,
            this.mnuOpenCashBoxToolStripMenuItem,
            this.mnuReturnMdc,
            this.mnuFind,
            this.mnuScrapsMdc,
            this.mnuExit});
            this.tsmiShortCut.Name = "tsmiShortCut";
            this.tsmiShortCut.Size = new System.Drawing.Size(160, 22);
            this.tsmiShortCut.Text = "销售(&S)";
            // 
            // mnuEditPrice
            // 
            this.mnuEditPrice.Name = "mnuEditPrice";
            this.mnuEditPrice.ShortcutKeyDisplayString = "Home";
            this.mnuEditPrice.Size = new System.Drawing.Size(160, 22);
            this.mnuEditPrice.Text = "修改单价";
            // 
            // mnuDekayPay
            // 
            this.mnuDekayPay.Name = "mnuDekayPay";
            this.mnuDekayPay.Size = new System.Drawing.Size(160, 22);
            this.mnuDekayPay.Text = "挂单/取单";
            this.mnuDekayPay.Click += new System.EventHandler(this.mnuDekayPay_Click);
            // 
            // mnuOther
            // 
            this.mnuOther.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuMemberLogin,
            this.mnuMemberFill,
            this.mnuMemberLost,
            this.mnuMemberEffective,
            this.mnuMemberLogout,
            this.mnuMemberReturnMoney,
            this.posDispositionToolStripMenuItem,
            this.mnuPassword,
            this.mnuCalc,
            this.tmnuUserLogout});
            this.mnuOther.Name = "mnuOther";
            this.mnuOther.Size = new System.Drawing.Size(160, 22);
            this.mnuOther.Text = "其它(&O)";
            // 
            // mnuDiscount
            // 
            this.mnuDiscount.Name = "mnuDiscount";
            this.mnuDiscount.Size = new System.Drawing.Size(160, 22);
            this.mnuDiscount.Text = "折扣";
            this.mnuDiscount.Click += new System.EventHandler(this.mnu_Discount_Click);
            // 
            // mnuExit
            // 
            this.mnuExit.Name = "mnuExit";
            this.mnuExit.ShortcutKeyDisplayString = "Esc";
            this.mnuExit.Size = new System.Drawing.Size(160, 22);
            this.mnuExit.Text = "退出";
            // 
            // mnuHelp
            // 
            this.mnuHelp.Name = "mnuHelp";
            this.mnuHelp.Size = new System.Drawing.Size(160, 22);
            this.mnuHelp.Text = "帮助(&H)";
            this.mnuHelp.Click += new System.EventHandler(this.mnuHelp_Click);
            // 
            // mnuPay
            // 
            this.mnuPay.Name = "mnuPay";
            this.mnuPay.ShortcutKeyDisplayString = "End";
            this.mnuPay.Size = new System.Drawing.Size(160, 22);
            this.mnuPay.Text = "结帐";
            this.mnuPay.Click += new System.EventHandler(this.mnuPay_Click);
            // 
            // mnuMemberPay
            // 
            this.mnuMemberPay.Name = "mnuMemberPay";
            this.mnuMemberPay.Size = new System.Drawing.Size(160, 22);
            this.mnuMemberPay.Text = "诊疗卡付款";
            this.mnuMemberPay.Click += new System.EventHandler(this.mnuMemberPay_Click);
            // 
            // mnuOpenCashBoxToolStripMenuItem
            // 
            this.mnuOpenCashBoxToolStripMenuItem.Name = "mnuOpenCashBoxToolStripMenuItem";
            this.mnuOpenCashBoxToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.mnuOpenCashBoxToolStripMenuItem.Text = "打开钱箱";
            this.mnuOpenCashBoxToolStripMenuItem.Click += new System.EventHandler(this.mnuOpenCashBoxToolStripMenuItem_Click);
            // 
            // mnuPrintToolStripMenuItem
            // 
            this.mnuPrintToolStripMenuItem.Name = "mnuPrintToolStripMenuItem";
            this.mnuPrintToolStripMenuItem.ShortcutKeyDisplayString = "PrtSc";
            this.mnuPrintToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.mnuPrintToolStripMenuItem.Text = "打印小票";
            this.mnuPrintToolStripMenuItem.Click += new System.EventHandler(this.mnuPrintToolStripMenuItem_Click);
            // 
            // posDispositionToolStripMenuItem
            // 
            this.posDispositionToolStripMenuItem.Name = "posDispositionToolStripMenuItem";
            this.posDispositionToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.posDispositionToolStripMenuItem.Text = "POS设置";
            this.posDispositionToolStripMenuItem.Click += new System.EventHandler(this.posDispositionToolStripMenuItem_Click);
            // 
            // mnuReturnMdc
            // 
            this.mnuReturnMdc.Name = "mnuReturnMdc";
            this.mnuReturnMdc.Size = new System.Drawing.Size(160, 22);
            this.mnuReturnMdc.Text = "退药";
            this.mnuReturnMdc.Click += new System.EventHandler(this.mnuReturnMdc_Click);
            // 
            // mnuSellCancel
            // 
            this.mnuSellCancel.Name = "mnuSellCancel";
            this.mnuSellCancel.Size = new System.Drawing.Size(160, 22);
            this.mnuSellCancel.Text = "取消销售";
            this.mnuSellCancel.Click += new System.EventHandler(this.mnuSellCancel_Click);
            // 
            // tmnuUserLogout
            // 
            this.tmnuUserLogout.Name = "tmnuUserLogout";
            this.tmnuUserLogout.Size = new System.Drawing.Size(160, 22);
            this.tmnuUserLogout.Text = "交接班";
            this.tmnuUserLogout.Click += new System.EventHandler(this.tmnuUserLogout_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(157, 6);
            // 
            // mnuMemberLogin
            // 
            this.mnuMemberLogin.Name = "mnuMemberLogin";
            this.mnuMemberLogin.Size = new System.Drawing.Size(160, 22);
            this.mnuMemberLogin.Text = "诊疗卡登记";
            this.mnuMemberLogin.Click += new System.EventHandler(this.mnuMemberLogin_Click);
            // 
            // mnuMemberFill
            // 
            this.mnuMemberFill.Name = "mnuMemberFill";
            this.mnuMemberFill.Size = new System.Drawing.Size(160, 22);
            this.mnuMemberFill.Text = "诊疗卡充值";
            this.mnuMemberFill.Click += new System.EventHandler(this.mnuMemberFill_Click);
            // 
            // mnuMemberLost
            // 
            this.mnuMemberLost.Name = "mnuMemberLost";
            this.mnuMemberLost.Size = new System.Drawing.Size(160, 22);
            this.mnuMemberLost.Text = "诊疗卡挂失";
            this.mnuMemberLost.Click += new System.EventHandler(this.mnuMemberLost_Click);
            // 
            // mnuMemberEffective
            // 
            this.mnuMemberEffective.Name = "mnuMemberEffective";
            this.mnuMemberEffective.Size = new System.Drawing.Size(160, 22);
            this.mnuMemberEffective.Text = "诊疗卡启用";
            this.mnuMemberEffective.Click += new System.EventHandler(this.mnuMemberEffective_Click);
            // 
            // mnuMemberLogout
            // 
            this.mnuMemberLogout.Name = "mnuMemberLogout";
            this.mnuMemberLogout.Size = new System.Drawing.Size(160, 22);
            this.mnuMemberLogout.Text = "诊疗卡注销";
            this.mnuMemberLogout.Click += new System.EventHandler(this.mnuMemberLogout_Click);
            // 
            // mnuMemberReturnMoney
            // 
            this.mnuMemberReturnMoney.Name = "mnuMemberReturnMoney";
            this.mnuMemberReturnMoney.Size = new System.Drawing.Size(160, 22);
            this.mnuMemberReturnMoney.Text = "积分返利";
            this.mnuMemberReturnMoney.Click += new System.EventHandler(this.mnuMemberReturnMoney_Click);
            // 
            // mnuPassword
            // 
            this.mnuPassword.Name = "mnuPassword";
            this.mnuPassword.Size = new System.Drawing.Size(160, 22);
            this.mnuPassword.Text = "修改密码";
            this.mnuPassword.Click += new System.EventHandler(this.mnuPassword_Click);
            // 
            // mnuFind
            // 
            this.mnuFind.Name = "mnuFind";
            this.mnuFind.Size = new System.Drawing.Size(160, 22);
            this.mnuFind.Text = "销售查询";
            this.mnuFind.Click += new System.EventHandler(this.mnuFind_Click);
            // 
            // mnuCalc
            // 
            this.mnuCalc.Name = "mnuCalc";
            this.mnuCalc.Size = new System.Drawing.Size(160, 22);
            this.mnuCalc.Text = "计算器";
            this.mnuCalc.Click += new System.EventHandler(this.mnu_Calc_Click);
            // 
            // mnuEditFraction
            // 
            this.mnuEditFraction.Name = "mnuEditFraction";
            this.mnuEditFraction.Size = new System.Drawing.Size(160, 22);
            this.mnuEditFraction.Text = "修改积分";
            this.mnuEditFraction.Click += new System.EventHandler(this.mnuEditFraction_Click);
            // 
            // mnuScrapsMdc
            // 
            this.mnuScrapsMdc.Name = "mnuScrapsMdc";
            this.mnuScrapsMdc.Size = new System.Drawing.Size(160, 22);
            this.mnuScrapsMdc.Text = "报损";
            this.mnuScrapsMdc.Click += new System.EventHandler(this.mnuScrapsMdc_Click);
            // 
            // SellMedicine
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1000, 680);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.stbSell);
            this.Controls.Add(this.mnutShotCut);
            this.MainMenuStrip = this.mnutShotCut;
            this.Name = "SellMedicine";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "门诊销售";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.SellMedicine_Load);
            this.Shown += new System.EventHandler(this.SellMedicine_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SellMedicine_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.SellMedicine_FormClosed);
            this.mnutShotCut.ResumeLayout(false);
            this.mnutShotCut.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel10.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvInfos)).EndInit();
            this.cmsSellMdc.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.error)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.stbSell.ResumeLayout(false);
            this.stbSell.PerformLayout();
            this.panel13.ResumeLayout(false);
            this.panel13.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudAmount)).EndInit();
            this.gpbMember.ResumeLayout(false);
            this.gpbMember.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.pnlMemberInfo.ResumeLayout(false);
            this.plnMdcChs.ResumeLayout(false);
            this.plnMdcChs.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSellChsList)).EndInit();
            this.panel9.ResumeLayout(false);
            this.panel9.PerformLayout();
            this.panel8.ResumeLayout(false);
            this.panel8.PerformLayout();
            this.panel7.ResumeLayout(false);
            this.panel7.PerformLayout();
            this.panel6.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.plnMdc.ResumeLayout(false);
            this.plnMdc.PerformLayout();
            this.tabMdcChsPage.ResumeLayout(false);
            this.tabMdcPage.ResumeLayout(false);
            this.tabSellMdc.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvSellList)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
