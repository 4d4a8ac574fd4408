/*
 * Reads and writes RetailFees, the lines of a fee bill keyed by FeesID. Each line's ItemID is
 * either a fee item code or a medicine consumption ID. GetRetailFeesMdc separates the two by the
 * length of ItemID. ReturnRetailFees lowers the Price of the lines that carry a consumption ID.
 * Cleanup deletes either the whole table or the lines paid before a cutoff.
 */
using System;
using System.Data;
using System.Data.OleDb;
using CalmeVik.BRIMETEC.DBUtility;
using CalmeVik.BRIMETEC.Model;

namespace CalmeVik.BRIMETEC.DAL
{
    /// <summary>
    /// RetailFees数据访问类：收费单明细(ItemID为收费项目编号，或西药/中药消费ID)
    /// </summary>
    public class RetailFeesDAL
    {
        /// <summary>
        /// Keeps no state. Each call goes through SQLHelper.
        /// </summary>
        public RetailFeesDAL()
        {
        }

        /// <summary>
        /// 零单退款：从消费conpID的明细单价中减去pay
        /// </summary>
        public int ReturnRetailFees(string conpID, float pay)
        {
            // Subtracts pay from Price on every line whose ItemID equals conpID. If the ID appears
            // on several lines, each one is reduced. pay goes first because its "?" comes first in
            // the statement.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "update RetailFees set Price=Price-? where ItemID=?",
                new OleDbParameter("@Price", pay), new OleDbParameter("@ItemID", conpID ?? string.Empty));
        }

        /// <summary>
        /// 收费单feesID中的药品消费明细(ItemID为消费ID，不是收费项目编号)
        /// </summary>
        public DataTable GetRetailFeesMdc(string feesID)
        {
            // Keeps only ItemIDs longer than three characters. The class comment treats those as
            // consumption IDs rather than fee item codes.
            return SQLHelper.ExecuteDataTable("select * from RetailFees where FeesID=? and len(ItemID)>3", new OleDbParameter("@FeesID", feesID ?? string.Empty));
        }

        /// <summary>
        /// 详细费用conpID所在的明细(FeesID为收费单号)
        /// </summary>
        public DataTable GetRetailFeesByMdc(string conpID)
        {
            // Returns every line carrying this ItemID. The FeesID of each row gives the bill it
            // belongs to.
            return SQLHelper.ExecuteDataTable("select * from RetailFees where ItemID=?", new OleDbParameter("@ItemID", conpID ?? string.Empty));
        }

        /// <summary>
        /// 初始化零售费用表
        /// </summary>
        public int Delete()
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "delete from RetailFees");
        }

        /// <summary>
        /// 删除指定时间以前的数据
        /// </summary>
        public int DeleteDateBefore(DateTime date)
        {
            // The comparison is strict, so lines paid exactly at date are kept.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "delete from RetailFees where PayDate<?", new OleDbParameter("@PayDate", date));
        }

        /// <summary>
        /// 新增零售费用表
        /// </summary>
        public int Insert(RetailFees retailFees)
        {
            // The six "?" markers bind in the listed column order. Null FeesID or ItemID is sent
            // as an empty string.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "insert into RetailFees(FeesID,ItemID,Price,[Count],Discount,PayDate) values(?,?,?,?,?,?)",
                new OleDbParameter("@FeesID", retailFees.FeesID ?? string.Empty), new OleDbParameter("@ItemID", retailFees.ItemID ?? string.Empty),
                new OleDbParameter("@Price", retailFees.Price), new OleDbParameter("@Count", retailFees.Count),
                new OleDbParameter("@Discount", retailFees.Discount), new OleDbParameter("@PayDate", retailFees.PayDate));
        }
    }
}
