/*
 * Sixteen bool flags. They are all false when built through the parameterless constructor, or all
 * equal when built through the bool constructor, which assigns each flag in declaration order.
 */
namespace CalmeVik.BRIMETEC.Model
{
    public class MdcRoomPermission
    {
        public bool View;
        public bool Add;
        public bool Edit; 
        public bool Delete;
        public bool Report;
        public bool Excel;
        public bool ScarpsMdc;
        public bool Find;
        public bool Check; 
        public bool Out;
        public bool BatchMng;
        /// <summary>
        /// ViewInPrice and ViewOutPrice are separate, so a role may see one price and not the
        /// other.
        /// </summary>
        public bool ViewInPrice;
        public bool ViewOutPrice;
        public bool InOutCard;
        public bool InStgReport;
        public bool PriceTag;
             
        public MdcRoomPermission() { }

        /// <summary>
        /// Sets every flag to value.
        /// </summary>
        public MdcRoomPermission(bool value)
        {
            // A flag added to the class needs its own line here; otherwise new
            // MdcRoomPermission(true) leaves it false.
            View = value;
            Add = value;
            Edit = value;
            Delete = value;
            Report = value;
            Excel = value;
            ScarpsMdc = value;
            Find = value;
            Check = value;
            Out = value;
            BatchMng = value;
            ViewInPrice = value;
            ViewOutPrice = value;
            InOutCard = value;
            InStgReport = value;
            PriceTag = value;
        }
    }
}
