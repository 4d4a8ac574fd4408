/*
 * Search window for purchase plans, switched between drug and Chinese-medicine data by the isMdc
 * flag given at construction. A search reads the pinyin code box and the selected supplier, asks
 * InterPlanFCD for a DataTable by code, by supplier or for everything, binds it to the grid and
 * reports the row count. The grid can export its rows to Excel, and its progress callbacks are
 * relayed to subscribers of Completed.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CalmeVik.BRIMETEC.Facade;

namespace CalmeVik.BRIMETEC.Windows.Find
{
    /// <summary>
    /// 采购计划搜索：按拼音码、供应厂商查找药品（或中药）采购计划，可导出 Excel
    /// </summary>
    public class FindInPlanFrm : Form
    {
        /// <summary>
        /// Signature of the export-progress callback; the integer is passed through from the grid
        /// unchanged.
        /// </summary>
        public delegate void CompleteHandler(int present);
        /// <summary>
        /// 导出 Excel 的进度
        /// </summary>
        public event CompleteHandler Completed;

        private InterPlanFCD interPlanFCD = new InterPlanFCD();
        //true 药品，false 中药
        private bool isMdc;

        private TextBox txtChsCode = new TextBox();
        private ComboBox cboSupplyFactory = new ComboBox();
        private CalmeVik.CSharp.Ctrl.DataGridExtend dgvPlan;
        private Label lblMsg = new Label();
        private Button btnFind = new Button();
        private Button btnExcel = new Button();
        private Button btnClose = new Button();
        private System.ComponentModel.Container components = new System.ComponentModel.Container();

        /// <param name="isMdc">true 药品采购计划，false 中药采购计划</param>
        public FindInPlanFrm(bool isMdc)
        {
            // isMdc must be set before InitializeComponent, which reads it to choose the window
            // title.
            this.isMdc = isMdc;
            InitializeComponent();
            // The first item carries the code "*", which Find treats as no supplier filter.
            // Selecting index 0 also ensures SelectedItem is non-null when Find casts it.
            cboSupplyFactory.Items.Add(new Bind("全部", "*"));
            cboSupplyFactory.Items.AddRange(isMdc ? CommonFCD.GetMdsSupplyFactory() : CommonFCD.GetMdsChsSupplyFactory());
            cboSupplyFactory.SelectedIndex = 0;
        }

        private void InitializeComponent()
        {
            dgvPlan = new CalmeVik.CSharp.Ctrl.DataGridExtend(components);
            Label lblChsCode = new Label();
            lblChsCode.Text = "拼音码";
            lblChsCode.TextAlign = ContentAlignment.MiddleRight;
            lblChsCode.Location = new Point(8, 10);
            lblChsCode.Size = new Size(50, 21);
            txtChsCode.Location = new Point(62, 10);
            txtChsCode.Size = new Size(100, 21);
            txtChsCode.CharacterCasing = CharacterCasing.Upper;
            txtChsCode.KeyDown += new KeyEventHandler(txtChsCode_KeyDown);
            Label lblSupplyFactory = new Label();
            lblSupplyFactory.Text = "供应厂商";
            lblSupplyFactory.TextAlign = ContentAlignment.MiddleRight;
            lblSupplyFactory.Location = new Point(168, 10);
            lblSupplyFactory.Size = new Size(60, 21);
            cboSupplyFactory.DropDownStyle = ComboBoxStyle.DropDownList;
            cboSupplyFactory.DisplayMember = "Name";
            cboSupplyFactory.Location = new Point(232, 10);
            cboSupplyFactory.Size = new Size(160, 21);
            btnFind.Text = "查找";
            btnFind.Location = new Point(400, 9);
            btnFind.Click += new EventHandler(btnFind_Click);
            btnExcel.Text = "导出";
            btnExcel.Location = new Point(480, 9);
            btnExcel.Click += new EventHandler(btnExcel_Click);
            btnClose.Text = "退出";
            btnClose.Location = new Point(560, 9);
            btnClose.DialogResult = DialogResult.Cancel;

            dgvPlan.AllowUserToAddRows = false;
            dgvPlan.AllowUserToDeleteRows = false;
            dgvPlan.ReadOnly = true;
            dgvPlan.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvPlan.RowHeadersWidth = 25;
            dgvPlan.Location = new Point(8, 40);
            dgvPlan.Size = new Size(704, 360);
            dgvPlan.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dgvPlan.ExcelCompelete += new CalmeVik.CSharp.Ctrl.DataGridExtend.ToExcelHandler(Completing);
            lblMsg.Location = new Point(8, 406);
            lblMsg.Size = new Size(400, 21);
            lblMsg.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;

            Controls.AddRange(new Control[] { lblChsCode, txtChsCode, lblSupplyFactory, cboSupplyFactory, btnFind, btnExcel, btnClose, dgvPlan, lblMsg });
            CancelButton = btnClose;
            ClientSize = new Size(720, 432);
            StartPosition = FormStartPosition.CenterParent;
            ShowIcon = false;
            ShowInTaskbar = false;
            Text = isMdc ? "药品采购计划搜索" : "中药采购计划搜索";
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Relays the grid's Excel progress to Completed only when there is a subscriber.
        /// </summary>
        private void Completing(int present)
        {
            if (Completed != null)
            {
                Completed(present);
            }
        }

        /// <summary>
        /// 有拼音码时按拼音码查找（再按所选供应厂商筛选），否则按供应厂商查找
        /// </summary>
        private DataTable Find()
        {
            string chsCode = txtChsCode.Text.Trim();
            string supplyFactoryCode = ((Bind)cboSupplyFactory.SelectedItem).Code;
            DataTable dt;
            if (!chsCode.Equals(""))
            {
                // When a code is entered, the supplier filter is applied to the returned table
                // here rather than in the query.
                dt = isMdc ? interPlanFCD.GetInterPlanByChsCode(chsCode) : interPlanFCD.GetInterChsPlanByChsCode(chsCode);
                if (!supplyFactoryCode.Equals("*"))
                {
                    // Rows are removed from the end backwards, so each RemoveAt leaves the indices
                    // still to be visited unchanged.
                    for (int i = dt.Rows.Count - 1; i >= 0; i--)
                    {
                        if (!supplyFactoryCode.Equals(dt.Rows[i]["SupplyFactoryCode"].ToString()))
                        {
                            dt.Rows.RemoveAt(i);
                        }
                    }
                }
            }
            else if (supplyFactoryCode.Equals("*"))
            {
                dt = isMdc ? interPlanFCD.GetInterPlan() : interPlanFCD.GetInterChsPlan();
            }
            else
            {
                dt = isMdc ? interPlanFCD.GetInterPlanBySF(supplyFactoryCode) : interPlanFCD.GetInterChsPlanBySF(supplyFactoryCode);
            }
            return dt;
        }

        private void ShowData()
        {
            DataTable dt = Find();
            dgvPlan.DataSource = dt;
            foreach (DataGridViewColumn column in dgvPlan.Columns)
            {
                // Hides key columns: any name ending in "Code" (e.g. SupplyFactoryCode) and
                // ChsMdcID. Every other column is shown.
                column.Visible = !column.Name.EndsWith("Code") && !column.Name.Equals("ChsMdcID");
            }
            lblMsg.Text = string.Format("找到:{0}条记录", dt.Rows.Count);
        }

        private void btnFind_Click(object sender, EventArgs e)
        {
            try
            {
                ShowData();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void txtChsCode_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Enter in the code box runs the same search, including its error message box.
                btnFind_Click(sender, e);
            }
        }

        private void btnExcel_Click(object sender, EventArgs e)
        {
            try
            {
                // An empty grid is not exported. The file name is the plan kind plus today's
                // yyMMdd stamp.
                if (dgvPlan.RowCount > 0)
                {
                    dgvPlan.ToExcel((isMdc ? "药品采购计划" : "中药采购计划") + DateTime.Now.ToString("yyMMdd"), this);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
