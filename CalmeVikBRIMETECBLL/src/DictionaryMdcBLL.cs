/*
 * Wraps one DictionaryMdcDAL for the drug dictionary, turning two query results into plain values
 * and forwarding the other calls unchanged. Existence depends on whether the lookup on name,
 * standards and production factory code returns any row. The largest No is read from the first row
 * of its own query.
 */
using System;
using System.Data;
using CalmeVik.BRIMETEC.DAL;
using CalmeVik.BRIMETEC.Model;

namespace CalmeVik.BRIMETEC.BLL
{
    /// <summary>
    /// Description:	DictionaryMdc业务逻辑类
    /// </summary>
    public class DictionaryMdcBLL
    {
        #region 西药药品字典
        /// <summary>
        /// One DAL instance per BLL object, shared by every method.
        /// </summary>
        DictionaryMdcDAL dictionaryMdcDAL = new DictionaryMdcDAL();
        /// <summary>
        /// 是否存在该西药
        /// </summary>
        /// <param name="name"></param>
        /// <param name="standards"></param>
        /// <returns></returns>
        public bool IsExistDictionaryMdc(string name, string standards, string productionFactoryCode)
        {
            // All three values go into the lookup; one or more matching rows give true, none give
            // false.
            DataTable table = dictionaryMdcDAL.IsExistDictionaryMdc(name, standards, productionFactoryCode);
            if (table.Rows.Count > 0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 获取最新西药字典
        /// </summary>
        /// <returns></returns>
        public DataTable GetNewDictionaryMdc()
        {
            return dictionaryMdcDAL.GetNewDictionaryMdc();
        }
        /// <summary>
        /// 获取西药字典
        /// </summary>
        /// <returns></returns>
        public DataTable GetDictionaryMdc()
        {
            return dictionaryMdcDAL.GetDictionaryMdc();
        }

        /// <summary>
        /// 修改西药字典
        /// </summary>
        /// <param name="dictionaryMdc"></param>
        /// <returns></returns>
        public int Update(DictionaryMdc dictionaryMdc)
        {
            return dictionaryMdcDAL.Update(dictionaryMdc);
        }

        /// <summary>
        /// 增加西药字典
        /// </summary>
        /// <param name="dictionaryMdc"></param>
        /// <returns></returns>
        public int Insert(DictionaryMdc dictionaryMdc)
        {
            return dictionaryMdcDAL.Insert(dictionaryMdc);
        }

        /// <summary>
        /// 删除西药字典
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public int Delete(int id)
        {
            return dictionaryMdcDAL.Delete(id);
        }

        /// <summary>
        /// 根据药品代码获得药品
        /// </summary>
        /// <param name="chsCode"></param>
        /// <returns></returns>
        public DataTable GetDictionaryMdcByChsCode(string chsCode)
        {
            return dictionaryMdcDAL.GetDictionaryMdcByChsCode(chsCode);
        }

        /// <summary>
        /// 获取药品条码
        /// </summary>
        /// <param name="barCode"></param>
        /// <returns></returns>
        public DataTable GetDictionaryMdcByBarCode(string barCode)
        {
            return dictionaryMdcDAL.GetDictionaryMdcByBarCode(barCode); 
        }

        /// <summary>
        /// 获取西药的最大No
        /// </summary>
        /// <returns></returns>
        public int GetDictionaryMdcMaxNo()
        {
            // The query must return at least one row with a MaxNo value. An empty table makes
            // Rows[0] throw, and Convert.ToInt32 cannot convert a database null. The result is the
            // current maximum itself, not the next number.
            DataTable table = dictionaryMdcDAL.GetDictionaryMdcMaxNo();
            return Convert.ToInt32(table.Rows[0]["MaxNo"]);
        }
        #endregion
    }
}
