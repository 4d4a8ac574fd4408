/*
 * Reads and writes the drug catalogue MdcChsRoom, whose stock is not stored but derived from
 * MdcChsBatch rows. SelectView and Stock are shared text, also used by the maintenance queries,
 * and most reads are SelectView followed by a where clause: one of the warning fragments, or
 * "where 1=1" or a TypeCode condition, then an optional caller condition added through
 * ChsParameters.And. Count queries reuse the same fragments, so a warning count matches its list.
 * The sale queries join each drug to its batches and pick one batch by its storage date. Writes
 * touch MdcChsRoom only.
 */
using System;
using System.Data;
using CalmeVik.BRIMETEC.DAL.Properties;
using CalmeVik.BRIMETEC.DBUtility;
using CalmeVik.BRIMETEC.Model;

namespace CalmeVik.BRIMETEC.DAL
{
    /// <summary>
    /// 中药库药品（MdcChsRoom）数据访问
    /// A where text handed in is a condition without where or and, e.g. "ChsCode like 'DG%'",
    /// added to the query's own one; an empty text adds nothing.
    /// </summary>
    public class MdcChsRoomDAL
    {
        /// <summary>
        /// The stock columns come from the batches: Count is the sum over all of them, prices,
        /// supplier, price tier, location and date from the latest one.
        /// </summary>
        internal const string SelectView =
            "SELECT (select Name from BaseInfo Where (MdsType='Z' and NodeType='FL' and Code=MdcChsRoom.TypeCode)) as Type,"
            + " (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=MdcChsRoom.UnitCode)) as Unit,"
            + " (select Name from BaseInfo Where (MdsType='Z' and NodeType='CD' and Code=MdcChsRoom.ProductionAreaCode)) as ProductionArea,"
            + " (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcChsRoom.ProductionFactoryCode)) as ProductionFactory,"
            + " (select top 1 InPrice from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc) as InPrice,"
            + " (select top 1 OutPrice from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc) as OutPrice,"
            + " (select top 1 PriceCode from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc) as PriceCode,"
            + " (select top 1 Location from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc) as Location,"
            + " (select top 1 InStorageDate from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc) as InStorageDate,"
            + " (select top 1 SupplyFactoryCode from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc) as SupplyFactoryCode,"
            + " (select Name from BaseInfo Where (MdsType='Z' and NodeType='GY' and Code=(select top 1 SupplyFactoryCode from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc))) as SupplyFactory,"
            + " " + Stock + " as [Count],"
            + " ID,TypeCode,Name,ChsCode,UnitCode,Standards,ProductionAreaCode,ProductionFactoryCode,MinStorage,MaxStorage,"
            + "IsFraction,IsDiscount,IsUnSell,FractionBase,Discount FROM MdcChsRoom ";

        /// <summary>
        /// 出售所用的药品及批次信息；count 为库存列的表达式
        /// </summary>
        private static string SelectSell(string count)
        {
            // Inner join gives one row per batch and no row for a drug without batches; each
            // caller's where clause picks the batch.
            return "SELECT MdcChsRoom.ID,Name,Standards,"
                + " (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=MdcChsRoom.UnitCode)) as Unit,"
                + " (select Name from BaseInfo Where (MdsType='Z' and NodeType='CD' and Code=MdcChsRoom.ProductionAreaCode)) as ProductionArea,"
                + " " + count + " as [Count],InPrice,OutPrice,UnitCode,IsDiscount,IsFraction,FractionBase,InStorageDate,PriceCode,Location,"
                + "Discount,IsUnSell,SupplyFactoryCode FROM MdcChsRoom INNER JOIN MdcChsBatch ON MdcChsRoom.ID=MdcChsBatch.ID";
        }

        /// <summary>
        /// Sums Count over all batches of the drug; iif turns the null sum of a drug with no
        /// batches into 0. Example: batches of 5 and 3 give 8, no batches give 0, so such drugs
        /// still match the =0 and &lt;=0 tests.
        /// </summary>
        internal const string Stock = "(select iif(IsNull(sum(Count)),0,sum(Count)) from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID)";

        // 警示条件：库存少于最小库存、库存已出完、无价格、未设最小库存、已停用
        private const string LittleMdc = " where IsUnSell=0 and " + Stock + "<MinStorage";
        /// <summary>
        /// Matches drugs in sale whose batch total is 0, including drugs with no batch at all.
        /// </summary>
        private const string NotInStorage = " where IsUnSell=0 and " + Stock + "=0";
        /// <summary>
        /// A price row with value 0 counts as no price; the drug is listed when it has no row with
        /// a positive value.
        /// </summary>
        private const string NoPrice = " where IsUnSell=0 and (select count(*) from MdcChsPrice where MdcChsPrice.ChsMdcID=MdcChsRoom.ID and PriceValue>0)=0";
        /// <summary>
        /// A zero or negative minimum counts as unset.
        /// </summary>
        private const string NoMinStorage = " where IsUnSell=0 and MinStorage<=0";
        /// <summary>
        /// Any non-zero IsUnSell marks the drug as stopped.
        /// </summary>
        private const string Stop = " where IsUnSell<>0";

