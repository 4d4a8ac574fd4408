using System.Data;
using CalmeVik.BRIMETEC.DAL;
using CalmeVik.BRIMETEC.Model;

namespace CalmeVik.BRIMETEC.BLL
{
    public class MdcChsInVouchersBLL
    {
        //创建DAL对象
        private MdcChsInVouchersDAL mdcInVouchersDAL = new MdcChsInVouchersDAL();

        #region 数据库业务操作
        /// <summary>
        ///备份当前批次销售记录数据
        /// </summary>
        /// <returns></returns>
        public int BackUpCurBatch()
        {
            return mdcInVouchersDAL.BackUpCurBatch();
        }
        /// <summary>
        /// 恢复当前批次销售记录数据
        /// </summary>
        /// <returns></returns>
        public int RestoreCurBatch()
        {
            return mdcInVouchersDAL.RestoreCurBatch();
        }
        /// <summary>
        /// 清除当前批次销售记录数据
        /// </summary>
        /// <returns></returns>
        public int DropCurBatch()
        {
            return mdcInVouchersDAL.DropCurBatch();
        }
        public int Delete()
        {
            return mdcInVouchersDAL.Delete();
        }

        public DataTable GetMdcChsInVouchersByNo(string no)
        {
            return mdcInVouchersDAL.GetMdcChsInVouchersByNo(no);
        }
        public DataTable GetMdcChsInVouchers(string id)
        {
            return mdcInVouchersDAL.GetMdcChsInVouchers(id);
        }
        public int  GetMdcInVouchersCount()
        {
            int count = 0;
            DataTable dt = mdcInVouchersDAL.GetVouchersCount();
            if (dt.Rows.Count > 0)
            {
                count = int.Parse(dt.Rows[0]["CountPage"].ToString());
            }
            return count;
        }
        public DataTable FirstInVouchers()
        {
            return mdcInVouchersDAL.FirstInVouchers();
        }
        public DataTable NextInVouchers(string id)
        {
            return mdcInVouchersDAL.NextInVouchers(id);
        }
        public DataTable PreviousInVouchers(string id)
        {
            return mdcInVouchersDAL.PreviousInVouchers(id);
        }
        public DataTable LastInVouchers()
        {
            return mdcInVouchersDAL.LastInVouchers();
        }
        public DataTable GetMdcChsInVouchers()
        {
            return mdcInVouchersDAL.GetMdcChsInVouchers();
        }
        public int Insert(MdcChsInVouchers mdcInVouchers)
        {
            return mdcInVouchersDAL.Insert(mdcInVouchers);
        }
        public int Delete(string id)
        {
            return mdcInVouchersDAL.Delete(id);
        }
        public void UpdateIn(string id)
        {
            mdcInVouchersDAL.UpdateIn(id);
        }
        public int GetMaxID(string preId)
        {
            int InVouchersId=0;
            DataTable dt = mdcInVouchersDAL.GetMaxID(preId);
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
