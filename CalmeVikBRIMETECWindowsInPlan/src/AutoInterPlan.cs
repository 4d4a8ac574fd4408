/*
 * Builds a purchase-plan dialog in code that lists low-stock items of one category with a
 * suggested quantity, then writes the ticked rows to the plan store. The constructor fills the
 * category list and loads the grid before it hooks the category-change handler, so the initial
 * selection does not load the data twice. Each load queries InterPlanFCD, drops rows of other
 * categories, adds the Select and PlanCount columns and binds the table; changing category
 * therefore discards ticks and quantity edits. Creating walks that bound table, inserts or updates
 * one plan per ticked row, and closes the dialog with OK.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CalmeVik.BRIMETEC.Facade;
using CalmeVik.BRIMETEC.Model;

namespace CalmeVik.BRIMETEC.Windows.InPlan
{
    /// <summary>
    /// 系统采购：列出库存少于最小库存的药品，按最大库存（未设时按最小库存）补足的数量生成采购计划
    /// </summary>
    public class AutoInterPlan : Form
    {
        /// <summary>
        /// Its item carries an empty code, which ShowData reads as no category filter.
        /// </summary>
        private const string ALL_TYPE = "全部";

        private InterPlanFCD interPlanFCD = new InterPlanFCD();
        /// <summary>
        /// Chooses the facade queries, the kind of plan written, the row key column and the window
        /// title.
        /// </summary>
        private MdcType mdcType;

        private ComboBox cboType = new ComboBox();
        private DataGridView dgvPlan = new DataGridView();
        private Label lblMsg = new Label();
        private Button btnCreate = new Button();
        private Button btnCancel = new Button();

        /// <param name="typeName">分类名称，"全部" 为所有分类</param>
        /// <param name="mdcType">药品或中药</param>
        public AutoInterPlan(string typeName, MdcType mdcType)
        {
            this.mdcType = mdcType;
            InitializeComponent();
            InitType(typeName);
            ShowData();
            cboType.SelectedIndexChanged += new EventHandler(cboType_SelectedIndexChanged);
        }

        /// <summary>
        /// Columns are declared by hand with AutoGenerateColumns off, so only these fields show
        /// even if the table holds more; PlanCount is the only editable text column besides the
        /// tick box.
        /// </summary>
        private void InitializeComponent()
        {
            Label lblType = new Label();
            lblType.Text = "分类";
            lblType.TextAlign = ContentAlignment.MiddleRight;
            lblType.Location = new Point(8, 10);
            lblType.Size = new Size(40, 21);
            cboType.DropDownStyle = ComboBoxStyle.DropDownList;
            cboType.Location = new Point(52, 10);
            cboType.Size = new Size(160, 21);
            lblMsg.Location = new Point(224, 10);
            lblMsg.Size = new Size(300, 21);
            lblMsg.TextAlign = ContentAlignment.MiddleLeft;

            dgvPlan.AllowUserToAddRows = false;
            dgvPlan.AllowUserToDeleteRows = false;
            dgvPlan.AutoGenerateColumns = false;
            dgvPlan.RowHeadersWidth = 25;
            dgvPlan.Location = new Point(8, 40);
            dgvPlan.Size = new Size(744, 380);
            dgvPlan.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            DataGridViewCheckBoxColumn colSelect = new DataGridViewCheckBoxColumn();
            colSelect.HeaderText = "选择";
            colSelect.DataPropertyName = "Select";
            colSelect.Name = "Select";
            colSelect.Width = 40;
            dgvPlan.Columns.Add(colSelect);
            AddColumn("Type", "分类", 70, true);
            AddColumn("Name", "名称", 110, true);
            AddColumn("Standards", "规格", 70, true);
            AddColumn("Unit", "单位", 40, true);
            AddColumn("Count", "库存", 55, true);
            AddColumn("MinStorage", "最小库存", 60, true);
            AddColumn("MaxStorage", "最大库存", 60, true);
            AddColumn("PlanCount", "采购数量", 60, false);
            AddColumn("InPrice", "进价", 60, true);
            AddColumn("SupplyFactory", "供应厂商", 110, true);

            btnCreate.Text = "生成计划";
            btnCreate.Location = new Point(596, 428);
            btnCreate.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCreate.Click += new EventHandler(btnCreate_Click);
            btnCancel.Text = "退出";
            btnCancel.Location = new Point(676, 428);
            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancel.DialogResult = DialogResult.Cancel;

            Controls.AddRange(new Control[] { lblType, cboType, lblMsg, dgvPlan, btnCreate, btnCancel });
            CancelButton = btnCancel;
            ClientSize = new Size(760, 460);
            StartPosition = FormStartPosition.CenterParent;
            ShowIcon = false;
            ShowInTaskbar = false;
            Text = mdcType == MdcType.Medicine ? "药品系统采购" : "中药系统采购";
        }

        /// <summary>
        /// DataPropertyName equals the column name, so each grid column binds to the table column
        /// of that name.
        /// </summary>
        private void AddColumn(string name, string header, int width, bool readOnly)
        {
            DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();
            column.Name = name;
            column.DataPropertyName = name;
            column.HeaderText = header;
            column.Width = width;
            column.ReadOnly = readOnly;
            dgvPlan.Columns.Add(column);
        }

        /// <summary>
        /// 分类下拉：全部 + 各分类，选中调用者给的分类
        /// </summary>
        private void InitType(string typeName)
        {
            TreeNode root = mdcType == MdcType.Medicine ? CommonFCD.GetMdcNodes() : CommonFCD.GetMdcChsNodes();
            cboType.DisplayMember = "Name";
            cboType.Items.Add(new Bind(ALL_TYPE, ""));
            // Stays 0, the all-categories entry, when no node text matches typeName; if several
            // match, the last one wins.
            int index = 0;
            foreach (TreeNode node in root.Nodes)
            {
                int i = cboType.Items.Add(new Bind(node.Text, node.Tag as string));
                if (node.Text.Equals(typeName))
                {
                    index = i;
                }
            }
            // No handler is attached yet, so this selection does not call ShowData.
            cboType.SelectedIndex = index;
        }

        /// <summary>
        /// 列出所选分类中库存不足的药品及建议采购数量
        /// </summary>
        private void ShowData()
        {
            DataTable dt = mdcType == MdcType.Medicine ? interPlanFCD.GetLittleMdc() : interPlanFCD.GetLittleMdcChs();
            string typeCode = ((Bind)cboType.SelectedItem).Code;
            dt.Columns.Add("Select", typeof(bool));
            dt.Columns.Add("PlanCount", typeof(double));
            // Walks backwards because RemoveAt shifts later rows down; walking forwards would skip
            // the row after each removal.
            for (int i = dt.Rows.Count - 1; i >= 0; i--)
            {
                DataRow row = dt.Rows[i];
                // An empty type code keeps every row; otherwise only rows whose TypeCode matches
                // stay.
                if (!typeCode.Equals("") && !typeCode.Equals(row["TypeCode"].ToString()))
                {
                    dt.Rows.RemoveAt(i);
                    continue;
                }
                row["Select"] = true;
                row["PlanCount"] = GetPlanCount(ToDouble(row["Count"]), ToDouble(row["MinStorage"]), ToDouble(row["MaxStorage"]));
            }
            dgvPlan.DataSource = dt;
            lblMsg.Text = string.Format("库存不足:{0}条记录", dt.Rows.Count);
        }

        /// <summary>
        /// 补到最大库存；最大库存未设（或不大于库存）时补到最小库存
        /// </summary>
        private static double GetPlanCount(double count, double minStorage, double maxStorage)
        {
            // Example: count 3, min 10, max 20 gives 17; with max empty (0) it gives 10 - 3 = 7.
            // When count is not below min the result is 0 or negative, and CreatePlan skips that
            // row.
            if (maxStorage > count)
            {
                return maxStorage - count;
            }
            return minStorage - count;
        }

        private static double ToDouble(object value)
        {
            // Null, DBNull and empty text all become 0 instead of making Convert throw.
            if (value == null || value == DBNull.Value || value.ToString().Equals(""))
            {
                return 0;
            }
            return Convert.ToDouble(value);
        }

        /// <summary>
        /// A missing column yields an empty string instead of throwing, so one builder serves both
        /// table shapes.
        /// </summary>
        private static string ToText(DataRow row, string column)
        {
            return row.Table.Columns.Contains(column) ? row[column].ToString() : "";
        }

        /// <summary>
        /// 选中行写入采购计划：已有同一药品的计划则改为新的数量
        /// </summary>
        private int CreatePlan()
        {
            // Commits a cell still being edited, such as a tick just clicked or a quantity just
            // typed, into the table before it is read.
            dgvPlan.EndEdit();
            DataTable dt = dgvPlan.DataSource as DataTable;
            int count = 0;
            foreach (DataRow row in dt.Rows)
            {
                // Skips unticked rows, rows whose tick is DBNull and rows with a quantity of 0 or
                // less.
                if (row["Select"] == DBNull.Value || !(bool)row["Select"] || ToDouble(row["PlanCount"]) <= 0)
                {
                    continue;
                }
                if (mdcType == MdcType.Medicine)
                {
                    InterPlan plan = new InterPlan();
                    plan.BarCode = ToText(row, "BarCode");
                    plan.TypeCode = ToText(row, "TypeCode");
                    plan.Name = ToText(row, "Name");
                    plan.ChsCode = ToText(row, "ChsCode");
                    plan.Price = (float)ToDouble(row["InPrice"]);
                    // Western-medicine counts are whole numbers rounded up: 7.2 becomes 8.
                    plan.Count = (int)Math.Ceiling(ToDouble(row["PlanCount"]));
                    plan.UnitCode = ToText(row, "UnitCode");
                    plan.LicenseTitle = ToText(row, "LicenseTitle");
                    plan.Standards = ToText(row, "Standards");
                    plan.ProductionFactoryCode = ToText(row, "ProductionFactoryCode");
                    plan.SupplyFactoryCode = ToText(row, "SupplyFactoryCode");
                    plan.DrugFormCode = ToText(row, "DrugFormCode");
                    plan.InDate = DateTime.Today;
                    plan.Worker = UserLogin.UserName;
                    // An existing plan with the same barcode and name is overwritten with the new
                    // quantity instead of being added again.
                    if (interPlanFCD.IsExistInterPlan(plan.BarCode, plan.Name))
                    {
                        interPlanFCD.UpdateInterPlan(plan, plan.BarCode, plan.Name);
                    }
                    else
                    {
                        interPlanFCD.InsertInterPlan(plan);
                    }
                }
                else
                {
                    InterChsPlan plan = new InterChsPlan();
                    // Chinese-medicine rows are keyed by their ID column, and the count below
                    // keeps its fraction.
                    plan.ChsMdcID = ToText(row, "ID");
                    plan.TypeCode = ToText(row, "TypeCode");
                    plan.Name = ToText(row, "Name");
                    plan.ChsCode = ToText(row, "ChsCode");
                    plan.Price = (float)ToDouble(row["InPrice"]);
                    plan.Count = (float)ToDouble(row["PlanCount"]);
                    plan.UnitCode = ToText(row, "UnitCode");
                    plan.Standards = ToText(row, "Standards");
                    plan.ProductionAreaCode = ToText(row, "ProductionAreaCode");
                    plan.SupplyFactoryCode = ToText(row, "SupplyFactoryCode");
                    plan.InDate = DateTime.Today;
                    plan.Worker = UserLogin.UserName;
                    if (interPlanFCD.IsExistInterChsPlan(plan.ChsMdcID, plan.Name))
                    {
                        interPlanFCD.UpdateInterChsPlan(plan, plan.ChsMdcID, plan.Name);
                    }
                    else
                    {
                        interPlanFCD.InsertInterChsPlan(plan);
                    }
                }
                // Counts only the rows actually written.
                count++;
            }
            return count;
        }

        private void cboType_SelectedIndexChanged(object sender, EventArgs e)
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

        private void btnCreate_Click(object sender, EventArgs e)
        {
            try
            {
                lblMsg.Text = string.Format("已生成:{0}条采购计划", CreatePlan());
                // Setting DialogResult closes the modal dialog; after an exception it stays open.
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
