/*
 * One line keyed by BarCode, with an int Count, float in and out prices, a float Discount and the
 * ConsumptionID it belongs to.
 */
using System;

namespace CalmeVik.BRIMETEC.Model
{
    public class Retail
    {
        public string BarCode;  
        public int Count;
        public string UnitCode;
        public float InPrice;
        public float OutPrice;  
        public string ConsumptionID;
        public float Discount;
        public DateTime RetailDate;
        public DateTime InStorageDate;
        public string PriceCode;
    }

}
