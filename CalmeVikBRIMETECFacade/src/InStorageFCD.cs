/*
 * Supplies the Chinese-medicine stock-in screens with calls on four stores: the stock-in list, its
 * history, each medicine's room record and its batches. Most methods pass straight through and
 * return the business layer's result: an int for writes and a bool for existence checks.
 * GetMdcChsRoomInStorage is the one method that reshapes data. It turns the first matching row
 * into a MdcChsRoomView holding stock limits, points and discount, or returns null when no row
 * matches.
 */
using System;
using System.Data;
using CalmeVik.BRIMETEC.BLL;
using CalmeVik.BRIMETEC.Model;

namespace CalmeVik.BRIMETEC.Facade
{
    /// <summary>
    /// 中药入库
    /// </summary>
    public class InStorageFCD
    {
        private InChsStorageBLL inChsStorageBLL = new InChsStorageBLL();
        private InChsStorageHistoryBLL inChsStorageHistoryBLL = new InChsStorageHistoryBLL();
        private MdcChsRoomBLL mdcChsRoomBLL = new MdcChsRoomBLL();
        private MdcChsBatchBLL mdcChsBatchBLL = new MdcChsBatchBLL();

        /// <summary>
        /// Pairs with InsertInChsStorageHistory, letting a caller test for a history entry on that
        /// medicine and date before adding one.
        /// </summary>
        public bool IsInChsStoreHistory(string chsMdcID, DateTime inDate)
        {
            return inChsStorageHistoryBLL.IsInStore(chsMdcID, inDate);
        }
        public int InsertInChsStorageHistory(InChsStorageHistory inChsStorageHistory)
        {
            return inChsStorageHistoryBLL.Insert(inChsStorageHistory);
        }

        /// <summary>
        /// Checking the ID first lets a caller choose between InsertMdcChsRoom and UpdateMdcChsRoom
        /// for the same record.
        /// </summary>
        public bool IsMdcChsRoomExistID(string id)
        {
            return mdcChsRoomBLL.IsExistID(id);
        }
        public int UpdateMdcChsRoom(MdcChsRoom mdcChsRoom)
        {
            return mdcChsRoomBLL.Update(mdcChsRoom);
        }
        public int InsertMdcChsRoom(MdcChsRoom mdcChsRoom)
        {
            return mdcChsRoomBLL.Insert(mdcChsRoom);
        }
        /// <summary>
        /// 库存中药的库存上下限、积分和折扣（不在库存中为 null）
        /// </summary>
        public MdcChsRoomView GetMdcChsRoomInStorage(string id)
        {
            DataTable table = mdcChsRoomBLL.GetInStorageByID(id);
            // No row means the medicine is not in storage, so callers must check for null before
            // reading the limits.
            if (table.Rows.Count == 0)
            {
                return null;
            }
            // Only the first row is read; any further rows for the same ID are ignored.
            DataRow row = table.Rows[0];
            MdcChsRoomView mdcChsRoom = new MdcChsRoomView();
            // Each column must be non-null. Convert.ToInt32 and Convert.ToBoolean throw
            // InvalidCastException on DBNull instead of giving a default.
            mdcChsRoom.MinStorage = Convert.ToInt32(row["MinStorage"]);
            mdcChsRoom.MaxStorage = Convert.ToInt32(row["MaxStorage"]);
            mdcChsRoom.IsFraction = Convert.ToBoolean(row["IsFraction"]);
            mdcChsRoom.IsDiscount = Convert.ToBoolean(row["IsDiscount"]);
            mdcChsRoom.FractionBase = Convert.ToSingle(row["FractionBase"]);
            // Discount is read as a whole number. A stored 85.5 becomes 86 through
            // Convert.ToInt32's rounding.
            mdcChsRoom.Discount = Convert.ToInt32(row["Discount"]);
            return mdcChsRoom;
        }
        /// <summary>
        /// Reads the same next-ID source as CommonFCD.GetNewSysID, since both ask
        /// MdcChsRoomBLL.GetNewID.
        /// </summary>
        public int GetNewMdcChsRoomID()
        {
            return mdcChsRoomBLL.GetNewID();
        }

        public int IntertMdcChsBatch(MdcChsBatch mdcChsBatch)
        {
            return mdcChsBatchBLL.Intert(mdcChsBatch);
        }
        public int InstorageDeleteChsBatch(string id)
        {
            return mdcChsBatchBLL.InstorageDelete(id);
        }

        /// <summary>
        /// The id argument is passed along with chsMdcID and name, and how a duplicate is matched
        /// is decided by InChsStorageBLL.
        /// </summary>
        public bool IsInChsStorageExistName(string chsMdcID, string name, string id)
        {
            return inChsStorageBLL.IsExistName(chsMdcID, name, id);
        }
        public int InsertInChsStorage(InChsStorage inChsStorage)
        {
            return inChsStorageBLL.Insert(inChsStorage);
        }
        public int UpdateInChsStorage(InChsStorage inChsStorage)
        {
            return inChsStorageBLL.Update(inChsStorage);
        }
        public int UpdateInChsStorage(InChsStorage inChsStorage, string inStorageID, string id, string name)
        {
            return inChsStorageBLL.Update(inChsStorage, inStorageID, id, name);
        }
        public int DeleteInChsStorage(string chsMdcID, string name, string id)
        {
            return inChsStorageBLL.Delete(chsMdcID, name, id);
        }
    }
}
