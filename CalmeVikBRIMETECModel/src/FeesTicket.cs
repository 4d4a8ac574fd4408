/*
 * Record for one ticket that brings together general FeesItem entries, a FeesChineseMedicine group
 * and a FeesMedicine group. Each of these is created empty on construction, so a new ticket has no
 * null sub-objects until a setter assigns one. TotalSum is decimal, while LargeTotalSum is a
 * separate string; nothing here keeps the two in step, so whoever sets one must set the other.
 */
using System;
using System.Collections.Generic;

namespace CalmeVik.BRIMETEC.Model
{
    public class FeesTicket
    {
        private string id;
        public string ID
        {
            get { return id; }
            set { id = value; }
        }
        /// <summary>
        /// PayWayCode is a bare public field next to the PayWay property. The two are independent,
        /// and neither is derived from the other.
        /// </summary>
        public string PayWayCode;
        private string patientName;

        public string PatientName
        {
            get { return patientName; }
            set { patientName = value; }
        }
        private string billingClerk;

        public string BillingClerk
        {
            get { return billingClerk; }
            set { billingClerk = value; }
        }
        private decimal totalSum;

        public decimal TotalSum
        {
            get { return totalSum; }
            set { totalSum = value; }
        }
        private string largeTotalSum;

        public string LargeTotalSum
        {
            get { return largeTotalSum; }
            set { largeTotalSum = value; }
        }
        private DateTime payDate;

        public DateTime PayDate
        {
            get { return payDate; }
            set { payDate = value; }
        }
        private string payWay;

        public string PayWay
        {
            get { return payWay; }
            set { payWay = value; }
        }
        private List<FeesItem> feesItemList = new List<FeesItem>();

        public List<FeesItem> FeesItemList
        {
            get { return feesItemList; }
            set { feesItemList = value; }
        }
        /// <summary>
        /// Sub-totals live in ChineseMedicineFees.TotalSum and MedicineFees.TotalSum; this class
        /// does not add them into its own TotalSum.
        /// </summary>
        private FeesChineseMedicine chineseMedicineFees = new FeesChineseMedicine();

        public FeesChineseMedicine ChineseMedicineFees
        {
            get { return chineseMedicineFees; }
            set { chineseMedicineFees = value; }
        }

        private FeesMedicine medicineFees = new FeesMedicine();

        public FeesMedicine MedicineFees
        {
            get { return medicineFees; }
            set { medicineFees = value; }
        }
        /// <summary>
        /// Fraction and SumFraction are each a public field with a property over it, and both
        /// default to the string "0.00". They hold text, not numbers, so any arithmetic must parse
        /// them first.
        /// </summary>
        public string fraction = "0.00";
        public string Fraction
        {
            get { return fraction; }
            set { fraction = value; }
        }
        public string sumfraction = "0.00";
        public string SumFraction
        {
            get { return sumfraction; }
            set { sumfraction = value; }
        }
    }
}
