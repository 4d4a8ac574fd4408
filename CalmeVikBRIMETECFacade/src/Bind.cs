/*
 * Holds one drop-down item, a display name and its code, both settable after construction. The
 * facades build arrays of these from table rows, so a list control shows the name and hands back
 * the code.
 */
namespace CalmeVik.BRIMETEC.Facade
{
    /// <summary>
    /// 下拉框的项：显示名称与代码
    /// </summary>
    public class Bind
    {
        private string name;
        private string code;

        public Bind(string name, string code)
        {
            this.name = name;
            this.code = code;
        }

        /// <summary>
        /// 显示名称（DisplayMember = "Name"）
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// 代码
        /// </summary>
        public string Code
        {
            get { return code; }
            set { code = value; }
        }

        /// <summary>
        /// Returns the name, so a control that lists items through ToString with no DisplayMember
        /// set still shows the name.
        /// </summary>
        public override string ToString()
        {
            return name;
        }
    }
}
