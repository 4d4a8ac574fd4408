/*
 * Edits one western-medicine purchase plan in a dialog laid out by EditLayout. The barcode and
 * name passed in are kept as the key of the stored record before any field can change them. The
 * controls are built from the same view and filled. OK checks name and count and builds a fresh
 * view from the controls. It then updates the record under the old key, or inserts one if none is
 * found, and returns the saved view in CurInterPlanView with DialogResult OK.
 */
using System;
using System.Windows.Forms;
using CalmeVik.BRIMETEC.Ctrl;
using CalmeVik.BRIMETEC.Facade;
using CalmeVik.BRIMETEC.Model;

namespace CalmeVik.BRIMETEC.Windows.InPlan
{
    /// <summary>
    /// 药品采购计划的添加、修改
    /// </summary>
    public class InterPlanEdit : Form
    {
        /// <summary>
        /// 保存后的计划（确定时返回给调用者）
        /// </summary>
        public InterPlanView CurInterPlanView;

        private InterPlanFCD interPlanFCD = new InterPlanFCD();
        //原条形码、名称：计划记录按这两项查找
        private string oldBarCode;
        /// <summary>
        /// An empty oldName means the dialog adds a new plan, which the title reflects.
        /// </summary>
        private string oldName;

        private TextBoxComm txtBarCode = new TextBoxComm();
        private TextBoxComm txtName = new TextBoxComm();
        private TextBoxComm txtChsCode = new TextBoxComm();
        private ComboxChsCode cboType;
        private ComboxChsCode cboUnit;
        private ComboxChsCode cboDrugForm;
        private ComboxChsCode cboProductionFactory;
        private ComboxChsCode cboSupplyFactory;
        private TextBoxComm txtLicenseTitle = new TextBoxComm();
        private TextBoxComm txtStandards = new TextBoxComm();
        private EditNumBox nebPrice = new EditNumBox();
        private EditNumBox nebCount = new EditNumBox();
        private DateTimePicker dtpInDate = new DateTimePicker();
        private Button btnOK = new Button();
        private Button btnCancel = new Button();
        private ErrorProvider error = new ErrorProvider();

        public InterPlanEdit(InterPlanView interPlan)
        {
            CurInterPlanView = interPlan;
            oldBarCode = interPlan.BarCode ?? "";
            // Null barcode or name become empty strings, so the title check and the lookup get
            // text rather than null.
            oldName = interPlan.Name ?? "";
            // InitializeComponent reads CurInterPlanView and oldName, so they are assigned above
            // first.
            InitializeComponent();
            ShowData(interPlan);
        }

        /// <summary>
        /// Lookup boxes are seeded with the view's name-and-code pairs; price keeps 2 decimals and
        /// count none, matching whole-number counts.
        /// </summary>
        private void InitializeComponent()
        {
            cboType = EditLayout.BaseInfoBox('X', "FL", CurInterPlanView.Type, CurInterPlanView.TypeCode);
            cboUnit = EditLayout.BaseInfoBox('X', "DW", CurInterPlanView.Unit, CurInterPlanView.UnitCode);
            cboDrugForm = EditLayout.BaseInfoBox('X', "JX", CurInterPlanView.DrugForm, CurInterPlanView.DrugFormCode);
            cboProductionFactory = EditLayout.BaseInfoBox('X', "SC", CurInterPlanView.ProductionFactory, CurInterPlanView.ProductionFactoryCode);
            cboSupplyFactory = EditLayout.BaseInfoBox('X', "GY", CurInterPlanView.SupplyFactory, CurInterPlanView.SupplyFactoryCode);
            nebPrice.DecimalLength = 2;
            nebCount.DecimalLength = 0;
            dtpInDate.Format = DateTimePickerFormat.Short;
            txtName.Leave += new EventHandler(txtName_Leave);
            btnOK.Click += new EventHandler(btnOK_Click);

            EditLayout.Add(this, 0, 0, "条形码", txtBarCode);
            EditLayout.Add(this, 0, 1, "分类", cboType);
            EditLayout.Add(this, 1, 0, "名称", txtName);
            EditLayout.Add(this, 1, 1, "拼音码", txtChsCode);
            EditLayout.Add(this, 2, 0, "单位", cboUnit);
            EditLayout.Add(this, 2, 1, "剂型", cboDrugForm);
            EditLayout.Add(this, 3, 0, "规格", txtStandards);
            EditLayout.Add(this, 3, 1, "批准文号", txtLicenseTitle);
            EditLayout.Add(this, 4, 0, "生产厂商", cboProductionFactory);
            EditLayout.Add(this, 4, 1, "供应厂商", cboSupplyFactory);
            EditLayout.Add(this, 5, 0, "进价", nebPrice);
            EditLayout.Add(this, 5, 1, "采购数量", nebCount);
            EditLayout.Add(this, 6, 0, "计划时间", dtpInDate);
            EditLayout.Finish(this, 7, btnOK, btnCancel);
            AcceptButton = btnOK;
            Text = oldName.Equals("") ? "添加药品采购计划" : "修改药品采购计划";
        }

