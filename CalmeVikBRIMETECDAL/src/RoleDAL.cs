/*
 * Reads and writes the Role table through SQLHelper, one query per method, with values wrapped by
 * P. The caller chooses each new role's ID, since Insert writes the ID it is given.
 */
using System;
using System.Data;
using System.Data.OleDb;
using CalmeVik.BRIMETEC.DBUtility;
using CalmeVik.BRIMETEC.Model;

namespace CalmeVik.BRIMETEC.DAL
{
    ///<summary>
    ///系统用户角色表Role的数据访问
    ///</summary>
    public class RoleDAL
    {
        /// <summary>
        /// A null value becomes DBNull.Value, so the column is written as NULL. The OLE DB provider
        /// fills the ? marks by position, so the order of the parameters matters and their names do
        /// not.
        /// </summary>
        private static OleDbParameter P(string name, object value)
        {
            return new OleDbParameter(name, value ?? DBNull.Value);
        }

        ///<summary>
        /// 得到所有角色
        ///</summary>
        public DataTable GetRole()
        {
            return SQLHelper.ExecuteDataTable("select ID,Name from Role order by ID", null);
        }

        ///<summary>
        /// 根据ID得到角色
        ///</summary>
        public DataTable GetRole(int id)
        {
            return SQLHelper.ExecuteDataTable("select ID,Name from Role where ID=?", P("@ID", id));
        }

        ///<summary>
        /// 插入角色，ID由调用者按最大ID加一给出
        ///</summary>
        public int Insert(Role role)
        {
            // The parameters follow the column list: ID, then Name.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "insert into Role(ID,Name) values(?,?)",
                P("@ID", role.ID), P("@Name", role.Name));
        }

        ///<summary>
        /// 修改角色名称
        ///</summary>
        public int Update(Role role)
        {
            // Name comes before ID because the SET value precedes the WHERE key in the text.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "update Role set Name=? where ID=?",
                P("@Name", role.Name), P("@ID", role.ID));
        }

        ///<summary>
        /// 删除所有角色
        ///</summary>
        public int Delete()
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "delete from Role", null);
        }

        ///<summary>
        /// 根据角色ID删除角色
        ///</summary>
        public int Delete(int id)
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "delete from Role where ID=?", P("@ID", id));
        }

        ///<summary>
        /// 最大角色ID，列MaxID，没有角色时为0
        ///</summary>
        public DataTable GetMaxID()
        {
            // max(ID) is NULL on an empty table, and iif turns that into 0. For example, roles 0,
            // 1 and 2 give MaxID 2, so the next role would be 3.
            return SQLHelper.ExecuteDataTable("select iif(IsNull(max(ID)),0,max(ID)) as MaxID from Role", null);
        }
    }
}
