/*
 * Starts the application. It opens the database named in the app settings behind a splash screen
 * that shows table-creation progress, then asks the user to log in. It then runs the main window
 * with the tray icon visible. Any failure to open the database, whether returned or thrown, shows
 * an error and exits before login.
 */
using System;
using System.Configuration;
using System.IO;
using System.Windows.Forms;
using CalmeVik.BRIMETEC.BLL;
using CalmeVik.BRIMETEC.Common;
using CalmeVik.BRIMETEC.DBUtility;
using CalmeVik.BRIMETEC.Facade;
using CalmeVik.BRIMETEC.Windows.Login;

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
            string database = ConfigurationManager.AppSettings["DataBase"];
            // A missing password setting is treated as empty.
            string password = ConfigurationManager.AppSettings["DataBasePassword"] ?? "";
            SplashFrm splash = new SplashFrm();
            splash.Show();
            try
            {
                // A relative setting resolves against the program folder, while Path.Combine keeps
                // an absolute one as it is. A missing DataBase setting makes Path.Combine throw,
                // which is handled by the catch below.
                if (!Start(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, database), password, splash.Completing))
                {
                    MessageBox.Show("无法打开数据库：" + database, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("无法打开数据库：" + ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            finally
            {
                // Runs on every path, so the splash never stays over an error.
                splash.Hide();
            }
            if (new LoginFrm().ShowDialog() != DialogResult.OK)
            {
                return;
            }
            SplashFrm.notifyIcon.Visible = true;
            Application.Run(new MainFrm(new StartPermission(true)));
            // Application.Run returns when the main window closes, and the tray icon is hidden
            // then.
            SplashFrm.notifyIcon.Visible = false;
        }

        /// <summary>
        /// 连接数据库，建立缺少的表，读取系统设置
        /// </summary>
        /// <param name="database">数据库文件</param>
        /// <param name="password">数据库密码</param>
        /// <param name="completed">建表进度</param>
        public static bool Start(string database, string password, UserBLL.DBCompletedEventHandler completed)
        {
            // Stored before connecting; reports later read these values to open their own
            // connection.
            DataBaseInfo.Database = database;
            DataBaseInfo.Password = password;
            // Creates the database folder if it is missing, and does nothing if it already exists.
            Directory.CreateDirectory(Path.GetDirectoryName(database));
            if (!SQLHelper.Connect(string.Format(SQLHelper.ConnectionStringLocalTransaction, database, password)))
            {
                return false;
            }
            UserBLL userBLL = new UserBLL();
            if (completed != null)
            {
                // Subscribed before Adjust, so the splash sees table-creation progress as it
                // happens.
                userBLL.DBCompleted += completed;
            }
            userBLL.Adjust();
            // Settings are loaded only after Adjust has created any missing tables.
            SysDispositionFCD.Load();
            return true;
        }
    }
}
