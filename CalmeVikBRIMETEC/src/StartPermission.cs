/*
 * Holds seven public boolean flags, one per startup window, which code reads and sets directly;
 * the constructor gives every flag the same starting value.
 */
using System.Windows.Forms;
using System.Resources;
using System.Data.Sql;
using System.Data.SqlClient;

using CalmeVik.BRIMETEC.Common;

namespace CalmeVik.BRIMETEC
{
    /// <summary>
    /// 启动窗体是否使用
    /// </summary>
    public class StartPermission
    {
        /// <summary>
        /// Passing true enables every window and false disables every one; single flags can then be
        /// changed afterwards because the fields are public.
        /// </summary>
        public StartPermission(bool value)
        {
            CreateDB = value;
            InStorage = value;
            OutStorage = value;
            MngStorage = value;
            Sell = value;
            CheckStorage = value;
            InPlan = value;
        }
        public bool CreateDB;
        public bool InStorage;
        public bool OutStorage;
        public bool MngStorage;
        public bool Sell;
        public bool CheckStorage;
        public bool InPlan;
    }
}
