/*
 * Records a maintenance check for one pharmacy stock item and saves it through MaintenanceFCD.
 * Either constructor first gets a new check number, then looks up the product by bar code and
 * fills the disabled product group, the stock count and the in-storage date. When the scan-screen
 * constructor gets an existing record ID, it also loads the saved remark, memo and quantity, and
 * switches the save to Update. The label lblConsumptionID and the flag IsModify carry state from
 * construction to the save handler. Pressing Enter moves focus from the checked quantity to the
 * check remark, then to the memo, and Enter in the memo saves the record.
 */
namespace CalmeVik.BRIMETEC.Windows.Maintenance
{
    using CalmeVik.CSharp.Ctrl;
    using CalmeVik.BRIMETEC.Common;
    using CalmeVik.BRIMETEC.Ctrl;
    using CalmeVik.BRIMETEC.Facade;
    using CalmeVik.BRIMETEC.Model;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Windows.Forms.Design;

    /// <summary>
    /// 药房养护
    /// </summary>
    public class MdcMaintenanceFrm : Form
    {
        /// <summary>
        /// Only its Text is filled, from the ProductionFactory column; it sits in the disabled
        /// product group, so the user cannot change it.
        /// </summary>
        private ComboxChsCode cboProductionFactory;   // 药品生产商
        /// <summary>
        /// Display only: ShowData writes the Type column into its Text, and neither entity builder
        /// reads it back.
        /// </summary>
        private CalmeVik.BRIMETEC.Ctrl.Combox cboMdcType;
        private CalmeVik.BRIMETEC.Ctrl.Combox cboUnit;            // GroupBox中：药品单位
        private Label lblCount;           // 主界面：库存数量
        /// <summary>
        /// The designer makes this box disabled and read-only, so only ShowData sets it; ToRetail
        /// parses its Text.
        /// </summary>
        private EditNumBox nebCurCount;   // 主界面：库存数量
        /// <summary>
        /// Wired to btnCheckOutStorage_Click, the save handler, which Enter in the memo box also
        /// calls.
        /// </summary>
        private Button btnCheckOutStorage;
        private Label lblName;            // GroupBox中：药品名称
        private Label lblUnit;            // GroupBox中：药品单位
        private Label lblLicenseTitle;       // GroupBox中：批准文号
        private Label lblProductionFactory;  // GroupBox中：生产厂商
        /// <summary>
        /// Its mark is placed only on txtMaintenanceInfo and is cleared before each check of that
        /// box.
        /// </summary>
        private ErrorProvider error;          // 主界面：确认养护时错误提示框
        /// <summary>
        /// The designer disables this group, which makes every product field inside it display
        /// only.
        /// </summary>
        private GroupBox groupBox1;
        private TextBoxComm txtName;          // MaintenanceGroupBox中：药品名称
        private Label lblBarCode;         // GroupBox中：条码
        private ComboxChsCode cboSupplyFactory;       // GroupBox中：供应厂商
        private Label lblTypeCode;        // GroupBox中：药品分类
        private TextBoxComm txtStandards;     // GroupBox中：规格
        private TextBoxComm txtBarCode;       // GroupBox中：条码
        private TextBoxComm txtLicenseTitle;  // GroupBox中：批准文号
        private Label lblStandards;       // GroupBox中：规格
        private Label lblSupplyFactory;       // GroupBox中：供应厂商
        private Button btnExit;
        private ImageList imlTable;
        private IContainer components;
        /// <summary>
        /// Tab index 1 and focused on load; ShowData fills it with the stock count, and an edit
        /// overwrites that with the saved quantity.
        /// </summary>
        private EditNumBox nebMaintenanceCount;   // 主界面：养护数量
        private Label lblCheckCount;      // 主界面：养护数量
        /// <summary>
        /// Hidden, with designer text "0.00"; it only carries the row's retail price into ToRetail.
        /// </summary>
        private NumEditBox nebOutPrice;       // GroupBox中：药品零售价
        /// <summary>
        /// Hidden, with designer text "0.00"; it only carries the row's purchase price into
        /// ToRetail.
        /// </summary>
        private NumEditBox nebInPrice;        // GroupBox中：药品进价
        private Label lblCheckNo;                 // 主界面：养护单号
        /// <summary>
        /// Its Text doubles as the record ID: Init writes a new number, the edit path replaces it,
        /// and both entity builders read it.
        /// </summary>
        private Label lblConsumptionID;  // 主界面：养护单号
        /// <summary>
        /// Disabled in the designer, so code alone sets the date that gets saved.
        /// </summary>
        private DateTimePicker dtpCheckStorageDate;   // 主界面：入库时间
        private Label lblInStorageDate;               // 主界面：入库时间
        private Label lblPriceCode;                   // GroupBox中：价格单编号
        private TextBox txtMemo;                  // 主界面：备注输入框
        /// <summary>
        /// The one required input, limited to 200 characters by the designer.
        /// </summary>
        private TextBox txtMaintenanceInfo;          // 主界面：养护情况输入框
        private Label label2;
        private Label label1;

