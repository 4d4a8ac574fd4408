/*
 * Links roles to permission codes by passing each call to one RolePermissionDAL held per instance
 * and returning its DataTables or affected-row counts. Callers walk a role's permission tree by
 * calling GetRootCode for the top level and then GetSubCode with a code prefix to go down one
 * level. Deletes work either on every role or on a single role ID.
 */
using System.Data;
using CalmeVik.BRIMETEC.DAL;
using CalmeVik.BRIMETEC.Model;
///<summary>
///系统用户角色权限管理的业务层
///</summary>
namespace CalmeVik.BRIMETEC.BLL
{
    ///<summary>
    /// 系统用户角色权限管理
    ///</summary>
    public class RolePermissionBLL
    {
        #region 角色权限控制
        ///<summary>
        /// 根据前缀编码和角色ID得到下级权限编码
        ///</summary>
        ///<param name="preCode">编码的前缀，长度一定是权限编码长度的倍数</param>
        /// <param name="roleID">角色ID</param>
        public DataTable GetSubCode(int roleID, string preCode)
        {
            // Note the argument order: roleID comes first here, although the parameter notes list
            // preCode first.
            return rolePermissionDAL.GetSubCode(roleID, preCode);
        }

        ///<summary>
        /// 得到所有角色权限
        ///</summary>
        public DataTable GetRolePermission()
        {
            return rolePermissionDAL.GetRolePermission();
        }

        ///<summary>
        /// 根据角色ID得到顶层权限编码集合
        ///</summary>
        ///<param name="roleID">角色的ID</param>
        public DataTable GetRootCode(int roleID)
        {
            // Gives the first level for a role; feed each returned code into GetSubCode to
            // descend.
            return rolePermissionDAL.GetRootCode(roleID);
        }

        ///<summary>
        /// 根据角色ID得到角色权限
        ///</summary>
        public DataTable GetRolePermission(int id)
        {
            // Returns the role's full permission rows rather than only the top level.
            return rolePermissionDAL.GetRolePermission(id);
        }

        ///<summary>
        /// 插入角色权限
        ///</summary>
        public int Insert(RolePermission rolePermission)
        {
            return rolePermissionDAL.Insert(rolePermission);
        }

        ///<summary>
        /// 修改角色权限
        ///</summary>
        public int Update(RolePermission rolePermission)
        {
            return rolePermissionDAL.Update(rolePermission);
        }

        ///<summary>
        /// 删除所有角色权限
        ///</summary>
        public int Delete()
        {
            return rolePermissionDAL.Delete();
        }

        ///<summary>
        /// 根据角色ID删除角色权限
        ///</summary>
        ///<param name="id">角色ID</param>
        public int Delete(int id)
        {
            // Removes every permission link for the role. Role rows themselves live in a separate
            // class and are not touched.
            return rolePermissionDAL.Delete(id);
        }
        #endregion
        /// <summary>
        /// Created once per BLL instance and used by every method.
        /// </summary>
        RolePermissionDAL rolePermissionDAL = new RolePermissionDAL();
    }
}
