/*
 * Ten bool flags. The parameterless constructor leaves all of them false, and the bool constructor
 * copies its argument into each one.
 */
namespace CalmeVik.BRIMETEC.Model
{
    public class MemberPermission
    {
        public bool View;
        public bool Login;
        public bool Fill;
        public bool Lost; 
        public bool Effective;
        public bool Logout;
        public bool ReturnMoney;
        public bool Delete; 
        public bool Edit;
        public bool ToExcel;

        public MemberPermission() { }

        /// <summary>
        /// Passing true grants every flag, including Delete and ReturnMoney, so partial roles must
        /// clear flags afterwards.
        /// </summary>
        public MemberPermission(bool value)
        {
            View = value;
            Login = value;
            Fill = value;
            Lost = value;
            Effective = value;
            Logout = value;
            ReturnMoney = value;
            Delete = value;
            Edit = value;
            ToExcel = value;
        }
    }
}
