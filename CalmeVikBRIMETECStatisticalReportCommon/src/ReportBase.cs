/*
 * Base for statistical reports. It gives subclasses a date-range parameter box, the report-file
 * folder, database logon for every report table and a way to put the current viewer on screen.
 * Subclasses override Title, ParametControl and Type, prepare a ReportDocument, call
 * ConnectReports on it and then reach ShowReport through Show. ShowReport swaps the current viewer
 * into the parent of the last shown viewer at the same position, or opens a maximized window when
 * that viewer has no parent, and then reports 90 through Completed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CalmeVik.BRIMETEC.Common;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using CrystalDecisions.Windows.Forms;

namespace CalmeVik.BRIMETEC.StatisticalReport.Common
{
    /// <summary>
    /// 统计报表基类：日期参数控件、报表路径、数据库登录、显示报表
    /// </summary>
    public class ReportBase
    {
        /// <summary>
        /// This is the viewer for the next ShowReport. Assigning a different one through
        /// CurReportViewer makes ShowReport replace the old viewer on screen.
        /// </summary>
        private CrystalReportViewer curReportViewer;
        private ReportDocument curReportDocument;
        // 已放到界面上的报表浏览器
        private CrystalReportViewer shownViewer;

        // 报表进度通知
        public virtual event CompleteHandler Completed;

        public ReportBase()
        {
            this.curReportViewer = new CrystalReportViewer();
            // Both fields start with the same viewer. If a caller docks CurReportViewer into a
            // container before the first ShowReport, the report therefore appears in place there
            // instead of in a new window.
            this.shownViewer = this.curReportViewer;
        }

        #region 外部可访问
        // 报表名称
        public virtual string Title
        {
            get { return ""; }
        }
        // 报表参数控件
        public virtual GroupBox ParametControl
        {
            get { return null; }
            set { }
        }
        // 报表类型
        public virtual ReportType Type
        {
            get { return ReportType.DetailReport; }
        }
        // 报表浏览器
        public CrystalReportViewer CurReportViewer
        {
            get { return curReportViewer; }
            set { curReportViewer = value; }
        }
        // 报表文档
        public ReportDocument CurReportDocument
        {
            get { return curReportDocument; }
            set { curReportDocument = value; }
        }
        // 显示报表
        public virtual void Show()
        {
            ShowReport();
        }
        #endregion

        #region 子类使用
        /// <summary>
        /// 药店名称（报表参数 Company）
        /// </summary>
        protected string CompanyName
        {
            get { return RegisterInfo.Drugstore; }
        }

        /// <summary>
        /// 开始、结束日期参数控件，日期框名为 dtpStart、dtpEnd
        /// </summary>
        protected GroupBox GetParametDate(DateTime start, DateTime end)
        {
            GroupBox gpbDate = new GroupBox();
            gpbDate.Text = "统计日期";
            gpbDate.Size = new Size(420, 52);
            Label lblStart = new Label();
            lblStart.Text = "开始日期";
            lblStart.AutoSize = true;
            lblStart.Location = new Point(8, 22);
            DateTimePicker dtpStart = new DateTimePicker();
            // The names dtpStart and dtpEnd are how a caller finds the pickers among the returned
            // box's Controls.
            dtpStart.Name = "dtpStart";
            dtpStart.Format = DateTimePickerFormat.Short;
            dtpStart.Location = new Point(68, 18);
            dtpStart.Width = 120;
            dtpStart.Value = start;
            Label lblEnd = new Label();
            lblEnd.Text = "结束日期";
            lblEnd.AutoSize = true;
            lblEnd.Location = new Point(212, 22);
            DateTimePicker dtpEnd = new DateTimePicker();
            dtpEnd.Name = "dtpEnd";
            dtpEnd.Format = DateTimePickerFormat.Short;
            dtpEnd.Location = new Point(272, 18);
            dtpEnd.Width = 120;
            dtpEnd.Value = end;
            gpbDate.Controls.AddRange(new Control[] { lblStart, dtpStart, lblEnd, dtpEnd });
            return gpbDate;
        }

        /// <summary>
        /// 报表格式文件目录：程序目录下 Report\P_A4\
        /// </summary>
        protected string GetReportPath(Report_PaperSize paperSize)
        {
            string path = Application.StartupPath + @"\Report\";
            // The A4 case and the default both return the P_A4 folder, so every value gives a path
            // such as <startup folder>\Report\P_A4\.
            switch (paperSize)
            {
                case Report_PaperSize.A4:
                    return path + @"P_A4\";
                default:
                    return path + @"P_A4\";
            }
        }

        /// <summary>
        /// 报表各表使用程序的数据库登录信息
        /// </summary>
        protected void ConnectReports(ReportDocument reportDocument)
        {
            // One ConnectionInfo built from the program's database settings is applied to every
            // table, so each table logs on to the server and database the program uses.
            ConnectionInfo info = new ConnectionInfo();
            info.DatabaseName = DataBaseInfo.Database;
            info.UserID = DataBaseInfo.User;
            info.Password = DataBaseInfo.Password;
            info.ServerName = DataBaseInfo.Server;
            foreach (CrystalDecisions.CrystalReports.Engine.Table table in reportDocument.Database.Tables)
            {
                TableLogOnInfo logOnInfo = table.LogOnInfo;
                logOnInfo.ConnectionInfo = info;
                table.ApplyLogOnInfo(logOnInfo);
            }
        }

        /// <summary>
        /// 显示当前报表：放到上一个报表浏览器所在的位置；没有位置时在新窗口中显示
        /// </summary>
        protected void ShowReport()
        {
            CrystalReportViewer viewer = this.curReportViewer;
            viewer.Dock = DockStyle.Fill;
            viewer.ShowRefreshButton = false;
            // The host is the container of the last shown viewer. It is null when that viewer was
            // never placed in a control.
            Control host = this.shownViewer == null ? null : this.shownViewer.Parent;
            if (host != null)
            {
                // When the same viewer is shown again it already sits in the host, so nothing is
                // moved.
                if (this.shownViewer != viewer)
                {
                    // The old viewer's child index is read before removal and reused, which keeps
                    // the new viewer in the same docking order. The old viewer is disposed because
                    // it leaves the screen.
                    int index = host.Controls.GetChildIndex(this.shownViewer);
                    host.Controls.Remove(this.shownViewer);
                    this.shownViewer.Dispose();
                    host.Controls.Add(viewer);
                    host.Controls.SetChildIndex(viewer, index);
                }
            }
            else
            {
                Form form = new Form();
                form.Text = this.Title;
                form.WindowState = FormWindowState.Maximized;
                form.Controls.Add(viewer);
                form.Show();
            }
            this.shownViewer = viewer;
            this.Completed(90);
        }
        #endregion
    }
}
