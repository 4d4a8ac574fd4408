/*
 * Like MdcChsMaintenance but keyed by BarCode. Every string field starts empty rather than null,
 * and the dates start at DateTime.MinValue.
 */
using System;

namespace CalmeVik.BRIMETEC.Model
{
    public class MdcMaintenance
    {
        public string ID = "";
        public string BarCode = "";
        public DateTime InStorageDate;
        public int MaintenanceCount;
        public string MaintenancePerson = "";
        public DateTime MaintenanceDate;
        public string MaintenanceInfo = "";
        public string Memo = "";
    }
}
