/*
 * Reads and writes the InStorage table: receipt lines that have not yet been put into stock, each
 * found by its receipt ID together with a barcode and a drug name. Every read builds on
 * InStorageSelect, which adds name columns looked up in BaseInfo, and then filters by receipt,
 * barcode, type or a ChsCode prefix. All statements go through SQLHelper with positional '?'
 * placeholders. OLE DB binds parameters by position and ignores their names, so each parameter
 * list must follow its placeholder order exactly. Only the two GetInStorage overloads call
 * SQLHelper.SetOpenDBTime, passing a configured setting, before they query.
 */
using System;
using System.Data;
using System.Data.OleDb;
using CalmeVik.BRIMETEC.DAL.Properties;
using CalmeVik.BRIMETEC.DBUtility;
using CalmeVik.BRIMETEC.Model;

namespace CalmeVik.BRIMETEC.DAL
{
    /// <summary>
    /// 待入库药品(InStorage)数据访问
    /// </summary>
    public class InStorageDAL
    {
        /// <summary>
        /// 入库单行及分类、单位、生产厂商、供应厂商、剂型名称
        /// </summary>
        private const string InStorageSelect = "select InStorage.*,"
            + "(select Name from BaseInfo where (MdsType='X' and NodeType='FL' and Code=InStorage.TypeCode)) as Type,"
            + "(select Name from BaseInfo where (MdsType='X' and NodeType='DW' and Code=InStorage.UnitCode)) as Unit,"
            + "(select Name from BaseInfo where (MdsType='X' and NodeType='SC' and Code=InStorage.ProductionFactoryCode)) as ProductionFactory,"
            + "(select Name from BaseInfo where (MdsType='X' and NodeType='GY' and Code=InStorage.SupplyFactoryCode)) as SupplyFactory,"
            + "(select Name from BaseInfo where (MdsType='X' and NodeType='JX' and Code=InStorage.DrugFormCode)) as DrugForm"
            + " from InStorage";

        /// <summary>
        /// Builds a parameter whose type is set explicitly to OleDbType.Date instead of being
        /// inferred from the DateTime value. Insert and Update bind every date column through it.
        /// </summary>
        private static OleDbParameter DateParam(string name, DateTime value)
        {
            OleDbParameter param = new OleDbParameter(name, OleDbType.Date);
            param.Value = value;
            return param;
        }

        /// <summary>
        /// 根据入库单ID得到当前未处理的单据中的所有入库信息
        /// </summary>
        public DataTable GetInStorageByID(string id)
        {
            // The receipt ID is the only filter, so this returns every line of that receipt sorted
            // by barcode. An unknown ID gives an empty table.
            return SQLHelper.ExecuteDataTable(InStorageSelect + " where InStorageID=? order by BarCode",
                new OleDbParameter("@InStorageID", id));
        }

        public int Delete(string id)
        {
            // Removes every line of one receipt and leaves the lines of other receipts untouched.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "delete from InStorage where InStorageID=?",
                new OleDbParameter("@InStorageID", id));
        }

        public DataTable GetInStorageByBarCode(string barCode, string id)
        {
            // The barcode must come before the receipt ID here, because parameters bind to the two
            // placeholders by position and not by name.
            return SQLHelper.ExecuteDataTable(InStorageSelect + " where BarCode=? and InStorageID=?",
                new OleDbParameter("@BarCode", barCode),
                new OleDbParameter("@InStorageID", id));
        }

        public DataTable GetInStorageByBarCode(string barCode)
        {
            // Searches across all receipts, since one barcode can appear on several of them. Rows
            // come back ordered by receipt ID.
            return SQLHelper.ExecuteDataTable(InStorageSelect + " where BarCode=? order by InStorageID",
                new OleDbParameter("@BarCode", barCode));
        }

