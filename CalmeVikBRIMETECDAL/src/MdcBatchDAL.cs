/*
 * Manages MdcBatch stock batches, where each row is keyed by bar code plus storage-in date.
 * Lookups use one of two SELECT bases: BatchSelect returns the batch plus its supplier name, and
 * PriceInfoSelect also joins MdcRoom for the drug's descriptive columns and names. Every date goes
 * through DateParam, so the InStorageDate key comparisons in updates and deletes bind dates the
 * same way as the inserts that create them. Parameters are positional, so their order must follow
 * the ? marks. Unlike the other data classes here, string arguments are passed without replacing
 * null.
 */
using System;
using System.Data;
using System.Data.OleDb;
using CalmeVik.BRIMETEC.DBUtility;
using CalmeVik.BRIMETEC.Model;

namespace CalmeVik.BRIMETEC.DAL
{
    /// <summary>
    /// 药品批次(MdcBatch)数据访问，批次以条码、入库日期为键
    /// </summary>
    public class MdcBatchDAL
    {
        /// <summary>
        /// 批次及供应厂商名称
        /// </summary>
        private const string BatchSelect = "select MdcBatch.*,(select Name from BaseInfo where (MdsType='X' and NodeType='GY' and Code=MdcBatch.SupplyFactoryCode)) as SupplyFactory from MdcBatch";

        /// <summary>
        /// 批价信息：批次连药品资料及名称
        /// </summary>
        private const string PriceInfoSelect = "select MdcBatch.*,"
            + "(select Name from BaseInfo where (MdsType='X' and NodeType='GY' and Code=MdcBatch.SupplyFactoryCode)) as SupplyFactory,"
            + "(select Name from BaseInfo where (MdsType='X' and NodeType='FL' and Code=MdcRoom.TypeCode)) as Type,"
            + "(select Name from BaseInfo where (MdsType='X' and NodeType='DW' and Code=MdcRoom.UnitCode)) as Unit,"
            + "(select Name from BaseInfo where (MdsType='X' and NodeType='SC' and Code=MdcRoom.ProductionFactoryCode)) as ProductionFactory,"
            + "TypeCode,Name,ChsCode,UnitCode,LicenseTitle,Standards,ProductionFactoryCode"
            + " from MdcBatch inner join MdcRoom on MdcBatch.BarCode=MdcRoom.BarCode";

        /// <summary>
        /// Sets the OleDbType to Date explicitly instead of letting the provider infer a type from
        /// the DateTime value.
        /// </summary>
        private static OleDbParameter DateParam(string name, DateTime value)
        {
            OleDbParameter param = new OleDbParameter(name, OleDbType.Date);
            param.Value = value;
            return param;
        }

        /// <summary>
        /// 取药品批价信息(入库日期在指定时间段的批次)
        /// </summary>
        public DataTable GetBatchPriceInfoInStr(DateTime start, DateTime end)
        {
            // Both ends of the range are inclusive. All batches are returned, including ones with
            // no stock left.
            return SQLHelper.ExecuteDataTable(PriceInfoSelect + " where InStorageDate>=? and InStorageDate<=? order by InStorageDate,MdcBatch.BarCode",
                DateParam("@Start", start), DateParam("@End", end));
        }

        /// <summary>
        /// 批量批价前备份：指定时间段入库且仍有库存的批次
        /// </summary>
        public DataTable GetBatchPriceInfo(DateTime start, DateTime end)
        {
            // The same range as GetBatchPriceInfoInStr, but [Count]>0 drops sold-out batches.
            return SQLHelper.ExecuteDataTable(PriceInfoSelect + " where InStorageDate>=? and InStorageDate<=? and [Count]>0 order by InStorageDate,MdcBatch.BarCode",
                DateParam("@Start", start), DateParam("@End", end));
        }

        /// <summary>
        /// 药品分布情况取药品批信息
        /// </summary>
        public DataTable GetBatchPriceInfoByChs(string chs)
        {
            // In C#, a null chs concatenates as an empty string, so null becomes "%" and matches
            // every ChsCode.
            return SQLHelper.ExecuteDataTable(PriceInfoSelect + " where ChsCode like ? order by MdcBatch.BarCode,InStorageDate",
                new OleDbParameter("@ChsCode", chs + "%"));
        }

