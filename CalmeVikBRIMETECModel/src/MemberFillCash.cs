/*
 * Holds one Cash amount with a Surplus value, a Date and a Worker, keyed by CardID and
 * IdentityCard.
 */
using System;

namespace CalmeVik.BRIMETEC.Model
{
    public class MemberFillCash
    {
        public string CardID;
        public string IdentityCard;
        public float Cash;
        public float Surplus;
        public DateTime Date;
        public string Worker;
    }
    
}
