/*
 * Reads and writes InStorageHistory, the record of drugs already received; one batch is found by
 * its barcode together with its InStorageDate when it is edited or deleted. Reads share
 * HistorySelect, which attaches BaseInfo names for the code columns, and FindInStorage and both
 * GetInStorage overloads call SetOpenDBTime with InStorageHistoryTime first. The Update overloads
 * take different models: MdcRoom rewrites drug details on every row of a barcode, while MdcBatch
 * and InStorageHistory rewrite one batch. IsPlanInStore reads the InterPlan table, not
 * InStorageHistory. RestoreCurBatch and DropCurBatch need the copy table that BackUpCurBatch
 * creates, and a new backup needs that table dropped first.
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
    /// 药品入库记录(InStorageHistory)数据访问
    /// </summary>
    public class InStorageHistoryDAL
    {
        /// <summary>
        /// 入库记录及分类、单位、生产厂商、供应厂商、剂型名称
        /// </summary>
        private const string HistorySelect = "select InStorageHistory.*,"
            + "(select Name from BaseInfo where (MdsType='X' and NodeType='FL' and Code=InStorageHistory.TypeCode)) as Type,"
            + "(select Name from BaseInfo where (MdsType='X' and NodeType='DW' and Code=InStorageHistory.UnitCode)) as Unit,"
            + "(select Name from BaseInfo where (MdsType='X' and NodeType='SC' and Code=InStorageHistory.ProductionFactoryCode)) as ProductionFactory,"
            + "(select Name from BaseInfo where (MdsType='X' and NodeType='GY' and Code=InStorageHistory.SupplyFactoryCode)) as SupplyFactory,"
            + "(select Name from BaseInfo where (MdsType='X' and NodeType='JX' and Code=InStorageHistory.DrugFormCode)) as DrugForm"
            + " from InStorageHistory";

        /// <summary>
        /// Binds DateTime values with OleDbType.Date set explicitly. Every date column and date
        /// comparison in this class goes through it, including the InStorageDate keys.
        /// </summary>
        private static OleDbParameter DateParam(string name, DateTime value)
        {
            OleDbParameter param = new OleDbParameter(name, OleDbType.Date);
            param.Value = value;
            return param;
        }

        /// <summary>
        /// 药品房修改报损信息：药品资料改到该药品的入库记录
        /// </summary>
        public int Update(MdcRoom mdcRoom)
        {
            // There is no date filter: every history row with that barcode, across all batches,
            // receives the new drug details. Price, count, batch and date columns are left as they
            // were.
            string sql = "update InStorageHistory set TypeCode=?,Name=?,ChsCode=?,UnitCode=?,LicenseTitle=?,Standards=?,ProductionFactoryCode=?,DrugFormCode=? where BarCode=?";
            return SQLHelper.ExecuteNonQuery(CommandType.Text, sql,
                new OleDbParameter("@TypeCode", mdcRoom.TypeCode),
                new OleDbParameter("@Name", mdcRoom.Name),
                new OleDbParameter("@ChsCode", mdcRoom.ChsCode),
                new OleDbParameter("@UnitCode", mdcRoom.UnitCode),
                new OleDbParameter("@LicenseTitle", mdcRoom.LicenseTitle),
                new OleDbParameter("@Standards", mdcRoom.Standards),
                new OleDbParameter("@ProductionFactoryCode", mdcRoom.ProductionFactoryCode),
                new OleDbParameter("@DrugFormCode", mdcRoom.DrugFormCode),
                new OleDbParameter("@BarCode", mdcRoom.BarCode));
        }

        public DataTable GetInStorageByID(string id)
        {
            // Lists the history rows written under one receipt ID, sorted by barcode.
            return SQLHelper.ExecuteDataTable(HistorySelect + " where InStorageID=? order by BarCode",
                new OleDbParameter("@InStorageID", id));
        }

        /// <summary>
        /// 根据药品的唯一条码查询所有入库记录：每个入库日期的入库数量合计
        /// </summary>
        public DataTable GetSumInStorageByBarCode(string barCode)
        {
            // Grouping by date merges several rows with the same InStorageDate into one. Example:
            // rows (Price 2.5, Count 4) and (Price 3, Count 2) on one date give Count 6 and Pay 10
            // + 6 = 16. Only raw columns are selected, not HistorySelect, so no BaseInfo names
            // appear.
            return SQLHelper.ExecuteDataTable("select BarCode,InStorageDate,sum([Count]) as [Count],sum(Price*[Count]) as Pay from InStorageHistory where BarCode=? group by BarCode,InStorageDate order by InStorageDate",
                new OleDbParameter("@BarCode", barCode));
        }

        /// <summary>
        /// 按条件查询入库记录，sqlWhere为不带where的条件，空串时不过滤
        /// </summary>
        public DataTable FindInStorage(string sqlWhere)
        {
            string sql = HistorySelect;
            // sqlWhere is appended verbatim after "where", so it must be a complete SQL condition
            // on InStorageHistory columns. It must not be null, because Trim is called on it.
            // Blank or whitespace-only text skips the where clause and returns every row.
            if (sqlWhere.Trim() != "")
            {
                sql += " where " + sqlWhere;
            }
            SQLHelper.SetOpenDBTime(Settings.Default.InStorageHistoryTime);
            return SQLHelper.ExecuteDataTable(sql + " order by InStorageDate,BarCode");
        }

        public DataTable GetInStorage()
        {
            SQLHelper.SetOpenDBTime(Settings.Default.InStorageHistoryTime);
            // Returns the whole history table unfiltered, in date order and then barcode order.
            return SQLHelper.ExecuteDataTable(HistorySelect + " order by InStorageDate,BarCode");
        }

        public DataTable GetInStorageByBarCode(string barCode)
        {
            // Returns all batches of one barcode, earliest InStorageDate first.
            return SQLHelper.ExecuteDataTable(HistorySelect + " where BarCode=? order by InStorageDate",
                new OleDbParameter("@BarCode", barCode));
        }

        public DataTable GetInStorage(string typeCode)
        {
            SQLHelper.SetOpenDBTime(Settings.Default.InStorageHistoryTime);
            return SQLHelper.ExecuteDataTable(HistorySelect + " where TypeCode=? order by InStorageDate,BarCode",
                new OleDbParameter("@TypeCode", typeCode));
        }

        public int Insert(InStorageHistory inStorage)
        {
            // 20 columns and 20 placeholders. InStorageDate is the column that the InStorage
            // insert lacks, and it is later used with BarCode to find this batch again.
            string sql = "insert into InStorageHistory(BarCode,TypeCode,Name,ChsCode,Price,[Count],UnitCode,LicenseTitle,Standards,BatchNumber,ProductionDate,EffectiveDate,InDate,ProductionFactoryCode,InStorageID,SupplyFactoryCode,Worker,DrugFormCode,Location,InStorageDate) values(?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?)";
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
                DateParam("@InStorageDate", inStorage.InStorageDate));
        }

        /// <summary>
        /// 修改入库记录(以条码、入库日期为键)
        /// </summary>
        public int Update(InStorageHistory inStorage)
        {
            // BarCode and InStorageDate appear only in the where clause, so this cannot move a row
            // to another barcode or date. The 18 set placeholders plus 2 keys give 20 parameters,
            // in exactly this order.
            string sql = "update InStorageHistory set TypeCode=?,Name=?,ChsCode=?,Price=?,[Count]=?,UnitCode=?,LicenseTitle=?,Standards=?,BatchNumber=?,ProductionDate=?,EffectiveDate=?,InDate=?,ProductionFactoryCode=?,InStorageID=?,SupplyFactoryCode=?,Worker=?,DrugFormCode=?,Location=? where BarCode=? and InStorageDate=?";
            return SQLHelper.ExecuteNonQuery(CommandType.Text, sql,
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
                new OleDbParameter("@BarCode", inStorage.BarCode),
                DateParam("@InStorageDate", inStorage.InStorageDate));
        }

        /// <summary>
        /// 批次修改后改该批次的入库记录
        /// </summary>
        public int Update(MdcBatch mdcBatch)
        {
            // Writes the batch's InPrice into the Price column. Only these batch-level columns
            // change; drug details and Count stay as they were.
            string sql = "update InStorageHistory set Price=?,BatchNumber=?,ProductionDate=?,EffectiveDate=?,SupplyFactoryCode=?,Location=? where BarCode=? and InStorageDate=?";
            return SQLHelper.ExecuteNonQuery(CommandType.Text, sql,
                new OleDbParameter("@Price", mdcBatch.InPrice),
                new OleDbParameter("@BatchNumber", mdcBatch.BatchNumber),
                DateParam("@ProductionDate", mdcBatch.ProductionDate),
                DateParam("@EffectiveDate", mdcBatch.EffectiveDate),
                new OleDbParameter("@SupplyFactoryCode", mdcBatch.SupplyFactoryCode),
                new OleDbParameter("@Location", mdcBatch.Location),
                new OleDbParameter("@BarCode", mdcBatch.BarCode),
                DateParam("@InStorageDate", mdcBatch.InStorageDate));
        }

        public int Delete(string barCode)
        {
            // Removes every history row of the barcode, across all dates and receipts.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "delete from InStorageHistory where BarCode=?",
                new OleDbParameter("@BarCode", barCode));
        }

        public int Delete(string barCode, string name)
        {
            // Narrower than Delete(barCode): a row must match both barcode and name.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "delete from InStorageHistory where BarCode=? and Name=?",
                new OleDbParameter("@BarCode", barCode),
                new OleDbParameter("@Name", name));
        }

        public int DeleteBatch(string barCode, DateTime inStorageDate)
        {
            // InStorageDate is compared for exact equality, time of day included, so the value
            // must equal the stored one. IsInStore, by contrast, matches a whole day.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "delete from InStorageHistory where BarCode=? and InStorageDate=?",
                new OleDbParameter("@BarCode", barCode),
                DateParam("@InStorageDate", inStorageDate));
        }

        public int Delete()
        {
            // Clears the entire history table.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "delete from InStorageHistory");
        }

        public bool IsExistName(string barCode, string name)
        {
            // count(*) always returns one row, so Rows[0][0] exists even with no match.
            DataTable dt = SQLHelper.ExecuteDataTable("select count(*) from InStorageHistory where BarCode=? and Name=?",
                new OleDbParameter("@BarCode", barCode),
                new OleDbParameter("@Name", name));
            return Convert.ToInt32(dt.Rows[0][0]) > 0;
        }

        /// <summary>
        /// 判断某入库日期(当天)是否入库过
        /// </summary>
        public bool IsInStore(string barCode, DateTime inDate)
        {
            // Half-open range over the calendar day of inDate. A time of 14:30 gives a start at
            // that day's midnight and an end at the next midnight, so any time that day matches
            // and the next midnight does not.
            DataTable dt = SQLHelper.ExecuteDataTable("select count(*) from InStorageHistory where BarCode=? and InStorageDate>=? and InStorageDate<?",
                new OleDbParameter("@BarCode", barCode),
                DateParam("@Start", inDate.Date),
                DateParam("@End", inDate.Date.AddDays(1)));
            return Convert.ToInt32(dt.Rows[0][0]) > 0;
        }

        /// <summary>
        /// 判断某入库日期(当天)是否存在该药品的进货计划单
        /// </summary>
        public bool IsPlanInStore(string barCode, DateTime inDate)
        {
            // Uses the same one-day range as IsInStore, but counts InterPlan rows by their InDate
            // column instead of history rows.
            DataTable dt = SQLHelper.ExecuteDataTable("select count(*) from InterPlan where BarCode=? and InDate>=? and InDate<?",
                new OleDbParameter("@BarCode", barCode),
                DateParam("@Start", inDate.Date),
                DateParam("@End", inDate.Date.AddDays(1)));
            return Convert.ToInt32(dt.Rows[0][0]) > 0;
        }

        /// <summary>
        /// 获得药品入库批次信息
        /// </summary>
        public DataTable GetTrackBatch(string barCode, DateTime inStorageDate)
        {
            // Exact match on barcode and InStorageDate; returns the rows of that one batch with
            // their BaseInfo names.
            return SQLHelper.ExecuteDataTable(HistorySelect + " where BarCode=? and InStorageDate=?",
                new OleDbParameter("@BarCode", barCode),
                DateParam("@InStorageDate", inStorageDate));
        }

        /// <summary>
        /// 备份InStorageHistory数据到临时表InStorageHistoryTemp
        /// </summary>
        public int BackUpCurBatch()
        {
            // SELECT INTO creates InStorageHistoryTemp as a new table, so it fails if the table is
            // left over from an earlier backup. DropCurBatch has to run before the next backup.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "select * into InStorageHistoryTemp from InStorageHistory");
        }

        /// <summary>
        /// 从临时表InStorageHistoryTemp用INSERT INTO导回InStorageHistory
        /// </summary>
        public int RestoreCurBatch()
        {
            // Appends rather than replaces: rows already in InStorageHistory stay, and the copied
            // rows are added beside them. select * relies on the copy still having the same column
            // layout.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "insert into InStorageHistory select * from InStorageHistoryTemp");
        }

        /// <summary>
        /// 删除临时表InStorageHistoryTemp
        /// </summary>
        public int DropCurBatch()
        {
            // Removes the copy table; RestoreCurBatch then has nothing to read until
            // BackUpCurBatch runs again.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "drop table InStorageHistoryTemp");
        }
    }
}
