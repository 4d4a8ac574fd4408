/*
 * Manages consumption registration orders (prescriptions) and their retail batch details by
 * passing each call to one RegisterPrescribeDAL held per instance. Every method returns the DAL's
 * DataTable or affected-row count unchanged. It also offers the backup, restore and drop trio for
 * the current batch that the other BLL classes expose.
 */
using CalmeVik.BRIMETEC.DAL;
using CalmeVik.BRIMETEC.Model;
using System.Data;
///<summary>
///药品消费单登记信息管理
///</summary>
namespace CalmeVik.BRIMETEC.BLL
{
    ///<summary>
    /// 消费登记单
    ///</summary>
    public class RegisterPrescribeBLL
    {
        ///<summary>
        /// 备份当前批次的消费登记单信息
        ///</summary>
        public int BackUpCurBatch()
        {
            // Backup, restore and drop are independent pass-throughs. Any required order between
            // them is kept by the caller.
            return registerPrescribeDAL.BackUpCurBatch();
        }
        ///<summary>
        /// 恢复当前批次的消费登记单信息
        ///</summary>
        public int RestoreCurBatch()
        {
            return registerPrescribeDAL.RestoreCurBatch();
        }
        ///<summary>
        /// 清除当前批次的消费登记单信息
        ///</summary>
        public int DropCurBatch()
        {
            return registerPrescribeDAL.DropCurBatch();
        }
        ///<summary>
        /// 删除所有消费登记单
        ///</summary>
        public int Delete()
        {
            // The parameterless Delete empties all registration orders, whereas Delete(string)
            // below removes one by id.
            return registerPrescribeDAL.Delete();
        }
        ///<summary>
        /// 插入消费登记单
        /// </summary>
        public int Insert(RegisterPrescribe registerPrescribe)
        {
            return registerPrescribeDAL.Insert(registerPrescribe);
        }
        ///<summary>
        /// 修改消费登记单
        /// </summary>
        public int Update(RegisterPrescribe registerPrescribe)
        {
            return registerPrescribeDAL.Update(registerPrescribe);
        }

        ///<summary>
        ///得到消费登记单
        ///</summary>
        ///<param name="id">要处理的单据ID</param>
        public DataTable GetRegisterPrescribe(string id)
        {
            // The id is the order being processed, per its parameter note; the DAL decides how
            // many rows it matches.
            return registerPrescribeDAL.GetRegisterPrescribe(id);
        }

        ///<summary>
        ///删除消费登记单
        ///</summary>
        public int Delete(string id)
        {
            return registerPrescribeDAL.Delete(id);
        }

        ///<summary>
        ///根据消费单得到消费批次明细
        ///</summary>
        public DataTable GetRetailBatch(string consumptionID)
        {
            // Takes a consumption order ID, not a registration id, to fetch the batch lines that
            // sale drew from.
            return registerPrescribeDAL.GetRetailBatch(consumptionID);
        }

        ///<summary>
        /// 查询处方中药材零售的相关批次
        /// </summary>
        public DataTable GetRetailChsBatch(string consumptionID)
        {
            // Same key as GetRetailBatch, but targets the Chinese-medicine batch details.
            return registerPrescribeDAL.GetRetailChsBatch(consumptionID);
        }

        /// <summary>
        /// Created once per BLL instance and used by every method.
        /// </summary>
        RegisterPrescribeDAL registerPrescribeDAL = new RegisterPrescribeDAL();
    }
}
