/*
 * Works on the ItemFees table of fee records: it inserts payments, reduces a payment in place for
 * refunds, sums payments by payment method, finds the largest ID under a prefix and purges old
 * rows. All statements go through SQLHelper with positional ? parameters, and null strings are
 * bound as empty strings.
 */
using System;
using System.Data;
using System.Data.OleDb;
using CalmeVik.BRIMETEC.DBUtility;
using CalmeVik.BRIMETEC.Model;

namespace CalmeVik.BRIMETEC.DAL
{
    /// <summary>
    /// ItemFees数据访问类：收费单(病历详细)
    /// </summary>
    public class ItemFeesDAL
    {
        public ItemFeesDAL()
        {
        }

        /// <summary>
        /// 退费：从收费单itemID的金额中减去pay
        /// </summary>
        public int ReturnItemFees(string itemID, float pay)
        {
            // The subtraction happens inside the UPDATE, using the stored value, so no separate
            // read is needed. Parameters follow placeholder order: the amount first, then the ID.
            // A negative pay increases the amount. An unknown ID changes no row.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "update ItemFees set Pay=Pay-? where ID=?",
                new OleDbParameter("@Pay", pay), new OleDbParameter("@ID", itemID ?? string.Empty));
        }

        /// <summary>
        /// 取得详细费用总和：按支付方式汇总(PayWayName、PaySum)，sqlWhere以where开头，可用ItemFees的列名
        /// </summary>
        public DataTable GetItemFeesPaySum(string sqlWhere)
        {
            // The sqlWhere text is inserted unchanged between the join and GROUP BY, so it must be
            // empty or start with "where". The LEFT OUTER JOIN keeps fees whose PayWay has no
            // matching BaseInfo entry; those rows are summed under a null PayWayName.
            return SQLHelper.ExecuteDataTable("select BaseInfo.Name as PayWayName,sum(ItemFees.Pay) as PaySum from ItemFees left outer join BaseInfo"
                + " on (ItemFees.PayWay=BaseInfo.Code and BaseInfo.MdsType='C' and BaseInfo.NodeType='JS') " + sqlWhere + " group by ItemFees.PayWay,BaseInfo.Name");
        }

        /// <summary>
        /// 删除指定时间以前的数据
        /// </summary>
        public int DeleteDateBefore(DateTime date)
        {
            // The comparison is strict, so rows dated exactly at date are kept.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "delete from ItemFees where PayDate<?", new OleDbParameter("@PayDate", date));
        }

        /// <summary>
        /// 清空表格
        /// </summary>
        public int Delete()
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "delete from ItemFees");
        }

        /// <summary>
        /// 以subPreID开头的最大ID(MaxID)，没有时为空
        /// </summary>
        public DataTable GetMaxID(string subPreID)
        {
            // The aggregate without GROUP BY returns a single row, whose MaxID is null when
            // nothing matches. For example, "A01" is sent as "A01%". A null prefix becomes "%",
            // which takes the maximum over all IDs.
            return SQLHelper.ExecuteDataTable("select max(ID) as MaxID from ItemFees where ID like ?", new OleDbParameter("@ID", (subPreID ?? string.Empty) + "%"));
        }

        /// <summary>
        /// 插入病历详细表数据
        /// </summary>
        public int Insert(ItemFees itemFees)
        {
            // The six parameters follow the column list order, from ID through PatientName.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "insert into ItemFees(ID,Pay,PayDate,Worker,PayWay,PatientName) values(?,?,?,?,?,?)",
                new OleDbParameter("@ID", itemFees.ID ?? string.Empty), new OleDbParameter("@Pay", itemFees.Pay),
                new OleDbParameter("@PayDate", itemFees.PayDate), new OleDbParameter("@Worker", itemFees.Worker ?? string.Empty),
                new OleDbParameter("@PayWay", itemFees.PayWay ?? string.Empty), new OleDbParameter("@PatientName", itemFees.PatientName ?? string.Empty));
        }
    }
}
