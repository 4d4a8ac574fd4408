/*
 * Reads and writes RegisterPrescribe rows, keyed by ConsumptionID, and reads the retail lines of a
 * consumption together with their batch details. Insert and Update share one parameter array,
 * whose order matches both statements with ConsumptionID last. BackUpCurBatch, RestoreCurBatch and
 * DropCurBatch work together through the table RegisterPrescribeTemp. The backup creates that
 * table, the restore appends its rows back, and the drop removes it. The two batch queries join
 * retail lines to batch rows on item and stock-in date.
 */
using System;
using System.Data;
using System.Data.OleDb;
using CalmeVik.BRIMETEC.DBUtility;
using CalmeVik.BRIMETEC.Model;

namespace CalmeVik.BRIMETEC.DAL
{
    ///<summary>
    ///消费登记单RegisterPrescribe的数据访问，键为消费单号ConsumptionID
    ///</summary>
    public class RegisterPrescribeDAL
    {
        private static OleDbParameter P(string name, object value)
        {
            return new OleDbParameter(name, value ?? DBNull.Value);
        }

        ///<summary>
        /// 备份到临时表RegisterPrescribeTemp
        ///</summary>
        public int BackUpCurBatch()
        {
            // "select into" creates RegisterPrescribeTemp, so the table must not already exist.
            // DropCurBatch has to run before another backup.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "select * into RegisterPrescribeTemp from RegisterPrescribe", null);
        }

        ///<summary>
        /// 从临时表用INSERT INTO导回
        ///</summary>
        public int RestoreCurBatch()
        {
            // Appends without clearing RegisterPrescribe first. Rows still in the table stay
            // beside the restored copies, so calling Delete() first gives an exact restore.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "insert into RegisterPrescribe select * from RegisterPrescribeTemp", null);
        }

        ///<summary>
        /// 删除临时表
        ///</summary>
        public int DropCurBatch()
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "drop table RegisterPrescribeTemp", null);
        }

        ///<summary>
        /// 删除所有登记单
        ///</summary>
        public int Delete()
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "delete from RegisterPrescribe", null);
        }

        ///<summary>
        /// 插入
        ///</summary>
        public int Insert(RegisterPrescribe registerPrescribe)
        {
            // Memo is bracketed because it is a reserved word in the SQL dialect.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "insert into RegisterPrescribe(Name,Sex,Age,Telephone,Address,RegDate,RegAddress,RegPartType,"
                + "Doctor,Checker,Taker,Illness,[Memo],ConsumptionID) values(?,?,?,?,?,?,?,?,?,?,?,?,?,?)", Parameters(registerPrescribe));
        }

        ///<summary>
        /// 按消费单号修改
        ///</summary>
        public int Update(RegisterPrescribe registerPrescribe)
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "update RegisterPrescribe set Name=?,Sex=?,Age=?,Telephone=?,Address=?,RegDate=?,RegAddress=?,"
                + "RegPartType=?,Doctor=?,Checker=?,Taker=?,Illness=?,[Memo]=? where ConsumptionID=?", Parameters(registerPrescribe));
        }

        /// <summary>
        /// The array order is positional for both Insert and Update. ConsumptionID must stay last,
        /// where it fills the key column in both statements.
        /// </summary>
        private static OleDbParameter[] Parameters(RegisterPrescribe r)
        {
            return new OleDbParameter[] { P("@Name", r.Name), P("@Sex", r.Sex), P("@Age", r.Age), P("@Telephone", r.Telephone), P("@Address", r.Address),
                P("@RegDate", r.RegDate), P("@RegAddress", r.RegAddress), P("@RegPartType", r.RegPartType), P("@Doctor", r.Doctor), P("@Checker", r.Checker),
                P("@Taker", r.Taker), P("@Illness", r.Illness), P("@Memo", r.Memo), P("@ConsumptionID", r.ConsumptionID) };
        }

        ///<summary>
        /// 消费单的登记单
        ///</summary>
        public DataTable GetRegisterPrescribe(string id)
        {
            return SQLHelper.ExecuteDataTable("select * from RegisterPrescribe where ConsumptionID=?", P("@ConsumptionID", id));
        }

        ///<summary>
        /// 按消费单号删除
        ///</summary>
        public int Delete(string id)
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "delete from RegisterPrescribe where ConsumptionID=?", P("@ConsumptionID", id));
        }

        ///<summary>
        /// 消费单的西药零售明细及其批次（批号、生产日期、有效期）
        ///</summary>
        public DataTable GetRetailBatch(string consumptionID)
        {
            // The left join keeps every retail line even when no batch row matches. In that case
            // BatchNumber, ProductionDate and EffectiveDate come back NULL. The join matches on
            // both BarCode and InStorageDate. If several batch rows share that pair, the retail
            // line is repeated once for each.
            return SQLHelper.ExecuteDataTable("select Retail.BarCode,(select Name from MdcRoom where MdcRoom.BarCode=Retail.BarCode) as Name,Retail.[Count],Retail.UnitCode,"
                + "Retail.OutPrice,Retail.Discount,Retail.RetailDate,Retail.InStorageDate,MdcBatch.BatchNumber,MdcBatch.ProductionDate,MdcBatch.EffectiveDate "
                + "from Retail left join MdcBatch on (Retail.BarCode=MdcBatch.BarCode and Retail.InStorageDate=MdcBatch.InStorageDate) "
                + "where Retail.ConsumptionID=? order by Retail.BarCode", P("@ConsumptionID", consumptionID));
        }

        ///<summary>
        /// 消费单的中药零售明细及其批次
        ///</summary>
        public DataTable GetRetailChsBatch(string consumptionID)
        {
            // Mirrors GetRetailBatch for the Chinese-medicine tables. The item key here is
            // ChsMdcID, matched against MdcChsRoom.ID and MdcChsBatch.ID.
            return SQLHelper.ExecuteDataTable("select RetailChs.ChsMdcID,(select Name from MdcChsRoom where MdcChsRoom.ID=RetailChs.ChsMdcID) as Name,RetailChs.[Count],RetailChs.UnitCode,"
                + "RetailChs.OutPrice,RetailChs.Discount,RetailChs.RetailDate,RetailChs.InStorageDate,MdcChsBatch.BatchNumber,MdcChsBatch.ProductionDate,MdcChsBatch.EffectiveDate "
                + "from RetailChs left join MdcChsBatch on (RetailChs.ChsMdcID=MdcChsBatch.ID and RetailChs.InStorageDate=MdcChsBatch.InStorageDate) "
                + "where RetailChs.ConsumptionID=? order by RetailChs.ChsMdcID", P("@ConsumptionID", consumptionID));
        }
    }
}
