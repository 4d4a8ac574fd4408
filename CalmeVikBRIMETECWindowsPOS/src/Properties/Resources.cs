/*
 * Gives the sound on and off status icons, and each getter returns a new blank 16×16 bitmap on
 * every call.
 */
using System.Drawing;

namespace CalmeVik.BRIMETEC.Windows.POS.Properties
{
    /// <summary>
    /// 销售窗口状态栏的声音开/关图标。图片未随程序提供，这里给空白的 16×16 占位图。
    /// </summary>
    internal class Resources
    {
        internal static Bitmap Sound
        {
            get { return new Bitmap(16, 16); }
        }

        internal static Bitmap UnSound
        {
            get { return new Bitmap(16, 16); }
        }
    }
}