        /// <summary>
        /// Listed when either bound is zero or below.
        /// </summary>
        private const string NoStorageRange = " where IsUnSell=0 and (MinStorage<=0 or MaxStorage<=0)";
        private const string NoFraction = " where IsUnSell=0 and IsFraction=0";
        /// <summary>
        /// Looks at the latest batch only; a drug with no batches gets null from the subquery and
        /// is not matched.
        /// </summary>
        private const string NoOutPrice = " where IsUnSell=0 and (select top 1 OutPrice from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc)=0";
        /// <summary>
        /// No IsUnSell condition, so stopped drugs with no stock are included too.
        /// </summary>
        private const string UnSell = " where " + Stock + "<=0";

        #region 药品导出Excel
        public DataTable ToMdcRoomExcel(string where)
        {
            // The MdcChsRoomTime setting is handed to SQLHelper before this full-catalogue query
            // runs.
            SQLHelper.SetOpenDBTime(Settings.Default.MdcChsRoomTime);
            // where 1=1 gives ChsParameters.And a where clause that is always present; with an
            // empty where text every drug is returned.
            return SQLHelper.ExecuteDataTable(SelectView + " where 1=1" + ChsParameters.And(where) + " order by TypeCode,ID");
        }
        #endregion

        #region 药品警示
        public DataTable GetZLittleMdc()
        {
            // LittleMdc lists drugs in sale whose summed stock is below MinStorage.
            return SQLHelper.ExecuteDataTable(SelectView + LittleMdc + " order by TypeCode,ID");
        }
        public DataTable GetZNotInStorage()
        {
            return SQLHelper.ExecuteDataTable(SelectView + NotInStorage + " order by TypeCode,ID");
        }
        public DataTable GetZNoPrice()
        {
            return SQLHelper.ExecuteDataTable(SelectView + NoPrice + " order by TypeCode,ID");
        }
        public DataTable GetZNoMinStorage()
        {
            return SQLHelper.ExecuteDataTable(SelectView + NoMinStorage + " order by TypeCode,ID");
        }
        public DataTable GetZStop()
        {
            return SQLHelper.ExecuteDataTable(SelectView + Stop + " order by TypeCode,ID");
        }
        public DataTable GetZLittleMdcCount()
        {
            // Same fragment as GetZLittleMdc, so the single unnamed count column matches that
            // list's row count.
            return SQLHelper.ExecuteDataTable("select count(*) from MdcChsRoom" + LittleMdc);
        }
        public DataTable GetZNotInStorageCount()
        {
            return SQLHelper.ExecuteDataTable("select count(*) from MdcChsRoom" + NotInStorage);
        }
        public DataTable GetZNoPriceCount()
        {
            return SQLHelper.ExecuteDataTable("select count(*) from MdcChsRoom" + NoPrice);
        }
        public DataTable GetZNoMinStorageCount()
        {
            return SQLHelper.ExecuteDataTable("select count(*) from MdcChsRoom" + NoMinStorage);
        }
        public DataTable GetStopCount()
        {
            return SQLHelper.ExecuteDataTable("select count(*) from MdcChsRoom" + Stop);
        }
        #endregion

        public DataTable GetInStorageByChsCode(string chsCode)
        {
            // Prefix match on ChsCode, e.g. "DG" becomes "DG%", with no IsUnSell or stock
            // condition.
            return SQLHelper.ExecuteDataTable(SelectView + " where ChsCode like ? order by ChsCode,ID", ChsParameters.Of(chsCode + "%"));
        }

        public DataTable GetInStorageByID(string id)
        {
            return SQLHelper.ExecuteDataTable(SelectView + " where ID=?", ChsParameters.Of(id));
        }

        /// <summary>
        /// 批次管理：库存上下限、拆零、折扣及停售
        /// </summary>
        public int Update_BatchMng(MdcChsRoom mdcRoom)
        {
            // Writes only the stock limits, fraction, discount and stop fields; name and codes
            // stay as they are.
            return SQLHelper.ExecuteNonQuery(CommandType.Text,
                "update MdcChsRoom set MinStorage=?,MaxStorage=?,IsFraction=?,IsDiscount=?,IsUnSell=?,FractionBase=?,Discount=? where ID=?",
                ChsParameters.Of(mdcRoom.MinStorage, mdcRoom.MaxStorage, mdcRoom.IsFraction, mdcRoom.IsDiscount, mdcRoom.IsUnSell,
                    mdcRoom.FractionBase, mdcRoom.Discount, mdcRoom.ID));
        }

