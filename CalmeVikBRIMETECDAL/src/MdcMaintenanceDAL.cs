/*
 * Reads and writes drug maintenance records in MdcMaintenance through SQLHelper, binding OLE DB
 * parameters by position. Two fixed query texts drive the reads. MaintenanceSelect lists records
 * kept within a date range. StockSelect lists saleable drugs that still hold stock, and
 * NotMaintained narrows it to drugs with no record in the range. Each finder appends its own
 * filter and ordering, then passes parameters in the order the ? marks appear. RestoreCurBatch
 * reads the MdcMaintenanceTemp table that BackUpCurBatch creates, and BackUpCurBatch can only
 * create it again after DropCurBatch removes it.
 */
using System;
using System.Data;
using System.Data.OleDb;
using CalmeVik.BRIMETEC.DBUtility;
using CalmeVik.BRIMETEC.Model;

namespace CalmeVik.BRIMETEC.DAL
{
    /// <summary>
    /// 药品养护(MdcMaintenance)数据访问
    /// </summary>
    public class MdcMaintenanceDAL
    {
        /// <summary>
        /// 已养护记录：养护表连药品表，进价、售价、批号、日期取最近入库的批次，数量为库存合计
        /// </summary>
        private const string MaintenanceSelect = "select (select Name from BaseInfo where (MdsType='X' and NodeType='FL' and Code=MdcRoom.TypeCode)) as Type,Name,"
            + "(select Name from BaseInfo where (MdsType='X' and NodeType='DW' and Code=MdcRoom.UnitCode)) as Unit,"
            + "(select iif(IsNull(sum([Count])),0,sum([Count])) from MdcBatch where MdcBatch.BarCode=MdcMaintenance.BarCode) as [Count],MaintenanceCount,"
            + "(select top 1 InPrice from MdcBatch where MdcBatch.BarCode=MdcMaintenance.BarCode order by InStorageDate desc) as InPrice,"
            + "(select top 1 OutPrice from MdcBatch where MdcBatch.BarCode=MdcMaintenance.BarCode order by InStorageDate desc) as OutPrice,"
            + "(select Name from BaseInfo where (MdsType='X' and NodeType='SC' and Code=MdcRoom.ProductionFactoryCode)) as ProductionFactory,LicenseTitle,Standards,"
            + "(select top 1 BatchNumber from MdcBatch where MdcBatch.BarCode=MdcMaintenance.BarCode order by InStorageDate desc) as BatchNumber,"
            + "(select top 1 ProductionDate from MdcBatch where MdcBatch.BarCode=MdcMaintenance.BarCode order by InStorageDate desc) as ProductionDate,"
            + "(select top 1 EffectiveDate from MdcBatch where MdcBatch.BarCode=MdcMaintenance.BarCode order by InStorageDate desc) as EffectiveDate,"
            + "MdcMaintenance.BarCode,TypeCode,UnitCode,ProductionFactoryCode,MdcMaintenance.InStorageDate,MaintenanceDate,MaintenancePerson,MaintenanceInfo,MdcMaintenance.[Memo],MdcMaintenance.ID as MaintenanceID"
            + " from MdcMaintenance left join MdcRoom on MdcMaintenance.BarCode=MdcRoom.BarCode"
            + " where MaintenanceDate>=? and MaintenanceDate<=?";