        public DataTable GetBatchPriceInfo(string barCode)
        {
            // Oldest batch first.
            return SQLHelper.ExecuteDataTable(PriceInfoSelect + " where MdcBatch.BarCode=? order by InStorageDate",
                new OleDbParameter("@BarCode", barCode));
        }

        /// <summary>
        /// 修改药品批价日期：批次的入库日期inDate改为editDate
        /// </summary>
        public int UpdatePriceDate(string barCode, DateTime inDate, DateTime editDate)
        {
            // Parameters follow placeholder order: the new date, then the bar code, then the old
            // date. If inDate does not exactly equal the stored date, no row changes.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "update MdcBatch set InStorageDate=? where BarCode=? and InStorageDate=?",
                DateParam("@EditDate", editDate),
                new OleDbParameter("@BarCode", barCode),
                DateParam("@InDate", inDate));
        }

        public int Delete()
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "delete from MdcBatch");
        }

        public int Insert(MdcBatch mdcBatch)
        {
            // The twelve values below follow this column list order. BarCode and InStorageDate
            // together form the batch key.
            string sql = "insert into MdcBatch(BarCode,InPrice,OutPrice,BatchNumber,ProductionDate,EffectiveDate,SupplyFactoryCode,InStorageDate,[Count],InCount,PriceCode,Location) values(?,?,?,?,?,?,?,?,?,?,?,?)";
            return SQLHelper.ExecuteNonQuery(CommandType.Text, sql,
                new OleDbParameter("@BarCode", mdcBatch.BarCode),
                new OleDbParameter("@InPrice", mdcBatch.InPrice),
                new OleDbParameter("@OutPrice", mdcBatch.OutPrice),
                new OleDbParameter("@BatchNumber", mdcBatch.BatchNumber),
                DateParam("@ProductionDate", mdcBatch.ProductionDate),
                DateParam("@EffectiveDate", mdcBatch.EffectiveDate),
                new OleDbParameter("@SupplyFactoryCode", mdcBatch.SupplyFactoryCode),
                DateParam("@InStorageDate", mdcBatch.InStorageDate),
                new OleDbParameter("@Count", mdcBatch.Count),
                new OleDbParameter("@InCount", mdcBatch.InCount),
                new OleDbParameter("@PriceCode", mdcBatch.PriceCode),
                new OleDbParameter("@Location", mdcBatch.Location));
        }

        /// <summary>
        /// 入库时删除该药品已售完(数量为0)的批次
        /// </summary>
        public int InStorageDelete(string barCode)
        {
            // Only batches whose count is exactly 0 are removed. A batch with a negative count is
            // kept.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "delete from MdcBatch where BarCode=? and [Count]=0",
                new OleDbParameter("@BarCode", barCode));
        }

        /// <summary>
        /// 修改批次(以条码、入库日期为键)
        /// </summary>
        public int Update(MdcBatch mdcBatch)
        {
            // The key columns are used only in the WHERE clause, so this cannot move a batch to
            // another bar code or date. Use UpdatePriceDate to change the date.
            string sql = "update MdcBatch set InPrice=?,OutPrice=?,BatchNumber=?,ProductionDate=?,EffectiveDate=?,SupplyFactoryCode=?,[Count]=?,InCount=?,PriceCode=?,Location=? where BarCode=? and InStorageDate=?";
            return SQLHelper.ExecuteNonQuery(CommandType.Text, sql,
                new OleDbParameter("@InPrice", mdcBatch.InPrice),
                new OleDbParameter("@OutPrice", mdcBatch.OutPrice),
                new OleDbParameter("@BatchNumber", mdcBatch.BatchNumber),
                DateParam("@ProductionDate", mdcBatch.ProductionDate),
                DateParam("@EffectiveDate", mdcBatch.EffectiveDate),
                new OleDbParameter("@SupplyFactoryCode", mdcBatch.SupplyFactoryCode),
                new OleDbParameter("@Count", mdcBatch.Count),
                new OleDbParameter("@InCount", mdcBatch.InCount),
                new OleDbParameter("@PriceCode", mdcBatch.PriceCode),
                new OleDbParameter("@Location", mdcBatch.Location),
                new OleDbParameter("@BarCode", mdcBatch.BarCode),
                DateParam("@InStorageDate", mdcBatch.InStorageDate));
        }

        /// <summary>
        /// 修改批次库存数量
        /// </summary>
        public int Update(string barCode, DateTime inStorageDate, int count)
        {
            // Stores count as the new absolute quantity; it does not add to or subtract from the
            // current value.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "update MdcBatch set [Count]=? where BarCode=? and InStorageDate=?",
                new OleDbParameter("@Count", count),
                new OleDbParameter("@BarCode", barCode),
                DateParam("@InStorageDate", inStorageDate));
        }

        public int Delete(string barCode, DateTime inDate)
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "delete from MdcBatch where BarCode=? and InStorageDate=?",
                new OleDbParameter("@BarCode", barCode),
                DateParam("@InStorageDate", inDate));
        }

        public int Delete(string barCode)
        {
            // Removes every batch of the bar code, whatever its date or count.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "delete from MdcBatch where BarCode=?",
                new OleDbParameter("@BarCode", barCode));
        }

        /// <summary>
        /// 药品的批次，最近入库的批次在前(当前进价、售价、货位、价格类型取第一行)
        /// </summary>
        public DataTable GetMdcBatch(string barCode)
        {
            // Newest first, so row 0 holds the batch whose prices and location are current.
            return SQLHelper.ExecuteDataTable(BatchSelect + " where BarCode=? order by InStorageDate desc",
                new OleDbParameter("@BarCode", barCode));
        }

        public DataTable GetMdcBatch(string barCode, DateTime inDate)
        {
            return SQLHelper.ExecuteDataTable(BatchSelect + " where BarCode=? and InStorageDate=?",
                new OleDbParameter("@BarCode", barCode),
                DateParam("@InStorageDate", inDate));
        }

        public DataTable GetMdcBatch(string barCode, string batchNumber)
        {
            // One batch number can span several storage-in dates, so this can return more than one
            // row, oldest first.
            return SQLHelper.ExecuteDataTable(BatchSelect + " where BarCode=? and BatchNumber=? order by InStorageDate",
                new OleDbParameter("@BarCode", barCode),
                new OleDbParameter("@BatchNumber", batchNumber));
        }

        /// <summary>
        /// 出售时依次扣减的批次：先入库的先出(按入库日期升序)
        /// </summary>
        public DataTable GetOutSellGetMdcBatch(string barCode)
        {
            // Ascending date order makes the oldest stock come first for sales deductions.
            return SQLHelper.ExecuteDataTable(BatchSelect + " where BarCode=? order by InStorageDate",
                new OleDbParameter("@BarCode", barCode));
        }

        /// <summary>
        /// 根据药品条码取可报废的批次(有库存)
        /// </summary>
        public DataTable GetScrapsMdcBatchByBarCode(string barCode)
        {
            return SQLHelper.ExecuteDataTable(PriceInfoSelect + " where MdcBatch.BarCode=? and [Count]>0 order by InStorageDate",
                new OleDbParameter("@BarCode", barCode));
        }

        /// <summary>
        /// 根据药品编码取可报废的批次(有库存)
        /// </summary>
        public DataTable GetScrapsMdcBatchByChsCode(string chsCode)
        {
            // A prefix match across all drugs, grouped by bar code and then ordered by date within
            // each drug.
            return SQLHelper.ExecuteDataTable(PriceInfoSelect + " where ChsCode like ? and [Count]>0 order by MdcBatch.BarCode,InStorageDate",
                new OleDbParameter("@ChsCode", chsCode + "%"));
        }

        /// <summary>
        /// 按条件查询批价信息，where为不带where的条件，空串时不过滤
        /// </summary>
        public DataTable FindBatch(string where)
        {
            string sql = PriceInfoSelect;
            // A whitespace-only where is treated as empty. A null where throws a
            // NullReferenceException at Trim.
            if (where.Trim() != "")
            {
                // The condition text is appended unchanged, so it may refer to columns from both
                // MdcBatch and MdcRoom.
                sql += " where " + where;
            }
            return SQLHelper.ExecuteDataTable(sql + " order by MdcBatch.BarCode,InStorageDate");
        }
    }
}
