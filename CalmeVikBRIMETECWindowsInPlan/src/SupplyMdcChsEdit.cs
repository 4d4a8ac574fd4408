/*
 * Dialog for registering or editing a Chinese medicine that a supplier provides, seeded from a
 * SupplyMdcChsView the caller passes in. On OK, CheckData gates the save and ToModel builds a
 * fresh view from the controls. The facade then inserts it when ID is null or "0" and updates it
 * otherwise. Only after that call returns is the result published in SelectSupplyMdcChs and the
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
    /// 供应厂商供应中药的登记、修改
    /// </summary>
    public class SupplyMdcChsEdit : Form
    {
        /// <summary>
        /// 保存后的供应中药（确定时返回给调用者）
        /// </summary>
        public SupplyMdcChsView SelectSupplyMdcChs;

        /// <summary>
        /// Facade that performs the insert or update in btnOK_Click; each dialog instance creates
        /// its own.
        /// </summary>
        private InterPlanFCD interPlanFCD = new InterPlanFCD();

        private TextBoxComm txtName = new TextBoxComm();
        private TextBoxComm txtChsCode = new TextBoxComm();
        private ComboxChsCode cboUnit;
        private ComboxChsCode cboProductionArea;
        private ComboxChsCode cboSupplyFactory;
        private TextBoxComm txtStandards = new TextBoxComm();
        private EditNumBox nebPrice = new EditNumBox();
        private DateTimePicker dtpLoginDate = new DateTimePicker();
        private Button btnOK = new Button();
        private Button btnCancel = new Button();
        private ErrorProvider error = new ErrorProvider();

        public SupplyMdcChsEdit(SupplyMdcChsView supplyMdcChs)
        {
            // Must be assigned before InitializeComponent, which reads Unit, ProductionArea,
            // SupplyFactory and their codes from this field to seed the combo boxes; with the
            // order reversed, or with a null argument, construction throws NullReferenceException.
            SelectSupplyMdcChs = supplyMdcChs;
            InitializeComponent();
            ShowData(supplyMdcChs);
        }

        private void InitializeComponent()
        {
            cboUnit = EditLayout.BaseInfoBox('Z', "DW", SelectSupplyMdcChs.Unit, SelectSupplyMdcChs.UnitCode);
            cboProductionArea = EditLayout.BaseInfoBox('Z', "CD", SelectSupplyMdcChs.ProductionArea, SelectSupplyMdcChs.ProductionAreaCode);
            cboSupplyFactory = EditLayout.BaseInfoBox('Z', "GY", SelectSupplyMdcChs.SupplyFactory, SelectSupplyMdcChs.SupplyFactoryCode);
            nebPrice.DecimalLength = 4;
            dtpLoginDate.Format = DateTimePickerFormat.Short;
            txtName.Leave += new EventHandler(txtName_Leave);
            btnOK.Click += new EventHandler(btnOK_Click);

            EditLayout.Add(this, 0, 0, "供应厂商", cboSupplyFactory);
            EditLayout.Add(this, 0, 1, "登记时间", dtpLoginDate);
            EditLayout.Add(this, 1, 0, "名称", txtName);
            EditLayout.Add(this, 1, 1, "拼音码", txtChsCode);
            EditLayout.Add(this, 2, 0, "单位", cboUnit);
            EditLayout.Add(this, 2, 1, "规格", txtStandards);
            EditLayout.Add(this, 3, 0, "产地", cboProductionArea);
            EditLayout.Add(this, 3, 1, "进价", nebPrice);
            EditLayout.Finish(this, 4, btnOK, btnCancel);
            AcceptButton = btnOK;
            Text = "供应中药";
        }

        private void ShowData(SupplyMdcChsView supplyMdcChs)
        {
            txtName.Text = supplyMdcChs.Name;
            txtChsCode.Text = supplyMdcChs.ChsCode;
            txtStandards.Text = supplyMdcChs.Standards;
            nebPrice.Text = supplyMdcChs.Price.ToString();
            // DateTimePicker rejects values below its MinDate with ArgumentOutOfRangeException, so
            // an unset LoginDate such as DateTime.MinValue, or one at MinDate itself, shows today
            // instead.
            dtpLoginDate.Value = supplyMdcChs.LoginDate > dtpLoginDate.MinDate ? supplyMdcChs.LoginDate : DateTime.Today;
        }

        private void txtName_Leave(object sender, EventArgs e)
        {
            // Fills the pinyin code from the name only when the code box is blank, so a code typed
            // by hand is never overwritten.
            if (txtChsCode.Text.Trim().Equals(""))
            {
                txtChsCode.Text = CalmeVik.BRIMETEC.Common.Tool.ToChsCode(txtName.Text.Trim());
            }
        }

        private bool CheckData()
        {
            // Clears the previous error icon first; checks stop at the first failure, so at most
            // one control is flagged, supplier before name.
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

        private SupplyMdcChsView ToModel()
        {
            SupplyMdcChsView supplyMdcChs = new SupplyMdcChsView();
            supplyMdcChs.ID = SelectSupplyMdcChs.ID;
            supplyMdcChs.Name = txtName.Text.Trim();
            // Repeats the blank-code fallback of txtName_Leave, covering a code box emptied after
            // the name box lost focus.
            supplyMdcChs.ChsCode = txtChsCode.Text.Trim().Equals("") ? CalmeVik.BRIMETEC.Common.Tool.ToChsCode(supplyMdcChs.Name) : txtChsCode.Text.Trim();
            supplyMdcChs.Unit = cboUnit.Text;
            supplyMdcChs.UnitCode = EditLayout.Code(cboUnit);
            supplyMdcChs.ProductionArea = cboProductionArea.Text;
            supplyMdcChs.ProductionAreaCode = EditLayout.Code(cboProductionArea);
            supplyMdcChs.SupplyFactory = cboSupplyFactory.Text;
            supplyMdcChs.SupplyFactoryCode = EditLayout.Code(cboSupplyFactory);
            supplyMdcChs.Standards = txtStandards.Text.Trim();
            supplyMdcChs.Price = (float)nebPrice.Value;
            // Date drops the time of day, so the stored registration date is midnight of the
            // picked day.
            supplyMdcChs.LoginDate = dtpLoginDate.Value.Date;
            return supplyMdcChs;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                if (!CheckData())
                {
                    return;
                }
                SupplyMdcChsView supplyMdcChs = ToModel();
                //ID 为 "0" 的是新登记（ID 由业务层分配）
                if (supplyMdcChs.ID == null || supplyMdcChs.ID.Equals("0"))
                {
                    interPlanFCD.InsertSupplyMdcChs(supplyMdcChs);
                }
                else
                {
                    interPlanFCD.UpdateSupplyMdcChs(supplyMdcChs);
                }
                // The caller's object is replaced only after the insert or update returns; if the
                // facade throws, the field still holds the original and DialogResult stays unset,
                // so the dialog remains open.
                SelectSupplyMdcChs = supplyMdcChs;
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
