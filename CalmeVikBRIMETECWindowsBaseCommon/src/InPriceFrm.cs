/*
 * Dialog that lists the supply registrations for one western or herbal medicine, cheapest first,
 * and returns the chosen supplier. The constructor records which kind of medicine it is and its
 * name, and the grid columns are built from that. On Load the dialog reads all registrations,
 * keeps the rows whose Name equals the medicine name and sorts them by Price. Confirming puts the
 * selected supplier's name and code into SupplyFactoryBind and closes the dialog with OK.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CalmeVik.BRIMETEC.Facade;
using CalmeVik.BRIMETEC.Model;

namespace CalmeVik.BRIMETEC.Windows.BaseCommon
{
    /// <summary>
    /// 进价分析：列出登记供应该药品（或中药）的供应厂商及进价，低价在前；确定时选中的供应厂商为采购的供应厂商
    /// </summary>
    public class InPriceFrm : Form
    {
        public delegate void CompleteHandler(int present);
        /// <summary>
        /// 读取供应登记的进度
        /// </summary>
        public event CompleteHandler Completed;

        /// <summary>
        /// 选中的供应厂商（确定后有效）
        /// </summary>
        public Bind SupplyFactoryBind;

        private InterPlanFCD interPlanFCD = new InterPlanFCD();
        private bool isMdc;
        private string mdcName;

        private DataGridView dgvSupply = new DataGridView();
        private Label lblMsg = new Label();
        private Button btnOK = new Button();
        private Button btnCancel = new Button();

        /// <summary>
        /// 药品采购计划的进价分析
        /// </summary>
        public InPriceFrm(InterPlanView interPlan)
        {
            // isMdc has to be set before InitializeComponent, which uses it to choose between the
            // production factory and production area columns.
            isMdc = true;
            mdcName = interPlan.Name ?? "";
            InitializeComponent();
        }

        /// <summary>
        /// 中药采购计划的进价分析
        /// </summary>
        public InPriceFrm(InterChsPlanView interChsPlan)
        {
            isMdc = false;
            mdcName = interChsPlan.Name ?? "";
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            dgvSupply.AllowUserToAddRows = false;
            dgvSupply.AllowUserToDeleteRows = false;
            dgvSupply.ReadOnly = true;
            dgvSupply.MultiSelect = false;
            dgvSupply.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvSupply.AutoGenerateColumns = false;
            dgvSupply.RowHeadersWidth = 25;
            dgvSupply.Location = new Point(8, 8);
            dgvSupply.Size = new Size(504, 260);
            AddColumn("SupplyFactory", "供应厂商", 150);
            AddColumn("Price", "进价", 70);
            AddColumn("Standards", "规格", 80);
            AddColumn(isMdc ? "ProductionFactory" : "ProductionArea", isMdc ? "生产厂商" : "产地", 100);
            AddColumn("LoginDate", "登记时间", 80);
            dgvSupply.CellDoubleClick += new DataGridViewCellEventHandler(dgvSupply_CellDoubleClick);
            lblMsg.Location = new Point(8, 278);
            lblMsg.Size = new Size(320, 21);
            btnOK.Text = "确定";
            btnOK.Location = new Point(356, 276);
            btnOK.Click += new EventHandler(btnOK_Click);
            btnCancel.Text = "取消";
            btnCancel.Location = new Point(436, 276);
            btnCancel.DialogResult = DialogResult.Cancel;

            Controls.AddRange(new Control[] { dgvSupply, lblMsg, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new Size(520, 308);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowIcon = false;
            ShowInTaskbar = false;
            Text = "进价分析－" + mdcName;
            Load += new EventHandler(InPriceFrm_Load);
        }

        private void AddColumn(string name, string header, int width)
        {
            DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();
            column.Name = name;
            column.DataPropertyName = name;
            column.HeaderText = header;
            column.Width = width;
            dgvSupply.Columns.Add(column);
        }

        private void Completing(int present)
        {
            if (Completed != null)
            {
                Completed(present);
            }
        }

        /// <summary>
        /// 同名药品的供应登记，按进价从低到高
        /// </summary>
        private DataTable GetSupply()
        {
            // An empty filter reads every registration, and matching by exact name is done below,
            // so a row whose name differs in case or spacing is excluded.
            DataTable all = isMdc ? interPlanFCD.GetSupplyMdc("") : interPlanFCD.GetSupplyMdcChs("");
            // Clone copies only the columns, giving an empty table of the same shape to import the
            // matching rows into.
            DataTable dt = all.Clone();
            foreach (DataRow row in all.Rows)
            {
                if (row["Name"].ToString().Equals(mdcName))
                {
                    dt.ImportRow(row);
                }
            }
            DataView view = dt.DefaultView;
            // Sorting the view and calling ToTable gives a new table in ascending price order. For
            // example, prices 12.5, 9.8 and 10 come out as 9.8, 10, 12.5.
            view.Sort = "Price";
            return view.ToTable();
        }

        private void InPriceFrm_Load(object sender, EventArgs e)
        {
            try
            {
                Completing(0);
                DataTable dt = GetSupply();
                dgvSupply.DataSource = dt;
                lblMsg.Text = string.Format("供应厂商:{0}家", dt.Rows.Count);
                Completing(100);
            }
            catch (Exception ex)
            {
                // 100 is reported on failure too, so listeners still see the read as finished.
                Completing(100);
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (dgvSupply.SelectedRows.Count == 0)
            {
                return;
            }
            DataGridViewRow row = dgvSupply.SelectedRows[0];
            DataRowView data = row.DataBoundItem as DataRowView;
            // The code comes from the bound row's SupplyFactoryCode column, which has no visible
            // grid column.
            SupplyFactoryBind = new Bind(data["SupplyFactory"].ToString(), data["SupplyFactoryCode"].ToString());
            DialogResult = DialogResult.OK;
        }

        private void dgvSupply_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Double-clicking a column header gives RowIndex -1 and is ignored.
            if (e.RowIndex > -1)
            {
                btnOK_Click(sender, e);
            }
        }
    }
}