        private void ShowData(InterPlanView interPlan)
        {
            txtBarCode.Text = interPlan.BarCode;
            txtName.Text = interPlan.Name;
            txtChsCode.Text = interPlan.ChsCode;
            txtLicenseTitle.Text = interPlan.LicenseTitle;
            txtStandards.Text = interPlan.Standards;
            nebPrice.Text = interPlan.Price.ToString();
            nebCount.Text = interPlan.Count.ToString();
            // A date not after the picker's MinDate, such as an unset one, falls back to today,
            // since the picker rejects values below MinDate.
            dtpInDate.Value = interPlan.InDate > dtpInDate.MinDate ? interPlan.InDate : DateTime.Today;
        }

        private void txtName_Leave(object sender, EventArgs e)
        {
            // Only an empty code is filled from the name, so a hand-typed code survives.
            if (txtChsCode.Text.Trim().Equals(""))
            {
                txtChsCode.Text = CalmeVik.BRIMETEC.Common.Tool.ToChsCode(txtName.Text.Trim());
            }
        }

        private bool CheckData()
        {
            // Old error marks are cleared; only the first failing field is marked.
            error.Clear();
            if (txtName.Text.Trim().Equals(""))
            {
                error.SetError(txtName, "名称不能为空值！");
                return false;
            }
            // The count must be above zero.
            if (nebCount.Value <= 0)
            {
                error.SetError(nebCount, "采购数量不能为空值！");
                return false;
            }
            return true;
        }

        private InterPlanView ToModel()
        {
            InterPlanView plan = new InterPlanView();
            plan.BarCode = txtBarCode.Text.Trim();
            plan.Name = txtName.Text.Trim();
            // Catches a cleared code, and a name entered without leaving the field before OK.
            plan.ChsCode = txtChsCode.Text.Trim().Equals("") ? CalmeVik.BRIMETEC.Common.Tool.ToChsCode(plan.Name) : txtChsCode.Text.Trim();
            plan.Type = cboType.Text;
            plan.TypeCode = EditLayout.Code(cboType);
            plan.Unit = cboUnit.Text;
            plan.UnitCode = EditLayout.Code(cboUnit);
            plan.DrugForm = cboDrugForm.Text;
            plan.DrugFormCode = EditLayout.Code(cboDrugForm);
            plan.ProductionFactory = cboProductionFactory.Text;
            plan.ProductionFactoryCode = EditLayout.Code(cboProductionFactory);
            plan.SupplyFactory = cboSupplyFactory.Text;
            plan.SupplyFactoryCode = EditLayout.Code(cboSupplyFactory);
            plan.LicenseTitle = txtLicenseTitle.Text.Trim();
            plan.Standards = txtStandards.Text.Trim();
            plan.Price = (float)nebPrice.Value;
            // Whole-number count; the cast drops any fraction.
            plan.Count = (int)nebCount.Value;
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
                InterPlanView plan = ToModel();
                // The old key finds the record even if barcode or name were edited; an empty key
                // in add mode leads to an insert when nothing matches.
                if (interPlanFCD.IsExistInterPlan(oldBarCode, oldName))
                {
                    interPlanFCD.UpdateInterPlan(plan, oldBarCode, oldName);
                }
                else
                {
                    interPlanFCD.InsertInterPlan(plan);
                }
                // Set only after the save succeeds; on an exception the dialog stays open with the
                // user's input.
                CurInterPlanView = plan;
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
