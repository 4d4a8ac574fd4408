/*
 * Plain field record. Cost and RealPay are float, so money values carry binary rounding, unlike
 * the decimal totals on FeesTicket.
 */
using System;

namespace CalmeVik.BRIMETEC.Model
{
    /** 消费信息 */
    public class Consumption
    {
        public string ID;
        public float Cost;
        public float RealPay;
        public DateTime PayDate;
        public short Amount;
        public string Worker;
        public bool IsPrescribe;
        
    }

}
