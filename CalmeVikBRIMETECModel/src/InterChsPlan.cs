/*
 * InterChsPlan stores codes with a float Price and a float Count, and InterChsPlanView adds the
 * Type, Unit, ProductionArea and SupplyFactory names. It matches InChsStorage minus the
 * InStorageID, batch, production and effective dates, factory code and location fields.
 */
using System;

namespace CalmeVik.BRIMETEC.Model
{
    public class InterChsPlan
    {
        public string ChsMdcID;
        public string TypeCode;
        public string Name;
        public string ChsCode;
        public float Price;  
        public float Count;  
        public string UnitCode; 
        public string Standards;
        public string ProductionAreaCode;
        public string SupplyFactoryCode;
        public DateTime InDate;
        public string Worker;
    }
    
    public class InterChsPlanView : InterChsPlan
    {
        public string Type;
        public string Unit;
        public string ProductionArea;
        public string SupplyFactory;
    }
}
