namespace CalmeVik.BRIMETEC.Common
{
    /// <summary>
    /// 注册信息
    /// </summary>
    public static class RegisterInfo
    {
        /// <summary>
        /// 注册的药店名称
        /// </summary>
        public static string Drugstore = "";
    }
}
