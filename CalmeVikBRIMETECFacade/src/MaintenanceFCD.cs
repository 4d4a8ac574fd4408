/*
 * Passes maintenance queries and writes from callers to two business-logic objects, one for
 * MdcMaintenance records and one for MdcChsMaintenance records. Each method hands its arguments to
 * the matching BLL call and returns that call's DataTable, int or string result. The exception is
 * the chs-code lookups, which may first prepend "%" depending on the SysDispositionFCD.ChsCodeLike
 * setting. Methods with the "Un" prefix mirror those without it, and overloads filter by bar code,
 * chs code or type code within a start and end date. No state is kept besides the two BLL
 * instances created with the facade.
 */
using System;
using System.Data;
using CalmeVik.BRIMETEC.BLL;
using CalmeVik.BRIMETEC.Model;

namespace CalmeVik.BRIMETEC.Facade
{
    /// <summary>
    /// Adds no caching or checks of its own, so every call goes straight to the BLL field for its
    /// record kind.
    /// </summary>
    public class MaintenanceFCD
    {
        /// <summary>
        /// Created once per MaintenanceFCD instance and reused by every MdcMaintenance method
        /// below.
        /// </summary>
        private MdcMaintenanceBLL mdcMaintenanceBLL = new MdcMaintenanceBLL();
        /// <summary>
        /// Created once per MaintenanceFCD instance and reused by every MdcChsMaintenance method
        /// below.
        /// </summary>
        private MdcChsMaintenanceBLL mdcChsMaintenanceBLL = new MdcChsMaintenanceBLL();

        public DataTable GetMdcChsMaintenance(string id)
        {
            return mdcChsMaintenanceBLL.GetMdcChsMaintenance(id);
        }

        public DataTable GetMdcMaintenance(string id)
        {
            return mdcMaintenanceBLL.GetMdcMaintenance(id);
        }

        public DataTable GetUnMdcMaintenanceByBarCode(string barCode, DateTime startDate, DateTime endDate)
        {
            return mdcMaintenanceBLL.GetUnMdcMaintenanceByBarCode(barCode, startDate, endDate);
        }
        public DataTable GetUnMdcMaintenanceByChsCode(string chsCode, DateTime startDate, DateTime endDate)
        {
            // The flag is read on every call, so a change to SysDispositionFCD.ChsCodeLike affects
            // the next query without recreating this facade.
            if (SysDispositionFCD.ChsCodeLike)
            {
                // Only a leading "%" is added, so "A12" becomes "%A12" and the rest of the code is
                // passed as given; the parameter is reassigned locally, so the caller's string is
                // unchanged.
                chsCode = "%" + chsCode;
            }
            return mdcMaintenanceBLL.GetUnMdcMaintenanceByChsCode(chsCode, startDate, endDate);
        }
        public DataTable GetMdcMaintenanceByBarCode(string barCode, DateTime startDate, DateTime endDate)
        {
            return mdcMaintenanceBLL.GetMdcMaintenanceByBarCode(barCode, startDate, endDate);
        }
        public DataTable GetMdcMaintenanceByChsCode(string chsCode, DateTime startDate, DateTime endDate)
        {
            if (SysDispositionFCD.ChsCodeLike)
            {
                chsCode = "%" + chsCode;
            }
            return mdcMaintenanceBLL.GetMdcMaintenanceByChsCode(chsCode, startDate, endDate);
        }
        /// <summary>
        /// Same bar-code lookup as the dated overload above, but no date range is passed, so any
        /// date limit is left to the BLL.
        /// </summary>
        public DataTable GetUnMdcMaintenanceByBarCode(string barCode)
        {
            return mdcMaintenanceBLL.GetUnMdcMaintenanceByBarCode(barCode);
        }
        public DataTable GetUnMdcMaintenance(DateTime startDate, DateTime endDate)
        {
            return mdcMaintenanceBLL.GetUnMdcMaintenance(startDate, endDate);
        }
        public DataTable GetUnMdcMaintenance(string typeCode, DateTime startDate, DateTime endDate)
        {
            return mdcMaintenanceBLL.GetUnMdcMaintenance(typeCode, startDate, endDate);
        }
        public DataTable GetMdcMaintenance(DateTime startDate, DateTime endDate)
        {
            return mdcMaintenanceBLL.GetMdcMaintenance(startDate, endDate);
        }
        public DataTable GetMdcMaintenance(string typeCode, DateTime startDate, DateTime endDate)
        {
            return mdcMaintenanceBLL.GetMdcMaintenance(typeCode, startDate, endDate);
        }
        public int Insert(MdcMaintenance mdcMaintenance)
        {
            return mdcMaintenanceBLL.Insert(mdcMaintenance);
        }
        public int Update(MdcMaintenance mdcMaintenance)
        {
            return mdcMaintenanceBLL.Update(mdcMaintenance);
        }
        public string GetNewMaintenanceID()
        {
            return mdcMaintenanceBLL.GetNewMaintenanceID();
        }

