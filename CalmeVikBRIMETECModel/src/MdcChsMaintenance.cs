/*
 * Record whose string fields all default to empty strings rather than null, so they can be read
 * without null checks. The dates and MaintenanceCount default to their zero values.
 */
using System;

namespace CalmeVik.BRIMETEC.Model
{
    public class MdcChsMaintenance
    {
        public string ID = "";
        public string ChsMdcID = "";
        public DateTime InStorageDate;
        public int MaintenanceCount;
        public string MaintenancePerson = "";
        public DateTime MaintenanceDate;
        public string MaintenanceInfo = "";
        public string Memo = "";
    }
}
