/*
 * Keeps one price value per pair of drug ID and price code in MdcChsPrice, with updates and
 * single-price lookups keyed by that pair. SelectMdcChsPrice treats an empty id or code as no
 * filter. The backup methods copy the table to MdcChsPriceTemp, copy it back and drop the temp
 * table, in that order.
 */
using System.Data;
using CalmeVik.BRIMETEC.DBUtility;
using CalmeVik.BRIMETEC.Model;

namespace CalmeVik.BRIMETEC.DAL
{
    /// <summary>
    /// 中药各价格类型的价格（MdcChsPrice）数据访问
    /// </summary>
    public class MdcChsPriceDAL
    {
        public int UpdateMdcChsPrice(MdcChsPrice mdcPrice)
        {
            // Changes only an existing pair; when none exists nothing is inserted and 0 is
            // returned.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "update MdcChsPrice set PriceValue=? where ChsMdcID=? and PriceCode=?",
                ChsParameters.Of(mdcPrice.PriceValue, mdcPrice.ChsMdcID, mdcPrice.PriceCode));
        }

        /// <summary>
        /// 某药品或某价格类型的价格；空的 id 或 code 不作限制
        /// </summary>
        public DataTable SelectMdcChsPrice(string id, string code)
        {
            // Each value is passed twice because every ? takes its own argument in order. Example:
            // id "" and code "01" drop the drug condition and return price code "01" for all
            // drugs.
            return SQLHelper.ExecuteDataTable("select ChsMdcID,PriceCode,PriceValue from MdcChsPrice where (ChsMdcID=? or ?='') and (PriceCode=? or ?='')"
                + " order by ChsMdcID,PriceCode", ChsParameters.Of(id, id, code, code));
        }

        public int Insert(MdcChsPrice mdcPrice)
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "insert into MdcChsPrice(ChsMdcID,PriceCode,PriceValue) values(?,?,?)",
                ChsParameters.Of(mdcPrice.ChsMdcID, mdcPrice.PriceCode, mdcPrice.PriceValue));
        }

        public int Delete()
        {
            return SQLHelper.ExecuteNonQuery("delete from MdcChsPrice");
        }

        public int Delete(string chsMdcID)
        {
            // Removes every price type of one drug.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "delete from MdcChsPrice where ChsMdcID=?", ChsParameters.Of(chsMdcID));
        }

        public DataTable GetMdcChsPrice(string chsMdcID)
        {
            return SQLHelper.ExecuteDataTable("select ChsMdcID,PriceCode,PriceValue from MdcChsPrice where ChsMdcID=? order by PriceCode",
                ChsParameters.Of(chsMdcID));
        }

        /// <summary>
        /// 某药品某价格类型的价格（列 Price）
        /// </summary>
        public DataTable GetMdcChsPrice(string chsMdcID, string priceCode)
        {
            // Empty table when the drug has no price of that code.
            return SQLHelper.ExecuteDataTable("select PriceValue as Price from MdcChsPrice where ChsMdcID=? and PriceCode=?",
                ChsParameters.Of(chsMdcID, priceCode));
        }

        #region 当前批次备份：临时表 MdcChsPriceTemp
        public int BackUpCurBatch()
        {
            // select into creates the temp table, so it must not exist yet.
            return SQLHelper.ExecuteNonQuery("select * into MdcChsPriceTemp from MdcChsPrice");
        }

        public int RestoreCurBatch()
        {
            // Appends without clearing MdcChsPrice, relying on the same column order in both
            // tables.
            return SQLHelper.ExecuteNonQuery("insert into MdcChsPrice select * from MdcChsPriceTemp");
        }

        public int DropCurBatch()
        {
            return SQLHelper.ExecuteNonQuery("drop table MdcChsPriceTemp");
        }
        #endregion
    }
}
