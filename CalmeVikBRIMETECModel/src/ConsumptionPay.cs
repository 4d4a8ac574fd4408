/*
 * Carries ConsumptionID together with a float Pay and a PayWay string.
 */
namespace CalmeVik.BRIMETEC.Model
{
    /** 付款信息 */
    public class ConsumptionPay
    {
        public string ConsumptionID;
        public float Pay;
        public string PayWay;
    }
}
