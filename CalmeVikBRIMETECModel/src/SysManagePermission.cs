/*
 * Five bool flags with no View flag. The default constructor leaves all of them false, and the
 * bool constructor sets all five to its argument.
 */
namespace CalmeVik.BRIMETEC.Model
{
    public class SysManagePermission
    {
        public bool Init;
        public bool Optimize;
        public bool Adjust;
        public bool BackUp;
        public bool Restore;

        public SysManagePermission() { }

        public SysManagePermission(bool value)
        {
            Init = value;  
            Optimize = value;
            Adjust = value;
            BackUp = value;
            Restore = value;
        }

    }
}
