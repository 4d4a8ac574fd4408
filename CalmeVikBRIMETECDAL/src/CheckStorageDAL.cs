/*
 * Retrieves stocktake rows from two tables: Retail, keyed by BarCode, and RetailChs, keyed by
 * ChsMdcID. Each public method builds its SQL from the same pieces in one order: a base select,
 * the approved or unapproved filter, an optional key condition, an optional date range, and an
 * ordering. Range builds the matching parameter list. Query sets SQLHelper's open time from a
 * per-query setting, then runs the SQL. Approval is read from whether the outer join found a
 * Consumption row.
 */
using System;
using System.Data;
using System.Data.OleDb;
using CalmeVik.BRIMETEC.DBUtility;
using CalmeVik.BRIMETEC.DAL.Properties;

namespace CalmeVik.BRIMETEC.DAL
{
    /// <summary>
    /// CheckStorage数据访问类：盘点记录，即零售表中ConsumptionID以P开头的行(盘点数CheckCount为-Count)。
    /// 已审批的盘点单已有消费记录(Consumption，Worker为审批人)，未审批的还没有。
    /// </summary>
    public class CheckStorageDAL
    {
        /// <summary>
        /// 药品盘点行，列同盘点报表
        /// </summary>
        private const string MDC_SELECT = "select (select Name from BaseInfo where MdsType='X' and NodeType='FL' and Code=MdcRoom.TypeCode) as Type,"
            + "(select Name from BaseInfo where MdsType='X' and NodeType='DW' and Code=MdcRoom.UnitCode) as Unit,"
            + "(select Name from BaseInfo where MdsType='X' and NodeType='SC' and Code=MdcRoom.ProductionFactoryCode) as ProductionFactory,Retail.InPrice,Retail.OutPrice,"
            + "(select sum([Count]) from MdcBatch where MdcBatch.BarCode=Retail.BarCode) as [Count],Retail.BarCode,MdcRoom.Name,MdcRoom.TypeCode,MdcRoom.ChsCode,MdcRoom.UnitCode,"
            + "MdcRoom.LicenseTitle,MdcRoom.Standards,MdcRoom.ProductionFactoryCode,-Retail.[Count] as CheckCount,-Retail.[Count]*Retail.InPrice as CheckInPrice,"
            + "-Retail.[Count]*Retail.OutPrice as CheckOutPrice,Retail.RetailDate,Retail.InStorageDate,Retail.ConsumptionID,Consumption.Worker"
            + " from ((Consumption right outer join Retail on Consumption.ID=Retail.ConsumptionID) left outer join MdcRoom on Retail.BarCode=MdcRoom.BarCode)"
            + " where Retail.ConsumptionID like 'P%'";

        /// <summary>
        /// 中药盘点行，列同中药盘点报表
        /// </summary>
        private const string CHS_SELECT = "select (select Name from BaseInfo where MdsType='Z' and NodeType='FL' and Code=MdcChsRoom.TypeCode) as Type,"
            + "(select Name from BaseInfo where MdsType='Z' and NodeType='DW' and Code=MdcChsRoom.UnitCode) as Unit,"
            + "(select Name from BaseInfo where MdsType='Z' and NodeType='CD' and Code=MdcChsRoom.ProductionAreaCode) as ProductionArea,RetailChs.InPrice,RetailChs.OutPrice,"
            + "(select sum([Count]) from MdcChsBatch where MdcChsBatch.ID=RetailChs.ChsMdcID) as [Count],RetailChs.ChsMdcID as ID,MdcChsRoom.Name,MdcChsRoom.TypeCode,MdcChsRoom.ChsCode,"
            + "MdcChsRoom.UnitCode,MdcChsRoom.Standards,MdcChsRoom.ProductionAreaCode,-RetailChs.[Count] as CheckCount,-RetailChs.[Count]*RetailChs.InPrice as CheckInPrice,"
            + "-RetailChs.[Count]*RetailChs.OutPrice as CheckOutPrice,RetailChs.RetailDate,RetailChs.InStorageDate,RetailChs.ConsumptionID,Consumption.Worker"
            + " from ((Consumption right outer join RetailChs on Consumption.ID=RetailChs.ConsumptionID) left outer join MdcChsRoom on RetailChs.ChsMdcID=MdcChsRoom.ID)"
            + " where RetailChs.ConsumptionID like 'P%'";

