/*
 * Fills the report menu with one item per report type and builds the window each item opens. A
 * factory delegate per report lets the menu read a title once and still give every opened window
 * its own report object. Each window stacks the report's parameter box and a run button above the
 * report viewer. Report progress and failures are routed to the main status bar.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CalmeVik.BRIMETEC.StatisticalReport;
using CalmeVik.BRIMETEC.StatisticalReport.Common;

namespace CalmeVik.BRIMETEC
{
    /// <summary>
    /// 主窗体的统计报表菜单：每个统计报表一项，打开报表窗体（参数、统计按钮、报表浏览器）
    /// </summary>
    public partial class MainFrm
    {
        private delegate ReportBase CreateReport();

        private void InitReports()
        {
            AddReport(delegate { return new MonthFeesReport(); });
            AddReport(delegate { return new PayWayFeesReport(); });
            AddReport(delegate { return new PayWayDayDetailFeesReport(); });
            AddReport(delegate { return new UserPayWayFeesReport(); });
            AddReport(delegate { return new SubjectStudioFeesReport(); });
            AddReport(delegate { return new TypeFeesReport(); });
        }

        /// <summary>
        /// 增加一个统计报表菜单项；每次打开都新建报表
        /// </summary>
        private void AddReport(CreateReport create)
        {
            // This instance only supplies the menu text and the item name, such as
            // "mnuMonthFeesReport"; it is never shown.
            ReportBase report = create();
            ToolStripMenuItem item = new ToolStripMenuItem(report.Title);
            item.Name = "mnu" + report.GetType().Name;
            // Calls create again, so no two windows share a report object.
            item.Click += delegate { ShowModule(ReportForm(create())); };
            this.mnuReport.DropDownItems.Add(item);
        }

        /// <summary>
        /// 报表窗体：上方为报表参数和统计按钮，下方为报表浏览器
        /// </summary>
        private Form ReportForm(ReportBase report)
        {
            // Report progress drives the main window's progress bar.
            report.Completed += new CompleteHandler(this.Completing);
            Form frm = new Form();
            frm.Name = "frm" + report.GetType().Name;
            frm.Text = report.Title;
            frm.Size = new Size(800, 600);
            GroupBox parametControl = report.ParametControl;
            parametControl.Location = new Point(8, 4);
            Button btnShow = new Button();
            btnShow.Name = "btnShow";
            btnShow.Text = "统计(&S)";
            // The button sits 12 pixels right of the parameter box, with its top 30 pixels above
            // the box's bottom. For a box at y 4 with height 60, the button's top is 34.
            btnShow.Location = new Point(parametControl.Right + 12, parametControl.Top + parametControl.Height - 30);
            btnShow.Click += delegate
            {
                try
                {
                    report.Show();
                }
                catch (Exception ex)
                {
                    // The bar is set to 100 before the message box, so a failed run does not leave
                    // it partway.
                    Completing(100);
                    MessageBox.Show(ex.Message, report.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            };
            Panel pnlParamet = new Panel();
            pnlParamet.Dock = DockStyle.Top;
            // The panel is ten pixels taller than the parameter box, leaving 4 pixels above the
            // box and 6 below.
            pnlParamet.Height = parametControl.Height + 10;
            pnlParamet.Controls.Add(parametControl);
            pnlParamet.Controls.Add(btnShow);
            report.CurReportViewer.Dock = DockStyle.Fill;
            // The Fill viewer is added before the Top panel, so the panel is docked first and the
            // viewer takes the rest.
            frm.Controls.Add(report.CurReportViewer);
            frm.Controls.Add(pnlParamet);
            return frm;
        }
    }
}
