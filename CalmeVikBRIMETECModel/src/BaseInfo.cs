/*
 * Holds five public string fields with no logic; each one starts null until assigned.
 */
namespace CalmeVik.BRIMETEC.Model
{
    public class BaseInfo
    {
        public string MdsType;
        public string NodeType;
        public string Code;
        public string Name;
        public string ChsCode;
    }
}
