namespace CalmeVik.BRIMETEC.Windows.Report
{
    /// <summary>
    /// 报表纸张：决定报表格式文件所在的目录
    /// </summary>
    public enum BRIMETEC_PaperSize
    {
        /// <summary>
        /// A4 纸
        /// </summary>
        A4
    }
}
