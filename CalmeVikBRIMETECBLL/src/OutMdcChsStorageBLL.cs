using CalmeVik.BRIMETEC.DAL;
using CalmeVik.BRIMETEC.Model;
using System.Data;

namespace CalmeVik.BRIMETEC.BLL
{
    public class OutMdcChsStorageBLL
    {
        //创建DAL对象
        private OutMdcChsStorageDAL outMdcChsStorageDAL = new OutMdcChsStorageDAL();

        /// <summary>
        /// 获取药品处方库存集合
        /// </summary>
        /// <returns>药品处方库存集合</returns>
        public DataTable GetOutMdcChsStorage()
        {
            return outMdcChsStorageDAL.GetOutMdcChsStorage();
        }

        /// <summary>
        /// 新增药品处方库存
        /// </summary>
        /// <param name="chsMdcID">药品处方编号</param>
        /// <param name="outPrice">零售价格</param>
        /// <param name="sellCount">数量</param>
        /// <returns></returns>
        public int Insert(string chsMdcID, float outPrice, int sellCount)
        {
            return outMdcChsStorageDAL.Insert(chsMdcID, outPrice, sellCount);
        }

        /// <summary>
        /// 更新药品处方库存
        /// </summary>
        /// <param name="chsMdcID">药品处方编号</param>
        /// <param name="outPrice">零售价格</param>
        /// <param name="sellCount">数量</param>
        /// <returns></returns>
        public int Update(string chsMdcID, float outPrice, int sellCount)
        {
            return outMdcChsStorageDAL.Update(chsMdcID, outPrice, sellCount);
        }

        /// <summary>
        /// 删除指定药品处方编号的库存记录
        /// </summary>
        /// <param name="chsMdcID">药品处方编号</param>
        /// <returns></returns>
        public int Delete(string chsMdcID)
        {
            return outMdcChsStorageDAL.Delete(chsMdcID);
        }

        /// <summary>
        /// 删除所有药品处方库存记录
        /// </summary>
        /// <returns></returns>
        public int Delete()
        {
            return outMdcChsStorageDAL.Delete();
        }
    }
}
