/*
 * Reads and writes the Permission table, whose codes are hierarchical: a parent code is a prefix
 * of its children's codes. GetPermissionSubItem finds descendants with a LIKE prefix match.
 * GetPermissionRoot loads every row through GetPermission and drops, in memory, any row whose code
 * has a shorter code in the table as its prefix. Key is bracketed in every statement because it is
 * a reserved word in the SQL dialect.
 */
using System;
using System.Data;
using System.Data.OleDb;
using CalmeVik.BRIMETEC.DBUtility;
using CalmeVik.BRIMETEC.Model;

namespace CalmeVik.BRIMETEC.DAL
{
    ///<summary>
    ///权限表Permission的数据访问。权限编码是分层的：上级编码是下级编码的前缀。
    ///</summary>
    public class PermissionDAL
    {
        private static OleDbParameter P(string name, object value)
        {
            return new OleDbParameter(name, value ?? DBNull.Value);
        }

        ///<summary>
        /// 以preCode开头的下级权限（不含preCode本身）
        ///</summary>
        public DataTable GetPermissionSubItem(string preCode)
        {
            // Both parameters are bound by position: preCode + "%" first, then preCode itself to
            // exclude the parent. For preCode "01", this returns "0101", "0102" and deeper codes
            // such as "010101", but not "01".
            return SQLHelper.ExecuteDataTable("select Code,Name,[Key] from Permission where Code like ? and Code<>? order by Code",
                P("@PreCode", preCode + "%"), P("@Code", preCode));
        }

        ///<summary>
        /// 顶层权限：表中没有别的编码是它的前缀
        ///</summary>
        public DataTable GetPermissionRoot()
        {
            // Rows come back ordered by Code, so a shorter prefix sorts before the codes it heads.
            DataTable dt = GetPermission();
            // Walks from the last row to the first, so RemoveAt(i) only shifts rows that have
            // already been checked.
            for (int i = dt.Rows.Count - 1; i >= 0; i--)
            {
                string code = dt.Rows[i]["Code"].ToString();
                // The inner foreach is left through break right after the removal, so the
                // collection is never enumerated after it changes.
                foreach (DataRow dr in dt.Rows)
                {
                    string pre = dr["Code"].ToString();
                    // Only a strictly shorter code can remove a row, so duplicate codes of equal
                    // length both survive. A removed code always has a shorter prefix that also
                    // heads its descendants. So removing it never lets a deeper code survive. For
                    // codes "01", "0101" and "02", only "01" and "02" remain.
                    if (pre.Length < code.Length && code.StartsWith(pre, StringComparison.Ordinal))
                    {
                        dt.Rows.RemoveAt(i);
                        break;
                    }
                }
            }
            return dt;
        }

        ///<summary>
        /// 得到所有权限
        ///</summary>
        public DataTable GetPermission()
        {
            return SQLHelper.ExecuteDataTable("select Code,Name,[Key] from Permission order by Code", null);
        }

        ///<summary>
        /// 根据编码得到权限
        ///</summary>
        public DataTable GetPermission(int code)
        {
            // The int is turned into decimal text, so it can only match codes stored without
            // leading zeros. For example, 101 matches "101".
            return SQLHelper.ExecuteDataTable("select Code,Name,[Key] from Permission where Code=?", P("@Code", code.ToString()));
        }

        ///<summary>
        /// 插入权限
        ///</summary>
        public int Insert(Permission permission)
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "insert into Permission(Code,Name,[Key]) values(?,?,?)",
                P("@Code", permission.Code),
                P("@Name", permission.Name),
                P("@Key", permission.Key));
        }

        ///<summary>
        /// 按编码修改权限
        ///</summary>
        public int Update(Permission permission)
        {
            // Code is bound last because it fills the where clause. Name and Key fill the set list
            // in that order.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "update Permission set Name=?,[Key]=? where Code=?",
                P("@Name", permission.Name),
                P("@Key", permission.Key),
                P("@Code", permission.Code));
        }

        ///<summary>
        /// 删除所有权限
        ///</summary>
        public int Delete()
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "delete from Permission", null);
        }

        ///<summary>
        /// 根据编码删除权限
        ///</summary>
        public int Delete(string code)
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "delete from Permission where Code=?", P("@Code", code));
        }
    }
}
