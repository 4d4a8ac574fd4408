using CalmeVik.BRIMETEC.DAL;
using CalmeVik.BRIMETEC.Model;
using System.Data;
///<summary>
///提供中药厂家价格信息管理的业务层
///</summary>
namespace CalmeVik.BRIMETEC.BLL
{
    public class MdcChsPriceTagBLL
    {
        ///<summary>
        ///插入新购进的中药厂家
        ///精简中药试点
        ///</summary>
        public int Insert(MdcChsPriceTag mdcPrice)
        {
            return mptDal.Insert(mdcPrice);
        }
        ///<summary>
        ///修改药品厂家信息
        ///精简中药试点
        ///</summary>
        public int Update(MdcChsPriceTag mdcPrice)
        {
            return mptDal.Update(mdcPrice);
        }
        ///<summary>
        /// 删除所有中药厂家价格及其标签信息
        /// 精简中药试点
        /// </summary>
        public int Delete()
        {
            return mptDal.Delete();
        }
        ///<summary>
        ///删除中药厂家
        ///精简中药试点
        ///</summary>
        public int Delete(string id)
        {
            return mptDal.Delete(id);
        }
        ///<summary>
        ///根据厂家得到中药价格，及其标签信息
        ///精简中药试点
        ///</summary>
        public DataTable GetMdcChsPriceTag(string id)
        {
            return mptDal.GetMdcPriceTag(id);
        }
        ///<summary>
        ///得到所有中药厂家价格，及其标签信息
        ///精简中药试点
        ///</summary>
        public DataTable GetMdcChsPriceTag()
        {
            return mptDal.GetMdcPriceTag();
        }

        MdcChsPriceTagDAL mptDal = new MdcChsPriceTagDAL();        
    }
}
