/*
 * Manages the UserInfo table and also brings the database schema up to date. Adjust reads the
 * CREATE TABLE statements from the embedded Schema.sql and checks MSysObjects for each table name.
 * It creates the missing tables in file order, seeds them through InitTable, and reports progress
 * from 0 to 100 through DBCompleted, which also forwards progress raised by SQLHelper. The user
 * queries return each user with a role name from Role, while the password is read and written only
 * by GetPassword and UpdatePassword.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Text.RegularExpressions;
using CalmeVik.BRIMETEC.DBUtility;
using CalmeVik.BRIMETEC.Model;

namespace CalmeVik.BRIMETEC.DAL
{
    /// <summary>
    /// 用户信息表的数据访问；数据库调整时按Schema.sql建立缺少的表
    /// </summary>
    public class UserInfoDAL
    {
        /// <summary>
        /// RoleName comes from a subquery on Role. Callers append their where or order by text with
        /// a leading space.
        /// </summary>
        private const string USER_COLUMNS = "select ID,Name,RoleID,IsEffective,(select Name from Role where Role.ID=UserInfo.RoleID) as RoleName from UserInfo";

        /// <summary>
        /// 数据库操作进度
        /// </summary>
        /// <param name="value">进度值(0-100)</param>
        public delegate void DBCompletedEventHandler(int value);
        /// <summary>
        /// Raised with a percentage, both for Adjust's own steps and for progress coming from
        /// SQLHelper.
        /// </summary>
        public event DBCompletedEventHandler DBCompleted;

        /// <summary>
        /// Each instance adds its own handler to SQLHelper's static event, so SQLHelper progress
        /// reaches this instance's DBCompleted.
        /// </summary>
        public UserInfoDAL()
        {
            // 转发SQLHelper的进度(SetOpenDBTime之后的命令)
            SQLHelper.DBCompleted += new SQLHelper.DBCompletedEventHandler(this.OnDBCompleted);
        }

        /// <summary>
        /// The null check means raising the event with no subscribers does nothing.
        /// </summary>
        private void OnDBCompleted(int value)
        {
            if (DBCompleted != null)
            {
                DBCompleted(value);
            }
        }

        /// <summary>
        /// 判断某表是否存在
        /// </summary>
        public DataTable IsExistTable(string tblName)
        {
            // An empty result means no MSysObjects row of Type 1 has this name, which Adjust reads
            // as a missing table.
            return SQLHelper.ExecuteDataTable("select Name from MSysObjects where Type=1 and Name=?", new OleDbParameter("@Name", tblName));
        }

        /// <summary>
        /// 数据库调整：按Schema.sql建立缺少的表，并写入新表所需的初始数据
        /// </summary>
        /// <returns>新建表的个数</returns>
        public int Adjust()
        {
            // The schema is read and parsed once per call, and the file order is kept.
            List<string[]> tables = SchemaTables();
            int created = 0;
            OnDBCompleted(0);
            for (int i = 0; i < tables.Count; i++)
            {
                // Existing tables are left untouched, even if their columns differ from
                // Schema.sql.
                if (IsExistTable(tables[i][0]).Rows.Count == 0)
                {
                    // The table is seeded right after it is created, so seed data is written only
                    // for tables made in this run.
                    SQLHelper.ExecuteNonQuery(tables[i][1]);
                    InitTable(tables[i][0]);
                    created++;
                }
                // Integer percentage: with 8 tables, the third reports 3*100/8 = 37 and the last
                // reports 100. With no tables the loop never runs, so there is no division by
                // zero.
                OnDBCompleted((i + 1) * 100 / tables.Count);
            }
            return created;
        }

        /// <summary>
        /// 新建表的初始数据：管理员(角色0)、系统参数、基础信息
        /// </summary>
        private void InitTable(string tblName)
        {
            // The names must match exactly. A new table not listed here stays empty.
            switch (tblName)
            {
                case "UserInfo":
                    UserInfo admin = new UserInfo();
                    admin.ID = 1;
                    admin.Name = "admin";
                    admin.Password = "admin";
                    // RoleID 0 is the ID that the Role case gives its administrator row, so
                    // RoleName resolves once Role holds that row.
                    admin.RoleID = 0;
                    admin.IsEffective = true;
                    // The seed user goes through Insert, so the same column and parameter order
                    // apply.
                    Insert(admin);
                    break;
                case "Role":
                    SQLHelper.ExecuteNonQuery(CommandType.Text, "insert into Role(ID,Name) values(?,?)", new OleDbParameter("@ID", (object)0), new OleDbParameter("@Name", "系统管理员"));
                    break;
                case "SysDisposition":
                    // Each row holds KeyCode, Name and Value.
                    string[,] rows = {
                        { "Medicine", "西药", "True" },
                        { "MedicineChinese", "中药", "True" },
                        { "ChsCodeLike", "拼音码模糊查询", "False" },
                        { "IsFillCash", "诊疗卡余额不足时现金补足", "False" },
                        { "IsPayDiscount", "付款时允许折扣", "True" },
                        { "ReportPrinter", "报表打印机", "默认打印机" },
                        { "TicketPrinter", "票据打印机", "默认打印机" },
                        { "A4_RawKind", "报表纸张(A4)", "9" } };
                    // IDs run from 1 to 8 by row position, so reordering the rows changes their
                    // IDs.
                    for (int i = 0; i < rows.GetLength(0); i++)
                    {
                        SQLHelper.ExecuteNonQuery(CommandType.Text, "insert into SysDisposition(ID,KeyCode,Name,[Value]) values(?,?,?,?)",
                            new OleDbParameter("@ID", i + 1), new OleDbParameter("@KeyCode", rows[i, 0]), new OleDbParameter("@Name", rows[i, 1]), new OleDbParameter("@Value", rows[i, 2]));
                    }
                    break;
                case "BaseInfo":
                    new BaseInfoDal().Init();
                    break;
            }
        }

        /// <summary>
        /// Schema.sql(嵌入资源)中的建表语句：{表名, 语句}
        /// </summary>
        private static List<string[]> SchemaTables()
        {
            string text;
            using (Stream stream = typeof(UserInfoDAL).Assembly.GetManifestResourceStream("CalmeVik.BRIMETEC.DAL.Schema.sql"))
            using (StreamReader reader = new StreamReader(stream))
            {
                text = reader.ReadToEnd();
            }
            // Removes whole lines that start with --, so comment text cannot be taken for a
            // statement or a table name. A -- written after code on the same line is kept.
            text = Regex.Replace(text, @"^\s*--.*$", "", RegexOptions.Multiline);
            List<string[]> tables = new List<string[]>();
            // The text is split on ';'. Parts without CREATE TABLE, such as the blank after the
            // last ';', are dropped.
            foreach (string statement in text.Split(';'))
            {
                // Takes the word after CREATE TABLE, allowing an opening bracket, so "create table
                // [Role] (" gives Role. Lower-case keywords match as well.
                Match m = Regex.Match(statement, @"CREATE\s+TABLE\s+\[?(\w+)", RegexOptions.IgnoreCase);
                if (m.Success)
                {
                    // The whole trimmed statement is kept so Adjust can run it unchanged.
                    tables.Add(new string[] { m.Groups[1].Value, statement.Trim() });
                }
            }
            return tables;
        }

        /// <summary>
        /// 得到所有用户(含角色名称)
        /// </summary>
        public DataTable GetUserInfo()
        {
            return SQLHelper.ExecuteDataTable(USER_COLUMNS + " order by ID");
        }

        /// <summary>
        /// 根据ID得到用户
        /// </summary>
        public DataTable GetUserInfo(int id)
        {
            return SQLHelper.ExecuteDataTable(USER_COLUMNS + " where ID=?", new OleDbParameter("@ID", id));
        }

        /// <summary>
        /// 根据用户名称得到用户
        /// </summary>
        public DataTable GetUserInfo(string name)
        {
            return SQLHelper.ExecuteDataTable(USER_COLUMNS + " where Name=?", new OleDbParameter("@Name", name));
        }

        /// <summary>
        /// 插入用户
        /// </summary>
        public int Insert(UserInfo user)
        {
            // The parameters follow the five columns in order, and the caller supplies ID;
            // GetMaxID gives the current highest.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "insert into UserInfo(ID,Name,[Password],RoleID,IsEffective) values(?,?,?,?,?)",
                new OleDbParameter("@ID", user.ID), new OleDbParameter("@Name", user.Name), new OleDbParameter("@Password", user.Password),
                new OleDbParameter("@RoleID", user.RoleID), new OleDbParameter("@IsEffective", user.IsEffective));
        }

        /// <summary>
        /// 修改用户(密码由UpdatePassword修改)
        /// </summary>
        public int Update(UserInfo user)
        {
            // Password is not in the SET list, so editing a user keeps the stored password.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "update UserInfo set Name=?,RoleID=?,IsEffective=? where ID=?",
                new OleDbParameter("@Name", user.Name), new OleDbParameter("@RoleID", user.RoleID),
                new OleDbParameter("@IsEffective", user.IsEffective), new OleDbParameter("@ID", user.ID));
        }

        /// <summary>
        /// 根据ID得到用户密码
        /// </summary>
        public DataTable GetPassword(int id)
        {
            return SQLHelper.ExecuteDataTable("select [Password] from UserInfo where ID=?", new OleDbParameter("@ID", id));
        }

        /// <summary>
        /// 修改用户密码
        /// </summary>
        public int UpdatePassword(int id, string pwd)
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "update UserInfo set [Password]=? where ID=?",
                new OleDbParameter("@Password", pwd), new OleDbParameter("@ID", id));
        }

        /// <summary>
        /// 删除所有用户
        /// </summary>
        public int Delete()
        {
            // Removes every user, including the one seeded by Adjust.
            return SQLHelper.ExecuteNonQuery("delete from UserInfo");
        }

        /// <summary>
        /// 根据ID删除用户
        /// </summary>
        public int Delete(int id)
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "delete from UserInfo where ID=?", new OleDbParameter("@ID", id));
        }

        /// <summary>
        /// 最大用户ID(无用户时为0)
        /// </summary>
        public DataTable GetMaxID()
        {
            // max(ID) is NULL with no users, so iif returns 0. After Adjust seeds its first user,
            // it returns 1.
            return SQLHelper.ExecuteDataTable("select iif(IsNull(max(ID)),0,max(ID)) as MaxID from UserInfo");
        }
    }
}