        #region 获取未设库存上下限的药品
        public DataTable GetNoStorageRange(string typeCode, string where)
        {
            // The fragment and the caller's condition hold no placeholders, so typeCode is the
            // only value bound.
            return SQLHelper.ExecuteDataTable(SelectView + NoStorageRange + " and TypeCode=?" + ChsParameters.And(where) + " order by ID", ChsParameters.Of(typeCode));
        }
        public DataTable GetNoStorageRange(string where)
        {
            return SQLHelper.ExecuteDataTable(SelectView + NoStorageRange + ChsParameters.And(where) + " order by TypeCode,ID");
        }
        #endregion

        #region 获取未声明拆零药品
        public DataTable GetNoFraction(string typeCode, string where)
        {
            // Rows are sorted by ID only, since the TypeCode filter leaves a single type.
            return SQLHelper.ExecuteDataTable(SelectView + NoFraction + " and TypeCode=?" + ChsParameters.And(where) + " order by ID", ChsParameters.Of(typeCode));
        }
        public DataTable GetNoFraction(string where)
        {
            return SQLHelper.ExecuteDataTable(SelectView + NoFraction + ChsParameters.And(where) + " order by TypeCode,ID");
        }
        #endregion

        #region 未设置出售价格的药品
        public DataTable GetNoOutPrice(string typeCode, string where)
        {
            // The fragment compares the latest batch's OutPrice with 0, then the TypeCode and
            // caller conditions narrow it further.
            return SQLHelper.ExecuteDataTable(SelectView + NoOutPrice + " and TypeCode=?" + ChsParameters.And(where) + " order by ID", ChsParameters.Of(typeCode));
        }
        public DataTable GetNoOutPrice(string where)
        {
            return SQLHelper.ExecuteDataTable(SelectView + NoOutPrice + ChsParameters.And(where) + " order by TypeCode,ID");
        }
        #endregion

        #region 已无库存的药品（AdjustData 删除其批次）
        public DataTable GetUnSell(string typeCode, string where)
        {
            // Stock at or below 0 within one type, whatever the drug's IsUnSell value.
            return SQLHelper.ExecuteDataTable(SelectView + UnSell + " and TypeCode=?" + ChsParameters.And(where) + " order by ID", ChsParameters.Of(typeCode));
        }
        public DataTable GetUnSell(string where)
        {
            return SQLHelper.ExecuteDataTable(SelectView + UnSell + ChsParameters.And(where) + " order by TypeCode,ID");
        }
        #endregion

        /// <summary>
        /// 库存和待入库中药中最大的ID（列 MaxID；两表都空为空值）
        /// </summary>
        public DataTable GetMaxID()
        {
            // union all merges the IDs of both tables before max is taken, so the result covers
            // drugs only listed in InChsStorage; MaxID is null when both are empty.
            return SQLHelper.ExecuteDataTable("select max(ID) as MaxID from (select ID from MdcChsRoom union all select ChsMdcID from InChsStorage)");
        }

        #region 药品库表操作
        public DataTable GetMdcChsRoom(string where)
        {
            SQLHelper.SetOpenDBTime(Settings.Default.MdcChsRoomTime);
            // Same query and setting as ToMdcRoomExcel.
            return SQLHelper.ExecuteDataTable(SelectView + " where 1=1" + ChsParameters.And(where) + " order by TypeCode,ID");
        }

        public DataTable GetMdcChsRoom(string typeCode, string where)
        {
            SQLHelper.SetOpenDBTime(Settings.Default.MdcChsRoomTime);
            // typeCode fills the only placeholder; the caller's condition follows it as text.
            return SQLHelper.ExecuteDataTable(SelectView + " where TypeCode=?" + ChsParameters.And(where) + " order by ID", ChsParameters.Of(typeCode));
        }

        /// <summary>
        /// 出售信息：总库存，价格等取最先出售的（最早入库的）批次
        /// </summary>
        public DataTable GetSell(string id)
        {
            // Count is the total of all batches through Stock, while prices, date and location
            // come from the batch with the earliest InStorageDate. Example: an earlier batch of 4
            // and a later batch of 6 give one row with Count 10 and the earlier batch's prices;
            // two batches sharing the earliest date give two rows.
            return SQLHelper.ExecuteDataTable(SelectSell(Stock) + " where MdcChsBatch.ID=? and InStorageDate=(select min(InStorageDate) from MdcChsBatch b where b.ID=MdcChsRoom.ID)",
                ChsParameters.Of(id));
        }

