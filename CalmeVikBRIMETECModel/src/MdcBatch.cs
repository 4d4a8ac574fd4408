/*
 * MdcBatch records one batch keyed by BarCode, with in and out prices, dates and int counts;
 * MdcBatchView adds the SupplyFactory and PriceName text. Count and InCount are separate ints, and
 * nothing here ties one to the other.
 */
using System;

namespace CalmeVik.BRIMETEC.Model
{
    public class MdcBatch
    {
        public string BarCode;
        public float InPrice;
        public float OutPrice;
        public string BatchNumber;
        public DateTime ProductionDate;
        public DateTime EffectiveDate;
        public string SupplyFactoryCode;
        public DateTime InStorageDate;
        public int Count;
        public int InCount;
        public string PriceCode;
        public string Location;
    }

    public class MdcBatchView : MdcBatch
    {
        public string SupplyFactory;
        public string PriceName;
    }

}
