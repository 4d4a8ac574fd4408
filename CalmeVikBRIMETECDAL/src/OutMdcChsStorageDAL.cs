/*
 * Reads and writes rows of Chinese medicine ID, sale price and sold count in OutMdcChsStorage
 * through SQLHelper. The ? placeholders bind by position, so each ChsParameters.Of call lists its
 * values in placeholder order.
 */
using System.Data;
using CalmeVik.BRIMETEC.DBUtility;

namespace CalmeVik.BRIMETEC.DAL
{
    /// <summary>
    /// 中药出库单明细（OutMdcChsStorage）数据访问
    /// </summary>
    public class OutMdcChsStorageDAL
    {
        public DataTable GetOutMdcChsStorage()
        {
            // Rows come back sorted by ChsMdcID.
            return SQLHelper.ExecuteDataTable("select ChsMdcID,OutPrice,SellCount from OutMdcChsStorage order by ChsMdcID");
        }

        public int Insert(string chsMdcID, float outPrice, int sellCount)
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "insert into OutMdcChsStorage(ChsMdcID,OutPrice,SellCount) values(?,?,?)",
                ChsParameters.Of(chsMdcID, outPrice, sellCount));
        }

        public int Update(string chsMdcID, float outPrice, int sellCount)
        {
            // Values are passed as outPrice, sellCount, chsMdcID to follow the set list and then
            // the where clause, unlike Insert's order. Existing values are overwritten, not added
            // to.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "update OutMdcChsStorage set OutPrice=?,SellCount=? where ChsMdcID=?",
                ChsParameters.Of(outPrice, sellCount, chsMdcID));
        }

        public int Delete(string chsMdcID)
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "delete from OutMdcChsStorage where ChsMdcID=?", ChsParameters.Of(chsMdcID));
        }

        public int Delete()
        {
            // With no where clause, every row is removed.
            return SQLHelper.ExecuteNonQuery("delete from OutMdcChsStorage");
        }
    }
}
