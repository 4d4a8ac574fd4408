/*
 * Pairs a ChsMdcID and a PriceCode with a float PriceValue.
 */
namespace CalmeVik.BRIMETEC.Model
{
    public class MdcChsPrice
    {
        public string ChsMdcID;
        public string PriceCode;
        public float PriceValue;   
    }
}
