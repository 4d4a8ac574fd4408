/*
 * Edits one Chinese-medicine purchase plan in a dialog laid out by EditLayout. The constructor
 * keeps the incoming ID and name as the lookup key, then builds the controls from the same view
 * and fills them. OK validates the input and builds a new view from the controls. It then updates
 * the record found by the old key, or inserts one when none exists, and hands the saved view back
 * through CurInterChsPlanView before closing.
 */
using System;
using System.Windows.Forms;
using CalmeVik.BRIMETEC.Ctrl;
using CalmeVik.BRIMETEC.Facade;
using CalmeVik.BRIMETEC.Model;

namespace CalmeVik.BRIMETEC.Windows.InPlan
{
    /// <summary>
    /// 中药采购计划的添加、修改
    /// </summary>
    public class InterChsPlanEdit : Form
    {
        /// <summary>
        /// 保存后的计划（确定时返回给调用者）
        /// </summary>
        public InterChsPlanView CurInterChsPlanView;

        private InterPlanFCD interPlanFCD = new InterPlanFCD();
        //原中药ID、名称：计划记录按这两项查找
        private string oldChsMdcID;
        /// <summary>
        /// An empty oldName puts the dialog in add mode for its title.
        /// </summary>
        private string oldName;

        private TextBoxComm txtChsMdcID = new TextBoxComm();
        private TextBoxComm txtName = new TextBoxComm();
        private TextBoxComm txtChsCode = new TextBoxComm();
        private ComboxChsCode cboType;
        private ComboxChsCode cboUnit;
        private ComboxChsCode cboProductionArea;
        private ComboxChsCode cboSupplyFactory;
        private TextBoxComm txtStandards = new TextBoxComm();
        private EditNumBox nebPrice = new EditNumBox();
        private EditNumBox nebCount = new EditNumBox();
        private DateTimePicker dtpInDate = new DateTimePicker();
        private Button btnOK = new Button();
        private Button btnCancel = new Button();
        private ErrorProvider error = new ErrorProvider();

        public InterChsPlanEdit(InterChsPlanView interChsPlan)
        {
            CurInterChsPlanView = interChsPlan;
            // Null keys become empty strings, so oldName.Equals in the title cannot fail on null.
            oldChsMdcID = interChsPlan.ChsMdcID ?? "";
            oldName = interChsPlan.Name ?? "";
            // InitializeComponent reads CurInterChsPlanView and oldName, so both must be set
            // before this call.
            InitializeComponent();
            ShowData(interChsPlan);
        }

        /// <summary>
        /// Each lookup box starts from the view's name-and-code pair; price allows 4 decimals and
        /// count 2, since the count is fractional here.
        /// </summary>
        private void InitializeComponent()
        {
            cboType = EditLayout.BaseInfoBox('Z', "FL", CurInterChsPlanView.Type, CurInterChsPlanView.TypeCode);
            cboUnit = EditLayout.BaseInfoBox('Z', "DW", CurInterChsPlanView.Unit, CurInterChsPlanView.UnitCode);
            cboProductionArea = EditLayout.BaseInfoBox('Z', "CD", CurInterChsPlanView.ProductionArea, CurInterChsPlanView.ProductionAreaCode);
            cboSupplyFactory = EditLayout.BaseInfoBox('Z', "GY", CurInterChsPlanView.SupplyFactory, CurInterChsPlanView.SupplyFactoryCode);
            nebPrice.DecimalLength = 4;
            nebCount.DecimalLength = 2;
            dtpInDate.Format = DateTimePickerFormat.Short;
            txtName.Leave += new EventHandler(txtName_Leave);
            btnOK.Click += new EventHandler(btnOK_Click);

            EditLayout.Add(this, 0, 0, "中药ID", txtChsMdcID);
            EditLayout.Add(this, 0, 1, "分类", cboType);
            EditLayout.Add(this, 1, 0, "名称", txtName);
            EditLayout.Add(this, 1, 1, "拼音码", txtChsCode);
            EditLayout.Add(this, 2, 0, "单位", cboUnit);
            EditLayout.Add(this, 2, 1, "规格", txtStandards);
            EditLayout.Add(this, 3, 0, "产地", cboProductionArea);
            EditLayout.Add(this, 3, 1, "供应厂商", cboSupplyFactory);
            EditLayout.Add(this, 4, 0, "进价", nebPrice);
            EditLayout.Add(this, 4, 1, "采购数量", nebCount);
            EditLayout.Add(this, 5, 0, "计划时间", dtpInDate);
            EditLayout.Finish(this, 6, btnOK, btnCancel);
            AcceptButton = btnOK;
            Text = oldName.Equals("") ? "添加中药采购计划" : "修改中药采购计划";
        }

