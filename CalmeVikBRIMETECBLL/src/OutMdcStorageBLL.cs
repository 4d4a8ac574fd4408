/*
 * Stores sale amounts per barcode through one OutMdcStorageDAL, with insert, update, delete by
 * barcode or of everything, and a full listing. Every method returns the DAL's result unchanged.
 */
using System.Data;
using CalmeVik.BRIMETEC.DAL;
using CalmeVik.BRIMETEC.Model;

namespace CalmeVik.BRIMETEC.BLL
{
    /// <summary>
    /// Description:	OutMdcStorage业务逻辑类
    /// </summary>
    public class OutMdcStorageBLL
    {
        OutMdcStorageDAL outMdcStorageDAL = new OutMdcStorageDAL();

        public DataTable GetOutMdcStorage()
        {
            return outMdcStorageDAL.GetOutMdcStorage();
        }

        /// <summary>
        /// 添加出售额
        /// </summary>
        /// <param name="outPrice"></param>
        /// <param name="sellCount"></param>
        public int Insert(string barCode,float outPrice, int sellCount)
        {
            // The barcode, out price and sold count pass through as given. Nothing here checks for
            // an existing row, so the caller decides between Insert and Update.
            return outMdcStorageDAL.Insert(barCode,outPrice, sellCount);
        }

        /// <summary>
        /// 修改出售额
        /// </summary>
        /// <param name="outPrice"></param>
        /// <param name="sellCount"></param>
        public int Update(string barCode, float outPrice, int sellCount)
        {
            return outMdcStorageDAL.Update(barCode, outPrice, sellCount);
        }

        /// <summary>
        /// 删除出售额
        /// </summary>
        /// <param name="barCode"></param>
        public int Delete(string barCode)
        {
            return outMdcStorageDAL.Delete(barCode);
        }

        /// <summary>
        /// 删除出售额
        /// </summary>
        public int Delete()
        {
            // With no barcode argument this delete covers the whole table, unlike the overload
            // above.
            return outMdcStorageDAL.Delete();
        }
    }
}
