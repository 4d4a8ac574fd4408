/*
 * Wraps one MdcChsInVouchersDAL instance, created with the object, so every method goes through
 * the same DAL object. Most methods pass their arguments straight through and return the DAL's
 * table or int unchanged. GetMdcInVouchersCount and GetMaxID instead read a single cell from the
 * first returned row and turn it into an int, giving 0 when no row comes back.
 */
using System.Data;
using CalmeVik.BRIMETEC.DAL;
using CalmeVik.BRIMETEC.Model;

namespace CalmeVik.BRIMETEC.BLL
{
    public class MdcChsInVouchersBLL
    {
        //创建DAL对象
        private MdcChsInVouchersDAL mdcChsInVouchersDAL = new MdcChsInVouchersDAL();

        #region 数据库业务操作
        /// <summary>
        ///备份当前批次销售记录数据
        /// </summary>
        /// <returns></returns>
        public int BackUpCurBatch()
        {
            return mdcChsInVouchersDAL.BackUpCurBatch();
        }
        /// <summary>
        /// 恢复当前批次销售记录数据
        /// </summary>
        /// <returns></returns>
        public int RestoreCurBatch()
        {
            return mdcChsInVouchersDAL.RestoreCurBatch();
        }
        /// <summary>
        /// 清除当前批次销售记录数据
        /// </summary>
        /// <returns></returns>
        public int DropCurBatch()
        {
            return mdcChsInVouchersDAL.DropCurBatch();
        }
        public int Delete()
        {
            return mdcChsInVouchersDAL.Delete();
        }

        public DataTable GetMdcChsInVouchersByNo(string no)
        {
            return mdcChsInVouchersDAL.GetMdcChsInVouchersByNo(no);
        }
        public DataTable GetMdcChsInVouchers(string id)
        {
            return mdcChsInVouchersDAL.GetMdcChsInVouchers(id);
        }
        /// <summary>
        /// Reads CountPage from the first row only. An empty table leaves the count at 0, while a
        /// cell that is not an integer string, such as a DBNull whose ToString is "", makes
        /// int.Parse throw.
        /// </summary>
        public int  GetMdcInVouchersCount()
        {
            int count = 0;
            DataTable dt = mdcChsInVouchersDAL.GetVouchersCount();
            if (dt.Rows.Count > 0)
            {
                count = int.Parse(dt.Rows[0]["CountPage"].ToString());
            }
            return count;
        }
        public DataTable FirstInVouchers()
        {
            return mdcChsInVouchersDAL.FirstInVouchers();
        }
        public DataTable NextInVouchers(string id)
        {
            return mdcChsInVouchersDAL.NextInVouchers(id);
        }
        public DataTable PreviousInVouchers(string id)
        {
            return mdcChsInVouchersDAL.PreviousInVouchers(id);
        }
        public DataTable LastInVouchers()
        {
            return mdcChsInVouchersDAL.LastInVouchers();
        }
        public DataTable GetMdcChsInVouchers()
        {
            return mdcChsInVouchersDAL.GetMdcChsInVouchers();
        }
        public int Insert(MdcChsInVouchers mdcInVouchers)
        {
            return mdcChsInVouchersDAL.Insert(mdcInVouchers);
        }
        public int Delete(string id)
        {
            return mdcChsInVouchersDAL.Delete(id);
        }
        public void UpdateIn(string id)
        {
            mdcChsInVouchersDAL.UpdateIn(id);
        }
        /// <summary>
        /// Parses the three characters starting at zero-based index 9 of MaxID, so a MaxID whose
        /// characters 9 to 11 are "007" yields 7. No row or an empty MaxID gives 0. An id shorter
        /// than twelve characters makes Substring throw, and non-digits there make int.Parse throw.
        /// </summary>
        public int GetMaxID(string preId)
        {
            int InVouchersId=0;
            DataTable dt = mdcChsInVouchersDAL.GetMaxID(preId);
            if (dt.Rows.Count > 0)
            {
                string id = dt.Rows[0]["MaxID"].ToString();
                if (id != "")
                {
                    string n = id.Substring(9, 3);
                    InVouchersId = int.Parse(n);
                }
            }
            return InVouchersId;
        }
        #endregion
    }
}
