/*
 * Manages system users and checks on the database, forwarding to one UserInfoDAL created per
 * instance. The constructor subscribes to that DAL's DBCompleted event and re-raises it through
 * this class's own DBCompleted event. UI code can therefore receive progress percentages by
 * subscribing here, without seeing the DAL. The other methods return DAL results directly or turn
 * them into a bool, a password string or a maximum ID.
 */
using System;
using System.Data;
using CalmeVik.BRIMETEC.DAL;
using CalmeVik.BRIMETEC.Model;
///<summary>
///提供用户管理的业务层
///</summary>
namespace CalmeVik.BRIMETEC.BLL
{
    public class UserBLL
    {
        /// <summary>
        /// 数据库生成进度条数据值
        /// </summary>
        /// <param name="value">所占进度条总长度的百分比</param>
        public delegate void DBCompletedEventHandler(int value);
        /// <summary>
        /// Subscribers receive the percentage values the DAL reports.
        /// </summary>
        public event DBCompletedEventHandler DBCompleted;
        /// <summary>
        /// The null check makes progress reports a no-op when nobody has subscribed.
        /// </summary>
        private void DBCompeling(int value)
        {
            if (DBCompleted != null)
            {
                DBCompleted(value);
            }
        }
        /// <summary>
        /// Must be created before the constructor runs, because the constructor attaches the
        /// progress handler to it.
        /// </summary>
        UserInfoDAL userInfoDAL = new UserInfoDAL();
        public UserBLL()
        {
            // Each UserBLL attaches its own handler, so progress reaches only that instance's
            // subscribers.
            userInfoDAL.DBCompleted += new UserInfoDAL.DBCompletedEventHandler(this.DBCompeling);       
        }

        /// <summary>
        /// 判断某表是否存在
        /// </summary>
        public bool IsExistTable(string tblName)
        {
            // Returns true when the DAL query yields one or more rows.
            DataTable dt = userInfoDAL.IsExistTable(tblName);
            if (dt.Rows.Count > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        ///<summary>
        /// 得到用户信息
        ///</summary>
        public DataTable GetUserInfo()
        {
            return userInfoDAL.GetUserInfo();
        }
        ///<summary>
        /// 根据ID得到用户信息
        ///</summary>
        public DataTable GetUserInfo(int id)
        {
            return userInfoDAL.GetUserInfo(id);
        }
        ///<summary>
        /// 插入用户
        ///</summary>
        public int Insert(UserInfo user)
        {
            return userInfoDAL.Insert(user);
        }
        ///<summary>
        /// 修改用户
        ///</summary>
        public int Update(UserInfo user)
        {
            return userInfoDAL.Update(user);
        }
        ///<summary>
        /// 得到根据ID得到用户密码
        ///</summary>
        public string GetPassword(int id)
        {
            DataTable dt=userInfoDAL.GetPassword(id);
            // Reads the first row only. If no user has this id, Rows[0] throws
            // IndexOutOfRangeException.
            return dt.Rows[0]["Password"].ToString();
        }
        ///<summary>
        /// 修改根据ID得到用户密码
        ///</summary>
        public int UpdatePassword(int id,string pwd)
        {
            return userInfoDAL.UpdatePassword(id,pwd);
        }
        ///<summary>
        /// 删除所有用户
        /// </summary>
        public int Delete()
        {
            return userInfoDAL.Delete();
        }
        ///<summary>
        /// 数据库调整
        /// </summary>
        public int Adjust()
        {
            // Returns the DAL's count. The DBCompleted handler subscribed in the constructor
            // relays any progress the DAL reports during the call.
            return userInfoDAL.Adjust();
        }
        #region 辅助的功能
        ///<summary>
        /// 判断是否相同【用户名称】存在
        /// </summary>
        ///<param name="name">用户名称</param>
        public bool IsExistName(string name)
        {
            // Uses the name overload of GetUserInfo and returns true for one or more rows.
            return userInfoDAL.GetUserInfo(name).Rows.Count > 0;
        }
        ///<summary>
        /// 根据用户ID删除用户
        /// </summary>
        ///<param name="id">用户ID</param>
        public int Delete(int id)
        {
            return userInfoDAL.Delete(id);
        }
        ///<summary>
        /// 查询最大用户ID
        /// </summary>
        public int GetMaxID()
        {
            DataTable dt = userInfoDAL.GetMaxID();
            // Convert.ToInt32 throws FormatException if MaxID is DBNull, for example on an empty
            // table, because ToString then yields an empty string.
            return Convert.ToInt32(dt.Rows[0]["MaxID"].ToString());
        }
        #endregion
    }
}
