/*
 * Passes requests for records that convert Chinese medicines between manufacturers straight to one
 * MdcChsMaintenanceDAL held per instance, and returns its DataTables or affected-row counts
 * unchanged. The queries come in two families: the "Un" methods return unprocessed records and the
 * others return all records. Each family is narrowed by order id, medicine ID, medicine code or
 * type code, usually within a start/end date range. The only logic of its own is
 * GetNewMaintenanceID, which builds the next order number from today's local date and the serial
 * maximum the DAL reports for that date prefix.
 */
using System;
using CalmeVik.BRIMETEC.DAL;
using CalmeVik.BRIMETEC.Model;
using System.Data;
///<summary>
///提供中药厂家之间转换管理的业务层
///</summary>
namespace CalmeVik.BRIMETEC.BLL
{
    /// <summary>
    /// Holds no state apart from the DAL field at the bottom, so instances can be created freely
    /// and each one talks to its own DAL object.
    /// </summary>
    public class MdcChsMaintenanceBLL
    {
        ///<summary>
        /// 根据单号得到转换厂家
        ///精简中药试点
        /// </summary>
        public DataTable GetMdcChsMaintenance(string id)
        {
            // Looks up by conversion order number, not by medicine; the date-range overload
            // further down shares the name but has a different key.
            return mdcChsMaintenanceDAL.GetMdcChsMaintenance(id);
        }
        ///<summary>
        /// 根据药品ID得到未处理的中药厂家转换
        ///精简中药试点
        /// </summary>
        ///<param name="chsMdcID">药品ID</param>
        public DataTable GetUnMdcChsMaintenanceByChsMdcID(string chsMdcID)
        {
            // Takes no date range, unlike the three-argument overload further down; the DAL
            // decides which unprocessed rows match the medicine ID.
            return mdcChsMaintenanceDAL.GetUnMdcChsMaintenanceByChsMdcID(chsMdcID);
        }

        /// <summary>
        /// 查询待处理的厂商转换信息
        /// </summary>
        public DataTable GetUnMdcChsMaintenance(DateTime startDate, DateTime endDate)
        {
            // Returns unprocessed conversions in the date window for every medicine type; the next
            // overload adds a type code filter.
            return mdcChsMaintenanceDAL.GetUnMdcChsMaintenance(startDate, endDate);
        }
        ///<summary>
        /// 根据药品类型得到未处理的中药厂家转换
        ///精简中药试点
        /// </summary>
        public DataTable GetUnMdcChsMaintenance(string typeCode, DateTime startDate, DateTime endDate)
        {
            return mdcChsMaintenanceDAL.GetUnMdcChsMaintenance(typeCode, startDate, endDate);
        }
        /// <summary>
        /// 查询中药厂家转换信息
        /// </summary>
        public DataTable GetMdcChsMaintenance(DateTime startDate, DateTime endDate)
        {
            // Returns processed and unprocessed conversions in the window, as the counterpart of
            // the unprocessed-only query above.
            return mdcChsMaintenanceDAL.GetMdcChsMaintenance(startDate, endDate);
        }
        ///<summary>
        /// 根据药品类型得到中药厂家转换
        ///精简中药试点
        /// </summary>
        public DataTable GetMdcChsMaintenance(string typeCode, DateTime startDate, DateTime endDate)
        {
            return mdcChsMaintenanceDAL.GetMdcChsMaintenance(typeCode, startDate, endDate);
        }
        ///<summary>
        /// 删除所有未处理中药厂家
        ///精简中药试点
        /// </summary>
        public int Delete()
        {
            // Works only on unprocessed conversions according to its summary, and returns the
            // DAL's count of rows removed.
            return mdcChsMaintenanceDAL.Delete();
        }
        ///<summary>
        ///插入新建的中药厂家转换单
        ///精简中药试点
        /// </summary>
        public int Insert(MdcChsMaintenance mdcMaintenance)
        {
            // Writes the object's fields as given. Callers are expected to fill its order id
            // first, typically from GetNewMaintenanceID.
            return mdcChsMaintenanceDAL.Insert(mdcMaintenance);
        }

