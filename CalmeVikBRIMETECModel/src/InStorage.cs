/*
 * InStorage holds code fields and has two derived branches. InStorageView adds name fields, while
 * InStorageHistory adds InStorageDate, and InStorageHistoryView adds the same name fields again.
 * An InStorageHistoryView is not an InStorageView, so a method taking one will not accept the
 * other.
 */
using System;

namespace CalmeVik.BRIMETEC.Model
{
    public class InStorage
    {
        public string BarCode;
        public string TypeCode;
        public string Name;
        public string ChsCode;
        public float Price;  
        /// <summary>
        /// Count is int, so it holds whole units only; compare InChsStorage, where it is float.
        /// </summary>
        public int Count;  
        public string UnitCode; 
        public string LicenseTitle;
        public string Standards;
        public string BatchNumber;
        public DateTime ProductionDate;
        /// <summary>
        /// DateTime fields are value types and read as DateTime.MinValue, not null, when never
        /// assigned.
        /// </summary>
        public DateTime EffectiveDate;
        public DateTime InDate;
        public string ProductionFactoryCode;
        public string InStorageID;
        public string SupplyFactoryCode;
        public string Worker;
        public string DrugFormCode;
        public string Location;

    }

    public class InStorageHistory : InStorage
    {
        //入库日期
        public DateTime InStorageDate;
    }

    public class InStorageHistoryView : InStorageHistory
    {
        public string Type;
        public string Unit;
        public string ProductionFactory;
        public string SupplyFactory;
        public string DrugForm;
    }
    public class InStorageView : InStorage
    {
        public string Type;
        public string Unit;
        public string ProductionFactory;
        public string SupplyFactory;
        public string DrugForm;
    }
}
