/*
 * Forwards item fee operations to one ItemFeesDAL field: refund, summing, purge before a date,
 * full clear, insert and the max ID lookup. The only logic of its own is IsExitsItemFeesID, which
 * reuses the max ID query to decide whether any detail row exists for a record number.
 */
using System;
using System.Data;

using CalmeVik.BRIMETEC.DAL;
using CalmeVik.BRIMETEC.Model;

namespace CalmeVik.BRIMETEC.BLL
{
    public  class ItemFeesBLL
    {

        ItemFeesDAL itemFeesDAL = new ItemFeesDAL();


        /// <summary>
        /// itemID and pay are forwarded unchanged. No check on the sign or range of pay is made
        /// here.
        /// </summary>
        public int ReturnItemFees(string itemID, float pay)
        {
            return itemFeesDAL.ReturnItemFees(itemID, pay);
        }
        /// <summary>
        /// 取得详细费用总和。
        /// </summary>
        /// <param name="sqlWhere"></param>
        /// <returns></returns>
        public DataTable GetItemFeesPaySum(string sqlWhere)
        {
            // sqlWhere is passed on as given, so the caller must supply valid SQL condition text.
            return itemFeesDAL.GetItemFeesPaySum(sqlWhere);
        }
        /// <summary>
        /// 删除指定时间以前的数据
        /// </summary>
        /// <returns></returns>
        public int DeleteDateBefore(DateTime date)
        {
            return itemFeesDAL.DeleteDateBefore(date);
        }
        /// <summary>
        /// 清空表格
        /// </summary>
        /// <returns></returns>
        public int Delete()
        {
            return itemFeesDAL.Delete();
        }
         
        /// <summary>
        /// 按病历号码取病历详细ID最大编号
        /// </summary>
        /// <returns></returns>
        public DataTable GetMaxID(string subPreID)
        {
            // The result is a table, not a number. Callers read its MaxID column themselves.
            return itemFeesDAL.GetMaxID(subPreID);
        }
        /// <summary>
        /// 按病历号是否存在 是否存在病历详细ID
        /// </summary>
        /// <returns></returns>
        public bool IsExitsItemFeesID(string subPreID)
        {
            // Runs the same query as GetMaxID. Only whether a value is present matters, not the
            // number itself.
            DataTable dt = itemFeesDAL.GetMaxID(subPreID);   
            // DBNull.ToString() returns an empty string, so a row whose MaxID is DBNull or empty
            // counts as absent. This covers a query that returns one row holding no value.
            if(dt.Rows.Count >0&&!string.IsNullOrEmpty(dt.Rows[0]["MaxID"].ToString()))
            {
                return true;
            }
            else
            {
            return false;
            }
        }
        /// <summary>
        /// 插入病历详细表数据
        /// </summary>
        /// <param name="itemFees">病历详细表实体</param>
        /// <returns></returns>
        public int Insert(ItemFees itemFees)
        {
            return itemFeesDAL.Insert(itemFees);
        }

    }
}
