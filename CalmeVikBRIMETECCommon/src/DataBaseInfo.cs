/*
 * Process-wide static fields that start as empty strings or false rather than null, and stay that
 * way until startup fills them.
 */
namespace CalmeVik.BRIMETEC.Common
{
    /// <summary>
    /// 数据库连接信息（启动时填写，报表连接数据库时使用）与注册状态
    /// </summary>
    public static class DataBaseInfo
    {
        public static string Database = "";
        public static string User = "";
        public static string Password = "";
        public static string Server = "";
        /// <summary>
        /// 是否已注册
        /// </summary>
        public static bool IsRegister = false;
    }
}
