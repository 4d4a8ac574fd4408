/*
 * Exposes role-permission queries and relays the user layer's database-creation progress to its
 * own subscribers. The constructor wires the relay, so progress that UserBLL raises during this
 * object's calls reaches DBCompleted.
 */
using System.Data;
using CalmeVik.BRIMETEC.BLL;

namespace CalmeVik.BRIMETEC.Facade
{
    /// <summary>
    /// 用户与角色权限
    /// </summary>
    public class UserFCD
    {
        /// <summary>
        /// 数据库生成进度条数据值
        /// </summary>
        /// <param name="value">所占进度条总长度的百分比</param>
        public delegate void DBCompletedEventHandler(int value);
        public event DBCompletedEventHandler DBCompleted;

        private UserBLL userBLL = new UserBLL();
        private RolePermissionBLL rolePermissionBLL = new RolePermissionBLL();

        public UserFCD()
        {
            userBLL.DBCompleted += new UserBLL.DBCompletedEventHandler(this.DBCompeling);
        }

        private void DBCompeling(int value)
        {
            // This check means progress with no listeners is dropped instead of being raised on a
            // null event.
            if (DBCompleted != null)
            {
                DBCompleted(value);
            }
        }

        /// <summary>
        /// 角色在前缀编码下的权限编码（列 Code）
        /// </summary>
        public DataTable GetRolePermissionSubCode(int roleID, string preCode)
        {
            return rolePermissionBLL.GetSubCode(roleID, preCode);
        }
    }
}