        private void ShowData(InterChsPlanView interChsPlan)
        {
            txtChsMdcID.Text = interChsPlan.ChsMdcID;
            txtName.Text = interChsPlan.Name;
            txtChsCode.Text = interChsPlan.ChsCode;
            txtStandards.Text = interChsPlan.Standards;
            nebPrice.Text = interChsPlan.Price.ToString();
            nebCount.Text = interChsPlan.Count.ToString();
            // A date not after the picker's MinDate, such as an unset one, falls back to today,
            // since the picker rejects values below MinDate.
            dtpInDate.Value = interChsPlan.InDate > dtpInDate.MinDate ? interChsPlan.InDate : DateTime.Today;
        }

        private void txtName_Leave(object sender, EventArgs e)
        {
            // Fills the code only while it is empty, so a code typed by hand is kept.
            if (txtChsCode.Text.Trim().Equals(""))
            {
                txtChsCode.Text = CalmeVik.BRIMETEC.Common.Tool.ToChsCode(txtName.Text.Trim());
            }
        }

        private bool CheckData()
        {
            // Clears earlier marks first; checking stops at the first failing field.
            error.Clear();
            if (txtName.Text.Trim().Equals(""))
            {
                error.SetError(txtName, "名称不能为空值！");
                return false;
            }
            // Zero or negative counts are refused.
            if (nebCount.Value <= 0)
            {
                error.SetError(nebCount, "采购数量不能为空值！");
                return false;
            }
            return true;
        }

        private InterChsPlanView ToModel()
        {
            InterChsPlanView plan = new InterChsPlanView();
            plan.ChsMdcID = txtChsMdcID.Text.Trim();
            plan.Name = txtName.Text.Trim();
            // Covers a cleared code, and a name typed without the field losing focus before OK.
            plan.ChsCode = txtChsCode.Text.Trim().Equals("") ? CalmeVik.BRIMETEC.Common.Tool.ToChsCode(plan.Name) : txtChsCode.Text.Trim();
            plan.Type = cboType.Text;
            plan.TypeCode = EditLayout.Code(cboType);
            plan.Unit = cboUnit.Text;
            plan.UnitCode = EditLayout.Code(cboUnit);
            plan.ProductionArea = cboProductionArea.Text;
            plan.ProductionAreaCode = EditLayout.Code(cboProductionArea);
            plan.SupplyFactory = cboSupplyFactory.Text;
            plan.SupplyFactoryCode = EditLayout.Code(cboSupplyFactory);
            plan.Standards = txtStandards.Text.Trim();
            plan.Price = (float)nebPrice.Value;
            plan.Count = (float)nebCount.Value;
            // Only the date part is stored.
            plan.InDate = dtpInDate.Value.Date;
            plan.Worker = UserLogin.UserName;
            return plan;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                if (!CheckData())
                {
                    return;
                }
                InterChsPlanView plan = ToModel();
                // Looked up by the old key, so changing the ID or name still updates the same
                // record; in add mode the old key is empty.
                if (interPlanFCD.IsExistInterChsPlan(oldChsMdcID, oldName))
                {
                    interPlanFCD.UpdateInterChsPlan(plan, oldChsMdcID, oldName);
                }
                else
                {
                    interPlanFCD.InsertInterChsPlan(plan);
                }
                // Replaced only after the save succeeds; on an exception the dialog stays open
                // with its input.
                CurInterChsPlanView = plan;
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
