/*
 * Reads and writes RetailChs lines, one row per medicine, stock-in date and consumption, and
 * totals their counts. A line counts as unsettled while no Consumption row has its ConsumptionID.
 * The UNSETTLED condition filters such lines for the stock-out queries. LINE_SELECT adds the
 * medicine name, the unit name and the cashier, and the Find methods wrap it as a derived table so
 * callers can filter on those added columns. The backup methods copy the whole table to
 * RetailChsBak and back.
 */
using System;
using System.Data;
using System.Data.OleDb;
using CalmeVik.BRIMETEC.DBUtility;
using CalmeVik.BRIMETEC.Model;
using CalmeVik.BRIMETEC.DAL.Properties;

namespace CalmeVik.BRIMETEC.DAL
{
    /// <summary>
    /// RetailChs数据访问类：中药零售明细，每个出售批次一行(盘点行的ConsumptionID以P开头)
    /// </summary>
    public class RetailChsDAL
    {
        /// <summary>
        /// 明细行及药品名称、单位名称、收银员(无消费记录的行尚待校对，Worker为空)
        /// </summary>
        private const string LINE_SELECT = "select RetailChs.ChsMdcID,(select Name from MdcChsRoom where MdcChsRoom.ID=RetailChs.ChsMdcID) as Name,RetailChs.[Count],RetailChs.UnitCode,"
            + "(select Name from BaseInfo where MdsType='Z' and NodeType='DW' and Code=RetailChs.UnitCode) as Unit,RetailChs.InPrice,RetailChs.OutPrice,RetailChs.ConsumptionID,RetailChs.Discount,"
            + "RetailChs.RetailDate,RetailChs.InStorageDate,RetailChs.PriceCode,(select Worker from Consumption where Consumption.ID=RetailChs.ConsumptionID) as Worker from RetailChs";

        /// <summary>
        /// 尚无消费记录(待校对)的明细
        /// </summary>
        private const string UNSETTLED = "(select count(*) from Consumption where Consumption.ID=RetailChs.ConsumptionID)=0";

        /// <summary>
        /// Keeps no state. Each call opens its own query through SQLHelper.
        /// </summary>
        public RetailChsDAL()
        {
        }

        /// <summary>
        /// 根据消费ConsumptionID获取
        /// </summary>
        public DataTable GetRetailChsList(string consumptionID)
        {
            // A null id is sent as an empty string, not NULL. It therefore matches only lines
            // whose ConsumptionID is empty.
            return SQLHelper.ExecuteDataTable(LINE_SELECT + " where RetailChs.ConsumptionID=?", new OleDbParameter("@ConsumptionID", consumptionID ?? string.Empty));
        }

        /// <summary>
        /// 修改出售量
        /// </summary>
        public int Update(string chsMdcID, string consumptionID, int count)
        {
            // The match is on medicine and consumption only, with no stock-in date. Every batch
            // line of that medicine in the consumption gets the same count.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "update RetailChs set [Count]=? where ChsMdcID=? and ConsumptionID=?",
                new OleDbParameter("@Count", count), new OleDbParameter("@ChsMdcID", chsMdcID ?? string.Empty),
                new OleDbParameter("@ConsumptionID", consumptionID ?? string.Empty));
        }

