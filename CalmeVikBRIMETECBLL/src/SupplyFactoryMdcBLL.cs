/*
 * Wraps one SupplyFactoryMdcDAL for supplier records, covering insert, update, delete of all
 * records or by condition, and select. IsExistSupplyFactory is the method that does work here. It
 * turns a code into a where clause for the conditioned Select and reports whether any row matched.
 */
using System;
using System.Linq;
using CalmeVik.BRIMETEC.DAL;
using CalmeVik.BRIMETEC.Model;
using System.Data;

namespace CalmeVik.BRIMETEC.BLL
{
    public class SupplyFactoryMdcBLL
    {
        //创建DAL对象
        private SupplyFactoryMdcDAL supplyFactoryMdcDAL = new SupplyFactoryMdcDAL();

        #region 数据库业务操作
        /// <summary>
        ///新增供货厂商表
        /// </summary>
        /// <param name="sfMdc">供应厂商</param>
        /// <returns></returns>
        public int Insert(SupplyFactoryMdc sfMdc)
        {
            return supplyFactoryMdcDAL.Insert(sfMdc);
        }

        /// <summary>
        ///更新供货厂商信息
        /// </summary>
        /// <param name="sfMdc">供应厂商</param>
        /// <returns></returns>
        public int Update(SupplyFactoryMdc sfMdc)
        {
            return supplyFactoryMdcDAL.Update(sfMdc);
        }

        /// <summary>
        ///删除所有供应厂商
        /// </summary>
        /// <returns></returns>
        public int Delete()
        {
            return supplyFactoryMdcDAL.Delete();
        }

        /// <summary>
        /// 删除指定条件的供应厂商
        /// </summary>
        /// <param name="strSqlWhere">条件</param>
        /// <returns>影响数量</returns>
        public int Delete(string strSqlWhere)
        {
            // strSqlWhere is passed to the DAL exactly as given, whereas IsExistSupplyFactory
            // doubles quotes before building its clause.
            return supplyFactoryMdcDAL.Delete(strSqlWhere);
        }

        /// <summary>
        /// 取得供应厂商信息
        /// </summary>
        /// <returns>供应厂商信息</returns>
        public DataTable Select()
        {
            return supplyFactoryMdcDAL.Select();
        }
        /// <summary>
        /// 是否存在生产厂家
        /// </summary>
        /// <returns></returns>
        public bool IsExistSupplyFactory(string SupplyFactoryCode)
        {
            // A null code becomes the empty string, and each single quote is doubled so the value
            // stays inside the quoted literal; for example, A'B becomes A''B. The built clause
            // begins with a space followed by the where keyword.
            string safeCode = (SupplyFactoryCode ?? "").Replace("'", "''");
            DataTable dt = supplyFactoryMdcDAL.Select(string.Format(" where  SupplyFactoryCode ='{0}'", safeCode));
            if (dt.Rows.Count > 0)
            {
                return true;
            }
            return false;
        }
        #endregion
    }
}
