/*
 * Forwards system-setting reads and writes to one SysDispositionDAL instance. Update sets a value
 * by its key code, and Insert adds a whole SysDisposition entity. The two GetSysDisposition
 * overloads return either all settings or those for one key code, and every result comes back
 * unchanged.
 */
using CalmeVik.BRIMETEC.DAL;
using CalmeVik.BRIMETEC.Model;
using System.Data;

namespace CalmeVik.BRIMETEC.BLL
{
    public class SysDispositionBLL
    {
        private SysDispositionDAL sysDispositionDAL = new SysDispositionDAL();

        #region 数据库业务操作

        /// <summary>
        /// 设置系统配置参数
        /// </summary>
        /// <param name="keyCode">系统参数</param>
        /// <param name="value">参数值</param>
        /// <returns></returns>
        public int Update(string keyCode, string value)
        {
            // keyCode selects the setting and value is the new text. The returned int comes
            // straight from the DAL.
            return sysDispositionDAL.Update(keyCode, value);
        }

        /// <summary>
        /// 新增SysDisposition
        /// </summary>
        /// <param name="sysDisp">系统参数实体类</param>
        /// <returns></returns>
        public int Insert(SysDisposition sysDisp)
        {
            return sysDispositionDAL.Insert(sysDisp);
        }

        #endregion

        /// <summary>
        /// 查询系统参数
        /// </summary>
        /// <returns></returns>
        public DataTable GetSysDisposition()
        {
            return sysDispositionDAL.GetSysDisposition();
        }

        /// <summary>
        /// 查询系统参数
        /// </summary>
        /// <param name="keyCode">系统参数编码</param>
        /// <returns></returns>
        public DataTable GetSysDisposition(string keyCode)
        {
            return sysDispositionDAL.GetSysDisposition(keyCode);
        }

    }
}
