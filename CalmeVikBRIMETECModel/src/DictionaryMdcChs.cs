/*
 * DictionaryMdcChs keeps unit and production-area codes, and DictionaryMdcChsView inherits it and
 * adds the Unit and ProductionArea text fields. Unlike DictionaryMdc, it has no BarCode or drug
 * form.
 */
namespace CalmeVik.BRIMETEC.Model
{
    public class DictionaryMdcChs
    {
        public int No;
        public string Name;
        public string ChsCode;
        public string UnitCode;
        public string Standards;
        public string ProductionAreaCode;
        public bool IsSysMdc;
    }

    public class DictionaryMdcChsView : DictionaryMdcChs
    {
        public string Unit;
        public string ProductionArea;
    }
}
