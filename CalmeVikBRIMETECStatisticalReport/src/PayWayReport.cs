/*
 * Five report classes share one pipeline, and each shows an outpatient fee summary over a picked
 * date range as a Crystal Reports view. They differ only in the .rpt layout loaded, the title, the
 * default range and the aggregate query. The queries give totals per settlement method, per
 * settlement method and pay date, per settlement method and worker, and per department or fee
 * category computed from retail line items. Each constructor builds the date-picker group box and
 * passes base-class progress on through its own Completed event. Show loads the layout, binds the
 * viewer, sets the printer and parameters, runs the query, sets the table as the data source and
 * has the base display it.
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
    #region 门诊结算报表
    /// <summary>
    /// 结算方式统计报表
    /// </summary>
    public class PayWayFeesReport:ReportBase
    {        
        /// <summary>
        /// Passed as the ReportTitle parameter, so it prints as the heading.
        /// </summary>
        private string strTitle;
        /// <summary>
        /// Show casts the controls named dtpStart and dtpEnd to DateTimePicker, so a box swapped in
        /// through ParametControl must contain both under those names.
        /// </summary>
        private System.Windows.Forms.GroupBox paramGPBControl;
        // 报表进度通知
        public override event Common.CompleteHandler Completed;

        public PayWayFeesReport()
        {
            this.strTitle="门诊结算方式统计图报表";
            // The default range is the last month up to now.
            this.paramGPBControl=base.GetParametDate(DateTime.Now.AddMonths(-1),DateTime.Now);  
            // Completing raises each base progress value again on this class's Completed event, so
            // callers need to subscribe to only one event.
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
            this.Completed(0);  
   

            this.CurReportViewer = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
            this.CurReportDocument =new CrystalDecisions.CrystalReports.Engine.ReportDocument();   
            //进度 10 
            this.Completed(10); 

            // The query below must yield the Name and Payed columns this layout binds to.
            this.CurReportDocument.Load(GetReportPath(Report_PaperSize.A4)+"PayWayReport.rpt");                         
            this.CurReportViewer.ShowGroupTreeButton=false;
            this.CurReportViewer.DisplayGroupTree=false;

            //进度 20
            this.Completed(20); 

            this.CurReportViewer.ReportSource = this.CurReportDocument;                       
            // Taken after ReportSource is set, so it holds the loaded layout's parameters.
            ParameterFields paramFields = this.CurReportViewer.ParameterFieldInfo;

            //进度 30
            this.Completed(30); 

            base.ConnectReports(this.CurReportDocument);
            //选择特定打印机
            if(SysDispositionFCD.ReportPrinter!=SysDispositionFCD.DEFAULT_PRINTER)
            {
                 this.CurReportDocument.PrintOptions.PrinterName=SysDispositionFCD.ReportPrinter;
                 // Applied only with a non-default printer; otherwise the layout's own printer and
                 // paper settings are kept.
                 this.CurReportDocument.PrintOptions.PaperSize=(PaperSize)SysDispositionFCD.A4_RawKind;
            }    
            //进度 40 
            this.Completed(40); 

            ParameterValues paramValues=new ParameterValues();
            ParameterDiscreteValue paramValue_ReportTitle=new ParameterDiscreteValue();
            paramValue_ReportTitle.Value=this.Title;
            ParameterDiscreteValue paramValue_StartDate=new ParameterDiscreteValue();
            DateTime startDate=((DateTimePicker) (this.paramGPBControl.Controls["dtpStart"])).Value;
            // The heading gets the date without its time, written with 年, 月 and 日; the query uses
            // startDate.Date separately.
            paramValue_StartDate.Value=startDate.Date.ToString("yyyy年MM月dd日"); 
            ParameterDiscreteValue paramValue_EndDate=new ParameterDiscreteValue();
            DateTime endDate=((DateTimePicker) (this.paramGPBControl.Controls["dtpEnd"])).Value;
            paramValue_EndDate.Value=endDate.Date.ToString("yyyy年MM月dd日"); 
            //进度 50 
            this.Completed(50); 
            ParameterDiscreteValue paramValue_Worker=new ParameterDiscreteValue();
            paramValue_Worker.Value="*";

            paramFields["ReportTitle"].CurrentValues.Add(paramValue_ReportTitle);//报表抬头
            paramFields["@StartDate"].CurrentValues.Add(paramValue_StartDate);//开始时间
            // These names must match the parameters declared in PayWayReport.rpt.
            paramFields["@EndDate"].CurrentValues.Add(paramValue_EndDate);//结束时间

            //进度 60
            this.Completed(60); 


            ParameterDiscreteValue paramValue_Company=new ParameterDiscreteValue();
            paramValue_Company.Value=base.CompanyName;
            paramFields["Company"].CurrentValues.Add(paramValue_Company);  
           
          

            // Sums Pay per settlement-method name, with BaseInfo mapping each ItemFees.PayWay code
            // to a name. The NodeType = 'JS' test sits in WHERE, so fee rows whose code has no
            // matching BaseInfo row drop out instead of showing under an empty name. Grouping by
            // Name merges codes that share a name: two such codes holding 100 and 50 give a single
            // row of 150. Both bounds are midnight of the picked days.
            string sql_data=string.Format(" SELECT BaseInfo.Name,   sum(ItemFees.Pay)  as Payed                                              \r\n"+
                                              " FROM ItemFees LEFT OUTER JOIN   BaseInfo ON ItemFees.PayWay = BaseInfo.Code\r\n"+
                                         " where (PayDate>=cdate('{0}') and PayDate<=cdate('{1}')  and BaseInfo.NodeType = 'JS')  group by Name",startDate.Date,endDate.Date);
                    

            // Show waits here for the query, so a slow query shows as progress held at 60 until
            // the jump to 75.
            this.CurReportDocument.SetDataSource(SQLHelper.ExecuteDataTable(sql_data));
            //进度 75
            this.Completed(75);

            //显示报表
            base.ShowReport();       
            //进度 100
            this.Completed(100);      
        }
        #endregion
    }

    /// <summary>
    /// 结算方式统计日报表
    /// </summary>
    public class PayWayDayDetailFeesReport: ReportBase
    {        
        /// <summary>
        /// Passed as the ReportTitle parameter and printed as the heading.
        /// </summary>
        private string strTitle;
        private System.Windows.Forms.GroupBox paramGPBControl;
        // 报表进度通知
        public override event Common.CompleteHandler Completed;

        public PayWayDayDetailFeesReport()
        {
            this.strTitle="门诊结算方式统计日报表";
            // The default range is the last month up to now.
            this.paramGPBControl=base.GetParametDate(DateTime.Now.AddMonths(-1),DateTime.Now);  
            // Base progress is raised again through this class's Completed event.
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
            this.Completed(0);  
            this.CurReportViewer = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
            this.CurReportDocument =new CrystalDecisions.CrystalReports.Engine.ReportDocument();   
            //进度 10 
            this.Completed(10); 

            // This daily layout binds to the Name, PaySum and PayDate columns returned by the
            // query below.
            this.CurReportDocument.Load(GetReportPath(Report_PaperSize.A4)+"PayWayDayDetailReport.rpt");                         
            this.CurReportViewer.ShowGroupTreeButton=false;
            this.CurReportViewer.DisplayGroupTree=false;
            //进度 20 
            this.Completed(20); 

            this.CurReportViewer.ReportSource = this.CurReportDocument;                       
            ParameterFields paramFields = this.CurReportViewer.ParameterFieldInfo;

            //进度 30 
            this.Completed(30); 

            base.ConnectReports(this.CurReportDocument);
            //选择特定打印机
            if(SysDispositionFCD.ReportPrinter!=SysDispositionFCD.DEFAULT_PRINTER)
            {
                this.CurReportDocument.PrintOptions.PrinterName=SysDispositionFCD.ReportPrinter;
                this.CurReportDocument.PrintOptions.PaperSize=(PaperSize)SysDispositionFCD.A4_RawKind;
            }
            //进度 40 
            this.Completed(40); 

            ParameterValues paramValues=new ParameterValues();
            ParameterDiscreteValue paramValue_ReportTitle=new ParameterDiscreteValue();
            paramValue_ReportTitle.Value=this.Title;
            ParameterDiscreteValue paramValue_StartDate=new ParameterDiscreteValue();
            DateTime startDate=((DateTimePicker) (this.paramGPBControl.Controls["dtpStart"])).Value;
            // Heading text only, with the time dropped and the date written with 年, 月 and 日.
            paramValue_StartDate.Value=startDate.Date.ToString("yyyy年MM月dd日"); 
            ParameterDiscreteValue paramValue_EndDate=new ParameterDiscreteValue();
            DateTime endDate=((DateTimePicker) (this.paramGPBControl.Controls["dtpEnd"])).Value;
            paramValue_EndDate.Value=endDate.Date.ToString("yyyy年MM月dd日"); 
            //进度 50 
            this.Completed(50); 
            ParameterDiscreteValue paramValue_Worker=new ParameterDiscreteValue();
            paramValue_Worker.Value="*";

            paramFields["ReportTitle"].CurrentValues.Add(paramValue_ReportTitle);//报表抬头
            paramFields["@StartDate"].CurrentValues.Add(paramValue_StartDate);//开始时间
            // The names must match the parameters of PayWayDayDetailReport.rpt.
            paramFields["@EndDate"].CurrentValues.Add(paramValue_EndDate);//结束时间
            //进度 60 
            this.Completed(60); 

            ParameterDiscreteValue paramValue_Company=new ParameterDiscreteValue();
            paramValue_Company.Value=base.CompanyName;
            paramFields["Company"].CurrentValues.Add(paramValue_Company);  
           
            // Groups by PayDate as well as Name, giving one row per method name and distinct
            // PayDate value. Fees of 30 and 20 under one method on one PayDate, and 40 on the
            // next, give rows of 50 and 40. Fees whose PayWay has no 'JS' BaseInfo row are left
            // out by the WHERE test.
            string sql_data=string.Format("SELECT   BaseInfo.Name, sum(ItemFees.Pay)  as  PaySum, ItemFees.PayDate\r\n"+
                                              " FROM ItemFees LEFT OUTER JOIN\r\n"+
                                              " BaseInfo ON ItemFees.PayWay = BaseInfo.Code\r\n"+
                                        " where( PayDate>=cdate('{0}') and PayDate<=cdate('{1}')  and BaseInfo.NodeType = 'JS'  )  group by Name, PayDate",startDate.Date,endDate.Date);
                     
            
            // Progress moves from 60 to 75 only once the query has returned and its table has been
            // set as the report data.
            this.CurReportDocument.SetDataSource(SQLHelper.ExecuteDataTable(sql_data));           
            //进度 75 
            this.Completed(75); 
            //显示报表
            base.ShowReport();
            //进度 100 
            this.Completed(100); 
        }
        #endregion

    }
    /// <summary>
    /// 收费人员结算统计报表
    /// </summary>
    public class UserPayWayFeesReport:ReportBase
    {        
        /// <summary>
        /// Show reads its dates by name from the dtpStart and dtpEnd pickers inside this box.
        /// </summary>
        private System.Windows.Forms.GroupBox paramGPBControl;
        // 报表进度通知
        public override event Common.CompleteHandler Completed;

        public UserPayWayFeesReport()
        {
            // Both pickers default to now, so the first run covers the current day only.
            this.paramGPBControl=base.GetParametDate(DateTime.Now,DateTime.Now);  
            // Base progress is raised again through this class's Completed event.
            base.Completed+=new Common.CompleteHandler(this.Completing);
        }   

        #region 外部可访问
        /// <summary>
        /// Set where it is declared rather than in the constructor; Title returns it as it is.
        /// </summary>
        private string strTitle="门诊收费人员结算统计报表";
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
            this.Completed(0);  
   

            this.CurReportViewer = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
            this.CurReportDocument =new CrystalDecisions.CrystalReports.Engine.ReportDocument();   
            //进度 10 
            this.Completed(10); 

            // This layout binds to the Name, Payed and Worker columns returned by the query below.
            this.CurReportDocument.Load(GetReportPath(Report_PaperSize.A4)+"UserPayWayReport.rpt");                         
            this.CurReportViewer.ShowGroupTreeButton=false;
            this.CurReportViewer.DisplayGroupTree=false;
            //进度 20 
            this.Completed(20); 

            this.CurReportViewer.ReportSource = this.CurReportDocument;                       
            ParameterFields paramFields = this.CurReportViewer.ParameterFieldInfo;
   
            //进度 30 
            this.Completed(30); 

            base.ConnectReports(this.CurReportDocument);
         
            //选择特定打印机
            if(SysDispositionFCD.ReportPrinter!=SysDispositionFCD.DEFAULT_PRINTER)
            {
                this.CurReportDocument.PrintOptions.PrinterName=SysDispositionFCD.ReportPrinter;
                this.CurReportDocument.PrintOptions.PaperSize=(PaperSize)SysDispositionFCD.A4_RawKind;
            }

            //进度 40 
            this.Completed(40); 

            ParameterValues paramValues=new ParameterValues();
            ParameterDiscreteValue paramValue_ReportTitle=new ParameterDiscreteValue();
            paramValue_ReportTitle.Value=this.Title;
            ParameterDiscreteValue paramValue_StartDate=new ParameterDiscreteValue();
            DateTime startDate=((DateTimePicker) (this.paramGPBControl.Controls["dtpStart"])).Value;
            // Heading text only, with the time dropped and the date written with 年, 月 and 日.
            paramValue_StartDate.Value=startDate.Date.ToString("yyyy年MM月dd日"); 
            ParameterDiscreteValue paramValue_EndDate=new ParameterDiscreteValue();
            DateTime endDate=((DateTimePicker) (this.paramGPBControl.Controls["dtpEnd"])).Value;
            paramValue_EndDate.Value=endDate.Date.ToString("yyyy年MM月dd日"); 
            //进度 50 
            this.Completed(50); 
            ParameterDiscreteValue paramValue_Worker=new ParameterDiscreteValue();
            paramValue_Worker.Value="*";
         
            paramFields["ReportTitle"].CurrentValues.Add(paramValue_ReportTitle);
            paramFields["@StartDate"].CurrentValues.Add(paramValue_StartDate);
            //进度 60
            this.Completed(60); 
            // All four parameters are filled before the data source is set, the same as in the
            // other reports here.
            paramFields["@EndDate"].CurrentValues.Add(paramValue_EndDate);

            ParameterDiscreteValue paramValue_Company=new ParameterDiscreteValue();
            paramValue_Company.Value=base.CompanyName;
            paramFields["Company"].CurrentValues.Add(paramValue_Company);  
                   

            // Sums Pay per settlement-method name and ItemFees.Worker, so each worker gets one row
            // for every method they took payment by in the range. Fees without a 'JS' BaseInfo
            // match are dropped by the WHERE test.
            string sql_data=string.Format(" SELECT   BaseInfo.Name, sum(ItemFees.Pay) as Payed,     ItemFees.Worker\r\n"+
                                        " FROM ItemFees LEFT OUTER JOIN\r\n"+
                                              " BaseInfo ON ItemFees.PayWay = BaseInfo.Code\r\n"+
                                          " where (PayDate>=cdate('{0}') and PayDate<=cdate('{1}')  and BaseInfo.NodeType = 'JS' ) group by Name,worker "
                                              ,startDate.Date,endDate.Date);


            // Calls the two-argument ExecuteDataTable overload with null as its second argument,
            // where the other reports use the one-argument form.
            this.CurReportDocument.SetDataSource(SQLHelper.ExecuteDataTable(sql_data,null));
            //进度 75 
            this.Completed(75); 
            //显示报表
            base.ShowReport();

            //进度 100 
            this.Completed(100); 
        }
        #endregion

    }

    /// <summary>
    /// 科室统计报表
    /// </summary>
    public class SubjectStudioFeesReport: ReportBase
    {        
        /// <summary>
        /// Passed as the ReportTitle parameter and printed as the heading.
        /// </summary>
        private string strTitle;
        private System.Windows.Forms.GroupBox paramGPBControl;
        // 报表进度通知
        public override event Common.CompleteHandler Completed;

        public SubjectStudioFeesReport()
        {
            this.strTitle="门诊科室收费统计报表";
            // The default range is the last month up to now.
            this.paramGPBControl=base.GetParametDate(DateTime.Now.AddMonths(-1),DateTime.Now);  
            // Base progress is raised again through this class's Completed event.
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
            this.Completed(0);  
      

            this.CurReportViewer = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
            this.CurReportDocument =new CrystalDecisions.CrystalReports.Engine.ReportDocument();   
            //进度 10 
            this.Completed(10); 

            // This layout binds to the Name, PayDate and PaySum columns returned by the query
            // below.
            this.CurReportDocument.Load(GetReportPath(Report_PaperSize.A4)+"SubjectStudioFeesReport.rpt");                                      
            this.CurReportViewer.ShowGroupTreeButton=false;
            this.CurReportViewer.DisplayGroupTree=false;
            //进度 20 
            this.Completed(20); 
            this.CurReportViewer.ReportSource = this.CurReportDocument;                       
            ParameterFields paramFields = this.CurReportViewer.ParameterFieldInfo;

            //进度 30 
            this.Completed(30); 

            base.ConnectReports(this.CurReportDocument);
               

            //选择特定打印机
            if(SysDispositionFCD.ReportPrinter!=SysDispositionFCD.DEFAULT_PRINTER)
            {
                this.CurReportDocument.PrintOptions.PrinterName=SysDispositionFCD.ReportPrinter;
                this.CurReportDocument.PrintOptions.PaperSize=(PaperSize)SysDispositionFCD.A4_RawKind;
            }
            //进度 40 
            this.Completed(40); 


            ParameterValues paramValues=new ParameterValues();
            ParameterDiscreteValue paramValue_ReportTitle=new ParameterDiscreteValue();
            paramValue_ReportTitle.Value=this.Title;
            ParameterDiscreteValue paramValue_StartDate=new ParameterDiscreteValue();
            DateTime startDate=((DateTimePicker) (this.paramGPBControl.Controls["dtpStart"])).Value;
            // Heading text only, with the time dropped and the date written with 年, 月 and 日.
            paramValue_StartDate.Value=startDate.Date.ToString("yyyy年MM月dd日"); 
            ParameterDiscreteValue paramValue_EndDate=new ParameterDiscreteValue();
            DateTime endDate=((DateTimePicker) (this.paramGPBControl.Controls["dtpEnd"])).Value;
            paramValue_EndDate.Value=endDate.Date.ToString("yyyy年MM月dd日"); 
            //进度 50 
            this.Completed(50); 
            ParameterDiscreteValue paramValue_Worker=new ParameterDiscreteValue();
            paramValue_Worker.Value="*";

            paramFields["ReportTitle"].CurrentValues.Add(paramValue_ReportTitle);
            paramFields["@StartDate"].CurrentValues.Add(paramValue_StartDate);
            // The names must match the parameters of SubjectStudioFeesReport.rpt.
            paramFields["@EndDate"].CurrentValues.Add(paramValue_EndDate);
            //进度 60 
            this.Completed(60); 

            ParameterDiscreteValue paramValue_Company=new ParameterDiscreteValue();
            paramValue_Company.Value=base.CompanyName;
            paramFields["Company"].CurrentValues.Add(paramValue_Company);    
          

            // Each retail line's amount is Price*Count*Discount/100, so price 20, count 3 and
            // discount 90 give 54; the amounts are summed per department name and PayDate.
            // OutPatientsFees links a line's ItemID to a department code. The MdsType='M' and
            // NodeType='KS' tests sit in the ON clause, so lines with no matching department still
            // count and are grouped under a null Name. Only ItemID values shorter than four
            // characters are included.
            string sql_data=string.Format("select BaseInfo.Name,PayDate,sum(RetailFees.Price*RetailFees.Count*Discount/100) as PaySum "+
                                        " from ( RetailFees  left join OutPatientsFees on RetailFees.ItemID=OutPatientsFees.Code)  "+
                                        " LEFT OUTER JOIN   BaseInfo ON (OutPatientsFees.SubjectStudioCode = BaseInfo.Code "+
                                        " and BaseInfo.MdsType='M' and BaseInfo.NodeType='KS') where PayDate>=cdate('{0}') and PayDate<=cdate('{1}') "+
                                        " and  len(RetailFees.ItemID)<4 group by  BaseInfo.Name,PayDate",startDate.Date,endDate.Date);
                     
            
            // Progress moves from 60 to 75 only once the query has returned and its table has been
            // set as the report data.
            this.CurReportDocument.SetDataSource(SQLHelper.ExecuteDataTable(sql_data));
            //进度 75
            this.Completed(75); 

            //显示报表
            base.ShowReport();
            //进度 100
            this.Completed(100); 
        }
        #endregion

    }

    /// <summary>
    /// 收费类型统计报表
    /// </summary>
    public class TypeFeesReport: ReportBase
    {        
        /// <summary>
        /// Passed as the ReportTitle parameter and printed as the heading.
        /// </summary>
        private string strTitle;
        private System.Windows.Forms.GroupBox paramGPBControl;
        // 报表进度通知
        public override event Common.CompleteHandler Completed;

        public TypeFeesReport()
        {
            this.strTitle="门诊收费类型统计报表";
            // The default range is the last month up to now.
            this.paramGPBControl=base.GetParametDate(DateTime.Now.AddMonths(-1),DateTime.Now);  
            // Base progress is raised again through this class's Completed event.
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
            this.Completed(0);  
  

            this.CurReportViewer = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
            this.CurReportDocument =new CrystalDecisions.CrystalReports.Engine.ReportDocument();   

            //进度 10 
            this.Completed(10); 

            // This layout binds to the Name, PayDate and PaySum columns returned by the query
            // below.
            this.CurReportDocument.Load(GetReportPath(Report_PaperSize.A4)+"TypeFeesReport.rpt");                         
            this.CurReportViewer.ShowGroupTreeButton=false;
            this.CurReportViewer.DisplayGroupTree=false;
            //进度 20 
            this.Completed(20); 

            this.CurReportViewer.ReportSource = this.CurReportDocument;                       
            ParameterFields paramFields = this.CurReportViewer.ParameterFieldInfo;

            //进度 30 
            this.Completed(30); 

            base.ConnectReports(this.CurReportDocument);
            //选择特定打印机
            if(SysDispositionFCD.ReportPrinter!=SysDispositionFCD.DEFAULT_PRINTER)
            {
                this.CurReportDocument.PrintOptions.PrinterName=SysDispositionFCD.ReportPrinter;
                this.CurReportDocument.PrintOptions.PaperSize=(PaperSize)SysDispositionFCD.A4_RawKind;
            }
            //进度 40 
            this.Completed(40); 

            ParameterValues paramValues=new ParameterValues();
            ParameterDiscreteValue paramValue_ReportTitle=new ParameterDiscreteValue();
            paramValue_ReportTitle.Value=this.Title;
            ParameterDiscreteValue paramValue_StartDate=new ParameterDiscreteValue();
            DateTime startDate=((DateTimePicker) (this.paramGPBControl.Controls["dtpStart"])).Value;
            // Heading text only, with the time dropped and the date written with 年, 月 and 日.
            paramValue_StartDate.Value=startDate.Date.ToString("yyyy年MM月dd日"); 
            ParameterDiscreteValue paramValue_EndDate=new ParameterDiscreteValue();
            DateTime endDate=((DateTimePicker) (this.paramGPBControl.Controls["dtpEnd"])).Value;
            paramValue_EndDate.Value=endDate.Date.ToString("yyyy年MM月dd日"); 
            //进度 50 
            this.Completed(50); 
            ParameterDiscreteValue paramValue_Worker=new ParameterDiscreteValue();
            paramValue_Worker.Value="*";

            paramFields["ReportTitle"].CurrentValues.Add(paramValue_ReportTitle);
            paramFields["@StartDate"].CurrentValues.Add(paramValue_StartDate);
            // The names must match the parameters of TypeFeesReport.rpt.
            paramFields["@EndDate"].CurrentValues.Add(paramValue_EndDate);
            //进度 60 
            this.Completed(60); 

            ParameterDiscreteValue paramValue_Company=new ParameterDiscreteValue();
            paramValue_Company.Value=base.CompanyName;
            paramFields["Company"].CurrentValues.Add(paramValue_Company);   
           
          
            // Uses the same amount formula and ItemID filter as the department report, but matches
            // OutPatientsFees.TypeCode against BaseInfo rows with NodeType='LB', giving totals per
            // fee category name and PayDate. Because the category tests sit in ON, lines with no
            // category match are kept under a null Name.
            string sql_data=string.Format("select BaseInfo.Name,PayDate,sum(RetailFees.Price*RetailFees.Count*Discount/100) as PaySum "+
                                        " from ( RetailFees  left join OutPatientsFees on RetailFees.ItemID=OutPatientsFees.Code)  "+
                                        " LEFT OUTER JOIN   BaseInfo ON (OutPatientsFees.TypeCode = BaseInfo.Code "+
                                        " and BaseInfo.MdsType='M' and BaseInfo.NodeType='LB') where PayDate>=cdate('{0}') and PayDate<=cdate('{1}') "+
                                        " and  len(RetailFees.ItemID)<4 group by  BaseInfo.Name,PayDate",startDate.Date,endDate.Date);
                     

            // Progress moves from 60 to 75 only once the query has returned and its table has been
            // set as the report data.
            this.CurReportDocument.SetDataSource(SQLHelper.ExecuteDataTable(sql_data));
          
            //进度 75
            this.Completed(75); 
            //显示报表
            base.ShowReport();
            //进度 100
            this.Completed(100); 
        }
        #endregion

    }

    #endregion
}
