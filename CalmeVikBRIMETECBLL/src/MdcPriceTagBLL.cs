using CalmeVik.BRIMETEC.DAL;
using CalmeVik.BRIMETEC.Model;
using System.Data;

namespace CalmeVik.BRIMETEC.BLL
{
    /// <summary>
    /// Pass-through over MdcPriceTagDAL. Nothing is checked or transformed before the DAL call.
    /// </summary>
    public class MdcPriceTagBLL
    {
        //创建DAL对象
        private MdcPriceTagDAL mptDal = new MdcPriceTagDAL();

        #region 数据库业务操作
        /// <summary>
        /// 新增药品价签
        /// </summary>
        /// <param name="mdcPrice">药品价签实体类</param>
        /// <returns></returns>
        public int Insert(MdcPriceTag mdcPrice)
        {
            return mptDal.Insert(mdcPrice);
        }

        /// <summary>
        /// 更新药品价签
        /// </summary>
        /// <param name="mdcPrice">药品价签实体类</param>
        /// <returns></returns>
        public int Update(MdcPriceTag mdcPrice)
        {
            return mptDal.Update(mdcPrice);
        }

        /// <summary>
        /// 删除所有药品价签
        /// </summary>
        /// <returns></returns>
        public int Delete()
        {
            // Per its summary this removes every price tag. Delete(barCode) limits the removal to
            // one supervision code.
            return mptDal.Delete();
        }

        /// <summary>
        /// 删除指定国家监管码的药品价签
        /// </summary>
        /// <param name="barCode">国家监管码</param>
        /// <returns></returns>
        public int Delete(string barCode)
        {
            return mptDal.Delete(barCode);
        }

        /// <summary>
        /// 获得药品价签
        /// </summary>
        /// <returns>药品价签实体类LIST</returns>
        public DataTable GetMdcPriceTag(string barCode)
        {
            // barCode is passed as given. Matching rules, case and trimming belong to the DAL.
            return mptDal.GetMdcPriceTag(barCode);
        }

        /// <summary>
        /// 获得所有药品价签
        /// </summary>
        /// <returns>药品价签实体类LIST</returns>
        public DataTable GetMdcPriceTag()
        {
            return mptDal.GetMdcPriceTag();
        }
        #endregion
    }
}
