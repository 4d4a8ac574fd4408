/*
 * Stores the medicines that suppliers offer, in SupplyMdcChs, each row keyed by a text ID holding
 * a number. GetMaxID finds the highest numeric ID so the caller can pick the next one. Insert and
 * Update share the Values parameter list, and GetSupplyMdcChs adds unit, production area and
 * supplier names from BaseInfo rows with MdsType 'Z'. The where text for queries and deletes comes
 * from the caller.
 */
using System;
using System.Data;
using System.Data.OleDb;
using CalmeVik.BRIMETEC.DBUtility;
using CalmeVik.BRIMETEC.Model;

namespace CalmeVik.BRIMETEC.DAL
{
    /// <summary>
    /// SupplyMdcChs数据访问类：供应厂商登记的供应中药，ID为数字串
    /// </summary>
    public class SupplyMdcChsDAL
    {
        public SupplyMdcChsDAL()
        {
        }

        /// <summary>
        /// 最大ID(按数值)，没有时为0
        /// </summary>
        public int GetMaxID()
        {
            // IDs are parsed here rather than using max(ID) because they are text. As text "9"
            // sorts above "10", but parsing yields 10.
            int max = 0;
            int id;
            foreach (DataRow row in SQLHelper.ExecuteDataTable("select ID from SupplyMdcChs").Rows)
            {
                // Empty, non-numeric or out-of-range IDs fail TryParse and are skipped. With no
                // rows the result stays 0.
                if (int.TryParse(row["ID"].ToString(), out id) && id > max)
                {
                    max = id;
                }
            }
            return max;
        }

        /// <summary>
        /// 新增供应中药
        /// </summary>
        public int InsertSupplyMdcChs(SupplyMdcChs supplyMdc)
        {
            // ID is the last column so the shared parameter list also ends with the WHERE key of
            // the update.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "insert into SupplyMdcChs(Name,ChsCode,Price,UnitCode,Standards,ProductionAreaCode,SupplyFactoryCode,LoginDate,ID)"
                + " values(?,?,?,?,?,?,?,?,?)", Values(supplyMdc));
        }

        /// <summary>
        /// 按ID更新供应中药
        /// </summary>
        public int UpdateSupplyMdcChs(SupplyMdcChs supplyMdc)
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "update SupplyMdcChs set Name=?,ChsCode=?,Price=?,UnitCode=?,Standards=?,ProductionAreaCode=?,SupplyFactoryCode=?,"
                + "LoginDate=? where ID=?", Values(supplyMdc));
        }

        /// <summary>
        /// There are nine parameters, in the order Name, ChsCode, Price, UnitCode, Standards,
        /// ProductionAreaCode, SupplyFactoryCode, LoginDate, ID. Null strings become empty strings,
        /// while Price and LoginDate pass through as they are.
        /// </summary>
        private static OleDbParameter[] Values(SupplyMdcChs supplyMdc)
        {
            return new OleDbParameter[] {
                new OleDbParameter("@Name", supplyMdc.Name ?? string.Empty), new OleDbParameter("@ChsCode", supplyMdc.ChsCode ?? string.Empty),
                new OleDbParameter("@Price", supplyMdc.Price), new OleDbParameter("@UnitCode", supplyMdc.UnitCode ?? string.Empty),
                new OleDbParameter("@Standards", supplyMdc.Standards ?? string.Empty), new OleDbParameter("@ProductionAreaCode", supplyMdc.ProductionAreaCode ?? string.Empty),
                new OleDbParameter("@SupplyFactoryCode", supplyMdc.SupplyFactoryCode ?? string.Empty), new OleDbParameter("@LoginDate", supplyMdc.LoginDate),
                new OleDbParameter("@ID", supplyMdc.ID ?? string.Empty) };
        }

        /// <summary>
        /// 供应中药及单位、产地、供应厂商名称：strSQLWhere为调用者的条件(以where开头，或" ")
        /// </summary>
        public DataTable GetSupplyMdcChs(string strSQLWhere)
        {
            // Each name comes from a subquery on BaseInfo by NodeType: DW for the unit, CD for the
            // production area and GY for the supplier. The raw codes follow at the end.
            return SQLHelper.ExecuteDataTable("select ID,Name,ChsCode,(select Name from BaseInfo where MdsType='Z' and NodeType='DW' and Code=SupplyMdcChs.UnitCode) as Unit,Price,"
                + "(select Name from BaseInfo where MdsType='Z' and NodeType='CD' and Code=SupplyMdcChs.ProductionAreaCode) as ProductionArea,Standards,"
                + "(select Name from BaseInfo where MdsType='Z' and NodeType='GY' and Code=SupplyMdcChs.SupplyFactoryCode) as SupplyFactory,LoginDate,UnitCode,ProductionAreaCode,SupplyFactoryCode"
                + " from SupplyMdcChs " + strSQLWhere);
        }

        /// <summary>
        /// 按调用者的条件删除(strSqlWhere以where开头)
        /// </summary>
        public int DeleteSupplyMdcChs(string strSqlWhere)
        {
            // An empty condition removes every row.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "delete from SupplyMdcChs " + strSqlWhere);
        }
    }
}
