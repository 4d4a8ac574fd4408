/*
 * Reuses the base scrap form for the herbal inventory. Search, selection and validation stay the
 * same. The three overrides send the lookups and the stock write to the herbal facade calls, which
 * identify a batch by its ID column and inbound date rather than a bar code.
 */
using System;
using System.Data;
using CalmeVik.BRIMETEC.Model;

namespace CalmeVik.BRIMETEC.Windows.BaseCommon
{
    /// <summary>
    /// 中药报损：按编号或拼音码列出有库存的批次，选中一批减去报损数量
    /// </summary>
    public class ScrapsMdcChsFrm : ScrapsMdcFrm
    {
        public ScrapsMdcChsFrm(MdcRoomPermission permission)
            : base(permission)
        {
            // lblCode is protected in the designer file so this subclass can relabel it.
            this.lblCode.Text = "编号";
            this.Name = "ScrapsMdcChsFrm";
            this.Text = "中药报损";
        }

        protected override DataTable GetBatchByCode(string code)
        {
            return baseCommonFCD.GetScrapsMdcChsBatchByID(code);
        }

        protected override DataTable GetBatchByChsCode(string chsCode)
        {
            return baseCommonFCD.GetScrapsMdcChsBatchByChsCode(chsCode);
        }

        protected override void OutBatchStorage(DataRowView row, int count)
        {
            baseCommonFCD.OutChsBatchStorage(row["ID"].ToString(), Convert.ToDateTime(row["InStorageDate"]), count);
        }
    }
}
