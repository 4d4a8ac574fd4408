/*
 * Exposes four bitmap properties for the maintenance window. Each getter creates a new blank 16×16
 * Bitmap on every access, so every caller gets its own instance to dispose.
 */
using System.Drawing;

namespace CalmeVik.BRIMETEC.Windows.Maintenance.Properties
{
    /// <summary>
    /// 养护窗口的按钮、菜单图片。图片未随程序提供，这里给空白的 16×16 占位图。
    /// </summary>
    internal class Resources
    {
        internal static Bitmap Find
        {
            get { return new Bitmap(16, 16); }
        }

        internal static Bitmap excel
        {
            get { return new Bitmap(16, 16); }
        }

        internal static Bitmap _06238
        {
            get { return new Bitmap(16, 16); }
        }

        internal static Bitmap back
        {
            get { return new Bitmap(16, 16); }
        }
    }
}
