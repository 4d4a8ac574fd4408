/*
 * Same fields as MdcChsInVouchers. MdcInVouchersView inherits them and adds the SupplyFactory and
 * InStorageType names alongside the matching code fields.
 */
using System;

namespace CalmeVik.BRIMETEC.Model
{
    public class MdcInVouchers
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

    public class MdcInVouchersView:MdcInVouchers
    {
        public string SupplyFactory;
        public string InStorageType;
    }
}
