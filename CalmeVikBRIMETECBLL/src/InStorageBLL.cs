using CalmeVik.BRIMETEC.DAL;
using CalmeVik.BRIMETEC.Model;
using System.Data;
///<summary>
///药品进销存管理的业务层，主要调用下级类中的相应方法实现功能
///</summary>
namespace CalmeVik.BRIMETEC.BLL
{
    /// <summary>
    /// 药品入库信息管理
    /// </summary>
    public class InStorageBLL
    {
        ///<summary>
        /// 根据入库单ID得到当前未处理的单据中的所有入库信息
        /// </summary>
        /// <param name="id">入库单ID</param>
        public DataTable GetInStorageByID(string id)
        {
            return inStorageDAL.GetInStorageByID(id);
        }
        ///<summary>
        /// 根据入库单ID删除药品
        /// </summary>
        ///<param name="id">入库单ID</param>
        public int Delete(string id)
        {
            return inStorageDAL.Delete(id);
        }

        ///<summary>
        /// 根据药品的唯一条码得到入库信息
        /// </summary>
        ///<param name="id">入库单ID </param>
        /// <param name="barCode">药品的唯一条码</param>
        public DataTable GetInStorageByBarCode(string barCode, string id)
        {
            return inStorageDAL.GetInStorageByBarCode(barCode, id);
        }
        ///<summary>
        /// 自动生成的药品条码根据长度取最大编码
        /// </summary>
        /// <param name="length">药品条码配置文件中定义的药品自动生成条码的长度</param>
        /// <param name="preHead">药品条码配置文件中定义的药品自动生成条码的前缀</param>
        public string GetMaxSysBarCode(int length, string preHead)
        {
            DataTable dt = inStorageDAL.GetMaxSysBarCode(length, preHead);
            return dt.Rows[0]["MaxCode"].ToString();
        }

        ///<summary>
        /// 根据药品编码得到入库信息
        /// </summary>
        ///<param name="id">入库单ID</param>
        /// <param name="chsCode">药品编码</param>
        public DataTable GetInStorageByChsCode(string chsCode, string id)
        {
            return inStorageDAL.GetInStorageByChsCode(chsCode, id);
        }
        ///<summary>
        /// 修改药品入库信息
        /// </summary>
        /// <param name="inStorageID">入库单ID</param>
        /// <param name="barCode">编码</param>
        /// <param name="name">名称</param>
        public int Update(InStorage inStorage, string inStorageID, string barCode, string name)
        {
            return inStorageDAL.Update(inStorage, inStorageID, barCode, name);
        }
        ///<summary>
        /// 得到所有药品入库信息
        /// </summary>
        /// <param name="id">入库单ID</param>
        public DataTable GetInStorage(string id)
        {
            return inStorageDAL.GetInStorage(id);
        }

        ///<summary>
        /// 得到指定类型药品入库信息
        /// </summary>
        /// <param name="typeCode">药品类型，1为药品，2为器材</param>
        public DataTable GetInStorage(string typeCode, string id)
        {
            return inStorageDAL.GetInStorage(typeCode, id);
        }
        ///<summary>
        /// 插入药品
        /// </summary>
        public int Insert(InStorage inStorage)
        {
            return inStorageDAL.Insert(inStorage);
        }
        ///<summary>
        /// 修改药品入库信息
        /// </summary>
        public int Update(InStorage inStorage)
        {
            return inStorageDAL.Update(inStorage);
        }
        ///<summary>
        /// 根据编码、名称删除某药品
        /// </summary>
        ///<param name="barCode">入库单条码</param>
        ///<param name="name">药品名称</param>
        ///<param name="id">入库单ID</param>
        public int Delete(string barCode, string name, string id)
        {
            return inStorageDAL.Delete(barCode, name, id);
        }

        ///<summary>
        /// 删除所有药品入库信息
        /// </summary>
        public int Delete()
        {
            return inStorageDAL.Delete();
        }
        ///<summary>
        /// 判断是否同一药品已存在
        /// </summary>
        ///<param name="barCode">入库单条码</param>
        ///<param name="name">药品名称</param>
        ///<param name="id">入库单ID</param>
        public bool IsExistName(string barCode, string name, string id)
        {
            return inStorageDAL.IsExistName(barCode, name, id);
        }
        ///<summary>
        /// 根据药品的唯一条码得到入库信息
        /// </summary>
        /// <param name="barCode">药品的唯一条码</param>
        public DataTable GetInStorageByBarCode(string barCode)
        {
            return inStorageDAL.GetInStorageByBarCode(barCode);
        }
        InStorageDAL inStorageDAL = new InStorageDAL();
    }
}
