/*
 * Supplies the button and grid-column images as static properties; each one builds a new blank
 * 16×16 bitmap on every read, so two reads never return the same instance.
 */
using System.Drawing;

namespace CalmeVik.BRIMETEC.Windows.InPlan.Properties
{
    /// <summary>
    /// 采购计划、供应登记窗口的按钮和表格操作列图片。图片未随程序提供，这里给空白的 16×16 占位图。
    /// </summary>
    internal class Resources
    {
        internal static Bitmap Find
        {
            // Every read allocates, so a caller that keeps the image holds its own bitmap,
            // separate from the one any other control got from the same property.
            get { return new Bitmap(16, 16); }
        }

        internal static Bitmap FORMATDO
        {
            get { return new Bitmap(16, 16); }
        }

        internal static Bitmap FORMATED
        {
            get { return new Bitmap(16, 16); }
        }

        internal static Bitmap Delete1
        {
            get { return new Bitmap(16, 16); }
        }

        internal static Bitmap Clear
        {
            get { return new Bitmap(16, 16); }
        }

        internal static Bitmap SySPlan
        {
            get { return new Bitmap(16, 16); }
        }

        internal static Bitmap _02586
        {
            get { return new Bitmap(16, 16); }
        }

        internal static Bitmap refresh
        {
            get { return new Bitmap(16, 16); }
        }

        internal static Bitmap clipboard32
        {
            get { return new Bitmap(16, 16); }
        }
    }
}
