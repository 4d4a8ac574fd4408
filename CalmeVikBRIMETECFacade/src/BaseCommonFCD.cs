/*
 * Gives the layer above scrap lookups, batch stock changes and prescription registration,
 * forwarding each call unchanged to one of three business objects. Western medicine batches go to
 * MdcBatchBLL, Chinese medicine batches to MdcChsBatchBLL, and prescriptions to
 * RegisterPrescribeBLL. The facade holds no other state.
 */
using System;
using System.Data;
using CalmeVik.BRIMETEC.BLL;
using CalmeVik.BRIMETEC.Model;

namespace CalmeVik.BRIMETEC.Facade
{
    /// <summary>
    /// 报损与处方登记
    /// </summary>
    public class BaseCommonFCD
    {
        /// <summary>
        /// Each facade instance creates its own three business objects when it is constructed.
        /// </summary>
        private MdcBatchBLL mdcBatchBLL = new MdcBatchBLL();
        private MdcChsBatchBLL mdcChsBatchBLL = new MdcChsBatchBLL();
        private RegisterPrescribeBLL registerPrescribeBLL = new RegisterPrescribeBLL();

        public DataTable GetScrapsMdcBatchByBarCode(string barCode)
        {
            return mdcBatchBLL.GetScrapsMdcBatchByBarCode(barCode);
        }
        public DataTable GetScrapsMdcBatchByChsCode(string chsCode)
        {
            return mdcBatchBLL.GetScrapsMdcBatchByChsCode(chsCode);
        }
        /// <summary>
        /// Chinese medicine batches are looked up by ID, where Western batches use a bar code.
        /// </summary>
        public DataTable GetScrapsMdcChsBatchByID(string id)
        {
            return mdcChsBatchBLL.GetScrapsMdcChsBatchByID(id);
        }
        public DataTable GetScrapsMdcChsBatchByChsCode(string chsCode)
        {
            return mdcChsBatchBLL.GetScrapsMdcChsBatchByChsCode(chsCode);
        }
        /// <summary>
        /// 西药批次库存改为 count
        /// </summary>
        public int OutBatchStorage(string barCode, DateTime inStorageDate, int count)
        {
            return mdcBatchBLL.OutBatchStorage(barCode, inStorageDate, count);
        }
        /// <summary>
        /// 中药批次库存改为 count
        /// </summary>
        public int OutChsBatchStorage(string id, DateTime inStorageDate, int count)
        {
            // The id stands where OutBatchStorage takes a bar code, and the stock date and count
            // pass through unchanged.
            return mdcChsBatchBLL.OutBatchStorage(id, inStorageDate, count);
        }

        public DataTable GetRegisterPrescribe(string consumptionID)
        {
            // The consumption ID selects the prescriptions registered for that consumption record.
            return registerPrescribeBLL.GetRegisterPrescribe(consumptionID);
        }
        public int InsertRegisterPrescribe(RegisterPrescribe registerPrescribe)
        {
            return registerPrescribeBLL.Insert(registerPrescribe);
        }
        public int UpdateRegisterPrescribe(RegisterPrescribe registerPrescribe)
        {
            return registerPrescribeBLL.Update(registerPrescribe);
        }
    }
}
