/*
 * Four flags with only a bool constructor. Unlike the other permission classes shown, it cannot be
 * built with new ReportPermission().
 */
namespace CalmeVik.BRIMETEC.Model
{
    public class ReportPermission
    {
        public bool View;
        public bool Common;
        public bool GSP;
        public bool Hospital;

        public ReportPermission(bool value)
        {
            View = value;
            Common = value;
            GSP = value;
            Hospital = value;
        }
    }
}