        /// <summary>
        /// Both base selects right-join Retail or RetailChs to Consumption, so every retail row is
        /// kept, and Consumption.ID is null where no consumption exists. That null is what
        /// separates unapproved rows from approved ones. The left join to the item table keeps rows
        /// whose item has no entry; their name columns come back null.
        /// </summary>
        private const string CHECKED = " and not IsNull(Consumption.ID)";
        private const string UNCHECKED = " and IsNull(Consumption.ID)";
        /// <summary>
        /// A half-open range on RetailDate. Range supplies both bounds so that the whole of the end
        /// date is included.
        /// </summary>
        private const string MDC_DATE = " and Retail.RetailDate>=? and Retail.RetailDate<?";
        private const string CHS_DATE = " and RetailChs.RetailDate>=? and RetailChs.RetailDate<?";
        /// <summary>
        /// Rows come grouped by type code and then by item within each type.
        /// </summary>
        private const string MDC_ORDER = " order by MdcRoom.TypeCode,Retail.BarCode";
        private const string CHS_ORDER = " order by MdcChsRoom.TypeCode,RetailChs.ChsMdcID";

        public CheckStorageDAL()
        {
        }

        /// <summary>
        /// Every query in the class passes through here, so the open-time setting is applied before
        /// each one. The params keyword lets single-parameter calls pass one OleDbParameter.
        /// </summary>
        private static DataTable Query(int time, string sql, params OleDbParameter[] parameters)
        {
            SQLHelper.SetOpenDBTime(time);
            return SQLHelper.ExecuteDataTable(sql, parameters);
        }

        /// <summary>
        /// 条件值参数，最后为日期范围[startDate,endDate]
        /// </summary>
        private static OleDbParameter[] Range(string value, DateTime startDate, DateTime endDate)
        {
            // The start is cut back to midnight and the end moved to the following midnight. For
            // example, start D at 15:30 and end D give D 00:00 <= RetailDate < D+1 00:00, which
            // covers the whole day D.
            OleDbParameter start = new OleDbParameter("@StartDate", startDate.Date);
            OleDbParameter end = new OleDbParameter("@EndDate", endDate.Date.AddDays(1));
            // The value parameter comes first because every key condition is appended before the
            // date marks. A null value is used for SQL that has only the two date marks.
            if (value == null)
            {
                return new OleDbParameter[] { start, end };
            }
            return new OleDbParameter[] { new OleDbParameter("@Value", value), start, end };
        }

        /// <summary>
        /// 获得未审批药品盘点记录：药品类型、日期范围
        /// </summary>
        public DataTable GetUnCheckStorage(string typeCode, DateTime startDate, DateTime endDate)
        {
            // The ?? string.Empty keeps a parameter for the TypeCode mark. A null would make Range
            // drop it, leaving three marks with two parameters. An empty code then matches only
            // rows whose type code is empty.
            return Query(Settings.Default.UnCheckStorageTime, MDC_SELECT + UNCHECKED + " and MdcRoom.TypeCode=?" + MDC_DATE + MDC_ORDER, Range(typeCode ?? string.Empty, startDate, endDate));
        }

        /// <summary>
        /// 获得未审批药品盘点记录：日期范围
        /// </summary>
        public DataTable GetUnCheckStorage(DateTime startDate, DateTime endDate)
        {
            // Without a type condition, this returns unapproved rows of every type within the date
            // range.
            return Query(Settings.Default.UnCheckStorageTime, MDC_SELECT + UNCHECKED + MDC_DATE + MDC_ORDER, Range(null, startDate, endDate));
        }

        /// <summary>
        /// 获得已审批药品盘点记录：药品类型、日期范围
        /// </summary>
        public DataTable GetCheckStorage(string typeCode, DateTime startDate, DateTime endDate)
        {
            // Same assembly as the typed GetUnCheckStorage, but with the approved filter and the
            // CheckStorageTime setting.
            return Query(Settings.Default.CheckStorageTime, MDC_SELECT + CHECKED + " and MdcRoom.TypeCode=?" + MDC_DATE + MDC_ORDER, Range(typeCode ?? string.Empty, startDate, endDate));
        }

        /// <summary>
        /// 获得已审批药品盘点记录：日期范围
        /// </summary>
        public DataTable GetCheckStorage(DateTime startDate, DateTime endDate)
        {
            return Query(Settings.Default.CheckStorageTime, MDC_SELECT + CHECKED + MDC_DATE + MDC_ORDER, Range(null, startDate, endDate));
        }

        /// <summary>
        /// 获得未审批药品盘点记录项：国家监管码
        /// </summary>
        public DataTable GetUnCheckStorageItem(string barCode)
        {
            // Has no date condition, so it returns every unapproved stocktake row for the bar
            // code, whatever its date.
            return Query(Settings.Default.UnCheckStorageTime, MDC_SELECT + UNCHECKED + " and Retail.BarCode=?" + MDC_ORDER, new OleDbParameter("@BarCode", barCode ?? string.Empty));
        }

