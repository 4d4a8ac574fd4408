/*
 * Backs the outpatient sales counter. It finds medicines and fee items, hands out new consumption
 * and fee numbers, writes stock-out and payment records, and reads and updates member cards.
 * SellOut, SellChsOut, InsertGuideRecord and SaveConsmPayWay all take a consumption ID, so one ID
 * from the numbering methods is fetched once and passed to each. Grid cells go through ToText and
 * ToSingle, which turn empty cells into empty text and 0. Pinyin searches share the % prefix rule
 * with InterPlanFCD.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CalmeVik.BRIMETEC.BLL;
using CalmeVik.BRIMETEC.Model;

namespace CalmeVik.BRIMETEC.Facade
{
    /// <summary>
    /// 门诊销售：药品查询、出售出库、消费与付款记录、会员卡
    /// </summary>
    public class SellMedicineFCD
    {
        /// <summary>
        /// 西药消费单号前缀（后接日期 yyyyMMdd 与 5 位流水号）
        /// </summary>
        private const string MDC_CONSUMPTION_PREFIX = "X";
        /// <summary>
        /// 中药消费单号前缀
        /// </summary>
        private const string MDC_CHS_CONSUMPTION_PREFIX = "Z";
        /// <summary>
        /// 收费单号前缀
        /// </summary>
        private const string ITEM_FEES_PREFIX = "F";

        /// <summary>
        /// One business object per table, created with the facade, so one instance can serve a
        /// whole sale.
        /// </summary>
        private MdcRoomBLL mdcRoomBLL = new MdcRoomBLL();
        private MdcChsRoomBLL mdcChsRoomBLL = new MdcChsRoomBLL();
        private MdcBatchBLL mdcBatchBLL = new MdcBatchBLL();
        private MdcChsBatchBLL mdcChsBatchBLL = new MdcChsBatchBLL();
        private ConsumptionBLL consumptionBLL = new ConsumptionBLL();
        private ConsumptionPayBLL consumptionPayBLL = new ConsumptionPayBLL();
        private ItemFeesBLL itemFeesBLL = new ItemFeesBLL();
        private RetailFeesBLL retailFeesBLL = new RetailFeesBLL();
        private MemberCardBLL memberCardBLL = new MemberCardBLL();
        private OutPatientsFeesBLL outPatientsFeesBLL = new OutPatientsFeesBLL();
        private BaseInfoBLL baseInfoBLL = new BaseInfoBLL();

        #region 药品查询
        public DataTable GetSell(string barCode)
        {
            return mdcRoomBLL.GetSell(barCode);
        }
        public DataTable GetSellMdcChsRoom(string chsMdcID)
        {
            return mdcChsRoomBLL.GetSell(chsMdcID);
        }
        /// <summary>
        /// 按拼音码查西药（Code 为条形码）
        /// </summary>
        public Bind[] GetMdcRoomByChsCode(string chsCode)
        {
            // The second argument is passed as empty text. Code is taken from BarCode, so the
            // chosen item feeds straight into GetSell.
            return CommonFCD.ToBinds(mdcRoomBLL.GetMdcRoomByChsCode(ToChsCodeLike(chsCode), ""), "Name", "BarCode");
        }
        /// <summary>
        /// 按拼音码查中药（Code 为中药ID）
        /// </summary>
        public Bind[] GetMdcChsRoomByChsCode(string chsCode)
        {
            // Code comes from the ID column, matching the chsMdcID that GetSellMdcChsRoom takes.
            return CommonFCD.ToBinds(mdcChsRoomBLL.GetMdcChsRoomByChsCode(ToChsCodeLike(chsCode)), "Name", "ID");
        }
        #endregion

        #region 门诊费用
        public DataTable GetOutPatientsFeesByCode(string code)
        {
            return outPatientsFeesBLL.GetOutPatientsFeesByCode(code);
        }
        /// <summary>
        /// 按拼音码查收费项目（Code 为项目编码）
        /// </summary>
        public Bind[] GetOutPatientsFeesByChsCode(string chsCode)
        {
            // Uses the default Name and Code columns of CommonFCD.ToBinds.
            return CommonFCD.ToBinds(outPatientsFeesBLL.GetOutPatientsFeesByChs(ToChsCodeLike(chsCode)));
        }
        public int InsertItemFees(ItemFees itemFees)
        {
            return itemFeesBLL.Insert(itemFees);
        }
        public int InsertRetailFees(RetailFees retailFees)
        {
            return retailFeesBLL.Insert(retailFees);
        }
        /// <summary>
        /// 当前操作员今天按付款方式的收费合计（列 PaySum、PayWayName）
        /// </summary>
        public DataTable GetItemFeesPaySum()
        {
            // The date is today with the time dropped, written with the current culture's date and
            // time pattern. A null operator name becomes empty text, and each single quote is
            // doubled so a name with an apostrophe stays inside the string literal.
            return itemFeesBLL.GetItemFeesPaySum(string.Format("where ItemFees.PayDate=cdate('{0}') and ItemFees.Worker='{1}'",
                DateTime.Now.Date, (UserLogin.UserName ?? "").Replace("'", "''")));
        }
        /// <summary>
        /// 付款方式（基础信息 C/JS）
        /// </summary>
        public Bind[] GetMdsJS()
        {
            return CommonFCD.ToBinds(baseInfoBLL.GetBaseInfoJS('C'));
        }
        #endregion

        #region 单号
        /// <summary>
        /// 新西药消费单号：X + 今天日期 + 当天最大流水号加一
        /// </summary>
        public string GetNewMdcConsumptionID()
        {
            // The day prefix is X followed by today as yyyyMMdd. If the business layer returns 41
            // for it, the new ID is that prefix plus 00042. Past 99999 the number just grows
            // longer.
            string subID = MDC_CONSUMPTION_PREFIX + DateTime.Now.ToString("yyyyMMdd");
            return subID + (consumptionBLL.GetNewMdcConsumptionID(subID) + 1).ToString("00000");
        }
        /// <summary>
        /// 新中药消费单号：Z + 今天日期 + 当天最大流水号加一
        /// </summary>
        public string GetNewMdcChsConsumptionID()
        {
            // Same scheme with the Z prefix. The Z count is asked for separately, so Western and
            // Chinese serials run independently.
            string subID = MDC_CHS_CONSUMPTION_PREFIX + DateTime.Now.ToString("yyyyMMdd");
            return subID + (consumptionBLL.GetNewMdcChsConsumptionID(subID) + 1).ToString("00000");
        }
        /// <summary>
        /// 新收费单号：F + 今天日期 + 当天最大流水号加一
        /// </summary>
        public string GetItemFeesNewID()
        {
            // Unlike the consumption IDs, this serial is parsed from the stored maximum ID. If
            // MaxID ends in 00007, the text after the prefix gives 7, so the new ID ends in 00008.
            string subPreID = ITEM_FEES_PREFIX + DateTime.Now.ToString("yyyyMMdd");
            int no = 0;
            DataTable dt = itemFeesBLL.GetMaxID(subPreID);
            // No row, or an empty MaxID, means no fee number exists yet today, so numbering starts
            // at 00001.
            if (dt.Rows.Count > 0 && dt.Rows[0]["MaxID"].ToString() != "")
            {
                // Substring requires MaxID to start with the full prefix. A shorter value throws
                // ArgumentOutOfRangeException, and non-digits throw FormatException.
                no = int.Parse(dt.Rows[0]["MaxID"].ToString().Substring(subPreID.Length));
            }
            return subPreID + (no + 1).ToString("00000");
        }
        #endregion

        #region 出售
        /// <summary>
        /// 西药出库：每行按出售数量从库存批次中扣减，并写零售记录
        /// </summary>
        public void SellOut(DataGridView dgvSellList, string consumptionID)
        {
            // Rows are handled one at a time in grid order, each with its own OutSell call, which
            // receives both the count and the filled Retail.
            foreach (DataGridViewRow row in dgvSellList.Rows)
            {
                if (row.IsNewRow)
                {
                    continue;
                }
                Retail retail = new Retail();
                // BarCode must be filled: a null cell throws NullReferenceException here. The
                // other cells fall back to empty text or 0.
                retail.BarCode = row.Cells["BarCode"].Value.ToString();
                retail.UnitCode = ToText(row.Cells["UnitCode"].Value);
                retail.InPrice = ToSingle(row.Cells["InPrice"].Value);
                retail.OutPrice = ToSingle(row.Cells["OutPrice"].Value);
                retail.Discount = ToSingle(row.Cells["Discount"].Value);
                retail.PriceCode = ToText(row.Cells["PriceCode"].Value);
                retail.ConsumptionID = consumptionID;
                // Only the date is kept as the retail date; the time of sale is dropped.
                retail.RetailDate = DateTime.Now.Date;
                // The cast truncates toward zero, so a SellCount of 2.7 sells 2.
                int count = (int)ToSingle(row.Cells["SellCount"].Value);
                mdcBatchBLL.OutSell(retail.BarCode, count, retail);
            }
        }
        /// <summary>
        /// 中药出库：出售数量为每剂数量乘剂数
        /// </summary>
        public void SellChsOut(DataGridView dgvSellChsList, string consumptionID)
        {
            foreach (DataGridViewRow row in dgvSellChsList.Rows)
            {
                if (row.IsNewRow)
                {
                    continue;
                }
                RetailChs retailChs = new RetailChs();
                retailChs.ChsMdcID = row.Cells["ChsMdcID"].Value.ToString();
                retailChs.UnitCode = ToText(row.Cells["UnitCode"].Value);
                retailChs.InPrice = ToSingle(row.Cells["InPrice"].Value);
                retailChs.OutPrice = ToSingle(row.Cells["OutPrice"].Value);
                retailChs.Discount = ToSingle(row.Cells["Discount"].Value);
                retailChs.PriceCode = ToText(row.Cells["PriceCode"].Value);
                retailChs.ConsumptionID = consumptionID;
                retailChs.RetailDate = DateTime.Now.Date;
                // The result is rounded, not truncated. SellCount 3 and Amount 12.5 give 37.5,
                // which becomes 38, because Math.Round rounds halves to even; 36.5 would give 36.
                int count = (int)Math.Round(ToSingle(row.Cells["SellCount"].Value) * ToSingle(row.Cells["Amount"].Value));
                mdcChsBatchBLL.OutSell(retailChs.ChsMdcID, count, retailChs);
            }
        }
        public int InsertConsumption(Consumption consumption)
        {
            return consumptionBLL.Insert(consumption);
        }
        /// <summary>
        /// 记录消费单的付款方式与金额
        /// </summary>
        public int SaveConsmPayWay(string id, float pay, string payWay)
        {
            // Each call inserts one payment row, so a split payment means one call per pay way
            // with the same consumption ID.
            ConsumptionPay consumptionPay = new ConsumptionPay();
            consumptionPay.ConsumptionID = id;
            consumptionPay.Pay = pay;
            consumptionPay.PayWay = payWay;
            return consumptionPayBLL.Insert(consumptionPay);
        }
        public int InsertGuideRecord(string consumptionID, int guider)
        {
            return consumptionBLL.InsertGuideRecord(consumptionID, guider);
        }
        #endregion

        #region 会员卡
        public DataTable GetMemberCardByIdentity(string identity)
        {
            return memberCardBLL.GetMemberCardByIdentity(identity);
        }
        public DataTable GetMemberCardByID(string id)
        {
            return memberCardBLL.GetMemberCardByID(id);
        }
        public DataTable GetMemberCardByPhone(string phone)
        {
            return memberCardBLL.GetMemberCardByPhone(phone);
        }
        /// <summary>
        /// 用过某药品的会员（Code 为身份证号）
        /// </summary>
        public Bind[] GetMemberCardByDrugName(string name)
        {
            // Code is the IdentityCard column, the value GetMemberCardByIdentity above takes.
            return CommonFCD.ToBinds(memberCardBLL.GetMemberCardByDrugName(name), "Name", "IdentityCard");
        }
        public int InsertMemberFillCash(MemberFillCash memberFillCash)
        {
            return memberCardBLL.InsertMemberFillCash(memberFillCash);
        }
        public int InsertMemberConsumption(MemberConsumption memberConsumption)
        {
            return memberCardBLL.Insert(memberConsumption);
        }
        public int UpdateMemberCard(string id, string identityCard, float cash, float fraction)
        {
            return memberCardBLL.Update(id, identityCard, cash, fraction);
        }
        /// <summary>
        /// 操作员某天收取的会员卡现金合计
        /// </summary>
        public decimal GetUserMemberFillCashSum(string userID, DateTime date)
        {
            // Summed as decimal. Rows whose Cash is empty or DBNull, which ToString turns into
            // empty text, are skipped so Convert.ToDecimal never sees them. For example, 100, an
            // empty value and 50.5 give 150.5.
            decimal sum = 0;
            foreach (DataRow dr in memberCardBLL.GetUserMemberFillCash(userID, date).Rows)
            {
                if (dr["Cash"].ToString() != "")
                {
                    sum += Convert.ToDecimal(dr["Cash"]);
                }
            }
            return sum;
        }
        #endregion

        /// <summary>
        /// With ChsCodeLike on, abc becomes %abc; otherwise the code is returned as given.
        /// </summary>
        private static string ToChsCodeLike(string chsCode)
        {
            if (SysDispositionFCD.ChsCodeLike)
            {
                chsCode = "%" + chsCode;
            }
            return chsCode;
        }

        /// <summary>
        /// A null cell becomes empty text instead of throwing. The key columns in SellOut and
        /// SellChsOut call ToString directly.
        /// </summary>
        private static string ToText(object value)
        {
            return value == null ? "" : value.ToString();
        }

        /// <summary>
        /// Empty or null cells give 0. Other text is parsed with the current culture, so a value
        /// such as 1,5 depends on the locale's decimal separator.
        /// </summary>
        private static float ToSingle(object value)
        {
            string text = ToText(value);
            return text == "" ? 0F : Convert.ToSingle(text);
        }
    }
}
