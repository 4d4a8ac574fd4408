using System.Drawing;

namespace CalmeVik.BRIMETEC.Common
{
    /// <summary>
    /// 界面颜色
    /// </summary>
    public static class BRIMETECColor
    {
        /// <summary>
        /// 提示色：表格隔行背景、提示框背景
        /// </summary>
        public static readonly Color Info = Color.FromArgb(255, 255, 225);
    }
}
