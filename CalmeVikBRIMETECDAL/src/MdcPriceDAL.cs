/*
 * Maintains MdcPrice, where each row holds one value for a pair of drug bar code and price code.
 * Every statement goes through SQLHelper with positional parameters. Reads return DataTables and
 * writes return affected-row counts. The three CurBatch methods work on MdcPriceTemp in the same
 * backup, restore and drop order that MdcMaintenanceDAL uses.
 */
using System.Data;
using System.Data.OleDb;
using CalmeVik.BRIMETEC.DBUtility;
using CalmeVik.BRIMETEC.Model;

namespace CalmeVik.BRIMETEC.DAL
{
    /// <summary>
    /// 药品价格(MdcPrice)数据访问
    /// </summary>
    public class MdcPriceDAL
    {
        /// <summary>
        /// 修改药品指定价格
        /// </summary>
        public int UpdateMdcPrice(MdcPrice mdcPrice)
        {
            // Matches on bar code and price code together. Returns 0 when that pair has no row,
            // and nothing is inserted in that case.
            string sql = "update MdcPrice set PriceValue=? where BarCode=? and PriceCode=?";
            return SQLHelper.ExecuteNonQuery(CommandType.Text, sql,
                new OleDbParameter("@PriceValue", mdcPrice.PriceValue),
                new OleDbParameter("@BarCode", mdcPrice.BarCode),
                new OleDbParameter("@PriceCode", mdcPrice.PriceCode));
        }

        /// <summary>
        /// 查询药品指定的价格
        /// </summary>
        public DataTable SelectMdcPrice(string barCode, string code)
        {
            // Returns all columns of the matching rows. GetMdcPrice(barCode, priceCode) uses the
            // same filter but returns only the value, named Price.
            string sql = "select * from MdcPrice where BarCode=? and PriceCode=?";
            return SQLHelper.ExecuteDataTable(sql,
                new OleDbParameter("@BarCode", barCode),
                new OleDbParameter("@PriceCode", code));
        }

        public int Insert(MdcPrice mdcPrice)
        {
            // Adds a row without checking whether the pair already exists. Parameters follow the
            // column list: bar code, price code, value.
            string sql = "insert into MdcPrice(BarCode,PriceCode,PriceValue) values(?,?,?)";
            return SQLHelper.ExecuteNonQuery(CommandType.Text, sql,
                new OleDbParameter("@BarCode", mdcPrice.BarCode),
                new OleDbParameter("@PriceCode", mdcPrice.PriceCode),
                new OleDbParameter("@PriceValue", mdcPrice.PriceValue));
        }

        public int Delete()
        {
            // Removes every price of every drug.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "delete from MdcPrice");
        }

        public int Delete(string barCode)
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "delete from MdcPrice where BarCode=?",
                new OleDbParameter("@BarCode", barCode));
        }

        public DataTable GetMdcPrice(string barCode)
        {
            // Returns all prices of one drug, sorted by price code.
            return SQLHelper.ExecuteDataTable("select * from MdcPrice where BarCode=? order by PriceCode",
                new OleDbParameter("@BarCode", barCode));
        }

        /// <summary>
        /// 取药品指定价格类型的价格(列名Price)
        /// </summary>
        public DataTable GetMdcPrice(string barCode, string priceCode)
        {
            return SQLHelper.ExecuteDataTable("select PriceValue as Price from MdcPrice where BarCode=? and PriceCode=?",
                new OleDbParameter("@BarCode", barCode),
                new OleDbParameter("@PriceCode", priceCode));
        }

        /// <summary>
        /// 备份MdcPrice数据到临时表MdcPriceTemp
        /// </summary>
        public int BackUpCurBatch()
        {
            // Creates MdcPriceTemp as a full copy of the table. This fails while an earlier
            // MdcPriceTemp still exists.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "select * into MdcPriceTemp from MdcPrice");
        }

        /// <summary>
        /// 从临时表MdcPriceTemp用INSERT INTO导回MdcPrice
        /// </summary>
        public int RestoreCurBatch()
        {
            // Appends the saved rows by column position. Rows already in MdcPrice stay in place.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "insert into MdcPrice select * from MdcPriceTemp");
        }

        /// <summary>
        /// 删除临时表MdcPriceTemp
        /// </summary>
        public int DropCurBatch()
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "drop table MdcPriceTemp");
        }
    }
}
