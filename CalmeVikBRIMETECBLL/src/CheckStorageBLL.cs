using System;
using CalmeVik.BRIMETEC.DAL;
using CalmeVik.BRIMETEC.Model;
using System.Data;

namespace CalmeVik.BRIMETEC.BLL
{
    public class CheckStorageBLL
    {
        //创建DAL对象
        private CheckStorageDAL checkStorageDAL = new CheckStorageDAL();
        //创建批次对象
        MdcBatchDAL mdcBatchDAL = new MdcBatchDAL();

        #region 数据库业务操作
        /// <summary>
        /// 获得未审批药品管理记录
        /// </summary>
        /// <param name="typeCode">药品类型</param>
        /// <param name="startDate">开始日期</param>
        /// <param name="endDate">结束日期</param>
        /// <returns>未审批药品管理记录</returns>
        public DataTable GetUnCheckStorage(string typeCode, DateTime startDate, DateTime endDate)
        {
            return checkStorageDAL.GetUnCheckStorage(typeCode, startDate, endDate);
        }

        /// <summary>
        /// 获得未审批药品管理记录
        /// </summary>
        /// <param name="startDate">开始日期</param>
        /// <param name="endDate">结束日期</param>
        /// <returns>未审批药品管理记录</returns>
        public DataTable GetUnCheckStorage(DateTime startDate, DateTime endDate)
        {
            return checkStorageDAL.GetUnCheckStorage(startDate, endDate);
        }

        /// <summary>
        /// 获得已审批药品管理记录
        /// </summary>
        /// <param name="typeCode">药品类型</param>
        /// <param name="startDate">开始日期</param>
        /// <param name="endDate">结束日期</param>
        /// <returns>已审批药品管理记录</returns>
        public DataTable GetCheckedStorage(string typeCode, DateTime startDate, DateTime endDate)
        {
            return checkStorageDAL.GetCheckStorage(typeCode, startDate, endDate);
        }

        /// <summary>
        /// 获得已审批药品管理记录
        /// </summary>
        /// <param name="startDate">开始日期</param>
        /// <param name="endDate">结束日期</param>
        /// <returns>已审批药品管理记录</returns>
        public DataTable GetCheckedStorage(DateTime startDate, DateTime endDate)
        {
            return checkStorageDAL.GetCheckStorage(startDate, endDate);
        }

        /// <summary>
        /// 获得未审批药品管理记录项
        /// </summary>
        /// <param name="barCode">国家监管码</param>
        /// <returns>未审批药品管理记录</returns>
        public DataTable GetUnCheckStorageItem(string barCode)
        {
            return checkStorageDAL.GetUnCheckStorageItem(barCode);
        }

        #region 药品处方管理

        /// <summary>
        /// 获得未审批药品管理记录
        /// </summary>
        /// <param name="typeCode">药品类型</param>
        /// <param name="startDate">开始日期</param>
        /// <param name="endDate">结束日期</param>
        /// <returns>未审批药品管理记录</returns>
        public DataTable GetChsUnCheckStorage(string typeCode, DateTime startDate, DateTime endDate)
        {
            return checkStorageDAL.GetChsUnCheckStorage(typeCode, startDate, endDate);
        }

        /// <summary>
        /// 获得未审批药品管理记录
        /// </summary>
        /// <param name="startDate">开始日期</param>
        /// <param name="endDate">结束日期</param>
        /// <returns>未审批药品管理记录</returns>
        public DataTable GetChsUnCheckStorage(DateTime startDate, DateTime endDate)
        {
            return checkStorageDAL.GetChsUnCheckStorage(startDate, endDate);
        }

        /// <summary>
        /// 获取药品处方未审批记录
        /// </summary>
        /// <param name="id">单据号</param>
        /// <returns></returns>
        public DataTable GetChsUnCheckStorage(string id)
        {
            return checkStorageDAL.GetChsUnCheckStorage(id);
        }

        /// <summary>
        /// 获得已审批药品管理记录
        /// </summary>
        /// <param name="typeCode">药品类型</param>
        /// <param name="startDate">开始日期</param>
        /// <param name="endDate">结束日期</param>
        /// <returns>已审批药品管理记录</returns>
        public DataTable GetCheckChsStorage(string typeCode, DateTime startDate, DateTime endDate)
        {
            return checkStorageDAL.GetCheckChsStorage(typeCode, startDate, endDate);
        }

        /// <summary>
        /// 获得已审批药品管理记录
        /// </summary>
        /// <param name="startDate">开始日期</param>
        /// <param name="endDate">结束日期</param>
        /// <returns>已审批药品管理记录</returns>
        public DataTable GetCheckChsStorage(DateTime startDate, DateTime endDate)
        {
            return checkStorageDAL.GetCheckChsStorage(startDate, endDate);
        }

        /// <summary>
        /// 获取药品处方查询结果
        /// </summary>
        /// <param name="where">查询条件</param>
        /// <returns>药品处方查询结果</returns>
        public DataTable FindCheckStorage(string where)
        {
            return checkStorageDAL.FindCheckStorage(where);
        }

