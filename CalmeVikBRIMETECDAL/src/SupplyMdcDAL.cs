/*
 * Stores the medicines that suppliers register, in SupplyMdc, with numeric IDs kept as text.
 * GetMaxID parses those IDs to find the largest one, and the caller assigns the next. One Values
 * list serves both Insert and Update. GetSupplyMdc resolves unit, manufacturer, supplier and
 * dosage-form names from BaseInfo rows with MdsType 'X'.
 */
using System;
using System.Data;
using System.Data.OleDb;
using CalmeVik.BRIMETEC.DBUtility;
using CalmeVik.BRIMETEC.Model;

namespace CalmeVik.BRIMETEC.DAL
{
    /// <summary>
    /// SupplyMdc数据访问类：供应厂商登记的供应药品，ID为数字串
    /// </summary>
    public class SupplyMdcDAL
    {
        public SupplyMdcDAL()
        {
        }

        /// <summary>
        /// 最大ID(按数值)，没有时为0
        /// </summary>
        public int GetMaxID()
        {
            // The maximum is computed in code because a text max would rank "9" above "10";
            // parsing compares them as numbers.
            int max = 0;
            int id;
            foreach (DataRow row in SQLHelper.ExecuteDataTable("select ID from SupplyMdc").Rows)
            {
                // Rows whose ID does not parse as an int are ignored, and an empty table gives 0.
                if (int.TryParse(row["ID"].ToString(), out id) && id > max)
                {
                    max = id;
                }
            }
            return max;
        }

        /// <summary>
        /// 新增供应药品
        /// </summary>
        public int InsertSupplyMdc(SupplyMdc supplyMdc)
        {
            // The eleven columns are listed in the same order as the shared parameters, with ID
            // last.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "insert into SupplyMdc(Name,ChsCode,Price,UnitCode,LicenseTitle,Standards,ProductionFactoryCode,SupplyFactoryCode,LoginDate,DrugFormCode,ID)"
                + " values(?,?,?,?,?,?,?,?,?,?,?)", Values(supplyMdc));
        }

        /// <summary>
        /// 按ID更新供应药品
        /// </summary>
        public int UpdateSupplyMdc(SupplyMdc supplyMdc)
        {
            // In the update, ID moves to the WHERE clause, which is why it must stay last in
            // Values.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "update SupplyMdc set Name=?,ChsCode=?,Price=?,UnitCode=?,LicenseTitle=?,Standards=?,ProductionFactoryCode=?,SupplyFactoryCode=?,"
                + "LoginDate=?,DrugFormCode=? where ID=?", Values(supplyMdc));
        }

        /// <summary>
        /// The order is Name, ChsCode, Price, UnitCode, LicenseTitle, Standards,
        /// ProductionFactoryCode, SupplyFactoryCode, LoginDate, DrugFormCode, ID. Changing it would
        /// put values into the wrong columns. Null strings become empty strings.
        /// </summary>
        private static OleDbParameter[] Values(SupplyMdc supplyMdc)
        {
            return new OleDbParameter[] {
                new OleDbParameter("@Name", supplyMdc.Name ?? string.Empty), new OleDbParameter("@ChsCode", supplyMdc.ChsCode ?? string.Empty),
                new OleDbParameter("@Price", supplyMdc.Price), new OleDbParameter("@UnitCode", supplyMdc.UnitCode ?? string.Empty),
                new OleDbParameter("@LicenseTitle", supplyMdc.LicenseTitle ?? string.Empty), new OleDbParameter("@Standards", supplyMdc.Standards ?? string.Empty),
                new OleDbParameter("@ProductionFactoryCode", supplyMdc.ProductionFactoryCode ?? string.Empty), new OleDbParameter("@SupplyFactoryCode", supplyMdc.SupplyFactoryCode ?? string.Empty),
                new OleDbParameter("@LoginDate", supplyMdc.LoginDate), new OleDbParameter("@DrugFormCode", supplyMdc.DrugFormCode ?? string.Empty),
                new OleDbParameter("@ID", supplyMdc.ID ?? string.Empty) };
        }

        /// <summary>
        /// 供应药品及单位、生产厂家、供应厂商、剂型名称：strSQLWhere为调用者的条件(以where开头，或" ")
        /// </summary>
        public DataTable GetSupplyMdc(string strSQLWhere)
        {
            // Each name is a BaseInfo subquery by NodeType: DW unit, SC manufacturer, GY supplier,
            // JX dosage form. DrugFormCode and the other codes are also returned as stored.
            return SQLHelper.ExecuteDataTable("select ID,Name,ChsCode,(select Name from BaseInfo where MdsType='X' and NodeType='DW' and Code=SupplyMdc.UnitCode) as Unit,Price,"
                + "(select Name from BaseInfo where MdsType='X' and NodeType='SC' and Code=SupplyMdc.ProductionFactoryCode) as ProductionFactory,LicenseTitle,Standards,"
                + "(select Name from BaseInfo where MdsType='X' and NodeType='GY' and Code=SupplyMdc.SupplyFactoryCode) as SupplyFactory,LoginDate,DrugFormCode,"
                + "(select Name from BaseInfo where MdsType='X' and NodeType='JX' and Code=SupplyMdc.DrugFormCode) as DrugForm,UnitCode,ProductionFactoryCode,SupplyFactoryCode"
                + " from SupplyMdc " + strSQLWhere);
        }

        /// <summary>
        /// 按调用者的条件删除(strSqlWhere以where开头)
        /// </summary>
        public int DeleteSupplyMdc(string strSqlWhere)
        {
            // Appending an empty string deletes every row in SupplyMdc.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "delete from SupplyMdc " + strSqlWhere);
        }
    }
}
