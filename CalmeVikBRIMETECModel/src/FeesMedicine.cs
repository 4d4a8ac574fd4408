/*
 * Same shape as FeesChineseMedicine without Recipes, holding Medicine items instead. FeesTicket
 * creates one through its MedicineFees field.
 */
using System.Collections.Generic;

namespace CalmeVik.BRIMETEC.Model
{
    public class FeesMedicine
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
        /// Initialised to an empty list, so Add works without a null check until a setter assigns
        /// something else.
        /// </summary>
        private List<Medicine> medicineList = new List<Medicine>();

        public List<Medicine> MedicineList
        {
            get { return medicineList; }
            set { medicineList = value; }
        }
        /// <summary>
        /// The public field and the Fraction property share storage, and the default text is
        /// "0.00".
        /// </summary>
        public string fraction = "0.00";
        public string Fraction
        {
            get { return fraction; }
            set { fraction = value; }
        }
    }
}
