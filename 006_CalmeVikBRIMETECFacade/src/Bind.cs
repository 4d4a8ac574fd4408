namespace CalmeVik.BRIMETEC.Facade
{
    /// <summary>
    /// 名称/代码绑定项（下拉框的项）
    /// </summary>
    public class Bind
    {
        public Bind(string name, string code)
        {
            Name = name;
            Code = code;
        }

        public string Name { get; set; }

        public string Code { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }
}
