/*
 * Holds the fixed texts and the timing constant, the field for every control, the menu items, a
 * few state flags and the disposal logic of the SellMedicine form. The form has a tab control with
 * two pages and separate grids, member and payment fields, a status strip, a timer and two menus
 * whose commands appear twice. CARD_INFO has a {0} slot that string.Format fills with a card
 * state. FILE_PATH and REPORT_DIR already carry backslash separators, so names can be appended by
 * plain concatenation. Dispose is the only method, and it releases the components container before
 * the Form's own cleanup.
 */
using System.Windows.Forms;

namespace CalmeVik.BRIMETEC.Windows.POS {
    public partial class SellMedicine : Form {

        #region 常量
        /// <summary>
        /// 默认计时间隔(毫 秒)
        /// </summary>
        const int TIME_INTERNAL = 5000;

        /// <summary>
        /// 库存不足提示
        /// </summary>
        const string UNNEED = "库存数量不足！";

        /// <summary>
        /// 诊疗卡
        /// </summary>
        const string MEMBERCARD = "诊疗卡";

        /// <summary>
        /// 诊疗卡为空提示
        /// </summary>
        const string NO_MEMBER = "未指定消费的诊疗卡！";

        /// <summary>
        /// 卡状态正常
        /// </summary>
        const string CARD_STATE = "正常";

        /// <summary>
        /// 卡状态信息
        /// </summary>
        const string CARD_INFO = "该卡已经被{0},不能正常使用！";

        /// <summary>
        /// 语音提示文件路径
        /// </summary>
        const string FILE_PATH = "wav\\";

        /// <summary>
        /// 可用时间默认日期
        /// </summary>
        const string DEFALT_DATE = "1753-01-01";
        /// <summary>
        /// 药品列表默认提示
        /// </summary>
        const string ITEM_DEFAULT = "请输入拼音码，然后按回车键";
        /// <summary>
        /// 报表文件夹
        /// </summary>
        const string REPORT_DIR = "\\TemplateReport\\";

        /// <summary>
        /// 药品列表默认提示-预约姓名
        /// </summary>
        private const string ITEM_DEFAULT_N = "请输入姓名，然后按回车键";

        /// <summary>
        /// Collection of components owned by the form. Dispose releases it only when it is not
        /// null, so a form that never creates this container still disposes without error.
        /// </summary>
        private System.ComponentModel.IContainer components;
        #endregion

