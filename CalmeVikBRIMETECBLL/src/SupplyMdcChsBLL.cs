/*
 * Manages manufacturers listed for sale by forwarding to one SupplyMdcChsDAL held per instance. It
 * adds two pieces of logic: new records get their ID assigned here as the DAL's current maximum
 * plus one, and the ByID methods build a where clause from the id. The general query and delete
 * methods pass a caller-supplied where clause through unchanged.
 */
using System;
using System.Data;
using CalmeVik.BRIMETEC.Model;
using CalmeVik.BRIMETEC.DAL;
///<summary>
///提供上架厂商管理的业务层
///</summary>
namespace CalmeVik.BRIMETEC.BLL
{
    //上架厂商信息管理
    public class SupplyMdcChsBLL
    {
        ///<summary>
        ///添加厂商信息
        ///精简中药试点
        /// </summary>
        public int InsertSupplyMdcChs(SupplyMdcChs supplyMdc)
        {
            // Any ID already on the object is overwritten. Worked example: if GetMaxID returns 7,
            // the ID becomes "8".
            supplyMdc.ID = Convert.ToString(supplyMdcChsDAL.GetMaxID() + 1);
            return supplyMdcChsDAL.InsertSupplyMdcChs(supplyMdc);
        }

        ///<summary>
        ///修改厂商信息
        ///精简中药试点
        /// </summary>
        public int UpdateSupplyMdcChs(SupplyMdcChs supplyMdc)
        {
            return supplyMdcChsDAL.UpdateSupplyMdcChs(supplyMdc);
        }

        ///<summary>
        ///查询厂商信息
        ///精简中药试点
        /// </summary>
        public DataTable GetSupplyMdcChs(string strSQLWhere)
        {
            // The clause text is passed through as given, so it must already be valid SQL for the
            // DAL's query.
            return supplyMdcChsDAL.GetSupplyMdcChs(strSQLWhere);
        }

        ///<summary>
        ///根据厂商ID查询
        ///精简中药试点
        /// </summary>
        public DataTable GetSupplyMdcChsByID(string id)
        {
            // A null id becomes empty, and each single quote is doubled so it stays inside the
            // quoted literal. For example, O'Neil becomes O''Neil in the clause.
            return supplyMdcChsDAL.GetSupplyMdcChs(string.Format(" where id='{0}'", (id ?? string.Empty).Replace("'", "''")));
        }

        ///<summary>
        ///删除厂商信息
        ///精简中药试点
        /// </summary>
        public int DeleteSupplyMdcChs(string strSqlWhere)
        {
            // An empty clause string is passed through as is; how many rows it removes is decided
            // in the DAL.
            return supplyMdcChsDAL.DeleteSupplyMdcChs(strSqlWhere);
        }

        ///<summary>
        ///根据厂商ID删除
        ///精简中药试点
        /// </summary>
        public int DeleteSupplyMdcChsByID(string id)
        {
            // Builds the clause the same way as GetSupplyMdcChsByID.
            return supplyMdcChsDAL.DeleteSupplyMdcChs(string.Format(" where id='{0}'", (id ?? string.Empty).Replace("'", "''")));
        }

        ///<summary>
        ///查询最大厂商ID
        ///精简中药试点
        /// </summary>
        public int GetMaxID()
        {
            // Despite the name, this returns the next ID (maximum plus one), the same value
            // InsertSupplyMdcChs would assign.
            return supplyMdcChsDAL.GetMaxID() + 1;
        }
        /// <summary>
        /// Created once per BLL instance and shared by every method.
        /// </summary>
        SupplyMdcChsDAL supplyMdcChsDAL = new SupplyMdcChsDAL();
    }
}
