using System;
using System.Windows.Forms;

namespace CalmeVik.BRIMETEC
{
    /// <summary>
    /// 程序入口
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
        }
    }
}
