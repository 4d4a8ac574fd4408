/*
 * Records which contact shop code belongs to a consumption, and can copy the whole OutContactShop
 * table into OutContactShopTemp and bring it back. RestoreCurBatch needs the table that
 * BackUpCurBatch creates, and DropCurBatch removes it again.
 */
using System;
using System.Data;
using System.Data.OleDb;
using CalmeVik.BRIMETEC.DBUtility;

namespace CalmeVik.BRIMETEC.DAL
{
    ///<summary>
    ///药品零售微机接口：消费单与联系店铺OutContactShop的数据访问
    ///</summary>
    public class OutContactShopDAL
    {
        private static OleDbParameter P(string name, object value)
        {
            // Null becomes DBNull.Value; placeholders bind by position, so argument order must
            // follow the SQL.
            return new OleDbParameter(name, value ?? DBNull.Value);
        }

        ///<summary>
        /// 插入
        ///</summary>
        public int Insert(string consumptionID, string contactShopCode)
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "insert into OutContactShop(ConsumptionID,ContactShopCode) values(?,?)",
                P("@ConsumptionID", consumptionID), P("@ContactShopCode", contactShopCode));
        }

        ///<summary>
        /// 清空
        ///</summary>
        public int Delete()
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "delete from OutContactShop", null);
        }

        ///<summary>
        /// 备份到临时表OutContactShopTemp
        ///</summary>
        public int BackUpCurBatch()
        {
            // select into creates OutContactShopTemp, so that table must not exist yet. Running
            // DropCurBatch first lets another backup run.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "select * into OutContactShopTemp from OutContactShop", null);
        }

        ///<summary>
        /// 从临时表用INSERT INTO导回
        ///</summary>
        public int RestoreCurBatch()
        {
            // select * relies on both tables having the same columns in the same order, which
            // holds while the temp table is the copy made by BackUpCurBatch.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "insert into OutContactShop select * from OutContactShopTemp", null);
        }

        ///<summary>
        /// 删除临时表
        ///</summary>
        public int DropCurBatch()
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "drop table OutContactShopTemp", null);
        }
    }
}
