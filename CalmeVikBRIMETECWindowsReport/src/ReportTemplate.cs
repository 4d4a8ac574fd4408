/*
 * Builds Crystal Reports for stock, stock checks, outbound stock, purchase plans, maintenance,
 * price tags, member cards and shift takings, and opens each one in its own window. Each public
 * report method loads an .rpt file from the paper-size folder and may redirect it to a configured
 * printer. It then sets named parameters through a new CrystalReportViewer, fills the document
 * with a DataTable from an Access-style SQL query run through SQLHelper, and passes it to Show.
 * The viewer and document being built live in static fields, and each report call overwrites both.
 * Subscribers to Completed receive progress percentages from 0 to 100. On failure the current
 * document is closed, 100 is reported and the exception is rethrown.
 */
namespace CalmeVik.BRIMETEC.Windows.Report
{
    using CalmeVik.BRIMETEC.Common;
    using CalmeVik.BRIMETEC.DBUtility;
    using CalmeVik.BRIMETEC.Facade;
    using CalmeVik.BRIMETEC.Windows.Report.Properties;
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.Shared;
    using CrystalDecisions.Windows.Forms;
    using System;
    using System.Data;
    using System.Data.OleDb;
    using System.Threading;
    using System.Windows.Forms;

    /// <summary>
    /// Every member is static, so the whole application has a single current viewer and a single
    /// current document. Each report call replaces both before it builds anything.
    /// </summary>
    public class ReportTemplate
    {
        /// <summary>
        /// Display format for dates handed to report parameters: four-digit year, two-digit month
        /// and two-digit day, each followed by a CJK character. The SQL filters use the default
        /// DateTime.ToString() text instead, except the work-change drill-down, which reads this
        /// formatted value back out of a parameter.
        /// </summary>
        private const string DATE_FOMAT = "yyyy年MM月dd日";
        /// <summary>
        /// Viewer of the report being built. Every report method assigns a new instance before
        /// loading, so a window already on screen keeps its own viewer while this field moves on.
        /// GetViewerDocument uses it when a drill-down source is not inside a viewer.
        /// </summary>
        public static CrystalReportViewer CurReportViewer = new CrystalReportViewer();
        /// <summary>
        /// Backing delegate of the Completed event. The report methods invoke it directly, with no
        /// null check. A handler must therefore be subscribed before any report method runs; with
        /// none, the first progress call throws NullReferenceException.
        /// </summary>
        private static ReportTemplate.CompleteHandler OnReportCompleted;
        /// <summary>
        /// Document of the most recently started report. A report method assigns a new document
        /// here without closing the previous one, which stays open until its own window's
        /// FormClosed handler closes it. Dispose and FormClosed set the field back to null.
        /// </summary>
        private static ReportDocument reportDocument = null;
        private const string REPORT_FILE_PATH = @"Report\";

        /// <summary>
        /// Receives a progress percentage. A normal run sends non-decreasing values starting at 0
        /// and ends with 100. The 100 comes from Show on success and from the catch block on
        /// failure.
        /// </summary>
        public delegate void CompleteHandler(int present);

