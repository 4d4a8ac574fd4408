/*
 * Same pattern as SupplyMdc, with ProductionAreaCode in place of the license, production factory
 * and drug form fields. SupplyMdcChsView adds the Unit, ProductionArea and SupplyFactory names.
 */
using System;

namespace CalmeVik.BRIMETEC.Model
{
    public class SupplyMdcChs
    {
        /// <summary>
        /// ID starts as the string "0", as in SupplyMdc.
        /// </summary>
        public string ID = "0";
        public string Name;
        public string ChsCode;
        public float Price;
        public string UnitCode;
        public string Standards;
        public string ProductionAreaCode;
        public string SupplyFactoryCode;
        public DateTime LoginDate;
    }

    public class SupplyMdcChsView : SupplyMdcChs
    {
        public string Unit;
        public string ProductionArea;
        public string SupplyFactory;
    }
}
