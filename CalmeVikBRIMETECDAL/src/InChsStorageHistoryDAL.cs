/*
 * Keeps the history of Chinese-medicine intake in InChsStorageHistory, where a row is found by
 * ChsMdcID and InStorageDate. Writes come from a full history entity, from the drug room record
 * MdcChsRoom, and from a batch MdcChsBatch. The room record's descriptive fields go to every row
 * of that drug, while the batch's price, count and supply details go only to the row of its intake
 * date. Values pass through ChsParameters.Of, so null strings become empty text and DateTime
 * values go as dates. The region at the end keeps a copy in InChsStorageHistoryTemp around a full
 * delete.
 */
using System;
using System.Data;
using CalmeVik.BRIMETEC.DAL.Properties;
using CalmeVik.BRIMETEC.DBUtility;
using CalmeVik.BRIMETEC.Model;

namespace CalmeVik.BRIMETEC.DAL
{
    /// <summary>
    /// 中药入库历史（InChsStorageHistory，每药品每入库日一行）数据访问
    /// </summary>
    public class InChsStorageHistoryDAL
    {
        /// <summary>
        /// Same BaseInfo name lookups as the pending-intake view, plus the InStorageDate column;
        /// the trailing space lets callers append conditions.
        /// </summary>
        private const string SelectView =
            "SELECT (select Name from BaseInfo Where (MdsType='Z' and NodeType='FL' and Code=InChsStorageHistory.TypeCode)) as Type,"
            + " (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=InChsStorageHistory.UnitCode)) as Unit,"
            + " (select Name from BaseInfo Where (MdsType='Z' and NodeType='CD' and Code=InChsStorageHistory.ProductionAreaCode)) as ProductionArea,"
            + " (select Name from BaseInfo Where (MdsType='Z' and NodeType='GY' and Code=InChsStorageHistory.SupplyFactoryCode)) as SupplyFactory,"
            + " (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=InChsStorageHistory.ProductionFactoryCode)) as ProductionFactory,"
            + " ChsMdcID,TypeCode,Name,ChsCode,Price,[Count],UnitCode,Standards,ProductionAreaCode,SupplyFactoryCode,InStorageID,InDate,"
            + "Worker,BatchNumber,ProductionDate,EffectiveDate,ProductionFactoryCode,Location,InStorageDate FROM InChsStorageHistory ";

        /// <summary>
        /// 19 values in the insert's column order, with InStorageDate last.
        /// </summary>
        private static object[] Values(InChsStorageHistory s)
        {
            return new object[] { s.ChsMdcID, s.TypeCode, s.Name, s.ChsCode, s.Price, s.Count, s.UnitCode, s.Standards,
                s.ProductionAreaCode, s.SupplyFactoryCode, s.InStorageID, s.InDate, s.Worker, s.BatchNumber, s.ProductionDate,
                s.EffectiveDate, s.ProductionFactoryCode, s.Location, s.InStorageDate };
        }

        /// <summary>
        /// The sql must be a count(*) query, which yields exactly one row, so Rows[0][0] always
        /// exists; a count above zero means found.
        /// </summary>
        private static bool Exists(string sql, params object[] values)
        {
            DataTable dt = SQLHelper.ExecuteDataTable(sql, ChsParameters.Of(values));
            return Convert.ToInt32(dt.Rows[0][0]) > 0;
        }

        /// <summary>
        /// 把药品库修改后的药品信息写入其入库历史
        /// </summary>
        public int Update(MdcChsRoom mdcRoom)
        {
            // The key is mdcRoom.ID with no date condition, so every intake row of that drug gets
            // the same name, codes and standards.
            return SQLHelper.ExecuteNonQuery(CommandType.Text,
                "update InChsStorageHistory set TypeCode=?,Name=?,ChsCode=?,UnitCode=?,Standards=?,ProductionAreaCode=?,ProductionFactoryCode=?"
                + " where ChsMdcID=?",
                ChsParameters.Of(mdcRoom.TypeCode, mdcRoom.Name, mdcRoom.ChsCode, mdcRoom.UnitCode, mdcRoom.Standards,
                    mdcRoom.ProductionAreaCode, mdcRoom.ProductionFactoryCode, mdcRoom.ID));
        }