        /// <summary>
        /// One instance per form, used for the product lookup, the new number, the saved-record
        /// lookup, and Insert or Update.
        /// </summary>
        private MaintenanceFCD maintenanceFCD = new MaintenanceFCD();        // 实例化FCD类——其中包括关于养护的数据库操作方法

        /// <summary>
        /// Set only when an existing check number is passed in; it makes the save call Update
        /// instead of Insert.
        /// </summary>
        private bool IsModify = false;
        #region 构造方法(2个)
        /// <summary>
        /// 构造方法(从药品扫描界面调入)
        /// </summary>
        /// <param name="barCode"></param>
        public MdcMaintenanceFrm(string barCode, string id)
        {
            // This must come first, because Init and ShowData write to the controls it creates.
            InitializeComponent();

            // The new number is fetched on every opening, including an edit, where it is then
            // replaced.
            this.Init();

            // Opened from the scan screen the in-storage date is hidden, but its value is still
            // saved.
            this.dtpCheckStorageDate.Visible = false;
            this.lblInStorageDate.Visible = false;

            // Only the first row of the result is used; an empty table leaves the fields at their
            // designer values.
            this.ShowData(maintenanceFCD.GetUnMdcMaintenanceByBarCode(barCode));
            // A null id throws here; an empty id means a new record.
            if (id.Length > 0)
            {
                // This must run after ShowData, because ShowData sets the checked quantity to the
                // full stock count and the saved quantity has to overwrite it.
                this.ShowMaintenance(maintenanceFCD.GetMdcMaintenance(id));
                // Init already assigned a fresh check number, so the edited record's own number
                // replaces it here and is later saved as the record ID.
                this.lblConsumptionID.Text = id;
                // Set last, so the flag is true only if both lookups returned without throwing.
                IsModify = true;
            }
        }

        /// <summary>
        /// 构造方法(从入库时间查询界面调入)
        /// </summary>
        /// <param name="barCode"></param>
        /// <param name="inStorage"></param>
        public MdcMaintenanceFrm(string barCode, DateTime inStorage)
        {
            // This has to run before Init and ShowData, which use the controls it creates.
            InitializeComponent();

            this.Init();

            // Opened from the in-storage date query the date and its label are shown.
            this.dtpCheckStorageDate.Visible = true;
            this.lblInStorageDate.Visible = true;

            // This is the same lookup as the scan path, and it also sets the picker from the row's
            // InStorageDate.
            this.ShowData(maintenanceFCD.GetUnMdcMaintenanceByBarCode(barCode));
            // The caller's date is set after ShowData, so it replaces the row's date and is the
            // value that ToMdcMaintenance saves.
            this.dtpCheckStorageDate.Value = inStorage;
        }

        #endregion


        #region 方法
        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components owns the error provider, the image list and the two Combox controls built
            // on it in InitializeComponent.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 养护界面初始化方法：设置控件颜色、控件高度及养护单号
        /// </summary>
        private void Init()
        {
            // The only required field takes the application's info color, replacing the designer's
            // system color.
            this.txtMaintenanceInfo.BackColor = BRIMETECColor.Info;
            // The designer gives the two factory boxes heights of 22 and 18; both are set to 20
            // here.
            this.cboProductionFactory.Height = 20;   // 生产厂商
            this.cboSupplyFactory.Height = 20;       // 供应厂商

            // 更换最新养护单号
            this.lblConsumptionID.Text = this.maintenanceFCD.GetNewMaintenanceID();
        }

