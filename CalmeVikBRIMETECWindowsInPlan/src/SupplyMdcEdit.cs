/*
 * Dialog for registering or editing a medicine that a supplier provides, seeded from a
 * SupplyMdcView the caller passes in, with dosage form, production factory and license title among
 * its fields. Pressing OK runs CheckData, then ToModel, then InsertSupplyMdc when the ID is null
 * or "0" and UpdateSupplyMdc otherwise. Only after that succeeds is SelectSupplyMdc set and the
 * dialog closed with OK.
 */
using System;
using System.Windows.Forms;
using CalmeVik.BRIMETEC.Ctrl;
using CalmeVik.BRIMETEC.Facade;
using CalmeVik.BRIMETEC.Model;

namespace CalmeVik.BRIMETEC.Windows.InPlan
{
    /// <summary>
    /// 供应厂商供应药品的登记、修改
    /// </summary>
    public class SupplyMdcEdit : Form
    {
        /// <summary>
        /// 保存后的供应药品（确定时返回给调用者）
        /// </summary>
        public SupplyMdcView SelectSupplyMdc;

        private InterPlanFCD interPlanFCD = new InterPlanFCD();

        private TextBoxComm txtName = new TextBoxComm();
        private TextBoxComm txtChsCode = new TextBoxComm();
        private ComboxChsCode cboUnit;
        private ComboxChsCode cboDrugForm;
        private ComboxChsCode cboProductionFactory;
        private ComboxChsCode cboSupplyFactory;
        private TextBoxComm txtLicenseTitle = new TextBoxComm();
        private TextBoxComm txtStandards = new TextBoxComm();
        private EditNumBox nebPrice = new EditNumBox();
        private DateTimePicker dtpLoginDate = new DateTimePicker();
        private Button btnOK = new Button();
        private Button btnCancel = new Button();
        private ErrorProvider error = new ErrorProvider();

        public SupplyMdcEdit(SupplyMdcView supplyMdc)
        {
            // Has to be set before InitializeComponent, because the four lookup combo boxes are
            // built from this field's names and codes; a null argument throws
            // NullReferenceException there.
            SelectSupplyMdc = supplyMdc;
            InitializeComponent();
            ShowData(supplyMdc);
        }

        private void InitializeComponent()
        {
            cboUnit = EditLayout.BaseInfoBox('X', "DW", SelectSupplyMdc.Unit, SelectSupplyMdc.UnitCode);
            cboDrugForm = EditLayout.BaseInfoBox('X', "JX", SelectSupplyMdc.DrugForm, SelectSupplyMdc.DrugFormCode);
            cboProductionFactory = EditLayout.BaseInfoBox('X', "SC", SelectSupplyMdc.ProductionFactory, SelectSupplyMdc.ProductionFactoryCode);
            cboSupplyFactory = EditLayout.BaseInfoBox('X', "GY", SelectSupplyMdc.SupplyFactory, SelectSupplyMdc.SupplyFactoryCode);
            nebPrice.DecimalLength = 2;
            dtpLoginDate.Format = DateTimePickerFormat.Short;
            txtName.Leave += new EventHandler(txtName_Leave);
            btnOK.Click += new EventHandler(btnOK_Click);

            EditLayout.Add(this, 0, 0, "供应厂商", cboSupplyFactory);
            EditLayout.Add(this, 0, 1, "登记时间", dtpLoginDate);
            EditLayout.Add(this, 1, 0, "通用名称", txtName);
            EditLayout.Add(this, 1, 1, "拼音码", txtChsCode);
            EditLayout.Add(this, 2, 0, "单位", cboUnit);
            EditLayout.Add(this, 2, 1, "剂型", cboDrugForm);
            EditLayout.Add(this, 3, 0, "规格", txtStandards);
            EditLayout.Add(this, 3, 1, "批准文号", txtLicenseTitle);
            EditLayout.Add(this, 4, 0, "生产厂商", cboProductionFactory);
            EditLayout.Add(this, 4, 1, "进价", nebPrice);
            EditLayout.Finish(this, 5, btnOK, btnCancel);
            AcceptButton = btnOK;
            Text = "供应药品";
        }