        public DataTable GetUnMdcChsMaintenanceByBarCode(string barCode, DateTime startDate, DateTime endDate)
        {
            // The bar code is passed to the BLL's ChsMdcID lookup, so for chs records the bar code
            // value is the key for that lookup.
            return mdcChsMaintenanceBLL.GetUnMdcChsMaintenanceByChsMdcID(barCode, startDate, endDate);
        }
        public DataTable GetUnMdcChsMaintenanceByChsCode(string chsCode, DateTime startDate, DateTime endDate)
        {
            // Same "%" prefix rule as the MdcMaintenance chs-code lookups above.
            if (SysDispositionFCD.ChsCodeLike)
            {
                chsCode = "%" + chsCode;
            }
            return mdcChsMaintenanceBLL.GetUnMdcChsMaintenanceByChsCode(chsCode, startDate, endDate);
        }
        public DataTable GetMdcChsMaintenanceByBarCode(string barCode, DateTime startDate, DateTime endDate)
        {
            return mdcChsMaintenanceBLL.GetMdcChsMaintenanceByChsMdcID(barCode, startDate, endDate);
        }
        public DataTable GetMdcChsMaintenanceByChsCode(string chsCode, DateTime startDate, DateTime endDate)
        {
            if (SysDispositionFCD.ChsCodeLike)
            {
                chsCode = "%" + chsCode;
            }
            return mdcChsMaintenanceBLL.GetMdcChsMaintenanceByChsCode(chsCode, startDate, endDate);
        }
        public DataTable GetUnMdcChsMaintenanceByBarCode(string barCode)
        {
            // Undated form of the ChsMdcID lookup, taking the bar code as that ID.
            return mdcChsMaintenanceBLL.GetUnMdcChsMaintenanceByChsMdcID(barCode);
        }
        public DataTable GetUnMdcChsMaintenance(DateTime startDate, DateTime endDate)
        {
            return mdcChsMaintenanceBLL.GetUnMdcChsMaintenance(startDate, endDate);
        }
        public DataTable GetUnMdcChsMaintenance(string typeCode, DateTime startDate, DateTime endDate)
        {
            return mdcChsMaintenanceBLL.GetUnMdcChsMaintenance(typeCode, startDate, endDate);
        }
        public DataTable GetMdcChsMaintenance(DateTime startDate, DateTime endDate)
        {
            return mdcChsMaintenanceBLL.GetMdcChsMaintenance(startDate, endDate);
        }
        public DataTable GetMdcChsMaintenance(string typeCode, DateTime startDate, DateTime endDate)
        {
            return mdcChsMaintenanceBLL.GetMdcChsMaintenance(typeCode, startDate, endDate);
        }
        /// <summary>
        /// Overloaded on parameter type, so passing an MdcChsMaintenance selects this method and
        /// the chs BLL rather than the MdcMaintenance Insert above.
        /// </summary>
        public int Insert(MdcChsMaintenance mdcMaintenance)
        {
            return mdcChsMaintenanceBLL.Insert(mdcMaintenance);
        }
        public int Update(MdcChsMaintenance mdcMaintenance)
        {
            return mdcChsMaintenanceBLL.Update(mdcMaintenance);
        }
        public string GetNewChsMaintenanceID()
        {
            // Asks the chs BLL, whereas GetNewMaintenanceID above asks mdcMaintenanceBLL, so
            // callers must pick the getter that matches the record they will insert.
            return mdcChsMaintenanceBLL.GetNewMaintenanceID();
        }
    }
}