        /// <summary>
        /// 获得未审批药品盘点记录：国家监管码、日期范围
        /// </summary>
        public DataTable GetUnCheckStorageByBarCode(string barCode, DateTime startDate, DateTime endDate)
        {
            return Query(Settings.Default.UnCheckStorageTime, MDC_SELECT + UNCHECKED + " and Retail.BarCode=?" + MDC_DATE + MDC_ORDER, Range(barCode ?? string.Empty, startDate, endDate));
        }

        /// <summary>
        /// 获得未审批药品盘点记录：单据号、日期范围
        /// </summary>
        public DataTable GetUnCheckStorageByCode(string code, DateTime startDate, DateTime endDate)
        {
            return Query(Settings.Default.UnCheckStorageTime, MDC_SELECT + UNCHECKED + " and Retail.ConsumptionID=?" + MDC_DATE + MDC_ORDER, Range(code ?? string.Empty, startDate, endDate));
        }

        /// <summary>
        /// 获得已审批药品盘点记录：国家监管码、日期范围
        /// </summary>
        public DataTable GetCheckStorageByBarCode(string barCode, DateTime startDate, DateTime endDate)
        {
            return Query(Settings.Default.CheckStorageTime, MDC_SELECT + CHECKED + " and Retail.BarCode=?" + MDC_DATE + MDC_ORDER, Range(barCode ?? string.Empty, startDate, endDate));
        }

        /// <summary>
        /// 获得已审批药品盘点记录：单据号、日期范围
        /// </summary>
        public DataTable GetCheckStorageByCode(string code, DateTime startDate, DateTime endDate)
        {
            return Query(Settings.Default.CheckStorageTime, MDC_SELECT + CHECKED + " and Retail.ConsumptionID=?" + MDC_DATE + MDC_ORDER, Range(code ?? string.Empty, startDate, endDate));
        }

        /// <summary>
        /// 获得指定批次(国家监管码、入库日期)的已审批盘点记录项
        /// </summary>
        public DataTable GetCheckBatchStorageItem(string barCode, DateTime inStorage)
        {
            // InStorageDate is compared for equality with the full DateTime, including the time of
            // day, unlike the date-range methods. A batch here is one BarCode together with one
            // InStorageDate.
            return Query(Settings.Default.CheckStorageTime, MDC_SELECT + CHECKED + " and Retail.BarCode=? and Retail.InStorageDate=?" + MDC_ORDER,
                new OleDbParameter("@BarCode", barCode ?? string.Empty), new OleDbParameter("@InStorageDate", inStorage));
        }

        /// <summary>
        /// 药品盘点记录查询：where为调用者的条件(以where开头，可用MDC_SELECT的各列名)
        /// </summary>
        public DataTable FindCheckStorage(string where)
        {
            // Wrapping MDC_SELECT as the derived table TempCheck lets the caller's condition use
            // its computed aliases, such as Type, CheckCount or CheckInPrice; a where on
            // MDC_SELECT itself cannot refer to those. CheckCount is the negated retail count: a
            // Retail.Count of -3 at InPrice 2.5 gives CheckCount 3 and CheckInPrice 7.5, while
            // Count is the current total over all MdcBatch rows for the bar code. The condition
            // text is inserted as given and may be empty.
            return Query(Settings.Default.CheckStorageTime, "select * from (" + MDC_SELECT + ") as TempCheck " + where + " order by TypeCode,BarCode");
        }

        /// <summary>
        /// 获得未审批中药盘点记录：药品类型、日期范围
        /// </summary>
        public DataTable GetChsUnCheckStorage(string typeCode, DateTime startDate, DateTime endDate)
        {
            // Same pattern as GetUnCheckStorage, applied to RetailChs and MdcChsRoom with the
            // UnCheckChsStorageTime setting.
            return Query(Settings.Default.UnCheckChsStorageTime, CHS_SELECT + UNCHECKED + " and MdcChsRoom.TypeCode=?" + CHS_DATE + CHS_ORDER, Range(typeCode ?? string.Empty, startDate, endDate));
        }

        /// <summary>
        /// 获得未审批中药盘点记录：日期范围
        /// </summary>
        public DataTable GetChsUnCheckStorage(DateTime startDate, DateTime endDate)
        {
            return Query(Settings.Default.UnCheckChsStorageTime, CHS_SELECT + UNCHECKED + CHS_DATE + CHS_ORDER, Range(null, startDate, endDate));
        }

