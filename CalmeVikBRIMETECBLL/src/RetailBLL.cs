using System;
using System.Data;
using CalmeVik.BRIMETEC.DAL;
using CalmeVik.BRIMETEC.Model;

namespace CalmeVik.BRIMETEC.BLL
{
    /// <summary>
    /// Description:	Retail业务逻辑类
    /// </summary>
    public class RetailBLL
    {
        RetailDAL retailDAL = new RetailDAL();

        /// <summary>
        /// 根据消费ConsumptionID获取
        /// </summary>
        /// <returns></returns>
        public DataTable GetRetailList(string consumptionID)
        {
            return retailDAL.GetRetailList(consumptionID);
        }

        /// <summary>
        /// 修改出售量
        /// </summary>
        /// <param name="barCode"></param>
        /// <param name="consumptionID"></param>
        /// <param name="count"></param>
        /// <param name="inDate"></param>
        public int Update(string barCode, string consumptionID, int count, DateTime inDate)
        {
            return retailDAL.Update(barCode, consumptionID, count, inDate);
        }

        /// <summary>
        /// 清空当前批次的数据
        /// </summary>
        public int Delete()
        {
            return retailDAL.Delete();
        }

        /// <summary>
        /// 根据进货时间和条码删除
        /// </summary>
        /// <param name="inDate"></param>
        /// <param name="barCode"></param>
        public int Delete(string barCode ,DateTime inDate)
        {
            return retailDAL.Delete(barCode,inDate);
        }

        /// <summary>
        /// 根据药品条码获取
        /// </summary>
        /// <param name="barCode"></param>
        public DataTable GetRetail(string barCode)
        {
            return retailDAL.GetRetail(barCode);
        }

        /// <summary>
        /// 根据药品条码、进货时间、前消费药品IDCode获取消费记录(不包括本次消费)，供用户修改出售量的时候，检查库存
        /// </summary>
        /// <param name="barCode"></param>
        /// <param name="inDate"></param>
        /// <param name="preConsumptionIDCode"></param>
        /// <returns></returns>
        public DataTable GetRetail(string barCode, DateTime inDate, string preConsumptionIDCode)
        {
            return retailDAL.GetRetail(barCode,inDate,preConsumptionIDCode);
        }
        /// <summary>
        /// 根据药品条码和进货时间获取出售总库存
        /// </summary>
        /// <returns></returns>
        public DataTable GetCheckRetail(string barCode, DateTime inDate)
        {
            return retailDAL.GetCheckRetail(barCode,inDate);
        }

        /// <summary>
        /// 获取出库库存
        /// </summary>
        /// <param name="barCode"></param>
        /// <param name="inDate"></param>
        /// <returns></returns>
        public DataTable GetOutRetail(string barCode, DateTime inDate)
        {
            return retailDAL.GetOutRetail(barCode,inDate);
        }

        /// <summary>
        /// 获取退药
        /// </summary>
        /// <param name="consumptionID"></param>
        /// <returns></returns>
        public DataTable GetReturnMedicine(string consumptionID)
        {
            return retailDAL.GetReturnMedicine(consumptionID);
        }

        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="retail"></param>
        /// <returns></returns>
        public int Insert(Retail retail)
        {
            return retailDAL.Insert(retail);
        }
        /// <summary>
        /// 获取药品信息
        /// </summary>
        /// <param name="barCode"></param>
        /// <param name="inDate"></param>
        /// <returns></returns>
        public DataTable GetRetail(string barCode, DateTime inDate)
        {
            return retailDAL.GetRetail(barCode, inDate);
        }

        /// <summary>
        /// The where text goes straight to the DAL, so callers must build it with quotes escaped.
        /// </summary>
        public DataTable FindSell(string where)
        {
            return retailDAL.FindSell(where);
        }

        public DataTable FindOutStorage(string where)
        {
            return retailDAL.FindOutStorage(where);
        }

        /// <summary>
        /// Same key as the GetRetail overload above, but the DAL returns a total instead of rows.
        /// </summary>
        public DataTable GetSumRetail(string barCode, DateTime inDate, string preConsumptionIDCode)
        {
            return retailDAL.GetSumRetail(barCode,inDate,preConsumptionIDCode);
        }
        /// <summary>
        /// 备份Retail数据，一律采用临时表存放
        /// </summary>
        public int BackUpCurBatch()
        {
            return retailDAL.BackUpCurBatch();
        }

        /// <summary>
        /// 恢复Retail数据，从临时表中用INSERT INTO命令导入Retail
        /// </summary>
        public int RestoreCurBatch()
        {
            return retailDAL.RestoreCurBatch();
        }

        /// <summary>
        /// 删除临时表
        /// </summary>
        public int DropCurBatch()
        {
            return retailDAL.DropCurBatch();
        }
    }
}