        /// <summary>
        /// Subscribers are kept in OnReportCompleted through a compare-and-swap loop rather than a
        /// lock. Adding and removing from several threads at once therefore never loses an update.
        /// </summary>
        public static event ReportTemplate.CompleteHandler Completed
        {
            add
            {
                // Snapshot of the field. The loop keeps trying until no other thread has changed
                // the field between this read and the write.
                ReportTemplate.CompleteHandler onReportCompleted = ReportTemplate.OnReportCompleted;
                while (true)
                {
                    ReportTemplate.CompleteHandler current = onReportCompleted;
                    // Delegate.Combine returns a new delegate and leaves the stored one untouched,
                    // so code invoking the old list at the same time still sees a consistent set.
                    // Combining with a null current yields value itself.
                    ReportTemplate.CompleteHandler combined = (ReportTemplate.CompleteHandler) Delegate.Combine(current, value);
                    // CompareExchange stores combined only if the field still holds current, and
                    // it always returns what it found. Example: thread A reads handler H, then
                    // thread B stores H+K first. A's exchange returns H+K, which is not H, so A
                    // loops and combines its handler with H+K.
                    onReportCompleted = Interlocked.CompareExchange<ReportTemplate.CompleteHandler>(ref ReportTemplate.OnReportCompleted, combined, current);
                    // The same reference means the write succeeded. Otherwise onReportCompleted
                    // now holds the newer delegate, and the loop retries from it.
                    if (ReferenceEquals(onReportCompleted, current))
                    {
                        return;
                    }
                }
            }
            remove
            {
                ReportTemplate.CompleteHandler onReportCompleted = ReportTemplate.OnReportCompleted;
                while (true)
                {
                    ReportTemplate.CompleteHandler current = onReportCompleted;
                    // Delegate.Remove drops the last occurrence of value from the list. Removing a
                    // handler that is not subscribed leaves the list unchanged, and removing the
                    // only handler yields null.
                    ReportTemplate.CompleteHandler combined = (ReportTemplate.CompleteHandler) Delegate.Remove(current, value);
                    // Same compare-and-swap step as in add. A lost race sends the loop round again
                    // with the delegate another thread stored.
                    onReportCompleted = Interlocked.CompareExchange<ReportTemplate.CompleteHandler>(ref ReportTemplate.OnReportCompleted, combined, current);
                    if (ReferenceEquals(onReportCompleted, current))
                    {
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Stock-check detail for MdcChs items over a date range. The 0 step is reported before the
        /// try block, so an exception thrown by a progress handler at that point skips the catch
        /// block. The title is both the ReportTitle parameter and the window caption. start and end
        /// are shown as DATE_FOMAT text and, truncated to midnight, also bound the RetailDate
        /// filter of the query.
        /// </summary>
        public static void CheckMdcChsStorageReport(BRIMETEC_PaperSize paperSize, DateTime start, DateTime end)
        {
            OnReportCompleted(0);
            try
            {
                // A fresh viewer per report lets earlier report windows keep their own viewer and
                // document.
                CurReportViewer = new CrystalReportViewer();
                string title = "中药盘点明细报表";
                reportDocument = new ReportDocument();
                OnReportCompleted(5);
                // GetReportPath ends with a backslash, so the file name is appended directly. A
                // missing or unreadable .rpt makes Load throw, and the catch block then closes the
                // half-built document.
                reportDocument.Load(GetReportPath(paperSize) + "CheckMdcChsStorageReport.rpt");
                OnReportCompleted(15);
                // When a printer other than the default is configured, the document is sent to it
                // with the A4 raw paper kind, whatever paperSize was passed in. Otherwise the
                // printer and paper saved in the .rpt file are kept.
                if (SysDispositionFCD.ReportPrinter != SysDispositionFCD.DEFAULT_PRINTER)
                {
                    reportDocument.PrintOptions.PrinterName = SysDispositionFCD.ReportPrinter;
                    reportDocument.PrintOptions.PaperSize = (PaperSize) SysDispositionFCD.A4_RawKind;
                }
                OnReportCompleted(20);
                // ReportSource is set before ParameterFieldInfo is read, so the parameters looked
                // up by name belong to the document just loaded.
                CurReportViewer.ReportSource = reportDocument;
                ParameterFields parameterFieldInfo = CurReportViewer.ParameterFieldInfo;
                ParameterValues currentValues = new ParameterValues();
                ParameterDiscreteValue value = new ParameterDiscreteValue();
                OnReportCompleted(30);
                value.Value = title;
                currentValues.Add(value);
                OnReportCompleted(40);
                // The .rpt file must define a parameter called ReportTitle. Its CurrentValues is
                // replaced with the new collection, while the date parameters below are appended
                // to their existing collections.
                ParameterField field = parameterFieldInfo["ReportTitle"];
                field.CurrentValues = currentValues;
                ParameterDiscreteValue value2 = new ParameterDiscreteValue();
                ParameterDiscreteValue value3 = new ParameterDiscreteValue();
                // Date drops the time of day before formatting. These strings only appear in the
                // report; the query gets its own text from the same dates further down.
                value2.Value = start.Date.ToString(DATE_FOMAT);
                value3.Value = end.Date.ToString(DATE_FOMAT);
                parameterFieldInfo["@StartDate"].CurrentValues.Add(value2);
                parameterFieldInfo["@EndDate"].CurrentValues.Add(value3);
                OnReportCompleted(50);
                // Reads RetailChs lines with a non-zero Count whose ConsumptionID starts with P,
                // left-joined to their MdcChsRoom item. CheckCount negates the stored count, and
                // the two money columns multiply that by InPrice or OutPrice: a line with Count -3
                // and InPrice 2 gives CheckCount 3 and CheckInPrice 6. Items with IsUnSell set and
                // IDs ending in an asterisk are left out. Count sums every batch of the item, and
                // the supplier comes from its newest batch.
                string commandText = string.Format("SELECT(select Name from BaseInfo Where (MdsType='Z' and NodeType='FL' and Code=MdcChsRoom.TypeCode)) as Type,\r\n                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=MdcChsRoom.UnitCode)) as Unit,\r\n                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='CD' and Code=MdcChsRoom.ProductionAreaCode)) as ProductionArea\r\n                                                      , InPrice  , OutPrice \r\n                                                      ,(select top 1 InStorageDate from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc)  as InStorageDate\r\n                                                      ,(select top 1 SupplyFactoryCode from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc)  as SupplyFactoryCode                                                         \r\n                                                      ,(select Name from BaseInfo Where (MdsType='Z' and NodeType='GY' and Code=(select top 1 SupplyFactoryCode from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc))) as SupplyFactory\r\n                                                      ,(select sum(Count) from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID)  as [Count],-RetailChs.[Count] as CheckCount,-RetailChs.[Count]*InPrice as CheckInPrice,-RetailChs.[Count]*OutPrice as CheckOutPrice\r\n                                                      ,MdcChsRoom.[ID],Name,TypeCode,ChsCode,MdcChsRoom.UnitCode,Standards,ProductionAreaCode,MinStorage,MaxStorage ,Consumption.Worker,RetailChs.RetailDate   ,RetailChs.ConsumptionID                                         \r\n                                                      FROM ((Consumption RIGHT OUTER JOIN RetailChs ON  Consumption.ID = RetailChs.ConsumptionID) LEFT OUTER JOIN MdcChsRoom ON RetailChs.ChsMdcID = MdcChsRoom.ID)\r\n                                                      where IsUnSell=0  and RetailChs.ChsMdcID not like '%*' and RetailChs.[Count]<>0 and  RetailChs.ConsumptionID like 'P%' and RetailDate>=cdate('{0}') and RetailDate<=cdate('{1}')   order by TypeCode,MdcChsRoom.ID", start.Date.ToString(), end.Date.ToString());
                // SetDataSource hands the report a ready DataTable, so the rows shown are exactly
                // what this query returned.
                reportDocument.SetDataSource(SQLHelper.ExecuteDataTable(commandText, null));
                OnReportCompleted(75);
                // Passing true shows the group tree pane and its toolbar button for this report.
                Show(title, true);
            }
            catch (Exception exception)
            {
                // Closes the current document and reports 100 so any progress display can finish,
                // then rethrows to the caller.
                Dispose();
                OnReportCompleted(100);
                throw exception;
            }
        }

        /// <summary>
        /// Same flow as the MdcChs stock check, but over Retail and MdcRoom rows keyed by BarCode.
        /// This version shows production factory instead of production area and adds the effective
        /// date. The progress step after Load is 10 here rather than 15.
        /// </summary>
        public static void CheckMdcStorageReport(BRIMETEC_PaperSize paperSize, DateTime start, DateTime end)
        {
            OnReportCompleted(0);
            try
            {
                CurReportViewer = new CrystalReportViewer();
                string title = "药品盘点明细报表";
                reportDocument = new ReportDocument();
                OnReportCompleted(5);
                reportDocument.Load(GetReportPath(paperSize) + "CheckMdcStorageReport.rpt");
                OnReportCompleted(10);
                if (SysDispositionFCD.ReportPrinter != SysDispositionFCD.DEFAULT_PRINTER)
                {
                    reportDocument.PrintOptions.PrinterName = SysDispositionFCD.ReportPrinter;
                    reportDocument.PrintOptions.PaperSize = (PaperSize) SysDispositionFCD.A4_RawKind;
                }
                OnReportCompleted(20);
                CurReportViewer.ReportSource = reportDocument;
                ParameterFields parameterFieldInfo = CurReportViewer.ParameterFieldInfo;
                OnReportCompleted(30);
                ParameterValues currentValues = new ParameterValues();
                ParameterDiscreteValue value = new ParameterDiscreteValue();
                value.Value = title;
                currentValues.Add(value);
                OnReportCompleted(40);
                ParameterField field = parameterFieldInfo["ReportTitle"];
                field.CurrentValues = currentValues;
                ParameterDiscreteValue value2 = new ParameterDiscreteValue();
                ParameterDiscreteValue value3 = new ParameterDiscreteValue();
                value2.Value = start.Date.ToString(DATE_FOMAT);
                value3.Value = end.Date.ToString(DATE_FOMAT);
                parameterFieldInfo["@StartDate"].CurrentValues.Add(value2);
                parameterFieldInfo["@EndDate"].CurrentValues.Add(value3);
                OnReportCompleted(50);
                // Supplier code and name, in-storage date and effective date come from the newest
                // MdcBatch row of the bar code, and Count sums all its batches. An EffectiveDate
                // whose formatted text equals the fixed date in the iif comes back as an empty
                // string; any other date comes back as cstr text. Check columns negate
                // Retail.Count as in the MdcChs version, and only P-prefixed consumptions inside
                // the RetailDate range are read.
                string commandText = string.Format("SELECT(select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcRoom.TypeCode)) as Type,\r\n                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcRoom.UnitCode)) as Unit,\r\n                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcRoom.ProductionFactoryCode)) as ProductionFactory , InPrice , OutPrice\r\n                                                      ,(select top 1 SupplyFactoryCode from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as SupplyFactoryCode\r\n                                                        ,(select top 1 InStorageDate from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as InStorageDate\r\n                                                       ,(select top 1 iif( format(EffectiveDate,'YYYY-MM-DD')='1753-01-01' ,'' ,cstr(EffectiveDate)) as EffectiveDate from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as EffectiveDate\r\n                                                       ,(select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=(select top 1 SupplyFactoryCode from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc))) as SupplyFactory\r\n                                                      ,(select sum(Count) from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode)  as [Count] ,MdcRoom.BarCode,Name,TypeCode,ChsCode,MdcRoom.UnitCode,LicenseTitle,Standards,ProductionFactoryCode\r\n                                                  ,-Retail.[Count] as CheckCount,  Retail.RetailDate, Retail.ConsumptionID, Consumption.Worker,-InPrice*Retail.[Count]  as CheckInPrice,-OutPrice*Retail.[Count] as CheckOutPrice\r\n                                              FROM ((Consumption RIGHT OUTER JOIN  Retail ON Consumption.ID = Retail.ConsumptionID) LEFT OUTER JOIN\r\n                                              MdcRoom ON Retail.BarCode = MdcRoom.BarCode) where IsUnSell=0 and Retail.BarCode not like '%*' and Retail.[Count]<>0  and Retail.ConsumptionID like 'P%' and RetailDate>=cdate('{0}') and RetailDate<=cdate('{1}') order by TypeCode,MdcRoom.BarCode", start.Date.ToString(), end.Date.ToString());
                reportDocument.SetDataSource(SQLHelper.ExecuteDataTable(commandText, null));
                OnReportCompleted(75);
                Show(title, true);
            }
            catch (Exception exception)
            {
                Dispose();
                OnReportCompleted(100);
                throw exception;
            }
        }

        /// <summary>
        /// Points every table of the given document at the database described by DataBaseInfo. It
        /// builds one ConnectionInfo and passes it to SetDBLogonForReport. The parameter hides the
        /// static reportDocument field, so only the document passed in is changed.
        /// </summary>
        public static void ConnectReports(ReportDocument reportDocument)
        {
            ConnectionInfo info = new ConnectionInfo();
            info.DatabaseName = DataBaseInfo.Database;
            info.UserID = DataBaseInfo.User;
            info.Password = DataBaseInfo.Password;
            info.ServerName = DataBaseInfo.Server;
            SetDBLogonForReport(info, reportDocument);
        }

        /// <summary>
        /// Drill-down handler attached by WorkChangeReport. It reads the first current value of the
        /// WorkDate parameter, which WorkChangeReport set to workDate in DATE_FOMAT, and places
        /// that text inside the cdate filter on PayDate. The sender is cast to PageView, so the
        /// handler relies on the viewer raising the event with a PageView as source.
        /// </summary>
        private static void WorkChange_DrillDownSubreport(object source, DrillSubreportEventArgs e)
        {
            PageView view = source as PageView;
            ParameterDiscreteValue value = (ParameterDiscreteValue) view.ParameterFieldInfo["WorkDate"].CurrentValues[0];
            string workDate = value.Value.ToString();
            // SUM treats Discount as a percentage: Price 20, Count 3 and Discount 50 give 30. Type
            // names come from BaseInfo entries with MdsType M and NodeType LB. distinct removes
            // rows repeated by the left join to OutPatientsFees.
            string selectCmd = "SELECT distinct FeesID as [ID],RetailFees.Price, Count,Discount,RetailFees.Price*  Count* Discount/100 as [SUM],Name,PayDate,\r\n (Select Name from BaseInfo where MdsType='M' and NodeType='LB' and Code=TypeCode) as Type,ItemID \r\n from RetailFees  left join  OutPatientsFees  on RetailFees.ItemID=OutPatientsFees.Code where PayDate=cdate('{0}') ";
            // The first subreport of the document shown in the drilled viewer is filled.
            ReportDocument document = GetViewerDocument(source);
            document.Subreports[0].SetDataSource(SQLHelper.ExecuteDataTable(string.Format(selectCmd, workDate), null));
        }

        /// <summary>
        /// Closes the most recent report's document and clears the field. Calling it again, or with
        /// nothing loaded, does nothing. Documents of earlier reports are no longer referenced
        /// here, so they are left open in their windows.
        /// </summary>
        public static void Dispose()
        {
            if (reportDocument != null)
            {
                reportDocument.Close();
            }
            reportDocument = null;
        }

        /// <summary>
        /// Closing a report window closes the document shown in that window.
        /// </summary>
        private static void FormClosed(object sender, FormClosedEventArgs e)
        {
            // Show adds the viewer as the form's only control, so Controls[0] is that viewer. Any
            // other sender or layout leaves document null, and nothing is closed.
            Form form = sender as Form;
            CrystalReportViewer viewer = (form != null && form.Controls.Count > 0) ? form.Controls[0] as CrystalReportViewer : null;
            // The document is taken from the viewer rather than the static field, because newer
            // reports may have replaced reportDocument by the time this window closes.
            ReportDocument document = viewer == null ? null : viewer.ReportSource as ReportDocument;
            if (document != null)
            {
                document.Close();
                // The field is cleared only while it still refers to this document. Closing an
                // older window therefore never drops the reference to a newer report.
                if (ReferenceEquals(document, reportDocument))
                {
                    reportDocument = null;
                }
            }
        }

        /// <summary>
        /// Returns the folder of report files under the application's startup directory, always
        /// ending with a backslash. A4 and every other paperSize value lead to the same P_A4
        /// subfolder. The price tag methods append a further PriceTag folder to this path.
        /// </summary>
        private static string GetReportPath(BRIMETEC_PaperSize paerSize)
        {
            string str = Application.StartupPath + @"\Report\";
            switch (paerSize)
            {
                case BRIMETEC_PaperSize.A4:
                    str = str + @"P_A4\";
                    return str;

                default:
                    str = str + @"P_A4\";
                    return str;
            }
        }

        /// <summary>
        /// Purchase, sale and stock card for one bar code, shown without the group tree. barCode is
        /// bound to the single ? in the query. A null barCode is sent as an empty string, which
        /// only matches rows whose BarCode is empty.
        /// </summary>
        public static void InOutStorageReport(BRIMETEC_PaperSize paperSize, string barCode)
        {
            try
            {
                OnReportCompleted(0);
                CurReportViewer = new CrystalReportViewer();
                string title = "零售经营企业购销存登记卡";
                reportDocument = new ReportDocument();
                OnReportCompleted(5);
                reportDocument.Load(GetReportPath(paperSize) + "InOutStorageReport.rpt");
                OnReportCompleted(10);
                if (SysDispositionFCD.ReportPrinter != SysDispositionFCD.DEFAULT_PRINTER)
                {
                    reportDocument.PrintOptions.PrinterName = SysDispositionFCD.ReportPrinter;
                    reportDocument.PrintOptions.PaperSize = (PaperSize) SysDispositionFCD.A4_RawKind;
                }
                OnReportCompleted(20);
                CurReportViewer.ReportSource = reportDocument;
                ParameterFields parameterFieldInfo = CurReportViewer.ParameterFieldInfo;
                OnReportCompleted(30);
                ParameterValues currentValues = new ParameterValues();
                ParameterDiscreteValue value = new ParameterDiscreteValue();
                value.Value = title;
                currentValues.Add(value);
                OnReportCompleted(40);
                ParameterField field = parameterFieldInfo["ReportTitle"];
                field.CurrentValues = currentValues;
                OnReportCompleted(50);
                // Returns one row per distinct InStorageHistory entry of the bar code. For each
                // bar code and in-storage date it takes the average Retail OutPrice, and the sum
                // of Retail counts whose ConsumptionID starts with CX or X as SellCount. It also
                // takes the current MdcBatch count and price, and the total InStorageHistory count
                // as InCount. CurInSum is the batch's OutPrice times its Count, YearStr is the
                // in-storage year as text, and EffectiveDate matching the fixed date in either
                // text form becomes empty.
                string selectCmd = "select  distinct  (SELECT Name  FROM BaseInfo   WHERE (MdsType = 'X' AND NodeType = 'DW' AND Code = InStorageHistory.UnitCode))  AS Unit,\r\n                                          (SELECT Name  FROM BaseInfo   WHERE (MdsType = 'X' AND NodeType = 'SC' AND  Code = InStorageHistory.ProductionFactoryCode)) AS ProductionFactory,\r\n                                            (SELECT Name FROM BaseInfo WHERE (MdsType = 'X' AND NodeType = 'GY' AND Code =SupplyFactoryCode )) AS SupplyFactory,\r\n                                             iif( format(EffectiveDate,'YYYY-MM-DD')='1753-01-01'  or cstr(EffectiveDate)='1753-1-1','' ,cstr(EffectiveDate)) as EffectiveDate ,\r\n                                            (select avg(OutPrice)  from Retail where Retail.BarCode=InStorageHistory.BarCode and Retail.InStorageDate=InStorageHistory.InStorageDate ) as OutPrice,\r\n                                            (select sum(Count)  from Retail where (Retail.BarCode=InStorageHistory.BarCode and Retail.InStorageDate=InStorageHistory.InStorageDate) and (ConsumptionID  like 'CX%' or ConsumptionID  like 'X%')) as SellCount,\r\n                                            (select Count from  MdcBatch where (MdcBatch.BarCode=InStorageHistory.BarCode and MdcBatch.InStorageDate=InStorageHistory.InStorageDate)) as CurCount ,\r\n                                            (select OutPrice from  MdcBatch where (MdcBatch.BarCode=InStorageHistory.BarCode and MdcBatch.InStorageDate=InStorageHistory.InStorageDate)) as CurOutPrice,\r\n                                            (select OutPrice*Count from  MdcBatch where (MdcBatch.BarCode=InStorageHistory.BarCode and MdcBatch.InStorageDate=InStorageHistory.InStorageDate)) as CurInSum,\r\n                                            (select sum([Count]) from InStorageHistory tt where tt.BarCode=InStorageHistory.BarCode and tt.InStorageDate= InStorageHistory.InStorageDate  group by tt.InStorageDate) as InCount ,                                            \r\n                                            InStorageDate,LicenseTitle, BatchNumber,Standards,Name,Price as InPrice,Cstr(Year(InStorageDate)) as YearStr\r\n                                     from InStorageHistory where BarCode=?";
                // OleDb binds ? placeholders by position, not by the @BarCode name.
                DataTable table = SQLHelper.ExecuteDataTable(selectCmd, new OleDbParameter[] { new OleDbParameter("@BarCode", barCode ?? string.Empty) });
                reportDocument.SetDataSource(table);
                OnReportCompleted(75);
                Show(title, false);
            }
            catch (Exception exception)
            {
                Dispose();
                OnReportCompleted(100);
                throw exception;
            }
        }

        /// <summary>
        /// Lists the whole InterChsPlan table with BaseInfo names for type, unit, production area
        /// and supplier, all under MdsType Z. Paying is Price times Count for each row: Price 12.5
        /// and Count 4 give 50. No rows are filtered out.
        /// </summary>
        public static void InterChsPlanReport(BRIMETEC_PaperSize paperSize)
        {
            try
            {
                OnReportCompleted(0);
                CurReportViewer = new CrystalReportViewer();
                string title = "中药进货计划清单";
                reportDocument = new ReportDocument();
                OnReportCompleted(5);
                reportDocument.Load(GetReportPath(paperSize) + "InterChsPlanReport.rpt");
                OnReportCompleted(10);
                if (SysDispositionFCD.ReportPrinter != SysDispositionFCD.DEFAULT_PRINTER)
                {
                    reportDocument.PrintOptions.PrinterName = SysDispositionFCD.ReportPrinter;
                    reportDocument.PrintOptions.PaperSize = (PaperSize) SysDispositionFCD.A4_RawKind;
                }
                OnReportCompleted(15);
                CurReportViewer.ReportSource = reportDocument;
                OnReportCompleted(25);
                ParameterFields parameterFieldInfo = CurReportViewer.ParameterFieldInfo;
                ParameterValues currentValues = new ParameterValues();
                ParameterDiscreteValue value = new ParameterDiscreteValue();
                OnReportCompleted(35);
                value.Value = title;
                currentValues.Add(value);
                ParameterField field = parameterFieldInfo["ReportTitle"];
                field.CurrentValues = currentValues;
                ParameterDiscreteValue value2 = new ParameterDiscreteValue();
                // The Company parameter shows RegisterInfo.Drugstore. The .rpt file must define a
                // parameter with that name.
                value2.Value = RegisterInfo.Drugstore;
                parameterFieldInfo["Company"].CurrentValues.Add(value2);
                OnReportCompleted(50);
                string selectCmd = "SELECT (SELECT Name FROM BaseInfo WHERE (MdsType = 'Z' AND NodeType = 'FL' AND Code = InterChsPlan.TypeCode)) AS Type,\r\n                                     (SELECT Name      FROM BaseInfo  WHERE (MdsType = 'Z' AND NodeType = 'DW' AND Code = InterChsPlan.UnitCode)) AS Unit,\r\n                                     (SELECT Name    FROM BaseInfo  WHERE (MdsType = 'Z' AND NodeType = 'CD' AND   Code = InterChsPlan.ProductionAreaCode)) AS ProductionArea,\r\n                                     (SELECT Name    FROM BaseInfo  WHERE (MdsType = 'Z' AND NodeType = 'GY' AND Code = InterChsPlan.SupplyFactoryCode)) AS SupplyFactory, \r\n                                     InDate , Name, Price, [Count], Standards, TypeCode, (Price * [Count])  AS Paying\r\n                                    FROM InterChsPlan";
                reportDocument.SetDataSource(SQLHelper.ExecuteDataTable(selectCmd, null));
                OnReportCompleted(75);
                Show(title, true);
            }
            catch (Exception exception)
            {
                Dispose();
                OnReportCompleted(100);
                throw exception;
            }
        }

        /// <summary>
        /// Same as the MdcChs plan list but over InterPlan, with MdsType X lookups, production
        /// factory in place of production area, and LicenseTitle added. Paying is again Price times
        /// Count.
        /// </summary>
        public static void InterPlanReport(BRIMETEC_PaperSize paperSize)
        {
            try
            {
                OnReportCompleted(0);
                CurReportViewer = new CrystalReportViewer();
                string title = "药品进货计划清单";
                reportDocument = new ReportDocument();
                OnReportCompleted(5);
                reportDocument.Load(GetReportPath(paperSize) + "InterPlanReport.rpt");
                OnReportCompleted(10);
                if (SysDispositionFCD.ReportPrinter != SysDispositionFCD.DEFAULT_PRINTER)
                {
                    reportDocument.PrintOptions.PrinterName = SysDispositionFCD.ReportPrinter;
                    reportDocument.PrintOptions.PaperSize = (PaperSize) SysDispositionFCD.A4_RawKind;
                }
                OnReportCompleted(20);
                CurReportViewer.ReportSource = reportDocument;
                ParameterFields parameterFieldInfo = CurReportViewer.ParameterFieldInfo;
                OnReportCompleted(30);
                ParameterValues currentValues = new ParameterValues();
                ParameterDiscreteValue value = new ParameterDiscreteValue();
                value.Value = title;
                currentValues.Add(value);
                OnReportCompleted(40);
                ParameterField field = parameterFieldInfo["ReportTitle"];
                field.CurrentValues = currentValues;
                ParameterDiscreteValue value2 = new ParameterDiscreteValue();
                value2.Value = RegisterInfo.Drugstore;
                parameterFieldInfo["Company"].CurrentValues.Add(value2);
                OnReportCompleted(50);
                string selectCmd = "SELECT (SELECT Name  FROM BaseInfo   WHERE (MdsType = 'X' AND NodeType = 'FL' AND Code = InterPlan.TypeCode))   AS Type,\r\n                                    (SELECT Name  FROM BaseInfo   WHERE (MdsType = 'X' AND NodeType = 'DW' AND Code = InterPlan.UnitCode))  AS Unit,\r\n                                    (SELECT Name FROM BaseInfo  WHERE (MdsType = 'X' AND NodeType = 'SC' AND  Code = InterPlan.ProductionFactoryCode)) AS ProductionFactory,\r\n                                    (SELECT Name  FROM BaseInfo       WHERE (MdsType = 'X' AND NodeType = 'GY' AND  Code = InterPlan.SupplyFactoryCode)) AS SupplyFactory, \r\n                                     InDate, Name, Price, [Count], LicenseTitle, Standards, TypeCode,  (Price * [Count]) AS Paying \r\n                                    FROM InterPlan";
                reportDocument.SetDataSource(SQLHelper.ExecuteDataTable(selectCmd, null));
                OnReportCompleted(75);
                Show(title, true);
            }
            catch (Exception exception)
            {
                Dispose();
                OnReportCompleted(100);
                throw exception;
            }
        }

        /// <summary>
        /// Maintenance records of MdcChs items whose MaintenanceDate lies between start and end,
        /// both at midnight. Prices, supplier and PriceCode come from the item's newest batch.
        /// Progress goes from 5 to 15 and 20 only after the printer step; no step is sent between
        /// Load and the printer check.
        /// </summary>
        public static void MdcChsMaintenanceReport(BRIMETEC_PaperSize paperSize, DateTime start, DateTime end)
        {
            OnReportCompleted(0);
            try
            {
                CurReportViewer = new CrystalReportViewer();
                string title = "中药养护记录表";
                reportDocument = new ReportDocument();
                OnReportCompleted(5);
                reportDocument.Load(GetReportPath(paperSize) + "MdcChsMaintenanceReport.rpt");
                if (SysDispositionFCD.ReportPrinter != SysDispositionFCD.DEFAULT_PRINTER)
                {
                    reportDocument.PrintOptions.PrinterName = SysDispositionFCD.ReportPrinter;
                    reportDocument.PrintOptions.PaperSize = (PaperSize) SysDispositionFCD.A4_RawKind;
                }
                OnReportCompleted(15);
                OnReportCompleted(20);
                CurReportViewer.ReportSource = reportDocument;
                ParameterFields parameterFieldInfo = CurReportViewer.ParameterFieldInfo;
                ParameterValues currentValues = new ParameterValues();
                ParameterDiscreteValue value = new ParameterDiscreteValue();
                OnReportCompleted(30);
                value.Value = title;
                currentValues.Add(value);
                OnReportCompleted(40);
                ParameterField field = parameterFieldInfo["ReportTitle"];
                field.CurrentValues = currentValues;
                ParameterDiscreteValue value2 = new ParameterDiscreteValue();
                ParameterDiscreteValue value3 = new ParameterDiscreteValue();
                value2.Value = start.Date.ToString(DATE_FOMAT);
                value3.Value = end.Date.ToString(DATE_FOMAT);
                parameterFieldInfo["@StartDate"].CurrentValues.Add(value2);
                parameterFieldInfo["@EndDate"].CurrentValues.Add(value3);
                OnReportCompleted(50);
                // Count is wrapped in iif(IsNull(...), 0, ...) so an item without batch rows shows
                // 0 instead of a null sum. Rows are sorted by TypeCode only, and items with
                // IsUnSell set or IDs ending in an asterisk are skipped.
                string commandText = string.Format("SELECT(select Name from BaseInfo Where (MdsType='Z' and NodeType='FL' and Code=MdcChsRoom.TypeCode)) as Type,\r\n                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=MdcChsRoom.UnitCode)) as Unit,\r\n                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='CD' and Code=MdcChsRoom.ProductionAreaCode)) as ProductionArea\r\n                                                      ,(select top 1 InPrice from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc)  as InPrice\r\n                                                      ,(select top 1 OutPrice from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc)  as OutPrice\r\n                                                      ,(select top 1 SupplyFactoryCode from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc)  as SupplyFactoryCode        \r\n                                                      ,(select top 1 PriceCode from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc)  as PriceCode                                                                                                          \r\n                                                      ,(select Name from BaseInfo Where (MdsType='Z' and NodeType='GY' and Code=(select top 1 SupplyFactoryCode from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc))) as SupplyFactory\r\n                                                      ,(select iif( IsNull(sum(Count)), 0, sum(Count) )  from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID)  as [Count]\r\n                                                     ,MdcChsRoom.ID,Name,TypeCode,ChsCode,UnitCode,Standards,ProductionAreaCode,MinStorage,MaxStorage\r\n                                                      ,InStorageDate,MaintenancePerson,MaintenanceCount,MaintenanceDate,MaintenanceInfo,[Memo]\r\n                                                    FROM MdcChsMaintenance LEFT OUTER JOIN\r\n                                               MdcChsRoom ON  MdcChsMaintenance.ChsMdcID =  MdcChsRoom.ID where IsUnSell=0 and MdcChsMaintenance.ChsMdcID not like '%*'  and   MaintenanceDate>=cdate('{0}') and MaintenanceDate<=cdate('{1}')  order by TypeCode", start.Date.ToString(), end.Date.ToString());
                reportDocument.SetDataSource(SQLHelper.ExecuteDataTable(commandText, null));
                OnReportCompleted(75);
                Show(title, false);
            }
            catch (Exception exception)
            {
                Dispose();
                OnReportCompleted(100);
                throw exception;
            }
        }

        /// <summary>
        /// Price tags for MdcChs items with one of four layouts. The caller's title becomes both
        /// ReportTitle and the window caption. The first progress step comes after the layout
        /// lookup, inside the try block.
        /// </summary>
        public static void MdcChsPriceTagReport(BRIMETEC_PaperSize paperSize, string title, string style)
        {
            try
            {
                string reportName = "MdcChsPriceTagReport.rpt";
                // style picks the .rpt file. Any value other than the four listed cases, null
                // included, keeps the file of the first style.
                switch (style)
                {
                    case "样式一":
                        reportName = "MdcChsPriceTagReport.rpt";
                        break;

                    case "样式二":
                        reportName = "MdcChsPriceTagReport_1.rpt";
                        break;

                    case "样式三":
                        reportName = "MdcChsPriceTagReport_2.rpt";
                        break;

                    case "样式四":
                        reportName = "MdcChsPriceTagReport_3.rpt";
                        break;
                }
                OnReportCompleted(0);
                CurReportViewer = new CrystalReportViewer();
                reportDocument = new ReportDocument();
                OnReportCompleted(5);
                // Layout files live in a PriceTag folder below the paper-size folder, so the
                // backslash between the two parts is written here.
                reportDocument.Load(GetReportPath(paperSize) + "PriceTag\\" + reportName);
                if (SysDispositionFCD.ReportPrinter != SysDispositionFCD.DEFAULT_PRINTER)
                {
                    reportDocument.PrintOptions.PrinterName = SysDispositionFCD.ReportPrinter;
                    reportDocument.PrintOptions.PaperSize = (PaperSize) SysDispositionFCD.A4_RawKind;
                }
                OnReportCompleted(15);
                OnReportCompleted(20);
                CurReportViewer.ReportSource = reportDocument;
                ParameterFields parameterFieldInfo = CurReportViewer.ParameterFieldInfo;
                ParameterValues values = new ParameterValues();
                ParameterDiscreteValue value = new ParameterDiscreteValue();
                OnReportCompleted(30);
                value.Value = title;
                values.Add(value);
                OnReportCompleted(40);
                ParameterField field = parameterFieldInfo["ReportTitle"];
                field.CurrentValues = values;
                OnReportCompleted(50);
                // No filter: every row of MdcChsPriceTag becomes a tag. This call uses the
                // SQLHelper overload that takes only the command text.
                string selectCmd = "SELECT * from MdcChsPriceTag";
                reportDocument.SetDataSource(SQLHelper.ExecuteDataTable(selectCmd));
                OnReportCompleted(75);
                Show(title, false);
            }
            catch (Exception exception)
            {
                Dispose();
                OnReportCompleted(100);
                throw exception;
            }
        }

        /// <summary>
        /// Bar-code version of the maintenance report, reading MdcMaintenance joined to MdcRoom.
        /// Supplier, in-storage date, effective date and batch number come from the newest MdcBatch
        /// row. The drug form name comes from BaseInfo NodeType JX. Count falls back to 0 when the
        /// item has no batches.
        /// </summary>
        public static void MdcMaintenanceReport(BRIMETEC_PaperSize paperSize, DateTime start, DateTime end)
        {
            OnReportCompleted(0);
            try
            {
                CurReportViewer = new CrystalReportViewer();
                string title = "药品养护记录表";
                reportDocument = new ReportDocument();
                OnReportCompleted(5);
                reportDocument.Load(GetReportPath(paperSize) + "MdcMaintenanceReport.rpt");
                if (SysDispositionFCD.ReportPrinter != SysDispositionFCD.DEFAULT_PRINTER)
                {
                    reportDocument.PrintOptions.PrinterName = SysDispositionFCD.ReportPrinter;
                    reportDocument.PrintOptions.PaperSize = (PaperSize) SysDispositionFCD.A4_RawKind;
                }
                OnReportCompleted(15);
                OnReportCompleted(20);
                CurReportViewer.ReportSource = reportDocument;
                ParameterFields parameterFieldInfo = CurReportViewer.ParameterFieldInfo;
                ParameterValues currentValues = new ParameterValues();
                ParameterDiscreteValue value = new ParameterDiscreteValue();
                OnReportCompleted(30);
                value.Value = title;
                currentValues.Add(value);
                OnReportCompleted(40);
                ParameterField field = parameterFieldInfo["ReportTitle"];
                field.CurrentValues = currentValues;
                ParameterDiscreteValue value2 = new ParameterDiscreteValue();
                ParameterDiscreteValue value3 = new ParameterDiscreteValue();
                value2.Value = start.Date.ToString(DATE_FOMAT);
                value3.Value = end.Date.ToString(DATE_FOMAT);
                parameterFieldInfo["@StartDate"].CurrentValues.Add(value2);
                parameterFieldInfo["@EndDate"].CurrentValues.Add(value3);
                OnReportCompleted(50);
                string commandText = string.Format("SELECT(select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcRoom.TypeCode)) as Type,\r\n                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcRoom.UnitCode)) as Unit,\r\n                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcRoom.ProductionFactoryCode)) as ProductionFactory                                                    \r\n                                                      ,(select top 1 SupplyFactoryCode from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as SupplyFactoryCode\r\n                                                        ,(select top 1 InStorageDate from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as InStorageDate\r\n                                                       ,(select top 1 iif(format(EffectiveDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(EffectiveDate)) as EffectiveDate   from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc)  as EffectiveDate\r\n                                                       ,(select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=(select top 1 SupplyFactoryCode from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc))) as SupplyFactory\r\n                                                      ,(select iif( IsNull(sum(Count)), 0, sum(Count) )  from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode)  as [Count] ,MdcRoom.BarCode,Name,TypeCode,ChsCode,MdcRoom.UnitCode,LicenseTitle,Standards,ProductionFactoryCode                                                  \r\n                                                        ,(SELECT Name  FROM BaseInfo  WHERE (MdsType = 'X' AND NodeType = 'JX' AND   Code = MdcRoom.DrugFormCode)) AS DrugForm                                                      \r\n                                                        ,(select top 1 BatchNumber from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc) as BatchNumber                                                       \r\n                                                        ,InStorageDate,MaintenancePerson,MaintenanceCount,MaintenanceDate,MaintenanceInfo,[Memo],BatchNumber\r\n                                                    FROM MdcMaintenance LEFT OUTER JOIN\r\n                                               MdcRoom ON  MdcMaintenance.BarCode =  MdcRoom.BarCode where IsUnSell=0 and MdcMaintenance.BarCode not like '%*'  and   MaintenanceDate>=cdate('{0}') and MaintenanceDate<=cdate('{1}')  order by TypeCode", start.Date.ToString(), end.Date.ToString());
                reportDocument.SetDataSource(SQLHelper.ExecuteDataTable(commandText, null));
                OnReportCompleted(75);
                Show(title, false);
            }
            catch (Exception exception)
            {
                Dispose();
                OnReportCompleted(100);
                throw exception;
            }
        }

        /// <summary>
        /// Stock list of every MdcChs item with IsUnSell 0, shown with the group tree. The
        /// drill-down handler is attached to the new viewer before loading, so drilling into a
        /// subreport in this window fills it with batch rows.
        /// </summary>
        public static void MdcChsRoomReport(BRIMETEC_PaperSize paperSize)
        {
            OnReportCompleted(0);
            try
            {
                CurReportViewer = new CrystalReportViewer();
                string title = "中药库存清单";
                CurReportViewer.DrillDownSubreport += new DrillSubreportEventHandler(ReportTemplate.MdcChsRoom_DrillDownSubreport);
                reportDocument = new ReportDocument();
                OnReportCompleted(5);
                reportDocument.Load(GetReportPath(paperSize) + "MdcChsRoomReport.rpt");
                OnReportCompleted(15);
                if (SysDispositionFCD.ReportPrinter != SysDispositionFCD.DEFAULT_PRINTER)
                {
                    reportDocument.PrintOptions.PrinterName = SysDispositionFCD.ReportPrinter;
                    reportDocument.PrintOptions.PaperSize = (PaperSize) SysDispositionFCD.A4_RawKind;
                }
                OnReportCompleted(20);
                CurReportViewer.ReportSource = reportDocument;
                ParameterFields parameterFieldInfo = CurReportViewer.ParameterFieldInfo;
                ParameterValues currentValues = new ParameterValues();
                ParameterDiscreteValue value = new ParameterDiscreteValue();
                OnReportCompleted(30);
                value.Value = title;
                currentValues.Add(value);
                OnReportCompleted(40);
                ParameterField field = parameterFieldInfo["ReportTitle"];
                field.CurrentValues = currentValues;
                ParameterDiscreteValue value2 = new ParameterDiscreteValue();
                value2.Value = RegisterInfo.Drugstore;
                parameterFieldInfo["Company"].CurrentValues.Add(value2);
                OnReportCompleted(50);
                // COUNT sums the item's batches, and Cost sums COUNT*InPrice over them, while
                // InPrice and supplier come from the newest batch. Example: batches of 10 at 2 and
                // of 5 at 3, the second being newer, give COUNT 15, Cost 35 and InPrice 3.
                string selectCmd = "SELECT (SELECT Name FROM BaseInfo WHERE (MdsType = 'Z' AND NodeType = 'FL' AND  Code = MdcChsRoom.TypeCode)) AS Type,\r\n                                    (SELECT Name  FROM BaseInfo WHERE (MdsType = 'Z' AND NodeType = 'DW' AND  Code = MdcChsRoom.UnitCode)) AS Unit,\r\n                                    (SELECT Name  FROM BaseInfo WHERE (MdsType = 'Z' AND NodeType = 'CD' AND  Code = MdcChsRoom.ProductionAreaCode)) AS ProductionArea,\r\n                                    (SELECT TOP 1 InPrice  FROM MdcChsBatch   WHERE MdcChsBatch.ID = MdcChsRoom.ID   ORDER BY InStorageDate DESC) AS InPrice,\r\n                                    (SELECT Name  FROM BaseInfo  WHERE (MdsType = 'Z' AND NodeType = 'GY' AND Code = (SELECT TOP 1 SupplyFactoryCode   FROM MdcChsBatch  WHERE MdcChsBatch.ID = MdcChsRoom.ID  ORDER BY InStorageDate DESC))) AS SupplyFactory,\r\n                                    (SELECT SUM(COUNT)  FROM MdcChsBatch   WHERE MdcChsBatch.ID = MdcChsRoom.ID) AS [COUNT],\r\n                                    (SELECT SUM(COUNT * InPrice) FROM MdcChsBatch  WHERE MdcChsBatch.ID = MdcChsRoom.ID) AS Cost, ID, Name, Standards\r\n                             FROM MdcChsRoom WHERE IsUnSell = 0";
                reportDocument.SetDataSource(SQLHelper.ExecuteDataTable(selectCmd, null));
                OnReportCompleted(75);
                Show(title, true);
            }
            catch (Exception exception)
            {
                Dispose();
                OnReportCompleted(100);
                throw exception;
            }
        }

        /// <summary>
        /// Fills the first subreport of the drilled document. The query has no WHERE clause, so
        /// every MdcChsBatch row is handed over, with Cost as InPrice times Count per batch.
        /// </summary>
        private static void MdcChsRoom_DrillDownSubreport(object source, DrillSubreportEventArgs e)
        {
            string selectCmd = "SELECT   InStorageDate, ID,InPrice,[Count],InCount,(inPrice*[Count]) as Cost   FROM MdcChsBatch";
            ReportDocument document = GetViewerDocument(source);
            document.Subreports[0].SetDataSource(SQLHelper.ExecuteDataTable(selectCmd));
        }

        /// <summary>
        /// Finds the document behind a drill-down event by walking up the Parent chain from the
        /// source until a CrystalReportViewer is reached. If the source is not a control, or no
        /// viewer is among its ancestors, it uses CurReportViewer, which holds the newest report
        /// rather than the window clicked. Returns null when the viewer's ReportSource is not a
        /// ReportDocument.
        /// </summary>
        private static ReportDocument GetViewerDocument(object source)
        {
            Control control = source as Control;
            while (control != null && !(control is CrystalReportViewer))
            {
                control = control.Parent;
            }
            CrystalReportViewer viewer = (control as CrystalReportViewer) ?? CurReportViewer;
            return viewer.ReportSource as ReportDocument;
        }

        /// <summary>
        /// Bar-code counterpart of the MdcChs price tag report, reading every row of MdcPriceTag.
        /// The layout lookup here sits before the try block; it only assigns strings, so the same
        /// work is covered by the failure handling.
        /// </summary>
        public static void MdcPriceTagReport(BRIMETEC_PaperSize paperSize, string title, string style)
        {
            string reportName = "MdcPriceTagReport.rpt";
            switch (style)
            {
                case "样式一":
                    reportName = "MdcPriceTagReport.rpt";
                    break;

                case "样式二":
                    reportName = "MdcPriceTagReport_1.rpt";
                    break;

                case "样式三":
                    reportName = "MdcPriceTagReport_2.rpt";
                    break;

                case "样式四":
                    reportName = "MdcPriceTagReport_3.rpt";
                    break;
            }
            try
            {
                OnReportCompleted(0);
                CurReportViewer = new CrystalReportViewer();
                reportDocument = new ReportDocument();
                OnReportCompleted(5);
                reportDocument.Load(GetReportPath(paperSize) + "PriceTag\\" + reportName);
                if (SysDispositionFCD.ReportPrinter != SysDispositionFCD.DEFAULT_PRINTER)
                {
                    reportDocument.PrintOptions.PrinterName = SysDispositionFCD.ReportPrinter;
                    reportDocument.PrintOptions.PaperSize = (PaperSize) SysDispositionFCD.A4_RawKind;
                }
                OnReportCompleted(15);
                OnReportCompleted(20);
                CurReportViewer.ReportSource = reportDocument;
                ParameterFields parameterFieldInfo = CurReportViewer.ParameterFieldInfo;
                ParameterValues values = new ParameterValues();
                ParameterDiscreteValue value = new ParameterDiscreteValue();
                OnReportCompleted(30);
                value.Value = title;
                values.Add(value);
                OnReportCompleted(40);
                ParameterField field = parameterFieldInfo["ReportTitle"];
                field.CurrentValues = values;
                OnReportCompleted(50);
                string selectCmd = "SELECT * from MdcPriceTag";
                reportDocument.SetDataSource(SQLHelper.ExecuteDataTable(selectCmd));
                OnReportCompleted(75);
                Show(title, false);
            }
            catch (Exception exception)
            {
                Dispose();
                OnReportCompleted(100);
                throw exception;
            }
        }

        /// <summary>
        /// Stock list of all MdcRoom items with IsUnSell 0, with a drill-down into batches. Here
        /// ReportSource is assigned before the printer settings; both steps act on the same
        /// document object.
        /// </summary>
        public static void MdcRoomReport(BRIMETEC_PaperSize paperSize)
        {
            try
            {
                OnReportCompleted(0);
                CurReportViewer = new CrystalReportViewer();
                CurReportViewer.DrillDownSubreport += new DrillSubreportEventHandler(ReportTemplate.MdcRoom_DrillDownSubreport);
                string title = "药品库存清单";
                reportDocument = new ReportDocument();
                OnReportCompleted(5);
                reportDocument.Load(GetReportPath(paperSize) + "MdcRoomReport.rpt");
                OnReportCompleted(10);
                CurReportViewer.ReportSource = reportDocument;
                if (SysDispositionFCD.ReportPrinter != SysDispositionFCD.DEFAULT_PRINTER)
                {
                    reportDocument.PrintOptions.PrinterName = SysDispositionFCD.ReportPrinter;
                    reportDocument.PrintOptions.PaperSize = (PaperSize) SysDispositionFCD.A4_RawKind;
                }
                OnReportCompleted(20);
                ParameterFields parameterFieldInfo = CurReportViewer.ParameterFieldInfo;
                OnReportCompleted(30);
                ParameterValues currentValues = new ParameterValues();
                ParameterDiscreteValue value = new ParameterDiscreteValue();
                value.Value = title;
                currentValues.Add(value);
                OnReportCompleted(40);
                ParameterField field = parameterFieldInfo["ReportTitle"];
                field.CurrentValues = currentValues;
                ParameterDiscreteValue value2 = new ParameterDiscreteValue();
                value2.Value = RegisterInfo.Drugstore;
                parameterFieldInfo["Company"].CurrentValues.Add(value2);
                OnReportCompleted(50);
                // InPrice and EffectiveDate come from the newest batch of the bar code, while
                // COUNT and Cost are summed over all batches, as in the MdcChs stock list. An
                // EffectiveDate equal to the fixed date, in either its formatted or its cstr form,
                // comes back empty.
                string selectCmd = "SELECT (SELECT Name  FROM BaseInfo  WHERE (MdsType = 'X' AND NodeType = 'FL' AND Code = MdcRoom.TypeCode)) AS Type,\r\n                                      (SELECT Name  FROM BaseInfo   WHERE (MdsType = 'X' AND NodeType = 'DW' AND Code = MdcRoom.UnitCode))  AS Unit,\r\n                                      (SELECT Name  FROM BaseInfo   WHERE (MdsType = 'X' AND NodeType = 'SC' AND Code = MdcRoom.ProductionFactoryCode)) AS ProductionFactory,\r\n                                      (SELECT TOP 1 InPrice FROM MdcBatch  WHERE MdcBatch.BarCode = MdcRoom.BarCode ORDER BY InStorageDate DESC) AS InPrice,\r\n                                      (SELECT TOP 1 iif(format(EffectiveDate,'YYYY-MM-DD')='1753-01-01'  or cstr(EffectiveDate)='1753-1-1','' ,cstr(EffectiveDate)) as EffectiveDate  FROM MdcBatch  WHERE MdcBatch.BarCode = MdcRoom.BarCode ORDER BY InStorageDate DESC) AS EffectiveDate,\r\n                                      (SELECT Name  FROM BaseInfo WHERE (MdsType = 'X' AND NodeType = 'GY' AND Code =(SELECT TOP 1 SupplyFactoryCode FROM MdcBatch WHERE MdcBatch.BarCode = MdcRoom.BarCode ORDER BY InStorageDate DESC))) AS SupplyFactory,\r\n                                      (SELECT SUM(COUNT)     FROM MdcBatch  WHERE MdcBatch.BarCode = MdcRoom.BarCode) AS [COUNT],\r\n                                    (SELECT SUM(COUNT * InPrice)  FROM MdcBatch WHERE MdcBatch.BarCode = MdcRoom.BarCode) AS Cost, BarCode, Name, LicenseTitle, Standards FROM MdcRoom WHERE IsUnSell = 0";
                reportDocument.SetDataSource(SQLHelper.ExecuteDataTable(selectCmd, null));
                OnReportCompleted(75);
                Show(title, true);
            }
            catch (Exception exception)
            {
                Dispose();
                OnReportCompleted(100);
                throw exception;
            }
        }

        /// <summary>
        /// Hands every MdcBatch row to the first subreport of the drilled document. ProductionDate
        /// and EffectiveDate are blanked when their cstr text matches one of the two forms of the
        /// fixed date. Cost is InPrice times Count.
        /// </summary>
        private static void MdcRoom_DrillDownSubreport(object source, DrillSubreportEventArgs e)
        {
            string selectCmd = "SELECT iif( cstr(ProductionDate)='1753-01-01' or cstr(ProductionDate)='1753-1-1','' ,cstr(ProductionDate)) as ProductionDate ,  iif( cstr(EffectiveDate)='1753-01-01'  or cstr(EffectiveDate)='1753-1-1','' ,cstr(EffectiveDate)) as EffectiveDate , InStorageDate ,BarCode, InPrice, BatchNumber,  [Count], InCount,InPrice*[Count] as Cost FROM MdcBatch";
            ReportDocument document = GetViewerDocument(source);
            document.Subreports[0].SetDataSource(SQLHelper.ExecuteDataTable(selectCmd, null));
        }

        /// <summary>
        /// Consumption detail for one member card between two dates. Rows are staged in the
        /// MemberConsumptionReport table by three inserts, read back with a computed RealPay, and
        /// then deleted. identfy and id fill the IdentityCard and CardID placeholders of each
        /// insert, and name and id are also shown as parameters. Here the title goes to a parameter
        /// called Title, and the dates go to start and end.
        /// </summary>
        public static void MemberConsumptionReport(BRIMETEC_PaperSize paperSize, DateTime startDate, DateTime endDate, string name, string identfy, string id)
        {
            OnReportCompleted(0);
            try
            {
                CurReportViewer = new CrystalReportViewer();
                string title = "诊疗卡消费明细报表";
                reportDocument = new ReportDocument();
                OnReportCompleted(5);
                reportDocument.Load(GetReportPath(paperSize) + "MemberConsumptionReport.rpt");
                if (SysDispositionFCD.ReportPrinter != SysDispositionFCD.DEFAULT_PRINTER)
                {
                    reportDocument.PrintOptions.PrinterName = SysDispositionFCD.ReportPrinter;
                    reportDocument.PrintOptions.PaperSize = (PaperSize) SysDispositionFCD.A4_RawKind;
                }
                OnReportCompleted(15);
                OnReportCompleted(20);
                CurReportViewer.ReportSource = reportDocument;
                ParameterFields parameterFieldInfo = CurReportViewer.ParameterFieldInfo;
                ParameterValues currentValues = new ParameterValues();
                ParameterDiscreteValue value = new ParameterDiscreteValue();
                OnReportCompleted(30);
                value.Value = title;
                currentValues.Add(value);
                OnReportCompleted(40);
                ParameterField field = parameterFieldInfo["Title"];
                field.CurrentValues = currentValues;
                ParameterDiscreteValue value2 = new ParameterDiscreteValue();
                ParameterDiscreteValue value3 = new ParameterDiscreteValue();
                ParameterDiscreteValue value4 = new ParameterDiscreteValue();
                ParameterDiscreteValue value5 = new ParameterDiscreteValue();
                value2.Value = startDate.ToString(DATE_FOMAT);
                value3.Value = endDate.ToString(DATE_FOMAT);
                value5.Value = id;
                value4.Value = name;
                parameterFieldInfo["start"].CurrentValues.Add(value2);
                parameterFieldInfo["end"].CurrentValues.Add(value3);
                parameterFieldInfo["name"].CurrentValues.Add(value4);
                parameterFieldInfo["CardID"].CurrentValues.Add(value5);
                OnReportCompleted(45);
                // Clearing first means the read below sees only rows inserted by this run. If a
                // later step fails, the staged rows stay until the next run clears them.
                SQLHelper.ExecuteNonQuery(CommandType.Text, "delete from MemberConsumptionReport", null);
                OnReportCompleted(50);
                // Fee items are RetailFees lines whose ItemID has fewer than four characters,
                // linked to the card through MemberConsumption. Their type and department names
                // come from OutPatientsFees and BaseInfo. The dates go into cdate as default
                // DateTime text, and the two placeholders are filled by position, IdentityCard
                // first and then CardID.
                string commandText = string.Format("insert into MemberConsumptionReport(MdcType,ConsumptionID , ID ,RetailDate ,Name  ,ProductionFactoryName ,Unit ,OutPrice ,Discount ,[Count])\r\n                                                    select    (select Name from BaseInfo   WHERE MdsType='M' AND NodeType='LB' and Code=(select  TypeCode  from OutPatientsFees where Code=RetailFees.ItemID )) as MdcType ,MemberConsumption.ConsumptionID ,ItemID as ID,\r\n                                                    RetailFees.PayDate,\r\n                                                    (select  Name  from OutPatientsFees where Code=RetailFees.ItemID) as Name,\r\n                                                     (select Name from BaseInfo   WHERE MdsType='M' AND NodeType='KS' and Code=(select  SubjectStudioCode  from OutPatientsFees where Code=RetailFees.ItemID )) as ProductionFactoryName,\r\n                                                    (select  Unit  from OutPatientsFees where Code=RetailFees.ItemID) as Unit,RetailFees.Price ,RetailFees.Discount,RetailFees.Count\r\n                                           from MemberConsumption, RetailFees where MemberConsumption.ConsumptionID=RetailFees.FeesID and len(RetailFees.ItemID )<4  and PayDate>=cdate('{0}') and PayDate<=cdate('{1}')   and IdentityCard =? and CardID=?", new object[] { startDate.Date, endDate.Date });
                SQLHelper.ExecuteNonQuery(CommandType.Text, commandText, new OleDbParameter[] { new OleDbParameter("@IdentityCard", identfy ?? string.Empty), new OleDbParameter("@CardID", id ?? string.Empty) });
                // Drug lines: card fee lines whose ItemID starts with X lead, through ItemID =
                // Retail.ConsumptionID, to Retail rows filtered on RetailDate. Each row is tagged
                // with the literal '药品' in MdcType.
                commandText = string.Format("insert into MemberConsumptionReport(MdcType,ConsumptionID , ID ,RetailDate ,Name  ,ProductionFactoryName ,Unit ,OutPrice ,Discount ,[Count])\r\n                                                                         select '药品',tempMemberConsumption.ConsumptionID,BarCode as ID,RetailDate, \r\n                                            (select Name from MdcRoom where MdcRoom.BarCode= Retail.BarCode) as Name,\r\n                                            (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code =(select ProductionFactoryCode from MdcRoom where MdcRoom.BarCode= Retail.BarCode) )) as ProductionFactoryName ,\r\n                                            (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code =  UnitCode )) as Unit,\r\n                                              Retail.OutPrice,Retail.Discount,Retail.Count\r\n                                              from (select * from MemberConsumption,RetailFees where MemberConsumption.ConsumptionID=RetailFees.FeesID and RetailFees.ItemID like 'X%'   and IdentityCard =? and CardID=?\r\n                                             ) tempMemberConsumption ,Retail where tempMemberConsumption.ItemID=Retail.ConsumptionID and RetailDate>=cdate('{0}') and RetailDate<=cdate('{1}')", new object[] { startDate.Date, endDate.Date });
                SQLHelper.ExecuteNonQuery(CommandType.Text, commandText, new OleDbParameter[] { new OleDbParameter("@IdentityCard", identfy ?? string.Empty), new OleDbParameter("@CardID", id ?? string.Empty) });
                OnReportCompleted(55);
                // MdcChs lines follow the same pattern: fee lines with ItemID starting with Z are
                // joined to RetailChs and MdcChsRoom, filtered on RetailDate and tagged with the
                // literal '中药'.
                commandText = string.Format("insert into MemberConsumptionReport(MdcType,ConsumptionID , ID ,RetailDate ,Name  ,ProductionFactoryName ,Unit ,OutPrice ,Discount ,[Count])\r\n                                               select '中药',tempMemberConsumption.ConsumptionID,ChsMdcID as ID,RetailDate, \r\n                                                (select Name from MdcChsRoom where MdcChsRoom.ID= RetailChs.ChsMdcID) as Name,\r\n                                                (select Name from BaseInfo Where (MdsType='Z' and NodeType='CD' and Code =(select ProductionAreaCode from MdcChsRoom where MdcChsRoom.ID= RetailChs.ChsMdcID) )) as ProductionFactoryName ,\r\n                                                (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code =  UnitCode )) as Unit,\r\n                                                  RetailChs.OutPrice,RetailChs.Discount,RetailChs.Count\r\n                                                  from  (select * from MemberConsumption,RetailFees where MemberConsumption.ConsumptionID=RetailFees.FeesID and RetailFees.ItemID like 'Z%'   and IdentityCard =? and CardID=?\r\n                                             ) tempMemberConsumption ,RetailChs where tempMemberConsumption.ItemID=RetailChs.ConsumptionID and RetailDate>=cdate('{0}') and RetailDate<=cdate('{1}')", new object[] { startDate.Date, endDate.Date });
                SQLHelper.ExecuteNonQuery(CommandType.Text, commandText, new OleDbParameter[] { new OleDbParameter("@IdentityCard", identfy ?? string.Empty), new OleDbParameter("@CardID", id ?? string.Empty) });
                OnReportCompleted(60);
                // RealPay treats Discount as a percentage: OutPrice 10, Count 2 and Discount 90
                // give 18.
                reportDocument.SetDataSource(SQLHelper.ExecuteDataTable("select *, Discount*[Count]*OutPrice/100 as RealPay from MemberConsumptionReport ", null));
                OnReportCompleted(70);
                // The report already holds its DataTable, so the staging rows can be removed
                // before the window opens.
                SQLHelper.ExecuteNonQuery(CommandType.Text, "delete from MemberConsumptionReport", null);
                OnReportCompleted(75);
                Show(title, true);
            }
            catch (Exception exception)
            {
                Dispose();
                OnReportCompleted(100);
                throw exception;
            }
        }

        /// <summary>
        /// Card top-up and repayment records entered by the logged-in user on one calendar day,
        /// shown without the group tree. The worker parameter shows UserLogin.UserName. The window
        /// opens after progress 70, one step earlier than most reports.
        /// </summary>
        public static void MemberFillCashReport(BRIMETEC_PaperSize paperSize, DateTime date)
        {
            OnReportCompleted(0);
            OnReportCompleted(5);
            try
            {
                CurReportViewer = new CrystalReportViewer();
                string title = "诊疗卡充值还款记录报表";
                reportDocument = new ReportDocument();
                OnReportCompleted(10);
                reportDocument.Load(GetReportPath(paperSize) + "MemberFillCashReport.rpt");
                OnReportCompleted(20);
                if (SysDispositionFCD.ReportPrinter != SysDispositionFCD.DEFAULT_PRINTER)
                {
                    reportDocument.PrintOptions.PrinterName = SysDispositionFCD.ReportPrinter;
                    reportDocument.PrintOptions.PaperSize = (PaperSize) SysDispositionFCD.A4_RawKind;
                }
                OnReportCompleted(30);
                CurReportViewer.ReportSource = reportDocument;
                ParameterFields parameterFieldInfo = CurReportViewer.ParameterFieldInfo;
                ParameterValues currentValues = new ParameterValues();
                ParameterDiscreteValue value = new ParameterDiscreteValue();
                OnReportCompleted(40);
                value.Value = UserLogin.UserName;
                currentValues.Add(value);
                OnReportCompleted(50);
                ParameterField field = parameterFieldInfo["worker"];
                field.CurrentValues = currentValues;
                OnReportCompleted(60);
                ReportDocument document = reportDocument;
                // The day is matched through YEAR, MONTH and DAY of FillDate, so its time of day
                // is ignored. Sex 0 maps to one label and any other value to the other. CardState
                // 1 and 2 each get their own label, and every other state gets the third. A
                // Birthday equal to the fixed date in the iif is shown empty.
                string selectCmd = string.Format("SELECT  iif(format(Birthday,'YYYY-MM-DD')='1753-01-01','' ,cstr(Birthday)) as Birthday,                                                  \r\n                                                      iif(Sex=0 ,'女','男')  as Sex,iif(Cstr(CardState)=1 ,'挂失', iif(Cstr(CardState)=2 ,'注销','正常')) as  Card_State,\r\n                                                     MemberCard.ID,Name,MemberCard.IdentityCard,Telephone,Mobilephone,Address,IsEffective,MemberCard.Cash,Fraction,Discount,Remarks, MemberFillCash.Cash AS FillCash,FillDate\r\n                                            FROM MemberFillCash INNER JOIN      MemberCard ON MemberFillCash.IdentityCard = MemberCard.IdentityCard  \r\n                                            WHERE (MemberFillCash.Worker = ? or MemberFillCash.Worker = ?) AND (YEAR(FillDate) ='{0}') AND (MONTH(FillDate) = '{1}') AND  (DAY(FillDate) = '{2}')", date.Year, date.Month, date.Day);
                // The two placeholders take the user ID prefixed with C and with H, so records
                // stored under either worker code match. A user ID of 7 matches Worker C7 or H7.
                document.SetDataSource(SQLHelper.ExecuteDataTable(selectCmd, new OleDbParameter[] { new OleDbParameter("@CashWorker", "C" + UserLogin.UserID), new OleDbParameter("@RepayWorker", "H" + UserLogin.UserID) }));
                OnReportCompleted(70);
                Show(title, false);
            }
            catch (Exception exception)
            {
                Dispose();
                OnReportCompleted(100);
                throw exception;
            }
        }

        /// <summary>
        /// Outbound report for MdcChs items. id, outType and shop only appear as report parameters,
        /// together with Company. The query reads every row of OutMdcChsStorage joined to its item,
        /// without filtering by them.
        /// </summary>
        public static void OutMdcChsStorageReport(BRIMETEC_PaperSize paperSize, string id, string outType, string shop)
        {
            try
            {
                OnReportCompleted(0);
                CurReportViewer = new CrystalReportViewer();
                string title = "中药出库报表";
                reportDocument = new ReportDocument();
                OnReportCompleted(5);
                reportDocument.Load(GetReportPath(paperSize) + "OutMdcChsStorageReport.rpt");
                OnReportCompleted(10);
                if (SysDispositionFCD.ReportPrinter != SysDispositionFCD.DEFAULT_PRINTER)
                {
                    reportDocument.PrintOptions.PrinterName = SysDispositionFCD.ReportPrinter;
                    reportDocument.PrintOptions.PaperSize = (PaperSize) SysDispositionFCD.A4_RawKind;
                }
                OnReportCompleted(20);
                CurReportViewer.ReportSource = reportDocument;
                ParameterFields parameterFieldInfo = CurReportViewer.ParameterFieldInfo;
                OnReportCompleted(30);
                ParameterValues currentValues = new ParameterValues();
                ParameterDiscreteValue value = new ParameterDiscreteValue();
                value.Value = title;
                currentValues.Add(value);
                OnReportCompleted(40);
                ParameterField field = parameterFieldInfo["ReportTitle"];
                field.CurrentValues = currentValues;
                ParameterDiscreteValue value2 = new ParameterDiscreteValue();
                ParameterDiscreteValue value3 = new ParameterDiscreteValue();
                ParameterDiscreteValue value4 = new ParameterDiscreteValue();
                ParameterDiscreteValue value5 = new ParameterDiscreteValue();
                value2.Value = RegisterInfo.Drugstore;
                value3.Value = id;
                value4.Value = outType;
                value5.Value = shop;
                parameterFieldInfo["Company"].CurrentValues.Add(value2);
                parameterFieldInfo["ID"].CurrentValues.Add(value3);
                parameterFieldInfo["OutType"].CurrentValues.Add(value4);
                parameterFieldInfo["ConnectShop"].CurrentValues.Add(value5);
                OnReportCompleted(50);
                // TOP 1 with an ascending ORDER BY InStorageDate takes InPrice, supplier and
                // in-storage date from the item's oldest batch, unlike the stock lists, which use
                // the newest. Pay is OutPrice times SellCount for each outbound row. The inner
                // join drops outbound rows without an item.
                string selectCmd = "SELECT (SELECT Name FROM BaseInfo  WHERE (MdsType = 'Z' AND NodeType = 'FL' AND  Code = MdcChsRoom.TypeCode)) AS Type,\r\n                                          (SELECT Name FROM BaseInfo  WHERE (MdsType = 'Z' AND NodeType = 'DW' AND  Code = MdcChsRoom.UnitCode)) AS Unit,\r\n                                          (SELECT Name FROM BaseInfo  WHERE (MdsType = 'Z' AND NodeType = 'CD' AND  Code = MdcChsRoom.ProductionAreaCode)) AS ProductionArea,\r\n                                          (SELECT TOP 1 InPrice   FROM MdcChsBatch   WHERE MdcChsBatch.ID = MdcChsRoom.ID   ORDER BY InStorageDate) AS InPrice,\r\n                                          (SELECT TOP 1 SupplyFactoryCode   FROM MdcChsBatch   WHERE MdcChsBatch.ID = MdcChsRoom.ID  ORDER BY InStorageDate) AS SupplyFactoryCode,\r\n                                          (SELECT TOP 1 InStorageDate  FROM MdcChsBatch  WHERE MdcChsBatch.ID = MdcChsRoom.ID  ORDER BY InStorageDate) AS InStorageDate,\r\n                                          (SELECT Name  FROM BaseInfo   WHERE (MdsType = 'Z' AND NodeType = 'GY' AND Code = (SELECT TOP 1 SupplyFactoryCode\r\n                                                  FROM MdcChsBatch  WHERE MdcChsBatch.ID = MdcChsRoom.ID  ORDER BY InStorageDate))) AS SupplyFactory,\r\n                                          (SELECT SUM(COUNT)    FROM MdcChsBatch  WHERE MdcChsBatch.ID = MdcChsRoom.ID) AS [COUNT], ID, Name, TypeCode, \r\n                                      ChsCode, UnitCode, Standards, ProductionAreaCode, OutMdcChsStorage.OutPrice,  OutMdcChsStorage.SellCount, (OutPrice * SellCount) AS Pay\r\n                                FROM MdcChsRoom INNER JOIN    OutMdcChsStorage ON MdcChsRoom.ID = OutMdcChsStorage.ChsMdcID";
                reportDocument.SetDataSource(SQLHelper.ExecuteDataTable(selectCmd, null));
                OnReportCompleted(75);
                Show(title, false);
            }
            catch (Exception exception)
            {
                Dispose();
                OnReportCompleted(100);
                throw exception;
            }
        }

        /// <summary>
        /// Bar-code outbound report. As in the MdcChs version, id, outType and shop only feed
        /// report parameters, and the whole OutMdcStorage table is read.
        /// </summary>
        public static void OutMdcStorageReport(BRIMETEC_PaperSize paperSize, string id, string outType, string shop)
        {
            OnReportCompleted(0);
            try
            {
                CurReportViewer = new CrystalReportViewer();
                string title = "药品出库报表";
                reportDocument = new ReportDocument();
                OnReportCompleted(5);
                reportDocument.Load(GetReportPath(paperSize) + "OutMdcStorageReport.rpt");
                OnReportCompleted(10);
                if (SysDispositionFCD.ReportPrinter != SysDispositionFCD.DEFAULT_PRINTER)
                {
                    reportDocument.PrintOptions.PrinterName = SysDispositionFCD.ReportPrinter;
                    reportDocument.PrintOptions.PaperSize = (PaperSize) SysDispositionFCD.A4_RawKind;
                }
                OnReportCompleted(20);
                CurReportViewer.ReportSource = reportDocument;
                ParameterFields parameterFieldInfo = CurReportViewer.ParameterFieldInfo;
                OnReportCompleted(30);
                ParameterValues currentValues = new ParameterValues();
                ParameterDiscreteValue value = new ParameterDiscreteValue();
                value.Value = title;
                currentValues.Add(value);
                OnReportCompleted(40);
                ParameterField field = parameterFieldInfo["ReportTitle"];
                field.CurrentValues = currentValues;
                ParameterDiscreteValue value2 = new ParameterDiscreteValue();
                ParameterDiscreteValue value3 = new ParameterDiscreteValue();
                ParameterDiscreteValue value4 = new ParameterDiscreteValue();
                ParameterDiscreteValue value5 = new ParameterDiscreteValue();
                value2.Value = RegisterInfo.Drugstore;
                value3.Value = id;
                value4.Value = outType;
                value5.Value = shop;
                parameterFieldInfo["Company"].CurrentValues.Add(value2);
                parameterFieldInfo["ID"].CurrentValues.Add(value3);
                parameterFieldInfo["OutType"].CurrentValues.Add(value4);
                parameterFieldInfo["ConnectShop"].CurrentValues.Add(value5);
                OnReportCompleted(50);
                // Price, supplier, dates and batch number come from the oldest MdcBatch row of the
                // bar code. Effective and production dates that format as the fixed date come back
                // empty. The drug form name is looked up under NodeType JX, and Pay is OutPrice
                // times SellCount.
                string selectCmd = "SELECT (SELECT Name FROM BaseInfo WHERE (MdsType = 'X' AND NodeType = 'FL' AND Code = MdcRoom.TypeCode))   AS Type,\r\n                                      (SELECT Name   FROM BaseInfo  WHERE (MdsType = 'X' AND NodeType = 'DW' AND Code = MdcRoom.UnitCode))  AS Unit,\r\n                                      (SELECT Name   FROM BaseInfo  WHERE (MdsType = 'X' AND NodeType = 'SC' AND Code = MdcRoom.ProductionFactoryCode)) AS ProductionFactory,\r\n                                      (SELECT TOP 1 InPrice FROM MdcBatch  WHERE MdcBatch.BarCode = MdcRoom.BarCode ORDER BY InStorageDate) AS InPrice,\r\n                                      (SELECT TOP 1 SupplyFactoryCode FROM MdcBatch WHERE MdcBatch.BarCode = MdcRoom.BarCode ORDER BY InStorageDate) AS SupplyFactoryCode,\r\n                                      (SELECT TOP 1 InStorageDate FROM MdcBatch WHERE MdcBatch.BarCode = MdcRoom.BarCode  ORDER BY InStorageDate) AS InStorageDate,\r\n                                      (SELECT TOP 1  iif( format(EffectiveDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(EffectiveDate)) as EffectiveDate FROM MdcBatch WHERE MdcBatch.BarCode = MdcRoom.BarCode  ORDER BY InStorageDate ) AS EffectiveDate,\r\n                                      (SELECT TOP 1 iif( format(ProductionDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(ProductionDate)) as ProductionDate  FROM MdcBatch WHERE MdcBatch.BarCode = MdcRoom.BarCode ORDER BY InStorageDate ) AS ProductionDate,\r\n                                      (SELECT TOP 1 BatchNumber FROM MdcBatch WHERE MdcBatch.BarCode = MdcRoom.BarCode ORDER BY InStorageDate ) AS BatchNumber,\r\n                                      (SELECT Name  FROM BaseInfo  WHERE (MdsType = 'X' AND NodeType = 'GY' AND Code =(SELECT TOP 1 SupplyFactoryCode FROM MdcBatch WHERE MdcBatch.BarCode = MdcRoom.BarCode ORDER BY InStorageDate))) AS SupplyFactory,\r\n                                      (SELECT SUM(COUNT)  FROM MdcBatch  WHERE MdcBatch.BarCode = MdcRoom.BarCode) AS [COUNT],\r\n                                      (SELECT Name  FROM BaseInfo  WHERE (MdsType = 'X' AND NodeType = 'JX' AND   Code = MdcRoom.DrugFormCode)) AS DrugForm, DrugFormCode, \r\n                                      OutMdcStorage.BarCode, Name, TypeCode, ChsCode, UnitCode, LicenseTitle,  Standards, ProductionFactoryCode, OutMdcStorage.OutPrice, \r\n                                      OutMdcStorage.SellCount,  (OutMdcStorage.OutPrice * OutMdcStorage.SellCount) AS Pay\r\n                                 FROM OutMdcStorage INNER JOIN    MdcRoom ON OutMdcStorage.BarCode = MdcRoom.BarCode";
                reportDocument.SetDataSource(SQLHelper.ExecuteDataTable(selectCmd, null));
                OnReportCompleted(75);
                Show(title, false);
            }
            catch (Exception exception)
            {
                Dispose();
                OnReportCompleted(100);
                throw exception;
            }
        }

        /// <summary>
        /// Sales of one batch, identified by bar code and in-storage date, together with their
        /// prescription registrations. Progress reaches 70 before the window opens.
        /// </summary>
        public static void RegisterMdcBatchPrescribe(BRIMETEC_PaperSize paperSize, string barCode, DateTime inDate)
        {
            OnReportCompleted(0);
            OnReportCompleted(5);
            try
            {
                CurReportViewer = new CrystalReportViewer();
                string title = "处方药登记批次销售报表";
                reportDocument = new ReportDocument();
                OnReportCompleted(10);
                reportDocument.Load(GetReportPath(paperSize) + "RegisterMdcBatchPrescribeReport.rpt");
                OnReportCompleted(20);
                if (SysDispositionFCD.ReportPrinter != SysDispositionFCD.DEFAULT_PRINTER)
                {
                    reportDocument.PrintOptions.PrinterName = SysDispositionFCD.ReportPrinter;
                    reportDocument.PrintOptions.PaperSize = (PaperSize) SysDispositionFCD.A4_RawKind;
                }
                OnReportCompleted(30);
                CurReportViewer.ReportSource = reportDocument;
                ParameterFields parameterFieldInfo = CurReportViewer.ParameterFieldInfo;
                ParameterValues currentValues = new ParameterValues();
                ParameterDiscreteValue value = new ParameterDiscreteValue();
                OnReportCompleted(40);
                value.Value = title;
                currentValues.Add(value);
                OnReportCompleted(50);
                ParameterField field = parameterFieldInfo["ReportTitle"];
                field.CurrentValues = currentValues;
                OnReportCompleted(60);
                // The inner query joins Retail to RegisterPrescribe on ConsumptionID and keeps
                // lines for the bar code at inDate's midnight. The outer query adds name, batch
                // number, unit and factory from the matching InStorageHistory row. Sex is tested
                // as a boolean, with a true value taking the first label. barCode fills the only
                // placeholder.
                string commandText = string.Format("select InStorageHistory.Name as MdcName,BatchNumber,iif( Sex ,'女' ,'男') as Sex ,                                        \r\n                                        (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code =UnitCode)) as Unit ,\r\n                                          (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code =ProductionFactoryCode )) as ProductionFactory ,\r\n                             TempRetail.* from InStorageHistory, ( select BarCode,[Count],RetailDate,InStorageDate, RegisterPrescribe.* from   Retail,RegisterPrescribe where Retail.ConsumptionID=RegisterPrescribe.ConsumptionID and BarCode=? and InStorageDate=cdate('{0}') ) as TempRetail where InStorageHistory.BarCode=TempRetail.BarCode and InStorageHistory.InStorageDate=TempRetail.InStorageDate", inDate.Date.ToString());
                reportDocument.SetDataSource(SQLHelper.ExecuteDataTable(commandText, new OleDbParameter[] { new OleDbParameter("@BarCode", barCode ?? string.Empty) }));
                OnReportCompleted(70);
                Show(title, false);
            }
            catch (Exception exception)
            {
                Dispose();
                OnReportCompleted(100);
                throw exception;
            }
        }

        /// <summary>
        /// Copies the one connectionInfo into the LogOnInfo of each table in the document's
        /// Database.Tables. ApplyLogOnInfo then pushes the changed settings back to that table.
        /// </summary>
        private static void SetDBLogonForReport(ConnectionInfo connectionInfo, ReportDocument reportDocument)
        {
            Tables tables = reportDocument.Database.Tables;
            foreach (CrystalDecisions.CrystalReports.Engine.Table table in tables)
            {
                TableLogOnInfo logOnInfo = table.LogOnInfo;
                logOnInfo.ConnectionInfo = connectionInfo;
                table.ApplyLogOnInfo(logOnInfo);
            }
        }

        /// <summary>
        /// Opens the prepared viewer in a new maximized, fixed-border window titled with the report
        /// name, reporting 80 through 100. The window is shown modelessly, so the method returns at
        /// once, and later report calls can replace CurReportViewer and reportDocument while this
        /// window stays open. isGroup drives both the group tree pane and its button, and the
        /// refresh button is always hidden.
        /// </summary>
        private static void Show(string title, bool isGroup)
        {
            OnReportCompleted(80);
            Form form = new Form();
            // Closing the window closes the document it shows.
            form.FormClosed += new FormClosedEventHandler(ReportTemplate.FormClosed);
            form.WindowState = FormWindowState.Maximized;
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.Text = title;
            form.Icon = Resources.Report_Bound;
            OnReportCompleted(90);
            CurReportViewer.Dock = DockStyle.Fill;
            CurReportViewer.ShowRefreshButton = false;
            CurReportViewer.ShowGroupTreeButton = isGroup;
            CurReportViewer.DisplayGroupTree = isGroup;
            // Adding the viewer as the only control is what lets FormClosed find it at
            // Controls[0].
            form.Controls.Add(CurReportViewer);
            OnReportCompleted(95);
            form.Show();
            OnReportCompleted(100);
        }

        /// <summary>
        /// Fee receipts taken by one worker on one day, grouped in the report by payment way. The
        /// WorkDate parameter set here is read back by the drill-down handler as SQL text, so its
        /// value format affects that handler's query too.
        /// </summary>
        public static void WorkChangeReport(BRIMETEC_PaperSize paperSize, DateTime workDate, string worker)
        {
            OnReportCompleted(0);
            try
            {
                CurReportViewer = new CrystalReportViewer();
                string title = "交班收费明细报表";
                // Drilling into a subreport runs WorkChange_DrillDownSubreport, which
                // loads that day's fee lines.
                CurReportViewer.DrillDownSubreport += new DrillSubreportEventHandler(ReportTemplate.WorkChange_DrillDownSubreport);
                reportDocument = new ReportDocument();
                OnReportCompleted(5);
                reportDocument.Load(GetReportPath(paperSize) + "WorkChangeReport.rpt");
                OnReportCompleted(15);
                if (SysDispositionFCD.ReportPrinter != SysDispositionFCD.DEFAULT_PRINTER)
                {
                    reportDocument.PrintOptions.PrinterName = SysDispositionFCD.ReportPrinter;
                    reportDocument.PrintOptions.PaperSize = (PaperSize) SysDispositionFCD.A4_RawKind;
                }
                OnReportCompleted(20);
                CurReportViewer.ReportSource = reportDocument;
                ParameterFields parameterFieldInfo = CurReportViewer.ParameterFieldInfo;
                ParameterValues currentValues = new ParameterValues();
                ParameterDiscreteValue value = new ParameterDiscreteValue();
                OnReportCompleted(30);
                value.Value = title;
                currentValues.Add(value);
                OnReportCompleted(40);
                ParameterField field = parameterFieldInfo["ReportTitle"];
                field.CurrentValues = currentValues;
                ParameterDiscreteValue value2 = new ParameterDiscreteValue();
                ParameterDiscreteValue value3 = new ParameterDiscreteValue();
                value2.Value = workDate.ToString(DATE_FOMAT);
                value3.Value = worker;
                parameterFieldInfo["Worker"].CurrentValues.Add(value3);
                parameterFieldInfo["WorkDate"].CurrentValues.Add(value2);
                OnReportCompleted(60);
                // Reads ItemFees rows whose PayDate equals workDate at midnight, with the worker
                // bound by position. PayWayName comes from BaseInfo MdsType C, NodeType JS, and
                // the ORDER BY keeps rows of the same payment way together.
                string commandText = string.Format("SELECT ID,PatientName,Pay,\r\n                                        (select Name from BaseInfo Where (MdsType='C' and NodeType='JS'  and Code=PayWay)) as PayWayName\r\n                                         from ItemFees  where PayDate=cdate('{0}') and Worker=? order by PayWay ", workDate.Date.ToString());
                reportDocument.SetDataSource(SQLHelper.ExecuteDataTable(commandText, new OleDbParameter[] { new OleDbParameter("@Worker", worker ?? string.Empty) }));
                OnReportCompleted(75);
                Show(title, true);
            }
            catch (Exception exception)
            {
                Dispose();
                OnReportCompleted(100);
                throw exception;
            }
        }

        /// <summary>
        /// Sales by one worker on one day, staged in the WorkOverReport table the same way as the
        /// member consumption report. The table is cleared, filled by two inserts, read with
        /// RealPay and cleared again.
        /// </summary>
        public static void WorkOverReport(BRIMETEC_PaperSize paperSize, DateTime workDate, string worker)
        {
            OnReportCompleted(0);
            try
            {
                CurReportViewer = new CrystalReportViewer();
                string title = "交班销售明细报表";
                reportDocument = new ReportDocument();
                OnReportCompleted(5);
                reportDocument.Load(GetReportPath(paperSize) + "WorkOverReport.rpt");
                OnReportCompleted(15);
                if (SysDispositionFCD.ReportPrinter != SysDispositionFCD.DEFAULT_PRINTER)
                {
                    reportDocument.PrintOptions.PrinterName = SysDispositionFCD.ReportPrinter;
                    reportDocument.PrintOptions.PaperSize = (PaperSize) SysDispositionFCD.A4_RawKind;
                }
                OnReportCompleted(20);
                CurReportViewer.ReportSource = reportDocument;
                ParameterFields parameterFieldInfo = CurReportViewer.ParameterFieldInfo;
                ParameterValues currentValues = new ParameterValues();
                ParameterDiscreteValue value = new ParameterDiscreteValue();
                OnReportCompleted(30);
                value.Value = title;
                currentValues.Add(value);
                OnReportCompleted(40);
                ParameterField field = parameterFieldInfo["ReportTitle"];
                field.CurrentValues = currentValues;
                ParameterDiscreteValue value2 = new ParameterDiscreteValue();
                ParameterDiscreteValue value3 = new ParameterDiscreteValue();
                value2.Value = workDate.ToString(DATE_FOMAT);
                value3.Value = worker;
                parameterFieldInfo["Worker"].CurrentValues.Add(value3);
                parameterFieldInfo["WorkDate"].CurrentValues.Add(value2);
                OnReportCompleted(45);
                // Clearing first keeps rows from any earlier run out of this report.
                SQLHelper.ExecuteNonQuery(CommandType.Text, "delete from WorkOverReport", null);
                OnReportCompleted(50);
                // Bar-code sales: Consumption rows with ID starting with X for the given PayDate
                // and worker, left-joined to Retail lines that carry details from the
                // InStorageHistory row of the same batch. Each row gets Amount 1, and PayWayName
                // is the first payment way found for its consumption. The Discont column receives
                // Retail.Discount.
                string commandText = string.Format("insert INTO WorkOverReport(MdcType,MdcID ,[Count],Discont,OutPrice,Name,Worker,Amount, PayWayName,Standards,Unit,ProductionFactory ) \r\n                                               SELECT  '药品',  BarCode,TempRetail.[Count],TempRetail.Discount,TempRetail.OutPrice, TempRetail.Name ,Worker,  1, TempRetail.PayWayName ,\r\n                                              TempRetail.Standards ,TempRetail.Unit ,TempRetail.ProductionFactory  from Consumption  \r\n                                              left join  (select distinct Retail.*, (select top 1 (select Name from BaseInfo Where (MdsType='C' and NodeType='JS'  and Code=PayWay)) from ConsumptionPay where \r                                                       ConsumptionPay.ConsumptionID= Retail.ConsumptionID) as PayWayName ,                                                      \r\n                                                      InStorageHistory.Name,\r\n                                                     ( SELECT TOP 1 Standards FROM InStorageHistory where InStorageHistory.BarCode=Retail.BarCode  and InStorageHistory.InStorageDate=Retail.InStorageDate ) as Standards ,\r\n                                                     (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code =  InStorageHistory.UnitCode )) as Unit,\r\n                                                     (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code =ProductionFactoryCode )) as ProductionFactory \r\n                                                     from Retail,InStorageHistory  where InStorageHistory.BarCode=Retail.BarCode  and InStorageHistory.InStorageDate=Retail.InStorageDate ) as TempRetail\r\n                                               on Consumption.ID= TempRetail.ConsumptionID where ID like 'X%' and PayDate=cdate('{0}') and Worker=?", workDate.Date.ToString());
                SQLHelper.ExecuteNonQuery(CommandType.Text, commandText, new OleDbParameter[] { new OleDbParameter("@Worker", worker ?? string.Empty) });
                OnReportCompleted(55);
                // MdcChs sales: Consumption IDs starting with Z, joined to RetailChs and
                // InChsStorageHistory. Amount is taken from the row instead of the constant 1, and
                // ProductionArea fills the ProductionFactory column.
                commandText = string.Format("insert INTO WorkOverReport(MdcType,MdcID ,[Count],Discont,OutPrice,Name,Worker,Amount, PayWayName,Standards,Unit,ProductionFactory ) \r\n                                                  SELECT  '中药',  ChsMdcID,TempRetail.[Count],TempRetail.Discount,TempRetail.OutPrice, TempRetail.Name ,Worker,  Amount, TempRetail.PayWayName ,\r\n                                                  TempRetail.Standards ,TempRetail.Unit ,TempRetail.ProductionArea  from Consumption   left join \r\n                                                  (select distinct RetailChs.*, (select top 1 (select Name from BaseInfo Where (MdsType='C' and NodeType='JS'  and Code=PayWay)) from ConsumptionPay where \r                                                       ConsumptionPay.ConsumptionID=RetailChs.ConsumptionID) as PayWayName , \r\n                                                      InChsStorageHistory.Name, InChsStorageHistory.Standards ,\r\n                                                     (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code =  InChsStorageHistory.UnitCode )) as Unit,\r\n                                                     (select Name from BaseInfo Where (MdsType='Z' and NodeType='CD' and Code =ProductionAreaCode )) as ProductionArea \r\n                                                    from RetailChs,InChsStorageHistory where  InChsStorageHistory.ChsMdcID=RetailChs.ChsMdcID and RetailChs.InStorageDate=InChsStorageHistory.InStorageDate)  as TempRetail \r\n                                             on Consumption.ID= TempRetail.ConsumptionID  where ID like 'Z%' and PayDate=cdate('{0}') and Worker=?", workDate.Date.ToString());
                SQLHelper.ExecuteNonQuery(CommandType.Text, commandText, new OleDbParameter[] { new OleDbParameter("@Worker", worker ?? string.Empty) });
                OnReportCompleted(60);
                // RealPay treats Discont as a percentage: Discont 80, Count 5 and OutPrice 4 give
                // 16.
                reportDocument.SetDataSource(SQLHelper.ExecuteDataTable("select *, Discont*[Count]*OutPrice/100 as RealPay from WorkOverReport ", null));
                OnReportCompleted(70);
                // The report already holds its DataTable, so the staging rows are deleted before
                // the window opens.
                SQLHelper.ExecuteNonQuery(CommandType.Text, "delete from WorkOverReport", null);
                OnReportCompleted(75);
                Show(title, true);
            }
            catch (Exception exception)
            {
                Dispose();
                OnReportCompleted(100);
                throw exception;
            }
        }
    }
}
