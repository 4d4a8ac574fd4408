/*
 * Plain record with a float Pay, a PayDate, and string fields for worker, pay way and patient
 * name.
 */
using System;

namespace CalmeVik.BRIMETEC.Model
{
    public class ItemFees
    {
        public string ID;
        public float Pay;
        public DateTime PayDate;
        public string Worker;
        public string PayWay;
        public string PatientName;
    }
    
}
