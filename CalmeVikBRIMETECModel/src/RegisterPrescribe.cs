/*
 * Record keyed by ConsumptionID holding a name, a bool Sex, an int Age, contact fields, a
 * registration date and place, three worker names, and free-text Illness and Memo.
 */
using System;

namespace CalmeVik.BRIMETEC.Model
{
    public class RegisterPrescribe
    {
        public string ConsumptionID;
        public string Name;
        public bool Sex;
        public int Age;
        public string Telephone;
        public string Address;
        public DateTime RegDate;
        public string RegAddress;
        public string RegPartType;
        public string Doctor;
        public string Checker;
        public string Taker;
        public string Illness;
        public string Memo;
    }
}
