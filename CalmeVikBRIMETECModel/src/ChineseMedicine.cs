namespace CalmeVik.BRIMETEC.Model
{
    /// <summary>
    /// One herbal medicine line of a receipt.
    /// </summary>
    public class ChineseMedicine
    {
        public string ID;
        public string Name;
        public string Standards;
        public string Unit;
        public int Count;
        public float Discount;
        public float Price;
        public float SUM;
    }
}
