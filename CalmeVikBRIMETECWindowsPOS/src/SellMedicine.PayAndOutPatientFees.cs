/*
 * Runs the outpatient sales window: it looks up fee codes into the dgvInfos grid, prices each row,
 * and adds the two medicine grid totals to give one amount due. MemberPay picks a card or
 * cash-shortfall route and then calls PayStart, which writes the fee, retail, sale and payment-way
 * records through sellMedicineFCD. Print renders the ticket with FastReport. PayEnd adds the
 * payment to the running totals and resets the form. The constructor loads POSConfig before it
 * rebuilds the printer and tabs, and FindMPCode uses the oneTime flag so that a lookup already in
 * progress makes any further call return false.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using CalmeVik.CSharp.Ctrl;
using CalmeVik.BRIMETEC.Common;
using CalmeVik.BRIMETEC.Facade;
using CalmeVik.BRIMETEC.Model;
using CalmeVik.BRIMETEC.Windows.POS.Print;

namespace CalmeVik.BRIMETEC.Windows.POS
{
    /// <summary>
    /// 门诊销售窗口类
    /// </summary>
    public partial class SellMedicine : Form
    {
        /// <summary>
        /// Every database read and write in this window goes through this one facade instance, from
        /// fee lookups to sale and payment records.
        /// </summary>
        private SellMedicineFCD sellMedicineFCD = new SellMedicineFCD();

        private UserFCD userFCD = new UserFCD();
        private LoginFCD loginFCD = new LoginFCD();
        /// <summary>
        /// Built here from POSConfig before the configuration is loaded, so the constructor
        /// replaces it once POSConfig.Load has run.
        /// </summary>
        private PosPrint posPrinter = new PosPrint(POSConfig.PosPrinter);

        private SellOutPermission mdcSellPermission = new SellOutPermission();

        /// <summary>
        /// 门诊中药
        /// </summary>
        private SellOutPermission mdcChsSellPermission = new SellOutPermission();

        private MemberPermission memberPermission = new MemberPermission();

        private Dictionary<string, decimal> mdcChsUserPay = new Dictionary<string, decimal>();

        private FeesMedicine feesMedicine = new FeesMedicine();

        private FeesChineseMedicine feesChineseMedicine = new FeesChineseMedicine();

        #region 事件

        public event ChangeUserHandler Logout;

        public event ChangeUserHandler UserChange;


        #endregion

        public SellMedicine()
        {
            try
            {
                InitializeComponent();
                POSConfig.Load();
                // Recreated after POSConfig.Load so that the printer uses the loaded PosPrinter
                // setting rather than the value read at field initialisation.
                posPrinter = new PosPrint(POSConfig.PosPrinter);
                SellMedicineInit();

                // Called directly with null sender and arguments so that the tab-dependent state
                // is applied for whichever tab is selected first; the handler must therefore not
                // rely on its parameters.
                tabSellMdc_SelectedIndexChanged(null, null);
            }
            catch (Exception ex)
            {
                // Any error other than the configuration-system initialisation failure is only
                // shown; that failure instead offers to delete the stored user settings.
                if (ex.Message.IndexOf("配置系统未能初始化") < 0)
                {
                    MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
                else
                {
                    if (
                        MessageBox.Show("配置系统未能初始化，初始化后系统需要重新配置参数，是否初试化？", "错误", MessageBoxButtons.YesNo,
                                         MessageBoxIcon.Stop) == DialogResult.Yes)
                    {
                        string userPath = Application.UserAppDataPath;

                        String[] pathParts = userPath.Split('\\');
                        string path = pathParts[0];
                        for (int i = 1; i < pathParts.Length - 2; i++)
                        {
                            path = path + "\\" + pathParts[i];
                        }
                        path = path.Replace("Application Data", "Local Settings\\Application Data");

                        // Searches every subfolder, so each user.config under that folder is
                        // deleted, including ones from other builds of the application; the user
                        // must then log in again and reconfigure.
                        string[] configPathArr = Directory.GetFiles(path.Trim(), "user.config", SearchOption.AllDirectories);
                        foreach (string configPath in configPathArr)
                        {
                            File.Delete(configPath);
                        }
                        MessageBox.Show("初试化完成，请重新登陆！", "完成");
                        Application.Exit();
                    }
                }
            }
            
        }
        
        private void SellMedicineInit()
        {
            #region 界面初始化

            this.dgvSellList.AlternatingRowsDefaultCellStyle.BackColor = BRIMETECColor.Info;
            this.dgvSellList.AlternatingRowsDefaultCellStyle.ForeColor = Color.Green;

            this.dgvSellChsList.AlternatingRowsDefaultCellStyle.BackColor = BRIMETECColor.Info;
            this.dgvSellChsList.AlternatingRowsDefaultCellStyle.ForeColor = Color.Green;

         
            // The designer's tabs are removed and only the modules enabled in SysDispositionFCD
            // are added back, western medicine first, so either tab may be absent.
            this.tabSellMdc.TabPages.Clear();
            

            if (SysDispositionFCD.Medicine)
            {
                tabSellMdc.TabPages.Add(this.tabMdcPage);
            }
            

            if (SysDispositionFCD.MedicineChinese)
            {
                tabSellMdc.TabPages.Add(this.tabMdcChsPage);
            }

            #endregion

            this.Init();
            // Role permissions are fetched before CheckRolePermission applies them, so this order
            // must be kept.
            GetRolePermission();

            CheckRolePermission();


        }

        private void PageDown()
        {
            // PageDown cycles focus forward through three areas: the outpatient fee entry, the
            // western-medicine tab, then the Chinese-medicine tab, and then back to fee entry.
            // Focus is matched by control name, so any control not listed falls to the fee code
            // box.
            switch (this.ActiveControl.Name)
            {

                case "txtMPChsCode":
                case "numCount":
                case "dgvInfos":
                case "txtPatientName":
                case "numFeesPrice":
                    {
                        this.tabSellMdc.SelectedTab = this.tabMdcPage;
                        this.txtMdcChsCode.Focus();

                        break;
                    }
                case "txtBarCode":
                case "nebPrice":
                case "txtMdcChsCode":
                case "nebSellCount":
                case "dgvSellList":
                    {
                        this.tabSellMdc.SelectedTab = this.tabMdcChsPage;
                        this.txtMdcChsChsCode.Focus();
                        break;
                    }
                case "txtChsID":
                case "nebChsOutPrice":
                case "txtMdcChsChsCode":
                case "txtSellCount":
                case "nudAmount":
                case "dgvSellChsList":
                    {
                        this.txtMPChsCode.Focus();
                        break;
                    }
                default:
                    {
                        this.txtMPChsCode.Focus();
                        break;
                    }
            }
        }

        private void PageUP()
        {
            // PageUP walks the same three areas as PageDown in reverse order: fee entry to Chinese
            // medicine, Chinese medicine to western medicine, western medicine to fee entry.
            switch (this.ActiveControl.Name)
            {
                case "txtMPChsCode":
                case "numCount":
                case "dgvInfos":
                case "txtPatientName":
                case "numFeesPrice":
                    {
                        this.tabSellMdc.SelectedTab = this.tabMdcChsPage;
                        this.txtMdcChsChsCode.Focus();
                        break;
                    }
                case "txtBarCode":
                case "nebPrice":
                case "txtMdcChsCode":
                case "nebSellCount":
                case "dgvSellList":
                    {
                        this.txtMPChsCode.Focus();
                        break;
                    }
                case "txtChsID":
                case "nebChsOutPrice":
                case "txtMdcChsChsCode":
                case "txtSellCount":
                case "nudAmount":
                case "dgvSellChsList":
                    {
                        this.tabSellMdc.SelectedTab = this.tabMdcPage;
                        this.txtMdcChsCode.Focus();
                        break;
                    }
                default:
                    {
                        this.txtMPChsCode.Focus();
                        break;
                    }
            }
        }

        private void Print(FeesTicket feesTicket)
        {
            //票据打印
            string reportFileName = System.Windows.Forms.Application.StartupPath + REPORT_DIR + POSConfig.TicketStyle;
            try
            {
                // A missing template stops printing with a message box, and payment handling
                // continues; exceptions below are also shown rather than rethrown.
                if (!File.Exists(reportFileName))
                {
                    MessageBox.Show("票据摸版文件不存在，请重新设置或自定义。", "错误", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }

                FastReport.Report report = new FastReport.Report();
                FastReport.Utils.Config.UIStyle = FastReport.Utils.UIStyle.VisualStudio2005;


                List<FeesTicket> ls = new List<FeesTicket>();
                ls.Add(feesTicket);
                // The template binds to a data source named "FeesTicket", so the single ticket is
                // wrapped in a one-item list under that exact name.
                report.RegisterData(ls, "FeesTicket");
                report.Load(reportFileName);

                //不弹出打印窗口
                report.PrintSettings.ShowDialog = false;

                // The printer is overridden unless the setting holds the default-printer label, in
                // which case FastReport's default printer is used.
                if (SysDispositionFCD.TicketPrinter != "默认打印机")
                {
                    report.PrintSettings.Printer = SysDispositionFCD.TicketPrinter;
                }
                
                report.Print();
                report.Dispose();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }

        }

        /// <summary>
        /// 付款
        /// </summary>
        /// <param name="ticket">包裹了RetailFees的票据</param>
        /// 
        private void PayStart(FeesTicket ticket)
        {
            // The pay way code starts from a fallback and is replaced by the code of the cboPayWay
            // item whose name matches. Any pay way other than these two cases leaves PayWayCode
            // unchanged.
            switch (ticket.PayWay)
            {
                case "现金":
                    ticket.PayWayCode = "000001";
                    foreach (Bind item in this.cboPayWay.Items)
                    {
                        if (item.Name.Equals("现金"))
                        {
                            ticket.PayWayCode = item.Code;
                            break;
                        }
                    }
                    break;
                case MEMBERCARD:
                    ticket.PayWayCode = "000002";
                    foreach (Bind item in this.cboPayWay.Items)
                    {
                        if (item.Name.Equals(MEMBERCARD))
                        {
                            ticket.PayWayCode = item.Code;
                            break;
                        }
                    }
                    break;
            }
            // Fee records are written only for a positive total. The medicine retail lines are
            // also written here when POSConfig.IsMdcFees is false.
            if (ticket.TotalSum > 0)
            {
                this.sellMedicineFCD.InsertItemFees(ToItemFees(ticket));
                foreach (FeesItem item in ticket.FeesItemList)
                {
                    this.sellMedicineFCD.InsertRetailFees(ToRetailFees(item));
                }
                //首选是否保存药品收费信息
                if (!POSConfig.IsMdcFees)
                {
                    //出售药品收费信息录入
                    List<RetailFees> ls = ToRetailFees(ticket);
                    foreach (RetailFees r in ls)
                    {
                        this.sellMedicineFCD.InsertRetailFees(r);
                    }
                }
            }
            // Each medicine kind is recorded only when its list is non-empty and its total is
            // positive. The consumption record for the kind's ID is saved first, then the grid's
            // sale lines, then its payment way.
            if (ticket.MedicineFees.MedicineList.Count > 0 & ticket.MedicineFees.TotalSum > 0)
            {
                //获取ID
                this.SaveConsumption(ticket.MedicineFees.ID);
                //药品出售添加信息录入
                this.sellMedicineFCD.SellOut(dgvSellList, ticket.MedicineFees.ID);
                //消费记录付款方式添加
                this.ConsmPayWay(ticket.MedicineFees.ID, ticket.PayWayCode);
            }
            if (ticket.ChineseMedicineFees.MedicineList.Count > 0 & ticket.ChineseMedicineFees.TotalSum > 0)
            {
                //获取ID
                this.SaveChsConsumption(ticket.ChineseMedicineFees.ID);
                //加载门诊中药添加科室信息
                this.sellMedicineFCD.SellChsOut(dgvSellChsList, ticket.ChineseMedicineFees.ID);
                //消费记录付款方式添加
                this.ConsmChsPayWay(ticket.ChineseMedicineFees.ID, ticket.PayWayCode);
            }
            // A guide record is written for the ticket unless the seller box shows the "none"
            // entry.
            if (!this.cboSeller.Text.Equals("无"))
            {
                this.InsertGuideRecord(ticket.ID);
            }
        }

        /// <summary>
        /// 付款结束后的相关操作
        /// </summary>
        private void PayEnd(FeesTicket ticket)
        {
            // The steps run in this order: the pay way total is accumulated and redisplayed, then
            // the fees are cleared and the member fields reset. Any exception is caught and
            // ignored, so records already written in PayStart stand.
            try
            {
                //药品出售结束后门诊中药付款种类累加门诊中药
                this.AddMdcChsDictionaryValue(ticket.PayWay, ticket.TotalSum);
                //门诊中药付款总额重新计算
                this.ShowChsPaySum();
                //清空所有信息
                this.ClearFees();
                //光标返回
                this.txtIdentityCard.Text = "";
                this.txtID.Text = "";
                this.txtPhone.Text = "";
                this.txtMPChsCode.Focus();
                // This focus call follows the one above, so when patient names are enabled the
                // patient name box wins.
                if (POSConfig.HasPatientsName)
                {
                    this.txtPatientName.Focus();
                }
                //串口是否显示清空
                if (!POSConfig.PoleDisplayer)
                {
                    // DoEvents lets the form repaint before the four-second blocking pause; the
                    // serial display is cleared only when PoleDisplayer is false.
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(4000);
                    SerialPortOutput.Clear();
                }
            }
            catch { }
        }

        /// <summary>
        /// 重新计算数量
        /// </summary>
        private void RefreshMdcCount()
        {
            // Each row's Count is reloaded from the first row GetSell returns for its bar code; a
            // bar code with no match keeps its current count.
            foreach (DataGridViewRow row in this.dgvSellList.Rows)
            {
                string barCode = row.Cells["BarCode"].Value.ToString();
                DataTable dataSource = this.sellMedicineFCD.GetSell(barCode);
                if (dataSource.Rows.Count > 0)
                {
                    row.Cells["Count"].Value = dataSource.Rows[0]["Count"].ToString();
                }
            }
        }

        /// <summary>
        /// 重新计算数量
        /// </summary>
        private void RefreshMdcChsCount()
        {
            // Uses the same refresh rule as RefreshMdcCount, keyed by the ChsMdcID cell and read
            // through GetSellMdcChsRoom.
            foreach (DataGridViewRow row in this.dgvSellChsList.Rows)
            {
                string chsCode = row.Cells["ChsMdcID"].Value.ToString();
                DataTable dataSource = this.sellMedicineFCD.GetSellMdcChsRoom(chsCode);
                if (dataSource.Rows.Count > 0)
                {
                    row.Cells["Count"].Value = dataSource.Rows[0]["Count"].ToString();
                }
            }
        }

        #region 门诊费用

        /// <summary>
        /// Columns are rebuilt from scratch and keyed by Name, and ComputePMRow, AddMPRow and the
        /// sort method all look cells up by these names. Any rename must therefore be made
        /// everywhere; AutoGenerateColumns is off so a data source adds no extra columns.
        /// </summary>
        private void InitGridOutPatientsFees()
        {
            //清空
            this.dgvInfos.Columns.Clear();
            this.dgvInfos.AutoGenerateColumns = false;
            //序号	编码	项目名称	拼音码	单位	单价	数量	折扣	科别	类别	金额
            DataGridViewTextBoxColumn ID = new DataGridViewTextBoxColumn();
            ID.HeaderText = "序号";
            ID.DataPropertyName = "ID";
            ID.Name = "ID";
            ID.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvInfos.Columns.Add(ID);

            DataGridViewTextBoxColumn Code = new DataGridViewTextBoxColumn();
            Code.HeaderText = "编号";
            Code.DataPropertyName = "Code";
            Code.Name = "Code";
            this.dgvInfos.Columns.Add(Code);

            DataGridViewTextBoxColumn Name = new DataGridViewTextBoxColumn();
            Name.HeaderText = "收费项目";
            Name.DataPropertyName = "Name";
            Name.Name = "Name";
            this.dgvInfos.Columns.Add(Name);


            DataGridViewTextBoxColumn ChsCode = new DataGridViewTextBoxColumn();
            ChsCode.HeaderText = "拼音码";
            ChsCode.DataPropertyName = "ChsCode";
            ChsCode.Name = "ChsCode";
            this.dgvInfos.Columns.Add(ChsCode);


            DataGridViewTextBoxColumn Unit = new DataGridViewTextBoxColumn();
            Unit.HeaderText = "单位";
            Unit.DataPropertyName = "Unit";
            Unit.Name = "Unit";
            this.dgvInfos.Columns.Add(Unit);


            DataGridViewTextBoxColumn Price = new DataGridViewTextBoxColumn();
            Price.HeaderText = "单价";
            Price.DataPropertyName = "Price";
            Price.Name = "Price";
            this.dgvInfos.Columns.Add(Price);


            DataGridViewTextBoxColumn Count = new DataGridViewTextBoxColumn();
            Count.HeaderText = "数量";
            Count.DataPropertyName = "Count";
            Count.Name = "Count";
            this.dgvInfos.Columns.Add(Count);


            NumEditDataGridViewColumn Discount = new NumEditDataGridViewColumn();
            Discount.HeaderText = "折扣";
            Discount.DataPropertyName = "Discount";
            Discount.Name = "Discount";
            Discount.DecimalLength = 2;
            Discount.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvInfos.Columns.Add(Discount);

            NumEditDataGridViewColumn PeopleDiscount = new NumEditDataGridViewColumn();
            PeopleDiscount.HeaderText = "大众折扣";
            PeopleDiscount.DataPropertyName = "PeopleDiscount";
            PeopleDiscount.Name = "PeopleDiscount";
            PeopleDiscount.DecimalLength = 2;
            PeopleDiscount.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvInfos.Columns.Add(PeopleDiscount);

            DataGridViewTextBoxColumn IsMemberDiscount = new DataGridViewTextBoxColumn();
            IsMemberDiscount.HeaderText = "是否折扣";
            IsMemberDiscount.DataPropertyName = "IsMemberDiscount";
            IsMemberDiscount.Name = "IsMemberDiscount";
            this.dgvInfos.Columns.Add(IsMemberDiscount);

            DataGridViewTextBoxColumn SubjectStudioCode = new DataGridViewTextBoxColumn();
            SubjectStudioCode.HeaderText = "科室代码";
            SubjectStudioCode.DataPropertyName = "SubjectStudioCode";
            SubjectStudioCode.Name = "SubjectStudioCode";
            this.dgvInfos.Columns.Add(SubjectStudioCode); 
            
            DataGridViewTextBoxColumn SubjectStudio = new DataGridViewTextBoxColumn();
            SubjectStudio.HeaderText = "科室";
            SubjectStudio.DataPropertyName = "SubjectStudio";
            SubjectStudio.Name = "SubjectStudio";
            this.dgvInfos.Columns.Add(SubjectStudio);


            DataGridViewTextBoxColumn TypeCode = new DataGridViewTextBoxColumn();
            TypeCode.HeaderText = "类别代码";
            TypeCode.DataPropertyName = "TypeCode";
            TypeCode.Name = "TypeCode";
            this.dgvInfos.Columns.Add(TypeCode);

            DataGridViewTextBoxColumn Type = new DataGridViewTextBoxColumn();
            Type.HeaderText = "费用类别";
            Type.DataPropertyName = "Type";
            Type.Name = "Type";
            this.dgvInfos.Columns.Add(Type);


            NumEditDataGridViewColumn SUM = new NumEditDataGridViewColumn();
            SUM.HeaderText = "金额";
            SUM.DataPropertyName = "SUM";
            SUM.Name = "SUM";
            SUM.DecimalLength = 2;
            SUM.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvInfos.Columns.Add(SUM);

            // Must run after the columns exist, because it indexes them by name and an unknown
            // name throws.
            GridOutPatientsFeesColumnsSort();
        }

        /// <summary>
        /// The visible order is ID, Name, SubjectStudio, Unit, Price, Count, Discount and SUM;
        /// codes, type, pinyin code and the discount inputs stay hidden but keep their values for
        /// pricing.
        /// </summary>
        private void GridOutPatientsFeesColumnsSort()
        {
            this.dgvInfos.RowHeadersWidth = 25;
            this.dgvInfos.Columns["ID"].DisplayIndex = 0;
            this.dgvInfos.Columns["Code"].DisplayIndex = 1;
            this.dgvInfos.Columns["Name"].DisplayIndex = 2;
            this.dgvInfos.Columns["SubjectStudio"].DisplayIndex = 3;
            this.dgvInfos.Columns["Unit"].DisplayIndex = 4;
            this.dgvInfos.Columns["Price"].DisplayIndex = 5;
            this.dgvInfos.Columns["Count"].DisplayIndex = 6;
            this.dgvInfos.Columns["Discount"].DisplayIndex = 7;
            this.dgvInfos.Columns["SUM"].DisplayIndex = 8;
            this.dgvInfos.Columns["ChsCode"].Visible = false;
            this.dgvInfos.Columns["Type"].Visible = false;
            this.dgvInfos.Columns["TypeCode"].Visible = false;
            this.dgvInfos.Columns["SubjectStudioCode"].Visible = false;
            this.dgvInfos.Columns["Code"].Visible = false;
            this.dgvInfos.Columns["PeopleDiscount"].Visible = false;
            this.dgvInfos.Columns["IsMemberDiscount"].Visible = false;
            this.dgvInfos.Columns["ID"].Width = 40;
            this.dgvInfos.Columns["Discount"].Width = 60;
            this.dgvInfos.Columns["Count"].Width = 60;
            this.dgvInfos.Columns["Code"].Width = 40;
            this.dgvInfos.Columns["ChsCode"].Width = 80;
            this.dgvInfos.Columns["Price"].Width = 60;
            this.dgvInfos.Columns["Unit"].Width = 40;
            this.dgvInfos.Columns["Type"].Width = 80;
            this.dgvInfos.Columns["SubjectStudio"].Width = 80;
        }


        /// <summary>
        /// Scans the rows in order for the first one whose Code matches and selects that row's
        /// first cell. UpdateMPRow then edits the selected row, so this must run immediately before
        /// it.
        /// </summary>
        private bool IsExistMPCode(string code)
        {
            foreach (DataGridViewRow row in this.dgvInfos.Rows)
            {
                string rowCode = row.Cells["Code"].Value.ToString();
                if (code == rowCode)
                {
                    row.Cells[0].Selected = true;
                    return true;
                }
            }
            return false;
        }


        /// <summary>
        /// When oneTime is already set the call returns false at once. Every exit below, including
        /// the rethrow, clears the flag again so that the next scan is processed.
        /// </summary>
        private Boolean FindMPCode(string code)
        {
            if (oneTime)
            {
                return false;
            }
            oneTime = true;
            try
            {
            DataTable dt = this.sellMedicineFCD.GetOutPatientsFeesByCode(code);
            if (dt.Rows.Count > 0)
            {
                float unitPrice = 0;
                // An empty Price is treated as 0, and a zero price is rejected as unpriced with no
                // row added or changed.
                if(dt.Rows[0]["Price"].ToString() != ""){ unitPrice = float.Parse(dt.Rows[0]["Price"].ToString()); }
                if(unitPrice == 0)
                {
                    MessageBox.Show("未定价！", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtMdcChsCode.Focus();
                    oneTime = false;
                    return false;
                }
                else if (IsExistMPCode(code))
                {
                    UpdateMPRow();
                }
                else
                {
                    this.nebSellCount.Text = "1";
                    AddMPRow(dt.Rows[0]);
                }
                try
                {
                    if (!POSConfig.PoleDisplayer)
                    {
                        SerialPortOutput.UnitPrice(unitPrice.ToString("0.00"));
                    }
                    oneTime = false;
                }
                catch
                {
                    oneTime = false;
                    return true;
                }
            }
            else
            {
                MessageBox.Show("未找到该条形码的药品！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                oneTime = false;
                return false;
            }
            return true;
            }
            catch
            {
                oneTime = false;
                throw;
            }
        }


        /// <summary>
        /// Members get the member discount from nebDiscount on items flagged IsMemberDiscount;
        /// everyone else gets PeopleDiscount. The flag cell must hold "True" or "False" for
        /// bool.Parse to accept it.
        /// </summary>
        private void ComputePMRow(DataGridViewRow curRow)
        {
            //计算折扣
            bool IsMemberDiscount = bool.Parse(curRow.Cells["IsMemberDiscount"].Value.ToString());
            if (this.IsMember & IsMemberDiscount)
            {
                curRow.Cells["Discount"].Value = this.nebDiscount.Text;
            }
            else
            {
                curRow.Cells["Discount"].Value = curRow.Cells["PeopleDiscount"].Value;
            }
            //计算金额
            float Price = 0;
            if (curRow.Cells["Price"].Value.ToString() != "")
            {
                Price = float.Parse(curRow.Cells["Price"].Value.ToString());
            }
            float Count = 0;
            if (curRow.Cells["Count"].Value.ToString() != "")
            {
                Count = float.Parse(curRow.Cells["Count"].Value.ToString());
            }
            // Discounts are stored as percentages. For example Price 12.5, Count 2 and Discount
            // "80" give 12.5 × 2 × 0.8 = 20.
            float Discount = float.Parse(curRow.Cells["Discount"].Value.ToString()) / 100;

            curRow.Cells["SUM"].Value = Price * Count * Discount;
        }


        /// <summary>
        /// 重新为数据赋予唯一编号
        /// </summary>
        private void RePMCompute()
        {
            // Rows are renumbered from 1 in grid order and each row is repriced before the total
            // is taken, so the sum reflects the current discounts.
            foreach (DataGridViewRow row in this.dgvInfos.Rows)
            {
                int index = dgvInfos.Rows.IndexOf(row) + 1;
                row.Cells["ID"].Value = index;
                ComputePMRow(row);
            }
            // The fee grid sum is rounded to two places and added to both medicine totals. For
            // example 20.004 rounds to 20.00, plus 35.50 and 12.00, giving 67.50.
            decimal grandTotal = Math.Round((decimal)CommonFCD.GetSum(dgvInfos), 2) + System.Convert.ToDecimal(this.nebAllSum.Text) + System.Convert.ToDecimal(this.nebChsAllSum.Text);
            this.nebSum.Text = grandTotal.ToString("0.00");
            if (this.IsMember)
            {
                this.nebCurPay.Text = this.nebSum.Text;
                // For a member, nebAllCash is the card balance minus the amount due. For example
                // 50 − 67.5 = −17.5; a negative value is what sends MemberPay into its shortfall
                // dialog.
                this.nebAllCash.Text = System.Convert.ToString(float.Parse(this.nebCash.Text) - float.Parse(this.nebCurPay.Text));
            }
            // With nothing to pay, count editing and the pay way choice are disabled.
            if (this.nebSum.Value <= 0)
            {
                numCount.Enabled = false;
                this.cboPayWay.Enabled = false;
            }
            else
            {
                numCount.Enabled = true;
                this.cboPayWay.Enabled = true;
            }
        }

        private void AddMPRow(DataRow curRow)
        {
            #region 添加信息

            // The index is taken before RowCount grows, so the new row's ID is index + 1 and
            // matches RePMCompute's numbering.
            int index = this.dgvInfos.RowCount;
            this.dgvInfos.RowCount += 1;
            this.dgvInfos.Rows[index].Cells["ID"].Value = this.dgvInfos.RowCount;
            this.dgvInfos.Rows[index].Cells["Code"].Value = curRow["Code"];
            this.dgvInfos.Rows[index].Cells["Name"].Value = curRow["Name"];
            this.dgvInfos.Rows[index].Cells["ChsCode"].Value = curRow["ChsCode"];
            this.dgvInfos.Rows[index].Cells["Unit"].Value = curRow["Unit"];
            this.dgvInfos.Rows[index].Cells["Price"].Value = curRow["Price"];
            this.numCount.Text = "1";
            this.dgvInfos.Rows[index].Cells["Count"].Value = this.numCount.Text;
            this.dgvInfos.Rows[index].Cells["SubjectStudioCode"].Value = curRow["SubjectStudioCode"];
            this.dgvInfos.Rows[index].Cells["SubjectStudio"].Value = curRow["SubjectStudio"];
            this.dgvInfos.Rows[index].Cells["TypeCode"].Value = curRow["TypeCode"];
            this.dgvInfos.Rows[index].Cells["Type"].Value = curRow["Type"];
            // Both discounts start at "100", which ComputePMRow turns into a factor of 1, so a new
            // row is at full price until it is repriced.
            this.dgvInfos.Rows[index].Cells["Discount"].Value = "100";
            this.dgvInfos.Rows[index].Cells["PeopleDiscount"].Value = "100";
            this.dgvInfos.Rows[index].Cells["IsMemberDiscount"].Value = curRow["IsMemberDiscount"];
            this.dgvInfos.Rows[index].Cells[0].Selected = true;
            ComputePMRow(this.dgvInfos.Rows[index]);

            #endregion
        }

        /// <summary>
        /// Only Count changes here; SUM stays stale until ComputePMRow runs for the row, as
        /// RePMCompute does. The new count is mirrored in numCount.
        /// </summary>
        private void UpdateMPRow()
        {

            float count = float.Parse(this.dgvInfos.SelectedRows[0].Cells["Count"].Value.ToString());
            count = count + 1;
            this.numCount.Text = count.ToString();

            #region 修改当前行

            this.dgvInfos.SelectedRows[0].Cells["Count"].Value = count;

            #endregion
        }



        #endregion


        #region 付款业务

        private void ConsmChsPayWay(string id, string payWay)
        {
            // The amount comes from the grid total text boxes rather than the ticket, and
            // float.Parse throws if that text is not a number.
            this.sellMedicineFCD.SaveConsmPayWay(id, float.Parse(this.nebChsAllSum.Text), payWay);
        }

        private void ConsmPayWay(string id, string payWay)
        {
            this.sellMedicineFCD.SaveConsmPayWay(id, float.Parse(this.nebAllSum.Text), payWay);
        }

        #endregion

        #region 会员操作

        /// <summary>
        /// 回头钱添加
        /// </summary>
        /// <returns></returns>
        private MemberFillCash ToReturnMemberFillCash()
        {
            // Cash is the absolute shortfall, while Surplus keeps the signed balance. For example
            // a balance of −17.5 gives Cash 17.5 and Surplus −17.5. Only the date part of today is
            // stored, and the worker ID is prefixed with "H".
            MemberFillCash fillCash = new MemberFillCash();
            fillCash.CardID = this.txtUserID.Text;
            fillCash.Cash = Math.Abs(float.Parse(this.nebCash.Text));
            fillCash.Date = DateTime.Now.Date;
            fillCash.IdentityCard = this.txtIdentity.Text;
            fillCash.Surplus = float.Parse(this.nebCash.Text);
            fillCash.Worker = "H" + UserLogin.UserID;
            return fillCash;
        }


        private bool MemberPay(FeesTicket ticket)
        {
            // A negative nebAllCash means the card balance does not cover the amount due. The
            // method returns false only when the dialogs are cancelled, in which case nothing is
            // recorded.
            float cash = float.Parse(this.nebAllCash.Text);
            ticket.PayWay = MEMBERCARD;
            if (cash < 0)
            {
                //是否回头钱
                MessageBoxCash messageBoxCash = new MessageBoxCash();
                switch (messageBoxCash.ShowDialog())
                {
                    case DialogResult.Yes:
                        //输入回头钱金额
                        PayCash payCash = new PayCash(Convert.ToString(Math.Abs(cash)), false);
                        if (payCash.ShowDialog() == DialogResult.OK)
                        {
                            //方式修改
                            ticket.PayWay = "现金";
                            //费用获取
                            this.PayStart(ticket);
                            //添加会员回头钱记录
                            float cardBalance = float.Parse(this.nebCash.Text);
                            // The fill-cash record is written only while the card balance itself
                            // is negative.
                            if (cardBalance < 0)
                            {
                                this.sellMedicineFCD.InsertMemberFillCash(ToReturnMemberFillCash());
                            }
                            //会员消费添加
                            this.MemberConsumption(ticket, true);
                            // TotalSum is replaced only after PayStart and MemberConsumption have
                            // used the original total, so the cash box and the printed ticket show
                            // just the shortfall paid in cash.
                            ticket.TotalSum = Convert.ToDecimal(Math.Abs(cash));
                            if (!POSConfig.CashBoxEnable)
                            {
                                this.posPrinter.OpenCashBox(POSConfig.CashBoxType, POSConfig.CashBoxPort);
                            }
                            if (POSConfig.PayedPrint)
                            {
                                this.Print(ticket);
                            }
                        }
                        else
                        {
                            return false;
                        }
                        return true;
                    // Declining the cash top-up still completes the payment on the member card,
                    // with MemberConsumption told that no cash was added.
                    case DialogResult.No:
                        this.PayStart(ticket);
                        //会员消费添加
                        this.MemberConsumption(ticket, false);
                        //是否付款后自动打印
                        if (POSConfig.PayedPrint)
                        {
                            this.Print(ticket);
                        }
                        break;
                    default:
                        return false;
                }
            }
            else
            {
                this.PayStart(ticket);
                //会员消费添加
                this.MemberConsumption(ticket);
                //是否付款后自动打印
                if (POSConfig.PayedPrint)
                {
                    this.Print(ticket);
                }
            }
            return true;
        }

        #endregion

    }
}
