/*
 * Contact details keyed by SupplyFactoryCode; SupplyFactoryMdcView adds the SupplyFactory name
 * text.
 */
namespace CalmeVik.BRIMETEC.Model
{
    public class SupplyFactoryMdc
    {
        public string SupplyFactoryCode;
        public string Telephone;
        public string ContactPerson;
        public string Memo;
    }

    public class SupplyFactoryMdcView : SupplyFactoryMdc
    {
        public string SupplyFactory;
    }
}
