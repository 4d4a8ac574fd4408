/*
 * Answers queries on purchase history, sales, stock and batches of Western and Chinese medicine.
 * Each query forwards the caller's where text to the matching business object and returns its
 * DataTable unchanged. FindSell and FindRetailChs call the same business methods as FindSellFCD,
 * so both screens see the same rows for the same filter. None of the eight methods builds or
 * checks the filter.
 */
using System.Data;
using CalmeVik.BRIMETEC.BLL;

namespace CalmeVik.BRIMETEC.Facade
{
    /// <summary>
    /// 药监局数据接口：购进(入库历史)、销售、库存(药品与批次)记录的查询，转给业务层
    /// </summary>
    public class SFDAFCD
    {
        private InStorageHistoryBLL inStorageHistoryBLL = new InStorageHistoryBLL();
        private InChsStorageHistoryBLL inChsStorageHistoryBLL = new InChsStorageHistoryBLL();
        private RetailBLL retailBLL = new RetailBLL();
        private RetailChsBLL retailChsBLL = new RetailChsBLL();
        private MdcRoomBLL mdcRoomBLL = new MdcRoomBLL();
        private MdcChsRoomBLL mdcChsRoomBLL = new MdcChsRoomBLL();
        private MdcBatchBLL mdcBatchBLL = new MdcBatchBLL();
        private MdcChsBatchBLL mdcChsBatchBLL = new MdcChsBatchBLL();

        /// <summary>
        /// sqlWhere is passed untouched; the caller supplies the whole clause.
        /// </summary>
        public DataTable FindInStorage(string sqlWhere)
        {
            return inStorageHistoryBLL.FindInStorage(sqlWhere);
        }

        public DataTable FindInChsStorage(string sqlWhere)
        {
            return inChsStorageHistoryBLL.FindInChsStorage(sqlWhere);
        }

        public DataTable FindSell(string where)
        {
            return retailBLL.FindSell(where);
        }

        public DataTable FindRetailChs(string where)
        {
            return retailChsBLL.FindRetailChs(where);
        }

        public DataTable GetMdcRoom(string where)
        {
            return mdcRoomBLL.GetMdcRoom(where);
        }

        public DataTable GetMdcChsRoom(string where)
        {
            return mdcChsRoomBLL.GetMdcChsRoom(where);
        }

        public DataTable FindBatch(string where)
        {
            return mdcBatchBLL.FindBatch(where);
        }

        public DataTable FindChsBatch(string where)
        {
            return mdcChsBatchBLL.FindChsBatch(where);
        }
    }
}
