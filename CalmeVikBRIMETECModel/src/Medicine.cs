namespace CalmeVik.BRIMETEC.Model
{
    /// <summary>
    /// One western medicine line of a receipt.
    /// </summary>
    public class Medicine
    {
        public string ID;
        public string Name;
        public string ProductionFactory;
        public string Standards;
        public string Unit;
        public int Count;
        public float Discount;
        public float Price;
        public float SUM;
    }
}
