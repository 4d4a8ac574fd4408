/*
 * Forwards returned-medicine inserts, the bulk delete, and the current-batch backup, restore and
 * drop operations to one ReturnedMedicineDAL instance. Each call returns the DAL's int unchanged.
 * No method here checks arguments or results, so any ordering between backup, restore and drop is
 * left to the caller and the DAL.
 */
using CalmeVik.BRIMETEC.DAL;
using CalmeVik.BRIMETEC.Model;

namespace CalmeVik.BRIMETEC.BLL
{
    public class ReturnedMedicineBLL
    {
        //创建DAL对象
        private ReturnedMedicineDAL returnedMedicineDAL = new ReturnedMedicineDAL();

        #region 数据库业务操作
        /// <summary>
        /// 新增退货药品
        /// </summary>
        /// <param name="returnedMedicine">退货信息实体类</param>
        /// <returns></returns>
        public int Insert(ReturnedMedicine returnedMedicine)
        {
            return returnedMedicineDAL.Insert(returnedMedicine);
        }
        /// <summary>
        /// 删除所有退货药品
        /// </summary>
        /// <returns></returns>
        public int   Delete()
        {
            return returnedMedicineDAL.Delete();
        }
        /// <summary>
        /// 备份当前批次所有退货药品
        /// </summary>
        /// <returns></returns>
        public int BackUpCurBatch()
        {
            // The same backup, restore and drop trio appears in MdcChsInVouchersBLL and
            // MdcMaintenanceBLL, here applied to returned medicines.
            return returnedMedicineDAL.BackUpCurBatch();
        }
        /// <summary>
        /// 恢复当前批次所有退货药品
        /// </summary>
        /// <returns></returns>
        public int RestoreCurBatch()
        {
            return returnedMedicineDAL.RestoreCurBatch();
        }
        /// <summary>
        /// 清除当前批次所有退货药品
        /// </summary>
        /// <returns></returns>
        public int DropCurBatch()
        {
            return returnedMedicineDAL.DropCurBatch();
        }
        #endregion
    }
}