        /// <summary>
        /// 清空当前批次的数据
        /// </summary>
        public int Delete()
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "delete from RetailChs");
        }

        /// <summary>
        /// 根据进货时间和药品编号删除
        /// </summary>
        public int Delete(string chsMdcID, DateTime inDate)
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "delete from RetailChs where ChsMdcID=? and InStorageDate=?",
                new OleDbParameter("@ChsMdcID", chsMdcID ?? string.Empty), new OleDbParameter("@InStorageDate", inDate));
        }

        /// <summary>
        /// 根据药品编号获取
        /// </summary>
        public DataTable GetRetailChs(string chsMdcID)
        {
            return SQLHelper.ExecuteDataTable("select * from RetailChs where ChsMdcID=?", new OleDbParameter("@ChsMdcID", chsMdcID ?? string.Empty));
        }

        /// <summary>
        /// 获取药品信息：药品编号、进货时间
        /// </summary>
        public DataTable GetRetailChs(string chsMdcID, DateTime inDate)
        {
            return SQLHelper.ExecuteDataTable("select * from RetailChs where ChsMdcID=? and InStorageDate=?",
                new OleDbParameter("@ChsMdcID", chsMdcID ?? string.Empty), new OleDbParameter("@InStorageDate", inDate));
        }

        /// <summary>
        /// 根据药品编号、进货时间获取消费记录，不包括本次消费preConsumptionIDCode
        /// </summary>
        public DataTable GetRetailChs(string chsMdcID, DateTime inDate, string preConsumptionIDCode)
        {
            // Excludes the given consumption's lines. This lets a caller see what other sales took
            // from the same batch while it edits the current one.
            return SQLHelper.ExecuteDataTable("select * from RetailChs where ChsMdcID=? and InStorageDate=? and ConsumptionID<>?",
                new OleDbParameter("@ChsMdcID", chsMdcID ?? string.Empty), new OleDbParameter("@InStorageDate", inDate),
                new OleDbParameter("@ConsumptionID", preConsumptionIDCode ?? string.Empty));
        }

        /// <summary>
        /// 同GetRetailChs(chsMdcID, inDate, preConsumptionIDCode)，返回出售量合计SumCount
        /// </summary>
        public DataTable GetSumRetailChs(string chsMdcID, DateTime inDate, string preConsumptionIDCode)
        {
            // sum returns NULL when no row matches, so iif turns that into 0. For example, lines
            // of 3 and 5 in other consumptions give SumCount 8, whatever the excluded consumption
            // holds.
            return SQLHelper.ExecuteDataTable("select iif(IsNull(sum([Count])),0,sum([Count])) as SumCount from RetailChs where ChsMdcID=? and InStorageDate=? and ConsumptionID<>?",
                new OleDbParameter("@ChsMdcID", chsMdcID ?? string.Empty), new OleDbParameter("@InStorageDate", inDate),
                new OleDbParameter("@ConsumptionID", preConsumptionIDCode ?? string.Empty));
        }

        /// <summary>
        /// 根据药品编号和进货时间获取出售总库存SumCount
        /// </summary>
        public DataTable GetCheckRetailChs(string chsMdcID, DateTime inDate)
        {
            // Totals every line of the batch, including lines of the current consumption and
            // unsettled ones.
            return SQLHelper.ExecuteDataTable("select iif(IsNull(sum([Count])),0,sum([Count])) as SumCount from RetailChs where ChsMdcID=? and InStorageDate=?",
                new OleDbParameter("@ChsMdcID", chsMdcID ?? string.Empty), new OleDbParameter("@InStorageDate", inDate));
        }

        /// <summary>
        /// 获取出库库存：尚无消费记录(待校对)的出库量合计SumCount
        /// </summary>
        public DataTable GetOutRetailChs(string chsMdcID, DateTime inDate)
        {
            // Applies the OutRetailChsTime setting through SQLHelper before the query.
            // FindOutChsStorage uses the same setting.
            SQLHelper.SetOpenDBTime(Settings.Default.OutRetailChsTime);
            // UNSETTLED is appended as a literal condition, so only the two "?" markers take
            // parameters.
            return SQLHelper.ExecuteDataTable("select iif(IsNull(sum([Count])),0,sum([Count])) as SumCount from RetailChs where ChsMdcID=? and InStorageDate=? and " + UNSETTLED,
                new OleDbParameter("@ChsMdcID", chsMdcID ?? string.Empty), new OleDbParameter("@InStorageDate", inDate));
        }

        /// <summary>
        /// 获取退药：本次消费中尚有数量的明细
        /// </summary>
        public DataTable GetReturnMedicine(string consumptionID)
        {
            // The [Count]>0 test drops lines whose count is already zero. Otherwise the result
            // uses the same columns as GetRetailChsList.
            return SQLHelper.ExecuteDataTable(LINE_SELECT + " where RetailChs.ConsumptionID=? and RetailChs.[Count]>0", new OleDbParameter("@ConsumptionID", consumptionID ?? string.Empty));
        }

        /// <summary>
        /// 添加
        /// </summary>
        public int Insert(RetailChs retailChs)
        {
            // The ten "?" markers bind in the column order listed. Numeric and date fields are
            // sent as given, while null strings become empty strings.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "insert into RetailChs(ChsMdcID,[Count],UnitCode,InPrice,OutPrice,ConsumptionID,Discount,RetailDate,InStorageDate,PriceCode) values(?,?,?,?,?,?,?,?,?,?)",
                new OleDbParameter("@ChsMdcID", retailChs.ChsMdcID ?? string.Empty), new OleDbParameter("@Count", retailChs.Count),
                new OleDbParameter("@UnitCode", retailChs.UnitCode ?? string.Empty), new OleDbParameter("@InPrice", retailChs.InPrice),
                new OleDbParameter("@OutPrice", retailChs.OutPrice), new OleDbParameter("@ConsumptionID", retailChs.ConsumptionID ?? string.Empty),
                new OleDbParameter("@Discount", retailChs.Discount), new OleDbParameter("@RetailDate", retailChs.RetailDate),
                new OleDbParameter("@InStorageDate", retailChs.InStorageDate), new OleDbParameter("@PriceCode", retailChs.PriceCode ?? string.Empty));
        }

        /// <summary>
        /// 出售明细查询：where为调用者拼好的条件(以where开头，可用LINE_SELECT的各列名)
        /// </summary>
        public DataTable FindRetailChs(string where)
        {
            // Applies the RetailChsTime setting through SQLHelper before the query runs.
            SQLHelper.SetOpenDBTime(Settings.Default.RetailChsTime);
            // Wrapping LINE_SELECT as TempRetailChs lets the caller's text use the added columns
            // Name, Unit and Worker. The text is appended as is, so it must start with "where" or
            // be empty.
            return SQLHelper.ExecuteDataTable("select * from (" + LINE_SELECT + ") as TempRetailChs " + where);
        }

        /// <summary>
        /// 出库明细查询：尚无消费记录(待校对)的明细，where同FindRetailChs
        /// </summary>
        public DataTable FindOutChsStorage(string where)
        {
            SQLHelper.SetOpenDBTime(Settings.Default.OutRetailChsTime);
            // UNSETTLED is applied inside the derived table, so the caller's condition only
            // narrows the unsettled lines.
            return SQLHelper.ExecuteDataTable("select * from (" + LINE_SELECT + " where " + UNSETTLED + ") as TempRetailChs " + where);
        }

        /// <summary>
        /// 备份RetailChs数据到临时表RetailChsBak
        /// </summary>
        public int BackUpCurBatch()
        {
            // Creates RetailChsBak. DropCurBatch must run before this can succeed again.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "select * into RetailChsBak from RetailChs");
        }

        /// <summary>
        /// 从临时表RetailChsBak用INSERT INTO导入RetailChs
        /// </summary>
        public int RestoreCurBatch()
        {
            // Appends to whatever RetailChs still holds. Running Delete() first avoids doubled
            // lines.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "insert into RetailChs select * from RetailChsBak");
        }

        /// <summary>
        /// 删除临时表
        /// </summary>
        public int DropCurBatch()
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "drop table RetailChsBak");
        }
    }
}
