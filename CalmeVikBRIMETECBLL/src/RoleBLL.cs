using System;
using System.Data;
using CalmeVik.BRIMETEC.DAL;
using CalmeVik.BRIMETEC.Model;
///<summary>
///系统用户权限管理的业务层
///</summary>
namespace CalmeVik.BRIMETEC.BLL
{
    ///<summary>
    ///系统用户角色管理
    ///</summary>
    public class RoleBLL
    {
        ///<summary>
        /// 得到所有角色
        ///</summary>
        public DataTable GetRole()
        {
            return roleDAL.GetRole();
        }

        ///<summary>
        /// 根据ID得到角色
        ///</summary>
        ///<param name="id">角色ID</param>
        public DataTable GetRole(int id)
        {
            return roleDAL.GetRole(id);
        }

        ///<summary>
        /// 插入角色
        ///</summary>
        public int Insert(Role role)
        {
            return roleDAL.Insert(role);
        }

        ///<summary>
        /// 修改角色
        ///</summary>
        public int Update(Role role)
        {
            return roleDAL.Update(role);
        }

        ///<summary>
        /// 删除所有角色
        ///</summary>
        public int Delete()
        {
            return roleDAL.Delete();
        }

        ///<summary>
        /// 根据角色ID删除角色
        ///</summary>
        ///<param name="id">角色ID</param>
        public int Delete(int id)
        {
            return roleDAL.Delete(id);
        }

        ///<summary>
        /// 查询最大角色ID
        ///</summary>
        ///<returns>返回角色最大ID</returns>
        public int GetMaxID()
        {
            DataTable dt = roleDAL.GetMaxID();
            return Convert.ToInt32(dt.Rows[0]["MaxID"].ToString());
        }
           

        RoleDAL roleDAL = new RoleDAL();

    }

}
