/*
 * Two records. DictionaryMdc holds code fields such as UnitCode and DrugFormCode, and
 * DictionaryMdcView inherits them and adds the matching text fields Unit, ProductionFactory and
 * DrugForm.
 */
namespace CalmeVik.BRIMETEC.Model
{
   public class DictionaryMdc
   {
       public int No;
       /// <summary>
       /// Only BarCode defaults to an empty string; the other string fields start null.
       /// </summary>
       public string BarCode = "";
       public string Name;
       public string ChsCode;
       public string UnitCode;
       public string LicenseTitle;
       public string Standards;
       public string ProductionFactoryCode;
       public bool IsSysMdc;
       public string DrugFormCode;       
    }

   public class DictionaryMdcView : DictionaryMdc
   {
       public string Unit;
       public string ProductionFactory;
       public string DrugForm;
   }
}
