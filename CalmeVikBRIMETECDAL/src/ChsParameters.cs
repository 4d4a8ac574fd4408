using System.Data.OleDb;

namespace CalmeVik.BRIMETEC.DAL
{
    /// <summary>
    /// 中药数据访问层的参数生成：按位置生成 ? 参数
    /// </summary>
    internal static class ChsParameters
    {
        /// <summary>
        /// Jet binds ? parameters by position, so the names only number them. A null string field
        /// of a model is stored as an empty text.
        /// </summary>
        public static OleDbParameter[] Of(params object[] values)
        {
            OleDbParameter[] parms = new OleDbParameter[values.Length];
            for (int i = 0; i < values.Length; i++)
            {
                parms[i] = new OleDbParameter("@P" + i, values[i] ?? string.Empty);
            }
            return parms;
        }
    }
}