        ///<summary>
        ///中药厂家转换单
        ///精简中药试点
        /// </summary>
        public int Update(MdcChsMaintenance mdcMaintenance)
        {
            return mdcChsMaintenanceDAL.Update(mdcMaintenance);
        }
        ///<summary>
        /// 备份当前批次的中药厂家转换信息
        ///精简中药试点
        /// </summary>
        public int BackUpCurBatch()
        {
            // The backup, restore and drop calls are separate pass-throughs. Any required order
            // between them is enforced by the caller, not here.
            return mdcChsMaintenanceDAL.BackUpCurBatch();
        }
        ///<summary>
        /// 恢复当前批次的中药厂家转换信息
        ///精简中药试点
        /// </summary>
        public int RestoreCurBatch()
        {
            return mdcChsMaintenanceDAL.RestoreCurBatch();
        }
        ///<summary>
        /// 清除当前批次的中药厂家转换信息
        ///精简中药试点
        /// </summary>
        public int DropCurBatch()
        {
            return mdcChsMaintenanceDAL.DropCurBatch();
        }
        ///<summary>
        /// 得到新转换单ID
        ///精简中药试点
        ///</summary>
        public string GetNewMaintenanceID()
        {
            // The custom format pads the serial to at least five digits. A serial above 99999
            // prints in full, so the id grows longer rather than wrapping.
            string format = "00000";            
            // DateTime.Now gives local time, written as eight digits of year, month and day after
            // the literal YZ, so ids made on different days have different prefixes.
            string preceddingHead ="YZ"+ DateTime.Now.ToString("yyyyMMdd");
            // The DAL is asked for the current maximum under this exact prefix, and the next
            // serial is that value plus one.
            int serialNum = mdcChsMaintenanceDAL.GetMaxID(preceddingHead) + 1;
            // Worked example: if GetMaxID returns 41, serialNum is 42 and the id is the prefix
            // followed by 00042.
            return preceddingHead + serialNum.ToString(format);
        }
        ///<summary>
        /// 根据药品ID得到未处理的厂商转换
        /// </summary>
        ///<param name="chsMdcID">药品ID</param>
        public DataTable GetUnMdcChsMaintenanceByChsMdcID(string chsMdcID, DateTime startDate, DateTime endDate)
        {
            // Same key as the one-argument overload above, but also bounded by the date window.
            return mdcChsMaintenanceDAL.GetUnMdcChsMaintenanceByChsMdcID(chsMdcID, startDate, endDate);
        }
        ///<summary>
        /// 根据药品编码得到未处理的中药厂家转换
        ///精简中药试点
        ///</summary>
        ///<param name="chsCode">中药编码</param>
        public DataTable GetUnMdcChsMaintenanceByChsCode(string chsCode, DateTime startDate, DateTime endDate)
        {
            return mdcChsMaintenanceDAL.GetUnMdcChsMaintenanceByChsCode(chsCode, startDate, endDate);
        }
        ///<summary>
        /// 根据药品ID得到中药厂家转换
        ///精简中药试点
        /// </summary>
        ///<param name="chsMdcID">中药ID</param>
        public DataTable GetMdcChsMaintenanceByChsMdcID(string chsMdcID, DateTime startDate, DateTime endDate)
        {
            // The all-records counterpart of GetUnMdcChsMaintenanceByChsMdcID, with the same key
            // and window.
            return mdcChsMaintenanceDAL.GetMdcChsMaintenanceByChsMdcID(chsMdcID, startDate, endDate);
        }
        ///<summary>
        /// 根据中药编码得到中药厂家转换
        ///精简中药试点
        /// </summary>
        ///<param name="chsCode">中药编码</param>
        public DataTable GetMdcChsMaintenanceByChsCode(string chsCode, DateTime startDate, DateTime endDate)
        {
            return mdcChsMaintenanceDAL.GetMdcChsMaintenanceByChsCode(chsCode, startDate, endDate);
        }
        /// <summary>
        /// Created once per BLL instance and shared by every method above.
        /// </summary>
        MdcChsMaintenanceDAL mdcChsMaintenanceDAL = new MdcChsMaintenanceDAL();
    }
}
