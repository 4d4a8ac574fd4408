/*
 * Eleven bool flags. The parameterless constructor leaves every flag false, and the bool
 * constructor copies its argument into all eleven, so new InStoragePermission(true) grants
 * everything.
 */
namespace CalmeVik.BRIMETEC.Model
{
    public class InStoragePermission
    {
        public bool View;
        public bool Add;
        public bool Edit;
        public bool Delete;
        public bool Excel;
        public bool Load;
        public bool InStorageItem;
        public bool Find;
        public bool CreateDB;
        public bool Order;
        public bool Report;

        public InStoragePermission() { }

        /// <summary>
        /// A flag added to the class must also be assigned here; otherwise it stays false even for
        /// new InStoragePermission(true).
        /// </summary>
        public InStoragePermission(bool value)
        {
            View = value; 
            Add = value;
            Edit = value;
            Delete = value;
            Excel = value;
            Load = value;
            InStorageItem = value;
            Find = value;
            CreateDB = value;
            Order = value;
            Report = value;
        }
    }
}