        public DataTable GetInChsStorageByID(string id)
        {
            // Passes the InChsStorageHistoryTime setting to SetOpenDBTime before the query.
            SQLHelper.SetOpenDBTime(Settings.Default.InChsStorageHistoryTime);
            return SQLHelper.ExecuteDataTable(SelectView + " where InStorageID=? order by TypeCode,ChsMdcID", ChsParameters.Of(id));
        }

        /// <summary>
        /// 把批次修改后的进价、供应商、批号等写入该批次的入库历史
        /// </summary>
        public int Update(MdcChsBatch mdcChsBatch)
        {
            // InPrice goes to Price and InCount to [Count]. The row is found by ID and
            // InStorageDate, so a batch whose date has no history row changes nothing.
            return SQLHelper.ExecuteNonQuery(CommandType.Text,
                "update InChsStorageHistory set Price=?,[Count]=?,SupplyFactoryCode=?,BatchNumber=?,ProductionDate=?,EffectiveDate=?,Location=?"
                + " where ChsMdcID=? and InStorageDate=?",
                ChsParameters.Of(mdcChsBatch.InPrice, mdcChsBatch.InCount, mdcChsBatch.SupplyFactoryCode, mdcChsBatch.BatchNumber,
                    mdcChsBatch.ProductionDate, mdcChsBatch.EffectiveDate, mdcChsBatch.Location, mdcChsBatch.ID, mdcChsBatch.InStorageDate));
        }

        /// <summary>
        /// 药品入库总量（列 Count）
        /// </summary>
        public DataTable GetSumInChsStorageByChsMdcID(string id)
        {
            // With no rows the sum is null and iif gives 0; rows of 10 and 5 give 15.
            return SQLHelper.ExecuteDataTable("select iif(IsNull(sum(Count)),0,sum(Count)) as [Count] from InChsStorageHistory where ChsMdcID=?",
                ChsParameters.Of(id));
        }

        public int Delete(string id, DateTime inDate)
        {
            // inDate is sent as a date, so only rows whose stored InStorageDate equals it exactly,
            // time of day included, are removed.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "delete from InChsStorageHistory where ChsMdcID=? and InStorageDate=?",
                ChsParameters.Of(id, inDate));
        }

        public int Delete(string id)
        {
            // Removes the drug's rows for every intake date.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "delete from InChsStorageHistory where ChsMdcID=?", ChsParameters.Of(id));
        }

        public int Delete()
        {
            return SQLHelper.ExecuteNonQuery("delete from InChsStorageHistory");
        }

        public DataTable GetInChsStorage()
        {
            SQLHelper.SetOpenDBTime(Settings.Default.InChsStorageHistoryTime);
            // Newest intake date first, and by ChsMdcID within a day.
            return SQLHelper.ExecuteDataTable(SelectView + " order by InStorageDate desc,ChsMdcID");
        }

        public DataTable GetInChsStorageByChsMdcID(string chsMdcID)
        {
            return SQLHelper.ExecuteDataTable(SelectView + " where ChsMdcID=? order by InStorageDate desc", ChsParameters.Of(chsMdcID));
        }

        public DataTable GetInChsStorage(string typeCode)
        {
            SQLHelper.SetOpenDBTime(Settings.Default.InChsStorageHistoryTime);
            return SQLHelper.ExecuteDataTable(SelectView + " where TypeCode=? order by InStorageDate desc,ChsMdcID", ChsParameters.Of(typeCode));
        }

