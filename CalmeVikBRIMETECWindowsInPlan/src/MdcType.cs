/*
 * Selects which medicine kind a purchase-plan form works on.
 */
namespace CalmeVik.BRIMETEC.Windows.InPlan
{
    /// <summary>
    /// 药品种类：药品（西药）、中药
    /// </summary>
    public enum MdcType
    {
        Medicine,
        ChsMedicine
    }
}
