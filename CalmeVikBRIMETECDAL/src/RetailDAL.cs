/*
 * Reads and writes Retail lines for Western medicine, one row per barcode, stock-in date and
 * consumption, and totals their counts. A line counts as unsettled while no Consumption row has
 * its ConsumptionID. LINE_SELECT adds the medicine name, the unit name and the cashier, and the
 * Find methods wrap it as a derived table for caller conditions. Count totals use iif(IsNull(sum))
 * so an empty match gives 0. The backup methods copy the table to RetailBak and back, in the order
 * backup, restore, drop.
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
    /// Retail数据访问类：西药零售明细，每个出售批次一行(盘点行的ConsumptionID以P开头)
    /// </summary>
    public class RetailDAL
    {
        /// <summary>
        /// 明细行及药品名称、单位名称、收银员(无消费记录的行尚待校对，Worker为空)
        /// </summary>
        private const string LINE_SELECT = "select Retail.BarCode,(select Name from MdcRoom where MdcRoom.BarCode=Retail.BarCode) as Name,Retail.[Count],Retail.UnitCode,"
            + "(select Name from BaseInfo where MdsType='X' and NodeType='DW' and Code=Retail.UnitCode) as Unit,Retail.InPrice,Retail.OutPrice,Retail.ConsumptionID,Retail.Discount,"
            + "Retail.RetailDate,Retail.InStorageDate,Retail.PriceCode,(select Worker from Consumption where Consumption.ID=Retail.ConsumptionID) as Worker from Retail";

        /// <summary>
        /// 尚无消费记录(待校对)的明细
        /// </summary>
        private const string UNSETTLED = "(select count(*) from Consumption where Consumption.ID=Retail.ConsumptionID)=0";

        /// <summary>
        /// Keeps no state. Each call opens its own query through SQLHelper.
        /// </summary>
        public RetailDAL()
        {
        }

        /// <summary>
        /// 根据消费ConsumptionID获取
        /// </summary>
        public DataTable GetRetailList(string consumptionID)
        {
            // A null id becomes an empty string, so it matches only lines with an empty
            // ConsumptionID.
            return SQLHelper.ExecuteDataTable(LINE_SELECT + " where Retail.ConsumptionID=?", new OleDbParameter("@ConsumptionID", consumptionID ?? string.Empty));
        }

        /// <summary>
        /// 修改出售量
        /// </summary>
        public int Update(string barCode, string consumptionID, int count, DateTime inDate)
        {
            // The match includes InStorageDate, so only one batch line of the barcode in that
            // consumption changes.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "update Retail set [Count]=? where BarCode=? and ConsumptionID=? and InStorageDate=?",
                new OleDbParameter("@Count", count), new OleDbParameter("@BarCode", barCode ?? string.Empty),
                new OleDbParameter("@ConsumptionID", consumptionID ?? string.Empty), new OleDbParameter("@InStorageDate", inDate));
        }

        /// <summary>
        /// 清空当前批次的数据
        /// </summary>
        public int Delete()
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "delete from Retail");
        }

        /// <summary>
        /// 根据进货时间和条码删除
        /// </summary>
        public int Delete(string barCode, DateTime inDate)
        {
            // Removes the lines of one batch across all consumptions.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "delete from Retail where BarCode=? and InStorageDate=?",
                new OleDbParameter("@BarCode", barCode ?? string.Empty), new OleDbParameter("@InStorageDate", inDate));
        }

        /// <summary>
        /// 根据药品条码获取
        /// </summary>
        public DataTable GetRetail(string barCode)
        {
            return SQLHelper.ExecuteDataTable("select * from Retail where BarCode=?", new OleDbParameter("@BarCode", barCode ?? string.Empty));
        }

        /// <summary>
        /// 获取药品信息：药品条码、进货时间
        /// </summary>
        public DataTable GetRetail(string barCode, DateTime inDate)
        {
            return SQLHelper.ExecuteDataTable("select * from Retail where BarCode=? and InStorageDate=?",
                new OleDbParameter("@BarCode", barCode ?? string.Empty), new OleDbParameter("@InStorageDate", inDate));
        }

        /// <summary>
        /// 根据药品条码、进货时间获取消费记录，不包括本次消费preConsumptionIDCode
        /// </summary>
        public DataTable GetRetail(string barCode, DateTime inDate, string preConsumptionIDCode)
        {
            // Leaves out the given consumption's lines, to show what other sales took from this
            // batch.
            return SQLHelper.ExecuteDataTable("select * from Retail where BarCode=? and InStorageDate=? and ConsumptionID<>?",
                new OleDbParameter("@BarCode", barCode ?? string.Empty), new OleDbParameter("@InStorageDate", inDate),
                new OleDbParameter("@ConsumptionID", preConsumptionIDCode ?? string.Empty));
        }

        /// <summary>
        /// 同GetRetail(barCode, inDate, preConsumptionIDCode)，返回出售量合计SumCount
        /// </summary>
        public DataTable GetSumRetail(string barCode, DateTime inDate, string preConsumptionIDCode)
        {
            // When no line matches, sum is NULL and iif gives 0. For example, other consumptions
            // holding 2 and 4 give SumCount 6.
            return SQLHelper.ExecuteDataTable("select iif(IsNull(sum([Count])),0,sum([Count])) as SumCount from Retail where BarCode=? and InStorageDate=? and ConsumptionID<>?",
                new OleDbParameter("@BarCode", barCode ?? string.Empty), new OleDbParameter("@InStorageDate", inDate),
                new OleDbParameter("@ConsumptionID", preConsumptionIDCode ?? string.Empty));
        }

        /// <summary>
        /// 根据药品条码和进货时间获取出售总库存SumCount
        /// </summary>
        public DataTable GetCheckRetail(string barCode, DateTime inDate)
        {
            // Totals every line of the batch, including settled, unsettled and current ones.
            return SQLHelper.ExecuteDataTable("select iif(IsNull(sum([Count])),0,sum([Count])) as SumCount from Retail where BarCode=? and InStorageDate=?",
                new OleDbParameter("@BarCode", barCode ?? string.Empty), new OleDbParameter("@InStorageDate", inDate));
        }

        /// <summary>
        /// 获取出库库存：尚无消费记录(待校对)的出库量合计SumCount
        /// </summary>
        public DataTable GetOutRetail(string barCode, DateTime inDate)
        {
            // Applies the OutRetailTime setting through SQLHelper before the query. FindOutStorage
            // uses the same setting.
            SQLHelper.SetOpenDBTime(Settings.Default.OutRetailTime);
            return SQLHelper.ExecuteDataTable("select iif(IsNull(sum([Count])),0,sum([Count])) as SumCount from Retail where BarCode=? and InStorageDate=? and " + UNSETTLED,
                new OleDbParameter("@BarCode", barCode ?? string.Empty), new OleDbParameter("@InStorageDate", inDate));
        }

        /// <summary>
        /// 获取退药：本次消费中尚有数量的明细
        /// </summary>
        public DataTable GetReturnMedicine(string consumptionID)
        {
            // [Count]>0 skips lines already reduced to zero.
            return SQLHelper.ExecuteDataTable(LINE_SELECT + " where Retail.ConsumptionID=? and Retail.[Count]>0", new OleDbParameter("@ConsumptionID", consumptionID ?? string.Empty));
        }

        /// <summary>
        /// 添加
        /// </summary>
        public int Insert(Retail retail)
        {
            // The ten "?" markers bind in the listed column order. Null strings are sent as empty
            // strings.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "insert into Retail(BarCode,[Count],UnitCode,InPrice,OutPrice,ConsumptionID,Discount,RetailDate,InStorageDate,PriceCode) values(?,?,?,?,?,?,?,?,?,?)",
                new OleDbParameter("@BarCode", retail.BarCode ?? string.Empty), new OleDbParameter("@Count", retail.Count),
                new OleDbParameter("@UnitCode", retail.UnitCode ?? string.Empty), new OleDbParameter("@InPrice", retail.InPrice),
                new OleDbParameter("@OutPrice", retail.OutPrice), new OleDbParameter("@ConsumptionID", retail.ConsumptionID ?? string.Empty),
                new OleDbParameter("@Discount", retail.Discount), new OleDbParameter("@RetailDate", retail.RetailDate),
                new OleDbParameter("@InStorageDate", retail.InStorageDate), new OleDbParameter("@PriceCode", retail.PriceCode ?? string.Empty));
        }

        /// <summary>
        /// 出售明细查询：where为调用者拼好的条件(以where开头，可用LINE_SELECT的各列名)
        /// </summary>
        public DataTable FindSell(string where)
        {
            // Applies the RetailTime setting through SQLHelper before the query runs.
            SQLHelper.SetOpenDBTime(Settings.Default.RetailTime);
            // The derived table TempRetail exposes Name, Unit and Worker to the caller's text.
            // That text is appended unchanged, so it must begin with "where" or be empty.
            return SQLHelper.ExecuteDataTable("select * from (" + LINE_SELECT + ") as TempRetail " + where);
        }

        /// <summary>
        /// 出库明细查询：尚无消费记录(待校对)的明细，where同FindSell
        /// </summary>
        public DataTable FindOutStorage(string where)
        {
            SQLHelper.SetOpenDBTime(Settings.Default.OutRetailTime);
            // The unsettled filter sits inside the derived table, so the caller's where clause
            // narrows an already unsettled set.
            return SQLHelper.ExecuteDataTable("select * from (" + LINE_SELECT + " where " + UNSETTLED + ") as TempRetail " + where);
        }

        /// <summary>
        /// 备份Retail数据到临时表RetailBak
        /// </summary>
        public int BackUpCurBatch()
        {
            // Creates RetailBak, which must not exist yet. DropCurBatch removes it.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "select * into RetailBak from Retail");
        }

        /// <summary>
        /// 从临时表RetailBak用INSERT INTO导入Retail
        /// </summary>
        public int RestoreCurBatch()
        {
            // Appends rows without clearing Retail. Call Delete() first for an exact restore.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "insert into Retail select * from RetailBak");
        }

        /// <summary>
        /// 删除临时表
        /// </summary>
        public int DropCurBatch()
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "drop table RetailBak");
        }
    }
}