        public int Insert(InChsStorageHistory inChsStorage)
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text,
                "insert into InChsStorageHistory(ChsMdcID,TypeCode,Name,ChsCode,Price,[Count],UnitCode,Standards,ProductionAreaCode,"
                + "SupplyFactoryCode,InStorageID,InDate,Worker,BatchNumber,ProductionDate,EffectiveDate,ProductionFactoryCode,Location,"
                + "InStorageDate) values(?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?)",
                ChsParameters.Of(Values(inChsStorage)));
        }

        /// <summary>
        /// 按药品ID和入库日修改
        /// </summary>
        public int Update(InChsStorageHistory s)
        {
            // Seventeen set values come first, then ChsMdcID and InStorageDate for the where
            // clause. Those two key columns are not in the set list, so this update cannot move a
            // row to another drug or date.
            return SQLHelper.ExecuteNonQuery(CommandType.Text,
                "update InChsStorageHistory set TypeCode=?,Name=?,ChsCode=?,Price=?,[Count]=?,UnitCode=?,Standards=?,ProductionAreaCode=?,"
                + "SupplyFactoryCode=?,InStorageID=?,InDate=?,Worker=?,BatchNumber=?,ProductionDate=?,EffectiveDate=?,"
                + "ProductionFactoryCode=?,Location=? where ChsMdcID=? and InStorageDate=?",
                ChsParameters.Of(s.TypeCode, s.Name, s.ChsCode, s.Price, s.Count, s.UnitCode, s.Standards, s.ProductionAreaCode,
                    s.SupplyFactoryCode, s.InStorageID, s.InDate, s.Worker, s.BatchNumber, s.ProductionDate, s.EffectiveDate,
                    s.ProductionFactoryCode, s.Location, s.ChsMdcID, s.InStorageDate));
        }

        public int Delete(string chsMdcID, string name)
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "delete from InChsStorageHistory where ChsMdcID=? and Name=?",
                ChsParameters.Of(chsMdcID, name));
        }

        public bool IsExistName(string chsMdcID, string name)
        {
            return Exists("select count(*) from InChsStorageHistory where ChsMdcID=? and Name=?", chsMdcID, name);
        }

        public bool IsInStore(string chsMdcID, DateTime inDate)
        {
            // Uses the same ChsMdcID and InStorageDate key as Delete(string, DateTime) and
            // Update(InChsStorageHistory).
            return Exists("select count(*) from InChsStorageHistory where ChsMdcID=? and InStorageDate=?", chsMdcID, inDate);
        }

        /// <summary>
        /// 该药品在该日期是否有进货计划（InterChsPlan）
        /// </summary>
        public bool IsPlanInStore(string id, DateTime inDate)
        {
            // Reads InterChsPlan rather than the history table, matching on its InDate column.
            return Exists("select count(*) from InterChsPlan where ChsMdcID=? and InDate=?", id, inDate);
        }

        /// <summary>
        /// 药品某入库日的入库记录
        /// </summary>
        public DataTable GetTrackChsBatch(string id, DateTime inDate)
        {
            return SQLHelper.ExecuteDataTable(SelectView + " where ChsMdcID=? and InStorageDate=?", ChsParameters.Of(id, inDate));
        }

        /// <summary>
        /// 进库单查询；sqlWhere 为不带 where 的条件，如 "Name like '%归%'"，空串时不过滤
        /// </summary>
        public DataTable FindInChsStorage(string sqlWhere)
        {
            SQLHelper.SetOpenDBTime(Settings.Default.InChsStorageHistoryTime);
            // "where 1=1" gives And something to follow. A blank sqlWhere leaves every row, while
            // "Worker='a'" becomes "where 1=1 and (Worker='a')" before the order by. A null
            // sqlWhere fails, since And calls Trim on it.
            return SQLHelper.ExecuteDataTable(SelectView + " where 1=1" + ChsParameters.And(sqlWhere) + " order by InStorageDate desc,ChsMdcID");
        }

        #region 当前批次备份：临时表 InChsStorageHistoryTemp
        /// <summary>
        /// select into creates InChsStorageHistoryTemp, so DropCurBatch must remove it before the
        /// next backup. The expected order is BackUpCurBatch, Delete(), RestoreCurBatch,
        /// DropCurBatch.
        /// </summary>
        public int BackUpCurBatch()
        {
            return SQLHelper.ExecuteNonQuery("select * into InChsStorageHistoryTemp from InChsStorageHistory");
        }

        public int RestoreCurBatch()
        {
            // insert with select * relies on the temp table having the same column order, which
            // select * into gives it.
            return SQLHelper.ExecuteNonQuery("insert into InChsStorageHistory select * from InChsStorageHistoryTemp");
        }

        public int DropCurBatch()
        {
            return SQLHelper.ExecuteNonQuery("drop table InChsStorageHistoryTemp");
        }
        #endregion
    }
}
