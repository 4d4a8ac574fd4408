/*
 * Four flags. new MaintenancePermission() leaves them false, and new MaintenancePermission(value)
 * sets all four to value.
 */
namespace CalmeVik.BRIMETEC.Model
{
    public class MaintenancePermission
    {
        public bool View;
        public bool Maintenance;
        public bool Report;
        public bool Excel;

        public MaintenancePermission() { }

        public MaintenancePermission(bool value)
        {
            Maintenance = value;
            Excel = value;
            View = value;
            Report = value;
        }
    }
}
