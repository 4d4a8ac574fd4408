/*
 * Five permission flags. new CheckStoragePermission() leaves all of them false, and new
 * CheckStoragePermission(true) sets all five; the order of assignment differs from the order of
 * declaration, which changes nothing.
 */
namespace CalmeVik.BRIMETEC.Model
{
    public class CheckStoragePermission
    {
        public bool View;
        public bool CheckStorage;
        public bool Report;
        public bool Excel;
        public bool Find;

        public CheckStoragePermission() { }

        public CheckStoragePermission(bool value)
        {
            CheckStorage = value;
            Find = value;
            Excel = value;
            View = value;
            Report = value;
        }
    }
}
