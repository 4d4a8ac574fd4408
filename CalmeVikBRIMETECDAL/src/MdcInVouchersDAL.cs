/*
 * Reads and writes the voucher table MdcInVouchers, including a backup to MdcInVouchersTemp that
 * is restored and then dropped in that order. Queries are built from VoucherColumns, which returns
 * all voucher columns plus the supplier name from BaseInfo under MdsType 'X', and navigation steps
 * through vouchers in ID order. Parameters are OleDbParameter objects built at each call; OleDb
 * binds ? placeholders by position, so names such as "@ID" are labels only and the argument order
 * must follow the placeholders.
 */
using System;
using System.Data;
using System.Data.OleDb;
using CalmeVik.BRIMETEC.DBUtility;
using CalmeVik.BRIMETEC.Model;

namespace CalmeVik.BRIMETEC.DAL
{
    /// <summary>
    /// 药品入库凭证(MdcInVouchers)数据访问
    /// </summary>
    public class MdcInVouchersDAL
    {
        /// <summary>
        /// 凭证及供应厂商名称
        /// </summary>
        private const string VoucherColumns = " MdcInVouchers.*,(select Name from BaseInfo where (MdsType='X' and NodeType='GY' and Code=MdcInVouchers.SupplyFactoryCode)) as SupplyFactory from MdcInVouchers";
        /// <summary>
        /// VoucherColumns already ends with the from clause, so callers add where or order by text
        /// directly after it.
        /// </summary>
        private const string VoucherSelect = "select" + VoucherColumns;
        private const string FirstVoucherSelect = "select top 1" + VoucherColumns;

        private static OleDbParameter DateParam(string name, DateTime value)
        {
            // Sets the type to OleDbType.Date explicitly; the two-argument constructor used
            // elsewhere infers the type from the value.
            OleDbParameter param = new OleDbParameter(name, OleDbType.Date);
            param.Value = value;
            return param;
        }

        /// <summary>
        /// 备份MdcInVouchers数据到临时表MdcInVouchersTemp
        /// </summary>
        public int BackUpCurBatch()
        {
            // select into creates MdcInVouchersTemp, so it must not exist when this runs.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "select * into MdcInVouchersTemp from MdcInVouchers");
        }

        /// <summary>
        /// 从临时表MdcInVouchersTemp用INSERT INTO导回MdcInVouchers
        /// </summary>
        public int RestoreCurBatch()
        {
            // Appends without clearing MdcInVouchers, and select * needs the same column order in
            // both tables.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "insert into MdcInVouchers select * from MdcInVouchersTemp");
        }

        /// <summary>
        /// 删除临时表MdcInVouchersTemp
        /// </summary>
        public int DropCurBatch()
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "drop table MdcInVouchersTemp");
        }

        public int Delete()
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "delete from MdcInVouchers");
        }

        public int Delete(string id)
        {
            // Returns 0 when no voucher has that ID.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "delete from MdcInVouchers where ID=?",
                new OleDbParameter("@ID", id));
        }

        /// <summary>
        /// 按照No 获取凭证
        /// </summary>
        public DataTable GetMdcInVouchersByNo(string no)
        {
            // Several vouchers may share one VoucherNo; they come back in ID order.
            return SQLHelper.ExecuteDataTable(VoucherSelect + " where VoucherNo=? order by ID",
                new OleDbParameter("@VoucherNo", no));
        }

        public DataTable GetMdcInVouchers(string id)
        {
            return SQLHelper.ExecuteDataTable(VoucherSelect + " where ID=?",
                new OleDbParameter("@ID", id));
        }

        public DataTable GetMdcInVouchers()
        {
            return SQLHelper.ExecuteDataTable(VoucherSelect + " order by ID");
        }

        /// <summary>
        /// 凭证总数(列CountPage)
        /// </summary>
        public DataTable GetVouchersCount()
        {
            // One row with the count in column CountPage.
            return SQLHelper.ExecuteDataTable("select count(*) as CountPage from MdcInVouchers");
        }

        public DataTable FirstInVouchers()
        {
            return SQLHelper.ExecuteDataTable(FirstVoucherSelect + " order by ID");
        }

        public DataTable NextInVouchers(string id)
        {
            // Smallest ID above id, or an empty table when id is the last.
            return SQLHelper.ExecuteDataTable(FirstVoucherSelect + " where ID>? order by ID",
                new OleDbParameter("@ID", id));
        }

        public DataTable PreviousInVouchers(string id)
        {
            // Descending order with top 1 gives the largest ID below id.
            return SQLHelper.ExecuteDataTable(FirstVoucherSelect + " where ID<? order by ID desc",
                new OleDbParameter("@ID", id));
        }

        public DataTable LastInVouchers()
        {
            return SQLHelper.ExecuteDataTable(FirstVoucherSelect + " order by ID desc");
        }

        public int Insert(MdcInVouchers mdcInVouchers)
        {
            string sql = "insert into MdcInVouchers(ID,SupplyFactoryCode,VoucherNo,InWorker,VoucherDate,IsIn,InStorageTypeCode,[Memo]) values(?,?,?,?,?,?,?,?)";
            // Eight parameters in the order of the column list; VoucherDate goes through DateParam
            // for its explicit date type.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, sql,
                new OleDbParameter("@ID", mdcInVouchers.ID),
                new OleDbParameter("@SupplyFactoryCode", mdcInVouchers.SupplyFactoryCode),
                new OleDbParameter("@VoucherNo", mdcInVouchers.VoucherNo),
                new OleDbParameter("@InWorker", mdcInVouchers.InWorker),
                DateParam("@VoucherDate", mdcInVouchers.VoucherDate),
                new OleDbParameter("@IsIn", mdcInVouchers.IsIn),
                new OleDbParameter("@InStorageTypeCode", mdcInVouchers.InStorageTypeCode),
                new OleDbParameter("@Memo", mdcInVouchers.Memo));
        }

        /// <summary>
        /// 更新库存：凭证标记为已入库
        /// </summary>
        public int UpdateIn(string id)
        {
            // IsIn is added before ID to match the order of the placeholders.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "update MdcInVouchers set IsIn=? where ID=?",
                new OleDbParameter("@IsIn", true),
                new OleDbParameter("@ID", id));
        }

        /// <summary>
        /// 以preId开头的最大凭证号(列MaxID)
        /// </summary>
        public DataTable GetMaxID(string preId)
        {
            // Prefix match: preId "RK" becomes "RK%"; MaxID is null when no ID matches.
            return SQLHelper.ExecuteDataTable("select max(ID) as MaxID from MdcInVouchers where ID like ?",
                new OleDbParameter("@ID", preId + "%"));
        }
    }
}
