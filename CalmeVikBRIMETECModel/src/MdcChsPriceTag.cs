/*
 * All string fields start as empty strings, so an unfilled tag gives blank text rather than null;
 * OutPrice starts at 0.
 */
using System;

namespace CalmeVik.BRIMETEC.Model
{
    public class MdcChsPriceTag
    {
        public string ID = "";
        public string Type = "";
        public string Name = "";
        public string Standards = "";
        public string ProductionArea = "";
        public string Unit = "";
        public float OutPrice;
    }
}
