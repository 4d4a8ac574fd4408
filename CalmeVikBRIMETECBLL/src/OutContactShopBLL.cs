/*
 * Forwards operations on records that link a consumption order to a contact-shop code to one
 * OutContactShopDAL held per instance, returning its affected-row counts. Besides insert and
 * delete-all, it offers the same backup, restore and drop trio for the current batch that the
 * other BLL classes expose.
 */
using CalmeVik.BRIMETEC.DAL;
using CalmeVik.BRIMETEC.Model;
///<summary>
///药品进销存管理的业务层
///</summary>
namespace CalmeVik.BRIMETEC.BLL
{
    /// <summary>
    /// 药品零售微机接口管理
    /// </summary>
    public class OutContactShopBLL
    {
        ///<summary>
        /// 插入
        /// </summary>
        public int Insert(string consumptionID, string contactShopCode)
        {
            // Both values are stored as given; no check here that the consumption order exists.
            return outContactShopDAL.Insert(consumptionID, contactShopCode);
        }
        ///<summary>
        /// 删除
        /// </summary>
        public int Delete()
        {
            return outContactShopDAL.Delete();
        }
        ///<summary>
        /// 备份当前批次的药品入库信息
        /// </summary>
        public int BackUpCurBatch()
        {
            return outContactShopDAL.BackUpCurBatch();
        }
        ///<summary>
        /// 恢复当前批次的药品入库信息
        /// </summary>
        public int RestoreCurBatch()
        {
            return outContactShopDAL.RestoreCurBatch();
        }
        ///<summary>
        /// 清除当前批次的药品入库信息
        /// </summary>
        public int DropCurBatch()
        {
            return outContactShopDAL.DropCurBatch();
        }

        /// <summary>
        /// Created once per BLL instance and used by every method.
        /// </summary>
        OutContactShopDAL outContactShopDAL = new OutContactShopDAL();
    }
}
