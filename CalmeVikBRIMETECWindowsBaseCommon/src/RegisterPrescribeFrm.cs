/*
 * Registers or edits the prescription record for one consumption ID. The constructor that takes
 * grids fixes the ID, copies the sale's medicine lines into dgvMdc for display, and loads any
 * record already saved through ShowPrescribe. OK validates the fields and builds a
 * RegisterPrescribe from them. If GetRegisterPrescribe finds a row for the ID, the record is
 * updated; otherwise a new one is inserted. The outcome goes back to the caller through
 * DialogResult.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CalmeVik.BRIMETEC.Facade;
using CalmeVik.BRIMETEC.Model;

namespace CalmeVik.BRIMETEC.Windows.BaseCommon
{
    /// <summary>
    /// 处方登记：为一张消费单登记处方（已登记的消费单改写原记录）
    /// </summary>
    public partial class RegisterPrescribeFrm : Form
    {
        /// <summary>
        /// One facade instance serves both the lookup that fills the fields and the existence check
        /// and write on save.
        /// </summary>
        private BaseCommonFCD baseCommonFCD = new BaseCommonFCD();
        /// <summary>
        /// 调用者给出的类别（销售界面：西药单给 "0"，只有中药的单给 "1"）
        /// </summary>
        private string prescribeType = "0";

        /// <summary>
        /// These four column names must match the sale grids' column names, because the other
        /// constructor copies cells by name.
        /// </summary>
        public RegisterPrescribeFrm()
        {
            InitializeComponent();
            dgvMdc.Columns.Add("Name", "药品名称");
            dgvMdc.Columns.Add("Standards", "规格");
            dgvMdc.Columns.Add("SellCount", "数量");
            dgvMdc.Columns.Add("Unit", "单位");
        }

        /// <summary>
        /// 为销售界面当前的消费单登记，列出单中的药品（西药和中药都有时列出两张表）
        /// </summary>
        /// <param name="consumptionID">消费单号</param>
        /// <param name="prescribeType">类别</param>
        /// <param name="grids">销售界面的药品列表</param>
        public RegisterPrescribeFrm(string consumptionID, string prescribeType, params DataGridView[] grids)
            : this()
        {
            this.prescribeType = prescribeType;
            txtConsumptionID.Text = consumptionID;
            // The ID cannot be edited, so the record always belongs to the sale passed in.
            txtConsumptionID.ReadOnly = true;
            foreach (DataGridView grid in grids)
            foreach (DataGridViewRow row in grid.Rows)
            {
                // Skips the grid's empty new-row placeholder, which holds no medicine.
                if (row.IsNewRow)
                {
                    continue;
                }
                int i = dgvMdc.Rows.Add();
                foreach (DataGridViewColumn col in dgvMdc.Columns)
                {
                    // A column the source grid lacks stays empty. For example, a grid without Unit
                    // fills only name, standards and quantity.
                    if (grid.Columns.Contains(col.Name))
                    {
                        dgvMdc.Rows[i].Cells[col.Name].Value = row.Cells[col.Name].Value;
                    }
                }
            }
            ShowPrescribe();
        }

        /// <summary>
        /// 显示该消费单已登记的处方
        /// </summary>
        private void ShowPrescribe()
        {
            DataTable dt = baseCommonFCD.GetRegisterPrescribe(txtConsumptionID.Text.Trim());
            if (dt.Rows.Count == 0)
            {
                return;
            }
            // Only the first row is read. With no row, every field keeps its designer value.
            DataRow dr = dt.Rows[0];
            txtName.Text = dr["Name"].ToString();
            rdbWoman.Checked = Convert.ToBoolean(dr["Sex"]);   //Sex为是是女
            rdbMan.Checked = !rdbWoman.Checked;
            // Clamps the age into the control's range, since a NumericUpDown throws when Value is
            // set outside it. A negative age shows as 0, and one above Maximum shows as Maximum.
            nudAge.Value = Math.Min(nudAge.Maximum, Math.Max(0, Convert.ToDecimal(dr["Age"])));
            txtTelephone.Text = dr["Telephone"].ToString();
            txtAddress.Text = dr["Address"].ToString();
            txtRegAddress.Text = dr["RegAddress"].ToString();
            txtRegPartType.Text = dr["RegPartType"].ToString();
            txtDoctor.Text = dr["Doctor"].ToString();
            txtChecker.Text = dr["Checker"].ToString();
            txtTaker.Text = dr["Taker"].ToString();
            txtIllness.Text = dr["Illness"].ToString();
            txtMemo.Text = dr["Memo"].ToString();
        }

        /// <summary>
        /// 登记处方；返回错误信息，成功时返回空串
        /// </summary>
        private string SavePrescribe()
        {
            // Problems are returned as text rather than thrown, so btnOK_Click shows a warning and
            // the form stays open.
            if (txtConsumptionID.Text.Trim() == "")
            {
                return "请输入消费单号";
            }
            if (txtName.Text.Trim() == "")
            {
                return "请输入姓名";
            }
            RegisterPrescribe prescribe = new RegisterPrescribe();
            prescribe.ConsumptionID = txtConsumptionID.Text.Trim();
            prescribe.Name = txtName.Text.Trim();
            prescribe.Sex = rdbWoman.Checked;
            // The age is cut to a whole number, so a decimal value in the control is truncated.
            prescribe.Age = (int)nudAge.Value;
            prescribe.Telephone = txtTelephone.Text.Trim();
            prescribe.Address = txtAddress.Text.Trim();
            // RegDate is the time of this save, not of the first registration.
            prescribe.RegDate = DateTime.Now;
            prescribe.RegAddress = txtRegAddress.Text.Trim();
            prescribe.RegPartType = txtRegPartType.Text.Trim();
            prescribe.Doctor = txtDoctor.Text.Trim();
            prescribe.Checker = txtChecker.Text.Trim();
            prescribe.Taker = txtTaker.Text.Trim();
            prescribe.Illness = txtIllness.Text.Trim();
            prescribe.Memo = txtMemo.Text.Trim();
            // An ID that already has a record gets that record replaced with the form's values,
            // rather than a second one added.
            if (baseCommonFCD.GetRegisterPrescribe(prescribe.ConsumptionID).Rows.Count > 0)
            {
                baseCommonFCD.UpdateRegisterPrescribe(prescribe);
            }
            else
            {
                baseCommonFCD.InsertRegisterPrescribe(prescribe);
            }
            return "";
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                string msg = SavePrescribe();
                if (msg != "")
                {
                    MessageBox.Show(msg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Reached only after a successful save. Setting DialogResult closes a modally
                // shown form and tells the caller the record was stored.
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                // A database error leaves DialogResult unchanged, so the form stays open and the
                // user can try again.
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
