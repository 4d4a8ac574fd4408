using System;
using System.Data.OleDb;

namespace CalmeVik.BRIMETEC.DAL
{
    /// <summary>
    /// 中药数据访问层的公用部分：按位置生成 ? 参数，拼接调用者给出的条件
    /// </summary>
    internal static class ChsParameters
    {
        /// <summary>
        /// Jet binds ? parameters by position, so the names only number them. A null string field
        /// of a model is stored as an empty text; dates go as OleDbType.Date.
        /// </summary>
        public static OleDbParameter[] Of(params object[] values)
        {
            OleDbParameter[] parms = new OleDbParameter[values.Length];
            for (int i = 0; i < values.Length; i++)
            {
                if (values[i] is DateTime)
                {
                    parms[i] = new OleDbParameter("@P" + i, OleDbType.Date);
                    parms[i].Value = values[i];
                }
                else
                {
                    parms[i] = new OleDbParameter("@P" + i, values[i] ?? string.Empty);
                }
            }
            return parms;
        }

        /// <summary>
        /// 调用者给出的条件（不带 where、and），空串时不加
        /// </summary>
        public static string And(string where)
        {
            if (where.Trim() == "")
            {
                return "";
            }
            return " and (" + where + ")";
        }
    }
}
