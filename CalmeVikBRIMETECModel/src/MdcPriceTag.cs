/*
 * Holds name text rather than codes, such as ProductionFactory and Unit. Every string starts
 * empty, so an unfilled field reads blank.
 */
using System;

namespace CalmeVik.BRIMETEC.Model
{
    public class MdcPriceTag
    {
        public string BarCode = "";
        public string Type = "";
        public string Name = "";
        public string LicenseTitle = "";
        public string Standards = "";
        public string ProductionFactory = "";
        public string Unit = "";
        public float OutPrice;
    }
}
