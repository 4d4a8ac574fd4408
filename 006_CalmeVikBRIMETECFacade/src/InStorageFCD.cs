using System;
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

        public bool IsInChsStoreHistory(string chsMdcID, DateTime inDate)
        {
            return inChsStorageHistoryBLL.IsInStore(chsMdcID, inDate);
        }
        public int InsertInChsStorageHistory(InChsStorageHistory inChsStorageHistory)
        {
            return inChsStorageHistoryBLL.Insert(inChsStorageHistory);
        }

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
