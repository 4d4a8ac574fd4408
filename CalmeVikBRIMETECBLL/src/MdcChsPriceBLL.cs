/*
 * Manages per-manufacturer price entries for Chinese medicines by forwarding to one MdcChsPriceDAL
 * held per instance. Most methods return the DAL's DataTable or row count unchanged. The overload
 * GetMdcChsPrice(string, string) is the exception: it reduces the lookup by manufacturer ID and
 * price code to a single float, defaulting to zero.
 */
using System;
using System.Data;
using CalmeVik.BRIMETEC.Model;
using CalmeVik.BRIMETEC.DAL;
///<summary>
///提供中药厂家价格信息管理的业务层
///</summary>
namespace CalmeVik.BRIMETEC.BLL
{
    //中药厂家价格信息管理
    public class MdcChsPriceBLL
    {
        ///<summary>
        ///根据中药厂家ID、价格标签修改中药价格
        ///精简中药试点
        /// </summary>
        public int UpdateMdcChsPrice(MdcChsPrice mdcPrice)
        {
            return mdcChsPriceDAL.UpdateMdcChsPrice(mdcPrice);
        }

        ///<summary>
        ///查询某厂家、或某价格标签的中药价格
        ///精简中药试点
        /// </summary>
        public DataTable SelectMdcChsPrice(string id, string code)
        {
            // Both filters go to the DAL together; how an empty id or code is treated is decided
            // there.
            return mdcChsPriceDAL.SelectMdcChsPrice(id,code);
        }
        
        ///<summary>
        ///插入新购进的中药厂家的价格
        ///精简中药试点
        /// </summary>
        public int Insert(MdcChsPrice mdcPrice)
        {
            return mdcChsPriceDAL.Insert(mdcPrice);
        }

        ///<summary>
        /// 删除所有中药厂家价格及其标签信息
        /// 精简中药试点
        /// </summary>
        public int Delete()
        {
            return mdcChsPriceDAL.Delete();
        }

        ///<summary>
        /// 根据中药厂家ID删除其价格及其标签信息
        ///精简中药试点
        /// </summary>
        public int Delete(string chsMdcID)
        {
            return mdcChsPriceDAL.Delete(chsMdcID);
        }
        ///<summary>
        /// 根据中药厂家ID得到其价格及其标签信息
        ///精简中药试点
        /// </summary>
        public DataTable GetMdcChsPrice(string chsMdcID)
        {
            // Returns every price row for the manufacturer. The two-argument overload below
            // narrows this to one price code and returns a number instead of a table.
            return mdcChsPriceDAL.GetMdcChsPrice(chsMdcID);
        }
        ///<summary>
        ///根据中药厂家ID、价格标签CODE得到价格
        ///精简中药试点
        /// </summary>
        public float GetMdcChsPrice(string chsMdcID, string priceCode)
        {
            // Zero is returned when nothing matches, so a missing price cannot be told apart from
            // a stored price of zero.
            float price = 0f;
            DataTable dt=mdcChsPriceDAL.GetMdcChsPrice(chsMdcID,priceCode);
            // Only the first row is read if several rows share the same ID and code.
            if (dt.Rows.Count> 0)
            {
                // Convert.ToSingle throws InvalidCastException if Price is DBNull, so a row with
                // an empty price does not fall back to zero.
                price = Convert.ToSingle(dt.Rows[0]["Price"]);
            }
            return price;
        }
        ///<summary>
        /// 备份当前批次的中药厂家价格及其标签信息
        ///精简中药试点
        /// </summary>
        public int BackUpCurBatch()
        {
            return mdcChsPriceDAL.BackUpCurBatch();
        }
        ///<summary>
        /// 恢复当前批次的中药厂家价格及其标签信息
        ///精简中药试点
        /// </summary>
        public int RestoreCurBatch()
        {
            return mdcChsPriceDAL.RestoreCurBatch();
        }
        ///<summary>
        /// 清除当前批次的中药厂家价格及其标签信息
        ///精简中药试点
        /// </summary>
        public int DropCurBatch()
        {
            return mdcChsPriceDAL.DropCurBatch();
        }

        /// <summary>
        /// Created once per BLL instance and used by every method.
        /// </summary>
        MdcChsPriceDAL mdcChsPriceDAL=new MdcChsPriceDAL();
    }
}
