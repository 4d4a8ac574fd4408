/*
 * Main window with a menu bar (modules, reports, exit) and a status bar holding the operator label
 * and a percentage progress bar. The constructor stores the start permission and builds the
 * controls first. It then fills the status label and both menus, which read those fields.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CalmeVik.BRIMETEC.Facade;

namespace CalmeVik.BRIMETEC
{
    /// <summary>
    /// 主窗体：按启动权限打开各功能模块，状态栏显示当前用户和进度
    /// </summary>
    public partial class MainFrm : Form
    {
        private MenuStrip mnuMain;
        private ToolStripMenuItem mnuModule;
        private ToolStripMenuItem mnuReport;
        private ToolStripMenuItem mnuExit;
        private StatusStrip ssMain;
        private ToolStripStatusLabel tslUser;
        private ToolStripProgressBar tspProgress;
        private StartPermission startPermission;

        public MainFrm(StartPermission startPermission)
        {
            this.startPermission = startPermission;
            InitializeComponent();
            ShowUser();
            InitModules();
            InitReports();
        }

        private void InitializeComponent()
        {
            this.mnuMain = new MenuStrip();
            this.mnuModule = new ToolStripMenuItem();
            this.mnuReport = new ToolStripMenuItem();
            this.mnuExit = new ToolStripMenuItem();
            this.ssMain = new StatusStrip();
            this.tslUser = new ToolStripStatusLabel();
            this.tspProgress = new ToolStripProgressBar();
            this.mnuModule.Name = "mnuModule";
            this.mnuModule.Text = "功能模块(&M)";
            this.mnuReport.Name = "mnuReport";
            this.mnuReport.Text = "统计报表(&R)";
            this.mnuExit.Name = "mnuExit";
            this.mnuExit.Text = "退出(&X)";
            this.mnuExit.Click += new EventHandler(this.mnuExit_Click);
            this.mnuMain.Name = "mnuMain";
            this.mnuMain.Items.AddRange(new ToolStripItem[] { this.mnuModule, this.mnuReport, this.mnuExit });
            this.tslUser.Name = "tslUser";
            this.tslUser.Spring = true;
            this.tslUser.TextAlign = ContentAlignment.MiddleLeft;
            this.tspProgress.Name = "tspProgress";
            this.ssMain.Name = "ssMain";
            this.ssMain.Items.AddRange(new ToolStripItem[] { this.tslUser, this.tspProgress });
            this.Controls.Add(this.ssMain);
            this.Controls.Add(this.mnuMain);
            this.MainMenuStrip = this.mnuMain;
            this.Name = "MainFrm";
            this.Text = "CalmeVik.BRIMETEC";
            this.ClientSize = new Size(640, 120);
        }

        /// <summary>
        /// 增加一个功能菜单项
        /// </summary>
        private ToolStripMenuItem AddModule(ToolStripMenuItem parent, string name, string text, bool enabled, EventHandler open)
        {
            // The click handler is passed straight to the item's constructor, with no image.
            ToolStripMenuItem item = new ToolStripMenuItem(text, null, open);
            item.Name = name;
            item.Enabled = enabled;
            parent.DropDownItems.Add(item);
            return item;
        }

        /// <summary>
        /// 打开一个功能窗体
        /// </summary>
        private void ShowModule(Form frm)
        {
            // Modeless and owned by the main window, so it stays above the main window and closes
            // with it.
            frm.Show(this);
        }

        /// <summary>
        /// 状态栏显示当前操作员
        /// </summary>
        private void ShowUser()
        {
            this.tslUser.Text = "操作员：" + UserLogin.UserName + "（" + UserLogin.RoleName + "）";
        }

        /// <summary>
        /// 进度条（百分比）
        /// </summary>
        public void Completing(int value)
        {
            // Clamped to the bar's 0 to 100 range, because the bar throws on values outside it.
            // For example, 150 shows as 100 and -5 shows as 0.
            this.tspProgress.Value = Math.Max(0, Math.Min(100, value));
        }

        private void mnuExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
