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
            return inChsStorageDAL.Update(mdcRoom);
        }
        ///<summary>
        /// 根据入库单ID得到当前未处理的单据中的所有入库信息
        /// </summary>
        /// <param name="id">入库单ID</param>
        public DataTable GetInChsStorageByID(string id)
        {
            return inChsStorageDAL.GetInChsStorageByID(id);
        }
   
        ///<summary>
        ///修改药品入库信息
        /// </summary>
        public int Update(MdcChsBatch mdcChsBatch)
        {
            return inChsStorageDAL.Update(mdcChsBatch);
        }
        ///<summary>
        /// 根据药品ID得到入库总量
        /// </summary>
        /// <param name="id">药品ID</param>
        public DataTable GetSumInChsStorageByChsMdcID(string id)
        {
            return inChsStorageDAL.GetSumInChsStorageByChsMdcID(id);
        }
        ///<summary>
        /// 根据药品ID，入库日期删除某药品
        ///</summary>
        ///<param name="id">药品ID</param>
        ///<param name="inDate">入库日期</param>
        public int Delete(string id, DateTime inDate)
        {
            return inChsStorageDAL.Delete(id, inDate);
        }
        ///<summary>
        ///根据药品ID删除某药品
        ///</summary>
        ///<param name="id">药品ID</param>
        public int Delete(string id)
        {
            return inChsStorageDAL.Delete(id);
        }
        ///<summary>
        ///删除所有药品
        /// </summary>
        public int Delete()
        {
            return inChsStorageDAL.Delete();
        }
        ///<summary>
        /// 得到入库单所有信息
        /// </summary>
        public DataTable GetInChsStorage()
        {
            return inChsStorageDAL.GetInChsStorage();
        }
        ///<summary>
        /// 根据药品的唯一条码得到入库信息
        /// </summary>
        /// <param name="chsMdcID">药品的唯一条码</param>
        public DataTable GetInChsStorageByChsMdcID(string chsMdcID)
        {
            return inChsStorageDAL.GetInChsStorageByChsMdcID(chsMdcID);
        }
        ///<summary>
        /// 得到指定类型药品入库信息
        /// </summary>
        /// <param name="typeCode">药品类型，1为药品，2为器材</param>
        public DataTable GetInChsStorage(string typeCode)
        {
            return inChsStorageDAL.GetInChsStorage(typeCode);
        }
        
        ///<summary>
        /// 插入药品
        /// </summary>
        public int Insert(InChsStorageHistory inChsStorage)
        {
            return inChsStorageDAL.Insert(inChsStorage);
        }
        ///<summary>
        /// 修改药品入库信息
        /// </summary>
        public int Update(InChsStorageHistory inChsStorage)
        {
            return inChsStorageDAL.Update(inChsStorage);
        }
        ///<summary>
        /// 根据编码、名称删除某药品
        /// </summary>
        ///<param name="name">药品名称</param>
        ///<param name="chsMdcID">药品ID</param>
        public int Delete(string chsMdcID, string name)
        {
            return inChsStorageDAL.Delete(chsMdcID, name);
        }
        ///<summary>
        /// 判断是否同一药品已存在
        /// </summary>
        ///<param name="name">药品名称</param>
        ///<param name="chsMdcID">药品ID</param>
        public bool IsExistName(string chsMdcID, string name)
        {
            return inChsStorageDAL.IsExistName(chsMdcID, name);
        }
        ///<summary>
        /// 判断某入库日期是否入库过
        /// </summary>
        ///<param name="chsMdcID">药品ID</param>
        ///<param name="inDate">入库日期</param>
        public bool IsInStore(string chsMdcID, DateTime inDate)
        {
            return inChsStorageDAL.IsInStore(chsMdcID, inDate);
        }
        ///<summary>
        /// 判断某入库日期是否存在计划单
        /// </summary>
        ///<param name="id">药品ID</param>
        ///<param name="inDate">入库日期</param>
        public bool IsPlanInStore(string id, DateTime inDate)
        {
            return inChsStorageDAL.IsPlanInStore(id, inDate);
        }
        ///<summary>
        /// 获得药品入库批次信息
        /// </summary>
        ///<param name="id">药品ID</param>
        ///<param name="inDate">入库日期</param>
        public DataTable GetTrackChsBatch(string id, DateTime inDate)
        {
            return inChsStorageDAL.GetTrackChsBatch(id, inDate);
        }
        ///<summary>
        /// 模糊查询进库单
        /// </summary>
        ///<param name="sqlWhere">模糊查询条件</param>
        public DataTable FindInChsStorage(string sqlWhere)
        {
            return inChsStorageDAL.FindInChsStorage(sqlWhere);
        }
        ///<summary>
        /// 备份当前批次的药品入库信息
        /// </summary>
        public int BackUpCurBatch()
        {
            return inChsStorageDAL.BackUpCurBatch();
        }
        ///<summary>
        /// 恢复当前批次的药品入库信息
        /// </summary>
        public int RestoreCurBatch()
        {
            return inChsStorageDAL.RestoreCurBatch();
        }
        ///<summary>
        /// 清除当前批次的药品入库信息
        /// </summary>
        public int DropCurBatch()
        {
            return inChsStorageDAL.DropCurBatch();
        }
        InChsStorageHistoryDAL inChsStorageDAL = new InChsStorageHistoryDAL();


    }
}
