/*
 * Record with a supplier code, voucher number, worker, date, an IsIn flag, a type code and a memo.
 * Unlike MdcInVouchers, it has no View subclass.
 */
using System;

namespace CalmeVik.BRIMETEC.Model
{
    public class MdcChsInVouchers
    {
        public string ID;
        public string SupplyFactoryCode;
        public string VoucherNo;
        public string InWorker;
        public DateTime VoucherDate;
        public bool IsIn;
        public string InStorageTypeCode;
        public string Memo;
    }
}
