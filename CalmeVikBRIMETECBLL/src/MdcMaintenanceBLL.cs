using System;
using CalmeVik.BRIMETEC.DAL;
using CalmeVik.BRIMETEC.Model;
using System.Data;

namespace CalmeVik.BRIMETEC.BLL
{
    /// <summary>
    /// Forwards almost everything to MdcMaintenanceDAL. Only GetNewMaintenanceID adds logic of its
    /// own.
    /// </summary>
    public class MdcMaintenanceBLL
    {
        /// <summary>
        /// 保养控制器
        /// </summary>
        private MdcMaintenanceDAL mdcMaintenanceDAL = new MdcMaintenanceDAL();

        /// <summary>
        /// 查询药品保养信息
        /// </summary>
        /// <param name="id">保养ID</param>
        /// <returns>药品保养信息</returns>
        public DataTable GetMdcMaintenance(string id)
        {
            return mdcMaintenanceDAL.GetMdcMaintenance(id);
        }

        /// <summary>
        /// 查询药品保养信息
        /// </summary>
        /// <param name="barCode">国家监管码</param>
        /// <returns>药品保养信息</returns>
        public DataTable GetUnMdcMaintenanceByBarCode(string barCode)
        {
            return mdcMaintenanceDAL.GetUnMdcMaintenanceByBarCode(barCode);
        }

        /// <summary>
        /// 获得未保养药品记录（不审批）
        /// </summary>
        /// <param name="startDate">开始时间</param>
        /// <param name="endDate">结束时间</param>
        /// <returns>未保养药品信息集合</returns>
        public DataTable GetUnMdcMaintenance(DateTime startDate, DateTime endDate)
        {
            // The date pair reaches the DAL untouched. Whether the range is inclusive is decided
            // there, not here.
            return mdcMaintenanceDAL.GetUnMdcMaintenance(startDate, endDate);
        }

        /// <summary>
        /// 获得未保养药品记录（不审批）
        /// </summary>
        /// <param name="typeCode">药品类型</param>
        /// <param name="startDate">开始时间</param>
        /// <param name="endDate">结束时间</param>
        /// <returns>未保养药品信息集合</returns>
        public DataTable GetUnMdcMaintenance(string typeCode, DateTime startDate, DateTime endDate)
        {
            // The typeCode overloads add a medicine type filter to the same date range query.
            return mdcMaintenanceDAL.GetUnMdcMaintenance(typeCode, startDate, endDate);
        }

        /// <summary>
        /// 获得已保养药品记录（审批）
        /// </summary>
        /// <param name="startDate">开始时间</param>
        /// <param name="endDate">结束时间</param>
        /// <returns>已保养药品信息集合</returns>
        public DataTable GetMdcMaintenance(DateTime startDate, DateTime endDate)
        {
            return mdcMaintenanceDAL.GetMdcMaintenance(startDate, endDate);
        }

        /// <summary>
        /// 获得已保养药品记录（审批）
        /// </summary>
        /// <param name="typeCode">药品类型</param>
        /// <param name="startDate">开始时间</param>
        /// <param name="endDate">结束时间</param>
        /// <returns>已保养药品信息集合</returns>
        public DataTable GetMdcMaintenance(string typeCode, DateTime startDate, DateTime endDate)
        {
            return mdcMaintenanceDAL.GetMdcMaintenance(typeCode, startDate, endDate);
        }

        /// <summary>
        /// 删除药品保养信息
        /// </summary>
        /// <returns></returns>
        public int Delete()
        {
            // No arguments are passed, so no filter is applied at this level. Compare with the
            // keyed queries above.
            return mdcMaintenanceDAL.Delete();
        }

        /// <summary>
        /// 新增药品保养
        /// </summary>
        /// <param name="mdcMaintenance">药品保养实体类</param>
        /// <returns></returns>
        public int Insert(MdcMaintenance mdcMaintenance)
        {
            return mdcMaintenanceDAL.Insert(mdcMaintenance);
        }

