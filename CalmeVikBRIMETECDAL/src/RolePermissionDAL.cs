/*
 * Reads and writes RolePermission, where each role owns a set of permission codes arranged as a
 * tree by prefix: a longer code that starts with a shorter one sits under it. The shared SELECT
 * adds each code's name from Permission. GetRootCode finds a role's top codes, and GetSubCode
 * lists everything beneath a given code.
 */
using System;
using System.Data;
using System.Data.OleDb;
using CalmeVik.BRIMETEC.DBUtility;
using CalmeVik.BRIMETEC.Model;

namespace CalmeVik.BRIMETEC.DAL
{
    ///<summary>
    ///角色权限表RolePermission的数据访问，每个角色每个权限编码一行
    ///</summary>
    public class RolePermissionDAL
    {
        private static OleDbParameter P(string name, object value)
        {
            return new OleDbParameter(name, value ?? DBNull.Value);
        }

        /// <summary>
        /// The trailing space keeps the where or order by text that each method appends a separate
        /// word.
        /// </summary>
        private const string SELECT = "select RoleID,Code,(select Name from Permission where Permission.Code=RolePermission.Code) as Name from RolePermission ";

        ///<summary>
        /// 角色拥有的、以preCode开头的下级权限编码（不含preCode本身）
        ///</summary>
        public DataTable GetSubCode(int roleID, string preCode)
        {
            // preCode "01" plus "%" matches "01", "0101" and "010203", and Code<>? then drops "01"
            // itself. The three parameters fill the ? marks in order.
            return SQLHelper.ExecuteDataTable(SELECT + "where RoleID=? and Code like ? and Code<>? order by Code",
                P("@RoleID", roleID), P("@PreCode", preCode + "%"), P("@Code", preCode));
        }

        ///<summary>
        /// 得到所有角色权限
        ///</summary>
        public DataTable GetRolePermission()
        {
            return SQLHelper.ExecuteDataTable(SELECT + "order by RoleID,Code", null);
        }

        ///<summary>
        /// 角色的顶层权限编码：角色的编码中没有别的编码是它的前缀
        ///</summary>
        public DataTable GetRootCode(int roleID)
        {
            // This table comes back sorted by Code, and rows are removed from it in place, so it
            // is also the table that is returned.
            DataTable dt = GetRolePermission(roleID);
            // Walking backwards means RemoveAt(i) only shifts rows that have already been checked.
            for (int i = dt.Rows.Count - 1; i >= 0; i--)
            {
                string code = dt.Rows[i]["Code"].ToString();
                foreach (DataRow dr in dt.Rows)
                {
                    string pre = dr["Code"].ToString();
                    // The prefix must be strictly shorter and is compared ordinally. For 01, 0101
                    // and 02, row 0101 is removed because it starts with 01, leaving 01 and 02.
                    // Two equal codes never remove each other.
                    if (pre.Length < code.Length && code.StartsWith(pre, StringComparison.Ordinal))
                    {
                        dt.Rows.RemoveAt(i);
                        // The loop leaves the foreach at once because the row collection has just
                        // changed.
                        break;
                    }
                }
            }
            return dt;
        }

        ///<summary>
        /// 根据角色ID得到角色权限
        ///</summary>
        public DataTable GetRolePermission(int id)
        {
            return SQLHelper.ExecuteDataTable(SELECT + "where RoleID=? order by Code", P("@RoleID", id));
        }

        ///<summary>
        /// 插入角色权限
        ///</summary>
        public int Insert(RolePermission rolePermission)
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "insert into RolePermission(RoleID,Code) values(?,?)",
                P("@RoleID", rolePermission.RoleID), P("@Code", rolePermission.Code));
        }

        ///<summary>
        /// 修改角色权限：行只由角色ID和编码组成，按这两列定位，返回找到的行数
        ///</summary>
        public int Update(RolePermission rolePermission)
        {
            // The model's Code is used both as the new value and as the match. The row found by
            // RoleID and Code therefore keeps the code it already has.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "update RolePermission set Code=? where RoleID=? and Code=?",
                P("@Code", rolePermission.Code), P("@RoleID", rolePermission.RoleID),
                P("@OldCode", rolePermission.Code));
        }

        ///<summary>
        /// 删除所有角色权限
        ///</summary>
        public int Delete()
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "delete from RolePermission", null);
        }

        ///<summary>
        /// 删除角色的所有权限
        ///</summary>
        public int Delete(int id)
        {
            // Here id is a RoleID, so every permission row of that role is deleted.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "delete from RolePermission where RoleID=?", P("@RoleID", id));
        }
    }
}
