/*
 * Fills a test database with a fixed set of rows, then runs each ReportTemplate report and each
 * statistical report opened from the main window. For each one it compares a single summary
 * string: the layout file, the parameter values, the row count and the sum of one column. Progress
 * values raised by the static ReportTemplate.Completed event are gathered in a list, so Check can
 * require that every run ends at 100 and never goes backwards. Further tests cover a failing
 * report, the printer and database log-on settings, and closing report windows. Dispose undoes the
 * static event handler, the open windows and the settings the tests change.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CalmeVik.BRIMETEC.Common;
using CalmeVik.BRIMETEC.DBUtility;
using CalmeVik.BRIMETEC.Facade;
using CalmeVik.BRIMETEC.StatisticalReport;
using CalmeVik.BRIMETEC.Windows.Report;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using CrystalDecisions.Windows.Forms;
using Xunit;

namespace CalmeVik.BRIMETEC.Tests
{
    /// <summary>
    /// ReportTemplate's reports and the statistical reports on a filled database: the layout loaded,
    /// the parameters set, and the rows and sums in the viewer.
    /// </summary>
    public class ReportTests : IDisposable
    {
        /// <summary>
        /// Summary strips the Report\P_A4\ part of each layout path, so the expected strings only
        /// hold for this paper size.
        /// </summary>
        private const BRIMETEC_PaperSize A4 = BRIMETEC_PaperSize.A4;
        /// <summary>
        /// The constructor writes the same two days as the literals #2024-03-05# and #2024-01-10#.
        /// Changing D or InDate here means changing those literals too.
        /// </summary>
        private static readonly DateTime D = new DateTime(2024, 3, 5);
        private static readonly DateTime InDate = new DateTime(2024, 1, 10);
        private readonly List<int> progress = new List<int>();

        // table(columns), then one value list per row; #D# is the report day, #I# the batch in-storage day
        private static readonly string[][] Rows = {
            new[] { "MdcChsRoom(ID,IsUnSell)", "'00000001',0" },
            new[] { "MdcChsBatch(ID,InPrice,InStorageDate,[Count])", "'00000001',2,#I#,7", "'00000001',2.5,#2024-02-10#,3" },
            new[] { "MdcRoom(BarCode,IsUnSell)", "'B1',0" },
            new[] { "MdcBatch(BarCode,InPrice,ProductionDate,EffectiveDate,InStorageDate,[Count])", "'B1',4,#1753-01-01#,#2026-01-01#,#I#,20" },
            new[] { "InStorageHistory(BarCode,[Count],EffectiveDate,InStorageDate)", "'B1',30,#2026-01-01#,#I#" },
            new[] { "InChsStorageHistory(ChsMdcID,InStorageDate)", "'00000001',#I#" },
            new[] { "Consumption(ID,PayDate,Worker,Amount)", "'P0001',#D#,'w1',1", "'X0001',#D#,'w1',1", "'Z0001',#D#,'w1',2" },
            new[] { "Retail(BarCode,[Count],InPrice,OutPrice,ConsumptionID,Discount,RetailDate,InStorageDate)", "'B1',-2,4,6,'P0001',100,#D#,#I#", "'B1',5,4,6,'X0001',90,#D#,#I#" },
            new[] { "RetailChs(ChsMdcID,[Count],InPrice,OutPrice,ConsumptionID,Discount,RetailDate,InStorageDate)", "'00000001',-3,2,3,'P0001',100,#D#,#I#", "'00000001',4,2,3,'Z0001',80,#D#,#I#" },
            new[] { "RegisterPrescribe(ConsumptionID,Sex)", "'X0001',1" },
            new[] { "MdcChsMaintenance(ChsMdcID,MaintenanceDate)", "'00000001',#D#" },
            new[] { "MdcMaintenance(BarCode,MaintenanceDate)", "'B1',#D#" },
            new[] { "InterPlan(Price,[Count])", "3,4", "1.5,2" },
            new[] { "InterChsPlan(Price,[Count])", "2,10", "1,5" },
            new[] { "MdcPriceTag(OutPrice)", "6" },
            new[] { "MdcChsPriceTag(OutPrice)", "3" },
            new[] { "OutMdcStorage(BarCode,OutPrice,SellCount)", "'B1',6,3" },
            new[] { "OutMdcChsStorage(ChsMdcID,OutPrice,SellCount)", "'00000001',3,2" },
            new[] { "MemberCard(Sex,IdentityCard)", "0,'I1'" },
            new[] { "MemberFillCash(IdentityCard,Cash,FillDate,Worker)", "'I1',50,#D#,'C1'", "'I1',20,#D#,'H1'", "'I1',99,#D#,'C2'", "'I1',30,#2024-03-06#,'C1'" },
            new[] { "MemberConsumption(CardID,IdentityCard,ConsumptionID)", "'C1','I1','F1'" },
            new[] { "OutPatientsFees(Code,SubjectStudioCode,TypeCode)", "'001','K1','L1'", "'002','K1','L2'" },
            new[] { "BaseInfo(MdsType,NodeType,Code,Name)", "'M','KS','K1','内科'", "'M','LB','L1','挂号费'", "'M','LB','L2','诊查费'" },
            new[] { "RetailFees(FeesID,ItemID,Price,[Count],Discount,PayDate)", "'F1','001',10,2,50,#D#", "'F1','X0001',27,1,100,#D#", "'F1','Z0001',9.6,1,100,#D#", "'F2','002',20,3,90,#D#", "'F9','002',20,1,100,#2024-01-01#" },
            new[] { "ItemFees(ID,Pay,PayDate,Worker,PayWay)", "'F1',10,#D#,'w1','000001'", "'F2',5,#D#,'w1','000002'", "'F3',7,#D#,'w2','000001'", "'F4',100,#2024-01-01#,'w1','000001'" } };

        /// <summary>
        /// Each table's value lists become one insert apiece, in the order given in Rows. #D# and
        /// #I# are replaced by #-delimited date literals before the text is joined into the SQL.
        /// </summary>
        public ReportTests()
        {
            TestDb.Create();
            foreach (string[] table in Rows)
            {
                foreach (string values in table.Skip(1))
                {
                    SQLHelper.ExecuteNonQuery("insert into " + table[0] + " values(" + values.Replace("#D#", "#2024-03-05#").Replace("#I#", "#2024-01-10#") + ")");
                }
            }
            UserLogin.UserID = 1;
            UserLogin.UserName = "admin";
            RegisterInfo.Drugstore = "康宁药店";
            // Completed is static, so each test instance adds its own list's Add method here and
            // removes it in Dispose. Without the removal, later tests would also append to this
            // list.
            ReportTemplate.Completed += this.progress.Add;
        }

        public void Dispose()
        {
            ReportTemplate.Completed -= this.progress.Add;
            // Report windows left open would change which viewer CurReportViewer returns in the
            // next test. The printer and company settings are reset for the same reason.
            CloseForms();
            RegisterInfo.Drugstore = "";
            SysDispositionFCD.ReportPrinter = "默认打印机";
        }

        private static void CloseForms()
        {
            // Takes a snapshot with ToList, because closing a form removes it from OpenForms
            // during the loop.
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                form.Close();
            }
        }

        /// <summary>The rows the viewer shows (its report grid, or the subreport grid).</summary>
        private static DataTable Shown(CrystalReportViewer viewer, string grid)
        {
            // The grid's DataSource is expected to be a DataTable. Indexing [0] throws when the
            // viewer has no control of that name.
            return (DataTable)((DataGridView)viewer.Controls.Find(grid, true)[0]).DataSource;
        }

        /// <summary>The layout, every parameter, the row count and a column's sum that the viewer shows.</summary>
        private static string Summary(CrystalReportViewer viewer, string column)
        {
            DataTable table = Shown(viewer, "grdReport");
            // The path is made relative to the A4 folder, so expectations read like
            // PriceTag\MdcPriceTagReport_3.rpt.
            string text = ((ReportDocument)viewer.ReportSource).FileName.Replace(Application.StartupPath + @"\Report\P_A4\", "");
            foreach (ParameterField field in viewer.ParameterFieldInfo)
            {
                // Each parameter contributes name=first current value, in ParameterFieldInfo
                // order.
                text += " " + field.Name + "=" + ((ParameterDiscreteValue)field.CurrentValues[0]).Value;
            }
            return text + " rows=" + table.Rows.Count + " sum=" + table.Rows.Cast<DataRow>().Sum(r => Convert.ToDouble(r[column]));
        }

        /// <summary>Runs a ReportTemplate report; subRows: the rows a drill-down into its subreport shows.</summary>
        private void Check(Action run, string column, string expected, int subRows = 0)
        {
            // Cleared first so that only this run's progress values are checked.
            this.progress.Clear();
            run();
            CrystalReportViewer viewer = ReportTemplate.CurReportViewer;
            Assert.Equal(expected, Summary(viewer, column));
            Assert.Equal(100, this.progress.Last());
            // The list must equal a sorted copy of itself, which means progress never went down.
            Assert.Equal(this.progress.OrderBy(p => p), this.progress);
            if (subRows > 0)
            {
                // double-clicking a row drills into the first subreport
                DataGridView grid = (DataGridView)viewer.Controls.Find("grdReport", true)[0];
                // OnCellDoubleClick is protected, so it is invoked by reflection with cell (0, 0)
                // to act as a double-click on the first row.
                typeof(DataGridView).GetMethod("OnCellDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, new object[] { new DataGridViewCellEventArgs(0, 0) });
                // Both sides carry the expected prefix, so a failing count shows which report it
                // belongs to.
                Assert.Equal(expected + " sub=" + subRows, expected + " sub=" + Shown(viewer, "grdSubreport").Rows.Count);
            }
            CloseForms();
        }

        [Fact]
        public void Each_ReportTemplate_report_shows_its_layout_parameters_rows_and_sums()
        {
            // Starts one day before D. The range string is how both dates appear as parameters.
            DateTime start = D.AddDays(-1);
            const string range = " @StartDate=2024年03月04日 @EndDate=2024年03月05日";
            Check(() => ReportTemplate.CheckMdcChsStorageReport(A4, start, D), "CheckInPrice", "CheckMdcChsStorageReport.rpt ReportTitle=中药盘点明细报表" + range + " rows=1 sum=6");
            Check(() => ReportTemplate.CheckMdcStorageReport(A4, start, D), "CheckInPrice", "CheckMdcStorageReport.rpt ReportTitle=药品盘点明细报表" + range + " rows=1 sum=8");
            Check(() => ReportTemplate.InOutStorageReport(A4, "B1"), "SellCount", "InOutStorageReport.rpt ReportTitle=零售经营企业购销存登记卡 rows=1 sum=5");
            // Plan cost: 2 × 10 + 1 × 5 = 25 for the herbs, and 3 × 4 + 1.5 × 2 = 15 for the drugs
            // on the next line.
            Check(() => ReportTemplate.InterChsPlanReport(A4), "Paying", "InterChsPlanReport.rpt ReportTitle=中药进货计划清单 Company=康宁药店 rows=2 sum=25");
            Check(() => ReportTemplate.InterPlanReport(A4), "Paying", "InterPlanReport.rpt ReportTitle=药品进货计划清单 Company=康宁药店 rows=2 sum=15");
            // Maintenance counts: 7 + 3 = 10 across the two herb batches, and 20 for the single
            // drug batch.
            Check(() => ReportTemplate.MdcChsMaintenanceReport(A4, start, D), "Count", "MdcChsMaintenanceReport.rpt ReportTitle=中药养护记录表" + range + " rows=1 sum=10");
            Check(() => ReportTemplate.MdcMaintenanceReport(A4, start, D), "Count", "MdcMaintenanceReport.rpt ReportTitle=药品养护记录表" + range + " rows=1 sum=20");
            Check(() => ReportTemplate.MdcChsPriceTagReport(A4, "中药价签", "样式二"), "OutPrice", "PriceTag\\MdcChsPriceTagReport_1.rpt ReportTitle=中药价签 rows=1 sum=3");
            Check(() => ReportTemplate.MdcPriceTagReport(A4, "药品价签", "样式四"), "OutPrice", "PriceTag\\MdcPriceTagReport_3.rpt ReportTitle=药品价签 rows=1 sum=6");
            // Stock cost: 2 × 7 + 2.5 × 3 = 21.5 over two herb batches, which is why the
            // drill-down shows 2 rows. For drugs, 4 × 20 = 80 from a single batch.
            Check(() => ReportTemplate.MdcChsRoomReport(A4), "Cost", "MdcChsRoomReport.rpt ReportTitle=中药库存清单 Company=康宁药店 rows=1 sum=21.5", 2);
            Check(() => ReportTemplate.MdcRoomReport(A4), "Cost", "MdcRoomReport.rpt ReportTitle=药品库存清单 Company=康宁药店 rows=1 sum=80", 1);
            // F1's three fee lines: 10 × 2 at 50% = 10, plus 27, plus 9.6, giving 46.6.
            Check(() => ReportTemplate.MemberConsumptionReport(A4, start, D, "李四", "I1", "C1"), "RealPay", "MemberConsumptionReport.rpt Title=诊疗卡消费明细报表 start=2024年03月04日 end=2024年03月05日 name=李四 CardID=C1 rows=3 sum=46.6");
            Check(() => ReportTemplate.MemberFillCashReport(A4, D), "FillCash", "MemberFillCashReport.rpt worker=admin rows=2 sum=70");
            // Out-of-storage amounts: 3 × 2 = 6 for the herb and 6 × 3 = 18 for the drug.
            Check(() => ReportTemplate.OutMdcChsStorageReport(A4, "CK1", "调拨", "二店"), "Pay", "OutMdcChsStorageReport.rpt ReportTitle=中药出库报表 Company=康宁药店 ID=CK1 OutType=调拨 ConnectShop=二店 rows=1 sum=6");
            Check(() => ReportTemplate.OutMdcStorageReport(A4, "CK2", "退货", "三店"), "Pay", "OutMdcStorageReport.rpt ReportTitle=药品出库报表 Company=康宁药店 ID=CK2 OutType=退货 ConnectShop=三店 rows=1 sum=18");
            Check(() => ReportTemplate.RegisterMdcBatchPrescribe(A4, "B1", InDate), "Count", "RegisterMdcBatchPrescribeReport.rpt ReportTitle=处方药登记批次销售报表 rows=1 sum=5");
            // w1's fees on D are F1 10 + F2 5 = 15. F3 belongs to w2 and F4 is on another day.
            Check(() => ReportTemplate.WorkChangeReport(A4, D, "w1"), "Pay", "WorkChangeReport.rpt ReportTitle=交班收费明细报表 Worker=w1 WorkDate=2024年03月05日 rows=2 sum=15", 4);
            // The two sale lines: X0001 is 5 × 6 at 90% = 27 and Z0001 is 4 × 3 at 80% = 9.6,
            // giving 36.6.
            Check(() => ReportTemplate.WorkOverReport(A4, D, "w1"), "RealPay", "WorkOverReport.rpt ReportTitle=交班销售明细报表 Worker=w1 WorkDate=2024年03月05日 rows=2 sum=36.6");
            // the scratch tables are emptied again
            Assert.Equal(0, SQLHelper.ExecuteDataTable("select * from MemberConsumptionReport").Rows.Count + SQLHelper.ExecuteDataTable("select * from WorkOverReport").Rows.Count);
        }

        [Fact]
        public void A_failing_report_drives_progress_to_100_and_rethrows()
        {
            // Without the table the report's query fails partway through the run.
            SQLHelper.ExecuteNonQuery("drop table InterPlan");
            Assert.ThrowsAny<Exception>(() => ReportTemplate.InterPlanReport(A4));
            // The constructor's handler is still attached, so the failed run is still seen to
            // report 100. No report window is left open.
            Assert.Equal(100, this.progress.Last());
            Assert.Empty(Application.OpenForms.Cast<Form>());
        }

        [Fact]
        public void A_chosen_printer_and_the_database_log_on_reach_the_report_and_closing_its_window_closes_it()
        {
            // With raw kind 9 set, the document's PaperSize is expected to read back as 9.
            SysDispositionFCD.ReportPrinter = "P1";
            SysDispositionFCD.A4_RawKind = 9;
            DataBaseInfo.Database = "BRIMETEC.mdb";
            ReportTemplate.InterPlanReport(A4);
            ReportDocument document = (ReportDocument)ReportTemplate.CurReportViewer.ReportSource;
            Assert.Equal("P1 9", document.PrintOptions.PrinterName + " " + (int)document.PrintOptions.PaperSize);
            // ConnectReports puts DataBaseInfo.Database into the log-on of the document's single
            // table.
            ReportTemplate.ConnectReports(document);
            Assert.Equal("BRIMETEC.mdb", document.Database.Tables.Cast<Table>().Single().LogOnInfo.ConnectionInfo.DatabaseName);
            CloseForms();
            // Closing the report window unloads its document, which leaves FileName null.
            Assert.Null(document.FileName);
            // with two windows open, closing the first leaves the second's document open
            ReportTemplate.InterPlanReport(A4);
            document = (ReportDocument)ReportTemplate.CurReportViewer.ReportSource;
            ReportTemplate.InterChsPlanReport(A4);
            // OpenForms[0] is the InterPlanReport window, the first of the two opened.
            Application.OpenForms[0].Close();
            Assert.Null(document.FileName);
            Assert.NotNull(((ReportDocument)ReportTemplate.CurReportViewer.ReportSource).FileName);
            CloseForms();

            // A statistical report shown on its own picks up the same printer and database.
            // Completed gets an empty handler before Show is called.
            MonthFeesReport report = new MonthFeesReport();
            report.Completed += delegate { };
            report.Show();
            Assert.Equal("P1 BRIMETEC.mdb", report.CurReportDocument.PrintOptions.PrinterName + " " + report.CurReportDocument.Database.Tables.Cast<Table>().Single().LogOnInfo.ConnectionInfo.DatabaseName);
            // Resets the database name; the report printer is reset in Dispose.
            DataBaseInfo.Database = "";
        }

        [Fact]
        public void The_main_window_opens_each_statistical_report_whose_button_fills_its_viewer_for_the_range_given()
        {
            // column summed, expected layout/parameters/rows/sum, in menu order
            const string range = " @StartDate=2024年03月04日 @EndDate=2024年03月05日 Company=康宁药店";
            string[][] reports = {
                new[] { "SumPay", "MonthItemFeesReport.rpt ReportTitle=门诊月收费报表" + range + " rows=1 sum=22" },
                new[] { "Payed", "PayWayReport.rpt ReportTitle=门诊结算方式统计图报表" + range + " rows=2 sum=22" },
                new[] { "PaySum", "PayWayDayDetailReport.rpt ReportTitle=门诊结算方式统计日报表" + range + " rows=2 sum=22" },
                new[] { "Payed", "UserPayWayReport.rpt ReportTitle=门诊收费人员结算统计报表" + range + " rows=3 sum=22" },
                new[] { "PaySum", "SubjectStudioFeesReport.rpt ReportTitle=门诊科室收费统计报表" + range + " rows=1 sum=64" },
                new[] { "PaySum", "TypeFeesReport.rpt ReportTitle=门诊收费类型统计报表" + range + " rows=2 sum=64" } };
            using (MainFrm main = new MainFrm(new StartPermission(true)))
            {
                ToolStripMenuItem mnuReport = (ToolStripMenuItem)main.MainMenuStrip.Items["mnuReport"];
                // InitReports is invoked by reflection only when the constructor has not already
                // filled the report menu.
                if (mnuReport.DropDownItems.Count == 0)
                {
                    // until the main window's constructor calls it
                    typeof(MainFrm).GetMethod("InitReports", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(main, null);
                }
                ToolStripProgressBar progressBar = (ToolStripProgressBar)((StatusStrip)main.Controls["ssMain"]).Items["tspProgress"];
                main.Show();
                Assert.Equal(reports.Length, mnuReport.DropDownItems.Count);
                for (int i = 0; i < reports.Length; i++)
                {
                    mnuReport.DropDownItems[i].PerformClick();
                    // Each menu item opens a form whose name is the item's name with "mnu"
                    // replaced by "frm". That form is looked up by name in OpenForms.
                    Form frm = Application.OpenForms[mnuReport.DropDownItems[i].Name.Replace("mnu", "frm")];
                    ((DateTimePicker)frm.Controls.Find("dtpStart", true)[0]).Value = D.AddDays(-1);
                    ((DateTimePicker)frm.Controls.Find("dtpEnd", true)[0]).Value = D.AddHours(15);
                    // Reset to 0 so the next assertion proves this click drove the bar to 100.
                    progressBar.Value = 0;
                    ((Button)frm.Controls.Find("btnShow", true)[0]).PerformClick();
                    Assert.Equal(reports[i][1], Summary(frm.Controls.OfType<CrystalReportViewer>().Single(), reports[i][0]));
                    Assert.Equal(100, progressBar.Value);
                    frm.Close();
                }
                // a year back spans the same month twice: each month of each year is its own row, in order
                SQLHelper.ExecuteNonQuery("insert into ItemFees(ID,Pay,PayDate,Worker,PayWay) values('F5',8,#2023-03-06#,'w1','000001')");
                // From 2023-03-05 the rows are 2023-03 (F5, 8), 2024-01 (F4, 100) and 2024-03
                // (22), in that order.
                mnuReport.DropDownItems[0].PerformClick();
                Form month = Application.OpenForms[mnuReport.DropDownItems[0].Name.Replace("mnu", "frm")];
                ((DateTimePicker)month.Controls.Find("dtpStart", true)[0]).Value = new DateTime(2023, 3, 5);
                ((DateTimePicker)month.Controls.Find("dtpEnd", true)[0]).Value = D.AddHours(15);
                ((Button)month.Controls.Find("btnShow", true)[0]).PerformClick();
                DataTable shown = Shown(month.Controls.OfType<CrystalReportViewer>().Single(), "grdReport");
                Assert.Equal("8 100 22", string.Join(" ", shown.Rows.Cast<DataRow>().Select(r => Convert.ToDouble(r["SumPay"]))));
                month.Close();
            }
        }
    }
}
