/*
 * Reads and writes MdcChsBatch, the batch table for a second class of drugs, where each row is
 * keyed by ID plus storage-in date. Lookups start from one of two SELECT bases: SelectBatch
 * returns batch columns plus the supplier name, and SelectBatchInfo joins MdcChsRoom on ID to add
 * the drug's name, codes and resolved type, unit, origin and supplier names. Every statement gets
 * its values from ChsParameters.Of, listed in the same order as the ? marks. Those values are
 * resolved against BaseInfo entries with MdsType 'Z'.
 */
using System;
using System.Data;
using CalmeVik.BRIMETEC.DBUtility;
using CalmeVik.BRIMETEC.Model;

namespace CalmeVik.BRIMETEC.DAL
{
    /// <summary>
    /// 中药药品批（MdcChsBatch，每药品每入库日一批）数据访问
    /// </summary>
    public class MdcChsBatchDAL
    {
        /// <summary>
        /// The trailing space lets a " where" clause be appended directly.
        /// </summary>
        private const string SelectBatch =
            "SELECT ID,InPrice,OutPrice,SupplyFactoryCode,"
            + " (select Name from BaseInfo Where (MdsType='Z' and NodeType='GY' and Code=MdcChsBatch.SupplyFactoryCode)) as SupplyFactory,"
            + " InStorageDate,[Count],InCount,PriceCode,BatchNumber,ProductionDate,EffectiveDate,Location FROM MdcChsBatch ";

        /// <summary>
        /// 批次连同药品的名称信息
        /// </summary>
        private const string SelectBatchInfo =
            "SELECT MdcChsBatch.ID,Name,ChsCode,Standards,TypeCode,UnitCode,"
            + " (select Name from BaseInfo Where (MdsType='Z' and NodeType='FL' and Code=MdcChsRoom.TypeCode)) as Type,"
            + " (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=MdcChsRoom.UnitCode)) as Unit,"
            + " (select Name from BaseInfo Where (MdsType='Z' and NodeType='CD' and Code=MdcChsRoom.ProductionAreaCode)) as ProductionArea,"
            + " (select Name from BaseInfo Where (MdsType='Z' and NodeType='GY' and Code=MdcChsBatch.SupplyFactoryCode)) as SupplyFactory,"
            + " InPrice,OutPrice,SupplyFactoryCode,InStorageDate,[Count],InCount,PriceCode,BatchNumber,ProductionDate,EffectiveDate,Location"
            + " FROM MdcChsBatch INNER JOIN MdcChsRoom ON MdcChsBatch.ID=MdcChsRoom.ID ";

        /// <summary>
        /// Both ends of the range are inclusive. Unlike GetPriceInfo, this includes the drug names
        /// through the join.
        /// </summary>
        public DataTable GetPriceInfoByInStr(DateTime start, DateTime end)
        {
            return SQLHelper.ExecuteDataTable(SelectBatchInfo + " where InStorageDate>=? and InStorageDate<=? order by MdcChsBatch.ID,InStorageDate",
                ChsParameters.Of(start, end));
        }

        /// <summary>
        /// 批量批价前取该时段入库的批次
        /// </summary>
        public DataTable GetPriceInfo(DateTime start, DateTime end)
        {
            // Uses the plain batch columns, ordered by drug ID and then date.
            return SQLHelper.ExecuteDataTable(SelectBatch + " where InStorageDate>=? and InStorageDate<=? order by ID,InStorageDate",
                ChsParameters.Of(start, end));
        }

        public DataTable GetPriceInfo(string id)
        {
            // Newest batch first.
            return SQLHelper.ExecuteDataTable(SelectBatchInfo + " where MdcChsBatch.ID=? order by InStorageDate desc", ChsParameters.Of(id));
        }

        public DataTable GetPriceInfoByChs(string chs)
        {
            // A prefix match, so a null chs is sent as "%" and matches every code. Rows are
            // grouped by code, then by ID, then by date.
            return SQLHelper.ExecuteDataTable(SelectBatchInfo + " where ChsCode like ? order by ChsCode,MdcChsBatch.ID,InStorageDate",
                ChsParameters.Of(chs + "%"));
        }

        /// <summary>
        /// 把批次的入库日由 inDate 改为 editDate
        /// </summary>
        public int UpdatePriceDate(string id, DateTime inDate, DateTime editDate)
        {
            // Values follow placeholder order: the new date, the ID, then the old date. A date
            // that does not match exactly updates nothing.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "update MdcChsBatch set InStorageDate=? where ID=? and InStorageDate=?",
                ChsParameters.Of(editDate, id, inDate));
        }

