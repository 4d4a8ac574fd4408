/*
 * Reads and writes the voucher table MdcChsInVouchers through SQLHelper, with ? placeholders bound
 * in order by ChsParameters.Of. Every voucher query is "SELECT" or "SELECT top 1" followed by the
 * shared Vouchers text and then a where or order by clause, so all of them return the same
 * columns. First, Next, Previous and Last step through vouchers in ID order. The backup methods
 * form a sequence: BackUpCurBatch copies the table into MdcChsInVouchersTemp, RestoreCurBatch
 * copies those rows back, and DropCurBatch removes the temp table.
 */
using System.Data;
using CalmeVik.BRIMETEC.DBUtility;
using CalmeVik.BRIMETEC.Model;

namespace CalmeVik.BRIMETEC.DAL
{
    /// <summary>
    /// 中药入库凭证（MdcChsInVouchers）数据访问
    /// </summary>
    public class MdcChsInVouchersDAL
    {
        /// <summary>
        /// Starts with a space and ends after FROM MdcChsInVouchers, so callers put the select
        /// keyword in front and a where or order by clause after it; SupplyFactory is the supplier
        /// name looked up in BaseInfo by SupplyFactoryCode, and it is null when BaseInfo has no
        /// matching entry.
        /// </summary>
        private const string Vouchers =
            " ID,SupplyFactoryCode,"
            + " (select Name from BaseInfo Where (MdsType='Z' and NodeType='GY' and Code=MdcChsInVouchers.SupplyFactoryCode)) as SupplyFactory,"
            + " VoucherNo,InWorker,VoucherDate,IsIn,InStorageTypeCode,[Memo] FROM MdcChsInVouchers ";

        #region 当前批次备份：临时表 MdcChsInVouchersTemp
        public int BackUpCurBatch()
        {
            // select into creates MdcChsInVouchersTemp, so the temp table must not exist yet;
            // DropCurBatch has to run before another backup.
            return SQLHelper.ExecuteNonQuery("select * into MdcChsInVouchersTemp from MdcChsInVouchers");
        }

        public int RestoreCurBatch()
        {
            // Appends every temp row without emptying MdcChsInVouchers first, and select * relies
            // on both tables having the same column order.
            return SQLHelper.ExecuteNonQuery("insert into MdcChsInVouchers select * from MdcChsInVouchersTemp");
        }

        public int DropCurBatch()
        {
            return SQLHelper.ExecuteNonQuery("drop table MdcChsInVouchersTemp");
        }
        #endregion

        public int Delete()
        {
            return SQLHelper.ExecuteNonQuery("delete from MdcChsInVouchers");
        }

        public DataTable GetMdcChsInVouchersByNo(string no)
        {
            // Several rows can share one VoucherNo, so they come back in ID order.
            return SQLHelper.ExecuteDataTable("SELECT" + Vouchers + " where VoucherNo=? order by ID", ChsParameters.Of(no));
        }

        public DataTable GetMdcChsInVouchers(string id)
        {
            return SQLHelper.ExecuteDataTable("SELECT" + Vouchers + " where ID=?", ChsParameters.Of(id));
        }

        /// <summary>
        /// 凭证数（列 CountPage）
        /// </summary>
        public DataTable GetVouchersCount()
        {
            return SQLHelper.ExecuteDataTable("select count(*) as CountPage from MdcChsInVouchers");
        }

        public DataTable FirstInVouchers()
        {
            return SQLHelper.ExecuteDataTable("SELECT top 1" + Vouchers + " order by ID");
        }

        public DataTable NextInVouchers(string id)
        {
            // Returns the voucher with the smallest ID above id, or an empty table when id is the
            // last one.
            return SQLHelper.ExecuteDataTable("SELECT top 1" + Vouchers + " where ID>? order by ID", ChsParameters.Of(id));
        }

        public DataTable PreviousInVouchers(string id)
        {
            // Descending order with top 1 gives the largest ID below id, or an empty table at the
            // start.
            return SQLHelper.ExecuteDataTable("SELECT top 1" + Vouchers + " where ID<? order by ID desc", ChsParameters.Of(id));
        }

        public DataTable LastInVouchers()
        {
            return SQLHelper.ExecuteDataTable("SELECT top 1" + Vouchers + " order by ID desc");
        }

        public DataTable GetMdcChsInVouchers()
        {
            return SQLHelper.ExecuteDataTable("SELECT" + Vouchers + " order by ID");
        }

        public int Insert(MdcChsInVouchers mdcInVouchers)
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text,
                "insert into MdcChsInVouchers(ID,SupplyFactoryCode,VoucherNo,InWorker,VoucherDate,IsIn,InStorageTypeCode,[Memo])"
                + " values(?,?,?,?,?,?,?,?)",
                ChsParameters.Of(mdcInVouchers.ID, mdcInVouchers.SupplyFactoryCode, mdcInVouchers.VoucherNo, mdcInVouchers.InWorker,
                    mdcInVouchers.VoucherDate, mdcInVouchers.IsIn, mdcInVouchers.InStorageTypeCode, mdcInVouchers.Memo));
        }

        public int Delete(string id)
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "delete from MdcChsInVouchers where ID=?", ChsParameters.Of(id));
        }

        /// <summary>
        /// 凭证已入库
        /// </summary>
        public int UpdateIn(string id)
        {
            // Returns the number of rows changed, 0 when no voucher has that ID.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, "update MdcChsInVouchers set IsIn=? where ID=?", ChsParameters.Of(true, id));
        }

        /// <summary>
        /// 以 preId 开头的最大凭证号（列 MaxID）
        /// </summary>
        public DataTable GetMaxID(string preId)
        {
            // Prefix match: preId "RK" becomes "RK%", and MaxID is the largest matching ID, or
            // null when nothing matches.
            return SQLHelper.ExecuteDataTable("select max(ID) as MaxID from MdcChsInVouchers where ID like ?", ChsParameters.Of(preId + "%"));
        }
    }
}