        /// <summary>
        /// 自动生成的药品条码根据长度取最大编码(列MaxCode)
        /// </summary>
        public DataTable GetMaxSysBarCode(int length, string preHead)
        {
            // Example: length 8 and preHead "YP" match only 8-character barcodes that start with
            // YP. max compares them as text, which for equal-length codes with digit-only tails
            // gives the numerically largest. With no match, the single result row holds null in
            // MaxCode, so callers must handle DBNull. A null preHead becomes just "%", which
            // matches any barcode of that length.
            return SQLHelper.ExecuteDataTable("select max(BarCode) as MaxCode from InStorage where len(BarCode)=? and BarCode like ?",
                new OleDbParameter("@Length", length),
                new OleDbParameter("@BarCode", preHead + "%"));
        }

        public DataTable GetInStorageByChsCode(string chsCode, string id)
        {
            // Prefix search on ChsCode within one receipt: "ab" becomes the pattern "ab%". An
            // empty or null chsCode becomes "%", which returns every line of the receipt whose
            // ChsCode is not null.
            return SQLHelper.ExecuteDataTable(InStorageSelect + " where ChsCode like ? and InStorageID=? order by BarCode",
                new OleDbParameter("@ChsCode", chsCode + "%"),
                new OleDbParameter("@InStorageID", id));
        }

        public DataTable GetInStorage(string id)
        {
            SQLHelper.SetOpenDBTime(Settings.Default.InStorageTime);
            // Sorted by type code and then barcode, so the lines of one type stay together.
            return SQLHelper.ExecuteDataTable(InStorageSelect + " where InStorageID=? order by TypeCode,BarCode",
                new OleDbParameter("@InStorageID", id));
        }

        public DataTable GetInStorage(string typeCode, string id)
        {
            SQLHelper.SetOpenDBTime(Settings.Default.InStorageTime);
            return SQLHelper.ExecuteDataTable(InStorageSelect + " where TypeCode=? and InStorageID=? order by BarCode",
                new OleDbParameter("@TypeCode", typeCode),
                new OleDbParameter("@InStorageID", id));
        }

        public int Insert(InStorage inStorage)
        {
            // The 19 columns and 19 placeholders pair up by position with the parameter list
            // below. Adding or moving a column means changing the SQL and the list in the same
            // order. [Count] is bracketed so it is read as a column name rather than the count
            // function.
            string sql = "insert into InStorage(BarCode,TypeCode,Name,ChsCode,Price,[Count],UnitCode,LicenseTitle,Standards,BatchNumber,ProductionDate,EffectiveDate,InDate,ProductionFactoryCode,InStorageID,SupplyFactoryCode,Worker,DrugFormCode,Location) values(?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?)";
            return SQLHelper.ExecuteNonQuery(CommandType.Text, sql,
                new OleDbParameter("@BarCode", inStorage.BarCode),
                new OleDbParameter("@TypeCode", inStorage.TypeCode),
                new OleDbParameter("@Name", inStorage.Name),
                new OleDbParameter("@ChsCode", inStorage.ChsCode),
                new OleDbParameter("@Price", inStorage.Price),
                new OleDbParameter("@Count", inStorage.Count),
                new OleDbParameter("@UnitCode", inStorage.UnitCode),
                new OleDbParameter("@LicenseTitle", inStorage.LicenseTitle),
                new OleDbParameter("@Standards", inStorage.Standards),
                new OleDbParameter("@BatchNumber", inStorage.BatchNumber),
                DateParam("@ProductionDate", inStorage.ProductionDate),
                DateParam("@EffectiveDate", inStorage.EffectiveDate),
                DateParam("@InDate", inStorage.InDate),
                new OleDbParameter("@ProductionFactoryCode", inStorage.ProductionFactoryCode),
                new OleDbParameter("@InStorageID", inStorage.InStorageID),
                new OleDbParameter("@SupplyFactoryCode", inStorage.SupplyFactoryCode),
                new OleDbParameter("@Worker", inStorage.Worker),
                new OleDbParameter("@DrugFormCode", inStorage.DrugFormCode),
                new OleDbParameter("@Location", inStorage.Location));
        }

