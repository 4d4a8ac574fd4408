namespace CalmeVik.BRIMETEC.StatisticalReport.Common
{
    /// <summary>
    /// 报表进度通知（0 到 100）
    /// </summary>
    public delegate void CompleteHandler(int present);
}