        public int Insert(MdcChsBatch mdcChsBatch)
        {
            // The twelve values follow the column list order, starting with the ID and date key
            // pair.
            return SQLHelper.ExecuteNonQuery(CommandType.Text,
                "insert into MdcChsBatch(ID,InPrice,OutPrice,SupplyFactoryCode,InStorageDate,[Count],InCount,PriceCode,BatchNumber,"
                + "ProductionDate,EffectiveDate,Location) values(?,?,?,?,?,?,?,?,?,?,?,?)",
                ChsParameters.Of(mdcChsBatch.ID, mdcChsBatch.InPrice, mdcChsBatch.OutPrice, mdcChsBatch.SupplyFactoryCode,
                    mdcChsBatch.InStorageDate, mdcChsBatch.Count, mdcChsBatch.InCount, mdcChsBatch.PriceCode, mdcChsBatch.BatchNumber,
                    mdcChsBatch.ProductionDate, mdcChsBatch.EffectiveDate, mdcChsBatch.Location));
        }

        /// <summary>
        /// 按药品编号和入库日更新批次
        /// </summary>
        public int Update(MdcChsBatch mdcChsBatch)
        {
            // ID and InStorageDate are passed last because they fill the WHERE clause. This update
            // cannot change the key.
            return SQLHelper.ExecuteNonQuery(CommandType.Text,
                "update MdcChsBatch set InPrice=?,OutPrice=?,SupplyFactoryCode=?,[Count]=?,InCount=?,PriceCode=?,BatchNumber=?,"
                + "ProductionDate=?,EffectiveDate=?,Location=? where ID=? and InStorageDate=?",
                ChsParameters.Of(mdcChsBatch.InPrice, mdcChsBatch.OutPrice, mdcChsBatch.SupplyFactoryCode, mdcChsBatch.Count,
                    mdcChsBatch.InCount, mdcChsBatch.PriceCode, mdcChsBatch.BatchNumber, mdcChsBatch.ProductionDate,
                    mdcChsBatch.EffectiveDate, mdcChsBatch.Location, mdcChsBatch.ID, mdcChsBatch.InStorageDate));
        }

        public int Update(string id, DateTime inStorageDate, int count)
        {
            // Stores count as the new absolute quantity, not as a change.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "update MdcChsBatch set [Count]=? where ID=? and InStorageDate=?",
                ChsParameters.Of(count, id, inStorageDate));
        }

        public int Delete(string id, DateTime inDate)
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "delete from MdcChsBatch where ID=? and InStorageDate=?", ChsParameters.Of(id, inDate));
        }

        public int Delete()
        {
            // Has no WHERE clause, so it clears the whole table.
            return SQLHelper.ExecuteNonQuery("delete from MdcChsBatch");
        }

        /// <summary>
        /// 入库后删除该药品已出完的批次
        /// </summary>
        public int InstorageDelete(string id)
        {
            // Uses <=0, so it also removes batches whose count has gone negative.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "delete from MdcChsBatch where ID=? and [Count]<=0", ChsParameters.Of(id));
        }

        public int Delete(string id)
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "delete from MdcChsBatch where ID=?", ChsParameters.Of(id));
        }

        /// <summary>
        /// 药品的所有批次，最新的在前（第一行为当前批次）
        /// </summary>
        public DataTable GetMdcChsBatch(string id)
        {
            // Row 0 is the most recent batch, which holds the current prices.
            return SQLHelper.ExecuteDataTable(SelectBatch + " where ID=? order by InStorageDate desc", ChsParameters.Of(id));
        }

        public DataTable GetMdcChsBatch(string id, DateTime inDate)
        {
            return SQLHelper.ExecuteDataTable(SelectBatch + " where ID=? and InStorageDate=?", ChsParameters.Of(id, inDate));
        }

        /// <summary>
        /// 出售顺序的批次：先入库的先出
        /// </summary>
        public DataTable GetOutSellGetMdcChsBatch(string id)
        {
            // Ascending date order makes the oldest stock be deducted first.
            return SQLHelper.ExecuteDataTable(SelectBatch + " where ID=? order by InStorageDate", ChsParameters.Of(id));
        }

        public DataTable GetScrapsMdcChsBatchByID(string id)
        {
            // Only batches with stock left are returned, oldest first.
            return SQLHelper.ExecuteDataTable(SelectBatchInfo + " where MdcChsBatch.ID=? and [Count]>0 order by InStorageDate", ChsParameters.Of(id));
        }

        public DataTable GetScrapsMdcChsBatchByChsCode(string chsCode)
        {
            // A prefix match over codes, limited to batches with stock left.
            return SQLHelper.ExecuteDataTable(SelectBatchInfo + " where ChsCode like ? and [Count]>0 order by ChsCode,MdcChsBatch.ID,InStorageDate",
                ChsParameters.Of(chsCode + "%"));
        }

        /// <summary>
        /// 批次查询；where 为不带 where 的条件，如 "ID='00000001'"，空串时不过滤
        /// </summary>
        public DataTable FindChsBatch(string where)
        {
            // The "where 1=1" supplies a complete clause, so the text from ChsParameters.And can
            // be appended after it as-is.
            return SQLHelper.ExecuteDataTable(SelectBatch + " where 1=1" + ChsParameters.And(where) + " order by ID,InStorageDate");
        }
    }
}
