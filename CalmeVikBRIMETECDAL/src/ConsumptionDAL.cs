/*
 * Stores consumption records and their guide records in a Jet database through SQLHelper, passing
 * values as positional ? parameters whose order must match the placeholders. Consumption and
 * GuideRecord each have a batch cycle. A backup method copies rows into a new Bak table with
 * select into, Delete empties the live table, Restore inserts the Bak rows back and Drop removes
 * the Bak table. Because select into creates the Bak table, Drop has to run before the next
 * backup. The Consumption backup keeps only one kind of ID, chosen by the Z prefix, while the
 * GuideRecord backup copies every row.
 */
using System;
using System.Data;
using System.Data.OleDb;
using CalmeVik.BRIMETEC.DBUtility;
using CalmeVik.BRIMETEC.Model;

namespace CalmeVik.BRIMETEC.DAL
{
    /// <summary>
    /// Consumption数据访问类：消费记录(X西药、Z中药、C处方、P盘点)及指导员记录GuideRecord
    /// </summary>
    public class ConsumptionDAL
    {
        public ConsumptionDAL()
        {
        }

        /// <summary>
        /// 清空当前批次的数据
        /// </summary>
        public int Delete()
        {
            // Removes every row of Consumption whatever its kind; ConsumptionPay and GuideRecord
            // rows stay until their own delete methods run.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "delete from Consumption");
        }

        /// <summary>
        /// 以subID开头的最大消费ID(MaxID)，没有时为空
        /// </summary>
        public DataTable GetMaxID(string subID)
        {
            // The pattern is subID plus %, so subID "X01" matches "X01", "X0105" and so on. Max on
            // a text ID compares as text, so "X019" beats "X0110". A null subID becomes "%" and
            // matches every ID.
            return SQLHelper.ExecuteDataTable("select max(ID) as MaxID from Consumption where ID like ?", new OleDbParameter("@ID", (subID ?? string.Empty) + "%"));
        }

        /// <summary>
        /// 添加消费
        /// </summary>
        public int Insert(Consumption consumption)
        {
            // Parameter order must follow the column list because Jet binds ? by position; a null
            // ID or Worker is written as empty text.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "insert into Consumption(ID,Cost,RealPay,PayDate,Amount,Worker,IsPrescribe) values(?,?,?,?,?,?,?)",
                new OleDbParameter("@ID", consumption.ID ?? string.Empty), new OleDbParameter("@Cost", consumption.Cost),
                new OleDbParameter("@RealPay", consumption.RealPay), new OleDbParameter("@PayDate", consumption.PayDate),
                new OleDbParameter("@Amount", consumption.Amount), new OleDbParameter("@Worker", consumption.Worker ?? string.Empty),
                new OleDbParameter("@IsPrescribe", consumption.IsPrescribe));
        }

        /// <summary>
        /// 退费后的记录：以退费后的金额、数量改写该消费
        /// </summary>
        public int ReturnConsumption(Consumption consumption)
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "update Consumption set Cost=?,RealPay=?,Amount=? where ID=?",
                new OleDbParameter("@Cost", consumption.Cost), new OleDbParameter("@RealPay", consumption.RealPay),
                new OleDbParameter("@Amount", consumption.Amount), new OleDbParameter("@ID", consumption.ID ?? string.Empty));
        }

        /// <summary>
        /// 备份Consumption数据到临时表ConsumptionBak：isMdc为西药(ID不以Z开头)，否则中药(ID以Z开头)
        /// </summary>
        public int BackUpCurBatch(bool isMdc)
        {
            // With isMdc true the copy keeps IDs like "X001" and "C002" and leaves out "Z003".
            // After Delete and RestoreCurBatch only the copied rows come back, so the other kind
            // is gone from Consumption.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "select * into ConsumptionBak from Consumption where ID " + (isMdc ? "not like" : "like") + " 'Z%'");
        }

        /// <summary>
        /// 从临时表ConsumptionBak用INSERT INTO导入Consumption
        /// </summary>
        public int RestoreCurBatch()
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "insert into Consumption select * from ConsumptionBak");
        }

        /// <summary>
        /// 删除临时表
        /// </summary>
        public int DropCurBatch()
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "drop table ConsumptionBak");
        }

        /// <summary>
        /// 记录指导员
        /// </summary>
        public int InsertGuideRecord(string consumptionID, int guider)
        {
            // A null consumptionID is stored as empty text.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "insert into GuideRecord(ConsumptionID,Guider) values(?,?)",
                new OleDbParameter("@ConsumptionID", consumptionID ?? string.Empty), new OleDbParameter("@Guider", guider));
        }

        /// <summary>
        /// 删除指导员
        /// </summary>
        public int DeleteGuideRecord()
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "delete from GuideRecord");
        }

        /// <summary>
        /// 备份指导员到临时表GuideRecordBak
        /// </summary>
        public int BackUpCurBatchGuideRecord()
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "select * into GuideRecordBak from GuideRecord");
        }

        /// <summary>
        /// 恢复指导员
        /// </summary>
        public int RestoreCurBatchGuideRecord()
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "insert into GuideRecord select * from GuideRecordBak");
        }

        /// <summary>
        /// 删除指导员临时表
        /// </summary>
        public int DropCurBatchGuideRecord()
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "drop table GuideRecordBak");
        }
    }
}