        /// <summary>
        /// 有库存的可售药品，批次数据取最近入库的批次
        /// </summary>
        private const string StockSelect = "select (select Name from BaseInfo where (MdsType='X' and NodeType='FL' and Code=MdcRoom.TypeCode)) as Type,Name,"
            + "(select Name from BaseInfo where (MdsType='X' and NodeType='DW' and Code=MdcRoom.UnitCode)) as Unit,"
            + MdcRoomDAL.StockCount + " as [Count],"
            + "(select top 1 InPrice from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc) as InPrice,"
            + "(select top 1 OutPrice from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc) as OutPrice,"
            + "(select Name from BaseInfo where (MdsType='X' and NodeType='SC' and Code=MdcRoom.ProductionFactoryCode)) as ProductionFactory,LicenseTitle,Standards,"
            + "(select top 1 BatchNumber from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc) as BatchNumber,"
            + "(select top 1 ProductionDate from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc) as ProductionDate,"
            + "(select top 1 EffectiveDate from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc) as EffectiveDate,"
            + "(select Name from BaseInfo where (MdsType='X' and NodeType='GY' and Code=(select top 1 SupplyFactoryCode from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc))) as SupplyFactory,"
            + "(select top 1 PriceCode from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc) as PriceCode,"
            + "MdcRoom.BarCode,TypeCode,UnitCode,ProductionFactoryCode,"
            + "(select top 1 InStorageDate from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode order by InStorageDate desc) as InStorageDate,'' as MaintenanceID"
            + " from MdcRoom where IsUnSell=0 and (select count(*) from MdcBatch where MdcBatch.BarCode=MdcRoom.BarCode and [Count]>0)>0";

        /// <summary>
        /// 期间内没有养护记录
        /// </summary>
        private const string NotMaintained = " and (select count(*) from MdcMaintenance where MdcMaintenance.BarCode=MdcRoom.BarCode and MaintenanceDate>=? and MaintenanceDate<=?)=0";

        /// <summary>
        /// Uses MdcMaintenance.BarCode because MaintenanceSelect's left join also brings
        /// MdcRoom.BarCode into each row, so a bare BarCode would be ambiguous. The left join keeps
        /// a record even when its bar code has no MdcRoom row; its name columns are then null, and
        /// the iif turns the empty batch sum into 0.
        /// </summary>
        private const string MaintenanceOrder = " order by TypeCode,MdcMaintenance.BarCode";
        /// <summary>
        /// Sorts by category code, then bar code, the same way MaintenanceOrder sorts, so rows of
        /// one category come together.
        /// </summary>
        private const string StockOrder = " order by TypeCode,MdcRoom.BarCode";

        /// <summary>
        /// Types the parameter explicitly as OleDbType.Date instead of leaving the type to be
        /// inferred from the DateTime value. OLE DB binds by position, so the name only helps
        /// reading.
        /// </summary>
        private static OleDbParameter DateParam(string name, DateTime value)
        {
            OleDbParameter param = new OleDbParameter(name, OleDbType.Date);
            param.Value = value;
            return param;
        }

        /// <summary>
        /// Returns every column of the record with this ID, or an empty table when none matches.
        /// </summary>
        public DataTable GetMdcMaintenance(string id)
        {
            return SQLHelper.ExecuteDataTable("select * from MdcMaintenance where ID=?",
                new OleDbParameter("@ID", id));
        }

        /// <summary>
        /// 新建养护时取药品的库存信息
        /// </summary>
        public DataTable GetUnMdcMaintenanceByBarCode(string barCode)
        {
            // StockSelect has no ? marks, so the bar code is the only parameter. The drug's row
            // comes back only if it is saleable (IsUnSell=0) and has a batch with Count above 0.
            // MaintenanceID is blank, since no record exists yet.
            return SQLHelper.ExecuteDataTable(StockSelect + " and MdcRoom.BarCode=?",
                new OleDbParameter("@BarCode", barCode));
        }

        /// <summary>
        /// 获得未保养药品记录
        /// </summary>
        public DataTable GetUnMdcMaintenance(DateTime startDate, DateTime endDate)
        {
            // StockSelect's own conditions add no marks, so NotMaintained's start and end dates
            // are the first and second parameters. A drug is listed when it holds stock and has no
            // record with MaintenanceDate in the range, both ends included.
            return SQLHelper.ExecuteDataTable(StockSelect + NotMaintained + StockOrder,
                DateParam("@StartDate", startDate), DateParam("@EndDate", endDate));
        }

        public DataTable GetUnMdcMaintenance(string typeCode, DateTime startDate, DateTime endDate)
        {
            // TypeCode's mark comes after NotMaintained's two dates, so the category must stay the
            // third parameter. Moving it earlier would bind the code into a date slot.
            return SQLHelper.ExecuteDataTable(StockSelect + NotMaintained + " and TypeCode=?" + StockOrder,
                DateParam("@StartDate", startDate), DateParam("@EndDate", endDate),
                new OleDbParameter("@TypeCode", typeCode));
        }