        /// <summary>
        /// 获取未审批中药盘点记录：单据号
        /// </summary>
        public DataTable GetChsUnCheckStorage(string id)
        {
            // Despite the parameter name, id is compared with RetailChs.ConsumptionID. It
            // therefore takes a document number, and there is no date limit.
            return Query(Settings.Default.UnCheckChsStorageTime, CHS_SELECT + UNCHECKED + " and RetailChs.ConsumptionID=?" + CHS_ORDER, new OleDbParameter("@ConsumptionID", id ?? string.Empty));
        }

        /// <summary>
        /// 获得已审批中药盘点记录：药品类型、日期范围
        /// </summary>
        public DataTable GetCheckChsStorage(string typeCode, DateTime startDate, DateTime endDate)
        {
            return Query(Settings.Default.CheckChsStorageTime, CHS_SELECT + CHECKED + " and MdcChsRoom.TypeCode=?" + CHS_DATE + CHS_ORDER, Range(typeCode ?? string.Empty, startDate, endDate));
        }

        /// <summary>
        /// 获得已审批中药盘点记录：日期范围
        /// </summary>
        public DataTable GetCheckChsStorage(DateTime startDate, DateTime endDate)
        {
            return Query(Settings.Default.CheckChsStorageTime, CHS_SELECT + CHECKED + CHS_DATE + CHS_ORDER, Range(null, startDate, endDate));
        }

        /// <summary>
        /// 中药盘点记录查询：where为调用者的条件(以where开头，可用CHS_SELECT的各列名)
        /// </summary>
        public DataTable FindCheckChsStorage(string where)
        {
            // ID here is CHS_SELECT's alias for ChsMdcID. Names in that select are looked up under
            // MdsType 'Z', and it has no LicenseTitle column.
            return Query(Settings.Default.CheckChsStorageTime, "select * from (" + CHS_SELECT + ") as TempCheck " + where + " order by TypeCode,ID");
        }

        /// <summary>
        /// 获得已审批中药盘点记录：药品编号、日期范围
        /// </summary>
        public DataTable GetCheckChsStorageByID(string id, DateTime startDate, DateTime endDate)
        {
            // Filters on the item key ChsMdcID rather than on the document number.
            return Query(Settings.Default.CheckChsStorageTime, CHS_SELECT + CHECKED + " and RetailChs.ChsMdcID=?" + CHS_DATE + CHS_ORDER, Range(id ?? string.Empty, startDate, endDate));
        }

        /// <summary>
        /// 获得已审批中药盘点记录：单据号、日期范围
        /// </summary>
        public DataTable GetCheckChsStorageByCode(string code, DateTime startDate, DateTime endDate)
        {
            return Query(Settings.Default.CheckChsStorageTime, CHS_SELECT + CHECKED + " and RetailChs.ConsumptionID=?" + CHS_DATE + CHS_ORDER, Range(code ?? string.Empty, startDate, endDate));
        }

        /// <summary>
        /// 获得未审批中药盘点记录：药品编号、日期范围
        /// </summary>
        public DataTable GetUnCheckChsStorageByID(string id, DateTime startDate, DateTime endDate)
        {
            return Query(Settings.Default.UnCheckChsStorageTime, CHS_SELECT + UNCHECKED + " and RetailChs.ChsMdcID=?" + CHS_DATE + CHS_ORDER, Range(id ?? string.Empty, startDate, endDate));
        }

        /// <summary>
        /// 获得未审批中药盘点记录：单据号、日期范围
        /// </summary>
        public DataTable GetUnCheckChsStorageByCode(string code, DateTime startDate, DateTime endDate)
        {
            return Query(Settings.Default.UnCheckChsStorageTime, CHS_SELECT + UNCHECKED + " and RetailChs.ConsumptionID=?" + CHS_DATE + CHS_ORDER, Range(code ?? string.Empty, startDate, endDate));
        }

        /// <summary>
        /// 获得指定批次(药品编号、入库日期)的已审批中药盘点记录项
        /// </summary>
        public DataTable GetCheckBatchChsStorageItem(string id, DateTime inStorageDate)
        {
            // Like GetCheckBatchStorageItem, this matches InStorageDate exactly, including the
            // time of day.
            return Query(Settings.Default.CheckChsStorageTime, CHS_SELECT + CHECKED + " and RetailChs.ChsMdcID=? and RetailChs.InStorageDate=?" + CHS_ORDER,
                new OleDbParameter("@ChsMdcID", id ?? string.Empty), new OleDbParameter("@InStorageDate", inStorageDate));
        }
    }
}
