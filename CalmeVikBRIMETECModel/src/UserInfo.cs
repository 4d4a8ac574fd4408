/*
 * Five records for users and access. UserInfo carries a Password and a RoleID, UserInfoView swaps
 * Password for RoleName, Role names a role, and RolePermission pairs a RoleID with a Code, the
 * same field name that Permission uses.
 */
namespace CalmeVik.BRIMETEC.Model
{
    public class UserInfo
    { 
        public int ID;
        public string Name;
        public string Password;
        public int RoleID;
        public bool IsEffective;
    }
    
    /// <summary>
    /// Separate class, not a subclass, so a UserInfoView cannot be passed where a UserInfo is
    /// expected.
    /// </summary>
    public class UserInfoView
    {
        public int ID;
        public string Name;
        public string RoleName;
        public int RoleID;
        public bool IsEffective;
    }
    
    public class Role
    {
        public int ID;
        public string Name;
    }

    public class RolePermission
    {
        public int RoleID;
        public string Code;
    }

    public class Permission
    {
        public string Code;
        public string Name;
        public string Key;
    }
}
