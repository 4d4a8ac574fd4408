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
    /// 中药入库信息管理
    /// </summary>
    public class InChsStorageHistoryBLL
    {
        ///<summary>
        ///药品房修改报损信息
        ///</summary>
        public int Update(MdcChsRoom mdcRoom)
        {
            return inChsStorageHistoryDAL.Update(mdcRoom);
        }
        ///<summary>
        /// 根据入库单ID得到当前未处理的单据中的所有入库信息
        /// </summary>
        /// <param name="id">入库单ID</param>
        public DataTable GetInChsStorageByID(string id)
        {
            return inChsStorageHistoryDAL.GetInChsStorageByID(id);
        }
   
        ///<summary>
        ///修改药品入库信息
        /// </summary>
        public int Update(MdcChsBatch mdcChsBatch)
        {
            return inChsStorageHistoryDAL.Update(mdcChsBatch);
        }
        ///<summary>
        /// 根据药品ID得到入库总量
        /// </summary>
        /// <param name="id">药品ID</param>
        public DataTable GetSumInChsStorageByChsMdcID(string id)
        {
            return inChsStorageHistoryDAL.GetSumInChsStorageByChsMdcID(id);
        }
        ///<summary>
        /// 根据药品ID，入库日期删除某药品
        ///</summary>
        ///<param name="id">药品ID</param>
        ///<param name="inDate">入库日期</param>
        public int Delete(string id, DateTime inDate)
        {
            return inChsStorageHistoryDAL.Delete(id, inDate);
        }
        ///<summary>
        ///根据药品ID删除某药品
        ///</summary>
        ///<param name="id">药品ID</param>
        public int Delete(string id)
        {
            return inChsStorageHistoryDAL.Delete(id);
        }
        ///<summary>
        ///删除所有药品
        /// </summary>
        public int Delete()
        {
            return inChsStorageHistoryDAL.Delete();
        }
        ///<summary>
        /// 得到入库单所有信息
        /// </summary>
        public DataTable GetInChsStorage()
        {
            return inChsStorageHistoryDAL.GetInChsStorage();
        }
        ///<summary>
        /// 根据药品的唯一条码得到入库信息
        /// </summary>
        /// <param name="chsMdcID">药品的唯一条码</param>
        public DataTable GetInChsStorageByChsMdcID(string chsMdcID)
        {
            return inChsStorageHistoryDAL.GetInChsStorageByChsMdcID(chsMdcID);
        }
        ///<summary>
        /// 得到指定类型药品入库信息
        /// </summary>
        /// <param name="typeCode">药品类型，1为药品，2为器材</param>
        public DataTable GetInChsStorage(string typeCode)
        {
            return inChsStorageHistoryDAL.GetInChsStorage(typeCode);
        }
        
        ///<summary>
        /// 插入药品
        /// </summary>
        public int Insert(InChsStorageHistory inChsStorage)
        {
            return inChsStorageHistoryDAL.Insert(inChsStorage);
        }
        ///<summary>
        /// 修改药品入库信息
        /// </summary>
        public int Update(InChsStorageHistory inChsStorage)
        {
            return inChsStorageHistoryDAL.Update(inChsStorage);
        }
        ///<summary>
        /// 根据编码、名称删除某药品
        /// </summary>
        ///<param name="name">药品名称</param>
        ///<param name="chsMdcID">药品ID</param>
        public int Delete(string chsMdcID, string name)
        {
            return inChsStorageHistoryDAL.Delete(chsMdcID, name);
        }
        ///<summary>
        /// 判断是否同一药品已存在
        /// </summary>
        ///<param name="name">药品名称</param>
        ///<param name="chsMdcID">药品ID</param>
        public bool IsExistName(string chsMdcID, string name)
        {
            return inChsStorageHistoryDAL.IsExistName(chsMdcID, name);
        }
        ///<summary>
        /// 判断某入库日期是否入库过
        /// </summary>
        ///<param name="chsMdcID">药品ID</param>
        ///<param name="inDate">入库日期</param>
        public bool IsInStore(string chsMdcID, DateTime inDate)
        {
            return inChsStorageHistoryDAL.IsInStore(chsMdcID, inDate);
        }
        ///<summary>
        /// 判断某入库日期是否存在计划单
        /// </summary>
        ///<param name="id">药品ID</param>
        ///<param name="inDate">入库日期</param>
        public bool IsPlanInStore(string id, DateTime inDate)
        {
            return inChsStorageHistoryDAL.IsPlanInStore(id, inDate);
        }
        ///<summary>
        /// 获得药品入库批次信息
        /// </summary>
        ///<param name="id">药品ID</param>
        ///<param name="inDate">入库日期</param>
        public DataTable GetTrackChsBatch(string id, DateTime inDate)
        {
            return inChsStorageHistoryDAL.GetTrackChsBatch(id, inDate);
        }
        ///<summary>
        /// 模糊查询进库单
        /// </summary>
        ///<param name="sqlWhere">模糊查询条件</param>
        public DataTable FindInChsStorage(string sqlWhere)
        {
            return inChsStorageHistoryDAL.FindInChsStorage(sqlWhere);
        }
        ///<summary>
        /// 备份当前批次的药品入库信息
        /// </summary>
        public int BackUpCurBatch()
        {
            return inChsStorageHistoryDAL.BackUpCurBatch();
        }
        ///<summary>
        /// 恢复当前批次的药品入库信息
        /// </summary>
        public int RestoreCurBatch()
        {
            return inChsStorageHistoryDAL.RestoreCurBatch();
        }
        ///<summary>
        /// 清除当前批次的药品入库信息
        /// </summary>
        public int DropCurBatch()
        {
            return inChsStorageHistoryDAL.DropCurBatch();
        }
        InChsStorageHistoryDAL inChsStorageHistoryDAL = new InChsStorageHistoryDAL();


    }
}
