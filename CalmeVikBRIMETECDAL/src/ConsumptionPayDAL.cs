/*
 * Records how much of each consumption was paid by each pay way, and reports per-way totals joined
 * with Consumption and BaseInfo names. Rows are written with Insert and changed with Update. They
 * take part in the same backup, delete, restore and drop cycle as Consumption, using the
 * ConsumptionPayBak table.
 */
using System;
using System.Data;
using System.Data.OleDb;
using CalmeVik.BRIMETEC.DBUtility;
using CalmeVik.BRIMETEC.Model;

namespace CalmeVik.BRIMETEC.DAL
{
    /// <summary>
    /// ConsumptionPay数据访问类：消费的各支付方式金额
    /// </summary>
    public class ConsumptionPayDAL
    {
        public ConsumptionPayDAL()
        {
        }

        /// <summary>
        /// 清空当前批次的消费支付
        /// </summary>
        public int Delete()
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "delete from ConsumptionPay");
        }

        /// <summary>
        /// 添加消费支付
        /// </summary>
        public int Insert(ConsumptionPay consumptionPay)
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "insert into ConsumptionPay(ConsumptionID,Pay,PayWay) values(?,?,?)",
                new OleDbParameter("@ConsumptionID", consumptionPay.ConsumptionID ?? string.Empty), new OleDbParameter("@Pay", consumptionPay.Pay),
                new OleDbParameter("@PayWay", consumptionPay.PayWay ?? string.Empty));
        }

        /// <summary>
        /// 修改原支付信息
        /// </summary>
        public int Update(string consumptionID, float pay, string payWay)
        {
            // Matches on both ConsumptionID and PayWay, so only the amount changes; when the
            // consumption has no row for that pay way, nothing is added. Parameters follow the
            // placeholders: Pay, then ConsumptionID, then PayWay.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "update ConsumptionPay set Pay=? where ConsumptionID=? and PayWay=?",
                new OleDbParameter("@Pay", pay), new OleDbParameter("@ConsumptionID", consumptionID ?? string.Empty),
                new OleDbParameter("@PayWay", payWay ?? string.Empty));
        }

        /// <summary>
        /// 一次消费的支付记录(Pay、PayWay)，按录入顺序
        /// </summary>
        public DataTable GetConsumptionPay(string consumptionID)
        {
            return SQLHelper.ExecuteDataTable("select ConsumptionID,Pay,PayWay from ConsumptionPay where ConsumptionID=?", new OleDbParameter("@ConsumptionID", consumptionID ?? string.Empty));
        }

        /// <summary>
        /// 按支付方式汇总实付(PayWay、PayWayName、PaySum)：where以where开头，可用ID、PayDate、Consumption.Worker
        /// </summary>
        public DataTable GetPay(string where)
        {
            // where is pasted in as given, between the joins and group by, so it must be empty or
            // start with "where". The left outer join keeps pay ways that have no BaseInfo row
            // with MdsType 'C' and NodeType 'JS', and for those PayWayName is null. Two pays of 10
            // and 5 under the same way give one row with PaySum 15.
            return SQLHelper.ExecuteDataTable("select ConsumptionPay.PayWay,BaseInfo.Name as PayWayName,sum(ConsumptionPay.Pay) as PaySum"
                + " from (Consumption inner join ConsumptionPay on Consumption.ID=ConsumptionPay.ConsumptionID)"
                + " left outer join BaseInfo on (ConsumptionPay.PayWay=BaseInfo.Code and BaseInfo.MdsType='C' and BaseInfo.NodeType='JS') "
                + where + " group by ConsumptionPay.PayWay,BaseInfo.Name");
        }

        /// <summary>
        /// 备份ConsumptionPay数据到临时表ConsumptionPayBak
        /// </summary>
        public int BackUpCurBatch()
        {
            // Copies every row, with no filter on the consumption ID.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "select * into ConsumptionPayBak from ConsumptionPay");
        }

        /// <summary>
        /// 从临时表ConsumptionPayBak用INSERT INTO导入ConsumptionPay
        /// </summary>
        public int RestoreCurBatch()
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "insert into ConsumptionPay select * from ConsumptionPayBak");
        }

        /// <summary>
        /// 删除临时表
        /// </summary>
        public int DropCurBatch()
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "drop table ConsumptionPayBak");
        }
    }
}
