/*
 * Seven bool flags: all false from the parameterless constructor and all equal to the argument
 * from the bool constructor. It has no View flag, unlike most permission classes here.
 */
namespace CalmeVik.BRIMETEC.Model
{
    public class SellOutPermission
    {
        public bool ReturnMdc;
        public bool Sell;
        public bool Find;
        public bool EditPrice;
        public bool EditFraction;
        public bool ScarpsMdc;
        public bool Discount;

        public SellOutPermission() { }
        public SellOutPermission(bool value)
        {
            ReturnMdc = value;  
            Sell = value;  
            Find = value;
            EditPrice = value;
            EditFraction = value;
            ScarpsMdc = value;
            Discount = value;
        }
    }
}
