/*
 * Property-backed record with an ID, a total held both as decimal TotalSum and as string
 * LargeTotalSum, a list of ChineseMedicine items, a Recipes count and a Fraction string.
 * FeesTicket creates one instance per ticket through its ChineseMedicineFees field. Nothing here
 * keeps TotalSum and LargeTotalSum in step.
 */
using System.Collections.Generic;

namespace CalmeVik.BRIMETEC.Model
{
    public class FeesChineseMedicine
    {
        private string id;
        public string ID
        {
            get { return id; }
            set { id = value; }
        }
        private string largeTotalSum;

        public string LargeTotalSum
        {
            get { return largeTotalSum; }
            set { largeTotalSum = value; }
        }
        private decimal totalSum;

        public decimal TotalSum
        {
            get { return totalSum; }
            set { totalSum = value; }
        }
        /// <summary>
        /// The list starts empty rather than null, so callers can Add at once; the setter can still
        /// replace it with null.
        /// </summary>
        private List<ChineseMedicine> medicineList = new List<ChineseMedicine>();

        public List<ChineseMedicine> MedicineList
        {
            get { return medicineList; }
            set { medicineList = value; }
        }
        /// <summary>
        /// Recipes defaults to 1, not 0.
        /// </summary>
        private int recipes = 1;

        public int Recipes
        {
            get { return recipes; }
            set { recipes = value; }
        }
        /// <summary>
        /// Fraction is backed by a public field, so both fraction and Fraction read and write the
        /// same string, which starts as "0.00".
        /// </summary>
        public string fraction = "0.00";
        public string Fraction
        {
            get { return fraction; }
            set { fraction = value; }
        }
    }
}
