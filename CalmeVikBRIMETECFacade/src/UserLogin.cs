namespace CalmeVik.BRIMETEC.Facade
{
    /// <summary>
    /// 当前登录的用户。UserID 为 -1 表示还没有人登录；RoleID 为 0 的角色拥有全部权限。
    /// </summary>
    public static class UserLogin
    {
        public static int UserID = -1;
        public static string UserName = "";
        public static int RoleID = -1;
        public static string RoleName = "";
    }
}