        #region 控件
        private System.Windows.Forms.Label lblBarCode;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// txtBarCode uses the library TextBoxComm type, as most text fields here do. txtPhone,
        /// txtPatientName, txtMPName, txtDrugName, txtMdcChsCode, txtMdcChsChsCode and txtMPChsCode
        /// are plain System.Windows.Forms.TextBox controls, so TextBoxComm members cannot be
        /// assumed for them.
        /// </summary>
        private CalmeVik.BRIMETEC.Ctrl.TextBoxComm txtBarCode;
        /// <summary>
        /// dgvSellList, dgvSellChsList and dgvInfos are three independent DataGridView instances.
        /// Rows, columns and selection in one never show up in another unless code copies them.
        /// </summary>
        private System.Windows.Forms.DataGridView dgvSellList;
        private System.Windows.Forms.TabControl tabSellMdc;
        private System.Windows.Forms.TabPage tabMdcPage;
        private System.Windows.Forms.TabPage tabMdcChsPage;
        private System.Windows.Forms.ImageList imlTreeNode;
        private System.Windows.Forms.Label lblCount;
        private CalmeVik.BRIMETEC.Ctrl.EditNumBox nebSellCount;
        private System.Windows.Forms.Label label4;
        private CalmeVik.BRIMETEC.Ctrl.EditNumBox nebCount;
        private System.Windows.Forms.Panel plnMdc;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Label lblAllSum;
        private System.Windows.Forms.Panel panel8;
        private CalmeVik.BRIMETEC.Ctrl.EditNumBox nebAllSum;
        private CalmeVik.BRIMETEC.Ctrl.EditNumBox nebCost;
        private System.Windows.Forms.Label lblCost;
        private System.Windows.Forms.Panel panel9;
        private System.Windows.Forms.DataGridView dgvSellChsList;
        private System.Windows.Forms.Panel plnMdcChs;
        private System.Windows.Forms.Label lblAmount;
        private CalmeVik.BRIMETEC.Ctrl.TextBoxComm txtChsID;
        /// <summary>
        /// Despite the txt prefix, txtCount and txtSellCount are EditNumBox controls, not text
        /// boxes, and belong with the neb fields' numeric type.
        /// </summary>
        private CalmeVik.BRIMETEC.Ctrl.EditNumBox txtCount;
        private System.Windows.Forms.Label lblChsCode;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label lblChsID;
        private CalmeVik.BRIMETEC.Ctrl.EditNumBox txtSellCount;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Panel panel11;
        private System.Windows.Forms.Panel pnlMemberInfo;
        private System.Windows.Forms.GroupBox groupBox2;
        private CalmeVik.BRIMETEC.Ctrl.EditNumBox nebAllFraction;
        private CalmeVik.BRIMETEC.Ctrl.EditNumBox nebCurFraction;
        private CalmeVik.BRIMETEC.Ctrl.EditNumBox nebAllCash;
        private CalmeVik.BRIMETEC.Ctrl.EditNumBox nebCurPay;
        private System.Windows.Forms.Label lblAllFraction;
        private System.Windows.Forms.Label lblAllCash;
        private System.Windows.Forms.Label lblCurFraction;
        private System.Windows.Forms.Label lblCurPay;
        private System.Windows.Forms.GroupBox groupBox1;
        private CalmeVik.BRIMETEC.Ctrl.TextBoxComm txtUserID;
        private System.Windows.Forms.Label lblID;
        private CalmeVik.BRIMETEC.Ctrl.EditNumBox nebDiscount;
        private System.Windows.Forms.Label lblDiscount;
        private CalmeVik.BRIMETEC.Ctrl.TextBoxComm txtCardState;
        private System.Windows.Forms.Label lblCardState;
        private CalmeVik.BRIMETEC.Ctrl.EditNumBox nebCash;
        private CalmeVik.BRIMETEC.Ctrl.EditNumBox nebFraction;
        private CalmeVik.BRIMETEC.Ctrl.TextBoxComm txtIdentity;
        /// <summary>
        /// A DateEdit from CalmeVik.CSharp.Ctrl rather than a DateTimePicker, so the Windows Forms
        /// picker's members do not apply to it.
        /// </summary>
        private CalmeVik.CSharp.Ctrl.DateEdit dtpBirthday;
        /// <summary>
        /// rdbMan and rdbWoman are RadioButtons. With the default AutoCheck, checking one clears
        /// the other when both sit in the same parent container.
        /// </summary>
        private System.Windows.Forms.RadioButton rdbMan;
        private System.Windows.Forms.RadioButton rdbWoman;
        private CalmeVik.BRIMETEC.Ctrl.TextBoxComm txtName;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.GroupBox gpbMember;
        private CalmeVik.BRIMETEC.Ctrl.TextBoxComm txtIdentityCard;
        private CalmeVik.BRIMETEC.Ctrl.TextBoxComm txtID;
        /// <summary>
        /// rdbID, rdbIdentityCard and rdoPhone follow the same rule, so only one of them can be
        /// checked at a time inside one container. rdoPhone has a different prefix but is the same
        /// control type.
        /// </summary>
        private System.Windows.Forms.RadioButton rdbID;
        private System.Windows.Forms.RadioButton rdbIdentityCard;
        /// <summary>
        /// A ComboBox reports SelectedIndex -1 and SelectedItem null when nothing is chosen, so
        /// code reading the pay way has to handle an empty selection.
        /// </summary>
        private System.Windows.Forms.ComboBox cboPayWay;
        /// <summary>
        /// NumericUpDown keeps its decimal Value between Minimum and Maximum. Assigning a value
        /// outside them from code throws ArgumentOutOfRangeException. With default settings the
        /// range is 0 to 100 with no decimal places.
        /// </summary>
        private System.Windows.Forms.NumericUpDown nudAmount;
        private System.Windows.Forms.Panel panel13;
        private System.Windows.Forms.Label label1;
        private CalmeVik.BRIMETEC.Ctrl.EditNumBox nebChsCost;
        private CalmeVik.BRIMETEC.Ctrl.EditNumBox nebChsAllSum;
        private System.Windows.Forms.Label label11;
        /// <summary>
        /// Despite its txt prefix this is a ComboBox, like cboChsCode and cboMPChsCode. It has its
        /// own Items list and selection, and items loaded into one of these boxes are not shared
        /// with the others.
        /// </summary>
        private System.Windows.Forms.ComboBox txtChsCode;
        private System.Windows.Forms.StatusStrip stbSell;
        private System.Windows.Forms.ToolStripStatusLabel tsslReConnect;
        private System.Windows.Forms.ToolStripStatusLabel tsslConnectStateText;
        private System.Windows.Forms.ToolStripStatusLabel tsslConnectState;
        private System.Windows.Forms.ToolStripStatusLabel tsslWorkerText;
        private System.Windows.Forms.ToolStripStatusLabel tsslWorker;
        private System.Windows.Forms.ToolStripStatusLabel tsslRoleText;
        private System.Windows.Forms.ToolStripStatusLabel tsslRole;
        private System.Windows.Forms.ToolStripStatusLabel tsslDateText;
        private System.Windows.Forms.ToolStripStatusLabel tsslDate;
        private System.Windows.Forms.ToolStripStatusLabel tsslTimeText;
        private System.Windows.Forms.ToolStripStatusLabel tsslTime;
        /// <summary>
        /// A Windows Forms Timer raises Tick on the UI thread through the message loop. Handlers
        /// may therefore update controls such as the status labels directly, but a slow handler
        /// freezes the window. Tick fires only while Enabled is true. Interval is in milliseconds,
        /// so 5000 means one tick about every five seconds.
        /// </summary>
        private System.Windows.Forms.Timer tmrSell;
        private System.Windows.Forms.ToolStripStatusLabel tsslSoundText;
        private System.Windows.Forms.ToolStripStatusLabel tsslSoundState;
        private System.Windows.Forms.ToolStripStatusLabel tsslMsg;
        private System.Windows.Forms.ToolStripStatusLabel tsslRegsiterText;
        private System.Windows.Forms.ToolStripStatusLabel tsslRegsiter;
        private System.Windows.Forms.ToolStripStatusLabel tsslCopyRightText;
        private System.Windows.Forms.ToolStripStatusLabel tsslCopyRight;
        private System.Windows.Forms.Panel panel2;
        /// <summary>
        /// A HelpProvider shows help for the focused control when the user presses F1, using the
        /// help string or keyword set for that control on this provider.
        /// </summary>
        private System.Windows.Forms.HelpProvider helpBRIMETEC;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label lblConsumptionID;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label lblChsConsumptionID;
        /// <summary>
        /// The ErrorProvider shows a blinking icon beside a control after SetError is called with a
        /// non-empty message. Calling SetError with an empty string clears that control's icon.
        /// Icons stay until they are cleared, even after the input is corrected.
        /// </summary>
        private System.Windows.Forms.ErrorProvider error;
        /// <summary>
        /// The cmsSellMdc items carry an underscore (mnu_Pay, mnu_Print and the rest). Each one is
        /// a separate ToolStripMenuItem from the similarly named item without the underscore on
        /// mnutShotCut.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip cmsSellMdc;
        private System.Windows.Forms.ToolStripMenuItem mnuMember;
        private System.Windows.Forms.ToolStripMenuItem mnu_Pay;
        private System.Windows.Forms.ToolStripMenuItem mnu_MemberPay;
        private System.Windows.Forms.ToolStripMenuItem mnu_OpenCash;
        private System.Windows.Forms.ToolStripMenuItem mnu_Print;
        private System.Windows.Forms.ToolStripMenuItem mnu_PosDisposition;
        private System.Windows.Forms.ToolStripMenuItem mnu_ReturnMdc;
        private System.Windows.Forms.ToolStripMenuItem mnu_SellCancel;
        private System.Windows.Forms.ToolStripMenuItem mnu_UserLogout;
        private System.Windows.Forms.ToolStripMenuItem mnuLogin;
        private System.Windows.Forms.ToolStripMenuItem mnu_Fill;
        private System.Windows.Forms.ToolStripMenuItem mnu_Lost;
        private System.Windows.Forms.ToolStripMenuItem mnu_Effective;
        private System.Windows.Forms.ToolStripMenuItem mnu_Logout;
        private System.Windows.Forms.ToolStripMenuItem mnu_ReturnMoney;
        private System.Windows.Forms.ToolStripMenuItem mnu_Help;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem6;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem5;
        private System.Windows.Forms.ToolStripMenuItem mnu_Password;
        private System.Windows.Forms.ToolStripMenuItem mnu_Find;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem7;
        private System.Windows.Forms.Label lblPayMdcSum;
        private System.Windows.Forms.Label lblPayChsSum;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem8;
        private System.Windows.Forms.ToolStripMenuItem mnu_Delete;
        private System.Windows.Forms.ToolStripSeparator tsmSplit;
        /// <summary>
        /// This is CalmeVik.CSharp.Ctrl.NumEditBox, a different type from the
        /// CalmeVik.BRIMETEC.Ctrl.EditNumBox used by most neb fields, so their members cannot be
        /// assumed to match. The same applies to nebChsOutPrice and numFeesPrice.
        /// </summary>
        private CalmeVik.CSharp.Ctrl.NumEditBox nebPrice;
        private System.Windows.Forms.Label lblOutPrice;
        private CalmeVik.CSharp.Ctrl.NumEditBox nebChsOutPrice;
        private System.Windows.Forms.Label lblChsPrice;
        private System.Windows.Forms.ToolStripMenuItem mnu_Calc;
        private System.Windows.Forms.ToolStripMenuItem mnu_ScrapsMdc;
        private System.Windows.Forms.ToolStripMenuItem mnu_DekayPay;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem10;
        private System.Windows.Forms.ToolStripMenuItem mnu_RegisterPrescribe;
        private System.Windows.Forms.ComboBox cboChsCode;
        private System.Windows.Forms.ToolStripMenuItem mnu_Discount;
        private System.Windows.Forms.TextBox txtPhone;
        private System.Windows.Forms.RadioButton rdoPhone;
        private System.Windows.Forms.TextBox txtPatientName;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.DataGridView dgvInfos;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.TextBox txtMPName;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel10;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.TextBox txtMdcChsCode;
        private System.Windows.Forms.TextBox txtMdcChsChsCode;
        private System.Windows.Forms.TextBox txtMPChsCode;
        private System.Windows.Forms.ComboBox cboMPChsCode;
        private CalmeVik.BRIMETEC.Ctrl.EditNumBox numCount;
        private CalmeVik.BRIMETEC.Ctrl.EditNumBox nebSum;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblFeesID;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label12;
        private CalmeVik.CSharp.Ctrl.NumEditBox numFeesPrice;
        private System.Windows.Forms.ToolStripMenuItem mnu_PMDelete;
        private System.Windows.Forms.ToolStripMenuItem mnu_PMDiscount;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.ComboBox cboSeller;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.TextBox txtDrugName;
        private System.Windows.Forms.ComboBox cboMemberDrugName;
        /// <summary>
        /// The mnutShotCut items repeat many commands of cmsSellMdc, for example mnuPay beside
        /// mnu_Pay and mnuFind beside mnu_Find. These are distinct objects, so Enabled, Visible,
        /// Text or Click handlers set on one do not reach its counterpart and must be set on both.
        /// </summary>
        private System.Windows.Forms.MenuStrip mnutShotCut;
        private System.Windows.Forms.ToolStripMenuItem tsmiShortCut;
        private System.Windows.Forms.ToolStripMenuItem mnuEditPrice;
        private System.Windows.Forms.ToolStripMenuItem mnuDekayPay;
        private System.Windows.Forms.ToolStripMenuItem mnuOther;
        private System.Windows.Forms.ToolStripMenuItem mnuDiscount;
        private System.Windows.Forms.ToolStripMenuItem mnuExit;
        private System.Windows.Forms.ToolStripMenuItem mnuHelp;
        private System.Windows.Forms.ToolStripMenuItem mnuPay;
        private System.Windows.Forms.ToolStripMenuItem mnuMemberPay;
        private System.Windows.Forms.ToolStripMenuItem mnuOpenCashBoxToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnuPrintToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem posDispositionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnuReturnMdc;
        private System.Windows.Forms.ToolStripMenuItem mnuSellCancel;
        private System.Windows.Forms.ToolStripMenuItem tmnuUserLogout;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem mnuMemberLogin;
        private System.Windows.Forms.ToolStripMenuItem mnuMemberFill;
        private System.Windows.Forms.ToolStripMenuItem mnuMemberLost;
        private System.Windows.Forms.ToolStripMenuItem mnuMemberEffective;
        private System.Windows.Forms.ToolStripMenuItem mnuMemberLogout;
        private System.Windows.Forms.ToolStripMenuItem mnuMemberReturnMoney;
        private System.Windows.Forms.ToolStripMenuItem mnuPassword;
        private System.Windows.Forms.ToolStripMenuItem mnuFind;
        private System.Windows.Forms.ToolStripMenuItem mnuCalc;
        private System.Windows.Forms.ToolStripMenuItem mnuEditFraction;
        private System.Windows.Forms.ToolStripMenuItem mnuScrapsMdc;
        #endregion

