/*
 * Reads and writes maintenance records in MdcChsMaintenance and lists drugs that were or were not
 * maintained in a date range. Both list queries come from two templates built on MdcChsRoomDAL's
 * SelectView and Stock text, and each template ends in a where clause with two date placeholders,
 * so every caller passes startDate and endDate first and any extra filter value after them.
 * GetMaxID turns the largest matching record ID into a numeric serial. The backup methods work as
 * a sequence: copy to MdcChsMaintenanceTemp, copy back, then drop the temp table.
 */
using System;
using System.Data;
using CalmeVik.BRIMETEC.DBUtility;
using CalmeVik.BRIMETEC.Model;

namespace CalmeVik.BRIMETEC.DAL
{
    /// <summary>
    /// 中药养护记录（MdcChsMaintenance）数据访问
    /// </summary>
    public class MdcChsMaintenanceDAL
    {
        /// <summary>
        /// 已养护：养护记录连同药品信息；ID 为药品ID，MaintenanceID 为养护单号
        /// </summary>
        private const string SelectMaintained =
            "SELECT (select Name from BaseInfo Where (MdsType='Z' and NodeType='FL' and Code=MdcChsRoom.TypeCode)) as Type,"
            + " (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=MdcChsRoom.UnitCode)) as Unit,"
            + " (select Name from BaseInfo Where (MdsType='Z' and NodeType='CD' and Code=MdcChsRoom.ProductionAreaCode)) as ProductionArea,"
            + " (select top 1 InPrice from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc) as InPrice,"
            + " (select top 1 OutPrice from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc) as OutPrice,"
            + " (select top 1 SupplyFactoryCode from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc) as SupplyFactoryCode,"
            + " (select Name from BaseInfo Where (MdsType='Z' and NodeType='GY' and Code=(select top 1 SupplyFactoryCode from MdcChsBatch where MdcChsBatch.ID=MdcChsRoom.ID order by InStorageDate desc))) as SupplyFactory,"
            + " " + MdcChsRoomDAL.Stock + " as [Count],"
            + " MdcChsMaintenance.ChsMdcID as ID,Name,Standards,TypeCode,UnitCode,ProductionAreaCode,MdcChsMaintenance.InStorageDate,"
            + "MaintenanceCount,MaintenancePerson,MaintenanceDate,MaintenanceInfo,[Memo],MdcChsMaintenance.ID as MaintenanceID"
            + " FROM MdcChsMaintenance LEFT OUTER JOIN MdcChsRoom ON MdcChsMaintenance.ChsMdcID=MdcChsRoom.ID"
            + " where IsUnSell=0 and MaintenanceDate>=? and MaintenanceDate<=? ";

        /// <summary>
        /// 未养护：有库存、未停售，且在该时段内没有养护记录的药品
        /// </summary>
        private const string SelectUnMaintained =
            MdcChsRoomDAL.SelectView + " where IsUnSell=0 and " + MdcChsRoomDAL.Stock + ">0 and (select count(*) from MdcChsMaintenance"
            + " where MdcChsMaintenance.ChsMdcID=MdcChsRoom.ID and MaintenanceDate>=? and MaintenanceDate<=?)=0 ";

        /// <summary>
        /// Returns the raw record columns only, without the drug information the list queries add.
        /// </summary>
        public DataTable GetMdcChsMaintenance(string id)
        {
            return SQLHelper.ExecuteDataTable("select * from MdcChsMaintenance where ID=?", ChsParameters.Of(id));
        }

        /// <summary>
        /// 新建养护记录所用的药品信息（不限养护日期）
        /// </summary>
        public DataTable GetUnMdcChsMaintenanceByChsMdcID(string chsMdcID)
        {
            // No date, stock or IsUnSell condition here, so any drug with this ID is returned,
            // stopped ones included.
            return SQLHelper.ExecuteDataTable(MdcChsRoomDAL.SelectView + " where ID=?", ChsParameters.Of(chsMdcID));
        }

        public DataTable GetUnMdcChsMaintenance(DateTime startDate, DateTime endDate)
        {
            // startDate and endDate fill the two placeholders in SelectUnMaintained; a drug is
            // listed only if it is not stopped, its summed batch stock is above 0 and no record
            // falls in the range, both ends included.
            return SQLHelper.ExecuteDataTable(SelectUnMaintained + " order by TypeCode,ID", ChsParameters.Of(startDate, endDate));
        }

        public DataTable GetUnMdcChsMaintenance(string typeCode, DateTime startDate, DateTime endDate)
        {
            // typeCode is given last because its placeholder comes after the template's two date
            // placeholders.
            return SQLHelper.ExecuteDataTable(SelectUnMaintained + " and TypeCode=? order by ID", ChsParameters.Of(startDate, endDate, typeCode));
        }

        public DataTable GetUnMdcChsMaintenanceByChsMdcID(string chsMdcID, DateTime startDate, DateTime endDate)
        {
            // ID here is the drug ID from MdcChsRoom.
            return SQLHelper.ExecuteDataTable(SelectUnMaintained + " and ID=?", ChsParameters.Of(startDate, endDate, chsMdcID));
        }

