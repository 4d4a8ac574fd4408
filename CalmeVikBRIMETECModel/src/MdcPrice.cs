/*
 * Pairs a BarCode and a PriceCode with a float PriceValue.
 */
namespace CalmeVik.BRIMETEC.Model
{
    public class MdcPrice
    {
        public string BarCode;
        public string PriceCode;
        public float PriceValue;   
    }
}
