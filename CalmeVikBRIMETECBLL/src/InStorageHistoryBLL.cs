/*
 * Passes stock-in history operations to a single InStorageHistoryDAL object and returns its
 * results, adding no checks or conversions of its own. Each InStorageHistoryBLL instance creates
 * that object when it is constructed, and every method uses it. Queries return the data layer's
 * DataTable, and inserts, updates and deletes return its int unchanged. DeleteBatch is the one
 * method that returns nothing. Update, Delete and GetInStorage are overloaded, so which operation
 * runs depends on the type and number of arguments the caller passes.
 */
using System;
using CalmeVik.BRIMETEC.DAL;
using CalmeVik.BRIMETEC.Model;
using System.Data;
///<summary>
///进销存管理的业务层
///</summary>
namespace CalmeVik.BRIMETEC.BLL
{
    /// <summary>
    /// 药品入库信息管理
    /// </summary>
    public class InStorageHistoryBLL
    {
        ///<summary>
        ///药品房修改报损信息
        ///</summary>
        public int Update(MdcRoom mdcRoom)
        {
            // Takes a MdcRoom. The overload is picked from the argument's compile-time type, so a
            // variable typed as MdcRoom always reaches this version.
            return inStorageHistoryDAL.Update(mdcRoom);
        }
        ///<summary>
        /// 根据入库单ID得到当前未处理的单据中的所有入库信息
        /// </summary>
        /// <param name="id">入库单ID</param>
        public DataTable GetInStorageByID(string id)
        {
            return inStorageHistoryDAL.GetInStorageByID(id);
        }
        ///<summary>
        /// 根据药品的唯一条码查询所有入库记录
        ///</summary>
        ///<param name="barCode">药品的唯一条码</param>
        public DataTable GetSumInStorageByBarCode(string barCode)
        {
            return inStorageHistoryDAL.GetSumInStorageByBarCode(barCode);
        }
        /// <summary>
        /// The filter string goes to the data layer exactly as given; nothing here builds, checks
        /// or changes it.
        /// </summary>
        public DataTable FindInStorage(string sqlWhere) {
            return inStorageHistoryDAL.FindInStorage(sqlWhere);
        }
        ///<summary>
        /// 得到入库单所有信息
        ///</summary>
        public DataTable GetInStorage()
        {
            return inStorageHistoryDAL.GetInStorage();
        }

        ///<summary>
        /// 根据药品的唯一条码得到入库信息
        /// </summary>
        /// <param name="barCode">药品的唯一条码</param>
        public DataTable GetInStorageByBarCode(string barCode)
        {
            return inStorageHistoryDAL.GetInStorageByBarCode(barCode);
        }

        ///<summary>
        /// 得到指定类型药品入库信息
        /// </summary>
        /// <param name="typeCode">药品类型，1为药品，2为器材</param>
        public DataTable GetInStorage(string typeCode)
        {
            // Differs from the parameterless GetInStorage only in passing typeCode. Any filtering
            // by type happens in the data layer.
            return inStorageHistoryDAL.GetInStorage(typeCode);
        }

        ///<summary>
        /// 插入药品
        /// </summary>
        public int Insert(InStorageHistory inStorage)
        {
            return inStorageHistoryDAL.Insert(inStorage);
        }

        ///<summary>
        /// 修改药品入库信息
        /// </summary>
        public int Update(InStorageHistory inStorage)
        {
            return inStorageHistoryDAL.Update(inStorage);
        }

        ///<summary>
        /// 修改药品入库信息
        /// </summary>
        public int Update(MdcBatch mdcBatch)
        {
            // A third Update overload. An MdcBatch argument selects this one rather than the
            // InStorageHistory or MdcRoom versions.
            return inStorageHistoryDAL.Update(mdcBatch);
        }

        ///<summary>
        /// 根据入库单条码删除某药品
        /// </summary>
        ///<param name="barCode">入库单条码</param>
        public int Delete(string barCode)
        {
            return inStorageHistoryDAL.Delete(barCode);
        }
        ///<summary>
        /// 根据编码、名称删除某药品
        /// </summary>
        ///<param name="name">药品名称</param>
        ///<param name="barCode">入库单条码</param>
        public int Delete(string barCode, string name)
        {
            return inStorageHistoryDAL.Delete(barCode, name);
        }

        /// <summary>
        /// Returns void, so unlike the Delete overloads it gives the caller no count or status from
        /// the data layer.
        /// </summary>
        public void DeleteBatch(string barCode, DateTime inStorageDate)
        {
            inStorageHistoryDAL.DeleteBatch(barCode, inStorageDate);
        }

        ///<summary>
        /// 删除所有药品
        /// </summary>
        public int Delete()
        {
            // Takes no key at all, so what it removes is decided entirely by the data layer.
            return inStorageHistoryDAL.Delete();
        }
        ///<summary>
        /// 判断是否同一药品已存在
        /// </summary>
        ///<param name="name">药品名称</param>
        ///<param name="barCode">入库单条码</param>
        public bool IsExistName(string barCode, string name)
        {
            return inStorageHistoryDAL.IsExistName(barCode, name);
        }
        ///<summary>
        /// 判断某入库日期是否入库过
        /// </summary>
        ///<param name="barCode">入库单条码</param>
        ///<param name="inDate">入库日期</param>
        public bool IsInStore(string barCode, DateTime inDate)
        {
            // Uses the same barCode and date pair as IsPlanInStore and GetTrackBatch, and passes
            // back the data layer's bool as is.
            return inStorageHistoryDAL.IsInStore(barCode, inDate);
        }
        ///<summary>
        /// 判断某入库日期是否存在计划单
        /// </summary>
        ///<param name="barCode">入库单条码</param>
        ///<param name="inDate">入库日期</param>
        public bool IsPlanInStore(string barCode, DateTime inDate)
        {
            return inStorageHistoryDAL.IsPlanInStore(barCode, inDate);
        }
        ///<summary>
        /// 获得药品入库批次信息
        /// </summary>
        ///<param name="barCode">入库单条码</param>
        ///<param name="inStorageDate">入库日期</param>
        public DataTable GetTrackBatch(string barCode, DateTime inStorageDate)
        {
            return inStorageHistoryDAL.GetTrackBatch(barCode, inStorageDate);
        }
        ///<summary>
        /// 备份当前批次的药品入库信息
        /// </summary>
        public int BackUpCurBatch()
        {
            // Takes no arguments, so the batch that is backed up, restored or dropped by this and
            // the next two methods is chosen by the data layer, not the caller.
            return inStorageHistoryDAL.BackUpCurBatch();
        }
        ///<summary>
        /// 恢复当前批次的药品入库信息
        /// </summary>
        public int RestoreCurBatch()
        {
            return inStorageHistoryDAL.RestoreCurBatch();
        }
        ///<summary>
        /// 清除当前批次的药品入库信息
        /// </summary>
        public int DropCurBatch()
        {
            return inStorageHistoryDAL.DropCurBatch();
        }
        /// <summary>
        /// Created by the field initializer for each BLL instance, before any method can run, and
        /// used by every method.
        /// </summary>
        InStorageHistoryDAL inStorageHistoryDAL = new InStorageHistoryDAL();


    }
}
