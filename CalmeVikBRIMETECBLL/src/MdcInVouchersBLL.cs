/*
 * Handles inbound medicine vouchers through one MdcInVouchersDAL. It covers clearing the current
 * batch with backup, restore and drop of a temporary copy, lookups by number and ID,
 * record-by-record browsing, inserts, deletes, a stock update per voucher, and readbacks of a
 * count and a maximum number. First and Last take no argument, while Next and Previous are given
 * an ID to move from. Only the count and maximum-number methods interpret results; the rest return
 * what the DAL returns.
 */
using System.Data;
using CalmeVik.BRIMETEC.DAL;
using CalmeVik.BRIMETEC.Model;

namespace CalmeVik.BRIMETEC.BLL
{
    public class MdcInVouchersBLL
    {
        MdcInVouchersDAL mdcInVouchersDAL = new MdcInVouchersDAL();

        /// <summary>
        /// 备份MdcInVouchers数据，一律采用临时表存放
        /// </summary>
        public int BackUpCurBatch()
        {
            return mdcInVouchersDAL.BackUpCurBatch();
        }

        /// <summary>
        /// 恢复MdcInVouchers数据，从临时表中用INSERT INTO命令导入MdcInVouchers
        /// </summary>
        public int RestoreCurBatch()
        {
            // Reads the temporary table that BackUpCurBatch fills, so it needs a backup that
            // DropCurBatch has not yet removed.
            return mdcInVouchersDAL.RestoreCurBatch();
        }

        /// <summary>
        /// 删除临时表
        /// </summary>
        public int DropCurBatch()
        {
            return mdcInVouchersDAL.DropCurBatch();
        }

        /// <summary>
        /// 清空当前批次的数据
        /// </summary>
        public int Delete()
        {
            return mdcInVouchersDAL.Delete();
        }

        /// <summary>
        /// 按照No 获取凭证
        /// </summary>
        /// <returns></returns>
        public DataTable GetMdcInVouchersByNo(string no)
        {
            return mdcInVouchersDAL.GetMdcInVouchersByNo(no);
        }

        /// <summary>
        /// 按照ID 或获取凭证
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public DataTable GetMdcInVouchers(string id)
        {
            return mdcInVouchersDAL.GetMdcInVouchers(id);
        }

        /// <summary>
        /// 获取总条数
        /// </summary>
        /// <returns></returns>
        public int GetMdcInVouchersCount()
        {
            // Reads the CountPage column of the first row and returns 0 when the query gives no
            // row. int.Parse throws on an empty or non-numeric value.
            int count = 0;
            DataTable table = mdcInVouchersDAL.GetVouchersCount();
            if (table.Rows.Count > 0)
            {
                count= int.Parse( table.Rows[0]["CountPage"].ToString());
            }
            return count;
        }

        /// <summary>
        /// 首条MdcInVouchers
        /// </summary>
        /// <returns></returns>
        public DataTable FirstInVouchers()
        {
            return mdcInVouchersDAL.FirstInVouchers();
        }

        /// <summary>
        /// 下一条MdcInVouchers
        /// </summary>
        /// <returns></returns>
        public DataTable NextInVouchers(string id)
        {
            return mdcInVouchersDAL.NextInVouchers(id);
        }

        /// <summary>
        /// 前一条MdcInVouchers
        /// </summary>
        /// <returns></returns>
        public DataTable PreviousInVouchers(string id)
        {
            return mdcInVouchersDAL.PreviousInVouchers(id);
        }

        /// <summary>
        /// 末条MdcInVouchers
        /// </summary>
        /// <returns></returns>
        public DataTable LastInVouchers()
        {
            return mdcInVouchersDAL.LastInVouchers();
        }

        /// <summary>
        /// 获取当前批次的MdcInVouchers
        /// </summary>
        /// <returns></returns>
        public DataTable GetMdcInVouchers()
        {
            return mdcInVouchersDAL.GetMdcInVouchers();
        }

        /// <summary>
        /// 插入
        /// </summary>
        /// <param name="mdcInVouchers"></param>
        /// <returns></returns>
        public int Insert(MdcInVouchers mdcInVouchers)
        {
            return mdcInVouchersDAL.Insert(mdcInVouchers);
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public int Delete(string id)
        {
            return mdcInVouchersDAL.Delete(id);
        }

        /// <summary>
        /// 更新库存
        /// </summary>
        public void UpdateIn(string id)
        {
            // The DAL's result is not passed on, so callers get no count of affected rows.
            mdcInVouchersDAL.UpdateIn(id);
        }

        /// <summary>
        /// 获取最新凭证
        /// </summary>
        /// <returns></returns>
        public int GetMaxID(string preId)
        {
            // Takes three characters from position 9 of the largest ID for the prefix, so "012"
            // there gives 12. It returns 0 when there is no row or MaxID is empty. The value is
            // the current maximum, not the next one, and an ID shorter than 12 characters makes
            // Substring throw.
            int no = 0;
            DataTable table = mdcInVouchersDAL.GetMaxID(preId);
            if (table.Rows.Count > 0)
            {
                string ID = table.Rows[0]["MaxID"].ToString();
                if (ID != "")
                {
                    no = int.Parse(ID.Substring(9, 3));
                }
            }
            return no;
        }
    }
}
