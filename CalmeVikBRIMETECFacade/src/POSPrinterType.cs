/*
 * Declares four values, numbered 0 (File) through 3 (OtherReport) in order.
 */
namespace CalmeVik.BRIMETEC.Facade
{
    public enum POSPrinterType
    {
        File,
        NetReport,
        CrystalReport,
        OtherReport
    }
}
