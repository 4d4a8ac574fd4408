/*
 * Keeps the telephone, contact person and memo for suppliers listed in BaseInfo with MdsType 'Z'
 * and NodeType 'GY', one SupplyFactoryMdcChs row per supplier code. Insert and Update share the
 * parameter list built by Values, and both selects attach the supplier name from BaseInfo. The
 * layout matches SupplyFactoryMdcDAL, which serves the 'X' suppliers from its own table.
 */
using System;
using System.Data;
using System.Data.OleDb;
using CalmeVik.BRIMETEC.DBUtility;
using CalmeVik.BRIMETEC.Model;

namespace CalmeVik.BRIMETEC.DAL
{
    /// <summary>
    /// SupplyFactoryMdc数据访问类：中药供应厂商(BaseInfo Z/GY)的联系资料
    /// </summary>
    public class SupplyFactoryMdcChsDAL
    {
        public SupplyFactoryMdcChsDAL()
        {
        }

        /// <summary>
        /// 新增联系资料
        /// </summary>
        public int Insert(SupplyFactoryMdc sfMdc)
        {
            // SupplyFactoryCode is listed last so the column order fits the shared parameter
            // order.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "insert into SupplyFactoryMdcChs(Telephone,ContactPerson,[Memo],SupplyFactoryCode) values(?,?,?,?)", Values(sfMdc));
        }

        /// <summary>
        /// 按SupplyFactoryCode更新联系资料
        /// </summary>
        public int Update(SupplyFactoryMdc sfMdc)
        {
            // A supplier code with no contact row matches nothing, so no row changes; the first
            // row for a code has to come from Insert.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "update SupplyFactoryMdcChs set Telephone=?,ContactPerson=?,[Memo]=? where SupplyFactoryCode=?", Values(sfMdc));
        }

        /// <summary>
        /// The order must follow the ? marks: Telephone, ContactPerson, Memo, then
        /// SupplyFactoryCode, which is both the last insert column and the WHERE key of Update.
        /// Null strings are stored as empty strings rather than NULL.
        /// </summary>
        private static OleDbParameter[] Values(SupplyFactoryMdc sfMdc)
        {
            return new OleDbParameter[] {
                new OleDbParameter("@Telephone", sfMdc.Telephone ?? string.Empty), new OleDbParameter("@ContactPerson", sfMdc.ContactPerson ?? string.Empty),
                new OleDbParameter("@Memo", sfMdc.Memo ?? string.Empty), new OleDbParameter("@SupplyFactoryCode", sfMdc.SupplyFactoryCode ?? string.Empty) };
        }

        /// <summary>
        /// 删除所有联系资料
        /// </summary>
        public int Delete()
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "delete from SupplyFactoryMdcChs");
        }

        /// <summary>
        /// 按调用者的条件删除(strSqlWhere以where开头)
        /// </summary>
        public int Delete(string strSqlWhere)
        {
            // The caller's text is appended as it stands. An empty string leaves a bare delete,
            // which clears the whole table.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "delete from SupplyFactoryMdcChs " + strSqlWhere);
        }

        /// <summary>
        /// 所有供应厂商及其联系资料(SupplyFactory、SupplyFactoryCode、ContactPerson、Telephone、Memo)
        /// </summary>
        public DataTable Select()
        {
            // The left outer join keeps suppliers that have no contact row yet; their contact
            // columns come back null.
            return SQLHelper.ExecuteDataTable("select BaseInfo.Name as SupplyFactory,BaseInfo.Code as SupplyFactoryCode,SupplyFactoryMdcChs.ContactPerson,SupplyFactoryMdcChs.Telephone,SupplyFactoryMdcChs.[Memo]"
                + " from BaseInfo left outer join SupplyFactoryMdcChs on BaseInfo.Code=SupplyFactoryMdcChs.SupplyFactoryCode where BaseInfo.MdsType='Z' and BaseInfo.NodeType='GY' order by BaseInfo.Code");
        }

        /// <summary>
        /// 按调用者的条件(strWhere以where开头)取联系资料
        /// </summary>
        public DataTable Select(string strWhere)
        {
            // This query starts from the contact rows, so suppliers without one do not appear.
            // SupplyFactory is looked up for each row by code.
            return SQLHelper.ExecuteDataTable("select (select Name from BaseInfo where MdsType='Z' and NodeType='GY' and Code=SupplyFactoryMdcChs.SupplyFactoryCode) as SupplyFactory,"
                + "SupplyFactoryCode,ContactPerson,Telephone,[Memo] from SupplyFactoryMdcChs " + strWhere);
        }
    }
}
