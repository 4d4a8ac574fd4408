/*
 * Fills the login list with active users and checks a chosen user's password. It writes the user
 * and role into the static UserLogin only when the check passes. Both paths use IsEffective, so an
 * inactive user neither appears in the list nor can sign in by ID.
 */
using System;
using System.Collections.Generic;
using System.Data;
using CalmeVik.BRIMETEC.BLL;

namespace CalmeVik.BRIMETEC.Facade
{
    /// <summary>
    /// 登录：用户列表、核对密码并填写 UserLogin
    /// </summary>
    public class LoginFCD
    {
        private UserBLL userBLL = new UserBLL();
        private RoleBLL roleBLL = new RoleBLL();

        /// <summary>
        /// 有效用户（Name，Code 为用户ID）
        /// </summary>
        public Bind[] GetUserInfo()
        {
            List<Bind> binds = new List<Bind>();
            foreach (DataRow dr in userBLL.GetUserInfo().Rows)
            {
                if (IsEffective(dr))
                {
                    // Code holds the user ID as text, which the caller turns back into the int
                    // that Login takes.
                    binds.Add(new Bind(dr["Name"].ToString(), dr["ID"].ToString()));
                }
            }
            return binds.ToArray();
        }

        /// <summary>
        /// 核对用户密码；正确时填写 UserLogin 并返回 true，密码不对或用户无效时返回 false 且不改 UserLogin。
        /// </summary>
        public bool Login(int userID, string password)
        {
            DataTable user = userBLL.GetUserInfo(userID);
            if (user.Rows.Count == 0 || !IsEffective(user.Rows[0]))
            {
                return false;
            }
            // A null password is treated as empty text. The comparison is exact and
            // case-sensitive.
            if (userBLL.GetPassword(userID) != (password ?? ""))
            {
                return false;
            }
            // A DBNull RoleID throws here, before UserLogin is touched, so nothing is half
            // written.
            int roleID = Convert.ToInt32(user.Rows[0]["RoleID"]);
            DataTable role = roleBLL.GetRole(roleID);
            UserLogin.UserID = userID;
            UserLogin.UserName = user.Rows[0]["Name"].ToString();
            UserLogin.RoleID = roleID;
            // A missing role row still lets the login succeed, with an empty role name.
            UserLogin.RoleName = role.Rows.Count > 0 ? role.Rows[0]["Name"].ToString() : "";
            return true;
        }

        private static bool IsEffective(DataRow dr)
        {
            // DBNull counts as not effective, instead of throwing in Convert.ToBoolean.
            return dr["IsEffective"] != DBNull.Value && Convert.ToBoolean(dr["IsEffective"]);
        }
    }
}
