/*
 * Load copies each POSConfig setting into its control and fills the ticket template list from the
 * file names in the TemplateReport folder under the startup path. OK writes every control back
 * into POSConfig and calls Save. The dialog closes with OK only if none of that throws; otherwise
 * the exception's message is shown and the dialog stays open. The tab name passed in picks which
 * fee name box gets the focus.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace CalmeVik.BRIMETEC.Windows.POS
{
    /// <summary>
    /// POS 设置：编辑 POSConfig 的各项并保存到程序配置文件。打开时光标落在当前销售页面（西药/中药）的收费项目名称上。
    /// </summary>
    public class PosDisposition : Form
    {
        /// <summary>
        /// Only "tabMdcChsPage" focuses the Chinese medicine fee name box; any other value focuses
        /// the western one.
        /// </summary>
        private string tabName;

        private ComboBox cboPosPrinter;
        private ComboBox cboTicketStyle;
        private CheckBox chkPayedPrint;
        private ComboBox cboCashBoxType;
        private ComboBox cboCashBoxPort;
        private CheckBox chkCashBoxEnable;
        private CheckBox chkPaySound;
        private CheckBox chkIsMdcFees;
        private TextBox txtMdcFees;
        private TextBox txtMdcChsFees;
        private CheckBox chkHasPatientsName;
        private CheckBox chkPoleDisplayer;
        private ComboBox cboPoleDisplayerPort;
        private Button btnOK;
        private Button btnCancel;

        /// <param name="tabName">销售窗口当前页面的名称</param>
        public PosDisposition(string tabName)
        {
            InitializeComponent();
            this.tabName = tabName;
        }

        private void PosDisposition_Load(object sender, EventArgs e)
        {
            // Only bare file names are listed. Without the folder the list stays empty, though the
            // box still accepts typed text.
            string dir = Application.StartupPath + "\\TemplateReport\\";
            if (Directory.Exists(dir))
            {
                foreach (string file in Directory.GetFiles(dir))
                {
                    cboTicketStyle.Items.Add(Path.GetFileName(file));
                }
            }
            // A stored 0 selects 58mm and any other value selects 76mm, so saving writes back only
            // 0 or 1.
            cboPosPrinter.SelectedIndex = POSConfig.PosPrinter == 0 ? 0 : 1;
            cboTicketStyle.Text = POSConfig.TicketStyle;
            chkPayedPrint.Checked = POSConfig.PayedPrint;
            // Here the test is reversed: 1 selects the second interface and any other value
            // selects the first.
            cboCashBoxType.SelectedIndex = POSConfig.CashBoxType == 1 ? 1 : 0;
            cboCashBoxPort.Text = POSConfig.CashBoxPort;
            chkCashBoxEnable.Checked = POSConfig.CashBoxEnable;
            chkPaySound.Checked = POSConfig.PaySound;
            chkIsMdcFees.Checked = POSConfig.IsMdcFees;
            txtMdcFees.Text = POSConfig.MdcFees;
            txtMdcChsFees.Text = POSConfig.MdcChsFees;
            chkHasPatientsName.Checked = POSConfig.HasPatientsName;
            chkPoleDisplayer.Checked = POSConfig.PoleDisplayer;
            cboPoleDisplayerPort.Text = POSConfig.PoleDisplayerPort;
            this.ActiveControl = tabName == "tabMdcChsPage" ? txtMdcChsFees : txtMdcFees;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                POSConfig.PosPrinter = cboPosPrinter.SelectedIndex;
                POSConfig.TicketStyle = cboTicketStyle.Text;
                POSConfig.PayedPrint = chkPayedPrint.Checked;
                POSConfig.CashBoxType = cboCashBoxType.SelectedIndex;
                POSConfig.CashBoxPort = cboCashBoxPort.Text;
                POSConfig.CashBoxEnable = chkCashBoxEnable.Checked;
                POSConfig.PaySound = chkPaySound.Checked;
                POSConfig.IsMdcFees = chkIsMdcFees.Checked;
                POSConfig.MdcFees = txtMdcFees.Text;
                POSConfig.MdcChsFees = txtMdcChsFees.Text;
                POSConfig.HasPatientsName = chkHasPatientsName.Checked;
                POSConfig.PoleDisplayer = chkPoleDisplayer.Checked;
                POSConfig.PoleDisplayerPort = cboPoleDisplayerPort.Text;
                POSConfig.Save();
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Row i sits at y 14 + 28i and gets tab index i, and an empty caption adds no label. Row
        /// 12, the display port, lands at y 350.
        /// </summary>
        private void InitializeComponent()
        {
            this.cboPosPrinter = new ComboBox();
            this.cboTicketStyle = new ComboBox();
            this.chkPayedPrint = new CheckBox();
            this.cboCashBoxType = new ComboBox();
            this.cboCashBoxPort = new ComboBox();
            this.chkCashBoxEnable = new CheckBox();
            this.chkPaySound = new CheckBox();
            this.chkIsMdcFees = new CheckBox();
            this.txtMdcFees = new TextBox();
            this.txtMdcChsFees = new TextBox();
            this.chkHasPatientsName = new CheckBox();
            this.chkPoleDisplayer = new CheckBox();
            this.cboPoleDisplayerPort = new ComboBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            this.cboPosPrinter.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboPosPrinter.Items.AddRange(new object[] { "58mm", "76mm" });
            this.cboCashBoxType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboCashBoxType.Items.AddRange(new object[] { "钱箱接口1", "钱箱接口2" });
            this.cboCashBoxPort.Items.AddRange(new object[] { "LPT1", "LPT2", "COM1", "COM2", "COM3", "COM4" });
            this.cboPoleDisplayerPort.Items.AddRange(new object[] { "COM1", "COM2", "COM3", "COM4" });
            this.chkPayedPrint.Text = "付款后打印小票";
            this.chkCashBoxEnable.Text = "付款后不弹出钱箱";
            this.chkPaySound.Text = "提示声音";
            this.chkIsMdcFees.Text = "药品按整单记为收费项目";
            this.chkHasPatientsName.Text = "必须录入患者姓名";
            this.chkPoleDisplayer.Text = "不使用顾客显示屏";
            // 标签在左，控件在右，一行一项
            string[] captions = { "小票纸宽:", "小票模板:", "", "钱箱接口:", "钱箱端口:", "", "", "", "西药费名称:", "中药费名称:", "", "", "客显端口:" };
            Control[] controls = { cboPosPrinter, cboTicketStyle, chkPayedPrint, cboCashBoxType, cboCashBoxPort, chkCashBoxEnable, chkPaySound,
                                   chkIsMdcFees, txtMdcFees, txtMdcChsFees, chkHasPatientsName, chkPoleDisplayer, cboPoleDisplayerPort };
            string[] names = { "cboPosPrinter", "cboTicketStyle", "chkPayedPrint", "cboCashBoxType", "cboCashBoxPort", "chkCashBoxEnable", "chkPaySound",
                               "chkIsMdcFees", "txtMdcFees", "txtMdcChsFees", "chkHasPatientsName", "chkPoleDisplayer", "cboPoleDisplayerPort" };
            for (int i = 0; i < controls.Length; i++)
            {
                if (captions[i].Length > 0)
                {
                    Label label = new Label();
                    label.AutoSize = true;
                    label.Location = new System.Drawing.Point(16, 18 + i * 28);
                    label.Text = captions[i];
                    this.Controls.Add(label);
                }
                controls[i].Location = new System.Drawing.Point(100, 14 + i * 28);
                controls[i].Name = names[i];
                controls[i].Size = new System.Drawing.Size(180, 21);
                controls[i].TabIndex = i;
                this.Controls.Add(controls[i]);
            }
            this.btnOK.Location = new System.Drawing.Point(124, 384);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 25);
            this.btnOK.TabIndex = 13;
            this.btnOK.Text = "确定";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(205, 384);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.TabIndex = 14;
            this.btnCancel.Text = "取消";
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(300, 420);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PosDisposition";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "POS设置";
            this.Load += new EventHandler(this.PosDisposition_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
