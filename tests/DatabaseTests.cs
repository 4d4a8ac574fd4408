using System.Collections.Generic;
using System.Data;
using CalmeVik.BRIMETEC.BLL;
using Xunit;

namespace CalmeVik.BRIMETEC.Tests
{
    public class DatabaseTests
    {
        [Fact]
        public void FreshDatabaseGetsSchemaSeedRowsAndProgress()
        {
            TestDb.Connect();
            UserBLL userBLL = new UserBLL();
            List<int> progress = new List<int>();
            userBLL.DBCompleted += progress.Add;
            Assert.False(userBLL.IsExistTable("UserInfo"));

            Assert.True(userBLL.Adjust() > 40);

            Assert.True(userBLL.IsExistTable("UserInfo"));
            Assert.True(userBLL.IsExistTable("WorkOverReport"));
            Assert.Equal(100, progress[progress.Count - 1]);
            Assert.Equal("admin", userBLL.GetPassword(1));
            DataTable admin = userBLL.GetUserInfo(1);
            Assert.Equal(0, admin.Rows[0]["RoleID"]);
            Assert.Equal(true, admin.Rows[0]["IsEffective"]);
            BaseInfoBLL baseInfoBLL = new BaseInfoBLL();
            Assert.Equal("000002", baseInfoBLL.GetBaseInfoCode('C', "JS", "诊疗卡"));
            Assert.Equal("000001", baseInfoBLL.GetBaseInfoCode('C', "JG", "零售价"));
            Assert.Equal(0, userBLL.Adjust());
        }
    }
}
