/*
 * Links a FeesID to an ItemID, with float Price, Count and Discount and a PayDate.
 */
using System;

namespace CalmeVik.BRIMETEC.Model
{
    public class RetailFees
    {
        public string FeesID;
        public string ItemID;
        public float Price;
        public float Count;
        public float Discount;
        public DateTime PayDate;
    }
    
}
