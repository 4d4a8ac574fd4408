/*
 * Forwards retail fee operations to one RetailFeesDAL field: refund, lookups, clearing, purge
 * before a date and insert. Two helpers reduce a lookup to one string. GetRetailFeesID maps a
 * consumption id to a FeesID, and GetRetailFeesConsumptionID maps a fees id back to an ItemID.
 * Both return an empty string when nothing matches.
 */
using System;
using System.Data;

using CalmeVik.BRIMETEC.DAL;
using CalmeVik.BRIMETEC.Model;
namespace CalmeVik.BRIMETEC.BLL
{
   public  class RetailFeesBLL
    {


       /// <summary>
       /// Created with the BLL and used by every method.
       /// </summary>
       RetailFeesDAL retailFeesDAL = new RetailFeesDAL();

        /// <summary>
       /// 零单退款
        /// </summary>
       /// <param name="conpID"></param>
       /// <param name="pay"></param>
       /// <returns></returns>
        public int ReturnRetailFees(string conpID, float pay)
        {
            // conpID and pay go to the DAL unchanged. Sign and range of pay are not checked here.
            return retailFeesDAL.ReturnRetailFees(conpID, pay);
        }


         
        /// <summary>
       /// 根据详细费用ID取得零售费用表数据
       /// </summary>
       /// <param name="feesID"></param>
       /// <returns></returns>
       public DataTable GetRetailFeesMdc(string feesID)
       {
           return retailFeesDAL.GetRetailFeesMdc(feesID);
       }
       /// <summary>
       /// 根据详细费用ID取得零售费用表数据
       /// </summary>
       /// <param name="conpID"></param>
       /// <returns></returns>
       public DataTable GetRetailFeesByMdc(string conpID)
       {
           return retailFeesDAL.GetRetailFeesByMdc(conpID);
       }

       /// <summary>
       /// 根据详细费用ID取得零售费用ID
       /// </summary>
       /// <param name="conpID"></param>
       /// <returns></returns>
       public string GetRetailFeesID(string conpID)
       {
           string feesID = "";
           // Uses the same query as GetRetailFeesByMdc and reads only its first row.
           DataTable dt = retailFeesDAL.GetRetailFeesByMdc(conpID);
           if (dt.Rows.Count > 0)
           {
               // With several matching rows, the first row's FeesID wins. A DBNull becomes an
               // empty string.
               feesID = dt.Rows[0]["FeesID"].ToString();
           }
           return feesID;
       }
       /// <summary>
       /// 根据零售费用ID取得详细费用ID
       /// </summary>
       /// <param name="feesID"></param>
       /// <returns></returns>
       public string GetRetailFeesConsumptionID(string feesID)
       {
           string conpID = "";
           // The reverse lookup of GetRetailFeesID, built on the GetRetailFeesMdc query.
           DataTable dt = retailFeesDAL.GetRetailFeesMdc(feesID);
           if (dt.Rows.Count > 0)
           {
               // The consumption id comes from the ItemID column of the first row.
               conpID = dt.Rows[0]["ItemID"].ToString();
           }
           return conpID;
       }
       /// <summary>
       /// 初始化零售费用表
       /// </summary>
       /// <returns></returns>
       public int Delete()
       {
           // Parameterless delete. DeleteDateBefore limits removal to rows older than a date.
           return retailFeesDAL.Delete();
       }
       /// <summary>
       /// 删除指定时间以前的数据
       /// </summary>
       /// <returns></returns>
       public int DeleteDateBefore(DateTime date)
       {
           return retailFeesDAL.DeleteDateBefore(date);
       }
       /// <summary>
       /// 新增零售费用表
       /// </summary>
       /// <param name="retailFees"></param>
       /// <returns></returns>
       public int Insert(RetailFees retailFees)
       {
           // The entity is forwarded unchanged, and the DAL's count is returned.
           return retailFeesDAL.Insert(retailFees);
       }

    }
}
