/*
 * Passes retail records for MdcChsBatch stock to one RetailChsDAL field. Covers sums, lookups by
 * drug id, date and consumption code, updates, deletes, inserts and backup, restore and drop of
 * the current batch. No method adds logic of its own; each returns the DAL result as is.
 */
using System;
using System.Data;
using CalmeVik.BRIMETEC.Model;
using CalmeVik.BRIMETEC.DAL;

namespace CalmeVik.BRIMETEC.BLL
{
   public class RetailChsBLL
   {
       /// <summary>
       /// Created with the BLL and used by every method.
       /// </summary>
       RetailChsDAL retailChsDAL = new RetailChsDAL();
       /// <summary>
       ///  取得零售表总头药被禁用的零售药的金额 随车病历转出药  现用 
       /// </summary>
       /// <param name="chsMdcID"></param>
       /// <param name="inDate"></param>
       /// <param name="preConsumptionIDCode"></param>
       /// <returns></returns>
       public DataTable GetSumRetailChs(string chsMdcID, DateTime inDate, string preConsumptionIDCode)
       {
           // All three filters go to the DAL unchanged, and the summed amount comes back as a
           // table.
           return retailChsDAL.GetSumRetailChs(chsMdcID, inDate, preConsumptionIDCode);
       }
       /// <summary>
       /// Parameterless overload. Delete(id, inDate) removes only rows for one drug id and date.
       /// </summary>
       public int Delete()
       {
           return retailChsDAL.Delete();

       }
       public int Delete(string id, DateTime inDate)
       {
           return retailChsDAL.Delete(id, inDate);

       }
       public int Update(string chsMdcID, string consumptionID, int count)
       {
           // Argument order is drug id, consumption id, then the new count.
           return retailChsDAL.Update(chsMdcID, consumptionID, count);

       }
       public DataTable GetRetailChs(string chsMdcID)
       {
           // One-argument overload by drug id. The overloads below add an in-storage date and a
           // consumption code.
           return retailChsDAL.GetRetailChs(chsMdcID);
       }
       /// <summary>
       /// 退药 随车病历
       /// </summary>
       /// <param name="consumptionID"></param>
       /// <returns></returns>
       public DataTable GetReturnMedicine(string consumptionID)
       {
           return retailChsDAL.GetReturnMedicine(consumptionID);
       }
       /// <summary>
       /// 将零售表数据插入零售临时表
       /// </summary>
       /// <param name="retailChs">零售表实体</param>
       /// <returns></returns>
       public int Insert(RetailChs retailChs)
       {
           // The given entity is passed to the DAL unchanged. MdcChsBatchBLL.OutSell writes retail
           // rows through its own RetailChsDAL, not through this method.
           return retailChsDAL.Insert(retailChs);
       }
       /// <summary>
       /// 取得药品零售数据
       /// </summary>
       /// <param name="chsMdcID">药品编号</param>
       /// <param name="inDate"></param>
       /// <returns></returns>
       public DataTable GetRetailChs(string chsMdcID, DateTime inDate)
       {
           return retailChsDAL.GetRetailChs(chsMdcID, inDate);
       }
       public DataTable GetRetailChs(string chsMdcID, DateTime inDate, string preConsumptionIDCode)
       {
           return retailChsDAL.GetRetailChs(chsMdcID, inDate, preConsumptionIDCode);
       }
       public DataTable GetCheckRetailChs(string chsMdcID, DateTime inDate)
       {
           // The Check and Out queries take the same id and date as GetRetailChs(chsMdcID,
           // inDate); each goes to its own DAL method.
           return retailChsDAL.GetCheckRetailChs(chsMdcID, inDate);
       }
       public DataTable GetOutRetailChs(string chsMdcID, DateTime inDate)
       {
           return retailChsDAL.GetOutRetailChs(chsMdcID, inDate);
       }
       /// <summary>
       /// 获得处方列表
       /// </summary>
       /// <param name="consumptionID">病历号</param>
       /// <returns></returns>
       public DataTable GetRetailChsList(string consumptionID)
       {
           return retailChsDAL.GetRetailChsList(consumptionID);
       }
       /// <summary>
       /// 取得零售临时表信息表的所有信息。
       /// </summary>
       /// <returns></returns>
       public DataTable FindRetailChs(string where)
       {
           // where is forwarded unchanged as condition text, as in FindOutChsStorage.
           return retailChsDAL.FindRetailChs(where);
       }
       /// <summary>
       /// 取得待校对零售临时表的信息。
       /// </summary>
       /// <param name="where"></param>
       /// <returns></returns>
       public DataTable FindOutChsStorage(string where)
       {
           return retailChsDAL.FindOutChsStorage(where);

       }
       /// <summary>
       /// 批量入库处理备份之前的数据。
       /// </summary>
       /// <returns></returns>
       public int BackUpCurBatch()
       {
           // BackUpCurBatch, RestoreCurBatch and DropCurBatch only forward to the DAL. The caller
           // decides the order in which they run.
           return retailChsDAL.BackUpCurBatch();
       }
       /// <summary>
       /// 批量入库处理还原临时表数据。
       /// </summary>
       /// <returns></returns>
       public int RestoreCurBatch() {
           return retailChsDAL.RestoreCurBatch();
       }
        /// <summary>
        /// 批量入库清空零售临时表数据。
        /// </summary>
        /// <returns></returns>
       public int DropCurBatch() {
           return retailChsDAL.DropCurBatch();

       }
    }
}
