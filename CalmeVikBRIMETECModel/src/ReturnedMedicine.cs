/*
 * Record with prices, count, pay way, unit and reason, plus both the retail date and worker and
 * the return date and worker. Discount is a short here, while Retail uses float.
 */
using System;

namespace CalmeVik.BRIMETEC.Model
{
    /** 退药信息 */
    public class ReturnedMedicine {
       public string ConsumptionID;
       public string BarCode;
       public float InPrice;
       public float OutPrice;
       public int Count;
       public short Discount;
       public string PayWay;
       public DateTime RetailDate;
       public string RetailWorker;
       public DateTime ReturnDate;
       public string ReturnWorker;
       public string UnitCode;
       public string Reason;
    }

}
