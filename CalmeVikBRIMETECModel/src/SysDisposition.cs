/*
 * Plain record with an int ID, a KeyCode, a Name and a string Value.
 */
namespace CalmeVik.BRIMETEC.Model
{
    public class SysDisposition
    {
        public int ID;
        public string KeyCode;
        public string Name;
        public string Value;
    }
}
