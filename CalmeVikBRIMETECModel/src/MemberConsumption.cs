/*
 * Ties a CardID and IdentityCard to a ConsumptionID, with float Fraction and Consumption amounts.
 */
namespace CalmeVik.BRIMETEC.Model
{
    public class MemberConsumption
    {
        public string CardID;
        public string IdentityCard;
        public float Fraction;
        public string ConsumptionID;
        public float Consumption;
    }
}