        /// <summary>
        /// 更新药品保养信息
        /// </summary>
        /// <param name="mdcMaintenance">药品保养实体类</param>
        /// <returns></returns>
        public int Update(MdcMaintenance mdcMaintenance)
        {
            return mdcMaintenanceDAL.Update(mdcMaintenance);
        }

        /// <summary>
        /// 备份当前批次保养记录数据
        /// </summary>
        /// <returns></returns>
        public int BackUpCurBatch()
        {
            // Backup, restore and drop of the current batch each forward straight to the DAL. No
            // order between the three is enforced here.
            return mdcMaintenanceDAL.BackUpCurBatch();
        }

        /// <summary>
        /// 恢复当前批次保养记录数据
        /// </summary>
        /// <returns></returns>
        public int RestoreCurBatch()
        {
            return mdcMaintenanceDAL.RestoreCurBatch();
        }

        /// <summary>
        /// 清除当前批次保养记录数据
        /// </summary>
        /// <returns></returns>
        public int DropCurBatch()
        {
            return mdcMaintenanceDAL.DropCurBatch();
        }

        /// <summary>
        /// 获得新的保养编号
        /// </summary>
        public string GetNewMaintenanceID()
        {
            // Pads the daily sequence to five digits. A value above 99999 is not truncated:
            // ToString prints all its digits, so the ID grows longer.
            string strFormat = "00000";
            // The prefix is "YX" plus the local machine date as yyyyMMdd. The sequence therefore
            // restarts whenever that date changes.
            string preID = "YX" + DateTime.Now.ToString("yyyyMMdd");



            // The highest number already used under today's prefix comes from the DAL. If it
            // returns 0 for a day with no records, the first ID ends in 00001.
            int iCurNo = mdcMaintenanceDAL.GetMaxID(preID);

            iCurNo++;
            // Example: GetMaxID returns 41, so the result is the prefix followed by "00042".
            return preID + iCurNo.ToString(strFormat);
        }

        /// <summary>
        /// 查询条件为国家监管码未审批药品保养信息
        /// </summary>
        /// <param name="barCode">国家监管码</param>
        /// <param name="startDate">开始时间</param>
        /// <param name="endDate">结束时间</param>
        /// <returns>药品保养未审批信息</returns>
        public DataTable GetUnMdcMaintenanceByBarCode(string barCode, DateTime startDate, DateTime endDate)
        {
            return mdcMaintenanceDAL.GetUnMdcMaintenanceByBarCode(barCode, startDate, endDate);
        }

        /// <summary>
        /// 查询条件为药品编码，未审批药品保养信息
        /// </summary>
        /// <param name="chsCode">药品编码</param>
        /// <returns>药品保养未审批信息</returns>
        public DataTable GetUnMdcMaintenanceByChsCode(string chsCode, DateTime startDate, DateTime endDate)
        {
            return mdcMaintenanceDAL.GetUnMdcMaintenanceByChsCode(chsCode, startDate, endDate);
        }

        /// <summary>
        /// 查询条件为国家监管码，审批药品维护信息
        /// </summary>
        /// <param name="barCode">国家监管码</param>
        /// <param name="startDate">开始日期</param>
        /// <param name="endDate">结束日期</param>
        /// <returns>药品维护审批信息</returns>
        public DataTable GetMdcMaintenanceByBarCode(string barCode, DateTime startDate, DateTime endDate)
        {
            return mdcMaintenanceDAL.GetMdcMaintenanceByBarCode(barCode, startDate, endDate);
        }


        /// <summary>
        /// 查询条件为药品编码，审批药品维护信息
        /// </summary>
        /// <param name="chsCode">药品编码</param>
        /// <param name="startDate">开始日期</param>
        /// <param name="endDate">结束日期</param>
        /// <returns>药品维护审批信息</returns>
        public DataTable GetMdcMaintenanceByChsCode(string chsCode, DateTime startDate, DateTime endDate)
        {
            return mdcMaintenanceDAL.GetMdcMaintenanceByChsCode(chsCode, startDate, endDate);
        }

    }
}
