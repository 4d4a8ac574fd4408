/*
 * Forwards SupplyFactoryMdc records to one SupplyFactoryMdcChsDAL field for insert, update, delete
 * and select. IsExistSupplyFactory builds a WHERE clause from a factory code and reports whether
 * any row matches.
 */
using System;
using System.Data;

using CalmeVik.BRIMETEC.DAL;
using CalmeVik.BRIMETEC.Model;
namespace CalmeVik.BRIMETEC.BLL
{
    public class SupplyFactoryMdcChsBLL

    {
        /// <summary>
        /// Created with the BLL and used by every method.
        /// </summary>
        SupplyFactoryMdcChsDAL supplyFactoryMdcChsDAL = new SupplyFactoryMdcChsDAL();
        /// <summary>
        /// 新增药品指定供应多厂家对应关系
        /// </summary>
        /// <param name="sfMdc">药品指定供应多厂家对应关系</param>
        /// <returns></returns>
        public int Insert(SupplyFactoryMdc sfMdc) 
        {
            return supplyFactoryMdcChsDAL.Insert(sfMdc);

        }
        /// <summary>
        /// 药品指定供应多厂家对应关系
        /// </summary>
        /// <param name="sfMdc">药品指定供应多厂家对应关系实体</param>
        /// <returns></returns>
        public int Update(SupplyFactoryMdc sfMdc)
        {
            return supplyFactoryMdcChsDAL.Update(sfMdc);
        }
        /// <summary>
        /// 清空药品指定供应多厂家对应关系表数据
        /// </summary>
        /// <returns></returns>
        public int Delete()
        {
            return supplyFactoryMdcChsDAL.Delete();
        }
        /// <summary>
        /// 根据指定条件删除药品指定供应多厂家对应关系表数据
        /// </summary>
        /// <param name="strSqlWhere">Sql条件</param>
        /// <returns></returns>
        public int Delete(string strSqlWhere)
        {
            // strSqlWhere is passed as given, so the caller supplies the whole condition text.
            return supplyFactoryMdcChsDAL.Delete(strSqlWhere);
        }
        /// <summary>
        /// 取药品指定供应多厂家对应关系表数据
        /// </summary>
        /// <returns></returns>
        public DataTable Select()
        {
            return supplyFactoryMdcChsDAL.Select();
        }
        public bool IsExistSupplyFactory(String SupplyFactoryCode) {
            // A null code becomes an empty string, and each single quote is doubled so the value
            // stays inside the quoted literal, for example "O'Neil" becomes "O''Neil".
            DataTable dt = supplyFactoryMdcChsDAL.Select(string.Format(" where  SupplyFactoryCode ='{0}'", (SupplyFactoryCode ?? "").Replace("'", "''")));
            // Any number of matching rows, including duplicates, gives true.
            if (dt.Rows.Count > 0)
            {
                return true;
            }
            else {
                return false;
            }

        }
    }
}
