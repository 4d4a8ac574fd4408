/*
 * Holds the four-digit permission codes that windows check against, grouped by module. The first
 * two digits name the module and the last two number the operation, counting from 01.
 */
namespace CalmeVik.BRIMETEC
{
    /// <summary>
    /// 权限编码。角色权限表的编码为区域字母（X 西药、Z 中药）加 4 位模块与操作编码，
    /// 如 "X1203"；窗口去掉首字母后与这里的 4 位编码比较。会员权限（前缀 "02"）按整个编码比较。
    /// </summary>
    public static class PermissionConst
    {
        #region 门诊销售（模块 14）
        /// <summary>
        /// The codes are strings, not numbers, so leading zeros such as those in "0201" survive
        /// comparison.
        /// </summary>
        public const string SellOut_Return = "1401";
        public const string Sell_Find = "1402";
        public const string Sell_EditPrice = "1403";
        public const string Sell_EditFraction = "1404";
        public const string Sell_Scarps = "1405";
        public const string Sell_Discount = "1406";
        #endregion

        #region 会员（前缀 02）
        /// <summary>
        /// Member codes carry 02 where other groups carry a module number, and number their
        /// operations 01 to 06.
        /// </summary>
        public const string Member_Effective = "0201";
        public const string Member_Fill = "0202";
        public const string Member_Login = "0203";
        public const string Member_Logout = "0204";
        public const string Member_Lost = "0205";
        public const string Member_ReturnMoney = "0206";
        #endregion

        #region 采购计划（模块 12）
        public const string InterPlan_Add = "1201";
        public const string InterPlan_Delete = "1202";
        public const string InterPlan_Edit = "1203";
        public const string InterPlan_Excel = "1204";
        public const string InterPlan_Report = "1205";
        public const string InterPlan_Sys = "1206";
        public const string InterPlan_Find = "1207";
        public const string InterPlan_InPrice = "1208";
        public const string InterPlan_Supply = "1209";
        #endregion

        #region 养护（模块 17）
        public const string Maintenance_View = "1701";
        public const string Maintenance_Report = "1702";
        public const string Maintenance_Edit = "1703";
        public const string Maintenance_ToExcel = "1704";
        #endregion
    }
}
