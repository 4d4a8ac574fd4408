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
using CalmeVik.BRIMETEC.StatisticalReport.Common;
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
        private const BRIMETEC_PaperSize A4 = BRIMETEC_PaperSize.A4;
        private static readonly DateTime D = new DateTime(2024, 3, 5);
        private static readonly DateTime InDate = new DateTime(2024, 1, 10);
        private readonly List<int> progress = new List<int>();

        // table(columns), then one value list per row; #D# is the report day, #I# the batch in-storage day
        private static readonly string[][] Rows = {
            new[] { "MdcChsRoom(ID,TypeCode,Name,UnitCode,ProductionAreaCode,IsUnSell)", "'00000001','01','当归','01','01',0" },
            new[] { "MdcChsBatch(ID,InPrice,OutPrice,InStorageDate,[Count],InCount)", "'00000001',2,3,#I#,7,7", "'00000001',2.5,3,#2024-02-10#,3,3" },
            new[] { "MdcRoom(BarCode,TypeCode,Name,UnitCode,ProductionFactoryCode,IsUnSell)", "'B1','01','阿莫西林','01','01',0" },
            new[] { "MdcBatch(BarCode,InPrice,OutPrice,BatchNumber,ProductionDate,EffectiveDate,InStorageDate,[Count],InCount)", "'B1',4,6,'N1',#1753-01-01#,#2026-01-01#,#I#,20,30" },
            new[] { "InStorageHistory(BarCode,Name,UnitCode,ProductionFactoryCode,Price,[Count],EffectiveDate,InStorageDate,BatchNumber)", "'B1','阿莫西林','01','01',4,30,#2026-01-01#,#I#,'N1'" },
            new[] { "InChsStorageHistory(ChsMdcID,Name,UnitCode,ProductionAreaCode,Standards,Price,[Count],InStorageDate)", "'00000001','当归','01','01','片',2,7,#I#" },
            new[] { "Consumption(ID,PayDate,Worker,Amount)", "'P0001',#D#,'w1',1", "'X0001',#D#,'w1',1", "'Z0001',#D#,'w1',2" },
            new[] { "Retail(BarCode,[Count],UnitCode,InPrice,OutPrice,ConsumptionID,Discount,RetailDate,InStorageDate)", "'B1',-2,'01',4,6,'P0001',100,#D#,#I#", "'B1',5,'01',4,6,'X0001',90,#D#,#I#" },
            new[] { "RetailChs(ChsMdcID,[Count],UnitCode,InPrice,OutPrice,ConsumptionID,Discount,RetailDate,InStorageDate)", "'00000001',-3,'01',2,3,'P0001',100,#D#,#I#", "'00000001',4,'01',2,3,'Z0001',80,#D#,#I#" },
            new[] { "ConsumptionPay(ConsumptionID,Pay,PayWay)", "'X0001',27,'000001'" },
            new[] { "RegisterPrescribe(ConsumptionID,Name,Sex,Age)", "'X0001','张三',1,40" },
            new[] { "MdcChsMaintenance(ID,ChsMdcID,InStorageDate,MaintenanceCount,MaintenancePerson,MaintenanceDate)", "'M1','00000001',#I#,5,'w1',#D#" },
            new[] { "MdcMaintenance(ID,BarCode,InStorageDate,MaintenanceCount,MaintenancePerson,MaintenanceDate)", "'M1','B1',#I#,5,'w1',#D#" },
            new[] { "InterPlan(BarCode,Name,Price,[Count])", "'B1','阿莫西林',3,4", "'B2','头孢',1.5,2" },
            new[] { "InterChsPlan(ChsMdcID,Name,Price,[Count])", "'00000001','当归',2,10", "'00000002','黄芪',1,5" },
            new[] { "MdcPriceTag(BarCode,Name,OutPrice)", "'B1','阿莫西林',6" },
            new[] { "MdcChsPriceTag(ID,Name,OutPrice)", "'00000001','当归',3" },
            new[] { "OutMdcStorage(BarCode,OutPrice,SellCount)", "'B1',6,3" },
            new[] { "OutMdcChsStorage(ChsMdcID,OutPrice,SellCount)", "'00000001',3,2" },
            new[] { "MemberCard(ID,Name,Sex,Birthday,IdentityCard,Cash,CardState)", "'C1','李四',0,#1980-05-01#,'I1',100,'0'" },
            new[] { "MemberFillCash(CardID,IdentityCard,Cash,FillDate,Worker)", "'C1','I1',50,#D#,'C1'", "'C1','I1',20,#D#,'H1'", "'C1','I1',99,#D#,'C2'", "'C1','I1',30,#2024-03-06#,'C1'" },
            new[] { "MemberConsumption(CardID,IdentityCard,ConsumptionID)", "'C1','I1','F1'" },
            new[] { "OutPatientsFees(Code,Name,Price,Unit,SubjectStudioCode,TypeCode)", "'001','挂号',10,'次','K1','L1'", "'002','诊查',20,'次','K1','L2'" },
            new[] { "BaseInfo(MdsType,NodeType,Code,Name)", "'M','KS','K1','内科'", "'M','LB','L1','挂号费'", "'M','LB','L2','诊查费'" },
            new[] { "RetailFees(FeesID,ItemID,Price,[Count],Discount,PayDate)", "'F1','001',10,2,50,#D#", "'F1','X0001',27,1,100,#D#", "'F1','Z0001',9.6,1,100,#D#", "'F2','002',20,3,90,#D#", "'F9','002',20,1,100,#2024-01-01#" },
            new[] { "ItemFees(ID,Pay,PayDate,Worker,PayWay)", "'F1',10,#D#,'w1','000001'", "'F2',5,#D#,'w1','000002'", "'F3',7,#D#,'w2','000001'", "'F4',100,#2024-01-01#,'w1','000001'" } };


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
            ReportTemplate.Completed += this.progress.Add;
        }

        public void Dispose()
        {
            ReportTemplate.Completed -= this.progress.Add;
            CloseForms();
            RegisterInfo.Drugstore = "";
            SysDispositionFCD.ReportPrinter = "默认打印机";
        }

        private static void CloseForms()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                form.Close();
            }
        }

        /// <summary>The rows the viewer shows (its report grid, or the subreport grid).</summary>
        private static DataTable Shown(CrystalReportViewer viewer, string grid)
        {
            return (DataTable)((DataGridView)viewer.Controls.Find(grid, true)[0]).DataSource;
        }

        private static string Summary(CrystalReportViewer viewer, string column, string parameters)
        {
            DataTable table = Shown(viewer, "grdReport");
            string text = ((ReportDocument)viewer.ReportSource).FileName.Replace(Application.StartupPath, "");
            foreach (string name in parameters.Split('|'))
            {
                text += " " + name + "=" + ((ParameterDiscreteValue)viewer.ParameterFieldInfo[name].CurrentValues[0]).Value;
            }
            return text + " rows=" + table.Rows.Count + " sum=" + table.Rows.Cast<DataRow>().Sum(r => Convert.ToDouble(r[column]));
        }

        [Fact]
        public void Each_ReportTemplate_report_shows_its_layout_parameters_rows_and_sums()
        {
            DateTime start = D.AddDays(-1);
            const string range = "@StartDate=2024年03月04日 @EndDate=2024年03月05日";
            // report, what runs it, grid column summed, parameters, expected layout/parameters/rows/sum, subreport rows after a drill-down
            object[][] cases = {
                new object[] { (Action)(() => ReportTemplate.CheckMdcChsStorageReport(A4, start, D)), "CheckInPrice", "ReportTitle|@StartDate|@EndDate", "CheckMdcChsStorageReport.rpt ReportTitle=中药盘点明细报表 " + range + " rows=1 sum=6", 0 },
                new object[] { (Action)(() => ReportTemplate.CheckMdcStorageReport(A4, start, D)), "CheckInPrice", "ReportTitle|@StartDate|@EndDate", "CheckMdcStorageReport.rpt ReportTitle=药品盘点明细报表 " + range + " rows=1 sum=8", 0 },
                new object[] { (Action)(() => ReportTemplate.InOutStorageReport(A4, "B1")), "SellCount", "ReportTitle", "InOutStorageReport.rpt ReportTitle=零售经营企业购销存登记卡 rows=1 sum=5", 0 },
                new object[] { (Action)(() => ReportTemplate.InterChsPlanReport(A4)), "Paying", "ReportTitle|Company", "InterChsPlanReport.rpt ReportTitle=中药进货计划清单 Company=康宁药店 rows=2 sum=25", 0 },
                new object[] { (Action)(() => ReportTemplate.InterPlanReport(A4)), "Paying", "ReportTitle", "InterPlanReport.rpt ReportTitle=药品进货计划清单 rows=2 sum=15", 0 },
                new object[] { (Action)(() => ReportTemplate.MdcChsMaintenanceReport(A4, start, D)), "Count", "ReportTitle|@StartDate|@EndDate", "MdcChsMaintenanceReport.rpt ReportTitle=中药养护记录表 " + range + " rows=1 sum=10", 0 },
                new object[] { (Action)(() => ReportTemplate.MdcMaintenanceReport(A4, start, D)), "Count", "ReportTitle|@StartDate|@EndDate", "MdcMaintenanceReport.rpt ReportTitle=药品养护记录表 " + range + " rows=1 sum=20", 0 },
                new object[] { (Action)(() => ReportTemplate.MdcChsPriceTagReport(A4, "中药价签", "样式二")), "OutPrice", "ReportTitle", "PriceTag\\MdcChsPriceTagReport_1.rpt ReportTitle=中药价签 rows=1 sum=3", 0 },
                new object[] { (Action)(() => ReportTemplate.MdcPriceTagReport(A4, "药品价签", "样式四")), "OutPrice", "ReportTitle", "PriceTag\\MdcPriceTagReport_3.rpt ReportTitle=药品价签 rows=1 sum=6", 0 },
                new object[] { (Action)(() => ReportTemplate.MdcChsRoomReport(A4)), "Cost", "ReportTitle", "MdcChsRoomReport.rpt ReportTitle=中药库存清单 rows=1 sum=21.5", 2 },
                new object[] { (Action)(() => ReportTemplate.MdcRoomReport(A4)), "Cost", "ReportTitle", "MdcRoomReport.rpt ReportTitle=药品库存清单 rows=1 sum=80", 1 },
                new object[] { (Action)(() => ReportTemplate.MemberConsumptionReport(A4, start, D, "李四", "I1", "C1")), "RealPay", "Title|start|end|name|CardID", "MemberConsumptionReport.rpt Title=诊疗卡消费明细报表 start=2024年03月04日 end=2024年03月05日 name=李四 CardID=C1 rows=3 sum=46.6", 0 },
                new object[] { (Action)(() => ReportTemplate.MemberFillCashReport(A4, D)), "FillCash", "worker", "MemberFillCashReport.rpt worker=admin rows=2 sum=70", 0 },
                new object[] { (Action)(() => ReportTemplate.OutMdcChsStorageReport(A4, "CK1", "调拨", "二店")), "Pay", "ReportTitle|ID|OutType|ConnectShop", "OutMdcChsStorageReport.rpt ReportTitle=中药出库报表 ID=CK1 OutType=调拨 ConnectShop=二店 rows=1 sum=6", 0 },
                new object[] { (Action)(() => ReportTemplate.OutMdcStorageReport(A4, "CK2", "退货", "三店")), "Pay", "ReportTitle|ID|OutType|ConnectShop", "OutMdcStorageReport.rpt ReportTitle=药品出库报表 ID=CK2 OutType=退货 ConnectShop=三店 rows=1 sum=18", 0 },
                new object[] { (Action)(() => ReportTemplate.RegisterMdcBatchPrescribe(A4, "B1", InDate)), "Count", "ReportTitle", "RegisterMdcBatchPrescribeReport.rpt ReportTitle=处方药登记批次销售报表 rows=1 sum=5", 0 },
                new object[] { (Action)(() => ReportTemplate.WorkChangeReport(A4, D, "w1")), "Pay", "ReportTitle|Worker|WorkDate", "WorkChangeReport.rpt ReportTitle=交班收费明细报表 Worker=w1 WorkDate=2024年03月05日 rows=2 sum=15", 4 },
                new object[] { (Action)(() => ReportTemplate.WorkOverReport(A4, D, "w1")), "RealPay", "ReportTitle|Worker|WorkDate", "WorkOverReport.rpt ReportTitle=交班销售明细报表 Worker=w1 WorkDate=2024年03月05日 rows=2 sum=36.6", 0 } };
            foreach (object[] c in cases)
            {
                string expected = (string)c[3];
                this.progress.Clear();
                ((Action)c[0])();
                CrystalReportViewer viewer = ReportTemplate.CurReportViewer;
                Assert.Equal(@"\Report\P_A4\" + expected, Summary(viewer, (string)c[1], (string)c[2]));
                Assert.Equal(100, this.progress.Last());
                Assert.Equal(this.progress.OrderBy(p => p), this.progress);
                if ((int)c[4] > 0)
                {
                    // double-clicking a row drills into the first subreport
                    DataGridView grid = (DataGridView)viewer.Controls.Find("grdReport", true)[0];
                    typeof(DataGridView).GetMethod("OnCellDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, new object[] { new DataGridViewCellEventArgs(0, 0) });
                    Assert.Equal(expected + " sub=" + c[4], expected + " sub=" + Shown(viewer, "grdSubreport").Rows.Count);
                }
                CloseForms();
            }
            // the scratch tables are emptied again
            Assert.Equal(0, SQLHelper.ExecuteDataTable("select * from MemberConsumptionReport").Rows.Count + SQLHelper.ExecuteDataTable("select * from WorkOverReport").Rows.Count);
        }

        [Fact]
        public void A_failing_report_drives_progress_to_100_and_rethrows()
        {
            SQLHelper.ExecuteNonQuery("drop table InterPlan");
            Assert.ThrowsAny<Exception>(() => ReportTemplate.InterPlanReport(A4));
            Assert.Equal(100, this.progress.Last());
            Assert.Empty(Application.OpenForms.Cast<Form>());
        }

        [Fact]
        public void A_chosen_printer_and_the_database_log_on_reach_the_report_and_closing_its_window_closes_it()
        {
            SysDispositionFCD.ReportPrinter = "P1";
            SysDispositionFCD.A4_RawKind = 9;
            DataBaseInfo.Database = "BRIMETEC.mdb";
            ReportTemplate.InterPlanReport(A4);
            ReportDocument document = (ReportDocument)ReportTemplate.CurReportViewer.ReportSource;
            Assert.Equal("P1 9", document.PrintOptions.PrinterName + " " + (int)document.PrintOptions.PaperSize);
            ReportTemplate.ConnectReports(document);
            Assert.Equal("BRIMETEC.mdb", document.Database.Tables.Cast<Table>().Single().LogOnInfo.ConnectionInfo.DatabaseName);
            CloseForms();
            Assert.Null(document.FileName);

            MonthFeesReport report = new MonthFeesReport();
            report.Completed += delegate { };
            report.Show();
            Assert.Equal("P1 BRIMETEC.mdb", report.CurReportDocument.PrintOptions.PrinterName + " " + report.CurReportDocument.Database.Tables.Cast<Table>().Single().LogOnInfo.ConnectionInfo.DatabaseName);
            DataBaseInfo.Database = "";
        }

        [Fact]
        public void Each_statistical_report_fills_its_viewer_with_the_given_range()
        {
            // report, column summed, expected layout/title/rows/sum
            const string range = " @StartDate=2024年03月04日 @EndDate=2024年03月05日 Company=康宁药店";
            object[][] cases = {
                new object[] { new MonthFeesReport(), "SumPay", "MonthItemFeesReport.rpt ReportTitle=门诊月收费报表" + range + " rows=1 sum=22" },
                new object[] { new PayWayFeesReport(), "Payed", "PayWayReport.rpt ReportTitle=门诊结算方式统计图报表" + range + " rows=2 sum=22" },
                new object[] { new PayWayDayDetailFeesReport(), "PaySum", "PayWayDayDetailReport.rpt ReportTitle=门诊结算方式统计日报表" + range + " rows=2 sum=22" },
                new object[] { new UserPayWayFeesReport(), "Payed", "UserPayWayReport.rpt ReportTitle=门诊收费人员结算统计报表" + range + " rows=3 sum=22" },
                new object[] { new SubjectStudioFeesReport(), "PaySum", "SubjectStudioFeesReport.rpt ReportTitle=门诊科室收费统计报表" + range + " rows=1 sum=64" },
                new object[] { new TypeFeesReport(), "PaySum", "TypeFeesReport.rpt ReportTitle=门诊收费类型统计报表" + range + " rows=2 sum=64" } };
            foreach (object[] c in cases)
            {
                ReportBase report = (ReportBase)c[0];
                List<int> shown = new List<int>();
                report.Completed += shown.Add;
                ((DateTimePicker)report.ParametControl.Controls["dtpStart"]).Value = D.AddDays(-1);
                ((DateTimePicker)report.ParametControl.Controls["dtpEnd"]).Value = D.AddHours(15);
                report.Show();
                Assert.Equal(@"\Report\P_A4\" + c[2], Summary(report.CurReportViewer, (string)c[1], "ReportTitle|@StartDate|@EndDate|Company"));
                Assert.Equal(100, shown.Last());
                CloseForms();
            }
        }

        [Fact]
        public void The_main_window_offers_each_statistical_report_and_its_button_fills_the_viewer()
        {
            using (MainFrm main = new MainFrm(new StartPermission(true)))
            {
                ToolStripMenuItem mnuReport = (ToolStripMenuItem)main.MainMenuStrip.Items["mnuReport"];
                if (mnuReport.DropDownItems.Count == 0)
                {
                    // until the main window's constructor calls it
                    typeof(MainFrm).GetMethod("InitReports", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(main, null);
                }
                Assert.Equal("门诊月收费报表 门诊结算方式统计图报表 门诊结算方式统计日报表 门诊收费人员结算统计报表 门诊科室收费统计报表 门诊收费类型统计报表",
                    string.Join(" ", mnuReport.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text)));
                main.Show();
                mnuReport.DropDownItems["mnuTypeFeesReport"].PerformClick();
                Form frm = Application.OpenForms["frmTypeFeesReport"];
                ((DateTimePicker)frm.Controls.Find("dtpStart", true)[0]).Value = D.AddDays(-1);
                ((DateTimePicker)frm.Controls.Find("dtpEnd", true)[0]).Value = D;
                ((Button)frm.Controls.Find("btnShow", true)[0]).PerformClick();
                Assert.Equal(2, Shown(frm.Controls.OfType<CrystalReportViewer>().Single(), "grdReport").Rows.Count);
                Assert.Equal(100, ((ToolStripProgressBar)((StatusStrip)main.Controls["ssMain"]).Items["tspProgress"]).Value);
            }
        }
    }
}
