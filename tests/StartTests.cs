/*
 * Checks program start, login and the main window against a real Jet database file. The start test
 * points SQLHelper at a new path and lets Program.Start create and fill the database, while the
 * other two build theirs with TestDb.Create first. Controls are located by name through Find.
 */
using System;
using System.IO;
using System.Windows.Forms;
using CalmeVik.BRIMETEC.BLL;
using CalmeVik.BRIMETEC.DBUtility;
using CalmeVik.BRIMETEC.Facade;
using CalmeVik.BRIMETEC.Windows.Login;
using Xunit;

namespace CalmeVik.BRIMETEC.Tests
{
    public class StartTests
    {
        /// <summary>
        /// Searches child controls at any depth; it throws if no control has the name.
        /// </summary>
        private static T Find<T>(Control owner, string name) where T : Control
        {
            return (T)owner.Controls.Find(name, true)[0];
        }

        [Fact]
        public void StartCreatesAFreshDatabaseAndLoadsTheSettings()
        {
            // A new folder and file that do not exist yet, so Start has to create the database.
            string path = Path.Combine(Path.GetTempPath(), "brimetec-start-" + Guid.NewGuid().ToString("N"), "BRIMETEC.mdb");
            int last = -1;
            SysDispositionFCD.ReportPrinter = null;
            // Connect replaces the format with the full string it was given; the program starts once.
            SQLHelper.ConnectionStringLocalTransaction = TestDb.ConnectionFormat;

            // The callback keeps the last progress value; a final 100 shows that start ran to its
            // end.
            Assert.True(Program.Start(path, "", delegate(int value) { last = value; }));

            Assert.True(File.Exists(path));
            Assert.Equal(100, last);
            Assert.True(new UserBLL().IsExistTable("Consumption"));
            // The printer setting was cleared above, so this value comes from the settings loaded
            // at start.
            Assert.Equal("默认打印机", SysDispositionFCD.ReportPrinter);
        }

        [Fact]
        public void LoginAcceptsTheAdministratorAndRefusesAWrongPassword()
        {
            TestDb.Create();
            // -1 marks not logged in, so a failed check that leaves it unchanged can be seen.
            UserLogin.UserID = -1;
            UserLogin.RoleID = -1;
            using (LoginFrm frm = new LoginFrm())
            {
                TextBox password = Find<TextBox>(frm, "txtPassword");
                Assert.Equal("admin", Find<ComboBox>(frm, "cboUser").Text);

                password.Text = "wrong";
                Assert.False(frm.CheckUser());
                password.Text = "";
                Assert.False(frm.CheckUser());
                // Neither failed check changed the logged-in user.
                Assert.Equal(-1, UserLogin.UserID);

                password.Text = "admin";
                Assert.True(frm.CheckUser());
                Assert.Equal(1, UserLogin.UserID);
                Assert.Equal("admin", UserLogin.UserName);
                Assert.Equal(0, UserLogin.RoleID);
                Assert.Equal("系统管理员", UserLogin.RoleName);
            }
        }
    
        [Fact]
        public void MainWindowOpensAModuleWindowFromItsMenu()
        {
            TestDb.Create();
            using (MainFrm main = new MainFrm(new StartPermission(true)))
            {
                main.Show();
                MenuStrip menu = Find<MenuStrip>(main, "mnuMain");
                ToolStripMenuItem modules = (ToolStripMenuItem)menu.Items["mnuModule"];
                modules.DropDownItems["mnuSFDA"].PerformClick();

                Assert.Contains(main.OwnedForms, f => f is CalmeVik.BRIMETEC.Windows.SFDA.SFDAFrm);
                // Owned windows are closed before the main window is disposed.
                foreach (Form owned in main.OwnedForms)
                {
                    owned.Close();
                }
            }
        }
    }
}
