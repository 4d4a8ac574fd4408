/*
 * SupplyMdc keeps an item with a float price and code fields, and SupplyMdcView adds the Unit,
 * ProductionFactory, SupplyFactory and DrugForm names.
 */
using System;

namespace CalmeVik.BRIMETEC.Model
{
    public class SupplyMdc
    {
        /// <summary>
        /// ID defaults to the string "0", not null or empty, so a record whose ID was never set
        /// carries that text.
        /// </summary>
        public string ID = "0";
        public string Name;
        public string ChsCode;
        public float Price;
        public string UnitCode;
        public string LicenseTitle;
        public string Standards;
        public string ProductionFactoryCode;
        public string SupplyFactoryCode;
        public DateTime LoginDate;
        public string DrugFormCode;
    }

    public class SupplyMdcView : SupplyMdc
    {
        public string Unit;
        public string ProductionFactory;
        public string SupplyFactory;
        public string DrugForm;
    }
}
