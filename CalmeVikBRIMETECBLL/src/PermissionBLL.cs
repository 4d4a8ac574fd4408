/*
 * Reads and edits permission definitions by forwarding each call to one PermissionDAL held per
 * instance, returning its DataTables or affected-row counts. The two tree queries, root codes and
 * sub-items under a code prefix, let callers walk the permission hierarchy level by level.
 */
using System.Data;
using CalmeVik.BRIMETEC.DAL;
using CalmeVik.BRIMETEC.Model;
///<summary>
///系统用户权限管理的业务层
///</summary>
namespace CalmeVik.BRIMETEC.BLL
{
    public class PermissionBLL
    {
        ///<summary>
        /// 根据号码编码前五位得到字母权限编码集
        ///</summary>
        ///<param name="preCode">编码前缀</param>
        public DataTable GetPermissionSubItem(string preCode)
        {
            // The prefix is passed unchanged; the DAL does the matching of codes below it.
            return permissionDAL.GetPermissionSubItem(preCode);

        }
        ///<summary>
        /// 得到顶层权限编码集
        ///</summary>
        public DataTable GetPermissionRoot()
        {
            // Start here and then call GetPermissionSubItem with each returned code to go one
            // level down.
            return permissionDAL.GetPermissionRoot();

        }
        ///<summary>
        /// 得到所有权限
        /// </summary>
        public DataTable GetPermission()
        {
            return permissionDAL.GetPermission();
        }

        ///<summary>
        /// 根据ID得到权限
        /// </summary>
        ///<param name="Code">权限编码</param>
        public DataTable GetPermission(int Code)
        {
            // Looks up by an int code, whereas Delete below takes the code as a string, so callers
            // convert between the two forms themselves.
            return permissionDAL.GetPermission(Code);
        }
        ///<summary>
        /// 插入权限
        /// </summary>
        public int Insert(Permission permission)
        {
            return permissionDAL.Insert(permission);
        }
        ///<summary>
        /// 修改权限
        /// </summary>
        public int Update(Permission permission)
        {
            return permissionDAL.Update(permission);
        }
        ///<summary>
        /// 删除所有权限
        /// </summary>
        public int Delete()
        {
            return permissionDAL.Delete();
        }

        ///<summary>
        /// 根据权限编码删除权限
        /// </summary>
        ///<param name="code">权限编码</param>
        public int Delete(string code)
        {
            return permissionDAL.Delete(code);
        }
        /// <summary>
        /// Created once per BLL instance and used by every method.
        /// </summary>
        PermissionDAL permissionDAL = new PermissionDAL();
    }

}
