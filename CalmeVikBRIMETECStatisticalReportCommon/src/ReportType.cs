namespace CalmeVik.BRIMETEC.StatisticalReport.Common
{
    /// <summary>
    /// 报表类型
    /// </summary>
    public enum ReportType
    {
        /// <summary>
        /// 明细报表
        /// </summary>
        DetailReport
    }
}
