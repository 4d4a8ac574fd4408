/*
 * Dialog for maintaining one kind of base information, chosen by the drug flag (X or Z) and a kind
 * name that maps to a two-letter node type. The grid lists the rows of that kind, and selecting a
 * row copies its name and pinyin code into the text boxes for editing. Add, edit and delete each
 * check their input, write through BaseInfoBLL and reload the grid, selecting the affected code.
 * Exceptions from the business layer are shown in a message box instead of escaping the handlers.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CalmeVik.BRIMETEC.BLL;
using CalmeVik.BRIMETEC.Model;

namespace CalmeVik.BRIMETEC.Windows.BaseCommon
{
    /// <summary>
    /// 基础信息维护：列出、添加、修改、删除一种基础信息（分类、单位、产地、供应厂商、生产厂商）
    /// </summary>
    public class BaseInfoFrm : Form
    {
        /// <summary>
        /// Codes are six-digit, zero-padded strings.
        /// </summary>
        private const string CODE_FORMAT = "000000";

        private BaseInfoBLL baseInfoBLL = new BaseInfoBLL();
        private char mdsType;
        private string nodeType;

        private DataGridView dgvBaseInfo;
        private TextBox txtName;
        private TextBox txtChsCode;
        private Button btnAdd;
        private Button btnEdit;
        private Button btnDelete;
        private Button btnClose;
        private ErrorProvider error;

        /// <summary>
        /// 基础信息维护
        /// </summary>
        /// <param name="isMdc">true 药品(X)，false 中药(Z)</param>
        /// <param name="kind">分类、单位、产地、供应厂商、生产厂商</param>
        public BaseInfoFrm(bool isMdc, string kind)
        {
            mdsType = isMdc ? 'X' : 'Z';
            // ToNodeType throws for an unknown kind name, so the form is never built for a kind it
            // cannot map.
            nodeType = ToNodeType(kind);
            InitializeComponent();
            Text = kind + "维护";
            LoadBaseInfo(null);
        }

        /// <summary>
        /// 名称对应的节点类型
        /// </summary>
        private static string ToNodeType(string kind)
        {
            switch (kind)
            {
                case "分类": return "FL";
                case "单位": return "DW";
                case "产地": return "CD";
                case "供应厂商": return "GY";
                case "生产厂商": return "SC";
                default: throw new ArgumentException("未知的基础信息类型：" + kind, "kind");
            }
        }

        private void InitializeComponent()
        {
            dgvBaseInfo = new DataGridView();
            txtName = new TextBox();
            txtChsCode = new TextBox();
            btnAdd = new Button();
            btnEdit = new Button();
            btnDelete = new Button();
            btnClose = new Button();
            error = new ErrorProvider();
            Label lblName = new Label();
            Label lblChsCode = new Label();

            dgvBaseInfo.AllowUserToAddRows = false;
            dgvBaseInfo.AllowUserToDeleteRows = false;
            dgvBaseInfo.ReadOnly = true;
            dgvBaseInfo.MultiSelect = false;
            dgvBaseInfo.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvBaseInfo.RowHeadersVisible = false;
            dgvBaseInfo.AutoGenerateColumns = false;
            dgvBaseInfo.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgvBaseInfo.Columns.Add(Column("Code", "代码"));
            dgvBaseInfo.Columns.Add(Column("Name", "名称"));
            dgvBaseInfo.Columns.Add(Column("ChsCode", "拼音码"));
            dgvBaseInfo.Location = new Point(8, 8);
            dgvBaseInfo.Size = new Size(376, 240);
            dgvBaseInfo.SelectionChanged += new EventHandler(dgvBaseInfo_SelectionChanged);

            lblName.Text = "名称";
            lblName.Location = new Point(8, 261);
            lblName.Size = new Size(48, 20);
            txtName.Location = new Point(56, 258);
            txtName.Size = new Size(140, 21);
            txtName.TextChanged += new EventHandler(txtName_TextChanged);
            lblChsCode.Text = "拼音码";
            lblChsCode.Location = new Point(204, 261);
            lblChsCode.Size = new Size(48, 20);
            txtChsCode.Location = new Point(256, 258);
            txtChsCode.Size = new Size(128, 21);

            btnAdd.Text = "添加";
            btnAdd.Location = new Point(68, 290);
            btnAdd.Click += new EventHandler(btnAdd_Click);
            btnEdit.Text = "修改";
            btnEdit.Location = new Point(148, 290);
            btnEdit.Click += new EventHandler(btnEdit_Click);
            btnDelete.Text = "删除";
            btnDelete.Location = new Point(228, 290);
            btnDelete.Click += new EventHandler(btnDelete_Click);
            btnClose.Text = "退出";
            btnClose.Location = new Point(308, 290);
            btnClose.DialogResult = DialogResult.Cancel;

            ClientSize = new Size(392, 322);
            Controls.AddRange(new Control[] { dgvBaseInfo, lblName, txtName, lblChsCode, txtChsCode, btnAdd, btnEdit, btnDelete, btnClose });
            CancelButton = btnClose;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
        }

        private static DataGridViewTextBoxColumn Column(string name, string header)
        {
            DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();
            column.Name = name;
            column.DataPropertyName = name;
            column.HeaderText = header;
            return column;
        }

        /// <summary>
        /// 列出这一种基础信息，并选中指定代码的行
        /// </summary>
        private void LoadBaseInfo(string code)
        {
            // The whole list is read again on each load, so the grid shows the stored rows after
            // every change.
            dgvBaseInfo.DataSource = baseInfoBLL.GetBaseInfos(mdsType, nodeType);
            foreach (DataGridViewRow row in dgvBaseInfo.Rows)
            {
                // Every row's selection is set explicitly. With a null code all rows end up
                // unselected; with "000042" only the row with that code stays selected.
                row.Selected = code != null && code.Equals(row.Cells["Code"].Value.ToString());
            }
        }

        /// <summary>
        /// 选中行的代码，没有选中行时为 null
        /// </summary>
        private string SelectedCode()
        {
            if (dgvBaseInfo.SelectedRows.Count == 0)
            {
                return null;
            }
            return dgvBaseInfo.SelectedRows[0].Cells["Code"].Value.ToString();
        }

        private void dgvBaseInfo_SelectionChanged(object sender, EventArgs e)
        {
            if (dgvBaseInfo.SelectedRows.Count > 0)
            {
                // The name is set first. Its TextChanged handler regenerates the pinyin code, and
                // the next line then overwrites that code with the stored one.
                txtName.Text = dgvBaseInfo.SelectedRows[0].Cells["Name"].Value.ToString();
                txtChsCode.Text = dgvBaseInfo.SelectedRows[0].Cells["ChsCode"].Value.ToString();
            }
        }

        /// <summary>
        /// 拼音码随名称生成，可再修改
        /// </summary>
        private void txtName_TextChanged(object sender, EventArgs e)
        {
            // Typing a name replaces any pinyin code entered earlier, so the code has to be
            // adjusted after the name.
            txtChsCode.Text = CalmeVik.BRIMETEC.Common.Tool.ToChsCode(txtName.Text.Trim());
        }

        /// <summary>
        /// 输入的名称：不能为空，同类中不能重名（改名时自己的名称除外）
        /// </summary>
        private bool CheckName(string oldName)
        {
            error.Clear();
            string name = txtName.Text.Trim();
            if (name == "")
            {
                error.SetError(txtName, "名称不能为空！");
                return false;
            }
            // Adding passes null, so every existing name is rejected. Editing passes the row's
            // current name, so keeping that name is allowed while taking another row's name is
            // not.
            if (!name.Equals(oldName) && baseInfoBLL.IsExistName(mdsType, nodeType, name))
            {
                error.SetError(txtName, "该名称已经存在！");
                return false;
            }
            return true;
        }

        private BaseInfo ToBaseInfo(string code)
        {
            BaseInfo baseInfo = new BaseInfo();
            baseInfo.MdsType = mdsType.ToString();
            baseInfo.NodeType = nodeType;
            baseInfo.Code = code;
            baseInfo.Name = txtName.Text.Trim();
            // A blank pinyin code box is replaced by a code generated from the trimmed name.
            baseInfo.ChsCode = txtChsCode.Text.Trim() == "" ? CalmeVik.BRIMETEC.Common.Tool.ToChsCode(baseInfo.Name) : txtChsCode.Text.Trim();
            return baseInfo;
        }

        /// <summary>
        /// 添加：代码取这一种的最大代码加一
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                if (CheckName(null))
                {
                    // The new code is one past the kind's largest code. With a largest code of 41,
                    // the new row gets "000042".
                    string code = (baseInfoBLL.GetMaxCode(mdsType, nodeType) + 1).ToString(CODE_FORMAT);
                    baseInfoBLL.Insert(ToBaseInfo(code));
                    // Reloading with the new code selects that row, which also refreshes the text
                    // boxes through SelectionChanged.
                    LoadBaseInfo(code);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 修改选中行的名称和拼音码
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                string code = SelectedCode();
                // Nothing happens without a selected row.
                if (code != null && CheckName(dgvBaseInfo.SelectedRows[0].Cells["Name"].Value.ToString()))
                {
                    baseInfoBLL.Update(ToBaseInfo(code));
                    LoadBaseInfo(code);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            string code = SelectedCode();
            // Deletion proceeds only after the user answers Yes to a prompt that names the row.
            if (code != null && MessageBox.Show("确定删除“" + dgvBaseInfo.SelectedRows[0].Cells["Name"].Value + "”吗？", "提示",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                DeleteBaseInfo(code);
            }
        }

        /// <summary>
        /// 删除一条基础信息
        /// </summary>
        private void DeleteBaseInfo(string code)
        {
            try
            {
                // Only the type, node type and code are set, because together they identify the
                // row to delete.
                BaseInfo baseInfo = new BaseInfo();
                baseInfo.MdsType = mdsType.ToString();
                baseInfo.NodeType = nodeType;
                baseInfo.Code = code;
                baseInfoBLL.Delete(baseInfo);
                // The boxes are cleared here because the reload leaves no row selected, and
                // SelectionChanged writes to them only when a row is selected.
                txtName.Text = "";
                txtChsCode.Text = "";
                LoadBaseInfo(null);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
