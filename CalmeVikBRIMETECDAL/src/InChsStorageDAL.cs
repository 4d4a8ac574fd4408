/*
 * Keeps Chinese-medicine items waiting to be stored, grouped by InStorageID, in InChsStorage. All
 * values go through ChsParameters.Of, so null strings become empty text and DateTime values are
 * sent as dates. Queries read through SelectView, which adds type, unit, area, supplier and
 * factory names from BaseInfo. A row is identified by ChsMdcID, Name and InStorageID together; the
 * updates, the three-argument Delete and IsExistName all use that key.
 */
using System.Data;
using CalmeVik.BRIMETEC.DAL.Properties;
using CalmeVik.BRIMETEC.DBUtility;
using CalmeVik.BRIMETEC.Model;

namespace CalmeVik.BRIMETEC.DAL
{
    /// <summary>
    /// 待入库的中药（InChsStorage，按入库单号 InStorageID 分组）数据访问
    /// </summary>
    public class InChsStorageDAL
    {
        /// <summary>
        /// Each name is a correlated BaseInfo subquery; the trailing space lets callers append
        /// their where clause.
        /// </summary>
        private const string SelectView =
            "SELECT (select Name from BaseInfo Where (MdsType='Z' and NodeType='FL' and Code=InChsStorage.TypeCode)) as Type,"
            + " (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=InChsStorage.UnitCode)) as Unit,"
            + " (select Name from BaseInfo Where (MdsType='Z' and NodeType='CD' and Code=InChsStorage.ProductionAreaCode)) as ProductionArea,"
            + " (select Name from BaseInfo Where (MdsType='Z' and NodeType='GY' and Code=InChsStorage.SupplyFactoryCode)) as SupplyFactory,"
            + " (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=InChsStorage.ProductionFactoryCode)) as ProductionFactory,"
            + " ChsMdcID,TypeCode,Name,ChsCode,Price,[Count],UnitCode,Standards,ProductionAreaCode,SupplyFactoryCode,InStorageID,InDate,"
            + "Worker,BatchNumber,ProductionDate,EffectiveDate,ProductionFactoryCode,Location FROM InChsStorage ";

        /// <summary>
        /// Lists the same 18 columns in the same order as Values, so the result of Values fills
        /// these placeholders one to one.
        /// </summary>
        private const string SetColumns =
            "ChsMdcID=?,TypeCode=?,Name=?,ChsCode=?,Price=?,[Count]=?,UnitCode=?,Standards=?,ProductionAreaCode=?,SupplyFactoryCode=?,"
            + "InStorageID=?,InDate=?,Worker=?,BatchNumber=?,ProductionDate=?,EffectiveDate=?,ProductionFactoryCode=?,Location=?";

        private static object[] Values(InChsStorage s)
        {
            return new object[] { s.ChsMdcID, s.TypeCode, s.Name, s.ChsCode, s.Price, s.Count, s.UnitCode, s.Standards,
                s.ProductionAreaCode, s.SupplyFactoryCode, s.InStorageID, s.InDate, s.Worker, s.BatchNumber, s.ProductionDate,
                s.EffectiveDate, s.ProductionFactoryCode, s.Location };
        }

        /// <summary>
        /// Puts the key values after the column values: 18 values plus 3 keys give 21 parameters,
        /// in the order of the set list and then the where clause.
        /// </summary>
        private static object[] Append(object[] values, params object[] key)
        {
            object[] all = new object[values.Length + key.Length];
            values.CopyTo(all, 0);
            key.CopyTo(all, values.Length);
            return all;
        }

        public int Delete(string id)
        {
            // Removes every item of one InStorageID; a null id matches rows whose InStorageID is
            // empty text.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "delete from InChsStorage where InStorageID=?", ChsParameters.Of(id));
        }

        public DataTable GetInChsStorageByID(string id)
        {
            SQLHelper.SetOpenDBTime(Settings.Default.InChsStorageTime);
            // Passes the InChsStorageTime setting to SetOpenDBTime first; GetInChsStorage(string)
            // runs this same query.
            return SQLHelper.ExecuteDataTable(SelectView + " where InStorageID=? order by TypeCode,ChsMdcID", ChsParameters.Of(id));
        }