        /// <summary>
        /// 修改入库单行(以条码、名称、入库单ID为键)
        /// </summary>
        public int Update(InStorage inStorage)
        {
            // Passes the entity's own InStorageID, BarCode and Name as the old key, so it finds
            // the row only when none of those three has changed. To change any of them, call the
            // four-argument overload with the previous values.
            return Update(inStorage, inStorage.InStorageID, inStorage.BarCode, inStorage.Name);
        }

        /// <summary>
        /// 修改入库单行，原行由入库单ID、条码、名称指定
        /// </summary>
        public int Update(InStorage inStorage, string inStorageID, string barCode, string name)
        {
            // The 19 set placeholders are followed by 3 key placeholders, 22 in all. The last
            // three parameters carry the old key, so the row is matched as it was identified
            // before the edit, while the new values may change the key itself.
            string sql = "update InStorage set BarCode=?,TypeCode=?,Name=?,ChsCode=?,Price=?,[Count]=?,UnitCode=?,LicenseTitle=?,Standards=?,BatchNumber=?,ProductionDate=?,EffectiveDate=?,InDate=?,ProductionFactoryCode=?,InStorageID=?,SupplyFactoryCode=?,Worker=?,DrugFormCode=?,Location=? where InStorageID=? and BarCode=? and Name=?";
            return SQLHelper.ExecuteNonQuery(CommandType.Text, sql,
                new OleDbParameter("@BarCode", inStorage.BarCode),
                new OleDbParameter("@TypeCode", inStorage.TypeCode),
                new OleDbParameter("@Name", inStorage.Name),
                new OleDbParameter("@ChsCode", inStorage.ChsCode),
                new OleDbParameter("@Price", inStorage.Price),
                new OleDbParameter("@Count", inStorage.Count),
                new OleDbParameter("@UnitCode", inStorage.UnitCode),
                new OleDbParameter("@LicenseTitle", inStorage.LicenseTitle),
                new OleDbParameter("@Standards", inStorage.Standards),
                new OleDbParameter("@BatchNumber", inStorage.BatchNumber),
                DateParam("@ProductionDate", inStorage.ProductionDate),
                DateParam("@EffectiveDate", inStorage.EffectiveDate),
                DateParam("@InDate", inStorage.InDate),
                new OleDbParameter("@ProductionFactoryCode", inStorage.ProductionFactoryCode),
                new OleDbParameter("@InStorageID", inStorage.InStorageID),
                new OleDbParameter("@SupplyFactoryCode", inStorage.SupplyFactoryCode),
                new OleDbParameter("@Worker", inStorage.Worker),
                new OleDbParameter("@DrugFormCode", inStorage.DrugFormCode),
                new OleDbParameter("@Location", inStorage.Location),
                new OleDbParameter("@OldInStorageID", inStorageID),
                new OleDbParameter("@OldBarCode", barCode),
                new OleDbParameter("@OldName", name));
        }

        public int Delete(string barCode, string name, string id)
        {
            // Deletes only the line that matches all three parts of the key within one receipt.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "delete from InStorage where BarCode=? and Name=? and InStorageID=?",
                new OleDbParameter("@BarCode", barCode),
                new OleDbParameter("@Name", name),
                new OleDbParameter("@InStorageID", id));
        }

        public int Delete()
        {
            // No filter: this clears the lines of every receipt.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "delete from InStorage");
        }

        public bool IsExistName(string barCode, string name, string id)
        {
            // count(*) always yields exactly one row, so Rows[0][0] exists even when nothing
            // matches. The result is true for one or more matching lines.
            DataTable dt = SQLHelper.ExecuteDataTable("select count(*) from InStorage where BarCode=? and Name=? and InStorageID=?",
                new OleDbParameter("@BarCode", barCode),
                new OleDbParameter("@Name", name),
                new OleDbParameter("@InStorageID", id));
            return Convert.ToInt32(dt.Rows[0][0]) > 0;
        }
    }
}
