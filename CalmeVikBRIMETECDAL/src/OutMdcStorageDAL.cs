/*
 * Stores a sale price and sold count per drug bar code in OutMdcStorage. Each positional ?
 * placeholder gets a plain OleDbParameter built inline.
 */
using System.Data;
using System.Data.OleDb;
using CalmeVik.BRIMETEC.DBUtility;

namespace CalmeVik.BRIMETEC.DAL
{
    /// <summary>
    /// 药品出库单(OutMdcStorage)数据访问
    /// </summary>
    public class OutMdcStorageDAL
    {
        public int Delete()
        {
            // With no where clause, every row is removed.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "delete from OutMdcStorage");
        }

        public int Delete(string barCode)
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "delete from OutMdcStorage where BarCode=?",
                new OleDbParameter("@BarCode", barCode));
        }

        public DataTable GetOutMdcStorage()
        {
            // There is no order by, so rows come back in whatever order the database returns.
            return SQLHelper.ExecuteDataTable("select BarCode,OutPrice,SellCount from OutMdcStorage");
        }

        /// <summary>
        /// 添加出售额
        /// </summary>
        public int Insert(string barCode, float outPrice, int sellCount)
        {
            // Adds a row; Update changes the values for an existing bar code instead.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "insert into OutMdcStorage(BarCode,OutPrice,SellCount) values(?,?,?)",
                new OleDbParameter("@BarCode", barCode),
                new OleDbParameter("@OutPrice", outPrice),
                new OleDbParameter("@SellCount", sellCount));
        }

        /// <summary>
        /// 修改出售额
        /// </summary>
        public int Update(string barCode, float outPrice, int sellCount)
        {
            // Parameters follow placeholder order, with the set list first and the bar code last
            // for the where clause, since names are not used for binding. Both values are
            // overwritten for every row with that bar code.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "update OutMdcStorage set OutPrice=?,SellCount=? where BarCode=?",
                new OleDbParameter("@OutPrice", outPrice),
                new OleDbParameter("@SellCount", sellCount),
                new OleDbParameter("@BarCode", barCode));
        }
    }
}
