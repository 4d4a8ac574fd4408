/*
 * Builds, in code, a small fixed, centered window with a status label and a progress bar and no
 * control box. It also sets the text and icon of the static tray icon that all instances share.
 * Completing moves the bar and lets the window repaint.
 */
using System.Drawing;
using System.Windows.Forms;

namespace CalmeVik.BRIMETEC.Windows.Login
{
    /// <summary>
    /// 启动画面：建立数据库时显示进度；程序运行期间在托盘显示图标
    /// </summary>
    public class SplashFrm : Form
    {
        /// <summary>
        /// 托盘图标，收银窗体退出程序前将其隐藏
        /// </summary>
        public static NotifyIcon notifyIcon = new NotifyIcon();
        private Label lblInfo;
        private ProgressBar pgbStart;

        public SplashFrm()
        {
            this.lblInfo = new Label();
            this.pgbStart = new ProgressBar();
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Text = "正在启动，请稍候……";
            this.lblInfo.Location = new Point(12, 20);
            this.lblInfo.Size = new Size(356, 20);
            this.pgbStart.Name = "pgbStart";
            this.pgbStart.Location = new Point(12, 50);
            this.pgbStart.Size = new Size(356, 20);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.pgbStart);
            this.Name = "SplashFrm";
            this.Text = "CalmeVik.BRIMETEC";
            this.ClientSize = new Size(380, 90);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ControlBox = false;
            notifyIcon.Text = "CalmeVik.BRIMETEC";
            notifyIcon.Icon = SystemIcons.Application;
        }

        /// <summary>
        /// 进度（百分比）
        /// </summary>
        public void Completing(int value)
        {
            // ProgressBar.Value throws outside its default 0–100 range, so the value is clamped
            // first: 130 becomes 100 and -5 becomes 0.
            this.pgbStart.Value = System.Math.Max(0, System.Math.Min(100, value));
            // Pumps pending messages so the bar repaints while work runs on the UI thread.
            Application.DoEvents();
        }
    }
}