        private void ShowData(SupplyMdcView supplyMdc)
        {
            txtName.Text = supplyMdc.Name;
            txtChsCode.Text = supplyMdc.ChsCode;
            txtLicenseTitle.Text = supplyMdc.LicenseTitle;
            txtStandards.Text = supplyMdc.Standards;
            nebPrice.Text = supplyMdc.Price.ToString();
            // A LoginDate at or below the picker's MinDate would make the assignment throw
            // ArgumentOutOfRangeException, so an unset value such as DateTime.MinValue shows today
            // instead.
            dtpLoginDate.Value = supplyMdc.LoginDate > dtpLoginDate.MinDate ? supplyMdc.LoginDate : DateTime.Today;
        }

        private void txtName_Leave(object sender, EventArgs e)
        {
            // Only a blank code box is filled from the name, so a hand-entered pinyin code
            // survives leaving the name box again.
            if (txtChsCode.Text.Trim().Equals(""))
            {
                txtChsCode.Text = CalmeVik.BRIMETEC.Common.Tool.ToChsCode(txtName.Text.Trim());
            }
        }

        private bool CheckData()
        {
            // Wipes the icon from a previous attempt; the supplier is checked before the name and
            // the first failure returns, so one control is flagged at a time.
            error.Clear();
            if (EditLayout.Code(cboSupplyFactory).Equals(""))
            {
                error.SetError(cboSupplyFactory, "未选择供应厂商！");
                return false;
            }
            if (txtName.Text.Trim().Equals(""))
            {
                error.SetError(txtName, "名称不能为空值！");
                return false;
            }
            return true;
        }

        private SupplyMdcView ToModel()
        {
            SupplyMdcView supplyMdc = new SupplyMdcView();
            // The ID is carried over from the object passed in, and it alone decides insert versus
            // update in btnOK_Click.
            supplyMdc.ID = SelectSupplyMdc.ID;
            supplyMdc.Name = txtName.Text.Trim();
            // Falls back to the name's pinyin code when the box is blank at save time, as when it
            // was cleared after txtName_Leave ran.
            supplyMdc.ChsCode = txtChsCode.Text.Trim().Equals("") ? CalmeVik.BRIMETEC.Common.Tool.ToChsCode(supplyMdc.Name) : txtChsCode.Text.Trim();
            supplyMdc.Unit = cboUnit.Text;
            supplyMdc.UnitCode = EditLayout.Code(cboUnit);
            supplyMdc.DrugForm = cboDrugForm.Text;
            supplyMdc.DrugFormCode = EditLayout.Code(cboDrugForm);
            supplyMdc.ProductionFactory = cboProductionFactory.Text;
            supplyMdc.ProductionFactoryCode = EditLayout.Code(cboProductionFactory);
            supplyMdc.SupplyFactory = cboSupplyFactory.Text;
            supplyMdc.SupplyFactoryCode = EditLayout.Code(cboSupplyFactory);
            supplyMdc.LicenseTitle = txtLicenseTitle.Text.Trim();
            supplyMdc.Standards = txtStandards.Text.Trim();
            supplyMdc.Price = (float)nebPrice.Value;
            supplyMdc.LoginDate = dtpLoginDate.Value.Date;
            return supplyMdc;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                if (!CheckData())
                {
                    return;
                }
                SupplyMdcView supplyMdc = ToModel();
                //ID 为 "0" 的是新登记（ID 由业务层分配）
                if (supplyMdc.ID == null || supplyMdc.ID.Equals("0"))
                {
                    interPlanFCD.InsertSupplyMdc(supplyMdc);
                }
                else
                {
                    interPlanFCD.UpdateSupplyMdc(supplyMdc);
                }
                // Reached only when the facade call did not throw; on an exception SelectSupplyMdc
                // keeps the caller's original object and the dialog stays open with the error
                // shown.
                SelectSupplyMdc = supplyMdc;
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
