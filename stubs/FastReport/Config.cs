// Stand-in for the FastReport receipt renderer (see Report.cs): the UI style setting that SellMedicine.Print sets.
// Nothing reads it, since the stand-in shows no window.
namespace FastReport.Utils
{
    public enum UIStyle
    {
        VisualStudio2005
    }

    public static class Config
    {
        public static UIStyle UIStyle { get; set; }
    }
}