        /// <summary>
        /// 出售信息：指定批次的库存及价格
        /// </summary>
        public DataTable GetBatchSell(string id, DateTime inDate)
        {
            // Here Count is that one batch's own quantity; the batch is picked by drug ID and
            // exact storage date.
            return SQLHelper.ExecuteDataTable(SelectSell("MdcChsBatch.[Count]") + " where MdcChsBatch.ID=? and InStorageDate=?",
                ChsParameters.Of(id, inDate));
        }

        public DataTable GetMdcChsRoomByChsCode(string chsCode)
        {
            return SQLHelper.ExecuteDataTable(SelectView + " where ChsCode like ? order by ChsCode,ID", ChsParameters.Of(chsCode + "%"));
        }

        public int Insert(MdcChsRoom mdcRoom)
        {
            // Fifteen values in the order of the column list; no batch or price row is created.
            return SQLHelper.ExecuteNonQuery(CommandType.Text,
                "insert into MdcChsRoom(ID,TypeCode,Name,ChsCode,UnitCode,Standards,ProductionAreaCode,MinStorage,MaxStorage,"
                + "IsFraction,IsDiscount,IsUnSell,FractionBase,Discount,ProductionFactoryCode) values(?,?,?,?,?,?,?,?,?,?,?,?,?,?,?)",
                ChsParameters.Of(mdcRoom.ID, mdcRoom.TypeCode, mdcRoom.Name, mdcRoom.ChsCode, mdcRoom.UnitCode, mdcRoom.Standards,
                    mdcRoom.ProductionAreaCode, mdcRoom.MinStorage, mdcRoom.MaxStorage, mdcRoom.IsFraction, mdcRoom.IsDiscount,
                    mdcRoom.IsUnSell, mdcRoom.FractionBase, mdcRoom.Discount, mdcRoom.ProductionFactoryCode));
        }

        public int Update(MdcChsRoom mdcRoom)
        {
            // ID comes last to fill the where placeholder.
            return SQLHelper.ExecuteNonQuery(CommandType.Text,
                "update MdcChsRoom set TypeCode=?,Name=?,ChsCode=?,UnitCode=?,Standards=?,ProductionAreaCode=?,MinStorage=?,MaxStorage=?,"
                + "IsFraction=?,IsDiscount=?,IsUnSell=?,FractionBase=?,Discount=?,ProductionFactoryCode=? where ID=?",
                ChsParameters.Of(mdcRoom.TypeCode, mdcRoom.Name, mdcRoom.ChsCode, mdcRoom.UnitCode, mdcRoom.Standards,
                    mdcRoom.ProductionAreaCode, mdcRoom.MinStorage, mdcRoom.MaxStorage, mdcRoom.IsFraction, mdcRoom.IsDiscount,
                    mdcRoom.IsUnSell, mdcRoom.FractionBase, mdcRoom.Discount, mdcRoom.ProductionFactoryCode, mdcRoom.ID));
        }

        /// <summary>
        /// 修改药品的说明信息（分类、名称、编码、单位、规格、产地、生产厂商）
        /// </summary>
        public int UpdateInfo(MdcChsRoom mdcRoom)
        {
            // Leaves the stock limits, fraction, discount and stop fields unchanged.
            return SQLHelper.ExecuteNonQuery(CommandType.Text,
                "update MdcChsRoom set TypeCode=?,Name=?,ChsCode=?,UnitCode=?,Standards=?,ProductionAreaCode=?,ProductionFactoryCode=? where ID=?",
                ChsParameters.Of(mdcRoom.TypeCode, mdcRoom.Name, mdcRoom.ChsCode, mdcRoom.UnitCode, mdcRoom.Standards,
                    mdcRoom.ProductionAreaCode, mdcRoom.ProductionFactoryCode, mdcRoom.ID));
        }

        public int Delete(string id)
        {
            // Removes only the catalogue row; this statement does not touch its MdcChsBatch or
            // MdcChsPrice rows.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "delete from MdcChsRoom where ID=?", ChsParameters.Of(id));
        }

        public int Delete()
        {
            // Removes every drug from the catalogue.
            return SQLHelper.ExecuteNonQuery("delete from MdcChsRoom");
        }

        public DataTable GetMdcChsRoomByCode(string id)
        {
            // Same query as GetInStorageByID.
            return SQLHelper.ExecuteDataTable(SelectView + " where ID=?", ChsParameters.Of(id));
        }

        /// <summary>
        /// 入库计划药品信息：未停售的药品
        /// </summary>
        public DataTable GetInPlanRoom()
        {
            // Includes drugs with zero stock; only stopped drugs are left out.
            return SQLHelper.ExecuteDataTable(SelectView + " where IsUnSell=0 order by TypeCode,ID");
        }
        public DataTable GetInPlanRoom(string typeCode)
        {
            return SQLHelper.ExecuteDataTable(SelectView + " where IsUnSell=0 and TypeCode=? order by ID", ChsParameters.Of(typeCode));
        }
        #endregion
    }
}