        /// <summary>
        /// 获取药品处方查询结果
        /// </summary>
        /// <param name="where">查询条件</param>
        /// <returns>药品处方查询结果</returns>
        public DataTable FindCheckChsStorage(string where)
        {
            return checkStorageDAL.FindCheckChsStorage(where);
        }

        /// <summary>
        /// 获得未审批药品管理记录
        /// </summary>
        /// <param name="barCode">国家监管码</param>
        /// <param name="startDate">开始日期</param>
        /// <param name="endDate">结束日期</param>
        /// <returns>未审批药品管理记录</returns>
        public DataTable GetUnCheckStorageByBarCode(string barCode, DateTime startDate, DateTime endDate)
        {
            return checkStorageDAL.GetUnCheckStorageByBarCode(barCode, startDate, endDate);
        }

        /// <summary>
        /// 获得未审批药品管理记录
        /// </summary>
        /// <param name="code">单据号</param>
        /// <param name="startDate">开始日期</param>
        /// <param name="endDate">结束日期</param>
        /// <returns>未审批药品管理记录</returns>
        public DataTable GetUnCheckStorageByCode(string code, DateTime startDate, DateTime endDate)
        {
            return checkStorageDAL.GetUnCheckStorageByCode(code, startDate, endDate);
        }

        /// <summary>
        /// 获得已审批药品管理记录
        /// </summary>
        /// <param name="id">药品编号</param>
        /// <param name="startDate">开始日期</param>
        /// <param name="endDate">结束日期</param>
        /// <returns>药品处方已审批记录</returns>
        public DataTable GetCheckChsStorageByID(string id, DateTime startDate, DateTime endDate)
        {
            return checkStorageDAL.GetCheckChsStorageByID(id, startDate, endDate);
        }

        /// <summary>
        /// 获得已审批药品管理记录
        /// </summary>
        /// <param name="code">单据号</param>
        /// <param name="startDate">开始日期</param>
        /// <param name="endDate">结束日期</param>
        /// <returns>药品处方已审批记录</returns>
        public DataTable GetCheckChsStorageByCode(string code, DateTime startDate, DateTime endDate)
        {
            return checkStorageDAL.GetCheckChsStorageByCode(code, startDate, endDate);
        }

        /// <summary>
        /// 获得未审批药品管理记录
        /// </summary>
        /// <param name="id">药品编号</param>
        /// <param name="startDate">开始日期</param>
        /// <param name="endDate">结束日期</param>
        /// <returns>药品处方未审批记录</returns>
        public DataTable GetUnCheckChsStorageByID(string id, DateTime startDate, DateTime endDate)
        {
            return checkStorageDAL.GetUnCheckChsStorageByID(id, startDate, endDate);
        }

        /// <summary>
        /// 获得未审批药品管理记录
        /// </summary>
        /// <param name="code">单据号</param>
        /// <param name="startDate">开始日期</param>
        /// <param name="endDate">结束日期</param>
        /// <returns>药品处方未审批记录</returns>
        public DataTable GetUnCheckChsStorageByCode(string code, DateTime startDate, DateTime endDate)
        {
            return checkStorageDAL.GetUnCheckChsStorageByCode(code, startDate, endDate);
        }

        /// <summary>
        /// 获得已审批药品管理记录
        /// </summary>
        /// <param name="barCode">国家监管码</param>
        /// <param name="startDate">开始日期</param>
        /// <param name="endDate">结束日期</param>
        /// <returns>已审批药品管理记录</returns>
        public DataTable GetCheckStorageByBarCode(string barCode, DateTime startDate, DateTime endDate)
        {
            return checkStorageDAL.GetCheckStorageByBarCode(barCode, startDate, endDate);
        }

        /// <summary>
        /// 获得已审批药品管理记录
        /// </summary>
        /// <param name="code">单据号</param>
        /// <param name="startDate">开始日期</param>
        /// <param name="endDate">结束日期</param>
        /// <returns>已审批药品管理记录</returns>
        public DataTable GetCheckStorageByCode(string code, DateTime startDate, DateTime endDate)
        {
            return checkStorageDAL.GetCheckStorageByCode(code, startDate, endDate);
        }

        #endregion

        /// <summary>
        /// 获得指定审批批次的药品管理记录项
        /// </summary>
        /// <param name="barCode">国家监管码</param>
        /// <param name="inStorage">入库日期</param>
        /// <returns>审批批次药品管理记录项</returns>
        public DataTable GetCheckBatchStorageItem(string barCode, DateTime inStorage)
        {
            return checkStorageDAL.GetCheckBatchStorageItem(barCode, inStorage);
        }

        /// <summary>
        /// 获得指定审批批次的药品管理记录项
        /// </summary>
        /// <param name="id">药品编号</param>
        /// <param name="inStorageDate">入库日期</param>
        /// <returns>审批批次药品管理记录项</returns>
        public DataTable GetCheckBatchChsStorageItem(string id, DateTime inStorageDate)
        {
            return checkStorageDAL.GetCheckBatchChsStorageItem(id, inStorageDate);
        }
        #endregion
    }
}