        public DataTable GetInChsStorageByCode(string chsCode, string id)
        {
            // Prefix match on chsCode within one InStorageID; a null chsCode becomes "%" and
            // returns the whole group.
            return SQLHelper.ExecuteDataTable(SelectView + " where ChsCode like ? and InStorageID=? order by ChsCode", ChsParameters.Of(chsCode + "%", id));
        }

        public DataTable GetInChsStorage(string id)
        {
            SQLHelper.SetOpenDBTime(Settings.Default.InChsStorageTime);
            return SQLHelper.ExecuteDataTable(SelectView + " where InStorageID=? order by TypeCode,ChsMdcID", ChsParameters.Of(id));
        }

        public DataTable GetInChsStorage(string typeCode, string id)
        {
            return SQLHelper.ExecuteDataTable(SelectView + " where TypeCode=? and InStorageID=? order by ChsMdcID", ChsParameters.Of(typeCode, id));
        }

        public int Insert(InChsStorage inChsStorage)
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text,
                "insert into InChsStorage(ChsMdcID,TypeCode,Name,ChsCode,Price,[Count],UnitCode,Standards,ProductionAreaCode,SupplyFactoryCode,"
                + "InStorageID,InDate,Worker,BatchNumber,ProductionDate,EffectiveDate,ProductionFactoryCode,Location)"
                + " values(?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?)",
                ChsParameters.Of(Values(inChsStorage)));
        }

        /// <summary>
        /// 按实体自身的药品ID、名称、入库单号修改
        /// </summary>
        public int Update(InChsStorage inChsStorage)
        {
            // The key is taken from the entity itself, so the key columns are rewritten with their
            // own values. An entity whose ChsMdcID, Name or InStorageID was changed matches no
            // row.
            return SQLHelper.ExecuteNonQuery(CommandType.Text,
                "update InChsStorage set " + SetColumns + " where ChsMdcID=? and Name=? and InStorageID=?",
                ChsParameters.Of(Append(Values(inChsStorage), inChsStorage.ChsMdcID, inChsStorage.Name, inChsStorage.InStorageID)));
        }

        /// <summary>
        /// 按原入库单号、原药品ID、原名称修改
        /// </summary>
        public int Update(InChsStorage inChsStorage, string inStorageID, string id, string name)
        {
            // The arguments arrive as inStorageID, id, name but are appended as id, name,
            // inStorageID to follow the where clause. Because the key is passed apart from the
            // entity, this overload can move an item to a new ID, name or InStorageID.
            return SQLHelper.ExecuteNonQuery(CommandType.Text,
                "update InChsStorage set " + SetColumns + " where ChsMdcID=? and Name=? and InStorageID=?",
                ChsParameters.Of(Append(Values(inChsStorage), id, name, inStorageID)));
        }

        public int Delete(string chsMdcID, string name, string id)
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "delete from InChsStorage where ChsMdcID=? and Name=? and InStorageID=?",
                ChsParameters.Of(chsMdcID, name, id));
        }

        public int Delete()
        {
            // Uses the SQLHelper overload without a command type and clears every InStorageID at
            // once.
            return SQLHelper.ExecuteNonQuery("delete from InChsStorage");
        }

        public bool IsExistName(string chsMdcID, string name, string id)
        {
            DataTable dt = SQLHelper.ExecuteDataTable("select count(*) from InChsStorage where ChsMdcID=? and Name=? and InStorageID=?",
                ChsParameters.Of(chsMdcID, name, id));
            // count(*) returns one row even when nothing matches, so Rows[0][0] is always there.
            return System.Convert.ToInt32(dt.Rows[0][0]) > 0;
        }

        /// <summary>
        /// 待入库药品中最大的药品ID（列 MaxID）
        /// </summary>
        public DataTable GetMaxID()
        {
            // MaxID is null when the table is empty.
            return SQLHelper.ExecuteDataTable("select max(ChsMdcID) as MaxID from InChsStorage");
        }
    }
}
