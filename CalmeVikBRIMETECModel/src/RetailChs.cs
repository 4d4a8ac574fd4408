/*
 * Same fields as Retail, except that ChsMdcID takes the place of BarCode. Count stays int here,
 * though InChsStorage counts are float.
 */
using System;

namespace CalmeVik.BRIMETEC.Model
{
    public class RetailChs
    {
        public string ChsMdcID;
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
