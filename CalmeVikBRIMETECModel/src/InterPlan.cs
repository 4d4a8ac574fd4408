/*
 * InterPlan keeps code fields with a float Price and an int Count, and InterPlanView adds the
 * Type, Unit, ProductionFactory, SupplyFactory and DrugForm names. Its fields line up with
 * InStorage, except that InterPlan has no batch number, production or effective dates, InStorageID
 * or Location.
 */
using System;

namespace CalmeVik.BRIMETEC.Model
{
    public class InterPlan
    {
        public string BarCode;
        public string TypeCode;
        public string Name;
        public string ChsCode;
        public float Price;
        public int Count;
        public string UnitCode;
        public string LicenseTitle;
        public string Standards;
        public string ProductionFactoryCode;
        public string SupplyFactoryCode;
        public DateTime InDate;
        public string DrugFormCode;
        public string Worker;
    }

    public class InterPlanView : InterPlan
    {
        public string Type;
        public string Unit;
        public string ProductionFactory;
        public string SupplyFactory;
        public string DrugForm;
    }
}
