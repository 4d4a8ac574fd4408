namespace CalmeVik.BRIMETEC.Model
{
    /// <summary>
    /// One outpatient fee line of a receipt.
    /// </summary>
    public class FeesItem
    {
        public string ItemID;
        public string Name;
        public string FeesType;
        public string SubjectStudio;
        public string Unit;
        public int Count;
        public float Discount;
        public float Price;
    }
}
