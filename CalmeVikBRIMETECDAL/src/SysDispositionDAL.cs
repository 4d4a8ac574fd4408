/*
 * Reads and writes system settings in SysDisposition, one row per KeyCode with a display name and
 * a text value. Callers read a setting by key and change only its value.
 */
using System;
using System.Data;
using System.Data.OleDb;
using CalmeVik.BRIMETEC.DBUtility;
using CalmeVik.BRIMETEC.Model;

namespace CalmeVik.BRIMETEC.DAL
{
    ///<summary>
    ///系统参数表SysDisposition的数据访问
    ///</summary>
    public class SysDispositionDAL
    {
        /// <summary>
        /// Nulls become DBNull.Value, and the parameters fill the ? marks by position.
        /// </summary>
        private static OleDbParameter P(string name, object value)
        {
            return new OleDbParameter(name, value ?? DBNull.Value);
        }

        ///<summary>
        /// 设置参数值
        ///</summary>
        public int Update(string keyCode, string value)
        {
            // Value is passed first because it fills the SET before the WHERE key. An unknown
            // keyCode changes no row and does not add one.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "update SysDisposition set [Value]=? where KeyCode=?",
                P("@Value", value), P("@KeyCode", keyCode));
        }

        ///<summary>
        /// 新增参数
        ///</summary>
        public int Insert(SysDisposition sysDisp)
        {
            // The parameters follow the column order ID, KeyCode, Name, Value.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "insert into SysDisposition(ID,KeyCode,Name,[Value]) values(?,?,?,?)",
                P("@ID", sysDisp.ID), P("@KeyCode", sysDisp.KeyCode),
                P("@Name", sysDisp.Name), P("@Value", sysDisp.Value));
        }

        ///<summary>
        /// 所有参数
        ///</summary>
        public DataTable GetSysDisposition()
        {
            return SQLHelper.ExecuteDataTable("select ID,KeyCode,Name,[Value] from SysDisposition order by ID", null);
        }

        ///<summary>
        /// 按参数编码查询
        ///</summary>
        public DataTable GetSysDisposition(string keyCode)
        {
            // This returns an empty table when no setting has the given KeyCode.
            return SQLHelper.ExecuteDataTable("select ID,KeyCode,Name,[Value] from SysDisposition where KeyCode=?", P("@KeyCode", keyCode));
        }
    }
}
