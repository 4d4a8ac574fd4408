/*
 * Loads the report window icon from a manifest resource embedded in this assembly on first access
 * and caches it in a static field, so every later read returns the same Icon.
 */
namespace CalmeVik.BRIMETEC.Windows.Report.Properties
{
    using System.Drawing;
    using System.IO;

    /// <summary>
    /// 报表窗口的资源：报表窗口图标（空白占位图标，随程序集嵌入）
    /// </summary>
    internal class Resources
    {
        private static Icon report_Bound;

        /// <summary>
        /// 报表窗口图标
        /// </summary>
        internal static Icon Report_Bound
        {
            get
            {
                if (report_Bound == null)
                {
                    // This name must match the embedded resource's full manifest name.
                    using (Stream stream = typeof(Resources).Assembly.GetManifestResourceStream("CalmeVik.BRIMETEC.Windows.Report.Properties.Report_Bound.ico"))
                    {
                        report_Bound = new Icon(stream);
                    }
                }
                return report_Bound;
            }
        }
    }
}