        /// <summary>
        /// 养护信息填充方法：将传递过来的养护数据填充到相应的控件当中
        /// </summary>
        /// <param name="storageItem">传递过来的养护数据</param>
        private void ShowMaintenance(DataTable storageItem)
        {
            // The empty catch hides any failure, such as a column missing from the row, so the
            // form opens with whatever was filled up to that point.
            try
            {
                // An empty table leaves every control at its designer value.
                if (storageItem.Rows.Count > 0)
                {
                    // Only the first row counts, even if the lookup returns several.
                    DataRow mdc = storageItem.Rows[0];
                    // A DBNull value passes this check and shows as an empty string.
                    if (mdc["MaintenanceInfo"] != null)       // 养护情况
                    {
                        this.txtMaintenanceInfo.Text = mdc["MaintenanceInfo"].ToString();
                    }
                    if (mdc["Memo"] != null)       // 备注
                    {
                        this.txtMemo.Text = mdc["Memo"].ToString();
                    }

                    // ShowData has already copied the stock count into this box; this line
                    // replaces it with the quantity saved on the record being edited.
                    if (mdc["MaintenanceCount"] != null)    // 养护数量
                    {
                        this.nebMaintenanceCount.Text = mdc["MaintenanceCount"].ToString();
                    }

                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// 药品信息填充方法：将传递过来的药品数据填充到相应的控件当中
        /// </summary>
        /// <param name="storageItem">传递过来的药品数据</param>
        private void ShowData(DataTable storageItem)
        {
            // Fields are filled in order, so an exception at any column ends the filling there and
            // leaves the later controls at their current values.
            try
            {
                // With no rows nothing is written, and both count boxes keep their designer text.
                if (storageItem.Rows.Count > 0)
                {
                    DataRow mdc = storageItem.Rows[0];
                    if (mdc["BarCode"] != null)           // 条码
                    {
                        this.txtBarCode.Text = mdc["BarCode"].ToString();
                    }
                    if (mdc["Type"] != null)         // 药品类型
                    {
                        this.cboMdcType.Text = mdc["Type"].ToString();
                    }
                    if (mdc["Name"] != null)         // 药品名称
                    {
                        this.txtName.Text = mdc["Name"].ToString();
                    }
                    if (mdc["ProductionFactory"] != null)     // 生产厂商
                    {
                        this.cboProductionFactory.Text = mdc["ProductionFactory"].ToString();
                    }

                    if (mdc["LicenseTitle"] != null)   // 批准文号
                    {
                        this.txtLicenseTitle.Text = mdc["LicenseTitle"].ToString();
                    }
                    if (mdc["SupplyFactory"] != null)    // 供应厂商
                    {
                        this.cboSupplyFactory.Text = mdc["SupplyFactory"].ToString();
                    }
                    if (mdc["Standards"] != null)        // 规格
                    {
                        this.txtStandards.Text = mdc["Standards"].ToString();
                    }
                    if (mdc["Unit"] != null)         // 药品单位
                    {
                        this.cboUnit.Text = mdc["Unit"].ToString();
                    }
                    if (mdc["UnitCode"] != null)     // 药品单位编码
                    {
                        // The tag carries the unit code, read back as a string in ToRetail.
                        this.cboUnit.Tag = mdc["UnitCode"].ToString();       // 为组合框设置标签：存储药品单位编码
                    }
                    if (mdc["InPrice"] != null)      // 药品进价
                    {
                        this.nebInPrice.Text = mdc["InPrice"].ToString();
                    }
                    if (mdc["OutPrice"] != null)     // 药品零售价
                    {
                        this.nebOutPrice.Text = mdc["OutPrice"].ToString();
                    }
                    if (mdc["Count"] != null)        // 数量
                    {
                        // The checked quantity starts equal to the stock count, so the user only
                        // edits it when fewer units were checked.
                        this.nebCurCount.Text = this.nebMaintenanceCount.Text = mdc["Count"].ToString();
                    }
                    // A DBNull date makes Convert.ToDateTime throw, and the catch then ends
                    // filling before the price code is read.
                    if (mdc["InStorageDate"] != null)         // 入库时间
                    {
                        // The date picker is filled even when hidden, because ToMdcMaintenance
                        // saves its value as the in-storage date.
                        this.dtpCheckStorageDate.Value = Convert.ToDateTime(mdc["InStorageDate"]);
                    }
                    if (mdc["PriceCode"] != null)   // 价格单编码
                    {
                        // This hidden label holds the price code; it keeps its designer text when
                        // the column is absent.
                        this.lblPriceCode.Text = mdc["PriceCode"].ToString();
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 药品信息实体类：存储出库时主要药品信息
        /// </summary>
        private Retail ToRetail()
        {
            // 实例化药品实体类
            Retail retail = new Retail();

            // This is the same label text that ToMdcMaintenance saves as the record ID.
            retail.ConsumptionID = this.lblConsumptionID.Text;		   //出库单编码
            retail.BarCode = this.txtBarCode.Text;                       //条形码
            // Remaining count is stock minus checked quantity, e.g. 50 in stock and 8 checked
            // gives 42; int.Parse throws if either box is empty or not a whole number.
            retail.Count = int.Parse(this.nebCurCount.Text) - int.Parse(this.nebMaintenanceCount.Text);                              //数量
            // The discount is fixed at 100 and is not taken from any control.
            retail.Discount = 100f;                                      //折扣
            // The text is parsed with the current culture; if no price was filled, the designer's
            // "0.00" gives 0.
            retail.InPrice = float.Parse(this.nebInPrice.Text);          //药品进价
            retail.OutPrice = float.Parse(this.nebOutPrice.Text);        //药品零售价
            // Only the date part is kept, so the time of day is dropped.
            retail.RetailDate = DateTime.Now.Date;      //出库日期
            // The tag is null when the UnitCode column is absent or the fill stopped before it;
            // UnitCode is then left at the Retail default.
            if (this.cboUnit.Tag != null)
            {
                retail.UnitCode = this.cboUnit.Tag as string;
            }

            retail.InStorageDate = this.dtpCheckStorageDate.Value;		 //入库时间
            retail.PriceCode = this.lblPriceCode.Text;			         //价格单编号

            // The retail entity is built and returned, but not saved here.
            return retail;
        }

        /// <summary>
        /// 养护信息实体类：存储养护时主要信息
        /// </summary>
        private MdcMaintenance ToMdcMaintenance()
        {
            // 实例化养护实体类
            MdcMaintenance mdc = new MdcMaintenance();

            // This comes from the disabled box, so it matches the bar code used for the lookup.
            mdc.BarCode = this.txtBarCode.Text;                       //条形码
            // This is the new number for an insert, or the passed id when editing.
            mdc.ID = this.lblConsumptionID.Text;
            // The picker gives the date even while it is hidden on the scan path.
            mdc.InStorageDate = this.dtpCheckStorageDate.Value;		 //入库时间

            // The checked quantity is saved from the box's Value, while ToRetail parses its Text.
            mdc.MaintenanceCount = Convert.ToInt32(this.nebMaintenanceCount.Value);

            // Date only, so the record is stamped with midnight of today; an edit restamps the
            // date and the person below.
            mdc.MaintenanceDate = DateTime.Now.Date;
            // The remark is saved untrimmed; the trim on save is used only for the empty check.
            mdc.MaintenanceInfo = this.txtMaintenanceInfo.Text;
            // The logged-in user is recorded as the person doing the check, also on an edit.
            mdc.MaintenancePerson = UserLogin.UserName;
            // The memo is optional and may be saved empty.
            mdc.Memo = this.txtMemo.Text;
            return mdc;
        }
        #endregion

        #region 事件处理方法(7个)

        /// <summary>
        /// 退出按钮点击事件处理方法
        /// </summary>
        private void btnExit_Click(object sender, EventArgs e)
        {
            // No tells the caller nothing was saved, as opposed to OK after a save.
            this.DialogResult = DialogResult.No;
            // Close also ends a form that was shown modeless, where setting DialogResult alone
            // would not close it.
            this.Close();
        }

        /// <summary>
        /// 确定按钮点击事件处理方法
        /// </summary>
        private void btnCheckOutStorage_Click(object sender, EventArgs e)
        {
            // The try also covers building the entity, so a failed quantity conversion shows a
            // message instead of escaping the handler.
            try
            {
                // Only the check remark is required; the quantity is not checked here.
                this.error.Clear();
                // 判断是否录入养护情况
                if (this.txtMaintenanceInfo.Text.Trim().Length == 0)
                {
                    this.error.SetError(this.txtMaintenanceInfo, "未录入养护情况！");
                    // Returning here leaves the form open with DialogResult unchanged, so the user
                    // can type a remark and save again.
                    return;
                }
                //判断是否修改
                if (IsModify)
                {
                    //修改养护信息
                    this.maintenanceFCD.Update(this.ToMdcMaintenance());

                }
                else
                {
                    // 新增养护信息——将信息写入数据库
                    this.maintenanceFCD.Insert(this.ToMdcMaintenance());
                }

                // 关闭窗体
                this.DialogResult = DialogResult.OK;
                // The form closes with OK only after Insert or Update returns; on an exception it
                // stays open and shows the message.
                this.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// The designer wires this to nebMaintenanceCount's KeyDown, so Enter in the quantity box
        /// moves focus to the remark.
        /// </summary>
        private void nebCheckCount_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.txtMaintenanceInfo.Focus();
            }
        }

        /// <summary>
        /// Wired to the form's Load event in the designer.
        /// </summary>
        private void CheckOutStorageFrm_Load(object sender, EventArgs e)
        {
            // Focus starts on the checked quantity; Enter then moves to the check remark, then the
            // remark, then saves.
            this.nebMaintenanceCount.Focus();
        }

        private void txtMaintenanceInfo_KeyDown(object sender, KeyEventArgs e)
        {
            // This handler runs only on Enter; other keys reach the multiline box as usual.
            if (e.KeyCode == Keys.Return)
            {
                this.txtMemo.Focus();
            }
        }

        private void txtMemo_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter here runs the save handler directly, with the same validation and the same
            // close on success.
            if (e.KeyCode == Keys.Return)
            {
                // Enter in the remark box saves through the same handler; it never reads its
                // arguments, so null is passed.
                this.btnCheckOutStorage_Click(null, null);
            }
        }

        /// <summary>
        /// The same rule as on save, applied when focus leaves the box so the mark shows early.
        /// </summary>
        private void txtMaintenanceInfo_Validated(object sender, EventArgs e)
        {
            // Clear also removes a mark left by the save handler, and the check sets it again only
            // if the remark is still blank.
            this.error.Clear();
            // 判断是否录入养护情况
            if (this.txtMaintenanceInfo.Text.Trim().Length == 0)
            {
                this.error.SetError(this.txtMaintenanceInfo, "未录入养护情况！");
            }
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MdcMaintenanceFrm));
            this.lblCount = new System.Windows.Forms.Label();
            this.lblName = new System.Windows.Forms.Label();
            this.lblUnit = new System.Windows.Forms.Label();
            this.lblLicenseTitle = new System.Windows.Forms.Label();
            this.lblProductionFactory = new System.Windows.Forms.Label();
            this.error = new System.Windows.Forms.ErrorProvider(this.components);
            this.imlTable = new System.Windows.Forms.ImageList(this.components);
            this.lblBarCode = new System.Windows.Forms.Label();
            this.lblTypeCode = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblPriceCode = new System.Windows.Forms.Label();
            this.nebOutPrice = new CalmeVik.CSharp.Ctrl.NumEditBox();
            this.nebInPrice = new CalmeVik.CSharp.Ctrl.NumEditBox();
            this.cboUnit = new CalmeVik.BRIMETEC.Ctrl.Combox(this.components);
            this.cboMdcType = new CalmeVik.BRIMETEC.Ctrl.Combox(this.components);
            this.cboProductionFactory = new CalmeVik.BRIMETEC.Ctrl.ComboxChsCode();
            this.txtName = new CalmeVik.BRIMETEC.Ctrl.TextBoxComm();
            this.cboSupplyFactory = new CalmeVik.BRIMETEC.Ctrl.ComboxChsCode();
            this.txtStandards = new CalmeVik.BRIMETEC.Ctrl.TextBoxComm();
            this.txtBarCode = new CalmeVik.BRIMETEC.Ctrl.TextBoxComm();
            this.txtLicenseTitle = new CalmeVik.BRIMETEC.Ctrl.TextBoxComm();
            this.lblStandards = new System.Windows.Forms.Label();
            this.lblSupplyFactory = new System.Windows.Forms.Label();
            this.dtpCheckStorageDate = new System.Windows.Forms.DateTimePicker();
            this.lblCheckCount = new System.Windows.Forms.Label();
            this.lblCheckNo = new System.Windows.Forms.Label();
            this.lblConsumptionID = new System.Windows.Forms.Label();
            this.btnCheckOutStorage = new System.Windows.Forms.Button();
            this.btnExit = new System.Windows.Forms.Button();
            this.lblInStorageDate = new System.Windows.Forms.Label();
            this.nebMaintenanceCount = new CalmeVik.BRIMETEC.Ctrl.EditNumBox();
            this.nebCurCount = new CalmeVik.BRIMETEC.Ctrl.EditNumBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtMaintenanceInfo = new System.Windows.Forms.TextBox();
            this.txtMemo = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.error)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblCount
            // 
            this.lblCount.AutoSize = true;
            this.lblCount.Location = new System.Drawing.Point(40, 205);
            this.lblCount.Name = "lblCount";
            this.lblCount.Size = new System.Drawing.Size(53, 12);
            this.lblCount.TabIndex = 145;
            this.lblCount.Text = "库存数量";
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(25, 54);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(29, 12);
            this.lblName.TabIndex = 76;
            this.lblName.Text = "名称";
            // 
            // lblUnit
            // 
            this.lblUnit.AutoSize = true;
            this.lblUnit.Location = new System.Drawing.Point(254, 116);
            this.lblUnit.Name = "lblUnit";
            this.lblUnit.Size = new System.Drawing.Size(29, 12);
            this.lblUnit.TabIndex = 79;
            this.lblUnit.Text = "单位";
            // 
            // lblLicenseTitle
            // 
            this.lblLicenseTitle.AutoSize = true;
            this.lblLicenseTitle.Location = new System.Drawing.Point(25, 84);
            this.lblLicenseTitle.Name = "lblLicenseTitle";
            this.lblLicenseTitle.Size = new System.Drawing.Size(53, 12);
            this.lblLicenseTitle.TabIndex = 80;
            this.lblLicenseTitle.Text = "批准文号";
            // 
            // lblProductionFactory
            // 
            this.lblProductionFactory.AutoSize = true;
            this.lblProductionFactory.Location = new System.Drawing.Point(253, 54);
            this.lblProductionFactory.Name = "lblProductionFactory";
            this.lblProductionFactory.Size = new System.Drawing.Size(53, 12);
            this.lblProductionFactory.TabIndex = 82;
            this.lblProductionFactory.Text = "生产厂商";
            // 
            // error
            // 
            this.error.ContainerControl = this;
            this.error.Icon = ((System.Drawing.Icon)(resources.GetObject("error.Icon")));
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
            // 
            // lblBarCode
            // 
            this.lblBarCode.AutoSize = true;
            this.lblBarCode.Location = new System.Drawing.Point(25, 24);
            this.lblBarCode.Name = "lblBarCode";
            this.lblBarCode.Size = new System.Drawing.Size(41, 12);
            this.lblBarCode.TabIndex = 74;
            this.lblBarCode.Text = "条形码";
            // 
            // lblTypeCode
            // 
            this.lblTypeCode.AutoSize = true;
            this.lblTypeCode.Location = new System.Drawing.Point(253, 24);
            this.lblTypeCode.Name = "lblTypeCode";
            this.lblTypeCode.Size = new System.Drawing.Size(29, 12);
            this.lblTypeCode.TabIndex = 75;
            this.lblTypeCode.Text = "分类";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lblPriceCode);
            this.groupBox1.Controls.Add(this.nebOutPrice);
            this.groupBox1.Controls.Add(this.nebInPrice);
            this.groupBox1.Controls.Add(this.cboUnit);
            this.groupBox1.Controls.Add(this.cboMdcType);
            this.groupBox1.Controls.Add(this.cboProductionFactory);
            this.groupBox1.Controls.Add(this.txtName);
            this.groupBox1.Controls.Add(this.lblBarCode);
            this.groupBox1.Controls.Add(this.cboSupplyFactory);
            this.groupBox1.Controls.Add(this.lblTypeCode);
            this.groupBox1.Controls.Add(this.txtStandards);
            this.groupBox1.Controls.Add(this.lblName);
            this.groupBox1.Controls.Add(this.lblUnit);
            this.groupBox1.Controls.Add(this.lblLicenseTitle);
            this.groupBox1.Controls.Add(this.lblProductionFactory);
            this.groupBox1.Controls.Add(this.txtBarCode);
            this.groupBox1.Controls.Add(this.txtLicenseTitle);
            this.groupBox1.Controls.Add(this.lblStandards);
            this.groupBox1.Controls.Add(this.lblSupplyFactory);
            this.groupBox1.Enabled = false;
            this.groupBox1.Location = new System.Drawing.Point(15, 36);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(481, 154);
            this.groupBox1.TabIndex = 186;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "药品信息";
            // 
            // lblPriceCode
            // 
            this.lblPriceCode.AutoSize = true;
            this.lblPriceCode.Location = new System.Drawing.Point(200, 136);
            this.lblPriceCode.Name = "lblPriceCode";
            this.lblPriceCode.Size = new System.Drawing.Size(41, 12);
            this.lblPriceCode.TabIndex = 159;
            this.lblPriceCode.Text = "000001";
            this.lblPriceCode.Visible = false;
            // 
            // nebOutPrice
            // 
            this.nebOutPrice.DecimalLength = 2;
            this.nebOutPrice.Location = new System.Drawing.Point(450, 63);
            this.nebOutPrice.Name = "nebOutPrice";
            this.nebOutPrice.Size = new System.Drawing.Size(48, 21);
            this.nebOutPrice.TabIndex = 158;
            this.nebOutPrice.Text = "0.00";
            this.nebOutPrice.Visible = false;
            // 
            // nebInPrice
            // 
            this.nebInPrice.DecimalLength = 2;
            this.nebInPrice.Location = new System.Drawing.Point(450, 24);
            this.nebInPrice.Name = "nebInPrice";
            this.nebInPrice.Size = new System.Drawing.Size(51, 21);
            this.nebInPrice.TabIndex = 157;
            this.nebInPrice.Text = "0.00";
            this.nebInPrice.Visible = false;
            // 
            // cboUnit
            // 
            this.cboUnit.FormattingEnabled = true;
            this.cboUnit.FoucEnterContrl = null;
            this.cboUnit.Location = new System.Drawing.Point(308, 113);
            this.cboUnit.Name = "cboUnit";
            this.cboUnit.Size = new System.Drawing.Size(122, 20);
            this.cboUnit.TabIndex = 124;
            // 
            // cboMdcType
            // 
            this.cboMdcType.FormattingEnabled = true;
            this.cboMdcType.FoucEnterContrl = null;
            this.cboMdcType.Location = new System.Drawing.Point(308, 18);
            this.cboMdcType.Name = "cboMdcType";
            this.cboMdcType.Size = new System.Drawing.Size(122, 20);
            this.cboMdcType.TabIndex = 123;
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
            this.cboProductionFactory.FoucUpContrl = null;
            this.cboProductionFactory.Location = new System.Drawing.Point(308, 48);
            this.cboProductionFactory.MdcType = 'X';
            this.cboProductionFactory.Name = "cboProductionFactory";
            this.cboProductionFactory.NodeType = "SC";
            this.cboProductionFactory.Size = new System.Drawing.Size(121, 22);
            this.cboProductionFactory.TabIndex = 122;
            this.cboProductionFactory.ValueMember = "Code";
            // 
            // txtName
            // 
            this.txtName.FoucDownContrl = null;
            this.txtName.FoucEnterContrl = null;
            this.txtName.FoucLeftContrl = null;
            this.txtName.FoucRightContrl = null;
            this.txtName.FoucUpContrl = null;
            this.txtName.Location = new System.Drawing.Point(79, 49);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(107, 21);
            this.txtName.TabIndex = 119;
            // 
            // cboSupplyFactory
            // 
            this.cboSupplyFactory.DisplayMember = "Name";
            this.cboSupplyFactory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            this.cboSupplyFactory.FormattingEnabled = true;
            this.cboSupplyFactory.FoucDownContrl = null;
            this.cboSupplyFactory.FoucEnterContrl = null;
            this.cboSupplyFactory.FoucLeftContrl = null;
            this.cboSupplyFactory.FoucRightContrl = null;
            this.cboSupplyFactory.FoucUpContrl = null;
            this.cboSupplyFactory.Location = new System.Drawing.Point(308, 80);
            this.cboSupplyFactory.MdcType = 'X';
            this.cboSupplyFactory.Name = "cboSupplyFactory";
            this.cboSupplyFactory.NodeType = "GY";
            this.cboSupplyFactory.Size = new System.Drawing.Size(122, 18);
            this.cboSupplyFactory.TabIndex = 156;
            this.cboSupplyFactory.ValueMember = "Code";
            // 
            // txtStandards
            // 
            this.txtStandards.FoucDownContrl = null;
            this.txtStandards.FoucEnterContrl = null;
            this.txtStandards.FoucLeftContrl = null;
            this.txtStandards.FoucRightContrl = null;
            this.txtStandards.FoucUpContrl = null;
            this.txtStandards.Location = new System.Drawing.Point(79, 107);
            this.txtStandards.Name = "txtStandards";
            this.txtStandards.Size = new System.Drawing.Size(107, 21);
            this.txtStandards.TabIndex = 99;
            // 
            // txtBarCode
            // 
            this.txtBarCode.FoucDownContrl = null;
            this.txtBarCode.FoucEnterContrl = null;
            this.txtBarCode.FoucLeftContrl = null;
            this.txtBarCode.FoucRightContrl = null;
            this.txtBarCode.FoucUpContrl = null;
            this.txtBarCode.Location = new System.Drawing.Point(79, 18);
            this.txtBarCode.Name = "txtBarCode";
            this.txtBarCode.Size = new System.Drawing.Size(107, 21);
            this.txtBarCode.TabIndex = 96;
            // 
            // txtLicenseTitle
            // 
            this.txtLicenseTitle.FoucDownContrl = null;
            this.txtLicenseTitle.FoucEnterContrl = null;
            this.txtLicenseTitle.FoucLeftContrl = null;
            this.txtLicenseTitle.FoucRightContrl = null;
            this.txtLicenseTitle.FoucUpContrl = null;
            this.txtLicenseTitle.Location = new System.Drawing.Point(79, 80);
            this.txtLicenseTitle.Name = "txtLicenseTitle";
            this.txtLicenseTitle.Size = new System.Drawing.Size(107, 21);
            this.txtLicenseTitle.TabIndex = 98;
            // 
            // lblStandards
            // 
            this.lblStandards.AutoSize = true;
            this.lblStandards.Location = new System.Drawing.Point(24, 113);
            this.lblStandards.Name = "lblStandards";
            this.lblStandards.Size = new System.Drawing.Size(29, 12);
            this.lblStandards.TabIndex = 81;
            this.lblStandards.Text = "规格";
            // 
            // lblSupplyFactory
            // 
            this.lblSupplyFactory.AutoSize = true;
            this.lblSupplyFactory.Location = new System.Drawing.Point(253, 84);
            this.lblSupplyFactory.Name = "lblSupplyFactory";
            this.lblSupplyFactory.Size = new System.Drawing.Size(53, 12);
            this.lblSupplyFactory.TabIndex = 144;
            this.lblSupplyFactory.Text = "供应厂商";
            // 
            // dtpCheckStorageDate
            // 
            this.dtpCheckStorageDate.CustomFormat = "yyyy-MM-dd";
            this.dtpCheckStorageDate.Enabled = false;
            this.dtpCheckStorageDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpCheckStorageDate.Location = new System.Drawing.Point(420, 196);
            this.dtpCheckStorageDate.Name = "dtpCheckStorageDate";
            this.dtpCheckStorageDate.Size = new System.Drawing.Size(96, 21);
            this.dtpCheckStorageDate.TabIndex = 159;
            this.dtpCheckStorageDate.Visible = false;
            // 
            // lblCheckCount
            // 
            this.lblCheckCount.AutoSize = true;
            this.lblCheckCount.Location = new System.Drawing.Point(268, 205);
            this.lblCheckCount.Name = "lblCheckCount";
            this.lblCheckCount.Size = new System.Drawing.Size(53, 12);
            this.lblCheckCount.TabIndex = 190;
            this.lblCheckCount.Text = "养护数量";
            // 
            // lblCheckNo
            // 
            this.lblCheckNo.AutoSize = true;
            this.lblCheckNo.Location = new System.Drawing.Point(16, 9);
            this.lblCheckNo.Name = "lblCheckNo";
            this.lblCheckNo.Size = new System.Drawing.Size(53, 12);
            this.lblCheckNo.TabIndex = 192;
            this.lblCheckNo.Text = "养护单号";
            // 
            // lblConsumptionID
            // 
            this.lblConsumptionID.AutoSize = true;
            this.lblConsumptionID.ForeColor = System.Drawing.Color.Navy;
            this.lblConsumptionID.Location = new System.Drawing.Point(92, 9);
            this.lblConsumptionID.Name = "lblConsumptionID";
            this.lblConsumptionID.Size = new System.Drawing.Size(89, 12);
            this.lblConsumptionID.TabIndex = 193;
            this.lblConsumptionID.Text = "PX010903180001";
            // 
            // btnCheckOutStorage
            // 
            this.btnCheckOutStorage.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnCheckOutStorage.Image = global::CalmeVik.BRIMETEC.Windows.Maintenance.Properties.Resources._06238;
            this.btnCheckOutStorage.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnCheckOutStorage.Location = new System.Drawing.Point(305, 313);
            this.btnCheckOutStorage.Name = "btnCheckOutStorage";
            this.btnCheckOutStorage.Size = new System.Drawing.Size(78, 35);
            this.btnCheckOutStorage.TabIndex = 189;
            this.btnCheckOutStorage.Text = "确定";
            this.btnCheckOutStorage.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnCheckOutStorage.UseVisualStyleBackColor = true;
            this.btnCheckOutStorage.Click += new System.EventHandler(this.btnCheckOutStorage_Click);
            // 
            // btnExit
            // 
            this.btnExit.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnExit.Image = global::CalmeVik.BRIMETEC.Windows.Maintenance.Properties.Resources.back;
            this.btnExit.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnExit.Location = new System.Drawing.Point(401, 313);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(78, 35);
            this.btnExit.TabIndex = 185;
            this.btnExit.Text = "退出";
            this.btnExit.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // lblInStorageDate
            // 
            this.lblInStorageDate.AutoSize = true;
            this.lblInStorageDate.Location = new System.Drawing.Point(449, 220);
            this.lblInStorageDate.Name = "lblInStorageDate";
            this.lblInStorageDate.Size = new System.Drawing.Size(53, 12);
            this.lblInStorageDate.TabIndex = 194;
            this.lblInStorageDate.Text = "入库时间";
            // 
            // nebMaintenanceCount
            // 
            this.nebMaintenanceCount.FoucDownContrl = null;
            this.nebMaintenanceCount.FoucEnterContrl = null;
            this.nebMaintenanceCount.FoucLeftContrl = null;
            this.nebMaintenanceCount.FoucRightContrl = null;
            this.nebMaintenanceCount.FoucUpContrl = null;
            this.nebMaintenanceCount.Location = new System.Drawing.Point(323, 196);
            this.nebMaintenanceCount.Name = "nebMaintenanceCount";
            this.nebMaintenanceCount.Size = new System.Drawing.Size(80, 21);
            this.nebMaintenanceCount.TabIndex = 1;
            this.nebMaintenanceCount.KeyDown += new System.Windows.Forms.KeyEventHandler(this.nebCheckCount_KeyDown);
            // 
            // nebCurCount
            // 
            this.nebCurCount.Enabled = false;
            this.nebCurCount.FoucDownContrl = null;
            this.nebCurCount.FoucEnterContrl = null;
            this.nebCurCount.FoucLeftContrl = null;
            this.nebCurCount.FoucRightContrl = null;
            this.nebCurCount.FoucUpContrl = null;
            this.nebCurCount.Location = new System.Drawing.Point(94, 196);
            this.nebCurCount.Name = "nebCurCount";
            this.nebCurCount.ReadOnly = true;
            this.nebCurCount.Size = new System.Drawing.Size(66, 21);
            this.nebCurCount.TabIndex = 146;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(40, 232);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 195;
            this.label1.Text = "养护情况";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(268, 232);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(29, 12);
            this.label2.TabIndex = 196;
            this.label2.Text = "备注";
            // 
            // txtMaintenanceInfo
            // 
            this.txtMaintenanceInfo.BackColor = System.Drawing.SystemColors.Info;
            this.txtMaintenanceInfo.Location = new System.Drawing.Point(94, 229);
            this.txtMaintenanceInfo.MaxLength = 200;
            this.txtMaintenanceInfo.Multiline = true;
            this.txtMaintenanceInfo.Name = "txtMaintenanceInfo";
            this.txtMaintenanceInfo.Size = new System.Drawing.Size(146, 42);
            this.txtMaintenanceInfo.TabIndex = 197;
            this.txtMaintenanceInfo.Validated += new System.EventHandler(this.txtMaintenanceInfo_Validated);
            this.txtMaintenanceInfo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtMaintenanceInfo_KeyDown);
            // 
            // txtMemo
            // 
            this.txtMemo.Location = new System.Drawing.Point(326, 229);
            this.txtMemo.MaxLength = 200;
            this.txtMemo.Multiline = true;
            this.txtMemo.Name = "txtMemo";
            this.txtMemo.Size = new System.Drawing.Size(153, 42);
            this.txtMemo.TabIndex = 198;
            this.txtMemo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtMemo_KeyDown);
            // 
            // MdcMaintenanceFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(514, 376);
            this.Controls.Add(this.txtMemo);
            this.Controls.Add(this.txtMaintenanceInfo);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dtpCheckStorageDate);
            this.Controls.Add(this.lblInStorageDate);
            this.Controls.Add(this.lblConsumptionID);
            this.Controls.Add(this.lblCheckNo);
            this.Controls.Add(this.nebMaintenanceCount);
            this.Controls.Add(this.lblCheckCount);
            this.Controls.Add(this.btnCheckOutStorage);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.nebCurCount);
            this.Controls.Add(this.lblCount);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MdcMaintenanceFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "药品养护";
            this.Load += new System.EventHandler(this.CheckOutStorageFrm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.error)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