        public DataTable GetUnMdcChsMaintenanceByChsCode(string chsCode, DateTime startDate, DateTime endDate)
        {
            // Prefix match on ChsCode: "DG" becomes "DG%".
            return SQLHelper.ExecuteDataTable(SelectUnMaintained + " and ChsCode like ? order by ChsCode,ID", ChsParameters.Of(startDate, endDate, chsCode + "%"));
        }

        public DataTable GetMdcChsMaintenance(DateTime startDate, DateTime endDate)
        {
            // The drug table is joined on the left, but the template's IsUnSell=0 then drops
            // records whose drug row is missing, since IsUnSell is null for them.
            return SQLHelper.ExecuteDataTable(SelectMaintained + " order by TypeCode,MaintenanceDate", ChsParameters.Of(startDate, endDate));
        }

        public DataTable GetMdcChsMaintenance(string typeCode, DateTime startDate, DateTime endDate)
        {
            return SQLHelper.ExecuteDataTable(SelectMaintained + " and TypeCode=? order by MaintenanceDate", ChsParameters.Of(startDate, endDate, typeCode));
        }

        public DataTable GetMdcChsMaintenanceByChsMdcID(string chsMdcID, DateTime startDate, DateTime endDate)
        {
            // Filters on the record's drug ID, not on the record's own ID, which comes back as
            // MaintenanceID.
            return SQLHelper.ExecuteDataTable(SelectMaintained + " and MdcChsMaintenance.ChsMdcID=? order by MaintenanceDate",
                ChsParameters.Of(startDate, endDate, chsMdcID));
        }

        public DataTable GetMdcChsMaintenanceByChsCode(string chsCode, DateTime startDate, DateTime endDate)
        {
            // Same prefix match as the unmaintained query, with rows sorted by code and then by
            // maintenance date.
            return SQLHelper.ExecuteDataTable(SelectMaintained + " and ChsCode like ? order by ChsCode,MaintenanceDate",
                ChsParameters.Of(startDate, endDate, chsCode + "%"));
        }

        public int Delete()
        {
            // Removes every maintenance record.
            return SQLHelper.ExecuteNonQuery("delete from MdcChsMaintenance");
        }

        public int Insert(MdcChsMaintenance mdcMaintenance)
        {
            // Eight values in the order of the column list.
            return SQLHelper.ExecuteNonQuery(CommandType.Text,
                "insert into MdcChsMaintenance(ID,ChsMdcID,InStorageDate,MaintenanceCount,MaintenancePerson,MaintenanceDate,"
                + "MaintenanceInfo,[Memo]) values(?,?,?,?,?,?,?,?)",
                ChsParameters.Of(mdcMaintenance.ID, mdcMaintenance.ChsMdcID, mdcMaintenance.InStorageDate, mdcMaintenance.MaintenanceCount,
                    mdcMaintenance.MaintenancePerson, mdcMaintenance.MaintenanceDate, mdcMaintenance.MaintenanceInfo, mdcMaintenance.Memo));
        }

        public int Update(MdcChsMaintenance mdcMaintenance)
        {
            // ID comes last because it fills the placeholder of the where clause; the record ID
            // itself is never changed.
            return SQLHelper.ExecuteNonQuery(CommandType.Text,
                "update MdcChsMaintenance set ChsMdcID=?,InStorageDate=?,MaintenanceCount=?,MaintenancePerson=?,MaintenanceDate=?,"
                + "MaintenanceInfo=?,[Memo]=? where ID=?",
                ChsParameters.Of(mdcMaintenance.ChsMdcID, mdcMaintenance.InStorageDate, mdcMaintenance.MaintenanceCount,
                    mdcMaintenance.MaintenancePerson, mdcMaintenance.MaintenanceDate, mdcMaintenance.MaintenanceInfo,
                    mdcMaintenance.Memo, mdcMaintenance.ID));
        }

        #region 当前批次备份：临时表 MdcChsMaintenanceTemp
        public int BackUpCurBatch()
        {
            // select into creates the temp table, so it must not exist yet.
            return SQLHelper.ExecuteNonQuery("select * into MdcChsMaintenanceTemp from MdcChsMaintenance");
        }

        public int RestoreCurBatch()
        {
            // Appends the temp rows without clearing the table, relying on the same column order
            // in both tables.
            return SQLHelper.ExecuteNonQuery("insert into MdcChsMaintenance select * from MdcChsMaintenanceTemp");
        }

        public int DropCurBatch()
        {
            return SQLHelper.ExecuteNonQuery("drop table MdcChsMaintenanceTemp");
        }
        #endregion

        /// <summary>
        /// 以 preceddingHead 开头的养护单号中最大的流水号，没有时为 0
        /// </summary>
        public int GetMaxID(string preceddingHead)
        {
            // Worked example: with head "YH" and IDs "YH0007" and "YH0012", max gives "YH0012",
            // the head is cut off and 12 is returned.
            DataTable dt = SQLHelper.ExecuteDataTable("select max(ID) as MaxID from MdcChsMaintenance where ID like ?",
                ChsParameters.Of(preceddingHead + "%"));
            string maxID = dt.Rows[0]["MaxID"].ToString();
            // With no matching row max yields a database null, whose ToString gives an empty
            // string, so 0 is returned.
            if (maxID == "")
            {
                return 0;
            }
            // int.Parse throws if the part after the head is not a number.
            return int.Parse(maxID.Substring(preceddingHead.Length));
        }
    }
}
