/*
 * Records, adjusts and refunds the payment parts of consumptions through one ConsumptionPayDAL,
 * and builds the filter text for daily paid-amount queries. A consumption can have several payment
 * rows, each identified by its pay way, and ReturnPay spreads a refund across them. Payments also
 * have backup, restore and drop methods for the current batch.
 */
using CalmeVik.BRIMETEC.DAL;
using CalmeVik.BRIMETEC.Model;
using System;
using System.Data;

namespace CalmeVik.BRIMETEC.BLL
{
    /// <summary>
    /// Description:	ConsumptionPay业务逻辑类
    /// </summary>
    public class ConsumptionPayBLL
    {
        #region 操作消费明细单
        ConsumptionPayDAL consumptionPayDAL = new ConsumptionPayDAL();
        /// <summary>
        /// 清空当前批次的消费支付
        /// </summary>
        public int Delete()
        {
            return consumptionPayDAL.Delete();
        }
        /// <summary>
        /// 添加消费支付
        /// </summary>
        /// <param name="consumptionPay"></param>
        public int Insert(ConsumptionPay consumptionPay)
        {
            return consumptionPayDAL.Insert(consumptionPay);
        }
        /// <summary>
        /// 修改原支付信息
        /// </summary>
        /// <param name="consumptionID"></param>
        /// <param name="pay"></param>
        /// <param name="payWay"></param>
        /// <returns></returns>
        public int Update(string consumptionID, float pay,string payWay)
        {
            return consumptionPayDAL.Update(consumptionID,pay,payWay);
        }
        /// <summary>
        /// 退费
        /// </summary>
        /// <param name="consumptionID"></param>
        /// <param name="pay"></param>
        public void ReturnPay(string consumptionID, float pay)
        {
            // The refund walks the payment rows in the order the DAL returns them, emptying rows
            // until what is left fits inside one row. Example: rows of 30 and 50 with a refund of
            // 40 set the first to 0, leaving 10, then set the second to 40 and stop. If the refund
            // exceeds the total, every row ends at 0 and the rest is not recorded.
            DataTable returnPayTable = consumptionPayDAL.GetConsumptionPay(consumptionID);
            foreach (DataRow row in returnPayTable.Rows)
            {
                float old_Pay = float.Parse(row["Pay"].ToString());
                string payWay = row["PayWay"].ToString();
                //不够退
                if (old_Pay <= pay)
                {
                    // A row equal to the remaining refund is also zeroed, and the loop continues
                    // with 0 left to return.
                    pay -= old_Pay;
                    consumptionPayDAL.Update(consumptionID, 0, payWay);
                }
                else//够退的
                {
                    old_Pay -= pay;
                    consumptionPayDAL.Update(consumptionID, old_Pay, payWay);
                    break;
                }
            }
        }
        /// <summary>
        /// 获取药的实付
        /// </summary>
        /// <param name="date"></param>
        /// <param name="worker"></param>
        /// <returns></returns>
        public DataTable GetPayMdc(DateTime date,string worker)
        {
            // Only IDs starting with X match. The date is formatted in the current culture at
            // midnight, a null worker becomes empty, and single quotes in the name are doubled so
            // the value stays inside its quoted literal.
            string where = string.Format("where ID like 'X%'and PayDate=Cdate('{0}') and Consumption.Worker='{1}'", date.Date, (worker ?? "").Replace("'", "''"));
            return consumptionPayDAL.GetPay(where);
        }
        /// <summary>
        /// 中药实付
        /// </summary>
        /// <param name="date"></param>
        /// <param name="worker"></param>
        /// <returns></returns>
        public DataTable GetPayChsMdc(DateTime date, string worker)
        {
            // Same filter as GetPayMdc, but for IDs starting with Z.
            string where = string.Format("where ID like 'Z%'and PayDate=Cdate('{0}') and Consumption.Worker='{1}'", date.Date, (worker ?? "").Replace("'", "''"));
            return consumptionPayDAL.GetPay(where);
        }
        /// <summary>
        /// 备份ConsumptionPay数据，一律采用临时表存放
        /// </summary>
        public int BackUpCurBatch()
        {
            return consumptionPayDAL.BackUpCurBatch();
        }

        /// <summary>
        /// 恢复ConsumptionPay数据，从临时表中用INSERT INTO命令导入ConsumptionPay
        /// </summary>
        public int RestoreCurBatch()
        {
            return consumptionPayDAL.RestoreCurBatch();
        }

        /// <summary>
        /// 删除临时表
        /// </summary>
        public int DropCurBatch()
        {
            return consumptionPayDAL.DropCurBatch();
        }
        #endregion
    }
}
