/*
 * Builds a Crystal Reports view of outpatient fee totals for each calendar month between two
 * picked dates. The constructor creates the date-range group box, which defaults to the past year,
 * and passes the base class's progress on through this class's own Completed event. Show then
 * works in a fixed order: it loads the .rpt layout, binds it to a new viewer, connects the report
 * and routes printing, and fills in the title, date and company parameters. Last, it runs one
 * aggregate query, sets the resulting table as the report's data and asks the base to display it,
 * raising progress from 0 to 100 along the way.
 */
using System;
                     
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

using CalmeVik.BRIMETEC.DBUtility;
using CalmeVik.BRIMETEC.Facade;
using CalmeVik.BRIMETEC.StatisticalReport.Common;
using System.Windows.Forms;

namespace CalmeVik.BRIMETEC.StatisticalReport
{   
    #region  月统计 报表
    /// <summary>
    /// 门诊月收费统计报表
    /// </summary>
    public class MonthFeesReport:ReportBase
    {       
        /// <summary>
        /// Passed as the ReportTitle parameter in Show, so it prints as the report heading.
        /// </summary>
        private string strTitle;
        /// <summary>
        /// Show reads the dates from this box by control name, so any box assigned through
        /// ParametControl must contain DateTimePickers named dtpStart and dtpEnd.
        /// </summary>
        private System.Windows.Forms.GroupBox paramGPBControl;
        // 报表进度通知
        public override event Common.CompleteHandler Completed;

        public MonthFeesReport()
        {
            this.strTitle="门诊月收费报表";
            // The default range runs from one year before now up to now.
            this.paramGPBControl=base.GetParametDate(DateTime.Now.AddYears(-1),DateTime.Now);  
            // Through Completing, listeners on this class receive the base's progress values as
            // well as the ones Show raises itself.
            base.Completed+=new Common.CompleteHandler(this.Completing);
        }   
        #region 外部可访问

        // 报表名称
        public override string Title
        {
            get{return strTitle;}
        }
        // 报表分组控件 
        public override System.Windows.Forms.GroupBox ParametControl
        {
            get{return paramGPBControl;}
            set{paramGPBControl=value;}
        }
        // 报表类型
        public override Common.ReportType Type
        {
            get{ return ReportType.DetailReport; }
        }
        #endregion
        #region 私有方法
        // 转发基类的进度通知
        private  void Completing(int present)
        {
            this.Completed(present);
        }
        // 显示报表
        public override void Show()
        {                
             //进度 0          
            this.Completed( 0);   

            this.CurReportViewer = new CrystalDecisions.Windows.Forms.CrystalReportViewer();           
            //进度 10
            this.Completed(10); 
            this.CurReportDocument =new CrystalDecisions.CrystalReports.Engine.ReportDocument();   

            this.CurReportDocument.Load(GetReportPath(Report_PaperSize.A4)+"MonthItemFeesReport.rpt");           

            //进度 20
            this.Completed(20); 

            this.CurReportViewer.ShowGroupTreeButton=false;
            this.CurReportViewer.DisplayGroupTree=false;                               
            this.CurReportViewer.ReportSource = this.CurReportDocument;                       
            // Read only after ReportSource is assigned, so the collection lists the parameters of
            // the layout just loaded.
            ParameterFields paramFields = this.CurReportViewer.ParameterFieldInfo;

            //进度 30
            this.Completed(30); 

            base.ConnectReports(this.CurReportDocument);
            //选择特定打印机
            if(SysDispositionFCD.ReportPrinter!=SysDispositionFCD.DEFAULT_PRINTER)
            {
                this.CurReportDocument.PrintOptions.PrinterName=SysDispositionFCD.ReportPrinter;
                // The paper size is set only together with a non-default printer; with the default
                // printer the layout's own page setup is kept.
                this.CurReportDocument.PrintOptions.PaperSize=(PaperSize)SysDispositionFCD.A4_RawKind;
            }
             //进度 40           
            this.Completed(40); 

            ParameterValues paramValues=new ParameterValues();
            ParameterDiscreteValue paramValue_ReportTitle=new ParameterDiscreteValue();
            paramValue_ReportTitle.Value=this.Title;
            ParameterDiscreteValue paramValue_StartDate=new ParameterDiscreteValue();
            DateTime startDate=((DateTimePicker) (this.paramGPBControl.Controls["dtpStart"])).Value;
            // The time of day is dropped and the date is written with 年, 月 and 日 as text for the
            // heading; the query below embeds its own copy of startDate.Date.
            paramValue_StartDate.Value=startDate.Date.ToString("yyyy年MM月dd日"); 
            ParameterDiscreteValue paramValue_EndDate=new ParameterDiscreteValue();
            //进度 50
            this.Completed(50); 
            DateTime endDate=((DateTimePicker) (this.paramGPBControl.Controls["dtpEnd"])).Value;
            paramValue_EndDate.Value=endDate.Date.ToString("yyyy年MM月dd日"); 

            paramFields["ReportTitle"].CurrentValues.Add(paramValue_ReportTitle);
            paramFields["@StartDate"].CurrentValues.Add(paramValue_StartDate);
            // Each name must match a parameter declared in MonthItemFeesReport.rpt.
            paramFields["@EndDate"].CurrentValues.Add(paramValue_EndDate);

            //进度 60
            this.Completed(60); 

            ParameterDiscreteValue paramValue_Company=new ParameterDiscreteValue();
            paramValue_Company.Value=base.CompanyName;
            paramFields["Company"].CurrentValues.Add(paramValue_Company);
                    
            // Each row holds a month number and the sum of Pay for that month of a year, ordered by year and month.
            // Both bounds are the picked dates truncated to midnight and embedded through cdate().
            string sql_data=string.Format("SELECT month(PayDate)  as [DateName], sum(Pay) as SumPay " +
                " FROM ItemFees where(PayDate>=cdate('{0}') and PayDate<=cdate('{1}'))   group by " +
                " year(PayDate), month(PayDate) order by year(PayDate), month(PayDate)",startDate.Date,endDate.Date);                   
                     
            
            // The layout binds to the DateName and SumPay columns, so renaming them in the query
            // breaks those report fields; progress stays at 60 until this query returns.
            this.CurReportDocument.SetDataSource(SQLHelper.ExecuteDataTable(sql_data));
          
            //进度 70
            this.Completed(70); 
            //显示报表
            base.ShowReport();       
            //进度 100
            this.Completed(100);             
        }
        #endregion
    }
    #endregion
}
