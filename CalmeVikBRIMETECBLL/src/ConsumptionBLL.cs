/*
 * Passes consumption records and their guide records between callers and one ConsumptionDAL,
 * adding logic of its own only where a record number is read back from the stored maximum ID. Most
 * methods forward their arguments and return the DAL's integer result unchanged. Consumptions and
 * guide records each have backup, restore and drop methods: backup copies the current batch into a
 * temporary table, restore inserts those rows back, and drop removes the table. A restore
 * therefore depends on an earlier backup that has not yet been dropped.
 */
using System;
using System.Data;
using CalmeVik.BRIMETEC.DAL;
using CalmeVik.BRIMETEC.Model;

namespace CalmeVik.BRIMETEC.BLL
{
    /// <summary>
    /// Description:	Consumption业务逻辑类
    /// </summary>
    public class ConsumptionBLL
    {
        /// <summary>
        /// Created with each ConsumptionBLL and used by all its methods.
        /// </summary>
        ConsumptionDAL consumptionDAL = new ConsumptionDAL();
        #region 消费记录操作
        /// <summary>
        /// 清空当前批次的数据
        /// </summary>
        public int Delete()
        {
            return consumptionDAL.Delete();
        }

        /// <summary>
        /// 获取新西药ID
        /// </summary>
        /// <returns></returns>
        public int GetNewMdcConsumptionID(string subID)
        {
            // Returns the highest existing number for the prefix as GetMaxID reads it, without
            // adding one; the herbal variant below does exactly the same.
            return GetMaxID(subID);
        }

        /// <summary>
        /// 获取新中药ID
        /// </summary>
        /// <param name="subID"></param>
        /// <returns></returns>
        public int GetNewMdcChsConsumptionID(string subID)
        {
            return GetMaxID(subID);
        }

        /// <summary>
        /// Reads the numeric tail of the largest stored ID for the prefix. It returns 0 when the
        /// query yields no row or an empty MaxID, and a database null also prints as empty. An
        /// empty subID makes Substring throw before any parsing.
        /// </summary>
        public int GetMaxID(string subID)
        {
            int no = 0;
            DataTable table = consumptionDAL.GetMaxID(subID);
            if (table.Rows.Count > 0)
            {
                string ID = table.Rows[0]["MaxID"].ToString();
                if (ID != "")
                {
                    //处方使用
                    if (subID.Substring(0, 1).Equals("C") | subID.Substring(0, 1).Equals("P"))
                    {
                        // Prefixes starting with C or P take four characters from position 10, so
                        // a MaxID whose characters 10 to 13 read "0042" gives 42. int.Parse throws
                        // if the ID is shorter or these characters are not digits.
                        no = int.Parse(ID.Substring(10, 4));
                    }
                    else //病程使用
                    {
                        // Every other prefix takes five characters from position 9, so "00107"
                        // there gives 107.
                        no = int.Parse(ID.Substring(9, 5));
                    }
                }
            }
            return no;
        }

        /// <summary>
        /// 添加消费
        /// </summary>
        /// <param name="consumption"></param>
        /// <returns></returns>
        public int Insert(Consumption consumption)
        {
                return consumptionDAL.Insert(consumption);
        }

        /// <summary>
        /// 退费后的记录,退费
        /// </summary>
        /// <param name="consumption"></param>
        /// <returns></returns>
        public int ReturnConsumption(Consumption consumption)
        {
            return consumptionDAL.ReturnConsumption(consumption);
        }

        /// <summary>
        /// 备份Consumption数据，一律采用临时表存放
        /// </summary>
        public int BackUpCurBatch(bool isMdc)
        {
            return consumptionDAL.BackUpCurBatch(isMdc);
        }

        /// <summary>
        /// 恢复Consumption数据，从临时表中用INSERT INTO命令导入Consumption
        /// </summary>
        public int RestoreCurBatch()
        {
            return consumptionDAL.RestoreCurBatch();
        }

        /// <summary>
        /// 删除临时表
        /// </summary>
        public int DropCurBatch()
        {
            return consumptionDAL.DropCurBatch();
        }
        #endregion


        #region 关于病程的记录
        /// <summary>
        /// 记录指导员
        /// </summary>
        /// <param name="ConsumptionID"></param>
        /// <param name="guider"></param>
        /// <returns></returns>
        public int InsertGuideRecord(string ConsumptionID, int guider)
        {
            // Links one guide, given as an integer, to one consumption ID.
            return consumptionDAL.InsertGuideRecord(ConsumptionID, guider);
        }
        /// <summary>
        /// 删除指导员
        /// </summary>
        /// <returns></returns>
        public int DeleteGuideRecord()
        {
            return consumptionDAL.DeleteGuideRecord();
        }
        /// <summary>
        /// 备份指导员
        /// </summary>
        /// <returns></returns>
        public int BackUpCurBatchGuideRecord()
        {
            return consumptionDAL.BackUpCurBatchGuideRecord();
        }

        /// <summary>
        /// 恢复指导员
        /// </summary>
        /// <returns></returns>
        public int RestoreCurBatchGuideRecord()
        {
            return consumptionDAL.RestoreCurBatchGuideRecord();
        }
        /// <summary>
        /// 删除指导员历史果据
        /// </summary>
        /// <returns></returns>
        public int DropCurBatchGuideRecord()
        {
            return consumptionDAL.DropCurBatchGuideRecord();
        }
        #endregion


    }
}