        #region 委托声明,用于换用户时处理

        /// <summary>
        /// Holds a ChangeUserHandler delegate for the user change named by the region. Like any
        /// delegate field without an initializer it starts as null, and invoking it while null
        /// throws NullReferenceException. Callers need a null check or ?.Invoke.
        /// </summary>
        private ChangeUserHandler changeUserHandler;
        #endregion

        #region 声明变量

        /// <summary>
        /// Has no access modifier, so it is private like the other fields. Having no initializer,
        /// it holds false when the object is created.
        /// </summary>
        bool IsMember;

        /// <summary>
        /// 是否允许收款时整单打折
        /// </summary>

        private bool allowPayDiscount;

        #endregion

        #region 事件

        #region 声明用户支付总额委托事件
        /// <summary>
        /// A plain delegate field rather than an event, so assigning it replaces any earlier target
        /// instead of adding one. It starts as null, and invoking it without a check throws when
        /// nothing has been assigned.
        /// </summary>
        private GetUserPaySum GetAllUserPaySum;
        #endregion

        #endregion

        /// <summary>
        /// Standard Form disposal override. Dispose() on the form calls it with disposing set to
        /// true, and the finalizer path calls it with false.
        /// </summary>
        protected override void Dispose(bool disposing) {
            // Managed components are released only when disposing is true. During finalization
            // they may already have been collected, so touching them then is not allowed. The null
            // check covers a form that never created the container.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            // Runs in every case, whether or not components existed, so the Form's window handle
            // and base resources are still released.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Initialised to false in the field initializer, which runs before any constructor body.
        /// Being a bool, it can record only whether something has happened, not how many times.
        /// </summary>
        private bool oneTime = false;
        /// <summary>
        /// Holds a Control reference and starts as null, so any reader must allow for no control
        /// having been stored yet. While it holds a control, that control stays reachable for as
        /// long as the form does.
        /// </summary>
        private Control ctrlFouc = null;
    }
}
