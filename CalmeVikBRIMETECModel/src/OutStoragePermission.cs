/*
 * Four flags. new OutStoragePermission() leaves them false, and new OutStoragePermission(value)
 * sets all four; the order of assignment differs from declaration, which changes nothing.
 */
namespace CalmeVik.BRIMETEC.Model
{
    public class OutStoragePermission
    {
        public bool View;
        public bool OutStorage;
        public bool Find;
        public bool ViewInPrice;

        public OutStoragePermission() { }

        public OutStoragePermission(bool value)
        {
            OutStorage = value;
            Find = value;
            View = value;
            ViewInPrice = value;
        }
    }
}
