/*
 * Four records in a chain. InChsStorage holds code fields, InChsStorageView adds the name fields
 * Type, Unit, ProductionArea, SupplyFactory and ProductionFactory, InChsStorageHistory adds
 * InStorageDate, and InChsStorageHistoryView repeats the five name fields on top of the history
 * record. Because the two View classes derive from different bases, the name fields are declared
 * twice, and code handling both must treat them as unrelated types.
 */
using System;

namespace CalmeVik.BRIMETEC.Model
{
    public class InChsStorage
    {
        public string ChsMdcID;
        public string TypeCode;
        public string Name;
        public string ChsCode;
        public float Price;  
        /// <summary>
        /// Count is float here, unlike the int Count of InStorage, so fractional quantities can be
        /// stored.
        /// </summary>
        public float Count;  
        public string UnitCode; 
        public string Standards;
        public string ProductionAreaCode;
        public string SupplyFactoryCode;
        public string InStorageID;
        public DateTime InDate;
        public string Worker;
        public string BatchNumber;
        public DateTime ProductionDate;
        public DateTime EffectiveDate;
        public string ProductionFactoryCode;
        public string Location;
    }
    
    public class InChsStorageView : InChsStorage
    {
        public string Type;
        public string Unit;
        public string ProductionArea;
        public string SupplyFactory;
        public string ProductionFactory;
    }
    
    /// <summary>
    /// Adds InStorageDate next to the inherited InDate; both are DateTime and read as
    /// DateTime.MinValue when unset.
    /// </summary>
    public class InChsStorageHistory : InChsStorage
    {
        public DateTime InStorageDate;
    }

    public class InChsStorageHistoryView : InChsStorageHistory
    {
        public string Type;
        public string Unit;
        public string ProductionArea;
        public string SupplyFactory;
        public string ProductionFactory;
    }
}
