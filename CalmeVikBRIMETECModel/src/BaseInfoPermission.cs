/*
 * Four public flags, View, Add, Edit and Delete. The parameterless constructor leaves all of them
 * false, while the bool constructor gives all four the same value.
 */
namespace CalmeVik.BRIMETEC.Model
{
    public class BaseInfoPermission
    {
        public bool View;
        public bool Add;
        public bool Edit; 
        public bool Delete;

        public BaseInfoPermission() { }

        public BaseInfoPermission(bool value)  //让该类构造时要赋的参数，这个参数是函数定义时使用的参数，由使用函数时传入的参数决定，最后的值决定函数中存储值
        {
            View = value;  //将构造参数指定给该类的对象
            Add = value;
            Edit = value;
            Delete = value;
        }
        
    }
}