        public DataTable GetUnMdcMaintenanceByBarCode(string barCode, DateTime startDate, DateTime endDate)
        {
            // Same parameter order as the category overload, with the bar code as the third
            // parameter.
            return SQLHelper.ExecuteDataTable(StockSelect + NotMaintained + " and MdcRoom.BarCode=?" + StockOrder,
                DateParam("@StartDate", startDate), DateParam("@EndDate", endDate),
                new OleDbParameter("@BarCode", barCode));
        }

        public DataTable GetUnMdcMaintenanceByChsCode(string chsCode, DateTime startDate, DateTime endDate)
        {
            // Prefix match. A chsCode of "ab" becomes "ab%" and matches any ChsCode starting with
            // ab. An empty chsCode becomes "%" and matches every ChsCode that is not null.
            return SQLHelper.ExecuteDataTable(StockSelect + NotMaintained + " and ChsCode like ?" + StockOrder,
                DateParam("@StartDate", startDate), DateParam("@EndDate", endDate),
                new OleDbParameter("@ChsCode", chsCode + "%"));
        }

        /// <summary>
        /// 获得已保养药品记录
        /// </summary>
        public DataTable GetMdcMaintenance(DateTime startDate, DateTime endDate)
        {
            // The two dates bind to MaintenanceDate>=? and <=? at the end of MaintenanceSelect. If
            // endDate is midnight, a record stored at 15:00 on that day is later than endDate and
            // is not returned.
            return SQLHelper.ExecuteDataTable(MaintenanceSelect + MaintenanceOrder,
                DateParam("@StartDate", startDate), DateParam("@EndDate", endDate));
        }

        public DataTable GetMdcMaintenance(string typeCode, DateTime startDate, DateTime endDate)
        {
            // TypeCode comes from the joined MdcRoom row, so records whose bar code has no MdcRoom
            // row never match a category.
            return SQLHelper.ExecuteDataTable(MaintenanceSelect + " and TypeCode=?" + MaintenanceOrder,
                DateParam("@StartDate", startDate), DateParam("@EndDate", endDate),
                new OleDbParameter("@TypeCode", typeCode));
        }

        public DataTable GetMdcMaintenanceByBarCode(string barCode, DateTime startDate, DateTime endDate)
        {
            // Filters on the maintenance record's own bar code, so records without an MdcRoom row
            // are still found.
            return SQLHelper.ExecuteDataTable(MaintenanceSelect + " and MdcMaintenance.BarCode=?" + MaintenanceOrder,
                DateParam("@StartDate", startDate), DateParam("@EndDate", endDate),
                new OleDbParameter("@BarCode", barCode));
        }

        public DataTable GetMdcMaintenanceByChsCode(string chsCode, DateTime startDate, DateTime endDate)
        {
            // ChsCode belongs to MdcRoom, so records without a matching drug drop out. The prefix
            // rule is the same as in the stock search.
            return SQLHelper.ExecuteDataTable(MaintenanceSelect + " and ChsCode like ?" + MaintenanceOrder,
                DateParam("@StartDate", startDate), DateParam("@EndDate", endDate),
                new OleDbParameter("@ChsCode", chsCode + "%"));
        }

        public int Delete()
        {
            // Removes every maintenance record and returns how many rows were deleted.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "delete from MdcMaintenance");
        }

