/*
 * Thin facade over the price business layer. It turns price-type base info into binding items for
 * callers and forwards herbal-price inserts and deletes unchanged, returning the layer's int
 * result.
 */
using CalmeVik.BRIMETEC.BLL;
using CalmeVik.BRIMETEC.Model;

namespace CalmeVik.BRIMETEC.Facade
{
    /// <summary>
    /// 库存管理：价格类型与中药价格
    /// </summary>
    public class StorageManageFCD
    {
        private BaseInfoBLL baseInfoBLL = new BaseInfoBLL();
        private MdcChsPriceBLL mdcChsPriceBLL = new MdcChsPriceBLL();

        /// <summary>
        /// 价格类型（基础信息 C/JG，Name 为价格名称，Code 为价格代码）
        /// </summary>
        public Bind[] GetPriceType()
        {
            // The JG base-info result is converted to Bind items by CommonFCD.ToBinds before it is
            // returned.
            return CommonFCD.ToBinds(baseInfoBLL.GetBaseInfoJG());
        }

        public int DeleteMdcChsPrice(string chsMdcID)
        {
            return mdcChsPriceBLL.Delete(chsMdcID);
        }

        public int InsertMdcChsPrice(MdcChsPrice mdcChsPrice)
        {
            return mdcChsPriceBLL.Insert(mdcChsPrice);
        }
    }
}
