using System;
using System.Windows.Forms;

namespace CalmeVik.BRIMETEC.Windows.BaseCommon
{
    /// <summary>
    /// 处方登记
    /// </summary>
    public partial class RegisterPrescribeFrm : Form
    {
        private string consumptionID = "";
        private string type = "0";
        private DataGridView grid;

        public RegisterPrescribeFrm()
        {
            Text = "处方登记";
        }

        public RegisterPrescribeFrm(string consumptionID, string type, DataGridView grid)
            : this()
        {
            this.consumptionID = consumptionID;
            this.type = type;
            this.grid = grid;
        }
    }
}
