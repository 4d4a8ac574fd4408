/*
 * Same shape as MdcBatch but keyed by an ID string instead of BarCode; MdcChsBatchView adds
 * SupplyFactory and PriceName. Its Count and InCount are int, even though InChsStorage counts are
 * float.
 */
using System;

namespace CalmeVik.BRIMETEC.Model
{
    public class MdcChsBatch
    {
        public string ID;
        public float InPrice;
        public float OutPrice;
        public string SupplyFactoryCode;
        public DateTime InStorageDate;
        public int Count;
        public int InCount;
        public string PriceCode;
        public string BatchNumber;
        public DateTime ProductionDate;
        public DateTime EffectiveDate;
        public string Location;
    }

    public class MdcChsBatchView : MdcChsBatch
    {
        public string SupplyFactory;
        public string PriceName;
    }
}