        public int Insert(MdcMaintenance mdcMaintenance)
        {
            // Values bind by position, so the parameter list below must follow this column order
            // exactly. Both dates go through DateParam.
            string sql = "insert into MdcMaintenance(ID,BarCode,InStorageDate,MaintenanceCount,MaintenancePerson,MaintenanceDate,MaintenanceInfo,[Memo]) values(?,?,?,?,?,?,?,?)";
            return SQLHelper.ExecuteNonQuery(CommandType.Text, sql,
                new OleDbParameter("@ID", mdcMaintenance.ID),
                new OleDbParameter("@BarCode", mdcMaintenance.BarCode),
                DateParam("@InStorageDate", mdcMaintenance.InStorageDate),
                new OleDbParameter("@MaintenanceCount", mdcMaintenance.MaintenanceCount),
                new OleDbParameter("@MaintenancePerson", mdcMaintenance.MaintenancePerson),
                DateParam("@MaintenanceDate", mdcMaintenance.MaintenanceDate),
                new OleDbParameter("@MaintenanceInfo", mdcMaintenance.MaintenanceInfo),
                new OleDbParameter("@Memo", mdcMaintenance.Memo));
        }

        public int Update(MdcMaintenance mdcMaintenance)
        {
            // ID is the final mark, so its parameter comes last. Returns 0 when no record has that
            // ID.
            string sql = "update MdcMaintenance set BarCode=?,InStorageDate=?,MaintenanceCount=?,MaintenancePerson=?,MaintenanceDate=?,MaintenanceInfo=?,[Memo]=? where ID=?";
            return SQLHelper.ExecuteNonQuery(CommandType.Text, sql,
                new OleDbParameter("@BarCode", mdcMaintenance.BarCode),
                DateParam("@InStorageDate", mdcMaintenance.InStorageDate),
                new OleDbParameter("@MaintenanceCount", mdcMaintenance.MaintenanceCount),
                new OleDbParameter("@MaintenancePerson", mdcMaintenance.MaintenancePerson),
                DateParam("@MaintenanceDate", mdcMaintenance.MaintenanceDate),
                new OleDbParameter("@MaintenanceInfo", mdcMaintenance.MaintenanceInfo),
                new OleDbParameter("@Memo", mdcMaintenance.Memo),
                new OleDbParameter("@ID", mdcMaintenance.ID));
        }

        /// <summary>
        /// 备份MdcMaintenance数据到临时表MdcMaintenanceTemp
        /// </summary>
        public int BackUpCurBatch()
        {
            // select into creates MdcMaintenanceTemp holding a copy of every row. It fails if the
            // table already exists, so DropCurBatch must run between two backups.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "select * into MdcMaintenanceTemp from MdcMaintenance");
        }

        /// <summary>
        /// 从临时表MdcMaintenanceTemp用INSERT INTO导回MdcMaintenance
        /// </summary>
        public int RestoreCurBatch()
        {
            // Appends the saved rows by column position through select *, so both tables need the
            // same column layout. MdcMaintenance is not cleared here, and any rows already in it
            // remain.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "insert into MdcMaintenance select * from MdcMaintenanceTemp");
        }

        /// <summary>
        /// 删除临时表MdcMaintenanceTemp
        /// </summary>
        public int DropCurBatch()
        {
            // Removes the backup table. This fails if the table does not exist, and
            // RestoreCurBatch has nothing to read afterwards.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "drop table MdcMaintenanceTemp");
        }

        /// <summary>
        /// 以preID开头的养护单号中最大的流水号，没有时为0
        /// </summary>
        public int GetMaxID(string preID)
        {
            // Takes max over the text IDs that begin with preID. The comparison is textual, which
            // agrees with numeric order when the suffixes have equal width.
            DataTable dt = SQLHelper.ExecuteDataTable("select max(ID) as MaxID from MdcMaintenance where ID like ?",
                new OleDbParameter("@ID", preID + "%"));
            // With no matching ID, max still returns one row holding null, and its ToString is
            // empty, so the method returns 0. The row-count check covers a result with no rows at
            // all.
            if (dt.Rows.Count == 0 || dt.Rows[0]["MaxID"].ToString() == "")
            {
                return 0;
            }
            // Cuts off the prefix and parses the rest: preID "M" and a max ID of "M0012" leave
            // "0012", which gives 12. A non-numeric remainder makes int.Parse throw
            // FormatException.
            return int.Parse(dt.Rows[0]["MaxID"].ToString().Substring(preID.Length));
        }
    }
}
