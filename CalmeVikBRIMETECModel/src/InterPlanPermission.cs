/*
 * Ten bool flags. The default constructor leaves all of them false, and the bool constructor
 * assigns its argument to each of the ten.
 */
namespace CalmeVik.BRIMETEC.Model
{
    public class InterPlanPermission
    {
        public bool View;
        public bool Add;
        public bool Edit; 
        public bool Delete;
        public bool SysInterPlan;
        public bool Report;
        public bool Excel;
        public bool Find;
        public bool InPriceView;
        public bool Supply;


        public InterPlanPermission() { }

        /// <summary>
        /// Because every flag gets the same value, a role is all-or-nothing at construction; finer
        /// grants must be set field by field afterwards.
        /// </summary>
        public InterPlanPermission(bool value)
        {
            View = value;  //将构造参数指定给该类的对象
            Add = value;
            Edit = value;
            Delete = value;
            SysInterPlan = value;
            Report = value;
            Excel= value;
            Find = value;
            InPriceView = value;
            Supply = value;
        }

        
    }
}
