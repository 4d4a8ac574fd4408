using CalmeVik.BRIMETEC.DAL;
using CalmeVik.BRIMETEC.Model;
using System.Data;
///<summary>
///中药进销存管理的业务层
///</summary>
namespace CalmeVik.BRIMETEC.BLL
{
    /// <summary>
    /// 药品入库信息管理
    /// </summary>
    public class InChsStorageBLL
    {
        ///<summary>
        ///根据入库单ID删除某药品
        ///</summary>
        ///<param name="id">入库单ID</param>
        public int Delete(string id)
        {
            return inChsStorageDAL.Delete(id);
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
        /// 根据药品编码得到入库信息
        /// </summary>
        ///<param name="id">入库单ID</param>
        /// <param name="chsCode">药品编码</param>
        public DataTable GetInChsStorageByCode(string chsCode, string id)
        {
            return inChsStorageDAL.GetInChsStorageByCode(chsCode, id);
        }
   
        /// <summary>
        /// 得到所有药品入库信息
        /// </summary>
        /// <param name="id">入库单ID</param>
        public DataTable GetInChsStorage(string id)
        {
            return inChsStorageDAL.GetInChsStorage(id);
        }

        ///<summary>
        /// 得到指定类型药品入库信息
        /// </summary>
        /// <param name="typeCode">药品类型，1为药品，2为器材</param>
        public DataTable GetInChsStorage(string typeCode, string id)
        {
            return inChsStorageDAL.GetInChsStorage(typeCode, id);
        }
        ///<summary>
        /// 插入药品
        /// </summary>
        public int Insert(InChsStorage inChsStorage)
        {
            return inChsStorageDAL.Insert(inChsStorage);
        }
        ///<summary>
        /// 修改药品入库信息
        /// </summary>
        public int Update(InChsStorage inChsStorage)
        {
            return inChsStorageDAL.Update(inChsStorage);
        }
        /// <summary>
        /// 修改药品入库信息
        /// </summary>
        public int Update(InChsStorage inChsStorage, string inStorageID, string id, string name)
        {
            return inChsStorageDAL.Update(inChsStorage, inStorageID, id, name);
        }
        /// <summary>
        /// 根据编码、名称删除某药品
        /// </summary>
        ///<param name="name">药品名称</param>
        ///<param name="id">入库单ID</param>
        ///<param name="chsMdcID">药品ID</param>
        public int Delete(string chsMdcID, string name, string id)
        {
            return inChsStorageDAL.Delete(chsMdcID, name, id);
        }

        ///<summary>
        /// 删除所有药品入库信息
        /// </summary>
        public int Delete()
        {
            // There is no filter here, unlike the other Delete overloads. The DAL decides the
            // scope and returns the affected count.
            return inChsStorageDAL.Delete();
        }
        ///<summary>
        /// 判断是否同一药品已存在
        /// </summary>
        ///<param name="name">药品名称</param>
        ///<param name="id">入库单ID</param>
        ///<param name="chsMdcID">药品ID</param>
        public bool IsExistName(string chsMdcID, string name, string id)
        {
            return inChsStorageDAL.IsExistName(chsMdcID, name, id);
        }
        ///<summary>
        /// 得到本次新入库信息的ID
        ///<returns>得到本次新入库信息的ID</returns>
        /// </summary>
        public int GetNewID()
        {
            // Returns one more than the current largest ID. If the DAL returns no rows or an empty
            // MaxID, the result is 1. For example, MaxID 41 gives 42.
            int id = 0;
            DataTable dt = inChsStorageDAL.GetMaxID();
            // A database null in MaxID converts to "" through ToString(), so this check covers
            // both no rows and no value. Any other non-integer text makes int.Parse throw.
            if (dt.Rows.Count > 0 && dt.Rows[0]["MaxID"].ToString() != "")
            {
                id = int.Parse(dt.Rows[0]["MaxID"].ToString());
            }
            // The ID is only computed here. Nothing is reserved or inserted, so the caller must
            // use it in Insert.
            id++;
            return id;
        }

        /// <summary>
        /// Each BLL instance creates and keeps its own DAL instance. Every method delegates to it
        /// and returns its result unchanged.
        /// </summary>
        InChsStorageDAL inChsStorageDAL = new InChsStorageDAL();
    }
}
