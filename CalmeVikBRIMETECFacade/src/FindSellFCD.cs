/*
 * Looks up Western and Chinese medicine sales and carries out a return. A return touches stock,
 * the sale line, the return log and the money records, in that order. ReturnMedicine and
 * ReturnChsMedicine differ only in which batch and retail objects they call. Both finish in
 * ReturnPay, which computes one refund amount and subtracts it from the retail fees, from the
 * matching item-fees record when there is one, and from the consumption payment.
 */
using System;
using System.Data;
using CalmeVik.BRIMETEC.BLL;
using CalmeVik.BRIMETEC.Model;

namespace CalmeVik.BRIMETEC.Facade
{
    /// <summary>
    /// 销售查询与退药
    /// </summary>
    public class FindSellFCD
    {
        private RetailBLL retailBLL = new RetailBLL();
        private RetailChsBLL retailChsBLL = new RetailChsBLL();
        private MdcBatchBLL mdcBatchBLL = new MdcBatchBLL();
        private MdcChsBatchBLL mdcChsBatchBLL = new MdcChsBatchBLL();
        private ReturnedMedicineBLL returnedMedicineBLL = new ReturnedMedicineBLL();
        private RetailFeesBLL retailFeesBLL = new RetailFeesBLL();
        private ItemFeesBLL itemFeesBLL = new ItemFeesBLL();
        private ConsumptionPayBLL consumptionPayBLL = new ConsumptionPayBLL();

        /// <summary>
        /// 西药销售明细，where 由调用者写好（含 where 关键字，可为空白）
        /// </summary>
        public DataTable FindSell(string where)
        {
            return retailBLL.FindSell(where);
        }
        /// <summary>
        /// 中药销售明细，where 同 FindSell
        /// </summary>
        public DataTable FindRetailChs(string where)
        {
            return retailChsBLL.FindRetailChs(where);
        }
        /// <summary>
        /// 消费单中尚可退的西药明细
        /// </summary>
        public DataTable GetReturnMedicine(string consumptionID)
        {
            return retailBLL.GetReturnMedicine(consumptionID);
        }
        /// <summary>
        /// 消费单中尚可退的中药明细
        /// </summary>
        public DataTable GetReturnChsMedicine(string consumptionID)
        {
            return retailChsBLL.GetReturnMedicine(consumptionID);
        }

        /// <summary>
        /// 西药退药：退回药房库存，零售数量减去退药数，记下退药，并从收费中退款
        /// </summary>
        /// <param name="returned">退药信息（BarCode、Count 等）</param>
        /// <param name="inStorageDate">零售明细的入库时间</param>
        /// <param name="soldCount">零售明细的现有数量</param>
        public void ReturnMedicine(ReturnedMedicine returned, DateTime inStorageDate, int soldCount)
        {
            mdcBatchBLL.ReturnMdcRoom(returned.BarCode, returned.Count);
            // The new sold count is passed, not the amount returned. For example, 5 sold with 2
            // returned writes 3. The caller must pass the count as it stands now, or a second
            // return on the same line is computed from an old figure.
            retailBLL.Update(returned.BarCode, returned.ConsumptionID, soldCount - returned.Count, inStorageDate);
            // The return is logged only after stock and the sale line are updated, and the refund
            // comes last.
            returnedMedicineBLL.Insert(returned);
            ReturnPay(returned);
        }

        /// <summary>
        /// 中药退药：同 ReturnMedicine，BarCode 为中药编号
        /// </summary>
        public void ReturnChsMedicine(ReturnedMedicine returned, int soldCount)
        {
            mdcChsBatchBLL.ReturnMdcRoom(returned.BarCode, returned.Count);
            retailChsBLL.Update(returned.BarCode, returned.ConsumptionID, soldCount - returned.Count);
            returnedMedicineBLL.Insert(returned);
            ReturnPay(returned);
        }

        /// <summary>
        /// 退款金额 = 售价 × 数量 × 折扣%，从零售费用、收费单和付款中减去
        /// </summary>
        private void ReturnPay(ReturnedMedicine returned)
        {
            // Discount is a percentage, so 100 means full price, and the result is rounded to two
            // places. For example, price 12.5 with 3 returned at Discount 80 gives 12.5 × 3 × 80 /
            // 100 = 30.00.
            float pay = (float)Math.Round(returned.OutPrice * returned.Count * returned.Discount / 100f, 2);
            // The fees ID is read before ReturnRetailFees runs, and that same ID is used for the
            // item-fees step below.
            string feesID = retailFeesBLL.GetRetailFeesID(returned.ConsumptionID);
            retailFeesBLL.ReturnRetailFees(returned.ConsumptionID, pay);
            // Empty text means no item-fees record came back for this consumption. In that case
            // only the retail fees and the payment are reduced.
            if (feesID != "")
            {
                itemFeesBLL.ReturnItemFees(feesID, pay);
            }
            consumptionPayBLL.ReturnPay(returned.ConsumptionID, pay);
        }
    }
}
