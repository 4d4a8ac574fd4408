/*
 * Card record holding identity, contact, balance and status fields. Sex is a bool and Discount a
 * short, with Cash and Fraction as float.
 */
using System;

namespace CalmeVik.BRIMETEC.Model
{
    public class MemberCard
    {
        public string Id;
        public string Name;
        public bool Sex;
        public DateTime Birthday;
        public string IdentityCard;
        public string Telephone;
        public string Mobilephone;
        public string Address;
        public bool IsEffective;
        public float Cash; //本卡剩余金额
        public float Fraction; //本卡积分
        public short Discount;
        public DateTime LoginDate;
        public DateTime StateChangeDate;
        public string Remarks;
        public string Worker;
        /// <summary>
        /// CardState is free text kept beside the IsEffective flag, and nothing here keeps the two
        /// consistent.
        /// </summary>
        public string CardState;
    }
    
}
