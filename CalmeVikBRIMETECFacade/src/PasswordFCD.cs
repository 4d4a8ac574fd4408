/*
 * Reads and replaces a user's stored password by user ID. LoginFCD compares against the same
 * stored value through its own UserBLL.
 */
using CalmeVik.BRIMETEC.BLL;

namespace CalmeVik.BRIMETEC.Facade
{
    /// <summary>
    /// 用户密码
    /// </summary>
    public class PasswordFCD
    {
        private UserBLL userBLL = new UserBLL();

        public string GetPassword(int userID)
        {
            return userBLL.GetPassword(userID);
        }
        public int UpdatePassword(int userID, string password)
        {
            return userBLL.UpdatePassword(userID, password);
        }
    }
}
